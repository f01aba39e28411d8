/*
 * Represents one required-role record whose field values live in an XmlInfoSet keyed by field
 * name, next to two bookkeeping entries: the change status and a hashtable of changed field names.
 * Property setters write into that storage and call ChangedField, which marks the record Changed
 * and records the field name, and GetChanges later copies only those recorded fields into a new
 * instance flagged ChangesOnly. ImportData either copies or adopts a data source and notes in
 * initializedFields which schema fields had data, which is what IsPresent answers from. Schema and
 * SchemaElementName are read from and written to storage, so a storage object must exist before
 * either is assigned. The nested field-name classes, the Fields statics, Pred and QueryRequest let
 * callers name fields and build query text without writing field names as string literals.
 */
using System;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// The provider class itself
	/// </summary>
	[ZenriNex.CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionTypeServicesActionsRequiredRoles")]
	public class FieldDefinitionTypeServicesActionsRequiredRoles : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, 
		Interfaces.IFieldDefinitionTypeServicesActionsRequiredRoles
	{
		/// <summary>
		/// Name of the storage entry that holds the hashtable of changed field names; it is also
		/// passed to XmlInfoSet.ImportData when data is copied in.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;
		private ZenriNex.IQueryEngineHost host;

		/// <summary>
		/// Filled only by ImportData, so IsPresent reflects fields that had data when imported, not
		/// fields assigned later through the property setters; it is never cleared, so repeated
		/// imports add to it.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		/// <summary>
		/// Storage is created first because the Schema and SchemaElementName setters write straight
		/// into it.
		/// </summary>
		public FieldDefinitionTypeServicesActionsRequiredRoles(ZenriNex.IApplicationRepository app)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.host = app.Host;
			this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionTypeServicesActionsRequiredRoles";
			this.App = app;
		}
		/// <summary>
		/// GetChanges uses this overload, so the result has a schema and element name but no host
		/// or App.
		/// </summary>
		public FieldDefinitionTypeServicesActionsRequiredRoles(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{ 
			this.storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
		public FieldDefinitionTypeServicesActionsRequiredRoles()
		{	
		}
		public FieldDefinitionTypeServicesActionsRequiredRoles(ZenriNex.IDataSource source) : this(source, true) {}
		public FieldDefinitionTypeServicesActionsRequiredRoles(ZenriNex.IDataSource source, bool copy)
		{ 
			this.storage = new ZenriNex.XmlInfoSet();
			this.ImportData(source, copy);
			// Assigned after ImportData so that whichever storage ImportData installed, copied or
			// adopted, ends up carrying the source's schema and element name.
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// Returns a new instance with the same schema; if the record is Unchanged, or has no
		/// changed-field entry, the result holds no field values. Example: setting Role and then ID
		/// leaves the hashtable with Role and ID, so the result's storage gets exactly those two
		/// entries. The status itself is not copied.
		/// </summary>
		public FieldDefinitionTypeServicesActionsRequiredRoles GetChanges()
		{
			// If the element found is not a ComplexType, the cast yields null and reading its Name
			// in the constructor throws NullReferenceException.
			FieldDefinitionTypeServicesActionsRequiredRoles changes = new FieldDefinitionTypeServicesActionsRequiredRoles(this.Schema, this.Schema.FindElement(this.SchemaElementName) as ZenriNex.Schema.ComplexType);
			changes.ChangesOnly = true;
			if (ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
			{
				if (storage.Contains(ChangedFieldsID))
				{
					// Since this bean has "ChangedFields" as part of it's storage we must filter only those fields which were changed.
					var changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
					foreach (string field in changedFields.Keys)
					{
						changes.storage[field] = storage[field];
					}
					return changes;
				}
				else return changes;
			}
			return changes;
		}
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// A record whose storage never received a status counts as Unchanged.
				if(!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.Unchanged; 
				
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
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
		public bool IsPresent(FieldDefinitionTypeServicesActionsRequiredRoles.BaseField field)
		{
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		/// <summary>
		/// Looks the schema up through the host on each call, and returns null if the element is
		/// not a ComplexType.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionTypeServicesActionsRequiredRoles") as ZenriNex.Schema.ComplexType;
		}
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionTypeServicesActionsRequiredRoles").FindField(fieldName);
		}
		[ZenriNex.CeliumGenerated()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails 
		{
			/// <summary>
			/// Rebuilds the Fields array with the new reference appended; a null array counts as
			/// empty, and adding the same field twice gives two entries.
			/// </summary>
			public void AddField(FieldDefinitionTypeServicesActionsRequiredRoles.BaseField field, ZenriNex.AggregateType aggType)
			{
				System.Collections.Generic.List<ZenriNex.FieldReference> fs = this.Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
				ZenriNex.FieldReference fRef = new ZenriNex.FieldReference((string)field);
				fRef.AggregateType = aggType;
				fs.Add(fRef);
				this.Fields = fs.ToArray();
			}
		}
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			// Only node-shaped data is accepted; anything else throws InvalidCastException before
			// storage is touched.
			if (!(data is ZenriNex.IDataSourceNode))
			{
				throw new InvalidCastException();
			}
			if (copyData)
			{
				// This local shadows the storage field; the field is replaced only by the
				// assignment below, and the schema it copies is read from the previous storage.
				var storage = new ZenriNex.XmlInfoSet();
				storage.Schema = this.Schema;
				storage.SchemaElementName = this.SchemaElementName;
				storage.ImportData(data as ZenriNex.IDataSourceNode, FieldDefinitionTypeServicesActionsRequiredRoles.ChangedFieldsID);
				this.storage = storage;
			}
			else
			{
				// Without a copy the source object becomes this record's storage, so later setter
				// calls write into the source; this cast throws if the source is not an
				// XmlInfoSet.
				storage = (ZenriNex.XmlInfoSet) data;
			}
			
			// Fields are taken from the source's own schema element, and a field counts as present
			// only when the source returns non-null child data for it.
			foreach (ZenriNex.Schema.ElementField item in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(item.Name) == null) continue;
				initializedFields[item.Name] = true;
			}
		}
		[ZenriNex.CeliumGenerated()]
		public class BaseField
		{
			private string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			/// <summary>
			/// Lets field objects be passed wherever a field-name string is expected; converting a
			/// null BaseField throws NullReferenceException.
			/// </summary>
			public static implicit operator string (FieldDefinitionTypeServicesActionsRequiredRoles.BaseField bf)
			{
				return bf.field;
			}
		}
	
		[ZenriNex.CeliumGenerated()]
		public class RoleField : FieldDefinitionTypeServicesActionsRequiredRoles.BaseField
		{
			public RoleField(string a) : base(a)
			{
			}
		}
		[ZenriNex.CeliumGenerated()]
		public class _CreatedByField : FieldDefinitionTypeServicesActionsRequiredRoles.BaseField
		{
			public _CreatedByField(string a) : base(a)
			{
			}
		}
		[ZenriNex.CeliumGenerated()]
		public class _CreatedDateField : FieldDefinitionTypeServicesActionsRequiredRoles.BaseField
		{
			public _CreatedDateField(string a) : base(a)
			{
			}
		}
		[ZenriNex.CeliumGenerated()]
		public class _ModifiedByField : FieldDefinitionTypeServicesActionsRequiredRoles.BaseField
		{
			public _ModifiedByField(string a) : base(a)
			{
			}
		}
		[ZenriNex.CeliumGenerated()]
		public class _ModifiedDateField : FieldDefinitionTypeServicesActionsRequiredRoles.BaseField
		{
			public _ModifiedDateField(string a) : base(a)
			{
			}
		}
		[ZenriNex.CeliumGenerated()]
		public class IDField : FieldDefinitionTypeServicesActionsRequiredRoles.BaseField
		{
			public IDField(string a) : base(a)
			{
			}
		}
	
		[ZenriNex.CeliumGenerated()]
		public class Predicate
		{
			public string Text;
		}
	
		[ZenriNex.CeliumGenerated()]
		public class Pred
		{
			/// <summary>
			/// Builds text of the form `Role ="x"` for val "x"; a null val throws on
			/// val.ToString().
			/// </summary>
			public static FieldDefinitionTypeServicesActionsRequiredRoles.Predicate Role(string val)
			{
				string q = "\"";
				FieldDefinitionTypeServicesActionsRequiredRoles.Predicate p = new FieldDefinitionTypeServicesActionsRequiredRoles.Predicate();
				p.Text ="Role =" + q + val.ToString() + q; 
				return p;
			}
			public static FieldDefinitionTypeServicesActionsRequiredRoles.Predicate _CreatedBy(string val)
			{
				string q = "\"";
				FieldDefinitionTypeServicesActionsRequiredRoles.Predicate p = new FieldDefinitionTypeServicesActionsRequiredRoles.Predicate();
				p.Text ="_CreatedBy =" + q + val.ToString() + q; 
				return p;
			}
			public static FieldDefinitionTypeServicesActionsRequiredRoles.Predicate _CreatedDate(System.DateTime val)
			{
				string q = "\"";
				FieldDefinitionTypeServicesActionsRequiredRoles.Predicate p = new FieldDefinitionTypeServicesActionsRequiredRoles.Predicate();
				// The date is formatted with DateTime.ToString(), so the text follows the current
				// culture's date format.
				p.Text ="_CreatedDate =" + q + val.ToString() + q; 
				return p;
			}
			public static FieldDefinitionTypeServicesActionsRequiredRoles.Predicate _ModifiedBy(string val)
			{
				string q = "\"";
				FieldDefinitionTypeServicesActionsRequiredRoles.Predicate p = new FieldDefinitionTypeServicesActionsRequiredRoles.Predicate();
				p.Text ="_ModifiedBy =" + q + val.ToString() + q; 
				return p;
			}
			public static FieldDefinitionTypeServicesActionsRequiredRoles.Predicate _ModifiedDate(System.DateTime val)
			{
				string q = "\"";
				FieldDefinitionTypeServicesActionsRequiredRoles.Predicate p = new FieldDefinitionTypeServicesActionsRequiredRoles.Predicate();
				p.Text ="_ModifiedDate =" + q + val.ToString() + q; 
				return p;
			}
			public static FieldDefinitionTypeServicesActionsRequiredRoles.Predicate ID(string val)
			{
				string q = "\"";
				FieldDefinitionTypeServicesActionsRequiredRoles.Predicate p = new FieldDefinitionTypeServicesActionsRequiredRoles.Predicate();
				p.Text ="ID =" + q + val.ToString() + q; 
				return p;
			}
		}
	
		[ZenriNex.CeliumGenerated()]
		public class Fields
		{
			public static FieldDefinitionTypeServicesActionsRequiredRoles.RoleField Role = new FieldDefinitionTypeServicesActionsRequiredRoles.RoleField("Role");
			public static FieldDefinitionTypeServicesActionsRequiredRoles._CreatedByField _CreatedBy = new FieldDefinitionTypeServicesActionsRequiredRoles._CreatedByField("_CreatedBy");
			public static FieldDefinitionTypeServicesActionsRequiredRoles._CreatedDateField _CreatedDate = new FieldDefinitionTypeServicesActionsRequiredRoles._CreatedDateField("_CreatedDate");
			public static FieldDefinitionTypeServicesActionsRequiredRoles._ModifiedByField _ModifiedBy = new FieldDefinitionTypeServicesActionsRequiredRoles._ModifiedByField("_ModifiedBy");
			public static FieldDefinitionTypeServicesActionsRequiredRoles._ModifiedDateField _ModifiedDate = new FieldDefinitionTypeServicesActionsRequiredRoles._ModifiedDateField("_ModifiedDate");
			public static FieldDefinitionTypeServicesActionsRequiredRoles.IDField ID = new FieldDefinitionTypeServicesActionsRequiredRoles.IDField("ID");
		}
	
		public override ZenriNex.Schema Schema
		{
			set
			{
			storage.Schema = value;
			}
			get
			{
				return storage.Schema;
			}
		}
		public override string SchemaElementName
		{
			set
			{
				storage.SchemaElementName = value;
			}
			get
			{
				return storage.SchemaElementName;
			}
		}
		/// <summary>
		/// Sets the status to Changed and adds the field name to the changed-field hashtable,
		/// creating that table when the entry is null or DBNull; recording the same name again only
		/// overwrites true.
		/// </summary>
		public override void ChangedField(string fieldName) 
		{
			this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
			if (storage["___ChangedFields"] == System.DBNull.Value || storage["___ChangedFields"] == null)
			{
				storage["___ChangedFields"] = new System.Collections.Hashtable();
			}
			System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage["___ChangedFields"];
			changedFields[fieldName] = true;
		}
		/// <summary> 
		/// Services() method returns an object that can be used for performing actions 
		/// </summary> 
		public FieldDefinitionTypeServicesActionsRequiredRolesTypeServices Services(ZenriNex.IApplicationRepository app) 
		{ 
			// Creates a new services object bound to app.Host on every call.
			return new FieldDefinitionTypeServicesActionsRequiredRolesTypeServices(app.Host); 
		} 
		public string Role
		{
			set
			{
				storage["Role"] = value;
				ChangedField("Role");
			}
			get
			{

				object result = storage["Role"];
				// Missing or DBNull values read as an empty string, so an unset Role cannot be
				// told apart from an empty one through this getter.
				if (result == null || result == DBNull.Value) return "";
				return (string)result;
			}
		}
		public string _CreatedBy
		{
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
			get
			{

				object result = storage["_CreatedBy"];
				if (result == null || result == DBNull.Value) return "";
				return (string)result;
			}
		}
		public System.DateTime _CreatedDate
		{
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
			get
			{

				object result = storage["_CreatedDate"];
				// Missing or DBNull dates read as Radeo.Utilities.Utility.NullDate instead of
				// throwing on the unboxing cast.
				if (result == null || result == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)result;
			}
		}
		public string _ModifiedBy
		{
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
			get
			{

				object result = storage["_ModifiedBy"];
				if (result == null || result == DBNull.Value) return "";
				return (string)result;
			}
		}
		public System.DateTime _ModifiedDate
		{
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
			get
			{

				object result = storage["_ModifiedDate"];
				if (result == null || result == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)result;
			}
		}
		public string ID
		{
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
			get
			{

				object result = storage["ID"];
				if (result == null || result == DBNull.Value) return "";
				return (string)result;
			}
		}
		/// <summary>
		/// Forwards to the base class's one-argument ImportData, not to the two-argument override
		/// above.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) 
		{
				base.ImportData(data);
		}
	}
}
