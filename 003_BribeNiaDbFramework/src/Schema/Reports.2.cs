/*
 * Wraps one Reports record held in an XmlInfoSet and exposes its fields as typed properties, while
 * recording which fields were edited. Every property setter writes into storage and then calls
 * ChangedField, which marks the record ContentChanged and adds the field name to a Hashtable kept
 * inside storage under the ___ChangedFields key. GetChanges later copies only those named fields
 * into a fresh record. ImportData fills storage either by copying the source or by adopting the
 * given XmlInfoSet, and notes which schema fields the source held so that IsPresent can answer.
 * Nested classes supply typed field-name tokens, query field lists and text predicates over the
 * scalar columns.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Xml.Serialization;
    using System.Windows.Forms;
    using System.Collections;
    using Radeo.Utilities; 
    using Utility = Radeo.Utilities.Utility;
    using ZenriNex; 
    
    [CeliumGenerated]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Reports")]
    public class Reports  : BaseNode , IProvidesSchema, ISupportsSaxda, Interfaces.IReports
    {  
        /// <summary>
        /// Only the constructor taking an application repository assigns this; the other
        /// constructors leave it null.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Set to true on records produced by GetChanges; nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly;
        /// <summary>
        /// Names of fields that held data when ImportData ran. Property setters do not add to it,
        /// so IsPresent reports imported data only, and a second import only adds names without
        /// clearing earlier ones.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        /// <summary>
        /// Storage key under which ChangedField keeps its Hashtable of edited field names;
        /// GetChanges reads the same key.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields"; 
        /// <summary>
        /// Builds an empty record bound to the Reports element of the application's schema. Storage
        /// is created first because the Schema and SchemaElementName setters write through to it.
        /// </summary>
        public Reports(IApplicationRepository app)
        {
            storage = new XmlInfoSet(); 
            host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "Reports"; 
            App = app;
        }
        /// <summary>
        /// Builds an empty record for an explicit schema and complex type, taking only the type's
        /// name; host and App are not set here.
        /// </summary>
        public Reports(Schema schema, Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet(); 
            Schema = schema;
            SchemaElementName = ctype.Name;
        }
        public Reports() { }

        public Reports(IDataSource source) : this(source, true) { }

        /// <summary>
        /// Storage is created before ImportData because ImportData reads Schema and
        /// SchemaElementName from it when copying. The schema and element name are then taken from
        /// the source, so the record ends up described like its source. The source must implement
        /// IProvidesSchema, or the casts throw InvalidCastException.
        /// </summary>
        public Reports(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            
            this.ImportData(source, copy);
            Schema = ((IProvidesSchema)source).Schema;
            SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns a new record bound to the same schema element that holds only the fields named
        /// in the changed-field table. An Unchanged record, or one without a table, yields an empty
        /// record. For example, after setting ID and _ModifiedBy the table holds those two names,
        /// and the result carries just those two values. The change status is not set on the
        /// result.
        /// </summary>
        public Reports GetChanges()
        {
            Reports ch = new Reports(Schema, Schema.FindElement(this.SchemaElementName)); 
            ch.ChangesOnly = true;
            if (this.ChangeStatus == ChangeStatus.Unchanged)
            {
                return ch;
            }
            if (this.storage.Contains(ChangedFieldsID))
            {
                Hashtable htChangedFields = (Hashtable)this.storage[ChangedFieldsID];
                foreach(string fieldName in htChangedFields.Keys)
                {
                    ch.storage[fieldName] = this.storage[fieldName]; 
                }
                return ch; 
            }
            return ch; 
        }

        /// <summary>
        /// Kept inside storage under the ___ChangeStatus key, so a wrapper built without copying
        /// over the same storage sees the same status. A record without that key reads as
        /// Unchanged.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get 
            {
                if (!this.storage.Contains("___ChangeStatus"))
                {
                    return ChangeStatus.Unchanged;
                }
                return (ChangeStatus)this.storage["___ChangeStatus"];
            }
            set
            {
                this.storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the public ExportData inherited from
        /// BaseNode.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return this.ExportData();
        }

        /// <summary>
        /// The field token converts to its name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent(BaseField field) { return IsPresent((string)field); }
        /// <summary>
        /// True only for fields recorded by ImportData; a field assigned through a property after
        /// import still reads false.
        /// </summary>
        public bool IsPresent(string fieldName) { return this.initializedFields.Contains(fieldName); }
        /// <summary>
        /// Looks the schema up through the host on every call; no result is cached.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Reports"); }
        /// <summary>
        /// Returns the definition of one named field of the Reports element, found the same way as
        /// GetCType.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Reports").FindField(fieldName); }

        /// <summary>
        /// Anything that is not an IDataSourceNode is rejected with InvalidCastException. With
        /// copyData, a new XmlInfoSet is bound to this record's current schema and element name,
        /// filled from the node with the changed-field key passed along, and then replaces storage.
        /// Without copyData, the node itself becomes storage, so it must be an XmlInfoSet, and
        /// later edits through either object are seen by both.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (!(data is IDataSourceNode))
            {
                throw new InvalidCastException();
            }
            if (copyData)
            {
                XmlInfoSet newStorage = new XmlInfoSet();
                newStorage.Schema = Schema;
                newStorage.SchemaElementName = SchemaElementName;
                newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = newStorage;
            }
            else
            {
                this.storage = (XmlInfoSet)data;
            }
            // Walks the fields defined by the source's own schema element and marks those for
            // which the source holds child data; fields outside that definition are never marked.
            foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null)
                {
                    this.initializedFields[field.Name] = true;
                }
            }
        }
        /// <summary>
        /// Both accessors go through storage, so they throw NullReferenceException while storage is
        /// null.
        /// </summary>
        public override Schema Schema{ get { return storage.Schema; } set {  storage.Schema = value;} }
        public override string SchemaElementName { get { return storage.SchemaElementName; } set { storage.SchemaElementName = value; } }
        /// <summary>
        /// Overwrites whatever status the record had, so an Added record becomes ContentChanged
        /// after any property assignment. The table is created on first use when the key is missing
        /// or holds DBNull, and setting the same field twice leaves a single entry.
        /// </summary>
        public override void ChangedField( string fieldName)
        {
            this.ChangeStatus = ChangeStatus.ContentChanged;
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
            {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable ht = (Hashtable)storage[ChangedFieldsID];
            ht[fieldName] = true;
        }
        /// <summary>
        /// Creates a new services object for the application's host on every call.
        /// </summary>
        public ReportsTypeServices Services(IApplicationRepository app) { return new ReportsTypeServices(app.Host);}

        
        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails            {
            /// <summary>
            /// Copies the current Fields array into a list, appends one reference with the given
            /// aggregate, and stores the list back as a new array; a null Fields starts out empty.
            /// Two calls on a fresh request give a two-element array in call order, and the same
            /// field may be added more than once.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                System.Collections.Generic.List<FieldReference> reflist = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
                FieldReference fr = new FieldReference((string)field);
                fr.AggregateType = aggType; 
                reflist.Add(fr);
                this.Fields = reflist.ToArray();
            }
        }

        /// <summary>
        /// Carries a field name so that typed tokens can stand wherever a string name is expected;
        /// the subclasses below add only distinct types.
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {
             string field;
            public BaseField(string field) { this.field = field; }
            /// <summary>
            /// Converting a null token throws NullReferenceException, because the operator reads
            /// bf.field directly.
            /// </summary>
            public static implicit operator string(BaseField bf){ return bf.field; }
        
        }
    
        [CeliumGenerated]
        public class DictionaryReportField : BaseField
        {
            public DictionaryReportField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class CodeGenStrucField : BaseField
        {
            public CodeGenStrucField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class ChangesField : BaseField
        {
            public ChangesField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class ChangesInputField : BaseField
        {
            public ChangesInputField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class AllScriptsField : BaseField
        {
            public AllScriptsField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class AllFieldsField : BaseField
        {
            public AllFieldsField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class AllChangesInputField : BaseField
        {
            public AllChangesInputField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class FieldsByWorkflowField : BaseField
        {
            public FieldsByWorkflowField(string a) : base(a) { }
        }
    
        [CeliumGenerated]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a) : base(a) { }
        }
        [CeliumGenerated]
        public class IDField : BaseField
        {
            public IDField(string a) : base(a) { }
        }
        /// <summary>
        /// Holds the text of one filter condition built by Pred.
        /// </summary>
        [CeliumGenerated]
        public class Predicate { public string Text; }

        /// <summary>
        /// Each method builds a condition of the form name =, followed by the value in double
        /// quotes; ID("abc") gives the text ID ="abc". DateTime values are formatted by their
        /// default ToString under the current culture, and a null string argument throws
        /// NullReferenceException at val.ToString().
        /// </summary>
        [CeliumGenerated]        
        public class Pred
        {
            public static Predicate _CreatedBy(string val) { string quote = "\""; Predicate pred = new Predicate(); pred.Text = "_CreatedBy =" + quote + val.ToString() + quote; return pred; }
            public static Predicate _CreatedDate(DateTime val) { string quote = "\""; Predicate pred = new Predicate(); pred.Text = "_CreatedDate =" + quote + val.ToString() + quote; return pred; }
            public static Predicate _ModifiedBy(string val) { string quote = "\""; Predicate pred = new Predicate(); pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote; return pred; }
            public static Predicate _ModifiedDate(DateTime val) { string quote = "\""; Predicate pred = new Predicate(); pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote; return pred; }
            public static Predicate ID(string val) { string quote = "\""; Predicate pred = new Predicate(); pred.Text = "ID =" + quote + val.ToString() + quote; return pred; }
        }

        /// <summary>
        /// Shared token instances, one per field, each holding the name that the properties use as
        /// their storage key. They are public static fields, so reassigning one changes it for
        /// every caller.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            public static DictionaryReportField DictionaryReport = new DictionaryReportField("DictionaryReport");
            public static CodeGenStrucField CodeGenStruc = new CodeGenStrucField("CodeGenStruc");
            public static ChangesField Changes = new ChangesField("Changes");
            public static ChangesInputField ChangesInput = new ChangesInputField("ChangesInput");
            public static AllScriptsField AllScripts = new AllScriptsField("AllScripts");
            public static AllFieldsField AllFields = new AllFieldsField("AllFields");
            public static AllChangesInputField AllChangesInput = new AllChangesInputField("AllChangesInput");
            public static FieldsByWorkflowField FieldsByWorkflow = new FieldsByWorkflowField("FieldsByWorkflow");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
        
        /// <summary>
        /// Returns null when the stored value is null or DBNull; otherwise it wraps the stored data
        /// with copy set to false. Assigning stores the value's exported data, or null to clear the
        /// field, and then records the field as changed.
        /// </summary>
        public ReportsDictionaryReport DictionaryReport {
            get
            {
                object sourceobj = storage["DictionaryReport"];
                if (sourceobj == null || sourceobj == System.DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return new ReportsDictionaryReport(sourceobj as IDataSource, false);
                }
            }
            set
            {
                storage["DictionaryReport"] = value == null ? null :  ((ISupportsSaxda)value).ExportData();
                this.ChangedField("DictionaryReport");
            }
         } 
        
        /// <summary>
        /// Reads and writes like DictionaryReport, under the CodeGenStruc key.
        /// </summary>
        public ReportsCodeGenStruc CodeGenStruc {
            get
            {
                object sourceobj = storage["CodeGenStruc"];
                if (sourceobj == null || sourceobj == System.DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return new ReportsCodeGenStruc(sourceobj as IDataSource, false);
                }
            }
            set
            {
                storage["CodeGenStruc"] = value == null ? null :  ((ISupportsSaxda)value).ExportData();
                this.ChangedField("CodeGenStruc");
            }
         } 
        
        /// <summary>
        /// Same pattern as DictionaryReport, wrapping the stored data as a sequence under the
        /// Changes key.
        /// </summary>
        public ReportsChangesSequence Changes {
            get
            {
                object sourceobj = storage["Changes"];
                if (sourceobj == null || sourceobj == System.DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return new ReportsChangesSequence(sourceobj as IDataSource, false);
                }
            }
            set
            {
                storage["Changes"] = value == null ? null :  ((ISupportsSaxda)value).ExportData();
                this.ChangedField("Changes");
            }
         } 
        
        public ReportsChangesInputSequence ChangesInput {
            get
            {
                object sourceobj = storage["ChangesInput"];
                if (sourceobj == null || sourceobj == System.DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return new ReportsChangesInputSequence(sourceobj as IDataSource, false);
                }
            }
            set
            {
                storage["ChangesInput"] = value == null ? null :  ((ISupportsSaxda)value).ExportData();
                this.ChangedField("ChangesInput");
            }
         } 
        
        public ReportsAllScriptsSequence AllScripts {
            get
            {
                object sourceobj = storage["AllScripts"];
                if (sourceobj == null || sourceobj == System.DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return new ReportsAllScriptsSequence(sourceobj as IDataSource, false);
                }
            }
            set
            {
                storage["AllScripts"] = value == null ? null :  ((ISupportsSaxda)value).ExportData();
                this.ChangedField("AllScripts");
            }
         } 
        
        public ReportsAllFieldsSequence AllFields {
            get
            {
                object sourceobj = storage["AllFields"];
                if (sourceobj == null || sourceobj == System.DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return new ReportsAllFieldsSequence(sourceobj as IDataSource, false);
                }
            }
            set
            {
                storage["AllFields"] = value == null ? null :  ((ISupportsSaxda)value).ExportData();
                this.ChangedField("AllFields");
            }
         } 
        
        public ReportsAllChangesInputSequence AllChangesInput {
            get
            {
                object sourceobj = storage["AllChangesInput"];
                if (sourceobj == null || sourceobj == System.DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return new ReportsAllChangesInputSequence(sourceobj as IDataSource, false);
                }
            }
            set
            {
                storage["AllChangesInput"] = value == null ? null :  ((ISupportsSaxda)value).ExportData();
                this.ChangedField("AllChangesInput");
            }
         } 
        
        /// <summary>
        /// Same pattern as DictionaryReport, under the FieldsByWorkflow key.
        /// </summary>
        public ReportsFieldsByWorkflowSequence FieldsByWorkflow {
            get
            {
                object sourceobj = storage["FieldsByWorkflow"];
                if (sourceobj == null || sourceobj == System.DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return new ReportsFieldsByWorkflowSequence(sourceobj as IDataSource, false);
                }
            }
            set
            {
                storage["FieldsByWorkflow"] = value == null ? null :  ((ISupportsSaxda)value).ExportData();
                this.ChangedField("FieldsByWorkflow");
            }
         } 
        
        /// <summary>
        /// A missing or DBNull value reads as an empty string, so assigning null and never setting
        /// the field both read back as empty. The setter stores the raw value and records the
        /// change.
        /// </summary>
        public System.String _CreatedBy {
            get
            {
                object val = storage["_CreatedBy"] ;
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (System.String)val;
            }
            set
            {
                storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        } 
        
        /// <summary>
        /// A missing or DBNull value reads as Utility.NullDate instead of failing on the DateTime
        /// cast.
        /// </summary>
        public System.DateTime _CreatedDate {
            get
            {
                object val = storage["_CreatedDate"] ;
                if (val == null || val == System.DBNull.Value)
                {
                    return Utility.NullDate;
                }
                return (System.DateTime)val;
            }
            set
            {
                storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        } 
        
        /// <summary>
        /// Reads and writes like _CreatedBy, under the _ModifiedBy key.
        /// </summary>
        public System.String _ModifiedBy {
            get
            {
                object val = storage["_ModifiedBy"] ;
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (System.String)val;
            }
            set
            {
                storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        } 
        
        /// <summary>
        /// Reads and writes like _CreatedDate, falling back to Utility.NullDate.
        /// </summary>
        public System.DateTime _ModifiedDate {
            get
            {
                object val = storage["_ModifiedDate"] ;
                if (val == null || val == System.DBNull.Value)
                {
                    return Utility.NullDate;
                }
                return (System.DateTime)val;
            }
            set
            {
                storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        } 
        
        /// <summary>
        /// Reads and writes like _CreatedBy: an unset ID reads as an empty string.
        /// </summary>
        public System.String ID {
            get
            {
                object val = storage["ID"] ;
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (System.String)val;
            }
            set
            {
                storage["ID"] = value;
                this.ChangedField("ID");
            }
        } 
        /// <summary>
        /// Explicit interface member that calls BaseNode's one-argument ImportData directly.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }
    }
}
