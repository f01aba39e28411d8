/*
 * Defines a StandingDataFTUserGroups record whose field values, change status and changed-field
 * list all live in one XmlInfoSet storage. Each property setter writes storage and then calls
 * ChangedField, which sets the status to Modified and records the field name. GetChanges uses that
 * list to build a record holding only the changed values. ImportData fills storage, either as a
 * copy or as the caller's own object, and notes which schema fields arrived. The nested Fields,
 * Pred and QueryRequest types turn field names into typed values used for sorting, finding and
 * queries.
 */
namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    using static ZenriNex.QuerySource;
    using Radeo.Utilities;
using static BribeNia.DbFramework.Schema.Interfaces;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    
[CeliumGenerated()]
[System.Xml.Serialization.XmlType(Namespace=@"0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="StandingDataFTUserGroups")]
public class StandingDataFTUserGroups : BaseNode, IProvidesSchema, ISupportsSaxda, IStandingDataFTUserGroups {
	/// <summary>
	/// Storage key of the Hashtable of changed field names. It sits in the same storage as field
	/// data, so no field may use this name.
	/// </summary>
	const string ChangedFieldsID = "___ChangedFields"; 
	public bool ChangesOnly;
	IQueryEngineHost host;
	
	/// <summary>
	/// Filled only by ImportData; property setters never add to it, so IsPresent reports imported
	/// fields only.
	/// </summary>
	Hashtable initializedFields = new Hashtable();
	public StandingDataFTUserGroups(IApplicationRepository app)
	{
		this.storage = new XmlInfoSet();
		this.host = app.Host;
		this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		this.SchemaElementName = "StandingDataFTUserGroups";
		this.App = app;
	}
	public StandingDataFTUserGroups(Schema schema, Schema.ComplexType ctype)
	{
		this.storage = new XmlInfoSet();
		this.Schema = schema;
		this.SchemaElementName = ctype.Name;
	}
	public StandingDataFTUserGroups()
	{
	}
	public StandingDataFTUserGroups(IDataSource source) : this(source, true)
	{
	}
	/// <summary>
	/// Schema and element name are copied from the source after ImportData, so they land on
	/// whichever storage ImportData installed.
	/// </summary>
	public StandingDataFTUserGroups(IDataSource source, bool copy)
	{
		this.storage = new XmlInfoSet();
		ImportData(source, copy);
		this.Schema = ((IProvidesSchema)source).Schema;
		this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
	}
	
	public StandingDataFTUserGroups GetChanges()
	{
		// Starts from an empty record of the same element. Returns it empty when nothing changed;
		// otherwise only the values of listed fields are copied.
		StandingDataFTUserGroups si = new StandingDataFTUserGroups(this.Schema, this.Schema.FindElement(this.SchemaElementName));
	  		si.ChangesOnly = true;
	  		if (ChangeStatus == ChangeStatus.NoChanges)
	  			return si;
	  
	  		if (storage.Contains(ChangedFieldsID))
	  		{ 
	  			Hashtable chflds = (Hashtable)storage[ChangedFieldsID];			
	  			foreach (string k in chflds.Keys)
	  				si.storage[k] = storage[k];
	  
	  			return si;
	  		}
	  
	  		return si;
	}
	public ChangeStatus ChangeStatus {
			get {
				// A record whose storage has no status entry reads as NoChanges.
				return (storage.Contains("___ChangeStatus")) ? (ChangeStatus)storage["___ChangeStatus"] : ChangeStatus.NoChanges;
			}
			set {
				storage["___ChangeStatus"] = value;
			}
	}
	IDataSource ISupportsSaxda.ExportData()
	{
		return base.ExportData();
	}
	
	public bool IsPresent(BaseField field) { return IsPresent( (string)field); }
	public bool IsPresent(string fieldName) { return initializedFields.Contains( fieldName); }
	
	public static Schema.ComplexType GetCType(AppObjects app)
	{
		// Resolves the schema by id on every call rather than caching it.
		return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataFTUserGroups");
	}
	
	public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
	{
		return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataFTUserGroups").FindField(fieldName);
	}

	public override void ImportData(IDataSource data, bool copyData)
	{
		// Only single nodes are accepted; a sequence throws InvalidCastException.
		if (!(data is IDataSourceNode)) throw new InvalidCastException();
		
		if (copyData)
		{
			// Copy path: a new XmlInfoSet takes this record's current schema settings and is given
			// the change-list key along with the data.
			XmlInfoSet newData = new XmlInfoSet();	
			newData.Schema = this.Schema;
			newData.SchemaElementName = this.SchemaElementName;
			newData.ImportData(data as IDataSourceNode, ChangedFieldsID);
			storage = newData;
		}
		else
			storage = (XmlInfoSet)data;
		
		// Walks the source element's schema fields and marks each one with non-null child data as
		// initialized.
		foreach (Schema.ElementField ef in  ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			if (data.GetChildData(ef.Name )!= null)
				initializedFields[ef.Name] = true;
	}
	
	public override Schema Schema {
		get { return storage.Schema; }
		set { storage.Schema = value; }
	}
	
	public override string SchemaElementName {
		get { return storage.SchemaElementName; }
		set { storage.SchemaElementName = value; }
	}
	
	public override void ChangedField(string fieldName)
	{
		ChangeStatus = ChangeStatus.Modified;
	
		// The change list is created lazily, whether the slot holds null or DBNull.
		if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
			storage[ChangedFieldsID] = new Hashtable();
	
		Hashtable chflds = (Hashtable)storage[ChangedFieldsID];
		// Keyed by name, so setting the same field twice leaves one entry.
		chflds[fieldName] = true;
	}

	public StandingDataFTUserGroupsTypeServices Services(IApplicationRepository app) { return new StandingDataFTUserGroupsTypeServices(app.Host); }
	[CeliumGenerated()]
	public class QueryRequest : QueryRequestDetails {
		/// <summary>
		/// Copies the current Fields array, or starts empty when it is null, appends the new
		/// reference and writes back a new array. For example, two existing fields become three.
		/// </summary>
		public void AddField(BaseField field, AggregateType aggType){ List<FieldReference> fldsList = (this.Fields == null) ?	 new List<FieldReference>() : new List<FieldReference>(this.Fields);
			FieldReference f = new FieldReference(field);
		    f.AggregateType = aggType;
		    fldsList.Add(f);
		    this.Fields = fldsList.ToArray();
		}
	}
	
	/// <summary>
	/// Subclasses only tag a field name with a type; the implicit string conversion below turns
	/// them back into plain names.
	/// </summary>
	[CeliumGenerated()]
	public class BaseField {
		private string field;
		public BaseField(string field) { this.field = field; }
		// These fields are used for field to string conversions when passing 
		// fields for Query Request and Query Projection for fields with increased type safety.
		public static implicit operator string(BaseField bf) {return bf.field;}
	}
	
	[CeliumGenerated()]
	public class NameField : BaseField {
		public NameField(string a) : 
			base(a){
		}
	}
	
	public string Name { 
		get {  object val = storage["Name"]; 
			// A null or DBNull value reads as an empty string; any other stored type makes the
			// cast throw.
			return (val == null || val == System.DBNull.Value ) ? "" : (string) val ; }
		set { storage["Name"] = value; ChangedField("Name"); }
	}
	[CeliumGenerated()]
	public class _CreatedByField : BaseField {
		public _CreatedByField(string a) : 
			base(a){
		}
	}
	
	public string _CreatedBy { 
		get {  object val = storage["_CreatedBy"]; 
			return (val == null || val == System.DBNull.Value ) ? "" : (string) val ; }
		set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); }
	}
	[CeliumGenerated()]
	public class _CreatedDateField : BaseField {
		public _CreatedDateField(string a) : 
			base(a){
		}
	}
	
	public DateTime _CreatedDate { 
		get {  object val = storage["_CreatedDate"]; 
			// A missing value reads as Utility.NullDate instead of throwing.
			return (val == null || val == System.DBNull.Value ) ? Radeo.Utilities.Utility.NullDate : (DateTime) val ; }
		set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); }
	}
	[CeliumGenerated()]
	public class _ModifiedByField : BaseField {
		public _ModifiedByField(string a) : 
			base(a){
		}
	}
	
	public string _ModifiedBy { 
		get {  object val = storage["_ModifiedBy"]; 
			return (val == null || val == System.DBNull.Value ) ? "" : (string) val ; }
		set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); }
	}
	[CeliumGenerated()]
	public class _ModifiedDateField : BaseField {
		public _ModifiedDateField(string a) : 
			base(a){
		}
	}
	
	public DateTime _ModifiedDate { 
		get {  object val = storage["_ModifiedDate"]; 
			return (val == null || val == System.DBNull.Value ) ? Radeo.Utilities.Utility.NullDate : (DateTime) val ; }
		set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); }
	}
	[CeliumGenerated()]
	public class IDField : BaseField {
		public IDField(string a) : 
			base(a){
		}
	}
	
	public string ID { 
		get {  object val = storage["ID"]; 
			return (val == null || val == System.DBNull.Value ) ? "" : (string) val ; }
		set { storage["ID"] = value; ChangedField("ID"); }
	}
	void ISupportsSaxda.ImportData(IDataSource data)
	{
		base.ImportData(data);
	}

	[CeliumGenerated()]
	public class Predicate
	{
		public	 string Text;
	}
	[CeliumGenerated()]
	public class Pred
	{
		public static Predicate Name(string val)
		{
		   string q = "\"";
		   Predicate fp = new Predicate();
		   // Builds text like Name ="abc", quoting the value. A null val throws on ToString.
		   fp.Text = "Name =" + q + val.ToString() + q;
		   return fp;
		}
		public static Predicate _CreatedBy(string val)
		{
		   string q = "\"";
		   Predicate fp = new Predicate();
		   fp.Text = "_CreatedBy =" + q + val.ToString() + q;
		   return fp;
		}
		public static Predicate _CreatedDate(DateTime val)
		{
		   string q = "\"";
		   Predicate fp = new Predicate();
		   // Dates are rendered with DateTime.ToString(), so the text follows the current culture.
		   fp.Text = "_CreatedDate =" + q + val.ToString() + q;
		   return fp;
		}
		public static Predicate _ModifiedBy(string val)
		{
		   string q = "\"";
		   Predicate fp = new Predicate();
		   fp.Text = "_ModifiedBy =" + q + val.ToString() + q;
		   return fp;
		}
		public static Predicate _ModifiedDate(DateTime val)
		{
		   string q = "\"";
		   Predicate fp = new Predicate();
		   fp.Text = "_ModifiedDate =" + q + val.ToString() + q;
		   return fp;
		}
		public static Predicate ID(string val)
		{
		   string q = "\"";
		   Predicate fp = new Predicate();
		   fp.Text = "ID =" + q + val.ToString() + q;
		   return fp;
		}
	}
	[CeliumGenerated()]
	public class Fields
	{
		/// <summary>
		/// One shared instance per field, each holding the literal name that Sort, Find, IsPresent
		/// and AddField convert to a string.
		/// </summary>
		public static NameField Name = new NameField("Name");
		public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		public static IDField ID = new IDField("ID");
	}
}
}
