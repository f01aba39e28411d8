/*
 * Represents one _ViewBy record whose field values live in the XmlInfoSet storage, keyed by field
 * name. Each property setter writes its value and then calls ChangedField. ChangedField sets the
 * status to Update and records the field name in a Hashtable kept in the same storage under
 * "___ChangedFields". GetChanges uses that table to copy only the changed fields into a new
 * instance. ImportData either copies a source node or adopts it, then notes which schema fields
 * arrived with data, and IsPresent reads that record. Nested classes provide typed field-name
 * constants, quoted equality predicate text and query field lists.
 */
using System;
using System.Collections;
using ZenriNex;
using System.Xml.Serialization;
using System.Collections.Generic;
using static BribeNia.DbFramework.Schema.Interfaces;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;



namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	///    Definition of Class _ViewBy
	/// </summary>
	
	[ZenriNex.CeliumGeneratedAttribute()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_ViewBy")]
	public class _ViewBy: BaseNode, IProvidesSchema, ISupportsSaxda, I_ViewBy
	{
		
		#region Construction and Initialization
		
		private IQueryEngineHost			host;
		
		/// <summary>
		/// Storage is created first because Schema and SchemaElementName forward to it.
		/// </summary>
		public _ViewBy(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "_ViewBy";
			this.App = app;
		}
		
		/// <summary>
		/// GetChanges uses this to build an empty instance with the same schema and element name.
		/// </summary>
		public _ViewBy(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
		public _ViewBy()
		{
		}
		
		
		public _ViewBy(IDataSource source): this(source, true)
		{
		}
		
		/// <summary>
		/// ImportData runs before the schema is copied, so a copied node first gets this instance's
		/// current schema settings. The source's own schema and element name then replace them, and
		/// the source must implement IProvidesSchema or the cast throws.
		/// </summary>
		public _ViewBy(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			this.ImportData(source, copy);
			
			this.Schema = ((IProvidesSchema) source).Schema;
			this.SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
		}
		
		public bool		ChangesOnly;

		/// <summary>
		/// An unchanged record gives an empty result. Otherwise only the values named in the
		/// changed-fields table are copied. For example, after setting Role and ID, the result
		/// holds just those two. The status and the table itself are not copied. A record whose
		/// status was set directly, with no table, also yields an empty result.
		/// </summary>
		public _ViewBy GetChanges()
		{
			_ViewBy result = new _ViewBy(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			result.ChangesOnly = true;
			
			if (this.ChangeStatus == ChangeStatus.NotChanged)
				return result;
		
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
				
				foreach (string field in changedFields.Keys)
				{
					result.storage[field] = storage[field];
				}
				
				return result;
			}
			
			return result;
		}
		
		/// <summary>
		/// A missing "___ChangeStatus" key reads as NotChanged.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
					return ChangeStatus.NotChanged;
					
				return (ChangeStatus) (int) storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return this.ExportData();
		}
		
		/// <summary>
		/// Only ImportData fills this table; property setters never add to it. IsPresent therefore
		/// reports fields that came with imported data, not fields assigned later.
		/// </summary>
		private Hashtable 		initializedFields = new Hashtable();
		
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string) field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		
		#endregion
		#region Generated Code
		
		/// <summary>
		/// Null and DBNull both read as an empty string, so an unset field and an empty one look
		/// the same. The date properties use Utility.NullDate in the same way.
		/// </summary>
		public string Role
		{
			get 
			{ 
				object val = storage["Role"];
				if (val == null || val == DBNull.Value)
					return "";
				return (string) val;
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
				object val = storage["User"];
				if (val == null || val == DBNull.Value)
					return "";
				return (string) val;
			}
			set
			{
				storage["User"] = value;
				ChangedField("User");
			}
		}
		
		
		public string _CreatedBy
		{
			get 
			{ 
				object val = storage["_CreatedBy"];
				if (val == null || val == DBNull.Value)
					return "";
				return (string) val;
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
				return (DateTime) val;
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
				return (string) val;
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
				return (DateTime) val;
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
				return (string) val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class QueryRequest: QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the existing Fields array, or starts empty if it is null, then appends the
			/// new reference and replaces the array. For example, two fields plus one gives a
			/// three-item array.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				List<FieldReference> lstReferences = new List<FieldReference>();
				if (this.Fields != null)
					lstReferences.AddRange(this.Fields);
				FieldReference fieldReference = new FieldReference((string) field);
				fieldReference.AggregateType = aggType;
				lstReferences.Add(fieldReference);
				this.Fields = lstReferences.ToArray();
			}
		}
		
		#region Field Definitions
				
		/// <summary>
		/// Wraps a field name. The implicit string conversion lets any field constant be used
		/// wherever a name is needed, such as in FieldReference.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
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
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class RoleField : BaseField
		{
		    public RoleField(string a) : base(a) { }
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class UserField : BaseField
		{
		    public UserField(string a) : base(a) { }
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedByField : BaseField
		{
		    public _CreatedByField(string a) : base(a) { }
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedDateField : BaseField
		{
		    public _CreatedDateField(string a) : base(a) { }
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedByField : BaseField
		{
		    public _ModifiedByField(string a) : base(a) { }
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedDateField : BaseField
		{
		    public _ModifiedDateField(string a) : base(a) { }
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class IDField : BaseField
		{
		    public IDField(string a) : base(a) { }
		}		
		#endregion
		
		#region Predicate functions
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Predicate
		{
			public string Text;
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Pred
		{
		    public static Predicate Role(string val)
		    {
		    	string quo = "\"";
		        Predicate pred = new Predicate();
				pred.Text = "Role =" + quo + val.ToString() + quo;
				return pred;
		    }
		    public static Predicate User(string val)
		    {
		    	string quo = "\"";
		        Predicate pred = new Predicate();
				pred.Text = "User =" + quo + val.ToString() + quo;
				return pred;
		    }
		    public static Predicate _CreatedBy(string val)
		    {
		    	string quo = "\"";
		        Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + quo + val.ToString() + quo;
				return pred;
		    }
		    public static Predicate _CreatedDate(DateTime val)
		    {
		    	string quo = "\"";
		        Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + quo + val.ToString() + quo;
				return pred;
		    }
		    public static Predicate _ModifiedBy(string val)
		    {
		    	string quo = "\"";
		        Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + quo + val.ToString() + quo;
				return pred;
		    }
		    public static Predicate _ModifiedDate(DateTime val)
		    {
		    	string quo = "\"";
		        Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + quo + val.ToString() + quo;
				return pred;
		    }
		    public static Predicate ID(string val)
		    {
		    	string quo = "\"";
		        Predicate pred = new Predicate();
				pred.Text = "ID =" + quo + val.ToString() + quo;
				return pred;
		    }
		}
		
		#endregion
		
		#region Field constants
		
		/// <summary>
		/// One shared instance per field, whose name string matches the property name.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Fields
		{
			public static RoleField Role = new RoleField("Role");
			public static UserField User = new UserField("User");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		#endregion
		#endregion

		#region Schema Properties

		/// <summary>
		/// Stored in storage next to the field values. It is also passed to XmlInfoSet.ImportData
		/// when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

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

		/// <summary>
		/// Overwrites any earlier status, Insert or Delete included, with Update. The table is
		/// created on the first change, and because it is keyed by name, setting a field twice
		/// records it once.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ChangeStatus.Update;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
					storage[ChangedFieldsID] = new Hashtable();
			
			Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}


		public override string SchemaElementName
		{
			get
			{
				return this.storage.SchemaElementName;
			}
			set
			{
				storage.SchemaElementName = value;
			}
		}

		/// <summary>
		/// Both lookups resolve the schema by its fixed id on every call.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("_ViewBy");
		}
		
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("_ViewBy").FindField(fieldName);
		}
		
		#endregion
		
		#region Data Operations
		
		/// <summary>
		/// Non-node input throws InvalidCastException before storage changes. A copy gets this
		/// instance's current schema settings, while copyData false keeps the caller's XmlInfoSet
		/// itself. Then each field defined for the source's element that has non-null child data is
		/// marked initialized. That set is never cleared here, so repeated imports add to it.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
				
			if (copyData)
			{
				XmlInfoSet newNode = new XmlInfoSet();
				newNode.Schema = this.Schema;
				newNode.SchemaElementName = this.SchemaElementName;
				
				newNode.ImportData((IDataSourceNode) data, ChangedFieldsID);
				storage = newNode;
			}
			else
			{
				storage = (XmlInfoSet) data;
			}
			
			ZenriNex.Schema schema = ((IProvidesSchema) data).Schema;
			
			foreach (ZenriNex.Schema.ElementField ef in schema.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(ef.Name) != null)
					initializedFields[ef.Name] = true;
			}
		}

		#endregion


		#region ISupportsSaxda Members

		/// <summary>
		/// Forwards to the single-argument ImportData overload.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			this.ImportData(data);
		}

		#endregion

		/// <summary>
		/// Builds a new services object on every call from the application's host.
		/// </summary>
		public _ViewByTypeServices Services(IApplicationRepository app)
		{
			return new _ViewByTypeServices(app.Host);
		}
	}
}
