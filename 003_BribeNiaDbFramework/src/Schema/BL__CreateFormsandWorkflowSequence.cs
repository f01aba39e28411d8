/*
 * Keeps an ordered list of BL__CreateFormsandWorkflow records as their exported data inside an
 * XmlSequence, with list operations that take and return record objects. Adding, inserting,
 * replacing or removing a record first sets its change status. The indexer and Find build records
 * over the stored elements without copying them. GetChanges copies each element and collects those
 * whose status is set into a new sequence marked ChangesOnly.
 */
#region Using directives

using System;
using System.Collections;
using System.Xml.Serialization;

using ZenriNex;

#endregion

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// BL__CreateFormsandWorkflowSequence generated class
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__CreateFormsandWorkflow")]
	public class BL__CreateFormsandWorkflowSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly;

		/// <summary>
		/// Converts an array to a sequence; null or zero-length input gives null, not an empty
		/// sequence.
		/// </summary>
		public static implicit operator BL__CreateFormsandWorkflowSequence(Array arr)
		{
			if(arr == null || arr.Length == 0)
				return null;
			BL__CreateFormsandWorkflowSequence seq = new BL__CreateFormsandWorkflowSequence();

			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(BL__CreateFormsandWorkflow);
		}

		/// <summary>
		/// Takes schema and element name from the host; the XmlSequence must exist first, since
		/// both are stored on it.
		/// </summary>
		public BL__CreateFormsandWorkflowSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "BL__CreateFormsandWorkflow";
		}

		public BL__CreateFormsandWorkflowSequence()
		{
			sequence = new XmlSequence();
		}

		/// <summary>
		/// Wraps the given collection in a new XmlSequence; schema and element name stay unset.
		/// </summary>
		public BL__CreateFormsandWorkflowSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection)seq);
		}

		public BL__CreateFormsandWorkflowSequence(IDataSource source) : this(source, true) {}

		public BL__CreateFormsandWorkflowSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}

		/// <summary>
		/// The base sort receives the direction flag and the field's name, converted implicitly
		/// from the field token.
		/// </summary>
		public void Sort(bool ascDesc, BL__CreateFormsandWorkflow.BaseField field)
		{
 			base.Sort(new object[] { ascDesc, (string)field });
		}

		public int Count
		{
			get { return ((ArrayList)sequence).Count; }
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
			this.ImportData(data, true);
		}

		/// <summary>
		/// Accepts a single node by wrapping it in a one-element sequence. Copying requires a
		/// sequence and otherwise throws InvalidCastException; without copying, the list becomes
		/// the passed object itself.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if(data is IDataSourceNode)
				data = new XmlSequence(false, new Object[] { data });

			if(copy)
			{
				if(!(data is IDataSourceSequence))
					throw(new InvalidCastException());
				
				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData(data as IDataSourceSequence);

				sequence = newSeq;
			}
			else
				sequence = (XmlSequence)data;
		}

		public override ZenriNex.Schema Schema
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
		
		/// <summary>
		/// Indexes from one, so index 3 reads list position 2. The getter shares the element's
		/// data; the setter marks the value Modified before storing its export.
		/// </summary>
		public BL__CreateFormsandWorkflow this[int index]
		{
			get
			{
				BL__CreateFormsandWorkflow item = new BL__CreateFormsandWorkflow(((ArrayList)sequence)[index - 1] as IDataSource, false);
				
				return item;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.ModifiedStatus;
				((ArrayList)sequence)[index - 1] = value.ExportData();
			}
		}
		
		/// <summary>
		/// Marks the item Added before appending its exported data.
		/// </summary>
		public void Add(BL__CreateFormsandWorkflow item)
		{
			item.ChangeStatus = ChangeStatus.AddedStatus;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when nothing matches; a match is wrapped over the stored node without
		/// copying.
		/// </summary>
		public BL__CreateFormsandWorkflow Find(BL__CreateFormsandWorkflow.BaseField field, Object val)
		{	
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if(node == null)
				return null;
			BL__CreateFormsandWorkflow item = new BL__CreateFormsandWorkflow(node, false);
			
			return item;
		}

		/// <summary>
		/// position is zero-based here, passed unchanged to ArrayList.Insert; the item is marked
		/// Added first.
		/// </summary>
		public void Insert(int position, BL__CreateFormsandWorkflow item)
		{
			item.ChangeStatus = ChangeStatus.AddedStatus;
			((ArrayList)sequence).Insert(position, item.ExportData());
		}

		/// <summary>
		/// Sets Deleted on the item, then drops its exported data from the list.
		/// </summary>
		public void Remove(BL__CreateFormsandWorkflow item)
		{
			item.ChangeStatus = ChangeStatus.DeletedStatus;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(BL__CreateFormsandWorkflow item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// For each stored element, a copied record with any change status is reduced with
		/// GetChanges and appended through Add, which sets it to Added.
		/// </summary>
		public BL__CreateFormsandWorkflowSequence GetChanges()
		{
			BL__CreateFormsandWorkflowSequence changesSeq = new BL__CreateFormsandWorkflowSequence();
			changesSeq.ChangesOnly = true;
			foreach(IDataSourceNode node in sequence)
			{
				BL__CreateFormsandWorkflow item = new BL__CreateFormsandWorkflow(node);
				if(item.ChangeStatus != ChangeStatus.NoChangeStatus)
					changesSeq.Add(item.GetChanges());
			}
			
			return changesSeq;
		}
	}
}
