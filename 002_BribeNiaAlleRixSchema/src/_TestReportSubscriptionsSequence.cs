/*
 * Wraps an XmlSequence of _TestReportSubscriptions rows and stamps each row's change status when
 * it is added, inserted, replaced or removed. Rows are read out as wrappers that share the
 * underlying node, so edits on them land in the sequence. ImportData turns a single node into a
 * one-element sequence and then either copies or adopts it. GetChanges walks the rows and collects
 * those whose status is not Unchanged, each reduced to its changed fields.
 */
using ZenriNex;
using System;
using System.Collections;
using System.Xml.Serialization;
using BribeNia.AlleRix.Schema;

namespace BribeNia.AlleRix.Schema {
    /// <summary>
    /// Strongly-typed wrapper/sequence class for the _TestReportSubscriptions structure.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    [XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_TestReportSubscriptions")]
    public class _TestReportSubscriptionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        /// <summary>
        /// Backing store for every operation; each constructor and ImportData replace it.
        /// </summary>
        private XmlSequence sequence;
        
        public static implicit operator _TestReportSubscriptionsSequence (System.Array arr) {
            // A null or empty array converts to null rather than to an empty sequence; otherwise
            // the items go through the base AddArray.
            if ((arr == null) || (arr.Length == 0)) {
                return null;
            }
            _TestReportSubscriptionsSequence o = new _TestReportSubscriptionsSequence();
            o.AddArray(arr);
            return o;
        }
        
        public override XmlSequence GetSequence() {
            return this.sequence;
        }
        
        public override Type GetNodeType() {
            return typeof(_TestReportSubscriptions);
        }
        
        /// <summary>
        /// If this export data will be copied back onto a live _TestReportSubscriptionsSequence dataset, set this field to true. This will cause the query engine
        /// to only send back data that has been modified since it was originally acquired from the engine.
        /// </summary>
        public bool ChangesOnly = false;        /// <summary>
        /// Create a new _TestReportSubscriptionsSequence class in the schema for the specified application.
        /// </summary>
        public _TestReportSubscriptionsSequence(IApplicationRepository app) : 
                base() {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "_TestReportSubscriptions";
        }
        
        public _TestReportSubscriptionsSequence() {
            this.sequence = new XmlSequence();
        }
        
        public _TestReportSubscriptionsSequence(IDataSourceSequence seq) {
            // Wraps the given sequence, viewed as an ICollection, in a new XmlSequence.
            this.sequence = new XmlSequence((ICollection)seq);
        }
        
        public _TestReportSubscriptionsSequence(IDataSource source) : 
                this(source, true) {
        }
        
        public _TestReportSubscriptionsSequence(IDataSource source, bool copy) {
            // No schema is set here; Schema and SchemaElementName come from whatever sequence
            // ImportData installs.
            this.ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, _TestReportSubscriptions.BaseField field) {
            // Passes the direction and the field name to the base Sort as a two-element array.
            this.Sort(new object[] {
                        ascDesc,
                        (string)field});
        }
        
        /// <summary>
        /// Return the number of _TestReportSubscriptions elements in this sequence
        /// </summary>
        public int Count {
            get {
                return this.sequence.Count;
            }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        
        public override IDataSourceSequence ExportData() {
            // Returns the live backing sequence rather than a copy.
            return this.sequence;
        }
        
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        
        public void ImportData(IDataSource data, bool copy) {
            if ((data is IDataSourceNode)) {
                // A single node is first wrapped in a one-element sequence, so one row and many
                // rows take the same path.
                data = new XmlSequence(false, new object[] {
                            data});
            }
            if (copy) {
                // Only the copy path checks the type; the other path casts straight to XmlSequence
                // and shares it.
                if ((data is IDataSourceSequence) == false) {
                    throw new InvalidCastException();
                }
                XmlSequence tq = new XmlSequence(false);
                tq.ImportData((data as IDataSourceSequence));
                this.sequence = tq;
            }
            else {
                this.sequence = ((XmlSequence)(data));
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
        
        public _TestReportSubscriptions this[int index] {
            get {
                // Indexing is one-based, so this[1] reads element 0. The returned row wraps the
                // stored node without copying.
                _TestReportSubscriptions o = new _TestReportSubscriptions((this.sequence[(index - 1)] as IDataSource), false);
                return o;
            }
            set {
                // The incoming row is marked Modified before its exported data replaces the slot.
                value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        
        public void Add(_TestReportSubscriptions item) {
            // The caller's object is marked New before its data is appended.
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        public _TestReportSubscriptions Find(_TestReportSubscriptions.BaseField field, object val) {
            // Returns null when nothing matches; a match is wrapped without copying.
            IDataSourceNode ret = (this.sequence.Find(field, val) as IDataSourceNode);
            if ((ret == null)) {
                return null;
            }
            return new _TestReportSubscriptions(ret, false);
        }
        
        public void Insert(int position, _TestReportSubscriptions item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            // The position is passed to the sequence as given, without the shift the indexer
            // applies.
            this.sequence.Insert(position, item.ExportData());
        }
        
        public void Remove(_TestReportSubscriptions item) {
            // Marked Deleted first; removal depends on the sequence matching the item's exported
            // data.
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(_TestReportSubscriptions item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        public _TestReportSubscriptionsSequence GetChanges() {
            _TestReportSubscriptionsSequence ret = new _TestReportSubscriptionsSequence();
            ret.ChangesOnly = true;
            foreach (IDataSourceNode n in this.sequence) {
                // Each node is wrapped with copying. A row whose status is not Unchanged
                // contributes its GetChanges result, which Add then marks New.
                _TestReportSubscriptions tn = new _TestReportSubscriptions(n);
                if ((tn.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)) {
                    ret.Add(tn.GetChanges());
                }
            }
            return ret;
        }
    }
}
