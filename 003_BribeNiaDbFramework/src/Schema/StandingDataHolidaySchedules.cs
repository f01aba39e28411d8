/*
 * A typed row for StandingDataHolidaySchedules whose values all sit in an XmlInfoSet, keyed by
 * field name. Each property setter writes storage and then calls ChangedField, which marks the row
 * Modified and records the field name in a Hashtable kept inside storage under a reserved key.
 * GetChanges later reads that table to copy only the changed fields into a new row. ImportData
 * either copies a source node or takes it over, then records which schema fields the source holds
 * so IsPresent can report them. Nested classes supply typed field names (Fields), equality
 * predicate text (Pred) and a query field list builder.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ZenriNex;
using System.Xml.Schema;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;
using BribeNia.DbFramework.Schema;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {
	using Schema = ZenriNex.Schema;
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataHolidaySchedules")]
	[CeliumGeneratedAttribute]
	public class StandingDataHolidaySchedules : BaseNode, IProvidesSchema, ISupportsSaxda, IStandingDataHolidaySchedules {
		/// <summary>
		/// This reserved storage key holds the changed-field table and is handed to
		/// XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;
		private IQueryEngineHost host;
		/// <summary>
		/// Only ImportData fills this table, so a field assigned through a setter afterwards still
		/// gives false from IsPresent.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		public StandingDataHolidaySchedules(IApplicationRepository app) {
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "StandingDataHolidaySchedules";
			App = app;
		}
		/// <summary>
		/// GetChanges uses this constructor to make a blank row that has the same schema and
		/// element, with no host or App.
		/// </summary>
		public StandingDataHolidaySchedules(Schema schema, Schema.ComplexType ctype) {
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public StandingDataHolidaySchedules() {
		}
		public StandingDataHolidaySchedules(IDataSource source) : this(source, true) {
		}
		/// <summary>
		/// Storage is created first so that the Schema getter used inside ImportData does not
		/// dereference null; the schema and element name are then taken from the source, which must
		/// implement IProvidesSchema or the casts throw.
		/// </summary>
		public StandingDataHolidaySchedules(IDataSource source, bool copy) {
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// An Unchanged row yields an empty row. Otherwise only the recorded fields are copied:
		/// after setting only ScheduleName, the result holds just ScheduleName. The status key is
		/// not among them, so the returned row reports Unchanged.
		/// </summary>
		public StandingDataHolidaySchedules GetChanges() {
			StandingDataHolidaySchedules rowToSave = new StandingDataHolidaySchedules(Schema, Schema.FindElement(SchemaElementName));
			rowToSave.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.Unchanged) return rowToSave;
			if (storage.Contains(ChangedFieldsID)) {
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach (string fieldName in changedFields.Keys) {
					rowToSave.storage[fieldName] = storage[fieldName];
				}
				return rowToSave;
			}
			return rowToSave;
		}
		/// <summary>
		/// The status lives inside storage, so it moves with the exported data and with storage
		/// taken over without copying; a missing key reads as Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get {
				if (!storage.Contains("___ChangeStatus")) return ChangeStatus.Unchanged;
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}
		IDataSource ISupportsSaxda.ExportData() { return base.ExportData(); }
		public bool IsPresent(BaseField field) {
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}
		public static Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataHolidaySchedules");
		}
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataHolidaySchedules").FindField(fieldName);
		}
		/// <summary>
		/// Copy mode builds the new infoset with the current Schema and SchemaElementName before
		/// importing. Presence is then checked against the source's own schema element: each field
		/// with non-null child data is recorded. Entries are never removed, so repeated imports add
		/// to earlier ones.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			if (!(data is IDataSourceNode)) throw new System.InvalidCastException();
			if (copyData) {
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = Schema;
				newStorage.SchemaElementName = SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			} else {
				storage = (XmlInfoSet)data;
			}
			foreach(Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(field.Name) != null) this.initializedFields[field.Name] = true;
			}
		}
		public override Schema Schema {
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}
		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}
		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Modified;
			// The changed-field table is created on first use, whether the slot is missing (null)
			// or holds DBNull.
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = storage[ChangedFieldsID] as Hashtable;
			changedFields[fieldName] = true;
		}
		public StandingDataHolidaySchedulesTypeServices Services(IApplicationRepository app) {
			return new StandingDataHolidaySchedulesTypeServices(app.Host);
		}
		[CeliumGeneratedAttribute]
		public class QueryRequest : QuerySource.QueryRequestDetails {
			public void AddField(BaseField field, AggregateType aggType) {
				// Each call rebuilds the Fields array with the new reference appended, and a null
				// Fields array starts the list empty.
				List<FieldReference> fields = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference((string)field);
				fr.AggregateType = aggType;
				fields.Add(fr);
				this.Fields = fields.ToArray();
			}
		}
		[CeliumGeneratedAttribute]
		public class BaseField {
			string field;
			public BaseField(string field) {
				this.field = field;
			}
			/// <summary>
			/// This conversion lets the Fields objects be passed wherever a field name string is
			/// expected, for example to IsPresent.
			/// </summary>
			public static implicit operator string(BaseField bf) {
				return bf.field;
			}
		}
		[CeliumGeneratedAttribute]
		public class ScheduleNameField : BaseField {
			public ScheduleNameField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class ScheduleField : BaseField {
			public ScheduleField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class IDField : BaseField {
			public IDField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class Predicate {
			public string Text;
		}
		[CeliumGeneratedAttribute]
		public class Pred {
			/// <summary>
			/// Pred.ScheduleName("Main") gives the text ScheduleName ="Main"; the date builders
			/// format with DateTime.ToString(), so their text follows the current culture.
			/// </summary>
			public static Predicate ScheduleName(string val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ScheduleName =" + quote + val.ToString() + quote;
				return pred;
			}
			public static Predicate _CreatedBy(string val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return pred;
			}
			public static Predicate _CreatedDate(System.DateTime val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return pred;
			}
			public static Predicate _ModifiedBy(string val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return pred;
			}
			public static Predicate _ModifiedDate(System.DateTime val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return pred;
			}
			public static Predicate ID(string val) {
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + quote + val.ToString() + quote;
				return pred;
			}
		}
		[CeliumGeneratedAttribute]
		public class Fields {
			public static ScheduleNameField ScheduleName = new ScheduleNameField("ScheduleName");
			public static ScheduleField Schedule = new ScheduleField("Schedule");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		/// <summary>
		/// A missing or DBNull value reads as an empty string; the getters of the other string
		/// fields below do the same.
		/// </summary>
		public string ScheduleName {
			get {
				object value = storage["ScheduleName"];
				if (value == null || value == System.DBNull.Value) return "";
				return (string)value;
			}
			set {
				storage["ScheduleName"] = value;
				ChangedField("ScheduleName");
			}
		}
		/// <summary>
		/// The getter wraps the stored data with copy set to false; the setter stores the exported
		/// data, or null.
		/// </summary>
		public StandingDataHolidaySchedulesScheduleSequence Schedule {
			get {
				object value = storage["Schedule"];
				if (value == null || value == System.DBNull.Value) return null;
				return new StandingDataHolidaySchedulesScheduleSequence(value as IDataSource, false);
			}
			set {
				storage["Schedule"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
				ChangedField("Schedule");
			}
		}
		public string _CreatedBy {
			get {
				object value = storage["_CreatedBy"];
				if (value == null || value == System.DBNull.Value) return "";
				return (string)value;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		public DateTime _CreatedDate {
			get {
				object value = storage["_CreatedDate"];
				// A missing date reads as Utility.NullDate instead of throwing on the DateTime
				// cast.
				if (value == null || value == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)value;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		public string _ModifiedBy {
			get {
				object value = storage["_ModifiedBy"];
				if (value == null || value == System.DBNull.Value) return "";
				return (string)value;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		public DateTime _ModifiedDate {
			get {
				object value = storage["_ModifiedDate"];
				if (value == null || value == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)value;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		public string ID {
			get {
				object value = storage["ID"];
				if (value == null || value == System.DBNull.Value) return "";
				return (string)value;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		/// <summary>
		/// The interface import goes to the base one-argument ImportData.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) { base.ImportData(data); }
	}
}
