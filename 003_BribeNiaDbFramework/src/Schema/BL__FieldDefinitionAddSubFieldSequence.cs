#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using ZenriNex;

    /// <summary>
    /// Typed list of BL__FieldDefinitionAddSubField records held in one XmlSequence; items come
    /// back as views over the stored data.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__FieldDefinitionAddSubField")]
    public class BL__FieldDefinitionAddSubFieldSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        XmlSequence sequence;
        public bool ChangesOnly = false;

        // implicit conversion from i.e. object[] { 1,"test",3,4 } to an instance of this sequece
        public static implicit operator BL__FieldDefinitionAddSubFieldSequence(System.Array arr) {
            // A null or empty array gives null rather than an empty sequence.
            if (arr == null || arr.Length == 0) return null;
            BL__FieldDefinitionAddSubFieldSequence ret = new BL__FieldDefinitionAddSubFieldSequence();
            ret.AddArray(arr);
            return ret;
        }

        public override XmlSequence GetSequence() {
            return this.sequence;
        }

        public override Type GetNodeType() {
            return typeof(BL__FieldDefinitionAddSubField);
        }

        public BL__FieldDefinitionAddSubFieldSequence(IApplicationRepository app) {
            this.sequence = new XmlSequence();
            IQueryEngineHost appHost = app.Host;
            this.Schema = appHost.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BL__FieldDefinitionAddSubField";
        }
        public BL__FieldDefinitionAddSubFieldSequence() {
            this.sequence = new XmlSequence();
        }
        /// <summary>
        /// Builds the backing list from the given sequence's items.
        /// </summary>
        public BL__FieldDefinitionAddSubFieldSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence((System.Collections.ICollection) seq);
        }
        public BL__FieldDefinitionAddSubFieldSequence(IDataSource source) : this(source, true) {}
        /// <summary>
        /// With copy false the given data becomes the backing store and is shared with the caller.
        /// </summary>
        public BL__FieldDefinitionAddSubFieldSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }

        public void Sort(bool ascDesc, BL__FieldDefinitionAddSubField.BaseField field) {
            base.Sort(new object[] {ascDesc, (string) field});
        }

        public int Count {
            get {
                return ((System.Collections.ArrayList) this.sequence).Count;
            }
        }

        IDataSource ISupportsSaxda.ExportData() {
            return sequence;
        }

        public override IDataSourceSequence ExportData() {
            return sequence;
        }

        public void ImportData(ZenriNex.IDataSource data) {
            this.ImportData(data, true);
        }

        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            // A single node is wrapped in a one-item sequence so both paths below handle it.
            if(data is IDataSourceNode)
                data = new XmlSequence(false, new object[] {data});
            if(copy) {
                // Only sequences can be copied; other sources are rejected.
                if(!(data is IDataSourceSequence)) throw new InvalidCastException();
                XmlSequence ns = new XmlSequence(false);
                ns.ImportData(data as IDataSourceSequence);
                sequence = ns;
                return;
            }
            // Without copy the data must already be an XmlSequence, or this cast throws.
            sequence = (XmlSequence) data;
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
        /// Indexer to allow direct manipulation of the sequence
        /// </summary>
        /// <param name="index">index to get/set</param>
        /// <returns>BL__FieldDefinitionAddSubField that is a direct interface to the object in the sequence</returns>
        public BL__FieldDefinitionAddSubField this[int index] {
            // One-based: index 1 is the first stored item.
            get {
                // Built without copying, so edits through the item write into the stored data.
                BL__FieldDefinitionAddSubField obj = new 
                    BL__FieldDefinitionAddSubField(((System.Collections.ArrayList) sequence)[index-1] as IDataSource, false);
                return obj;
            }
            set {
                // A replaced item is marked Changed so GetChanges picks it up.
                value.ChangeStatus = ChangeStatus.Changed;
                ((System.Collections.ArrayList) sequence)[index-1] = value.ExportData();
            }
        }

        /// <summary>
        /// Adds an object to the sequence
        /// </summary>
        /// <param name="item">BL__FieldDefinitionAddSubField that will be added to the sequence</param>
        public void Add(BL__FieldDefinitionAddSubField item) {
            // Added items are always marked New.
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
		
        /// <summary>
        /// Looks for a BL__FieldDefinitionAddSubField object in the sequence that matches the field and val given
        /// </summary>
        /// <param name="field">field that will be looked for</param>
        /// <param name="val">value that the field will be looked for</param>
        /// <returns>BL__FieldDefinitionAddSubField object if found, null otherwise</returns>
        public BL__FieldDefinitionAddSubField Find(BL__FieldDefinitionAddSubField.BaseField field, object val) {
            // Returns a view over the stored node, or null when nothing matches.
            IDataSourceNode obj = sequence.Find(field, val) as IDataSourceNode;
            if(obj == null) return null;
            else return new BL__FieldDefinitionAddSubField(obj, false);
        }

        /// <summary>
        /// Adds an object to the sequence at the position given
        /// </summary>
        /// <param name="position">posiiton to add the object to in the sequence</param>
        /// <param name="item">BL__FieldDefinitionAddSubField that will be added</param>
        public void Insert(int position, BL__FieldDefinitionAddSubField item) {
            // Position goes to the list unchanged, so it is zero-based, unlike the indexer.
            item.ChangeStatus = ChangeStatus.New;
            ((System.Collections.ArrayList) this.sequence).Insert(position, item.ExportData());
        }

        /// <summary>
        /// Removes the given object from the sequence
        /// </summary>
        /// <param name="item">item to remove from the sequence</param>
        public void Remove(BL__FieldDefinitionAddSubField item) {
            // Deleted is set only on the caller's item; the removed data leaves the list, so
            // GetChanges never reports it.
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }

        /// <summary>
        /// Finds the index of the given item in the sequence
        /// </summary>
        /// <param name="item">object to look for in the sequence</param>
        /// <returns>index of matching object</returns<returns>
        public int IndexOf(BL__FieldDefinitionAddSubField item) {
            // Zero-based, while the indexer is one-based.
            return this.sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// New list of the items not Unchanged, each cut down to its changed fields.
        /// </summary>
        public BL__FieldDefinitionAddSubFieldSequence GetChanges() {
            BL__FieldDefinitionAddSubFieldSequence ret = new BL__FieldDefinitionAddSubFieldSequence();
            ret.ChangesOnly = true;
            foreach(IDataSourceNode obj in sequence) {
                // This constructor copies, so the stored node is left as it is.
                BL__FieldDefinitionAddSubField item = new BL__FieldDefinitionAddSubField(obj);
                if(item.ChangeStatus != ChangeStatus.Unchanged)
                    ret.Add(item.GetChanges());
            }
            return ret;
        }

    }
}
