/*
 * Typed wrappers over schema-described records. FieldDefinitionCustomView keeps one record in an
 * XmlInfoSet keyed by field name. Its property setters write through to that store and log each
 * changed field name, so GetChanges can copy out only the edited fields.
 * FieldDefinitionHelpSupportFilesSequence wraps an XmlSequence of FieldDefinitionHelpSupportFiles
 * records. It stamps each record's change status as it is added, inserted, removed or replaced,
 * and gathers the per-record changes the same way. Nested helper types turn field names into typed
 * tokens, predicate text and query field lists.
 */
using ZenriNex;
using System;
namespace BribeNia.DbFramework.Schema
{
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionCustomView")]
    public class FieldDefinitionCustomView: BaseNode, IProvidesSchema, ISupportsSaxda, BribeNia.DbFramework.Schema.Interfaces.IFieldDefinitionCustomView
    {
        /// <summary>
        /// Reserved storage key under which ChangedField keeps a Hashtable whose keys are the names
        /// of edited fields. ImportData also passes it to XmlInfoSet.ImportData when copying.
        /// </summary>
        private const string ChangedFieldsID="___ChangedFields";
#pragma warning disable
        /// <summary>
        /// GetChanges sets this to true on the instance it returns. Nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly = false;
#pragma warning restore
        /// <summary>
        /// Assigned only by the IApplicationRepository constructor. The other constructors leave it
        /// null.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Names of schema fields that held non-null child data when ImportData ran. Property
        /// setters do not add to it, so IsPresent reports only imported fields. ImportData never
        /// clears it, so names from earlier imports remain.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        //Constructors:...............................................................
        public FieldDefinitionCustomView(IApplicationRepository app) {

            // Storage must exist before the Schema and SchemaElementName setters below run,
            // because both write straight through to it.
            storage=new XmlInfoSet();
            this.host=app.Host;
            // Resolves the schema by its fixed namespace key through the host. This is the same
            // key that GetCType and GetFieldDef use.
            this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName="FieldDefinitionCustomView";
            App=app;
        }
        /// <summary>
        /// Builds an empty record bound to a given schema and complex type without an application.
        /// GetChanges uses this to make its result. Host and App stay unset.
        /// </summary>
        public FieldDefinitionCustomView(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            this.Schema = schema;
            SchemaElementName = ctype.Name;

        }

        /// <summary>
        /// Leaves storage unset. Schema, SchemaElementName and every property accessor depend on
        /// storage, so an ImportData call must assign it first.
        /// </summary>
        public FieldDefinitionCustomView()
        {

        }
        /// <summary>
        /// Defaults to copying the source into a fresh XmlInfoSet, not sharing it.
        /// </summary>
        public FieldDefinitionCustomView(IDataSource source):this(source, true) {
        }
        public FieldDefinitionCustomView(IDataSource source, bool copy)
        {
            // An empty store is created first because the copying branch of ImportData reads
            // this.Schema and SchemaElementName from storage. Those are then overwritten from the
            // source below.
            storage= new XmlInfoSet();
            ImportData(source, copy);
            // The source must also implement IProvidesSchema, or this cast throws
            // InvalidCastException.
            this.Schema=((IProvidesSchema)(source)).Schema;
            SchemaElementName=((IProvidesSchema)(source)).SchemaElementName;
        }
        //Methodss:...............................................................
        public FieldDefinitionCustomView GetChanges() {
            FieldDefinitionCustomView fldbribenia = new FieldDefinitionCustomView(this.Schema, this.Schema.FindElement(SchemaElementName));
            fldbribenia.ChangesOnly = true;
            // An unedited record yields an empty record with the same schema and element name.
            if (ChangeStatus == ZenriNex.ChangeStatus.NoChange)
            {
                return fldbribenia;
            }
            // If the status is not NoChange but no field was ever logged, the fall-through also
            // returns an empty record.
            if (storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable fields=(System.Collections.Hashtable)(object)storage[ChangedFieldsID];
                foreach (string fldname in fields.Keys)
                {
                    fldbribenia.storage[fldname]=storage[fldname];
                }
                return fldbribenia;
            }
            return fldbribenia;

        }
        /// <summary>
        /// Kept inside storage itself under a reserved key, so the status travels with the data
        /// whenever storage is shared or exported. A store without the key reads as NoChange.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                if (!storage.Contains("___ChangeStatus")) {
                    return ZenriNex.ChangeStatus.NoChange;
                }
                return ((ZenriNex.ChangeStatus)(storage["___ChangeStatus"]));
            }
            set {
                storage["___ChangeStatus"]=value;
            }
        }
        /// <summary>
        /// Explicit interface route that simply forwards to the base class export.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData() {

            return base.ExportData();
        }
        public bool IsPresent(FieldDefinitionCustomView.BaseField field)

        {

            // The BaseField token converts implicitly to its field name string.
            return IsPresent((string)field);

        }

        public bool IsPresent(string fieldName)

        {

            return initializedFields.Contains(fieldName);

        }
        /// <summary>
        /// Static lookup of this record's complex type from the application's schema. It needs no
        /// instance.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionCustomView");
        }

        /// <summary>
        /// Returns whatever FindField yields for the name on this record's complex type.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {

            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionCustomView").FindField(fieldName);
        }
        /// <summary>
        /// Loads a single record either by copying it or by adopting the caller's object as
        /// storage, then records which fields arrived non-null. The data must be an IDataSourceNode
        /// and also an IProvidesSchema. Otherwise a cast or the explicit check throws
        /// InvalidCastException.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (!(data is IDataSourceNode)) {
                throw new InvalidCastException();
            }
            if (copyData) {
                // The copy takes this object's current Schema and SchemaElementName, which are
                // read from the old storage. That is why the IDataSource constructor creates a
                // store first.
                XmlInfoSet newStorage = new XmlInfoSet();
                newStorage.Schema=this.Schema;
                newStorage.SchemaElementName=SchemaElementName;
                newStorage.ImportData(data as IDataSourceNode,  ChangedFieldsID);
                storage = newStorage;
            }
            else {
                // Without copying, storage becomes the caller's own object, so later edits here
                // change the source too. The data must actually be an XmlInfoSet for this cast to
                // succeed.
                storage = (XmlInfoSet)data;
            }
            // Walks the fields of the source's own schema element, not this object's. Only fields
            // whose child data is non-null are marked present.
            foreach (ZenriNex.Schema.ElementField fld in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                if (data.GetChildData(fld.Name) != null) {
                    initializedFields[fld.Name]=true;
                }
            }
        }
        //Properties:........................................................
        public override ZenriNex.Schema Schema {
            get {
                return storage.Schema;
            }
            set {
                storage.Schema=value;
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
        /// Runs on every property set. It forces the status to Edited, even when the record was
        /// Added or Deleted, and logs the field name.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ZenriNex.ChangeStatus.Edited;
            // The table is created lazily when the slot is null or DBNull. Logging the same field
            // twice just overwrites its true entry.
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
                storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable ht = (System.Collections.Hashtable)(storage[ChangedFieldsID]);
            ht[fieldName]=true;
        }
        /// <summary>
        /// Each call builds a new services object from the given application's host. This
        /// instance's own host field is not used.
        /// </summary>
        public FieldDefinitionCustomViewTypeServices Services(IApplicationRepository app) {

            return new FieldDefinitionCustomViewTypeServices(app.Host);
        }
        public string Title
        {
            get
            {
                object objvalue= storage["Title"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    // Missing or DBNull values read as an empty string.
                    return "";
                }
                return (string)(objvalue);
            }
            set
            {
                storage["Title"]=value;
                ChangedField("Title");
            }
        }
        public CustomViewType Type
        {
            get
            {
                object objvalue= storage["Type"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    // Missing or DBNull reads as ListHeader. A stored name that is not a
                    // CustomViewType member makes Enum.Parse throw ArgumentException.
                    return CustomViewType.ListHeader;
                }
                return (CustomViewType)Enum.Parse( typeof(CustomViewType), objvalue.ToString());
            }
            set
            {
                // Stored as the enum's name string, not as its number, which is why the getter
                // parses it back.
                storage["Type"]=value.ToString();
                ChangedField("Type");
            }
        }
        public bool Enabled
        {
            get
            {
                object objvalue= storage["Enabled"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return false;
                }
                // Unboxes directly, so the stored value must be a boxed bool. Any other type
                // throws InvalidCastException.
                return (bool)(objvalue);
            }
            set
            {
                storage["Enabled"]=value;
                ChangedField("Enabled");
            }
        }
        public string VisibleCondition
        {
            get
            {
                object objvalue= storage["VisibleCondition"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return "";
                }
                return (string)(objvalue);
            }
            set
            {
                storage["VisibleCondition"]=value;
                ChangedField("VisibleCondition");
            }
        }
        public string Icon
        {
            get
            {
                object objvalue= storage["Icon"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return "";
                }
                return (string)(objvalue);
            }
            set
            {
                storage["Icon"]=value;
                ChangedField("Icon");
            }
        }
        public FileData File
        {
            get
            {
                object objvalue= storage["File"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    // An absent file reads as null rather than an empty object.
                    return null;
                }
                return (FileData)(objvalue);
            }
            set
            {
                storage["File"]=value;
                ChangedField("File");
            }
        }
        public double Position
        {
            get
            {
                object objvalue= storage["Position"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    // Missing reads as 0. A present value must be a boxed double for the cast to
                    // succeed.
                    return 0;
                }
                return (double)(objvalue);
            }
            set
            {
                storage["Position"]=value;
                ChangedField("Position");
            }
        }
        public bool Default
        {
            get
            {
                object objvalue= storage["Default"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return false;
                }
                return (bool)(objvalue);
            }
            set
            {
                storage["Default"]=value;
                ChangedField("Default");
            }
        }
        public bool ShowAsDefault
        {
            get
            {
                object objvalue= storage["ShowAsDefault"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return false;
                }
                return (bool)(objvalue);
            }
            set
            {
                storage["ShowAsDefault"]=value;
                ChangedField("ShowAsDefault");
            }
        }
        public string QueryCondition
        {
            get
            {
                object objvalue= storage["QueryCondition"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return "";
                }
                return (string)(objvalue);
            }
            set
            {
                storage["QueryCondition"]=value;
                ChangedField("QueryCondition");
            }
        }
        public string InternalFileData
        {
            get
            {
                object objvalue= storage["InternalFileData"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return "";
                }
                return (string)(objvalue);
            }
            set
            {
                storage["InternalFileData"]=value;
                ChangedField("InternalFileData");
            }
        }
        /// <summary>
        /// Nested sequence property. It is stored as exported data and rewrapped on each read, so
        /// every get returns a new wrapper object.
        /// </summary>
        public FieldDefinitionCustomViewSupportFilesSequence SupportFiles
        {
            get
            {
                object objvalue = storage["SupportFiles"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return null;
                }
                // The stored data is passed with the copy flag false.
                return new FieldDefinitionCustomViewSupportFilesSequence(objvalue as IDataSource, false);
            }
            set
            {
                // Null is stored as null. Otherwise the sequence's exported data is stored, not
                // the wrapper itself.
                storage["SupportFiles"]= value == null? null: ((ISupportsSaxda)value).ExportData();
                ChangedField("SupportFiles");
            }
        }
        public FeatureModuleListSequence RequiredModules
        {
            get
            {
                object objvalue = storage["RequiredModules"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return null;
                }
                // As with SupportFiles, each read wraps the stored data in a new sequence object
                // with the copy flag false.
                return new FeatureModuleListSequence(objvalue as IDataSource, false);
            }
            set
            {
                storage["RequiredModules"]= value == null? null: ((ISupportsSaxda)value).ExportData();
                ChangedField("RequiredModules");
            }
        }
        public string _CreatedBy
        {
            get
            {
                object objvalue= storage["_CreatedBy"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return "";
                }
                return (string)(objvalue);
            }
            set
            {
                storage["_CreatedBy"]=value;
                ChangedField("_CreatedBy");
            }
        }
        public DateTime _CreatedDate
        {
            get
            {
                object objvalue= storage["_CreatedDate"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    // Missing creation dates read as Utility.NullDate, not DateTime.MinValue
                    // directly.
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (DateTime)(objvalue);
            }
            set
            {
                storage["_CreatedDate"]=value;
                ChangedField("_CreatedDate");
            }
        }
        public string _ModifiedBy
        {
            get
            {
                object objvalue= storage["_ModifiedBy"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return "";
                }
                return (string)(objvalue);
            }
            set
            {
                storage["_ModifiedBy"]=value;
                ChangedField("_ModifiedBy");
            }
        }
        public DateTime _ModifiedDate
        {
            get
            {
                object objvalue= storage["_ModifiedDate"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (DateTime)(objvalue);
            }
            set
            {
                storage["_ModifiedDate"]=value;
                ChangedField("_ModifiedDate");
            }
        }
        public string ID
        {
            get
            {
                object objvalue= storage["ID"];
                if (objvalue == null || objvalue == System.DBNull.Value) {
                    return "";
                }
                return (string)(objvalue);
            }
            set
            {
                storage["ID"]=value;
                ChangedField("ID");
            }
        }
        /// <summary>
        /// Explicit interface import that defers to the single-argument base ImportData, not to the
        /// two-argument override above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }
        [CeliumGenerated()]
        public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Appends one field reference with an aggregate to the request. The array is copied
            /// into a list, extended and reassigned, so a request with 2 fields ends with 3. A null
            /// Fields array starts a new list and ends with 1.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                System.Collections.Generic.List<ZenriNex.FieldReference> myFldReferenceList;
                myFldReferenceList =(Fields==null)? (new System.Collections.Generic.List<ZenriNex.FieldReference>()) : (new System.Collections.Generic.List<ZenriNex.FieldReference>(Fields));
                ZenriNex.FieldReference myFieldReference = new ZenriNex.FieldReference((string)field);
                myFieldReference.AggregateType= aggType;
                myFldReferenceList.Add(myFieldReference);
                Fields= myFldReferenceList.ToArray();
            }
        }

        [CeliumGenerated()]
        public class BaseField
        {
            private string field;
            public BaseField(string field) {
                this.field = field;
            }
            /// <summary>
            /// Returns the name given to the constructor. Sort, Find, IsPresent and AddField rely
            /// on this conversion.
            /// </summary>
            public static implicit operator string(BaseField bf) {
                return bf.field;
            }
        }
        [CeliumGenerated()]
        public class TitleField : BaseField
        {
            /// <summary>
            /// Each field gets its own subclass so method signatures can ask for a specific field
            /// type. The name string is all it holds.
            /// </summary>
            public TitleField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class TypeField : BaseField
        {
            public TypeField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class EnabledField : BaseField
        {
            public EnabledField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class VisibleConditionField : BaseField
        {
            public VisibleConditionField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class IconField : BaseField
        {
            public IconField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class FileField : BaseField
        {
            public FileField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class PositionField : BaseField
        {
            public PositionField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class DefaultField : BaseField
        {
            public DefaultField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class ShowAsDefaultField : BaseField
        {
            public ShowAsDefaultField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class QueryConditionField : BaseField
        {
            public QueryConditionField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class InternalFileDataField : BaseField
        {
            public InternalFileDataField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class SupportFilesField : BaseField
        {
            public SupportFilesField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class RequiredModulesField : BaseField
        {
            public RequiredModulesField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class IDField : BaseField
        {
            public IDField(string a) : base(a) {
            }
        }
        [CeliumGenerated()]
        public class Predicate
        {
            /// <summary>
            /// Text of a single comparison clause built by Pred.
            /// </summary>
            public string Text;
        }
        [CeliumGenerated()]
        public class Pred
        {
            /// <summary>
            /// Builds "Name =" followed by the value. String and date values are wrapped in double
            /// quotes, while bool, double and FileData values are not. For example, Title("Home")
            /// gives Title ="Home" and Enabled(true) gives Enabled =True.
            /// </summary>
            public static Predicate Title(string val) {
                string s="\"";
                Predicate p = new Predicate();
                p.Text="Title =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate Type(string val) {
                string s="\"";
                Predicate p = new Predicate();
                p.Text="Type =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate Enabled(bool val) {
                // An empty quote string leaves the bool unquoted, written as True or False by
                // bool.ToString.
                string s="";
                Predicate p = new Predicate();
                p.Text="Enabled =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate VisibleCondition(string val) {
                string s="\"";
                Predicate p = new Predicate();
                p.Text="VisibleCondition =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate Icon(string val) {
                string s="\"";
                Predicate p = new Predicate();
                p.Text="Icon =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate File(FileData val) {
                // Uses FileData.ToString for the value text, unquoted.
                string s="";
                Predicate p = new Predicate();
                p.Text="File =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate Position(double val) {
                string s="";
                Predicate p = new Predicate();
                // double.ToString follows the current culture, so the decimal separator in the
                // text depends on it.
                p.Text="Position =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate Default(bool val) {
                string s="";
                Predicate p = new Predicate();
                p.Text="Default =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate ShowAsDefault(bool val) {
                string s="";
                Predicate p = new Predicate();
                p.Text="ShowAsDefault =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate QueryCondition(string val) {
                string s="\"";
                Predicate p = new Predicate();
                p.Text="QueryCondition =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate InternalFileData(string val) {
                string s="\"";
                Predicate p = new Predicate();
                p.Text="InternalFileData =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate _CreatedBy(string val) {
                string s="\"";
                Predicate p = new Predicate();
                p.Text="_CreatedBy =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate _CreatedDate(DateTime val) {
                // The date is quoted and formatted by DateTime.ToString under the current culture.
                string s="\"";
                Predicate p = new Predicate();
                p.Text="_CreatedDate =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate _ModifiedBy(string val) {
                string s="\"";
                Predicate p = new Predicate();
                p.Text="_ModifiedBy =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate _ModifiedDate(DateTime val) {
                string s="\"";
                Predicate p = new Predicate();
                p.Text="_ModifiedDate =" + s + val.ToString() + s;
                return p;
            }
            public static Predicate ID(string val) {
                string s="\"";
                Predicate p = new Predicate();
                p.Text="ID =" + s + val.ToString() + s;
                return p;
            }
        }

        [CeliumGenerated()]
        public class Fields
        {
            public static TitleField Title=new TitleField("Title");
            public static TypeField Type=new TypeField("Type");
            public static EnabledField Enabled=new EnabledField("Enabled");
            public static VisibleConditionField VisibleCondition=new VisibleConditionField("VisibleCondition");
            public static IconField Icon=new IconField("Icon");
            public static FileField File=new FileField("File");
            public static PositionField Position=new PositionField("Position");
            public static DefaultField Default=new DefaultField("Default");
            public static ShowAsDefaultField ShowAsDefault=new ShowAsDefaultField("ShowAsDefault");
            public static QueryConditionField QueryCondition=new QueryConditionField("QueryCondition");
            public static InternalFileDataField InternalFileData=new InternalFileDataField("InternalFileData");
            public static SupportFilesField SupportFiles=new SupportFilesField("SupportFiles");
            public static RequiredModulesField RequiredModules=new RequiredModulesField("RequiredModules");
            public static _CreatedByField _CreatedBy=new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate=new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy=new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate=new _ModifiedDateField("_ModifiedDate");
            public static IDField ID=new IDField("ID");
        }
    }
}
namespace BribeNia.DbFramework.Schema
{

    [CeliumGenerated()]
    public class FieldDefinitionHelpSupportFilesTypeServices
    {
        private ZenriNex.IQueryEngineHost host;

        //Properties:..............................................................

        public static FieldDefinitionHelpSupportFilesTypeServices Instance(AppObjects app) {

            return new FieldDefinitionHelpSupportFilesTypeServices(app.Host);
        }

        public FieldDefinitionHelpSupportFilesTypeServices(ZenriNex.IQueryEngineHost host) {

            this.host = host;
        }
    }
    [CeliumGenerated()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionHelpSupportFiles")]
    public class FieldDefinitionHelpSupportFilesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        /// <summary>
        /// Backing list of record data. Every member reads and writes it, and Schema and
        /// SchemaElementName delegate to it.
        /// </summary>
        private XmlSequence sequence;
#pragma warning disable
        /// <summary>
        /// GetChanges sets this to true on the sequence it returns. Nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly = false;
#pragma warning restore

        /// <summary>
        /// A null or empty array converts to null, not to an empty sequence. Otherwise the elements
        /// go through the base AddArray into a new sequence whose schema is left unset.
        /// </summary>
        public static implicit operator FieldDefinitionHelpSupportFilesSequence(Array arr) {
            if (arr == null || arr.Length == 0) {
                return null;
            }
            FieldDefinitionHelpSupportFilesSequence seq = new FieldDefinitionHelpSupportFilesSequence();

                seq.AddArray(arr);
            return seq;
        }

        public override XmlSequence GetSequence() {
            // Exposes the live backing list, not a copy.
            return sequence;
        }


        //Constructors:...............................................................
        public override Type GetNodeType()
        {
            // Reports the record type the sequence holds for use by the base class.
            return typeof(FieldDefinitionHelpSupportFiles);
        }
        public FieldDefinitionHelpSupportFilesSequence(IApplicationRepository app) {
            // The list is created before Schema and SchemaElementName are set because both write
            // through to it.
            sequence=new XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName="FieldDefinitionHelpSupportFiles";
        }

        public FieldDefinitionHelpSupportFilesSequence() {
            sequence=new XmlSequence();
        }

        public FieldDefinitionHelpSupportFilesSequence(IDataSourceSequence seq) {

            // The source is cast to ICollection, so it must implement that interface.
            sequence=new XmlSequence((System.Collections.ICollection)seq);
        }

        public FieldDefinitionHelpSupportFilesSequence(IDataSource source):this(source, true) {
        }

        public FieldDefinitionHelpSupportFilesSequence(IDataSource source, bool copy)
        {
            // No list is created here. ImportData assigns the sequence in both of its branches.
            ImportData(source, copy);
        }

        //Methodss:...............................................................

        public void Sort(bool ascDesc, FieldDefinitionHelpSupportFiles.BaseField field) {

            // Packs the direction flag and the field name into the object array that base.Sort
            // takes.
            base.Sort( new object[]{ascDesc, (string)field});
        }
        public int Count
        {
            get
            {
                return sequence.Count;
            }
        }

        IDataSource ISupportsSaxda.ExportData() {
            // Both export routes return the same live XmlSequence instance.
            return sequence;
        }
        public override IDataSourceSequence ExportData() {
            return sequence;
        }

        public void ImportData(IDataSource data) {
            ImportData(data, true);
        }
        /// <summary>
        /// Accepts either a single record or a list. A lone node is first wrapped in a one-item
        /// XmlSequence, so importing one record gives Count 1.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            if (data is IDataSourceNode) {
                data = new XmlSequence(false, new Object[]{data});
            }
            if (copy) {
                // When copying, anything that is neither a node nor a sequence throws
                // InvalidCastException.
                if (!(data is IDataSourceSequence)) {
                    throw new InvalidCastException();
                }
                // The copied list gets no Schema or SchemaElementName here. Those remain unset
                // until a caller assigns them.
                XmlSequence newSequence = new XmlSequence(false);
                newSequence.ImportData(data as IDataSourceSequence);
                sequence = newSequence;
            }
            else {
                // Without copying, the caller's list becomes the backing list and must be an
                // XmlSequence.
                sequence = (XmlSequence)data;
            }
        }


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

        /// <summary>
        /// One-based. Index 1 reads sequence[0], and index 0 maps to -1.
        /// </summary>
        public FieldDefinitionHelpSupportFiles this[int index]
        {
            get
        {
                // Each read wraps the stored data in a new record object with the copy flag false.
                FieldDefinitionHelpSupportFiles bdy = new FieldDefinitionHelpSupportFiles(sequence[index-1] as IDataSource, false);
                return bdy;
            }
            set
        {
                // Replacing an entry marks the incoming record Edited before its exported data is
                // stored.
                value.ChangeStatus = ZenriNex.ChangeStatus.Edited;
                sequence[index-1]= value.ExportData();
            }
        }
        public void Add(FieldDefinitionHelpSupportFiles item) {
            // Marks the item Added before storing its exported data.
            item.ChangeStatus = ZenriNex.ChangeStatus.Added;
             sequence.Add(item.ExportData());
        }
        public FieldDefinitionHelpSupportFiles Find(FieldDefinitionHelpSupportFiles.BaseField field, object val) {
            IDataSourceNode obj;
            // Returns null when no entry matches or when the match is not an IDataSourceNode.
            obj = sequence.Find( (string)field, val) as IDataSourceNode;
            if (obj == null) {
                return null;
            }
            return new FieldDefinitionHelpSupportFiles(obj as IDataSource, false);
        }
        public void Insert(int position, FieldDefinitionHelpSupportFiles item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Added;
            // Unlike the indexer, the position is passed through without subtracting one.
            sequence.Insert(position, item.ExportData());
        }
        public void Remove(FieldDefinitionHelpSupportFiles item) {
            // Marks the item Deleted, then removes the entry matching its exported data.
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }
        public int IndexOf(FieldDefinitionHelpSupportFiles item) {
            // The index is returned unchanged, not adjusted by one as the indexer is.
            return sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Collects the changes of every record whose status is not NoChange into a new sequence.
        /// Unchanged records are skipped, so a list with one edited record out of three yields
        /// Count 1. The result has no schema set.
        /// </summary>
        public FieldDefinitionHelpSupportFilesSequence GetChanges() {
            FieldDefinitionHelpSupportFilesSequence seq= new FieldDefinitionHelpSupportFilesSequence();
            seq.ChangesOnly = true;
            foreach (IDataSourceNode d in sequence) {
                FieldDefinitionHelpSupportFiles dp = new FieldDefinitionHelpSupportFiles(d);
                if (dp.ChangeStatus != ZenriNex.ChangeStatus.NoChange) {
                    // Add stamps each collected change record as Added, whatever status the
                    // original record carried.
                    seq.Add(dp.GetChanges());
                }
            }
            return seq;
        }
    }
}
