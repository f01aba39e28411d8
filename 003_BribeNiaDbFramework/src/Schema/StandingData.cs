/*
 * Holds one StandingData record as named values in an XmlInfoSet (the storage field) and exposes
 * each schema field as a typed property over that storage. A property read turns a missing or
 * DBNull entry into a type default. Every property setter stores the value and then calls
 * ChangedField, which sets ChangeStatus to Change and adds the field name to a hashtable kept
 * under a reserved key in the same storage. GetChanges later reads that hashtable to build a
 * second record that holds only the changed fields. ImportData fills storage from another data
 * source and records which fields arrived, and IsPresent answers from that record. Nested types
 * supply field name objects, query field lists and simple predicate text over the same fields.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using static ZenriNex.QuerySource;
using System.Collections.Generic;
using System.Linq;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

#pragma warning disable 1591


namespace BribeNia.DbFramework.Schema
{
    #region StandingData class.

    /// <summary>
    /// The XML namespace here is the same string that the application constructor, GetCType and
    /// GetFieldDef pass to FindSchema, so all of them must stay in step for the record to bind to
    /// its schema.
    /// </summary>
    [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingData"), CeliumGeneratedAttribute()]
    public class StandingData : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IStandingData
    {
        #region Constructors
        /// <summary>
        /// Builds an empty record bound to the application. The schema is looked up on the host by
        /// the namespace string, and both the host and App are kept on the record.
        /// </summary>
        public StandingData(ZenriNex.IApplicationRepository app)
        {
            // Storage is created first because the Schema and SchemaElementName setters write
            // straight into storage and would have nothing to write into otherwise.
            storage = new ZenriNex.XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "StandingData";
            this.App = app;
        }

        /// <summary>
        /// Builds an empty record for an explicit schema and keeps only the complex type's name as
        /// SchemaElementName. GetChanges uses this overload. It sets neither host nor App.
        /// </summary>
        public StandingData(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Allocates no storage. Schema, SchemaElementName and every field property read storage,
        /// so one has to be assigned before they are used.
        /// </summary>
        public StandingData() { }

        /// <summary>
        /// Always copies the source; use the two-argument overload to wrap it instead.
        /// </summary>
        public StandingData(ZenriNex.IDataSource source) : this(source, true) { }

        /// <summary>
        /// The source must implement IProvidesSchema as well as IDataSourceNode, because both
        /// ImportData and the two casts below rely on them.
        /// </summary>
        public StandingData(ZenriNex.IDataSource source, bool copy)
        {
            storage = new ZenriNex.XmlInfoSet();
            this.ImportData(source, copy);
            // These assignments run after ImportData because that call replaces storage: with copy
            // set it installs a new set, and without it storage becomes the source object itself.
            // The schema and element name are then written into whichever set ended up in storage.
            this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }
        #endregion

        /// <summary>
        /// Returns a new record with the same schema and element, flagged with ChangesOnly, that
        /// holds only the fields named in the changed-field hashtable. With NoChanges, or when no
        /// hashtable entry exists, the result holds no field values. Neither the status entry nor
        /// the hashtable itself is copied across.
        /// </summary>
        public StandingData GetChanges()
        {
            // FindElement returns the complex type whose Name the constructor stores, so the copy
            // gets the same element name as this record.
            StandingData sl = new StandingData(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            sl.ChangesOnly = true;
            if (ChangeStatus == ZenriNex.ChangeStatus.NoChanges)
            {
                return sl;
            }
            else if (storage.Contains(ChangedFieldsID))
            {
                // Example: after setting AppsRoot and then IsRF, the hashtable keys are AppsRoot
                // and IsRF, so the copy receives exactly those two storage entries. Iteration
                // follows hashtable order, not the order of the sets.
                Hashtable fields = (Hashtable)storage[ChangedFieldsID];
                foreach (var fieldName in fields.Keys)
                {
                    sl.storage[(string)fieldName] = this.storage[(string)fieldName];
                }
                return sl;
            }
            else
            {
                return sl;
            }
        }

        /// <summary>
        /// Kept in the same storage as the field values, under a reserved key rather than in a
        /// field of the record. No schema field may use that key name.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                // A record that has never been written through a setter has no status entry and
                // reports NoChanges.
                if (!this.storage.Contains("___ChangeStatus"))
                {
                    return ZenriNex.ChangeStatus.NoChanges;
                }
                // The unboxing cast throws InvalidCastException if anything other than a
                // ChangeStatus value was stored under this key.
                return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"];
            }
            set
            {
                // Within this class only ChangedField sets the status, and nothing here sets it
                // back to NoChanges, including GetChanges.
                this.storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Reachable only through an ISupportsSaxda reference; it forwards to BaseNode's
        /// ExportData.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        /// <summary>
        /// The field object turns into its name through BaseField's implicit string operator, so
        /// both overloads check the same set of names.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }
        /// <summary>
        /// True only for fields that ImportData found with non-null child data. Property setters do
        /// not add names, so a value set through a property still reads as not present. Names match
        /// case-sensitively because the Hashtable uses default string equality.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }
        /// <summary>
        /// Static lookup of the same complex type that the application constructor binds to, done
        /// without creating a record. The schema search is repeated on every call.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingData");
        }
        /// <summary>
        /// Looks up one field definition by name. A member of Fields can be passed directly because
        /// it converts implicitly to its name.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingData").FindField(fieldName);
        }
        /// <summary>
        /// Replaces this record's storage with the imported data, then marks each field of the
        /// source's element that has child data as initialized.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
        {
            // Checked before anything is touched, so a rejected source leaves storage and
            // initializedFields unchanged.
            if (!(data is ZenriNex.IDataSourceNode))
                throw new InvalidCastException();

            // With copyData, a fresh XmlInfoSet takes this record's current schema and element
            // name, read from the old storage before it is replaced. The source is then imported
            // into it together with the reserved changed-field key name.
            if (copyData)
            {
                // The clone is fully built before it is assigned, so storage never points at a
                // half-filled set while Schema is being read from the old one.
                ZenriNex.XmlInfoSet clone = new ZenriNex.XmlInfoSet();
                clone.Schema = this.Schema;
                clone.SchemaElementName = this.SchemaElementName;
                clone.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                // Without copyData, the branch below makes the caller's object the storage, so
                // later writes through this record land in that object. A source that is not an
                // XmlInfoSet fails the cast with InvalidCastException.
                storage = clone;
            }
            else
                storage = (ZenriNex.XmlInfoSet)data;

            // The field list comes from the source's own schema and element, not this record's.
            // Entries are only ever added to initializedFields, so fields marked by an earlier
            // import stay marked.
            foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                // A field counts as initialized only when the source returns non-null child data
                // for it; fields the source lacks are left unmarked rather than set to false.
                if (((ZenriNex.IDataSourceNode)data).GetChildData(field.Name) != null)
                {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        /// <summary>
        /// Schema and SchemaElementName live on storage rather than on the record, so replacing
        /// storage in ImportData replaces them too.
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
        /// <summary>
        /// Called by every property setter after the value is stored. It marks the whole record as
        /// Change and adds the name to the hashtable under ChangedFieldsID. Repeated calls for one
        /// name leave a single key, so the table acts as a set of names.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ZenriNex.ChangeStatus.Change;
            // The hashtable is created on first use. It is treated as absent when the entry is
            // either null or DBNull.
            if ((storage[ChangedFieldsID] == System.DBNull.Value) || (storage[ChangedFieldsID] == null))
            {
                storage[ChangedFieldsID] = new Hashtable();
            }

            Hashtable fields = (Hashtable)storage[ChangedFieldsID];
            // The value true is only a marker; GetChanges reads the keys alone.
            fields[fieldName] = true;
        }

        /// <summary>
        /// Builds a new services object for the application's host on every call. Nothing from this
        /// record is passed to it.
        /// </summary>
        public StandingDataTypeServices Services(ZenriNex.IApplicationRepository app)
        {
            return new StandingDataTypeServices(app.Host);
        }

        /// <summary>
        /// Reserved storage key for the changed-field hashtable. Like the status key, it shares
        /// storage with real fields, so no schema field may use this name.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on records made by GetChanges; nothing else in this class reads or changes
        /// it.
        /// </summary>
        public bool ChangesOnly = false;
        /// <summary>
        /// Assigned only by the application constructor; the other constructors leave it null.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        /// <summary>
        /// Names of fields found in imported data, each mapped to true, and read by IsPresent.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        #region Query
        [CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Appends one field reference with its aggregate type. The same field may be added
            /// more than once.
            /// </summary>
            public void AddField(StandingData.BaseField field, AggregateType aggType)
            {
                // A null Fields counts as empty. Example: starting from null, two calls leave an
                // array of length two.
                List<FieldReference> afields = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                var fr = new FieldReference(field);
                fr.AggregateType = aggType;
                afields.Add(fr);
                // A new array is assigned rather than the old one being grown, so an array a
                // caller read before this call keeps its old length.
                this.Fields = afields.ToArray();
            }
        }

        #region BaseField

        /// <summary>
        /// Carries one field name, which is all that QueryRequest, IsPresent and GetFieldDef need
        /// from a field object.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class BaseField
        {
            public static implicit operator string(BaseField bf)
            {
                // Lets any field object stand in where a string name is expected, for example
                // IsPresent(Fields.IsRF).
                return bf.field;
            }
            public BaseField(string field)
            {
                this.field = field;
            }
            private string field;
        }

        #region Fields

        
        /// <summary>
        /// Each field gets its own subclass so that callers can hold a typed handle for it. Every
        /// subclass adds nothing beyond passing the name to BaseField.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class AppsRootField : BaseField
        {
            public AppsRootField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class ScriptHistoryRootField : BaseField
        {
            public ScriptHistoryRootField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class ExcludeFormTrackFormsField : BaseField
        {
            public ExcludeFormTrackFormsField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class FormTrackServerField : BaseField
        {
            public FormTrackServerField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class FormTrackXmlDateField : BaseField
        {
            public FormTrackXmlDateField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class FTUsersField : BaseField
        {
            public FTUsersField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class FTUserGroupsField : BaseField
        {
            public FTUserGroupsField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class FTEmployeeTitlesField : BaseField
        {
            public FTEmployeeTitlesField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class IsRFField : BaseField
        {
            public IsRFField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class WebServerNameField : BaseField
        {
            public WebServerNameField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class EMailServerField : BaseField
        {
            public EMailServerField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class EMailLoginField : BaseField
        {
            public EMailLoginField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class EMailPasswordField : BaseField
        {
            public EMailPasswordField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class FromEMailField : BaseField
        {
            public FromEMailField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class RequiresLoginField : BaseField
        {
            public RequiresLoginField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class SessionTimeoutField : BaseField
        {
            public SessionTimeoutField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class ChatBotNameField : BaseField
        {
            public ChatBotNameField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class MSBotAppIDField : BaseField
        {
            public MSBotAppIDField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class MSBotAppSecretField : BaseField
        {
            public MSBotAppSecretField(string a) : base(a) { }
        }

        
        [CeliumGeneratedAttribute()]
        public class HolidaySchedulesField : BaseField
        {
            public HolidaySchedulesField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class EmailTemplateField : BaseField
        {
            public EmailTemplateField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class SystemJobScheduleField : BaseField
        {
            public SystemJobScheduleField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class UserGroupField : BaseField
        {
            public UserGroupField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class GlobalBookmarksField : BaseField
        {
            public GlobalBookmarksField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a) : base(a) { }
        }
        
        
        [CeliumGeneratedAttribute()]
        public class ScheduledReportsField : BaseField
        {
            public ScheduledReportsField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute()]
        public class IDField : BaseField
        {
            public IDField(string a) : base(a) { }
        }

        #endregion
        #region Predicates
        /// <summary>
        /// Plain holder for the text of one condition built by Pred.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Builds condition text as the field name, a space, an equals sign and the value, with no
        /// space after the equals sign. String and DateTime values are wrapped in double quotes and
        /// bool values are not. Only the scalar fields have a builder here; the sequence fields and
        /// EmailTemplate have none.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Pred
        {
            /// <summary>
            /// Example: AppsRoot("data") yields the text AppsRoot ="data", with the quote
            /// characters taken from q.
            /// </summary>
            public static Predicate AppsRoot(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "AppsRoot =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate ScriptHistoryRoot(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "ScriptHistoryRoot =" + q + val.ToString() + q
                };
                return p;
            }
            
            /// <summary>
            /// q is empty here, so the bool is written bare. bool.ToString yields True or False, so
            /// ExcludeFormTrackForms(true) yields ExcludeFormTrackForms =True.
            /// </summary>
            public static Predicate ExcludeFormTrackForms(bool val)
			{
                String q = "";
                Predicate p = new Predicate() { 
                    Text = "ExcludeFormTrackForms =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate FormTrackServer(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "FormTrackServer =" + q + val.ToString() + q
                };
                return p;
            }
            
            /// <summary>
            /// DateTime.ToString with no format uses the current culture's general pattern, so the
            /// same date can produce different text under different cultures.
            /// </summary>
            public static Predicate FormTrackXmlDate(DateTime val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "FormTrackXmlDate =" + q + val.ToString() + q
                };
                return p;
            }
            
            /// <summary>
            /// Written bare like the other bool builders, so IsRF(false) yields IsRF =False.
            /// </summary>
            public static Predicate IsRF(bool val)
			{
                String q = "";
                Predicate p = new Predicate() { 
                    Text = "IsRF =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate WebServerName(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "WebServerName =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate EMailServer(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "EMailServer =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate EMailLogin(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "EMailLogin =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate EMailPassword(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "EMailPassword =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate FromEMail(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "FromEMail =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate RequiresLogin(bool val)
			{
                String q = "";
                Predicate p = new Predicate() { 
                    Text = "RequiresLogin =" + q + val.ToString() + q
                };
                return p;
            }
            
            /// <summary>
            /// SessionTimeout is typed as a string both here and in its property, so it is quoted
            /// like any other text.
            /// </summary>
            public static Predicate SessionTimeout(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "SessionTimeout =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate ChatBotName(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "ChatBotName =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate MSBotAppID(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "MSBotAppID =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate MSBotAppSecret(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "MSBotAppSecret =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate _CreatedBy(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "_CreatedBy =" + q + val.ToString() + q
                };
                return p;
            }
            
            /// <summary>
            /// The date builders share the culture-dependent formatting of FormTrackXmlDate.
            /// </summary>
            public static Predicate _CreatedDate(DateTime val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "_CreatedDate =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate _ModifiedBy(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "_ModifiedBy =" + q + val.ToString() + q
                };
                return p;
            }
            
            public static Predicate _ModifiedDate(DateTime val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "_ModifiedDate =" + q + val.ToString() + q
                };
                return p;
            }
            
            /// <summary>
            /// ID is a string field and is therefore quoted; ID("7") yields ID ="7".
            /// </summary>
            public static Predicate ID(String val)
			{
                String q = "\"";
                Predicate p = new Predicate() { 
                    Text = "ID =" + q + val.ToString() + q
                };
                return p;
            }
            
            }
        
        #endregion
        #region Structure definition
        
        /// <summary>
        /// One shared instance per field, each holding the exact key that the matching property
        /// uses in storage, so Fields.AppsRoot converts to the string AppsRoot. Renaming a key here
        /// without changing the property would break IsPresent and query lookups for that field.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Fields
        {
            public static AppsRootField AppsRoot = new AppsRootField("AppsRoot");
            public static ScriptHistoryRootField ScriptHistoryRoot = new ScriptHistoryRootField("ScriptHistoryRoot");
            public static ExcludeFormTrackFormsField ExcludeFormTrackForms = new ExcludeFormTrackFormsField("ExcludeFormTrackForms");
            public static FormTrackServerField FormTrackServer = new FormTrackServerField("FormTrackServer");
            public static FormTrackXmlDateField FormTrackXmlDate = new FormTrackXmlDateField("FormTrackXmlDate");
            public static FTUsersField FTUsers = new FTUsersField("FTUsers");
            public static FTUserGroupsField FTUserGroups = new FTUserGroupsField("FTUserGroups");
            public static FTEmployeeTitlesField FTEmployeeTitles = new FTEmployeeTitlesField("FTEmployeeTitles");
            public static IsRFField IsRF = new IsRFField("IsRF");
            public static WebServerNameField WebServerName = new WebServerNameField("WebServerName");
            public static EMailServerField EMailServer = new EMailServerField("EMailServer");
            public static EMailLoginField EMailLogin = new EMailLoginField("EMailLogin");
            public static EMailPasswordField EMailPassword = new EMailPasswordField("EMailPassword");
            public static FromEMailField FromEMail = new FromEMailField("FromEMail");
            public static RequiresLoginField RequiresLogin = new RequiresLoginField("RequiresLogin");
            public static SessionTimeoutField SessionTimeout = new SessionTimeoutField("SessionTimeout");
            public static ChatBotNameField ChatBotName = new ChatBotNameField("ChatBotName");
            public static MSBotAppIDField MSBotAppID = new MSBotAppIDField("MSBotAppID");
            public static MSBotAppSecretField MSBotAppSecret = new MSBotAppSecretField("MSBotAppSecret");
            public static HolidaySchedulesField HolidaySchedules = new HolidaySchedulesField("HolidaySchedules");
            public static EmailTemplateField EmailTemplate = new EmailTemplateField("EmailTemplate");
            public static SystemJobScheduleField SystemJobSchedule = new SystemJobScheduleField("SystemJobSchedule");
            public static UserGroupField UserGroup = new UserGroupField("UserGroup");
            public static GlobalBookmarksField GlobalBookmarks = new GlobalBookmarksField("GlobalBookmarks");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static ScheduledReportsField ScheduledReports = new ScheduledReportsField("ScheduledReports");
            public static IDField ID = new IDField("ID");
        }
        #endregion
        #endregion
        #endregion
        #region Properties for each field.
        /// <summary>
        /// String getters return string.Empty for a missing or DBNull entry, so an empty value and
        /// an absent one look the same; for imported data, IsPresent tells them apart. Any other
        /// stored type fails the string cast.
        /// </summary>
        public string AppsRoot
        {
            get
            {
                Object vstring = storage["AppsRoot"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                // The value is stored before ChangedField runs. Assigning the same value again
                // still counts as a change, and null is stored as given.
                this.storage["AppsRoot"] = value;
                this.ChangedField("AppsRoot");
            }
        }
        public string ScriptHistoryRoot
        {
            get
            {
                Object vstring = storage["ScriptHistoryRoot"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["ScriptHistoryRoot"] = value;
                this.ChangedField("ScriptHistoryRoot");
            }
        }
        /// <summary>
        /// Bool fields read as false when missing or DBNull, which is indistinguishable from an
        /// explicit false.
        /// </summary>
        public bool ExcludeFormTrackForms
        {
            get
            {
                Object vstring = storage["ExcludeFormTrackForms"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return default(bool);
                return (bool)vstring;
            }
            set
            {
                this.storage["ExcludeFormTrackForms"] = value;
                this.ChangedField("ExcludeFormTrackForms");
            }
        }
        public string FormTrackServer
        {
            get
            {
                Object vstring = storage["FormTrackServer"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["FormTrackServer"] = value;
                this.ChangedField("FormTrackServer");
            }
        }
        /// <summary>
        /// A missing or DBNull date reads as Utility.NullDate. Any stored object that is not a
        /// DateTime fails the unboxing cast.
        /// </summary>
        public DateTime FormTrackXmlDate
        {
            get
            {
                Object vstring = storage["FormTrackXmlDate"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return Utility.NullDate;
                return (DateTime)vstring;
            }
            set
            {
                this.storage["FormTrackXmlDate"] = value;
                this.ChangedField("FormTrackXmlDate");
            }
        }
        /// <summary>
        /// Sequence fields store a data source rather than the wrapper object. A missing entry
        /// gives null rather than an empty sequence.
        /// </summary>
        public StandingDataFTUsersSequence FTUsers
        {
            get
            {
                Object vstring = storage["FTUsers"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return null;
                // Each read builds a new StandingDataFTUsersSequence around the stored source with
                // copy set to false. The as-cast passes null to the wrapper if the stored object
                // is not an IDataSource.
                return new StandingDataFTUsersSequence(vstring as ZenriNex.IDataSource, false);
            }
            set
            {
                // Stores the value's exported data source, or null. A non-null value must
                // implement ISupportsSaxda or the cast throws InvalidCastException. Setting null
                // still marks the field changed.
                this.storage["FTUsers"] = (value == null) ? (null) : ((ZenriNex.ISupportsSaxda)value).ExportData();
                this.ChangedField("FTUsers");
            }
        }
        public StandingDataFTUserGroupsSequence FTUserGroups
        {
            get
            {
                Object vstring = storage["FTUserGroups"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return null;
                return new StandingDataFTUserGroupsSequence(vstring as ZenriNex.IDataSource, false);
            }
            set
            {
                this.storage["FTUserGroups"] = (value == null) ? (null) : ((ZenriNex.ISupportsSaxda)value).ExportData();
                this.ChangedField("FTUserGroups");
            }
        }
        public StandingDataFTEmployeeTitlesSequence FTEmployeeTitles
        {
            get
            {
                Object vstring = storage["FTEmployeeTitles"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return null;
                return new StandingDataFTEmployeeTitlesSequence(vstring as ZenriNex.IDataSource, false);
            }
            set
            {
                this.storage["FTEmployeeTitles"] = (value == null) ? (null) : ((ZenriNex.ISupportsSaxda)value).ExportData();
                this.ChangedField("FTEmployeeTitles");
            }
        }
        /// <summary>
        /// Same bool handling as ExcludeFormTrackForms: a missing entry reads as false.
        /// </summary>
        public bool IsRF
        {
            get
            {
                Object vstring = storage["IsRF"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return default(bool);
                return (bool)vstring;
            }
            set
            {
                this.storage["IsRF"] = value;
                this.ChangedField("IsRF");
            }
        }
        public string WebServerName
        {
            get
            {
                Object vstring = storage["WebServerName"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["WebServerName"] = value;
                this.ChangedField("WebServerName");
            }
        }
        public string EMailServer
        {
            get
            {
                Object vstring = storage["EMailServer"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["EMailServer"] = value;
                this.ChangedField("EMailServer");
            }
        }
        public string EMailLogin
        {
            get
            {
                Object vstring = storage["EMailLogin"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["EMailLogin"] = value;
                this.ChangedField("EMailLogin");
            }
        }
        public string EMailPassword
        {
            get
            {
                Object vstring = storage["EMailPassword"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["EMailPassword"] = value;
                this.ChangedField("EMailPassword");
            }
        }
        public string FromEMail
        {
            get
            {
                Object vstring = storage["FromEMail"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["FromEMail"] = value;
                this.ChangedField("FromEMail");
            }
        }
        public bool RequiresLogin
        {
            get
            {
                Object vstring = storage["RequiresLogin"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return default(bool);
                return (bool)vstring;
            }
            set
            {
                this.storage["RequiresLogin"] = value;
                this.ChangedField("RequiresLogin");
            }
        }
        /// <summary>
        /// Stored and returned as text; nothing here converts it to a number or a time span.
        /// </summary>
        public string SessionTimeout
        {
            get
            {
                Object vstring = storage["SessionTimeout"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["SessionTimeout"] = value;
                this.ChangedField("SessionTimeout");
            }
        }
        public string ChatBotName
        {
            get
            {
                Object vstring = storage["ChatBotName"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["ChatBotName"] = value;
                this.ChangedField("ChatBotName");
            }
        }
        public string MSBotAppID
        {
            get
            {
                Object vstring = storage["MSBotAppID"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["MSBotAppID"] = value;
                this.ChangedField("MSBotAppID");
            }
        }
        public string MSBotAppSecret
        {
            get
            {
                Object vstring = storage["MSBotAppSecret"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["MSBotAppSecret"] = value;
                this.ChangedField("MSBotAppSecret");
            }
        }
        public StandingDataHolidaySchedulesSequence HolidaySchedules
        {
            get
            {
                Object vstring = storage["HolidaySchedules"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return null;
                return new StandingDataHolidaySchedulesSequence(vstring as ZenriNex.IDataSource, false);
            }
            set
            {
                this.storage["HolidaySchedules"] = (value == null) ? (null) : ((ZenriNex.ISupportsSaxda)value).ExportData();
                this.ChangedField("HolidaySchedules");
            }
        }
        /// <summary>
        /// A single nested record rather than a sequence, but handled the same way: a new wrapper
        /// on each read and the exported source on each write.
        /// </summary>
        public StandingDataEmailTemplate EmailTemplate
        {
            get
            {
                Object vstring = storage["EmailTemplate"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return null;
                return new StandingDataEmailTemplate(vstring as ZenriNex.IDataSource, false);
            }
            set
            {
                this.storage["EmailTemplate"] = (value == null) ? (null) : ((ZenriNex.ISupportsSaxda)value).ExportData();
                this.ChangedField("EmailTemplate");
            }
        }
        public StandingDataSystemJobScheduleSequence SystemJobSchedule
        {
            get
            {
                Object vstring = storage["SystemJobSchedule"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return null;
                return new StandingDataSystemJobScheduleSequence(vstring as ZenriNex.IDataSource, false);
            }
            set
            {
                this.storage["SystemJobSchedule"] = (value == null) ? (null) : ((ZenriNex.ISupportsSaxda)value).ExportData();
                this.ChangedField("SystemJobSchedule");
            }
        }
        public StandingDataUserGroupSequence UserGroup
        {
            get
            {
                Object vstring = storage["UserGroup"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return null;
                return new StandingDataUserGroupSequence(vstring as ZenriNex.IDataSource, false);
            }
            set
            {
                this.storage["UserGroup"] = (value == null) ? (null) : ((ZenriNex.ISupportsSaxda)value).ExportData();
                this.ChangedField("UserGroup");
            }
        }
        /// <summary>
        /// Uses the BookmarkSequence type rather than a StandingData-prefixed sequence; storage
        /// handling is otherwise the same as for the other sequence fields.
        /// </summary>
        public BookmarkSequence GlobalBookmarks
        {
            get
            {
                Object vstring = storage["GlobalBookmarks"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return null;
                // Two reads return two separate wrapper objects over the same stored entry, so
                // compare their contents rather than the wrapper references.
                return new BookmarkSequence(vstring as ZenriNex.IDataSource, false);
            }
            set
            {
                this.storage["GlobalBookmarks"] = (value == null) ? (null) : ((ZenriNex.ISupportsSaxda)value).ExportData();
                this.ChangedField("GlobalBookmarks");
            }
        }
        /// <summary>
        /// The underscore audit fields are plain properties. Setting them marks them changed like
        /// any other field, and nothing in this class fills them in.
        /// </summary>
        public string _CreatedBy
        {
            get
            {
                Object vstring = storage["_CreatedBy"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        /// <summary>
        /// Same NullDate fallback as FormTrackXmlDate.
        /// </summary>
        public DateTime _CreatedDate
        {
            get
            {
                Object vstring = storage["_CreatedDate"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return Utility.NullDate;
                return (DateTime)vstring;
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
                Object vstring = storage["_ModifiedBy"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        public DateTime _ModifiedDate
        {
            get
            {
                Object vstring = storage["_ModifiedDate"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return Utility.NullDate;
                return (DateTime)vstring;
            }
            set
            {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        public StandingDataScheduledReportsSequence ScheduledReports
        {
            get
            {
                Object vstring = storage["ScheduledReports"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return null;
                return new StandingDataScheduledReportsSequence(vstring as ZenriNex.IDataSource, false);
            }
            set
            {
                this.storage["ScheduledReports"] = (value == null) ? (null) : ((ZenriNex.ISupportsSaxda)value).ExportData();
                this.ChangedField("ScheduledReports");
            }
        }

        /// <summary>
        /// ID goes through the same ChangedField path, so a record whose ID was set lists ID among
        /// the fields GetChanges copies.
        /// </summary>
        public string ID
        {
            get
            {
                Object vstring = storage["ID"];
                if (vstring == null || vstring == System.DBNull.Value)
                    return string.Empty;
                return (string)vstring;
            }
            set
            {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Explicit one-argument import for ISupportsSaxda callers. It calls BaseNode's overload
        /// rather than the two-argument override above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Holds only the query host it is given; apart from the constructor and Instance, nothing in
    /// this class uses StandingData.
    /// </summary>
    [CeliumGeneratedAttribute()]
    public class UserAreaRolesTypeServices
    {
        
        private ZenriNex.IQueryEngineHost host;

        /// <summary>
        /// Creates a fresh instance from the application's host on each call; no instance is
        /// cached.
        /// </summary>
        public static UserAreaRolesTypeServices Instance(AppObjects app)
        {
            return new UserAreaRolesTypeServices(app.Host);
        }
        
        public UserAreaRolesTypeServices(ZenriNex.IQueryEngineHost host)
        {
            this.host = host;
        }
    }
}
