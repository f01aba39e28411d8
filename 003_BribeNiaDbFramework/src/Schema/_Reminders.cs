/*
 * Represents one reminder record as a typed view over an XmlInfoSet. Its keys hold the field
 * values plus two bookkeeping entries: the change status and a table of changed field names. Each
 * property setter writes its value and calls ChangedField, which marks the record Changed and
 * notes the field; GetChanges later copies only the noted fields into a new record. ImportData
 * fills storage by copying or sharing and records which schema fields held data, which IsPresent
 * reports. Nested types supply field names, query fields and quoted equality predicate text for
 * filtering.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Collections;
    using System.Xml;
    using System.Xml.Serialization;
    using ZenriNex;
    using System.Xml.Schema;
    
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_Reminders")]
    [ZenriNex.CeliumGeneratedAttribute()]
    public class _Reminders : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.I_Reminders {
        
        /// <summary>
        /// Storage key of the Hashtable of changed field names. ChangedField fills it, GetChanges
        /// reads it, and copying imports pass it to XmlInfoSet.ImportData.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Set to true only on records that GetChanges builds; nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// Set only by the application constructor; nothing else in this class reads it.
        /// </summary>
        private IQueryEngineHost host;
        
        /// <summary>
        /// Names of fields that held data when ImportData ran. Setters never add to it and it is
        /// never cleared, so repeated imports accumulate names.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        
        /// <summary>
        /// Storage is created before Schema and SchemaElementName are assigned, since both
        /// properties delegate to it.
        /// </summary>
        public _Reminders(ZenriNex.IApplicationRepository app) {
            storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "_Reminders";
			this.App = app;
        }
        
        /// <summary>
        /// GetChanges uses this to build an empty record with the same schema and element
        /// definition.
        /// </summary>
        public _Reminders(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        public _Reminders() {
        }
        
        public _Reminders(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// ImportData runs first and may replace storage. The schema and element name are then read
        /// from the source and applied to whichever storage ended up in place. The source must
        /// implement IProvidesSchema, or the cast throws.
        /// </summary>
        public _Reminders(IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        /// <summary>
        /// Always returns a new record. With status None it is empty; otherwise it receives by name
        /// the value of each field listed in the changed-field table, and nothing else. Neither the
        /// table nor the status key is copied, so the result's ChangeStatus reads None. Example:
        /// after Title and Notes are set, the result holds only those two values.
        /// </summary>
        public _Reminders GetChanges() {
            _Reminders thisChangesOnly = new _Reminders(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            thisChangesOnly.ChangesOnly = true;
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.None)) {
                return thisChangesOnly;
            }
            if (storage.Contains(ChangedFieldsID)) {
                Hashtable changedFields = ((Hashtable)(storage[ChangedFieldsID]));
                foreach (string changedFieldID in changedFields.Keys) {
                    thisChangesOnly.storage[changedFieldID] = storage[changedFieldID];
                }
                return thisChangesOnly;
            }
            return thisChangesOnly;
        }
        
        /// <summary>
        /// A missing status key reads as None. Writing the status goes straight to storage and does
        /// not call ChangedField.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if ((storage.Contains("___ChangeStatus") == false)) {
                    return ChangeStatus.None;
                }
                return ((ChangeStatus)(storage["___ChangeStatus"]));
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }
        
        public bool IsPresent(BaseField field) {
            return this.IsPresent(((string)(field)));
        }
        
        /// <summary>
        /// True only for names that ImportData recorded; a field set through a property afterwards
        /// still reports false unless an import found it.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Both methods look up the schema by the same namespace key and the _Reminders element on
        /// every call; GetFieldDef then asks that element for one field by name.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("_Reminders");
        }
        
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("_Reminders").FindField(fieldName);
        }
        
        /// <summary>
        /// Only nodes are accepted; anything else throws InvalidCastException. Copying builds a
        /// fresh XmlInfoSet carrying this record's current schema and element name. Without
        /// copying, the data object itself becomes storage and is shared with the caller.
        /// Afterwards, every field of the source's element definition whose child data is non-null
        /// is recorded as initialized.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if (!((data is IDataSourceNode))) {
                throw new System.InvalidCastException();
            }
            if (copyData) {
                XmlInfoSet copyStorage = new XmlInfoSet();
                copyStorage.Schema = this.Schema;
                copyStorage.SchemaElementName = this.SchemaElementName;
                copyStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
                this.storage = copyStorage;
            }
            else {
                this.storage = ((XmlInfoSet)(data));
            }
            foreach (Schema.ElementField field in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                if ((data.GetChildData(field.Name) != null)) {
                    this.initializedFields[field.Name] = true;
                }
            }
        }
        
        /// <summary>
        /// Schema and SchemaElementName delegate to storage, so they need storage to exist and they
        /// change whenever ImportData replaces it.
        /// </summary>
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
        /// Called by every property setter after the value is written. The changed-field table is
        /// created lazily when its key holds null or DBNull. Because the table is keyed by name,
        /// setting the same field twice leaves one entry.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if (((storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (storage[ChangedFieldsID] == null))) {
                storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            Hashtable changedFields = ((Hashtable)(storage[ChangedFieldsID]));
            changedFields[fieldName] = true;
        }
        
        /// <summary>
        /// Builds a new services object from the host on each call; the record itself is not passed
        /// in.
        /// </summary>
        public _RemindersTypeServices Services(ZenriNex.IApplicationRepository app) {
         return new _RemindersTypeServices(app.Host);
            
        }
        
        /// <summary>
        /// Null or DBNull in storage reads as an empty string; the other string properties below
        /// follow the same pattern.
        /// </summary>
        public string Role {
            get {
                Object o = storage["Role"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(o));
            }
            // The value is written first and the field is then noted, so GetChanges picks up the
            // new value.
            set {
                storage["Role"] = value;
                this.ChangedField("Role");
            }
        }
        
        public string User {
            get {
                Object o = storage["User"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(o));
            }
            set {
                storage["User"] = value;
                this.ChangedField("User");
            }
        }
        
        /// <summary>
        /// A missing value reads as null. Otherwise the stored object is wrapped without copying,
        /// so when it is a sequence, edits through the returned wrapper act on the stored data. A
        /// new wrapper is built on each read.
        /// </summary>
        public _OrgUnitsSequence _OrgUnits {
            get {
                Object o = storage["_OrgUnits"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return null;
                }
                return new _OrgUnitsSequence((o as IDataSource), false);
            }
            // Stores the value's live inner sequence rather than a copy, or null, and notes the
            // field as changed either way.
            set {
                storage["_OrgUnits"] = ((value == null) ? null : ((ISupportsSaxda)(value)).ExportData());
                this.ChangedField("_OrgUnits");
            }
        }
        
        /// <summary>
        /// A missing or DBNull date reads as Radeo.Utilities.Utility.NullDate instead of failing
        /// the cast; _CreatedDate and _ModifiedDate do the same.
        /// </summary>
        public System.DateTime Date {
            get {
                Object o = storage["Date"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(o));
            }
            set {
                storage["Date"] = value;
                this.ChangedField("Date");
            }
        }
        
        public string Notes {
            get {
                Object o = storage["Notes"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(o));
            }
            set {
                storage["Notes"] = value;
                this.ChangedField("Notes");
            }
        }
        
        public string Stage {
            get {
                Object o = storage["Stage"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(o));
            }
            set {
                storage["Stage"] = value;
                this.ChangedField("Stage");
            }
        }
        
        public string Title {
            get {
                Object o = storage["Title"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(o));
            }
            set {
                storage["Title"] = value;
                this.ChangedField("Title");
            }
        }
        
        public string _CreatedBy {
            get {
                Object o = storage["_CreatedBy"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(o));
            }
            set {
                storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        
        public System.DateTime _CreatedDate {
            get {
                Object o = storage["_CreatedDate"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(o));
            }
            set {
                storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        
        public string _ModifiedBy {
            get {
                Object o = storage["_ModifiedBy"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(o));
            }
            set {
                storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        
        public System.DateTime _ModifiedDate {
            get {
                Object o = storage["_ModifiedDate"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(o));
            }
            set {
                storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        
        public string ID {
            get {
                Object o = storage["ID"];
                if (((o == null) 
                            || (o == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(o));
            }
            set {
                storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }
        
        [CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            
            /// <summary>
            /// Copies any existing Fields into a new list, appends the field with its aggregate
            /// type and writes back a new array, so successive calls keep their order. A null
            /// Fields starts an empty list.
            /// </summary>
            public void AddField(_Reminders.BaseField field, ZenriNex.AggregateType aggType) {
                System.Collections.Generic.List<FieldReference> l = ((this.Fields == null) 
                            ? (new System.Collections.Generic.List<FieldReference>()) : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields));
                FieldReference f = new FieldReference(((string)(field)));
                f.AggregateType = aggType;
                l.Add(f);
                this.Fields = l.ToArray();
            }
        }
        
        /// <summary>
        /// BaseType for _Reminders - all filterable fields are derived from this
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class BaseField {
            
            /// <summary>
            /// The schema field name this object stands for; Sort, Find and AddField obtain names
            /// through the conversion to string below.
            /// </summary>
            private string field_value;
            
            public BaseField(string field_value) {
                this.field_value = field_value;
            }
            
            /// <summary>
            /// Returns the stored name; a null BaseField throws NullReferenceException here.
            /// </summary>
            public static implicit operator string (_Reminders.BaseField bf) {
                return bf.field_value;
            }
        }
        
        /// <summary>
        /// RoleFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class RoleField : BaseField {
            
            /// <summary>
            /// Each of these subclasses only passes its name to BaseField.
            /// </summary>
            public RoleField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// UserFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class UserField : BaseField {
            
            public UserField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// _OrgUnitsFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class _OrgUnitsField : BaseField {
            
            public _OrgUnitsField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// DateFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class DateField : BaseField {
            
            public DateField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// NotesFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class NotesField : BaseField {
            
            public NotesField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// StageFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class StageField : BaseField {
            
            public StageField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// TitleFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class TitleField : BaseField {
            
            public TitleField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// _CreatedByFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField {
            
            public _CreatedByField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// _CreatedDateFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField {
            
            public _CreatedDateField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// _ModifiedByFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField {
            
            public _ModifiedByField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// _ModifiedDateFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField {
            
            public _ModifiedDateField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// IDFieldType for _Reminders - filterable field
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class IDField : BaseField {
            
            public IDField(string val) :
                    base(val) {
            }
        }
        
        /// <summary>
        /// Predicate for _Reminders filtering
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Predicate {
            
            /// <summary>
            /// Filter text built by Pred, in the form Name ="value".
            /// </summary>
            public string Text;
        }
        
        [CeliumGeneratedAttribute()]
        public class Pred {
            
            /// <summary>
            /// Joins the field name, a space, '=' and the value wrapped in double quotes:
            /// Role("Admin") gives Role ="Admin". A null string throws NullReferenceException at
            /// ToString; the other string predicates behave the same.
            /// </summary>
            public static Predicate Role(string val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("Role =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static Predicate User(string val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("User =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            /// <summary>
            /// DateTime.ToString() formats with the current culture, so the text varies with the
            /// thread's culture settings; _CreatedDate and _ModifiedDate do the same.
            /// </summary>
            public static Predicate Date(System.DateTime val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("Date =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static Predicate Notes(string val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("Notes =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static Predicate Stage(string val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("Stage =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static Predicate Title(string val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("Title =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static Predicate _CreatedBy(string val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_CreatedBy =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static Predicate _CreatedDate(System.DateTime val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_CreatedDate =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static Predicate _ModifiedBy(string val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_ModifiedBy =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static Predicate _ModifiedDate(System.DateTime val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_ModifiedDate =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
            
            public static Predicate ID(string val) {
                string delim = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("ID =" 
                            + (delim + (val.ToString() + delim)));
                return pred;
            }
        }
        
        /// <summary>
        /// Shared BaseField instances naming each field, for use wherever a BaseField argument is
        /// expected.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Fields {
            
            public static RoleField Role = new RoleField("Role");
            
            public static UserField User = new UserField("User");
            
            public static _OrgUnitsField _OrgUnits = new _OrgUnitsField("_OrgUnits");
            
            public static DateField Date = new DateField("Date");
            
            public static NotesField Notes = new NotesField("Notes");
            
            public static StageField Stage = new StageField("Stage");
            
            public static TitleField Title = new TitleField("Title");
            
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            
            public static IDField ID = new IDField("ID");
        }
    }
}
