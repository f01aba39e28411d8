/*
 * Wraps one field-definition-constraint record, held in an XmlInfoSet called storage, behind typed
 * properties, and wraps a list of derives-from records, held in an XmlSequence, behind a 1-based
 * collection. Each property setter writes its value into storage under the field's name and then
 * calls ChangedField. ChangedField sets the status to Changed and records the field name in a
 * Hashtable that lives inside storage under a reserved key. GetChanges reads that table to build a
 * partial copy. ImportData either copies or adopts a data source and notes which schema fields
 * carried data, which IsPresent then reports. The nested Fields, Pred and QueryRequest helpers
 * turn field names into query pieces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using Radeo;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
    #region Type FieldDefinitionConstraint
    /// <summary>
    /// This class encapsulates the business rules of the Field Definition Constraint Data Type as defined in the schema.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionConstraint")]
    public class FieldDefinitionConstraint : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionConstraint
    {
        /// <summary>
        /// Reserved storage key for the Hashtable of changed field names. The same key is passed to
        /// XmlInfoSet.ImportData when data is copied in.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary> Determines whether the object represents a subset/changes (True) or an entire Data Type (False).</summary>
        public bool ChangesOnly = false;
        #region IFieldDefinitionConstraint Members

        /// <summary>
        /// Assigned only by the IApplicationRepository constructor, so it stays null on every other
        /// construction path.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Keys are the field names that had child data when ImportData last ran. Only ImportData
        /// adds keys, the property setters never do, and nothing removes them, so a later import
        /// keeps the earlier entries.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();

        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            public void AddField(BaseField field, AggregateType aggType)
            {
                // Fields is rebuilt on every call, so references appear in call order. Two calls,
                // for example with GroupName and then ID, leave a two-element array in that order.
                // A null Fields starts an empty list.
                List<FieldReference> fl = (Fields == null) ? new List<FieldReference>() : new List<FieldReference>(Fields);
                FieldReference fr = new FieldReference(field);
                fr.AggregateType = aggType;
                fl.Add(fr);
                Fields = fl.ToArray();
            }
        }
        [CeliumGenerated]
        public class BaseField
        {
            string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            /// <summary>
            /// Lets any BaseField stand where a string is expected, such as in IsPresent or the
            /// cast in Sort, and it yields the column name it was built with.
            /// </summary>
            public static implicit operator string(BaseField bf) { return bf.field; }
        }

        [CeliumGenerated]
        public class GroupNameField : BaseField
        {
            public GroupNameField(string a) : base(a) { }
        }

        [CeliumGenerated]
        public class ConstraintTypeField : BaseField
        {
            public ConstraintTypeField(string a) : base(a) { }
        }

        [CeliumGenerated]
        public class Field1Field : BaseField
        {
            public Field1Field(string a) : base(a) { }
        }

        [CeliumGenerated]
        public class Field2Field : BaseField
        {
            public Field2Field(string a) : base(a) { }
        }

        [CeliumGenerated]
        public class Field3Field : BaseField
        {
            public Field3Field(string a) : base(a) { }
        }

        [CeliumGenerated]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a) : base(a) { }
        }

        [CeliumGenerated]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a) : base(a) { }
        }

        [CeliumGenerated]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a) : base(a) { }
        }

        [CeliumGenerated]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a) : base(a) { }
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

        [CeliumGenerated]
        public class Pred
        {
            /// <summary>
            /// Produces text of the form GroupName ="value", with the value wrapped in double
            /// quotes. Pred.GroupName("Keys"), for example, gives GroupName ="Keys". A null val
            /// throws NullReferenceException at val.ToString().
            /// </summary>
            public static Predicate GroupName(string val)
            {
                string q = "\"";
                Predicate p = new Predicate();
                p.Text = "GroupName =" + q + val.ToString() + q;
                return p;
            }

            public static Predicate ConstraintType(string val)
            {
                string q = "\"";
                Predicate p = new Predicate();
                p.Text = "ConstraintType =" + q + val.ToString() + q;
                return p;
            }

            public static Predicate Field1(string val)
            {
                string q = "\"";
                Predicate p = new Predicate();
                p.Text = "Field1 =" + q + val.ToString() + q;
                return p;
            }

            public static Predicate Field2(string val)
            {
                string q = "\"";
                Predicate p = new Predicate();
                p.Text = "Field2 =" + q + val.ToString() + q;
                return p;
            }

            public static Predicate Field3(string val)
            {
                string q = "\"";
                Predicate p = new Predicate();
                p.Text = "Field3 =" + q + val.ToString() + q;
                return p;
            }

            public static Predicate _CreatedBy(string val)
            {
                string q = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedBy =" + q + val.ToString() + q;
                return p;
            }

            /// <summary>
            /// The date is written with DateTime.ToString(), so its text follows the current
            /// culture's format.
            /// </summary>
            public static Predicate _CreatedDate(DateTime val)
            {
                string q = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedDate =" + q + val.ToString() + q;
                return p;
            }

            public static Predicate _ModifiedBy(string val)
            {
                string q = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedBy =" + q + val.ToString() + q;
                return p;
            }

            public static Predicate _ModifiedDate(DateTime val)
            {
                string q = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedDate =" + q + val.ToString() + q;
                return p;
            }

            public static Predicate ID(string val)
            {
                string q = "\"";
                Predicate p = new Predicate();
                p.Text = "ID =" + q + val.ToString() + q;
                return p;
            }

        }

        [CeliumGenerated]
        public class Fields
        {
            /// <summary>
            /// Each instance holds exactly the key that the matching property below uses for
            /// storage, so these can be passed to IsPresent, Sort or QueryRequest.AddField.
            /// </summary>
            public static GroupNameField GroupName= new GroupNameField("GroupName");
            public static ConstraintTypeField ConstraintType= new ConstraintTypeField("ConstraintType");
            public static Field1Field Field1= new Field1Field("Field1");
            public static Field2Field Field2= new Field2Field("Field2");
            public static Field3Field Field3= new Field3Field("Field3");
            public static _CreatedByField _CreatedBy= new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate= new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy= new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate= new _ModifiedDateField("_ModifiedDate");
            public static IDField ID= new IDField("ID");
        }

        /// <summary>
        /// Storage must exist before Schema and SchemaElementName are set, because both properties
        /// write through to storage. The schema id is the same one named in the XmlType attribute.
        /// </summary>
        public FieldDefinitionConstraint(IApplicationRepository app)
        {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "FieldDefinitionConstraint";
            this.App = app;
        }
        /// <summary>
        /// Leaves host and App unset; only the schema and element name are taken from the
        /// arguments.
        /// </summary>
        public FieldDefinitionConstraint(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        /// <summary>
        /// Creates no storage here, and Schema, SchemaElementName and every property read or write
        /// through storage.
        /// </summary>
        public FieldDefinitionConstraint()
        {
        }

        public FieldDefinitionConstraint(IDataSource source) : this(source, true) { }

        /// <summary>
        /// The empty storage is created first so that ImportData can read this.Schema without a
        /// null reference. The source's schema and element name are applied afterwards to whichever
        /// storage ImportData left in place. The source must implement IProvidesSchema, or the
        /// casts throw InvalidCastException.
        /// </summary>
        public FieldDefinitionConstraint(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Builds a fresh object with the same schema and element and copies in only the values of
        /// the field names recorded by ChangedField. If GroupName and Field1 were set, for example,
        /// the result holds just those two. The copy's values are written straight into its storage
        /// rather than through setters, so the result has no status key and no changed-field table,
        /// and it reports NoChange. An object with NoChange status, or one with no recorded fields,
        /// yields an empty copy. Schema must be non-null for FindElement.
        /// </summary>
        public FieldDefinitionConstraint GetChanges()
        {
            FieldDefinitionConstraint fd =
                new FieldDefinitionConstraint(this.Schema, this.Schema.FindElement(SchemaElementName));
            fd.ChangesOnly = true;
            if (ChangeStatus == ZenriNex.ChangeStatus.NoChange) return fd;

            if (storage.Contains(ChangedFieldsID))
            {
                Hashtable ht = (Hashtable)storage[ChangedFieldsID];
                foreach (string key in ht.Keys)
                {
                    fd.storage[key] = storage[key];
                }
                return fd;
            }
            else
            {
                return fd;
            }
        }

        public ChangeStatus ChangeStatus 
        {
            get
            {
                // The status is kept inside storage under its own key, so it belongs to the same
                // XmlInfoSet that ImportData copies or adopts. A missing key reads as NoChange.
                if (storage.Contains("___ChangeStatus")) 
                {
                    return (ChangeStatus)storage["___ChangeStatus"];
                }
                else
                {
                    return ZenriNex.ChangeStatus.NoChange;
                }
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData ();
        }


        /// <summary>Checks whether the given field of the FieldDefinitionConstraint object has been initialized.</summary>
        /// <param name="field">The field you wish to check for.</param>
        /// <returns>True if Initialized; False if Not Initialized.</returns>
        public bool IsPresent(FieldDefinitionConstraint.BaseField field)
        {
            // The cast goes through BaseField's implicit string conversion.
            return IsPresent((string)field);
        }

        public bool IsPresent(string fieldName)
        {
            // Reflects only what ImportData saw. A field assigned through a setter after
            // construction is not counted as present.
            return initializedFields.Contains(fieldName);
        }

        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionConstraint");
        }

        /// <summary>
        /// Looks up the schema by the same fixed id as the first constructor and returns whatever
        /// FindField gives for the name.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return
                app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").
                    FindElement("FieldDefinitionConstraint").FindField(fieldName);
        }

        public override void ImportData(IDataSource data, bool copyData)
        {
            // Only single-node sources are accepted; anything else, such as a sequence, throws
            // InvalidCastException.
            if (!(data is IDataSourceNode)) throw new InvalidCastException();
            if (copyData == true)
            {
                // Copy path: a new XmlInfoSet takes this object's current schema and element name,
                // imports the node and replaces storage. The caller's data is left separate from
                // this object.
                XmlInfoSet info = new XmlInfoSet();
                info.Schema = this.Schema;
                info.SchemaElementName = this.SchemaElementName;
                info.ImportData((IDataSourceNode)data, ChangedFieldsID);
                this.storage = info;
            }
            else
            {
                // Adopt path: storage becomes the passed object itself, so later setter writes
                // change the caller's data. The cast throws InvalidCastException if the node is
                // not an XmlInfoSet.
                this.storage = (XmlInfoSet)data;
            }
            // Walks the fields of the source's own schema element, not this.Schema. A field counts
            // as initialized when the source has non-null child data for it.
            foreach (ZenriNex.Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(ef.Name)!=null) initializedFields[ef.Name]= true;
            }
        }


        #endregion

        /// <summary>
        /// Both schema properties delegate to storage, so they fail if storage has not been
        /// created.
        /// </summary>
        public override ZenriNex.Schema Schema
        {
            get
            {
                return storage.Schema;
            }
            set
            {
                this.storage.Schema = value;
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

        /// <summary>
        /// Always overwrites the status with Changed, so an object marked New becomes Changed once
        /// any setter runs. The table is created lazily when the key holds null or DBNull. Setting
        /// the same field twice leaves one entry.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if ((storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null))
            {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable h = (Hashtable)storage[ChangedFieldsID];
            h[fieldName] = true;
        }

        public FieldDefinitionConstraintTypeServices Services(IApplicationRepository app)
        {
            // Builds a new services object from app.Host on every call.
            return new FieldDefinitionConstraintTypeServices(app.Host);
        }

        public string GroupName
        {
            get
            {
                // A missing or DBNull value reads as an empty string, so an unset field and an
                // empty one look the same here; IsPresent tells them apart for imported data.
                object rawData = storage["GroupName"];
                if (rawData == null || rawData == DBNull.Value) return "";
                else return (string) rawData;
            }
            set
            {
                storage["GroupName"] = value;
                this.ChangedField("GroupName");
            }
        }

        public ConstraintTypes ConstraintType
        {
            get
            {
                // The enum is stored as its name text, for example ConstraintTypes.Index is stored
                // as "Index". A missing value falls back to Index. A stored name that is not a
                // ConstraintTypes member makes Enum.Parse throw ArgumentException.
                object rawData = storage["ConstraintType"];
                if (rawData == null || rawData == DBNull.Value) return ConstraintTypes.Index;
                else return (ConstraintTypes) Enum.Parse(typeof (ConstraintTypes), rawData.ToString());
            }
            set
            {
                storage["ConstraintType"] = value.ToString();
                this.ChangedField("ConstraintType");
            }
        }

        public string Field1
        {
            get
            {
                object rawData = storage["Field1"];
                if (rawData == null || rawData == DBNull.Value) return "";
                else return (string) rawData;
            }
            set
            {
                storage["Field1"] = value;
                this.ChangedField("Field1");
            }
        }

        public string Field2
        {
            get
            {
                object rawData = storage["Field2"];
                if (rawData == null || rawData == DBNull.Value) return "";
                else return (string) rawData;
            }
            set
            {
                storage["Field2"] = value;
                this.ChangedField("Field2");
            }
        }

        public string Field3
        {
            get
            {
                object rawData = storage["Field3"];
                if (rawData == null || rawData == DBNull.Value) return "";
                else return (string) rawData;
            }
            set
            {
                storage["Field3"] = value;
                this.ChangedField("Field3");
            }
        }

        public string _CreatedBy
        {
            get
            {
                object rawData = storage["_CreatedBy"];
                if (rawData == null || rawData == DBNull.Value) return "";
                else return (string) rawData;
            }
            set
            {
                storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }

        public System.DateTime _CreatedDate
        {
            get
            {
                object rawData = storage["_CreatedDate"];
                // A missing value falls back to Utility.NullDate. Any stored object that is not a
                // boxed DateTime makes the unboxing cast throw InvalidCastException.
                if (rawData == null || rawData == DBNull.Value) return Utility.NullDate ;
                else return (System.DateTime) rawData;
            }
            set
            {
                storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }

        public string _ModifiedBy
        {
            get
            {
                object rawData = storage["_ModifiedBy"];
                if (rawData == null || rawData == DBNull.Value) return "";
                else return (string) rawData;
            }
            set
            {
                storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }

        public System.DateTime _ModifiedDate
        {
            get
            {
                object rawData = storage["_ModifiedDate"];
                if (rawData == null || rawData == DBNull.Value) return Utility.NullDate ;
                else return (System.DateTime) rawData;
            }
            set
            {
                storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }

        public string ID
        {
            get
            {
                object rawData = storage["ID"];
                if (rawData == null || rawData == DBNull.Value) return "";
                else return (string) rawData;
            }
            set
            {
                storage["ID"] = value;
                this.ChangedField("ID");
            }
        }

        /// <summary>
        /// Routes the one-argument interface call to the base class's one-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

    }
    #endregion

    #region Type FieldDefinitionDerivesFromTypeServices
    /// <summary>
    /// This class holds the Type Services object for Field Definition Derives From data types.
    /// </summary>
    [CeliumGenerated]
    public class FieldDefinitionDerivesFromTypeServices
    {
        /// <summary>
        /// Set only by the constructor; Instance creates a new object on each call.
        /// </summary>
        private IQueryEngineHost host;
		public static FieldDefinitionDerivesFromTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionDerivesFromTypeServices(app.Host);
		}

        public FieldDefinitionDerivesFromTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }

    }
    #endregion

    #region Type FieldDefinitionDerivesFromSequence
    /// <summary>
    /// This class encapsulates the business rules of the Field Definition Derives From Data Type as defined in the schema.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionDerivesFrom")]
    public class FieldDefinitionDerivesFromSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        /// <summary>
        /// Holds the exported data of every item. Count, the indexer, Add, Remove and the schema
        /// properties all delegate to it.
        /// </summary>
        private XmlSequence sequence;
        /// <summary> Determines whether the object represents a subset/changes (True) or an entire Data Type (False).</summary>
        public bool ChangesOnly = false;

        #region ISupportsSaxda Members

        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence. Otherwise the
        /// elements are added through the base AddArray.
        /// </summary>
        public static implicit operator FieldDefinitionDerivesFromSequence(System.Array arr)
        {
            if (arr == null || arr.Length == 0) return null;

            FieldDefinitionDerivesFromSequence seq = new FieldDefinitionDerivesFromSequence();
            seq.AddArray(arr);

            return seq;
        }

        public override XmlSequence GetSequence()
        {
            return sequence;
        }

        public override Type GetNodeType()
        {
            return typeof(FieldDefinitionDerivesFrom);
        }

        /// <summary>
        /// The sequence is created before Schema and SchemaElementName are assigned, because both
        /// write into it.
        /// </summary>
        public FieldDefinitionDerivesFromSequence(IApplicationRepository app)
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "FieldDefinitionDerivesFrom";
        }

        public FieldDefinitionDerivesFromSequence()
        {
            sequence = new XmlSequence();
        }

        /// <summary>
        /// Wraps the given sequence without setting a schema or element name.
        /// </summary>
        public FieldDefinitionDerivesFromSequence(IDataSourceSequence seq)
        {
            sequence = new XmlSequence(seq);
        }

        public FieldDefinitionDerivesFromSequence(IDataSource source) : this(source, true)
        {
        }

        public FieldDefinitionDerivesFromSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }

        public void Sort(bool ascDesc, FieldDefinitionDerivesFrom.BaseField field)
        {
            // Passes the direction flag and the field's column name together as an object array to
            // the base Sort.
            base.Sort(new object[]{ascDesc, (string)field});
        }

        public int Count
        {
            get { return sequence.Count; }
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

        public void ImportData(IDataSource data, bool copy)
        {
            // A single node is first wrapped in a one-element XmlSequence, so both paths handle
            // sequences only. The copy path imports into a fresh XmlSequence. The adopt path keeps
            // the object itself and throws InvalidCastException if it is not an XmlSequence.
            if (data is IDataSourceNode) data = new XmlSequence(false, new object[] {data});
            if (copy == true)
            {
                if (!(data is IDataSourceSequence)) throw new InvalidCastException();
                this.sequence = new XmlSequence(false);
                sequence.ImportData((IDataSourceSequence)data);
            }
            else sequence = (XmlSequence)data;
        }

        public override ZenriNex.Schema Schema
        {
            get
            {
                return sequence.Schema;
            }
            set
            {
                sequence.Schema = value;
            }
        }

        public override string SchemaElementName
        {
            get
            {
                return sequence.SchemaElementName;
            }
            set
            {
                sequence.SchemaElementName = value;
            }
        }

        public FieldDefinitionDerivesFrom this[int index]
        {
            get
            {
                // The index is 1-based: this[1] reads sequence[0]. The wrapper is built with false
                // for copy.
                FieldDefinitionDerivesFrom val = new FieldDefinitionDerivesFrom(sequence[index - 1] as IDataSource, false);
                return val;
            }
            set
            {
                // The value is marked Changed before it is exported, so the stored data carries
                // that status.
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                sequence[index - 1] = value.ExportData();
            }
        }

        public void Add(FieldDefinitionDerivesFrom item)
        {
            // Add and Insert stamp New on the item before exporting it. Insert passes position to
            // the sequence unchanged, unlike the indexer, which subtracts one.
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            sequence.Add(item.ExportData());
        }

        public FieldDefinitionDerivesFrom Find(FieldDefinitionDerivesFrom.BaseField field, object val)
        {
            // Returns null when the sequence finds nothing or finds something that is not a node.
            IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;

            if (node == null) return null;
            return (new FieldDefinitionDerivesFrom(node, false));
        }

        public void Insert(int position, FieldDefinitionDerivesFrom item)
        {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }

        public void Remove(FieldDefinitionDerivesFrom item)
        {
            // The item is marked Deleted and then its exported data is removed. Removed items are
            // no longer in the sequence, so GetChanges does not visit them.
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        public int IndexOf(FieldDefinitionDerivesFrom item)
        {
            // The position comes straight from the sequence with no one-based adjustment, unlike
            // the indexer.
            return sequence.IndexOf(item.ExportData());
        }

        public FieldDefinitionDerivesFromSequence GetChanges()
        {
            // The result carries no schema or element name. Each stored node is wrapped, and those
            // whose status is not NoChange contribute their own GetChanges result. Because these
            // go through Add, each one is stamped New.
            FieldDefinitionDerivesFromSequence fdds = new FieldDefinitionDerivesFromSequence();
            fdds.ChangesOnly = true;
            foreach (IDataSourceNode node in sequence)
            {
                FieldDefinitionDerivesFrom fdd = new FieldDefinitionDerivesFrom(node);
                if (fdd.ChangeStatus != ZenriNex.ChangeStatus.NoChange)
                    fdds.Add(fdd.GetChanges());
            }
            return fdds;
        }

        #endregion
    }

    #endregion
}
