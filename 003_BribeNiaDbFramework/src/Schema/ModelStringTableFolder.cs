/*
 * Wraps a schema-described XmlInfoSet as a typed folder record with a name, nested folder and
 * string-list sequences, audit fields and an ID. Each property setter writes into storage and
 * calls ChangedField, which marks the record Changed and records the field name in a hashtable
 * kept in that same storage. GetChanges later copies only the recorded fields into a new instance.
 * ImportData either copies a source node into fresh storage or adopts it as is, and notes which
 * schema fields the source held so IsPresent can answer. Nested classes supply field-name tokens
 * and predicate text for queries, and ModelSequence wraps an XmlSequence of Model nodes with a
 * 1-based indexer that stamps change status on edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
#region Business Object Class

    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ModelStringTableFolder" )]
    public class ModelStringTableFolder : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IModelStringTableFolder
    {
        /// <summary>
        /// Key for the changed-field hashtable, which lives in storage beside the data values, so
        /// replacing storage also replaces the change record.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields"; 
        /// <summary>
        /// GetChanges sets this to true on the instance it returns.
        /// </summary>
        public bool ChangesOnly = false;
        /// <summary>
        /// Assigned only by the constructor that takes an IApplicationRepository.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Names of the fields found in the source during ImportData. Setters never add to it, so a
        /// field assigned after construction still reports false from IsPresent.
        /// </summary>
        System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        public ModelStringTableFolder(IApplicationRepository app)
        {
            // Storage must exist before Schema and SchemaElementName are assigned, because both
            // properties forward to it.
            storage = new XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
            SchemaElementName = "ModelStringTableFolder";
            App = app;
        }

        /// <summary>
        /// GetChanges uses this constructor, so the change copy gets the schema but no App or host.
        /// </summary>
        public ModelStringTableFolder(Schema schema, Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }

        public ModelStringTableFolder()
        {
        }

        public ModelStringTableFolder(IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// ImportData replaces storage (new copy or the source itself). The schema and element name
        /// are then taken from the source, so the final storage carries them whichever branch ran.
        /// </summary>
        public ModelStringTableFolder(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            // Throws InvalidCastException unless source is an IDataSourceNode, and the casts below
            // also need IProvidesSchema.
            ImportData(source, copy);
            Schema = ((IProvidesSchema)source).Schema;
            SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Builds an empty record with the same schema and fills it only with recorded fields. For
        /// example, after setting Name and ID the hashtable holds {Name, ID}, and the result gets
        /// just storage["Name"] and storage["ID"]. The "___ChangeStatus" entry is not among the
        /// copied keys.
        /// </summary>
        public ModelStringTableFolder GetChanges()
        {
            ModelStringTableFolder changes = new ModelStringTableFolder( Schema, Schema.FindElement( this.SchemaElementName ) );
            changes.ChangesOnly = true;
            // An unchanged record yields an empty copy rather than null.
            if( ChangeStatus == ZenriNex.ChangeStatus.NoChange )
                return changes;

            // When the status was set directly without any setter call, no hashtable exists and
            // the empty copy is returned.
            if( storage.Contains( ChangedFieldsID) )
            {
                Hashtable changedFields = (Hashtable)storage[ ChangedFieldsID];
                foreach( string field in changedFields.Keys)
                    changes.storage[field] = storage[field];    
                return changes;
            }

            return changes;
        }

        public ChangeStatus ChangeStatus
        {
            // A missing status entry reads as NoChange.
            get { return storage.Contains( "___ChangeStatus" ) ? (ChangeStatus)storage[ "___ChangeStatus" ] : ZenriNex.ChangeStatus.NoChange; }
            set { storage[ "___ChangeStatus" ] = value; }
        }

        IDataSource ISupportsSaxda.ExportData()
        { return base.ExportData(); }

        /// <summary>
        /// Uses BaseField's implicit conversion to its field name string.
        /// </summary>
        public bool IsPresent( BaseField field)
        { return IsPresent( (string)field); }

        /// <summary>
        /// Reflects only what the last imports found, not later assignments.
        /// </summary>
        public bool IsPresent( string fieldName)
        { return initializedFields.Contains( fieldName); }

        /// <summary>
        /// Looks up the schema by its namespace id on every call; nothing is cached.
        /// </summary>
        public static Schema.ComplexType GetCType( AppObjects app)
        { return app.Host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" ).FindElement( "ModelStringTableFolder" ); }

        public static Schema.ElementField GetFieldDef( AppObjects app, string fieldName)
        { return app.Host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" ).FindElement( "ModelStringTableFolder" ).FindField( fieldName);}

        public override void ImportData(IDataSource data, bool copyData)
        {
            // Only single nodes are accepted. A sequence source throws here before storage is
            // touched.
            if (!(data is IDataSourceNode))
                throw new InvalidCastException();

            // Copy mode builds new storage, so later edits through this object leave the source
            // untouched.
            if (copyData)
            {
                XmlInfoSet newStorage = new XmlInfoSet();
                newStorage.Schema = Schema;
                newStorage.SchemaElementName = SchemaElementName;
                newStorage.ImportData((IDataSourceNode)data, ChangedFieldsID);
                storage = newStorage;
            }
            else
                storage = (XmlInfoSet)data;

            // Marks every field of the source's schema element that has child data. The set is
            // never cleared, so repeated imports add to it.
            foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
                if (data.GetChildData(field.Name) != null)
                    initializedFields[field.Name] = true;
        }

        override public Schema Schema
        {
            // Forwards to storage, so the value changes whenever ImportData swaps storage.
            get { return (Schema)storage.Schema; }
            set { storage.Schema = value; }
        }
        override public string SchemaElementName
        {
            get { return storage.SchemaElementName; }
            set { storage.SchemaElementName = value; }
        }
        /// <summary>
        /// Any earlier status such as New or Removed becomes Changed here. The hashtable is created
        /// on first use when the slot is null or DBNull. Repeated changes to one field leave one
        /// key set to true.
        /// </summary>
        override public void ChangedField(string fieldName)
        {
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if( (storage[ ChangedFieldsID] == System.DBNull.Value)
                || (storage[ ChangedFieldsID] == null))
                storage[ ChangedFieldsID] = new Hashtable();
            Hashtable changedFields = (Hashtable)storage[ ChangedFieldsID];
            changedFields[ fieldName] = true;
        }

        /// <summary>
        /// Returns a new services object on each call.
        /// </summary>
        public ModelStringTableFolderTypeServices Services( IApplicationRepository app)
        {
            return new ModelStringTableFolderTypeServices( (IQueryEngineHost)app.Host);
        }
        public string Name
        {
            get
            {
                object val = storage["Name"];
                // Missing and DBNull values both read as an empty string, so an unset name cannot
                // be told apart from an empty one.
                return ( (val == null) || ( val == DBNull.Value) ) ? "" : (string)val;
            }
            set
            {
                storage["Name"] = value;
                ChangedField( "Name" );
            }
        }
        public ModelStringTableFolderSequence SubFolder
        {
            get
            {
                object val = storage["SubFolder"];
                // Returns a new wrapper over the stored data on each read, passing false as the
                // copy flag, or null when nothing is stored.
                return ( (val == null) || ( val == DBNull.Value) ) ? null : new ModelStringTableFolderSequence( val as IDataSource, false );
            }
            set
            {
                // Stores the value's exported data, and a null value clears the slot. Either way
                // the field is recorded as changed.
                storage["SubFolder"] = ( value == null ) ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField( "SubFolder" );
            }
        }
        public ModelStringTableFolderStringListSequence StringList
        {
            get
            {
                object val = storage["StringList"];
                return ( (val == null) || ( val == DBNull.Value) ) ? null : new ModelStringTableFolderStringListSequence( val as IDataSource, false );
            }
            set
            {
                storage["StringList"] = ( value == null ) ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField( "StringList" );
            }
        }
        public string _CreatedBy
        {
            get
            {
                object val = storage["_CreatedBy"];
                return ( (val == null) || ( val == DBNull.Value) ) ? "" : (string)val;
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField( "_CreatedBy" );
            }
        }
        public System.DateTime _CreatedDate
        {
            get
            {
                object val = storage["_CreatedDate"];
                // A missing date reads as Utility.NullDate instead of throwing on the cast.
                return ( (val == null) || ( val == DBNull.Value) ) ? Utility.NullDate : (System.DateTime)val;
            }
            set
            {
                storage["_CreatedDate"] = value;
                ChangedField( "_CreatedDate" );
            }
        }
        public string _ModifiedBy
        {
            get
            {
                object val = storage["_ModifiedBy"];
                return ( (val == null) || ( val == DBNull.Value) ) ? "" : (string)val;
            }
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField( "_ModifiedBy" );
            }
        }
        public System.DateTime _ModifiedDate
        {
            get
            {
                object val = storage["_ModifiedDate"];
                return ( (val == null) || ( val == DBNull.Value) ) ? Utility.NullDate : (System.DateTime)val;
            }
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField( "_ModifiedDate" );
            }
        }
        public string ID
        {
            get
            {
                object val = storage["ID"];
                return ( (val == null) || ( val == DBNull.Value) ) ? "" : (string)val;
            }
            set
            {
                storage["ID"] = value;
                ChangedField( "ID" );
            }
        }

        /// <summary>
        /// Explicit interface entry that delegates to the base class's one-argument ImportData, not
        /// the two-argument override above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

        #region Query Engine Classes

        [CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Copies the current Fields array into a list, appends, and writes a new array back,
            /// so each call reallocates. For example, Fields [Name] plus ID gives [Name, ID].
            /// Duplicates are not checked.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                List<FieldReference> fld = (Fields == null) ?
                    new List<FieldReference>() : new List<FieldReference>(Fields);
                FieldReference fref = new FieldReference((string)field);
                fref.AggregateType = aggType;
                fld.Add(fref);
                this.Fields = fld.ToArray();
            }
        }

        [CeliumGenerated()]
        public class BaseField
        {
            string field;
            public BaseField(string field)
            { this.field = field; }
            /// <summary>
            /// Converting a null token throws NullReferenceException.
            /// </summary>
            public static implicit operator string(BaseField bf) { return bf.field; }
        }

        [CeliumGenerated()]
        public class NameField : BaseField
        {
            public NameField(string a)
                : base(a)
            { }
        }

        [CeliumGenerated()]
        public class SubFolderField : BaseField
        {
            public SubFolderField(string a)
                : base(a)
            { }
        }

        [CeliumGenerated()]
        public class StringListField : BaseField
        {
            public StringListField(string a)
                : base(a)
            { }
        }

        [CeliumGenerated()]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a)
                : base(a)
            { }
        }

        [CeliumGenerated()]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a)
                : base(a)
            { }
        }

        [CeliumGenerated()]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a)
                : base(a)
            { }
        }

        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a)
                : base(a)
            { }
        }

        [CeliumGenerated()]
        public class IDField : BaseField
        {
            public IDField(string a)
                : base(a)
            { }
        }

        [CeliumGenerated()]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Each builder yields text of the form field ="value". For example, Pred.Name("Docs").Text
        /// is Name ="Docs". The value is inserted as is, a null string throws on ToString, and
        /// dates use DateTime.ToString() with the current culture's format.
        /// </summary>
        [CeliumGenerated()]
        public class Pred
        {
            public static Predicate Name(string val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Name =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate _CreatedBy(string val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedBy =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate _CreatedDate(System.DateTime val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedDate =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate _ModifiedBy(string val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedBy =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate _ModifiedDate(System.DateTime val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedDate =" + q + val.ToString() + q;
                return pred;
            }
            public static Predicate ID(string val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ID =" + q + val.ToString() + q;
                return pred;
            }
        }

        /// <summary>
        /// One shared token per scalar or sequence property. SubFolder and StringList have tokens
        /// but no Pred builder.
        /// </summary>
        [CeliumGenerated()]
        public class Fields
        {
            public static NameField Name = new NameField("Name");
            public static SubFolderField SubFolder = new SubFolderField("SubFolder");
            public static StringListField StringList = new StringListField("StringList");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
        #endregion Query Engine Classes
    }
#endregion Business Object Class
#region Service Class

    /// <summary>
    /// Holds only the host. Instance creates a new object on every call.
    /// </summary>
    [CeliumGenerated()]
    public class ModelTypeServices
    {
        IQueryEngineHost host;
        public static ModelTypeServices Instance(AppObjects app)
        {
            return new ModelTypeServices(app.Host);
        }

        public ModelTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }
#endregion Service Class
#region Business Sequence Class
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Model" )]
    public class ModelSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        private XmlSequence sequence;
        /// <summary>
        /// Set by GetChanges on the sequence it returns.
        /// </summary>
        public bool ChangesOnly = false;

        /// <summary>
        /// A null or empty array converts to null, not to an empty sequence.
        /// </summary>
        public static implicit operator ModelSequence(System.Array arr)
        {
            if (arr == null || arr.Length == 0)
                return null;
            ModelSequence res = new ModelSequence();
            res.AddArray(arr);
            return res;
        }

        public override XmlSequence GetSequence() { return sequence; }
        public override Type GetNodeType() { return typeof(Model); }
        public ModelSequence(IApplicationRepository app)
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
            SchemaElementName = "Model";
        }

        /// <summary>
        /// Leaves the schema unset, as GetChanges and the array conversion do.
        /// </summary>
        public ModelSequence()
        {
            sequence = new XmlSequence();
        }

        public ModelSequence(IDataSourceSequence seq)
        {
            sequence = new XmlSequence((ICollection)seq);
        }

        public ModelSequence(IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// No schema is assigned here, so the result carries whatever the imported XmlSequence
        /// holds.
        /// </summary>
        public ModelSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }

        public void Sort(bool ascDesc, Model.BaseField field)
        {
            // The base Sort receives the direction flag and the field name as a two-element array.
            base.Sort( new object[] { ascDesc, ((string)field)});
        }

        public int Count { get { return sequence.Count; } }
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
            // A single node is wrapped in a one-element sequence so both branches below deal only
            // with sequences.
            if (data as IDataSourceNode != null)
                data = new XmlSequence(false, (ICollection)new object[] { data });

            if (copy)
            {
                // After that wrapping, only sources that are neither node nor sequence reach this
                // throw.
                if (!(data is IDataSourceSequence))
                    throw new InvalidCastException();
                XmlSequence tmp = new XmlSequence(false);
                tmp.ImportData((IDataSourceSequence)data);
                sequence = tmp;
            }
            else
                sequence = (XmlSequence)data;
        }

        override public Schema Schema
        {
            get { return (Schema)sequence.Schema; }
            set { sequence.Schema = value; }
        }
        override public string SchemaElementName
        {
            get { return sequence.SchemaElementName; }
            set { sequence.SchemaElementName = value; }
        }
        /// <summary>
        /// The indexer is 1-based: index 1 reads sequence[0]. Each read returns a new Model over
        /// the same element, with false as the copy flag.
        /// </summary>
        public Model this[int index]
        {
            get
            {
                Model node = new
                Model(sequence[index - 1] as IDataSource, false);
                return node;
            }
            set
            {
                // The stored item is marked Changed before its data is exported into the slot.
                value.ChangeStatus = ChangeStatus.Changed;
                sequence[(index - 1)] = value.ExportData();
            }
        }

        public void Add(Model item)
        {
            // Status is set before export so the stored data carries New.
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }
        public Model Find(Model.BaseField field, object val)
        {
            IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
            return (node == null) ? null : new Model(node, false);
        }
        public void Insert(int position, Model item)
        {
            item.ChangeStatus = ChangeStatus.New;
            // The position is passed on unchanged, without the indexer's minus one.
            sequence.Insert(position, item.ExportData());
        }
        public void Remove(Model item)
        {
            // The item is marked Removed and then taken out, so GetChanges never sees removed
            // items.
            item.ChangeStatus = ChangeStatus.Removed;
            sequence.Remove(item.ExportData());
        }
        public int IndexOf(Model item)
        { return sequence.IndexOf(item.ExportData()); }
        public ModelSequence GetChanges()
        {
            // Collects the change copy of each item whose status is not NoChange. Add stamps each
            // collected copy as New.
            ModelSequence changes = new ModelSequence();
            changes.ChangesOnly = true;
            foreach (IDataSourceNode node in sequence)
            {
                Model item = new Model( node);
                if (item.ChangeStatus != ChangeStatus.NoChange)
                    changes.Add(item.GetChanges());
            }

            return changes;
        }
    }
#endregion Business Sequence Class
}
