/*
 * Wraps schema-described XML storage in typed classes: one for a single user-group record, and one
 * for a list of scheduled-report records, plus a small holder for the query host. Each property
 * setter writes a value into the record's storage and then calls ChangedField. ChangedField marks
 * the record Modified and adds the field name to a hashtable kept inside that same storage.
 * GetChanges copies only those recorded fields into a fresh instance. The sequence class keeps an
 * XmlSequence of exported item nodes and stamps Added, Modified or Deleted on items as they are
 * added, assigned or removed. Its GetChanges collects a delta for each item whose status is not
 * Original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Radeo.Utilities;
using static BribeNia.DbFramework.Schema.Interfaces;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
namespace BribeNia.DbFramework.Schema {
	[ZenriNex.CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataUserGroup")]
	public class StandingDataUserGroup :
	ZenriNex.BaseNode,ZenriNex.IProvidesSchema,
	ZenriNex.ISupportsSaxda,
	Interfaces.IStandingDataUserGroup
	{
		/// <summary>
		/// Reserved storage key holding a Hashtable of changed field names. ImportData also passes
		/// it to XmlInfoSet.ImportData when it copies.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true by GetChanges on the delta instance it returns.
		/// </summary>
		public bool ChangesOnly = false;
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Filled only by ImportData. Values assigned through the properties are not added here, so
		/// IsPresent reports only fields that arrived with imported data.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		/// <summary>
		/// Storage is created first because the Schema and SchemaElementName setters write through
		/// to storage.
		/// </summary>
		public StandingDataUserGroup(ZenriNex.IApplicationRepository app):base() {
			this.storage = new ZenriNex.XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "StandingDataUserGroup";
			this.App = app;
		}
		/// <summary>
		/// Used by GetChanges to build an empty instance with the same schema and element. No app
		/// or host is set.
		/// </summary>
		public StandingDataUserGroup(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype):base() {
			this.storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		public StandingDataUserGroup():base() {
		}
		public StandingDataUserGroup(ZenriNex.IDataSource source) : this(source, true) {
		}
		/// <summary>
		/// Storage is created before ImportData because the copy path reads this.Schema and
		/// SchemaElementName through storage. By the time Schema and SchemaElementName are set from
		/// the source, storage has been replaced, so they land on the new storage. The source must
		/// also implement IProvidesSchema, or the cast throws InvalidCastException.
		/// </summary>
		public StandingDataUserGroup(ZenriNex.IDataSource source, bool copy):base() {
			this.storage = new ZenriNex.XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
			this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
			/// <summary>
			/// Rebuilds Fields as a new array: the existing entries, or none if null, plus one
			/// reference by field name. Duplicates are not checked. With two existing fields the
			/// result holds three.
			/// </summary>
			public void AddField(StandingDataUserGroup.BaseField field, ZenriNex.AggregateType aggType) {
				System.Collections.Generic.List<ZenriNex.FieldReference> fieldList = this.Fields == null? new System.Collections.Generic.List<ZenriNex.FieldReference>(): new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
				ZenriNex.FieldReference newField = new ZenriNex.FieldReference((string)field);
				newField.AggregateType = aggType;
				fieldList.Add(newField);
				this.Fields = fieldList.ToArray();
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class BaseField {
			private string field;
			public BaseField(string field) {
				this.field = field;
			}
			/// <summary>
			/// A null bf throws NullReferenceException here.
			/// </summary>
			public static implicit operator string(StandingDataUserGroup.BaseField bf) {
				return bf.field;
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Predicate {
			public string Text;
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Pred {
			public static StandingDataUserGroup.Predicate Name(string val) {
			string quote = "\"";
				StandingDataUserGroup.Predicate pred = new StandingDataUserGroup.Predicate();
				pred.Text = "Name =" + quote + val.ToString() + quote;
				return pred;
			}
			public static StandingDataUserGroup.Predicate Description(string val) {
			string quote = "\"";
				StandingDataUserGroup.Predicate pred = new StandingDataUserGroup.Predicate();
				pred.Text = "Description =" + quote + val.ToString() + quote;
				return pred;
			}
			public static StandingDataUserGroup.Predicate _CreatedBy(string val) {
			string quote = "\"";
				StandingDataUserGroup.Predicate pred = new StandingDataUserGroup.Predicate();
				pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return pred;
			}
			/// <summary>
			/// DateTime.ToString() with no format uses the current culture, so the predicate text
			/// depends on the thread's culture.
			/// </summary>
			public static StandingDataUserGroup.Predicate _CreatedDate(System.DateTime val) {
			string quote = "\"";
				StandingDataUserGroup.Predicate pred = new StandingDataUserGroup.Predicate();
				pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return pred;
			}
			public static StandingDataUserGroup.Predicate _ModifiedBy(string val) {
			string quote = "\"";
				StandingDataUserGroup.Predicate pred = new StandingDataUserGroup.Predicate();
				pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return pred;
			}
			public static StandingDataUserGroup.Predicate _ModifiedDate(System.DateTime val) {
			string quote = "\"";
				StandingDataUserGroup.Predicate pred = new StandingDataUserGroup.Predicate();
				pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return pred;
			}
			public static StandingDataUserGroup.Predicate ID(string val) {
			string quote = "\"";
				StandingDataUserGroup.Predicate pred = new StandingDataUserGroup.Predicate();
				pred.Text = "ID =" + quote + val.ToString() + quote;
				return pred;
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Fields {
			public static StandingDataUserGroup.NameField Name = new StandingDataUserGroup.NameField("Name");
			public static StandingDataUserGroup.DescriptionField Description = new StandingDataUserGroup.DescriptionField("Description");
			public static StandingDataUserGroup.SubGroupField SubGroup = new StandingDataUserGroup.SubGroupField("SubGroup");
			public static StandingDataUserGroup.UserListField UserList = new StandingDataUserGroup.UserListField("UserList");
			public static StandingDataUserGroup.BookmarksField Bookmarks = new StandingDataUserGroup.BookmarksField("Bookmarks");
			public static StandingDataUserGroup._CreatedByField _CreatedBy = new StandingDataUserGroup._CreatedByField("_CreatedBy");
			public static StandingDataUserGroup._CreatedDateField _CreatedDate = new StandingDataUserGroup._CreatedDateField("_CreatedDate");
			public static StandingDataUserGroup._ModifiedByField _ModifiedBy = new StandingDataUserGroup._ModifiedByField("_ModifiedBy");
			public static StandingDataUserGroup._ModifiedDateField _ModifiedDate = new StandingDataUserGroup._ModifiedDateField("_ModifiedDate");
			public static StandingDataUserGroup.IDField ID = new StandingDataUserGroup.IDField("ID");
		}
		/// <summary>
		/// The result starts empty with ChangesOnly set. An Original record returns it as is.
		/// Otherwise only the keys in the changed-fields table are copied. For example, after
		/// setting Name and ID, the delta holds just those two. ChangeStatus and the table itself
		/// are not copied, so the delta's ChangeStatus reads Original.
		/// </summary>
		public StandingDataUserGroup GetChanges() {
		StandingDataUserGroup item = new StandingDataUserGroup(this.Schema, this.Schema.FindElement(this.SchemaElementName));
		item.ChangesOnly = true;
			if (this.ChangeStatus == ZenriNex.ChangeStatus.Original) {
				return item;
			}
			// ChangeStatus can be set to Modified without ChangedField ever running, for example
			// by the sequence indexer. In that case no table exists and the delta stays empty.
			if (this.storage.Contains(ChangedFieldsID)) {
				System.Collections.Hashtable changedFields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
				foreach (string fieldName in changedFields.Keys) {
					item.storage[fieldName] = this.storage[fieldName];
				}
				return item;
			}
			else {
				return item;
			}
		}
		/// <summary>
		/// The status lives in storage under its own key, so it travels with the storage. When none
		/// has been stored it reads Original.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus {
			get {
				if (!this.storage.Contains("___ChangeStatus")) {
					return ZenriNex.ChangeStatus.Original;
				}
				else {
					return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"];
				}
			}
			set {
				this.storage["___ChangeStatus"] = value;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return this.ExportData();
		}
		public bool IsPresent(StandingDataUserGroup.BaseField field) {
			return this.IsPresent((string)field);
		}
		/// <summary>
		/// True only for names recorded by ImportData.
		/// </summary>
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataUserGroup");
		}
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataUserGroup").FindField(fieldName);
		}
		/// <summary>
		/// Accepts only IDataSourceNode and throws InvalidCastException otherwise. With copyData,
		/// the data goes into a new XmlInfoSet configured with this object's current schema.
		/// Without it, data itself becomes storage, so later property sets write into the caller's
		/// node. A non-XmlInfoSet source then fails the cast.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
			if (!(data is ZenriNex.IDataSourceNode)) {
				throw new System.InvalidCastException();
			}
			if (copyData) {
			ZenriNex.XmlInfoSet infoSet = new ZenriNex.XmlInfoSet();
				infoSet.Schema = this.Schema;
				infoSet.SchemaElementName = this.SchemaElementName;
				infoSet.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
				this.storage = infoSet;
			}
			else {
				this.storage = (ZenriNex.XmlInfoSet)data;
			}
			// Marks every field of the source's schema element that has non-null child data.
			// initializedFields is not cleared, so names from an earlier import stay.
			foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
				if (data.GetChildData(field.Name) != null) {
					this.initializedFields[field.Name] = true;
				}
			}
		}
		/// <summary>
		/// Schema and SchemaElementName are held by storage, so replacing storage in ImportData
		/// also changes what these return.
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
				return this.storage.SchemaElementName;
			}
			set {
				this.storage.SchemaElementName = value;
			}
		}
		/// <summary>
		/// Overwrites any earlier status, including Added, with Modified. It creates the table on
		/// first use, treating null or DBNull as absent. Setting the same field twice leaves one
		/// entry.
		/// </summary>
		public override void ChangedField(string fieldName) {
			this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
			if (this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null) {
				this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}
			System.Collections.Hashtable changedFields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		/// <summary>
		/// Returns a new services object on each call.
		/// </summary>
		public StandingDataUserGroupTypeServices Services(ZenriNex.IApplicationRepository app) {
			return new StandingDataUserGroupTypeServices(app.Host);
		}
		/// <summary>
		/// The string getters return "" for both null and DBNull, so an empty value and a missing
		/// one look the same. IsPresent tells them apart for imported data.
		/// </summary>
		public string Name {
			get {
			object val = storage["Name"];
				if (val == null || val == System.DBNull.Value) {
					return "";
				}
				else {
					return (string)val;
				}
			}
			set {
				storage["Name"] = value;
				this.ChangedField("Name");
			}
		}
		public string Description {
			get {
			object val = storage["Description"];
				if (val == null || val == System.DBNull.Value) {
					return "";
				}
				else {
					return (string)val;
				}
			}
			set {
				storage["Description"] = value;
				this.ChangedField("Description");
			}
		}
		/// <summary>
		/// The getter wraps the stored data without copying, so edits through the returned sequence
		/// reach this record's storage but do not call ChangedField. Assigning null stores null and
		/// is still recorded as a change.
		/// </summary>
		public StandingDataUserGroupSequence SubGroup {
			get {
			object val = storage["SubGroup"];
				if (val == null || val == System.DBNull.Value) {
					return null;
				}
				else {
					return new StandingDataUserGroupSequence(val as ZenriNex.IDataSource, false);
				}
			}
			set {
				storage["SubGroup"] = value == null? null: ((ZenriNex.ISupportsSaxda)value).ExportData();
				this.ChangedField("SubGroup");
			}
		}
		public StandingDataUserGroupUserListSequence UserList {
			get {
			object val = storage["UserList"];
				if (val == null || val == System.DBNull.Value) {
					return null;
				}
				else {
					return new StandingDataUserGroupUserListSequence(val as ZenriNex.IDataSource, false);
				}
			}
			set {
				storage["UserList"] = value == null? null: ((ZenriNex.ISupportsSaxda)value).ExportData();
				this.ChangedField("UserList");
			}
		}
		public BookmarkSequence Bookmarks {
			get {
			object val = storage["Bookmarks"];
				if (val == null || val == System.DBNull.Value) {
					return null;
				}
				else {
					return new BookmarkSequence(val as ZenriNex.IDataSource, false);
				}
			}
			set {
				storage["Bookmarks"] = value == null? null: ((ZenriNex.ISupportsSaxda)value).ExportData();
				this.ChangedField("Bookmarks");
			}
		}
		public string _CreatedBy {
			get {
			object val = storage["_CreatedBy"];
				if (val == null || val == System.DBNull.Value) {
					return "";
				}
				else {
					return (string)val;
				}
			}
			set {
				storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}
		/// <summary>
		/// A missing value reads as Utility.NullDate rather than throwing.
		/// </summary>
		public System.DateTime _CreatedDate {
			get {
			object val = storage["_CreatedDate"];
				if (val == null || val == System.DBNull.Value) {
					return Utility.NullDate;
				}
				else {
					return (System.DateTime)val;
				}
			}
			set {
				storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}
		public string _ModifiedBy {
			get {
			object val = storage["_ModifiedBy"];
				if (val == null || val == System.DBNull.Value) {
					return "";
				}
				else {
					return (string)val;
				}
			}
			set {
				storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}
		public System.DateTime _ModifiedDate {
			get {
			object val = storage["_ModifiedDate"];
				if (val == null || val == System.DBNull.Value) {
					return Utility.NullDate;
				}
				else {
					return (System.DateTime)val;
				}
			}
			set {
				storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}
		public string ID {
			get {
			object val = storage["ID"];
				if (val == null || val == System.DBNull.Value) {
					return "";
				}
				else {
					return (string)val;
				}
			}
			set {
				storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
		/// <summary>
		/// Calls the base class's one-argument ImportData, not the two-argument override above.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
			base.ImportData(data);
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class NameField : StandingDataUserGroup.BaseField {
			public NameField(string a):base(a) {
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class DescriptionField : StandingDataUserGroup.BaseField {
			public DescriptionField(string a):base(a) {
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class SubGroupField : StandingDataUserGroup.BaseField {
			public SubGroupField(string a):base(a) {
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class UserListField : StandingDataUserGroup.BaseField {
			public UserListField(string a):base(a) {
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class BookmarksField : StandingDataUserGroup.BaseField {
			public BookmarksField(string a):base(a) {
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedByField : StandingDataUserGroup.BaseField {
			public _CreatedByField(string a):base(a) {
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedDateField : StandingDataUserGroup.BaseField {
			public _CreatedDateField(string a):base(a) {
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedByField : StandingDataUserGroup.BaseField {
			public _ModifiedByField(string a):base(a) {
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedDateField : StandingDataUserGroup.BaseField {
			public _ModifiedDateField(string a):base(a) {
			}
		}
		[ZenriNex.CeliumGeneratedAttribute()]
		public class IDField : StandingDataUserGroup.BaseField {
			public IDField(string a):base(a) {
			}
		}
	}
}
namespace BribeNia.DbFramework.Schema {
	[ZenriNex.CeliumGeneratedAttribute()]
	public class StandingDataScheduledReportsTypeServices {
		private ZenriNex.IQueryEngineHost host;
		public static StandingDataScheduledReportsTypeServices Instance(AppObjects app) {
			return new StandingDataScheduledReportsTypeServices(app.Host);
		}
		public StandingDataScheduledReportsTypeServices(ZenriNex.IQueryEngineHost host) {
			this.host = host;
		}
	}
}
namespace BribeNia.DbFramework.Schema {
	[ZenriNex.CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataScheduledReports")]
	public class StandingDataScheduledReportsSequence :
	ZenriNex.BaseSequence,
	ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
		/// <summary>
		/// Cast to ArrayList by Count, the indexer and Insert.
		/// </summary>
		private ZenriNex.XmlSequence sequence;
		public bool ChangesOnly = false;
		/// <summary>
		/// A null or zero-length array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator StandingDataScheduledReportsSequence(System.Array arr) {
			if (arr == null || arr.Length == 0) {
				return null;
			}
			StandingDataScheduledReportsSequence seq = new StandingDataScheduledReportsSequence();
			seq.AddArray(arr);
			return seq;
		}
		/// <summary>
		/// Returns the live backing list, not a copy.
		/// </summary>
		public override ZenriNex.XmlSequence GetSequence() {
			return sequence;
		}
		public override System.Type GetNodeType() {
			return typeof(StandingDataScheduledReports);
		}
		/// <summary>
		/// The sequence is created before the Schema setters, which write through to it.
		/// </summary>
		public StandingDataScheduledReportsSequence(ZenriNex.IApplicationRepository app):base() {
			this.sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "StandingDataScheduledReports";
		}
		public StandingDataScheduledReportsSequence() {
			this.sequence = new ZenriNex.XmlSequence();
		}
		public StandingDataScheduledReportsSequence(ZenriNex.IDataSourceSequence seq) {
			this.sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
		}
		public StandingDataScheduledReportsSequence(ZenriNex.IDataSource source) : this(source, true) {
		}
		/// <summary>
		/// No sequence is created first; ImportData assigns it on every path that does not throw.
		/// </summary>
		public StandingDataScheduledReportsSequence(ZenriNex.IDataSource source, bool copy) {
			this.ImportData(source, copy);
		}
		/// <summary>
		/// Passes the direction flag and the field name to the base Sort as a two-element argument
		/// array.
		/// </summary>
		public void Sort(bool ascDesc, StandingDataScheduledReports.BaseField field) {
			base.Sort(new object[] {ascDesc, (string)(field)});
		}
		public int Count {
			get {
				return ((System.Collections.ArrayList)(this.sequence)).Count;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return this.ExportData();
		}
		public override ZenriNex.IDataSourceSequence ExportData() {
			return this.sequence;
		}
		public void ImportData(ZenriNex.IDataSource data) {
			this.ImportData(data, true);
		}
		/// <summary>
		/// A single node is first wrapped in a one-element XmlSequence, so both paths see a
		/// sequence. Copying requires IDataSourceSequence and imports into a new
		/// XmlSequence(false). Otherwise the source is adopted by cast, and later edits affect it
		/// directly. Schema and SchemaElementName are not taken from the source here.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data, bool copy) {
			if (data is ZenriNex.IDataSourceNode) {
				data = new ZenriNex.XmlSequence(false, new object[] {data});
			}
			if (copy) {
				if (!(data is ZenriNex.IDataSourceSequence)) {
					throw new System.InvalidCastException();
				}
			ZenriNex.XmlSequence seq = new ZenriNex.XmlSequence(false);
				seq.ImportData(data as ZenriNex.IDataSourceSequence);
				this.sequence = seq;
			}
			else {
				this.sequence = (ZenriNex.XmlSequence)data;
			}
		}
		public override ZenriNex.Schema Schema {
			get {
				return sequence.Schema;
			}
			set {
				sequence.Schema = value;
			}
		}
		public override string SchemaElementName {
			get {
				return this.sequence.SchemaElementName;
			}
			set {
				this.sequence.SchemaElementName = value;
			}
		}
		/// <summary>
		/// The indexer is 1-based: this[1] reads list element 0, and this[0] asks the list for
		/// element -1. The getter wraps the stored node without copying. The setter stamps Modified
		/// before exporting, so the stored node carries that status.
		/// </summary>
		public StandingDataScheduledReports this[int index] {
			get {
			StandingDataScheduledReports item = new StandingDataScheduledReports(((System.Collections.ArrayList)(this.sequence))[index - 1] as ZenriNex.IDataSource, false);
				return item;
			}
			set {
				value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
				((System.Collections.ArrayList)(this.sequence))[index - 1] = value.ExportData();
			}
		}
		/// <summary>
		/// Marks the item Added before exporting it, so the appended node carries the status.
		/// </summary>
		public void Add(StandingDataScheduledReports item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			this.sequence.Add(item.ExportData());
		}
		public StandingDataScheduledReports Find(StandingDataScheduledReports.BaseField field, object val) {
		ZenriNex.IDataSourceNode item = this.sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
			if (item == null) {
				return null;
			}
			else {
				return new StandingDataScheduledReports(item, false);
			}
		}
		/// <summary>
		/// Unlike the indexer, position is passed straight to ArrayList.Insert and so counts from
		/// 0. For example, Insert(1, x) followed by this[2] returns x.
		/// </summary>
		public void Insert(int position, StandingDataScheduledReports item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
		}
		/// <summary>
		/// Marks the item Deleted, then removes the entry matched by its exported data. Once
		/// removed, the entry is no longer in the list that GetChanges walks.
		/// </summary>
		public void Remove(StandingDataScheduledReports item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}
		public int IndexOf(StandingDataScheduledReports item) {
			return this.sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// Each node is wrapped through the one-argument constructor, items still Original are
		/// skipped, and each remaining item's delta is added. Add stamps every delta Added, so all
		/// entries in the result read Added whatever their source status was. The result has no
		/// schema set.
		/// </summary>
		public StandingDataScheduledReportsSequence GetChanges() {
		StandingDataScheduledReportsSequence changes = new StandingDataScheduledReportsSequence();
		changes.ChangesOnly = true;
		foreach (ZenriNex.IDataSourceNode item in this.sequence) {
		StandingDataScheduledReports scheduledReportItem = new StandingDataScheduledReports(item);
			if (scheduledReportItem.ChangeStatus == ZenriNex.ChangeStatus.Original) {
				continue;
			}
			changes.Add(scheduledReportItem.GetChanges());
		}
		return changes;
		}
	}
}
