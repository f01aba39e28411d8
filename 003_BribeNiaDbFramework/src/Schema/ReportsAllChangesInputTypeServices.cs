/*
 * Gives typed access to an ordered collection of ReportsAllChangesInput records kept in an
 * XmlSequence, plus a small services class that only holds the host taken from an AppObjects.
 * Records are stored as their exported data, so each read builds a fresh wrapper over the stored
 * node. Add, Insert, Remove and the indexer setter set the item's ChangeStatus before handing its
 * data to the sequence. GetChanges then rebuilds a sequence holding only entries whose status is
 * not NoChange.
 */
using ZenriNex;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BribeNia.DbFramework.Schema
{
  [CeliumGenerated]
  public class ReportsAllChangesInputTypeServices
  {
      IQueryEngineHost host;
      /// <summary>
      /// A new services object is built on every call; nothing is cached.
      /// </summary>
      public static ReportsAllChangesInputTypeServices Instance(AppObjects app) {
        return new ReportsAllChangesInputTypeServices(app.Host);
      }
      public ReportsAllChangesInputTypeServices (IQueryEngineHost host) {
          this.host = host;
      }

  }


	[CeliumGenerated]
	[XmlType(TypeName = "ReportsAllChangesInput", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class ReportsAllChangesInputSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		XmlSequence sequence;
		public bool ChangesOnly;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence; any other array is
		/// passed whole to AddArray.
		/// </summary>
		public static implicit operator ReportsAllChangesInputSequence (System.Array arr) {
			if (arr == null || arr.Length == 0)
				return null;
			ReportsAllChangesInputSequence seq = new ReportsAllChangesInputSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence ()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof (ReportsAllChangesInput);
		}

		/// <summary>
		/// The sequence is created first because the Schema and SchemaElementName setters write
		/// into it.
		/// </summary>
		public ReportsAllChangesInputSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ReportsAllChangesInput";
		}

		public ReportsAllChangesInputSequence() {
			sequence = new XmlSequence();
		}

		public ReportsAllChangesInputSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}
		/// <summary>
		/// Data is copied by default.
		/// </summary>
		public ReportsAllChangesInputSequence(IDataSource source): this(source, true) { }
		public ReportsAllChangesInputSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		/// <summary>
		/// The base Sort receives the direction flag and the field's name as a two-element array.
		/// </summary>
		public void Sort(bool ascDesc, ReportsAllChangesInput.BaseField field) { base.Sort(new object[] {ascDesc, (string)field}); }
		public int Count {
			get { return sequence.Count; }
		}
		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}
		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}
		/// <summary>
		/// A single node is first wrapped in a one-element sequence. With copy, the result must be
		/// an IDataSourceSequence or InvalidCastException is thrown, and its data goes into a new
		/// XmlSequence. Without copy, the data is cast to XmlSequence and shared, so later edits
		/// show on both sides.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] { data });
			if (copy)
			{
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData((IDataSourceSequence)data);
				sequence = seq;
			}
			else
				sequence = (XmlSequence)data;
		}
		public override ZenriNex.Schema Schema
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}
		public override string SchemaElementName
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

		/// <summary>
		/// The index is 1-based: this[1] reads sequence[0]. The getter wraps the stored node
		/// without copying it, and the setter marks the value Changed before storing it.
		/// </summary>
		public ReportsAllChangesInput this[int index]
		{
			get {
				ReportsAllChangesInput var = new ReportsAllChangesInput(sequence[index - 1] as IDataSource, false);
				return var;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index - 1] = value.ExportData();
			}
		}

		/// <summary>
		/// The status is set before ExportData, so the data that is stored is taken after the item
		/// is marked New.
		/// </summary>
		public void Add (ReportsAllChangesInput item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when nothing matches or when the match is not an IDataSourceNode.
		/// </summary>
		public ReportsAllChangesInput Find(ReportsAllChangesInput.BaseField field, object val)
		{
			IDataSourceNode d = sequence.Find((string)field, val) as IDataSourceNode;
			if (d == null)
				return null;
			return new ReportsAllChangesInput(d, false);
		}


		/// <summary>
		/// The position goes to the sequence unchanged and is not shifted like the 1-based indexer.
		/// </summary>
		public void Insert (int position, ReportsAllChangesInput item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// The item is marked Removed and then removed by matching its exported data.
		/// </summary>
		public void Remove (ReportsAllChangesInput item)
		{
			item.ChangeStatus = ChangeStatus.Removed;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf (ReportsAllChangesInput item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// For example, three entries of which one is Changed give a result with Count 1. Each kept
		/// entry is the item's own GetChanges result, and Add re-marks it New in the returned
		/// sequence.
		/// </summary>
		public ReportsAllChangesInputSequence GetChanges()
		{
			ReportsAllChangesInputSequence changes = new ReportsAllChangesInputSequence();
			changes.ChangesOnly = true;

			foreach (IDataSourceNode node in sequence)
			{
				ReportsAllChangesInput obj = new ReportsAllChangesInput(node);
				if (obj.ChangeStatus != ChangeStatus.NoChange)
					changes.Add((ReportsAllChangesInput)obj.GetChanges());
			}
			return changes;
		}
	}
}
