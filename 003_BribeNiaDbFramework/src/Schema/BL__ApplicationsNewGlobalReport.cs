/*
 * Represents one BL__ApplicationsNewGlobalReport record with string fields Name, Tab and ID, held
 * in an XmlInfoSet named storage. Every setter writes its value and then calls ChangedField, which
 * marks the record Changed and adds the field name to a Hashtable kept inside storage under
 * ChangedFieldsID. GetChanges later reads that table to build a copy holding only the changed
 * fields. ImportData either copies or adopts a source node and notes which schema fields the
 * source actually carried, which IsPresent then reports. Nested types supply field-name tokens,
 * quoted predicate text and a query request that gathers aggregated fields.
 */
namespace BribeNia.DbFramework.Schema {
   using System;
   using ZenriNex;
   using System.Xml.Serialization;

[CeliumGenerated]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__ApplicationsNewGlobalReport")]
public class BL__ApplicationsNewGlobalReport : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__ApplicationsNewGlobalReport {

   /// <summary>
   /// Storage key of the changed-field table; it is also passed to XmlInfoSet.ImportData when
   /// copying.
   /// </summary>
   const string ChangedFieldsID = "___ChangedFields";
   public bool ChangesOnly = false;
   private IQueryEngineHost host;
   /// <summary>
   /// Names of fields that had data at import time; setters don't add to it, so IsPresent reflects
   /// only imported data.
   /// </summary>
   private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
   
    public BL__ApplicationsNewGlobalReport (IApplicationRepository app)
    {
       storage = new XmlInfoSet();
       host = app.Host;
       this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
       SchemaElementName="BL__ApplicationsNewGlobalReport";
       App=app;
    }

    /// <summary>
    /// GetChanges uses this to create an empty record that shares this record's schema, with the
    /// element name taken from the complex type's Name.
    /// </summary>
    public BL__ApplicationsNewGlobalReport(Schema schema, Schema.ComplexType ctype)
    {
       storage = new XmlInfoSet();
       Schema = schema;
       SchemaElementName = ctype.Name;
    }

    /// <summary>
    /// Leaves storage unassigned, so any member that reads storage, Schema included, needs storage
    /// set first.
    /// </summary>
    public BL__ApplicationsNewGlobalReport()
    {
    }

    public BL__ApplicationsNewGlobalReport(IDataSource source)
    : this(source, true)
    {
    }

    public BL__ApplicationsNewGlobalReport(IDataSource source, bool copy)
    {
      storage = new XmlInfoSet();
      ImportData(source, copy);
      // Schema and element name are read from the source after ImportData, so they land on
      // whichever storage ImportData installed; the source must implement IProvidesSchema or this
      // line throws.
      this.Schema = (source as IProvidesSchema).Schema;
      SchemaElementName = (source as IProvidesSchema).SchemaElementName;
      
    }
   
   
    public BL__ApplicationsNewGlobalReport GetChanges()
   {
   BL__ApplicationsNewGlobalReport retVal = new BL__ApplicationsNewGlobalReport(this.Schema, this.Schema.FindElement(SchemaElementName)); 
   
   retVal.ChangesOnly = true;
   
   // An unchanged record yields an empty record flagged ChangesOnly.
   if (ChangeStatus == ChangeStatus.Unchanged)
   {
    return retVal;
   }
   
   if (storage.Contains(ChangedFieldsID))
   {
       System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
       // For example, after only Name was set, the table holds just Name, so retVal.storage
       // receives only the Name value.
       foreach(string fieldName in changedFields.Keys)
       {
       retVal.storage[fieldName] = storage[fieldName];
       }
       return retVal;
   }

   // A changed record with no changed-field table also yields an empty ChangesOnly record.
   return retVal;
   }
   
  public ChangeStatus ChangeStatus
  {
     get 
     {
       // A record whose storage has no status entry counts as Unchanged.
       if (!storage.Contains("___ChangeStatus"))
       {
           return ChangeStatus.Unchanged;
       }
       return (ChangeStatus)(storage["___ChangeStatus"]);
     }
     
     set 
     {
       storage["___ChangeStatus"] = value;
     }
  }
   IDataSource ISupportsSaxda.ExportData()
   {
      return base.ExportData(); 
   }

   public bool IsPresent(BaseField field)
   {
    return IsPresent((string)field);
   }

   public bool IsPresent(string fieldName)
   {
    return initializedFields.Contains(fieldName);
   }
   
   public static Schema.ComplexType GetCType(AppObjects app)
   {
      // Each call looks the schema up again from the host by its namespace identifier.
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsNewGlobalReport");
   }
   
   public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
   {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsNewGlobalReport").FindField(fieldName);
   }
   
   public override void ImportData(IDataSource data, bool copyData)
   {
      // Only nodes are accepted; a sequence throws InvalidCastException.
      if (!(data is IDataSourceNode)) throw new InvalidCastException();
      if (copyData)
      {
      XmlInfoSet newInfoSet = new XmlInfoSet();
      // The copy takes this record's current schema and element name, not the source's.
      newInfoSet.Schema = Schema;
      newInfoSet.SchemaElementName = SchemaElementName;
      newInfoSet.ImportData(data as IDataSourceNode, ChangedFieldsID);
      this.storage = newInfoSet;
      }
      else
      {
      // Without copying, the source object itself becomes storage, so writes through this record
      // change the source; it must be an XmlInfoSet or the cast throws.
      this.storage = (XmlInfoSet)data;
      }
      
      // Fields are checked against the source's own schema entry, and each one whose child data is
      // not null is recorded as present.
      foreach(Schema.ElementField fieldDef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
      {
      if (data.GetChildData(fieldDef.Name) != null)
      {
      initializedFields[fieldDef.Name] = true;
      }

      }
   }
   
   public override Schema Schema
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
   
   
   
   
     
   [CeliumGenerated]
public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
 {
   
      public void AddField(BaseField field, AggregateType aggType)
         {
         // Fields is copied into a list, or a new list is used when Fields is null; the new
         // reference is appended and a new array is written back, so each call grows Fields by
         // one.
         System.Collections.Generic.List<FieldReference> list = this.Fields==null?new System.Collections.Generic.List<FieldReference>():new System.Collections.Generic.List<FieldReference>(this.Fields);
         FieldReference newField = new FieldReference((string)field);
         newField.AggregateType = aggType;
         list.Add(newField);
         this.Fields = list.ToArray();
         }
   } 

      
   
                   
   override public void ChangedField(string fieldName)
   {
      ChangeStatus = ChangeStatus.Changed;
      // The table is created on the first change, when the slot reads as null or DBNull.
      if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
      {
        storage[ChangedFieldsID] = new System.Collections.Hashtable();
      }
      System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
      changedFields[fieldName] = true;
   }
   
   public BL__ApplicationsNewGlobalReportTypeServices Services(IApplicationRepository app)
   {
   return new BL__ApplicationsNewGlobalReportTypeServices(app.Host); 
   }
   
   public string Name
   {
      get
      {
         object val = storage["Name"];
         // An absent or DBNull value reads as an empty string, here and in Tab and ID, so
         // IsPresent is needed to tell missing from empty.
         if (val == null || val == DBNull.Value) return "";
         return (string)val;
      }
      set
      {
         storage["Name"] = value;
         ChangedField("Name");
      }
   }
   
   public string Tab
   {
      get
      {
         object val = storage["Tab"];
         if (val == null || val == DBNull.Value) return "";
         return (string)val;
      }
      set
      {
         storage["Tab"] = value;
         ChangedField("Tab");
      }
   }
   
   public string ID
   {
      get
      {
         object val = storage["ID"];
         if (val == null || val == DBNull.Value) return "";
         return (string)val;
      }
      set
      {
         storage["ID"] = value;
         ChangedField("ID");
      }
   }
   
     void ISupportsSaxda.ImportData(IDataSource data)
   {
      base.ImportData(data);
   }
   
    [CeliumGenerated]
   public class BaseField
   {
      string field;

      public BaseField(string field)
      {
      this.field = field;
      }

      /// <summary>
      /// Lets a field token be passed wherever a field name string is expected, as Sort, Find and
      /// IsPresent do; a null token throws here.
      /// </summary>
      public static implicit operator string(BaseField bf)
      {
         return bf.field;
      }
   }
   
      [CeliumGenerated]
   public class NameField : BaseField
   {
      public NameField(string name) : base(name) {}
   }

   
      [CeliumGenerated]
   public class TabField : BaseField
   {
      public TabField(string name) : base(name) {}
   }

   
      [CeliumGenerated]
   public class IDField : BaseField
   {
      public IDField(string name) : base(name) {}
   }

   
      [CeliumGenerated]
   public class Predicate
   {
      public string Text;
   }
   
   [CeliumGenerated]
   public class Pred 
   {
        
   public static Predicate Name(string val)
{
   string nameDecorator = "\"";
   
   Predicate retVal = new Predicate();
   // Builds text such as Name ="abc" for Name("abc"), with the value placed between double quotes
   // exactly as given; a null value throws on ToString.
   retVal.Text = "Name =" + nameDecorator + val.ToString() + nameDecorator;
   return retVal;
}
   
        
   public static Predicate Tab(string val)
{
   string nameDecorator = "\"";
   
   Predicate retVal = new Predicate();
   retVal.Text = "Tab =" + nameDecorator + val.ToString() + nameDecorator;
   return retVal;
}
   
        
   public static Predicate ID(string val)
{
   string nameDecorator = "\"";
   
   Predicate retVal = new Predicate();
   retVal.Text = "ID =" + nameDecorator + val.ToString() + nameDecorator;
   return retVal;
}

   }

      [CeliumGenerated]
   public class Fields 
   {

      
      /// <summary>
      /// Shared tokens naming each field, for use with IsPresent, Find, Sort and
      /// QueryRequest.AddField.
      /// </summary>
      public static NameField Name =  new NameField("Name");
        
            
      public static TabField Tab =  new TabField("Tab");
        
            
      public static IDField ID =  new IDField("ID");
       
   }
      
} // class BL__ApplicationsNewGlobalReport

} // namespace BribeNia.DbFramework.Schema
