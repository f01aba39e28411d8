/*
 * Wraps an XML-backed sequence of AdhocReportConfigLevelCustomRender records as a typed list with
 * one-based positions and change status. Every member works on the private sequence field.
 * Constructors and ImportData set it, the indexer and Find wrap its entries in typed records, and
 * Add, Insert, the indexer setter and Remove stamp a ChangeStatus on the item before handing its
 * exported data to the sequence. GetChanges then walks that field and collects a GetChanges result
 * for each record whose status is not UNCHANGED.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using System.Xml.Serialization;
  
  
  [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelCustomRender")]
  [ZenriNex.CeliumGenerated()]
  public class AdhocReportConfigLevelCustomRenderSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
    
    /// <summary>
    /// Backing store for every member. Constructors and ImportData replace it, and Schema and
    /// SchemaElementName are kept on it, so swapping the sequence also swaps what those properties
    /// report.
    /// </summary>
    private ZenriNex.XmlSequence sequence;

    /// <summary>
    /// Set to true on the sequence that GetChanges returns; nothing in this class reads it.
    /// </summary>
    public System.Boolean ChangesOnly;
    
    /// <summary>
    /// A null or empty array yields null rather than an empty sequence; any other array fills a
    /// schema-less sequence through the inherited AddArray.
    /// </summary>
    public static implicit operator AdhocReportConfigLevelCustomRenderSequence(Array arr) {
      if (arr == null || arr.Length == 0) {
        return null;
      }
      AdhocReportConfigLevelCustomRenderSequence ret = new AdhocReportConfigLevelCustomRenderSequence();
      ret.AddArray(arr);
      return ret;
    }
    
    public override ZenriNex.XmlSequence GetSequence() {
      return sequence;
    }

    public override Type GetNodeType() {
      return typeof(AdhocReportConfigLevelCustomRender);
    }
    
    /// <summary>
    /// Unlike the parameterless constructor, this one attaches the schema found on the
    /// application's host and sets the element name on the new sequence.
    /// </summary>
    public AdhocReportConfigLevelCustomRenderSequence(ZenriNex.IApplicationRepository app) {
      sequence = new ZenriNex.XmlSequence();
      ZenriNex.IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      this.SchemaElementName = "AdhocReportConfigLevelCustomRender";
    }
    
    public AdhocReportConfigLevelCustomRenderSequence() {
      sequence = new ZenriNex.XmlSequence();
    }
    
    /// <summary>
    /// The cast to ICollection throws InvalidCastException when seq does not implement it.
    /// </summary>
    public AdhocReportConfigLevelCustomRenderSequence(ZenriNex.IDataSourceSequence seq) {
      sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
    }
    
    public AdhocReportConfigLevelCustomRenderSequence(ZenriNex.IDataSource source) :
        this(source, true) {
    }
    
    /// <summary>
    /// No sequence is created here first; ImportData assigns one, either a copy or the source
    /// object itself.
    /// </summary>
    public AdhocReportConfigLevelCustomRenderSequence(ZenriNex.IDataSource source, bool copy) {
      this.ImportData(source, copy);
    }
    /// <summary>
    /// The field's implicit string conversion supplies the name passed to the inherited Sort.
    /// </summary>
    public void Sort(System.Boolean ascDesc , AdhocReportConfigLevelCustomRender.BaseField field) {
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
    /// A lone node is first wrapped in a one-element sequence, so both branches deal with a
    /// sequence. With copy, a new XmlSequence takes data's entries through its ImportData. Without
    /// copy, data itself becomes the backing store and is shared with the caller; it must be an
    /// XmlSequence, or the cast throws InvalidCastException.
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
    /// Positions are one-based: index 1 reads sequence[0]. The getter builds a fresh record around
    /// the stored entry with copy set to false. The setter marks the value MODIFIED before storing
    /// its exported data.
    /// </summary>
    public AdhocReportConfigLevelCustomRender this[System.Int32 index] {
      get {
        AdhocReportConfigLevelCustomRender node = new AdhocReportConfigLevelCustomRender((sequence[(index - 1)] as ZenriNex.IDataSource), false);
        return node;
      }
      set {
        value.ChangeStatus = ZenriNex.ChangeStatus.MODIFIED;
        sequence[(index - 1)] = value.ExportData();
      }
    }

    /// <summary>
    /// The item is marked NEW before its exported data is appended.
    /// </summary>
    public void Add(AdhocReportConfigLevelCustomRender item) {
      item.ChangeStatus = ZenriNex.ChangeStatus.NEW;
      sequence.Add(item.ExportData());
    }

    /// <summary>
    /// Returns null when nothing matches, and also when the match is not an IDataSourceNode. A hit
    /// is wrapped with copy set to false.
    /// </summary>
    public AdhocReportConfigLevelCustomRender Find(AdhocReportConfigLevelCustomRender.BaseField field , System.Object val) {
      ZenriNex.IDataSourceNode item = (sequence.Find((string)field, val) as ZenriNex.IDataSourceNode);
      if (item == null) {
        return null;
      }
      return new AdhocReportConfigLevelCustomRender(item, false);
    }

    /// <summary>
    /// position goes to the sequence as given, without the one-based shift the indexer applies.
    /// </summary>
    public void Insert(System.Int32 position , AdhocReportConfigLevelCustomRender item) {
      item.ChangeStatus = ZenriNex.ChangeStatus.NEW;
      sequence.Insert(position, item.ExportData());
    }

    public void Remove(AdhocReportConfigLevelCustomRender item) {
      item.ChangeStatus = ZenriNex.ChangeStatus.DELETED;
      sequence.Remove(item.ExportData());
    }

    /// <summary>
    /// The result comes straight from the underlying sequence and is not shifted by one, unlike
    /// positions given to the indexer.
    /// </summary>
    public System.Int32 IndexOf(AdhocReportConfigLevelCustomRender item) {
      int retVal = sequence.IndexOf(item.ExportData());
      return retVal;
    }

    /// <summary>
    /// The local variable named sequence is the result, while this.sequence is the source being
    /// scanned. Each entry is wrapped with the one-argument constructor. Entries whose ChangeStatus
    /// is not UNCHANGED contribute their GetChanges output, which Add then marks NEW.
    /// </summary>
    public AdhocReportConfigLevelCustomRenderSequence GetChanges() {
      AdhocReportConfigLevelCustomRenderSequence sequence = new AdhocReportConfigLevelCustomRenderSequence();
      sequence.ChangesOnly = true;
      System.Collections.IEnumerator rtor = this.sequence.GetEnumerator();
      while (rtor.MoveNext()) {
        AdhocReportConfigLevelCustomRender node = new AdhocReportConfigLevelCustomRender((rtor.Current as ZenriNex.IDataSource));
        if (node.ChangeStatus != ZenriNex.ChangeStatus.UNCHANGED) {
          sequence.Add(node.GetChanges());
        }
      }
      return sequence;
    }
  }
}
