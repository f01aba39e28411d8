namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;
    using ZenriNex;
    using System.Security.Cryptography;

    /// <summary>Class definition for ActionInputTypes</summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ActionInputTypes")]
    [CeliumGenerated()]
    public class ActionInputTypes: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IActionInputTypes
    {
        /// <summary>
        /// When true, this record holds only changed fields, as produced by GetChanges; nothing in
        /// this class reads the flag.
        /// </summary>
        public bool ChangesOnly = false;
        private IQueryEngineHost host;
        /// <summary>
        /// Storage key for the Hashtable of changed field names; the triple underscore keeps it
        /// apart from schema field names such as _CreatedBy.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Names of fields found with data at import time; IsPresent reads this. Setters never add
        /// to it, so a field assigned after construction is still reported absent.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        /// <summary>Initializes a new ActionInputTypes</summary>
        public ActionInputTypes(IApplicationRepository app)
        {
            // Storage must exist before Schema and SchemaElementName are set, because both
            // properties read and write through storage.
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ActionInputTypes";
            this.App = app;
        }

        /// <summary>Initializes a new ActionInputTypes</summary>
        public ActionInputTypes(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            // Created before the schema assignments below for the same reason: Schema and
            // SchemaElementName live on storage.
            storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>Initializes a new ActionInputTypes</summary>
        public ActionInputTypes()
        {
        }

        /// <summary>Initializes a new ActionInputTypes</summary>
        public ActionInputTypes(IDataSource source)
            :
            this(source, true)
        {

        }

        /// <summary>Initializes a new ActionInputTypes</summary>
        public ActionInputTypes(IDataSource source, bool copy)
        {
            // ImportData replaces storage when it runs, so this instance only matters if
            // ImportData throws first.
            storage = new ZenriNex.XmlInfoSet();;
            ImportData(source, copy);
            // Schema is set after the import so it lands on the final storage; the source must
            // implement IProvidesSchema or this cast throws.
            this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>Returns a new ActionInputTypes holding only the changed fields</summary>
        public ActionInputTypes GetChanges()
        {
            // The result is built from this record's schema, so it has the same shape and holds
            // only the fields copied below.
            ActionInputTypes changes = new ActionInputTypes(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            changes.ChangesOnly = true;
            // An unchanged record yields an empty, schema-bound record rather than null, so
            // callers can always check or serialize the result.
            if (this.ChangeStatus == ChangeStatus.None)
            {
                return changes;
            }
            //copy the dirty fields into a new record and return to the caller. Nothing is changed.
            if (this.storage.Contains(ChangedFieldsID))
            {
                // Only the field values are copied; the change list and change status are not, so
                // the returned record itself reports ChangeStatus.None.
                System.Collections.Hashtable fieldNames = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
                foreach (string fName in fieldNames.Keys)
                {
                    // A field that was marked changed but holds no value is copied as whatever
                    // storage returns for a missing key.
                    changes.storage[fName] = this.storage[fName];
                }
                return changes;
            }
            else
            {
                // The record is flagged as changed but has no list of changed fields, so no field
                // can be picked and the result stays empty.
                return changes;
            }

        }

        /// <summary>Reader for ChangeStatus</summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                // Change status lives in storage under a reserved key; a record that was never
                // marked counts as None.
                if (!this.storage.Contains("___ChangeStatus"))
                {
                    return ZenriNex.ChangeStatus.None;
                }
                else
                {
                    return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"];
                }
            }
            set
            {
                this.storage["___ChangeStatus"]=value;
            }
        }

        /// <summary>
        /// Explicit interface member; it forwards to the public ExportData on the base class.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return this.ExportData();
        }

        /// <summary>
        /// Returns true if a value for the specified field is
        /// present in this object. Generally used to determine
        /// if an object has been constructed with only certain fields.
        /// Attempting to access a field that has not be initialized will
        /// generally throw an exception.
        /// </summary>
        /// <param name="field">Field to test</param>
        public bool IsPresent(BaseField field)
        {
            // BaseField converts implicitly to its field name, so this overload and the string
            // overload test the same key.
            return this.IsPresent((string)field);
        }

        /// <summary>
        /// Returns true if a value for the specified field is
        /// present in this object. Generally used to determine
        /// if an object has been constructed with only certain fields.
        /// Attempting to access a field that has not be initialized will
        /// generally throw an exception.
        /// </summary>
        /// <param name="fieldName">Name of the field to test</param>
        public bool IsPresent(string fieldName)
        {
            // True only for fields that had data when imported; see initializedFields.
            return this.initializedFields.Contains(fieldName);

        }

        /// <summary>
        /// Returns the schema for the Action Input Type structure. This schema matches the action and contains
        /// the fields to provide as input parameters to an action. This type is called ActionInputTypes.
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public static ZenriNex.Schema.ComplexType GetCType(BribeNia.DbFramework.AppObjects app)
        {
            // Looks the schema up by the same namespace id used in the XmlType attribute; the two
            // must stay in step.
            return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypes");
        }

        /// <summary>
        /// Returns the definition of the named field in the action input type schema.
        /// This schema matches the action and contains the fields to provide as input parameters to an action. 
        /// This type is called ActionInputTypes.
        /// </summary>
        /// <param name="app"></param>
        /// <param name="fieldName">Name of the requested field</param>
        /// <returns></returns>
        public static ZenriNex.Schema.ElementField GetFieldDef(BribeNia.DbFramework.AppObjects app, string fieldName)
        {
            // Returns whatever FindField gives for an unknown field name; no check is made here.
            return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypes").FindField(fieldName);
        }



        /// <summary>
        /// Copies or adopts a data node, then records which schema fields it actually holds. The
        /// source must also implement IProvidesSchema, or the cast further down throws.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if(!(data is ZenriNex.IDataSourceNode))
            {
                // Only single nodes are accepted; a sequence or other source throws here before
                // storage is touched.
                throw new InvalidCastException();
            }
            if(copyData)
            {
                XmlInfoSet newNode = new ZenriNex.XmlInfoSet();
                // Schema and element name go on the new node before the import, so the import can
                // resolve fields against them.
                newNode.Schema = this.Schema;
                newNode.SchemaElementName = SchemaElementName;
                // The changed-fields key is passed to the import along with the data.
                newNode.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                
                this.storage = newNode;
            }
            else
            {
                // Without copying, storage becomes the caller's object, so edits through this
                // record show up in the source and the other way round. The cast throws if the
                // source is not an XmlInfoSet.
                this.storage = (ZenriNex.XmlInfoSet)data;
            }
            // mark all the initialized fields from the Data Store.
            ZenriNex.IProvidesSchema schemaSource = (ZenriNex.IProvidesSchema)data;
            // Fields are listed from the source's schema, not this record's; the two are expected
            // to match.
            ZenriNex.Schema.ComplexType complexType = schemaSource.Schema.FindElement(schemaSource.SchemaElementName);
            foreach(ZenriNex.Schema.ElementField eField in complexType.Fields.Values)
            {
                object childData=data.GetChildData(eField.Name);
                // Fields that are missing or null are not marked, so IsPresent returns false for
                // them.
                if (childData!=null)
                    this.initializedFields[eField.Name]=true;
            }
        }

        public override ZenriNex.Schema Schema
        {
            // Schema is kept on storage, so replacing storage also replaces the schema this record
            // reports.
            get {return storage.Schema;}
            set {storage.Schema= value;}
        }

        public override string SchemaElementName
        {
            get {return storage.SchemaElementName;}
            set {storage.SchemaElementName= value;}
        }

        public override void ChangedField(string fieldName)
        {
            // Any single field write marks the whole record Modified.
            this.ChangeStatus=ZenriNex.ChangeStatus.Modified;
            // The set of changed field names is created the first time a field changes; both
            // DBNull and null count as not yet created.
            if(this.storage[ChangedFieldsID]==System.DBNull.Value || this.storage[ChangedFieldsID]==null)
                this.storage[ChangedFieldsID]=new System.Collections.Hashtable();
            System.Collections.Hashtable fieldNames = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
            // The name is used as a key, so setting the same field twice still lists it once.
            fieldNames[fieldName]=true;
        }

        /// <summary>
        /// Create a customized instance of ActionInputTypesTypeServices.
        /// </summary>
        /// <param name="app">Application that provides the query engine</param>
        /// <returns>Type services to run queries against </returns>
        public ActionInputTypesTypeServices Services(IApplicationRepository app)
        {
            // Each call returns a new services object bound to the application's query host.
            return new ActionInputTypesTypeServices(app.Host);
        }

        /// <summary>Accessor for SubmitCodeModule</summary>
        public ActionInputTypesSubmitCodeModule SubmitCodeModule
        {
            get
            {
                // Nested fields are stored as exported data; each read wraps that data again
                // without copying, so edits made through the returned object go straight into this
                // record.
                object stored = this.storage["SubmitCodeModule"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return null;
                }
                // If the stored value is not an IDataSource, "as" yields null and that null is
                // passed to the constructor.
                return new ActionInputTypesSubmitCodeModule(stored as IDataSource, false);
            }
            set
            {
                // A nested value is stored as its exported data; assigning null clears the field
                // but still marks it changed.
                this.storage["SubmitCodeModule"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("SubmitCodeModule");
            }
        }

        /// <summary>Accessor for NewApp</summary>
        public ActionInputTypesNewApp NewApp
        {
            get
            {
                object stored = this.storage["NewApp"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return null;
                }
                return new ActionInputTypesNewApp(stored as IDataSource, false);
            }
            set
            {
                this.storage["NewApp"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("NewApp");
            }
        }

        /// <summary>Accessor for PublishConfig</summary>
        public ActionInputTypesPublishConfig PublishConfig
        {
            get
            {
                object stored = this.storage["PublishConfig"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return null;
                }
                return new ActionInputTypesPublishConfig(stored as IDataSource, false);
            }
            set
            {
                this.storage["PublishConfig"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("PublishConfig");
            }
        }

        /// <summary>Accessor for QuickPublish</summary>
        public ActionInputTypesQuickPublish QuickPublish
        {
            get
            {
                object stored = this.storage["QuickPublish"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return null;
                }
                return new ActionInputTypesQuickPublish(stored as IDataSource, false);
            }
            set
            {
                this.storage["QuickPublish"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("QuickPublish");
            }
        }

        /// <summary>Accessor for ImportSpreadsheetStructure</summary>
        public ActionInputTypesImportSpreadsheetStructure ImportSpreadsheetStructure
        {
            get
            {
                object stored = this.storage["ImportSpreadsheetStructure"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return null;
                }
                return new ActionInputTypesImportSpreadsheetStructure(stored as IDataSource, false);
            }
            set
            {
                this.storage["ImportSpreadsheetStructure"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("ImportSpreadsheetStructure");
            }
        }

        /// <summary>Accessor for NewCalcField</summary>
        public ActionInputTypesNewCalcField NewCalcField
        {
            get
            {
                object stored = this.storage["NewCalcField"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return null;
                }
                return new ActionInputTypesNewCalcField(stored as IDataSource, false);
            }
            set
            {
                this.storage["NewCalcField"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("NewCalcField");
            }
        }

        /// <summary>Accessor for SetDefaultData</summary>
        public ActionInputTypesSetDefaultData SetDefaultData
        {
            get
            {
                object stored = this.storage["SetDefaultData"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return null;
                }
                return new ActionInputTypesSetDefaultData(stored as IDataSource, false);
            }
            set
            {
                this.storage["SetDefaultData"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("SetDefaultData");
            }
        }

        /// <summary>Accessor for NewAppTab</summary>
        public ActionInputTypesNewAppTabSequence NewAppTab
        {
            get
            {
                object stored = this.storage["NewAppTab"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return null;
                }
                return new ActionInputTypesNewAppTabSequence(stored as IDataSource, false);
            }
            set
            {
                this.storage["NewAppTab"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("NewAppTab");
            }
        }

        /// <summary>Accessor for SampleForm</summary>
        public ActionInputTypesSampleFormSequence SampleForm
        {
            get
            {
                object stored = this.storage["SampleForm"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return null;
                }
                return new ActionInputTypesSampleFormSequence(stored as IDataSource, false);
            }
            set
            {
                this.storage["SampleForm"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("SampleForm");
            }
        }

        /// <summary>Accessor for _CreatedBy</summary>
        public string _CreatedBy
        {
            get
            {
                object stored = this.storage["_CreatedBy"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    // Missing or DBNull text fields read as an empty string, so an unset value and
                    // an empty one look the same to callers.
                    return "";
                }
                return (string)stored;
            }
            set
            {
                this.storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }

        /// <summary>Accessor for _CreatedDate</summary>
        public DateTime _CreatedDate
        {
            get
            {
                object stored = this.storage["_CreatedDate"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    // Missing dates read as Radeo's NullDate marker instead of throwing, so
                    // callers compare against that value.
                    return Radeo.Utilities.Utility.NullDate;
                }
                // The cast throws if the stored value is not a DateTime.
                return (DateTime)stored;
            }
            set
            {
                this.storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }

        /// <summary>Accessor for _ModifiedBy</summary>
        public string _ModifiedBy
        {
            get
            {
                object stored = this.storage["_ModifiedBy"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return "";
                }
                return (string)stored;
            }
            set
            {
                this.storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }

        /// <summary>Accessor for _ModifiedDate</summary>
        public DateTime _ModifiedDate
        {
            get
            {
                object stored = this.storage["_ModifiedDate"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (DateTime)stored;
            }
            set
            {
                this.storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }

        /// <summary>Accessor for ID</summary>
        public string ID
        {
            get
            {
                object stored = this.storage["ID"];
                if (stored == null || stored == System.DBNull.Value)
                {
                    return "";
                }
                return (string)stored;
            }
            set
            {
                this.storage["ID"] = value;
                ChangedField("ID");
            }
        }

        /// <summary>
        /// The interface import uses the base-class single-argument import; only the two-argument
        /// override above fills initializedFields.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            base.ImportData(data);
        }

        /// <summary>
        /// Definitions for the query engine for readability.
        /// </summary>
        [CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Fields is an array, so each call copies it into a list, adds one reference and
            /// writes a new array back. Adding three fields builds arrays of sizes 1, 2 and 3.
            /// </summary>
            public void AddField(BaseField field, ZenriNex.AggregateType aggType)
            {
                List<ZenriNex.FieldReference> fs;
                if(this.Fields == null)
                {
                    fs = new List<ZenriNex.FieldReference>();
                }
                else
                {
                    fs = new List<ZenriNex.FieldReference>(this.Fields);
                }
                ZenriNex.FieldReference fieldRef = new ZenriNex.FieldReference((string)field);
                fieldRef.AggregateType = aggType;
                fs.Add(fieldRef);
                this.Fields = fs.ToArray();
            }
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class BaseField
        {
            private string field;
            public BaseField(string field)
            {
                this.field = field;
            }
            /// <summary>
            /// The conversion lets any field object be used wherever a field name string is
            /// expected.
            /// </summary>
            public static implicit operator string(BaseField bf) {return bf.field;}

        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class SubmitCodeModuleField : BaseField
        {
            public SubmitCodeModuleField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class NewAppField : BaseField
        {
            public NewAppField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class PublishConfigField : BaseField
        {
            public PublishConfigField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class QuickPublishField : BaseField
        {
            public QuickPublishField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class ImportSpreadsheetStructureField : BaseField
        {
            public ImportSpreadsheetStructureField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class NewCalcFieldField : BaseField
        {
            public NewCalcFieldField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class SetDefaultDataField : BaseField
        {
            public SetDefaultDataField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class NewAppTabField : BaseField
        {
            public NewAppTabField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class SampleFormField : BaseField
        {
            public SampleFormField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a) : base(a) {}
        }
        /// <summary>
        /// Field type supported by this type of definitions
        /// </summary>
        [CeliumGenerated()]
        public class IDField : BaseField
        {
            public IDField(string a) : base(a) {}
        }
        /// <summary>
        /// Predicate class specific to this type of definition for readability
        /// </summary>
        [CeliumGenerated()]
        public class Predicate
        {
            public string Text=null;
        }
        /// <summary>
        /// Predicate functions specific to this type of definition for readability
        /// </summary>
        [CeliumGenerated()]
        public class Pred
        {
            /// <summary>
            /// Builds text in the form _CreatedBy ="value". Quotes inside the value are not
            /// escaped, and a null value throws a NullReferenceException.
            /// </summary>
            public static Predicate _CreatedBy(string val)
            {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedBy =" + delim + val.ToString() + delim;
                return p;
            }

            public static Predicate _CreatedDate(DateTime val)
            {
                string delim = "\"";
                Predicate p = new Predicate();
                // A date is written with the current culture's ToString format, so the text
                // changes with the thread culture.
                p.Text = "_CreatedDate =" + delim + val.ToString() + delim;
                return p;
            }

            public static Predicate _ModifiedBy(string val)
            {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
                return p;
            }

            public static Predicate _ModifiedDate(DateTime val)
            {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
                return p;
            }

            public static Predicate ID(string val)
            {
                string delim = "\"";
                Predicate p = new Predicate();
                p.Text = "ID =" + delim + val.ToString() + delim;
                return p;
            }

        }
        /// <summary>
        /// All field definitions for this type for readability
        /// </summary>
        [CeliumGenerated()]
        public class Fields
        {
            /// <summary>
            /// These are shared static instances, and their names must match the storage keys used
            /// by the accessors above.
            /// </summary>
            public static SubmitCodeModuleField SubmitCodeModule = new SubmitCodeModuleField("SubmitCodeModule");
            public static NewAppField NewApp = new NewAppField("NewApp");
            public static PublishConfigField PublishConfig = new PublishConfigField("PublishConfig");
            public static QuickPublishField QuickPublish = new QuickPublishField("QuickPublish");
            public static ImportSpreadsheetStructureField ImportSpreadsheetStructure = new ImportSpreadsheetStructureField("ImportSpreadsheetStructure");
            public static NewCalcFieldField NewCalcField = new NewCalcFieldField("NewCalcField");
            public static SetDefaultDataField SetDefaultData = new SetDefaultDataField("SetDefaultData");
            public static NewAppTabField NewAppTab = new NewAppTabField("NewAppTab");
            public static SampleFormField SampleForm = new SampleFormField("SampleForm");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");

        }


    }
}
