/*
 * Defines the BL__SetAdminPassword record, with EMail, OldPassword, NewPassword and ID string
 * fields, and a typed 1-based list of such records over an XmlSequence. A record keeps its values,
 * its change status and a table of changed field names as keys of one XmlInfoSet storage. Each
 * property setter writes the value and then calls ChangedField, which marks the record UpdateReady
 * and notes the field name. GetChanges on a record copies just the noted fields into a new record,
 * and GetChanges on the list gathers those partial records for every item whose status is not
 * NoChange. Nested types supply field name tokens, a field-list builder for queries and equality
 * predicate text.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using ZenriNex;
    using BribeNia.DbFramework.Schema;
    using static BribeNia.DbFramework.Schema.Interfaces;
    
/// <summary>
    /// BL__SetAdminPasswordSequence
    /// </summary>
    [CeliumGeneratedAttribute()]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__SetAdminPassword")]
    public class BL__SetAdminPasswordSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        /// <summary>
        /// Single backing store; every list member and the Schema and SchemaElementName properties
        /// go through it.
        /// </summary>
        private XmlSequence sequence;
        public bool ChangesOnly;
        
        /// <summary>
        /// Null or empty arrays convert to null, not to an empty list.
        /// </summary>
        public static implicit operator BL__SetAdminPasswordSequence(System.Array arr) {
            if ((arr == null) 
                        || (arr.Length == 0)) {
                return null;
            }
            BL__SetAdminPasswordSequence _seq = new BL__SetAdminPasswordSequence();
            _seq.AddArray(arr);
            return _seq;
        }
        public override XmlSequence GetSequence() {
            return this.sequence;
        }
        public override Type GetNodeType() {
            return typeof(BL__SetAdminPassword);
        }
        /// <summary>
        /// Binds the list to the schema found under the namespace identifier and to the
        /// BL__SetAdminPassword element name.
        /// </summary>
        public BL__SetAdminPasswordSequence(IApplicationRepository app) {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BL__SetAdminPassword";
        }
        public BL__SetAdminPasswordSequence() {
            this.sequence = new XmlSequence();
        }
        public BL__SetAdminPasswordSequence(IDataSourceSequence seq) {
            this.sequence = new XmlSequence(seq);
        }
        public BL__SetAdminPasswordSequence(IDataSource source) : 
                this(source, true) {
        }
        public BL__SetAdminPasswordSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        /// <summary>
        /// Passes the sort direction and the field's name, obtained through BaseField's implicit
        /// string conversion, to the base Sort.
        /// </summary>
        public void Sort(bool ascDesc, BL__SetAdminPassword.BaseField field) {
            base.Sort(new object[] {
                        ascDesc,
                        ((string)(field))});
        }
        public int Count {
            get {
                return this.sequence.Count;
            }
        }
        IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        public override IDataSourceSequence ExportData() {
            return this.sequence;
        }
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        /// <summary>
        /// A lone node is wrapped in a one-element sequence first. Copying requires a sequence,
        /// else InvalidCastException, and imports into a new XmlSequence. Not copying makes the
        /// input the store directly, which then has to be an XmlSequence.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            IDataSourceNode node = (data as IDataSourceNode);
            if ((node != null)) {
                data = new XmlSequence(false, new object[] {
                            data});
            }
            if (copy) {
                if ((data is IDataSourceSequence) == false) {
                    throw new InvalidCastException();
                }
                XmlSequence _seq = new XmlSequence(false);
                _seq.ImportData((data as IDataSourceSequence));
                this.sequence = _seq;
            }
            else {
                this.sequence = ((XmlSequence)(data));
            }
        }
        public override Schema Schema {
            get {
                return this.sequence.Schema;
            }
            set {
                this.sequence.Schema = value;
            }
        }
        public override string SchemaElementName {
            get {
                return this.sequence.SchemaElementName;
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }
        /// <summary>
        /// The index is 1-based. The getter builds a record with copy false, so the record's
        /// storage is the list's own node (which must be an XmlInfoSet), and setter calls on that
        /// record change the list. The setter stamps UpdateReady on the value before storing its
        /// export.
        /// </summary>
        public BL__SetAdminPassword this[int index] {
            get {
                BL__SetAdminPassword _item = new BL__SetAdminPassword((this.sequence[(index - 1)] as IDataSource), false);
                return _item;
            }
            set {
                value.ChangeStatus = ChangeStatus.UpdateReady;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        public void Add(BL__SetAdminPassword item) {
            item.ChangeStatus = ChangeStatus.InsertReady;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Returns null when nothing matches the field and value; a hit is wrapped without copying,
        /// so edits reach the stored node.
        /// </summary>
        public BL__SetAdminPassword Find(BL__SetAdminPassword.BaseField field, object val) {
            IDataSourceNode d = (this.sequence.Find(field, val) as IDataSourceNode);
            if ((d == null)) {
                return null;
            }
            return new BL__SetAdminPassword(d, false);
        }
        public void Insert(int position, BL__SetAdminPassword item) {
            item.ChangeStatus = ChangeStatus.InsertReady;
            this.sequence.Insert(position, item.ExportData());
        }
        /// <summary>
        /// The item is stamped DeleteReady before its exported data is removed from the underlying
        /// sequence.
        /// </summary>
        public void Remove(BL__SetAdminPassword item) {
            item.ChangeStatus = ChangeStatus.DeleteReady;
            this.sequence.Remove(item.ExportData());
        }
        public int IndexOf(BL__SetAdminPassword item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Each node is copied into a new record, and only records whose status differs from
        /// NoChange contribute, each as its reduced GetChanges record. Example: a record whose
        /// changed-field table lists only EMail contributes a record holding just EMail.
        /// </summary>
        public BL__SetAdminPasswordSequence GetChanges() {
            BL__SetAdminPasswordSequence _seq = new BL__SetAdminPasswordSequence();
            _seq.ChangesOnly = true;
            foreach (IDataSourceNode _node in this.sequence) {
                BL__SetAdminPassword _item = new BL__SetAdminPassword(_node);
                if ((_item.ChangeStatus != ChangeStatus.NoChange)) {
                    _seq.Add(_item.GetChanges());
                }
            }
            return _seq;
        }
    }
    
    /// <summary>
    /// BL__SetAdminPassword
    /// </summary>
    [CeliumGeneratedAttribute()]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__SetAdminPassword")]
    public class BL__SetAdminPassword : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__SetAdminPassword {
        /// <summary>
        /// Storage key under which ChangedField keeps a Hashtable of changed field names;
        /// GetChanges reads the same key.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on records produced by GetChanges.
        /// </summary>
        public bool ChangesOnly;
        private IQueryEngineHost host;
        /// <summary>
        /// Names of schema fields that had data at import. Setters do not add to it, so IsPresent
        /// reflects only imported values.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        [CeliumGeneratedAttribute()]
        public class QueryRequest : QuerySource.QueryRequestDetails {
            /// <summary>
            /// Rebuilds Fields as a new array: existing references are copied into a list, a
            /// reference to the given field with the given aggregate type is appended, and the
            /// array is replaced. Example: with two fields listed the call leaves three; with
            /// Fields null it leaves one.
            /// </summary>
            public void AddField(BL__SetAdminPassword.BaseField  field, AggregateType aggType) {
                System.Collections.Generic.List<FieldReference> fieldList = ((this.Fields == null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields));
                FieldReference newRef = new FieldReference(field);
                newRef.AggregateType = aggType;
                fieldList.Add(newRef);
                this.Fields = fieldList.ToArray();
            }
        }
        
        /// <summary>
        /// Creates an empty record bound to the schema found under the namespace identifier and to
        /// the BL__SetAdminPassword element, and keeps the host and the application.
        /// </summary>
        public BL__SetAdminPassword(IApplicationRepository app) {
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BL__SetAdminPassword";
            this.App = app;
        }
        /// <summary>
        /// Empty record taking its schema and element name from the caller; no host or application
        /// is stored.
        /// </summary>
        public BL__SetAdminPassword(Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        public BL__SetAdminPassword() {
        }
        public BL__SetAdminPassword(IDataSource source) : 
                this(source, true) {
        }
        /// <summary>
        /// Storage is created before ImportData because the copy branch reads Schema and
        /// SchemaElementName through it. Afterwards both are replaced by the source's values, so
        /// the source must implement IProvidesSchema.
        /// </summary>
        public BL__SetAdminPassword(IDataSource source, bool copy) {
            this.storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = (source as IProvidesSchema).Schema;
            this.SchemaElementName = (source as IProvidesSchema).SchemaElementName;
        }
        /// <summary>
        /// Returns a new record flagged ChangesOnly on every path. It stays empty when the status
        /// is NoChange or no changed-field table exists; otherwise each noted field's value is
        /// copied. Example: after setting EMail and NewPassword, the result holds those two values
        /// and not OldPassword or ID.
        /// </summary>
        public BL__SetAdminPassword GetChanges() {
            BL__SetAdminPassword _item = new BL__SetAdminPassword(this.Schema, this.Schema.FindElement(SchemaElementName));
            _item.ChangesOnly = true;
            if ((this.ChangeStatus == ChangeStatus.NoChange)) {
                return _item;
            }
            if (storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable _changedFields = (storage[ChangedFieldsID] as System.Collections.Hashtable);
                foreach (string _key in _changedFields.Keys) {
                    _item.storage[_key] = this.storage[_key];
                }
                return _item;
            }
            else {
                return _item;
            }
        }
        /// <summary>
        /// The status lives in storage under "___ChangeStatus"; a missing entry reads as NoChange.
        /// </summary>
        public ChangeStatus ChangeStatus {
            get {
                if (this.storage.Contains("___ChangeStatus") == false) {
                    return ChangeStatus.NoChange;
                } else {
                    return ((ChangeStatus)(storage["___ChangeStatus"]));
                }
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }

        IDataSource ISupportsSaxda.ExportData() {
            return base.ExportData();
        }
        
        /// <summary>
        /// Converts the field token to its name and checks the imported-field set.
        /// </summary>
        public bool IsPresent(BL__SetAdminPassword.BaseField  field) {
            return this.IsPresent((string)(field));
        }
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }
        /// <summary>
        /// Looks up the BL__SetAdminPassword element in the schema under the namespace identifier
        /// and returns it as a ComplexType, or null if it is not one.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return (app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__SetAdminPassword")
                        as ZenriNex.Schema.ComplexType);
        }
        /// <summary>
        /// Same lookup as GetCType, followed by the named field's definition from that complex
        /// type.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return (app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__SetAdminPassword") as ZenriNex.Schema.ComplexType).FindField(fieldName);
        }
        /// <summary>
        /// The input must be a node, else InvalidCastException. With copyData, a new XmlInfoSet
        /// takes this record's schema and element name and imports the node together with the
        /// changed-fields key. Without it, the node itself becomes storage and must be an
        /// XmlInfoSet. Then every schema field of the data's element with non-null child data is
        /// recorded for IsPresent.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if ((data as IDataSourceNode) == null) {
                throw new InvalidCastException();
            }
            if (copyData) {
                XmlInfoSet _storage = new XmlInfoSet();
                _storage.Schema = this.Schema;
                _storage.SchemaElementName = this.SchemaElementName;
                _storage.ImportData((data as IDataSourceNode), ChangedFieldsID);
                this.storage = _storage;
            }
            else {
                this.storage = ((XmlInfoSet)(data));
            }
            foreach (ZenriNex.Schema.ElementField f in ((data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)) {
                if ((data.GetChildData(f.Name) != null)) {
                    this.initializedFields[f.Name] = true;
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
        /// Called by every property setter after the value is written. It marks the record
        /// UpdateReady, creates the changed-field table when the entry is null or DBNull, and then
        /// records the name. Repeated changes to one field leave a single entry.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ChangeStatus.UpdateReady;
            if (((this.storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null))) {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable _changedFields = (storage[ChangedFieldsID] as System.Collections.Hashtable);
            _changedFields[fieldName] = true;
        }
        /// <summary>
        /// Builds a new services object from app.Host on every call.
        /// </summary>
        public BL__SetAdminPasswordTypeServices Services(IApplicationRepository app) {
            return new BL__SetAdminPasswordTypeServices(app.Host);
        }
        /// <summary>
        /// A null or DBNull entry reads as an empty string, so the getter returns the same result
        /// for a missing value and for ""; IsPresent tells imported values apart. Every set records
        /// EMail as changed, even when the new value equals the old one.
        /// </summary>
        public string EMail {
            get {
                object val = this.storage["EMail"];
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                this.storage["EMail"] = value;
                this.ChangedField("EMail");
            }
        }
        /// <summary>
        /// Same rule as EMail: null or DBNull reads as "", and each set marks OldPassword changed.
        /// </summary>
        public string OldPassword {
            get {
                object val = this.storage["OldPassword"];
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                this.storage["OldPassword"] = value;
                this.ChangedField("OldPassword");
            }
        }
        /// <summary>
        /// Same rule as EMail, applied to the NewPassword storage key.
        /// </summary>
        public string NewPassword {
            get {
                object val = this.storage["NewPassword"];
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                this.storage["NewPassword"] = value;
                this.ChangedField("NewPassword");
            }
        }
        /// <summary>
        /// Same rule as EMail, applied to the ID storage key.
        /// </summary>
        public string ID {
            get {
                object val = this.storage["ID"];
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(val));
            }
            set {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }
        /// <summary>
        /// Wraps a field name. Its implicit conversion to string is what Sort and IsPresent use to
        /// turn a token into a storage key.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class BaseField
        {
            private string field;
            public BaseField(string field) {
                this.field = field;
            }
            public static implicit operator string(BL__SetAdminPassword.BaseField bf) {
                return bf.field;
            }
        }

        /// <summary>
        /// Per-field subclasses give each field its own type and add nothing beyond the name they
        /// pass up.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class EMailField : BL__SetAdminPassword.BaseField
        {
            public EMailField(string a) : base(a) {
            }
        }

        [CeliumGeneratedAttribute()]
        public class OldPasswordField : BL__SetAdminPassword.BaseField
        {
            public OldPasswordField(string a) : base(a) {
            }
        }

        [CeliumGeneratedAttribute()]
        public class NewPasswordField : BL__SetAdminPassword.BaseField
        {
            public NewPasswordField(string a) : base(a) {
            }
        }

        [CeliumGeneratedAttribute()]
        public class IDField : BL__SetAdminPassword.BaseField
        {
            public IDField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Holds the text of one equality condition built by Pred.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Predicate
        {
            public string Text;
        }
        /// <summary>
        /// Each method builds the field name, " =", and the value wrapped in double quotes. A null
        /// value throws NullReferenceException from ToString. Example: Pred.ID("42") gives the text
        /// ID ="42".
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Pred
        {
            public static Predicate EMail(string val) {
                string delim = "\"";
                Predicate retval = new Predicate();
                retval.Text = ("EMail =" + (delim + (val.ToString() + delim)));
                return retval;
            }
            public static Predicate OldPassword(string val) {
                string delim = "\"";
                Predicate retval = new Predicate();
                retval.Text = ("OldPassword =" + (delim + (val.ToString() + delim)));
                return retval;
            }
            public static Predicate NewPassword(string val) {
                string delim = "\"";
                Predicate retval = new Predicate();
                retval.Text = ("NewPassword =" + (delim + (val.ToString() + delim)));
                return retval;
            }
            public static Predicate ID(string val) {
                string delim = "\"";
                Predicate retval = new Predicate();
                retval.Text = ("ID =" + (delim + (val.ToString() + delim)));
                return retval;
            }
        }
        
        /// <summary>
        /// Shared tokens whose names match the storage keys used by the properties, for passing to
        /// Sort, Find, IsPresent and QueryRequest.AddField.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Fields
        {
            public static EMailField EMail = new EMailField("EMail");
            public static OldPasswordField OldPassword = new OldPasswordField("OldPassword");
            public static NewPasswordField NewPassword = new NewPasswordField("NewPassword");
            public static IDField ID = new IDField("ID");
        }
    }    
}
