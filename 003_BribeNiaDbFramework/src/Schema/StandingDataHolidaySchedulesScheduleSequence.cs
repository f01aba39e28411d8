/*
 * Holds StandingDataHolidaySchedulesSchedule items in an inner XmlSequence and gives typed,
 * one-based access to them. Item wrappers are built on demand from the stored nodes with the copy
 * flag set to false. Add, Insert, Remove and the indexer setter set the item's ChangeStatus before
 * passing its exported data to the sequence, and GetChanges later walks every node and keeps those
 * not marked NotChanged. Schema and element name live on the inner sequence, so replacing it
 * through ImportData replaces them too.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;
    using System;
    using System.Xml;

    [CeliumGenerated()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataHolidaySchedulesSchedule")]
    public class StandingDataHolidaySchedulesScheduleSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        private XmlSequence sequence;
        public bool ChangesOnly;

        /// <summary>
        /// Null or empty arrays convert to null rather than to an empty sequence; otherwise the
        /// elements go through BaseSequence.AddArray.
        /// </summary>
        public static implicit operator StandingDataHolidaySchedulesScheduleSequence( System.Array arr)
        {
            if (arr == null || arr.Length == 0)
                return null;

            StandingDataHolidaySchedulesScheduleSequence sequence = new StandingDataHolidaySchedulesScheduleSequence();
            sequence.AddArray(arr);

            return sequence;
        }

        public override XmlSequence GetSequence()
        {
            return sequence;
        }

        /// <summary>
        /// Tells BaseSequence which node type the items are.
        /// </summary>
        public override Type GetNodeType()
        {
            return typeof(StandingDataHolidaySchedulesSchedule);
        }

        /// <summary>
        /// Chains to the default constructor so the inner sequence exists before the schema and
        /// element name are stored on it.
        /// </summary>
        public StandingDataHolidaySchedulesScheduleSequence(IApplicationRepository app)
        :this() 
        {
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "StandingDataHolidaySchedulesSchedule";
        }
        
        public StandingDataHolidaySchedulesScheduleSequence()
        {
            sequence = new XmlSequence();
        }

        public StandingDataHolidaySchedulesScheduleSequence(IDataSourceSequence seq) 
        {
            sequence = new XmlSequence(seq);
        }

        public StandingDataHolidaySchedulesScheduleSequence(IDataSource source)
        :this(source, true)
        {
        }

        /// <summary>
        /// Does not chain to this(), so the inner sequence is set only by ImportData.
        /// </summary>
        public StandingDataHolidaySchedulesScheduleSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }
        
        /// <summary>
        /// Passes the direction flag and the field name to BaseSequence.Sort as an object array.
        /// </summary>
        public void Sort( bool ascDesc, StandingDataHolidaySchedulesSchedule.BaseField field )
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
        
        /// <summary>
        /// Both export members return the inner sequence itself, not a copy.
        /// </summary>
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
        /// A lone node is first wrapped in a one-item sequence. With copy, the data is imported
        /// into a new XmlSequence. Without it, the object is used directly as the inner sequence
        /// and must be an XmlSequence or the cast throws InvalidCastException.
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
        /// Indexing is one-based, so this[1] reads sequence[0] and this[0] asks for slot -1. The
        /// setter marks the value Changed before storing its exported data in the slot.
        /// </summary>
        public StandingDataHolidaySchedulesSchedule this[int index]
        {
            get
            {
                StandingDataHolidaySchedulesSchedule temp = new StandingDataHolidaySchedulesSchedule(sequence[index-1] as IDataSource, false);
                return temp;
            }
            set
            {
                value.ChangeStatus = ChangeStatus.Changed;
                sequence[index-1] = value.ExportData();
            }
        }
        
        /// <summary>
        /// Sets the item's status to New before appending its exported data.
        /// </summary>
        public void Add(StandingDataHolidaySchedulesSchedule item)
        {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Returns null when XmlSequence.Find yields no node; otherwise it wraps the node with the
        /// copy flag false.
        /// </summary>
        public StandingDataHolidaySchedulesSchedule Find( StandingDataHolidaySchedulesSchedule.BaseField field, object val )
        {
            IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
            
            if (node == null)
                return null;
            
            return new StandingDataHolidaySchedulesSchedule(node, false);
        }
        
        /// <summary>
        /// Passes position to XmlSequence.Insert unchanged, with no one-based adjustment.
        /// </summary>
        public void Insert(int position, StandingDataHolidaySchedulesSchedule item)
        {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }

        /// <summary>
        /// Sets the item's status to Removed before removing its data from the sequence.
        /// </summary>
        public void Remove(StandingDataHolidaySchedulesSchedule item)
        {
            item.ChangeStatus = ChangeStatus.Removed;
            sequence.Remove(item.ExportData());
        }
        
        /// <summary>
        /// Searches for the item's exported data and returns the result of XmlSequence.IndexOf as
        /// is.
        /// </summary>
        public int IndexOf(StandingDataHolidaySchedulesSchedule item)
        {
            return sequence.IndexOf(item.ExportData());
        }
            
        /// <summary>
        /// Wraps each node through the single-argument constructor and skips items whose status is
        /// NotChanged. Each remaining item's GetChanges result is added through Add, which sets its
        /// status to New. The returned sequence comes from the default constructor, so no schema is
        /// set on it.
        /// </summary>
        public StandingDataHolidaySchedulesScheduleSequence GetChanges()
        {
            StandingDataHolidaySchedulesScheduleSequence changes = new StandingDataHolidaySchedulesScheduleSequence();
            changes.ChangesOnly = true;
            
            foreach( IDataSourceNode node in sequence )
            {
                StandingDataHolidaySchedulesSchedule child = new StandingDataHolidaySchedulesSchedule(node);
                
                if (child.ChangeStatus == ChangeStatus.NotChanged)
                    continue;
                
                changes.Add(child.GetChanges());
            }
            
            return changes;
        }
    }
}
