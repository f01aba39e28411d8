/*
 * Wraps schema-described XML data for two record kinds as typed objects, with a list wrapper for
 * the second kind and small service holders for the second and a third kind. Each record object
 * keeps its values in an XmlInfoSet named storage. Getters turn a missing, null or DBNull value
 * into a default. Every setter records the field name in a hidden Hashtable and marks the record
 * Modified, so GetChanges can copy out only the touched fields. The list wrapper holds exported
 * node data in an XmlSequence; its indexer and Find hand out record objects that share a node, and
 * Add, Insert and Remove stamp a change status on the item first. Nested field-name classes,
 * Fields, Pred and QueryRequest supply typed names for presence checks, sorting, searching,
 * predicate text and query field lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BribeNia.DbFramework.Schema
{
    /// <summary>
    /// Typed record with fields Static, User, Role, Date, Notes and ID, stored by name in an
    /// XmlInfoSet that also carries hidden bookkeeping slots for change status and changed field
    /// names.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsRemindMeLater")]
    public class BL__ApplicationsRemindMeLater : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBL__ApplicationsRemindMeLater
    {
        /// <summary>
        /// Storage key of the slot holding a Hashtable whose keys are the names of fields set
        /// through ChangedField; ChangedField creates the table lazily and GetChanges reads its
        /// keys.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on the records that GetChanges builds, to mark them as holding only changed
        /// fields.
        /// </summary>
        public bool ChangesOnly;
        /// <summary>
        /// Assigned only by the repository constructor; every other constructor leaves it null.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        /// <summary>
        /// Names of schema fields that held data when ImportData ran. Only ImportData adds to it,
        /// so assigning a property later does not make IsPresent return true for that field.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Storage is created before Schema and SchemaElementName are assigned, because both
        /// properties forward their values into storage.
        /// </summary>
        public BL__ApplicationsRemindMeLater(ZenriNex.IApplicationRepository app)
        {
            storage = new ZenriNex.XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "BL__ApplicationsRemindMeLater";
            App = app;
        }

        /// <summary>
        /// Builds an empty record for a given element type without a repository, leaving host and
        /// App unset; GetChanges uses it to make its result.
        /// </summary>
        public BL__ApplicationsRemindMeLater(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Assigns nothing; storage is only what the base class provides until ImportData runs.
        /// </summary>
        public BL__ApplicationsRemindMeLater()
        {
        }

        /// <summary>
        /// Copies the source data by default.
        /// </summary>
        public BL__ApplicationsRemindMeLater(ZenriNex.IDataSource source) : this(source, true)
        {
        }

        /// <summary>
        /// Fresh storage exists so that ImportData can read this.Schema in copy mode. Schema and
        /// SchemaElementName are assigned after the import, so they land on whatever storage
        /// ImportData installed and take the source's values.
        /// </summary>
        public BL__ApplicationsRemindMeLater(ZenriNex.IDataSource source, bool copy)
        {
            storage = new ZenriNex.XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns a new record of the same element that holds only the fields listed in the
        /// changed-fields table. For example, after User and Notes were set, the result holds User
        /// and Notes and nothing else. This method does not set the result's ChangeStatus.
        /// </summary>
        public BL__ApplicationsRemindMeLater GetChanges()
        {
            BL__ApplicationsRemindMeLater changes = new BL__ApplicationsRemindMeLater(this.Schema, this.Schema.FindElement(SchemaElementName));
            changes.ChangesOnly = true;
            // A record that reads Unchanged, including one with no status slot, yields an empty
            // record even if a changed-fields table exists.
            if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
            {
                return changes;
            }
            // Status is not Unchanged but no table exists, for instance after a list Add set Added
            // directly; the result is also empty.
            if (storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                foreach (string fieldName in changedFields.Keys)
                {
                    changes.storage[fieldName] = storage[fieldName];
                }
                return changes;
            }
            return changes;
        }

        /// <summary>
        /// Kept in a hidden storage slot. A missing slot reads as Unchanged, and a stored value
        /// must be a ChangeStatus or the cast in the getter throws.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus"))
                {
                    return ZenriNex.ChangeStatus.Unchanged;
                }
                return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }

        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// The typed field converts to its name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent(BL__ApplicationsRemindMeLater.BaseField field)
        {
            return IsPresent((string)field);
        }

        /// <summary>
        /// True only for fields that had non-null child data at import time, not for fields
        /// assigned afterwards.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks the schema up by its identifier on every call; nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsRemindMeLater");
        }

        /// <summary>
        /// Same lookup as GetCType, narrowed to one field definition by name.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsRemindMeLater").FindField(fieldName);
        }

        /// <summary>
        /// Requires a node source and throws InvalidCastException for anything else. With copyData
        /// the data goes into a new XmlInfoSet that takes this record's schema and element name.
        /// Without it, the source object itself becomes storage, so it must be an XmlInfoSet, and
        /// later setters write straight into the caller's object.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
        {
            if (!(data is ZenriNex.IDataSourceNode))
            {
                throw new InvalidCastException();
            }
            if (copyData)
            {
                ZenriNex.XmlInfoSet infoSet = new ZenriNex.XmlInfoSet();
                infoSet.Schema = this.Schema;
                infoSet.SchemaElementName = SchemaElementName;
                infoSet.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                storage = infoSet;
            }
            else
            {
                storage = (ZenriNex.XmlInfoSet)data;
            }
            // Walks every field that the source's own schema defines for the source's element, and
            // marks each one whose child data is non-null. Marks are never cleared, so importing
            // twice keeps the names marked by the first import.
            foreach (ZenriNex.Schema.ElementField elementField in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if ((object)data.GetChildData(elementField.Name) != null)
                {
                    initializedFields[elementField.Name] = true;
                }
            }
        }

        /// <summary>
        /// Forwarded to storage, so after ImportData replaces storage this reports the new
        /// storage's schema.
        /// </summary>
        public override ZenriNex.Schema Schema
        {
            get { return storage.Schema; }
            set { storage.Schema = value; }
        }

        public override string SchemaElementName
        {
            get { return storage.SchemaElementName; }
            set { storage.SchemaElementName = value; }
        }

        /// <summary>
        /// Every property setter calls this. It overwrites any earlier status, Added included, with
        /// Modified. It creates the table when the slot reads null or DBNull. Setting the same
        /// field twice only sets its key again, so each name appears once.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ZenriNex.ChangeStatus.Modified;
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
            {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }

        /// <summary>
        /// Returns a new services object on each call, built from the repository's host.
        /// </summary>
        public BL__ApplicationsRemindMeLaterTypeServices Services(ZenriNex.IApplicationRepository app)
        {
            return new BL__ApplicationsRemindMeLaterTypeServices(app.Host);
        }

        /// <summary>
        /// Reads "" when the value is missing, null or DBNull; a stored value that is not a string
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public string Static
        {
            get
            {
                object raw = storage["Static"];
                if (raw == null || raw == DBNull.Value)
                {
                    return "";
                }
                return (string)raw;
            }
            set
            {
                storage["Static"] = value;
                ChangedField("Static");
            }
        }

        /// <summary>
        /// Same pattern as Static. A null assigned here is stored as given and reads back as "".
        /// </summary>
        public string User
        {
            get
            {
                object raw = storage["User"];
                if (raw == null || raw == DBNull.Value)
                {
                    return "";
                }
                return (string)raw;
            }
            set
            {
                storage["User"] = value;
                ChangedField("User");
            }
        }

        /// <summary>
        /// Stored as the enum member's name, e.g. Developer is stored as "Developer", and parsed
        /// back with Enum.Parse. A missing value reads as Developer, so it cannot be told apart
        /// from a stored Developer. A name the enum lacks makes Enum.Parse throw ArgumentException.
        /// </summary>
        public _Permissions Role
        {
            get
            {
                object raw = storage["Role"];
                if (raw == null || raw == DBNull.Value)
                {
                    return _Permissions.Developer;
                }
                return (_Permissions)Enum.Parse(typeof(_Permissions), raw.ToString());
            }
            set
            {
                storage["Role"] = value.ToString();
                ChangedField("Role");
            }
        }

        /// <summary>
        /// A missing value reads as Utility.NullDate; any stored value must be a DateTime for the
        /// cast to succeed.
        /// </summary>
        public DateTime Date
        {
            get
            {
                object raw = storage["Date"];
                if (raw == null || raw == DBNull.Value)
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (DateTime)raw;
            }
            set
            {
                storage["Date"] = value;
                ChangedField("Date");
            }
        }

        /// <summary>
        /// Same string pattern: "" when missing, and each assignment is recorded through
        /// ChangedField.
        /// </summary>
        public string Notes
        {
            get
            {
                object raw = storage["Notes"];
                if (raw == null || raw == DBNull.Value)
                {
                    return "";
                }
                return (string)raw;
            }
            set
            {
                storage["Notes"] = value;
                ChangedField("Notes");
            }
        }

        /// <summary>
        /// String key field; "" when missing. Setting it counts as a change like any other field.
        /// </summary>
        public string ID
        {
            get
            {
                object raw = storage["ID"];
                if (raw == null || raw == DBNull.Value)
                {
                    return "";
                }
                return (string)raw;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        /// <summary>
        /// Explicit interface import that passes the data to the base class's one-argument
        /// ImportData.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            base.ImportData(data);
        }

        /// <summary>
        /// Query details whose field list is built up one typed field at a time.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Rebuilds the array on each call: a null list becomes a one-element array, and two
            /// existing references become a new array of three with the new reference last.
            /// </summary>
            public void AddField(BL__ApplicationsRemindMeLater.BaseField field, ZenriNex.AggregateType aggType)
            {
                List<ZenriNex.FieldReference> fieldList = this.Fields == null ? new List<ZenriNex.FieldReference>() : new List<ZenriNex.FieldReference>(this.Fields);
                ZenriNex.FieldReference reference = new ZenriNex.FieldReference((string)field);
                reference.AggregateType = aggType;
                fieldList.Add(reference);
                this.Fields = fieldList.ToArray();
            }

            public QueryRequest()
            {
            }
        }

        /// <summary>
        /// Carries a field name. The implicit string conversion lets a typed field go wherever a
        /// name string is expected; converting a null BaseField throws NullReferenceException.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class BaseField
        {
            private string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            public static implicit operator string(BL__ApplicationsRemindMeLater.BaseField bf)
            {
                return bf.field;
            }
        }

        /// <summary>
        /// The per-field subclasses add nothing but a distinct type, so a method parameter can name
        /// which field it accepts.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class StaticField : BL__ApplicationsRemindMeLater.BaseField
        {
            public StaticField(string name) : base(name)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class UserField : BL__ApplicationsRemindMeLater.BaseField
        {
            public UserField(string name) : base(name)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class RoleField : BL__ApplicationsRemindMeLater.BaseField
        {
            public RoleField(string name) : base(name)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class DateField : BL__ApplicationsRemindMeLater.BaseField
        {
            public DateField(string name) : base(name)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class NotesField : BL__ApplicationsRemindMeLater.BaseField
        {
            public NotesField(string name) : base(name)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class IDField : BL__ApplicationsRemindMeLater.BaseField
        {
            public IDField(string name) : base(name)
            {
            }
        }

        /// <summary>
        /// Holds predicate text built by Pred.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class Predicate
        {
            public string Text;

            public Predicate()
            {
            }
        }

        /// <summary>
        /// Builds predicate text as the field name, " =", then the value in double quotes; for
        /// example User("ann") gives User ="ann". Calling ToString on a null argument throws
        /// NullReferenceException.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class Pred
        {
            public static BL__ApplicationsRemindMeLater.Predicate Static(string val)
            {
                string quote = "";
                BL__ApplicationsRemindMeLater.Predicate predicate = new BL__ApplicationsRemindMeLater.Predicate();
                predicate.Text = "Static =" + quote + val.ToString() + quote;
                return predicate;
            }

            public static BL__ApplicationsRemindMeLater.Predicate User(string val)
            {
                string quote = "\"";
                BL__ApplicationsRemindMeLater.Predicate predicate = new BL__ApplicationsRemindMeLater.Predicate();
                predicate.Text = "User =" + quote + val.ToString() + quote;
                return predicate;
            }

            public static BL__ApplicationsRemindMeLater.Predicate Role(string val)
            {
                string quote = "\"";
                BL__ApplicationsRemindMeLater.Predicate predicate = new BL__ApplicationsRemindMeLater.Predicate();
                predicate.Text = "Role =" + quote + val.ToString() + quote;
                return predicate;
            }

            /// <summary>
            /// DateTime.ToString uses the current culture's format, so the same date can give
            /// different text on machines with different culture settings.
            /// </summary>
            public static BL__ApplicationsRemindMeLater.Predicate Date(DateTime val)
            {
                string quote = "\"";
                BL__ApplicationsRemindMeLater.Predicate predicate = new BL__ApplicationsRemindMeLater.Predicate();
                predicate.Text = "Date =" + quote + val.ToString() + quote;
                return predicate;
            }

            public static BL__ApplicationsRemindMeLater.Predicate Notes(string val)
            {
                string quote = "\"";
                BL__ApplicationsRemindMeLater.Predicate predicate = new BL__ApplicationsRemindMeLater.Predicate();
                predicate.Text = "Notes =" + quote + val.ToString() + quote;
                return predicate;
            }

            public static BL__ApplicationsRemindMeLater.Predicate ID(string val)
            {
                string quote = "\"";
                BL__ApplicationsRemindMeLater.Predicate predicate = new BL__ApplicationsRemindMeLater.Predicate();
                predicate.Text = "ID =" + quote + val.ToString() + quote;
                return predicate;
            }

            public Pred()
            {
            }
        }

        /// <summary>
        /// Shared field-name objects to pass to IsPresent, AddField and the list's Sort and Find.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class Fields
        {
            public Fields()
            {
            }

            public static BL__ApplicationsRemindMeLater.StaticField Static = new BL__ApplicationsRemindMeLater.StaticField("Static");
            public static BL__ApplicationsRemindMeLater.UserField User = new BL__ApplicationsRemindMeLater.UserField("User");
            public static BL__ApplicationsRemindMeLater.RoleField Role = new BL__ApplicationsRemindMeLater.RoleField("Role");
            public static BL__ApplicationsRemindMeLater.DateField Date = new BL__ApplicationsRemindMeLater.DateField("Date");
            public static BL__ApplicationsRemindMeLater.NotesField Notes = new BL__ApplicationsRemindMeLater.NotesField("Notes");
            public static BL__ApplicationsRemindMeLater.IDField ID = new BL__ApplicationsRemindMeLater.IDField("ID");
        }
    }

    /// <summary>
    /// Holds only the query host it was built with; Instance builds a new one from the
    /// application's host on each call.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    public class BL__ToDoListAssignMoreTypeServices
    {
        private ZenriNex.IQueryEngineHost host;

        public static BL__ToDoListAssignMoreTypeServices Instance(AppObjects app)
        {
            return new BL__ToDoListAssignMoreTypeServices(app.Host);
        }

        public BL__ToDoListAssignMoreTypeServices(ZenriNex.IQueryEngineHost host)
        {
            this.host = host;
        }
    }

    /// <summary>
    /// List of BL__ToDoListAssignMore records kept as exported node data in an XmlSequence. Schema
    /// and element name are stored on that sequence.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ToDoListAssignMore")]
    public class BL__ToDoListAssignMoreSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
    {
        /// <summary>
        /// Backing list. Count, the indexer and Insert cast it to ArrayList, so they work only when
        /// the sequence object is an ArrayList.
        /// </summary>
        private ZenriNex.XmlSequence sequence;
        public bool ChangesOnly;

        /// <summary>
        /// A null or empty array converts to null, not to an empty sequence; otherwise the elements
        /// go in through the base class's AddArray.
        /// </summary>
        public static implicit operator BL__ToDoListAssignMoreSequence(Array arr)
        {
            if (arr == null || arr.Length == 0)
            {
                return null;
            }
            BL__ToDoListAssignMoreSequence result = new BL__ToDoListAssignMoreSequence();
            result.AddArray(arr);
            return result;
        }

        public override ZenriNex.XmlSequence GetSequence()
        {
            return sequence;
        }

        /// <summary>
        /// Tells the base class which record type the list holds.
        /// </summary>
        public override Type GetNodeType()
        {
            return typeof(BL__ToDoListAssignMore);
        }

        /// <summary>
        /// Sets the schema and element name from the repository but keeps neither the repository
        /// nor its host.
        /// </summary>
        public BL__ToDoListAssignMoreSequence(ZenriNex.IApplicationRepository app)
        {
            sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "BL__ToDoListAssignMore";
        }

        public BL__ToDoListAssignMoreSequence()
        {
            sequence = new ZenriNex.XmlSequence();
        }

        /// <summary>
        /// Builds the backing list from the given sequence, which must also be an ICollection or
        /// the cast throws.
        /// </summary>
        public BL__ToDoListAssignMoreSequence(ZenriNex.IDataSourceSequence seq)
        {
            sequence = new ZenriNex.XmlSequence((ICollection)seq);
        }

        public BL__ToDoListAssignMoreSequence(ZenriNex.IDataSource source) : this(source, true)
        {
        }

        /// <summary>
        /// Schema and element name are not set here; they come with the sequence that ImportData
        /// installs.
        /// </summary>
        public BL__ToDoListAssignMoreSequence(ZenriNex.IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }

        /// <summary>
        /// Passes the direction flag and the field name to the base Sort as a two-element argument
        /// array.
        /// </summary>
        public void Sort(bool ascDesc, BL__ToDoListAssignMore.BaseField field)
        {
            base.Sort(new object[] { ascDesc, (string)field });
        }

        public int Count
        {
            get { return ((ArrayList)sequence).Count; }
        }

        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return sequence;
        }

        /// <summary>
        /// Returns the backing list itself rather than a copy, so changes the caller makes to it
        /// show up in this list.
        /// </summary>
        public override ZenriNex.IDataSourceSequence ExportData()
        {
            return sequence;
        }

        public void ImportData(ZenriNex.IDataSource data)
        {
            ImportData(data, true);
        }

        /// <summary>
        /// A single node is first wrapped in a one-element sequence. With copy, the data goes into
        /// a new XmlSequence; without it, the given object is adopted as the backing list and must
        /// be an XmlSequence.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy)
        {
            if (data is ZenriNex.IDataSourceNode)
            {
                data = new ZenriNex.XmlSequence(false, (ICollection)new object[] { data });
            }
            if (copy)
            {
                // After wrapping, anything that is still not a sequence is rejected here.
                if (!(data is ZenriNex.IDataSourceSequence))
                {
                    throw new InvalidCastException();
                }
                ZenriNex.XmlSequence copied = new ZenriNex.XmlSequence(false);
                copied.ImportData(data as ZenriNex.IDataSourceSequence);
                sequence = copied;
                return;
            }
            sequence = (ZenriNex.XmlSequence)data;
        }

        public override ZenriNex.Schema Schema
        {
            get { return sequence.Schema; }
            set { sequence.Schema = value; }
        }

        public override string SchemaElementName
        {
            get { return sequence.SchemaElementName; }
            set { sequence.SchemaElementName = value; }
        }

        /// <summary>
        /// One-based: this[1] reads element 0, and this[0] makes ArrayList throw
        /// ArgumentOutOfRangeException. The getter wraps the element without copying, so setting
        /// fields on the returned record writes into the stored node. The setter marks the value
        /// Modified before storing its exported data.
        /// </summary>
        public BL__ToDoListAssignMore this[int index]
        {
            get
            {
                BL__ToDoListAssignMore item = new BL__ToDoListAssignMore(((ArrayList)sequence)[index - 1] as ZenriNex.IDataSource, false);
                return item;
            }
            set
            {
                value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
                ((ArrayList)sequence)[index - 1] = value.ExportData();
            }
        }

        /// <summary>
        /// Marks the item Added before appending its exported data.
        /// </summary>
        public void Add(BL__ToDoListAssignMore item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.Added;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Searches the backing list by field name and value. It returns null when nothing matches
        /// or the match is not a node; otherwise the record shares the found node.
        /// </summary>
        public BL__ToDoListAssignMore Find(BL__ToDoListAssignMore.BaseField field, object val)
        {
            ZenriNex.IDataSourceNode node = sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
            if (node == null)
            {
                return null;
            }
            return new BL__ToDoListAssignMore((ZenriNex.IDataSource)node, false);
        }

        /// <summary>
        /// The position goes to ArrayList.Insert unchanged; for example Insert(0, x) puts x first,
        /// where this[1] then reads it.
        /// </summary>
        public void Insert(int position, BL__ToDoListAssignMore item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.Added;
            ((ArrayList)sequence).Insert(position, item.ExportData());
        }

        /// <summary>
        /// Marks the item Deleted, then removes its exported data from the backing list; the
        /// removal depends on XmlSequence.Remove matching that object.
        /// </summary>
        public void Remove(BL__ToDoListAssignMore item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        /// <summary>
        /// Returns whatever position the backing list reports for the item's exported data.
        /// </summary>
        public int IndexOf(BL__ToDoListAssignMore item)
        {
            return sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Copies each node into a new record, skips those that read Unchanged, and adds each one's
        /// GetChanges result. Add marks every added entry as Added, whatever the original status
        /// was. For example, three nodes with one Modified that had Notes set give one entry
        /// holding only Notes, with status Added.
        /// </summary>
        public BL__ToDoListAssignMoreSequence GetChanges()
        {
            BL__ToDoListAssignMoreSequence changes = new BL__ToDoListAssignMoreSequence();
            changes.ChangesOnly = true;
            foreach (ZenriNex.IDataSourceNode node in sequence)
            {
                BL__ToDoListAssignMore item = new BL__ToDoListAssignMore((ZenriNex.IDataSource)node);
                if (item.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
                {
                    changes.Add(item.GetChanges());
                }
            }
            return changes;
        }
    }

    /// <summary>
    /// Typed record with the same storage, change tracking and import rules as
    /// BL__ApplicationsRemindMeLater, but with only the fields User, Role, Notes and ID.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ToDoListAssignMore")]
    public class BL__ToDoListAssignMore : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBL__ToDoListAssignMore
    {
        private const string ChangedFieldsID = "___ChangedFields";
        public bool ChangesOnly;
        private ZenriNex.IQueryEngineHost host;
        private Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Creates storage before the schema assignments, which forward into it, and keeps the
        /// repository and its host.
        /// </summary>
        public BL__ToDoListAssignMore(ZenriNex.IApplicationRepository app)
        {
            storage = new ZenriNex.XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "BL__ToDoListAssignMore";
            App = app;
        }

        public BL__ToDoListAssignMore(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            SchemaElementName = ctype.Name;
        }

        public BL__ToDoListAssignMore()
        {
        }

        public BL__ToDoListAssignMore(ZenriNex.IDataSource source) : this(source, true)
        {
        }

        /// <summary>
        /// As in the other record: ImportData runs first, then the schema and element name are
        /// taken from the source onto the installed storage.
        /// </summary>
        public BL__ToDoListAssignMore(ZenriNex.IDataSource source, bool copy)
        {
            storage = new ZenriNex.XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Copies only the names listed in the changed-fields table into a new record; a record
        /// that reads Unchanged, or one without a table, yields an empty record.
        /// </summary>
        public BL__ToDoListAssignMore GetChanges()
        {
            BL__ToDoListAssignMore changes = new BL__ToDoListAssignMore(this.Schema, this.Schema.FindElement(SchemaElementName));
            changes.ChangesOnly = true;
            if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
            {
                return changes;
            }
            if (storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                foreach (string fieldName in changedFields.Keys)
                {
                    changes.storage[fieldName] = storage[fieldName];
                }
                return changes;
            }
            return changes;
        }

        /// <summary>
        /// A missing status slot reads as Unchanged.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus"))
                {
                    return ZenriNex.ChangeStatus.Unchanged;
                }
                return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }

        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        public bool IsPresent(BL__ToDoListAssignMore.BaseField field)
        {
            return IsPresent((string)field);
        }

        /// <summary>
        /// Reflects only the fields that had data at import.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ToDoListAssignMore");
        }

        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ToDoListAssignMore").FindField(fieldName);
        }

        /// <summary>
        /// Needs a node source. Copy mode builds a fresh XmlInfoSet; otherwise the source must be
        /// an XmlInfoSet and becomes storage, shared with the caller.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
        {
            if (!(data is ZenriNex.IDataSourceNode))
            {
                throw new InvalidCastException();
            }
            if (copyData)
            {
                ZenriNex.XmlInfoSet infoSet = new ZenriNex.XmlInfoSet();
                infoSet.Schema = this.Schema;
                infoSet.SchemaElementName = SchemaElementName;
                infoSet.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                storage = infoSet;
            }
            else
            {
                storage = (ZenriNex.XmlInfoSet)data;
            }
            // Marks fields from the source's element definition whose child data is non-null;
            // earlier marks are kept.
            foreach (ZenriNex.Schema.ElementField elementField in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if ((object)data.GetChildData(elementField.Name) != null)
                {
                    initializedFields[elementField.Name] = true;
                }
            }
        }

        public override ZenriNex.Schema Schema
        {
            get { return storage.Schema; }
            set { storage.Schema = value; }
        }

        public override string SchemaElementName
        {
            get { return storage.SchemaElementName; }
            set { storage.SchemaElementName = value; }
        }

        /// <summary>
        /// Overwrites any status with Modified and adds the field name to the lazily created table.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ZenriNex.ChangeStatus.Modified;
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
            {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }

        public BL__ToDoListAssignMoreTypeServices Services(ZenriNex.IApplicationRepository app)
        {
            return new BL__ToDoListAssignMoreTypeServices(app.Host);
        }

        /// <summary>
        /// Returns "" for a missing, null or DBNull value.
        /// </summary>
        public string User
        {
            get
            {
                object raw = storage["User"];
                if (raw == null || raw == DBNull.Value)
                {
                    return "";
                }
                return (string)raw;
            }
            set
            {
                storage["User"] = value;
                ChangedField("User");
            }
        }

        /// <summary>
        /// Stored as the enum name and read back with Enum.Parse, defaulting to Developer when
        /// missing; an unknown stored name throws ArgumentException.
        /// </summary>
        public _Permissions Role
        {
            get
            {
                object raw = storage["Role"];
                if (raw == null || raw == DBNull.Value)
                {
                    return _Permissions.Developer;
                }
                return (_Permissions)Enum.Parse(typeof(_Permissions), raw.ToString());
            }
            set
            {
                storage["Role"] = value.ToString();
                ChangedField("Role");
            }
        }

        public string Notes
        {
            get
            {
                object raw = storage["Notes"];
                if (raw == null || raw == DBNull.Value)
                {
                    return "";
                }
                return (string)raw;
            }
            set
            {
                storage["Notes"] = value;
                ChangedField("Notes");
            }
        }

        /// <summary>
        /// String key field; "" when missing, and each assignment is recorded as a change.
        /// </summary>
        public string ID
        {
            get
            {
                object raw = storage["ID"];
                if (raw == null || raw == DBNull.Value)
                {
                    return "";
                }
                return (string)raw;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            base.ImportData(data);
        }

        [ZenriNex.CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Each call copies the existing references into a new array one longer, with the new
            /// reference last.
            /// </summary>
            public void AddField(BL__ToDoListAssignMore.BaseField field, ZenriNex.AggregateType aggType)
            {
                List<ZenriNex.FieldReference> fieldList = this.Fields == null ? new List<ZenriNex.FieldReference>() : new List<ZenriNex.FieldReference>(this.Fields);
                ZenriNex.FieldReference reference = new ZenriNex.FieldReference((string)field);
                reference.AggregateType = aggType;
                fieldList.Add(reference);
                this.Fields = fieldList.ToArray();
            }

            public QueryRequest()
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class BaseField
        {
            private string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            /// <summary>
            /// Yields the stored field name; a null instance throws NullReferenceException.
            /// </summary>
            public static implicit operator string(BL__ToDoListAssignMore.BaseField bf)
            {
                return bf.field;
            }
        }

        [ZenriNex.CeliumGenerated]
        public class UserField : BL__ToDoListAssignMore.BaseField
        {
            public UserField(string name) : base(name)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class RoleField : BL__ToDoListAssignMore.BaseField
        {
            public RoleField(string name) : base(name)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class NotesField : BL__ToDoListAssignMore.BaseField
        {
            public NotesField(string name) : base(name)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class IDField : BL__ToDoListAssignMore.BaseField
        {
            public IDField(string name) : base(name)
            {
            }
        }

        [ZenriNex.CeliumGenerated]
        public class Predicate
        {
            public string Text;

            public Predicate()
            {
            }
        }

        /// <summary>
        /// Each builder writes the field name, " =", and the value in double quotes, e.g.
        /// Role("Developer") gives Role ="Developer".
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class Pred
        {
            public static BL__ToDoListAssignMore.Predicate User(string val)
            {
                string quote = "\"";
                BL__ToDoListAssignMore.Predicate predicate = new BL__ToDoListAssignMore.Predicate();
                predicate.Text = "User =" + quote + val.ToString() + quote;
                return predicate;
            }

            public static BL__ToDoListAssignMore.Predicate Role(string val)
            {
                string quote = "\"";
                BL__ToDoListAssignMore.Predicate predicate = new BL__ToDoListAssignMore.Predicate();
                predicate.Text = "Role =" + quote + val.ToString() + quote;
                return predicate;
            }

            public static BL__ToDoListAssignMore.Predicate Notes(string val)
            {
                string quote = "\"";
                BL__ToDoListAssignMore.Predicate predicate = new BL__ToDoListAssignMore.Predicate();
                predicate.Text = "Notes =" + quote + val.ToString() + quote;
                return predicate;
            }

            public static BL__ToDoListAssignMore.Predicate ID(string val)
            {
                string quote = "\"";
                BL__ToDoListAssignMore.Predicate predicate = new BL__ToDoListAssignMore.Predicate();
                predicate.Text = "ID =" + quote + val.ToString() + quote;
                return predicate;
            }

            public Pred()
            {
            }
        }

        /// <summary>
        /// Shared field-name objects for this record's four fields.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class Fields
        {
            public Fields()
            {
            }

            public static BL__ToDoListAssignMore.UserField User = new BL__ToDoListAssignMore.UserField("User");
            public static BL__ToDoListAssignMore.RoleField Role = new BL__ToDoListAssignMore.RoleField("Role");
            public static BL__ToDoListAssignMore.NotesField Notes = new BL__ToDoListAssignMore.NotesField("Notes");
            public static BL__ToDoListAssignMore.IDField ID = new BL__ToDoListAssignMore.IDField("ID");
        }
    }

    /// <summary>
    /// Services holder for the third record kind; it keeps only the query host.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    public class BL__ToDoListAssignTypeServices
    {
        private ZenriNex.IQueryEngineHost host;

        /// <summary>
        /// Builds a new instance from the application's host on each call.
        /// </summary>
        public static BL__ToDoListAssignTypeServices Instance(AppObjects app)
        {
            return new BL__ToDoListAssignTypeServices(app.Host);
        }

        public BL__ToDoListAssignTypeServices(ZenriNex.IQueryEngineHost host)
        {
            this.host = host;
        }
    }
}
