/*
 * Presents a list of FieldDefinitionHelp records as a typed collection over a private XmlSequence,
 * and every member reads or writes that one sequence. Reads wrap each stored entry in a new
 * FieldDefinitionHelp with the copy flag off. Writes first stamp a ChangeStatus on the item
 * (Added, Modified or Deleted) and then store or remove its exported data. GetChanges walks the
 * sequence and collects every item whose status is not NotChanged into a new sequence flagged
 * ChangesOnly.
 */
namespace BribeNia.DbFramework.Schema
{
	using ZenriNex;
	using static ZenriNex.QuerySource;
	using System;

	#region Documentation
	/// 
	/// <summary>System generated sequence wrapper for XML SCHEMA ELEMENT : FieldDefinitionHelp.</summary>
	/// <remarks>
	/// <para>This is the Celium generated sequence wrapper for the XML SCHEMA element named FieldDefinitionHelp in namespace 0e5f68ed-5918-45af-b887-cbbc5b9aad27.</para>
	/// </remarks>
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionHelp")]
	public class FieldDefinitionHelpSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
		/// <summary>
		/// Backing store for all members; Schema and SchemaElementName are kept on it, so it must
		/// exist before either property is set.
		/// </summary>
		private ZenriNex.XmlSequence sequence;
		public bool ChangesOnly;
		public static implicit operator FieldDefinitionHelpSequence(Array arr)
		{
			// A null or empty array converts to null, not to an empty sequence.
			if (arr == null || arr.Length == 0)
			{
				return null;
			}
			// Built with the parameterless constructor, so the result has no Schema or
			// SchemaElementName set.
			FieldDefinitionHelpSequence list = new FieldDefinitionHelpSequence();
			list.AddArray(arr);
			return list;
		}

		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof(FieldDefinitionHelp);
		}

		public FieldDefinitionHelpSequence(IApplicationRepository app)
		{
			// The sequence is created first because the Schema and SchemaElementName setters write
			// into it.
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionHelp";
		}

		///<summary>Schema Sequence based constructor used by XML Serialization.</summary>
		public FieldDefinitionHelpSequence()
		{
			sequence = new ZenriNex.XmlSequence();
		}

		public FieldDefinitionHelpSequence(IDataSourceSequence seq)
		{
			sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
		}

		/// 
		/// <summary>A wrapper object constructor.</summary>
		/// <param name="source">The wrapped object as an XMLElement of XML Type element FieldDefinitionHelp.</param>
		public FieldDefinitionHelpSequence(ZenriNex.IDataSource source) : this(source, true)
		{
		}

		/// 
		/// <summary>A wrapper object constructor.</summary>
		/// <param name="source">The wrapped object as an XMLElement of XML Type element FieldDefinitionHelp.</param>
		/// <param name="copy">Boolean flag indicating whether to copy the source object or import it by reference.</param>
		public FieldDefinitionHelpSequence(ZenriNex.IDataSource source, bool copy)
		{
			// ImportData is what assigns the sequence in this constructor.
			ImportData(source, copy);
		}
		///<summary>PRF FieldDefinitionHelp sequence wrapper Sort function.</summary>
		public void Sort(bool ascDesc, FieldDefinitionHelp.BaseField field)
		{
			// The direction flag and the field name are packed into one object array for the base
			// Sort; the field is turned into its name by its string conversion.
			base.Sort(new Object[] { ascDesc, (string)field });
		}

		///<summary>PRF FieldDefinitionHelp sequence wrapper <see cref="Count"></see> property.</summary>
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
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
			// A single node is wrapped in a one-element sequence, so both branches below handle a
			// sequence.
			if (data is ZenriNex.IDataSourceNode)
			{
				data = new ZenriNex.XmlSequence(false, new object[] { data });
			}
			if (copy)
			{
				if (!(data is ZenriNex.IDataSourceSequence))
				{
					// Reached only when data is neither a node nor a sequence.
					throw new InvalidCastException();
				}
				// With copy on, the wrapper gets its own XmlSequence instance, filled from data.
				ZenriNex.XmlSequence seq = new ZenriNex.XmlSequence(false);
				seq.ImportData((IDataSourceSequence)data);
				sequence = seq;
			}
			else
			{
				// With copy off, data is kept as it is; the cast throws unless it is an
				// XmlSequence.
				sequence = ((ZenriNex.XmlSequence)(data));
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
		public FieldDefinitionHelp this[int index]
		{
			get
			{
				// The indexer is one-based: index 1 reads sequence[0]. Each get builds a new
				// wrapper, so two reads of one index give distinct objects.
				FieldDefinitionHelp theVal = new FieldDefinitionHelp(sequence[index - 1] as IDataSource, false);
				return theVal;
			}
			set
			{
				// Set marks the item Modified before its exported data replaces the entry at index
				// - 1.
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] = value.ExportData();
			}
		}

		public void Add(FieldDefinitionHelp item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}

		public FieldDefinitionHelp Find(FieldDefinitionHelp.BaseField field, Object val)
		{
			// Looks up by field name and value; a missing match, or a result that is not a node,
			// gives null.
			ZenriNex.IDataSourceNode node = sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
			if ((node == null))
			{
				return null;
			}
			FieldDefinitionHelp theNode = new FieldDefinitionHelp(((IDataSource)node), false);
			return theNode;
		}

		public void Insert(int position, FieldDefinitionHelp item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			// Unlike the indexer, position goes to the sequence unchanged.
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(FieldDefinitionHelp item)
		{
			// The item is marked Deleted before its exported data is removed from the sequence.
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionHelp item)
		{
			// Returns the sequence's own index, not shifted by one as the indexer is.
			return sequence.IndexOf(item.ExportData());
		}

		public FieldDefinitionHelpSequence GetChanges()
		{
			FieldDefinitionHelpSequence rtn = new FieldDefinitionHelpSequence();
			rtn.ChangesOnly = true;
			// Each node is wrapped and tested for a status other than NotChanged; only those items
			// contribute their GetChanges result, added through Add.
			foreach (IDataSourceNode thenode in sequence)
			{
				FieldDefinitionHelp objChg = new FieldDefinitionHelp(thenode);
				if (objChg.ChangeStatus != ChangeStatus.NotChanged)
				{
					rtn.Add(objChg.GetChanges());
				}
			}
			return rtn;
		}
		#endregion

	}
}
