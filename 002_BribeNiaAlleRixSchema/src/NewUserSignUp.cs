/*
 * Typed wrappers over ZenriNex storage for two schema element types, a sequence of sign-up
 * records, and thin per-type service holders. Each node class keeps its fields, its change status
 * and a Hashtable of changed field names inside one XmlInfoSet. Property setters, ChangedField and
 * GetChanges all work through that shared storage. The sequence class wraps an XmlSequence of
 * exported node data and stamps each record's ChangeStatus as it is added, inserted, replaced or
 * removed. Its GetChanges wraps each element in a node and keeps only those not Unchanged, each
 * reduced to its changed fields.
 */
using System;
using System.Collections;

using static BribeNia.AlleRix.Schema.Interfaces;
using ZenriNex;

//-------------------Test Action-------------------------------------
namespace BribeNia.AlleRix.Schema
{
    /// <summary>
    /// Node wrapper for the BL__TestAction element with Name and ID string fields. All of its state
    /// lives in the inherited storage object, so replacing storage, as ImportData does, replaces
    /// every field, the change status and the changed-field list at once.
    /// </summary>
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BL__TestAction")]
    public class BL__TestAction : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBL__TestAction {
        /// <summary>
        /// Storage key under which ChangedField keeps a Hashtable of modified field names; the
        /// triple-underscore prefix keeps it apart from schema field names such as Name and ID. It
        /// is also passed to XmlInfoSet.ImportData when data is copied in.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on the objects GetChanges builds, marking them as holding changed fields
        /// only.
        /// </summary>
        public bool ChangesOnly = false;
        /// <summary>
        /// Assigned only by the constructor that takes an application repository; the other
        /// constructors leave it null.
        /// </summary>
        private ZenriNex.IQueryEngineHost host= null;
        /// <summary>
        /// Names of schema fields found non-null in data passed to ImportData. Property setters do
        /// not add to it, so IsPresent reports what arrived with imported data, not what was
        /// assigned later.
        /// </summary>
        private System.Collections.Hashtable initializedFields= new System.Collections.Hashtable();
        
        //Retrieves the empty-shell from the Application
        public BL__TestAction(ZenriNex.IApplicationRepository app)
        {
            storage = new ZenriNex.XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            SchemaElementName = "BL__TestAction";
            App = app;
        }

        /// <summary>
        /// Builds an empty node bound to a given schema and element type; GetChanges uses it so a
        /// change set shares this object's schema and element name.
        /// </summary>
        public BL__TestAction(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            storage = new ZenriNex.XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }
        /// <summary>
        /// Assigns no storage here, unlike the other constructors.
        /// </summary>
        public BL__TestAction()
        { }

        /// <summary>
        /// Copies the source data by default; see the two-argument form.
        /// </summary>
        public BL__TestAction(ZenriNex.IDataSource source) : this(source, true) { }

        /// <summary>
        /// ImportData runs first because it replaces storage; Schema and SchemaElementName are set
        /// afterwards so they land on the storage it installed and take the source's values. With
        /// copy false the new object shares the source's XmlInfoSet, so later edits through either
        /// are seen by both.
        /// </summary>
        public BL__TestAction(ZenriNex.IDataSource source, bool copy) {
            storage = new ZenriNex.XmlInfoSet();
            ImportData(source, copy);
            Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;

        }
        /// <summary>
        /// Returns a fresh node of the same element holding only the fields named in the
        /// changed-field table. Example: after setting Name to "a" and then ID to "7", the table
        /// holds Name and ID, so the change set gets both values. Neither this node's ChangeStatus
        /// nor its table is copied.
        /// </summary>
        public BL__TestAction GetChanges() {
            BL__TestAction changeSet = new BL__TestAction(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            changeSet.ChangesOnly = true;
            // No status stored, or stored as Unchanged: the change set stays empty.
            if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
                return changeSet;
            // A node whose status was set directly, without any setter calling ChangedField, can
            // be Changed yet have no table; it also yields an empty change set.
            if (storage.Contains(ChangedFieldsID)) {
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                foreach (string fieldName in changedFields.Keys) {
                    changeSet.storage[fieldName] = storage[fieldName];
                }
                return changeSet;
            }
            return changeSet;
        }
        /// <summary>
        /// Kept in storage under "___ChangeStatus" so it travels with the data whenever storage is
        /// exported or shared; a missing key reads as Unchanged.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus { 
            get { 
            if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.Unchanged; 
            return (ZenriNex.ChangeStatus)storage["___ChangeStatus"]; 
            } 
            set { 
                storage["___ChangeStatus"] = value; 
            } 
        }

        /// <summary>
        /// Explicit interface implementation that delegates to BaseNode's export.
        /// </summary>
        ZenriNex.IDataSource  ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();        }
        /// <summary>
        /// Relies on BaseField's implicit string conversion to get the field name.
        /// </summary>
        public bool IsPresent(BaseField field) { return IsPresent((string)field); }
        public bool IsPresent(string fieldName) { return initializedFields.Contains(fieldName); }
        /// <summary>
        /// Both helpers look the schema up by its fixed identifier on every call and return the
        /// FindElement or FindField result as is.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) { return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__TestAction"); } 
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) { return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__TestAction").FindField(fieldName); }

        //Note: - ignores schema; currently BaseNode supports only Xml serialization, and the schema will be the same as it was at export.
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            // Only single nodes are accepted; any other source throws InvalidCastException before
            // storage is touched.
            if (!(data is ZenriNex.IDataSourceNode))
                throw new InvalidCastException();
            if (copyData) {
                ZenriNex.XmlInfoSet newStorage = new XmlInfoSet();
                // The new storage takes this object's current schema and element name; the
                // source-based constructors overwrite both right after this method returns.
                newStorage.Schema = this.Schema;
                newStorage.SchemaElementName = SchemaElementName;
                newStorage.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);

                storage = newStorage;
            }
            else {
                // Without copying, storage becomes the source object itself, so the cast throws
                // InvalidCastException if the node is not an XmlInfoSet.
                storage = (XmlInfoSet)data;
            }
            // Walks the field definitions of the source's own schema element and records each
            // field whose child data is non-null. Existing entries are never cleared, so repeated
            // imports only add names.
            foreach (ZenriNex.Schema.ElementField fd in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values) {
                if (data.GetChildData(fd.Name) != null)
                    initializedFields[fd.Name] = true;
            }
        }

        #region IProvidesSchema Members
        /// <summary>
        /// Schema and element name live on storage rather than in this class, so they follow
        /// whichever storage is current.
        /// </summary>
        public override ZenriNex.Schema Schema {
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
        #endregion
        /// <summary>
        /// Called by every property setter. It marks the node Changed and records the field name,
        /// creating the table when the key holds null or DBNull. Setting the same field twice
        /// writes the same key, so each name is listed once. Assigning an unchanged value still
        /// counts as a change.
        /// </summary>
        public override void ChangedField(string fieldName) {
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new Hashtable();
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }
        /// <summary>
        /// Creates a new services object bound to the application's host on each call.
        /// </summary>
        [CeliumGenerated]
        public BL__TestActionTypeServices  Services(ZenriNex.IApplicationRepository app) {
            return new BL__TestActionTypeServices(app.Host);
        }
        /// <summary>
        /// Reads return "" when the field is absent, null or DBNull, so an empty string and a
        /// missing value look the same; IsPresent tells them apart for imported data.
        /// </summary>
        public string Name {
            get {
                object fieldValue = storage["Name"];
                if (fieldValue == null || fieldValue == System.DBNull.Value) return "";
                return (string)fieldValue;
            }
            // Storing the value and recording the change go together. Writing storage directly
            // would skip the changed-field table, and GetChanges would miss the field.
            set {
                storage["Name"] = value;
                ChangedField("Name");
            }
        }
        public string ID {
            get {
                object fieldValue = storage["ID"];
                if (fieldValue == null || fieldValue == System.DBNull.Value) return "";
                return (string)fieldValue;
            }
            set {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }
        /// <summary>
        /// Explicit interface import that forwards to BaseNode's single-argument ImportData.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            base.ImportData(data);
        }
        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            /// <summary>
            /// Rebuilds the Fields array with one more entry on each call, starting from an empty
            /// list when Fields is null. Example: with two references present, adding Name with an
            /// aggregate type leaves three, the new one last.
            /// </summary>
            public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
                var fieldsList = Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(Fields);
                var fieldReference = new ZenriNex.FieldReference((string)field);
                fieldReference.AggregateType = aggType;
                fieldsList.Add(fieldReference);
                Fields = fieldsList.ToArray();
            }
        }
        [CeliumGenerated]
        public class BaseField {
            string field;
            public BaseField(string field) {
                this.field = field;
            }
            public static implicit operator string(BaseField bf) { return bf.field; }
        }
        [CeliumGenerated]
        public class NameField : BaseField {
            public NameField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class IDField : BaseField {
            public IDField(string a) : base(a) { }
        }
        /// <summary>
        /// Holds query text built by Pred.
        /// </summary>
        [CeliumGenerated]
        public class Predicate {
            public string Text;
        }
        [CeliumGenerated]
        public class Pred {
            /// <summary>
            /// For "Ann" the text is Name ="Ann". A null val throws NullReferenceException from
            /// ToString.
            /// </summary>
            public static Predicate Name(string val) {
                string delim = "\"";
                Predicate retVal = new Predicate();
                retVal.Text = "Name =" + delim + val.ToString() + delim;
                return retVal;
            }
            public static Predicate ID(string val) {
                string delim = "\"";
                Predicate retVal = new Predicate();
                retVal.Text = "ID =" + delim + val.ToString() + delim;
                return retVal;
            }
        }
        [CeliumGenerated]
        public class Fields {
            public Fields() {
            }
            public static NameField Name = new NameField("Name");
            public static IDField ID = new IDField("ID");
        }
    }
}//-------------------Test Action-------------------------------------

//-------------------User SignUp Service-------------------------------------
namespace BribeNia.AlleRix.Schema
{
/// <summary>
/// Holds the query host for sign-up records and nothing else; Instance builds a new object on every
/// call.
/// </summary>
[CeliumGenerated]
public class BL__NewUserSignUpTypeServices
{
	public static BL__NewUserSignUpTypeServices Instance(AppObjects app)
	{
		return new BL__NewUserSignUpTypeServices(app.Host);
	}
	ZenriNex.IQueryEngineHost host = null;
	public BL__NewUserSignUpTypeServices(ZenriNex.IQueryEngineHost host) {
		this.host = host;
	}
}
}
//-------------------User SignUp Service-------------------------------------

//--------------------------------User SignUp Sequence--------------------------
namespace BribeNia.AlleRix.Schema
{
    /// <summary>
    /// Sequence of BL__NewUserSignUp records backed by one XmlSequence that holds each record's
    /// exported data. Every operation reads or replaces that inner sequence, and the add, insert,
    /// replace and remove paths stamp ChangeStatus on the item before exporting it.
    /// </summary>
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BL__NewUserSignUp")]
    public class BL__NewUserSignUpSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
        private ZenriNex.XmlSequence sequence;
        
        /// <summary>
        /// Converts an array to a sequence. A null or empty array yields null rather than an empty
        /// sequence; any other array goes through the base AddArray.
        /// </summary>
        public static implicit operator BL__NewUserSignUpSequence(System.Array arr) {
            if (arr==null || arr.Length==0) return null;
            BL__NewUserSignUpSequence s = new BL__NewUserSignUpSequence();
            s.AddArray(arr);
            return s;
        }
        public override ZenriNex.XmlSequence GetSequence() {
            return sequence;
        }

        /// <summary>
        /// Tells BaseSequence which node type its elements are.
        /// </summary>
        public override Type GetNodeType() {
            return typeof(BL__NewUserSignUp);
        }

        /// <summary>
        /// Set to true on the sequences GetChanges builds.
        /// </summary>
        public bool ChangesOnly = false;

        //Used to retrieve the empty shell of an SEQUENCE from an externally-available instance of 
        //the Application object 
        public BL__NewUserSignUpSequence(ZenriNex.IApplicationRepository app)
        {
            // The XmlSequence must exist before Schema and SchemaElementName are set, because both
            // setters write into it.
            this.sequence = new XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "BL__NewUserSignUp";

        }
        //Used to create an empty sequence
        public BL__NewUserSignUpSequence()
        {
            sequence = new XmlSequence();
        }
        //Used to create a sequence from an existing sequence 
        public BL__NewUserSignUpSequence(ZenriNex.IDataSourceSequence seq) {
            // Builds a new XmlSequence from the given sequence.
            sequence = new XmlSequence(seq);
        }
        //Used to create a sequence from existing data
        public BL__NewUserSignUpSequence(ZenriNex.IDataSource source) : this(source, true) { }
        public BL__NewUserSignUpSequence(ZenriNex.IDataSource source, bool copy) {
            // ImportData assigns the inner sequence, so this constructor leaves it unset only if
            // ImportData throws.
            this.ImportData(source, copy);
        }
        /// <summary>
        /// Sorts by field name through BaseSequence, which decides what each value of ascDesc
        /// means.
        /// </summary>
        public void Sort(bool ascDesc, BL__NewUserSignUp.BaseField field) { base.Sort(ascDesc, (string)field); }
        
        public int Count { 
            get { return sequence.Count; } 
        }
        /// <summary>
        /// Both export paths return the live XmlSequence, not a copy, so changes made through it
        /// show up in this wrapper.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return sequence;
        }
        public override ZenriNex.IDataSourceSequence ExportData() {
            return sequence;
        }
        public void ImportData(ZenriNex.IDataSource data) {
            ImportData(data, true);
        }
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            // A single node is first wrapped into a one-element XmlSequence so both branches below
            // see a sequence.
            if (data is ZenriNex.IDataSourceNode)
                data = new ZenriNex.XmlSequence(false, new object[] { data });
            // The copy branch checks the type and fills a fresh XmlSequence. The other branch
            // casts and shares the given object, throwing InvalidCastException if it is not an
            // XmlSequence.
            if (copy) {
                if (!(data is ZenriNex.IDataSourceSequence))
                    throw new InvalidCastException();
                ZenriNex.XmlSequence newSequence = new ZenriNex.XmlSequence(false);
                newSequence.ImportData(data as ZenriNex.IDataSourceSequence);
                this.sequence = newSequence;
            }
            else this.sequence = (XmlSequence)data;
        }
        #region IProvidesSchema Members
        public override ZenriNex.Schema Schema {
            get {
                return sequence.Schema;
            }
            set {
                sequence.Schema = value;
            }
        }
        public override string SchemaElementName {
            get {
                return sequence.SchemaElementName;
            }
            set {
                sequence.SchemaElementName = value;
            }
        }
        #endregion
        /// <summary>
        /// Positions are 1-based: this[1] reads sequence[0]. The getter wraps the element without
        /// copying, so setters on the result write into the stored data. The setter marks the value
        /// Changed before exporting it into the slot.
        /// </summary>
        public BL__NewUserSignUp this[int index] { 
            get { 
            BL__NewUserSignUp result = new BL__NewUserSignUp(sequence[index-1] as ZenriNex.IDataSource, false); 
            return result; 
            } 
            set { 
                value.ChangeStatus = ChangeStatus.Changed; 
                sequence[index-1] = value.ExportData(); 
            } 
        }
        /// <summary>
        /// Status is stamped before export so the stored data carries Added.
        /// </summary>
        public void Add(BL__NewUserSignUp item) { //add 
            item.ChangeStatus = ChangeStatus.Added; 
            sequence.Add(item.ExportData()); 
        }
        /// <summary>
        /// Returns null when nothing matches or the match is not a node, and otherwise wraps the
        /// match without copying. The search runs twice, once for the test and once for the result.
        /// </summary>
        public BL__NewUserSignUp Find(BL__NewUserSignUp.BaseField field, object val) { 
            if (sequence.Find(field, val) as ZenriNex.IDataSourceNode == null) return null; 
            return new BL__NewUserSignUp(sequence.Find(field, val) as ZenriNex.IDataSourceNode, false); 
        }
        /// <summary>
        /// Unlike the indexer, position goes straight to ArrayList.Insert, which counts from zero:
        /// Insert(1, x) places x second, and the indexer reads it as this[2].
        /// </summary>
        public void Insert(int position, BL__NewUserSignUp item) { 
            item.ChangeStatus = ChangeStatus.Added; 
            ((ArrayList)sequence).Insert(position, item.ExportData()); 
        }
        /// <summary>
        /// Writes Deleted onto the item before passing its exported data to sequence.Remove.
        /// </summary>
        public void Remove(BL__NewUserSignUp item) { //remove 
            item.ChangeStatus = ChangeStatus.Deleted; 
            sequence.Remove(item.ExportData());
        }
        /// <summary>
        /// Searches by the item's exported data and returns the inner sequence's position
        /// unchanged, whereas the indexer subtracts one from its argument.
        /// </summary>
        public int IndexOf(BL__NewUserSignUp item) { 
            return sequence.IndexOf(item.ExportData()); 
        }
        /// <summary>
        /// Each element is wrapped with copying, reduced by the record's GetChanges and appended
        /// through Add. Every record in the change set therefore carries Added, whether it was
        /// Changed or Added before; Unchanged records are left out. Example: three records, one
        /// edited through a setter, give a one-element change set.
        /// </summary>
        public BL__NewUserSignUpSequence GetChanges() {
            BL__NewUserSignUpSequence changeSet = new BL__NewUserSignUpSequence();
            changeSet.ChangesOnly = true;
            foreach (ZenriNex.IDataSourceNode node in sequence) {
                BL__NewUserSignUp aRecord = new BL__NewUserSignUp(node);
                if (aRecord.ChangeStatus != ChangeStatus.Unchanged)
                    changeSet.Add(aRecord.GetChanges());
            }
            return changeSet;
        }
    }
}//--------------------------------User SignUp Sequence--------------------------

//-------------------User SignUp-------------------------------------
namespace BribeNia.AlleRix.Schema
{
    /// <summary>
    /// Node wrapper for the BL__NewUserSignUp element, using the same storage and change-tracking
    /// scheme as BL__TestAction with six string fields.
    /// </summary>
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BL__NewUserSignUp")]
    public class BL__NewUserSignUp : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBL__NewUserSignUp {
        /// <summary>
        /// Key of the changed-field Hashtable inside storage, shared by ChangedField, GetChanges
        /// and the copying import.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        public bool ChangesOnly = false;
        private ZenriNex.IQueryEngineHost host= null;
        /// <summary>
        /// Filled only by ImportData; IsPresent reads it.
        /// </summary>
        private System.Collections.Hashtable initializedFields= new System.Collections.Hashtable();
        
        //Retrieves the empty-shell from the Application
        public BL__NewUserSignUp(ZenriNex.IApplicationRepository app)
        {
            storage = new ZenriNex.XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            SchemaElementName = "BL__NewUserSignUp";
            App = app;
        }

        public BL__NewUserSignUp(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            storage = new ZenriNex.XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }
        public BL__NewUserSignUp()
        { }

        public BL__NewUserSignUp(ZenriNex.IDataSource source) : this(source, true) { }

        /// <summary>
        /// Import comes first because it replaces storage, and the schema assignments that follow
        /// must land on that new storage.
        /// </summary>
        public BL__NewUserSignUp(ZenriNex.IDataSource source, bool copy) {
            storage = new ZenriNex.XmlInfoSet();
            ImportData(source, copy);
            Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;

        }
        /// <summary>
        /// Example: after setting Login and EnterYourEMail, the change set holds those two values
        /// and none of the other four fields.
        /// </summary>
        public BL__NewUserSignUp GetChanges() {
            BL__NewUserSignUp changeSet = new BL__NewUserSignUp(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            changeSet.ChangesOnly = true;
            if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
                return changeSet;
            if (storage.Contains(ChangedFieldsID)) {
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                foreach (string fieldName in changedFields.Keys) {
                    changeSet.storage[fieldName] = storage[fieldName];
                }

                return changeSet;
            }
            return changeSet;
        }
        public ZenriNex.ChangeStatus ChangeStatus { 
            get { 
            if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.Unchanged; 
            return (ZenriNex.ChangeStatus)storage["___ChangeStatus"]; 
            } 
            set { 
                storage["___ChangeStatus"] = value; 
            } 
        }

        ZenriNex.IDataSource  ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();        }
        public bool IsPresent(BaseField field) { return IsPresent((string)field); }
        public bool IsPresent(string fieldName) { return initializedFields.Contains(fieldName); }
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) { return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__NewUserSignUp"); } 
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) { return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__NewUserSignUp").FindField(fieldName); }

        //Note: - ignores schema; currently BaseNode supports only Xml serialization, and the schema will be the same as it was at export.
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            // Rejects anything that is not a single node with InvalidCastException.
            if (!(data is ZenriNex.IDataSourceNode))
                throw new InvalidCastException();
            if (copyData) {
                ZenriNex.XmlInfoSet newStorage = new XmlInfoSet();
                newStorage.Schema = this.Schema;
                newStorage.SchemaElementName = SchemaElementName;
                newStorage.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);

                storage = newStorage;
            }
            else {
                storage = (XmlInfoSet)data;
            }
            // Marks a field present only when the source's child data for it is non-null; fields
            // absent from the source schema are never recorded.
            foreach (ZenriNex.Schema.ElementField fd in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values) {
                if (data.GetChildData(fd.Name) != null)
                    initializedFields[fd.Name] = true;
            }
        }

        #region IProvidesSchema Members
        public override ZenriNex.Schema Schema {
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
        #endregion
        /// <summary>
        /// Every setter below funnels through here, so the changed-field table lists each field
        /// assigned since the data was created or imported.
        /// </summary>
        public override void ChangedField(string fieldName) {
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new Hashtable();
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }
        [CeliumGenerated]
        public BL__NewUserSignUpTypeServices  Services(ZenriNex.IApplicationRepository app) {
            return new BL__NewUserSignUpTypeServices(app.Host);
        }
        /// <summary>
        /// Absent, null and DBNull values read as ""; the setter stores the value and records Login
        /// as changed.
        /// </summary>
        public string Login {
            get {
                object fieldValue = storage["Login"];
                if (fieldValue == null || fieldValue == System.DBNull.Value) return "";
                return (string)fieldValue;
            }
            set {
                storage["Login"] = value;
                ChangedField("Login");
            }
        }
        public string FirstName {
            get {
                object fieldValue = storage["FirstName"];
                if (fieldValue == null || fieldValue == System.DBNull.Value) return "";
                return (string)fieldValue;
            }
            set {
                storage["FirstName"] = value;
                ChangedField("FirstName");
            }
        }
        public string LastName {
            get {
                object fieldValue = storage["LastName"];
                if (fieldValue == null || fieldValue == System.DBNull.Value) return "";
                return (string)fieldValue;
            }
            set {
                storage["LastName"] = value;
                ChangedField("LastName");
            }
        }
        /// <summary>
        /// EnterYourEMail and EnterYourEMailAgain are separate stored fields; no code here compares
        /// them.
        /// </summary>
        public string EnterYourEMail {
            get {
                object fieldValue = storage["EnterYourEMail"];
                if (fieldValue == null || fieldValue == System.DBNull.Value) return "";
                return (string)fieldValue;
            }
            set {
                storage["EnterYourEMail"] = value;
                ChangedField("EnterYourEMail");
            }
        }
        public string EnterYourEMailAgain {
            get {
                object fieldValue = storage["EnterYourEMailAgain"];
                if (fieldValue == null || fieldValue == System.DBNull.Value) return "";
                return (string)fieldValue;
            }
            set {
                storage["EnterYourEMailAgain"] = value;
                ChangedField("EnterYourEMailAgain");
            }
        }
        public string ID {
            get {
                object fieldValue = storage["ID"];
                if (fieldValue == null || fieldValue == System.DBNull.Value) return "";
                return (string)fieldValue;
            }
            set {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            base.ImportData(data);
        }
        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            /// <summary>
            /// Appends one field reference with its aggregate type by copying Fields into a list
            /// and writing back a new array; a null Fields starts the list empty.
            /// </summary>
            public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
                var fieldsList = Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(Fields);
                var fieldReference = new ZenriNex.FieldReference((string)field);
                fieldReference.AggregateType = aggType;
                fieldsList.Add(fieldReference);
                Fields = fieldsList.ToArray();
            }
        }
        [CeliumGenerated]
        public class BaseField {
            string field;
            public BaseField(string field) {
                this.field = field;
            }
            public static implicit operator string(BaseField bf) { return bf.field; }
        }
        [CeliumGenerated]
        public class LoginField : BaseField {
            public LoginField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class FirstNameField : BaseField {
            public FirstNameField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class LastNameField : BaseField {
            public LastNameField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class EnterYourEMailField : BaseField {
            public EnterYourEMailField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class EnterYourEMailAgainField : BaseField {
            public EnterYourEMailAgainField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class IDField : BaseField {
            public IDField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class Predicate {
            public string Text;
        }
        [CeliumGenerated]
        public class Pred {
            /// <summary>
            /// For "jdoe" the text is Login ="jdoe"; a null val throws NullReferenceException.
            /// </summary>
            public static Predicate Login(string val) {
                string delim = "\"";
                Predicate retVal = new Predicate();
                retVal.Text = "Login =" + delim + val.ToString() + delim;
                return retVal;
            }
            public static Predicate FirstName(string val) {
                string delim = "\"";
                Predicate retVal = new Predicate();
                retVal.Text = "FirstName =" + delim + val.ToString() + delim;
                return retVal;
            }
            public static Predicate LastName(string val) {
                string delim = "\"";
                Predicate retVal = new Predicate();
                retVal.Text = "LastName =" + delim + val.ToString() + delim;
                return retVal;
            }
            public static Predicate EnterYourEMail(string val) {
                string delim = "\"";
                Predicate retVal = new Predicate();
                retVal.Text = "EnterYourEMail =" + delim + val.ToString() + delim;
                return retVal;
            }
            public static Predicate EnterYourEMailAgain(string val) {
                string delim = "\"";
                Predicate retVal = new Predicate();
                retVal.Text = "EnterYourEMailAgain =" + delim + val.ToString() + delim;
                return retVal;
            }
            public static Predicate ID(string val) {
                string delim = "\"";
                Predicate retVal = new Predicate();
                retVal.Text = "ID =" + delim + val.ToString() + delim;
                return retVal;
            }
        }
        [CeliumGenerated]
        public class Fields {
            public Fields() {
            }
            public static LoginField Login = new LoginField("Login");
            public static FirstNameField FirstName = new FirstNameField("FirstName");
            public static LastNameField LastName = new LastNameField("LastName");
            public static EnterYourEMailField EnterYourEMail = new EnterYourEMailField("EnterYourEMail");
            public static EnterYourEMailAgainField EnterYourEMailAgain = new EnterYourEMailAgainField("EnterYourEMailAgain");
            public static IDField ID = new IDField("ID");
        }
    }
}//-------------------User SignUp-------------------------------------

namespace BribeNia.AlleRix.Schema{
/// <summary>
/// Holds the query host passed in; Instance builds a new object from the application's host on
/// every call.
/// </summary>
[CeliumGenerated]
public  class  BL__ImportSpreadsheetTypeServices {

	public static BL__ImportSpreadsheetTypeServices Instance(AppObjects app) {
		return new BL__ImportSpreadsheetTypeServices(app.Host);
	}
	ZenriNex.IQueryEngineHost host= null;
	
	public BL__ImportSpreadsheetTypeServices(ZenriNex.IQueryEngineHost host) {
		this.host = host;
	}
}
}
