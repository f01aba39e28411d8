/*
 * Wraps one record of four string fields (EnteredBy, EnteredWhen, Explanation, ID) kept in an
 * XmlInfoSet called storage, and tracks both which fields a source supplied and which fields were
 * later changed. Each property setter writes into storage and then calls ChangedField, which marks
 * the record Changed and adds the field name to a Hashtable that is itself stored in storage under
 * the ___ChangedFields key. GetChanges reads that table and copies only the listed fields into a
 * new instance flagged ChangesOnly. ImportData either copies a source node or adopts it as
 * storage, then fills initializedFields, which IsPresent reports. Nested classes supply typed
 * field names, equality predicate text and query field lists.
 */
namespace BribeNia.AlleRix.Schema
{
using ZenriNex;
using static ZenriNex.QuerySource;
using Schema = ZenriNex.Schema;
using System.Xml.Serialization;
using System.Collections;
using static BribeNia.AlleRix.Schema.Interfaces;
using System.Collections.Generic;

[CeliumGenerated()]
[XmlType(TypeName="BLWorkflowMessagesCancel", Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
public partial class BLWorkflowMessagesCancel : BaseNode, IProvidesSchema, ISupportsSaxda, IBLWorkflowMessagesCancel {

  #region schema fixed string constants

  #endregion

  /// <summary>
  /// Storage key of the Hashtable of changed field names. It is also passed to
  /// XmlInfoSet.ImportData when a source is copied.
  /// </summary>
  private const string ChangedFieldsID = "___ChangedFields";

  /// <summary>
  /// Only GetChanges sets this to true, marking an instance that holds a subset of fields.
  /// </summary>
  public bool ChangesOnly = false;

  /// <summary>
  /// Only the IApplicationRepository constructor assigns this.
  /// </summary>
  IQueryEngineHost host = null;

  /// <summary>
  /// Resolves the schema through the application's host, so Schema and SchemaElementName are in
  /// place before any field is read or written.
  /// </summary>
  public 
    BLWorkflowMessagesCancel(IApplicationRepository app) {
    storage = new XmlInfoSet();
    host = app.Host;
    this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
    this.SchemaElementName = "BLWorkflowMessagesCancel";
    this.App = app;
      }

  /// <summary>
  /// Builds an empty record against a schema that is already resolved; GetChanges uses it. host and
  /// App stay unset on this path.
  /// </summary>
  public 
    BLWorkflowMessagesCancel(Schema schema, Schema.ComplexType ctype ) {
    storage = new XmlInfoSet();
    this.Schema = schema;
    this.SchemaElementName = ctype.Name;
      }

  /// <summary>
  /// Holds the names of fields that the imported source actually contained. Only ImportData fills
  /// it and the property setters never touch it, so a field assigned in code still makes IsPresent
  /// return false.
  /// </summary>
  Hashtable initializedFields = new Hashtable();
  
  public 
    BLWorkflowMessagesCancel() {
      }

  public BLWorkflowMessagesCancel(IDataSource source)
  : this(source, true) {}
  
  /// <summary>
  /// ImportData replaces storage, and Schema and SchemaElementName write into storage, so they are
  /// assigned afterwards to land in the final storage. The source must implement IProvidesSchema,
  /// or the casts throw.
  /// </summary>
  public BLWorkflowMessagesCancel(IDataSource source, bool copy)
  {
        storage = new XmlInfoSet();
    ImportData( source, copy );
    this.Schema = ((IProvidesSchema) source).Schema;
    this.SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
  }

  /// <summary>
  /// Returns a new record holding only the fields whose names ChangedField recorded. An Unchanged
  /// record, or one with no changed-field table, yields an empty instance. Example: setting
  /// Explanation and then ID produces a result with exactly those two storage entries.
  /// </summary>
  public BLWorkflowMessagesCancel GetChanges()
  {
    BLWorkflowMessagesCancel changes = new BLWorkflowMessagesCancel( Schema, Schema.FindElement(SchemaElementName));
    changes.ChangesOnly = true;
    
    if (ChangeStatus == ChangeStatus.Unchanged ) return changes;

    if (storage.Contains(ChangedFieldsID)) {
      Hashtable htbl = (Hashtable) storage[ChangedFieldsID];
      foreach(string fieldID in htbl.Keys) changes.storage[fieldID] = storage[fieldID];
      return changes;
    }
    
    
    return changes;
  }


  /// <summary>
  /// Indicates the deletion or change status of the object.
  /// </summary>
  public ChangeStatus ChangeStatus {
    // A record with no stored status reads as Unchanged.
    get {
      if (!storage.Contains("___ChangeStatus")) return ChangeStatus.Unchanged;
      else return (ChangeStatus) storage["___ChangeStatus"];
    }
    set {
      storage["___ChangeStatus"] = value;
    }
  }
  
  
  IDataSource ISupportsSaxda.ExportData() {
    return base.ExportData();
  }

  /// <summary>
  /// The field object becomes its name through BaseField's implicit string conversion.
  /// </summary>
  public bool IsPresent( BLWorkflowMessagesCancel.BaseField field ) {
    return IsPresent( ((string) field) );
  }

  public bool IsPresent( string fieldName ) {
    return initializedFields.Contains(fieldName);
  }
  /// <summary>
  /// Looks up the schema and element again on every call; nothing is cached.
  /// </summary>
  public static Schema.ComplexType GetCType( AppObjects app) {
    return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BLWorkflowMessagesCancel");
  }


  public static Schema.ElementField GetFieldDef( AppObjects app, string fieldName) {
    return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BLWorkflowMessagesCancel").FindField( fieldName );
  }

  /// <summary>
  /// Throws InvalidCastException unless data is a node. With copyData, it imports into a new
  /// XmlInfoSet bound to this instance's schema. Otherwise it adopts the source object itself,
  /// which must be an XmlInfoSet, so later writes go straight into the source. It then marks every
  /// schema field for which the source returns non-null child data.
  /// </summary>
  public override void ImportData( IDataSource data, bool copyData ) {
    if (!(data is IDataSourceNode)) throw new System.InvalidCastException();
    if (copyData) {
      XmlInfoSet seq = new XmlInfoSet();
      seq.Schema = this.Schema;
      seq.SchemaElementName = this.SchemaElementName;
      seq.ImportData( data as IDataSourceNode, ChangedFieldsID );
      storage = seq;
      
    } else {
      storage = (XmlInfoSet) data;
    }
    
    // Field definitions come from the source's schema and element name, not from this instance's.
    foreach( Schema.ElementField fdef in ((IProvidesSchema) data).Schema.FindElement( ((IProvidesSchema) data).SchemaElementName ).Fields.Values)
    {
      if (data.GetChildData( fdef.Name ) != null)
        initializedFields[fdef.Name] = true;
    }
    
  }

  /// <summary> 
  /// the schema for which this data was encoded
  /// </summary>
  public override Schema Schema {
    get {
      return storage.Schema;
    }
    set {
      storage.Schema = value;
    }
  }

  /// <summary> 
  /// the ComplexType that describes the definition of this data
  /// </summary>

  public override string SchemaElementName {
    get {
      return storage.SchemaElementName;
    }
    set {
      storage.SchemaElementName = value;
    }
  }

  /// <summary>
  /// Marks the whole record Changed and adds the name as a key. Repeated calls for the same field
  /// leave a single key. A stored null or DBNull both mean the table has not been created yet.
  /// </summary>
  public override void ChangedField( string fieldName ) {

    ChangeStatus = ChangeStatus.Changed;
    if ( storage[ChangedFieldsID] == System.DBNull.Value ||   storage[ChangedFieldsID] == null) storage[ChangedFieldsID] = new Hashtable();
    Hashtable htbl = (Hashtable) storage[ChangedFieldsID];
    htbl[fieldName]=true;
    return;

  }

  /// <summary>
  /// Builds a new services object on each call.
  /// </summary>
  public BLWorkflowMessagesCancelTypeServices Services(IApplicationRepository app) {
    return new BLWorkflowMessagesCancelTypeServices(app.Host);
  }
  
  
  /// <summary>
  /// A missing or DBNull value reads as an empty string. Every set marks the field changed, even
  /// when the new value equals the old one. The three properties below follow the same pattern.
  /// </summary>
  public 
    string EnteredBy {
      get {
        object val = storage["EnteredBy"];
        if (val == null || val == System.DBNull.Value) return "";
        return (string) val;
      }
      set {
        storage["EnteredBy"] = value;
        ChangedField("EnteredBy");
      }
    }


  public 
    string EnteredWhen {
      get {
        object val = storage["EnteredWhen"];
        if (val == null || val == System.DBNull.Value) return "";
        return (string) val;
      }
      set {
        storage["EnteredWhen"] = value;
        ChangedField("EnteredWhen");
      }
    }


  public 
    string Explanation {
      get {
        object val = storage["Explanation"];
        if (val == null || val == System.DBNull.Value) return "";
        return (string) val;
      }
      set {
        storage["Explanation"] = value;
        ChangedField("Explanation");
      }
    }


  public 
    string ID {
      get {
        object val = storage["ID"];
        if (val == null || val == System.DBNull.Value) return "";
        return (string) val;
      }
      set {
        storage["ID"] = value;
        ChangedField("ID");
      }
    }




  #region inner schema classes
  
  #region BaseField

  /// <summary>
  /// Wraps a field name and converts implicitly to string, so typed field objects can be passed
  /// wherever a name is expected, such as IsPresent, Sort and Find.
  /// </summary>
  [CeliumGenerated()]
public class BaseField {
    private string field;
    public BaseField(string field) {
      this.field = field;
    }

  public static implicit operator string(BaseField bf) {
    return bf.field;
    }
}
  

  #endregion
  
  #region QueryRequest

  [CeliumGenerated()]
public class QueryRequest : QueryRequestDetails {
    /// <summary>
    /// Each call copies the existing references into a new list, appends one, and rebuilds the
    /// Fields array. A null Fields starts from an empty list.
    /// </summary>
    public void AddField( BLWorkflowMessagesCancel.BaseField field,
      ZenriNex.AggregateType aggType) {
      
      List<FieldReference> flist = ( this.Fields == null ? 
        new List<FieldReference>() :
        new List<FieldReference>( this.Fields ) );

      FieldReference fref = new FieldReference( field );
      fref.AggregateType = aggType;
      
      flist.Add( fref );
      
      this.Fields = flist.ToArray();
  }

  public QueryRequest() {}
}

  #endregion
#region EnteredByField

  [CeliumGenerated()]
public class EnteredByField : BaseField {
  public EnteredByField(string name) : base(name) {}
}

  #endregion

#region EnteredWhenField

  [CeliumGenerated()]
public class EnteredWhenField : BaseField {
  public EnteredWhenField(string name) : base(name) {}
}

  #endregion

#region ExplanationField

  [CeliumGenerated()]
public class ExplanationField : BaseField {
  public ExplanationField(string name) : base(name) {}
}

  #endregion

#region IDField

  [CeliumGenerated()]
public class IDField : BaseField {
  public IDField(string name) : base(name) {}
}

  #endregion

#region Predicate

  [CeliumGenerated()]
  public class Predicate {
    public string Text;
  }
  #endregion 

  #region Pred

  /// <summary>
  /// Builds equality text by wrapping the value in double quotes. Example: ID("42") yields ID
  /// ="42". A null argument throws at the ToString call.
  /// </summary>
  [CeliumGenerated()]
public class Pred {
    public static Predicate EnteredBy( string val ) {
      string dq = "\"";
      return new Predicate{ Text = "EnteredBy =" + dq + val.ToString() + dq };
    }


    public static Predicate EnteredWhen( string val ) {
      string dq = "\"";
      return new Predicate{ Text = "EnteredWhen =" + dq + val.ToString() + dq };
    }


    public static Predicate Explanation( string val ) {
      string dq = "\"";
      return new Predicate{ Text = "Explanation =" + dq + val.ToString() + dq };
    }


    public static Predicate ID( string val ) {
      string dq = "\"";
      return new Predicate{ Text = "ID =" + dq + val.ToString() + dq };
    }


}
  #endregion
#region Fields

  /// <summary>
  /// Holds one shared static field object per property, named exactly as that property's storage
  /// key.
  /// </summary>
  [CeliumGenerated()]
  public class Fields {
  public static EnteredByField EnteredBy = new EnteredByField("EnteredBy");
  public static EnteredWhenField EnteredWhen = new EnteredWhenField("EnteredWhen");
  public static ExplanationField Explanation = new ExplanationField("Explanation");
  public static IDField ID = new IDField("ID");
}

  #endregion
#region Children
  #endregion
  

  
  
  /// <summary>
  /// Passes data to the base import without the copy flag.
  /// </summary>
  void ISupportsSaxda.ImportData( IDataSource data ) { base.ImportData( data ); }
 
  #endregion


}
}
