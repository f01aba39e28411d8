/*
 * Typed record over an XmlInfoSet store for the BL__ToDoListRemindMeLater schema element, holding
 * Static, User, Role, Date, Notes and ID. Each property setter writes to storage and then calls
 * ChangedField, which sets ChangeStatus to Changed and records the field name in a table kept
 * inside storage. GetChanges copies only those fields into a fresh record. ImportData separately
 * fills initializedFields from the fields present in the imported data, and IsPresent reads that
 * set. Nested types supply field-name objects, equality predicate text and aggregate field lists
 * for queries.
 */
#region Generated
using System;
using System.Xml;
using System.Collections.Generic;
using ZenriNex;
using static ZenriNex.QuerySource;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{


	[CeliumGenerated]
[System.Xml.Serialization.XmlType(Namespace   = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName    = "BL__ToDoListRemindMeLater")]
public class BL__ToDoListRemindMeLater : ZenriNex.BaseNode , ZenriNex.IProvidesSchema , ZenriNex.ISupportsSaxda, Interfaces.IBL__ToDoListRemindMeLater {
	


			
	/// <summary>
	/// Storage key of the Hashtable of changed field names, which sits in the same store as the
	/// data fields.
	/// </summary>
	private const string ChangedFieldsID = "___ChangedFields";

	public bool ChangesOnly;

	private IQueryEngineHost host;

	/// <summary>
	/// Names of fields that had data at import time; property setters never add to it.
	/// </summary>
	private  System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

	public BL__ToDoListRemindMeLater(ZenriNex.IApplicationRepository  app)
	{
	// storage is created first because the Schema and SchemaElementName setters forward to it.
	storage = new XmlInfoSet();
	host = app.Host;
	this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
	SchemaElementName = "BL__ToDoListRemindMeLater";
		this.App = app;
	}

	public BL__ToDoListRemindMeLater(ZenriNex.Schema  schema, ZenriNex.Schema.ComplexType  ctype)
	{
	storage = new XmlInfoSet();
   	this.Schema = schema;
	SchemaElementName = ctype.Name;
	}

	public BL__ToDoListRemindMeLater()
	{
	}

	public BL__ToDoListRemindMeLater(IDataSource source) : this(source, true)
   	{
   	}
	
	public BL__ToDoListRemindMeLater(IDataSource source, bool copy)
	{
		storage = new XmlInfoSet();
		// Import replaces storage, so the schema and element name are taken from the source
		// afterwards and written onto the new store.
		ImportData(source, copy);
		this.Schema = ((ZenriNex.IProvidesSchema) source).Schema;
		SchemaElementName = ((ZenriNex.IProvidesSchema) source).SchemaElementName;
		}


	 
	public BL__ToDoListRemindMeLater GetChanges()
	{
		BL__ToDoListRemindMeLater returnObj = new BL__ToDoListRemindMeLater(this.Schema, this.Schema.FindElement(this.SchemaElementName));
		returnObj.ChangesOnly = true;
	
		// A record with status None yields an empty change record. Otherwise only the fields named
		// in the changed-field table are copied: after setting Notes and then User, only those two
		// values appear. Neither the table nor the status key is copied, so the result reads as
		// status None.
		if (ChangeStatus == ZenriNex.ChangeStatus.None) return returnObj;
		if (storage.Contains(ChangedFieldsID))
		{
			System.Collections.Hashtable h = (System.Collections.Hashtable)storage[ChangedFieldsID];
			foreach (string field in h.Keys)
				returnObj.storage[field] = this.storage[field];
			return returnObj;
		}
		return returnObj;
		}


		/// <summary>
	/// Gets or sets the change status of a row.
	/// </summary>
	public ZenriNex.ChangeStatus ChangeStatus
	{
		get { return storage.Contains("___ChangeStatus")?(ZenriNex.ChangeStatus)storage["___ChangeStatus"]:ZenriNex.ChangeStatus.None; }
		set { storage["___ChangeStatus"] = value;}
	}
	


	ZenriNex.IDataSource ISupportsSaxda.ExportData() {return  base.ExportData();}

	/// <summary>
		/// Determines whether the specified field has been initialized.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
		return IsPresent((string) field);
		}
	

	/// <summary>
		/// Determines whether the specified field has been initialized.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
		// Reflects only fields found during ImportData, and entries from earlier imports stay in
		// the set.
		return initializedFields.Contains(fieldName);
		}

	[CeliumGenerated]
public static ZenriNex.Schema.ComplexType GetCType( AppObjects app )
 { 
return app.Host.FindSchema ( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" ).FindElement ( "BL__ToDoListRemindMeLater" );
}

	[CeliumGenerated]
public static  ZenriNex.Schema.ElementField GetFieldDef ( AppObjects app,  string fieldName )
 { 
return app.Host.FindSchema ( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" ).FindElement ( "BL__ToDoListRemindMeLater" ).FindField ( fieldName );
}

	/// <summary>
					/// Imports the given node.
					/// </summary>
			public override void ImportData(ZenriNex.IDataSource data, bool copyData)
				{
				// Only a single node is accepted; anything else throws InvalidCastException.
				if (!(data is ZenriNex.IDataSourceNode))
				throw new InvalidCastException();

				// With copyData the node is imported into a new XmlInfoSet that uses this record's
				// current schema settings; otherwise the data itself becomes storage and must
				// already be an XmlInfoSet.
				if (copyData)
				{
					XmlInfoSet info = new XmlInfoSet();
					info.Schema = this.Schema;
					info.SchemaElementName = this.SchemaElementName;
					info.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
					this.storage = info;
				} else
				this.storage = (XmlInfoSet) data;
						


				// Walks every field that the source's schema defines for its element and marks as
				// present those with non-null child data.
				foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema )data).Schema.FindElement(((ZenriNex.IProvidesSchema )data).SchemaElementName).Fields.Values)
				{

				if (data.GetChildData(field.Name) != null)
				initializedFields[field.Name] = true;

				}




				}	





		public override ZenriNex.Schema Schema { 
				get
				{
				return storage.Schema;
				} 
				set 
				{
				storage.Schema = value;
				}
			}	
			


			public override string SchemaElementName { 
				get
				{
				return storage.SchemaElementName;
				} 
				set 
				{
				storage.SchemaElementName = value;
				}
			}	
									
		/// <summary>
			/// This is called when a field value is changed.
			/// </summary>
		 
		public override void ChangedField( string fieldName)
		
		{
		ChangeStatus = ZenriNex.ChangeStatus.Changed;
		// The change table is created on the first change, and DBNull is treated the same as a
		// missing entry.
		if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
			storage[ChangedFieldsID] = new System.Collections.Hashtable();
		System.Collections.Hashtable h = (System.Collections.Hashtable) storage[ChangedFieldsID];
		// Repeated changes to one field leave a single entry, since the key is the field name.
		h[fieldName] = true;
		}

		/// <summary>
		/// Generates queries and updates to be sent to the server.
		/// </summary>
		/// <param name="app">An application object.</param>
		/// <returns>A type of services that encapsulates queries and upserts.</returns>
public BL__ToDoListRemindMeLaterTypeServices Services(IApplicationRepository app)  { return new BL__ToDoListRemindMeLaterTypeServices(app.Host) ; }



public  string Static {


get { 
// Null or DBNull reads as an empty string, as in User, Notes and ID. The setter marks the field
// changed even when the new value equals the old one.
object o = storage["Static"];
if (o == null || o == System.DBNull.Value) 
	return "";
return (string) o;



}
set {
storage[ "Static" ] = value;
ChangedField( "Static");

}
}


public  string User {


get { 
object o = storage["User"];
if (o == null || o == System.DBNull.Value) 
	return "";
return (string) o;



}
set {
storage[ "User" ] = value;
ChangedField( "User");

}
}


public  _Permissions Role {


get { 
object o = storage["Role"];
if (o == null || o == System.DBNull.Value) 
	return _Permissions.Developer;
// Role is stored as the enum's name and parsed back. A missing value reads as Developer, and a
// stored string that Enum.Parse cannot match throws.
return (_Permissions) System.Enum.Parse(typeof(_Permissions), o.ToString());



}
set {
storage[ "Role" ] = value.ToString();
ChangedField( "Role");

}
}


public  DateTime Date {


get { 
object o = storage["Date"];
if (o == null || o == System.DBNull.Value) 
	return Radeo.Utilities.Utility.NullDate;
return (DateTime) o;



}
set {
storage[ "Date" ] = value;
ChangedField( "Date");

}
}


public  string Notes {


get { 
object o = storage["Notes"];
if (o == null || o == System.DBNull.Value) 
	return "";
return (string) o;



}
set {
storage[ "Notes" ] = value;
ChangedField( "Notes");

}
}


public  string ID {


get { 
object o = storage["ID"];
if (o == null || o == System.DBNull.Value) 
	return "";
return (string) o;



}
set {
storage[ "ID" ] = value;
ChangedField( "ID");

}
}


	void ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
	{
		base.ImportData(data);
	}


[CeliumGenerated]
public class QueryRequest : QueryRequestDetails
		{
		[CeliumGenerated]
public void AddField ( BaseField field, AggregateType aggType )
{List<FieldReference> fields = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>( this.Fields);
fields.Add( new FieldReference ( (string) field ) {AggregateType = aggType } ) ;
this.Fields = fields.ToArray();
	}
	}


	[CeliumGenerated]
public class BaseField
{
	private string field;
public BaseField(string field) { this.field = field; }
/// <summary>
/// Lets any field object stand where a name string is expected, so Fields.Notes converts to
/// "Notes"; converting a null BaseField throws NullReferenceException.
/// </summary>
public static implicit operator String(BaseField bf) { return bf.field;}
}


[CeliumGenerated]
public class  StaticField: BaseField 
{
public StaticField(string f) : base(f)
{}
	}
[CeliumGenerated]
public class  UserField: BaseField 
{
public UserField(string f) : base(f)
{}
	}
[CeliumGenerated]
public class  RoleField: BaseField 
{
public RoleField(string f) : base(f)
{}
	}
[CeliumGenerated]
public class  DateField: BaseField 
{
public DateField(string f) : base(f)
{}
	}
[CeliumGenerated]
public class  NotesField: BaseField 
{
public NotesField(string f) : base(f)
{}
	}
[CeliumGenerated]
public class  IDField: BaseField 
{
public IDField(string f) : base(f)
{}
	}
	[CeliumGenerated]
public class Predicate { public String Text;}


[CeliumGenerated]
public class Pred
{

/// <summary>
/// Text is the name, " =", then the value between quote marks, so Pred.User("abc") gives User
/// ="abc". Static uses an empty quote, so its value stays unwrapped. A null argument throws on
/// ToString.
/// </summary>
public static Predicate Static( String val)
{String quote = ""; Predicate p = new Predicate(); p.Text = "Static =" + quote + val.ToString()  + quote; return p;}
public static Predicate User( String val)
{String quote = "\""; Predicate p = new Predicate(); p.Text = "User =" + quote + val.ToString()  + quote; return p;}
public static Predicate Role( String val)
{String quote = "\""; Predicate p = new Predicate(); p.Text = "Role =" + quote + val.ToString()  + quote; return p;}
/// <summary>
/// DateTime.ToString follows the current culture's format, so this predicate text changes with
/// culture.
/// </summary>
public static Predicate Date( DateTime val)
{String quote = "\""; Predicate p = new Predicate(); p.Text = "Date =" + quote + val.ToString()  + quote; return p;}
public static Predicate Notes( String val)
{String quote = "\""; Predicate p = new Predicate(); p.Text = "Notes =" + quote + val.ToString()  + quote; return p;}
public static Predicate ID( String val)
{String quote = "\""; Predicate p = new Predicate(); p.Text = "ID =" + quote + val.ToString()  + quote; return p;}
}


[CeliumGenerated]
public class Fields {
/// <summary>
/// Shared field-name objects for IsPresent and QueryRequest.AddField; each name matches a
/// property's storage key.
/// </summary>
public static StaticField Static = new StaticField("Static");
public static UserField User = new UserField("User");
public static RoleField Role = new RoleField("Role");
public static DateField Date = new DateField("Date");
public static NotesField Notes = new NotesField("Notes");
public static IDField ID = new IDField("ID");
}

	}

}



#endregion

// Custom code can be placed here
