/*
 * Wraps schema-described data for reading and editing: FieldDefinitionFeaturesTicklerOptions keeps
 * one record's field values in a keyed XmlInfoSet, and
 * FieldDefinitionFeaturesCompositeListSourceFieldListSequence keeps a list of records in an
 * XmlSequence. Property setters on the record write the value, then call ChangedField, which marks
 * the record Changed and adds the field name to a Hashtable stored inside the same storage.
 * GetChanges later copies only those named fields into a fresh record. The sequence's Add, Insert,
 * Remove and indexer setter set each item's ChangeStatus before storing its exported data, and its
 * GetChanges collects change sets from entries not marked Unchanged. Typed field objects,
 * predicate builders and QueryRequest let callers name fields without raw strings.
 */
namespace BribeNia.DbFramework.Schema
{
    /// <summary>
    /// Record whose values live in the inherited storage XmlInfoSet, keyed by the field names that
    /// the Fields entries also carry, so a property and its field object always refer to the same
    /// storage key.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesTicklerOptions")]
    public class FieldDefinitionFeaturesTicklerOptions : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesTicklerOptions
    {
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class QueryRequest
            : ZenriNex.QuerySource.QueryRequestDetails
        {
            
            /// <summary>
            /// Copies the current Fields array into a list (starting empty when Fields is null),
            /// appends one reference that carries the aggregate type, and writes a new array back,
            /// so a request holding 2 fields ends with 3; adding the same field twice leaves it in
            /// the array twice.
            /// </summary>
            public void AddField(FieldDefinitionFeaturesTicklerOptions.BaseField field, ZenriNex.AggregateType aggType)
            {
                System.Collections.Generic.List<ZenriNex.FieldReference> lst = ((this.Fields == null) ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields));
                // The field object becomes its name through BaseField's implicit string
                // conversion.
                ZenriNex.FieldReference fr = new ZenriNex.FieldReference(((string)(field)));
                fr.AggregateType = aggType;
                lst.Add(fr);
                this.Fields = lst.ToArray();
            }
        }
        
        /// <summary>
        /// Carries one schema field name; the typed subclasses below only forward their name here.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BaseField
        {
            
            private string field;
            
            public BaseField(string field)
            {
                this.field = field;
            }
            
            /// <summary>
            /// Sort, Find, IsPresent and AddField turn a typed field into its storage key through
            /// this conversion; converting a null BaseField throws NullReferenceException because
            /// bf.field is read directly.
            /// </summary>
            public static implicit operator string(FieldDefinitionFeaturesTicklerOptions.BaseField bf)
            {
                return bf.field;
            }
        }
        
        /// <summary>
        /// Each field subclass is its own type, so a ReportTitleField can't be passed where another
        /// field type is declared, though all convert to their name the same way.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class ReportTitleField
            : FieldDefinitionFeaturesTicklerOptions.BaseField
        {
            
            public ReportTitleField(string a) : 
                    base(a)
            {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class TypesToShowField
            : FieldDefinitionFeaturesTicklerOptions.BaseField
        {
            
            public TypesToShowField(string a) : 
                    base(a)
            {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class ReUseTicklersField
            : FieldDefinitionFeaturesTicklerOptions.BaseField
        {
            
            public ReUseTicklersField(string a) : 
                    base(a)
            {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedByField
            : FieldDefinitionFeaturesTicklerOptions.BaseField
        {
            
            public _CreatedByField(string a) : 
                    base(a)
            {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedDateField
            : FieldDefinitionFeaturesTicklerOptions.BaseField
        {
            
            public _CreatedDateField(string a) : 
                    base(a)
            {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedByField
            : FieldDefinitionFeaturesTicklerOptions.BaseField
        {
            
            public _ModifiedByField(string a) : 
                    base(a)
            {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedDateField
            : FieldDefinitionFeaturesTicklerOptions.BaseField
        {
            
            public _ModifiedDateField(string a) : 
                    base(a)
            {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField
            : FieldDefinitionFeaturesTicklerOptions.BaseField
        {
            
            public IDField(string a) : 
                    base(a)
            {
            }
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Predicate
        {
            
            /// <summary>
            /// Holds the finished condition text built by the Pred methods.
            /// </summary>
            public string Text;
        }
        
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Pred
        {
            
            /// <summary>
            /// Builds text of the form Name ="value": ReportTitle("Q3") gives ReportTitle ="Q3". A
            /// null val throws NullReferenceException at val.ToString().
            /// </summary>
            public static FieldDefinitionFeaturesTicklerOptions.Predicate ReportTitle(string val)
            {
                string delim = "\"";
                FieldDefinitionFeaturesTicklerOptions.Predicate p = new FieldDefinitionFeaturesTicklerOptions.Predicate();
                p.Text = ("ReportTitle =" + (delim + (val.ToString() + delim)));
                return p;
            }
            
            public static FieldDefinitionFeaturesTicklerOptions.Predicate _CreatedBy(string val)
            {
                string delim = "\"";
                FieldDefinitionFeaturesTicklerOptions.Predicate p = new FieldDefinitionFeaturesTicklerOptions.Predicate();
                p.Text = ("_CreatedBy =" + (delim + (val.ToString() + delim)));
                return p;
            }
            
            /// <summary>
            /// The DateTime is written with its parameterless ToString, so the text follows the
            /// current culture's date format.
            /// </summary>
            public static FieldDefinitionFeaturesTicklerOptions.Predicate _CreatedDate(System.DateTime val)
            {
                string delim = "\"";
                FieldDefinitionFeaturesTicklerOptions.Predicate p = new FieldDefinitionFeaturesTicklerOptions.Predicate();
                p.Text = ("_CreatedDate =" + (delim + (val.ToString() + delim)));
                return p;
            }
            
            public static FieldDefinitionFeaturesTicklerOptions.Predicate _ModifiedBy(string val)
            {
                string delim = "\"";
                FieldDefinitionFeaturesTicklerOptions.Predicate p = new FieldDefinitionFeaturesTicklerOptions.Predicate();
                p.Text = ("_ModifiedBy =" + (delim + (val.ToString() + delim)));
                return p;
            }
            
            public static FieldDefinitionFeaturesTicklerOptions.Predicate _ModifiedDate(System.DateTime val)
            {
                string delim = "\"";
                FieldDefinitionFeaturesTicklerOptions.Predicate p = new FieldDefinitionFeaturesTicklerOptions.Predicate();
                p.Text = ("_ModifiedDate =" + (delim + (val.ToString() + delim)));
                return p;
            }
            
            public static FieldDefinitionFeaturesTicklerOptions.Predicate ID(string val)
            {
                string delim = "\"";
                FieldDefinitionFeaturesTicklerOptions.Predicate p = new FieldDefinitionFeaturesTicklerOptions.Predicate();
                p.Text = ("ID =" + (delim + (val.ToString() + delim)));
                return p;
            }
        }
        
        /// <summary>
        /// Shared field-name objects whose names match the keys the record's properties read and
        /// write.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Fields
        {
            
            public static ReportTitleField ReportTitle = new ReportTitleField("ReportTitle");
            
            public static TypesToShowField TypesToShow = new TypesToShowField("TypesToShow");
            
            public static ReUseTicklersField ReUseTicklers = new ReUseTicklersField("ReUseTicklers");
            
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            
            public static IDField ID = new IDField("ID");
        }
        
        /// <summary>
        /// Storage key of the Hashtable of changed field names; it is also handed to
        /// XmlInfoSet.ImportData when data is copied in.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Set to true on the objects GetChanges returns, to mark them as change sets rather than
        /// full records.
        /// </summary>
        public bool ChangesOnly = false;
        
        /// <summary>
        /// Names of fields whose child data was non-null when ImportData ran; property setters
        /// never add to it and nothing here clears it, so a field set only in code reports false
        /// from IsPresent.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        /// <summary>
        /// Assigned only by the constructor that takes an application repository.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// Starts an empty record bound to the schema found through the application's host, with
        /// the element name fixed to this type's.
        /// </summary>
        public FieldDefinitionFeaturesTicklerOptions(ZenriNex.IApplicationRepository app)
        {
            this.storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "FieldDefinitionFeaturesTicklerOptions";
            this.App = app;
        }
        
        /// <summary>
        /// Starts an empty record for a given schema and element type without a host or App;
        /// GetChanges uses it to build change sets.
        /// </summary>
        public FieldDefinitionFeaturesTicklerOptions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Assigns no storage here, so members that read storage rely on whatever the base
        /// provides.
        /// </summary>
        public FieldDefinitionFeaturesTicklerOptions()
        {
        }
        
        public FieldDefinitionFeaturesTicklerOptions(ZenriNex.IDataSource source) : 
                this(source, true)
        {
        }
        
        /// <summary>
        /// ImportData runs first because it replaces storage; the Schema and element name set
        /// afterwards land on the new storage and override what ImportData gave it.
        /// </summary>
        public FieldDefinitionFeaturesTicklerOptions(ZenriNex.IDataSource source, bool copy)
        {
            this.storage = new ZenriNex.XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// Returns a new record of the same element type holding only fields recorded by
        /// ChangedField: after setting ReportTitle to "X", the result's storage holds just
        /// ReportTitle = "X". An Unchanged record, or one with no change table, yields an empty
        /// record.
        /// </summary>
        public FieldDefinitionFeaturesTicklerOptions GetChanges()
        {
            FieldDefinitionFeaturesTicklerOptions n = new FieldDefinitionFeaturesTicklerOptions(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            n.ChangesOnly = true;
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged))
            {
                return n;
            }
            if (this.storage.Contains(ChangedFieldsID))
            {
                System.Collections.Hashtable ht = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
                foreach (string field in ht.Keys)
                {
                    // Values are copied by storage key without going through the properties, so
                    // the result gets no change table or ChangeStatus of its own and reads as
                    // Unchanged.
                    n.storage[field] = this.storage[field];
                }
                return n;
            }
            else
            {
                return n;
            }
        }
        
        /// <summary>
        /// Kept inside storage under its own key, so a record that shares storage with its source
        /// also shares the status; a missing key reads as Unchanged.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                if ((this.storage.Contains("___ChangeStatus") == false))
                {
                    return ZenriNex.ChangeStatus.Unchanged;
                }
                return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set
            {
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        
        public bool IsPresent(BaseField field)
        {
            return this.IsPresent(((string)(field)));
        }
        
        /// <summary>
        /// Answers from initializedFields only, so it reflects what ImportData found rather than
        /// current values.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Looks the element type up through the host on every call; nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesTicklerOptions");
        }
        
        /// <summary>
        /// Same lookup as GetCType, then narrows to one field definition by name.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesTicklerOptions").FindField(fieldName);
        }
        
        /// <summary>
        /// Accepts only a single node and throws InvalidCastException for anything else, including
        /// a sequence.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
        {
            if ((data is ZenriNex.IDataSourceNode) == false)
            {
                throw new System.InvalidCastException();
            }
            // With copyData the data goes into a new XmlInfoSet carrying this record's current
            // schema and element name, so later edits don't reach the source.
            if (copyData)
            {
                ZenriNex.XmlInfoSet ns = new ZenriNex.XmlInfoSet();
                ns.Schema = this.Schema;
                ns.SchemaElementName = this.SchemaElementName;
                ((ZenriNex.XmlInfoSet)(ns)).ImportData((data as ZenriNex.IDataSourceNode), ChangedFieldsID);
                this.storage = ns;
            }
            else
            {
                // Without copying, storage becomes the source object itself, so every later set
                // and change-tracking entry is written into the caller's data.
                this.storage = ((ZenriNex.XmlInfoSet)(data));
            }
            // Presence is judged against the schema of the incoming data, not this record's, and
            // each field with non-null child data is added to initializedFields.
            ZenriNex.Schema.ComplexType localCType = ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName);
            foreach (ZenriNex.Schema.ElementField def in localCType.Fields.Values)
            {
                if ((data.GetChildData(def.Name) != null))
                {
                    this.initializedFields[def.Name] = true;
                }
            }
        }
        
        /// <summary>
        /// Schema and element name live on storage, so replacing storage replaces them too.
        /// </summary>
        public override ZenriNex.Schema Schema
        {
            get
            {
                return this.storage.Schema;
            }
            set
            {
                this.storage.Schema = value;
            }
        }
        
        public override string SchemaElementName
        {
            get
            {
                return this.storage.SchemaElementName;
            }
            set
            {
                this.storage.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// Always overwrites the status with Changed, so an item marked NewAddition by a sequence
        /// reads Changed after any property set.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
            // The change table is created on first use, whether the key holds null or DBNull.
            if (((this.storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null)))
            {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable ht = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
            // A field set many times appears once, since the table is keyed by name.
            ht[fieldName] = true;
        }
        
        /// <summary>
        /// Builds a new services object from the given application's host on each call, not from
        /// this record's host field.
        /// </summary>
        public FieldDefinitionFeaturesTicklerOptionsTypeServices Services(ZenriNex.IApplicationRepository app)
        {
            return new FieldDefinitionFeaturesTicklerOptionsTypeServices(app.Host);
        }
        
        /// <summary>
        /// A missing, null or DBNull value reads as an empty string, so setting null and reading
        /// back gives "".
        /// </summary>
        public string ReportTitle
        {
            get
            {
                object val = this.storage["ReportTitle"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(val));
            }
            set
            {
                this.storage["ReportTitle"] = value;
                this.ChangedField("ReportTitle");
            }
        }
        
        /// <summary>
        /// Each read builds a new wrapper over the stored data with copy false, so edits made
        /// through the wrapper go into this record's storage; a missing value reads as null.
        /// </summary>
        public FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence TypesToShow
        {
            get
            {
                object val = this.storage["TypesToShow"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return null;
                }
                return new FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence((val as ZenriNex.IDataSource), false);
            }
            set
            {
                // Stores the sequence's exported data, or null to clear the field; either way the
                // field is recorded as changed.
                this.storage["TypesToShow"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("TypesToShow");
            }
        }
        
        public FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence ReUseTicklers
        {
            get
            {
                object val = this.storage["ReUseTicklers"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return null;
                }
                return new FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence((val as ZenriNex.IDataSource), false);
            }
            set
            {
                this.storage["ReUseTicklers"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
                this.ChangedField("ReUseTicklers");
            }
        }
        
        public string _CreatedBy
        {
            get
            {
                object val = this.storage["_CreatedBy"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(val));
            }
            set
            {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        
        /// <summary>
        /// A missing value reads as Utility.NullDate; a stored value that isn't a boxed DateTime
        /// throws InvalidCastException on the cast.
        /// </summary>
        public System.DateTime _CreatedDate
        {
            get
            {
                object val = this.storage["_CreatedDate"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(val));
            }
            set
            {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        
        public string _ModifiedBy
        {
            get
            {
                object val = this.storage["_ModifiedBy"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(val));
            }
            set
            {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        
        public System.DateTime _ModifiedDate
        {
            get
            {
                object val = this.storage["_ModifiedDate"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(val));
            }
            set
            {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        
        public string ID
        {
            get
            {
                object val = this.storage["ID"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(val));
            }
            set
            {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        /// <summary>
        /// Explicit interface entry that passes the data to the base single-argument ImportData.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            base.ImportData(data);
        }
    }
    
    /// <summary>
    /// Holds only the query host it was given; no operations are defined on it here.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    public class FieldDefinitionFeaturesCompositeListSourceFieldListTypeServices
    {
        
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// Creates a new instance on every call; nothing is shared between calls.
        /// </summary>
        public static FieldDefinitionFeaturesCompositeListSourceFieldListTypeServices Instance(AppObjects app)
        {
            return new FieldDefinitionFeaturesCompositeListSourceFieldListTypeServices(app.Host);
        }
        
        public FieldDefinitionFeaturesCompositeListSourceFieldListTypeServices(ZenriNex.IQueryEngineHost host)
        {
            this.host = host;
        }
    }
    
    /// <summary>
    /// List of FieldDefinitionFeaturesCompositeListSourceFieldList records over an XmlSequence; the
    /// indexer counts from 1 while Insert and IndexOf use the underlying positions unchanged.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesCompositeListSourceFieldList")]
    public class FieldDefinitionFeaturesCompositeListSourceFieldListSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
    {
        
        /// <summary>
        /// Replaced, not cleared, by ImportData, so earlier references to the old sequence stop
        /// reflecting this object.
        /// </summary>
        private ZenriNex.XmlSequence sequence;
        
        public bool ChangesOnly = false;
        
        /// <summary>
        /// A null or empty array converts to null rather than an empty sequence; otherwise the
        /// elements go to AddArray on a sequence with no schema set.
        /// </summary>
        public static implicit operator FieldDefinitionFeaturesCompositeListSourceFieldListSequence(System.Array arr)
        {
            if (((arr == null) 
                        || (arr.Length == 0)))
            {
                return null;
            }
            FieldDefinitionFeaturesCompositeListSourceFieldListSequence ns = new FieldDefinitionFeaturesCompositeListSourceFieldListSequence();
            ns.AddArray(arr);
            return ns;
        }
        
        public override ZenriNex.XmlSequence GetSequence()
        {
            return this.sequence;
        }
        
        public override System.Type GetNodeType()
        {
            return typeof(FieldDefinitionFeaturesCompositeListSourceFieldList);
        }
        
        public FieldDefinitionFeaturesCompositeListSourceFieldListSequence(ZenriNex.IApplicationRepository app)
        {
            this.sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "FieldDefinitionFeaturesCompositeListSourceFieldList";
        }
        
        public FieldDefinitionFeaturesCompositeListSourceFieldListSequence()
        {
            this.sequence = new ZenriNex.XmlSequence();
        }
        
        /// <summary>
        /// Copies the given collection's entries into a new XmlSequence, reached through the
        /// ICollection cast.
        /// </summary>
        public FieldDefinitionFeaturesCompositeListSourceFieldListSequence(ZenriNex.IDataSourceSequence seq)
        {
            this.sequence = new ZenriNex.XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public FieldDefinitionFeaturesCompositeListSourceFieldListSequence(ZenriNex.IDataSource source) : 
                this(source, true)
        {
        }
        
        /// <summary>
        /// ImportData is what assigns sequence here, and this constructor sets no schema itself.
        /// </summary>
        public FieldDefinitionFeaturesCompositeListSourceFieldListSequence(ZenriNex.IDataSource source, bool copy)
        {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// Passes the direction flag and the field's name to the base Sort as one argument array.
        /// </summary>
        public void Sort(bool ascDesc, FieldDefinitionFeaturesCompositeListSourceFieldList.BaseField field)
        {
            base.Sort(new object[] {
                        ascDesc,
                        ((string)(field))});
        }
        
        /// <summary>
        /// Reads the count by treating the XmlSequence as an ArrayList.
        /// </summary>
        public int Count
        {
            get
            {
                return ((System.Collections.ArrayList)(this.sequence)).Count;
            }
        }
        
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }
        
        /// <summary>
        /// Returns the live sequence, not a copy, so a caller that changes it changes this object.
        /// </summary>
        public override ZenriNex.IDataSourceSequence ExportData()
        {
            return this.sequence;
        }
        
        public void ImportData(ZenriNex.IDataSource data)
        {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// Accepts a single node or a sequence, a single node becoming a one-entry sequence first.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy)
        {
            if ((data is ZenriNex.IDataSourceNode))
            {
                data = new ZenriNex.XmlSequence(false, new object[] {
                            data});
            }
            if (copy)
            {
                // Anything that is neither a node nor a sequence is rejected with
                // InvalidCastException in copy mode.
                if ((data is ZenriNex.IDataSourceSequence) == false)
                {
                    throw new System.InvalidCastException();
                }
                ZenriNex.XmlSequence ns = new ZenriNex.XmlSequence(false);
                ((ZenriNex.XmlSequence)(ns)).ImportData((data as ZenriNex.IDataSourceSequence));
                this.sequence = ns;
            }
            else
            {
                // Without copying, the given object becomes the backing sequence and must be an
                // XmlSequence, or the cast throws InvalidCastException.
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
        /// Index is 1-based: this[1] reads entry 0 of the sequence and this[0] fails with
        /// ArgumentOutOfRangeException; reads wrap the stored node with copy false.
        /// </summary>
        public FieldDefinitionFeaturesCompositeListSourceFieldList this[int index]
        {
            get
            {
                FieldDefinitionFeaturesCompositeListSourceFieldList n = new FieldDefinitionFeaturesCompositeListSourceFieldList((((System.Collections.ArrayList)(this.sequence))[(index - 1)] as ZenriNex.IDataSource), false);
                return n;
            }
            set
            {
                // The item is marked Changed before its exported data replaces the entry at index
                // - 1.
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                ((System.Collections.ArrayList)(this.sequence))[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Marks the item NewAddition, then appends its exported data at the end.
        /// </summary>
        public void Add(FieldDefinitionFeaturesCompositeListSourceFieldList item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.NewAddition;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Searches the sequence by the field's name and value; no match returns null, a match is
        /// wrapped with copy false as the indexer does.
        /// </summary>
        public FieldDefinitionFeaturesCompositeListSourceFieldList Find(FieldDefinitionFeaturesCompositeListSourceFieldList.BaseField field, object val)
        {
            ZenriNex.IDataSourceNode node = (this.sequence.Find(((string)(field)), val) as ZenriNex.IDataSourceNode);
            if ((node == null))
            {
                return null;
            }
            return new FieldDefinitionFeaturesCompositeListSourceFieldList(((ZenriNex.IDataSource)(node)), false);
        }
        
        /// <summary>
        /// Position goes straight to ArrayList.Insert, so here it counts from 0, unlike the
        /// indexer.
        /// </summary>
        public void Insert(int position, FieldDefinitionFeaturesCompositeListSourceFieldList item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.NewAddition;
            ((System.Collections.ArrayList)(this.sequence)).Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// Marks the item Deleted, then removes the entry matching its exported data from the
        /// sequence.
        /// </summary>
        public void Remove(FieldDefinitionFeaturesCompositeListSourceFieldList item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(FieldDefinitionFeaturesCompositeListSourceFieldList item)
        {
            // The position comes straight from the underlying sequence and isn't shifted to the
            // indexer's 1-based numbering.
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Builds each entry with the copying constructor and keeps the GetChanges result of every
        /// entry not Unchanged; going through Add marks each kept change set NewAddition in the
        /// result.
        /// </summary>
        public FieldDefinitionFeaturesCompositeListSourceFieldListSequence GetChanges()
        {
            FieldDefinitionFeaturesCompositeListSourceFieldListSequence n = new FieldDefinitionFeaturesCompositeListSourceFieldListSequence();
            n.ChangesOnly = true;
            foreach (ZenriNex.IDataSourceNode node in this.sequence)
            {
                FieldDefinitionFeaturesCompositeListSourceFieldList o = new FieldDefinitionFeaturesCompositeListSourceFieldList(((ZenriNex.IDataSource)(node)));
                if ((o.ChangeStatus != ZenriNex.ChangeStatus.Unchanged))
                {
                    n.Add(o.GetChanges());
                }
            }
            return n;
        }
    }
}
