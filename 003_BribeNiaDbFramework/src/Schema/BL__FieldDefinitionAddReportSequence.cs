#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using ZenriNex;

    /// <summary>
    /// Typed list of BL__FieldDefinitionAddReport records held in one XmlSequence; items are read
    /// back as views over the stored data, so edits through an item change the list.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__FieldDefinitionAddReport")]
    public class BL__FieldDefinitionAddReportSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        XmlSequence sequence;
        public bool ChangesOnly = false;

        // implicit conversion from i.e. object[] { 1,"test",3,4 } to an instance of this sequece
        public static implicit operator BL__FieldDefinitionAddReportSequence(System.Array arr) {
            // A null or empty array gives a null sequence rather than an empty one, so callers
            // must check for null.
            if (arr == null || arr.Length == 0) return null;
            BL__FieldDefinitionAddReportSequence ret = new BL__FieldDefinitionAddReportSequence();
            ret.AddArray(arr);
            return ret;
        }

        public override XmlSequence GetSequence() {
            return this.sequence;
        }

        public override Type GetNodeType() {
            return typeof(BL__FieldDefinitionAddReport);
        }

        /// <summary>
        /// Binds the list to the schema found by its identifier and the element name, so items
        /// added later carry that schema.
        /// </summary>
        public BL__FieldDefinitionAddReportSequence(IApplicationRepository app) {
            this.sequence = new XmlSequence();
            IQueryEngineHost appHost = app.Host;
            this.Schema = appHost.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BL__FieldDefinitionAddReport";
        }
        public BL__FieldDefinitionAddReportSequence() {
            this.sequence = new XmlSequence();
        }
        /// <summary>
        /// Builds the backing list from the given sequence's items.
        /// </summary>
        public BL__FieldDefinitionAddReportSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence((System.Collections.ICollection) seq);
        }
        public BL__FieldDefinitionAddReportSequence(IDataSource source) : this(source, true) {}
        /// <summary>
        /// With copy false the given data becomes the backing store, so changes on either side are
        /// seen by both.
        /// </summary>
        public BL__FieldDefinitionAddReportSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }

        public void Sort(bool ascDesc, BL__FieldDefinitionAddReport.BaseField field) {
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
            // A single node is wrapped in a one-item sequence so the copy and no-copy paths below
            // both handle it.
            if(data is IDataSourceNode)
                data = new XmlSequence(false, new object[] {data});
            if(copy) {
                // Only sequences can be copied; anything that is neither a node nor a sequence is
                // rejected here.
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
        /// <returns>BL__FieldDefinitionAddReport that is a direct interface to the object in the sequence</returns>
        public BL__FieldDefinitionAddReport this[int index] {
            // Indexes are one-based: index 1 reads the first stored item, and index 0 fails in the
            // underlying list.
            get {
                // The item is built without copying, so setting its fields writes straight into
                // the stored data.
                BL__FieldDefinitionAddReport obj = new 
                    BL__FieldDefinitionAddReport(((System.Collections.ArrayList) sequence)[index-1] as IDataSource, false);
                return obj;
            }
            set {
                // A replaced item is marked Changed before it is stored, so GetChanges picks it
                // up.
                value.ChangeStatus = ChangeStatus.Changed;
                ((System.Collections.ArrayList) sequence)[index-1] = value.ExportData();
            }
        }

        /// <summary>
        /// Adds an object to the sequence
        /// </summary>
        /// <param name="item">BL__FieldDefinitionAddReport that will be added to the sequence</param>
        public void Add(BL__FieldDefinitionAddReport item) {
            // Added items are always marked New, whatever status they had before.
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
		
        /// <summary>
        /// Looks for a BL__FieldDefinitionAddReport object in the sequence that matches the field and val given
        /// </summary>
        /// <param name="field">field that will be looked for</param>
        /// <param name="val">value that the field will be looked for</param>
        /// <returns>BL__FieldDefinitionAddReport object if found, null otherwise</returns>
        public BL__FieldDefinitionAddReport Find(BL__FieldDefinitionAddReport.BaseField field, object val) {
            // Returns a view over the stored node, not a copy; null when nothing matches.
            IDataSourceNode obj = sequence.Find(field, val) as IDataSourceNode;
            if(obj == null) return null;
            else return new BL__FieldDefinitionAddReport(obj, false);
        }

        /// <summary>
        /// Adds an object to the sequence at the position given
        /// </summary>
        /// <param name="position">posiiton to add the object to in the sequence</param>
        /// <param name="item">BL__FieldDefinitionAddReport that will be added</param>
        public void Insert(int position, BL__FieldDefinitionAddReport item) {
            // Unlike the indexer, position here is passed to the list unchanged, so it is
            // zero-based.
            item.ChangeStatus = ChangeStatus.New;
            ((System.Collections.ArrayList) this.sequence).Insert(position, item.ExportData());
        }

        /// <summary>
        /// Removes the given object from the sequence
        /// </summary>
        /// <param name="item">item to remove from the sequence</param>
        public void Remove(BL__FieldDefinitionAddReport item) {
            // The status is set on the item before it leaves the list, so the Deleted mark is only
            // on the item the caller holds, not on anything GetChanges can still see.
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }

        /// <summary>
        /// Finds the index of the given item in the sequence
        /// </summary>
        /// <param name="item">object to look for in the sequence</param>
        /// <returns>index of matching object</returns<returns>
        public int IndexOf(BL__FieldDefinitionAddReport item) {
            // The result comes from the list as it stands, so it is zero-based, while the indexer
            // is one-based.
            return this.sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Builds a new list holding only items whose status is not Unchanged, each cut down to its
        /// changed fields.
        /// </summary>
        public BL__FieldDefinitionAddReportSequence GetChanges() {
            BL__FieldDefinitionAddReportSequence ret = new BL__FieldDefinitionAddReportSequence();
            ret.ChangesOnly = true;
            foreach(IDataSourceNode obj in sequence) {
                // This constructor copies, so reading the status here never alters the stored
                // node.
                BL__FieldDefinitionAddReport item = new BL__FieldDefinitionAddReport(obj);
                if(item.ChangeStatus != ChangeStatus.Unchanged)
                    ret.Add(item.GetChanges());
            }
            return ret;
        }

    }
}
