/*
 * Wraps an XmlSequence of ActionInputTypesNewAppTab records as a typed list that callers index
 * from 1. Items go into storage as their exported data, and each read builds a new wrapper around
 * the stored node. Add, Insert, Remove and the indexer setter stamp a ChangeStatus on the item
 * before storing it. GetChanges later keeps only the items whose status is not None. Schema and
 * SchemaElementName pass straight through to the underlying sequence, so they can only be used
 * once that sequence exists.
 */
using System;
using System.Windows;
using System.Xml.Serialization;
using System.Collections.Generic;
using Radeo.Utilities;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema {
				[CeliumGenerated()]
				[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesNewAppTab")]
				public class ActionInputTypesNewAppTabSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
    /// <summary>
    /// Backing store for every member. Most constructors create it directly; the IDataSource
    /// constructors get it from ImportData.
    /// </summary>
    private XmlSequence sequence;
/// <summary>
/// Set to true on sequences built by GetChanges; nothing in this class reads it.
/// </summary>
public bool ChangesOnly;
    
    /// <summary>
    /// A null or zero-length array gives null, not an empty sequence. The result has no Schema,
    /// because the parameterless constructor is used.
    /// </summary>
    public static implicit operator ActionInputTypesNewAppTabSequence(System.Array arr) { 
      if (arr == null || arr.Length == 0) { return null; }
      ActionInputTypesNewAppTabSequence seq = new ActionInputTypesNewAppTabSequence();
      seq.AddArray(arr);
      return seq; 

    }
    
    public override ZenriNex.XmlSequence GetSequence()
    {
      return sequence;
    }

    public override Type GetNodeType(){
       return typeof(ActionInputTypesNewAppTab);
    }
    
    /// <summary>
    /// Binds the sequence to its schema by looking up the namespace key through the application's
    /// host.
    /// </summary>
    public ActionInputTypesNewAppTabSequence(ZenriNex.IApplicationRepository app) {
      sequence = new XmlSequence();
      ZenriNex.IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "ActionInputTypesNewAppTab";
    }
    
    public ActionInputTypesNewAppTabSequence() {
      sequence = new XmlSequence();
    }
    public ActionInputTypesNewAppTabSequence(ZenriNex.IDataSourceSequence seq) {
      sequence = new XmlSequence(seq);
    }
    
    public ActionInputTypesNewAppTabSequence(IDataSource source) : this(source, true) {}
    
    /// <summary>
    /// With copy true the data is copied into a fresh sequence; with false the given object itself
    /// is adopted.
    /// </summary>
    public ActionInputTypesNewAppTabSequence(IDataSource source, bool copy) {
      ImportData(source, copy);
    }
    /// <summary>
    /// The field turns into its name through BaseField's string conversion and goes to the base
    /// Sort with the direction flag.
    /// </summary>
    public void Sort(bool ascDesc, ActionInputTypesNewAppTab.BaseField field) {
      base.Sort(new object[] { ascDesc, (string)field });
    }
    public int Count {
      get {
         return sequence.Count;
      }
    }
    
    IDataSource ISupportsSaxda.ExportData() {
      return sequence;
    }
    
    override public IDataSourceSequence ExportData() {
      return sequence;
    }
    
    public void ImportData(IDataSource data) {
      ImportData(data, true);
    }
        
    /// <summary>
    /// A single node is first wrapped into a one-element sequence, so both paths see a sequence.
    /// </summary>
    public void ImportData(IDataSource data, bool copy) 
    {
      
      if (data is ZenriNex.IDataSourceNode) {
          data = new XmlSequence(false, new object[] {data});
      }
       
       if (copy)
      {
        if (!(data is ZenriNex.IDataSourceSequence)) {
        throw new InvalidCastException();
        }
        XmlSequence mySeq = new XmlSequence(false);
        mySeq.ImportData(data as IDataSourceSequence);
        sequence = mySeq;
        return;
      }
        // Without copy, data must already be an XmlSequence or this cast throws
        // InvalidCastException.
        this.sequence = (XmlSequence)data;
    }

    public override ZenriNex.Schema  Schema {
      get {
        return sequence.Schema;
      }
      set {
        sequence.Schema = value;
      }
    }

    public override string SchemaElementName 
    {
      get {
        return sequence.SchemaElementName;
      }
      set {
        sequence.SchemaElementName = value;
      }
    }
    
		    /// <summary>
		    /// Indexing is 1-based, so index 1 reads sequence[0]. The getter builds a new wrapper
		    /// on each call, passing false for copy.
		    /// </summary>
		    public ActionInputTypesNewAppTab this[int index] {
      get {
        ActionInputTypesNewAppTab item = new ActionInputTypesNewAppTab(sequence[index - 1] as ZenriNex.IDataSource, false);
        return item; 
      }
      set {
        // The setter marks the item Modified before its exported data replaces the slot.
        value.ChangeStatus = ChangeStatus.Modified;
        sequence[index - 1] = value.ExportData();
        
      }
    }
    
    public void Add(ActionInputTypesNewAppTab item) {
      item.ChangeStatus = ChangeStatus.New;
      sequence.Add(item.ExportData());
    }
    
    public ActionInputTypesNewAppTab Find(ActionInputTypesNewAppTab.BaseField field, object val) {
      IDataSourceNode data = sequence.Find(field, val) as IDataSourceNode;
      if (data == null) { return null; }
      return new ActionInputTypesNewAppTab(data as IDataSource, false);
    }
    
    /// <summary>
    /// The position goes to the sequence unchanged, unlike the indexer's 1-based adjustment.
    /// </summary>
    public void Insert(int position, ActionInputTypesNewAppTab item) 
    {
      item.ChangeStatus = ChangeStatus.New;
      sequence.Insert(position, item.ExportData());
    }
    
    /// <summary>
    /// The item is marked Deleted before removal; matching is done by the sequence on the exported
    /// data.
    /// </summary>
    public void Remove(ActionInputTypesNewAppTab item) {
      item.ChangeStatus = ChangeStatus.Deleted;
      sequence.Remove(item.ExportData());
    }
    
    /// <summary>
    /// Returns the sequence's own index, not the 1-based one the indexer expects.
    /// </summary>
    public int IndexOf(ActionInputTypesNewAppTab item) {
      return sequence.IndexOf(item.ExportData());
    }
    
                    /// <summary>
                    /// Each item with a status other than None is reduced by its own GetChanges and
                    /// appended through Add, which stamps it New.
                    /// </summary>
                    public ActionInputTypesNewAppTabSequence GetChanges() {
      ActionInputTypesNewAppTabSequence seq = new ActionInputTypesNewAppTabSequence();
      seq.ChangesOnly = true;
      foreach (ZenriNex.IDataSourceNode item in sequence) {
        ActionInputTypesNewAppTab currItem = new ActionInputTypesNewAppTab(item);
        if (currItem.ChangeStatus != ChangeStatus.None) {
          seq.Add(currItem.GetChanges());
        }

      }
      return seq;
    }
  }
}
