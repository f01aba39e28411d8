/*
 * Wraps an XmlSequence of AdhocReportConfigLevel records with typed, one-based access and change
 * marking. Add and Insert mark items Create, Remove marks Delete and the indexer setter marks
 * Update. GetChanges gathers the edited fields of changed records into a new sequence.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
	using ZenriNex;
	
	
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevel")]
	public class AdhocReportConfigLevelSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		
		XmlSequence sequence;
		
		public bool ChangesOnly = false;
		
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator AdhocReportConfigLevelSequence(System.Array arr) {
			if (arr == null) {
				return null;
			}
			if ((arr.Length == 0)) {
				return null;
			}
			AdhocReportConfigLevelSequence val = new AdhocReportConfigLevelSequence();
			val.AddArray(arr);
			return val;
		}
		
		public override XmlSequence GetSequence() {
			return sequence;
		}
		
		public override System.Type GetNodeType() {
			return typeof(AdhocReportConfigLevel);
		}
		
		public AdhocReportConfigLevelSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "AdhocReportConfigLevel";
		}
		
		public AdhocReportConfigLevelSequence() : 
				base() {
			sequence = new XmlSequence();
		}
		
		/// <summary>
		/// This constructor sets no Schema or SchemaElementName.
		/// </summary>
		public AdhocReportConfigLevelSequence(IDataSourceSequence seq) {
			sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
		}
		
		public AdhocReportConfigLevelSequence(IDataSource source) : 
				this(source, true) {
		}
		
		/// <summary>
		/// ImportData assigns sequence in both branches, so nothing is created here first.
		/// </summary>
		public AdhocReportConfigLevelSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}
		
		public void Sort(bool ascDesc, AdhocReportConfigLevel.BaseField field) {
			base.Sort(new object[] {
						ascDesc,
						((string)(field))});
		}
		
		public int Count {
			get {
				return ((System.Collections.ArrayList)(sequence)).Count;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		
		public override IDataSourceSequence ExportData() {
			return this.sequence;
		}
		
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		
		/// <summary>
		/// A single node is first wrapped in a one-element XmlSequence, so both branches handle
		/// sequences. With copy, the data is imported into a new XmlSequence, and anything other
		/// than an IDataSourceSequence throws InvalidCastException. Without copy, the given
		/// XmlSequence itself is kept.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if ((data is IDataSourceNode)) {
				data = new XmlSequence(false
								, new object[] {
										data});
			}
			if (copy) {
				if ((data is IDataSourceSequence) == false) {
					throw new System.InvalidCastException();
				}
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData((data as IDataSourceSequence));
				this.sequence = seq;
			}
			else {
				this.sequence = ((XmlSequence)(data));
			}
		}
		
		#region Public Properties
		
		public override Schema Schema {
			get {
				return this.sequence.Schema;
			}
			set {
				this.sequence.Schema = value;
			}
		}
		
		public override string SchemaElementName {
			get {
				return this.sequence.SchemaElementName;
			}
			set {
				this.sequence.SchemaElementName = value;
			}
		}
		
		/// <summary>
		/// The index is one-based: this[1] reads list element 0. The getter wraps the element with
		/// copy set to false; the setter marks the value Update before storing its exported data.
		/// </summary>
		public AdhocReportConfigLevel this[int index] {
			get {
				AdhocReportConfigLevel val = new AdhocReportConfigLevel((((System.Collections.ArrayList)(this.sequence))[(index - 1)] as IDataSource), false);
				return val;
			}
			set {
				value.ChangeStatus = ChangeStatus.Update;
				((System.Collections.ArrayList)(this.sequence))[(index - 1)] = ((value.ExportData() as object));
			}
		}
		#endregion
		
		public void Add(AdhocReportConfigLevel item) {
			item.ChangeStatus = ChangeStatus.Create;
			this.sequence.Add(item.ExportData());
		}
		
		public AdhocReportConfigLevel Find(AdhocReportConfigLevel.BaseField field, object val) {
			IDataSourceNode nd = (this.sequence.Find(((string)(field)), val) as IDataSourceNode);
			if ((nd == null)) {
				return null;
			}
			return new AdhocReportConfigLevel(nd, false);
		}
		
		/// <summary>
		/// The position goes straight to ArrayList.Insert, so it is zero-based, unlike the indexer.
		/// </summary>
		public void Insert(int position, AdhocReportConfigLevel item) {
			item.ChangeStatus = ChangeStatus.Create;
			((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
		}
		
		/// <summary>
		/// The item is marked Delete before it is removed from the list.
		/// </summary>
		public void Remove(AdhocReportConfigLevel item) {
			item.ChangeStatus = ChangeStatus.Delete;
			this.sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(AdhocReportConfigLevel item) {
			return this.sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Each node whose status is not None contributes its GetChanges result. Adding that copy
		/// marks it Create, as Add does for any item.
		/// </summary>
		public AdhocReportConfigLevelSequence GetChanges() {
			AdhocReportConfigLevelSequence changes = new AdhocReportConfigLevelSequence();
			changes.ChangesOnly = true;
			foreach (IDataSourceNode nd in this.sequence) {
				AdhocReportConfigLevel o = new AdhocReportConfigLevel(nd);
				if ((o.ChangeStatus != ChangeStatus.None)) {
					changes.Add(o.GetChanges());
				}
			}
			return changes;
		}
	}
}
