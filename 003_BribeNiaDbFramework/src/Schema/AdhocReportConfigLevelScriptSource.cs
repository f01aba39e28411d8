/*
 * Presents one XML info-set record of the script-source schema element as typed properties with
 * change tracking. Values live in the storage info set under their field names. Each property
 * setter writes there and calls ChangedField, which sets the reserved ___ChangeStatus entry to
 * MODIFIED and adds the field name to a table kept under ___ChangedFields. GetChanges reads that
 * table to copy only the changed values into a new node. ImportData records which schema fields
 * arrived with data so IsPresent can report them. Nested classes supply typed field names, query
 * field lists and equality predicate text.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using System.Xml.Serialization;
  
  
  [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelScriptSource")]
  [ZenriNex.CeliumGenerated()]
  public class AdhocReportConfigLevelScriptSource : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IAdhocReportConfigLevelScriptSource {
    
    /// <summary>
    /// Set to true on nodes that GetChanges returns; nothing in this class reads it.
    /// </summary>
    public System.Boolean ChangesOnly;
    
    /// <summary>
    /// Names of schema fields that had non-null child data during ImportData. Only ImportData adds
    /// to it, so assigning a property does not make IsPresent true. Entries are never removed here,
    /// so names from an earlier import remain.
    /// </summary>
    private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
    /// <summary>
    /// Reserved storage key under which ChangedField keeps a Hashtable of changed field names. The
    /// copying ImportData also hands this key to XmlInfoSet.ImportData.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    
    private ZenriNex.IQueryEngineHost host;
    
    /// <summary>
    /// storage is created before Schema is set, because the Schema and SchemaElementName properties
    /// read and write it.
    /// </summary>
    public AdhocReportConfigLevelScriptSource(ZenriNex.IApplicationRepository app) {
      storage = new ZenriNex.XmlInfoSet();
      host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      this.SchemaElementName = "AdhocReportConfigLevelScriptSource";
      this.App = app;
    }
    /// <summary>
    /// GetChanges uses this to make an empty node with the same schema and element name.
    /// </summary>
    public AdhocReportConfigLevelScriptSource(ZenriNex.Schema schema , ZenriNex.Schema.ComplexType ctype) {
      storage = new ZenriNex.XmlInfoSet();
      this.Schema = schema;
      this.SchemaElementName = ctype.Name;
    }
    /// <summary>
    /// Unlike the other constructors, this one does not create storage.
    /// </summary>
    public AdhocReportConfigLevelScriptSource() {
    }
    
    public AdhocReportConfigLevelScriptSource(ZenriNex.IDataSource source) :
        this(source, true) {
    }
    
    /// <summary>
    /// storage is created first because ImportData reads this.Schema and this.SchemaElementName
    /// from it. The source's schema and element name are applied afterwards. When copy is false,
    /// storage is the source itself, so these two lines write its own values back onto it. A source
    /// that is not IProvidesSchema makes the cast throw InvalidCastException.
    /// </summary>
    public AdhocReportConfigLevelScriptSource(ZenriNex.IDataSource source, bool copy) {
      storage = new ZenriNex.XmlInfoSet();
      this.ImportData(source, copy);
      this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
      this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
    }
    /// <summary>
    /// The result holds only the storage entries named in the ___ChangedFields table. An UNCHANGED
    /// node, or one without that table, gives an empty node. For example, after Script and ID are
    /// assigned, the result contains just those two values; ChangeStatus and the table itself are
    /// not copied.
    /// </summary>
    public AdhocReportConfigLevelScriptSource GetChanges() {
      AdhocReportConfigLevelScriptSource node = new AdhocReportConfigLevelScriptSource(this.Schema, this.Schema.FindElement(this.SchemaElementName));
      node.ChangesOnly = true;
      if (ChangeStatus == ZenriNex.ChangeStatus.UNCHANGED) {
        return node;
      }
      if (storage.Contains((object)ChangedFieldsID)) {
        System.Collections.Hashtable fields = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
        System.Collections.IEnumerator rtor = fields.Keys.GetEnumerator();
        while (rtor.MoveNext()) {
          string fname = ((string)(rtor.Current));
          node.storage[fname] = storage[fname];
        }
        return node;
      }
      else {
        return node;
      }
    }
    /// <summary>
    /// Kept in storage under ___ChangeStatus, so nodes that share one storage object also share the
    /// status. A missing entry reads as UNCHANGED.
    /// </summary>
    public ZenriNex.ChangeStatus ChangeStatus {
      get {
        if (!(storage.Contains((object)"___ChangeStatus"))) {
          return ZenriNex.ChangeStatus.UNCHANGED;
        }
        return ((ZenriNex.ChangeStatus)(storage["___ChangeStatus"]));
      }
      set {
        storage["___ChangeStatus"] = value;
      }
    }
    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
      return base.ExportData();
    }
    /// <summary>
    /// Turns the typed field into its name and checks it against the names recorded by ImportData.
    /// </summary>
    public bool IsPresent(AdhocReportConfigLevelScriptSource.BaseField field) {
      return IsPresent(((string)(field)));
    }
    public bool IsPresent(string fieldName) {
      return initializedFields.Contains(fieldName);
    }
    /// <summary>
    /// Walks from the host's schema to the element on every call; nothing is cached.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
      return ((ZenriNex.Schema.ComplexType)(app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigLevelScriptSource")));
    }
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app , string fieldName) {
      return ((ZenriNex.Schema.ElementField)(app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigLevelScriptSource").FindField(fieldName)));
    }
    /// <summary>
    /// Only nodes are accepted; anything else, null included, throws InvalidCastException. Copying
    /// builds a new XmlInfoSet carrying this node's current schema and element name. Not copying
    /// adopts data itself, cast to XmlInfoSet. In both cases, every field of data's schema element
    /// whose child data is non-null is then recorded in initializedFields.
    /// </summary>
    public override void ImportData(ZenriNex.IDataSource data , System.Boolean copyData) {
      if (!(data is ZenriNex.IDataSourceNode)) {
        throw new InvalidCastException();
      }
      if (copyData) {
        ZenriNex.XmlInfoSet newStorage = new ZenriNex.XmlInfoSet();
        newStorage.Schema = this.Schema;
        newStorage.SchemaElementName = this.SchemaElementName;
        newStorage.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
        this.storage = newStorage;
      }
      else {
        this.storage = ((ZenriNex.XmlInfoSet)(data));
      }
      System.Collections.IEnumerator rtor = ((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values.GetEnumerator();
      while (rtor.MoveNext()) {
        ZenriNex.Schema.ElementField fld = ((ZenriNex.Schema.ElementField)(rtor.Current));
        if (data.GetChildData(fld.Name) != null) {
          initializedFields[fld.Name] = true;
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
    
    public override String SchemaElementName {
      get {
        return storage.SchemaElementName;
      }
      set {
        storage.SchemaElementName = value;
      }
    }
    /// <summary>
    /// Every property setter calls this after storing its value. The changed-field table is created
    /// on first use, when the entry is missing or DBNull. Repeated changes to one field leave a
    /// single key, set to true.
    /// </summary>
    public override void ChangedField(string fieldName) {
      this.ChangeStatus = ZenriNex.ChangeStatus.MODIFIED;
      if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) {
        storage[ChangedFieldsID] = new System.Collections.Hashtable();
      }
      System.Collections.Hashtable fields = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
      fields[fieldName] = true;
    }
    /// <summary>
    /// Returns a new services object on each call.
    /// </summary>
    public AdhocReportConfigLevelScriptSourceTypeServices Services(ZenriNex.IApplicationRepository app) {
      return new AdhocReportConfigLevelScriptSourceTypeServices(app.Host);
    }
    /// <summary>
    /// A missing or DBNull value reads as an empty string, so an unset Script and one set to empty
    /// look the same here. The setter's ChangedField call is what makes GetChanges include the
    /// value.
    /// </summary>
    public System.String Script {
      get {
        object val = storage["Script"];
        if (val == null || val == DBNull.Value) {
          return "";
        }
        else {
          return ((System.String)(val));
        }
      }
      set {
        storage["Script"] = value;
        this.ChangedField("Script");
      }
    }
    public System.String _CreatedBy {
      get {
        object val = storage["_CreatedBy"];
        if (val == null || val == DBNull.Value) {
          return "";
        }
        else {
          return ((System.String)(val));
        }
      }
      set {
        storage["_CreatedBy"] = value;
        this.ChangedField("_CreatedBy");
      }
    }
    /// <summary>
    /// A missing or DBNull value reads as Utility.NullDate, since unboxing null to DateTime would
    /// throw.
    /// </summary>
    public System.DateTime _CreatedDate {
      get {
        object val = storage["_CreatedDate"];
        if (val == null || val == DBNull.Value) {
          return Radeo.Utilities.Utility.NullDate;
        }
        else {
          return ((System.DateTime)(val));
        }
      }
      set {
        storage["_CreatedDate"] = value;
        this.ChangedField("_CreatedDate");
      }
    }
    public System.String _ModifiedBy {
      get {
        object val = storage["_ModifiedBy"];
        if (val == null || val == DBNull.Value) {
          return "";
        }
        else {
          return ((System.String)(val));
        }
      }
      set {
        storage["_ModifiedBy"] = value;
        this.ChangedField("_ModifiedBy");
      }
    }
    public System.DateTime _ModifiedDate {
      get {
        object val = storage["_ModifiedDate"];
        if (val == null || val == DBNull.Value) {
          return Radeo.Utilities.Utility.NullDate;
        }
        else {
          return ((System.DateTime)(val));
        }
      }
      set {
        storage["_ModifiedDate"] = value;
        this.ChangedField("_ModifiedDate");
      }
    }
    /// <summary>
    /// Follows the same pattern as Script. Assigning ID also marks the node MODIFIED, so it counts
    /// as a change.
    /// </summary>
    public System.String ID {
      get {
        object val = storage["ID"];
        if (val == null || val == DBNull.Value) {
          return "";
        }
        else {
          return ((System.String)(val));
        }
      }
      set {
        storage["ID"] = value;
        this.ChangedField("ID");
      }
    }

    void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
      base.ImportData(data);
    }

    [ZenriNex.CeliumGenerated()]
    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
      
      /// <summary>
      /// Copies any existing Fields array into a list, appends one reference and stores a new
      /// array. Calls therefore accumulate in order, and a repeated field is kept twice. For
      /// example, two calls on a request whose Fields is null leave an array of two references.
      /// </summary>
      public void AddField(AdhocReportConfigLevelScriptSource.BaseField field , ZenriNex.AggregateType aggType) {
        System.Collections.Generic.List<ZenriNex.FieldReference> results;
        if ((this.Fields == null)) {
          results = new System.Collections.Generic.List<ZenriNex.FieldReference>();
        }
        else {
          results = new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
        }
        ZenriNex.FieldReference fld = new ZenriNex.FieldReference(((string)(field)));
        fld.AggregateType = aggType;
        results.Add(fld);
        this.Fields = results.ToArray();
      }
    }

    /// <summary>
    /// Carries a field name. The implicit string conversion is how Sort, Find, IsPresent and
    /// AddField turn a typed field into the key they use. Converting a null BaseField throws
    /// NullReferenceException.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    public class BaseField {
      
      private string field;
      
      public BaseField(string field) {
        this.field = field;
      }
      
      public static implicit operator String(AdhocReportConfigLevelScriptSource.BaseField bf) {
        return bf.field;
      }
    }

    /// <summary>
    /// This and the other per-field subclasses add only a distinct type; the instances in Fields
    /// supply the names.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    public class ScriptField : AdhocReportConfigLevelScriptSource.BaseField {
      
      public ScriptField(string name) :
          base(name) {
      }
    }

    [ZenriNex.CeliumGenerated()]
    public class _CreatedByField : AdhocReportConfigLevelScriptSource.BaseField {
      
      public _CreatedByField(string name) :
          base(name) {
      }
    }

    [ZenriNex.CeliumGenerated()]
    public class _CreatedDateField : AdhocReportConfigLevelScriptSource.BaseField {
      
      public _CreatedDateField(string name) :
          base(name) {
      }
    }

    [ZenriNex.CeliumGenerated()]
    public class _ModifiedByField : AdhocReportConfigLevelScriptSource.BaseField {
      
      public _ModifiedByField(string name) :
          base(name) {
      }
    }

    [ZenriNex.CeliumGenerated()]
    public class _ModifiedDateField : AdhocReportConfigLevelScriptSource.BaseField {
      
      public _ModifiedDateField(string name) :
          base(name) {
      }
    }

    [ZenriNex.CeliumGenerated()]
    public class IDField : AdhocReportConfigLevelScriptSource.BaseField {
      
      public IDField(string name) :
          base(name) {
      }
    }

    [ZenriNex.CeliumGenerated()]
    public class Predicate {
      
      public System.String Text;
    }

    /// <summary>
    /// Each factory builds text of the form name followed by " =" and the value in double quotes,
    /// so ID with R1 gives ID ="R1". The value is inserted as given, and a null string argument
    /// throws NullReferenceException from ToString.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    public class Pred {
      
      public static AdhocReportConfigLevelScriptSource.Predicate Script(String val) {
        System.String delim = "\"";
        AdhocReportConfigLevelScriptSource.Predicate pred = new AdhocReportConfigLevelScriptSource.Predicate();
        pred.Text = ("Script =" 
                    + (delim + (val.ToString() + delim)));
        return pred;
      }
      
      public static AdhocReportConfigLevelScriptSource.Predicate _CreatedBy(String val) {
        System.String delim = "\"";
        AdhocReportConfigLevelScriptSource.Predicate pred = new AdhocReportConfigLevelScriptSource.Predicate();
        pred.Text = ("_CreatedBy =" 
                    + (delim + (val.ToString() + delim)));
        return pred;
      }
      
      /// <summary>
      /// The DateTime value is formatted with the parameterless ToString, so the text follows the
      /// current culture's date format.
      /// </summary>
      public static AdhocReportConfigLevelScriptSource.Predicate _CreatedDate(DateTime val) {
        System.String delim = "\"";
        AdhocReportConfigLevelScriptSource.Predicate pred = new AdhocReportConfigLevelScriptSource.Predicate();
        pred.Text = ("_CreatedDate =" 
                    + (delim + (val.ToString() + delim)));
        return pred;
      }
      
      public static AdhocReportConfigLevelScriptSource.Predicate _ModifiedBy(String val) {
        System.String delim = "\"";
        AdhocReportConfigLevelScriptSource.Predicate pred = new AdhocReportConfigLevelScriptSource.Predicate();
        pred.Text = ("_ModifiedBy =" 
                    + (delim + (val.ToString() + delim)));
        return pred;
      }
      
      public static AdhocReportConfigLevelScriptSource.Predicate _ModifiedDate(DateTime val) {
        System.String delim = "\"";
        AdhocReportConfigLevelScriptSource.Predicate pred = new AdhocReportConfigLevelScriptSource.Predicate();
        pred.Text = ("_ModifiedDate =" 
                    + (delim + (val.ToString() + delim)));
        return pred;
      }
      
      public static AdhocReportConfigLevelScriptSource.Predicate ID(String val) {
        System.String delim = "\"";
        AdhocReportConfigLevelScriptSource.Predicate pred = new AdhocReportConfigLevelScriptSource.Predicate();
        pred.Text = ("ID =" 
                    + (delim + (val.ToString() + delim)));
        return pred;
      }
    }

    /// <summary>
    /// Shared instances whose names match the storage keys the properties use, for passing to Sort,
    /// Find, IsPresent and AddField.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    public class Fields {
      
      public static AdhocReportConfigLevelScriptSource.ScriptField Script = new AdhocReportConfigLevelScriptSource.ScriptField("Script");
      
      public static AdhocReportConfigLevelScriptSource._CreatedByField _CreatedBy = new AdhocReportConfigLevelScriptSource._CreatedByField("_CreatedBy");
      
      public static AdhocReportConfigLevelScriptSource._CreatedDateField _CreatedDate = new AdhocReportConfigLevelScriptSource._CreatedDateField("_CreatedDate");
      
      public static AdhocReportConfigLevelScriptSource._ModifiedByField _ModifiedBy = new AdhocReportConfigLevelScriptSource._ModifiedByField("_ModifiedBy");
      
      public static AdhocReportConfigLevelScriptSource._ModifiedDateField _ModifiedDate = new AdhocReportConfigLevelScriptSource._ModifiedDateField("_ModifiedDate");
      
      public static AdhocReportConfigLevelScriptSource.IDField ID = new AdhocReportConfigLevelScriptSource.IDField("ID");
    }
  }
}
