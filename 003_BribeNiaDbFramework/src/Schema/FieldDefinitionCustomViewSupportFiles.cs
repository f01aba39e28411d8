/*
 * Wraps one FieldDefinitionCustomViewSupportFiles record whose values live in an XmlInfoSet keyed
 * by field name. Beside the data, the XmlInfoSet holds two bookkeeping entries: the change status
 * and a Hashtable of changed field names. Typed getters turn null or DBNull into a default, and
 * each setter stores the value and then calls ChangedField. GetChanges reads that table to build a
 * copy holding only the edited fields. ImportData copies or adopts a source and records which
 * schema fields arrived non-null, which IsPresent then reports.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using ZenriNex;
    using static ZenriNex.QuerySource;
    
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionCustomViewSupportFiles")]
	[CeliumGeneratedAttribute()]
	public class FieldDefinitionCustomViewSupportFiles : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionCustomViewSupportFiles
	{
		/// <summary>
		/// Storage key of the Hashtable of changed field names. It sits in the same XmlInfoSet as
		/// the field values and is also handed to the storage's ImportData.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;
		
		private IQueryEngineHost host;
		/// <summary>
		/// Filled only by ImportData and never cleared, so names gathered from several imports add
		/// up. Setting a property does not add its name here.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		
		public FieldDefinitionCustomViewSupportFiles(IApplicationRepository app) {
			this.storage = new XmlInfoSet();
			this.host = app.Host;
			this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionCustomViewSupportFiles";
			this.App = app;
		}
			
		/// <summary>
		/// Used by GetChanges to make an empty record with the same schema and element name as the
		/// original.
		/// </summary>
		public FieldDefinitionCustomViewSupportFiles(Schema schema, Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		/// <summary>
		/// Assigns no storage here, so the instance depends on whatever the base class provides.
		/// </summary>
		public FieldDefinitionCustomViewSupportFiles()
		{
		}
		
		public FieldDefinitionCustomViewSupportFiles(IDataSource source) : this(source, true)
		{
		}
		
		/// <summary>
		/// The source must implement IProvidesSchema, or the casts throw InvalidCastException. Its
		/// schema and element name are applied only after ImportData, replacing whatever the fresh
		/// storage had.
		/// </summary>
		public FieldDefinitionCustomViewSupportFiles(IDataSource source, bool copy)
		{
			this.storage = new XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns an empty record when the status is None or no change table exists. Otherwise it
		/// copies just the listed fields: after setting Name and ID, the result holds those two
		/// values. The values are written straight into storage, so the copy gets no change table
		/// or status of its own.
		/// </summary>
		public FieldDefinitionCustomViewSupportFiles GetChanges() {
			FieldDefinitionCustomViewSupportFiles ret = new FieldDefinitionCustomViewSupportFiles(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			ret.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.None) { return ret; }
			if (storage.Contains(ChangedFieldsID)) {
				Hashtable changed = (Hashtable)storage[ChangedFieldsID];
				foreach (string key in changed.Keys) {
					ret.storage[key] = storage[key];
				}
				return ret;
			}
			return ret;
		}
		
		/// <summary>
		/// A record whose storage has no status entry reads as None.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get {
				if (!this.storage.Contains("___ChangeStatus")) { return ChangeStatus.None; }
				return (ChangeStatus)this.storage["___ChangeStatus"];
			}
			set {
				this.storage["___ChangeStatus"] = value;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}
		
		public bool IsPresent(FieldDefinitionCustomViewSupportFiles.BaseField field) {
			return this.IsPresent((string)field);
		}
		
		public bool IsPresent(string fieldName) {
			return this.initializedFields.Contains(fieldName);
		}
		
		public static Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionCustomViewSupportFiles");
		}
		
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionCustomViewSupportFiles").FindField(fieldName);
		}
		
		
		/// <summary>
		/// Data that is not a node throws InvalidCastException. The presence scan walks the field
		/// list of the source's own schema element and marks every field whose child data is not
		/// null.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			if (!(data is IDataSourceNode)) {
				throw new InvalidCastException();
			}
			if (copyData) {
				XmlInfoSet _storage = new XmlInfoSet();
				_storage.Schema = this.Schema;
				_storage.SchemaElementName = this.SchemaElementName;
				_storage.ImportData((IDataSourceNode)data, ChangedFieldsID);
				this.storage = _storage;
			}
			else {
				storage = (XmlInfoSet)data;
			}
			foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(field.Name) != null) { this.initializedFields[field.Name] = true; }
			}
		}
		public override Schema Schema {
			get {
				return this.storage.Schema;
			} set {
				this.storage.Schema = value;
			}
		}
		
		public override string SchemaElementName {
			get {
				return this.storage.SchemaElementName;
			} set {
				this.storage.SchemaElementName = value;
			}
		}
		
		/// <summary>
		/// The change table is created on first use when its entry is null or DBNull. Names are
		/// Hashtable keys, so editing a field twice records it once.
		/// </summary>
		public override void ChangedField(string fieldName) {
			this.ChangeStatus = ChangeStatus.Changed;
			if ((this.storage[ChangedFieldsID] == DBNull.Value) || (this.storage[ChangedFieldsID] == null)) { this.storage[ChangedFieldsID] = new Hashtable(); }
			Hashtable changed = (Hashtable)this.storage[ChangedFieldsID];
			changed[fieldName] = true;
		}
		
		public FieldDefinitionCustomViewSupportFilesTypeServices Services(IApplicationRepository app) {
			return new FieldDefinitionCustomViewSupportFilesTypeServices(app.Host);
		}
		
		
		/// <summary>
		/// Setting null or an equal value still records a change. After Name is set to null, the
		/// getter returns "".
		/// </summary>
		public string Name {
			get {
				object val = this.storage["Name"];
				if (val == null || val == DBNull.Value) {
					return "";
				}
				return (string)val;
			}
			set {
				this.storage["Name"] = value; 
				this.ChangedField("Name");
			}
		}
		
		public FileData File {
			get {
				object val = this.storage["File"];
				if (val == null || val == DBNull.Value) {
					return null;
				}
				return (global::ZenriNex.FileData)val;
			}
			set {
				this.storage["File"] = value; 
				this.ChangedField("File");
			}
		}
		
		public string _CreatedBy {
			get {
				object val = this.storage["_CreatedBy"];
				if (val == null || val == DBNull.Value) {
					return "";
				}
				return (string)val;
			}
			set {
				this.storage["_CreatedBy"] = value; 
				this.ChangedField("_CreatedBy");
			}
		}
		
		/// <summary>
		/// A missing or DBNull date reads as Utility.NullDate, not DateTime.MinValue.
		/// </summary>
		public System.DateTime _CreatedDate {
			get {
				object val = this.storage["_CreatedDate"];
				if (val == null || val == DBNull.Value) {
					return Utility.NullDate;
				}
				return (global::System.DateTime)val;
			}
			set {
				this.storage["_CreatedDate"] = value; 
				this.ChangedField("_CreatedDate");
			}
		}
		
		public string _ModifiedBy {
			get {
				object val = this.storage["_ModifiedBy"];
				if (val == null || val == DBNull.Value) {
					return "";
				}
				return (string)val;
			}
			set {
				this.storage["_ModifiedBy"] = value; 
				this.ChangedField("_ModifiedBy");
			}
		}
		
		public System.DateTime _ModifiedDate {
			get {
				object val = this.storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value) {
					return Utility.NullDate;
				}
				return (global::System.DateTime)val;
			}
			set {
				this.storage["_ModifiedDate"] = value; 
				this.ChangedField("_ModifiedDate");
			}
		}
		
		public string ID {
			get {
				object val = this.storage["ID"];
				if (val == null || val == DBNull.Value) {
					return "";
				}
				return (string)val;
			}
			set {
				this.storage["ID"] = value; 
				this.ChangedField("ID");
			}
		}
		
		/// <summary>
		/// Passes the data to the base class's one-argument ImportData rather than calling the
		/// two-argument override here.
		/// </summary>
		void global::ZenriNex.ISupportsSaxda.ImportData(global::ZenriNex.IDataSource data) {
			base.ImportData(data);
		}

		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class QueryRequest : QueryRequestDetails {
			/// <summary>
			/// The existing Fields array is copied into a list, extended and written back as a new
			/// array, with null treated as empty. With two fields present, the call leaves three.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType) {
				List<FieldReference> fldList = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference((string)field);
				fr.AggregateType = aggType;
				fldList.Add(fr);
				this.Fields = fldList.ToArray();
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class BaseField {
			private string field;
			public BaseField(string field) {
				this.field = field;
			}
			public static implicit operator global::System.String(BaseField bf) {
				return bf.field;
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class NameField : BaseField {
			public NameField(string a) : base(a) {}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class FileField : BaseField {
			public FileField(string a) : base(a) {}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string a) : base(a) {}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string a) : base(a) {}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string a) : base(a) {}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string a) : base(a) {}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class IDField : BaseField {
			public IDField(string a) : base(a) {}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Predicate {
			public string Text;
		}
	
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Pred {
			/// <summary>
			/// Produces text of the form Name ="abc". The value is inserted as is, and a null value
			/// throws on ToString.
			/// </summary>
			public static FieldDefinitionCustomViewSupportFiles.Predicate Name(string val) {
				string q = "\"";
				FieldDefinitionCustomViewSupportFiles.Predicate pred = new FieldDefinitionCustomViewSupportFiles.Predicate();
				pred.Text = "Name =" + q + val.ToString() + q;
				return pred;
			}
			/// <summary>
			/// The quote string is empty, so the FileData's ToString text appears unquoted.
			/// </summary>
			public static FieldDefinitionCustomViewSupportFiles.Predicate File(global::ZenriNex.FileData val) {
				string q = "";
				FieldDefinitionCustomViewSupportFiles.Predicate pred = new FieldDefinitionCustomViewSupportFiles.Predicate();
				pred.Text = "File =" + q + val.ToString() + q;
				return pred;
			}
			public static FieldDefinitionCustomViewSupportFiles.Predicate _CreatedBy(string val) {
				string q = "\"";
				FieldDefinitionCustomViewSupportFiles.Predicate pred = new FieldDefinitionCustomViewSupportFiles.Predicate();
				pred.Text = "_CreatedBy =" + q + val.ToString() + q;
				return pred;
			}
			/// <summary>
			/// DateTime.ToString() uses the current culture, so the quoted text varies with the
			/// thread's culture settings.
			/// </summary>
			public static FieldDefinitionCustomViewSupportFiles.Predicate _CreatedDate(global::System.DateTime val) {
				string q = "\"";
				FieldDefinitionCustomViewSupportFiles.Predicate pred = new FieldDefinitionCustomViewSupportFiles.Predicate();
				pred.Text = "_CreatedDate =" + q + val.ToString() + q;
				return pred;
			}
			public static FieldDefinitionCustomViewSupportFiles.Predicate _ModifiedBy(string val) {
				string q = "\"";
				FieldDefinitionCustomViewSupportFiles.Predicate pred = new FieldDefinitionCustomViewSupportFiles.Predicate();
				pred.Text = "_ModifiedBy =" + q + val.ToString() + q;
				return pred;
			}
			public static FieldDefinitionCustomViewSupportFiles.Predicate _ModifiedDate(global::System.DateTime val) {
				string q = "\"";
				FieldDefinitionCustomViewSupportFiles.Predicate pred = new FieldDefinitionCustomViewSupportFiles.Predicate();
				pred.Text = "_ModifiedDate =" + q + val.ToString() + q;
				return pred;
			}
			public static FieldDefinitionCustomViewSupportFiles.Predicate ID(string val) {
				string q = "\"";
				FieldDefinitionCustomViewSupportFiles.Predicate pred = new FieldDefinitionCustomViewSupportFiles.Predicate();
				pred.Text = "ID =" + q + val.ToString() + q;
				return pred;
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Fields {
			public static FieldDefinitionCustomViewSupportFiles.NameField Name = new NameField("Name");
			public static FieldDefinitionCustomViewSupportFiles.FileField File = new FileField("File");
			public static FieldDefinitionCustomViewSupportFiles._CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static FieldDefinitionCustomViewSupportFiles._CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static FieldDefinitionCustomViewSupportFiles._ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static FieldDefinitionCustomViewSupportFiles._ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static FieldDefinitionCustomViewSupportFiles.IDField ID = new IDField("ID");
		}
}
    
    [ZenriNex.CeliumGeneratedAttribute()]
	public class FieldDefinitionCustomViewTypeServices {
		private IQueryEngineHost host;
		public static FieldDefinitionCustomViewTypeServices Instance(AppObjects app) {
			return new FieldDefinitionCustomViewTypeServices(app.Host);
		}
		
		public FieldDefinitionCustomViewTypeServices(IQueryEngineHost host) {
			this.host = host;
		}
		
	}
}
