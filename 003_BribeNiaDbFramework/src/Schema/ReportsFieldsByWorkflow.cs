/*
 * Represents one record of a schema element whose field values live in an XmlInfoSet keyed by
 * field name, alongside two bookkeeping entries: "___ChangeStatus" and the "___ChangedFields"
 * hashtable. Each property setter writes its value into storage and then calls ChangedField, which
 * marks the record Changed and records the field name; GetChanges later copies only those recorded
 * fields into a new instance. ImportData either copies a data source or adopts it as storage, and
 * notes which schema fields held data so IsPresent can report them. The nested Fields, Pred and
 * QueryRequest types give typed field-name handles, text predicates and aggregate field lists for
 * queries.
 */
namespace BribeNia.DbFramework.Schema
{
   [ZenriNex.CeliumGeneratedAttribute()]
   [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsFieldsByWorkflow")]
   [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated Code")]
   public class ReportsFieldsByWorkflow : ZenriNex.BaseNode, ZenriNex.ISupportsSaxda, ZenriNex.IProvidesSchema, Interfaces.IReportsFieldsByWorkflow
   {
      /// <summary>
      /// Storage key of the hashtable of field names changed since load; it sits among the ordinary
      /// field entries, so no schema field may use this name.
      /// </summary>
      private const string ChangedFieldsID="___ChangedFields";
      /// <summary>
      /// Set to true only on the objects GetChanges returns, marking them as holding changed fields
      /// alone.
      /// </summary>
      public bool ChangesOnly;
      private ZenriNex.IQueryEngineHost host;
      public ReportsFieldsByWorkflow(ZenriNex.IApplicationRepository app)
      {
         // Storage must exist before Schema and SchemaElementName are assigned, because both
         // properties read and write through it.
         this.storage=new ZenriNex.XmlInfoSet();
         this.host=app.Host;
         this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
         this.SchemaElementName="ReportsFieldsByWorkflow";
         this.App = app;
      }

      /// <summary>
      /// Builds an empty record bound to a given schema and complex type; GetChanges uses this so
      /// the result shares this record's schema and element name.
      /// </summary>
      public ReportsFieldsByWorkflow(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
      {
         this.storage=new ZenriNex.XmlInfoSet();
         this.Schema=schema;
         this.SchemaElementName=ctype.Name;
      }

      /// <summary>
      /// Creates no storage; ImportData with copyData false is one way to assign it.
      /// </summary>
      public ReportsFieldsByWorkflow()
      {}

      public ReportsFieldsByWorkflow(ZenriNex.IDataSource source) : this(source, true)
      {
      }

      public ReportsFieldsByWorkflow(ZenriNex.IDataSource source, bool copy)
      {
         this.storage=new ZenriNex.XmlInfoSet();
         // Import runs before Schema is set because ImportData replaces storage; a schema written
         // earlier would land on the discarded set, so the schema is copied from the source
         // afterwards onto the final storage.
         this.ImportData(source, copy);
         this.Schema=((ZenriNex.IProvidesSchema)source).Schema;
         this.SchemaElementName=((ZenriNex.IProvidesSchema)source).SchemaElementName;
      }

      public ReportsFieldsByWorkflow GetChanges()
      {
         // ret starts empty and only receives the changed entries below; its own "___ChangeStatus"
         // key is not copied, so its ChangeStatus reads Unchanged.
         ReportsFieldsByWorkflow ret = new ReportsFieldsByWorkflow(this.Schema, this.Schema.FindElement(this.SchemaElementName));
         ret.ChangesOnly=true;

         //if nothing has changed then return empty object
         if(this.ChangeStatus==ZenriNex.ChangeStatus.Unchanged)
            return ret;

         // A record marked Changed without a change list still yields the empty ret. Example:
         // after setting FieldRef and ID, the list holds those two names, so ret holds just those
         // two values and every other getter on it returns "" or NullDate.
         if(storage.Contains(ChangedFieldsID))
         {
            System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
            foreach(string field in changedFields.Keys) 
            {
               ret.storage[field]=this.storage[field];
            }
            return ret;
         }
         else
         {
            return ret;
         }
      }

      public ZenriNex.ChangeStatus ChangeStatus
      {
         get
         {
            // A record with no status entry, such as a freshly built one, counts as Unchanged.
            if(!this.storage.Contains("___ChangeStatus"))
               return ZenriNex.ChangeStatus.Unchanged;

            return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"];
         }
         set
         {
            this.storage["___ChangeStatus"]=value;
         }
      }

      ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
      {
         return base.ExportData();
      }
      /// <summary>
      /// Names of the fields that had data when imported; only ImportData adds to it, so fields set
      /// later through properties are not reported by IsPresent.
      /// </summary>
      private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();


      /// <summary>
      /// Converts the typed handle to its field name through BaseField's implicit string operator
      /// and checks the import record.
      /// </summary>
      public bool IsPresent(ReportsFieldsByWorkflow.BaseField field)
      {
         return this.IsPresent((string)field);
      }

      public bool IsPresent(string fieldName)
      {
         return this.initializedFields.Contains(fieldName);
      }


      [ZenriNex.CeliumGeneratedAttribute()]
      public class BaseField
      {
         /// <summary>
         /// The exact storage key and schema field name this handle stands for.
         /// </summary>
         private  string field;

         public BaseField(string field)
         {
            this.field=field;
         }

         /// <summary>
         /// Lets any handle be passed wherever a field-name string is expected, as in IsPresent,
         /// AddField and the sequence's Find and Sort.
         /// </summary>
         public static implicit operator string (BaseField bf)
         {
            return bf.field;
         }
      }


      [ZenriNex.CeliumGeneratedAttribute()]
      public class FieldRefField : BaseField
      {
         public FieldRefField(string a) : base(a){}
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class DataTypeField : BaseField
      {
         public DataTypeField(string a) : base(a){}
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class WorkflowRefField : BaseField
      {
         public WorkflowRefField(string a) : base(a){}
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class StageRefField : BaseField
      {
         public StageRefField(string a) : base(a){}
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class WorkflowField : BaseField
      {
         public WorkflowField(string a) : base(a){}
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class _CreatedByField : BaseField
      {
         public _CreatedByField(string a) : base(a){}
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class _CreatedDateField : BaseField
      {
         public _CreatedDateField(string a) : base(a){}
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class _ModifiedByField : BaseField
      {
         public _ModifiedByField(string a) : base(a){}
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class _ModifiedDateField : BaseField
      {
         public _ModifiedDateField(string a) : base(a){}
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class IDField : BaseField
      {
         public IDField(string a) : base(a){}
      }


      [ZenriNex.CeliumGeneratedAttribute()]
      public class Predicate
      {
         public string Text;
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class Pred 
      {
         /// <summary>
         /// Each builder yields text of the form Name ="value", with the value inserted as is
         /// between double quotes; for example ID("42") gives ID ="42".
         /// </summary>
         public static Predicate FieldRef(string val)
         {
            string quote="\"";
            Predicate pred = new Predicate();
            pred.Text="FieldRef ="+ quote + val.ToString() + quote;
            return pred;
         }

         public static Predicate DataType(string val)
         {
            string quote="\"";
            Predicate pred = new Predicate();
            pred.Text="DataType ="+ quote + val.ToString() + quote;
            return pred;
         }

         public static Predicate WorkflowRef(string val)
         {
            string quote="\"";
            Predicate pred = new Predicate();
            pred.Text="WorkflowRef ="+ quote + val.ToString() + quote;
            return pred;
         }

         public static Predicate StageRef(string val)
         {
            string quote="\"";
            Predicate pred = new Predicate();
            pred.Text="StageRef ="+ quote + val.ToString() + quote;
            return pred;
         }

         public static Predicate Workflow(string val)
         {
            string quote="\"";
            Predicate pred = new Predicate();
            pred.Text="Workflow ="+ quote + val.ToString() + quote;
            return pred;
         }

         public static Predicate _CreatedBy(string val)
         {
            string quote="\"";
            Predicate pred = new Predicate();
            pred.Text="_CreatedBy ="+ quote + val.ToString() + quote;
            return pred;
         }

         /// <summary>
         /// DateTime.ToString() follows the current culture, so the date text in the predicate
         /// depends on the thread's culture settings.
         /// </summary>
         public static Predicate _CreatedDate(System.DateTime val)
         {
            string quote="\"";
            Predicate pred = new Predicate();
            pred.Text="_CreatedDate ="+ quote + val.ToString() + quote;
            return pred;
         }

         public static Predicate _ModifiedBy(string val)
         {
            string quote="\"";
            Predicate pred = new Predicate();
            pred.Text="_ModifiedBy ="+ quote + val.ToString() + quote;
            return pred;
         }

         public static Predicate _ModifiedDate(System.DateTime val)
         {
            string quote="\"";
            Predicate pred = new Predicate();
            pred.Text="_ModifiedDate ="+ quote + val.ToString() + quote;
            return pred;
         }

         public static Predicate ID(string val)
         {
            string quote="\"";
            Predicate pred = new Predicate();
            pred.Text="ID ="+ quote + val.ToString() + quote;
            return pred;
         }
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class Fields
      {
         public static FieldRefField FieldRef = new FieldRefField("FieldRef");

         public static DataTypeField DataType = new DataTypeField("DataType");

         public static WorkflowRefField WorkflowRef = new WorkflowRefField("WorkflowRef");

         public static StageRefField StageRef = new StageRefField("StageRef");

         public static WorkflowField Workflow = new WorkflowField("Workflow");

         public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");

         public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");

         public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");

         public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");

         public static IDField ID = new IDField("ID");
      }


      /// <summary>
      /// Looks the schema up by its namespace id on every call; nothing is cached.
      /// </summary>
      public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
      {
         return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsFieldsByWorkflow");
      }

      public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
      {
         return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsFieldsByWorkflow").FindField(fieldName);
      }

      public override void ImportData(ZenriNex.IDataSource data, bool copyData)
      {

         // Only single nodes are accepted; any other data source raises InvalidCastException
         // before storage is touched.
         if(!(data is ZenriNex.IDataSourceNode)) throw new System.InvalidCastException();
         if(copyData)
         {
            ZenriNex.XmlInfoSet newSet = new ZenriNex.XmlInfoSet();
            newSet.Schema=this.Schema;
            newSet.SchemaElementName=this.SchemaElementName;
            // The copy takes this record's current schema and element name, and the change-list
            // key is passed along with the node data.
            newSet.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
            storage=newSet;
         }
         else
         {
            // Without copying, data must itself be an XmlInfoSet, and this record then reads and
            // writes that same object.
            storage=(ZenriNex.XmlInfoSet)data;
         }

         // Walks the fields declared for the source's own schema element and marks those with
         // non-null child data; the set is never cleared, so names from earlier imports stay
         // marked.
         foreach(ZenriNex.Schema.ElementField fieldDef in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values) 
         {
            if(data.GetChildData(fieldDef.Name)!=null)
               this.initializedFields[fieldDef.Name]=true;
         }


      }

      public override ZenriNex.Schema Schema
      {
         get
         {
            return this.storage.Schema;
         }
         set
         {
            this.storage.Schema=value;
         }
      }

      public override string SchemaElementName
      {
         get
         {
            return this.storage.SchemaElementName;
         }
         set
         {
            this.storage.SchemaElementName=value;
         }
      }
      public override void ChangedField(string fieldName)
      {
           // Any field change moves the whole record to Changed, whatever its earlier status.
           this.ChangeStatus=ZenriNex.ChangeStatus.Changed;

           // The change list is created lazily on the first change, whether the entry is missing
           // (null) or stored as DBNull.
           if(this.storage[ChangedFieldsID]==System.DBNull.Value || this.storage[ChangedFieldsID]==null)
           {
              this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
           }
   
           System.Collections.Hashtable changedFields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
           // Keys are field names, so changing the same field twice still lists it once.
           changedFields[fieldName]=true;

      }

      /// <summary>
      /// Returns a new services object bound to the application's host on every call.
      /// </summary>
      public ReportsFieldsByWorkflowTypeServices Services (ZenriNex.IApplicationRepository app)
      {
         return new ReportsFieldsByWorkflowTypeServices(app.Host);
      }

      [ZenriNex.CeliumGeneratedAttribute()]
      public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
      {
         /// <summary>
         /// Rebuilds the Fields array one entry longer on each call, starting from an empty list
         /// when Fields is null; duplicates are kept. Example: with two fields already listed, the
         /// result holds three, the new one last with aggType.
         /// </summary>
         public void AddField(BaseField field, ZenriNex.AggregateType aggType)
         {
            System.Collections.Generic.List<ZenriNex.FieldReference> list = Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(Fields);
            ZenriNex.FieldReference fieldRef = new ZenriNex.FieldReference((string)field);
            fieldRef.AggregateType=aggType;
            list.Add(fieldRef);
            Fields = list.ToArray();
         }
      }


      public string FieldRef
      {
         get
         {
            // Missing or DBNull values read as an empty string, so an unset field cannot be told
            // from an empty one here; IsPresent reports which fields were imported.
            object val = this.storage["FieldRef"];
            
            if(val==null || val==System.DBNull.Value)
               return "";
            else
               return ((string)(val));
         }
         set
         {            
            // Every assignment is recorded as a change, even when the new value equals the old.
            this.storage["FieldRef"]=value;
            this.ChangedField("FieldRef");
         }
      }

      public string DataType
      {
         get
         {
            object val = this.storage["DataType"];
            
            if(val==null || val==System.DBNull.Value)
               return "";
            else
               return ((string)(val));
         }
         set
         {            
            this.storage["DataType"]=value;
            this.ChangedField("DataType");
         }
      }

      public string WorkflowRef
      {
         get
         {
            object val = this.storage["WorkflowRef"];
            
            if(val==null || val==System.DBNull.Value)
               return "";
            else
               return ((string)(val));
         }
         set
         {            
            this.storage["WorkflowRef"]=value;
            this.ChangedField("WorkflowRef");
         }
      }

      public string StageRef
      {
         get
         {
            object val = this.storage["StageRef"];
            
            if(val==null || val==System.DBNull.Value)
               return "";
            else
               return ((string)(val));
         }
         set
         {            
            this.storage["StageRef"]=value;
            this.ChangedField("StageRef");
         }
      }

      public string Workflow
      {
         get
         {
            object val = this.storage["Workflow"];
            
            if(val==null || val==System.DBNull.Value)
               return "";
            else
               return ((string)(val));
         }
         set
         {            
            this.storage["Workflow"]=value;
            this.ChangedField("Workflow");
         }
      }

      public string _CreatedBy
      {
         get
         {
            object val = this.storage["_CreatedBy"];
            
            if(val==null || val==System.DBNull.Value)
               return "";
            else
               return ((string)(val));
         }
         set
         {            
            this.storage["_CreatedBy"]=value;
            this.ChangedField("_CreatedBy");
         }
      }

      public System.DateTime _CreatedDate
      {
         get
         {
            object val = this.storage["_CreatedDate"];
            
            // Missing or DBNull dates read as the utility's NullDate value instead of failing the
            // cast.
            if(val==null || val==System.DBNull.Value)
               return Radeo.Utilities.Utility.NullDate;
            else
               return ((System.DateTime)(val));
         }
         set
         {            
            // Boxes the DateTime into storage and records the field as changed, like the string
            // setters.
            this.storage["_CreatedDate"]=value;
            this.ChangedField("_CreatedDate");
         }
      }

      public string _ModifiedBy
      {
         get
         {
            object val = this.storage["_ModifiedBy"];
            
            if(val==null || val==System.DBNull.Value)
               return "";
            else
               return ((string)(val));
         }
         set
         {            
            this.storage["_ModifiedBy"]=value;
            this.ChangedField("_ModifiedBy");
         }
      }

      public System.DateTime _ModifiedDate
      {
         get
         {
            object val = this.storage["_ModifiedDate"];
            
            if(val==null || val==System.DBNull.Value)
               return Radeo.Utilities.Utility.NullDate;
            else
               return ((System.DateTime)(val));
         }
         set
         {            
            this.storage["_ModifiedDate"]=value;
            this.ChangedField("_ModifiedDate");
         }
      }

      public string ID
      {
         get
         {
            object val = this.storage["ID"];
            
            if(val==null || val==System.DBNull.Value)
               return "";
            else
               return ((string)(val));
         }
         set
         {            
            this.storage["ID"]=value;
            this.ChangedField("ID");
         }
      }

      /// <summary>
      /// The explicit interface import forwards to the base class rather than to the two-argument
      /// override above.
      /// </summary>
      void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
      {
         base.ImportData(data);
      }


   }


}
