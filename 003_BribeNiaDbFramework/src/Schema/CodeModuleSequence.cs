/*
 * Wraps an XmlSequence of CodeModule nodes as a typed list with 1-based indexing and change
 * tracking. Add and Insert mark items Added, the indexer setter marks them Changed, and Remove
 * marks them Deleted. Every write stores the item's exported data, and reads wrap nodes in
 * CodeModule instances built without copying. GetChanges builds a new sequence holding only the
 * entries whose status is not Unchanged.
 */
using System;
using System.Collections;
using ZenriNex;
using System.Xml.Serialization;

namespace BribeNia.DbFramework.Schema
{
	[ZenriNex.CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="CodeModule")]
	public class CodeModuleSequence : ZenriNex.BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		#region Private members
		private XmlSequence sequence;
		public bool ChangesOnly;
		#endregion
		
		#region Cast to and from an array
		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence.
		/// </summary>
		public static implicit operator CodeModuleSequence(Array arr)
		{
			if (arr == null || arr.Length == 0)
			{
				return null;
			}
			CodeModuleSequence retVal = new CodeModuleSequence();
			retVal.AddArray(arr);
			return retVal;
		}
		#endregion
		
		#region BaseSequence members
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
	
		public override Type GetNodeType()
		{
			return typeof(CodeModule);
		}
		#endregion

		#region Constructors
		public CodeModuleSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "CodeModule";
		}
	
		public CodeModuleSequence ()
		{
			sequence = new XmlSequence();
		}
	
		public CodeModuleSequence (IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection) seq);
		}
	
		public CodeModuleSequence (IDataSource source) : this(source, true)
		{
		}
	
		public CodeModuleSequence (IDataSource source, bool copy )
		{
			ImportData(source, copy);
		}
		#endregion
		#region Sort and Find
		public void Sort(bool ascDesc, CodeModule.BaseField field)
		{
			base.Sort(ascDesc, (string) field);
		}

		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		#endregion
		#region ISupportsSaxda members
		IDataSource ZenriNex.ISupportsSaxda.ExportData()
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
		/// A single node is first wrapped into a one-element sequence. Copying then requires a
		/// sequence; without copying, the given XmlSequence is shared as-is.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[] { data });
			}
			if (copy)
			{
				if (!(data is IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData( data as IDataSourceSequence);
				sequence = seq;
			}
			else
			{
				sequence = (XmlSequence) data;
			}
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
		#endregion
		
		#region Indexed property, Collection-like methods
		/// <summary>
		/// The index is 1-based: index 1 reads sequence[0].
		/// </summary>
		public CodeModule this [int index]
		{
			get
			{
				CodeModule retVal = new CodeModule(sequence[index - 1] as IDataSource, false);
				return retVal;
			}
			set
			{
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				sequence[index - 1] = value.ExportData();
			}
		}
		
		public void Add (CodeModule item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Add(item.ExportData()) ;
		}
		
		public CodeModule Find(CodeModule.BaseField field, object val)
		{
			IDataSourceNode node = sequence.Find((string) field, val) as IDataSourceNode;
			if (node == null)
			{
				return null;
			}
			return new CodeModule(node, false);
		}

		public void Insert (int position, CodeModule item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove (CodeModule item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			// The item is marked Deleted before its exported data is removed from the sequence.
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(CodeModule item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		#endregion
		#region Support code for saving changes
		public CodeModuleSequence GetChanges()
		{
			CodeModuleSequence retVal = new CodeModuleSequence();
			retVal.ChangesOnly = true;
			foreach(IDataSourceNode node in sequence)
			{
				CodeModule entity = new CodeModule(node);
				if (entity.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
				{
					retVal.Add(entity.GetChanges());
				}
			}
			return retVal;
		}
		#endregion
	}
}
