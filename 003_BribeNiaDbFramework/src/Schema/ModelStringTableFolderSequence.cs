/*
 * Keeps an ordered list of ModelStringTableFolder records in an XmlSequence and offers one-based
 * indexing, search, sorting and editing. Each edit sets a ChangeStatus on the item as it goes in.
 * A list starts empty, wraps another sequence, or comes from ImportData, which either copies the
 * source or takes it over by reference. Schema and SchemaElementName are read and written straight
 * through on the inner sequence, so whichever sequence ImportData installs decides them.
 * GetChanges walks the list and collects the entries whose status is not Unchanged.
 */
namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    
    
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ModelStringTableFolder")]
    public class ModelStringTableFolderSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        /// <summary>
        /// Backing store for every member. ImportData replaces it wholesale, so a reference taken
        /// from ExportData before an import still points at the old list.
        /// </summary>
        private XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or empty array gives null, not an empty sequence, so callers of this conversion
        /// must check for null. Otherwise the elements are handed to the base AddArray.
        /// </summary>
        public static implicit operator ModelStringTableFolderSequence(System.Array arr) {
            if ((arr == null) 
                        || (arr.Length == 0)) {
                return null;
            }
            ModelStringTableFolderSequence seq = new ModelStringTableFolderSequence();
            seq.AddArray(arr);
            return seq;
        }
        
        public override XmlSequence GetSequence() {
            return this.sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(ModelStringTableFolder);
        }
        
        /// <summary>
        /// Finds the schema through the application host and fixes the element name, so the list
        /// carries schema information from the start.
        /// </summary>
        public ModelStringTableFolderSequence(IApplicationRepository app) {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ModelStringTableFolder";
        }
        
        public ModelStringTableFolderSequence() {
            this.sequence = new XmlSequence();
        }
        
        public ModelStringTableFolderSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence(seq);
        }
        
        public ModelStringTableFolderSequence(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// No sequence is created here; ImportData assigns one in both branches or throws.
        /// </summary>
        public ModelStringTableFolderSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// BaseField's implicit conversion turns the field into its name string. The name and the
        /// direction flag are passed to the base Sort as a two-item object array.
        /// </summary>
        public void Sort(bool ascDesc, ModelStringTableFolder.BaseField field) {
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
        /// A single node is first wrapped in a one-element sequence, so both branches below only
        /// deal with sequences.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            if ((data is IDataSourceNode)) {
                data = new XmlSequence(false, new object[] {
                            data});
            }
            // Copying builds a fresh XmlSequence, so later edits here do not reach the caller's
            // data. Anything that is not a sequence is refused with InvalidCastException.
            if (copy) {
                if ((!(data is IDataSourceSequence))) {
                    throw new System.InvalidCastException();
                }
                XmlSequence returnValue = new XmlSequence(false);
                returnValue.ImportData((data as IDataSourceSequence));
                this.sequence = returnValue;
            }
            else {
                // Without copying the list is shared: edits made here change the caller's
                // XmlSequence. A source that is not an XmlSequence fails this cast with
                // InvalidCastException.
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
        /// The index is one-based: this[1] reads element 0 of the inner sequence, and this[0] asks
        /// for element -1.
        /// </summary>
        public ModelStringTableFolder this[int index] {
            get {
                ModelStringTableFolder node = new ModelStringTableFolder((this.sequence[(index - 1)] as IDataSource), false);
                return node;
            }
            set {
                // The incoming item is marked Changed before its exported data is stored at the
                // shifted position.
                value.ChangeStatus = ChangeStatus.Changed;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        
        public void Add(ModelStringTableFolder item) {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        public ModelStringTableFolder Find(ModelStringTableFolder.BaseField field, object val) {
            IDataSourceNode node = (this.sequence.Find(field, val) as IDataSourceNode);
            if ((node == null)) {
                return null;
            }
            ModelStringTableFolder returnValue = new ModelStringTableFolder(node, false);
            return returnValue;
        }
        
        /// <summary>
        /// Unlike the indexer, position is passed on as given, without the one-based shift.
        /// </summary>
        public void Insert(int position, ModelStringTableFolder item) {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// The item is marked Deleted before its exported data is removed from the inner list.
        /// </summary>
        public void Remove(ModelStringTableFolder item) {
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(ModelStringTableFolder item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// The result is built with the parameterless constructor, so no schema is set on it.
        /// Entries whose status is Unchanged are skipped. Add marks each collected entry New, so
        /// every entry in the result reports New whatever its status was here.
        /// </summary>
        public ModelStringTableFolderSequence GetChanges() {
            ModelStringTableFolderSequence changes = new ModelStringTableFolderSequence();
            changes.ChangesOnly = true;
            foreach (IDataSourceNode newNode in this.sequence) {
                ModelStringTableFolder n = new ModelStringTableFolder(newNode);
                if ((n.ChangeStatus != ChangeStatus.Unchanged)) {
                    changes.Add(n.GetChanges());
                }
            }
            return changes;
        }
    }
}
