/*
 * Typed record over a schema-backed XmlInfoSet, with string and date properties that read and
 * write fields by name. Each setter records its field name in a change table and sets the change
 * status to Update. GetChanges reads that table and copies out only the edited values. ImportData
 * either copies a source node or takes it over, and records which fields were non-null so
 * IsPresent can report them. The nested classes supply field-name tokens, text predicates and
 * query field lists, all keyed by the same names the properties use.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using System.Xml.Serialization;

	using ZenriNex;

	using static BribeNia.DbFramework.Schema.Interfaces;

	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;

	
	/// <summary>
	/// Defines the FieldDefinitionFeaturesCompositeListCalculations data item.
	/// </summary>
	[XmlTypeAttribute(TypeName="FieldDefinitionFeaturesCompositeListCalculations", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	[CeliumGenerated]
	public class FieldDefinitionFeaturesCompositeListCalculations : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionFeaturesCompositeListCalculations {
		
		
		// Archiving Support
		
		/// <summary>
		/// Gets a list of all changes made to this object and its children.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListCalculations GetChanges() {
			// The copy is built on the same schema and element name as this object, so its storage
			// has the same layout but starts empty.
			FieldDefinitionFeaturesCompositeListCalculations cs = new FieldDefinitionFeaturesCompositeListCalculations(Schema, Schema.FindElement(SchemaElementName));
			cs.ChangesOnly = true;
			// An untouched object yields an empty change set, even if it has field values.
			if (ChangeStatus == ChangeStatus.Nothing)
				return cs;
			if (storage.Contains(ChangedFieldsID)) {
				Hashtable changedFields = storage[ChangedFieldsID] as Hashtable;
				// Only keys recorded by ChangedField are copied; for example, after setting
				// Formula and Notes, the copy holds just those two values. The change table itself
				// and the status key are not copied.
				foreach(string key in changedFields.Keys)
					cs.storage[key] = storage[key];
				return cs;
			}
			else {
				return cs;
			}
		}
		
		/// <summary>
		/// Gets or sets the ChangeStatus of the object.
		/// </summary>
		public ChangeStatus ChangeStatus {
			// The status lives in storage under its own key rather than in a field, so it travels
			// with the exported data. If the key is missing, it reads as Nothing.
			get { return (ChangeStatus)(storage.Contains("___ChangeStatus") ? storage["___ChangeStatus"] : ChangeStatus.Nothing); }
			set { storage["___ChangeStatus"] = value; }
		}
		
		/// <summary>
		/// A flag that indicates this object is only a list of changes from another node.
		/// </summary>
		public bool ChangesOnly;
		
		// Fields
		
		private IQueryEngineHost host;
		/// <summary>
		/// Names of fields that held a non-null value in an imported source. Only ImportData adds
		/// to it and nothing removes entries, so repeated imports accumulate. Property setters do
		/// not update it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		
		// Constructors
		
		/// <summary>
		/// Creates a new FieldDefinitionFeaturesCompositeListCalculations data item.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListCalculations(IApplicationRepository app) {
			// storage must exist before the Schema and SchemaElementName setters run, because both
			// write straight into it.
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesCompositeListCalculations";
			this.App = app;
		}
		
		/// <summary>
		/// Defines an instance of the FieldDefinitionFeaturesCompositeListCalculations data item.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListCalculations(Schema schema, Schema.ComplexType ctype) {
			// Unlike the repository constructor, this one sets neither host nor App.
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		/// <summary>
		/// Creates a new FieldDefinitionFeaturesCompositeListCalculations data item.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListCalculations() {
		}
		
		/// <summary>
		/// Defaults to copying the source's data instead of sharing it.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListCalculations(IDataSource source) : this(source, true) {
		}
		
		public FieldDefinitionFeaturesCompositeListCalculations(IDataSource source, bool copy) {
			storage = new XmlInfoSet();
			// ImportData replaces storage, so Schema and element name are set afterwards on
			// whichever storage it installed. When copy is false, this object then shares the
			// source's XmlInfoSet, and later setter calls write into the source.
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns the IDataSource of this object. This overloaded method is part of the ISupportsSaxda interface.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData() {
			return ExportData();
		}
		
		/// <summary>
		/// Returns true if the field has a value in the storage.
		/// </summary>
		public bool IsPresent(BaseField field) {
			return IsPresent((string)field);
		}
		
		/// <summary>
		/// Returns true if the field has a value in the storage.
		/// </summary>
		public bool IsPresent(string fieldName) {
			// Reflects only fields found non-null during ImportData, not values assigned through
			// properties later.
			return initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Returns the ComplexType data item for this object.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app) {
			// Looks the type up through the host on each call; nothing is cached.
			return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesCompositeListCalculations");
		}
		
		/// <summary>
		/// Returns the ElementField data item for a specified field.
		/// </summary>
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesCompositeListCalculations").FindField(fieldName);
		}
		
		// Storage
		
		/// <summary>
		/// Imports the values specified in an IDataSource into the current object.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			// Only single nodes are accepted; anything else throws InvalidCastException before
			// storage is touched.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			if (copyData) {
				XmlInfoSet newStorage = new XmlInfoSet();
				// The new storage takes this object's current schema and element name. In the
				// IDataSource constructor these come from the fresh, still-empty storage, which is
				// why that constructor sets them again afterwards.
				newStorage.Schema = Schema;
				newStorage.SchemaElementName = SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			}
			else
				storage = (XmlInfoSet)data;
			// Fields are enumerated from the source's schema element, not this object's, and each
			// one with non-null child data is marked present.
			foreach(Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				object o = data.GetChildData(field.Name);
				if (o != null)
					initializedFields[field.Name] = true;
			}
		}
		
		/// <summary>
		/// Gets or sets the schema this object uses.
		/// </summary>
		public override Schema Schema {
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}
		
		/// <summary>
		/// Gets or sets the name of the schema element this object represents.
		/// </summary>
		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}
		
		private const string ChangedFieldsID = "___ChangedFields";
		
		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Update;
			// The change table is created lazily, on the first edit, when the slot is null or
			// DBNull.
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable h = storage[ChangedFieldsID] as Hashtable;
			// The table works as a set: setting Formula twice still leaves one "Formula" entry.
			h[fieldName] = true;
		}
		
		public FieldDefinitionFeaturesCompositeListCalculationsTypeServices Services(IApplicationRepository app) {
			// Returns a new services object on each call.
			return new FieldDefinitionFeaturesCompositeListCalculationsTypeServices(app.Host);
		}
		
		public string TargetField {
			get {
				object o = storage["TargetField"];
				// Missing and DBNull values both read as an empty string, so an empty value cannot
				// be told apart from an absent one through this getter.
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set {
				// The write happens before ChangedField, and any assignment counts as a change,
				// even one that repeats the current value. Assigning null stores null, which reads
				// back as "".
				storage["TargetField"] = value;
				ChangedField("TargetField");
			}
		}
		
		public string Formula {
			get {
				object o = storage["Formula"];
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set {
				storage["Formula"] = value;
				ChangedField("Formula");
			}
		}
		
		public string Notes {
			get {
				object o = storage["Notes"];
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set {
				storage["Notes"] = value;
				ChangedField("Notes");
			}
		}
		
		public string _CreatedBy {
			get {
				object o = storage["_CreatedBy"];
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		
		public System.DateTime _CreatedDate {
			get {
				object o = storage["_CreatedDate"];
				// Missing dates read as Utility.NullDate instead of throwing on the cast.
				if (o == null || o == DBNull.Value)
					return Utility.NullDate;
				return (System.DateTime)o;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		
		public string _ModifiedBy {
			get {
				object o = storage["_ModifiedBy"];
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		
		public System.DateTime _ModifiedDate {
			get {
				object o = storage["_ModifiedDate"];
				if (o == null || o == DBNull.Value)
					return Utility.NullDate;
				return (System.DateTime)o;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		
		public string ID {
			get {
				object o = storage["ID"];
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		
		/// <summary>
		/// Imports the values of an IDataSource. This overloaded method is part of the ISupportsSaxda interface.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) {
			// Goes to BaseNode's one-argument ImportData rather than to the two-argument override
			// in this class.
			base.ImportData(data);
		}
		
		// Query Request Generation
		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails {
			
			public void AddField(BaseField field, AggregateType aggType) {
				// Existing entries are copied into a new list, or an empty list is used when
				// Fields is null, and the grown array is assigned back. For example, two entries
				// become a new three-element array. Duplicate fields are not checked.
				List<FieldReference> fs = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
				FieldReference of = new FieldReference((string)field);
				of.AggregateType = aggType;
				fs.Add(of);
				Fields = fs.ToArray();
			}
			
		}
		
		// Fields
		
		[CeliumGenerated]
		public class BaseField {
			
			/// <summary>
			/// Wraps a storage key name so that APIs can take typed field tokens instead of raw
			/// strings.
			/// </summary>
			public BaseField(string field) {
				this.field = field;
			}
			
			public static implicit operator string(BaseField bf) {
				// A null BaseField throws NullReferenceException here, because the field is read
				// without a check.
				return bf.field;
			}
			
			private string field;
			
		}
		
		[CeliumGenerated]
		public class TargetFieldField : BaseField {
			public TargetFieldField(string a) : 
					base(a) {
			}
		}
		
		[CeliumGenerated]
		public class FormulaField : BaseField {
			public FormulaField(string a) : 
					base(a) {
			}
		}
		
		[CeliumGenerated]
		public class NotesField : BaseField {
			public NotesField(string a) : 
					base(a) {
			}
		}
		
		[CeliumGenerated]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string a) : 
					base(a) {
			}
		}
		
		[CeliumGenerated]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string a) : 
					base(a) {
			}
		}
		
		[CeliumGenerated]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string a) : 
					base(a) {
			}
		}
		
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string a) : 
					base(a) {
			}
		}
		
		[CeliumGenerated]
		public class IDField : BaseField {
			public IDField(string a) : 
					base(a) {
			}
		}
		
		[CeliumGenerated]
		public class Predicate {
			/// <summary>
			/// Raw predicate text, built by the Pred helpers.
			/// </summary>
			public string Text;
		}
		
		[CeliumGenerated]
		public class Pred {
			public static Predicate TargetField(string val) {
				// Each helper builds the text as the field name, " =", then the value wrapped in
				// double quotes, inserted as is. For example, Formula("a+b") gives Formula ="a+b".
				// A null string value throws on ToString.
				string q = "\"";
				Predicate ret = new Predicate();
				ret.Text = "TargetField =" + q + val.ToString() + q;
				return ret;
			}
			public static Predicate Formula(string val) {
				string q = "\"";
				Predicate ret = new Predicate();
				ret.Text = "Formula =" + q + val.ToString() + q;
				return ret;
			}
			public static Predicate Notes(string val) {
				string q = "\"";
				Predicate ret = new Predicate();
				ret.Text = "Notes =" + q + val.ToString() + q;
				return ret;
			}
			public static Predicate _CreatedBy(string val) {
				string q = "\"";
				Predicate ret = new Predicate();
				ret.Text = "_CreatedBy =" + q + val.ToString() + q;
				return ret;
			}
			public static Predicate _CreatedDate(DateTime val) {
				string q = "\"";
				Predicate ret = new Predicate();
				// DateTime.ToString uses the current culture's format, so the quoted text depends
				// on the running culture.
				ret.Text = "_CreatedDate =" + q + val.ToString() + q;
				return ret;
			}
			public static Predicate _ModifiedBy(string val) {
				string q = "\"";
				Predicate ret = new Predicate();
				ret.Text = "_ModifiedBy =" + q + val.ToString() + q;
				return ret;
			}
			public static Predicate _ModifiedDate(DateTime val) {
				string q = "\"";
				Predicate ret = new Predicate();
				ret.Text = "_ModifiedDate =" + q + val.ToString() + q;
				return ret;
			}
			public static Predicate ID(string val) {
				string q = "\"";
				Predicate ret = new Predicate();
				ret.Text = "ID =" + q + val.ToString() + q;
				return ret;
			}
		}
		
		[CeliumGenerated]
		public class Fields {
			/// <summary>
			/// One shared token per property, named after the same storage key that property reads
			/// and writes.
			/// </summary>
			public static TargetFieldField TargetField = new TargetFieldField("TargetField");
			public static FormulaField Formula = new FormulaField("Formula");
			public static NotesField Notes = new NotesField("Notes");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		
	}
}
