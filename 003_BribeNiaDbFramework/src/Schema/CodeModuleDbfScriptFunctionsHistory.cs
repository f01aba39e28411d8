/*
 * Wraps one script-function history record as a schema-described node whose field values, change
 * status and changed-field set all live in one XmlInfoSet storage object. Constructors bind a
 * schema through the application host, a given schema and type, or a source node. Schema and
 * SchemaElementName read and write that storage, so it must exist first. Property setters go
 * through ChangedField, which marks the record Updated and records the field name; GetChanges
 * later copies only those fields into a fresh record.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using System.Xml.Serialization;
	using ZenriNex;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;

	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "CodeModuleDbfScriptFunctionsHistory")]
	public partial class CodeModuleDbfScriptFunctionsHistory: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.ICodeModuleDbfScriptFunctionsHistory
	{

		/// <summary>
		/// Storage key under which ChangedField keeps a Hashtable of modified field names, stored
		/// beside the record's own values.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// GetChanges sets this on the copy it returns, to mark a record that carries modified
		/// fields alone.
		/// </summary>
		public bool ChangesOnly = false;

		private IQueryEngineHost host;
		/// <summary>
		/// Field names that had non-null child data at import; property setters never add to it, so
		/// IsPresent ignores later assignments.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		public CodeModuleDbfScriptFunctionsHistory(IApplicationRepository app)
			:
			base()
		{
			// Storage must exist before Schema is assigned, since that property writes through to
			// it.
			this.storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "CodeModuleDbfScriptFunctionsHistory";
			base.App = app;
		}

		public CodeModuleDbfScriptFunctionsHistory(Schema schema, Schema.ComplexType ctype)
			:
			base()
		{
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public CodeModuleDbfScriptFunctionsHistory()
			:
			base()
		{}

		public CodeModuleDbfScriptFunctionsHistory(IDataSource source)
			:
			this(source, true)
		{}

		public CodeModuleDbfScriptFunctionsHistory(IDataSource source, bool copy)
			:
			base()
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			// Schema and element name are set after ImportData because the import replaces
			// storage, which holds them.
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		public CodeModuleDbfScriptFunctionsHistory GetChanges()
		{
			// The copy has this record's schema and element but empty storage, so its own
			// ChangeStatus reads None.
			CodeModuleDbfScriptFunctionsHistory newSource = new CodeModuleDbfScriptFunctionsHistory(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			newSource.ChangesOnly = true;

			if (this.ChangeStatus == ChangeStatus.None)
				return newSource;
			if (this.storage.Contains(ChangedFieldsID))
			{
				Hashtable fields = (Hashtable)(object)this.storage[ChangedFieldsID];
				// Example: after setting Script and ID, the table holds those two names and only
				// their values are copied.
				foreach (string name in fields.Keys)
					newSource.storage[name] = this.storage[name];
				return newSource;
			}
			else
				return newSource;
		}

		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!this.storage.Contains("___ChangeStatus"))
					return ChangeStatus.None;
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData ();
		}

		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return this.initializedFields.Contains(fieldName);
		}

		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("CodeModuleDbfScriptFunctionsHistory");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("CodeModuleDbfScriptFunctionsHistory").FindField(fieldName);
		}

		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			if (copyData)
			{
				// Copying builds fresh storage with this record's current schema and element name;
				// without copy, the source object itself becomes storage and must be an
				// XmlInfoSet.
				XmlInfoSet local = new XmlInfoSet();
				local.Schema = this.Schema;
				local.SchemaElementName = this.SchemaElementName;
				local.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = local;
			}
			else
				storage = (XmlInfoSet)(object)data;
			// Fields are looked up in the source's own schema element, and each one with non-null
			// child data is marked present.
			foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
				if (data.GetChildData(field.Name) != null)
					initializedFields[field.Name] = true;
		}

		public override Schema Schema
		{
			get
			{
				return this.storage.Schema;
			}
			set
			{
				this.storage.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return this.storage.SchemaElementName;
			}
			set
			{
				this.storage.SchemaElementName = value;
			}
		}

		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ChangeStatus.Updated;
			// The table is created on the first change; changing the same field again leaves a
			// single entry.
			if (this.storage[ChangedFieldsID] == null || this.storage[ChangedFieldsID] == DBNull.Value)
				this.storage[ChangedFieldsID] = new Hashtable();
			Hashtable changed = (Hashtable)(object)this.storage[ChangedFieldsID];
			changed[fieldName] = true;
		}

		public CodeModuleDbfScriptFunctionsHistoryTypeServices Services(IApplicationRepository app)
		{
			return new CodeModuleDbfScriptFunctionsHistoryTypeServices(app.Host);
		}

		public string Script
		{
			get
			{
				// Missing or DBNull values read as an empty string here, and as Utility.NullDate
				// in the date properties.
				object val = storage["Script"];
				if (val == null || val == DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				// Every assignment, even of an equal value, marks the record Updated.
				storage["Script"] = value;
				ChangedField("Script");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if (val == null || val == DBNull.Value)
					return "";
				return (string)val;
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
				object val = storage["_CreatedDate"];
				if (val == null || val == DBNull.Value)
					return Utility.NullDate;
				return (DateTime)val;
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
				object val = storage["_ModifiedBy"];
				if (val == null || val == DBNull.Value)
					return "";
				return (string)val;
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
				object val = storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value)
					return Utility.NullDate;
				return (DateTime)val;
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
				object val = storage["ID"];
				if (val == null || val == DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
	}
}
