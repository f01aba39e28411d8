/*
 * Holds an ordered list of FieldDefinitionFilters records as exported data nodes in an
 * XmlSequence. Each record is wrapped in a typed object when read and exported back when stored.
 * Add, Insert, Remove and the indexer setter stamp a change status on the record before storing
 * it. GetChanges later reads those statuses to collect only the edited records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
namespace BribeNia.DbFramework.Schema {
    using Radeo.Utilities;
    using XmlSequence = ZenriNex.XmlSequence;
    using ComplexType = ZenriNex.Schema.ComplexType;
    using ElementField = ZenriNex.Schema.ElementField;
    [ZenriNex.CeliumGenerated, XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFilters")]
    public class FieldDefinitionFiltersSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda 
    {
    	/// <summary>
    	/// A null or empty array converts to null rather than to an empty sequence.
    	/// </summary>
    	public static implicit operator FieldDefinitionFiltersSequence(System.Array arr)
    	{
    		if (arr == null || arr.Length == 0)
    			return null;
    		FieldDefinitionFiltersSequence retval = new FieldDefinitionFiltersSequence();
    		retval.AddArray(arr);
    		return retval;
    	}
    	private XmlSequence sequence;
    	public override XmlSequence GetSequence()
    	{
    		return sequence;
    	}
    	public override Type GetNodeType()
    	{
    		return typeof(FieldDefinitionFilters);
    	}
    	public bool ChangesOnly;
    	/// Constructors

    	public FieldDefinitionFiltersSequence(ZenriNex.IApplicationRepository app)
    	{
    		sequence = new ZenriNex.XmlSequence();
    		ZenriNex.IQueryEngineHost host = app.Host;
    		Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
    		SchemaElementName = "FieldDefinitionFilters";
    	}
    	/// <summary>
    	/// Leaves Schema and SchemaElementName unset, unlike the application constructor.
    	/// </summary>
    	public FieldDefinitionFiltersSequence()
    	{
    		sequence = new ZenriNex.XmlSequence();
    	}
    	public FieldDefinitionFiltersSequence(ZenriNex.IDataSourceSequence seq)
    	{
    		sequence = new ZenriNex.XmlSequence((ICollection)seq);
    	}
        public FieldDefinitionFiltersSequence(ZenriNex.IDataSource source)
            : this(source, true)
        {
        }

        public FieldDefinitionFiltersSequence(ZenriNex.IDataSource source, bool copy)
        {
            // Only the sequence is set here; schema details come from whatever the imported data
            // carries.
            ImportData(source, copy);
        }
        public void Sort(bool ascDesc, FieldDefinitionFilters.BaseField field)
        {
            // Passes the direction flag and the field name as a two-item array to the base Sort.
            Sort(new object[] { ascDesc, (string)field });
        }

    	// properties

    	public int Count
    	{
    		get
    		{
    			// Relies on XmlSequence being an ArrayList.
    			return (sequence as ArrayList).Count;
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
    		ImportData(data, true);
    	}
    	public void ImportData(ZenriNex.IDataSource data, bool copy)
    	{
    		// A single node is wrapped into a one-item sequence, so a lone record can be imported
    		// the same way as a list.
    		if (data is ZenriNex.IDataSourceNode)
    		{
    			data = new ZenriNex.XmlSequence(false, new object[] { data });
    		}
    		if (copy)
    		{
    			// Only a sequence can be copied; anything else throws InvalidCastException.
    			if (!(data is ZenriNex.IDataSourceSequence))
    				throw new InvalidCastException();
    			ZenriNex.XmlSequence xs = new ZenriNex.XmlSequence(false);
    			xs.ImportData(data as ZenriNex.IDataSourceSequence);
    			sequence = xs;
    		}
    		else
    			sequence = (XmlSequence)data;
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

    	public FieldDefinitionFilters this[int index]
    	{
    		get
    		{
    			// The index is 1-based, so this[1] reads list slot 0. The wrapper shares the
    			// stored node instead of copying it, so edits made through it change the list.
    			FieldDefinitionFilters retval = new FieldDefinitionFilters((sequence as ArrayList)[index - 1] as ZenriNex.IDataSource, false);
    			return retval;
    		}
    		set
    		{
    			// The record is stamped Changed before its data is stored, so the stored data
    			// carries that status.
    			value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
    			(sequence as ArrayList)[index - 1] = value.ExportData();
    		}
    	}

    	public void Add(FieldDefinitionFilters item)
    	{
    		// Stamped New before export, so GetChanges will pick it up.
    		item.ChangeStatus = ZenriNex.ChangeStatus.New;
    		sequence.Add(item.ExportData());
    	}

    	public FieldDefinitionFilters Find(FieldDefinitionFilters.BaseField field, object val)
    	{
    		ZenriNex.IDataSourceNode n = sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
    		// A missing match gives null, not an empty record.
    		if (n == null)
    			return null;
    		return new FieldDefinitionFilters(n, false);
    	}
    	public void Insert(int position, FieldDefinitionFilters item)
    	{
    		// Unlike the indexer, position is 0-based, so Insert(0, x) places x at the front and
    		// this[1] then returns it.
    		item.ChangeStatus = ZenriNex.ChangeStatus.New;
    		(sequence as ArrayList).Insert(position, item.ExportData());
    	}
		public void Remove(FieldDefinitionFilters item)
		{
			// Stamps the record Deleted before dropping its data from the list.
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
    	public int IndexOf(FieldDefinitionFilters item)
    	{
    		return sequence.IndexOf(item.ExportData());
    	}


    	public FieldDefinitionFiltersSequence GetChanges()
    	{
    		FieldDefinitionFiltersSequence retval = new FieldDefinitionFiltersSequence();
    		retval.ChangesOnly = true;
    		// Each stored node is wrapped and checked; the changed-only copy of each edited record
    		// is added through Add, which stamps that copy New.
    		foreach (ZenriNex.IDataSourceNode dsn in sequence)
    		{
    			FieldDefinitionFilters obj = new FieldDefinitionFilters(dsn);
    			if (obj.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
    				retval.Add(obj.GetChanges());
    		}
    		return retval;
    	}
    }
}
