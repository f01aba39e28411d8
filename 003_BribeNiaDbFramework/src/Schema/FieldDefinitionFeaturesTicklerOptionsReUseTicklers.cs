/*
 * Wraps an XmlSequence of FieldDefinitionFeaturesTicklerOptionsReUseTicklers nodes in a typed,
 * one-based list, alongside a small services holder that keeps a query engine host. The sequence
 * can be built from an application repository, which looks its schema up by namespace id, or from
 * an array, an existing data source sequence, or imported data. Reads wrap stored nodes as typed
 * items. Add, Insert, Remove and the indexer setter stamp the item's ChangeStatus before touching
 * the underlying sequence. GetChanges later collects every item whose status is not NoChange.
 */
namespace BribeNia.DbFramework.Schema
{
  using ZenriNex;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Xml.Serialization;

  [ZenriNex.CeliumGeneratedAttribute()]
  public class FieldDefinitionFeaturesTicklerOptionsReUseTicklersTypeServices
  {
    private IQueryEngineHost host;
    
    /// <summary>
    /// Builds a fresh services object from app.Host on every call; nothing is cached.
    /// </summary>
    public static FieldDefinitionFeaturesTicklerOptionsReUseTicklersTypeServices Instance(AppObjects app)
    {
      return new FieldDefinitionFeaturesTicklerOptionsReUseTicklersTypeServices(app.Host);
    }
    
    public FieldDefinitionFeaturesTicklerOptionsReUseTicklersTypeServices(IQueryEngineHost host)
    {
      this.host = host;
    }
  }

  [ZenriNex.CeliumGeneratedAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesTicklerOptionsReUseTicklers")]
  public class FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
  {
    /// <summary>
    /// Backing store that every member delegates to; ImportData replaces it wholesale rather than
    /// editing it.
    /// </summary>
    private XmlSequence sequence;
    /// <summary>
    /// Set to true only on the sequences that GetChanges returns.
    /// </summary>
    public bool ChangesOnly;
    
    /// <summary>
    /// A null or empty array converts to null rather than to an empty sequence, so callers must
    /// null-check the result.
    /// </summary>
    public static implicit operator FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence(Array arr)
    {
      if (((arr == null) 
            || (arr.Length == 0)))
      {
        return null;
      }
      FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence ret = new FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence();
      ret.AddArray(arr);
      return ret;
    }
    
    public override ZenriNex.XmlSequence GetSequence()
    {
      return sequence;
    }
    
    public override Type GetNodeType()
    {
      return typeof(FieldDefinitionFeaturesTicklerOptionsReUseTicklers);
    }

    public FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence(IApplicationRepository app)
    {
      // The sequence must exist before Schema and SchemaElementName are assigned, because both
      // properties forward to it.
      sequence = new XmlSequence();
      IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "FieldDefinitionFeaturesTicklerOptionsReUseTicklers";
    }
    
    public FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence()
    {
      sequence = new XmlSequence();
    }
    
    public FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence(IDataSourceSequence seq)
    {
      // An explicit cast, so a seq that does not implement ICollection throws
      // InvalidCastException.
      sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
    }
    
    public FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence(IDataSource source) : 
        this(source, true)
    {}

    public FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence(IDataSource source, bool copy)
    {
      ImportData(source, copy);
    }
    
    public void Sort(bool ascDesc, FieldDefinitionFeaturesTicklerOptionsReUseTicklers.BaseField field)
    {
      // The direction flag and the field name, taken through BaseField's implicit string
      // conversion, go to the base Sort as one object array.
      base.Sort(new object[] {
          ascDesc,
          ((string)(field))});
    }
    
    public int Count
    {
      get
      {
        return sequence.Count;
      }
    }
    
    /// <summary>
    /// Both ExportData members return the live backing sequence itself, so edits through the result
    /// affect this wrapper.
    /// </summary>
    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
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

    public void ImportData(IDataSource data, bool copy)
    {
      // A single node is first wrapped in a one-element sequence so both branches below only deal
      // with sequences.
      if ((data is IDataSourceNode))
      {
        data = new XmlSequence(false, new object[] {
                data});
      }
      if (copy)
      {
        // When copying, the contents are imported into a new XmlSequence that then replaces the
        // field; anything that is not a sequence is rejected.
        if ((!(data is IDataSourceSequence)))
        {
          throw new InvalidCastException();
        }
        XmlSequence tmp = new XmlSequence(false);
        tmp.ImportData((data as IDataSourceSequence));
        sequence = tmp;
      }
      else
      {
        // Without copy, data must actually be an XmlSequence or the cast throws, and this wrapper
        // then shares that instance.
        sequence = ((XmlSequence)(data));
      }
    }
    
    public override ZenriNex.Schema Schema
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
    /// The index is one-based: this[1] reads sequence[0]. The getter passes false for the copy
    /// flag, and the setter marks the item ChangedFields before storing its exported data.
    /// </summary>
    public FieldDefinitionFeaturesTicklerOptionsReUseTicklers this[int index]
    {
      get
      {
        FieldDefinitionFeaturesTicklerOptionsReUseTicklers ret = new FieldDefinitionFeaturesTicklerOptionsReUseTicklers((sequence[(index - 1)] as IDataSource), false);
        return ret;
      }
      set
      {
        value.ChangeStatus = ChangeStatus.ChangedFields;
        sequence[(index - 1)] = value.ExportData();
      }
    }
    
    public void Add(FieldDefinitionFeaturesTicklerOptionsReUseTicklers item)
    {
      // The item is marked New before it is appended, so GetChanges will report it.
      item.ChangeStatus = ChangeStatus.New;
      sequence.Add(item.ExportData());
    }

    public FieldDefinitionFeaturesTicklerOptionsReUseTicklers Find(FieldDefinitionFeaturesTicklerOptionsReUseTicklers.BaseField field, object val)
    {
      // Returns null both when nothing matches and when the match is not an IDataSourceNode.
      IDataSourceNode foundNode = (sequence.Find(((string)(field)), val) as IDataSourceNode);
      if ((foundNode == null))
      {
        return null;
      }
      return new FieldDefinitionFeaturesTicklerOptionsReUseTicklers(((IDataSource)(foundNode)), false);
    }

    public void Insert(int position, FieldDefinitionFeaturesTicklerOptionsReUseTicklers item)
    {
      item.ChangeStatus = ChangeStatus.New;
      // The position goes to the sequence unchanged, without the minus-one shift the indexer
      // applies.
      sequence.Insert(position, item.ExportData());
    }

    public void Remove(FieldDefinitionFeaturesTicklerOptionsReUseTicklers item)
    {
      // The item's status is set to Deleted before its exported data is removed from the sequence.
      item.ChangeStatus = ChangeStatus.Deleted;
      sequence.Remove(item.ExportData());
    }
    
    public int IndexOf(FieldDefinitionFeaturesTicklerOptionsReUseTicklers item)
    {
      // Returns whatever index the underlying sequence reports, with no one-based adjustment.
      return sequence.IndexOf(item.ExportData());
    }

    /// <summary>
    /// Wraps each stored node, keeps those whose status is not NoChange, and adds each one's own
    /// GetChanges result. Because Add stamps New, every item in the returned sequence carries New
    /// status.
    /// </summary>
    public FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence GetChanges()
    {
      FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence returnSeq = new FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence();
      returnSeq.ChangesOnly = true;
      foreach (IDataSourceNode item in sequence)
      {
        FieldDefinitionFeaturesTicklerOptionsReUseTicklers curItem = new FieldDefinitionFeaturesTicklerOptionsReUseTicklers(((IDataSource)(item)));
        if ((curItem.ChangeStatus != ZenriNex.ChangeStatus.NoChange))
        {
          returnSeq.Add(curItem.GetChanges());
        }
      }
      return returnSeq;
    }
  }
}
