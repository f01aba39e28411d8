/*
 * Wraps one workflow message record held in an XmlInfoSet and exposes its schema fields as typed
 * properties. Every setter writes its storage slot and then calls ChangedField, which marks the
 * record Dirty and adds the field name to a hashtable kept inside that same storage. GetChanges
 * later reads that hashtable to build a copy holding just those fields. ImportData fills storage
 * from another data source and records which schema fields arrived, which IsPresent then reports.
 * Nested Fields, Pred and QueryRequest types supply field-name tokens, quoted equality text and
 * aggregate field lists for queries.
 */
namespace BribeNia.AlleRix.Schema
{
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using ZenriNex;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Schema and element name live on the storage object rather than in fields of this class, so
    /// when ImportData replaces storage, what Schema and SchemaElementName return changes with it.
    /// </summary>
    [XmlType(TypeName="StandingDataUserGroupWorkflowMessages", Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1"), CeliumGenerated]
    public class StandingDataUserGroupWorkflowMessages : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IStandingDataUserGroupWorkflowMessages
    {
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on the partial copy built by GetChanges; the constructors leave it false.
        /// </summary>
        public bool ChangesOnly = false;
        /// <summary>
        /// Assigned only by the IApplicationRepository constructor; the other constructors leave it
        /// null.
        /// </summary>
        private IQueryEngineHost host = null;
        /// <summary>
        /// Names of schema fields that had data during ImportData, read by IsPresent. Property
        /// setters never add to it and it is never cleared, so repeated imports only accumulate
        /// names.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Builds an empty record bound to its schema through the application's host, looked up by
        /// the same namespace identifier used in the XmlType attribute; App is assigned last, after
        /// storage and schema are in place.
        /// </summary>
        public StandingDataUserGroupWorkflowMessages(IApplicationRepository app)
        {
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = this.host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "StandingDataUserGroupWorkflowMessages";
            base.App = app;
        }

        /// <summary>
        /// Builds an empty record from a schema already in hand, without any host; GetChanges uses
        /// this form to make its partial copy.
        /// </summary>
        public StandingDataUserGroupWorkflowMessages(Schema schema, Schema.ComplexType ctype)
        {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Leaves storage unassigned, so Schema, SchemaElementName and the field properties would
        /// dereference null until ImportData installs a storage object.
        /// </summary>
        public StandingDataUserGroupWorkflowMessages()
        {
        }

        /// <summary>
        /// Imports with copying on, so ImportData builds a new XmlInfoSet rather than adopting the
        /// source object.
        /// </summary>
        public StandingDataUserGroupWorkflowMessages(IDataSource source) : this(source, true)
        {
        }

        /// <summary>
        /// The source must be an IDataSourceNode, or ImportData throws InvalidCastException, and it
        /// must also implement IProvidesSchema for the casts below. With copy false it must also be
        /// an XmlInfoSet; this record then shares it, so writes here land in the source.
        /// </summary>
        public StandingDataUserGroupWorkflowMessages(IDataSource source, bool copy)
        {
            this.storage = new XmlInfoSet();
            // Import runs first because it may replace storage; the two assignments below then
            // write the source's schema and element name onto whichever storage object is now in
            // place.
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema) source).Schema;
            this.SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
        }

        /// <summary>
        /// Produces a new record of the same schema element, marked ChangesOnly, that holds only
        /// the fields named in the changed-fields hashtable. Example: after Subject and Body are
        /// set on a loaded record, the result holds just those two values. An Unchanged record, or
        /// one without the hashtable, gives an empty copy.
        /// </summary>
        public StandingDataUserGroupWorkflowMessages GetChanges()
        {
            StandingDataUserGroupWorkflowMessages source = new StandingDataUserGroupWorkflowMessages(this.Schema, this.Schema.FindElement(this.SchemaElementName)) {
                ChangesOnly = true
            };
            // ChangeStatus reads Unchanged when no status is stored, so a record that was never
            // written returns the empty copy at once.
            if (this.ChangeStatus == ChangeStatus.Unchanged)
            {
                return source;
            }
            // The hashtable is created lazily by ChangedField. If Dirty is set directly through
            // the ChangeStatus property, the status can be Dirty while the hashtable is still
            // absent.
            if (this.storage.Contains("___ChangedFields"))
            {
                // The cast expects the Hashtable that ChangedField places in this slot.
                Hashtable hashtable = (Hashtable) this.storage["___ChangedFields"];
                foreach (string str in hashtable.Keys)
                {
                    // Only field values are copied across; the changed-fields hashtable and the
                    // ___ChangeStatus entry are not written to the new storage.
                    source.storage[str] = this.storage[str];
                }
                return source;
            }
            return source;
        }

        /// <summary>
        /// Explicit interface member that forwards to the base class export, so ExportData stays
        /// reachable through an ISupportsSaxda reference.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() => 
            base.ExportData();

        /// <summary>
        /// Converts the token through BaseField's implicit string operator, so Fields.Subject
        /// checks the name "Subject".
        /// </summary>
        public bool IsPresent(BaseField field) => 
            this.IsPresent((string) field);

        /// <summary>
        /// True only for names recorded by ImportData. A field assigned only through its property
        /// setter reports false.
        /// </summary>
        public bool IsPresent(string fieldName) => 
            this.initializedFields.Contains(fieldName);

        /// <summary>
        /// Looks the schema up through the host on every call and returns this record's complex
        /// type, using the same element name the first constructor assigns.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) => 
            app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataUserGroupWorkflowMessages");

        /// <summary>
        /// Performs the same lookup as GetCType, then calls FindField with the given name.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) => 
            app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataUserGroupWorkflowMessages").FindField(fieldName);

        /// <summary>
        /// Replaces storage from data and then records which schema fields the source has values
        /// for. A source that is not an IDataSourceNode is rejected with InvalidCastException
        /// before storage is touched.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (!(data is IDataSourceNode))
            {
                throw new InvalidCastException();
            }
            // On the copy path, a fresh XmlInfoSet takes this record's current schema and element
            // name before importing, and the changed-fields key is passed to its import.
            if (copyData)
            {
                XmlInfoSet set = new XmlInfoSet();
                set.Schema = this.Schema;
                set.SchemaElementName = this.SchemaElementName;
                set.ImportData(data as IDataSourceNode, "___ChangedFields");
                this.storage = set;
            }
            else
            {
                // The no-copy path adopts the source object as storage, so the source must be an
                // XmlInfoSet or the cast throws; this record and the source then read and write
                // the same object.
                this.storage = (XmlInfoSet) data;
            }
            // The field list comes from the source's schema and element name rather than this
            // record's, so it reflects what the source declares.
            ICollection values = ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values;
            foreach (Schema.ElementField field in values)
            {
                // Only fields with non-null child data are marked. A field whose data is null is
                // left out, and marks from earlier imports are kept.
                if (data.GetChildData(field.Name) != null)
                {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        /// <summary>
        /// Called by every property setter after the value is written. It marks the record Dirty
        /// and adds the name to the hashtable stored under ___ChangedFields. Changing one field
        /// several times leaves a single key, since its entry is just set to true again.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ChangeStatus.Dirty;
            // Both null and DBNull count as no hashtable yet, matching how the property getters
            // treat empty slots.
            if ((this.storage["___ChangedFields"] == DBNull.Value) || (this.storage["___ChangedFields"] == null))
            {
                this.storage["___ChangedFields"] = new Hashtable();
            }
            Hashtable hashtable = (Hashtable) this.storage["___ChangedFields"];
            hashtable[fieldName] = true;
        }

        /// <summary>
        /// Returns a new services object bound to the given application's host on each call; it
        /// does not use this record's own host field.
        /// </summary>
        public StandingDataUserGroupWorkflowMessagesTypeServices Services(IApplicationRepository app) => 
            new StandingDataUserGroupWorkflowMessagesTypeServices(app.Host);

        /// <summary>
        /// Explicit interface member that forwards to the base class's single-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource a)
        {
            base.ImportData(a);
        }

        /// <summary>
        /// Reads and writes straight through to storage, so the value follows storage whenever
        /// ImportData swaps it.
        /// </summary>
        public override Schema Schema
        {
            get => 
                this.storage.Schema;
            set
            {
                this.storage.Schema = value;
            }
        }

        /// <summary>
        /// Same pass-through as Schema; GetChanges uses it to find the complex type for its copy.
        /// </summary>
        public override string SchemaElementName
        {
            get => 
                this.storage.SchemaElementName;
            set
            {
                this.storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Kept inside storage under ___ChangeStatus rather than in a field, so it travels with the
        /// XmlInfoSet. A missing entry reads as Unchanged, and the setter does not call
        /// ChangedField.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                if (!this.storage.Contains("___ChangeStatus"))
                {
                    return ZenriNex.ChangeStatus.Unchanged;
                }
                return (ZenriNex.ChangeStatus) this.storage["___ChangeStatus"];
            }
            set
            {
                this.storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Stored as the enum member's name and parsed back with Enum.Parse: setting
        /// WorkflowState.PendingReview stores "PendingReview". A stored string that is neither a
        /// member name nor a number makes the getter throw ArgumentException. Null or DBNull read
        /// as PendingReview.
        /// </summary>
        public WorkflowState State
        {
            get
            {
                object obj = this.storage["State"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (WorkflowState) Enum.Parse(typeof(WorkflowState), obj.ToString());
                }
                return WorkflowState.PendingReview;
            }
            set
            {
                this.storage["State"] = value.ToString();
                this.ChangedField("State");
            }
        }

        /// <summary>
        /// Null or DBNull read as Utility.NullDate. Any other stored object is cast directly to
        /// DateTime, so a value of another type throws InvalidCastException.
        /// </summary>
        public DateTime DateSent
        {
            get
            {
                object obj = this.storage["DateSent"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (DateTime) obj;
                }
                return Utility.NullDate;
            }
            set
            {
                this.storage["DateSent"] = value;
                this.ChangedField("DateSent");
            }
        }

        /// <summary>
        /// A missing value reads as the empty string, so the getter alone cannot tell an absent
        /// Originator from one set to "".
        /// </summary>
        public string Originator
        {
            get
            {
                object obj = this.storage["Originator"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["Originator"] = value;
                this.ChangedField("Originator");
            }
        }

        /// <summary>
        /// Setting the same text again still calls ChangedField and marks the record Dirty, because
        /// setters never compare with the old value.
        /// </summary>
        public string Subject
        {
            get
            {
                object obj = this.storage["Subject"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["Subject"] = value;
                this.ChangedField("Subject");
            }
        }

        /// <summary>
        /// Follows the same pattern as the other string fields: null or DBNull gives "", and any
        /// other stored object is cast to string.
        /// </summary>
        public string Operation
        {
            get
            {
                object obj = this.storage["Operation"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["Operation"] = value;
                this.ChangedField("Operation");
            }
        }

        /// <summary>
        /// Stored as a double and cast back without conversion, so a stored value of another
        /// numeric type throws InvalidCastException. An absent value reads as 0.0, which the getter
        /// cannot tell apart from a real zero.
        /// </summary>
        public double MessageID
        {
            get
            {
                object obj = this.storage["MessageID"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (double) obj;
                }
                return 0.0;
            }
            set
            {
                this.storage["MessageID"] = value;
                this.ChangedField("MessageID");
            }
        }

        /// <summary>
        /// Setting null stores null, which the getter then reads back as "".
        /// </summary>
        public string Body
        {
            get
            {
                object obj = this.storage["Body"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["Body"] = value;
                this.ChangedField("Body");
            }
        }

        /// <summary>
        /// Empty or missing notes both read as "".
        /// </summary>
        public string UserNotes
        {
            get
            {
                object obj = this.storage["UserNotes"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["UserNotes"] = value;
                this.ChangedField("UserNotes");
            }
        }

        /// <summary>
        /// Stored and returned as given, with no path handling in this class.
        /// </summary>
        public string TargetPath
        {
            get
            {
                object obj = this.storage["TargetPath"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["TargetPath"] = value;
                this.ChangedField("TargetPath");
            }
        }

        /// <summary>
        /// Held as a plain string; the getter does not parse or check it as XML.
        /// </summary>
        public string XmlData
        {
            get
            {
                object obj = this.storage["XmlData"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["XmlData"] = value;
                this.ChangedField("XmlData");
            }
        }

        public string AcceptedBy
        {
            get
            {
                object obj = this.storage["AcceptedBy"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["AcceptedBy"] = value;
                this.ChangedField("AcceptedBy");
            }
        }

        /// <summary>
        /// Returns Utility.NullDate when unset, like the other date fields.
        /// </summary>
        public DateTime AcceptedDate
        {
            get
            {
                object obj = this.storage["AcceptedDate"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (DateTime) obj;
                }
                return Utility.NullDate;
            }
            set
            {
                this.storage["AcceptedDate"] = value;
                this.ChangedField("AcceptedDate");
            }
        }

        /// <summary>
        /// Shares the string pattern: the cast to string throws InvalidCastException if the slot
        /// holds a non-string object.
        /// </summary>
        public string ReviewedBy
        {
            get
            {
                object obj = this.storage["ReviewedBy"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["ReviewedBy"] = value;
                this.ChangedField("ReviewedBy");
            }
        }

        /// <summary>
        /// A missing transaction identifier reads as "".
        /// </summary>
        public string TransactionID
        {
            get
            {
                object obj = this.storage["TransactionID"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["TransactionID"] = value;
                this.ChangedField("TransactionID");
            }
        }

        /// <summary>
        /// An unset value reads as Utility.NullDate.
        /// </summary>
        public DateTime LastEMailedDate
        {
            get
            {
                object obj = this.storage["LastEMailedDate"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (DateTime) obj;
                }
                return Utility.NullDate;
            }
            set
            {
                this.storage["LastEMailedDate"] = value;
                this.ChangedField("LastEMailedDate");
            }
        }

        /// <summary>
        /// The getter builds a new sequence wrapper over the stored data on every read, passing
        /// copy false. Null or DBNull gives null rather than an empty sequence.
        /// </summary>
        public StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence FileAttachments
        {
            get
            {
                object storage = this.storage["FileAttachments"];
                if ((storage == null) || (storage == DBNull.Value))
                {
                    return null;
                }
                return new StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence(storage as IDataSource, false);
            }
            set
            {
                // The setter stores the sequence's exported data, not the wrapper. Assigning null
                // stores null and still counts as a change.
                this.storage["FileAttachments"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
                this.ChangedField("FileAttachments");
            }
        }

        /// <summary>
        /// The underscore-prefixed audit fields follow the same storage and change-tracking
        /// pattern, so setting them also adds them to the changed-fields set that GetChanges
        /// copies.
        /// </summary>
        public DateTime _ModifiedDate
        {
            get
            {
                object obj = this.storage["_ModifiedDate"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (DateTime) obj;
                }
                return Utility.NullDate;
            }
            set
            {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }

        /// <summary>
        /// Reads as "" when unset.
        /// </summary>
        public string _ModifiedBy
        {
            get
            {
                object obj = this.storage["_ModifiedBy"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }

        /// <summary>
        /// Reads as Utility.NullDate when unset.
        /// </summary>
        public DateTime _CreatedDate
        {
            get
            {
                object obj = this.storage["_CreatedDate"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (DateTime) obj;
                }
                return Utility.NullDate;
            }
            set
            {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }

        /// <summary>
        /// Reads as "" when unset.
        /// </summary>
        public string _CreatedBy
        {
            get
            {
                object obj = this.storage["_CreatedBy"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }

        /// <summary>
        /// A missing ID reads as the empty string.
        /// </summary>
        public string ID
        {
            get
            {
                object obj = this.storage["ID"];
                if ((obj != null) && (obj != DBNull.Value))
                {
                    return (string) obj;
                }
                return "";
            }
            set
            {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }

        /// <summary>
        /// Each field gets its own token subclass so each Fields entry has a distinct type; the
        /// class adds nothing beyond BaseField's constructor.
        /// </summary>
        [CeliumGenerated]
        public class _CreatedByField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public _CreatedByField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _CreatedDateField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public _CreatedDateField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _ModifiedByField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public _ModifiedByField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _ModifiedDateField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public _ModifiedDateField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class AcceptedByField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public AcceptedByField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class AcceptedDateField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public AcceptedDateField(string a) : base(a)
            {
            }
        }

        /// <summary>
        /// Holds a field name and converts implicitly to it, which lets IsPresent and
        /// QueryRequest.AddField accept these tokens where a string name is needed.
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {
            private string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            /// <summary>
            /// Converting a null BaseField reference throws NullReferenceException, since the
            /// operator reads bf.field directly.
            /// </summary>
            public static implicit operator string(StandingDataUserGroupWorkflowMessages.BaseField bf) => 
                bf.field;
        }

        [CeliumGenerated]
        public class BodyField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public BodyField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class DateSentField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public DateSentField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class FileAttachmentsField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public FileAttachmentsField(string a) : base(a)
            {
            }
        }

        /// <summary>
        /// Static tokens whose names match the storage keys the properties use, so Fields.Body
        /// converts to "Body".
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            public static StandingDataUserGroupWorkflowMessages.AcceptedByField AcceptedBy = new StandingDataUserGroupWorkflowMessages.AcceptedByField("AcceptedBy");
            public static StandingDataUserGroupWorkflowMessages.AcceptedDateField AcceptedDate = new StandingDataUserGroupWorkflowMessages.AcceptedDateField("AcceptedDate");
            public static StandingDataUserGroupWorkflowMessages.BodyField Body = new StandingDataUserGroupWorkflowMessages.BodyField("Body");
            public static StandingDataUserGroupWorkflowMessages.DateSentField DateSent = new StandingDataUserGroupWorkflowMessages.DateSentField("DateSent");
            public static StandingDataUserGroupWorkflowMessages.FileAttachmentsField FileAttachments = new StandingDataUserGroupWorkflowMessages.FileAttachmentsField("FileAttachments");
            public static StandingDataUserGroupWorkflowMessages.IDField ID = new StandingDataUserGroupWorkflowMessages.IDField("ID");
            public static StandingDataUserGroupWorkflowMessages.LastEMailedDateField LastEMailedDate = new StandingDataUserGroupWorkflowMessages.LastEMailedDateField("LastEMailedDate");
            public static StandingDataUserGroupWorkflowMessages.MessageIDField MessageID = new StandingDataUserGroupWorkflowMessages.MessageIDField("MessageID");
            public static StandingDataUserGroupWorkflowMessages.OperationField Operation = new StandingDataUserGroupWorkflowMessages.OperationField("Operation");
            public static StandingDataUserGroupWorkflowMessages.OriginatorField Originator = new StandingDataUserGroupWorkflowMessages.OriginatorField("Originator");
            public static StandingDataUserGroupWorkflowMessages.ReviewedByField ReviewedBy = new StandingDataUserGroupWorkflowMessages.ReviewedByField("ReviewedBy");
            public static StandingDataUserGroupWorkflowMessages.StateField State = new StandingDataUserGroupWorkflowMessages.StateField("State");
            public static StandingDataUserGroupWorkflowMessages.SubjectField Subject = new StandingDataUserGroupWorkflowMessages.SubjectField("Subject");
            public static StandingDataUserGroupWorkflowMessages.TargetPathField TargetPath = new StandingDataUserGroupWorkflowMessages.TargetPathField("TargetPath");
            public static StandingDataUserGroupWorkflowMessages.TransactionIDField TransactionID = new StandingDataUserGroupWorkflowMessages.TransactionIDField("TransactionID");
            public static StandingDataUserGroupWorkflowMessages.UserNotesField UserNotes = new StandingDataUserGroupWorkflowMessages.UserNotesField("UserNotes");
            public static StandingDataUserGroupWorkflowMessages.XmlDataField XmlData = new StandingDataUserGroupWorkflowMessages.XmlDataField("XmlData");
            public static StandingDataUserGroupWorkflowMessages._CreatedByField _CreatedBy = new StandingDataUserGroupWorkflowMessages._CreatedByField("_CreatedBy");
            public static StandingDataUserGroupWorkflowMessages._CreatedDateField _CreatedDate = new StandingDataUserGroupWorkflowMessages._CreatedDateField("_CreatedDate");
            public static StandingDataUserGroupWorkflowMessages._ModifiedByField _ModifiedBy = new StandingDataUserGroupWorkflowMessages._ModifiedByField("_ModifiedBy");
            public static StandingDataUserGroupWorkflowMessages._ModifiedDateField _ModifiedDate = new StandingDataUserGroupWorkflowMessages._ModifiedDateField("_ModifiedDate");
        }

        [CeliumGenerated]
        public class IDField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public IDField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class LastEMailedDateField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public LastEMailedDateField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class MessageIDField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public MessageIDField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class OperationField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public OperationField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class OriginatorField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public OriginatorField(string a) : base(a)
            {
            }
        }

        /// <summary>
        /// Builds equality text: the field name, a space, an equals sign, then the value. String
        /// and date values are wrapped in double quotes, while MessageID uses an empty quote string
        /// so the number stays bare.
        /// </summary>
        [CeliumGenerated]
        public class Pred
        {
            /// <summary>
            /// Example: AcceptedBy("ops") yields AcceptedBy ="ops". Quotes inside val are inserted
            /// as they are, and a null val throws NullReferenceException on ToString.
            /// </summary>
            public static StandingDataUserGroupWorkflowMessages.Predicate AcceptedBy(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "AcceptedBy =" + str + val.ToString() + str };
            }

            /// <summary>
            /// The date text comes from DateTime.ToString with no format argument, so it follows
            /// the current culture's date and time pattern.
            /// </summary>
            public static StandingDataUserGroupWorkflowMessages.Predicate AcceptedDate(DateTime val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "AcceptedDate =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate Body(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "Body =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate DateSent(DateTime val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "DateSent =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate ID(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "ID =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate LastEMailedDate(DateTime val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "LastEMailedDate =" + str + val.ToString() + str };
            }

            /// <summary>
            /// Example: MessageID(42) gives MessageID =42. double.ToString also follows the current
            /// culture, so a fractional value may use a comma as the decimal separator.
            /// </summary>
            public static StandingDataUserGroupWorkflowMessages.Predicate MessageID(double val)
            {
                string str = "";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "MessageID =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate Operation(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "Operation =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate Originator(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "Originator =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate ReviewedBy(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "ReviewedBy =" + str + val.ToString() + str };
            }

            /// <summary>
            /// Takes a string rather than WorkflowState, so the caller supplies the member name in
            /// the form the State setter stores, such as "PendingReview".
            /// </summary>
            public static StandingDataUserGroupWorkflowMessages.Predicate State(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "State =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate Subject(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "Subject =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate TargetPath(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "TargetPath =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate TransactionID(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "TransactionID =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate UserNotes(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "UserNotes =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate XmlData(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "XmlData =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate _CreatedBy(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "_CreatedBy =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate _CreatedDate(DateTime val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "_CreatedDate =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate _ModifiedBy(string val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "_ModifiedBy =" + str + val.ToString() + str };
            }

            public static StandingDataUserGroupWorkflowMessages.Predicate _ModifiedDate(DateTime val)
            {
                string str = "\"";
                return new StandingDataUserGroupWorkflowMessages.Predicate { Text = "_ModifiedDate =" + str + val.ToString() + str };
            }
        }

        /// <summary>
        /// Carries only the condition text built by Pred; nothing in this class combines or checks
        /// it.
        /// </summary>
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }

        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Rebuilds the Fields array with one more FieldReference for the token's name and the
            /// given aggregate, starting from an empty list when Fields is null. Duplicates are not
            /// checked, so adding Fields.Body twice yields two entries. Example: with two existing
            /// fields, the new array has three, with the added one last.
            /// </summary>
            public void AddField(StandingDataUserGroupWorkflowMessages.BaseField field, AggregateType aggType)
            {
                List<FieldReference> list = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                FieldReference item = new FieldReference((string) field) {
                    AggregateType = aggType
                };
                list.Add(item);
                this.Fields = list.ToArray();
            }
        }

        [CeliumGenerated]
        public class ReviewedByField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public ReviewedByField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class StateField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public StateField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class SubjectField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public SubjectField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class TargetPathField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public TargetPathField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class TransactionIDField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public TransactionIDField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class UserNotesField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public UserNotesField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class XmlDataField : StandingDataUserGroupWorkflowMessages.BaseField
        {
            public XmlDataField(string a) : base(a)
            {
            }
        }
    }
}
