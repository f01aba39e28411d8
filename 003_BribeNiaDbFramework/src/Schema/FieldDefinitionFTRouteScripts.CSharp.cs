/*
 * Wraps one scripts record, held in an XmlInfoSet, with typed properties, change tracking and
 * helpers for building queries. Each property setter writes into the storage and then calls
 * ChangedField. ChangedField sets the status to Modify and records the field name in a hidden
 * table, also kept in storage. GetChanges reads that table to copy only the edited fields into a
 * new instance. ImportData either copies or adopts a data node, and records which schema fields
 * arrived with data so IsPresent can report them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using static BribeNia.DbFramework.Schema.Interfaces;
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFTRouteScripts")]
	public class FieldDefinitionFTRouteScripts : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionFTRouteScripts
	{

		/// <summary>
		/// Storage key for the hidden table of edited field names; ChangedField fills it and
		/// GetChanges reads it.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;
		IQueryEngineHost host = null;
		/// <summary>
		/// Holds the names of fields that ImportData found data for. Property setters never add to
		/// it, so IsPresent reports only imported fields.
		/// </summary>
		Hashtable initializedFields = new Hashtable();

		/// <summary>
		/// Looks up the schema through the application's host, using the fixed namespace id, and
		/// binds this record to the FieldDefinitionFTRouteScripts element.
		/// </summary>
		public FieldDefinitionFTRouteScripts(IApplicationRepository app)
		{
			this.storage = new XmlInfoSet();
			this.host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFTRouteScripts";
			this.App = app;
		}

		/// <summary>
		/// Sets neither host nor App, so code that needs them must use the repository constructor.
		/// </summary>
		public FieldDefinitionFTRouteScripts(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public FieldDefinitionFTRouteScripts() : base() {}

		public FieldDefinitionFTRouteScripts(IDataSource source) : this(source, true) { }

		/// <summary>
		/// Schema and element name are assigned after ImportData so they land on whichever storage
		/// ImportData installed.
		/// </summary>
		public FieldDefinitionFTRouteScripts(IDataSource source, bool copy)
		{
			this.storage = new XmlInfoSet();
			this.ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Builds an empty instance of the same schema element marked ChangesOnly. It then copies
		/// only the values whose names ChangedField recorded. A record with status NoChange, or
		/// with no recorded names, yields that empty instance. The status itself is not copied.
		/// </summary>
		public FieldDefinitionFTRouteScripts GetChanges()
		{
			FieldDefinitionFTRouteScripts retVal = new FieldDefinitionFTRouteScripts(this.Schema, Schema.FindElement(SchemaElementName));
			retVal.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.NoChange)
			{
				return retVal;
			}
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach (string key in changedFields.Keys)
				{
					retVal.storage[key] = storage[key];
				}
				return retVal;
			}
			return retVal;
		}
		public ChangeStatus ChangeStatus
		{
			get
			{
				// A missing status key reads as NoChange, so freshly built records count as
				// unchanged.
				return (!storage.Contains("___ChangeStatus")? ChangeStatus.NoChange : (ChangeStatus)storage["___ChangeStatus"]);
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		public bool IsPresent(BaseField field)
		{
			// Uses BaseField's implicit string conversion, so a null field throws
			// NullReferenceException.
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		public static	ZenriNex.Schema.ComplexType	GetCType	(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFTRouteScripts");
		}
		public static	ZenriNex.Schema.ElementField	GetFieldDef	(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFTRouteScripts").FindField(fieldName);
		}

		/// <summary>
		/// Non-node input throws InvalidCastException. With copyData, a fresh XmlInfoSet under this
		/// object's schema imports the node. Otherwise the node is cast to XmlInfoSet and shared,
		/// so later edits reach the caller's data. Either way, every field of the source's schema
		/// element that has non-null child data is marked present.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
			{
				throw new InvalidCastException();
			}
			if (copyData)
			{
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}
			foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
				{
					initializedFields[field.Name] = true;
				}
			}
		}

		[CeliumGenerated]	public class QueryRequest : QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Copies the existing array, or starts empty when Fields is null, and then
				// replaces the array. For example, two fields before the call become three after
				// it.
				List<FieldReference> fieldsList = (Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields));
				var newField = new FieldReference(field);
				newField.AggregateType = aggType;
				fieldsList.Add(newField);
				Fields = fieldsList.ToArray();
			}
		}
		[CeliumGenerated]	public class BaseField
		{
			string field;
			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// Gives the column name to any API that takes a string, such as IsPresent and the
			/// sequence's Sort and Find.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
		[CeliumGenerated]	public class ScriptTypeField : BaseField { public ScriptTypeField(string a) :base(a){} }
		[CeliumGenerated]	public class ScriptField : BaseField { public ScriptField(string a) :base(a){} }
		[CeliumGenerated]	public class _CreatedByField : BaseField { public _CreatedByField(string a) :base(a){} }
		[CeliumGenerated]	public class _CreatedDateField : BaseField { public _CreatedDateField(string a) :base(a){} }
		[CeliumGenerated]	public class _ModifiedByField : BaseField { public _ModifiedByField(string a) :base(a){} }
		[CeliumGenerated]	public class _ModifiedDateField : BaseField { public _ModifiedDateField(string a) :base(a){} }
		[CeliumGenerated]	public class IDField : BaseField {public IDField(string a) :base(a){} }

		[CeliumGenerated]	public class Predicate
		{
			public string Text;
		}
		[CeliumGenerated]	public class Pred
		{
			/// <summary>
			/// Each builder returns text of the form `Name ="value"` with double quotes. For
			/// example, ID("7") gives `ID ="7"`. The value goes in exactly as given, with no
			/// escaping. Dates use DateTime.ToString, so their text follows the current culture.
			/// </summary>
			public static Predicate ScriptType(string val) { string quote = ""+(char)(34)+"";  Predicate pred = new Predicate(); pred.Text = "ScriptType ="+quote+val.ToString()+quote+""; return pred; }
			public static Predicate Script(string val) { string quote = ""+(char)(34)+"";  Predicate pred = new Predicate(); pred.Text = "Script ="+quote+val.ToString()+quote+""; return pred; }
			public static Predicate _CreatedBy(string val) { string quote = ""+(char)(34)+"";  Predicate pred = new Predicate(); pred.Text = "_CreatedBy ="+quote+val.ToString()+quote+""; return pred; }
			public static Predicate _CreatedDate(DateTime val) { string quote = ""+(char)(34)+"";  Predicate pred = new Predicate(); pred.Text = "_CreatedDate ="+quote+val.ToString()+quote+""; return pred; }
			public static Predicate _ModifiedBy(string val) { string quote = ""+(char)(34)+"";  Predicate pred = new Predicate(); pred.Text = "_ModifiedBy ="+quote+val.ToString()+quote+""; return pred; }
			public static Predicate _ModifiedDate(DateTime val) { string quote = ""+(char)(34)+"";  Predicate pred = new Predicate(); pred.Text = "_ModifiedDate ="+quote+val.ToString()+quote+""; return pred; }
			public static Predicate ID(string val) { string quote = ""+(char)(34)+"";  Predicate pred = new Predicate(); pred.Text = "ID ="+quote+val.ToString()+quote+""; return pred; }
		}

		[CeliumGenerated]	public class Fields
		{
			public Fields(){}
			/// <summary>
			/// Shared, ready-made column name objects, one per property, for passing to Sort, Find
			/// and AddField.
			/// </summary>
			public static ScriptTypeField ScriptType = new ScriptTypeField("ScriptType");
			public static ScriptField Script = new ScriptField("Script");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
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
		/// <summary>
		/// Always overwrites the status with Modify, even a status of Add that Add or Insert set
		/// earlier. The table is created when the key is null or DBNull, and repeat names are
		/// stored once.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Modify;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		public FieldDefinitionFTRouteScriptsTypeServices Services(IApplicationRepository app)
		{
			return new FieldDefinitionFTRouteScriptsTypeServices(app.Host);
		}


		public FieldDefinitionFTRouteScriptsScriptType_DD ScriptType
		{
			get
			{
				var val = storage["ScriptType"];
				if (val == null || val == System.DBNull.Value)
				{
					// A missing or DBNull value reads as CalculateApprovers. Otherwise the stored
					// text is parsed as a member name, and Enum.Parse throws ArgumentException for
					// unknown text.
					return FieldDefinitionFTRouteScriptsScriptType_DD.CalculateApprovers;
				}
					return (FieldDefinitionFTRouteScriptsScriptType_DD)Enum.Parse(typeof(FieldDefinitionFTRouteScriptsScriptType_DD), val.ToString());
			}
			set
			{
				// Stores the member name as text, which is the form the getter parses back.
				storage["ScriptType"] = value.ToString(); ChangedField("ScriptType");
			}
		}
		public string Script
		{
			get
			{
				var val = storage["Script"];
				if (val == null || val == DBNull.Value)
				{
					// A missing or null string field reads as an empty string, so callers cannot
					// tell an absent value from a real empty one.
					return "";
				}
					return (string) val;
			}
			set
			{
				storage["Script"] = value; ChangedField("Script");
			}
		}
		public string _CreatedBy
		{
			get
			{
				var val = storage["_CreatedBy"];
				if (val == null || val == DBNull.Value)
				{
					return "";
				}
					return (string) val;
			}
			set
			{
				storage["_CreatedBy"] = value; ChangedField("_CreatedBy");
			}
		}
		public DateTime _CreatedDate
		{
			get
			{
				var val = storage["_CreatedDate"];
				if (val == null || val == DBNull.Value)
				{
					// A missing date reads as Utility.NullDate. A stored value must already be a
					// DateTime, because the cast does not parse text.
					return Utility.NullDate;
				}
					return (DateTime) val;
			}
			set
			{
				storage["_CreatedDate"] = value; ChangedField("_CreatedDate");
			}
		}
		public string _ModifiedBy
		{
			get
			{
				var val = storage["_ModifiedBy"];
				if (val == null || val == DBNull.Value)
				{
					return "";
				}
					return (string) val;
			}
			set
			{
				storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy");
			}
		}
		public DateTime _ModifiedDate
		{
			get
			{
				var val = storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value)
				{
					return Utility.NullDate;
				}
					return (DateTime) val;
			}
			set
			{
				storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate");
			}
		}
		public string ID
		{
			get
			{
				var val = storage["ID"];
				if (val == null || val == DBNull.Value)
				{
					return "";
				}
					return (string) val;
			}
			set
			{
				storage["ID"] = value; ChangedField("ID");
			}
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
	}
}
