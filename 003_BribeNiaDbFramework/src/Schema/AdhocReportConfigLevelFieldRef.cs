/*
 * Wraps an XmlSequence of AdhocReportConfigLevelFieldRef records as a typed list, plus a small
 * services holder that keeps the app's query host. Records go in through Add, Insert or the
 * indexer, which stamp a ChangeStatus on each item before storing its exported data. Reads wrap
 * the stored node in a new record without copying it. ImportData either copies an incoming source
 * into a fresh XmlSequence or adopts it as is. GetChanges walks the stored nodes and keeps only
 * those whose status is not Unchanged.
 */
using System;
using System.Xml.Serialization;
using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	using Schema = ZenriNex.Schema;
	[CeliumGenerated()]
	public class AdhocReportConfigLevelFieldRefTypeServices {
		IQueryEngineHost host;
		/// <summary>
		/// Builds a new services object on every call, bound to the app's query host.
		/// </summary>
		public static AdhocReportConfigLevelFieldRefTypeServices Instance (AppObjects app) {
			return new AdhocReportConfigLevelFieldRefTypeServices (app.Host);
		}
		public AdhocReportConfigLevelFieldRefTypeServices (IQueryEngineHost host) {
			this.host = host;
		}
	}

	[CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="AdhocReportConfigLevelFieldRef")]
	public class AdhocReportConfigLevelFieldRefSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private ZenriNex.XmlSequence sequence;
		public bool ChangesOnly = false;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence; otherwise the elements
		/// are appended through AddArray.
		/// </summary>
		public static implicit operator AdhocReportConfigLevelFieldRefSequence (Array arr) {
			if ((arr == null) || (arr.Length == 0))
				return null;

			AdhocReportConfigLevelFieldRefSequence seq = new AdhocReportConfigLevelFieldRefSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence ()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(AdhocReportConfigLevelFieldRef);
		}

		/// <summary>
		/// Binds the empty sequence to the schema found under the same namespace string as the
		/// XmlType attribute, so later lookups by element name resolve.
		/// </summary>
		public AdhocReportConfigLevelFieldRefSequence (IApplicationRepository app) {  // result of find
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "AdhocReportConfigLevelFieldRef";
		}

		public AdhocReportConfigLevelFieldRefSequence () {
			sequence = new XmlSequence();
		}

		public AdhocReportConfigLevelFieldRefSequence (IDataSourceSequence seq) {
			sequence = new XmlSequence (seq); // clone
		}

		public AdhocReportConfigLevelFieldRefSequence (IDataSource source)
			: this(source, true) {
		}

		public AdhocReportConfigLevelFieldRefSequence (IDataSource source, bool copy) {
			ImportData(source, copy);
		}

		/// <summary>
		/// Passes the direction flag and the field's name, taken through BaseField's string
		/// conversion, to the base Sort as a two-item array.
		/// </summary>
		public void Sort (bool ascDesc, AdhocReportConfigLevelFieldRef.BaseField field) {
			Sort (new object[] { ascDesc, (string) field });
		}

		public int Count { get { return sequence.Count; } }

		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}

		public override IDataSourceSequence ExportData() {
			return sequence;
		}

		public void ImportData (IDataSource data) {
			ImportData(data, true);
		}

		/// <summary>
		/// A single node is first wrapped in a one-item XmlSequence, so both branches below can
		/// treat the input as a sequence.
		/// </summary>
		public void ImportData (IDataSource data, bool copy) {
			if (data is IDataSourceNode) {
				data = new XmlSequence (false, new object[] { data });
			}

			// Copying needs an IDataSourceSequence and throws InvalidCastException for anything
			// else; the copy leaves later edits to the source out of this sequence.
			if (copy) {
				if (!(data is IDataSourceSequence)) {
					throw new System.InvalidCastException ();
				}

				XmlSequence newSeq = new XmlSequence (false);
				newSeq.ImportData (data as IDataSourceSequence);
				sequence = newSeq;
			} else {
				sequence = (XmlSequence) data;
			}
		}

		public override Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

		/// <summary>
		/// The index is one-based: this[1] reads sequence[0]. Setting an item marks it Modified
		/// before storing it.
		/// </summary>
		public AdhocReportConfigLevelFieldRef this[int index] {
			get {
				AdhocReportConfigLevelFieldRef returnVal = new AdhocReportConfigLevelFieldRef (sequence[index -1] as IDataSource, false);
				return returnVal;
			}
			set {
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] = value.ExportData();
			}
		}

		public void Add (AdhocReportConfigLevelFieldRef item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when no node matches; a match is wrapped without copying.
		/// </summary>
		public AdhocReportConfigLevelFieldRef Find (AdhocReportConfigLevelFieldRef.BaseField field, object val) {
			IDataSourceNode node = sequence.Find (field, val) as IDataSourceNode;
			if (node == null)
				return null;
			return new AdhocReportConfigLevelFieldRef (node, false);
		}

		public void Insert (int position, AdhocReportConfigLevelFieldRef item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert (position, item.ExportData());
		}

		/// <summary>
		/// The item is marked Deleted before removal, so the status sits in the item's own data.
		/// </summary>
		public void Remove (AdhocReportConfigLevelFieldRef item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf (AdhocReportConfigLevelFieldRef item) {
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each node is copied into a record, and only records whose status is not Unchanged
		/// contribute their changed fields; the result is flagged ChangesOnly.
		/// </summary>
		public AdhocReportConfigLevelFieldRefSequence GetChanges () {
			AdhocReportConfigLevelFieldRefSequence returnVal = new AdhocReportConfigLevelFieldRefSequence();
			returnVal.ChangesOnly = true;

			foreach (IDataSourceNode dsn in sequence) {
				AdhocReportConfigLevelFieldRef node = new AdhocReportConfigLevelFieldRef(dsn);
				if (node.ChangeStatus != ChangeStatus.Unchanged)
					returnVal.Add(node.GetChanges());
			}
			return returnVal;
		}
	}
}
