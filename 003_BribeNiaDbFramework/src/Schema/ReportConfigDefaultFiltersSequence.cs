/*
 * Wraps an XmlSequence of ReportConfigDefaultFilters records as a typed collection that tracks
 * changes. Records go in through Add, Insert or the indexer setter. Each of these stamps a
 * ChangeStatus on the record and stores its exported data. Reads through the indexer or Find wrap
 * the stored data in a new ReportConfigDefaultFilters, passing false for copy. Schema and
 * SchemaElementName live on the inner sequence, so that sequence must exist before either is set.
 * GetChanges walks the stored nodes and collects the change sets of those whose status is not
 * NoChanges.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using System.Xml.Serialization;
	using CeliumGenerated = global::ZenriNex.CeliumGeneratedAttribute;

	[CeliumGenerated]
	[XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ReportConfigDefaultFilters")]
	public class ReportConfigDefaultFiltersSequence : global::ZenriNex.BaseSequence, global::ZenriNex.IProvidesSchema, global::ZenriNex.ISupportsSaxda
	{
		/// <summary>
		/// Backing list for every member. ImportData may replace it outright, and with copy=false
		/// it becomes the caller's own XmlSequence.
		/// </summary>
		private global::ZenriNex.XmlSequence sequence;
		/// <summary>
		/// GetChanges sets this to true on the sequence it returns.
		/// </summary>
		public bool ChangesOnly = false;

		#region Casts
		public static implicit operator ReportConfigDefaultFiltersSequence(Array arr)
		{
			// A null or empty array converts to null rather than to an empty sequence, so callers
			// must null-check the result.
			if (arr == null || arr.Length == 0) return null;
			ReportConfigDefaultFiltersSequence rv = new ReportConfigDefaultFiltersSequence();
			rv.AddArray(arr);
			return rv;
		}
		#endregion

		public override global::ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(ReportConfigDefaultFilters);
		}

		public ReportConfigDefaultFiltersSequence(global::ZenriNex.IApplicationRepository app)
		{
			// Created first because the Schema and SchemaElementName setters below write through
			// to this object.
			sequence = new global::ZenriNex.XmlSequence();
			global::ZenriNex.IQueryEngineHost host;
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ReportConfigDefaultFilters";
		}

		public ReportConfigDefaultFiltersSequence() 
		{
			sequence = new global::ZenriNex.XmlSequence();
		}

		public ReportConfigDefaultFiltersSequence (global::ZenriNex.IDataSourceSequence seq)
		{
			// The source is cast to ICollection to seed the new XmlSequence; a source that is not
			// an ICollection throws InvalidCastException.
			sequence = new global::ZenriNex.XmlSequence((ICollection) seq);
		}
				
		public ReportConfigDefaultFiltersSequence(global::ZenriNex.IDataSource source) : this(source, true) 
		{
		}

		public ReportConfigDefaultFiltersSequence(global::ZenriNex.IDataSource source, bool copy)
		{
			// sequence is assigned inside ImportData, so no XmlSequence is created here
			// beforehand.
			this.ImportData(source, copy);			
		}

		public void Sort(bool ascDesc, ReportConfigDefaultFilters.BaseField field)
		{
			// The base Sort receives the direction flag and the field's name as a two-element
			// object array.
			base.Sort(new object[] { ascDesc, (string) field});
		}

		public int Count { get { return ((ArrayList) sequence).Count; } }

		global::ZenriNex.IDataSource global::ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		#region IReportConfigDefaultFiltersSequence Members

		public override global::ZenriNex.IDataSourceSequence ExportData()
		{
			return sequence;
		}
		public void ImportData(global::ZenriNex.IDataSource data)
		{
			ImportData(data, true);
		}
		public void ImportData(global::ZenriNex.IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-element sequence, so both branches below deal only
			// with sequences.
			if(data is global::ZenriNex.IDataSourceNode) data = new global::ZenriNex.XmlSequence(false, new Object[] {data});

			if(copy)
			{
				// With copy, anything that is not a sequence throws, and the contents go into a
				// new XmlSequence that replaces the old list.
				if(!(data is global::ZenriNex.IDataSourceSequence)) throw new InvalidCastException();
				global::ZenriNex.XmlSequence xmldata = new global::ZenriNex.XmlSequence(false);
				xmldata.ImportData(data as global::ZenriNex.IDataSourceSequence);
				sequence = xmldata;
			} else {
				// Without copy, the data itself becomes the backing list, so it must be an
				// XmlSequence or this cast throws.
				sequence = (global::ZenriNex.XmlSequence) data;
			}
		}

		public override global::ZenriNex.Schema Schema { get {return sequence.Schema; } 	set {sequence.Schema = value;} }

		public override string SchemaElementName { get {return sequence.SchemaElementName; } 	set {sequence.SchemaElementName = value; } }

		public ReportConfigDefaultFilters this[int index]
		{
			get 
			{
				// Indexing is 1-based: this[1] reads list slot 0.
				ReportConfigDefaultFilters rv = new ReportConfigDefaultFilters(((ArrayList) sequence)[index - 1] as global::ZenriNex.IDataSource, false);
				return rv;
			}
			set 
			{
				// The record is marked Changed before its data replaces what was at slot index -
				// 1.
				value.ChangeStatus = global::ZenriNex.ChangeStatus.Changed;
				((ArrayList) sequence)[index - 1] = value.ExportData();
			}
		}

		public void Add(ReportConfigDefaultFilters item)
		{
			// New records are stamped New before their data is appended.
			item.ChangeStatus = global::ZenriNex.ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public ReportConfigDefaultFilters Find(ReportConfigDefaultFilters.BaseField field, Object val)
		{
			object data = sequence.Find((string) field , val);
			// No match, or a match that is not a node, yields null.
			if (data == null) return null;
			global::ZenriNex.IDataSourceNode node = data as global::ZenriNex.IDataSourceNode;
			if (node == null) return null;
			ReportConfigDefaultFilters rv = new ReportConfigDefaultFilters(node, false);
			return rv;
		}

		public void Insert(int position, ReportConfigDefaultFilters item)
		{
			item.ChangeStatus = global::ZenriNex.ChangeStatus.New;
			((ArrayList) sequence).Insert(position, item.ExportData());
		}
		public void Remove(ReportConfigDefaultFilters item)
		{
			// The Deleted status is set on the item before its data is removed from the list.
			item.ChangeStatus = global::ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(ReportConfigDefaultFilters item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		#endregion


		public ReportConfigDefaultFiltersSequence GetChanges()
		{
			ReportConfigDefaultFiltersSequence retval = new ReportConfigDefaultFiltersSequence();
			retval.ChangesOnly = true;
			// Each stored node is wrapped and checked, and only records whose status is not
			// NoChanges contribute. Add then stamps each collected change set as New.
			foreach(global::ZenriNex.IDataSourceNode node in sequence)
			{
				ReportConfigDefaultFilters item = new ReportConfigDefaultFilters(node);
				if (item.ChangeStatus != global::ZenriNex.ChangeStatus.NoChanges)
				{
					retval.Add(item.GetChanges());
				}
			}
			return retval;
		}
	}
}
