/*
 * Wraps one BL__ImportSpreadsheet record, with Text and ID string fields, around an XmlInfoSet
 * kept in storage, and records edits in that same store. Each property setter writes its value and
 * then calls ChangedField, which marks the record Updated and adds the field name to a Hashtable
 * kept under the ___ChangedFields key. GetChanges later copies only those named fields into a
 * fresh record. ImportData either copies a source node or adopts it directly, and notes which
 * schema fields the source carried so that IsPresent can report them. The nested Fields, Pred and
 * QueryRequest types let callers name fields, build predicate text and list query fields without
 * raw strings.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;


namespace BribeNia.DbFramework.Schema  {
  /// <summary>
  /// Schema and SchemaElementName read and write through storage, so replacing storage also
  /// replaces them.
  /// </summary>
  [ZenriNex.CeliumGeneratedAttribute()]
  [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ImportSpreadsheet")]
  public class BL__ImportSpreadsheet : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, IBL__ImportSpreadsheet
  {
    /// <summary>
    /// Reserved storage key whose value is a Hashtable of changed field names; it is also passed to
    /// XmlInfoSet.ImportData when copying.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    /// <summary>
    /// Set true by GetChanges on the partial record it returns.
    /// </summary>
    public bool ChangesOnly = false;
    private ZenriNex.IQueryEngineHost host;
    /// <summary>
    /// Names of schema fields that had child data when ImportData ran; only ImportData adds
    /// entries, so setting a property does not make a field present.
    /// </summary>
    private Hashtable initializedFields = new Hashtable();

    [ZenriNex.CeliumGeneratedAttribute()]
    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
    {
      /// <summary>
      /// Copies the current Fields array into a list, appends one reference with the given
      /// aggregate, and writes back a new array; a null Fields counts as empty, so the first call
      /// gives a one-element array and the third gives three.
      /// </summary>
      public void AddField(BaseField field, ZenriNex.AggregateType aggType)
      {
        System.Collections.Generic.List<ZenriNex.FieldReference> newList = 
          this.Fields == null ? 
          new System.Collections.Generic.List<ZenriNex.FieldReference>() :
          new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
        ZenriNex.FieldReference newField = new ZenriNex.FieldReference(field);
        newField.AggregateType = aggType;
        newList.Add(newField);
        this.Fields = newList.ToArray(); 
      }
    }

    /// <summary>
    /// Binds to the application's host and App, and looks up the schema by the same namespace id
    /// used in the XmlType attribute and GetCType.
    /// </summary>
    public BL__ImportSpreadsheet(ZenriNex.IApplicationRepository app)
    {
      storage = new ZenriNex.XmlInfoSet();
      host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__ImportSpreadsheet";
      App = app;


    }
  
    /// <summary>
    /// Builds an empty record for a known schema and complex type, with no host or App; GetChanges
    /// uses it for its partial copy.
    /// </summary>
    public BL__ImportSpreadsheet(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
    {
      storage = new ZenriNex.XmlInfoSet();
      this.Schema = schema;
      SchemaElementName = ctype.Name;
    }


    public BL__ImportSpreadsheet() {}


    public BL__ImportSpreadsheet(ZenriNex.IDataSource source) : this (source, true) 
    {
    }

    /// <summary>
    /// Schema and element name are set from the source after ImportData because ImportData replaces
    /// storage; in the no-copy case storage is the source object itself.
    /// </summary>
    public BL__ImportSpreadsheet(ZenriNex.IDataSource source, bool copy) 
    {
      storage = new ZenriNex.XmlInfoSet();
      ImportData(source, copy);
      this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
      SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
    }

    /// <summary>
    /// Returns a record holding only the fields listed under ___ChangedFields; for example, after
    /// Text is set on a loaded record the result carries Text but not ID. An Existing record, or
    /// one with no list, yields an empty record. ___ChangeStatus is not among the copied keys, so
    /// the result reads as Existing.
    /// </summary>
    public BL__ImportSpreadsheet GetChanges()
    {
      BL__ImportSpreadsheet ret = new BL__ImportSpreadsheet(this.Schema, this.Schema.FindElement(SchemaElementName));
      ret.ChangesOnly = true;
      if (ChangeStatus == ZenriNex.ChangeStatus.Existing) return ret;

      if (storage.Contains(ChangedFieldsID))
      {
        Hashtable keys = (Hashtable)storage[ChangedFieldsID];
        foreach (string key in keys.Keys)
        {
          ret.storage[key] = storage[key];
        }

        return ret;
      }
      else
      {
        return ret;
      }
  
    }

    /// <summary>
    /// Kept in storage under ___ChangeStatus, so every record wrapping the same XmlInfoSet sees it;
    /// a missing entry reads as Existing.
    /// </summary>
    public ZenriNex.ChangeStatus ChangeStatus 
    {
      get {
        if (!storage.Contains("___ChangeStatus"))
          return ZenriNex.ChangeStatus.Existing;
        return (ZenriNex.ChangeStatus)storage["___ChangeStatus"]; 
        }
      set { storage["___ChangeStatus"] = value; } 
    }

    /// <summary>
    /// Explicit ISupportsSaxda export that casts the base export to IDataSource.
    /// </summary>
    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() 
    {
      return (ZenriNex.IDataSource)base.ExportData();
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class BaseField
    {
      private string field;
      public BaseField(string field) 
      {
        this.field = field;  
      }
      
      /// <summary>
      /// Lets a field object stand where a field name string is expected, as in IsPresent and the
      /// sequence's Sort; converting a null reference throws.
      /// </summary>
      public static implicit operator string (BaseField bf)
      {
        return bf.field;
      }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class Fields
    {

      /// <summary>
      /// Shared field objects whose string form is the storage key that the matching property uses.
      /// </summary>
      public static TextField Text = new TextField("Text");
      public static IDField ID = new IDField("ID");
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class TextField : BaseField
    {
    	public TextField(string a) : base(a)
    	{
    	}
    } 
    [ZenriNex.CeliumGeneratedAttribute()]
    public class IDField : BaseField
    {
    	public IDField(string a) : base(a)
    	{
    	}
    } 
    [ZenriNex.CeliumGeneratedAttribute()]
    public class Predicate {
       public string Text;
     }
    [ZenriNex.CeliumGeneratedAttribute()]
    public class Pred {
       /// <summary>
       /// Builds equality text with the value in double quotes; for example, Text("abc") gives Text
       /// ="abc". A null value throws on ToString.
       /// </summary>
       public static Predicate Text(string val) { string quote = "\""; Predicate ret = new Predicate(); ret.Text = "Text =" + quote+ val.ToString ()+ quote; return ret;}
       public static Predicate ID(string val) { string quote = "\""; Predicate ret = new Predicate(); ret.Text = "ID =" + quote+ val.ToString ()+ quote; return ret;}
	} 

    public bool IsPresent (BaseField field)
    {
      return IsPresent ( (string) field);  
    }

	  public bool IsPresent (string fieldName)
	  {
	    // True only for fields that some ImportData call found data for.
	    return initializedFields.Contains(fieldName);
	  }

    /// <summary>
    /// Looks the complex type up again through the app's host on every call, using the same
    /// namespace id and element name as the app constructor.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
    {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ImportSpreadsheet");
    }
 
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
    {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ImportSpreadsheet").FindField(fieldName);
    }

    /// <summary>
    /// Accepts only IDataSourceNode input and throws InvalidCastException otherwise. With copyData,
    /// a new XmlInfoSet under this record's current schema takes the data. Without it, storage
    /// becomes the source itself, which must then be an XmlInfoSet, so later edits write into the
    /// source.
    /// </summary>
    public override void ImportData(ZenriNex.IDataSource data, bool copyData)
    {
      if (!(data is ZenriNex.IDataSourceNode)) { throw new InvalidCastException(); }
      if (copyData)
      {
      	ZenriNex.XmlInfoSet Ret = new ZenriNex.XmlInfoSet();
        Ret.Schema = this.Schema;
        Ret.SchemaElementName = SchemaElementName;
        Ret.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
        storage = Ret;
      }
      else
        storage = (ZenriNex.XmlInfoSet)data;

      //Mark which fields have been initialized
    	foreach (ZenriNex.Schema.ElementField ef in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
        if (data.GetChildData(ef.Name) != null)
          initializedFields[ef.Name] = true;
    }


    public override ZenriNex.Schema Schema
    {
      get { return storage.Schema; }
      set { storage.Schema = value; }
    }
    public override string SchemaElementName
    {
      get { return storage.SchemaElementName; }
      set { storage.SchemaElementName = value; }
    }
    /// <summary>
    /// Always overwrites the status with Updated, even on a record that Add marked New. It then
    /// creates the changed-field Hashtable on first use, treating null or DBNull as absent; a
    /// repeated name just sets the same key again.
    /// </summary>
    public override void ChangedField(string fieldName)
    {
      ChangeStatus = ZenriNex.ChangeStatus.Updated;
      if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
      {
        storage[ChangedFieldsID] = new Hashtable();
      }
      Hashtable ret = (Hashtable)storage[ChangedFieldsID];
      ret[fieldName] = true;
    }

    /// <summary>
    /// Returns a new services object bound to the host on every call.
    /// </summary>
    public BL__ImportSpreadsheetTypeServices Services(ZenriNex.IApplicationRepository app)
    {
      return new BL__ImportSpreadsheetTypeServices(app.Host);
    }
		
  /// <summary>
  /// A missing or DBNull value reads as an empty string; the setter records the edit through
  /// ChangedField.
  /// </summary>
  public string Text
    {
      get {
        
        object ret = storage["Text" ];
        if (ret == null || ret == DBNull.Value) { return "";}
        return (string)ret; 
      }
      set {
        storage["Text"] = value;
        ChangedField("Text");
      }
    }
  public string ID
    {
      get {
        
        object ret = storage["ID" ];
        if (ret == null || ret == DBNull.Value) { return "";}
        return (string)ret; 
      }
      set {
        storage["ID"] = value;
        ChangedField("ID");
      }
    }
    /// <summary>
    /// Explicit ISupportsSaxda import, handed to the base class overload.
    /// </summary>
    void ZenriNex.ISupportsSaxda.ImportData (ZenriNex.IDataSource data)
    {
      base.ImportData (data);
    }
  }

}
