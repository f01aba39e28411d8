namespace BribeNia.DbFramework.Schema {
    /// <summary>Provides a typed, editable, serializable sequence container for entity ReportsChanges.</summary>
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ReportsChanges"), ZenriNex.CeliumGeneratedAttribute()]
    public class ReportsChangesSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
        
        private ZenriNex.XmlSequence sequence;
        
        public bool ChangesOnly;

        /// <summary>Covert an Array to a ReportsChangesSequence.</summary>
        /// <param name="arr">A Array of elements of appropriate type.</param>
        public static implicit operator ReportsChangesSequence(System.Array arr) {
            // A null or empty array yields null rather than an empty sequence, so callers
            // converting arrays must check the result before use.
            if ((arr == null) || (arr.Length == 0)) {
                return null;
            }
            ReportsChangesSequence Sq = new ReportsChangesSequence();
            Sq.AddArray(arr);
            return Sq;
        }
        /// <summary>Get the underlying typed, editable, serializable XmlSequence from the BaseSequence.</summary>
        public override ZenriNex.XmlSequence GetSequence() {
            return this.sequence;
        }
        public override System.Type GetNodeType() {
            return typeof(ReportsChanges);
        }
        /// <summary>Initializes a new instance of the ReportsChangesSequence class.</summary>
        /// <param name="app">The application's Repository.</param>
        public ReportsChangesSequence(ZenriNex.IApplicationRepository app) {
            sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost schHost = app.Host;
            this.Schema = schHost.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ReportsChanges";
        }
        /// <summary>Initializes a new instance of the ReportsChangesSequence class.</summary>
        public ReportsChangesSequence() {
            sequence = new ZenriNex.XmlSequence();
        }
        /// <summary>Initializes a new instance of the ReportsChangesSequence class and populates it from an IDataSourceSequence.</summary>
        /// <param name="seq">Initializes sequence.</param>
        public ReportsChangesSequence(ZenriNex.IDataSourceSequence seq) {
            sequence = new ZenriNex.XmlSequence(seq);
        }
        /// <summary>Initializes a new instance of the ReportsChangesSequence class and copies data from an ISchemaDataSource.</summary>
        /// <param name="source">Data values must appropriate for generic ISchemaDataSource interface</param>
        public ReportsChangesSequence(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        /// <summary>Initializes a new instance of the ReportsChangesSequence class and populates it from an ISchemaDataSource.</summary>
        /// <param name="source">Data source</param>
        /// <param name="copy">whether to copy data or just set reference to data.</param>
        public ReportsChangesSequence(ZenriNex.IDataSource source, bool copy) {
            ImportData(source, copy);
        }
        /// <summary>Sort sequence by a specific Field</summary>
        /// <param name="ascDesc">Sort ascending or descending.</param>
        /// <param name="field">Name of field to sort on.</param>
        public void Sort(bool ascDesc, ReportsChanges.BaseField field) {
            // The base sort takes an object array of direction then field name; the field wrapper
            // converts implicitly to its name string.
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
            // A single node is wrapped in a one-element sequence first, so both branches below
            // only ever see sequence data.
            if ((data is ZenriNex.IDataSourceNode)) {
                // Save the current node schema (eg Bill), create the sequence type schema, and create a new sequence of the node, then load that sequence
                data = new ZenriNex.XmlSequence(false,new object[]{data});
            }
            if (copy) {
                // Only sequence sources can be copied; anything else fails here with
                // InvalidCastException before the current sequence is replaced.
                if (!(data is ZenriNex.IDataSourceSequence)) {
                    throw new System.InvalidCastException();
                }
                ZenriNex.XmlSequence newArray = new ZenriNex.XmlSequence(false);
                newArray.ImportData((data as ZenriNex.IDataSourceSequence));
                sequence = newArray;
            }
            else {
                // Without copying, the source is shared by reference and must actually be an
                // XmlSequence, or the cast throws.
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

        /// <summary>Gets or Sets a ReportsChangesTypeData at an index.</summary>
        public ReportsChanges this[int index] {
            get {
                // The indexer is one-based: index 1 reads element 0 of the underlying sequence, so
                // index 0 falls outside the range. The item wraps the stored node without copying,
                // so edits through it write to this sequence's storage.
                ReportsChanges retVal = new ReportsChanges((this.sequence[(index - 1)] as ZenriNex.IDataSource), false);
                return retVal;
            }
            set {
                // Replacing an item marks it Modified before export, so the status travels with
                // the stored data and GetChanges will pick it up.
                value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        /// <summary>Add an object of type ReportsChangesType.</summary>
        /// <param name="item">ReportsChangesTypeData object to be added.</param>
        public void Add(ReportsChanges item) {
            // Every added item is marked New, whatever status it had before, which makes it count
            // as a change on the next GetChanges call.
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        /// <summary>Find the first ReportsChangesType with a matching Field value.</summary>
        /// <param name="field">Identifies which field to search on.</param>
        /// <param name="val">Value to look for. Must be converted to System.DBNull.Value if DBNull is desired.</param>
        public ReportsChanges Find(ReportsChanges.BaseField field, object val) {
            // The result is null when no element matches, and also when the match is not a node.
            ZenriNex.IDataSourceNode childNode = (this.sequence.Find(field, val) as ZenriNex.IDataSourceNode);
            if ((childNode == null)) {
                return null;
            }
            return new ReportsChanges(childNode, false);
        }
        /// <summary>Insert a ReportsChangesTypeData object at a sepcific position.</summary>
        /// <param name="position">The ReportsChangesType will be inserted AT this position. The current object at this position will have it's position value incremented and move down the queue. All subsequant objects will all be incremented as well. Valid values are 1 through Count+1.</param>
        /// <param name="item">ReportsChangesTypeData object to be inserted.</param>
        public void Insert(int position, ReportsChanges item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            // The position is passed on unchanged, so it follows the one-based numbering given in
            // the parameter notes, from 1 up to Count plus 1.
            this.sequence.Insert(position, item.ExportData());
        }
        /// <summary>Remove a specific ReportsChanges from the sequence if it exists.</summary>
        /// <param name="item">ReportsChanges data object to be removed.</param>
        public void Remove(ReportsChanges item) {
            // The item is marked Deleted before removal, so the exported data matches the stored
            // data only if status is part of the compare.
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        /// <summary>Get the position in the sequence of a specific ReportsChanges.</summary>
        /// <param name="item">ReportsChanges data object</param>
        public int IndexOf(ReportsChanges item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        public ReportsChangesSequence GetChanges() {
            ReportsChangesSequence retVal = new ReportsChangesSequence();
            retVal.ChangesOnly = true;
            // Each node is copied, so reading the status and the changed fields here never alters
            // this sequence. Unchanged items are skipped, and each item that is kept holds only
            // its own changed fields.
            foreach (ZenriNex.IDataSourceNode ds in this.sequence) {
                ReportsChanges item = new ReportsChanges(ds);
                if ((item.ChangeStatus != ZenriNex.ChangeStatus.UnChanged)) {
                    // Add sets each copied item's status to New, so inside the result the original
                    // Modified or Deleted status is replaced.
                    retVal.Add(item.GetChanges());
                }
            }
            return retVal;
        }
    }
}
