/*
 * Wraps schema-bound records, stored in an XmlInfoSet, behind typed properties and tracks which
 * fields have been written. Each FieldDefinitionFilters getter reads storage by field name and
 * substitutes a default when the slot is null or DBNull. Each setter calls ChangedField, which
 * sets the change status and adds the name to a hashtable kept inside the same storage. GetChanges
 * later copies only those named fields into a new instance. The nested BaseField subclasses and
 * the static Fields class supply field-name tokens for QueryRequest.AddField, Sort and Find, and
 * Pred builds equality predicate text. FieldDefinitionAdvancedExternalDataSequence wraps an
 * XmlSequence with 1-based indexing and stamps each item's change status as it is added, inserted,
 * replaced or removed.
 */
using System;
using System.Collections;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using ObleRen;

namespace BribeNia.DbFramework.Schema {
  [CeliumGenerated] [System.Xml.Serialization.XmlType (Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFilters")]
public class FieldDefinitionFilters : BaseNode,  IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFilters {
  /// <summary>
  /// Key under which the set of changed field names lives inside storage itself, next to the field
  /// values; ImportData passes it to XmlInfoSet.ImportData when copying.
  /// </summary>
  private const String ChangedFieldsID = "___ChangedFields"; 
  
  [CeliumGenerated] public class QueryRequest : QuerySource.QueryRequestDetails {
  
    /// <summary>
    /// Arrays cannot grow, so the Fields array is rebuilt with the new reference appended and
    /// existing entries keep their order. A null Fields starts from an empty list, so the first
    /// call yields a one-element array.
    /// </summary>
    public void AddField (BaseField field, AggregateType aggType) {
      System.Collections.Generic.List<FieldReference> list;
      if (this.Fields == null) {
        list = new System.Collections.Generic.List<FieldReference>();
      }
      else {
        list = new System.Collections.Generic.List<FieldReference>(this.Fields);
      }
      // The implicit conversion to String supplies the field name, e.g. Fields.Name yields "Name".
      FieldReference newField = new FieldReference((String)field);
      newField.AggregateType = aggType;
      list.Add(newField);
      this.Fields = list.ToArray();
    }
  }
  
  /// <summary>
  /// Carries a single field name. Each subclass gives one field its own type, so the methods here
  /// can take a field token rather than a raw string.
  /// </summary>
  [CeliumGenerated] public class BaseField {
    private String field;
    
    public BaseField(String field) {
      this.field = field;
    }
    
    /// <summary>
    /// Lets a field token be passed wherever a string name is expected, as in IsPresent and Sort. A
    /// null token throws NullReferenceException here, because bf.field is read without a check.
    /// </summary>
    public static implicit operator String(BaseField bf) {
      return bf.field;
    }
  }
  
  [CeliumGenerated] public class NameField : BaseField {
    
    public NameField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class ApplyByDefaultField : BaseField {
    
    public ApplyByDefaultField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class AddIndexesField : BaseField {
    
    public AddIndexesField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class DescriptionField : BaseField {
    
    public DescriptionField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class CriteriaField : BaseField {
    
    public CriteriaField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class DefaultIfRolesField : BaseField {
    
    public DefaultIfRolesField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class _PositionField : BaseField {
    
    public _PositionField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class _CreatedByField : BaseField {
    
    public _CreatedByField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class _CreatedDateField : BaseField {
    
    public _CreatedDateField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class _ModifiedByField : BaseField {
    
    public _ModifiedByField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class _ModifiedDateField : BaseField {
    
    public _ModifiedDateField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class IDField : BaseField {
    
    public IDField(String a) : base(a) {
    }
  }
  
  [CeliumGenerated] public class Predicate {
  
    public String Text;
  }
  
  /// <summary>
  /// Builds predicate text of the form name =value. String and DateTime values are wrapped in
  /// double quotes, while bool and double values are not: Name("a") gives Name ="a" and
  /// AddIndexes(true) gives AddIndexes =True. Values are formatted with ToString under the current
  /// culture.
  /// </summary>
  [CeliumGenerated] public class Pred {
    
    /// <summary>
    /// A null val throws NullReferenceException from the ToString call; the same holds for every
    /// string overload below.
    /// </summary>
    public static Predicate Name(string val) {
      string quote = "\"";
      Predicate pred = new Predicate();
      pred.Text = "Name =" + quote + val.ToString() + quote;
      return pred;
    }
    
    public static Predicate ApplyByDefault(bool val) {
      string quote = "";
      Predicate pred = new Predicate();
      pred.Text = "ApplyByDefault =" + quote + val.ToString() + quote;
      return pred;
    }
    
    public static Predicate AddIndexes(bool val) {
      string quote = "";
      Predicate pred = new Predicate();
      pred.Text = "AddIndexes =" + quote + val.ToString() + quote;
      return pred;
    }
    
    public static Predicate Description(string val) {
      string quote = "\"";
      Predicate pred = new Predicate();
      pred.Text = "Description =" + quote + val.ToString() + quote;
      return pred;
    }
    
    /// <summary>
    /// A double is written unquoted, so 2.5 gives _Position =2.5 in a culture that uses a dot as
    /// its decimal separator.
    /// </summary>
    public static Predicate _Position(double val) {
      string quote = "";
      Predicate pred = new Predicate();
      pred.Text = "_Position =" + quote + val.ToString() + quote;
      return pred;
    }
    
    public static Predicate _CreatedBy(string val) {
      string quote = "\"";
      Predicate pred = new Predicate();
      pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
      return pred;
    }
    
    /// <summary>
    /// A DateTime is quoted and formatted by DateTime.ToString, so the text depends on the current
    /// culture's date pattern.
    /// </summary>
    public static Predicate _CreatedDate(System.DateTime val) {
      string quote = "\"";
      Predicate pred = new Predicate();
      pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
      return pred;
    }
    
    public static Predicate _ModifiedBy(string val) {
      string quote = "\"";
      Predicate pred = new Predicate();
      pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
      return pred;
    }
    
    public static Predicate _ModifiedDate(System.DateTime val) {
      string quote = "\"";
      Predicate pred = new Predicate();
      pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
      return pred;
    }
    
    public static Predicate ID(string val) {
      string quote = "\"";
      Predicate pred = new Predicate();
      pred.Text = "ID =" + quote + val.ToString() + quote;
      return pred;
    }
  }
  
  /// <summary>
  /// Shared static tokens, one per stored field; each string matches the storage key that the
  /// corresponding property accessor uses. Criteria and DefaultIfRoles have tokens but no Pred
  /// builder.
  /// </summary>
  [CeliumGenerated] public class Fields {
    
    public Fields() {
    }
    public static NameField Name = new NameField("Name");
    public static ApplyByDefaultField ApplyByDefault = new ApplyByDefaultField("ApplyByDefault");
    public static AddIndexesField AddIndexes = new AddIndexesField("AddIndexes");
    public static DescriptionField Description = new DescriptionField("Description");
    public static CriteriaField Criteria = new CriteriaField("Criteria");
    public static DefaultIfRolesField DefaultIfRoles = new DefaultIfRolesField("DefaultIfRoles");
    public static _PositionField _Position = new _PositionField("_Position");
    public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
    public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
    public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
    public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
    public static IDField ID = new IDField("ID");
  }
  
  /// <summary>
  /// Set to true on the instances that GetChanges returns.
  /// </summary>
  public bool ChangesOnly;
  
  private IQueryEngineHost host;
  
  /// <summary>
  /// Names of the fields found to have child data during ImportData. IsPresent answers from this
  /// table alone, so a field assigned through a setter afterwards is not reported as present.
  /// </summary>
  private Hashtable initializedFields = new Hashtable();
  
  /// <summary>
  /// Builds an empty record bound to the FieldDefinitionFilters element of the schema the host
  /// finds. Storage is created first because the Schema and SchemaElementName setters write into
  /// it.
  /// </summary>
  public FieldDefinitionFilters (IApplicationRepository app) {
    storage = new XmlInfoSet();
    this.host = app.Host;
    this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
    SchemaElementName = "FieldDefinitionFilters";
    App = app;
  }
  
  /// <summary>
  /// Binds to a given schema and takes the element name from the complex type's Name.
  /// </summary>
  public FieldDefinitionFilters (ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
    storage = new XmlInfoSet();
    this.Schema = schema;
    SchemaElementName = ctype.Name;
  }
  
  /// <summary>
  /// Creates no storage of its own; ImportData assigns one.
  /// </summary>
  public FieldDefinitionFilters () {
  }
  
  public FieldDefinitionFilters (IDataSource source) : this(source, true) {
  }
  
  /// <summary>
  /// ImportData replaces the storage created just before it. The schema and element name are then
  /// read back from the source, which must implement IProvidesSchema or the cast throws
  /// InvalidCastException. When copy is false, storage is the source object itself, so these writes
  /// and any later setter calls land on the source.
  /// </summary>
  public FieldDefinitionFilters (IDataSource source, bool copy) {
    storage = new XmlInfoSet();
    ImportData(source, copy);
    this.Schema = ((IProvidesSchema)source).Schema;
    SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
  }
  
  /// <summary>
  /// Returns a new instance bound to the same schema element, marked ChangesOnly, holding only the
  /// fields named in the change table. The hidden status key is not copied, so the result itself
  /// reports NoChanges. With no recorded status, or no change table, the result holds no fields.
  /// </summary>
  public FieldDefinitionFilters GetChanges () {
    FieldDefinitionFilters result = new FieldDefinitionFilters(this.Schema, this.Schema.FindElement(SchemaElementName));
    result.ChangesOnly = true;
    if (ChangeStatus == ChangeStatus.NoChanges)
      return result;
    // Contains is used because a record that was never changed has no change table in storage.
    if (storage.Contains(ChangedFieldsID)) {
      Hashtable cf = (Hashtable) storage[ChangedFieldsID];
      foreach (string fieldName in cf.Keys) {
        result.storage[fieldName] = storage[fieldName];
      }
      return result;
    }
    return result;
  }
  
  /// <summary>
  /// Kept in storage under a reserved key rather than in a field of this class, so instances
  /// sharing the same storage through copy false see one status. An absent key reads as NoChanges.
  /// </summary>
  public ChangeStatus ChangeStatus {
    get {
      if (!storage.Contains("___ChangeStatus"))
        return ChangeStatus.NoChanges;
      return (ChangeStatus) storage["___ChangeStatus"]; }
    set {  storage["___ChangeStatus"] = value; }
  }
  
  IDataSource ISupportsSaxda.ExportData () {
    return base.ExportData();
  }
  
  public bool IsPresent (FieldDefinitionFilters.BaseField field) {
    return IsPresent((string) field);
  }
  
  /// <summary>
  /// Only the ImportData loop fills initializedFields, so an instance built without an import
  /// reports every field as absent.
  /// </summary>
  public bool IsPresent (string fieldName) {
    return initializedFields.Contains(fieldName);
  }
  
  /// <summary>
  /// Resolves the schema and element through the host on every call; nothing is cached.
  /// </summary>
  public static ZenriNex.Schema.ComplexType GetCType (AppObjects app) {
    return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFilters");
  }

  public static ZenriNex.Schema.ElementField GetFieldDef (AppObjects app, string fieldName) {
    return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFilters").FindField(fieldName);
  }

  /// <summary>
  /// Anything that is not a node is rejected with InvalidCastException. With copyData, the data
  /// goes into a fresh XmlInfoSet that takes this instance's current schema and element name.
  /// Without it, the source object becomes storage directly, so the cast throws unless the source
  /// is an XmlInfoSet, and both objects then share every change.
  /// </summary>
  public override void ImportData (IDataSource data, bool copyData) {
    if (! (data is IDataSourceNode))
      throw new InvalidCastException();
    if (copyData) {
      XmlInfoSet infoSet = new XmlInfoSet();
      infoSet.Schema = this.Schema;
      infoSet.SchemaElementName = SchemaElementName;
      infoSet.ImportData(data as IDataSourceNode, FieldDefinitionFilters.ChangedFieldsID);
      this.storage = infoSet;
    }
    else {
      this.storage = (XmlInfoSet) data;
    }
    // Marks each schema field that has non-null child data as present. The source must implement
    // IProvidesSchema for this lookup, and the table is not cleared first, so entries from earlier
    // imports stay.
    foreach (ZenriNex.Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
      if (data.GetChildData(ef.Name) != null)
        this.initializedFields[ef.Name] = true;
    }
  }
  
  /// <summary>
  /// Delegates to storage, so this accessor needs storage to have been assigned.
  /// </summary>
  public override ZenriNex.Schema Schema {
    get {
      return storage.Schema;
    }
    set {
      storage.Schema = value;
    }
  }
  
  public override String SchemaElementName {
    get {
      return storage.SchemaElementName;
    }
    set {
      storage.SchemaElementName = value;
    }
  }
  
  /// <summary>
  /// Marks the record ModifiedFields, overwriting any earlier status such as Added. The change
  /// table is created lazily when its slot holds null or DBNull. A field changed repeatedly keeps a
  /// single entry, because its key is simply set to true again.
  /// </summary>
  public override void ChangedField (String fieldName) {
    ChangeStatus = ChangeStatus.ModifiedFields;
    if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
      storage[ChangedFieldsID] = new System.Collections.Hashtable();
    }
    Hashtable cf = (Hashtable) storage[FieldDefinitionFilters.ChangedFieldsID];
    cf[fieldName] = true;
  }
  
  public FieldDefinitionFiltersTypeServices Services (IApplicationRepository app) {
    return new FieldDefinitionFiltersTypeServices(app.Host);
  }
  
  /// <summary>
  /// A missing or DBNull value reads as an empty string, so this getter cannot tell an unset name
  /// from an empty one.
  /// </summary>
  public string Name {
    get {
      object storedValue = storage["Name"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? "" : (string)storedValue;
    }
    set {
      storage["Name"] = value;
      ChangedField("Name");
    }
  }

  /// <summary>
  /// A missing or DBNull value reads as false, which is the same as a stored false.
  /// </summary>
  public bool ApplyByDefault {
    get {
      object storedValue = storage["ApplyByDefault"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? false : (bool)storedValue;
    }
    set {
      storage["ApplyByDefault"] = value;
      ChangedField("ApplyByDefault");
    }
  }

  public bool AddIndexes {
    get {
      object storedValue = storage["AddIndexes"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? false : (bool)storedValue;
    }
    set {
      storage["AddIndexes"] = value;
      ChangedField("AddIndexes");
    }
  }

  public string Description {
    get {
      object storedValue = storage["Description"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? "" : (string)storedValue;
    }
    set {
      storage["Description"] = value;
      ChangedField("Description");
    }
  }

  /// <summary>
  /// The getter returns null when nothing is stored; otherwise it wraps the stored data in a new
  /// sequence object on every call, passing copy false. The setter stores the sequence's exported
  /// data, or null, and marks the field changed.
  /// </summary>
  public FieldDefinitionFiltersCriteriaSequence Criteria {
    get {
      object storedValue = storage["Criteria"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? null : new FieldDefinitionFiltersCriteriaSequence(storedValue as IDataSource, false);
    }
    set {
      storage["Criteria"] = (value == null) ? (object)null : ((ISupportsSaxda)value).ExportData();
      ChangedField("Criteria");
    }
  }

  public FieldDefinitionFiltersDefaultIfRolesSequence DefaultIfRoles {
    get {
      object storedValue = storage["DefaultIfRoles"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? null : new FieldDefinitionFiltersDefaultIfRolesSequence(storedValue as IDataSource, false);
    }
    set {
      storage["DefaultIfRoles"] = (value == null) ? (object)null : ((ISupportsSaxda)value).ExportData();
      ChangedField("DefaultIfRoles");
    }
  }

  /// <summary>
  /// A missing value reads as 0.0.
  /// </summary>
  public double _Position {
    get {
      object storedValue = storage["_Position"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? 0.0 : (double)storedValue;
    }
    set {
      storage["_Position"] = value;
      ChangedField("_Position");
    }
  }

  public string _CreatedBy {
    get {
      object storedValue = storage["_CreatedBy"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? "" : (string)storedValue;
    }
    set {
      storage["_CreatedBy"] = value;
      ChangedField("_CreatedBy");
    }
  }

  /// <summary>
  /// A missing or DBNull value reads as Utility.NullDate instead of throwing.
  /// </summary>
  public System.DateTime _CreatedDate {
    get {
      object storedValue = storage["_CreatedDate"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? Utility.NullDate : (System.DateTime)storedValue;
    }
    set {
      storage["_CreatedDate"] = value;
      ChangedField("_CreatedDate");
    }
  }

  public string _ModifiedBy {
    get {
      object storedValue = storage["_ModifiedBy"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? "" : (string)storedValue;
    }
    set {
      storage["_ModifiedBy"] = value;
      ChangedField("_ModifiedBy");
    }
  }

  public System.DateTime _ModifiedDate {
    get {
      object storedValue = storage["_ModifiedDate"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? Utility.NullDate : (System.DateTime)storedValue;
    }
    set {
      storage["_ModifiedDate"] = value;
      ChangedField("_ModifiedDate");
    }
  }

  public string ID {
    get {
      object storedValue = storage["ID"];
      return (storedValue == null || storedValue == System.DBNull.Value) ? "" : (string)storedValue;
    }
    set {
      storage["ID"] = value;
      ChangedField("ID");
    }
  }
  
  void ISupportsSaxda.ImportData (IDataSource data) {
    base.ImportData(data);
  }
}

/// <summary>
/// Holds only a host reference; Instance builds a new object on each call, bound to app.Host.
/// </summary>
[CeliumGenerated] public class FieldDefinitionAdvancedExternalDataTypeServices {
  private IQueryEngineHost host;
  
  public static FieldDefinitionAdvancedExternalDataTypeServices Instance (AppObjects app) {
    return new FieldDefinitionAdvancedExternalDataTypeServices(app.Host);
  }
  
  public FieldDefinitionAdvancedExternalDataTypeServices (IQueryEngineHost host) {
    this.host = host;
  }
}

[CeliumGenerated] [System.Xml.Serialization.XmlType (Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionAdvancedExternalData")]
public class FieldDefinitionAdvancedExternalDataSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
  /// <summary>
  /// A null or empty array converts to null rather than to an empty sequence. The resulting
  /// sequence has no schema or element name set.
  /// </summary>
  public static implicit operator FieldDefinitionAdvancedExternalDataSequence (Array arr) {
    if (arr == null || arr.Length == 0)
      return null;
    FieldDefinitionAdvancedExternalDataSequence s = new FieldDefinitionAdvancedExternalDataSequence();
    s.AddArray(arr);
    return s;
  }
  private XmlSequence sequence;
  
  public bool ChangesOnly;
  
  public override ZenriNex.XmlSequence GetSequence () {
    return this.sequence;
  }
  
  public override Type GetNodeType () {
    return typeof(FieldDefinitionAdvancedExternalData);
  }
  
  public FieldDefinitionAdvancedExternalDataSequence (IApplicationRepository app) {
    sequence = new XmlSequence();
    IQueryEngineHost host = app.Host;
    this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
    SchemaElementName = "FieldDefinitionAdvancedExternalData";
  }
  
  public FieldDefinitionAdvancedExternalDataSequence () {
    sequence = new XmlSequence();
  }
  
  /// <summary>
  /// Wraps the given source sequence in a new XmlSequence rather than calling ImportData.
  /// </summary>
  public FieldDefinitionAdvancedExternalDataSequence (IDataSourceSequence seq) {
      sequence = new XmlSequence(seq);
  }
  
  public FieldDefinitionAdvancedExternalDataSequence (IDataSource source) : this(source, true) {
  }
  
  /// <summary>
  /// No XmlSequence is created here beforehand: ImportData assigns one on every path that does not
  /// throw.
  /// </summary>
  public FieldDefinitionAdvancedExternalDataSequence (IDataSource source, bool copy) {
    ImportData(source, copy);
  }
  
  /// <summary>
  /// Passes the direction and the field name to the base Sort as a two-element object array; what
  /// ascDesc means is decided there.
  /// </summary>
  public void Sort (bool ascDesc, FieldDefinitionAdvancedExternalData.BaseField field) {
    base.Sort(new object[] {ascDesc, (String)field});
  }
  
  public int Count {
    get {
      return this.sequence.Count;
    }
  }
  
  IDataSource ISupportsSaxda.ExportData () {
    return this.sequence;
  }
  
  public override IDataSourceSequence ExportData ()  {
    return this.sequence;
  }
  
  public void ImportData (IDataSource data) {
    ImportData(data, true);
  }
  
  /// <summary>
  /// A single node is first wrapped in a one-element sequence. With copy, the contents go into a
  /// new XmlSequence; without it, the input itself becomes the backing sequence, and the cast
  /// throws InvalidCastException unless it is an XmlSequence. A wrapped node always is.
  /// </summary>
  public void ImportData (IDataSource data, bool copy) {
    if (data is IDataSourceNode)
      data = new XmlSequence(false, new Object[] {data});
    if (copy) {
      if (! (data is IDataSourceSequence))
        throw new InvalidCastException();
      XmlSequence newSequence = new XmlSequence(false);
      newSequence.ImportData(data as IDataSourceSequence);
      this.sequence = newSequence;
    }
    else {
      this.sequence = (XmlSequence) data;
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
  
  public override String SchemaElementName {
    get {
      return sequence.SchemaElementName;
    }
    set {
      sequence.SchemaElementName = value;
    }
  }
  
  /// <summary>
  /// The index is 1-based, so index 1 maps to sequence[0] and 0 falls outside it. The getter wraps
  /// the stored node with copy false. The setter sets the value's status to ModifiedFields before
  /// exporting and storing it.
  /// </summary>
  public FieldDefinitionAdvancedExternalData this [int index] {
    get {
      FieldDefinitionAdvancedExternalData r = new FieldDefinitionAdvancedExternalData(this.sequence[index-1] as IDataSource,false);
      return r;
    }
    set {
      value.ChangeStatus = ChangeStatus.ModifiedFields;
      this.sequence[index-1] = value.ExportData();
    }
  }
  
  /// <summary>
  /// Stamps the item Added before its exported data is appended.
  /// </summary>
  public void Add (FieldDefinitionAdvancedExternalData item) {
    item.ChangeStatus = ChangeStatus.Added;
    this.sequence.Add(item.ExportData());
  }
  
  /// <summary>
  /// Returns null when XmlSequence.Find yields nothing or a non-node; otherwise it wraps the found
  /// node with copy false.
  /// </summary>
  public FieldDefinitionAdvancedExternalData Find (FieldDefinitionAdvancedExternalData.BaseField field, object val) {
    IDataSourceNode n = this.sequence.Find(field, val) as IDataSourceNode;
    if (n == null)
      return null;
    return new FieldDefinitionAdvancedExternalData(n,false);
  }
  
  /// <summary>
  /// The position goes to XmlSequence unchanged, without the 1-based shift the indexer applies.
  /// </summary>
  public void Insert (int position, FieldDefinitionAdvancedExternalData item) {
    item.ChangeStatus = ChangeStatus.Added;
    this.sequence.Insert(position, item.ExportData());
  }
  
  /// <summary>
  /// Sets the status to Removed, then removes by the item's exported data, so matching depends on
  /// how XmlSequence compares entries.
  /// </summary>
  public void Remove (FieldDefinitionAdvancedExternalData item) {
    item.ChangeStatus = ChangeStatus.Removed;
    this.sequence.Remove(item.ExportData());
  }
  
  /// <summary>
  /// Returns the XmlSequence index directly, without the +1 that would match the indexer's 1-based
  /// numbering.
  /// </summary>
  public int IndexOf (FieldDefinitionAdvancedExternalData item) {
    return this.sequence.IndexOf(item.ExportData());
  }
  
  /// <summary>
  /// Walks every entry and keeps the changed fields of each one whose status is not NoChanges.
  /// Because result.Add stamps each copy Added, an original status such as ModifiedFields is not
  /// carried into the result. The foreach casts every entry to IDataSourceNode and throws
  /// InvalidCastException on anything else.
  /// </summary>
  public FieldDefinitionAdvancedExternalDataSequence GetChanges () {
    FieldDefinitionAdvancedExternalDataSequence result = new FieldDefinitionAdvancedExternalDataSequence();
    result.ChangesOnly = true;
    foreach (IDataSourceNode entry in sequence) {
      FieldDefinitionAdvancedExternalData item = new FieldDefinitionAdvancedExternalData(entry);
      if (item.ChangeStatus != ChangeStatus.NoChanges)
        result.Add(item.GetChanges());
    }
    return result;
  }
}
}
