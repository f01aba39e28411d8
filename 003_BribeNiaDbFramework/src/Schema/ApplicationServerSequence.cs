/*
 * Presents an XML-backed sequence of ApplicationServer nodes as a typed list, and stamps a change
 * status on items as they are added, inserted, replaced or removed. The Schema and
 * SchemaElementName properties forward to the inner XmlSequence, so a constructor must create that
 * sequence before they are set. Reads through the indexer or Find build a new ApplicationServer
 * wrapper over the stored node on every call. GetChanges walks the sequence and returns a new
 * sequence holding only items whose status is not Unchanged.
 */
using System;
using ZenriNex;

namespace BribeNia.DbFramework.Schema 
{
	using Schema = ZenriNex.Schema;
	#region Sequences
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ApplicationServer", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class ApplicationServerSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence sequence;
		public bool ChangesOnly;
		#region Operator Overloads 
		public static implicit operator ApplicationServerSequence(Array arr) {
			// A null or empty array converts to null, not to an empty sequence.
			if(arr == null || arr.Length == 0) { return null; }
			ApplicationServerSequence nseq = new ApplicationServerSequence();
			nseq.AddArray(arr);
			return nseq;
		}
		#endregion
		public override XmlSequence GetSequence() { return this.sequence; }
		public override Type GetNodeType() { return typeof(ApplicationServer); }
		public ApplicationServerSequence(IApplicationRepository app) {
			this.sequence = new XmlSequence();
			IQueryEngineHost iqeh = app.Host;
			// The sequence is created first because this setter writes into it.
			this.Schema = iqeh.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ApplicationServer";
		}

		public ApplicationServerSequence() {
			this.sequence = new XmlSequence();
		}
		public ApplicationServerSequence(IDataSourceSequence seq) {
			this.sequence = new XmlSequence(seq);
		}

		public ApplicationServerSequence(IDataSource source):this(source, true) {
		}
		public ApplicationServerSequence(IDataSource source, bool copy) {
			// The inner sequence comes from ImportData, so with copy false the caller's object
			// becomes this sequence's storage.
			ImportData(source, copy);
		}
		public void Sort(bool ascDesc, ApplicationServer.BaseField field) {
			// The sort arguments are the direction flag followed by the field converted to a
			// string.
			base.Sort(new Object[] {ascDesc, (string)field});
		}

		public int Count { get { return this.sequence.Count; } }

		#region Supports Saxda 
		IDataSource ISupportsSaxda.ExportData() {
			return this.sequence;
		}
		public override IDataSourceSequence ExportData() {
			return this.sequence;
		}

		public void ImportData(IDataSource data) {
			this.ImportData(data, true);
		}
		public void ImportData(IDataSource data, bool copy) {
			if(data is IDataSourceNode) {
				// A single node is wrapped in a one-element sequence, so both branches below
				// receive a sequence.
				data = new XmlSequence(false, new Object[] {data});
			}
			if(copy) {
				// Copying needs a sequence source and throws InvalidCastException otherwise.
				if(!(data is IDataSourceSequence)) { throw new InvalidCastException(); }
				XmlSequence cpy = new XmlSequence(false);
				cpy.ImportData(data as IDataSourceSequence);
				this.sequence = cpy;
			} else {
				// No copy is made, and this cast throws if the source is not an XmlSequence.
				this.sequence = (XmlSequence)data;
			}
		}
		#endregion
		public override Schema Schema {
			get { return this.sequence.Schema;  }
			set { this.sequence.Schema = value; } 
		}
		public override string SchemaElementName {
			get { return this.sequence.SchemaElementName; }
			set { this.sequence.SchemaElementName = value; }
		}
		public ApplicationServer this[int index] {
			// The index is one-based: this[1] reads element 0 of the inner sequence.
			get { ApplicationServer node = new ApplicationServer(this.sequence[index-1] as IDataSource, false); return node; }
			set { value.ChangeStatus = (ChangeStatus.Changed); this.sequence[index-1] = value.ExportData(); }
		}
		#region List Implementation 
		public void Add(ApplicationServer item) {
			// The status is set before ExportData, so the exported data is taken after the New
			// mark.
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}
		public new ApplicationServer Find(ApplicationServer.BaseField field, Object val) {
			IDataSourceNode isdn = this.sequence.Find((string)field, val) as IDataSourceNode;
			if(isdn == null) { return null; } return new ApplicationServer(isdn, false);
		}
		public void Insert(int position, ApplicationServer item) {
			item.ChangeStatus = ChangeStatus.New;
			// The position goes to the inner sequence unchanged, unlike the indexer, which
			// subtracts one.
			this.sequence.Insert(position, item.ExportData());
		}
		public void Remove(ApplicationServer item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}
		public int IndexOf(ApplicationServer item) {
			return this.sequence.IndexOf(item.ExportData());
		}
		#endregion
		#region ICrud Implementation 
		public ApplicationServerSequence GetChanges() {
			ApplicationServerSequence changes = new ApplicationServerSequence();
			// Nodes whose status is Unchanged are skipped, and each other item contributes its own
			// GetChanges result.
			changes.ChangesOnly = true;
            foreach(IDataSourceNode node in this.sequence) {
				ApplicationServer item = new ApplicationServer(node);
				if (item.ChangeStatus == ChangeStatus.Unchanged ) 
					continue;
				changes.Add(item.GetChanges());
			}
			return changes;
		}
		#endregion
	}
	#endregion
}
