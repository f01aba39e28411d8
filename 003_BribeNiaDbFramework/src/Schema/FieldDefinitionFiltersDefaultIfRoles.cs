/*
 * Gives typed list access to FieldDefinitionFiltersDefaultIfRoles records stored in an
 * XmlSequence, alongside a services holder bound to a query host. Items are wrapped on read and
 * exported on write. Each mutation sets the item's ChangeStatus first: Add and Insert mark New,
 * the indexer setter marks Updated and Remove marks Deleted. GetChanges walks the sequence, keeps
 * items whose status is not None and collects their own change records into a new sequence marked
 * ChangesOnly. ImportData accepts either a whole sequence or a single node, which it wraps into a
 * one-item sequence.
 */
using System;
using ZenriNex;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema
{
      #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion
    public class FieldDefinitionFiltersDefaultIfRolesTypeServices 
    {
        private IQueryEngineHost host;

        /// <summary>
        /// Returns a new instance on each call rather than a shared one.
        /// </summary>
        public static FieldDefinitionFiltersDefaultIfRolesTypeServices Instance(AppObjects app)
        {
            return new FieldDefinitionFiltersDefaultIfRolesTypeServices(app.Host);
        }

        public FieldDefinitionFiltersDefaultIfRolesTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }
    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFiltersDefaultIfRoles")]public class FieldDefinitionFiltersDefaultIfRolesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda 
{
    private XmlSequence sequence;
    
    public bool ChangesOnly;

    #region Conversions
    /// <summary>
    /// A null or empty array converts to null rather than to an empty sequence; otherwise every
    /// element is added through AddArray.
    /// </summary>
    public static implicit operator FieldDefinitionFiltersDefaultIfRolesSequence(Array arr)
    {
        if (arr == null || arr.Length == 0)
            return null;
        
        FieldDefinitionFiltersDefaultIfRolesSequence faa = new FieldDefinitionFiltersDefaultIfRolesSequence();
        faa.AddArray(arr);
        return faa;
    }

    public override XmlSequence GetSequence()
    {
        return sequence;
    }

    public override System.Type GetNodeType()
    {
        return typeof(FieldDefinitionFiltersDefaultIfRoles);
    }

    #endregion

    #region Constructors

    /// <summary>
    /// The sequence must exist before Schema and SchemaElementName are set, since both setters
    /// write into it.
    /// </summary>
    public FieldDefinitionFiltersDefaultIfRolesSequence(IApplicationRepository app) 
    {
        sequence = new XmlSequence();
        IQueryEngineHost host = app.Host;
        Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
        SchemaElementName = "FieldDefinitionFiltersDefaultIfRoles";
    }
    
    public FieldDefinitionFiltersDefaultIfRolesSequence()
    {
        sequence = new XmlSequence();
    }

    public FieldDefinitionFiltersDefaultIfRolesSequence(IDataSourceSequence seq) 
    {
        sequence = new XmlSequence(seq);
    }

    public FieldDefinitionFiltersDefaultIfRolesSequence(global::ZenriNex.IDataSource source) : this (source, true) 
    { 
    }

    /// <summary>
    /// ImportData assigns sequence, so this constructor needs no prior allocation.
    /// </summary>
    public FieldDefinitionFiltersDefaultIfRolesSequence(global::ZenriNex.IDataSource source, bool copy)
    {
        ImportData(source, copy);
    }

    #endregion
    
    #region ISorter members

    /// <summary>
    /// Passes the direction and the field name to the base sort as a two-item array.
    /// </summary>
    public void Sort(bool ascDesc, FieldDefinitionFiltersDefaultIfRoles.BaseField field)
    {
        base.Sort(new object[]{ascDesc, (string)field});
    }

    #endregion
    
    #region ISequencer members

    public int Count 
    {
        get 
        {
            return sequence.Count;
        }
    }
    
    #endregion
    
    #region ISupportsSaxda members

    IDataSource ZenriNex.ISupportsSaxda.ExportData()
    { 
        return sequence;
    }
    #endregion

    #region ISupportsSaxda members
    public override IDataSourceSequence ExportData()
    {
        return sequence;
    }
    public void ImportData(IDataSource data)
    {
        ImportData(data, true);
    }

    /// <summary>
    /// A single node is first wrapped into a one-item sequence. With copy, the data must then be a
    /// sequence and is imported into a fresh XmlSequence. Without copy, the data becomes the
    /// backing sequence itself and must be an XmlSequence, or the cast throws InvalidCastException.
    /// </summary>
    public void ImportData(IDataSource data, bool copy)
    {
        if (data is IDataSourceNode)
            data = new XmlSequence(false, new object[] {data});

        if(copy)
        {
            if ((data is global::ZenriNex.IDataSourceSequence) == false)
                throw new InvalidCastException();

            XmlSequence newsq= new XmlSequence(false);
            newsq.ImportData(data as IDataSourceSequence);
            sequence = newsq;
        }
        else
            sequence = (XmlSequence)data;
    }

    #endregion

    #region Sequence Member Properties

    public override ZenriNex.Schema Schema 
    {
        get 
        {
            return sequence.Schema ;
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
            return sequence.SchemaElementName ;
        }
        set 
        {
            sequence.SchemaElementName = value;
        }
    }
    #endregion

    #region Item
    /// <summary>
    /// The index is one-based: this[1] reads sequence[0], and index 0 maps to -1.
    /// </summary>
    public FieldDefinitionFiltersDefaultIfRoles this[int index] 
    {
        get 
        {
            FieldDefinitionFiltersDefaultIfRoles info = new FieldDefinitionFiltersDefaultIfRoles(sequence[index - 1] as IDataSource, false);
            return info;
        }

        // Marks the item Updated before exporting it into the slot.
        set 
        {
            value.ChangeStatus = ChangeStatus.Updated;
            sequence[index - 1] = value.ExportData();
        }
    }
    #endregion
    

    #region Implementation Methods
    
    public void Add(FieldDefinitionFiltersDefaultIfRoles item) 
    {
        item.ChangeStatus = ChangeStatus.New;
        sequence.Add(item.ExportData());
    }
    
    /// <summary>
    /// Returns null when no entry matches, or when the match is not a node.
    /// </summary>
    public FieldDefinitionFiltersDefaultIfRoles Find(FieldDefinitionFiltersDefaultIfRoles.BaseField field, object val) 
    {
        IDataSourceNode newNode = sequence.Find((string)field, val) as IDataSourceNode;
        if (newNode == null)
            return null;
        return new FieldDefinitionFiltersDefaultIfRoles(newNode, false);
    }
    
    public void Insert(int position, FieldDefinitionFiltersDefaultIfRoles item) 
    {
        item.ChangeStatus = ChangeStatus.New;
        sequence.Insert(position, item.ExportData());
    }
    
    /// <summary>
    /// The item is marked Deleted before its exported data is passed to the sequence's Remove.
    /// </summary>
    public void Remove(FieldDefinitionFiltersDefaultIfRoles item) 
    {
        item.ChangeStatus = ChangeStatus.Deleted;
        sequence.Remove(item.ExportData());
    }
    
    public int IndexOf(FieldDefinitionFiltersDefaultIfRoles item) 
    {
        return sequence.IndexOf(item.ExportData());
    }
    #endregion

    #region Query Methods

    /// <summary>
    /// Add sets New on each collected record, so the statuses in the result read New whatever they
    /// were in this sequence.
    /// </summary>
    public FieldDefinitionFiltersDefaultIfRolesSequence GetChanges() 
    {
        FieldDefinitionFiltersDefaultIfRolesSequence changes = new FieldDefinitionFiltersDefaultIfRolesSequence();
        changes.ChangesOnly = true;
        foreach (IDataSourceNode node in sequence) 
        {
            FieldDefinitionFiltersDefaultIfRoles curItem = new FieldDefinitionFiltersDefaultIfRoles(node);
            if (curItem.ChangeStatus != ChangeStatus.None) 
            {
                changes.Add(curItem.GetChanges());
            }
        }
        return changes;
    }
    #endregion
}
}
