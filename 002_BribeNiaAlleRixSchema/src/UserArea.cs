/*
 * Represents one UserArea record whose field values live in an XmlInfoSet keyed by field name,
 * read through typed properties that substitute defaults for missing values. Every property setter
 * writes the value and then calls ChangedField, which marks the record Updated and records the
 * field name in a hashtable kept inside the same XmlInfoSet. GetChanges later copies only those
 * recorded fields into a new record. ImportData either copies or adopts an incoming node and notes
 * which schema fields it carried, which IsPresent reports. The nested Fields, Pred and
 * QueryRequest classes supply field names, equality predicate text and aggregate field lists for
 * queries.
 */
namespace BribeNia.AlleRix.Schema {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using ZenriNex;
    using static ZenriNex.QuerySource;
    using static ZenriNex.Schema;
    
    
    /// <summary>
    ///Represents the stored object of schema-type UserArea.
    ///</summary>
    [CeliumGenerated()]
    [XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="UserArea")]
    public class UserArea : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IUserArea {
        
        /// <summary>
        /// Assigned only by the IApplicationRepository constructor; null for records built any
        /// other way.
        /// </summary>
        private IQueryEngineHost host = null;
        
        /// <summary>
        /// Storage key under which the changed-field hashtable sits alongside the field values; it
        /// is also passed to XmlInfoSet.ImportData when copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Set to true on records produced by GetChanges.
        /// </summary>
        public bool ChangesOnly = false;
        
        /// <summary>
        /// Field names recorded by ImportData when the incoming data held a value for them;
        /// property setters do not add to it, and imports only add, never clear.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        
        [CeliumGenerated()]
        public class QueryRequest : QueryRequestDetails {
            
            /// <summary>
            /// Rebuilds Fields each call: copies the current array into a list, or starts empty
            /// when Fields is null, appends one reference carrying the aggregate, and writes back a
            /// new array. Two existing entries become three.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType) {
                System.Collections.Generic.List<FieldReference> collection = (this.Fields == null) ? 
                    new System.Collections.Generic.List<FieldReference>() : 
                    new System.Collections.Generic.List<FieldReference>(this.Fields);
                FieldReference item = new FieldReference(field);
                item.AggregateType = aggType;
                collection.Add(item);
                this.Fields = collection.ToArray();
            }
        }
        
        [CeliumGenerated()]
        public class BaseField {
            
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            public static implicit operator string(BaseField bf) {
                return bf.field;
            }
        }
        
        /// <summary>
        /// Each subclass only passes its name to BaseField, giving Fields one distinctly typed
        /// instance per field.
        /// </summary>
        [CeliumGenerated()]
        public class FirstNameField : BaseField {
            
            public FirstNameField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class LastNameField : BaseField {
            
            public LastNameField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class FullNameField : BaseField {
            
            public FullNameField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class UserIDField : BaseField {
            
            public UserIDField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class PasswordField : BaseField {
            
            public PasswordField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class EMailField : BaseField {
            
            public EMailField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class RolesField : BaseField {
            
            public RolesField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class BookmarksField : BaseField {
            
            public BookmarksField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField {
            
            public _ModifiedDateField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class _ModifiedByField : BaseField {
            
            public _ModifiedByField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class _CreatedDateField : BaseField {
            
            public _CreatedDateField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class _CreatedByField : BaseField {
            
            public _CreatedByField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class IDField : BaseField {
            
            public IDField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated()]
        public class Predicate {
            
            /// <summary>
            /// Predicate text built by the Pred methods.
            /// </summary>
            public string Text;
        }
        
        [CeliumGenerated()]
        public class Pred {
            
            /// <summary>
            /// Every Pred method yields the field name, " =", then the value in double quotes, with
            /// no space after the equals sign; FirstName("Ann") gives the text FirstName ="Ann". A
            /// null string value throws NullReferenceException at ToString.
            /// </summary>
            public static Predicate FirstName(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "FirstName =" + quote + val.ToString() + quote;
                return p;
            }
            
            public static Predicate LastName(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "LastName =" + quote + val.ToString() + quote;
                return p;
            }
            
            public static Predicate FullName(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "FullName =" + quote + val.ToString() + quote;
                return p;
            }
            
            public static Predicate UserID(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "UserID =" + quote + val.ToString() + quote;
                return p;
            }
            
            public static Predicate Password(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "Password =" + quote + val.ToString() + quote;
                return p;
            }
            
            public static Predicate EMail(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "EMail =" + quote + val.ToString() + quote;
                return p;
            }
            
            /// <summary>
            /// The DateTime is formatted with ToString(), so its text follows the current culture.
            /// </summary>
            public static Predicate _ModifiedDate(DateTime val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
                return p;
            }
            
            public static Predicate _ModifiedBy(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
                return p;
            }
            
            public static Predicate _CreatedDate(DateTime val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
                return p;
            }
            
            public static Predicate _CreatedBy(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
                return p;
            }
            
            public static Predicate ID(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "ID =" + quote + val.ToString() + quote;
                return p;
            }
        }
        
        [CeliumGenerated()]
        public class Fields {
            
            /// <summary>
            /// Each name matches the storage key the corresponding property reads and writes.
            /// </summary>
            public static FirstNameField FirstName = new FirstNameField("FirstName");
            
            public static LastNameField LastName = new LastNameField("LastName");
            
            public static FullNameField FullName = new FullNameField("FullName");
            
            public static UserIDField UserID = new UserIDField("UserID");
            
            public static PasswordField Password = new PasswordField("Password");
            
            public static EMailField EMail = new EMailField("EMail");
            
            public static RolesField Roles = new RolesField("Roles");
            
            public static BookmarksField Bookmarks = new BookmarksField("Bookmarks");
            
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            
            public static IDField ID = new IDField("ID");
        }
        
        /// <summary>
        /// Storage is created before Schema and SchemaElementName are set because both setters
        /// write into it.
        /// </summary>
        public UserArea(IApplicationRepository app) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "UserArea";
            this.App = app;
        }
        
        /// <summary>
        /// Used by GetChanges to build an empty record bound to the same schema and element.
        /// </summary>
        public UserArea(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Assigns no storage itself.
        /// </summary>
        public UserArea() {
        }
        
        public UserArea(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// After the import, Schema and SchemaElementName are taken from the source, so the source
        /// must implement IProvidesSchema or the cast throws InvalidCastException.
        /// </summary>
        public UserArea(IDataSource source, bool copy) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Builds a new record holding only the fields named in the changed-field hashtable; an
        /// Unchanged record or one with no such hashtable yields an empty record. After setting
        /// FirstName and EMail, the result holds just those two values. The status key is not
        /// copied, so the result's own ChangeStatus reads Unchanged.
        /// </summary>
        public new UserArea GetChanges() {
            UserArea result = new UserArea(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            result.ChangesOnly = true;
            if ((ChangeStatus == ZenriNex.ChangeStatus.Unchanged)) {
                return result;
            }
            if (storage.Contains(ChangedFieldsID)) {
                Hashtable changedFields = ((Hashtable)(storage[ChangedFieldsID]));
                IEnumerator enumerator;
                enumerator = changedFields.Keys.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        string key;
                        key = ((string)(enumerator.Current));
                        // Values are copied as stored, so a sequence field such as Roles carries
                        // its exported data rather than a new copy made here.
                        result.storage[key] = storage[key];
                    }
                }
                finally {
                    IDisposable disposable;
                    disposable = (enumerator as IDisposable);
                    if ((disposable != null)) {
                        disposable.Dispose();
                    }
                }
                return result;
            }
            else {
                return result;
            }
        }
        
        /// <summary>
        /// Kept in storage under its own key, so it travels with the stored data; with no entry the
        /// record reports Unchanged. This hides the base member.
        /// </summary>
        public new ChangeStatus ChangeStatus {
            get {
                if ((storage.Contains("___ChangeStatus") == false)) {
                    return ZenriNex.ChangeStatus.Unchanged;
                }
                return ((ChangeStatus)(storage["___ChangeStatus"]));
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }
        
        ZenriNex.IDataSource ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        /// <summary>
        ///Returns true if a value has been set for the field, or has
        ///been set by default. If the return value is false, the field
        ///is not guaranteed to be present and a query must be run to 
        ///guarantee it.
        ///</summary>
        public bool IsPresent(BaseField field) {
            return this.IsPresent(((string)(field)));
        }
        
        /// <summary>
        ///Returns true if a value has been set for the field, or has
        ///been set by default. If the return value is false, the field
        ///is not guaranteed to be present and a query must be run to 
        ///guarantee it.
        ///</summary>
        public bool IsPresent(string fieldName) {
            // True only for names recorded by ImportData; a field assigned through a setter still
            // reports false here.
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        ///Returns a metadata object that describes the 'UserArea' data-type.
        ///</summary>
        public static ComplexType GetCType(AppObjects app) {
            // Looks the schema up through the host on every call.
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("UserArea");
        }
        
        /// <summary>
        ///Returns a metadata object that describes a field of the 'UserArea' data-type.
        ///</summary>
        public static ElementField GetFieldDef(AppObjects app, string fieldName) {
            // Resolves the schema and element on every call, then the named field within that
            // element.
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("UserArea").FindField(fieldName);
        }
        
        /// <summary>
        /// The data must be a node or InvalidCastException is thrown. With copyData true a new
        /// XmlInfoSet takes this record's current schema and element name before importing; with
        /// false the data itself, cast to XmlInfoSet, becomes storage and is shared with the
        /// caller. Afterwards every field of the data's own schema element that has non-null child
        /// data is recorded for IsPresent.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if ((data is IDataSourceNode) == false) {
                throw new InvalidCastException();
            }
            if (copyData) {
                XmlInfoSet copy;
                copy = new XmlInfoSet();
                copy.Schema = this.Schema;
                copy.SchemaElementName = this.SchemaElementName;
                copy.ImportData((data as IDataSourceNode), ChangedFieldsID);
                this.storage = copy;
            }
            else {
                this.storage = ((XmlInfoSet)(data));
            }
            IEnumerator enumerator;
            enumerator = ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values.GetEnumerator();
            try {
                while (enumerator.MoveNext()) {
                    ElementField field;
                    field = ((ElementField)(enumerator.Current));
                    if ((data.GetChildData(field.Name) != null)) {
                        this.initializedFields[field.Name] = true;
                    }
                }
            }
            finally {
                IDisposable disposable;
                disposable = (enumerator as IDisposable);
                if ((disposable != null)) {
                    disposable.Dispose();
                }
            }
        }
        
        public override Schema Schema {
            get {
                return this.storage.Schema;
            }
            set {
                this.storage.Schema = value;
            }
        }
        
        public override string SchemaElementName {
            get {
                return this.storage.SchemaElementName;
            }
            set {
                this.storage.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// Called by every setter with its own field name. The hashtable is created lazily when the
        /// key holds null or DBNull; setting the same field twice just sets the same key again, so
        /// each name appears once.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Updated;
            if (((storage[ChangedFieldsID] != System.DBNull.Value) 
                        && (storage[ChangedFieldsID] != null)) == false) {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable h;
            h = ((Hashtable)(storage[ChangedFieldsID]));
            h[fieldName] = true;
        }
        
        /// <summary>
        /// Returns a new services object on each call, bound to the application's host.
        /// </summary>
        public UserAreaTypeServices Services(IApplicationRepository app) {
            return new UserAreaTypeServices(app.Host);
        }
        
        /// <summary>
        /// A missing, null or DBNull value reads as an empty string, so an unset field and an empty
        /// one look the same. The setter stores the value as given, null included, and then records
        /// the change.
        /// </summary>
        public string FirstName {
            get {
                object val;
                val = storage["FirstName"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                storage["FirstName"] = value;
                this.ChangedField("FirstName");
            }
        }
        
        public string LastName {
            get {
                object val;
                val = storage["LastName"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                storage["LastName"] = value;
                this.ChangedField("LastName");
            }
        }
        
        public string FullName {
            get {
                object val;
                val = storage["FullName"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                storage["FullName"] = value;
                this.ChangedField("FullName");
            }
        }
        
        public string UserID {
            get {
                object val;
                val = storage["UserID"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                storage["UserID"] = value;
                this.ChangedField("UserID");
            }
        }
        
        public string Password {
            get {
                object val;
                val = storage["Password"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                storage["Password"] = value;
                this.ChangedField("Password");
            }
        }
        
        public string EMail {
            get {
                object val;
                val = storage["EMail"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                storage["EMail"] = value;
                this.ChangedField("EMail");
            }
        }
        
        /// <summary>
        /// Returns null when unset; otherwise wraps the stored data with copy set to false. The
        /// setter stores the sequence's exported data, or null to clear the field.
        /// </summary>
        public UserAreaRolesSequence Roles {
            get {
                object val;
                val = storage["Roles"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return null;
                }
                return new UserAreaRolesSequence((val as IDataSource), false);
            }
            set {
                storage["Roles"] = ((value == null) ? 
                    null : 
                    ((ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Roles");
            }
        }
        
        /// <summary>
        /// Same pattern as Roles: null when unset, a wrapper with copy set to false otherwise, and
        /// the setter stores exported data or null.
        /// </summary>
        public BookmarkSequence Bookmarks {
            get {
                object val;
                val = storage["Bookmarks"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return null;
                }
                return new BookmarkSequence((val as IDataSource), false);
            }
            set {
                storage["Bookmarks"] = ((value == null) ? 
                    null : 
                    ((ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Bookmarks");
            }
        }
        
        /// <summary>
        /// An unset value reads as Utility.NullDate rather than throwing on the DateTime cast.
        /// </summary>
        public DateTime _ModifiedDate {
            get {
                object val;
                val = storage["_ModifiedDate"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return Utility.NullDate;
                }
                return ((DateTime)(val));
            }
            set {
                storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        
        public string _ModifiedBy {
            get {
                object val;
                val = storage["_ModifiedBy"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        
        /// <summary>
        /// Same defaulting as _ModifiedDate.
        /// </summary>
        public DateTime _CreatedDate {
            get {
                object val;
                val = storage["_CreatedDate"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return Utility.NullDate;
                }
                return ((DateTime)(val));
            }
            set {
                storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        
        public string _CreatedBy {
            get {
                object val;
                val = storage["_CreatedBy"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        
        public string ID {
            get {
                object val;
                val = storage["ID"];
                if (((val != null) 
                            && (val != System.DBNull.Value)) == false) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        /// <summary>
        /// Forwards the interface's one-argument import to the base class.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }
    }
}
