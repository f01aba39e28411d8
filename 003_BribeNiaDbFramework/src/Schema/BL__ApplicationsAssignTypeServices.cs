/*
 * Provides a service object bound to a query host, and a sequence type that wraps an XmlSequence
 * of BL__ApplicationsAssign records. The sequence's indexer is 1-based, and Add, Insert, Remove
 * and the indexer setter stamp a ChangeStatus on the item before storing or removing its exported
 * data. Records read through the indexer or Find wrap the stored node without copying. GetChanges
 * walks the nodes and collects change-only copies of every record whose status is not NoChange.
 */
using System;
using ZenriNex;
namespace BribeNia.DbFramework.Schema {
	#region "BL_ApplicationsAssign"
	[CeliumGenerated]
	public class BL__ApplicationsAssignTypeServices {
		/// <summary>
		/// Returns a new instance on every call.
		/// </summary>
		public static BL__ApplicationsAssignTypeServices Instance(AppObjects app) {
			return new BL__ApplicationsAssignTypeServices(app.Host);
		}
		private ZenriNex.IQueryEngineHost host;
		public BL__ApplicationsAssignTypeServices(ZenriNex.IQueryEngineHost host) {
			this.host = host;
		}
	} // end of public class BL__ApplicationsAssignTypeServices
	
	#region "BL_ApplicationsAssignSequence"
	#region BL_ApplicationsAssignSequence
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsAssign")]
	public class BL__ApplicationsAssignSequence : ZenriNex.BaseSequence, IProvidesSchema, ISupportsSaxda {
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator BL__ApplicationsAssignSequence(System.Array arr) {
			if (arr == null || arr.Length == 0) {
				return null;
			}
			BL__ApplicationsAssignSequence retVal = new BL__ApplicationsAssignSequence();
			retVal.AddArray(arr);
			return retVal;
		}
		private ZenriNex.XmlSequence sequence;
		public bool ChangesOnly = false;
		public override ZenriNex.XmlSequence GetSequence() {
			return sequence;
		}
		/// <summary>
		/// Names the record type this sequence holds.
		/// </summary>
		public override System.Type GetNodeType() {
			return typeof(BL__ApplicationsAssign); 
		}
		/// <summary>
		/// The sequence is created before Schema is set, because Schema writes through to it.
		/// </summary>
		public BL__ApplicationsAssignSequence(ZenriNex.IApplicationRepository app) { 
			sequence = new ZenriNex.XmlSequence( );
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName="BL__ApplicationsAssign";
		}
		public BL__ApplicationsAssignSequence() {
			sequence = new ZenriNex.XmlSequence();
		}
		//conversion constructor
		public BL__ApplicationsAssignSequence(ZenriNex.IDataSourceSequence seq) {
			// Builds the wrapped XmlSequence from the given sequence.
			sequence = new ZenriNex.XmlSequence(seq);
		}
	
		public BL__ApplicationsAssignSequence(IDataSource source) : this(source, true) {}
		public BL__ApplicationsAssignSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}
		/// <summary>
		/// Sorts the record set
		/// </summary>
		/// <param name="field">
		/// Database field to sort by
		/// </param>
		/// <param name="ascDesc">
		/// True - sort ascending; False - sort descending
		/// </param>
		public void Sort(bool ascDesc, BL__ApplicationsAssign.BaseField field) {
			// Passes direction then field name, in that order, as the argument array for the base
			// Sort.
			Sort(new object[] {ascDesc, (string)field});
		}
		public int Count {
			get {
				return sequence.Count;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return sequence;
		}
		public override ZenriNex.IDataSourceSequence ExportData() {
			return sequence;
		}
		public void ImportData(ZenriNex.IDataSource data) {
			ImportData(data, true);
		}
		/// <summary>
		/// A single node is first wrapped in a one-element XmlSequence, so both nodes and sequences
		/// are accepted. With copy, anything that is still not a sequence throws
		/// InvalidCastException, and the data is imported into a new XmlSequence. Without copy, the
		/// data object itself is adopted.
		/// </summary>
		public void ImportData (ZenriNex.IDataSource data, bool copy) {
			if (data is ZenriNex.IDataSourceNode) {
				data = new XmlSequence(false, new object[] {data});
			}
			if (copy) {
				if (!(data is ZenriNex.IDataSourceSequence)) {
					throw new System.InvalidCastException();	
				}
			
				XmlSequence newSequence = new XmlSequence(false);
				newSequence.ImportData((IDataSourceSequence)data);
				sequence = newSequence;
			} else {
				sequence = (XmlSequence)((object)data);
			}
		}
		public override ZenriNex.Schema Schema {
			get {
				return sequence.Schema;
			}
			set {
				sequence.Schema = value;
			}
		}
		public override string SchemaElementName {
			get {
				return sequence.SchemaElementName;
			}
			set {
				sequence.SchemaElementName = value;
			}
		}
		/// <summary>
		/// The index is 1-based: this[1] reads sequence[0] and this[0] reads sequence[-1]. The
		/// getter wraps the node without copying, so edits to the returned record change the stored
		/// node. The setter marks the value as changed before storing its exported data.
		/// </summary>
		public BL__ApplicationsAssign this[int index] {
			get {
				BL__ApplicationsAssign retVal = new BL__ApplicationsAssign(sequence[index - 1] as IDataSource, false);
				return retVal;
			}
			set {
				value.ChangeStatus = ChangeStatus.Change;
				sequence[index - 1] = value.ExportData();
			}
		}
		/// <summary>
		/// The status is set before ExportData, so the stored data carries New.
		/// </summary>
		public void Add(BL__ApplicationsAssign item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		/// <summary>
		/// Returns null when no node matches; otherwise it returns a record that shares the found
		/// node.
		/// </summary>
		public BL__ApplicationsAssign Find(BL__ApplicationsAssign.BaseField field, object val) {
			BL__ApplicationsAssign retVal;

			IDataSourceNode found = sequence.Find((string)field, val) as IDataSourceNode;
			if (found == null) return null;
			retVal = new BL__ApplicationsAssign((IDataSource)found, false);
			return retVal;
		}
		public void Insert(int position, BL__ApplicationsAssign item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		/// <summary>
		/// The item is marked Delete, and its exported data is then removed from the sequence by
		/// value.
		/// </summary>
		public void Remove(BL__ApplicationsAssign item) {
			item.ChangeStatus = ChangeStatus.Delete;
			sequence.Remove(item.ExportData());
		}
		public int IndexOf(BL__ApplicationsAssign item) {
			return sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// Each node is wrapped with copying, so the original records are not changed. Nodes marked
		/// NoChange are skipped. Because Add runs on each copy, every collected record ends up with
		/// status New.
		/// </summary>
		public BL__ApplicationsAssignSequence GetChanges() {
			BL__ApplicationsAssignSequence retVal = new BL__ApplicationsAssignSequence();
			retVal.ChangesOnly = true;
			foreach (ZenriNex.IDataSourceNode node in (ZenriNex.XmlSequence)sequence) {
				BL__ApplicationsAssign data = new BL__ApplicationsAssign((IDataSource)node);
				if (data.ChangeStatus != ZenriNex.ChangeStatus.NoChange) {
					retVal.Add(data.GetChanges());
				}
			}
			return retVal;
		}
	}
	#endregion
	#endregion
	#endregion
}
