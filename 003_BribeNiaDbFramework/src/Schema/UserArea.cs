/*
 * Wraps one user record as typed properties over an XmlInfoSet, which holds each field's value
 * under the field's name. Every setter writes its value and then calls ChangedField. ChangedField
 * marks the record Changed and adds the field name to a Hashtable kept in the same storage under a
 * reserved key. GetChanges reads that Hashtable to build a new instance holding only the fields
 * that were set. ImportData either copies a data source into fresh storage or adopts it directly,
 * and records which schema fields arrived with data so IsPresent can answer later. Nested classes
 * supply field-name objects, a query request that appends field references, and builders that turn
 * a value into predicate text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using QueryRequestDetails = ZenriNex.QuerySource.QueryRequestDetails;
using SchemaCType = ZenriNex.Schema.ComplexType;
using SchemaElementField = ZenriNex.Schema.ElementField;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// A user record whose values, change status and changed-field tracker all live in the single
	/// storage object, so replacing storage replaces all three at once.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "UserArea")]
	public class UserArea : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IUserArea
	{
		/// <summary>
		/// Reserved storage key whose value is a Hashtable of changed field names. It is also
		/// passed to XmlInfoSet.ImportData when copying, so the copy is made with knowledge of this
		/// key.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true only on the instances that GetChanges returns; nothing else in this class
        /// reads or changes it.
        /// </summary>
        public bool ChangesOnly = false;
        /// <summary>
        /// Assigned only by the constructor that takes an application repository; the other
        /// constructors leave it unset.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Keys are field names and values are always true. Only ImportData adds entries and
        /// nothing here removes them, so repeated imports accumulate names.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Resolves the schema through the repository's host by namespace and fixes the element
        /// name to "UserArea".
        /// </summary>
        public UserArea(IApplicationRepository app)
        {
            // Storage must exist before the next lines, because Schema and SchemaElementName are
            // stored on storage rather than on this object.
            storage = new ZenriNex.XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "UserArea";
            this.App = app;
        }

		/// <summary>
		/// Builds an empty record for a given schema and element type without a repository or host.
		/// GetChanges uses it to create its result.
		/// </summary>
		public UserArea(ZenriNex.Schema schema, SchemaCType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// XmlSerializer, which the XmlType attribute targets, needs a public parameterless
		/// constructor; this one assigns no storage of its own.
		/// </summary>
		public UserArea() { }
        /// <summary>
        /// Same as the two-argument form with copy set to true, so the new record gets its own
        /// storage instead of sharing the source's.
        /// </summary>
        public UserArea(IDataSource source)
            : this(source, true)
        {
        }
        /// <summary>
        /// ImportData runs first and may replace storage. The two lines after it then set Schema
        /// and SchemaElementName on whichever storage is left: the fresh copy, or the adopted
        /// source itself when copy is false.
        /// </summary>
        public UserArea(IDataSource source, bool copy)
		{
			storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Returns a new record holding only the fields named in the changed-field tracker. For
		/// example, after FirstName and Admin are set, the result holds just those two values. The
		/// result's own ChangeStatus reads Unchanged because neither the status key nor the tracker
		/// is carried over. Calling GetChanges on the result therefore returns an empty record.
		/// </summary>
		public UserArea GetChanges()
		{
			// Requires Schema to be set, because the element type is looked up again by name to
			// build the result.
			UserArea ret = new UserArea(Schema, Schema.FindElement(SchemaElementName));
			ret.ChangesOnly = true;
			// An Unchanged record gives an empty result even if a tracker exists. This can happen
			// when ChangeStatus was set back to Unchanged directly.
			if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
				return ret;
			// The tracker is absent when the status is Changed only because it was set through the
			// property and no setter has run.
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				// Each name in the tracker is copied across once, whatever the number of times it
				// was set, because Hashtable keys are unique.
				foreach (string changedField in changedFields.Keys)
				{
					ret.storage[changedField] = this.storage[changedField];
				}
				return ret;
			}
			else
				return ret;
		}

        /// <summary>
        /// Stored under the reserved key "___ChangeStatus" next to the field values. A missing
        /// entry reads as Unchanged, so a freshly built record starts unchanged without any setup.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.Unchanged;
                // The unboxing cast requires the stored object to be a ChangeStatus value. The
                // setter below is the only place in this class that writes it.
                return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }
		#region ZenriNex.ISupportsSaxda Members

		/// <summary>
		/// Explicit interface member that forwards to the ExportData inherited from the base class.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData()
		{
			return ExportData();
		}

		#endregion
        #region Field Presence methods

        /// <summary>
        /// Converts the field object to its name through BaseField's implicit string operator, then
        /// checks by name.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }

        /// <summary>
        /// True only for fields that ImportData found with non-null child data. Assigning a
        /// property does not add its name, so a field set after construction still reports false
        /// unless it was imported.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        #endregion
		#region static Methods
        /// <summary>
        /// Each call looks the schema up through the host again; nothing is cached.
        /// </summary>
        public static SchemaCType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("UserArea");
        }
        /// <summary>
        /// Returns whatever FindField gives for the name. It does not check that the name is one of
        /// the properties below.
        /// </summary>
        public static SchemaElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("UserArea").FindField(fieldName);
        }
		/// <summary>
		/// Replaces storage with imported data and notes which schema fields carried values.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Anything that is not an IDataSourceNode is rejected here, before storage is touched.
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			if (copyData)
			{
				// The copy takes this record's current Schema and SchemaElementName, then imports
				// the source's data into them.
				ZenriNex.XmlInfoSet xmlInfoSet = new ZenriNex.XmlInfoSet();
				xmlInfoSet.Schema = Schema;
				xmlInfoSet.SchemaElementName = this.SchemaElementName;
				xmlInfoSet.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = xmlInfoSet;
			}
			else
			{
				// The direct cast throws InvalidCastException if the node is not an XmlInfoSet. On
				// success the source object itself becomes storage, so later setters write into
				// the source.
				storage = (ZenriNex.XmlInfoSet)data;
			}
			// The field list comes from the source's schema, not this record's. A field counts as
			// present only when GetChildData returns non-null for its name.
			foreach (SchemaElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
                if (data.GetChildData(field.Name) != null)
                {
                    initializedFields[field.Name] = true;
                }
			}
		}

        /// <summary>
        /// Reads and writes go through to storage, so the value changes whenever ImportData swaps
        /// storage.
        /// </summary>
        public override ZenriNex.Schema Schema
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

        /// <summary>
        /// Like Schema, this is kept on storage. It names the element in the schema that GetChanges
        /// and the static lookups resolve.
        /// </summary>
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
        /// Called by every property setter after the value is written. For example, setting EMail
        /// twice leaves ChangeStatus as Changed and the tracker holding the single key "EMail".
        /// </summary>
        public override void ChangedField(string fieldName)
        {
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
			// Treats both null and DBNull.Value as "no tracker yet", the same two empty markers
			// the property getters test for. The tracker is therefore created lazily on the first
			// change.
			if ((storage[ChangedFieldsID] == System.DBNull.Value) || (storage[ChangedFieldsID] == null))
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
        }

		/// <summary>
		/// Returns a Services class for UserAreaType.  This class contains
		/// interfaces to utilitize services related to performing operations on UserAreaType.
		/// </summary>
		public UserAreaTypeServices Services(IApplicationRepository app)
		{
			// Each call builds a new services object bound to the given repository's host, not to
			// the host field of this record.
			return new UserAreaTypeServices(app.Host);
		}


        #endregion
        #region Public Properties

        /// <summary>
        /// Sets or returns the UserID field value
        /// </summary>
		public string UserID
        {
            // String getters map both null and DBNull.Value to an empty string. Callers therefore
            // cannot tell an unset field from one holding "" through this property; IsPresent is
            // the only presence check here.
            get
            {
            	object o = storage["UserID"];
                // Any other stored type fails the string cast with InvalidCastException.
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                // Any string is stored as given, including null; the getter later reports null as
                // "".
                storage["UserID"] = value;
                // The value is written before the change is recorded, so GetChanges always finds
                // the new value under the recorded name.
                ChangedField("UserID");
            }
        }

        /// <summary>
        /// Sets or returns the Password field value
        /// </summary>
		public string Password
        {
            get
            {
            	object o = storage["Password"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["Password"] = value;
                ChangedField("Password");
            }
        }

        /// <summary>
        /// Sets or returns the LastName field value
        /// </summary>
		public string LastName
        {
            get
            {
            	object o = storage["LastName"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["LastName"] = value;
                ChangedField("LastName");
            }
        }

        /// <summary>
        /// Sets or returns the FirstName field value
        /// </summary>
		public string FirstName
        {
            get
            {
            	object o = storage["FirstName"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["FirstName"] = value;
                ChangedField("FirstName");
            }
        }

        /// <summary>
        /// Sets or returns the Department field value
        /// </summary>
		public string Department
        {
            get
            {
            	object o = storage["Department"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["Department"] = value;
                ChangedField("Department");
            }
        }

        /// <summary>
        /// Sets or returns the Title field value
        /// </summary>
		public string Title
        {
            get
            {
            	object o = storage["Title"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["Title"] = value;
                ChangedField("Title");
            }
        }

        /// <summary>
        /// Sets or returns the EMail field value
        /// </summary>
		public string EMail
        {
            get
            {
            	object o = storage["EMail"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["EMail"] = value;
                ChangedField("EMail");
            }
        }

        /// <summary>
        /// Sets or returns the TelExtension field value
        /// </summary>
		public string TelExtension
        {
            get
            {
            	object o = storage["TelExtension"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["TelExtension"] = value;
                ChangedField("TelExtension");
            }
        }

        /// <summary>
        /// Sets or returns the CellPhone field value
        /// </summary>
		public string CellPhone
        {
            get
            {
            	object o = storage["CellPhone"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["CellPhone"] = value;
                ChangedField("CellPhone");
            }
        }

        /// <summary>
        /// Sets or returns the Responsibilities field value
        /// </summary>
		public string Responsibilities
        {
            get
            {
            	object o = storage["Responsibilities"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["Responsibilities"] = value;
                ChangedField("Responsibilities");
            }
        }

        /// <summary>
        /// Sets or returns the Backup field value
        /// </summary>
		public string Backup
        {
            get
            {
            	object o = storage["Backup"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["Backup"] = value;
                ChangedField("Backup");
            }
        }

        /// <summary>
        /// Sets or returns the Supervisor field value
        /// </summary>
		public string Supervisor
        {
            get
            {
            	object o = storage["Supervisor"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["Supervisor"] = value;
                ChangedField("Supervisor");
            }
        }

        /// <summary>
        /// Sets or returns the Guest field value
        /// </summary>
		public bool Guest
        {
            // Bool getters return false when the field is empty, so an unset flag reads the same
            // as an explicit false.
            get
            {
            	object o = storage["Guest"];
                if (o == null || o == DBNull.Value)
                    return false;
                else
                    return (bool)o;
            }
            set
            {
                storage["Guest"] = value;
                ChangedField("Guest");
            }
        }

        /// <summary>
        /// Sets or returns the Admin field value
        /// </summary>
		public bool Admin
        {
            get
            {
            	object o = storage["Admin"];
                if (o == null || o == DBNull.Value)
                    return false;
                else
                    return (bool)o;
            }
            set
            {
                storage["Admin"] = value;
                ChangedField("Admin");
            }
        }

        /// <summary>
        /// Sets or returns the PowerUser field value
        /// </summary>
		public bool PowerUser
        {
            get
            {
            	object o = storage["PowerUser"];
                if (o == null || o == DBNull.Value)
                    return false;
                else
                    return (bool)o;
            }
            set
            {
                storage["PowerUser"] = value;
                ChangedField("PowerUser");
            }
        }

        /// <summary>
        /// Sets or returns the Notes field value
        /// </summary>
		public string Notes
        {
            get
            {
            	object o = storage["Notes"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["Notes"] = value;
                ChangedField("Notes");
            }
        }

        /// <summary>
        /// Sets or returns the CurrentToDoListItem field value
        /// </summary>
		public string CurrentToDoListItem
        {
            get
            {
            	object o = storage["CurrentToDoListItem"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["CurrentToDoListItem"] = value;
                ChangedField("CurrentToDoListItem");
            }
        }

        /// <summary>
        /// Sets or returns the TimezoneOffset field value
        /// </summary>
		public double TimezoneOffset
        {
            // Returns 0 when the field is empty. Unboxing needs an exact double, so a stored boxed
            // int such as 5 would throw InvalidCastException rather than convert.
            get
            {
            	object o = storage["TimezoneOffset"];
                if (o == null || o == DBNull.Value)
                    return 0;
                else
                    return (double)o;
            }
            set
            {
                storage["TimezoneOffset"] = value;
                ChangedField("TimezoneOffset");
            }
        }

        /// <summary>
        /// Sets or returns the Roles field value
        /// </summary>
		public UserAreaRolesSequence Roles
        {
            // Each read builds a new UserAreaRolesSequence over the stored object, passing false
            // for its copy flag. The "as" cast hands it null if the stored object is not an
            // IDataSource.
            get
            {
            	object o = storage["Roles"];
                if (o == null || o == DBNull.Value)
                    return null;
                else
                    return new UserAreaRolesSequence(o as IDataSource, false);
            }
            set
            {
                // Stores the sequence's exported data rather than the sequence object, which keeps
                // the getter's IDataSource cast valid. Assigning null stores null, so the getter
                // then returns null.
                storage["Roles"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("Roles");
            }
        }

        /// <summary>
        /// Sets or returns the PublicKeyCertificate field value
        /// </summary>
		public FileData PublicKeyCertificate
        {
            // Returns the stored FileData object itself, or null when the field is empty.
            get
            {
            	object o = storage["PublicKeyCertificate"];
                if (o == null || o == DBNull.Value)
                    return null;
                else
                    return (FileData)o;
            }
            set
            {
                storage["PublicKeyCertificate"] = value;
                ChangedField("PublicKeyCertificate");
            }
        }

        /// <summary>
        /// Sets or returns the ResetPW field value
        /// </summary>
		public string ResetPW
        {
            get
            {
            	object o = storage["ResetPW"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["ResetPW"] = value;
                ChangedField("ResetPW");
            }
        }

        /// <summary>
        /// Sets or returns the DelegateTo field value
        /// </summary>
		public string DelegateTo
        {
            get
            {
            	object o = storage["DelegateTo"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["DelegateTo"] = value;
                ChangedField("DelegateTo");
            }
        }

        /// <summary>
        /// Sets or returns the DelegateExpires field value
        /// </summary>
		public System.DateTime DelegateExpires
        {
            // An empty field reads as Utility.NullDate rather than throwing, so callers compare
            // against that value to detect "no expiry set". The other date properties follow the
            // same rule.
            get
            {
            	object o = storage["DelegateExpires"];
                if (o == null || o == DBNull.Value)
                    return Utility.NullDate;
                else
                    return (DateTime)o;
            }
            set
            {
                storage["DelegateExpires"] = value;
                ChangedField("DelegateExpires");
            }
        }

        /// <summary>
        /// Sets or returns the ChatAddress field value
        /// </summary>
		public string ChatAddress
        {
            get
            {
            	object o = storage["ChatAddress"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["ChatAddress"] = value;
                ChangedField("ChatAddress");
            }
        }

        /// <summary>
        /// Sets or returns the ChatName field value
        /// </summary>
		public string ChatName
        {
            get
            {
            	object o = storage["ChatName"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["ChatName"] = value;
                ChangedField("ChatName");
            }
        }

        /// <summary>
        /// Sets or returns the ChatState field value
        /// </summary>
		public string ChatState
        {
            get
            {
            	object o = storage["ChatState"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["ChatState"] = value;
                ChangedField("ChatState");
            }
        }

        /// <summary>
        /// Sets or returns the ChatChannel field value
        /// </summary>
		public string ChatChannel
        {
            get
            {
            	object o = storage["ChatChannel"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["ChatChannel"] = value;
                ChangedField("ChatChannel");
            }
        }

        /// <summary>
        /// Sets or returns the ChatAuthentication field value
        /// </summary>
		public string ChatAuthentication
        {
            get
            {
            	object o = storage["ChatAuthentication"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["ChatAuthentication"] = value;
                ChangedField("ChatAuthentication");
            }
        }

        /// <summary>
        /// Sets or returns the Bookmarks field value
        /// </summary>
		public BookmarkSequence Bookmarks
        {
            // Works like Roles. Each read wraps the stored data source in a new BookmarkSequence,
            // and the setter stores the exported data or null.
            get
            {
            	object o = storage["Bookmarks"];
                if (o == null || o == DBNull.Value)
                    return null;
                else
                    return new BookmarkSequence(o as IDataSource, false);
            }
            set
            {
                storage["Bookmarks"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("Bookmarks");
            }
        }

        /// <summary>
        /// Sets or returns the _CreatedBy field value
        /// </summary>
		public string _CreatedBy
        {
            get
            {
            	object o = storage["_CreatedBy"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }

        /// <summary>
        /// Sets or returns the _CreatedDate field value
        /// </summary>
		public System.DateTime _CreatedDate
        {
            get
            {
            	object o = storage["_CreatedDate"];
                if (o == null || o == DBNull.Value)
                    return Utility.NullDate;
                else
                    return (DateTime)o;
            }
            set
            {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }

        /// <summary>
        /// Sets or returns the _ModifiedBy field value
        /// </summary>
		public string _ModifiedBy
        {
            get
            {
            	object o = storage["_ModifiedBy"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }

        /// <summary>
        /// Sets or returns the _ModifiedDate field value
        /// </summary>
		public System.DateTime _ModifiedDate
        {
            get
            {
            	object o = storage["_ModifiedDate"];
                if (o == null || o == DBNull.Value)
                    return Utility.NullDate;
                else
                    return (DateTime)o;
            }
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }

        /// <summary>
        /// Sets or returns the ID field value
        /// </summary>
		public string ID
        {
            get
            {
            	object o = storage["ID"];
                if (o == null || o == DBNull.Value)
                    return "";
                else
                    return (string)o;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        /// <summary>
        /// Explicit interface member that passes the data to the base class's one-argument
        /// ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

        #endregion
		#region Type Specific QueryRequests

		/// <summary>
		/// Query request that can add fields of this record type, each with an aggregate setting.
		/// </summary>
		[CeliumGenerated]
		public class QueryRequest : QueryRequestDetails
		{
			/// <summary>
			/// Arrays cannot grow, so each call copies the current Fields into a list, appends one
			/// reference and stores a new array. For example, a null Fields becomes a one-element
			/// array, and an existing two-element array becomes three elements with the original
			/// order kept.
			/// </summary>
			public void AddField(BaseField field, ZenriNex.AggregateType aggType)
			{
				List<ZenriNex.FieldReference> fieldRefs = (Fields == null) ? new List<ZenriNex.FieldReference>() : new List<ZenriNex.FieldReference>(Fields);
				// The field object becomes its name through the implicit string conversion. The
				// reference therefore carries only the name.
				ZenriNex.FieldReference ret = new ZenriNex.FieldReference((string)field);
				ret.AggregateType = aggType;
				fieldRefs.Add(ret);
				Fields = fieldRefs.ToArray();
			}
		}
		#endregion
        #region Field References
		/// <summary>
		/// Holds one field name and converts implicitly to that string. That conversion is what
		/// lets a field object be passed wherever a name is expected, as in IsPresent and AddField.
		/// Converting a null BaseField throws NullReferenceException.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			private string field;
			public BaseField(string field) { this.field = field; }
			public static implicit operator string(BaseField bf) {
				return bf.field;
			}
		}

        /// <summary>
        /// The subclasses add no behaviour. Each one gives its field a distinct type, and the
        /// Fields class creates one instance of each with the matching name.
        /// </summary>
        [CeliumGenerated]
		public class UserIDField : BaseField
		{
			public UserIDField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class PasswordField : BaseField
		{
			public PasswordField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class LastNameField : BaseField
		{
			public LastNameField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class FirstNameField : BaseField
		{
			public FirstNameField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class DepartmentField : BaseField
		{
			public DepartmentField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class TitleField : BaseField
		{
			public TitleField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class EMailField : BaseField
		{
			public EMailField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class TelExtensionField : BaseField
		{
			public TelExtensionField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class CellPhoneField : BaseField
		{
			public CellPhoneField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class ResponsibilitiesField : BaseField
		{
			public ResponsibilitiesField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class BackupField : BaseField
		{
			public BackupField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class SupervisorField : BaseField
		{
			public SupervisorField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class GuestField : BaseField
		{
			public GuestField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class AdminField : BaseField
		{
			public AdminField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class PowerUserField : BaseField
		{
			public PowerUserField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class NotesField : BaseField
		{
			public NotesField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class CurrentToDoListItemField : BaseField
		{
			public CurrentToDoListItemField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class TimezoneOffsetField : BaseField
		{
			public TimezoneOffsetField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class RolesField : BaseField
		{
			public RolesField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class PublicKeyCertificateField : BaseField
		{
			public PublicKeyCertificateField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class ResetPWField : BaseField
		{
			public ResetPWField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class DelegateToField : BaseField
		{
			public DelegateToField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class DelegateExpiresField : BaseField
		{
			public DelegateExpiresField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class ChatAddressField : BaseField
		{
			public ChatAddressField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class ChatNameField : BaseField
		{
			public ChatNameField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class ChatStateField : BaseField
		{
			public ChatStateField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class ChatChannelField : BaseField
		{
			public ChatChannelField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class ChatAuthenticationField : BaseField
		{
			public ChatAuthenticationField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class BookmarksField : BaseField
		{
			public BookmarksField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) { }
		}
        [CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) { }
		}
        #endregion
        #region Field Predicates
		/// <summary>
		/// Carries the predicate text built by Pred and nothing else.
		/// </summary>
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}
		/// <summary>
		/// Each builder returns the field name, a space, "=" and the value's ToString. String and
		/// DateTime values are wrapped in double quotes; bool, double and FileData values are not.
		/// For example, LastName("abc") gives LastName ="abc", and Guest(true) gives Guest =True.
		/// No character inside the value is changed.
		/// </summary>
		[CeliumGenerated]
		public class Pred
		{
			public static Predicate UserID(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				// val.ToString() throws NullReferenceException when val is null, so callers must
				// pass a non-null string.
				p.Text = "UserID =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate Password(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "Password =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate LastName(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "LastName =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate FirstName(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "FirstName =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate Department(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "Department =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate Title(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "Title =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate EMail(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "EMail =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate TelExtension(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "TelExtension =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate CellPhone(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "CellPhone =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate Responsibilities(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "Responsibilities =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate Backup(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "Backup =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate Supervisor(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "Supervisor =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate Guest(bool val)
			{
				// An empty limit leaves the value bare. bool.ToString yields "True" or "False"
				// with a capital first letter.
				string limit = "";
				Predicate p = new Predicate();
				p.Text = "Guest =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate Admin(bool val)
			{
				string limit = "";
				Predicate p = new Predicate();
				p.Text = "Admin =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate PowerUser(bool val)
			{
				string limit = "";
				Predicate p = new Predicate();
				p.Text = "PowerUser =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate Notes(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "Notes =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate CurrentToDoListItem(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "CurrentToDoListItem =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate TimezoneOffset(double val)
			{
				string limit = "";
				Predicate p = new Predicate();
				// double.ToString uses the current culture, so 5.5 appears as "5,5" under a
				// culture whose decimal separator is a comma.
				p.Text = "TimezoneOffset =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate PublicKeyCertificate(FileData val)
			{
				string limit = "";
				Predicate p = new Predicate();
				// The text is whatever FileData's ToString returns; a null argument throws
				// NullReferenceException.
				p.Text = "PublicKeyCertificate =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate ResetPW(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "ResetPW =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate DelegateTo(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "DelegateTo =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate DelegateExpires(DateTime val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				// DateTime.ToString without a format uses the current culture's general pattern,
				// so the quoted text depends on the machine's culture settings.
				p.Text = "DelegateExpires =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate ChatAddress(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "ChatAddress =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate ChatName(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "ChatName =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate ChatState(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "ChatState =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate ChatChannel(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "ChatChannel =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate ChatAuthentication(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "ChatAuthentication =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate _CreatedBy(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate _CreatedDate(DateTime val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + limit + val.ToString() + limit;
				return p;
			}
			public static Predicate ID(string val)
			{
				string limit = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + limit + val.ToString() + limit;
				return p;
			}
		}
		#endregion
        #region Static Field Collections

        /// <summary>
        /// One shared field object per property, each created with the same name the property uses
        /// as its storage key. Passing Fields.EMail to IsPresent or AddField therefore refers to
        /// the same entry that the EMail property reads and writes.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
			public static UserIDField UserID = new UserIDField("UserID");
			public static PasswordField Password = new PasswordField("Password");
			public static LastNameField LastName = new LastNameField("LastName");
			public static FirstNameField FirstName = new FirstNameField("FirstName");
			public static DepartmentField Department = new DepartmentField("Department");
			public static TitleField Title = new TitleField("Title");
			public static EMailField EMail = new EMailField("EMail");
			public static TelExtensionField TelExtension = new TelExtensionField("TelExtension");
			public static CellPhoneField CellPhone = new CellPhoneField("CellPhone");
			public static ResponsibilitiesField Responsibilities = new ResponsibilitiesField("Responsibilities");
			public static BackupField Backup = new BackupField("Backup");
			public static SupervisorField Supervisor = new SupervisorField("Supervisor");
			public static GuestField Guest = new GuestField("Guest");
			public static AdminField Admin = new AdminField("Admin");
			public static PowerUserField PowerUser = new PowerUserField("PowerUser");
			public static NotesField Notes = new NotesField("Notes");
			public static CurrentToDoListItemField CurrentToDoListItem = new CurrentToDoListItemField("CurrentToDoListItem");
			public static TimezoneOffsetField TimezoneOffset = new TimezoneOffsetField("TimezoneOffset");
			public static RolesField Roles = new RolesField("Roles");
			public static PublicKeyCertificateField PublicKeyCertificate = new PublicKeyCertificateField("PublicKeyCertificate");
			public static ResetPWField ResetPW = new ResetPWField("ResetPW");
			public static DelegateToField DelegateTo = new DelegateToField("DelegateTo");
			public static DelegateExpiresField DelegateExpires = new DelegateExpiresField("DelegateExpires");
			public static ChatAddressField ChatAddress = new ChatAddressField("ChatAddress");
			public static ChatNameField ChatName = new ChatNameField("ChatName");
			public static ChatStateField ChatState = new ChatStateField("ChatState");
			public static ChatChannelField ChatChannel = new ChatChannelField("ChatChannel");
			public static ChatAuthenticationField ChatAuthentication = new ChatAuthenticationField("ChatAuthentication");
			public static BookmarksField Bookmarks = new BookmarksField("Bookmarks");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
        }
        #endregion
	}
}
