using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesTagOptions")]
	public class FieldDefinitionFeaturesTagOptionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence  sequence;
		/// <summary>
		/// This is set on sequences built by GetChanges, to mark that they hold edits only and not
		/// full rows.
		/// </summary>
		public bool ChangesOnly=false;
		
		/// <summary>
		/// Implicitly convert an array into an element of this type (throw away any extra items)
		/// </summary>
		public static implicit operator FieldDefinitionFeaturesTagOptionsSequence(System.Array arr) {
			// A null or empty array converts to null rather than to an empty sequence, so callers
			// must check for null after the conversion.
			if(arr == null || arr.Length == 0) {
				return null;
			}
			FieldDefinitionFeaturesTagOptionsSequence seq = new FieldDefinitionFeaturesTagOptionsSequence();
			seq.AddArray(arr);
			return seq;
		}
		public override XmlSequence GetSequence() {
			return sequence;
		}
		public override Type GetNodeType() {
			return typeof(FieldDefinitionFeaturesTagOptions);
		}
		
		
		/// <summary>
		/// This constructor binds the sequence to the schema resolved through the application's
		/// host, so it can be sent over RPC.
		/// </summary>
		public FieldDefinitionFeaturesTagOptionsSequence(IApplicationRepository app) : base() {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesTagOptions";
		}
		public FieldDefinitionFeaturesTagOptionsSequence() : base() {
			sequence = new XmlSequence();
		}
		public FieldDefinitionFeaturesTagOptionsSequence(IDataSourceSequence seq): base() {
			sequence = new XmlSequence(seq as System.Collections.ICollection);
		}
		public FieldDefinitionFeaturesTagOptionsSequence(IDataSource source) : this(source, true) {}
		
		public FieldDefinitionFeaturesTagOptionsSequence(IDataSource source, bool copy) : base() {
			ImportData(source, copy);
		}
		
		public void Sort(bool ascDesc, FieldDefinitionFeaturesTagOptions.BaseField field) {
			// The sort arguments are passed as a pair: the direction flag first, then the field
			// name.
			base.Sort(new object[] {ascDesc, (string)field});
		}
		/// <summary>
		/// Return the number of items in the collection
		/// </summary>
		public int Count {
			get {
				return sequence.Count;
			}
		}
		
		/// <summary>
		/// Export to XmlSequence
		/// </summary>
		IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return sequence;
		}
		public override IDataSourceSequence ExportData() {
			return sequence;
		}
		/// <summary>
		/// Import an XmlSequence
		/// </summary>
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		public void ImportData(IDataSource data, bool copy) {
			// A single node is wrapped in a one-item sequence first, so the copy check below
			// accepts both a lone record and a list.
			if(data is IDataSourceNode) data = new XmlSequence(false, new object[] {data});
			if(copy) {
				// When copying, anything that is neither a node nor a sequence is rejected here;
				// with copy false the cast below throws instead.
				if(!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence localSeq = new XmlSequence(false);
				localSeq.ImportData(data as IDataSourceSequence);
				sequence = localSeq;
			} else sequence = (XmlSequence)data;
		}
		
		
		/// <summary>
		/// Need to provide schema information if this data is used in an RPC call. For example page data does not
		/// have the same schema as the report.
		/// </summary>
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
		/// Return element at the index position
		/// </summary>
		public FieldDefinitionFeaturesTagOptions this[int index] {
			get {
				// The indexer is 1-based: index 1 reads the first stored node, so index 0 or
				// Count+1 falls outside the sequence. The returned wrapper shares the stored node
				// rather than copying it.
				FieldDefinitionFeaturesTagOptions item = new FieldDefinitionFeaturesTagOptions(sequence[index - 1] as IDataSource, false);
				return item;
			}
			set {
				value.ChangeStatus = ChangeStatus.Changed;
				// The setter is 1-based as well, and it marks the incoming item as changed before
				// its data replaces the slot, so GetChanges will pick it up.
				sequence[index - 1] = value.ExportData();
			}
		}
		
		/// <summary>
		/// Add another element
		/// </summary>
		public void Add(FieldDefinitionFeaturesTagOptions item) {
			// Adding marks the item as Added before its data is stored, so the status travels with
			// the node into the sequence.
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		
		/// <summary>
		/// Find the first object in the collection of the specified field belonging to the onject value.
		/// The returned object must be cast to the appropriate Schema Type.
		/// </summary>
		public FieldDefinitionFeaturesTagOptions Find(FieldDefinitionFeaturesTagOptions.BaseField field, object val) {
			// The field wrapper turns into its name for the lookup. When nothing matches, the
			// method returns null.
			IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
			if(node == null) return null;
			return new FieldDefinitionFeaturesTagOptions((IDataSource)node, false);
		}
		
		/// <summary>
		/// Insert the item at the specified position
		/// </summary>
		public void Insert(int position, FieldDefinitionFeaturesTagOptions item) {
			item.ChangeStatus = ChangeStatus.Added;
			// Insert passes the position straight to the sequence, so unlike the indexer it is not
			// shifted by one.
			sequence.Insert(position, item.ExportData());
		}
		
		/// <summary>
		/// Remove the indicated element
		/// </summary>
		public void Remove(FieldDefinitionFeaturesTagOptions item) {
			// The item is flagged Removed and then taken out of the sequence, so GetChanges on
			// this sequence never sees it.
			item.ChangeStatus = ChangeStatus.Removed;
			sequence.Remove(item.ExportData());
		}
		
		/// <summary>
		/// Return the index position of the indicated element
		/// </summary>
		public int IndexOf(FieldDefinitionFeaturesTagOptions item) {
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Return the changes (deletions, additions, etc) as a new XmlSequence
		/// </summary>
		public FieldDefinitionFeaturesTagOptionsSequence GetChanges() {
			FieldDefinitionFeaturesTagOptionsSequence newSeq = new FieldDefinitionFeaturesTagOptionsSequence();
			newSeq.ChangesOnly = true;
			foreach(IDataSourceNode node in sequence) {
				// Each row is rebuilt as a copy, so the changed-field lists in the result do not
				// share storage with this sequence.
				FieldDefinitionFeaturesTagOptions row = new FieldDefinitionFeaturesTagOptions((IDataSource)node);
				// Only rows flagged Added or Changed are kept, and each one carries just its
				// changed fields.
				if(row.ChangeStatus != ChangeStatus.Unchanged) {
					newSeq.Add(row.GetChanges());
				}
			}
			return newSeq;
		}
	}
}
