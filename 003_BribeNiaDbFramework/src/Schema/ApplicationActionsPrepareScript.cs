/*
 * Represents one "ApplicationActionsPrepareScript" row of an XML-backed data layer as a typed
 * object, keeping its field values, change status and changed-field table in one XmlInfoSet.
 * Property setters write a value and record its name through ChangedField. GetChanges then copies
 * only the recorded values into a fresh row of the same element. ImportData fills storage from a
 * data node and notes which schema fields arrived with data, for IsPresent, while nested field
 * tokens, predicate builders and a query-request helper supply field names for queries.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Radeo.Utilities;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema {
    using Schema = ZenriNex.Schema;

    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ApplicationActionsPrepareScript", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class ApplicationActionsPrepareScript : BaseNode, IProvidesSchema, ISupportsSaxda, IApplicationActionsPrepareScript {
        /// <summary>
        /// Key under which the Hashtable of names written through property setters is kept, inside
        /// the same storage as the field values.
        /// </summary>
        const string ChangedFieldsID = "___ChangedFields";
        public bool ChangesOnly;
        IQueryEngineHost host;
        /// <summary>
        /// Filled only by ImportData with schema fields that came with data; IsPresent reads it.
        /// </summary>
        Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Creates an empty row tied to this element's schema, looked up through the host.
        /// </summary>
        public ApplicationActionsPrepareScript(IApplicationRepository app) {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationActionsPrepareScript";
            App =  app;
        }
        /// <summary>
        /// Creates an empty row for whatever element ctype names; GetChanges relies on it.
        /// </summary>
        public ApplicationActionsPrepareScript(Schema schema, Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        public ApplicationActionsPrepareScript() {
        }
        public ApplicationActionsPrepareScript(IDataSource source) : this(source, true) {
        }
        
        /// <summary>
        /// Assigning storage first matters, because the copying import reads Schema and
        /// SchemaElementName through storage. After the import, both are taken from the source.
        /// </summary>
        public ApplicationActionsPrepareScript(IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName; 
        }
        
        /// <summary>
        /// The result is a ChangesOnly row of the same element. A row with status None returns it
        /// empty; otherwise each name in the changed-fields table has its value copied, so after
        /// setting only Script the result carries Script alone.
        /// </summary>
        public ApplicationActionsPrepareScript GetChanges() {
            ApplicationActionsPrepareScript changes = new ApplicationActionsPrepareScript(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            changes.ChangesOnly = true;
            if (this.ChangeStatus == ChangeStatus.None) {
                return changes;
            }
            if (this.storage.Contains(ChangedFieldsID)) {
                Hashtable cf = (Hashtable)this.storage[ChangedFieldsID];
                foreach (string field in cf.Keys) {
                    changes.storage[field] = this.storage[field];
                } 
                return changes;
            }
            return changes;
        }

        public ChangeStatus ChangeStatus {
            // Status lives in storage under a fixed key; with no entry it reads None.
            get { return this.storage.Contains("___ChangeStatus") ? ((ChangeStatus)(this.storage["___ChangeStatus"])) : ChangeStatus.None; }
            set { this.storage["___ChangeStatus"] = value; }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return this.ExportData();
        }
        
        public bool IsPresent(BaseField field) {
            return this.IsPresent((string) field);
        }
        
        /// <summary>
        /// True only for fields that had data at import; later property sets leave this unchanged.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }

        public static Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationActionsPrepareScript");
        }
        /// <summary>
        /// Resolves schema, element and then field by name on every call.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationActionsPrepareScript").FindField(fieldName);
        }
        
        /// <summary>
        /// Only a single node is accepted; other data throws InvalidCastException. Copying imports
        /// the node into a new info set carrying this row's schema and element name, while not
        /// copying stores the node as it is. Each schema field of the source element whose child
        /// data is non-null is then marked present.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if (data is IDataSourceNode == false) {
                throw new InvalidCastException();
            }
            if (copyData) {
                XmlInfoSet itm = new XmlInfoSet();
                itm.Schema = this.Schema;
                itm.SchemaElementName = this.SchemaElementName;
                itm.ImportData(data as IDataSourceNode, ChangedFieldsID);
                this.storage = itm;
            }
            else {
                 this.storage = (XmlInfoSet)data;
            }
            foreach (Schema.ElementField field in (((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName)).Fields.Values) {
            	if (data.GetChildData(field.Name) != null) {
                    this.initializedFields[field.Name] = true;
                }
             }             
        }
        
        public override Schema Schema {
            get { return this.storage.Schema; }
            set { this.storage.Schema = value; }    
        }
        
        public override string SchemaElementName {
            get { return this.storage.SchemaElementName; }
            set { this.storage.SchemaElementName = value; }    
        }
        
        /// <summary>
        /// Sets status Changed and records the name, first creating the table if the stored entry
        /// is null or DBNull.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ChangeStatus.Changed;
            if (this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null) {
                this.storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable cf = (Hashtable)this.storage[ChangedFieldsID];
            cf[fieldName] = true;
        }

        /// <summary>
        /// Returns a new services object built from the application's host on each call.
        /// </summary>
        public ApplicationActionsPrepareScriptTypeServices Services(IApplicationRepository app) {
             return new ApplicationActionsPrepareScriptTypeServices(app.Host);
        }

        [CeliumGenerated()]
        public class QueryRequest : QuerySource.QueryRequestDetails {
            /// <summary>
            /// Rebuilds Fields as a new array with one more reference carrying aggType; a null
            /// Fields counts as empty, so the first call yields one entry.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType) {
			    List<FieldReference> fields;
				fields =  this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
			    FieldReference fld = new FieldReference(field);
			    fld.AggregateType = aggType;
			    fields.Add(fld);
			    this.Fields = fields.ToArray();
			}
        }

        [CeliumGenerated()]
        public class BaseField {
            string field;
            public BaseField(string field) {
                this.field = field;
            }
            public static implicit operator string(BaseField bf) {
                return (bf.field);
            }
        }
        [CeliumGenerated()]
        public class ScriptField : BaseField {
            public ScriptField(string a) : base(a) {}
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
        [CeliumGenerated()]
        public class Predicate {
             public string Text;
             public Predicate() {}
        }
        [CeliumGenerated()]
        public class Pred {
            public static ApplicationActionsPrepareScript.Predicate Script(string val) {
                 string quote = ("\"");
                 ApplicationActionsPrepareScript.Predicate pred = new ApplicationActionsPrepareScript.Predicate();
                 pred.Text = "Script ="+ quote + val.ToString() + quote; 
                 return pred;
            }
            public static ApplicationActionsPrepareScript.Predicate _CreatedBy(string val) {
                 string quote = ("\"");
                 ApplicationActionsPrepareScript.Predicate pred = new ApplicationActionsPrepareScript.Predicate();
                 pred.Text = "_CreatedBy ="+ quote + val.ToString() + quote; 
                 return pred;
            }
            public static ApplicationActionsPrepareScript.Predicate _CreatedDate(DateTime val) {
                 string quote = ("\"");
                 ApplicationActionsPrepareScript.Predicate pred = new ApplicationActionsPrepareScript.Predicate();
                 pred.Text = "_CreatedDate ="+ quote + val.ToString() + quote; 
                 return pred;
            }
            public static ApplicationActionsPrepareScript.Predicate _ModifiedBy(string val) {
                 string quote = ("\"");
                 ApplicationActionsPrepareScript.Predicate pred = new ApplicationActionsPrepareScript.Predicate();
                 pred.Text = "_ModifiedBy ="+ quote + val.ToString() + quote; 
                 return pred;
            }
            public static ApplicationActionsPrepareScript.Predicate _ModifiedDate(DateTime val) {
                 string quote = ("\"");
                 ApplicationActionsPrepareScript.Predicate pred = new ApplicationActionsPrepareScript.Predicate();
                 pred.Text = "_ModifiedDate ="+ quote + val.ToString() + quote; 
                 return pred;
            }
            public static ApplicationActionsPrepareScript.Predicate ID(string val) {
                 string quote = ("\"");
                 ApplicationActionsPrepareScript.Predicate pred = new ApplicationActionsPrepareScript.Predicate();
                 pred.Text = "ID ="+ quote + val.ToString() + quote; 
                 return pred;
            }
       }
        [CeliumGenerated()]
        public class Fields {
            public static ScriptField Script = new ScriptField("Script");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }

        /// <summary>
        /// Forwards to the base class's one-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }

                                /// Gets the Script field from the ApplicationActionsPrepareScript object
                        public string Script {
            get {
               // Null or DBNull reads as an empty string.
               object retval = storage["Script"];
                if (retval == null || retval == System.DBNull.Value) return @"";
                return (string)retval;
            }
            // Storing and then calling ChangedField is what puts the field into GetChanges output.
            set {
                storage["Script"] = @value;
                this.ChangedField("Script");
            }
        }
                                /// Gets the _CreatedBy field from the ApplicationActionsPrepareScript object
                        public string _CreatedBy {
            get {
               object retval = storage["_CreatedBy"];
                if (retval == null || retval == System.DBNull.Value) return @"";
                return (string)retval;
            }
            set {
                storage["_CreatedBy"] = @value;
                this.ChangedField("_CreatedBy");
            }
        }
                                /// Gets the _CreatedDate field from the ApplicationActionsPrepareScript object
                        public System.DateTime _CreatedDate {
            get {
               // Null or DBNull reads as Utility.NullDate.
               object retval = storage["_CreatedDate"];
                if (retval == null || retval == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
                return (System.DateTime)retval;
            }
            set {
                storage["_CreatedDate"] = @value;
                this.ChangedField("_CreatedDate");
            }
        }
                                /// Gets the _ModifiedBy field from the ApplicationActionsPrepareScript object
                        public string _ModifiedBy {
            get {
               object retval = storage["_ModifiedBy"];
                if (retval == null || retval == System.DBNull.Value) return @"";
                return (string)retval;
            }
            set {
                storage["_ModifiedBy"] = @value;
                this.ChangedField("_ModifiedBy");
            }
        }
                                /// Gets the _ModifiedDate field from the ApplicationActionsPrepareScript object
                        public System.DateTime _ModifiedDate {
            get {
               object retval = storage["_ModifiedDate"];
                if (retval == null || retval == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
                return (System.DateTime)retval;
            }
            set {
                storage["_ModifiedDate"] = @value;
                this.ChangedField("_ModifiedDate");
            }
        }
                                /// Gets the ID field from the ApplicationActionsPrepareScript object
                        public string ID {
            get {
               object retval = storage["ID"];
                if (retval == null || retval == System.DBNull.Value) return @"";
                return (string)retval;
            }
            set {
                storage["ID"] = @value;
                this.ChangedField("ID");
            }
        }
    }
}
