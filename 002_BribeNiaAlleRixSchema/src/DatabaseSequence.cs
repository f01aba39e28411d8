/*
 * Holds an ordered list of Database records as node data inside an XmlSequence, and sets change
 * status as records are added, replaced or removed. Reads wrap a stored node without copying, so
 * edits through the returned Database write into the sequence's own node. GetChanges builds a
 * ChangesOnly sequence from every record whose status is not Unchanged, keeping only each record's
 * changed fields.
 */
namespace BribeNia.AlleRix.Schema
{

using ZenriNex;
using System.Xml.Serialization;

[CeliumGenerated()]
[XmlType(TypeName="Database", Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
public class DatabaseSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
  /// <summary>
  /// Converting a null or empty array gives null rather than an empty sequence.
  /// </summary>
  public static implicit operator DatabaseSequence(System.Array arr) {
    if (arr != null && arr.Length > 0) {
      DatabaseSequence seq = new DatabaseSequence();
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
    return typeof(Database);
  }

  public bool ChangesOnly = false;
  
  /// <summary>
  /// Binds the sequence to the Database element of the schema found through the host.
  /// </summary>
  public DatabaseSequence(IApplicationRepository app) {
    sequence = new XmlSequence();
    IQueryEngineHost host = app.Host;
    this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
    this.SchemaElementName = "Database";
  }

  public 
    DatabaseSequence() {
    sequence = new XmlSequence();
      }

  public 
    DatabaseSequence(IDataSourceSequence seq) {
    sequence = new XmlSequence(seq);
      }

  public DatabaseSequence(IDataSource source)
  : this(source, true ) {
  }
  /// <summary>
  /// ImportData assigns the sequence field.
  /// </summary>
  public DatabaseSequence(IDataSource source, bool copy)
  {
    ImportData(source, copy);
  }
  
  
    public void Sort(bool ascDesc, Database.BaseField field) {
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
  /// A lone node becomes a one-element sequence first. Copying requires a sequence, while adopting
  /// requires an XmlSequence, and either requirement throws if it is not met.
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
 /// Positions start at 1: this[1] maps to sequence[0]. Assigning marks the record Changed before
 /// its data is exported.
 /// </summary>
 public Database this[int index] {
  get {
    Database item = new Database(sequence[index-1] as IDataSource, false);
    return item;
  }
  set {
    value.ChangeStatus = ChangeStatus.Changed;
    sequence[index-1] = value.ExportData();
  }
 }

  /// <summary>
  /// Marks the item New, then stores its exported data.
  /// </summary>
  public void Add(Database item) {
    item.ChangeStatus = ChangeStatus.New;
    sequence.Add( item.ExportData() );
  }
  
  /// <summary>
  /// Gives null on no match; otherwise the stored node is wrapped without a copy.
  /// </summary>
  public Database Find(Database.BaseField field, object val) {
    IDataSourceNode node = sequence.Find((string) field, val ) as IDataSourceNode;
    if (node == null) return null;
    else return new Database(node,false);
  }
  
  public void Insert(int position, Database item) {
    item.ChangeStatus = ChangeStatus.New;
    sequence.Insert( position, item.ExportData() );
  }
  
  /// <summary>
  /// Marks the item Deleted before removing its data.
  /// </summary>
  public void Remove(Database item) {
    item.ChangeStatus = ChangeStatus.Deleted;
    sequence.Remove( item.ExportData() ); 
  }

  public int IndexOf(Database item) {
    return sequence.IndexOf( item.ExportData() );
  }

  /// <summary>
  /// Wraps each node as a copy, so stored nodes are not altered. Each record's field-level changes
  /// are added, and Add marks them New.
  /// </summary>
  public DatabaseSequence GetChanges() {
    DatabaseSequence changes = new DatabaseSequence();
    changes.ChangesOnly = true;
    
    foreach( IDataSourceNode node in sequence) {
      Database item = new Database( node );
      if (item.ChangeStatus != ChangeStatus.Unchanged)
        changes.Add( item.GetChanges() );
    }
    
    return changes;
  }
}
}
