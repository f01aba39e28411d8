/*
 * Wraps one ApplicationHowToEntryStageFieldsToCheck record held in an XmlInfoSet and exposes its
 * ten schema fields as typed properties, whose getters turn null or DBNull into an empty string,
 * zero or Utility.NullDate. Every setter writes storage and then calls ChangedField, which sets
 * the status to Modified and records the field name in a table kept inside that same storage.
 * GetChanges later copies just those recorded fields into a fresh object. ImportData either copies
 * or adopts a source node and notes which schema fields it carried, which IsPresent reports. The
 * nested types turn field names into sort keys, query field references and predicate text.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using static BribeNia.DbFramework.Schema.Interfaces;
    using ZenriNex;
    using Radeo.Utilities;
    using System.Collections;
    
    
    /// <summary>
    ///Data Node object for Celium schema element type &apos;ApplicationHowToEntryStageFieldsToCheck&apos;.
    ///</summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationHowToEntryStageFieldsToCheck")]
    public class ApplicationHowToEntryStageFieldsToCheck : BaseNode, IProvidesSchema, ISupportsSaxda, IApplicationHowToEntryStageFieldsToCheck {
        /// <summary>
        /// Key under which ChangedField keeps its Hashtable of modified field names inside storage
        /// itself rather than in a member of this class; GetChanges reads it back and the copying
        /// ImportData passes it on.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Set to true on objects made by GetChanges, marking that they hold only the changed
        /// fields.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// Assigned only by the repository constructor; every other constructor leaves it null.
        /// </summary>
        private IQueryEngineHost host;
        
        /// <summary>
        /// Names of schema fields that held non-null data at import time; ImportData only adds
        /// entries and never removes them, and the property setters do not touch it.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        
        /// <summary>
        /// Builds an empty record bound to the host's schema for this element; app.Host must be
        /// non-null because the schema is looked up on it.
        /// </summary>
        public ApplicationHowToEntryStageFieldsToCheck(IApplicationRepository app) {
            this.storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationHowToEntryStageFieldsToCheck";
            this.App = app;
        }
        
        /// <summary>
        /// Builds an empty record from a schema and element type supplied by the caller, as
        /// GetChanges does; host and App stay unset.
        /// </summary>
        public ApplicationHowToEntryStageFieldsToCheck(Schema schema, Schema.ComplexType ctype) {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Creates no storage, so storage must be assigned before any property or Schema is used.
        /// </summary>
        public ApplicationHowToEntryStageFieldsToCheck() {
        }
        
        public ApplicationHowToEntryStageFieldsToCheck(IDataSource source) : 
                this(source, true) {
        }
        
        public ApplicationHowToEntryStageFieldsToCheck(IDataSource source, bool copy) {
            // A storage must exist first because the copying path of ImportData reads this.Schema
            // from it.
            this.storage = new XmlInfoSet();
            // ImportData replaces storage, so the schema and element name are set after it; set
            // earlier, they would land on the XmlInfoSet that was just discarded.
            this.ImportData(source, copy);
            // The cast throws InvalidCastException if the source does not implement
            // IProvidesSchema.
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Returns a new record holding only the fields named in the changed table. For example,
        /// after Value and Action are set, the copy holds those two values and its other string
        /// getters return empty. Neither the change status nor the table itself is copied, so the
        /// copy's ChangeStatus reads None. Schema must be set, since the element type is looked up
        /// on it.
        /// </summary>
        public ApplicationHowToEntryStageFieldsToCheck GetChanges() {
            ApplicationHowToEntryStageFieldsToCheck changedCopy = new ApplicationHowToEntryStageFieldsToCheck(Schema, Schema.FindElement(this.SchemaElementName));
            changedCopy.ChangesOnly = true;
            
            // If no changes, just bail here
            if (this.ChangeStatus == ChangeStatus.None) {
                return changedCopy;
            }

			// A status other than None without a table, as after assigning ChangeStatus directly,
			// yields an empty copy.
			if (storage.Contains(ChangedFieldsID)) {
                Hashtable changed = (Hashtable)storage[ChangedFieldsID];
                foreach (string key in changed.Keys) {
                    changedCopy.storage[key] = storage[key];
                }
                return changedCopy;
            }

            return changedCopy;
        }
        
        /// <summary>
        /// Kept in storage under its own key, so a record adopted without copying shares its status
        /// with the source node; a missing key reads as None.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if (!storage.Contains("___ChangeStatus")) {
                    return ChangeStatus.None;
                }
                return (ChangeStatus)storage["___ChangeStatus"];
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }
        
        IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        /// <summary>
        /// The field converts to its name through BaseField's implicit operator before the lookup.
        /// </summary>
        public bool IsPresent(ApplicationHowToEntryStageFieldsToCheck.BaseField field) {
            return this.IsPresent((string)field);
        }
        
        /// <summary>
        /// True only for fields that carried non-null data at import; a field assigned later
        /// through a setter still reports false.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks the element type up through the host on every call; nothing is cached.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) {
        	return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationHowToEntryStageFieldsToCheck");
        }

        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
        	return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationHowToEntryStageFieldsToCheck").FindField(fieldName);
        }

        /// <summary>
        /// Accepts only node sources; anything else throws InvalidCastException before storage
        /// changes. With copyData the node is imported into a new XmlInfoSet bound to this object's
        /// current schema and element name. Otherwise storage becomes the source itself, so later
        /// setters write into the caller's node.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if (!(data is IDataSourceNode)) {
                throw new System.InvalidCastException();
            }
            if (copyData) {
                XmlInfoSet copyStore = new XmlInfoSet();
                copyStore.Schema = this.Schema;
                copyStore.SchemaElementName = this.SchemaElementName;
                copyStore.ImportData(
                        (data as IDataSourceNode),
                        ChangedFieldsID);
                this.storage = copyStore;
            }
            else {
                // A node that is not an XmlInfoSet throws InvalidCastException at this cast.
                this.storage = ((XmlInfoSet)(data));
            };
            // Fields are taken from the source's schema element, not this object's, and flags only
            // accumulate, so a repeated import keeps the earlier flags.
            Schema.ComplexType ct = ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName);
            foreach (Schema.ElementField item in ct.Fields.Values) {
                if (data.GetChildData(item.Name) != null) {
                    this.initializedFields[item.Name] = true;
                }
            }
        }
        
        /// <summary>
        /// Every setter calls this after writing the value. It overwrites any earlier status,
        /// including Added, with Modified. It creates the changed table on first use, whether
        /// storage yields null or DBNull for the missing key. Setting one field several times
        /// leaves a single entry.
        /// </summary>
        public override void ChangedField(System.String fieldName) {
            this.ChangeStatus = ChangeStatus.Modified;
            if ((storage[ChangedFieldsID] == System.DBNull.Value) || (storage[ChangedFieldsID] == null)) {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable changed = (Hashtable)storage[ChangedFieldsID];
            changed[fieldName] = true; 
        }
        
        /// <summary>
        /// Schema and element name live on storage, so replacing storage replaces them too.
        /// </summary>
        public override Schema Schema {
            get {
                    return storage.Schema;
            }
            set {
                storage.Schema = value;
            }
        }
        
        public override string SchemaElementName {
            get {
                    return storage.SchemaElementName;
            }
            set {
                    storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Returns a new services object on every call, bound to app's host rather than the host
        /// member.
        /// </summary>
        public ApplicationHowToEntryStageFieldsToCheckTypeServices Services(IApplicationRepository app) {
           return new ApplicationHowToEntryStageFieldsToCheckTypeServices(app.Host);
        }

        /// <summary>
        ///Field &apos;Field&apos;.
        ///</summary>
        public System.String Field {
            get {
					// Unset and DBNull values read as an empty string, so an empty value and a
					// missing one look alike; IsPresent can tell them apart only for imported
					// data.
					object val = storage["Field"];
					if ((val == null) || (val == System.DBNull.Value)) {
						return "";
					}
                return (System.String)val;
            }
            set {
					// Assigning null stores null, which the getter reads back as empty, yet the
					// field is still recorded as changed.
					storage["Field"] = value;
                ChangedField("Field");
            }
        }
        
        /// <summary>
        ///Field &apos;Value&apos;.
        ///</summary>
        public System.String Value {
            get {
					object val = storage["Value"];
					if ((val == null) || (val == System.DBNull.Value)) {
						return "";
					}
                return (System.String)val;
            }
            set {
					storage["Value"] = value;
                ChangedField("Value");
            }
        }
        
        /// <summary>
        ///Field &apos;StoreInVariable&apos;.
        ///</summary>
        public System.String StoreInVariable {
            get {
					object val = storage["StoreInVariable"];
					if ((val == null) || (val == System.DBNull.Value)) {
						return "";
					}
                return (System.String)val;
            }
            set {
					storage["StoreInVariable"] = value;
                ChangedField("StoreInVariable");
            }
        }
        
        /// <summary>
        ///Field &apos;Action&apos;.
        ///</summary>
        public System.String Action {
            get {
					object val = storage["Action"];
					if ((val == null) || (val == System.DBNull.Value)) {
						return "";
					}
                return (System.String)val;
            }
            set {
					storage["Action"] = value;
                ChangedField("Action");
            }
        }
        
        /// <summary>
        ///Field &apos;_Position&apos;.
        ///</summary>
        public System.Double _Position {
            get {
					// A missing position reads as 0.0, the double default.
					object val = storage["_Position"];
					if ((val == null) || (val == System.DBNull.Value)) {
						return default(System.Double);
					}
                return (System.Double)val;
            }
            set {
					storage["_Position"] = value;
                ChangedField("_Position");
            }
        }
        
        /// <summary>
        ///Field &apos;_CreatedBy&apos;.
        ///</summary>
        public System.String _CreatedBy {
            get {
					object val = storage["_CreatedBy"];
					if ((val == null) || (val == System.DBNull.Value)) {
						return "";
					}
                return (System.String)val;
            }
            set {
					storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }
        
        /// <summary>
        ///Field &apos;_CreatedDate&apos;.
        ///</summary>
        public System.DateTime _CreatedDate {
            get {
					// A missing date reads as Utility.NullDate instead of failing the DateTime
					// cast.
					object val = storage["_CreatedDate"];
					if ((val == null) || (val == System.DBNull.Value)) {
						return Radeo.Utilities.Utility.NullDate;
					}
                return (System.DateTime)val;
            }
            set {
					storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }
        
        /// <summary>
        ///Field &apos;_ModifiedBy&apos;.
        ///</summary>
        public System.String _ModifiedBy {
            get {
					object val = storage["_ModifiedBy"];
					if ((val == null) || (val == System.DBNull.Value)) {
						return "";
					}
                return (System.String)val;
            }
            set {
					storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }
        
        /// <summary>
        ///Field &apos;_ModifiedDate&apos;.
        ///</summary>
        public System.DateTime _ModifiedDate {
            get {
					object val = storage["_ModifiedDate"];
					if ((val == null) || (val == System.DBNull.Value)) {
						return Radeo.Utilities.Utility.NullDate;
					}
                return (System.DateTime)val;
            }
            set {
					storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }
        
        /// <summary>
        ///Field &apos;ID&apos;.
        ///</summary>
        public System.String ID {
            get {
					// A record whose ID was never set reads ID as an empty string.
					object val = storage["ID"];
					if ((val == null) || (val == System.DBNull.Value)) {
						return "";
					}
                return (System.String)val;
            }
            set {
					storage["ID"] = value;
                ChangedField("ID");
            }
        }
        
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }
        
		[ZenriNex.CeliumGeneratedAttribute()]
		public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails {
            /// <summary>
            /// Appends one field reference with its aggregate type. The existing Fields array, or
            /// an empty list when it is null, is copied, extended and stored back as a new array,
            /// so with two references present the result holds three.
            /// </summary>
            public void AddField(
                        ApplicationHowToEntryStageFieldsToCheck.BaseField field, 
                        ZenriNex.AggregateType aggType) {
                System.Collections.Generic.List<FieldReference> list = (this.Fields == null) ?
                        new System.Collections.Generic.List<FieldReference>() :
                        new System.Collections.Generic.List<FieldReference>(this.Fields);
                // The BaseField converts implicitly to its name string.
                FieldReference newFieldRef = new FieldReference((string)field);
                newFieldRef.AggregateType = aggType;
                list.Add(newFieldRef);
                this.Fields = list.ToArray();
            }
	    }

        /// <summary>
        /// Carries only a field name; the subclasses below add no data and give each field its own
        /// type.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BaseField {
            
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            /// <summary>
            /// Yields the stored name; converting a null BaseField throws NullReferenceException.
            /// </summary>
            public static implicit operator System.String(ApplicationHowToEntryStageFieldsToCheck.BaseField bf) {
                return bf.field;
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class FieldField : BaseField {
            public FieldField(string name) : base(name) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class ValueField : BaseField {
            public ValueField(string name) : base(name) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class StoreInVariableField : BaseField {
            public StoreInVariableField(string name) : base(name) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class ActionField : BaseField {
            public ActionField(string name) : base(name) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _PositionField : BaseField {
            public _PositionField(string name) : base(name) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField {
            public _CreatedByField(string name) : base(name) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string name) : base(name) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string name) : base(name) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string name) : base(name) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField : BaseField {
            public IDField(string name) : base(name) {
            }
        }
		
		/// <summary>
		/// Holds the raw predicate text built by Pred.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Predicate {
		    public string Text;
		}
		
		/// <summary>
		/// Each method renders the field name, " =", and then the value, wrapped in double quotes
		/// for strings and dates and left bare for _Position. For example, Pred.Value("abc") gives
		/// Value ="abc". Values are inserted as given.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Pred {
            public static Predicate Field (string val){
                string sep = "\"";
                Predicate pred = new Predicate();
                // A null val throws NullReferenceException from ToString.
                pred.Text = "Field =" + sep + val.ToString() + sep;
                return pred;
            }
        
            
            public static Predicate Value (string val){
                string sep = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Value =" + sep + val.ToString() + sep;
                return pred;
            }
        
            
            public static Predicate StoreInVariable (string val){
                string sep = "\"";
                Predicate pred = new Predicate();
                pred.Text = "StoreInVariable =" + sep + val.ToString() + sep;
                return pred;
            }
        
            
            public static Predicate Action (string val){
                string sep = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Action =" + sep + val.ToString() + sep;
                return pred;
            }
        
            
            public static Predicate _Position (double val){
                // The empty separator leaves the number unquoted; ToString uses the current
                // culture, so 2.5 may render as 2,5.
                string sep = "";
                Predicate pred = new Predicate();
                pred.Text = "_Position =" + sep + val.ToString() + sep;
                return pred;
            }
        
            
            public static Predicate _CreatedBy (string val){
                string sep = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedBy =" + sep + val.ToString() + sep;
                return pred;
            }
        
            
            public static Predicate _CreatedDate (System.DateTime val){
                string sep = "\"";
                Predicate pred = new Predicate();
                // Dates render through DateTime.ToString with the current culture's default
                // format.
                pred.Text = "_CreatedDate =" + sep + val.ToString() + sep;
                return pred;
            }
        
            
            public static Predicate _ModifiedBy (string val){
                string sep = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedBy =" + sep + val.ToString() + sep;
                return pred;
            }
        
            
            public static Predicate _ModifiedDate (System.DateTime val){
                string sep = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedDate =" + sep + val.ToString() + sep;
                return pred;
            }
        
            
            public static Predicate ID (string val){
                string sep = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ID =" + sep + val.ToString() + sep;
                return pred;
            }
		}				
		
		/// <summary>
		/// One shared instance per field, passed to Sort, Find, IsPresent and
		/// QueryRequest.AddField; each holds the exact storage key its property uses.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Fields {
            public static FieldField Field = new FieldField("Field");
            public static ValueField Value = new ValueField("Value");
            public static StoreInVariableField StoreInVariable = new StoreInVariableField("StoreInVariable");
            public static ActionField Action = new ActionField("Action");
            public static _PositionField _Position = new _PositionField("_Position");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
		}    
    }
}
#pragma warning restore 1591
