/*
 * Holds an ordered list of OptionalServerDetails records inside an XmlSequence and returns record
 * wrappers over its elements. The list stores each record's exported data. Add, Insert, the
 * indexer setter and Remove set a change status on the record before touching the list. Reads
 * through the indexer and Find wrap elements without copying, so edits made through them change
 * the list's own data. GetChanges rebuilds each element as a copied record and gathers the changed
 * ones into a new sequence.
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
	/// BL__CreateFormsandWorkflowOptionalServerDetailsSequence generated class
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__CreateFormsandWorkflowOptionalServerDetails")]
	public class BL__CreateFormsandWorkflowOptionalServerDetailsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly;

		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence; otherwise the
		/// elements go in through AddArray.
		/// </summary>
		public static implicit operator BL__CreateFormsandWorkflowOptionalServerDetailsSequence(Array arr)
		{
			if(arr == null || arr.Length == 0)
				return null;
			BL__CreateFormsandWorkflowOptionalServerDetailsSequence seq = new BL__CreateFormsandWorkflowOptionalServerDetailsSequence();

			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(BL__CreateFormsandWorkflowOptionalServerDetails);
		}

		/// <summary>
		/// Schema and element name are stored on the XmlSequence, so it is created before they are
		/// set.
		/// </summary>
		public BL__CreateFormsandWorkflowOptionalServerDetailsSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "BL__CreateFormsandWorkflowOptionalServerDetails";
		}

		public BL__CreateFormsandWorkflowOptionalServerDetailsSequence()
		{
			sequence = new XmlSequence();
		}

		/// <summary>
		/// Builds the list from the given collection without setting schema or element name.
		/// </summary>
		public BL__CreateFormsandWorkflowOptionalServerDetailsSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection)seq);
		}

		public BL__CreateFormsandWorkflowOptionalServerDetailsSequence(IDataSource source) : this(source, true) {}

		public BL__CreateFormsandWorkflowOptionalServerDetailsSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}

		/// <summary>
		/// The direction flag and the field's name are passed to the base sort as one object array.
		/// </summary>
		public void Sort(bool ascDesc, BL__CreateFormsandWorkflowOptionalServerDetails.BaseField field)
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
		/// A single node is first wrapped in a one-element sequence. With copy, anything other than
		/// a sequence throws InvalidCastException, and the data is imported into a fresh
		/// XmlSequence. Without copy, the passed object itself becomes the list, cast to
		/// XmlSequence.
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
		/// Indexes from one: index 1 reads list position 0. The getter wraps the element without
		/// copying; the setter marks the value Modified and stores its exported data.
		/// </summary>
		public BL__CreateFormsandWorkflowOptionalServerDetails this[int index]
		{
			get
			{
				BL__CreateFormsandWorkflowOptionalServerDetails item = new BL__CreateFormsandWorkflowOptionalServerDetails(((ArrayList)sequence)[index - 1] as IDataSource, false);
				
				return item;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.ModifiedStatus;
				((ArrayList)sequence)[index - 1] = value.ExportData();
			}
		}
		
		/// <summary>
		/// Marks the item Added before its exported data is appended.
		/// </summary>
		public void Add(BL__CreateFormsandWorkflowOptionalServerDetails item)
		{
			item.ChangeStatus = ChangeStatus.AddedStatus;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when no element matches; a match is wrapped without copying.
		/// </summary>
		public BL__CreateFormsandWorkflowOptionalServerDetails Find(BL__CreateFormsandWorkflowOptionalServerDetails.BaseField field, Object val)
		{	
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if(node == null)
				return null;
			BL__CreateFormsandWorkflowOptionalServerDetails item = new BL__CreateFormsandWorkflowOptionalServerDetails(node, false);
			
			return item;
		}

		/// <summary>
		/// position goes to ArrayList.Insert unchanged, so it counts from zero, unlike the indexer.
		/// </summary>
		public void Insert(int position, BL__CreateFormsandWorkflowOptionalServerDetails item)
		{
			item.ChangeStatus = ChangeStatus.AddedStatus;
			((ArrayList)sequence).Insert(position, item.ExportData());
		}

		/// <summary>
		/// The item is marked Deleted, then its exported data is removed from the list.
		/// </summary>
		public void Remove(BL__CreateFormsandWorkflowOptionalServerDetails item)
		{
			item.ChangeStatus = ChangeStatus.DeletedStatus;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(BL__CreateFormsandWorkflowOptionalServerDetails item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each element becomes a copied record. Records with a change status are reduced by their
		/// own GetChanges and appended with Add, which stamps them Added.
		/// </summary>
		public BL__CreateFormsandWorkflowOptionalServerDetailsSequence GetChanges()
		{
			BL__CreateFormsandWorkflowOptionalServerDetailsSequence changesSeq = new BL__CreateFormsandWorkflowOptionalServerDetailsSequence();
			changesSeq.ChangesOnly = true;
			foreach(IDataSourceNode node in sequence)
			{
				BL__CreateFormsandWorkflowOptionalServerDetails item = new BL__CreateFormsandWorkflowOptionalServerDetails(node);
				if(item.ChangeStatus != ChangeStatus.NoChangeStatus)
					changesSeq.Add(item.GetChanges());
			}
			
			return changesSeq;
		}
	}
}
