/*
 * Wraps an XmlSequence of Bookmark data nodes and gives it a typed list interface. Add, Insert,
 * Remove and the indexer setter each stamp a change status on the Bookmark and then store or
 * remove its exported data. GetChanges walks the stored nodes and collects only the changed ones.
 * Data comes in either as a copy or by adopting the caller's XmlSequence directly.
 * BookmarkTypeServices only holds the query engine host taken from an app object.
 */
namespace BribeNia.AlleRix.Schema {
	using System;
	using ZenriNex;
	using System.Xml.Serialization;
	using System.Collections;
	using System.Collections.Generic;
	
			
	
	#region BookmarkTypeServices class
	[CeliumGenerated]
	public class BookmarkTypeServices {
		public static BookmarkTypeServices	Instance (AppObjects app) {
			return new BookmarkTypeServices(app.Host);
		}
		
		private IQueryEngineHost host = null;
		public BookmarkTypeServices (IQueryEngineHost host) {
			this.host = host;
		}
	}
	#endregion

	#region Bookmark element
	/// <summary>
	/// 	<para>Bookmark element.</para>
	/// 	<para>Namespace: d34362a5-33d0-40ba-8bc8-9cae20de76e1</para>
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="Bookmark")]
	public class BookmarkSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence, so callers must check
		/// for null.
		/// </summary>
		public static implicit operator BookmarkSequence (Array arr) {
			if (arr == null || arr.Length == 0) return null;
			BookmarkSequence seq = new BookmarkSequence();
			seq.AddArray(arr);
			return seq;
		}
		
		XmlSequence sequence;
		
		public override XmlSequence GetSequence () { return sequence; }
		
		public override Type GetNodeType() {
			return typeof(Bookmark);
		}
		
		public bool ChangesOnly = false;
		
		/// <summary>
		/// Looks the schema up on the host by namespace and fixes the element name; the
		/// parameterless constructor leaves both unset.
		/// </summary>
		public BookmarkSequence (IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema		 = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "Bookmark";
		}
		
		public BookmarkSequence() {
			sequence = new XmlSequence();
		}
		
		public BookmarkSequence (IDataSourceSequence seq) {
			sequence = new XmlSequence((ICollection)seq);
		}
	
		public BookmarkSequence (IDataSource source) : this (source, true) {}

		public BookmarkSequence (IDataSource source, bool copy) {
			ImportData(source, copy);
		}
		public void Sort (bool ascDesc, Bookmark.BaseField field) {
			base.Sort(new object[]{ascDesc, (string)field});
		}
		public int Count {
			get {
				return sequence.Count;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData () {
			return sequence;
		}
		
		public override IDataSourceSequence ExportData () {
			return sequence;
		}
		
		public void ImportData (IDataSource data) { 
			ImportData(data, true); 
		}
		/// <summary>
		/// A single node is first wrapped in a one-element sequence, so the copy path takes nodes
		/// as well as sequences; any other non-sequence throws InvalidCastException. With copy
		/// false the given object itself becomes the storage, so it must be an XmlSequence and
		/// later edits here show in it.
		/// </summary>
		public void ImportData (IDataSource data, bool copy) { 
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] { data });
			if (copy) {
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData(data as IDataSourceSequence);
				sequence = seq;
			} else
				sequence = (XmlSequence)data;
		}
		public override Schema Schema {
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
		/// The indexer is 1-based: index 1 reads sequence[0]. The setter marks the value Modified
		/// before storing its exported data.
		/// </summary>
		public Bookmark this[int index] {
			get {
				Bookmark node = new Bookmark(sequence[index-1] as IDataSource, false);
				return node;
			}
			set {
				value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		}
		public void Add (Bookmark item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Add(item.ExportData());
		}	
		/// <summary>
		/// Returns null when nothing matches or the match is not a node.
		/// </summary>
		public Bookmark Find (Bookmark.BaseField field, object val) {
			if (!(sequence.Find(field, val) is IDataSourceNode dataNode)) return null;
			return new Bookmark(dataNode, false);
		}
		/// <summary>
		/// The position is passed unchanged to the underlying sequence, without the one-off shift
		/// the indexer applies.
		/// </summary>
		public void Insert (int position, Bookmark item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		/// <summary>
		/// The item is marked Deleted and then removed by matching its exported data object.
		/// </summary>
		public void Remove (Bookmark item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		public int IndexOf (Bookmark item) {
			return sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// The result has ChangesOnly set and keeps only items whose status is not Unchanged. For
		/// example, items that are Unchanged, Modified and New yield two entries, each reduced by
		/// that item's own GetChanges.
		/// </summary>
		public BookmarkSequence GetChanges () {
			BookmarkSequence seq = new BookmarkSequence();
			seq.ChangesOnly = true;
			foreach (IDataSourceNode node in sequence) {
				Bookmark bm = new Bookmark(node);
				if (bm.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
					seq.Add(bm.GetChanges());
			}
			return seq;
		}
	}
	#endregion
}
