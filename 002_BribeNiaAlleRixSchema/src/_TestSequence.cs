/*
 * Keeps _Test rows in an XmlSequence and offers list operations that stamp change status as rows
 * come and go. Reads hand out wrappers over the stored nodes without copying, so edits made
 * through them write back into this sequence. ImportData accepts either one node or a sequence,
 * copying by default. GetChanges builds a new sequence that holds only rows not marked Unchanged.
 */
using ZenriNex;
using System;
using System.Collections;
using System.Xml.Serialization;
using BribeNia.AlleRix.Schema;

namespace BribeNia.AlleRix.Schema {
    /// <summary>
    /// Strongly-typed wrapper/sequence class for the _Test structure.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    [XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_Test")]
    public class _TestSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        /// <summary>
        /// Every member reads or replaces this one backing sequence.
        /// </summary>
        private XmlSequence sequence;
        
        public static implicit operator _TestSequence (System.Array arr) {
            // Converts a null or zero-length array to null, not to an empty sequence.
            if ((arr == null) || (arr.Length == 0)) {
                return null;
            }
            _TestSequence o = new _TestSequence();
            o.AddArray(arr);
            return o;
        }
        
        public override XmlSequence GetSequence() {
            return this.sequence;
        }
        
        public override Type GetNodeType() {
            return typeof(_Test);
        }
        
        /// <summary>
        /// If this export data will be copied back onto a live _TestSequence dataset, set this field to true. This will cause the query engine
        /// to only send back data that has been modified since it was originally acquired from the engine.
        /// </summary>
        public bool ChangesOnly = false;        /// <summary>
        /// Create a new _TestSequence class in the schema for the specified application.
        /// </summary>
        public _TestSequence(IApplicationRepository app) : 
                base() {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "_Test";
        }
        
        public _TestSequence() {
            this.sequence = new XmlSequence();
        }
        
        public _TestSequence(IDataSourceSequence seq) {
            // Builds a new XmlSequence from the given sequence treated as an ICollection.
            this.sequence = new XmlSequence((ICollection)seq);
        }
        
        public _TestSequence(IDataSource source) : 
                this(source, true) {
        }
        
        public _TestSequence(IDataSource source, bool copy) {
            // Schema details are not assigned here; they come from the sequence that ImportData
            // installs.
            this.ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, _Test.BaseField field) {
            // The base Sort receives a two-element array: the direction flag, then the field name.
            this.Sort(new object[] {
                        ascDesc,
                        (string)field});
        }
        
        /// <summary>
        /// Return the number of _Test elements in this sequence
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
            // Hands out the backing sequence itself, not a copy.
            return this.sequence;
        }
        
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        
        public void ImportData(IDataSource data, bool copy) {
            if ((data is IDataSourceNode)) {
                // Wrapping a lone node makes it a one-element sequence before the copy decision.
                data = new XmlSequence(false, new object[] {
                            data});
            }
            if (copy) {
                // The type check guards only the copy path; the shared path casts directly and
                // throws if the data is not an XmlSequence.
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
        
        public _Test this[int index] {
            get {
                // Index 1 maps to element 0; the result shares the stored node.
                _Test o = new _Test((this.sequence[(index - 1)] as IDataSource), false);
                return o;
            }
            set {
                // Assigning a row marks it Modified, then stores its exported data.
                value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        
        public void Add(_Test item) {
            // Appending marks the item New on the caller's object.
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        public _Test Find(_Test.BaseField field, object val) {
            IDataSourceNode ret = (this.sequence.Find(field, val) as IDataSourceNode);
            // No match yields null; a match is wrapped without copying.
            if ((ret == null)) {
                return null;
            }
            return new _Test(ret, false);
        }
        
        public void Insert(int position, _Test item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            // The position is used unchanged, unlike the indexer's one-based mapping.
            this.sequence.Insert(position, item.ExportData());
        }
        
        public void Remove(_Test item) {
            // The item is marked Deleted before removal.
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(_Test item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        public _TestSequence GetChanges() {
            _TestSequence ret = new _TestSequence();
            ret.ChangesOnly = true;
            foreach (IDataSourceNode n in this.sequence) {
                // Rows are wrapped with copying. Only rows not marked Unchanged contribute their
                // reduced copies, and Add marks each copy New.
                _Test tn = new _Test(n);
                if ((tn.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)) {
                    ret.Add(tn.GetChanges());
                }
            }
            return ret;
        }
    }
}
