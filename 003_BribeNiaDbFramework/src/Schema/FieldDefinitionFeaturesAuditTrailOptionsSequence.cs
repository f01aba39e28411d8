/*
 * Keeps an ordered list of FieldDefinitionFeaturesAuditTrailOptions items in an XmlSequence,
 * storing each item as its exported data and wrapping stored data back into an item whenever it is
 * read. Add, Insert, Remove and the indexer setter set a ChangeStatus on the item before storing
 * it, and GetChanges reads that status to build a sequence of only the edited items. Schema and
 * SchemaElementName are kept on the underlying XmlSequence, so that sequence must exist before
 * either one is set.
 */
using System;
using ZenriNex;
using Radeo;
using System.Collections;
using System.Xml.Serialization;
namespace BribeNia.DbFramework.Schema
{
    [CeliumGenerated]
	[XmlType( Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesAuditTrailOptions" )]
	public class FieldDefinitionFeaturesAuditTrailOptionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        private XmlSequence sequence;
        /// <summary>
        /// GetChanges sets this to true on the sequence it returns.
        /// </summary>
        public bool ChangesOnly;
        /// <summary>
        /// A null or empty array converts to null, not to an empty sequence; any other array is
        /// appended through AddArray.
        /// </summary>
        public static implicit operator FieldDefinitionFeaturesAuditTrailOptionsSequence (Array arr)
        {
            if(arr == null || arr.Length == 0) {return null;}
            FieldDefinitionFeaturesAuditTrailOptionsSequence result = new FieldDefinitionFeaturesAuditTrailOptionsSequence();
            result.AddArray(arr);
            return result;
        }
        public override XmlSequence GetSequence()
        {
            return sequence;
        }
        public override System.Type GetNodeType()
        {
            return typeof(FieldDefinitionFeaturesAuditTrailOptions);
        }

        /// <summary>
        /// The sequence is created first because the Schema and SchemaElementName setters write
        /// into it; setting either one while the sequence is null would throw.
        /// </summary>
        public FieldDefinitionFeaturesAuditTrailOptionsSequence(IApplicationRepository app)
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFeaturesAuditTrailOptions";
        }
        public FieldDefinitionFeaturesAuditTrailOptionsSequence()
        {
            sequence = new XmlSequence();
        }
        public FieldDefinitionFeaturesAuditTrailOptionsSequence(IDataSourceSequence seq)
        {
            sequence = new XmlSequence((ICollection)seq);
        }
        public FieldDefinitionFeaturesAuditTrailOptionsSequence(IDataSource source) : this(source, true) {;            }
        /// <summary>
        /// With copy false, the sequence becomes the very object passed in.
        /// </summary>
        public FieldDefinitionFeaturesAuditTrailOptionsSequence(IDataSource source, bool copy) 
        {
            ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, FieldDefinitionFeaturesAuditTrailOptions.BaseField field)
        {
            base.Sort(ascDesc, (string)field);
        }       

        public int Count{get { return sequence.Count;}}
        IDataSource ISupportsSaxda.ExportData() { return sequence;}
        public override IDataSourceSequence ExportData() { return sequence;}

        public void ImportData(IDataSource data)
        {
            this.ImportData(data, true);
        }

        
        
        /// <summary>
        /// A single node is first wrapped in a one-element sequence, so nodes and sequences take
        /// the same path. With copy true the data must be a sequence, or InvalidCastException is
        /// thrown, and its contents go into a fresh XmlSequence. With copy false the data is cast
        /// to XmlSequence and used as is, so edits made here also change the caller's object.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) 
        {
            if(data is IDataSourceNode) data = new XmlSequence(false, new object[]{data});
            if(copy)
            {
                if(!(data is IDataSourceSequence))
                {
                    throw new System.InvalidCastException();
                }
                XmlSequence cp = new XmlSequence(false);
                cp.ImportData((IDataSourceSequence)data);
                sequence = cp;
            }
            else
            {
                sequence = (XmlSequence)data;
            }
        }
      
        public override ZenriNex.Schema Schema{get{return sequence.Schema;} set{sequence.Schema = value;}}
        public override string SchemaElementName{get{return sequence.SchemaElementName;} set{sequence.SchemaElementName = value;}}
        /// <summary>
        /// Indexing starts at 1: index 1 reads or writes the underlying element 0.
        /// </summary>
        public FieldDefinitionFeaturesAuditTrailOptions this[int index]
        {
            get
            {
                // Each read builds a new wrapper over the stored element and passes false for
                // copy.
                FieldDefinitionFeaturesAuditTrailOptions result = new FieldDefinitionFeaturesAuditTrailOptions(sequence[index-1] as IDataSource, false);
                return result;
            }
            set 
            {
                // The item is marked Changed before its data is stored, so GetChanges will include
                // it.
                value.ChangeStatus = ChangeStatus.Changed;
                sequence[index-1] = value.ExportData();
            }
        }		
        public void Add(FieldDefinitionFeaturesAuditTrailOptions item)
        {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }
        public FieldDefinitionFeaturesAuditTrailOptions Find(FieldDefinitionFeaturesAuditTrailOptions.BaseField field, object val)
        {
            // A match that is not a node counts as not found, and null is returned.
            IDataSourceNode found = sequence.Find((string)field, val) as IDataSourceNode;
            if(found == null) 
                return null;
            FieldDefinitionFeaturesAuditTrailOptions fieldDefinitionFeaturesAuditTrailOptions = new FieldDefinitionFeaturesAuditTrailOptions(found, false);
            return fieldDefinitionFeaturesAuditTrailOptions;
        }
        public void Insert(int position, FieldDefinitionFeaturesAuditTrailOptions item)
        {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }
        public void Remove(FieldDefinitionFeaturesAuditTrailOptions item)
        {
            // The status is set on the caller's item; the stored entry is located by that item's
            // exported data.
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }
        public int IndexOf(FieldDefinitionFeaturesAuditTrailOptions item)
        {
            return sequence.IndexOf(item.ExportData());
        }
        /// <summary>
        /// Every stored node whose status is not Unchanged adds its own GetChanges result. A list
        /// with no edits gives an empty sequence.
        /// </summary>
        public FieldDefinitionFeaturesAuditTrailOptionsSequence GetChanges()
        {    
            FieldDefinitionFeaturesAuditTrailOptionsSequence result = new FieldDefinitionFeaturesAuditTrailOptionsSequence();
			result.ChangesOnly = true;
            foreach(IDataSourceNode node in this.sequence)
            {
                FieldDefinitionFeaturesAuditTrailOptions x = new FieldDefinitionFeaturesAuditTrailOptions(node as IDataSource);
                if (x.ChangeStatus != ChangeStatus.Unchanged)
                {
                    result.Add(x.GetChanges());
                }
            }
            return result;
        }
    }
}
