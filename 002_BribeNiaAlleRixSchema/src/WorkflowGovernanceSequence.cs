/*
 * Wraps an XmlSequence of WorkflowGovernance nodes as a typed list, and sets each item's change
 * status as it is added, inserted, replaced or removed. Items are not kept as objects. Reads wrap
 * the stored node in a new WorkflowGovernance with copy set to false, and writes store the item's
 * exported data. GetChanges walks every node, skips Unchanged ones and gathers each remaining
 * item's own change set into a new sequence.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using BribeNia.AlleRix;

//////////////////////////////////////
//
// Schema.WorkflowGovernanceSequence
//
//////////////////////////////////////

namespace BribeNia.AlleRix.Schema {
	using Schema = ZenriNex.Schema;
	[CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="WorkflowGovernance")]
	public class WorkflowGovernanceSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence sequence  ;
		public static implicit operator WorkflowGovernanceSequence(System.Array arr) {
			// A null or empty array converts to null, not to an empty sequence.
			if(arr== null || arr.Length == 0) return null;
			WorkflowGovernanceSequence seq = new WorkflowGovernanceSequence();
			seq.AddArray(arr);		
			return seq;
		}
		public override ZenriNex.XmlSequence GetSequence() { return sequence; } 
		public override System.Type GetNodeType() { return typeof(WorkflowGovernance); }
		public bool ChangesOnly = false;
		public WorkflowGovernanceSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "WorkflowGovernance";
		}
		public WorkflowGovernanceSequence() { sequence = new XmlSequence(); }
		public WorkflowGovernanceSequence(IDataSourceSequence seq) {
			sequence = new XmlSequence((ICollection)seq);
		}
		public WorkflowGovernanceSequence(IDataSource source) : this(source, true) {}
		/// <summary>
		/// Sets no schema itself; Schema and SchemaElementName then read whatever the imported
		/// sequence carries.
		/// </summary>
		public WorkflowGovernanceSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}
		public void Sort(bool ascDesc, WorkflowGovernance.BaseField field) {
			base.Sort(new object[] {ascDesc, field});
		}
		public int Count { 
			get { return sequence.Count; }
		}
		ZenriNex.IDataSource ISupportsSaxda.ExportData() { return sequence; }
		public override IDataSourceSequence ExportData() { return sequence; }
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		public void ImportData(IDataSource data, bool copy) {
			// A single node is wrapped in a one-element sequence, so both branches below see a
			// sequence.
			if( data is IDataSourceNode ) {
				data = new XmlSequence(false, new object [] { data});
			}
			if(copy) {
				// Copy mode imports into a fresh XmlSequence, and a non-sequence source throws
				// InvalidCastException. No-copy mode adopts the source, which must be an
				// XmlSequence.
				if( !( data is IDataSourceSequence) ) throw new InvalidCastException();
				XmlSequence x = new XmlSequence(false);
				x.ImportData((data as IDataSourceSequence));
				sequence = x;
			}
			else {
				sequence = (XmlSequence)data;
			}
		}
		public override Schema Schema {
			get { return sequence.Schema; }
			set  { sequence.Schema = value; }
		}
		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set  { sequence.SchemaElementName = value; }
		}   
		/// <summary>
		/// The indexer is 1-based, so this[1] reads sequence[0]. Insert and IndexOf use the
		/// underlying positions without that shift. The setter marks the item Modified before
		/// exporting it.
		/// </summary>
		public WorkflowGovernance this[int index] {
			get {
				WorkflowGovernance item = new WorkflowGovernance(sequence[index-1] as IDataSource, false);
				return item;
			}
			set {
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		}
		public void Add(WorkflowGovernance item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		public WorkflowGovernance Find(WorkflowGovernance.BaseField field, object val) {
			// Matches on the field token's name. No match returns null, and a hit is wrapped with
			// copy set to false.
			IDataSourceNode  result = sequence.Find((string)field, val) as IDataSourceNode;
			if(result == null) return null;
			return new WorkflowGovernance(result, false);
		}
		public void Insert(int position, WorkflowGovernance item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		public void Remove(WorkflowGovernance item) {
			// Deleted is set on the item, then its exported data is removed from the sequence.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		public int IndexOf(WorkflowGovernance item) {
			return sequence.IndexOf(item.ExportData());
		}
		public WorkflowGovernanceSequence GetChanges() {
			WorkflowGovernanceSequence result = new WorkflowGovernanceSequence();
			result.ChangesOnly = true;
			 // Each node is wrapped with the one-argument constructor. Only items whose status is
			 // not Unchanged contribute, and Add marks each change set New.
			 foreach(IDataSourceNode node in sequence) {
				 WorkflowGovernance w = new WorkflowGovernance(node as IDataSource);
				 if(w.ChangeStatus != ChangeStatus.Unchanged) result.Add(w.GetChanges()); 
			 }
			return result;
		}
	}
}
