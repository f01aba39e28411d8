/*
 * Holds the Term, Translation, ID, _CreatedBy, _CreatedDate, _ModifiedBy and _ModifiedDate values
 * of one record in an XmlInfoSet kept as storage, and tracks which of them were edited so that
 * only those can be passed on. Each property setter writes storage and then calls ChangedField,
 * which marks the record Changed and adds the field name to a hashtable kept in storage under a
 * reserved key. GetChanges later reads that table to build a partial copy. ImportData either
 * copies a source node or adopts it directly, and records which schema fields were non-null so
 * IsPresent can report them. Nested types supply typed field names, query predicates and query
 * field lists for the same columns.
 */
namespace BribeNia.DbFramework.Schema {
	using System;
	using System.Collections;
	using ZenriNex;
	using static BribeNia.DbFramework.Schema.Interfaces;
	
	/// <summary>
	/// Field values, the change status and the changed-field table all sit in the one storage
	/// object taken from BaseNode, so replacing storage in ImportData replaces all three together.
	/// </summary>
	[global::ZenriNex.CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsDictionaryReportDictionary")]
	public class ReportsDictionaryReportDictionary : BaseNode, IProvidesSchema, ISupportsSaxda, IReportsDictionaryReportDictionary {
        
        /// <summary>
        /// Reserved storage key for the hashtable of edited field names; it shares storage with the
        /// field values, so no schema field may use this name.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Set to true on the partial copies returned by GetChanges.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// Names of fields found non-null during ImportData(data, copy); only that method adds
        /// entries and nothing clears them, so names accumulate across imports and values set later
        /// through properties are not reflected here.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        
        /// <summary>
        /// Assigned only by the IApplicationRepository constructor; the other constructors leave it
        /// null.
        /// </summary>
        private IQueryEngineHost host;
        
        /// <summary>
        /// Storage is created first because the Schema and SchemaElementName setters write straight
        /// into it.
        /// </summary>
        public ReportsDictionaryReportDictionary(IApplicationRepository app) {
            storage = new XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ReportsDictionaryReportDictionary";
            App = app;
        }
        
        /// <summary>
        /// Builds an empty record for a known schema element without a host or App; GetChanges uses
        /// this to create its result.
        /// </summary>
        public ReportsDictionaryReportDictionary(Schema schema, Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }
        
        public ReportsDictionaryReportDictionary() {
        }
        
        /// <summary>
        /// Defaults to copying, so the new object does not share storage with the source.
        /// </summary>
        public ReportsDictionaryReportDictionary(IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// Storage must exist before ImportData because the copy branch reads Schema and
        /// SchemaElementName from it; both are then overwritten with the source's values. A source
        /// that is not IProvidesSchema makes the as-cast yield null, and the property access throws
        /// NullReferenceException.
        /// </summary>
        public ReportsDictionaryReportDictionary(IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            ImportData(source, copy);
            Schema = (source as IProvidesSchema).Schema;
            SchemaElementName = (source as IProvidesSchema).SchemaElementName;
        }
        
        /// <summary>
        /// Returns a new record holding only the edited fields. For example, after setting Term and
        /// then ID, the changed-field table holds {Term, ID} and the result carries just those two
        /// values; an Unchanged record yields an empty copy.
        /// </summary>
        public ReportsDictionaryReportDictionary GetChanges() {
            ReportsDictionaryReportDictionary changedObj = new ReportsDictionaryReportDictionary(Schema, Schema.FindElement(SchemaElementName));
            changedObj.ChangesOnly = true;
            if (ChangeStatus == ChangeStatus.Unchanged) {
                return changedObj;
            }
            // The status can differ from Unchanged while no table exists, for instance when only
            // ChangeStatus was assigned directly; the result is then empty as well.
            if (storage.Contains(ChangedFieldsID)) {
                Hashtable changes = (storage[ChangedFieldsID] as Hashtable);
                foreach (string key in changes.Keys) {
                    // Copying through the storage indexer bypasses the setters, so the result's
                    // own change table stays empty and its status reads Unchanged.
                    changedObj.storage[key] = storage[key];
                }
                return changedObj;
            }
            return changedObj;
        }
        
        /// <summary>
        /// The status is kept in storage under its own key, so it travels with whatever storage
        /// this object wraps; an object with no stored status reads Unchanged.
        /// </summary>
        public ChangeStatus ChangeStatus {
            get {
                if (!storage.Contains("___ChangeStatus")) {
                    return ChangeStatus.Unchanged;
                }
                return ((ChangeStatus)(storage["___ChangeStatus"]));
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }
        
        IDataSource ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        /// <summary>
        /// Converts the field through BaseField's implicit string operator, so it checks the same
        /// name the string overload does.
        /// </summary>
        public bool IsPresent(ReportsDictionaryReportDictionary.BaseField field) {
            return IsPresent((string)field);
        }
        
        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Resolves the schema through the host on each call; nothing is cached.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsDictionaryReportDictionary");
        }
        
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsDictionaryReportDictionary").FindField(fieldName);
        }
        
        /// <summary>
        /// Accepts only an IDataSourceNode and throws InvalidCastException for anything else,
        /// including a sequence.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if (!(data is IDataSourceNode)) {
                throw new System.InvalidCastException();
            }
            // Builds fresh storage stamped with this object's current schema and element name,
            // then imports the node into it, so later edits leave the source untouched.
            if (copyData) {
                XmlInfoSet newStorage = new XmlInfoSet();
                newStorage.Schema = Schema;
                newStorage.SchemaElementName = SchemaElementName;
                newStorage.ImportData((data as IDataSourceNode), ChangedFieldsID);
                storage = newStorage;
            }
            else {
                // Adopts the source object itself, so setters write into the caller's data; a node
                // that is not an XmlInfoSet fails this cast with InvalidCastException.
                storage = ((XmlInfoSet)(data));
            }
            // Walks every field of the source's schema element and marks those whose child data is
            // non-null; if the source has Term and ID but no Translation, IsPresent("Term") is
            // true and IsPresent("Translation") false.
            foreach (Schema.ElementField field in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values) {
                if (data.GetChildData(field.Name) != null) {
                    initializedFields[field.Name] = true;
                }
            }
        }
        
        /// <summary>
        /// Delegates to storage, so reading or setting it before storage is assigned would fail.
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
        /// Always sets the status to Changed, so editing a record that Add marked New or Remove
        /// marked Deleted turns it into Changed. The table is created on first use when the key is
        /// missing or holds DBNull; setting Term twice still leaves one Term entry, because names
        /// are hashtable keys.
        /// </summary>
        public override void ChangedField(string fieldName) {
            ChangeStatus = ChangeStatus.Changed;
            if ((storage[ChangedFieldsID] == System.DBNull.Value) || (storage[ChangedFieldsID] == null)) {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable changes = (storage[ChangedFieldsID] as Hashtable);
            changes[fieldName] = true;
        }
        
        /// <summary>
        /// Creates a new services object on every call, bound to the given application's host.
        /// </summary>
        public ReportsDictionaryReportDictionaryTypeServices Services(IApplicationRepository app) {
            return new ReportsDictionaryReportDictionaryTypeServices(app.Host);
        }
        
        /// <summary>
        /// A missing or DBNull value reads as an empty string, so an unset Term cannot be told
        /// apart from an empty one here; IsPresent tells them apart only for imported data.
        /// </summary>
        public string Term {
            get {
                object v = storage["Term"];
                if ((v == null) || (v == System.DBNull.Value)) {
                    return "";
                }
                return ((string)(v));
            }
            set {
                storage["Term"] = value;
                ChangedField("Term");
            }
        }
        
        public string Translation {
            get {
                object v = storage["Translation"];
                if ((v == null) || (v == System.DBNull.Value)) {
                    return "";
                }
                return ((string)(v));
            }
            set {
                storage["Translation"] = value;
                ChangedField("Translation");
            }
        }
        
        public string _CreatedBy {
            get {
                object v = storage["_CreatedBy"];
                if ((v == null) || (v == System.DBNull.Value)) {
                    return "";
                }
                return ((string)(v));
            }
            set {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }
        
        /// <summary>
        /// A missing or DBNull value reads as Utility.NullDate instead of failing the unboxing
        /// cast, which expects a boxed DateTime.
        /// </summary>
        public System.DateTime _CreatedDate {
            get {
                object v = storage["_CreatedDate"];
                if ((v == null) || (v == System.DBNull.Value)) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(v));
            }
            set {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }
        
        public string _ModifiedBy {
            get {
                object v = storage["_ModifiedBy"];
                if ((v == null) || (v == System.DBNull.Value)) {
                    return "";
                }
                return ((string)(v));
            }
            set {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }
        
        public System.DateTime _ModifiedDate {
            get {
                object v = storage["_ModifiedDate"];
                if ((v == null) || (v == System.DBNull.Value)) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(v));
            }
            set {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }
        
        public string ID {
            get {
                object v = storage["ID"];
                if ((v == null) || (v == System.DBNull.Value)) {
                    return "";
                }
                return ((string)(v));
            }
            set {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        /// <summary>
        /// Routes to the base class's one-argument ImportData, not to the two-argument override
        /// above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class QueryRequest : QuerySource.QueryRequestDetails {
            
            /// <summary>
            /// Rebuilds the Fields array on each call: existing entries are copied into a list, the
            /// new reference with its aggregate type is appended, and the list becomes the array
            /// again. With two fields already present the result has three; null Fields starts from
            /// an empty list.
            /// </summary>
            public void AddField(ReportsDictionaryReportDictionary.BaseField field, AggregateType aggType) {
                System.Collections.Generic.List<FieldReference> fnames = ((this.Fields == null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields));
                FieldReference item = new FieldReference(field);
                item.AggregateType = aggType;
                fnames.Add(item);
                this.Fields = fnames.ToArray();
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BaseField {
            
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            /// <summary>
            /// Gives the field's name string, which is the storage key the matching property uses;
            /// converting a null BaseField throws NullReferenceException.
            /// </summary>
            public static implicit operator string(ReportsDictionaryReportDictionary.BaseField bf) {
                return bf.field;
            }
        }
        
        /// <summary>
        /// Each column gets its own subclass so that callers can pass typed field objects; all of
        /// them behave exactly like BaseField.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class TermField : ReportsDictionaryReportDictionary.BaseField {
            
            public TermField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class TranslationField : ReportsDictionaryReportDictionary.BaseField {
            
            public TranslationField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedByField : ReportsDictionaryReportDictionary.BaseField {
            
            public _CreatedByField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedDateField : ReportsDictionaryReportDictionary.BaseField {
            
            public _CreatedDateField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedByField : ReportsDictionaryReportDictionary.BaseField {
            
            public _ModifiedByField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedDateField : ReportsDictionaryReportDictionary.BaseField {
            
            public _ModifiedDateField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField : ReportsDictionaryReportDictionary.BaseField {
            
            public IDField(string a) : 
                    base(a) {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Predicate {
            
            public string Text;
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Pred {
            
            /// <summary>
            /// Builds the text as the field name, " =" and the value in double quotes;
            /// Pred.Term("abc").Text is Term ="abc". The value goes in unchanged, and a null val
            /// throws NullReferenceException at ToString.
            /// </summary>
            public static ReportsDictionaryReportDictionary.Predicate Term(string val) {
                string quote = "\"";
                ReportsDictionaryReportDictionary.Predicate pred = new ReportsDictionaryReportDictionary.Predicate();
                pred.Text = ("Term =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            public static ReportsDictionaryReportDictionary.Predicate Translation(string val) {
                string quote = "\"";
                ReportsDictionaryReportDictionary.Predicate pred = new ReportsDictionaryReportDictionary.Predicate();
                pred.Text = ("Translation =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            public static ReportsDictionaryReportDictionary.Predicate _CreatedBy(string val) {
                string quote = "\"";
                ReportsDictionaryReportDictionary.Predicate pred = new ReportsDictionaryReportDictionary.Predicate();
                pred.Text = ("_CreatedBy =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            /// <summary>
            /// The date is written with DateTime.ToString(), so its text follows the current
            /// culture's format.
            /// </summary>
            public static ReportsDictionaryReportDictionary.Predicate _CreatedDate(System.DateTime val) {
                string quote = "\"";
                ReportsDictionaryReportDictionary.Predicate pred = new ReportsDictionaryReportDictionary.Predicate();
                pred.Text = ("_CreatedDate =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            public static ReportsDictionaryReportDictionary.Predicate _ModifiedBy(string val) {
                string quote = "\"";
                ReportsDictionaryReportDictionary.Predicate pred = new ReportsDictionaryReportDictionary.Predicate();
                pred.Text = ("_ModifiedBy =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            public static ReportsDictionaryReportDictionary.Predicate _ModifiedDate(System.DateTime val) {
                string quote = "\"";
                ReportsDictionaryReportDictionary.Predicate pred = new ReportsDictionaryReportDictionary.Predicate();
                pred.Text = ("_ModifiedDate =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            public static ReportsDictionaryReportDictionary.Predicate ID(string val) {
                string quote = "\"";
                ReportsDictionaryReportDictionary.Predicate pred = new ReportsDictionaryReportDictionary.Predicate();
                pred.Text = ("ID =" + (quote + (val.ToString() + quote)));
                return pred;
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Fields {
            
            /// <summary>
            /// Each static instance carries exactly the name its property uses as a storage key, so
            /// passing one to IsPresent, Sort or Find targets that column.
            /// </summary>
            public static ReportsDictionaryReportDictionary.TermField Term = new ReportsDictionaryReportDictionary.TermField("Term");
            
            public static ReportsDictionaryReportDictionary.TranslationField Translation = new ReportsDictionaryReportDictionary.TranslationField("Translation");
            
            public static ReportsDictionaryReportDictionary._CreatedByField _CreatedBy = new ReportsDictionaryReportDictionary._CreatedByField("_CreatedBy");
            
            public static ReportsDictionaryReportDictionary._CreatedDateField _CreatedDate = new ReportsDictionaryReportDictionary._CreatedDateField("_CreatedDate");
            
            public static ReportsDictionaryReportDictionary._ModifiedByField _ModifiedBy = new ReportsDictionaryReportDictionary._ModifiedByField("_ModifiedBy");
            
            public static ReportsDictionaryReportDictionary._ModifiedDateField _ModifiedDate = new ReportsDictionaryReportDictionary._ModifiedDateField("_ModifiedDate");
            
            public static ReportsDictionaryReportDictionary.IDField ID = new ReportsDictionaryReportDictionary.IDField("ID");
        }
	}
}
