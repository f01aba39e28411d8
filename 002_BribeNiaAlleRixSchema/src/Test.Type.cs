/*
 * Wraps one record of a schema-described element in a typed object. Each property reads and writes
 * a named slot in an XmlInfoSet held in storage. Each setter then calls ChangedField, which marks
 * the record Modified and adds the field name to a Hashtable kept in that same storage under
 * "___ChangedFields". GetChanges later copies only those named slots into a fresh instance, so a
 * caller can pass on just the edited values. ImportData either copies another data source or
 * adopts it as storage, and records which schema fields held data; IsPresent reports that record.
 * Nested classes provide field-name tokens, equality predicate text and query field lists, all
 * keyed by the same names the properties use as storage keys.
 */
namespace BribeNia.AlleRix.Schema
{
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using ZenriNex;
    using System;
    using System.Collections;
    using System.Xml.Serialization;

    /// <summary>
    /// Schema and SchemaElementName have no backing fields of their own and pass straight through
    /// to storage, so storage must exist before either is assigned. Each constructor that sets them
    /// creates or imports storage first.
    /// </summary>
    [CeliumGenerated, XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_Test")]
    public class _Test : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.I_Test
    {
        /// <summary>
        /// Set to true on the instances GetChanges returns, which hold only the changed slots.
        /// </summary>
        public bool ChangesOnly = false;
        /// <summary>
        /// Key of the storage slot that holds the changed-field Hashtable. The methods below write
        /// the same text out as literals, so renaming the key means changing those literals as
        /// well.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Only the constructor that takes an application repository assigns this. The other
        /// constructors leave it null.
        /// </summary>
        private IQueryEngineHost host = null;
        /// <summary>
        /// Keyed by field name, with the value true. ImportData fills it and IsPresent reads it.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Builds an empty record bound to the schema that the application's host finds by this
        /// type's namespace key, with element name "_Test". Storage is created first because the
        /// Schema and SchemaElementName setters write into it.
        /// </summary>
        public _Test(IApplicationRepository app)
        {
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "_Test";
            this.App = app;
        }

        /// <summary>
        /// Builds an empty record for any given schema and complex type, taking the element name
        /// from the type. GetChanges uses it to make a blank record of the same shape. host and App
        /// are not set here.
        /// </summary>
        public _Test(Schema schema, Schema.ComplexType ctype)
        {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Assigns nothing in this class, so storage and schema stay as BaseNode leaves them until
        /// something sets them.
        /// </summary>
        public _Test()
        {
        }

        /// <summary>
        /// Delegates with copy set to true, so the new record works on its own copy of the source
        /// data.
        /// </summary>
        public _Test(IDataSource source) : this(source, true)
        {
        }

        /// <summary>
        /// ImportData runs while storage is still the fresh, empty set. The source's schema and
        /// element name are then written into whichever storage ImportData left in place. The
        /// source must implement IProvidesSchema, otherwise these casts throw.
        /// </summary>
        public _Test(IDataSource source, bool copy)
        {
            this.storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema) source).Schema;
            this.SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
        }

        public _Test GetChanges()
        {
            // Starts from a blank record of the same schema element, then fills in only the slots
            // named in the change table. Example: after Name and Verdict have been set, the table
            // holds those two keys and the result carries just those two values.
            _Test iNodes = new _Test(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            iNodes.ChangesOnly = true;
            // An unmodified record, or one with no change table, yields the blank record with
            // nothing copied.
            if (this.ChangeStatus == ZenriNex.ChangeStatus.None)
            {
                return iNodes;
            }
            if (!this.storage.Contains("___ChangedFields"))
            {
                return iNodes;
            }
            Hashtable item = (Hashtable) this.storage["___ChangedFields"];
            // Each value is copied by reference from this storage. The change table and the change
            // status themselves are not copied into the result.
            foreach (string str in item.Keys)
            {
                iNodes.storage[str] = this.storage[str];
            }
            return iNodes;
        }

        /// <summary>
        /// The status is kept inside storage under "___ChangeStatus", so it moves along with the
        /// storage when another instance adopts it. An absent slot reads as None.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                if (!this.storage.Contains("___ChangeStatus"))
                {
                    return ZenriNex.ChangeStatus.None;
                }
                return (ZenriNex.ChangeStatus) this.storage["___ChangeStatus"];
            }
            set
            {
                this.storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Explicit interface member that routes to BaseNode's ExportData. The nested-object
        /// setters call it through ISupportsSaxda to get the value they store in the parent's slot.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// BaseField converts implicitly to its field name, so this checks the same set as the
        /// string overload.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return this.IsPresent((string) field);
        }

        /// <summary>
        /// True only for fields that held non-null child data when ImportData ran. Setting a
        /// property afterwards does not add the field to the set.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks up this type's complex type on the host by the same namespace key and element name
        /// that the repository constructor uses.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("_Test");
        }

        /// <summary>
        /// Returns the definition of one named field of that complex type. What an unknown name
        /// gives back depends on FindField.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("_Test").FindField(fieldName);
        }

        /// <summary>
        /// Throws InvalidCastException for any source that is not an IDataSourceNode. With
        /// copyData, it builds a new XmlInfoSet carrying this record's current schema and element
        /// name, imports the source into it with the change-table key passed along, and swaps it in
        /// as storage. Without copyData, the source itself becomes storage, which requires it to be
        /// an XmlInfoSet, otherwise the cast throws.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            XmlInfoSet set;
            if (!(data is IDataSourceNode))
            {
                throw new InvalidCastException();
            }
            if (copyData)
            {
                set = new XmlInfoSet();
                set.Schema = this.Schema;
                set.SchemaElementName = this.SchemaElementName;
                set.ImportData(data as IDataSourceNode, "___ChangedFields");
                this.storage = set;
            }
            else
            {
                this.storage = (XmlInfoSet) data;
            }
            // Presence is checked against the source's own schema element, not this record's. Each
            // field whose child data is non-null is marked. The set is not cleared here, so marks
            // from earlier imports remain.
            foreach (Schema.ElementField field in ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null)
                {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        /// <summary>
        /// Lives on the XmlInfoSet, so replacing storage also changes the schema seen here.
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
        /// Also stored on the XmlInfoSet, so it changes along with storage in the same way as
        /// Schema.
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
        /// Every property setter ends here. It sets the status to Modified, overwriting any other
        /// status, creates the change table when its slot is null or DBNull, and records the name.
        /// Setting the same field twice still leaves one entry.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
            if (((this.storage["___ChangedFields"] == DBNull.Value) || (this.storage["___ChangedFields"] == null)))
            {
                this.storage["___ChangedFields"] = new Hashtable();
            }
            Hashtable item = (Hashtable) this.storage["___ChangedFields"];
            item[fieldName] = true;
        }

        /// <summary>
        /// Returns a new services object bound to the given application's host on each call. None
        /// of this record's state is used.
        /// </summary>
        public _TestTypeServices Services(IApplicationRepository app)
        {
            return new _TestTypeServices(app.Host);
        }

        /// <summary>
        /// Scalar properties share one pattern. A null or DBNull slot returns a fixed default, here
        /// the empty string. Otherwise the stored value is cast to the property type, and the cast
        /// throws if the slot holds some other type.
        /// </summary>
        public string Name
        {
            get
            {
                object obj2 = this.storage
                    ["Name"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                this.storage["Name"] = value;
                this.ChangedField("Name");
            }
        }

        /// <summary>
        /// Nested-object properties build a new wrapper on each get, passing the copy flag as
        /// false. The setter stores the value's exported data, and a null value is stored as null,
        /// which then reads back as null.
        /// </summary>
        public _TestTest2 Test2
        {
            get
            {
                object obj2 = this.storage
                    ["Test2"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return null;
                }
                return new _TestTest2(obj2 as IDataSource, false);
            }
            set
            {
                this.storage
                    ["Test2"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
                this.ChangedField("Test2");
            }
        }

        /// <summary>
        /// Uses the same wrapping as Test2, for the tags sequence.
        /// </summary>
        public _TestTagsSequence Tags
        {
            get
            {
                object obj2 = this.storage
                    ["Tags"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return null;
                }
                return new _TestTagsSequence(obj2 as IDataSource, false);
            }
            set
            {
                this.storage
                    ["Tags"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
                this.ChangedField("Tags");
            }
        }

        /// <summary>
        /// Uses the same wrapping as Test2, with the review-history sequence type.
        /// </summary>
        public Sylanix_ReviewHistorySequence Dbf_ReviewHistory
        {
            get
            {
                object obj2 = this.storage
                    ["Dbf_ReviewHistory"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return null;
                }
                return new Sylanix_ReviewHistorySequence(obj2 as IDataSource, false);
            }
            set
            {
                this.storage
                    ["Dbf_ReviewHistory"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
                this.ChangedField("Dbf_ReviewHistory");
            }
        }

        /// <summary>
        /// Enum properties are stored as the member's name text and parsed back with Enum.Parse. An
        /// absent slot yields Pending, and text that names no member makes Enum.Parse throw.
        /// Example: setting Pending stores "Pending" and reads back as Pending.
        /// </summary>
        public Dbf_ReviewState Verdict
        {
            get
            {
                object obj2 = this.storage
                    ["Verdict"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Dbf_ReviewState.Pending;
                }
                return (Dbf_ReviewState) Enum.Parse(typeof(Dbf_ReviewState), obj2.ToString());
            }
            set
            {
                this.storage
                    ["Verdict"] = value.ToString();
                this.ChangedField("Verdict");
            }
        }

        /// <summary>
        /// An absent date reads as Utility.NullDate, so test for an unset date by comparing against
        /// that value.
        /// </summary>
        public DateTime DateOfVerdict
        {
            get
            {
                object obj2 = this.storage
                    ["DateOfVerdict"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Utility.NullDate;
                }
                return (DateTime) obj2;
            }
            set
            {
                this.storage["DateOfVerdict"] = value;
                this.ChangedField("DateOfVerdict");
            }
        }

        /// <summary>
        /// An absent slot reads as Daily, so reading this property cannot tell an unset frequency
        /// from an explicit Daily.
        /// </summary>
        public Dbf_Frequency _Rem_Test2Frequency
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2Frequency"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Dbf_Frequency.Daily;
                }
                return (Dbf_Frequency) Enum.Parse(typeof(Dbf_Frequency), obj2.ToString());
            }
            set
            {
                this.storage
                    ["_Rem_Test2Frequency"] = value.ToString();
                this.ChangedField("_Rem_Test2Frequency");
            }
        }

        /// <summary>
        /// An absent flag reads as false, which cannot be told apart from an explicit false.
        /// </summary>
        public bool _Rem_Test2RemindersActive
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2RemindersActive"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return false;
                }
                return (bool) obj2;
            }
            set
            {
                this.storage
                    ["_Rem_Test2RemindersActive"] = value;
                this.ChangedField("_Rem_Test2RemindersActive");
            }
        }

        /// <summary>
        /// An absent slot reads as Utility.NullDate, the same default DateOfVerdict uses.
        /// </summary>
        public DateTime _Rem_Test2NextCheckDate
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2NextCheckDate"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Utility.NullDate;
                }
                return (DateTime) obj2;
            }
            set
            {
                this.storage["_Rem_Test2NextCheckDate"] = value;
                this.ChangedField("_Rem_Test2NextCheckDate");
            }
        }

        /// <summary>
        /// An absent group reads as the empty string.
        /// </summary>
        public string _Rem_Test2UserGroup
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2UserGroup"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                this.storage
                    ["_Rem_Test2UserGroup"] = value;
                this.ChangedField("_Rem_Test2UserGroup");
            }
        }

        /// <summary>
        /// An absent value reads as the empty string.
        /// </summary>
        public string _Rem_Test2Escalation
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2Escalation"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                this.storage
                    ["_Rem_Test2Escalation"] = value;
                this.ChangedField("_Rem_Test2Escalation");
            }
        }

        /// <summary>
        /// The value is stored boxed and unboxed directly, so the slot must hold a double. Any
        /// other numeric type, such as a boxed int, makes the cast throw. An absent slot reads as
        /// 0.0.
        /// </summary>
        public double _Rem_Test2EscalationPeriod
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2EscalationPeriod"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return 0.0;
                }
                return (double) obj2;
            }
            set
            {
                this.storage["_Rem_Test2EscalationPeriod"] = value;
                this.ChangedField("_Rem_Test2EscalationPeriod");
            }
        }

        /// <summary>
        /// An absent schedule reads as the empty string.
        /// </summary>
        public string _Rem_Test2HolidaySchedule
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2HolidaySchedule"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                this.storage
                    ["_Rem_Test2HolidaySchedule"] = value;
                this.ChangedField("_Rem_Test2HolidaySchedule");
            }
        }

        /// <summary>
        /// Stored as plain text with no parsing, and an absent slot reads as the empty string.
        /// </summary>
        public string _Rem_Test2TimeOfDay
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2TimeOfDay"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                this.storage
                    ["_Rem_Test2TimeOfDay"] = value;
                this.ChangedField("_Rem_Test2TimeOfDay");
            }
        }

        /// <summary>
        /// Unboxed as a double in the same way as the escalation period, with 0.0 when absent.
        /// </summary>
        public double _Rem_Test2GracePeriod
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2GracePeriod"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return 0.0;
                }
                return (double) obj2;
            }
            set
            {
                this.storage["_Rem_Test2GracePeriod"] = value;
                this.ChangedField("_Rem_Test2GracePeriod");
            }
        }

        /// <summary>
        /// An absent slot reads as ThirtyMinutes. The value is stored as name text, as with the
        /// other enums.
        /// </summary>
        public Dbf_PesterType _Rem_Test2PesterType
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2PesterType"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Dbf_PesterType.ThirtyMinutes;
                }
                return (Dbf_PesterType) Enum.Parse(typeof(Dbf_PesterType), obj2.ToString());
            }
            set
            {
                this.storage["_Rem_Test2PesterType"] = value.ToString();
                this.ChangedField("_Rem_Test2PesterType");
            }
        }

        /// <summary>
        /// An absent message reads as the empty string.
        /// </summary>
        public string _Rem_Test2Message
        {
            get
            {
                object obj2 = this.storage
                    ["_Rem_Test2Message"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                this.storage
                    ["_Rem_Test2Message"] = value;
                this.ChangedField("_Rem_Test2Message");
            }
        }

        /// <summary>
        /// Audit properties follow the same setter path, so assigning one also marks the record
        /// Modified and puts the field in the change table.
        /// </summary>
        public DateTime _ModifiedDate
        {
            get
            {
                object obj2 = this.storage
                    ["_ModifiedDate"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Utility.NullDate;
                }
                return (DateTime) obj2;
            }
            set
            {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }

        /// <summary>
        /// An absent slot reads as the empty string.
        /// </summary>
        public string _ModifiedBy
        {
            get
            {
                object obj2 = this.storage
                    ["_ModifiedBy"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                this.storage
                    ["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }

        /// <summary>
        /// An absent slot reads as Utility.NullDate.
        /// </summary>
        public DateTime _CreatedDate
        {
            get
            {
                object obj2 = this.storage
                    ["_CreatedDate"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return Utility.NullDate;
                }
                return (DateTime) obj2;
            }
            set
            {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }

        /// <summary>
        /// An absent slot reads as the empty string.
        /// </summary>
        public string _CreatedBy
        {
            get
            {
                object obj2 = this.storage
                    ["_CreatedBy"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                this.storage
                    ["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }

        /// <summary>
        /// Uses the same wrapping as Test2, with the report-subscriptions sequence type.
        /// </summary>
        public _TestReportSubscriptionsSequence ReportSubscriptions
        {
            get
            {
                object obj2 = this.storage
                    ["ReportSubscriptions"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return null;
                }
                return new _TestReportSubscriptionsSequence(obj2 as IDataSource, false);
            }
            set
            {
                this.storage
                    ["ReportSubscriptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
                this.ChangedField("ReportSubscriptions");
            }
        }

        /// <summary>
        /// An absent ID reads as the empty string. Its setter also records the field in the change
        /// table, so GetChanges carries a changed ID.
        /// </summary>
        public string ID
        {
            get
            {
                object obj2 = this.storage
                    ["ID"];
                if ((obj2 == null) || (obj2 == DBNull.Value))
                {
                    return "";
                }
                return (string) obj2;
            }
            set
            {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }

        /// <summary>
        /// Explicit interface member that calls BaseNode's one-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource a)
        {
            base.ImportData(a);
        }

        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// The current Fields array is copied into an ArrayList, the new reference with its
            /// aggregate type is appended, and the list is turned back into a new FieldReference
            /// array. Example: with two fields already set, Fields becomes a new three-element
            /// array, and a null Fields gives one element. Adding the same field twice yields two
            /// entries.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                ArrayList list;
                list = (this.Fields == null) ? new ArrayList() : new ArrayList(this.Fields);
                FieldReference o = new FieldReference((string) field);
                o.AggregateType = aggType;
                list.Add(o);
                this.Fields = (FieldReference[]) list.ToArray(typeof(FieldReference));
            }
        }

        /// <summary>
        /// A typed token for one field name. The implicit conversion to string lets a token be
        /// passed wherever a field-name string is expected, as IsPresent and AddField do.
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {
            private string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            /// <summary>
            /// Converting a null BaseField throws NullReferenceException, because its field is
            /// read.
            /// </summary>
            public static implicit operator string(_Test.BaseField bf)
            {
                return bf.field;
            }
        }

        /// <summary>
        /// Each subclass only fixes the static type of one entry in Fields, and all of them share
        /// BaseField's behaviour.
        /// </summary>
        [CeliumGenerated]
        public class NameField : _Test.BaseField
        {
            public NameField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class Test2Field : _Test.BaseField
        {
            public Test2Field(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class TagsField : _Test.BaseField
        {
            public TagsField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class Dbf_ReviewHistoryField : _Test.BaseField
        {
            public Dbf_ReviewHistoryField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class VerdictField : _Test.BaseField
        {
            public VerdictField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class DateOfVerdictField : _Test.BaseField
        {
            public DateOfVerdictField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2FrequencyField : _Test.BaseField
        {
            public _Rem_Test2FrequencyField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2RemindersActiveField : _Test.BaseField
        {
            public _Rem_Test2RemindersActiveField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2NextCheckDateField : _Test.BaseField
        {
            public _Rem_Test2NextCheckDateField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2UserGroupField : _Test.BaseField
        {
            public _Rem_Test2UserGroupField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2EscalationField : _Test.BaseField
        {
            public _Rem_Test2EscalationField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2EscalationPeriodField : _Test.BaseField
        {
            public _Rem_Test2EscalationPeriodField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2HolidayScheduleField : _Test.BaseField
        {
            public _Rem_Test2HolidayScheduleField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2TimeOfDayField : _Test.BaseField
        {
            public _Rem_Test2TimeOfDayField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2GracePeriodField : _Test.BaseField
        {
            public _Rem_Test2GracePeriodField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2PesterTypeField : _Test.BaseField
        {
            public _Rem_Test2PesterTypeField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _Rem_Test2MessageField : _Test.BaseField
        {
            public _Rem_Test2MessageField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _ModifiedDateField : _Test.BaseField
        {
            public _ModifiedDateField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _ModifiedByField : _Test.BaseField
        {
            public _ModifiedByField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _CreatedDateField : _Test.BaseField
        {
            public _CreatedDateField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class _CreatedByField : _Test.BaseField
        {
            public _CreatedByField(string a) : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class ReportSubscriptionsField : _Test.BaseField
        {
            public ReportSubscriptionsField(string a) : base(a)
            {
            }
        }

        /// <summary>
        /// Like the other subclasses, this one adds no members of its own.
        /// </summary>
        [CeliumGenerated]
        public class IDField : _Test.BaseField
        {
            public IDField(string a) : base(a)
            {
            }
        }

        /// <summary>
        /// Holds the text of one equality condition as built by Pred.
        /// </summary>
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Each method returns the field name, a space, an equals sign and the value's ToString
        /// text. String, enum-name and date values are wrapped in double quotes, while bool and
        /// double values are not. The value text is inserted exactly as it stands.
        /// </summary>
        [CeliumGenerated]
        public class Pred
        {
            /// <summary>
            /// Example: Name("abc") gives Name ="abc". A null argument throws
            /// NullReferenceException at val.ToString().
            /// </summary>
            public static _Test.Predicate Name(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "Name =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate Verdict(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "Verdict =" + str + val.ToString() + str;
                return predicate;
            }

            /// <summary>
            /// DateTime.ToString follows the current culture, so the quoted date text depends on
            /// the culture's date format.
            /// </summary>
            public static _Test.Predicate DateOfVerdict(DateTime val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "DateOfVerdict =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _Rem_Test2Frequency(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2Frequency =" + str + val.ToString() + str;
                return predicate;
            }

            /// <summary>
            /// Unquoted, because the quote string here is empty. Example: true gives
            /// _Rem_Test2RemindersActive =True.
            /// </summary>
            public static _Test.Predicate _Rem_Test2RemindersActive(bool val)
            {
                _Test.Predicate predicate;
                string str = "";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2RemindersActive =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _Rem_Test2NextCheckDate(DateTime val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2NextCheckDate =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _Rem_Test2UserGroup(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2UserGroup =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _Rem_Test2Escalation(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2Escalation =" + str + val.ToString() + str;
                return predicate;
            }

            /// <summary>
            /// Unquoted. double.ToString follows the current culture, so 2.5 may come out as 2,5
            /// where a decimal comma is used.
            /// </summary>
            public static _Test.Predicate _Rem_Test2EscalationPeriod(double val)
            {
                _Test.Predicate predicate;
                string str = "";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2EscalationPeriod =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _Rem_Test2HolidaySchedule(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2HolidaySchedule =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _Rem_Test2TimeOfDay(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2TimeOfDay =" + str + val.ToString() + str;
                return predicate;
            }

            /// <summary>
            /// Unquoted, and culture-dependent in the same way as the escalation period.
            /// </summary>
            public static _Test.Predicate _Rem_Test2GracePeriod(double val)
            {
                _Test.Predicate predicate;
                string str = "";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2GracePeriod =" + str + val.ToString() + str;
                return predicate;
            }

            /// <summary>
            /// Takes the enum member's name as text and quotes it, matching the way the property
            /// stores it.
            /// </summary>
            public static _Test.Predicate _Rem_Test2PesterType(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2PesterType =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _Rem_Test2Message(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_Rem_Test2Message =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _ModifiedDate(DateTime val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_ModifiedDate =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _ModifiedBy(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_ModifiedBy =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _CreatedDate(DateTime val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_CreatedDate =" + str + val.ToString() + str;
                return predicate;
            }

            public static _Test.Predicate _CreatedBy(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "_CreatedBy =" + str + val.ToString() + str;
                return predicate;
            }

            /// <summary>
            /// Quoted string comparison, for example ID("x1") gives ID ="x1".
            /// </summary>
            public static _Test.Predicate ID(string val)
            {
                _Test.Predicate predicate;
                string str = "\"";
                predicate = new _Test.Predicate();
                predicate.Text = "ID =" + str + val.ToString() + str;
                return predicate;
            }
        }

        /// <summary>
        /// Static token instances, one per property, whose names match the storage keys the
        /// properties use. They are shared by every caller.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            public static _Test.NameField Name = new _Test.NameField("Name");
            public static _Test.Test2Field Test2 = new _Test.Test2Field("Test2");
            public static _Test.TagsField Tags = new _Test.TagsField("Tags");
            public static _Test.Dbf_ReviewHistoryField Dbf_ReviewHistory = new _Test.Dbf_ReviewHistoryField("Dbf_ReviewHistory");
            public static _Test.VerdictField Verdict = new _Test.VerdictField("Verdict");
            public static _Test.DateOfVerdictField DateOfVerdict = new _Test.DateOfVerdictField("DateOfVerdict");
            public static _Test._Rem_Test2FrequencyField _Rem_Test2Frequency = new _Test._Rem_Test2FrequencyField("_Rem_Test2Frequency");
            public static _Test._Rem_Test2RemindersActiveField _Rem_Test2RemindersActive = new _Test._Rem_Test2RemindersActiveField("_Rem_Test2RemindersActive");
            public static _Test._Rem_Test2NextCheckDateField _Rem_Test2NextCheckDate = new _Test._Rem_Test2NextCheckDateField("_Rem_Test2NextCheckDate");
            public static _Test._Rem_Test2UserGroupField _Rem_Test2UserGroup = new _Test._Rem_Test2UserGroupField("_Rem_Test2UserGroup");
            public static _Test._Rem_Test2EscalationField _Rem_Test2Escalation = new _Test._Rem_Test2EscalationField("_Rem_Test2Escalation");
            public static _Test._Rem_Test2EscalationPeriodField _Rem_Test2EscalationPeriod = new _Test._Rem_Test2EscalationPeriodField("_Rem_Test2EscalationPeriod");
            public static _Test._Rem_Test2HolidayScheduleField _Rem_Test2HolidaySchedule = new _Test._Rem_Test2HolidayScheduleField("_Rem_Test2HolidaySchedule");
            public static _Test._Rem_Test2TimeOfDayField _Rem_Test2TimeOfDay = new _Test._Rem_Test2TimeOfDayField("_Rem_Test2TimeOfDay");
            public static _Test._Rem_Test2GracePeriodField _Rem_Test2GracePeriod = new _Test._Rem_Test2GracePeriodField("_Rem_Test2GracePeriod");
            public static _Test._Rem_Test2PesterTypeField _Rem_Test2PesterType = new _Test._Rem_Test2PesterTypeField("_Rem_Test2PesterType");
            public static _Test._Rem_Test2MessageField _Rem_Test2Message = new _Test._Rem_Test2MessageField("_Rem_Test2Message");
            public static _Test._ModifiedDateField _ModifiedDate = new _Test._ModifiedDateField("_ModifiedDate");
            public static _Test._ModifiedByField _ModifiedBy = new _Test._ModifiedByField("_ModifiedBy");
            public static _Test._CreatedDateField _CreatedDate = new _Test._CreatedDateField("_CreatedDate");
            public static _Test._CreatedByField _CreatedBy = new _Test._CreatedByField("_CreatedBy");
            public static _Test.ReportSubscriptionsField ReportSubscriptions = new _Test.ReportSubscriptionsField("ReportSubscriptions");
            public static _Test.IDField ID = new _Test.IDField("ID");
        }
    }
}
