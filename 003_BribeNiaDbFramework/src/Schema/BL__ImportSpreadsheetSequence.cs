/*
 * Wraps an XmlSequence of BL__ImportSpreadsheet records and exposes them through a typed,
 * one-based indexer and list methods. Records handed out by the indexer and by Find wrap the
 * stored node without copying. Add, Insert, Remove and the indexer setter write a change status
 * into the item before storing or removing its exported data. GetChanges walks the sequence and
 * collects the partial change records of every item whose status is not Existing.
 */
using System;
using System.Xml.Serialization;

namespace BribeNia.DbFramework.Schema  {
  [ZenriNex.CeliumGeneratedAttribute()]
  [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ImportSpreadsheet")]
  public class BL__ImportSpreadsheetSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda  {
    private ZenriNex.XmlSequence sequence;
    /// <summary>
    /// Set true only by GetChanges on the sequence it returns.
    /// </summary>
    public bool ChangesOnly = false;
     //Assigns elements from an array to the Sequence  
    public static implicit operator BL__ImportSpreadsheetSequence( System.Array arr )
    {
      // A null or empty array yields a null sequence rather than an empty one.
      if (arr == null || arr.Length == 0) 
      {
        return null;
      }

      BL__ImportSpreadsheetSequence retValue = new BL__ImportSpreadsheetSequence();
      retValue.AddArray( arr );
      return retValue;
    }

    public override ZenriNex.XmlSequence GetSequence()
    { 
      return sequence; 
    }
     //Get the node type associated with this sequence
    public override System.Type GetNodeType()
    {
      return typeof(BL__ImportSpreadsheet);
    }

    public BL__ImportSpreadsheetSequence(ZenriNex.IApplicationRepository app)
    {
      sequence = new ZenriNex.XmlSequence();
      ZenriNex.IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__ImportSpreadsheet";
    }
    public BL__ImportSpreadsheetSequence() { sequence = new ZenriNex.XmlSequence(); }
    public BL__ImportSpreadsheetSequence(ZenriNex.IDataSourceSequence seq)
    {
      sequence = new ZenriNex.XmlSequence(seq);
    } 
    public BL__ImportSpreadsheetSequence(ZenriNex.IDataSource source) : this(source, true) {}

    /// <summary>
    /// Loads through ImportData, so a lone node becomes a one-item sequence.
    /// </summary>
    public BL__ImportSpreadsheetSequence(ZenriNex.IDataSource source, bool copy) 
    {
      ImportData(source, copy);
    }
    /// <summary>
    /// Passes the direction flag and the field's name to the base Sort as a two-item argument
    /// array.
    /// </summary>
    public void Sort(bool ascDesc, BL__ImportSpreadsheet.BaseField field)
    {
      Sort(new object[] {ascDesc, (string)field});
    }
    public int Count
    {
      get { return sequence.Count; }
    }
    /// <summary>
    /// Both export forms return the live XmlSequence rather than a copy, so changes made through
    /// the result reach this wrapper.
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
      // A single node is first wrapped in a one-element XmlSequence, so the rest of the method
      // deals only with sequences.
      if (data is ZenriNex.IDataSourceNode)
        data = new ZenriNex.XmlSequence(false, new object[] {data});

      // Copying requires an IDataSourceSequence and throws InvalidCastException otherwise; without
      // copy, the data must be an XmlSequence and is adopted as it is.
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
    public BL__ImportSpreadsheet this[int index]
    {
      get 
      { 
        
        // The indexer is one-based, so this[1] reads sequence[0]. The record wraps the stored node
        // without copying, so setting its properties edits the sequence in place.
        BL__ImportSpreadsheet ret = new BL__ImportSpreadsheet(sequence[index - 1] as ZenriNex.IDataSource, false);
        
        return ret; 
      }
      set 
      {
        // Marks the incoming record Updated before its exported data replaces the slot at index -
        // 1.
        value.ChangeStatus = ZenriNex.ChangeStatus.Updated;
        sequence[index - 1] = value.ExportData(); 
      }
    }

    public void Add(BL__ImportSpreadsheet item) 
    {
      // Stamps the item New, then appends its exported data.
      item.ChangeStatus = ZenriNex.ChangeStatus.New;
      sequence.Add(item.ExportData());
    }

    public BL__ImportSpreadsheet Find(BL__ImportSpreadsheet.BaseField field, object val)
    {
      // Returns null when no node matches; a match is wrapped without copying, as the indexer
      // does.
      ZenriNex.IDataSourceNode node = sequence.Find(field, val) as ZenriNex.IDataSourceNode;
      if (node == null) return null;
      return new BL__ImportSpreadsheet(node, false);
    }


    public void Insert(int position, BL__ImportSpreadsheet item) 
    {
      item.ChangeStatus = ZenriNex.ChangeStatus.New;
      sequence.Insert(position, item.ExportData());
    }

    public void Remove(BL__ImportSpreadsheet item)
    {
      // The Removed status is written into the item's storage before its exported data is taken
      // out of the sequence.
      item.ChangeStatus = ZenriNex.ChangeStatus.Removed;
      sequence.Remove( item.ExportData() );
    }

    public int IndexOf(BL__ImportSpreadsheet item) 
    {
      // Matches the item by its exported data.
      return sequence.IndexOf(item.ExportData());
    }

    public BL__ImportSpreadsheetSequence GetChanges()
    {
      // Each node is copied into a record, so the scan leaves the stored data unchanged. Records
      // that are not Existing add their GetChanges result, which Add then stamps New. For example,
      // one Updated item with Text changed, among two Existing items, gives a one-item sequence
      // holding only Text.
      BL__ImportSpreadsheetSequence ret = new BL__ImportSpreadsheetSequence();
      ret.ChangesOnly = true;
      foreach (ZenriNex.IDataSourceNode data in sequence)
      {
        BL__ImportSpreadsheet Obj = new BL__ImportSpreadsheet(data);
        if (Obj.ChangeStatus != ZenriNex.ChangeStatus.Existing)
        {
          ret.Add(Obj.GetChanges());
        }
      }
      return ret;
    }
  }
}
