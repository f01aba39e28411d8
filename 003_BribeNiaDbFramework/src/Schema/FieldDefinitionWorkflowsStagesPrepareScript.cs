/*
 * Wraps an XmlSequence as a typed collection of FieldDefinitionWorkflowsStagesPrepareScript
 * records and keeps the schema and element name on that sequence. Reads build a record over the
 * stored entry, and writes store the record's exported data after marking its change status as
 * New, Changed or Delete. ImportData either copies a source into a new sequence or adopts it as
 * is. GetChanges walks the entries and keeps only records whose status isn't None. The services
 * class only holds the host it was built with.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using ZenriNex;
using Radeo.Utilities;
namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionWorkflowsStagesPrepareScript")]
	public class FieldDefinitionWorkflowsStagesPrepareScriptSequence  : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// The backing store for every member; Schema and SchemaElementName read and write it, so
		/// after ImportData replaces it they report the new sequence's values.
		/// </summary>
		private XmlSequence sequence;
		public bool ChangesOnly;

		public static implicit operator FieldDefinitionWorkflowsStagesPrepareScriptSequence(System.Array arr)
		{
			// A null or empty array converts to null, not to an empty sequence; for example, new
			// object[0] gives null.
			if (arr == null || arr.Length == 0)
				return null;
			FieldDefinitionWorkflowsStagesPrepareScriptSequence s = new FieldDefinitionWorkflowsStagesPrepareScriptSequence();
			s.AddArray(arr);
			return s;
		}


		public override XmlSequence GetSequence()
		{
			return sequence;
		}
		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionWorkflowsStagesPrepareScript);
		}
		public FieldDefinitionWorkflowsStagesPrepareScriptSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionWorkflowsStagesPrepareScript";
		}

		public FieldDefinitionWorkflowsStagesPrepareScriptSequence()
		{
			sequence = new XmlSequence();
		}

		public FieldDefinitionWorkflowsStagesPrepareScriptSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}
		public FieldDefinitionWorkflowsStagesPrepareScriptSequence(IDataSource source) : this(source, true)
		{
		}

		/// <summary>
		/// No sequence is created here; ImportData assigns one in both branches or throws.
		/// </summary>
		public FieldDefinitionWorkflowsStagesPrepareScriptSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		public void Sort(bool ascDesc, FieldDefinitionWorkflowsStagesPrepareScript.BaseField field)
		{
			base.Sort(new object[]{ascDesc, (string)field});
		}
		public int Count
		{
			get
			{
				return ((ArrayList)sequence).Count;
			}
		}
		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}
		public void ImportData (IDataSource data)
		{
			ImportData(data, true);
		}
		public void ImportData (IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-element sequence so both branches below can treat
			// it as a sequence; with copy false that wrapper is adopted directly.
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new Object[]{data});
			if (copy)
			{
				// With copy true, anything that is neither a node nor a sequence is rejected here.
				if (!(data is IDataSourceSequence))
					throw new System.InvalidCastException();
				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData(data as IDataSourceSequence);
				sequence = newSeq;
			}
			else
				sequence = (XmlSequence)data;
			
		}
		public override ZenriNex.Schema Schema
		{
			get
				{return sequence.Schema;}
			set
				{sequence.Schema = value;}
		}
		public override string SchemaElementName
		{
			get
				{return sequence.SchemaElementName;}
			set
				{sequence.SchemaElementName = value;}
		}
		/// <summary>
		/// The indexer counts from 1: index 1 reads entry 0. The getter wraps the stored entry with
		/// copy false, and the setter marks the value Changed before exporting it.
		/// </summary>
		public FieldDefinitionWorkflowsStagesPrepareScript this[int index]
			{
			get
				{
				FieldDefinitionWorkflowsStagesPrepareScript tmp = new FieldDefinitionWorkflowsStagesPrepareScript(((ArrayList)sequence)[index-1] as IDataSource, false);
				return tmp;
				}
			set
				{
				value.ChangeStatus = ChangeStatus.Changed;
				((ArrayList)sequence)[index-1] = value.ExportData();
				}
			}

		public void Add(FieldDefinitionWorkflowsStagesPrepareScript item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		public FieldDefinitionWorkflowsStagesPrepareScript Find(FieldDefinitionWorkflowsStagesPrepareScript.BaseField field, object val)
		{
			IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
			if (node == null) return null;
			else return new FieldDefinitionWorkflowsStagesPrepareScript(node, false);
		}
		/// <summary>
		/// position goes straight to ArrayList.Insert, so unlike the indexer it counts from 0.
		/// </summary>
		public void Insert(int position, FieldDefinitionWorkflowsStagesPrepareScript item)
		{
			item.ChangeStatus = ChangeStatus.New;
			((ArrayList)sequence).Insert(position, item.ExportData());
		}
		/// <summary>
		/// The status is set to Delete before the exported data is removed from the sequence.
		/// </summary>
		public void Remove(FieldDefinitionWorkflowsStagesPrepareScript item)
		{
			item.ChangeStatus = ChangeStatus.Delete;
			sequence.Remove(item.ExportData());
		}
		public int IndexOf(FieldDefinitionWorkflowsStagesPrepareScript item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// The result has ChangesOnly set and holds each record's own GetChanges output; records
		/// with status None are left out.
		/// </summary>
		public FieldDefinitionWorkflowsStagesPrepareScriptSequence  GetChanges()
		{
			FieldDefinitionWorkflowsStagesPrepareScriptSequence newSeq = new FieldDefinitionWorkflowsStagesPrepareScriptSequence();
			newSeq.ChangesOnly = true;
			foreach (IDataSourceNode d in sequence)
			{
				FieldDefinitionWorkflowsStagesPrepareScript n = new FieldDefinitionWorkflowsStagesPrepareScript(d);
				if (n.ChangeStatus != ChangeStatus.None)
					newSeq.Add(n.GetChanges());
			}
			return newSeq ;
		}
	}

	[CeliumGenerated]
	public class FieldDefinitionWorkflowsStagesPrepareScriptTypeServices
	{
		IQueryEngineHost host;
		/// <summary>
		/// Each call builds a new instance around the app's host.
		/// </summary>
		public static FieldDefinitionWorkflowsStagesPrepareScriptTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionWorkflowsStagesPrepareScriptTypeServices (app.Host);
		}
		public FieldDefinitionWorkflowsStagesPrepareScriptTypeServices (IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
