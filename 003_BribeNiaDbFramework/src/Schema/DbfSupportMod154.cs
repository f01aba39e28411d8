/*
 * Provides two types for StandingDataFTUserGroups records: a services object that only keeps a
 * query-engine host, and a typed list of those records held in an XmlSequence. Records go into the
 * list as their exported data and come out as record objects built over the stored data without
 * copying. Add, Insert, Remove and the indexer setter stamp each record's ChangeStatus. GetChanges
 * builds a new list from the records whose status is not NoChanges.
 */
namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    
[CeliumGenerated()]
public class StandingDataFTUserGroupsTypeServices 
{
	IQueryEngineHost host;
	/// <summary>
	/// Builds a new services object from app.Host on every call and caches nothing.
	/// </summary>
	public static StandingDataFTUserGroupsTypeServices Instance(AppObjects app) { return new StandingDataFTUserGroupsTypeServices(app.Host); }
	public StandingDataFTUserGroupsTypeServices(IQueryEngineHost host)
	{
		this.host = host;
	}
}


[CeliumGenerated()]
[System.Xml.Serialization.XmlType(Namespace=@"0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="StandingDataFTUserGroups")]
public class StandingDataFTUserGroupsSequence : BaseSequence, IProvidesSchema , ISupportsSaxda
{
	/// <summary>
	/// Holds the exported data of each record; ImportData may replace it with a new or
	/// caller-supplied object.
	/// </summary>
	XmlSequence sequence;
	
	public bool ChangesOnly;
	
	public static implicit operator StandingDataFTUserGroupsSequence (Array arr)
	{
		// A null or empty array converts to null, not to an empty sequence; other arrays are added
		// through the base AddArray.
		if (arr == null || arr.Length == 0) return null;
		
		StandingDataFTUserGroupsSequence seq = new StandingDataFTUserGroupsSequence();
		
		seq.AddArray(arr);
		
		return seq;
	} 

	public override XmlSequence GetSequence() { return sequence; }
	public override Type GetNodeType() { return typeof(StandingDataFTUserGroups) ; }
	
	public StandingDataFTUserGroupsSequence(IApplicationRepository app)
	{
		sequence = new XmlSequence(); 
		IQueryEngineHost host = app.Host;
		Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		SchemaElementName = "StandingDataFTUserGroups";
	}
	/// <summary>
	/// Sets no Schema or SchemaElementName, unlike the repository constructor.
	/// </summary>
	public StandingDataFTUserGroupsSequence() 
	{
		sequence = new XmlSequence();
	}
	public StandingDataFTUserGroupsSequence(IDataSourceSequence seq) 
	{
		sequence = new XmlSequence((ICollection)seq);
	}
	public StandingDataFTUserGroupsSequence(IDataSource source) : this(source, true/*default*/)
	{
	}
	public StandingDataFTUserGroupsSequence(IDataSource source, bool copy)
	{
		ImportData( source, copy);
	}

	
	/// <summary>
	/// The base Sort gets a two-item array, the direction flag first and then the field name.
	/// </summary>
	public void Sort(bool ascDesc, StandingDataFTUserGroups.BaseField field){ base.Sort(new object[]{ascDesc, (string)field}); }
	public int Count {
		// The cast requires the backing XmlSequence to be an ArrayList.
		get { return ((ArrayList)sequence).Count; }
	}
	
	IDataSource ISupportsSaxda.ExportData()
	{ 
		return (IDataSource)sequence;
	}
	public override IDataSourceSequence ExportData()
	{ 
		return (IDataSourceSequence)sequence;
	}	
	public void ImportData(IDataSource  data){this.ImportData(data,true);}
	public void ImportData(IDataSource data, bool copy)
	{		
		// A single node is wrapped in a one-item sequence, so the checks below accept it.
		if (data is IDataSourceNode) data = new XmlSequence(false, (ICollection)new object[]{data});
		
		// When copy is false, the caller's object becomes the backing store and edits are shared.
		// The cast throws if that object is not an XmlSequence.
		if (copy)
		{
			if (!(data is IDataSourceSequence)) throw new InvalidCastException();

			XmlSequence newData = new XmlSequence(false);

			newData.ImportData( data as IDataSourceSequence);
			sequence = newData;
		}
		else
			sequence = (XmlSequence)data;			
	}
	public override Schema Schema {
		get { return sequence.Schema; }
		set { sequence.Schema = value; }
	}
	public override string SchemaElementName {
		get { return sequence.SchemaElementName; }
		set { sequence.SchemaElementName = value; }
	}
	public StandingDataFTUserGroups this[int index] {
		get {
			// The index is one-based: this[1] reads element 0. The node is built with copy false,
			// so its setters write into the data stored in this list.
			StandingDataFTUserGroups node = new StandingDataFTUserGroups(((ArrayList)sequence)[index-1] as IDataSource, false);
			return node;
		}
		set {
				// Marks the incoming record Modified and stores its exported data at slot index-1.
				value.ChangeStatus = ChangeStatus.Modified;
				((ArrayList)sequence)[index-1] = value.ExportData();
				}
	}
	/// <summary>
	/// Stamps the item NewRecord and stores its exported data, not the item itself.
	/// </summary>
	public void Add(StandingDataFTUserGroups item) { item.ChangeStatus = ChangeStatus.NewRecord; sequence.Add(item.ExportData());}
	public StandingDataFTUserGroups Find(StandingDataFTUserGroups.BaseField field, object val) {
		IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
		
		if (node == null) return null;

		return new StandingDataFTUserGroups((IDataSource)node, false);
	}
	
	/// <summary>
	/// Unlike the indexer, position is zero-based and goes straight to ArrayList.Insert.
	/// </summary>
	public void Insert(int position, StandingDataFTUserGroups item) { item.ChangeStatus = ChangeStatus.NewRecord; ((ArrayList)sequence).Insert(position, item.ExportData()); }
	/// <summary>
	/// The item is marked Deleted before its exported data is removed.
	/// </summary>
	public void Remove(StandingDataFTUserGroups item) { item.ChangeStatus = ChangeStatus.Deleted; sequence.Remove(item.ExportData()); }
	public int IndexOf(StandingDataFTUserGroups item) { return sequence.IndexOf(item.ExportData()); }
	public	StandingDataFTUserGroupsSequence GetChanges()
	{
   		StandingDataFTUserGroupsSequence seq = new StandingDataFTUserGroupsSequence();
		seq.ChangesOnly = true;
		
		foreach (IDataSourceNode nd in sequence)
		{
  			// Copies each node, so reading its status changes nothing here. Add then stamps each
  			// collected change set NewRecord.
  			StandingDataFTUserGroups si = new StandingDataFTUserGroups((IDataSource)nd);
  			if (si.ChangeStatus != ChangeStatus.NoChanges) seq.Add(si.GetChanges());
		}
  		return seq;
	}
	

}
}
