/*
 * Wraps one BL__WorkflowMessagesAccept record held in an XmlInfoSet and exposes EnteredBy,
 * EnteredWhen, Notes and ID as string properties over that storage. Each of the four field setters
 * writes its value and then calls ChangedField, which sets the record's status to Change and adds
 * the field name to a hashtable kept inside the same storage. GetChanges later reads that
 * hashtable to build a record holding only the changed values. ImportData replaces the storage,
 * either by copying or by taking over the source object, and records which schema fields the
 * source carried so IsPresent can answer. Nested helper types supply field-name tokens, quoted
 * predicate text and query field lists.
 */
using ZenriNex;

namespace BribeNia.AlleRix.Schema
{
    [System.Xml.Serialization.XmlType(TypeName = "BL__WorkflowMessagesAccept", Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
    [CeliumGenerated]
    public class BL__WorkflowMessagesAccept : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBLWorkflowMessagesAccept
    {
        /// <summary>
        /// Key under which the set of changed field names is kept inside storage, next to the field
        /// values. ChangedField creates it, GetChanges reads it, and copy-mode ImportData passes it
        /// to XmlInfoSet.ImportData.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// Set to true by GetChanges on the record it returns, marking it as holding just the
        /// changed subset of fields.
        /// </summary>
        public bool ChangesOnly;
        IQueryEngineHost host;

        /// <summary>
        /// Names of schema fields found in the source during ImportData. The field setters never
        /// add to it, so IsPresent reflects imported data, not values assigned afterwards. Entries
        /// are added but never removed, so a second import keeps names from the first.
        /// </summary>
        System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        /// <summary>
        /// The host reached through app supplies the schema by its namespace id. This is the only
        /// constructor that sets host and App.
        /// </summary>
        public BL__WorkflowMessagesAccept(IApplicationRepository app)
        {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "BL__WorkflowMessagesAccept";
            this.App = app;
        }

        /// <summary>
        /// Builds an empty record for an already resolved schema and element, without a host or
        /// App. GetChanges uses it to create its result.
        /// </summary>
        public BL__WorkflowMessagesAccept(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        // Required by the XML serializer
        public BL__WorkflowMessagesAccept() { }

        /// <summary>
        /// Copies the source by default; see the two-argument form.
        /// </summary>
        public BL__WorkflowMessagesAccept(IDataSource source) : this(source, true) { }

        public BL__WorkflowMessagesAccept(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            // ImportData runs before Schema and SchemaElementName are assigned because it replaces
            // storage, and both properties live on storage; assigning them afterwards puts them on
            // the storage now in use. With copy false, that storage is the source object itself,
            // so these assignments write into it.
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Appends one field with its aggregate by copying Fields into a list and back, so each
            /// call allocates a new array. A null Fields counts as empty, and a field added twice
            /// appears twice.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                System.Collections.Generic.List<FieldReference> l;
                if (this.Fields == null)
                    l = new System.Collections.Generic.List<FieldReference>();
                else
                    l = new System.Collections.Generic.List<FieldReference>(this.Fields);

                // BaseField's implicit conversion supplies the field name string.
                FieldReference f = new FieldReference((string)field);
                f.AggregateType = aggType;
                l.Add(f);
                this.Fields = l.ToArray();
            }
        }

        /// <summary>
        /// Returns a new record of the same element, flagged ChangesOnly, that holds only the
        /// values named in this record's changed-field set. For example, after setting Notes and
        /// then ID, the result holds Notes and ID and nothing else. If the status is None or no set
        /// exists, the result is empty.
        /// </summary>
        public BL__WorkflowMessagesAccept GetChanges()
        {
            BL__WorkflowMessagesAccept ret = new BL__WorkflowMessagesAccept(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            ret.ChangesOnly = true;

            // A None status returns early even if a changed-field set exists, so resetting
            // ChangeStatus to None hides earlier changes from GetChanges.
            if (this.ChangeStatus == ZenriNex.ChangeStatus.None)
                return ret;

            if (this.storage.Contains(ChangedFieldsID))
            {
                System.Collections.Hashtable ht = (System.Collections.Hashtable)storage[ChangedFieldsID];

                // Each key is a field name recorded by ChangedField, and its current value is read
                // from this record's storage.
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
        /// Kept in storage under its own reserved key, so every wrapper that shares that storage
        /// sees the same status. A missing key reads as None.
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
        /// Uses BaseField's implicit conversion to get the field name.
        /// </summary>
        public bool IsPresent(BaseField field) { return IsPresent((string)field); }

        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Resolves the element type through the host on every call; nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__WorkflowMessagesAccept");
        }

        /// <summary>
        /// Uses the same lookup as GetCType and then returns the named field's definition.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__WorkflowMessagesAccept").FindField(fieldName);
        }

        /// <summary>
        /// Replaces storage with the imported data and then records which fields the source
        /// actually carries. Any source that is not an IDataSourceNode throws InvalidCastException
        /// before storage changes.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (!(data is IDataSourceNode))
                throw new System.InvalidCastException();


            // With copyData false, the source object itself becomes storage, so changes made
            // through this wrapper land in it. The cast throws InvalidCastException if the node is
            // not an XmlInfoSet.
            if (copyData)
            {
                // A fresh XmlInfoSet takes this object's current schema and element name and
                // receives the node's data. Only then does it replace storage, so this object no
                // longer holds the source object itself.
                XmlInfoSet temp = new XmlInfoSet();
                temp.Schema = this.Schema;
                temp.SchemaElementName = this.SchemaElementName;

                temp.ImportData(data as IDataSourceNode, ChangedFieldsID);
                this.storage = temp;
            }
            else
                this.storage = (XmlInfoSet)data;

            // Field definitions come from the source's schema and element name, not from this
            // object's. A field counts as present when the source returns non-null child data for
            // it.
            foreach (ZenriNex.Schema.ElementField f in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(f.Name) != null)
                    this.initializedFields[f.Name] = true;
            }
        }

        /// <summary>
        /// Carries one field name. The implicit string conversion lets instances be passed wherever
        /// a name is expected, such as IsPresent and QueryRequest.AddField. A null instance throws
        /// NullReferenceException on conversion.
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
        public class NotesField : BaseField
        {
            public NotesField(string a) : base(a) { }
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
        /// Each method builds the text as the field name, a space, an equals sign, then the value
        /// in double quotes; for example, ID("42") gives ID ="42". A null value throws
        /// NullReferenceException at ToString.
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
            public static Predicate Notes(string val)
            {
                string quote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "Notes =" + quote + val.ToString() + quote;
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
        /// Shared tokens whose names match the storage keys used by the properties below.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            public static EnteredByField EnteredBy = new EnteredByField("EnteredBy");
            public static EnteredWhenField EnteredWhen = new EnteredWhenField("EnteredWhen");
            public static NotesField Notes = new NotesField("Notes");
            public static IDField ID = new IDField("ID");
        }

        /// <summary>
        /// Both properties live on storage, so when ImportData replaces storage it also replaces
        /// the schema and element name this record reports.
        /// </summary>
        public override ZenriNex.Schema Schema { get { return storage.Schema; } set { storage.Schema = value; } }
        public override string SchemaElementName { get { return this.storage.SchemaElementName; } set { storage.SchemaElementName = value; } }

        /// <summary>
        /// Marks the whole record as Change, overwriting any earlier status such as Add, and adds
        /// the field name to the changed-field hashtable. The hashtable is created on first use,
        /// and a missing entry and a DBNull entry both count as absent. Setting the same field
        /// twice leaves a single entry.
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
            // A missing or DBNull value reads as an empty string, so the getter cannot tell an
            // unset field from an empty one; IsPresent reports which fields were imported.
            get { object fieldValue = this.storage["EnteredBy"]; return fieldValue == null || fieldValue == System.DBNull.Value ? "" : (string)fieldValue; }
            // The value is written before ChangedField runs, and writing an unchanged value still
            // marks the field as changed.
            set { this.storage["EnteredBy"] = value; ChangedField("EnteredBy"); }
        }
        public string EnteredWhen
        {
            get { object fieldValue = this.storage["EnteredWhen"]; return fieldValue == null || fieldValue == System.DBNull.Value ? "" : (string)fieldValue; }
            set { this.storage["EnteredWhen"] = value; ChangedField("EnteredWhen"); }
        }
        public string Notes
        {
            get { object fieldValue = this.storage["Notes"]; return fieldValue == null || fieldValue == System.DBNull.Value ? "" : (string)fieldValue; }
            set { this.storage["Notes"] = value; ChangedField("Notes"); }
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
