/*
 * Wraps one BL__WorkflowMessagesReject record held in an XmlInfoSet and exposes EnteredBy,
 * EnteredWhen, Explanation and ID as string properties over it. Each of the four field setters
 * writes its value and then calls ChangedField, which sets the status to Change and records the
 * field name in a hashtable stored beside the values. GetChanges reads that hashtable to produce a
 * record containing only the changed fields. ImportData either copies a source node or adopts it
 * as storage, then notes which schema fields it carried so IsPresent can answer.
 * BL__WorkflowMessagesRejectSequence wraps its elements through the no-copy path, so edits made
 * through those wrappers change the elements in place.
 */
using ZenriNex;

namespace BribeNia.AlleRix.Schema
{
    [System.Xml.Serialization.XmlType(TypeName = "BL__WorkflowMessagesReject", Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
    [CeliumGenerated]
    public class BL__WorkflowMessagesReject : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBLWorkflowMessagesReject
    {
        /// <summary>
        /// Reserved storage key for the hashtable of changed field names; it shares the storage
        /// with the field values, so it is replaced along with them on import.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// GetChanges sets this to true on the partial record it returns.
        /// </summary>
        public bool ChangesOnly;
        IQueryEngineHost host;

        /// <summary>
        /// Filled only by ImportData from the fields the source carries. Assigning a property later
        /// does not add the name, and a later import does not clear earlier names.
        /// </summary>
        System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        /// <summary>
        /// Looks up the schema by its namespace id through app.Host; no other constructor sets host
        /// or App.
        /// </summary>
        public BL__WorkflowMessagesReject(IApplicationRepository app)
        {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "BL__WorkflowMessagesReject";
            this.App = app;
        }

        /// <summary>
        /// Creates an empty record for a known schema and element without a host or App. GetChanges
        /// uses it for its result.
        /// </summary>
        public BL__WorkflowMessagesReject(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        // Required by the XML serializer
        public BL__WorkflowMessagesReject() { }

        /// <summary>
        /// Defaults to copying the source.
        /// </summary>
        public BL__WorkflowMessagesReject(IDataSource source) : this(source, true) { }

        public BL__WorkflowMessagesReject(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            // ImportData replaces storage first, because Schema and SchemaElementName are stored
            // on storage; setting them afterwards lands them on the new storage. When copy is
            // false, the new storage is the source object, so these lines write into the source.
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Grows Fields by one entry by copying the array into a list, appending and converting
            /// back. A null Fields starts from empty, and duplicates are not checked.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                System.Collections.Generic.List<FieldReference> l;
                if (this.Fields == null)
                    l = new System.Collections.Generic.List<FieldReference>();
                else
                    l = new System.Collections.Generic.List<FieldReference>(this.Fields);

                FieldReference f = new FieldReference((string)field);
                f.AggregateType = aggType;
                l.Add(f);
                this.Fields = l.ToArray();
            }
        }

        /// <summary>
        /// Builds a ChangesOnly record of the same element and copies in just the values whose
        /// names ChangedField recorded. For example, setting Explanation alone yields a record
        /// holding only Explanation. A status of None or an absent set gives an empty record.
        /// </summary>
        public BL__WorkflowMessagesReject GetChanges()
        {
            BL__WorkflowMessagesReject ret = new BL__WorkflowMessagesReject(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            ret.ChangesOnly = true;

            // This early return ignores any recorded field names, so forcing ChangeStatus back to
            // None makes GetChanges return an empty record.
            if (this.ChangeStatus == ZenriNex.ChangeStatus.None)
                return ret;

            if (this.storage.Contains(ChangedFieldsID))
            {
                System.Collections.Hashtable ht = (System.Collections.Hashtable)storage[ChangedFieldsID];

                // Keys are field names passed to ChangedField; each value is read from the current
                // storage.
                foreach (string fname in ht.Keys)
                {
                    ret.storage[fname] = this.storage[fname];
                }
                return ret;
            }
            else
            {
                return ret;
            }
        }

        /// <summary>
        /// Kept in storage under a reserved key, so it is shared by every wrapper over the same
        /// storage, including those the sequence indexer creates. When the key is absent, the
        /// status reads as None.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get { return this.storage.Contains("___ChangeStatus") ? (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"] : ZenriNex.ChangeStatus.None; }
            set { this.storage["___ChangeStatus"] = value; }
        }


        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// Converts the token to its field name through the implicit operator.
        /// </summary>
        public bool IsPresent(BaseField field) { return IsPresent((string)field); }

        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Performs the host schema lookup each time it is called.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__WorkflowMessagesReject");
        }

        /// <summary>
        /// Resolves the element as GetCType does, then the definition of the named field.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__WorkflowMessagesReject").FindField(fieldName);
        }

        /// <summary>
        /// Throws InvalidCastException for anything that is not an IDataSourceNode, leaving storage
        /// untouched. Otherwise it swaps in the new storage and then scans the source's fields.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (!(data is IDataSourceNode))
                throw new System.InvalidCastException();


            // Without copyData, the source is cast to XmlInfoSet and used directly, so this
            // wrapper and the source share one storage. The cast throws InvalidCastException for
            // other node types.
            if (copyData)
            {
                // The temporary set takes this record's current schema and element name before the
                // data is imported, and it becomes storage only after the import.
                XmlInfoSet temp = new XmlInfoSet();
                temp.Schema = this.Schema;
                temp.SchemaElementName = this.SchemaElementName;

                temp.ImportData(data as IDataSourceNode, ChangedFieldsID);
                this.storage = temp;
            }
            else
                this.storage = (XmlInfoSet)data;

            // Iterates the field definitions of the source's own schema element and marks each
            // field for which the source has non-null child data.
            foreach (ZenriNex.Schema.ElementField f in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(f.Name) != null)
                    this.initializedFields[f.Name] = true;
            }
        }

        /// <summary>
        /// Holds a field name. The implicit conversion to string lets it stand in for a name in
        /// IsPresent, QueryRequest.AddField and the sequence's Sort and Find. Converting a null
        /// instance throws NullReferenceException.
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {
            string field;

            public BaseField(string field) { this.field = field; }

            public static implicit operator string(BaseField bf) { return bf.field; }
        }

        [CeliumGenerated]
        public class EnteredByField : BaseField
        {
            public EnteredByField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class EnteredWhenField : BaseField
        {
            public EnteredWhenField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class ExplanationField : BaseField
        {
            public ExplanationField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class IDField : BaseField
        {
            public IDField(string a) : base(a) { }
        }

        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Produces text of the form name, space, equals, then the quoted value; for example,
        /// Explanation("late") gives Explanation ="late". Calling ToString on a null value throws
        /// NullReferenceException.
        /// </summary>
        [CeliumGenerated]
        public class Pred
        {
            public static Predicate EnteredBy(string val)
            {
                string quote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "EnteredBy =" + quote + val.ToString() + quote;
                return ret;
            }
            public static Predicate EnteredWhen(string val)
            {
                string quote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "EnteredWhen =" + quote + val.ToString() + quote;
                return ret;
            }
            public static Predicate Explanation(string val)
            {
                string quote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "Explanation =" + quote + val.ToString() + quote;
                return ret;
            }
            public static Predicate ID(string val)
            {
                string quote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "ID =" + quote + val.ToString() + quote;
                return ret;
            }
        }

        /// <summary>
        /// Static tokens whose names equal the storage keys used by the properties below.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            public static EnteredByField EnteredBy = new EnteredByField("EnteredBy");
            public static EnteredWhenField EnteredWhen = new EnteredWhenField("EnteredWhen");
            public static ExplanationField Explanation = new ExplanationField("Explanation");
            public static IDField ID = new IDField("ID");
        }

        /// <summary>
        /// Read and written through storage, so these change whenever ImportData swaps storage.
        /// </summary>
        public override ZenriNex.Schema Schema { get { return storage.Schema; } set { storage.Schema = value; } }
        public override string SchemaElementName { get { return this.storage.SchemaElementName; } set { storage.SchemaElementName = value; } }

        /// <summary>
        /// Sets the status to Change, replacing any earlier Add or Delete, and records the field
        /// name in the hashtable. The hashtable is created when the entry is null or DBNull.
        /// Repeating a field name keeps one entry.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ZenriNex.ChangeStatus.Change;
            if (this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null)
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();

            System.Collections.Hashtable ht = (System.Collections.Hashtable)this.storage[ChangedFieldsID];

            ht[fieldName] = true;
        }
        public string EnteredBy
        {
            get { object fieldValue = this.storage["EnteredBy"]; return fieldValue == null || fieldValue == System.DBNull.Value ? "" : (string)fieldValue; }
            set { this.storage["EnteredBy"] = value; ChangedField("EnteredBy"); }
        }
        public string EnteredWhen
        {
            get { object fieldValue = this.storage["EnteredWhen"]; return fieldValue == null || fieldValue == System.DBNull.Value ? "" : (string)fieldValue; }
            set { this.storage["EnteredWhen"] = value; ChangedField("EnteredWhen"); }
        }
        public string Explanation
        {
            // Null and DBNull both read as an empty string; any other non-string value would throw
            // InvalidCastException at the cast.
            get { object fieldValue = this.storage["Explanation"]; return fieldValue == null || fieldValue == System.DBNull.Value ? "" : (string)fieldValue; }
            // Storing first and then calling ChangedField means even an identical value marks
            // Explanation as changed.
            set { this.storage["Explanation"] = value; ChangedField("Explanation"); }
        }
        public string ID
        {
            get { object fieldValue = this.storage["ID"]; return fieldValue == null || fieldValue == System.DBNull.Value ? "" : (string)fieldValue; }
            set { this.storage["ID"] = value; ChangedField("ID"); }
        }

        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }
    }
}
