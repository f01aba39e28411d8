/*
 * Stores one TagNavigatorTest2 record in an XmlInfoSet and exposes its fields as typed properties.
 * Each setter writes the value and calls ChangedField, which marks the node Changed and records
 * the field name in a Hashtable kept inside the same storage under ChangedFieldsID. GetChanges
 * later copies only those named fields into a new node. ImportData either copies a source node or
 * adopts it as storage, and notes which schema fields held data so IsPresent can report them. The
 * nested BaseField subclasses, Fields and Pred supply typed field names for query requests,
 * presence checks and predicate text.
 */
using BribeNia.AlleRix;
using BribeNia.AlleRix.Schema;
using static BribeNia.AlleRix.Schema.Interfaces;
using System;
using System.Xml.Serialization;
using ZenriNex;
using System.Collections;
using System.Collections.Generic;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ISupportsSaxda = ZenriNex.ISupportsSaxda;

namespace BribeNia.AlleRix.Schema{
//the actual type definition
[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="TagNavigatorTest2")]
[CeliumGenerated]
public class TagNavigatorTest2 : BaseNode, IProvidesSchema, ISupportsSaxda, ITagNavigatorTest2{
	/// <summary>
	/// Set only by the IApplicationRepository constructor.
	/// </summary>
	private IQueryEngineHost host = null;
	/// <summary>
	/// Filled only by ImportData, with one entry per schema field whose child data was not null.
	/// Nothing clears it, so entries from earlier imports remain, and fields assigned only through
	/// property setters are not added.
	/// </summary>
	private Hashtable initializedFields = new Hashtable();
	/// <summary>
	/// Storage key under which ChangedField keeps its Hashtable of changed field names; ImportData
	/// also passes it to XmlInfoSet.ImportData when copying.
	/// </summary>
	const string ChangedFieldsID = "___ChangedFields";

	//flag to signify this node only contains changed fields
	public bool ChangesOnly = false;

	[CeliumGenerated]
	public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails{
		public void AddField(BaseField field, AggregateType aggType){
			// Fields is copied into a list and then replaced with a new array: adding to a request
			// with two fields yields a three-element array, and a null Fields starts a fresh one.
			List<FieldReference> fields = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
			FieldReference fieldRef = new FieldReference((String)field);
			fieldRef.AggregateType = aggType;
			fields.Add(fieldRef);
			this.Fields = fields.ToArray();
		}
	}

	public TagNavigatorTest2 GetChanges() {
		// The result shares this node's schema and element name but starts with empty storage;
		// only the fields named in the changed-fields table are copied into it.
		TagNavigatorTest2 changed = new TagNavigatorTest2(Schema, Schema.FindElement(SchemaElementName));
		changed.ChangesOnly = true;
		// An Unchanged node, or a changed node with no changed-fields table, yields an empty
		// result marked ChangesOnly.
		if(ChangeStatus == ChangeStatus.Unchanged) return changed;
		if(storage.Contains(ChangedFieldsID)){
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			foreach(String field in changedFields.Keys)
				changed.storage[field] = this.storage[field];			
			return changed;
		}
		return changed;
	}
	
	public ChangeStatus ChangeStatus {
		// A node with no stored status reads as Unchanged; the property setters move it to Changed
		// through ChangedField.
		get{ return !storage.Contains("___ChangeStatus") ? ChangeStatus.Unchanged : (ChangeStatus)storage["___ChangeStatus"]; }
		set { storage["___ChangeStatus"] = value; }
	}	
	
	public TagNavigatorTest2(IApplicationRepository app){
		storage = new XmlInfoSet();	
		this.host = app.Host;
		this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
		this.SchemaElementName = "TagNavigatorTest2";		
		this.App = app;
	}
        public TagNavigatorTest2(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype){
		storage = new XmlInfoSet();
		this.Schema = schema;
		SchemaElementName = ctype.Name;
	}

	/// <summary>
	/// Unlike the other constructors this creates no XmlInfoSet, so storage comes only from what is
	/// assigned later.
	/// </summary>
	public TagNavigatorTest2() {
	}

	public TagNavigatorTest2(IDataSource source) : this(source, true){}
	
	public TagNavigatorTest2(IDataSource source, bool copy){
					storage = new XmlInfoSet();
		ImportData(source, copy);
		// The source must implement IProvidesSchema, otherwise these casts throw
		// InvalidCastException after the data has already been imported.
		Schema = ((IProvidesSchema)source).Schema;
		SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
	}
	
	IDataSource ZenriNex.ISupportsSaxda.ExportData(){
		return ExportData();
	}
	
	public bool IsPresent(BaseField field) {
      // Field objects convert implicitly to their name string, so both overloads check the same
      // keys.
      return IsPresent((String)field);	
  }

  public bool IsPresent(String fieldName) {
      return initializedFields.Contains(fieldName);	
  }
	
	[CeliumGenerated]
	public class BaseField {
		string field;
		public BaseField(string field) { this.field = field; }
			
		/// <summary>
		/// Returns the name given to the constructor; converting a null BaseField throws
		/// NullReferenceException.
		/// </summary>
		public static implicit operator String(BaseField bf){
			return bf.field;
		}
	}
	
	public static ZenriNex.Schema.ComplexType GetCType(AppObjects app){
		// Each call resolves the schema through the host again; GetFieldDef repeats the same
		// lookup and then finds one field by name.
		return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("TagNavigatorTest2");
	}
	
	public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName){
		return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("TagNavigatorTest2").FindField(fieldName);
	}	
	
	[CeliumGenerated]
	public class Fields{
		/// <summary>
		/// Each instance holds the same string as its member name, and those strings are the
		/// storage keys the properties below use.
		/// </summary>
		public static ReferenceField Reference = new ReferenceField("Reference");
		public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		public static IDField ID = new IDField("ID");
	}

	[CeliumGenerated]
	public class Predicate{
		public String Text;
	}

	[CeliumGenerated]
	public class Pred{

		public static Predicate Reference(string val){
			string t = "\"";
			Predicate p = new Predicate();
				// Text is the field name, a space, an equals sign, then the value in double
				// quotes: Reference("A1") gives Reference ="A1". A null val throws
				// NullReferenceException.
				p.Text = "Reference =" + t + val.ToString() + t;
			return p;
		}

		public static Predicate _ModifiedDate(System.DateTime val){
			string t = "\"";
			Predicate p = new Predicate();
				// The DateTime is concatenated through its default ToString, so the text follows
				// the current culture's date format.
				p.Text = "_ModifiedDate =" + t + val + t;
			return p;
		}

		public static Predicate _ModifiedBy(string val){
			string t = "\"";
			Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + t + val.ToString() + t;
			return p;
		}

		public static Predicate _CreatedDate(System.DateTime val){
			string t = "\"";
			Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + t + val + t;
			return p;
		}

		public static Predicate _CreatedBy(string val){
			string t = "\"";
			Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + t + val.ToString() + t;
			return p;
		}

		public static Predicate ID(string val){
			string t = "\"";
			Predicate p = new Predicate();
				p.Text = "ID =" + t + val.ToString() + t;
			return p;
		}
	}
	
	[CeliumGenerated]
	public class ReferenceField : BaseField{
		public ReferenceField(string a) : base(a){}
	}

	[CeliumGenerated]
	public class _ModifiedDateField : BaseField{
		public _ModifiedDateField(string a) : base(a){}
	}

	[CeliumGenerated]
	public class _ModifiedByField : BaseField{
		public _ModifiedByField(string a) : base(a){}
	}

	[CeliumGenerated]
	public class _CreatedDateField : BaseField{
		public _CreatedDateField(string a) : base(a){}
	}

	[CeliumGenerated]
	public class _CreatedByField : BaseField{
		public _CreatedByField(string a) : base(a){}
	}

	[CeliumGenerated]
	public class IDField : BaseField{
		public IDField(string a) : base(a){}
	}

	public override void ImportData(IDataSource data, bool copyData){
		// Only single nodes are accepted; a sequence or any other source throws
		// InvalidCastException.
		if(!(data is IDataSourceNode)) throw new System.InvalidCastException();
		if(copyData){
			// Copy mode builds new storage using this node's current schema and element name, then
			// swaps it in.
			XmlInfoSet store = new XmlInfoSet();
			store.Schema = this.Schema;
			store.SchemaElementName = this.SchemaElementName;
			store.ImportData(data as IDataSourceNode, ChangedFieldsID);
			storage = store;
		}else
			storage = (XmlInfoSet)data;
		// Presence is judged against the source's own schema element: a field counts as present
		// when GetChildData returns non-null for it.
		foreach(ZenriNex.Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			if(data.GetChildData(ef.Name) != null) initializedFields[ef.Name] = true;
	}
	
	public override ZenriNex.Schema Schema {
		get { return storage.Schema; }
		set { storage.Schema = value; }
	}
	
	public override string SchemaElementName {
		get { return storage.SchemaElementName; }
		set { storage.SchemaElementName = value; }
	}
	
	public override void ChangedField(String fieldName){
		ChangeStatus = ChangeStatus.Changed;
		// The table is created on the first change, when the entry reads either null or DBNull.
		if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
			storage[ChangedFieldsID] = new Hashtable();
		Hashtable changed = (Hashtable)(storage[ChangedFieldsID]);
		// Setting Reference and then ID leaves the keys Reference and ID; setting the same field
		// twice keeps one key.
		changed[fieldName] = true;
	}
	
	public TagNavigatorTest2TypeServices Services(IApplicationRepository app){
		// Each call returns a new services object bound to the repository's host.
		return new TagNavigatorTest2TypeServices(app.Host);
	}
	
	/// <summary>
	/// Encapsulates the "Reference" property
	/// </summary>
	public string Reference {
		set {
			storage["Reference"] = value;
			ChangedField("Reference");
		}

		get {
			object o = storage["Reference"];
			// Missing or DBNull string fields read as an empty string, so a stored empty string
			// and an unset field look the same.
			return (o == null || o == DBNull.Value) ? "" : (string)o;
		}
	}

	/// <summary>
	/// Encapsulates the "_ModifiedDate" property
	/// </summary>
	public System.DateTime _ModifiedDate {
		set {
			storage["_ModifiedDate"] = value;
			ChangedField("_ModifiedDate");
		}

		get {
			object o = storage["_ModifiedDate"];
			// Missing or DBNull dates read as Utility.NullDate instead of failing the cast.
			return (o == null || o == DBNull.Value) ? Utility.NullDate : (System.DateTime)o;
		}
	}

	/// <summary>
	/// Encapsulates the "_ModifiedBy" property
	/// </summary>
	public string _ModifiedBy {
		set {
			storage["_ModifiedBy"] = value;
			ChangedField("_ModifiedBy");
		}

		get {
			object o = storage["_ModifiedBy"];
			return (o == null || o == DBNull.Value) ? "" : (string)o;
		}
	}

	/// <summary>
	/// Encapsulates the "_CreatedDate" property
	/// </summary>
	public System.DateTime _CreatedDate {
		set {
			storage["_CreatedDate"] = value;
			ChangedField("_CreatedDate");
		}

		get {
			object o = storage["_CreatedDate"];
			return (o == null || o == DBNull.Value) ? Utility.NullDate : (System.DateTime)o;
		}
	}

	/// <summary>
	/// Encapsulates the "_CreatedBy" property
	/// </summary>
	public string _CreatedBy {
		set {
			storage["_CreatedBy"] = value;
			ChangedField("_CreatedBy");
		}

		get {
			object o = storage["_CreatedBy"];
			return (o == null || o == DBNull.Value) ? "" : (string)o;
		}
	}

	/// <summary>
	/// Encapsulates the "ID" property
	/// </summary>
	public string ID {
		set {
			storage["ID"] = value;
			ChangedField("ID");
		}

		get {
			object o = storage["ID"];
			return (o == null || o == DBNull.Value) ? "" : (string)o;
		}
	}

	void ISupportsSaxda.ImportData(IDataSource a){ base.ImportData(a); }
}




}//namespace BribeNia.AlleRix.Schema
