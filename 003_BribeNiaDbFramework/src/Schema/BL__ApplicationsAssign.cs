/*
 * Wraps one schema-described record in an XmlInfoSet store and exposes its fields as typed
 * properties. Each property setter writes the value and then calls ChangedField, which marks the
 * record Updated and adds the field name to a hashtable kept inside the same store under a
 * reserved key. GetChanges reads that hashtable and copies only the named fields into a fresh
 * record flagged ChangesOnly. ImportData either copies or adopts another data source and records
 * which schema fields had data, which IsPresent reports. Nested types name the fields for queries,
 * sorting and lookups, and build textual equality predicates.
 */
#pragma warning disable 1591 // Do not report missing XML comments

#define CELTYPES
#define CELJOIN

using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	using Schema = ZenriNex.Schema;
	[global::ZenriNex.CeliumGeneratedAttribute()] [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ApplicationsAssign")]
	 public class BL__ApplicationsAssign : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__ApplicationsAssign {
		
		/// <summary>
		/// Reserved store key for the hashtable of changed field names; ChangedField fills it,
		/// GetChanges reads it, and ImportData passes it along when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Set to true on the partial record that GetChanges returns.
		/// </summary>
		public bool ChangesOnly;
		
		/// <summary>
		/// Assigned only by the repository constructor.
		/// </summary>
		private IQueryEngineHost host;

		/// <summary>
		/// Names of schema fields that had non-null child data in an import; only ImportData adds
		/// entries, and IsPresent reads them.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		
		/// <summary>
		/// The store is created first because the Schema and SchemaElementName setters write
		/// straight into it; the schema is looked up on the host by its fixed id.
		/// </summary>
		public BL__ApplicationsAssign(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;

			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__ApplicationsAssign";

			this.App = app;
		}

		/// <summary>
		/// Builds an empty record for an explicit schema and complex type; GetChanges uses this to
		/// make its partial copy.
		/// </summary>
		public BL__ApplicationsAssign(Schema schema, Schema.ComplexType ctype)		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public BL__ApplicationsAssign()		{
			
		}

		public BL__ApplicationsAssign(IDataSource source) : this(source, true)		{
		}

		/// <summary>
		/// The store exists before ImportData because, when copying, ImportData reads this.Schema
		/// and this.SchemaElementName from it; afterwards both are taken from the source, which
		/// must implement IProvidesSchema.
		/// </summary>
		public BL__ApplicationsAssign(IDataSource source, bool copy)		{
			storage = new XmlInfoSet();
			ImportData(source, copy);

			this.Schema = (source as IProvidesSchema).Schema;
			this.SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}


		/// <summary>
		/// Returns an empty ChangesOnly record when the status is None or no changed-field table
		/// exists; otherwise it copies the stored value of each recorded field. For example, after
		/// setting User and Role, the copy holds only User and Role. The status key itself is not
		/// copied, so the copy's ChangeStatus reads None.
		/// </summary>
		public BL__ApplicationsAssign GetChanges() {
			BL__ApplicationsAssign b = new BL__ApplicationsAssign(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			b.ChangesOnly = true;
			
			if(this.ChangeStatus == ChangeStatus.None) {
				return b;
			}
			if(storage.Contains(ChangedFieldsID)) {
	            Hashtable changedFields = storage[ChangedFieldsID] as Hashtable;
    			
                foreach(string fieldName in changedFields.Keys) {
					b.storage[fieldName] = storage[fieldName];
                }
				return b;
            }
			return b;
		}

			/// <summary>
			/// The status lives in the store under a reserved key rather than in a field, so it
			/// travels with the data wherever the store goes; None is returned when the key is
			/// absent.
			/// </summary>
			public ChangeStatus ChangeStatus
			{
				get
				{
					if(!storage.Contains("___ChangeStatus")) return ChangeStatus.None;
					return (ChangeStatus)storage["___ChangeStatus"]; 
				}
				set
				{
					storage["___ChangeStatus"] = value; 
				}
			}

			IDataSource ISupportsSaxda.ExportData() {
                return base.ExportData() as IDataSource;
			}

		/// <summary>
		/// The field object turns into its name through BaseField's implicit string conversion.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return(initializedFields.Contains(fieldName));
		}

		/// <summary>
		/// Looks the schema up on the host by its fixed id on every call; nothing is cached.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsAssign");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsAssign").FindField(fieldName);
		}
		/// <summary>
		/// Anything that is not an IDataSourceNode is rejected with InvalidCastException. When
		/// copying, a new store that carries this record's current schema and element name receives
		/// the node's data. Otherwise the source object itself becomes the store, so later writes
		/// go into it. Then every field in the source's schema element with non-null child data is
		/// marked present. Earlier entries are not cleared.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if(!(data is IDataSourceNode)) {
				throw new InvalidCastException();
			}
			if(copyData)			{
				XmlInfoSet ndata = new XmlInfoSet();
				ndata.Schema = this.Schema;
				ndata.SchemaElementName = this.SchemaElementName;
				ndata.ImportData((data as IDataSourceNode), BL__ApplicationsAssign.ChangedFieldsID);
				storage = ndata;
			}
			else {
				storage = data as XmlInfoSet;
			}
			foreach(Schema.ElementField f in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values) {
				if(data.GetChildData(f.Name) != null) {
					this.initializedFields[f.Name] = true;
				}
			}
		}

		/// <summary>
		/// Schema and element name are held on the store, so replacing storage in ImportData also
		/// replaces them.
		/// </summary>
		public override Schema Schema
		{
			get
			{
				return storage.Schema;
			}
			set
			{
				 storage.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return storage.SchemaElementName;
			}
			set
			{
				 storage.SchemaElementName = value;
			}
		}

		/// <summary>
		/// Always sets Updated, overwriting any earlier status such as Inserted. The changed-field
		/// table is created on first use, when the key holds null or DBNull. Because names are
		/// hashtable keys, setting the same field twice records it only once.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ChangeStatus.Updated;
			if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
				storage[ChangedFieldsID] = new Hashtable();
			}
			
			Hashtable changedFields = storage[ChangedFieldsID] as Hashtable;
			changedFields[fieldName]=true;
		}

			/// <summary>
			/// Creates a new services object bound to the repository's host on each call.
			/// </summary>
			public BL__ApplicationsAssignTypeServices Services(IApplicationRepository app)
			{
				return new BL__ApplicationsAssignTypeServices(app.Host);
			}
			/// <summary>
			/// The string properties all follow the same pattern: a missing or DBNull value reads
			/// as an empty string, and the setter stores the value and then records the field as
			/// changed.
			/// </summary>
			public string Static
			{
				get
				{
					object val = storage["Static"];
					if(val == null || val == System.DBNull.Value) {
						return "";
					} else {
						return((string)val);
					}
				}
				set
				{
					storage["Static"] = value;
					this.ChangedField("Static");
				}
			}
			public string User
			{
				get
				{
					object val = storage["User"];
					if(val == null || val == System.DBNull.Value) {
						return "";
					} else {
						return((string)val);
					}
				}
				set
				{
					storage["User"] = value;
					this.ChangedField("User");
				}
			}
			/// <summary>
			/// Stored as the enum member's name. It reads as Developer when absent, and a stored
			/// name that is not a _Permissions member makes Enum.Parse throw ArgumentException.
			/// </summary>
			public _Permissions Role
			{
				get
				{
					object val = storage["Role"];
					if(val == null || val == System.DBNull.Value) {
						return _Permissions.Developer;
					} else {
						return (_Permissions) Enum.Parse(typeof(_Permissions), val.ToString());
					}
				}
				set
				{
					storage["Role"] = value.ToString();
					this.ChangedField("Role");
				}
			}
			public string Notes
			{
				get
				{
					object val = storage["Notes"];
					if(val == null || val == System.DBNull.Value) {
						return "";
					} else {
						return((string)val);
					}
				}
				set
				{
					storage["Notes"] = value;
					this.ChangedField("Notes");
				}
			}
			/// <summary>
			/// The getter wraps the stored value in a new sequence built with copy set to false,
			/// and returns null when nothing is stored. The setter stores the sequence's exported
			/// data, or null.
			/// </summary>
			public BL__ApplicationsAssignMoreSequence More
			{
				get
				{
					
					object val = storage["More"];
					if(val == null || val == System.DBNull.Value) {
						return null;
					}
					else {
						return  new BL__ApplicationsAssignMoreSequence(val as IDataSource, false);
					}
				}
				set
				{
					storage["More"] = (value == null ? null : (value as ISupportsSaxda).ExportData());
					this.ChangedField("More");
				}
			}
			/// <summary>
			/// The bool properties read as false when the value is missing or DBNull. A stored
			/// value that is not a bool fails the cast with InvalidCastException.
			/// </summary>
			public bool RemoveMyAssignment
			{
				get
				{
					object val = storage["RemoveMyAssignment"];
					if(val == null || val == System.DBNull.Value) {
						return false;
					} else {
						return((bool)val);
					}
				}
				set
				{
					storage["RemoveMyAssignment"] = value;
					this.ChangedField("RemoveMyAssignment");
				}
			}
			public bool RemoveUserAssignment
			{
				get
				{
					object val = storage["RemoveUserAssignment"];
					if(val == null || val == System.DBNull.Value) {
						return false;
					} else {
						return((bool)val);
					}
				}
				set
				{
					storage["RemoveUserAssignment"] = value;
					this.ChangedField("RemoveUserAssignment");
				}
			}
			public bool KeepVisibleToMe
			{
				get
				{
					object val = storage["KeepVisibleToMe"];
					if(val == null || val == System.DBNull.Value) {
						return false;
					} else {
						return((bool)val);
					}
				}
				set
				{
					storage["KeepVisibleToMe"] = value;
					this.ChangedField("KeepVisibleToMe");
				}
			}
			public bool OnlyMakeVisible
			{
				get
				{
					object val = storage["OnlyMakeVisible"];
					if(val == null || val == System.DBNull.Value) {
						return false;
					} else {
						return((bool)val);
					}
				}
				set
				{
					storage["OnlyMakeVisible"] = value;
					this.ChangedField("OnlyMakeVisible");
				}
			}
			public string ID
			{
				get
				{
					object val = storage["ID"];
					if(val == null || val == System.DBNull.Value) {
						return "";
					} else {
						return((string)val);
					}
				}
				set
				{
					storage["ID"] = value;
					this.ChangedField("ID");
				}
			}
		/// <summary>
		/// Delegates to the base class's one-argument ImportData, not to this class's override with
		/// the copy flag.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) {
			base.ImportData(data);
		}

			/// <summary>
			/// AddField copies the current Fields array into a list, treating null as empty,
			/// appends a reference with the given aggregate type, and writes a new array back.
			/// </summary>
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class QueryRequest : QuerySource.QueryRequestDetails
			{

				public void AddField(BaseField field, AggregateType aggType)
				{
					List<FieldReference> f = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);

					FieldReference reference = new FieldReference((string)field);
					reference.AggregateType = aggType;

					f.Add(reference);

					this.Fields = f.ToArray();
				}

			} // class QueryRequest

			/// <summary>
			/// Carries a field name. The implicit string conversion lets field objects be passed
			/// wherever a name is needed, such as IsPresent, AddField, Sort and Find.
			/// </summary>
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class BaseField
			{
				private string field;

				public BaseField(string field)
				{
					this.field = field;
				}

				public static implicit operator string(BaseField bf)
				{
					return bf.field;
				}
			}

			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class StaticField : BaseField
			{
				public StaticField(string a) : base(a) {}
			}
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class UserField : BaseField
			{
				public UserField(string a) : base(a) {}
			}
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class RoleField : BaseField
			{
				public RoleField(string a) : base(a) {}
			}
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class NotesField : BaseField
			{
				public NotesField(string a) : base(a) {}
			}
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class MoreField : BaseField
			{
				public MoreField(string a) : base(a) {}
			}
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class RemoveMyAssignmentField : BaseField
			{
				public RemoveMyAssignmentField(string a) : base(a) {}
			}
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class RemoveUserAssignmentField : BaseField
			{
				public RemoveUserAssignmentField(string a) : base(a) {}
			}
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class KeepVisibleToMeField : BaseField
			{
				public KeepVisibleToMeField(string a) : base(a) {}
			}
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class OnlyMakeVisibleField : BaseField
			{
				public OnlyMakeVisibleField(string a) : base(a) {}
			}
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class IDField : BaseField
			{
				public IDField(string a) : base(a) {}
			}

			/// <summary>
			/// Holds the text of one equality condition produced by Pred.
			/// </summary>
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class Predicate {
				public string Text;
			}

			/// <summary>
			/// Each builder yields "Name =" followed by the value. Most string fields are wrapped
			/// in double quotes, for example User("bob") gives User ="bob". Static and the bool
			/// builders add no quotes, so true gives RemoveMyAssignment =True. A null string value
			/// throws NullReferenceException at ToString.
			/// </summary>
			[global::ZenriNex.CeliumGeneratedAttribute()]
			public class Pred {			

				public static Predicate Static(string val)
				{
					string quote = "";
					Predicate p = new Predicate();
					p.Text = "Static ="+ quote+ val.ToString() + quote;
					return p;
				}

				public static Predicate User(string val)
				{
					string quote = "\"";
					Predicate p = new Predicate();
					p.Text = "User ="+ quote+ val.ToString() + quote;
					return p;
				}

				public static Predicate Role(string val)
				{
					string quote = "\"";
					Predicate p = new Predicate();
					p.Text = "Role ="+ quote+ val.ToString() + quote;
					return p;
				}

				public static Predicate Notes(string val)
				{
					string quote = "\"";
					Predicate p = new Predicate();
					p.Text = "Notes ="+ quote+ val.ToString() + quote;
					return p;
				}

				public static Predicate RemoveMyAssignment(bool val)
				{
					string quote = "";
					Predicate p = new Predicate();
					p.Text = "RemoveMyAssignment ="+ quote+ val.ToString() + quote;
					return p;
				}

				public static Predicate RemoveUserAssignment(bool val)
				{
					string quote = "";
					Predicate p = new Predicate();
					p.Text = "RemoveUserAssignment ="+ quote+ val.ToString() + quote;
					return p;
				}

				public static Predicate KeepVisibleToMe(bool val)
				{
					string quote = "";
					Predicate p = new Predicate();
					p.Text = "KeepVisibleToMe ="+ quote+ val.ToString() + quote;
					return p;
				}

				public static Predicate OnlyMakeVisible(bool val)
				{
					string quote = "";
					Predicate p = new Predicate();
					p.Text = "OnlyMakeVisible ="+ quote+ val.ToString() + quote;
					return p;
				}

				public static Predicate ID(string val)
				{
					string quote = "\"";
					Predicate p = new Predicate();
					p.Text = "ID ="+ quote+ val.ToString() + quote;
					return p;
				}
			}

		/// <summary>
		/// Shared field-name objects, one per property, for use with IsPresent,
		/// QueryRequest.AddField and the sequence's Sort and Find.
		/// </summary>
		[global::ZenriNex.CeliumGeneratedAttribute()]
		public class Fields {
			public static StaticField Static = new StaticField("Static");
			public static UserField User = new UserField("User");
			public static RoleField Role = new RoleField("Role");
			public static NotesField Notes = new NotesField("Notes");
			public static MoreField More = new MoreField("More");
			public static RemoveMyAssignmentField RemoveMyAssignment = new RemoveMyAssignmentField("RemoveMyAssignment");
			public static RemoveUserAssignmentField RemoveUserAssignment = new RemoveUserAssignmentField("RemoveUserAssignment");
			public static KeepVisibleToMeField KeepVisibleToMe = new KeepVisibleToMeField("KeepVisibleToMe");
			public static OnlyMakeVisibleField OnlyMakeVisible = new OnlyMakeVisibleField("OnlyMakeVisible");
			public static IDField ID = new IDField("ID");
		}
	}
}
#pragma warning restore 1591 // Do not report missing XML comments
