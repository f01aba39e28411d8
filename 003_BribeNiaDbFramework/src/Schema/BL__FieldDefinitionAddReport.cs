/*
 * Wraps one schema-described record as a typed object with Title, ReportOn and ID properties,
 * keeping every value in an XmlInfoSet keyed by field name. Property setters write into that
 * storage and call ChangedField, which marks the record Changed and adds the field name to a
 * Hashtable kept under a reserved key in the same storage. GetChanges later copies only those
 * listed fields into a fresh object. ImportData either copies a source node or adopts it directly,
 * and records which schema fields the source held so IsPresent can answer. Nested types supply
 * field-name tokens, query field lists and quoted predicate text.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Collections;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using ZenriNex;
    using static BribeNia.DbFramework.Schema.Interfaces;

    /// <summary>
    ///This class represents an instance of the BL__FieldDefinitionAddReport object as described by the schema
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__FieldDefinitionAddReport")]
    public class BL__FieldDefinitionAddReport : BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBL__FieldDefinitionAddReport {
        /// <summary>
        /// Storage key of the Hashtable of changed field names. It sits beside the field values, so
        /// no real field may use this name. ChangedField creates it and GetChanges reads its keys.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on objects returned by GetChanges; nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly = false;
		
        /// <summary>
        /// constructor to create a new data source for a new object of this type
        /// </summary>
        /// <param name="app">current app instance</param>
        public BL__FieldDefinitionAddReport(IApplicationRepository app) {
            // Starts with empty storage; the Schema and SchemaElementName setters below write into
            // it, so it must exist before them.
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BL__FieldDefinitionAddReport";
            this.App = app;
        }
		
        /// <summary>
        /// constructor to create a new data source for a new object of this type
        /// </summary>
        /// <param name="schema">schema it belongs to</param>
        /// <param name="ctype">CType instance that the object originated from</param>
        public BL__FieldDefinitionAddReport(Schema schema, Schema.ComplexType ctype) {
            // Unlike the repository constructor, this one leaves host and App unset.
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        public BL__FieldDefinitionAddReport() {
        }

        public BL__FieldDefinitionAddReport(IDataSource source) : this(source, true) {}
        public BL__FieldDefinitionAddReport(IDataSource source, bool copy) {
            // Needed before ImportData, which reads this.Schema and SchemaElementName, and both go
            // through storage.
            this.storage = new XmlInfoSet();
            ImportData(source, copy);
            // Set after ImportData because ImportData replaces storage; values set earlier would
            // stay on the discarded set.
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        public BL__FieldDefinitionAddReport GetChanges() {
            // The result starts with empty storage under the same schema and element name.
            BL__FieldDefinitionAddReport ret = new BL__FieldDefinitionAddReport(this.Schema, Schema.FindElement(
                    this.SchemaElementName));
            ret.ChangesOnly = true;
            // An unchanged record yields an object with no field values.
            if(ChangeStatus == ChangeStatus.Unchanged)
                return ret;

            if(storage.Contains(ChangedFieldsID)) {
                Hashtable changed = (Hashtable)storage[ChangedFieldsID];
                // Only fields named in the changed set are copied. For example, after setting
                // Title alone, the result holds Title but not ID or ReportOn. The result's own
                // change status is not copied and reads Unchanged until set.
                foreach(string field in changed.Keys)
                    ret.storage[field] = storage[field];
                return ret;
            }
            return ret;
        }

        public ChangeStatus ChangeStatus {
            get {
                // A record whose storage has no status entry, such as one just built, counts as
                // Unchanged.
                if(!storage.Contains("___ChangeStatus")) return ChangeStatus.Unchanged;
                return (ChangeStatus) storage["___ChangeStatus"];
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }

        IDataSource ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        public bool IsPresent(BL__FieldDefinitionAddReport.BaseField field) {
          return IsPresent((string) field);
        }

        public bool IsPresent(string fieldName) {
          // initializedFields is filled only by ImportData; property setters never add to it, so a
          // field assigned in code still reports false.
          return initializedFields.Contains(fieldName);
        }

        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        /// <summary>
        ///This function allows access to the CType for this object
        /// </summary>
        /// <returns>CType the corresponds to this object</returns>
        public static Schema.ComplexType GetCType(AppObjects app) {
            // Looks the schema up through the host on every call; nothing is cached.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__FieldDefinitionAddReport");
        }
		
        /// <summary>
        ///This function allows access to ElementField instances of this type
        /// </summary>
        /// <param name="fieldName">the name of the field to return</param>
        /// <returns>ElementField for the given field</returns>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__FieldDefinitionAddReport").FindField(fieldName);
        }

        public override void ImportData(IDataSource data, bool copyData) {
            // Anything other than a single node is refused with InvalidCastException.
            if( !(data is IDataSourceNode)) 
                throw new InvalidCastException();

            if(copyData) {
                XmlInfoSet info = new XmlInfoSet();
                info.Schema = this.Schema;
                info.SchemaElementName = this.SchemaElementName;
                // Copy path: the new set takes this object's current schema and element name. For
                // construction from a source these are overwritten right after this returns.
                info.ImportData((IDataSourceNode) data, ChangedFieldsID);
                this.storage = info;
            } else {
                // No-copy path: the source itself becomes the storage, so later edits land in the
                // caller's object. The cast throws if the source is not an XmlInfoSet.
                this.storage = (XmlInfoSet) data;
            }
            // determing which fields are present and set their initialized flag
            foreach(Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(
                        ((IProvidesSchema)data).SchemaElementName).Fields.Values) {
                // Presence is judged against the source's schema, not this object's. A field
                // counts as present when the source returns non-null child data for it. Entries
                // from earlier imports are never cleared.
                if( data.GetChildData(field.Name) != null )
                    initializedFields[field.Name] = true;
            }
        }

        public override ZenriNex.Schema Schema {
            get {
                // Schema and element name live in storage, so swapping storage swaps them too.
                return storage.Schema;
            }
            set { 
                storage.Schema = value; 
            }
        }

        public override string SchemaElementName {
            get {
                return storage.SchemaElementName;
            }
            set {
                storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Set only by the repository constructor.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
		
        [ZenriNex.CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            public void AddField(BL__FieldDefinitionAddReport.BaseField field, AggregateType aggType) {
                // Copies the current Fields array, or starts empty when it is null, then writes
                // back a new array. For example, two existing references become a three-element
                // array with the new one last.
                System.Collections.Generic.List<ZenriNex.FieldReference> fields = Fields == null ? 
                    new System.Collections.Generic.List<ZenriNex.FieldReference>() : 
                    new System.Collections.Generic.List<ZenriNex.FieldReference>(Fields);
                FieldReference fieldReference = new FieldReference((string)field);
                fieldReference.AggregateType = aggType;
                fields.Add(fieldReference);
                this.Fields = fields.ToArray();
            }
        }

        /// <summary>
        /// Wrapper mechanism to access the BL__FieldDefinitionAddReport's available fields
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BaseField {
            public BaseField(string field) {
                this.field = field;
            }
            private string field;
			
            /// <summary>
            /// Yields the stored field name; IsPresent and QueryRequest.AddField rely on this
            /// conversion. A null argument throws NullReferenceException.
            /// </summary>
            public static implicit operator string(BaseField bf) { return bf.field; }
        }
		
        [ZenriNex.CeliumGeneratedAttribute()]
        public class TitleField : BaseField {
            public TitleField(string a) : base(a) {}
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class ReportOnField : BaseField {
            public ReportOnField(string a) : base(a) {}
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField : BaseField {
            public IDField(string a) : base(a) {}
        }
		
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Predicate {
            public string Text;
        }
		
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Pred {
            /// <summary>
            /// Yields text such as Title ="abc" for "abc". The value is inserted without escaping,
            /// and a null val throws NullReferenceException.
            /// </summary>
            public static Predicate Title(string val) {
                string quote = "\"";
                Predicate result = new Predicate();
                result.Text = "Title =" + quote + val.ToString() + quote;
                return result;	
            }
            public static Predicate ReportOn(string val) {
                string quote = "\"";
                Predicate result = new Predicate();
                result.Text = "ReportOn =" + quote + val.ToString() + quote;
                return result;	
            }
            public static Predicate ID(string val) {
                string quote = "\"";
                Predicate result = new Predicate();
                result.Text = "ID =" + quote + val.ToString() + quote;
                return result;	
            }
        }
        /// <summary>
        ///This object allows direct object style accessto all the fields in a BL__FieldDefinitionAddReport object
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Fields {
            /// <summary>
            /// The names passed here are the same keys the properties below use in storage.
            /// </summary>
            public static TitleField Title = new TitleField("Title");
            public static ReportOnField ReportOn = new ReportOnField("ReportOn");
            public static IDField ID = new IDField("ID");
        }

		
        /// <summary>
        /// Gets/Sets the Title field
        /// </summary>
        public string Title {
            get {
                object val = storage["Title"];
                // A missing or DBNull value reads as an empty string, never null.
                if(val == null || val == DBNull.Value) return "";
                return ((string) val);
            }
            set {
                storage["Title"] = (object) value; 
                // Recording the change after the write lets GetChanges find this field.
                ChangedField("Title"); 
            }
        }
        /// <summary>
        /// Gets/Sets the ReportOn field
        /// </summary>
        public _AddReport_FieldDefinitionReportOn_DD ReportOn {
            get {
                object val = storage["ReportOn"];
                // A missing value reads as List.
                if(val == null || val == DBNull.Value)
                    return _AddReport_FieldDefinitionReportOn_DD.List;
                // Parses the stored name; a string that names no member throws ArgumentException.
                return (_AddReport_FieldDefinitionReportOn_DD) Enum.Parse(typeof (_AddReport_FieldDefinitionReportOn_DD), 
                    val.ToString());
            }
            set {
                // Stores the member name, not its number, which matches what the getter parses.
                storage["ReportOn"] = (object) value.ToString(); 
                ChangedField("ReportOn"); 
            }
        }
        /// <summary>
        /// Gets/Sets the ID field
        /// </summary>
        public string ID {
            get {
                object val = storage["ID"];
                if(val == null || val == DBNull.Value) return "";
                return ((string) val);
            }
            set {
                storage["ID"] = (object) value; 
                ChangedField("ID"); 
            }
        }
        public override void ChangedField(string fieldName) {
            // Any single field write marks the whole record Changed, replacing New or another
            // earlier status.
            this.ChangeStatus = ChangeStatus.Changed;
            // The changed-field table is created lazily when it is absent or DBNull.
            if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new Hashtable();
            Hashtable changed = (Hashtable) storage[ChangedFieldsID];
            // Repeated writes to one field leave a single entry.
            changed[fieldName] = true;
        }

        public BL__FieldDefinitionAddReportTypeServices Services(ZenriNex.IApplicationRepository app) {
            // Builds a new services object on each call.
            return new BL__FieldDefinitionAddReportTypeServices(app.Host);
        }
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            // Forwards to BaseNode's one-argument ImportData rather than the two-argument override
            // above.
            base.ImportData(data);
        }
    }
    #pragma warning restore 1591
}
