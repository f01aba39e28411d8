/*
 * Wraps schema-described records and lists of them, keeping each record's values in a keyed store
 * alongside a change status and a set of changed field names. A record either imports a data node
 * (copied or shared) or starts empty from a schema, and typed properties read and write named
 * entries in that store. Every property setter marks the record as changed and adds the field name
 * to the changed set. A sequence holds the records' exported data, marks each record new, changed
 * or deleted as it is added, replaced or removed, and can build a second sequence of only the
 * changed fields. Static field-name objects and predicate builders supply the names used for
 * sorting, searching and query text.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;
    using System;
    using System.Xml.Serialization;
    using static BribeNia.DbFramework.Schema.Interfaces;
    
    
    [CeliumGeneratedAttribute()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="UserAreaRoles")]
    public class UserAreaRolesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        
        /// <summary>
        /// Holds every member; Schema, SchemaElementName, Count and ExportData all read or write
        /// through it, so it must be assigned before any of them is used.
        /// </summary>
        private XmlSequence sequence;
        
        /// <summary>
        /// Set to true only on sequences built by GetChanges, marking them as holding changed
        /// fields rather than full records.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or zero-length array yields null, not an empty sequence; otherwise the elements
        /// go through the base class's AddArray into a fresh sequence.
        /// </summary>
        public static implicit operator UserAreaRolesSequence(Array arr)
        {
            if ((arr == null))
            {
                return null;
            }
            if ((arr.Length == 0))
            {
                return null;
            }
            UserAreaRolesSequence seq = new UserAreaRolesSequence();
            seq.AddArray(arr);
            return seq;
        }
        
        public override XmlSequence GetSequence()
        {
            return this.sequence;
        }
        
        public override Type GetNodeType()
        {
            return typeof(UserAreaRoles);
        }
        
        /// <summary>
        /// The XmlSequence is created first because the Schema and SchemaElementName setters below
        /// write into it.
        /// </summary>
        public UserAreaRolesSequence(IApplicationRepository app)
        {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "UserAreaRoles";
        }
        
        public UserAreaRolesSequence()
        {
            this.sequence = new XmlSequence();
        }
        
        /// <summary>
        /// The argument is cast to ICollection, so an IDataSourceSequence that is not also an
        /// ICollection raises InvalidCastException.
        /// </summary>
        public UserAreaRolesSequence(IDataSourceSequence seq)
        {
            this.sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public UserAreaRolesSequence(IDataSource source) : 
                this(source, true)
        {
        }
        
        /// <summary>
        /// No sequence is created here; ImportData assigns it on every path that returns normally.
        /// </summary>
        public UserAreaRolesSequence(IDataSource source, bool copy)
        {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// The field object converts to its name string, which the base Sort uses; a null field
        /// throws on that conversion.
        /// </summary>
        public void Sort(bool ascDesc, UserAreaRoles.BaseField field)
        {
            base.Sort(ascDesc, ((string)(field)));
        }
        
        public int Count
        {
            get
            {
                return this.sequence.Count;
            }
        }
        
        /// <summary>
        /// Both ExportData forms return the live inner sequence, so edits to the result show up in
        /// this list.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }
        
        public override IDataSourceSequence ExportData()
        {
            return this.sequence;
        }
        
        public void ImportData(IDataSource data)
        {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A single node is first wrapped as a one-element XmlSequence, so nodes and sequences are
        /// both accepted and the no-copy cast below succeeds for a node. With copy, anything not an
        /// IDataSourceSequence throws InvalidCastException and the data is imported into a new
        /// XmlSequence; without copy, the given XmlSequence becomes the storage itself and any
        /// other sequence type fails the cast.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            if ((data is IDataSourceNode))
            {
                data = new XmlSequence(false, new object[] {
                        data});
            }
            if (copy)
            {
                if ((data is IDataSourceSequence) == false)
                {
                    throw new InvalidCastException();
                }
                XmlSequence seq = new XmlSequence(false);
                seq.ImportData((data as IDataSourceSequence));
                this.sequence = seq;
                return;
            }
            this.sequence = ((XmlSequence)(data));
        }
        
        public override Schema Schema
        {
            get
            {
                return this.sequence.Schema;
            }
            set
            {
                this.sequence.Schema = value;
            }
        }
        
        public override string SchemaElementName
        {
            get
            {
                return this.sequence.SchemaElementName;
            }
            set
            {
                this.sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// Indexes from 1: this[1] reads inner element 0. The getter wraps that element without
        /// copying, so setting properties on the returned record writes into the list's own data.
        /// </summary>
        public UserAreaRoles this[int index]
        {
            get
            {
                UserAreaRoles node = new UserAreaRoles((this.sequence[(index - 1)] as IDataSource), false);
                return node;
            }
            // The value is stamped ChangedValue before its data is stored in the slot.
            set
            {
                value.ChangeStatus = ChangeStatus.ChangedValue;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        /// The item is stamped NewValue before its data is appended; a later property set on the
        /// item turns the status into ChangedValue.
        /// </summary>
        public void Add(UserAreaRoles item)
        {
            item.ChangeStatus = ChangeStatus.NewValue;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Looks up by the field's name string and wraps the match without copying; a result that
        /// is not an IDataSourceNode, or no match, gives null.
        /// </summary>
        public UserAreaRoles Find(UserAreaRoles.BaseField field, object val)
        {
            IDataSourceNode node = (this.sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((node == null))
            {
                return null;
            }
            else
            {
                return new UserAreaRoles(node, false);
            }
        }
        
        /// <summary>
        /// The position goes unchanged to the inner sequence, without the one-down shift the
        /// indexer applies.
        /// </summary>
        public void Insert(int position, UserAreaRoles item)
        {
            item.ChangeStatus = ChangeStatus.NewValue;
            this.sequence.Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// The item is stamped Deleted, then its exported data is removed from the inner sequence.
        /// </summary>
        public void Remove(UserAreaRoles item)
        {
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(UserAreaRoles item)
        {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Each member is copied into a temporary record; those whose status is anything but
        /// NotChanged contribute a changed-fields record. Add stamps every such record NewValue, so
        /// the result holds only changed fields, each marked new. Example: three members, one with
        /// RoleID set, give a one-member result holding only RoleID.
        /// </summary>
        public UserAreaRolesSequence GetChanges()
        {
            UserAreaRolesSequence changesSeq = new UserAreaRolesSequence();
            changesSeq.ChangesOnly = true;
            foreach (IDataSourceNode seqItem in this.sequence)
            {
                UserAreaRoles node = new UserAreaRoles(seqItem);
                if ((node.ChangeStatus != ChangeStatus.NotChanged))
                {
                    changesSeq.Add(node.GetChanges());
                }
            }
            return changesSeq;
        }
    }
    
    [CeliumGeneratedAttribute()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="UserAreaRoles")]
    public class UserAreaRoles : BaseNode, IProvidesSchema, ISupportsSaxda, IUserAreaRoles
    {
        
        /// <summary>
        /// Storage key of the Hashtable of changed field names; it is also passed to
        /// XmlInfoSet.ImportData when a node is copied in.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        public bool ChangesOnly;
        
        private IQueryEngineHost host;
        
        /// <summary>
        /// Names of fields that had non-null data at import; property setters never add to it and
        /// this class never clears it.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        /// <summary>
        /// The storage is created before Schema and SchemaElementName are set, because both setters
        /// write into it.
        /// </summary>
        public UserAreaRoles(IApplicationRepository app)
        {
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "UserAreaRoles";
            this.App = app;
        }
        
        public UserAreaRoles(Schema schema, Schema.ComplexType ctype)
        {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Assigns no storage in this constructor.
        /// </summary>
        public UserAreaRoles()
        {
        }
        
        public UserAreaRoles(IDataSource source) : 
                this(source, true)
        {
        }
        
        /// <summary>
        /// Storage is replaced inside ImportData, so Schema and SchemaElementName are assigned
        /// again afterwards from the source. The source must implement IProvidesSchema or the casts
        /// throw InvalidCastException.
        /// </summary>
        public UserAreaRoles(IDataSource source, bool copy)
        {
            this.storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }
        
        /// <summary>
        /// The result is an empty record built from this record's schema element, filled only with
        /// the values of the names listed in the changed-field table. The status entry is not one
        /// of those names, so the result's ChangeStatus reads NotChanged. A NotChanged record, or
        /// one with no changed-field table, gives an empty result.
        /// </summary>
        public UserAreaRoles GetChanges()
        {
            UserAreaRoles changesOnly = new UserAreaRoles(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            changesOnly.ChangesOnly = true;
            if ((this.ChangeStatus == ChangeStatus.NotChanged))
            {
                return changesOnly;
            }
            if (this.storage.Contains(ChangedFieldsID))
            {
                System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
                foreach (string field in changedFields.Keys)
                {
                    changesOnly.storage[field] = this.storage[field];
                }
            }
            return changesOnly;
        }
        
        /// <summary>
        /// Kept in the storage under "___ChangeStatus"; with no entry it reads NotChanged.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if ((this.storage.Contains("___ChangeStatus") == false))
                {
                    return ChangeStatus.NotChanged;
                }
                return ((ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set
            {
                this.storage["___ChangeStatus"] = value;
            }
        }
        
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        
        public bool IsPresent(UserAreaRoles.BaseField field)
        {
            return this.IsPresent(((string)(field)));
        }
        
        /// <summary>
        /// True only for fields found with data during ImportData, not for fields set later through
        /// properties.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Both lookups go through the host on every call, finding the schema and then the element
        /// by name.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("UserAreaRoles");
        }
        
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("UserAreaRoles").FindField(fieldName);
        }
        
        /// <summary>
        /// Only IDataSourceNode input is accepted; anything else throws InvalidCastException.
        /// Copying builds a new XmlInfoSet carrying the current schema settings; otherwise the node
        /// itself, which must be an XmlInfoSet, becomes the storage. The field loop then uses the
        /// incoming data's schema element, not this record's, to mark which fields arrived with
        /// data.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if ((data is IDataSourceNode) == false)
            {
                throw new InvalidCastException();
            }
            if (copyData)
            {
                XmlInfoSet storage = new XmlInfoSet();
                storage.Schema = this.Schema;
                storage.SchemaElementName = this.SchemaElementName;
                storage.ImportData((data as IDataSourceNode), ChangedFieldsID);
                this.storage = storage;
            }
            else
            {
                this.storage = ((XmlInfoSet)(data));
            }
            Schema.ComplexType type = ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName);
            foreach (Schema.ElementField field in type.Fields.Values)
            {
                if ((data.GetChildData(field.Name) != null))
                {
                    this.initializedFields[field.Name] = true;
                }
            }
        }
        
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
        /// Called by every property setter: the status becomes ChangedValue even if it was
        /// NewValue, and the changed-field table is created when missing (null or DBNull) before
        /// the name is added. Setting the same field twice leaves one entry.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ChangeStatus.ChangedValue;
            if (((this.storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null)))
            {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
            changedFields[fieldName] = true;
        }
        
        /// <summary>
        /// Creates a new services object for the host on each call.
        /// </summary>
        public UserAreaRolesTypeServices Services(IApplicationRepository app)
        {
            return new UserAreaRolesTypeServices(app.Host);
        }
        
        /// <summary>
        /// Stored as the enum member's name string. A missing or DBNull value reads as Developer;
        /// any other value goes through Enum.Parse, which throws ArgumentException for text that
        /// names no member.
        /// </summary>
        public _Permissions RoleID
        {
            get
            {
                object val = this.storage["RoleID"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return _Permissions.Developer;
                }
                return ((_Permissions)(Enum.Parse(typeof(_Permissions), val.ToString())));
            }
            set
            {
                this.storage["RoleID"] = value.ToString();
                this.ChangedField("RoleID");
            }
        }
        
        /// <summary>
        /// Missing or DBNull reads as 0. Otherwise the value is unboxed to double, so a value boxed
        /// as another numeric type throws InvalidCastException.
        /// </summary>
        public double Pos
        {
            get
            {
                object val = this.storage["Pos"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return 0;
                }
                return ((double)(val));
            }
            set
            {
                this.storage["Pos"] = value;
                this.ChangedField("Pos");
            }
        }
        
        /// <summary>
        /// Missing or DBNull reads as false; otherwise the stored value must be a boxed bool.
        /// </summary>
        public bool ReceiveEMails
        {
            get
            {
                object val = this.storage["ReceiveEMails"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return false;
                }
                return ((bool)(val));
            }
            set
            {
                this.storage["ReceiveEMails"] = value;
                this.ChangedField("ReceiveEMails");
            }
        }
        
        /// <summary>
        /// Missing or DBNull reads as an empty string, so an empty value cannot be told apart from
        /// an absent one through this property.
        /// </summary>
        public string _CreatedBy
        {
            get
            {
                object val = this.storage["_CreatedBy"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(val));
            }
            set
            {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        
        /// <summary>
        /// Missing or DBNull reads as Utility.NullDate; otherwise the stored value must be a boxed
        /// DateTime.
        /// </summary>
        public System.DateTime _CreatedDate
        {
            get
            {
                object val = this.storage["_CreatedDate"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(val));
            }
            set
            {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        
        /// <summary>
        /// Same empty-string default for missing or DBNull as _CreatedBy.
        /// </summary>
        public string _ModifiedBy
        {
            get
            {
                object val = this.storage["_ModifiedBy"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(val));
            }
            set
            {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        
        /// <summary>
        /// Same NullDate default for missing or DBNull as _CreatedDate.
        /// </summary>
        public System.DateTime _ModifiedDate
        {
            get
            {
                object val = this.storage["_ModifiedDate"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return ((System.DateTime)(val));
            }
            set
            {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        
        /// <summary>
        /// Missing or DBNull reads as an empty string; the setter records "ID" as changed like any
        /// other field.
        /// </summary>
        public string ID
        {
            get
            {
                object val = this.storage["ID"];
                if (((val == null) 
                            || (val == System.DBNull.Value)))
                {
                    return "";
                }
                return ((string)(val));
            }
            set
            {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        /// <summary>
        /// Passes the data to the base class's single-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }
        
        [CeliumGeneratedAttribute()]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            
            /// <summary>
            /// Copies the current Fields (or starts empty when null), appends one reference with
            /// the given aggregate, and stores a new array. Example: two calls on a fresh request
            /// leave Fields with two entries in call order.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                System.Collections.Generic.List<FieldReference> fields = ((this.Fields == null) 
                            ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields));
                FieldReference newField = new FieldReference(((string)(field)));
                newField.AggregateType = aggType;
                fields.Add(newField);
                this.Fields = fields.ToArray();
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class BaseField
        {
            
            private string field;
            
            public BaseField(string field)
            {
                this.field = field;
            }
            
            public static implicit operator string(BaseField bf)
            {
                return bf.field;
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class RoleIDField : BaseField
        {
            
            public RoleIDField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class PosField : BaseField
        {
            
            public PosField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class ReceiveEMailsField : BaseField
        {
            
            public ReceiveEMailsField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField
        {
            
            public _CreatedByField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField
        {
            
            public _CreatedDateField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField
        {
            
            public _ModifiedByField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField
        {
            
            public _ModifiedDateField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class IDField : BaseField
        {
            
            public IDField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class Predicate
        {
            
            public string Text;
        }
        
        [CeliumGeneratedAttribute()]
        public class Pred
        {
            
            /// <summary>
            /// Takes a string rather than the enum type that the RoleID property uses; a null
            /// argument throws on ToString().
            /// </summary>
            public static Predicate RoleID(string val)
            {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = ("RoleID =" + (quote + (val.ToString() + quote)));
                return p;
            }
            
            /// <summary>
            /// double.ToString() uses the current culture, so the decimal separator follows it.
            /// </summary>
            public static Predicate Pos(double val)
            {
                string quote = "";
                Predicate p = new Predicate();
                p.Text = ("Pos =" + (quote + (val.ToString() + quote)));
                return p;
            }
            
            public static Predicate ReceiveEMails(bool val)
            {
                string quote = "";
                Predicate p = new Predicate();
                p.Text = ("ReceiveEMails =" + (quote + (val.ToString() + quote)));
                return p;
            }
            
            public static Predicate _CreatedBy(string val)
            {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = ("_CreatedBy =" + (quote + (val.ToString() + quote)));
                return p;
            }
            
            /// <summary>
            /// DateTime.ToString() follows the current culture, so the text format varies with it.
            /// </summary>
            public static Predicate _CreatedDate(System.DateTime val)
            {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = ("_CreatedDate =" + (quote + (val.ToString() + quote)));
                return p;
            }
            
            public static Predicate _ModifiedBy(string val)
            {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = ("_ModifiedBy =" + (quote + (val.ToString() + quote)));
                return p;
            }
            
            public static Predicate _ModifiedDate(System.DateTime val)
            {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = ("_ModifiedDate =" + (quote + (val.ToString() + quote)));
                return p;
            }
            
            public static Predicate ID(string val)
            {
                string quote = "\"";
                Predicate p = new Predicate();
                p.Text = ("ID =" + (quote + (val.ToString() + quote)));
                return p;
            }
        }
        
        [CeliumGeneratedAttribute()]
        public class Fields
        {
            
            public static RoleIDField RoleID = new RoleIDField("RoleID");
            
            public static PosField Pos = new PosField("Pos");
            
            public static ReceiveEMailsField ReceiveEMails = new ReceiveEMailsField("ReceiveEMails");
            
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            
            public static IDField ID = new IDField("ID");
        }
    }
    
    [CeliumGeneratedAttribute()]
    public class UserAreaTypeServices
    {
        
        private IQueryEngineHost host;
        
        public static UserAreaTypeServices Instance(AppObjects app)
        {
            return new UserAreaTypeServices(app.Host);
        }
        
        public UserAreaTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }
    
    [CeliumGeneratedAttribute()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="UserArea")]
    public class UserAreaSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        
        private XmlSequence sequence;
        
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or empty array gives null rather than an empty sequence.
        /// </summary>
        public static implicit operator UserAreaSequence(Array arr)
        {
            if ((arr == null))
            {
                return null;
            }
            if ((arr.Length == 0))
            {
                return null;
            }
            UserAreaSequence seq = new UserAreaSequence();
            seq.AddArray(arr);
            return seq;
        }
        
        public override XmlSequence GetSequence()
        {
            return this.sequence;
        }
        
        public override Type GetNodeType()
        {
            return typeof(UserArea);
        }
        
        /// <summary>
        /// The sequence is created before Schema and SchemaElementName are set, because their
        /// setters write into it.
        /// </summary>
        public UserAreaSequence(IApplicationRepository app)
        {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "UserArea";
        }
        
        public UserAreaSequence()
        {
            this.sequence = new XmlSequence();
        }
        
        /// <summary>
        /// Requires the argument to be an ICollection; otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public UserAreaSequence(IDataSourceSequence seq)
        {
            this.sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public UserAreaSequence(IDataSource source) : 
                this(source, true)
        {
        }
        
        /// <summary>
        /// ImportData assigns the inner sequence; none is created beforehand.
        /// </summary>
        public UserAreaSequence(IDataSource source, bool copy)
        {
            this.ImportData(source, copy);
        }
        
        public void Sort(bool ascDesc, UserArea.BaseField field)
        {
            base.Sort(ascDesc, ((string)(field)));
        }
        
        public int Count
        {
            get
            {
                return this.sequence.Count;
            }
        }
        
        IDataSource ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }
        
        /// <summary>
        /// Returns the live inner sequence rather than a copy.
        /// </summary>
        public override IDataSourceSequence ExportData()
        {
            return this.sequence;
        }
        
        public void ImportData(IDataSource data)
        {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A node is wrapped as a one-element XmlSequence first. Copying requires an
        /// IDataSourceSequence and imports into a new XmlSequence; without copying, the data must
        /// itself be an XmlSequence and becomes the storage.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            if ((data is IDataSourceNode))
            {
                data = new XmlSequence(false, new object[] {
                        data});
            }
            if (copy)
            {
                if ((data is IDataSourceSequence) == false)
                {
                    throw new InvalidCastException();
                }
                XmlSequence seq = new XmlSequence(false);
                seq.ImportData((data as IDataSourceSequence));
                this.sequence = seq;
                return;
            }
            this.sequence = ((XmlSequence)(data));
        }
        
        public override Schema Schema
        {
            get
            {
                return this.sequence.Schema;
            }
            set
            {
                this.sequence.Schema = value;
            }
        }
        
        public override string SchemaElementName
        {
            get
            {
                return this.sequence.SchemaElementName;
            }
            set
            {
                this.sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// Indexes from 1 (index 1 is inner element 0); the getter wraps without copying, and the
        /// setter stamps the value ChangedValue before storing its data.
        /// </summary>
        public UserArea this[int index]
        {
            get
            {
                UserArea node = new UserArea((this.sequence[(index - 1)] as IDataSource), false);
                return node;
            }
            set
            {
                value.ChangeStatus = ChangeStatus.ChangedValue;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        /// The item is marked NewValue before its data is appended.
        /// </summary>
        public void Add(UserArea item)
        {
            item.ChangeStatus = ChangeStatus.NewValue;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Matches by the field's name and wraps the found node without copying; no match gives
        /// null.
        /// </summary>
        public UserArea Find(UserArea.BaseField field, object val)
        {
            IDataSourceNode node = (this.sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((node == null))
            {
                return null;
            }
            else
            {
                return new UserArea(node, false);
            }
        }
        
        /// <summary>
        /// The position is used as given, unlike the indexer's one-down shift.
        /// </summary>
        public void Insert(int position, UserArea item)
        {
            item.ChangeStatus = ChangeStatus.NewValue;
            this.sequence.Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// The item is marked Deleted before its data is removed from the inner sequence.
        /// </summary>
        public void Remove(UserArea item)
        {
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(UserArea item)
        {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Each member is copied into a temporary UserArea; any whose status is not NotChanged adds
        /// its changed-fields record, which Add stamps NewValue.
        /// </summary>
        public UserAreaSequence GetChanges()
        {
            UserAreaSequence changesSeq = new UserAreaSequence();
            changesSeq.ChangesOnly = true;
            foreach (IDataSourceNode seqItem in this.sequence)
            {
                UserArea node = new UserArea(seqItem);
                if ((node.ChangeStatus != ChangeStatus.NotChanged))
                {
                    changesSeq.Add(node.GetChanges());
                }
            }
            return changesSeq;
        }
    }
}
