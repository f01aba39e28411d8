/*
 * Wraps one BL__ImportXML record, with a SelectXMLFile file field and an ID string field, around
 * an XmlInfoSet kept in storage. Setting either property writes the value and calls ChangedField,
 * which marks the record Updated and records the field name under ___ChangedFields. GetChanges
 * copies just those fields into a new record. ImportData copies or adopts a source node and notes
 * which schema fields it held, and IsPresent answers from that set. The nested types give named
 * field objects, quoted predicate text and query field lists.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema 
{
  /// <summary>
  /// ChangedFieldsID names the storage entry that holds the Hashtable of edited field names; change
  /// status, schema and element name also live in storage.
  /// </summary>
  [ZenriNex.CeliumGeneratedAttribute()]
  [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ImportXML")]
  public class BL__ImportXML: ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBL__ImportXML{private const string ChangedFieldsID = "___ChangedFields";
    /// <summary>
    /// Set true by GetChanges on the partial record it returns.
    /// </summary>
    public bool ChangesOnly = false;
    

    [ZenriNex.CeliumGeneratedAttribute()]
    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
    {
      /// <summary>
      /// Rebuilds Fields as a new array with one more reference, carrying the given aggregate; a
      /// null Fields starts from empty, so a first call gives a one-element array.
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
    /// Assigned only by the app constructor.
    /// </summary>
    private ZenriNex.IQueryEngineHost host;
    /// <summary>
    /// Fields found non-null in a source by ImportData; property setters do not add to it.
    /// </summary>
    private Hashtable initializedFields = new Hashtable();
    /// <summary>
    /// Starts with an empty XmlInfoSet and takes the schema from the app's host by the namespace id
    /// that GetCType also uses.
    /// </summary>
    public BL__ImportXML(ZenriNex.IApplicationRepository app)
    {
      storage = new ZenriNex.XmlInfoSet();
      host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__ImportXML";
      App = app;
    }

    /// <summary>
    /// Empty record for a given schema and complex type, with no host or App; GetChanges builds its
    /// result this way.
    /// </summary>
    public BL__ImportXML(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
    {
      storage = new ZenriNex.XmlInfoSet();
      this.Schema = schema;
      SchemaElementName = ctype.Name;
    }


    public BL__ImportXML() {}


    public BL__ImportXML(ZenriNex.IDataSource source) : this (source, true) 
    {
    }

    /// <summary>
    /// ImportData runs first because it replaces storage; the source's schema and element name are
    /// then applied to whichever storage it left.
    /// </summary>
    public BL__ImportXML(ZenriNex.IDataSource source, bool copy) 
    {
      storage = new ZenriNex.XmlInfoSet();
      ImportData(source, copy);
      this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
      SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
    }

    /// <summary>
    /// Copies only the fields named under ___ChangedFields; for example, after SelectXMLFile is set
    /// on a loaded record the result holds SelectXMLFile alone. An Existing record, or one without
    /// the list, gives an empty record, and the result reads as Existing because ___ChangeStatus is
    /// not copied.
    /// </summary>
    public BL__ImportXML GetChanges()
    {
      BL__ImportXML ret = new BL__ImportXML(this.Schema, this.Schema.FindElement(SchemaElementName));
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
    /// Lives in storage under ___ChangeStatus; a record with no such entry reads as Existing.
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
    /// Explicit ISupportsSaxda export that casts the base result to IDataSource.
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
      /// Gives the field name wherever a string is needed, as in IsPresent and the sequence's Sort;
      /// a null reference throws.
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
      /// Shared field objects whose names match the storage keys the properties use.
      /// </summary>
      public static SelectXMLFileField SelectXMLFile = new SelectXMLFileField("SelectXMLFile");
      public static IDField ID = new IDField("ID");
    }


    [ZenriNex.CeliumGeneratedAttribute()]
    public class SelectXMLFileField : BaseField
    {
    	public SelectXMLFileField(string a) : base(a)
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
       /// Each builds equality text with the value quoted, such as ID("7") giving ID ="7";
       /// SelectXMLFile uses the FileData's ToString, and a null value throws.
       /// </summary>
       public static Predicate SelectXMLFile(ZenriNex.FileData val) { string quote = "\""; Predicate ret = new Predicate(); ret.Text = "SelectXMLFile =" + quote+ val.ToString ()+ quote; return ret;}
       public static Predicate ID(string val) { string quote = "\""; Predicate ret = new Predicate(); ret.Text = "ID =" + quote+ val.ToString ()+ quote; return ret;}
	  
    }

    public bool IsPresent (BaseField field)
    {
      return IsPresent ( (string) field);  
    }

    /// <summary>
    /// True only if some ImportData call found data for this field.
    /// </summary>
    public bool IsPresent (string fieldName)
	  {
	    return initializedFields.Contains(fieldName);
	  }

    /// <summary>
    /// Looks the complex type up again through the app's host each time, by the same namespace id
    /// and element name as the app constructor.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
    {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ImportXML");
    }
 
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
    {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ImportXML").FindField(fieldName);
    }

    /// <summary>
    /// Throws InvalidCastException unless given an IDataSourceNode. With copyData, the node is
    /// imported into a new XmlInfoSet under this record's schema. Otherwise the source itself, cast
    /// to XmlInfoSet, becomes storage, so edits here change the source.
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
    /// Sets the status to Updated on every call, replacing a New status. The changed-field
    /// Hashtable is created when the entry is null or DBNull, and repeat names reuse one key.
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
    /// Creates a fresh services object on the host each time.
    /// </summary>
    public BL__ImportXMLTypeServices Services(ZenriNex.IApplicationRepository app)
    {
      return new BL__ImportXMLTypeServices(app.Host);
    }
		
  /// <summary>
  /// A missing or DBNull value reads as null, unlike ID, which reads as an empty string; a stored
  /// value of another type fails the FileData cast.
  /// </summary>
  public ZenriNex.FileData SelectXMLFile
    {
      get {
        
        object ret = storage["SelectXMLFile" ];
        if (ret == null || ret == DBNull.Value) { return null;}
        return (ZenriNex.FileData)ret; 
      }
      set {
        storage["SelectXMLFile"] = value;
        ChangedField("SelectXMLFile");
      }
    }
  /// <summary>
  /// A missing or DBNull value reads as an empty string; the setter logs the field through
  /// ChangedField.
  /// </summary>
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
    /// Explicit ISupportsSaxda import, delegated to the base class.
    /// </summary>
    void ZenriNex.ISupportsSaxda.ImportData (ZenriNex.IDataSource data)
    {
      base.ImportData (data);
    }
  }
}
