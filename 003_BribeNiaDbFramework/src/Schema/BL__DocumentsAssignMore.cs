/*
 * Holds one record with User, Role, Notes and ID values in an XmlInfoSet store and tracks which of
 * them were edited. Property setters write the store and call ChangedField, which sets the change
 * status and adds the field name to a Hashtable kept in the same store under a reserved key.
 * GetChanges later reads that table to build a copy holding only the edited values. ImportData
 * either copies a source node or adopts it as the store, and records which schema fields the
 * source carried so IsPresent can report them. The nested Fields, Pred and QueryRequest types
 * supply field-name tokens and text predicates for queries.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using ZenriNex;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ObleRen;

    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__DocumentsAssignMore")]
    public class BL__DocumentsAssignMore : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__DocumentsAssignMore
    {
        /// <summary>
        /// Reserved store key for the Hashtable of edited field names; it sits beside the real
        /// field values, so a schema field with this name would collide with it.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        [NonSerialized]
        public bool ChangesOnly;

        [NonSerialized]
        private IQueryEngineHost host;

        /// <summary>
        /// Names of schema fields that had data at import; only ImportData fills it and nothing
        /// clears it, so setting a property does not mark a field present and repeated imports
        /// accumulate.
        /// </summary>
        [NonSerialized]
        private Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Finds the schema through the app's host by its namespace string and keeps both the host
        /// and the app.
        /// </summary>
        public BL__DocumentsAssignMore(IApplicationRepository app) {
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BL__DocumentsAssignMore";
            this.App = app;
        }

        /// <summary>
        /// Creates an empty store bound to the given schema and element; GetChanges uses this to
        /// build its result.
        /// </summary>
        public BL__DocumentsAssignMore(Schema schema, Schema.ComplexType ctype) {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        public BL__DocumentsAssignMore() {
        }

        public BL__DocumentsAssignMore(IDataSource source)
        : this(source, true) {
        }

        /// <summary>
        /// Schema and element name are set from the source after ImportData because ImportData
        /// replaces storage, and on the copy path the new store's schema comes from the empty store
        /// created just above.
        /// </summary>
        public BL__DocumentsAssignMore(IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns a new record on the same schema, flagged ChangesOnly, holding only fields named
        /// in the change table; with status NoChanges or no table the result is empty. For example,
        /// after setting User and Notes only those two keys are copied, and neither the change
        /// table nor the status key goes with them.
        /// </summary>
        public BL__DocumentsAssignMore GetChanges() {
            BL__DocumentsAssignMore temp = new BL__DocumentsAssignMore(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            temp.ChangesOnly = true;
            if (ChangeStatus == ChangeStatus.NoChanges) {
                return temp;
            }
            if (this.storage.Contains(ChangedFieldsID)) {
                Hashtable changedFields = (Hashtable)(object)this.storage[ChangedFieldsID];
                foreach (string field in changedFields.Keys) {
                    temp.storage[field] = this.storage[field];
                }
                return temp;
            }
            return temp;
        }

        /// <summary>
        /// Kept in the store under its own key, so it travels with the data when the store is
        /// shared or exported; a missing key reads as NoChanges.
        /// </summary>
        public ChangeStatus ChangeStatus {
            get {
                if (!storage.Contains("___ChangeStatus")) {
                    return ChangeStatus.NoChanges;
                }
                return (ChangeStatus)storage["___ChangeStatus"];
            }
            set {
                storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Both explicit ISupportsSaxda members forward to BaseNode's versions.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        /// <summary>
        /// BaseField converts to its name string, so this checks the same table as the string
        /// overload.
        /// </summary>
        public bool IsPresent(BaseField field) {
            return IsPresent((string)field);
        }

        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Resolves the element definition through the same schema namespace string that the app
        /// constructor uses.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__DocumentsAssignMore");
        }

        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__DocumentsAssignMore").FindField(fieldName);
        }

        /// <summary>
        /// Any source that isn't an IDataSourceNode throws InvalidCastException. With copyData the
        /// values go into a fresh XmlInfoSet that carries this object's schema; without it the
        /// source itself becomes the store, so it must be an XmlInfoSet and later edits write into
        /// it.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if (!(data is IDataSourceNode)) {
                throw new InvalidCastException();
            }
            if (copyData) {
                XmlInfoSet XmlInfo = new XmlInfoSet();
                XmlInfo.Schema = this.Schema;
                XmlInfo.SchemaElementName = this.SchemaElementName;
                XmlInfo.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = XmlInfo;
            }
            else {
                storage = (XmlInfoSet)data;
            }
            // Walks the field definitions of the source's own schema element, not this object's,
            // and marks each field whose child data is non-null; fields missing from the source
            // are left as they were, not removed.
            foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values) {
                if ((data.GetChildData(field.Name) != null)) {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        public override Schema Schema {
            get {
                return storage.Schema;
            }
            set {
                storage.Schema = value;
            }
        }

        public override String SchemaElementName {
            get {
                return storage.SchemaElementName;
            }
            set {
                storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Any edit sets status UpdatedContent, including on a record whose status was Created or
        /// Deleted. The table is created lazily when the key holds null or DBNull, and marking the
        /// same field twice just sets the same entry again.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ChangeStatus.UpdatedContent;
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = (Hashtable)(object)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }

        /// <summary>
        /// Each call builds a new services object over the app's host; nothing is cached.
        /// </summary>
        public BL__DocumentsAssignMoreTypeServices Services(IApplicationRepository app) {
            return new BL__DocumentsAssignMoreTypeServices(app.Host);
        }

        /// <summary>
        /// Null or DBNull in the store reads back as an empty string, so an unset value and an
        /// empty one look the same.
        /// </summary>
        public String User {
            get {
                Object dbval = this.storage["User"];
                return (dbval == null || dbval == System.DBNull.Value) ? "" : (String)dbval;
            }
            set {
                this.storage["User"] = (String)value;
                ChangedField("User");
            }
        }

        /// <summary>
        /// Stored as the enum member's name. Null or DBNull reads as Developer, and any other text
        /// goes through Enum.Parse, which throws ArgumentException when the text names no member.
        /// </summary>
        public _Permissions Role {
            get {
                Object dbval = this.storage["Role"];
                return (dbval == null || dbval == System.DBNull.Value) ? _Permissions.Developer : (_Permissions)System.Enum.Parse(typeof(_Permissions), dbval.ToString());
            }
            set {
                this.storage["Role"] = (String)value.ToString();
                ChangedField("Role");
            }
        }

        public String Notes {
            get {
                Object dbval = this.storage["Notes"];
                return (dbval == null || dbval == System.DBNull.Value) ? "" : (String)dbval;
            }
            set {
                this.storage["Notes"] = (String)value;
                ChangedField("Notes");
            }
        }

        public String ID {
            get {
                Object dbval = this.storage["ID"];
                return (dbval == null || dbval == System.DBNull.Value) ? "" : (String)dbval;
            }
            set {
                this.storage["ID"] = (String)value;
                ChangedField("ID");
            }
        }

        void ISupportsSaxda.ImportData(IDataSource data) {
            base.ImportData(data);
        }


        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Copies any existing Fields array into a list, appends the field with its aggregate
            /// and stores a new array, so each call allocates; a null Fields array counts as empty,
            /// and adding the same field twice leaves two entries.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType) {
                List<FieldReference> l = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                FieldReference fr = new FieldReference((string)field);
                fr.AggregateType = aggType;
                l.Add(fr);
                this.Fields = l.ToArray();
            }
        }

        /// <summary>
        /// Wraps a field name; the implicit string conversion lets it stand wherever a storage key
        /// or field-name string is expected, and converting a null reference throws
        /// NullReferenceException.
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {
            private string field;

            public BaseField(string field) {
                this.field = field;
            }

            public static implicit operator String(BaseField bf) {
                return bf.field;
            }
        }

        /// <summary>
        /// Each field gets its own subclass so it has a distinct type, though each one carries only
        /// its name.
        /// </summary>
        [CeliumGenerated]
        public class UserField : BaseField
        {
            public UserField(String a)
                : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class RoleField : BaseField
        {
            public RoleField(String a)
                : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class NotesField : BaseField
        {
            public NotesField(String a)
                : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class IDField : BaseField
        {
            public IDField(String a)
                : base(a)
            {
            }
        }

        [CeliumGenerated]
        public class Predicate
        {
            public String Text;
        }


        /// <summary>
        /// Each method builds an equality predicate by putting the value in double quotes after the
        /// field name, so Pred.ID("42") yields the text ID ="42". The value is inserted as given,
        /// and a null value throws NullReferenceException at ToString.
        /// </summary>
        [CeliumGenerated]
        public class Pred
        {
            public static Predicate User(String val) {
                String tick = "\"";
                Predicate pred = new Predicate();
                pred.Text = "User =" + tick + val.ToString() + tick;
                return pred;
            }

            public static Predicate Role(String val) {
                String tick = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Role =" + tick + val.ToString() + tick;
                return pred;
            }

            public static Predicate Notes(String val) {
                String tick = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Notes =" + tick + val.ToString() + tick;
                return pred;
            }

            public static Predicate ID(String val) {
                String tick = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ID =" + tick + val.ToString() + tick;
                return pred;
            }
        }


        /// <summary>
        /// Shared static tokens whose names match the storage keys that the properties use; the
        /// fields are public and not readonly, so reassigning one changes it for every caller.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            public static UserField User = new UserField("User");

            public static RoleField Role = new RoleField("Role");

            public static NotesField Notes = new NotesField("Notes");

            public static IDField ID = new IDField("ID");
        }
    }
}
