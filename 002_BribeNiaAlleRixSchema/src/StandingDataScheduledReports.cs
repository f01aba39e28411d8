/*
 * Represents one StandingDataScheduledReports record whose DueDate, ReportID, Location,
 * Subscription, InputLocation and ID values sit in a ZenriNex.XmlInfoSet, keyed by the names the
 * nested Fields objects carry. Setters store a value and then call ChangedField. ChangedField sets
 * ChangeStatus to Changed and adds the field name to a Hashtable kept in that storage, which lets
 * GetChanges build a copy holding only the edited values. ImportData fills the record from a node,
 * either by copying it or by adopting it as storage, and notes which schema fields arrived with
 * data for IsPresent. Pred builds query predicate text, and QueryRequest collects field references
 * with aggregates.
 */
#pragma warning disable 1591

namespace BribeNia.AlleRix.Schema {
    
    /// <summary>
    /// The namespace here is the same schema id that the constructor, GetCType and GetFieldDef look
    /// up on the host.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="StandingDataScheduledReports")]
    [ZenriNex.CeliumGenerated()]
    public class StandingDataScheduledReports : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, BribeNia.AlleRix.Schema.Interfaces.IStandingDataScheduledReports {
        
        /// <summary>
        /// Storage key for the Hashtable of edited field names that ChangedField maintains and
        /// GetChanges reads; ImportData also passes it when copying a node.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// GetChanges sets this on the record it returns; no member of this class reads it.
        /// </summary>
        public bool ChangesOnly = false;

        private ZenriNex.IQueryEngineHost host = null;

        /// <summary>
        /// Field names that ImportData found with non-null child data. Only ImportData fills it,
        /// and it is never cleared, so setter calls and later imports of sparser nodes do not
        /// remove names.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        /// <summary>
        /// The only constructor that stores host and App; the record starts empty but bound to the
        /// StandingDataScheduledReports element of the host's schema.
        /// </summary>
        public StandingDataScheduledReports(ZenriNex.IApplicationRepository app) {
            // Created before the schema is assigned because Schema and SchemaElementName store
            // their values in it.
            this.storage = new ZenriNex.XmlInfoSet();

            host = app.Host;
            Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            SchemaElementName = "StandingDataScheduledReports";
            this.App = app;
        }
        
        /// <summary>
        /// Creates an empty record that shares a schema and element with an existing one;
        /// GetChanges relies on this.
        /// </summary>
        public StandingDataScheduledReports(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Leaves storage unassigned here, unlike the other constructors.
        /// </summary>
        public StandingDataScheduledReports() {
        }

        /// <summary>
        /// Copies by default, so edits to the new record do not reach the source.
        /// </summary>
        public StandingDataScheduledReports(ZenriNex.IDataSource source) : this(source, true) {
        }
        
        public StandingDataScheduledReports(ZenriNex.IDataSource source, bool copy) {
            // ImportData reads this.Schema before replacing storage, so a blank storage must
            // already exist.
            this.storage = new ZenriNex.XmlInfoSet();
            
            this.ImportData(source, copy);
            // Taken from the source after ImportData so the final storage is bound to the source's
            // schema; a source that is not IProvidesSchema throws InvalidCastException.
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }
        
        
        /// <summary>
        /// This function returns a new StandingDataScheduledReports containing the changes found in
        /// this instance.
        /// </summary>
        public StandingDataScheduledReports GetChanges() {
            // Example: if only ReportID and Location were set, the table holds those two names, so
            // the result carries just those values and its DueDate reads as NullDate.
            StandingDataScheduledReports rtn = new StandingDataScheduledReports(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            
            rtn.ChangesOnly = true;
            
            // A record without a ___ChangeStatus entry counts as Unchanged and returns the empty
            // result.
            if(this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged) return rtn;
            
            // A status of New or Removed set directly, without a setter call, creates no table, so
            // the result stays empty.
            if(this.storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable fields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
                foreach(string field in fields.Keys) {
                    // Copies values only; ___ChangeStatus and the table are not copied, so the
                    // returned record reports Unchanged until something such as the sequence's Add
                    // sets it.
                    rtn.storage[field] = storage[field];
                }
                return rtn;
            }
            else return rtn;
        }

        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                // Because the status is stored as a storage entry, it is exported along with the
                // field values and shared by any record that adopted this storage without copying.
                if(!this.storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.Unchanged;
                else return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }

        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        /// <summary>
        /// Converts the field object to its name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent(StandingDataScheduledReports.BaseField field) {
          return IsPresent((string)(field));
        }


        public bool IsPresent(string fieldName) {
            // Reports only what ImportData saw; a value given through a setter does not count.
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Resolves the schema and element through app.Host on each call.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataScheduledReports");
        }

        /// <summary>
        /// Finds a single field definition by name, for example "DueDate".
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataScheduledReports").FindField(fieldName);
        }

        /// <summary>
        /// With copyData true the record gets its own XmlInfoSet. With false it keeps the source
        /// node itself, so setters change the source and its status.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            // Rejects anything other than a single node with InvalidCastException before storage
            // is touched.
            if(!(data is ZenriNex.IDataSourceNode)) throw new System.InvalidCastException();

            if(copyData){
                ZenriNex.XmlInfoSet newValue = new ZenriNex.XmlInfoSet();
                // Uses this record's current schema and element; the source-taking constructor
                // replaces them after ImportData returns.
                newValue.Schema = this.Schema;
                newValue.SchemaElementName = this.SchemaElementName;
                newValue.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                this.storage = newValue;
            }
            else{
                // Throws InvalidCastException unless the node is an XmlInfoSet.
                this.storage = (ZenriNex.XmlInfoSet)(data);
            }
            
            // Update the initialized field list
            foreach(ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                // Uses the source's schema and element, not this record's, to decide which field
                // names to check.
                if(data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
            }
        }

        public override ZenriNex.Schema Schema {
            set {
               this.storage.Schema = value;
            }
            get {
                return this.storage.Schema;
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
        /// Each setter calls this after storing its value, so the record is Changed as soon as any
        /// field is assigned, even to the value it already had.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
            
            // Creates the table on first use; a null or DBNull entry counts as absent.
            if(this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null)
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            
            System.Collections.Hashtable hash = (System.Collections.Hashtable)(this.storage[ChangedFieldsID]);
            // Keys are unique, so setting DueDate twice leaves one DueDate entry.
            hash[fieldName] = true;
        }

        /// <summary>
        /// Returns a new services object for the repository's host on every call.
        /// </summary>
        public StandingDataScheduledReportsTypeServices Services(ZenriNex.IApplicationRepository app) {
            return new StandingDataScheduledReportsTypeServices(app.Host);
        }

        // ********** declarations for DueDate

        public System.DateTime DueDate {
          get {
            object rtn = this.storage["DueDate"];
            // A missing or DBNull due date reads as Radeo.Utilities.Utility.NullDate instead of
            // failing the DateTime cast.
            if (rtn == null || rtn == System.DBNull.Value) return ((System.DateTime)(Radeo.Utilities.Utility.NullDate));
            return ((System.DateTime)(rtn));
          }
          set {
            this.storage["DueDate"] = value;
      
            this.ChangedField("DueDate");
          }
        }

        // ********** declarations for ReportID

        public string ReportID {
          get {
            object rtn = this.storage["ReportID"];
            // Missing string fields, here and in the properties below, read as an empty string.
            if (rtn == null || rtn == System.DBNull.Value) return "";
            return ((string)(rtn));
          }
          set {
            this.storage["ReportID"] = value;
      
            this.ChangedField("ReportID");
          }
        }

        // ********** declarations for Location

        public string Location {
          get {
            object rtn = this.storage["Location"];
            if (rtn == null || rtn == System.DBNull.Value) return "";
            return ((string)(rtn));
          }
          set {
            this.storage["Location"] = value;
      
            this.ChangedField("Location");
          }
        }

        // ********** declarations for Subscription

        public string Subscription {
          get {
            object rtn = this.storage["Subscription"];
            if (rtn == null || rtn == System.DBNull.Value) return "";
            return ((string)(rtn));
          }
          set {
            this.storage["Subscription"] = value;
      
            this.ChangedField("Subscription");
          }
        }

        // ********** declarations for InputLocation

        public string InputLocation {
          get {
            object rtn = this.storage["InputLocation"];
            if (rtn == null || rtn == System.DBNull.Value) return "";
            return ((string)(rtn));
          }
          set {
            this.storage["InputLocation"] = value;
      
            this.ChangedField("InputLocation");
          }
        }

        // ********** declarations for ID

        public string ID {
          get {
            object rtn = this.storage["ID"];
            if (rtn == null || rtn == System.DBNull.Value) return "";
            return ((string)(rtn));
          }
          set {
            this.storage["ID"] = value;
      
            this.ChangedField("ID");
          }
        }

        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            base.ImportData(data);
        }

        [ZenriNex.CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            
            /// <summary>
            /// Rebuilds the Fields array with one more reference carrying the given aggregate;
            /// earlier entries keep their order and duplicates are kept.
            /// </summary>
            public void AddField(StandingDataScheduledReports.BaseField field, ZenriNex.AggregateType aggType) {
                System.Collections.Generic.List<ZenriNex.FieldReference> fieldList = (this.Fields == null) ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
                ZenriNex.FieldReference fieldRef = new ZenriNex.FieldReference(field);
                fieldRef.AggregateType = aggType;
                fieldList.Add(fieldRef);
                this.Fields = fieldList.ToArray();
            }
        }
    
        [ZenriNex.CeliumGenerated()]
        public class BaseField {
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            /// <summary>
            /// A null field object throws NullReferenceException when converted.
            /// </summary>
            public static implicit operator string(StandingDataScheduledReports.BaseField bf) {
                return bf.field;
            }
        }
        [ZenriNex.CeliumGenerated()]
        public class DueDateField : StandingDataScheduledReports.BaseField {
            public DueDateField(string a) : base(a) { }
        }
        [ZenriNex.CeliumGenerated()]
        public class ReportIDField : StandingDataScheduledReports.BaseField {
            public ReportIDField(string a) : base(a) { }
        }
        [ZenriNex.CeliumGenerated()]
        public class LocationField : StandingDataScheduledReports.BaseField {
            public LocationField(string a) : base(a) { }
        }
        [ZenriNex.CeliumGenerated()]
        public class SubscriptionField : StandingDataScheduledReports.BaseField {
            public SubscriptionField(string a) : base(a) { }
        }
        [ZenriNex.CeliumGenerated()]
        public class InputLocationField : StandingDataScheduledReports.BaseField {
            public InputLocationField(string a) : base(a) { }
        }
        [ZenriNex.CeliumGenerated()]
        public class IDField : StandingDataScheduledReports.BaseField {
            public IDField(string a) : base(a) { }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class Predicate {
            public string Text;
        }
        
        [ZenriNex.CeliumGenerated()]
        public class Pred {
            // ********** Date for DueDate

            public static StandingDataScheduledReports.Predicate DueDate(System.DateTime val) {
                string quote = "\"";
                StandingDataScheduledReports.Predicate rtn = new StandingDataScheduledReports.Predicate();
                // val.ToString follows the current culture, so the date inside the quotes is
                // formatted by that culture.
                rtn.Text = "DueDate =" + quote + val.ToString() + quote;
                return rtn;
            }

            // ********** Date for ReportID

            public static StandingDataScheduledReports.Predicate ReportID(string val) {
                string quote = "\"";
                StandingDataScheduledReports.Predicate rtn = new StandingDataScheduledReports.Predicate();
                // For example, ReportID("7") gives the text ReportID ="7"; a quote inside val is
                // inserted unchanged, and a null val throws NullReferenceException.
                rtn.Text = "ReportID =" + quote + val.ToString() + quote;
                return rtn;
            }

            // ********** Date for Location

            public static StandingDataScheduledReports.Predicate Location(string val) {
                string quote = "\"";
                StandingDataScheduledReports.Predicate rtn = new StandingDataScheduledReports.Predicate();
                rtn.Text = "Location =" + quote + val.ToString() + quote;
                return rtn;
            }

            // ********** Date for Subscription

            public static StandingDataScheduledReports.Predicate Subscription(string val) {
                string quote = "\"";
                StandingDataScheduledReports.Predicate rtn = new StandingDataScheduledReports.Predicate();
                rtn.Text = "Subscription =" + quote + val.ToString() + quote;
                return rtn;
            }

            // ********** Date for InputLocation

            public static StandingDataScheduledReports.Predicate InputLocation(string val) {
                string quote = "\"";
                StandingDataScheduledReports.Predicate rtn = new StandingDataScheduledReports.Predicate();
                rtn.Text = "InputLocation =" + quote + val.ToString() + quote;
                return rtn;
            }

            // ********** Date for ID

            public static StandingDataScheduledReports.Predicate ID(string val) {
                string quote = "\"";
                StandingDataScheduledReports.Predicate rtn = new StandingDataScheduledReports.Predicate();
                rtn.Text = "ID =" + quote + val.ToString() + quote;
                return rtn;
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class Fields {
            public Fields() {
            }
            /// <summary>
            /// Each static holds the storage key used by the matching property, so Fields.DueDate
            /// and the DueDate property refer to the same value.
            /// </summary>
            public static StandingDataScheduledReports.DueDateField DueDate = new StandingDataScheduledReports.DueDateField("DueDate");
            public static StandingDataScheduledReports.ReportIDField ReportID = new StandingDataScheduledReports.ReportIDField("ReportID");
            public static StandingDataScheduledReports.LocationField Location = new StandingDataScheduledReports.LocationField("Location");
            public static StandingDataScheduledReports.SubscriptionField Subscription = new StandingDataScheduledReports.SubscriptionField("Subscription");
            public static StandingDataScheduledReports.InputLocationField InputLocation = new StandingDataScheduledReports.InputLocationField("InputLocation");
            public static StandingDataScheduledReports.IDField ID = new StandingDataScheduledReports.IDField("ID");
        }
    }
}
#pragma warning restore 1591
