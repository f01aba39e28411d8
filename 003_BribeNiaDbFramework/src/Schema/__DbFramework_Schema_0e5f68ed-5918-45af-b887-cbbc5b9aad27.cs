/*
 * Wraps one schema element, "ApplicationRoleApplyPermissionsFrom", in a typed node and another,
 * "ApplicationRoleDisableIfPresent", in a typed sequence. The node keeps its field values and its
 * change bookkeeping in the same storage object. Property setters record each changed field name
 * there, and GetChanges copies only those fields into a new node. The node also offers field-name
 * tokens, predicate text builders and a query-request helper. The sequence wraps an XmlSequence of
 * exported data sources and creates a new typed item for each read. Add, Insert, Remove and the
 * indexer setter stamp a change status on the item before storing or removing its data, and
 * GetChanges keeps only items whose status is not Unchanged.
 */
namespace BribeNia.DbFramework.Schema { 
   using System;
   using System.Collections;
   using Radeo.Utilities;
   using Utility = Radeo.Utilities.Utility;
   using System.Xml;
   using System.Xml.XPath;
   using System.Xml.Serialization;
   using System.Xml.Schema;
   using System.Collections.Generic;
   using static BribeNia.DbFramework.Schema.Interfaces;
   using ZenriNex;
   using System.Windows.Forms;
   using System.Drawing.Printing;
    
    #region Basic Node for "ApplicationRoleApplyPermissionsFrom"
    /// <summary>
    /// Node whose field values sit in storage next to two bookkeeping keys, "___ChangeStatus" and
    /// "___ChangedFields", so copying or sharing storage carries the change state with the data.
    /// </summary>
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType( Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRoleApplyPermissionsFrom" ) ]
    public class ApplicationRoleApplyPermissionsFrom : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationRoleApplyPermissionsFrom{
        /// <summary>
        /// Key under which storage holds a Hashtable of changed field names. ChangedField fills it,
        /// GetChanges reads it, and ImportData passes the key to XmlInfoSet.ImportData.
        /// </summary>
        const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// GetChanges sets this on the node it returns; nothing else in this class reads it.
        /// </summary>
        public bool	ChangesOnly;
        /// <summary>
        /// Assigned only by the repository constructor; the other constructors leave it null.
        /// </summary>
        IQueryEngineHost host = null;
        /// <summary>
        /// Names of fields that had non-null data when ImportData ran; IsPresent reads it. Property
        /// setters do not add to it, so a field set through a property is not reported as present.
        /// </summary>
        Hashtable initializedFields = new Hashtable(); 

        #region Constructors
        /// <summary>
        /// storage must be created first, because the Schema and SchemaElementName assignments
        /// below forward into it. The schema is looked up through the host by its fixed namespace
        /// key.
        /// </summary>
        public ApplicationRoleApplyPermissionsFrom( IApplicationRepository app )
        {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationRoleApplyPermissionsFrom";
            this.App = app;

            
        }
        
        /// <summary>
        /// Takes its schema and element name from the caller; App and host stay unset.
        /// </summary>
        public ApplicationRoleApplyPermissionsFrom( Schema schema, Schema.ComplexType ctype )
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
            
        }
        
        public ApplicationRoleApplyPermissionsFrom() {}
        
        public ApplicationRoleApplyPermissionsFrom( IDataSource source ) : this( source, true ) {}
        
        public ApplicationRoleApplyPermissionsFrom( IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            this.ImportData(source,copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
            
        }
        #endregion Constructors
        #region Changes Only
        /// <summary>
        /// Returns a node of the same element that holds only the changed fields. For example,
        /// after Role is set the hashtable is {Role}, so the result holds Role alone. ChangeStatus
        /// is not copied, so the result reads as Unchanged.
        /// </summary>
        public ApplicationRoleApplyPermissionsFrom GetChanges()
        {
            ApplicationRoleApplyPermissionsFrom node = new ApplicationRoleApplyPermissionsFrom(this.Schema, this.Schema.FindElement(SchemaElementName));
            node.ChangesOnly = true;
            // An unchanged node yields an empty node that is still marked ChangesOnly.
            if ( ChangeStatus == ChangeStatus.Unchanged ) return node;

            // The status can be non-Unchanged without the hashtable existing, for example when it
            // is set to Added directly. Then the returned node carries no fields.
            if (storage.Contains( ChangedFieldsID ))
            {
                Hashtable ht = (Hashtable) storage[ChangedFieldsID];
                foreach ( string s in ht.Keys ) node.storage[s] = storage[s];
                return node;
            }
            else return node;
        }
        
        /// <summary>
        /// Kept in storage rather than in a field. A missing key reads as Unchanged, and a node
        /// sharing storage by reference sees the same status.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus")) return ChangeStatus.Unchanged;
                return (ChangeStatus) storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }
        #endregion Changes Only

        #region "Base functionality"
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        #endregion Base functionality

        /// <summary>
        /// Converts the token to its field name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }

        public bool IsPresent(string fieldName)
        {
            return(initializedFields.Contains(fieldName));
        }

        /// <summary>
        /// Looks up the schema and element through the host again on every call; nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) 
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationRoleApplyPermissionsFrom");
        }
        
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationRoleApplyPermissionsFrom").FindField(fieldName);
        }
        #region "Data Source Implementation"
        /// <summary>
        /// Imports data for this structure instance.
        /// </summary>
        /// <param name="data">The source of the data.  Must implement IDataSourceNode.</param>
        /// <param name="copyData">Indicates whether the object should copy
        /// the data source on import, or whether it should just store a
        /// reference to the source.</param>
        public override void ImportData(IDataSource data, bool copyData )
        {
            // Only node sources are accepted; a sequence or any other source throws
            // InvalidCastException.
            if ( !(data is IDataSourceNode) ) throw new InvalidCastException();
            
            if ( copyData )
            {
                // The copy gets its own XmlInfoSet. The changed-fields key is handed over so the
                // import can handle that entry.
                XmlInfoSet st = new XmlInfoSet();
                st.Schema = this.Schema;
                st.SchemaElementName = SchemaElementName;
                st.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = st;
            }
            else
            {
                // Without a copy the node aliases the source. Later setters write into the source
                // itself, and the cast throws if the source is not an XmlInfoSet.
                storage = (XmlInfoSet)data;
            }
            
            // Walks the source schema's fields for this element and flags each one whose child
            // data is non-null. initializedFields is never cleared, so repeated imports add to
            // earlier flags.
            foreach(ZenriNex.Schema.ElementField fld in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if(data.GetChildData(fld.Name) != null)
                    initializedFields[fld.Name] = true;
            }                
        }
        #endregion "Data Source Implementation"
        #region "IProvidesSchema Implementation"
        #region "Default Pass-Through Implementation"

        /// <summary>
        /// Retrieves or assigns a schema object defining the structure
        /// of this data source.
        /// </summary>
        public override Schema Schema
        {
            // Pure pass-through; storage must already be assigned, or this dereferences null.
            get { return storage.Schema; }
            set { storage.Schema = value; }
        }
        /// <summary>
        /// Retrieves or assigns a name specifying the type of this data
        /// source within its root schema.
        /// </summary>
        public override string SchemaElementName
        {
            get { return storage.SchemaElementName; }
            set { storage.SchemaElementName = value; }
        }
        #endregion "Default Pass-Through Implementation"
        #endregion "IProvidesSchema Implementation"
        
        #region "IModifyTrackingSource Implementation"
        #region "Default Pass-Through Implementation"
        /// <summary>
        /// Marks this item as having changed a specific field.
        /// </summary>
        /// <param name="fieldName">The name of the field that has been
        /// changed.</param>
        public override void ChangedField(string fieldName)
        {
            // Any earlier status, such as Added or Deleted, is replaced with Modified.
            ChangeStatus = ChangeStatus.Modified;
            // Creates the changed-name set on first use; both null and DBNull count as missing.
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)  storage[ChangedFieldsID] = new Hashtable();
            Hashtable ht = (Hashtable) storage[ChangedFieldsID];
            // The set is keyed by name, so changing the same field twice records it once.
            ht[fieldName] = true;
        }
        #endregion "Default Pass-Through Implementation"
        #endregion "IModifyTrackingSource Implementation"
        
        public ApplicationRoleApplyPermissionsFromTypeServices Services( IApplicationRepository app ) 
        {
            // Creates a new services object on each call, bound to the repository's host.
            return new ApplicationRoleApplyPermissionsFromTypeServices(app.Host);
        }
        

        #region Object Interface
        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Rebuilds the Fields array with the new reference appended; a null Fields starts from
            /// an empty list. Duplicates are not checked, so adding the same field twice gives two
            /// entries.
            /// </summary>
            public void AddField(ApplicationRoleApplyPermissionsFrom.BaseField field, AggregateType aggType)
            {
                List<FieldReference> list = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                FieldReference reference = new FieldReference((string)field);
                reference.AggregateType = aggType;
                list.Add(reference);
                this.Fields = list.ToArray();
            }
        }

        #region Base Field
        /// <summary>
        /// Lists the fields that are defined for this object, Text will return actual XML field name
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {
            /// <summary>
            /// The XML field name this token stands for; it is fixed at construction.
            /// </summary>
            private string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            /// <summary>
            /// Lets a token be used wherever a field-name string is expected; a null token throws
            /// NullReferenceException here.
            /// </summary>
            static public implicit operator string(BaseField bf)
            {
                return bf.field;
            }
        }
        #endregion

        #region Defined Fields and properties
        // Defined Fields
        [CeliumGenerated]
        public class RoleField : BaseField
        {
            public RoleField(string fieldName) : base(fieldName) {}
        }
        [CeliumGenerated]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string fieldName) : base(fieldName) {}
        }
        [CeliumGenerated]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string fieldName) : base(fieldName) {}
        }
        [CeliumGenerated]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string fieldName) : base(fieldName) {}
        }
        [CeliumGenerated]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string fieldName) : base(fieldName) {}
        }
        [CeliumGenerated]
        public class IDField : BaseField
        {
            public IDField(string fieldName) : base(fieldName) {}
        }
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }
        [CeliumGenerated]
        public class Pred {
            /// <summary>
            /// Builds the text Role ="value", inserting val unchanged between double quotes. For
            /// example, Role("Admin") gives Role ="Admin". A null val throws on ToString.
            /// </summary>
            public static Predicate Role(string val)
            {
                string qt = "\"";
                Predicate  ret = new  Predicate();
                ret.Text = (("Role ="+qt)+(val.ToString()+qt));
                return ret;
            }
            public static Predicate _CreatedBy(string val)
            {
                string qt = "\"";
                Predicate  ret = new  Predicate();
                ret.Text = (("_CreatedBy ="+qt)+(val.ToString()+qt));
                return ret;
            }
            public static Predicate _CreatedDate(System.DateTime val)
            {
                string qt = "\"";
                Predicate  ret = new  Predicate();
                // DateTime.ToString() formats the value with the current culture, so the predicate
                // text differs by machine culture.
                ret.Text = (("_CreatedDate ="+qt)+(val.ToString()+qt));
                return ret;
            }
            public static Predicate _ModifiedBy(string val)
            {
                string qt = "\"";
                Predicate  ret = new  Predicate();
                ret.Text = (("_ModifiedBy ="+qt)+(val.ToString()+qt));
                return ret;
            }
            public static Predicate _ModifiedDate(System.DateTime val)
            {
                string qt = "\"";
                Predicate  ret = new  Predicate();
                ret.Text = (("_ModifiedDate ="+qt)+(val.ToString()+qt));
                return ret;
            }
            public static Predicate ID(string val)
            {
                string qt = "\"";
                Predicate  ret = new  Predicate();
                ret.Text = (("ID ="+qt)+(val.ToString()+qt));
                return ret;
            }
        }
        /// <summary>
        /// Shared static tokens whose names match the storage keys used by the properties below.
        /// </summary>
        [CeliumGenerated]
        public class Fields {
            // Fields
            public static RoleField Role = new RoleField("Role");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
        #endregion "Defined Fields and Properties"
        public string Role
        {
            // A missing or DBNull value reads as an empty string, so an absent Role and an empty
            // Role look alike.
            get {object ret = storage["Role"];if (ret == null ||
 ret == System.DBNull.Value) return "";return (string)ret;}
            // Writes the value first, then records the field as changed and sets the status to
            // Modified.
            set {storage["Role"] = value;ChangedField("Role");}
        }
        public string _CreatedBy
        {
            get {object ret = storage["_CreatedBy"];if (ret == null ||
 ret == System.DBNull.Value) return "";return (string)ret;}
            set {storage["_CreatedBy"] = value;ChangedField("_CreatedBy");}
        }
        public System.DateTime _CreatedDate
        {
            // A missing or DBNull date reads as Utility.NullDate rather than throwing.
            get {object ret = storage["_CreatedDate"];if (ret == null ||
 ret == System.DBNull.Value) return Utility.NullDate;return (System.DateTime)ret;}
            set {storage["_CreatedDate"] = value;ChangedField("_CreatedDate");}
        }
        public string _ModifiedBy
        {
            get {object ret = storage["_ModifiedBy"];if (ret == null ||
 ret == System.DBNull.Value) return "";return (string)ret;}
            set {storage["_ModifiedBy"] = value;ChangedField("_ModifiedBy");}
        }
        public System.DateTime _ModifiedDate
        {
            get {object ret = storage["_ModifiedDate"];if (ret == null ||
 ret == System.DBNull.Value) return Utility.NullDate;return (System.DateTime)ret;}
            set {storage["_ModifiedDate"] = value;ChangedField("_ModifiedDate");}
        }
        public string ID
        {
            get {object ret = storage["ID"];if (ret == null ||
 ret == System.DBNull.Value) return "";return (string)ret;}
            // Setting ID records it as changed like any other field, so GetChanges includes it.
            set {storage["ID"] = value;ChangedField("ID");}
        }

        #endregion Object Interface/
        #region "IImportable Implementation"
        void ISupportsSaxda.ImportData( IDataSource data )
        {
            // Goes straight to the base class's one-argument ImportData and does not pass through
            // this class's two-argument override.
            base.ImportData(data);
        }
        #endregion "IImportable Implementation"
        
    }
    #endregion "Basic Node for"
    #region "TypeServices for ApplicationRoleDisableIfPresentTypeServices"
    /// <summary>
    /// Holds only the query host. Instance builds a new object on every call.
    /// </summary>
    [CeliumGenerated]
    public class ApplicationRoleDisableIfPresentTypeServices
    {
        IQueryEngineHost host;

        public static ApplicationRoleDisableIfPresentTypeServices Instance( AppObjects app )
        {
            return new ApplicationRoleDisableIfPresentTypeServices(app.Host);
        }

        public ApplicationRoleDisableIfPresentTypeServices( IQueryEngineHost host )
        {
            this.host = host;
        }
    }
    #endregion "TypeServices for ApplicationRoleDisableIfPresentTypeServices"
    #region Basic Sequence Implementation for ApplicationRoleDisableIfPresent
    
    [CeliumGenerated]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRoleDisableIfPresent")]
    public class ApplicationRoleDisableIfPresentSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        /// <summary>
        /// Backing list of exported item data sources; every typed item handed out is built over
        /// one of these entries.
        /// </summary>
        XmlSequence sequence;
        public bool ChangesOnly;

        static public implicit operator ApplicationRoleDisableIfPresentSequence( System.Array arr )
        {
            // A null or empty array converts to null, not to an empty sequence.
            if ( arr == null || arr.Length == 0 ) return null;
            ApplicationRoleDisableIfPresentSequence seq = new ApplicationRoleDisableIfPresentSequence();
            seq.AddArray(arr);
            return seq;
        }

        public override XmlSequence GetSequence()
        {
            return sequence;
        }

        public override Type GetNodeType()
        {
            return typeof(ApplicationRoleDisableIfPresent);
        }

        #region Constructors
        public ApplicationRoleDisableIfPresentSequence( IApplicationRepository app )
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            // The schema comes from the host by the same namespace key the node types use.
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationRoleDisableIfPresent";
        }

        public ApplicationRoleDisableIfPresentSequence()
        {
            sequence = new XmlSequence();
        }

        public ApplicationRoleDisableIfPresentSequence( IDataSourceSequence seq )
        {
            sequence = new XmlSequence((ICollection)seq);
        }

        public ApplicationRoleDisableIfPresentSequence( IDataSource source ) : this( source, true ) {}

        public ApplicationRoleDisableIfPresentSequence( IDataSource source, bool copy )
        {
            // No schema is assigned here; Schema and SchemaElementName come from whatever sequence
            // ImportData keeps.
            this.ImportData(source, copy);
        }
        #endregion Constructors

        public void Sort( bool ascDesc, ApplicationRoleDisableIfPresent.BaseField field )
        {
            // Passes the direction flag and the field name to the base sort as one argument array.
            base.Sort(new object[] { ascDesc, (string)field });
        }

        public int Count
        {
            // Read through the same ArrayList view of sequence that the indexer and Insert use.
            get { return ((ArrayList)sequence).Count; }
        }

        #region "Data Source Implementation"
        IDataSource ISupportsSaxda.ExportData()
        {
            return sequence;
        }

        public override IDataSourceSequence ExportData()
        {
            return sequence;
        }

        public void ImportData( IDataSource data )
        {
            ImportData(data, true);
        }

        public void ImportData( IDataSource data, bool copy )
        {
            // A single node is first wrapped in a one-element sequence, so both nodes and
            // sequences are accepted.
            if ( data is IDataSourceNode ) data = new XmlSequence(false, (ICollection)new object[] { data });

            if ( copy )
            {
                // A copy is made only from a sequence; other sources throw InvalidCastException.
                if ( !(data is IDataSourceSequence) ) throw new InvalidCastException();
                XmlSequence seq = new XmlSequence(false);
                seq.ImportData(data as IDataSourceSequence);
                sequence = seq;
                return;
            }
            // Without a copy the object aliases the given sequence, and the cast throws if it is
            // not an XmlSequence.
            sequence = (XmlSequence)data;
        }
        #endregion "Data Source Implementation"

        #region "IProvidesSchema Implementation"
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
        #endregion "IProvidesSchema Implementation"

        #region Collection Interface
        /// <summary>
        /// The index is 1-based: this[1] reads list element 0, and this[0] asks for element -1. The
        /// getter wraps the stored data with copy set to false instead of copying it.
        /// </summary>
        public ApplicationRoleDisableIfPresent this[int index]
        {
            get
            {
                ApplicationRoleDisableIfPresent item = new ApplicationRoleDisableIfPresent(((ArrayList)sequence)[index - 1] as IDataSource, false);
                return item;
            }
            set
            {
                // The item is marked Modified before its data is exported, so the stored entry
                // carries that status.
                value.ChangeStatus = ChangeStatus.Modified;
                ((ArrayList)sequence)[index - 1] = value.ExportData();
            }
        }

        public void Add( ApplicationRoleDisableIfPresent item )
        {
            // Added is stamped before export, so the stored data source carries the status that
            // GetChanges reads later.
            item.ChangeStatus = ChangeStatus.Added;
            sequence.Add(item.ExportData());
        }

        public ApplicationRoleDisableIfPresent Find( ApplicationRoleDisableIfPresent.BaseField field, object val )
        {
            // The search uses the token's field name; a miss or a non-node result returns null.
            IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
            if ( node == null ) return null;
            return new ApplicationRoleDisableIfPresent((IDataSource)node, false);
        }

        public void Insert( int position, ApplicationRoleDisableIfPresent item )
        {
            // The position goes straight to ArrayList.Insert, so it is 0-based, unlike the
            // indexer. For example, Insert(0, x) places x first, and this[1] then returns x.
            item.ChangeStatus = ChangeStatus.Added;
            ((ArrayList)sequence).Insert(position, item.ExportData());
        }

        public void Remove( ApplicationRoleDisableIfPresent item )
        {
            // Marks the item Deleted, then asks sequence to remove its exported data; matching
            // depends on what ExportData returns.
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        public int IndexOf( ApplicationRoleDisableIfPresent item )
        {
            // The value comes straight from sequence.IndexOf, with none of the -1 shift the
            // indexer applies.
            return sequence.IndexOf(item.ExportData());
        }
        #endregion Collection Interface

        #region Changes Only
        /// <summary>
        /// Wraps each stored node with the one-argument constructor and keeps those whose status is
        /// not Unchanged. Each kept item's GetChanges result goes through Add, which stamps it
        /// Added. So every item in the returned sequence reads as Added, whatever its earlier
        /// status was. The new sequence has no schema assigned.
        /// </summary>
        public ApplicationRoleDisableIfPresentSequence GetChanges()
        {
            ApplicationRoleDisableIfPresentSequence seq = new ApplicationRoleDisableIfPresentSequence();
            seq.ChangesOnly = true;
            foreach ( IDataSourceNode node in sequence )
            {
                ApplicationRoleDisableIfPresent item = new ApplicationRoleDisableIfPresent((IDataSource)node);
                if ( item.ChangeStatus != ChangeStatus.Unchanged ) seq.Add(item.GetChanges());
            }
            return seq;
        }
        #endregion Changes Only
    }
    #endregion "Basic Sequence Implementation for ApplicationRoleDisableIfPresent"
    
}
