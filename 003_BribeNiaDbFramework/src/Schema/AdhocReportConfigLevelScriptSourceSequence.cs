/*
 * Keeps AdhocReportConfigLevelScriptSource records in an XML sequence and offers them as a typed,
 * one-based list with change status. The private sequence field is the single store. Construction
 * or ImportData chooses whether it is a copy or the caller's own sequence. Item wrappers are built
 * around entries on each read. Mutating calls set the item's ChangeStatus in its storage before
 * passing its exported data on. GetChanges copies each entry, keeps those not UNCHANGED, and
 * reduces them to their changed fields.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using System.Xml.Serialization;
  
  
  [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelScriptSource")]
  [ZenriNex.CeliumGenerated()]
  public class AdhocReportConfigLevelScriptSourceSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
    
    /// <summary>
    /// Every member reads or replaces this; Schema and SchemaElementName live on it, so replacing
    /// it changes them too.
    /// </summary>
    private ZenriNex.XmlSequence sequence;

    /// <summary>
    /// Set to true on the sequence GetChanges builds; this class never reads it.
    /// </summary>
    public System.Boolean ChangesOnly;
    
    /// <summary>
    /// A null or zero-length array converts to null, not an empty sequence. Anything else is added
    /// through the inherited AddArray to a sequence without schema.
    /// </summary>
    public static implicit operator AdhocReportConfigLevelScriptSourceSequence(Array arr) {
      if (arr == null || arr.Length == 0) {
        return null;
      }
      AdhocReportConfigLevelScriptSourceSequence ret = new AdhocReportConfigLevelScriptSourceSequence();
      ret.AddArray(arr);
      return ret;
    }
    
    public override ZenriNex.XmlSequence GetSequence() {
      return sequence;
    }

    public override Type GetNodeType() {
      return typeof(AdhocReportConfigLevelScriptSource);
    }
    
    /// <summary>
    /// Attaches the schema found on the application's host and the element name, which the
    /// parameterless constructor leaves unset.
    /// </summary>
    public AdhocReportConfigLevelScriptSourceSequence(ZenriNex.IApplicationRepository app) {
      sequence = new ZenriNex.XmlSequence();
      ZenriNex.IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      this.SchemaElementName = "AdhocReportConfigLevelScriptSource";
    }
    
    public AdhocReportConfigLevelScriptSourceSequence() {
      sequence = new ZenriNex.XmlSequence();
    }
    
    /// <summary>
    /// InvalidCastException follows if seq does not implement ICollection.
    /// </summary>
    public AdhocReportConfigLevelScriptSourceSequence(ZenriNex.IDataSourceSequence seq) {
      sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
    }
    
    public AdhocReportConfigLevelScriptSourceSequence(ZenriNex.IDataSource source) :
        this(source, true) {
    }
    
    /// <summary>
    /// ImportData supplies the sequence field here; no empty sequence is made beforehand.
    /// </summary>
    public AdhocReportConfigLevelScriptSourceSequence(ZenriNex.IDataSource source, bool copy) {
      this.ImportData(source, copy);
    }
    public void Sort(System.Boolean ascDesc , AdhocReportConfigLevelScriptSource.BaseField field) {
      base.Sort(ascDesc , (string)field);
    }
    public System.Int32 Count {
      get {
        return sequence.Count;
      }
    }

    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
      return sequence;
    }

    public override ZenriNex.IDataSourceSequence ExportData() {
      return sequence;
    }
    public void ImportData(ZenriNex.IDataSource data) {
      this.ImportData(data , true);
    }
    /// <summary>
    /// A single node becomes a one-element sequence before either branch runs. Copying imports the
    /// entries into a new XmlSequence. Otherwise the caller's object is kept as the store, so both
    /// see the same entries, and anything other than an XmlSequence fails the cast with
    /// InvalidCastException.
    /// </summary>
    public void ImportData(ZenriNex.IDataSource data , System.Boolean copy) {
      if (data is ZenriNex.IDataSourceNode) {
        data = new ZenriNex.XmlSequence(false, new object[] { data });
      }
      if (copy) {
        if (!(data is ZenriNex.IDataSourceSequence)) {
          throw new InvalidCastException();
        }
        ZenriNex.XmlSequence clone = new ZenriNex.XmlSequence(false);
        clone.ImportData((data as ZenriNex.IDataSourceSequence));
        sequence = clone;
        return ;
      }
      sequence = ((ZenriNex.XmlSequence)(data));
    }
    
    public override ZenriNex.Schema Schema {
      get {
        return sequence.Schema;
      }
      set {
        sequence.Schema = value;
      }
    }
    
    public override String SchemaElementName {
      get {
        return sequence.SchemaElementName;
      }
      set {
        sequence.SchemaElementName = value;
      }
    }
      
    /// <summary>
    /// Index 1 maps to sequence[0]. The getter wraps the entry without copying, so that node's
    /// storage is the stored entry and its property setters write into this sequence. A non-node
    /// entry arrives as null or a non-node and makes that constructor throw InvalidCastException.
    /// The setter marks the value MODIFIED first.
    /// </summary>
    public AdhocReportConfigLevelScriptSource this[System.Int32 index] {
      get {
        AdhocReportConfigLevelScriptSource node = new AdhocReportConfigLevelScriptSource((sequence[(index - 1)] as ZenriNex.IDataSource), false);
        return node;
      }
      set {
        value.ChangeStatus = ZenriNex.ChangeStatus.MODIFIED;
        sequence[(index - 1)] = value.ExportData();
      }
    }

    /// <summary>
    /// Status NEW is written into the item's storage before its exported data is appended.
    /// </summary>
    public void Add(AdhocReportConfigLevelScriptSource item) {
      item.ChangeStatus = ZenriNex.ChangeStatus.NEW;
      sequence.Add(item.ExportData());
    }

    /// <summary>
    /// A miss, or a match that is not an IDataSourceNode, returns null. A hit is wrapped without
    /// copying, so it shares the stored entry.
    /// </summary>
    public AdhocReportConfigLevelScriptSource Find(AdhocReportConfigLevelScriptSource.BaseField field , System.Object val) {
      ZenriNex.IDataSourceNode item = (sequence.Find((string)field, val) as ZenriNex.IDataSourceNode);
      if (item == null) {
        return null;
      }
      return new AdhocReportConfigLevelScriptSource(item, false);
    }

    /// <summary>
    /// Unlike the indexer, position is not reduced by one before reaching the sequence.
    /// </summary>
    public void Insert(System.Int32 position , AdhocReportConfigLevelScriptSource item) {
      item.ChangeStatus = ZenriNex.ChangeStatus.NEW;
      sequence.Insert(position, item.ExportData());
    }

    /// <summary>
    /// DELETED is written into the item's own storage before it is passed to the sequence's Remove.
    /// </summary>
    public void Remove(AdhocReportConfigLevelScriptSource item) {
      item.ChangeStatus = ZenriNex.ChangeStatus.DELETED;
      sequence.Remove(item.ExportData());
    }

    /// <summary>
    /// Gives the underlying sequence's position with no one-based adjustment.
    /// </summary>
    public System.Int32 IndexOf(AdhocReportConfigLevelScriptSource item) {
      int retVal = sequence.IndexOf(item.ExportData());
      return retVal;
    }

    /// <summary>
    /// The local variable sequence is the result; this.sequence is scanned. Each entry is copied
    /// through the one-argument constructor, so the scan does not alter stored entries, and its
    /// status is read from that copy. Changed entries contribute a node holding only their changed
    /// fields, which Add stamps NEW.
    /// </summary>
    public AdhocReportConfigLevelScriptSourceSequence GetChanges() {
      AdhocReportConfigLevelScriptSourceSequence sequence = new AdhocReportConfigLevelScriptSourceSequence();
      sequence.ChangesOnly = true;
      System.Collections.IEnumerator rtor = this.sequence.GetEnumerator();
      while (rtor.MoveNext()) {
        AdhocReportConfigLevelScriptSource node = new AdhocReportConfigLevelScriptSource((rtor.Current as ZenriNex.IDataSource));
        if (node.ChangeStatus != ZenriNex.ChangeStatus.UNCHANGED) {
          sequence.Add(node.GetChanges());
        }
      }
      return sequence;
    }
  }
}
