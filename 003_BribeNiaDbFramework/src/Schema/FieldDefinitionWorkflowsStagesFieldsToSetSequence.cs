/*
 * Keeps an ordered list of FieldDefinitionWorkflowsStagesFieldsToSet records in an XmlSequence and
 * offers it as a typed list. All list operations, the Schema and SchemaElementName properties and
 * export go through the single sequence field, so it must be assigned before any of them is used.
 * Add, Insert, Remove and the indexer setter set a ChangeStatus on the item before storing or
 * removing its exported data. GetChanges then builds a new sequence from the entries whose status
 * is not Unchanged.
 */
using System;
using System.Collections;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflowsStagesFieldsToSet")]
	public class FieldDefinitionWorkflowsStagesFieldsToSetSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Backing store for the items and for the schema data; ImportData replaces it as a whole.
		/// </summary>
		private XmlSequence sequence;
		/// <summary>
		/// In this code it is set to true only on sequences built by GetChanges.
		/// </summary>
		public bool ChangesOnly;
		
		public static implicit operator FieldDefinitionWorkflowsStagesFieldsToSetSequence (Array arr) 
		{
			// A null or empty array gives null, not an empty sequence.
			if (arr == null || arr.Length == 0) return null;
			FieldDefinitionWorkflowsStagesFieldsToSetSequence seq = new FieldDefinitionWorkflowsStagesFieldsToSetSequence();
			seq.AddArray(arr);
			return seq;
		}

		#region BaseSequence Members

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionWorkflowsStagesFieldsToSet);
		}
		#endregion

		public FieldDefinitionWorkflowsStagesFieldsToSetSequence(IApplicationRepository app)
		{
			// Created first because the Schema and SchemaElementName setters below write into it.
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");

			SchemaElementName = "FieldDefinitionWorkflowsStagesFieldsToSet";
		}

		public FieldDefinitionWorkflowsStagesFieldsToSetSequence ()
		{
			sequence = new XmlSequence();
		}
		
		public FieldDefinitionWorkflowsStagesFieldsToSetSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection)seq);
		}

		public FieldDefinitionWorkflowsStagesFieldsToSetSequence(IDataSource source) : this (source, true)
		{
		}

		public FieldDefinitionWorkflowsStagesFieldsToSetSequence(IDataSource source, bool copy)
		{
			// The sequence field is not set before this call; ImportData assigns it in both
			// branches or throws.
			ImportData(source, copy);
		}
		
		public void Sort (bool ascDesc, FieldDefinitionWorkflowsStagesFieldsToSet.BaseField field)
		{
			// The field goes to base.Sort in its string form, next to the direction flag.
			base.Sort(new object[]{ascDesc, (string)field});
		}

		public int Count 
		{
			get { return ((ArrayList)sequence).Count;}
		}

		#region ISupportsSaxda Members

		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		#endregion
		#region IDataSource Members

		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData (IDataSource data)
		{
			ImportData(data, true);
		}

		public void ImportData (IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-item sequence, so both branches below deal with
			// one shape.
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, (ICollection)new object[] {data});
			}

			if (copy)
			{
				if (!(data is IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				// Items go into a new XmlSequence, so adding or removing entries here leaves the
				// source's list object untouched.
				XmlSequence newSequence = new XmlSequence(false);
				newSequence.ImportData(data as IDataSourceSequence);
				sequence = newSequence;
			}
			else
			{
				// Without copy, the given object itself becomes the backing store and is shared;
				// anything that is not an XmlSequence fails at this cast.
				sequence = (XmlSequence)data;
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

		#region List Members
		public FieldDefinitionWorkflowsStagesFieldsToSet this[int index] 
		{
			get {
				// The indexer is one-based: index 1 reads element 0, and index 0 is out of range.
				FieldDefinitionWorkflowsStagesFieldsToSet node = new FieldDefinitionWorkflowsStagesFieldsToSet(((ArrayList)sequence)[index-1] as IDataSource, false);
				return node;
			}
			set {
				// The item is marked Modified before its exported data replaces the stored entry.
				value.ChangeStatus =  ChangeStatus.Modified;
				((ArrayList)sequence)[index-1] = value.ExportData();
			}
		}

		public void Add (FieldDefinitionWorkflowsStagesFieldsToSet item) 
		{
			item.ChangeStatus = ChangeStatus.Inserted;
			sequence.Add(item.ExportData());
		}

		public FieldDefinitionWorkflowsStagesFieldsToSet Find(FieldDefinitionWorkflowsStagesFieldsToSet.BaseField field, object val)
		{
			// The search uses the field's string name; a match that is not an IDataSourceNode
			// counts as not found.
			IDataSourceNode foundItem = sequence.Find((string)field, val) as IDataSourceNode;
			if (foundItem == null)
			{
				return null;
			}
			else
			{
				return new FieldDefinitionWorkflowsStagesFieldsToSet(foundItem, false);	
			}
		}

		public void Insert (int position, FieldDefinitionWorkflowsStagesFieldsToSet item) 
		{
			item.ChangeStatus = ChangeStatus.Inserted;
			((ArrayList)sequence).Insert(position, item.ExportData());
		}

		public void Remove (FieldDefinitionWorkflowsStagesFieldsToSet item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
				
		public int IndexOf(FieldDefinitionWorkflowsStagesFieldsToSet item) 
		{
			return sequence.IndexOf(item.ExportData());
		}
		#endregion

		public FieldDefinitionWorkflowsStagesFieldsToSetSequence GetChanges()
		{

			FieldDefinitionWorkflowsStagesFieldsToSetSequence changesSeq = new FieldDefinitionWorkflowsStagesFieldsToSetSequence();
			changesSeq.ChangesOnly = true;

			// Each stored node is wrapped, and only nodes whose status is not Unchanged are passed
			// through their own GetChanges and then added.
			foreach (IDataSourceNode node in sequence)
			{
				FieldDefinitionWorkflowsStagesFieldsToSet child = new FieldDefinitionWorkflowsStagesFieldsToSet(node);
				
				if (child.ChangeStatus != ChangeStatus.Unchanged)
				{
					changesSeq.Add(child.GetChanges());
				}
			}

			return changesSeq;
		}
	}
}
