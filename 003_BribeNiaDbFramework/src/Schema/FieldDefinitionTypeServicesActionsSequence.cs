/*
 * Wraps an XmlSequence of FieldDefinitionTypeServicesActions records as a list with a 1-based
 * indexer. Each item is stored as its exported data, and reads wrap the stored node in a new
 * record without copying it, so changes made through a returned item land in the sequence. Add,
 * Insert, Remove and the indexer setter stamp a ChangeStatus on the item before storing it, and
 * GetChanges gathers the changes of every item not marked Unchanged into a new sequence flagged
 * ChangesOnly. Schema and SchemaElementName are kept on the inner sequence.
 */
using System;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// The provider class itself
	/// </summary>
	[ZenriNex.CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionTypeServicesActions")]
	public class FieldDefinitionTypeServicesActionsSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
		private ZenriNex.XmlSequence sequence;
		public bool ChangesOnly;
	
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator FieldDefinitionTypeServicesActionsSequence(System.Array arr)
		{
			if(arr == null || arr.Length == 0) return null;
			FieldDefinitionTypeServicesActionsSequence seq = new FieldDefinitionTypeServicesActionsSequence();
			seq.AddArray(arr);
			return seq;
		}
		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}
		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionTypeServicesActions);
		}
		public FieldDefinitionTypeServicesActionsSequence(ZenriNex.IApplicationRepository app)
		{
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionTypeServicesActions";	
		}
		public FieldDefinitionTypeServicesActionsSequence()
		{ 
			sequence = new ZenriNex.XmlSequence();
		}
		public FieldDefinitionTypeServicesActionsSequence(ZenriNex.IDataSourceSequence seq)
		{
			sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
		}
		public FieldDefinitionTypeServicesActionsSequence(ZenriNex.IDataSource source) : this(source, true) {}
		public FieldDefinitionTypeServicesActionsSequence(ZenriNex.IDataSource source, bool copy)
		{ 
			this.ImportData(source, copy);
		}
		public void Sort(bool ascDesc, FieldDefinitionTypeServicesActions.BaseField field)
		{ 
			base.Sort(ascDesc, (string)field);
		}
		
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}
		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(ZenriNex.IDataSource data) {
			this.ImportData(data, true);
		}

		/// <summary>
		/// A single node is first wrapped in a one-element sequence, so both nodes and sequences
		/// are accepted. Copying rejects anything that is still not a sequence with
		/// InvalidCastException; without a copy the source is adopted directly and must be an
		/// XmlSequence.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			if (data is ZenriNex.IDataSourceNode)
			{
				data = new ZenriNex.XmlSequence(false, new Object[] {data});
			}
			if (copy)
			{
				if (!(data is ZenriNex.IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				ZenriNex.XmlSequence seq = new ZenriNex.XmlSequence(false);
				seq.ImportData(data as ZenriNex.IDataSourceSequence);
				this.sequence = seq;
			}
			else
			{
				this.sequence = (ZenriNex.XmlSequence) data;
			}
		}
	
		public override ZenriNex.Schema Schema
		{
			set
			{
				sequence.Schema = value;
			}
			get
			{
				return sequence.Schema;
			}
		}
		public override string SchemaElementName
		{
			set
			{
				sequence.SchemaElementName = value;
			}
			get
			{
				return sequence.SchemaElementName;
			}
		}
		public FieldDefinitionTypeServicesActions this[int index]
		{
			get
			{
				// The index is 1-based: index 1 reads element 0, and the item wraps the stored
				// node without copying it.
				FieldDefinitionTypeServicesActions item = new FieldDefinitionTypeServicesActions(sequence[index - 1] as ZenriNex.IDataSource, false);
				return item;
			}
			set
			{
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add(FieldDefinitionTypeServicesActions item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Add(item.ExportData());
			
		}
 
		public FieldDefinitionTypeServicesActions Find(FieldDefinitionTypeServicesActions.BaseField field, object val)
		{
			ZenriNex.IDataSourceNode result = this.sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
			if (result == null)
			{
				return null;
			}
			return new FieldDefinitionTypeServicesActions(result, false);
		}

		public void Insert(int position, FieldDefinitionTypeServicesActions item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			// The position is passed to XmlSequence.Insert as given, without the subtraction of
			// one that the indexer applies.
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(FieldDefinitionTypeServicesActions item)
		{
			// The item is marked Deleted and then taken out of the sequence, so GetChanges on this
			// sequence will not list it.
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionTypeServicesActions item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		public FieldDefinitionTypeServicesActionsSequence GetChanges()
		{
			FieldDefinitionTypeServicesActionsSequence changes = new FieldDefinitionTypeServicesActionsSequence();
			changes.ChangesOnly = true;
			foreach (ZenriNex.IDataSourceNode dataItem in sequence)
			{
				// This constructor copies the node, so the status check below reads from a copy.
				FieldDefinitionTypeServicesActions item = new FieldDefinitionTypeServicesActions((ZenriNex.IDataSource)dataItem);
				if (item.ChangeStatus == ZenriNex.ChangeStatus.Unchanged) continue;
				// Add stamps each collected change as Added in the result, so the item's earlier
				// status is replaced there.
				changes.Add(item.GetChanges());
			}
			return changes;
		}
	}
}
