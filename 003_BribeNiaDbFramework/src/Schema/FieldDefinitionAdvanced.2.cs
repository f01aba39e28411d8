/*
 * Holds one record whose values all live in an XmlInfoSet kept in storage, keyed by field name.
 * Typed properties read and write those keys, turning null or DBNull into a default, and every
 * setter marks the record Modified and adds the key to a hashtable stored under a reserved key in
 * the same storage. GetChanges uses that hashtable to build a new instance holding only the
 * modified values. ImportData either copies or adopts a data source and notes which schema fields
 * carried data, which IsPresent reports. Nested types supply typed field names (Fields and the
 * BaseField subclasses), equality predicate text (Pred), and a QueryRequest that appends field
 * references with an aggregate type.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using System.Collections;
  using Radeo.Utilities;
  using Utility = Radeo.Utilities.Utility;
  using ObleRen;
  using ZenriNex;
  using AT = ZenriNex.AggregateType;
  using System.Xml.Serialization;

  /// <summary>
  /// Record bound to the element named FieldDefinitionAdvanced in the schema identified by the
  /// fixed id string. The XmlType attribute uses that same id as its namespace, so serialized
  /// output and schema lookup share one identifier.
  /// </summary>
  [CeliumGenerated]
  [XmlType(TypeName="FieldDefinitionAdvanced", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
  public class FieldDefinitionAdvanced : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionAdvanced {
    
    /// <summary>
    /// Set only by the constructor that takes an IApplicationRepository; every other constructor
    /// leaves it unassigned.
    /// </summary>
    private IQueryEngineHost host;
    
    #region Constructors
    
    /// <summary>
    /// Storage must be created first, because Schema and SchemaElementName are written straight
    /// into storage. The schema comes from the host by the fixed id, and the element name is fixed.
    /// </summary>
    public FieldDefinitionAdvanced(IApplicationRepository app) {
      storage = new XmlInfoSet();
      host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "FieldDefinitionAdvanced";
      App = app;
    }
    
    /// <summary>
    /// Binds to a schema and element supplied by the caller; host and App stay unassigned here.
    /// </summary>
    public FieldDefinitionAdvanced(Schema schema, Schema.ComplexType ctype) {
      storage = new XmlInfoSet();
      this.Schema = schema;
      SchemaElementName = ctype.Name;
    }
    
    /// <summary>
    /// Assigns nothing, so storage, Schema and the field values depend on later calls such as
    /// ImportData.
    /// </summary>
    public FieldDefinitionAdvanced() {
    }

    /// <summary>
    /// Same as passing copy = true, so the source's values are copied into a new XmlInfoSet.
    /// </summary>
    public FieldDefinitionAdvanced(ZenriNex.IDataSource source) : this(source, true) {
    }
    
    /// <summary>
    /// ImportData runs while storage is still the fresh empty set, and it may replace storage.
    /// Schema and SchemaElementName are therefore assigned afterwards, so the final storage carries
    /// the source's schema and element name. Both casts throw InvalidCastException if source does
    /// not implement IProvidesSchema.
    /// </summary>
    public FieldDefinitionAdvanced(ZenriNex.IDataSource source, bool copy) {
      storage = new XmlInfoSet();
      this.ImportData(source, copy);
      this.Schema= ((IProvidesSchema)source).Schema;
      this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
    }
    #endregion
    
    #region Changed Field tracking
    /// <summary>
    /// Reserved storage key that holds the hashtable of modified field names. ChangedField fills
    /// it, GetChanges reads it, and the copy branch of ImportData passes it to
    /// XmlInfoSet.ImportData.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    // Return a new object for just the modified fields in this object
    // Used when we only want to submit changed rows back to DBF instead
    // of updating the entire document
    public FieldDefinitionAdvanced GetChanges() {
      // The new instance is built from the same schema and element, so only values are carried
      // over, not change state.
      FieldDefinitionAdvanced nbno = new FieldDefinitionAdvanced(this.Schema, this.Schema.FindElement(this.SchemaElementName));
      nbno.ChangesOnly = true;  // Always set this flag to let us know we don't have everything inside
      // An unchanged record yields an empty instance that still has ChangesOnly set.
      if (this.ChangeStatus == ChangeStatus.Unchanged) {
        return nbno;
      } else {
        // Only the keys recorded by ChangedField are copied. For example, after ShortTitle =
        // "Main", the hashtable holds just ShortTitle, so the result stores only ShortTitle. The
        // status key and the hashtable itself are not copied, so the result reports ChangeStatus
        // Unchanged.
        if (this.storage.Contains(ChangedFieldsID)) {
          Hashtable ht = (Hashtable)this.storage[ChangedFieldsID];
          foreach(string field in ht.Keys) {
            nbno.storage[field] = this.storage[field];
          }
          return nbno;
        } else {
          return nbno;
        }
      }
    }

    /// <summary>
    /// Set to true only by GetChanges. A true value means missing values in this instance were not
    /// modified, not that they are empty.
    /// </summary>
    public bool ChangesOnly;
    /// <summary>
    /// Kept inside storage under its own key, so it travels with the data. An absent key reads as
    /// Unchanged. Setting it directly records no field names.
    /// </summary>
    public ChangeStatus ChangeStatus {
      get {
        if (!this.storage.Contains("___ChangeStatus")) return ChangeStatus.Unchanged;
        return (ChangeStatus)this.storage["___ChangeStatus"];
      }
      set {
        this.storage["___ChangeStatus"] = value;
      }
    }
    
    /// <summary>
    /// Explicit interface form that forwards to the base export.
    /// </summary>
    IDataSource ISupportsSaxda.ExportData() {
      return base.ExportData();
    }
    #endregion
    
    #region Initialized field tracking
    /// <summary>
    /// Filled only by ImportData and never cleared, so repeated imports accumulate names. Values
    /// assigned later through property setters are not added here.
    /// </summary>
    private Hashtable initializedFields = new Hashtable();
    /// <summary>
    /// The implicit string operator on BaseField turns the field object into its name for the
    /// lookup.
    /// </summary>
    public bool IsPresent(BaseField field) {
      return IsPresent((string)field);
    }
    /// <summary>
    /// True only if the last imports found non-null data for this name. A name that was never
    /// imported returns false.
    /// </summary>
    public bool IsPresent(string fieldName) {
      return this.initializedFields.Contains(fieldName);
    }
    #endregion
    
    
    #region Schema/Field definition information
    /// <summary>
    /// Static lookup of this record's complex type through the host, using the same fixed schema id
    /// as the first constructor.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) { 
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionAdvanced");
    }
    /// <summary>
    /// Looks up one field definition on the same element. What an unknown name returns is left to
    /// FindField.
    /// </summary>
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionAdvanced").FindField(fieldName);
    }
    #endregion
    
    /// <summary>
    /// Accepts only IDataSourceNode input and throws InvalidCastException for anything else.
    /// </summary>
    public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
      if (!(data is ZenriNex.IDataSourceNode)) throw new InvalidCastException();
      
      // The copy path builds a separate XmlInfoSet that takes this object's current schema and
      // element name. Later writes then do not touch the source.
      if (copyData) {
        ZenriNex.XmlInfoSet xis = new ZenriNex.XmlInfoSet();
        xis.Schema = this.Schema;
        xis.SchemaElementName = this.SchemaElementName;
        xis.ImportData((ZenriNex.IDataSourceNode)data, ChangedFieldsID);
        storage = xis;
      } else {
        // The no-copy path adopts the source object itself as storage, so later setters write into
        // the caller's data. This cast throws if data is not an XmlInfoSet.
        storage = (ZenriNex.XmlInfoSet)data;
      }
      // Insert some initialization code to populate the
      // initializedFields hashtable
      foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
        // Yank out the data associated with the containing class and
        // verify it's not null.
        if (data.GetChildData(field.Name) != null) {
          initializedFields[field.Name] = true;
        }
      }
    }
    #region ISupportsSaxda Implementation
    /// <summary>
    /// Schema and SchemaElementName have no backing field of their own. They read and write
    /// storage, so storage must exist before either is used.
    /// </summary>
    public override Schema Schema {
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
    #endregion
    
    #region Maintaining Changed Field State
    /// <summary>
    /// Every setter ends here. The status becomes Modified and the field name goes into the
    /// hashtable, which is created on first use when the key holds null or DBNull. Marking the same
    /// field again just overwrites true, so each name appears at most once.
    /// </summary>
    public override void ChangedField(string fieldName) {
      this.ChangeStatus = ChangeStatus.Modified;
      if ((this.storage[ChangedFieldsID] == DBNull.Value) || (this.storage[ChangedFieldsID] == null)) {
        this.storage[ChangedFieldsID] = new Hashtable();
      }
      Hashtable changedFields = (Hashtable) this.storage[ChangedFieldsID];
      changedFields[fieldName] = true;
    }
    #endregion
    

    
    // Return type services wrapper
    public FieldDefinitionAdvancedTypeServices Services(IApplicationRepository app) {
      // Builds a new wrapper on each call from the host of the repository passed in, not from the
      // host field.
      return new FieldDefinitionAdvancedTypeServices(app.Host);
    }
    
    
    /// <remarks/>
    public string OverrideTypeName {
      // String getters map a null or DBNull value to "". A stored value that is not a string makes
      // the cast throw InvalidCastException.
      get {
        object tmp = storage["OverrideTypeName"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      // The setter stores and then marks the field changed, even when the new value equals the old
      // one.
      set { storage["OverrideTypeName"] = value; ChangedField("OverrideTypeName"); }
    }
    
    /// <remarks/>
    public string AdvancedLink {
      get {
        object tmp = storage["AdvancedLink"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      set { storage["AdvancedLink"] = value; ChangedField("AdvancedLink"); }
    }
    
    /// <remarks/>
    public string NewTabTitle {
      get {
        object tmp = storage["NewTabTitle"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      set { storage["NewTabTitle"] = value; ChangedField("NewTabTitle"); }
    }
    
    /// <remarks/>
    public string ShortTitle {
      get {
        object tmp = storage["ShortTitle"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      set { storage["ShortTitle"] = value; ChangedField("ShortTitle"); }
    }
    
    /// <remarks/>
    public int OverrideMaxColumns {
      // Integer getters map a missing value to 0. The unboxing cast needs a boxed int exactly, so
      // a stored long or string would throw.
      get {
        object tmp = storage["OverrideMaxColumns"];
        if (tmp == null || tmp == DBNull.Value) return 0;
        return (int) tmp;
      }
      set { storage["OverrideMaxColumns"] = value; ChangedField("OverrideMaxColumns"); }
    }
    
    /// <remarks/>
    public int FormHorizFields {
      get {
        object tmp = storage["FormHorizFields"];
        if (tmp == null || tmp == DBNull.Value) return 0;
        return (int) tmp;
      }
      set { storage["FormHorizFields"] = value; ChangedField("FormHorizFields"); }
    }
    
    /// <remarks/>
    public double ListFontSize {
      // Unboxing needs a boxed double, so a stored int here throws rather than converting.
      get {
        object tmp = storage["ListFontSize"];
        if (tmp == null || tmp == DBNull.Value) return 0;
        return (double) tmp;
      }
      set { storage["ListFontSize"] = value; ChangedField("ListFontSize"); }
    }
    
    /// <remarks/>
    public int OverridePageSize {
      get {
        object tmp = storage["OverridePageSize"];
        if (tmp == null || tmp == DBNull.Value) return 0;
        return (int) tmp;
      }
      set { storage["OverridePageSize"] = value; ChangedField("OverridePageSize"); }
    }
    
    /// <remarks/>
    public FieldDefinitionAdvancedFormLayoutStyle_DD FormLayoutStyle {
      // Enum values are stored as their name text. The getter parses ToString of whatever is
      // stored, so either an enum value or its name works. An unknown name makes Enum.Parse throw
      // ArgumentException. A missing value reads as Default.
      get {
        object tmp = storage["FormLayoutStyle"];
        if (tmp == null || tmp == DBNull.Value) return FieldDefinitionAdvancedFormLayoutStyle_DD.Default;
        return (FieldDefinitionAdvancedFormLayoutStyle_DD) Enum.Parse(typeof(FieldDefinitionAdvancedFormLayoutStyle_DD), tmp.ToString());
      }
      // Storing value.ToString() keeps the stored form as the name, for example "Default", which
      // matches what the getter parses.
      set { storage["FormLayoutStyle"] = value.ToString(); ChangedField("FormLayoutStyle"); }
    }
    
    /// <remarks/>
    public string LinkDbfScript {
      get {
        object tmp = storage["LinkDbfScript"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      set { storage["LinkDbfScript"] = value; ChangedField("LinkDbfScript"); }
    }
    
    /// <remarks/>
    public bool SuppressLinkDrilldown {
      get {
        object tmp = storage["SuppressLinkDrilldown"];
        // Boolean getters map a missing value to false. Only a boxed bool unboxes here.
        if (tmp == null || tmp == DBNull.Value) return false;
        return (bool) tmp;
      }
      set { storage["SuppressLinkDrilldown"] = value; ChangedField("SuppressLinkDrilldown"); }
    }
    
    /// <remarks/>
    public bool SuppressLinkHyperlinks {
      get {
        object tmp = storage["SuppressLinkHyperlinks"];
        if (tmp == null || tmp == DBNull.Value) return false;
        return (bool) tmp;
      }
      set { storage["SuppressLinkHyperlinks"] = value; ChangedField("SuppressLinkHyperlinks"); }
    }
    
    /// <remarks/>
    public bool SuppressLinkSecurity {
      get {
        object tmp = storage["SuppressLinkSecurity"];
        if (tmp == null || tmp == DBNull.Value) return false;
        return (bool) tmp;
      }
      set { storage["SuppressLinkSecurity"] = value; ChangedField("SuppressLinkSecurity"); }
    }
    
    /// <remarks/>
    public bool LinkSelectLeafOnly {
      get {
        object tmp = storage["LinkSelectLeafOnly"];
        if (tmp == null || tmp == DBNull.Value) return false;
        return (bool) tmp;
      }
      set { storage["LinkSelectLeafOnly"] = value; ChangedField("LinkSelectLeafOnly"); }
    }
    
    /// <remarks/>
    public string LinkTitleFieldOverride {
      get {
        object tmp = storage["LinkTitleFieldOverride"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      set { storage["LinkTitleFieldOverride"] = value; ChangedField("LinkTitleFieldOverride"); }
    }
    
    /// <remarks/>
    public int MaximumCharacters {
      get {
        object tmp = storage["MaximumCharacters"];
        if (tmp == null || tmp == DBNull.Value) return 0;
        return (int) tmp;
      }
      set { storage["MaximumCharacters"] = value; ChangedField("MaximumCharacters"); }
    }
    
    /// <remarks/>
    public string InputMask {
      get {
        object tmp = storage["InputMask"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      set { storage["InputMask"] = value; ChangedField("InputMask"); }
    }
    
    /// <remarks/>
    public FieldDefinitionAdvancedDisplayVariation_DD DisplayVariation {
      get {
        object tmp = storage["DisplayVariation"];
        if (tmp == null || tmp == DBNull.Value) return FieldDefinitionAdvancedDisplayVariation_DD.Default;
        // Same name-text storage as FormLayoutStyle, with Default as the missing-value result.
        return (FieldDefinitionAdvancedDisplayVariation_DD) Enum.Parse(typeof(FieldDefinitionAdvancedDisplayVariation_DD), tmp.ToString());
      }
      set { storage["DisplayVariation"] = value.ToString(); ChangedField("DisplayVariation"); }
    }
    
    /// <remarks/>
    public CacheControl WebModeCache {
      get {
        object tmp = storage["WebModeCache"];
        if (tmp == null || tmp == DBNull.Value) return CacheControl.None;
        // A missing value reads as CacheControl.None.
        return (CacheControl) Enum.Parse(typeof(CacheControl), tmp.ToString());
      }
      set { storage["WebModeCache"] = value.ToString(); ChangedField("WebModeCache"); }
    }
    
    /// <remarks/>
    public FieldDefinitionAdvancedExternalDataSequence ExternalData {
      get {
        object tmp = storage["ExternalData"];
        // A missing value gives null, not an empty sequence.
        if (tmp == null || tmp == DBNull.Value) return null;
        // Each read builds a new sequence object around the stored data, passing copy = false.
        return new FieldDefinitionAdvancedExternalDataSequence((IDataSource)(tmp as IDataSource), false);
      }
      // The sequence is stored as its exported data source rather than as the wrapper, and null is
      // stored as null. The field is marked changed in both cases.
      set { storage["ExternalData"] = (value==null)?null:((ISupportsSaxda)value).ExportData(); ChangedField("ExternalData"); }
    }
    
    /// <remarks/>
    public FieldDefinitionAdvancedSpecialView_DD SpecialView {
      get {
        object tmp = storage["SpecialView"];
        // A missing value reads as None.
        if (tmp == null || tmp == DBNull.Value) return FieldDefinitionAdvancedSpecialView_DD.None;
        return (FieldDefinitionAdvancedSpecialView_DD) Enum.Parse(typeof(FieldDefinitionAdvancedSpecialView_DD), tmp.ToString());
      }
      set { storage["SpecialView"] = value.ToString(); ChangedField("SpecialView"); }
    }
    
    /// <remarks/>
    public string SpecialViewFieldName {
      get {
        object tmp = storage["SpecialViewFieldName"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      set { storage["SpecialViewFieldName"] = value; ChangedField("SpecialViewFieldName"); }
    }
    
    /// <remarks/>
    public bool ExcludeFromSearchIndex {
      get {
        object tmp = storage["ExcludeFromSearchIndex"];
        if (tmp == null || tmp == DBNull.Value) return false;
        return (bool) tmp;
      }
      set { storage["ExcludeFromSearchIndex"] = value; ChangedField("ExcludeFromSearchIndex"); }
    }
    
    /// <remarks/>
    public bool PublicFileAccess {
      get {
        object tmp = storage["PublicFileAccess"];
        if (tmp == null || tmp == DBNull.Value) return false;
        return (bool) tmp;
      }
      set { storage["PublicFileAccess"] = value; ChangedField("PublicFileAccess"); }
    }
    
    /// <remarks/>
    public bool AutoSubmit {
      get {
        object tmp = storage["AutoSubmit"];
        if (tmp == null || tmp == DBNull.Value) return false;
        return (bool) tmp;
      }
      set { storage["AutoSubmit"] = value; ChangedField("AutoSubmit"); }
    }
    
    /// <remarks/>
    public bool DisablePopUps {
      get {
        object tmp = storage["DisablePopUps"];
        if (tmp == null || tmp == DBNull.Value) return false;
        return (bool) tmp;
      }
      set { storage["DisablePopUps"] = value; ChangedField("DisablePopUps"); }
    }
    
    /// <remarks/>
    public string _CreatedBy {
      get {
        object tmp = storage["_CreatedBy"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); }
    }
    
    /// <remarks/>
    public System.DateTime _CreatedDate {
      get {
        object tmp = storage["_CreatedDate"];
        // Date getters map a missing value to Utility.NullDate, not DateTime.MinValue, so callers
        // should compare against that constant.
        if (tmp == null || tmp == DBNull.Value) return Utility.NullDate;
        return (System.DateTime) tmp;
      }
      set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); }
    }
    
    /// <remarks/>
    public string _ModifiedBy {
      get {
        object tmp = storage["_ModifiedBy"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); }
    }
    
    /// <remarks/>
    public System.DateTime _ModifiedDate {
      get {
        object tmp = storage["_ModifiedDate"];
        if (tmp == null || tmp == DBNull.Value) return Utility.NullDate;
        return (System.DateTime) tmp;
      }
      set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); }
    }
    
    /// <remarks/>
    public string ID {
      get {
        object tmp = storage["ID"];
        if (tmp == null || tmp == DBNull.Value) return "";
        return (string) tmp;
      }
      set { storage["ID"] = value; ChangedField("ID"); }
    }
    /// <summary>
    /// Explicit interface form that forwards to the base single-argument import. It does not go
    /// through the override above, so initializedFields is not updated on this path.
    /// </summary>
    void ISupportsSaxda.ImportData(ZenriNex.IDataSource data) { 
      base.ImportData(data);
    }
    #region QueryRequest types
    [CeliumGenerated]
    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
      /// <summary>
      /// Copies the current Fields array into a list, appends one reference, and writes back a new
      /// array. A null Fields starts from empty. For example, two existing references become an
      /// array of three. The same field can be added more than once.
      /// </summary>
      public void AddField(BaseField field, AT aggType) {
        System.Collections.Generic.List<FieldReference> list = (this.Fields==null)?new System.Collections.Generic.List<FieldReference>():new System.Collections.Generic.List<FieldReference>(this.Fields);
        // The field object is converted to its name through the implicit string operator on
        // BaseField.
        FieldReference fr = new FieldReference((string)(field));
        fr.AggregateType = aggType;
        list.Add(fr);
        this.Fields = list.ToArray();
      }
    }
    // Base Fields
    [CeliumGenerated]
    public class BaseField {
      /// <summary>
      /// Holds the field name that the implicit operator hands out wherever a string is expected.
      /// </summary>
      private string field;
      public BaseField(string field) {
        this.field = field;
      }
      public static implicit operator string(BaseField bf) { return bf.field; }
    }
    /// <summary>
    /// Each subclass adds only a distinct type. Its name string is the storage key used by the
    /// property of the same name.
    /// </summary>
    [CeliumGenerated]
    public class OverrideTypeNameField : BaseField {
      public OverrideTypeNameField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class AdvancedLinkField : BaseField {
      public AdvancedLinkField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class NewTabTitleField : BaseField {
      public NewTabTitleField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class ShortTitleField : BaseField {
      public ShortTitleField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class OverrideMaxColumnsField : BaseField {
      public OverrideMaxColumnsField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class FormHorizFieldsField : BaseField {
      public FormHorizFieldsField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class ListFontSizeField : BaseField {
      public ListFontSizeField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class OverridePageSizeField : BaseField {
      public OverridePageSizeField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class FormLayoutStyleField : BaseField {
      public FormLayoutStyleField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class LinkDbfScriptField : BaseField {
      public LinkDbfScriptField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class SuppressLinkDrilldownField : BaseField {
      public SuppressLinkDrilldownField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class SuppressLinkHyperlinksField : BaseField {
      public SuppressLinkHyperlinksField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class SuppressLinkSecurityField : BaseField {
      public SuppressLinkSecurityField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class LinkSelectLeafOnlyField : BaseField {
      public LinkSelectLeafOnlyField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class LinkTitleFieldOverrideField : BaseField {
      public LinkTitleFieldOverrideField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class MaximumCharactersField : BaseField {
      public MaximumCharactersField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class InputMaskField : BaseField {
      public InputMaskField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class DisplayVariationField : BaseField {
      public DisplayVariationField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class WebModeCacheField : BaseField {
      public WebModeCacheField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class ExternalDataField : BaseField {
      public ExternalDataField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class SpecialViewField : BaseField {
      public SpecialViewField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class SpecialViewFieldNameField : BaseField {
      public SpecialViewFieldNameField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class ExcludeFromSearchIndexField : BaseField {
      public ExcludeFromSearchIndexField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class PublicFileAccessField : BaseField {
      public PublicFileAccessField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class AutoSubmitField : BaseField {
      public AutoSubmitField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class DisablePopUpsField : BaseField {
      public DisablePopUpsField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class _CreatedByField : BaseField {
      public _CreatedByField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class _CreatedDateField : BaseField {
      public _CreatedDateField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class _ModifiedByField : BaseField {
      public _ModifiedByField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class _ModifiedDateField : BaseField {
      public _ModifiedDateField(string a) : base(a) { }
    }
    [CeliumGenerated]
    public class IDField : BaseField {
      public IDField(string a) : base(a) { }
    }
    // Predicates (naked)
    [CeliumGenerated]
    public class Predicate {
      /// <summary>
      /// Holds predicate text as built by Pred. Nothing here checks it.
      /// </summary>
      public string Text;
    }
    // Predicates (pass values - Allows intellisense)
    [CeliumGenerated]
    public class Pred {
      /// <summary>
      /// String predicates wrap the value in double quotes: ShortTitle("Main") yields the text
      /// ShortTitle ="Main". The value is inserted as given.
      /// </summary>
      public static Predicate OverrideTypeName(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "OverrideTypeName =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate AdvancedLink(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "AdvancedLink =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate NewTabTitle(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "NewTabTitle =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate ShortTitle(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "ShortTitle =" + q + val.ToString() + q;
        return p;
      }
      /// <summary>
      /// Numeric predicates use an empty quote string, so OverrideMaxColumns(3) yields
      /// OverrideMaxColumns =3.
      /// </summary>
      public static Predicate OverrideMaxColumns(int val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "OverrideMaxColumns =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate FormHorizFields(int val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "FormHorizFields =" + q + val.ToString() + q;
        return p;
      }
      /// <summary>
      /// The double is formatted with ToString(), which follows the current culture, so 1.5 may
      /// appear with a comma as the decimal separator.
      /// </summary>
      public static Predicate ListFontSize(double val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "ListFontSize =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate OverridePageSize(int val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "OverridePageSize =" + q + val.ToString() + q;
        return p;
      }
      /// <summary>
      /// Enum-backed fields take a string here and are quoted, matching the name text the property
      /// stores.
      /// </summary>
      public static Predicate FormLayoutStyle(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "FormLayoutStyle =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate LinkDbfScript(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "LinkDbfScript =" + q + val.ToString() + q;
        return p;
      }
      /// <summary>
      /// Boolean ToString gives True or False, so the text reads SuppressLinkDrilldown =True with
      /// no quotes.
      /// </summary>
      public static Predicate SuppressLinkDrilldown(bool val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "SuppressLinkDrilldown =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate SuppressLinkHyperlinks(bool val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "SuppressLinkHyperlinks =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate SuppressLinkSecurity(bool val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "SuppressLinkSecurity =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate LinkSelectLeafOnly(bool val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "LinkSelectLeafOnly =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate LinkTitleFieldOverride(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "LinkTitleFieldOverride =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate MaximumCharacters(int val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "MaximumCharacters =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate InputMask(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "InputMask =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate DisplayVariation(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "DisplayVariation =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate WebModeCache(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "WebModeCache =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate SpecialView(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "SpecialView =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate SpecialViewFieldName(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "SpecialViewFieldName =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate ExcludeFromSearchIndex(bool val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "ExcludeFromSearchIndex =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate PublicFileAccess(bool val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "PublicFileAccess =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate AutoSubmit(bool val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "AutoSubmit =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate DisablePopUps(bool val) { 
        string q = "";
        Predicate p = new Predicate();
        p.Text = "DisablePopUps =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate _CreatedBy(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "_CreatedBy =" + q + val.ToString() + q;
        return p;
      }
      /// <summary>
      /// Dates are quoted and formatted with the culture-dependent DateTime.ToString().
      /// </summary>
      public static Predicate _CreatedDate(System.DateTime val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "_CreatedDate =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate _ModifiedBy(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "_ModifiedBy =" + q + val.ToString() + q;
        return p;
      }
      public static Predicate _ModifiedDate(System.DateTime val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "_ModifiedDate =" + q + val.ToString() + q;
        return p;
      }
      /// <summary>
      /// ID is quoted like the other string fields: ID("a1") yields ID ="a1".
      /// </summary>
      public static Predicate ID(string val) { 
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "ID =" + q + val.ToString() + q;
        return p;
      }
    }
    // Field accessor object
    [CeliumGenerated]
    public class Fields {
      /// <summary>
      /// Shared instances whose names match the storage keys used by the properties. They can be
      /// passed to IsPresent or QueryRequest.AddField.
      /// </summary>
      public static OverrideTypeNameField OverrideTypeName = new OverrideTypeNameField("OverrideTypeName");
      public static AdvancedLinkField AdvancedLink = new AdvancedLinkField("AdvancedLink");
      public static NewTabTitleField NewTabTitle = new NewTabTitleField("NewTabTitle");
      public static ShortTitleField ShortTitle = new ShortTitleField("ShortTitle");
      public static OverrideMaxColumnsField OverrideMaxColumns = new OverrideMaxColumnsField("OverrideMaxColumns");
      public static FormHorizFieldsField FormHorizFields = new FormHorizFieldsField("FormHorizFields");
      public static ListFontSizeField ListFontSize = new ListFontSizeField("ListFontSize");
      public static OverridePageSizeField OverridePageSize = new OverridePageSizeField("OverridePageSize");
      public static FormLayoutStyleField FormLayoutStyle = new FormLayoutStyleField("FormLayoutStyle");
      public static LinkDbfScriptField LinkDbfScript = new LinkDbfScriptField("LinkDbfScript");
      public static SuppressLinkDrilldownField SuppressLinkDrilldown = new SuppressLinkDrilldownField("SuppressLinkDrilldown");
      public static SuppressLinkHyperlinksField SuppressLinkHyperlinks = new SuppressLinkHyperlinksField("SuppressLinkHyperlinks");
      public static SuppressLinkSecurityField SuppressLinkSecurity = new SuppressLinkSecurityField("SuppressLinkSecurity");
      public static LinkSelectLeafOnlyField LinkSelectLeafOnly = new LinkSelectLeafOnlyField("LinkSelectLeafOnly");
      public static LinkTitleFieldOverrideField LinkTitleFieldOverride = new LinkTitleFieldOverrideField("LinkTitleFieldOverride");
      public static MaximumCharactersField MaximumCharacters = new MaximumCharactersField("MaximumCharacters");
      public static InputMaskField InputMask = new InputMaskField("InputMask");
      public static DisplayVariationField DisplayVariation = new DisplayVariationField("DisplayVariation");
      public static WebModeCacheField WebModeCache = new WebModeCacheField("WebModeCache");
      public static ExternalDataField ExternalData = new ExternalDataField("ExternalData");
      public static SpecialViewField SpecialView = new SpecialViewField("SpecialView");
      public static SpecialViewFieldNameField SpecialViewFieldName = new SpecialViewFieldNameField("SpecialViewFieldName");
      public static ExcludeFromSearchIndexField ExcludeFromSearchIndex = new ExcludeFromSearchIndexField("ExcludeFromSearchIndex");
      public static PublicFileAccessField PublicFileAccess = new PublicFileAccessField("PublicFileAccess");
      public static AutoSubmitField AutoSubmit = new AutoSubmitField("AutoSubmit");
      public static DisablePopUpsField DisablePopUps = new DisablePopUpsField("DisablePopUps");
      public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
      public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
      public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
      public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
      public static IDField ID = new IDField("ID");
    }
    #endregion
  }
}
