/*
 * Wraps one schema-described record of report coloring settings, kept as named values in an
 * XmlInfoSet and read and written through typed properties. The record holds three grid flags,
 * string colors for grid, background, band, header and text, eight chart colors, audit fields and
 * an ID. Each data property setter writes its value into storage and then calls ChangedField,
 * which marks the record Changed and adds the field name to a hashtable kept inside storage under
 * a reserved key. GetChanges later reads that hashtable to build a copy that holds only the
 * changed values. ImportData fills storage from another data source and notes which schema fields
 * held data, which is what IsPresent reports. Nested types help build queries: Fields gives one
 * named field object per column, Pred turns a value into predicate text, and QueryRequest appends
 * field references.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using ZenriNex;
    using static ZenriNex.QuerySource;
    using BribeNia.DbFramework.Schema;
    using static BribeNia.DbFramework.Schema.Interfaces;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;

    /// <summary>
    /// Record type bound to the schema namespace string also used by the constructor, GetCType and
    /// GetFieldDef, so all four resolve the same element definition.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "AdhocReportConfigLevelColoring")]
    public class AdhocReportConfigLevelColoring : BaseNode, IProvidesSchema, ISupportsSaxda, IAdhocReportConfigLevelColoring
    {
        /// <summary>
        /// Reserved storage key under which ChangedField keeps a hashtable of changed field names;
        /// GetChanges reads the same key and ImportData passes it to XmlInfoSet.ImportData.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// Set to true on the copies that GetChanges returns; nothing else in this class reads it.
        /// </summary>
        public bool ChangesOnly = false;

        /// <summary>
        /// Query engine host taken from the repository; only the repository constructor sets it,
        /// and it is used there to find the schema.
        /// </summary>
        private IQueryEngineHost host;

        /// <summary>
        /// Names of the fields that held data during ImportData, keyed by field name; property
        /// setters do not add to it, so it reflects imported content only.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();


        /// <summary>
        /// Storage has to exist before Schema and SchemaElementName are set, because both
        /// properties write through to storage; swapping these steps would assign to a storage that
        /// has not been created.
        /// </summary>
        public AdhocReportConfigLevelColoring(IApplicationRepository app)
        {
            storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "AdhocReportConfigLevelColoring";
            App = app;
        }

        /// <summary>
        /// Builds an empty record for a known schema and element definition; GetChanges uses this
        /// to make a blank record of the same shape without needing a repository.
        /// </summary>
        public AdhocReportConfigLevelColoring(Schema schema, Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        // Required by the serializer
        public AdhocReportConfigLevelColoring()
        {
        }

        /// <summary>
        /// Defaults to copying the source, so the new record does not take over the source's
        /// storage.
        /// </summary>
        public AdhocReportConfigLevelColoring(IDataSource source) : this(source, true)
        {
        }

        /// <summary>
        /// ImportData runs first and may replace storage, so the schema and element name are set
        /// afterwards, which makes them land on whichever storage ImportData installed.
        /// </summary>
        public AdhocReportConfigLevelColoring(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Builds a sparse copy that holds only the fields named in the change set. For example,
        /// after setting BackColor and TextColor, the copy's storage holds exactly those two
        /// values, and every other getter on it falls back to its default.
        /// </summary>
        public AdhocReportConfigLevelColoring GetChanges()
        {
            // The copy starts empty with the same schema and element, and is flagged ChangesOnly
            // before any values are copied in.
            AdhocReportConfigLevelColoring ret = new AdhocReportConfigLevelColoring(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            ret.ChangesOnly = true;
            // A record that never had a field changed returns the empty copy straight away.
            if (this.ChangeStatus == ChangeStatus.NoChange)
            {
                return ret;
            }
            if (this.storage.Contains(ChangedFieldsID))
            {
                // Values are copied by writing to the storage indexer directly, not through the
                // property setters, so ChangedField is not called on the copy and its own
                // ChangeStatus still reads NoChange.
                Hashtable z = (Hashtable)this.storage[ChangedFieldsID];
                foreach (string s in z.Keys)
                {
                    ret.storage[s] = storage[s];
                }
                return ret;
            }
            // Reached when the status says changed but no change set is stored; the copy stays
            // empty.
            return ret;
        }

        /// <summary>
        /// Kept in storage under its own key, so it travels with the storage object; when the key
        /// is absent the status reads as NoChange.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (!this.storage.Contains("___ChangeStatus"))
                    return ZenriNex.ChangeStatus.NoChange;
                return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"];
            }
            set
            {
                this.storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Explicit interface entry that hands export to the base implementation.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// Converts the field object to its name through BaseField's implicit string operator; a
        /// null field makes that conversion throw.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return this.IsPresent((string)field);
        }

        /// <summary>
        /// True only for fields found with non-null data during an ImportData call; a field set
        /// later through its property still reports false here.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Static lookup by the fixed namespace string and element name, so callers can get the
        /// element definition without an instance.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigLevelColoring");
        }

        /// <summary>
        /// Same lookup as GetCType, narrowed to a single field of the element by name.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigLevelColoring").FindField(fieldName);
        }


        /// <summary>
        /// Accepts only IDataSourceNode inputs and throws InvalidCastException otherwise.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (!(data is IDataSourceNode)) throw new InvalidCastException();
            // When copying, a fresh XmlInfoSet gets this record's current schema and element name
            // before importing, so the import works against that definition.
            if (copyData)
            {
                XmlInfoSet xis = new XmlInfoSet();
                xis.Schema = this.Schema;
                xis.SchemaElementName = this.SchemaElementName;
                xis.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = xis;
            }
            else
            {
                // Without copying, the data object is cast and assigned as storage, so it has to
                // be an XmlInfoSet or the cast throws.
                storage = (XmlInfoSet)data;
            }
            // Walks the field definitions of the source's own schema element and marks each field
            // whose child data is non-null. Entries are only ever added, so names marked by an
            // earlier import stay marked after a later one.
            foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null)
                    initializedFields[field.Name] = true;
            }
        }

        /// <summary>
        /// Reads and writes go straight to storage, which therefore has to be assigned before this
        /// property is used.
        /// </summary>
        public override Schema Schema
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

        /// <summary>
        /// Writes through to storage, the same as Schema.
        /// </summary>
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
        /// Called by every data property setter after it stores its value. It marks the whole
        /// record Changed and records the field name in the change set.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ChangeStatus.Changed;
            // Creates the change-set hashtable on first use. Both a null value and DBNull count as
            // missing.
            if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null)
            {
                this.storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable ht = (Hashtable)this.storage[ChangedFieldsID];
            // Setting the same field again only rewrites the same key. For example, two writes to
            // ShowBorder leave a single ShowBorder entry.
            ht[fieldName] = true;
        }


        /// <summary>
        /// Returns a new services object built from the repository's host on each call; no instance
        /// is cached.
        /// </summary>
        public AdhocReportConfigLevelColoringTypeServices Services(IApplicationRepository app)
        {
            return new AdhocReportConfigLevelColoringTypeServices(app.Host);
        }
        /// <summary>
        /// When the stored value is null or DBNull, the getter returns false, so a missing value
        /// and an explicit false cannot be told apart here.
        /// </summary>
        public bool ShowBorder
        {
            get
            {
                object val = this.storage["ShowBorder"];
                if (val== null || val == DBNull.Value) return default(bool);
                return (bool)val;
            }
            set
            {
                // The value is stored before ChangedField runs, so the change set never names a
                // field whose new value has not been written yet.
                this.storage["ShowBorder"] = value;
                ChangedField("ShowBorder");
            }
        }

        /// <summary>
        /// Follows the same rules as ShowBorder: missing values read as false, and each set is
        /// recorded as a change.
        /// </summary>
        public bool HorizGridLines
        {
            get
            {
                object val = this.storage["HorizGridLines"];
                if (val== null || val == DBNull.Value) return default(bool);
                return (bool)val;
            }
            set
            {
                this.storage["HorizGridLines"] = value;
                ChangedField("HorizGridLines");
            }
        }

        /// <summary>
        /// Same pattern as the other flag properties, stored under the VerticalGridLines key.
        /// </summary>
        public bool VerticalGridLines
        {
            get
            {
                object val = this.storage["VerticalGridLines"];
                if (val== null || val == DBNull.Value) return default(bool);
                return (bool)val;
            }
            set
            {
                this.storage["VerticalGridLines"] = value;
                ChangedField("VerticalGridLines");
            }
        }

        /// <summary>
        /// Missing values read as an empty string rather than null. The value is stored as given,
        /// with no format check on the color text.
        /// </summary>
        public string GridColor
        {
            get
            {
                object val = this.storage["GridColor"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["GridColor"] = value;
                ChangedField("GridColor");
            }
        }

        /// <summary>
        /// Follows the same rules as GridColor: an empty string when missing, and a change record
        /// on each set.
        /// </summary>
        public string BackColor
        {
            get
            {
                object val = this.storage["BackColor"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["BackColor"] = value;
                ChangedField("BackColor");
            }
        }

        /// <summary>
        /// Same string pattern, stored under the BandColor key.
        /// </summary>
        public string BandColor
        {
            get
            {
                object val = this.storage["BandColor"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["BandColor"] = value;
                ChangedField("BandColor");
            }
        }

        /// <summary>
        /// Same string pattern, stored under the HeaderColor key.
        /// </summary>
        public string HeaderColor
        {
            get
            {
                object val = this.storage["HeaderColor"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["HeaderColor"] = value;
                ChangedField("HeaderColor");
            }
        }

        /// <summary>
        /// Same string pattern, stored under the TextColor key.
        /// </summary>
        public string TextColor
        {
            get
            {
                object val = this.storage["TextColor"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["TextColor"] = value;
                ChangedField("TextColor");
            }
        }

        /// <summary>
        /// The eight chart color properties below all follow the GridColor pattern, each under its
        /// own storage key.
        /// </summary>
        public string ChartColor1
        {
            get
            {
                object val = this.storage["ChartColor1"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["ChartColor1"] = value;
                ChangedField("ChartColor1");
            }
        }

        public string ChartColor2
        {
            get
            {
                object val = this.storage["ChartColor2"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["ChartColor2"] = value;
                ChangedField("ChartColor2");
            }
        }

        public string ChartColor3
        {
            get
            {
                object val = this.storage["ChartColor3"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["ChartColor3"] = value;
                ChangedField("ChartColor3");
            }
        }

        /// <summary>
        /// Same string pattern, stored under the ChartColor4 key.
        /// </summary>
        public string ChartColor4
        {
            get
            {
                object val = this.storage["ChartColor4"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["ChartColor4"] = value;
                ChangedField("ChartColor4");
            }
        }

        public string ChartColor5
        {
            get
            {
                object val = this.storage["ChartColor5"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["ChartColor5"] = value;
                ChangedField("ChartColor5");
            }
        }

        public string ChartColor6
        {
            get
            {
                object val = this.storage["ChartColor6"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["ChartColor6"] = value;
                ChangedField("ChartColor6");
            }
        }

        /// <summary>
        /// Same string pattern, stored under the ChartColor7 key.
        /// </summary>
        public string ChartColor7
        {
            get
            {
                object val = this.storage["ChartColor7"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["ChartColor7"] = value;
                ChangedField("ChartColor7");
            }
        }

        public string ChartColor8
        {
            get
            {
                object val = this.storage["ChartColor8"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["ChartColor8"] = value;
                ChangedField("ChartColor8");
            }
        }

        /// <summary>
        /// The audit fields are plain storage values. Setting one marks the record Changed like any
        /// other field, and nothing here fills them in automatically.
        /// </summary>
        public string _CreatedBy
        {
            get
            {
                object val = this.storage["_CreatedBy"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }

        /// <summary>
        /// A missing date reads as Utility.NullDate instead of DateTime.MinValue or an exception.
        /// </summary>
        public DateTime _CreatedDate
        {
            get
            {
                object val = this.storage["_CreatedDate"];
                if (val== null || val == DBNull.Value) return Utility.NullDate;
                return (DateTime)val;
            }
            set
            {
                this.storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }

        public string _ModifiedBy
        {
            get
            {
                object val = this.storage["_ModifiedBy"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }

        /// <summary>
        /// Same date rule as _CreatedDate: a missing value reads as Utility.NullDate.
        /// </summary>
        public DateTime _ModifiedDate
        {
            get
            {
                object val = this.storage["_ModifiedDate"];
                if (val== null || val == DBNull.Value) return Utility.NullDate;
                return (DateTime)val;
            }
            set
            {
                this.storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }

        /// <summary>
        /// Stored and read as a string, so a missing ID reads as an empty string.
        /// </summary>
        public string ID
        {
            get
            {
                object val = this.storage["ID"];
                if (val== null || val == DBNull.Value) return "";
                return (string)val;
            }
            set
            {
                this.storage["ID"] = value;
                ChangedField("ID");
            }
        }

        /// <summary>
        /// Explicit interface entry that goes to the base class's one-argument ImportData, not to
        /// the two-argument override above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

        /// <summary>
        /// Query request with a helper that appends one typed field reference at a time.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {

            /// <summary>
            /// Builds a new Fields array on each call. With a null Fields it starts from an empty
            /// list; otherwise it copies the existing entries and adds one more, so an array of 2
            /// entries is replaced by one of 3. Duplicate fields are not checked for.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                System.Collections.Generic.List<FieldReference> l;
                if ((this.Fields == null))
                {
                    l = new System.Collections.Generic.List<FieldReference>();
                }
                else
                {
                    l = new System.Collections.Generic.List<FieldReference>(this.Fields);
                }
                // The field reference is built from the field object, and the aggregate type is
                // set before the reference joins the list.
                FieldReference fr = new FieldReference(field);
                fr.AggregateType = aggType;
                l.Add(fr);
                this.Fields = l.ToArray();
            }
        } // class QueryRequest

        /// <summary>
        /// Base class for all single-field predicates
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BaseField
        {

            /// <summary>
            /// Column name this field stands for, set once in the constructor.
            /// </summary>
            private string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            /// <summary>
            /// Lets a field object be passed wherever a column name string is expected, as
            /// IsPresent(BaseField) does. A null field throws NullReferenceException here.
            /// </summary>
            public static implicit operator string(BaseField bf)
            {
                return bf.field;
            }
        } // class BaseField

        /// <summary>
        /// Typed wrapper for one column. It adds no state beyond the name, and its type only tells
        /// columns apart at compile time.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class ShowBorderField : BaseField
        {
            public ShowBorderField(string a) :
                    base(a)
            {
            }
        }

        /// <summary>
        /// Typed wrapper for the HorizGridLines column.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class HorizGridLinesField : BaseField
        {
            public HorizGridLinesField(string a) :
                    base(a)
            {
            }
        }

        /// <summary>
        /// Typed wrapper for the VerticalGridLines column.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class VerticalGridLinesField : BaseField
        {
            public VerticalGridLinesField(string a) :
                    base(a)
            {
            }
        }

        /// <summary>
        /// Typed wrapper for the GridColor column.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class GridColorField : BaseField
        {
            public GridColorField(string a) :
                    base(a)
            {
            }
        }

        /// <summary>
        /// Typed wrapper for the BackColor column.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BackColorField : BaseField
        {
            public BackColorField(string a) :
                    base(a)
            {
            }
        }

        /// <summary>
        /// Typed wrapper for the BandColor column.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class BandColorField : BaseField
        {
            public BandColorField(string a) :
                    base(a)
            {
            }
        }

        /// <summary>
        /// Typed wrapper for the HeaderColor column.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class HeaderColorField : BaseField
        {
            public HeaderColorField(string a) :
                    base(a)
            {
            }
        }

        /// <summary>
        /// Typed wrapper for the TextColor column.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class TextColorField : BaseField
        {
            public TextColorField(string a) :
                    base(a)
            {
            }
        }

        /// <summary>
        /// Typed wrappers for the eight chart color columns follow, one class per column.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class ChartColor1Field : BaseField
        {
            public ChartColor1Field(string a) :
                    base(a)
            {
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class ChartColor2Field : BaseField
        {
            public ChartColor2Field(string a) :
                    base(a)
            {
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class ChartColor3Field : BaseField
        {
            public ChartColor3Field(string a) :
                    base(a)
            {
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class ChartColor4Field : BaseField
        {
            public ChartColor4Field(string a) :
                    base(a)
            {
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class ChartColor5Field : BaseField
        {
            public ChartColor5Field(string a) :
                    base(a)
            {
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class ChartColor6Field : BaseField
        {
            public ChartColor6Field(string a) :
                    base(a)
            {
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class ChartColor7Field : BaseField
        {
            public ChartColor7Field(string a) :
                    base(a)
            {
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class ChartColor8Field : BaseField
        {
            public ChartColor8Field(string a) :
                    base(a)
            {
            }
        }

        /// <summary>
        /// Typed wrappers for the audit columns follow, one class per column.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a) :
                    base(a)
            {
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a) :
                    base(a)
            {
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a) :
                    base(a)
            {
            }
        }

        [ZenriNex.CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a) :
                    base(a)
            {
            }
        }

        /// <summary>
        /// Typed wrapper for the ID column.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class IDField : BaseField
        {
            public IDField(string a) :
                    base(a)
            {
            }
        }

        
        /// <summary>
        /// Class that stores the text of a predicate in a query.
        /// Created by calling one of the predicate creation helpers.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Predicate
        {
            /// <summary>
            /// Finished predicate text as built by a Pred helper.
            /// </summary>
            public string Text;
        } // class Predicate
        
        /// <summary>
        /// Contains helper functions to create predicates
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Pred
        {
            /// <summary>
            /// Boolean predicates leave the value unquoted, and bool.ToString gives "True" or
            /// "False". For example, ShowBorder(true) yields the text ShowBorder =True.
            /// </summary>
            public static Predicate ShowBorder(bool val)
            {
                string ps = "";
                Predicate p = new Predicate();
                p.Text = "ShowBorder =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same unquoted boolean form as ShowBorder.
            /// </summary>
            public static Predicate HorizGridLines(bool val)
            {
                string ps = "";
                Predicate p = new Predicate();
                p.Text = "HorizGridLines =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same unquoted boolean form as ShowBorder.
            /// </summary>
            public static Predicate VerticalGridLines(bool val)
            {
                string ps = "";
                Predicate p = new Predicate();
                p.Text = "VerticalGridLines =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// String predicates wrap the value in double quotes. For example, GridColor("red")
            /// yields GridColor ="red". The value goes in verbatim, and a null argument throws at
            /// val.ToString().
            /// </summary>
            public static Predicate GridColor(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "GridColor =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same quoted string form as GridColor.
            /// </summary>
            public static Predicate BackColor(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "BackColor =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same quoted string form as GridColor.
            /// </summary>
            public static Predicate BandColor(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "BandColor =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same quoted string form as GridColor.
            /// </summary>
            public static Predicate HeaderColor(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "HeaderColor =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same quoted string form as GridColor.
            /// </summary>
            public static Predicate TextColor(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "TextColor =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// The chart color helpers below all use the quoted string form.
            /// </summary>
            public static Predicate ChartColor1(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "ChartColor1 =" + ps  + val.ToString() + ps;
                return p;
            }
            public static Predicate ChartColor2(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "ChartColor2 =" + ps  + val.ToString() + ps;
                return p;
            }
            public static Predicate ChartColor3(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "ChartColor3 =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same quoted string form, for ChartColor4.
            /// </summary>
            public static Predicate ChartColor4(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "ChartColor4 =" + ps  + val.ToString() + ps;
                return p;
            }
            public static Predicate ChartColor5(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "ChartColor5 =" + ps  + val.ToString() + ps;
                return p;
            }
            public static Predicate ChartColor6(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "ChartColor6 =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same quoted string form, for ChartColor7.
            /// </summary>
            public static Predicate ChartColor7(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "ChartColor7 =" + ps  + val.ToString() + ps;
                return p;
            }
            public static Predicate ChartColor8(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "ChartColor8 =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same quoted string form, for _CreatedBy.
            /// </summary>
            public static Predicate _CreatedBy(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedBy =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// The date is quoted and formatted with DateTime.ToString(), which follows the current
            /// culture, so the same date can produce different text on different machines.
            /// </summary>
            public static Predicate _CreatedDate(DateTime val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedDate =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same quoted string form, for _ModifiedBy.
            /// </summary>
            public static Predicate _ModifiedBy(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedBy =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same culture-dependent date formatting as _CreatedDate.
            /// </summary>
            public static Predicate _ModifiedDate(DateTime val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedDate =" + ps  + val.ToString() + ps;
                return p;
            }
            /// <summary>
            /// Same quoted string form, for the ID column.
            /// </summary>
            public static Predicate ID(string val)
            {
                string ps = "\"";
                Predicate p = new Predicate();
                p.Text = "ID =" + ps  + val.ToString() + ps;
                return p;
            }
        } // class Pred

        /// <summary>
        /// Class that has the fields we use to construct predicates
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class Fields
        {

            /// <summary>
            /// Shared field objects, one per column, whose names match the storage keys used by the
            /// properties above; they can be passed to IsPresent or QueryRequest.AddField.
            /// </summary>
            public static ShowBorderField ShowBorder = new ShowBorderField("ShowBorder");
            public static HorizGridLinesField HorizGridLines = new HorizGridLinesField("HorizGridLines");
            public static VerticalGridLinesField VerticalGridLines = new VerticalGridLinesField("VerticalGridLines");
            public static GridColorField GridColor = new GridColorField("GridColor");
            public static BackColorField BackColor = new BackColorField("BackColor");
            public static BandColorField BandColor = new BandColorField("BandColor");
            public static HeaderColorField HeaderColor = new HeaderColorField("HeaderColor");
            public static TextColorField TextColor = new TextColorField("TextColor");
            public static ChartColor1Field ChartColor1 = new ChartColor1Field("ChartColor1");
            public static ChartColor2Field ChartColor2 = new ChartColor2Field("ChartColor2");
            public static ChartColor3Field ChartColor3 = new ChartColor3Field("ChartColor3");
            public static ChartColor4Field ChartColor4 = new ChartColor4Field("ChartColor4");
            public static ChartColor5Field ChartColor5 = new ChartColor5Field("ChartColor5");
            public static ChartColor6Field ChartColor6 = new ChartColor6Field("ChartColor6");
            public static ChartColor7Field ChartColor7 = new ChartColor7Field("ChartColor7");
            public static ChartColor8Field ChartColor8 = new ChartColor8Field("ChartColor8");
            /// <summary>
            /// The audit and ID field objects also use the exact storage key names, including the
            /// leading underscore.
            /// </summary>
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        } // class Fields

        
    }

    /// <summary>
    /// Small holder for a query engine host.
    /// </summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    public class AdhocReportConfigLevelChartOptionsTypeServices
    {

        private IQueryEngineHost host;

        /// <summary>
        /// Builds a new instance from the application's host on each call; nothing is cached or
        /// shared between calls.
        /// </summary>
        public static AdhocReportConfigLevelChartOptionsTypeServices Instance(AppObjects app)
        {
            return new AdhocReportConfigLevelChartOptionsTypeServices(app.Host);
        }

        /// <summary>
        /// Keeps the given host as is; nothing here checks it for null.
        /// </summary>
        public AdhocReportConfigLevelChartOptionsTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }
}
