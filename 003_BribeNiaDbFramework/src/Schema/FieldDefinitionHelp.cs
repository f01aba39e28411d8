using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionHelp")]
	public class FieldDefinitionHelp: BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionHelp {
		private const string ChangedFieldsID = "___ChangedFields";
		Hashtable initializedFields = new Hashtable();
		public bool ChangesOnly=false;
		private IQueryEngineHost host;
		
		/// <summary>
		/// Create a new node bound to the application's schema.
		/// </summary>
		public FieldDefinitionHelp(IApplicationRepository app) : base() {
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionHelp";
			App = app;
		}
		/// <summary>
		/// Create a new empty node. Any fields set on this object will be marked as changed.
		/// </summary>
		public FieldDefinitionHelp(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) : base() {
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		/// <summary>
		/// Create a new empty node. Any fields set on this object will be marked as changed.
		/// </summary>
		public FieldDefinitionHelp() : base() {
		}
		public FieldDefinitionHelp(IDataSource source) : this(source, true) {}
		
		/// <summary>
		/// Create a new stand-alone object with all fields loaded from an XmlInfoSet.
		/// </summary>
		public FieldDefinitionHelp(IDataSource source, bool copy) : base() {
			// Storage must exist before the import, because the copy branch reads Schema from it.
			storage = new XmlInfoSet();
			ImportData(source, copy);
			// The schema is read from the source after the import. A source that does not
			// implement IProvidesSchema throws at this point.
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Return all of the changes as a new record. This includes any fields that are marked
		/// as changed or added. Fields not changed are not included. This will eventually be called
		/// by the RPC client when sending all data to the RPC server.
		/// </summary>
		public FieldDefinitionHelp GetChanges() {
			// This needs Schema to be set already; a record made with the parameterless
			// constructor has no storage at all.
			FieldDefinitionHelp obj = new FieldDefinitionHelp(this.Schema, this.Schema.FindElement(SchemaElementName));
			obj.ChangesOnly = true;
			// An unchanged record returns an empty record that still carries the same schema and
			// element name, so the receiver can still identify its type.
			if(ChangeStatus == ChangeStatus.Unchanged) return obj;
			
			// Only fields recorded by ChangedField are copied. A record that is flagged as changed
			// but has no changed-field list gives back an empty record.
			if(storage.Contains(ChangedFieldsID)) {
				Hashtable list = (Hashtable)(storage[ChangedFieldsID]);
				foreach(string name in list.Keys) {
					obj.storage[name] = storage[name];
				}
				return obj;
			} else return obj;
		}
		
		/// <summary>
		/// Return or set if the object has any changes in it. If this is set to unchanged while still
		/// containing changes, you will not be able to call the GetChanges method.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get {
				if(storage.Contains("___ChangeStatus")) {
					return (ChangeStatus)storage["___ChangeStatus"];
				}
				return ChangeStatus.Unchanged;
				}
			set {
					storage["___ChangeStatus"] = value;
			}
		}
		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}
		
		/// <summary>
		/// Check to see if that field is in this object. This returns True even if the value contained in the fields
		/// is NULL but the node contains the XML Element.
		/// </summary>
		public bool IsPresent(BaseField field) {
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}
		
		
		/// <summary>
		/// Return the schema type for this element.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27")
			.FindElement("FieldDefinitionHelp");}
		/// <summary>
		/// Return a field's definition.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27")
			.FindElement("FieldDefinitionHelp").FindField(fieldName);}
		/// <summary>
		/// Import an XmlInfoSet. This method must cast the IDataSource to an XmlInfoSet
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			// Only a single node can be imported; a sequence is rejected here.
			if(!(data is IDataSourceNode)) throw new InvalidCastException();
			if(copyData) {
				XmlInfoSet obj = new XmlInfoSet();
				obj.Schema = this.Schema;
				obj.SchemaElementName = SchemaElementName;
				// The reserved changed-field key is passed along with the data, so the list of
				// edits can survive the copy.
				obj.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = obj;
			} else storage = (XmlInfoSet)data;
			
			// Go thru all fields in the data; if the value exists, then mark it as having been initialized.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema
			.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if(data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
			}
		}
		/// <summary>
		/// Need to provide schema information if this data is used in an RPC call. For example page data does not
		/// have the same schema as the report.
		/// </summary>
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
		public override void ChangedField(string fieldName) {
			// Any field assignment flags the whole record as Changed, so a record flagged Added
			// becomes Changed after its first edit.
			ChangeStatus = ChangeStatus.Changed;
			// The changed-field list is created lazily. It lives inside storage under a reserved
			// key, so it goes with the data when the data is exported.
			if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) storage[ChangedFieldsID] = new Hashtable();
			Hashtable list = (Hashtable)(storage[ChangedFieldsID]);
			list[fieldName] = true;
		}
		
		/// <summary>
		/// Return an instance which contains all of the sequence services for this type.
		/// </summary>
		public FieldDefinitionHelpTypeServices Services(IApplicationRepository app) {
			return new FieldDefinitionHelpTypeServices(app.Host);
		}
		/// <summary>
		/// Class which contains a query request on the Schema Node.
		/// </summary>
		[CeliumGenerated()]
		public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails {
			public void AddField(BaseField field, AggregateType aggType) {
				// The existing field list is copied and extended by one, so each call appends one
				// field. For example, two calls on an empty request give two entries.
				System.Collections.Generic.List<FieldReference> list = Fields == null?new System.Collections.Generic.List<FieldReference>():
				new System.Collections.Generic.List<FieldReference>(Fields);
				FieldReference fr = new FieldReference((string)field);
				fr.AggregateType = aggType;
				list.Add(fr);
				Fields = list.ToArray();
			}
		}
		/// <summary>
		/// Base field type used for passing fields to various collection methods.
		/// </summary>
		[CeliumGenerated()]
		public class BaseField {
			private string field;
			public BaseField(string field) {
				this.field = field;
			}
			/// <summary>
			/// A field wrapper converts directly to its name, which is how the collection methods
			/// take field arguments.
			/// </summary>
			public static implicit operator string(BaseField bf) {
				return bf.field;
			}
		}
		[CeliumGenerated()]
		public class TitleField : BaseField {
			public TitleField(string a): base(a) {}
		}
		[CeliumGenerated()]
		public class HelpTypeField : BaseField {
			public HelpTypeField(string a): base(a) {}
		}
		[CeliumGenerated()]
		public class LanguageCodeField : BaseField {
			public LanguageCodeField(string a): base(a) {}
		}
		[CeliumGenerated()]
		public class TextField : BaseField {
			public TextField(string a): base(a) {}
		}
		[CeliumGenerated()]
		public class SupportFilesField : BaseField {
			public SupportFilesField(string a): base(a) {}
		}
		[CeliumGenerated()]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string a): base(a) {}
		}
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string a): base(a) {}
		}
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string a): base(a) {}
		}
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string a): base(a) {}
		}
		[CeliumGenerated()]
		public class IDField : BaseField {
			public IDField(string a): base(a) {}
		}
		[CeliumGenerated()]
		public class Predicate {
			public string Text;
		}
		[CeliumGenerated()]
		public class Pred {
			public static Predicate Title(string val) {
				const string quo = "\"";
				Predicate pred = new Predicate();
				// The value is put between double quotes with no escaping. For example, "Intro"
				// gives: Title ="Intro"
				pred.Text = "Title =" + quo + val.ToString() + quo;
				return pred;
			}
			public static Predicate HelpType(string val) {
				const string quo = "\"";
				Predicate pred = new Predicate();
				pred.Text = "HelpType =" + quo + val.ToString() + quo;
				return pred;
			}
			public static Predicate LanguageCode(string val) {
				const string quo = "\"";
				Predicate pred = new Predicate();
				pred.Text = "LanguageCode =" + quo + val.ToString() + quo;
				return pred;
			}
			public static Predicate Text(string val) {
				const string quo = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Text =" + quo + val.ToString() + quo;
				return pred;
			}
			public static Predicate _CreatedBy(string val) {
				const string quo = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + quo + val.ToString() + quo;
				return pred;
			}
			public static Predicate _CreatedDate(DateTime val) {
				const string quo = "\"";
				Predicate pred = new Predicate();
				// Dates go in as DateTime.ToString(), so the text follows the current culture's
				// format.
				pred.Text = "_CreatedDate =" + quo + val.ToString() + quo;
				return pred;
			}
			public static Predicate _ModifiedBy(string val) {
				const string quo = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + quo + val.ToString() + quo;
				return pred;
			}
			public static Predicate _ModifiedDate(DateTime val) {
				const string quo = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + quo + val.ToString() + quo;
				return pred;
			}
			public static Predicate ID(string val) {
				const string quo = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + quo + val.ToString() + quo;
				return pred;
			}
		}
		[CeliumGenerated()]
		public class Fields {
			public static TitleField Title = new TitleField("Title");
			public static HelpTypeField HelpType = new HelpTypeField("HelpType");
			public static LanguageCodeField LanguageCode = new LanguageCodeField("LanguageCode");
			public static TextField Text = new TextField("Text");
			public static SupportFilesField SupportFiles = new SupportFilesField("SupportFiles");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		
		/// <summary>
		/// The Title of this type of Help.
		/// </summary>
		public string Title {
			get {
				object val = (storage["Title"]);
				// Missing text fields read as an empty string, so an empty value and an absent one
				// look the same; use IsPresent to tell them apart.
				if(val == null || val == System.DBNull.Value) return "";
				else return (string)val;
			}
			set {
				storage["Title"] = value;
				ChangedField("Title");
			}
		}
		/// <summary>
		/// The Help Type. May either be "Record" for Help on a specific field or "Page" for help for the entire Object.
		/// </summary>
		public HelpEntriesType HelpType {
			get {
				object val = (storage["HelpType"]);
				// A missing HelpType reads as Record. The value is stored as the enum name and
				// parsed back, so an unknown name throws.
				if(val == null || val == System.DBNull.Value) return HelpEntriesType.Record;
				else return (HelpEntriesType)System.Enum.Parse(typeof(HelpEntriesType), val.ToString());
			}
			set {
				storage["HelpType"] = value.ToString();
				ChangedField("HelpType");
			}
		}
		/// <summary>
		/// The language of this help.
		/// </summary>
		public string LanguageCode {
			get {
				object val = (storage["LanguageCode"]);
				if(val == null || val == System.DBNull.Value) return "";
				else return (string)val;
			}
			set {
				storage["LanguageCode"] = value;
				ChangedField("LanguageCode");
			}
		}
		/// <summary>
		/// The HTML content.
		/// </summary>
		public string Text {
			get {
				object val = (storage["Text"]);
				if(val == null || val == System.DBNull.Value) return "";
				else return (string)val;
			}
			set {
				storage["Text"] = value;
				ChangedField("Text");
			}
		}
		/// <summary>
		/// Any images that support the text of this article.
		/// </summary>
		public FieldDefinitionHelpSupportFilesSequence SupportFiles {
			get {
				object val = (storage["SupportFiles"]);
				// A missing SupportFiles value reads as null. Otherwise the wrapper shares the
				// stored data, so changing it in place does not mark this field as changed.
				if(val == null || val == System.DBNull.Value) return null;
				else return new FieldDefinitionHelpSupportFilesSequence(val as IDataSource, false);
			}
			set {
				// A null value is stored as null, but the field is still recorded as changed, so
				// clearing it is sent with the changes.
				storage["SupportFiles"] = value == null? null: ((ISupportsSaxda)value).ExportData();
				ChangedField("SupportFiles");
			}
		}
		public string _CreatedBy {
			get {
				object val = (storage["_CreatedBy"]);
				if(val == null || val == System.DBNull.Value) return "";
				else return (string)val;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		public System.DateTime _CreatedDate {
			get {
				object val = (storage["_CreatedDate"]);
				// A missing date reads as the library's null-date value, not DateTime.MinValue;
				// compare against Utility.NullDate.
				if(val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				else return (System.DateTime)val;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		public string _ModifiedBy {
			get {
				object val = (storage["_ModifiedBy"]);
				if(val == null || val == System.DBNull.Value) return "";
				else return (string)val;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		public System.DateTime _ModifiedDate {
			get {
				object val = (storage["_ModifiedDate"]);
				if(val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				else return (System.DateTime)val;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		public string ID {
			get {
				object val = (storage["ID"]);
				if(val == null || val == System.DBNull.Value) return "";
				else return (string)val;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		
		/// <summary>
		/// Import an IDataSourceSequence to this node. If the type conversion is unsuccessful, this will
		/// throw a type conversion exception.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) {
			base.ImportData(data);
		}
	}
}
