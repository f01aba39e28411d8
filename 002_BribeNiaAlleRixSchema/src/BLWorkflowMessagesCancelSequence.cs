/*
 * Holds an ordered list of BLWorkflowMessagesCancel records as node data inside an XmlSequence,
 * and sets each record's change status as the list is edited. Reads wrap a stored node in a record
 * that adopts it without copying, so writes through the returned record reach the stored node. Add
 * and Insert mark items New, the indexer setter marks Changed, and Remove marks Deleted.
 * GetChanges collects a ChangesOnly sequence holding the changed fields of each record whose
 * status is not Unchanged.
 */
namespace BribeNia.AlleRix.Schema
{

using ZenriNex;
using System.Xml.Serialization;

[CeliumGenerated()]
[XmlType(TypeName="BLWorkflowMessagesCancel", Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
public class BLWorkflowMessagesCancelSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
  /// <summary>
  /// A null or empty array converts to null, not to an empty sequence.
  /// </summary>
  public static implicit operator BLWorkflowMessagesCancelSequence(System.Array arr) {
    if (arr != null && arr.Length > 0) {
      BLWorkflowMessagesCancelSequence seq = new BLWorkflowMessagesCancelSequence();
      seq.AddArray(arr);
      return seq;
    }
    else return null;
      }

  private XmlSequence sequence;
  public override XmlSequence GetSequence() {
    return sequence;
  }

  public override System.Type GetNodeType() {
    return typeof(BLWorkflowMessagesCancel);
  }

  public bool ChangesOnly = false;
  
  /// <summary>
  /// Resolves the schema through the host before any record is added.
  /// </summary>
  public BLWorkflowMessagesCancelSequence(IApplicationRepository app) {
    sequence = new XmlSequence();
    IQueryEngineHost host = app.Host;
    this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
    this.SchemaElementName = "BLWorkflowMessagesCancel";
  }

  public 
    BLWorkflowMessagesCancelSequence() {
    sequence = new XmlSequence();
      }

  public 
    BLWorkflowMessagesCancelSequence(IDataSourceSequence seq) {
    sequence = new XmlSequence(seq);
      }

  public BLWorkflowMessagesCancelSequence(IDataSource source)
  : this(source, true ) {
  }
  /// <summary>
  /// The sequence field is left unassigned until ImportData runs here.
  /// </summary>
  public BLWorkflowMessagesCancelSequence(IDataSource source, bool copy)
  {
    ImportData(source, copy);
  }
  
  
    public void Sort(bool ascDesc, BLWorkflowMessagesCancel.BaseField field) {
    base.Sort( ascDesc, (string) field );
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
  
  public 
    void ImportData(IDataSource data)
  {
    ImportData( data, true );
  }
  
  /// <summary>
  /// A single node is first wrapped in a one-element sequence. With copy, data must be a sequence
  /// and is imported into a new XmlSequence. Without copy, the object itself is adopted and must be
  /// an XmlSequence, or the cast throws.
  /// </summary>
  public 
    void ImportData(IDataSource data, bool copy) {
        if (data is IDataSourceNode) data = new XmlSequence( false, new object[] { data } );

      if (copy) {
        if (!(data is IDataSourceSequence))
          throw new System.InvalidCastException();
        XmlSequence seq = new XmlSequence( false );
      seq.ImportData( data as IDataSourceSequence );
      sequence = seq;
      }
      else {
        sequence = (XmlSequence) data;
      }
      
  }


  public override Schema Schema {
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
  
 /// <summary>
 /// Indexing is 1-based: this[1] reads sequence[0]. The setter marks the value Changed before
 /// exporting it.
 /// </summary>
 public BLWorkflowMessagesCancel this[int index] {
  get {
    BLWorkflowMessagesCancel item = new BLWorkflowMessagesCancel(sequence[index-1] as IDataSource, false);
    return item;
  }
  set {
    value.ChangeStatus = ChangeStatus.Changed;
    sequence[index-1] = value.ExportData();
  }
 }

  public void Add(BLWorkflowMessagesCancel item) {
    item.ChangeStatus = ChangeStatus.New;
    sequence.Add( item.ExportData() );
  }
  
  /// <summary>
  /// Returns null when no node matches; a match is wrapped without copying.
  /// </summary>
  public BLWorkflowMessagesCancel Find(BLWorkflowMessagesCancel.BaseField field, object val) {
    IDataSourceNode node = sequence.Find((string) field, val ) as IDataSourceNode;
    if (node == null) return null;
    else return new BLWorkflowMessagesCancel(node,false);
  }
  
  public void Insert(int position, BLWorkflowMessagesCancel item) {
    item.ChangeStatus = ChangeStatus.New;
    sequence.Insert( position, item.ExportData() );
  }
  
  /// <summary>
  /// The item's own status becomes Deleted as it leaves the sequence.
  /// </summary>
  public void Remove(BLWorkflowMessagesCancel item) {
    item.ChangeStatus = ChangeStatus.Deleted;
    sequence.Remove( item.ExportData() ); 
  }

  public int IndexOf(BLWorkflowMessagesCancel item) {
    return sequence.IndexOf( item.ExportData() );
  }

  /// <summary>
  /// Each node is wrapped by the copying constructor, so status checks leave the stored nodes
  /// untouched. Add then marks each change record New.
  /// </summary>
  public BLWorkflowMessagesCancelSequence GetChanges() {
    BLWorkflowMessagesCancelSequence changes = new BLWorkflowMessagesCancelSequence();
    changes.ChangesOnly = true;
    
    foreach( IDataSourceNode node in sequence) {
      BLWorkflowMessagesCancel item = new BLWorkflowMessagesCancel( node );
      if (item.ChangeStatus != ChangeStatus.Unchanged)
        changes.Add( item.GetChanges() );
    }
    
    return changes;
  }
}
}
