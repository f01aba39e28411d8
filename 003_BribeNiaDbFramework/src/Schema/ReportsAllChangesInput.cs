/*
 * Holds one schema-bound record whose field values sit in an XmlInfoSet keyed by field name, with
 * its change tracking kept in that same store under reserved keys. Each typed property setter
 * writes its value and then calls ChangedField, which marks the record Dirty and adds the field
 * name to a hashtable kept inside the store. GetChanges later reads that hashtable and copies only
 * those values into a fresh instance flagged ChangesOnly. ImportData either copies or adopts a
 * data source, and records which schema fields arrived with data so that IsPresent can answer.
 * Nested types supply field-name tokens, a query-request helper and quoted equality predicate
 * text.
 */
using System;
using System.Collections;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
namespace BribeNia.DbFramework.Schema
{

	/// <summary>
	/// Represents the "ReportsAllChangesInput" type.
	/// </summary>
	/// <remarks>
	/// Represents the structure "ReportsAllChangesInput".
	/// </remarks>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsAllChangesInput")]
	public class ReportsAllChangesInput : BaseNode, IProvidesSchema, ISupportsSaxda, IReportsAllChangesInput
	{

		/// <summary>
		/// Reserved storage key for the hashtable of changed field names. The leading underscores
		/// keep it apart from schema field names, and copy-mode ImportData also passes it to
		/// XmlInfoSet.ImportData.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// In this class, only GetChanges sets this, on the partial copy it returns.
		/// </summary>
		public bool ChangesOnly;
		private IQueryEngineHost host;
		/// <summary>
		/// Names of fields that had non-null child data at import time. Every value is true, so
		/// only the presence of a key matters.
		/// </summary>
		Hashtable initializedFields = new Hashtable();


		public ReportsAllChangesInput(IApplicationRepository app)
		{
			// Storage must exist before Schema and SchemaElementName are assigned, because both
			// properties forward to it and would dereference null otherwise.
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ReportsAllChangesInput";
			App = app;
		}
		/// <summary>
		/// Builds an empty record bound to the given schema and complex-type name. GetChanges uses
		/// this constructor to create its partial copy.
		/// </summary>
		public ReportsAllChangesInput(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		/// <summary>
		/// Creates nothing of its own. The Schema properties work only once storage has been
		/// assigned, for example through ImportData.
		/// </summary>
		public ReportsAllChangesInput() {
		}
		public ReportsAllChangesInput(IDataSource source) : this(source, true) {}
		public ReportsAllChangesInput(IDataSource source, bool copy) {
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// Example: after setting ID and then _ModifiedBy, the result holds just those two values.
		/// The ___ChangeStatus key and the changed-fields table are not carried over, so the
		/// result's own ChangeStatus reads Clean.
		/// </summary>
		public ReportsAllChangesInput GetChanges() {
			ReportsAllChangesInput changesOnly = new ReportsAllChangesInput(Schema, Schema.FindElement(SchemaElementName));
			changesOnly.ChangesOnly = true;

			if (ChangeStatus==ZenriNex.ChangeStatus.Clean) {
				return changesOnly;
			}
			else if (storage.Contains(ChangedFieldsID)) {
				Hashtable hash = (Hashtable)storage[ChangedFieldsID];
				foreach (string key in hash.Keys) {
					changesOnly.storage[key] = storage[key];
				}
				return changesOnly;
			}
			else return changesOnly;
		}
		public ChangeStatus ChangeStatus {
			get {
				// A missing entry counts as Clean, so a new or freshly imported record is Clean
				// until something marks it otherwise.
				if (!storage.Contains("___ChangeStatus")) return ChangeStatus.Clean;
				else return (ChangeStatus)storage["___ChangeStatus"];
			}
			set { storage["___ChangeStatus"] = value; }
		}

		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}
		public bool IsPresent(ReportsAllChangesInput.BaseField field) {
			return IsPresent((string)field);
		}



		/// <summary>
		/// Reflects only what ImportData saw. Property setters do not add names here, so a field
		/// assigned later still reports false.
		/// </summary>
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}


		/// <summary>
		/// Static lookup by the fixed schema id, so no instance is needed. The result depends on
		/// the host having that schema loaded.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsAllChangesInput");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsAllChangesInput").FindField(fieldName);
		}
		public override void ImportData(IDataSource data, bool copyData) {
			// Only node-shaped sources are accepted; anything else throws InvalidCastException
			// before storage is touched.
			if (!(data is IDataSourceNode)) {
				throw new InvalidCastException();
			}

			if (copyData) {
				// The new store is filled first and swapped in afterwards, so a failure inside
				// XmlInfoSet.ImportData leaves the previous storage in place.
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = Schema;
				newStorage.SchemaElementName = SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			} else {
				// Adopt mode shares the caller's store, so later writes through this record land
				// in the source. A node that is not an XmlInfoSet throws InvalidCastException
				// here.
				storage = (XmlInfoSet)data;
			}

			// The field list comes from the source's schema, not this record's. initializedFields
			// is never cleared, so repeated imports add names cumulatively.
			foreach (ZenriNex.Schema.ElementField fieldDef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(fieldDef.Name) != null) {
					initializedFields[fieldDef.Name] = true;
				}
			}
		}

		public override ZenriNex.Schema Schema {
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}

		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		/// <summary>
		/// Example: setting ID twice and then _ModifiedBy gives status Dirty and a table holding
		/// {ID, _ModifiedBy}, because a repeated key collapses. Dirty overwrites any earlier status
		/// such as New.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Dirty;
			// A missing table may read back as either DBNull or null, so both create a new table.
			if (storage[ChangedFieldsID]==DBNull.Value || storage[ChangedFieldsID]==null) {
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable hash = (Hashtable)storage[ChangedFieldsID];
			hash[fieldName] = true;
		}
		public ReportsAllChangesInputTypeServices Services(IApplicationRepository app) {
			return new ReportsAllChangesInputTypeServices(app.Host);
		}
		public System.DateTime LastModifiedDate {
			get {
				object val = storage["LastModifiedDate"];
				// An absent or DBNull value reads as Utility.NullDate instead of throwing on the
				// DateTime cast. The other date properties follow the same pattern.
				if (val == null || val == DBNull.Value) return Utility.NullDate;
				return (System.DateTime)val;
			}
			set {
				storage["LastModifiedDate"] = value;
				ChangedField("LastModifiedDate");
			}
		}
		public string ChangesSincePublishTo {
			get {
				object val = storage["ChangesSincePublishTo"];
				// An absent or DBNull value reads as an empty string, so callers cannot tell unset
				// from blank. The other string properties behave the same way.
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set {
				storage["ChangesSincePublishTo"] = value;
				ChangedField("ChangesSincePublishTo");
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
		public System.DateTime _CreatedDate {
			get {
				object val = storage["_CreatedDate"];
				if (val == null || val == DBNull.Value) return Utility.NullDate;
				return (System.DateTime)val;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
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
		public System.DateTime _ModifiedDate {
			get {
				object val = storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value) return Utility.NullDate;
				return (System.DateTime)val;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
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



		void ISupportsSaxda.ImportData(IDataSource data) {
			base.ImportData (data);
		}

		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(ReportsAllChangesInput.BaseField field, AggregateType aggType) {
				// The Fields array is rebuilt on each call, with one reference appended at the
				// end; a null array starts from empty. Adding n fields therefore copies the array
				// n times.
				System.Collections.Generic.List<FieldReference> flds = (Fields == null ?  new System.Collections.Generic.List<FieldReference>()  : new System.Collections.Generic.List<FieldReference>(Fields));
				FieldReference fref = new FieldReference(field);
				fref.AggregateType = aggType;
				flds.Add(fref);
				Fields = flds.ToArray();
			}
		}

		[CeliumGenerated]
		public class BaseField {
			string field;
			public BaseField(string field) { this.field = field; }
			/// <summary>
			/// This conversion lets tokens go wherever a field-name string is expected, as in
			/// IsPresent and in the sequence Sort. A null token throws NullReferenceException.
			/// </summary>
			public static implicit operator string(ReportsAllChangesInput.BaseField bf) {
				return bf.field;
			}
		}

		[CeliumGenerated]
		public class LastModifiedDateField : ReportsAllChangesInput.BaseField
		{
			public LastModifiedDateField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class ChangesSincePublishToField : ReportsAllChangesInput.BaseField
		{
			public ChangesSincePublishToField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _CreatedByField : ReportsAllChangesInput.BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _CreatedDateField : ReportsAllChangesInput.BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _ModifiedByField : ReportsAllChangesInput.BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _ModifiedDateField : ReportsAllChangesInput.BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class IDField : ReportsAllChangesInput.BaseField
		{
			public IDField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class Predicate {
			public string Text;
		}

		[CeliumGenerated]
		public class Pred {
			public static Predicate LastModifiedDate(System.DateTime val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				// Produces the field name, " =", then the value in double quotes, for example
				// ID("A7") gives ID ="A7". Date values use DateTime.ToString(), so their text
				// follows the current culture.
				pred.Text = "LastModifiedDate =" +quote+ val.ToString() +quote;
				return pred;
			}

			public static Predicate ChangesSincePublishTo(string val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ChangesSincePublishTo =" +quote+ val.ToString() +quote;
				return pred;
			}

			public static Predicate _CreatedBy(string val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" +quote+ val.ToString() +quote;
				return pred;
			}

			public static Predicate _CreatedDate(System.DateTime val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" +quote+ val.ToString() +quote;
				return pred;
			}

			public static Predicate _ModifiedBy(string val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" +quote+ val.ToString() +quote;
				return pred;
			}

			public static Predicate _ModifiedDate(System.DateTime val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" +quote+ val.ToString() +quote;
				return pred;
			}

			public static Predicate ID(string val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" +quote+ val.ToString() +quote;
				return pred;
			}
		}

		[CeliumGenerated]
		public class Fields {
			/// <summary>
			/// These shared static tokens carry exactly the storage keys that the matching
			/// properties read and write.
			/// </summary>
			public static ReportsAllChangesInput.LastModifiedDateField LastModifiedDate = new LastModifiedDateField("LastModifiedDate");
			public static ReportsAllChangesInput.ChangesSincePublishToField ChangesSincePublishTo = new ChangesSincePublishToField("ChangesSincePublishTo");
			public static ReportsAllChangesInput._CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static ReportsAllChangesInput._CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static ReportsAllChangesInput._ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static ReportsAllChangesInput._ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static ReportsAllChangesInput.IDField ID = new IDField("ID");
		}
	}
}
