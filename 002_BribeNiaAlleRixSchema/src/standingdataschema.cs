/*
 * Typed wrappers over untyped, schema-described XML data: each sequence class holds an XmlSequence
 * of nodes, and StandingDataReportSubscriptions keeps one node's field values in an XmlInfoSet
 * keyed by field name. Reading a sequence item builds a wrapper that shares the stored node, so
 * edits through it write into that node. Each property setter records its field name in a hidden
 * changed-fields table and sets a status entry in the same storage. GetChanges then copies only
 * flagged nodes and only their flagged fields into a new sequence. BaseField, Fields and Pred
 * supply field names and text predicates for sorting, finding and queries, and
 * StandingDataSequence repeats the sequence pattern for StandingData.
 */
namespace BribeNia.AlleRix.Schema {
    using ZenriNex;
    
    
    /// <summary>
    /// Typed list of StandingDataReportSubscriptions nodes. Every member forwards to the private
    /// XmlSequence, which is also what gets exported.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="StandingDataReportSubscriptions", Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
    public class StandingDataReportSubscriptionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        /// <summary>
        /// Holds the live node list. Every constructor either creates it or gets it from
        /// ImportData, and Schema and SchemaElementName read and write it directly.
        /// </summary>
        private XmlSequence sequence;
        
        /// <summary>
        /// A null or zero-length array converts to null rather than to an empty sequence. Any other
        /// array is filled through the base class's AddArray.
        /// </summary>
        public static implicit operator StandingDataReportSubscriptionsSequence(System.Array arr) {
            if ((arr == null) || (arr.Length == 0)) return null;
            StandingDataReportSubscriptionsSequence set = new StandingDataReportSubscriptionsSequence();
            set.AddArray(arr);
            return set;
        }
        
        public override ZenriNex.XmlSequence GetSequence() {
            return sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(BribeNia.AlleRix.Schema.StandingDataReportSubscriptions);
        }
        
        /// <summary>
        /// GetChanges sets this to true on the sequence it returns.
        /// </summary>
        public bool ChangesOnly = false;
        
        /// <summary>
        /// The sequence must exist before Schema and SchemaElementName are assigned, because both
        /// setters forward to it. The schema is looked up on the host by the namespace identifier
        /// also used in the XmlType attribute.
        /// </summary>
        public StandingDataReportSubscriptionsSequence(ZenriNex.IApplicationRepository app) {
            sequence = new XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "StandingDataReportSubscriptions";
        }
        
        /// <summary>
        /// Leaves Schema and SchemaElementName unset, as GetChanges does for its result.
        /// </summary>
        public StandingDataReportSubscriptionsSequence() {
            sequence = new XmlSequence();
        }
        
        /// <summary>
        /// Builds the XmlSequence from seq viewed as an ICollection, so seq must also implement
        /// ICollection or the cast throws InvalidCastException.
        /// </summary>
        public StandingDataReportSubscriptionsSequence(ZenriNex.IDataSourceSequence seq) {
            sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public StandingDataReportSubscriptionsSequence(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// Does not create a sequence itself: ImportData assigns one on both branches or throws, so
        /// the field is set before any other member runs.
        /// </summary>
        public StandingDataReportSubscriptionsSequence(ZenriNex.IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// Packs the direction flag and the field name, via BaseField's string conversion, into the
        /// two-element argument array that base.Sort receives.
        /// </summary>
        public void Sort(bool ascDesc, StandingDataReportSubscriptions.BaseField field) {
            object[] sortArgs = new object[2];
            sortArgs[0] = ascDesc;
            sortArgs[1] = ((string)(field));
            base.Sort(sortArgs);
        }
        
        public int Count {
            get {
                return sequence.Count;
            }
        }
        
        /// <summary>
        /// Both ExportData forms return the live sequence, not a snapshot, so later Add or Remove
        /// calls show up in what callers already hold.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return sequence;
        }
        
        public override IDataSourceSequence ExportData() {
            return sequence;
        }
        
        public void ImportData(ZenriNex.IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A single node is first wrapped in a one-element XmlSequence, so both branches below
        /// handle it as a sequence.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            if ((data is ZenriNex.IDataSourceNode)) {
                data = new XmlSequence(false, new object[] {
                            data});
            }
            // With copy set, the data must be a sequence or InvalidCastException is thrown, and
            // its contents are imported into a new XmlSequence. Without copy, the incoming object
            // is adopted as is, so it must actually be an XmlSequence or the cast throws.
            if (copy) {
                if (!(data is ZenriNex.IDataSourceSequence)) throw new System.InvalidCastException();
                XmlSequence newSeq = new XmlSequence(false);
                newSeq.ImportData((IDataSourceSequence)(data));
                sequence = newSeq;
            }
            else {
                sequence = ((XmlSequence)(data));
            }
        }
        
        public override ZenriNex.Schema Schema {
            get {
                return sequence.Schema;
            }
            set {
                sequence.Schema = value;
            }
        }
        
        public override string SchemaElementName {
            get {
                return sequence.SchemaElementName;
            }
            set {
                sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// The index is one-based: this[1] reads and writes sequence[0].
        /// </summary>
        public StandingDataReportSubscriptions this[int index] {
            get {
                // Passing false makes the wrapper share the stored node, so property setters on
                // the returned item change the sequence's data directly.
                StandingDataReportSubscriptions retval = new StandingDataReportSubscriptions((sequence[(index - 1)] as ZenriNex.IDataSource), false);
                {
                    return retval;
                }
            }
            set {
                // The status is written into the item's storage before that storage is exported
                // into the slot, so the stored node carries the Changed mark.
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                sequence[(index - 1)] = value.ExportData();
            }
        }
        
        public void Add(StandingDataReportSubscriptions item) {
            // Marks the item Inserted in its own storage before adding its exported node.
            item.ChangeStatus = ZenriNex.ChangeStatus.Inserted;
            sequence.Add(((ZenriNex.IDataSource)(item.ExportData())));
        }
        
        /// <summary>
        /// The field is matched by its name string. A missing match or a result that is not a node
        /// gives null, and a hit is wrapped without copying.
        /// </summary>
        public StandingDataReportSubscriptions Find(StandingDataReportSubscriptions.BaseField field, object val) {
            IDataSourceNode node = (sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((node == null)) return null;
            return new StandingDataReportSubscriptions(((ZenriNex.IDataSource)(node)), false);
        }
        
        /// <summary>
        /// The position is passed to the underlying sequence unchanged, with no one-based
        /// adjustment.
        /// </summary>
        public void Insert(int position, StandingDataReportSubscriptions item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Inserted;
            sequence.Insert(position, ((ZenriNex.IDataSource)(item.ExportData())));
        }
        
        public void Remove(StandingDataReportSubscriptions item) {
            // The Deleted mark is written into the item's storage before that node is removed.
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            sequence.Remove(((ZenriNex.IDataSource)(item.ExportData())));
        }
        
        public int IndexOf(StandingDataReportSubscriptions item) {
            return sequence.IndexOf(((ZenriNex.IDataSource)(item.ExportData())));
        }
        
        /// <summary>
        /// Collects the changed entries. Each node is copied through the single-argument
        /// constructor, nodes whose status is Unchanged are skipped, and every other node
        /// contributes a copy holding only its changed fields. For example, three nodes where only
        /// one had User set give a one-item result holding just User.
        /// </summary>
        public StandingDataReportSubscriptionsSequence GetChanges() {
            StandingDataReportSubscriptionsSequence seq = new StandingDataReportSubscriptionsSequence();
            seq.ChangesOnly = true;
            foreach (IDataSourceNode node in sequence) {
                StandingDataReportSubscriptions list = new StandingDataReportSubscriptions(((ZenriNex.IDataSource)(node)));
                if ((list.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)) seq.Add(list.GetChanges());
            }
            return seq;
        }
    }
}

namespace BribeNia.AlleRix.Schema {
    using ZenriNex;
    using System.Collections;
    
    
    /// <summary>
    /// Typed view of one StandingDataReportSubscriptions node. Values live in storage under their
    /// field names, next to two hidden entries: "___ChangeStatus" and the changed-fields table.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="StandingDataReportSubscriptions", Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
    [CeliumGeneratedAttribute()]
    public class StandingDataReportSubscriptions : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IStandingDataReportSubscriptions {
        
        /// <summary>
        /// Storage key of the Hashtable that lists the names of changed fields. It is also passed
        /// to XmlInfoSet.ImportData when data is copied in.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        public bool ChangesOnly = false;
        
        /// <summary>
        /// Set only by the constructor that takes an application repository.
        /// </summary>
        private ZenriNex.IQueryEngineHost host = null;
        
        [CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            
            /// <summary>
            /// Replaces the Fields array with a copy one element longer, with the new reference
            /// last, and treats a null array as empty. For example, two existing fields yield a
            /// three-element array.
            /// </summary>
            public void AddField(BribeNia.AlleRix.Schema.StandingDataReportSubscriptions.BaseField field, ZenriNex.AggregateType aggType) {
                System.Collections.Generic.List<FieldReference> fieldList;
                if ((this.Fields == null)) fieldList = new System.Collections.Generic.List<FieldReference>(); else fieldList = new System.Collections.Generic.List<FieldReference>(this.Fields);
                FieldReference newFld = new FieldReference(((string)(field)));
                newFld.AggregateType = aggType;
                fieldList.Add(newFld);
                this.Fields = fieldList.ToArray();
            }
        }
        
        /// <summary>
        /// Storage is created first because the Schema and SchemaElementName setters write through
        /// to it.
        /// </summary>
        public StandingDataReportSubscriptions(ZenriNex.IApplicationRepository app) {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "StandingDataReportSubscriptions";
            App = app;
        }
        
        /// <summary>
        /// Builds an empty node typed by the given complex type, which is how GetChanges creates
        /// its result.
        /// </summary>
        public StandingDataReportSubscriptions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        public StandingDataReportSubscriptions() {
        }
        
        public StandingDataReportSubscriptions(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// ImportData replaces or shares storage. Afterwards the schema and element name are read
        /// from source and written into whichever storage it installed, so source must implement
        /// IProvidesSchema or the cast throws.
        /// </summary>
        public StandingDataReportSubscriptions(ZenriNex.IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Returns a node of the same element type, with ChangesOnly set, that holds only the
        /// fields named in the changed-fields table. For example, after setting User and Frequency,
        /// the copy holds just those two values. The status entry itself is not copied.
        /// </summary>
        public StandingDataReportSubscriptions GetChanges() {
            StandingDataReportSubscriptions copy = new StandingDataReportSubscriptions(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            copy.ChangesOnly = true;
            if ((ChangeStatus == ZenriNex.ChangeStatus.Unchanged)) return copy;
            // The status can be non-Unchanged without any table, for instance after a sequence's
            // Add or indexer set it. In that case the copy stays empty.
            if ((storage.Contains(ChangedFieldsID))) {
                Hashtable changedFields = ((Hashtable)(storage[ChangedFieldsID]));
                foreach (string fieldName in changedFields.Keys) {
                    copy.storage[fieldName] = storage[fieldName];
                }
                return copy;
            }
            else return copy;
        }
        
        /// <summary>
        /// Stored inside the node under "___ChangeStatus", so the mark travels with the exported
        /// data. A missing entry reads as Unchanged.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if ((storage.Contains("___ChangeStatus") == false)) return ZenriNex.ChangeStatus.Unchanged;
                return ((ZenriNex.ChangeStatus)(storage["___ChangeStatus"]));
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }
        
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        public bool IsPresent(StandingDataReportSubscriptions.BaseField field) {
            return this.IsPresent(((string)(field)));
        }
        
        /// <summary>
        /// Answers only for fields that ImportData found non-null in imported data. Property
        /// setters do not add to this table.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Filled only by ImportData and never cleared, so fields from repeated imports accumulate.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        
        /// <summary>
        /// Both helpers look up the schema on the host again on every call, using the same
        /// namespace identifier and element name as the constructors.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataReportSubscriptions");
        }
        
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataReportSubscriptions").FindField(fieldName);
        }

        /// <summary>
        /// Only a node is accepted. The copy branch builds new storage tagged with this object's
        /// current schema and imports into it. The non-copy branch adopts the data as the storage,
        /// so it must be an XmlInfoSet.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if (!(data is ZenriNex.IDataSourceNode)) throw new System.InvalidCastException();
            if (copyData) {
                XmlInfoSet newStorage = new XmlInfoSet();
                newStorage.Schema = this.Schema;
                newStorage.SchemaElementName = this.SchemaElementName;
                newStorage.ImportData(((IDataSourceNode)(data)), ChangedFieldsID);
                this.storage = newStorage;
            }
            else {
                storage = ((XmlInfoSet)(data));
            }
            // Walks every field that the data's own schema declares for its element, and marks
            // those whose child data is non-null as present for IsPresent.
            foreach (Schema.ElementField field in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                if ((data.GetChildData(field.Name) != null)) initializedFields[field.Name] = true;
            }
        }
        
        public override ZenriNex.Schema Schema {
            get {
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
        /// Called by every property setter after the value is stored. It marks the node Changed and
        /// creates the table when it is missing or DBNull. Because names are hashtable keys,
        /// setting one field twice records it once.
        /// </summary>
        public override void ChangedField(string fieldName) {
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if (((storage[ChangedFieldsID] != System.DBNull.Value) 
                        && (storage[ChangedFieldsID] != null)) == false) storage[ChangedFieldsID] = new Hashtable();
            Hashtable h = ((Hashtable)(storage[ChangedFieldsID]));
            h[fieldName] = true;
        }
        
        /// <summary>
        /// Returns a new services object bound to the host of the given repository on every call.
        /// </summary>
        public StandingDataReportSubscriptionsTypeServices Services(ZenriNex.IApplicationRepository app) {
            return new StandingDataReportSubscriptionsTypeServices(app.Host);
        }
        
        public string User {
            get {
                // Null and DBNull both read as an empty string. The other string properties below
                // follow the same rule.
                object val = storage["User"];
                if (((val == null) || (val == System.DBNull.Value))) return "";
                return ((string)(val));
            }
            set {
                storage["User"] = value;
                ChangedField("User");
            }
        }
        
        public _DBF__Reports ReportType {
            get {
                object val = storage["ReportType"];
                // Enum values are stored as their ToString names and parsed back, so a stored text
                // that is not a member name makes Enum.Parse throw. A missing value reads as
                // _testrep.
                if (((val == null) || (val == System.DBNull.Value))) return _DBF__Reports._testrep;
                return ((_DBF__Reports)(System.Enum.Parse(typeof(_DBF__Reports), val.ToString())));
            }
            set {
                storage["ReportType"] = value.ToString();
                ChangedField("ReportType");
            }
        }
        
        public string LanguageCode {
            get {
                object val = storage["LanguageCode"];
                if (((val == null) || (val == System.DBNull.Value))) return "";
                return ((string)(val));
            }
            set {
                storage["LanguageCode"] = value;
                ChangedField("LanguageCode");
            }
        }
        
        public _DBF_ReportSubFreq Frequency {
            get {
                object val = storage["Frequency"];
                // A missing value reads as Daily. Setter and getter round-trip through the member
                // name, as ReportType does.
                if (((val == null) || (val == System.DBNull.Value))) return _DBF_ReportSubFreq.Daily;
                return ((_DBF_ReportSubFreq)(System.Enum.Parse(typeof(_DBF_ReportSubFreq), val.ToString())));
            }
            set {
                storage["Frequency"] = value.ToString();
                ChangedField("Frequency");
            }
        }
        
        public string TimeOfDay {
            get {
                object val = storage["TimeOfDay"];
                if (((val == null) || (val == System.DBNull.Value))) return "";
                return ((string)(val));
            }
            set {
                storage["TimeOfDay"] = value;
                ChangedField("TimeOfDay");
            }
        }
        
        public int PreferredDate {
            get {
                object val = storage["PreferredDate"];
                // A missing value reads as 0. The stored object is unboxed directly, so it must be
                // a boxed int or the cast throws InvalidCastException.
                if (((val == null) || (val == System.DBNull.Value))) return 0;
                return ((int)(val));
            }
            set {
                storage["PreferredDate"] = value;
                ChangedField("PreferredDate");
            }
        }
        
        public string HolidaySchedule {
            get {
                object val = storage["HolidaySchedule"];
                if (((val == null) || (val == System.DBNull.Value))) return "";
                return ((string)(val));
            }
            set {
                storage["HolidaySchedule"] = value;
                ChangedField("HolidaySchedule");
            }
        }
        
        public string PendingReport {
            get {
                object val = storage["PendingReport"];
                if (((val == null) || (val == System.DBNull.Value))) return "";
                return ((string)(val));
            }
            set {
                storage["PendingReport"] = value;
                ChangedField("PendingReport");
            }
        }
        
        public bool StoreArchive {
            get {
                object val = storage["StoreArchive"];
                // A missing value reads as false, and the stored object must be a boxed bool.
                if (((val == null) || (val == System.DBNull.Value))) return false;
                return ((bool)(val));
            }
            set {
                storage["StoreArchive"] = value;
                ChangedField("StoreArchive");
            }
        }
        
        public StandingDataReportSubscriptionsArchiveSequence Archive {
            get {
                // The stored data is wrapped without copying, so edits through the returned
                // sequence change this node's storage. A missing value gives null.
                object val = storage["Archive"];
                if (((val == null) || (val == System.DBNull.Value))) return null;
                return new StandingDataReportSubscriptionsArchiveSequence((val as ZenriNex.IDataSource), false);
            }
            set {
                // Stores the exported data of the assigned sequence, or null, and still records
                // Archive as changed when it is cleared.
                storage["Archive"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                ChangedField("Archive");
            }
        }
        
        public string ID {
            get {
                object val = storage["ID"];
                if (((val == null) || (val == System.DBNull.Value))) return "";
                return ((string)(val));
            }
            set {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }
        
        /// <summary>
        /// Explicit interface form that forwards to the base class's single-argument ImportData.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            base.ImportData(data);
        }
        
        /// <summary>
        /// Carries a field name and converts implicitly to string, which is how Sort, Find,
        /// IsPresent and AddField get the name. Converting a null BaseField throws
        /// NullReferenceException.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class BaseField {
            
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            public static implicit operator string(BaseField bf) {
                return bf.field;
            }
        }
        
        /// <summary>
        /// Each per-field subclass adds no behavior and only gives its field a distinct type for
        /// the static instances in Fields.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class UserField : BaseField {
            
            public UserField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class ReportTypeField : BaseField {
            
            public ReportTypeField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class LanguageCodeField : BaseField {
            
            public LanguageCodeField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class FrequencyField : BaseField {
            
            public FrequencyField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class TimeOfDayField : BaseField {
            
            public TimeOfDayField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class PreferredDateField : BaseField {
            
            public PreferredDateField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class HolidayScheduleField : BaseField {
            
            public HolidayScheduleField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class PendingReportField : BaseField {
            
            public PendingReportField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class StoreArchiveField : BaseField {
            
            public StoreArchiveField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class ArchiveField : BaseField {
            
            public ArchiveField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class IDField : BaseField {
            
            public IDField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// Holds the predicate text that the Pred builders produce.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Predicate {
            
            public string Text;
        }
        
        /// <summary>
        /// Each builder yields "Name =" followed by the value. String values are wrapped in double
        /// quotes, while the int and bool builders use an empty wrapper. For example, User("x")
        /// gives User ="x", PreferredDate(5) gives PreferredDate =5, and StoreArchive(true) gives
        /// StoreArchive =True. A null string argument throws on ToString.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Pred {
            
            public static StandingDataReportSubscriptions.Predicate User(string val) {
                string four = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("User =" 
                            + (four + (val.ToString() + four)));
                return pred;
            }
            
            public static StandingDataReportSubscriptions.Predicate ReportType(string val) {
                string four = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("ReportType =" 
                            + (four + (val.ToString() + four)));
                return pred;
            }
            
            public static StandingDataReportSubscriptions.Predicate LanguageCode(string val) {
                string four = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("LanguageCode =" 
                            + (four + (val.ToString() + four)));
                return pred;
            }
            
            public static StandingDataReportSubscriptions.Predicate Frequency(string val) {
                string four = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("Frequency =" 
                            + (four + (val.ToString() + four)));
                return pred;
            }
            
            public static StandingDataReportSubscriptions.Predicate TimeOfDay(string val) {
                string four = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("TimeOfDay =" 
                            + (four + (val.ToString() + four)));
                return pred;
            }
            
            public static StandingDataReportSubscriptions.Predicate PreferredDate(int val) {
                string four = "";
                Predicate pred = new Predicate();
                pred.Text = ("PreferredDate =" 
                            + (four + (val.ToString() + four)));
                return pred;
            }
            
            public static StandingDataReportSubscriptions.Predicate HolidaySchedule(string val) {
                string four = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("HolidaySchedule =" 
                            + (four + (val.ToString() + four)));
                return pred;
            }
            
            public static StandingDataReportSubscriptions.Predicate PendingReport(string val) {
                string four = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("PendingReport =" 
                            + (four + (val.ToString() + four)));
                return pred;
            }
            
            public static StandingDataReportSubscriptions.Predicate StoreArchive(bool val) {
                string four = "";
                Predicate pred = new Predicate();
                pred.Text = ("StoreArchive =" 
                            + (four + (val.ToString() + four)));
                return pred;
            }
            
            public static StandingDataReportSubscriptions.Predicate ID(string val) {
                string four = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("ID =" 
                            + (four + (val.ToString() + four)));
                return pred;
            }
        }
        
        /// <summary>
        /// Shared instances whose names match the storage keys used by the properties, for passing
        /// to Sort, Find, IsPresent and AddField.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Fields {
            
            public static StandingDataReportSubscriptions.UserField User = new StandingDataReportSubscriptions.UserField("User");
            
            public static StandingDataReportSubscriptions.ReportTypeField ReportType = new StandingDataReportSubscriptions.ReportTypeField("ReportType");
            
            public static StandingDataReportSubscriptions.LanguageCodeField LanguageCode = new StandingDataReportSubscriptions.LanguageCodeField("LanguageCode");
            
            public static StandingDataReportSubscriptions.FrequencyField Frequency = new StandingDataReportSubscriptions.FrequencyField("Frequency");
            
            public static StandingDataReportSubscriptions.TimeOfDayField TimeOfDay = new StandingDataReportSubscriptions.TimeOfDayField("TimeOfDay");
            
            public static StandingDataReportSubscriptions.PreferredDateField PreferredDate = new StandingDataReportSubscriptions.PreferredDateField("PreferredDate");
            
            public static StandingDataReportSubscriptions.HolidayScheduleField HolidaySchedule = new StandingDataReportSubscriptions.HolidayScheduleField("HolidaySchedule");
            
            public static StandingDataReportSubscriptions.PendingReportField PendingReport = new StandingDataReportSubscriptions.PendingReportField("PendingReport");
            
            public static StandingDataReportSubscriptions.StoreArchiveField StoreArchive = new StandingDataReportSubscriptions.StoreArchiveField("StoreArchive");
            
            public static StandingDataReportSubscriptions.ArchiveField Archive = new StandingDataReportSubscriptions.ArchiveField("Archive");
            
            public static StandingDataReportSubscriptions.IDField ID = new StandingDataReportSubscriptions.IDField("ID");
        }
    }
    
    /// <summary>
    /// Only keeps a host reference. Instance builds a new object around the app's host on every
    /// call.
    /// </summary>
    [CeliumGeneratedAttribute()]
    public class StandingDataTypeServices {
        
        public static StandingDataTypeServices Instance(AppObjects app) {
            return new StandingDataTypeServices(app.Host);
        }
        
        private ZenriNex.IQueryEngineHost host = null;
        
        public StandingDataTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }
}

namespace BribeNia.AlleRix.Schema {
    using ZenriNex;
    
    
    /// <summary>
    /// Typed list of StandingData nodes that works exactly like
    /// StandingDataReportSubscriptionsSequence, forwarding everything to a private XmlSequence.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="StandingData", Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
    public class StandingDataSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        private XmlSequence sequence;
        
        /// <summary>
        /// A null or empty array gives null. Otherwise the base class's AddArray fills a new
        /// sequence.
        /// </summary>
        public static implicit operator StandingDataSequence(System.Array arr) {
            if ((arr == null) || (arr.Length == 0)) return null;
            StandingDataSequence set = new StandingDataSequence();
            set.AddArray(arr);
            return set;
        }
        
        public override ZenriNex.XmlSequence GetSequence() {
            return sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(BribeNia.AlleRix.Schema.StandingData);
        }
        
        public bool ChangesOnly = false;
        
        public StandingDataSequence(ZenriNex.IApplicationRepository app) {
            sequence = new XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "StandingData";
        }
        
        public StandingDataSequence() {
            sequence = new XmlSequence();
        }
        
        public StandingDataSequence(ZenriNex.IDataSourceSequence seq) {
            sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public StandingDataSequence(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// The sequence field is assigned only inside ImportData.
        /// </summary>
        public StandingDataSequence(ZenriNex.IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, StandingData.BaseField field) {
            object[] sortArgs = new object[2];
            sortArgs[0] = ascDesc;
            sortArgs[1] = ((string)(field));
            base.Sort(sortArgs);
        }
        
        public int Count {
            get {
                return sequence.Count;
            }
        }
        
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return sequence;
        }
        
        public override IDataSourceSequence ExportData() {
            return sequence;
        }
        
        public void ImportData(ZenriNex.IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A single node is wrapped into a one-element sequence. A copy import needs a sequence,
        /// and a non-copy import adopts the object, which must be an XmlSequence.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            if ((data is ZenriNex.IDataSourceNode)) {
                data = new XmlSequence(false, new object[] {
                            data});
            }
            if (copy) {
                if (!(data is ZenriNex.IDataSourceSequence)) throw new System.InvalidCastException();
                XmlSequence newSeq = new XmlSequence(false);
                newSeq.ImportData((IDataSourceSequence)(data));
                sequence = newSeq;
            }
            else {
                sequence = ((XmlSequence)(data));
            }
        }
        
        public override ZenriNex.Schema Schema {
            get {
                return sequence.Schema;
            }
            set {
                sequence.Schema = value;
            }
        }
        
        public override string SchemaElementName {
            get {
                return sequence.SchemaElementName;
            }
            set {
                sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// One-based, like the other sequence: this[1] is sequence[0], and the returned
        /// StandingData shares the stored node.
        /// </summary>
        public StandingData this[int index] {
            get {
                StandingData retval = new StandingData((sequence[(index - 1)] as ZenriNex.IDataSource), false);
                {
                    return retval;
                }
            }
            set {
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                sequence[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        /// The item is marked Inserted in its own storage before its node is added.
        /// </summary>
        public void Add(StandingData item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Inserted;
            sequence.Add(((ZenriNex.IDataSource)(item.ExportData())));
        }
        
        public StandingData Find(StandingData.BaseField field, object val) {
            IDataSourceNode node = (sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((node == null)) return null;
            return new StandingData(((ZenriNex.IDataSource)(node)), false);
        }
        
        public void Insert(int position, StandingData item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Inserted;
            sequence.Insert(position, ((ZenriNex.IDataSource)(item.ExportData())));
        }
        
        public void Remove(StandingData item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            sequence.Remove(((ZenriNex.IDataSource)(item.ExportData())));
        }
        
        public int IndexOf(StandingData item) {
            return sequence.IndexOf(((ZenriNex.IDataSource)(item.ExportData())));
        }
        
        /// <summary>
        /// Copies each node, skips those whose status is Unchanged, and adds each other node's
        /// GetChanges result to a new sequence flagged ChangesOnly.
        /// </summary>
        public StandingDataSequence GetChanges() {
            StandingDataSequence seq = new StandingDataSequence();
            seq.ChangesOnly = true;
            foreach (IDataSourceNode node in sequence) {
                StandingData list = new StandingData(((ZenriNex.IDataSource)(node)));
                if ((list.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)) seq.Add(list.GetChanges());
            }
            return seq;
        }
    }
}
