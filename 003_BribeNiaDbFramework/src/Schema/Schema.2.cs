/*
 * _OrgUnits wraps an XmlInfoSet as a typed record with six fields, each read from and written to
 * storage by name. Every setter calls ChangedField, which sets the record's status to Changed and
 * adds the field name to a Hashtable kept inside storage itself. GetChanges later copies only
 * those named fields into a fresh record. Nested helpers name fields through typed BaseField
 * objects, build equality predicate text and append aggregated fields to a query request.
 * BookmarkSequence wraps an XmlSequence of Bookmark data, stamps each item New, Changed or Deleted
 * as it is added, replaced or removed, and gathers changed items through GetChanges.
 */
namespace BribeNia.DbFramework.Schema
{
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_OrgUnits")]
    public class _OrgUnits : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.I_OrgUnits
    {
        
        /// <summary>
        /// Storage key for the Hashtable of changed field names. It lives in the same XmlInfoSet as
        /// the data fields, so it must not clash with any schema field name. It is also passed to
        /// XmlInfoSet.ImportData when data is copied.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Within this class only GetChanges sets this, on the record it returns, to mark that
        /// record as holding just the changed fields.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// Assigned only by the constructor that takes an IApplicationRepository; the other
        /// constructors leave it unset.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// Field names seen with non-null data during ImportData. Property setters do not add to
        /// it, so a value assigned after construction does not make IsPresent true. Entries are
        /// never removed, so they build up over repeated imports.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        /// <summary>
        /// Finds the schema on the host by this type's fixed namespace key and targets the
        /// _OrgUnits element, starting from an empty XmlInfoSet.
        /// </summary>
        public _OrgUnits(ZenriNex.IApplicationRepository app)
        {
            storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "_OrgUnits";
            this.App = app;
        }
        
        /// <summary>
        /// Uses the given schema directly and takes the element name from the complex type.
        /// GetChanges uses this constructor to build its result without going through a host.
        /// </summary>
        public _OrgUnits(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Assigns nothing in this class, including storage, so the instance is not usable until
        /// something sets storage, such as ImportData.
        /// </summary>
        public _OrgUnits()
        {
        }
        
        /// <summary>
        /// Copies the source by default; pass copy as false to share the source's storage instead.
        /// </summary>
        public _OrgUnits(ZenriNex.IDataSource source) : 
                this(source, true)
        {
        }
        
        /// <summary>
        /// Schema and element name are set after ImportData because ImportData replaces storage and
        /// both properties write into storage; set earlier, they would be lost with the discarded
        /// XmlInfoSet. The source must implement IProvidesSchema, or the casts throw
        /// InvalidCastException.
        /// </summary>
        public _OrgUnits(ZenriNex.IDataSource source, bool copy)
        {
            storage = new ZenriNex.XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Builds a record of the same element and copies in only the fields listed in the
        /// changed-fields Hashtable. For example, after OrgUnit and ID were set, the result holds
        /// just those two values. An unchanged record, or one with no Hashtable, yields an empty
        /// record. ___ChangeStatus is not copied, so the result's ChangeStatus reads None unless a
        /// caller sets it.
        /// </summary>
        public _OrgUnits GetChanges()
        {
            _OrgUnits tempChgs = new _OrgUnits(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            tempChgs.ChangesOnly = true;
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.None))
            {
                return tempChgs;
            }
            if (storage.Contains(_OrgUnits.ChangedFieldsID))
            {
                // Copies by key only, so a field changed twice appears once, and the value copied
                // is whatever storage holds now, not what it held at the first change.
                System.Collections.Hashtable fldList = ((System.Collections.Hashtable)(storage[_OrgUnits.ChangedFieldsID]));
                foreach (string fld in fldList.Keys)
                {
                    tempChgs.storage[fld] = storage[fld];
                }
                return tempChgs;
            }
            return tempChgs;
        }
        
        /// <summary>
        /// The status is kept in storage under ___ChangeStatus, so it travels with the data when
        /// storage is exported or shared. A missing key reads as None.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                if ((storage.Contains("___ChangeStatus") == false))
                {
                    return ZenriNex.ChangeStatus.None;
                }
                return ((ZenriNex.ChangeStatus)(storage["___ChangeStatus"]));
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }
        
        /// <summary>
        /// Explicit ISupportsSaxda member that forwards to the base export.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        
        /// <summary>
        /// Turns the typed field into its name through BaseField's implicit string conversion and
        /// checks it the same way as the string overload.
        /// </summary>
        public bool IsPresent(_OrgUnits.BaseField field)
        {
            return this.IsPresent(((string)(field)));
        }
        
        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Looks up the schema on the host on every call, with no caching, and returns the
        /// _OrgUnits complex type from it.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            ZenriNex.Schema schema = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            ZenriNex.Schema.ComplexType ctype = schema.FindElement("_OrgUnits");
            return ctype;
        }
        
        /// <summary>
        /// Same lookup as GetCType, then asks the complex type for one field definition by name.
        /// The result is whatever FindField returns for an unknown name.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            ZenriNex.Schema schema = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            ZenriNex.Schema.ComplexType ctype = schema.FindElement("_OrgUnits");
            ZenriNex.Schema.ElementField field = ctype.FindField(fieldName);
            return field;
        }
        
        /// <summary>
        /// Accepts only IDataSourceNode data and throws InvalidCastException otherwise. With
        /// copyData true, a new XmlInfoSet takes this record's current schema and element name and
        /// imports the node. With copyData false, storage becomes the caller's object, so later
        /// writes here change that object too.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
        {
            if ((data is ZenriNex.IDataSourceNode) == false)
            {
                throw new System.InvalidCastException();
            }
            if (copyData)
            {
                ZenriNex.XmlInfoSet newData = new ZenriNex.XmlInfoSet();
                newData.Schema = this.Schema;
                newData.SchemaElementName = SchemaElementName;
                newData.ImportData((data as ZenriNex.IDataSourceNode), _OrgUnits.ChangedFieldsID);
                storage = newData;
            }
            else
            {
                // This cast throws InvalidCastException unless the node is itself an XmlInfoSet.
                storage = ((ZenriNex.XmlInfoSet)(data));
            }
            // Walks the field definitions of the source's own schema element, not this record's,
            // and marks each field whose child data is non-null. A field holding DBNull passes the
            // null test and counts as present.
            foreach (ZenriNex.Schema.ElementField fdef in ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values)
            {
                object fld = data.GetChildData(fdef.Name);
                if ((fld != null))
                {
                    this.initializedFields[fdef.Name] = true;
                }
            }
        }
        
        /// <summary>
        /// Schema and element name are held in storage, not in this class, so replacing storage
        /// also replaces them.
        /// </summary>
        public override ZenriNex.Schema Schema
        {
            get
            {
                return storage.Schema;
            }
            set
            {
                storage.Schema = value;
            }
        }
        
        public override string SchemaElementName
        {
            get
            {
                return storage.SchemaElementName;
            }
            set
            {
                storage.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// Setting any field, even to the same value, marks the record Changed. The Hashtable is
        /// created on first use when the key reads as null or DBNull. Repeated calls for one field
        /// overwrite a single entry, so no duplicates build up.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if (((storage[_OrgUnits.ChangedFieldsID] == System.DBNull.Value) 
                        || (storage[_OrgUnits.ChangedFieldsID] == null)))
            {
                storage[_OrgUnits.ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable fieldList = ((System.Collections.Hashtable)(storage[_OrgUnits.ChangedFieldsID]));
            fieldList[fieldName] = true;
        }
        
        /// <summary>
        /// Creates a new services object on each call from the repository's host.
        /// </summary>
        public _OrgUnitsTypeServices Services(ZenriNex.IApplicationRepository app)
        {
            return new _OrgUnitsTypeServices(app.Host);
        }
        
        /// <summary>
        /// Absent or DBNull values read as an empty string, so the getter cannot tell an unset
        /// value from a stored empty string. Setting the field records it in the changed-field
        /// list.
        /// </summary>
        public string OrgUnit
        {
            get
            {
                object value = storage["OrgUnit"];
                if (((value == null) || (value == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(value));
            }
            set
            {
                storage["OrgUnit"] = value;
                this.ChangedField("OrgUnit");
            }
        }
        
        public string _CreatedBy
        {
            get
            {
                object value = storage["_CreatedBy"];
                if (((value == null) || (value == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(value));
            }
            set
            {
                storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        
        /// <summary>
        /// Absent or DBNull values read as Utility.NullDate, not as DateTime.MinValue or null. Any
        /// other stored value must be a boxed DateTime, or the cast throws.
        /// </summary>
        public System.DateTime _CreatedDate
        {
            get
            {
                object value = storage["_CreatedDate"];
                if (((value == null) || (value == System.DBNull.Value)))
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(value));
            }
            set
            {
                storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        
        public string _ModifiedBy
        {
            get
            {
                object value = storage["_ModifiedBy"];
                if (((value == null) || (value == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(value));
            }
            set
            {
                storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        
        public System.DateTime _ModifiedDate
        {
            get
            {
                object value = storage["_ModifiedDate"];
                if (((value == null) || (value == System.DBNull.Value)))
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(value));
            }
            set
            {
                storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        
        public string ID
        {
            get
            {
                object value = storage["ID"];
                if (((value == null) || (value == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(value));
            }
            set
            {
                storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        /// <summary>
        /// Explicit ISupportsSaxda member that calls the base one-argument ImportData, not this
        /// class's override directly.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            base.ImportData(data);
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            
            /// <summary>
            /// Fields is an array, so each call copies it into a list, appends, and writes back a
            /// new array. For example, a request with 2 field references ends with 3, the new one
            /// last, carrying aggType. A null Fields is treated as empty.
            /// </summary>
            public void AddField(_OrgUnits.BaseField field, ZenriNex.AggregateType aggType)
            {
                System.Collections.Generic.List<ZenriNex.FieldReference> newFields;
                if ((this.Fields == null))
                {
                    newFields = new System.Collections.Generic.List<ZenriNex.FieldReference>();
                }
                else
                {
                    newFields = new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
                }
                ZenriNex.FieldReference newField = new ZenriNex.FieldReference(((string)(field)));
                newField.AggregateType = aggType;
                newFields.Add(newField);
                this.Fields = newFields.ToArray();
            }
            #region CeliumGeneratedConstructors
            public QueryRequest()
            {
            }
            #endregion
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BaseField
        {
            
            /// <summary>
            /// The schema field name this object stands for; it is exposed only through the
            /// implicit string conversion.
            /// </summary>
            private string field;
            
            public BaseField(string field)
            {
                this.field = field;
            }
            
            /// <summary>
            /// Lets typed fields be passed wherever a field name string is expected, as IsPresent,
            /// AddField and BookmarkSequence do. A null BaseField throws NullReferenceException
            /// here.
            /// </summary>
            public static implicit operator string (_OrgUnits.BaseField bf)
            {
                return bf.field;
            }
            #region CeliumGeneratedConstructors
            #endregion
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class OrgUnitField : _OrgUnits.BaseField
        {
            public OrgUnitField(string a) : 
                    base(a)
            {
            }
            #region CeliumGeneratedConstructors
            #endregion
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedByField : _OrgUnits.BaseField
        {
            public _CreatedByField(string a) : 
                    base(a)
            {
            }
            #region CeliumGeneratedConstructors
            #endregion
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedDateField : _OrgUnits.BaseField
        {
            public _CreatedDateField(string a) : 
                    base(a)
            {
            }
            #region CeliumGeneratedConstructors
            #endregion
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedByField : _OrgUnits.BaseField
        {
            public _ModifiedByField(string a) : 
                    base(a)
            {
            }
            #region CeliumGeneratedConstructors
            #endregion
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedDateField : _OrgUnits.BaseField
        {
            public _ModifiedDateField(string a) : 
                    base(a)
            {
            }
            #region CeliumGeneratedConstructors
            #endregion
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField : _OrgUnits.BaseField
        {
            public IDField(string a) : 
                    base(a)
            {
            }
            #region CeliumGeneratedConstructors
            #endregion
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Predicate
        {
            
            /// <summary>
            /// Holds condition text in the form FieldName ="value".
            /// </summary>
            public string Text;
            #region CeliumGeneratedConstructors
            #endregion
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Pred
        {
            
            /// <summary>
            /// Builds text by concatenation, so OrgUnit("Sales") gives OrgUnit ="Sales". The value
            /// is inserted as is, so any double quote in it ends up inside the text unchanged. A
            /// null val throws NullReferenceException at val.ToString().
            /// </summary>
            public static _OrgUnits.Predicate OrgUnit(string val)
            {
                BribeNia.DbFramework.Schema._OrgUnits.Predicate pred = new BribeNia.DbFramework.Schema._OrgUnits.Predicate();
                string quote = "\"";
                pred.Text = ("OrgUnit =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            public static _OrgUnits.Predicate _CreatedBy(string val)
            {
                BribeNia.DbFramework.Schema._OrgUnits.Predicate pred = new BribeNia.DbFramework.Schema._OrgUnits.Predicate();
                string quote = "\"";
                pred.Text = ("_CreatedBy =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            /// <summary>
            /// The date is written with DateTime.ToString(), so its text follows the current
            /// culture's default date and time format.
            /// </summary>
            public static _OrgUnits.Predicate _CreatedDate(System.DateTime val)
            {
                BribeNia.DbFramework.Schema._OrgUnits.Predicate pred = new BribeNia.DbFramework.Schema._OrgUnits.Predicate();
                string quote = "\"";
                pred.Text = ("_CreatedDate =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            public static _OrgUnits.Predicate _ModifiedBy(string val)
            {
                BribeNia.DbFramework.Schema._OrgUnits.Predicate pred = new BribeNia.DbFramework.Schema._OrgUnits.Predicate();
                string quote = "\"";
                pred.Text = ("_ModifiedBy =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            public static _OrgUnits.Predicate _ModifiedDate(System.DateTime val)
            {
                BribeNia.DbFramework.Schema._OrgUnits.Predicate pred = new BribeNia.DbFramework.Schema._OrgUnits.Predicate();
                string quote = "\"";
                pred.Text = ("_ModifiedDate =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            
            public static _OrgUnits.Predicate ID(string val)
            {
                BribeNia.DbFramework.Schema._OrgUnits.Predicate pred = new BribeNia.DbFramework.Schema._OrgUnits.Predicate();
                string quote = "\"";
                pred.Text = ("ID =" + (quote + (val.ToString() + quote)));
                return pred;
            }
            #region CeliumGeneratedConstructors
            #endregion
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Fields
        {
            
            /// <summary>
            /// Shared static instances, one per field, each carrying its schema field name. These
            /// are the values callers hand to IsPresent, AddField and the Bookmark-style Sort and
            /// Find helpers.
            /// </summary>
            public static _OrgUnits.OrgUnitField OrgUnit = new _OrgUnits.OrgUnitField("OrgUnit");
            
            public static _OrgUnits._CreatedByField _CreatedBy = new _OrgUnits._CreatedByField("_CreatedBy");
            
            public static _OrgUnits._CreatedDateField _CreatedDate = new _OrgUnits._CreatedDateField("_CreatedDate");
            
            public static _OrgUnits._ModifiedByField _ModifiedBy = new _OrgUnits._ModifiedByField("_ModifiedBy");
            
            public static _OrgUnits._ModifiedDateField _ModifiedDate = new _OrgUnits._ModifiedDateField("_ModifiedDate");
            
            public static _OrgUnits.IDField ID = new _OrgUnits.IDField("ID");
        }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class BookmarkTypeServices
    {
        /// <summary>
        /// Stored from the constructor; nothing else in this class reads it.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// Creates a new instance on every call rather than reusing one.
        /// </summary>
        public static BookmarkTypeServices Instance(AppObjects app)
        {
            return new BookmarkTypeServices(app.Host);
        }
        
        public BookmarkTypeServices(ZenriNex.IQueryEngineHost host)
        {
            this.host = host;
        }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Bookmark")]
    public class BookmarkSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
    {
        
        /// <summary>
        /// Every member reads or writes through this XmlSequence; Schema and SchemaElementName live
        /// on it as well.
        /// </summary>
        private ZenriNex.XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or empty array converts to null, not to an empty sequence, so callers must check
        /// for null. A non-empty array fills a new sequence through the base AddArray.
        /// </summary>
        public static implicit operator BookmarkSequence(System.Array arr)
        {
            if (((arr == null) 
                        || (arr.Length == 0)))
            {
                return null;
            }
            BookmarkSequence bSeq = new BookmarkSequence();
            bSeq.AddArray(arr);
            return bSeq;
        }
        
        public override ZenriNex.XmlSequence GetSequence()
        {
            return this.sequence;
        }
        
        public override System.Type GetNodeType()
        {
            return typeof(Bookmark);
        }
        
        /// <summary>
        /// Like the _OrgUnits host constructor, this targets the Bookmark element of the same fixed
        /// schema key, with an empty sequence.
        /// </summary>
        public BookmarkSequence(ZenriNex.IApplicationRepository app)
        {
            this.sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "Bookmark";
        }
        
        public BookmarkSequence()
        {
            this.sequence = new ZenriNex.XmlSequence();
        }
        
        /// <summary>
        /// Wraps the given collection in a new XmlSequence; schema and element name are not set
        /// here.
        /// </summary>
        public BookmarkSequence(ZenriNex.IDataSourceSequence seq)
        {
            this.sequence = new ZenriNex.XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public BookmarkSequence(ZenriNex.IDataSource source) : 
                this(source, true)
        {
        }
        
        /// <summary>
        /// No sequence is created before ImportData, which assigns this.sequence on both of its
        /// paths.
        /// </summary>
        public BookmarkSequence(ZenriNex.IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }
        
        /// <summary>
        /// This method sorts the sequence according to a specified field in any specified direction.
        /// </summary>
        /// <param name="ascDesc">Sort in ascending order?  If this is false, sort in descending order.</param>
        /// <param name="field">The field to sort on</param>
        public void Sort(bool ascDesc, Bookmark.BaseField field)
        {
            // The base Sort receives the direction and the field name packed into an object array,
            // in that order.
            base.Sort(new object[] {
                        ascDesc,
                        ((string)(field))});
        }
        
        public int Count
        {
            get
            {
                // Reads the count through the ArrayList view of the sequence.
                return ((System.Collections.ArrayList)(this.sequence)).Count;
            }
        }
        
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }
        
        public override ZenriNex.IDataSourceSequence ExportData()
        {
            return this.sequence;
        }
        
        /// <summary>
        /// Defaults to copying the data.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data)
        {
            this.ImportData(data, true);
        }
        
        public void ImportData(ZenriNex.IDataSource data, bool copy)
        {
            // A single node is first wrapped in a one-element XmlSequence, so node and sequence
            // inputs take the same path. With copy false, a node input therefore yields that new
            // wrapper rather than any existing sequence.
            if ((data is ZenriNex.IDataSourceNode))
            {
                data = new ZenriNex.XmlSequence(false, new object[] {
                            data});
            }
            if (copy)
            {
                // Only sequences can be copied; anything else throws InvalidCastException.
                if ((data is ZenriNex.IDataSourceSequence) == false)
                {
                    throw new System.InvalidCastException();
                }
                ZenriNex.XmlSequence tempData = new ZenriNex.XmlSequence(false);
                tempData.ImportData((data as ZenriNex.IDataSourceSequence));
                this.sequence = tempData;
            }
            else
            {
                // With copy false the given sequence is used as is, so changes made here show in
                // the caller's object. A sequence that is not an XmlSequence throws
                // InvalidCastException.
                this.sequence = ((ZenriNex.XmlSequence)(data));
            }
        }
        
        public override ZenriNex.Schema Schema
        {
            get
            {
                return this.sequence.Schema;
            }
            set
            {
                this.sequence.Schema = value;
            }
        }
        
        public override string SchemaElementName
        {
            get
            {
                return this.sequence.SchemaElementName;
            }
            set
            {
                this.sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// The index counts from 1: index 1 reads element 0 of the ArrayList view, and index 0
        /// throws ArgumentOutOfRangeException. The getter wraps the stored data in a new Bookmark
        /// with copy false.
        /// </summary>
        public Bookmark this[int index]
        {
            get
            {
                Bookmark temp = new Bookmark((((System.Collections.ArrayList)(this.sequence))[(index - 1)] as ZenriNex.IDataSource), false);
                return temp;
            }
            set
            {
                // The item is marked Changed before its data is exported and stored, so the stored
                // entry is the one exported after the status was set.
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                ((System.Collections.ArrayList)(this.sequence))[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Marks the item New, then appends its exported data to the end of the sequence.
        /// </summary>
        public void Add(Bookmark item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// This method locates the first node in the Bookmarkequence where the
        ///             specified Bookmark field is equal to the specified object.
        /// </summary>
        /// <param name="field">The Bookmark field that you wish to compare.</param>
        /// <param name="val">The object that you want to find in the Bookmarkequence</param>
        /// <returns>The first Bookmark that matches the criteria</returns>
        public Bookmark Find(Bookmark.BaseField field, object val)
        {
            // Compares by field name through XmlSequence.Find. A result that is missing or not an
            // IDataSourceNode gives null.
            ZenriNex.IDataSourceNode data = (this.sequence.Find(((string)(field)), val) as ZenriNex.IDataSourceNode);
            if ((data == null))
            {
                return null;
            }
            Bookmark temp = new Bookmark(data, false);
            return temp;
        }
        
        public void Insert(int position, Bookmark item)
        {
            // Marks the item New. The position goes straight to ArrayList.Insert, so it counts
            // from zero, unlike the indexer.
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            ((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
        }
        
        public void Remove(Bookmark item)
        {
            // Marks the item Deleted, then removes the entry that matches its exported data.
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(Bookmark item)
        {
            // Looks up the item's exported data with XmlSequence.IndexOf.
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Wraps each stored node in a Bookmark and keeps those whose status is not None, adding
        /// each one's GetChanges result. Add stamps every kept entry as New in the result, whatever
        /// status it had before.
        /// </summary>
        public BookmarkSequence GetChanges()
        {
            BookmarkSequence res = new BookmarkSequence();
            res.ChangesOnly = true;
            foreach (ZenriNex.IDataSourceNode node in this.sequence)
            {
                Bookmark cur = new Bookmark(node);
                if ((cur.ChangeStatus != ZenriNex.ChangeStatus.None))
                {
                    res.Add(cur.GetChanges());
                }
            }
            return res;
        }
        #region CeliumGeneratedConstructors
        #endregion
    }
}
