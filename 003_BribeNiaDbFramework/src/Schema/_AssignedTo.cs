/*
 * Wraps one _AssignedTo record kept in an XmlInfoSet named storage. Each schema field is a typed
 * property that reads through storage and, on write, records the field name through ChangedField.
 * Change tracking lives inside storage itself: the status sits under "___ChangeStatus" and a
 * Hashtable of edited field names sits under ChangedFieldsID, which GetChanges reads to build a
 * partial copy. ImportData either copies a data source or adopts it, and marks which schema fields
 * it supplied; IsPresent then reports those fields. Nested classes provide field-name tokens
 * (Fields), quoted equality text (Pred) and a query request that appends field references.
 */
using System;
using System.Collections;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

// _AssignedTo

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "_AssignedTo")]
	public class _AssignedTo: BaseNode, IProvidesSchema, ISupportsSaxda, I_AssignedTo
	{
		/// <summary>
		/// Storage key for the Hashtable of changed field names. It lives in the same storage as
		/// the data fields, so no schema field may use this name.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// GetChanges sets this on the partial copy it returns, marking a record that holds just
		/// the edited fields.
		/// </summary>
		public bool ChangesOnly = false;
		/// <summary>
		/// Names of the fields that ImportData found with non-null child data. Only ImportData
		/// fills it and nothing clears it, so repeated imports add to it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		private IQueryEngineHost host;
	
		public _AssignedTo(IApplicationRepository app): base()
		{
			// Storage is created before Schema and SchemaElementName are set, because both
			// properties read and write through storage.
			storage = new XmlInfoSet();
			host = app.Host;
		 	// The schema is looked up by its namespace on the host every time an instance is built
		 	// this way.
		 	Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "_AssignedTo";
			App = app;
		}
	
		/// <summary>
		/// Builds an empty record against a given schema and complex type and takes the element
		/// name from ctype; GetChanges uses it to build the partial copy.
		/// </summary>
		public _AssignedTo(Schema schema, Schema.ComplexType ctype): base()
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		public _AssignedTo(): base()
		{}
	
		public _AssignedTo(IDataSource source):
			this(source, true)
		{}

		public _AssignedTo(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			// The data is imported first. Schema and element name are then read from the source,
			// replacing whatever the import left on storage.
			Schema = ((IProvidesSchema) source).Schema;
			SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new record of the same schema element, with ChangesOnly set, holding only the
		/// fields named in the changed-fields table. An Unchanged record, or one with no table,
		/// yields an empty copy. For example, after setting Role and Urgent the copy holds just
		/// those two values. Neither the status nor the table is copied, so the copy itself reads
		/// as Unchanged.
		/// </summary>
		public _AssignedTo GetChanges()
		{
			_AssignedTo cs = new _AssignedTo(Schema, Schema.FindElement(SchemaElementName));
			cs.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
			{
				return cs;
			}

			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
				foreach(string field in changedFields.Keys)
				{
					cs.storage[field] = storage[field];
				}
				
				return cs;
			}
		
			return cs;
		}
		
		/// <summary>
		/// Kept in storage under "___ChangeStatus". A missing entry reads as Unchanged, so a newly
		/// built record reports Unchanged until a setter or a caller assigns a status.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get 
			{
				if (!storage.Contains("___ChangeStatus"))
				{
					return ChangeStatus.Unchanged;
				}
				return (ChangeStatus) storage["___ChangeStatus"];
			}
			set { storage["___ChangeStatus"] = value; }
		}

		/// <summary>
		/// Explicit interface export; delegates to the base class.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		
		/// <summary>
		/// Converts the token to its name through BaseField's implicit string operator. Returns
		/// true only for fields a prior ImportData found with data, not for fields set through
		/// properties.
		/// </summary>
		public bool IsPresent(BaseField field)
		{ 
			return IsPresent((string) field);
		}

		public bool IsPresent(string fieldName)
 		{
			return initializedFields.Contains(fieldName);
 		}

		/// <summary>
		/// Both static helpers look up the schema and element on the host on every call.
		/// </summary>
		static public Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("_AssignedTo");
		}

		static public Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("_AssignedTo").FindField(fieldName);
		}

		override public void ImportData(IDataSource data, bool copyData)
		{
			// Only node sources are accepted; anything else throws InvalidCastException before
			// storage changes.
			if (!(data is IDataSourceNode)) throw new InvalidCastException();

			// With copyData, the node is imported into a fresh XmlInfoSet that carries this
			// object's current schema and element name. Without it, the source object itself
			// becomes storage, so it must be an XmlInfoSet, and later setter writes go to that
			// same object.
			if (copyData)
			{
				XmlInfoSet infoSet = new XmlInfoSet();
				infoSet.Schema = Schema;
				infoSet.SchemaElementName = SchemaElementName;

				infoSet.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = infoSet;
			}
			else
			{
				storage = (XmlInfoSet) data;
			}

			// The scan uses the source's own schema and element, not this object's, and marks each
			// field whose child data is non-null.
			IProvidesSchema schemaData = (IProvidesSchema) data;
			Schema.ComplexType ctype = schemaData.Schema.FindElement(schemaData.SchemaElementName);
			foreach(Schema.ElementField field in ctype.Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
				{
					initializedFields[field.Name] = true;
				};
			}
		}
		
		override public Schema Schema 
		{
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}
		
		override public string SchemaElementName 
		{
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}
		
		/// <summary>
		/// Every property setter calls this. It sets the status to Updated even when it was New or
		/// Deleted. It then creates the table when the stored entry is null or DBNull and adds the
		/// name. Setting the same field twice leaves one entry.
		/// </summary>
		override public void ChangedField(string fieldName)
		{
			ChangeStatus =  ChangeStatus.Updated;
			if(storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable cf = (Hashtable) storage[ChangedFieldsID];
			cf[fieldName] = true;
		}
				
		/// <summary>
		/// Returns a new services object bound to the application's host on each call.
		/// </summary>
		public _AssignedToTypeServices Services(IApplicationRepository app)
		{
			return new _AssignedToTypeServices(app.Host);
		}
		
		/// <summary>
		/// Typed wrapper around a field name. The implicit string conversion lets the tokens in
		/// Fields be passed wherever a name is expected, as IsPresent and QueryRequest.AddField do.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField(string field) { this.field = field; }
			public static implicit operator string (BaseField bf) { return bf.field; }
		}
		
		/// <summary>
		/// There is one subclass per schema field so that each token in Fields has its own type;
		/// each subclass only forwards the name.
		/// </summary>
		[CeliumGenerated]
		public class _OrgUnitsField:BaseField
		{
			public _OrgUnitsField(string s):base(s){}
		}
		[CeliumGenerated]
		public class RoleField:BaseField
		{
			public RoleField(string s):base(s){}
		}
		[CeliumGenerated]
		public class UserField:BaseField
		{
			public UserField(string s):base(s){}
		}
		[CeliumGenerated]
		public class OrigUserField:BaseField
		{
			public OrigUserField(string s):base(s){}
		}
		[CeliumGenerated]
		public class StageField:BaseField
		{
			public StageField(string s):base(s){}
		}
		[CeliumGenerated]
		public class SuspendedField:BaseField
		{
			public SuspendedField(string s):base(s){}
		}
		[CeliumGenerated]
		public class UrgentField:BaseField
		{
			public UrgentField(string s):base(s){}
		}
		[CeliumGenerated]
		public class DueDateField:BaseField
		{
			public DueDateField(string s):base(s){}
		}
		[CeliumGenerated]
		public class NotesField:BaseField
		{
			public NotesField(string s):base(s){}
		}
		[CeliumGenerated]
		public class _CreatedByField:BaseField
		{
			public _CreatedByField(string s):base(s){}
		}
		[CeliumGenerated]
		public class _CreatedDateField:BaseField
		{
			public _CreatedDateField(string s):base(s){}
		}
		[CeliumGenerated]
		public class _ModifiedByField:BaseField
		{
			public _ModifiedByField(string s):base(s){}
		}
		[CeliumGenerated]
		public class _ModifiedDateField:BaseField
		{
			public _ModifiedDateField(string s):base(s){}
		}
		[CeliumGenerated]
		public class IDField:BaseField
		{
			public IDField(string s):base(s){}
		}

		public _OrgUnitsSequence _OrgUnits
		{
			get
			{
				// A null or DBNull entry returns null rather than an empty sequence; otherwise the
				// stored data is wrapped with copy set to false.
				object value = storage["_OrgUnits"];
				if (value == null || value == DBNull.Value) return null;
				return new _OrgUnitsSequence(value as IDataSource, false);
			}
			set
			{
				// Stores the sequence's exported data, or null, and marks _OrgUnits as changed
				// even when null is assigned.
				storage["_OrgUnits"] = (value == null ? null : ((ISupportsSaxda) value).ExportData());
				ChangedField("_OrgUnits");
			}
		}
		public string Role
		{
			get
			{
				object value = storage["Role"];
				// Missing or DBNull values read as an empty string, so an unset Role and an empty
				// one look the same; the other string properties below follow the same rule.
				if (value == null || value == DBNull.Value) return "";
				return (string) value;
			}
			set
			{
				storage["Role"] = value;
				ChangedField("Role");
			}
		}
		public string User
		{
			get
			{
				object value = storage["User"];
				if (value == null || value == DBNull.Value) return "";
				return (string) value;
			}
			set
			{
				storage["User"] = value;
				ChangedField("User");
			}
		}
		public string OrigUser
		{
			get
			{
				object value = storage["OrigUser"];
				if (value == null || value == DBNull.Value) return "";
				return (string) value;
			}
			set
			{
				storage["OrigUser"] = value;
				ChangedField("OrigUser");
			}
		}
		public string Stage
		{
			get
			{
				object value = storage["Stage"];
				if (value == null || value == DBNull.Value) return "";
				return (string) value;
			}
			set
			{
				storage["Stage"] = value;
				ChangedField("Stage");
			}
		}
		public bool Suspended
		{
			get
			{
				object value = storage["Suspended"];
				// Missing values read as false. A stored value that is not a bool would throw
				// InvalidCastException at the unboxing cast.
				if (value == null || value == DBNull.Value) return false;
				return (bool) value;
			}
			set
			{
				storage["Suspended"] = value;
				ChangedField("Suspended");
			}
		}
		public bool Urgent
		{
			get
			{
				object value = storage["Urgent"];
				if (value == null || value == DBNull.Value) return false;
				return (bool) value;
			}
			set
			{
				storage["Urgent"] = value;
				ChangedField("Urgent");
			}
		}
		public DateTime DueDate
		{
			get
			{
				object value = storage["DueDate"];
				// Missing values read as Radeo.Utilities.Utility.NullDate, as they also do for
				// _CreatedDate and _ModifiedDate.
				if (value == null || value == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime) value;
			}
			set
			{
				storage["DueDate"] = value;
				ChangedField("DueDate");
			}
		}
		public string Notes
		{
			get
			{
				object value = storage["Notes"];
				if (value == null || value == DBNull.Value) return "";
				return (string) value;
			}
			set
			{
				storage["Notes"] = value;
				ChangedField("Notes");
			}
		}
		public string _CreatedBy
		{
			get
			{
				object value = storage["_CreatedBy"];
				if (value == null || value == DBNull.Value) return "";
				return (string) value;
			}
			set
			{
				// The audit fields use the same setter path, so assigning them also marks the
				// record Updated and lists them for GetChanges.
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		public DateTime _CreatedDate
		{
			get
			{
				object value = storage["_CreatedDate"];
				if (value == null || value == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime) value;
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
				object value = storage["_ModifiedBy"];
				if (value == null || value == DBNull.Value) return "";
				return (string) value;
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
				object value = storage["_ModifiedDate"];
				if (value == null || value == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime) value;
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
				object value = storage["ID"];
				if (value == null || value == DBNull.Value) return "";
				return (string) value;
			}
			set
			{
				// ID is set like any other field, so changing it records it as changed and
				// GetChanges includes it.
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			// Reached only through ISupportsSaxda; delegates to the base class's one-argument
			// ImportData.
			base.ImportData(data);
		}

		[CeliumGenerated]
		public class QueryRequest: QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Fields is an array, so each call copies it into a list, appends a reference with the
			/// given aggregate and stores a new array. With two fields already present, the result
			/// has three. A null Fields starts from an empty list.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				System.Collections.Generic.List<FieldReference> newFields;
                if (Fields == null)
	            {
                    newFields = new System.Collections.Generic.List<FieldReference>();
	            }
                else
                {
                    newFields = new System.Collections.Generic.List<FieldReference>(Fields);
                }

				FieldReference newRef = new FieldReference((string) field);
				newRef.AggregateType = aggType;
				newFields.Add(newRef);
				Fields = newFields.ToArray();
			}
		}		

		[CeliumGenerated]
		public class Predicate {
			/// <summary>
			/// Holds the predicate text; it stays null until a Pred method sets it.
			/// </summary>
			public string Text = null;
		}
		
		/// <summary>
		/// Each method renders the name, a space, '=' and the value in double quotes. For example,
		/// Pred.Role("Admin") gives Role ="Admin" and Pred.Urgent(true) gives Urgent ="True". A
		/// null string argument throws NullReferenceException at val.ToString().
		/// </summary>
		[CeliumGenerated]
		public class Pred {
			public static Predicate Role(string val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "Role =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate User(string val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "User =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate OrigUser(string val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "OrigUser =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate Stage(string val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "Stage =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate Suspended(bool val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "Suspended =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate Urgent(bool val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "Urgent =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate DueDate(DateTime val) {
				char q = '"';
				Predicate pred = new Predicate();
				// DateTime.ToString() uses the current culture, so this text depends on the
				// thread's culture settings; the same holds for _CreatedDate and _ModifiedDate.
				pred.Text = "DueDate =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate Notes(string val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "Notes =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate _CreatedBy(string val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate _CreatedDate(DateTime val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate _ModifiedBy(string val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate _ModifiedDate(DateTime val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + q + val.ToString() +
					q;
				return pred;
			}
			public static Predicate ID(string val) {
				char q = '"';
				Predicate pred = new Predicate();
				pred.Text = "ID =" + q + val.ToString() +
					q;
				return pred;
			}

		}

		[CeliumGenerated]
		public class Fields {
			/// <summary>
			/// Shared static tokens, one per property, to pass to IsPresent, AddField, Sort or Find
			/// instead of raw strings.
			/// </summary>
			public static _OrgUnitsField _OrgUnits = new _OrgUnitsField("_OrgUnits");
			public static RoleField Role = new RoleField("Role");
			public static UserField User = new UserField("User");
			public static OrigUserField OrigUser = new OrigUserField("OrigUser");
			public static StageField Stage = new StageField("Stage");
			public static SuspendedField Suspended = new SuspendedField("Suspended");
			public static UrgentField Urgent = new UrgentField("Urgent");
			public static DueDateField DueDate = new DueDateField("DueDate");
			public static NotesField Notes = new NotesField("Notes");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

	}
}
