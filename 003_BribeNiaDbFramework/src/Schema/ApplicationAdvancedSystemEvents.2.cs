/*
 * Holds one schema-described record in an XmlInfoSet called storage and exposes its fields as
 * properties. Each getter reads a storage key and turns null or DBNull into a default. Each setter
 * writes the key and calls ChangedField, which marks the node Changed and records the field name
 * in a hashtable kept under a reserved key inside storage. GetChanges later copies only those
 * recorded fields into a new node flagged ChangesOnly. ImportData copies or adopts a source node
 * and notes which schema fields it held, which IsPresent then reports.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
										
using ObleRen;

using Radeo;
using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	[CeliumGeneratedAttribute]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationAdvancedSystemEvents")]
	public class ApplicationAdvancedSystemEvents : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationAdvancedSystemEvents {
	
		
		public bool ChangesOnly;
		/// <summary>
		/// Set only by the IApplicationRepository constructor; the other constructors leave it
		/// null.
		/// </summary>
		private IQueryEngineHost host;

		//Track Changed Fields
		private const string ChangedFieldsID="___ChangedFields";

		/// <summary>
		/// Filled only by ImportData. Setting a property does not add its name here, so IsPresent
		/// stays false for a field that was set but never imported.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
        public ApplicationAdvancedSystemEvents(IApplicationRepository app) {
			// Storage must exist before Schema and SchemaElementName are assigned, because both
			// properties forward to storage.
			this.storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationAdvancedSystemEvents";
			App = app;
		}

		/// <summary>
		/// Builds an empty node bound to a given schema and complex type. GetChanges uses it so the
		/// delta carries this node's schema element.
		/// </summary>
		public ApplicationAdvancedSystemEvents(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
			this.storage = new ZenriNex.XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		//no-arg constructor is mandatory for Xml Serialization
		public ApplicationAdvancedSystemEvents() {
			
		}

		//constructor for creating an instance of the type from an exisitng data source
		public ApplicationAdvancedSystemEvents(IDataSource source) : this(source, true) {
			
		}
		
		//constructor overload with a flag for content copying control
		public ApplicationAdvancedSystemEvents(IDataSource source, bool copy) {
			// The copy branch of ImportData reads Schema and SchemaElementName through storage, so
			// storage has to exist first.
			this.storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			// These run after the import, so they replace whatever schema the copied node
			// received. The source must implement IProvidesSchema, or the cast throws
			// InvalidCastException.
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		//GetChanges member method will return only changed content for partial updates
		public ApplicationAdvancedSystemEvents GetChanges() {
			ApplicationAdvancedSystemEvents changes = new ApplicationAdvancedSystemEvents(Schema, Schema.FindElement(SchemaElementName));
			//mark instance as a changes-only instance (allows skipping unchanged references on delta save)
			changes.ChangesOnly = true; 
		
			// A node whose status is NoChange returns an empty delta that is still flagged
			// ChangesOnly.
			if (ChangeStatus == ZenriNex.ChangeStatus.NoChange)
				return changes;
		
			// If the table is missing, no setter has recorded a field, so the delta is again
			// empty.
			if(!storage.Contains(ChangedFieldsID))
				return changes;
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			// Example: after Script and ID are set, the keys are Script and ID, so only those two
			// values are copied. ___ChangeStatus is not copied, so the returned node reads
			// NoChange.
			foreach(string fieldName in changedFields.Keys) {
				changes.storage[fieldName] = storage[fieldName];
			}
		
			return changes;
		}

		public ZenriNex.ChangeStatus ChangeStatus {
			get {
				// The status lives in storage, so it travels with the exported data. If the key is
				// absent, the node is treated as NoChange.
				if (!storage.Contains("___ChangeStatus"))
					return  ZenriNex.ChangeStatus.NoChange;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set {
				storage["___ChangeStatus"] = value;
			}
     	}


		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return base.ExportData();
		}

		/// <summary>
		/// BaseField converts to its name string through its implicit operator.
		/// </summary>
		public bool IsPresent(BaseField field) {
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}

		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationAdvancedSystemEvents");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationAdvancedSystemEvents").FindField(fieldName);
		}

		public override void ImportData(IDataSource data, bool copyData) {
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			if (copyData){
				XmlInfoSet newNode = new ZenriNex.XmlInfoSet();
				newNode.Schema = Schema;
				newNode.SchemaElementName = SchemaElementName;
				newNode.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newNode;
			}
			else
				storage = (XmlInfoSet)data;
			
			// The schema is read from the source, not from this node. Names are only ever added,
			// so repeated imports accumulate. Example: a source holding Help and ID makes
			// IsPresent("Help") true and IsPresent("Script") false.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values){
				if (data.GetChildData(field.Name) != null)
					initializedFields[field.Name] = true;
			}
		}

		//implementation of abstract property 'Schema' of BaseNode 
    	public override ZenriNex.Schema Schema {
			get{
				return storage.Schema;
			}
			set{
				storage.Schema = value;
			}
		}

		//implementation of abstract property 'SchemaElementName' of BaseNode 
    	public override string SchemaElementName {
			get{
				return storage.SchemaElementName;
			}
			set{
				storage.SchemaElementName = value;
			}
		}

		//implementation of abstract method 'ChangedField' of BaseNode 
		public override void ChangedField(string fieldName) {
			// Every set marks the whole node Changed, even when the new value equals the old one.
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
			// The table is created on the first change. Null and DBNull both count as missing.
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable fieldDic = (Hashtable) storage[ChangedFieldsID];
			fieldDic[fieldName] = true;
		}

		public ApplicationAdvancedSystemEventsTypeServices Services(IApplicationRepository app) {
				// Each call builds a new services object from the repository's host.
				return new ApplicationAdvancedSystemEventsTypeServices(app.Host);
		}

		public string Help {
			get {
				object val = storage["Help"];
				// A stored empty string and an absent value both read as "". Use IsPresent to tell
				// imported fields apart.
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set {
				storage["Help"] = value;
				this.ChangedField("Help");
			}
		}

		public ApplicationsAdvancedSystemEventsEventType_DD EventType {
			get {
				object val = storage["EventType"];
				if (val == null || val == System.DBNull.Value)
					return ApplicationsAdvancedSystemEventsEventType_DD.Authenticate;
				// The value is stored as the enum member name. An absent value reads as
				// Authenticate. A stored string that names no member makes Enum.Parse throw
				// ArgumentException.
				return (ApplicationsAdvancedSystemEventsEventType_DD)System.Enum.Parse(typeof(ApplicationsAdvancedSystemEventsEventType_DD), val.ToString());
			}
			set {
				storage["EventType"] = value.ToString();
				this.ChangedField("EventType");
			}
		}

		public string Script {
			get {
				object val = storage["Script"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set {
				storage["Script"] = value;
				this.ChangedField("Script");
			}
		}

		public string _CreatedBy {
			get {
				object val = storage["_CreatedBy"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set {
				storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}

		public System.DateTime _CreatedDate {
			get {
				object val = storage["_CreatedDate"];
				// An absent date reads as Utility.NullDate. A stored value of any other type makes
				// the cast throw InvalidCastException.
				if (val == null || val == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)val;
			}
			set {
				storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}

		public string _ModifiedBy {
			get {
				object val = storage["_ModifiedBy"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set {
				storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _ModifiedDate {
			get {
				object val = storage["_ModifiedDate"];
				if (val == null || val == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)val;
			}
			set {
				storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}

		public string ID {
			get {
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set {
				storage["ID"] = value;
				this.ChangedField("ID");
			}
		}

		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
			base.ImportData(data);
		}

		[CeliumGeneratedAttribute]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
			public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
				// Fields is an array, so it is copied into a list, extended, and written back.
				// Each call appends one reference and keeps earlier ones. A null Fields starts
				// from empty.
				List<ZenriNex.FieldReference> f = this.Fields==null?new List<ZenriNex.FieldReference>():new List<ZenriNex.FieldReference>(this.Fields);
				ZenriNex.FieldReference fld = new ZenriNex.FieldReference((string)field);
				fld.AggregateType = aggType;
				f.Add(fld);
				this.Fields = f.ToArray();
			}
		}

		[CeliumGeneratedAttribute]
		public class BaseField {
			private string field;	
			public BaseField(string field) {
				this.field = field;
			}

			public static implicit operator string(BaseField bf){
				// Converting a null BaseField throws NullReferenceException, because the operator
				// dereferences bf.
				return bf.field;
			}
		}

		[CeliumGeneratedAttribute]
		public class HelpField : BaseField {
			public HelpField(string field) : base(field){}
		}

		[CeliumGeneratedAttribute]
		public class EventTypeField : BaseField {
			public EventTypeField(string field) : base(field){}
		}

		[CeliumGeneratedAttribute]
		public class ScriptField : BaseField {
			public ScriptField(string field) : base(field){}
		}

		[CeliumGeneratedAttribute]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string field) : base(field){}
		}

		[CeliumGeneratedAttribute]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string field) : base(field){}
		}

		[CeliumGeneratedAttribute]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string field) : base(field){}
		}

		[CeliumGeneratedAttribute]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string field) : base(field){}
		}

		[CeliumGeneratedAttribute]
		public class IDField : BaseField {
			public IDField(string field) : base(field){}
		}

		[CeliumGeneratedAttribute]
		public class Predicate {
			public string Text;
		}

		[CeliumGeneratedAttribute]
		public class Pred {
			public static Predicate Help(string val){
				// The quote here is empty, so Help values go into the text unwrapped. Example:
				// Help("x") gives Help =x.
				string quote = "";
				Predicate p = new Predicate();
				p.Text = "Help ="+quote+val+quote;
				return p;
			}

			public static Predicate EventType(string val){
				// Example: EventType("Authenticate") gives the text EventType ="Authenticate". The
				// value is inserted exactly as passed.
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "EventType ="+quote+val+quote;
				return p;
			}

			public static Predicate Script(string val){
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "Script ="+quote+val+quote;
				return p;
			}

			public static Predicate _CreatedBy(string val){
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy ="+quote+val+quote;
				return p;
			}

			public static Predicate _CreatedDate(System.DateTime val){
				string quote = "\"";
				Predicate p = new Predicate();
				// The DateTime is concatenated through its default ToString, so the text follows
				// the current culture's date format.
				p.Text = "_CreatedDate ="+quote+val+quote;
				return p;
			}

			public static Predicate _ModifiedBy(string val){
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy ="+quote+val+quote;
				return p;
			}

			public static Predicate _ModifiedDate(System.DateTime val){
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate ="+quote+val+quote;
				return p;
			}

			public static Predicate ID(string val){
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "ID ="+quote+val+quote;
				return p;
			}
		}

		[CeliumGeneratedAttribute]
		public class Fields {
			/// <summary>
			/// Shared static instances, one per field. Their strings match the storage keys the
			/// properties use, so they can be passed to IsPresent or QueryRequest.AddField.
			/// </summary>
			public static HelpField Help = new HelpField("Help");
			public static EventTypeField EventType = new EventTypeField("EventType");
			public static ScriptField Script = new ScriptField("Script");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
	}
}
