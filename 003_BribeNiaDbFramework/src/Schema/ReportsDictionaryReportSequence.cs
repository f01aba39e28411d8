/*
 * Keeps an ordered list of ReportsDictionaryReport records as data nodes inside an XmlSequence,
 * using the same access and change-tracking scheme as the dictionary sequence above. Records are
 * wrapped on read and exported on write, and Add, Insert, Remove and the indexer setter stamp a
 * status on the record before storing it. GetChanges collects the partial copies of every record
 * that is not Unchanged. The indexer counts from one; Insert takes a raw position.
 */
namespace BribeNia.DbFramework.Schema {
	using System;
	using System.Collections;
	using ZenriNex;
	
	[global::ZenriNex.CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsDictionaryReport")]
	public class ReportsDictionaryReportSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        private XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// Returns null for a null or empty array instead of an empty sequence; otherwise the base
        /// AddArray loads the elements.
        /// </summary>
        public static implicit operator ReportsDictionaryReportSequence(System.Array arr) {
            if (((arr == null) 
                        || (arr.Length == 0))) {
                return null;
            }
            ReportsDictionaryReportSequence thebatch = new ReportsDictionaryReportSequence();
            thebatch.AddArray(arr);
            return thebatch;
        }
        
        public override XmlSequence GetSequence() {
            return sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(ReportsDictionaryReport);
        }
        
        /// <summary>
        /// Binds the list to the shared schema and the ReportsDictionaryReport element through the
        /// application's host.
        /// </summary>
        public ReportsDictionaryReportSequence(IApplicationRepository app) {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ReportsDictionaryReport";
        }
        
        public ReportsDictionaryReportSequence() {
            sequence = new XmlSequence();
        }
        
        /// <summary>
        /// Throws InvalidCastException if the given sequence is not also an ICollection.
        /// </summary>
        public ReportsDictionaryReportSequence(IDataSourceSequence seq) {
            sequence = new XmlSequence(((ICollection)(seq)));
        }
        
        public ReportsDictionaryReportSequence(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// The list stays unassigned until ImportData runs, and its schema comes from whatever that
        /// import supplies.
        /// </summary>
        public ReportsDictionaryReportSequence(IDataSource source, bool copy) {
            ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, ReportsDictionaryReport.BaseField field) {
            Sort(new object[] {ascDesc, ((string)(field))});
        }
        
        public int Count {
            get {
                return sequence.Count;
            }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return sequence;
        }
        
        public override IDataSourceSequence ExportData() {
            return sequence;
        }
        
        public void ImportData(IDataSource data) {
            ImportData(data, true);
        }
        
        public void ImportData(IDataSource data, bool copy) {
            // A lone node becomes a one-element XmlSequence first, so the checks below see a
            // sequence.
            if (data is IDataSourceNode) {
                data = new XmlSequence(false, new object[] {
                            data});
            }
            if (copy) {
                // Copying rejects anything that is not a sequence with InvalidCastException.
                if (!(data is IDataSourceSequence)) {
                    throw new System.InvalidCastException();
                }
                XmlSequence v = new XmlSequence(false);
                v.ImportData((data as IDataSourceSequence));
                sequence = v;
            }
            else {
                // The caller's XmlSequence is adopted as is, so both holders see the same list.
                sequence = ((XmlSequence)(data));
            }
        }
        
        public override Schema Schema {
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
        /// Index 1 maps to sequence[0]; records read here wrap the stored node directly, so their
        /// setters change it.
        /// </summary>
        public ReportsDictionaryReport this[int index] {
            get {
                ReportsDictionaryReport item = new ReportsDictionaryReport(sequence[(index - 1)] as IDataSource, false);
                return item;
            }
            set {
                // The record is marked Changed before export, so the status is stored with the
                // node.
                value.ChangeStatus = ChangeStatus.Changed;
                sequence[(index - 1)] = value.ExportData();
            }
        }
        
        public void Add(ReportsDictionaryReport item) {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Matches on the field's name string; returns null when nothing matches, otherwise wraps
        /// the found node without copying it.
        /// </summary>
        public ReportsDictionaryReport Find(ReportsDictionaryReport.BaseField field, object val) {
            IDataSourceNode node = (sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((node == null)) {
                return null;
            }
            return new ReportsDictionaryReport(((IDataSource)(node)), false);
        }
        
        /// <summary>
        /// The position goes to XmlSequence.Insert as given, without the minus-one shift the
        /// indexer applies.
        /// </summary>
        public void Insert(int position, ReportsDictionaryReport item) {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }
        
        public void Remove(ReportsDictionaryReport item) {
            // The item keeps its Deleted status after its node leaves the list.
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(ReportsDictionaryReport item) {
            return sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Copies each node into a record and keeps the GetChanges result of each record whose
        /// status is not Unchanged; Add then marks each kept entry New.
        /// </summary>
        public ReportsDictionaryReportSequence GetChanges() {
            ReportsDictionaryReportSequence changes = new ReportsDictionaryReportSequence();
            changes.ChangesOnly = true;
            foreach (IDataSourceNode node in sequence) {
                ReportsDictionaryReport item = new ReportsDictionaryReport(((IDataSource)(node)));
                if ((item.ChangeStatus != ChangeStatus.Unchanged)) {
                    changes.Add(item.GetChanges());
                }
            }
            return changes;
        }
    }
}
