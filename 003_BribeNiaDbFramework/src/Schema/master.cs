/*
 * Wraps dropdown field-definition records, and lists of dropdown and flags field definitions, as
 * typed objects over the query engine's XML storage. Each FieldDefinitionDropdown keeps its values
 * in an XmlInfoSet keyed by field name. Its property setters write there and call ChangedField,
 * which sets the change status and records the field name in a table kept inside the same storage.
 * The sequence classes hold an XmlSequence of such records and mark items New, Changed or Deleted
 * as they are added, replaced or removed; GetChanges walks them to build a list holding only
 * changed fields. Fields, Pred and QueryRequest supply field-name tokens, predicate text and
 * aggregate field lists for queries.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using ZenriNex;
    using static ZenriNex.QuerySource;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using System.Xml.Schema;

    #region "Annotation Definitions"
    /// <summary>
    /// Holds the host taken from an application object and offers nothing beyond construction;
    /// FieldDefinitionDropdown.Services builds a fresh one on each call.
    /// </summary>
    [CeliumGenerated()]
    public class FieldDefinitionDropdownTypeServices
    {
        private IQueryEngineHost host;

        /// <summary>
        /// Reads app.Host, so app must not be null; each call returns a new instance rather than a
        /// shared one.
        /// </summary>
        public static FieldDefinitionDropdownTypeServices Instance (AppObjects app)
        {
            return new FieldDefinitionDropdownTypeServices(app.Host);
        }

        public FieldDefinitionDropdownTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }

    /// <summary>
    /// Typed list of FieldDefinitionDropdown records backed by one XmlSequence; items go in and out
    /// through their exported data, so the list stores the records' data rather than the wrapper
    /// objects.
    /// </summary>
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType(TypeName="FieldDefinitionDropdown", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class FieldDefinitionDropdownSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        /// <summary>
        /// The backing list; the constructors set it either directly or through ImportData, and
        /// ExportData hands out this same object.
        /// </summary>
        private XmlSequence sequence;
        /// <summary>
        /// Set to true on lists built by GetChanges; nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly;

        /// <summary>
        /// A null or empty array converts to null, not to an empty list, so callers must check the
        /// result; any other array is loaded through the base AddArray.
        /// </summary>
        public static implicit operator FieldDefinitionDropdownSequence(System.Array arr)
        {
            if (arr == null || arr.Length == 0)
                return null;
            FieldDefinitionDropdownSequence ret = new FieldDefinitionDropdownSequence();
            ret.AddArray(arr);
            return ret;
        }

        public override ZenriNex.XmlSequence GetSequence()
        {
            return sequence;
        }

        public override System.Type GetNodeType()
        {
            return typeof(BribeNia.DbFramework.Schema.FieldDefinitionDropdown);
        }

        /// <summary>
        /// Binds the new, empty list to the schema found by namespace id and to the
        /// FieldDefinitionDropdown element; both go through the properties that forward to the
        /// backing list, so that list must be created first.
        /// </summary>
        public  FieldDefinitionDropdownSequence(IApplicationRepository app)
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionDropdown";
        }

        /// <summary>
        /// Leaves Schema and SchemaElementName unset on the empty list.
        /// </summary>
        public  FieldDefinitionDropdownSequence()
        {
            sequence = new XmlSequence();
        }

        public  FieldDefinitionDropdownSequence(IDataSourceSequence seq)
        {
            sequence = new XmlSequence(seq);
        }

        public FieldDefinitionDropdownSequence(IDataSource source)
            :this(source, true)
        {
        }

        /// <summary>
        /// With copy false the source must itself be an XmlSequence, or a node that ImportData
        /// wraps; any other kind fails the cast in ImportData with InvalidCastException.
        /// </summary>
        public FieldDefinitionDropdownSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }

        /// <summary>
        /// Passes a two-element object array, the direction flag and the field's name, to the base
        /// Sort; the BaseField becomes its name through its implicit string operator.
        /// </summary>
        public void Sort(bool ascDesc, FieldDefinitionDropdown.BaseField field)
        {
            Sort(new object[]{ascDesc, (string)field});
        }

        public int Count
        {
            get {return sequence.Count;}
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return sequence;
        }

        /// <summary>
        /// Returns the backing list itself, so changes made through the result are seen by this
        /// wrapper; the explicit ISupportsSaxda version above returns the same object.
        /// </summary>
        public override IDataSourceSequence ExportData()
        {
            return sequence;
        }

        /// <summary>
        /// Defaults to copy mode; the two-argument overload below does the work.
        /// </summary>
        public void ImportData(IDataSource data)
        {
            ImportData(data, true);
        }

        /// <summary>
        /// A single node is first wrapped in a one-element XmlSequence so that both shapes take the
        /// same path. In copy mode, input that is still not an IDataSourceSequence throws
        /// InvalidCastException; otherwise its contents go into a new XmlSequence that replaces the
        /// old list. Without copy, the argument becomes the list through a cast.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            // Prepare the argument as a IDataSourceSequence, whether it is already or not.
            if (data is IDataSourceNode)
                data = new XmlSequence(false, new object[]{data});

            if (copy)
            {
                if (!(data is IDataSourceSequence))
                    throw new InvalidCastException();

                // The new list is filled first and assigned only after ImportData returns, so an
                // exception during the import leaves the previous list in place.
                XmlSequence seq = new XmlSequence(false);
                seq.ImportData(data as IDataSourceSequence);
                sequence = seq;
            }
            else
                sequence = (XmlSequence)data;
        }

        /// <summary>
        /// Schema and element name are kept on the backing list, so replacing the list through
        /// ImportData replaces them too.
        /// </summary>
        public override Schema Schema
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
        /// One-based: index 1 maps to element 0 of the backing list, and index Count maps to the
        /// last element.
        /// </summary>
        public FieldDefinitionDropdown this[int index]
        {
            get
            {
                // Wrapping with copy false makes the returned record use the stored element as its
                // own storage, so setting properties on it edits the list in place; each read
                // creates a new wrapper.
                FieldDefinitionDropdown val = new FieldDefinitionDropdown(sequence[index - 1] as IDataSource , false);
                return val;
            }
            set
            {
                // The record is marked Changed before its data is stored, so the status travels
                // with the data into the list.
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                sequence[index - 1] = value.ExportData();
            }
        }

        /// <summary>
        /// The item is marked New before its data is added, which is how GetChanges later picks it
        /// up.
        /// </summary>
        public void Add(FieldDefinitionDropdown item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Returns null when no element matches; a match is wrapped without copying, as in the
        /// indexer.
        /// </summary>
        public FieldDefinitionDropdown Find(FieldDefinitionDropdown.BaseField field, object val)
        {
            IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
            if (node == null)
                return null;
            return new FieldDefinitionDropdown(node, false);
        }

        /// <summary>
        /// The position is handed to the backing list as given, without the one-based shift the
        /// indexer applies.
        /// </summary>
        public void Insert(int position, FieldDefinitionDropdown item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }

        /// <summary>
        /// The Deleted status is set on the caller's item before its data is removed from the list.
        /// </summary>
        public void Remove(FieldDefinitionDropdown item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        public int IndexOf(FieldDefinitionDropdown item)
        {
            return sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Wraps each element with the copying constructor, keeps those whose status is not
        /// Unchanged, and adds each one's field-level changes; Add then marks every collected
        /// change record New. Example: of three elements marked Unchanged, Changed and New, the
        /// result holds two records. An empty list yields an empty result with ChangesOnly set, not
        /// null.
        /// </summary>
        public FieldDefinitionDropdownSequence GetChanges()
        {
            FieldDefinitionDropdownSequence ret = new FieldDefinitionDropdownSequence();
            ret.ChangesOnly = true;
            foreach (IDataSourceNode nd in sequence)
            {
                FieldDefinitionDropdown fd = new FieldDefinitionDropdown(nd);
                if (fd.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
                    ret.Add(fd.GetChanges());
            }
            return ret;
        }

    }

    /// <summary>
    /// One record with nine typed fields; values sit in storage keyed by field name, alongside two
    /// reserved entries, "___ChangeStatus" and ChangedFieldsID.
    /// </summary>
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType(TypeName="FieldDefinitionDropdown", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class FieldDefinitionDropdown : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionDropdown
    {
        /// <summary>
        /// Storage key for a hashtable of changed field names; the copying import also passes it to
        /// XmlInfoSet.ImportData.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set on records produced by GetChanges; not read in this class.
        /// </summary>
        public bool  ChangesOnly;
        /// <summary>
        /// Set only by the IApplicationRepository constructor.
        /// </summary>
        IQueryEngineHost host;
        /// <summary>
        /// Names of schema fields that had data when ImportData ran; IsPresent reads it. Property
        /// setters never add to it and it is never cleared, so repeated imports accumulate names.
        /// </summary>
        Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Creates empty storage bound to the FieldDefinitionDropdown element of the schema found
        /// by namespace id; storage must exist before Schema is set because the property forwards
        /// to it.
        /// </summary>
        public FieldDefinitionDropdown(IApplicationRepository app)
        {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "FieldDefinitionDropdown";
            this.App = app;
        }

        /// <summary>
        /// GetChanges uses this to make an empty record with the same schema and element as an
        /// existing one.
        /// </summary>
        public FieldDefinitionDropdown(global::ZenriNex.Schema schema, global::ZenriNex.Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Assigns no storage here, so members that use storage depend on what the base class
        /// provides.
        /// </summary>
        public FieldDefinitionDropdown()
        {}

        public FieldDefinitionDropdown(IDataSource source)
            :this(source, true)
        {}

        /// <summary>
        /// ImportData runs before Schema is taken from source, so in copy mode the import reads
        /// Schema from the empty storage created just before. The source must implement
        /// IProvidesSchema, or the casts throw InvalidCastException.
        /// </summary>
        public FieldDefinitionDropdown(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns a record of the same schema and element with ChangesOnly set. An Unchanged
        /// record, or one with no changed-fields table, yields an empty record; otherwise each
        /// field name recorded by ChangedField is copied across. Example: after Title and Position
        /// are set, the result holds only those two values, and the change-status entry itself is
        /// not copied.
        /// </summary>
        public FieldDefinitionDropdown GetChanges()
        {
            FieldDefinitionDropdown ret = new FieldDefinitionDropdown(Schema, (Schema.ComplexType)Schema.FindElement(SchemaElementName));
            ret.ChangesOnly = true;

            if (ChangeStatus == ChangeStatus.Unchanged)
                return ret;

            if (storage.Contains(ChangedFieldsID))
            {
                Hashtable wasLoaded = (Hashtable)storage[ChangedFieldsID];
                foreach (string wlKey in wasLoaded.Keys)
                {
                    ret.storage[wlKey] = storage[wlKey];
                }
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// A missing "___ChangeStatus" entry reads as Unchanged, so a new or imported record
        /// without it counts as Unchanged. Setting the status writes the entry directly and does
        /// not go through ChangedField.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus"))
                    return ChangeStatus.Unchanged;
                else
                    return (ChangeStatus)storage["___ChangeStatus"];
            }
            set { storage["___ChangeStatus"] = value; }
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }

        /// <summary>
        /// True only for names recorded by ImportData; a field assigned through its property after
        /// the import still reports false.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks the element up again on each call; app must not be null.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionDropdown");
        }

        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionDropdown").FindField(fieldName);
        }

        /// <summary>
        /// Query request details that can list fields with an aggregate type.
        /// </summary>
        [CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Copies any existing Fields array into a list, appends the new reference and writes
            /// back a new array; a null Fields starts empty. Example: with two fields already
            /// listed, the call leaves an array of three, the new one last.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                List<FieldReference> refs = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                FieldReference newfield = new FieldReference((string)field);
                newfield.AggregateType = aggType;
                refs.Add(newfield);
                this.Fields = refs.ToArray();
            }
        }

        /// <summary>
        /// Accepts only an IDataSourceNode, else InvalidCastException. In copy mode the data goes
        /// into a new XmlInfoSet bound to this record's current schema and element; without copy
        /// the argument itself becomes storage. Then every field of the source's complex type that
        /// has non-null child data is marked in initializedFields.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (!(data is IDataSourceNode)) throw new InvalidCastException();

            if (copyData)
            {
                XmlInfoSet copy = new XmlInfoSet();
                copy.Schema = this.Schema;
                copy.SchemaElementName = this.SchemaElementName;
                copy.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = copy;
            }
            else
                storage = (XmlInfoSet)data;

            // The field list comes from the source's own schema and element, not this record's, so
            // the source must implement IProvidesSchema and name a complex type.
            Schema.ComplexType ctype = (Schema.ComplexType)((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
            foreach(Schema.ElementField ctypeField in ctype.Fields.Values)
                if(data.GetChildData(ctypeField.Name) != null)
                    initializedFields[ctypeField.Name] = true;
        }

        /// <summary>
        /// Schema and element name live on the storage object, so replacing storage in ImportData
        /// replaces them as well.
        /// </summary>
        public override global::ZenriNex.Schema Schema
        {
            get {return storage.Schema;}
            set {storage.Schema = value;}
        }

        public override string SchemaElementName
        {
            get {return storage.SchemaElementName;}
            set {storage.SchemaElementName = value;}
        }

        /// <summary>
        /// Marks the record Changed and adds fieldName to the changed-fields table, creating the
        /// table when the entry holds null or DBNull; changing one field repeatedly leaves a single
        /// entry.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
                ChangeStatus = ChangeStatus.Changed;
                if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
                    storage[ChangedFieldsID] = new Hashtable();
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                changedFields[fieldName] = true;
        }

        /// <summary>
        /// Returns a new services object on each call, built from app.Host.
        /// </summary>
        public FieldDefinitionDropdownTypeServices Services(IApplicationRepository app)
        {
            return new FieldDefinitionDropdownTypeServices(app.Host);
        }

        /// <summary>
        /// Null or DBNull reads as an empty string, so an unset Title looks like an empty one;
        /// IsPresent tells them apart for imported data. The setter stores the value and then
        /// records the change.
        /// </summary>
        public string Title
        {
            get
            {
                object tmp = storage["Title"];
                if(tmp == null || tmp == DBNull.Value) return "";
                return (string)tmp;
            }
            set
            {
                storage["Title"] = value;
                ChangedField("Title");
            }
        }

        /// <summary>
        /// Typed token carrying the field name; the shared instance lives in Fields.
        /// </summary>
        [CeliumGenerated()]
        public class TitleField : BaseField{ public TitleField(string a) : base(a) {} }

        public string Icon
        {
            get
            {
                object tmp = storage["Icon"];
                if(tmp == null || tmp == DBNull.Value) return "";
                return (string)tmp;
            }
            set
            {
                storage["Icon"] = value;
                ChangedField("Icon");
            }
        }

        [CeliumGenerated()]
        public class IconField : BaseField{ public IconField(string a) : base(a) {} }

        /// <summary>
        /// Missing or DBNull reads as 0.0; a stored value of any other type throws
        /// InvalidCastException on the unboxing cast.
        /// </summary>
        public double Position
        {
            get
            {
                object tmp = storage["Position"];
                if(tmp == null || tmp == DBNull.Value) return 0.0;
                return (double)tmp;
            }
            set
            {
                storage["Position"] = value;
                ChangedField("Position");
            }
        }

        [CeliumGenerated()]
        public class PositionField : BaseField{ public PositionField(string a) : base(a) {} }

        public string InternalName
        {
            get
            {
                object tmp = storage["InternalName"];
                if(tmp == null || tmp == DBNull.Value) return "";
                return (string)tmp;
            }
            set
            {
                storage["InternalName"] = value;
                ChangedField("InternalName");
            }
        }

        [CeliumGenerated()]
        public class InternalNameField : BaseField{ public InternalNameField(string a) : base(a) {} }

        public string _CreatedBy
        {
            get
            {
                object tmp = storage["_CreatedBy"];
                if(tmp == null || tmp == DBNull.Value) return "";
                return (string)tmp;
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }

        [CeliumGenerated()]
        public class _CreatedByField : BaseField{ public _CreatedByField(string a) : base(a) {} }

        /// <summary>
        /// Missing or DBNull reads as Utility.NullDate rather than throwing.
        /// </summary>
        public DateTime _CreatedDate
        {
            get
            {
                object tmp = storage["_CreatedDate"];
                if(tmp == null || tmp == DBNull.Value) return Utility.NullDate;
                return (DateTime)tmp;
            }
            set
            {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }

        [CeliumGenerated()]
        public class _CreatedDateField : BaseField{ public _CreatedDateField(string a) : base(a) {} }

        public string _ModifiedBy
        {
            get
            {
                object tmp = storage["_ModifiedBy"];
                if(tmp == null || tmp == DBNull.Value) return "";
                return (string)tmp;
            }
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }

        [CeliumGenerated()]
        public class _ModifiedByField : BaseField{ public _ModifiedByField(string a) : base(a) {} }

        public DateTime _ModifiedDate
        {
            get
            {
                object tmp = storage["_ModifiedDate"];
                if(tmp == null || tmp == DBNull.Value) return Utility.NullDate;
                return (DateTime)tmp;
            }
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }

        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField{ public _ModifiedDateField(string a) : base(a) {} }

        /// <summary>
        /// Same pattern as the string fields above: null or DBNull reads as an empty string, and
        /// the setter records the change.
        /// </summary>
        public string ID
        {
            get
            {
                object tmp = storage["ID"];
                if(tmp == null || tmp == DBNull.Value) return "";
                return (string)tmp;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        [CeliumGenerated()]
        public class IDField : BaseField{ public IDField(string a) : base(a) {} }

        /// <summary>
        /// Forwards to the base one-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data){ base.ImportData(data);}
        /// <summary>
        /// Carries one field name; the implicit string operator lets a token stand wherever a name
        /// string is needed, as in Sort and AddField.
        /// </summary>
        [CeliumGenerated()]
        public class BaseField
        {
            private string field;
            public BaseField(string field){this.field =field;}
            public static implicit operator string(FieldDefinitionDropdown.BaseField bf){return bf.field;}
        }

        /// <summary>
        /// Holds query predicate text built by Pred.
        /// </summary>
        [CeliumGenerated()]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Each method builds "Name =" followed by the value. String and date values are wrapped in
        /// double quotes; Position uses an empty quote, so numbers stay bare. For example,
        /// Position(2.5) gives Position =2.5 and Title("Home") gives Title ="Home". A null string
        /// argument throws NullReferenceException at val.ToString().
        /// </summary>
        [CeliumGenerated()]
        public class Pred
        {
            public static FieldDefinitionDropdown.Predicate Title(string val)
            {
                string quote = "\"";
                Predicate predicate = new Predicate();
                predicate.Text = "Title =" + quote + val.ToString() + quote;
                return predicate;
            }
            public static FieldDefinitionDropdown.Predicate Icon(string val)
            {
                string quote = "\"";
                Predicate predicate = new Predicate();
                predicate.Text = "Icon =" + quote + val.ToString() + quote;
                return predicate;
            }
            public static FieldDefinitionDropdown.Predicate Position(double val)
            {
                string quote = "";
                Predicate predicate = new Predicate();
                predicate.Text = "Position =" + quote + val.ToString() + quote;
                return predicate;
            }
            public static FieldDefinitionDropdown.Predicate InternalName(string val)
            {
                string quote = "\"";
                Predicate predicate = new Predicate();
                predicate.Text = "InternalName =" + quote + val.ToString() + quote;
                return predicate;
            }
            public static FieldDefinitionDropdown.Predicate _CreatedBy(string val)
            {
                string quote = "\"";
                Predicate predicate = new Predicate();
                predicate.Text = "_CreatedBy =" + quote + val.ToString() + quote;
                return predicate;
            }
            /// <summary>
            /// The date is written with DateTime.ToString(), so its text follows the current
            /// culture's format.
            /// </summary>
            public static FieldDefinitionDropdown.Predicate _CreatedDate(DateTime val)
            {
                string quote = "\"";
                Predicate predicate = new Predicate();
                predicate.Text = "_CreatedDate =" + quote + val.ToString() + quote;
                return predicate;
            }
            public static FieldDefinitionDropdown.Predicate _ModifiedBy(string val)
            {
                string quote = "\"";
                Predicate predicate = new Predicate();
                predicate.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
                return predicate;
            }
            public static FieldDefinitionDropdown.Predicate _ModifiedDate(DateTime val)
            {
                string quote = "\"";
                Predicate predicate = new Predicate();
                predicate.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
                return predicate;
            }
            public static FieldDefinitionDropdown.Predicate ID(string val)
            {
                string quote = "\"";
                Predicate predicate = new Predicate();
                predicate.Text = "ID =" + quote + val.ToString() + quote;
                return predicate;
            }
        }

        /// <summary>
        /// Shared field tokens, one per property, so callers need not construct their own.
        /// </summary>
        [CeliumGenerated()]
        public class Fields
        {
            public static FieldDefinitionDropdown.TitleField Title = new FieldDefinitionDropdown.TitleField("Title");
            public static FieldDefinitionDropdown.IconField Icon = new FieldDefinitionDropdown.IconField("Icon");
            public static FieldDefinitionDropdown.PositionField Position = new FieldDefinitionDropdown.PositionField("Position");
            public static FieldDefinitionDropdown.InternalNameField InternalName = new FieldDefinitionDropdown.InternalNameField("InternalName");
            public static FieldDefinitionDropdown._CreatedByField _CreatedBy = new FieldDefinitionDropdown._CreatedByField("_CreatedBy");
            public static FieldDefinitionDropdown._CreatedDateField _CreatedDate = new FieldDefinitionDropdown._CreatedDateField("_CreatedDate");
            public static FieldDefinitionDropdown._ModifiedByField _ModifiedBy = new FieldDefinitionDropdown._ModifiedByField("_ModifiedBy");
            public static FieldDefinitionDropdown._ModifiedDateField _ModifiedDate = new FieldDefinitionDropdown._ModifiedDateField("_ModifiedDate");
            public static FieldDefinitionDropdown.IDField ID = new FieldDefinitionDropdown.IDField("ID");
        }
    }

    /// <summary>
    /// Same role as FieldDefinitionDropdownTypeServices, for flags field definitions.
    /// </summary>
    [CeliumGenerated()]
    public class FieldDefinitionFlagsTypeServices
    {
        private IQueryEngineHost host;

        public static FieldDefinitionFlagsTypeServices Instance (AppObjects app)
        {
            return new FieldDefinitionFlagsTypeServices(app.Host);
        }

        public FieldDefinitionFlagsTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }

    /// <summary>
    /// Same structure as FieldDefinitionDropdownSequence, holding FieldDefinitionFlags items under
    /// the FieldDefinitionFlags element; the notes on that class apply member by member.
    /// </summary>
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType(TypeName="FieldDefinitionFlags", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class FieldDefinitionFlagsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        private XmlSequence sequence;
        public bool ChangesOnly;

        /// <summary>
        /// As with the dropdown list, a null or empty array converts to null rather than to an
        /// empty list.
        /// </summary>
        public static implicit operator FieldDefinitionFlagsSequence(System.Array arr)
        {
            if (arr == null || arr.Length == 0)
                return null;
            FieldDefinitionFlagsSequence ret = new FieldDefinitionFlagsSequence();
            ret.AddArray(arr);
            return ret;
        }

        public override ZenriNex.XmlSequence GetSequence()
        {
            return sequence;
        }

        public override System.Type GetNodeType()
        {
            return typeof(BribeNia.DbFramework.Schema.FieldDefinitionFlags);
        }

        /// <summary>
        /// Binds the empty list to the schema found by namespace id and the FieldDefinitionFlags
        /// element.
        /// </summary>
        public  FieldDefinitionFlagsSequence(IApplicationRepository app)
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFlags";
        }

        public  FieldDefinitionFlagsSequence()
        {
            sequence = new XmlSequence();
        }

        public  FieldDefinitionFlagsSequence(IDataSourceSequence seq)
        {
            sequence = new XmlSequence(seq);
        }

        public FieldDefinitionFlagsSequence(IDataSource source)
            :this(source, true)
        {
        }

        public FieldDefinitionFlagsSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }

        public void Sort(bool ascDesc, FieldDefinitionFlags.BaseField field)
        {
            Sort(new object[]{ascDesc, (string)field});
        }

        public int Count
        {
            get {return sequence.Count;}
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return sequence;
        }

        public override IDataSourceSequence ExportData()
        {
            return sequence;
        }

        public void ImportData(IDataSource data)
        {
            ImportData(data, true);
        }

        /// <summary>
        /// A node is wrapped in a one-element list first; copy mode imports into a new list and
        /// throws InvalidCastException for non-sequences, while non-copy mode casts the argument to
        /// XmlSequence.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            // Prepare the argument as a IDataSourceSequence, whether it is already or not.
            if (data is IDataSourceNode)
                data = new XmlSequence(false, new object[]{data});

            if (copy)
            {
                if (!(data is IDataSourceSequence))
                    throw new InvalidCastException();

                XmlSequence seq = new XmlSequence(false);
                seq.ImportData(data as IDataSourceSequence);
                sequence = seq;
            }
            else
                sequence = (XmlSequence)data;
        }

        public override Schema Schema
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
        /// One-based like the dropdown list; reads wrap the stored element without copying, and
        /// writes mark the record Changed first.
        /// </summary>
        public FieldDefinitionFlags this[int index]
        {
            get
            {
                FieldDefinitionFlags val = new FieldDefinitionFlags(sequence[index - 1] as IDataSource , false);
                return val;
            }
            set
            {
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                sequence[index - 1] = value.ExportData();
            }
        }

        /// <summary>
        /// Marks the item New so that GetChanges picks it up.
        /// </summary>
        public void Add(FieldDefinitionFlags item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            sequence.Add(item.ExportData());
        }

        public FieldDefinitionFlags Find(FieldDefinitionFlags.BaseField field, object val)
        {
            IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
            if (node == null)
                return null;
            return new FieldDefinitionFlags(node, false);
        }

        public void Insert(int position, FieldDefinitionFlags item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }

        /// <summary>
        /// The item is marked Deleted before its data is removed from the list.
        /// </summary>
        public void Remove(FieldDefinitionFlags item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        public int IndexOf(FieldDefinitionFlags item)
        {
            return sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Collects field-level changes from every element whose status is not Unchanged; an empty
        /// list gives an empty result with ChangesOnly set.
        /// </summary>
        public FieldDefinitionFlagsSequence GetChanges()
        {
            FieldDefinitionFlagsSequence ret = new FieldDefinitionFlagsSequence();
            ret.ChangesOnly = true;
            foreach (IDataSourceNode nd in sequence)
            {
                FieldDefinitionFlags fd = new FieldDefinitionFlags(nd);
                if (fd.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
                    ret.Add(fd.GetChanges());
            }
            return ret;
        }

    }

    #endregion
}
