#pragma warning disable 1591

namespace BribeNia.AlleRix.Schema {
    
    /// <summary>
    /// This class is used to collect and manage a set of StandingDataReportSubscriptionsArchive objects.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    [System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="StandingDataReportSubscriptionsArchive")]
    public class StandingDataReportSubscriptionsArchiveSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
        
        private ZenriNex.XmlSequence sequence;
        
        /// <summary>
        /// Converts an array of BaseNode-derived objects to
        /// a StandingDataReportSubscriptionsArchiveSequence.
        /// </summary>
        public static implicit operator StandingDataReportSubscriptionsArchiveSequence (System.Array arr) {
            // A null or empty array gives a null sequence, not an empty one, so callers must check
            // for null after the conversion.
            if(arr == null || arr.Length == 0) return null;
            StandingDataReportSubscriptionsArchiveSequence seq = new StandingDataReportSubscriptionsArchiveSequence();
            seq.AddArray(arr);
            return seq;
        }
    
    
        public override ZenriNex.XmlSequence GetSequence() {
            return this.sequence;
        }

        public override System.Type GetNodeType() {
            return typeof(BribeNia.AlleRix.Schema.StandingDataReportSubscriptionsArchive);
        }

        public bool ChangesOnly = false;
        
        /// <summary>
        /// This constructor instantiates an object of StandingDataReportSubscriptionsArchiveSequence.
        /// </summary>
        public StandingDataReportSubscriptionsArchiveSequence(ZenriNex.IApplicationRepository app) {
            // The sequence must exist before Schema and SchemaElementName are set, because both
            // write through to it.
            this.sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            SchemaElementName = "StandingDataReportSubscriptionsArchive";
        }

        public StandingDataReportSubscriptionsArchiveSequence() {
            this.sequence = new ZenriNex.XmlSequence();
        }

        public StandingDataReportSubscriptionsArchiveSequence(ZenriNex.IDataSourceSequence seq) {
            // Wraps the given sequence's items in a new XmlSequence. The cast throws if seq is not
            // an ICollection.
            this.sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)(seq));
        }
        
        public StandingDataReportSubscriptionsArchiveSequence(ZenriNex.IDataSource source) : this(source, true) {}
        
        public StandingDataReportSubscriptionsArchiveSequence(ZenriNex.IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, StandingDataReportSubscriptionsArchive.BaseField field){
            // Packs the direction flag and the field into the object array that the base Sort
            // expects.
            this.Sort(new object[]{ascDesc, field});
        }
        
        /// <summary>
        /// Returns the number of StandingDataReportSubscriptionsArchive objects in the sequence.
        /// </summary>
        public int Count {
            get {return ((System.Collections.ArrayList)(this.sequence)).Count;}
        }

        //------------------------------------
        // Interface implementations
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return this.sequence;
        }

        public override ZenriNex.IDataSourceSequence ExportData() {
            return this.sequence;
        }

        public void ImportData(ZenriNex.IDataSource data) {
            this.ImportData(data, true);
        }
        
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            if(data is ZenriNex.IDataSourceNode){
                // A single node is wrapped in a one-item sequence, so both nodes and sequences can
                // be imported.
                data = new ZenriNex.XmlSequence(false, new object[]{data});
            }
            
            if(copy){
                // After the wrap above, anything that is neither a node nor a sequence fails here.
                if(!(data is ZenriNex.IDataSourceSequence)) throw new System.InvalidCastException();
                ZenriNex.XmlSequence newValue = new ZenriNex.XmlSequence(false);
                newValue.ImportData(data as ZenriNex.IDataSourceSequence);
                this.sequence = newValue;
            }
            else{
                // Without copying, this object shares the caller's sequence, and changes made
                // through either one show in the other.
                this.sequence = (ZenriNex.XmlSequence)(data);
            }
        }
        
        /// <summary>
        /// This property is used to reference and/or modify the schema for the StandingDataReportSubscriptionsArchiveSequence
        /// </summary>
        public override ZenriNex.Schema Schema {
            set {
                this.sequence.Schema = value;
            }
            get {
                return this.sequence.Schema;
            }
        }
        
        /// <summary>
        /// This property is used to reference and/or modify the complex type for StandingDataReportSubscriptionsArchiveSequence
        /// </summary>
        public override string SchemaElementName {
            get {
                return this.sequence.SchemaElementName;
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// This accessor is used to reference and/or modify an individual StandingDataReportSubscriptionsArchive object that
        /// is part of the sequence.
        /// </summary>
        public StandingDataReportSubscriptionsArchive this[int index] {
            get {
                // The indexer is 1-based: index 1 maps to list slot 0, so index 0 throws. The
                // returned record shares the node, so setting its fields changes the sequence
                // entry in place.
                StandingDataReportSubscriptionsArchive rtn = new StandingDataReportSubscriptionsArchive(((System.Collections.ArrayList)(this.sequence))[index - 1] as ZenriNex.IDataSource, false);
                return rtn;
            }
            set {
                // Assigning a record marks it Changed before storing it, so GetChanges picks it
                // up.
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                ((System.Collections.ArrayList)(this.sequence))[index - 1] = value.ExportData();
            }

        }
        
        /// <summary>
        /// Adds a StandingDataReportSubscriptionsArchive object to the sequence.
        /// </summary>
        public void Add(StandingDataReportSubscriptionsArchive item) {
            // The caller's item is marked New, so the status is changed on the object the caller
            // passed in.
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Finds a StandingDataReportSubscriptionsArchive object in the sequence based upon the specified field and value.
        /// </summary>
        public StandingDataReportSubscriptionsArchive Find(StandingDataReportSubscriptionsArchive.BaseField field, object val) {
            // Returns a wrapper over the matching node that shares its storage, or null if no node
            // matches.
            ZenriNex.IDataSourceNode node = this.sequence.Find(field, val) as ZenriNex.IDataSourceNode;
            if(node == null) return null;
            return new StandingDataReportSubscriptionsArchive(node, false);
        }
        
        /// <summary>
        /// Inserts a StandingDataReportSubscriptionsArchive object at the specified position.
        /// </summary>
        public void Insert(int position, StandingDataReportSubscriptionsArchive item) {
            // Unlike the indexer, position here is 0-based because it goes straight to
            // ArrayList.Insert.
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            ((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// Removes a StandingDataReportSubscriptionsArchive object from the sequence.
        /// </summary>
        public void Remove(StandingDataReportSubscriptionsArchive item) {
            // The status is set before removal, so a record that shares storage with the removed
            // node still reads as Removed afterwards.
            item.ChangeStatus = ZenriNex.ChangeStatus.Removed;
            this.sequence.Remove(item.ExportData());
        }
        
        
        /// <summary>
        /// Returns the index of the StandingDataReportSubscriptionsArchive item in the sequence.
        /// </summary>
        public int IndexOf(StandingDataReportSubscriptionsArchive item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// This function returns a new StandingDataReportSubscriptionsArchiveSequence containing the changes found in
        /// the StandingDataReportSubscriptionsArchives contained in this
        /// sequence.
        /// </summary>
        public BribeNia.AlleRix.Schema.StandingDataReportSubscriptionsArchiveSequence GetChanges() {
            // The result is always a new sequence, and it is empty when nothing changed. Each row
            // is copied, and only rows whose status is not Unchanged are included.
            StandingDataReportSubscriptionsArchiveSequence rtn = new StandingDataReportSubscriptionsArchiveSequence();

            rtn.ChangesOnly = true;
            
            foreach(ZenriNex.IDataSourceNode node in this.sequence){
              StandingDataReportSubscriptionsArchive row = new StandingDataReportSubscriptionsArchive(node);
              if (row.ChangeStatus != ZenriNex.ChangeStatus.Unchanged){
                // Add stamps each change-only copy as New, whatever status the original row had.
                rtn.Add(row.GetChanges());
              }              
            }
            return rtn;
        }

    }
}
#pragma warning restore 1591
