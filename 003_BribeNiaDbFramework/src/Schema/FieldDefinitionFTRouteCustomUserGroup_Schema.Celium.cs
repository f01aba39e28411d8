/*
 * Wraps an XML-backed record type and a collection of it. The node class keeps each value in an
 * XmlInfoSet under its field name. It also records the names of modified fields in a hidden
 * hashtable, together with a change status, so GetChanges can return only what was edited. The
 * sequence class holds such nodes in an XmlSequence and stamps New, Update or Deleted as items are
 * added, replaced or removed; its GetChanges gathers the changed items. Nested field, predicate
 * and query classes supply typed names for sorting, finding and building queries, and both
 * wrappers forward Schema and SchemaElementName to their storage.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {

#region FIELDDEFINITIONFTROUTECUSTOMUSERGROUP TYPE SERVICES
[CeliumGenerated]
public class FieldDefinitionFTRouteCustomUserGroupTypeServices
    {
  private IQueryEngineHost host;

  /// <summary>
  /// Builds a new services object on every call; nothing is cached.
  /// </summary>
  public static FieldDefinitionFTRouteCustomUserGroupTypeServices Instance(AppObjects app)
  { return new FieldDefinitionFTRouteCustomUserGroupTypeServices(app.Host); }

  public FieldDefinitionFTRouteCustomUserGroupTypeServices(IQueryEngineHost host) { this.host = host; }
}
#endregion


#region FIELDDEFINITIONFTROUTECUSTOMUSERGROUPSEQUENCE COLLECTION: COMPLETE MODE

// For querying, an application can cast an array directly into an object
// of this type, and the array will be automatically converted into a
// sequence.

[CeliumGenerated()]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFTRouteCustomUserGroup")]
public class FieldDefinitionFTRouteCustomUserGroupSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
  /// <summary>
  /// Holds the item data; Schema and SchemaElementName read and write through it, so it must exist
  /// before either is set.
  /// </summary>
  private ZenriNex.XmlSequence sequence;
  /// <summary>
  /// Set to true only on the sequence that GetChanges returns, marking it as a changes-only result.
  /// </summary>
  public bool ChangesOnly;
  
  /// <summary>
  /// A null or empty array yields null rather than an empty sequence; otherwise a fresh sequence is
  /// filled by the base AddArray.
  /// </summary>
  public static implicit operator FieldDefinitionFTRouteCustomUserGroupSequence(Array arr) {
    if(arr==null || arr.Length == 0) return null;
    
    FieldDefinitionFTRouteCustomUserGroupSequence seq = new FieldDefinitionFTRouteCustomUserGroupSequence();
    seq.AddArray(arr);
    return seq;
  }
  
  public override ZenriNex.XmlSequence GetSequence() { return sequence; }

  public override Type GetNodeType() {
    return typeof(FieldDefinitionFTRouteCustomUserGroup);
  }
  
   // required for creating an empty seq for use as a return type or output var

  public FieldDefinitionFTRouteCustomUserGroupSequence(IApplicationRepository app) { 
    // Created first because the Schema and SchemaElementName setters below forward to it.
    sequence = new ZenriNex.XmlSequence();
    IQueryEngineHost host = app.Host; 
    // Looks up the schema through the host by its namespace identifier; the element name then
    // selects this type within that schema.
    Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");    
    SchemaElementName = "FieldDefinitionFTRouteCustomUserGroup";
  }
  
  /// <summary>
  /// Sets no schema here; GetChanges uses this form for its result.
  /// </summary>
  public FieldDefinitionFTRouteCustomUserGroupSequence() { sequence = new ZenriNex.XmlSequence(); }

  public FieldDefinitionFTRouteCustomUserGroupSequence(IDataSourceSequence seq) { sequence = new ZenriNex.XmlSequence((ICollection)seq); }
  
  public FieldDefinitionFTRouteCustomUserGroupSequence(IDataSource source) : this(source, true) { }

  /// <summary>
  /// Storage comes entirely from ImportData; with copy false, the source object itself becomes the
  /// storage.
  /// </summary>
  public FieldDefinitionFTRouteCustomUserGroupSequence(IDataSource source, bool copy) { ImportData(source, copy); }

  /// <summary>
  /// Passes the direction flag and the field's name, obtained through BaseField's string
  /// conversion, to the base Sort as a two-element array.
  /// </summary>
  public void Sort(bool ascDesc, FieldDefinitionFTRouteCustomUserGroup.BaseField field) { base.Sort(new object[] {ascDesc, (string)field}); }

  public int Count { get { return sequence.Count; } }

  IDataSource ISupportsSaxda.ExportData() { return sequence; }
  
  public override IDataSourceSequence ExportData() { return sequence; }
  
  public void ImportData(IDataSource data) { ImportData(data, true); }
  
  public void ImportData(IDataSource data, bool copy) {
    // A single node is wrapped in a one-element sequence, so the rest of the method handles only
    // sequences.
    if(data is IDataSourceNode) data = new ZenriNex.XmlSequence(false, (ICollection)new object[] {data}); // transform node into seq

    // With copy, anything that is not a sequence throws InvalidCastException. The import fills a
    // new XmlSequence, which replaces storage only once the import finishes. Without copy, the
    // data is cast to XmlSequence and used as storage directly, so the caller and this object
    // share it.
    if(copy) {
      if(!(data is IDataSourceSequence)) throw new InvalidCastException();
      ZenriNex.XmlSequence thisSeq = new ZenriNex.XmlSequence(false);
      thisSeq.ImportData(data as IDataSourceSequence);
      sequence = thisSeq;
    }
    else sequence = (ZenriNex.XmlSequence)data;
  }
  
  // forward Schema operations to the SequenceObject
  public override ZenriNex.Schema Schema { get { return sequence.Schema; } set { sequence.Schema = value; } }
  public override string SchemaElementName { get { return sequence.SchemaElementName; } set { sequence.SchemaElementName = value; } }
  
 // this property provides access to the underlying typed nodes
 // Note that because of XML/C# typing mismatches, this is only a pale
 // imitation of a true typed C# collection class
  public FieldDefinitionFTRouteCustomUserGroup this[int index] {
    // Indexes are 1-based: this[1] reads sequence[0]. The returned wrapper is built with copy
    // false, so it shares the stored node, and property sets on it write straight into the
    // sequence.
    get {      
      FieldDefinitionFTRouteCustomUserGroup obj;

      obj = new FieldDefinitionFTRouteCustomUserGroup(sequence[index-1] as IDataSource, false);      

      return obj;
    }

    set {
      // The incoming item is marked Update, and its exported data replaces slot index-1.
      value.ChangeStatus = ChangeStatus.Update;
      sequence[index-1] = value.ExportData();
    }
  }
  
  /// <summary>
  /// Marks the item New before appending it, so that GetChanges will include it.
  /// </summary>
  public void Add(FieldDefinitionFTRouteCustomUserGroup item) {
    item.ChangeStatus = ChangeStatus.New;
    sequence.Add(item.ExportData());
  }
  
  public FieldDefinitionFTRouteCustomUserGroup Find(FieldDefinitionFTRouteCustomUserGroup.BaseField field, object val) { 
    // Searches by the field's name. A miss returns null; a hit is wrapped without copying.
    IDataSourceNode data = sequence.Find((string)field, val) as IDataSourceNode;
    if(data == null) return null;
    return new FieldDefinitionFTRouteCustomUserGroup(data, false);
  }
  
  /// <summary>
  /// Unlike the indexer, the position is passed to the underlying Insert without shifting.
  /// </summary>
  public void Insert(int position, FieldDefinitionFTRouteCustomUserGroup item) {
    item.ChangeStatus = ChangeStatus.New;
    sequence.Insert(position, item.ExportData());
  }
  
  /// <summary>
  /// The item is stamped Deleted before removal; matching is left to the underlying Remove, applied
  /// to the item's exported data.
  /// </summary>
  public void Remove(FieldDefinitionFTRouteCustomUserGroup item) {
    item.ChangeStatus = ChangeStatus.Deleted;
    sequence.Remove(item.ExportData());
  }
  
  public int IndexOf(FieldDefinitionFTRouteCustomUserGroup item) {
    return sequence.IndexOf(item.ExportData());
  }
  
  /// <summary>
  /// Walks every stored node, copying each into a wrapper and skipping those whose status is
  /// NoChange. Each remaining item contributes its changed-fields copy, which Add then stamps New.
  /// For example, three nodes where only the second had Title set produce a one-item result that
  /// holds just Title.
  /// </summary>
  public FieldDefinitionFTRouteCustomUserGroupSequence GetChanges() {
    FieldDefinitionFTRouteCustomUserGroupSequence changes = new FieldDefinitionFTRouteCustomUserGroupSequence();
    changes.ChangesOnly = true;
    foreach (IDataSourceNode node in sequence) {
      FieldDefinitionFTRouteCustomUserGroup item = new FieldDefinitionFTRouteCustomUserGroup(node);
      if(item.ChangeStatus == ChangeStatus.NoChange) continue;
      changes.Add(item.GetChanges());
    }
    return changes;
  }
}
#endregion

#region FIELDDEFINITIONFTROUTECUSTOMUSERGROUP OBJECT: COMPLETE MODE WITH XMLDB WRAPPER
[CeliumGenerated()]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFTRouteCustomUserGroup")]
public class FieldDefinitionFTRouteCustomUserGroup : BaseNode, IProvidesSchema, ISupportsSaxda, BribeNia.DbFramework.Schema.Interfaces.IFieldDefinitionFTRouteCustomUserGroup {
  /// <summary>
  /// Storage key of the hashtable that ChangedField fills with the names of modified fields.
  /// </summary>
  private const string ChangedFieldsID = "___ChangedFields";
  /// <summary>
  /// Set to true only on the object that GetChanges returns.
  /// </summary>
  public bool ChangesOnly;
  private IQueryEngineHost host;
  /// <summary>
  /// Filled only by ImportData, with the fields the imported data holds a value for; property
  /// setters do not add to it.
  /// </summary>
  private Hashtable initializedFields = new Hashtable(); // hashtable of attributes and subelements which contain a value

  /// <summary>
  /// Creates empty storage before setting Schema, because both schema properties forward to
  /// storage.
  /// </summary>
  public FieldDefinitionFTRouteCustomUserGroup(IApplicationRepository app) {
    storage = new ZenriNex.XmlInfoSet();
    host = app.Host; 
    Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");    
    SchemaElementName = "FieldDefinitionFTRouteCustomUserGroup";
    App = app;
  }
  
  /// <summary>
  /// Used by GetChanges to make an empty node of the same schema and element type.
  /// </summary>
  public FieldDefinitionFTRouteCustomUserGroup(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
    storage = new ZenriNex.XmlInfoSet(); 
    Schema = schema; 
    SchemaElementName=ctype.Name;
  }
  
  public FieldDefinitionFTRouteCustomUserGroup() { }
  
  public FieldDefinitionFTRouteCustomUserGroup(IDataSource source) : this(source, true) { } // default action: copy data

  public FieldDefinitionFTRouteCustomUserGroup(IDataSource source, bool copy) { 
    // Storage must exist before ImportData, because the copy path reads Schema and
    // SchemaElementName through it.
    storage = new ZenriNex.XmlInfoSet();
    ImportData(source, copy);
    // The source's schema and element name are applied after the import, onto whichever storage
    // the import left. A source that does not implement IProvidesSchema makes this cast throw.
    Schema = ((IProvidesSchema)source).Schema;
    SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
  } 

  /// <summary>
  /// Builds an empty node for the same schema element. Unless the status is NoChange, it then
  /// copies across only the fields named in the changed-fields hashtable. For example, after Title
  /// and User are set, the result holds those two values; the change status is not copied, so the
  /// result's own ChangeStatus reads NoChange.
  /// </summary>
  public FieldDefinitionFTRouteCustomUserGroup GetChanges() {
    FieldDefinitionFTRouteCustomUserGroup changes = new FieldDefinitionFTRouteCustomUserGroup(Schema, Schema.FindElement(SchemaElementName));
    changes.ChangesOnly = true;
    // A node with no recorded status returns the empty node at once.
    if(ChangeStatus == ChangeStatus.NoChange) return changes;

    // A status set without any property change, such as New from a sequence Add, leaves no
    // hashtable, so the result is empty as well.
    if(storage.Contains(ChangedFieldsID)) {
      Hashtable ht = (Hashtable)storage[ChangedFieldsID];
      foreach(string key in ht.Keys) 
        changes.storage[key] = storage[key];
      return changes;
    }
    else return changes;    
  }
  
  /// <summary>
  /// The status lives in storage under a reserved key, so it travels with the node data; a missing
  /// key reads as NoChange.
  /// </summary>
  public ChangeStatus ChangeStatus {
    get {
      if(!storage.Contains("___ChangeStatus")) return ChangeStatus.NoChange;
      else return (ChangeStatus)storage["___ChangeStatus"];
    }
    set {
      storage["___ChangeStatus"] = value;
    }
  }  

  IDataSource ISupportsSaxda.ExportData() { return base.ExportData(); }
  
  /// <summary>
  /// Converts the typed field to its name and defers to the string overload.
  /// </summary>
  public bool IsPresent(FieldDefinitionFTRouteCustomUserGroup.BaseField field) { return IsPresent((string)field); }

    
  /// <summary>
  /// Answers from initializedFields, so it reflects the data that was present at import.
  /// </summary>
  public bool IsPresent(string fieldName) { return initializedFields.Contains(fieldName); }

  
  /// <summary>
  /// Looks up this element's complex type through the same schema identifier the constructors use.
  /// </summary>
  public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
    { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFTRouteCustomUserGroup"); }
  
  /// <summary>
  /// Returns the definition of one field from that complex type.
  /// </summary>
  public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
    { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFTRouteCustomUserGroup").FindField(fieldName); }

  /// <summary>
  /// Only single nodes are accepted; a sequence or any other source throws InvalidCastException.
  /// </summary>
  public override void ImportData(IDataSource data, bool copyData) { 
    if(!(data is IDataSourceNode)) throw new InvalidCastException();

    // With copy, a new XmlInfoSet takes this node's current schema settings and imports the data,
    // passing ChangedFieldsID along, before it replaces storage. Without copy, the data is cast to
    // XmlInfoSet and becomes storage itself.
    if(copyData) {
      ZenriNex.XmlInfoSet thisNode = new ZenriNex.XmlInfoSet();
      thisNode.Schema = Schema;
      thisNode.SchemaElementName = SchemaElementName;
      thisNode.ImportData(data as IDataSourceNode, ChangedFieldsID);
      storage = thisNode;
    }
    else storage = (ZenriNex.XmlInfoSet)data;

    // Marks as initialized every field of the source's own schema element for which the source
    // holds child data; earlier entries are not cleared.
    foreach(ZenriNex.Schema.ElementField f in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
      if (data.GetChildData(f.Name) != null) initializedFields[f.Name] = true;
  }
  
  public override ZenriNex.Schema Schema { get { return storage.Schema; } set { storage.Schema = value; } }
  public override string SchemaElementName { get { return storage.SchemaElementName; } set { storage.SchemaElementName = value; } }
  
  /// <summary>
  /// Every property setter lands here. The status becomes Update, replacing New or any earlier
  /// value, and the hashtable is created on first use when the key is missing or DBNull.
  /// </summary>
  public override void ChangedField(string fieldName) {
    ChangeStatus = ChangeStatus.Update;
    if(storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)  storage[ChangedFieldsID] = new Hashtable();
    
    Hashtable ht = (Hashtable)storage[ChangedFieldsID];
    // Setting the same field twice keeps a single entry.
    ht[fieldName] = true;
  }

  /// <summary>
  /// Returns a new services object on each call.
  /// </summary>
  public FieldDefinitionFTRouteCustomUserGroupTypeServices Services(IApplicationRepository app) 
    { return new FieldDefinitionFTRouteCustomUserGroupTypeServices(app.Host); }
    
    
  /// <summary>
  /// A missing or DBNull value reads as the User member. Stored values are enum names parsed with
  /// Enum.Parse, which throws for a name that is not a member.
  /// </summary>
  public FieldDefinitionFTRouteCustomUserGroupApprovalBy_DD ApprovalBy { 
    get {  
      object val = storage["ApprovalBy"];
      if(val == null || val == DBNull.Value) return FieldDefinitionFTRouteCustomUserGroupApprovalBy_DD.User;
      return (FieldDefinitionFTRouteCustomUserGroupApprovalBy_DD)Enum.Parse(typeof(FieldDefinitionFTRouteCustomUserGroupApprovalBy_DD), val.ToString()); 
    }
    set {
      // Stored as the member's name and flagged as changed.
      storage["ApprovalBy"] = value.ToString();
      ChangedField("ApprovalBy");
    }
  }
  
  /// <summary>
  /// A missing or DBNull value reads as an empty string, so an empty value and an absent one look
  /// the same to callers.
  /// </summary>
  public string User { 
    get {  
      object val = storage["User"];
      if(val == null || val == DBNull.Value) return "";
      return (string)val; 
    }
    set {
      // Each setter stores the raw value and then calls ChangedField, which switches the status to
      // Update.
      storage["User"] = value;
      ChangedField("User");
    }
  }
  
  public string Title { 
    get {  
      object val = storage["Title"];
      if(val == null || val == DBNull.Value) return "";
      return (string)val; 
    }
    set {
      storage["Title"] = value;
      ChangedField("Title");
    }
  }
  
  public string _CreatedBy { 
    get {  
      object val = storage["_CreatedBy"];
      if(val == null || val == DBNull.Value) return "";
      return (string)val; 
    }
    set {
      storage["_CreatedBy"] = value;
      ChangedField("_CreatedBy");
    }
  }
  
  /// <summary>
  /// A missing or DBNull value reads as Utility.NullDate; otherwise the stored object is cast
  /// straight to DateTime.
  /// </summary>
  public DateTime _CreatedDate { 
    get {  
      object val = storage["_CreatedDate"];
      if(val == null || val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
      return (DateTime)val; 
    }
    set {
      storage["_CreatedDate"] = value;
      ChangedField("_CreatedDate");
    }
  }
  
  public string _ModifiedBy { 
    get {  
      object val = storage["_ModifiedBy"];
      if(val == null || val == DBNull.Value) return "";
      return (string)val; 
    }
    set {
      storage["_ModifiedBy"] = value;
      ChangedField("_ModifiedBy");
    }
  }
  
  /// <summary>
  /// Same pattern as _CreatedDate, with Utility.NullDate standing in for a missing value.
  /// </summary>
  public DateTime _ModifiedDate { 
    get {  
      object val = storage["_ModifiedDate"];
      if(val == null || val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
      return (DateTime)val; 
    }
    set {
      storage["_ModifiedDate"] = value;
      ChangedField("_ModifiedDate");
    }
  }
  
  /// <summary>
  /// Follows the string pattern, so an empty string means no ID is stored.
  /// </summary>
  public string ID { 
    get {  
      object val = storage["ID"];
      if(val == null || val == DBNull.Value) return "";
      return (string)val; 
    }
    set {
      storage["ID"] = value;
      ChangedField("ID");
    }
  }
  
  /// <summary>
  /// Forwards to the base one-argument ImportData.
  /// </summary>
  void ISupportsSaxda.ImportData(IDataSource data) { base.ImportData(data); }

  [CeliumGenerated()]
  public class QueryRequest : QuerySource.QueryRequestDetails {
    /// <summary>
    /// Copies the current Fields, or starts empty when they are null. It appends a reference to the
    /// named field with its aggregate type and assigns a new array, so two existing fields become
    /// three.
    /// </summary>
    public void AddField(FieldDefinitionFTRouteCustomUserGroup.BaseField field, AggregateType aggType) { 
      System.Collections.Generic.List<FieldReference> fields = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields); // create copy of old fields
      FieldReference specialField = new FieldReference((string)field);
      specialField.AggregateType = aggType;
      fields.Add(specialField);
      this.Fields = fields.ToArray(); 
    }
  }

  [CeliumGenerated()]
  public class BaseField {
    private string field;

    public BaseField(string field) { this.field = field; }

    /// <summary>
    /// Lets a field be passed wherever a name string is needed, as Sort, Find and AddField do.
    /// </summary>
    public static implicit operator string(FieldDefinitionFTRouteCustomUserGroup.BaseField bf) { return bf.field; }
  }
  
  /// <summary>
  /// Each field has its own subclass, so its static entry in Fields has a distinct type.
  /// </summary>
  [CeliumGenerated()]
  public class ApprovalByField : FieldDefinitionFTRouteCustomUserGroup.BaseField { public ApprovalByField(string a)  : base(a) {} }
  
  [CeliumGenerated()]
  public class UserField : FieldDefinitionFTRouteCustomUserGroup.BaseField { public UserField(string a)  : base(a) {} }
  
  [CeliumGenerated()]
  public class TitleField : FieldDefinitionFTRouteCustomUserGroup.BaseField { public TitleField(string a)  : base(a) {} }
  
  [CeliumGenerated()]
  public class _CreatedByField : FieldDefinitionFTRouteCustomUserGroup.BaseField { public _CreatedByField(string a)  : base(a) {} }
  
  [CeliumGenerated()]
  public class _CreatedDateField : FieldDefinitionFTRouteCustomUserGroup.BaseField { public _CreatedDateField(string a)  : base(a) {} }
  
  [CeliumGenerated()]
  public class _ModifiedByField : FieldDefinitionFTRouteCustomUserGroup.BaseField { public _ModifiedByField(string a)  : base(a) {} }
  
  [CeliumGenerated()]
  public class _ModifiedDateField : FieldDefinitionFTRouteCustomUserGroup.BaseField { public _ModifiedDateField(string a)  : base(a) {} }
  
  [CeliumGenerated()]
  public class IDField : FieldDefinitionFTRouteCustomUserGroup.BaseField { public IDField(string a)  : base(a) {} }
  
  [CeliumGenerated()]
  public class Predicate { 
    /// <summary>
    /// Filter text built by the Pred factories.
    /// </summary>
    public string Text; 
  }
  
  [CeliumGenerated()]
  public class Pred {
        
    /// <summary>
    /// Each factory produces text of the form name ="value"; for example, Pred.Title("Sales") gives
    /// Title ="Sales". The value is inserted exactly as given.
    /// </summary>
    public static Predicate ApprovalBy(string val) { 
      string q = "\""; Predicate pred = new Predicate();
      pred.Text = "ApprovalBy =" + q + val.ToString() + q; return pred; 
    }
        
    public static Predicate User(string val) { 
      string q = "\""; Predicate pred = new Predicate();
      pred.Text = "User =" + q + val.ToString() + q; return pred; 
    }
        
    public static Predicate Title(string val) { 
      string q = "\""; Predicate pred = new Predicate();
      pred.Text = "Title =" + q + val.ToString() + q; return pred; 
    }
        
    public static Predicate _CreatedBy(string val) { 
      string q = "\""; Predicate pred = new Predicate();
      pred.Text = "_CreatedBy =" + q + val.ToString() + q; return pred; 
    }
        
    /// <summary>
    /// Dates are written with DateTime.ToString(), so the text follows the current culture's date
    /// format.
    /// </summary>
    public static Predicate _CreatedDate(DateTime val) { 
      string q = "\""; Predicate pred = new Predicate();
      pred.Text = "_CreatedDate =" + q + val.ToString() + q; return pred; 
    }
        
    public static Predicate _ModifiedBy(string val) { 
      string q = "\""; Predicate pred = new Predicate();
      pred.Text = "_ModifiedBy =" + q + val.ToString() + q; return pred; 
    }
        
    public static Predicate _ModifiedDate(DateTime val) { 
      string q = "\""; Predicate pred = new Predicate();
      pred.Text = "_ModifiedDate =" + q + val.ToString() + q; return pred; 
    }
        
    public static Predicate ID(string val) { 
      string q = "\""; Predicate pred = new Predicate();
      pred.Text = "ID =" + q + val.ToString() + q; return pred; 
    }
  }

   [CeliumGenerated()]
   public class Fields {
    /// <summary>
    /// One shared instance per field, named with the same keys the properties use in storage; these
    /// are the values Sort, Find, IsPresent and AddField accept.
    /// </summary>
    public static ApprovalByField ApprovalBy = new ApprovalByField("ApprovalBy");    public static UserField User = new UserField("User");    public static TitleField Title = new TitleField("Title");    public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");    public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");    public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");    public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");    public static IDField ID = new IDField("ID");  }
}
#endregion
}
