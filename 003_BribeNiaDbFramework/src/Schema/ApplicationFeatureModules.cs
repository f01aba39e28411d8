/*
 * Wraps one schema-described record in a typed object, and gives a typed list for another record
 * type, keeping values in a ZenriNex XmlInfoSet or XmlSequence rather than in fields.
 * ApplicationFeatureModules reads and writes each column through that shared storage. Every
 * property setter calls ChangedField, which sets the change status and records the column name in
 * a table kept inside the same storage. GetChanges later copies just those columns into a fresh
 * instance. Nested helpers give column-name constants, equality predicate text and a query request
 * that appends field references, while the sequence class wraps an XmlSequence with one-based
 * indexing and stamps New, Changed or Removed on items as they are added, replaced or removed.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Schema;
    using System.ComponentModel;
    using ZenriNex;
    
    [ZenriNex.CeliumGeneratedAttribute]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationFeatureModules")]
    public class ApplicationFeatureModules : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IApplicationFeatureModules {
        /// <summary>
        /// Names of the columns that had non-null data at the last ImportData; IsPresent reads it.
        /// Property setters don't add to it and nothing here clears it, so names from an earlier
        /// import stay.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        
        /// <summary>
        /// Key under which ChangedField keeps its Hashtable of edited column names inside storage,
        /// next to the column values; it is also handed to XmlInfoSet.ImportData when copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// Set to true on the instances that GetChanges returns.
        /// </summary>
        public bool ChangesOnly;

        /// <summary>
        /// Assigned only by the repository constructor.
        /// </summary>
        IQueryEngineHost host;

        /// <summary>
        /// Typed wrapper around a column name, so methods such as IsPresent and AddField take a
        /// column constant instead of a free string. The implicit conversion hands back the name,
        /// and converting a null reference throws NullReferenceException.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        public class BaseField {
            private string field;
            public BaseField(string field) { this.field = field; }
            public static implicit operator string(BaseField bf) { return bf.field; }
        }
        
        [ZenriNex.CeliumGeneratedAttribute]
        public class CodeField : BaseField {
            public CodeField(string a):base(a){}
        }
        
        [ZenriNex.CeliumGeneratedAttribute]
        public class LongNameField : BaseField {
            public LongNameField(string a):base(a){}
        }
        
        [ZenriNex.CeliumGeneratedAttribute]
        public class DescriptionField : BaseField {
            public DescriptionField(string a):base(a){}
        }
        
        [ZenriNex.CeliumGeneratedAttribute]
        public class _CreatedByField : BaseField {
            public _CreatedByField(string a):base(a){}
        }
        
        [ZenriNex.CeliumGeneratedAttribute]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string a):base(a){}
        }
        
        [ZenriNex.CeliumGeneratedAttribute]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string a):base(a){}
        }
        
        [ZenriNex.CeliumGeneratedAttribute]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string a):base(a){}
        }
        
        [ZenriNex.CeliumGeneratedAttribute]
        public class IDField : BaseField {
            public IDField(string a):base(a){}
        }
        
        /// <summary>
        /// One shared BaseField per column, each holding the exact storage key; for example
        /// Fields.Code converts to "Code".
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        public class Fields {
            public Fields(){}
            public static CodeField Code = new CodeField("Code");
            public static LongNameField LongName = new LongNameField("LongName");
            public static DescriptionField Description = new DescriptionField("Description");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
        
        /// <summary>
        /// Holds the condition text that Pred builds.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        public class Predicate {
            public string Text;
        }
        
        /// <summary>
        /// Builds equality text as the column name, a space, '=' and the value in double quotes, so
        /// Code("AB") gives Code ="AB". The value is inserted as it is, and a null string makes
        /// val.ToString() throw NullReferenceException.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute]
        public class Pred {
            public static Predicate Code(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "Code =" + quote + val.ToString() + quote;
                return p;
            }
            public static Predicate LongName(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "LongName =" + quote + val.ToString() + quote;
                return p;
            }
            public static Predicate Description(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "Description =" + quote + val.ToString() + quote;
                return p;
            }
            public static Predicate _CreatedBy(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
                return p;
            }
            /// <summary>
            /// DateTime values are formatted with DateTime.ToString(), so the text follows the
            /// current culture's date and time format.
            /// </summary>
            public static Predicate _CreatedDate(System.DateTime val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
                return p;
            }
            public static Predicate _ModifiedBy(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
                return p;
            }
            public static Predicate _ModifiedDate(System.DateTime val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
                return p;
            }
            public static Predicate ID(string val) {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = "ID =" + quote + val.ToString() + quote;
                return p;
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            /// <summary>
            /// Fields is an array, so each call copies it into a list, appends one FieldReference
            /// named by the column and writes a new array back. With two fields already set, a call
            /// leaves three; a null Fields starts from an empty list. Adding the same column twice
            /// gives two entries.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType) {
                System.Collections.Generic.List<FieldReference> flds = 
                        (this.Fields == null) ? 
                        new System.Collections.Generic.List<FieldReference>() :
                        new System.Collections.Generic.List<FieldReference>(this.Fields);
                FieldReference fld = new FieldReference((string)field);
                fld.AggregateType = aggType;
                flds.Add(fld);
                this.Fields = flds.ToArray();
            }
        }
        
        /// <summary>
        /// Bound to an application: takes the host from the repository, loads the schema by its
        /// namespace key and fixes the element name, so GetChanges and ImportData can find the
        /// element definition later.
        /// </summary>
        public ApplicationFeatureModules(IApplicationRepository app) {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationFeatureModules";
            App = app;
        }

        /// <summary>
        /// Builds an empty record for a given element type without a repository; GetChanges uses it
        /// so its result has the same schema.
        /// </summary>
        public ApplicationFeatureModules(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Unlike the other constructors, creates no storage, while Schema and every property read
        /// storage.
        /// </summary>
        public ApplicationFeatureModules() {}

        /// <summary>
        /// Copies the source's data rather than sharing it.
        /// </summary>
        public ApplicationFeatureModules(ZenriNex.IDataSource source) : this(source, true) {
        }

        /// <summary>
        /// ImportData runs before Schema is set, so inside it the new storage takes the schema of
        /// the empty XmlInfoSet made just above; the next two lines then give this record the
        /// source's schema and element name. The source must implement IProvidesSchema, or the
        /// casts throw InvalidCastException.
        /// </summary>
        public ApplicationFeatureModules(ZenriNex.IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Returns a new record, flagged ChangesOnly, holding only the columns listed in the
        /// changed-fields table; an Unchanged record gives an empty one. After Code and LongName
        /// were set, the result holds exactly those two values and the other properties return
        /// their empty defaults. Neither the status nor the table is copied, so the result reports
        /// Unchanged.
        /// </summary>
        public ApplicationFeatureModules GetChanges() {
            ApplicationFeatureModules mod = new ApplicationFeatureModules(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            mod.ChangesOnly = true;
            if (this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged) {
                return mod;
            }
            // A status other than Unchanged can exist without the table, for example when
            // ChangeStatus was set directly; then the result stays empty.
            if (this.storage.Contains(ChangedFieldsID)) {
                Hashtable changes = (Hashtable)this.storage[ChangedFieldsID];
                foreach (string field in changes.Keys) {
                    mod.storage[field] = this.storage[field];
                }
                return mod;
            }
            return mod;
        }

        /// <summary>
        /// Kept in storage under its own key rather than in a field, so it stays with the data when
        /// storage is shared through ImportData without copying; a missing key reads as Unchanged.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if (!this.storage.Contains("___ChangeStatus")) {
                    return ZenriNex.ChangeStatus.Unchanged;
                }
                else {
                    return (ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]);
                }
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        /// <summary>
        /// The interface's export goes to BaseNode's ExportData.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        public bool IsPresent(BaseField field) {
            return this.IsPresent((string)field);
        }

        /// <summary>
        /// True only for columns that had data at the last import, not for columns set through
        /// properties since then.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Each call makes a new ApplicationFeatureModulesTypeServices bound to the repository's
        /// host.
        /// </summary>
        public ApplicationFeatureModulesTypeServices Services(IApplicationRepository app) {
            return new ApplicationFeatureModulesTypeServices(app.Host);
        }
        
        /// <summary>
        /// Looks the schema up by namespace key on every call and returns the element type as
        /// FindElement gives it.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationFeatureModules");
        }
        
        /// <summary>
        /// Same lookup as GetCType, then the named field's definition.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationFeatureModules").FindField(fieldName);
        }
        
        /// <summary>
        /// Takes a single node only; anything else throws InvalidCastException. With copyData, a
        /// new XmlInfoSet gets this record's current schema and element name, imports the node and
        /// replaces storage. Without it, the node itself becomes storage, so later edits here write
        /// into the caller's object, and the cast throws if the node isn't an XmlInfoSet.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            if (!(data is ZenriNex.IDataSourceNode)) {
                throw new System.InvalidCastException();
            }
            if (copyData) {
                ZenriNex.XmlInfoSet storage = new ZenriNex.XmlInfoSet();
                storage.Schema = this.Schema;
                storage.SchemaElementName = this.SchemaElementName;
                storage.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                this.storage = storage;
            }
            else {
                this.storage = (ZenriNex.XmlInfoSet)data;
            }
            // Presence is judged against the source's own schema: each field of its element type
            // with non-null child data is marked in initializedFields.
            ZenriNex.Schema.ComplexType ctype = ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName);
            foreach (ZenriNex.Schema.ElementField field in ctype.Fields.Values) {
                if (data.GetChildData(field.Name) != null) {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        /// <summary>
        /// Schema and element name live on storage, so replacing storage in ImportData replaces
        /// them too.
        /// </summary>
        public override ZenriNex.Schema Schema {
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
        /// Called by every property setter after the value is written. The table is created on
        /// first use, whether the key is missing or holds DBNull. Keys are column names, so setting
        /// a column twice leaves one entry. The status becomes Changed even on a record marked New.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if ((this.storage[ChangedFieldsID] == DBNull.Value) || (this.storage[ChangedFieldsID] == null)) {
                this.storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable flds = (Hashtable)this.storage[ChangedFieldsID];
            flds[fieldName] = true;
        }
        
        /// <summary>
        /// Missing or DBNull values read as an empty string, so a stored null and an empty string
        /// can't be told apart here; the setter marks the column changed on every set, even with
        /// the same value.
        /// </summary>
        public string Code {
            get {
                object retval = this.storage["Code"];
                if ((retval == null) || (retval == DBNull.Value)) {
                    return ("");
                }
                return ((string)(retval));
            }
            set {
                this.storage["Code"] = value;
                this.ChangedField("Code");
            }
        }
        
        public string LongName {
            get {
                object retval = this.storage["LongName"];
                if ((retval == null) || (retval == DBNull.Value)) {
                    return ("");
                }
                return ((string)(retval));
            }
            set {
                this.storage["LongName"] = value;
                this.ChangedField("LongName");
            }
        }
        
        public string Description {
            get {
                object retval = this.storage["Description"];
                if ((retval == null) || (retval == DBNull.Value)) {
                    return ("");
                }
                return ((string)(retval));
            }
            set {
                this.storage["Description"] = value;
                this.ChangedField("Description");
            }
        }
        
        public string _CreatedBy {
            get {
                object retval = this.storage["_CreatedBy"];
                if ((retval == null) || (retval == DBNull.Value)) {
                    return ("");
                }
                return ((string)(retval));
            }
            set {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        
        /// <summary>
        /// Missing or DBNull dates read as Radeo.Utilities.Utility.NullDate rather than throwing on
        /// the cast.
        /// </summary>
        public System.DateTime _CreatedDate {
            get {
                object retval = this.storage["_CreatedDate"];
                if ((retval == null) || (retval == DBNull.Value)) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(retval));
            }
            set {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        
        public string _ModifiedBy {
            get {
                object retval = this.storage["_ModifiedBy"];
                if ((retval == null) || (retval == DBNull.Value)) {
                    return ("");
                }
                return ((string)(retval));
            }
            set {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        
        public System.DateTime _ModifiedDate {
            get {
                object retval = this.storage["_ModifiedDate"];
                if ((retval == null) || (retval == DBNull.Value)) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(retval));
            }
            set {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        
        /// <summary>
        /// Same pattern as the other text columns: empty string when absent, changed mark on every
        /// set.
        /// </summary>
        public string ID {
            get {
                object retval = this.storage["ID"];
                if ((retval == null) || (retval == DBNull.Value)) {
                    return ("");
                }
                return ((string)(retval));
            }
            set {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }

        /// <summary>
        /// Explicit interface form of import; hands the data to BaseNode's ImportData.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            base.ImportData(data);
        }
    }

    /// <summary>
    /// Holds only the query host; Instance builds a new one from the application's host on every
    /// call.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute]
    public class ApplicationTemplatesAdditionalFilesTypeServices {
        private ZenriNex.IQueryEngineHost host;

        public static ApplicationTemplatesAdditionalFilesTypeServices Instance(AppObjects app) {
            return new ApplicationTemplatesAdditionalFilesTypeServices(app.Host);
        }
        
        public ApplicationTemplatesAdditionalFilesTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }

    /// <summary>
    /// Typed list over an XmlSequence: items are wrapped on the way out and exported on the way in,
    /// so the sequence stores data sources, not item objects.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationTemplatesAdditionalFiles")]
    public class ApplicationTemplatesAdditionalFilesSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
        /// <summary>
        /// Holds the entries; Schema, SchemaElementName, Count and both ExportData forms read it.
        /// </summary>
        private ZenriNex.XmlSequence sequence;
        public bool ChangesOnly;

        /// <summary>
        /// A null or empty array converts to null, not to an empty sequence; otherwise the elements
        /// are added through AddArray.
        /// </summary>
        public static implicit operator ApplicationTemplatesAdditionalFilesSequence(System.Array arr) {
            if ((arr == null) || (arr.Length == 0)) {
                return (null);
            }
            ApplicationTemplatesAdditionalFilesSequence seq = new ApplicationTemplatesAdditionalFilesSequence();
            seq.AddArray(arr);
            return (seq);
        }

        public override ZenriNex.XmlSequence GetSequence()
        {
            return sequence;
        }

        public override System.Type GetNodeType()
        {
            return typeof(ApplicationTemplatesAdditionalFiles);
        }

        /// <summary>
        /// Sets schema and element name on the new XmlSequence by the namespace key.
        /// </summary>
        public ApplicationTemplatesAdditionalFilesSequence(ZenriNex.IApplicationRepository app) {
            sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationTemplatesAdditionalFiles";
        }

        public ApplicationTemplatesAdditionalFilesSequence() {
            sequence = new ZenriNex.XmlSequence();
        }

        /// <summary>
        /// Builds the XmlSequence from seq viewed as an ICollection.
        /// </summary>
        public ApplicationTemplatesAdditionalFilesSequence(ZenriNex.IDataSourceSequence seq) {
            sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
        }

        public ApplicationTemplatesAdditionalFilesSequence(ZenriNex.IDataSource source) : this(source, true) {
        }

        /// <summary>
        /// No XmlSequence is made here; ImportData assigns one in both branches.
        /// </summary>
        public ApplicationTemplatesAdditionalFilesSequence(ZenriNex.IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }

        /// <summary>
        /// Passes the direction flag and the column name together as one object array to
        /// BaseSequence.Sort.
        /// </summary>
        public void Sort(bool ascDesc, ApplicationTemplatesAdditionalFiles.BaseField field) {
            base.Sort(new object[] {ascDesc, (string)field});
        }

        public int Count {
            get {
                return (sequence.Count);
            }
        }
        
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return (sequence);
        }
        
        public override ZenriNex.IDataSourceSequence ExportData() {
            return (sequence);
        }

        public void ImportData(ZenriNex.IDataSource data) {
            this.ImportData(data, true);
        }

        /// <summary>
        /// A lone node is first wrapped in a one-entry XmlSequence, so a single record imports as a
        /// list of one. Copying needs a sequence, otherwise InvalidCastException; without copying,
        /// the data becomes the sequence itself and must be an XmlSequence.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            if (data is ZenriNex.IDataSourceNode) {
                data = new ZenriNex.XmlSequence(false, new object[] {data});
            }
            if (copy) {
                if (!(data is ZenriNex.IDataSourceSequence)) {
                    throw new System.InvalidCastException();
                }
                ZenriNex.XmlSequence new_sequence = new ZenriNex.XmlSequence(false);
                new_sequence.ImportData(data as ZenriNex.IDataSourceSequence);
                this.sequence = new_sequence;
            }
            else {
                this.sequence = (ZenriNex.XmlSequence)data;
            }
        }
        
        public override ZenriNex.Schema Schema {
            get {
                return (this.sequence.Schema);
            }
            set {
                this.sequence.Schema = value;
            }
        }
        
        public override string SchemaElementName {
            get {
                return (this.sequence.SchemaElementName);
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// One-based: this[1] reads sequence[0], and this[0] asks for index -1. The getter wraps
        /// the stored data with the copy flag false on every read; the setter marks the item
        /// Changed before storing its exported data.
        /// </summary>
        public ApplicationTemplatesAdditionalFiles this[int index] {
            get {
                ZenriNex.IDataSource data;
                ApplicationTemplatesAdditionalFiles result;
                data = this.sequence[index - 1] as ZenriNex.IDataSource;
                result = new ApplicationTemplatesAdditionalFiles(data, false);
                return (result);
            }
            set {
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                this.sequence[index - 1] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Marks the item New before storing its exported data.
        /// </summary>
        public void Add(ApplicationTemplatesAdditionalFiles item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Searches by column name and value; no match gives null, otherwise a wrapper built with
        /// the copy flag false.
        /// </summary>
        public ApplicationTemplatesAdditionalFiles Find(ApplicationTemplatesAdditionalFiles.BaseField field, object val) {
            ZenriNex.IDataSourceNode result;
            result = this.sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
            if (result == null) {
                return (null);
            }
            return (new ApplicationTemplatesAdditionalFiles(result, false));
        }
        
        /// <summary>
        /// Marks the item New like Add. position goes to XmlSequence.Insert as given, without the
        /// one-based shift the indexer applies.
        /// </summary>
        public void Insert(int position, ApplicationTemplatesAdditionalFiles item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// The item is marked Removed, then its exported data is taken out of the sequence.
        /// </summary>
        public void Remove(ApplicationTemplatesAdditionalFiles item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Removed;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(ApplicationTemplatesAdditionalFiles item) {
            return (this.sequence.IndexOf(item.ExportData()));
        }
        
        /// <summary>
        /// Walks every entry in order and collects the changed part of each one whose status isn't
        /// Unchanged. The copies go in through Add, which marks each of them New.
        /// </summary>
        public ApplicationTemplatesAdditionalFilesSequence GetChanges() {
            ApplicationTemplatesAdditionalFilesSequence changes = new ApplicationTemplatesAdditionalFilesSequence();
            changes.ChangesOnly = true;
            foreach (ZenriNex.IDataSourceNode node in this.sequence) {
                ApplicationTemplatesAdditionalFiles item = new ApplicationTemplatesAdditionalFiles(node);
                if (item.ChangeStatus != ZenriNex.ChangeStatus.Unchanged) {
                    changes.Add(item.GetChanges());
                }
            }
            return changes;
        }
    }
}
