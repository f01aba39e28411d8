/*
 * Holds an ordered list of DBF_ReportHistory records as an XmlSequence of raw data nodes and
 * builds typed DBF_ReportHistory wrappers over those nodes on demand. Add, Insert, Remove and the
 * indexer setter set the item's ChangeStatus before storing or removing its exported data.
 * GetChanges later walks the nodes and collects each record whose status is not Unchanged. Schema
 * and SchemaElementName are not kept on this object but read and written through the current
 * XmlSequence, so they follow it whenever ImportData replaces it. The indexer is one-based, while
 * Insert and IndexOf pass positions straight to the sequence.
 */
namespace BribeNia.AlleRix.Schema {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using Radeo.Utilities;
    using ZenriNex;
    using static ZenriNex.QuerySource;
    using static ZenriNex.Schema;
    [XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="DBF_ReportHistory")]
    [CeliumGenerated()]
    public class DBF_ReportHistorySequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        /// <summary>
        /// Holds every member plus the schema and element name; ImportData replaces this reference
        /// rather than filling the existing instance.
        /// </summary>
        private XmlSequence sequence;
        
        /// <summary>
        /// A null or empty array yields null, not an empty sequence; otherwise the elements go in
        /// through AddArray on a sequence made by the parameterless constructor, which sets no
        /// schema.
        /// </summary>
        public static implicit operator DBF_ReportHistorySequence(Array arr) {
            if (((arr == null) 
                        || (arr.Length == 0))) {
                return null;
            }
            else {
                DBF_ReportHistorySequence seq;
                seq = new DBF_ReportHistorySequence();
                seq.AddArray(arr);
                return seq;
            }
        }
        
        public override XmlSequence GetSequence() {
            return this.sequence;
        }
        
        public override Type GetNodeType() {
            return typeof(DBF_ReportHistory);
        }

        public bool ChangesOnly = false;

        /// <summary>
        /// The XmlSequence must be created first because the Schema and SchemaElementName setters
        /// write straight into it.
        /// </summary>
        public DBF_ReportHistorySequence(IApplicationRepository app) {
            this.sequence = new XmlSequence();
            IQueryEngineHost host;
            host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "DBF_ReportHistory";
        }
        
        public DBF_ReportHistorySequence() {
            this.sequence = new XmlSequence();
        }
        
        /// <summary>
        /// The given sequence is handed to a new XmlSequence as an ICollection.
        /// </summary>
        public DBF_ReportHistorySequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence((ICollection)(seq));
        }
        
        /// <summary>
        /// Copies by default; the two-argument overload with false adopts the source's XmlSequence
        /// instead.
        /// </summary>
        public DBF_ReportHistorySequence(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// No storage is created here because ImportData always assigns the sequence field.
        /// </summary>
        public DBF_ReportHistorySequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// The base Sort receives a two-element array: the direction flag, then the field's name
        /// obtained through BaseField's implicit string conversion.
        /// </summary>
        public void Sort(bool ascDesc, BribeNia.AlleRix.Schema.DBF_ReportHistory.BaseField field) {
            base.Sort(new Object[] {
                        ascDesc,
                        ((string)(field))});
        }
        
        public int Count {
            get {
                return this.sequence.Count;
            }
        }
        
        ZenriNex.IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        
        public override IDataSourceSequence ExportData() {
            return this.sequence;
        }
        
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A lone node is first wrapped in a one-element XmlSequence so it can be imported like a
        /// list. With copy true the data must then be a sequence, or InvalidCastException is
        /// thrown, and its content is imported into a fresh XmlSequence. With copy false the object
        /// itself becomes the backing store, so it must be an XmlSequence and is shared with the
        /// caller.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            if ((data is IDataSourceNode) == true) {
                data = new XmlSequence(false, new object[] {
                            data});
            }
            if (copy) {
                if ((data is IDataSourceSequence) == false) {
                    throw new InvalidCastException();
                }
                XmlSequence copySequence;
                copySequence = new XmlSequence(false);
                copySequence.ImportData((data as IDataSourceSequence));
                this.sequence = copySequence;
            }
            else {
                this.sequence = ((XmlSequence)(data));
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
        /// One-based: this[1] reads and writes sequence[0]. The getter wraps the stored node with
        /// copy set to false; the setter marks the value Updated before storing its exported data.
        /// </summary>
        public BribeNia.AlleRix.Schema.DBF_ReportHistory this[int index] {
            get {
                BribeNia.AlleRix.Schema.DBF_ReportHistory result;
                result = new BribeNia.AlleRix.Schema.DBF_ReportHistory((this.sequence[(index - 1)] as IDataSource), false);
                return result;
            }
            set {
                value.ChangeStatus = ZenriNex.ChangeStatus.Updated;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        /// The item is marked New before its data is exported, so the status is set at the moment
        /// it enters the sequence.
        /// </summary>
        public void Add(BribeNia.AlleRix.Schema.DBF_ReportHistory item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Searches by field name and value; a missing match, or a result that is not a node, gives
        /// null.
        /// </summary>
        public BribeNia.AlleRix.Schema.DBF_ReportHistory Find(BribeNia.AlleRix.Schema.DBF_ReportHistory.BaseField field, object val) {
            IDataSourceNode child;
            child = (sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((child == null)) {
                return null;
            }
            return new BribeNia.AlleRix.Schema.DBF_ReportHistory(child, false);
        }
        
        /// <summary>
        /// The position goes to XmlSequence unchanged, unlike the one-based indexer.
        /// </summary>
        public void Insert(int position, BribeNia.AlleRix.Schema.DBF_ReportHistory item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// The item is marked Deleted and then its exported data is removed from the sequence.
        /// </summary>
        public void Remove(BribeNia.AlleRix.Schema.DBF_ReportHistory item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(BribeNia.AlleRix.Schema.DBF_ReportHistory item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        ///Returns all members of the sequence that have changed since they were read 
        ///from a queryable source. The returned sequence is guaranteed to contain all 
        ///new members added to this sequence since it was read from the data source.
        ///</summary>
        public DBF_ReportHistorySequence GetChanges() {
            // The result has no schema set and is flagged ChangesOnly.
            DBF_ReportHistorySequence result;
            result = new DBF_ReportHistorySequence();
            result.ChangesOnly = true;
            IEnumerator enumerator;
            enumerator = this.sequence.GetEnumerator();
            try {
                while ((enumerator.MoveNext() == true)) {
                    IDataSourceNode node;
                    node = ((IDataSourceNode)(enumerator.Current));
                    BribeNia.AlleRix.Schema.DBF_ReportHistory item;
                    // Each node is wrapped to read its ChangeStatus; Unchanged records are
                    // skipped, and the rest contribute their own GetChanges result through Add,
                    // which sets that result's status to New.
                    item = new BribeNia.AlleRix.Schema.DBF_ReportHistory((node as ZenriNex.IDataSource));
                    if ((item.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)) {
                        result.Add(item.GetChanges());
                    }
                }
            }
            finally {
                // Disposes the enumerator when it supports IDisposable, as foreach would.
                IDisposable disposable;
                disposable = (enumerator as IDisposable);
                if ((disposable != null)) {
                    disposable.Dispose();
                }
            }
            return result;
        }
    }
}
