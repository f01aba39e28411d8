/*
 * Holds one comment record as field values in a single XmlInfoSet keyed by field name, with change
 * bookkeeping kept under reserved keys in that same storage. Each property setter writes its value
 * and then calls ChangedField, which marks the record Changed and adds the field name to a
 * Hashtable stored under "___ChangedFields". GetChanges reads that table to copy only the edited
 * fields into a new ChangesOnly instance. ImportData either copies or adopts the incoming node as
 * storage and notes which schema fields arrived with data, which IsPresent then reports. Nested
 * types supply field-name tokens, typed predicate strings and aggregate query field lists.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
    using Schema = ZenriNex.Schema;
    [CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationUserStoryComments")]
public class ApplicationUserStoryComments:BaseNode,IProvidesSchema,ISupportsSaxda,IApplicationUserStoryComments
{
	/// <summary>
	/// Reserved storage key for the Hashtable of edited field names; the same key is passed to
	/// XmlInfoSet.ImportData when copying incoming data.
	/// </summary>
	private const string ChangedFieldsID = "___ChangedFields";
	/// <summary>
	/// Set to true on the objects GetChanges builds; nothing in this class reads it.
	/// </summary>
	public bool ChangesOnly = false;
	private IQueryEngineHost host;
	/// <summary>
	/// Filled only by ImportData, so fields assigned later through setters never make IsPresent
	/// return true.
	/// </summary>
	private Hashtable initializedFields = new Hashtable();

	/// <summary>
	/// Storage is created before Schema and SchemaElementName are assigned because both properties
	/// write through to storage.
	/// </summary>
	public ApplicationUserStoryComments(IApplicationRepository app)
	{
		storage=new XmlInfoSet();
		host=app.Host;
		Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		SchemaElementName="ApplicationUserStoryComments";
		App=app;
	}
	/// <summary>
	/// Used by GetChanges to make an empty record of the same element; host and App are left unset.
	/// </summary>
	public ApplicationUserStoryComments(Schema schema, Schema.ComplexType ctype)
	{
		storage=new XmlInfoSet();
		Schema=schema;
		SchemaElementName=ctype.Name;
	}

	public ApplicationUserStoryComments()
		{
		}
	public ApplicationUserStoryComments(IDataSource source):this(source, true)
		{
		}

		/// <summary>
		/// With copy false, the source node itself becomes storage, so later setter writes land in
		/// the caller's data. Schema and element name are read after ImportData because ImportData
		/// replaces storage, and values set earlier would go to the discarded set.
		/// </summary>
		public ApplicationUserStoryComments(IDataSource source, bool copy)
		{
			storage=new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

	/// <summary>
	/// Example: after Text and ID are set, the result holds only those two values. Its own
	/// ChangeStatus key is not copied, so the returned item reads as NoChange.
	/// </summary>
	public ApplicationUserStoryComments GetChanges()
	{
		ApplicationUserStoryComments item = new ApplicationUserStoryComments(Schema, Schema.FindElement(SchemaElementName));
		item.ChangesOnly=true;
		if(ChangeStatus==ChangeStatus.NoChange) return item;
		// ChangeStatus can be set directly (as the sequence's Add does) with no field edits, in
		// which case no table exists and the item stays empty.
		if(storage.Contains(ChangedFieldsID))
		{
			Hashtable changedFields = storage[ChangedFieldsID] as Hashtable;
			foreach(string field in changedFields.Keys)
			{
				item.storage[field] = storage[field];
			}
			return item;
		}
		return item;
	}
	/// <summary>
	/// Kept in storage so it travels with the node returned by ExportData; a missing key reads as
	/// NoChange.
	/// </summary>
	public ChangeStatus ChangeStatus
	{
		get
		{
			if(!storage.Contains("___ChangeStatus"))return ChangeStatus.NoChange;
			else return (ChangeStatus)storage["___ChangeStatus"];
		}
		set
		{
			storage["___ChangeStatus"] = value;
		}
	}

	IDataSource ISupportsSaxda.ExportData()
	{
		return ExportData();
	}
	public bool IsPresent(ApplicationUserStoryComments.BaseField field)
	{
		return IsPresent((string)field);
	}
	public bool IsPresent(string fieldName)
	{
		// Reflects only fields that had data at the last ImportData, so it can tell a missing
		// value from one that reads back as "" or NullDate.
		return initializedFields.Contains(fieldName);
	}
	/// <summary>
	/// Looks the schema up through app.Host on every call; nothing is cached.
	/// </summary>
	public static Schema.ComplexType GetCType(AppObjects app)
	{
		Schema schema = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		return schema.FindElement("ApplicationUserStoryComments");
	}
	public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
	{
		Schema schema = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		return schema.FindElement("ApplicationUserStoryComments").FindField(fieldName);
	}
	public override void ImportData(IDataSource data, bool copyData)
	{
		// Rejects non-node sources even when copyData is false; with copyData false the node must
		// also be an XmlInfoSet or the cast below throws.
		if(!(data is IDataSourceNode)) {throw new InvalidCastException();}
		if(copyData)
		{
			XmlInfoSet info = new XmlInfoSet();
			info.Schema=Schema;
			info.SchemaElementName=SchemaElementName;
			info.ImportData(data as IDataSourceNode, ChangedFieldsID);
			storage = info;
		}
		else storage=(XmlInfoSet)data;
		// determine which fields are present in incoming data
		Schema.ComplexType ctype = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
		foreach(Schema.ElementField ef in ctype.Fields.Values)
		{
			// The table is never cleared, so a second import keeps entries from the first.
			if(((IDataSourceNode)data).GetChildData(ef.Name)!=null) initializedFields[ef.Name]=true;
		}
	}
	public override Schema Schema
	{
		get { return storage.Schema; }
		set { storage.Schema = value; }
	}
	public override string SchemaElementName
	{
		get { return storage.SchemaElementName; }
		set { storage.SchemaElementName = value; }
	}
	/// <summary>
	/// Example: setting Text then User leaves ChangeStatus Changed and the table holding Text and
	/// User; setting Text twice still leaves one entry.
	/// </summary>
	public override void ChangedField(string fieldName)
	{
		ChangeStatus = ChangeStatus.Changed;
		// Both null and DBNull are treated as a missing table, since either can come back for an
		// absent key.
		if(storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			storage[ChangedFieldsID] = new Hashtable();
		Hashtable changedFields = storage[ChangedFieldsID] as Hashtable;
		changedFields[fieldName] = true;
	}

	public ApplicationUserStoryCommentsTypeServices Services(IApplicationRepository app)
	{
		return new ApplicationUserStoryCommentsTypeServices(app.Host);
	}
	public string Text
	{
		get 
		{
			object obj = storage["Text"];
			// Missing or DBNull reads as an empty string, so only IsPresent separates an absent
			// value from a stored "".
			if(obj==null || obj==DBNull.Value){return "";}
			return (string) obj;			
		}
		set 
		{
			storage["Text"] = value;
ChangedField("Text");
		}
	}
	public string User
	{
		get 
		{
			object obj = storage["User"];
			if(obj==null || obj==DBNull.Value){return "";}
			return (string) obj;			
		}
		set 
		{
			storage["User"] = value;
ChangedField("User");
		}
	}
	public DateTime EnteredDate
	{
		get 
		{
			object obj = storage["EnteredDate"];
			// Missing dates read as the Utility.NullDate sentinel rather than throwing on the
			// cast.
			if(obj==null || obj==DBNull.Value){return Radeo.Utilities.Utility.NullDate;}
			return (DateTime) obj;			
		}
		set 
		{
			storage["EnteredDate"] = value;
ChangedField("EnteredDate");
		}
	}
	public string _CreatedBy
	{
		get 
		{
			object obj = storage["_CreatedBy"];
			if(obj==null || obj==DBNull.Value){return "";}
			return (string) obj;			
		}
		set 
		{
			storage["_CreatedBy"] = value;
ChangedField("_CreatedBy");
		}
	}
	public DateTime _CreatedDate
	{
		get 
		{
			object obj = storage["_CreatedDate"];
			if(obj==null || obj==DBNull.Value){return Radeo.Utilities.Utility.NullDate;}
			return (DateTime) obj;			
		}
		set 
		{
			storage["_CreatedDate"] = value;
ChangedField("_CreatedDate");
		}
	}
	public string _ModifiedBy
	{
		get 
		{
			object obj = storage["_ModifiedBy"];
			if(obj==null || obj==DBNull.Value){return "";}
			return (string) obj;			
		}
		set 
		{
			storage["_ModifiedBy"] = value;
ChangedField("_ModifiedBy");
		}
	}
	public DateTime _ModifiedDate
	{
		get 
		{
			object obj = storage["_ModifiedDate"];
			if(obj==null || obj==DBNull.Value){return Radeo.Utilities.Utility.NullDate;}
			return (DateTime) obj;			
		}
		set 
		{
			storage["_ModifiedDate"] = value;
ChangedField("_ModifiedDate");
		}
	}
	public string ID
	{
		get 
		{
			object obj = storage["ID"];
			if(obj==null || obj==DBNull.Value){return "";}
			return (string) obj;			
		}
		set 
		{
			storage["ID"] = value;
ChangedField("ID");
		}
	}

        /// <summary>
        /// Routes the interface call to BaseNode's one-argument ImportData, not the two-argument
        /// override above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }
		[CeliumGenerated]
public class QueryRequest:QuerySource.QueryRequestDetails
{
	public void AddField(ApplicationUserStoryComments.BaseField field, AggregateType aggType)
	{
		// Fields is an array, so it is copied into a list, extended and written back; a null
		// Fields starts an empty list. Example: two entries become three.
		System.Collections.Generic.List<FieldReference> fieldList = Fields==null? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(Fields);
		FieldReference newField = new FieldReference((string)field);
		newField.AggregateType = aggType;
		fieldList.Add(newField);
		this.Fields = fieldList.ToArray();
	}
}
		[CeliumGenerated]
public class BaseField
	{
		private string field;
		public BaseField(string field){this.field = field;}
		/// <summary>
		/// Lets any field token be passed wherever a field name string is expected, as in IsPresent
		/// and AddField.
		/// </summary>
		public static implicit operator string(ApplicationUserStoryComments.BaseField bf) {return bf.field;}
	}
	[CeliumGenerated]
public class TextField:ApplicationUserStoryComments.BaseField
		{
			public TextField(string a):base(a){}
		}
	[CeliumGenerated]
public class UserField:ApplicationUserStoryComments.BaseField
		{
			public UserField(string a):base(a){}
		}
	[CeliumGenerated]
public class EnteredDateField:ApplicationUserStoryComments.BaseField
		{
			public EnteredDateField(string a):base(a){}
		}
	[CeliumGenerated]
public class _CreatedByField:ApplicationUserStoryComments.BaseField
		{
			public _CreatedByField(string a):base(a){}
		}
	[CeliumGenerated]
public class _CreatedDateField:ApplicationUserStoryComments.BaseField
		{
			public _CreatedDateField(string a):base(a){}
		}
	[CeliumGenerated]
public class _ModifiedByField:ApplicationUserStoryComments.BaseField
		{
			public _ModifiedByField(string a):base(a){}
		}
	[CeliumGenerated]
public class _ModifiedDateField:ApplicationUserStoryComments.BaseField
		{
			public _ModifiedDateField(string a):base(a){}
		}
	[CeliumGenerated]
public class IDField:ApplicationUserStoryComments.BaseField
		{
			public IDField(string a):base(a){}
		}
	// Class to build a predicate piece-meal
	[CeliumGenerated]
public class Predicate
{
	public string Text = null;
}
	// Utility class to build typesafe predicates
	[CeliumGenerated]
public class Pred
{
	/// <summary>
	/// Example: Text("abc") yields the string Text ="abc". A null val throws on ToString.
	/// </summary>
	public static ApplicationUserStoryComments.Predicate Text(string val)
	{
		string quote = (@"""");
		Predicate pred = new Predicate();
		pred.Text = "Text" + " =" + quote + val.ToString() + quote;
		return pred;
	}
	public static ApplicationUserStoryComments.Predicate User(string val)
	{
		string quote = (@"""");
		Predicate pred = new Predicate();
		pred.Text = "User" + " =" + quote + val.ToString() + quote;
		return pred;
	}
	/// <summary>
	/// DateTime.ToString() uses the current culture, so the predicate text for the same date varies
	/// by culture.
	/// </summary>
	public static ApplicationUserStoryComments.Predicate EnteredDate(DateTime val)
	{
		string quote = (@"""");
		Predicate pred = new Predicate();
		pred.Text = "EnteredDate" + " =" + quote + val.ToString() + quote;
		return pred;
	}
	public static ApplicationUserStoryComments.Predicate _CreatedBy(string val)
	{
		string quote = (@"""");
		Predicate pred = new Predicate();
		pred.Text = "_CreatedBy" + " =" + quote + val.ToString() + quote;
		return pred;
	}
	public static ApplicationUserStoryComments.Predicate _CreatedDate(DateTime val)
	{
		string quote = (@"""");
		Predicate pred = new Predicate();
		pred.Text = "_CreatedDate" + " =" + quote + val.ToString() + quote;
		return pred;
	}
	public static ApplicationUserStoryComments.Predicate _ModifiedBy(string val)
	{
		string quote = (@"""");
		Predicate pred = new Predicate();
		pred.Text = "_ModifiedBy" + " =" + quote + val.ToString() + quote;
		return pred;
	}
	public static ApplicationUserStoryComments.Predicate _ModifiedDate(DateTime val)
	{
		string quote = (@"""");
		Predicate pred = new Predicate();
		pred.Text = "_ModifiedDate" + " =" + quote + val.ToString() + quote;
		return pred;
	}
	public static ApplicationUserStoryComments.Predicate ID(string val)
	{
		string quote = (@"""");
		Predicate pred = new Predicate();
		pred.Text = "ID" + " =" + quote + val.ToString() + quote;
		return pred;
	}
}
	[CeliumGenerated]
public class Fields
	{
		public Fields(){}
		/// <summary>
		/// Shared static tokens, one per field, each carrying its field name.
		/// </summary>
		public static ApplicationUserStoryComments.TextField Text
				= new ApplicationUserStoryComments.TextField("Text");
		public static ApplicationUserStoryComments.UserField User
				= new ApplicationUserStoryComments.UserField("User");
		public static ApplicationUserStoryComments.EnteredDateField EnteredDate
				= new ApplicationUserStoryComments.EnteredDateField("EnteredDate");
		public static ApplicationUserStoryComments._CreatedByField _CreatedBy
				= new ApplicationUserStoryComments._CreatedByField("_CreatedBy");
		public static ApplicationUserStoryComments._CreatedDateField _CreatedDate
				= new ApplicationUserStoryComments._CreatedDateField("_CreatedDate");
		public static ApplicationUserStoryComments._ModifiedByField _ModifiedBy
				= new ApplicationUserStoryComments._ModifiedByField("_ModifiedBy");
		public static ApplicationUserStoryComments._ModifiedDateField _ModifiedDate
				= new ApplicationUserStoryComments._ModifiedDateField("_ModifiedDate");
		public static ApplicationUserStoryComments.IDField ID
				= new ApplicationUserStoryComments.IDField("ID");
	}
	}
}
