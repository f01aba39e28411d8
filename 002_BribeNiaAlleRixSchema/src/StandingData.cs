/*
 * Wraps one record of standing settings in an XmlInfoSet held in storage. Each schema field is a
 * typed property: the getter reads a named key, and the setter writes that key and then calls
 * ChangedField. Change tracking lives in the same storage, as a status under "___ChangeStatus" and
 * a Hashtable of edited field names under "___ChangedFields". GetChanges reads that Hashtable to
 * build a copy holding only the edited fields. ImportData either copies or adopts a source node
 * and records which schema fields arrived with data, which IsPresent later reports. The nested
 * field, Fields and Pred types supply string-backed field tokens and equality predicate text for
 * queries.
 */
namespace BribeNia.AlleRix.Schema {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using ZenriNex;
    using static BribeNia.AlleRix.Schema.Interfaces;

    /// <summary>
    /// Standing Data Node
    /// </summary>
	[CeliumGenerated()]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="StandingData")]
    public class StandingData : BaseNode, IProvidesSchema, ISupportsSaxda, IStandingData {
		/// <summary>
		/// QueryRequest Class
		/// </summary>
		[CeliumGenerated()]
		public class QueryRequest : QuerySource.QueryRequestDetails {
			/// <summary>
			/// Rebuilds the Fields array with one more FieldReference, named by the field's
			/// implicit string conversion and carrying the given aggregate type. Existing entries
			/// keep their order and no duplicate check is made, so adding the same field twice
			/// gives two references. Example: with two fields already present, the result is a new
			/// three-element array whose last entry is this field.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType) {
				System.Collections.Generic.List<FieldReference> list = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
				FieldReference fieldRef = new FieldReference((string)field);
				fieldRef.AggregateType = aggType;
				list.Add(fieldRef);
				this.Fields = list.ToArray();
				}
		}

		/// <summary>
		/// BaseField Class
		/// </summary>
		[CeliumGenerated()]
		public class BaseField {
			/// <summary>
			/// The schema field name, which is also the storage key the matching StandingData
			/// property uses; it is the only state a field token carries.
			/// </summary>
			private string field;

			public BaseField(string field) {
				this.field = field;
			}

			/// <summary>
			/// Lets a field token be passed where a field name string is expected, as AddField,
			/// IsPresent and Sort do; a null token throws here because bf is dereferenced.
			/// </summary>
			public static implicit operator string(BaseField bf) {
				return bf.field;
			}
		}

		/// <summary>
		/// WebServerNameField Class
		/// </summary>
		[CeliumGenerated()]
		public class WebServerNameField : BaseField {
			public WebServerNameField(string a):base(a) { }
		}

		/// <summary>
		/// EMailServerField Class
		/// </summary>
		[CeliumGenerated()]
		public class EMailServerField : BaseField {
			public EMailServerField(string a):base(a) { }
		}

		/// <summary>
		/// EMailLoginField Class
		/// </summary>
		[CeliumGenerated()]
		public class EMailLoginField : BaseField {
			public EMailLoginField(string a):base(a) { }
		}

		/// <summary>
		/// EMailPasswordField Class
		/// </summary>
		[CeliumGenerated()]
		public class EMailPasswordField : BaseField {
			public EMailPasswordField(string a):base(a) { }
		}

		/// <summary>
		/// FromEMailField Class
		/// </summary>
		[CeliumGenerated()]
		public class FromEMailField : BaseField {
			public FromEMailField(string a):base(a) { }
		}

		/// <summary>
		/// HolidaySchedulesField Class
		/// </summary>
		[CeliumGenerated()]
		public class HolidaySchedulesField : BaseField {
			public HolidaySchedulesField(string a):base(a) { }
		}

		/// <summary>
		/// UserGroupField Class
		/// </summary>
		[CeliumGenerated()]
		public class UserGroupField : BaseField {
			public UserGroupField(string a):base(a) { }
		}

		/// <summary>
		/// GlobalBookmarksField Class
		/// </summary>
		[CeliumGenerated()]
		public class GlobalBookmarksField : BaseField {
			public GlobalBookmarksField(string a):base(a) { }
		}

		/// <summary>
		/// PendingRemindersField Class
		/// </summary>
		[CeliumGenerated()]
		public class PendingRemindersField : BaseField {
			public PendingRemindersField(string a):base(a) { }
		}

		/// <summary>
		/// _ModifiedDateField Class
		/// </summary>
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string a):base(a) { }
		}

		/// <summary>
		/// _ModifiedByField Class
		/// </summary>
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string a):base(a) { }
		}

		/// <summary>
		/// _CreatedDateField Class
		/// </summary>
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string a):base(a) { }
		}

		/// <summary>
		/// _CreatedByField Class
		/// </summary>
		[CeliumGenerated()]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string a):base(a) { }
		}

		/// <summary>
		/// ScheduledReportsField Class
		/// </summary>
		[CeliumGenerated()]
		public class ScheduledReportsField : BaseField {
			public ScheduledReportsField(string a):base(a) { }
		}

		/// <summary>
		/// ReportSubscriptionsField Class
		/// </summary>
		[CeliumGenerated()]
		public class ReportSubscriptionsField : BaseField {
			public ReportSubscriptionsField(string a):base(a) { }
		}

		/// <summary>
		/// IDField Class
		/// </summary>
		[CeliumGenerated()]
		public class IDField : BaseField {
			public IDField(string a):base(a) { }
		}

		/// <summary>
		/// Storage key under which ChangedField keeps the Hashtable of edited field names; it sits
		/// beside the real field keys in the same XmlInfoSet.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";	
		/// <summary>
		/// Set to true on the partial copies that GetChanges returns.
		/// </summary>
		public bool ChangesOnly = false;
		private IQueryEngineHost host = null;
		/// <summary>
		/// Field names that ImportData found with data. Only ImportData fills it, so a field later
		/// assigned through a property setter does not become present for IsPresent.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// Storage must exist first because the Schema and SchemaElementName setters write straight
		/// through to it; the schema is looked up through the host by its namespace string and the
		/// element name is fixed.
		/// </summary>
		public StandingData(ZenriNex.IApplicationRepository app) {
			this.storage = new ZenriNex.XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            SchemaElementName = "StandingData";
            this.App = app;
			}
		
		/// <summary>
		/// Initializes a new instance of the StandingData class.
		/// </summary>
		public StandingData(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
			// Storage is created first because the setters below delegate to it; here the element
			// name comes from the given complex type instead of being fixed.
			this.storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
			}
		
		/// <summary>
		/// Initializes a new instance of the StandingData class.
		/// </summary>
		public StandingData() { 
			}
		
		/// <summary>
		/// Initializes a new instance of the StandingData class.
		/// </summary>
		public StandingData(ZenriNex.IDataSource source) : this(source, true) { }

		/// <summary>
		/// Initializes a new instance of the StandingData class.
		/// </summary>
		public StandingData(ZenriNex.IDataSource source, bool copy) {
			// ImportData replaces this storage, but while copying it reads Schema through storage,
			// so an instance must exist first.
			this.storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			// Schema and element name come from the source and are applied after ImportData, so
			// they land on whichever storage it chose: the fresh copy or the source object itself.
			Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
			}
		
		/// <summary>
		/// Gets changes only.
		/// </summary>
		public StandingData GetChanges() {
			// The result is a new record with the same schema and element type that receives only
			// the changed values. Its own change set and status stay unset because values are
			// written to storage directly, not through the property setters.
			StandingData s = new StandingData(Schema, Schema.FindElement(SchemaElementName));
			s.ChangesOnly = true;
			// An unchanged record yields an empty copy.
			if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
				return s;
			// Without a change set the copy also stays empty, even when the status is not
			// Unchanged, as when it was assigned directly. Example: after setting EMailServer and
			// ID, the set holds those two keys and the copy gets just those two values.
			if (storage.Contains(ChangedFieldsID)) {
				Hashtable ch = (Hashtable)storage[ChangedFieldsID];
				foreach(string f in ch.Keys) 
					s.storage[f] = storage[f];
				return s;
				}
			return s;
			}
		
		/// <summary>
		/// Gets or sets the change status.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus {
			get { 
				// A missing status key reads as Unchanged, so a freshly built record counts as
				// unchanged until a setter runs.
				if (!storage.Contains("___ChangeStatus"))
					return ZenriNex.ChangeStatus.Unchanged;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
				}
			set { storage["___ChangeStatus"] = value; }
			}
		
		#region ISupportsSaxda Members

		/// <summary>
		/// Explicit interface form that forwards to the inherited public ExportData.
		/// </summary>
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return ExportData();
		}

		#endregion
		
		/// <summary>
		/// Determines whether given the specified field (object).
		/// </summary>
		public bool IsPresent(BaseField field) {
			// Converts the token to its field name and defers to the string overload.
			return IsPresent((string)field);
		}
		
		/// <summary>
		/// Determines whether given the specified field name (string).
		/// </summary>
		public bool IsPresent(string fieldName) {
			// True only for names ImportData saw with non-null child data; a record built without
			// importing reports every field absent.
			return initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Gets CType.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			// Looks the element up afresh through the host on each call, with no caching, using
			// the same schema namespace string as the constructors.
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingData");
		}
		
		/// <summary>
		/// Gets field definition.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			// Same lookup as GetCType, then FindField returns the definition for the one named
			// field.
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingData").FindField(fieldName);
		}
		
		/// <summary>
		/// Imports data.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
			// Only a single node can be imported; a sequence or any other source throws
			// InvalidCastException.
			if (!(data is ZenriNex.IDataSourceNode))
				throw new InvalidCastException();
			// Copy mode builds a fresh XmlInfoSet carrying this record's current schema and
			// element name, and passes the change-set key along with the source. Otherwise the
			// source object itself becomes storage, so it must be an XmlInfoSet, and later edits
			// through this record change it too.
			if (copyData) {
				XmlInfoSet n = new XmlInfoSet();
				n.Schema = this.Schema;
				n.SchemaElementName = SchemaElementName;
				n.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
				this.storage = n;
				}
			else
				this.storage = (XmlInfoSet)data;
			// Presence is computed from the source's own schema and element name, not this
			// record's, adding each field whose child data is non-null; entries from an earlier
			// import are not cleared.
			foreach(ZenriNex.Schema.ElementField f in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(f.Name) != null)
					initializedFields[f.Name] = true;
				}
			}
		
		/// <summary>
		/// Gets or sets the schema.
		/// </summary>
		public override ZenriNex.Schema Schema {
            // Schema and SchemaElementName both live on storage, so replacing storage in
            // ImportData also swaps them.
            get { return storage.Schema; }
            set { storage.Schema = value; }
            }
		
		/// <summary>
		/// Gets or sets the schema element name.
		/// </summary>
		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
			}
		
		/// <summary>
		/// Changeds the field.
		/// </summary>
		public override void ChangedField(string fieldName) {
			// Every setter lands here. The record is marked Changed, and the change-set Hashtable
			// is created on first use when the key holds null or DBNull. The name is recorded as a
			// key, so repeated edits of one field count once.
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable f = (Hashtable)storage[ChangedFieldsID];
			f[fieldName] = true;
			}
			
		/// <summary>
		/// Gets Services.
		/// </summary>
		public StandingDataTypeServices Services(ZenriNex.IApplicationRepository app) {
			// Returns a new services object bound to the host on each call.
			return new StandingDataTypeServices(app.Host);
			}

		/// <summary>
		/// Gets or sets the web server name.
		/// </summary>
		public string WebServerName {
			// String fields return an empty string when the key is missing, null or DBNull, so an
			// empty value and an absent one read alike; the other string properties follow the
			// same rule.
			get { 
				object r = storage["WebServerName"];
				if (r == null || r == DBNull.Value)
					return "";
				return (string)r;
				}
			set { 
				storage["WebServerName"] = value;
				ChangedField("WebServerName");
				}
			}
			
		/// <summary>
		/// Gets or sets the email server.
		/// </summary>
		public string EMailServer {
			get { 
				object r = storage["EMailServer"];
				if (r == null || r == DBNull.Value)
					return "";
				return (string)r;
				}
			set { 
				storage["EMailServer"] = value;
				ChangedField("EMailServer");
				}
			}
			
		/// <summary>
		/// Gets or sets the email login.
		/// </summary>
		public string EMailLogin {
			get { 
				object r = storage["EMailLogin"];
				if (r == null || r == DBNull.Value)
					return "";
				return (string)r;
				}
			set { 
				storage["EMailLogin"] = value;
				ChangedField("EMailLogin");
				}
			}
			
		/// <summary>
		/// Gets or sets the email password.
		/// </summary>
		public string EMailPassword {
			get { 
				object r = storage["EMailPassword"];
				if (r == null || r == DBNull.Value)
					return "";
				return (string)r;
				}
			set { 
				storage["EMailPassword"] = value;
				ChangedField("EMailPassword");
				}
			}
			
		/// <summary>
		/// Gets or sets the from email.
		/// </summary>
		public string FromEMail {
			get { 
				object r = storage["FromEMail"];
				if (r == null || r == DBNull.Value)
					return "";
				return (string)r;
				}
			set { 
				storage["FromEMail"] = value;
				ChangedField("FromEMail");
				}
			}
			
		/// <summary>
		/// Gets or sets the holiday schedules.
		/// </summary>
		public StandingDataHolidaySchedulesSequence HolidaySchedules {
			// Sequence fields return null when nothing is stored; otherwise each call wraps the
			// stored data in a new sequence object, passing false for copy. The other sequence
			// properties follow the same pattern.
			get { 
				object r = storage["HolidaySchedules"];
                if (r == null || r == DBNull.Value)
					return null;
				else
					return new StandingDataHolidaySchedulesSequence(r as ZenriNex.IDataSource, false);
				}
			set { 
				// Stores the assigned sequence's exported data, or null to clear it; a null stored
				// this way makes the getter return null again.
				storage["HolidaySchedules"] = value==null?null:((ISupportsSaxda)value).ExportData();
				ChangedField("HolidaySchedules");
				}
			}
			
		/// <summary>
		/// Gets or sets the user group.
		/// </summary>
		public StandingDataUserGroupSequence UserGroup {
			get { 
				object r = storage["UserGroup"];
                if (r == null || r == DBNull.Value)
					return null;
				else
					return new StandingDataUserGroupSequence(r as ZenriNex.IDataSource, false);
				}
			set { 
				storage["UserGroup"] = value==null?null:((ISupportsSaxda)value).ExportData();
				ChangedField("UserGroup");
				}
			}
			
		/// <summary>
		/// Gets or sets the global bookmarks.
		/// </summary>
		public BookmarkSequence GlobalBookmarks {
			get { 
				object r = storage["GlobalBookmarks"];
                if (r == null || r == DBNull.Value)
					return null;
				else
					return new BookmarkSequence(r as ZenriNex.IDataSource, false);
				}
			set { 
				storage["GlobalBookmarks"] = value==null?null:((ISupportsSaxda)value).ExportData();
				ChangedField("GlobalBookmarks");
				}
			}
			
		/// <summary>
		/// Gets or sets the pending reminders.
		/// </summary>
		public PendingRemindersSequence PendingReminders {
			get { 
				object r = storage["PendingReminders"];
                if (r == null || r == DBNull.Value)
					return null;
				else
					return new PendingRemindersSequence(r as ZenriNex.IDataSource, false);
				}
			set { 
				storage["PendingReminders"] = value==null?null:((ISupportsSaxda)value).ExportData();
				ChangedField("PendingReminders");
				}
			}
			
		/// <summary>
		/// Gets or sets the modified date.
		/// </summary>
		public DateTime _ModifiedDate {
			// Date fields map a missing, null or DBNull value to Radeo.Utilities.Utility.NullDate
			// instead of a default DateTime.
			get { 
				object r = storage["_ModifiedDate"];
				if (r == null || r == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (DateTime)r;
				}
			set { 
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
				}
			}
			
		/// <summary>
		/// Gets or sets the modified by.
		/// </summary>
		public string _ModifiedBy {
			get { 
				object r = storage["_ModifiedBy"];
				if (r == null || r == DBNull.Value)
					return "";
				return (string)r;
				}
			set { 
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
				}
			}
			
		/// <summary>
		/// Gets or sets the created date.
		/// </summary>
		public DateTime _CreatedDate {
			get { 
				object r = storage["_CreatedDate"];
				if (r == null || r == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (DateTime)r;
				}
			set { 
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
				}
			}
			
		/// <summary>
		/// Gets or sets the created by.
		/// </summary>
		public string _CreatedBy {
			get { 
				object r = storage["_CreatedBy"];
				if (r == null || r == DBNull.Value)
					return "";
				return (string)r;
				}
			set { 
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
				}
			}
			
		/// <summary>
		/// Gets or sets the scheduled reports.
		/// </summary>
		public StandingDataScheduledReportsSequence ScheduledReports {
			get { 
				object r = storage["ScheduledReports"];
                if (r == null || r == DBNull.Value)
					return null;
				else
					return new StandingDataScheduledReportsSequence(r as ZenriNex.IDataSource, false);
				}
			set { 
				storage["ScheduledReports"] = value==null?null:((ISupportsSaxda)value).ExportData();
				ChangedField("ScheduledReports");
				}
			}
			
		/// <summary>
		/// Gets or sets the report subscriptions.
		/// </summary>
		public StandingDataReportSubscriptionsSequence ReportSubscriptions {
			get { 
				object r = storage["ReportSubscriptions"];
                if (r == null || r == DBNull.Value)
					return null;
				else
					return new StandingDataReportSubscriptionsSequence(r as ZenriNex.IDataSource, false);
				}
			set { 
				storage["ReportSubscriptions"] = value==null?null:((ISupportsSaxda)value).ExportData();
				ChangedField("ReportSubscriptions");
				}
			}
			
		/// <summary>
		/// Gets or sets the i d.
		/// </summary>
		public string ID {
			get { 
				object r = storage["ID"];
				if (r == null || r == DBNull.Value)
					return "";
				return (string)r;
				}
			set { 
				storage["ID"] = value;
				ChangedField("ID");
				}
			}
			
		/// <summary>
		/// The interface's single-argument import is routed to the base class overload, not to the
		/// two-argument override above.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource a) => base.ImportData(a);
		/// <summary>
		/// Fields Class
		/// </summary>
		[CeliumGenerated()]
		public class Fields {
		public Fields() { }
		/// <summary>
		/// One shared token per field, each named after the storage key its property uses, ready to
		/// hand to AddField or IsPresent.
		/// </summary>
		public static WebServerNameField WebServerName = new WebServerNameField("WebServerName");
	
		public static EMailServerField EMailServer = new EMailServerField("EMailServer");
	
		public static EMailLoginField EMailLogin = new EMailLoginField("EMailLogin");
	
		public static EMailPasswordField EMailPassword = new EMailPasswordField("EMailPassword");
	
		public static FromEMailField FromEMail = new FromEMailField("FromEMail");
	
		public static HolidaySchedulesField HolidaySchedules = new HolidaySchedulesField("HolidaySchedules");
	
		public static UserGroupField UserGroup = new UserGroupField("UserGroup");
	
		public static GlobalBookmarksField GlobalBookmarks = new GlobalBookmarksField("GlobalBookmarks");
	
		public static PendingRemindersField PendingReminders = new PendingRemindersField("PendingReminders");
	
		public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
	
		public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
	
		public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
	
		public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
	
		public static ScheduledReportsField ScheduledReports = new ScheduledReportsField("ScheduledReports");
	
		public static ReportSubscriptionsField ReportSubscriptions = new ReportSubscriptionsField("ReportSubscriptions");
	
		public static IDField ID = new IDField("ID");
	
		}

		/// <summary>
		/// Predicate class
		/// </summary>
		[CeliumGenerated()]
		public class Predicate {
			/// <summary>
			/// Holds the finished predicate text built by Pred.
			/// </summary>
			public string Text;
			}

		/// <summary>
		/// Pred Class
		/// </summary>
		[CeliumGenerated()]
		public class Pred {
			/// <summary>
			/// Builds text of the form name, space, equals sign, then the value between
			/// double-quote characters; Pred.ID("42") gives ID ="42". val must not be null, since
			/// ToString is called on it. The sequence fields have no predicate builders.
			/// </summary>
			public static Predicate WebServerName(string val) {
				// Holds a double-quote character, which wraps every value.
				char apos = '\"';
				Predicate p = new Predicate();
				p.Text = "WebServerName =" + apos + val.ToString() + apos;
				return p;
				}

			public static Predicate EMailServer(string val) {
				char apos = '\"';
				Predicate p = new Predicate();
				p.Text = "EMailServer =" + apos + val.ToString() + apos;
				return p;
				}

			public static Predicate EMailLogin(string val) {
				char apos = '\"';
				Predicate p = new Predicate();
				p.Text = "EMailLogin =" + apos + val.ToString() + apos;
				return p;
				}

			public static Predicate EMailPassword(string val) {
				char apos = '\"';
				Predicate p = new Predicate();
				p.Text = "EMailPassword =" + apos + val.ToString() + apos;
				return p;
				}

			public static Predicate FromEMail(string val) {
				char apos = '\"';
				Predicate p = new Predicate();
				p.Text = "FromEMail =" + apos + val.ToString() + apos;
				return p;
				}

			/// <summary>
			/// DateTime values use the default ToString, so the text follows the current culture's
			/// date and time format.
			/// </summary>
			public static Predicate _ModifiedDate(DateTime val) {
				char apos = '\"';
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + apos + val.ToString() + apos;
				return p;
				}

			public static Predicate _ModifiedBy(string val) {
				char apos = '\"';
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + apos + val.ToString() + apos;
				return p;
				}

			public static Predicate _CreatedDate(DateTime val) {
				char apos = '\"';
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + apos + val.ToString() + apos;
				return p;
				}

			public static Predicate _CreatedBy(string val) {
				char apos = '\"';
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + apos + val.ToString() + apos;
				return p;
				}

			public static Predicate ID(string val) {
				char apos = '\"';
				Predicate p = new Predicate();
				p.Text = "ID =" + apos + val.ToString() + apos;
				return p;
				}

		}}
}
