/*
 * Wraps an XmlSequence of _OrgUnits rows and exposes it as a typed, one-based list whose edits
 * stamp each row's change status. Data arrives through the constructors or ImportData, which
 * either copies it into a fresh sequence or adopts it as is. It leaves through ExportData, which
 * hands out the live inner sequence. Schema and element name are stored on the inner sequence, so
 * they follow whichever sequence is current. GetChanges walks the rows and collects the changed
 * ones into a new sequence flagged ChangesOnly.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Collections;
    using System.Xml;
    using System.Xml.Serialization;
    using ZenriNex;
    using System.Xml.Schema;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_OrgUnits")]
    [ZenriNex.CeliumGeneratedAttribute()]
    public class _OrgUnitsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        private XmlSequence sequence;
        
        /// <summary>
        /// Set to true only by GetChanges, on the sequence it returns; nothing in this class reads
        /// it.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or zero-length array yields null rather than an empty sequence; otherwise the
        /// elements go to the base AddArray.
        /// </summary>
        public static implicit operator _OrgUnitsSequence(Array arr) {
            if (((arr == null) 
                        || (arr.Length == 0))) {
                return null;
            }
            _OrgUnitsSequence ret = new _OrgUnitsSequence();
            ret.AddArray(arr);
            return ret;
        }
        
        public override ZenriNex.XmlSequence GetSequence() {
            return sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(_OrgUnits);
        }
        
        /// <summary>
        /// Looks up the schema through the application's host and names the element, so this
        /// sequence is tied to that definition from the start.
        /// </summary>
        public _OrgUnitsSequence(ZenriNex.IApplicationRepository app) {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "_OrgUnits";
        }
        
        /// <summary>
        /// Sets neither a schema nor an element name.
        /// </summary>
        public _OrgUnitsSequence() {
            this.sequence = new XmlSequence();
        }
        
        public _OrgUnitsSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public _OrgUnitsSequence(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// The one-argument overload passes copy as true; with copy false, the source object itself
        /// becomes the inner sequence.
        /// </summary>
        public _OrgUnitsSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// The base Sort receives the direction flag and the field's name, which the BaseField
        /// conversion to string supplies.
        /// </summary>
        public void Sort(bool ascDesc, _OrgUnits.BaseField field) {
            base.Sort(new object[] {
                        ascDesc,
                        ((string)(field))});
        }
        
        public int Count {
            get {
                return this.sequence.Count;
            }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return sequence;
        }
        
        public override IDataSourceSequence ExportData() {
            return sequence;
        }
        
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A lone node is first wrapped in a one-item sequence, so both modes accept it. Copying
        /// needs a sequence and throws InvalidCastException otherwise. Without copying, data is
        /// cast to XmlSequence and shared, so later edits here reach the caller's data. Either way
        /// the inner sequence is replaced, which drops any Schema or SchemaElementName set on the
        /// previous one.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            if ((data is IDataSourceNode)) {
                data = new XmlSequence(false, ((System.Collections.ICollection)(new object[] {
                                data})));
            }
            if (copy) {
                if (!((data is IDataSourceSequence))) {
                    throw new System.InvalidCastException();
                }
                XmlSequence copySequence = new XmlSequence(false);
                copySequence.ImportData(((IDataSourceSequence)(data)));
                this.sequence = copySequence;
            }
            else {
                this.sequence = ((XmlSequence)(data));
            }
        }
        
        public override Schema Schema {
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
        /// One-based: index 1 reads sequence[0]. The getter wraps the stored node without copying
        /// and returns a new wrapper on each call. The setter marks the item Changed before storing
        /// its exported data.
        /// </summary>
        public _OrgUnits this[int index] {
            get {
                _OrgUnits result = new _OrgUnits((sequence[(index - 1)] as IDataSource), false);
                return result;
            }
            set {
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                sequence[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Marks the item New before storing its data, so GetChanges later counts it as changed.
        /// </summary>
        public void Add(_OrgUnits item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Matches the field's name against val in the inner sequence; no match returns null, and a
        /// match is wrapped without copying.
        /// </summary>
        public _OrgUnits Find(_OrgUnits.BaseField field, object val) {
            IDataSourceNode retVal = (sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((retVal == null)) {
                return null;
            }
            return new _OrgUnits(((IDataSource)(retVal)), false);
        }
        
        /// <summary>
        /// Position goes to the underlying sequence unchanged, without the one-offset the indexer
        /// applies; IndexOf likewise returns the underlying sequence's position.
        /// </summary>
        public void Insert(int position, _OrgUnits item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// The item is marked Removed before its data is taken out of the sequence.
        /// </summary>
        public void Remove(_OrgUnits item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Removed;
            sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(_OrgUnits item) {
            return sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Rows whose status is None are skipped, and every other row contributes its own
        /// GetChanges result. Because Add sets New, each row in the returned sequence is marked New
        /// whatever its status was here.
        /// </summary>
        public _OrgUnitsSequence GetChanges() {
            _OrgUnitsSequence thisChangesOnly = new _OrgUnitsSequence();
            thisChangesOnly.ChangesOnly = true;
            foreach (IDataSourceNode rowNode in this.sequence) {
                _OrgUnits rowObject = new _OrgUnits(((IDataSource)(rowNode)));
                if ((rowObject.ChangeStatus != ZenriNex.ChangeStatus.None)) {
                    thisChangesOnly.Add(rowObject.GetChanges());
                }
            }
            return thisChangesOnly;
        }
    }
}
