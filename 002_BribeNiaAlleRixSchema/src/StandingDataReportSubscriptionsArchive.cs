/*
 * Wraps one StandingDataReportSubscriptionsArchive record and keeps its Date, File and ID values
 * in a ZenriNex.XmlInfoSet, keyed by the same names that the nested Fields objects carry. Each
 * property setter stores its value and then calls ChangedField. ChangedField sets the record to
 * Changed and adds the field name to a Hashtable held in that same storage, so GetChanges can
 * later copy only the edited values into a new instance. ImportData either copies a source node or
 * adopts it as storage, and it records which schema fields arrived with data so that IsPresent can
 * report them. The nested Fields, Pred and QueryRequest types turn field names into query inputs.
 */
#pragma warning disable 1591

namespace BribeNia.AlleRix.Schema {
    
    /// <summary>
    /// The XmlType namespace is the same schema id that the constructor, GetCType and GetFieldDef
    /// pass to FindSchema.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="StandingDataReportSubscriptionsArchive")]
    [ZenriNex.CeliumGenerated()]
    public class StandingDataReportSubscriptionsArchive : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, BribeNia.AlleRix.Schema.Interfaces.IStandingDataReportSubscriptionsArchive {
        
        /// <summary>
        /// Storage key under which ChangedField keeps its Hashtable of edited field names;
        /// ImportData also passes it to XmlInfoSet.ImportData when copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// Set to true on instances returned by GetChanges; nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly = false;

        private ZenriNex.IQueryEngineHost host = null;

        /// <summary>
        /// Holds the schema field names that the last ImportData found with non-null child data.
        /// Property setters do not add to it, so a value set in code is not reported by IsPresent.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        /// <summary>
        /// Binds an empty record to the host's schema and element; this is the only constructor
        /// that keeps host and App.
        /// </summary>
        public StandingDataReportSubscriptionsArchive(ZenriNex.IApplicationRepository app) {
            // Storage has to exist before Schema and SchemaElementName are assigned, because both
            // properties write through to it.
            this.storage = new ZenriNex.XmlInfoSet();

            host = app.Host;
            Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            SchemaElementName = "StandingDataReportSubscriptionsArchive";
            this.App = app;
        }
        
        /// <summary>
        /// GetChanges uses this to create a blank record with the same schema and element name,
        /// without an application repository.
        /// </summary>
        public StandingDataReportSubscriptionsArchive(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Assigns no storage here, unlike the other constructors.
        /// </summary>
        public StandingDataReportSubscriptionsArchive() {
        }

        /// <summary>
        /// Defaults to copying, so the new record does not share storage with the source.
        /// </summary>
        public StandingDataReportSubscriptionsArchive(ZenriNex.IDataSource source) : this(source, true) {
        }
        
        public StandingDataReportSubscriptionsArchive(ZenriNex.IDataSource source, bool copy) {
            // A blank storage is needed first because ImportData reads this.Schema before it
            // replaces storage.
            this.storage = new ZenriNex.XmlInfoSet();
            
            this.ImportData(source, copy);
            // The schema and element name are taken from the source after import, so the storage
            // that ImportData installed ends up bound to the source's schema. A source that is not
            // IProvidesSchema throws InvalidCastException here.
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }
        
        
        /// <summary>
        /// This function returns a new StandingDataReportSubscriptionsArchive containing the changes found in
        /// this instance.
        /// </summary>
        public StandingDataReportSubscriptionsArchive GetChanges() {
            // The result starts empty. For example, if Date and ID were set on this record, the
            // result ends up holding just those two values, and File reads as null.
            StandingDataReportSubscriptionsArchive rtn = new StandingDataReportSubscriptionsArchive(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            
            rtn.ChangesOnly = true;
            
            // A record that was never edited has no ___ChangeStatus entry, so it counts as
            // Unchanged and yields an empty result.
            if(this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged) return rtn;
            
            // A status set directly, such as New from the sequence's Add, without any setter call
            // leaves no ___ChangedFields entry, so the result is again empty.
            if(this.storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable fields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
                foreach(string field in fields.Keys) {
                    // Only field values are copied. The changed-field table and ___ChangeStatus
                    // are not, so the returned record itself reports Unchanged.
                    rtn.storage[field] = storage[field];
                }
                return rtn;
            }
            else return rtn;
        }

        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                // The status is kept in storage, so it travels with ExportData output and with any
                // record that shares this storage. A missing entry means Unchanged.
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

        public bool IsPresent(StandingDataReportSubscriptionsArchive.BaseField field) {
          return IsPresent((string)(field));
        }


        /// <summary>
        /// True only for names that ImportData saw with data; a record filled only through setters
        /// reports every field as absent.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks the schema up through app.Host on every call; nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataReportSubscriptionsArchive");
        }

        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataReportSubscriptionsArchive").FindField(fieldName);
        }

        /// <summary>
        /// Copying builds a new XmlInfoSet filled from the node. Not copying adopts the source
        /// object itself as storage, so later setter calls write into the source.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            // Only single nodes are accepted; any other data source throws InvalidCastException
            // before storage changes.
            if(!(data is ZenriNex.IDataSourceNode)) throw new System.InvalidCastException();

            if(copyData){
                ZenriNex.XmlInfoSet newValue = new ZenriNex.XmlInfoSet();
                // The copy takes this record's current schema and element name, which the
                // source-taking constructor overwrites right after ImportData returns.
                newValue.Schema = this.Schema;
                newValue.SchemaElementName = this.SchemaElementName;
                newValue.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                this.storage = newValue;
            }
            else{
                // This cast throws InvalidCastException unless the node is an XmlInfoSet.
                this.storage = (ZenriNex.XmlInfoSet)(data);
            }
            
            // Update the initialized field list
            foreach(ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                // Entries are added but never cleared, so names from an earlier import stay
                // present even if a later source lacks them.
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
        /// Every property setter calls this after storing its value; marking the same field twice
        /// still leaves a single entry.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
            
            // The table is created on first use, and both null and DBNull count as absent.
            if(this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null)
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            
            System.Collections.Hashtable hash = (System.Collections.Hashtable)(this.storage[ChangedFieldsID]);
            hash[fieldName] = true;
        }

        public BribeNia.AlleRix.Schema.StandingDataReportSubscriptionsArchiveTypeServices Services(ZenriNex.IApplicationRepository app) {
            return new StandingDataReportSubscriptionsArchiveTypeServices(app.Host);
        }

        // ********** declarations for Date

        public System.DateTime Date {
          get {
            object rtn = this.storage["Date"];
            // A null or DBNull value is returned as Radeo.Utilities.Utility.NullDate instead of
            // failing the cast.
            if (rtn == null || rtn == System.DBNull.Value) return ((System.DateTime)(Radeo.Utilities.Utility.NullDate));
            return ((System.DateTime)(rtn));
          }
          set {
            this.storage["Date"] = value;
      
            this.ChangedField("Date");
          }
        }

        // ********** declarations for File

        public ZenriNex.FileData File {
          get {
            object rtn = this.storage["File"];
            // Missing file data is returned as null.
            if (rtn == null || rtn == System.DBNull.Value) return null;
            return ((ZenriNex.FileData)(rtn));
          }
          set {
            this.storage["File"] = value;
      
            this.ChangedField("File");
          }
        }

        // ********** declarations for ID

        public string ID {
          get {
            object rtn = this.storage["ID"];
            // A missing ID reads as an empty string, so this property alone cannot tell an unset
            // ID from an empty one.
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
            /// Copies the current Fields array into a list, appends one reference with the given
            /// aggregate and stores a new array. Calls keep their order, and adding a field again
            /// adds a second reference.
            /// </summary>
            public void AddField(StandingDataReportSubscriptionsArchive.BaseField field, ZenriNex.AggregateType aggType) {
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
            /// Lets a field object stand where a field name string is expected, as in IsPresent;
            /// converting a null field throws NullReferenceException.
            /// </summary>
            public static implicit operator string(StandingDataReportSubscriptionsArchive.BaseField bf) {
                return bf.field;
            }
        }
        [ZenriNex.CeliumGenerated()]
        public class DateField : StandingDataReportSubscriptionsArchive.BaseField {
            public DateField(string a) : base(a) { }
        }
        [ZenriNex.CeliumGenerated()]
        public class FileField : StandingDataReportSubscriptionsArchive.BaseField {
            public FileField(string a) : base(a) { }
        }
        [ZenriNex.CeliumGenerated()]
        public class IDField : StandingDataReportSubscriptionsArchive.BaseField {
            public IDField(string a) : base(a) { }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class Predicate {
            public string Text;
        }
        
        [ZenriNex.CeliumGenerated()]
        public class Pred {
            // ********** Date for Date

            public static StandingDataReportSubscriptionsArchive.Predicate Date(System.DateTime val) {
                string quote = "\"";
                StandingDataReportSubscriptionsArchive.Predicate rtn = new StandingDataReportSubscriptionsArchive.Predicate();
                // DateTime.ToString follows the current culture, so the date text depends on the
                // thread's culture settings.
                rtn.Text = "Date =" + quote + val.ToString() + quote;
                return rtn;
            }

            // ********** Date for File

            public static StandingDataReportSubscriptionsArchive.Predicate File(ZenriNex.FileData val) {
                // File values are written without quotes, and a null val throws
                // NullReferenceException from ToString.
                string quote = "";
                StandingDataReportSubscriptionsArchive.Predicate rtn = new StandingDataReportSubscriptionsArchive.Predicate();
                rtn.Text = "File =" + quote + val.ToString() + quote;
                return rtn;
            }

            // ********** Date for ID

            public static StandingDataReportSubscriptionsArchive.Predicate ID(string val) {
                string quote = "\"";
                StandingDataReportSubscriptionsArchive.Predicate rtn = new StandingDataReportSubscriptionsArchive.Predicate();
                // For example, ID("42") produces the text ID ="42"; a quote inside val is inserted
                // unchanged.
                rtn.Text = "ID =" + quote + val.ToString() + quote;
                return rtn;
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class Fields {
            public Fields() {
            }
            /// <summary>
            /// Each static holds the storage key that the matching property uses, so Fields.Date
            /// names the same value as the Date property.
            /// </summary>
            public static StandingDataReportSubscriptionsArchive.DateField Date = new StandingDataReportSubscriptionsArchive.DateField("Date");
            public static StandingDataReportSubscriptionsArchive.FileField File = new StandingDataReportSubscriptionsArchive.FileField("File");
            public static StandingDataReportSubscriptionsArchive.IDField ID = new StandingDataReportSubscriptionsArchive.IDField("ID");
        }
    }
}
#pragma warning restore 1591
