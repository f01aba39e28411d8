/*
 * Wraps an XmlSequence of data-source nodes as a typed, one-based list of
 * FieldDefinitionWorkflowsStagesAssignmentScript items. Add, Insert and the indexer setter stamp a
 * change status on an item and then store its exported data. Reads wrap the stored node again
 * without copying it. ImportData and the constructors either copy a source sequence or adopt it
 * directly. GetChanges walks the stored nodes to build a second sequence that holds only changed
 * items.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml.Serialization;
	using Radeo.Utilities;
	using ZenriNex;
	
	[CeliumGenerated()]
	[XmlType(TypeName="FieldDefinitionWorkflowsStagesAssignmentScript", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class FieldDefinitionWorkflowsStagesAssignmentScriptSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Backing store for every member: Schema, SchemaElementName, Count and ExportData all read
		/// or write this object, so it must exist before any of them is used.
		/// </summary>
		private XmlSequence sequence;
		public bool ChangesOnly;
		
		/// <summary>
		/// Gives null rather than an empty sequence when the array is null or has no elements;
		/// otherwise the elements are loaded through AddArray.
		/// </summary>
		public static implicit operator FieldDefinitionWorkflowsStagesAssignmentScriptSequence(Array arr)
		{
		    if (null == arr || 0 == arr.Length)
		    {
                return null;
            }
            else
            {
                FieldDefinitionWorkflowsStagesAssignmentScriptSequence sequence = new FieldDefinitionWorkflowsStagesAssignmentScriptSequence();
                sequence.AddArray(arr);
                return sequence;
            }
		}
		
		public override XmlSequence GetSequence()
		{
            return sequence;
        }

        public override Type GetNodeType()
        {
            return typeof(FieldDefinitionWorkflowsStagesAssignmentScript);
        }

        public FieldDefinitionWorkflowsStagesAssignmentScriptSequence(IApplicationRepository app)
		{
            // The sequence is created before Schema and SchemaElementName are set, because both
            // setters write straight into it.
            sequence = new XmlSequence();
            IQueryEngineHost queryHost = app.Host;
            this.Schema = queryHost.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "FieldDefinitionWorkflowsStagesAssignmentScript";
		}

        public FieldDefinitionWorkflowsStagesAssignmentScriptSequence()
        {
            sequence = new XmlSequence();
        }
        
        public FieldDefinitionWorkflowsStagesAssignmentScriptSequence(IDataSourceSequence seq) 
        {
        	sequence = new XmlSequence(seq);
        }

		public FieldDefinitionWorkflowsStagesAssignmentScriptSequence(IDataSource source) : this(source, true)
		{
			
		}

		public FieldDefinitionWorkflowsStagesAssignmentScriptSequence(IDataSource source, bool copy)
		{
			// This constructor does not create the store itself; ImportData assigns the sequence
			// field on every path that does not throw.
			ImportData(source, copy);
		}
		
		public void Sort(bool ascDesc, FieldDefinitionWorkflowsStagesAssignmentScript.BaseField field)
		{
        	// The base Sort receives a two-item argument array: the direction flag, then the
        	// field's name taken through BaseField's implicit string conversion.
        	base.Sort(new object[]{ascDesc, (string)field});
        }

        public int Count
        {
            get
            {
                return sequence.Count;
            }
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return sequence;
        }

        public override IDataSourceSequence ExportData()
        {
            // Returns the live store, not a copy, so changes made through the result show up in
            // this sequence.
            return sequence;
        }

        public void ImportData(IDataSource data)
        {
        	ImportData(data, true);
        }
        
        public void ImportData(IDataSource data, bool copy)
        {
            // A single node is first wrapped in a one-item sequence, so both paths below see a
            // sequence. With copy set, the data must be an IDataSourceSequence or
            // InvalidCastException is thrown, and its contents go into a fresh XmlSequence.
            // Without copy, the data itself becomes the store: it must be an XmlSequence, and
            // later edits here reach the caller's object.
            if (data is IDataSourceNode)
                data = new XmlSequence(false, new object[] { data });
            
            if (copy) 
            {
                if (!(data is IDataSourceSequence))
                	throw new System.InvalidCastException();
                
                XmlSequence newSeq = new XmlSequence(false);
                newSeq.ImportData(data as IDataSourceSequence);
            
                sequence = newSeq;
            } 
            else
                sequence = (XmlSequence)data;
        }

        public override Schema Schema
        {
            get
            {
                return sequence.Schema;
            }
            set
            {
                sequence.Schema = value;
            }
        }
        
        public override string SchemaElementName
        {
            get
            {
                return sequence.SchemaElementName;
            }
            set
            {
                sequence.SchemaElementName = value;
            }
        }
        

        public FieldDefinitionWorkflowsStagesAssignmentScript this[int index]
        {
            get 
            {
            	// Indexing is one-based, so this[1] reads and writes sequence[0]. The getter wraps
            	// the stored node with copy set to false, so the returned item shares its data
            	// with the sequence.
            	FieldDefinitionWorkflowsStagesAssignmentScript node = 
            		new FieldDefinitionWorkflowsStagesAssignmentScript(sequence[index - 1] as IDataSource, false);
                return node;
            }

            set
            {
                // The value is marked Modified before its data is exported, so the stored node
                // carries that status.
                value.ChangeStatus = ChangeStatus.Modified;
                sequence[index - 1] = value.ExportData();
            }
        }

        public void Add(FieldDefinitionWorkflowsStagesAssignmentScript item)
        {
            // The item is marked New before export, so the stored node carries that status.
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }

        public FieldDefinitionWorkflowsStagesAssignmentScript Find(FieldDefinitionWorkflowsStagesAssignmentScript.BaseField field, object val)
        {
            // Returns null both when nothing matches and when the match is not an IDataSourceNode;
            // a match is wrapped without copying.
            IDataSourceNode obj = sequence.Find(field, val) as IDataSourceNode;
            if (null == obj)
                return null;
            else
                return new FieldDefinitionWorkflowsStagesAssignmentScript((IDataSource)obj, false);
        }
        
        public void Insert(int position, FieldDefinitionWorkflowsStagesAssignmentScript item)
        {
        	item.ChangeStatus = ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }
        
        public void Remove(FieldDefinitionWorkflowsStagesAssignmentScript item)
        {
        	// The item is marked Deleted first; the entry to remove is then located by the item's
        	// exported data.
        	item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(FieldDefinitionWorkflowsStagesAssignmentScript item)
        {
            return sequence.IndexOf(item.ExportData());
        }

        public FieldDefinitionWorkflowsStagesAssignmentScriptSequence GetChanges()
        {
			// Builds a separate sequence with ChangesOnly set. Each stored node whose status is
			// anything but NoChange contributes the result of its own GetChanges. Because that
			// result goes through Add, it is stored with status New. An unchanged sequence yields
			// an empty result rather than null.
			FieldDefinitionWorkflowsStagesAssignmentScriptSequence seq = 
				new FieldDefinitionWorkflowsStagesAssignmentScriptSequence();
        	seq.ChangesOnly = true;
            foreach (IDataSourceNode node in sequence)
            {
                FieldDefinitionWorkflowsStagesAssignmentScript obj = 
                	new FieldDefinitionWorkflowsStagesAssignmentScript((node as IDataSource));
                if (obj.ChangeStatus != ChangeStatus.NoChange)
					seq.Add(obj.GetChanges());
			}
			return seq;
        }
	}
}
