/*
 * Represents one notification record for a user. Every field is kept in an XmlInfoSet store keyed
 * by field name, and edits are tracked inside that same store. Each property setter writes its
 * value and calls ChangedField, which marks the record Modified and adds the field name to a
 * hashtable under a reserved key. GetChanges later copies just those fields into a new record of
 * the same schema element. ImportData fills the store, either copied or shared, and records which
 * schema fields arrived non-null so that IsPresent can report them. Nested types build query
 * requests, named field references and simple equality predicate text for the same fields.
 */
namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    using System;
    using System.Xml.Serialization;
    using System.Collections;

    /// <summary>
    /// Class Implementation for ApplicationNotifications.
    /// </summary>
    [CeliumGenerated()]
    [XmlType(TypeName="ApplicationNotifications", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class ApplicationNotifications : ZenriNex.BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationNotifications {
        
        /// <summary>
        /// Reserved storage key under which ChangedField keeps a Hashtable of edited field names;
        /// ImportData passes it along when copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Set on records built by GetChanges to mark them as holding only changed fields.
        /// </summary>
        public bool ChangesOnly = false;
        
        private IQueryEngineHost host;
        
        /// <summary>
        /// Names of schema fields that had non-null data at import. ImportData fills it and
        /// IsPresent reads it; property setters do not add to it.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        
        /// <summary>
        /// The schema is looked up through the repository's host by its fixed identifier. Storage
        /// must exist first, because Schema and SchemaElementName write into it.
        /// </summary>
        public ApplicationNotifications(IApplicationRepository app) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationNotifications";
            this.App = app;
        }
        
        /// <summary>
        /// Used by GetChanges to make an empty record for the same element; host and App are left
        /// unset here.
        /// </summary>
        public ApplicationNotifications(Schema schema, Schema.ComplexType ctype) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        public ApplicationNotifications() {
        }
        
        public ApplicationNotifications(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// After the import, schema and element name are taken from the source, so the source must
        /// implement IProvidesSchema.
        /// </summary>
        public ApplicationNotifications(IDataSource source, bool copy) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }
        
        public ApplicationNotifications GetChanges() {
            // The result starts as a fresh record of this record's element with no fields set.
            ApplicationNotifications tempItem = new ApplicationNotifications(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            tempItem.ChangesOnly = true;
            
            // An unchanged record returns that empty record.
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.NotChanged)) {
                return tempItem;
            }
            
            // Only the values of fields named in the changed-fields table are copied; the
            // bookkeeping keys are not. Example: after User and Event are set, the result holds
            // just those two values.
            if (this.storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable fields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
                foreach (string field in fields.Keys) {
                    tempItem.storage[field] = this.storage[field];
                }
                return tempItem;
            }
            else {
                return tempItem;
            }
        }
        
        public ChangeStatus ChangeStatus {
            get {
                // A missing status key reads as NotChanged.
                if ((this.storage.Contains("___ChangeStatus") == false)) {
                    return ZenriNex.ChangeStatus.NotChanged;
                }
                return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

        // 
        // ISupportsSaxda.ImportData
        // 
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }

        public bool IsPresent(BaseField field) {
            // Converts the field reference to its name through BaseField's implicit string
            // conversion.
            return IsPresent((string)field);
        }

        public bool IsPresent(string fieldName) {
            // True only for fields recorded by ImportData; a value assigned through a setter does
            // not count.
            return initializedFields.Contains(fieldName);
        }

        #region Schema access

        /// <summary>
        /// Both lookups go through the host's schema on every call, using the same identifier as
        /// the repository constructor.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationNotifications");
        }

        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationNotifications").FindField(fieldName);
        }

        #endregion

        // 
        // BaseNode.ImportData
        // 
        public override void ImportData(IDataSource data, bool copyData) {
            // Only a single node is accepted; anything else throws InvalidCastException.
            if ((data is IDataSourceNode) == false) {
                throw new InvalidCastException();
            }
            if (copyData) {
                // The copy is built under this record's current schema and element name, with the
                // changed-fields key passed to the import.
                XmlInfoSet infoSet = new XmlInfoSet();
                infoSet.Schema = Schema;
                infoSet.SchemaElementName = SchemaElementName;
                infoSet.ImportData((IDataSourceNode)(data), ChangedFieldsID);
                this.storage = infoSet;
            }
            else {
                // Without copy, the store becomes the given node itself. It must therefore be an
                // XmlInfoSet, and edits here write into it.
                this.storage = ((ZenriNex.XmlInfoSet)(data));
            }
            // The field list comes from the source's schema rather than this record's, so the
            // source must provide one.
            Schema.ComplexType cType = ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName);
            foreach (Schema.ElementField field in cType.Fields.Values) {
                object childData = data.GetChildData(field.Name);
                // Only a null child counts as absent; a DBNull value still marks the field as
                // present.
                if (childData != null) {
                    this.initializedFields[field.Name] = true;
                }
            }
        }
        
        // 
        // BaseNode.Schema
        // 
        public override Schema Schema {
            get {
                return storage.Schema;
            }
            set {
                storage.Schema = value;
            }
        }
        
        // 
        // BaseNode.SchemaElementName
        // 
        public override string SchemaElementName {
            get {
                return storage.SchemaElementName;
            }
            set {
                storage.SchemaElementName = value;
            }
        }
        
        // 
        // BaseNode.ChangedField
        // 
        public override void ChangedField(string fieldName) {
            // Every setter ends here, even when the value is unchanged, so any assignment marks
            // the whole record Modified.
            this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
            // Null or DBNull both mean that no table exists yet, so one is created on the first
            // change.
            if (((storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (storage[ChangedFieldsID] == null))) {
                storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable fields = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
            // The names act as a set: setting the same field twice keeps one entry.
            fields[fieldName] = true;
        }
        
        // 
        // ApplicationNotifications.Services
        // 
        public ApplicationNotificationsTypeServices Services(IApplicationRepository app) {
            // Creates a new services object around the repository's host on each call.
            return new ApplicationNotificationsTypeServices(app.Host);
        }
        
        /// <summary>
        /// User name of a person receiving the notification.
        /// </summary>
        public string User {
            get {
                object fieldValue = storage["User"];
                // Null or DBNull reads as the empty string.
                if (((fieldValue == null) 
                            || (fieldValue == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(fieldValue));
            }
            set {
                storage["User"] = value;
                ChangedField("User");
            }
        }
        
        /// <summary>
        /// Event that came out of communication (see Notifications enum for possibl
        /// e values). This information is used by Posting Service to send out rele
        /// vant events depending on users preferences.
        /// </summary>
        public _DBF_Applications_Notifications Event {
            get {
                object fieldValue = storage["Event"];
                if (((fieldValue == null) 
                            || (fieldValue == System.DBNull.Value))) {
                    // An unset event reads as NewRelease, so only IsPresent can tell it apart from
                    // a stored NewRelease.
                    return _DBF_Applications_Notifications.NewRelease;
                }
                // The value is stored as the enum member's name text and parsed back here.
                // Enum.Parse throws ArgumentException for text that is neither a member name nor a
                // number.
                return ((_DBF_Applications_Notifications)(Enum.Parse(typeof(_DBF_Applications_Notifications), fieldValue.ToString())));
            }
            set {
                storage["Event"] = value.ToString();
                ChangedField("Event");
            }
        }
        
        /// <summary>
        /// Sequence instance to hold notifications filter.
        /// </summary>
        public ApplicationNotificationsFilterForChangeLogSequence FilterForChangeLog {
            get {
                object fieldValue = storage["FilterForChangeLog"];
                if (((fieldValue == null) 
                            || (fieldValue == System.DBNull.Value))) {
                    return null;
                }
                // A new wrapper is created over the stored data on each read, with the copy flag
                // off; if no value is stored, the result is null.
                return new ApplicationNotificationsFilterForChangeLogSequence((fieldValue as IDataSource), false);
            }
            set {
                // Null clears the field; otherwise the sequence's exported data is stored, not the
                // sequence object.
                storage["FilterForChangeLog"] = ((value == null) ? null : ((ISupportsSaxda)(value)).ExportData());
                ChangedField("FilterForChangeLog");
            }
        }
        
        /// <summary>
        /// Standard legal notice system field.
        /// </summary>
        public string _CreatedBy {
            get {
                object fieldValue = storage["_CreatedBy"];
                if (((fieldValue == null) 
                            || (fieldValue == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(fieldValue));
            }
            set {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }
        
        /// <summary>
        /// Standard legal notice system field.
        /// </summary>
        public System.DateTime _CreatedDate {
            get {
                object fieldValue = storage["_CreatedDate"];
                if (((fieldValue == null) 
                            || (fieldValue == System.DBNull.Value))) {
                    // Unset dates read as Utility.NullDate rather than the DateTime default.
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(fieldValue));
            }
            set {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }
        
        /// <summary>
        /// Standard legal notice system field.
        /// </summary>
        public string _ModifiedBy {
            get {
                object fieldValue = storage["_ModifiedBy"];
                if (((fieldValue == null) 
                            || (fieldValue == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(fieldValue));
            }
            set {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }
        
        /// <summary>
        /// Standard legal notice system field.
        /// </summary>
        public System.DateTime _ModifiedDate {
            get {
                object fieldValue = storage["_ModifiedDate"];
                if (((fieldValue == null) 
                            || (fieldValue == System.DBNull.Value))) {
                    // Same fallback as _CreatedDate: null or DBNull reads as Utility.NullDate.
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(fieldValue));
            }
            set {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }
        
        /// <summary>
        /// Standard legal notice system field.
        /// </summary>
        public string ID {
            get {
                object fieldValue = storage["ID"];
                if (((fieldValue == null) 
                            || (fieldValue == System.DBNull.Value))) {
                    // As with the other text fields, an unset ID reads as the empty string.
                    return "";
                }
                return ((string)(fieldValue));
            }
            set {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        #region query requests

        [CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {

            public void AddField(BaseField field, AggregateType aggType) {
                // The Fields array is rebuilt on each call. A null array starts an empty list;
                // otherwise existing entries are kept in order. Example: two existing fields plus
                // one call give a new array of three, with the new one last.
                System.Collections.Generic.List<FieldReference> list = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
                FieldReference fieldRef = new FieldReference(field);
                fieldRef.AggregateType = aggType;
                list.Add(fieldRef);
                this.Fields = list.ToArray();
            }
        }

        #endregion

        #region queryable fields

        [CeliumGenerated()]
        public class BaseField {

            private string field;

            public BaseField(string field) {
                this.field = field;
            }

            /// <summary>
            /// Lets a field reference be used where a name string is expected; converting a null
            /// reference throws NullReferenceException.
            /// </summary>
            public static implicit operator string(BaseField bf) {
                return bf.field;
            }
        }

        [CeliumGenerated()]
        public class UserField : BaseField {
            
            public UserField(string name) : base (name) { }
        }

        [CeliumGenerated()]
        public class EventField : BaseField {
            
            public EventField(string name) : base (name) { }
        }

        [CeliumGenerated()]
        public class FilterForChangeLogField : BaseField {
            
            public FilterForChangeLogField(string name) : base (name) { }
        }

        [CeliumGenerated()]
        public class _CreatedByField : BaseField {
            
            public _CreatedByField(string name) : base (name) { }
        }

        [CeliumGenerated()]
        public class _CreatedDateField : BaseField {
            
            public _CreatedDateField(string name) : base (name) { }
        }

        [CeliumGenerated()]
        public class _ModifiedByField : BaseField {
            
            public _ModifiedByField(string name) : base (name) { }
        }

        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField {
            
            public _ModifiedDateField(string name) : base (name) { }
        }

        [CeliumGenerated()]
        public class IDField : BaseField {
            
            public IDField(string name) : base (name) { }
        }

        [CeliumGenerated()]
        public class Predicate {
            
            public string Text;
        }

        [CeliumGenerated()]
        public class Pred {
            
            public static Predicate User(string val) {

                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "User =" + delim + val.ToString() + delim;
                return p;
            }
            
            public static Predicate Event(string val) {

                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "Event =" + delim + val.ToString() + delim;
                return p;
            }
            
            public static Predicate _CreatedBy(string val) {

                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedBy =" + delim + val.ToString() + delim;
                return p;
            }
            
            public static Predicate _CreatedDate(System.DateTime val) {

                string delim = "\"";
                Predicate p = new Predicate();
                // DateTime.ToString() without a format follows the current culture, so the
                // predicate text depends on the machine's settings.
                p.Text = "_CreatedDate =" + delim + val.ToString() + delim;
                return p;
            }
            
            public static Predicate _ModifiedBy(string val) {

                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
                return p;
            }
            
            public static Predicate _ModifiedDate(System.DateTime val) {

                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
                return p;
            }
            
            public static Predicate ID(string val) {

                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "ID =" + delim + val.ToString() + delim;
                return p;
            }
        }

        [CeliumGenerated()]
        public class Fields {

            public static UserField User = new UserField("User");

            public static EventField Event = new EventField("Event");

            public static FilterForChangeLogField FilterForChangeLog = new FilterForChangeLogField("FilterForChangeLog");

            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");

            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");

            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");

            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");

            public static IDField ID = new IDField("ID");
        }
        #endregion
    }
}
