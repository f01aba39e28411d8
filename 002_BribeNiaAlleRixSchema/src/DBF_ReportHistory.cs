/*
 * Holds one record whose field values live in a keyed XmlInfoSet called storage. Each typed
 * property getter turns a null or DBNull value into a default. Each setter writes the value, then
 * calls ChangedField, which marks the record Changed and adds the field name to a hashtable kept
 * inside storage under a reserved key. GetChanges reads that hashtable to build a new instance
 * holding only the changed fields. ImportData either copies a source or takes over its storage,
 * and records which schema fields the source held so IsPresent can answer. The nested Fields,
 * BaseField and Pred classes supply field names for queries and sorting, and build text
 * predicates.
 */
using System.Xml.Serialization;
using System.Collections;
using System.Collections;
//BribeNia.AlleRix.Schema

namespace BribeNia.AlleRix.Schema {
	[ZenriNex.CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="DBF_ReportHistory")]
	public class DBF_ReportHistory: ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IDBF_ReportHistory {
		/// <summary>
		/// Reserved storage key for the hashtable of changed field names; it sits beside the real
		/// fields in the same storage.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;
		private ZenriNex.IQueryEngineHost host = null;
		/// <summary>
		/// Names of the schema fields that held data at import. The property setters do not add to
		/// it, so IsPresent reflects imported data only.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// Looks the schema up by its namespace id through the application's host, and keeps both
		/// the host and the application.
		/// </summary>
		public DBF_ReportHistory(ZenriNex.IApplicationRepository app) {
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "DBF_ReportHistory";
			App = app;
		}
		public DBF_ReportHistory(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
			storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public DBF_ReportHistory() {
		}
		public DBF_ReportHistory(ZenriNex.IDataSource source): this(source, true) {
		}
		/// <summary>
		/// ImportData runs first. Schema and element name are then taken from the source and
		/// overwrite whatever the import left in storage.
		/// </summary>
		public DBF_ReportHistory(ZenriNex.IDataSource source, System.Boolean copy) {
			storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// Builds a sparse copy: a fresh instance on the same schema element that receives only the
		/// keys listed in the changed-field hashtable. For example, if only Date and ID were set,
		/// the copy holds just those two keys. An Untouched record, or one with no hashtable,
		/// yields an empty copy that still has ChangesOnly set.
		/// </summary>
		public DBF_ReportHistory GetChanges() {
			DBF_ReportHistory tmpObj = new DBF_ReportHistory(this.Schema, this.Schema.FindElement(SchemaElementName));
			tmpObj.ChangesOnly = true;
			Hashtable tmpChanges;
			if (ChangeStatus == ZenriNex.ChangeStatus.Untouched) return tmpObj;
			if (storage.Contains(ChangedFieldsID)) {
				tmpChanges = (Hashtable)storage[ChangedFieldsID];
				foreach (System.String tmpchg in tmpChanges.Keys) {
					tmpObj.storage[tmpchg] = storage[tmpchg];
				}
				return tmpObj;
			}
			else return tmpObj;
		}
		/// <summary>
		/// The status is kept in storage under its own reserved key, so it travels with the data. A
		/// record that has never had it set reads as Untouched.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus {
			get {
				if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.Untouched;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return base.ExportData();
		}
		#region Field Checker
		/// <summary>
		/// Converts the typed field to its name through BaseField's implicit string operator and
		/// checks the imported-field set.
		/// </summary>
		public bool IsPresent(BaseField field) {
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}
		#endregion
		/// <summary>
		/// Each call looks the schema up again through the host, by the same namespace id the
		/// constructors use.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("DBF_ReportHistory");
		}
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("DBF_ReportHistory").FindField(fieldName);
		}
		[ZenriNex.CeliumGenerated]
		public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails {
			/// <summary>
			/// Copies the current Fields array into a list (or starts an empty one when it is
			/// null), appends the new reference and stores a new array. Each call allocates a new
			/// array, and duplicate fields are not checked.
			/// </summary>
			public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
				System.Collections.Generic.List<ZenriNex.FieldReference> tmpFields = this.Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
				ZenriNex.FieldReference tmpfield = new ZenriNex.FieldReference((string)field);
				tmpfield.AggregateType = aggType;
				tmpFields.Add(tmpfield);
				this.Fields = tmpFields.ToArray();
			}
		}
		[ZenriNex.CeliumGenerated]
		public class BaseField {
			private string field;
			public BaseField(string field) {
				this.field = field;
			}
			public static implicit operator System.String(BaseField bf) {
				return bf.field;
			}
		}
		[ZenriNex.CeliumGenerated]
		public class DateField: BaseField {
			public DateField(string name): base(name) {
			}
		}
		[ZenriNex.CeliumGenerated]
		public class FileField: BaseField {
			public FileField(string name): base(name) {
			}
		}
		[ZenriNex.CeliumGenerated]
		public class RecordIDField: BaseField {
			public RecordIDField(string name): base(name) {
			}
		}
		[ZenriNex.CeliumGenerated]
		public class _ModifiedDateField: BaseField {
			public _ModifiedDateField(string name): base(name) {
			}
		}
		[ZenriNex.CeliumGenerated]
		public class _ModifiedByField: BaseField {
			public _ModifiedByField(string name): base(name) {
			}
		}
		[ZenriNex.CeliumGenerated]
		public class _CreatedDateField: BaseField {
			public _CreatedDateField(string name): base(name) {
			}
		}
		[ZenriNex.CeliumGenerated]
		public class _CreatedByField: BaseField {
			public _CreatedByField(string name): base(name) {
			}
		}
		[ZenriNex.CeliumGenerated]
		public class IDField: BaseField {
			public IDField(string name): base(name) {
			}
		}
		[ZenriNex.CeliumGenerated]
		public class Predicate {
			public string Text;
		}
		[ZenriNex.CeliumGenerated]
		public class Pred {
			/// <summary>
			/// Double-quote delimited with the culture-dependent DateTime.ToString(), so the text
			/// depends on the current culture.
			/// </summary>
			public static Predicate Date(System.DateTime val) {
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "Date =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate File(ZenriNex.FileData val) {
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "File =" + delim + val.ToString() + delim;
				return p;
			}
			/// <summary>
			/// Numeric, so no delimiter: RecordID(12) gives the text RecordID =12, while ID("A7")
			/// below gives ID ="A7".
			/// </summary>
			public static Predicate RecordID(System.Double val) {
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "RecordID =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate _ModifiedDate(System.DateTime val) {
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate _ModifiedBy(System.String val) {
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate _CreatedDate(System.DateTime val) {
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate _CreatedBy(System.String val) {
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate ID(System.String val) {
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + delim + val.ToString() + delim;
				return p;
			}
		}
		[ZenriNex.CeliumGenerated]
		public class Fields {
			public static DateField Date = new DateField("Date");
			public static FileField File = new FileField("File");
			public static RecordIDField RecordID = new RecordIDField("RecordID");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static IDField ID = new IDField("ID");
		}
		/// <summary>
		/// Replaces storage completely, so values held before the import are gone.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, System.Boolean copyData) {
			ZenriNex.XmlInfoSet source;
			#region Make sure the source is IDataSourceNode
			// Only single-node sources are accepted; anything else throws InvalidCastException.
			if (!(data is ZenriNex.IDataSourceNode)) throw new System.InvalidCastException();
			#endregion
			#region if we are copying the data, then we're not going to import any
			//  modified data along with it.
			if (copyData) {
				source = new ZenriNex.XmlInfoSet();
				source.Schema = this.Schema;
				source.SchemaElementName = SchemaElementName;
				source.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
				storage = source;
			}
			else {
				// Shares the source object rather than copying it, so edits through this instance
				// change the source. This cast throws if the source is not an XmlInfoSet.
				storage = (ZenriNex.XmlInfoSet)data;
			}
			#endregion
			// Walks every field the source's own schema element declares, and marks it present
			// when the source has child data under that name.
			foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
			}
		}
		public override ZenriNex.Schema Schema {
			get {return storage.Schema;}
			set {storage.Schema = value;}
		}
		public override string SchemaElementName {
			get {return storage.SchemaElementName;}
			set {storage.SchemaElementName = value;}
		}
		/// <summary>
		/// Called by every property setter. It flags the record Changed and adds the name to the
		/// changed-field hashtable, creating the hashtable on first use.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
			// The storage indexer may return either DBNull or null for a missing key, so both
			// start a new hashtable.
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) 
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable tmpChanges = (Hashtable)storage[ChangedFieldsID];
			tmpChanges[fieldName] = true;
		}
		/// <summary>
		/// Creates a new services object for each call, bound to the application's host.
		/// </summary>
		public DBF_ReportHistoryTypeServices Services(ZenriNex.IApplicationRepository app) {
			return new DBF_ReportHistoryTypeServices(app.Host);
		}
		public System.DateTime Date {
			get {
				object val = storage["Date"];
				// A missing date comes back as NullDate rather than throwing on the cast.
				if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)val;
			}
			set {
				storage["Date"] = value;
				ChangedField("Date");
			}
		}
		public ZenriNex.FileData File {
			get {
				object val = storage["File"];
				if (val == null || val == System.DBNull.Value) return null;
				return (ZenriNex.FileData)val;
			}
			set {
				storage["File"] = value;
				ChangedField("File");
			}
		}
		public System.Double RecordID {
			get {
				object val = storage["RecordID"];
				if (val == null || val == System.DBNull.Value) return 0D;
				return (System.Double)val;
			}
			set {
				storage["RecordID"] = value;
				ChangedField("RecordID");
			}
		}
		public System.DateTime _ModifiedDate {
			get {
				object val = storage["_ModifiedDate"];
				if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)val;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		public System.String _ModifiedBy {
			get {
				object val = storage["_ModifiedBy"];
				// Missing strings read as an empty string, so storing null and reading it back
				// gives "".
				if (val == null || val == System.DBNull.Value) return "";
				return (System.String)val;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		public System.DateTime _CreatedDate {
			get {
				object val = storage["_CreatedDate"];
				if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)val;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		public System.String _CreatedBy {
			get {
				object val = storage["_CreatedBy"];
				if (val == null || val == System.DBNull.Value) return "";
				return (System.String)val;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		public System.String ID {
			get {
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value) return "";
				return (System.String)val;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) => base.ImportData(data);
	}
}
