/*
 * Wraps schema-bound XML data in typed objects. _TestTest2Tags is one record whose string and date
 * properties read and write keyed values in an XmlInfoSet, and the two sequence classes hold lists
 * of records in an XmlSequence. Every property setter records its field name in a hashtable kept
 * inside the same storage and marks the record Changed, while sequence Add, Insert, indexer set
 * and Remove stamp New, Changed or Deleted, so GetChanges on a record or a sequence can build a
 * copy holding only altered fields. Import either copies the source or adopts it as the store, in
 * which case the wrapper and the caller share one underlying object. Nested field-name objects,
 * predicate builders and a query request helper turn field names into sort, find and query inputs.
 */
namespace BribeNia.AlleRix.Schema {
    using System.Xml.Serialization;
    using ZenriNex;
    using System;
    
    
    /// <summary>
    ///Sequence
    ///</summary>
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_TestTest2Tags")]
    public class _TestTest2TagsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        /// <summary>
        /// underlying sequence
        /// </summary>
        private XmlSequence sequence;
        
        // any array of object can be converted into _Sequence
        public static implicit operator _TestTest2TagsSequence(System.Array arr) {
            // A null or empty array yields null rather than an empty sequence, so code converting
            // an array must check for null before using Count or the indexer.
            if ((arr == null) || (arr.Length == 0)) {
                return null;
            }
            // The parameterless constructor assigns no schema or element name, so a converted
            // sequence has none until Schema and SchemaElementName are set.
            _TestTest2TagsSequence seq = new _TestTest2TagsSequence();
            seq.AddArray(arr);
            return seq;
        }
        
        /// <summary>
        /// get reference to underlying implementation of sequence
        /// </summary>
        public override XmlSequence GetSequence() {
            return sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(_TestTest2Tags);
        }
        
        /// <summary>
        /// GetChanges sets this to true on the sequence it returns.
        /// </summary>
        public bool ChangesOnly = false;
        
        /// <summary>
        /// Construct sequence
        /// </summary>
        public _TestTest2TagsSequence(IApplicationRepository app) {
            // The sequence must exist before Schema and SchemaElementName are assigned, because
            // both properties forward to it and would throw NullReferenceException on a null
            // sequence.
            sequence = new XmlSequence();
            IQueryEngineHost host1 = app.Host;
            this.Schema = host1.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "_TestTest2Tags";
        }
        
        /// <summary>
        /// Construct sequence
        /// </summary>
        public _TestTest2TagsSequence() {
            this.sequence = new XmlSequence();
        }
        
        /// <summary>
        /// Construct sequence by wrapping one
        /// </summary>
        public _TestTest2TagsSequence(IDataSourceSequence seq) {
            // The argument is cast to ICollection, so a sequence object that does not implement it
            // throws InvalidCastException here.
            this.sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        /// <summary>
        /// import data into the object by copying it
        /// </summary>
        public _TestTest2TagsSequence(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// import input data tree
        /// </summary>
        /// <param name="source"></param>
        /// <param name="copy"></param>
        public _TestTest2TagsSequence(IDataSource source, bool copy) {
            // The sequence field stays null until ImportData assigns it; the single-argument
            // constructor chains here with copy set to true.
            ImportData(source, copy);
        }
        
        /// <summary>
        /// Sort
        /// </summary>
        /// <param name="ascDesc"></param>
        /// <param name="field"></param>
        public void Sort(bool ascDesc, _TestTest2Tags.BaseField field) {
            // The base sort receives a two-element array: the direction flag first, then the field
            // name obtained through BaseField's implicit string conversion. A null field throws
            // NullReferenceException inside that conversion.
            object[] parameters = new object[2];
            parameters[0] = ascDesc;
            parameters[1] = ((string)(field));
            base.Sort(parameters);
        }
        
        /// <summary>
        /// Count of items in the sequene
        /// </summary>
        public int Count {
            get {
                // The count is read through the ArrayList view of the sequence, the same view the
                // indexer and Insert use.
                return ((System.Collections.ArrayList)(this.sequence)).Count;
            }
        }
        
        /// <summary>
        /// Both ExportData forms return the live sequence object itself, so changes made through
        /// the result show up in this wrapper and the reverse.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        
        /// <summary>
        /// Export internal data structure into an Saxda node
        /// </summary>
        public override IDataSourceSequence ExportData() {
            return this.sequence;
        }
        
        /// <summary>
        /// import input data tree
        /// </summary>
        /// <param name="data"></param>
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// import input data tree
        /// </summary>
        /// <param name="data"></param>
        /// <param name="copy"></param>
        public void ImportData(IDataSource data, bool copy) {
            XmlSequence seq;
            // A lone node is first wrapped in a one-element XmlSequence so the rest of the method
            // treats nodes and sequences alike.
            if ((data as IDataSourceNode) != null) {
                object[] data1 = new object[1];
                data1[0] = data;
                data = new XmlSequence(false, data1);
            }
            // Copying builds a fresh XmlSequence from the input, which must then be a sequence;
            // null input fails this check with InvalidCastException.
            if (copy) {
                if ((data as IDataSourceSequence) == null) {
                    throw new System.InvalidCastException();
                }
                seq = new XmlSequence(false);
                seq.ImportData(data as IDataSourceSequence);
                this.sequence = seq;
            }
            else {
                // Without copying, the input becomes the backing store, so this wrapper and the
                // caller share it. Input that is not an XmlSequence throws InvalidCastException,
                // while null input leaves the sequence null and later property access throws.
                this.sequence = ((XmlSequence)(data));
            }
        }
        
        /// <summary>
        /// get reference to underlying Schema class
        /// </summary>
        public override ZenriNex.Schema Schema {
            // Schema and element name live on the underlying sequence, so replacing it through
            // ImportData also replaces them.
            get {
                return this.sequence.Schema;
            }
            set {
                this.sequence.Schema = value;
            }
        }
        
        /// <summary>
        /// access underlying schema element name
        /// </summary>
        public override string SchemaElementName {
            get {
                return this.sequence.SchemaElementName;
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// subscript
        /// </summary>
        public _TestTest2Tags this[int index] {
            get {
                // Indexing is one-based: this[1] reads list slot 0. The element is wrapped without
                // copying, so it must be an XmlInfoSet, setters on the returned record write into
                // the stored element, and each read builds a new wrapper around the same data.
                _TestTest2Tags item1 = new _TestTest2Tags((((System.Collections.ArrayList)(this.sequence))[(index - 1)] as IDataSource), false);
                return item1;
            }
            set {
                // Same one-based rule as the getter: this[2] = x marks x Changed and writes its
                // exported data into list slot 1.
                value.ChangeStatus = ChangeStatus.Changed;
                ((System.Collections.ArrayList)(this.sequence))[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Add a new item to the sequence
        /// </summary>
        public void Add(_TestTest2Tags item) {
            // Every added record is stamped New, overwriting whatever status it had before.
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Find a node by a certain field
        /// </summary>
        /// <param name="field"></param>
        /// <param name="val"></param>
        public _TestTest2Tags Find(_TestTest2Tags.BaseField field, object val) {
            // Lookup goes by the field's name string; no match, or a match that is not a node,
            // gives null. A found node is wrapped without copying, so edits through the result
            // change the stored element.
            IDataSourceNode r = (this.sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((r == null)) {
                return null;
            }
            return new _TestTest2Tags(r, false);
        }
        
        /// <summary>
        /// Insert a new item to the sequence
        /// </summary>
        public void Insert(int position, _TestTest2Tags item) {
            // Unlike the indexer, position goes straight to ArrayList.Insert and is zero-based:
            // Insert(0, x) puts x first, where this[1] then reads it.
            item.ChangeStatus = ChangeStatus.New;
            ((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
        }
        
        public void Remove(_TestTest2Tags item) {
            // Removal matches whatever XmlSequence.Remove treats as equal to the item's exported
            // data; the Deleted stamp is set on the record either way, even if nothing is removed.
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(_TestTest2Tags item) {
            // The position comes straight from XmlSequence.IndexOf, without the one-based shift
            // the indexer applies.
            return this.sequence.IndexOf(item.ExportData());
        }
        
        public _TestTest2TagsSequence GetChanges() {
            // The result is a new sequence with no schema set, flagged ChangesOnly.
            _TestTest2TagsSequence resultsSeq = new _TestTest2TagsSequence();
            resultsSeq.ChangesOnly = true;
            foreach (IDataSourceNode seqnode in this.sequence) {
                // Each element must be an IDataSourceNode or the foreach cast throws, and it is
                // copied, so reading its status leaves the stored element untouched. Elements
                // whose status is Null are skipped; the rest contribute only their changed fields.
                _TestTest2Tags item1 = new _TestTest2Tags(seqnode);
                if ((item1.ChangeStatus != ChangeStatus.Null)) {
                    resultsSeq.Add(item1.GetChanges());
                }
            }
            return resultsSeq;
        }
    }
    
    /// <summary>
    /// schema element
    /// </summary>
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_TestTest2Tags")]
    public class _TestTest2Tags : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.I_TestTest2Tags {
        
        /// <summary>
        /// special field that lists all changed fields for this element
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// GetChanges sets this to true on the record it returns.
        /// </summary>
        public bool ChangesOnly = false;
        
        /// <summary>
        /// If node was created by the app server, this will hold its app host so that service methods will behavb correctly
        /// </summary>
        private IQueryEngineHost host = null;
        
        /// <summary>
        /// this collection contains one entry for every fie;d that was
        /// imported from an input data source;  The key will be the name of the field
        /// In other words, this field indicates the valie was initialized on input
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        /// <summary>
        /// construct
        /// </summary>
        public _TestTest2Tags(IApplicationRepository app) {
            // Storage is created first because Schema and SchemaElementName forward to it. The
            // host is kept in the host field and the repository in App.
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "_TestTest2Tags";
            this.App = app;
        }
        
        /// <summary>
        /// construct
        /// </summary>
        public _TestTest2Tags(Schema schema, Schema.ComplexType ctype) {
            // The element name is taken from the complex type; GetChanges uses this constructor to
            // build an empty record of the same element.
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// construct
        /// </summary>
        public _TestTest2Tags() {
        }
        
        /// <summary>
        /// import input data tree
        /// </summary>
        /// <param name="source"></param>
        public _TestTest2Tags(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// import input data tree
        /// </summary>
        /// <param name="source"></param>
        /// <param name="copy"></param>
        public _TestTest2Tags(IDataSource source, bool copy) {
            // Storage must exist before ImportData, since a copying import reads Schema and
            // SchemaElementName from it before either is set here. Both are then taken from the
            // source, which must implement IProvidesSchema or the cast throws
            // InvalidCastException.
            storage = new XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Get a _TestTest2Tags object b`uilt by all the changed fields found in this
        /// </summary>
        public _TestTest2Tags GetChanges() {
            // Builds an empty record of the same schema element, so Schema must not be null when
            // this is called.
            _TestTest2Tags r = new _TestTest2Tags(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            r.ChangesOnly = true;
            // A record with no status yields the empty record.
            if (ChangeStatus == ChangeStatus.Null) {
                return r;
            }
            // Only names listed in the changed-fields hashtable are copied. Example: after Tag and
            // Notes are set, the result's storage holds just Tag and Notes; neither the list nor
            // the status key is copied, so the result's ChangeStatus reads Null. A record stamped
            // New or Deleted whose setters were never called has no list and yields an empty
            // record.
            if (storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
                foreach (string fldname in changedFields.Keys) {
                    r.storage[fldname] = storage[fldname];
                }
                return r;
            }
            return r;
        }
        
        public ChangeStatus ChangeStatus {
            get {
                // The status lives in storage under its own key, so any wrapper sharing the same
                // storage sees the same status. A missing key reads as Null.
                if (!storage.Contains("___ChangeStatus")) {
                    return ChangeStatus.Null;
                }
                return ((ChangeStatus)(storage["___ChangeStatus"]));
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        /// <summary>
        /// Check if a field is initialized
        /// </summary>
        /// <param name="field"></param>
        public bool IsPresent(BaseField @field) {
            // Converts the field object to its name and defers to the string overload.
            return this.IsPresent(((string)(@field)));
        }
        
        public bool IsPresent(string fieldName) {
            // True only for fields found in an imported source; setting a property later does not
            // add the name, so a value assigned after construction still reads as not present.
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// get complex type def object
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) {
            // Both static lookups go through app.Host and find the schema by its fixed namespace
            // identifier on every call.
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("_TestTest2Tags");
        }
        
        /// <summary>
        /// will work only inside appserver
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("_TestTest2Tags").FindField(fieldName);
        }
        
        /// <summary>
        /// initialize node
        /// </summary>
        /// <param name="data"></param>
        /// <param name="copyData"></param>
        public override void ImportData(IDataSource data, bool copyData) {
            XmlInfoSet newStgExp;
            Schema.ElementField field;
            // Anything other than a node, including null, is rejected with InvalidCastException.
            if ((data as IDataSourceNode) == null) {
                throw new System.InvalidCastException();
            }
            if (copyData) {
                // A copying import builds a new XmlInfoSet carrying this record's current schema
                // and element name and passes the changed-fields key along to its ImportData.
                newStgExp = new XmlInfoSet();
                newStgExp.Schema = this.Schema;
                newStgExp.SchemaElementName = this.SchemaElementName;
                newStgExp.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = newStgExp;
                // assume input is an XmlInfoSet and just take the underlying data storage directly!!
            }
            else {
                // Without copying, the source itself becomes the storage, so it must be an
                // XmlInfoSet, and later setters write straight into the caller's data.
                storage = ((XmlInfoSet)(data));
            }
            // walkg the dataInSrc to see which fields are present
            foreach (Schema.ElementField field_loopVariable in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                field = field_loopVariable;
                // Fields are enumerated from the source's schema element, not this record's, and a
                // field counts as present when the source returns non-null child data for it.
                // Entries are only ever added, so importing twice keeps names from both imports.
                if ((data.GetChildData(field.Name) != null)) {
                    this.initializedFields[field.Name] = true;
                }
            }
        }
        
        /// <summary>
        /// get reference to underlying Schema class
        /// </summary>
        public override ZenriNex.Schema Schema {
            get {
                // Schema and element name are kept on the storage, so replacing storage in
                // ImportData also replaces them.
                return this.storage.Schema;
            }
            set {
                this.storage.Schema = value;
            }
        }
        
        /// <summary>
        /// access underlying schema element name
        /// </summary>
        public override string SchemaElementName {
            get {
                return this.storage.SchemaElementName;
            }
            set {
                this.storage.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// make note that a change was made to the data
        /// </summary>
        public override void ChangedField(string fieldName) {
            // Every property setter calls this after writing its value.
            this.ChangeStatus = ChangeStatus.Changed;
            // The changed-field hashtable is kept in storage under the ___ChangedFields key and
            // created on first use when that entry is null or DBNull. Example: setting Tag twice
            // leaves one key, Tag, because entries are assigned by key, not appended.
            if (((this.storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null))) {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
            changedFields[fieldName] = true;
        }
        
        /// <summary>
        /// Create type class
        /// </summary>
        public _TestTest2TagsTypeServices Services(IApplicationRepository app) {
            // Each call returns a new services object bound to app.Host.
            return new _TestTest2TagsTypeServices(app.Host);
        }
        
        public string Tag {
            get {
                // Null and DBNull both read as an empty string, so an unset Tag and an empty Tag
                // look alike here; IsPresent tells whether it came from imported data.
                object r = this.storage["Tag"];
                if (((r == null) 
                            || (r == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(r));
            }
            set {
                this.storage["Tag"] = value;
                // Setting a value always marks the record Changed and lists the field, even when
                // the new value equals the old one.
                this.ChangedField("Tag");
            }
        }
        
        public string Notes {
            get {
                object r = this.storage["Notes"];
                if (((r == null) 
                            || (r == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(r));
            }
            set {
                this.storage["Notes"] = value;
                this.ChangedField("Notes");
            }
        }
        
        public System.DateTime _ModifiedDate {
            get {
                // A missing date reads as Utility.NullDate rather than throwing; any other stored
                // value must be a DateTime or the cast throws InvalidCastException.
                object r = this.storage["_ModifiedDate"];
                if (((r == null) 
                            || (r == System.DBNull.Value))) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(r));
            }
            set {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        
        public string _ModifiedBy {
            get {
                object r = this.storage["_ModifiedBy"];
                if (((r == null) 
                            || (r == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(r));
            }
            set {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        
        public System.DateTime _CreatedDate {
            get {
                object r = this.storage["_CreatedDate"];
                if (((r == null) 
                            || (r == System.DBNull.Value))) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(r));
            }
            set {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        
        public string _CreatedBy {
            get {
                object r = this.storage["_CreatedBy"];
                if (((r == null) 
                            || (r == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(r));
            }
            set {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        
        public string ID {
            get {
                object r = this.storage["ID"];
                if (((r == null) 
                            || (r == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(r));
            }
            set {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        /// <summary>
        /// The interface import goes to BaseNode's single-argument ImportData.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }
        
        [CeliumGenerated()]
        public class QueryRequest : QuerySource.QueryRequestDetails {
            
            public void AddField(_TestTest2Tags.BaseField field, ZenriNex.AggregateType aggType) {
                // Fields is replaced with a new, longer array rather than grown in place: with two
                // references already present, the call produces a three-element array whose last
                // entry carries the given name and aggregate type. A null Fields starts from an
                // empty list.
                System.Collections.Generic.List<FieldReference> afields = ((Fields == null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(Fields));
                FieldReference fldref = new FieldReference(((string)(field)));
                fldref.AggregateType = aggType;
                afields.Add(fldref);
                Fields = afields.ToArray();
            }
        }
        
        /// <summary>
        /// Base class to hold field name
        /// 
        /// </summary>
        [CeliumGenerated()]
        public class BaseField {
            
            private string field;
            /// <summary>
            /// Holds a field name such as Tag; Sort, Find, IsPresent and QueryRequest.AddField read
            /// it through the string conversion below.
            /// </summary>
            public BaseField(string field) {
                this.field = field;
            }
            public static implicit operator string(_TestTest2Tags.BaseField bf) {
                // A null BaseField throws NullReferenceException here.
                return bf.field;
            }
        }
        
        [CeliumGenerated()]
        public class TagField : _TestTest2Tags.BaseField {
            /// <summary>
            /// Each field subclass only gives a name a field-specific type; the name itself comes
            /// from the constructor argument, supplied by the Fields class.
            /// </summary>
            public TagField(string name) : 
                    base(name) {
            }
        }
        
        [CeliumGenerated()]
        public class NotesField : _TestTest2Tags.BaseField {
            public NotesField(string name) : 
                    base(name) {
            }
        }
        
        [CeliumGenerated()]
        public class _ModifiedDateField : _TestTest2Tags.BaseField {
            public _ModifiedDateField(string name) : 
                    base(name) {
            }
        }
        
        [CeliumGenerated()]
        public class _ModifiedByField : _TestTest2Tags.BaseField {
            public _ModifiedByField(string name) : 
                    base(name) {
            }
        }
        
        [CeliumGenerated()]
        public class _CreatedDateField : _TestTest2Tags.BaseField {
            public _CreatedDateField(string name) : 
                    base(name) {
            }
        }
        
        [CeliumGenerated()]
        public class _CreatedByField : _TestTest2Tags.BaseField {
            public _CreatedByField(string name) : 
                    base(name) {
            }
        }
        
        [CeliumGenerated()]
        public class IDField : _TestTest2Tags.BaseField {
            public IDField(string name) : 
                    base(name) {
            }
        }
        
        /// <summary>
        /// class capable of producing query parameters and predicate text
        /// </summary>
        [CeliumGenerated()]
        public class Predicate {
            
            /// <summary>
            /// query predicate text
            /// </summary>
            public string Text;
        }
        
        /// <summary>
        /// class capable of producing query predicates and parameters
        /// </summary>
        [CeliumGenerated()]
        public class Pred {
            
            /// <summary>
            /// Builds text of the form Tag ="value" with no space after the equals sign: Tag("red")
            /// gives Tag ="red". A null value throws NullReferenceException at ToString.
            /// </summary>
            public static _TestTest2Tags.Predicate Tag(string val) {
                string ctxt0 = "\"";
                _TestTest2Tags.Predicate result = new _TestTest2Tags.Predicate();
                result.Text = ("Tag =" 
                            + (ctxt0 + (val.ToString() + ctxt0)));
                return result;
            }
            
            public static _TestTest2Tags.Predicate Notes(string val) {
                string ctxt0 = "\"";
                _TestTest2Tags.Predicate result = new _TestTest2Tags.Predicate();
                result.Text = ("Notes =" 
                            + (ctxt0 + (val.ToString() + ctxt0)));
                return result;
            }
            
            /// <summary>
            /// The date is formatted by DateTime.ToString with the current culture, so the
            /// predicate text changes with the thread's culture settings.
            /// </summary>
            public static _TestTest2Tags.Predicate _ModifiedDate(System.DateTime val) {
                string ctxt0 = "\"";
                _TestTest2Tags.Predicate result = new _TestTest2Tags.Predicate();
                result.Text = ("_ModifiedDate =" 
                            + (ctxt0 + (val.ToString() + ctxt0)));
                return result;
            }
            
            public static _TestTest2Tags.Predicate _ModifiedBy(string val) {
                string ctxt0 = "\"";
                _TestTest2Tags.Predicate result = new _TestTest2Tags.Predicate();
                result.Text = ("_ModifiedBy =" 
                            + (ctxt0 + (val.ToString() + ctxt0)));
                return result;
            }
            
            public static _TestTest2Tags.Predicate _CreatedDate(System.DateTime val) {
                string ctxt0 = "\"";
                _TestTest2Tags.Predicate result = new _TestTest2Tags.Predicate();
                result.Text = ("_CreatedDate =" 
                            + (ctxt0 + (val.ToString() + ctxt0)));
                return result;
            }
            
            public static _TestTest2Tags.Predicate _CreatedBy(string val) {
                string ctxt0 = "\"";
                _TestTest2Tags.Predicate result = new _TestTest2Tags.Predicate();
                result.Text = ("_CreatedBy =" 
                            + (ctxt0 + (val.ToString() + ctxt0)));
                return result;
            }
            
            public static _TestTest2Tags.Predicate ID(string val) {
                string ctxt0 = "\"";
                _TestTest2Tags.Predicate result = new _TestTest2Tags.Predicate();
                result.Text = ("ID =" 
                            + (ctxt0 + (val.ToString() + ctxt0)));
                return result;
            }
        }
        
        /// <summary>
        /// Order by
        /// </summary>
        [CeliumGenerated()]
        public class Fields {
            /// <summary>
            /// Shared field objects whose names match the storage keys the properties above use;
            /// these are the values to pass to Sort, Find, IsPresent and AddField.
            /// </summary>
            public static _TestTest2Tags.TagField Tag = new _TestTest2Tags.TagField("Tag");
            
            public static _TestTest2Tags.NotesField Notes = new _TestTest2Tags.NotesField("Notes");
            
            public static _TestTest2Tags._ModifiedDateField _ModifiedDate = new _TestTest2Tags._ModifiedDateField("_ModifiedDate");
            
            public static _TestTest2Tags._ModifiedByField _ModifiedBy = new _TestTest2Tags._ModifiedByField("_ModifiedBy");
            
            public static _TestTest2Tags._CreatedDateField _CreatedDate = new _TestTest2Tags._CreatedDateField("_CreatedDate");
            
            public static _TestTest2Tags._CreatedByField _CreatedBy = new _TestTest2Tags._CreatedByField("_CreatedBy");
            
            public static _TestTest2Tags.IDField ID = new _TestTest2Tags.IDField("ID");
            public Fields() {
            }
        }
    }
    
    [CeliumGenerated()]
    public class _TestTest2TypeServices {
        
        /// <summary>
        /// Returns a new instance on each call; nothing is cached.
        /// </summary>
        public static _TestTest2TypeServices Instance(AppObjects app) {
            return new _TestTest2TypeServices(app.Host);
        }
        private IQueryEngineHost host = null;
        
        public _TestTest2TypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
    
    /// <summary>
    /// Sequence
    /// </summary>
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_TestTest2")]
    public class _TestTest2Sequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        /// <summary>
        /// underlying sequence
        /// </summary>
        private XmlSequence sequence;
        
        // any array of object can be converted into _Sequence
        public static implicit operator _TestTest2Sequence(System.Array arr) {
            // Same conversion rule as the tag sequence: null or empty input yields null, not an
            // empty sequence.
            if ((arr == null) || (arr.Length == 0)) {
                return null;
            }
            _TestTest2Sequence seq = new _TestTest2Sequence();
            seq.AddArray(arr);
            return seq;
        }
        
        /// <summary>
        /// get reference to underlying implementation of sequence
        /// </summary>
        public override XmlSequence GetSequence() {
            return sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(_TestTest2);
        }
        
        public bool ChangesOnly = false;
        
        /// <summary>
        /// Construct sequence
        /// </summary>
        public _TestTest2Sequence(IApplicationRepository app) {
            // As in the tag sequence, the XmlSequence is created before Schema is set because the
            // property forwards to it; the element name here is _TestTest2.
            sequence = new XmlSequence();
            IQueryEngineHost host1 = app.Host;
            this.Schema = host1.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "_TestTest2";
        }
        
        /// <summary>
        /// Construct sequence
        /// </summary>
        public _TestTest2Sequence() {
            this.sequence = new XmlSequence();
        }
        
        /// <summary>
        /// Construct sequence by wrapping one
        /// </summary>
        public _TestTest2Sequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        /// <summary>
        /// import data into the object by copying it
        /// </summary>
        public _TestTest2Sequence(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// import input data tree
        /// </summary>
        /// <param name="source"></param>
        /// <param name="copy"></param>
        public _TestTest2Sequence(IDataSource source, bool copy) {
            // Leaves the sequence null until ImportData assigns it; the single-argument
            // constructor copies.
            ImportData(source, copy);
        }
        
        /// <summary>
        /// Sort
        /// </summary>
        /// <param name="ascDesc"></param>
        /// <param name="field"></param>
        public void Sort(bool ascDesc, _TestTest2.BaseField field) {
            // The same two-element parameter array as the tag sequence: direction first, then the
            // field name.
            object[] parameters = new object[2];
            parameters[0] = ascDesc;
            parameters[1] = ((string)(field));
            base.Sort(parameters);
        }
        
        /// <summary>
        /// Count of items in the sequene
        /// </summary>
        public int Count {
            get {
                return ((System.Collections.ArrayList)(this.sequence)).Count;
            }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        
        /// <summary>
        /// Export internal data structure into an Saxda node
        /// </summary>
        public override IDataSourceSequence ExportData() {
            return this.sequence;
        }
        
        /// <summary>
        /// import input data tree
        /// </summary>
        /// <param name="data"></param>
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// import input data tree
        /// </summary>
        /// <param name="data"></param>
        /// <param name="copy"></param>
        public void ImportData(IDataSource data, bool copy) {
            XmlSequence seq;
            if ((data as IDataSourceNode) != null) {
                object[] data1 = new object[1];
                data1[0] = data;
                // A lone node is wrapped in a one-element XmlSequence; with copy off, that wrapper
                // itself becomes the store.
                data = new XmlSequence(false, data1);
            }
            if (copy) {
                if ((data as IDataSourceSequence) == null) {
                    throw new System.InvalidCastException();
                }
                seq = new XmlSequence(false);
                seq.ImportData(data as IDataSourceSequence);
                this.sequence = seq;
            }
            else {
                this.sequence = ((XmlSequence)(data));
            }
        }
        
        /// <summary>
        /// get reference to underlying Schema class
        /// </summary>
        public override ZenriNex.Schema Schema {
            get {
                return this.sequence.Schema;
            }
            set {
                this.sequence.Schema = value;
            }
        }
        
        /// <summary>
        /// access underlying schema element name
        /// </summary>
        public override string SchemaElementName {
            get {
                return this.sequence.SchemaElementName;
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// subscript
        /// </summary>
        public _TestTest2 this[int index] {
            get {
                // One-based like the tag sequence; the element is wrapped as a _TestTest2 without
                // copying, so edits reach the stored element.
                _TestTest2 item1 = new _TestTest2((((System.Collections.ArrayList)(this.sequence))[(index - 1)] as IDataSource), false);
                return item1;
            }
            set {
                value.ChangeStatus = ChangeStatus.Changed;
                ((System.Collections.ArrayList)(this.sequence))[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Add a new item to the sequence
        /// </summary>
        public void Add(_TestTest2 item) {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Find a node by a certain field
        /// </summary>
        /// <param name="field"></param>
        /// <param name="val"></param>
        public _TestTest2 Find(_TestTest2.BaseField field, object val) {
            IDataSourceNode r = (this.sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((r == null)) {
                return null;
            }
            return new _TestTest2(r, false);
        }
        
        /// <summary>
        /// Insert a new item to the sequence
        /// </summary>
        public void Insert(int position, _TestTest2 item) {
            // Position is zero-based here, unlike the indexer.
            item.ChangeStatus = ChangeStatus.New;
            ((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
        }
        
        public void Remove(_TestTest2 item) {
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(_TestTest2 item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        public _TestTest2Sequence GetChanges() {
            _TestTest2Sequence resultsSeq = new _TestTest2Sequence();
            resultsSeq.ChangesOnly = true;
            foreach (IDataSourceNode seqnode in this.sequence) {
                // Each element is copied into a _TestTest2 to read its status; only elements whose
                // status is not Null add their changes.
                _TestTest2 item1 = new _TestTest2(seqnode);
                if ((item1.ChangeStatus != ChangeStatus.Null)) {
                    resultsSeq.Add(item1.GetChanges());
                }
            }
            return resultsSeq;
        }
    }
}
