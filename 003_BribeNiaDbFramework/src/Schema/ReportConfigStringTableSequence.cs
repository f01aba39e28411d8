/*
 * Holds an ordered list of ReportConfigStringTable records as raw node data inside one XmlSequence
 * and gives typed access to it. Reads wrap the stored node in a new ReportConfigStringTable with
 * copy set to false, and writes store the item's exported data. Add, Insert, Remove and the
 * indexer setter stamp each item's change status before storing it, and GetChanges later reads
 * those stamps back. Schema and SchemaElementName are held on the wrapped sequence, so they can
 * only be set once the sequence exists.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;
    using ZenriNex;
    using System.Security.Cryptography;

    /// <summary>Class definition for ReportConfigStringTable</summary>
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportConfigStringTable")]
    [CeliumGenerated()]
    public class ReportConfigStringTableSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
    {
        /// <summary>
        /// Backing store for every member; several members cast it to ArrayList, so they depend on
        /// XmlSequence being one.
        /// </summary>
        private XmlSequence sequence;
        public bool ChangesOnly = false;
        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence; otherwise the
        /// elements are added to a new instance through AddArray.
        /// </summary>
        public static implicit operator ReportConfigStringTableSequence(Array arr)
        {
            if(arr == null || arr.Length==0)
                return null;
            else
            {
                ReportConfigStringTableSequence seq = new ReportConfigStringTableSequence();
                seq.AddArray(arr);
                return seq;
            }
        }

        public override ZenriNex.XmlSequence GetSequence()
        {
            return this.sequence;
        }

        public override Type GetNodeType()
        {
            return typeof(BribeNia.DbFramework.Schema.ReportConfigStringTable);
        }

        /// <summary>Initializes a new ReportConfigStringTable</summary>
        public ReportConfigStringTableSequence(IApplicationRepository app)
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ReportConfigStringTable";
        }

        public ReportConfigStringTableSequence()
        {
            sequence = new XmlSequence();
        }

        /// <summary>
        /// Builds a new XmlSequence from the given sequence viewed as an ICollection.
        /// </summary>
        public ReportConfigStringTableSequence(IDataSourceSequence seq)
        {
            this.sequence = new XmlSequence((ICollection)seq);
        }

        public ReportConfigStringTableSequence(ZenriNex.IDataSource source)
            :
            this(source, true)
        {
        }

        /// <summary>Initializes a new ReportConfigStringTable</summary>
        public ReportConfigStringTableSequence(ZenriNex.IDataSource source, bool copy)
        {
            // ImportData is what assigns the sequence here; no schema or element name is set by
            // this constructor.
            ImportData(source, copy);
        }

        /// <summary>
        /// Sorts this sequence according to a supplied field and direction
        /// </summary>
        /// <param name="ascDesc">Sort direction</param>
        /// <param name="field">Field used to determine the sort order</param>
        public void Sort(bool ascDesc, ReportConfigStringTable.BaseField field)
        {
            // The base Sort receives the direction and the field name packed as a two-element
            // object array.
            this.Sort(new object[]{ascDesc, (string)field});
        }

        /// <summary>Number Of Items in Sequence</summary>
        public int Count
        {
            get {return ((ArrayList)this.sequence).Count;}
        }

        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }

        public override ZenriNex.IDataSourceSequence ExportData()
        {
            return this.sequence;
        }

        public void ImportData(ZenriNex.IDataSource data)
        {
            ImportData(data, true);
        }

        public void ImportData(ZenriNex.IDataSource data, bool copy)
        {
            // A single node is wrapped in a one-element sequence, so both branches below only have
            // to deal with sequences.
            if(data is ZenriNex.IDataSourceNode)
            {
                data = new XmlSequence(false, new object[]{data});
            }
            if(copy)
            {
                // The copy branch accepts only a sequence and throws InvalidCastException for
                // anything else.
                if(!(data is IDataSourceSequence))
                {
                    throw new InvalidCastException();
                }
                XmlSequence newSeq = new XmlSequence(false);
                newSeq.ImportData(data as IDataSourceSequence);
                sequence = newSeq;
            }
            else
            {
                // Without copying, the caller's XmlSequence instance itself becomes the store, so
                // later changes through either side are shared; any other type fails this cast.
                sequence = (XmlSequence)data;
            }
        }

        #region ISaxdaNode Members

        public override ZenriNex.Schema Schema
        {
            get {return this.sequence.Schema;}
            set {this.sequence.Schema = value;}
        }

        public override string SchemaElementName
        {
            get {return this.sequence.SchemaElementName;}
            set {this.sequence.SchemaElementName = value;}
        }

        #endregion


        /// <summary>
        /// Indexing is 1-based: index 1 reads ArrayList element 0, and index 0 makes the ArrayList
        /// throw.
        /// </summary>
        public ReportConfigStringTable this[int index]
        {
            get
            {
                ReportConfigStringTable node = new ReportConfigStringTable(((ArrayList)sequence)[index-1] as IDataSource, false);
                return node;
            }
            set
            {
                // The status is set before export so the stored data carries the Modified mark.
                value.ChangeStatus=ZenriNex.ChangeStatus.Modified;
                ((ArrayList)this.sequence)[index-1]=value.ExportData();
            }
        }
        public void Add(ReportConfigStringTable item)
        {
            // Every added item is stamped New, whatever status it had before.
            item.ChangeStatus=ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        public ReportConfigStringTable Find(ReportConfigStringTable.BaseField field, object val)
        {
            // Returns null when there is no match or the match is not a single node.
            IDataSourceNode node = this.sequence.Find((string)field, val) as IDataSourceNode;
            if(node!=null)
            {
                
                return new BribeNia.DbFramework.Schema.ReportConfigStringTable((IDataSource)node, false);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The position is passed to ArrayList unchanged, so it is zero-based: position 1 places
        /// the item before the current second element.
        /// </summary>
        public void Insert(int position, ReportConfigStringTable item)
        {
            item.ChangeStatus=ZenriNex.ChangeStatus.New;
            ((ArrayList)sequence).Insert(position, item.ExportData());
        }
        public void Remove(ReportConfigStringTable item)
        {
            // Removal finds the entry by comparing it with the item's exported data, after
            // stamping the item Deleted.
            item.ChangeStatus=ZenriNex.ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }
        public int IndexOf(ReportConfigStringTable item)
        {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Each stored node is wrapped through the one-argument constructor, which copies; only
        /// records whose status is not None contribute their changes. Those change records then go
        /// through Add, which sets their status to New.
        /// </summary>
        public ReportConfigStringTableSequence GetChanges()
        {
            ReportConfigStringTableSequence changes = new ReportConfigStringTableSequence();
            changes.ChangesOnly = true;
            foreach (IDataSourceNode node in this.sequence)
            {
                ReportConfigStringTable b = new ReportConfigStringTable((IDataSource)node);
                if (b.ChangeStatus != ZenriNex.ChangeStatus.None)
                {
                    changes.Add(b.GetChanges());
                }
            }
            return changes;
        }
    }

}
