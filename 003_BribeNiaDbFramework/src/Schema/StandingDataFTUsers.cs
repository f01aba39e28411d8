/*
 * Gives a typed, list-style view over an XmlSequence of StandingDataFTUsers nodes, plus a services
 * class that only holds the query host. The sequence uses one-based indexing and wraps each node
 * it reads in a StandingDataFTUsers without copying. It stamps change statuses on items as they
 * are added, inserted, removed or replaced. GetChanges walks the nodes and gathers the change sets
 * of items that are not Unchanged.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Xml.Serialization;
    using Utility = Radeo.Utilities.Utility;
    using System.Xml;

    
    
    /// <summary>
    /// Holds the query host only; Instance creates a new object on every call.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    public class StandingDataFTUsersTypeServices {
        private ZenriNex.IQueryEngineHost host;

        public static StandingDataFTUsersTypeServices Instance (AppObjects app) {
            return new StandingDataFTUsersTypeServices(app.Host);
        }
        
        public StandingDataFTUsersTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataFTUsers")]
    public class StandingDataFTUsersSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
        private ZenriNex.XmlSequence sequence;
        public bool ChangesOnly = false;


        // implicitly convert an array to a sequence - mainly used for serialization purposes
        public static implicit operator StandingDataFTUsersSequence(Array arr) {
            // A null or empty array becomes null rather than an empty sequence, so callers must
            // check for null.
            if (arr == null || arr.Length == 0) {
                return null;
            }
            
            StandingDataFTUsersSequence seq = new StandingDataFTUsersSequence();
            
            seq.AddArray(arr);
            
            return seq;
        }

        public override ZenriNex.XmlSequence GetSequence () {
            return sequence;
        }
        public override Type GetNodeType () {
            return typeof(StandingDataFTUsers);
        }
        
        /// <summary>
        /// This constructor loads the schema; the others leave Schema and SchemaElementName to
        /// whatever sequence they hold.
        /// </summary>
        public StandingDataFTUsersSequence(ZenriNex.IApplicationRepository app) {
            sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;

            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "StandingDataFTUsers";
        }

        public StandingDataFTUsersSequence() {
            sequence = new ZenriNex.XmlSequence();
        }
        
        public StandingDataFTUsersSequence(ZenriNex.IDataSourceSequence seq) {
            sequence = new ZenriNex.XmlSequence(seq);
        }
        
        public StandingDataFTUsersSequence(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// sequence is not created first, since ImportData assigns it without reading it.
        /// </summary>
        public StandingDataFTUsersSequence(ZenriNex.IDataSource source, bool copy) {
            ImportData(source, copy);
        }
        public void Sort(bool ascDesc, StandingDataFTUsers.BaseField field) {
            base.Sort(ascDesc, (string)field);
        }

        public int Count {
            get {
                return sequence.Count;
            }
        }
        
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return sequence;
        }
        public override ZenriNex.IDataSourceSequence ExportData() {
            return sequence;
        }

        public void ImportData(ZenriNex.IDataSource data) {
            ImportData(data, true);
        }
        
        /// <summary>
        /// A single node is first wrapped in a one-element sequence, so even the non-copy path ends
        /// up with a new wrapper rather than the caller's node. Copying needs an
        /// IDataSourceSequence and fills a fresh XmlSequence. Not copying adopts the given
        /// XmlSequence, and the cast throws for any other sequence type.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            
            if (data is ZenriNex.IDataSourceNode) {
                data = new ZenriNex.XmlSequence(false, new object[] { data });
            }
            
            if (copy) {
                if (!(data is ZenriNex.IDataSourceSequence)) {
                    throw new InvalidCastException();
                }
                
                ZenriNex.XmlSequence new_sequence = new ZenriNex.XmlSequence(false);
                
                new_sequence.ImportData(data as ZenriNex.IDataSourceSequence);
                
                sequence = new_sequence;
                
            } else {
                sequence = (ZenriNex.XmlSequence)data;
            }
        }
        
        public override ZenriNex.Schema Schema {
            get {
                    return sequence.Schema;
            }
            set {
                sequence.Schema = value;
            }
        }

        public override string SchemaElementName {
            get {
                return sequence.SchemaElementName;
            }
            set {
                sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// One-based: index 1 reads sequence[0], and index 0 reaches sequence[-1]. The getter wraps
        /// the node without copying, so edits through the result go into this sequence.
        /// </summary>
        public StandingDataFTUsers this[int index] {
            get {
                
                StandingDataFTUsers retVal = new StandingDataFTUsers(sequence[index-1] as ZenriNex.IDataSource, false);
                
                
                
                return retVal;
            }
            set {
                // The item is marked Dirty before its data is stored, so the stored data carries
                // that status.
                value.ChangeStatus = ZenriNex.ChangeStatus.Dirty;
                 
                sequence[index-1] = value.ExportData();
            }
        }
        
        public void Add(StandingDataFTUsers item) {
            if (item.ChangeStatus != ZenriNex.ChangeStatus.Added) {
                item.ChangeStatus = ZenriNex.ChangeStatus.Added;
            }
        
            sequence.Add(item.ExportData());
        }
        
        public StandingDataFTUsers Find(StandingDataFTUsers.BaseField field, object val) {
            ZenriNex.IDataSourceNode node = sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
            if (node == null) return null;
            
            return new StandingDataFTUsers(node as ZenriNex.IDataSource, false);
        }
        /// <summary>
        /// position is passed straight through, unlike the indexer, which subtracts one.
        /// </summary>
        public void Insert(int position, StandingDataFTUsers item) {
            if (item.ChangeStatus != ZenriNex.ChangeStatus.Added) {
                item.ChangeStatus = ZenriNex.ChangeStatus.Added;
            }
            
            sequence.Insert(position, item.ExportData());
        }

        /// <summary>
        /// The item is marked Removed before its exported data is matched and removed from the
        /// sequence.
        /// </summary>
        public void Remove(StandingDataFTUsers item) {
            if (item.ChangeStatus != ZenriNex.ChangeStatus.Removed) {
                item.ChangeStatus = ZenriNex.ChangeStatus.Removed;
            }
        
            sequence.Remove(item.ExportData());
        }
        
        /// <summary>
        /// Returns the sequence's own index, not the one-based index the indexer takes.
        /// </summary>
        public int IndexOf(StandingDataFTUsers item) {
            return sequence.IndexOf((object)item.ExportData());
        }

        /// <summary>
        /// Each node is wrapped through the single-argument constructor and skipped if Unchanged.
        /// Add then marks every gathered change set Added, so the result does not keep whether an
        /// item was Dirty, Added or Removed.
        /// </summary>
        public StandingDataFTUsersSequence GetChanges() {
            StandingDataFTUsersSequence changes = new StandingDataFTUsersSequence();
            changes.ChangesOnly = true;
            
            foreach (ZenriNex.IDataSourceNode node in sequence) {
                StandingDataFTUsers item = new StandingDataFTUsers(node as ZenriNex.IDataSource);
                
                if (item.ChangeStatus != ZenriNex.ChangeStatus.Unchanged) {
                    changes.Add(item.GetChanges());
                }
            }
            
            return changes;
        }
    }
}
