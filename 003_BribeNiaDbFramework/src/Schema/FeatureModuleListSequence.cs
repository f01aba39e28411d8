/*
 * Keeps FeatureModuleList records in an XmlSequence and exposes them as a typed list numbered from
 * 1. Add, Insert, Remove and the indexer setter mark each record New, Deleted or Updated before
 * its exported data is placed into or removed from the sequence. The data comes from the schema
 * bound through the application host, from another sequence, or from an import that is copied or
 * adopted. GetChanges turns the modified records into a ChangesOnly sequence ready to send
 * elsewhere.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ZenriNex;

using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;

	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FeatureModuleList")]
	[CeliumGenerated]
	public class FeatureModuleListSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		
		// to make it possible to send only changed objects to other processes
		public bool ChangesOnly = false;

		/// <summary>
		/// Null or empty input gives null; otherwise a schema-less sequence receives the elements
		/// through the base AddArray.
		/// </summary>
		public static implicit operator FeatureModuleListSequence(Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			FeatureModuleListSequence res = new FeatureModuleListSequence();
			res.AddArray(arr);
			return res; 
		}
		
		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(FeatureModuleList);
		}
		#region Constructors

		// new data sequence of this type
		public FeatureModuleListSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			// This assignment must follow creation of the sequence, since the Schema setter writes
			// into it.
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FeatureModuleList";
		}

		public FeatureModuleListSequence()
		{
			sequence = new XmlSequence();
		}

		public FeatureModuleListSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

		public FeatureModuleListSequence(IDataSource source): this(source, true) 
		{
		}
		public FeatureModuleListSequence(IDataSource source, bool copy)
		{
			// The sequence field is still null here and is set by ImportData.
			ImportData(source, copy);
		}
		#endregion
		public void Sort(bool ascDesc, FeatureModuleList.BaseField field)
		{
			base.Sort(ascDesc, (string)field);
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
			if (data is IDataSourceNode)
			{
				// Wrapping a single node makes it a sequence, which also satisfies the cast taken
				// when copy is false.
				data = new XmlSequence(false, new object[] {data});
			}
			
			// Copying builds a separate XmlSequence and swaps it in afterwards; adopting keeps the
			// caller's instance, so both see later changes.
			if (copy)
			{
				if(!(data is IDataSourceSequence))throw new InvalidCastException();

				XmlSequence tempseq = new XmlSequence(false);
				tempseq.ImportData(data as IDataSourceSequence);
				sequence = tempseq;
			}
			else
				sequence = (XmlSequence)data;
		}

		public override Schema Schema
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
	#region Indexers

	public FeatureModuleList this[int index]
	{
		get
		{
			// Index 1 maps to sequence[0]; the record is built with copy false and so edits the
			// stored node directly.
			FeatureModuleList m=new FeatureModuleList(sequence[index-1] as IDataSource, false);
			return m;
		}
		set
		{
			// The record is marked Updated before its data is exported, so the stored entry
			// carries that status.
			value.ChangeStatus = ChangeStatus.Updated;
			sequence[index-1] = value.ExportData();
		}
	}
	#endregion

	#region Searching routines
		public void Add(FeatureModuleList item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		public FeatureModuleList Find(FeatureModuleList.BaseField field, object val)
		{
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if (node == null)
				return null;

			return new FeatureModuleList((IDataSource)node, false);
		}
	#endregion
		public void Insert(int position, FeatureModuleList item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(FeatureModuleList item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			// Deleted is set on the item before its exported data is looked up for removal.
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(FeatureModuleList item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		public FeatureModuleListSequence GetChanges()
		{
			FeatureModuleListSequence res = new FeatureModuleListSequence();
			res.ChangesOnly = true;
			
			foreach (IDataSourceNode node in sequence)
			{
				// The one-argument constructor copies each node, so the checks below leave the
				// stored nodes untouched.
				FeatureModuleList item = new FeatureModuleList((IDataSource)node);
				
				if (item.ChangeStatus != ChangeStatus.Unmodified)
					res.Add(item.GetChanges());
			}
			
			return res;
		}
		}
}
