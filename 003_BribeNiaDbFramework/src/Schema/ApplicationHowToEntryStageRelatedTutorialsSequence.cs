/*
 * Keeps ApplicationHowToEntryStageRelatedTutorials records in an XmlSequence and exposes them
 * through typed wrappers, counting from 1 in the indexer. Wrappers made by the indexer and by Find
 * share the stored node, so changes made through them land in the list. Adding, inserting,
 * removing or replacing a record first sets its change status, so the status travels with the
 * exported data. GetChanges builds a new sequence from the changed-field copies of every record
 * whose status is not None.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///Data Sequence object for Celium schema element type &apos;ApplicationHowToEntryStageRelatedTutorials&apos;.
    ///</summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHowToEntryStageRelatedTutorials")]
    public class ApplicationHowToEntryStageRelatedTutorialsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        /// <summary>
        /// Backing list; a non-copying import points it at the caller's sequence.
        /// </summary>
        private XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// Returns null, not an empty sequence, for a null or zero-length array; other arrays are
        /// loaded through AddArray.
        /// </summary>
        public static implicit operator ApplicationHowToEntryStageRelatedTutorialsSequence(System.Array arr) {
            if ((arr == null) 
                        || (arr.Length == 0)) {
                return null;
            }
            else {
                ApplicationHowToEntryStageRelatedTutorialsSequence seq = new ApplicationHowToEntryStageRelatedTutorialsSequence();
                seq.AddArray(arr);
                return seq;
            }
        }

		public override XmlSequence GetSequence(){
			return sequence;
		}
		
		public override System.Type GetNodeType(){
			return typeof(ApplicationHowToEntryStageRelatedTutorials);
		}

        /// <summary>
        /// Binds the sequence to the host's schema and this element name; app.Host must be
        /// non-null.
        /// </summary>
        public ApplicationHowToEntryStageRelatedTutorialsSequence(IApplicationRepository app) {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationHowToEntryStageRelatedTutorials";
        }
        
        public ApplicationHowToEntryStageRelatedTutorialsSequence() {
            this.sequence = new XmlSequence();
        }
        
        /// <summary>
        /// Wraps the given sequence as a collection; schema and element name are left as
        /// XmlSequence sets them.
        /// </summary>
        public ApplicationHowToEntryStageRelatedTutorialsSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence((System.Collections.ICollection)seq);
        }
        
        public ApplicationHowToEntryStageRelatedTutorialsSequence(IDataSource source) : 
                this(source, true) {
        }
        
        public ApplicationHowToEntryStageRelatedTutorialsSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// Hands the base Sort an object pair of direction flag and field name.
        /// </summary>
        public void Sort(bool ascDesc, ApplicationHowToEntryStageRelatedTutorials.BaseField field) {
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
        /// A lone node becomes a one-element sequence first. With copy, the data is imported into a
        /// fresh XmlSequence; without copy, the source itself is kept, and a non-XmlSequence source
        /// throws InvalidCastException at the cast.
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

        public ApplicationHowToEntryStageRelatedTutorials this[int index] {
            get {
				// Position 1 maps to element 0. The wrapper is built with copy false, so edits
				// write straight into the stored node.
				ApplicationHowToEntryStageRelatedTutorials item = new ApplicationHowToEntryStageRelatedTutorials((this.sequence[(index - 1)] as IDataSource), false);
				return item;
            }
            set {
				// Status is stamped on the record before export, so the stored data carries
				// Modified.
				value.ChangeStatus = ChangeStatus.Modified;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }

        public void Add(ApplicationHowToEntryStageRelatedTutorials item) {
            item.ChangeStatus = ChangeStatus.Added;
            this.sequence.Add(item.ExportData());
        }
        
        public ApplicationHowToEntryStageRelatedTutorials Find(ApplicationHowToEntryStageRelatedTutorials.BaseField field, object val) {
            // A match that is not a node yields null; a found node is wrapped without copying.
            IDataSourceNode node = (this.sequence.Find(field, val) as IDataSourceNode);
            if ((node == null)) {
                return null;
            }
            else {
                return new ApplicationHowToEntryStageRelatedTutorials(node, false);
            }
        }
        
        /// <summary>
        /// position reaches the XmlSequence as given, with no shift of one as in the indexer.
        /// </summary>
        public void Insert(int position, ApplicationHowToEntryStageRelatedTutorials item) {
            item.ChangeStatus = ChangeStatus.Added;
            this.sequence.Insert(position, item.ExportData());
        }
        
        public void Remove(ApplicationHowToEntryStageRelatedTutorials item) {
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        /// <summary>
        /// The index comes straight from the XmlSequence, without the indexer's shift of one.
        /// </summary>
        public int IndexOf(ApplicationHowToEntryStageRelatedTutorials item) {
            return this.sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Reads each node through the copying constructor and skips those with status None. Each
        /// remaining record's GetChanges copy is added and so marked Added. The new sequence has no
        /// schema.
        /// </summary>
        public ApplicationHowToEntryStageRelatedTutorialsSequence GetChanges() {
            ApplicationHowToEntryStageRelatedTutorialsSequence changedCopy = new ApplicationHowToEntryStageRelatedTutorialsSequence();
            changedCopy.ChangesOnly = true;
            foreach (IDataSourceNode node in this.sequence)
            {
                ApplicationHowToEntryStageRelatedTutorials item = new ApplicationHowToEntryStageRelatedTutorials(node);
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
