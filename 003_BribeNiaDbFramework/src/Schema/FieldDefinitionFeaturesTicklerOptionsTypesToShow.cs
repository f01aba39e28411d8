/*
 * Holds one record's fields in an XmlInfoSet keyed by field name and exposes a typed property for
 * each field. It also tracks edits: each setter records the field name in a Hashtable kept under a
 * reserved storage key, and sets a change status kept under another reserved key. GetChanges reads
 * that table to build a new node holding only the changed fields. ImportData either copies or
 * adopts incoming storage, then records which schema fields had data so that IsPresent can answer.
 * Nested classes supply field-name tokens, text predicates and a query request that accumulates
 * aggregate field references.
 */
namespace BribeNia.DbFramework.Schema
{
  using ZenriNex;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Xml.Serialization;
  using static BribeNia.DbFramework.Schema.Interfaces;
  
  [ZenriNex.CeliumGeneratedAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesTicklerOptionsTypesToShow")]
  public class FieldDefinitionFeaturesTicklerOptionsTypesToShow : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionFeaturesTicklerOptionsTypesToShow
  {
    /// <summary>
    /// Set to true only on nodes produced by GetChanges.
    /// </summary>
    public bool ChangesOnly;
    
    /// <summary>
    /// Reserved storage key whose value is a Hashtable of changed field names. ChangedField fills
    /// it, GetChanges reads it, and a copying ImportData passes it along.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    
    /// <summary>
    /// Assigned only by the repository constructor.
    /// </summary>
    private IQueryEngineHost host;

    /// <summary>
    /// Holds the names of schema fields that had non-null child data during ImportData. Property
    /// setters never add to it, so a field assigned through a property is not reported by
    /// IsPresent.
    /// </summary>
    private Hashtable initializedFields = new Hashtable();

    /// <summary>
    /// Storage is created first because Schema and SchemaElementName forward to it; the schema is
    /// then found on the host by namespace id.
    /// </summary>
    public FieldDefinitionFeaturesTicklerOptionsTypesToShow(IApplicationRepository app)
    {
      storage = new XmlInfoSet();
      host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "FieldDefinitionFeaturesTicklerOptionsTypesToShow";
      App = app;
    }
    
    /// <summary>
    /// Used by GetChanges to build an empty node with the same schema and element, with no host
    /// lookup.
    /// </summary>
    public FieldDefinitionFeaturesTicklerOptionsTypesToShow(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
    {
      storage = new XmlInfoSet();
      this.Schema = schema;
      SchemaElementName = ctype.Name;
    }
    
    /// <summary>
    /// Assigns nothing here, unlike the other constructors.
    /// </summary>
    public FieldDefinitionFeaturesTicklerOptionsTypesToShow()
    {
    }
    
    public FieldDefinitionFeaturesTicklerOptionsTypesToShow(IDataSource source) : 
        this(source, true)
    {}

    /// <summary>
    /// ImportData runs before Schema and SchemaElementName are copied from source, so they land on
    /// whichever storage the import leaves in place. source must implement IProvidesSchema or the
    /// casts throw.
    /// </summary>
    public FieldDefinitionFeaturesTicklerOptionsTypesToShow(IDataSource source, bool copy)
    {
      storage = new XmlInfoSet();
      ImportData(source, copy);
      this.Schema = ((IProvidesSchema)(source)).Schema;
      SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
    }
    
    /// <summary>
    /// Returns a new node of the same element type. It stays empty when the status is NoChange, or
    /// when no changed-field table exists, for example a status set directly to New. Otherwise it
    /// gets each listed field's value: after setting Title and Position, the result holds just
    /// those two.
    /// </summary>
    public FieldDefinitionFeaturesTicklerOptionsTypesToShow GetChanges()
    {
      FieldDefinitionFeaturesTicklerOptionsTypesToShow returningValue = new FieldDefinitionFeaturesTicklerOptionsTypesToShow(this.Schema, this.Schema.FindElement(SchemaElementName));
      returningValue.ChangesOnly = true;
      if ((ChangeStatus == ZenriNex.ChangeStatus.NoChange))
      {
        return returningValue;
      }
      if (storage.Contains(ChangedFieldsID))
      {
        System.Collections.Hashtable changes = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
        foreach (string fieldName in changes.Keys)
        {
          returningValue.storage[fieldName] = storage[fieldName];
        }
        return returningValue;
      }
      return returningValue;
    }
    
    public ZenriNex.ChangeStatus ChangeStatus
    {
      // The status lives in storage under its own reserved key; an absent key reads as NoChange.
      get
      {
        if ((storage.Contains("___ChangeStatus") == false))
        {
          return ZenriNex.ChangeStatus.NoChange;
        }
        return ((ZenriNex.ChangeStatus)(storage["___ChangeStatus"]));
      }
      set
      {
        storage["___ChangeStatus"] = value;
      }
    }
    
    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
    {
      return base.ExportData();
    }
    
    /// <summary>
    /// The BaseField is converted to its name through the implicit string operator.
    /// </summary>
    public bool IsPresent(BaseField field)
    {
      return this.IsPresent((string)(field));
    }

    public bool IsPresent(string fieldName)
    {
      return this.initializedFields.Contains(fieldName);
    }

    /// <summary>
    /// Repeats the schema and element lookup on each call; nothing is cached.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
    {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesTicklerOptionsTypesToShow");
    }
    
    /// <summary>
    /// Chains the same lookups and then finds a single field by name on the element.
    /// </summary>
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
    {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesTicklerOptionsTypesToShow").FindField(fieldName);
    }
    
    public override void ImportData(IDataSource data, bool copyData)
    {
      // Only nodes are accepted; anything else throws InvalidCastException.
      if ((!(data is IDataSourceNode)))
      {
        throw new InvalidCastException();
      }
      if (copyData)
      {
        // The copy takes this node's current schema and element name, is imported with the
        // changed-fields key, and then replaces storage.
        XmlInfoSet tmpStorage = new XmlInfoSet();
        tmpStorage.Schema = this.Schema;
        tmpStorage.SchemaElementName = SchemaElementName;
        tmpStorage.ImportData((data as IDataSourceNode), ChangedFieldsID);
        storage = tmpStorage;
      }
      else
      {
        // Without copy, data is adopted directly and must really be an XmlInfoSet or the cast
        // throws.
        storage = ((XmlInfoSet)(data));
      }
      // Walks the fields declared by the incoming data's own schema element and marks each one
      // with non-null child data. Earlier entries are never cleared, so names from a previous
      // import stay marked.
      foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values)
      {
        if ((data.GetChildData(field.Name) != null))
        {
          this.initializedFields[field.Name] = true;
        }
      }
    }
    
    public override ZenriNex.Schema Schema
    {
      get
      {
        return storage.Schema;
      }
      set
      {
        storage.Schema = value;
      }
    }
    
    public override string SchemaElementName
    {
      get
      {
        return storage.SchemaElementName;
      }
      set
      {
        storage.SchemaElementName = value;
      }
    }
    
    /// <summary>
    /// Any setter call overwrites the status with ChangedFields, even if it was New or Deleted.
    /// </summary>
    public override void ChangedField(string fieldName)
    {
      ChangeStatus = ZenriNex.ChangeStatus.ChangedFields;
      // The table is created lazily when the key holds null or DBNull.
      if (((storage[ChangedFieldsID] == System.DBNull.Value) 
            || (storage[ChangedFieldsID] == null)))
      {
        storage[ChangedFieldsID] = new System.Collections.Hashtable();
      }
      System.Collections.Hashtable changes = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
      // Because field names are Hashtable keys, setting Title twice still leaves one entry.
      changes[fieldName] = true;
    }

    #region FieldDefinitionFeaturesTicklerOptionsTypesToShowTypeServices
    public FieldDefinitionFeaturesTicklerOptionsTypesToShowTypeServices Services(IApplicationRepository app)
    {
      // A new services object is built per call.
      return new FieldDefinitionFeaturesTicklerOptionsTypesToShowTypeServices(app.Host);
    }
    #endregion FieldDefinitionFeaturesTicklerOptionsTypesToShowTypeServices
    
    [CeliumGeneratedAttribute()]
    public class QueryRequest : QuerySource.QueryRequestDetails
    {
      /// <summary>
      /// Copies any existing references into a list, appends one with the given aggregate type, and
      /// replaces Fields with a new array: two existing references become three.
      /// </summary>
      public void AddField(BaseField field, AggregateType aggType)
      {
        List<FieldReference> fieldList = new List<FieldReference>();
        if (this.Fields != null)
        {
          fieldList.AddRange(this.Fields);
        }

        FieldReference FieldRef = new FieldReference(field);
        FieldRef.AggregateType = aggType;
        fieldList.Add(FieldRef);
        this.Fields = fieldList.ToArray();
      }
    }
    
    [CeliumGeneratedAttribute()]
    public class BaseField
    {
      private string field;

      public BaseField(string field)
      {
        this.field = field;
      }

      public static implicit operator string (BaseField bf)
      {
        return bf.field;
      }
    }

    #region Field classes
    /// <summary>
    /// Each field class only forwards its name to BaseField; the distinct types let a property
    /// signature ask for a specific field.
    /// </summary>
    [CeliumGeneratedAttribute()]
    public class TitleField : BaseField
    {
      public TitleField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class TypeField : BaseField
    {
      public TypeField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class TypeToUseField : BaseField
    {
      public TypeToUseField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class RecordNameFieldField : BaseField
    {
      public RecordNameFieldField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class WebLinksField : BaseField
    {
      public WebLinksField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class DueDateField : BaseField
    {
      public DueDateField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class AmountFieldField : BaseField
    {
      public AmountFieldField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class CommentFieldField : BaseField
    {
      public CommentFieldField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class ConditionField : BaseField
    {
      public ConditionField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class PositionField : BaseField
    {
      public PositionField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class _CreatedByField : BaseField
    {
      public _CreatedByField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class _CreatedDateField : BaseField
    {
      public _CreatedDateField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class _ModifiedByField : BaseField
    {
      public _ModifiedByField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class _ModifiedDateField : BaseField
    {
      public _ModifiedDateField(string a) : 
          base (a)
      {}
    }

    [CeliumGeneratedAttribute()]
    public class IDField : BaseField
    {
      public IDField(string a) : 
          base (a)
      {}
    }
    
    [CeliumGeneratedAttribute()]
    public class Predicate
    {
      /// <summary>
      /// Raw predicate text, exactly as built by Pred.
      /// </summary>
      public string Text;
    }

    /// <summary>
    /// Each factory writes the field name, " =", then the value. String and DateTime values are
    /// wrapped in double quotes and bool and double are not, so Title("abc") gives Title ="abc". A
    /// null string argument throws on val.ToString().
    /// </summary>
    [CeliumGeneratedAttribute()]
    public class Pred
    {
      public static Predicate Title(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("Title =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate Type(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("Type =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate TypeToUse(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("TypeToUse =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate RecordNameField(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("RecordNameField =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      /// <summary>
      /// The bool is rendered by ToString without quotes, so WebLinks(true) gives WebLinks =True.
      /// </summary>
      public static Predicate WebLinks(bool val)
      {
        string val2 = "";
        Predicate valPred = new Predicate();
        valPred.Text = ("WebLinks =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate DueDate(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("DueDate =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate AmountField(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("AmountField =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate CommentField(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("CommentField =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate Condition(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("Condition =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      /// <summary>
      /// The double is unquoted and formatted with the current culture, so Position(2.5) gives
      /// Position =2.5 where the decimal separator is a dot.
      /// </summary>
      public static Predicate Position(double val)
      {
        string val2 = "";
        Predicate valPred = new Predicate();
        valPred.Text = ("Position =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate _CreatedBy(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("_CreatedBy =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      /// <summary>
      /// The DateTime is quoted and formatted by ToString in the current culture.
      /// </summary>
      public static Predicate _CreatedDate(System.DateTime val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("_CreatedDate =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate _ModifiedBy(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("_ModifiedBy =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate _ModifiedDate(System.DateTime val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("_ModifiedDate =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }

      public static Predicate ID(string val)
      {
        string val2 = "\"";
        Predicate valPred = new Predicate();
        valPred.Text = ("ID =" 
              + (val2 + (val.ToString() + val2)));
        return valPred;
      }
    }
    
    /// <summary>
    /// Shared name tokens; each name matches the storage key used by the property of the same name.
    /// </summary>
    [CeliumGeneratedAttribute()]
    public class Fields
    {
      public static TitleField Title = new TitleField("Title");

      public static TypeField Type = new TypeField("Type");

      public static TypeToUseField TypeToUse = new TypeToUseField("TypeToUse");

      public static RecordNameFieldField RecordNameField = new RecordNameFieldField("RecordNameField");

      public static WebLinksField WebLinks = new WebLinksField("WebLinks");

      public static DueDateField DueDate = new DueDateField("DueDate");

      public static AmountFieldField AmountField = new AmountFieldField("AmountField");

      public static CommentFieldField CommentField = new CommentFieldField("CommentField");

      public static ConditionField Condition = new ConditionField("Condition");

      public static PositionField Position = new PositionField("Position");

      public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");

      public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");

      public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");

      public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");

      public static IDField ID = new IDField("ID");
    }
    #endregion
    
    /// <summary>
    /// A missing or DBNull value reads as an empty string; the setter stores the value and then
    /// records the change through ChangedField. The other string properties follow the same
    /// pattern.
    /// </summary>
    public string Title
    {
      get
      {
        object val = storage["Title"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["Title"] = value;
        ChangedField("Title");
      }
    }
    
    public string Type
    {
      get
      {
        object val = storage["Type"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["Type"] = value;
        ChangedField("Type");
      }
    }
    
    public string TypeToUse
    {
      get
      {
        object val = storage["TypeToUse"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["TypeToUse"] = value;
        ChangedField("TypeToUse");
      }
    }
    
    public string RecordNameField
    {
      get
      {
        object val = storage["RecordNameField"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["RecordNameField"] = value;
        ChangedField("RecordNameField");
      }
    }
    
    /// <summary>
    /// A missing value reads as false; a stored value that is not a boxed bool makes the unboxing
    /// cast throw.
    /// </summary>
    public bool WebLinks
    {
      get
      {
        object val = storage["WebLinks"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return false;
        }
        return ((bool)(val));
      }
      set
      {
        storage["WebLinks"] = value;
        ChangedField("WebLinks");
      }
    }
    
    public string DueDate
    {
      get
      {
        object val = storage["DueDate"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["DueDate"] = value;
        ChangedField("DueDate");
      }
    }
    
    public string AmountField
    {
      get
      {
        object val = storage["AmountField"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["AmountField"] = value;
        ChangedField("AmountField");
      }
    }
    
    public string CommentField
    {
      get
      {
        object val = storage["CommentField"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["CommentField"] = value;
        ChangedField("CommentField");
      }
    }
    
    public string Condition
    {
      get
      {
        object val = storage["Condition"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["Condition"] = value;
        ChangedField("Condition");
      }
    }
    
    /// <summary>
    /// A missing value reads as 0; the unboxing cast needs a boxed double, so a boxed int, for
    /// example, throws.
    /// </summary>
    public double Position
    {
      get
      {
        object val = storage["Position"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return 0;
        }
        return ((double)(val));
      }
      set
      {
        storage["Position"] = value;
        ChangedField("Position");
      }
    }
    
    public string _CreatedBy
    {
      get
      {
        object val = storage["_CreatedBy"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["_CreatedBy"] = value;
        ChangedField("_CreatedBy");
      }
    }
    
    /// <summary>
    /// A missing value falls back to Utility.NullDate rather than DateTime.MinValue.
    /// </summary>
    public System.DateTime _CreatedDate
    {
      get
      {
        object val = storage["_CreatedDate"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return Radeo.Utilities.Utility.NullDate;
        }
        return ((System.DateTime)(val));
      }
      set
      {
        storage["_CreatedDate"] = value;
        ChangedField("_CreatedDate");
      }
    }
    
    public string _ModifiedBy
    {
      get
      {
        object val = storage["_ModifiedBy"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["_ModifiedBy"] = value;
        ChangedField("_ModifiedBy");
      }
    }
    
    /// <summary>
    /// Uses the same NullDate fallback as _CreatedDate.
    /// </summary>
    public System.DateTime _ModifiedDate
    {
      get
      {
        object val = storage["_ModifiedDate"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return Radeo.Utilities.Utility.NullDate;
        }
        return ((System.DateTime)(val));
      }
      set
      {
        storage["_ModifiedDate"] = value;
        ChangedField("_ModifiedDate");
      }
    }
    
    /// <summary>
    /// A missing ID reads as an empty string, and setting it is tracked like any other field.
    /// </summary>
    public string ID
    {
      get
      {
        object val = storage["ID"];
        if ((val == null) 
              || (val == System.DBNull.Value))
        {
          return "";
        }
        return ((string)(val));
      }
      set
      {
        storage["ID"] = value;
        ChangedField("ID");
      }
    }
    
    /// <summary>
    /// The explicit interface import defers to the base single-argument ImportData.
    /// </summary>
    void ISupportsSaxda.ImportData(IDataSource data)
    {
      base.ImportData(data);
    }
  }
}
