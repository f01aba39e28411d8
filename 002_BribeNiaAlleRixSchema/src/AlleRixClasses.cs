/*
 * Generated data classes for one XML schema: a record type for a user-group user list, a
 * query-services holder, and a typed sequence of file-attachment records. Each record keeps all
 * its values, its change status and the set of changed field names in one XmlInfoSet called
 * storage. Property setters write to storage and then call ChangedField, and GetChanges later
 * copies only those fields into a new instance. The sequence class wraps an XmlSequence and sets
 * item change statuses as items are added, inserted, replaced or removed. Its GetChanges collects
 * the per-item diffs.
 */
#pragma warning disable 0108

using System;
using System.Collections;
using ZenriNex;

namespace BribeNia.AlleRix.Schema {
	
	
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="StandingDataUserGroupUserList")]
	public class StandingDataUserGroupUserList : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IStandingDataUserGroupUserList {
		
		/// <summary>
		/// Key under which storage holds a Hashtable of changed field names. ChangedField creates
		/// the table, GetChanges reads it, and ImportData passes this key to XmlInfoSet.ImportData
		/// when it copies.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		
		/// <summary>
		/// If true, this instance only contains data changes
		/// </summary>
		public bool ChangesOnly=false;
		
		private IQueryEngineHost host=null;
		/// <summary>
		/// Names of schema fields that had non-null child data in an imported source. Only
		/// ImportData fills this and nothing clears it, so setting a property never makes IsPresent
		/// true, and repeated imports add up.
		/// </summary>
		private Hashtable initializedFields=new Hashtable();
		
		/// <summary>
		/// Binds to the fixed schema id and element name through the repository's host, and keeps
		/// the host and app for later use.
		/// </summary>
		public StandingDataUserGroupUserList(IApplicationRepository app) {
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "StandingDataUserGroupUserList";
			App = app;
		}

		
		/// <summary>
		/// Takes the element name from the complex type, so GetChanges can build an empty twin with
		/// the same schema.
		/// </summary>
		public StandingDataUserGroupUserList(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		
		/// <summary>
		/// Sets no state at all, so storage must be supplied, for example through ImportData,
		/// before any property is used.
		/// </summary>
		public StandingDataUserGroupUserList() {}
		
		/// <summary>
		/// Copies by default, so later edits do not reach the source.
		/// </summary>
		public StandingDataUserGroupUserList(IDataSource source) : this(source, true) {}

		/// <summary>
		/// Schema and element name are assigned after ImportData so that they land on the storage
		/// ImportData installed, not on the temporary XmlInfoSet made one line earlier.
		/// </summary>
		public StandingDataUserGroupUserList(IDataSource source, bool copy) {
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Builds a diff holding only the changed values. For example, after setting User and ID,
		/// diffs.storage holds just "User" and "ID". The status key and changed-field table are not
		/// copied, and a NotModified instance yields an empty diff.
		/// </summary>
		public StandingDataUserGroupUserList GetChanges() {
			StandingDataUserGroupUserList diffs = new StandingDataUserGroupUserList(Schema, Schema.FindElement(SchemaElementName));
			diffs.ChangesOnly = true;
			
			if (ChangeStatus == ZenriNex.ChangeStatus.NotModified) return diffs;
			
			if (storage.Contains(ChangedFieldsID)) {
				Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
				foreach (string fieldName in changedFields.Keys) diffs.storage[fieldName] = storage[fieldName];
				return diffs;
			} // if
			return diffs;
		}
		
		/// <summary>
		/// Kept inside storage, so it travels with exported or shared data. It reads as NotModified
		/// until something sets it.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus {
			get { return storage.Contains("___ChangeStatus") ? (ZenriNex.ChangeStatus) storage["___ChangeStatus"] : ZenriNex.ChangeStatus.NotModified; }
			set { storage["___ChangeStatus"] = value; }
		} // ChangeStatus
		
		IDataSource ISupportsSaxda.ExportData() {
			return ExportData();
		}
		/// <summary>
		/// Uses BaseField's implicit string conversion, so Fields.User checks the "User" name.
		/// </summary>
		public bool IsPresent(BaseField field) {
			return IsPresent((string) field);
		}
		
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Static lookups need no instance, but each call resolves the schema through the host
		/// again.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataUserGroupUserList");
		} // GetCType
		
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataUserGroupUserList").FindField(fieldName);
		} // GetFieldDef
		
		/// <summary>
		/// Only a data node is accepted; anything else throws InvalidCastException. When copying, a
		/// new XmlInfoSet takes this instance's current schema and element name and imports the
		/// node. Without copying, data must itself be an XmlInfoSet and becomes storage, so writes
		/// go straight into the caller's object. Presence is then recorded from the source's own
		/// schema element, field by field.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			if (!(data is IDataSourceNode)) throw new System.InvalidCastException();
			
			if (copyData) {
				XmlInfoSet newData = new XmlInfoSet();
				newData.Schema = Schema;
				newData.SchemaElementName = this.SchemaElementName;
				newData.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newData;
			}
			else {
				storage = (XmlInfoSet) data;
			} // if
			
			foreach (ZenriNex.Schema.ElementField fld in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
				if (data.GetChildData(fld.Name) != null) initializedFields[fld.Name] = true;
		} // ImportData
		
		/// <summary>
		/// Delegates to storage, so replacing storage in ImportData also replaces the schema seen
		/// here.
		/// </summary>
		public override ZenriNex.Schema Schema {
			get { return storage.Schema; }
			set { storage.Schema = value; }
		} // Schema
		
		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		} // SchemaElementName
		
		/// <summary>
		/// <para>Called automatically after a field value has been changed</para>
		/// </summary>
		/// <param name="fieldName">Name of the changed field</param>
		public override void ChangedField(string fieldName) {
			// Always overwrites the status with Modified, including New. So an item added to a
			// sequence and then edited reads Modified.
			ChangeStatus = ZenriNex.ChangeStatus.Modified;
			// Creates the table on first change, or when storage gives null or DBNull for the key.
			// Repeated changes to one field keep a single key.
			if (storage[ChangedFieldsID] == null || storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		} // ChangedField

		
		/// <summary>
		/// Uses no instance state and builds a fresh services object on each call.
		/// </summary>
		public StandingDataUserGroupUserListTypeServices Services(IApplicationRepository app) {
			return new StandingDataUserGroupUserListTypeServices(app.Host);
		}
		/// <summary>
		/// field
		/// </summary>
		public string User {
			// Missing or DBNull values read as an empty string rather than null.
			get {
				object val = storage["User"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string) val;
			}
			// Any assignment marks the field changed, even when the value is unchanged.
			set {
						storage["User"] = value;
		ChangedField("User");
			}
		}
				/// <summary>
		/// field
		/// </summary>
		public bool ReceiveApprovalRequests {
			// Missing or DBNull reads as false, so an absent flag and an explicit false look
			// alike; IsPresent tells them apart for imported data.
			get {
				object val = storage["ReceiveApprovalRequests"];
				if (val == null || val == System.DBNull.Value) return false;
				return (bool) val;
			}
			set {
						storage["ReceiveApprovalRequests"] = value;
		ChangedField("ReceiveApprovalRequests");
			}
		}
				/// <summary>
		/// field
		/// </summary>
		public System.DateTime _ModifiedDate {
			// Missing or DBNull reads as Utility.NullDate rather than throwing.
			get {
				object val = storage["_ModifiedDate"];
				if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime) val;
			}
			set {
						storage["_ModifiedDate"] = value;
		ChangedField("_ModifiedDate");
			}
		}
				/// <summary>
		/// field
		/// </summary>
		public string _ModifiedBy {
			get {
				object val = storage["_ModifiedBy"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string) val;
			}
			set {
						storage["_ModifiedBy"] = value;
		ChangedField("_ModifiedBy");
			}
		}
				/// <summary>
		/// field
		/// </summary>
		public System.DateTime _CreatedDate {
			get {
				object val = storage["_CreatedDate"];
				if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime) val;
			}
			set {
						storage["_CreatedDate"] = value;
		ChangedField("_CreatedDate");
			}
		}
				/// <summary>
		/// field
		/// </summary>
		public string _CreatedBy {
			get {
				object val = storage["_CreatedBy"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string) val;
			}
			set {
						storage["_CreatedBy"] = value;
		ChangedField("_CreatedBy");
			}
		}
				/// <summary>
		/// field
		/// </summary>
		public string ID {
			get {
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string) val;
			}
			set {
						storage["ID"] = value;
		ChangedField("ID");
			}
		}
		/// <summary>
		/// The explicit interface member goes to BaseNode's one-argument ImportData, not to the
		/// two-argument override above.
		/// </summary>
		void ISupportsSaxda.ImportData(ZenriNex.IDataSource data) => base.ImportData(data);
		[CeliumGenerated()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
			/// <summary>
			/// Rebuilds the array on each call: existing Fields, or an empty list when Fields is
			/// null, plus the new reference. Adding the same field twice gives two entries.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType) {
				System.Collections.Generic.List<ZenriNex.FieldReference> fields = (Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(Fields));
				ZenriNex.FieldReference newField = new ZenriNex.FieldReference(field);
				newField.AggregateType = aggType;
				fields.Add(newField);
				Fields = fields.ToArray();
			}
		}
		[CeliumGenerated()]
		public class BaseField {
			private string field;
			public BaseField(string field) {
				this.field = field;
			}
			/// <summary>
			/// Throws NullReferenceException when bf is null.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated()]
		public class UserField : BaseField {
			public UserField(string f) : base(f) { }
		}
		[CeliumGenerated()]
		public class ReceiveApprovalRequestsField : BaseField {
			public ReceiveApprovalRequestsField(string f) : base(f) { }
		}
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string f) : base(f) { }
		}
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string f) : base(f) { }
		}
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string f) : base(f) { }
		}
		[CeliumGenerated()]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string f) : base(f) { }
		}
		[CeliumGenerated()]
		public class IDField : BaseField {
			public IDField(string f) : base(f) { }
		}
		[CeliumGenerated()]
		public class Predicate {
			public string Text;
		}
		[CeliumGenerated()]
		public class Pred {
			/// <summary>
			/// Produces text such as User ="abc" for val "abc". A null val throws on ToString.
			/// </summary>
			public static Predicate User(string val) {
				string q="\"";
				Predicate p = new Predicate();
				p.Text = "User ="+q+val.ToString()+q+"";
				return p;
			}
			/// <summary>
			/// The quote string is empty, so true gives ReceiveApprovalRequests =True with no
			/// quotes.
			/// </summary>
			public static Predicate ReceiveApprovalRequests(bool val) {
				string q="";
				Predicate p = new Predicate();
				p.Text = "ReceiveApprovalRequests ="+q+val.ToString()+q+"";
				return p;
			}
			/// <summary>
			/// The date is formatted by DateTime.ToString with the current culture, inside double
			/// quotes.
			/// </summary>
			public static Predicate _ModifiedDate(System.DateTime val) {
				string q="\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate ="+q+val.ToString()+q+"";
				return p;
			}
			public static Predicate _ModifiedBy(string val) {
				string q="\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy ="+q+val.ToString()+q+"";
				return p;
			}
			public static Predicate _CreatedDate(System.DateTime val) {
				string q="\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate ="+q+val.ToString()+q+"";
				return p;
			}
			public static Predicate _CreatedBy(string val) {
				string q="\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy ="+q+val.ToString()+q+"";
				return p;
			}
			public static Predicate ID(string val) {
				string q="\"";
				Predicate p = new Predicate();
				p.Text = "ID ="+q+val.ToString()+q+"";
				return p;
			}
		}
		[CeliumGenerated()]
		public class Fields {
			public static UserField User = new UserField("User");
			public static ReceiveApprovalRequestsField ReceiveApprovalRequests = new ReceiveApprovalRequestsField("ReceiveApprovalRequests");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static IDField ID = new IDField("ID");
		}
	} // StandingDataUserGroupUserList

	[CeliumGenerated()]
	public class StandingDataUserGroupWorkflowMessagesFileAttachmentsTypeServices {
		/// <summary>
		/// Returns a new instance on each call rather than a shared one.
		/// </summary>
		public static StandingDataUserGroupWorkflowMessagesFileAttachmentsTypeServices Instance(AppObjects app) {
			return new StandingDataUserGroupWorkflowMessagesFileAttachmentsTypeServices(app.Host);
		}
		
		
		private IQueryEngineHost host=null;
		public StandingDataUserGroupWorkflowMessagesFileAttachmentsTypeServices(IQueryEngineHost host) {
			this.host = host;
		}
	} // StandingDataUserGroupWorkflowMessagesFileAttachmentsTypeServices
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="StandingDataUserGroupWorkflowMessagesFileAttachments")]
	public class StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence sequence;
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence(Array arr) {
			if (arr == null || arr.Length == 0) return null;
			StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence seq = new StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence();
			seq.AddArray(arr);
			return seq;
		}
		
		public override ZenriNex.XmlSequence GetSequence() {
			return sequence;
		} // GetSequence
		
		public override System.Type GetNodeType() {
			return typeof(StandingDataUserGroupWorkflowMessagesFileAttachments);
		} // GetNodeType
		
		/// <summary>
		/// If true, this sequence only contains data changes
		/// </summary>
		public bool ChangesOnly=false;
		
		/// <summary>
		/// Binds the wrapped sequence to the same fixed schema id, with the attachments element
		/// name.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence(IApplicationRepository app) {
			sequence = new ZenriNex.XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "StandingDataUserGroupWorkflowMessagesFileAttachments";
		} // ctor
		
		public StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence() {
			sequence = new ZenriNex.XmlSequence();
		} // ctor
		
		/// <summary>
		/// Wraps the given sequence through XmlSequence's own constructor.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence(IDataSourceSequence seq) {
			sequence = new ZenriNex.XmlSequence(seq);
		} // ctor
		
		public StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence(IDataSource source) : this(source, true) {} // ctor

		public StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		} // ctor
		
		/// <summary>
		/// Packs the direction flag and the field name into the object array form the base Sort
		/// takes.
		/// </summary>
		public void Sort(bool ascDesc, StandingDataUserGroupWorkflowMessagesFileAttachments.BaseField field) {
			Sort(new object[] {ascDesc, (string) field});
		}
		public int Count {
			get { return sequence.Count; }
		} // Count
		
		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		} // ISupportsSaxda.ExportData
		
		public override IDataSourceSequence ExportData() {
			return sequence;
		} // ExportData
		
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		} // ImportData
		
		public void ImportData(IDataSource data, bool copy) {
			// if the source data is a data node, convert it to a one-item sequence
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] { data });
			
			if (copy) {
				// After the wrap above, this throws only for sources that are neither node nor
				// sequence.
				if (!(data is IDataSourceSequence)) throw new System.InvalidCastException();
				XmlSequence newData = new XmlSequence(false);
				newData.ImportData(data as IDataSourceSequence);
				sequence = newData;
			} else
				sequence = (XmlSequence) data;
		} // ImportData
		
		public override ZenriNex.Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		} // Schema
		
		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		} // SchemaElementName
		
		/// <summary>
		/// The index is one-based: this[1] reads sequence[0].
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachments this[int index] {
			get {
				// The item wraps the stored node without copying it, so edits to it write into
				// that node when the node is an XmlInfoSet.
				StandingDataUserGroupWorkflowMessagesFileAttachments item = new StandingDataUserGroupWorkflowMessagesFileAttachments(sequence[index-1] as IDataSource, false);
				return item;
			}
			set {
				// Marks the incoming item Modified before its data is stored.
				value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		} // this[]
		
		public void Add(StandingDataUserGroupWorkflowMessagesFileAttachments item) {
			// Marks the item New; a later property set on it changes that to Modified.
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Add(item.ExportData());
		} // Add
		
		public StandingDataUserGroupWorkflowMessagesFileAttachments Find(StandingDataUserGroupWorkflowMessagesFileAttachments.BaseField field, object val) {
			// Returns null when no node matches or when the match is not a data node.
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			return node == null ? null : new StandingDataUserGroupWorkflowMessagesFileAttachments(node, false);
		} // Find

		public void Insert(int position, StandingDataUserGroupWorkflowMessagesFileAttachments item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			// Passes position through unchanged, while the indexer above subtracts one.
			sequence.Insert(position, item.ExportData());
		} // Insert
		
		public void Remove(StandingDataUserGroupWorkflowMessagesFileAttachments item) {
			// The item is marked Deleted and then removed, so GetChanges below no longer visits
			// it.
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		} // Remove
		
		public int IndexOf(StandingDataUserGroupWorkflowMessagesFileAttachments item) {
			return sequence.IndexOf(item.ExportData());
		} // IndexOf
		/// <summary>
		/// Collects the diff of every item whose status is not NotModified. Each diff passes
		/// through Add, which sets its status to New whatever the original was. The result has no
		/// schema assigned.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence GetChanges() {
			StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence changes = new StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence();
			changes.ChangesOnly = true;
			
			foreach (IDataSourceNode node in sequence) {
				StandingDataUserGroupWorkflowMessagesFileAttachments item = new StandingDataUserGroupWorkflowMessagesFileAttachments(node);
				if (item.ChangeStatus != ZenriNex.ChangeStatus.NotModified) changes.Add(item.GetChanges());
			} // foreach
			return changes;
		} // GetChanges
	} // StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence
}
