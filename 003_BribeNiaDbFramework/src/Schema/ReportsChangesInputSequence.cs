namespace BribeNia.DbFramework.Schema {
    [ZenriNex.CeliumGeneratedAttribute()]
    public class ReportsChangesInputTypeServices {
        
        private ZenriNex.IQueryEngineHost host;

        public static ReportsChangesInputTypeServices Instance(AppObjects app) {
            return new ReportsChangesInputTypeServices(app.Host);
        }
     
        public ReportsChangesInputTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }
    /// <summary>Provides a typed, editable, serializable sequence container for entity ReportsChangesInput.</summary>
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ReportsChangesInput"), ZenriNex.CeliumGeneratedAttribute()]
    public class ReportsChangesInputSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
        
        private ZenriNex.XmlSequence sequence;
        
        public bool ChangesOnly;

        /// <summary>Covert an Array to a ReportsChangesInputSequence.</summary>
        /// <param name="arr">A Array of elements of appropriate type.</param>
        public static implicit operator ReportsChangesInputSequence(System.Array arr) {
            // A null or empty array yields null rather than an empty sequence.
            if ((arr == null) || (arr.Length == 0)) {
                return null;
            }
            ReportsChangesInputSequence Sq = new ReportsChangesInputSequence();
            Sq.AddArray(arr);
            return Sq;
        }
        /// <summary>Get the underlying typed, editable, serializable XmlSequence from the BaseSequence.</summary>
        public override ZenriNex.XmlSequence GetSequence() {
            return this.sequence;
        }
        public override System.Type GetNodeType() {
            return typeof(ReportsChangesInput);
        }
        /// <summary>Initializes a new instance of the ReportsChangesInputSequence class.</summary>
        /// <param name="app">The application's Repository.</param>
        public ReportsChangesInputSequence(ZenriNex.IApplicationRepository app) {
            sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost schHost = app.Host;
            this.Schema = schHost.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ReportsChangesInput";
        }
        /// <summary>Initializes a new instance of the ReportsChangesInputSequence class.</summary>
        public ReportsChangesInputSequence() {
            sequence = new ZenriNex.XmlSequence();
        }

        /// <summary>Initializes a new instance of the ReportsChangesInputSequence class and populates it from an IDataSourceSequence.</summary>
        /// <param name="seq">Initializes sequence.</param>
        public ReportsChangesInputSequence(ZenriNex.IDataSourceSequence seq) {
            sequence = new ZenriNex.XmlSequence(seq);
        }
        /// <summary>Initializes a new instance of the ReportsChangesInputSequence class and copies data from an ISchemaDataSource.</summary>
        /// <param name="source">Data values must appropriate for generic ISchemaDataSource interface</param>
        public ReportsChangesInputSequence(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        /// <summary>Initializes a new instance of the ReportsChangesInputSequence class and populates it from an ISchemaDataSource.</summary>
        /// <param name="source">Data source</param>
        /// <param name="copy">whether to copy data or just set reference to data.</param>
        public ReportsChangesInputSequence(ZenriNex.IDataSource source, bool copy) {
            ImportData(source, copy);
        }

        /// <summary>Sort sequence by a specific Field</summary>
        /// <param name="ascDesc">Sort ascending or descending.</param>
        /// <param name="field">Name of field to sort on.</param>
        public void Sort(bool ascDesc, ReportsChangesInput.BaseField field) {
            // The base sort takes direction and then field name; the field converts implicitly to
            // its name.
            base.Sort(new object[] {
                        ascDesc,
                        ((string)(field))});
        }

        /// <summary>Returns number of items in sequence.</summary>
        public int Count {
            get {
                return this.sequence.Count;
            }
        }

        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return this.sequence;
        }

        /// <summary>Exports the data from a node in XML.</summary>
        public override ZenriNex.IDataSourceSequence ExportData() {
            return this.sequence;
        }

        /// <summary>Import data from an ISchemaDataSource.</summary>
        /// <param name="data">Data source - must be an IDataSourceSequence.</param>
        /// <remarks>data source will be copied</remarks>
        public void ImportData(ZenriNex.IDataSource data) {
            this.ImportData(data, true);
        }
        /// <summary>Import data from an ISchemaDataSource.</summary>
        /// <param name="data">Data source.</param>
        /// <param name="copy">Whether to copy data into this node or use the reference.</param>
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            // A single node is first wrapped in a one-element sequence, so the steps below only
            // handle sequences.
            if ((data is ZenriNex.IDataSourceNode)) {
                // Save the current node schema (eg Bill), create the sequence type schema, and create a new sequence of the node, then load that sequence
                data = new ZenriNex.XmlSequence(false,new object[]{data});
            }
            if (copy) {
                // Copying needs sequence data; any other source throws before the current sequence
                // is replaced.
                if (!(data is ZenriNex.IDataSourceSequence)) {
                    throw new System.InvalidCastException();
                }
                ZenriNex.XmlSequence newArray = new ZenriNex.XmlSequence(false);
                newArray.ImportData((data as ZenriNex.IDataSourceSequence));
                sequence = newArray;
            }
            else {
                // The source is shared by reference, not copied, and must be an XmlSequence or the
                // cast throws.
                sequence = ((ZenriNex.XmlSequence)(data));
            }
        }        

        /// <summary>Get the Schema for this node.</summary>
        public override ZenriNex.Schema Schema {
            get {
                return this.sequence.Schema;
            }
            set {
                this.sequence.Schema = value;
            }
        }
        /// <summary>Get the element type within the schema for this node.</summary>
        public override string SchemaElementName {
            get {
                return this.sequence.SchemaElementName;
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }

        /// <summary>Gets or Sets a ReportsChangesInputTypeData at an index.</summary>
        public ReportsChangesInput this[int index] {
            get {
                // The indexer is one-based, so index 1 maps to element 0. The returned item shares
                // the stored node, and edits through it change this sequence.
                ReportsChangesInput retVal = new ReportsChangesInput((this.sequence[(index - 1)] as ZenriNex.IDataSource), false);
                return retVal;
            }
            set {
                // Marking the item Modified before export stores the status with the replaced
                // element.
                value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        /// <summary>Add an object of type ReportsChangesInputType.</summary>
        /// <param name="item">ReportsChangesInputTypeData object to be added.</param>
        public void Add(ReportsChangesInput item) {
            // Every added item is marked New, replacing any earlier status.
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        /// <summary>Find the first ReportsChangesInputType with a matching Field value.</summary>
        /// <param name="field">Identifies which field to search on.</param>
        /// <param name="val">Value to look for. Must be converted to System.DBNull.Value if DBNull is desired.</param>
        public ReportsChangesInput Find(ReportsChangesInput.BaseField field, object val) {
            ZenriNex.IDataSourceNode childNode = (this.sequence.Find(field, val) as ZenriNex.IDataSourceNode);
            if ((childNode == null)) {
                return null;
            }
            return new ReportsChangesInput(childNode, false);
        }
        /// <summary>Insert a ReportsChangesInputTypeData object at a sepcific position.</summary>
        /// <param name="position">The ReportsChangesInputType will be inserted AT this position. The current object at this position will have it's position value incremented and move down the queue. All subsequant objects will all be incremented as well. Valid values are 1 through Count+1.</param>
        /// <param name="item">ReportsChangesInputTypeData object to be inserted.</param>
        public void Insert(int position, ReportsChangesInput item) {
            // The position is passed on unchanged, and the parameter notes give its valid range as
            // 1 through Count plus 1.
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Insert(position, item.ExportData());
        }
        /// <summary>Remove a specific ReportsChangesInput from the sequence if it exists.</summary>
        /// <param name="item">ReportsChangesInput data object to be removed.</param>
        public void Remove(ReportsChangesInput item) {
            // The item is marked Deleted before the removal is attempted.
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        /// <summary>Get the position in the sequence of a specific ReportsChangesInput.</summary>
        /// <param name="item">ReportsChangesInput data object</param>
        public int IndexOf(ReportsChangesInput item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        public ReportsChangesInputSequence GetChanges() {
            ReportsChangesInputSequence retVal = new ReportsChangesInputSequence();
            retVal.ChangesOnly = true;
            // Each node is copied and unchanged items are skipped. Add then marks every copied
            // item New, so the result does not keep the original statuses.
            foreach (ZenriNex.IDataSourceNode ds in this.sequence) {
                ReportsChangesInput item = new ReportsChangesInput(ds);
                if ((item.ChangeStatus != ZenriNex.ChangeStatus.UnChanged)) {
                    retVal.Add(item.GetChanges());
                }
            }
            return retVal;
        }
    }
}
