/*
 * Keeps an ordered list of ReportsDictionaryReportDictionary records as data nodes inside an
 * XmlSequence and hands out record objects that wrap those nodes. Add, Insert, Remove and the
 * indexer setter stamp a change status on the record before storing its exported data, and
 * GetChanges later reads those statuses back from each node. The indexer is one-based while Insert
 * passes its position through unchanged. ImportData and the constructors either copy incoming data
 * into a new XmlSequence or adopt the caller's sequence object.
 */
namespace BribeNia.DbFramework.Schema {
	using System;
	using System.Collections;
	using ZenriNex;
	
	[global::ZenriNex.CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsDictionaryReportDictionary")]
	public class ReportsDictionaryReportDictionarySequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        
        private XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or empty array converts to null rather than an empty sequence; otherwise base
        /// AddArray fills a new instance.
        /// </summary>
        public static implicit operator ReportsDictionaryReportDictionarySequence(System.Array arr) {
            if (arr == null || arr.Length == 0) {
                return null;
            }
            ReportsDictionaryReportDictionarySequence thebatch = new ReportsDictionaryReportDictionarySequence();
            thebatch.AddArray(arr);
            return thebatch;
        }
        
        public override XmlSequence GetSequence() {
            return sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(ReportsDictionaryReportDictionary);
        }
        
        public ReportsDictionaryReportDictionarySequence(IApplicationRepository app) {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ReportsDictionaryReportDictionary";
        }
        
        public ReportsDictionaryReportDictionarySequence() {
            sequence = new XmlSequence();
        }
        
        /// <summary>
        /// The sequence must also be an ICollection, or the cast throws InvalidCastException.
        /// </summary>
        public ReportsDictionaryReportDictionarySequence(IDataSourceSequence seq) {
            sequence = new XmlSequence(((ICollection)(seq)));
        }
        
        public ReportsDictionaryReportDictionarySequence(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// No schema is set here; the sequence keeps whatever schema the imported data brings.
        /// </summary>
        public ReportsDictionaryReportDictionarySequence(IDataSource source, bool copy) {
            ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, ReportsDictionaryReportDictionary.BaseField field) {
            // Packs the direction flag and the field name into an object array for the base Sort.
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
            // A single node is wrapped in a one-element XmlSequence so both branches below work
            // with a sequence.
            if (data is IDataSourceNode) {
                data = new XmlSequence(false, new object[] {
                            data});
            }
            if (copy) {
                // Copying needs a sequence, and anything that is neither a node nor a sequence
                // throws InvalidCastException.
                if (!(data is IDataSourceSequence)) {
                    throw new System.InvalidCastException();
                }
                XmlSequence v = new XmlSequence(false);
                v.ImportData((data as IDataSourceSequence));
                sequence = v;
            }
            else {
                // Without copying, the caller's XmlSequence becomes this object's list, so changes
                // show up on both sides.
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
        /// Index 1 reads sequence[0]. The getter wraps the node without copying, so edits through
        /// the returned record write into the stored node.
        /// </summary>
        public ReportsDictionaryReportDictionary this[int index] {
            get {
                ReportsDictionaryReportDictionary item = new ReportsDictionaryReportDictionary(sequence[(index - 1)] as IDataSource, false);
                return item;
            }
            set {
                value.ChangeStatus = ChangeStatus.Changed;
                sequence[(index - 1)] = value.ExportData();
            }
        }
        
        public void Add(ReportsDictionaryReportDictionary item) {
            // The status is set before exporting so that it is stored together with the node.
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }
        
        public ReportsDictionaryReportDictionary Find(ReportsDictionaryReportDictionary.BaseField field, object val) {
            // Searches by the field's name string; no match gives null, and a match is wrapped
            // without copying.
            IDataSourceNode node = (sequence.Find(((string)(field)), val) as IDataSourceNode);
            if (node == null) {
                return null;
            }
            return new ReportsDictionaryReportDictionary(((IDataSource)(node)), false);
        }
        
        public void Insert(int position, ReportsDictionaryReportDictionary item) {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }
        
        public void Remove(ReportsDictionaryReportDictionary item) {
            // The Deleted status is written to the item before its node is removed, so the item
            // object still carries it afterwards.
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(ReportsDictionaryReportDictionary item) {
            return sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Each node is copied into a record, and any record whose status is not Unchanged
        /// contributes its GetChanges result. Adding that result through Add stamps it New, so
        /// every entry in the returned sequence reads New.
        /// </summary>
        public ReportsDictionaryReportDictionarySequence GetChanges() {
            ReportsDictionaryReportDictionarySequence changes = new ReportsDictionaryReportDictionarySequence();
            changes.ChangesOnly = true;
            foreach (IDataSourceNode node in sequence) {
                ReportsDictionaryReportDictionary item = new ReportsDictionaryReportDictionary(((IDataSource)(node)));
                if (item.ChangeStatus != ChangeStatus.Unchanged) {
                    changes.Add(item.GetChanges());
                }
            }
            return changes;
        }
    }
}
