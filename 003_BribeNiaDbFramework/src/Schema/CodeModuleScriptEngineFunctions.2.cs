/*
 * Keeps one CodeModuleScriptEngineFunctions record's field values in an XmlInfoSet keyed by field
 * name. It also supplies typed field tokens, predicate builders and a query-request helper for
 * that record shape. Every property setter writes to storage and then calls ChangedField, which
 * marks the record Changed and adds the field name to a Hashtable kept in the same storage under
 * "___ChangedFields". GetChanges later reads that table to build a record holding only the edited
 * values. ImportData records which schema fields were actually present in the source, and
 * IsPresent answers from that record.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using static BribeNia.DbFramework.Schema.Interfaces;
using System.Xml.Serialization;
using System.Xml;

namespace BribeNia.DbFramework.Schema
{
	[ZenriNex.CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="CodeModuleScriptEngineFunctions")]
	public class CodeModuleScriptEngineFunctions :  BaseNode, IProvidesSchema, ISupportsSaxda, ICodeModuleScriptEngineFunctions
	{
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Appends one aggregated field reference by copying the current Fields array into a
			/// list, adding the new entry and writing back a new array; a null Fields starts an
			/// empty list, so two existing references become three.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				List<FieldReference> fields = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference((string) field);
				fr.AggregateType = aggType;
				fields.Add(fr);
				this.Fields = fields.ToArray();
			}
		}
		
		#region Nested types
		[CeliumGenerated]
		public class BaseField
		{
			private string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated]
		public class NameField : BaseField
		{
			public NameField(string name) : base(name)
			{
			}
		}
		[CeliumGenerated]
		public class ScriptField : BaseField
		{
			public ScriptField(string name) : base(name)
			{
			}
		}
		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string name) : base(name)
			{
			}
		}
		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string name) : base(name)
			{
			}
		}
		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string name) : base(name)
			{
			}
		}
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string name) : base(name)
			{
			}
		}
		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string name) : base(name)
			{
			}
		}
		
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}
		[CeliumGenerated]
		public class Pred
		{
			public static Predicate Name(string val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Name =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			
			public static Predicate Script(string val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Script =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			
			public static Predicate _CreatedBy(string val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			
			/// <summary>
			/// The DateTime is rendered with its default ToString(), so the text follows the
			/// current culture's date format.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			
			public static Predicate _ModifiedBy(string val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			
			public static Predicate _ModifiedDate(DateTime val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			
			public static Predicate ID(string val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
		}
		[CeliumGenerated]
		public class Fields
		{
			#region fields
			public static NameField Name = new NameField("Name");
			public static ScriptField Script = new ScriptField("Script");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
			#endregion
		}
		
		#endregion
		
		#region Private members
		/// <summary>
		/// Storage key under which ChangedField keeps the Hashtable of edited field names; it is
		/// also passed to XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;
		private IQueryEngineHost host;
		/// <summary>
		/// Names of the fields found in imported data; only ImportData fills it, so values assigned
		/// through setters are not recorded here.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		#endregion
		
		#region Constructors
		/// <summary>
		/// Storage must exist before Schema and SchemaElementName are assigned, because both
		/// properties forward to storage.
		/// </summary>
		public CodeModuleScriptEngineFunctions(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "CodeModuleScriptEngineFunctions";
			App = app;
		}
	
		public CodeModuleScriptEngineFunctions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
	
		/// <summary>
		/// Unlike the other constructors, this one does not allocate storage itself.
		/// </summary>
		public CodeModuleScriptEngineFunctions ()
		{
		}
	
		public CodeModuleScriptEngineFunctions (IDataSource source) : this(source, true)
		{
		}
	
		/// <summary>
		/// Schema and element name are read from the source after the import, overwriting whatever
		/// the import left in storage.
		/// </summary>
		public CodeModuleScriptEngineFunctions (IDataSource source, bool copy )
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		#endregion
		
		#region Support code for saving changes
		/// <summary>
		/// Returns a new record with ChangesOnly set; it stays empty when the status is Unchanged
		/// or no changed-field table exists, and otherwise receives a copy of each changed field's
		/// current value, so editing Name alone yields a record holding only Name.
		/// </summary>
		public CodeModuleScriptEngineFunctions GetChanges()
		{
			CodeModuleScriptEngineFunctions retVal = new CodeModuleScriptEngineFunctions(this.Schema, this.Schema.FindElement(SchemaElementName));
			retVal.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
			{
				return retVal;
			}
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable fields = (Hashtable) storage[ChangedFieldsID];
				foreach (string field in fields.Keys)
				{
					retVal.storage[field] = storage[field];
				}
				return retVal;
			}
			return retVal;
		}
	
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// A record whose storage has no status entry reports Unchanged.
				return storage.Contains("___ChangeStatus") ? (ZenriNex.ChangeStatus) storage["___ChangeStatus"] : ZenriNex.ChangeStatus.Unchanged;
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		#endregion
		#region Support code for paritally filled data
		/// <summary>
		/// Reports whether the field was present in the data passed to ImportData, which differs
		/// from a getter returning "" or Utility.NullDate.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}
		
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		#endregion
		#region App.GetCTE, GetFieldDef 
		/// <summary>
		/// Both helpers look up the schema by its fixed namespace on every call.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("CodeModuleScriptEngineFunctions");
		}
		
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("CodeModuleScriptEngineFunctions").FindField(fieldName);
		}
		#endregion
		#region ISupportsSaxda members
		/// <summary>
		/// With copyData the node is imported into a fresh XmlInfoSet under this record's schema;
		/// without it the source object itself becomes storage, so edits show up in both places and
		/// the source must be an XmlInfoSet.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
			{
				throw new InvalidCastException();
			}
			if (copyData)
			{
				XmlInfoSet info = new XmlInfoSet();
				info.Schema = this.Schema;
				info.SchemaElementName = SchemaElementName;
				info.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = info;
			}
			else
			{
				storage = (XmlInfoSet) data;
			}
			// A field counts as present only if the source returns non-null child data for it;
			// fields missing from the source stay absent.
			foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name)!= null)
		        {
		            initializedFields[field.Name] = true;
		        }
			}
		}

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
		
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
			// The changed-field table is created on first use, whether the slot reads as null or
			// DBNull.
			if((storage[ChangedFieldsID] == DBNull.Value) || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		#endregion
		
		public CodeModuleScriptEngineFunctionsTypeServices Services(IApplicationRepository app)
		{
			return new CodeModuleScriptEngineFunctionsTypeServices(app.Host);
		}
		#region Exposed Properties
		#region Name
		public string Name
		{
			get
			{
				object val = storage["Name"];
				// Missing or DBNull values read as an empty string; the date properties read them
				// as Utility.NullDate.
				return ((val == null) || (val == DBNull.Value)) ? "" : (string)val;
			}
			set
			{
				storage["Name"] = value;
				ChangedField("Name");
			}
		}
		#endregion
		
		#region Script
		public string Script
		{
			get
			{
				object val = storage["Script"];
				return ((val == null) || (val == DBNull.Value)) ? "" : (string)val;
			}
			set
			{
				storage["Script"] = value;
				ChangedField("Script");
			}
		}
		#endregion
		
		#region _CreatedBy
		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				return ((val == null) || (val == DBNull.Value)) ? "" : (string)val;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		#endregion
		
		#region _CreatedDate
		public DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"];
				return ((val == null) || (val == DBNull.Value)) ? Utility.NullDate : (DateTime)val;
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		#endregion
		
		#region _ModifiedBy
		public string _ModifiedBy
		{
			get
			{
				object val = storage["_ModifiedBy"];
				return ((val == null) || (val == DBNull.Value)) ? "" : (string)val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		#endregion
		
		#region _ModifiedDate
		public DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"];
				return ((val == null) || (val == DBNull.Value)) ? Utility.NullDate : (DateTime)val;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		#endregion
		
		#region ID
		public string ID
		{
			get
			{
				object val = storage["ID"];
				return ((val == null) || (val == DBNull.Value)) ? "" : (string)val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		#endregion
		#endregion
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
	}
}
