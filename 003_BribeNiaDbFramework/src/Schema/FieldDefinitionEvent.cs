/*
 * Wraps one FieldDefinitionEvent record held in an XmlInfoSet and exposes its fields as typed
 * properties. Every setter writes its storage key and then calls ChangedField, which sets
 * ChangeStatus to Changed and records the field name in a hashtable kept inside the same storage,
 * so GetChanges can later copy just those keys into a new node. ImportData either copies or adopts
 * a source node and notes which schema fields arrived non-null, which IsPresent then reports.
 * Nested types supply field names (Fields and the BaseField subclasses), query predicate text
 * (Pred) and query field lists (QueryRequest).
 */
using System;
using System.Xml;

using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	/// <summary>
	/// XmlRecord object for the FieldDefinitionEvent element.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionEvent")]
	
	public class FieldDefinitionEvent: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionEvent
	{
		/// <summary>
		/// Storage key for the changed-field hashtable, which sits in storage beside the record's
		/// own field keys; ImportData also passes it to XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		
		/// <summary>
		/// GetChanges sets this to true on the node it returns.
		/// </summary>
		public bool ChangesOnly = false;
		/// <summary>
		/// Assigned only by the repository constructor.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Names of schema fields that held non-null child data when ImportData ran; entries are
		/// only added, never removed, and property setters do not add to it, so IsPresent reflects
		/// imported data only.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		
		/// <summary>
		/// Starts with empty storage, then resolves the schema through the application's host by
		/// its fixed identifier.
		/// </summary>
		public FieldDefinitionEvent(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionEvent";
			App = app;
		}

		/// <summary>
		/// Builds an empty node for a given schema and complex type with no host or application;
		/// GetChanges builds its result this way.
		/// </summary>
		public FieldDefinitionEvent(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		/// <summary>
		/// Leaves storage unset, so Schema and every property need ImportData to assign storage
		/// before use.
		/// </summary>
		public FieldDefinitionEvent(){}

		/// <summary>
		/// Copies the source by default.
		/// </summary>
		public FieldDefinitionEvent(IDataSource source) : this(source, true) {}

		public FieldDefinitionEvent(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			// Schema and element name are set after ImportData because the import replaces
			// storage; both come from the source, which must implement IProvidesSchema.
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new node, flagged ChangesOnly, holding only the keys recorded by ChangedField.
		/// For example, after Title and Position are set, the result carries just those two keys.
		/// An Unchanged node, or one with no recorded table, yields an empty node.
		/// </summary>
		public FieldDefinitionEvent GetChanges()
		{
			FieldDefinitionEvent complexNode = new FieldDefinitionEvent(Schema, Schema.FindElement(SchemaElementName));
			complexNode.ChangesOnly = true;
			
			// Unchanged is also what ChangeStatus returns when no status key was ever stored.
			if(ChangeStatus == ChangeStatus.Unchanged)
				return complexNode;
			else if(storage.Contains(ChangedFieldsID))
			{
				System.Collections.Hashtable changedFields = (System.Collections.Hashtable) storage[ChangedFieldsID];
			
				foreach(string i in changedFields.Keys)
				{
					complexNode.storage[i] = storage[i];
				}
			
				return complexNode;
			}
			else
				return complexNode;
		}

		/// <summary>
		/// The status lives in storage under its own key rather than in a field of the class; a
		/// missing key reads as Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if(!storage.Contains("___ChangeStatus"))
					return ChangeStatus.Unchanged;
				else
					return (ChangeStatus)storage[@"___ChangeStatus"];
			}
			set
			{
				storage[@"___ChangeStatus"] = value;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return ExportData();
		}		
		
		/// <summary>
		/// The field object becomes its name through BaseField's implicit string conversion.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		/// <summary>
		/// True only for fields that ImportData saw with non-null child data.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Looks the schema up through the host on every call; nothing is cached.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionEvent");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionEvent").FindField(fieldName);
		}

		/// <summary>
		/// Accepts only IDataSourceNode input and throws InvalidCastException for anything else.
		/// With copyData the source is imported into a fresh XmlInfoSet. Without it the source
		/// object itself becomes storage, so it must be an XmlInfoSet, and edits made through this
		/// node change that object.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if(!(data is IDataSourceNode))
				throw new System.InvalidCastException();
						
			if(copyData)
			{
				XmlInfoSet newStore = new XmlInfoSet();
				// Schema and element name are read from the storage about to be replaced; the
				// IDataSource constructor sets them again after the import.
				newStore.Schema = this.Schema;
				newStore.SchemaElementName = SchemaElementName;
				newStore.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStore;
			} 
			else
				storage = (XmlInfoSet) data;

			// Presence is decided from the source's own schema element, not this node's, so the
			// source must implement IProvidesSchema.
			foreach(ZenriNex.Schema.ElementField i in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if(data.GetChildData(i.Name) != null)
					initializedFields[i.Name] = true;
			}
		}		
		
		/// <summary>
		/// Schema and element name live on storage, so replacing storage in ImportData replaces
		/// them as well.
		/// </summary>
		public override ZenriNex.Schema Schema
		{
			get
			{
				return storage.Schema;
			}
			set
			{
				storage.Schema = value;
			}
		}		
		
		public override string SchemaElementName
		{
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
		/// Marks the whole node Changed and adds the name to the changed-field table, creating the
		/// table on first use when its key is missing or holds DBNull. Setting the same field twice
		/// only overwrites the same entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Changed;
			if(storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			System.Collections.Hashtable changedFields = (System.Collections.Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		
		/// <summary>
		/// Returns a new services object bound to the given application's host on each call.
		/// </summary>
		public FieldDefinitionEventTypeServices Services(IApplicationRepository app)
		{
			return new FieldDefinitionEventTypeServices(app.Host);
		} 

[CeliumGenerated] 
public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
{
	/// <summary>
	/// Rebuilds the Fields array with the new reference appended; a null array starts from an empty
	/// list, so the first call yields a one-element array.
	/// </summary>
	public void AddField(BaseField field, ZenriNex.AggregateType aggType)
	{
		System.Collections.Generic.List<ZenriNex.FieldReference> fields = this.Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
		ZenriNex.FieldReference fieldRef = new ZenriNex.FieldReference((string) field);
		fieldRef.AggregateType = aggType;
	
		fields.Add(fieldRef);
		this.Fields = fields.ToArray();
	}
}

		/// <summary>
		/// Holds a field name; the implicit conversion to string is how IsPresent, AddField and
		/// Sort get that name.
		/// </summary>
		[CeliumGenerated] 
		public class BaseField	
		{	
			private string field;
			public BaseField(string field){this.field = field;}
			public static implicit operator string (BaseField bf){ return bf.field; }
		}		

		/// <summary>
		/// Each field subclass only passes its name to BaseField, so every field has its own type.
		/// </summary>
		[CeliumGenerated] 
		public class TitleField : BaseField
		{ 
			public TitleField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class EventTypeField : BaseField
		{ 
			public EventTypeField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class HandlerTypeField : BaseField
		{ 
			public HandlerTypeField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class PluginField : BaseField
		{ 
			public PluginField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class HandlerField : BaseField
		{ 
			public HandlerField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class PositionField : BaseField
		{ 
			public PositionField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class SystemHandlerIDField : BaseField
		{ 
			public SystemHandlerIDField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class InvokeTypeField : BaseField
		{ 
			public InvokeTypeField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class ThrottlePathFieldField : BaseField
		{ 
			public ThrottlePathFieldField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class ThrottleAllEventsField : BaseField
		{ 
			public ThrottleAllEventsField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class ScriptField : BaseField
		{ 
			public ScriptField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class FieldConditionsField : BaseField
		{ 
			public FieldConditionsField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class _CreatedByField : BaseField
		{ 
			public _CreatedByField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class _CreatedDateField : BaseField
		{ 
			public _CreatedDateField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class _ModifiedByField : BaseField
		{ 
			public _ModifiedByField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class _ModifiedDateField : BaseField
		{ 
			public _ModifiedDateField(string a): base(a) { }
		}

		[CeliumGenerated] 
		public class IDField : BaseField
		{ 
			public IDField(string a): base(a) { }
		}
		/// <summary>
		/// Holds query text built by Pred.
		/// </summary>
		[CeliumGenerated]
		public class Predicate{public string Text;}
		/// <summary>
		/// Builds text of the form "Name =value". String and DateTime values are wrapped in double
		/// quotes, while Position and ThrottleAllEvents values are not. For example Title("A")
		/// gives Title ="A", and Position(2.5) gives Position =2.5 where the culture uses a dot
		/// separator.
		/// </summary>
		[CeliumGenerated]
		public class Pred 
		{
			public static Predicate Title (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "Title =" + q + val.ToString() + q; return pred;}
			public static Predicate EventType (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "EventType =" + q + val.ToString() + q; return pred;}
			public static Predicate HandlerType (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "HandlerType =" + q + val.ToString() + q; return pred;}
			public static Predicate Plugin (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "Plugin =" + q + val.ToString() + q; return pred;}
			public static Predicate Handler (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "Handler =" + q + val.ToString() + q; return pred;}
			public static Predicate Position (Double val){string q=""; Predicate pred = new Predicate(); pred.Text = "Position =" + q + val.ToString() + q; return pred;}
			public static Predicate SystemHandlerID (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "SystemHandlerID =" + q + val.ToString() + q; return pred;}
			public static Predicate InvokeType (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "InvokeType =" + q + val.ToString() + q; return pred;}
			public static Predicate ThrottlePathField (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "ThrottlePathField =" + q + val.ToString() + q; return pred;}
			public static Predicate ThrottleAllEvents (bool val){string q=""; Predicate pred = new Predicate(); pred.Text = "ThrottleAllEvents =" + q + val.ToString() + q; return pred;}
			public static Predicate Script (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "Script =" + q + val.ToString() + q; return pred;}
			public static Predicate _CreatedBy (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "_CreatedBy =" + q + val.ToString() + q; return pred;}
			/// <summary>
			/// DateTime.ToString() formats with the current culture, so the predicate text depends
			/// on the running thread's culture.
			/// </summary>
			public static Predicate _CreatedDate (DateTime val){string q="\""; Predicate pred = new Predicate(); pred.Text = "_CreatedDate =" + q + val.ToString() + q; return pred;}
			public static Predicate _ModifiedBy (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "_ModifiedBy =" + q + val.ToString() + q; return pred;}
			public static Predicate _ModifiedDate (DateTime val){string q="\""; Predicate pred = new Predicate(); pred.Text = "_ModifiedDate =" + q + val.ToString() + q; return pred;}
			public static Predicate ID (string val){string q="\""; Predicate pred = new Predicate(); pred.Text = "ID =" + q + val.ToString() + q; return pred;}
		}

		/// <summary>
		/// Static name holders whose strings match the storage keys that the properties below read
		/// and write.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			public Fields(){}
			public static TitleField Title = new TitleField("Title");
			public static EventTypeField EventType = new EventTypeField("EventType");
			public static HandlerTypeField HandlerType = new HandlerTypeField("HandlerType");
			public static PluginField Plugin = new PluginField("Plugin");
			public static HandlerField Handler = new HandlerField("Handler");
			public static PositionField Position = new PositionField("Position");
			public static SystemHandlerIDField SystemHandlerID = new SystemHandlerIDField("SystemHandlerID");
			public static InvokeTypeField InvokeType = new InvokeTypeField("InvokeType");
			public static ThrottlePathFieldField ThrottlePathField = new ThrottlePathFieldField("ThrottlePathField");
			public static ThrottleAllEventsField ThrottleAllEvents = new ThrottleAllEventsField("ThrottleAllEvents");
			public static ScriptField Script = new ScriptField("Script");
			public static FieldConditionsField FieldConditions = new FieldConditionsField("FieldConditions");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		/// <summary>
		/// Each property maps a null or DBNull stored value to a default (an empty string here).
		/// Each setter stores the value and then calls ChangedField, so GetChanges will include
		/// that field.
		/// </summary>
		public string Title
		{
			get
			{
				object obj = storage["Title"];
				if(obj == null || obj == DBNull.Value)
					return "";
			
				return (string) obj;
			}
			set
			{
				storage["Title"] = value;
				ChangedField(@"Title");
			}	
		}
		/// <summary>
		/// Stored as the enum member name and parsed back with Enum.Parse. A missing value reads as
		/// Changed, and a stored name that is not an EventTypes member makes Enum.Parse throw.
		/// </summary>
		public EventTypes EventType
		{
			get
			{
				object obj = storage["EventType"];
				if(obj == null || obj == DBNull.Value)
					return EventTypes.Changed;
			
				return (EventTypes)Enum.Parse(typeof(EventTypes), obj.ToString());
			}
			set
			{
				storage["EventType"] = value.ToString();
				ChangedField(@"EventType");
			}	
		}
		/// <summary>
		/// Stored as the member name like EventType; a missing value reads as DbfScript.
		/// </summary>
		public HandlerTypes HandlerType
		{
			get
			{
				object obj = storage["HandlerType"];
				if(obj == null || obj == DBNull.Value)
					return HandlerTypes.DbfScript;
			
				return (HandlerTypes)Enum.Parse(typeof(HandlerTypes), obj.ToString());
			}
			set
			{
				storage["HandlerType"] = value.ToString();
				ChangedField(@"HandlerType");
			}	
		}
		public string Plugin
		{
			get
			{
				object obj = storage["Plugin"];
				if(obj == null || obj == DBNull.Value)
					return "";
			
				return (string) obj;
			}
			set
			{
				storage["Plugin"] = value;
				ChangedField(@"Plugin");
			}	
		}
		public string Handler
		{
			get
			{
				object obj = storage["Handler"];
				if(obj == null || obj == DBNull.Value)
					return "";
			
				return (string) obj;
			}
			set
			{
				storage["Handler"] = value;
				ChangedField(@"Handler");
			}	
		}
		/// <summary>
		/// A missing value reads as 0; any other stored value must be a boxed double for the
		/// unboxing cast to succeed.
		/// </summary>
		public double Position
		{
			get
			{
				object obj = storage["Position"];
				if(obj == null || obj == DBNull.Value)
					return 0;
			
				return (double) obj;
			}
			set
			{
				storage["Position"] = value;
				ChangedField(@"Position");
			}	
		}
		public string SystemHandlerID
		{
			get
			{
				object obj = storage["SystemHandlerID"];
				if(obj == null || obj == DBNull.Value)
					return "";
			
				return (string) obj;
			}
			set
			{
				storage["SystemHandlerID"] = value;
				ChangedField(@"SystemHandlerID");
			}	
		}
		/// <summary>
		/// Stored as the member name; a missing value reads as Synchronous.
		/// </summary>
		public EventInvokeTypes InvokeType
		{
			get
			{
				object obj = storage["InvokeType"];
				if(obj == null || obj == DBNull.Value)
					return EventInvokeTypes.Synchronous;
			
				return (EventInvokeTypes)Enum.Parse(typeof(EventInvokeTypes), obj.ToString());
			}
			set
			{
				storage["InvokeType"] = value.ToString();
				ChangedField(@"InvokeType");
			}	
		}
		public string ThrottlePathField
		{
			get
			{
				object obj = storage["ThrottlePathField"];
				if(obj == null || obj == DBNull.Value)
					return "";
			
				return (string) obj;
			}
			set
			{
				storage["ThrottlePathField"] = value;
				ChangedField(@"ThrottlePathField");
			}	
		}
		/// <summary>
		/// A missing value reads as false.
		/// </summary>
		public bool ThrottleAllEvents
		{
			get
			{
				object obj = storage["ThrottleAllEvents"];
				if(obj == null || obj == DBNull.Value)
					return false;
			
				return (bool) obj;
			}
			set
			{
				storage["ThrottleAllEvents"] = value;
				ChangedField(@"ThrottleAllEvents");
			}	
		}
		public string Script
		{
			get
			{
				object obj = storage["Script"];
				if(obj == null || obj == DBNull.Value)
					return "";
			
				return (string) obj;
			}
			set
			{
				storage["Script"] = value;
				ChangedField(@"Script");
			}	
		}
		/// <summary>
		/// Each read makes a new sequence wrapper over the stored data without copying it, so edits
		/// through that wrapper change this record's data. Assigning null stores null, which reads
		/// back as null.
		/// </summary>
		public FieldDefinitionEventFieldConditionsSequence FieldConditions
		{
			get
			{
				object obj = storage["FieldConditions"];
				if(obj == null || obj == DBNull.Value)
					return null;
			
				return new FieldDefinitionEventFieldConditionsSequence(obj as IDataSource, false);
			}
			set
			{
				storage["FieldConditions"] = (value == null?null:((ISupportsSaxda) value).ExportData());
				ChangedField(@"FieldConditions");
			}	
		}
		public string _CreatedBy
		{
			get
			{
				object obj = storage["_CreatedBy"];
				if(obj == null || obj == DBNull.Value)
					return "";
			
				return (string) obj;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField(@"_CreatedBy");
			}	
		}
		/// <summary>
		/// A missing value reads as Radeo.Utilities.Utility.NullDate, as does _ModifiedDate below.
		/// </summary>
		public System.DateTime _CreatedDate
		{
			get
			{
				object obj = storage["_CreatedDate"];
				if(obj == null || obj == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
			
				return (System.DateTime) obj;
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField(@"_CreatedDate");
			}	
		}
		public string _ModifiedBy
		{
			get
			{
				object obj = storage["_ModifiedBy"];
				if(obj == null || obj == DBNull.Value)
					return "";
			
				return (string) obj;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField(@"_ModifiedBy");
			}	
		}
		public System.DateTime _ModifiedDate
		{
			get
			{
				object obj = storage["_ModifiedDate"];
				if(obj == null || obj == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
			
				return (System.DateTime) obj;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField(@"_ModifiedDate");
			}	
		}
		public string ID
		{
			get
			{
				object obj = storage["ID"];
				if(obj == null || obj == DBNull.Value)
					return "";
			
				return (string) obj;
			}
			set
			{
				storage["ID"] = value;
				ChangedField(@"ID");
			}	
		}

		void ISupportsSaxda.ImportData(IDataSource data) {ImportData(data);}

	}
}
