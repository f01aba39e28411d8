/*
 * Keeps an ordered, change-tracked list of BL__WorkflowsAddAllFieldstoInitialStage records over an
 * XmlSequence. Records go in through Add, Insert or the indexer setter, which stamp the record's
 * ChangeStatus and store its exported data. Reads through the indexer or Find wrap an element as a
 * record that shares its storage, because they pass copy false. Schema and element name are kept
 * on the inner sequence. GetChanges copies each element into a record and keeps the change-only
 * form of those whose status is not NoChange.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using ZenriNex;
  using System.Xml.Serialization;
  using System.Collections;
  using static BribeNia.DbFramework.Schema.Interfaces;
  
  [CeliumGenerated]
  [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__WorkflowsAddAllFieldstoInitialStage")]
  public class BL__WorkflowsAddAllFieldstoInitialStageSequence : ZenriNex.BaseSequence, IProvidesSchema, ISupportsSaxda {
    /// <summary>
    /// Every member reads or writes this field, so it must be assigned before Schema or
    /// SchemaElementName is touched.
    /// </summary>
    private XmlSequence sequence; 
    
    public bool ChangesOnly;
    
    public static implicit operator BL__WorkflowsAddAllFieldstoInitialStageSequence(System.Array arr) {
      // A null or empty array gives null, never an empty list.
      if (arr == null || arr.Length == 0)
        return null;
      BL__WorkflowsAddAllFieldstoInitialStageSequence seq = new BL__WorkflowsAddAllFieldstoInitialStageSequence();
      seq.AddArray(arr);
      return seq;
    }
    
    public override XmlSequence GetSequence() {
      return sequence;
    }
    
    public override Type GetNodeType() {
      return typeof(BL__WorkflowsAddAllFieldstoInitialStage);
    }
    
    public BL__WorkflowsAddAllFieldstoInitialStageSequence(IApplicationRepository app) {
      this.sequence = new XmlSequence();
      
      IQueryEngineHost host;
      host = app.Host;
      // Schema is set only after the sequence exists, since its setter forwards to the sequence.
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__WorkflowsAddAllFieldstoInitialStage";
    }
    
    public BL__WorkflowsAddAllFieldstoInitialStageSequence() {
      this.sequence = new XmlSequence();
    }
    
    public BL__WorkflowsAddAllFieldstoInitialStageSequence(IDataSourceSequence seq) {
      this.sequence = new XmlSequence(seq);
    }
    
    public BL__WorkflowsAddAllFieldstoInitialStageSequence(IDataSource source) : 
            this(source, true) {
    }
    
    public BL__WorkflowsAddAllFieldstoInitialStageSequence(IDataSource source, bool copy) {
      // Both branches of ImportData assign the sequence.
      ImportData(source, copy);
    }

    public void Sort(bool ascDesc, BL__WorkflowsAddAllFieldstoInitialStage.BaseField field) {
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
        // A lone node becomes a one-element list so the rest of the method handles a single shape.
        data = new XmlSequence(false, new object[1] {
                        data});
      }
      if (copy) {
        if ((data is IDataSourceSequence) == false)
          throw new System.InvalidCastException();

        // The imported elements go into a fresh sequence that replaces the current one.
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
    
    public BL__WorkflowsAddAllFieldstoInitialStage this[int index] {
      get {
        // One-based, so this[1] wraps sequence[0]. With copy false, the record's ImportData makes
        // the element's XmlInfoSet its storage, so setters on it edit the stored element directly,
        // and a non-node element throws.
        BL__WorkflowsAddAllFieldstoInitialStage data = new BL__WorkflowsAddAllFieldstoInitialStage((sequence[index - 1] as IDataSource), false);
        return data;
      }
      set {
        // The record is marked Changed before its data overwrites the element at index - 1.
        value.ChangeStatus = ChangeStatus.Changed;
        ((IList)sequence)[index - 1] = value.ExportData();
      }
    }
    
    public void Add(BL__WorkflowsAddAllFieldstoInitialStage item) {
      // Stamps New into the record's storage, then stores its exported data.
      item.ChangeStatus = ChangeStatus.New;
      sequence.Add(item.ExportData());
    }
    
    public BL__WorkflowsAddAllFieldstoInitialStage Find(BL__WorkflowsAddAllFieldstoInitialStage.BaseField field, object val) {
      // Search is by the field's name string; no match returns null.
      IDataSourceNode node = (sequence.Find(((string)(field)), val) as IDataSourceNode);
      if ((node == null))
        return null;
      else
        return new BL__WorkflowsAddAllFieldstoInitialStage(node, false);
    }
    
    public void Insert(int position, BL__WorkflowsAddAllFieldstoInitialStage item) {
      item.ChangeStatus = ChangeStatus.New;
      // The position is passed straight through, not shifted as it is in the indexer.
      this.sequence.Insert(position, item.ExportData());
    }
    
    public void Remove(BL__WorkflowsAddAllFieldstoInitialStage item) {
      // Marks the record Deleted, then takes its data out; GetChanges sees only the elements still
      // in the sequence.
      item.ChangeStatus = ChangeStatus.Deleted;
      sequence.Remove(item.ExportData());
    }
    
    public int IndexOf(BL__WorkflowsAddAllFieldstoInitialStage item) {
      return sequence.IndexOf(item.ExportData());
    }
    
    public BL__WorkflowsAddAllFieldstoInitialStageSequence GetChanges() {
      BL__WorkflowsAddAllFieldstoInitialStageSequence result = new BL__WorkflowsAddAllFieldstoInitialStageSequence();
      result.ChangesOnly = true;
      foreach (IDataSourceNode childdata in sequence) {
        // The one-argument constructor copies the element, and the copy takes its schema from the
        // element through IProvidesSchema.
        BL__WorkflowsAddAllFieldstoInitialStage node = new BL__WorkflowsAddAllFieldstoInitialStage(childdata);
        if ((node.ChangeStatus != ChangeStatus.NoChange)) {
          // NoChange elements are left out, and Add restamps each change-only copy New, whatever
          // its status was.
          result.Add(node.GetChanges());
        }
      }
      return result;
    }
  }
}
