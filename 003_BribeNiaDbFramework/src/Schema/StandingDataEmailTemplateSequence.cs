/*
 * A typed list of StandingDataEmailTemplate rows that keeps them in one untyped XmlSequence and
 * reads, adds, finds and sorts through it. Each row is passed in and out as its exported data:
 * reads build a StandingDataEmailTemplate over the stored node with copy set to false, and each
 * mutator first stamps the row's ChangeStatus and then stores its ExportData(). ImportData either
 * copies a source into a new sequence or takes the source over as the sequence itself. GetChanges
 * walks the stored nodes and gathers every row whose status is not Unchanged into a new sequence
 * flagged ChangesOnly.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ZenriNex;
using System.Xml.Schema;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {
	using Schema = ZenriNex.Schema;
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataEmailTemplate")]
	[CeliumGeneratedAttribute]
	public class StandingDataEmailTemplateSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		XmlSequence sequence;
		public bool ChangesOnly = false;
		/// <summary>
		/// An empty or null array gives null, not an empty sequence; otherwise the base AddArray
		/// fills a sequence made by the parameterless constructor, which leaves Schema unset.
		/// </summary>
		public static implicit operator StandingDataEmailTemplateSequence(System.Array arr) {
			if (arr == null || arr.Length == 0) return null;
			StandingDataEmailTemplateSequence a = new StandingDataEmailTemplateSequence();
			a.AddArray(arr);
			return a;
		}
		public override ZenriNex.XmlSequence GetSequence() { return sequence; }
		public override Type GetNodeType() { return typeof(StandingDataEmailTemplate); }
		/// <summary>
		/// The sequence must exist before Schema and SchemaElementName are assigned, because both
		/// setters write through to it; the namespace id matches the XmlType attribute above.
		/// </summary>
		public StandingDataEmailTemplateSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "StandingDataEmailTemplate";
		}
		public StandingDataEmailTemplateSequence() {
			sequence = new XmlSequence();
		}
		public StandingDataEmailTemplateSequence(IDataSourceSequence seq) {
			this.sequence = new XmlSequence(seq as System.Collections.ICollection);
		}
		public StandingDataEmailTemplateSequence(IDataSource source) : this(source, true) {
		}
		/// <summary>
		/// No sequence is built here; ImportData assigns the field.
		/// </summary>
		public StandingDataEmailTemplateSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}
		public void Sort(bool ascDesc, StandingDataEmailTemplate.BaseField field) {
			base.Sort(ascDesc, (string)field);
		}
		public int Count { get { return sequence.Count; } }
		IDataSource ISupportsSaxda.ExportData() { return sequence; }
		public override IDataSourceSequence ExportData() { return sequence; }
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		public void ImportData(IDataSource data, bool copy) {
			// A lone node is wrapped in a one-element sequence so both branches below can treat it
			// as a sequence.
			if (data is IDataSourceNode) data = new XmlSequence(false, new object[] { data });
			if (copy) {
				if (!(data is IDataSourceSequence)) throw new System.InvalidCastException();
				XmlSequence newSequence = new XmlSequence(false);
				newSequence.ImportData(data as IDataSourceSequence);
				sequence = newSequence;
			} else {
				// Without copying, the caller's object becomes the storage, and a source that is
				// not an XmlSequence throws InvalidCastException from the cast.
				sequence = (XmlSequence)data;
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
		/// The indexer is 1-based: this[1] reads and writes sequence[0], and index 0 maps to -1.
		/// </summary>
		public StandingDataEmailTemplate this[ int index ] {
			get {
				StandingDataEmailTemplate a = new StandingDataEmailTemplate(sequence[index-1] as IDataSource, false);
				return a;
			}
			// The status is set before ExportData so that the stored data carries Modified.
			set {
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		}
		public void Add(StandingDataEmailTemplate item) {
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		public StandingDataEmailTemplate Find(StandingDataEmailTemplate.BaseField field, object val) {
			IDataSourceNode dn = sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
			if (dn == null) return null;
			return new StandingDataEmailTemplate(dn, false);
		}
		public void Insert(int position, StandingDataEmailTemplate item) {
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Insert(position, item.ExportData());
		}
		/// <summary>
		/// Matching is done on the item's exported data; the item is marked Deleted before it is
		/// removed.
		/// </summary>
		public void Remove(StandingDataEmailTemplate item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		public int IndexOf(StandingDataEmailTemplate item) {
			return sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// Unchanged rows are skipped, and each collected row goes through Add, so it is stored
		/// with ChangeStatus Added whatever status it had.
		/// </summary>
		public StandingDataEmailTemplateSequence GetChanges() {
			StandingDataEmailTemplateSequence changeSet = new StandingDataEmailTemplateSequence();
			changeSet.ChangesOnly = true;
			foreach (IDataSourceNode dn in sequence) {
				StandingDataEmailTemplate row = new StandingDataEmailTemplate(dn);
				if (row.ChangeStatus != ChangeStatus.Unchanged) changeSet.Add(row.GetChanges());
			}
			return changeSet;
		}
	}
}
