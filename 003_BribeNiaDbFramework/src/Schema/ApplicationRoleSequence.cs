/*
 * ApplicationRoleSequence is a typed list of ApplicationRole rows backed by an XmlSequence of
 * exported data nodes. The indexer and Find wrap a stored node in a new ApplicationRole with copy
 * false, so edits on the returned row write into the list's node. Add, Insert, Remove and the
 * index setter set the item's ChangeStatus before storing its data. GetChanges gathers per-row
 * partial copies into a new sequence.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using ZenriNex;

	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRole")]
	public class ApplicationRoleSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		XmlSequence sequence;		public static implicit operator ApplicationRoleSequence(System.Array arr) { 
			if (arr == null || arr.Length==0) return null; 
			ApplicationRoleSequence res = new ApplicationRoleSequence(); 
			res.AddArray(arr); 
			return res; 
		} 

		public override XmlSequence GetSequence() {
			return this.sequence;
		}

		public override System.Type GetNodeType() {
			return typeof(ApplicationRole);
		}

		public bool ChangesOnly;

		public ApplicationRoleSequence (IApplicationRepository app) 
		{
			sequence = new XmlSequence ();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ApplicationRole";
		}

		public ApplicationRoleSequence () {
			this.sequence = new XmlSequence ();
		}

		public ApplicationRoleSequence (IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence ((ICollection)seq);
		}

        public ApplicationRoleSequence(IDataSource source) : this(source, true) { }

		/// <summary>
		/// Schema and element name come from the imported data, not from a host lookup.
		/// </summary>
		public ApplicationRoleSequence (IDataSource source, bool copy) {
			this.ImportData (source, copy);		
		}

		public void Sort (bool ascDesc, ApplicationRole.BaseField field) {
			base.Sort (new object[] {ascDesc, (string)field});
		}

		public int Count {
			get {
				return this.sequence.Count;
			}
		}

		IDataSource ISupportsSaxda.ExportData () {
			return sequence;
		}

		public override IDataSourceSequence ExportData () {
			return sequence;
		}

		public void ImportData (IDataSource data) {
			ImportData (data, true);
		}

		/// <summary>
		/// A single node is first wrapped in a one-element sequence. With copy true, non-sequence
		/// input throws InvalidCastException and the data is copied into a new XmlSequence. With
		/// copy false, the input is adopted by cast and must be an XmlSequence.
		/// </summary>
		public void ImportData (IDataSource data, bool copy) {
			if (data is IDataSourceNode)
				data = new XmlSequence (false, new object[] {data});

			if (copy) {
				if (!(data is IDataSourceSequence)) 
                    throw new InvalidCastException();
				XmlSequence seq = new XmlSequence (false);
				seq.ImportData (data as IDataSourceSequence);
				sequence = seq;
			}else 
				sequence = (XmlSequence)data;

		}

		public override Schema Schema {
			set {
				sequence.Schema = value;
			}
			get {
				return sequence.Schema;
			}
		}



		public override string SchemaElementName {
			set {
				sequence.SchemaElementName = value;
			}
			get {
				return sequence.SchemaElementName;
			}
		}

		/// <summary>
		/// The index is 1-based, so this[1] is ArrayList element 0. The setter marks the row
		/// Modified before storing its data.
		/// </summary>
		public ApplicationRole this [int index] {
			set {
				value.ChangeStatus = ChangeStatus.Modified;
				((ArrayList)sequence)[index - 1] = value.ExportData ();
			}
			get {
				ApplicationRole myRow = new ApplicationRole (((ArrayList) sequence) [index - 1] as IDataSource, false); 
				return myRow;
			}
		}

		public void Add (ApplicationRole item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add (item.ExportData ());
		}

		public ApplicationRole Find (ApplicationRole.BaseField field, object val) {
			IDataSourceNode match = sequence.Find ((string)field, val) as IDataSourceNode;
			if (match == null) return null;
			return new ApplicationRole(match, false);
		}

		/// <summary>
		/// position is passed straight to ArrayList.Insert, so it is 0-based, unlike the indexer.
		/// </summary>
		public void Insert (int position, ApplicationRole item) {
			item.ChangeStatus = ChangeStatus.Added;
			((ArrayList)sequence).Insert (position, item.ExportData());
		}

		public void Remove (ApplicationRole item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove (item.ExportData());
		}

		public int IndexOf (ApplicationRole item) {
			return sequence.IndexOf (item.ExportData());
		}

		/// <summary>
		/// Each node is wrapped with copy true, and only rows whose status is not NoChange
		/// contribute their GetChanges. Add then stamps every partial copy as Added, so a row that
		/// was Modified with Name changed ends up as a Name-only row marked Added.
		/// </summary>
		public ApplicationRoleSequence GetChanges () {
			ApplicationRoleSequence retVal = new ApplicationRoleSequence();
			retVal.ChangesOnly = true;
			foreach (IDataSourceNode node in sequence) {
				ApplicationRole row = new ApplicationRole (node);
				if (row.ChangeStatus != ChangeStatus.NoChange) {
					retVal.Add (row.GetChanges());
				}
			}
			return retVal;
		}

	}
}
