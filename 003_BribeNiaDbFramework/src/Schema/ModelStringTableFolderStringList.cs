/*
 * Holds one record with Name, Value, ID and created/modified stamps in an XmlInfoSet keyed by
 * field name. Every property setter writes the value and then calls ChangedField. ChangedField
 * sets the record's ChangeStatus to Changed and adds the field name to a Hashtable kept in the
 * same storage. GetChanges reads that table to build a partial record holding only the edited
 * fields. Nested helpers supply typed field handles, predicate text and query field lists.
 * ImportData either copies or adopts a node and records which schema fields arrived with data,
 * which IsPresent later reports.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using static BribeNia.DbFramework.Schema.Interfaces;
    using ZenriNex;

    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ModelStringTableFolderStringList")]
    public class ModelStringTableFolderStringList : BaseNode, IProvidesSchema, ISupportsSaxda, IModelStringTableFolderStringList {
        
        #region Class Definitions
        [CeliumGenerated()]
        public class QueryRequest : QuerySource.QueryRequestDetails {
            /// <summary>
            /// Fields is never changed in place. Existing entries are copied into a new list, one
            /// entry is appended and a new array is assigned; when Fields is null the list starts
            /// empty. Example: with two fields already present, the call leaves an array of three,
            /// the new one last, carrying aggType.
            /// </summary>
            public void AddField(ModelStringTableFolderStringList.BaseField field, AggregateType aggType) {
                System.Collections.Generic.List<FieldReference> newFields;
                if ((this.Fields == null)) {
                    newFields = new System.Collections.Generic.List<FieldReference>();
                }
                else {
                    newFields = new System.Collections.Generic.List<FieldReference>(this.Fields);
                }
                FieldReference fieldRef = new FieldReference(field);
                fieldRef.AggregateType = aggType;
                newFields.Add(fieldRef);
                this.Fields = newFields.ToArray();
            }
        }
        
        [CeliumGenerated()]
        public class BaseField {

            /// <summary>
            /// The field's name as used for storage keys and for the text passed to Sort and Find.
            /// </summary>
            private string field;

            public BaseField(string field) {
                this.field = field;
            }

            /// <summary>
            /// Lets a BaseField be used wherever a field name string is expected; a null handle
            /// throws NullReferenceException here.
            /// </summary>
            public static implicit operator string(ModelStringTableFolderStringList.BaseField bf) {
                return bf.field;
            }
        }

        [CeliumGenerated()]
        public class NameField : BaseField {
            public NameField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class ValueField : BaseField {
            public ValueField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class _CreatedByField : BaseField {
            public _CreatedByField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string a) : base(a) {}
        }
        [CeliumGenerated()]
        public class IDField : BaseField {
            public IDField(string a) : base(a) {}
        }


        [CeliumGenerated]
        public class Predicate {
            public string Text;
        }

        [CeliumGenerated()]
        public class Pred {
            /// <summary>
            /// Each builder writes the field name, "=" and the value in double quotes, with no
            /// space after "=". Example: Pred.ID("42") gives the text ID ="42". Quotes inside the
            /// value are not escaped, and a null string throws NullReferenceException on ToString.
            /// </summary>
            public static Predicate Name(string val) {
                string quote = "\"";               
                Predicate pred = new Predicate();
                pred.Text = "Name =" + quote + val.ToString() + quote + "";
                return pred;
            }
            public static Predicate Value(string val) {
                string quote = "\"";               
                Predicate pred = new Predicate();
                pred.Text = "Value =" + quote + val.ToString() + quote + "";
                return pred;
            }
            public static Predicate _CreatedBy(string val) {
                string quote = "\"";               
                Predicate pred = new Predicate();
                pred.Text = "_CreatedBy =" + quote + val.ToString() + quote + "";
                return pred;
            }
            /// <summary>
            /// The date is written with DateTime.ToString(), so the text follows the current
            /// culture's format.
            /// </summary>
            public static Predicate _CreatedDate(DateTime val) {
                string quote = "\"";               
                Predicate pred = new Predicate();
                pred.Text = "_CreatedDate =" + quote + val.ToString() + quote + "";
                return pred;
            }
            public static Predicate _ModifiedBy(string val) {
                string quote = "\"";               
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote + "";
                return pred;
            }
            public static Predicate _ModifiedDate(DateTime val) {
                string quote = "\"";               
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote + "";
                return pred;
            }
            public static Predicate ID(string val) {
                string quote = "\"";               
                Predicate pred = new Predicate();
                pred.Text = "ID =" + quote + val.ToString() + quote + "";
                return pred;
            }
        }


        /// <summary>
        /// Shared handles whose names match the storage keys the properties below use, so
        /// Fields.Name and the Name property refer to the same entry.
        /// </summary>
        [CeliumGenerated()]
        public class Fields {
            public static NameField Name = new NameField("Name");
            public static ValueField Value = new ValueField("Value");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
        #endregion
        

        #region Internal Variables
        /// <summary>
        /// Storage key under which ChangedField keeps the Hashtable of edited field names;
        /// ImportData also passes it along when copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields" ;
        public bool ChangesOnly;        
        #endregion

        #region Constructors
        public ModelStringTableFolderStringList(IApplicationRepository app) {
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ModelStringTableFolderStringList";
            this.App = app;
        }
        
        /// <summary>
        /// Takes the element name from the complex type. No host is assigned on this path, so the
        /// host field stays null.
        /// </summary>
        public ModelStringTableFolderStringList(Schema schema, Schema.ComplexType ctype) {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        public ModelStringTableFolderStringList() {
        }
        
        public ModelStringTableFolderStringList(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// ImportData replaces storage, so Schema and SchemaElementName must be set after it. Set
        /// earlier, they would land on the XmlInfoSet that ImportData discards. The source must
        /// implement IProvidesSchema, or these casts throw InvalidCastException.
        /// </summary>
        public ModelStringTableFolderStringList(IDataSource source, bool copy) {
            this.storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }
        #endregion


        #region Methods/Properties
        /// <summary>
        /// The result has the same schema and element type and starts empty. An Unchanged record,
        /// or one with no changed-field table, returns it empty. Values are copied straight into
        /// storage without going through the setters, so the result records no changed fields and
        /// reports Unchanged. Example: after Name and Value are set, only those two entries are
        /// copied.
        /// </summary>
        public ModelStringTableFolderStringList GetChanges() {
            ModelStringTableFolderStringList changes = new ModelStringTableFolderStringList(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            changes.ChangesOnly = true;
            if ((this.ChangeStatus == ChangeStatus.Unchanged)) {
                return changes;
            }
            if (this.storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable changedFlds = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
                foreach (string fieldName in changedFlds.Keys) {
                    changes.storage[fieldName] = this.storage[fieldName];
                }
                return changes;
            }
            return changes;
        }
        /// <summary>
        /// Kept in storage under its own key, so it travels with the exported data; a missing key
        /// reads as Unchanged.
        /// </summary>
        public ChangeStatus ChangeStatus {
            get {
                if ((this.storage.Contains("___ChangeStatus") == false)) {
                    return ChangeStatus.Unchanged;
                }
                return ((ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        /// <summary>
        /// Filled only by ImportData and never cleared. Property setters do not add to it, so
        /// IsPresent reflects imports only, and repeated imports add to earlier results.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        public bool IsPresent(BaseField field) { 
            return IsPresent((string)(field));
        }
        
        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Set only by the constructor that takes an application repository.
        /// </summary>
        private IQueryEngineHost host;
        
        /// <summary>
        /// A static lookup through the application host; it uses no instance state.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ModelStringTableFolderStringList");
        }
        
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ModelStringTableFolderStringList").FindField(fieldName);
        }
        
        /// <summary>
        /// Only nodes are accepted; anything else ends in InvalidCastException. When copying, the
        /// new info set takes this object's current schema and element name before the import.
        /// Without copying, storage becomes the caller's object, so edits here change it directly.
        /// In both cases every schema field of the data's element type that has child data is
        /// marked as present.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if ((data is IDataSourceNode)) {
                if (copyData) {
                    XmlInfoSet returnValue = new XmlInfoSet();
                    returnValue.Schema = this.Schema;
                    returnValue.SchemaElementName = this.SchemaElementName;
                    returnValue.ImportData((data as IDataSourceNode), ChangedFieldsID);
                    this.storage = returnValue;
                }
                else {
                    this.storage = ((XmlInfoSet)(data));
                }
                Schema schema = ((IProvidesSchema)(data)).Schema;
                Schema.ComplexType cTypeElement = schema.FindElement(((IProvidesSchema)(data)).SchemaElementName);
                Schema.ElementField fldElement;
                foreach (Schema.ElementField fldElement_loopVariable in cTypeElement.Fields.Values) {
                    fldElement = fldElement_loopVariable;
                    if ((data.GetChildData(fldElement.Name) != null)) {
                        this.initializedFields[fldElement.Name] = true;
                    }
                }
                return;
            }
            throw new System.InvalidCastException();
        }
        
        public override Schema Schema {
            get {
                return this.storage.Schema;
            }
            set {
                this.storage.Schema = value;
            }
        }
        
        public override string SchemaElementName {
            get {
                return this.storage.SchemaElementName;
            }
            set {
                this.storage.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// Sets Changed on every call, so editing a record that Add marked New turns it into
        /// Changed. The changed-field table is created on first use, when the key holds null or
        /// DBNull.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ChangeStatus.Changed;
            if ((((this.storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null)) 
                        == true)) {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable changedFlds = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
            changedFlds[fieldName] = true;
        }
        
        /// <summary>
        /// Returns a new services object bound to the application's host on every call.
        /// </summary>
        public ModelStringTableFolderStringListTypeServices Services(IApplicationRepository app) {
            return new ModelStringTableFolderStringListTypeServices(app.Host);
        }
        
        public string Name {
            get {
                // A missing or DBNull value reads as an empty string. A stored value that is not a
                // string throws InvalidCastException on the cast.
                object obj = this.storage["Name"];
                if (((obj == null) 
                            || (obj == System.DBNull.Value))) {
                    return System.Convert.ToString("");
                }
                return ((System.String)(obj));
            }
            set {
                this.storage["Name"] = value;
                // The value is written before ChangedField runs, so the field name is recorded
                // only after storage has the new value.
                this.ChangedField("Name");
            }
        }

        public string Value {
            get {
                object obj = this.storage["Value"];
                if (((obj == null) 
                            || (obj == System.DBNull.Value))) {
                    return System.Convert.ToString("");
                }
                return ((System.String)(obj));
            }
            set {
                this.storage["Value"] = value;
                this.ChangedField("Value");
            }
        }

        public string _CreatedBy {
            get {
                object obj = this.storage["_CreatedBy"];
                if (((obj == null) 
                            || (obj == System.DBNull.Value))) {
                    return System.Convert.ToString("");
                }
                return ((System.String)(obj));
            }
            set {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }

        public System.DateTime _CreatedDate {
            get {
                object obj = this.storage["_CreatedDate"];
                if (((obj == null) 
                            || (obj == System.DBNull.Value))) {
                    // A missing or DBNull date reads as Utility.NullDate, not as
                    // default(DateTime).
                    return Utility.NullDate;
                }
                return ((System.DateTime)(obj));
            }
            set {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }

        public string _ModifiedBy {
            get {
                object obj = this.storage["_ModifiedBy"];
                if (((obj == null) 
                            || (obj == System.DBNull.Value))) {
                    return System.Convert.ToString("");
                }
                return ((System.String)(obj));
            }
            set {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }

        public System.DateTime _ModifiedDate {
            get {
                object obj = this.storage["_ModifiedDate"];
                if (((obj == null) 
                            || (obj == System.DBNull.Value))) {
                    return Utility.NullDate;
                }
                return ((System.DateTime)(obj));
            }
            set {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }

        public string ID {
            get {
                object obj = this.storage["ID"];
                if (((obj == null) 
                            || (obj == System.DBNull.Value))) {
                    return System.Convert.ToString("");
                }
                return ((System.String)(obj));
            }
            set {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        #endregion
        
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }
    }
}
