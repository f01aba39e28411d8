/*
 * Wraps schema-described XML data for how-to entries and tutorial groups in typed objects: each
 * entry keeps its fields in an XmlInfoSet, and each sequence class keeps its items in an
 * XmlSequence. Property setters write into that storage and call ChangedField, which records a
 * "Changed" status and adds the field name to a hidden "___ChangedFields" table. The sequence
 * classes stamp items New or Deleted as they are added, inserted or removed. GetChanges on an
 * entry or a sequence reads those markers back out to build a copy that holds only the altered
 * data. Wrappers built with copy set to false share the underlying storage, so edits through them
 * reach the source.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using ZenriNex;
    
    /// <summary>
    /// Typed list of how-to entries. It stores each item as the data node exported by an entry, and
    /// it builds a new entry wrapper around that node on each read.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHowToEntry")]
    public class ApplicationHowToEntrySequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        /// <summary>
        /// Holds the item nodes. Every member reads or replaces this one object, so ImportData with
        /// copy set to false makes this wrapper share the caller's sequence.
        /// </summary>
        private XmlSequence sequence;
        
        /// <summary>
        /// Set to true only on sequences returned by GetChanges.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or empty array turns into null, not into an empty sequence. Callers must check
        /// for null before they use the result.
        /// </summary>
        public static implicit operator ApplicationHowToEntrySequence(System.Array arr) {
            if (((arr == null) 
                        || (arr.Length == 0))) {
                return null;
            }
            else {
                ApplicationHowToEntrySequence ar = new ApplicationHowToEntrySequence();
                ar.AddArray(arr);
                return ar;
            }
        }
        
        /// <summary>
        /// Returns the live inner sequence, not a copy, so changes made to the result show up in
        /// this wrapper.
        /// </summary>
        public override XmlSequence GetSequence() {
            return sequence;
        }
        
        /// <summary>
        /// Tells the base class which entry type the items belong to.
        /// </summary>
        public override System.Type GetNodeType() {
            return typeof(ApplicationHowToEntry);
        }
        
        /// <summary>
        /// Binds the new empty sequence to the host's schema under the element name
        /// "ApplicationHowToEntry". Schema and SchemaElementName forward to the inner sequence, so
        /// the sequence has to exist before these two assignments.
        /// </summary>
        public ApplicationHowToEntrySequence(ZenriNex.IApplicationRepository app) {
            this.sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationHowToEntry";
        }
        
        /// <summary>
        /// Leaves Schema and SchemaElementName unset. GetChanges builds its result with this
        /// constructor.
        /// </summary>
        public ApplicationHowToEntrySequence() {
            this.sequence = new ZenriNex.XmlSequence();
        }
        
        /// <summary>
        /// Builds a new XmlSequence from the given collection rather than keeping the caller's
        /// object.
        /// </summary>
        public ApplicationHowToEntrySequence(IDataSourceSequence seq) {
            this.sequence = new ZenriNex.XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        /// <summary>
        /// Defaults to copying the source, so later edits here do not reach it.
        /// </summary>
        public ApplicationHowToEntrySequence(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// The inner sequence is assigned only inside ImportData, which throws for a source that is
        /// neither a node nor a sequence when copying.
        /// </summary>
        public ApplicationHowToEntrySequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// Packs the direction flag and the field name, which comes from BaseField's implicit
        /// string conversion, into an object array and passes it to the base Sort.
        /// </summary>
        public void Sort(bool ascDesc, ApplicationHowToEntry.BaseField field) {
            this.Sort(
                        new object[] {
                                ascDesc,
                                ((string)(field))});
        }
        
        /// <summary>
        /// Relies on the inner XmlSequence being an ArrayList; the cast throws InvalidCastException
        /// otherwise.
        /// </summary>
        public int Count {
            get {
                return ((System.Collections.ArrayList)(this.sequence)).Count;
            }
        }
        
        /// <summary>
        /// Both export paths hand out the live inner sequence, so the caller shares it with this
        /// wrapper.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return sequence;
        }
        
        public override IDataSourceSequence ExportData() {
            return sequence;
        }
        
        /// <summary>
        /// Same as ImportData(data, true).
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A single node is first wrapped in a one-item sequence. Then the data is either copied
        /// into a new sequence or used in place.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            // The false argument given to XmlSequence here is also used for the empty copy target
            // below.
            if ((data is IDataSourceNode)) {
                data = new ZenriNex.XmlSequence(false, new IDataSourceNode[] {
                            ((IDataSourceNode)(data))});
            }
            // Copy mode builds a fresh XmlSequence and imports the source into it. The old inner
            // sequence is dropped, not merged.
            if (copy) {
                if ((data is IDataSourceSequence)) {
                    ZenriNex.XmlSequence ml = new ZenriNex.XmlSequence(false);
                    ml.ImportData((data as IDataSourceSequence));
                    this.sequence = ml;
                }
                else {
                    // Reached in copy mode when the data is neither a node nor a sequence.
                    throw new System.InvalidCastException();
                }
            }
            else {
                // No copy: the cast throws InvalidCastException unless the data is itself an
                // XmlSequence, for example a node wrapped above. From then on the wrapper and the
                // caller share one object.
                this.sequence = ((ZenriNex.XmlSequence)(data));
            }
        }
        
        /// <summary>
        /// Schema and element name live on the inner sequence, so replacing that sequence through
        /// ImportData also replaces these values.
        /// </summary>
        public override Schema Schema {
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
        /// The index is 1-based: this[1] reads element 0 of the list, and this[0] asks for element
        /// -1, which ArrayList rejects with ArgumentOutOfRangeException.
        /// </summary>
        public ApplicationHowToEntry this[int index] {
            get {
                // Wraps the stored node without copying, so setting a property on the returned
                // entry changes the node held in this sequence.
                ApplicationHowToEntry fmc = new ApplicationHowToEntry((((System.Collections.ArrayList)(this.sequence))[index - 1] as ZenriNex.IDataSource), false);
                return fmc;
            }
            set {
                // Marks the incoming entry Changed before it stores that entry's exported node in
                // place of the old one.
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                ((System.Collections.ArrayList)(this.sequence))[index - 1] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Stamps the entry New, then appends its exported node. The status is written into the
        /// node itself, so it travels with the node.
        /// </summary>
        public void Add(ApplicationHowToEntry item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Looks up a node by field name and value through XmlSequence.Find. No match gives null. A
        /// match is wrapped without copying, so edits reach the stored node.
        /// </summary>
        public ApplicationHowToEntry Find(ApplicationHowToEntry.BaseField field, object val) {
            ZenriNex.IDataSourceNode r = (this.sequence.Find(((string)(field)), val) as ZenriNex.IDataSourceNode);
            if ((r == null)) {
                return null;
            }
            else {
                return new ApplicationHowToEntry(r, false);
            }
        }
        
        /// <summary>
        /// Unlike the indexer, the position goes straight to ArrayList.Insert, so 0 places the item
        /// before the first element.
        /// </summary>
        public void Insert(int position, ApplicationHowToEntry item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            ((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// Writes Deleted into the item's data and then asks the sequence to remove that item's
        /// exported node.
        /// </summary>
        public void Remove(ApplicationHowToEntry item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        /// <summary>
        /// Returns the position reported by the inner sequence for the entry's exported node.
        /// </summary>
        public int IndexOf(ApplicationHowToEntry item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Collects one partial entry for each item whose status is not NotChanged. Each partial
        /// entry holds only the fields named in that item's changed-field table.
        /// </summary>
        public ApplicationHowToEntrySequence GetChanges() {
            ApplicationHowToEntrySequence seq = new ApplicationHowToEntrySequence();
            seq.ChangesOnly = true;
            IEnumerator enumerator2 = this.sequence.GetEnumerator();
            while (enumerator2.MoveNext()) {
                IDataSourceNode ds = ((IDataSourceNode)(enumerator2.Current));
                // The one-argument constructor copies the node, so building the partial entry does
                // not touch the stored item.
                ApplicationHowToEntry T = new ApplicationHowToEntry(ds);
                // Items with no "___ChangeStatus" entry read as NotChanged and are skipped.
                if ((T.ChangeStatus != ZenriNex.ChangeStatus.NotChanged)) {
                    // Add stamps the partial entry New, so every entry in the result reads New
                    // whatever status its source item had.
                    seq.Add(T.GetChanges());
                }
            }
            return seq;
        }
    }
    
    /// <summary>
    /// One how-to entry record. Field values, its change status and its changed-field table all sit
    /// in a single XmlInfoSet, which is held in the base class's storage.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHowToEntry")]
    public class ApplicationHowToEntry : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationHowToEntry {
        
        /// <summary>
        /// Key under which ChangedField keeps a Hashtable of altered field names inside storage. It
        /// is also passed to the info set's ImportData when data is copied in.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Set to true only on entries returned by GetChanges.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// Assigned only by the constructor that takes an application repository.
        /// </summary>
        private IQueryEngineHost host;
        
        /// <summary>
        /// Names of the fields that had non-null data when ImportData last ran. Property setters do
        /// not add to it.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        
        /// <summary>
        /// Creates empty storage and binds it to the host's schema for "ApplicationHowToEntry".
        /// Storage must exist first because Schema and SchemaElementName write into it.
        /// </summary>
        public ApplicationHowToEntry(IApplicationRepository app) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationHowToEntry";
            this.App = app;
        }
        
        /// <summary>
        /// GetChanges uses this constructor to make an empty entry with the same schema and complex
        /// type as its source.
        /// </summary>
        public ApplicationHowToEntry(Schema schema, Schema.ComplexType ctype) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        public ApplicationHowToEntry() {
        }
        
        public ApplicationHowToEntry(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// Storage is created before ImportData because ImportData reads this.Schema. Schema and
        /// element name come from the source only after the import, so in copy mode the copied info
        /// set gets them through these two later assignments.
        /// </summary>
        public ApplicationHowToEntry(IDataSource source, bool copy) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Returns a new entry that holds only the fields recorded in the changed-field table. For
        /// example, after setting Name and ID, the result holds just Name and ID.
        /// </summary>
        public ApplicationHowToEntry GetChanges() {
            ApplicationHowToEntry T = new ApplicationHowToEntry(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            T.ChangesOnly = true;
            // An unchanged entry gives back the empty entry, flagged ChangesOnly.
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.NotChanged)) {
                return T;
            }
            // The entry may be flagged with no table present, for example when only ChangeStatus
            // was set. Then the result is empty too.
            if (this.storage.Contains("___ChangedFields")) {
                System.Collections.Hashtable h = ((System.Collections.Hashtable)(this.storage["___ChangedFields"]));
                System.Collections.IEnumerator enumerator3 = h.Keys.GetEnumerator();
                while (enumerator3.MoveNext()) {
                    string f = ((string)(enumerator3.Current));
                    // Copies each changed field's current value. The status and the table itself
                    // are not copied unless they appear in the table as keys.
                    T.storage[f] = this.storage[f];
                }
                return T;
            }
            else {
                return T;
            }
        }
        
        /// <summary>
        /// A missing "___ChangeStatus" key reads as NotChanged. The setter writes the key straight
        /// into storage and does not touch the changed-field table.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if ((!(this.storage.Contains("___ChangeStatus")))) {
                    return ZenriNex.ChangeStatus.NotChanged;
                }
                else {
                    return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));
                }
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        /// <summary>
        /// Converts the field descriptor to its name and checks initializedFields.
        /// </summary>
        public bool IsPresent(ApplicationHowToEntry.BaseField field) {
            return this.IsPresent(((string)(field)));
        }
        
        /// <summary>
        /// Reports true only for fields that had data at import. A value later set through a
        /// property still reads false.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Looks up the "ApplicationHowToEntry" element in the host's schema each time it is
        /// called. The result is not cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationHowToEntry");
        }
        
        /// <summary>
        /// Same lookup as GetCType, followed by a search for the named field.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationHowToEntry").FindField(fieldName);
        }
        
        /// <summary>
        /// Accepts only a single node. It either copies that node into fresh storage or adopts it,
        /// and then records which of the schema's fields carry data.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            // A sequence or any other non-node source throws InvalidCastException.
            if ((!(data is IDataSourceNode))) {
                throw new System.InvalidCastException();
            }
            else {
                if (copyData) {
                    ZenriNex.XmlInfoSet info = new ZenriNex.XmlInfoSet();
                    info.Schema = this.Schema;
                    info.SchemaElementName = this.SchemaElementName;
                    // The copy uses this entry's current schema and element name and passes the
                    // changed-field key to the info set's import.
                    info.ImportData((data as IDataSourceNode), ApplicationHowToEntry.ChangedFieldsID);
                    this.storage = info;
                }
                else {
                    // Adopts the caller's object as storage, so later writes reach the source. The
                    // cast throws unless the node is an XmlInfoSet.
                    this.storage = ((ZenriNex.XmlInfoSet)(data));
                }
                // Walks the fields of the source's own schema element, not this entry's. The
                // source must therefore also provide a schema.
                System.Collections.IEnumerator enumerator2 = ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values.GetEnumerator();
                while (enumerator2.MoveNext()) {
                    Schema.ElementField field = ((Schema.ElementField)(enumerator2.Current));
                    // Marks a field present when the source returns non-null child data for it.
                    // The marks add to any earlier ones and none are removed.
                    if ((data.GetChildData(field.Name) != null)) {
                        this.initializedFields[field.Name] = true;
                    }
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
        /// Called by every property setter. It marks the entry Changed and adds the field name to
        /// the changed-field table, which GetChanges later reads.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
            // Storage may return DBNull or null for a missing slot. Either one causes a new
            // Hashtable to be created before first use.
            if (((this.storage[ApplicationHowToEntry.ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ApplicationHowToEntry.ChangedFieldsID] == null))) {
                this.storage[ApplicationHowToEntry.ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable h = ((System.Collections.Hashtable)(this.storage[ApplicationHowToEntry.ChangedFieldsID]));
            // Setting the same field twice keeps a single key, so the changed-field list holds no
            // duplicates.
            h[fieldName] = true;
        }
        
        /// <summary>
        /// Builds a new services object around the repository's host on each call.
        /// </summary>
        public ApplicationHowToEntryTypeServices Services(IApplicationRepository app) {
            return new ApplicationHowToEntryTypeServices(app.Host);
        }
        
        /// <summary>
        /// A missing, null or DBNull value reads as an empty string. The getter does not
        /// distinguish between an unset field and an empty one.
        /// </summary>
        public string ShortName {
            get {
                object hrc = this.storage["ShortName"];
                if (((hrc == null) 
                            || (hrc == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(hrc));
                }
            }
            set {
                // Stores the value even when it is null, then records ShortName as changed. Name,
                // Description, _CreatedBy, _ModifiedBy and ID below follow the same pattern.
                this.storage["ShortName"] = value;
                this.ChangedField("ShortName");
            }
        }
        
        public string Name {
            get {
                object hrc = this.storage["Name"];
                if (((hrc == null) 
                            || (hrc == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(hrc));
                }
            }
            set {
                this.storage["Name"] = value;
                this.ChangedField("Name");
            }
        }
        
        public string Description {
            get {
                object hrc = this.storage["Description"];
                if (((hrc == null) 
                            || (hrc == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(hrc));
                }
            }
            set {
                this.storage["Description"] = value;
                this.ChangedField("Description");
            }
        }
        
        /// <summary>
        /// Child list of stage records kept inside this entry's storage. It reads as null when
        /// absent.
        /// </summary>
        public ApplicationHowToEntryStageSequence Stage {
            get {
                object hrc = this.storage["Stage"];
                if (((hrc == null) 
                            || (hrc == System.DBNull.Value))) {
                    return null;
                }
                else {
                    // Wraps the stored data without copying, so edits to the returned sequence
                    // change this entry's stored data. Those edits do not call ChangedField here.
                    return new ApplicationHowToEntryStageSequence((hrc as IDataSource), false);
                }
            }
            set {
                // A null value clears the slot; otherwise the sequence's exported data is stored.
                // Either way Stage is recorded as changed.
                this.storage["Stage"] = ((value == null) ? null : ((ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Stage");
            }
        }
        
        /// <summary>
        /// Reads 0 when unset, so an unset position and a position of 0 look the same.
        /// </summary>
        public double _Position {
            get {
                object hrc = this.storage["_Position"];
                if (((hrc == null) 
                            || (hrc == System.DBNull.Value))) {
                    return 0;
                }
                else {
                    // Unboxing requires the stored value to be a boxed double; an int or other
                    // type stored here throws InvalidCastException.
                    return ((double)(hrc));
                }
            }
            set {
                this.storage["_Position"] = value;
                this.ChangedField("_Position");
            }
        }
        
        public string _CreatedBy {
            get {
                object hrc = this.storage["_CreatedBy"];
                if (((hrc == null) 
                            || (hrc == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(hrc));
                }
            }
            set {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        
        /// <summary>
        /// An unset date reads as Radeo.Utilities.Utility.NullDate instead of throwing.
        /// _ModifiedDate does the same.
        /// </summary>
        public System.DateTime _CreatedDate {
            get {
                object hrc = this.storage["_CreatedDate"];
                if (((hrc == null) 
                            || (hrc == System.DBNull.Value))) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                else {
                    return ((System.DateTime)(hrc));
                }
            }
            set {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        
        public string _ModifiedBy {
            get {
                object hrc = this.storage["_ModifiedBy"];
                if (((hrc == null) 
                            || (hrc == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(hrc));
                }
            }
            set {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        
        public System.DateTime _ModifiedDate {
            get {
                object hrc = this.storage["_ModifiedDate"];
                if (((hrc == null) 
                            || (hrc == System.DBNull.Value))) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                else {
                    return ((System.DateTime)(hrc));
                }
            }
            set {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        
        /// <summary>
        /// Stored and read as a plain string; like the other text fields, null reads back as "".
        /// </summary>
        public string ID {
            get {
                object hrc = this.storage["ID"];
                if (((hrc == null) 
                            || (hrc == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(hrc));
                }
            }
            set {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        /// <summary>
        /// Explicit interface path that hands the data to the base class's one-argument ImportData.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            base.ImportData(data);
        }
        
        /// <summary>
        /// Query details that accumulate typed field references for this record type.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            
            /// <summary>
            /// Appends one field reference carrying the given aggregate type to Fields. For
            /// example, if Fields holds two references, it holds three after this call.
            /// </summary>
            public void AddField(ApplicationHowToEntry.BaseField field, ZenriNex.AggregateType aggType) {
                // A null Fields array starts from an empty list. Otherwise the existing references
                // are copied into a new list.
                System.Collections.Generic.List < FieldReference > fields = ((this.Fields == null) 
                            ? new System.Collections.Generic.List < FieldReference >( ) : new System.Collections.Generic.List < FieldReference >((this.Fields as System.Collections.Generic.IEnumerable < FieldReference >)));
                ZenriNex.FieldReference newField = new ZenriNex.FieldReference(((string)(field)));
                newField.AggregateType = aggType;
                fields.Add(newField);
                // Replaces Fields with a new array instead of growing the old one in place.
                this.Fields = fields.ToArray();
            }
        }
        
        /// <summary>
        /// Carries a field name. Its implicit string conversion lets Sort, Find, IsPresent and
        /// AddField take typed field objects and work with names.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class BaseField {
            
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            /// <summary>
            /// Converting a null BaseField throws NullReferenceException because the operator reads
            /// bf.field.
            /// </summary>
            public static implicit operator string(BaseField bf) {
                return bf.field;
            }
        }
        
        /// <summary>
        /// Each field has its own BaseField subclass, so the static Fields members below are
        /// distinct types that all convert to their names.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class ShortNameField : BaseField {
            
            public ShortNameField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class NameField : BaseField {
            
            public NameField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class DescriptionField : BaseField {
            
            public DescriptionField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class StageField : BaseField {
            
            public StageField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class _PositionField : BaseField {
            
            public _PositionField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField {
            
            public _CreatedByField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField {
            
            public _CreatedDateField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField {
            
            public _ModifiedByField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField {
            
            public _ModifiedDateField(string a) : 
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
        /// Holds the text of one filter condition, built by the Pred helpers.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Predicate {
            
            public string Text;
        }
        
        /// <summary>
        /// Builds equality conditions of the form name, " =", value. Text values are wrapped in
        /// double quotes. A null string argument throws NullReferenceException at val.ToString().
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Pred {
            
            public static ApplicationHowToEntry.Predicate ShortName(string val) {
                string delim = "\"";
                ApplicationHowToEntry.Predicate pred = new ApplicationHowToEntry.Predicate();
                // For example, ShortName("abc") gives the text ShortName ="abc", with the quotes
                // included and no space after the equals sign.
                pred.Text = ("ShortName =" + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static ApplicationHowToEntry.Predicate Name(string val) {
                string delim = "\"";
                ApplicationHowToEntry.Predicate pred = new ApplicationHowToEntry.Predicate();
                pred.Text = ("Name =" + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static ApplicationHowToEntry.Predicate Description(string val) {
                string delim = "\"";
                ApplicationHowToEntry.Predicate pred = new ApplicationHowToEntry.Predicate();
                pred.Text = ("Description =" + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static ApplicationHowToEntry.Predicate _Position(double val) {
                // Numbers are not quoted. Applied to 2.5, the helper produces the text _Position
                // =2.5, and ToString uses the current culture, so some cultures write 2,5.
                string delim = "";
                ApplicationHowToEntry.Predicate pred = new ApplicationHowToEntry.Predicate();
                pred.Text = ("_Position =" + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static ApplicationHowToEntry.Predicate _CreatedBy(string val) {
                string delim = "\"";
                ApplicationHowToEntry.Predicate pred = new ApplicationHowToEntry.Predicate();
                pred.Text = ("_CreatedBy =" + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static ApplicationHowToEntry.Predicate _CreatedDate(System.DateTime val) {
                // Dates are quoted and formatted by DateTime.ToString with the current culture, so
                // the text changes with regional settings.
                string delim = "\"";
                ApplicationHowToEntry.Predicate pred = new ApplicationHowToEntry.Predicate();
                pred.Text = ("_CreatedDate =" + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static ApplicationHowToEntry.Predicate _ModifiedBy(string val) {
                string delim = "\"";
                ApplicationHowToEntry.Predicate pred = new ApplicationHowToEntry.Predicate();
                pred.Text = ("_ModifiedBy =" + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static ApplicationHowToEntry.Predicate _ModifiedDate(System.DateTime val) {
                string delim = "\"";
                ApplicationHowToEntry.Predicate pred = new ApplicationHowToEntry.Predicate();
                pred.Text = ("_ModifiedDate =" + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static ApplicationHowToEntry.Predicate ID(string val) {
                string delim = "\"";
                ApplicationHowToEntry.Predicate pred = new ApplicationHowToEntry.Predicate();
                pred.Text = ("ID =" + (delim + (val.ToString() + delim)));
                return pred;
            }
        }
        
        /// <summary>
        /// Shared descriptors, one per field, each holding the name used in storage and in queries,
        /// e.g. Fields.Name converts to "Name".
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Fields {
            
            public static ApplicationHowToEntry.ShortNameField ShortName = new ApplicationHowToEntry.ShortNameField("ShortName");
            
            public static ApplicationHowToEntry.NameField Name = new ApplicationHowToEntry.NameField("Name");
            
            public static ApplicationHowToEntry.DescriptionField Description = new ApplicationHowToEntry.DescriptionField("Description");
            
            public static ApplicationHowToEntry.StageField Stage = new ApplicationHowToEntry.StageField("Stage");
            
            public static ApplicationHowToEntry._PositionField _Position = new ApplicationHowToEntry._PositionField("_Position");
            
            public static ApplicationHowToEntry._CreatedByField _CreatedBy = new ApplicationHowToEntry._CreatedByField("_CreatedBy");
            
            public static ApplicationHowToEntry._CreatedDateField _CreatedDate = new ApplicationHowToEntry._CreatedDateField("_CreatedDate");
            
            public static ApplicationHowToEntry._ModifiedByField _ModifiedBy = new ApplicationHowToEntry._ModifiedByField("_ModifiedBy");
            
            public static ApplicationHowToEntry._ModifiedDateField _ModifiedDate = new ApplicationHowToEntry._ModifiedDateField("_ModifiedDate");
            
            public static ApplicationHowToEntry.IDField ID = new ApplicationHowToEntry.IDField("ID");
        }
    }
    
    /// <summary>
    /// Holds a query host for tutorial group operations. Instance builds a new object on each call
    /// instead of sharing one.
    /// </summary>
    [CeliumGeneratedAttribute()]
    public class ApplicationTutorialGroupTypeServices {
        
        private IQueryEngineHost host;
        
        public static ApplicationTutorialGroupTypeServices Instance(AppObjects app) {
            return new ApplicationTutorialGroupTypeServices(app.Host);
        }
        
        public ApplicationTutorialGroupTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
    
    /// <summary>
    /// Typed list of tutorial groups. It works like the how-to entry sequence above: the indexer is
    /// 1-based, Add and Insert stamp items New, Remove stamps Deleted, and copy set to false shares
    /// storage.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationTutorialGroup")]
    public class ApplicationTutorialGroupSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        private XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or empty array gives null, not an empty sequence.
        /// </summary>
        public static implicit operator ApplicationTutorialGroupSequence(System.Array arr) {
            if (((arr == null) 
                        || (arr.Length == 0))) {
                return null;
            }
            else {
                ApplicationTutorialGroupSequence ar = new ApplicationTutorialGroupSequence();
                ar.AddArray(arr);
                return ar;
            }
        }
        
        public override XmlSequence GetSequence() {
            return sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(ApplicationTutorialGroup);
        }
        
        /// <summary>
        /// Binds the empty sequence to the host schema under "ApplicationTutorialGroup"; the inner
        /// sequence must exist first because these setters forward to it.
        /// </summary>
        public ApplicationTutorialGroupSequence(ZenriNex.IApplicationRepository app) {
            this.sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationTutorialGroup";
        }
        
        /// <summary>
        /// Leaves the schema unset; GetChanges uses this constructor for its result.
        /// </summary>
        public ApplicationTutorialGroupSequence() {
            this.sequence = new ZenriNex.XmlSequence();
        }
        
        public ApplicationTutorialGroupSequence(IDataSourceSequence seq) {
            this.sequence = new ZenriNex.XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public ApplicationTutorialGroupSequence(IDataSource source) : 
                this(source, true) {
        }
        
        public ApplicationTutorialGroupSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, ApplicationTutorialGroup.BaseField field) {
            this.Sort(
                        new object[] {
                                ascDesc,
                                ((string)(field))});
        }
        
        public int Count {
            get {
                return ((System.Collections.ArrayList)(this.sequence)).Count;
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
        /// A single node is wrapped in a one-item sequence. Copy mode imports into a fresh
        /// XmlSequence and throws InvalidCastException for a non-sequence. No-copy mode casts to
        /// XmlSequence and shares the object.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            if ((data is IDataSourceNode)) {
                data = new ZenriNex.XmlSequence(false, new IDataSourceNode[] {
                            ((IDataSourceNode)(data))});
            }
            if (copy) {
                if ((data is IDataSourceSequence)) {
                    ZenriNex.XmlSequence ml = new ZenriNex.XmlSequence(false);
                    ml.ImportData((data as IDataSourceSequence));
                    this.sequence = ml;
                }
                else {
                    throw new System.InvalidCastException();
                }
            }
            else {
                this.sequence = ((ZenriNex.XmlSequence)(data));
            }
        }
        
        public override Schema Schema {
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
        /// The index is 1-based: this[1] maps to list element 0.
        /// </summary>
        public ApplicationTutorialGroup this[int index] {
            get {
                // Wraps the stored node without copying, so edits reach this sequence's data.
                ApplicationTutorialGroup fmc = new ApplicationTutorialGroup((((System.Collections.ArrayList)(this.sequence))[index - 1] as ZenriNex.IDataSource), false);
                return fmc;
            }
            set {
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                ((System.Collections.ArrayList)(this.sequence))[index - 1] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Writes New into the item's data before appending its exported node.
        /// </summary>
        public void Add(ApplicationTutorialGroup item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        public ApplicationTutorialGroup Find(ApplicationTutorialGroup.BaseField field, object val) {
            ZenriNex.IDataSourceNode r = (this.sequence.Find(((string)(field)), val) as ZenriNex.IDataSourceNode);
            if ((r == null)) {
                return null;
            }
            else {
                return new ApplicationTutorialGroup(r, false);
            }
        }
        
        public void Insert(int position, ApplicationTutorialGroup item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            ((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// Marks the item Deleted before asking the inner sequence to remove its node.
        /// </summary>
        public void Remove(ApplicationTutorialGroup item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(ApplicationTutorialGroup item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Builds a sequence of partial groups, one for each item whose status is not NotChanged.
        /// </summary>
        public ApplicationTutorialGroupSequence GetChanges() {
            ApplicationTutorialGroupSequence seq = new ApplicationTutorialGroupSequence();
            seq.ChangesOnly = true;
            IEnumerator enumerator2 = this.sequence.GetEnumerator();
            while (enumerator2.MoveNext()) {
                IDataSourceNode ds = ((IDataSourceNode)(enumerator2.Current));
                // The one-argument constructor copies the node before its change status is read.
                ApplicationTutorialGroup T = new ApplicationTutorialGroup(ds);
                if ((T.ChangeStatus != ZenriNex.ChangeStatus.NotChanged)) {
                    // Add restamps each partial group New, so the result does not keep the
                    // source's Changed or Deleted status.
                    seq.Add(T.GetChanges());
                }
            }
            return seq;
        }
    }
}
