/*
 * Presents an XmlSequence as a typed, 1-based list of
 * FieldDefinitionTypeServicesActionsPrepareScript nodes. Reads wrap stored entries without
 * copying, while Add, Insert, Remove and the indexer setter set the item's ChangeStatus before
 * storing or removing its exported data. GetChanges walks the sequence and collects the change
 * sets of items whose status is not Unchanged into a new sequence flagged ChangesOnly. ImportData
 * either copies a source or adopts it, first wrapping a lone node into a one-item sequence.
 */
using System;
using System.Xml;

using ZenriNex;


namespace BribeNia.DbFramework.Schema {
	/// <summary>
	/// XmlSequenceNode object for the element.
	/// </summary>
	
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionTypeServicesActionsPrepareScript")]
	public class FieldDefinitionTypeServicesActionsPrepareScriptSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly = false;
		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence.
		/// </summary>
		public static implicit operator FieldDefinitionTypeServicesActionsPrepareScriptSequence(Array arr)
		{
            if (arr == null)
                return null;
            if (arr.Length == 0)
                return null;
			FieldDefinitionTypeServicesActionsPrepareScriptSequence seq = new FieldDefinitionTypeServicesActionsPrepareScriptSequence();
			seq.AddArray(arr);
			return seq;
		}
		
		public override XmlSequence GetSequence()
		{
			return sequence;
		} 

		public override System.Type GetNodeType()
		{
			return typeof(FieldDefinitionTypeServicesActionsPrepareScript);
		}

		public FieldDefinitionTypeServicesActionsPrepareScriptSequence (IApplicationRepository app) 
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;

			// Resolves the schema through the application's host by its fixed identifier.
			Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionTypeServicesActionsPrepareScript";
		}

		public FieldDefinitionTypeServicesActionsPrepareScriptSequence () {sequence = new XmlSequence();}		

		public FieldDefinitionTypeServicesActionsPrepareScriptSequence (IDataSourceSequence seq) 
		{
			sequence = new XmlSequence(seq);
		}
		
		public FieldDefinitionTypeServicesActionsPrepareScriptSequence (IDataSource source) : this(source, true) {}			
		
		public FieldDefinitionTypeServicesActionsPrepareScriptSequence (IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		
		/// <summary>
		/// The field becomes its name, and the direction and name go to the base Sort as a two-item
		/// array.
		/// </summary>
		public void Sort(bool ascDesc, FieldDefinitionTypeServicesActionsPrepareScript.BaseField field)
		{
			Sort(new object[]{ascDesc, (string)field});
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
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}
		
		/// <summary>
		/// A single node is first wrapped in a one-item sequence, so both paths below work on a
		/// sequence. Copying requires an IDataSourceSequence and throws InvalidCastException
		/// otherwise. Without copying, the data object itself becomes the store, so it must be an
		/// XmlSequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if(data is IDataSourceNode)
			{
				XmlSequence seq = new XmlSequence(false, new object[]{data});
				data = seq;
			}
				
			if(copy)
			{
				if(!(data is IDataSourceSequence))
					throw new System.InvalidCastException();

				XmlSequence seq = new XmlSequence(false);
				seq.ImportData(data as IDataSourceSequence);
				sequence = seq;
			} 
			else
				sequence = (XmlSequence) data;
		}		

		
		public override ZenriNex.Schema Schema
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

		/// <summary>
		/// Indexing is 1-based: index 1 reads sequence[0]. A read wraps the stored entry without
		/// copying, so edits on the returned node reach this sequence.
		/// </summary>
		public FieldDefinitionTypeServicesActionsPrepareScript this[int index]
		{
			get
			{
	  			FieldDefinitionTypeServicesActionsPrepareScript node = new FieldDefinitionTypeServicesActionsPrepareScript(sequence[index-1] as IDataSource, false);
	  			return node;
				}
			set
			{
				// The incoming item is marked Changed before its data is stored.
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index-1] = value.ExportData();
			}
		}
		
		public void Add(FieldDefinitionTypeServicesActionsPrepareScript item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		
		/// <summary>
		/// Returns null when no entry matches; otherwise it returns a non-copying wrapper over the
		/// match.
		/// </summary>
		public FieldDefinitionTypeServicesActionsPrepareScript Find(FieldDefinitionTypeServicesActionsPrepareScript.BaseField field, object val)
		{
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if(node == null)
				return null;
			return new FieldDefinitionTypeServicesActionsPrepareScript(node, false);
		}
		
		public void Insert(int position, FieldDefinitionTypeServicesActionsPrepareScript item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(FieldDefinitionTypeServicesActionsPrepareScript item)
		{
			// The status is set on the item before its exported data is removed from the sequence.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
				
		public int IndexOf(FieldDefinitionTypeServicesActionsPrepareScript item)
		{
			return sequence.IndexOf(item.ExportData());
		}
				
		/// <summary>
		/// Only nodes whose status is not Unchanged contribute, each through its own GetChanges.
		/// </summary>
		public FieldDefinitionTypeServicesActionsPrepareScriptSequence GetChanges()
		{
			FieldDefinitionTypeServicesActionsPrepareScriptSequence seq = new FieldDefinitionTypeServicesActionsPrepareScriptSequence();
			seq.ChangesOnly = true;
			
			foreach(IDataSourceNode node in sequence)
			{
				FieldDefinitionTypeServicesActionsPrepareScript newNode = new FieldDefinitionTypeServicesActionsPrepareScript(node);
				if(newNode.ChangeStatus != ChangeStatus.Unchanged)
				{
					seq.Add(newNode.GetChanges());
				}
			}
			return seq;
		}
	}
}
