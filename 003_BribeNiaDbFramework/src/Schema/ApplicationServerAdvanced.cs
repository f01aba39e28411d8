using System;
using System.Collections;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	///<summary>
	/// This class is used to specify and retrieve data using IDataSource interface.
	///</summary>
	///<remarks>
	/// To retrieve data from any BaseNode based object, use GetChildData() method - it is defined IDataSource.
	/// To export data from the node use ExportData() method defined in BaseNode
	/// To import data from comptible source use ImportData() method defined in BaseNode.
	///</remarks>
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerAdvanced")]
	public class ApplicationServerAdvanced : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationServerAdvanced
	{
		/// <summary>
		/// Storage key under which the per-instance Hashtable of changed field names is kept;
		/// GetChanges reads it and the copying import passes it on, so it must match in both.
		/// </summary>
		const string ChangedFieldsID="___ChangedFields";
		/// <summary>Copy only changed fields to the dataset</summary>
		public bool ChangesOnly=false;

		/// <summary>
		/// Set only by the repository constructor; the other constructors leave it null.
		/// </summary>
		IQueryEngineHost host;

		///<summary>Creates an empty instance</summary>
		public ApplicationServerAdvanced(IApplicationRepository app)
		{
			// Storage is created before Schema and SchemaElementName are set because both
			// properties read and write through storage; reordering would dereference null.
			storage=new XmlInfoSet();
			host=app.Host;
			Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName="ApplicationServerAdvanced";
			App=app;
		}
		
		///<summary>Creates an dummy instance with known Schema and SchemaElementName</summary>
		public ApplicationServerAdvanced(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			// Same ordering as above: Schema and SchemaElementName forward to storage, so it must
			// exist first.
			storage=new XmlInfoSet();
			Schema=schema;
			SchemaElementName=ctype.Name;
		}

		///<summary>Creates an empty instance</summary>
		public ApplicationServerAdvanced()
		{
		}
		

		///<summary>Creates an instance wrapping supplied storage</summary>
		public ApplicationServerAdvanced(IDataSource source):this(source, true)
		{
		}	


		///<summary>Allows to specify whether to copy data from the source or wrap the storage</summary>
		public ApplicationServerAdvanced(IDataSource source, bool copy)
		{		
			// Storage must exist before ImportData runs, although ImportData replaces it; Schema
			// and SchemaElementName are then read from the source and written into the new
			// storage.
			storage=new XmlInfoSet();
			// Throws InvalidCastException when source is not an IDataSourceNode, leaving the
			// instance half built.
			ImportData(source, copy);
			// The source must also implement IProvidesSchema, or this cast throws after the import
			// has already happened.
			Schema=((IProvidesSchema)source).Schema;
			SchemaElementName=((IProvidesSchema)source).SchemaElementName;
		}


		///<summary>Create an instance containing only fields that have been modified</summary>
		public ApplicationServerAdvanced GetChanges()		
		{
			// The result shares this instance's Schema and element and starts with empty storage,
			// so only fields copied below appear in it.
			ApplicationServerAdvanced result= new ApplicationServerAdvanced(Schema, Schema.FindElement(SchemaElementName));
			result.ChangesOnly=true;
			// An instance never touched by a setter yields an empty change set even if it holds
			// data.
			if(ChangeStatus==ZenriNex.ChangeStatus.Untouched)
				return result;

			// When no field name has been recorded, the result is also empty.
			if(storage.Contains(ChangedFieldsID))
			{
				// Each changed name is copied with its current value, so a field set twice appears
				// once with the last value.
				Hashtable map=(Hashtable)storage[ChangedFieldsID];
				foreach(string key in map.Keys)
					result.storage[key]=storage[key];
				return result;
			}
			return result;
		}


		///<summary>Reports changes status</summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			// A missing status reads as Untouched, which lets a freshly wrapped source report no
			// changes until a setter runs.
			get{return storage.Contains("___ChangeStatus")?(ZenriNex.ChangeStatus)storage["___ChangeStatus"]:ZenriNex.ChangeStatus.Untouched;}
			set{storage["___ChangeStatus"]=value;}
		}

		///<summary>IDataSource Explicit implementation</summary>
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		
		///<summary>Verifies whether Field with specified name has been initialized</summary>
		public bool IsPresent(BaseField field)
		{
			// Goes through BaseField's implicit string conversion, so the check is by field name
			// only.
			return IsPresent((string)field);
		}


		///<summary>Verifies whether Field with specified name has been initialized</summary>
		public bool IsPresent(string fieldName)
		{
			// Reflects only fields found non-null at import time; setters do not add to this
			// table.
			return initializedFields.Contains(fieldName);
		}


		///<summary>Gets complex type information about the class</summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			// Throws if the host lacks this schema, because FindSchema's result is dereferenced
			// directly.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationServerAdvanced");
		}


		///<summary>Gets specific Schema Element Field definition</summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationServerAdvanced").FindField(fieldName);
		}
		
		/// <summary>
		/// Keys are field names; values are always true, and only presence is tested.
		/// </summary>
		private Hashtable initializedFields=new Hashtable();
		///<summary>Imports data from the supplied source, copying it or wrapping its storage</summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only node sources are accepted, since both the copy path and the wrap path depend on
			// node behaviour.
			if(!(data is IDataSourceNode))
				throw new InvalidCastException();

			if(copyData)
			{
				// Copy path: a new XmlInfoSet is given this instance's Schema and element name
				// first, so the import is typed against them rather than the source's.
				XmlInfoSet target=new XmlInfoSet();
				target.Schema=Schema;
				target.SchemaElementName=SchemaElementName;
				target.ImportData(data as IDataSourceNode, ChangedFieldsID);
				// Replacing storage drops any earlier change tracking and status held in the old
				// storage.
				storage=target;
			}
			else
				storage=(XmlInfoSet)data;

			// Fields are marked initialized from the source's schema, not this instance's; names
			// are added but never removed, so a re-import can leave earlier entries.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
				if(data.GetChildData(field.Name)!=null)
					initializedFields[field.Name]=true;
		}

		///<summary>Implements IProvidesSchema</summary>
		public override ZenriNex.Schema Schema
		{
			// Schema lives in storage, so it follows storage when an import replaces it.
			get{return storage.Schema;}
			set{storage.Schema=value;}
		}


		///<summary>Implements IProvidesSchema</summary>
		public override string SchemaElementName
		{
			get{return storage.SchemaElementName;}
			set{storage.SchemaElementName=value;}
		}


		///<summary>Setter methods call this method - to mark changes</summary>
		public override void ChangedField(string fieldName)
		{
			// Any setter call marks the record New, even if the value written equals the old one.
			ChangeStatus=ZenriNex.ChangeStatus.New;
			// The table is created lazily, treating both null and DBNull as absent.
			if(storage[ChangedFieldsID]==DBNull.Value || storage[ChangedFieldsID]==null)
				storage[ChangedFieldsID]=new Hashtable();

			Hashtable changes=(Hashtable)storage[ChangedFieldsID];

			// Repeated changes to one field keep a single entry.
			changes[fieldName]=true;
		}

		///<summary>Access to common type specific services</summary>
		public ApplicationServerAdvancedTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			// A new services object is built on every call; nothing is cached.
			return new ApplicationServerAdvancedTypeServices(app.Host);
		}
		
		///<summary><nolocalize>Retrieves data for Field DefaultDatabase</nolocalize></summary>
		public FileData DefaultDatabase
		{
			get
			{
			  object result=storage["DefaultDatabase"];
			  // Null and DBNull both read as null; the other getters below use their own defaults,
			  // such as an empty string, 0, false or Utility.NullDate.
			  if(result==null || result == DBNull.Value)
				return null;
			  // A stored value of another type makes this cast throw InvalidCastException.
			  return (FileData)result;
			}
			set 
			{  
			  storage["DefaultDatabase"]=value;
			  // The value is stored before the change is recorded, so GetChanges sees the new
			  // value.
			  ChangedField("DefaultDatabase");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field FeedFromURL</nolocalize></summary>
		public string FeedFromURL
		{
			get
			{
			  object result=storage["FeedFromURL"];
			  if(result==null || result == DBNull.Value)
				return "";
			  return (string)result;
			}
			set 
			{  
			  storage["FeedFromURL"]=value;
			  ChangedField("FeedFromURL");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field FeedFromFile</nolocalize></summary>
		public string FeedFromFile
		{
			get
			{
			  object result=storage["FeedFromFile"];
			  if(result==null || result == DBNull.Value)
				return "";
			  return (string)result;
			}
			set 
			{  
			  storage["FeedFromFile"]=value;
			  ChangedField("FeedFromFile");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field FeedToFile</nolocalize></summary>
		public string FeedToFile
		{
			get
			{
			  object result=storage["FeedToFile"];
			  if(result==null || result == DBNull.Value)
				return "";
			  return (string)result;
			}
			set 
			{  
			  storage["FeedToFile"]=value;
			  ChangedField("FeedToFile");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field FeedFromFrequency</nolocalize></summary>
		public int FeedFromFrequency
		{
			get
			{
			  object result=storage["FeedFromFrequency"];
			  if(result==null || result == DBNull.Value)
				return 0;
			  return (int)result;
			}
			set 
			{  
			  storage["FeedFromFrequency"]=value;
			  ChangedField("FeedFromFrequency");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field FeedFileMaxDays</nolocalize></summary>
		public double FeedFileMaxDays
		{
			get
			{
			  object result=storage["FeedFileMaxDays"];
			  if(result==null || result == DBNull.Value)
				return 0;
			  return (double)result;
			}
			set 
			{  
			  storage["FeedFileMaxDays"]=value;
			  ChangedField("FeedFileMaxDays");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field OverrideTitle</nolocalize></summary>
		public string OverrideTitle
		{
			get
			{
			  object result=storage["OverrideTitle"];
			  if(result==null || result == DBNull.Value)
				return "";
			  return (string)result;
			}
			set 
			{  
			  storage["OverrideTitle"]=value;
			  ChangedField("OverrideTitle");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field OverrideDescription</nolocalize></summary>
		public string OverrideDescription
		{
			get
			{
			  object result=storage["OverrideDescription"];
			  if(result==null || result == DBNull.Value)
				return "";
			  return (string)result;
			}
			set 
			{  
			  storage["OverrideDescription"]=value;
			  ChangedField("OverrideDescription");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field OverrideLogo</nolocalize></summary>
		public FileData OverrideLogo
		{
			get
			{
			  object result=storage["OverrideLogo"];
			  if(result==null || result == DBNull.Value)
				return null;
			  return (FileData)result;
			}
			set 
			{  
			  storage["OverrideLogo"]=value;
			  ChangedField("OverrideLogo");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field BackColor1</nolocalize></summary>
		public string BackColor1
		{
			get
			{
			  object result=storage["BackColor1"];
			  if(result==null || result == DBNull.Value)
				return "";
			  return (string)result;
			}
			set 
			{  
			  storage["BackColor1"]=value;
			  ChangedField("BackColor1");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field BackColor2</nolocalize></summary>
		public string BackColor2
		{
			get
			{
			  object result=storage["BackColor2"];
			  if(result==null || result == DBNull.Value)
				return "";
			  return (string)result;
			}
			set 
			{  
			  storage["BackColor2"]=value;
			  ChangedField("BackColor2");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field OverrideGuestAccess</nolocalize></summary>
		public bool OverrideGuestAccess
		{
			get
			{
			  object result=storage["OverrideGuestAccess"];
			  if(result==null || result == DBNull.Value)
				return false;
			  return (bool)result;
			}
			set 
			{  
			  storage["OverrideGuestAccess"]=value;
			  ChangedField("OverrideGuestAccess");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field AllowGuestAccess</nolocalize></summary>
		public bool AllowGuestAccess
		{
			get
			{
			  object result=storage["AllowGuestAccess"];
			  if(result==null || result == DBNull.Value)
				return false;
			  return (bool)result;
			}
			set 
			{  
			  storage["AllowGuestAccess"]=value;
			  ChangedField("AllowGuestAccess");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field DBEngineVersion</nolocalize></summary>
		public int DBEngineVersion
		{
			get
			{
			  object result=storage["DBEngineVersion"];
			  if(result==null || result == DBNull.Value)
				return 0;
			  return (int)result;
			}
			set 
			{  
			  storage["DBEngineVersion"]=value;
			  ChangedField("DBEngineVersion");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field ShowGotoList</nolocalize></summary>
		public bool ShowGotoList
		{
			get
			{
			  object result=storage["ShowGotoList"];
			  if(result==null || result == DBNull.Value)
				return false;
			  return (bool)result;
			}
			set 
			{  
			  storage["ShowGotoList"]=value;
			  ChangedField("ShowGotoList");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field _CreatedBy</nolocalize></summary>
		public string _CreatedBy
		{
			get
			{
			  object result=storage["_CreatedBy"];
			  if(result==null || result == DBNull.Value)
				return "";
			  return (string)result;
			}
			set 
			{  
			  storage["_CreatedBy"]=value;
			  ChangedField("_CreatedBy");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field _CreatedDate</nolocalize></summary>
		public DateTime _CreatedDate
		{
			get
			{
			  object result=storage["_CreatedDate"];
			  if(result==null || result == DBNull.Value)
				return Utility.NullDate;
			  return (DateTime)result;
			}
			set 
			{  
			  storage["_CreatedDate"]=value;
			  ChangedField("_CreatedDate");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field _ModifiedBy</nolocalize></summary>
		public string _ModifiedBy
		{
			get
			{
			  object result=storage["_ModifiedBy"];
			  if(result==null || result == DBNull.Value)
				return "";
			  return (string)result;
			}
			set 
			{  
			  storage["_ModifiedBy"]=value;
			  ChangedField("_ModifiedBy");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field _ModifiedDate</nolocalize></summary>
		public DateTime _ModifiedDate
		{
			get
			{
			  object result=storage["_ModifiedDate"];
			  if(result==null || result == DBNull.Value)
				return Utility.NullDate;
			  return (DateTime)result;
			}
			set 
			{  
			  storage["_ModifiedDate"]=value;
			  ChangedField("_ModifiedDate");
			}
		}
		
		///<summary><nolocalize>Retrieves data for Field ID</nolocalize></summary>
		public string ID
		{
			get
			{
			  object result=storage["ID"];
			  if(result==null || result == DBNull.Value)
				return "";
			  return (string)result;
			}
			set 
			{  
			  storage["ID"]=value;
			  ChangedField("ID");
			}
		}
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

		///<summary>Represents a request for specific fields from the type</summary>
		[CeliumGenerated()]
		public class QueryRequest:QuerySource.QueryRequestDetails
		{
			///<summary><nolocalize>Adds field to field list of the query request</nolocalize></summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Fields is copied into a list and replaced by a new array, so arrays handed out
				// earlier are never modified.
				var fields=Fields==null?new System.Collections.Generic.List<FieldReference>():new System.Collections.Generic.List<FieldReference>(Fields);
				// Adding the same field twice produces two entries.
				fields.Add(new FieldReference((string)field) { AggregateType=aggType });
				Fields=fields.ToArray();
			}
		}

		///<summary>Represents a field by its name</summary>
		[CeliumGenerated()]
		public class BaseField
		{
			string field;
			/// <summary>
			/// A null name is kept as is and returned as null by the conversion below.
			/// </summary>
			public BaseField(string field) {this.field=field;}

			///<summary>Implicit conversion operator</summary>
			public static implicit operator string(BaseField bf){return bf.field;}
		}

		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class DefaultDatabaseField:BaseField
		{
			public DefaultDatabaseField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class FeedFromURLField:BaseField
		{
			public FeedFromURLField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class FeedFromFileField:BaseField
		{
			public FeedFromFileField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class FeedToFileField:BaseField
		{
			public FeedToFileField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class FeedFromFrequencyField:BaseField
		{
			public FeedFromFrequencyField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class FeedFileMaxDaysField:BaseField
		{
			public FeedFileMaxDaysField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class OverrideTitleField:BaseField
		{
			public OverrideTitleField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class OverrideDescriptionField:BaseField
		{
			public OverrideDescriptionField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class OverrideLogoField:BaseField
		{
			public OverrideLogoField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class BackColor1Field:BaseField
		{
			public BackColor1Field(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class BackColor2Field:BaseField
		{
			public BackColor2Field(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class OverrideGuestAccessField:BaseField
		{
			public OverrideGuestAccessField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class AllowGuestAccessField:BaseField
		{
			public AllowGuestAccessField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class DBEngineVersionField:BaseField
		{
			public DBEngineVersionField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class ShowGotoListField:BaseField
		{
			public ShowGotoListField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class _CreatedByField:BaseField
		{
			public _CreatedByField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class _CreatedDateField:BaseField
		{
			public _CreatedDateField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class _ModifiedByField:BaseField
		{
			public _ModifiedByField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class _ModifiedDateField:BaseField
		{
			public _ModifiedDateField(string a):base(a){}
		}
		
		///<summary>Field represents public object Field</summary>
		[CeliumGenerated()]
		public class IDField:BaseField
		{
			public IDField(string a):base(a){}
		}

		///<summary>Represents generated definition for the filter.</summary>
		[CeliumGenerated()]
		public class Predicate
		{
			/// <summary>
			/// Raw filter text in the form "Name =value"; string and date values are wrapped in
			/// double quotes.
			/// </summary>
			public string Text;
		}

		///<summary>Contains methods for simple expression creation</summary>
		[CeliumGenerated()]
		public class Pred
		{
			///<summary>Supports Equals operator</summary>
			public static Predicate DefaultDatabase(FileData val){return new Predicate() {Text="DefaultDatabase ="+val.ToString()};}
			///<summary>Supports Equals operator</summary>
			public static Predicate FeedFromURL(string val){return new Predicate() {Text="FeedFromURL =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate FeedFromFile(string val){return new Predicate() {Text="FeedFromFile =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate FeedToFile(string val){return new Predicate() {Text="FeedToFile =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate FeedFromFrequency(int val){return new Predicate() {Text="FeedFromFrequency ="+val.ToString()};}
			///<summary>Supports Equals operator</summary>
			public static Predicate FeedFileMaxDays(double val){return new Predicate() {Text="FeedFileMaxDays ="+val.ToString()};}
			///<summary>Supports Equals operator</summary>
			public static Predicate OverrideTitle(string val){return new Predicate() {Text="OverrideTitle =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate OverrideDescription(string val){return new Predicate() {Text="OverrideDescription =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate OverrideLogo(FileData val){return new Predicate() {Text="OverrideLogo ="+val.ToString()};}
			///<summary>Supports Equals operator</summary>
			public static Predicate BackColor1(string val){return new Predicate() {Text="BackColor1 =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate BackColor2(string val){return new Predicate() {Text="BackColor2 =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate OverrideGuestAccess(bool val){return new Predicate() {Text="OverrideGuestAccess ="+val.ToString()};}
			///<summary>Supports Equals operator</summary>
			public static Predicate AllowGuestAccess(bool val){return new Predicate() {Text="AllowGuestAccess ="+val.ToString()};}
			///<summary>Supports Equals operator</summary>
			public static Predicate DBEngineVersion(int val){return new Predicate() {Text="DBEngineVersion ="+val.ToString()};}
			///<summary>Supports Equals operator</summary>
			public static Predicate ShowGotoList(bool val){return new Predicate() {Text="ShowGotoList ="+val.ToString()};}
			///<summary>Supports Equals operator</summary>
			public static Predicate _CreatedBy(string val){return new Predicate() {Text="_CreatedBy =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate _CreatedDate(DateTime val){return new Predicate() {Text="_CreatedDate =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate _ModifiedBy(string val){return new Predicate() {Text="_ModifiedBy =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate _ModifiedDate(DateTime val){return new Predicate() {Text="_ModifiedDate =\""+val.ToString()+"\""};}
			///<summary>Supports Equals operator</summary>
			public static Predicate ID(string val){return new Predicate() {Text="ID =\""+val.ToString()+"\""};}
		}

		///<summary>Contains definitions for fields by name</summary>
		[CeliumGenerated()]
		public class Fields
		{
			///<summary>Constructor</summary>
			public Fields(){}
			///<summary><nolocalize>Field definition for field DefaultDatabase</nolocalize></summary>
			public static DefaultDatabaseField DefaultDatabase=new DefaultDatabaseField("DefaultDatabase");
			///<summary><nolocalize>Field definition for field FeedFromURL</nolocalize></summary>
			public static FeedFromURLField FeedFromURL=new FeedFromURLField("FeedFromURL");
			///<summary><nolocalize>Field definition for field FeedFromFile</nolocalize></summary>
			public static FeedFromFileField FeedFromFile=new FeedFromFileField("FeedFromFile");
			///<summary><nolocalize>Field definition for field FeedToFile</nolocalize></summary>
			public static FeedToFileField FeedToFile=new FeedToFileField("FeedToFile");
			///<summary><nolocalize>Field definition for field FeedFromFrequency</nolocalize></summary>
			public static FeedFromFrequencyField FeedFromFrequency=new FeedFromFrequencyField("FeedFromFrequency");
			///<summary><nolocalize>Field definition for field FeedFileMaxDays</nolocalize></summary>
			public static FeedFileMaxDaysField FeedFileMaxDays=new FeedFileMaxDaysField("FeedFileMaxDays");
			///<summary><nolocalize>Field definition for field OverrideTitle</nolocalize></summary>
			public static OverrideTitleField OverrideTitle=new OverrideTitleField("OverrideTitle");
			///<summary><nolocalize>Field definition for field OverrideDescription</nolocalize></summary>
			public static OverrideDescriptionField OverrideDescription=new OverrideDescriptionField("OverrideDescription");
			///<summary><nolocalize>Field definition for field OverrideLogo</nolocalize></summary>
			public static OverrideLogoField OverrideLogo=new OverrideLogoField("OverrideLogo");
			///<summary><nolocalize>Field definition for field BackColor1</nolocalize></summary>
			public static BackColor1Field BackColor1=new BackColor1Field("BackColor1");
			///<summary><nolocalize>Field definition for field BackColor2</nolocalize></summary>
			public static BackColor2Field BackColor2=new BackColor2Field("BackColor2");
			///<summary><nolocalize>Field definition for field OverrideGuestAccess</nolocalize></summary>
			public static OverrideGuestAccessField OverrideGuestAccess=new OverrideGuestAccessField("OverrideGuestAccess");
			///<summary><nolocalize>Field definition for field AllowGuestAccess</nolocalize></summary>
			public static AllowGuestAccessField AllowGuestAccess=new AllowGuestAccessField("AllowGuestAccess");
			///<summary><nolocalize>Field definition for field DBEngineVersion</nolocalize></summary>
			public static DBEngineVersionField DBEngineVersion=new DBEngineVersionField("DBEngineVersion");
			///<summary><nolocalize>Field definition for field ShowGotoList</nolocalize></summary>
			public static ShowGotoListField ShowGotoList=new ShowGotoListField("ShowGotoList");
			///<summary><nolocalize>Field definition for field _CreatedBy</nolocalize></summary>
			public static _CreatedByField _CreatedBy=new _CreatedByField("_CreatedBy");
			///<summary><nolocalize>Field definition for field _CreatedDate</nolocalize></summary>
			public static _CreatedDateField _CreatedDate=new _CreatedDateField("_CreatedDate");
			///<summary><nolocalize>Field definition for field _ModifiedBy</nolocalize></summary>
			public static _ModifiedByField _ModifiedBy=new _ModifiedByField("_ModifiedBy");
			///<summary><nolocalize>Field definition for field _ModifiedDate</nolocalize></summary>
			public static _ModifiedDateField _ModifiedDate=new _ModifiedDateField("_ModifiedDate");
			///<summary><nolocalize>Field definition for field ID</nolocalize></summary>
			public static IDField ID=new IDField("ID");
		}
	}
}
