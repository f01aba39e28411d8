/*
 * Wraps an XmlInfoSet, keyed by field name, as a typed record for one route entry. Getters turn
 * missing or DBNull values into defaults. Setters write through to storage and then record the
 * field name in a Hashtable kept inside that same storage, which GetChanges uses to build a
 * partial copy. Data comes in through the constructors or ImportData, which either copies the
 * source or adopts it outright and notes which fields had data, for IsPresent. The nested types
 * supply field-name tokens, a query field list builder and text predicate helpers, and the schema
 * is looked up through a host by the namespace string of the XmlType attribute.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using ZenriNex;

    /// <summary>
    /// <para>
    /// Holds route information per field.
    /// </para>
    /// Schema Element
    /// ElementName : FieldDefinitionFTRoute
    /// Target NameSpace: 0e5f68ed-5918-45af-b887-cbbc5b9aad27
    /// </summary>
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFTRoute")]
    [CeliumGenerated()]
    public class FieldDefinitionFTRoute : BaseNode, IProvidesSchema, ISupportsSaxda, BribeNia.DbFramework.Schema.Interfaces.IFieldDefinitionFTRoute {

        #region Constants

        /// <summary>
        /// Key under which ChangedField keeps its Hashtable of changed field names inside storage,
        /// next to the ordinary field values. GetChanges reads this key, and ImportData passes it
        /// to XmlInfoSet.ImportData in the copy branch. Because it shares the key space with field
        /// names, no schema field can use this name; the change status uses a separate literal key,
        /// "___ChangeStatus".
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        #endregion

        #region Data members

        /// <summary>
        /// Set to true only on the record that GetChanges returns. Every constructor leaves it
        /// false, and nothing in this class reads it, so whatever it means is decided by callers.
        /// </summary>
        public bool ChangesOnly;
        /// <summary>
        /// Assigned only by the IApplicationRepository constructor, from app.Host, and used there
        /// to find the schema; the other constructors leave it null.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Names of fields that had non-null child data during ImportData, each mapped to true, and
        /// read by IsPresent. Property setters never add to it and nothing here clears it, so the
        /// names from repeated imports accumulate.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        #endregion

        #region Type constructors

        /// <summary>
        /// Builds an empty record bound to the schema the host finds under the XmlType namespace
        /// string, with the element name fixed to FieldDefinitionFTRoute. The new XmlInfoSet has to
        /// exist before Schema and SchemaElementName are assigned, because both properties write
        /// through to storage.
        /// </summary>
        public FieldDefinitionFTRoute(IApplicationRepository app) {
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            // The schema comes from the host's lookup, so a namespace the host doesn't know leaves
            // Schema as whatever FindSchema returns for a miss.
            this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "FieldDefinitionFTRoute";
            this.App = app;
        }

        /// <summary>
        /// Creates an empty record for a schema and complex type that are already resolved, taking
        /// the element name from ctype.Name; host and App stay unset. GetChanges uses this
        /// constructor so that its result describes the same element as the record it came from.
        /// </summary>
        public FieldDefinitionFTRoute(Schema schema, Schema.ComplexType ctype) {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Assigns nothing itself. Unlike the other constructors it creates no XmlInfoSet and sets
        /// no schema, so its state is whatever BaseNode provides until ImportData or something else
        /// fills it.
        /// </summary>
        public FieldDefinitionFTRoute() {
        }

        /// <summary>
        /// Delegates with copy set to true, so the record gets its own copy of the source's data
        /// instead of sharing the source object.
        /// </summary>
        public FieldDefinitionFTRoute(IDataSource source) : this(source, true) {
        }

        /// <summary>
        /// Creates a placeholder XmlInfoSet first so that ImportData can read this.Schema through
        /// storage while it builds its copy; after the import, the schema and element name are
        /// taken from the source. The source must implement IProvidesSchema and IDataSourceNode,
        /// and with copy false must also be an XmlInfoSet, or a cast throws InvalidCastException.
        /// With copy false, the last two assignments write into the adopted source object itself.
        /// </summary>
        public FieldDefinitionFTRoute(IDataSource source, bool copy) {
            this.storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }

        #endregion

        #region Merge API

        /// <summary>
        /// Returns a new record, flagged ChangesOnly, that holds only the fields named in the
        /// changed-field table. Example: after Title and then RouteName are set on a loaded record,
        /// the result's storage has only Title and RouteName with their current values, and every
        /// other getter on it returns its default, such as an empty string, false or 0.
        /// </summary>
        public FieldDefinitionFTRoute GetChanges() {

            FieldDefinitionFTRoute rtn = new FieldDefinitionFTRoute(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            rtn.ChangesOnly = true;

            // A record whose status is NotChanged returns the empty result at once, without
            // looking at any changed-field table.
            if (this.ChangeStatus == ZenriNex.ChangeStatus.NotChanged) {
                return rtn;
            }

            // If the status says Changed but no table exists, for instance because ChangeStatus
            // was set directly rather than through ChangedField, the result comes back empty. The
            // table is never cleared here, so repeated calls keep returning every field changed
            // since the table was created.
            if (this.storage.Contains(ChangedFieldsID)) {
                Hashtable h = (Hashtable)this.storage[ChangedFieldsID];
                foreach (string field in h.Keys) {
                    // Copies whatever storage holds for each recorded name. The status marker is
                    // not among these keys, so this loop does not carry the ChangeStatus over to
                    // the result.
                    rtn.storage[field] = this.storage[field];
                }
                return rtn;
            }

            return rtn;

        }

        /// <summary>
        /// Stored in storage under its own key, so it travels with the storage object when
        /// ImportData adopts or copies data. A missing entry reads as NotChanged; a present entry
        /// is cast straight to the enum, so it must hold a boxed ChangeStatus.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
                get {
                    if (!this.storage.Contains("___ChangeStatus")) {
                        return ZenriNex.ChangeStatus.NotChanged;
                    }
                    return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"];
                }
                set {
                    this.storage["___ChangeStatus"] = value;
                }
        }

        #endregion

        #region ISupportsSaxda Members

        /// <summary>
        /// Explicit interface implementation that forwards to BaseNode's ExportData. The
        /// sequence-valued setters below call this same interface method on their values to get a
        /// data source they can store.
        /// </summary>
        IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        #endregion

        #region Custom members (external to schema)
        /// <summary>
        /// Turns the typed token into its field name through BaseField's implicit string operator,
        /// so Fields.Title and "Title" give the same answer.
        /// </summary>
        public bool IsPresent(FieldDefinitionFTRoute.BaseField field) {
            return this.IsPresent((string)field);
        }
        /// <summary>
        /// True only for fields that had non-null child data in an ImportData call. A field
        /// assigned through a setter but never imported reports false, and a record built empty
        /// reports false for every name.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Static lookup that needs no instance; it resolves the complex type through the host with
        /// the same namespace string and element name as the first constructor.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFTRoute");
        }

        /// <summary>
        /// Same lookup as GetCType followed by FindField, so a field name the schema doesn't define
        /// gives whatever FindField returns for a miss.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFTRoute").FindField(fieldName);
        }

        #endregion

        #region BaseNode overrides

        /// <summary>
        /// Accepts only an IDataSourceNode and throws InvalidCastException otherwise, before
        /// storage is touched. With copyData true, a new XmlInfoSet gets this record's schema and
        /// element name and is filled from the source, with the changed-field key passed along.
        /// With false, the source object itself becomes storage, so later reads and writes go
        /// straight to it. In both cases the source must also implement IProvidesSchema for the
        /// field scan.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if (!(data is IDataSourceNode))
                throw new InvalidCastException();

            if (copyData) {
                XmlInfoSet storage = new XmlInfoSet();
                // Schema and SchemaElementName are read from the current storage before it is
                // replaced. The constructor that takes a source creates a placeholder storage
                // first so that these reads have an object behind them.
                storage.Schema = Schema;
                storage.SchemaElementName = this.SchemaElementName;
                storage.ImportData(data as IDataSourceNode, FieldDefinitionFTRoute.ChangedFieldsID);
                this.storage = storage;
            } else {
                // This cast requires the node to be an XmlInfoSet; any other IDataSourceNode
                // throws InvalidCastException here.
                this.storage = (XmlInfoSet)data;
            }

            // Walks the field definitions of the source's own element, not this record's, and
            // flags each field whose child data is non-null. Fields with null data are left
            // unflagged rather than removed, so flags from an earlier import survive.
            foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
                if (data.GetChildData(field.Name) != null) {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        /// <summary>
        /// Delegates to storage, so when ImportData replaces storage, the schema this record
        /// reports changes with it.
        /// </summary>
        public override Schema Schema {
            get {
                return this.storage.Schema;
            }
            set {
                this.storage.Schema = value;
            }
        }

        /// <summary>
        /// Like Schema, kept on the storage object; in the non-copy ImportData path it is whatever
        /// the adopted source carries.
        /// </summary>
        public override string SchemaElementName {
            get {
                return this.storage.SchemaElementName;
            }
            set {
                this.storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Every property setter calls this after writing its value. It sets the status to Changed
        /// and adds the name to the Hashtable under the changed-field key, creating the table on
        /// first use. Repeated names collapse into one key: setting Title twice leaves a single
        /// Title entry, and GetChanges copies it once.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Changed;

            // Both null and DBNull.Value count as missing, the same pair the property getters
            // treat as absent.
            if (this.storage[FieldDefinitionFTRoute.ChangedFieldsID] == DBNull.Value || this.storage[FieldDefinitionFTRoute.ChangedFieldsID] == null) {
                this.storage[FieldDefinitionFTRoute.ChangedFieldsID] = new Hashtable();
            }
            Hashtable h = (Hashtable)this.storage[FieldDefinitionFTRoute.ChangedFieldsID];
            h[fieldName] = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new services object for app.Host on every call; nothing from this record is
        /// passed in, neither its storage nor its change state.
        /// </summary>
        public FieldDefinitionFTRouteTypeServices Services(IApplicationRepository app) {
            FieldDefinitionFTRouteTypeServices obj = new FieldDefinitionFTRouteTypeServices(app.Host);
            return obj;
        }

        #endregion

        [CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            /// <summary>
            /// Appends one field reference by copying the current Fields array into a list, adding
            /// the new reference and storing a fresh array; a null Fields starts from an empty
            /// list. Example: with two entries already present, a call with Fields.Title and an
            /// aggregate type yields a new three-element array ending in a Title reference.
            /// Duplicates are not checked, so adding the same field again gives a second entry.
            /// </summary>
            public void AddField(FieldDefinitionFTRoute.BaseField field, ZenriNex.AggregateType aggType) {
                System.Collections.Generic.List<FieldReference> list = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
                FieldReference fr = new FieldReference((string)field);
                fr.AggregateType = aggType;
                list.Add(fr);
                this.Fields = list.ToArray();
            }
        }

        /// <summary>
        /// Carries one field name string. The implicit conversion to string is how tokens reach
        /// IsPresent, AddField and other APIs that take strings. Converting a null BaseField throws
        /// NullReferenceException, because the operator reads bf.field directly.
        /// </summary>
        [CeliumGenerated()]
        public class BaseField {
            string field;
            public BaseField(string field) {
                this.field = field;
            }
            public static implicit operator string(FieldDefinitionFTRoute.BaseField bf) {
                return bf.field;
            }
        }

        /// <summary>
        /// contains DbfSupport.FieldFTRoute.RouteName field
        /// </summary>
        [CeliumGenerated()]
        public class RouteNameField : BaseField {
            /// <summary>
            /// This and the sibling token classes below add nothing beyond a constructor. Their
            /// distinct types only let a call site be typed by field, while the name itself is kept
            /// in BaseField.
            /// </summary>
            public RouteNameField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.FTRouteAction field
        /// </summary>
        [CeliumGenerated()]
        public class ActionField : BaseField {
            public ActionField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.FTRouteWhen field
        /// </summary>
        [CeliumGenerated()]
        public class WhenField : BaseField {
            public WhenField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.FTRouteApprovalBy field
        /// </summary>
        [CeliumGenerated()]
        public class ApprovalByField : BaseField {
            public ApprovalByField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.User field
        /// </summary>
        [CeliumGenerated()]
        public class UserField : BaseField {
            public UserField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.Title field
        /// </summary>
        [CeliumGenerated()]
        public class TitleField : BaseField {
            public TitleField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.Group field
        /// </summary>
        [CeliumGenerated()]
        public class GroupField : BaseField {
            public GroupField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.CustomUserGroup field
        /// </summary>
        [CeliumGenerated()]
        public class CustomUserGroupField : BaseField {
            public CustomUserGroupField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.Conditions field
        /// </summary>
        [CeliumGenerated()]
        public class ConditionsField : BaseField {
            public ConditionsField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.ApproverFields field
        /// </summary>
        [CeliumGenerated()]
        public class ApproverFieldsField : BaseField {
            public ApproverFieldsField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.Scripts field
        /// </summary>
        [CeliumGenerated()]
        public class ScriptsField : BaseField {
            public ScriptsField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.Message field
        /// </summary>
        [CeliumGenerated()]
        public class MessageField : BaseField {
            public MessageField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.Label field
        /// </summary>
        [CeliumGenerated()]
        public class LabelField : BaseField {
            public LabelField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.TimeoutDays field
        /// </summary>
        [CeliumGenerated()]
        public class TimeoutDaysField : BaseField {
            public TimeoutDaysField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.TimeoutAssumedOutcome field
        /// </summary>
        [CeliumGenerated()]
        public class TimeoutAssumedOutcomeField : BaseField {
            public TimeoutAssumedOutcomeField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.SMSVerification field
        /// </summary>
        [CeliumGenerated()]
        public class SMSVerificationField : BaseField {
            public SMSVerificationField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.EmailVerification field
        /// </summary>
        [CeliumGenerated()]
        public class EmailVerificationField : BaseField {
            public EmailVerificationField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.AlternativeEmail field
        /// </summary>
        [CeliumGenerated()]
        public class AlternativeEmailField : BaseField {
            public AlternativeEmailField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.ForwardGroup field
        /// </summary>
        [CeliumGenerated()]
        public class ForwardGroupField : BaseField {
            public ForwardGroupField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.List field
        /// </summary>
        [CeliumGenerated()]
        public class ListField : BaseField {
            public ListField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.RequireDigitalSignature field
        /// </summary>
        [CeliumGenerated()]
        public class RequireDigitalSignatureField : BaseField {
            public RequireDigitalSignatureField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains DbfSupport.FieldFTRoute.RouteID field
        /// </summary>
        [CeliumGenerated()]
        public class RouteIDField : BaseField {
            public RouteIDField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains WelveVik.Design.FieldDTRouteSequence._Position field
        /// </summary>
        [CeliumGenerated()]
        public class _PositionField : BaseField {
            /// <summary>
            /// The underscore-prefixed tokens name the bookkeeping fields whose accessors come last
            /// in the property section; their strings match those storage keys exactly.
            /// </summary>
            public _PositionField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains WelveVik.Design.FieldDTRouteSequence._CreatedBy field
        /// </summary>
        [CeliumGenerated()]
        public class _CreatedByField : BaseField {
            public _CreatedByField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains WelveVik.Design.FieldDTRouteSequence._CreatedDate field
        /// </summary>
        [CeliumGenerated()]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains WelveVik.Design.FieldDTRouteSequence._ModifiedBy field
        /// </summary>
        [CeliumGenerated()]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains WelveVik.Design.FieldDTRouteSequence._ModifiedDate field
        /// </summary>
        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string a) : base(a) {
            }
        }
        /// <summary>
        /// contains ApplicationFramework.FieldID_Tad field
        /// </summary>
        [CeliumGenerated()]
        public class IDField : BaseField {
            /// <summary>
            /// Token for the ID field; its name string is the same storage key that the ID property
            /// reads and writes.
            /// </summary>
            public IDField(string a) : base(a) {
            }
        }

        /// <summary>
        /// Holds one clause as plain text in Text. The Pred helpers fill it in, and nothing here
        /// combines or checks clauses.
        /// </summary>
        [CeliumGenerated()]
        public class Predicate {
            public string Text;
        }

        /// <summary>
        /// Values to be used within predicates
        /// </summary>
        [CeliumGenerated()]
        public class Pred {
            /// <summary>
            /// Every helper follows one pattern: the field name, a space, an equals sign, then the
            /// value's ToString wrapped in q. Example: RouteName("North") gives the text RouteName
            /// ="North". A null string argument throws NullReferenceException at val.ToString().
            /// </summary>
            public static Predicate RouteName(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "RouteName =" + q + val.ToString() + q;
                return pred;
            }
            /// <summary>
            /// Takes the action as a string, not the enum that the Action property uses, so the
            /// caller must pass the text form that the property setter stores through ToString.
            /// When and ApprovalBy below work the same way.
            /// </summary>
            public static Predicate Action(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Action =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate When(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "When =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate ApprovalBy(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ApprovalBy =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate User(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "User =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate Title(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Title =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate Group(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Group =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate Message(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Message =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate Label(string val) {
                string q = "";
                Predicate pred = new Predicate();
                pred.Text = "Label =" + q + val.ToString() + q;
                return pred;
            }
            /// <summary>
            /// Numbers use an empty q, so they appear bare: TimeoutDays(2.5) gives TimeoutDays
            /// =2.5.
            /// </summary>
            public static Predicate TimeoutDays(double val) {
                string q = "";
                Predicate pred = new Predicate();
                pred.Text = "TimeoutDays =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate TimeoutAssumedOutcome(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "TimeoutAssumedOutcome =" + q + val.ToString() + q;
                return pred;
            }
            /// <summary>
            /// Booleans are also bare and use bool.ToString's capitalised form, so
            /// SMSVerification(true) gives SMSVerification =True.
            /// </summary>
            public static Predicate SMSVerification(bool val) {
                string q = "";
                Predicate pred = new Predicate();
                pred.Text = "SMSVerification =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate EmailVerification(bool val) {
                string q = "";
                Predicate pred = new Predicate();
                pred.Text = "EmailVerification =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate AlternativeEmail(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "AlternativeEmail =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate ForwardGroup(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ForwardGroup =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate List(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "List =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate RequireDigitalSignature(bool val) {
                string q = "";
                Predicate pred = new Predicate();
                pred.Text = "RequireDigitalSignature =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate RouteID(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "RouteID =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate _Position(double val) {
                string q = "";
                Predicate pred = new Predicate();
                pred.Text = "_Position =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate _CreatedBy(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedBy =" + q + val.ToString() + q;
                return pred;
            }
            /// <summary>
            /// Dates are quoted and written with DateTime.ToString's default format for the current
            /// culture.
            /// </summary>
            public static Predicate _CreatedDate(DateTime val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedDate =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate _ModifiedBy(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedBy =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate _ModifiedDate(DateTime val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedDate =" + q + val.ToString() + q;
                return pred;
            }
            /// <summary>
            /// Pred has no helper for the four sequence-valued fields CustomUserGroup, Conditions,
            /// ApproverFields and Scripts; those fields have only tokens in Fields.
            /// </summary>
            public static Predicate ID(string val) {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ID =" + q + val.ToString() + q;
                return pred;
            }
        }

        /// <summary>
        /// Holds references to fields within this type
        /// </summary>
        [CeliumGenerated()]
        public class Fields {
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.RouteName field
            /// </summary>
            public static RouteNameField RouteName = new RouteNameField("RouteName");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.FTRouteAction field
            /// </summary>
            public static ActionField Action = new ActionField("Action");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.FTRouteWhen field
            /// </summary>
            public static WhenField When = new WhenField("When");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.FTRouteApprovalBy field
            /// </summary>
            public static ApprovalByField ApprovalBy = new ApprovalByField("ApprovalBy");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.User field
            /// </summary>
            public static UserField User = new UserField("User");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.Title field
            /// </summary>
            public static TitleField Title = new TitleField("Title");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.Group field
            /// </summary>
            public static GroupField Group = new GroupField("Group");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.CustomUserGroup field
            /// </summary>
            public static CustomUserGroupField CustomUserGroup = new CustomUserGroupField("CustomUserGroup");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.Conditions field
            /// </summary>
            public static ConditionsField Conditions = new ConditionsField("Conditions");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.ApproverFields field
            /// </summary>
            public static ApproverFieldsField ApproverFields = new ApproverFieldsField("ApproverFields");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.Scripts field
            /// </summary>
            public static ScriptsField Scripts = new ScriptsField("Scripts");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.Message field
            /// </summary>
            public static MessageField Message = new MessageField("Message");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.Label field
            /// </summary>
            public static LabelField Label = new LabelField("Label");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.TimeoutDays field
            /// </summary>
            public static TimeoutDaysField TimeoutDays = new TimeoutDaysField("TimeoutDays");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.TimeoutAssumedOutcome field
            /// </summary>
            public static TimeoutAssumedOutcomeField TimeoutAssumedOutcome = new TimeoutAssumedOutcomeField("TimeoutAssumedOutcome");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.SMSVerification field
            /// </summary>
            public static SMSVerificationField SMSVerification = new SMSVerificationField("SMSVerification");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.EmailVerification field
            /// </summary>
            public static EmailVerificationField EmailVerification = new EmailVerificationField("EmailVerification");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.AlternativeEmail field
            /// </summary>
            public static AlternativeEmailField AlternativeEmail = new AlternativeEmailField("AlternativeEmail");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.ForwardGroup field
            /// </summary>
            public static ForwardGroupField ForwardGroup = new ForwardGroupField("ForwardGroup");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.List field
            /// </summary>
            public static ListField List = new ListField("List");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.RequireDigitalSignature field
            /// </summary>
            public static RequireDigitalSignatureField RequireDigitalSignature = new RequireDigitalSignatureField("RequireDigitalSignature");
            /// <summary>
            /// contains DbfSupport.FieldFTRoute.RouteID field
            /// </summary>
            public static RouteIDField RouteID = new RouteIDField("RouteID");
            /// <summary>
            /// contains WelveVik.Design.FieldDTRouteSequence._Position field
            /// </summary>
            public static _PositionField _Position = new _PositionField("_Position");
            /// <summary>
            /// contains WelveVik.Design.FieldDTRouteSequence._CreatedBy field
            /// </summary>
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            /// <summary>
            /// contains WelveVik.Design.FieldDTRouteSequence._CreatedDate field
            /// </summary>
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            /// <summary>
            /// contains WelveVik.Design.FieldDTRouteSequence._ModifiedBy field
            /// </summary>
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            /// <summary>
            /// contains WelveVik.Design.FieldDTRouteSequence._ModifiedDate field
            /// </summary>
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            /// <summary>
            /// contains ApplicationFramework.FieldID_Tad field
            /// </summary>
            public static IDField ID = new IDField("ID");
        }

        #region Property accessors

        /// <summary>
        /// All string properties follow one pattern: a missing or DBNull value reads as an empty
        /// string, and the setter writes the value and then calls ChangedField. Assigning null
        /// stores null, which reads back as an empty string but still marks the field as changed.
        /// </summary>
        public string RouteName {
            get {
                Object val = this.storage["RouteName"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["RouteName"] = value;
                this.ChangedField("RouteName");
            }
        }

        /// <summary>
        /// Stored as the value's ToString text and parsed back on each read. Only a missing value
        /// falls back to SendForApproval; any other stored text goes through Parse.
        /// </summary>
        public FieldDefinitionFTRouteAction_DD Action {
            get {
                Object val = this.storage["Action"];
                if (val == null || val == DBNull.Value) return FieldDefinitionFTRouteAction_DD.SendForApproval;
                return (FieldDefinitionFTRouteAction_DD)FieldDefinitionFTRouteAction_DD.Parse(typeof(FieldDefinitionFTRouteAction_DD), val.ToString());
            }
            set {
                this.storage["Action"] = value.ToString();
                this.ChangedField("Action");
            }
        }

        /// <summary>
        /// Same text round trip as Action; a missing value reads as AfterPrevious.
        /// </summary>
        public FieldDefinitionFTRouteWhen_DD When {
            get {
                Object val = this.storage["When"];
                if (val == null || val == DBNull.Value) return FieldDefinitionFTRouteWhen_DD.AfterPrevious;
                return (FieldDefinitionFTRouteWhen_DD)FieldDefinitionFTRouteWhen_DD.Parse(typeof(FieldDefinitionFTRouteWhen_DD), val.ToString());
            }
            set {
                this.storage["When"] = value.ToString();
                this.ChangedField("When");
            }
        }

        /// <summary>
        /// Same text round trip again; a missing value reads as User.
        /// </summary>
        public FieldDefinitionFTRouteApprovalBy_DD ApprovalBy {
            get {
                Object val = this.storage["ApprovalBy"];
                if (val == null || val == DBNull.Value) return FieldDefinitionFTRouteApprovalBy_DD.User;
                return (FieldDefinitionFTRouteApprovalBy_DD)FieldDefinitionFTRouteApprovalBy_DD.Parse(typeof(FieldDefinitionFTRouteApprovalBy_DD), val.ToString());
            }
            set {
                this.storage["ApprovalBy"] = value.ToString();
                this.ChangedField("ApprovalBy");
            }
        }

        public string User {
            get {
                Object val = this.storage["User"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["User"] = value;
                this.ChangedField("User");
            }
        }

        public string Title {
            get {
                Object val = this.storage["Title"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["Title"] = value;
                this.ChangedField("Title");
            }
        }

        public string Group {
            get {
                Object val = this.storage["Group"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["Group"] = value;
                this.ChangedField("Group");
            }
        }

        /// <summary>
        /// Sequence-valued fields are stored as the data source the value exports. Each read wraps
        /// the stored source in a new sequence object with copy false, so two reads return
        /// different wrapper objects. A missing value reads as null, and assigning null stores
        /// null.
        /// </summary>
        public FieldDefinitionFTRouteCustomUserGroupSequence CustomUserGroup {
            get {
                Object val = this.storage["CustomUserGroup"];
                if (val == null || val == DBNull.Value) return null;
                return new FieldDefinitionFTRouteCustomUserGroupSequence(val as IDataSource, false);
            }
            set {
                // The value must implement ISupportsSaxda for this cast. Its ExportData result is
                // the object the getter wraps again on later reads.
                this.storage["CustomUserGroup"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                this.ChangedField("CustomUserGroup");
            }
        }

        public FieldDefinitionFTRouteConditionsSequence Conditions {
            get {
                Object val = this.storage["Conditions"];
                if (val == null || val == DBNull.Value) return null;
                return new FieldDefinitionFTRouteConditionsSequence(val as IDataSource, false);
            }
            set {
                this.storage["Conditions"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                this.ChangedField("Conditions");
            }
        }

        /// <summary>
        /// Same storage and wrapping as CustomUserGroup, except that it wraps with
        /// FieldDefinitionSequence instead of a route-specific sequence type.
        /// </summary>
        public FieldDefinitionSequence ApproverFields {
            get {
                Object val = this.storage["ApproverFields"];
                if (val == null || val == DBNull.Value) return null;
                return new FieldDefinitionSequence(val as IDataSource, false);
            }
            set {
                this.storage["ApproverFields"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                this.ChangedField("ApproverFields");
            }
        }

        public FieldDefinitionFTRouteScriptsSequence Scripts {
            get {
                Object val = this.storage["Scripts"];
                if (val == null || val == DBNull.Value) return null;
                return new FieldDefinitionFTRouteScriptsSequence(val as IDataSource, false);
            }
            set {
                this.storage["Scripts"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                this.ChangedField("Scripts");
            }
        }

        public string Message {
            get {
                Object val = this.storage["Message"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["Message"] = value;
                this.ChangedField("Message");
            }
        }

        public string Label {
            get {
                Object val = this.storage["Label"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["Label"] = value;
                this.ChangedField("Label");
            }
        }

        /// <summary>
        /// Unboxed directly as double, so the stored object must be a boxed double; a boxed int or
        /// a string there throws InvalidCastException. A missing value reads as 0, the same as an
        /// explicit zero; IsPresent can tell the two apart only for imported data.
        /// </summary>
        public double TimeoutDays {
            get {
                Object val = this.storage["TimeoutDays"];
                if (val == null || val == DBNull.Value) return 0;
                return (double)val;
            }
            set {
                this.storage["TimeoutDays"] = value;
                this.ChangedField("TimeoutDays");
            }
        }

        /// <summary>
        /// A missing value reads as Approve; any stored text goes through Parse, as for Action.
        /// </summary>
        public FieldDefinitionFTRouteTimeoutAssumedOutcome_DD TimeoutAssumedOutcome {
            get {
                Object val = this.storage["TimeoutAssumedOutcome"];
                if (val == null || val == DBNull.Value) return FieldDefinitionFTRouteTimeoutAssumedOutcome_DD.Approve;
                return (FieldDefinitionFTRouteTimeoutAssumedOutcome_DD)FieldDefinitionFTRouteTimeoutAssumedOutcome_DD.Parse(typeof(FieldDefinitionFTRouteTimeoutAssumedOutcome_DD), val.ToString());
            }
            set {
                this.storage["TimeoutAssumedOutcome"] = value.ToString();
                this.ChangedField("TimeoutAssumedOutcome");
            }
        }

        /// <summary>
        /// Booleans unbox directly, so the stored object must be a boxed bool, and a missing value
        /// reads as false. EmailVerification and RequireDigitalSignature follow the same rules.
        /// </summary>
        public bool SMSVerification {
            get {
                Object val = this.storage["SMSVerification"];
                if (val == null || val == DBNull.Value) return false;
                return (bool)val;
            }
            set {
                this.storage["SMSVerification"] = value;
                this.ChangedField("SMSVerification");
            }
        }

        public bool EmailVerification {
            get {
                Object val = this.storage["EmailVerification"];
                if (val == null || val == DBNull.Value) return false;
                return (bool)val;
            }
            set {
                this.storage["EmailVerification"] = value;
                this.ChangedField("EmailVerification");
            }
        }

        public string AlternativeEmail {
            get {
                Object val = this.storage["AlternativeEmail"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["AlternativeEmail"] = value;
                this.ChangedField("AlternativeEmail");
            }
        }

        public string ForwardGroup {
            get {
                Object val = this.storage["ForwardGroup"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["ForwardGroup"] = value;
                this.ChangedField("ForwardGroup");
            }
        }

        public string List {
            get {
                Object val = this.storage["List"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["List"] = value;
                this.ChangedField("List");
            }
        }

        public bool RequireDigitalSignature {
            get {
                Object val = this.storage["RequireDigitalSignature"];
                if (val == null || val == DBNull.Value) return false;
                return (bool)val;
            }
            set {
                this.storage["RequireDigitalSignature"] = value;
                this.ChangedField("RequireDigitalSignature");
            }
        }

        public string RouteID {
            get {
                Object val = this.storage["RouteID"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["RouteID"] = value;
                this.ChangedField("RouteID");
            }
        }

        /// <summary>
        /// Follows the TimeoutDays rules: unboxed as double, and a missing value reads as 0.
        /// </summary>
        public double _Position {
            get {
                Object val = this.storage["_Position"];
                if (val == null || val == DBNull.Value) return 0;
                return (double)val;
            }
            set {
                this.storage["_Position"] = value;
                this.ChangedField("_Position");
            }
        }

        public string _CreatedBy {
            get {
                Object val = this.storage["_CreatedBy"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }

        /// <summary>
        /// A missing value reads as Utility.NullDate, so to detect absence, compare against that
        /// value. The stored object must be a boxed DateTime.
        /// </summary>
        public DateTime _CreatedDate {
            get {
                Object val = this.storage["_CreatedDate"];
                if (val == null || val == DBNull.Value) return Utility.NullDate;
                return (DateTime)val;
            }
            set {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }

        public string _ModifiedBy {
            get {
                Object val = this.storage["_ModifiedBy"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }

        /// <summary>
        /// Same rules as _CreatedDate, with Utility.NullDate standing for a missing value.
        /// </summary>
        public DateTime _ModifiedDate {
            get {
                Object val = this.storage["_ModifiedDate"];
                if (val == null || val == DBNull.Value) return Utility.NullDate;
                return (DateTime)val;
            }
            set {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }

        /// <summary>
        /// Read and written under the same name as the ID token and the Pred.ID helper.
        /// </summary>
        public string ID {
            get {
                Object val = this.storage["ID"];
                if (val == null || val == DBNull.Value) return "";
                return (string)val;
            }
            set {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }

        #endregion
        /// <summary>
        /// Explicit interface form of import that forwards to BaseNode's single-argument
        /// ImportData; which copy mode and field flagging apply is decided there.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }
    }
}
