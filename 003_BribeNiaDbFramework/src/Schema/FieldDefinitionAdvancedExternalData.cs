/*
 * Wraps one schema element in an XmlInfoSet whose keys are field names, exposing each field as a
 * typed property whose setter also records the field in a change set. ImportData fills the storage
 * and notes which fields came in, which is what IsPresent reports. GetChanges uses the recorded
 * names to build a copy that holds only edited fields. The nested Fields, Pred and QueryRequest
 * types let callers name fields and build query fragments without typing raw strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using static ZenriNex.QuerySource;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Xml;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;

	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionAdvancedExternalData")]
    [CeliumGenerated]
	public class FieldDefinitionAdvancedExternalData : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionAdvancedExternalData
    {
    
        /// <summary>
        /// Storage key for the Hashtable of edited field names; ImportData passes it to the
        /// XmlInfoSet import, and ChangedField and GetChanges read and write it.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
		private IQueryEngineHost host;
		/// <summary>
		/// Filled only by ImportData with fields that had data in the source; property setters do
		/// not add to it, so IsPresent does not report fields set later.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// Set to true on objects returned by GetChanges; nothing in this class reads it.
		/// </summary>
		public bool ChangesOnly;
		public FieldDefinitionAdvancedExternalData(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionAdvancedExternalData";
			App = app;
		}
		/// <summary>
		/// Starts with empty storage bound to the given schema and type, with no host or App set;
		/// GetChanges uses this to build its result.
		/// </summary>
		public FieldDefinitionAdvancedExternalData(Schema schema, Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public FieldDefinitionAdvancedExternalData()
		{

		}
		public FieldDefinitionAdvancedExternalData(IDataSource source) : this(source, true)
		{
		}
		/// <summary>
		/// copy selects between importing into a fresh XmlInfoSet and adopting the source as
		/// storage.
		/// </summary>
		public FieldDefinitionAdvancedExternalData(IDataSource source, bool copy)
		{
			this.storage  = new XmlInfoSet();
			this.ImportData(source, copy);
			// Schema and element name are read from the source after ImportData because ImportData
			// replaces storage, and these setters write into whatever storage is then in place.
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Returns an object of the same schema element holding only the fields named in the change
		/// set; an unchanged object, or one with no change set, yields an empty copy.
		/// </summary>
		public FieldDefinitionAdvancedExternalData GetChanges()
		{
			FieldDefinitionAdvancedExternalData returnValue = new FieldDefinitionAdvancedExternalData(Schema, Schema.FindElement(this.SchemaElementName));
			returnValue.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.Unchanged)
				return returnValue;
			else if (this.storage.Contains(ChangedFieldsID))
			{
				// Keys are field names added by ChangedField, so each field is copied once however
				// often it was set.
				Hashtable ch = (Hashtable)this.storage[ChangedFieldsID];
				foreach (string s in ch.Keys)
				{
					returnValue.storage[s] = this.storage[s];
				}
				return returnValue;
			}
			else
				return returnValue;
		}
		/// <summary>
		/// Kept inside storage under its own key, so it travels with the exported data; a missing
		/// key reads as Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (this.storage.Contains("___ChangeStatus"))
					return (ChangeStatus)this.storage["___ChangeStatus"];
				else
					return ChangeStatus.Unchanged;
			}
			set
			{
				this.storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return ExportData();
		}
		/// <summary>
		/// BaseField converts implicitly to its name, so this checks the same set as the string
		/// overload.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName)
		{
			return this.initializedFields.Contains(fieldName);
		}
		/// <summary>
		/// Looks the schema up through the host on every call; nothing is cached.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionAdvancedExternalData");
		}
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionAdvancedExternalData").FindField(fieldName);
		}
		/// <summary>
		/// Replaces the current storage with the source's data, then records in initializedFields
		/// every schema field for which the source has non-null child data.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{ 
			// Only single nodes are accepted; a sequence or other source throws
			// InvalidCastException.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();

			if (copyData)
			{
				// The copy takes the schema and element name of the current storage, then imports
				// the node's data, passing the change-set key along.
				XmlInfoSet storeData = new XmlInfoSet();
				storeData.Schema = Schema;
				storeData.SchemaElementName = SchemaElementName;
				storeData.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = storeData;
			}
			else
				this.storage = (XmlInfoSet)data;
			// Fields are listed from the source's own schema element, not from this object's, so
			// the presence set matches whatever the source declares.
			foreach (Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(ef.Name) != null)
					initializedFields[ef.Name] = true;
			}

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
		/// <summary>
		/// Called by every property setter after the value is stored: marks the object Changed and
		/// adds the field name to the change set.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ChangeStatus.Changed;
			// The change set is created lazily; storage may hold null or DBNull for it, for
			// example after an import without one.
			if (this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null)
				this.storage[ChangedFieldsID] = new Hashtable();
			Hashtable ch = (Hashtable)this.storage[ChangedFieldsID];
			// A Hashtable key, so setting Title twice leaves one entry "Title".
			ch[fieldName] = true;
		}
		public FieldDefinitionAdvancedExternalDataTypeServices Services(IApplicationRepository app)
		{
			return new FieldDefinitionAdvancedExternalDataTypeServices(app.Host);
		}
		[CeliumGenerated]
		public class QueryRequest : QueryRequestDetails
		{
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Copies the current Fields array (or starts empty when it is null), appends the
				// new reference with its aggregate, and assigns a new array, so each call
				// reallocates.
				List<FieldReference> fields = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
				FieldReference fr = new FieldReference(field);
				fr.AggregateType = aggType;
				fields.Add(fr);
				Fields = fields.ToArray();
			}
		}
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
		public class EnabledField : BaseField
		{
			public EnabledField(string a) : base(a)
			{
				
			}
		}
		
		[CeliumGenerated]
		public class TitleField : BaseField
		{
			public TitleField(string a) : base(a)
			{
				
			}
		}
		
		[CeliumGenerated]
		public class ExternalDataSourceField : BaseField
		{
			public ExternalDataSourceField(string a) : base(a)
			{
				
			}
		}
		
		[CeliumGenerated]
		public class InitializationHandlerField : BaseField
		{
			public InitializationHandlerField(string a) : base(a)
			{
				
			}
		}
		
		[CeliumGenerated]
		public class AccessScriptField : BaseField
		{
			public AccessScriptField(string a) : base(a)
			{
				
			}
		}
		
		[CeliumGenerated]
		public class RequiredModulesField : BaseField
		{
			public RequiredModulesField(string a) : base(a)
			{
				
			}
		}
		
		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a)
			{
				
			}
		}
		
		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a)
			{
				
			}
		}
		
		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a)
			{
				
			}
		}
		
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a)
			{
				
			}
		}
		
		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a)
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
			public static Predicate Enabled(bool val)
			{
				string c = "";
				Predicate pred = new Predicate();
				// Enabled(true) gives "Enabled =True", since bool.ToString yields "True" or
				// "False".
				pred.Text = "Enabled =" + c + val.ToString() + c;
				return pred;
			}
			public static Predicate Title(string val)
			{
				string c = "\"";
				Predicate pred = new Predicate();
				// Title("Orders") gives "Title =\"Orders\""; the value is inserted as is.
				pred.Text = "Title =" + c + val.ToString() + c;
				return pred;
			}
			public static Predicate ExternalDataSource(string val)
			{
				string c = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ExternalDataSource =" + c + val.ToString() + c;
				return pred;
			}
			public static Predicate InitializationHandler(string val)
			{
				string c = "\"";
				Predicate pred = new Predicate();
				pred.Text = "InitializationHandler =" + c + val.ToString() + c;
				return pred;
			}
			public static Predicate AccessScript(string val)
			{
				string c = "\"";
				Predicate pred = new Predicate();
				pred.Text = "AccessScript =" + c + val.ToString() + c;
				return pred;
			}
			public static Predicate _CreatedBy(string val)
			{
				string c = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + c + val.ToString() + c;
				return pred;
			}
			public static Predicate _CreatedDate(System.DateTime val)
			{
				// DateTime.ToString without a format follows the current culture, so this text
				// depends on the thread's culture settings.
				string c = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + c + val.ToString() + c;
				return pred;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string c = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + c + val.ToString() + c;
				return pred;
			}
			public static Predicate _ModifiedDate(System.DateTime val)
			{
				string c = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + c + val.ToString() + c;
				return pred;
			}
			public static Predicate ID(string val)
			{
				string c = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + c + val.ToString() + c;
				return pred;
			}
		}
    
		[CeliumGenerated]
		public class Fields
		{
			public static EnabledField Enabled = new EnabledField("Enabled");
			public static TitleField Title = new TitleField("Title");
			public static ExternalDataSourceField ExternalDataSource = new ExternalDataSourceField("ExternalDataSource");
			public static InitializationHandlerField InitializationHandler = new InitializationHandlerField("InitializationHandler");
			public static AccessScriptField AccessScript = new AccessScriptField("AccessScript");
			public static RequiredModulesField RequiredModules = new RequiredModulesField("RequiredModules");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");

		}
    
    		/// <summary>
    		/// Every getter below reads its key from storage and maps null or DBNull to a default:
    		/// false, an empty string, null, or Utility.NullDate for dates.
    		/// </summary>
    		public bool Enabled
		{
			get
			{
				object val = this.storage["Enabled"];
				if ((val == null || val == System.DBNull.Value ))
				return false;
				else
					return (bool)val;
			}
			set
			{
                // Setters store the value first and then call ChangedField, so the value and its
                // change mark are written together.
                this.storage["Enabled"] = value;
                this.ChangedField("Enabled");
			}
		}
		public string Title
		{
			get
			{
				object val = this.storage["Title"];
				if ((val == null || val == System.DBNull.Value ))
				return "";
				else
					return (string)val;
			}
			set
			{
                this.storage["Title"] = value;
                this.ChangedField("Title");
			}
		}
		public string ExternalDataSource
		{
			get
			{
				object val = this.storage["ExternalDataSource"];
				if ((val == null || val == System.DBNull.Value ))
				return "";
				else
					return (string)val;
			}
			set
			{
                this.storage["ExternalDataSource"] = value;
                this.ChangedField("ExternalDataSource");
			}
		}
		public string InitializationHandler
		{
			get
			{
				object val = this.storage["InitializationHandler"];
				if ((val == null || val == System.DBNull.Value ))
				return "";
				else
					return (string)val;
			}
			set
			{
                this.storage["InitializationHandler"] = value;
                this.ChangedField("InitializationHandler");
			}
		}
		public string AccessScript
		{
			get
			{
				object val = this.storage["AccessScript"];
				if ((val == null || val == System.DBNull.Value ))
				return "";
				else
					return (string)val;
			}
			set
			{
                this.storage["AccessScript"] = value;
                this.ChangedField("AccessScript");
			}
		}
		public FeatureModuleListSequence RequiredModules
		{
			get
			{
				object val = this.storage["RequiredModules"];
				if ((val == null || val == System.DBNull.Value ))
				return null;
				else
					return new FeatureModuleListSequence(val as IDataSource, false);
			}
			set
			{
				// Stores the exported data of the value rather than the wrapper; assigning null
				// stores null, which the getter then reads back as null.
				this.storage["RequiredModules"] = (value==null ? null : ((ISupportsSaxda)value).ExportData());
                this.ChangedField("RequiredModules");
			}
		}
		public string _CreatedBy
		{
			get
			{
				object val = this.storage["_CreatedBy"];
				if ((val == null || val == System.DBNull.Value ))
				return "";
				else
					return (string)val;
			}
			set
			{
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
			}
		}
		public DateTime _CreatedDate
		{
			get
			{
				object val = this.storage["_CreatedDate"];
				if ((val == null || val == System.DBNull.Value ))
				return Utility.NullDate;
				else
					return (DateTime)val;
			}
			set
			{
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
			}
		}
		public string _ModifiedBy
		{
			get
			{
				object val = this.storage["_ModifiedBy"];
				if ((val == null || val == System.DBNull.Value ))
				return "";
				else
					return (string)val;
			}
			set
			{
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
			}
		}
		public DateTime _ModifiedDate
		{
			get
			{
				object val = this.storage["_ModifiedDate"];
				if ((val == null || val == System.DBNull.Value ))
				return Utility.NullDate;
				else
					return (DateTime)val;
			}
			set
			{
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
			}
		}
		public string ID
		{
			get
			{
				object val = this.storage["ID"];
				if ((val == null || val == System.DBNull.Value ))
				return "";
				else
					return (string)val;
			}
			set
			{
                this.storage["ID"] = value;
                this.ChangedField("ID");
			}
		}

		/// <summary>
		/// The explicit ISupportsSaxda import forwards to the single-argument ImportData of
		/// BaseNode.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{
            base.ImportData(data);
		}
	}
}
