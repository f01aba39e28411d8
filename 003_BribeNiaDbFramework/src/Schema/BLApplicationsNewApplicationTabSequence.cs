/*
 * A typed, one-based list over a private XmlSequence that holds BLApplicationsNewApplicationTab
 * nodes. Every member works through that sequence field, Schema and SchemaElementName included, so
 * the field must exist before either property is set. Items enter through Add, Insert, the indexer
 * or ImportData. Add, Insert, indexer assignment and Remove stamp a ChangeStatus on the item
 * before its exported data is handed to the sequence. GetChanges walks the stored nodes and
 * gathers the changed ones into a new sequence flagged ChangesOnly.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using System.Xml.Serialization;
  using ZenriNex;
  using static ZenriNex.QuerySource;
  using static BribeNia.DbFramework.Schema.Interfaces;

  #region Sequence

  [CeliumGenerated]
  [ XmlType( TypeName="BLApplicationsNewApplicationTab", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27") ]
  public class BLApplicationsNewApplicationTabSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
    private XmlSequence sequence;

    /// <summary>
    /// Set to true on the sequences that GetChanges returns.
    /// </summary>
    public bool ChangesOnly = false;

    public static implicit operator BLApplicationsNewApplicationTabSequence(Array arr) {
      // A null or empty array yields null, not an empty sequence, so code converting an array must
      // handle null.
      if (arr == null || arr.Length == 0)  return null;
      BLApplicationsNewApplicationTabSequence seq = new BLApplicationsNewApplicationTabSequence();
      seq.AddArray(arr);
      return seq;
    }


    public override XmlSequence GetSequence() {
      return sequence;
    }


    public override System.Type GetNodeType() {
      return typeof(BLApplicationsNewApplicationTab);
    }


    public BLApplicationsNewApplicationTabSequence(IApplicationRepository app) {
      // The sequence is created before Schema and SchemaElementName are set because both
      // properties forward to it.
      sequence = new XmlSequence();
      IQueryEngineHost host = app.Host;
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BLApplicationsNewApplicationTab";
    }


    public BLApplicationsNewApplicationTabSequence() {
      sequence = new XmlSequence();
    }

    public BLApplicationsNewApplicationTabSequence(IDataSourceSequence seq) {
      sequence = new XmlSequence(seq);
    }

    public BLApplicationsNewApplicationTabSequence(IDataSource source):this(source, true) {
    }

    public BLApplicationsNewApplicationTabSequence(IDataSource source, bool copy) {
      // The sequence field is assigned inside ImportData, not before this call.
      ImportData(source, copy);
    }

    public void Sort(bool ascDesc, BLApplicationsNewApplicationTab.BaseField field) {
      // Sort receives a two-element array: the direction flag first, then the field cast to
      // string.
      Sort(new object[] {ascDesc, (string)field});
    }

    public int Count {get {return sequence.Count;}}
    /// <summary> ISupportsSaxda method. Returns sequence</summary>
    IDataSource ISupportsSaxda.ExportData() {
      return sequence;
    }


    public override ZenriNex.IDataSourceSequence ExportData() {
      return sequence;
    }

    public void ImportData(IDataSource data) { ImportData(data, true); }

    public void ImportData(IDataSource data, bool copy) {
      // A lone node is wrapped in a one-element XmlSequence, so both branches below see a
      // sequence.
      if (data is IDataSourceNode) {
         data = new XmlSequence(false, new object[] {data});
      }
      if (copy) {
        // With copy, a fresh XmlSequence imports the contents and replaces the current one. Input
        // that is still not a sequence throws InvalidCastException.
        if (!(data is IDataSourceSequence))  throw new InvalidCastException();
        XmlSequence xs = new XmlSequence(false);
        xs.ImportData(data as IDataSourceSequence);
        this.sequence = xs ;
      }
      else {
        // Without copy, data itself becomes the sequence, and anything other than an XmlSequence
        // fails this cast with InvalidCastException.
        this.sequence = (XmlSequence)data;
      }
    }


    public override ZenriNex.Schema Schema {
      get { return sequence.Schema; }
      set { sequence.Schema = value; }
    }

    public override string SchemaElementName {
      get { return sequence.SchemaElementName; }
      set { sequence.SchemaElementName = value; }
    }

    public BLApplicationsNewApplicationTab this[int index] { 
      get { 
        // Indexes are one-based: this[1] reads sequence[0], and this[0] asks for sequence[-1].
        BLApplicationsNewApplicationTab ent = new BLApplicationsNewApplicationTab(sequence[index - 1] as IDataSource, false);
        return ent;
      }
      set {
        // Assignment marks the value Modify, then stores its exported data at index - 1.
        value.ChangeStatus = ChangeStatus.Modify;
        sequence[index - 1] = value.ExportData();
      }
    }


    public void Add(BLApplicationsNewApplicationTab item) {
      item.ChangeStatus = ChangeStatus.New;
      sequence.Add(item.ExportData());
    }

    public BLApplicationsNewApplicationTab Find(BLApplicationsNewApplicationTab.BaseField field, object val) {
      // Null comes back both when nothing matches and when the match is not a node.
      IDataSourceNode seq = sequence.Find(field,  val) as IDataSourceNode;
      if (seq == null) return null;
      return new BLApplicationsNewApplicationTab(seq, false);
    }

    public void Insert(int position, BLApplicationsNewApplicationTab item) {
      item.ChangeStatus = ChangeStatus.New;
      // The position is passed through unchanged, without the one-based shift the indexer applies.
      sequence.Insert(position, item.ExportData());
    }

    public void Remove(BLApplicationsNewApplicationTab item) {
      item.ChangeStatus = ChangeStatus.Delete;
      sequence.Remove(item.ExportData());
    }

    public int IndexOf(BLApplicationsNewApplicationTab item) {
      return sequence.IndexOf(item.ExportData());
    }

    public BLApplicationsNewApplicationTabSequence GetChanges() {
      BLApplicationsNewApplicationTabSequence chgSet = new BLApplicationsNewApplicationTabSequence();
      chgSet.ChangesOnly = true;
      foreach(IDataSourceNode item in sequence) {
        BLApplicationsNewApplicationTab ent = new BLApplicationsNewApplicationTab(item);
        // Nodes whose status is None are skipped, so an untouched sequence yields an empty change
        // set.
        if (ent.ChangeStatus != ChangeStatus.None) {
          // chgSet.Add stamps each change copy as New.
          chgSet.Add(ent.GetChanges());
        }
      }
      return chgSet;
    }

  }

  #endregion
}
