/*
 * Holds one ApplicationHowToEntryStageRelatedTutorials record in an XmlInfoSet keyed by field
 * name, and tracks its edits in that same store. Each typed property setter writes its value and
 * then calls ChangedField, which sets ChangeStatus to Update and adds the field name to a
 * Hashtable kept under the reserved key "___ChangedFields". GetChanges later copies only those
 * named fields into a fresh instance. ImportData either copies a source node or adopts it as
 * storage, and records which schema fields the source carried so IsPresent can answer. The nested
 * BaseField, Fields, Pred and QueryRequest types name fields and build query predicate text and
 * field lists.
 */
using System;
using System.Collections;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
[CeliumGeneratedAttribute()]
[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationHowToEntryStageRelatedTutorials")]
public class ApplicationHowToEntryStageRelatedTutorials : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationHowToEntryStageRelatedTutorials 
{private const string ChangedFieldsID="___ChangedFields";
	/// <summary>
	/// Set to true on the copies returned by GetChanges; nothing in this class reads it.
	/// </summary>
	public bool ChangesOnly=false;
	/// <summary>
	/// Binds to the repository's host, loads the schema by its namespace id and fixes the element
	/// name; of the constructors here, only this one sets App.
	/// </summary>
	private IQueryEngineHost host;public ApplicationHowToEntryStageRelatedTutorials(IApplicationRepository app)
{storage=new XmlInfoSet();host=app.Host;
this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
SchemaElementName="ApplicationHowToEntryStageRelatedTutorials";
App=app;
}
/// <summary>
/// Builds an empty record for a given schema and complex type without a repository; GetChanges uses
/// it so the copy shares this record's schema and element name.
/// </summary>
public ApplicationHowToEntryStageRelatedTutorials(ZenriNex.Schema schema,ZenriNex.Schema.ComplexType ctype) 
{ 
storage=new XmlInfoSet();
this.Schema=schema;                
SchemaElementName=ctype.Name;
}//CCtor


public ApplicationHowToEntryStageRelatedTutorials() {}
public ApplicationHowToEntryStageRelatedTutorials(IDataSource source):this(source,true) {}
public ApplicationHowToEntryStageRelatedTutorials(IDataSource source,bool copy) 
{ 
storage=new XmlInfoSet();
// ImportData runs before the schema is taken from the source, and with copy it stamps the new
// storage with this record's schema, which is still the blank one's; the next two lines then
// overwrite both values with the source's.
ImportData(source,copy);
this.Schema=((IProvidesSchema)source).Schema;
SchemaElementName=((IProvidesSchema)source).SchemaElementName;
}//CCtor
//Get all the changed fields from the source.
public ApplicationHowToEntryStageRelatedTutorials GetChanges()
{
// The result starts empty, so a record whose ChangeStatus is NoChange yields just this empty copy.
ApplicationHowToEntryStageRelatedTutorials retval=new ApplicationHowToEntryStageRelatedTutorials(this.Schema,this.Schema.FindElement(SchemaElementName));
retval.ChangesOnly=true;
if(ChangeStatus==ChangeStatus.NoChange) return retval;
//Our ChangedFieldsID have already been changed when we made the change...
if(storage.Contains(ChangedFieldsID))
{
// Only names in the changed-field table are copied, and a field set twice appears once; the status
// key and the table itself are not copied, so the result's ChangeStatus reads NoChange.
Hashtable TheFields=(Hashtable)storage[ChangedFieldsID];
foreach(string name in TheFields.Keys)
{
retval.storage[name]=this.storage[name];
}
return retval;
}
// Reached when ChangeStatus was assigned directly rather than through a property setter, so no
// field values come back.
return retval;
}//GetChanges

//ChangeStatus means this object is the root of a changed object(i.e. it has been added, deleted, or updated)
public ChangeStatus ChangeStatus
{
get 
{if(!storage.Contains("___ChangeStatus")) return ChangeStatus.NoChange;
return (ChangeStatus)storage["___ChangeStatus"];}
set {storage["___ChangeStatus"]=value;}
}//ChangeStatus



IDataSource ISupportsSaxda.ExportData()//For ISupportsSaxda
{
	return base.ExportData();
}

public bool IsPresent(BaseField field)
{
// Relies on the implicit BaseField-to-string conversion, so passing Fields.HowTo checks the name
// "HowTo".
return IsPresent((string)field);
}
public bool IsPresent(string fieldName)
{
// True only for fields found in data passed to ImportData; setting a property does not mark a
// field present.
return initializedFields.Contains(fieldName);
}
/// <summary>
/// Entries are only ever added, and only by ImportData.
/// </summary>
Hashtable initializedFields=new Hashtable();
/// <summary>
/// Looks the schema up through the host on every call rather than caching it.
/// </summary>
public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
{
return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationHowToEntryStageRelatedTutorials");
}//GetCType
/// <summary>
/// Resolves the field definition by name through the same schema lookup that GetCType uses.
/// </summary>
public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app,string fieldName)
{
return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationHowToEntryStageRelatedTutorials").FindField(fieldName);
}//GetFieldDef
public override void ImportData(IDataSource data, bool copyData)
{
// Only node sources are accepted; anything else throws InvalidCastException before storage is
// touched.
if(!(data is IDataSourceNode)) throw new InvalidCastException();
if(copyData)
{
// With copyData, a new XmlInfoSet receives the data and replaces storage; otherwise the source
// object itself becomes storage, so the cast fails unless it is an XmlInfoSet, and later edits
// write into that object.
XmlInfoSet newStorage=new XmlInfoSet();
newStorage.Schema=this.Schema;
newStorage.SchemaElementName=this.SchemaElementName;
newStorage.ImportData((IDataSourceNode) data,ChangedFieldsID);
storage=newStorage;
}else{storage=(XmlInfoSet)data;}
// Walks the source's own schema element rather than this record's, marking each field whose child
// data is non-null.
foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
{if(data.GetChildData(field.Name)!=null)
{initializedFields[field.Name]=true;}}
}//ImportData
public override ZenriNex.Schema Schema 
{
get 
{
return storage.Schema;} 
set 
{storage.Schema=value;}
}//Schema

public override string SchemaElementName 
{
get {return storage.SchemaElementName;} 
set {storage.SchemaElementName=value;}
}//SchemaElementName
public override void ChangedField(string fieldName)
{
// Any field write marks the whole record Update, replacing an Add or Delete status that was
// already set.
ChangeStatus=ChangeStatus.Update;
//We track changed fields...
if(storage[ChangedFieldsID]==DBNull.Value || storage[ChangedFieldsID]==null) {storage[ChangedFieldsID]=new Hashtable();}
Hashtable ChangedFields=(Hashtable)storage[ChangedFieldsID];
// The table is keyed by name, so repeated edits of one field record it only once.
ChangedFields[fieldName]=true;
}

/// <summary>
/// Returns a new services object on every call, bound to the repository's host.
/// </summary>
public ApplicationHowToEntryStageRelatedTutorialsTypeServices Services(IApplicationRepository app) {return new ApplicationHowToEntryStageRelatedTutorialsTypeServices(app.Host);}

#region Fields
public string TutorialCategory
{
// Reads give "" for null or DBNull, so an unset field and an empty string look the same; every
// write goes through ChangedField.
get {object val=storage["TutorialCategory"];return val==null ||val==DBNull.Value ? "" : (string) val;}
set {storage["TutorialCategory"]=(string)value; ChangedField("TutorialCategory");}
}//TutorialCategory field.

public string HowTo
{
get {object val=storage["HowTo"];return val==null ||val==DBNull.Value ? "" : (string) val;}
set {storage["HowTo"]=(string)value; ChangedField("HowTo");}
}//HowTo field.

public string _CreatedBy
{
get {object val=storage["_CreatedBy"];return val==null ||val==DBNull.Value ? "" : (string) val;}
set {storage["_CreatedBy"]=(string)value; ChangedField("_CreatedBy");}
}//_CreatedBy field.

public DateTime _CreatedDate
{
// A missing date reads as Utility.NullDate instead of failing on the DateTime cast.
get {object val=storage["_CreatedDate"];return val==null ||val==DBNull.Value ? Utility.NullDate : (DateTime) val;}
set {storage["_CreatedDate"]=(DateTime)value; ChangedField("_CreatedDate");}
}//_CreatedDate field.

public string _ModifiedBy
{
get {object val=storage["_ModifiedBy"];return val==null ||val==DBNull.Value ? "" : (string) val;}
set {storage["_ModifiedBy"]=(string)value; ChangedField("_ModifiedBy");}
}//_ModifiedBy field.

public DateTime _ModifiedDate
{
get {object val=storage["_ModifiedDate"];return val==null ||val==DBNull.Value ? Utility.NullDate : (DateTime) val;}
set {storage["_ModifiedDate"]=(DateTime)value; ChangedField("_ModifiedDate");}
}//_ModifiedDate field.

/// <summary>
/// ID is tracked like any other field, so setting it also marks the record Update.
/// </summary>
public string ID
{
get {object val=storage["ID"];return val==null ||val==DBNull.Value ? "" : (string) val;}
set {storage["ID"]=(string)value; ChangedField("ID");}
}//ID field.
#endregion
void ISupportsSaxda.ImportData(IDataSource data)
{
base.ImportData(data);
}
[CeliumGeneratedAttribute()]
public new class QueryRequest :QuerySource.QueryRequestDetails
{
public void AddField(BaseField field,AggregateType aggType) 
{
// Rebuilds the array on each call: it copies the existing Fields (or starts empty when Fields is
// null), appends the new reference and stores the array back, so two entries become three.
System.Collections.Generic.List<FieldReference> l=(this.Fields==null)? new System.Collections.Generic.List<FieldReference>():new System.Collections.Generic.List<FieldReference>(this.Fields);
FieldReference fr=new FieldReference(field);
fr.AggregateType=aggType;
l.Add(fr);
this.Fields=l.ToArray();
}
}//QueryRequest
#region Schema
[CeliumGeneratedAttribute()]
public class BaseField
{private string field;
	public BaseField(string field) {this.field=field;}
	/// <summary>
	/// Lets a field object stand wherever a field-name string is expected, as IsPresent(BaseField)
	/// does.
	/// </summary>
	public static implicit operator string(BaseField bf) {return bf.field;}	
}

/// <summary>
/// One subclass per field gives each field its own type; the Fields class holds the single shared
/// instances.
/// </summary>
[CeliumGeneratedAttribute()]
public class TutorialCategoryField:BaseField
{public TutorialCategoryField(string a):base(a){}}
[CeliumGeneratedAttribute()]
public class HowToField:BaseField
{public HowToField(string a):base(a){}}
[CeliumGeneratedAttribute()]
public class _CreatedByField:BaseField
{public _CreatedByField(string a):base(a){}}
[CeliumGeneratedAttribute()]
public class _CreatedDateField:BaseField
{public _CreatedDateField(string a):base(a){}}
[CeliumGeneratedAttribute()]
public class _ModifiedByField:BaseField
{public _ModifiedByField(string a):base(a){}}
[CeliumGeneratedAttribute()]
public class _ModifiedDateField:BaseField
{public _ModifiedDateField(string a):base(a){}}
[CeliumGeneratedAttribute()]
public class IDField:BaseField
{public IDField(string a):base(a){}}
#endregion

[CeliumGeneratedAttribute()]
public class Predicate
{
/// <summary>
/// Holds predicate text of the form Name ="value".
/// </summary>
public string Text;
}
[CeliumGeneratedAttribute()]
public class Pred
{
	/// <summary>
	/// Wraps the value in double quotes, so TutorialCategory("Guides") gives TutorialCategory
	/// ="Guides"; a null val throws on ToString.
	/// </summary>
	public static Predicate TutorialCategory(string val)
	{string s = "\"";Predicate p = new Predicate(); p.Text = "TutorialCategory =" +s + val.ToString() + s ;	return p ;}

	public static Predicate HowTo(string val)
	{string s = "\"";Predicate p = new Predicate(); p.Text = "HowTo =" +s + val.ToString() + s ;	return p ;}

	public static Predicate _CreatedBy(string val)
	{string s = "\"";Predicate p = new Predicate(); p.Text = "_CreatedBy =" +s + val.ToString() + s ;	return p ;}

	/// <summary>
	/// DateTime.ToString() uses the current culture, so this text varies with the thread's culture
	/// settings.
	/// </summary>
	public static Predicate _CreatedDate(DateTime val)
	{string s = "\"";Predicate p = new Predicate(); p.Text = "_CreatedDate =" +s + val.ToString() + s ;	return p ;}

	public static Predicate _ModifiedBy(string val)
	{string s = "\"";Predicate p = new Predicate(); p.Text = "_ModifiedBy =" +s + val.ToString() + s ;	return p ;}

	public static Predicate _ModifiedDate(DateTime val)
	{string s = "\"";Predicate p = new Predicate(); p.Text = "_ModifiedDate =" +s + val.ToString() + s ;	return p ;}

	public static Predicate ID(string val)
	{string s = "\"";Predicate p = new Predicate(); p.Text = "ID =" +s + val.ToString() + s ;	return p ;}

}//class Pred

[CeliumGeneratedAttribute()]
public class Fields
{
public Fields() {}
/// <summary>
/// Shared static instances, each carrying the name that matches its property and storage key.
/// </summary>
public static TutorialCategoryField TutorialCategory=new TutorialCategoryField("TutorialCategory");
public static HowToField HowTo=new HowToField("HowTo");
public static _CreatedByField _CreatedBy=new _CreatedByField("_CreatedBy");
public static _CreatedDateField _CreatedDate=new _CreatedDateField("_CreatedDate");
public static _ModifiedByField _ModifiedBy=new _ModifiedByField("_ModifiedBy");
public static _ModifiedDateField _ModifiedDate=new _ModifiedDateField("_ModifiedDate");
public static IDField ID=new IDField("ID");
}//Fields
}}//ApplicationHowToEntryStageRelatedTutorials class
