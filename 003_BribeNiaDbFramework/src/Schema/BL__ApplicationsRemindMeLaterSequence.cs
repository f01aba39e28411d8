/*
 * Wraps an XmlSequence of RemindMeLater records and hands out typed record views that share the
 * sequence's data. Add, Insert, Remove and the indexer setter stamp a change status on the record
 * before passing its exported data to the sequence. Positions used by the indexer are one-based.
 * GetChanges walks the sequence and collects partial copies of the records whose status is not
 * None.
 */
#pragma warning disable 1591 // Do not report missing XML comments

using System;
using System.Xml;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	using Schema = ZenriNex.Schema;
	[global::ZenriNex.CeliumGeneratedAttribute()] [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ApplicationsRemindMeLater")]
	public class BL__ApplicationsRemindMeLaterSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence sequence;
		public bool ChangesOnly;


		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence; otherwise the
		/// elements are added through the base AddArray.
		/// </summary>
		public static implicit operator BL__ApplicationsRemindMeLaterSequence(Array arr) {
			if(arr == null || arr.Length == 0) return null;
			BL__ApplicationsRemindMeLaterSequence seq = new BL__ApplicationsRemindMeLaterSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof(BL__ApplicationsRemindMeLater);
		}


		public BL__ApplicationsRemindMeLaterSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__ApplicationsRemindMeLater";

		}

		public BL__ApplicationsRemindMeLaterSequence()
		{
			sequence = new XmlSequence();
		}

		public BL__ApplicationsRemindMeLaterSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

		public BL__ApplicationsRemindMeLaterSequence(IDataSource source) : this(source, true)		{	}

		/// <summary>
		/// Sets no schema here; the schema comes from whatever store ImportData adopts or fills.
		/// </summary>
		public BL__ApplicationsRemindMeLaterSequence(IDataSource source, bool copy)		{
			ImportData(source, copy);
		}

		/// <summary>
		/// Passes the direction flag and the field's name to the base Sort as a two-element object
		/// array.
		/// </summary>
		public void Sort(bool ascDesc, BL__ApplicationsRemindMeLater.BaseField field)
		{
			base.Sort(new object[]{ascDesc, (string)field});
        }

		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}

		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		public override IDataSourceSequence ExportData() {
			return (IDataSourceSequence) this.sequence;
		}
		public void ImportData(IDataSource data) {
			this.ImportData(data, true);
		}
		/// <summary>
		/// A single node is first wrapped in a one-element sequence. When copying, the data must be
		/// a sequence and is imported into a new XmlSequence. Without copying, the data is cast and
		/// adopted directly, and a non-XmlSequence makes the cast throw InvalidCastException.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if(data is IDataSourceNode) {
				data = new XmlSequence(false, new object[]{data as IDataSource});
			}
			if(copy)
			{
				if(! (data is IDataSourceSequence)) {
					throw new InvalidCastException();
				}
				XmlSequence y = new XmlSequence(false);
				y.ImportData(data as IDataSourceSequence);
				sequence = y;
			}
			else 
			{
				sequence = (XmlSequence) data;
			}
		}
		public override Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema = value;
			}
		}
		public override string SchemaElementName
		{
			get
			{
				return sequence.SchemaElementName;
			}
			set
			{
				sequence.SchemaElementName = value;
			}
		}

		/// <summary>
		/// The index is one-based: this[1] reads sequence[0]. The getter builds its view with copy
		/// set to false. The setter marks the item Updated before exporting it into that slot.
		/// </summary>
		public BL__ApplicationsRemindMeLater this[int index]
		{
			get
			{
				BL__ApplicationsRemindMeLater temp = new BL__ApplicationsRemindMeLater(this.sequence[index-1] as IDataSource, false);
				return temp;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Updated;
				this.sequence[index-1] = value.ExportData();
			}
		}

		/// <summary>
		/// The status is set before ExportData, so the exported data is taken after the status
		/// change.
		/// </summary>
		public void Add(BL__ApplicationsRemindMeLater item)
		{
			item.ChangeStatus = ChangeStatus.Inserted;
			this.sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when the sequence finds no node matching the field value.
		/// </summary>
		public BL__ApplicationsRemindMeLater Find(BL__ApplicationsRemindMeLater.BaseField field, object val)
		{
			IDataSourceNode temp = this.sequence.Find((string)field, val) as IDataSourceNode;
			if(temp == null) { return null; } else return new BL__ApplicationsRemindMeLater(temp, false);
		}

		public void Insert(int position, BL__ApplicationsRemindMeLater item)
		{
			item.ChangeStatus = ChangeStatus.Inserted;
			this.sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Marks the item Deleted, then removes its exported data from the sequence.
		/// </summary>
		public void Remove(BL__ApplicationsRemindMeLater item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}

		public int IndexOf(BL__ApplicationsRemindMeLater item) {
			return this.sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// Each record whose status is not None contributes its GetChanges copy. Because Add marks
		/// each copy Inserted, every entry in the result reads Inserted, whatever its original
		/// status was.
		/// </summary>
		public BL__ApplicationsRemindMeLaterSequence GetChanges() {
			BL__ApplicationsRemindMeLaterSequence s = new BL__ApplicationsRemindMeLaterSequence();
			s.ChangesOnly = true;
			foreach(IDataSourceNode item in this.sequence) {
				BL__ApplicationsRemindMeLater dr = new BL__ApplicationsRemindMeLater(item);
				if(dr.ChangeStatus != ChangeStatus.None) {
					s.Add(dr.GetChanges());
				}
			}
			return s;
		}
    } // class BL__ApplicationsRemindMeLaterSequence
} // namespace
#pragma warning restore 1591 // Do not report missing XML comments
