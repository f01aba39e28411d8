/*
 * Keeps one record's field values in an XmlInfoSet held in `storage`, keyed by field name, and
 * tracks edits to them. Each property setter writes `storage` and then calls ChangedField, which
 * sets ChangeStatus to Change and adds the field name to a Hashtable stored in `storage` under
 * ChangedFieldsID. GetChanges reads that table and builds a new instance with the same schema that
 * holds only those fields. ImportData either copies or adopts a data source, and records which
 * schema fields had data so IsPresent can answer later. The nested field, predicate and query
 * types let callers name fields and build query text without raw strings.
 */
using System;
using System.Collections;
using ZenriNex;
using System.Xml;
namespace BribeNia.DbFramework.Schema {
	#region "BL_ApplicationsAssignMore"
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsAssignMore")]
	public class BL__ApplicationsAssignMore : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__ApplicationsAssignMore {
		/// <summary>
		/// Key of the entry in `storage` that holds the Hashtable of changed field names; it is
		/// also passed to XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Set to true only on instances returned by GetChanges, which hold just the changed
		/// fields.
		/// </summary>
		public bool ChangesOnly;
		private IQueryEngineHost host;
		/// <summary>
		/// Only ImportData fills this, and the setters never add to it, so IsPresent shows what the
		/// imported data held, not later edits.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		/// <summary>
		/// `storage` is created before Schema and SchemaElementName are assigned, because both
		/// properties write straight through to `storage`.
		/// </summary>
		public BL__ApplicationsAssignMore(ZenriNex.IApplicationRepository app) { 
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName="BL__ApplicationsAssignMore";
			App=app;
		}
		/// <summary>
		/// GetChanges uses this constructor; it sets no host or App.
		/// </summary>
		public BL__ApplicationsAssignMore(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
			storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public BL__ApplicationsAssignMore() {
		}
		public BL__ApplicationsAssignMore(ZenriNex.IDataSource source) : this(source, true) {}
		/// <summary>
		/// ImportData may replace `storage`, so the schema and element name read from `source` go
		/// into whichever storage it leaves; with copy false that is the source object itself.
		/// </summary>
		public BL__ApplicationsAssignMore(ZenriNex.IDataSource source, bool copy) { 
			storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// With no change, the result is empty but still has ChangesOnly set. Otherwise each key in
		/// the changed-field table is copied, so after setting User and Notes the result holds only
		/// those two values.
		/// </summary>
		public BL__ApplicationsAssignMore GetChanges() {
			BL__ApplicationsAssignMore retVal = new BL__ApplicationsAssignMore(Schema, Schema.FindElement(SchemaElementName));
			retVal.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.NoChange) {
				return retVal;
			}
			if (storage.Contains(ChangedFieldsID)) {
				Hashtable changedFields = ((Hashtable)(storage[ChangedFieldsID]));
				foreach (string fieldName in changedFields.Keys) {
					retVal.storage[fieldName] = storage[fieldName];
				}
				return retVal;
			}
			//this should never happen--an object that has been changed
			//should have a list of changed fields, but just in case.
			return retVal;
		}

		#region IBL__ApplicationsAssignMore Members

		/// <summary>
		/// A missing status entry reads as NoChange, so a new or freshly imported object counts as
		/// unchanged until a setter runs or the status is assigned.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus {
			get {
				if (!storage.Contains("___ChangeStatus")) {
					return ZenriNex.ChangeStatus.NoChange;
				}
				return ((ZenriNex.ChangeStatus)(storage["___ChangeStatus"]));		
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Rebuilds the Fields array with one more entry: an array of 2 becomes 3. A null
			/// Fields array starts from an empty list.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType) {
				ArrayList al = this.Fields == null ? new ArrayList() : new ArrayList(this.Fields);
				ZenriNex.FieldReference aggField = new ZenriNex.FieldReference((string)field);
				aggField.AggregateType = aggType;
				al.Add(aggField);
				Fields = (ZenriNex.FieldReference[])al.ToArray(typeof(ZenriNex.FieldReference));
			}
		}
		
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return ((IDataSource)(ExportData()));
		}
		#endregion
		public bool IsPresent(BaseField field) {
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName) {			
			return initializedFields.Contains(fieldName);
		}
		[CeliumGenerated]
		public class BaseField {
			string field;
			public BaseField(string field) {this.field = field;}
			/// <summary>
			/// This implicit conversion to string lets field objects be passed wherever a field
			/// name is expected, as in IsPresent and QueryRequest.AddField.
			/// </summary>
			public static implicit operator string(BaseField bf) {return bf.field;}
		}
		[CeliumGenerated]
		public class UserField : BaseField {
			public UserField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class RoleField : BaseField {
			public RoleField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class NotesField : BaseField {
			public NotesField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class IDField : BaseField {
			public IDField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class Predicate {
			public string Text;
		}
		[CeliumGenerated]
		public class Pred {
			/// <summary>
			/// Builds `User =` followed by the value in double quotes, so User("abc") gives the
			/// text User ="abc"; the other builders follow the same pattern.
			/// </summary>
			public static Predicate User(string val) {
				string quote = '\"'.ToString();
				Predicate retVal = new Predicate();
				retVal.Text = "User =" + quote + val.ToString() + quote;
				return retVal;
			}
			public static Predicate Role(string val) {
				string quote = '\"'.ToString();
				Predicate retVal = new Predicate();
				retVal.Text = "Role =" + quote + val.ToString() + quote;
				return retVal;
			}
			public static Predicate Notes(string val) {
				string quote = '\"'.ToString();
				Predicate retVal = new Predicate();
				retVal.Text = "Notes =" + quote + val.ToString() + quote;
				return retVal;
			}
			public static Predicate ID(string val) {
				string quote = '\"'.ToString();
				Predicate retVal = new Predicate();
				retVal.Text = "ID =" + quote + val.ToString() + quote;
				return retVal;
			}
		}
		[CeliumGenerated]
		public class Fields {
			/// <summary>
			/// These shared static instances supply the field names for IsPresent, Sort, Find and
			/// AddField.
			/// </summary>
			public static UserField User = new UserField("User");
			public static RoleField Role = new RoleField("Role");
			public static NotesField Notes = new NotesField("Notes");
			public static IDField ID = new IDField("ID");
		}
		
		#region "private member"
		/// <summary>
		/// Looks the schema up by its fixed id on every call; nothing is cached.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsAssignMore");
		}
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsAssignMore").FindField(fieldName);
		}
		/// <summary>
		/// Any input that is not an IDataSourceNode throws InvalidCastException. With copyData, a
		/// new XmlInfoSet takes this object's schema and imports the data. Otherwise the source
		/// itself becomes `storage`, so later edits write into it. Every field declared in the
		/// source's schema element that has non-null child data is then marked present.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
			if (!(data is IDataSourceNode)) {
				throw new System.InvalidCastException();
			}
			
			if (copyData) {
				XmlInfoSet infoset = new XmlInfoSet();
				infoset.Schema = Schema;
				infoset.SchemaElementName = SchemaElementName;
				infoset.ImportData((IDataSourceNode)data, ChangedFieldsID);
				storage = infoset;
			} else {
				storage = (XmlInfoSet)((object)data);
			}
			foreach(ZenriNex.Schema.ElementField field in  ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
				if (data.GetChildData(field.Name) != null) {
					initializedFields[field.Name] = true;
				}
			}
		}
		/// <summary>
		/// Delegates to `storage`, so a `storage` replaced by ImportData changes what this returns.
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

		/// <summary>
		/// The changed-field table is created lazily when the entry is missing or DBNull. Setting
		/// the same field twice still leaves a single key.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ZenriNex.ChangeStatus.Change;
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
				storage[ChangedFieldsID] = new Hashtable();
			} 
			Hashtable changedFields = ((Hashtable)(storage[ChangedFieldsID]));
			changedFields[fieldName] = true;
			
		}
		#endregion

		public BL__ApplicationsAssignMoreTypeServices Services(ZenriNex.IApplicationRepository app) {
			return new BL__ApplicationsAssignMoreTypeServices(app.Host);
		}
		//User
		public String User {
			// A missing or DBNull value reads as an empty string, so callers cannot tell it apart
			// from a stored empty string; Notes and ID work the same way.
			get {
				object retVal = storage["User"];
				if (retVal == null ||
					retVal == System.DBNull.Value) {
					return "";
				}
				return ((String)(retVal));
			}
			set {
				storage["User"] = value;
				ChangedField("User");
			}
		}
		//Role
		public _Permissions Role {
			// Role is stored as the enum name. A missing value reads as Developer, and a stored
			// name that is not a member of _Permissions makes Enum.Parse throw ArgumentException.
			get {
				object retVal = storage["Role"];
				if (retVal == null ||
					retVal == System.DBNull.Value) {
					return _Permissions.Developer;
				}
				return ((_Permissions)(Enum.Parse(typeof(_Permissions), retVal.ToString())));
			}
			set {
				storage["Role"] = value.ToString();
				ChangedField("Role");
			}
		}
		//Notes
		public String Notes {
			get {
				object retVal = storage["Notes"];
				if (retVal == null ||
					retVal == System.DBNull.Value) {
					return "";
				}
				return ((String)(retVal));
			}
			set {
				storage["Notes"] = value;
				ChangedField("Notes");
			}
		}
		//ID
		public String ID {
			get {
				object retVal = storage["ID"];
				if (retVal == null ||
					retVal == System.DBNull.Value) {
					return "";
				}
				return ((String)(retVal));
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		/// <summary>
		/// The interface version takes no copy flag and forwards to the base class's one-argument
		/// ImportData.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
			base.ImportData(data);
		}

	}
	#endregion
}
