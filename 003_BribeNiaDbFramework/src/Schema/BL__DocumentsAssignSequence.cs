/*
 * Wraps an XmlSequence of BL__DocumentsAssign records and gives typed, 1-based access to it.
 * Schema and element name live on the inner sequence. Each mutating call first sets the item's
 * ChangeStatus to Created, UpdatedContent or Deleted, then stores or removes the item's exported
 * data. GetChanges walks the sequence and gathers each changed record's own change set into a new
 * sequence marked ChangesOnly.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Xml.Serialization;
    using System.Collections;

    using ZenriNex;
    using ObleRen;

    /// <summary>
    /// The XML type name is the record's, BL__DocumentsAssign, not this class's own name.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__DocumentsAssign")]
    public class BL__DocumentsAssignSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        [NonSerialized]
        private XmlSequence sequence;

        [NonSerialized]
        public bool ChangesOnly;

        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence, so callers must
        /// check for null.
        /// </summary>
        public static implicit operator BL__DocumentsAssignSequence(System.Array arr) {
            if ((arr == null) || (arr.Length == 0)) {
                return null;
            }
            BL__DocumentsAssignSequence temp = new BL__DocumentsAssignSequence();
            temp.AddArray(arr);
            return temp;
        }

        public override XmlSequence GetSequence() {
            return this.sequence;
        }

        public override System.Type GetNodeType() {
            return typeof(BL__DocumentsAssign);
        }

        /// <summary>
        /// Finds the schema through the app's host; the element name is the record type's, matching
        /// GetNodeType.
        /// </summary>
        public BL__DocumentsAssignSequence(IApplicationRepository app) {
            this.sequence = new XmlSequence();

            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BL__DocumentsAssign";
        }

        public BL__DocumentsAssignSequence() {
            this.sequence = new XmlSequence();
        }

        /// <summary>
        /// The incoming sequence is handed to XmlSequence as an ICollection.
        /// </summary>
        public BL__DocumentsAssignSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence((ICollection)seq);
        }

        public BL__DocumentsAssignSequence(IDataSource source)
        : this(source, true) {
        }

        /// <summary>
        /// Schema and element name come from the imported sequence, because both properties read
        /// the inner sequence.
        /// </summary>
        public BL__DocumentsAssignSequence(IDataSource source, bool copy) {
            ImportData(source, copy);
        }


        /// <summary>
        /// The direction flag and the field name go to the base sort as an object array, in that
        /// order.
        /// </summary>
        public void Sort(bool ascDesc, BL__DocumentsAssign.BaseField field) {
            base.Sort(new object[] { ascDesc, (String)field });
        }


        public int Count {
            get {
                return ((ICollection)this.sequence).Count;
            }
        }

        IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }

        public override IDataSourceSequence ExportData() {
            return this.sequence;
        }

        public void ImportData(IDataSource data) {
            ImportData(data, true);
        }

        /// <summary>
        /// A lone node is first wrapped in a one-element sequence, so either shape is accepted. The
        /// copy path requires an IDataSourceSequence and throws InvalidCastException otherwise; the
        /// non-copy path adopts the source, which must then be an XmlSequence.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            if (data is IDataSourceNode) {
                data = new XmlSequence(false, new object[] { data });
            }
            if (copy) {
                if (!(data is IDataSourceSequence)) {
                    throw new InvalidCastException();
                }
                XmlSequence XmlSeq = new XmlSequence(false);
                XmlSeq.ImportData(data as IDataSourceSequence);
                sequence = XmlSeq;
            }
            else {
                sequence = (XmlSequence)data;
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

        public override String SchemaElementName {
            get {
                return this.sequence.SchemaElementName;
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }

        //read/write
        public BL__DocumentsAssign this[int index] {
            // Index is 1-based, so index 1 reads element 0 of the inner sequence; the record is
            // built around the stored node with false as its copy argument.
            get {
                BL__DocumentsAssign temp = new BL__DocumentsAssign(this.sequence[index - 1] as IDataSource, false);
                return temp;
            }
            set {
                // The status is set before export, so it is part of what gets stored.
                value.ChangeStatus = ChangeStatus.UpdatedContent;
                this.sequence[index - 1] = (IDataSource)value.ExportData();
            }
        }

        public void Add(BL__DocumentsAssign item) {
            item.ChangeStatus = ChangeStatus.Created;
            this.sequence.Add((IDataSource)item.ExportData());
        }

        /// <summary>
        /// Searches by field name; a miss returns null rather than throwing.
        /// </summary>
        public BL__DocumentsAssign Find(BL__DocumentsAssign.BaseField field, Object val) {
            IDataSourceNode dataSrc = this.sequence.Find((string)field, val) as IDataSourceNode;
            if (dataSrc == null) {
                return null;
            }
            else {
                return new BL__DocumentsAssign(dataSrc, false);
            }
        }

        /// <summary>
        /// Position is passed to the inner sequence unchanged, unlike the 1-based indexer.
        /// </summary>
        public void Insert(int position, BL__DocumentsAssign item) {
            item.ChangeStatus = ChangeStatus.Created;
            this.sequence.Insert(position, (IDataSource)item.ExportData());
        }

        public void Remove(BL__DocumentsAssign item) {
            // The item is marked Deleted and then removed by its exported data, so the match
            // depends on how the inner sequence compares data sources.
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove((IDataSource)item.ExportData());
        }

        public int IndexOf(BL__DocumentsAssign item) {
            return this.sequence.IndexOf((IDataSource)item.ExportData());
        }

        /// <summary>
        /// Wraps each node with the one-argument constructor, skips records whose status is
        /// NoChanges, and adds each remaining record's GetChanges result through Add.
        /// </summary>
        public BL__DocumentsAssignSequence GetChanges() {
            BL__DocumentsAssignSequence temp = new BL__DocumentsAssignSequence();
            temp.ChangesOnly = true;
            foreach (IDataSourceNode dataSrc in sequence) {
                BL__DocumentsAssign item = new BL__DocumentsAssign(dataSrc as IDataSource);
                if (item.ChangeStatus != ChangeStatus.NoChanges) {
                    temp.Add(item.GetChanges());
                }
            }
            return temp;
        }
    }
}
