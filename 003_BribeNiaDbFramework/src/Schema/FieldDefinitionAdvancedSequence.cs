/*
 * Holds an ordered list of FieldDefinitionAdvanced nodes in an XmlSequence, with schema and
 * element name kept on that sequence. Add, Insert, Remove and the indexer setter stamp a
 * ChangeStatus on the item and then store its exported data. GetChanges walks the stored nodes and
 * gathers the edited ones into a new sequence.
 */
using System;
using ZenriNex;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;

	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionAdvanced")]
	[CeliumGenerated]
	public class FieldDefinitionAdvancedSequence : BaseSequence, IProvidesSchema,  ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly;
		public static implicit operator FieldDefinitionAdvancedSequence(Array arr)
		{
			// A null or empty array converts to null, not to an empty sequence.
			if (arr == null || arr.Length == 0) return null;
			FieldDefinitionAdvancedSequence seq = new FieldDefinitionAdvancedSequence();
			seq.AddArray(arr);
			return seq;
		}
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
		public override System.Type GetNodeType()
		{
			return typeof(FieldDefinitionAdvanced);
		}
		public FieldDefinitionAdvancedSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionAdvanced";
		}

		public FieldDefinitionAdvancedSequence()
		{
			this.sequence = new XmlSequence();
		}
		public FieldDefinitionAdvancedSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}
		public FieldDefinitionAdvancedSequence(IDataSource source) : this(source, true)
		{
		}
		public FieldDefinitionAdvancedSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		public void Sort(bool ascDesc, FieldDefinitionAdvanced.BaseField field)
		{
			// Passes the sort direction and the field's name as a pair to BaseSequence.Sort.
			base.Sort(new object[] { ascDesc, (string)field });
		}

		public int Count
		{
			get
			{
				return this.sequence.Count;
			}
		}
        
		#region Data IO Methods

        IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}

        public override IDataSourceSequence ExportData()
        {
            return this.sequence;
        }

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}
		/// <summary>
		/// A single node is first wrapped into a one-item sequence so both kinds of source take the
		/// same path.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] { data });
			if (copy)
			{
				// With copy, only sequences can be imported; anything else throws
				// InvalidCastException.
				if (data is IDataSourceSequence)
				{
					XmlSequence seq = new XmlSequence(false);
					seq.ImportData(data as IDataSourceSequence);
					this.sequence = seq;
				}
				else
					throw new InvalidCastException();
			}
			else
				this.sequence = (XmlSequence)data;
		}

		#endregion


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
		/// <summary>
		/// The indexer is 1-based: this[1] reads sequence[0], and index 0 maps to -1.
		/// </summary>
		public FieldDefinitionAdvanced this[int index]
		{
			get
			{
				// Builds a FieldDefinitionAdvanced over the stored node, passing copy as false.
				FieldDefinitionAdvanced cspc = new FieldDefinitionAdvanced(this.sequence[index - 1] as IDataSource, false);
				return cspc;
			}
			set
			{
				// The item is marked Changed before export so the stored data carries that status.
				value.ChangeStatus = ChangeStatus.Changed;
				this.sequence[index - 1] = value.ExportData();
			}
		}
		public void Add(FieldDefinitionAdvanced item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		/// <summary>
		/// Searches by the field's name and returns null when no node matches.
		/// </summary>
		public FieldDefinitionAdvanced Find(FieldDefinitionAdvanced.BaseField field, object val)
		{
			IDataSourceNode node = this.sequence.Find(field, val) as IDataSourceNode;
			if (node == null) return null;
			return new FieldDefinitionAdvanced(node, false);
		}
		public void Insert(int position, FieldDefinitionAdvanced item)
		{
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}
		public void Remove(FieldDefinitionAdvanced item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		public int IndexOf(FieldDefinitionAdvanced item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// Each stored node is wrapped and checked; only entries whose status is not Unchanged are
		/// reduced to their own GetChanges result and appended through Add.
		/// </summary>
		public FieldDefinitionAdvancedSequence GetChanges()
		{
			FieldDefinitionAdvancedSequence returnValue = new FieldDefinitionAdvancedSequence();
			returnValue.ChangesOnly = true;
			foreach (IDataSourceNode n in sequence)
			{
				FieldDefinitionAdvanced g = new FieldDefinitionAdvanced(n);
				if (g.ChangeStatus != ChangeStatus.Unchanged)
					returnValue.Add(g.GetChanges());
			}
			return returnValue;
		}

	}
}
