/*
 * Presents one ApplicationTutorialGroup record as typed properties over an XmlInfoSet keyed by
 * field name. Every setter writes its value into storage and calls ChangedField. ChangedField
 * marks the record Changed and adds the field name to a hashtable kept in the same storage under a
 * reserved key. GetChanges later copies only those fields into a fresh record. ImportData either
 * copies or adopts a source node and notes which schema fields it carried, which IsPresent
 * reports. Nested classes supply field-name tokens, a query request builder and simple text
 * predicates.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using ZenriNex;
	using System.Collections;
	using System.Xml.Serialization;
	
	/// <summary>
	/// A class to represent objects of type ApplicationTutorialGroup.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationTutorialGroup")]
	public class ApplicationTutorialGroup : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationTutorialGroup {
		
		/// <summary>
		/// Reserved storage key under which ChangedField keeps a Hashtable of changed field names;
		/// a data field with this name would share the same slot.
		/// </summary>
		const String ChangedFieldsID = "___ChangedFields";
		
		/// <summary>
		/// GetChanges sets this on the records it returns.
		/// </summary>
		public bool ChangesOnly;
		
		private ZenriNex.IQueryEngineHost host;
		
		/// <summary>
		/// Creates empty storage and binds it to the ApplicationTutorialGroup element of the schema
		/// found through the repository host; the host and App are kept on the record.
		/// </summary>
		public ApplicationTutorialGroup(IApplicationRepository app) {
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationTutorialGroup";
			this.App = app;
		}
		
		
		/// <summary>
		/// GetChanges uses this to build an empty record with the same schema and element.
		/// </summary>
		public ApplicationTutorialGroup( Schema schema, Schema.ComplexType ctype) {
			storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		
		public ApplicationTutorialGroup() {
		}
		
		
		
		
		public ApplicationTutorialGroup(IDataSource source) : this(source, true) {}
		
		/// <summary>
		/// Storage is created first because both ImportData and the Schema setter go through it.
		/// Schema and element name are then taken from the source, which must implement
		/// IProvidesSchema or the cast throws.
		/// </summary>
		public ApplicationTutorialGroup(IDataSource source, bool copy) {
			storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// An unchanged record yields an empty copy. Otherwise only the fields named in the
		/// changed-fields hashtable are copied: after setting Name and Description, the result
		/// holds just those two values. A Changed record that has no hashtable, such as one whose
		/// status was set directly, also yields an empty copy.
		/// </summary>
		public ApplicationTutorialGroup GetChanges() {
			ApplicationTutorialGroup changes = new ApplicationTutorialGroup(this.Schema, this.Schema.FindElement(SchemaElementName));
			changes.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.NoChange)
				return changes;
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable cfHash = (Hashtable) storage[ChangedFieldsID];
				foreach(string str in cfHash.Keys)
				{
					changes.storage[str]=storage[str];
				}
				return changes;
			}
			return changes;
		}
		
		
		
		
		/// <summary>
		/// Stored in storage under its own reserved key, alongside the field values; a missing key
		/// reads as NoChange.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus {
			get
			{
				if (storage.Contains("___ChangeStatus")) return (ZenriNex.ChangeStatus) storage["___ChangeStatus"]; else return ZenriNex.ChangeStatus.NoChange;
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}
		
		
		
		
		
		public bool IsPresent(BaseField field) {
			return IsPresent((String) field);
		}
		
		/// <summary>
		/// True only for fields recorded by ImportData. Setting a property afterwards does not add
		/// to this set, and a record built without importing reports every field as absent.
		/// </summary>
		public bool IsPresent(String fieldName) {
			
			return initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Resolves the element definition through the host's schema lookup on every call; nothing
		/// is cached.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationTutorialGroup");
		}
		
		public static Schema.ElementField GetFieldDef(AppObjects app, String fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationTutorialGroup").FindField(fieldName);
		}
		
		
		/// <summary>
		/// Used as a set, so only the keys matter. ImportData fills it and nothing clears it, so
		/// repeated imports accumulate names.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		
		
		
		/// <summary>
		/// Only nodes are accepted; anything else throws InvalidCastException. With copyData, a new
		/// info set bound to this record's schema and element imports the node and is given the
		/// changed-fields key. Without it, the source itself becomes the storage and must be an
		/// XmlInfoSet.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			if (copyData) {
				ZenriNex.XmlInfoSet s = new ZenriNex.XmlInfoSet();
				s.Schema = this.Schema;
				s.SchemaElementName = SchemaElementName;
				s.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = s;
			}
			else
				storage = (ZenriNex.XmlInfoSet) data;
			
			// Walks the fields of the source's own schema element, not this record's, and marks
			// each field whose child data is non-null.
			foreach(Schema.ElementField field in ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if((data.GetChildData(field.Name) != null))
					initializedFields[field.Name] = true;
			}
		}
		
		public override ZenriNex.Schema Schema {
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
		/// Marks the whole record Changed, then creates the changed-fields hashtable if the slot
		/// holds null or DBNull, and adds the name. Setting the same field twice leaves a single
		/// entry.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable cfHash = (Hashtable) storage[ChangedFieldsID];
			cfHash[fieldName] = true;
		}
		
		/// <summary>
		/// Returns a new services object on each call, bound to the repository's host.
		/// </summary>
		public ApplicationTutorialGroupTypeServices Services(IApplicationRepository app) {
			return new ApplicationTutorialGroupTypeServices(app.Host);
		}
		
		
		
		
		
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails{
			/// <summary>
			/// Fields is an array, so this copies it into a list (starting empty when it is null),
			/// appends a reference carrying the aggregate type, and writes a new array back. Two
			/// calls on a fresh request leave two entries, in call order.
			/// </summary>
			public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
				System.Collections.Generic.List<FieldReference> fl = (Fields == null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(Fields);
				FieldReference fr = new FieldReference((String) field);
				fr.AggregateType = aggType;
				fl.Add(fr);
				Fields = fl.ToArray();
			}
		}
		
		
		
		
		[CeliumGenerated]
		public class BaseField {
			private String field;
			public BaseField (String field){
				this.field = field;
			}
			public static implicit operator String (BaseField bf){
				return bf.field;
			}
		}
		[CeliumGenerated]
		public class ShortNameField : BaseField {
			public ShortNameField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class NameField : BaseField {
			public NameField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class DescriptionField : BaseField {
			public DescriptionField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class SubGroupField : BaseField {
			public SubGroupField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class HowToEntriesField : BaseField {
			public HowToEntriesField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class RequiredModulesField : BaseField {
			public RequiredModulesField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class _PositionField : BaseField {
			public _PositionField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class _CreatedByField : BaseField {
			public _CreatedByField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(String a) : base(a) {}
		}
		
		[CeliumGenerated]
		public class IDField : BaseField {
			public IDField(String a) : base(a) {}
		}
		
		
		
		
		[CeliumGenerated]
		public class Predicate {
			public String Text;
			
		}
		[CeliumGenerated]
		public class Pred{
			public static Predicate ShortName(String val){
				String qt = "\"";
				Predicate p =  new Predicate();
				p.Text = "ShortName =" + qt + val.ToString() + qt;
				return p;
			}
			public static Predicate Name(String val){
				String qt = "\"";
				Predicate p =  new Predicate();
				p.Text = "Name =" + qt + val.ToString() + qt;
				return p;
			}
			public static Predicate Description(String val){
				String qt = "\"";
				Predicate p =  new Predicate();
				p.Text = "Description =" + qt + val.ToString() + qt;
				return p;
			}
			/// <summary>
			/// The position is written without quotes, as Double.ToString renders it.
			/// </summary>
			public static Predicate _Position(Double val){
				String qt = "";
				Predicate p =  new Predicate();
				p.Text = "_Position =" + qt + val.ToString() + qt;
				return p;
			}
			public static Predicate _CreatedBy(String val){
				String qt = "\"";
				Predicate p =  new Predicate();
				p.Text = "_CreatedBy =" + qt + val.ToString() + qt;
				return p;
			}
			public static Predicate _CreatedDate(DateTime val){
				String qt = "\"";
				Predicate p =  new Predicate();
				p.Text = "_CreatedDate =" + qt + val.ToString() + qt;
				return p;
			}
			public static Predicate _ModifiedBy(String val){
				String qt = "\"";
				Predicate p =  new Predicate();
				p.Text = "_ModifiedBy =" + qt + val.ToString() + qt;
				return p;
			}
			public static Predicate _ModifiedDate(DateTime val){
				String qt = "\"";
				Predicate p =  new Predicate();
				p.Text = "_ModifiedDate =" + qt + val.ToString() + qt;
				return p;
			}
			public static Predicate ID(String val){
				String qt = "\"";
				Predicate p =  new Predicate();
				p.Text = "ID =" + qt + val.ToString() + qt;
				return p;
			}
			
		}
		[CeliumGenerated]
		public class Fields{
			public static ShortNameField ShortName = new ShortNameField("ShortName");
			public static NameField Name = new NameField("Name");
			public static DescriptionField Description = new DescriptionField("Description");
			public static SubGroupField SubGroup = new SubGroupField("SubGroup");
			public static HowToEntriesField HowToEntries = new HowToEntriesField("HowToEntries");
			public static RequiredModulesField RequiredModules = new RequiredModulesField("RequiredModules");
			public static _PositionField _Position = new _PositionField("_Position");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		
		/// <summary>
		/// String getters turn a missing or DBNull value into an empty string, so an absent value
		/// reads the same as an empty one. The setter stores the value as given and records the
		/// field as changed.
		/// </summary>
		public String ShortName	{
			get {
				Object o = storage["ShortName"];
				if (o == null || o == System.DBNull.Value) return "";
				else
					return (String) o;
			}
			set{
				storage["ShortName"] = value;
				ChangedField("ShortName");
			}
		}
		
		public String Name	{
			get {
				Object o = storage["Name"];
				if (o == null || o == System.DBNull.Value) return "";
				else
					return (String) o;
			}
			set{
				storage["Name"] = value;
				ChangedField("Name");
			}
		}
		
		public String Description	{
			get {
				Object o = storage["Description"];
				if (o == null || o == System.DBNull.Value) return "";
				else
					return (String) o;
			}
			set{
				storage["Description"] = value;
				ChangedField("Description");
			}
		}
		
		/// <summary>
		/// Nested collections are stored as the exported data of the assigned sequence. Reading
		/// wraps that data in a new sequence with copy false, and a missing value returns null.
		/// Assigning null stores null but still marks the field changed.
		/// </summary>
		public ApplicationTutorialGroupSequence SubGroup	{
			get {
				Object o = storage["SubGroup"];
				if (o == null || o == System.DBNull.Value) return null;
				else
					return new ApplicationTutorialGroupSequence(o as IDataSource, false);
			}
			set{
				storage["SubGroup"] = value == null ? null : ((ISupportsSaxda) value).ExportData();
				ChangedField("SubGroup");
			}
		}
		
		public ApplicationHowToEntrySequence HowToEntries	{
			get {
				Object o = storage["HowToEntries"];
				if (o == null || o == System.DBNull.Value) return null;
				else
					return new ApplicationHowToEntrySequence(o as IDataSource, false);
			}
			set{
				storage["HowToEntries"] = value == null ? null : ((ISupportsSaxda) value).ExportData();
				ChangedField("HowToEntries");
			}
		}
		
		public FeatureModuleListSequence RequiredModules	{
			get {
				Object o = storage["RequiredModules"];
				if (o == null || o == System.DBNull.Value) return null;
				else
					return new FeatureModuleListSequence(o as IDataSource, false);
			}
			set{
				storage["RequiredModules"] = value == null ? null : ((ISupportsSaxda) value).ExportData();
				ChangedField("RequiredModules");
			}
		}
		
		/// <summary>
		/// A missing position reads as 0, the Double default.
		/// </summary>
		public Double _Position	{
			get {
				Object o = storage["_Position"];
				if (o == null || o == System.DBNull.Value) return default(Double);
				else
					return (Double) o;
			}
			set{
				storage["_Position"] = value;
				ChangedField("_Position");
			}
		}
		
		public String _CreatedBy	{
			get {
				Object o = storage["_CreatedBy"];
				if (o == null || o == System.DBNull.Value) return "";
				else
					return (String) o;
			}
			set{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		
		/// <summary>
		/// A missing date reads as Utility.NullDate.
		/// </summary>
		public DateTime _CreatedDate	{
			get {
				Object o = storage["_CreatedDate"];
				if (o == null || o == System.DBNull.Value) return Utility.NullDate;
				else
					return (DateTime) o;
			}
			set{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		
		public String _ModifiedBy	{
			get {
				Object o = storage["_ModifiedBy"];
				if (o == null || o == System.DBNull.Value) return "";
				else
					return (String) o;
			}
			set{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		
		public DateTime _ModifiedDate	{
			get {
				Object o = storage["_ModifiedDate"];
				if (o == null || o == System.DBNull.Value) return Utility.NullDate;
				else
					return (DateTime) o;
			}
			set{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		
		public String ID	{
			get {
				Object o = storage["ID"];
				if (o == null || o == System.DBNull.Value) return "";
				else
					return (String) o;
			}
			set{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		/// <summary>
		/// The interface import goes to the base single-argument ImportData.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) {
			base.ImportData(data);
		}
		
	}
	

}
