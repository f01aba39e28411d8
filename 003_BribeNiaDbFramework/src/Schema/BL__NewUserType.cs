/*
 * Wraps schema-described user and approver records as typed objects whose values live in an
 * XmlInfoSet keyed by field name, plus an ordered approver sequence and two small services
 * holders. A property setter writes its value into the store and calls ChangedField, which sets
 * the record's status to Edit and adds the field name to a hashtable kept in the same store under
 * a reserved key. GetChanges later reads that hashtable to copy only the recorded fields into a
 * fresh object. ImportData either copies a data source or adopts it as the store, then marks which
 * schema fields the source held so IsPresent can answer. The sequence wraps an XmlSequence and
 * stamps Insert, Edit or Delete status on items as they are added, replaced or removed.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using System.Collections;
  using ZenriNex;
  using System.Xml.Serialization;
  using System.Collections.Generic;
  
  [CeliumGenerated()]
  [XmlType(TypeName="BL__NewUser", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
  public class BL__NewUser : BaseNode, IProvidesSchema, ISupportsSaxda,
  Interfaces.IBL__NewUser {
    
    /// <summary>
    /// Reserved store key for the hashtable of changed field names; it is also passed to the
    /// store's ImportData when copying.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    public bool ChangesOnly;

    IQueryEngineHost host;
    /// <summary>
    /// Names of schema fields that held data at import time; entries are only ever added, so a
    /// later import keeps marks from an earlier one.
    /// </summary>
    Hashtable initializedFields = new Hashtable();
    
    /// <summary>
    /// Binds the record to the host's schema and the BL__NewUser element, with an empty store.
    /// </summary>
    public BL__NewUser(IApplicationRepository app) {
      // The store must exist first because the Schema and SchemaElementName setters below write
      // into it.
      storage = new XmlInfoSet();
      
      host = app.Host;
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__NewUser";
      
      App = app;
    }
    
    /// <summary>
    /// Used by GetChanges to build an empty record of the same element type.
    /// </summary>
    public BL__NewUser(Schema schema, Schema.ComplexType ctype) {
      storage = new XmlInfoSet();

      Schema = schema;
      SchemaElementName = ctype.Name;
    }
    
    public BL__NewUser() {
    }
    
    public BL__NewUser(IDataSource source) : this(source, true) {}
    
    /// <summary>
    /// With copy true the source's values are copied into a new store; with false the source itself
    /// becomes the store.
    /// </summary>
    public BL__NewUser(IDataSource source, bool copy) {
      // Assigned before ImportData because the copy branch reads Schema and SchemaElementName,
      // which are backed by this store.
      storage = new XmlInfoSet();
      
      ImportData(source, copy);
      // Runs after ImportData so that the source's schema and element name replace whatever the
      // fresh store carried into the copy.
      Schema = ((IProvidesSchema)source).Schema;
      SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
    }
    
    /// <summary>
    /// Builds a record that carries only the fields set since import. For example, after LastName
    /// and EMail are assigned, the result holds just those two values. The status and the
    /// changed-field map are not copied, so the result itself reads as NoChanges.
    /// </summary>
    public BL__NewUser GetChanges() {
      BL__NewUser temp = new BL__NewUser(Schema, Schema.FindElement(SchemaElementName));
      temp.ChangesOnly = true;
      
      // An unchanged record yields an empty record flagged ChangesOnly.
      if (ChangeStatus == ChangeStatus.NoChanges) return temp;
      
      if (storage.Contains(ChangedFieldsID)) {
        Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
        foreach (string fieldName in changedFields.Keys) 
          temp.storage[fieldName] = storage[fieldName];
          
        return temp;
      }
      return temp;
    }
    
    /// <summary>
    /// Status is kept inside the store under its own key, so it stays with the stored data. A
    /// missing key reads as NoChanges.
    /// </summary>
    public ChangeStatus ChangeStatus {
      get {
        if (!storage.Contains("___ChangeStatus")) return ChangeStatus.NoChanges;
        return (ChangeStatus)storage["___ChangeStatus"];
      }
      set {
        storage["___ChangeStatus"] = value;
      }
    }
    
    IDataSource ISupportsSaxda.ExportData() {
      return ExportData();
    }
    
    /// <summary>
    /// The field object converts to its name string through BaseField's implicit operator.
    /// </summary>
    public bool IsPresent(BaseField field) {
      return IsPresent((string)field);
    }
    
    /// <summary>
    /// True only for fields that were non-null in the last imported source; values assigned through
    /// setters do not count.
    /// </summary>
    public bool IsPresent(string fieldName) {
      return initializedFields.Contains(fieldName);
    }
    
    /// <summary>
    /// Looks the element up through the host on every call; nothing is cached.
    /// </summary>
    public static Schema.ComplexType GetCType(AppObjects app) { 
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement
      ("BL__NewUser");
    }
    
    public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement
      ("BL__NewUser").FindField(fieldName);
    }
    
    /// <summary>
    /// Accepts only a node; any other source throws InvalidCastException. When copying, the new
    /// store takes this record's current schema and element name.
    /// </summary>
    public override void ImportData(IDataSource data, bool copyData) {
      if (!(data is IDataSourceNode)) throw new InvalidCastException();
        
      if (copyData) {
        XmlInfoSet newStorage = new XmlInfoSet();
        
        newStorage.Schema = Schema;
        newStorage.SchemaElementName = SchemaElementName;
        
        newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
        
        storage = newStorage;
      }else storage = (XmlInfoSet)data;
      
      // Presence is checked against the source's own schema element, not this record's.
      Schema m_schema = ((IProvidesSchema)data).Schema;
      Schema.ComplexType ctype = m_schema.FindElement(((IProvidesSchema)data).SchemaElementName);
      
      foreach (Schema.ElementField field in ctype.Fields.Values)
        if (data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
    }
    
    public override Schema Schema {
      get { return storage.Schema; }
      set { storage.Schema = value; }
    }

    public override string SchemaElementName {
      get { return storage.SchemaElementName; }
      set { storage.SchemaElementName = value; }
    }
         
    /// <summary>
    /// Every setter ends here. Any earlier Insert or Delete status is replaced by Edit.
    /// </summary>
    public override void ChangedField(string fieldName) {
      ChangeStatus = ChangeStatus.Edit;
      
      // The store can return DBNull or null for a missing key, so both cases start a new map.
      if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
        storage[ChangedFieldsID] = new Hashtable();
        
      Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
      // Setting the same field twice leaves one key, because a hashtable key holds a single entry.
      changedFields[fieldName] = true;
    }

    /// <summary>
    /// Returns a new services object for each call.
    /// </summary>
    public BL__NewUserTypeServices Services(IApplicationRepository app) {
      return new BL__NewUserTypeServices(app.Host);
    }
    
    public string UserID {
      get {
        object val = storage["UserID"];
        // Absent or DBNull values read as an empty string, so an empty value cannot be told apart
        // from a missing one here.
        if (val == null || val == DBNull.Value) return "";
        return (string)val;
      }
      set {
        storage["UserID"] = value;
        ChangedField("UserID");
      }
    }
    
    public string LastName {
      get {
        object val = storage["LastName"];
        if (val == null || val == DBNull.Value) return "";
        return (string)val;
      }
      set {
        storage["LastName"] = value;
        ChangedField("LastName");
      }
    }
    
    public string FirstName {
      get {
        object val = storage["FirstName"];
        if (val == null || val == DBNull.Value) return "";
        return (string)val;
      }
      set {
        storage["FirstName"] = value;
        ChangedField("FirstName");
      }
    }
    
    public string EMail {
      get {
        object val = storage["EMail"];
        if (val == null || val == DBNull.Value) return "";
        return (string)val;
      }
      set {
        storage["EMail"] = value;
        ChangedField("EMail");
      }
    }
    
    public UserAreaRolesSequence Roles {
      get {
        object val = storage["Roles"];
        // Unlike the string fields, an absent value reads as null.
        if (val == null || val == DBNull.Value) return null;
        // Wraps the stored data without copying, so edits made through the returned sequence land
        // in this record's store. ChangedField does not record them; only assigning Roles does.
        return new UserAreaRolesSequence(val as IDataSource, false);
      }
      set {
        // Stores the sequence's exported data, not the wrapper object.
        storage["Roles"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
        ChangedField("Roles");
      }
    }
    
    public string ID {
      get {
        object val = storage["ID"];
        if (val == null || val == DBNull.Value) return "";
        return (string)val;
      }
      set {
        storage["ID"] = value;
        ChangedField("ID");
      }
    }
    
    [CeliumGenerated]
    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
      /// <summary>
      /// Rebuilds the Fields array with one more entry on each call. Duplicates are not checked, so
      /// adding LastName twice gives two references.
      /// </summary>
      public void AddField(BaseField field, AggregateType aggType) {
        // A null Fields array is treated as empty.
        List<FieldReference> list = (Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields));
        
        FieldReference r = new FieldReference((string)field);
        r.AggregateType = aggType;
        list.Add(r);
        
        Fields = list.ToArray();
      }
    }
    
    [CeliumGenerated]
    public class BaseField {
      private string field;
      public BaseField(string field) { this.field = field; }
      
      /// <summary>
      /// Lets any field object stand in wherever a field-name string is expected, for example in
      /// IsPresent, Sort and AddField.
      /// </summary>
      public static implicit operator string(BaseField bf) { return bf.field; }
    }
    
    [CeliumGenerated]
    public class UserIDField : BaseField {public UserIDField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class LastNameField : BaseField {public LastNameField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class FirstNameField : BaseField {public FirstNameField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class EMailField : BaseField {public EMailField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class RolesField : BaseField {public RolesField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class IDField : BaseField {public IDField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class Predicate {
      public string Text;
    }
    
    [CeliumGenerated]
    public class Pred {
    
      /// <summary>
      /// Builds filter text of the form name, space, equals sign, then the value in double quotes.
      /// For example, ID("42") yields the text ID ="42". A null value throws NullReferenceException
      /// from ToString.
      /// </summary>
      public static Predicate UserID(string val) {
        string sqt = "\"";
        Predicate p = new Predicate();
        p.Text = "UserID =" + sqt + val.ToString() + sqt;
        return p;
      }
    
      public static Predicate LastName(string val) {
        string sqt = "\"";
        Predicate p = new Predicate();
        p.Text = "LastName =" + sqt + val.ToString() + sqt;
        return p;
      }
    
      public static Predicate FirstName(string val) {
        string sqt = "\"";
        Predicate p = new Predicate();
        p.Text = "FirstName =" + sqt + val.ToString() + sqt;
        return p;
      }
    
      public static Predicate EMail(string val) {
        string sqt = "\"";
        Predicate p = new Predicate();
        p.Text = "EMail =" + sqt + val.ToString() + sqt;
        return p;
      }
    
      public static Predicate ID(string val) {
        string sqt = "\"";
        Predicate p = new Predicate();
        p.Text = "ID =" + sqt + val.ToString() + sqt;
        return p;
      }
    
    }
    
    /// <summary>
    /// Shared field objects that callers pass to IsPresent, Find, Sort and AddField in place of raw
    /// names.
    /// </summary>
    [CeliumGenerated]
    public class Fields {
      public static UserIDField UserID = new UserIDField("UserID");
      public static LastNameField LastName = new LastNameField("LastName");
      public static FirstNameField FirstName = new FirstNameField
      ("FirstName");
      public static EMailField EMail = new EMailField("EMail");
      public static RolesField Roles = new RolesField("Roles");
      public static IDField ID = new IDField("ID");
      
    }

    /// <summary>
    /// Routes the interface call to ImportData with a single argument, which BaseNode supplies; the
    /// copy flag's value there depends on BaseNode.
    /// </summary>
    void ISupportsSaxda.ImportData(IDataSource data) {
      ImportData(data);
    }
    
  }
  
}

namespace BribeNia.DbFramework.Schema {
  using System;
  using ZenriNex;

  [CeliumGenerated()]
  public class BL__NewApproverTypeServices {

    IQueryEngineHost host;
    
    /// <summary>
    /// Creates a new instance on every call; the only state held is the host.
    /// </summary>
    public static BL__NewApproverTypeServices Instance(AppObjects app) {
      return new BL__NewApproverTypeServices(app.Host);
    }
    
    public BL__NewApproverTypeServices(IQueryEngineHost host) {
      this.host = host;
    }
    
  }
  
}

namespace BribeNia.DbFramework.Schema {
  using System;
  using System.Collections;
  using ZenriNex;
  using System.Xml.Serialization;
  
  [CeliumGenerated()]
  [XmlType(TypeName="BL__NewApprover", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
  public class BL__NewApproverSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
  {
    /// <summary>
    /// The live list of approver node data that every member reads and changes.
    /// </summary>
    XmlSequence sequence;
    
    public bool ChangesOnly;
    
    /// <summary>
    /// A null or empty array converts to null rather than to an empty sequence.
    /// </summary>
    public static implicit operator BL__NewApproverSequence(Array arr) {
      if (arr == null || arr.Length == 0) return null;
      BL__NewApproverSequence seq = new BL__NewApproverSequence();
      seq.AddArray(arr);
      return seq;
    }
    
    public override XmlSequence GetSequence() { return sequence; }
    public override Type GetNodeType() { return typeof(BL__NewApprover); }
    
    /// <summary>
    /// Unlike the user record, this constructor does not keep the host or the repository.
    /// </summary>
    public BL__NewApproverSequence(IApplicationRepository app) {
      sequence = new XmlSequence();
      
      IQueryEngineHost host = app.Host;
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__NewApprover";
    }
    
    /// <summary>
    /// Leaves schema and element name unset on the new XmlSequence.
    /// </summary>
    public BL__NewApproverSequence() {
      sequence = new XmlSequence();
    }
    
    public BL__NewApproverSequence(IDataSourceSequence seq) {
      sequence = new XmlSequence(seq);
    }
    
    public BL__NewApproverSequence(IDataSource source) : this(source, true) {}
    
    public BL__NewApproverSequence(IDataSource source, bool copy) {
      ImportData(source, copy);
    }
    
    /// <summary>
    /// Packs the direction flag and the field name into one array for the base Sort.
    /// </summary>
    public void Sort(bool ascDesc, BL__NewApprover.BaseField field) {
      Sort(new object[] {ascDesc, (string)field});
    }
    
    public int Count { get { return sequence.Count; } }
    
    /// <summary>
    /// Both exports return the live sequence, so callers share it with this object.
    /// </summary>
    IDataSource ISupportsSaxda.ExportData() { return sequence; }
    public override IDataSourceSequence ExportData() { return sequence; }
    
    public void ImportData(IDataSource data) { ImportData(data, true); }
    
    public void ImportData(IDataSource data, bool copy) {
      
      // A single node is wrapped into a one-item sequence, so both nodes and sequences are
      // accepted.
      if (data is IDataSourceNode) data = new XmlSequence(false, new object[] {data}); 
      
      if (copy) {
        // After wrapping, only a non-node, non-sequence source can reach this throw.
        if (!(data is IDataSourceSequence)) throw new InvalidCastException();
        
        XmlSequence newSequence = new XmlSequence(false);
        newSequence.ImportData(data as IDataSourceSequence);
        sequence = newSequence;
      }else sequence = (XmlSequence)data;
    }

    public override Schema Schema {
      get { return sequence.Schema; }
      set { sequence.Schema = value; }
    }
    
    public override string SchemaElementName {
      get { return sequence.SchemaElementName; }
      set { sequence.SchemaElementName = value; }
    }
    
    /// <summary>
    /// The index is 1-based: this[1] reads list element 0, and this[0] reads element -1, which
    /// ArrayList rejects.
    /// </summary>
    public BL__NewApprover this[int index] {
      get {
        // The returned record wraps the stored element without copying, so its setters change the
        // sequence's data.
        BL__NewApprover node = new BL__NewApprover(((ArrayList)sequence)[index - 1] as IDataSource, false);
        
        return node;
      }
      set {
        // Marks the incoming record as Edit before its data is stored in the slot.
        value.ChangeStatus = ChangeStatus.Edit;
        
        ((ArrayList)sequence)[index - 1] = value.ExportData();
      }
    }
    
    public void Add(BL__NewApprover item) {
      // Status is set before export so that the stored data carries Insert.
      item.ChangeStatus = ChangeStatus.Insert;
      sequence.Add(item.ExportData());
    }

    public BL__NewApprover Find(BL__NewApprover.BaseField field, object val) {
      // Returns null when no element matches or when the match is not a node.
      IDataSourceNode item = sequence.Find(field, val) as IDataSourceNode;
			
			if (item == null) return null;
			return new BL__NewApprover(item, false);
    }
    
    /// <summary>
    /// The position goes to the XmlSequence as given, unlike the indexer, which subtracts one.
    /// </summary>
    public void Insert(int position, BL__NewApprover item) {
      item.ChangeStatus = ChangeStatus.Insert;
      sequence.Insert(position, item.ExportData());
    }
    
    public void Remove(BL__NewApprover item) {
      // Marks the item as Delete, then asks the XmlSequence to remove the item's exported data.
      item.ChangeStatus = ChangeStatus.Delete;
      sequence.Remove(item.ExportData());
    }

    public int IndexOf(BL__NewApprover item) {
      return sequence.IndexOf(item.ExportData());
    }
    
    /// <summary>
    /// Gathers a changes-only copy of every item whose status is not NoChanges.
    /// </summary>
    public BL__NewApproverSequence GetChanges() {
      BL__NewApproverSequence changes = new BL__NewApproverSequence();
      changes.ChangesOnly = true;
      foreach (IDataSourceNode node in sequence) {
        // Copies each node, so reading its status and changes leaves the stored element as it is.
        BL__NewApprover c = new BL__NewApprover(node);
        if (c.ChangeStatus != ChangeStatus.NoChanges)
          changes.Add(c.GetChanges());
      }
      
      return changes;
    }
    }
}

namespace BribeNia.DbFramework.Schema {
  using System;
  using System.Collections;
  using ZenriNex;
  using System.Xml.Serialization;
  using System.Collections.Generic;
  
  [CeliumGenerated()]
  [XmlType(TypeName="BL__NewApprover", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
  public class BL__NewApprover : BaseNode, IProvidesSchema, ISupportsSaxda,
  Interfaces.IBL__NewApprover {
    
    /// <summary>
    /// Reserved store key for the hashtable of changed field names; it is also passed to the
    /// store's ImportData when copying.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    public bool ChangesOnly;

    IQueryEngineHost host;
    /// <summary>
    /// Names of schema fields that held data at import time; entries are only added, never cleared.
    /// </summary>
    Hashtable initializedFields = new Hashtable();
    
    /// <summary>
    /// Binds the record to the host's schema and the BL__NewApprover element, with an empty store.
    /// </summary>
    public BL__NewApprover(IApplicationRepository app) {
      // The store must exist first because the Schema and SchemaElementName setters write into it.
      storage = new XmlInfoSet();
      
      host = app.Host;
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__NewApprover";
      
      App = app;
    }
    
    public BL__NewApprover(Schema schema, Schema.ComplexType ctype) {
      storage = new XmlInfoSet();

      Schema = schema;
      SchemaElementName = ctype.Name;
    }
    
    public BL__NewApprover() {
    }
    
    public BL__NewApprover(IDataSource source) : this(source, true) {}
    
    /// <summary>
    /// With copy true the source's values are copied into a new store; with false the source itself
    /// becomes the store.
    /// </summary>
    public BL__NewApprover(IDataSource source, bool copy) {
      // Assigned before ImportData because the copy branch reads Schema and SchemaElementName from
      // this store.
      storage = new XmlInfoSet();
      
      ImportData(source, copy);
      // Runs after ImportData so that the source's schema and element name replace those the fresh
      // store carried into the copy.
      Schema = ((IProvidesSchema)source).Schema;
      SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
    }
    
    /// <summary>
    /// Returns an empty record of the same element holding only the recorded changed fields. The
    /// status and the changed-field map are left out, so the result reads as NoChanges.
    /// </summary>
    public BL__NewApprover GetChanges() {
      BL__NewApprover temp = new BL__NewApprover(Schema, Schema.FindElement(SchemaElementName));
      temp.ChangesOnly = true;
      
      if (ChangeStatus == ChangeStatus.NoChanges) return temp;
      
      if (storage.Contains(ChangedFieldsID)) {
        Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
        foreach (string fieldName in changedFields.Keys) 
          temp.storage[fieldName] = storage[fieldName];
          
        return temp;
      }
      return temp;
    }
    
    /// <summary>
    /// Status lives in the store, so a record wrapped over a sequence element without copying reads
    /// and writes that element's status.
    /// </summary>
    public ChangeStatus ChangeStatus {
      get {
        if (!storage.Contains("___ChangeStatus")) return ChangeStatus.NoChanges;
        return (ChangeStatus)storage["___ChangeStatus"];
      }
      set {
        storage["___ChangeStatus"] = value;
      }
    }
    
    IDataSource ISupportsSaxda.ExportData() {
      return ExportData();
    }
    
    public bool IsPresent(BaseField field) {
      return IsPresent((string)field);
    }
    
    /// <summary>
    /// True only for fields that were non-null in an imported source; setter assignments do not
    /// count.
    /// </summary>
    public bool IsPresent(string fieldName) {
      return initializedFields.Contains(fieldName);
    }
    
    public static Schema.ComplexType GetCType(AppObjects app) { 
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement
      ("BL__NewApprover");
    }
    
    public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement
      ("BL__NewApprover").FindField(fieldName);
    }
    
    /// <summary>
    /// Rejects non-node sources with InvalidCastException. The copy branch takes this record's
    /// current schema and element name.
    /// </summary>
    public override void ImportData(IDataSource data, bool copyData) {
      if (!(data is IDataSourceNode)) throw new InvalidCastException();
        
      if (copyData) {
        XmlInfoSet newStorage = new XmlInfoSet();
        
        newStorage.Schema = Schema;
        newStorage.SchemaElementName = SchemaElementName;
        
        newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
        
        storage = newStorage;
      }else storage = (XmlInfoSet)data;
      
      // Presence is judged against the source's own schema element.
      Schema m_schema = ((IProvidesSchema)data).Schema;
      Schema.ComplexType ctype = m_schema.FindElement(((IProvidesSchema)data).SchemaElementName);
      
      foreach (Schema.ElementField field in ctype.Fields.Values)
        if (data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
    }
    
    public override Schema Schema {
      get { return storage.Schema; }
      set { storage.Schema = value; }
    }

    public override string SchemaElementName {
      get { return storage.SchemaElementName; }
      set { storage.SchemaElementName = value; }
    }
         
    /// <summary>
    /// Every setter ends here. It replaces an Insert or Delete status with Edit.
    /// </summary>
    public override void ChangedField(string fieldName) {
      ChangeStatus = ChangeStatus.Edit;
      
      // A missing key may come back as DBNull or null, so both start a fresh map.
      if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
        storage[ChangedFieldsID] = new Hashtable();
        
      Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
      changedFields[fieldName] = true;
    }

    /// <summary>
    /// Returns a new services object for each call.
    /// </summary>
    public BL__NewApproverTypeServices Services(IApplicationRepository app) {
      return new BL__NewApproverTypeServices(app.Host);
    }
    
    public string UserID {
      get {
        object val = storage["UserID"];
        // Absent or DBNull values read as an empty string.
        if (val == null || val == DBNull.Value) return "";
        return (string)val;
      }
      set {
        storage["UserID"] = value;
        ChangedField("UserID");
      }
    }
    
    public string LastName {
      get {
        object val = storage["LastName"];
        if (val == null || val == DBNull.Value) return "";
        return (string)val;
      }
      set {
        storage["LastName"] = value;
        ChangedField("LastName");
      }
    }
    
    public string FirstName {
      get {
        object val = storage["FirstName"];
        if (val == null || val == DBNull.Value) return "";
        return (string)val;
      }
      set {
        storage["FirstName"] = value;
        ChangedField("FirstName");
      }
    }
    
    public string EMail {
      get {
        object val = storage["EMail"];
        if (val == null || val == DBNull.Value) return "";
        return (string)val;
      }
      set {
        storage["EMail"] = value;
        ChangedField("EMail");
      }
    }
    
    public UserAreaRolesSequence Roles {
      get {
        object val = storage["Roles"];
        // An absent value reads as null.
        if (val == null || val == DBNull.Value) return null;
        // Wraps the stored data without copying; edits made through the returned sequence are not
        // recorded as changes until Roles is assigned.
        return new UserAreaRolesSequence(val as IDataSource, false);
      }
      set {
        storage["Roles"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
        ChangedField("Roles");
      }
    }
    
    public string ID {
      get {
        object val = storage["ID"];
        if (val == null || val == DBNull.Value) return "";
        return (string)val;
      }
      set {
        storage["ID"] = value;
        ChangedField("ID");
      }
    }
    
    [CeliumGenerated]
    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
      /// <summary>
      /// Appends one field reference with its aggregate type, reallocating the array on each call;
      /// a null array counts as empty.
      /// </summary>
      public void AddField(BaseField field, AggregateType aggType) {
        List<FieldReference> list = (Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields));
        
        FieldReference r = new FieldReference((string)field);
        r.AggregateType = aggType;
        list.Add(r);
        
        Fields = list.ToArray();
      }
    }
    
    [CeliumGenerated]
    public class BaseField {
      private string field;
      public BaseField(string field) { this.field = field; }
      
      /// <summary>
      /// Converts a field object to its name wherever a string is expected.
      /// </summary>
      public static implicit operator string(BaseField bf) { return bf.field; }
    }
    
    [CeliumGenerated]
    public class UserIDField : BaseField {public UserIDField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class LastNameField : BaseField {public LastNameField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class FirstNameField : BaseField {public FirstNameField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class EMailField : BaseField {public EMailField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class RolesField : BaseField {public RolesField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class IDField : BaseField {public IDField(string a) : base(a){}
    }
    
    [CeliumGenerated]
    public class Predicate {
      public string Text;
    }
    
    [CeliumGenerated]
    public class Pred {
    
      /// <summary>
      /// Builds filter text such as UserID ="7" for UserID("7"). A null value throws
      /// NullReferenceException from ToString.
      /// </summary>
      public static Predicate UserID(string val) {
        string sqt = "\"";
        Predicate p = new Predicate();
        p.Text = "UserID =" + sqt + val.ToString() + sqt;
        return p;
      }
    
      public static Predicate LastName(string val) {
        string sqt = "\"";
        Predicate p = new Predicate();
        p.Text = "LastName =" + sqt + val.ToString() + sqt;
        return p;
      }
    
      public static Predicate FirstName(string val) {
        string sqt = "\"";
        Predicate p = new Predicate();
        p.Text = "FirstName =" + sqt + val.ToString() + sqt;
        return p;
      }
    
      public static Predicate EMail(string val) {
        string sqt = "\"";
        Predicate p = new Predicate();
        p.Text = "EMail =" + sqt + val.ToString() + sqt;
        return p;
      }
    
      public static Predicate ID(string val) {
        string sqt = "\"";
        Predicate p = new Predicate();
        p.Text = "ID =" + sqt + val.ToString() + sqt;
        return p;
      }
    
    }
    
    /// <summary>
    /// Shared field objects used in place of raw field-name strings.
    /// </summary>
    [CeliumGenerated]
    public class Fields {
      public static UserIDField UserID = new UserIDField("UserID");
      public static LastNameField LastName = new LastNameField("LastName");
      public static FirstNameField FirstName = new FirstNameField
      ("FirstName");
      public static EMailField EMail = new EMailField("EMail");
      public static RolesField Roles = new RolesField("Roles");
      public static IDField ID = new IDField("ID");
      
    }

    /// <summary>
    /// Routes the interface call to BaseNode's single-argument ImportData.
    /// </summary>
    void ISupportsSaxda.ImportData(IDataSource data) {
      ImportData(data);
    }
    
  }
  
}

namespace BribeNia.DbFramework.Schema {
  using System;
  using ZenriNex;

  [CeliumGenerated()]
  public class BL__ImportSpreadsheetTypeServices {

    IQueryEngineHost host;
    
    /// <summary>
    /// Creates a new instance on every call; the only state held is the host.
    /// </summary>
    public static BL__ImportSpreadsheetTypeServices Instance(AppObjects app) {
      return new BL__ImportSpreadsheetTypeServices(app.Host);
    }
    
    public BL__ImportSpreadsheetTypeServices(IQueryEngineHost host) {
      this.host = host;
    }
    
  }
  
}
