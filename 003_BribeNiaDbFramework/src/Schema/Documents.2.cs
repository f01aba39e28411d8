/*
 * Wraps one Documents record, kept in an XmlInfoSet called storage, behind typed properties, and
 * tracks edits so that a change set can be pulled out later. Each field setter writes storage and
 * then calls ChangedField. ChangedField flags the record Dirty and records the field name in a
 * Hashtable kept inside storage under ChangedFieldsID; GetChanges later copies only those named
 * fields into a fresh Documents. ImportData either copies a source node into new storage or adopts
 * the source's storage directly, and it marks which schema fields carried data so that IsPresent
 * can answer. Nested classes supply typed field names (Fields, BaseField subclasses), predicate
 * text builders (Pred) and query field lists (QueryRequest).
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using Utility = Radeo.Utilities.Utility;
    using System.Xml;

    
    
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Documents")]
    public partial class Documents : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IDocuments {
        
        /// <summary>
        /// Storage key for the table of changed field names. Because the table lives inside
        /// storage, it moves with the data whenever storage is replaced, and the copying path of
        /// ImportData passes this key to the info set's own import.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// Set to true on the instances GetChanges returns, marking them as holding only changed
        /// fields.
        /// </summary>
        public bool ChangesOnly = false;

        /// <summary>
        /// Taken from the repository in the repository constructor; the other constructors leave it
        /// null.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// Names of fields that held data when ImportData ran. It is never cleared, so marks from
        /// earlier imports remain. Property setters do not add to it, so a field assigned only
        /// through a property still reports not present.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        /// <summary>
        /// storage has to be created first, because the Schema and SchemaElementName setters below
        /// write straight into storage and would fail on a null one.
        /// </summary>
        public Documents(ZenriNex.IApplicationRepository app) {
            storage = new ZenriNex.XmlInfoSet();
            
            //
            // Get a reference to the data repository
            //
            host = app.Host;
        
            //
            // Load the schema
            //
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
        
            //
            // Get the link to the major node in the schema
            //
            this.SchemaElementName = "Documents";
        
            //
            // now set the neccessary members of this object
            //
            this.App = app;
        }
        
        /// <summary>
        /// Builds an empty record for a schema element without a repository, as GetChanges does;
        /// host and App stay unset.
        /// </summary>
        public Documents(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            storage = new ZenriNex.XmlInfoSet();
            
            Schema = schema;
            SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Leaves storage unassigned, so Schema, SchemaElementName and the field properties fail
        /// until storage is supplied. ImportData with copyData false assigns storage without
        /// reading it first, whereas the copying path reads Schema and fails.
        /// </summary>
        public Documents() {
        }
        
        /// <summary>
        /// Copies the source by default.
        /// </summary>
        public Documents(ZenriNex.IDataSource source) : 
                this(source, true) {
        }
        
        public Documents(ZenriNex.IDataSource source, bool copy) {
            // storage must exist before ImportData because the copying path reads Schema and
            // SchemaElementName through it. Nothing from the source has been applied yet, so the
            // source's schema and element name are written afterwards.
            storage = new ZenriNex.XmlInfoSet();
            ImportData(source, copy);
            
            // The source must implement IProvidesSchema; otherwise this cast throws
            // InvalidCastException.
            Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Returns a new record with the same schema that holds only the fields named in the
        /// changed-fields table. For example, after Name and Description are set, the table holds
        /// both names and the result carries just those two values. Neither the status entry nor
        /// the table itself is copied into the result.
        /// </summary>
        public Documents GetChanges() {
            Documents changes = new Documents(Schema, Schema.FindElement(SchemaElementName));
            changes.ChangesOnly = true;
        
            // An unchanged record yields the empty shell, even if a changed-fields table came in
            // with imported data.
            if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged) {
                return changes;
            }
            
            // see if any fields changed
            if (storage.Contains(ChangedFieldsID)) {
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                
                foreach (string fieldName in changedFields.Keys) {
                    changes.storage[fieldName] = storage[fieldName];
                }
            
                return changes;
            }
            
            // Reached when the status is not Unchanged but no table exists, for example when the
            // status was set directly through ChangeStatus; the result is again an empty shell.
            return changes;
        }

        /// <summary>
        /// Kept in storage under its own key, so it travels with the data on non-copy imports and
        /// is read back from whatever storage currently holds. A missing key reads as Unchanged.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if (storage.Contains("___ChangeStatus") == false) return ZenriNex.ChangeStatus.Unchanged;
                
                return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Explicit ISupportsSaxda form that defers to the base node's ExportData.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        

        /// <summary>
        /// The BaseField turns into its name through its implicit string operator; a null argument
        /// throws there.
        /// </summary>
        public bool IsPresent(BaseField field) {
            return IsPresent((string)field);
        }
        
        /// <summary>
        /// True only for fields marked during ImportData, never for fields set solely through
        /// properties.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks the schema up through the host on every call and returns its Documents element;
        /// nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType (AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Documents");
        }

        /// <summary>
        /// Does the same lookup as GetCType, then returns the named field's definition.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Documents").FindField(fieldName);
        }
        /// <summary>
        /// Accepts only IDataSourceNode inputs and throws InvalidCastException for anything else.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
        
            if (!(data is ZenriNex.IDataSourceNode)) {
                throw new InvalidCastException();
            }
        
            if (copyData) {
                // The copy starts from this record's current Schema and element name, so both must
                // already be set before a copying import.
                ZenriNex.XmlInfoSet new_info = new ZenriNex.XmlInfoSet();
                new_info.Schema = Schema;
                new_info.SchemaElementName = SchemaElementName;
            
                new_info.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
            
                storage = new_info;
            } else {
                // Without copying, the source itself becomes storage, so later edits here write
                // into the caller's data. The cast throws if the node is not an XmlInfoSet.
                storage = (ZenriNex.XmlInfoSet)data;
            }

            
            // Walks the field definitions of the source's own schema element and marks each field
            // whose child data is non-null. Marks are only ever added, never removed.
            foreach (ZenriNex.Schema.ElementField fd in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values) {
                if (data.GetChildData(fd.Name) != null) {
                    initializedFields[fd.Name] = true;
                }
            }
        }

        
        /// <summary>
        /// Schema and SchemaElementName both live in storage, so replacing storage replaces them
        /// too; the copying import carries the old values across first.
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

        /// <summary>
        /// Every field setter calls this after writing its value. It sets Dirty unconditionally, so
        /// a record whose status was Added becomes Dirty once any property changes. The table is
        /// created on the first change, and repeated changes to the same field keep a single key.
        /// </summary>
        public override void ChangedField(string fieldName) {
            ChangeStatus = ZenriNex.ChangeStatus.Dirty;
            
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) {
                storage[ChangedFieldsID] = new Hashtable();
            }
            
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
        
            changedFields[fieldName] = true;
        }
        

        /// <summary>
        /// Query request details with a helper for appending typed fields.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {

            /// <summary>
            /// Fields is an array, so each call copies it into a list, appends one FieldReference
            /// carrying the given aggregate, and writes a new array back. A null Fields starts an
            /// empty list, and adding three fields performs three such copies.
            /// </summary>
            public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
                System.Collections.Generic.List<ZenriNex.FieldReference> list = (this.Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields));
                ZenriNex.FieldReference d = new ZenriNex.FieldReference((string)field);
                d.AggregateType = aggType;
                list.Add(d);
                this.Fields = list.ToArray();
            }
        }

        /// <summary>
        /// Creates a new services object on each call, bound to the repository's host.
        /// </summary>
        public DocumentsTypeServices Services(ZenriNex.IApplicationRepository app) {
            return new DocumentsTypeServices(app.Host);
        }

        /// <summary>
        /// Stored as the enum member's name string. A missing value reads as Document, and a stored
        /// string that Enum.Parse cannot match to DocumentsType_DD makes it throw
        /// ArgumentException.
        /// </summary>
        public DocumentsType_DD Type {
            get {
                object s = storage["Type"];
                if (s == null || s == DBNull.Value) return DocumentsType_DD.Document;
                return (DocumentsType_DD)Enum.Parse(typeof(DocumentsType_DD), s.ToString());
            }
            set {
                storage["Type"] = value.ToString();
                ChangedField("Type");
            }
        }
        /// <summary>
        /// A missing value reads as an empty string, so the getter cannot tell an empty name from
        /// an unset one.
        /// </summary>
        public string Name {
            get {
                object s = storage["Name"];
                if (s == null || s == DBNull.Value) return "";
                return (string)s;
            }
            set {
                storage["Name"] = value;
                ChangedField("Name");
            }
        }
        public string Description {
            get {
                object s = storage["Description"];
                if (s == null || s == DBNull.Value) return "";
                return (string)s;
            }
            set {
                storage["Description"] = value;
                ChangedField("Description");
            }
        }
        /// <summary>
        /// A missing value reads as null; the stored object must be a FileData, or the cast throws.
        /// </summary>
        public ZenriNex.FileData File {
            get {
                object s = storage["File"];
                if (s == null || s == DBNull.Value) return null;
                return (ZenriNex.FileData)s;
            }
            set {
                storage["File"] = value;
                ChangedField("File");
            }
        }
        /// <summary>
        /// The getter wraps the stored data in a new DocumentsSequence with copy false, so edits
        /// through it act on the stored data without going through this record's ChangedField. The
        /// setter stores the sequence's exported data, and assigning null clears the field but
        /// still records a change.
        /// </summary>
        public DocumentsSequence SubFolder {
            get {
                object s = storage["SubFolder"];
                if (s == null || s == DBNull.Value) return null;
                return new DocumentsSequence(s as ZenriNex.IDataSource, false);
            }
            set {
                storage["SubFolder"] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
                ChangedField("SubFolder");
            }
        }
        /// <summary>
        /// Uses the same wrapping and storing as SubFolder, over the version list.
        /// </summary>
        public DocumentsVersionSequence Version {
            get {
                object s = storage["Version"];
                if (s == null || s == DBNull.Value) return null;
                return new DocumentsVersionSequence(s as ZenriNex.IDataSource, false);
            }
            set {
                storage["Version"] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
                ChangedField("Version");
            }
        }
        /// <summary>
        /// Stored as a name string, like Type; a missing value reads as Ready.
        /// </summary>
        public Dbf_VersionControlState VersionStatus {
            get {
                object s = storage["VersionStatus"];
                if (s == null || s == DBNull.Value) return Dbf_VersionControlState.Ready;
                return (Dbf_VersionControlState)Enum.Parse(typeof(Dbf_VersionControlState), s.ToString());
            }
            set {
                storage["VersionStatus"] = value.ToString();
                ChangedField("VersionStatus");
            }
        }
        public string CheckedOutBy {
            get {
                object s = storage["CheckedOutBy"];
                if (s == null || s == DBNull.Value) return "";
                return (string)s;
            }
            set {
                storage["CheckedOutBy"] = value;
                ChangedField("CheckedOutBy");
            }
        }
        /// <summary>
        /// A missing value reads as Utility.NullDate, so test for an unset date against that value.
        /// </summary>
        public DateTime CheckedOutDate {
            get {
                object s = storage["CheckedOutDate"];
                if (s == null || s == DBNull.Value) return Utility.NullDate;
                return (DateTime)s;
            }
            set {
                storage["CheckedOutDate"] = value;
                ChangedField("CheckedOutDate");
            }
        }
        /// <summary>
        /// A missing value reads as 0. The cast unboxes, so the stored object must be a boxed
        /// double; a boxed int or decimal throws InvalidCastException.
        /// </summary>
        public double LatestRevision {
            get {
                object s = storage["LatestRevision"];
                if (s == null || s == DBNull.Value) return 0;
                return (double)s;
            }
            set {
                storage["LatestRevision"] = value;
                ChangedField("LatestRevision");
            }
        }
        /// <summary>
        /// Uses the same wrapping and storing as SubFolder, over the audit trail.
        /// </summary>
        public DocumentsAuditTrailSequence AuditTrail {
            get {
                object s = storage["AuditTrail"];
                if (s == null || s == DBNull.Value) return null;
                return new DocumentsAuditTrailSequence(s as ZenriNex.IDataSource, false);
            }
            set {
                storage["AuditTrail"] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
                ChangedField("AuditTrail");
            }
        }
        /// <summary>
        /// The underscore fields follow the same pattern as the others, and setting them records a
        /// change like any other field.
        /// </summary>
        public string _CreatedBy {
            get {
                object s = storage["_CreatedBy"];
                if (s == null || s == DBNull.Value) return "";
                return (string)s;
            }
            set {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }
        public DateTime _CreatedDate {
            get {
                object s = storage["_CreatedDate"];
                if (s == null || s == DBNull.Value) return Utility.NullDate;
                return (DateTime)s;
            }
            set {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }
        public string _ModifiedBy {
            get {
                object s = storage["_ModifiedBy"];
                if (s == null || s == DBNull.Value) return "";
                return (string)s;
            }
            set {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }
        public DateTime _ModifiedDate {
            get {
                object s = storage["_ModifiedDate"];
                if (s == null || s == DBNull.Value) return Utility.NullDate;
                return (DateTime)s;
            }
            set {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }
        /// <summary>
        /// ID is an ordinary field here: setting it marks the record Dirty and lists ID among the
        /// changes.
        /// </summary>
        public string ID {
            get {
                object s = storage["ID"];
                if (s == null || s == DBNull.Value) return "";
                return (string)s;
            }
            set {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }
		
		/// <summary>
		/// Explicit ISupportsSaxda import that defers to the base node's single-argument
		/// ImportData.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
			base.ImportData(data);
		}
        /// <summary>
        /// Carries a field name. Its implicit conversion to string lets typed field objects be
        /// passed where a name is needed, as in IsPresent and QueryRequest.AddField. Converting a
        /// null BaseField throws NullReferenceException.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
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
        /// The subclasses add no behaviour; each only gives one field a distinct type.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class TypeField : BaseField {
            public TypeField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class NameField : BaseField {
            public NameField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class DescriptionField : BaseField {
            public DescriptionField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class FileField : BaseField {
            public FileField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class SubFolderField : BaseField {
            public SubFolderField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class VersionField : BaseField {
            public VersionField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class VersionStatusField : BaseField {
            public VersionStatusField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class CheckedOutByField : BaseField {
            public CheckedOutByField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class CheckedOutDateField : BaseField {
            public CheckedOutDateField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class LatestRevisionField : BaseField {
            public LatestRevisionField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class AuditTrailField : BaseField {
            public AuditTrailField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField {
            public _CreatedByField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string a) : 
                    base(a) {
            }
        }
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField : BaseField {
            public IDField(string a) : 
                    base(a) {
            }
        }

        /// <summary>
        /// Holds the predicate text produced by Pred.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Predicate {
            public string Text;
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public partial class Pred {
            /// <summary>
            /// Each builder writes the field name, a space, an equals sign, then the value between
            /// its delimiters, so Name("Report") gives Name ="Report". The value is inserted as
            /// given, and a null string argument throws NullReferenceException on ToString.
            /// </summary>
            public static Predicate Type(string val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "Type =" + delim + val.ToString() + delim ;
                return p;
            }
            public static Predicate Name(string val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "Name =" + delim + val.ToString() + delim ;
                return p;
            }
            public static Predicate Description(string val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "Description =" + delim + val.ToString() + delim ;
                return p;
            }
            public static Predicate File(ZenriNex.FileData val) {
                // File uses an empty delimiter, so its value goes into the predicate text unquoted.
                string delim = "";
                Predicate p = new Predicate();
                p.Text = "File =" + delim + val.ToString() + delim ;
                return p;
            }
            public static Predicate VersionStatus(string val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "VersionStatus =" + delim + val.ToString() + delim ;
                return p;
            }
            public static Predicate CheckedOutBy(string val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "CheckedOutBy =" + delim + val.ToString() + delim ;
                return p;
            }
            /// <summary>
            /// DateTime.ToString follows the current culture's format, so the predicate text
            /// depends on the machine's culture settings; the same holds for the other date
            /// builders.
            /// </summary>
            public static Predicate CheckedOutDate(DateTime val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "CheckedOutDate =" + delim + val.ToString() + delim ;
                return p;
            }
            /// <summary>
            /// Numbers go in unquoted, so 2.5 gives LatestRevision =2.5; a culture with a comma
            /// decimal separator writes 2,5 instead.
            /// </summary>
            public static Predicate LatestRevision(double val) {
                string delim = "";
                Predicate p = new Predicate();
                p.Text = "LatestRevision =" + delim + val.ToString() + delim ;
                return p;
            }
            public static Predicate _CreatedBy(string val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedBy =" + delim + val.ToString() + delim ;
                return p;
            }
            public static Predicate _CreatedDate(DateTime val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedDate =" + delim + val.ToString() + delim ;
                return p;
            }
            public static Predicate _ModifiedBy(string val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedBy =" + delim + val.ToString() + delim ;
                return p;
            }
            public static Predicate _ModifiedDate(DateTime val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedDate =" + delim + val.ToString() + delim ;
                return p;
            }
            public static Predicate ID(string val) {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "ID =" + delim + val.ToString() + delim ;
                return p;
            }
        }
        /// <summary>
        /// Shared named instances of each field, for use with IsPresent, QueryRequest.AddField and
        /// similar calls. Pred has builders for most of these fields but none for SubFolder,
        /// Version or AuditTrail.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Fields {
            public static TypeField Type = new TypeField("Type");
            public static NameField Name = new NameField("Name");
            public static DescriptionField Description = new DescriptionField("Description");
            public static FileField File = new FileField("File");
            public static SubFolderField SubFolder = new SubFolderField("SubFolder");
            public static VersionField Version = new VersionField("Version");
            public static VersionStatusField VersionStatus = new VersionStatusField("VersionStatus");
            public static CheckedOutByField CheckedOutBy = new CheckedOutByField("CheckedOutBy");
            public static CheckedOutDateField CheckedOutDate = new CheckedOutDateField("CheckedOutDate");
            public static LatestRevisionField LatestRevision = new LatestRevisionField("LatestRevision");
            public static AuditTrailField AuditTrail = new AuditTrailField("AuditTrail");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
    }
}
