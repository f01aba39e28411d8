/*
 * Provides a typed view over an XmlInfoSet keyed by field name. Each property setter writes its
 * key and calls ChangedField, which sets the status to Modified and records the field name in a
 * hashtable kept inside the same storage. GetChanges copies only the recorded fields into a fresh
 * node. ImportData either copies or adopts the source and notes which schema fields the source
 * held, which is what IsPresent reports. The nested types supply field-name tokens, quoted
 * predicate text and an aggregate field list for query requests.
 */
namespace BribeNia.AlleRix.Schema {
	using System;
	using ZenriNex;
	using System.Xml.Serialization;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using BribeNia.AlleRix.Interfaces;
	
	#region TagNavigator element
	/// <summary>
	/// 	<para>TagNavigator element.</para>
	/// 	<para>Namespace: d34362a5-33d0-40ba-8bc8-9cae20de76e1</para>
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="TagNavigator")]
	public class TagNavigator: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.ITagNavigator {
		
		/// <summary>
		/// Set to true on nodes built by GetChanges; nothing in this class reads it.
		/// </summary>
		public bool ChangesOnly = false;
		private IQueryEngineHost host = null;
		/// <summary>
		/// Filled only by ImportData and never cleared. Setters do not add to it, so a field
		/// assigned after import still counts as not present.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		
		public TagNavigator (IApplicationRepository app) {
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "TagNavigator";
			App = app;
		}
		public TagNavigator (Schema schema, Schema.ComplexType ctype) {
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public TagNavigator () { }
	
		public TagNavigator (IDataSource source) : this (source, true) {}
	
		/// <summary>
		/// Schema and element name are taken from the source after the import, replacing whatever
		/// the import step used, so the source must implement IProvidesSchema or the cast throws.
		/// </summary>
		public TagNavigator (IDataSource source, bool copy) {
			storage = new XmlInfoSet();
			ImportData (source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// The storage key under which the set of changed field names is kept, next to the real
		/// field values.
		/// </summary>
		new private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// The new node gets only the listed field values, not the change status or the
		/// changed-field set. For example, after Name and ID are set, the result holds just Name
		/// and ID. An Unchanged node, or one with no recorded set, gives an empty node with the
		/// same schema.
		/// </summary>
		public TagNavigator GetChanges () {
			TagNavigator newNode = new TagNavigator(Schema, Schema.FindElement(SchemaElementName));
			newNode.ChangesOnly = true;
			
			if (ChangeStatus != ZenriNex.ChangeStatus.Unchanged) {
				if (storage.Contains(ChangedFieldsID)) {
					Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
					foreach (string fieldName in changedFields.Keys)
						newNode.storage[fieldName] = storage[fieldName];
					return newNode;
				} else
					return newNode;
			}
			else
				return newNode;
		}
		/// <summary>
		/// Kept in storage under its own key; a missing key reads as Unchanged.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus {
			get {
				if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.Unchanged;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}
		ZenriNex.IDataSource ISupportsSaxda.ExportData () {
			return base.ExportData();
		}
		
		public bool IsPresent (BaseField field) {
			return IsPresent((string)field);
		}
		
		public bool IsPresent (string fieldName) {
			return initializedFields.Contains (fieldName);
		}
		
		/// <summary>
		/// Both static helpers look up the schema and element again on every call.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType (AppObjects app) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("TagNavigator");
		}
		
		public static ZenriNex.Schema.ElementField GetFieldDef (AppObjects app, string fieldName) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("TagNavigator").FindField(fieldName);
		}
		/// <summary>
		/// Anything other than a node throws InvalidCastException. With copyData false the object
		/// itself becomes storage, so it must be an XmlInfoSet and edits write through to it.
		/// Afterwards, each field of the source's schema element whose child data is non-null is
		/// marked initialized.
		/// </summary>
		public override void ImportData (IDataSource data, bool copyData) {
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			if (copyData) {
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema			= this.Schema;
				newStorage.SchemaElementName= this.SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			} else
				storage = (XmlInfoSet)data;
			foreach (ZenriNex.Schema.ElementField fldDef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) 
				if (data.GetChildData(fldDef.Name) != null)
					initializedFields[fldDef.Name] = true;
			
		}
		public override Schema Schema {
			get {
				return storage.Schema;
			}
			set {
				storage.Schema = value;
			}
		}
		public override string SchemaElementName {
			get {
				return storage.SchemaElementName;
			}
			set {
				storage.SchemaElementName = value;
			}
		}
		/// <summary>
		/// The set is created lazily when its key holds null or DBNull. Setting the same field
		/// twice leaves a single entry.
		/// </summary>
		public override void ChangedField (string fieldName) {
			ChangeStatus = ZenriNex.ChangeStatus.Modified;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		
		/// <summary>
		/// Builds a new services object on every call.
		/// </summary>
		public TagNavigatorTypeServices Services (IApplicationRepository app) {
			return new TagNavigatorTypeServices(app.Host);
		}
		/// <summary>
		/// A missing or DBNull value reads as an empty string; the string properties below follow
		/// the same rule.
		/// </summary>
		public string Name {
			get {
				object val = storage["Name"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set {
				storage["Name"] = value;
				ChangedField("Name");
			}
		}
	
		
		/// <summary>
		/// A missing value returns null, and assigning null stores null. In both cases the field is
		/// still recorded as changed; the other sequence properties work the same way.
		/// </summary>
		public TagNavigatorSequence SubTags {
			get {
				object val = storage["SubTags"];
				if (val == null || val == DBNull.Value) return null;
				return new TagNavigatorSequence(val as IDataSource, false);
			}
			set {
				storage["SubTags"] = value == null ? (object)null : ((ISupportsSaxda)value).ExportData();
				ChangedField("SubTags");
			}
		}
	
		
		public TagNavigatorAssociatedTagsSequence AssociatedTags {
			get {
				object val = storage["AssociatedTags"];
				if (val == null || val == DBNull.Value) return null;
				return new TagNavigatorAssociatedTagsSequence(val as IDataSource, false);
			}
			set {
				storage["AssociatedTags"] = value == null ? (object)null : ((ISupportsSaxda)value).ExportData();
				ChangedField("AssociatedTags");
			}
		}
	
		
		public TagNavigator_TestSequence _Test {
			get {
				object val = storage["_Test"];
				if (val == null || val == DBNull.Value) return null;
				return new TagNavigator_TestSequence(val as IDataSource, false);
			}
			set {
				storage["_Test"] = value == null ? (object)null : ((ISupportsSaxda)value).ExportData();
				ChangedField("_Test");
			}
		}
	
		
		public TagNavigatorTest2Sequence Test2 {
			get {
				object val = storage["Test2"];
				if (val == null || val == DBNull.Value) return null;
				return new TagNavigatorTest2Sequence(val as IDataSource, false);
			}
			set {
				storage["Test2"] = value == null ? (object)null : ((ISupportsSaxda)value).ExportData();
				ChangedField("Test2");
			}
		}
	
		
		/// <summary>
		/// A missing value returns Utility.NullDate rather than default(DateTime).
		/// </summary>
		public DateTime _ModifiedDate {
			get {
				object val = storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
	
		
		public string _ModifiedBy {
			get {
				object val = storage["_ModifiedBy"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
	
		
		public DateTime _CreatedDate {
			get {
				object val = storage["_CreatedDate"];
				if (val == null || val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
	
		
		public string _CreatedBy {
			get {
				object val = storage["_CreatedBy"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
	
		
		public string ID {
			get {
				object val = storage["ID"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
	
	/// <summary>
	/// The explicit interface member forwards to the base one-argument ImportData, not to the
	/// two-argument override above.
	/// </summary>
	void ISupportsSaxda.ImportData (IDataSource source) { base.ImportData (source); }

	
			
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
			/// <summary>
			/// Copies the current Fields, or an empty list when it is null, appends the new
			/// reference and assigns a new array. For example, two fields become a fresh
			/// three-element array.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType) {
				List<FieldReference>	lField	= Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
				FieldReference			fld		= new FieldReference((string)field);
				fld.AggregateType				= aggType;
				lField.Add(fld);
				
				Fields = lField.ToArray();
			}
		}
		
		[CeliumGenerated]
		public class BaseField {
			private string field;
			public BaseField (string field) {
				this.field = field;
			}
			public static implicit operator string (BaseField bf) {
				return bf.field;
			}
		}
		
		[CeliumGenerated]
		public class NameField : BaseField {
			public NameField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class SubTagsField : BaseField {
			public SubTagsField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class AssociatedTagsField : BaseField {
			public AssociatedTagsField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _TestField : BaseField {
			public _TestField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class Test2Field : BaseField {
			public Test2Field(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class IDField : BaseField {
			public IDField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class Predicate {
			public string Text;
		}
	
		/// <summary>
		/// Each builder puts the value between double quotes as is, so Name("x") gives the text
		/// Name ="x". Dates go through DateTime.ToString, so their format follows the current
		/// culture. A null string argument throws at val.ToString().
		/// </summary>
		[CeliumGenerated]
		public class Pred {
			public static Predicate Name(string val) { 
				string delim = "\"";
				Predicate result = new Predicate();
				result.Text = "Name =" + delim + val.ToString() + delim;
				return result;
			}
			public static Predicate _ModifiedDate(DateTime val) { 
				string delim = "\"";
				Predicate result = new Predicate();
				result.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
				return result;
			}
			public static Predicate _ModifiedBy(string val) { 
				string delim = "\"";
				Predicate result = new Predicate();
				result.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
				return result;
			}
			public static Predicate _CreatedDate(DateTime val) { 
				string delim = "\"";
				Predicate result = new Predicate();
				result.Text = "_CreatedDate =" + delim + val.ToString() + delim;
				return result;
			}
			public static Predicate _CreatedBy(string val) { 
				string delim = "\"";
				Predicate result = new Predicate();
				result.Text = "_CreatedBy =" + delim + val.ToString() + delim;
				return result;
			}
			public static Predicate ID(string val) { 
				string delim = "\"";
				Predicate result = new Predicate();
				result.Text = "ID =" + delim + val.ToString() + delim;
				return result;
			}
		}
	
		/// <summary>
		/// Shared tokens whose strings equal the storage keys the properties read and write.
		/// </summary>
		[CeliumGenerated]
		public class Fields {
			public static NameField Name = new NameField("Name");
			public static SubTagsField SubTags = new SubTagsField("SubTags");
			public static AssociatedTagsField AssociatedTags = new AssociatedTagsField("AssociatedTags");
			public static _TestField _Test = new _TestField("_Test");
			public static Test2Field Test2 = new Test2Field("Test2");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static IDField ID = new IDField("ID");
		}
	}
	#endregion
}
