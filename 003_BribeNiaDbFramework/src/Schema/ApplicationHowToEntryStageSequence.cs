/*
 * Wraps an XmlSequence of ApplicationHowToEntryStage nodes as a typed list. Items are exported to
 * data nodes when stored and rewrapped when read, and Add, Insert, Remove and the indexer setter
 * stamp each item's ChangeStatus before its node is stored or removed. GetChanges walks the stored
 * nodes and collects the change-only copies of those whose status is not NoChange. Schema and
 * element name live on the underlying sequence.
 */
using System;
using System.Collections;
using static BribeNia.DbFramework.Schema.Interfaces;
using ZenriNex;
namespace BribeNia.DbFramework.Schema{
[CeliumGeneratedAttribute()]
[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationHowToEntryStage")]
public class ApplicationHowToEntryStageSequence :BaseSequence,IProvidesSchema,ISupportsSaxda
{private XmlSequence sequence;
/// <summary>
/// A null or empty array converts to null, not to an empty sequence.
/// </summary>
public static implicit operator ApplicationHowToEntryStageSequence(Array arr) 
{if(arr==null || arr.Length==0)  return null;
ApplicationHowToEntryStageSequence s= new ApplicationHowToEntryStageSequence();
s.AddArray(arr);
return s;
}
/// <summary>
/// Set to true on sequences made by GetChanges.
/// </summary>
public bool ChangesOnly=false;
public override XmlSequence GetSequence() {return sequence;}
public override Type GetNodeType() {return typeof(ApplicationHowToEntryStage);}
public ApplicationHowToEntryStageSequence(IApplicationRepository app) 
{
sequence=new XmlSequence();
IQueryEngineHost host=app.Host;
this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
SchemaElementName="ApplicationHowToEntryStage";
}

public ApplicationHowToEntryStageSequence() {sequence=new XmlSequence();}
public ApplicationHowToEntryStageSequence(IDataSourceSequence seq) 
{sequence=new XmlSequence((ICollection)seq);}//cctor
public ApplicationHowToEntryStageSequence(IDataSource source):this(source,true) {}
public ApplicationHowToEntryStageSequence(IDataSource source,bool copy) 
{
ImportData(source,copy);
}//cctor
public void Sort(bool ascDesc,ApplicationHowToEntryStage.BaseField field) 
{
// Passes the direction and the field's name to the base sort as a two-element object array.
base.Sort(new object[]{ascDesc,(string)field});
}//Sort
public new int Count {get{return(((ArrayList)sequence).Count);}}
IDataSource ISupportsSaxda.ExportData() 
{return sequence;}
public override IDataSourceSequence ExportData() {return sequence;}
public void ImportData(IDataSource data) {ImportData(data,true);}
public void ImportData(IDataSource data,bool copy)
{if(data is IDataSourceNode) {data=new XmlSequence(false,new object[]{data});}
if(copy) 
{if(!(data is IDataSourceSequence)) throw new InvalidCastException();
XmlSequence seq=new XmlSequence(false);
seq.ImportData((IDataSourceSequence) data);
sequence=seq;
}else {sequence=(XmlSequence)data;}
}//ImportData
public override ZenriNex.Schema Schema {get {return sequence.Schema;}set {sequence.Schema=value;}}
public override string SchemaElementName {get {return sequence.SchemaElementName;}set {sequence.SchemaElementName=value;}}
public new ApplicationHowToEntryStage this[int index]
{
// Indexes from 1, so this[1] reads element 0; each read builds a new wrapper over the stored node,
// with copy set to false.
get {ApplicationHowToEntryStage val= new ApplicationHowToEntryStage(((ArrayList)sequence)[index-1] as IDataSource,false);
return val;}
set 
{value.ChangeStatus=ChangeStatus.Update;((ArrayList)sequence)[index-1]=value.ExportData();}
}
public void Add(ApplicationHowToEntryStage item)
{item.ChangeStatus=ChangeStatus.Add;sequence.Add(item.ExportData());}
public ApplicationHowToEntryStage Find(ApplicationHowToEntryStage.BaseField field,object val) 
{IDataSourceNode node=sequence.Find(field,val) as IDataSourceNode;
if(node==null) return null;
return new ApplicationHowToEntryStage(node,false);}//Find

public void Insert(int position,ApplicationHowToEntryStage item)
{item.ChangeStatus=ChangeStatus.Add;((ArrayList)sequence).Insert(position,item.ExportData());}


public void Remove(ApplicationHowToEntryStage item)
{item.ChangeStatus=ChangeStatus.Delete;sequence.Remove(item.ExportData());}//Remove

public int IndexOf(ApplicationHowToEntryStage item) {return(sequence.IndexOf(item.ExportData()));}
public ApplicationHowToEntryStageSequence GetChanges()
{
ApplicationHowToEntryStageSequence retval=new ApplicationHowToEntryStageSequence();
retval.ChangesOnly=true;
foreach(IDataSourceNode node in sequence)
{
// Only items whose status is not NoChange contribute, each one as its GetChanges copy.
ApplicationHowToEntryStage item=new ApplicationHowToEntryStage(node);
if(item.ChangeStatus!=ChangeStatus.NoChange)
{retval.Add(item.GetChanges());}
}
return retval;
}//GetChanges
}//ApplicationHowToEntryStageSequence Sequence
}//namespace BribeNia.DbFramework.Schema
