/*
 * Holds BL__ImportXML records in an XmlSequence and offers a one-based typed indexer, Add, Insert,
 * Remove, Find, IndexOf and Sort over it. Items read back wrap the stored node directly, so
 * property edits land in the sequence. Methods that store or remove an item first set its change
 * status. GetChanges copies each node, keeps those not Existing, and adds their partial change
 * records to a new sequence.
 */
using System;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;


namespace BribeNia.DbFramework.Schema 
{
  [ZenriNex.CeliumGeneratedAttribute()]
  [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ImportXML")]
  public class BL__ImportXMLSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda{
    private ZenriNex.XmlSequence sequence;
    /// <summary>
    /// Set true only by GetChanges on the sequence it returns.
    /// </summary>
    public bool ChangesOnly = false;
    
    //Assigns elements from an array to the Sequence  
    public static implicit operator BL__ImportXMLSequence( System.Array arr )
    {
      // A null or empty array converts to null, not to an empty sequence.
      if (arr == null || arr.Length == 0) 
      {
        return null;
      }

      BL__ImportXMLSequence retValue = new BL__ImportXMLSequence();
      retValue.AddArray( arr );
      return retValue;
    }

    public override ZenriNex.XmlSequence GetSequence() { return sequence; }

    //Get the node type associated with this sequence
    public override System.Type GetNodeType()
    {
      return typeof(BL__ImportXML);
    }

    public BL__ImportXMLSequence(ZenriNex.IApplicationRepository app)
    {
      sequence = new ZenriNex.XmlSequence();
      ZenriNex.IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__ImportXML";
    }
    public BL__ImportXMLSequence() { sequence = new ZenriNex.XmlSequence(); }
    public BL__ImportXMLSequence(ZenriNex.IDataSourceSequence seq)
    {
      sequence = new ZenriNex.XmlSequence(seq);
    } 
    public BL__ImportXMLSequence(ZenriNex.IDataSource source) : this(source, true) {}

    /// <summary>
    /// Goes through ImportData, so a single node ends up as a one-item sequence.
    /// </summary>
    public BL__ImportXMLSequence(ZenriNex.IDataSource source, bool copy) 
    {
      ImportData(source, copy);
    }
    /// <summary>
    /// Hands the base Sort a two-item array of the direction flag and the field name.
    /// </summary>
    public void Sort(bool ascDesc, BL__ImportXML.BaseField field)
    {
      Sort(new object[] {ascDesc, (string)field});
    }


    public int Count
    {
      get { return sequence.Count; }
    }

    /// <summary>
    /// Both export forms hand out the live XmlSequence itself.
    /// </summary>
    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() 
    {
      return (ZenriNex.IDataSource)sequence;
    }
    
    //Exports the data from the sequence and returns an IdataSourceSequnce object
    public override ZenriNex.IDataSourceSequence ExportData() 
    {
      return (ZenriNex.IDataSourceSequence)sequence;
     
    }

    public void ImportData(ZenriNex.IDataSource data) { ImportData(data, true); }
    public void ImportData(ZenriNex.IDataSource data, bool copy)
    {
      // A lone node is wrapped in a one-element XmlSequence so that both branches see a sequence.
      if (data is ZenriNex.IDataSourceNode)
        data = new ZenriNex.XmlSequence(false, new object[] {data});

      // The copy path needs an IDataSourceSequence and throws InvalidCastException otherwise; the
      // no-copy path adopts the data, which must be an XmlSequence.
      if (copy)
      {
        if (!(data is ZenriNex.IDataSourceSequence)) { throw new InvalidCastException(); }
        ZenriNex.XmlSequence ret = new ZenriNex.XmlSequence(false);
        ret.ImportData(data as ZenriNex.IDataSourceSequence);      
        sequence = ret;
      }
      else
        sequence = (ZenriNex.XmlSequence)data;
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
    
    public BL__ImportXML this[int index]
    {
      get 
      { 
        
        // One-based: this[1] reads sequence[0]. The returned record shares the stored node, so
        // setting its properties changes the sequence.
        BL__ImportXML ret = new BL__ImportXML(sequence[index - 1] as ZenriNex.IDataSource, false);
        
        return ret; 
      }
      set 
      {
        // The Updated status is written into the value before its exported data fills slot index -
        // 1.
        value.ChangeStatus = ZenriNex.ChangeStatus.Updated;
        sequence[index - 1] = value.ExportData(); 
      }
    }

    public void Add(BL__ImportXML item) 
    {
      // Stamps the item New, then appends its exported data.
      item.ChangeStatus = ZenriNex.ChangeStatus.New;
      sequence.Add(item.ExportData());
    }

    public BL__ImportXML Find(BL__ImportXML.BaseField field, object val)
    {
      // Gives null if nothing matches, and otherwise a record sharing the found node.
      ZenriNex.IDataSourceNode node = sequence.Find(field, val) as ZenriNex.IDataSourceNode;
      if (node == null) return null;
      return new BL__ImportXML(node, false);
    }


    public void Insert(int position, BL__ImportXML item) 
    {
      item.ChangeStatus = ZenriNex.ChangeStatus.New;
      sequence.Insert(position, item.ExportData());
    }

    public void Remove(BL__ImportXML item)
    {
      // Writes Removed into the item before its exported data is removed.
      item.ChangeStatus = ZenriNex.ChangeStatus.Removed;
      sequence.Remove( item.ExportData() );
    }

    public int IndexOf(BL__ImportXML item) 
    {
      // Finds the item by its exported data.
      return sequence.IndexOf(item.ExportData());
    }

    public BL__ImportXMLSequence GetChanges()
    {
      // Nodes are copied, so reading their status leaves the sequence untouched. Add stamps each
      // collected change record New. For example, a sequence with one Updated item whose ID
      // changed yields one record holding only ID.
      BL__ImportXMLSequence ret = new BL__ImportXMLSequence();
      ret.ChangesOnly = true;
      foreach (ZenriNex.IDataSourceNode data in sequence)
      {
        BL__ImportXML Obj = new BL__ImportXML(data);
        if (Obj.ChangeStatus != ZenriNex.ChangeStatus.Existing)
        {
          ret.Add(Obj.GetChanges());
        }
      }
      return ret;
    }
  }
}
