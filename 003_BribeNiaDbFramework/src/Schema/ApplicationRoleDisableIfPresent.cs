/*
 * Wraps one record in an XmlInfoSet `storage` and exposes its six values as typed properties that
 * read and write keys of that set. Each property setter calls ChangedField, which marks the record
 * Modified and adds the field name to a Hashtable kept inside `storage` under ChangedFieldsID.
 * GetChanges reads that table to build a second record holding only the changed values. ImportData
 * fills `initializedFields` with the fields the source actually carried, and IsPresent answers
 * from it. The nested Pred and Fields classes supply filter text and field-name tokens for
 * queries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Linq;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.DbFramework.Schema
{
  [CeliumGenerated]
  [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRoleDisableIfPresent")]
  public class ApplicationRoleDisableIfPresent : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationRoleDisableIfPresent
  {
    [CeliumGenerated] 
    public class QueryRequest : QuerySource.QueryRequestDetails
    {
      /// <summary>
      /// Copies the current field array into a list, appends one reference with the given
      /// aggregate, and writes a new array back, so each call allocates a fresh array and a null
      /// list starts empty.
      /// </summary>
      public void AddField(BaseField field, AggregateType aggType)
      {
        List<FieldReference> fields = (Fields == null) ? new List<FieldReference>() : new List<FieldReference>(Fields);
        FieldReference fr = new FieldReference((string) field);
        fr.AggregateType = aggType;
        fields.Add(fr);
        Fields = fields.ToArray();
      }
    } // QueryRequest class 

    /// <summary>
    /// Set to true only on the records that GetChanges builds.
    /// </summary>
    public bool ChangesOnly;
    IQueryEngineHost host;
    /// <summary>
    /// Keys are field names found in imported data. Property setters never add to it, so IsPresent
    /// reports what was imported, not what was assigned later.
    /// </summary>
    Hashtable initializedFields = new Hashtable();
    /// <summary>
    /// Storage key of the changed-name Hashtable. It sits in the same set as the field values, so
    /// it must not clash with a field name.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";

    public ApplicationRoleDisableIfPresent(IApplicationRepository app)
    {
      storage = new XmlInfoSet();
      host = app.Host;
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "ApplicationRoleDisableIfPresent";
      App = app; 
    }

    /// <summary>
    /// Sets no App or host, so only the schema and element name come from the arguments.
    /// </summary>
    public ApplicationRoleDisableIfPresent(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
    {
      storage = new XmlInfoSet();
      Schema = schema;
      SchemaElementName = ctype.Name;
    }

    /// <summary>
    /// Assigns no storage.
    /// </summary>
    public ApplicationRoleDisableIfPresent()
    {
    }

    public ApplicationRoleDisableIfPresent(IDataSource source) : this(source, true) { }

    /// <summary>
    /// The source must also implement IProvidesSchema, or the casts after the import throw
    /// InvalidCastException.
    /// </summary>
    public ApplicationRoleDisableIfPresent(IDataSource source, bool copy)
    {
      storage = new XmlInfoSet();
      ImportData(source, copy);

      Schema = ((IProvidesSchema)source).Schema;
      SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
    }

    /// <summary>
    /// Works only for a record that has a schema, because the element is looked up through it. A
    /// record with status None, or with no changed-name table, gives back an empty record. For
    /// example, after Role and ID are set, the result holds just those two values.
    /// </summary>
    public ApplicationRoleDisableIfPresent GetChanges()
    {
      ApplicationRoleDisableIfPresent _p = new ApplicationRoleDisableIfPresent(Schema, Schema.FindElement(this.SchemaElementName));
      _p.ChangesOnly = true;
      
      if (this.ChangeStatus == ChangeStatus.None)
        return _p;
      if (storage.Contains(ChangedFieldsID))
      {
        Hashtable _changedFields = (Hashtable) storage[ChangedFieldsID];
        foreach (string _name in _changedFields.Keys)
          _p.storage[_name] = storage[_name];
        return _p;
      }

      return _p; 
    }

    public ChangeStatus ChangeStatus
    {
  			// Defaults to None until a status is written.
  			get { return storage.Contains("___ChangeStatus") ? (ChangeStatus) storage["___ChangeStatus"] : ChangeStatus.None; }
  			set { storage["___ChangeStatus"] = value; }
  	}

    IDataSource ISupportsSaxda.ExportData()
    {
      return base.ExportData();
    }
    
    /// <summary>
    /// Holds one field name. The implicit conversion to string lets these tokens go wherever a name
    /// is expected, such as IsPresent, AddField or a sequence's Sort.
    /// </summary>
    [CeliumGenerated]
    public class BaseField {
      string field;
      public BaseField(string field)
      {
        this.field = field;
      }
      public static implicit operator string (BaseField bf)
      {
        return bf.field;
      }
    }
    
    [CeliumGenerated]
    public class Predicate {
     
      public string Text;
      
    }
    
    [CeliumGenerated]
    public class Pred 
    {
    
      /// <summary>
      /// Builds text of the form name, space, equals sign, then the value in double quotes. For
      /// example, Role("admin") yields Role ="admin".
      /// </summary>
      public static Predicate Role(string val)
      {
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "Role =" + q + val.ToString() +q;
        return p;
      }
    
      public static Predicate _CreatedBy(string val)
      {
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "_CreatedBy =" + q + val.ToString() +q;
        return p;
      }
    
      /// <summary>
      /// The value is written with DateTime.ToString(), so the text follows the current culture's
      /// date format.
      /// </summary>
      public static Predicate _CreatedDate(System.DateTime val)
      {
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "_CreatedDate =" + q + val.ToString() +q;
        return p;
      }
    
      public static Predicate _ModifiedBy(string val)
      {
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "_ModifiedBy =" + q + val.ToString() +q;
        return p;
      }
    
      public static Predicate _ModifiedDate(System.DateTime val)
      {
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "_ModifiedDate =" + q + val.ToString() +q;
        return p;
      }
    
      public static Predicate ID(string val)
      {
        string q = "\"";
        Predicate p = new Predicate();
        p.Text = "ID =" + q + val.ToString() +q;
        return p;
      }
    } 
    
    [CeliumGenerated]
    public class Fields 
    {
      /// <summary>
      /// Each token's name equals the storage key that the matching property uses.
      /// </summary>
      public static RoleField  Role = new RoleField("Role");
      public static _CreatedByField  _CreatedBy = new _CreatedByField("_CreatedBy");
      public static _CreatedDateField  _CreatedDate = new _CreatedDateField("_CreatedDate");
      public static _ModifiedByField  _ModifiedBy = new _ModifiedByField("_ModifiedBy");
      public static _ModifiedDateField  _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
      public static IDField  ID = new IDField("ID");
      
    }
    
    [CeliumGenerated]
    public class RoleField : BaseField 
    {
      public RoleField(string a) : base(a) {}
    }
    
    [CeliumGenerated]
    public class _CreatedByField : BaseField 
    {
      public _CreatedByField(string a) : base(a) {}
    }
    
    [CeliumGenerated]
    public class _CreatedDateField : BaseField 
    {
      public _CreatedDateField(string a) : base(a) {}
    }
    
    [CeliumGenerated]
    public class _ModifiedByField : BaseField 
    {
      public _ModifiedByField(string a) : base(a) {}
    }
    
    [CeliumGenerated]
    public class _ModifiedDateField : BaseField 
    {
      public _ModifiedDateField(string a) : base(a) {}
    }
    
    [CeliumGenerated]
    public class IDField : BaseField 
    {
      public IDField(string a) : base(a) {}
    }
    
    
    public bool IsPresent(BaseField field)
    {
      return IsPresent((string) field);
    }

    public bool IsPresent(string fieldName)
    {
      return initializedFields.Contains(fieldName);
    }


      
    
    
    /// <summary>
    /// Static lookups need an AppObjects to reach the host, because there is no instance whose
    /// schema could be used.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
    {
      IQueryEngineHost host = app.Host;
      return host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationRoleDisableIfPresent");
    }
    
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
    {
        IQueryEngineHost host = app.Host;
        return host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationRoleDisableIfPresent").FindField(fieldName);
    }
            
    public override void ImportData(IDataSource data, bool copyData)
    {
      // Only single nodes are accepted. Anything else throws before `storage` is touched.
      if (!(data is IDataSourceNode))
        throw new InvalidCastException();

      if (copyData)
      {
        XmlInfoSet set = new XmlInfoSet();
        set.Schema = Schema;
        set.SchemaElementName = SchemaElementName;
        // A copy takes this record's current schema and element name, and passes ChangedFieldsID
        // on to the set's import.
        set.ImportData(data as IDataSourceNode, ChangedFieldsID);
        
        storage = set;
      }
      else
        
        storage = (XmlInfoSet) data;

      // Marks each schema field whose child data is non-null. Earlier entries are never cleared,
      // so importing twice keeps names from both sources.
      foreach (ZenriNex.Schema.ElementField f in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
        if (data.GetChildData(f.Name) != null)
          initializedFields[f.Name] = true;
    }

    public override ZenriNex.Schema Schema
    {
      // Kept in `storage`, so replacing `storage` in ImportData also replaces the schema this
      // returns.
      get { return storage.Schema; }
      set { storage.Schema = value; }
    }

    public override string SchemaElementName
    {
      get { return storage.SchemaElementName; }
      set { storage.SchemaElementName = value; }
    }

    public override void ChangedField(string fieldName)
    {
      // Overwrites any earlier status, including New.
      this.ChangeStatus = ChangeStatus.Modified;

      // Creates the changed-name table the first time a field changes, whether the key is missing
      // or holds DBNull.
      if ((storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null))
        storage[ChangedFieldsID] = new Hashtable();

      Hashtable _changedFields = (Hashtable) storage[ChangedFieldsID];
      _changedFields[fieldName] = true;
    }
    public ApplicationRoleDisableIfPresentTypeServices Services(IApplicationRepository app)
    {
      return new ApplicationRoleDisableIfPresentTypeServices(app.Host);
    }

    public string Role
    {
      // Null and DBNull both read as an empty string. The setter records a change even when the
      // value is the same.
      get { return (storage["Role"] == null || storage["Role"] == DBNull.Value) ? "" : (string) storage["Role"]; }
      set
      {
        storage["Role"] = value; ChangedField("Role");
      }
    }

    public string _CreatedBy
    {
      get { return (storage["_CreatedBy"] == null || storage["_CreatedBy"] == DBNull.Value) ? "" : (string) storage["_CreatedBy"]; }
      set
      {
        storage["_CreatedBy"] = value; ChangedField("_CreatedBy");
      }
    }

    public DateTime _CreatedDate
    {
      // A missing date reads as Utility.NullDate instead of throwing on the cast.
      get { return (storage["_CreatedDate"] == null || storage["_CreatedDate"] == DBNull.Value) ? Utility.NullDate : (DateTime) storage["_CreatedDate"]; }
      set
      {
        storage["_CreatedDate"] = value; ChangedField("_CreatedDate");
      }
    }

    public string _ModifiedBy
    {
      get { return (storage["_ModifiedBy"] == null || storage["_ModifiedBy"] == DBNull.Value) ? "" : (string) storage["_ModifiedBy"]; }
      set
      {
        storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy");
      }
    }

    public DateTime _ModifiedDate
    {
      get { return (storage["_ModifiedDate"] == null || storage["_ModifiedDate"] == DBNull.Value) ? Utility.NullDate : (DateTime) storage["_ModifiedDate"]; }
      set
      {
        storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate");
      }
    }

    public string ID
    {
      get { return (storage["ID"] == null || storage["ID"] == DBNull.Value) ? "" : (string) storage["ID"]; }
      set
      {
        storage["ID"] = value; ChangedField("ID");
      }
    }
    void ISupportsSaxda.ImportData(IDataSource data) { base.ImportData(data); }
  }
}
