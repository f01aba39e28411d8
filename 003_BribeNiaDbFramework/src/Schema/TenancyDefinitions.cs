/*
 * Defines a record type that keeps its field values in a schema-bound XmlInfoSet, and a sequence
 * type that wraps an XmlSequence of records. Property setters write the value into storage and
 * then call ChangedField. ChangedField marks the record Updated and adds the field name to a
 * Hashtable kept inside the same storage. GetChanges reads that Hashtable to build a copy holding
 * only the edited fields. The sequence stamps New, Updated or Deleted on items as they are added,
 * replaced or removed. Its GetChanges gathers the changed items into a new sequence.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;

    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;

    using static BribeNia.DbFramework.Schema.Interfaces;


    /// <summary>
    /// Record whose data, change status and changed-field set all live in one XmlInfoSet, so
    /// swapping `storage` swaps all three together. The nested types give typed field names, query
    /// predicates and query field lists for the same set of fields.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationMultiTenancyOptions")]
    public class ApplicationMultiTenancyOptions : BaseNode, IProvidesSchema, ISupportsSaxda, IApplicationMultiTenancyOptions
    {
        /// <summary>
        /// Storage key under which ChangedField keeps a Hashtable of edited field names. ImportData
        /// also passes this key to XmlInfoSet.ImportData.
        /// </summary>
        const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// In the shown code this is set to true only on the copies that GetChanges returns.
        /// </summary>
        public bool ChangesOnly;

        IQueryEngineHost host;

        /// <summary>
        /// Binds to the schema found through the repository's host. The element name is fixed to
        /// this type's name.
        /// </summary>
        public ApplicationMultiTenancyOptions(IApplicationRepository app)
        {
            this.storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ApplicationMultiTenancyOptions";
            App = app;
        }

        /// <summary>
        /// Used by GetChanges to create an empty record of the same schema element. The host and
        /// App are left unset.
        /// </summary>
        public ApplicationMultiTenancyOptions(Schema schema, Schema.ComplexType ctype)
        {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        public ApplicationMultiTenancyOptions() { }
        /// <summary>
        /// Copies the source by default; see the two-argument form.
        /// </summary>
        public ApplicationMultiTenancyOptions(IDataSource source) : this(source, true) { }

        /// <summary>
        /// ImportData runs before Schema and SchemaElementName are set because it replaces
        /// `storage`. On the copy path it also takes Schema from the fresh storage being replaced,
        /// so the source's schema is applied afterwards.
        /// </summary>
        public ApplicationMultiTenancyOptions(IDataSource source, bool copy)
        {
            this.storage = new XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns a new record of the same schema element that holds only the fields named in the
        /// changed-field set. The copy is empty when nothing changed. For example, after
        /// `LabelPlural = "Orgs"` the result contains only LabelPlural. Values are written straight
        /// into the copy's storage, bypassing its setters, so the copy records no changed fields or
        /// status of its own.
        /// </summary>
        public ApplicationMultiTenancyOptions GetChanges()
        {
            ApplicationMultiTenancyOptions result = new ApplicationMultiTenancyOptions(Schema, Schema.FindElement(SchemaElementName));
            result.ChangesOnly = true;
            // A record with NoChange status yields an empty copy even if a changed-field set is
            // present.
            if (ChangeStatus == ChangeStatus.NoChange)
                return result;

            // A record marked changed without the set, for example by assigning ChangeStatus
            // directly, also yields an empty copy.
            if (storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)(object)storage[ChangedFieldsID];
                foreach (string fieldName in changedFields.Keys)
                {
                    result.storage[fieldName] = storage[fieldName];
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Stored under "___ChangeStatus" in the same storage, so it moves with the data when
        /// storage is shared or replaced. A missing entry reads as NoChange.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get { return (ChangeStatus)(storage.Contains("___ChangeStatus") ? storage["___ChangeStatus"] : ChangeStatus.NoChange); }
            set { storage["___ChangeStatus"] = value; }
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// Converts the typed field to its name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent(ApplicationMultiTenancyOptions.BaseField field)
        {
            return IsPresent((string)field);
        }
        /// <summary>
        /// True only for fields recorded by ImportData; assigning a property does not add the field
        /// here.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Resolves the schema by its fixed identifier on every call. Nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationMultiTenancyOptions");
        }

        /// <summary>
        /// Same lookup as GetCType, narrowed to one field definition by name.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationMultiTenancyOptions").FindField(fieldName);
        }

        /// <summary>
        /// Accepts only an IDataSourceNode and throws InvalidCastException for anything else. With
        /// copyData true it builds a fresh XmlInfoSet from the source. With false the source object
        /// itself becomes `storage`, so later setter writes also change the source, and it must be
        /// an XmlInfoSet or the cast throws.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (!(data is IDataSourceNode))
                throw new InvalidCastException();
            if (copyData)
            {
                XmlInfoSet result = new XmlInfoSet();
                result.Schema = Schema;
                result.SchemaElementName = SchemaElementName;
                result.ImportData(data as IDataSourceNode, ChangedFieldsID);

                this.storage = result;
            }
            else
            {
                this.storage = (XmlInfoSet)(object)data;
            }
            // Walks the source's own schema element rather than this record's. It marks every
            // field whose child data is non-null. Entries are only added, never cleared, so
            // repeated imports accumulate.
            foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null)
                {
                    initializedFields[field.Name] = true;
                }
            }
        }

        /// <summary>
        /// Schema and element name are held by the storage object, so replacing storage also
        /// replaces them.
        /// </summary>
        public override Schema Schema { get { return storage.Schema; } set { storage.Schema = value; } }
        public override string SchemaElementName { get { return storage.SchemaElementName; } set { storage.SchemaElementName = value; } }

        /// <summary>
        /// Called by each property setter after it stores the value. The Hashtable is created on
        /// first use, when the slot reads as null or DBNull. Marking the same field twice keeps one
        /// key.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ChangeStatus.Updated;
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new Hashtable();
            Hashtable changedFields = (Hashtable)(object)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }

        /// <summary>
        /// Builds a new services object over the repository's host on every call.
        /// </summary>
        public ApplicationMultiTenancyOptionsTypeServices Services(IApplicationRepository app)
        {
            return new ApplicationMultiTenancyOptionsTypeServices(app.Host);
        }

        /// <summary>
        /// Each getter maps a missing or DBNull value to a default: an empty string for text, false
        /// for flags and Utility.NullDate for dates. A stored value of another type makes the cast
        /// throw.
        /// </summary>
        public string LabelSingular
        {
            get { object val = storage["LabelSingular"]; return val == null || val == DBNull.Value ? "" : (string)val; }
            // Setting any value, even an unchanged one, marks the record Updated and lists the
            // field in the changed-field set.
            set { storage["LabelSingular"] = value; ChangedField("LabelSingular"); }
        }

        public string LabelPlural
        {
            get { object val = storage["LabelPlural"]; return val == null || val == DBNull.Value ? "" : (string)val; }
            set { storage["LabelPlural"] = value; ChangedField("LabelPlural"); }
        }

        public bool ForceFilterByDefault
        {
            get { object val = storage["ForceFilterByDefault"]; return val == null || val == DBNull.Value ? false : (bool)val; }
            set { storage["ForceFilterByDefault"] = value; ChangedField("ForceFilterByDefault"); }
        }

        public bool SetOrgUnitsOnInsert
        {
            get { object val = storage["SetOrgUnitsOnInsert"]; return val == null || val == DBNull.Value ? false : (bool)val; }
            set { storage["SetOrgUnitsOnInsert"] = value; ChangedField("SetOrgUnitsOnInsert"); }
        }

        public bool HideOrgUnitActions
        {
            get { object val = storage["HideOrgUnitActions"]; return val == null || val == DBNull.Value ? false : (bool)val; }
            set { storage["HideOrgUnitActions"] = value; ChangedField("HideOrgUnitActions"); }
        }

        public string _CreatedBy
        {
            get { object val = storage["_CreatedBy"]; return val == null || val == DBNull.Value ? string.Empty : (string)val; }
            set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); }
        }

        /// <summary>
        /// An unset date reads as Utility.NullDate rather than DateTime.MinValue or null.
        /// </summary>
        public DateTime _CreatedDate
        {
            get { object val = storage["_CreatedDate"]; return val == null || val == DBNull.Value ? Utility.NullDate : (DateTime)val; }
            set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); }
        }

        public string _ModifiedBy
        {
            get { object val = storage["_ModifiedBy"]; return val == null || val == DBNull.Value ? string.Empty : (string)val; }
            set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); }
        }

        public DateTime _ModifiedDate
        {
            get { object val = storage["_ModifiedDate"]; return val == null || val == DBNull.Value ? Utility.NullDate : (DateTime)val; }
            set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); }
        }

        public string ID
        {
            get { object val = storage["ID"]; return val == null || val == DBNull.Value ? string.Empty : (string)val; }
            set { storage["ID"] = value; ChangedField("ID"); }
        }
        /// <summary>
        /// Forwards to the base class's single-argument import, not to the two-argument override
        /// above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

        /// <summary>
        /// Query request details that can be extended field by field with typed field names.
        /// </summary>
        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Copies the current Fields array, or starts from an empty list when it is null, then
            /// appends one reference and stores a new array. Two existing fields become three after
            /// one call.
            /// </summary>
            public void AddField(ApplicationMultiTenancyOptions.BaseField field, ZenriNex.AggregateType aggType)
            {
                List<ZenriNex.FieldReference> coll = (this.Fields == null) ? new List<ZenriNex.FieldReference>() : new List<ZenriNex.FieldReference>(this.Fields);
                ZenriNex.FieldReference fieldRef = new ZenriNex.FieldReference((string)field);
                fieldRef.AggregateType = aggType;
                coll.Add(fieldRef);
                this.Fields = coll.ToArray();
            }
        }

        /// <summary>
        /// Carries a field name. The implicit string conversion lets typed fields be passed
        /// wherever a name is expected. Converting a null instance throws NullReferenceException.
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {

            string field;
            public BaseField(string field)
            {
                this.field = field;
            }
            public static implicit operator string(ApplicationMultiTenancyOptions.BaseField bf)
            {
                return bf.field;
            }
        }


        /// <summary>
        /// Each subclass adds no members. It exists so each field has its own type; its instance
        /// lives in Fields.
        /// </summary>
        [CeliumGenerated]
        public class LabelSingularField : ApplicationMultiTenancyOptions.BaseField
        {
            public LabelSingularField(string a)
                : base(a)
            {
            }

        }

        [CeliumGenerated]
        public class LabelPluralField : ApplicationMultiTenancyOptions.BaseField
        {
            public LabelPluralField(string a)
                : base(a)
            {
            }

        }

        [CeliumGenerated]
        public class ForceFilterByDefaultField : ApplicationMultiTenancyOptions.BaseField
        {
            public ForceFilterByDefaultField(string a)
                : base(a)
            {
            }

        }

        [CeliumGenerated]
        public class SetOrgUnitsOnInsertField : ApplicationMultiTenancyOptions.BaseField
        {
            public SetOrgUnitsOnInsertField(string a)
                : base(a)
            {
            }

        }

        [CeliumGenerated]
        public class HideOrgUnitActionsField : ApplicationMultiTenancyOptions.BaseField
        {
            public HideOrgUnitActionsField(string a)
                : base(a)
            {
            }

        }

        [CeliumGenerated]
        public class _CreatedByField : ApplicationMultiTenancyOptions.BaseField
        {
            public _CreatedByField(string a)
                : base(a)
            {
            }

        }

        [CeliumGenerated]
        public class _CreatedDateField : ApplicationMultiTenancyOptions.BaseField
        {
            public _CreatedDateField(string a)
                : base(a)
            {
            }

        }

        [CeliumGenerated]
        public class _ModifiedByField : ApplicationMultiTenancyOptions.BaseField
        {
            public _ModifiedByField(string a)
                : base(a)
            {
            }

        }

        [CeliumGenerated]
        public class _ModifiedDateField : ApplicationMultiTenancyOptions.BaseField
        {
            public _ModifiedDateField(string a)
                : base(a)
            {
            }

        }

        [CeliumGenerated]
        public class IDField : ApplicationMultiTenancyOptions.BaseField
        {
            public IDField(string a)
                : base(a)
            {
            }

        }

        /// <summary>
        /// Holds the filter text built by Pred.
        /// </summary>
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }
        /// <summary>
        /// Each builder emits "Name =" followed by the value, delimited by double quotes for
        /// strings and dates. Booleans are left unquoted. The value is inserted as ToString returns
        /// it.
        /// </summary>
        [CeliumGenerated]
        public class Pred
        {
            public static ApplicationMultiTenancyOptions.Predicate LabelSingular(string val)
            {
                string delim = "\"";

                ApplicationMultiTenancyOptions.Predicate p = new ApplicationMultiTenancyOptions.Predicate();
                // For example, LabelSingular("Org") gives the text LabelSingular ="Org". A null
                // argument throws at val.ToString().
                p.Text = "LabelSingular =" + delim + val.ToString() + delim;
                return p;
            }

            public static ApplicationMultiTenancyOptions.Predicate LabelPlural(string val)
            {
                string delim = "\"";

                ApplicationMultiTenancyOptions.Predicate p = new ApplicationMultiTenancyOptions.Predicate();
                p.Text = "LabelPlural =" + delim + val.ToString() + delim;
                return p;
            }

            public static ApplicationMultiTenancyOptions.Predicate ForceFilterByDefault(bool val)
            {
                string delim = "";

                ApplicationMultiTenancyOptions.Predicate p = new ApplicationMultiTenancyOptions.Predicate();
                // bool.ToString yields "True" or "False", so ForceFilterByDefault(true) gives
                // ForceFilterByDefault =True.
                p.Text = "ForceFilterByDefault =" + delim + val.ToString() + delim;
                return p;
            }

            public static ApplicationMultiTenancyOptions.Predicate SetOrgUnitsOnInsert(bool val)
            {
                string delim = "";

                ApplicationMultiTenancyOptions.Predicate p = new ApplicationMultiTenancyOptions.Predicate();
                p.Text = "SetOrgUnitsOnInsert =" + delim + val.ToString() + delim;
                return p;
            }

            public static ApplicationMultiTenancyOptions.Predicate HideOrgUnitActions(bool val)
            {
                string delim = "";

                ApplicationMultiTenancyOptions.Predicate p = new ApplicationMultiTenancyOptions.Predicate();
                p.Text = "HideOrgUnitActions =" + delim + val.ToString() + delim;
                return p;
            }

            public static ApplicationMultiTenancyOptions.Predicate _CreatedBy(string val)
            {
                string delim = "\"";

                ApplicationMultiTenancyOptions.Predicate p = new ApplicationMultiTenancyOptions.Predicate();
                p.Text = "_CreatedBy =" + delim + val.ToString() + delim;
                return p;
            }

            public static ApplicationMultiTenancyOptions.Predicate _CreatedDate(System.DateTime val)
            {
                string delim = "\"";

                ApplicationMultiTenancyOptions.Predicate p = new ApplicationMultiTenancyOptions.Predicate();
                // DateTime.ToString() uses the current culture's format, so the quoted text varies
                // with culture.
                p.Text = "_CreatedDate =" + delim + val.ToString() + delim;
                return p;
            }

            public static ApplicationMultiTenancyOptions.Predicate _ModifiedBy(string val)
            {
                string delim = "\"";

                ApplicationMultiTenancyOptions.Predicate p = new ApplicationMultiTenancyOptions.Predicate();
                p.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
                return p;
            }

            public static ApplicationMultiTenancyOptions.Predicate _ModifiedDate(System.DateTime val)
            {
                string delim = "\"";

                ApplicationMultiTenancyOptions.Predicate p = new ApplicationMultiTenancyOptions.Predicate();
                p.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
                return p;
            }

            public static ApplicationMultiTenancyOptions.Predicate ID(string val)
            {
                string delim = "\"";

                ApplicationMultiTenancyOptions.Predicate p = new ApplicationMultiTenancyOptions.Predicate();
                p.Text = "ID =" + delim + val.ToString() + delim;
                return p;
            }

        }
        /// <summary>
        /// One shared instance per field, each named exactly as its storage key. These are meant
        /// for IsPresent, QueryRequest.AddField and the sequence's Sort and Find.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            /// <summary>
            /// Public static fields that are not readonly, so reassigning one changes it for every
            /// caller.
            /// </summary>
            public static ApplicationMultiTenancyOptions.LabelSingularField LabelSingular = new ApplicationMultiTenancyOptions.LabelSingularField("LabelSingular");
            public static ApplicationMultiTenancyOptions.LabelPluralField LabelPlural = new ApplicationMultiTenancyOptions.LabelPluralField("LabelPlural");
            public static ApplicationMultiTenancyOptions.ForceFilterByDefaultField ForceFilterByDefault = new ApplicationMultiTenancyOptions.ForceFilterByDefaultField("ForceFilterByDefault");
            public static ApplicationMultiTenancyOptions.SetOrgUnitsOnInsertField SetOrgUnitsOnInsert = new ApplicationMultiTenancyOptions.SetOrgUnitsOnInsertField("SetOrgUnitsOnInsert");
            public static ApplicationMultiTenancyOptions.HideOrgUnitActionsField HideOrgUnitActions = new ApplicationMultiTenancyOptions.HideOrgUnitActionsField("HideOrgUnitActions");
            public static ApplicationMultiTenancyOptions._CreatedByField _CreatedBy = new ApplicationMultiTenancyOptions._CreatedByField("_CreatedBy");
            public static ApplicationMultiTenancyOptions._CreatedDateField _CreatedDate = new ApplicationMultiTenancyOptions._CreatedDateField("_CreatedDate");
            public static ApplicationMultiTenancyOptions._ModifiedByField _ModifiedBy = new ApplicationMultiTenancyOptions._ModifiedByField("_ModifiedBy");
            public static ApplicationMultiTenancyOptions._ModifiedDateField _ModifiedDate = new ApplicationMultiTenancyOptions._ModifiedDateField("_ModifiedDate");
            public static ApplicationMultiTenancyOptions.IDField ID = new ApplicationMultiTenancyOptions.IDField("ID");
        }
        /// <summary>
        /// Field names seen with data during ImportData, used only by IsPresent.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
    }



    /// <summary>
    /// Holds the query host for feature-module operations. Instance creates a new object on each
    /// call.
    /// </summary>
    [CeliumGenerated]
    public class ApplicationFeatureModulesTypeServices
    {
        IQueryEngineHost host;
       
        public static ApplicationFeatureModulesTypeServices Instance(AppObjects app)
        {
            return new ApplicationFeatureModulesTypeServices(app.Host);
        }

        public ApplicationFeatureModulesTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }






    /// <summary>
    /// Typed list of feature-module records over an XmlSequence. Items are stored in their exported
    /// form, and each read wraps the stored data in a new record.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationFeatureModules")]
    public class ApplicationFeatureModulesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        /// <summary>
        /// Set to true only on sequences returned by GetChanges.
        /// </summary>
        public bool ChangesOnly;

        XmlSequence sequence;

        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence.
        /// </summary>
        public static implicit operator ApplicationFeatureModulesSequence(Array arr)
        {
            if (arr == null || arr.Length == 0) return null;
            ApplicationFeatureModulesSequence result = new ApplicationFeatureModulesSequence();
            result.AddArray(arr);
            return result;
        }

        public override XmlSequence GetSequence()
        {
            return (sequence);
        }

        public override Type GetNodeType()
        {
            return typeof(ApplicationFeatureModules);
        }

        /// <summary>
        /// Binds the new, empty sequence to the schema resolved through the repository's host.
        /// </summary>
        public ApplicationFeatureModulesSequence(IApplicationRepository app)
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ApplicationFeatureModules";
        }

        /// <summary>
        /// Leaves Schema and SchemaElementName unset.
        /// </summary>
        public ApplicationFeatureModulesSequence()
        {
            sequence = new XmlSequence();
        }

        /// <summary>
        /// Builds the XmlSequence from an existing data-source sequence.
        /// </summary>
        public ApplicationFeatureModulesSequence(IDataSourceSequence seq)
        {
            sequence = new XmlSequence(seq);
        }

        public ApplicationFeatureModulesSequence(IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// Delegates to ImportData; unlike the node type, no schema is copied from the source here.
        /// </summary>
        public ApplicationFeatureModulesSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }

        /// <summary>
        /// Passes the direction flag and the field name to the base Sort as one object array.
        /// </summary>
        public void Sort(bool ascDesc, ApplicationFeatureModules.BaseField field)
        {
            base.Sort(new object[] { ascDesc, (string)field });
        }

        /// <summary>
        /// Counts through the sequence's ArrayList view.
        /// </summary>
        public int Count
        {
            get { return ((System.Collections.ArrayList)sequence).Count; }
        }
        IDataSource ISupportsSaxda.ExportData()
        {
            return sequence;
        }

        /// <summary>
        /// Returns the live inner sequence, so changes made through it show up in this object.
        /// </summary>
        public override IDataSourceSequence ExportData()
        {
            return sequence;
        }

        public void ImportData(IDataSource data)
        {
            ImportData(data, true);
        }

        /// <summary>
        /// A single node is first wrapped in a one-element XmlSequence, so it passes the sequence
        /// check on the copy path. With copy false, the given object becomes the inner sequence and
        /// must be an XmlSequence or the cast throws.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            if (data is IDataSourceNode)
                data = new XmlSequence(false, new object[] { data });
            if (copy)
            {
                if (!(data is IDataSourceSequence))
                    throw new InvalidCastException();

                XmlSequence result = new XmlSequence(false);
                result.ImportData(data as IDataSourceSequence);

                this.sequence = result;
            }
            else
            {
                sequence = (XmlSequence)(object)data;
            }
        }

        public override Schema Schema { get { return sequence.Schema; } set { sequence.Schema = value; } }
        public override string SchemaElementName { get { return sequence.SchemaElementName; } set { sequence.SchemaElementName = value; } }

        /// <summary>
        /// Uses 1-based positions: index 1 maps to element 0, and index 0 or Count + 1 throws
        /// ArgumentOutOfRangeException from the ArrayList.
        /// </summary>
        public ApplicationFeatureModules this[int index]
        {
            // Each read builds a new record around the stored element with copy set to false.
            get { ApplicationFeatureModules item = new ApplicationFeatureModules(((ArrayList)sequence)[index - 1] as IDataSource, false); return item; }
            // Marks the incoming record Updated before storing its exported data in the slot.
            set { value.ChangeStatus = ChangeStatus.Updated; ((ArrayList)sequence)[index - 1] = value.ExportData(); }
        }

        /// <summary>
        /// Marks the item New before appending its exported data, so GetChanges will report it.
        /// </summary>
        public void Add(ApplicationFeatureModules item)
        {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Returns null when no element matches or when the match is not a node.
        /// </summary>
        public ApplicationFeatureModules Find(ApplicationFeatureModules.BaseField field, object val)
        {
            IDataSourceNode item = sequence.Find((string)field, val) as IDataSourceNode;
            if (item == null) return null;
            return new ApplicationFeatureModules(item, false);
        }

        /// <summary>
        /// Passes position straight to ArrayList.Insert, which counts from 0, unlike the 1-based
        /// indexer.
        /// </summary>
        public void Insert(int position, ApplicationFeatureModules item)
        {
            item.ChangeStatus = ChangeStatus.New;
            ((ArrayList)sequence).Insert(position, item.ExportData());
        }

        /// <summary>
        /// The Deleted mark is set on the item before its exported data is removed from the list.
        /// </summary>
        public void Remove(ApplicationFeatureModules item)
        {
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        /// <summary>
        /// Searches for the item's exported data in the inner sequence.
        /// </summary>
        public int IndexOf(ApplicationFeatureModules item)
        {
            return sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Wraps each stored node in a new record and keeps those whose status is not NoChange. Add
        /// then stamps each kept copy New. The returned sequence has no schema set because it comes
        /// from the parameterless constructor.
        /// </summary>
        public ApplicationFeatureModulesSequence GetChanges()
        {
            ApplicationFeatureModulesSequence result = new ApplicationFeatureModulesSequence();
            result.ChangesOnly = true;
            foreach (IDataSourceNode node in sequence)
            {
                ApplicationFeatureModules item = new ApplicationFeatureModules(node);
                if (item.ChangeStatus != ChangeStatus.NoChange)
                    result.Add(item.GetChanges());
            }
            return result;
        }
    }




}
