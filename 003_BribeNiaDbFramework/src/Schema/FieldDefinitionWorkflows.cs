/*
 * Holds one record's values in an XmlInfoSet keyed by field name, and tracks which of those fields
 * have been written since the record was built or loaded. Each typed property reads its entry from
 * storage and returns a default when the entry is null or DBNull. Each setter writes the entry and
 * then calls ChangedField, which sets the record to Changed and adds the name to a Hashtable kept
 * in the same storage under a reserved key. GetChanges reads that table to copy only the written
 * entries into a new instance. ImportData either copies an incoming node or adopts it outright,
 * then notes which schema fields it actually carried, and IsPresent reports that. Nested helpers
 * provide named field tokens (Fields and the BaseField subclasses), quoted predicate text (Pred)
 * and a query request that adds aggregated field references.
 */
using System;
using System.Xml;
using ZenriNex;
using System.Collections;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Collections.Generic;
using static BribeNia.DbFramework.Schema.Interfaces;
using BribeNia.DbFramework;


namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	[CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflows")]
	public class FieldDefinitionWorkflows : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionWorkflows
	{
		/// <summary>
		/// Reserved storage key for the Hashtable that ChangedField fills with written field names.
		/// ImportData also passes it to XmlInfoSet.ImportData when it copies data.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true only on the subset that GetChanges returns. No code in this class reads it.
		/// </summary>
		public bool ChangesOnly;
		/// <summary>
		/// Only the IApplicationRepository constructor assigns this, so it is null on instances
		/// built any other way.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// This constructor initializes this rule with the default schema. This
		///  constructor is assumed to being called in a new node rule situation
		///  only.
		/// </summary>
		/// <param name="app"></param>
		public FieldDefinitionWorkflows(IApplicationRepository app) : base()
		{
			// Storage has to exist before the Schema and SchemaElementName assignments below,
			// because both properties forward to it.
			this.storage = new XmlInfoSet();
			
			IQueryEngineHost host = app.Host;
			this.host = host;
			// The schema is looked up by the same namespace string used in the XmlType attribute
			// and in GetCType and GetFieldDef, so all of them resolve the same definition.
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionWorkflows";
			App = app;
		}
		
		/// <summary>
		/// This constructor initializes this rule with a different Xml Domain
		///  schema. This constructor is assumed to being called in a new 
		///  node rule situation only.
		/// </summary>
		public FieldDefinitionWorkflows(Schema schema, Schema.ComplexType ctype) : base()
		{
			// Created first for the same reason as in the first constructor: the two assignments
			// below write through storage.
			this.storage = new XmlInfoSet();
			
			this.Schema = schema;
			// The element name comes from the complex type passed in, so this instance can be
			// bound to an element other than FieldDefinitionWorkflows. App and host are left unset
			// here.
			this.SchemaElementName = ctype.Name;
		}

        /// <summary>
        /// Enable the rule to be serialized as a Web Service type. The Celium runtime
        /// will initialize with a cref.storage IDataSource.
        /// </summary>
        public FieldDefinitionWorkflows()
		{
		}

		/// <summary>
		/// Defaults to copying, so the new record gets its own XmlInfoSet and does not share the
		/// caller's data.
		/// </summary>
		public FieldDefinitionWorkflows(IDataSource source) : this(source, true)
		{
		}
		
		public FieldDefinitionWorkflows(IDataSource source, bool copy) : base()
		{
			this.storage = new XmlInfoSet();
			
			// The import runs before the schema is assigned, so a copying import stamps its new
			// XmlInfoSet with whatever the fresh storage holds at that point. The source must
			// implement IDataSourceNode, or ImportData throws InvalidCastException.
			ImportData(source, copy);
			
			// Schema and element name are then taken from the source and replace whatever the
			// import left. When copy is false, storage is the source itself, so these writes land
			// on the source's own XmlInfoSet. A source that does not implement IProvidesSchema
			// throws InvalidCastException here.
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new subset of this record containing only change data.
		/// </summary>
		/// <returns></returns>
		public FieldDefinitionWorkflows GetChanges()
		{
			// The subset is built through the schema/complex-type constructor, so it shares this
			// record's Schema and element name but starts with its own empty storage.
			FieldDefinitionWorkflows changes = new FieldDefinitionWorkflows(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			
			// The flag is set before either early return, so even an empty subset is marked
			// ChangesOnly.
			changes.ChangesOnly = true;
			// A record that has never had a setter or ChangedField run reads as Unchanged, and it
			// gets an empty subset.
			if (this.ChangeStatus == ChangeStatus.Unchanged) return changes;
				
			// A status of Changed without a change table is possible when ChangeStatus is set
			// directly. In that case an empty subset is returned as well.
			if (this.storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
				
				foreach (string fieldName in changedFields.Keys)
				{
					// Entries are assigned straight into storage, not through ChangedField. The
					// subset therefore gets no change table and no ___ChangeStatus entry, and it
					// reports Unchanged itself. For example, after Title and Notes have been set,
					// the subset holds just those two entries.
					changes.storage[fieldName] = this.storage[fieldName];
				}
				
				return changes;
			} 
			
			return changes;
		}
		
		/// <summary>
		/// The status lives in the same storage as the field values, under a reserved key. It
		/// therefore moves with storage when ImportData replaces or adopts it.
		/// </summary>
		public ChangeStatus ChangeStatus 
		{
			get
			{
				// A missing key counts as Unchanged. If the key is present, the stored object must
				// be a boxed ChangeStatus, or the cast below throws.
				if (!this.storage.Contains("___ChangeStatus")) return ChangeStatus.Unchanged;
				else
				{
					return (ChangeStatus)this.storage["___ChangeStatus"];
				}
			}
			set
			{
				this.storage["___ChangeStatus"] = value;
			}
		}
		
		/// <summary>
		/// An explicit interface implementation, so ExportData is reached through ISupportsSaxda
		/// and forwarded unchanged to the base class.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		
		/// <summary>
		/// Names of schema fields found with non-null child data by ImportData. Entries are only
		/// ever added; setters never add to it, and a second import does not clear earlier names.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		
		public bool IsPresent(BaseField field)
		{
			// Uses BaseField's implicit conversion to get the field name, so
			// IsPresent(Fields.Title) and IsPresent("Title") give the same answer.
			return IsPresent((string)field);
		}
		
		public bool IsPresent(string fieldName)
		{
			// True only for fields that came in through ImportData. A value assigned later through
			// a property does not make it true.
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Resolves the complex type through the host on every call, using the fixed namespace
		/// string and element name, and needs no instance.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflows");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			// Same lookup as GetCType, followed by FindField, so the result for an unknown name is
			// whatever FindField returns.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflows").FindField(fieldName);
		}

		public override void ImportData(IDataSource data, bool copyData)
		{
			// The type check runs before storage is touched, so a rejected source leaves the
			// current storage in place.
			if (!(data is IDataSourceNode)) throw new InvalidCastException();

			if (copyData)
			{
				// The copy is stamped with this record's current schema and element name before it
				// is filled. Storage is swapped only after the import call returns, so a failing
				// import leaves the old storage in place.
				XmlInfoSet dataCopy = new XmlInfoSet();
				dataCopy.Schema = this.Schema;
				dataCopy.SchemaElementName = this.SchemaElementName;
				dataCopy.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = dataCopy;
			}
			else
			{
				// Adopts the source as storage, so every later setter writes into the caller's
				// object. The source must actually be an XmlInfoSet, or this cast throws
				// InvalidCastException even after the node check passed.
				this.storage = (XmlInfoSet)data;
			}

			// The walk uses the source's schema and element name, not this record's. Every field
			// whose child data is non-null is marked present, and fields with no data are left
			// unmarked rather than removed.
			foreach(ZenriNex.Schema.ElementField fDef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(fDef.Name) != null)
				{
					this.initializedFields[fDef.Name] = true;
				}
			}
		}

		/// <summary>
		/// Schema lives in storage, not in a field of this class. Reading or writing it before
		/// storage exists fails, and replacing storage replaces the schema too.
		/// </summary>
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

        /// <summary>
        /// Kept in storage, like Schema, so the element name follows storage through ImportData.
        /// </summary>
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
		/// Every generated setter calls this after writing its value. Marking the same field twice
		/// leaves a single key, so after setting Title twice and then Notes, the table holds just
		/// Title and Notes.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			// The status is set before the table is checked, so the record is Changed even for a
			// name that was already recorded.
			ChangeStatus = ChangeStatus.Changed;
	
			// Both null and DBNull count as "no table yet", which covers storage that reports an
			// absent key either way. The table is then created on the first change.
			if(this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null)
			{
				this.storage[ChangedFieldsID] = new Hashtable();
			}
			
			Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		
		/// <summary>
		/// Return a reference to a Service Handler for this type
		/// </summary>
		public FieldDefinitionWorkflowsTypeServices Services(IApplicationRepository app)
		{
            // Each call builds a new services object from the host of the app passed in. The host
            // stored by the constructor is not used here.
            return new FieldDefinitionWorkflowsTypeServices((IQueryEngineHost)app.Host);
		}
		
		public string Title
		{
			get
			{
				object val = this.storage["Title"];
				
				// Both null and DBNull read as an empty string, so an unset Title cannot be told
				// apart from an empty one here. IsPresent answers whether it came in through an
				// import.
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return "";
				
				return (string)val;
			}
			set
			{
				// The value is stored before ChangedField runs. Assigning null stores null, which
				// the getter then reads back as an empty string.
				this.storage["Title"] = value;
				ChangedField("Title");
			}
		}
		
		public bool ShowState
		{
			get
			{
				object val = this.storage["ShowState"];
				
				// Absent values read as false. A stored value must be a boxed bool, or the cast
				// below throws InvalidCastException.
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["ShowState"] = value;
				ChangedField("ShowState");
			}
		}
		
		#region FieldReference Definitions
		
		[CeliumGeneratedAttribute]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{		
			/// <summary>
			/// Fields is an array, so each call copies any existing references into a list, appends
			/// one more, and writes a new array back. Existing order is kept and the new reference
			/// goes last. For example, two existing references become three, with the new one at
			/// index 2. The same field can be added more than once.
			/// </summary>
			public void AddField(FieldDefinitionWorkflows.BaseField field, AggregateType aggType)
			{        
				FieldReference[] fieldsArray;
				
				List<FieldReference> fields;
				
				// A null Fields array is treated as empty, so the first call yields an array of
				// length one.
				if (this.Fields == null) 
				{
					fields = new List<FieldReference>();
				}
				else
				{
					fields = new List<FieldReference>(this.Fields);
				}

				FieldReference fieldReference = new FieldReference(field);
				fieldReference.AggregateType = aggType;
					
				fields.Add(fieldReference);
				
				fieldsArray = new FieldReference[fields.Count];
				
				fields.CopyTo(fieldsArray, 0);
				
				this.Fields = fieldsArray;
				
			}
		}

        /// <summary>
        /// A field token that wraps its name. The implicit conversion lets a token be passed
        /// anywhere a field-name string is expected. Converting a null token throws
        /// NullReferenceException, because the conversion reads bf.field.
        /// </summary>
        [CeliumGeneratedAttribute]
        public class BaseField
		{
			private string field;

			/// <summary>
			/// The name is fixed at construction, and this class has no way to change it
			/// afterwards.
			/// </summary>
			public BaseField(string field)
			{
				this.field = field;
			}

			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
        
		/// <summary>
		/// Each subclass adds nothing but its own type. Its constructor passes the name through,
		/// and Fields creates one instance per field with the matching storage key.
		/// </summary>
		[CeliumGeneratedAttribute]
       	public class TitleField : BaseField
		{
			public TitleField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class ShowStateField : BaseField
		{
			public ShowStateField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class WorkflowTypeField : BaseField
		{
			public WorkflowTypeField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class InternalNameField : BaseField
		{
			public InternalNameField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class CreateReportField : BaseField
		{
			public CreateReportField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class AssignableField : BaseField
		{
			public AssignableField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class AuditTrailField : BaseField
		{
			public AuditTrailField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class ShowButtonsField : BaseField
		{
			public ShowButtonsField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class QuickAccessField : BaseField
		{
			public QuickAccessField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class ThisTabOnlyField : BaseField
		{
			public ThisTabOnlyField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class ConditionField : BaseField
		{
			public ConditionField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class DisableOtherEditingField : BaseField
		{
			public DisableOtherEditingField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class StagesField : BaseField
		{
			public StagesField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class AddOriginatorField : BaseField
		{
			public AddOriginatorField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class NotifyOriginatorField : BaseField
		{
			public NotifyOriginatorField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class NotificationByStageField : BaseField
		{
			public NotificationByStageField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class NotificationByRoleField : BaseField
		{
			public NotificationByRoleField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class AddFiltersRoleField : BaseField
		{
			public AddFiltersRoleField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class AddFiltersStageField : BaseField
		{
			public AddFiltersStageField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class AddMyWorkflowOnlyRoleField : BaseField
		{
			public AddMyWorkflowOnlyRoleField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class AddMessagingField : BaseField
		{
			public AddMessagingField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class ShowKanbanViewField : BaseField
		{
			public ShowKanbanViewField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class SuppressWorkflowStartedMessageField : BaseField
		{
			public SuppressWorkflowStartedMessageField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class RepeatableField : BaseField
		{
			public RepeatableField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class SaveAsDraftField : BaseField
		{
			public SaveAsDraftField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class NotesField : BaseField
		{
			public NotesField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class VersionField : BaseField
		{
			public VersionField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class RoleForReportField : BaseField
		{
			public RoleForReportField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute]
        public class IDField : BaseField
		{
			public IDField(string a) : base(a) {}
		}

		#endregion
		
		/// <summary>
		/// Carries only the text built by Pred. This class neither parses nor checks it.
		/// </summary>
		[CeliumGeneratedAttribute]
		public class Predicate
		{
			public string Text;
		}
		
		/// <summary>
		/// Each builder produces "Name =" followed by the value between delimiters. String and
		/// DateTime values are wrapped in double quotes; bool values are not. For example,
		/// Title("Draft") yields Title ="Draft" and ShowState(true) yields ShowState =True, since
		/// bool.ToString gives True or False.
		/// </summary>
		[CeliumGeneratedAttribute]
	 	public class Pred
	 	{
			public static Predicate Title(string val)
			{
				// A string val is inserted exactly as given. A null val throws
				// NullReferenceException from val.ToString().
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "Title =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate ShowState(bool val)
			{
				// An empty delimiter leaves the bool text unquoted.
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "ShowState =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate WorkflowType(string val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "WorkflowType =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate InternalName(string val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "InternalName =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate CreateReport(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "CreateReport =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate Assignable(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "Assignable =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate AuditTrail(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "AuditTrail =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate ShowButtons(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "ShowButtons =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate QuickAccess(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "QuickAccess =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate ThisTabOnly(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "ThisTabOnly =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate Condition(string val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "Condition =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate DisableOtherEditing(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "DisableOtherEditing =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate AddOriginator(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "AddOriginator =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate NotifyOriginator(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "NotifyOriginator =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate NotificationByStage(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "NotificationByStage =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate NotificationByRole(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "NotificationByRole =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate AddFiltersRole(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "AddFiltersRole =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate AddFiltersStage(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "AddFiltersStage =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate AddMyWorkflowOnlyRole(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "AddMyWorkflowOnlyRole =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate AddMessaging(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "AddMessaging =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate ShowKanbanView(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "ShowKanbanView =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate SuppressWorkflowStartedMessage(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "SuppressWorkflowStartedMessage =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate Repeatable(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "Repeatable =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate SaveAsDraft(bool val)
			{
				string delimiter = "";
				
				Predicate predicate = new Predicate();

				predicate.Text = "SaveAsDraft =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate Notes(string val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "Notes =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate Version(string val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "Version =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate RoleForReport(string val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "RoleForReport =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate _CreatedBy(string val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "_CreatedBy =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			/// <summary>
			/// DateTime.ToString() with no format uses the current thread culture, so the predicate
			/// text for the same date can differ between cultures.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "_CreatedDate =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate _ModifiedBy(string val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "_ModifiedBy =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			/// <summary>
			/// Built the same way as _CreatedDate, so this text also depends on the current
			/// culture.
			/// </summary>
			public static Predicate _ModifiedDate(DateTime val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "_ModifiedDate =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
			public static Predicate ID(string val)
			{
				string delimiter = "\"";
				
				Predicate predicate = new Predicate();

				predicate.Text = "ID =" + delimiter + val.ToString() + delimiter;
				
				return predicate;
			}
			
	 		public Pred() 
	 		{
	 		}
	 	}
	 	
		/// <summary>
		/// Holds one static token for each field name. Each token's string is the storage key that
		/// the matching property on the outer class reads and writes.
		/// </summary>
		[CeliumGeneratedAttribute]
	 	public class Fields 
	 	{
	 		public Fields() 
	 		{
	 		}
	 		
			/// <summary>
			/// Tokens are created when Fields is first touched, and they hold the same names that
			/// GetFieldDef and IsPresent accept.
			/// </summary>
			public static TitleField Title = new TitleField("Title");
			public static ShowStateField ShowState = new ShowStateField("ShowState");
			public static WorkflowTypeField WorkflowType = new WorkflowTypeField("WorkflowType");
			public static InternalNameField InternalName = new InternalNameField("InternalName");
			public static CreateReportField CreateReport = new CreateReportField("CreateReport");
			public static AssignableField Assignable = new AssignableField("Assignable");
			public static AuditTrailField AuditTrail = new AuditTrailField("AuditTrail");
			public static ShowButtonsField ShowButtons = new ShowButtonsField("ShowButtons");
			public static QuickAccessField QuickAccess = new QuickAccessField("QuickAccess");
			public static ThisTabOnlyField ThisTabOnly = new ThisTabOnlyField("ThisTabOnly");
			public static ConditionField Condition = new ConditionField("Condition");
			public static DisableOtherEditingField DisableOtherEditing = new DisableOtherEditingField("DisableOtherEditing");
			public static StagesField Stages = new StagesField("Stages");
			public static AddOriginatorField AddOriginator = new AddOriginatorField("AddOriginator");
			public static NotifyOriginatorField NotifyOriginator = new NotifyOriginatorField("NotifyOriginator");
			public static NotificationByStageField NotificationByStage = new NotificationByStageField("NotificationByStage");
			public static NotificationByRoleField NotificationByRole = new NotificationByRoleField("NotificationByRole");
			public static AddFiltersRoleField AddFiltersRole = new AddFiltersRoleField("AddFiltersRole");
			public static AddFiltersStageField AddFiltersStage = new AddFiltersStageField("AddFiltersStage");
			public static AddMyWorkflowOnlyRoleField AddMyWorkflowOnlyRole = new AddMyWorkflowOnlyRoleField("AddMyWorkflowOnlyRole");
			public static AddMessagingField AddMessaging = new AddMessagingField("AddMessaging");
			public static ShowKanbanViewField ShowKanbanView = new ShowKanbanViewField("ShowKanbanView");
			public static SuppressWorkflowStartedMessageField SuppressWorkflowStartedMessage = new SuppressWorkflowStartedMessageField("SuppressWorkflowStartedMessage");
			public static RepeatableField Repeatable = new RepeatableField("Repeatable");
			public static SaveAsDraftField SaveAsDraft = new SaveAsDraftField("SaveAsDraft");
			public static NotesField Notes = new NotesField("Notes");
			public static VersionField Version = new VersionField("Version");
			public static RoleForReportField RoleForReport = new RoleForReportField("RoleForReport");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		
		/// <summary>
		/// Stored as the enum member's name rather than as the enum value.
		/// </summary>
		public FieldDefinitionWorkflowsWorkflowType_DD WorkflowType
		{
			get
			{
				object val = this.storage["WorkflowType"];
				
				// An absent value reads as CreatesNewItem, even though nothing was stored.
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return FieldDefinitionWorkflowsWorkflowType_DD.CreatesNewItem;
				
				// Enum.Parse accepts a member name or a numeric string. Any other stored text
				// throws ArgumentException.
				return (FieldDefinitionWorkflowsWorkflowType_DD)Enum.Parse(typeof(FieldDefinitionWorkflowsWorkflowType_DD), val.ToString());
			}
			set
			{
				// value.ToString() writes the member name. An undefined numeric value is written
				// as its digits, which Enum.Parse will still accept.
				this.storage["WorkflowType"] = value.ToString();
				ChangedField("WorkflowType");
			}
		}
		
		public string InternalName
		{
			get
			{
				object val = this.storage["InternalName"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return "";
				
				return (string)val;
			}
			set
			{
				this.storage["InternalName"] = value;
				ChangedField("InternalName");
			}
		}
		
		public bool CreateReport
		{
			get
			{
				object val = this.storage["CreateReport"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["CreateReport"] = value;
				ChangedField("CreateReport");
			}
		}
		
		public bool Assignable
		{
			get
			{
				object val = this.storage["Assignable"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["Assignable"] = value;
				ChangedField("Assignable");
			}
		}
		
		public bool AuditTrail
		{
			get
			{
				object val = this.storage["AuditTrail"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["AuditTrail"] = value;
				ChangedField("AuditTrail");
			}
		}
		
		public bool ShowButtons
		{
			get
			{
				object val = this.storage["ShowButtons"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["ShowButtons"] = value;
				ChangedField("ShowButtons");
			}
		}
		
		public bool QuickAccess
		{
			get
			{
				object val = this.storage["QuickAccess"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["QuickAccess"] = value;
				ChangedField("QuickAccess");
			}
		}
		
		public bool ThisTabOnly
		{
			get
			{
				object val = this.storage["ThisTabOnly"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["ThisTabOnly"] = value;
				ChangedField("ThisTabOnly");
			}
		}
		
		/// <summary>
		/// Condition is stored as plain text and is not parsed here. Empty and absent values both
		/// read as an empty string.
		/// </summary>
		public string Condition
		{
			get
			{
				object val = this.storage["Condition"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return "";
				
				return (string)val;
			}
			set
			{
				this.storage["Condition"] = value;
				ChangedField("Condition");
			}
		}
		
		public bool DisableOtherEditing
		{
			get
			{
				object val = this.storage["DisableOtherEditing"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["DisableOtherEditing"] = value;
				ChangedField("DisableOtherEditing");
			}
		}
		
		/// <summary>
		/// The only property here that holds nested data rather than a scalar value.
		/// </summary>
		public FieldDefinitionWorkflowsStagesSequence Stages
		{
			get
			{
				object val = this.storage["Stages"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return null;
				
				// Builds a new wrapper on every read, passing false for the constructor's copy
				// argument. If the stored object is not an IDataSource, the "as" cast hands null
				// to that constructor.
				return new FieldDefinitionWorkflowsStagesSequence(val as IDataSource, false);
			}
			set
			{
				// A null value stores null, and the getter then returns null. A non-null value
				// whose type does not implement ISupportsSaxda throws InvalidCastException before
				// anything is stored or marked changed.
				this.storage["Stages"] = ((ISupportsSaxda)value) == null ? null : ((ISupportsSaxda)value).ExportData();
				ChangedField("Stages");
			}
		}
		
		public bool AddOriginator
		{
			get
			{
				object val = this.storage["AddOriginator"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["AddOriginator"] = value;
				ChangedField("AddOriginator");
			}
		}
		
		public bool NotifyOriginator
		{
			get
			{
				object val = this.storage["NotifyOriginator"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["NotifyOriginator"] = value;
				ChangedField("NotifyOriginator");
			}
		}
		
		public bool NotificationByStage
		{
			get
			{
				object val = this.storage["NotificationByStage"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["NotificationByStage"] = value;
				ChangedField("NotificationByStage");
			}
		}
		
		public bool NotificationByRole
		{
			get
			{
				object val = this.storage["NotificationByRole"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["NotificationByRole"] = value;
				ChangedField("NotificationByRole");
			}
		}
		
		public bool AddFiltersRole
		{
			get
			{
				object val = this.storage["AddFiltersRole"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["AddFiltersRole"] = value;
				ChangedField("AddFiltersRole");
			}
		}
		
		public bool AddFiltersStage
		{
			get
			{
				object val = this.storage["AddFiltersStage"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["AddFiltersStage"] = value;
				ChangedField("AddFiltersStage");
			}
		}
		
		public bool AddMyWorkflowOnlyRole
		{
			get
			{
				object val = this.storage["AddMyWorkflowOnlyRole"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["AddMyWorkflowOnlyRole"] = value;
				ChangedField("AddMyWorkflowOnlyRole");
			}
		}
		
		public bool AddMessaging
		{
			get
			{
				object val = this.storage["AddMessaging"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["AddMessaging"] = value;
				ChangedField("AddMessaging");
			}
		}
		
		public bool ShowKanbanView
		{
			get
			{
				object val = this.storage["ShowKanbanView"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["ShowKanbanView"] = value;
				ChangedField("ShowKanbanView");
			}
		}
		
		public bool SuppressWorkflowStartedMessage
		{
			get
			{
				object val = this.storage["SuppressWorkflowStartedMessage"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["SuppressWorkflowStartedMessage"] = value;
				ChangedField("SuppressWorkflowStartedMessage");
			}
		}
		
		public bool Repeatable
		{
			get
			{
				object val = this.storage["Repeatable"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["Repeatable"] = value;
				ChangedField("Repeatable");
			}
		}
		
		public bool SaveAsDraft
		{
			get
			{
				object val = this.storage["SaveAsDraft"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return false;
				
				return (bool)val;
			}
			set
			{
				this.storage["SaveAsDraft"] = value;
				ChangedField("SaveAsDraft");
			}
		}
		
		/// <summary>
		/// Notes follows the same pattern as Title: absent and empty both read as an empty string.
		/// </summary>
		public string Notes
		{
			get
			{
				object val = this.storage["Notes"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return "";
				
				return (string)val;
			}
			set
			{
				this.storage["Notes"] = value;
				ChangedField("Notes");
			}
		}
		
		public FieldDefinitionWorkflowsVersion_DD Version
		{
			get
			{
				object val = this.storage["Version"];
				
				// An absent value reads as Version1.
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return FieldDefinitionWorkflowsVersion_DD.Version1;
				
				// Parsed from the stored member name, so it has the same ArgumentException rule as
				// WorkflowType.
				return (FieldDefinitionWorkflowsVersion_DD)Enum.Parse(typeof(FieldDefinitionWorkflowsVersion_DD), val.ToString());
			}
			set
			{
				this.storage["Version"] = value.ToString();
				ChangedField("Version");
			}
		}
		
		public string RoleForReport
		{
			get
			{
				object val = this.storage["RoleForReport"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return "";
				
				return (string)val;
			}
			set
			{
				this.storage["RoleForReport"] = value;
				ChangedField("RoleForReport");
			}
		}
		
		/// <summary>
		/// The audit-style fields have public setters like every other property, and each write
		/// marks the record changed.
		/// </summary>
		public string _CreatedBy
		{
			get
			{
				object val = this.storage["_CreatedBy"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return "";
				
				return (string)val;
			}
			set
			{
				this.storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		
		public DateTime _CreatedDate
		{
			get
			{
				object val = this.storage["_CreatedDate"];
				
				// An absent value returns the Utility.NullDate sentinel rather than
				// default(DateTime). A stored value must be a boxed DateTime, or the unboxing cast
				// below throws.
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return Utility.NullDate;
				
				return (DateTime)val;
			}
			set
			{
				this.storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		
		public string _ModifiedBy
		{
			get
			{
				object val = this.storage["_ModifiedBy"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return "";
				
				return (string)val;
			}
			set
			{
				this.storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		
		public DateTime _ModifiedDate
		{
			get
			{
				object val = this.storage["_ModifiedDate"];
				
				// Uses the same sentinel and unboxing rule as _CreatedDate.
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return Utility.NullDate;
				
				return (DateTime)val;
			}
			set
			{
				this.storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		
		/// <summary>
		/// ID is an ordinary string field, so assigning it also adds ID to the change table.
		/// </summary>
		public string ID
		{
			get
			{
				object val = this.storage["ID"];
				
				if (val == null || Object.ReferenceEquals(val, System.DBNull.Value)) return "";
				
				return (string)val;
			}
			set
			{
				this.storage["ID"] = value;
				ChangedField("ID");
			}
		}
		
		/// <summary>
		/// An explicit interface implementation that forwards to the base one-argument overload
		/// rather than calling the two-argument override above directly.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

    }
}
