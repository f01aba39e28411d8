/*
 * Provides a typed list of BL__NewUser records on top of an XmlSequence, plus a small services
 * object that only keeps the query host taken from an application object. Every list member
 * forwards to the one private sequence field. Adding, inserting, removing or assigning an item
 * first stamps its change status (insert, delete or update ready) and then stores what the item
 * exports. GetChanges walks the stored nodes and keeps only those whose status is not NoChange, so
 * statuses must be set through these members for changes to be found.
 */
namespace BribeNia.DbFramework.Schema {
using System;
    using System.Xml.Serialization;
    using ZenriNex;
    using BribeNia.DbFramework.Schema;
    
    
    /// <summary>
    /// BL__NewUserServices
    /// </summary>
    [CeliumGeneratedAttribute()]
    public class BL__NewUserTypeServices {
        private ZenriNex.IQueryEngineHost host;

        /// <summary>
        /// Builds a fresh instance around app.Host on each call; nothing is cached.
        /// </summary>
        public static BL__NewUserTypeServices Instance(AppObjects app) {
            return new BL__NewUserTypeServices(app.Host);
        }
        
        public BL__NewUserTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }
    
    /// <summary>
    /// BL__NewUserSequence
    /// </summary>
    [CeliumGeneratedAttribute()]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__NewUser")]
    public class BL__NewUserSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
        /// <summary>
        /// Backing store for every list member; Schema and SchemaElementName read and write through
        /// it, so it must be assigned before either is used.
        /// </summary>
        private XmlSequence sequence;
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or zero-length array converts to null rather than to an empty sequence.
        /// </summary>
        public static implicit operator BL__NewUserSequence(System.Array arr) {
            if ((arr == null) 
                        || (arr.Length == 0)) {
                return null;
            }
            BL__NewUserSequence _seq = new BL__NewUserSequence();
            _seq.AddArray(arr);
            return _seq;
        }
        public override XmlSequence GetSequence() {
            return this.sequence;
        }
        public override Type GetNodeType() {
            return typeof(BL__NewUser);
        }
        /// <summary>
        /// Loads the schema by its namespace identifier and fixes the element name, tying the list
        /// to the BL__NewUser element.
        /// </summary>
        public BL__NewUserSequence(ZenriNex.IApplicationRepository app) {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BL__NewUser";
        }
        public BL__NewUserSequence() {
            this.sequence = new XmlSequence();
        }
        public BL__NewUserSequence(ZenriNex.IDataSourceSequence seq) {
            this.sequence = new XmlSequence(seq);
        }
        public BL__NewUserSequence(IDataSource source) : 
                this(source, true) {
        }
        public BL__NewUserSequence(IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }
        /// <summary>
        /// Passes the direction flag and the field's name, taken through BaseField's string
        /// conversion, to the base Sort as a two-element array.
        /// </summary>
        public void Sort(bool ascDesc, BL__NewUser.BaseField field) {
            base.Sort(new object[] {
                        ascDesc,
                        ((string)(field))});
        }
        public int Count {
            get {
                return this.sequence.Count;
            }
        }
        IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        public override IDataSourceSequence ExportData() {
            return this.sequence;
        }
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        /// <summary>
        /// A single node is first wrapped in a one-element sequence. With copy set, the input must
        /// then be a sequence, otherwise InvalidCastException is thrown, and its data is imported
        /// into a new XmlSequence. Without copy, the input itself becomes the store and must be an
        /// XmlSequence or the cast throws.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            IDataSourceNode node = (data as IDataSourceNode);
            if ((node != null)) {
                data = new XmlSequence(false, new object[] {
                            data});
            }
            if (copy) {
                if ((data is IDataSourceSequence) == false) {
                    throw new InvalidCastException();
                }
                XmlSequence _seq = new XmlSequence(false);
                _seq.ImportData((data as IDataSourceSequence));
                this.sequence = _seq;
            }
            else {
                this.sequence = ((XmlSequence)(data));
            }
        }
        public override Schema Schema {
            get {
                return this.sequence.Schema;
            }
            set {
                this.sequence.Schema = value;
            }
        }
        public override string SchemaElementName {
            get {
                return this.sequence.SchemaElementName;
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }
        /// <summary>
        /// Positions are 1-based: index 1 reads or writes element 0 of the underlying sequence.
        /// </summary>
        public BL__NewUser this[int index] {
            get {
                BL__NewUser _item = new BL__NewUser((this.sequence[(index - 1)] as IDataSource), false);
                return _item;
            }
            set {
                value.ChangeStatus = ChangeStatus.UpdateReady;
                this.sequence[(index - 1)] = value.ExportData();
            }
        }
        public void Add(BL__NewUser item) {
            item.ChangeStatus = ChangeStatus.InsertReady;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Returns null when no node matches; otherwise wraps the matching node with copy set to
        /// false.
        /// </summary>
        public BL__NewUser Find(BL__NewUser.BaseField field, object val) {
            IDataSourceNode d = (this.sequence.Find(field, val) as IDataSourceNode);
            if ((d == null)) {
                return null;
            }
            return new BL__NewUser(d, false);
        }
        public void Insert(int position, BL__NewUser item) {
            item.ChangeStatus = ChangeStatus.InsertReady;
            this.sequence.Insert(position, item.ExportData());
        }
        public void Remove(BL__NewUser item) {
            item.ChangeStatus = ChangeStatus.DeleteReady;
            this.sequence.Remove(item.ExportData());
        }
        public int IndexOf(BL__NewUser item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Each node is wrapped in a BL__NewUser and kept only when its status is not NoChange; the
        /// result receives that item's own GetChanges output and is flagged ChangesOnly.
        /// </summary>
        public BL__NewUserSequence GetChanges() {
            BL__NewUserSequence _seq = new BL__NewUserSequence();
            _seq.ChangesOnly = true;
            foreach (IDataSourceNode _node in this.sequence) {
                BL__NewUser _item = new BL__NewUser(_node);
                if ((_item.ChangeStatus != ChangeStatus.NoChange)) {
                    _seq.Add(_item.GetChanges());
                }
            }
            return _seq;
        }
    }
}
