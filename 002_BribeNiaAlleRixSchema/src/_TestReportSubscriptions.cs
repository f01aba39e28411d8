/*
 * Wraps one _TestReportSubscriptions row kept in an XmlInfoSet storage and exposes typed
 * properties for it. Getters fall back to defaults when a value is null or DBNull. Setters write
 * to storage and call ChangedField, which marks the row Modified and records the field name in a
 * hashtable kept inside storage under a reserved key. GetChanges later reads that table to copy
 * only those fields into a fresh row. ImportData either copies a source node or adopts it, and
 * notes which schema fields the source held so that IsPresent can answer. Nested types supply
 * field-name tokens, query field lists and predicate text.
 */
using ZenriNex;
using System;
using System.Collections;
using System.Xml.Serialization;
using BribeNia.AlleRix.Schema;

namespace BribeNia.AlleRix.Schema {
    /// <summary>
    /// Strongly-typed wrapper/storage class for the _TestReportSubscriptions structure.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    [XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_TestReportSubscriptions")]
    public class _TestReportSubscriptions : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.I_TestReportSubscriptions {
        
        /// <summary>
        /// If this export data will be copied back onto a live _TestReportSubscriptions dataset, set this field to true. This will cause the query engine
        /// to only send back data that has been modified since it was originally acquired from the engine.
        /// </summary>
        public bool ChangesOnly = false;
        
        /// <summary>
        /// Set only by the IApplicationRepository constructor; the other constructors leave it
        /// null.
        /// </summary>
        private IQueryEngineHost host = null;
        
        /// <summary>
        /// Names of fields that had data when ImportData ran. Only ImportData adds entries, so
        /// property setters never change what IsPresent reports.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        
        /// <summary>
        /// Storage key under which ChangedField keeps its table of edited field names; GetChanges
        /// reads the same key, and ImportData passes it along when copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        public _TestReportSubscriptions(IApplicationRepository app) {
            // Storage is created before Schema and SchemaElementName are assigned because both
            // properties read and write through storage.
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = this.host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "_TestReportSubscriptions";
            this.App = app;
        }
        
        /// <summary>
        /// Builds an empty row bound to an explicit schema and complex type; GetChanges uses it to
        /// create its result.
        /// </summary>
        public _TestReportSubscriptions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Assigns nothing here, so storage is whatever the base class leaves, and every typed
        /// property reads through that storage.
        /// </summary>
        public _TestReportSubscriptions() {
        }
        
        /// <summary>
        /// Defaults to copying, so the new row gets its own storage rather than sharing the
        /// source's.
        /// </summary>
        public _TestReportSubscriptions(IDataSource source) : 
                this(source, true) {
        }
        
        public _TestReportSubscriptions(IDataSource source, bool copy) {
            this.storage = new XmlInfoSet();
            // ImportData runs before the schema is taken from the source, so during a copy the
            // schema and element name still come from the fresh empty storage. The two assignments
            // after it set them on whatever storage ImportData installed.
            this.ImportData(source, copy);
            // The cast throws InvalidCastException if the source does not implement
            // IProvidesSchema.
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Returns a new row with the same schema and element, flagged ChangesOnly, that holds only
        /// the fields named in the changed-fields table. For example, after User and Frequency are
        /// set on an imported row, the result's storage contains just User and Frequency.
        /// </summary>
        public _TestReportSubscriptions GetChanges() {
            _TestReportSubscriptions ret = new _TestReportSubscriptions(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            ret.ChangesOnly = true;
            // An Unchanged row gets the empty result at once, even if a changed-fields table
            // exists.
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged)) {
                return ret;
            }
            // Values are copied by storage key as they stand, so enum fields carry their stored
            // names and Archive carries its exported data.
            if (this.storage.Contains(ChangedFieldsID)) {
                Hashtable changeFields = ((Hashtable)(this.storage[ChangedFieldsID]));
                foreach (string fld in changeFields.Keys) {
                    ret.storage[fld] = this.storage[fld];
                }
                return ret;
            }
            return ret;
        }
        
        /// <summary>
        /// Reports the current tracking state of this row. Should be Unchanged for data coming out of the exporter, Modified for changed data on a live
        /// dataset, New for new data, and Deleted for data that has been deleted.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                // A row with no status entry in storage reads as Unchanged until some status is
                // written.
                if ((this.storage.Contains("___ChangeStatus") == false)) {
                    return ZenriNex.ChangeStatus.Unchanged;
                }
                return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set {
                // Kept under its own reserved key and never added to the changed-fields table.
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        /// <summary>
        /// Explicit interface member that forwards to the base export.
        /// </summary>
        IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        /// <summary>
        /// BaseField's implicit string conversion supplies the name, so Fields.User and "User" give
        /// the same answer.
        /// </summary>
        public bool IsPresent(BaseField field) {
            return this.IsPresent(((string)(field)));
        }
        
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Looks up the complex type by the fixed schema id and element name on each call; nothing
        /// is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("_TestReportSubscriptions");
        }
        
        /// <summary>
        /// Performs the same lookup as GetCType, then FindField for the given name.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("_TestReportSubscriptions").FindField(fieldName);
        }
        
        public override void ImportData(IDataSource data, bool copyData) {
            if ((data is IDataSourceNode) == false) {
                // Only single-node sources are accepted; anything else throws before storage is
                // touched.
                throw new InvalidCastException();
            }
            if (copyData) {
                // The copy path builds a new XmlInfoSet that carries this row's current schema and
                // element name. It imports the node into that set, along with the changed-fields
                // key, and only then replaces storage.
                XmlInfoSet o = new XmlInfoSet();
                o.Schema = this.Schema;
                o.SchemaElementName = this.SchemaElementName;
                o.ImportData((data as IDataSourceNode), ChangedFieldsID);
                this.storage = o;
            }
            else {
                // Without copying, storage becomes the source object itself, so later setters
                // write into the caller's node. The cast throws if the node is not an XmlInfoSet.
                this.storage = ((XmlInfoSet)(data));
            }
            // Presence comes from the source's own schema element. Each declared field whose child
            // data is non-null is marked, and fields marked by an earlier import stay marked.
            foreach (ZenriNex.Schema.ElementField fld in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                if ((data.GetChildData(fld.Name) != null)) {
                    this.initializedFields[fld.Name] = true;
                }
            }
        }
        
        /// <summary>
        /// Delegates to storage, so storage must exist before this property is used.
        /// </summary>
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
        
        public override void ChangedField(string fieldName) {
            // Any field write marks the row Modified.
            this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
            // The table is created on first use, when the key holds null or DBNull.
            if (((this.storage[ChangedFieldsID] == DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null))) {
                this.storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = ((Hashtable)(this.storage[ChangedFieldsID]));
            // Keyed by name, so setting the same field twice still leaves one entry.
            changedFields[fieldName] = true;
        }
        
        public _TestReportSubscriptionsTypeServices Services(IApplicationRepository app) {
            // Creates a new services object from the application's host on every call.
            return new _TestReportSubscriptionsTypeServices(app.Host);
        }
        
        public string User {
            get {
                object o = this.storage["User"];
                // Null or DBNull reads as an empty string, so a missing User cannot be told apart
                // from an empty one.
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    return ((string)(o));
                }
                return "";
            }
            set {
                // The value is written first and ChangedField runs unconditionally, so the field
                // is recorded even when the new value equals the old one.
                this.storage["User"] = value;
                this.ChangedField("User");
            }
        }
        
        public _DBF__Test_Reports ReportType {
            get {
                object o = this.storage["ReportType"];
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    // Stored as the enum member's name and parsed back on read; a stored name that
                    // is not a member makes Enum.Parse throw. A missing value reads as _Test_test.
                    return ((_DBF__Test_Reports)(Enum.Parse(typeof(_DBF__Test_Reports), o.ToString())));
                }
                return _DBF__Test_Reports._Test_test;
            }
            set {
                this.storage["ReportType"] = value.ToString();
                this.ChangedField("ReportType");
            }
        }
        
        public string LanguageCode {
            get {
                object o = this.storage["LanguageCode"];
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    return ((string)(o));
                }
                return "";
            }
            set {
                this.storage["LanguageCode"] = value;
                this.ChangedField("LanguageCode");
            }
        }
        
        public _DBF_ReportSubFreq Frequency {
            get {
                object o = this.storage["Frequency"];
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    // Uses the same name-based storage as ReportType, with Daily as the default
                    // when nothing is stored.
                    return ((_DBF_ReportSubFreq)(Enum.Parse(typeof(_DBF_ReportSubFreq), o.ToString())));
                }
                return _DBF_ReportSubFreq.Daily;
            }
            set {
                this.storage["Frequency"] = value.ToString();
                this.ChangedField("Frequency");
            }
        }
        
        public string TimeOfDay {
            get {
                object o = this.storage["TimeOfDay"];
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    return ((string)(o));
                }
                return "";
            }
            set {
                this.storage["TimeOfDay"] = value;
                this.ChangedField("TimeOfDay");
            }
        }
        
        public int PreferredDate {
            get {
                object o = this.storage["PreferredDate"];
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    // Unboxes the stored object as int, so a stored value of any other type throws
                    // InvalidCastException; a missing value reads as 0.
                    return ((int)(o));
                }
                return 0;
            }
            set {
                this.storage["PreferredDate"] = value;
                this.ChangedField("PreferredDate");
            }
        }
        
        public string HolidaySchedule {
            get {
                object o = this.storage["HolidaySchedule"];
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    return ((string)(o));
                }
                return "";
            }
            set {
                this.storage["HolidaySchedule"] = value;
                this.ChangedField("HolidaySchedule");
            }
        }
        
        public string PendingReport {
            get {
                object o = this.storage["PendingReport"];
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    return ((string)(o));
                }
                return "";
            }
            set {
                this.storage["PendingReport"] = value;
                this.ChangedField("PendingReport");
            }
        }
        
        public bool StoreArchive {
            get {
                object o = this.storage["StoreArchive"];
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    // Unboxes as bool; a missing value reads as false.
                    return ((bool)(o));
                }
                return false;
            }
            set {
                this.storage["StoreArchive"] = value;
                this.ChangedField("StoreArchive");
            }
        }
        
        public _TestReportSubscriptionsArchiveSequence Archive {
            get {
                object o = this.storage["Archive"];
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    // Each read builds a new wrapper over the stored data without copying, so
                    // edits through it change that data in place without recording Archive as
                    // changed. Null is returned when nothing is stored.
                    return new _TestReportSubscriptionsArchiveSequence((o as IDataSource), false);
                }
                return null;
            }
            set {
                // Stores the value's exported data, or null; clearing the field with null still
                // records Archive as changed.
                this.storage["Archive"] = ((value == null) 
                            ? null : ((ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Archive");
            }
        }
        
        public string ID {
            get {
                object o = this.storage["ID"];
                if (((o != null) 
                            && (o != DBNull.Value))) {
                    return ((string)(o));
                }
                return "";
            }
            set {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        void ZenriNex.ISupportsSaxda.ImportData(IDataSource data) {
            // Explicit interface member that forwards to the single-argument base import.
            base.ImportData(data);
        }

        [ZenriNex.CeliumGenerated()]
        public class QueryRequest : QuerySource.QueryRequestDetails {
            
            public void AddField(BaseField field, AggregateType aggType) {
                // Rebuilds Fields as a new array on each call. Existing entries are copied into a
                // list, the new reference with its aggregate type is appended, and the list
                // becomes an array again. When Fields is null, the result holds just the new
                // entry.
                System.Collections.Generic.List<FieldReference> fl = ((this.Fields == null) 
                                ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields));
                FieldReference newR = new FieldReference(field);
                newR.AggregateType = aggType;
                fl.Add(newR);
                this.Fields = fl.ToArray();
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class BaseField {
            
            /// <summary>
            /// The schema field name this token stands for.
            /// </summary>
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            /// <summary>
            /// Lets a token be used wherever a field-name string is expected, as in IsPresent and
            /// the sequence Sort.
            /// </summary>
            public static implicit operator string(BaseField bf) {
                return bf.field;
            }
        }
        
        /// <summary>
        /// Each per-field token type adds nothing to BaseField; it gives every entry in Fields its
        /// own type.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class UserField : BaseField {
            
            public UserField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class ReportTypeField : BaseField {
            
            public ReportTypeField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class LanguageCodeField : BaseField {
            
            public LanguageCodeField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class FrequencyField : BaseField {
            
            public FrequencyField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class TimeOfDayField : BaseField {
            
            public TimeOfDayField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class PreferredDateField : BaseField {
            
            public PreferredDateField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class HolidayScheduleField : BaseField {
            
            public HolidayScheduleField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class PendingReportField : BaseField {
            
            public PendingReportField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class StoreArchiveField : BaseField {
            
            public StoreArchiveField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class ArchiveField : BaseField {
            
            public ArchiveField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class IDField : BaseField {
            
            public IDField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGenerated()]
        public class Predicate {
            /// <summary>
            /// Raw text of one query condition.
            /// </summary>
            public string Text;
        }
        
        /// <summary>
        /// Each builder returns text made of the field name, a space, an equals sign and the value.
        /// String values are wrapped in double quotes; int and bool values are not. For example,
        /// User("ann") gives User ="ann" and PreferredDate(5) gives PreferredDate =5.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class Pred
        {
            public static Predicate User(string val)
            {
                var esc = "\"";
                Predicate ret = new Predicate();
                ret.Text = "User =" + esc + val.ToString() + esc ;
                return ret;
            }
            
            /// <summary>
            /// Takes the enum member's name as a string, which matches how the ReportType property
            /// stores it.
            /// </summary>
            public static Predicate ReportType(string val)
            {
                var esc = "\"";
                Predicate ret = new Predicate();
                ret.Text = "ReportType =" + esc + val.ToString() + esc ;
                return ret;
            }
            
            public static Predicate LanguageCode(string val)
            {
                var esc = "\"";
                Predicate ret = new Predicate();
                ret.Text = "LanguageCode =" + esc + val.ToString() + esc ;
                return ret;
            }
            
            public static Predicate Frequency(string val)
            {
                var esc = "\"";
                Predicate ret = new Predicate();
                ret.Text = "Frequency =" + esc + val.ToString() + esc ;
                return ret;
            }
            
            public static Predicate TimeOfDay(string val)
            {
                var esc = "\"";
                Predicate ret = new Predicate();
                ret.Text = "TimeOfDay =" + esc + val.ToString() + esc ;
                return ret;
            }
            
            public static Predicate PreferredDate(int val)
            {
                // An empty delimiter leaves the number unquoted.
                var esc = "";
                Predicate ret = new Predicate();
                ret.Text = "PreferredDate =" + esc + val.ToString() + esc ;
                return ret;
            }
            
            public static Predicate HolidaySchedule(string val)
            {
                var esc = "\"";
                Predicate ret = new Predicate();
                ret.Text = "HolidaySchedule =" + esc + val.ToString() + esc ;
                return ret;
            }
            
            public static Predicate PendingReport(string val)
            {
                var esc = "\"";
                Predicate ret = new Predicate();
                ret.Text = "PendingReport =" + esc + val.ToString() + esc ;
                return ret;
            }
            
            public static Predicate StoreArchive(bool val)
            {
                var esc = "";
                Predicate ret = new Predicate();
                // bool.ToString yields True or False, so StoreArchive(true) gives StoreArchive
                // =True.
                ret.Text = "StoreArchive =" + esc + val.ToString() + esc ;
                return ret;
            }
            
            public static Predicate ID(string val)
            {
                var esc = "\"";
                Predicate ret = new Predicate();
                ret.Text = "ID =" + esc + val.ToString() + esc ;
                return ret;
            }
        }
        /// <summary>
        /// Shared static tokens whose names match the storage keys used by the properties; they are
        /// public non-readonly fields, so reassigning one affects every later caller.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class Fields
        {
        	public static UserField User = new UserField("User");
        	public static ReportTypeField ReportType = new ReportTypeField("ReportType");
        	public static LanguageCodeField LanguageCode = new LanguageCodeField("LanguageCode");
        	public static FrequencyField Frequency = new FrequencyField("Frequency");
        	public static TimeOfDayField TimeOfDay = new TimeOfDayField("TimeOfDay");
        	public static PreferredDateField PreferredDate = new PreferredDateField("PreferredDate");
        	public static HolidayScheduleField HolidaySchedule = new HolidayScheduleField("HolidaySchedule");
        	public static PendingReportField PendingReport = new PendingReportField("PendingReport");
        	public static StoreArchiveField StoreArchive = new StoreArchiveField("StoreArchive");
        	public static ArchiveField Archive = new ArchiveField("Archive");
        	public static IDField ID = new IDField("ID");
        }
    }
}
