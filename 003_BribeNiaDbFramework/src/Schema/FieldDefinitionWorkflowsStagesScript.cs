/*
 * A typed record over an XmlInfoSet storage that exposes six fields (Script, the created and
 * modified stamps, and ID) as properties. Each setter writes storage and then calls ChangedField,
 * which marks the record Changed and adds the field name to a hashtable kept inside storage.
 * GetChanges copies only the named fields into a new record. ImportData copies or adopts a node
 * and notes which schema fields the source held, for IsPresent. The nested types give field-name
 * tokens, equality predicate text and query field lists.
 */
using System;
using System.Collections;
using ZenriNex;
using System.Xml.Serialization;
using System.Collections.Generic;
using Radeo.Utilities;
namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionWorkflowsStagesScript")]
	public class FieldDefinitionWorkflowsStagesScript  : BaseNode, IProvidesSchema, ISupportsSaxda, 	Interfaces.IFieldDefinitionWorkflowsStagesScript

	{
		/// <summary>
		/// Storage key of the changed-field hashtable; it is also passed to XmlInfoSet.ImportData
		/// when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Both lookups search the schema by namespace id on every call; nothing is cached.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflowsStagesScript");
		}
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflowsStagesScript").FindField(fieldName);
		}
        public FieldDefinitionWorkflowsStagesScriptTypeServices Services(IApplicationRepository app)
        {
            return new  FieldDefinitionWorkflowsStagesScriptTypeServices(app.Host);
        }
		public bool ChangesOnly;
		private IQueryEngineHost host;
		public FieldDefinitionWorkflowsStagesScript(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionWorkflowsStagesScript";
            App = app;
		}
		/// <summary>
		/// GetChanges uses this constructor; it sets neither host nor App.
		/// </summary>
		public FieldDefinitionWorkflowsStagesScript(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Creates no storage or schema of its own; they come only from the base class or a later
		/// ImportData.
		/// </summary>
		public FieldDefinitionWorkflowsStagesScript()
		{
		}

		/// <summary>
		/// Filled only by ImportData; property setters never add to it, so IsPresent reports fields
		/// found in imported data, not fields set later.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		public FieldDefinitionWorkflowsStagesScript(IDataSource source) : this(source, true)
		{
		}
	
		/// <summary>
		/// ImportData runs before the schema is set, so a copy takes Schema from the new empty
		/// storage; the source's schema and element name are applied afterwards. The source must
		/// implement IProvidesSchema, or the casts throw.
		/// </summary>
		public FieldDefinitionWorkflowsStagesScript(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns an empty ChangesOnly record when the status is None or no changed-field table
		/// exists. Otherwise each named field is copied; for example, after only Script was set,
		/// the result holds just Script.
		/// </summary>
		public FieldDefinitionWorkflowsStagesScript  GetChanges()
		{
			FieldDefinitionWorkflowsStagesScript newData = new FieldDefinitionWorkflowsStagesScript(Schema, Schema.FindElement(SchemaElementName));
			newData.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.None) return newData;
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach(string s in changedFields.Keys)
				{
					newData.storage[s] = storage[s];
				}
				return newData ;
			}
			return newData ;
		}
		/// <summary>
		/// Kept in storage under its own key; when the key is absent the status reads None.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
				{if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.None; else return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];}
			set
				{storage["___ChangeStatus"] = value ;}
		}
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		[CeliumGenerated]
		public class BaseField
		{
			string @field;
			public BaseField(string fld)
			{
				@field = fld;
			}

			public static implicit operator string(BaseField bf)
			{
				return bf.@field;
			}
		}
		
		public bool IsPresent(BaseField field)
		{
			return IsPresent(((string)field));
		}
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		[CeliumGenerated]
		public class Fields
		{
			public Fields()
			{
				
			}

			/// <summary>
			/// Each token's name matches the storage key its property uses.
			/// </summary>
			public static ScriptField  Script = new ScriptField ("Script");
			public static _CreatedByField  _CreatedBy = new _CreatedByField ("_CreatedBy");
			public static _CreatedDateField  _CreatedDate = new _CreatedDateField ("_CreatedDate");
			public static _ModifiedByField  _ModifiedBy = new _ModifiedByField ("_ModifiedBy");
			public static _ModifiedDateField  _ModifiedDate = new _ModifiedDateField ("_ModifiedDate");
			public static IDField  ID = new IDField ("ID");
		}
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
			public Predicate()
			{
			}
		}
		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Each method builds text in the form Name ="value"; for example, ID("42") gives ID
			/// ="42". The value is inserted as is, and a null string throws on ToString; DateTime
			/// values use ToString() and so the current culture.
			/// </summary>
			public static Predicate Script(string val)
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "Script =" + q+ val.ToString()+ q;
				return p;
			}
			public static Predicate _CreatedBy(string val)
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + q+ val.ToString()+ q;
				return p;
			}
			public static Predicate _CreatedDate(DateTime val)
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + q+ val.ToString()+ q;
				return p;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + q+ val.ToString()+ q;
				return p;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + q+ val.ToString()+ q;
				return p;
			}
			public static Predicate ID(string val)
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + q+ val.ToString()+ q;
				return p;
			}
		}
		[CeliumGenerated]
		public class ScriptField  : BaseField
		{
			public ScriptField (string val) : base(val) {}
		}
		[CeliumGenerated]
		public class _CreatedByField  : BaseField
		{
			public _CreatedByField (string val) : base(val) {}
		}
		[CeliumGenerated]
		public class _CreatedDateField  : BaseField
		{
			public _CreatedDateField (string val) : base(val) {}
		}
		[CeliumGenerated]
		public class _ModifiedByField  : BaseField
		{
			public _ModifiedByField (string val) : base(val) {}
		}
		[CeliumGenerated]
		public class _ModifiedDateField  : BaseField
		{
			public _ModifiedDateField (string val) : base(val) {}
		}
		[CeliumGenerated]
		public class IDField  : BaseField
		{
			public IDField (string val) : base(val) {}
		}
		[CeliumGenerated]
		public class QueryRequest  : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the existing Fields array, or starts empty when it is null, appends the new
			/// reference and writes back a new array; two existing references become three, with
			/// the new one last.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				List<FieldReference> fldList = this.Fields == null ? new List<FieldReference>():new List<FieldReference>(this.Fields);
				FieldReference next = new FieldReference((string)field);
				next.AggregateType = aggType;
				fldList.Add(next);
				this.Fields = fldList.ToArray();
			}
		}

		/// <summary>
		/// Only nodes are accepted. A copy takes this record's current schema and element name
		/// before importing.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
				throw new System.InvalidCastException();
			if (copyData)
			{
				XmlInfoSet newInfo = new XmlInfoSet();
				newInfo.Schema = Schema;
				newInfo.SchemaElementName = SchemaElementName;
				newInfo.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newInfo;
			}
			else
				storage = (XmlInfoSet)data;
			// Presence is judged against the source's schema element, not this record's; a field
			// counts when GetChildData returns non-null. Names are added and never removed here,
			// so a second import keeps names from the first.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData((string)field.Name) != null) initializedFields[field.Name] = true;
			}
		}
		public override ZenriNex.Schema Schema
		{
			get
				{return storage.Schema;}
			set
				{storage.Schema = value;}
		}
		public override string SchemaElementName
		{
			get
				{return storage.SchemaElementName;}
			set
				{storage.SchemaElementName = value;}
		}
		/// <summary>
		/// The table is created lazily when its key holds null or DBNull; marking the same field
		/// twice just sets it to true again.
		/// </summary>
		public override void ChangedField (string fieldName)
		{
			ChangeStatus = ChangeStatus.Changed;
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		public string Script
		{
			// Null or DBNull reads as an empty string; any other value is cast to string.
			get
			{ 
				object data = storage["Script"];
				if (data == null || data == System.DBNull.Value)
					return "";
				else
					return (string)storage["Script"];
			}
			set
			{ 
				storage["Script"] = value;
				ChangedField("Script");
			}
		}
		public string _CreatedBy
		{
			get
			{ 
				object data = storage["_CreatedBy"];
				if (data == null || data == System.DBNull.Value)
					return "";
				else
					return (string)storage["_CreatedBy"];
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
				// Null or DBNull reads as Utility.NullDate instead of throwing on the DateTime
				// cast.
				object data = storage["_CreatedDate"];
				if (data == null || data == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				else
					return (DateTime)storage["_CreatedDate"];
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
				object data = storage["_ModifiedBy"];
				if (data == null || data == System.DBNull.Value)
					return "";
				else
					return (string)storage["_ModifiedBy"];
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
				object data = storage["_ModifiedDate"];
				if (data == null || data == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				else
					return (DateTime)storage["_ModifiedDate"];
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
				object data = storage["ID"];
				if (data == null || data == System.DBNull.Value)
					return "";
				else
					return (string)storage["ID"];
			}
			set
			{ 
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		/// <summary>
		/// Calls the base one-argument ImportData rather than the copying override above.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

	}
}
