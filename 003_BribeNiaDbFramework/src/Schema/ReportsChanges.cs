namespace BribeNia.DbFramework.Schema {
    /// <summary>Provides typed, editable, serializable container for Entity ReportsChanges node.</summary>
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ReportsChanges"), ZenriNex.CeliumGeneratedAttribute()]
    public class ReportsChanges : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IReportsChanges {
        
        /// <summary>Name of hidden field used to track changes to the data object</summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// When true, the node holds only the fields that were edited, not a full record.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>host to query engine.</summary>
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// Holds the names of fields that had data at import time; IsPresent reads this table,
        /// which property setters never update.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        /// <summary>Initializes a new instance of the ReportsChanges class.</summary>
        /// <param name="app">The application's Repository.</param>
        public ReportsChanges(ZenriNex.IApplicationRepository app) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ReportsChanges";
            App = app;
        }        

        /// <summary>Initializes a new instance of the ReportsChanges class.</summary>
        /// <param name="schema">The data object's schema.</param>
        /// <param name="ctype">The complex type definition from the schema.</param>
        public ReportsChanges(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        public ReportsChanges() {
        }
        
        /// <summary>Initializes a new instance of the ReportsChanges class and copies data from an ISchemaDataSource.</summary>
        /// <param name="source">Data values must appropriate for generic ISchemaDataSource interface</param>
        public ReportsChanges(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>Initializes a new instance of the ReportsChanges class and populates it from an ISchemaDataSource.</summary>
        /// <param name="source">Data source</param>
        /// <param name="copy">whether to copy data or just set reference to data.</param>
        public ReportsChanges(ZenriNex.IDataSource source, bool copy) {
            this.storage = new ZenriNex.XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }        

        public ReportsChanges GetChanges() {
            // The result is always a fresh node of the same schema element with ChangesOnly set,
            // and it stays empty when nothing changed.
            ReportsChanges changes = new ReportsChanges(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            changes.ChangesOnly = true;
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.UnChanged)) {
                return changes;
            }
            // Only fields named in the hidden change table are copied. A node marked changed that
            // has no table, such as one whose status was only set by a sequence, comes back with
            // no fields.
            if (this.storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable hash = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
                foreach (string field in hash.Keys) {
                    changes.storage[field] = this.storage[field];
                }
                return changes;
            }
            return changes;
        }       
        /// <summary>Specify the status of this data object in relation to a data store.</summary> 
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                // A node with no stored status counts as UnChanged, so freshly built nodes are not
                // reported as changes until a setter or a sequence call marks them.
                if ((this.storage.Contains("___ChangeStatus") == false)) {
                    return ZenriNex.ChangeStatus.UnChanged;
                }
                return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set {
                // The status is kept inside storage under a reserved name, so it is exported and
                // imported together with the field values.
                this.storage["___ChangeStatus"] = value;
            }
        }
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        
        /// <summary>Determine if a specific field was initialized in the XML.</summary>
        /// <param name="field">Name of field to check.</param>
        public bool IsPresent(ReportsChanges.BaseField field) {
            return this.IsPresent(((string)(field)));
        }
        /// <summary>Determine if a specific field was initialized in the XML.</summary>
        /// <param name="fieldName">Name of field to check.</param>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>Return a refrence to the type definition for this object.</summary>
        /// <param name="app">The application's object.</param>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsChanges");
        }

        /// <summary>Return a reference to the field definition for a specific field.</summary>
        /// <param name="app">The application's control.</param>
        /// <param name="fieldName">Name of the field.</param>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsChanges").FindField(fieldName);
        }

        /// <summary>Import data from an ISchemaDataSource.</summary>
        /// <param name="data">Data source.</param>
        /// <param name="copyData">Whether to copy data into this node or use the reference.</param>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            // Only single nodes are accepted; a sequence source throws InvalidCastException here.
            if ((data is ZenriNex.IDataSourceNode) == false) {
                throw (new System.InvalidCastException());
            }
            if (copyData) {
                // The copy takes the schema and element name this node has at this point. The
                // constructor that takes a data source sets these only after the import.
                ZenriNex.XmlInfoSet _storage = new ZenriNex.XmlInfoSet();
                _storage.Schema = this.Schema;
                _storage.SchemaElementName = this.SchemaElementName;
                // The change-tracking field name is passed along, so the import can handle the
                // hidden change table separately from ordinary fields.
                _storage.ImportData((data as ZenriNex.IDataSourceNode), ChangedFieldsID);
                this.storage = _storage;
            }
            else {
                // Without copying, this node shares the source's storage, so writes through its
                // setters change the source too, and the source must be an XmlInfoSet.
                storage = ((ZenriNex.XmlInfoSet)(data));
            }
            // Presence is worked out from the source's own schema element. Each field whose child
            // data is not null is recorded; previously recorded names are never cleared.
            foreach (ZenriNex.Schema.ElementField Field in ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                if ((data.GetChildData(Field.Name) != null)) {
                    initializedFields[Field.Name] = true;
                }
            }
        }
        public override ZenriNex.Schema Schema {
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

        /// <summary>Used internally to track which fields were changed.</summary>
        /// <param name="fieldName">Name of the field that was changed.</param>
        public override void ChangedField(string fieldName) {
            // Any field write marks the whole node Modified, even when the new value equals the
            // old one.
            this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
            // The change table is created lazily, on the first edit; both a missing value and
            // DBNull count as absent.
            if ((((this.storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null)) == true)) {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable hash = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
            // Keys only record that a field changed; the old value is not kept, so GetChanges
            // copies the current value.
            hash[fieldName] = true;
        }
        /// <summary>Get a services object for this data type.</summary>
        /// <param name="app">The application's Repository.</param>
        public ReportsChangesTypeServices Services(ZenriNex.IApplicationRepository app) {
            return new ReportsChangesTypeServices(app.Host);
        }

        /// <summary>Gets or sets the value for the field 'ObjectType'.
        /// <para>Object type ie application, relationship etc</para>
        /// </summary>
        public string ObjectType {
            get {
                // Missing or DBNull values come back as an empty string, so a getter cannot tell
                // an unset field from a blank one.
                object v = this.storage["ObjectType"];
                if (((v == null) 
                            || (v == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(v));
            }
            set {
                // Storing a value and then recording the field name keeps GetChanges in step; a
                // write made straight into storage would not be tracked.
                this.storage["ObjectType"] = value;
                ChangedField("ObjectType");
            }
        }
        
        /// <summary>Gets or sets the value for the field 'Location'.
        /// <para>Parent of application or object</para>
        /// </summary>
        public string Location {
            get {
                object v = this.storage["Location"];
                if (((v == null) 
                            || (v == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(v));
            }
            set {
                this.storage["Location"] = value;
                ChangedField("Location");
            }
        }
        
        /// <summary>Gets or sets the value for the field '_CreatedBy'.
        /// <para>Specify who created the record</para>
        /// </summary>
        public string _CreatedBy {
            get {
                object v = this.storage["_CreatedBy"];
                if (((v == null) 
                            || (v == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(v));
            }
            set {
                this.storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }
        
        /// <summary>Gets or sets the value for the field '_CreatedDate'.
        /// <para>Specify the date/time for the record creation</para>
        /// </summary>
        public System.DateTime _CreatedDate {
            get {
                object v = this.storage["_CreatedDate"];
                if (((v == null) 
                            || (v == System.DBNull.Value))) {
                    // Missing dates return the utility's NullDate marker rather than
                    // DateTime.MinValue or an exception.
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(v));
            }
            set {
                this.storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }
        
        /// <summary>Gets or sets the value for the field '_ModifiedBy'.
        /// <para>Specify who last modified the record</para>
        /// </summary>
        public string _ModifiedBy {
            get {
                object v = this.storage["_ModifiedBy"];
                if (((v == null) 
                            || (v == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(v));
            }
            set {
                this.storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }
        
        /// <summary>Gets or sets the value for the field '_ModifiedDate'.
        /// <para>Speciffy the date/time for the last record modification</para>
        /// </summary>
        public System.DateTime _ModifiedDate {
            get {
                object v = this.storage["_ModifiedDate"];
                if (((v == null) 
                            || (v == System.DBNull.Value))) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(v));
            }
            set {
                this.storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }
        
        /// <summary>Gets or sets the value for the field 'ID'.
        /// <para>Object desgination type ie application, relationship</para>
        /// </summary>
        public string ID {
            get {
                object v = this.storage["ID"];
                if (((v == null) 
                            || (v == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(v));
            }
            set {
                this.storage["ID"] = value;
                ChangedField("ID");
            }
        }
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            base.ImportData(data);
        }
        
        /// <summary>Availbale fields for query purpose.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Fields {
            
            public Fields() {
            }
            
            public static ReportsChanges.ObjectTypeField ObjectType = new ObjectTypeField("ObjectType");

            public static ReportsChanges.LocationField Location = new LocationField("Location");

            public static ReportsChanges._CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");

            public static ReportsChanges._CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");

            public static ReportsChanges._ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");

            public static ReportsChanges._ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");

            public static ReportsChanges.IDField ID = new IDField("ID");
        }
        
        /// <summary>Base Field.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BaseField {
            
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }

            /// <summary>
            /// The implicit conversion to string lets field objects be passed wherever a field name
            /// is expected, as in Sort and AddField.
            /// </summary>
            public static implicit operator string(ReportsChanges.BaseField bf) {
                return bf.field;
            }
        }
        
        /// <summary>Available fields for query.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class ObjectTypeField : ReportsChanges.BaseField {
            
            public ObjectTypeField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>Available fields for query.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class LocationField : ReportsChanges.BaseField {
            
            public LocationField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>Available fields for query.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedByField : ReportsChanges.BaseField {
            
            public _CreatedByField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>Available fields for query.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedDateField : ReportsChanges.BaseField {
            
            public _CreatedDateField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>Available fields for query.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedByField : ReportsChanges.BaseField {
            
            public _ModifiedByField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>Available fields for query.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedDateField : ReportsChanges.BaseField {
            
            public _ModifiedDateField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>Available fields for query.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField : ReportsChanges.BaseField {
            
            public IDField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>Allows you to specify a query criteria such as WHERE EQ "MyName" AND EQ "YourName"</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Predicate {
            
            public string Text;
            
            public Predicate() {
            }
        }
        
        /// <summary>Available queries for this data element.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Pred {
            
            public static ReportsChanges.Predicate ObjectType(string val) {
                // This holds a double-quote character, not a value. For example, ObjectType("App")
                // produces the text: ObjectType ="App". Quotes inside the value are not escaped.
                string value = "\"";
                ReportsChanges.Predicate pred = new Predicate();
                pred.Text = (("ObjectType" 
                            + (" =" + 
                            (value 
                            + (val.ToString() + value)))));
                return pred;
            }

            public static ReportsChanges.Predicate Location(string val) {
                string value = "\"";
                ReportsChanges.Predicate pred = new Predicate();
                pred.Text = (("Location" 
                            + (" =" + 
                            (value 
                            + (val.ToString() + value)))));
                return pred;
            }

            public static ReportsChanges.Predicate _CreatedBy(string val) {
                string value = "\"";
                ReportsChanges.Predicate pred = new Predicate();
                pred.Text = (("_CreatedBy" 
                            + (" =" + 
                            (value 
                            + (val.ToString() + value)))));
                return pred;
            }

            public static ReportsChanges.Predicate _CreatedDate(System.DateTime val) {
                string value = "\"";
                ReportsChanges.Predicate pred = new Predicate();
                // The date is formatted with DateTime.ToString under the current culture, so the
                // text depends on the machine's regional settings.
                pred.Text = (("_CreatedDate" 
                            + (" =" + 
                            (value 
                            + (val.ToString() + value)))));
                return pred;
            }

            public static ReportsChanges.Predicate _ModifiedBy(string val) {
                string value = "\"";
                ReportsChanges.Predicate pred = new Predicate();
                pred.Text = (("_ModifiedBy" 
                            + (" =" + 
                            (value 
                            + (val.ToString() + value)))));
                return pred;
            }

            public static ReportsChanges.Predicate _ModifiedDate(System.DateTime val) {
                string value = "\"";
                ReportsChanges.Predicate pred = new Predicate();
                pred.Text = (("_ModifiedDate" 
                            + (" =" + 
                            (value 
                            + (val.ToString() + value)))));
                return pred;
            }

            public static ReportsChanges.Predicate ID(string val) {
                string value = "\"";
                ReportsChanges.Predicate pred = new Predicate();
                pred.Text = (("ID" 
                            + (" =" + 
                            (value 
                            + (val.ToString() + value)))));
                return pred;
            }
        }
        
        /// <summary>Provides the supported custom queries available for this node.</summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            
            public void AddField(ReportsChanges.BaseField field, ZenriNex.AggregateType aggType) {
                // A new array is built on each call, so earlier fields are kept in order and the
                // new reference goes last; the Fields property is never changed in place.
                System.Collections.Generic.List<ZenriNex.FieldReference> fields = ((this.Fields == null) 
                            ? new System.Collections.Generic.List<ZenriNex.FieldReference>() 
                            : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields));
                ZenriNex.FieldReference fieldRef = new ZenriNex.FieldReference(((string)(field)));
                fieldRef.AggregateType = aggType;
                fields.Add(fieldRef);
                this.Fields = fields.ToArray();
            }
        }
    }
}
