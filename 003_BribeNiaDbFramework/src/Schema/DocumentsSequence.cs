using System;
using ZenriNex;
using BribeNia.DbFramework.Schema;
using BribeNia.DbFramework;
using System.Xml.Serialization;
using Radeo.Utilities;
using static BribeNia.DbFramework.Schema.Interfaces;
namespace BribeNia.DbFramework.Schema {
    /// <summary>
    ///Type Documents.<br />
    ///Parent documentation collection description.
    ///</summary>
    [XmlType(TypeName="Documents", Namespace= "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    [CeliumGeneratedAttribute()]
    public partial class DocumentsSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
        
        private XmlSequence sequence;
        
        public bool ChangesOnly;

        /// <summary>
        ///Creates a new DocumentsSequence from an array.
        ///</summary>
        public static implicit operator DocumentsSequence(Array arr) {
            // A null or empty array converts to null, not to an empty sequence, so callers must
            // check for null.
            if (arr == null || arr.Length == 0) {
                return null;
            }
            else {
                DocumentsSequence result = new DocumentsSequence();
                result.AddArray(arr);
                return result;
            }	
        }
        
        /// <summary>
        ///Get the underlying XMLSequence node.
        ///</summary>
        public override XmlSequence GetSequence() {
            return this.sequence;
        }
        
        /// <summary>
        ///Get the Type of the nodes in the node sequence.
        ///</summary>
        public override Type GetNodeType() {
            return typeof(Documents);
        }

        /// <summary>
        ///This creates a new Documents collection and
        ///sets its schema element.
        ///</summary>
        public DocumentsSequence(IApplicationRepository app) {
            sequence = new XmlSequence();
            IQueryEngineHost host;
            host = app.Host;
            this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName="Documents";
        }
        
        /// <summary>
        ///This creates a new Documents collection.<br/>
        ///It should not be used in code, it is there for deserialization support.
        ///</summary>
        public DocumentsSequence() {
            sequence = new XmlSequence();
        }
        
        /// <summary>
        ///This creates a new Documents collection from a data
        ///source sequence, but does not copy in any data.
        ///</summary>
        public DocumentsSequence(IDataSourceSequence seq) {
            // Wraps the given sequence; no data is copied.
            sequence = new XmlSequence(seq);
        }

        public DocumentsSequence(IDataSource source)
            : this(source, true) {
        }

        /// <summary>
        /// Unlike the Documents constructor, this does not set a schema here. The schema comes from
        /// the imported sequence.
        /// </summary>
        public DocumentsSequence(IDataSource source, bool copy) {
            ImportData(source, copy);
        }
        
        /// <summary>
        ///Sort this DocumentsSequence by a particular Documents.BaseField.
        ///</summary>
        public new void Sort(bool ascDesc, Documents.BaseField field) {
            // The base sort takes a direction flag and a field name packed into an object array.
            base.Sort(new object[] {
                        ascDesc,
                        ((string)(field))});
        }
        
        /// <summary>
        ///Gets the number of Documents objects in this DocumentsSequence.
        ///</summary>
        public int Count {
            get {
                return sequence.Count;
            }
        }
        
        /// <summary>
        ///Export Documents data.
        ///</summary>
        IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            // Hands out the internal sequence itself, so changes made through it affect this
            // collection.
            return sequence;
        }
        
        /// <summary>
        ///Export Documents data - this exists
        ///only to support instances of dynamic query.
        ///</summary>
        public override IDataSourceSequence ExportData() {
            return sequence;
        }
        
        /// <summary>
        ///Import data into a new Documents.
        ///</summary>
        /// <param name="data">Data to import.</param>
        public void ImportData(IDataSource data) {
            ImportData(data, true);
        }
        
        /// <summary>
        ///Import data into a new Documents.
        ///</summary>
        /// <param name="data">Data to import.</param>
        /// <param name="copy">Copy the data.</param>
        public void ImportData(IDataSource data, bool copy) {
            // A single node is wrapped in a one-item sequence first, so both copy modes accept it.
            if (data is IDataSourceNode) {
                data = new XmlSequence(false, new object[] {
                            data});
            }
            if (copy) {
                if (!(data is IDataSourceSequence)) {
                    throw new InvalidCastException();
                }
                XmlSequence xseq = new XmlSequence(false);
                xseq.ImportData((data as IDataSourceSequence));
                this.sequence = xseq;
            }
            else {
                // Without copying, the data must be an XmlSequence or the cast throws. The
                // sequence is then shared with the caller.
                this.sequence = ((XmlSequence)(data));
            }
        }
        
        /// <summary>
        ///Get or set the element schema for this sequence.
        ///</summary>
        public override ZenriNex.Schema Schema {
            get {
                return sequence.Schema;
            }
            set {
                sequence.Schema = value;
            }
        }
        
        /// <summary>
        ///Get or set the element name that is used to create this type.
        ///</summary>
        public override string SchemaElementName {
            get {
                return sequence.SchemaElementName;
            }
            set {
                sequence.SchemaElementName = value;
            }
        }
        
        /// <summary>
        ///Indexes this sequence (1-based).
        ///</summary>
        public Documents this[int index] {
            // The index is 1-based: index 1 reads element 0, and index 0 is out of range. The
            // getter wraps the stored node without copying, so edits to the result change the
            // sequence.
            get {
                Documents result = new Documents((sequence[(index - 1)] as IDataSource), false);
                return result;
            }
            set {
                // Marks the item Modified before export, so the stored data carries that status.
                value.ChangeStatus = ChangeStatus.Modified;
                sequence[(index - 1)] = value.ExportData();
            }
        }
        
        /// <summary>
        ///Adds a new Documents to this collection.
        ///</summary>
        public void Add(Documents item) {
            // Marks the item New before export, so the stored data carries that status.
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        ///Finds an object in this collection based on the value of a field.
        ///</summary>
        public Documents Find(Documents.BaseField field, object val) {
            IDataSourceNode node = (sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((node == null)) {
                return null;
            }
            return new Documents(node, false);
        }
        
        /// <summary>
        ///Inserts a new Documents into this collection at a particular
        ///element index.
        ///</summary>
        public void Insert(int position, Documents item) {
            // The position is passed straight to the sequence, unlike the 1-based indexer.
            item.ChangeStatus = ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }
        
        /// <summary>
        ///Removes the specified Documents from this collection.
        ///</summary>
        public void Remove(Documents item) {
            // Marks the item Deleted before removal. Whether the sequence finds it depends on how
            // it matches the exported data.
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }
        
        /// <summary>
        ///Gets the index of the specified Documents from this collection.
        ///</summary>
        public int IndexOf(Documents item) {
            return sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        ///Gets the changes as a new DocumentsSequence
        ///</summary>
        public DocumentsSequence GetChanges() {
            DocumentsSequence newObject = new DocumentsSequence();
            newObject.ChangesOnly = true;
            // Each node is copied, and only changed items are kept, each cut down to its changed
            // fields. Add then marks them New, replacing their original status in the result.
            foreach (IDataSourceNode tmpNode in sequence) {
                Documents tmp = new Documents(tmpNode);
                if (tmp.ChangeStatus != ChangeStatus.NoChanges) {
                    newObject.Add(tmp.GetChanges());
                }
            }
            return newObject;
        }
    }
}
