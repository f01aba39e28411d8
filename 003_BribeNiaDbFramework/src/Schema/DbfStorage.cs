/*
 * Defines record and collection wrappers for elements of one schema. Each record keeps three
 * things inside an XmlInfoSet: its field values, a change status, and a table of the names of
 * changed fields. Each sequence wraps an XmlSequence of exported record data. A record is either
 * created empty against a schema or filled by ImportData from an IDataSource, which it copies or
 * shares. Field setters write to storage and then call ChangedField, and GetChanges later builds a
 * new record holding only the recorded fields. Sequences wrap stored elements into records on read
 * and stamp New, Edited or Deleted as items are added, replaced or removed. Nested Fields, Pred
 * and QueryRequest classes supply field-name tokens, quoted predicate text and aggregated
 * selections.
 */
#region "__AIMASSEMBLY_DbfSupport"
[assembly: System.Reflection.AssemblyTitleAttribute("DbfSupportMod")]
[assembly: System.Reflection.AssemblyVersionAttribute("0.0.0.0")]
#endregion
namespace BribeNia.DbFramework.Schema {

#region "__AIMCODE_IBLApplicationsNewApplicationTab"
    /// <summary>
    /// Record wrapper for the BLApplicationsNewApplicationTab element. Its XmlType namespace is the
    /// same string passed to FindSchema, so serialized elements and schema lookups share one key.
    /// All record state lives in the inherited storage object, including change bookkeeping, so
    /// swapping storage (as ImportData does) swaps the whole record.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="BLApplicationsNewApplicationTab")]
    [ZenriNex.CeliumGeneratedAttribute()]
    public class BLApplicationsNewApplicationTab : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBLApplicationsNewApplicationTab {
        /// <summary>
        /// Storage key under which ChangedField keeps a Hashtable whose keys are the names of
        /// fields written through setters. ImportData also hands this key to XmlInfoSet.ImportData
        /// along with the source node.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Set to true on objects produced by GetChanges, marking them as partial records; nothing
        /// in this class reads it.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// Assigned only by the repository constructor; the other constructors leave it null.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// Names of fields whose child data was non-null during ImportData, queried by IsPresent.
        /// Setters never add to it and nothing removes entries, so a second import adds to the
        /// names left by the first.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        /// <summary>
        /// Builds an empty record bound to the schema the host finds for this element's namespace.
        /// Storage must exist before the Schema and SchemaElementName setters run, because both
        /// write into it.
        /// </summary>
        public BLApplicationsNewApplicationTab(ZenriNex.IApplicationRepository app) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BLApplicationsNewApplicationTab";
            this.App = app;
        }
        
        /// <summary>
        /// Builds an empty record for an already resolved schema and complex type, taking the
        /// element name from the type. GetChanges uses this to build its result without a
        /// repository.
        /// </summary>
        public BLApplicationsNewApplicationTab(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Assigns no storage of its own, unlike the other constructors.
        /// </summary>
        public BLApplicationsNewApplicationTab() {
        }
        
        /// <summary>
        /// Defaults to copying, so the new record does not share storage with the source.
        /// </summary>
        public BLApplicationsNewApplicationTab(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// ImportData runs before Schema and SchemaElementName are set because it replaces storage,
        /// and the two setters write into whichever storage is current at the time. Both values
        /// come from the source, which must implement IProvidesSchema.
        /// </summary>
        public BLApplicationsNewApplicationTab(ZenriNex.IDataSource source, bool copy) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Returns a new record of the same element that carries only the fields recorded by
        /// ChangedField. Example: after Name is set, the change table holds "Name", so the result
        /// gets Name's value and ID stays unset. A record whose ChangeStatus is None gives an empty
        /// record flagged ChangesOnly.
        /// </summary>
        public BLApplicationsNewApplicationTab GetChanges() {
            BLApplicationsNewApplicationTab ch = new BLApplicationsNewApplicationTab(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            ch.ChangesOnly = true;
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.None)) {
                return ch;
            }
            // The change table is created lazily by ChangedField, so a record marked edited some
            // other way may have none; that case falls through to the empty result.
            if (this.storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
                foreach (string fieldName in changedFields.Keys) {
                    // Copies current values, not the values at the time of change, so a field set
                    // twice contributes its latest value once.
                    ch.storage[fieldName] = this.storage[fieldName];
                }
                return ch;
            }
            return ch;
        }
        
        /// <summary>
        /// Status is kept in storage under "___ChangeStatus", so it travels with the data when
        /// storage is exported or shared. A missing entry reads as None.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if ((this.storage.Contains("___ChangeStatus") == false)) {
                    return ZenriNex.ChangeStatus.None;
                }
                // The stored entry must hold a ChangeStatus value for this unboxing cast to
                // succeed.
                return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        /// <summary>
        /// Explicit ISupportsSaxda implementation that forwards to the ExportData inherited from
        /// the base class.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return this.ExportData();
        }
        
        /// <summary>
        /// Converts the token to its name through BaseField's implicit string operator, so
        /// IsPresent(Fields.Name) is the same as IsPresent("Name").
        /// </summary>
        public bool IsPresent(BaseField field) {
            return this.IsPresent(((string)(field)));
        }
        
        /// <summary>
        /// True only for fields that had non-null child data at import. A field assigned through a
        /// setter afterwards still reads false unless it was present at import.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Resolves the complex type through the host on every call, with no caching.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BLApplicationsNewApplicationTab");
        }
        
        /// <summary>
        /// Returns the schema's definition for fieldName; what happens for an unknown name is left
        /// to FindField.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BLApplicationsNewApplicationTab").FindField(fieldName);
        }
        
        /// <summary>
        /// Accepts only single-node sources and throws InvalidCastException for anything else,
        /// sequences included. With copyData true, a fresh XmlInfoSet carrying this record's
        /// current schema settings imports the node. With copyData false, the source object itself
        /// becomes storage, so later writes through this record change the caller's data, and the
        /// source must be an XmlInfoSet or the cast throws.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            if ((data is ZenriNex.IDataSourceNode) == false) {
                throw new System.InvalidCastException();
            }
            if (copyData) {
                ZenriNex.XmlInfoSet si = new ZenriNex.XmlInfoSet();
                si.Schema = this.Schema;
                si.SchemaElementName = this.SchemaElementName;
                si.ImportData(data as ZenriNex.IDataSourceNode, BLApplicationsNewApplicationTab.ChangedFieldsID);
                this.storage = si;
            }
            else {
                this.storage = ((ZenriNex.XmlInfoSet)(data));
            }
            // Presence is judged against the source's own schema element, not this record's. The
            // loop walks that element's field definitions and keeps every name whose child data is
            // non-null.
            foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                if ((data.GetChildData(field.Name) != null)) {
                    this.initializedFields[field.Name] = true;
                }
            }
        }
        
        /// <summary>
        /// Schema is held on storage rather than in a field, so it follows storage when ImportData
        /// swaps it.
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
        
        /// <summary>
        /// Called by each field setter after the value is written. Marks the whole record Edited
        /// and adds fieldName to the change table, creating the table when the entry is null or
        /// DBNull. Because names are Hashtable keys, repeated edits of one field leave a single
        /// entry.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Edited;
            if (((this.storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null))) {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
            changedFields[fieldName] = true;
        }
        
        /// <summary>
        /// Creates a new services object from the repository's host on each call.
        /// </summary>
        public BLApplicationsNewApplicationTabTypeServices Services(ZenriNex.IApplicationRepository app) {
            return new BLApplicationsNewApplicationTabTypeServices(app.Host);
        }
        
        /// <summary>
        /// A missing or DBNull entry reads as "", so an empty name and an absent one look alike
        /// here; IsPresent tells them apart. A stored non-string value throws InvalidCastException
        /// on the cast.
        /// </summary>
        public string Name {
            get {
                object ret = this.storage["Name"];
                if (((ret == null) 
                            || (ret == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(ret));
            }
            // Writes the value first, then records the change; assigning an unchanged value still
            // marks the record Edited.
            set {
                this.storage["Name"] = value;
                this.ChangedField("Name");
            }
        }
        
        public string ID {
            get {
                object ret = this.storage["ID"];
                if (((ret == null) 
                            || (ret == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(ret));
            }
            set {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        /// <summary>
        /// Explicit one-argument import that delegates to the base class overload.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource a) {
            base.ImportData(a);
        }
        
        /// <summary>
        /// Query request whose AddField builds field selections from this element's field tokens.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            
            /// <summary>
            ///Add a field to select with a particular aggregation type</summary>
            public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
                // Fields is an array, so each call copies it into a list, appends, and stores a
                // new array; a null Fields starts as an empty list. Example: two selections before
                // the call give three after, with the new one last.
                System.Collections.Generic.List<ZenriNex.FieldReference> l;
                if ((this.Fields == null)) {
                    l = new System.Collections.Generic.List<ZenriNex.FieldReference>();
                }
                else {
                    l = new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
                }
                ZenriNex.FieldReference r = new ZenriNex.FieldReference(((string)(field)));
                r.AggregateType = aggType;
                l.Add(r);
                this.Fields = l.ToArray();
            }
        }
        
        /// <summary>
        /// Typed token for a field name. Its subclasses let overloads accept only fields of this
        /// element.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BaseField {
            
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            /// <summary>
            /// Returns the name given at construction. Converting a null BaseField throws
            /// NullReferenceException, since bf.field is read without a check.
            /// </summary>
            public static implicit operator string (BaseField bf) {
                return bf.field;
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class NameField : BaseField {
            
            public NameField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField : BaseField {
            
            public IDField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Predicate {
            
            /// <summary>
            /// Query text produced by Pred.
            /// </summary>
            public string Text;
        }
        
        /// <summary>
        /// Builds equality predicates by wrapping the value in double quotes.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Pred {
            
            /// <summary>
            /// Example: Name("abc") gives the text Name ="abc", with a space before the equals sign
            /// and none after. A null val throws NullReferenceException from ToString.
            /// </summary>
            public static Predicate Name(string val) {
                string sand = "\"";
                Predicate p = new Predicate();
                p.Text = (("Name =" + sand) 
                            + (val.ToString() + sand));
                return p;
            }
            
            public static Predicate ID(string val) {
                string sand = "\"";
                Predicate p = new Predicate();
                p.Text = (("ID =" + sand) 
                            + (val.ToString() + sand));
                return p;
            }
        }
        
        /// <summary>
        /// Shared field tokens to pass wherever a BaseField is expected, such as IsPresent, Sort,
        /// Find or AddField. Each token converts to the element's field name.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Fields {
            
            public static NameField Name = new NameField("Name");
            
            public static IDField ID = new IDField("ID");
        }
    }
#endregion

#region "__AIMCODE_IBLFieldDefinitionAddReport"
    /// <summary>
    /// Services object for BLFieldDefinitionAddReport that carries only the query host given to it.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    public class BLFieldDefinitionAddReportTypeServices {
        
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// Creates a new object on every call; no instance is cached.
        /// </summary>
        public static BLFieldDefinitionAddReportTypeServices Instance(AppObjects app) {
            return new BLFieldDefinitionAddReportTypeServices(app.Host);
        }
        
        public BLFieldDefinitionAddReportTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }

    /// <summary>
    /// Ordered collection of BLFieldDefinitionAddReport records, stored as an XmlSequence of
    /// exported node data. Items become record objects only when read, and each write stamps the
    /// record's change status before its data enters the sequence. GetChanges then collects the
    /// records whose status is not None.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="BLFieldDefinitionAddReport")]
    public class BLFieldDefinitionAddReportSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
        
        /// <summary>
        /// Backing list. Count, the indexer and Insert cast it to ArrayList, so they rely on
        /// XmlSequence deriving from ArrayList.
        /// </summary>
        private ZenriNex.XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// Lets an array be assigned where a sequence is expected. A null or empty array converts
        /// to null rather than to an empty sequence, so callers must check the result. A non-empty
        /// array is appended through the base class's AddArray.
        /// </summary>
        public static implicit operator BLFieldDefinitionAddReportSequence(System.Array arr) {
            if (((arr == null) 
                        || (arr.Length == 0))) {
                return null;
            }
            BLFieldDefinitionAddReportSequence c = new BLFieldDefinitionAddReportSequence();
            c.AddArray(arr);
            return c;
        }
        
        /// <summary>
        /// Returns the backing sequence itself, not a copy.
        /// </summary>
        public override ZenriNex.XmlSequence GetSequence() {
            return this.sequence;
        }
        
        /// <summary>
        /// Record type used for elements of this sequence.
        /// </summary>
        public override System.Type GetNodeType() {
            return typeof(BLFieldDefinitionAddReport);
        }
        
        /// <summary>
        /// Builds an empty sequence bound to this element's schema. The backing sequence must exist
        /// before Schema and SchemaElementName are set, because both write into it.
        /// </summary>
        public BLFieldDefinitionAddReportSequence(ZenriNex.IApplicationRepository app) {
            this.sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BLFieldDefinitionAddReport";
        }
        
        /// <summary>
        /// Empty sequence with no schema assigned.
        /// </summary>
        public BLFieldDefinitionAddReportSequence() {
            this.sequence = new ZenriNex.XmlSequence();
        }
        
        /// <summary>
        /// Builds the backing list from the given sequence's items through an ICollection cast, so
        /// seq must implement ICollection.
        /// </summary>
        public BLFieldDefinitionAddReportSequence(ZenriNex.IDataSourceSequence seq) {
            this.sequence = new ZenriNex.XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public BLFieldDefinitionAddReportSequence(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// Schema and element name come from whatever the imported sequence carries, because those
        /// properties read the backing sequence.
        /// </summary>
        public BLFieldDefinitionAddReportSequence(ZenriNex.IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// Passes the flag and the field's name to the base Sort as a two-item argument array.
        /// </summary>
        public void Sort(bool ascDesc, BLFieldDefinitionAddReport.BaseField field) {
            base.Sort(new object[] {
                        ascDesc,
                        ((string)(field))});
        }
        
        /// <summary>
        /// Counts the stored elements. The indexer is 1-based, so valid indexes run from 1 to
        /// Count.
        /// </summary>
        public int Count {
            get {
                return ((System.Collections.ArrayList)(this.sequence)).Count;
            }
        }
        
        /// <summary>
        /// Both exports return the live backing sequence, so changes made to the result show up in
        /// this object.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        
        public override ZenriNex.IDataSourceSequence ExportData() {
            return this.sequence;
        }
        
        /// <summary>
        /// Defaults to copying.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A single node is first wrapped into a one-element XmlSequence, so both nodes and
        /// sequences are accepted. With copy true, the data must be a sequence (otherwise
        /// InvalidCastException) and is imported into a new XmlSequence. With copy false, the data
        /// object becomes the backing sequence directly and must be an XmlSequence.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            if ((data is ZenriNex.IDataSourceNode)) {
                data = new ZenriNex.XmlSequence(false, ((System.Collections.ICollection)(new object[] {
                            data})));
            }
            if (copy) {
                if ((data is ZenriNex.IDataSourceSequence == false)) {
                    throw new System.InvalidCastException();
                }
                ZenriNex.XmlSequence seq = new ZenriNex.XmlSequence(false);
                seq.ImportData(data as ZenriNex.IDataSourceSequence);
                this.sequence = seq;
            }
            else {
                this.sequence =  ((ZenriNex.XmlSequence)(data));
            }
        }
        
        public override ZenriNex.Schema Schema {
            get {
                return this.sequence.Schema;
            }
            set {
                this.sequence.Schema = value;
            }
        }
        
        public override string SchemaElementName {
            get {
                return this.sequence.SchemaElementName;
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// 1-based, so this[1] reads element 0. The getter wraps the stored element without
        /// copying, so setters on the returned record write straight into this sequence's data.
        /// Each read builds a new wrapper object.
        /// </summary>
        public BLFieldDefinitionAddReport this[int index] {
            get {
                BLFieldDefinitionAddReport item = new BLFieldDefinitionAddReport((((System.Collections.ArrayList)(this.sequence))[(index - 1)] as ZenriNex.IDataSource), false);
                return item;
            }
            // The value is marked Edited before its exported data replaces the element at index -
            // 1.
            set {
                value.ChangeStatus = ZenriNex.ChangeStatus.Edited;
                ((System.Collections.ArrayList)(this.sequence))[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Marks the item New before exporting it, then appends the exported data.
        /// </summary>
        public void Add(BLFieldDefinitionAddReport item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Delegates the search to XmlSequence.Find using the field's name. A result that is null
        /// or not a node gives null. A match is wrapped without copying, so edits reach the stored
        /// element.
        /// </summary>
        public BLFieldDefinitionAddReport Find(BLFieldDefinitionAddReport.BaseField field, object val) {
            ZenriNex.IDataSourceNode node = (this.sequence.Find(((string)(field)), val) as ZenriNex.IDataSourceNode);
            if ((node == null)) {
                return null;
            }
            return new BLFieldDefinitionAddReport(((ZenriNex.IDataSource)(node)), false);
        }
        
        /// <summary>
        /// position goes to ArrayList.Insert unchanged, so it counts from zero, unlike the indexer.
        /// The item is marked New first.
        /// </summary>
        public void Insert(int position, BLFieldDefinitionAddReport item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            ((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// Marks the item Deleted, then removes its exported data; what counts as a match is left
        /// to XmlSequence.Remove.
        /// </summary>
        public void Remove(BLFieldDefinitionAddReport item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        /// <summary>
        /// Looks up the item's exported data through XmlSequence.IndexOf.
        /// </summary>
        public int IndexOf(BLFieldDefinitionAddReport item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Wraps each stored node with copying, so reading its status leaves stored data untouched.
        /// For each record whose status is not None, adds the record returned by its GetChanges.
        /// The result is a new sequence flagged ChangesOnly, and an unchanged sequence gives an
        /// empty one.
        /// </summary>
        public BLFieldDefinitionAddReportSequence GetChanges() {
            BLFieldDefinitionAddReportSequence chSeq = new BLFieldDefinitionAddReportSequence();
            chSeq.ChangesOnly = true;
            // The foreach cast requires every stored element to be an IDataSourceNode; any other
            // element throws InvalidCastException.
            foreach (ZenriNex.IDataSourceNode node in this.sequence) {
                BLFieldDefinitionAddReport ch = new BLFieldDefinitionAddReport(((ZenriNex.IDataSource)(node)));
                if ((ch.ChangeStatus != ZenriNex.ChangeStatus.None)) {
                    chSeq.Add(ch.GetChanges());
                }
            }
            return chSeq;
        }
    }

    /// <summary>
    /// Record wrapper for BLFieldDefinitionAddReport elements, laid out like
    /// BLApplicationsNewApplicationTab but with Title and ID fields. The sequence above creates it
    /// with copy false when reading items and with copy true in GetChanges.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="BLFieldDefinitionAddReport")]
    public class BLFieldDefinitionAddReport : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBLFieldDefinitionAddReport {
        /// <summary>
        /// Same change-table key as the other record class, also handed to XmlInfoSet.ImportData.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        public bool ChangesOnly;
        
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// Filled only by ImportData and read by IsPresent; entries are never removed.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        public BLFieldDefinitionAddReport(ZenriNex.IApplicationRepository app) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BLFieldDefinitionAddReport";
            this.App = app;
        }
        
        public BLFieldDefinitionAddReport(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        public BLFieldDefinitionAddReport() {
        }
        
        public BLFieldDefinitionAddReport(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// Storage is replaced inside ImportData, so the schema settings are applied afterwards to
        /// land on the imported storage.
        /// </summary>
        public BLFieldDefinitionAddReport(ZenriNex.IDataSource source, bool copy) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Copies only the fields named in the change table into a new ChangesOnly record. An
        /// unedited record yields an empty one, and an edited record without a table also yields an
        /// empty one.
        /// </summary>
        public BLFieldDefinitionAddReport GetChanges() {
            BLFieldDefinitionAddReport ch = new BLFieldDefinitionAddReport(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            ch.ChangesOnly = true;
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.None)) {
                return ch;
            }
            if (this.storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
                foreach (string fieldName in changedFields.Keys) {
                    ch.storage[fieldName] = this.storage[fieldName];
                }
                return ch;
            }
            return ch;
        }
        
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if ((this.storage.Contains("___ChangeStatus") == false)) {
                    return ZenriNex.ChangeStatus.None;
                }
                return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return this.ExportData();
        }
        
        public bool IsPresent(BaseField field) {
            return this.IsPresent(((string)(field)));
        }
        
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }
        
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BLFieldDefinitionAddReport");
        }
        
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BLFieldDefinitionAddReport").FindField(fieldName);
        }
        
        /// <summary>
        /// Only node sources are accepted. Copying imports into a fresh XmlInfoSet, while not
        /// copying shares the caller's XmlInfoSet as storage.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            if ((data is ZenriNex.IDataSourceNode) == false) {
                throw new System.InvalidCastException();
            }
            if (copyData) {
                ZenriNex.XmlInfoSet si = new ZenriNex.XmlInfoSet();
                si.Schema = this.Schema;
                si.SchemaElementName = this.SchemaElementName;
                si.ImportData(data as ZenriNex.IDataSourceNode, BLFieldDefinitionAddReport.ChangedFieldsID);
                this.storage = si;
            }
            else {
                this.storage = ((ZenriNex.XmlInfoSet)(data));
            }
            // Records each schema field of the source element whose child data is non-null, for
            // IsPresent.
            foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                if ((data.GetChildData(field.Name) != null)) {
                    this.initializedFields[field.Name] = true;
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
        
        /// <summary>
        /// Marks the record Edited and adds fieldName as a key in the lazily created change table,
        /// so a field is listed once however often it is set.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Edited;
            if (((this.storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null))) {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
            changedFields[fieldName] = true;
        }

        public BLFieldDefinitionAddReportTypeServices Services(ZenriNex.IApplicationRepository app) {
            return new BLFieldDefinitionAddReportTypeServices(app.Host);
        }

        /// <summary>
        /// Missing or DBNull reads as ""; use IsPresent to tell an absent Title from an empty one.
        /// </summary>
        public string Title {
            get {
                object ret = this.storage["Title"];
                if (((ret == null) 
                            || (ret == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(ret));
            }
            // Each assignment records "Title" in the change table, so GetChanges copies Title's
            // current value.
            set {
                this.storage["Title"] = value;
                this.ChangedField("Title");
            }
        }

        
        public string ID {
            get {
                object ret = this.storage["ID"];
                if (((ret == null) 
                            || (ret == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(ret));
            }
            set {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }

        
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource a) {
            base.ImportData(a);
        }

        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            
            /// <summary>
            ///Add a field to select with a particular aggregation type</summary>
            public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
                System.Collections.Generic.List<ZenriNex.FieldReference> l;
                if ((this.Fields == null)) {
                    l = new System.Collections.Generic.List<ZenriNex.FieldReference>();
                }
                else {
                    l = new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
                }
                ZenriNex.FieldReference r = new ZenriNex.FieldReference(((string)(field)));
                r.AggregateType = aggType;
                l.Add(r);
                this.Fields = l.ToArray();
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BaseField {
            
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            /// <summary>
            /// Gives the stored field name; a null token throws NullReferenceException.
            /// </summary>
            public static implicit operator string (BaseField bf) {
                return bf.field;
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class TitleField : BaseField {
            
            public TitleField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField : BaseField {
            
            public IDField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Predicate {
            
            public string Text;
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Pred {
            
            /// <summary>
            /// Example: Title("x") gives Title ="x".
            /// </summary>
            public static Predicate Title(string val) {
                string sand = "\"";
                Predicate p = new Predicate();
                p.Text = (("Title =" + sand) 
                            + (val.ToString() + sand));
                return p;
            }
            
            public static Predicate ID(string val) {
                string sand = "\"";
                Predicate p = new Predicate();
                p.Text = (("ID =" + sand) 
                            + (val.ToString() + sand));
                return p;
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Fields {
            
            /// <summary>
            /// Token whose string value is "Title", for use with IsPresent, Sort, Find and
            /// AddField.
            /// </summary>
            public static TitleField Title = new TitleField("Title");
            
            public static IDField ID = new IDField("ID");
        }
    }
#endregion

#region "__AIMCODE_IBLFieldDefinitionAddSubField"
    /// <summary>
    /// Services object for BLFieldDefinitionAddSubField that carries only the query host.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    public class BLFieldDefinitionAddSubFieldTypeServices {
        
        private ZenriNex.IQueryEngineHost host;
        
        public static BLFieldDefinitionAddSubFieldTypeServices Instance(AppObjects app) {
            return new BLFieldDefinitionAddSubFieldTypeServices(app.Host);
        }
        
        public BLFieldDefinitionAddSubFieldTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }

    /// <summary>
    /// Ordered collection of BLFieldDefinitionAddSubField records over an XmlSequence. It follows
    /// the same rules as the report sequence: 1-based indexer, status stamped on write, wrappers
    /// built on read.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="BLFieldDefinitionAddSubField")]
    public class BLFieldDefinitionAddSubFieldSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
        
        /// <summary>
        /// Cast to ArrayList by Count, the indexer and Insert.
        /// </summary>
        private ZenriNex.XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// Null or an empty array converts to null, not to an empty sequence.
        /// </summary>
        public static implicit operator BLFieldDefinitionAddSubFieldSequence(System.Array arr) {
            if (((arr == null) 
                        || (arr.Length == 0))) {
                return null;
            }
            BLFieldDefinitionAddSubFieldSequence c = new BLFieldDefinitionAddSubFieldSequence();
            c.AddArray(arr);
            return c;
        }
        
        public override ZenriNex.XmlSequence GetSequence() {
            return this.sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(BLFieldDefinitionAddSubField);
        }
        
        public BLFieldDefinitionAddSubFieldSequence(ZenriNex.IApplicationRepository app) {
            this.sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BLFieldDefinitionAddSubField";
        }
        
        public BLFieldDefinitionAddSubFieldSequence() {
            this.sequence = new ZenriNex.XmlSequence();
        }
        
        /// <summary>
        /// seq must also implement ICollection for the cast to succeed.
        /// </summary>
        public BLFieldDefinitionAddSubFieldSequence(ZenriNex.IDataSourceSequence seq) {
            this.sequence = new ZenriNex.XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public BLFieldDefinitionAddSubFieldSequence(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        public BLFieldDefinitionAddSubFieldSequence(ZenriNex.IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, BLFieldDefinitionAddSubField.BaseField field) {
            base.Sort(new object[] {
                        ascDesc,
                        ((string)(field))});
        }
        
        public int Count {
            get {
                return ((System.Collections.ArrayList)(this.sequence)).Count;
            }
        }
        
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        
        public override ZenriNex.IDataSourceSequence ExportData() {
            return this.sequence;
        }
        
        public void ImportData(ZenriNex.IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A node is first wrapped into a one-element sequence. Copying needs a sequence and builds
        /// a new XmlSequence; otherwise the data object itself, which must be an XmlSequence,
        /// becomes the backing list.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            if ((data is ZenriNex.IDataSourceNode)) {
                data = new ZenriNex.XmlSequence(false, ((System.Collections.ICollection)(new object[] {
                            data})));
            }
            if (copy) {
                if ((data is ZenriNex.IDataSourceSequence == false)) {
                    throw new System.InvalidCastException();
                }
                ZenriNex.XmlSequence seq = new ZenriNex.XmlSequence(false);
                seq.ImportData(data as ZenriNex.IDataSourceSequence);
                this.sequence = seq;
            }
            else {
                this.sequence =  ((ZenriNex.XmlSequence)(data));
            }
        }
        
        public override ZenriNex.Schema Schema {
            get {
                return this.sequence.Schema;
            }
            set {
                this.sequence.Schema = value;
            }
        }
        
        public override string SchemaElementName {
            get {
                return this.sequence.SchemaElementName;
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// this[1] is element 0. The getter's wrapper shares the stored data, and the setter marks
        /// the value Edited before storing its export.
        /// </summary>
        public BLFieldDefinitionAddSubField this[int index] {
            get {
                BLFieldDefinitionAddSubField item = new BLFieldDefinitionAddSubField((((System.Collections.ArrayList)(this.sequence))[(index - 1)] as ZenriNex.IDataSource), false);
                return item;
            }
            set {
                value.ChangeStatus = ZenriNex.ChangeStatus.Edited;
                ((System.Collections.ArrayList)(this.sequence))[(index - 1)] = value.ExportData();
            }
        }
        
        public void Add(BLFieldDefinitionAddSubField item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        public BLFieldDefinitionAddSubField Find(BLFieldDefinitionAddSubField.BaseField field, object val) {
            ZenriNex.IDataSourceNode node = (this.sequence.Find(((string)(field)), val) as ZenriNex.IDataSourceNode);
            if ((node == null)) {
                return null;
            }
            return new BLFieldDefinitionAddSubField(((ZenriNex.IDataSource)(node)), false);
        }
        
        /// <summary>
        /// Zero-based position passed straight to ArrayList.Insert; the item is marked New first.
        /// </summary>
        public void Insert(int position, BLFieldDefinitionAddSubField item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            ((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
        }
        
        public void Remove(BLFieldDefinitionAddSubField item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(BLFieldDefinitionAddSubField item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Builds a ChangesOnly sequence holding the GetChanges result of every stored record whose
        /// status is not None. Each record is read through a copying wrapper.
        /// </summary>
        public BLFieldDefinitionAddSubFieldSequence GetChanges() {
            BLFieldDefinitionAddSubFieldSequence chSeq = new BLFieldDefinitionAddSubFieldSequence();
            chSeq.ChangesOnly = true;
            foreach (ZenriNex.IDataSourceNode node in this.sequence) {
                BLFieldDefinitionAddSubField ch = new BLFieldDefinitionAddSubField(((ZenriNex.IDataSource)(node)));
                if ((ch.ChangeStatus != ZenriNex.ChangeStatus.None)) {
                    chSeq.Add(ch.GetChanges());
                }
            }
            return chSeq;
        }
    }
#endregion
}
