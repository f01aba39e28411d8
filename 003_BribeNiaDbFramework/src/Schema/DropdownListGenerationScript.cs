/*
 * Wraps an XmlSequence of DropdownListGenerationScript records so callers can index, add, insert,
 * remove, find and sort them while each record carries a change status. Add and Insert stamp items
 * New, the indexer setter stamps Modified and Remove stamps Deleted. GetChanges later walks the
 * stored nodes and keeps only those whose status is not UnModified. Records are stored as the
 * exported data of each item, and the indexer and Find wrap stored nodes in fresh
 * DropdownListGenerationScript objects on every read. The services class only holds the query
 * engine host it was built with.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using ZenriNex;

    [CeliumGenerated()]
    public class DropdownListGenerationScriptTypeServices {
        private ZenriNex.IQueryEngineHost host;
        
        /// <summary>
        /// Builds a new instance from the application's host on every call; no instance is cached.
        /// </summary>
        public static DropdownListGenerationScriptTypeServices Instance(AppObjects app) {
            return new DropdownListGenerationScriptTypeServices(app.Host);
        }
        
        public DropdownListGenerationScriptTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }

    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="DropdownListGenerationScript")]
    public class DropdownListGenerationScriptSequence 
                        : ZenriNex.BaseSequence,
                          ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {

        /// <summary>
        /// Underlying store for all records. Count, ExportData, Schema and SchemaElementName all
        /// read or write this one object, and ImportData replaces it.
        /// </summary>
        private ZenriNex.XmlSequence sequence;

        /// <summary>
        /// this is set to true in the object returned by the GetChanges
        /// method to distinguish from the full data set.
        /// </summary>
        public bool ChangesOnly = false;

        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence, so callers must
        /// null-check the result.
        /// </summary>
        public static implicit operator DropdownListGenerationScriptSequence(System.Array arr) {
            if (arr == null || arr.Length == 0) {
                return null;
            }
            DropdownListGenerationScriptSequence newSeq = new DropdownListGenerationScriptSequence();
            newSeq.AddArray(arr);
            return newSeq;
        }

        public override XmlSequence GetSequence() {
            return this.sequence;
        }

        public override Type GetNodeType() {
            return typeof(DropdownListGenerationScript);
        }

        /// <summary>
        /// Looks up the schema by the identifier also used in the XmlType attribute and binds the
        /// element name, so the sequence carries schema information; the parameterless constructor
        /// leaves both unset.
        /// </summary>
        public DropdownListGenerationScriptSequence(ZenriNex.IApplicationRepository app) {
            this.sequence  = new XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "DropdownListGenerationScript";
        }
        
        public DropdownListGenerationScriptSequence() {
            this.sequence  = new XmlSequence();
        }

        public DropdownListGenerationScriptSequence(ZenriNex.IDataSourceSequence seq) {
            this.sequence = new XmlSequence((System.Collections.ICollection)seq);
        }

        public DropdownListGenerationScriptSequence(ZenriNex.IDataSource source)
            : this(source, true) {
        }

        /// <summary>
        /// No XmlSequence is created first because ImportData always assigns this.sequence, either
        /// to a copy or to the source itself.
        /// </summary>
        public DropdownListGenerationScriptSequence(ZenriNex.IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }

        /// <summary>
        /// Passes the direction flag and the field's name string to the base sort as a two-element
        /// argument array.
        /// </summary>
        public void Sort(bool ascDesc, DropdownListGenerationScript.BaseField field) {
            base.Sort(new object[] {  ascDesc,
                        ((string)(field))});
        }

        public int Count {
            get {
                return this.sequence.Count;
            }
        }
        
        ZenriNex.IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }
        
        /// <summary>
        /// Returns the live store, not a copy, so changes made through the result show up in this
        /// sequence; the explicit interface version above returns the same object.
        /// </summary>
        public override ZenriNex.IDataSourceSequence ExportData() {
            return this.sequence;
        }
        
        public void ImportData(ZenriNex.IDataSource data) {
            this.ImportData(data, true);
        }

        /// <summary>
        /// A single node is first wrapped into a one-element sequence so both paths handle
        /// sequences. With copy set, any non-sequence input throws InvalidCastException and the
        /// data is imported into a fresh XmlSequence. Otherwise the input itself becomes the store,
        /// and the cast throws if it is not an XmlSequence.
        /// </summary>
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            if ((data is ZenriNex.IDataSourceNode)) {
                data = new XmlSequence(false, (System.Collections.ICollection)new object[] { data });
            }
            if (copy) {
                if ((data is ZenriNex.IDataSourceSequence) == false) {
                    throw new System.InvalidCastException();
                }
                XmlSequence temp = new XmlSequence(false);
                temp.ImportData(((ZenriNex.IDataSourceSequence)(data)));
                this.sequence = temp;
                return;
            }
            this.sequence = ((ZenriNex.XmlSequence)(data));
        }

        public override ZenriNex.Schema Schema {
            get {
                return ((ZenriNex.Schema)(this.sequence.Schema));
            }
            set {
                this.sequence.Schema = value;
            }
        }

        public override string SchemaElementName {
            get {
                return ((string)(this.sequence.SchemaElementName));
            }
            set {
                this.sequence.SchemaElementName = value;
            }
        }

        /// <summary>
        /// The index is one-based: index 1 reads sequence[0]. The getter builds a new wrapper on
        /// each call, and the setter stamps the value Modified before storing its exported data.
        /// </summary>
        public DropdownListGenerationScript this[int index] {
            get {
                DropdownListGenerationScript tmp;
                tmp = new DropdownListGenerationScript((this.sequence[(index - 1)] as ZenriNex.IDataSource), false);
                return tmp;
            }
            set {
                value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
                this.sequence[(index - 1)] = ((ZenriNex.IDataSource)(value.ExportData()));
            }
        }

        public void Add(DropdownListGenerationScript item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Searches by the field's name string; a miss, or a result that is not a node, returns
        /// null.
        /// </summary>
        public DropdownListGenerationScript Find(DropdownListGenerationScript.BaseField field, object val) {
            ZenriNex.IDataSourceNode node = this.sequence.Find(((string)(field)), val) as IDataSourceNode;
            if ((node == null)) {
                return null;
            }
            return new DropdownListGenerationScript(((ZenriNex.IDataSource)(node)), false);
        }

        /// <summary>
        /// Unlike the indexer, position is passed to the store unchanged rather than shifted down
        /// by one.
        /// </summary>
        public void Insert(int position, DropdownListGenerationScript item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Insert(position, item.ExportData());
        }

        public void Remove(DropdownListGenerationScript item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }

        /// <summary>
        /// Looks up the item's exported data in the store; the result is the store's own index, not
        /// the one-based index the indexer takes.
        /// </summary>
        public int IndexOf(DropdownListGenerationScript item) {
            return this.sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Builds a separate sequence flagged ChangesOnly and adds, for each stored node whose
        /// status is not UnModified, that record's own change set. For example, with three records
        /// of which one is New and one Modified, the result holds two entries.
        /// </summary>
        public DropdownListGenerationScriptSequence GetChanges() {
            DropdownListGenerationScriptSequence ret = new DropdownListGenerationScriptSequence();
            ret.ChangesOnly = true;
            foreach (IDataSourceNode data in this.sequence) {
                DropdownListGenerationScript tmp = new DropdownListGenerationScript(((ZenriNex.IDataSource)(data)));
                if ((tmp.ChangeStatus != ZenriNex.ChangeStatus.UnModified)) {
                    ret.Add(tmp.GetChanges());
                }
            } 
            return ret;
        }
    }
    
    
}
