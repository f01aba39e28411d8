/*
 * Wraps an XmlSequence of ApplicationHelp records so callers can read, add, insert, find and
 * remove typed items while the data itself stays in the underlying sequence. Items are stored as
 * exported data sources and wrapped again as ApplicationHelp on each read. Add, Insert, Remove and
 * the indexer setter each set a change status on the item as they go. Schema and element name live
 * in the sequence itself, so the sequence must exist before they are set. GetChanges walks the
 * sequence and collects the changes of each item whose status is not NotChanged into a new
 * sequence.
 */
namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    using System;
    using System.Xml.Serialization;
    using System.Collections;

    /// <summary>
    /// Class Implementation for ApplicationHelp.
    /// </summary>
    [CeliumGenerated()]
    [XmlType(TypeName="ApplicationHelp", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class ApplicationHelpSequence : ZenriNex.BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        /// <summary>
        /// Backing store for every member. The IDataSource constructors get it from ImportData, and
        /// ImportData can replace it wholesale.
        /// </summary>
        private XmlSequence sequence;
        
        /// <summary>
        /// Set on sequences built by GetChanges to mark them as holding only changed records.
        /// </summary>
        public bool ChangesOnly = false;
        
        /// <summary>
        /// A null or empty array converts to null, not to an empty sequence; otherwise the elements
        /// are passed to AddArray.
        /// </summary>
        public static implicit operator ApplicationHelpSequence(System.Array arr) {
            if (((arr == null) 
                        || (arr.Length == 0))) {
                return null;
            }
            ApplicationHelpSequence seq = new ApplicationHelpSequence();
            seq.AddArray(arr);
            return seq;
        }
        
        public override XmlSequence GetSequence() {
            return sequence;
        }
        
        public override Type GetNodeType() {
            return typeof(ApplicationHelp);
        }
        
        public ApplicationHelpSequence(IApplicationRepository app) {
            // Created before Schema and SchemaElementName are set, because those properties write
            // straight through to it.
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationHelp";
        }
        
        public ApplicationHelpSequence() {
            sequence = new XmlSequence();
        }
        
        public ApplicationHelpSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public ApplicationHelpSequence(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// The store comes from ImportData. If copy is false and a sequence is passed, the store is
        /// that same object, so edits show through both.
        /// </summary>
        public ApplicationHelpSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, ApplicationHelp.BaseField field) {
            Sort(ascDesc, (string)field);
        }

        public int Count {
            get {
                // The store is treated as an ArrayList here and in the indexer and Insert.
                return ((System.Collections.ArrayList)(sequence)).Count;
            }
        }

        /// <summary>
        /// The explicit interface form returns the same store as the public ExportData, not a copy.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData() {
            return ExportData();
        }

        // 
        // ISupportsSaxda.ExportData
        // 
        public override IDataSourceSequence ExportData() {
            return sequence;
        }
        
        // 
        // ISupportsSaxda.ImportData
        // 
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        
        // 
        // ISupportsSaxda.ImportData
        // 
        public void ImportData(IDataSource data, bool copy) {
            // A single node is first wrapped in a one-element sequence, so both branches below
            // receive a sequence.
            if ((data is ZenriNex.IDataSourceNode)) {
                data = new ZenriNex.XmlSequence(false, ((System.Collections.ICollection)(new object[] {
                                data})));
            }
            if (copy) {
                // Copying needs a sequence; any other data source throws InvalidCastException.
                if ((data is ZenriNex.IDataSourceSequence) == false) {
                    throw new InvalidCastException();
                }
                ZenriNex.XmlSequence newSeq = new ZenriNex.XmlSequence(false);
                newSeq.ImportData((data as ZenriNex.IDataSourceSequence));
                sequence = newSeq;
            }
            else {
                // Without copy, the store becomes the given object itself. It must therefore be an
                // XmlSequence, and later edits here change it too.
                this.sequence = ((ZenriNex.XmlSequence)(data));
            }
        }
        
        // 
        // BaseSequence.Schema
        // 
        public override Schema Schema {
            get {
                return sequence.Schema;
            }
            set {
                sequence.Schema = value;
            }
        }
        
        // 
        // BaseSequence.SchemaElementName
        // 
        public override string SchemaElementName {
            get {
                return sequence.SchemaElementName;
            }
            set {
                sequence.SchemaElementName = value;
            }
        }

        // 
        // ApplicationHelpSequence.Item[]
        // 
        public ApplicationHelp this[int index] {
            get {
                // Indexes are 1-based: this[1] reads element 0 of the store. The returned item
                // wraps the stored data without copying it.
                ApplicationHelp tempItem = new ApplicationHelp(((System.Collections.ArrayList)(sequence))[index - 1] as IDataSource, false);
                return tempItem;
            }
            set {
                // Marks the incoming item Modified before its exported data replaces the element
                // at index - 1.
                value.ChangeStatus = ChangeStatus.Modified;
                ((System.Collections.ArrayList)(sequence))[index - 1] = value.ExportData();
            }
        }

        // 
        // ApplicationHelpSequence.Add
        // 
        public void Add(ApplicationHelp item) {
            // Adding marks the item for insertion. The store keeps the item's exported data, not
            // the item object.
            item.ChangeStatus = ChangeStatus.Insert;
            sequence.Add(item.ExportData());
        }
        
        // 
        // ApplicationHelpSequence.Find
        // 
        public ApplicationHelp Find(ApplicationHelp.BaseField field, object val) {
            // No match gives null; a match is wrapped without copying, so the result views the
            // stored record.
            IDataSourceNode temp = (sequence.Find(field, val) as IDataSourceNode);
            if (temp == null) {
                return null;
            }
            return new ApplicationHelp(temp, false);
        }
        
        // 
        // ApplicationHelpSequence.Insert
        // 
        public void Insert(int position, ApplicationHelp item) {
            // position goes straight to the ArrayList, so it is 0-based, unlike the indexer.
            item.ChangeStatus = ChangeStatus.Insert;
            ((System.Collections.ArrayList)(sequence)).Insert(position, item.ExportData());
        }

        // 
        // ApplicationHelpSequence.Remove
        // 
        public void Remove(ApplicationHelp item) {
            item.ChangeStatus = ChangeStatus.Deletion;
            sequence.Remove(item.ExportData());
        }

        // 
        // ApplicationHelpSequence.IndexOf
        // 
        public int IndexOf(ApplicationHelp item) {
            // The position comes from the store unchanged, so it is not shifted to the indexer's
            // 1-based numbering.
            return sequence.IndexOf(item.ExportData());
        }
        
        // 
        // ApplicationHelpSequence.GetChanges
        // 
        public ApplicationHelpSequence GetChanges() {
            ApplicationHelpSequence changes = new ApplicationHelpSequence();
            changes.ChangesOnly = true;
            // Each stored node is wrapped with the single-argument constructor. Only nodes whose
            // status differs from NotChanged add their own GetChanges result.
            foreach (IDataSourceNode currNode in sequence) {
                ApplicationHelp appSeqItem = new ApplicationHelp(currNode);
                if ((appSeqItem.ChangeStatus != ChangeStatus.NotChanged)) {
                    changes.Add(appSeqItem.GetChanges());
                }
            }
            return changes;
        }
    }
}
