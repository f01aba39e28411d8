/*
 * Provides two types for TagNavigatorAssociatedTags records: a services holder that only keeps a
 * query host, and a typed list over an XmlSequence of their data nodes. The list's indexer is
 * one-based and wraps each stored node in a record object when it is read. Add and Insert mark the
 * item New, the indexer setter marks it Changed, and Remove marks it Deleted before passing the
 * item's exported data to the underlying sequence. GetChanges collects the change subset of every
 * record that is not Untouched.
 */
using System.Xml.Serialization;
using System.Collections;
//BribeNia.AlleRix.Schema
using System.Collections;
namespace BribeNia.AlleRix.Schema {
	[ZenriNex.CeliumGenerated]
	public class TagNavigatorAssociatedTagsTypeServices {
		public static TagNavigatorAssociatedTagsTypeServices Instance(AppObjects app) {
			return new TagNavigatorAssociatedTagsTypeServices(app.Host);
		}
		private ZenriNex.IQueryEngineHost host = null;
		public TagNavigatorAssociatedTagsTypeServices(ZenriNex.IQueryEngineHost host) {
			this.host = host;
		}
	}
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="TagNavigatorAssociatedTags")]
	[ZenriNex.CeliumGenerated]
	public class TagNavigatorAssociatedTagsSequence: ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
		private ZenriNex.XmlSequence sequence;
		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence.
		/// </summary>
		public static implicit operator TagNavigatorAssociatedTagsSequence(System.Array arr) {
			if (arr == null || arr.Length == 0) return null;
			TagNavigatorAssociatedTagsSequence tmpObj = new TagNavigatorAssociatedTagsSequence();
			tmpObj.AddArray(arr);
			return tmpObj;
		}
		public override ZenriNex.XmlSequence GetSequence() {
			return sequence;
		}
		public override System.Type GetNodeType() {
			return typeof(TagNavigatorAssociatedTags);
		}
		public bool ChangesOnly = false;
		public TagNavigatorAssociatedTagsSequence(ZenriNex.IApplicationRepository app) {
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "TagNavigatorAssociatedTags";
		}
		public TagNavigatorAssociatedTagsSequence() {
			sequence = new ZenriNex.XmlSequence();
		}
		/// <summary>
		/// Builds a new XmlSequence from the given collection instead of keeping the object passed
		/// in.
		/// </summary>
		public TagNavigatorAssociatedTagsSequence(ZenriNex.IDataSourceSequence seq) {
			sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
		}
		public TagNavigatorAssociatedTagsSequence(ZenriNex.IDataSource source): this(source, true) {
		}
		public TagNavigatorAssociatedTagsSequence(ZenriNex.IDataSource source, System.Boolean copy) {
			ImportData(source, copy);
		}
		public void Sort(System.Boolean ascDesc, TagNavigatorAssociatedTags.BaseField field) {
			// The base sort receives the direction flag and the field name as a two-element object
			// array.
			base.Sort(new object[] {ascDesc, (string)field});
		}
		public System.Int32 Count {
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
		public void ImportData(ZenriNex.IDataSource data, System.Boolean copy) {
			ZenriNex.XmlSequence source;
			// A single node is wrapped into a one-element sequence first, so both nodes and
			// sequences can be imported.
			if (data is ZenriNex.IDataSourceNode) data = new ZenriNex.XmlSequence(false, new ZenriNex.IDataSource[] {data});
			if (copy) {
				if (!(data is ZenriNex.IDataSourceSequence)) throw new System.InvalidCastException();
				source = new ZenriNex.XmlSequence(false);
				source.ImportData(data as ZenriNex.IDataSourceSequence);
				sequence = source;
			}
			else sequence = (ZenriNex.XmlSequence)data;
		}
		public override ZenriNex.Schema Schema {
			get {return sequence.Schema;}
			set {sequence.Schema = value;}
		}
		public override string SchemaElementName {
			get {return sequence.SchemaElementName;}
			set {sequence.SchemaElementName = value;}
		}
		/// <summary>
		/// One-based: index 1 reads sequence[0]. The returned record is built with copy set to
		/// false.
		/// </summary>
		public TagNavigatorAssociatedTags this[System.Int32 index] {
			get {
				TagNavigatorAssociatedTags tmpVal = new TagNavigatorAssociatedTags(sequence[index - 1] as ZenriNex.IDataSource, false);
				return tmpVal;
			}
			set {
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				sequence[index - 1] = value.ExportData();
			}
		}
		public void Add(TagNavigatorAssociatedTags item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		public TagNavigatorAssociatedTags Find(TagNavigatorAssociatedTags.BaseField field, object val) {
			ZenriNex.IDataSourceNode tmpObj = sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
			if (tmpObj == null) return null;
			else return new TagNavigatorAssociatedTags(tmpObj, false);
		}
		/// <summary>
		/// The position goes to the underlying sequence as given, with no one-based shift.
		/// </summary>
		public void Insert(System.Int32 position, TagNavigatorAssociatedTags item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		public void Remove(TagNavigatorAssociatedTags item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		public System.Int32 IndexOf(TagNavigatorAssociatedTags item) {
			return sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// Each record is wrapped from its node and skipped when Untouched. Because Add sets New,
		/// every collected change object ends up with status New.
		/// </summary>
		public TagNavigatorAssociatedTagsSequence GetChanges() {
			TagNavigatorAssociatedTagsSequence tmpObj = new TagNavigatorAssociatedTagsSequence();
			tmpObj.ChangesOnly = true;
			TagNavigatorAssociatedTags tmpChange;
			foreach (ZenriNex.IDataSourceNode tmpNode in sequence) {
				tmpChange = new TagNavigatorAssociatedTags(tmpNode);
				if (tmpChange.ChangeStatus != ZenriNex.ChangeStatus.Untouched) tmpObj.Add(tmpChange.GetChanges());
			}
			return tmpObj;
		}
	}
}
