/*
 * Wraps one ApplicationNotificationsFilterForChangeLog record held in an XmlInfoSet and exposes it
 * through typed properties. Getters turn null or DBNull into default values, and setters write the
 * value and then call ChangedField. ChangedField marks the record Changed and adds the field name
 * to a hashtable kept in storage under a reserved key. GetChanges later reads that hashtable to
 * copy only those fields into a fresh node. ImportData either copies or adopts a source node and
 * records which schema fields had data, which IsPresent then reports.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationNotificationsFilterForChangeLog")]
	[CeliumGeneratedAttribute()]
	public class ApplicationNotificationsFilterForChangeLog : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationNotificationsFilterForChangeLog {
	
		/// <summary>
		/// Reserved storage key under which ChangedField keeps its hashtable of changed field
		/// names; ImportData also passes it to XmlInfoSet.ImportData.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		private IQueryEngineHost host;

		//Used by GetChanges...
		public bool ChangesOnly;
		
		/// <summary>
		/// Storage is created first because the Schema and SchemaElementName setters write through
		/// to it; the schema is then resolved from the host by its identifier.
		/// </summary>
		public ApplicationNotificationsFilterForChangeLog(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationNotificationsFilterForChangeLog";
			App = app;
		}

		/// <summary>
		/// Assigns nothing here; Schema and SchemaElementName read and write through storage, so
		/// storage must be set by other means before they are used.
		/// </summary>
		public ApplicationNotificationsFilterForChangeLog()
		{
		}
		
		public ApplicationNotificationsFilterForChangeLog(IDataSource source) : this(source, true)
		{}
		
		/// <summary>
		/// ImportData runs before Schema and SchemaElementName are taken from the source, so a
		/// copying import builds its XmlInfoSet from the values of the freshly created storage. The
		/// source must implement both IDataSourceNode and IProvidesSchema, or a cast throws.
		/// </summary>
		public ApplicationNotificationsFilterForChangeLog(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		public ApplicationNotificationsFilterForChangeLog(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Builds a new node over the same schema and element, flagged ChangesOnly, then copies the
		/// value of each field named in the changed-fields hashtable. For example, after setting
		/// Version and Server, the result holds just those two values. An Unchanged record, or one
		/// with no hashtable, yields an empty node.
		/// </summary>
		public ApplicationNotificationsFilterForChangeLog GetChanges()
		{
			var result = new ApplicationNotificationsFilterForChangeLog(this.Schema, this.Schema.FindElement(SchemaElementName));
			result.ChangesOnly = true;

			if (ChangeStatus == ChangeStatus.Unchanged) return result;
			
			if(storage.Contains(ChangedFieldsID)) {
				
				var fc = ((Hashtable)storage[ChangedFieldsID]);
				
				foreach(string field in fc.Keys) {
					result.storage[field] = storage[field];
				}
				
				return result;
			}
			
			return result;
		}

		public ChangeStatus ChangeStatus 
		{
			// A record with no status key reads as Unchanged, so data that was freshly imported or
			// constructed counts as unmodified until a setter runs.
			get { return storage.Contains("___ChangeStatus") ? (ChangeStatus) storage["___ChangeStatus"] : ChangeStatus.Unchanged; }
			set { storage["___ChangeStatus"] = value; }
		}
	
		[CeliumGeneratedAttribute()]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Rebuilds the array on every call: existing references are copied into a list, the
			/// new one is appended and the array is replaced. For example, two existing fields
			/// become three, with the new one last; a null Fields array starts empty.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				var fList = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				var fieldRef = new FieldReference((string)field);
				fieldRef.AggregateType = aggType;
				fList.Add(fieldRef);
				this.Fields = fList.ToArray();
			}
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
		[CeliumGeneratedAttribute()]
		public class Fields
		{
			public Fields()
			{
			}
			/// <summary>
			/// Each entry carries its field name string, which BaseField hands out through its
			/// implicit string conversion, as used by IsPresent and QueryRequest.AddField.
			/// </summary>
			public static ReleaseDateField ReleaseDate = new ReleaseDateField("ReleaseDate");
			public static ReleaseTypeField ReleaseType = new ReleaseTypeField("ReleaseType");
			public static VersionField Version = new VersionField("Version");
			public static ServerField Server = new ServerField("Server");
			public static TargetField Target = new TargetField("Target");
			public static UserField User = new UserField("User");
			public static ToDoListItemField ToDoListItem = new ToDoListItemField("ToDoListItem");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		[CeliumGeneratedAttribute()]
		public class Pred
		{
			/// <summary>
			/// Each method yields the field name, a space, an equals sign and the value in double
			/// quotes; for example, Version("1.2") gives Version ="1.2". DateTime values use
			/// ToString(), so their format follows the current culture. A null string argument
			/// throws NullReferenceException.
			/// </summary>
			public static Predicate ReleaseDate(System.DateTime val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "ReleaseDate =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate ReleaseType(string val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "ReleaseType =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate Version(string val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "Version =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate Server(string val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "Server =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate Target(string val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "Target =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate User(string val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "User =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate ToDoListItem(string val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "ToDoListItem =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate _CreatedBy(string val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "_CreatedBy =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate _CreatedDate(System.DateTime val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "_CreatedDate =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "_ModifiedBy =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate _ModifiedDate(System.DateTime val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "_ModifiedDate =" + e + val.ToString() + e;
				return pr;
			}
			public static Predicate ID(string val)
			{
				string e = "\"";
				Predicate pr = new Predicate();
				pr.Text = "ID =" + e + val.ToString() + e;
				return pr;
			}
		}
		[CeliumGeneratedAttribute()]
		public class BaseField
		{
			/// <summary>
			/// The field name exactly as passed in; it is returned only through the implicit
			/// conversion below.
			/// </summary>
			string field;
		
			public BaseField(string field)
			{
				this.field = field;
			}
			
			/// <summary>
			/// Converting a null BaseField throws NullReferenceException here.
			/// </summary>
			public static implicit operator string (BaseField bf)
			{
				return (bf.field);
			}
		}
		
		/// <summary>
		/// Each per-field subclass adds nothing but a distinct type for its field name.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class ReleaseDateField : BaseField
		{
			public ReleaseDateField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class ReleaseTypeField : BaseField
		{
			public ReleaseTypeField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class VersionField : BaseField
		{
			public VersionField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class ServerField : BaseField
		{
			public ServerField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class TargetField : BaseField
		{
			public TargetField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class UserField : BaseField
		{
			public UserField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class ToDoListItemField : BaseField
		{
			public ToDoListItemField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a)
			{}
		}
		[CeliumGeneratedAttribute()]
		public class Predicate
		{
			/// <summary>
			/// Holds the predicate text built by the Pred methods.
			/// </summary>
			public string Text;
		}

		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		/// <summary>
		/// True only for fields that ImportData found with child data. Setters do not add to this
		/// table, so a value set only in code is not reported.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Maps field name to true; it is filled only by ImportData and never cleared here.
		/// </summary>
		Hashtable initializedFields = new Hashtable();

		/// <summary>
		/// Looks up the schema by its identifier on every call, with no caching.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationNotificationsFilterForChangeLog");
		}
		
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationNotificationsFilterForChangeLog").FindField(fieldName);
		}
		
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only node data is accepted; anything else throws InvalidCastException before storage
			// changes.
			if (data is IDataSourceNode == false) throw new InvalidCastException();

			// Copying builds a separate XmlInfoSet with this node's current schema and element
			// name, so later writes leave the source untouched. Otherwise storage becomes the
			// source object itself, writes through this wrapper land in it, and the cast throws
			// InvalidCastException if the source is not an XmlInfoSet.
			if(copyData) {
				var cpy = new XmlInfoSet();
				cpy.Schema = this.Schema;
				cpy.SchemaElementName = this.SchemaElementName;
				cpy.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = cpy;
			} else {
				this.storage = (XmlInfoSet)data;
			}
			
			// Field presence is checked against the source's own schema element, not this node's.
			var ct = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
			
			foreach(ZenriNex.Schema.ElementField ele in ct.Fields.Values) {
				if(data.GetChildData(ele.Name) != null) initializedFields[ele.Name] = true;
			}
		}
		
		/// <summary>
		/// Schema and element name live in storage, so replacing storage in ImportData replaces
		/// them as well.
		/// </summary>
		public override ZenriNex.Schema Schema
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
		/// Every setter call overwrites the status with Changed, including on a record marked New.
		/// A missing, null or DBNull table is replaced by a new Hashtable, and repeated changes to
		/// one field leave a single key.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Changed;

			if(storage[ChangedFieldsID]==DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			
			var fieldsChanged = ((Hashtable)storage[ChangedFieldsID]);
			fieldsChanged[fieldName] = true;
		}

		/// <summary>
		/// Returns a new services object on every call, bound to the app's host.
		/// </summary>
		public ApplicationNotificationsFilterForChangeLogTypeServices Services(IApplicationRepository app)
		{
			return new ApplicationNotificationsFilterForChangeLogTypeServices(app.Host);
		}

		public System.DateTime ReleaseDate {
			get
			{
				object val = storage["ReleaseDate"];
				// A missing date reads as Utility.NullDate rather than throwing.
				if(val == null || val == DBNull.Value) return Utility.NullDate;
				return (System.DateTime)val;
			}
			set
			{
				storage["ReleaseDate"] = value; ChangedField("ReleaseDate");
			}
		}
		public ReleaseTypes ReleaseType {
			get
			{
				object val = storage["ReleaseType"];
				// Enum fields are stored as member-name strings and parsed back, and a missing
				// value reads as EarlyPreview. A stored string that names no member makes
				// Enum.Parse throw.
				if(val == null || val == DBNull.Value) return ReleaseTypes.EarlyPreview;
				return (ReleaseTypes)System.Enum.Parse(typeof(ReleaseTypes), val.ToString());
			}
			set
			{
				storage["ReleaseType"] = value.ToString(); ChangedField("ReleaseType");
			}
		}
		public string Version {
			get
			{
				object val = storage["Version"];
				// A missing string reads as the empty string, so the getter cannot tell an unset
				// field from one set to empty; IsPresent covers imported fields.
				if(val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["Version"] = value; ChangedField("Version");
			}
		}
		public string Server {
			get
			{
				object val = storage["Server"];
				if(val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["Server"] = value; ChangedField("Server");
			}
		}
		public DeploymentType Target {
			get
			{
				object val = storage["Target"];
				// A missing Target reads as Production.
				if(val == null || val == DBNull.Value) return DeploymentType.Production;
				return (DeploymentType)System.Enum.Parse(typeof(DeploymentType), val.ToString());
			}
			set
			{
				storage["Target"] = value.ToString(); ChangedField("Target");
			}
		}
		public string User {
			get
			{
				object val = storage["User"];
				if(val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["User"] = value; ChangedField("User");
			}
		}
		public string ToDoListItem {
			get
			{
				object val = storage["ToDoListItem"];
				if(val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["ToDoListItem"] = value; ChangedField("ToDoListItem");
			}
		}
		public string _CreatedBy {
			get
			{
				object val = storage["_CreatedBy"];
				if(val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["_CreatedBy"] = value; ChangedField("_CreatedBy");
			}
		}
		public System.DateTime _CreatedDate {
			get
			{
				object val = storage["_CreatedDate"];
				if(val == null || val == DBNull.Value) return Utility.NullDate;
				return (System.DateTime)val;
			}
			set
			{
				storage["_CreatedDate"] = value; ChangedField("_CreatedDate");
			}
		}
		public string _ModifiedBy {
			get
			{
				object val = storage["_ModifiedBy"];
				if(val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy");
			}
		}
		public System.DateTime _ModifiedDate {
			get
			{
				object val = storage["_ModifiedDate"];
				if(val == null || val == DBNull.Value) return Utility.NullDate;
				return (System.DateTime)val;
			}
			set
			{
				storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate");
			}
		}
		public string ID {
			get
			{
				object val = storage["ID"];
				if(val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["ID"] = value; ChangedField("ID");
			}
		}
	}
}
