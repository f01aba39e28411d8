/*
 * Holds an ordered list of FieldDefinitionCustomView records in one XmlSequence and hands out
 * typed wrappers over its entries. A sequence starts empty, takes its schema from the application
 * host, or adopts or copies existing data through ImportData. After construction, only ImportData
 * replaces the backing sequence. Add, Insert, Remove and the indexer setter set a change status on
 * each item before storing its exported data. GetChanges later walks the stored nodes and keeps
 * the ones whose status is not None.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using Radeo.Utilities;
    using ZenriNex;
    using static ZenriNex.QuerySource;
    
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionCustomView")]
	[CeliumGeneratedAttribute()]
	public class FieldDefinitionCustomViewSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly = false;
		
		/// <summary>
		/// A null or zero-length array yields null rather than an empty sequence, so callers
		/// converting arrays must check for null.
		/// </summary>
		public static implicit operator FieldDefinitionCustomViewSequence(System.Array arr) {
			if (arr == null || arr.Length == 0) { return null; }
			FieldDefinitionCustomViewSequence ret = new FieldDefinitionCustomViewSequence();
			ret.AddArray(arr);
			return ret;
		}
		
		public override XmlSequence GetSequence() {
			return sequence;
		}
		public override Type GetNodeType() {
			return typeof(FieldDefinitionCustomView);
		}
		public FieldDefinitionCustomViewSequence(IApplicationRepository app) {
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionCustomView";
		}
		public FieldDefinitionCustomViewSequence()
		{
			this.sequence = new XmlSequence();
		}
		
		public FieldDefinitionCustomViewSequence(IDataSourceSequence seq) {
			this.sequence = new XmlSequence(seq);
		}
		
		public FieldDefinitionCustomViewSequence(IDataSource source) : this(source, true)
		{
		}

		/// <summary>
		/// The backing sequence stays unassigned until ImportData sets it, so with copy true the
		/// source must be a node or a sequence.
		/// </summary>
		public FieldDefinitionCustomViewSequence(IDataSource source, bool copy) {
			this.ImportData(source, copy);
		}

		public void Sort(bool ascDesc, FieldDefinitionCustomView.BaseField field) {
			base.Sort(new object[] { ascDesc, (string)field });
		}

		public int Count {
			get {
				return sequence.Count;
			}
		}

		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		
		public override IDataSourceSequence ExportData() {
			return sequence;
		}
		
		public void ImportData(IDataSource data) {
			this.ImportData(data, true);
		}

		/// <summary>
		/// A lone node is first wrapped in a one-entry sequence so both paths see a sequence. With
		/// copy set, the data is imported into a fresh XmlSequence that replaces the current one.
		/// Without copy, the data is adopted as is and must be an XmlSequence, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) {
				data = new XmlSequence(false, new object[] { data });
			}
			if (copy) { 
				if (!(data is IDataSourceSequence)) {
					throw new System.InvalidCastException();
				}
				XmlSequence _sequence = new XmlSequence(false);
				_sequence.ImportData((IDataSourceSequence)data);
				this.sequence = _sequence;
			}
			else { 
				this.sequence = (XmlSequence)data;
			}
		}

		public override Schema Schema {
			get {
				return this.sequence.Schema;
			} set {
				this.sequence.Schema = value;
			}
		}
		
		public override string SchemaElementName {
			get {
				return this.sequence.SchemaElementName;
			} set {
				this.sequence.SchemaElementName = value;
			}
		}
		/// <summary>
		/// Positions are 1-based: index 1 reads sequence[0]. The getter builds a new wrapper on
		/// every call, with the copy flag false.
		/// </summary>
		public FieldDefinitionCustomView this[int index] { 
			get {
				FieldDefinitionCustomView ret = new FieldDefinitionCustomView(sequence[index-1] as IDataSource, false);
				return ret;
			}
			set {
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index-1] = (IDataSource)value.ExportData();
			}
		} 
		public void Add(FieldDefinitionCustomView item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		/// <summary>
		/// The field handle converts to its name string for the lookup. Null comes back when
		/// nothing matches or the match is not a node.
		/// </summary>
		public FieldDefinitionCustomView Find(FieldDefinitionCustomView.BaseField field, object val) {
			IDataSourceNode theNode = sequence.Find((string)field, val) as IDataSourceNode;
			if (theNode == null) { return null; }
			FieldDefinitionCustomView ret = new FieldDefinitionCustomView(theNode, false);
			return ret;
		}
		public void Insert(int position, FieldDefinitionCustomView item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		public void Remove(FieldDefinitionCustomView item) {
			item.ChangeStatus = ChangeStatus.Removed;
			sequence.Remove(item.ExportData());
		}
		public int IndexOf(FieldDefinitionCustomView item) {
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Only nodes whose status is not None are kept, each reduced by its own GetChanges.
		/// Because Add is used, every kept entry ends with status New in the result, which also has
		/// no schema set.
		/// </summary>
		public FieldDefinitionCustomViewSequence GetChanges() {
			FieldDefinitionCustomViewSequence ret = new FieldDefinitionCustomViewSequence();
			ret.ChangesOnly = true;
			foreach (IDataSourceNode node in sequence) {
				FieldDefinitionCustomView node1 = new FieldDefinitionCustomView(node);
				if (node1.ChangeStatus != ChangeStatus.None) { ret.Add(node1.GetChanges()); }
			}
			return ret;
		}
	}
}
