/*
 * Wraps an XmlSequence of CodeModuleFunction records as a 1-based list. Add and Insert mark items
 * New, the index setter marks them EditAny and Remove marks them Delete before each item's
 * exported data is stored or dropped. GetChanges gathers the change set of every record whose
 * status is not NoChange.
 */
using System;
using System.Collections;

using ZenriNex;
using static ZenriNex.QuerySource;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "CodeModuleFunction")]
	public class CodeModuleFunctionSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator CodeModuleFunctionSequence (Array arr)
		{
			if (arr == null  || (arr.Length == 0)) return null;
			CodeModuleFunctionSequence ret = new CodeModuleFunctionSequence();
			ret.AddArray(arr);
			return ret;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(CodeModuleFunction);
		}

		public CodeModuleFunctionSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "CodeModuleFunction";
		}
		
		public CodeModuleFunctionSequence()
		{
			sequence = new XmlSequence();
		}

		public CodeModuleFunctionSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq as ICollection);
		}

		public CodeModuleFunctionSequence(IDataSource source) : this(source, true) { }
		/// <summary>
		/// Builds no sequence first; ImportData assigns it.
		/// </summary>
		public CodeModuleFunctionSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		/// <summary>
		/// Passes the direction and the field name to the base Sort as a two-element array.
		/// </summary>
		public void Sort(bool ascDesc, CodeModuleFunction.BaseField field)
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
			// A single node is wrapped in a one-element XmlSequence, so the rest of the method
			// handles only sequences.
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[] {data});
			}
			// Copying requires a sequence and builds a new XmlSequence from it. Without copying,
			// the given XmlSequence becomes the backing store, and the cast throws for any other
			// type.
			if (copy)
			{
				if (data is IDataSourceSequence)
				{
				}
				else throw new InvalidCastException();
				XmlSequence xmlNodes = new XmlSequence(false);
				xmlNodes.ImportData(data as IDataSourceSequence);
				sequence = xmlNodes;
			}
			else
			{
				sequence = (XmlSequence)data;
			}
		}

		public override ZenriNex.Schema Schema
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
		/// Indexes are 1-based: this[1] reads sequence[0]. The getter wraps the stored data in a
		/// new CodeModuleFunction, with copy false, on each call.
		/// </summary>
		public CodeModuleFunction this[int index]
		{
			get
			{
				CodeModuleFunction node = new CodeModuleFunction(sequence[index-1] as IDataSource,false);
				return node;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.EditAny;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add(CodeModuleFunction item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public CodeModuleFunction Find(CodeModuleFunction.BaseField field, object val)
		{
			// Returns null when the sequence finds no node or when the match is not an
			// IDataSourceNode.
			IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
			if (node == null) return null;
			return new CodeModuleFunction(node, false);
		}

		public void Insert(int position, CodeModuleFunction item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(CodeModuleFunction item)
		{
			// The status is set before the item's exported data is removed by value.
			item.ChangeStatus = ChangeStatus.Delete;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(CodeModuleFunction item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each node is wrapped to read its status. Unchanged records are skipped, and the rest
		/// contribute their GetChanges result through Add.
		/// </summary>
		public CodeModuleFunctionSequence GetChanges()
		{
			CodeModuleFunctionSequence changeSequence = new CodeModuleFunctionSequence();
			changeSequence.ChangesOnly = true;
			foreach (IDataSourceNode node in sequence)
			{
				CodeModuleFunction ko = new CodeModuleFunction(node);
				if (ko.ChangeStatus == ChangeStatus.NoChange) continue;
				else changeSequence.Add(ko.GetChanges()); 
			}
			return changeSequence;
		}
	}
}
