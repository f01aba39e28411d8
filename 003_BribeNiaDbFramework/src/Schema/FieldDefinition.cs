#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    using System;
    
    
    /// <summary>
    /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition in the schema.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinition")]
    public class FieldDefinition : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, BribeNia.DbFramework.Schema.Interfaces.IFieldDefinition {
        
        public string _OrigLocation;
        
        /// <summary>
        /// Reserved storage key for the table of changed field names; ImportData passes it to
        /// XmlInfoSet so the table is handled apart from real field data when copying.
        /// </summary>
        private const string ChangedFieldsID =  "___ChangedFields";
        
        /// <summary>
        /// Set on copies made by GetChanges to mark that only changed fields are present; this
        /// class only sets it and never reads it.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// Names of the fields that held a non-null value in the imported source; IsPresent reads
        /// it. It is only filled by ImportData, so values set later through properties do not count
        /// as present.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// There are no comments for FieldDefinition in the schema.
        /// </summary>
        public FieldDefinition(ZenriNex.IApplicationRepository app) {
            // Storage must exist before Schema and SchemaElementName are assigned, because both
            // properties write through to it.
            this.storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            // The schema is looked up by the fixed identifier that also appears in the XmlType
            // attribute, GetCType and GetFieldDef; all four must stay in step.
            this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "FieldDefinition";
            this.App = app;
        }
        
        /// <summary>
        /// There are no comments for FieldDefinition in the schema.
        /// </summary>
        public FieldDefinition(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            // Storage comes first here too, since the Schema and SchemaElementName setters write
            // into it; no host or App is set on this path.
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// This constructor is exposed for serialization purposes and use in LINQ queries. 
        /// Do not use it for object creation. Use the Provider's Create* methods instead.
        /// </summary>
        public FieldDefinition() {
        }
        
        /// <summary>
        /// There are no comments for FieldDefinition(IDataSource) in the schema.
        /// </summary>
        public FieldDefinition(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        /// <summary>
        /// There are no comments for FieldDefinition(IDataSource) in the schema.
        /// </summary>
        public FieldDefinition(ZenriNex.IDataSource source, bool copy) {
            // Data is imported before the schema is assigned, so with copy set ImportData builds
            // its private storage from this node's Schema while that is still unset; with copy
            // false the storage is replaced by the source itself and the following assignments
            // write into the source.
            this.storage = new ZenriNex.XmlInfoSet();
            this.ImportData(source, copy);
            // Throws InvalidCastException if the source does not implement IProvidesSchema;
            // ImportData has already checked that it is an IDataSourceNode.
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// There are no comments for GetChanges in the schema.
        /// </summary>
        public FieldDefinition GetChanges() {
            // The copy is built from this node's own schema and element so that it reads and
            // writes the same field set; it holds only fields listed in the change table, and
            // ChangesOnly marks it as a partial record.
            FieldDefinition Changes = new FieldDefinition(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            Changes.ChangesOnly = true;
            // With no change status stored, the result is an empty copy that still carries
            // ChangesOnly, so callers can handle "nothing changed" and "some fields changed" the
            // same way.
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.NoChange)) {
                return Changes;
            }
            // The change table may be missing even when ChangeStatus is set, for instance when the
            // status was assigned directly instead of through ChangedField; the copy then stays
            // empty.
            if (this.storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable changes = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
                foreach (string fieldname in changes.Keys) {
                    // Values are copied by reference from storage, so a sub-list entry in the copy
                    // points at the same exported data as this node.
                    Changes.storage[fieldname] = this.storage[fieldname];
                }
                return Changes;
            }
            return Changes;
        }
        
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                // An absent status key reads as NoChange, so a freshly built or freshly imported
                // node counts as unchanged until a setter or ChangedField runs.
                if (!(this.storage.Contains("___ChangeStatus"))) {
                    return ZenriNex.ChangeStatus.NoChange;
                }
                return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set {
                // The status lives in the same storage as the field values, under a reserved key
                // with a triple underscore so it cannot clash with a schema field name.
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        /// <summary>
        /// There are no comments for ExportData in the schema.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            // The explicit interface member forwards to the base export; the sub-list setters call
            // it through this interface.
            return base.ExportData();
        }
        
        /// <summary>
        /// Determines if the supplied field was present in the data source supplied to the constructor
        /// This is used in cases where the supplied data source is obtained from a subset data source
        /// such as a sequence, in cases where each node is returned using different subsets of the data
        /// Calling this method followed by a == null check is the proper method to check if a field with value
        /// DBNull.Value is different from a field that was not present in the data. 
        /// </summary>
        public bool IsPresent(FieldDefinition.BaseField field) {
            // Goes through the implicit string conversion on BaseField, so any Fields constant can
            // be passed.
            return this.IsPresent(((string)(field)));
        }
        
        public bool IsPresent(string fieldName) {
            // Reports whether the field was present on import, not whether it holds a value;
            // together with a null check this separates a field holding DBNull from one that was
            // never loaded.
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// There are no comments for GetCType in the schema.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            // Resolves the element type through the host each call, without any object instance.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinition");
        }
        
        /// <summary>
        /// There are no comments for GetFieldDef in the schema.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            // Returns whatever FindField gives for an unknown name; no check is made here.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinition").FindField(fieldName);
        }
        
        /// <summary>
        /// There are no comments for ImportData in the schema.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            // Only node data sources are accepted, because the copy path reads them as
            // IDataSourceNode and the no-copy path casts them to XmlInfoSet.
            if (!(data is ZenriNex.IDataSourceNode)) {
                throw new System.InvalidCastException();
            }
            if (copyData) {
                // With copyData the values go into a new XmlInfoSet, so later edits to this node
                // do not reach the source, and the reverse.
                ZenriNex.XmlInfoSet myStorage = new ZenriNex.XmlInfoSet();
                myStorage.Schema = this.Schema;
                myStorage.SchemaElementName = this.SchemaElementName;
                // The change-table key is handed over so XmlInfoSet can treat the change
                // bookkeeping apart from field values during import.
                myStorage.ImportData(((ZenriNex.IDataSourceNode)(data)), ChangedFieldsID);
                this.storage = myStorage;
            }
            else {
                // Without copyData this node shares the source's storage directly; edits through
                // either object are seen by both. The cast throws if the source is a node of
                // another type.
                this.storage = ((ZenriNex.XmlInfoSet)(data));
            }
            // Field presence is taken from the source's own schema and element, not from this
            // node's, so a source built on a subset or different element decides which names can
            // be marked present.
            foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                // A field that is absent or null in the source is left out of initializedFields,
                // while a field holding DBNull still counts as present.
                if ((data.GetChildData(field.Name) != null)) {
                    this.initializedFields[field.Name] = true;
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Schema in the schema.
        /// </summary>
        public override ZenriNex.Schema Schema {
            get {
                // Schema and element name are kept in storage rather than in fields, so replacing
                // storage in ImportData also replaces them.
                return ((ZenriNex.Schema)(this.storage.Schema));
            }
            set {
                this.storage.Schema = value;
            }
        }
        
        /// <summary>
        /// There are no comments for SchemaElementName in the schema.
        /// </summary>
        public override string SchemaElementName {
            get {
                return this.storage.SchemaElementName;
            }
            set {
                this.storage.SchemaElementName = value;
            }
        }
        
        public override void ChangedField(string fieldName) {
            // Every property setter calls this, so assigning any field, even to its current value,
            // marks the whole node StandardChange.
            this.ChangeStatus = ZenriNex.ChangeStatus.StandardChange;
            // The table is created on first use; both null and DBNull are read as "no table yet",
            // since storage may return either for a missing key.
            if (((this.storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null))) {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable changes = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
            // The table records names only, as keys; setting the same field twice keeps one entry,
            // and GetChanges reads the current value at the time it runs.
            changes[fieldName] = true;
        }
        
        /// <summary>
        /// There are no comments for Services in the schema.
        /// </summary>
        public FieldDefinitionTypeServices Services(ZenriNex.IApplicationRepository app) {
            // A new services object is created on each call from the given application's host.
            return new FieldDefinitionTypeServices(app.Host);
        }
        
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        public string Name {
            get {
                object tmpobj = this.storage["Name"];
                // Null and DBNull both read as an empty string, so callers cannot tell an unset
                // Name from one set to "" without IsPresent.
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                // The value is stored as given, including null, and then the field is recorded as
                // changed.
                this.storage["Name"] = value;
                this.ChangedField("Name");
            }
        }
        
        /// <summary>
        /// There are no comments for Title in the schema.
        /// </summary>
        public string Title {
            get {
                object tmpobj = this.storage["Title"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["Title"] = value;
                this.ChangedField("Title");
            }
        }
        
        /// <summary>
        /// There are no comments for GroupTitle in the schema.
        /// </summary>
        public string GroupTitle {
            get {
                object tmpobj = this.storage["GroupTitle"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["GroupTitle"] = value;
                this.ChangedField("GroupTitle");
            }
        }
        
        /// <summary>
        /// There are no comments for Icon in the schema.
        /// </summary>
        public string Icon {
            get {
                object tmpobj = this.storage["Icon"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["Icon"] = value;
                this.ChangedField("Icon");
            }
        }
        
        /// <summary>
        /// There are no comments for DataType in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.DataTypes DataType {
            get {
                object tmpobj = this.storage["DataType"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    // An unset DataType reads as ShortString. Stored text is parsed by enum name;
                    // text that does not match a DataTypes member makes Enum.Parse throw.
                    return DataTypes.ShortString;
                }
                return ((DataTypes)(Enum.Parse(typeof(DataTypes), tmpobj.ToString())));
            }
            set {
                // Enum values are stored as their name text, for example DataTypes.ShortString
                // becomes "ShortString", and the getter parses it back.
                this.storage["DataType"] = value.ToString();
                this.ChangedField("DataType");
            }
        }
        
        /// <summary>
        /// There are no comments for ComplexType in the schema.
        /// </summary>
        public string ComplexType {
            get {
                object tmpobj = this.storage["ComplexType"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["ComplexType"] = value;
                this.ChangedField("ComplexType");
            }
        }
        
        /// <summary>
        /// There are no comments for DropdownList in the schema.
        /// </summary>
        public string DropdownList {
            get {
                object tmpobj = this.storage["DropdownList"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["DropdownList"] = value;
                this.ChangedField("DropdownList");
            }
        }
        
        /// <summary>
        /// There are no comments for UserForeignLink in the schema.
        /// </summary>
        public string UserForeignLink {
            get {
                object tmpobj = this.storage["UserForeignLink"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["UserForeignLink"] = value;
                this.ChangedField("UserForeignLink");
            }
        }
        
        /// <summary>
        /// There are no comments for ForeignLink in the schema.
        /// </summary>
        public string ForeignLink {
            get {
                object tmpobj = this.storage["ForeignLink"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["ForeignLink"] = value;
                this.ChangedField("ForeignLink");
            }
        }
        
        /// <summary>
        /// There are no comments for DefaultValue in the schema.
        /// </summary>
        public string DefaultValue {
            get {
                object tmpobj = this.storage["DefaultValue"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["DefaultValue"] = value;
                this.ChangedField("DefaultValue");
            }
        }
        
        /// <summary>
        /// There are no comments for Expression in the schema.
        /// </summary>
        public string Expression {
            get {
                object tmpobj = this.storage["Expression"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["Expression"] = value;
                this.ChangedField("Expression");
            }
        }
        
        /// <summary>
        /// There are no comments for FormatString in the schema.
        /// </summary>
        public string FormatString {
            get {
                object tmpobj = this.storage["FormatString"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["FormatString"] = value;
                this.ChangedField("FormatString");
            }
        }
        
        /// <summary>
        /// There are no comments for DefaultSortKey in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.SortType DefaultSortKey {
            get {
                object tmpobj = this.storage["DefaultSortKey"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    // An unset sort key reads as SortType.None.
                    return SortType.None;
                }
                return ((SortType)(Enum.Parse(typeof(SortType), tmpobj.ToString())));
            }
            set {
                this.storage["DefaultSortKey"] = value.ToString();
                this.ChangedField("DefaultSortKey");
            }
        }
        
        /// <summary>
        /// There are no comments for ListType in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.SequenceTypes ListType {
            get {
                object tmpobj = this.storage["ListType"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    // An unset list type reads as SequenceTypes.LongList.
                    return SequenceTypes.LongList;
                }
                return ((SequenceTypes)(Enum.Parse(typeof(SequenceTypes), tmpobj.ToString())));
            }
            set {
                this.storage["ListType"] = value.ToString();
                this.ChangedField("ListType");
            }
        }
        
        /// <summary>
        /// There are no comments for DisplayLevel in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.DisplayWhenType DisplayLevel {
            get {
                object tmpobj = this.storage["DisplayLevel"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    // An unset display level reads as DisplayWhenType.Summary.
                    return DisplayWhenType.Summary;
                }
                return ((DisplayWhenType)(Enum.Parse(typeof(DisplayWhenType), tmpobj.ToString())));
            }
            set {
                this.storage["DisplayLevel"] = value.ToString();
                this.ChangedField("DisplayLevel");
            }
        }
        
        /// <summary>
        /// There are no comments for VisibleCondition in the schema.
        /// </summary>
        public string VisibleCondition {
            get {
                object tmpobj = this.storage["VisibleCondition"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["VisibleCondition"] = value;
                this.ChangedField("VisibleCondition");
            }
        }
        
        /// <summary>
        /// There are no comments for EnableWhen in the schema.
        /// </summary>
        public string EnableWhen {
            get {
                object tmpobj = this.storage["EnableWhen"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["EnableWhen"] = value;
                this.ChangedField("EnableWhen");
            }
        }
        
        /// <summary>
        /// There are no comments for IsHidden in the schema.
        /// </summary>
        public bool IsHidden {
            get {
                object tmpobj = this.storage["IsHidden"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return false;
                }
                // Stored flags are unboxed straight to bool; a stored value of any other type,
                // such as the text "true", throws InvalidCastException.
                return ((bool)(tmpobj));
            }
            set {
                this.storage["IsHidden"] = value;
                this.ChangedField("IsHidden");
            }
        }
        
        /// <summary>
        /// There are no comments for IsTitle in the schema.
        /// </summary>
        public bool IsTitle {
            get {
                object tmpobj = this.storage["IsTitle"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return false;
                }
                return ((bool)(tmpobj));
            }
            set {
                this.storage["IsTitle"] = value;
                this.ChangedField("IsTitle");
            }
        }
        
        /// <summary>
        /// There are no comments for Total in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionTotal_DD Total {
            get {
                object tmpobj = this.storage["Total"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    // An unset total reads as FieldDefinitionTotal_DD.None.
                    return FieldDefinitionTotal_DD.None;
                }
                return ((FieldDefinitionTotal_DD)(Enum.Parse(typeof(FieldDefinitionTotal_DD), tmpobj.ToString())));
            }
            set {
                this.storage["Total"] = value.ToString();
                this.ChangedField("Total");
            }
        }
        
        /// <summary>
        /// There are no comments for Span in the schema.
        /// </summary>
        public double Span {
            get {
                object tmpobj = this.storage["Span"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return 0;
                }
                // The stored value must be boxed as a double; a boxed int or string throws on
                // unboxing. An unset Span reads as 0.
                return ((double)(tmpobj));
            }
            set {
                this.storage["Span"] = value;
                this.ChangedField("Span");
            }
        }
        
        /// <summary>
        /// There are no comments for CustomFieldViewer in the schema.
        /// </summary>
        public string CustomFieldViewer {
            get {
                object tmpobj = this.storage["CustomFieldViewer"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["CustomFieldViewer"] = value;
                this.ChangedField("CustomFieldViewer");
            }
        }
        
        /// <summary>
        /// There are no comments for Alignment in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionAlignment_DD Alignment {
            get {
                object tmpobj = this.storage["Alignment"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    // An unset alignment reads as FieldDefinitionAlignment_DD.Default.
                    return FieldDefinitionAlignment_DD.Default;
                }
                return ((FieldDefinitionAlignment_DD)(Enum.Parse(typeof(FieldDefinitionAlignment_DD), tmpobj.ToString())));
            }
            set {
                this.storage["Alignment"] = value.ToString();
                this.ChangedField("Alignment");
            }
        }
        
        /// <summary>
        /// There are no comments for IsMandatory in the schema.
        /// </summary>
        public bool IsMandatory {
            get {
                object tmpobj = this.storage["IsMandatory"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return false;
                }
                return ((bool)(tmpobj));
            }
            set {
                this.storage["IsMandatory"] = value;
                this.ChangedField("IsMandatory");
            }
        }
        
        /// <summary>
        /// There are no comments for IsCalculated in the schema.
        /// </summary>
        public bool IsCalculated {
            get {
                object tmpobj = this.storage["IsCalculated"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return false;
                }
                return ((bool)(tmpobj));
            }
            set {
                this.storage["IsCalculated"] = value;
                this.ChangedField("IsCalculated");
            }
        }
        
        /// <summary>
        /// There are no comments for IsUnique in the schema.
        /// </summary>
        public bool IsUnique {
            get {
                object tmpobj = this.storage["IsUnique"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return false;
                }
                return ((bool)(tmpobj));
            }
            set {
                this.storage["IsUnique"] = value;
                this.ChangedField("IsUnique");
            }
        }
        
        /// <summary>
        /// There are no comments for IsQuickEntry in the schema.
        /// </summary>
        public bool IsQuickEntry {
            get {
                object tmpobj = this.storage["IsQuickEntry"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return false;
                }
                return ((bool)(tmpobj));
            }
            set {
                this.storage["IsQuickEntry"] = value;
                this.ChangedField("IsQuickEntry");
            }
        }
        
        /// <summary>
        /// There are no comments for Position in the schema.
        /// </summary>
        public double Position {
            get {
                object tmpobj = this.storage["Position"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return 0;
                }
                // Like Span, the stored value must be a boxed double; unset reads as 0.
                return ((double)(tmpobj));
            }
            set {
                this.storage["Position"] = value;
                this.ChangedField("Position");
            }
        }
        
        /// <summary>
        /// There are no comments for Description in the schema.
        /// </summary>
        public string Description {
            get {
                object tmpobj = this.storage["Description"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["Description"] = value;
                this.ChangedField("Description");
            }
        }
        
        /// <summary>
        /// There are no comments for SubType in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionSequence SubType {
            get {
                object tmpobj = this.storage["SubType"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    // An unset sub-list reads as null, not as an empty sequence, so callers must
                    // check before iterating.
                    return null;
                }
                // The sequence wraps the stored data without copying (copy is false), so edits
                // made through the returned object reach this node's storage directly and are not
                // recorded by ChangedField.
                return new FieldDefinitionSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                // Storing exports the value's data; null clears the slot. Either way the field is
                // then marked changed.
                this.storage["SubType"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("SubType");
            }
        }
        
        /// <summary>
        /// There are no comments for FTRoute in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionFTRouteSequence FTRoute {
            get {
                object tmpobj = this.storage["FTRoute"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionFTRouteSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["FTRoute"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("FTRoute");
            }
        }
        
        /// <summary>
        /// There are no comments for FTFormSettings in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionFTFormSettings FTFormSettings {
            get {
                object tmpobj = this.storage["FTFormSettings"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionFTFormSettings(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["FTFormSettings"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("FTFormSettings");
            }
        }
        
        /// <summary>
        /// There are no comments for Event in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionEventSequence Event {
            get {
                object tmpobj = this.storage["Event"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionEventSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["Event"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Event");
            }
        }
        
        /// <summary>
        /// There are no comments for TypeServicesActions in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionTypeServicesActionsSequence TypeServicesActions {
            get {
                object tmpobj = this.storage["TypeServicesActions"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionTypeServicesActionsSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["TypeServicesActions"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("TypeServicesActions");
            }
        }
        
        /// <summary>
        /// There are no comments for AdhocReports in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.AdhocReportConfigSequence AdhocReports {
            get {
                object tmpobj = this.storage["AdhocReports"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new AdhocReportConfigSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["AdhocReports"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("AdhocReports");
            }
        }
        
        /// <summary>
        /// There are no comments for TypeServicesReports in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.ReportConfigSequence TypeServicesReports {
            get {
                object tmpobj = this.storage["TypeServicesReports"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new ReportConfigSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["TypeServicesReports"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("TypeServicesReports");
            }
        }
        
        /// <summary>
        /// There are no comments for Workflows in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsSequence Workflows {
            get {
                object tmpobj = this.storage["Workflows"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionWorkflowsSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["Workflows"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Workflows");
            }
        }
        
        /// <summary>
        /// There are no comments for Dropdown in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionDropdownSequence Dropdown {
            get {
                object tmpobj = this.storage["Dropdown"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionDropdownSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["Dropdown"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Dropdown");
            }
        }
        
        /// <summary>
        /// There are no comments for Flags in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionFlagsSequence Flags {
            get {
                object tmpobj = this.storage["Flags"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionFlagsSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["Flags"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Flags");
            }
        }
        
        /// <summary>
        /// There are no comments for Constraint in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionConstraintSequence Constraint {
            get {
                object tmpobj = this.storage["Constraint"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionConstraintSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["Constraint"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Constraint");
            }
        }
        
        /// <summary>
        /// There are no comments for DerivesFrom in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionDerivesFromSequence DerivesFrom {
            get {
                object tmpobj = this.storage["DerivesFrom"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionDerivesFromSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["DerivesFrom"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("DerivesFrom");
            }
        }
        
        /// <summary>
        /// There are no comments for Notifications in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionNotificationsSequence Notifications {
            get {
                object tmpobj = this.storage["Notifications"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionNotificationsSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["Notifications"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Notifications");
            }
        }
        
        /// <summary>
        /// There are no comments for CustomView in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionCustomViewSequence CustomView {
            get {
                object tmpobj = this.storage["CustomView"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionCustomViewSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["CustomView"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("CustomView");
            }
        }
        
        /// <summary>
        /// There are no comments for Help in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionHelpSequence Help {
            get {
                object tmpobj = this.storage["Help"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionHelpSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["Help"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Help");
            }
        }
        
        /// <summary>
        /// There are no comments for Features in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionFeatures Features {
            get {
                object tmpobj = this.storage["Features"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                // Wraps the stored data without copying, as with the sequence properties; unset
                // reads as null.
                return new FieldDefinitionFeatures(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["Features"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Features");
            }
        }
        
        /// <summary>
        /// There are no comments for InternalFlags in the schema.
        /// </summary>
        public string InternalFlags {
            get {
                object tmpobj = this.storage["InternalFlags"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["InternalFlags"] = value;
                this.ChangedField("InternalFlags");
            }
        }
        
        /// <summary>
        /// There are no comments for RequiredModules in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FeatureModuleListSequence RequiredModules {
            get {
                object tmpobj = this.storage["RequiredModules"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FeatureModuleListSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["RequiredModules"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("RequiredModules");
            }
        }
        
        /// <summary>
        /// There are no comments for FieldRenditions in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.ConditionalFormattingSequence FieldRenditions {
            get {
                object tmpobj = this.storage["FieldRenditions"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new ConditionalFormattingSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["FieldRenditions"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("FieldRenditions");
            }
        }
        
        /// <summary>
        /// There are no comments for RowRenditions in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.ConditionalFormattingSequence RowRenditions {
            get {
                object tmpobj = this.storage["RowRenditions"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new ConditionalFormattingSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["RowRenditions"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("RowRenditions");
            }
        }
        
        /// <summary>
        /// There are no comments for RequiredRoles in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionRequiredRolesSequence RequiredRoles {
            get {
                object tmpobj = this.storage["RequiredRoles"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionRequiredRolesSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["RequiredRoles"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("RequiredRoles");
            }
        }
        
        /// <summary>
        /// There are no comments for FLBackLinks in the schema.
        /// </summary>
        public string FLBackLinks {
            get {
                object tmpobj = this.storage["FLBackLinks"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["FLBackLinks"] = value;
                this.ChangedField("FLBackLinks");
            }
        }
        
        /// <summary>
        /// There are no comments for ReEvalEnableWhens in the schema.
        /// </summary>
        public string ReEvalEnableWhens {
            get {
                object tmpobj = this.storage["ReEvalEnableWhens"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["ReEvalEnableWhens"] = value;
                this.ChangedField("ReEvalEnableWhens");
            }
        }
        
        /// <summary>
        /// There are no comments for Filters in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionFiltersSequence Filters {
            get {
                object tmpobj = this.storage["Filters"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionFiltersSequence(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["Filters"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Filters");
            }
        }
        
        /// <summary>
        /// There are no comments for Advanced in the schema.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionAdvanced Advanced {
            get {
                object tmpobj = this.storage["Advanced"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return null;
                }
                return new FieldDefinitionAdvanced(((ZenriNex.IDataSource)(tmpobj as ZenriNex.IDataSource)), false);
            }
            set {
                this.storage["Advanced"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("Advanced");
            }
        }
        
        /// <summary>
        /// There are no comments for _SysField in the schema.
        /// </summary>
        public bool _SysField {
            get {
                object tmpobj = this.storage["_SysField"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return false;
                }
                return ((bool)(tmpobj));
            }
            set {
                this.storage["_SysField"] = value;
                this.ChangedField("_SysField");
            }
        }
        
        /// <summary>
        /// There are no comments for IsFormTrack in the schema.
        /// </summary>
        public bool IsFormTrack {
            get {
                object tmpobj = this.storage["IsFormTrack"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return false;
                }
                return ((bool)(tmpobj));
            }
            set {
                this.storage["IsFormTrack"] = value;
                this.ChangedField("IsFormTrack");
            }
        }
        
        /// <summary>
        /// There are no comments for Special in the schema.
        /// </summary>
        public string Special {
            get {
                object tmpobj = this.storage["Special"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["Special"] = value;
                this.ChangedField("Special");
            }
        }
        
        /// <summary>
        /// There are no comments for FTIsAsset in the schema.
        /// </summary>
        public bool FTIsAsset {
            get {
                object tmpobj = this.storage["FTIsAsset"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return false;
                }
                return ((bool)(tmpobj));
            }
            set {
                this.storage["FTIsAsset"] = value;
                this.ChangedField("FTIsAsset");
            }
        }
        
        /// <summary>
        /// There are no comments for _Advanced in the schema.
        /// </summary>
        public bool _Advanced {
            get {
                object tmpobj = this.storage["_Advanced"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return false;
                }
                return ((bool)(tmpobj));
            }
            set {
                this.storage["_Advanced"] = value;
                this.ChangedField("_Advanced");
            }
        }
        
        /// <summary>
        /// There are no comments for _CreatedBy in the schema.
        /// </summary>
        public string _CreatedBy {
            get {
                object tmpobj = this.storage["_CreatedBy"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        
        /// <summary>
        /// There are no comments for _CreatedDate in the schema.
        /// </summary>
        public System.DateTime _CreatedDate {
            get {
                object tmpobj = this.storage["_CreatedDate"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    // Unset dates read as Utility.NullDate rather than DateTime.MinValue; compare
                    // against that value to test for "no date".
                    return Radeo.Utilities.Utility.NullDate;
                }
                // The stored value must be a boxed DateTime; stored text throws on unboxing.
                return ((System.DateTime)(tmpobj));
            }
            set {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        
        /// <summary>
        /// There are no comments for _ModifiedBy in the schema.
        /// </summary>
        public string _ModifiedBy {
            get {
                object tmpobj = this.storage["_ModifiedBy"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        
        /// <summary>
        /// There are no comments for _ModifiedDate in the schema.
        /// </summary>
        public System.DateTime _ModifiedDate {
            get {
                object tmpobj = this.storage["_ModifiedDate"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(tmpobj));
            }
            set {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        
        /// <summary>
        /// There are no comments for ID in the schema.
        /// </summary>
        public string ID {
            get {
                object tmpobj = this.storage["ID"];
                if (((tmpobj == null) 
                            || (tmpobj == System.DBNull.Value))) {
                    return "";
                }
                return ((string)(tmpobj));
            }
            set {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        /// <summary>
        /// There are no comments for ImportData in the schema.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            // The explicit interface version goes to the base import, not to the override above,
            // so it neither takes the copy flag nor fills initializedFields.
            base.ImportData(data);
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.QueryRequest in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            
            /// <summary>
            /// Fields is an array, so each call builds a new array one longer than before; a null
            /// Fields is treated as empty. Adding the same field twice gives two entries.
            /// </summary>
            public void AddField(BribeNia.DbFramework.Schema.FieldDefinition.BaseField field, ZenriNex.AggregateType aggType) {
                System.Collections.Generic.List<ZenriNex.FieldReference> fields;
                if ((this.Fields == null)) {
                    fields = new System.Collections.Generic.List<ZenriNex.FieldReference>();
                }
                else {
                    fields = new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
                }
                // The field constant is turned into its name through the implicit string
                // conversion.
                ZenriNex.FieldReference freference = new ZenriNex.FieldReference(((string)(field)));
                freference.AggregateType = aggType;
                fields.Add(freference);
                this.Fields = fields.ToArray();
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.BaseField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class BaseField {
            
            private string field;
            
            /// <summary>
            /// Holds the schema field name used both as storage key and in queries; the subclasses
            /// only add a distinct type for each field.
            /// </summary>
            public BaseField(string field) {
                this.field = field;
            }
            
            /// <summary>
            /// Lets any field constant be passed where a field name string is expected, as
            /// IsPresent and AddField do. A null reference throws here.
            /// </summary>
            public static implicit operator string(BribeNia.DbFramework.Schema.FieldDefinition.BaseField bf) {
                return bf.field;
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.NameField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class NameField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public NameField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.TitleField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class TitleField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public TitleField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.GroupTitleField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class GroupTitleField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public GroupTitleField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.IconField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class IconField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public IconField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.DataTypeField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class DataTypeField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public DataTypeField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.ComplexTypeField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class ComplexTypeField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public ComplexTypeField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.DropdownListField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class DropdownListField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public DropdownListField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.UserForeignLinkField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class UserForeignLinkField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public UserForeignLinkField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.ForeignLinkField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class ForeignLinkField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public ForeignLinkField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.DefaultValueField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class DefaultValueField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public DefaultValueField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.ExpressionField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class ExpressionField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public ExpressionField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.FormatStringField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class FormatStringField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public FormatStringField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.DefaultSortKeyField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class DefaultSortKeyField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public DefaultSortKeyField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.ListTypeField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class ListTypeField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public ListTypeField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.DisplayLevelField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class DisplayLevelField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public DisplayLevelField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.VisibleConditionField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class VisibleConditionField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public VisibleConditionField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.EnableWhenField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class EnableWhenField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public EnableWhenField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.IsHiddenField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class IsHiddenField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public IsHiddenField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.IsTitleField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class IsTitleField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public IsTitleField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.TotalField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class TotalField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public TotalField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.SpanField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class SpanField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public SpanField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.CustomFieldViewerField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class CustomFieldViewerField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public CustomFieldViewerField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.AlignmentField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class AlignmentField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public AlignmentField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.IsMandatoryField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class IsMandatoryField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public IsMandatoryField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.IsCalculatedField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class IsCalculatedField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public IsCalculatedField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.IsUniqueField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class IsUniqueField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public IsUniqueField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.IsQuickEntryField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class IsQuickEntryField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public IsQuickEntryField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.PositionField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class PositionField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public PositionField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.DescriptionField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class DescriptionField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public DescriptionField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.SubTypeField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class SubTypeField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public SubTypeField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.FTRouteField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class FTRouteField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public FTRouteField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.FTFormSettingsField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class FTFormSettingsField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public FTFormSettingsField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.EventField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class EventField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public EventField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.TypeServicesActionsField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class TypeServicesActionsField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public TypeServicesActionsField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.AdhocReportsField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class AdhocReportsField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public AdhocReportsField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.TypeServicesReportsField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class TypeServicesReportsField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public TypeServicesReportsField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.WorkflowsField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class WorkflowsField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public WorkflowsField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.DropdownField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class DropdownField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public DropdownField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.FlagsField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class FlagsField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public FlagsField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.ConstraintField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class ConstraintField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public ConstraintField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.DerivesFromField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class DerivesFromField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public DerivesFromField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.NotificationsField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class NotificationsField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public NotificationsField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.CustomViewField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class CustomViewField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public CustomViewField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.HelpField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class HelpField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public HelpField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.FeaturesField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class FeaturesField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public FeaturesField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.InternalFlagsField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class InternalFlagsField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public InternalFlagsField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.RequiredModulesField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class RequiredModulesField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public RequiredModulesField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.FieldRenditionsField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class FieldRenditionsField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public FieldRenditionsField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.RowRenditionsField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class RowRenditionsField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public RowRenditionsField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.RequiredRolesField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class RequiredRolesField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public RequiredRolesField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.FLBackLinksField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class FLBackLinksField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public FLBackLinksField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.ReEvalEnableWhensField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class ReEvalEnableWhensField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public ReEvalEnableWhensField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.FiltersField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class FiltersField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public FiltersField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.AdvancedField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class AdvancedField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public AdvancedField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition._SysFieldField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class _SysFieldField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public _SysFieldField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.IsFormTrackField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class IsFormTrackField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public IsFormTrackField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.SpecialField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class SpecialField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public SpecialField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.FTIsAssetField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class FTIsAssetField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public FTIsAssetField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition._AdvancedField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class _AdvancedField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public _AdvancedField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition._CreatedByField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class _CreatedByField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public _CreatedByField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition._CreatedDateField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class _CreatedDateField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public _CreatedDateField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition._ModifiedByField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class _ModifiedByField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public _ModifiedByField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition._ModifiedDateField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class _ModifiedDateField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public _ModifiedDateField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.IDField in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class IDField : BribeNia.DbFramework.Schema.FieldDefinition.BaseField {
            
            public IDField(string a) : 
                    base(a) {
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.Predicate in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class Predicate {
            
            /// <summary>
            /// Holds the condition text built by the Pred helpers.
            /// </summary>
            public string Text;
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.Pred in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class Pred {
            
            /// <summary>
            /// Builds text of the form Name ="value"; for val "Age" the text is Name ="Age". A null
            /// val throws on ToString.
            /// </summary>
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate Name(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                // String fields are wrapped in double quotes; the value is inserted as is.
                string quote = "\"";
                pred.Text = ("Name =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate Title(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("Title =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate GroupTitle(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("GroupTitle =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate Icon(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("Icon =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate DataType(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("DataType =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate ComplexType(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("ComplexType =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate DropdownList(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("DropdownList =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate UserForeignLink(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("UserForeignLink =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate ForeignLink(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("ForeignLink =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate DefaultValue(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("DefaultValue =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate Expression(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("Expression =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate FormatString(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("FormatString =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate DefaultSortKey(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("DefaultSortKey =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate ListType(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("ListType =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate DisplayLevel(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("DisplayLevel =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate VisibleCondition(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("VisibleCondition =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate EnableWhen(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("EnableWhen =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate IsHidden(bool val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                // Bool fields are written without quotes, using bool.ToString, so true gives
                // IsHidden =True.
                string quote = "";
                pred.Text = ("IsHidden =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate IsTitle(bool val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "";
                pred.Text = ("IsTitle =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            /// <summary>
            /// Total takes a string here although the property is an enum; pass the enum name, for
            /// example "None", to match the stored text.
            /// </summary>
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate Total(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("Total =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate Span(double val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                // Double fields are written without quotes using the current culture's ToString,
                // so 1.5 may appear as 1,5 under some cultures.
                string quote = "";
                pred.Text = ("Span =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate CustomFieldViewer(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("CustomFieldViewer =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate Alignment(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("Alignment =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate IsMandatory(bool val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "";
                pred.Text = ("IsMandatory =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate IsCalculated(bool val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "";
                pred.Text = ("IsCalculated =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate IsUnique(bool val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "";
                pred.Text = ("IsUnique =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate IsQuickEntry(bool val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "";
                pred.Text = ("IsQuickEntry =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate Position(double val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "";
                pred.Text = ("Position =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate Description(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("Description =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate InternalFlags(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("InternalFlags =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate FLBackLinks(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("FLBackLinks =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate ReEvalEnableWhens(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("ReEvalEnableWhens =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate _SysField(bool val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "";
                pred.Text = ("_SysField =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate IsFormTrack(bool val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "";
                pred.Text = ("IsFormTrack =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate Special(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("Special =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate FTIsAsset(bool val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "";
                pred.Text = ("FTIsAsset =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate _Advanced(bool val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "";
                pred.Text = ("_Advanced =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate _CreatedBy(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("_CreatedBy =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate _CreatedDate(System.DateTime val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                // Dates are quoted and written with the current culture's default DateTime format.
                string quote = "\"";
                pred.Text = ("_CreatedDate =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate _ModifiedBy(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("_ModifiedBy =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate _ModifiedDate(System.DateTime val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("_ModifiedDate =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.Predicate ID(string val) {
                BribeNia.DbFramework.Schema.FieldDefinition.Predicate pred = new BribeNia.DbFramework.Schema.FieldDefinition.Predicate();
                string quote = "\"";
                pred.Text = ("ID =" 
                            + (quote 
                            + (val.ToString() + quote)));
                return pred;
            }
        }
        
        /// <summary>
        /// There are no comments for BribeNia.DbFramework.Schema.FieldDefinition.Fields in the schema.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
        public class Fields {
            
            /// <summary>
            /// One shared constant per schema field, named exactly as its storage key; renaming a
            /// key means changing the property, the constant and the Pred text together.
            /// </summary>
            public static BribeNia.DbFramework.Schema.FieldDefinition.NameField Name = new BribeNia.DbFramework.Schema.FieldDefinition.NameField("Name");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.TitleField Title = new BribeNia.DbFramework.Schema.FieldDefinition.TitleField("Title");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.GroupTitleField GroupTitle = new BribeNia.DbFramework.Schema.FieldDefinition.GroupTitleField("GroupTitle");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.IconField Icon = new BribeNia.DbFramework.Schema.FieldDefinition.IconField("Icon");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.DataTypeField DataType = new BribeNia.DbFramework.Schema.FieldDefinition.DataTypeField("DataType");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.ComplexTypeField ComplexType = new BribeNia.DbFramework.Schema.FieldDefinition.ComplexTypeField("ComplexType");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.DropdownListField DropdownList = new BribeNia.DbFramework.Schema.FieldDefinition.DropdownListField("DropdownList");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.UserForeignLinkField UserForeignLink = new BribeNia.DbFramework.Schema.FieldDefinition.UserForeignLinkField("UserForeignLink");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.ForeignLinkField ForeignLink = new BribeNia.DbFramework.Schema.FieldDefinition.ForeignLinkField("ForeignLink");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.DefaultValueField DefaultValue = new BribeNia.DbFramework.Schema.FieldDefinition.DefaultValueField("DefaultValue");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.ExpressionField Expression = new BribeNia.DbFramework.Schema.FieldDefinition.ExpressionField("Expression");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.FormatStringField FormatString = new BribeNia.DbFramework.Schema.FieldDefinition.FormatStringField("FormatString");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.DefaultSortKeyField DefaultSortKey = new BribeNia.DbFramework.Schema.FieldDefinition.DefaultSortKeyField("DefaultSortKey");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.ListTypeField ListType = new BribeNia.DbFramework.Schema.FieldDefinition.ListTypeField("ListType");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.DisplayLevelField DisplayLevel = new BribeNia.DbFramework.Schema.FieldDefinition.DisplayLevelField("DisplayLevel");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.VisibleConditionField VisibleCondition = new BribeNia.DbFramework.Schema.FieldDefinition.VisibleConditionField("VisibleCondition");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.EnableWhenField EnableWhen = new BribeNia.DbFramework.Schema.FieldDefinition.EnableWhenField("EnableWhen");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.IsHiddenField IsHidden = new BribeNia.DbFramework.Schema.FieldDefinition.IsHiddenField("IsHidden");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.IsTitleField IsTitle = new BribeNia.DbFramework.Schema.FieldDefinition.IsTitleField("IsTitle");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.TotalField Total = new BribeNia.DbFramework.Schema.FieldDefinition.TotalField("Total");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.SpanField Span = new BribeNia.DbFramework.Schema.FieldDefinition.SpanField("Span");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.CustomFieldViewerField CustomFieldViewer = new BribeNia.DbFramework.Schema.FieldDefinition.CustomFieldViewerField("CustomFieldViewer");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.AlignmentField Alignment = new BribeNia.DbFramework.Schema.FieldDefinition.AlignmentField("Alignment");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.IsMandatoryField IsMandatory = new BribeNia.DbFramework.Schema.FieldDefinition.IsMandatoryField("IsMandatory");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.IsCalculatedField IsCalculated = new BribeNia.DbFramework.Schema.FieldDefinition.IsCalculatedField("IsCalculated");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.IsUniqueField IsUnique = new BribeNia.DbFramework.Schema.FieldDefinition.IsUniqueField("IsUnique");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.IsQuickEntryField IsQuickEntry = new BribeNia.DbFramework.Schema.FieldDefinition.IsQuickEntryField("IsQuickEntry");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.PositionField Position = new BribeNia.DbFramework.Schema.FieldDefinition.PositionField("Position");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.DescriptionField Description = new BribeNia.DbFramework.Schema.FieldDefinition.DescriptionField("Description");
            
            /// <summary>
            /// Sub-list fields have constants here but no Pred helpers.
            /// </summary>
            public static BribeNia.DbFramework.Schema.FieldDefinition.SubTypeField SubType = new BribeNia.DbFramework.Schema.FieldDefinition.SubTypeField("SubType");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.FTRouteField FTRoute = new BribeNia.DbFramework.Schema.FieldDefinition.FTRouteField("FTRoute");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.FTFormSettingsField FTFormSettings = new BribeNia.DbFramework.Schema.FieldDefinition.FTFormSettingsField("FTFormSettings");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.EventField Event = new BribeNia.DbFramework.Schema.FieldDefinition.EventField("Event");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.TypeServicesActionsField TypeServicesActions = new BribeNia.DbFramework.Schema.FieldDefinition.TypeServicesActionsField("TypeServicesActions");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.AdhocReportsField AdhocReports = new BribeNia.DbFramework.Schema.FieldDefinition.AdhocReportsField("AdhocReports");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.TypeServicesReportsField TypeServicesReports = new BribeNia.DbFramework.Schema.FieldDefinition.TypeServicesReportsField("TypeServicesReports");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.WorkflowsField Workflows = new BribeNia.DbFramework.Schema.FieldDefinition.WorkflowsField("Workflows");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.DropdownField Dropdown = new BribeNia.DbFramework.Schema.FieldDefinition.DropdownField("Dropdown");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.FlagsField Flags = new BribeNia.DbFramework.Schema.FieldDefinition.FlagsField("Flags");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.ConstraintField Constraint = new BribeNia.DbFramework.Schema.FieldDefinition.ConstraintField("Constraint");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.DerivesFromField DerivesFrom = new BribeNia.DbFramework.Schema.FieldDefinition.DerivesFromField("DerivesFrom");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.NotificationsField Notifications = new BribeNia.DbFramework.Schema.FieldDefinition.NotificationsField("Notifications");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.CustomViewField CustomView = new BribeNia.DbFramework.Schema.FieldDefinition.CustomViewField("CustomView");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.HelpField Help = new BribeNia.DbFramework.Schema.FieldDefinition.HelpField("Help");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.FeaturesField Features = new BribeNia.DbFramework.Schema.FieldDefinition.FeaturesField("Features");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.InternalFlagsField InternalFlags = new BribeNia.DbFramework.Schema.FieldDefinition.InternalFlagsField("InternalFlags");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.RequiredModulesField RequiredModules = new BribeNia.DbFramework.Schema.FieldDefinition.RequiredModulesField("RequiredModules");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.FieldRenditionsField FieldRenditions = new BribeNia.DbFramework.Schema.FieldDefinition.FieldRenditionsField("FieldRenditions");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.RowRenditionsField RowRenditions = new BribeNia.DbFramework.Schema.FieldDefinition.RowRenditionsField("RowRenditions");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.RequiredRolesField RequiredRoles = new BribeNia.DbFramework.Schema.FieldDefinition.RequiredRolesField("RequiredRoles");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.FLBackLinksField FLBackLinks = new BribeNia.DbFramework.Schema.FieldDefinition.FLBackLinksField("FLBackLinks");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.ReEvalEnableWhensField ReEvalEnableWhens = new BribeNia.DbFramework.Schema.FieldDefinition.ReEvalEnableWhensField("ReEvalEnableWhens");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.FiltersField Filters = new BribeNia.DbFramework.Schema.FieldDefinition.FiltersField("Filters");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.AdvancedField Advanced = new BribeNia.DbFramework.Schema.FieldDefinition.AdvancedField("Advanced");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition._SysFieldField _SysField = new BribeNia.DbFramework.Schema.FieldDefinition._SysFieldField("_SysField");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.IsFormTrackField IsFormTrack = new BribeNia.DbFramework.Schema.FieldDefinition.IsFormTrackField("IsFormTrack");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.SpecialField Special = new BribeNia.DbFramework.Schema.FieldDefinition.SpecialField("Special");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.FTIsAssetField FTIsAsset = new BribeNia.DbFramework.Schema.FieldDefinition.FTIsAssetField("FTIsAsset");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition._AdvancedField _Advanced = new BribeNia.DbFramework.Schema.FieldDefinition._AdvancedField("_Advanced");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition._CreatedByField _CreatedBy = new BribeNia.DbFramework.Schema.FieldDefinition._CreatedByField("_CreatedBy");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition._CreatedDateField _CreatedDate = new BribeNia.DbFramework.Schema.FieldDefinition._CreatedDateField("_CreatedDate");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition._ModifiedByField _ModifiedBy = new BribeNia.DbFramework.Schema.FieldDefinition._ModifiedByField("_ModifiedBy");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition._ModifiedDateField _ModifiedDate = new BribeNia.DbFramework.Schema.FieldDefinition._ModifiedDateField("_ModifiedDate");
            
            public static BribeNia.DbFramework.Schema.FieldDefinition.IDField ID = new BribeNia.DbFramework.Schema.FieldDefinition.IDField("ID");
        }
    }
}
#pragma warning restore 1591
