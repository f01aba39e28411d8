/*
 * Wraps an XmlSequence of ReportsFieldsByWorkflow records behind a 1-based indexer and typed add,
 * insert, remove and find methods. Items are stored as their exported data and rewrapped on each
 * read with copy set to false. Each mutating method stamps a ChangeStatus on the item before
 * storing or removing it. GetChanges walks the rows and collects the partial changes of every
 * non-Clean row into a new sequence flagged ChangesOnly.
 */
using System;
using System.Collections;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Represents a sequence of Schema.ReportsFieldsByWorkflow objects.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsFieldsByWorkflow")]
	public class ReportsFieldsByWorkflowSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly;

		public static implicit operator ReportsFieldsByWorkflowSequence(Array arr) {
			// A null or empty array converts to null, not to an empty sequence, so callers must
			// check for null.
			if (arr==null || arr.Length==0) return null;
			ReportsFieldsByWorkflowSequence retVal = new ReportsFieldsByWorkflowSequence();
			retVal.AddArray(arr);
			return retVal;
		}
		public override XmlSequence GetSequence() {
			return sequence;
		}
		public override Type GetNodeType() {
			return typeof(ReportsFieldsByWorkflow);
		}
		public ReportsFieldsByWorkflowSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ReportsFieldsByWorkflow";
		}
		/// <summary>
		/// Sets no schema; Schema stays whatever the new XmlSequence reports until it is assigned.
		/// </summary>
		public ReportsFieldsByWorkflowSequence() {
			sequence = new XmlSequence();
		}
		public ReportsFieldsByWorkflowSequence(IDataSourceSequence seq) {
			sequence = new XmlSequence((ICollection)seq);
		}
		public ReportsFieldsByWorkflowSequence(IDataSource source) : this(source, true) {}
		public ReportsFieldsByWorkflowSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}
		public void Sort(bool ascDesc, ReportsFieldsByWorkflow.BaseField field) {
			// The base Sort receives a two-element array: the direction flag first, then the field
			// name string.
			Sort(new object[] {ascDesc, (string)field});
		}
		public int Count {get{ return sequence.Count; }}
		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		public override IDataSourceSequence ExportData() {
			return sequence;
		}
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		public void ImportData(IDataSource data, bool copy) {
			// A single node is first wrapped in a one-element sequence, so both import modes
			// handle it.
			if (data is IDataSourceNode) {
				data = new XmlSequence(false, new object[] {data});
			}
			if (copy) {
				if (!(data is IDataSourceSequence)) {
					throw new System.InvalidCastException();
				}
				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData(data as IDataSourceSequence);
				sequence = newSeq;
			} else {
				// Adopt mode shares the caller's sequence, and a source that is not an XmlSequence
				// throws InvalidCastException.
				sequence = (XmlSequence)data;
			}
		}

		public override ZenriNex.Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
		/// <summary>
		/// The indexer is 1-based: index 1 maps to sequence[0], so index 0 reaches sequence[-1].
		/// </summary>
		public ReportsFieldsByWorkflow this[int index]
		{
			get {
				ReportsFieldsByWorkflow item = new ReportsFieldsByWorkflow(sequence[index-1] as ZenriNex.IDataSource, false);
    			return item;
			}
			set {
				// The item is marked Dirty before export, so the stored data carries that status.
				value.ChangeStatus = ChangeStatus.Dirty;
				sequence[index-1] = value.ExportData();
			}
		}
		/// <summary>
		/// Adds an item to the end of the sequence.
		/// </summary>
		public void Add(ReportsFieldsByWorkflow item) {
			// New is stamped on the caller's item before its data is appended.
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		/// <summary>
		/// Retrieves an item by a unique value.
		/// </summary>
		public ReportsFieldsByWorkflow Find(ReportsFieldsByWorkflow.BaseField field, object val) {
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if (node == null) return null;
			return new ReportsFieldsByWorkflow(node, false);
		}
		/// <summary>
		/// Inserts an item into the sequence at a specified position.
		/// </summary>
		public void Insert(int position, ReportsFieldsByWorkflow item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		/// <summary>
		/// Removes an item from the sequence.
		/// </summary>
		public void Remove(ReportsFieldsByWorkflow item) {
			// The Deleted stamp is written to the passed item before its exported data is removed.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		/// <summary>
		/// Returns the index of an item with the same reference, or -1.
		/// </summary>
		public int IndexOf(ReportsFieldsByWorkflow item) {
			// The result comes straight from the underlying sequence, without the shift by one
			// that the indexer applies.
			return sequence.IndexOf(item.ExportData());
		}
		public ReportsFieldsByWorkflowSequence GetChanges() {
			ReportsFieldsByWorkflowSequence changesOnly = new ReportsFieldsByWorkflowSequence();
			changesOnly.ChangesOnly = true;
			foreach (IDataSourceNode row in sequence) {
				ReportsFieldsByWorkflow rw = new ReportsFieldsByWorkflow((IDataSource)row);
				// Add re-stamps each partial row as New, so rows in the result report New whatever
				// their original status was.
				if (rw.ChangeStatus != ChangeStatus.Clean) changesOnly.Add(rw.GetChanges());
			}
			return changesOnly;
		}
	}
}
