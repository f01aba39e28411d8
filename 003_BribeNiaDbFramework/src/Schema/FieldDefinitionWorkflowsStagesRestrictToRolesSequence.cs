/*
 * Presents an XmlSequence of FieldDefinitionWorkflowsStagesRestrictToRoles nodes as a typed list.
 * Items are stored as their exported data and wrapped again on read with copy set to false. Add,
 * Insert, Remove and the indexer setter stamp a ChangeStatus on the item before storing or
 * removing its data. GetChanges collects the items whose status is not NoChanges. The indexer
 * counts from 1, while Insert and IndexOf use the underlying 0-based positions.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml.Serialization;
	using System.Collections;
	using ZenriNex;
	///<summary>
	///
	///    A collection of FieldDefinitionWorkflowsStagesRestrictToRolesSequence objects
	///    
	///</summary>
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflowsStagesRestrictToRoles")]
	public class FieldDefinitionWorkflowsStagesRestrictToRolesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly;
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator FieldDefinitionWorkflowsStagesRestrictToRolesSequence(Array arr)
		{
			if (arr == null || arr.Length == 0) 
			{
				return null;
			}
			FieldDefinitionWorkflowsStagesRestrictToRolesSequence result = new FieldDefinitionWorkflowsStagesRestrictToRolesSequence();
			result.AddArray(arr);
			return result;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionWorkflowsStagesRestrictToRoles);
		}

		public FieldDefinitionWorkflowsStagesRestrictToRolesSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionWorkflowsStagesRestrictToRoles";
		}

		public FieldDefinitionWorkflowsStagesRestrictToRolesSequence()
		{
			sequence = new XmlSequence();
		}

		public FieldDefinitionWorkflowsStagesRestrictToRolesSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

		public FieldDefinitionWorkflowsStagesRestrictToRolesSequence(IDataSource source) : this(source,true)
		{
		}

		/// <summary>
		/// No sequence is created here because ImportData assigns one.
		/// </summary>
		public FieldDefinitionWorkflowsStagesRestrictToRolesSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		/// <summary>
		/// Sort takes the direction flag first and the field name second.
		/// </summary>
		public void Sort(bool ascDesc, FieldDefinitionWorkflowsStagesRestrictToRoles.BaseField field)
		{
			Sort(new object[] {ascDesc, (string)field});
		}

		public int Count
		{
			get 
			{
				return ((ArrayList)sequence).Count;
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
		/// A single node is first wrapped in a one-item sequence. Copying requires a sequence and
		/// otherwise throws InvalidCastException. Without copying the data is adopted by cast and
		/// shared with the caller.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[]{data});
			}
			if (copy) 
			{
				if (!(data is IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				XmlSequence ret = new XmlSequence(false);
				ret.ImportData(data as IDataSourceSequence);
				sequence = ret;
				return;
			}
			sequence = (XmlSequence)data;
		}

		///<summary>
		/// 
		///        Element definition of this list
		///    
		///</summary>
		public override ZenriNex.Schema Schema
		{
			get
			{
				return this.sequence.Schema;
			}
			set
			{
				this.sequence.Schema = value;
			}
		}
		///<summary>
		/// 
		///        Element name of the underlying ZenriNex.Schema.ComplexType
		///    
		///</summary>
		public override string SchemaElementName
		{
			get
			{
				return this.sequence.SchemaElementName;
			}
			set
			{
				this.sequence.SchemaElementName = value;
			}
		}
		///<summary>
		/// 
		///        Indexer
		///    
		///</summary>
		///Index
		public FieldDefinitionWorkflowsStagesRestrictToRoles this[int index]
		{
			get 
			{
				// The index is 1-based, so this[1] reads element 0.
				FieldDefinitionWorkflowsStagesRestrictToRoles ret = new FieldDefinitionWorkflowsStagesRestrictToRoles(((ArrayList)sequence)[index-1] as IDataSource,false);
				return ret;
			}
			set 
			{
				// The item is marked Modified before its data is exported into the slot.
				value.ChangeStatus = ChangeStatus.Modified;
				((ArrayList)sequence)[index-1] = value.ExportData();
			}
		}

		///<summary>
		/// 
		///        Get an item from the list by field value
		///    
		///</summary>
		///a field to do the search return FieldDefinitionWorkflowsStagesRestrictToRoles or null
		public FieldDefinitionWorkflowsStagesRestrictToRoles Find(FieldDefinitionWorkflowsStagesRestrictToRoles.BaseField field, object val)
		{
			// Returns null when no item has the given value in that field.
			IDataSourceNode nd = sequence.Find((string)field, val) as IDataSourceNode;
			if (nd == null)
			{
				return null;
			}
			return new FieldDefinitionWorkflowsStagesRestrictToRoles(nd, false);
		}
		///<summary>
		/// 
		///        Add an item to a list
		///    
		///</summary>
		///an item
		public void Add(FieldDefinitionWorkflowsStagesRestrictToRoles item)
		{
			// The status is set before the item's data is exported and stored.
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}

		///<summary>
		/// 
		///        Insert an item to a list
		///    
		///</summary>
		///a position
		///an item
		public void Insert(int position, FieldDefinitionWorkflowsStagesRestrictToRoles item)
		{
			// The position goes straight to the list and is 0-based, so Insert(0, x) puts x where
			// the indexer reads this[1].
			item.ChangeStatus = ChangeStatus.Added;
			((ArrayList)sequence).Insert(position,item.ExportData());
		}

		///<summary>
		/// 
		///        Remove an item from the list
		///    
		///</summary>
		///item
		public void Remove(FieldDefinitionWorkflowsStagesRestrictToRoles item)
		{
			// Marked Deleted and then taken out of the sequence, so GetChanges never reports it.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		///<summary>
		/// 
		///        Get index of an item in a list
		///    
		///</summary>
		///an item
		public int IndexOf(FieldDefinitionWorkflowsStagesRestrictToRoles item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each changed item is reduced to its changed fields, and adding it to the result stamps
		/// it Added.
		/// </summary>
		public FieldDefinitionWorkflowsStagesRestrictToRolesSequence GetChanges()
		{
			FieldDefinitionWorkflowsStagesRestrictToRolesSequence ret = new FieldDefinitionWorkflowsStagesRestrictToRolesSequence();
			ret.ChangesOnly = true;
			foreach (IDataSourceNode item in this.sequence)
			{
				FieldDefinitionWorkflowsStagesRestrictToRoles i = new FieldDefinitionWorkflowsStagesRestrictToRoles(item);
				if (i.ChangeStatus != ZenriNex.ChangeStatus.NoChanges)
				{
					ret.Add(i.GetChanges());
				}
			}
			return ret;
		}
	}
}
