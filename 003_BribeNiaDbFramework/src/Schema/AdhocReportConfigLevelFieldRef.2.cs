/*
 * Wraps one level-field-reference record of an ad hoc report configuration as a typed object over
 * a schema-described XmlInfoSet held in storage. Constructors either start an empty store bound to
 * the schema found by identifier through the application host, or adopt or copy an existing data
 * source through ImportData, which also records which schema fields arrived with data. Each typed
 * property reads a key from storage with a fallback default and, on write, calls ChangedField,
 * which sets ChangeStatus to Changed and adds the name to a hashtable kept in storage; GetChanges
 * later copies just those names into a fresh instance. Nested Fields, BaseField and Pred supply
 * field name tokens and predicate text for queries and IsPresent checks.
 */
using System;

using System.Collections;
using static BribeNia.DbFramework.Schema.Interfaces;

using System.Collections.Generic;
using System.Xml.Serialization;
using ZenriNex;



namespace BribeNia.DbFramework.Schema
{
  /// <summary>
  /// Holds no per-field members of its own: every property value lives in storage under the
  /// property's name, alongside two bookkeeping keys, ___ChangeStatus and ___ChangedFields, so
  /// replacing storage replaces that bookkeeping as well.
  /// </summary>
  [CeliumGenerated]
  [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName = "AdhocReportConfigLevelFieldRef")]
  public class AdhocReportConfigLevelFieldRef: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IAdhocReportConfigLevelFieldRef
  {
    /// <summary>
    /// Builds an empty record bound to the type's own schema. storage must exist before Schema and
    /// SchemaElementName are assigned, because both setters write straight into storage rather than
    /// into fields of this class.
    /// </summary>
    public AdhocReportConfigLevelFieldRef(ZenriNex.IApplicationRepository app): base ()
    {
      storage = new XmlInfoSet();
      host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "AdhocReportConfigLevelFieldRef";
      App = app;
    }

    /// <summary>
    /// Binds a new empty store to a caller-supplied schema and complex type, taking the element
    /// name from ctype.Name; unlike the repository constructor it leaves host and App unassigned.
    /// GetChanges uses this overload so its result shares the source's schema.
    /// </summary>
    public AdhocReportConfigLevelFieldRef(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
    {
      storage = new XmlInfoSet();
      Schema = schema;
      SchemaElementName = ctype.Name;
    }

    /// <summary>
    /// Sets up nothing itself beyond calling the base constructor.
    /// </summary>
    public AdhocReportConfigLevelFieldRef(): base()
    {
    }

    /// <summary>
    /// Copies by default: chains to the two-argument constructor with copy set to true.
    /// </summary>
    public AdhocReportConfigLevelFieldRef(ZenriNex.IDataSource source) : this(source, true)
    {
    }

    /// <summary>
    /// Loads data first, then reads Schema and SchemaElementName from the source and writes them
    /// onto whatever store ImportData installed, so the record ends up described by the source's
    /// schema. The source must implement IProvidesSchema, otherwise the casts throw
    /// InvalidCastException.
    /// </summary>
    public AdhocReportConfigLevelFieldRef(ZenriNex.IDataSource source, bool copy)
    {
      storage = new XmlInfoSet();
      ImportData(source, copy);
      Schema = ((IProvidesSchema)source).Schema;
      SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
    }

    /// <summary>
    /// Extends the query request details with a helper that appends one field and its aggregate to
    /// the inherited Fields array.
    /// </summary>
    [CeliumGenerated]
    public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails
    {
      /// <summary>
      /// Rebuilds the array on each call: existing entries are copied into a list, a FieldReference
      /// named by the BaseField's string is appended with the aggregate type, and the list replaces
      /// Fields. Starting from a null Fields gives a one-entry array; with two entries already, the
      /// result has three. Duplicates are not checked, so adding the same field twice yields two
      /// references.
      /// </summary>
      public void AddField(BaseField field, AggregateType aggType)
      {
        List<FieldReference> fieldRefs = Fields == null ? new List<FieldReference>(): new List<FieldReference>(Fields);
        FieldReference fieldRef = new FieldReference((string)field);
        fieldRef.AggregateType = aggType;
        fieldRefs.Add(fieldRef);
        this.Fields = fieldRefs.ToArray();
      }
    }

    /// <summary>
    /// Produces a sparse copy for saving deltas: a fresh instance with the same schema and element,
    /// flagged ChangesOnly, into which only the names recorded by ChangedField are copied from
    /// storage. An unchanged record, or one with no changed-fields table, returns the empty flagged
    /// instance. The table and ___ChangeStatus are not among the copied keys. Example: after
    /// setting Hide and Sort, the result holds just Hide and the Sort enum name.
    /// </summary>
    public AdhocReportConfigLevelFieldRef GetChanges()
    {
      AdhocReportConfigLevelFieldRef result = new AdhocReportConfigLevelFieldRef(Schema, Schema.FindElement(SchemaElementName));
      result.ChangesOnly = true;
      if (ChangeStatus == ChangeStatus.Unchanged)
        return result;
      if (storage.Contains(ChangedFieldsID))
      {
        Hashtable cf = (Hashtable)storage[ChangedFieldsID];
        foreach (string fieldName in cf.Keys)
          result.storage[fieldName] = storage[fieldName];
        return result;
      }
      else
        return result;
    }

    /// <summary>
    /// Kept in storage under ___ChangeStatus rather than in a field, so it travels with the store;
    /// a store that lacks the key, such as a freshly created one, reads as Unchanged. ChangedField
    /// sets it to Changed; no member of this class resets it.
    /// </summary>
    public ChangeStatus ChangeStatus
    {
      get
      {
        if (!storage.Contains("___ChangeStatus"))
          return ChangeStatus.Unchanged;
        else
          return (ChangeStatus) storage["___ChangeStatus"];
      }

      set
      {
        storage["___ChangeStatus"] = value;
      }
    }

    /// <summary>
    /// A field reference 
    /// </summary>
    [CeliumGenerated]
    public class BaseField
    {
      /// <summary>
      /// Wraps a field name that is fixed at construction and readable only through the implicit
      /// string conversion.
      /// </summary>
      public BaseField(string field)
      {
        this.field = field;
      }

      string field;

      /// <summary>
      /// Lets a BaseField stand wherever a string field name is expected, as in IsPresent and
      /// QueryRequest.AddField. Converting a null BaseField throws NullReferenceException, since
      /// bf.field is read directly.
      /// </summary>
      public static implicit operator string (BaseField bf)
      {
        return bf.field;
      }
    }



    /// <summary>
    /// Holds one comparison as raw text; nothing here parses or validates it.
    /// </summary>
    [CeliumGenerated]
    public class Predicate
    {
      public string Text;
    }
    
    /// <summary>
    /// Each factory renders NAME =VALUE with no space after the equals sign. String and DateTime
    /// values are wrapped in double quotes, while bool and double values are written bare because q
    /// is empty for them. Example: Sort("Asc") gives Sort ="Asc", Hide(true) gives Hide =True, and
    /// UserPosition(2.5) gives UserPosition =2.5 under a culture using a period decimal separator.
    /// </summary>
    [CeliumGenerated]
    public class Pred
    {
      /// <summary>
      /// The value is inserted as-is between the quotes; calling with a null string throws
      /// NullReferenceException from val.ToString().
      /// </summary>
      public static Predicate NewTitle(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "NewTitle =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate Reference(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "Reference =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate InternalName(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "InternalName =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate ColumnGroupTitle(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "ColumnGroupTitle =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate CalculationFormula(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "CalculationFormula =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate Condition(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "Condition =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate Format(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "Format =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate Sort(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "Sort =" + q + val.ToString() + q;
        return slp;
      }

      /// <summary>
      /// Boolean ToString yields True or False with a capital letter, so the text reads GroupBy
      /// =True or GroupBy =False.
      /// </summary>
      public static Predicate GroupBy(bool val)
      {
        string q = "";
        Predicate slp = new Predicate();
        slp.Text = "GroupBy =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate TotalType(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "TotalType =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate Hide(bool val)
      {
        string q = "";
        Predicate slp = new Predicate();
        slp.Text = "Hide =" + q + val.ToString() + q;
        return slp;
      }

      /// <summary>
      /// Double ToString follows the current culture, so 1.5 may render as 1,5 on some machines.
      /// </summary>
      public static Predicate UserPosition(double val)
      {
        string q = "";
        Predicate slp = new Predicate();
        slp.Text = "UserPosition =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate Stack(bool val)
      {
        string q = "";
        Predicate slp = new Predicate();
        slp.Text = "Stack =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate MinWidth(double val)
      {
        string q = "";
        Predicate slp = new Predicate();
        slp.Text = "MinWidth =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate Alignment(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "Alignment =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate HeaderAlignment(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "HeaderAlignment =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate Position(double val)
      {
        string q = "";
        Predicate slp = new Predicate();
        slp.Text = "Position =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate Filter(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "Filter =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate FilterPrompt(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "FilterPrompt =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate Source(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "Source =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate _CreatedBy(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "_CreatedBy =" + q + val.ToString() + q;
        return slp;
      }

      /// <summary>
      /// DateTime is formatted with the current culture's default pattern before quoting, so the
      /// predicate text for one instant can differ between machines.
      /// </summary>
      public static Predicate _CreatedDate(DateTime val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "_CreatedDate =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate _ModifiedBy(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "_ModifiedBy =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate _ModifiedDate(DateTime val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "_ModifiedDate =" + q + val.ToString() + q;
        return slp;
      }

      public static Predicate ID(string val)
      {
        string q = "\"";
        Predicate slp = new Predicate();
        slp.Text = "ID =" + q + val.ToString() + q;
        return slp;
      }
    }

    /// <summary>
    /// Storage key for the hashtable of changed field names; it shares the key space with real
    /// field names, so no schema field may be named ___ChangedFields.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    /// <summary>
    /// Set on instances produced by GetChanges to mark them as carrying only modified fields;
    /// nothing in this class reads it.
    /// </summary>
    public bool ChangesOnly;
    /// <summary>
    /// Assigned only by the repository constructor.
    /// </summary>
    IQueryEngineHost host;
    /// <summary>
    /// Names of schema fields that had child data at an ImportData call; entries are added and
    /// never removed, so fields from earlier imports stay marked. Property setters do not add to
    /// it.
    /// </summary>
    Hashtable initializedFields = new Hashtable();

    /// <summary>
    /// Converts the token to its name and defers to the string overload.
    /// </summary>
    public bool IsPresent(BaseField field)
    {
      return IsPresent((string)field);
    }

    /// <summary>
    /// Answers from initializedFields only, so it reports fields that arrived through ImportData,
    /// not ones set later through properties; a record built empty reports false for every field.
    /// </summary>
    public bool IsPresent(string fieldName)
    {
      return initializedFields.Contains(fieldName);
    }

	  /// <summary>
	  /// Each subclass below only fixes the type of one token in Fields, letting callers
	  /// distinguish fields by type while the name travels as the base string.
	  /// </summary>
	  [CeliumGenerated]
	  public class NewTitleField : BaseField
	  {
		  public NewTitleField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class ReferenceField : BaseField
	  {
		  public ReferenceField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class InternalNameField : BaseField
	  {
		  public InternalNameField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class ColumnGroupTitleField : BaseField
	  {
		  public ColumnGroupTitleField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class CalculationFormulaField : BaseField
	  {
		  public CalculationFormulaField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class ConditionField : BaseField
	  {
		  public ConditionField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class FormatField : BaseField
	  {
		  public FormatField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class SortField : BaseField
	  {
		  public SortField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class GroupByField : BaseField
	  {
		  public GroupByField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class TotalTypeField : BaseField
	  {
		  public TotalTypeField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class HideField : BaseField
	  {
		  public HideField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class UserPositionField : BaseField
	  {
		  public UserPositionField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class StackField : BaseField
	  {
		  public StackField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class MinWidthField : BaseField
	  {
		  public MinWidthField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class AlignmentField : BaseField
	  {
		  public AlignmentField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class HeaderAlignmentField : BaseField
	  {
		  public HeaderAlignmentField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class PositionField : BaseField
	  {
		  public PositionField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class FilterField : BaseField
	  {
		  public FilterField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class FilterPromptField : BaseField
	  {
		  public FilterPromptField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class SourceField : BaseField
	  {
		  public SourceField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class RenditionField : BaseField
	  {
		  public RenditionField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class ConditionalRenditionsField : BaseField
	  {
		  public ConditionalRenditionsField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class _CreatedByField : BaseField
	  {
		  public _CreatedByField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class _CreatedDateField : BaseField
	  {
		  public _CreatedDateField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class _ModifiedByField : BaseField
	  {
		  public _ModifiedByField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class _ModifiedDateField : BaseField
	  {
		  public _ModifiedDateField(string a) : base(a)
		  {
		  }
	  }
	  [CeliumGenerated]
	  public class IDField : BaseField
	  {
		  public IDField(string a) : base(a)
		  {
		  }
	  }
	  /// <summary>
	  /// Static name tokens, one per property, whose strings match the storage keys the properties
	  /// use, so Fields.Hide can be passed to IsPresent or QueryRequest.AddField.
	  /// </summary>
	  [CeliumGenerated]
	  public class Fields
	  {
		  public static NewTitleField NewTitle = new NewTitleField("NewTitle");
		  public static ReferenceField Reference = new ReferenceField("Reference");
		  public static InternalNameField InternalName = new InternalNameField("InternalName");
		  public static ColumnGroupTitleField ColumnGroupTitle = new ColumnGroupTitleField("ColumnGroupTitle");
		  public static CalculationFormulaField CalculationFormula = new CalculationFormulaField("CalculationFormula");
		  public static ConditionField Condition = new ConditionField("Condition");
		  public static FormatField Format = new FormatField("Format");
		  public static SortField Sort = new SortField("Sort");
		  public static GroupByField GroupBy = new GroupByField("GroupBy");
		  public static TotalTypeField TotalType = new TotalTypeField("TotalType");
		  public static HideField Hide = new HideField("Hide");
		  public static UserPositionField UserPosition = new UserPositionField("UserPosition");
		  public static StackField Stack = new StackField("Stack");
		  public static MinWidthField MinWidth = new MinWidthField("MinWidth");
		  public static AlignmentField Alignment = new AlignmentField("Alignment");
		  public static HeaderAlignmentField HeaderAlignment = new HeaderAlignmentField("HeaderAlignment");
		  public static PositionField Position = new PositionField("Position");
		  public static FilterField Filter = new FilterField("Filter");
		  public static FilterPromptField FilterPrompt = new FilterPromptField("FilterPrompt");
		  public static SourceField Source = new SourceField("Source");
		  public static RenditionField Rendition = new RenditionField("Rendition");
		  public static ConditionalRenditionsField ConditionalRenditions = new ConditionalRenditionsField("ConditionalRenditions");
		  public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		  public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		  public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		  public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		  public static IDField ID = new IDField("ID");
	  }

	  /// <summary>
	  /// Builds a new services object from the given application's host on every call; it does not
	  /// use this instance's host or App.
	  /// </summary>
	  public AdhocReportConfigLevelFieldRefTypeServices Services(IApplicationRepository app)
    {
      return new AdhocReportConfigLevelFieldRefTypeServices(app.Host);
    }

    
    /// <summary>
    /// Delegated to storage, so after ImportData swaps storage the value comes from the new store.
    /// </summary>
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

    /// <summary>
    /// Also read from and written to storage; ImportData's copy path reads both before replacing
    /// storage.
    /// </summary>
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
    /// Called by every property setter after the value is written. Marks the record Changed,
    /// creates the changed-fields hashtable on first use (the key may hold null or DBNull before
    /// then), and records the name; a repeated name just overwrites true, so each field appears
    /// once. Writing a value equal to the old one still counts as a change.
    /// </summary>
    public override void ChangedField(string fieldName)
    {
      ChangeStatus = ChangeStatus.Changed;
      if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
        storage[ChangedFieldsID] = new Hashtable();
      Hashtable cf = (Hashtable)storage[ChangedFieldsID];
      cf[fieldName] = true;
    }

    #region ISupportsSaxda Members

    /// <summary>
    /// Explicit implementation that forwards to the base class's export.
    /// </summary>
    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
    {
      return base.ExportData();
    }

    /// <summary>
    /// Looks the type up by schema identifier and element name on each call, independent of any
    /// instance.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
    {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigLevelFieldRef");
    }

    /// <summary>
    /// Returns the definition of one named field of this type from the same schema lookup.
    /// </summary>
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
    {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigLevelFieldRef").FindField(fieldName);
    }

    /// <summary>
    /// Rejects anything that is not an IDataSourceNode with InvalidCastException before touching
    /// storage. When copying, a new store is built with this instance's current schema and element
    /// name, filled from the node with the changed-fields key passed along, and swapped in;
    /// otherwise the source itself becomes storage, which requires it to be an XmlInfoSet and makes
    /// later writes go straight to it.
    /// </summary>
    public override void ImportData(IDataSource data, bool copyData)
    {
      if (!(data is IDataSourceNode))
        throw new InvalidCastException();

      if (copyData)
      {
        XmlInfoSet nw = new XmlInfoSet();
        nw.Schema = Schema;
        nw.SchemaElementName = SchemaElementName;
        nw.ImportData(data as IDataSourceNode, ChangedFieldsID);
        storage = nw;
      }
      else
      {
        storage = (XmlInfoSet)data;
      }

      // Field presence is judged against the source's own schema, not this instance's: every field
      // whose child data is non-null is marked in initializedFields.
      ZenriNex.Schema.ComplexType ctype = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
      foreach (ZenriNex.Schema.ElementField element in ctype.Fields.Values)
        if (data.GetChildData(element.Name) != null)
          initializedFields[element.Name] = true;
    }

    /// <summary>
    /// Forwards to the single-argument ImportData overload rather than the two-argument override.
    /// </summary>
    void ISupportsSaxda.ImportData(IDataSource data)
    {
      ImportData(data);
    }

    #endregion

    #region IAdhocReportConfigLevelFieldRef Members

    /// <summary>
    /// String properties return an empty string when the key is missing, null or DBNull, so the
    /// getter cannot tell an absent value from an empty one; IsPresent covers imported fields.
    /// </summary>
    public string NewTitle
    {
      get
      {
        object val = storage["NewTitle"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["NewTitle"] = value;
		this.ChangedField("NewTitle");
      }
    }

    public string Reference
    {
      get
      {
        object val = storage["Reference"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["Reference"] = value;
		this.ChangedField("Reference");
      }
    }

    public string InternalName
    {
      get
      {
        object val = storage["InternalName"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["InternalName"] = value;
		this.ChangedField("InternalName");
      }
    }

    public string ColumnGroupTitle
    {
      get
      {
        object val = storage["ColumnGroupTitle"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["ColumnGroupTitle"] = value;
		this.ChangedField("ColumnGroupTitle");
      }
    }

    public string CalculationFormula
    {
      get
      {
        object val = storage["CalculationFormula"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["CalculationFormula"] = value;
		this.ChangedField("CalculationFormula");
      }
    }

    public string Condition
    {
      get
      {
        object val = storage["Condition"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["Condition"] = value;
		this.ChangedField("Condition");
      }
    }

    public string Format
    {
      get
      {
        object val = storage["Format"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["Format"] = value;
		this.ChangedField("Format");
      }
    }

    /// <summary>
    /// Enum properties are stored as the member name string, for example SortType.None as None, and
    /// parsed back with Enum.Parse; a missing value reads as SortType.None, and a stored string
    /// that names no member makes Enum.Parse throw ArgumentException.
    /// </summary>
    public SortType Sort
    {
      get
      {
        object val = storage["Sort"];
        if (val == null || val == System.DBNull.Value)
return SortType.None;
        return (SortType)System.Enum.Parse(typeof(SortType), val.ToString());
      }
      set
      {
        storage["Sort"] = (string)value.ToString();
		this.ChangedField("Sort");
      }
    }

    /// <summary>
    /// Bool and double properties unbox the stored object directly, so the store must hold a boxed
    /// bool or double; a string such as true would throw InvalidCastException. A missing value
    /// reads as false.
    /// </summary>
    public bool GroupBy
    {
      get
      {
        object val = storage["GroupBy"];
        if (val == null || val == System.DBNull.Value)
return false;
        return (bool)val;
      }
      set
      {
        storage["GroupBy"] = value;
		this.ChangedField("GroupBy");
      }
    }

    public ReportAggregates TotalType
    {
      get
      {
        object val = storage["TotalType"];
        if (val == null || val == System.DBNull.Value)
return ReportAggregates.None;
        return (ReportAggregates)System.Enum.Parse(typeof(ReportAggregates), val.ToString());
      }
      set
      {
        storage["TotalType"] = (string)value.ToString();
		this.ChangedField("TotalType");
      }
    }

    public bool Hide
    {
      get
      {
        object val = storage["Hide"];
        if (val == null || val == System.DBNull.Value)
return false;
        return (bool)val;
      }
      set
      {
        storage["Hide"] = value;
		this.ChangedField("Hide");
      }
    }

    /// <summary>
    /// Missing or DBNull reads as 0, the same as an explicit zero.
    /// </summary>
    public double UserPosition
    {
      get
      {
        object val = storage["UserPosition"];
        if (val == null || val == System.DBNull.Value)
return 0;
        return (double)val;
      }
      set
      {
        storage["UserPosition"] = value;
		this.ChangedField("UserPosition");
      }
    }

    public bool Stack
    {
      get
      {
        object val = storage["Stack"];
        if (val == null || val == System.DBNull.Value)
return false;
        return (bool)val;
      }
      set
      {
        storage["Stack"] = value;
		this.ChangedField("Stack");
      }
    }

    public double MinWidth
    {
      get
      {
        object val = storage["MinWidth"];
        if (val == null || val == System.DBNull.Value)
return 0;
        return (double)val;
      }
      set
      {
        storage["MinWidth"] = value;
		this.ChangedField("MinWidth");
      }
    }

    /// <summary>
    /// Defaults to AlignmentTypes.Left when absent, so an unset and an explicit Left alignment look
    /// the same.
    /// </summary>
    public AlignmentTypes Alignment
    {
      get
      {
        object val = storage["Alignment"];
        if (val == null || val == System.DBNull.Value)
return AlignmentTypes.Left;
        return (AlignmentTypes)System.Enum.Parse(typeof(AlignmentTypes), val.ToString());
      }
      set
      {
        storage["Alignment"] = (string)value.ToString();
		this.ChangedField("Alignment");
      }
    }

    public AlignmentTypes HeaderAlignment
    {
      get
      {
        object val = storage["HeaderAlignment"];
        if (val == null || val == System.DBNull.Value)
return AlignmentTypes.Left;
        return (AlignmentTypes)System.Enum.Parse(typeof(AlignmentTypes), val.ToString());
      }
      set
      {
        storage["HeaderAlignment"] = (string)value.ToString();
		this.ChangedField("HeaderAlignment");
      }
    }

    public double Position
    {
      get
      {
        object val = storage["Position"];
        if (val == null || val == System.DBNull.Value)
return 0;
        return (double)val;
      }
      set
      {
        storage["Position"] = value;
		this.ChangedField("Position");
      }
    }

    /// <summary>
    /// An absent filter reads as AdhocFieldFilterTypes.NoFilter.
    /// </summary>
    public AdhocFieldFilterTypes Filter
    {
      get
      {
        object val = storage["Filter"];
        if (val == null || val == System.DBNull.Value)
return AdhocFieldFilterTypes.NoFilter;
        return (AdhocFieldFilterTypes)System.Enum.Parse(typeof(AdhocFieldFilterTypes), val.ToString());
      }
      set
      {
        storage["Filter"] = (string)value.ToString();
		this.ChangedField("Filter");
      }
    }

    public string FilterPrompt
    {
      get
      {
        object val = storage["FilterPrompt"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["FilterPrompt"] = value;
		this.ChangedField("FilterPrompt");
      }
    }

    public string Source
    {
      get
      {
        object val = storage["Source"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["Source"] = value;
		this.ChangedField("Source");
      }
    }

    /// <summary>
    /// Stores the nested formatting as the data source exported by the value, and builds a new
    /// FieldFormatting wrapper from that stored source on each get, passing false as the copy flag;
    /// two gets therefore return two distinct wrapper objects. Assigning null stores null, which
    /// reads back as null.
    /// </summary>
    public FieldFormatting Rendition
    {
      get
      {
        object val = storage["Rendition"];
        if (val == null || val == System.DBNull.Value)
return null;
        return new FieldFormatting(val as IDataSource, false);
      }
      set
      {
        storage["Rendition"] = value == null ? null: ((ISupportsSaxda)value).ExportData();
		this.ChangedField("Rendition");
      }
    }

    /// <summary>
    /// Handled like Rendition: the exported data source of the sequence is stored, and each get
    /// wraps it in a new ConditionalFormattingSequence.
    /// </summary>
    public ConditionalFormattingSequence ConditionalRenditions
    {
      get
      {
        object val = storage["ConditionalRenditions"];
        if (val == null || val == System.DBNull.Value)
return null;
        return new ConditionalFormattingSequence(val as IDataSource, false);
      }
      set
      {
        storage["ConditionalRenditions"] = value == null ? null: ((ISupportsSaxda)value).ExportData();
		this.ChangedField("ConditionalRenditions");
      }
    }

    /// <summary>
    /// Read with the same empty-string default as the other strings; nothing in this class fills it
    /// automatically.
    /// </summary>
    public string _CreatedBy
    {
      get
      {
        object val = storage["_CreatedBy"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["_CreatedBy"] = value;
		this.ChangedField("_CreatedBy");
      }
    }

    /// <summary>
    /// A missing date reads as Radeo.Utilities.Utility.NullDate; compare against that value, not
    /// null, to detect an unset date.
    /// </summary>
    public DateTime _CreatedDate
    {
      get
      {
        object val = storage["_CreatedDate"];
        if (val == null || val == System.DBNull.Value)
return Radeo.Utilities.Utility.NullDate;
        return (DateTime)val;
      }
      set
      {
        storage["_CreatedDate"] = value;
		this.ChangedField("_CreatedDate");
      }
    }

    public string _ModifiedBy
    {
      get
      {
        object val = storage["_ModifiedBy"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["_ModifiedBy"] = value;
		this.ChangedField("_ModifiedBy");
      }
    }

    public DateTime _ModifiedDate
    {
      get
      {
        object val = storage["_ModifiedDate"];
        if (val == null || val == System.DBNull.Value)
return Radeo.Utilities.Utility.NullDate;
        return (DateTime)val;
      }
      set
      {
        storage["_ModifiedDate"] = value;
		this.ChangedField("_ModifiedDate");
      }
    }

    /// <summary>
    /// Uses the same empty-string default, so a new record's ID reads as empty until assigned or
    /// imported.
    /// </summary>
    public string ID
    {
      get
      {
        object val = storage["ID"];
        if (val == null || val == System.DBNull.Value)
return "";
        return (string)val;
      }
      set
      {
        storage["ID"] = value;
		this.ChangedField("ID");
      }
    }

    #endregion

   
  }
}
