/*
 * Provides a list wrapper for ApplicationMultiTenancyOptions records on top of an XmlSequence,
 * plus a services class that holds only a query host. Items are stored as each record's exported
 * data and rewrapped as record objects on every read. Add, Insert, Remove and the indexer setter
 * stamp the item's ChangeStatus before touching the underlying list. GetChanges walks the stored
 * nodes and collects the changed part of each record whose status is not None.
 */
using System;
using System.Collections;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
    using Schema = ZenriNex.Schema;
    [CeliumGenerated()]
    public class ApplicationMultiTenancyOptionsTypeServices
    {
        IQueryEngineHost host;
        
        public static ApplicationMultiTenancyOptionsTypeServices Instance(AppObjects app)
        {
            return new ApplicationMultiTenancyOptionsTypeServices(app.Host);
        }
        
        public ApplicationMultiTenancyOptionsTypeServices(IQueryEngineHost host)
        {
            this.host = host;
            
        }
        
    }
    
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationMultiTenancyOptions")]
    public class ApplicationMultiTenancyOptionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        private XmlSequence sequence;
        public bool ChangesOnly = false;
        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence.
        /// </summary>
        public static implicit operator ApplicationMultiTenancyOptionsSequence(Array arr)
        {
            if (arr == null || arr.Length == 0)
                return null;

            var seq = new ApplicationMultiTenancyOptionsSequence();
            seq.AddArray(arr);
            return seq;
        }

        public override XmlSequence GetSequence()
        {
            return sequence;
        }
        
        public override Type GetNodeType()
        {
            return typeof(ApplicationMultiTenancyOptions);
        }
        
        /// <summary>
        /// Binds the empty sequence to the schema found on the repository's host.
        /// </summary>
        public ApplicationMultiTenancyOptionsSequence(IApplicationRepository app) : base()
        {
            this.sequence = new XmlSequence();
            var host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationMultiTenancyOptions";
        }
        
        public ApplicationMultiTenancyOptionsSequence() : base()
        {
            this.sequence = new XmlSequence();
        }
        
        /// <summary>
        /// The incoming sequence is treated as an ICollection to seed the new XmlSequence.
        /// </summary>
        public ApplicationMultiTenancyOptionsSequence(IDataSourceSequence seq) : base()
        {
            this.sequence = new XmlSequence((ICollection)seq);
        }

        public ApplicationMultiTenancyOptionsSequence(IDataSource source) : this(source, true)
        {
        }
        /// <summary>
        /// Unlike the node class, this constructor does not set Schema afterwards; it comes from
        /// whatever sequence ImportData installs.
        /// </summary>
        public ApplicationMultiTenancyOptionsSequence(IDataSource source, bool copy) : base()
        {
            this.ImportData(source, copy);
        }
        
        /// <summary>
        /// Passes the direction flag and the field name to the base sort as a two-element object
        /// array.
        /// </summary>
        public void Sort(bool ascDesc, ApplicationMultiTenancyOptions.BaseField field)
        {
            base.Sort(new object[]{ ascDesc, (string)field });
        }

        public int Count { get { return ((ArrayList)sequence).Count; } }

        #region ISupportsSaxda Members

        IDataSource ISupportsSaxda.ExportData()
        {
            return sequence;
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
        /// Accepts either a whole sequence or a single node, then copies it or adopts it as the
        /// backing sequence.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            if (data is IDataSourceNode)
            {
                // A lone node is wrapped into a one-element sequence so the rest of the method
                // handles one shape.
                data = new XmlSequence(false, new object[] { data });
            }

            if (copy)
            {
                // When copying, anything that is still not a sequence throws InvalidCastException.
                if (!(data is IDataSourceSequence)) throw new InvalidCastException();

                var newSequence = new XmlSequence(false);
                newSequence.ImportData(data as IDataSourceSequence);
                this.sequence = newSequence;
            }
            else
            {
                // Without copying, the caller's XmlSequence itself becomes the backing list.
                this.sequence = (XmlSequence)data;
            }
        }

        #endregion

        public override Schema Schema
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
        /// The index is 1-based: this[1] reads the first stored element. The setter marks the value
        /// Changed before storing its exported data.
        /// </summary>
        public ApplicationMultiTenancyOptions this[int index]
        {
            get{
                var node = new ApplicationMultiTenancyOptions(((ArrayList)sequence)[index - 1] as IDataSource, false);
                return (node);
            }
            set{
                value.ChangeStatus = ChangeStatus.Changed;
                ((ArrayList)sequence)[index - 1] = value.ExportData();
            }
        }

        /// <summary>
        /// Marks the item Added on the item itself, then appends its exported data.
        /// </summary>
        public void Add(ApplicationMultiTenancyOptions item)
        {
            item.ChangeStatus = ChangeStatus.Added;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Returns null when nothing matches or the match is not a node; a match is wrapped with
        /// copy false.
        /// </summary>
        public ApplicationMultiTenancyOptions Find(ApplicationMultiTenancyOptions.BaseField field, object val)
        {

            var data = sequence.Find((string)field, val) as IDataSourceNode;
            if (data == null)
                return null;
            return new ApplicationMultiTenancyOptions(data, false);
        }

        /// <summary>
        /// Unlike the indexer, position is passed straight to the list and so is 0-based.
        /// </summary>
        public void Insert(int position, ApplicationMultiTenancyOptions item)
        {
            item.ChangeStatus = ChangeStatus.Added;
            ((ArrayList)sequence).Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// The item is marked Deleted before its exported data is removed from the list.
        /// </summary>
        public void Remove(ApplicationMultiTenancyOptions item)
        {
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        public int IndexOf(ApplicationMultiTenancyOptions item)
        {
            return sequence.IndexOf(item.ExportData());
        }
        /// <summary>
        /// Records whose status is None are skipped. For example, a list of three records where
        /// only the second was edited yields a one-element sequence.
        /// </summary>
        public ApplicationMultiTenancyOptionsSequence GetChanges()
        {
            var changeSeq = new ApplicationMultiTenancyOptionsSequence();
            changeSeq.ChangesOnly = true;
            foreach(IDataSourceNode node in this.sequence)
            {
                var changed = new ApplicationMultiTenancyOptions(node);
                if (changed.ChangeStatus != ChangeStatus.None)
                {
                    // Add stamps every entry of the result with Added, whatever status the source
                    // record had.
                    changeSeq.Add(changed.GetChanges());
                }
            }
            return changeSeq;
        }
    }
}
