/*
 * Wraps one schema-described record over an XmlInfoSet kept in storage and reads and writes its
 * fields by name: a PrepareScript string, _CreatedBy and _ModifiedBy strings, _CreatedDate and
 * _ModifiedDate dates, and an ID string. Each property setter writes its value and then calls
 * ChangedField, which marks the record Modified and adds the field name to a hashtable kept in the
 * same storage under "___ChangedFields". GetChanges later copies only those named fields into a
 * fresh instance. ImportData either copies a source node or takes it over as storage, and records
 * which schema fields the source held so IsPresent can answer. Nested classes provide typed
 * field-name handles, quoted equality predicates and a query request that appends field
 * references.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using ZenriNex;
    using static BribeNia.DbFramework.Schema.Interfaces;
    using Radeo;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;

    [CeliumGenerated, XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigFilterPrepareScript")]
    public class AdhocReportConfigFilterPrepareScript : BaseNode, IProvidesSchema, ISupportsSaxda, IAdhocReportConfigFilterPrepareScript
    {
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// GetChanges sets this to true on the partial copy it returns, which marks that copy as
        /// holding changed fields only.
        /// </summary>
        public bool ChangesOnly = false;
        /// <summary>
        /// Assigned only by the IApplicationRepository constructor, from app.Host.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Maps each field name that ImportData found with non-null child data to true.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Creates an empty record bound to the schema the host finds under the same namespace
        /// string as the XmlType attribute, with element name AdhocReportConfigFilterPrepareScript,
        /// and keeps app and its host.
        /// </summary>
        public AdhocReportConfigFilterPrepareScript(IApplicationRepository app)
        {
            // Storage has to exist before Schema and SchemaElementName are assigned, because both
            // properties write straight into storage.
            storage = new XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "AdhocReportConfigFilterPrepareScript";
            App = app;
        }

        /// <summary>
        /// Builds an empty record for a schema and complex type that are already resolved, with no
        /// host. GetChanges uses it so that the copy gets this record's schema and element name.
        /// </summary>
        public AdhocReportConfigFilterPrepareScript(Schema schema, Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }

        public AdhocReportConfigFilterPrepareScript()
        {
        }

        /// <summary>
        /// Copies the source by default. Use the two-argument form with copy false to take the
        /// source over as storage.
        /// </summary>
        public AdhocReportConfigFilterPrepareScript(IDataSource source)
            : this(source, true)
        {
        }

        public AdhocReportConfigFilterPrepareScript(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            ImportData(source, copy);
            // ImportData runs first, so these values are written into whatever info set it left in
            // storage. With copy false, that is the source's own set.
            Schema = ((IProvidesSchema) source).Schema;
            SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
        }

        /// <summary>
        /// Returns a new record holding only the fields named in ___ChangedFields. For example, if
        /// PrepareScript and ID were set on a loaded record, the result stores just those two, and
        /// its other getters fall back to an empty string or Utility.NullDate.
        /// </summary>
        public AdhocReportConfigFilterPrepareScript GetChanges()
        {
            AdhocReportConfigFilterPrepareScript script = new AdhocReportConfigFilterPrepareScript(Schema, Schema.FindElement(SchemaElementName));
            script.ChangesOnly = true;
            // An unchanged record yields an empty copy.
            if (ChangeStatus == ChangeStatus.None)
            {
                return script;
            }
            // A status can be set through the ChangeStatus setter without any field name being
            // recorded, and then the copy is empty as well.
            if (storage.Contains("___ChangedFields"))
            {
                Hashtable hashtable = (Hashtable) storage["___ChangedFields"];
                foreach (string str in hashtable.Keys)
                {
                    // Only field values are copied, not ___ChangeStatus, so the returned copy's
                    // own ChangeStatus reads None.
                    script.storage[str] = storage[str];
                }
                return script;
            }
            return script;
        }

        /// <summary>
        /// Explicit interface member that forwards to BaseNode's ExportData.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        public bool IsPresent(BaseField field)
        {
            // The handle turns into its name through BaseField's implicit string operator.
            return this.IsPresent((string) field);
        }

        public bool IsPresent(string fieldName)
        {
            // True only for fields that ImportData found populated. A field set later through a
            // property setter still returns false unless it was already in the imported data.
            return this.initializedFields.Contains(fieldName);
        }

        public static Schema.ComplexType GetCType(AppObjects app)
        {
            // Static lookup through app.Host, so callers can reach the complex type without an
            // instance. The schema is resolved again on every call.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigFilterPrepareScript");
        }

        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            // Resolves the schema and element the same way as GetCType, then looks up one field by
            // name.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigFilterPrepareScript").FindField(fieldName);
        }

        public override void ImportData(IDataSource data, bool copyData)
        {
            // Only IDataSourceNode input is accepted. Anything else throws InvalidCastException
            // before storage is touched.
            if (!(data is IDataSourceNode))
            {
                throw new InvalidCastException();
            }
            if (copyData)
            {
                // With copyData true, a new info set takes this record's current schema and
                // element name and imports the node, so later writes here leave the source alone.
                XmlInfoSet set = new XmlInfoSet();
                // Schema is read from the current storage here, before that storage is replaced.
                set.Schema = this.Schema;
                set.SchemaElementName = SchemaElementName;
                set.ImportData(data as IDataSourceNode, "___ChangedFields");
                storage = set;
            }
            else
            {
                // Without copying, the source itself becomes storage, and every later property
                // write goes straight into it.
                storage = (XmlInfoSet) data;
            }
            // Walks the fields of the source's own schema element, not this record's, and marks
            // each one whose child data is non-null.
            foreach (Schema.ElementField field in ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null)
                {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        /// <summary>
        /// Schema and SchemaElementName live in storage, so replacing storage in ImportData also
        /// changes what these return.
        /// </summary>
        public override Schema Schema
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

        public override void ChangedField(string fieldName)
        {
            // Sets the whole record to Modified even if it was Added before.
            ChangeStatus = ChangeStatus.Modified;
            // The hashtable is created on first use. A missing entry and a DBNull entry both count
            // as absent.
            if ((storage["___ChangedFields"] == DBNull.Value) || (storage["___ChangedFields"] == null))
            {
                storage["___ChangedFields"] = new Hashtable();
            }
            Hashtable hashtable = (Hashtable) storage["___ChangedFields"];
            // Setting the same field twice leaves a single key, so GetChanges copies each field
            // once.
            hashtable[fieldName] = true;
        }

        public AdhocReportConfigFilterPrepareScriptTypeServices Services(IApplicationRepository app)
        {
            // Returns a new services object for app.Host on every call.
            return new AdhocReportConfigFilterPrepareScriptTypeServices(app.Host);
        }

        /// <summary>
        /// The status is stored in the info set under ___ChangeStatus, next to the field values. A
        /// record with no such entry reports None.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus"))
                {
                    return ChangeStatus.None;
                }
                return (ChangeStatus) storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }

        public string PrepareScript
        {
            get
            {
                // A missing or DBNull value reads as an empty string.
                object obj2 = storage["PrepareScript"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                // The setter always records the field as changed, even when the new value equals
                // the old one.
                storage["PrepareScript"] = value;
                ChangedField("PrepareScript");
            }
        }

        public string _CreatedBy
        {
            get
            {
                // Same fallback as PrepareScript: an absent value reads as an empty string.
                object obj2 = storage["_CreatedBy"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }

        public DateTime _CreatedDate
        {
            get
            {
                // An absent date reads as Utility.NullDate instead of failing on the DateTime
                // cast.
                object obj2 = storage["_CreatedDate"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Utility.NullDate;
                }
                return (DateTime) obj2;
            }
            set
            {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }

        public string _ModifiedBy
        {
            get
            {
                // An absent value reads as an empty string.
                object obj2 = storage["_ModifiedBy"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }

        public DateTime _ModifiedDate
        {
            get
            {
                // An absent date reads as Utility.NullDate.
                object obj2 = storage["_ModifiedDate"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Utility.NullDate;
                }
                return (DateTime) obj2;
            }
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }

        public string ID
        {
            get
            {
                // An absent ID reads as an empty string.
                object obj2 = storage["ID"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        void ISupportsSaxda.ImportData(IDataSource data)
        {
            // Forwards to BaseNode's single-argument ImportData.
            base.ImportData(data);
        }

        /// <summary>
        /// Holds a field name. The implicit conversion to string lets a handle stand wherever a
        /// name is expected, as in IsPresent and QueryRequest.AddField.
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {
            private string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            public static implicit operator string(AdhocReportConfigFilterPrepareScript.BaseField bf)
            {
                return bf.field;
            }
        }

        /// <summary>
        /// One shared handle per property, each carrying the storage key of that property. For
        /// example, Fields.ID converts to "ID".
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            public static AdhocReportConfigFilterPrepareScript.PrepareScriptField PrepareScript = new AdhocReportConfigFilterPrepareScript.PrepareScriptField("PrepareScript");
            public static AdhocReportConfigFilterPrepareScript._CreatedByField _CreatedBy = new AdhocReportConfigFilterPrepareScript._CreatedByField("_CreatedBy");
            public static AdhocReportConfigFilterPrepareScript._CreatedDateField _CreatedDate = new AdhocReportConfigFilterPrepareScript._CreatedDateField("_CreatedDate");
            public static AdhocReportConfigFilterPrepareScript._ModifiedByField _ModifiedBy = new AdhocReportConfigFilterPrepareScript._ModifiedByField("_ModifiedBy");
            public static AdhocReportConfigFilterPrepareScript._ModifiedDateField _ModifiedDate = new AdhocReportConfigFilterPrepareScript._ModifiedDateField("_ModifiedDate");
            public static AdhocReportConfigFilterPrepareScript.IDField ID = new AdhocReportConfigFilterPrepareScript.IDField("ID");
        }

        /// <summary>
        /// A typed handle whose only content is the name passed to BaseField.
        /// </summary>
        [CeliumGenerated]
        public class IDField : AdhocReportConfigFilterPrepareScript.BaseField
        {
            public IDField(string a) : base(a)
            {
            }
        }

        /// <summary>
        /// Each method builds equality text of the form name ="value", with ToString of the value
        /// placed between double quotes. For example, Pred.ID("42").Text is ID ="42". A null string
        /// argument throws when ToString is called.
        /// </summary>
        [CeliumGenerated]
        public class Pred
        {
            public static AdhocReportConfigFilterPrepareScript.Predicate _CreatedBy(string val)
            {
                AdhocReportConfigFilterPrepareScript.Predicate predicate;
                string text = "\"";
                predicate = new AdhocReportConfigFilterPrepareScript.Predicate();
                predicate.Text = "_CreatedBy =" + text + val.ToString() + text;
                return predicate;
            }

            public static AdhocReportConfigFilterPrepareScript.Predicate _CreatedDate(DateTime val)
            {
                AdhocReportConfigFilterPrepareScript.Predicate predicate;
                string text = "\"";
                predicate = new AdhocReportConfigFilterPrepareScript.Predicate();
                // DateTime values go through the parameterless ToString, which formats with the
                // current culture.
                predicate.Text = "_CreatedDate =" + text + val.ToString() + text;
                return predicate;
            }

            public static AdhocReportConfigFilterPrepareScript.Predicate _ModifiedBy(string val)
            {
                AdhocReportConfigFilterPrepareScript.Predicate predicate;
                string text = "\"";
                predicate = new AdhocReportConfigFilterPrepareScript.Predicate();
                predicate.Text = "_ModifiedBy =" + text + val.ToString() + text;
                return predicate;
            }

            public static AdhocReportConfigFilterPrepareScript.Predicate _ModifiedDate(DateTime val)
            {
                AdhocReportConfigFilterPrepareScript.Predicate predicate;
                string text = "\"";
                predicate = new AdhocReportConfigFilterPrepareScript.Predicate();
                // Formatted like _CreatedDate, with the current culture.
                predicate.Text = "_ModifiedDate =" + text + val.ToString() + text;
                return predicate;
            }

            public static AdhocReportConfigFilterPrepareScript.Predicate ID(string val)
            {
                AdhocReportConfigFilterPrepareScript.Predicate predicate;
                string text = "\"";
                predicate = new AdhocReportConfigFilterPrepareScript.Predicate();
                predicate.Text = "ID =" + text + val.ToString() + text;
                return predicate;
            }

            public static AdhocReportConfigFilterPrepareScript.Predicate PrepareScript(string val)
            {
                AdhocReportConfigFilterPrepareScript.Predicate predicate;
                string text = "\"";
                predicate = new AdhocReportConfigFilterPrepareScript.Predicate();
                predicate.Text = "PrepareScript =" + text + val.ToString() + text;
                return predicate;
            }
        }

        /// <summary>
        /// A plain holder for the text that Pred builds.
        /// </summary>
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }

        [CeliumGenerated]
        public class PrepareScriptField : AdhocReportConfigFilterPrepareScript.BaseField
        {
            public PrepareScriptField(string a) : base(a)
            {
            }
        }

        /// <summary>
        /// AddField rebuilds the Fields array on every call. It copies the existing references into
        /// a list, or starts empty when Fields is null, then appends the new reference and stores a
        /// new array. For example, with two fields already present, the result has three, and the
        /// new one is last.
        /// </summary>
        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            public void AddField(AdhocReportConfigFilterPrepareScript.BaseField field, AggregateType aggType)
            {
                List<FieldReference> list;
                if (this.Fields == null)
                {
                    list = new List<FieldReference>();
                }
                else
                {
                    list = new List<FieldReference>(this.Fields);
                }
                FieldReference item = new FieldReference((string) field);
                item.AggregateType = aggType;
                list.Add(item);
                this.Fields = list.ToArray();
            }
        }

        /// <summary>
        /// Handle types for the creator and modifier properties. Each holds only the name it is
        /// given in Fields.
        /// </summary>
        [CeliumGenerated]
        public class _CreatedByField : AdhocReportConfigFilterPrepareScript.BaseField
        {
            public _CreatedByField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _CreatedDateField : AdhocReportConfigFilterPrepareScript.BaseField
        {
            public _CreatedDateField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _ModifiedByField : AdhocReportConfigFilterPrepareScript.BaseField
        {
            public _ModifiedByField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _ModifiedDateField : AdhocReportConfigFilterPrepareScript.BaseField
        {
            public _ModifiedDateField(string a) : base(a)
            {
            }
        }
    }
}
