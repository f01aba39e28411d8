/*
 * Gives typed access to one BL__DocumentsAssign record whose values live in an XmlInfoSet storage
 * held by the base node. Each property getter reads a keyed value from storage and maps null or
 * DBNull to a default. Each setter writes the value and then calls ChangedField, which records the
 * field name in a Hashtable kept inside that same storage. GetChanges later reads that table to
 * build a partial copy. ImportData either deep-copies a source node or adopts it as storage, and
 * notes which schema fields the source held for IsPresent. The nested classes supply field-name
 * tokens and predicate text for queries.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.Data.SqlTypes;
	using ZenriNex;
    using static BribeNia.DbFramework.Schema.Interfaces;
	
	/// <summary>
	/// CELIUM: Data-Access Component for element BL__DocumentsAssign.
	/// </summary>
	[ZenriNex.CeliumGeneratedAttribute]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__DocumentsAssign")]
	public class BL__DocumentsAssign : BaseNode, IProvidesSchema, ISupportsSaxda, IBL__DocumentsAssign
	{
		/// <summary>
		/// Key of the changed-field Hashtable inside storage; because the table lives in storage,
		/// any object sharing that storage shares the change log.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true on the partial copies returned by GetChanges.
		/// </summary>
		public bool ChangesOnly = false;
        private IQueryEngineHost host;
		/// <summary>
		/// Names of schema fields that held data at ImportData time; only ImportData fills it, so
		/// setters never make IsPresent true.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		#region Constructors
		/// <summary>
		/// Create a new storage XmlInfoSet
		/// </summary>
		public BL__DocumentsAssign(IApplicationRepository app)
		{
			// Storage is created first because the Schema and SchemaElementName setters below
			// write straight into it.
			this.storage = new XmlInfoSet();
			
			this.host = app.Host;
			this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__DocumentsAssign";
			this.App = app;
		}
		

		/// <summary>
		/// Create a new storage XmlInfoSet
		/// </summary>
		public BL__DocumentsAssign(Schema schema, Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			
			// Leaves host and App unset; GetChanges uses this form to get a bare instance on the
			// same schema and element.
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
		// This constructor is used from XXX__Test to copy single values out
		// of a larger object.  The new object must be cloned from the old
		// one in order to maintain the original metadata.  This is only
		// for use within XXX__Test routines.
		public BL__DocumentsAssign()
		{
		}

		/// <summary>
		/// Create a new BL__DocumentsAssign holding a copy of the supplied IDataSource. 
		/// </summary>
		public BL__DocumentsAssign(IDataSource source) : this(source, true)
		{
		}


		/// <summary>
		/// Constructor -- create a new BL__DocumentsAssign to access either another
		/// IDataSource, or a copy of the source.
		/// </summary>
		public BL__DocumentsAssign(IDataSource source, bool copy)
		{
			// Storage must exist before ImportData, because its deep-copy path reads this.Schema
			// through storage.
			this.storage = new XmlInfoSet();
			
			ImportData(source, copy);
			// Schema and element name are taken from the source only after import, because the
			// deep copy stamps new storage with this object's values, which do not yet come from
			// the source; in shallow mode this writes the source's own values back into the shared
			// storage.
			this.Schema = (source as IProvidesSchema).Schema;
			this.SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}

		/// <summary>
		/// Copies into a fresh instance only the fields listed in the changed-field table; for
		/// example, after setting User and Notes the result holds just those two keys. The status
		/// key and the table itself are not copied, so the result's ChangeStatus reads Unchanged.
		/// </summary>
		public BL__DocumentsAssign GetChanges()
		{
			BL__DocumentsAssign result = new BL__DocumentsAssign(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			result.ChangesOnly = true;
			if (this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
				return result;
			
			// A status other than Unchanged can exist without a changed-field table when
			// ChangeStatus was assigned directly; the result then holds no fields.
			if (this.storage.Contains(ChangedFieldsID)) 
			{
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
				foreach (string field in changedFields.Keys)
				{
					result.storage[field] = this.storage[field];
				}
				
				return result;
			}
			else	// no specific fields
			{
				return result;
			}
		}
			
		/// <summary>
		/// Kept in storage under its own key, so a missing key reads as Unchanged and every object
		/// sharing the storage sees the same status.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get { return this.storage.Contains("___ChangeStatus") ? 
					  (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"] : ZenriNex.ChangeStatus.Unchanged; }
			set { this.storage["___ChangeStatus"] = value; }
		}
		

		#endregion

		#region ISupportsSaxda Members

		/// <summary>
		/// Explicit interface form that forwards to the base node's export, so callers holding only
		/// ISupportsSaxda get the same data.
		/// </summary>
		IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		#endregion

		#region Predicates and Field constants
		
		[ZenriNex.CeliumGeneratedAttribute]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			public QueryRequest()
			{
			}

			public void AddField(BaseField field, AggregateType aggType)
			{
				// Fields is an array, so each call copies it into a list, appends, and stores a
				// new array; a null Fields counts as empty, and two existing entries become three
				// with the new one last.
				List<FieldReference> fields = (this.Fields == null) ?
					new List<FieldReference>() : new List<FieldReference>(this.Fields);
				// The cast uses BaseField's implicit conversion, yielding the plain field name.
				FieldReference newField = new FieldReference((string)field);
				newField.AggregateType = aggType;
				fields.Add(newField);
				this.Fields = fields.ToArray();
			}
		}

        /// <summary>
        /// Each subclass below wraps one field's name, giving every field its own type while the
        /// string conversion lets it stand wherever a name is expected.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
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
		
		[ZenriNex.CeliumGeneratedAttribute]
		public class StaticField : BaseField
		{
			public StaticField(string a)
				: base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		public class UserField : BaseField
		{
			public UserField(string a)
				: base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		public class RoleField : BaseField
		{
			public RoleField(string a)
				: base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		public class NotesField : BaseField
		{
			public NotesField(string a)
				: base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		public class MoreField : BaseField
		{
			public MoreField(string a)
				: base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		public class RemoveMyAssignmentField : BaseField
		{
			public RemoveMyAssignmentField(string a)
				: base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		public class RemoveUserAssignmentField : BaseField
		{
			public RemoveUserAssignmentField(string a)
				: base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		public class KeepVisibleToMeField : BaseField
		{
			public KeepVisibleToMeField(string a)
				: base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		public class OnlyMakeVisibleField : BaseField
		{
			public OnlyMakeVisibleField(string a)
				: base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		public class IDField : BaseField
		{
			public IDField(string a)
				: base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute]
		public class Predicate
		{
			public string Text;
		}

		/// <summary>
		/// Each method builds "Name =value" text; string fields are wrapped in double quotes, so
		/// User("ann") gives User ="ann", while bool fields use bool.ToString, so
		/// KeepVisibleToMe(true) gives KeepVisibleToMe =True.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		public class Pred
		{
			/// <summary>
			/// Static is emitted without quotes, unlike the other string fields.
			/// </summary>
			public static Predicate Static(string val)
			{
				string dlm = "";
				Predicate pred = new Predicate();
				pred.Text = "Static =" + dlm + val.ToString() + dlm;
				return pred;
			}

			public static Predicate User(string val)
			{
				string dlm = "\"";
				Predicate pred = new Predicate();
				pred.Text = "User =" + dlm + val.ToString() + dlm;
				return pred;
			}

			public static Predicate Role(string val)
			{
				string dlm = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Role =" + dlm + val.ToString() + dlm;
				return pred;
			}

			public static Predicate Notes(string val)
			{
				string dlm = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Notes =" + dlm + val.ToString() + dlm;
				return pred;
			}

			public static Predicate RemoveMyAssignment(bool val)
			{
				string dlm = "";
				Predicate pred = new Predicate();
				pred.Text = "RemoveMyAssignment =" + dlm + val.ToString() + dlm;
				return pred;
			}

			public static Predicate RemoveUserAssignment(bool val)
			{
				string dlm = "";
				Predicate pred = new Predicate();
				pred.Text = "RemoveUserAssignment =" + dlm + val.ToString() + dlm;
				return pred;
			}

			public static Predicate KeepVisibleToMe(bool val)
			{
				string dlm = "";
				Predicate pred = new Predicate();
				pred.Text = "KeepVisibleToMe =" + dlm + val.ToString() + dlm;
				return pred;
			}

			public static Predicate OnlyMakeVisible(bool val)
			{
				string dlm = "";
				Predicate pred = new Predicate();
				pred.Text = "OnlyMakeVisible =" + dlm + val.ToString() + dlm;
				return pred;
			}

			public static Predicate ID(string val)
			{
				string dlm = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + dlm + val.ToString() + dlm;
				return pred;
			}
		}

		/// <summary>
		/// Shared singleton tokens whose names match the storage keys the properties below read and
		/// write.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		public class Fields
		{
			public Fields()
			{
			}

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

		/// <summary>
		/// Reports only what the last ImportData found in its source, not values set afterwards.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return this.IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		#endregion

		#region Static Methods

		/// <summary>
		/// Resolves the schema by the same identifier and element name as the application
		/// constructor, looking both up on every call.
		/// </summary>
		static public ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__DocumentsAssign");
		}
		

		// Used by the ADO.NET server for constraint processing
		static public ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__DocumentsAssign").FindField(fieldName);
		}
		#endregion
		
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only node sources are accepted; anything else fails with InvalidCastException before
			// storage is touched.
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			
			if (copyData) //deep
            {
                // This data provider only works with Schema/NodeNAme

                XmlInfoSet newStorage = new XmlInfoSet();
                // The new storage is stamped with this object's current schema and element name
                // before the node is imported into it.
                newStorage.Schema = this.Schema;
                newStorage.SchemaElementName = this.SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = newStorage;
			} 
			else //shallow
			{
				// Shallow mode adopts the source itself as storage, so writes through either
				// object are seen by both; the cast requires the source to be an XmlInfoSet.
				this.storage = (XmlInfoSet)data;
			}

			// Walks the source's schema fields and marks each one that has child data; the set is
			// never cleared, so repeated imports accumulate names.
			foreach (Schema.ElementField f in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(f.Name) != null)
				{
					initializedFields[f.Name] = true;
				}
			}
		}

		/// <summary>
		/// Provides access to the storage schema.
		/// </summary>
		public override Schema Schema
		{
			// Forwards to storage, so after a shallow import this changes the shared source as
			// well.
			get {return this.storage.Schema;}
			set {this.storage.Schema = value;}
		}
		
		/// <summary>
		/// Provides access to the elememt/xml node name.
		/// </summary>
		public override string SchemaElementName
		{
			get {return this.storage.SchemaElementName;}
			set {this.storage.SchemaElementName = value;}
		}
		
		/// <summary>
		/// Called whenever a property is changed.  It mantains the change-log.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			// Every setter ends here; status becomes Modified even if it was Added or Deleted, the
			// table is created when missing or DBNull, and setting a field twice just marks it
			// true again.
			this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
			if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null) 
				this.storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

        /// <summary>
        /// Builds a new services object from the application's host on each call.
        /// </summary>
        public BL__DocumentsAssignTypeServices Services(IApplicationRepository app)
        {
            return new BL__DocumentsAssignTypeServices(app.Host);
        }

		/// <summary>
		/// Static
		/// </summary>
		public string Static
		{
			get 
			{
				// A missing or DBNull value reads as an empty string.
				object val = this.storage["Static"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set 
			{
				this.storage["Static"] = value;
				this.ChangedField("Static");
			}
		}
		/// <summary>
		/// User
		/// </summary>
		public string User
		{
			get 
			{
				object val = this.storage["User"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set 
			{
				this.storage["User"] = value;
				this.ChangedField("User");
			}
		}
		/// <summary>
		/// Role
		/// </summary>
		public _Permissions Role
		{
			get 
			{
				// A missing value reads as _Permissions.Developer; a stored name is parsed back,
				// and Enum.Parse throws ArgumentException for text that is not a member name.
				object val = this.storage["Role"];
				if (val == null || val == DBNull.Value) 
					return _Permissions.Developer;
				else
				{					
					return (_Permissions)Enum.Parse(typeof(_Permissions), val.ToString());
				}
			}
			set 
			{
				// Stored as the member's name, so Developer is kept as the text "Developer".
				this.storage["Role"] = value.ToString();
				this.ChangedField("Role");
			}
		}
		/// <summary>
		/// Notes
		/// </summary>
		public string Notes
		{
			get 
			{
				object val = this.storage["Notes"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set 
			{
				this.storage["Notes"] = value;
				this.ChangedField("Notes");
			}
		}
		/// <summary>
		/// More
		/// </summary>
		public BL__DocumentsAssignMoreSequence More
		{
			get 
			{
				object val = this.storage["More"];
				// Returns null when nothing is stored; otherwise wraps the stored data, passing
				// false for the copy flag.
				if (val == null || val == DBNull.Value) return null;

				return new BL__DocumentsAssignMoreSequence(val as IDataSource, false);
			}
			set 
			{
				// Stores the sequence's exported data, or null to clear the field, and logs the
				// change either way.
				this.storage["More"] = value == null ? null : (value as ISupportsSaxda).ExportData();
				this.ChangedField("More");
			}
		}
		/// <summary>
		/// RemoveMyAssignment
		/// </summary>
		public bool RemoveMyAssignment
		{
			get 
			{
				object val = this.storage["RemoveMyAssignment"];
				// A missing or DBNull value reads as false; a stored value must be a boxed bool
				// for the cast.
				if (val == null || val == DBNull.Value) return false;
				return (bool)val;
			}
			set 
			{
				this.storage["RemoveMyAssignment"] = value;
				this.ChangedField("RemoveMyAssignment");
			}
		}
		/// <summary>
		/// RemoveUserAssignment
		/// </summary>
		public bool RemoveUserAssignment
		{
			get 
			{
				object val = this.storage["RemoveUserAssignment"];
				if (val == null || val == DBNull.Value) return false;
				return (bool)val;
			}
			set 
			{
				this.storage["RemoveUserAssignment"] = value;
				this.ChangedField("RemoveUserAssignment");
			}
		}
		/// <summary>
		/// KeepVisibleToMe
		/// </summary>
		public bool KeepVisibleToMe
		{
			get 
			{
				object val = this.storage["KeepVisibleToMe"];
				if (val == null || val == DBNull.Value) return false;
				return (bool)val;
			}
			set 
			{
				this.storage["KeepVisibleToMe"] = value;
				this.ChangedField("KeepVisibleToMe");
			}
		}
		/// <summary>
		/// OnlyMakeVisible
		/// </summary>
		public bool OnlyMakeVisible
		{
			get 
			{
				object val = this.storage["OnlyMakeVisible"];
				if (val == null || val == DBNull.Value) return false;
				return (bool)val;
			}
			set 
			{
				this.storage["OnlyMakeVisible"] = value;
				this.ChangedField("OnlyMakeVisible");
			}
		}
		/// <summary>
		/// ID
		/// </summary>
		public string ID
		{
			get 
			{
				object val = this.storage["ID"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set 
			{
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
		
		/// <summary>
		/// Explicit interface form that forwards to the base node's single-argument import.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
	}
}
