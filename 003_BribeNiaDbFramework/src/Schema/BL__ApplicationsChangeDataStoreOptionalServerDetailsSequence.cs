/*
 * Wraps an XmlSequence of BL__ApplicationsChangeDataStoreOptionalServerDetails records as a typed,
 * one-based list that tracks edits. Add, Insert, Remove and the indexer setter each stamp the
 * item's ChangeStatus (New, Deleted or Changed) and then pass the item's exported data to the
 * inner sequence. The indexer getter and Find wrap a stored element back into a node with copying
 * turned off. Schema and SchemaElementName live on the inner sequence, so it must exist before
 * either is set. GetChanges walks the elements and collects change-only copies of each node whose
 * status is not NoChange.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using ZenriNex;
  using System.Xml.Serialization;
  using System.Collections;
  using static BribeNia.DbFramework.Schema.Interfaces;
  
  [CeliumGenerated]
  [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ApplicationsChangeDataStoreOptionalServerDetails")]
  public class BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence : ZenriNex.BaseSequence, IProvidesSchema, ISupportsSaxda {
    /// <summary>
    /// Backing store for every member; the constructors and ImportData replace it rather than
    /// change it in place.
    /// </summary>
    private XmlSequence sequence; 
    
    /// <summary>
    /// Set to true only on the results of GetChanges; nothing in this class reads it.
    /// </summary>
    public bool ChangesOnly;
    
    public static implicit operator BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence(System.Array arr) {
      // A null or empty array converts to null, not to an empty sequence, so callers of the
      // conversion must check for null.
      if (arr == null || arr.Length == 0)
        return null;
      BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence seq = new BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence();
      seq.AddArray(arr);
      return seq;
    }
    
    public override XmlSequence GetSequence() {
      return sequence;
    }
    
    public override Type GetNodeType() {
      return typeof(BL__ApplicationsChangeDataStoreOptionalServerDetails);
    }
    
    public BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence(IApplicationRepository app) {
      this.sequence = new XmlSequence();
      
      IQueryEngineHost host;
      host = app.Host;
      // The sequence is created first because the Schema and SchemaElementName setters write
      // through to it.
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__ApplicationsChangeDataStoreOptionalServerDetails";
    }
    
    public BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence() {
      this.sequence = new XmlSequence();
    }
    
    public BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence(IDataSourceSequence seq) {
      this.sequence = new XmlSequence(seq);
    }
    
    public BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence(IDataSource source) : 
            this(source, true) {
    }
    
    /// <summary>
    /// ImportData assigns the sequence on both of its paths, so this constructor needs no separate
    /// allocation.
    /// </summary>
    public BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence(IDataSource source, bool copy) {
      ImportData(source, copy);
    }

    public void Sort(bool ascDesc, BL__ApplicationsChangeDataStoreOptionalServerDetails.BaseField field) {
      // Passes the direction flag and the field name, taken from the field's string conversion, as
      // a two-item argument array.
      base.Sort(new object[] {
                    ascDesc,
                    ((string)(field))});
    }
    
    public int Count {
      get {
        return sequence.Count;
      }
    }
    
    IDataSource ISupportsSaxda.ExportData() {
      return sequence;
    }
    
    public override IDataSourceSequence ExportData() {
      return sequence;
    }
    
    public void ImportData(IDataSource data) {
      ImportData(data, true);
    }
    
    public void ImportData(IDataSource data, bool copy) {
      // If we are given a node, make an array out of it.
      if (data is IDataSourceNode) {
        // A single node is wrapped in a one-element sequence so both branches below can treat the
        // input as a list.
        data = new XmlSequence(false, new object[1] {
                        data});
      }
      if (copy) {
        // With copying on, anything that is still not a sequence is rejected with
        // InvalidCastException.
        if ((data is IDataSourceSequence) == false)
          throw new System.InvalidCastException();

        XmlSequence newdata = new XmlSequence(false);
        newdata.ImportData(data as IDataSourceSequence);
        this.sequence = newdata;
      }
      else
        sequence = (XmlSequence)data;
    }
    
    public override ZenriNex.Schema Schema {
      get {
        return sequence.Schema;
      }
      set {
        sequence.Schema = value;
      }
    }
    
    public override string SchemaElementName {
      get {
        return sequence.SchemaElementName;
      }
      set {
        sequence.SchemaElementName = value;
      }
    }
    
    public BL__ApplicationsChangeDataStoreOptionalServerDetails this[int index] {
      get {
        // The index is one-based, so this[1] reads sequence[0]; the node wraps the element with
        // copy set to false.
        BL__ApplicationsChangeDataStoreOptionalServerDetails data = new BL__ApplicationsChangeDataStoreOptionalServerDetails((sequence[index - 1] as IDataSource), false);
        return data;
      }
      set {
        // Marks the incoming item Changed before its data replaces the element at index - 1.
        value.ChangeStatus = ChangeStatus.Changed;
        ((IList)sequence)[index - 1] = value.ExportData();
      }
    }
    
    public void Add(BL__ApplicationsChangeDataStoreOptionalServerDetails item) {
      // New items are stamped New so that GetChanges picks them up.
      item.ChangeStatus = ChangeStatus.New;
      sequence.Add(item.ExportData());
    }
    
    public BL__ApplicationsChangeDataStoreOptionalServerDetails Find(BL__ApplicationsChangeDataStoreOptionalServerDetails.BaseField field, object val) {
      // Matches by the field's name string; a miss yields null rather than an exception.
      IDataSourceNode node = (sequence.Find(((string)(field)), val) as IDataSourceNode);
      if ((node == null))
        return null;
      else
        return new BL__ApplicationsChangeDataStoreOptionalServerDetails(node, false);
    }
    
    public void Insert(int position, BL__ApplicationsChangeDataStoreOptionalServerDetails item) {
      item.ChangeStatus = ChangeStatus.New;
      // Unlike the indexer, position goes to the inner sequence unchanged and is not shifted by
      // one.
      this.sequence.Insert(position, item.ExportData());
    }
    
    public void Remove(BL__ApplicationsChangeDataStoreOptionalServerDetails item) {
      // The Deleted stamp stays on the caller's item; its data then leaves the sequence, so
      // GetChanges, which walks only the remaining elements, will not list it.
      item.ChangeStatus = ChangeStatus.Deleted;
      sequence.Remove(item.ExportData());
    }
    
    public int IndexOf(BL__ApplicationsChangeDataStoreOptionalServerDetails item) {
      return sequence.IndexOf(item.ExportData());
    }
    
    public BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence GetChanges() {
      // The result starts without a schema, since the parameterless constructor sets none.
      BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence result = new BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence();
      result.ChangesOnly = true;
      foreach (IDataSourceNode childdata in sequence) {
        BL__ApplicationsChangeDataStoreOptionalServerDetails node = new BL__ApplicationsChangeDataStoreOptionalServerDetails(childdata);
        if ((node.ChangeStatus != ChangeStatus.NoChange)) {
          // Only elements whose status is not NoChange contribute, and each goes through Add,
          // which restamps it New.
          result.Add(node.GetChanges());
        }
      }
      return result;
    }
  }
}
