/*
 * Represents one report subscription record whose values live in an XmlInfoSet keyed by field
 * name, together with helpers for querying it. Typed properties read that storage with fallback
 * defaults and, on write, call ChangedField, which marks the record Updated and records the field
 * name in a hashtable kept in the same storage. GetChanges later copies just those recorded fields
 * into a new record flagged ChangesOnly. Data enters through ImportData, either copied into a
 * fresh set or adopted as the caller's own XmlInfoSet, and the names of fields holding data at
 * that moment are cached for IsPresent. The nested Fields, Pred and QueryRequest types supply
 * field names, equality predicate text and field lists for queries.
 */
namespace BribeNia.DbFramework.Schema
{
	#region ApplicationReportSubscriptions Declaration
	
	[ZenriNex.CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationReportSubscriptions")]
	public class ApplicationReportSubscriptions : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IApplicationReportSubscriptions
	{
		/// <summary>
		/// Storage key under which ChangedField keeps its hashtable of modified field names;
		/// GetChanges reads the same key, and ImportData passes it along when copying a node.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		#region QueryRequest subclass
		/// <summary>
		/// Query request details with a helper that appends typed field references to the request.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Appends one field with the given aggregate type by copying the current Fields array,
			/// or starting empty when it is null, into a list, adding the new reference and writing
			/// back a fresh array. No duplicate check is made, so adding the same field twice
			/// yields two entries; for example, a Fields array of length 2 is replaced by a new
			/// array of length 3.
			/// </summary>
			public void AddField(ApplicationReportSubscriptions.BaseField field, ZenriNex.AggregateType aggType)
			{
				System.Collections.Generic.List<ZenriNex.FieldReference> alQueryFields;

				if (this.Fields == null)
				{
					alQueryFields = new System.Collections.Generic.List<ZenriNex.FieldReference>();
				}
				else
				{
					alQueryFields = new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
				}
				
				ZenriNex.FieldReference fr = new ZenriNex.FieldReference(field);
				fr.AggregateType = aggType;

				alQueryFields.Add(fr);

				this.Fields = alQueryFields.ToArray();
			}
		}
		#endregion


		#region BaseField subclasses

		
		/// <summary>
		/// Carries a field name; the implicit string conversion lets any typed field be passed
		/// where a name is expected, as IsPresent, Find and Sort rely on. Converting a null
		/// instance throws, because the operator reads bf.field directly.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class BaseField
		{
			private string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			public static implicit operator string(ApplicationReportSubscriptions.BaseField bf)
			{
				return bf.field;
			}
		}
		
		/// <summary>
		/// Each of these subclasses adds nothing but its own type, so members can be typed per
		/// column while the name itself still comes from BaseField.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class PlaceholderField : ApplicationReportSubscriptions.BaseField
		{
			public PlaceholderField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class _CreatedByField : ApplicationReportSubscriptions.BaseField
		{
			public _CreatedByField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class _CreatedDateField : ApplicationReportSubscriptions.BaseField
		{
			public _CreatedDateField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class _ModifiedByField : ApplicationReportSubscriptions.BaseField
		{
			public _ModifiedByField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class _ModifiedDateField : ApplicationReportSubscriptions.BaseField
		{
			public _ModifiedDateField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class UserField : ApplicationReportSubscriptions.BaseField
		{
			public UserField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class ReportTypeField : ApplicationReportSubscriptions.BaseField
		{
			public ReportTypeField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class LanguageCodeField : ApplicationReportSubscriptions.BaseField
		{
			public LanguageCodeField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class FrequencyField : ApplicationReportSubscriptions.BaseField
		{
			public FrequencyField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class TimeOfDayField : ApplicationReportSubscriptions.BaseField
		{
			public TimeOfDayField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class PreferredDateField : ApplicationReportSubscriptions.BaseField
		{
			public PreferredDateField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class HolidayScheduleField : ApplicationReportSubscriptions.BaseField
		{
			public HolidayScheduleField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class PendingReportField : ApplicationReportSubscriptions.BaseField
		{
			public PendingReportField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class StoreArchiveField : ApplicationReportSubscriptions.BaseField
		{
			public StoreArchiveField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class ArchiveField : ApplicationReportSubscriptions.BaseField
		{
			public ArchiveField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGenerated]
		public class IDField : ApplicationReportSubscriptions.BaseField
		{
			public IDField(string a) : base(a)
			{
			}
		}

		#endregion

		#region Predicate subclass

		/// <summary>
		/// Holds the predicate text that the Pred builders produce.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		#endregion

		#region Pred subclass
		/// <summary>
		/// Builds equality predicate text as the field name, a space, an equals sign and then the
		/// value. Most builders wrap the value in double quotes, while PreferredDate and
		/// StoreArchive leave it bare. The value is inserted as is, and a null string argument
		/// throws because ToString is called on it.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Example: Placeholder("ab") gives the text Placeholder ="ab".
			/// </summary>
			public static ApplicationReportSubscriptions.Predicate Placeholder(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "Placeholder =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate _CreatedBy(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "_CreatedBy =" + q + val.ToString() + q;
				return pred;
			}
			/// <summary>
			/// The date goes through DateTime.ToString, so the text follows the current culture's
			/// date format.
			/// </summary>
			public static ApplicationReportSubscriptions.Predicate _CreatedDate(System.DateTime val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "_CreatedDate =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate _ModifiedBy(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "_ModifiedBy =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate _ModifiedDate(System.DateTime val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "_ModifiedDate =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate User(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "User =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate ReportType(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "ReportType =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate LanguageCode(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "LanguageCode =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate Frequency(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "Frequency =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate TimeOfDay(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "TimeOfDay =" + q + val.ToString() + q;
				return pred;
			}
			/// <summary>
			/// With q empty the number is unquoted: PreferredDate(5) gives PreferredDate =5.
			/// </summary>
			public static ApplicationReportSubscriptions.Predicate PreferredDate(int val)
			{
				string q = "";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "PreferredDate =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate HolidaySchedule(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "HolidaySchedule =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate PendingReport(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "PendingReport =" + q + val.ToString() + q;
				return pred;
			}
			/// <summary>
			/// Also unquoted; bool.ToString yields True or False, so StoreArchive(true) gives
			/// StoreArchive =True.
			/// </summary>
			public static ApplicationReportSubscriptions.Predicate StoreArchive(bool val)
			{
				string q = "";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "StoreArchive =" + q + val.ToString() + q;
				return pred;
			}
			public static ApplicationReportSubscriptions.Predicate ID(string val)
			{
				string q = "\"";
				ApplicationReportSubscriptions.Predicate pred = new ApplicationReportSubscriptions.Predicate();
				pred.Text = "ID =" + q + val.ToString() + q;
				return pred;
			}
		}
		#endregion

		#region Fields subclass

		/// <summary>
		/// Shared field descriptors whose names equal the storage keys the properties use. They are
		/// public static but not readonly, so assigning one replaces it for every caller.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class Fields
		{
			public static ApplicationReportSubscriptions.PlaceholderField Placeholder = new ApplicationReportSubscriptions.PlaceholderField("Placeholder");
			public static ApplicationReportSubscriptions._CreatedByField _CreatedBy = new ApplicationReportSubscriptions._CreatedByField("_CreatedBy");
			public static ApplicationReportSubscriptions._CreatedDateField _CreatedDate = new ApplicationReportSubscriptions._CreatedDateField("_CreatedDate");
			public static ApplicationReportSubscriptions._ModifiedByField _ModifiedBy = new ApplicationReportSubscriptions._ModifiedByField("_ModifiedBy");
			public static ApplicationReportSubscriptions._ModifiedDateField _ModifiedDate = new ApplicationReportSubscriptions._ModifiedDateField("_ModifiedDate");
			public static ApplicationReportSubscriptions.UserField User = new ApplicationReportSubscriptions.UserField("User");
			public static ApplicationReportSubscriptions.ReportTypeField ReportType = new ApplicationReportSubscriptions.ReportTypeField("ReportType");
			public static ApplicationReportSubscriptions.LanguageCodeField LanguageCode = new ApplicationReportSubscriptions.LanguageCodeField("LanguageCode");
			public static ApplicationReportSubscriptions.FrequencyField Frequency = new ApplicationReportSubscriptions.FrequencyField("Frequency");
			public static ApplicationReportSubscriptions.TimeOfDayField TimeOfDay = new ApplicationReportSubscriptions.TimeOfDayField("TimeOfDay");
			public static ApplicationReportSubscriptions.PreferredDateField PreferredDate = new ApplicationReportSubscriptions.PreferredDateField("PreferredDate");
			public static ApplicationReportSubscriptions.HolidayScheduleField HolidaySchedule = new ApplicationReportSubscriptions.HolidayScheduleField("HolidaySchedule");
			public static ApplicationReportSubscriptions.PendingReportField PendingReport = new ApplicationReportSubscriptions.PendingReportField("PendingReport");
			public static ApplicationReportSubscriptions.StoreArchiveField StoreArchive = new ApplicationReportSubscriptions.StoreArchiveField("StoreArchive");
			public static ApplicationReportSubscriptions.ArchiveField Archive = new ApplicationReportSubscriptions.ArchiveField("Archive");
			public static ApplicationReportSubscriptions.IDField ID = new ApplicationReportSubscriptions.IDField("ID");
		}

		#endregion


		/// <summary>
		/// Binds the record to the application: takes the host, looks up the schema by its
		/// identifier, sets the element name and keeps the repository in App. Storage has to exist
		/// first, because the Schema and SchemaElementName setters write into it.
		/// </summary>
		public ApplicationReportSubscriptions(ZenriNex.IApplicationRepository app)
		{
			// initialize the dataset
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;

			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationReportSubscriptions";
			App = app;			
		}

		/// <summary>
		/// Builds an empty record for a given schema and element with no host or App; GetChanges
		/// uses it for its result.
		/// </summary>
		public ApplicationReportSubscriptions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			// initialize the dataset
			storage = new ZenriNex.XmlInfoSet();

			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public ApplicationReportSubscriptions()
		{			
		}

		#region Constructors
		/// <summary>
		/// Defaults to copying the source.
		/// </summary>
		public ApplicationReportSubscriptions(ZenriNex.IDataSource source) : this(source, true)
		{
		}

		public ApplicationReportSubscriptions(ZenriNex.IDataSource source, bool copy)
		{
			// initialize the dataset
			storage = new ZenriNex.XmlInfoSet();

			// ImportData replaces storage, so the schema and element name are assigned afterwards;
			// set earlier, they would be lost with the discarded set. The source must implement
			// IProvidesSchema, or these casts throw InvalidCastException.
			ImportData(source, copy);
			
			// Keep schema information, because this is what we will need
			// for exporting our data
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}
		#endregion

		#region Methods
		// return a new ApplicationReportSubscriptions that only represents the modified fields
		public ApplicationReportSubscriptions GetChanges()
		{
			// The result shares this record's schema and gets its element by looking up
			// SchemaElementName again.
			ApplicationReportSubscriptions update = new ApplicationReportSubscriptions(this.Schema, this.Schema.FindElement(SchemaElementName));
			// make sure all the return values are marked as "changes only"
			update.ChangesOnly = true;
			
			// if we have not changed return the empty record
			if (this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
			{
				return update;
			}
			// if we have a changed fields hash then return the new object
			// with only the fields that have changed
			if (storage.Contains(ChangedFieldsID))
			{
				// Each recorded key is copied by value from this storage. The hashtable itself and
				// the ___ChangeStatus entry are not copied, so the result reads as Unchanged.
				// Example: after setting User and Frequency, the result holds exactly those two
				// keys.
				System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
				
				foreach (string key in changedFields.Keys)
				{
					update.storage[key] = this.storage[key];
				}
				
				return update;
			}
			
			// Return the blank update record.
			return update;
		}
		#endregion

		#region ChangeStatus
		/// <summary>
		/// Kept in storage under ___ChangeStatus rather than in a field, so a wrapper that adopts a
		/// shared node with copy false reads and writes the status of that node. A missing entry
		/// reads as Unchanged.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
					return ZenriNex.ChangeStatus.Unchanged;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		#endregion

		#region ISupportsSaxda Interfaces
		/// <summary>
		/// Explicit interface form that defers to the base class export.
		/// </summary>
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		#endregion

		#region Member Functions
		/// <summary>
		/// Reports whether the field held data at the last import. Values set through property
		/// setters are not added, so a freshly set field stays absent until data is imported again.
		/// </summary>
		public bool IsPresent(ApplicationReportSubscriptions.BaseField field)
		{
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName)
		{
			return this.initializedFields.Contains(fieldName);
		}
		/// <summary>
		/// Both of these lookups resolve the schema through the host on every call, with no
		/// caching.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationReportSubscriptions");
		}			
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationReportSubscriptions").FindField(fieldName);
		}
		#endregion

		/// <summary>
		/// Accepts only IDataSourceNode input and throws InvalidCastException otherwise. With
		/// copyData the node is imported into a new XmlInfoSet carrying this record's current
		/// schema and element name. Without it the node itself becomes storage, so it must be an
		/// XmlInfoSet, and later writes change the caller's data.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			if (!(data is ZenriNex.IDataSourceNode))
				throw new System.InvalidCastException();
			
			if (copyData)
			{
				ZenriNex.XmlInfoSet set = new ZenriNex.XmlInfoSet();
				set.Schema = this.Schema;
				set.SchemaElementName = this.SchemaElementName;
				set.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
				storage = set;
			}
			else
			{
				storage = (ZenriNex.XmlInfoSet)data;
			}
			// Cache the fields present in this object so IsPresent will still work after "GetData" is done.
			foreach (ZenriNex.Schema.ElementField fd in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				// Field names come from the source's own schema element, so the source must
				// implement IProvidesSchema. Entries are only ever added, so names cached by an
				// earlier import remain.
				if (data.GetChildData(fd.Name) != null)
				{
					initializedFields[fd.Name] = true;
				}
			}
		}

		#region Schema
		
		/// <summary>
		/// Schema and element name live on storage itself, so replacing storage in ImportData also
		/// replaces them.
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
		#endregion

		/// <summary>
		/// Called by every property setter after it writes. It marks the record Updated,
		/// overwriting any earlier status such as Inserted, then adds the name to the changed-field
		/// hashtable, creating that table first when the entry is null or DBNull. Setting the same
		/// field twice leaves a single key.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ZenriNex.ChangeStatus.Updated;
			if ((this.storage[ApplicationReportSubscriptions.ChangedFieldsID] == System.DBNull.Value || this.storage[ApplicationReportSubscriptions.ChangedFieldsID] == null))
				this.storage[ApplicationReportSubscriptions.ChangedFieldsID] = new System.Collections.Hashtable();
			
			System.Collections.Hashtable changedFields = (System.Collections.Hashtable)this.storage[ApplicationReportSubscriptions.ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		
		/// <summary>
		/// Returns a new services object on each call, built from the given repository's host
		/// rather than the host held here.
		/// </summary>
		public ApplicationReportSubscriptionsTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new ApplicationReportSubscriptionsTypeServices(app.Host);
		}
		
		#region Properties
		/// <summary>
		/// Getters treat a missing, null or DBNull value as a default: an empty string here and for
		/// the other string properties, NullDate for the dates, 0 for PreferredDate and false for
		/// StoreArchive. Assigning null to a string property stores null and still counts as a
		/// change.
		/// </summary>
		public string Placeholder
		{
			get
			{
				object tmp = this.storage["Placeholder"];
				if (tmp == null || tmp == System.DBNull.Value)
					return "";
				return (string)tmp;
			}
			set
			{
				this.storage["Placeholder"] = value;
				this.ChangedField("Placeholder");
			}
		}
		public string _CreatedBy
		{
			get
			{
				object tmp = this.storage["_CreatedBy"];
				if (tmp == null || tmp == System.DBNull.Value)
					return "";
				return (string)tmp;
			}
			set
			{
				this.storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}
		public System.DateTime _CreatedDate
		{
			get
			{
				object tmp = this.storage["_CreatedDate"];
				if (tmp == null || tmp == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)tmp;
			}
			set
			{
				this.storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}
		public string _ModifiedBy
		{
			get
			{
				object tmp = this.storage["_ModifiedBy"];
				if (tmp == null || tmp == System.DBNull.Value)
					return "";
				return (string)tmp;
			}
			set
			{
				this.storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}
		public System.DateTime _ModifiedDate
		{
			get
			{
				object tmp = this.storage["_ModifiedDate"];
				if (tmp == null || tmp == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)tmp;
			}
			set
			{
				this.storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}
		public string User
		{
			get
			{
				object tmp = this.storage["User"];
				if (tmp == null || tmp == System.DBNull.Value)
					return "";
				return (string)tmp;
			}
			set
			{
				this.storage["User"] = value;
				this.ChangedField("User");
			}
		}
		/// <summary>
		/// The enum is stored as its ToString text and parsed back with Enum.Parse, which throws
		/// ArgumentException if the stored text is neither a member name nor a number. An absent
		/// value reads as Application_RecentChangeHistory.
		/// </summary>
		public _DBF_Application_Reports ReportType
		{
			get
			{
				object tmp = this.storage["ReportType"];
				if (tmp == null || tmp == System.DBNull.Value)
					return _DBF_Application_Reports.Application_RecentChangeHistory;
				return (_DBF_Application_Reports)System.Enum.Parse(typeof(_DBF_Application_Reports), tmp.ToString());
			}
			set
			{
				this.storage["ReportType"] = value.ToString();
				this.ChangedField("ReportType");
			}
		}
		public string LanguageCode
		{
			get
			{
				object tmp = this.storage["LanguageCode"];
				if (tmp == null || tmp == System.DBNull.Value)
					return "";
				return (string)tmp;
			}
			set
			{
				this.storage["LanguageCode"] = value;
				this.ChangedField("LanguageCode");
			}
		}
		/// <summary>
		/// Stored as a name string in the same way as ReportType, with Daily as the default when
		/// absent.
		/// </summary>
		public _DBF_ReportSubFreq Frequency
		{
			get
			{
				object tmp = this.storage["Frequency"];
				if (tmp == null || tmp == System.DBNull.Value)
					return _DBF_ReportSubFreq.Daily;
				return (_DBF_ReportSubFreq)System.Enum.Parse(typeof(_DBF_ReportSubFreq), tmp.ToString());
			}
			set
			{
				this.storage["Frequency"] = value.ToString();
				this.ChangedField("Frequency");
			}
		}
		public string TimeOfDay
		{
			get
			{
				object tmp = this.storage["TimeOfDay"];
				if (tmp == null || tmp == System.DBNull.Value)
					return "";
				return (string)tmp;
			}
			set
			{
				this.storage["TimeOfDay"] = value;
				this.ChangedField("TimeOfDay");
			}
		}
		/// <summary>
		/// The stored object is unboxed straight to int, so a value held as any other type makes
		/// the cast throw.
		/// </summary>
		public int PreferredDate
		{
			get
			{
				object tmp = this.storage["PreferredDate"];
				if (tmp == null || tmp == System.DBNull.Value)
					return 0;
				return (int)tmp;
			}
			set
			{
				this.storage["PreferredDate"] = value;
				this.ChangedField("PreferredDate");
			}
		}
		public string HolidaySchedule
		{
			get
			{
				object tmp = this.storage["HolidaySchedule"];
				if (tmp == null || tmp == System.DBNull.Value)
					return "";
				return (string)tmp;
			}
			set
			{
				this.storage["HolidaySchedule"] = value;
				this.ChangedField("HolidaySchedule");
			}
		}
		public string PendingReport
		{
			get
			{
				object tmp = this.storage["PendingReport"];
				if (tmp == null || tmp == System.DBNull.Value)
					return "";
				return (string)tmp;
			}
			set
			{
				this.storage["PendingReport"] = value;
				this.ChangedField("PendingReport");
			}
		}
		public bool StoreArchive
		{
			get
			{
				object tmp = this.storage["StoreArchive"];
				if (tmp == null || tmp == System.DBNull.Value)
					return false;
				return (bool)tmp;
			}
			set
			{
				this.storage["StoreArchive"] = value;
				this.ChangedField("StoreArchive");
			}
		}
		/// <summary>
		/// Stores the exported data of the assigned sequence, or null. Each read wraps the stored
		/// data in a new sequence object with the copy flag false, and a null or DBNull entry reads
		/// as null.
		/// </summary>
		public ApplicationReportSubscriptionsArchiveSequence Archive
		{
			get
			{
				object tmp = this.storage["Archive"];
				if (tmp == null || tmp == System.DBNull.Value)
					return null;
				return new ApplicationReportSubscriptionsArchiveSequence(tmp as ZenriNex.IDataSource, false);
			}
			set
			{
				this.storage["Archive"] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
				this.ChangedField("Archive");
			}
		}
		public string ID
		{
			get
			{
				object tmp = this.storage["ID"];
				if (tmp == null || tmp == System.DBNull.Value)
					return "";
				return (string)tmp;
			}
			set
			{
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
		#endregion

		/// <summary>
		/// Explicit interface import that defers to the base class.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}

		/// <summary>
		/// Set to true on records produced by GetChanges; nothing in this class reads it.
		/// </summary>
		public bool ChangesOnly;
		/// <summary>
		/// Assigned only by the repository constructor.
		/// </summary>
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Names of fields found with data during ImportData, used as a set by IsPresent; every
		/// stored value is true.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
	}
	
	#endregion
}
