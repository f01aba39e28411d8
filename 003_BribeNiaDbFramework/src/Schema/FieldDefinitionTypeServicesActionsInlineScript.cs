/*
 * Wraps one schema-bound record of a Script value plus creator, modifier and ID fields, stored by
 * field name in an XmlInfoSet. Property setters write into that storage and call ChangedField,
 * which marks the record Dirty and adds the field name to a hashtable kept inside the same
 * storage. GetChanges later reads that hashtable to build a copy holding only the changed values.
 * ImportData fills storage from another data source, either by copying or by adopting it, and
 * records which schema fields arrived with data. The nested helpers carry field names as typed
 * objects and build query field lists and simple equality predicates from them.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using ZenriNex;
    using static BribeNia.DbFramework.Schema.Interfaces;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    
    
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionTypeServicesActionsInlineScript")]
    public class FieldDefinitionTypeServicesActionsInlineScript : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionTypeServicesActionsInlineScript
    {
        
        // Constants
        #region Constants
        private const string ChangedFieldsID = "___ChangedFields";
        #endregion
        
        // Public Members
        #region Public Members
        public bool ChangesOnly;
        #endregion
        
        // Private Members
        #region Private Members
        private IQueryEngineHost host;
        /// <summary>
        /// Names of schema fields that held data when ImportData ran. Property setters in this
        /// class don't add to it, so a field set only through code is not reported by IsPresent.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        #endregion
        
        // Constructors
        #region Constructors
        public FieldDefinitionTypeServicesActionsInlineScript(IApplicationRepository app)
        {
            // Storage has to exist before Schema and SchemaElementName are assigned, because both
            // properties forward to it.
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27"); 
            this.SchemaElementName = "FieldDefinitionTypeServicesActionsInlineScript"; 
            this.App = app;
        }
        
        /// <summary>
        /// Builds an empty record bound to an already resolved schema. GetChanges uses this
        /// overload to create its result.
        /// </summary>
        public FieldDefinitionTypeServicesActionsInlineScript(Schema schema, global::ZenriNex.Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        public FieldDefinitionTypeServicesActionsInlineScript()
        {
        }
        
        public FieldDefinitionTypeServicesActionsInlineScript(IDataSource source) : 
                this(source, true)
        {
        }
        
        /// <summary>
        /// ImportData runs before Schema is taken from the source. In the copy path it reads
        /// this.Schema from the fresh info set created just above, so this order must stay. The
        /// casts to IProvidesSchema require the source to implement that interface.
        /// </summary>
        public FieldDefinitionTypeServicesActionsInlineScript(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }
        #endregion
        
        /// <summary>
        /// Returns a new record of the same schema element holding only the fields recorded by
        /// ChangedField. For example, if only Script and ID were set since the last import, the
        /// result holds those two values. A record whose status is still Default, or that has no
        /// change list, yields an empty result. The result's own ChangeStatus is not copied.
        /// </summary>
        public FieldDefinitionTypeServicesActionsInlineScript GetChanges()
        {
            FieldDefinitionTypeServicesActionsInlineScript changes = new FieldDefinitionTypeServicesActionsInlineScript(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            changes.ChangesOnly = true;
            if ((this.ChangeStatus == ChangeStatus.Default))
            {
                return changes;
            }
            if (this.storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = ((Hashtable)(this.storage[ChangedFieldsID]));
                foreach (string changedFieldName in changedFields.Keys)
                {
                    // Values are copied by field name straight from storage. Each changed name is
                    // taken from the hashtable's keys, so each name is copied once.
                    changes.storage[changedFieldName] = this.storage[changedFieldName];
                }
                return changes;
            }
            return changes;
        }
        
        #region ZenriNexChangeStatus
        /// <summary>
        /// Kept in storage under its own key rather than in a field, so it moves with the data on
        /// export and import. A missing entry reads as Default.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if ((this.storage.Contains("___ChangeStatus") == false))
                {
                    return ChangeStatus.Default;
                }
                return ((ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set
            {
                this.storage["___ChangeStatus"] = value;
            }
        }
        #endregion
        
        #region ISupportsSaxda
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        #endregion
        
        #region IFieldDefinitionTypeServicesActionsInlineScript
        
        #region ContainsField
        /// <summary>
        /// The implicit string conversion on BaseField supplies the field name, for example
        /// Fields.Script becomes "Script".
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return this.IsPresent(((string)(field)));
        }
        
        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }
        #endregion
        
        #region Static Methods
        public static global::ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionTypeServicesActionsInlineScript");
        }
        
        public static global::ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionTypeServicesActionsInlineScript").FindField(fieldName);
        }
        #endregion
        #endregion

        #region IProvidesSchema
        /// <summary>
        /// Accepts only node data sources and throws InvalidCastException for anything else. With
        /// copyData true, the data goes into a new info set bound to this record's schema and
        /// element. The change-list key is passed along to that import. With copyData false, the
        /// source itself becomes the storage, so edits here change the source too, and the cast
        /// requires it to be an XmlInfoSet.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if ((data is IDataSourceNode) == false)
            {
                throw new System.InvalidCastException();
            }
            if (copyData)
            {
                XmlInfoSet newInfoSet = new XmlInfoSet();
                newInfoSet.Schema = this.Schema;
                newInfoSet.SchemaElementName = this.SchemaElementName;
                newInfoSet.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = newInfoSet;
            }
            else
            {
                this.storage = ((XmlInfoSet)(data));
            }
            // Walks every field the source's schema declares for its element and marks as
            // initialized those for which the source returns child data. The source must therefore
            // also implement IProvidesSchema.
            foreach (global::ZenriNex.Schema.ElementField field in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values)
            {
                if ((data.GetChildData(field.Name) != null))
                {
                    this.initializedFields[field.Name] = true;
                }
            }
        }
        
        public override Schema Schema
        {
            get
            {
                return this.storage.Schema;
            }
            set
            {
                this.storage.Schema = value;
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
                this.storage.SchemaElementName = value;
            }
        }
        #endregion
        
        /// <summary>
        /// Lazily creates the change hashtable on the first change, treating both null and DBNull
        /// as absent. Setting the same field again only overwrites its true flag, so each name
        /// appears once.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            // Any property setter moves the record to Dirty, even one that was New, because it
            // assigns unconditionally.
            ChangeStatus = ChangeStatus.Dirty;
            if (((this.storage[ChangedFieldsID] == DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null)))
            {
                this.storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = ((Hashtable)(this.storage[ChangedFieldsID]));
            changedFields[fieldName] = true;
        }
        
        public FieldDefinitionTypeServicesActionsInlineScriptTypeServices Services(IApplicationRepository app)
        {
            return new FieldDefinitionTypeServicesActionsInlineScriptTypeServices(app.Host);
        }
        
        #region Section: Script

        // Property accessors
        #region property: Script
        public string Script
        {
            // Missing or DBNull values read as an empty string, so callers never see null from
            // this getter.
            get
            {
                object retrieved = this.storage["Script"];
                if (((retrieved == null) 
                            || (retrieved == DBNull.Value)))
                {
                    return "";
                }
                return ((string)(retrieved));
            }
            set
            {
                // The value is stored before ChangedField runs, so GetChanges always finds the new
                // value under the recorded name.
                this.storage["Script"] = value;
                ChangedField("Script");
            }
        }
        #endregion

        #endregion
        #region Section: Code Craft
        #region Section: Code Craft - 2.0

        // Property accessors
        #region property: CreatedBy
        public string _CreatedBy
        {
            // Same read rule as Script: null or DBNull becomes "".
            get
            {
                object retrieved = this.storage["_CreatedBy"];
                if (((retrieved == null) 
                            || (retrieved == DBNull.Value)))
                {
                    return "";
                }
                return ((string)(retrieved));
            }
            set
            {
                this.storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }
        #endregion

        // Property accessors
        #region property: _CreatedDate
        public DateTime _CreatedDate
        {
            // Missing dates read as Utility.NullDate instead of throwing on the DateTime cast.
            get
            {
                object retrieved = this.storage["_CreatedDate"];
                if (((retrieved == null) 
                            || (retrieved == DBNull.Value)))
                {
                    return Utility.NullDate;
                }
                return ((DateTime)(retrieved));
            }
            // Stores the value and records the field as changed.
            set
            {
                this.storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }
        #endregion

        // Property accessors
        #region property: _ModifiedBy
        public string _ModifiedBy
        {
            get
            {
                object retrieved = this.storage["_ModifiedBy"];
                if (((retrieved == null) 
                            || (retrieved == DBNull.Value)))
                {
                    return "";
                }
                return ((string)(retrieved));
            }
            set
            {
                this.storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }
        #endregion

        // Property accessors
        #region property: _ModifiedDate
        public DateTime _ModifiedDate
        {
            // Same null handling as _CreatedDate, returning Utility.NullDate.
            get
            {
                object retrieved = this.storage["_ModifiedDate"];
                if (((retrieved == null) 
                            || (retrieved == DBNull.Value)))
                {
                    return Utility.NullDate;
                }
                return ((DateTime)(retrieved));
            }
            set
            {
                this.storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }
        #endregion

        // Property accessors
        #region property: ID
        public string ID
        {
            // The ID getter follows the same empty-string rule, so an unset ID reads as "".
            get
            {
                object retrieved = this.storage["ID"];
                if (((retrieved == null) 
                            || (retrieved == DBNull.Value)))
                {
                    return "";
                }
                return ((string)(retrieved));
            }
            set
            {
                this.storage["ID"] = value;
                ChangedField("ID");
            }
        }
        #endregion
        #endregion
        #endregion
        
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }
        
        #region Query Helper Classes

        #region QueryRequest
        [CeliumGenerated()]
        public new class QueryRequest : QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Rebuilds the Fields array with one more entry instead of resizing it in place. A
            /// null array starts empty, so the first call yields one entry and a call on two
            /// existing entries yields three, the new one last with the given aggregate type.
            /// </summary>
            public void AddField(BaseField field, ZenriNex.AggregateType aggType)
            {
                List<FieldReference> fields;
                if ((this.Fields == null))
                {
                    fields = new List<FieldReference>();
                }
                else
                {
                    fields = new List<FieldReference>(this.Fields);
                }
                FieldReference fr = new FieldReference(((string)(field)));
                fr.AggregateType = aggType;
                fields.Add(fr);
                this.Fields = fields.ToArray();
            }
        }
        #endregion

        #region Field Helper Classes
        [CeliumGenerated()]
        public class BaseField
        {
            
            private string field;
            
            public BaseField(string field)
            {
                this.field = field;
            }
            
            /// <summary>
            /// Lets a field object be passed wherever a field name string is expected, as IsPresent
            /// and AddField do.
            /// </summary>
            public static implicit operator string(BaseField bf)
            {
                return bf.field;
            }
        }
        
        [CeliumGenerated()]
        public class ScriptField : BaseField
        {
            
            public ScriptField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGenerated()]
        public class _CreatedByField : BaseField
        {
            
            public _CreatedByField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGenerated()]
        public class _CreatedDateField : BaseField
        {
            
            public _CreatedDateField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGenerated()]
        public class _ModifiedByField : BaseField
        {
            
            public _ModifiedByField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField
        {
            
            public _ModifiedDateField(string a) : 
                    base(a)
            {
            }
        }
        
        [CeliumGenerated()]
        public class IDField : BaseField
        {
            
            public IDField(string a) : 
                    base(a)
            {
            }
        }
        #endregion

        #region QueryHelperNodes
        [CeliumGenerated()]
        public class Predicate
        {
            public string Text;
        }

        [CeliumGenerated()]
        public class Pred
        {
            public static Predicate Script(string val)
            {
                string quote = "\"".ToString();
                Predicate retval = new Predicate();
                retval.Text = ("Script =" 
                            + (quote + (val.ToString() + quote)));
                return retval;
            }
            
            public static Predicate _CreatedBy(string val)
            {
                string quote = "\"".ToString();
                Predicate retval = new Predicate();
                retval.Text = ("_CreatedBy =" 
                            + (quote + (val.ToString() + quote)));
                return retval;
            }
            
            public static Predicate _CreatedDate(DateTime val)
            {
                string quote = "\"".ToString();
                Predicate retval = new Predicate();
                retval.Text = ("_CreatedDate =" 
                            + (quote + (val.ToString() + quote)));
                return retval;
            }
            
            public static Predicate _ModifiedBy(string val)
            {
                string quote = "\"".ToString();
                Predicate retval = new Predicate();
                retval.Text = ("_ModifiedBy =" 
                            + (quote + (val.ToString() + quote)));
                return retval;
            }
            
            public static Predicate _ModifiedDate(DateTime val)
            {
                string quote = "\"".ToString();
                Predicate retval = new Predicate();
                retval.Text = ("_ModifiedDate =" 
                            + (quote + (val.ToString() + quote)));
                return retval;
            }
            
            public static Predicate ID(string val)
            {
                string quote = "\"".ToString();
                Predicate retval = new Predicate();
                retval.Text = ("ID =" 
                            + (quote + (val.ToString() + quote)));
                return retval;
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Shared field-name objects, one per property, used with IsPresent, QueryRequest.AddField
        /// and Pred-style queries instead of literal strings.
        /// </summary>
        [CeliumGenerated()]
        public class Fields
        {
            
            public static ScriptField Script = new ScriptField("Script");
            
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            
            public static IDField ID = new IDField("ID");
        }
        #endregion
        #endregion
    }    
}
