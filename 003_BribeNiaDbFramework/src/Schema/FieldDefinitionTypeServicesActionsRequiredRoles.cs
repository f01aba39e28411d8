/*
 * Provides a list of FieldDefinitionTypeServicesActionsRequiredRoles records held in one
 * XmlSequence, plus a small services holder bound to a query host. Records are read out as
 * wrappers created over the stored node without copying it. They go back in as exported data, with
 * their ChangeStatus set to New, Dirty or Deleted as they are added, replaced or removed.
 * GetChanges walks the stored nodes and gathers the changed fields of every record whose status is
 * not Default into a new sequence.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using ZenriNex;
    using static BribeNia.DbFramework.Schema.Interfaces;
    using Radeo.Utilities;
    
    
    [CeliumGenerated()]
    public class FieldDefinitionTypeServicesActionsRequiredRolesTypeServices
    {
        private IQueryEngineHost host;
        /// <summary>
        /// Builds a new services object on each call, bound to the application's query host.
        /// </summary>
        public static FieldDefinitionTypeServicesActionsRequiredRolesTypeServices Instance(AppObjects app)
        {
            return new FieldDefinitionTypeServicesActionsRequiredRolesTypeServices(app.Host);
        }
        
        public FieldDefinitionTypeServicesActionsRequiredRolesTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }

    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionTypeServicesActionsRequiredRoles")]
    public class FieldDefinitionTypeServicesActionsRequiredRolesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        private XmlSequence sequence;
        public bool ChangesOnly;
        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence. Otherwise a new
        /// sequence is filled through AddArray.
        /// </summary>
        public static implicit operator FieldDefinitionTypeServicesActionsRequiredRolesSequence(Array arr)
        {
            if (((arr == null) || (arr.Length == 0)))
            {
                return null;
            }
            FieldDefinitionTypeServicesActionsRequiredRolesSequence seq = new FieldDefinitionTypeServicesActionsRequiredRolesSequence();
            seq.AddArray(arr);
            return seq;
        }
        
        public override XmlSequence GetSequence()
        {
            return this.sequence;
        }
        
        public override Type GetNodeType()
        {
            return typeof(FieldDefinitionTypeServicesActionsRequiredRoles);
        }
        
        public FieldDefinitionTypeServicesActionsRequiredRolesSequence(IApplicationRepository app)
        {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27"); 
            this.SchemaElementName = "FieldDefinitionTypeServicesActionsRequiredRoles";
        }
        
        public FieldDefinitionTypeServicesActionsRequiredRolesSequence()
        {
            this.sequence = new XmlSequence();
        }
        
        /// <summary>
        /// Wraps the given sequence's items in a new XmlSequence. The cast requires the source to
        /// be an ICollection.
        /// </summary>
        public FieldDefinitionTypeServicesActionsRequiredRolesSequence(IDataSourceSequence seq)
        {
            this.sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
        }
        
        public FieldDefinitionTypeServicesActionsRequiredRolesSequence(IDataSource source) : 
                this(source, true)
        {
        }
        
        public FieldDefinitionTypeServicesActionsRequiredRolesSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }
        
        /// <summary>
        /// Passes the sort direction and the field name to the base Sort as a two-item object
        /// array.
        /// </summary>
        public void Sort(bool ascDesc, FieldDefinitionTypeServicesActionsRequiredRoles.BaseField field)
        {
            base.Sort(new object[] {
                        ascDesc,
                        ((string)(field))});
        }
        
        /// <summary>
        /// Reading the count through a cast to ArrayList requires the stored XmlSequence to be an
        /// ArrayList.
        /// </summary>
        public int Count
        {
            get
            {
                return ((ArrayList)(this.sequence)).Count;
            }
        }
        
        #region ISupportsSaxda
        IDataSource ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }
        #endregion
        
        #region ZenriNexSequence
        public override IDataSourceSequence ExportData()
        {
            return this.sequence;
        }
        
        public void ImportData(IDataSource data)
        {
            this.ImportData(data, true);
        }
        
        /// <summary>
        /// A single node is first wrapped in a one-item XmlSequence, so both single records and
        /// sequences are accepted. With copy true, the items go into a new sequence, and a source
        /// that is neither a node nor a sequence throws InvalidCastException. With copy false, the
        /// source is adopted as is and must be an XmlSequence.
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
                    throw new System.InvalidCastException();
                }
                XmlSequence newSequence = new XmlSequence(false);
                newSequence.ImportData(data as IDataSourceSequence);
                this.sequence = newSequence;
            }
            else
            {
                this.sequence = ((XmlSequence)(data));
            }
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
        
        #region Indexer
        
        /// <summary>
        /// Indexing is one-based: this[1] reads list slot 0. Reads return a wrapper created with
        /// copy false over the stored node, so edits through it change the stored data.
        /// </summary>
        public FieldDefinitionTypeServicesActionsRequiredRoles this[int index]
        {
            get
            {
                FieldDefinitionTypeServicesActionsRequiredRoles ret = new FieldDefinitionTypeServicesActionsRequiredRoles((((ArrayList)(this.sequence))[(index - 1)] as IDataSource), false);
                return ret;
            }
            set
            {
                // Replacing an item marks it Dirty, then stores its exported data in the same
                // one-based slot.
                value.ChangeStatus = ChangeStatus.Dirty;
                ((ArrayList)(this.sequence))[(index - 1)] = value.ExportData();
            }
        }
        #endregion
        
        /// <summary>
        /// Every added item is marked New before its exported data is appended.
        /// </summary>
        public void Add(FieldDefinitionTypeServicesActionsRequiredRoles item)
        {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Searches by field name and value, returning null when nothing matches. A hit is wrapped
        /// without copying.
        /// </summary>
        public FieldDefinitionTypeServicesActionsRequiredRoles Find(FieldDefinitionTypeServicesActionsRequiredRoles.BaseField field, object val)
        {
            IDataSourceNode node = (this.sequence.Find(((string)(field)), val) as IDataSourceNode);
            if ((node == null))
            {
                return null;
            }
            return new FieldDefinitionTypeServicesActionsRequiredRoles(((IDataSource)(node)), false);
        }
        
        /// <summary>
        /// The position goes to ArrayList.Insert unchanged, so it counts from zero, unlike the
        /// indexer.
        /// </summary>
        public void Insert(int position, FieldDefinitionTypeServicesActionsRequiredRoles item)
        {
            item.ChangeStatus = ChangeStatus.New;
            ((ArrayList)(this.sequence)).Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// The item is marked Deleted before its exported data is removed from the list.
        /// </summary>
        public void Remove(FieldDefinitionTypeServicesActionsRequiredRoles item)
        {
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        
        public int IndexOf(FieldDefinitionTypeServicesActionsRequiredRoles item)
        {
            return this.sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Each node is wrapped with the single-argument constructor, which copies it. Only records
        /// whose status isn't Default contribute, and each contributes just its changed fields. Add
        /// then marks each gathered subset New.
        /// </summary>
        public FieldDefinitionTypeServicesActionsRequiredRolesSequence GetChanges()
        {
            FieldDefinitionTypeServicesActionsRequiredRolesSequence ret = new FieldDefinitionTypeServicesActionsRequiredRolesSequence();
            ret.ChangesOnly = true;
            foreach (IDataSourceNode nodeinseq in this.sequence)
            {
                FieldDefinitionTypeServicesActionsRequiredRoles fi = new FieldDefinitionTypeServicesActionsRequiredRoles(((IDataSource)(nodeinseq)));
                if ((fi.ChangeStatus != ChangeStatus.Default))
                {
                    ret.Add(fi.GetChanges());
                }
            }
            return ret;
        }
        #endregion
    }
}
