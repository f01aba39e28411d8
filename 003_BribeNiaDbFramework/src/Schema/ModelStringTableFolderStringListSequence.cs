/*
 * Keeps an ordered list of ModelStringTableFolderStringList records in an XmlSequence, with
 * one-based indexing, search, sorting and edits. Each edit sets a ChangeStatus on the item. A list
 * starts empty, wraps another sequence, or comes from ImportData, which copies or takes over a
 * source by reference. Schema and SchemaElementName pass straight through to the inner sequence.
 * GetChanges collects the changed-field extracts of every entry whose status is not Unchanged.
 */
namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    
    
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ModelStringTableFolderStringList")]
    public class ModelStringTableFolderStringListSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        /// <summary>
        /// Backing store for every member; ImportData replaces it rather than filling it.
        /// </summary>
        private XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or empty array gives null, not an empty sequence; otherwise the elements go to
        /// the base AddArray.
        /// </summary>
        public static implicit operator ModelStringTableFolderStringListSequence(System.Array arr) {
            if ((arr == null) 
                        || (arr.Length == 0)) {
                return null;
            }
            ModelStringTableFolderStringListSequence seq = new ModelStringTableFolderStringListSequence();
            seq.AddArray(arr);
            return seq;
        }
        
        public override XmlSequence GetSequence() {
            return this.sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(ModelStringTableFolderStringList);
        }
        
        public ModelStringTableFolderStringListSequence(IApplicationRepository app) {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ModelStringTableFolderStringList";
        }
        
        public ModelStringTableFolderStringListSequence() {
            this.sequence = new XmlSequence();
        }
        
        public ModelStringTableFolderStringListSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence(seq);
        }
        
        public ModelStringTableFolderStringListSequence(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// ImportData assigns the sequence in both branches or throws, so none is created here
        /// first.
        /// </summary>
        public ModelStringTableFolderStringListSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, ModelStringTableFolderStringList.BaseField field) {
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
            return this.sequence;
        }
        
        public override IDataSourceSequence ExportData() {
            return this.sequence;
        }
        
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A single node is wrapped in a one-element sequence first. Copying then demands a
        /// sequence and builds a fresh XmlSequence. Taking it over casts the source to XmlSequence
        /// and shares it, and any other type throws InvalidCastException.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            if ((data is IDataSourceNode)) {
                data = new XmlSequence(false, new object[] {
                            data});
            }
            if (copy) {
                if ((!(data is IDataSourceSequence))) {
                    throw new System.InvalidCastException();
                }
                XmlSequence returnValue = new XmlSequence(false);
                returnValue.ImportData((data as IDataSourceSequence));
                this.sequence = returnValue;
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
        /// One-based: this[1] reads element 0. The record is built with copy set to false, so its
        /// storage is the stored element itself, and its setters and ChangedField write straight
        /// into the list.
        /// </summary>
        public ModelStringTableFolderStringList this[int index] {
            get {
                ModelStringTableFolderStringList node = new ModelStringTableFolderStringList((this.sequence[(index - 1)] as IDataSource), false);
                return node;
            }
            set {
                // The item is marked Changed before its exported data replaces the element at the
                // shifted position.
                value.ChangeStatus = ChangeStatus.Changed;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        
        public void Add(ModelStringTableFolderStringList item) {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        public ModelStringTableFolderStringList Find(ModelStringTableFolderStringList.BaseField field, object val) {
            // Returns null when nothing matches. A match is wrapped without copying, so edits to
            // the returned record reach the stored element.
            IDataSourceNode node = (this.sequence.Find(field, val) as IDataSourceNode);
            if ((node == null)) {
                return null;
            }
            ModelStringTableFolderStringList returnValue = new ModelStringTableFolderStringList(node, false);
            return returnValue;
        }
        
        /// <summary>
        /// The position is passed on unshifted, unlike the one-based indexer.
        /// </summary>
        public void Insert(int position, ModelStringTableFolderStringList item) {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// The item is marked Deleted before its exported data is removed from the inner list.
        /// </summary>
        public void Remove(ModelStringTableFolderStringList item) {
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(ModelStringTableFolderStringList item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Each node is wrapped with the one-argument constructor, which copies, so reading status
        /// here leaves the list untouched. Each changed record gives only its edited fields. Add
        /// then marks every extract New, and the result, built without a schema, holds one entry
        /// per changed record.
        /// </summary>
        public ModelStringTableFolderStringListSequence GetChanges() {
            ModelStringTableFolderStringListSequence changes = new ModelStringTableFolderStringListSequence();
            changes.ChangesOnly = true;
            foreach (IDataSourceNode newNode in this.sequence) {
                ModelStringTableFolderStringList n = new ModelStringTableFolderStringList(newNode);
                if ((n.ChangeStatus != ChangeStatus.Unchanged)) {
                    changes.Add(n.GetChanges());
                }
            }
            return changes;
        }
    }
}
