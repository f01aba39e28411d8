/*
 * Wraps an XmlSequence of ApplicationChangeLog nodes as a typed list. Items are read by building
 * ApplicationChangeLog views over the stored nodes, and written by storing each item's exported
 * data. Add, Insert, Remove and the indexer setter stamp the item's ChangeStatus before they touch
 * the sequence. GetChanges later reads those statuses to build a sequence of the changed entries
 * only. Schema and element name live on the inner sequence, so ImportData, which replaces that
 * sequence, also changes what they return.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using Radeo.Utilities;
	using ZenriNex;
	using System.Xml.Serialization;
	
	/// <summary>
	/// A class to represent objects of type ApplicationChangeLog.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationChangeLog")]
	public class ApplicationChangeLogSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		
		
		/// <summary>
		/// Backing store for every item; ImportData replaces it wholesale, and Schema and
		/// SchemaElementName read and write through it.
		/// </summary>
		private XmlSequence sequence;
		
		
		public bool ChangesOnly;
		
		
		
		/// <summary>
		/// A null or zero-length array gives null rather than an empty sequence; otherwise each
		/// element is appended through the base AddArray.
		/// </summary>
		public static implicit operator ApplicationChangeLogSequence (Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;
			ApplicationChangeLogSequence a = new ApplicationChangeLogSequence();
			a.AddArray(arr);
			return a;
		}
		
		
		public override XmlSequence GetSequence() {
			return sequence;
		}
		
		public override System.Type GetNodeType() {
			return typeof(ApplicationChangeLog);
		}
		
		
		
		/// <summary>
		/// Looks up the schema through the repository host and fixes the element name, so the new
		/// sequence is described by the ApplicationChangeLog element of that schema.
		/// </summary>
		public ApplicationChangeLogSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationChangeLog";
		}
		
		
		public ApplicationChangeLogSequence() {
			sequence = new XmlSequence();
		}
		
		
		
		
		public ApplicationChangeLogSequence( IDataSourceSequence seq ) {
			sequence = new XmlSequence(seq);
		}
		
		
		
		
		public ApplicationChangeLogSequence(IDataSource source) : this(source, true) {}
		
		public ApplicationChangeLogSequence(IDataSource source, bool copy){
			ImportData(source, copy);
		}
		
		
		
		
		
		
		/// <summary>
		/// Hands the base Sort a two-element array: the flag, then the field name obtained through
		/// BaseField's string conversion.
		/// </summary>
		public void Sort(bool ascDesc, ApplicationChangeLog.BaseField field) {
			base.Sort(new object[]{ascDesc, (String) field});
		}
		public int Count {
			get {
				return sequence.Count;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		
		override public IDataSourceSequence ExportData() {
			return sequence;
		}
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		/// <summary>
		/// A lone node is first wrapped in a one-element sequence, so both paths accept single
		/// nodes. With copy, anything that is not a sequence throws InvalidCastException, and the
		/// contents go into a new XmlSequence. Without copy, the given object itself becomes the
		/// storage, and the cast throws unless it is an XmlSequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) {
				data = new XmlSequence(false, new object[]{data});
			}
			if (copy) {
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence x = new XmlSequence(false);
				x.ImportData(data as IDataSourceSequence);
				sequence = x;
			} else
				sequence = (XmlSequence) data;
		}
		
		override public Schema Schema {
			get {
				return sequence.Schema;
			}
			set {
				sequence.Schema = value;
			}
		}
		
		override public string SchemaElementName {
			get {
				return sequence.SchemaElementName;
			}
			set {
				sequence.SchemaElementName = value;
			}
		}
		/// <summary>
		/// Indexes are 1-based here, so this[1] reads sequence[0]. The getter builds a new view
		/// over the node with copy false; the setter marks the item Changed before storing its
		/// data.
		/// </summary>
		public ApplicationChangeLog this[int index] {
			get {
				ApplicationChangeLog item = new ApplicationChangeLog(sequence[index-1] as IDataSource, false);
				return item;
			}
			set {
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				sequence[index - 1] = value.ExportData();
			}
		}
		
		public void Add( ApplicationChangeLog item ) {
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		public ApplicationChangeLog Find(ApplicationChangeLog.BaseField field, Object val) {
			IDataSourceNode d2 = sequence.Find(field, val) as IDataSourceNode;
			if (d2 == null) return null;
			return new ApplicationChangeLog(d2, false);
		}
		public void Insert( int position, ApplicationChangeLog item ) {
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Insert(position, item.ExportData());
		}
		public void Remove( ApplicationChangeLog item ) {
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		public int IndexOf( ApplicationChangeLog item ) {
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Only items whose ChangeStatus is not NoChange contribute, and each one contributes its
		/// own GetChanges result. An untouched sequence therefore yields an empty sequence flagged
		/// ChangesOnly.
		/// </summary>
		public ApplicationChangeLogSequence GetChanges() {
			ApplicationChangeLogSequence changes = new ApplicationChangeLogSequence();
			changes.ChangesOnly = true;
			foreach(IDataSourceNode x in sequence)
			{
				ApplicationChangeLog typed = new ApplicationChangeLog(x);
				if (typed.ChangeStatus != ZenriNex.ChangeStatus.NoChange)
					changes.Add(typed.GetChanges());
			}
			return changes;
		}
	}
}
