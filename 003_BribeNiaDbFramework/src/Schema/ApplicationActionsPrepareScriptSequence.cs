/*
 * Presents an XmlSequence of ApplicationActionsPrepareScript records as a typed list that is
 * indexed from one and tracks changes. Every member reads or replaces the single private sequence
 * field. Schema, SchemaElementName, Count and ExportData therefore reflect whichever sequence the
 * latest constructor or ImportData call installed. Add, Insert, Remove and the indexer setter set
 * a ChangeStatus on the item before storing its exported data. GetChanges later walks the sequence
 * and collects the items whose status is not UnChanged.
 */
#pragma warning disable 168
#pragma warning disable 219
using System;

using System.Collections.Generic;
using System.Data.OleDb;
using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// ApplicationActionsPrepareScript Type Invariant reperesentation.
	///
	/// </summary>
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationActionsPrepareScript")]
	[CeliumGeneratedAttribute()]
	public class ApplicationActionsPrepareScriptSequence : BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
		/// <summary>
		/// Backing store for every member; replaced wholesale by ImportData.
		/// </summary>
		private ZenriNex.XmlSequence sequence;

		public bool ChangesOnly;

		/// <summary>
		/// A null or empty array yields null rather than an empty sequence; otherwise AddArray
		/// fills a fresh instance.
		/// </summary>
		public static implicit operator ApplicationActionsPrepareScriptSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
			{
				return null;
			}

			ApplicationActionsPrepareScriptSequence rval = new ApplicationActionsPrepareScriptSequence();
			rval.AddArray(arr);
			return rval;
		}

		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof(ApplicationActionsPrepareScript);
		}

		public ApplicationActionsPrepareScriptSequence(ZenriNex.IApplicationRepository app)
		{
			// The sequence must exist before Schema is assigned, because the Schema setter writes
			// straight into it.
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationActionsPrepareScript";
		}

		public ApplicationActionsPrepareScriptSequence()
		{
			sequence = new ZenriNex.XmlSequence();
		}

		public ApplicationActionsPrepareScriptSequence(ZenriNex.IDataSourceSequence seq)
		{
			sequence = new ZenriNex.XmlSequence(seq);
		}

		public ApplicationActionsPrepareScriptSequence(ZenriNex.IDataSource source) : this(source, true)
		{
		}

		public ApplicationActionsPrepareScriptSequence(ZenriNex.IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		/// <summary>
		/// The field token converts implicitly to its name string, so base.Sort receives the
		/// direction flag and the field name.
		/// </summary>
		public void Sort(bool ascDesc, ApplicationActionsPrepareScript.BaseField field)
		{
			base.Sort(new object[] { ascDesc, (string)field });
		}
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

		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(ZenriNex.IDataSource data)
		{
			ImportData(data,true);
		}

		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			// this is also found in a HO base method, but the compiler isn't seeing it.

			if (data is ZenriNex.IDataSourceNode)
			{
				// Wraps a lone node in a one-element sequence so both branches below handle a
				// sequence.
				data = new ZenriNex.XmlSequence(false, new object [] {data} );
			}

			if (copy)
			{
				// Copying accepts only sequences and throws InvalidCastException for anything
				// else.
				if (! (data is ZenriNex.IDataSourceSequence))
				{
					throw new System.InvalidCastException();
				}

				ZenriNex.XmlSequence seq = new ZenriNex.XmlSequence(false);
				seq.ImportData((data as ZenriNex.IDataSourceSequence));
				sequence = seq;
			}
			else
			{
				// Without copying, this object adopts the caller's sequence, so later edits made
				// here change that same object.
				sequence = (ZenriNex.XmlSequence)data;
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

		public ApplicationActionsPrepareScript this[int index]
		{
			get
			{
				// Indexing is one-based: this[1] reads sequence[0]. Each read builds a new
				// wrapper, created with copy set to false.
				ApplicationActionsPrepareScript node = new ApplicationActionsPrepareScript((sequence[index - 1] as ZenriNex.IDataSource), false);
				return node;
			}
			set
			{
				value.ChangeStatus = ZenriNex.ChangeStatus.Updated;
				// The value is marked Updated before its exported data replaces the element at
				// index - 1.
				sequence[index - 1] = value.ExportData();
			}
		}

		public void Add(ApplicationActionsPrepareScript item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public ApplicationActionsPrepareScript Find(ApplicationActionsPrepareScript.BaseField field, object val)
		{
			// A miss, or a match that is not a node, returns null.
			ZenriNex.IDataSourceNode node = (sequence.Find(field, val) as ZenriNex.IDataSourceNode);

			if (node == null)
				return null;

			return new ApplicationActionsPrepareScript(node, false);
		}

		public void Insert(int position, ApplicationActionsPrepareScript item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(ApplicationActionsPrepareScript item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Removed;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(ApplicationActionsPrepareScript item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Returns a new sequence flagged ChangesOnly. It holds the GetChanges result of each
		/// record whose status is not UnChanged, and records that are UnChanged are skipped.
		/// </summary>
		public ApplicationActionsPrepareScriptSequence GetChanges()
		{
			ApplicationActionsPrepareScriptSequence changedList = new ApplicationActionsPrepareScriptSequence();
			changedList.ChangesOnly = true;

			foreach(ZenriNex.IDataSourceNode node in sequence)
			{
				ApplicationActionsPrepareScript host = new ApplicationActionsPrepareScript(node);

				if (host.ChangeStatus != ZenriNex.ChangeStatus.UnChanged)
				{
					changedList.Add((ApplicationActionsPrepareScript) host.GetChanges());
				}
			}

			return changedList;
		}
	}
}
