/*
 * Holds an ordered collection of CodeModuleDbfScriptFunctions records as an XmlSequence and hands
 * out typed wrappers over its nodes. Adding, inserting, replacing or removing through this class
 * first stamps the item's ChangeStatus and then stores or removes its exported data. GetChanges
 * walks every node and collects change-only copies of those whose status isn't None. Schema and
 * SchemaElementName live on the inner sequence, so it must exist before they are set.
 */
namespace BribeNia.DbFramework.Schema {
	using ZenriNex;
	using System;
	using System.Xml.Serialization;

	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "CodeModuleDbfScriptFunctions")]
	public class CodeModuleDbfScriptFunctionsSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{

		private XmlSequence sequence;
		public bool ChangesOnly = false;

		public static implicit operator CodeModuleDbfScriptFunctionsSequence(Array arr)
		{
			// A null or empty array yields null rather than an empty sequence.
			if (arr == null || arr.Length == 0)
				return null;
			CodeModuleDbfScriptFunctionsSequence seq = new CodeModuleDbfScriptFunctionsSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(CodeModuleDbfScriptFunctions);
		}

		public CodeModuleDbfScriptFunctionsSequence(IApplicationRepository app)
			:
			base()
		{
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			// The sequence is created first because Schema writes through to it.
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "CodeModuleDbfScriptFunctions";
		}

		public CodeModuleDbfScriptFunctionsSequence()
			:
			base()
		{
			this.sequence = new XmlSequence();
		}

		public CodeModuleDbfScriptFunctionsSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence(seq);
		}

		public CodeModuleDbfScriptFunctionsSequence(IDataSource source)
			: this(source, true)
		{
		}

		/// <summary>
		/// Constructors taking a data source set no schema of their own; Schema then reads whatever
		/// the imported sequence holds.
		/// </summary>
		public CodeModuleDbfScriptFunctionsSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		public void Sort(bool ascDesc, CodeModuleDbfScriptFunctions.BaseField field)
		{
			// The direction flag and field name are passed to base.Sort as a two-item argument
			// array.
			base.Sort(new object[]{ ascDesc, (string)field });
		}
		public int Count
		{
			get
			{
				return this.sequence.Count;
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

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}
		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-element sequence so both branches handle
			// sequences; without copy, the data itself becomes the inner sequence and must be an
			// XmlSequence.
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[]{ data });
			if (copy)
			{
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence local = new XmlSequence(false);
				local.ImportData(data as IDataSourceSequence);
				this.sequence = local;
			}
			else
				this.sequence = (XmlSequence)data;
		}
		public override Schema Schema
		{
			get
			{
				return this.sequence.Schema;
			}
			set
			{
				this.sequence.Schema = value;
			}
		}
		public override string SchemaElementName
		{
			get
			{
				return this.sequence.SchemaElementName;
			}
			set
			{
				this.sequence.SchemaElementName = value;
			}
		}
		public CodeModuleDbfScriptFunctions this[int index]
		{
			// Indexes are 1-based, so this[1] reads sequence[0]; the getter wraps that node with
			// copy set to false.
			get
			{
				CodeModuleDbfScriptFunctions val = new CodeModuleDbfScriptFunctions(sequence[index-1] as IDataSource, false);

				return val;
			}
			set
			{
				// Assigning marks the item Updated before its data is stored.
				value.ChangeStatus = ZenriNex.ChangeStatus.Updated;
				this.sequence[index-1] = value.ExportData();
			}
		}
		public void Add(CodeModuleDbfScriptFunctions item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}
		public CodeModuleDbfScriptFunctions Find(CodeModuleDbfScriptFunctions.BaseField field, object val)
		{
			IDataSourceNode node = this.sequence.Find(field, val) as IDataSourceNode;
			if (node == null)
				return null;
			return new CodeModuleDbfScriptFunctions(node, false);
		}
		public void Insert(int position, CodeModuleDbfScriptFunctions item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}
		public void Remove(CodeModuleDbfScriptFunctions item)
		{
			// Removal stamps the item Dropped, then removes its exported data from the sequence.
			item.ChangeStatus = ZenriNex.ChangeStatus.Dropped;
			this.sequence.Remove(item.ExportData());
		}
		public int IndexOf(CodeModuleDbfScriptFunctions item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}

		public CodeModuleDbfScriptFunctionsSequence GetChanges()
		{
			CodeModuleDbfScriptFunctionsSequence local = new CodeModuleDbfScriptFunctionsSequence();
			local.ChangesOnly = true;
			// Unchanged nodes are skipped; each kept copy passes through Add, which stamps it New.
			foreach (IDataSourceNode seqNode in this.sequence)
			{
				CodeModuleDbfScriptFunctions node = new CodeModuleDbfScriptFunctions(seqNode);
				if (node.ChangeStatus != ChangeStatus.None)
					local.Add(node.GetChanges());
			}
			return local;
		}
	}
}
