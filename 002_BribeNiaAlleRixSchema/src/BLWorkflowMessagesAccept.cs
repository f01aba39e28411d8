/*
 * Defines schema-bound record types for workflow accept and reject messages, a list wrapper for
 * reject records, and small service holders. Each record keeps its values in an XmlInfoSet called
 * storage. Property setters write there and call ChangedField, which flags the record Changed and
 * adds the field name to a hashtable kept in the same store under a reserved key. GetChanges later
 * copies only those listed fields into a fresh record, giving a partial-update object. The
 * sequence type wraps an XmlSequence, marks items New, Changed or Deleted as they are added,
 * replaced or removed, and gathers partial copies of its changed items.
 */
namespace BribeNia.AlleRix.Schema
{
  using System;
  using System.Xml.Serialization;
  
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BLWorkflowMessagesAccept")]
  [ZenriNex.CeliumGeneratedAttribute()]
  public class BLWorkflowMessagesAccept : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBLWorkflowMessagesAccept {
    /// <summary>
    /// Reserved storage key under which ChangedField keeps a hashtable of field names that have
    /// been set. GetChanges reads the same key, and copying ImportData passes it to the new store.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    /// <summary>
    /// Set to true on the partial copies built by GetChanges.
    /// </summary>
    public bool ChangesOnly = false;
    /// <summary>
    /// Filled only by the repository constructor; the other constructors leave it null.
    /// </summary>
    private ZenriNex.IQueryEngineHost host = null;
    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
      return base.ExportData();
    }
    /// <summary>
    /// Names of schema fields that had data at import time. Only ImportData adds to it and nothing
    /// removes entries, so IsPresent does not report a field later set through its property, and
    /// repeated imports accumulate names.
    /// </summary>
    private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
    /// <summary>
    /// Starts with an empty store, then binds it to the schema the host finds for this type's
    /// namespace key and to this element name. The store must exist first, because Schema and
    /// SchemaElementName pass straight through to storage.
    /// </summary>
    public BLWorkflowMessagesAccept(ZenriNex.IApplicationRepository app){
      storage = new ZenriNex.XmlInfoSet();
      host = app.Host;
      this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
      this.SchemaElementName = "BLWorkflowMessagesAccept";
      this.App = app;
    }
    
    /// <summary>
    /// Builds an empty record bound to the given schema and element without a repository;
    /// GetChanges uses it to make its partial copy.
    /// </summary>
    public BLWorkflowMessagesAccept(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype){
      storage = new ZenriNex.XmlInfoSet();
      this.Schema = schema;
      this.SchemaElementName = ctype.Name;
    }
    
    /// <summary>
    /// Assigns no store of its own, so storage is whatever the base type leaves there.
    /// </summary>
    public BLWorkflowMessagesAccept() {
    }
    
    public BLWorkflowMessagesAccept(ZenriNex.IDataSource source) : 
            this(source, true) {
    }
    
    /// <summary>
    /// ImportData runs first because it replaces storage. The schema and element name are then
    /// taken from the source and written onto the resulting store, so with copy false they are
    /// written back onto the source itself. The source must implement IProvidesSchema or the casts
    /// throw.
    /// </summary>
    public BLWorkflowMessagesAccept(ZenriNex.IDataSource source, bool copy) {
      storage = new ZenriNex.XmlInfoSet();
      ImportData(source, copy);
      this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
      this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
    }
    
    /// <summary>
    /// This function returns a changes-only copy of this object.
    /// A changes-only object will only store fields that have been set
    /// on it and will have its ChangeStatus set to ChangeStatus.UnChanged.
    /// This object is used for partial updates as it only contains
    /// the data that needs updating in the database and therefore
    /// saves a lot of bandwidth in comparison to a fully populated object.
    /// </summary>
    public BLWorkflowMessagesAccept GetChanges(){
      // The copy is built from this record's schema and element but has its own empty store. It
      // never receives the ___ChangeStatus entry, so it reads as UnChanged.
      BLWorkflowMessagesAccept res = new BLWorkflowMessagesAccept(this.Schema, Schema.FindElement(this.SchemaElementName));
      res.ChangesOnly = true;
      // if this node is marked "Unchanged" i.e it has not been modified
      // return empty set
      if (ChangeStatus == ZenriNex.ChangeStatus.UnChanged)            {
        return res;
      }
      // if this node does not have the ChangedFields list
      // there are no changed fields to copy
      if (!storage.Contains(ChangedFieldsID))            {
        return res;
      }
      // We now know that we have a list of fields in this node
      // that have been modified and need to be updated
      string field;
      System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
      foreach (string field_loopVariable in changedFields.Keys) {
        field = field_loopVariable;
        // Copies each listed field's current value. For example, after setting Notes and then ID,
        // the copy holds only those two entries. Setting Notes twice still yields one entry
        // because hashtable keys are unique.
        res.storage[field] = storage[field];
      }
      return res;
    }
    
    /// <summary>
    /// Kept in storage under its own key, so records that share a store also share the status.
    /// </summary>
    public ZenriNex.ChangeStatus ChangeStatus {
      get {
        // A store without the key, such as a freshly built one, counts as UnChanged.
        if (!(storage.Contains("___ChangeStatus"))) {
          return ZenriNex.ChangeStatus.UnChanged;
        }
        else {
          return ((ZenriNex.ChangeStatus)(storage["___ChangeStatus"]));
        }
      }
      set {
        storage["___ChangeStatus"] = value;
      }
    }
    
    /// <summary>
    /// Uses the implicit string conversion of BaseField to get the field name to look up.
    /// </summary>
    public bool IsPresent(BaseField field){
      return this.IsPresent(((string)(field)));
    }
    
    public bool IsPresent(string fieldName) {
      return initializedFields.Contains(fieldName);
    }
    
    /// <summary>
    /// Looks the schema up through the host on every call rather than keeping an instance.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
      return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BLWorkflowMessagesAccept");
    }
    
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
      return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BLWorkflowMessagesAccept").FindField(fieldName);
    }
    
    /// <summary>
    /// Only nodes are accepted; a sequence or other source throws InvalidCastException before
    /// storage is touched.
    /// </summary>
    public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
      // Make sure the data provided to us is a node type
      if (!(data is ZenriNex.IDataSourceNode)) {
        throw new System.InvalidCastException();
      }
      // Copy mode builds a separate store with this record's current schema and element name, so
      // later edits do not reach the source.
      if (copyData) {
        ZenriNex.XmlInfoSet newStore = new ZenriNex.XmlInfoSet();
        newStore.Schema = this.Schema;
        newStore.SchemaElementName = this.SchemaElementName;
        newStore.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
        storage = newStore;
      }
      else {
        // Without copying, the source itself becomes the store, so the setters write into the
        // source object. The source must be an XmlInfoSet or the cast throws.
        storage = ((ZenriNex.XmlInfoSet)(data));
      }
      // Marks each field of the source's element whose child data is non-null. The field list
      // comes from the source's schema, not this record's.
      foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
        if (data.GetChildData(field.Name) != null)
          initializedFields[field.Name] = true;
      }
    }
    
    public override ZenriNex.Schema Schema {
      get {
        return storage.Schema;
      }
      set {
        storage.Schema = value;
      }
    }
    
    public override string SchemaElementName {
      get {
        return storage.SchemaElementName;
      }
      set {
        storage.SchemaElementName = value;
      }
    }
    
    /// <summary>
    /// Every property setter calls this after writing. It flags the whole record Changed and lists
    /// the name even when the new value equals the old one.
    /// </summary>
    public override void ChangedField(String fieldName) {
      this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
      // A missing list may read back as null or as DBNull, so both count as absent before a new
      // hashtable is created.
      if (((storage[ChangedFieldsID] == System.DBNull.Value) 
                  || (storage[ChangedFieldsID] == null))) {
        storage[ChangedFieldsID] = new System.Collections.Hashtable();
      }
      System.Collections.Hashtable changes = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
      changes[fieldName] = true;
    }
    
    /// <summary>
    /// Creates a new services object on each call.
    /// </summary>
    public BLWorkflowMessagesAcceptTypeServices Services(ZenriNex.IApplicationRepository app) {
      return new BLWorkflowMessagesAcceptTypeServices(app.Host);
    }
    
    /// <summary>
    /// The interface form calls the base type's one-argument import.
    /// </summary>
    void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
      base.ImportData(data);
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
      /// <summary>
      /// Rebuilds the Fields array on each call. Existing references are copied into a list, the
      /// new one is appended with its aggregate type, and the list is written back, so order is
      /// kept. For example, a null Fields becomes a one-element array.
      /// </summary>
      public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
        System.Collections.Generic.List<ZenriNex.FieldReference> currentList;
        if (this.Fields == null) {
          currentList = new System.Collections.Generic.List<ZenriNex.FieldReference>();
        }
        else {
          currentList = new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
        }
        ZenriNex.FieldReference newField = new ZenriNex.FieldReference(((string)(field)));
        newField.AggregateType = aggType;
        currentList.Add(newField);
        this.Fields = currentList.ToArray();
      }
    }
    
    public string EnteredBy {
      get {
        object val = storage["EnteredBy"];
        // Null and DBNull both read as an empty string, so a getter cannot tell an unset field
        // from a stored empty one. Any other stored value is cast to string.
        if (((val == null) 
                    || (val == System.DBNull.Value))) {
          return "";
        }
        return ((string)(val));
      }
      set {
        storage["EnteredBy"] = value;
        ChangedField("EnteredBy");
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class BaseField {
      private string field;
      public BaseField(string field) {
        this.field = field;
      }
      public static implicit operator string(BaseField bf) {
        return bf.field;
      }
    }
    
    public string EnteredWhen {
      get {
        object val = storage["EnteredWhen"];
        if (((val == null) 
                    || (val == System.DBNull.Value))) {
          return "";
        }
        return ((string)(val));
      }
      set {
        storage["EnteredWhen"] = value;
        ChangedField("EnteredWhen");
      }
    }
    
    public string Notes {
      get {
        object val = storage["Notes"];
        if (((val == null) 
                    || (val == System.DBNull.Value))) {
          return "";
        }
        return ((string)(val));
      }
      set {
        storage["Notes"] = value;
        ChangedField("Notes");
      }
    }
    
    public string ID {
      get {
        object val = storage["ID"];
        if (((val == null) 
                    || (val == System.DBNull.Value))) {
          return "";
        }
        return ((string)(val));
      }
      set {
        storage["ID"] = value;
        ChangedField("ID");
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class EnteredByField : BaseField {
      public EnteredByField(string a) : 
              base(a) {
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class EnteredWhenField : BaseField {
      public EnteredWhenField(string a) : 
              base(a) {
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class NotesField : BaseField {
      public NotesField(string a) : 
              base(a) {
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class IDField : BaseField {
      public IDField(string a) : 
              base(a) {
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class Predicate {
      public string Text;
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class Pred {
      /// <summary>
      /// Builds text of the form name ="value"; for example, EnteredBy("x") gives EnteredBy ="x".
      /// val must not be null, since ToString is called on it.
      /// </summary>
      public static Predicate EnteredBy(string val) {
        string quote = "\"";
        Predicate res = new Predicate();
        res.Text = (("EnteredBy =" 
                    + (quote 
                    + (val.ToString() + quote))));
        return res;
      }
      
      public static Predicate EnteredWhen(string val) {
        string quote = "\"";
        Predicate res = new Predicate();
        res.Text = (("EnteredWhen =" 
                    + (quote 
                    + (val.ToString() + quote))));
        return res;
      }
      
      public static Predicate Notes(string val) {
        string quote = "\"";
        Predicate res = new Predicate();
        res.Text = (("Notes =" 
                    + (quote 
                    + (val.ToString() + quote))));
        return res;
      }
      
      public static Predicate ID(string val) {
        string quote = "\"";
        Predicate res = new Predicate();
        res.Text = (("ID =" 
                    + (quote 
                    + (val.ToString() + quote))));
        return res;
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class Fields {
      public static EnteredByField EnteredBy = new EnteredByField("EnteredBy");
      public static EnteredWhenField EnteredWhen = new EnteredWhenField("EnteredWhen");
      public static NotesField Notes = new NotesField("Notes");
      public static IDField ID = new IDField("ID");
    }
  }
  
  [ZenriNex.CeliumGeneratedAttribute()]
  public class BLWorkflowMessagesRejectTypeServices {
    /// <summary>
    /// Creates a new instance on each call; nothing is cached.
    /// </summary>
    public static BLWorkflowMessagesRejectTypeServices Instance(AppObjects app){
      return new BLWorkflowMessagesRejectTypeServices(app.Host);
    }
    
    private ZenriNex.IQueryEngineHost host = null;
    
    public BLWorkflowMessagesRejectTypeServices(ZenriNex.IQueryEngineHost host) {
      this.host = host;
    }
  }
  
  [ZenriNex.CeliumGeneratedAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BLWorkflowMessagesReject")]
  public class BLWorkflowMessagesRejectSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
    
    /// <summary>
    /// The live sequence; both ExportData forms return it directly, so callers share it.
    /// </summary>
    private ZenriNex.XmlSequence sequence;
    
    /// <summary>
    /// A null or empty array converts to null rather than to an empty sequence; otherwise the
    /// elements go through the base type's AddArray.
    /// </summary>
    public static implicit operator BLWorkflowMessagesRejectSequence(System.Array arr) {
      if (((arr == null) 
                  || (arr.Length == 0))) {
        return null;
      }
      BLWorkflowMessagesRejectSequence seq = new BLWorkflowMessagesRejectSequence();
      seq.AddArray(arr);
      return seq;
    }

    public override ZenriNex.XmlSequence GetSequence()
    {
        return sequence;
    }

    public override System.Type GetNodeType()
    {
        return typeof(BLWorkflowMessagesReject);
    }

    public bool ChangesOnly = false;
    
    public BLWorkflowMessagesRejectSequence(ZenriNex.IApplicationRepository app){
      sequence = new ZenriNex.XmlSequence();
      ZenriNex.IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
      this.SchemaElementName = "BLWorkflowMessagesReject";
    }
    
    public BLWorkflowMessagesRejectSequence() {
      sequence = new ZenriNex.XmlSequence();
    }
    
    /// <summary>
    /// Wraps the given sequence's elements in a new XmlSequence through its collection constructor.
    /// </summary>
    public BLWorkflowMessagesRejectSequence(ZenriNex.IDataSourceSequence seq) {
      sequence = new ZenriNex.XmlSequence(((System.Collections.ICollection)(seq)));
    }
    
    public BLWorkflowMessagesRejectSequence(ZenriNex.IDataSource source) : 
            this(source, true) {
    }
    
    /// <summary>
    /// No sequence exists before this call; ImportData assigns one in both branches or throws.
    /// </summary>
    public BLWorkflowMessagesRejectSequence(ZenriNex.IDataSource source, bool copy) {
      ImportData(source, copy);
    }
    
    /// <summary>
    /// Passes a two-item definition to the base Sort: the direction flag first, then the field
    /// name.
    /// </summary>
    public void Sort(bool ascDesc, BLWorkflowMessagesReject.BaseField field){
      object[] sortDefinition = new object[2];
      sortDefinition[0] = ascDesc;
      sortDefinition[1] = ((string)(field));
      base.Sort(sortDefinition);
    }
    
    public int Count {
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
    
    /// <summary>
    /// Copies by default.
    /// </summary>
    public void ImportData(ZenriNex.IDataSource data) {
      ImportData(data, true);
    }
    
    public void ImportData(ZenriNex.IDataSource data, bool copy) {
      // A single node is wrapped in a one-element sequence so that both modes below handle it the
      // same way.
      if ((data is ZenriNex.IDataSourceNode)) {
        data = new ZenriNex.XmlSequence(false, new object[] { data });
      }
      if (copy) {
        // After that wrap, anything still not a sequence is rejected in copy mode.
        if (!(data is ZenriNex.IDataSourceSequence)) {
          throw new System.InvalidCastException();
        }
        ZenriNex.XmlSequence newData = new ZenriNex.XmlSequence(false);
        newData.ImportData((data as ZenriNex.IDataSourceSequence));
        this.sequence = newData;
      }
      else {
        // Without copying, the given sequence becomes the backing store and must be an XmlSequence
        // or the cast throws.
        this.sequence = ((ZenriNex.XmlSequence)(data));
      }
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
    
    /// <summary>
    /// One-based: index 1 reads sequence[0].
    /// </summary>
    public BLWorkflowMessagesReject this[int index] {
      get {
        // Wraps without copying, so edits to the returned record write straight into the stored
        // element.
        BLWorkflowMessagesReject val = new BLWorkflowMessagesReject((sequence[(index - 1)] as ZenriNex.IDataSource), false);
        return val;
      }
      set {
        // The value is flagged Changed before export so that the stored element carries the
        // status.
        value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
        sequence[(index - 1)] = value.ExportData();
      }
    }
    
    /// <summary>
    /// Marks the item New and appends its exported data.
    /// </summary>
    public void Add(BLWorkflowMessagesReject item) {
      item.ChangeStatus = ZenriNex.ChangeStatus.New;
      sequence.Add(item.ExportData());
    }
    
    /// <summary>
    /// Returns null when the sequence finds nothing or finds something that is not a node; a hit is
    /// wrapped without copying.
    /// </summary>
    public BLWorkflowMessagesReject Find(BLWorkflowMessagesReject.BaseField field, object val){
      ZenriNex.IDataSourceNode dict = (sequence.Find(((string)(field)), val) as ZenriNex.IDataSourceNode);
      if ((dict == null)) {
        return null;
      }
      return new BLWorkflowMessagesReject(dict, false);
    }
    
    /// <summary>
    /// Marks the item New. The position goes to the sequence unchanged, without the one-based shift
    /// the indexer applies.
    /// </summary>
    public void Insert(int position, BLWorkflowMessagesReject item) {
      item.ChangeStatus = ZenriNex.ChangeStatus.New;
      sequence.Insert(position, item.ExportData());
    }
    
    /// <summary>
    /// The Deleted flag is written into the item's store first; the sequence then removes that
    /// exported data.
    /// </summary>
    public void Remove(BLWorkflowMessagesReject item) {
      item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
      sequence.Remove(item.ExportData());
    }
    
    /// <summary>
    /// Returns the sequence's own index, again without the indexer's one-based shift.
    /// </summary>
    public int IndexOf(BLWorkflowMessagesReject item) {
      return sequence.IndexOf(item.ExportData());
    }
    
    /// <summary>
    /// Builds a sequence of partial copies of every item whose status is not UnChanged.
    /// </summary>
    public BLWorkflowMessagesRejectSequence GetChanges() {
      BLWorkflowMessagesRejectSequence res = new BLWorkflowMessagesRejectSequence();
      res.ChangesOnly = true;
      foreach (ZenriNex.IDataSourceNode child in sequence) {
        // Each child is wrapped with a copied store, so the child must implement IProvidesSchema
        // for this constructor.
        BLWorkflowMessagesReject cChild = new BLWorkflowMessagesReject(child);
        if ((cChild.ChangeStatus != ZenriNex.ChangeStatus.UnChanged)) {
          // Add marks each partial copy New, so every entry in the result carries New whatever
          // status its source item had.
          res.Add(cChild.GetChanges());
        }
      }
      return res;
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BLWorkflowMessagesReject")]
  [ZenriNex.CeliumGeneratedAttribute()]
  public class BLWorkflowMessagesReject : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBLWorkflowMessagesReject {
    private const string ChangedFieldsID = "___ChangedFields";
    public bool ChangesOnly = false;
    private ZenriNex.IQueryEngineHost host = null;
    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
      return base.ExportData();
    }
    /// <summary>
    /// As in the accept record, only ImportData adds names here, and none are removed.
    /// </summary>
    private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
    public BLWorkflowMessagesReject(ZenriNex.IApplicationRepository app){
      storage = new ZenriNex.XmlInfoSet();
      host = app.Host;
      this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
      this.SchemaElementName = "BLWorkflowMessagesReject";
      this.App = app;
    }
    
    public BLWorkflowMessagesReject(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype){
      storage = new ZenriNex.XmlInfoSet();
      this.Schema = schema;
      this.SchemaElementName = ctype.Name;
    }
    
    public BLWorkflowMessagesReject() {
    }
    
    public BLWorkflowMessagesReject(ZenriNex.IDataSource source) : 
            this(source, true) {
    }
    
    /// <summary>
    /// Import comes before the schema assignments because it replaces storage.
    /// </summary>
    public BLWorkflowMessagesReject(ZenriNex.IDataSource source, bool copy) {
      storage = new ZenriNex.XmlInfoSet();
      ImportData(source, copy);
      this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
      this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
    }
    
    /// <summary>
    /// This function returns a changes-only copy of this object.
    /// A changes-only object will only store fields that have been set
    /// on it and will have its ChangeStatus set to ChangeStatus.UnChanged.
    /// This object is used for partial updates as it only contains
    /// the data that needs updating in the database and therefore
    /// saves a lot of bandwidth in comparison to a fully populated object.
    /// </summary>
    public BLWorkflowMessagesReject GetChanges(){
      // The partial copy's fresh store lacks the status key, so it reads UnChanged. After setting
      // only Explanation, the copy holds just that one value.
      BLWorkflowMessagesReject res = new BLWorkflowMessagesReject(this.Schema, Schema.FindElement(this.SchemaElementName));
      res.ChangesOnly = true;
      // if this node is marked "Unchanged" i.e it has not been modified
      // return empty set
      if (ChangeStatus == ZenriNex.ChangeStatus.UnChanged)            {
        return res;
      }
      // if this node does not have the ChangedFields list
      // there are no changed fields to copy
      if (!storage.Contains(ChangedFieldsID))            {
        return res;
      }
      // We now know that we have a list of fields in this node
      // that have been modified and need to be updated
      string field;
      System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
      foreach (string field_loopVariable in changedFields.Keys) {
        field = field_loopVariable;
        res.storage[field] = storage[field];
      }
      return res;
    }
    
    public ZenriNex.ChangeStatus ChangeStatus {
      get {
        if (!(storage.Contains("___ChangeStatus"))) {
          return ZenriNex.ChangeStatus.UnChanged;
        }
        else {
          return ((ZenriNex.ChangeStatus)(storage["___ChangeStatus"]));
        }
      }
      set {
        storage["___ChangeStatus"] = value;
      }
    }
    
    public bool IsPresent(BaseField field){
      return this.IsPresent(((string)(field)));
    }
    
    public bool IsPresent(string fieldName) {
      return initializedFields.Contains(fieldName);
    }
    
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
      return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BLWorkflowMessagesReject");
    }
    
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
      return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BLWorkflowMessagesReject").FindField(fieldName);
    }
    
    /// <summary>
    /// Rejects non-node input with InvalidCastException. Copy mode builds a separate store;
    /// otherwise the source becomes the store and must be an XmlInfoSet.
    /// </summary>
    public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
      // Make sure the data provided to us is a node type
      if (!(data is ZenriNex.IDataSourceNode)) {
        throw new System.InvalidCastException();
      }
      if (copyData) {
        ZenriNex.XmlInfoSet newStore = new ZenriNex.XmlInfoSet();
        newStore.Schema = this.Schema;
        newStore.SchemaElementName = this.SchemaElementName;
        newStore.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
        storage = newStore;
      }
      else {
        storage = ((ZenriNex.XmlInfoSet)(data));
      }
      // Records which schema fields of the source's element had non-null data.
      foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
        if (data.GetChildData(field.Name) != null)
          initializedFields[field.Name] = true;
      }
    }
    
    public override ZenriNex.Schema Schema {
      get {
        return storage.Schema;
      }
      set {
        storage.Schema = value;
      }
    }
    
    public override string SchemaElementName {
      get {
        return storage.SchemaElementName;
      }
      set {
        storage.SchemaElementName = value;
      }
    }
    
    /// <summary>
    /// Flags the record Changed and adds the name to the hashtable under the reserved key, creating
    /// the hashtable when the slot reads null or DBNull.
    /// </summary>
    public override void ChangedField(String fieldName) {
      this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
      if (((storage[ChangedFieldsID] == System.DBNull.Value) 
                  || (storage[ChangedFieldsID] == null))) {
        storage[ChangedFieldsID] = new System.Collections.Hashtable();
      }
      System.Collections.Hashtable changes = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
      changes[fieldName] = true;
    }
    
    public BLWorkflowMessagesRejectTypeServices Services(ZenriNex.IApplicationRepository app) {
      return new BLWorkflowMessagesRejectTypeServices(app.Host);
    }
    
    void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
      base.ImportData(data);
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
      /// <summary>
      /// Appends one field reference by copying the array into a list and writing a new array back.
      /// </summary>
      public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
        System.Collections.Generic.List<ZenriNex.FieldReference> currentList;
        if (this.Fields == null) {
          currentList = new System.Collections.Generic.List<ZenriNex.FieldReference>();
        }
        else {
          currentList = new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
        }
        ZenriNex.FieldReference newField = new ZenriNex.FieldReference(((string)(field)));
        newField.AggregateType = aggType;
        currentList.Add(newField);
        this.Fields = currentList.ToArray();
      }
    }
    
    public string EnteredBy {
      get {
        object val = storage["EnteredBy"];
        if (((val == null) 
                    || (val == System.DBNull.Value))) {
          return "";
        }
        return ((string)(val));
      }
      set {
        storage["EnteredBy"] = value;
        ChangedField("EnteredBy");
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class BaseField {
      private string field;
      public BaseField(string field) {
        this.field = field;
      }
      public static implicit operator string(BaseField bf) {
        return bf.field;
      }
    }
    
    public string EnteredWhen {
      get {
        object val = storage["EnteredWhen"];
        if (((val == null) 
                    || (val == System.DBNull.Value))) {
          return "";
        }
        return ((string)(val));
      }
      set {
        storage["EnteredWhen"] = value;
        ChangedField("EnteredWhen");
      }
    }
    
    /// <summary>
    /// Null and DBNull read as an empty string; every set lists Explanation as changed.
    /// </summary>
    public string Explanation {
      get {
        object val = storage["Explanation"];
        if (((val == null) 
                    || (val == System.DBNull.Value))) {
          return "";
        }
        return ((string)(val));
      }
      set {
        storage["Explanation"] = value;
        ChangedField("Explanation");
      }
    }
    
    public string ID {
      get {
        object val = storage["ID"];
        if (((val == null) 
                    || (val == System.DBNull.Value))) {
          return "";
        }
        return ((string)(val));
      }
      set {
        storage["ID"] = value;
        ChangedField("ID");
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class EnteredByField : BaseField {
      public EnteredByField(string a) : 
              base(a) {
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class EnteredWhenField : BaseField {
      public EnteredWhenField(string a) : 
              base(a) {
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class ExplanationField : BaseField {
      public ExplanationField(string a) : 
              base(a) {
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class IDField : BaseField {
      public IDField(string a) : 
              base(a) {
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class Predicate {
      public string Text;
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class Pred {
      public static Predicate EnteredBy(string val) {
        string quote = "\"";
        Predicate res = new Predicate();
        res.Text = (("EnteredBy =" 
                    + (quote 
                    + (val.ToString() + quote))));
        return res;
      }
      
      public static Predicate EnteredWhen(string val) {
        string quote = "\"";
        Predicate res = new Predicate();
        res.Text = (("EnteredWhen =" 
                    + (quote 
                    + (val.ToString() + quote))));
        return res;
      }
      
      /// <summary>
      /// Gives Explanation ="x" for input x; val must not be null.
      /// </summary>
      public static Predicate Explanation(string val) {
        string quote = "\"";
        Predicate res = new Predicate();
        res.Text = (("Explanation =" 
                    + (quote 
                    + (val.ToString() + quote))));
        return res;
      }
      
      public static Predicate ID(string val) {
        string quote = "\"";
        Predicate res = new Predicate();
        res.Text = (("ID =" 
                    + (quote 
                    + (val.ToString() + quote))));
        return res;
      }
    }
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class Fields {
      public static EnteredByField EnteredBy = new EnteredByField("EnteredBy");
      public static EnteredWhenField EnteredWhen = new EnteredWhenField("EnteredWhen");
      public static ExplanationField Explanation = new ExplanationField("Explanation");
      public static IDField ID = new IDField("ID");
    }
  }
  
  [ZenriNex.CeliumGeneratedAttribute()]
  public class BLWorkflowMessagesCancelTypeServices {
    public static BLWorkflowMessagesCancelTypeServices Instance(AppObjects app){
      return new BLWorkflowMessagesCancelTypeServices(app.Host);
    }
    
    private ZenriNex.IQueryEngineHost host = null;
    
    public BLWorkflowMessagesCancelTypeServices(ZenriNex.IQueryEngineHost host) {
      this.host = host;
    }
  }
}
