/*
 * Provides a services holder for TasksImportSkeema records and a list wrapper that stores each
 * record as exported data in an XmlSequence. Items are wrapped into TasksImportSkeema objects when
 * read and exported again when written. Add, Insert, Remove and the indexer setter stamp each
 * item's change status first. GetChanges walks the stored nodes and collects the changes of every
 * node whose status is not Unchanged.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Xml.Serialization;
    using System.Windows.Forms;
    using System.Collections;
    using Radeo.Utilities; 
    using ZenriNex; 

    /// <summary>
    /// Holds the query host; Instance builds a new object on every call.
    /// </summary>
    [CeliumGenerated]
    public class TasksImportSkeemaTypeServices
    {
        IQueryEngineHost host;
        public static TasksImportSkeemaTypeServices Instance(AppObjects app) { return new TasksImportSkeemaTypeServices(app.Host); }
        public TasksImportSkeemaTypeServices(IQueryEngineHost host) { this.host = host; }
    }

    [CeliumGenerated]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="TasksImportSkeema")]
    public class TasksImportSkeemaSequence : BaseSequence , IProvidesSchema, ISupportsSaxda
    {  
        XmlSequence sequence;
        public bool ChangesOnly;
        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence.
        /// </summary>
        public static implicit operator TasksImportSkeemaSequence(System.Array arr)
        {
            if (arr == null || arr.Length == 0) { return null; }
            TasksImportSkeemaSequence seq = new TasksImportSkeemaSequence(); 
            seq.AddArray(arr);
            return seq;
        }
        
        public override XmlSequence GetSequence() { return sequence; }
        public override Type GetNodeType() { return typeof(TasksImportSkeema); }
        public TasksImportSkeemaSequence(IApplicationRepository app) 
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host; 
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "TasksImportSkeema"; 
            
        }
        public TasksImportSkeemaSequence() { sequence = new XmlSequence(); }
        /// <summary>
        /// The given sequence must also be an ICollection, or the cast throws InvalidCastException.
        /// </summary>
        public TasksImportSkeemaSequence(IDataSourceSequence seq) { sequence = new XmlSequence((System.Collections.ICollection)seq); }

        public TasksImportSkeemaSequence(IDataSource source) : this(source, true) { }

        public TasksImportSkeemaSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }
      

        /// <summary>
        /// Passes the direction flag and the field's name together, as one object array, to the
        /// base Sort.
        /// </summary>
        public void Sort(bool ascDesc, TasksImportSkeema.BaseField field)
        {
            base.Sort(new object[] { ascDesc, (string)field });
        }

        /// <summary>
        /// Relies on the held XmlSequence being usable as an ArrayList.
        /// </summary>
        public int Count { get { return ((System.Collections.ArrayList)sequence).Count; } }
        
        IDataSource ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }

        public override IDataSourceSequence ExportData()
        {
            return sequence;            
        }

        public void ImportData(IDataSource data)
        {
            ImportData(data, true);
        }

        /// <summary>
        /// A single node is first wrapped into a one-element sequence. When copying, the data must
        /// then be a sequence, or InvalidCastException is thrown, and its items are imported into a
        /// new XmlSequence. Otherwise the data is adopted as is and must be an XmlSequence. Schema
        /// and element name are not set here.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            if (data is IDataSourceNode)
            {
                data = new XmlSequence(false, (System.Collections.ICollection)new object[] { data });
            }
            if (copy)
            {
                if (!(data is IDataSourceSequence))
                {
                    throw new InvalidCastException();
                }
                XmlSequence newSeq = new XmlSequence(false);
                newSeq.ImportData(data as IDataSourceSequence);
                sequence = newSeq;
            }
            else
            {
                sequence = (XmlSequence)data;
            }
        }
        public override Schema Schema { get { return sequence.Schema; } set { sequence.Schema = value; } }
        public override string SchemaElementName { get { return sequence.SchemaElementName; } set { sequence.SchemaElementName = value; } }

        /// <summary>
        /// The index is one-based: index 1 reads ArrayList element 0. The getter wraps the stored
        /// data without copying it, and the setter marks the item ContentChanged before exporting
        /// it into that slot.
        /// </summary>
        public TasksImportSkeema this[int index]
        {
            get
            {
                IDataSource orig = ((System.Collections.ArrayList)this.sequence)[index-1] as IDataSource;
                TasksImportSkeema toRet = new TasksImportSkeema(orig, false);

                return toRet;
            }
            set
            {
                value.ChangeStatus = ChangeStatus.ContentChanged; 
                ((System.Collections.ArrayList)this.sequence)[index-1] = value.ExportData();
            }
        }
        public void Add(TasksImportSkeema item) { item.ChangeStatus = ChangeStatus.Added; this.sequence.Add(item.ExportData()); }
        public TasksImportSkeema Find(TasksImportSkeema.BaseField field, object val)
        {
            IDataSourceNode entry = this.sequence.Find((string)field, val) as IDataSourceNode;
            if (entry == null) { return null; }
            return new TasksImportSkeema(entry, false);
        }
        /// <summary>
        /// Position goes straight to ArrayList.Insert, so it counts from zero, unlike the indexer.
        /// </summary>
        public void Insert(int position, TasksImportSkeema item) { item.ChangeStatus = ChangeStatus.Added; ((System.Collections.ArrayList)this.sequence).Insert(position, item.ExportData()); }
        public void Remove(TasksImportSkeema item) { item.ChangeStatus = ChangeStatus.Deleted; this.sequence.Remove(item.ExportData()); }

        public int IndexOf(TasksImportSkeema item)
        {
            return sequence.IndexOf(item.ExportData()); 
        }

        /// <summary>
        /// Each stored node is wrapped, and only nodes whose status is not Unchanged contribute
        /// their GetChanges result. Add stamps each item it receives as Added, whatever status the
        /// node itself had.
        /// </summary>
        public TasksImportSkeemaSequence GetChanges()
        {
            TasksImportSkeemaSequence chSeq = new TasksImportSkeemaSequence(); 
            chSeq.ChangesOnly = true;
            foreach(IDataSourceNode node in this.sequence)
            {
                TasksImportSkeema node2 = new TasksImportSkeema(node as IDataSource);
                if (node2.ChangeStatus != ChangeStatus.Unchanged)
                {
                    chSeq.Add(node2.GetChanges());
                }
            }
            return chSeq; 
        }

    } 
}
