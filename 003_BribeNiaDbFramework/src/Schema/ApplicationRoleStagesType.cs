/*
 * Manages an ordered list of ApplicationRoleStages records held in an XmlSequence of data-source
 * nodes. The indexer wraps nodes as typed records on read and stores their exported data on write.
 * Add, Insert, Remove and the indexer setter stamp the record's ChangeStatus before passing its
 * data to the sequence. GetChanges walks every node and gathers the reduced change sets of the
 * records that are not None. The services class only stores the host.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using System.Collections.Generic;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema
{
  [CeliumGenerated]
  public class ApplicationRoleStagesTypeServices
  {
    IQueryEngineHost host;

    public static ApplicationRoleStagesTypeServices Instance(AppObjects app)
    {
      return new ApplicationRoleStagesTypeServices(app.Host);
    }

    public ApplicationRoleStagesTypeServices(IQueryEngineHost host)
    {
      this.host = host;
    }
  }

  [CeliumGenerated]
  [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRoleStages")]
  public class ApplicationRoleStagesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
  {

    XmlSequence sequence;
    public bool ChangesOnly;

    /// <summary>
    /// A null or empty array converts to null, not to an empty sequence.
    /// </summary>
    public static implicit operator ApplicationRoleStagesSequence(Array arr)
    {
      if (arr == null || arr.Length == 0)
        return null;

      ApplicationRoleStagesSequence cust = new ApplicationRoleStagesSequence();
      cust.AddArray(arr);
      return cust;

    }
    public override XmlSequence GetSequence() { return sequence; }
    public override Type GetNodeType() { return typeof(ApplicationRoleStages); }

    public ApplicationRoleStagesSequence(IApplicationRepository app)
    {
      sequence = new XmlSequence();
      IQueryEngineHost host = app.Host;
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "ApplicationRoleStages";
    }

    public ApplicationRoleStagesSequence()
    {
      sequence = new XmlSequence();
    }

    /// <summary>
    /// The incoming sequence is cast to ICollection before it is wrapped.
    /// </summary>
    public ApplicationRoleStagesSequence(IDataSourceSequence seq)
    {
      sequence = new XmlSequence((ICollection) seq);
    }

    public ApplicationRoleStagesSequence(IDataSource source) : this(source, true) { }

    public ApplicationRoleStagesSequence(IDataSource source, bool copy)
    {
      ImportData(source, copy);
    }
    

    /// <summary>
    /// Packs the direction flag and the field name into the object array that the base Sort takes.
    /// </summary>
    public void Sort(bool ascDesc, ApplicationRoleStages.BaseField field)                                
    {  
      Sort(new object[] { ascDesc, (string) field });
    }                                                                                                    

    public int Count
    {
      get { return sequence.Count; }
    }

    IDataSource ISupportsSaxda.ExportData()
    {
      return sequence;
    }
    public override IDataSourceSequence ExportData()
    {
      return sequence;
    }

    public void ImportData(IDataSource data) { ImportData(data, true); }

    public void ImportData(IDataSource data, bool copy)
    {
      // A single node is first wrapped in a one-element sequence, so callers may pass either a
      // node or a sequence.
      if (data is IDataSourceNode)
        data = new XmlSequence(false, (ICollection) new IDataSource[] { data as IDataSource });

      if (copy)
      {
        // When copying, anything that is still not a sequence throws InvalidCastException.
        if (!(data is IDataSourceSequence))
          throw new InvalidCastException();
        XmlSequence set = new XmlSequence(false);
        set.ImportData(data as IDataSourceSequence);
        sequence = set;
      }
      else
        sequence = (XmlSequence) data;
    }


    public override ZenriNex.Schema Schema
    {
      get { return sequence.Schema; }
      set { sequence.Schema = value; }
    }

    public override string SchemaElementName
    {
      get { return sequence.SchemaElementName; }
      set { sequence.SchemaElementName = value; }
    }
    /// <summary>
    /// Counts from one. this[1] reads sequence[0], and this[0] asks for index -1.
    /// </summary>
    public ApplicationRoleStages this[int index]
        {
            get
            {
                // Wraps the node without copying, so edits to the returned record change the
                // stored node.
                ApplicationRoleStages tmp = new ApplicationRoleStages(sequence[index - 1] as IDataSource, false);
                return tmp;
            }
            set
            {
                // Marks the incoming record Modified before storing its exported data.
                value.ChangeStatus = ChangeStatus.Modified;
                sequence[index - 1] = value.ExportData();
            }
        }

    public void Add(ApplicationRoleStages item)
    {
      item.ChangeStatus = ChangeStatus.New;
      sequence.Add(item.ExportData());
    }
    
    public ApplicationRoleStages Find(ApplicationRoleStages.BaseField field, object val)
    {
      // Returns null when no node matches.
      IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
      if (node == null)
        return null;
          
      return new ApplicationRoleStages(node, false);                                                      
    }

    public void Insert(int position, ApplicationRoleStages item)
    {
      item.ChangeStatus = ChangeStatus.New;
      // Passes the position on unchanged, unlike the indexer, which subtracts one.
      sequence.Insert(position, item.ExportData());
    }

    public void Remove(ApplicationRoleStages item)
    {
      // Marks the record Deleted, then removes its exported data from the sequence.
      item.ChangeStatus = ChangeStatus.Deleted;
      sequence.Remove(item.ExportData());
    }

    public int IndexOf(ApplicationRoleStages item)
    {
      // Returns the sequence's own index, which is not shifted to the indexer's one-based count.
      return sequence.IndexOf(item.ExportData());
    }
    public ApplicationRoleStagesSequence GetChanges()
    {
      ApplicationRoleStagesSequence _s = new ApplicationRoleStagesSequence();
      _s.ChangesOnly = true;

      // Skips children whose status is None. Each changed child is reduced to its changed fields,
      // and Add then stamps the copy New.
      foreach (IDataSourceNode child in sequence)
      {
        ApplicationRoleStages item = new ApplicationRoleStages(child);
        if (item.ChangeStatus != ChangeStatus.None)
        {
          _s.Add(item.GetChanges());
        }
      }
      
      return _s;
    }

  
  }
}
