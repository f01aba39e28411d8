/*
 * Represents one BL__WorkflowsAddAllFieldstoInitialStage record, with StageTitle and ID, as a
 * typed view over an XmlInfoSet that also carries its own change tracking. Setters write the value
 * into storage and call ChangedField, which marks the record Changed and adds the field name to a
 * hash kept in storage under a reserved key; GetChanges later copies just those fields into a new
 * record. ImportData either copies or shares a source node and records which schema fields the
 * source had, for IsPresent. Nested types provide field tokens, query field lists and simple
 * equality predicates.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using ZenriNex;
  using static BribeNia.DbFramework.Schema.Interfaces;
  using System.Xml.Serialization;
  using System.Collections;
  
  [CeliumGenerated]
  [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__WorkflowsAddAllFieldstoInitialStage")]
  public class BL__WorkflowsAddAllFieldstoInitialStage : BaseNode, IProvidesSchema, ISupportsSaxda, IBL__WorkflowsAddAllFieldstoInitialStage {
    /// <summary>
    /// Reserved storage key for the hash of changed field names; it shares storage with real field
    /// values, so a field of the same name would collide with it.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    public bool ChangesOnly;
    private IQueryEngineHost host;
    /// <summary>
    /// Names of schema fields found with data at import; only ImportData fills it and nothing
    /// clears it, so setters never make IsPresent true and repeated imports add up.
    /// </summary>
    private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
    
    public BL__WorkflowsAddAllFieldstoInitialStage(IApplicationRepository app) {
      // Storage is created before Schema and SchemaElementName are set because both setters write
      // into it.
      this.storage = new XmlInfoSet();
      host = app.Host;
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__WorkflowsAddAllFieldstoInitialStage";
      base.App = app;
    }
    public BL__WorkflowsAddAllFieldstoInitialStage(Schema schema, Schema.ComplexType ctype) {
      this.storage = new XmlInfoSet();
      Schema = schema;
      // Takes the element name from the complex type, which is how GetChanges builds a blank
      // record of the same shape.
      SchemaElementName = ctype.Name;
    }

    public BL__WorkflowsAddAllFieldstoInitialStage() {
    }
    
    public BL__WorkflowsAddAllFieldstoInitialStage(IDataSource source) : 
            this(source, true) {
    }
    
    public BL__WorkflowsAddAllFieldstoInitialStage(IDataSource source, bool copy) {
      this.storage = new XmlInfoSet();
      ImportData(source, copy);
      // Schema is taken from the source after the import, because the copying path of ImportData
      // stamps its new XmlInfoSet with this record's schema, which is still that of the fresh
      // storage; the source must implement IProvidesSchema or the cast throws.
      Schema = ((IProvidesSchema)(source)).Schema;
      SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
    }
  
    public BL__WorkflowsAddAllFieldstoInitialStage GetChanges() {
      // The blank result reuses this record's schema and element definition, and ChangesOnly marks
      // it as a partial record.
      BL__WorkflowsAddAllFieldstoInitialStage result = new BL__WorkflowsAddAllFieldstoInitialStage(this.Schema, this.Schema.FindElement(SchemaElementName));
      result.ChangesOnly = true;
      // If this node hasn't changed, return an empty node
      if (this.ChangeStatus == ChangeStatus.NoChange) {
        return result;
      }
      else {
        // Only keys listed in the changed-fields hash are copied; for example, after StageTitle is
        // set the result holds StageTitle but not ID. The status key is not copied, so the result
        // reads NoChange, and a record marked changed without a hash yields an empty result.
        if ((storage.Contains(ChangedFieldsID))) {
          System.Collections.Hashtable hash = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
          foreach (string key in hash.Keys) {
            result.storage[key] = this.storage[key];
          }
          return result;
        }
        return result;
      }
    }

    public ChangeStatus ChangeStatus {
      get {
        // Status lives in storage under its own key; a record that never had it set counts as
        // NoChange.
        if ((storage.Contains("___ChangeStatus") == false)) {
          return ChangeStatus.NoChange;
        }
        else {
          return ((ChangeStatus)(storage["___ChangeStatus"]));
        }
      }
      set {
        storage["___ChangeStatus"] = value;
      }
    }
    
    IDataSource ISupportsSaxda.ExportData() {
      return base.ExportData();
    }

    public bool IsPresent(BL__WorkflowsAddAllFieldstoInitialStage.BaseField field) {
      return this.IsPresent(((string)(field)));
    }

    public bool IsPresent(string fieldName) {
      // True only for fields that an ImportData call on this record found with data.
      return initializedFields.Contains(fieldName);
    }

    public static Schema.ComplexType GetCType(AppObjects app) {
      // Looks the schema up through the host on every call; nothing is cached.
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__WorkflowsAddAllFieldstoInitialStage");
    }

    public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__WorkflowsAddAllFieldstoInitialStage").FindField(fieldName);
    }

    public override void ImportData(IDataSource data, bool copyData) {
      if ((data is IDataSourceNode) == false) {
        // A record loads only from a single node; anything else, such as a sequence, is rejected
        // with InvalidCastException.
        throw new InvalidCastException();
      }
      if (copyData) {
        XmlInfoSet newdata = new XmlInfoSet();
        newdata.Schema = this.Schema;
        newdata.SchemaElementName = SchemaElementName;
        // The copy is stamped with this record's current schema and element name before importing,
        // and the reserved changed-fields key is handed to the import as well.
        newdata.ImportData(data as IDataSourceNode, ChangedFieldsID);
        storage = newdata;
      }
      else {
        // Without copying, the source node becomes the storage itself, so edits here show in the
        // source; it must be an XmlInfoSet or the cast throws.
        storage = (ZenriNex.XmlInfoSet)data;
      }
      // Find which fields were present in this instance
      foreach (Schema.ElementField elementField in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
        // Presence is judged against the source's own schema element, and a field counts when the
        // source returns non-null child data for it.
        if ((data.GetChildData(elementField.Name) != null)) {
          initializedFields[elementField.Name] = true;
        }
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

    public override void ChangedField(string fieldName) {
      // Any field change marks the whole record Changed, replacing a New or Deleted status.
      this.ChangeStatus = ChangeStatus.Changed;
      // Ensure the changed fields hash exists
      if ((storage[ChangedFieldsID] == System.DBNull.Value) 
                  || (storage[ChangedFieldsID] == null)) {
        storage[ChangedFieldsID] = new System.Collections.Hashtable();
      }
      // Add entry into changed fields hash
      System.Collections.Hashtable hash = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
      // Setting StageTitle and then ID leaves the hash holding both names, each mapped to true;
      // setting the same field again adds nothing new.
      hash[fieldName] = true;
    }

    public BL__WorkflowsAddAllFieldstoInitialStageTypeServices Services(IApplicationRepository app) {
      // Returns a new services object on each call, bound to the application's host.
      return new BL__WorkflowsAddAllFieldstoInitialStageTypeServices(app.Host);
    }
    
    public string StageTitle {
      get { 
        object errobj = storage["StageTitle"];
        // Null and DBNull both read as an empty string, so an unset title looks the same as an
        // empty one; any other non-string value makes the cast throw.
        if ((errobj == null) 
                    || errobj == System.DBNull.Value)
          return "";
        return ((string)(errobj)); 
      }
      set {
        // The value is stored first, then ChangedField records the name and marks the record
        // Changed.
        storage["StageTitle"] = value;
        ChangedField("StageTitle");
      }
    }
    
    public string ID {
      get { 
        // Same rule as StageTitle: an unset ID reads as an empty string.
        object errobj = storage["ID"];
        if ((errobj == null) 
                    || errobj == System.DBNull.Value)
          return "";
        return ((string)(errobj)); 
      }
      set {
        storage["ID"] = value;
        ChangedField("ID");
      }
    }
    
    void ISupportsSaxda.ImportData(IDataSource data) {
      base.ImportData(data);
    }
    
    [CeliumGenerated]
    public class QueryRequest : QuerySource.QueryRequestDetails {
      
      /// <summary>
      /// Each call copies the current Fields into a list, appends one reference with the given
      /// aggregate and stores a new array; duplicates are not checked, so two calls for ID give two
      /// entries.
      /// </summary>
      public void AddField(BL__WorkflowsAddAllFieldstoInitialStage.BaseField field, AggregateType aggType) {
        System.Collections.Generic.List<FieldReference> list;
        if ((this.Fields == null)) {
          list = new System.Collections.Generic.List<FieldReference>();
        }
        else {
          list = new System.Collections.Generic.List<FieldReference>(this.Fields);
        }
        FieldReference f = new FieldReference(((string)(field)));
        f.AggregateType = aggType;
        list.Add(f);
        this.Fields = list.ToArray();
      }
    }

    [CeliumGenerated]
    public class BaseField {
      private string field;
      
      public BaseField(string field) {
        this.field = field;
      }
      
      /// <summary>
      /// Returns the wrapped field name; converting a null BaseField throws NullReferenceException.
      /// </summary>
      public static implicit operator string(BaseField bf) {
        return bf.field;
      }
    }
    
    [CeliumGenerated]
    public class StageTitleField : BaseField {
      
      public StageTitleField(string a) : 
              base(a) {
      }
    }
    
    [CeliumGenerated]
    public class IDField : BaseField {
      
      public IDField(string a) : 
              base(a) {
      }
    }
    
    [CeliumGenerated]
    public class Predicate {
      public string Text;
    }
    
    [CeliumGenerated]
    public class Pred {
      /// <summary>
      /// Builds the text StageTitle = followed by the value in double quotes; for example, Intro
      /// gives StageTitle ="Intro".
      /// </summary>
      public static BL__WorkflowsAddAllFieldstoInitialStage.Predicate StageTitle(string val) {
        string quote = "\"";
        BL__WorkflowsAddAllFieldstoInitialStage.Predicate p = new BL__WorkflowsAddAllFieldstoInitialStage.Predicate();
        p.Text = ("StageTitle =" 
                    + (quote 
                    + (val.ToString() + quote)));
        return p;
      }
      /// <summary>
      /// Same shape for ID; for example, 7 gives ID ="7".
      /// </summary>
      public static BL__WorkflowsAddAllFieldstoInitialStage.Predicate ID(string val) {
        string quote = "\"";
        BL__WorkflowsAddAllFieldstoInitialStage.Predicate p = new BL__WorkflowsAddAllFieldstoInitialStage.Predicate();
        p.Text = ("ID =" 
                    + (quote 
                    + (val.ToString() + quote)));
        return p;
      }
    }
    
    [CeliumGenerated]
    public class Fields {
      
      /// <summary>
      /// Shared tokens to pass wherever a BaseField is expected, such as Sort, Find, IsPresent and
      /// QueryRequest.AddField.
      /// </summary>
      public static StageTitleField StageTitle = new BL__WorkflowsAddAllFieldstoInitialStage.StageTitleField("StageTitle");
      
      public static IDField ID = new BL__WorkflowsAddAllFieldstoInitialStage.IDField("ID");
    }
  }
}
