/*
 * Wraps one Dbf_ReviewHistory record kept in an XmlInfoSet, giving typed properties over its
 * string-keyed storage and tracking edits inside that same storage. Each property setter writes
 * its value and then calls ChangedField, which marks the record Modified and adds the field name
 * to a hashtable kept under a reserved storage key. GetChanges later copies just those named
 * fields into a new record. ImportData either copies a source node or adopts it as storage, and
 * records which schema fields the source held so that IsPresent can answer. The nested Fields,
 * Pred and QueryRequest types supply field-name tokens, equality predicate text and aggregate
 * field lists for queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZenriNex;
using BribeNia.AlleRix;

//////////////////////////////////////
//
// Schema.Dbf_ReviewHistory
//
//////////////////////////////////////

namespace  BribeNia.AlleRix.Schema {
	using Schema = ZenriNex.Schema;
	[CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="Dbf_ReviewHistory")]
	public class Dbf_ReviewHistory : BaseNode, IProvidesSchema, ISupportsSaxda,Interfaces.IDbf_ReviewHistory {
		/// <summary>
		/// GetChanges sets this to true on the record it returns.
		/// </summary>
		public bool ChangesOnly = false;
		/// <summary>
		/// Reserved storage key that holds a Hashtable of changed field names. The triple
		/// underscore keeps it apart from every field name listed in Fields.
		/// </summary>
		const string ChangedFieldsID  = "___ChangedFields";
		private IQueryEngineHost host = null;
		/// <summary>
		/// Names of fields that an imported source held. Only ImportData adds entries, so a value
		/// set through a property does not make IsPresent true.
		/// </summary>
		private Hashtable  initializedFields = new Hashtable();
		/// <summary>
		/// Looks the schema up on the host by the same namespace as the XmlType attribute, then
		/// binds the fresh storage to the Dbf_ReviewHistory element.
		/// </summary>
		public Dbf_ReviewHistory(IApplicationRepository app) {
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "Dbf_ReviewHistory";
			App = app;
		}
		/// <summary>
		/// Builds an empty record against a given schema, with no host or App. GetChanges uses it
		/// so that its result shares this record's schema and element.
		/// </summary>
		public Dbf_ReviewHistory(Schema schema, Schema.ComplexType ctype) {
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public Dbf_ReviewHistory() : base() {}
		public Dbf_ReviewHistory(IDataSource source) : this(source, true) {}
		/// <summary>
		/// ImportData runs first and may replace storage, so the schema and element name are taken
		/// from the source afterwards and set on whatever storage ImportData left. A source that is
		/// not an IDataSourceNode throws InvalidCastException before that.
		/// </summary>
		public Dbf_ReviewHistory(IDataSource source, bool copy) {
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = (source as IProvidesSchema).Schema;
			SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}
		/// <summary>
		/// Returns a new record that holds only the fields named in the changed-field table, with
		/// their current values. An Unchanged record, or one without that table, yields an empty
		/// result. The reserved keys are not copied, so the result itself reports Unchanged.
		/// Example: after Notes and Status are set, the result holds exactly Notes and Status.
		/// </summary>
		public Dbf_ReviewHistory GetChanges() {
			Dbf_ReviewHistory result = new Dbf_ReviewHistory(this.Schema, this.Schema.FindElement(SchemaElementName));			
			result.ChangesOnly = true;
			if(ChangeStatus== ZenriNex.ChangeStatus.Unchanged ) return result;
			if(storage.Contains(ChangedFieldsID)) {			
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach(string field in changedFields.Keys) {
					result.storage[field] = storage[field];
				}
				return result;
			}
			return result;
		}
		public ZenriNex.ChangeStatus ChangeStatus {
			get {
				// The status lives in storage under a reserved key, so it sits with the record's
				// data. A missing key means Unchanged.
				if(!storage.Contains("___ChangeStatus") ) return ZenriNex.ChangeStatus.Unchanged;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];   
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() { return base.ExportData(); }
		/// <summary>
		/// Converts through BaseField's implicit string operator, so a null field throws
		/// NullReferenceException.
		/// </summary>
		public bool IsPresent(BaseField field) {
			return IsPresent((string)field);
		}
		/// <summary>
		/// True only for fields that an earlier ImportData found non-null in its source.
		/// </summary>
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}
		/// <summary>
		/// Resolves the element definition through the host on each call; nothing is cached.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("Dbf_ReviewHistory");
		}
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("Dbf_ReviewHistory").FindField(fieldName);
		}
		public override void ImportData(IDataSource data, bool copyData) {
			// Only single-node sources are accepted. Anything else throws InvalidCastException
			// before storage changes.
			if( !( data is IDataSourceNode) ) throw new InvalidCastException();
			if(copyData) {
				// In copy mode, a new XmlInfoSet takes this record's current schema and element
				// name, imports the node with the changed-field key passed along, and then
				// replaces storage.
				XmlInfoSet x = new XmlInfoSet();
				x.Schema = this.Schema;
				x.SchemaElementName = SchemaElementName;
				x.ImportData((data as IDataSourceNode), ChangedFieldsID);
				storage = x;
			}
			else {
				// In no-copy mode, the source object itself becomes storage, so this record and
				// the source share one data set. The cast throws if the node is not an XmlInfoSet.
				storage = (XmlInfoSet)data;
			}
			// Walks the source's own schema element, not this record's, and flags each field whose
			// child data is non-null. Flags from earlier imports are never cleared.
			foreach(Schema.ElementField field in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values) {
				if(data.GetChildData(field.Name)!= null) initializedFields[field.Name] = true;  
			}
		}
		/// <summary>
		/// Schema and element name are kept on the XmlInfoSet, so replacing storage in ImportData
		/// also replaces them.
		/// </summary>
		public override ZenriNex.Schema Schema {
			get { return storage.Schema; }
			set  { storage.Schema = value; }
		}
		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set  { storage.SchemaElementName = value; }
		}   
		/// <summary>
		/// Every property setter calls this after its write. It forces the status to Modified, even
		/// over New, then creates the changed-field table in storage if needed and sets the field's
		/// entry. Repeated changes to one field leave a single entry.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ZenriNex.ChangeStatus.Modified;	
			if ( storage[ChangedFieldsID] == DBNull.Value ||  storage[ChangedFieldsID] == null) {
				storage[ChangedFieldsID]  = new Hashtable();
			}
			Hashtable fieldChanged  =(Hashtable)storage[ChangedFieldsID];
			fieldChanged[fieldName] = true;
		}
		/// <summary>
		/// Returns a new services object bound to the repository's host on each call.
		/// </summary>
		public Sylanix_ReviewHistoryTypeServices Services(IApplicationRepository app) {
			return new Sylanix_ReviewHistoryTypeServices(app.Host);
		}
		#region Class Properties
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
			/// <summary>
			/// Rebuilds Fields as a new array with one more FieldReference. A null Fields starts
			/// from empty, so two calls on a fresh request leave two entries in call order.
			/// </summary>
			public void AddField(Dbf_ReviewHistory.BaseField field, AggregateType aggType) {
				List<FieldReference> flds = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference(field);
				fr.AggregateType = aggType;
				flds.Add(fr);
				this.Fields = flds.ToArray();

			}
		}
		[CeliumGenerated]
		public class BaseField {
			private string field;
			public BaseField(string field) {
				this.field = field;
			}
			/// <summary>
			/// Lets field tokens be passed wherever a field-name string is expected. A null token
			/// throws NullReferenceException here.
			/// </summary>
			public static implicit operator string(BaseField bf) { return bf.field; }
		}
		[CeliumGenerated]
		public class ReviewerField : BaseField {
			public ReviewerField(string a) : base (a) {}
		}
		[CeliumGenerated]
		public class DateAcceptedField : BaseField {
			public DateAcceptedField(string a) : base (a) {}
		}
		[CeliumGenerated]
		public class DateOfLastEMailField : BaseField {
			public DateOfLastEMailField(string a) : base (a) {}
		}
		[CeliumGenerated]
		public class StatusField : BaseField {
			public StatusField(string a) : base (a) {}
		}
		[CeliumGenerated]
		public class NotesField : BaseField {
			public NotesField(string a) : base (a) {}
		}
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string a) : base (a) {}
		}
		[CeliumGenerated]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string a) : base (a) {}
		}
		[CeliumGenerated]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string a) : base (a) {}
		}
		[CeliumGenerated]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string a) : base (a) {}
		}
		[CeliumGenerated]
		public class IDField : BaseField {
			public IDField(string a) : base (a) {}
		}
		[CeliumGenerated]
		public class Predicate {
			public string Text;
		}
		[CeliumGenerated]
		public class Pred {
			public static Predicate Reviewer(string  val) {
				string  quote = @"""";
				Predicate d = new Predicate();
				d.Text = "Reviewer =" + quote + val.ToString() + quote;
				return d;
			}
			public static Predicate DateAccepted(DateTime  val) {
				string  quote = @"""";
				Predicate d = new Predicate();
				d.Text = "DateAccepted =" + quote + val.ToString() + quote;
				return d;
			}
			public static Predicate DateOfLastEMail(DateTime  val) {
				string  quote = @"""";
				Predicate d = new Predicate();
				d.Text = "DateOfLastEMail =" + quote + val.ToString() + quote;
				return d;
			}
			public static Predicate Status(string  val) {
				string  quote = @"""";
				Predicate d = new Predicate();
				d.Text = "Status =" + quote + val.ToString() + quote;
				return d;
			}
			public static Predicate Notes(string  val) {
				string  quote = @"""";
				Predicate d = new Predicate();
				d.Text = "Notes =" + quote + val.ToString() + quote;
				return d;
			}
			public static Predicate _ModifiedDate(DateTime  val) {
				string  quote = @"""";
				Predicate d = new Predicate();
				d.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return d;
			}
			public static Predicate _ModifiedBy(string  val) {
				string  quote = @"""";
				Predicate d = new Predicate();
				d.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return d;
			}
			public static Predicate _CreatedDate(DateTime  val) {
				string  quote = @"""";
				Predicate d = new Predicate();
				d.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return d;
			}
			public static Predicate _CreatedBy(string  val) {
				string  quote = @"""";
				Predicate d = new Predicate();
				d.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return d;
			}
			public static Predicate ID(string  val) {
				string  quote = @"""";
				Predicate d = new Predicate();
				d.Text = "ID =" + quote + val.ToString() + quote;
				return d;
			}
		}
		[CeliumGenerated]
		public class  Fields {
			public static ReviewerField Reviewer = new ReviewerField("Reviewer");
			public static DateAcceptedField DateAccepted = new DateAcceptedField("DateAccepted");
			public static DateOfLastEMailField DateOfLastEMail = new DateOfLastEMailField("DateOfLastEMail");
			public static StatusField Status = new StatusField("Status");
			public static NotesField Notes = new NotesField("Notes");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static IDField ID = new IDField("ID");
		}
		#endregion   
		#region subscript getters and setters    
		/// <summary>
		/// Getters return a default (empty string, Utility.NullDate or Pending) when the value is
		/// missing or DBNull, instead of failing on the cast. Setters write the value and then call
		/// ChangedField.
		/// </summary>
		public string Reviewer { 
			get {
				object val = storage["Reviewer"];
				if( val == null ||  val == DBNull.Value) return "";
				return (string) val;
			}
			set {
				storage["Reviewer"] = value;
				ChangedField("Reviewer");
			}
		}
		public DateTime  DateAccepted { 
			get {
				object val = storage["DateAccepted"];
				// Unboxing a missing value to DateTime would throw, so the getter returns
				// Utility.NullDate instead.
				if( val == null ||  val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime )val;
			}
			set {
				storage["DateAccepted"] = value;
				ChangedField("DateAccepted");
			}
		}
		public DateTime  DateOfLastEMail { 
			get {
				object val = storage["DateOfLastEMail"];
				if( val == null ||  val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime )val;
			}
			set {
				storage["DateOfLastEMail"] = value;
				ChangedField("DateOfLastEMail");
			}
		}
		public Dbf_ReviewState  Status { 
			get {
				object val = storage["Status"];
				if( val == null ||  val == DBNull.Value) return Dbf_ReviewState.Pending;
				// Status is stored as the enum name string. Enum.Parse turns it back and throws
				// ArgumentException for text that matches no Dbf_ReviewState name.
				return (Dbf_ReviewState)Enum.Parse(typeof(Dbf_ReviewState),val.ToString());
			}
			set {
				// Stores the name, not the number, so the stored value matches what the getter
				// parses.
				storage["Status"] = value.ToString();
				ChangedField("Status");
			}
		}
		public string Notes { 
			get {
				object val = storage["Notes"];
				if( val == null ||  val == DBNull.Value) return "";
				return (string) val;
			}
			set {
				storage["Notes"] = value;
				ChangedField("Notes");
			}
		}
		public DateTime  _ModifiedDate { 
			get {
				object val = storage["_ModifiedDate"];
				if( val == null ||  val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime )val;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		public string _ModifiedBy { 
			get {
				object val = storage["_ModifiedBy"];
				if( val == null ||  val == DBNull.Value) return "";
				return (string) val;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		public DateTime  _CreatedDate { 
			get {
				object val = storage["_CreatedDate"];
				if( val == null ||  val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime )val;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		public string _CreatedBy { 
			get {
				object val = storage["_CreatedBy"];
				if( val == null ||  val == DBNull.Value) return "";
				return (string) val;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		public string ID { 
			get {
				object val = storage["ID"];
				if( val == null ||  val == DBNull.Value) return "";
				return (string) val;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		#endregion
	}
}
