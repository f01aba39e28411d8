/*
 * Holds a list of ApplicationHowToEntryStageFieldsToCheck records in an XmlSequence and hands them
 * out as typed wrappers. The indexer counts from 1 and wraps a stored node without copying, so
 * edits through the wrapper reach the sequence. Add, Insert, Remove and the indexer setter stamp a
 * change status on the record before storing or removing its exported data. GetChanges walks every
 * node, keeps those whose status is not None, and collects their changed-field copies in a new
 * sequence.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///Data Sequence object for Celium schema element type &apos;ApplicationHowToEntryStageFieldsToCheck&apos;.
    ///</summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHowToEntryStageFieldsToCheck")]
    public class ApplicationHowToEntryStageFieldsToCheckSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        /// <summary>
        /// Backing list; ImportData without copy makes it the caller's own sequence object.
        /// </summary>
        private XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or empty array gives null rather than an empty sequence; otherwise AddArray fills
        /// a new one.
        /// </summary>
        public static implicit operator ApplicationHowToEntryStageFieldsToCheckSequence(System.Array arr) {
            if ((arr == null) 
                        || (arr.Length == 0)) {
                return null;
            }
            else {
                ApplicationHowToEntryStageFieldsToCheckSequence seq = new ApplicationHowToEntryStageFieldsToCheckSequence();
                seq.AddArray(arr);
                return seq;
            }
        }

		public override XmlSequence GetSequence(){
			return sequence;
		}
		
		public override System.Type GetNodeType(){
			return typeof(ApplicationHowToEntryStageFieldsToCheck);
		}

        public ApplicationHowToEntryStageFieldsToCheckSequence(IApplicationRepository app) {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationHowToEntryStageFieldsToCheck";
        }
        
        public ApplicationHowToEntryStageFieldsToCheckSequence() {
            this.sequence = new XmlSequence();
        }
        
        /// <summary>
        /// The given sequence is passed to XmlSequence as a plain collection; no schema is set
        /// here.
        /// </summary>
        public ApplicationHowToEntryStageFieldsToCheckSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence((System.Collections.ICollection)seq);
        }
        
        public ApplicationHowToEntryStageFieldsToCheckSequence(IDataSource source) : 
                this(source, true) {
        }
        
        public ApplicationHowToEntryStageFieldsToCheckSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// Passes the direction and the field name as an object pair to the base Sort.
        /// </summary>
        public void Sort(bool ascDesc, ApplicationHowToEntryStageFieldsToCheck.BaseField field) {
            this.Sort(
                    new object[] {
                            ascDesc,
                            (string)field});
        }
        
        /// <summary>
        ///Get the number of items in the sequence.
        ///</summary>
        public int Count {
            get {
                return this.sequence.Count;
            }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        
        public override IDataSourceSequence ExportData() {
            return this.sequence;
        }

        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }

        /// <summary>
        /// A single node is first wrapped in a one-element sequence. Copying imports into a new
        /// XmlSequence; otherwise the source is adopted as it is, and a source that is not an
        /// XmlSequence throws InvalidCastException at the cast.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            if (data is IDataSourceNode) {
                data = new XmlSequence(false, new object[1] { data });
            }
            if (copy) {
				if (!(data is IDataSourceSequence)) {
					throw new System.InvalidCastException();
				}
                XmlSequence copyData = new XmlSequence(false);
                copyData.ImportData(
						data as IDataSourceSequence);
                this.sequence = copyData;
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

        public ApplicationHowToEntryStageFieldsToCheck this[int index] {
            get {
				// Index 1 reads element 0. The record wraps the node with copy false, so its
				// setters write into the stored node.
				ApplicationHowToEntryStageFieldsToCheck item = new ApplicationHowToEntryStageFieldsToCheck((this.sequence[(index - 1)] as IDataSource), false);
				return item;
            }
            set {
				// The status is set on the record first, so it is part of the exported data that
				// gets stored.
				value.ChangeStatus = ChangeStatus.Modified;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }

        public void Add(ApplicationHowToEntryStageFieldsToCheck item) {
            item.ChangeStatus = ChangeStatus.Added;
            this.sequence.Add(item.ExportData());
        }
        
        public ApplicationHowToEntryStageFieldsToCheck Find(ApplicationHowToEntryStageFieldsToCheck.BaseField field, object val) {
            IDataSourceNode node = (this.sequence.Find(field, val) as IDataSourceNode);
            if ((node == null)) {
                return null;
            }
            else {
                return new ApplicationHowToEntryStageFieldsToCheck(node, false);
            }
        }
        
        /// <summary>
        /// position goes to the XmlSequence unchanged, unlike the indexer, which subtracts one.
        /// </summary>
        public void Insert(int position, ApplicationHowToEntryStageFieldsToCheck item) {
            item.ChangeStatus = ChangeStatus.Added;
            this.sequence.Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// Marks the record Deleted, then removes its exported data from the list.
        /// </summary>
        public void Remove(ApplicationHowToEntryStageFieldsToCheck item) {
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        /// <summary>
        /// Returns the XmlSequence's index as it is, without the indexer's offset of one.
        /// </summary>
        public int IndexOf(ApplicationHowToEntryStageFieldsToCheck item) {
            return this.sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Each node is copied into a record, because the one-argument constructor copies, and
        /// nodes whose status is None are skipped. Add then stamps each changed copy Added. The
        /// result gets no schema.
        /// </summary>
        public ApplicationHowToEntryStageFieldsToCheckSequence GetChanges() {
            ApplicationHowToEntryStageFieldsToCheckSequence changedCopy = new ApplicationHowToEntryStageFieldsToCheckSequence();
            changedCopy.ChangesOnly = true;
            foreach (IDataSourceNode node in this.sequence)
            {
                ApplicationHowToEntryStageFieldsToCheck item = new ApplicationHowToEntryStageFieldsToCheck(node);
                if (item.ChangeStatus != ChangeStatus.None)
                {
                    changedCopy.Add(item.GetChanges());
                }
            }
            return changedCopy;
        }
    }
}

#pragma warning restore 1591
