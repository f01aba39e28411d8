/*
 * A typed record for DocumentsAuditTrail whose values all live in the inherited storage, keyed by
 * field name. Property setters write into storage and then call ChangedField. ChangedField sets
 * the status to Modified and records the field name in a Hashtable that is kept inside storage.
 * GetChanges uses that Hashtable to copy only the edited values into a new record. ImportData
 * either copies or adopts a data node and records which schema fields were present, which
 * IsPresent reports. Schema and SchemaElementName are read from and written to storage, so storage
 * must exist before either is set.
 */
using System;
using System.Collections;
using ZenriNex;
using BribeNia.DbFramework.Schema;
using BribeNia.DbFramework;
using System.Xml.Serialization;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using static BribeNia.DbFramework.Schema.Interfaces;
namespace BribeNia.DbFramework.Schema {
    [XmlType(TypeName="DocumentsAuditTrail", Namespace= "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    [CeliumGeneratedAttribute]
    public partial class DocumentsAuditTrail: ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IDocumentsAuditTrail {
        
        /// <summary>
        /// This is the storage key for the Hashtable of changed field names. It shares a key space
        /// with the field values and is also passed to XmlInfoSet.ImportData when data is copied.
        /// </summary>
        private const string ChangedFieldsID= "___ChangedFields";
        
        public bool ChangesOnly;
        
        /// <summary>
        /// The host is set only by the IApplicationRepository constructor. The other constructors
        /// leave it null.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Maps a field name to true for each field found by ImportData. Property setters do not
        /// add to it, and a later import adds names without clearing earlier ones.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new Hashtable();
        public DocumentsAuditTrail(IApplicationRepository app) {
            // Storage has to be created before Schema and SchemaElementName are set, because both
            // setters write into storage.
            this.storage = new XmlInfoSet();
            host  = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "DocumentsAuditTrail";
            this.App = app;
        }

        public DocumentsAuditTrail(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        public DocumentsAuditTrail() {
        }

        public DocumentsAuditTrail(IDataSource source): this(source, true) {
        }

        /// <summary>
        /// ImportData runs first and replaces storage, so the Schema and element name taken from
        /// source then land on the storage that ImportData installed.
        /// </summary>
        public DocumentsAuditTrail(IDataSource source, bool copy) {
            this.storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }

        /// <summary>
        /// Returns a new record of the same schema type that has ChangesOnly set and holds only the
        /// changed values. If ChangeBy and Changes were set, only those two keys are copied. The
        /// change Hashtable and the status key are not copied, so the result reports NoChanges.
        /// With no recorded changes, the result is empty.
        /// </summary>
        public DocumentsAuditTrail GetChanges() {
            DocumentsAuditTrail newObject = new DocumentsAuditTrail(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            newObject.ChangesOnly = true;
            if ((this.ChangeStatus == ChangeStatus.NoChanges)) {
                return newObject;
            }
            else {
                if (this.storage.Contains(DocumentsAuditTrail.ChangedFieldsID)) {
                    System.Collections.Hashtable ht = ((System.Collections.Hashtable)(this.storage[DocumentsAuditTrail.ChangedFieldsID]));
                    foreach (string sKey in ht.Keys) {
                        newObject.storage[sKey] = this.storage[sKey];
                    }
                    return newObject;
                }
                else {
                    return newObject;
                }
            }
        }

        public ChangeStatus ChangeStatus {
            get {
                // A missing status key is read as NoChanges, so a new or freshly imported record
                // counts as unchanged until a setter runs.
                if ((this.storage.Contains("___ChangeStatus") == false)) {
                    return ChangeStatus.NoChanges;
                }
                else {
                    object val = this.storage["___ChangeStatus"];
                    return ((ChangeStatus)(val));
                }
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }

        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        public bool IsPresent(BaseField field) {
            return IsPresent((string)(field));
        }

        /// <summary>
        /// True only for fields that ImportData saw with non-null child data. A value set later
        /// through a property is not reported.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks up the schema by its fixed identifier on every call and does not cache the result.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("DocumentsAuditTrail");
        }

        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("DocumentsAuditTrail").FindField(fieldName);
        }

        public override void ImportData(IDataSource data, bool copyData) {
            // Anything other than a single node, such as a sequence, throws InvalidCastException
            // before storage is touched.
            if ((data is IDataSourceNode) == false) {
                throw new System.InvalidCastException();
            }
            if (copyData) {
                // The copy takes this record's current Schema and element name, so those come from
                // the storage in place before the import.
                XmlInfoSet xinfoset = new XmlInfoSet();
                xinfoset.Schema = this.Schema;
                xinfoset.SchemaElementName = this.SchemaElementName;
                xinfoset.ImportData((data as IDataSourceNode), ChangedFieldsID);
                this.storage = xinfoset;
            }
            else {
                // Without copying, the record shares the caller's XmlInfoSet, so later edits show
                // in both. A source that is not an XmlInfoSet throws InvalidCastException here.
                this.storage = ((XmlInfoSet)(data));
            }
            // Walks the fields of the source's own schema element and marks each field whose child
            // data is not null.
            foreach(ZenriNex.Schema.ElementField ef in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                if ((data.GetChildData(ef.Name) != null)) {
                    this.initializedFields[ef.Name] = true;
                }
            }
        }

        public override ZenriNex.Schema Schema {
            get {
                return this.storage.Schema;
            }
            set {
                this.storage.Schema=value;
            }
        }

        public override string SchemaElementName {
            get {
                return this.storage.SchemaElementName;
            }
            set {
                this.storage.SchemaElementName=value;
            }
        }

        public override void ChangedField(string fieldName) {
            // Every call sets the status to Modified, replacing any earlier status such as New.
            this.ChangeStatus = ChangeStatus.Modified;
            // A missing Hashtable, stored as null or DBNull, is replaced by an empty one on the
            // first change. Later calls reuse it.
            if (((this.storage[DocumentsAuditTrail.ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[DocumentsAuditTrail.ChangedFieldsID] == null))) {
                this.storage[DocumentsAuditTrail.ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable ht = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
            // Hashtable keys are unique, so setting the same field twice records it once.
            ht[fieldName] = true;
        }

        /// <summary>
        /// Builds a new services object on every call, using the host of the repository passed in,
        /// not this record's own host.
        /// </summary>
        public DocumentsAuditTrailTypeServices Services(IApplicationRepository app) {
            return new DocumentsAuditTrailTypeServices(app.Host);
        }

        #region fieldProperties
        public System.DateTime ChangeDate {
            get {
                object val = this.storage["ChangeDate"];
                // An unset date reads as Utility.NullDate rather than throwing. A stored value
                // that is not a DateTime throws InvalidCastException.
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return Utility.NullDate;
                }
                else {
                    return ((System.DateTime)(val));
                }
            }
            set {
                // The value is recorded as changed even when it equals the old one, because
                // ChangedField runs on every assignment.
                this.storage["ChangeDate"]= value;
                this.ChangedField("ChangeDate");
            }
        }

        public string ChangesMadeBy {
            get {
                object val = this.storage["ChangesMadeBy"];
                // A missing string field reads as the empty string. So "" and unset cannot be told
                // apart here; use IsPresent for fields that came from an import.
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(val));
                }
            }
            set {
                this.storage["ChangesMadeBy"] =value;
                this.ChangedField("ChangesMadeBy");
            }
        }

        public string Changes {
            get {
                object val = this.storage["Changes"];
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(val));
                }
            }
            set {
                this.storage["Changes"] =value;
                this.ChangedField("Changes");
            }
        }

        public string _CreatedBy {
            get {
                object val = this.storage["_CreatedBy"];
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(val));
                }
            }
            set {
                this.storage["_CreatedBy"] =value;
                this.ChangedField("_CreatedBy");
            }
        }

        public System.DateTime _CreatedDate {
            get {
                object val = this.storage["_CreatedDate"];
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return Utility.NullDate;
                }
                else {
                    return ((System.DateTime)(val));
                }
            }
            set {
                this.storage["_CreatedDate"]= value;
                this.ChangedField("_CreatedDate");
            }
        }

        public string _ModifiedBy {
            get {
                object val = this.storage["_ModifiedBy"];
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(val));
                }
            }
            set {
                this.storage["_ModifiedBy"] =value;
                this.ChangedField("_ModifiedBy");
            }
        }

        public System.DateTime _ModifiedDate {
            get {
                object val = this.storage["_ModifiedDate"];
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return Utility.NullDate;
                }
                else {
                    return ((System.DateTime)(val));
                }
            }
            set {
                this.storage["_ModifiedDate"]= value;
                this.ChangedField("_ModifiedDate");
            }
        }

        public string ID {
            get {
                object val = this.storage["ID"];
                if (((val == null) 
                            || (val == System.DBNull.Value))) {
                    return "";
                }
                else {
                    return ((string)(val));
                }
            }
            set {
                this.storage["ID"] =value;
                this.ChangedField("ID");
            }
        }
        #endregion

        /// <summary>
        /// This explicit interface method forwards to the base single-argument import. It skips the
        /// copying and presence tracking done by the override above.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
            base.ImportData(data);
        }
    }

    /// <summary>
    /// Holds only the host it was given. Instance builds a new object on every call.
    /// </summary>
    [CeliumGeneratedAttribute]
    public class DocumentsTypeServices {

        private IQueryEngineHost host;

        public static DocumentsTypeServices Instance(AppObjects app) {
            return new DocumentsTypeServices(app.Host);
        }

        public DocumentsTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
}
