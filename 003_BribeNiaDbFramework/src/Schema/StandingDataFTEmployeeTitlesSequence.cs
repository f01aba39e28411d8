/*
 * Wraps an XmlSequence of StandingDataFTEmployeeTitles nodes and gives typed, one-based access to
 * it. Item wrappers are built on demand around the stored nodes with copying turned off, so edits
 * made through them change the sequence's own data. Add, Insert, Remove and the indexer setter set
 * the item's ChangeStatus before passing its exported data to the sequence, and GetChanges later
 * walks the nodes to collect change-only copies. Schema and element name live on the inner
 * sequence, so they are replaced whenever ImportData replaces it.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;
    using System;
    using System.Xml;

    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataFTEmployeeTitles")]
    public class StandingDataFTEmployeeTitlesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        private XmlSequence sequence;
        public bool ChangesOnly;

        /// <summary>
        /// Null or empty arrays convert to null rather than to an empty sequence; otherwise the
        /// elements are added through BaseSequence.AddArray.
        /// </summary>
        public static implicit operator StandingDataFTEmployeeTitlesSequence( System.Array arr)
        {
            if (arr == null || arr.Length == 0)
                return null;

            StandingDataFTEmployeeTitlesSequence sequence = new StandingDataFTEmployeeTitlesSequence();
            sequence.AddArray(arr);

            return sequence;
        }

        public override XmlSequence GetSequence()
        {
            return sequence;
        }

        public override Type GetNodeType()
        {
            return typeof(StandingDataFTEmployeeTitles);
        }

        /// <summary>
        /// Chains to the default constructor so the inner sequence exists before Schema and element
        /// name are written into it.
        /// </summary>
        public StandingDataFTEmployeeTitlesSequence(IApplicationRepository app)
        :this() 
        {
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "StandingDataFTEmployeeTitles";
        }
        
        public StandingDataFTEmployeeTitlesSequence()
        {
            sequence = new XmlSequence();
        }

        public StandingDataFTEmployeeTitlesSequence(IDataSourceSequence seq) 
        {
            sequence = new XmlSequence(seq);
        }

        public StandingDataFTEmployeeTitlesSequence(IDataSource source)
        :this(source, true)
        {
        }

        /// <summary>
        /// Does not chain to this(), so the inner sequence comes only from ImportData.
        /// </summary>
        public StandingDataFTEmployeeTitlesSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }
        
        /// <summary>
        /// Passes the direction flag and the field name to BaseSequence.Sort as an object array.
        /// </summary>
        public void Sort( bool ascDesc, StandingDataFTEmployeeTitles.BaseField field )
        {
            base.Sort(new object[] { ascDesc, (string)field });
        }
        
        public int Count
        {
            get
            {
                return sequence.Count;
            }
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

        /// <summary>
        /// A single node is first wrapped in a one-item sequence. With copy, the data is imported
        /// into a fresh XmlSequence. Without it, the given object becomes the inner sequence and
        /// must be an XmlSequence or the cast throws.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            if (data is IDataSourceNode)
                data = new XmlSequence(false, new object[] {data});

            if (copy)
            {
                if (!(data is IDataSourceSequence))
                    throw new InvalidCastException();
                    
                XmlSequence seq = new XmlSequence(false);
                seq.ImportData( data as IDataSourceSequence );
                this.sequence = seq;
            }
            else
                this.sequence = (XmlSequence)data;
        }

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
        /// Indexing is one-based, so this[1] reads sequence[0]. The getter wraps the stored node
        /// without copying it. The setter marks the value Changed and puts its exported data in the
        /// slot.
        /// </summary>
        public StandingDataFTEmployeeTitles this[int index]
        {
            get
            {
                StandingDataFTEmployeeTitles temp = new StandingDataFTEmployeeTitles(sequence[index-1] as IDataSource, false);
                return temp;
            }
            set
            {
                value.ChangeStatus = ChangeStatus.Changed;
                sequence[index-1] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Marks the item New before storing its exported data, so GetChanges will include it.
        /// </summary>
        public void Add(StandingDataFTEmployeeTitles item)
        {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Returns null when no node matches; otherwise it returns a wrapper over the matching
        /// node, not a copy.
        /// </summary>
        public StandingDataFTEmployeeTitles Find( StandingDataFTEmployeeTitles.BaseField field, object val )
        {
            IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
            
            if (node == null)
                return null;
            
            return new StandingDataFTEmployeeTitles(node, false);
        }
        
        /// <summary>
        /// Passes position to XmlSequence.Insert as given, with no one-based adjustment.
        /// </summary>
        public void Insert(int position, StandingDataFTEmployeeTitles item)
        {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }

        /// <summary>
        /// Marks the item Removed before its data is taken out of the sequence.
        /// </summary>
        public void Remove(StandingDataFTEmployeeTitles item)
        {
            item.ChangeStatus = ChangeStatus.Removed;
            sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(StandingDataFTEmployeeTitles item)
        {
            return sequence.IndexOf(item.ExportData());
        }
            
        /// <summary>
        /// Copies each node into a new wrapper and skips those marked NotChanged. Each remaining
        /// node is reduced to its changed fields, and Add then marks the reduced copy New. The
        /// result has no schema set, because it comes from the default constructor.
        /// </summary>
        public StandingDataFTEmployeeTitlesSequence GetChanges()
        {
            StandingDataFTEmployeeTitlesSequence changes = new StandingDataFTEmployeeTitlesSequence();
            changes.ChangesOnly = true;
            
            foreach( IDataSourceNode node in sequence )
            {
                StandingDataFTEmployeeTitles child = new StandingDataFTEmployeeTitles(node);
                
                if (child.ChangeStatus == ChangeStatus.NotChanged)
                    continue;
                
                changes.Add(child.GetChanges());
            }
            
            return changes;
        }
    }
}
