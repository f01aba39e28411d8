/*
 * Wraps one schema-described record (TagNavigatorAssociatedTags) and a typed sequence of
 * TagNavigator_Test records, keeping their values in a ZenriNex XmlInfoSet or XmlSequence. Each
 * property setter writes into storage and calls ChangedField, which sets ChangeStatus to Changed
 * and adds the field name to a hashtable kept in that same storage. GetChanges later copies only
 * those named fields into a fresh change-only instance. ImportData fills storage either by copying
 * a source node or by adopting it, and notes which schema fields arrived with values so IsPresent
 * can report them. The sequence stamps items New, Changed or Del as they are added, replaced or
 * removed, and its GetChanges gathers change-only copies of the items that are not Unchanged.
 * Nested Fields, Pred and QueryRequest types give typed field names for predicates and query field
 * lists.
 */
using BribeNia.AlleRix.Schema;
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;

using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

using ZenriNex;

namespace BribeNia.AlleRix.Schema
{
    [CeliumGenerated]
    [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="TagNavigatorAssociatedTags")]
    public class TagNavigatorAssociatedTags : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.ITagNavigatorAssociatedTags
    {
        /// <summary>
        /// Storage key of the hashtable holding the names of fields set through the setters;
        /// ImportData passes it to the copying import and GetChanges reads it.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// Set to true on instances produced by GetChanges, marking them as holding just the
        /// changed fields.
        /// </summary>
        public bool ChangesOnly = false;



        /// <summary>
        /// Only the repository constructor assigns this; the other constructors leave it null.
        /// </summary>
        private IQueryEngineHost host = null;

        /// <summary>
        /// The schema is looked up from the repository's host by its fixed namespace id, and the
        /// element name is fixed, so a record built this way starts empty but bound to its schema.
        /// </summary>
        public TagNavigatorAssociatedTags( IApplicationRepository app )
        {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "TagNavigatorAssociatedTags";
            this.App = app;
        }
        /// <summary>
        /// Used by GetChanges to create an empty record bound to the same schema element without a
        /// repository.
        /// </summary>
        public TagNavigatorAssociatedTags( ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype )
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Names of schema fields whose value was non-null when ImportData ran; the setters do not
        /// add to it, so IsPresent reflects imported data only.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Assigns no storage of its own.
        /// </summary>
        public TagNavigatorAssociatedTags(  ){}

        /// <summary>
        /// Copies the source by default.
        /// </summary>
        public TagNavigatorAssociatedTags( IDataSource source ) : this(source,true)
        {}
        public TagNavigatorAssociatedTags( IDataSource source , bool copy)
        {
            // A fresh info set is needed first because ImportData reads this.Schema while building
            // its copy; Schema and element name are set from the source afterwards, so they land
            // on whichever storage ImportData installed.
            storage = new XmlInfoSet();
            ImportData(source , copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }


        /// <summary>
        /// Query details whose field list can be extended with this record's typed fields.
        /// </summary>
        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            public void AddField( TagNavigatorAssociatedTags.BaseField field , AggregateType aggType)
            {
                // Fields is an array, so each call copies it into a list, appends one reference
                // and stores a new array; a null Fields starts from an empty list. Duplicates are
                // not checked, so adding the same field twice gives two references.
                List<FieldReference> fieldList = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
                FieldReference fieldRef = new FieldReference(field);
                fieldRef.AggregateType = aggType;
                fieldList.Add(fieldRef);
                Fields = fieldList.ToArray();
            }
        }
        
        /// <summary>
        /// Carries a schema field name; the subclasses below only give each field its own type.
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {
            string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            /// <summary>
            /// Lets a field be passed where a name string is expected, e.g. Fields.TagRef becomes
            /// "TagRef"; a null field throws NullReferenceException here.
            /// </summary>
            public static implicit operator string(BaseField bf)
            {
                return bf.field;
            }
        }
        
        [CeliumGenerated]
        public class CountField : BaseField
        {
            public CountField( string s ) : base(s)
            {}
        }
        
        [CeliumGenerated]
        public class TagRefField : BaseField
        {
            public TagRefField( string s ) : base(s)
            {}
        }
        
        [CeliumGenerated]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField( string s ) : base(s)
            {}
        }
        
        [CeliumGenerated]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField( string s ) : base(s)
            {}
        }
        
        [CeliumGenerated]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField( string s ) : base(s)
            {}
        }
        
        [CeliumGenerated]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField( string s ) : base(s)
            {}
        }
        
        [CeliumGenerated]
        public class IDField : BaseField
        {
            public IDField( string s ) : base(s)
            {}
        }
        
        /// <summary>
        /// Holds the text of one comparison built by Pred.
        /// </summary>
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }
        
        [CeliumGenerated]
        public class Pred
        {
            /// <summary>
            /// The quote string is empty, so numbers go in unquoted: Count(3) gives Count =3.
            /// </summary>
            public static Predicate Count(double val)
            {
                string q = ("");
                Predicate p = new Predicate();
                p.Text = "Count =" + q + val.ToString() + q;
                return p;
            }
            /// <summary>
            /// String values are wrapped in double quotes: TagRef("abc") gives TagRef ="abc". A
            /// null val throws NullReferenceException at ToString.
            /// </summary>
            public static Predicate TagRef(string val)
            {
                string q = ("\"");
                Predicate p = new Predicate();
                p.Text = "TagRef =" + q + val.ToString() + q;
                return p;
            }
            /// <summary>
            /// The date is formatted by DateTime.ToString with the current culture's default
            /// format, then quoted.
            /// </summary>
            public static Predicate _ModifiedDate(DateTime val)
            {
                string q = ("\"");
                Predicate p = new Predicate();
                p.Text = "_ModifiedDate =" + q + val.ToString() + q;
                return p;
            }
            public static Predicate _ModifiedBy(string val)
            {
                string q = ("\"");
                Predicate p = new Predicate();
                p.Text = "_ModifiedBy =" + q + val.ToString() + q;
                return p;
            }
            public static Predicate _CreatedDate(DateTime val)
            {
                string q = ("\"");
                Predicate p = new Predicate();
                p.Text = "_CreatedDate =" + q + val.ToString() + q;
                return p;
            }
            public static Predicate _CreatedBy(string val)
            {
                string q = ("\"");
                Predicate p = new Predicate();
                p.Text = "_CreatedBy =" + q + val.ToString() + q;
                return p;
            }
            public static Predicate ID(string val)
            {
                string q = ("\"");
                Predicate p = new Predicate();
                p.Text = "ID =" + q + val.ToString() + q;
                return p;
            }
        }
        /// <summary>
        /// Shared field-name instances, one per schema field of this record, for IsPresent and
        /// QueryRequest.AddField.
        /// </summary>
        [CeliumGenerated]
        public class Fields 
        {
            public static CountField Count = new CountField("Count");
            public static TagRefField TagRef = new TagRefField("TagRef");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static IDField ID = new IDField("ID");
        }

        /// <summary>
        /// Builds a copy bound to the same schema element and copies into it only the values named
        /// in the change map. A record with no change map yields an empty copy with ChangesOnly
        /// true. The copy's own ChangeStatus is not set, so it reads as Unchanged.
        /// </summary>
        public TagNavigatorAssociatedTags GetChanges()
        {
            TagNavigatorAssociatedTags changedObject =
                    new TagNavigatorAssociatedTags(this.Schema, this.Schema.FindElement(SchemaElementName));
            changedObject.ChangesOnly = true;

            //no changes, so just return the empty instance
            if (ChangeStatus == ChangeStatus.Unchanged)
                return changedObject;

            // copy the changed fields
            if (storage.Contains(ChangedFieldsID))
            {
                // Keys are field names added by ChangedField; every value is true.
                Hashtable fields = (Hashtable)storage[ChangedFieldsID];

                foreach (string field in fields.Keys)
                {
                    changedObject.storage[field] = storage[field];
                }

                return changedObject;
            }

            return changedObject;
        }

        /// <summary>
        /// Kept in storage under "___ChangeStatus", so a record that adopts another's storage
        /// without copying shares its status; a missing entry means Unchanged.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus"))
                    return ChangeStatus.Unchanged;

                return (ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// These explicit interface forms forward to BaseNode's versions.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

        /// <summary>
        /// Converts the typed field to its name through the implicit operator.
        /// </summary>
        public bool IsPresent(TagNavigatorAssociatedTags.BaseField field)
        {
            return IsPresent((string)field);
        }
        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Both helpers resolve the schema by its fixed id on every call, without caching.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("TagNavigatorAssociatedTags");
        }
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("TagNavigatorAssociatedTags").FindField(fieldName);
        }

        /// <summary>
        /// Accepts only node sources, throwing InvalidCastException otherwise. With copyData, a new
        /// info set bound to this record's current schema and element imports the node. Without it,
        /// the source must be an XmlInfoSet and itself becomes storage, so later writes through
        /// either object show in both.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (!(data is IDataSourceNode))
                throw (new InvalidCastException());

            if (copyData)
            {
                XmlInfoSet infoSetCopy = new XmlInfoSet();
                infoSetCopy.Schema = this.Schema;
                infoSetCopy.SchemaElementName = SchemaElementName;

                infoSetCopy.ImportData(data as IDataSourceNode, ChangedFieldsID);

                storage = infoSetCopy;
            }
            else
            {
                storage = (XmlInfoSet)data;
            }

            // Fields are enumerated from the source's own schema element, not this record's.
            // initializedFields is not cleared first, so names from earlier imports stay.
            foreach (ZenriNex.Schema.ElementField fieldDef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                // if the field value is not kept, DataSource returns a null value
                if (data.GetChildData(fieldDef.Name) != null)
                    initializedFields[fieldDef.Name] = true;
            }
        }

        /// <summary>
        /// Schema and SchemaElementName read and write through storage, so they require storage to
        /// be an XmlInfoSet and follow it when ImportData replaces storage.
        /// </summary>
        public override ZenriNex.Schema Schema
        {
            get
            {
                return ((XmlInfoSet)storage).Schema;
            }
            set
            {
                ((XmlInfoSet)storage).Schema = value;
            }
        }
        public override string SchemaElementName
        {
            get
            {
                return ((XmlInfoSet)storage).SchemaElementName;
            }
            set
            {
                ((XmlInfoSet)storage).SchemaElementName = value;
            }
        }

        /// <summary>
        /// Every property setter calls this. The change map is created on first use, when storage
        /// holds null or DBNull under its key; changing one field again just sets the same key.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ChangeStatus.Changed;
            if ((storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null))
                storage[ChangedFieldsID] = new Hashtable();

            Hashtable fields = (Hashtable)storage[ChangedFieldsID];
            fields[fieldName] = true;
        }
        /// <summary>
        /// Creates a new services object from the repository's host on each call.
        /// </summary>
        public TagNavigatorAssociatedTagsTypeServices Services(IApplicationRepository app)
        {
            return new TagNavigatorAssociatedTagsTypeServices(app.Host);
        }

        /// <summary>
        /// Getters return a default when storage holds null or DBNull: 0 here, "" for strings and
        /// Utility.NullDate for dates. The cast unboxes, so a stored value must be a boxed double.
        /// </summary>
        public double Count
        {
            set
            {
                storage["Count"] = value;
                ChangedField("Count");
            }
            get
            {
                object t = storage["Count"];
                if ((t == null) || (t == DBNull.Value))
                    return 0;

                return (double)t;
            }
        }
        public string TagRef
        {
            set
            {
                storage["TagRef"] = value;
                ChangedField("TagRef");
            }
            get
            {
                object t = storage["TagRef"];
                if ((t == null) || (t == DBNull.Value))
                    return "";

                return (string)t;
            }
        }
        /// <summary>
        /// A stored value that is not a DateTime throws InvalidCastException at the cast.
        /// </summary>
        public System.DateTime _ModifiedDate
        {
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
            get
            {
                object t = storage["_ModifiedDate"];
                if ((t == null) || (t == DBNull.Value))
                    return Utility.NullDate;

                return (System.DateTime)t;
            }
        }
        public string _ModifiedBy
        {
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
            get
            {
                object t = storage["_ModifiedBy"];
                if ((t == null) || (t == DBNull.Value))
                    return "";

                return (string)t;
            }
        }
        public System.DateTime _CreatedDate
        {
            set
            {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
            get
            {
                object t = storage["_CreatedDate"];
                if ((t == null) || (t == DBNull.Value))
                    return Utility.NullDate;

                return (System.DateTime)t;
            }
        }
        public string _CreatedBy
        {
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
            get
            {
                object t = storage["_CreatedBy"];
                if ((t == null) || (t == DBNull.Value))
                    return "";

                return (string)t;
            }
        }
        public string ID
        {
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
            get
            {
                object t = storage["ID"];
                if ((t == null) || (t == DBNull.Value))
                    return "";

                return (string)t;
            }
        }

    }


    /// <summary>
    /// Holds a query host; Instance builds a new one from the application's host on every call.
    /// </summary>
    [CeliumGenerated]
    public class TagNavigator_TestTypeServices
    {
        public static TagNavigator_TestTypeServices Instance(AppObjects app)
        {
            return new TagNavigator_TestTypeServices(app.Host);
        }
        IQueryEngineHost host = null;
        public TagNavigator_TestTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }

    }

    /// <summary>
    /// Typed list of TagNavigator_Test records kept in an XmlSequence; the indexer counts positions
    /// from one.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="TagNavigator_Test")]
    public class TagNavigator_TestSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        private XmlSequence sequence = null;

        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence.
        /// </summary>
        public static implicit operator TagNavigator_TestSequence( System.Array arr )
        {
            if ((arr == null) || (arr.Length == 0))
                return null;

            TagNavigator_TestSequence instance = new TagNavigator_TestSequence();
            instance.AddArray(arr);
            return instance;
        }

        public override XmlSequence GetSequence()
        {
            return sequence;
        }

        /// <summary>
        /// Tells the base class which record type the sequence holds.
        /// </summary>
        public override Type GetNodeType() {
            return typeof(TagNavigator_Test);
        }

        public bool ChangesOnly = false;

        /// <summary>
        /// Binds the new empty sequence to the fixed schema id and the TagNavigator_Test element.
        /// </summary>
        public TagNavigator_TestSequence( IApplicationRepository app )
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "TagNavigator_Test";
        }
        public TagNavigator_TestSequence()
        {
            sequence = new XmlSequence();
        }
        /// <summary>
        /// Wraps the given items as a collection in a new XmlSequence.
        /// </summary>
        public TagNavigator_TestSequence( IDataSourceSequence seq )
        {
            sequence = new XmlSequence((ICollection)seq);
        }
        /// <summary>
        /// Copies by default.
        /// </summary>
        public TagNavigator_TestSequence( IDataSource source ) : this(source,true)
        {}
        public TagNavigator_TestSequence( IDataSource source , bool copy)
        {
            ImportData(source , copy);
        }

        /// <summary>
        /// The base sort receives a two-element array of the direction flag and the field name.
        /// </summary>
        public void Sort( bool ascDesc , TagNavigator_Test.BaseField field)
        {
            base.Sort(
                new object[]
                {
                    ascDesc ,
                    (string)field 
                }
                );
        }

        /// <summary>
        /// Casts the sequence to ArrayList, so it relies on XmlSequence being an ArrayList at
        /// runtime.
        /// </summary>
        public int Count
        {
            get
            {
                return ((ArrayList)sequence).Count;
            }
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return sequence;
        }
        public override IDataSourceSequence ExportData()
        {
            return (IDataSourceSequence)sequence;
        }
        public void ImportData(IDataSource data)
        {
            this.ImportData(data,true);
        }
        /// <summary>
        /// A single node is first wrapped in a one-element sequence so both branches see a
        /// sequence. With copy, the data must be an IDataSourceSequence and is imported into a new
        /// XmlSequence; without it, the data must be an XmlSequence and is adopted, shared with the
        /// caller.
        /// </summary>
        public void ImportData(IDataSource data , bool copy)
        {
            if (data is IDataSourceNode)
            {
                data = new XmlSequence( false , new object[] {data} );
            }

            if (copy)
            {
                if (!(data is IDataSourceSequence))
                    throw (new InvalidCastException());

                XmlSequence newData = new XmlSequence(false);
                newData.ImportData(data as IDataSourceSequence);
                sequence = newData;
            }
            else 
                sequence = (XmlSequence)data;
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

        /// <summary>
        /// One-based: this[1] reads element 0, and this[0] throws ArgumentOutOfRangeException from
        /// the ArrayList. The getter wraps the stored node with copy false on each read.
        /// </summary>
        public TagNavigator_Test this[ int index ]
        {
            get
            {
                TagNavigator_Test instance =
                    new TagNavigator_Test(((ArrayList)sequence)[index-1] as IDataSource,false);
                return instance;
            }
            set
            {
                // The value is marked Changed before it is exported, so the stored data carries
                // that status.
                value.ChangeStatus = ChangeStatus.Changed;
                ((ArrayList)sequence)[index-1] = value.ExportData();
            }
        }

        /// <summary>
        /// Marks the item New before storing its exported data.
        /// </summary>
        public void Add( TagNavigator_Test item )
        {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Searches by field name and value; returns null when nothing matches.
        /// </summary>
        public TagNavigator_Test Find( TagNavigator_Test.BaseField field , object val )
        {
            IDataSourceNode findItem = sequence.Find((string)field, val) as IDataSourceNode;
            if (findItem == null)
                return null;
 
            return new TagNavigator_Test(findItem, false);
        }

        /// <summary>
        /// Unlike the indexer, position goes unchanged to ArrayList.Insert, where zero means the
        /// front.
        /// </summary>
        public void Insert( int position , TagNavigator_Test item )
        {
            item.ChangeStatus = ChangeStatus.New;
            ((ArrayList)sequence).Insert(position,item.ExportData());
        }

        /// <summary>
        /// Marks the item Del, then removes its exported data from the sequence.
        /// </summary>
        public void Remove( TagNavigator_Test item )
        {
            item.ChangeStatus = ChangeStatus.Del;
            sequence.Remove(item.ExportData());
        }

        public int IndexOf( TagNavigator_Test item )
        {
            return sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Wraps each stored node as a record and keeps a change-only copy of each one that is not
        /// Unchanged; Add then stamps each copy New. The result has no schema set and has
        /// ChangesOnly true.
        /// </summary>
        public TagNavigator_TestSequence GetChanges()
        {
            TagNavigator_TestSequence changedSeq = new TagNavigator_TestSequence();
            changedSeq.ChangesOnly = true;

            foreach (IDataSourceNode source in sequence)
            {
                TagNavigator_Test instance = new TagNavigator_Test(source);
                if (instance.ChangeStatus != ChangeStatus.Unchanged)
                    changedSeq.Add(instance.GetChanges());
            }
            return changedSeq;
        }

    }

}
