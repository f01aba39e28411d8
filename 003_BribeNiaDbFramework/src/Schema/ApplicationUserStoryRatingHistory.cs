/*
 * Wraps one rating-history record in an XmlInfoSet held in base.storage. Typed properties read
 * from that storage, returning a default for null or DBNull, and every write goes through
 * ChangedField. The change status and the set of changed field names are kept in that same storage
 * under reserved keys. GetChanges uses them to build a second instance that holds only the fields
 * written since the record was loaded. ImportData either copies a data source into fresh storage
 * or adopts it directly, and records which schema fields the source supplied so IsPresent can
 * report them. Nested helpers supply field-name tokens, equality predicate text and a query
 * request that appends aggregated field references.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [ZenriNex.CeliumGenerated, System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationUserStoryRatingHistory")]
    public class ApplicationUserStoryRatingHistory : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IApplicationUserStoryRatingHistory
    {
        /// <summary>
        /// Reserved storage key under which ChangedField keeps its Hashtable of written field
        /// names. The same text is also spelled out literally in ChangedField, GetChanges and
        /// ImportData, and every spelling must match.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on the partial copies that GetChanges returns.
        /// </summary>
        public bool ChangesOnly;
        private ZenriNex.IQueryEngineHost host;
        /// <summary>
        /// Names of the fields for which the last imported source had non-null child data. Only
        /// ImportData fills this table and nothing clears it, so entries from earlier imports
        /// remain.
        /// </summary>
        private Hashtable initializedFields;

        /// <summary>
        /// Builds an empty record bound to the schema that the application host resolves, with
        /// fresh storage and no change status.
        /// </summary>
        public ApplicationUserStoryRatingHistory(ZenriNex.IApplicationRepository app)
        {
            this.initializedFields = new Hashtable();
            base.storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            // Schema can only be assigned after storage exists, because the property writes
            // through to base.storage.
            this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationUserStoryRatingHistory";
            base.App = app;
        }

        /// <summary>
        /// Creates an empty record for a schema and element type that are already resolved;
        /// GetChanges uses this so it needs no host lookup.
        /// </summary>
        public ApplicationUserStoryRatingHistory(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            this.initializedFields = new Hashtable();
            base.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Initializes only the field table; base.storage is left as the base class sets it.
        /// </summary>
        public ApplicationUserStoryRatingHistory()
        {
            this.initializedFields = new Hashtable();
        }

        /// <summary>
        /// Copies the source by default.
        /// </summary>
        public ApplicationUserStoryRatingHistory(ZenriNex.IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// Both casts of source require it to implement IProvidesSchema, and ImportData
        /// additionally requires a node.
        /// </summary>
        public ApplicationUserStoryRatingHistory(ZenriNex.IDataSource source, bool copy)
        {
            this.initializedFields = new Hashtable();
            base.storage = new ZenriNex.XmlInfoSet();
            // ImportData replaces base.storage, so Schema and SchemaElementName are taken from the
            // source only afterwards. If they were set earlier, they would land on the storage
            // that ImportData discards.
            this.ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns a new record holding only the values of fields written through the setters. For
        /// example, after setting Rating and Notes the change table holds those two names, and the
        /// result receives just the Rating and Notes entries. The status and the change table
        /// themselves are not copied. An unchanged record yields an empty instance.
        /// </summary>
        public ApplicationUserStoryRatingHistory GetChanges()
        {
            ApplicationUserStoryRatingHistory history = new ApplicationUserStoryRatingHistory(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            history.ChangesOnly = true;
            if (this.ChangeStatus == ZenriNex.ChangeStatus.None)
            {
                return history;
            }
            // A status can be assigned directly without any field write; in that case no change
            // table exists and the result stays empty.
            if (base.storage.Contains("___ChangedFields"))
            {
                Hashtable hashtable = (Hashtable)base.storage["___ChangedFields"];
                foreach (string str in hashtable.Keys)
                {
                    history.storage[str] = base.storage[str];
                }
                return history;
            }
            return history;
        }

        /// <summary>
        /// The status is kept in storage under its own reserved key, so it travels with the
        /// exported data and is replaced along with storage on import. A missing key reads as None.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                if (!base.storage.Contains("___ChangeStatus"))
                {
                    return ZenriNex.ChangeStatus.None;
                }
                return (ZenriNex.ChangeStatus)base.storage["___ChangeStatus"];
            }
            set
            {
                base.storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Relies on the implicit string conversion of BaseField; a null field throws
        /// NullReferenceException inside that conversion.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return this.IsPresent((string)field);
        }

        /// <summary>
        /// True only for fields that an imported source supplied; setting a property does not add
        /// an entry here. Because the getters return the same default for a missing value and for a
        /// stored default, this is the way to tell the two apart.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Resolves the type definition from the host on every call; nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationUserStoryRatingHistory");
        }

        /// <summary>
        /// Performs the same lookup as GetCType and then looks up the field by name.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationUserStoryRatingHistory").FindField(fieldName);
        }

        /// <summary>
        /// Only node sources are accepted; anything else throws InvalidCastException. With
        /// copyData, the values are imported into a new XmlInfoSet and the change-table key is
        /// passed to that import. Without it, the source object itself becomes storage, so later
        /// writes here modify the source, and a source that is not an XmlInfoSet fails the cast.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
        {
            if (!(data is ZenriNex.IDataSourceNode))
            {
                throw new InvalidCastException();
            }
            if (copyData)
            {
                ZenriNex.XmlInfoSet set = new ZenriNex.XmlInfoSet();
                set.Schema = this.Schema;
                set.SchemaElementName = this.SchemaElementName;
                set.ImportData(data as ZenriNex.IDataSourceNode, "___ChangedFields");
                base.storage = set;
            }
            else
            {
                base.storage = (ZenriNex.XmlInfoSet)data;
            }
            // Presence is judged against the source's own schema and element, not this instance's.
            // Each field with non-null child data is marked present.
            foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null)
                {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        /// <summary>
        /// Schema and element name live on the storage object, so replacing storage in ImportData
        /// also replaces them.
        /// </summary>
        public override ZenriNex.Schema Schema
        {
            get
            {
                return base.storage.Schema;
            }
            set
            {
                base.storage.Schema = value;
            }
        }

        public override string SchemaElementName
        {
            get
            {
                return base.storage.SchemaElementName;
            }
            set
            {
                base.storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Every setter calls this after storing its value. It marks the record Changed and adds
        /// the field name to the change table, creating the table when the key holds null or
        /// DBNull. Names are hashtable keys, so writing the same field twice records it only once.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if ((base.storage["___ChangedFields"] == DBNull.Value) || (base.storage["___ChangedFields"] == null))
            {
                base.storage["___ChangedFields"] = new Hashtable();
            }
            Hashtable hashtable = (Hashtable)base.storage["___ChangedFields"];
            hashtable[fieldName] = true;
        }

        /// <summary>
        /// Both explicit interface members pass straight through to the base implementation.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// Builds a new services object from the application's host on each call.
        /// </summary>
        public ApplicationUserStoryRatingHistoryTypeServices Services(ZenriNex.IApplicationRepository app)
        {
            return new ApplicationUserStoryRatingHistoryTypeServices(app.Host);
        }

        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            base.ImportData(data);
        }

        /// <summary>
        /// Every getter maps null or DBNull to a default: an empty string for text,
        /// Utility.NullDate for dates and 0.0 for Rating. A stored value of another type fails the
        /// cast.
        /// </summary>
        public string IPAddress
        {
            get
            {
                object obj2 = base.storage["IPAddress"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string)obj2;
            }
            // Each setter stores the value first and then calls ChangedField, so the change table
            // only names fields whose values are already in storage.
            set
            {
                base.storage["IPAddress"] = value;
                this.ChangedField("IPAddress");
            }
        }

        public DateTime DateEntered
        {
            get
            {
                object obj2 = base.storage["DateEntered"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (DateTime)obj2;
            }
            set
            {
                base.storage["DateEntered"] = value;
                this.ChangedField("DateEntered");
            }
        }

        /// <summary>
        /// A stored 0.0 and a missing rating read the same; IsPresent separates them only for data
        /// that came through ImportData.
        /// </summary>
        public double Rating
        {
            get
            {
                object obj2 = base.storage["Rating"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return 0.0;
                }
                return (double)obj2;
            }
            set
            {
                base.storage["Rating"] = value;
                this.ChangedField("Rating");
            }
        }

        public string Notes
        {
            get
            {
                object obj2 = base.storage["Notes"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string)obj2;
            }
            set
            {
                base.storage["Notes"] = value;
                this.ChangedField("Notes");
            }
        }

        public string _CreatedBy
        {
            get
            {
                object obj2 = base.storage["_CreatedBy"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string)obj2;
            }
            set
            {
                base.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }

        public DateTime _CreatedDate
        {
            get
            {
                object obj2 = base.storage["_CreatedDate"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (DateTime)obj2;
            }
            set
            {
                base.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }

        public string _ModifiedBy
        {
            get
            {
                object obj2 = base.storage["_ModifiedBy"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string)obj2;
            }
            set
            {
                base.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }

        public DateTime _ModifiedDate
        {
            get
            {
                object obj2 = base.storage["_ModifiedDate"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (DateTime)obj2;
            }
            set
            {
                base.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }

        public string ID
        {
            get
            {
                object obj2 = base.storage["ID"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string)obj2;
            }
            set
            {
                base.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }

        /// <summary>
        /// Each per-field subclass adds nothing beyond its type. This gives every field a distinct
        /// token type, while the name itself is held by BaseField.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class _CreatedByField : ApplicationUserStoryRatingHistory.BaseField
        {
            public _CreatedByField(string a)
                : base(a)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class _CreatedDateField : ApplicationUserStoryRatingHistory.BaseField
        {
            public _CreatedDateField(string a)
                : base(a)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class _ModifiedByField : ApplicationUserStoryRatingHistory.BaseField
        {
            public _ModifiedByField(string a)
                : base(a)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class _ModifiedDateField : ApplicationUserStoryRatingHistory.BaseField
        {
            public _ModifiedDateField(string a)
                : base(a)
            {
            }
        }

        /// <summary>
        /// Carries a field name. The implicit conversion to string lets a token be passed wherever
        /// a name is expected, as IsPresent does.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class BaseField
        {
            private string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            public static implicit operator string(ApplicationUserStoryRatingHistory.BaseField bf)
            {
                return bf.field;
            }
        }

        [ZenriNex.CeliumGenerated]
        public class DateEnteredField : ApplicationUserStoryRatingHistory.BaseField
        {
            public DateEnteredField(string a)
                : base(a)
            {
            }
        }

        /// <summary>
        /// Shared static tokens, one per property, whose names match the storage keys those
        /// properties use.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class Fields
        {
            public static ApplicationUserStoryRatingHistory.IPAddressField IPAddress = new ApplicationUserStoryRatingHistory.IPAddressField("IPAddress");
            public static ApplicationUserStoryRatingHistory.DateEnteredField DateEntered = new ApplicationUserStoryRatingHistory.DateEnteredField("DateEntered");
            public static ApplicationUserStoryRatingHistory.RatingField Rating = new ApplicationUserStoryRatingHistory.RatingField("Rating");
            public static ApplicationUserStoryRatingHistory.NotesField Notes = new ApplicationUserStoryRatingHistory.NotesField("Notes");
            public static ApplicationUserStoryRatingHistory._CreatedByField _CreatedBy = new ApplicationUserStoryRatingHistory._CreatedByField("_CreatedBy");
            public static ApplicationUserStoryRatingHistory._CreatedDateField _CreatedDate = new ApplicationUserStoryRatingHistory._CreatedDateField("_CreatedDate");
            public static ApplicationUserStoryRatingHistory._ModifiedByField _ModifiedBy = new ApplicationUserStoryRatingHistory._ModifiedByField("_ModifiedBy");
            public static ApplicationUserStoryRatingHistory._ModifiedDateField _ModifiedDate = new ApplicationUserStoryRatingHistory._ModifiedDateField("_ModifiedDate");
            public static ApplicationUserStoryRatingHistory.IDField ID = new ApplicationUserStoryRatingHistory.IDField("ID");
        }

        [ZenriNex.CeliumGenerated]
        public class IDField : ApplicationUserStoryRatingHistory.BaseField
        {
            public IDField(string a)
                : base(a)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class IPAddressField : ApplicationUserStoryRatingHistory.BaseField
        {
            public IPAddressField(string a)
                : base(a)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class NotesField : ApplicationUserStoryRatingHistory.BaseField
        {
            public NotesField(string a)
                : base(a)
            {
            }
        }

        /// <summary>
        /// Holds raw predicate text only; nothing here parses or validates it.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Each builder produces the field name, a space, an equals sign and the value wrapped in
        /// double quotes; for example, IPAddress("a") gives IPAddress ="a". A null string argument
        /// throws NullReferenceException at val.ToString().
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class Pred
        {
            public static ApplicationUserStoryRatingHistory.Predicate IPAddress(string val)
            {
                string str = "\"";
                ApplicationUserStoryRatingHistory.Predicate predicate = new ApplicationUserStoryRatingHistory.Predicate();
                predicate.Text = "IPAddress =" + str + val.ToString() + str;
                return predicate;
            }

            /// <summary>
            /// Date values are formatted by DateTime.ToString() with no explicit format.
            /// </summary>
            public static ApplicationUserStoryRatingHistory.Predicate DateEntered(DateTime val)
            {
                string str = "\"";
                ApplicationUserStoryRatingHistory.Predicate predicate = new ApplicationUserStoryRatingHistory.Predicate();
                predicate.Text = "DateEntered =" + str + val.ToString() + str;
                return predicate;
            }

            public static ApplicationUserStoryRatingHistory.Predicate _CreatedBy(string val)
            {
                string str = "\"";
                ApplicationUserStoryRatingHistory.Predicate predicate = new ApplicationUserStoryRatingHistory.Predicate();
                predicate.Text = "_CreatedBy =" + str + val.ToString() + str;
                return predicate;
            }

            public static ApplicationUserStoryRatingHistory.Predicate _CreatedDate(DateTime val)
            {
                string str = "\"";
                ApplicationUserStoryRatingHistory.Predicate predicate = new ApplicationUserStoryRatingHistory.Predicate();
                predicate.Text = "_CreatedDate =" + str + val.ToString() + str;
                return predicate;
            }

            public static ApplicationUserStoryRatingHistory.Predicate _ModifiedBy(string val)
            {
                string str = "\"";
                ApplicationUserStoryRatingHistory.Predicate predicate = new ApplicationUserStoryRatingHistory.Predicate();
                predicate.Text = "_ModifiedBy =" + str + val.ToString() + str;
                return predicate;
            }

            public static ApplicationUserStoryRatingHistory.Predicate _ModifiedDate(DateTime val)
            {
                string str = "\"";
                ApplicationUserStoryRatingHistory.Predicate predicate = new ApplicationUserStoryRatingHistory.Predicate();
                predicate.Text = "_ModifiedDate =" + str + val.ToString() + str;
                return predicate;
            }

            public static ApplicationUserStoryRatingHistory.Predicate ID(string val)
            {
                string str = "\"";
                ApplicationUserStoryRatingHistory.Predicate predicate = new ApplicationUserStoryRatingHistory.Predicate();
                predicate.Text = "ID =" + str + val.ToString() + str;
                return predicate;
            }

            /// <summary>
            /// Rating is the one value left unquoted, because its quote string is empty;
            /// Rating(4.5) gives Rating =4.5.
            /// </summary>
            public static ApplicationUserStoryRatingHistory.Predicate Rating(double val)
            {
                string str = "";
                ApplicationUserStoryRatingHistory.Predicate predicate = new ApplicationUserStoryRatingHistory.Predicate();
                predicate.Text = "Rating =" + str + val.ToString() + str;
                return predicate;
            }

            public static ApplicationUserStoryRatingHistory.Predicate Notes(string val)
            {
                string str = "\"";
                ApplicationUserStoryRatingHistory.Predicate predicate = new ApplicationUserStoryRatingHistory.Predicate();
                predicate.Text = "Notes =" + str + val.ToString() + str;
                return predicate;
            }
        }

        [ZenriNex.CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Copies the current Fields array, or starts empty when it is null, appends one
            /// reference carrying the aggregate type, and stores a new array. Fields therefore keep
            /// the order in which they were added, and each call copies the whole array.
            /// </summary>
            public void AddField(ApplicationUserStoryRatingHistory.BaseField field, ZenriNex.AggregateType aggType)
            {
                List<ZenriNex.FieldReference> list = (base.Fields == null) ? new List<ZenriNex.FieldReference>() : new List<ZenriNex.FieldReference>(base.Fields);
                ZenriNex.FieldReference item = new ZenriNex.FieldReference(field);
                item.AggregateType = aggType;
                list.Add(item);
                base.Fields = list.ToArray();
            }
        }

        [ZenriNex.CeliumGenerated]
        public class RatingField : ApplicationUserStoryRatingHistory.BaseField
        {
            public RatingField(string a)
                : base(a)
            {
            }
        }
    }
}
