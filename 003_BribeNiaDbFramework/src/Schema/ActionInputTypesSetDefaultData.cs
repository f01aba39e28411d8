/*
 * Wraps one ActionInputTypesSetDefaultData record held in an XmlInfoSet and exposes its fields as
 * typed properties. Each property setter writes to storage and calls ChangedField. ChangedField
 * marks the record Modified and adds the field name to a hashtable kept in storage under a
 * reserved key. GetChanges copies only those recorded fields into a new record. ChangeStatus also
 * lives in storage under a reserved key, so it travels with the stored data. Nested types supply
 * field-name constants (Fields), predicate text (Pred) and a query request builder.
 */
using System;
using System.Collections;
using System.Windows;
using System.Xml.Serialization;
using System.Collections.Generic;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema {
				[CeliumGenerated()]
				[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesSetDefaultData")]
				public class ActionInputTypesSetDefaultData : BaseNode, IProvidesSchema, ISupportsSaxda, IActionInputTypesSetDefaultData  {
    /// <summary>
    /// Reserved storage key for the hashtable of changed field names; ImportData also passes it to
    /// XmlInfoSet.ImportData.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
public bool ChangesOnly;
    private ZenriNex.IQueryEngineHost host;
    /// <summary>
    /// Names of fields that held data when ImportData ran. IsPresent reads this; property setters
    /// never add to it, and it is never cleared.
    /// </summary>
    private Hashtable initializedFields = new Hashtable();
    /// <summary>
    /// Creates empty storage, binds the schema by its namespace key through the host, and sets
    /// base.App.
    /// </summary>
    public ActionInputTypesSetDefaultData(ZenriNex.IApplicationRepository app) {
      storage = new XmlInfoSet();
      host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "ActionInputTypesSetDefaultData";

      base.App = app;
    }

           /// <summary>
           /// Makes an empty record of the given element type; GetChanges uses this to build its
           /// result.
           /// </summary>
           public ActionInputTypesSetDefaultData(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
      storage = new XmlInfoSet();
      this.Schema = schema;
      SchemaElementName = ctype.Name;
    }

 
    /// <summary>
    /// Leaves storage unassigned, so storage-backed members fail until something assigns it.
    /// </summary>
    public ActionInputTypesSetDefaultData() {
    }
    public ActionInputTypesSetDefaultData(IDataSource source) : this(source, true) { }
    /// <summary>
    /// Storage must exist before ImportData, because the copy path reads this.Schema and
    /// SchemaElementName from it. Those are still unset at that point and are taken from the source
    /// afterwards. The source must implement IProvidesSchema or the casts throw.
    /// </summary>
    public ActionInputTypesSetDefaultData(IDataSource source, bool copy) {
      storage = new XmlInfoSet();
      ImportData(source, copy);
      this.Schema = ((IProvidesSchema)source).Schema;
      SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
    }

    [CeliumGenerated()]
    public class QueryRequest : QuerySource.QueryRequestDetails {
      /// <summary>
      /// Copies the current Fields array, or starts empty when it is null, then appends the
      /// reference and stores a new array, so an array handed out earlier is not changed.
      /// </summary>
      public void AddField(BaseField field, AggregateType aggType) {
        List<FieldReference> list = (Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields));
        FieldReference f = new FieldReference(field);
        f.AggregateType = aggType;
        
        list.Add(f);
        Fields = list.ToArray();
      }
    }
    
    /// <summary>
    /// Returns an empty record of the same type when the status is None. Otherwise it copies each
    /// field named in the changed-fields table; after setting App and ID, only App and ID are
    /// copied. ChangeStatus itself is not copied, so the result reads None. A record marked New
    /// without any setter call yields an empty record.
    /// </summary>
    public ActionInputTypesSetDefaultData GetChanges() {
      ActionInputTypesSetDefaultData dtype = 
        new ActionInputTypesSetDefaultData(this.Schema, 
        this.Schema.FindElement(this.SchemaElementName));
      dtype.ChangesOnly = true;
      if (ChangeStatus == ChangeStatus.None) {
        return dtype;
      }

      if (storage.Contains(ChangedFieldsID)) {
        Hashtable ht = (Hashtable)storage[ChangedFieldsID];
        foreach (string fld in ht.Keys) {
          dtype.storage[fld] = storage[fld];
        }
        return dtype;
      }
      return dtype;
    }

    /// <summary>
    /// A missing status key reads as None.
    /// </summary>
    public ZenriNex.ChangeStatus ChangeStatus {
      get {
        if (!storage.Contains("___ChangeStatus")) {
          return ZenriNex.ChangeStatus.None;
        }
        return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
      }
      set {
        storage["___ChangeStatus"] = value;
      }
    } 
    IDataSource ISupportsSaxda.ExportData() {
      return base.ExportData();
    }
    
    /// <summary>
    /// Reflects only which fields had data at import time, not later assignments.
    /// </summary>
    public bool IsPresent(BaseField field) {
      return IsPresent((string)field);
    }
    
    public bool IsPresent(string fieldName) {
      return this.initializedFields.Contains(fieldName);
    }
        
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesSetDefaultData");
    }
     
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesSetDefaultData").FindField(fieldName);
    }
    
    /// <summary>
    /// Only nodes are accepted; anything else throws InvalidCastException. The copy path imports
    /// into a new info set carrying this record's current schema and element name. The other path
    /// adopts data, which must be an XmlInfoSet.
    /// </summary>
    public override void ImportData(IDataSource data, bool copyData) {
      if (!(data is ZenriNex.IDataSourceNode)) {
        throw new InvalidCastException();
      }

           
      if (copyData) {
        XmlInfoSet myData = new XmlInfoSet();
        myData.Schema = this.Schema;
        myData.SchemaElementName = this.SchemaElementName;
        myData.ImportData(data as IDataSourceNode, ChangedFieldsID);
        storage = myData;
      }
      else {
        storage = (XmlInfoSet)data;
      }
      
      // Field presence is read against the source's schema element, not this.Schema, and a field
      // counts when GetChildData returns non-null.
      foreach (ZenriNex.Schema.ElementField fld in 
        ((IProvidesSchema)data).Schema.FindElement(
        ((IProvidesSchema)data).SchemaElementName).Fields.Values) {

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

    public override string SchemaElementName {
      get {
        return storage.SchemaElementName;
      }
      set {
        storage.SchemaElementName = value;
      }
    }
    
    /// <summary>
    /// Sets Modified whatever the previous status was, including New. The table is created on first
    /// use, with null and DBNull both counting as absent. Setting the same field twice leaves a
    /// single entry.
    /// </summary>
    public override void ChangedField(string fieldName) {
      this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
      if (storage[ChangedFieldsID] == DBNull.Value 
        || storage[ChangedFieldsID] == null) {
        storage[ChangedFieldsID] = new Hashtable();
      }
      Hashtable ht = (Hashtable)storage[ChangedFieldsID];
      ht[fieldName] = true;
    }    

    [CeliumGenerated()]
    public class BaseField {
      private string field;
      public BaseField(string field) { this.field = field; }
      public static implicit operator string(BaseField bf) {
        return bf.field;
      }
    }
   
    [CeliumGenerated()]
    public class Predicate {
    public string Text;
  }
  
  [CeliumGenerated()]
  public class Pred {
  public static Predicate App(string val) {
  string quot = "\"";
  Predicate p = new Predicate();
  p.Text = "App =" + quot + val.ToString() + quot;
  return p;
}
  public static Predicate UserName(string val) {
  string quot = "\"";
  Predicate p = new Predicate();
  p.Text = "UserName =" + quot + val.ToString() + quot;
  return p;
}
  public static Predicate Password(string val) {
  string quot = "\"";
  Predicate p = new Predicate();
  p.Text = "Password =" + quot + val.ToString() + quot;
  return p;
}
  public static Predicate _CreatedBy(string val) {
  string quot = "\"";
  Predicate p = new Predicate();
  p.Text = "_CreatedBy =" + quot + val.ToString() + quot;
  return p;
}
  public static Predicate _CreatedDate(DateTime val) {
  string quot = "\"";
  Predicate p = new Predicate();
  p.Text = "_CreatedDate =" + quot + val.ToString() + quot;
  return p;
}
  public static Predicate _ModifiedBy(string val) {
  string quot = "\"";
  Predicate p = new Predicate();
  p.Text = "_ModifiedBy =" + quot + val.ToString() + quot;
  return p;
}
  public static Predicate _ModifiedDate(DateTime val) {
  string quot = "\"";
  Predicate p = new Predicate();
  p.Text = "_ModifiedDate =" + quot + val.ToString() + quot;
  return p;
}
  public static Predicate ID(string val) {
  string quot = "\"";
  Predicate p = new Predicate();
  p.Text = "ID =" + quot + val.ToString() + quot;
  return p;
}
}
    
    [CeliumGenerated()]
    public class AppField : BaseField {
      public AppField(string a) : base(a) {}
    }
    
    [CeliumGenerated()]
    public class UserNameField : BaseField {
      public UserNameField(string a) : base(a) {}
    }
    
    [CeliumGenerated()]
    public class PasswordField : BaseField {
      public PasswordField(string a) : base(a) {}
    }
    
    [CeliumGenerated()]
    public class _CreatedByField : BaseField {
      public _CreatedByField(string a) : base(a) {}
    }
    
    [CeliumGenerated()]
    public class _CreatedDateField : BaseField {
      public _CreatedDateField(string a) : base(a) {}
    }
    
    [CeliumGenerated()]
    public class _ModifiedByField : BaseField {
      public _ModifiedByField(string a) : base(a) {}
    }
    
    [CeliumGenerated()]
    public class _ModifiedDateField : BaseField {
      public _ModifiedDateField(string a) : base(a) {}
    }
    
    [CeliumGenerated()]
    public class IDField : BaseField {
      public IDField(string a) : base(a) {}
    }
    
    [CeliumGenerated()]
    public class Fields {
      public static AppField App = new AppField("App");
      public static UserNameField UserName = new UserNameField("UserName");
      public static PasswordField Password = new PasswordField("Password");
      public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
      public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
      public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
      public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
      public static IDField ID = new IDField("ID");
}
      
    /// <summary>
    /// Builds a new services object from the application's host on each call.
    /// </summary>
    public ActionInputTypesSetDefaultDataTypeServices Services(ZenriNex.IApplicationRepository app) {
         return new ActionInputTypesSetDefaultDataTypeServices(app.Host);
    }
    void ISupportsSaxda.ImportData(IDataSource data) {
      base.ImportData(data);
    }
       /// <summary>
       /// Missing or DBNull values read as an empty string; the setter records the change through
       /// ChangedField.
       /// </summary>
       public string App {
        get {
          object val = storage["App"];
          if (val == null || val == DBNull.Value) {
            return "";
          }
          return (string)val;
        }
        set {
          storage["App"] = value;
                    ChangedField("App");
        }
      }
      
       public string UserName {
        get {
          object val = storage["UserName"];
          if (val == null || val == DBNull.Value) {
            return "";
          }
          return (string)val;
        }
        set {
          storage["UserName"] = value;
                    ChangedField("UserName");
        }
      }
      
       public string Password {
        get {
          object val = storage["Password"];
          if (val == null || val == DBNull.Value) {
            return "";
          }
          return (string)val;
        }
        set {
          storage["Password"] = value;
                    ChangedField("Password");
        }
      }
      
       public string _CreatedBy {
        get {
          object val = storage["_CreatedBy"];
          if (val == null || val == DBNull.Value) {
            return "";
          }
          return (string)val;
        }
        set {
          storage["_CreatedBy"] = value;
                    ChangedField("_CreatedBy");
        }
      }
      
       /// <summary>
       /// A missing or DBNull value reads as Utility.NullDate rather than a default DateTime.
       /// </summary>
       public DateTime _CreatedDate {
        get {
          object val = storage["_CreatedDate"];
          if (val == null || val == DBNull.Value) {
            return Utility.NullDate;
          }
          return (DateTime)val;
        }
        set {
          storage["_CreatedDate"] = value;
                    ChangedField("_CreatedDate");
        }
      }
      
       public string _ModifiedBy {
        get {
          object val = storage["_ModifiedBy"];
          if (val == null || val == DBNull.Value) {
            return "";
          }
          return (string)val;
        }
        set {
          storage["_ModifiedBy"] = value;
                    ChangedField("_ModifiedBy");
        }
      }
      
       /// <summary>
       /// Same pattern as _CreatedDate: missing values read as Utility.NullDate, and the setter
       /// records the change.
       /// </summary>
       public DateTime _ModifiedDate {
        get {
          object val = storage["_ModifiedDate"];
          if (val == null || val == DBNull.Value) {
            return Utility.NullDate;
          }
          return (DateTime)val;
        }
        set {
          storage["_ModifiedDate"] = value;
                    ChangedField("_ModifiedDate");
        }
      }
      
       /// <summary>
       /// Same pattern as App: missing values read as an empty string, and setting records ID as
       /// changed.
       /// </summary>
       public string ID {
        get {
          object val = storage["ID"];
          if (val == null || val == DBNull.Value) {
            return "";
          }
          return (string)val;
        }
        set {
          storage["ID"] = value;
                    ChangedField("ID");
        }
      }
      }
}
