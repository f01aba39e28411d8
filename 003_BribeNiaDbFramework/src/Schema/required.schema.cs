/*
 * Holds one publish-config record in an XmlInfoSet and keeps its change tracking inside that same
 * storage. Each property setter writes its value and then calls ChangedField. ChangedField stamps
 * the record Changed and adds the field name to a table kept under a reserved key, and GetChanges
 * reads that table to copy only the edited fields into a fresh record. ImportData either copies or
 * adopts a source node and notes which schema fields held data, which IsPresent then reports. The
 * nested field classes, Fields and Pred supply field names and query text.
 */
using System;
using System.Collections;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using System.Collections.Generic;
namespace BribeNia.DbFramework.Schema
{
	#region ActionInputTypesPublishConfig BaseType

	[ZenriNex.CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ActionInputTypesPublishConfig")]
	public class ActionInputTypesPublishConfig : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IActionInputTypesPublishConfig
	{
		/// <summary>
		/// Reserved storage key for a Hashtable of field names edited since load, kept in storage
		/// alongside the field values themselves.
		/// </summary>
		private const string ChangedFieldsID="___ChangedFields";
		public bool ChangesOnly;
		
		private ZenriNex.IQueryEngineHost host;

		/// <summary>
		/// Names of fields that held data when imported; property setters never add to it, so
		/// IsPresent stays false for a field only set in code.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new Hashtable();

		#region Constructors

		public ActionInputTypesPublishConfig(ZenriNex.IApplicationRepository app)
		{
			storage = new ZenriNex.XmlInfoSet();
			host=app.Host;
			this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName="ActionInputTypesPublishConfig";
			this.App = app;
		}

		public ActionInputTypesPublishConfig(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			this.Schema=schema;
			this.SchemaElementName=ctype.Name;
		}
		public ActionInputTypesPublishConfig() {}

		public ActionInputTypesPublishConfig(ZenriNex.IDataSource source) : this(source, true) { }
		public ActionInputTypesPublishConfig(ZenriNex.IDataSource source, bool copy)
		{
			// Storage is made first because ImportData reads Schema and SchemaElementName from it;
			// the source's own schema is applied only after the import.
			storage = new ZenriNex.XmlInfoSet();
			this.ImportData(source,copy);
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}

		#endregion

		

		public ActionInputTypesPublishConfig GetChanges()
		{
			// The result shares this record's schema and element but starts empty, and an
			// Unchanged record yields just that empty item.
			ActionInputTypesPublishConfig item = new ActionInputTypesPublishConfig(this.Schema,this.Schema.FindElement(this.SchemaElementName));
			item.ChangesOnly=true;

			if(this.ChangeStatus==ChangeStatus.Unchanged)
			{				
				return item;
			}

			if(storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
				
				// Example: after setting Server and then Patch, the table holds those two names
				// and only their values are copied; the status entry and the table itself are not
				// copied.
				foreach(string fieldName in changedFields.Keys)
					item.storage[fieldName]=this.storage[fieldName];
				return item;
			}
			else
				return item;
}

		/// <summary>
		/// Kept under its own storage key so it travels with the data; a record whose status was
		/// never set reads as Unchanged.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get 
			{
				if(storage.Contains("___ChangeStatus"))
					return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
				return  ZenriNex.ChangeStatus.Unchanged;
			}
			set 
			{ 
				storage["___ChangeStatus"]=value;
			}
		}

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		#region Schema Methods
		static public ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return  app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesPublishConfig");
		}

		static public ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesPublishConfig").FindField(fieldName);
		}
		#endregion

		#region SDS Interface implementation
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)		
		{
			// Only single nodes are accepted; a sequence or any other source throws
			// InvalidCastException.
			if(!(data is ZenriNex.IDataSourceNode))
				throw new InvalidCastException();

			if(copyData)
			{
				// The copy takes this object's current Schema and element name, and its import is
				// given the changed-fields key along with the node.
				ZenriNex.XmlInfoSet newStorage = new ZenriNex.XmlInfoSet();
				newStorage.Schema=Schema;
				newStorage.SchemaElementName=SchemaElementName;
				
				newStorage.ImportData((ZenriNex.IDataSourceNode)data,ChangedFieldsID); 

				storage = newStorage;
			}
			else
			{
				// Without copying, the source object itself becomes storage, so later setters
				// write into it; a node that is not an XmlInfoSet fails this cast.
				storage = (ZenriNex.XmlInfoSet)data;
			}

			// Walks every field the source's schema declares for its element and marks those with
			// child data; marks are only added, so a second import keeps the earlier ones.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if(data.GetChildData(field.Name) != null)
					this.initializedFields[field.Name]=true;
			}

		}

		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}

		public override ZenriNex.Schema Schema
		{
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return storage.SchemaElementName;}
			set { storage.SchemaElementName = value;  }
		}
		#endregion

		#region IServicedType Members

		public override void ChangedField(String fieldName)
		{
			ChangeStatus = ChangeStatus.Changed;

			// The table is created on the first edit, and a null or DBNull entry counts as absent.
			if(storage[ActionInputTypesPublishConfig.ChangedFieldsID] == DBNull.Value || storage[ActionInputTypesPublishConfig.ChangedFieldsID] == null)
				storage[ActionInputTypesPublishConfig.ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)this.storage[ActionInputTypesPublishConfig.ChangedFieldsID];
			// Setting the same field twice leaves a single entry, because the name is the key.
			changedFields[fieldName]=true;
		}

				/// <summary>
				/// Builds a new services object from the given application's host on each call.
				/// </summary>
				public ActionInputTypesPublishConfigTypeServices Services(IApplicationRepository app)
		{
			return new ActionInputTypesPublishConfigTypeServices(app.Host);
		}

		#endregion

				#region Element Field Properties
		public string Changes
		{
			get 
			{
				// A missing or DBNull value reads as an empty string; the other properties fall
				// back to false, 0 or Utility.NullDate in the same way.
				Object value = this.storage["Changes"];

				if(value == null || value == System.DBNull.Value )
					return "";

				return (string) value; }
			// Every setter stores first and then records the change, even when the new value
			// equals the old one.
			set { this.storage["Changes"] = value; ChangedField("Changes"); }
		}
		[ZenriNex.CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, AggregateType aggType)
			{ 
				// Copies the current Fields array, or starts empty if it is null, appends the new
				// reference and writes back a new array; adding the same field twice keeps both
				// entries.
				List<FieldReference> newFields=(this.Fields==null ? new List<FieldReference>() : new List<FieldReference>(this.Fields));
				
				FieldReference newField=new FieldReference((string)field);
				newField.AggregateType=aggType;

				newFields.Add(newField);
				this.Fields = newFields.ToArray();
			}
		}

		[ZenriNex.CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField(string field) { this.field = field; }
			/// <summary>
			/// Lets a field object be passed wherever a field name string is expected, as in
			/// IsPresent and QueryRequest.AddField.
			/// </summary>
			public static implicit operator String( BaseField bf) { return bf.field; }
		}

		[ZenriNex.CeliumGenerated]
		public class ChangesField : BaseField
		{
			public ChangesField(string a) : base(a)	{	}
		}

		public string ToDoItem
		{
			get 
			{
				Object value = this.storage["ToDoItem"];

				if(value == null || value == System.DBNull.Value )
					return "";

				return (string) value; }
			set { this.storage["ToDoItem"] = value; ChangedField("ToDoItem"); }
		}
		[ZenriNex.CeliumGenerated]
		public class ToDoItemField : BaseField
		{
			public ToDoItemField(string a) : base(a) { }
		}

		public DateTime ReleaseDate
		{
			get 
			{
				Object value = this.storage["ReleaseDate"];

				if(value == null || value == System.DBNull.Value )
					return Utility.NullDate;

				return (DateTime) value; }
			set { this.storage["ReleaseDate"] = value; ChangedField("ReleaseDate"); }
		}
		[ZenriNex.CeliumGenerated]
		public class ReleaseDateField : BaseField
		{
			public ReleaseDateField(string a) : base(a) { }
		}

		public string Server
		{
			get 
			{
				Object value = this.storage["Server"];

				if(value == null || value == System.DBNull.Value )
					return "";

				return (string) value; }
			set { this.storage["Server"] = value; ChangedField("Server"); }
		}
		[ZenriNex.CeliumGenerated]
		public class ServerField : BaseField
		{
			public ServerField(string a) : base(a) { }
		}

		public bool Patch
		{
			get 
			{
				Object value = this.storage["Patch"];

				if(value == null || value == System.DBNull.Value )
					return false;

				return (bool) value; }
			set { this.storage["Patch"] = value; ChangedField("Patch"); }
		}
		[ZenriNex.CeliumGenerated]
		public class PatchField : BaseField
		{
			public PatchField(string a) : base(a) { }
		}

		public double Delay
		{
			get 
			{
				Object value = this.storage["Delay"];

				if(value == null || value == System.DBNull.Value )
					return 0;

				return (double) value; }
			set { this.storage["Delay"] = value; ChangedField("Delay"); }
		}
		[ZenriNex.CeliumGenerated]
		public class DelayField : BaseField
		{
			public DelayField(string a) : base(a) { }
		}

		public string _CreatedBy
		{
			get 
			{
				Object value = this.storage["_CreatedBy"];

				if(value == null || value == System.DBNull.Value )
					return "";

				return (string) value; }
			set { this.storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); }
		}
		[ZenriNex.CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) { }
		}

		public DateTime _CreatedDate
		{
			get 
			{
				Object value = this.storage["_CreatedDate"];

				if(value == null || value == System.DBNull.Value )
					return Utility.NullDate;

				return (DateTime) value; }
			set { this.storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); }
		}
		[ZenriNex.CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) { }
		}

		public string _ModifiedBy
		{
			get 
			{
				Object value = this.storage["_ModifiedBy"];

				if(value == null || value == System.DBNull.Value )
					return "";

				return (string) value; }
			set { this.storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); }
		}
		[ZenriNex.CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) { }
		}

		public DateTime _ModifiedDate
		{
			get 
			{
				Object value = this.storage["_ModifiedDate"];

				if(value == null || value == System.DBNull.Value )
					return Utility.NullDate;

				return (DateTime) value; }
			set { this.storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); }
		}
		[ZenriNex.CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) { }
		}

		public string ID
		{
			get 
			{
				Object value = this.storage["ID"];

				if(value == null || value == System.DBNull.Value )
					return "";

				return (string) value; }
			set { this.storage["ID"] = value; ChangedField("ID"); }
		}
		[ZenriNex.CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) { }
		}


		#endregion
		#region Predicate

		//Predicate
		[ZenriNex.CeliumGenerated]
		public class Predicate 
		{ 
			public String Text;
		}
		//Predicate name
		[ZenriNex.CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Builds text of the form Name ="value"; for example, Pred.Server("abc") gives Server
			/// ="abc".
			/// </summary>
			public static Predicate Changes(String val)
			{
				String quote="\"";
				Predicate pred=new Predicate();
				pred.Text="Changes =" + quote + val.ToString() + quote;
				return pred;
			}

			public static Predicate ToDoItem(String val)
			{
				String quote="\"";
				Predicate pred=new Predicate();
				pred.Text="ToDoItem =" + quote + val.ToString() + quote;
				return pred;
			}

			public static Predicate ReleaseDate(DateTime val)
			{
				// DateTime values use ToString() with no format, so the text follows the current
				// culture's default date format.
				String quote="\"";
				Predicate pred=new Predicate();
				pred.Text="ReleaseDate =" + quote + val.ToString() + quote;
				return pred;
			}

			public static Predicate Server(String val)
			{
				String quote="\"";
				Predicate pred=new Predicate();
				pred.Text="Server =" + quote + val.ToString() + quote;
				return pred;
			}

			public static Predicate Patch(Boolean val)
			{
				// Boolean and Double values go unquoted; for example, Pred.Patch(true) gives Patch
				// =True and Pred.Delay(2) gives Delay =2.
				String quote="";
				Predicate pred=new Predicate();
				pred.Text="Patch =" + quote + val.ToString() + quote;
				return pred;
			}

			public static Predicate Delay(Double val)
			{
				String quote="";
				Predicate pred=new Predicate();
				pred.Text="Delay =" + quote + val.ToString() + quote;
				return pred;
			}

			public static Predicate _CreatedBy(String val)
			{
				String quote="\"";
				Predicate pred=new Predicate();
				pred.Text="_CreatedBy =" + quote + val.ToString() + quote;
				return pred;
			}

			public static Predicate _CreatedDate(DateTime val)
			{
				String quote="\"";
				Predicate pred=new Predicate();
				pred.Text="_CreatedDate =" + quote + val.ToString() + quote;
				return pred;
			}

			public static Predicate _ModifiedBy(String val)
			{
				String quote="\"";
				Predicate pred=new Predicate();
				pred.Text="_ModifiedBy =" + quote + val.ToString() + quote;
				return pred;
			}

			public static Predicate _ModifiedDate(DateTime val)
			{
				String quote="\"";
				Predicate pred=new Predicate();
				pred.Text="_ModifiedDate =" + quote + val.ToString() + quote;
				return pred;
			}

			public static Predicate ID(String val)
			{
				String quote="\"";
				Predicate pred=new Predicate();
				pred.Text="ID =" + quote + val.ToString() + quote;
				return pred;
			}
		}
		//Predicate Field
		[ZenriNex.CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// One shared instance per property, each holding the same storage key its property
			/// uses, for passing to IsPresent or QueryRequest.AddField.
			/// </summary>
			public static ChangesField Changes = new ChangesField("Changes"); 
			public static ToDoItemField ToDoItem = new ToDoItemField("ToDoItem"); 
			public static ReleaseDateField ReleaseDate = new ReleaseDateField("ReleaseDate"); 
			public static ServerField Server = new ServerField("Server"); 
			public static PatchField Patch = new PatchField("Patch"); 
			public static DelayField Delay = new DelayField("Delay"); 
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy"); 
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate"); 
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy"); 
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate"); 
			public static IDField ID = new IDField("ID"); 
		}
	#endregion

	}
	#endregion

}
