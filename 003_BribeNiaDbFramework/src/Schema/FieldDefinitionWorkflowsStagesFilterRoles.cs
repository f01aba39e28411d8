/*
 * Represents one FilterRoles record whose field values live in an XmlInfoSet keyed by field name.
 * The same storage also holds two bookkeeping entries: the record's change status and a table of
 * changed field names. Each typed property setter writes its value and then calls ChangedField,
 * which marks the record Modified and records the name; GetChanges later copies just those
 * recorded fields into a fresh record. ImportData either copies or adopts a source node and notes
 * which schema fields held data, which IsPresent reports. Nested helper types supply field names,
 * query field lists and predicate text.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml.Serialization;
	using System.Collections;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using ZenriNex;


	[CeliumGenerated()]
	[XmlType(TypeName="FieldDefinitionWorkflowsStagesFilterRoles", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class FieldDefinitionWorkflowsStagesFilterRoles : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionWorkflowsStagesFilterRoles
	{
		public bool ChangesOnly;
		/// <summary>
		/// Assigned only by the application constructor, where it is used to find the schema.
		/// </summary>
		private IQueryEngineHost host;
			
		/// <summary>
		/// Names of schema fields that held data during ImportData. Entries are added but never
		/// removed, so repeated imports accumulate, and property setters do not add to it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// Storage key of the Hashtable of changed field names; ChangedField fills it and
		/// GetChanges reads it.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		
		public FieldDefinitionWorkflowsStagesFilterRoles(IApplicationRepository app)
		{
			
			// Storage is created first because the Schema and SchemaElementName setters write into
			// it.
			this.storage = new XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionWorkflowsStagesFilterRoles";
			this.App = app;
		}

		public FieldDefinitionWorkflowsStagesFilterRoles(Schema schema, Schema.ComplexType ctype)
		{
			
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public FieldDefinitionWorkflowsStagesFilterRoles()
		{
			
		}
		
		public FieldDefinitionWorkflowsStagesFilterRoles(IDataSource source) : this(source, true)
		{
			
		}

		public FieldDefinitionWorkflowsStagesFilterRoles(IDataSource source, bool copy)
		{
			
			this.storage = new XmlInfoSet();
			ImportData(source, copy);
			// Schema and element name are taken from the source after the import, replacing
			// whatever the new storage received. The source must implement IProvidesSchema, or the
			// cast throws InvalidCastException.
			this.Schema = ((IProvidesSchema)(source)).Schema;
			SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
		}

		public FieldDefinitionWorkflowsStagesFilterRoles GetChanges()
		{

			// The result is a new record of the same schema element with ChangesOnly set. An
			// unchanged record gives an empty instance. Otherwise only fields named in the
			// changed-fields table are copied, so after setting FilterRole alone the result holds
			// just FilterRole. The status and table entries are not copied, so the result itself
			// reports NoChange.
			FieldDefinitionWorkflowsStagesFilterRoles instance = 
				new FieldDefinitionWorkflowsStagesFilterRoles
					(Schema, Schema.FindElement(SchemaElementName));
			instance.ChangesOnly = true;

			if (this.ChangeStatus == ChangeStatus.NoChange)
				return instance;
			
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFieldsTable = (Hashtable) storage[ChangedFieldsID];
				foreach (string fieldName in changedFieldsTable.Keys)
				{
					instance.storage[fieldName] = storage[fieldName];
				}
				return instance;
			}
			else
				return instance;
		}

		public ChangeStatus ChangeStatus
		{
			get 
			{
				// The status is kept inside storage under its own key, so it travels with the
				// data; a missing entry reads as NoChange.
				if (!storage.Contains("___ChangeStatus"))
					return ChangeStatus.NoChange;
				else
					return (ChangeStatus)(storage["___ChangeStatus"]);
			}

			set
			{
				storage["___ChangeStatus"]=value;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		
		/// <summary>
		/// Returns a boolean value to indication whether the specfied field is initialized (present) or not
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}
		
		/// <summary>
		/// Returns a boolean value to indication whether the specfied field is initialized (present) or not
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			// True only for fields found with non-null data during ImportData; a field assigned
			// only through a property still reports false.
			return initializedFields.Contains(fieldName);
		}

		public static Schema.ComplexType GetCType(AppObjects app)
		{
			// The schema is looked up through the host on every call rather than cached;
			// GetFieldDef does the same before finding the field.
			Schema schema = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			return schema.FindElement("FieldDefinitionWorkflowsStagesFilterRoles");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			Schema schema = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			return schema.FindElement("FieldDefinitionWorkflowsStagesFilterRoles").FindField(fieldName);
		}

		

		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only an IDataSourceNode is accepted; anything else throws InvalidCastException. With
			// copyData, the node's values go into a new XmlInfoSet that takes this record's schema
			// settings. Without it, the source object itself becomes the storage and must be an
			// XmlInfoSet. Afterwards each field of the source's schema element that has non-null
			// child data is marked as initialized.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			
			if (copyData) 
			{
				XmlInfoSet newData = new XmlInfoSet();
				newData.Schema = this.Schema;
				newData.SchemaElementName = SchemaElementName;
				newData.ImportData(data as IDataSourceNode, ChangedFieldsID);
				
				storage = newData;
			} 
			else
				storage = (XmlInfoSet) data;
			
			Schema.ComplexType ct = ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName);
			foreach (Schema.ElementField ef in ct.Fields.Values)
			{
				if (data.GetChildData(ef.Name) != null)
				{
					initializedFields[ef.Name] = true;
				}
			}
		}

		public override Schema Schema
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
			// Called by every property setter. The table is created when it is absent or DBNull.
			// Recording the same name twice leaves a single entry, because keys are assigned
			// rather than added.
			ChangeStatus = ChangeStatus.Modified;

			if (storage[ChangedFieldsID] == null || storage[ChangedFieldsID] == DBNull.Value)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			
			Hashtable t = (Hashtable)storage[ChangedFieldsID];
			t[fieldName] = true;
			
		}
		
		public FieldDefinitionWorkflowsStagesFilterRolesTypeServices Services(IApplicationRepository app)
		{
			// Builds a new services object from the application's host on each call.
			return new FieldDefinitionWorkflowsStagesFilterRolesTypeServices(app.Host);
		}
		
		
		
		[CeliumGenerated()]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Fields is rebuilt as a new array: the existing references (none if Fields is
				// null) followed by one reference for this field with the given aggregate type, so
				// the order of calls is kept.
				System.Collections.Generic.List<FieldReference> tempFields = 
				(null == this.Fields ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields));
				FieldReference fieldRef = new FieldReference(field);
				
				fieldRef.AggregateType = aggType;
				tempFields.Add(fieldRef);
				
				this.Fields = tempFields.ToArray();
			}
		}
		
		[CeliumGenerated()]
		public class BaseField
		{
			string field;
			
			public BaseField(string field)
			{
				this.field = field;
			}
			
			/// <summary>
			/// Converting a null BaseField throws NullReferenceException, because the name is read
			/// from the instance.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}

		}
		
		[CeliumGenerated()]
		public class FilterRoleField : BaseField
		{
			public FilterRoleField(string a) : base(a) {}
		}
		
		[CeliumGenerated()]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}
		
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}
		
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}
		
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}
		
		[CeliumGenerated()]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) {}
		}
		
		[CeliumGenerated()]
		public class Predicate
		{
			public string Text;
		}
		
		[CeliumGenerated()]
		public class Pred
		{
		    /// <summary>
		    /// Produces text of the form FilterRole ="value", so FilterRole("Admin") gives
		    /// FilterRole ="Admin". The value is inserted as it stands, and a null string throws
		    /// NullReferenceException from ToString.
		    /// </summary>
		    public static Predicate FilterRole(string val)
		    {
		    	char quote = '"';
		    	Predicate pred = new Predicate();
		    	pred.Text = "FilterRole =" + quote + val.ToString() + quote;
		    	return pred;
		    }
		    public static Predicate _CreatedBy(string val)
		    {
		    	char quote = '"';
		    	Predicate pred = new Predicate();
		    	pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
		    	return pred;
		    }
		    /// <summary>
		    /// Dates are rendered with DateTime.ToString(), so their text follows the current
		    /// culture's default format.
		    /// </summary>
		    public static Predicate _CreatedDate(DateTime val)
		    {
		    	char quote = '"';
		    	Predicate pred = new Predicate();
		    	pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
		    	return pred;
		    }
		    public static Predicate _ModifiedBy(string val)
		    {
		    	char quote = '"';
		    	Predicate pred = new Predicate();
		    	pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
		    	return pred;
		    }
		    public static Predicate _ModifiedDate(DateTime val)
		    {
		    	char quote = '"';
		    	Predicate pred = new Predicate();
		    	pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
		    	return pred;
		    }
		    public static Predicate ID(string val)
		    {
		    	char quote = '"';
		    	Predicate pred = new Predicate();
		    	pred.Text = "ID =" + quote + val.ToString() + quote;
		    	return pred;
		    }
		}
		
		/// <summary>
		/// Shared name objects whose strings match the storage keys used by the properties below,
		/// for passing to IsPresent or QueryRequest.AddField.
		/// </summary>
		[CeliumGenerated()]
		public class Fields
		{
			public static FilterRoleField FilterRole = new FilterRoleField("FilterRole");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		

		/// <summary>
		/// Missing or DBNull values read as an empty string; assigning null stores null, which also
		/// reads back as an empty string. The setter marks the whole record Modified through
		/// ChangedField.
		/// </summary>
		public string FilterRole 
		{
			get
			{
			    object val = storage["FilterRole"];
				if ((val == null) || (val == DBNull.Value))
					return "";
				else
					return (string)val;
			}
			set
			{
				storage["FilterRole"] = value;
				ChangedField("FilterRole");
			}
		}
		public string _CreatedBy 
		{
			get
			{
			    object val = storage["_CreatedBy"];
				if ((val == null) || (val == DBNull.Value))
					return "";
				else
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
			    // Missing or DBNull dates read as Utility.NullDate instead of failing the DateTime
			    // cast.
			    object val = storage["_CreatedDate"];
				if ((val == null) || (val == DBNull.Value))
					return Utility.NullDate;
				else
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
				if ((val == null) || (val == DBNull.Value))
					return "";
				else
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
				if ((val == null) || (val == DBNull.Value))
					return Utility.NullDate;
				else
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
				if ((val == null) || (val == DBNull.Value))
					return "";
				else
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
	

	
	/// <summary>
	/// Holds only the query host passed in. Instance builds a new object from the application's
	/// host on every call, and nothing is cached.
	/// </summary>
	[CeliumGenerated()]
	public class FieldDefinitionWorkflowsStagesAssignmentScriptTypeServices
	{
		IQueryEngineHost host;
		public static FieldDefinitionWorkflowsStagesAssignmentScriptTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionWorkflowsStagesAssignmentScriptTypeServices(app.Host);
		}
		
		public FieldDefinitionWorkflowsStagesAssignmentScriptTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}

	}
}
