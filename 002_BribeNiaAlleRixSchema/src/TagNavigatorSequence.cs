/*
 * Wraps an XmlSequence of TagNavigator nodes as a typed list. Constructors or ImportData install
 * the underlying sequence. The indexer, Find and GetChanges wrap stored entries in new
 * TagNavigator objects. Add, Insert, Remove and the indexer setter stamp a ChangeStatus on the
 * item before passing its exported data to the sequence. Schema and SchemaElementName are read
 * from and written to the XmlSequence itself, so they follow whatever sequence ImportData
 * installs. GetChanges builds a new sequence holding the changes of each node whose status is not
 * Unchanged.
 */
using BribeNia.AlleRix;
using BribeNia.AlleRix.Schema;
using static BribeNia.AlleRix.Schema.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZenriNex;
using ISupportsSaxda = ZenriNex.ISupportsSaxda;

namespace BribeNia.AlleRix.Schema{
//the actual type definition
[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="TagNavigator")]
[CeliumGenerated]
public class TagNavigatorSequence : BaseSequence, IProvidesSchema, ISupportsSaxda{

	//actual internal data storage
	XmlSequence sequence;

	//public converstion operators
	public static implicit operator TagNavigatorSequence(System.Array arr){
		// A null or empty array converts to null rather than to an empty sequence, so callers must
		// check the result before use.
		if(arr == null || arr.Length == 0) return null;
		TagNavigatorSequence seq = new TagNavigatorSequence();
		seq.AddArray(arr);
		return seq;
	}

	public override XmlSequence GetSequence(){
		return sequence;
	}
	
	public override System.Type GetNodeType(){
		return typeof(TagNavigator);
	}

	//flag to signify this sequence only contains changed nodes, overridden in GetChanges()
	public bool ChangesOnly = false;

	//constructor - expects the application repository
	public TagNavigatorSequence(IApplicationRepository app){
		// The sequence is created before Schema is set because the Schema and SchemaElementName
		// setters write through to it.
		sequence = new XmlSequence();
		IQueryEngineHost host = app.Host;
		this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
		this.SchemaElementName = "TagNavigator";
	}

	//plain constructor
	public TagNavigatorSequence(){
		sequence = new XmlSequence();
	}
	
	public TagNavigatorSequence(IDataSourceSequence seq){
		sequence = new XmlSequence((ICollection)seq);
	}
	
	public TagNavigatorSequence(IDataSource source) : this(source, true){ }
	
	public TagNavigatorSequence(IDataSource source, bool copy){
		ImportData(source, copy);
	}

	//sort this sequence by field f (ascending, descending) 
	public void Sort(bool ascDesc, TagNavigator.BaseField field) { base.Sort( new Object[]{ascDesc, (String)field} ); }
	public int Count { get{ return sequence.Count; } }

	IDataSource ISupportsSaxda.ExportData(){
		return sequence;
	}
	
	public override IDataSourceSequence ExportData(){
		return sequence;
	}
	
	public void ImportData(IDataSource data){
		ImportData(data, true);
	}
	
	public void ImportData(IDataSource data, bool copy){ 
		// A single node is wrapped in a one-element XmlSequence so both branches below see a
		// sequence; with copy false, any other source that is not an XmlSequence fails at the cast
		// at the end.
		if(data is IDataSourceNode)
			data = new XmlSequence(false, new object[]{ data });
		if(copy){
			if(!(data is IDataSourceSequence))
				throw new System.InvalidCastException();
			// Copy mode imports into a fresh sequence and only then replaces the field, so the
			// previous sequence stays in place if ImportData throws.
			XmlSequence seq = new XmlSequence(false);
			seq.ImportData(data as IDataSourceSequence);
			this.sequence = seq;
		}
		else
			sequence = (XmlSequence)data;
	}

	public override ZenriNex.Schema Schema {
		get { return sequence.Schema; }
		set { sequence.Schema = value; }
	}
	
	public override string SchemaElementName {
		get { return sequence.SchemaElementName; }
		set { sequence.SchemaElementName = value; }
	}

	//sequence-specific operations

	public TagNavigator this[int index] {
		get { 
			// The index is 1-based: this[1] reads sequence[0], and this[0] asks the sequence for
			// index -1.
			TagNavigator n = new TagNavigator( sequence[index-1] as IDataSource, false);
			return n; 
		}
		set {
			value.ChangeStatus = ChangeStatus.Changed;
			sequence[index-1] = value.ExportData();
		}
	}

	public void Add(TagNavigator item){
		item.ChangeStatus = ChangeStatus.Created;
		sequence.Add(item.ExportData());
	}
	
	public TagNavigator Find(TagNavigator.BaseField field, object val){
		IDataSourceNode n = sequence.Find((string)field, val) as IDataSourceNode;
		if(n == null) return null;
		return new TagNavigator(n, false);
	}	
	
	public void Insert(int position, TagNavigator item){
		item.ChangeStatus = ChangeStatus.Created;
		sequence.Insert(position, item.ExportData());
	}
	
	public void Remove(TagNavigator item){
		item.ChangeStatus = ChangeStatus.Deleted;
		sequence.Remove(item.ExportData());
	}
	
	public int IndexOf(TagNavigator item){
		return sequence.IndexOf(item.ExportData());
	}	
	
	public TagNavigatorSequence GetChanges() {
		TagNavigatorSequence changed = new TagNavigatorSequence();
		changed.ChangesOnly = true;
		foreach(IDataSourceNode node in sequence){
			// Each node is wrapped and its changes collected; because they go through Add, every
			// collected copy is marked Created in the result.
			TagNavigator bn = new TagNavigator(node);
			if(bn.ChangeStatus != ChangeStatus.Unchanged) changed.Add(bn.GetChanges());
		}
		return changed;
	}
}

}//namespace BribeNia.AlleRix.Schema
