/*
 * Represents one ActionInputTypesSubmitCodeModule record whose field values live in an XmlInfoSet,
 * where keys are field names. Two reserved keys in the same store hold the record's change status
 * and a table of changed field names. Each property setter writes its value and then calls
 * ChangedField, which marks the record Changed and records the name. GetChanges copies only those
 * recorded fields into a fresh instance. ImportData either copies or adopts a source node and
 * notes which schema fields had data, which IsPresent reports. Nested classes supply named field
 * tokens, a query request that collects fields, and builders for text predicates.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
    //
    // Celium generated file starts here
    //
    [CeliumGenerated]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesSubmitCodeModule")]
    public class ActionInputTypesSubmitCodeModule : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IActionInputTypesSubmitCodeModule
    {

        /// <summary>
        /// Storage key of the Hashtable of changed field names. It sits beside the real fields in
        /// the same store, so no schema field may use this name.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true only on the instance that GetChanges returns.
        /// </summary>
        public bool ChangesOnly = false;

        private IQueryEngineHost host;

        /// <summary>
        /// Only ImportData fills this table. Property setters leave it alone, so IsPresent reports
        /// only fields that held data when the record was imported.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        #region Construction
        public ActionInputTypesSubmitCodeModule(IApplicationRepository app)
        {
            // Storage is created first, because the Schema and SchemaElementName setters write
            // into it.
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ActionInputTypesSubmitCodeModule";
            this.App = app;
        }

        /// <summary>
        /// Takes the schema directly and the element name from the complex type. No host or App is
        /// assigned on this path.
        /// </summary>
        public ActionInputTypesSubmitCodeModule(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        public ActionInputTypesSubmitCodeModule() : base() {}

        public ActionInputTypesSubmitCodeModule(IDataSource source) : this(source, true) {}

        /// <summary>
        /// If copyData is false, then keep the reference without copying. IMPORANT: The caller
		/// needs to make sure the passed in value is not used in other places if copyData is false.
        /// </summary>
        /// <RETURNS></RETURNS>
        public ActionInputTypesSubmitCodeModule(IDataSource source, bool copy)
        {
            // The source must implement IProvidesSchema, because its schema and element name are
            // read after the import and applied to this record's storage.
            this.storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        #endregion

        public ActionInputTypesSubmitCodeModule GetChanges()
        {
            // The result shares this record's schema and element but holds none of its field
            // values yet.
            ActionInputTypesSubmitCodeModule result = new ActionInputTypesSubmitCodeModule(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            result.ChangesOnly = true;

            // An unchanged record gives an empty result. A changed record with no changed-field
            // table gives the same.
            if (this.ChangeStatus == ChangeStatus.Unchanged)
                return result;
            else if (this.storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
                // For example, after Description and ID are set, the table holds those two names,
                // and only their values are copied.
                foreach (string fieldName in changedFields.Keys)
                    result.storage[fieldName] = this.storage[fieldName];
            }
            return result;
        }
        #region Changes
        
        public ChangeStatus ChangeStatus
        {
          get
          {
            // With no status stored yet, as for a fresh or never-edited record, the record counts
            // as Unchanged.
            if(storage.Contains("___ChangeStatus"))
              return (ChangeStatus)storage["___ChangeStatus"];
            return ChangeStatus.Unchanged;
          }
          set
          {
            storage["___ChangeStatus"] = value;
          }
        }
        #endregion

        #region ISupportsSaxda Members

        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        #endregion
        #region BaseField Overloads
        public bool IsPresent(BaseField field)
        {
            // Uses the field token's name through BaseField's implicit string conversion.
            return this.IsPresent((string)field);
        }

        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }
        #endregion

        /// <summary>
        /// The quick routine for retrieving the schema complex type for this entity
        /// </summary>
        /// <param name="app"></param>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            // Looks up the schema by the same id as the XmlType attribute on each call, with no
            // caching.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesSubmitCodeModule");
        }

        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return  app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesSubmitCodeModule").FindField(fieldName);
        }

        public override void ImportData(IDataSource data, bool copyData)
        {
            // Only a single node is accepted. Any other source throws before storage is touched.
            if (!(data is IDataSourceNode))
                throw new InvalidCastException();
            if (copyData)
            {
                XmlInfoSet n = new XmlInfoSet();
                n.Schema = this.Schema;
                n.SchemaElementName = this.SchemaElementName;
                // The copy takes this record's current schema and element name, and the
                // changed-fields key is passed along with the node.
                n.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = n;
            }
            else
                this.storage = (XmlInfoSet)data;
            // Walks every field the source's schema declares for its element and marks the ones
            // whose child data is non-null.
            foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null)
                 initializedFields[field.Name] = true; 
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
        /// Sets the state of this instance to changed, and adds field name to changed table. Also adds this instance to the host's changed object list for persistence
        /// </summary>
        /// <param name="fieldName">Must not be empty or null. Name of the field that has been changed in this instance</param>
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ChangeStatus.Changed;
            // The table is created lazily when the slot is null or DBNull, so the first change
            // makes it and later changes add to it.
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new Hashtable();
            Hashtable h = (Hashtable)storage[ChangedFieldsID];
            // A repeated change to the same field keeps one key. Only the status and this table in
            // storage are written.
            h[fieldName] = true;
        }

        #region Services
        public ActionInputTypesSubmitCodeModuleTypeServices Services(IApplicationRepository app)
        {
            // A new services object is built on each call from the given app's host, not from this
            // record's own host field.
            return new ActionInputTypesSubmitCodeModuleTypeServices(app.Host);
        }


        #endregion

        #region Fields
        /// <summary>
        /// Retrives the .Net assembly file (dll)
        /// </summary>
        public FileData DllFile
        {
            get
            {
                object val = storage["DllFile"];
                // An unset or DBNull file reads as null.
                if (val == null || val == DBNull.Value)
                 return null;
                return (FileData)val;

            }
            set
            {
                storage["DllFile"] = value;
                // Every assignment marks the field changed, even when the value is the same as
                // before.
                this.ChangedField("DllFile");
            }
        }
        /// <summary>
        /// Retrives the .Net assembly symbol file (pdb)
        /// </summary>
        public FileData SymbolFile
        {
            get
            {
                object val = storage["SymbolFile"];
                if (val == null || val == DBNull.Value)
                 return null;
                return (FileData)val;

            }
            set
            {
                storage["SymbolFile"] = value;
                this.ChangedField("SymbolFile");
            }
        }
        /// <summary>
        /// Returns Description
        /// </summary>
        public string Description
        {
            get
            {
                object val = storage["Description"];
                // Missing or DBNull strings read as the empty string, so callers cannot tell an
                // unset value from an empty one.
                if (val == null || val == DBNull.Value)
                 return "";
                return (string)val;

            }
            set
            {
                storage["Description"] = value;
                this.ChangedField("Description");
            }
        }
        /// <summary>
        /// Returns _CreatedBy
        /// </summary>
        public string _CreatedBy
        {
            get
            {
                object val = storage["_CreatedBy"];
                if (val == null || val == DBNull.Value)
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
        /// Returns _CreatedDate
        /// </summary>
        public DateTime _CreatedDate
        {
            get
            {
                object val = storage["_CreatedDate"];
                // Missing or DBNull dates read as Utility.NullDate instead of throwing.
                if (val == null || val == DBNull.Value)
                 return Radeo.Utilities.Utility.NullDate;
                return (DateTime)val;

            }
            set
            {
                storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        /// <summary>
        /// Returns _ModifiedBy
        /// </summary>
        public string _ModifiedBy
        {
            get
            {
                object val = storage["_ModifiedBy"];
                if (val == null || val == DBNull.Value)
                 return "";
                return (string)val;

            }
            set
            {
                storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        /// <summary>
        /// Returns _ModifiedDate
        /// </summary>
        public DateTime _ModifiedDate
        {
            get
            {
                object val = storage["_ModifiedDate"];
                if (val == null || val == DBNull.Value)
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
        /// Returns ID
        /// </summary>
        public string ID
        {
            get
            {
                object val = storage["ID"];
                if (val == null || val == DBNull.Value)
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

        #region ISupportsSaxda Members

        void ISupportsSaxda.ImportData(IDataSource data)
        {
            // Forwards to the base import overload that takes only the data.
            base.ImportData(data);
        }

        #endregion

        #region Celium Query Request
        /// <summary>
        /// An instance of QueryRequest is used by the ApplicationRepository QueryExecuter - attempting to do a query against
        /// the applicationData schema without specifying a QueryRequest may be an error.
        /// </summary>
        [CeliumGenerated]
        public new class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            public void AddField(BaseField field, AggregateType aggType) {
                // The existing Fields array is copied into a list, or an empty list is used when
                // Fields is null. Two fields plus this call give an array of three.
                List<FieldReference> l = this.Fields==null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                FieldReference f = new FieldReference(field);
                f.AggregateType = aggType;
                l.Add(f);
                // A new array replaces Fields on every call.
                this.Fields = l.ToArray();
            }
        }
        #endregion

        #region Field Classes

        /// <summary>
        /// The root field class - all field-classes derive from this
        /// </summary>

        [CeliumGenerated]
        public class BaseField
        {
           private String field;
           public BaseField(String field) { this.field = field; }
           /// <summary>
           /// Returns the stored name, so a token can be passed wherever a field name string is
           /// expected.
           /// </summary>
           public static implicit operator String(BaseField bf){ return bf.field; }  // Easier to pass as string
        }

        // Field Classes
    /// <summary>
    /// A Field on DllFile with type ZenriNex.FileData
    /// </summary>
    [CeliumGenerated]
    public class DllFileField : BaseField { public DllFileField(string f) : base(f) {} }
    /// <summary>
    /// A Field on SymbolFile with type ZenriNex.FileData
    /// </summary>
    [CeliumGenerated]
    public class SymbolFileField : BaseField { public SymbolFileField(string f) : base(f) {} }
    /// <summary>
    /// A Field on Description with type System.String
    /// </summary>
    [CeliumGenerated]
    public class DescriptionField : BaseField { public DescriptionField(string f) : base(f) {} }
    /// <summary>
    /// A Field on _CreatedBy with type System.String
    /// </summary>
    [CeliumGenerated]
    public class _CreatedByField : BaseField { public _CreatedByField(string f) : base(f) {} }
    /// <summary>
    /// A Field on _CreatedDate with type System.DateTime
    /// </summary>
    [CeliumGenerated]
    public class _CreatedDateField : BaseField { public _CreatedDateField(string f) : base(f) {} }
    /// <summary>
    /// A Field on _ModifiedBy with type System.String
    /// </summary>
    [CeliumGenerated]
    public class _ModifiedByField : BaseField { public _ModifiedByField(string f) : base(f) {} }
    /// <summary>
    /// A Field on _ModifiedDate with type System.DateTime
    /// </summary>
    [CeliumGenerated]
    public class _ModifiedDateField : BaseField { public _ModifiedDateField(string f) : base(f) {} }
    /// <summary>
    /// A Field on ID with type System.String
    /// </summary>
    [CeliumGenerated]
    public class IDField : BaseField { public IDField(string f) : base(f) {} }
    #endregion

    #region Fields declarations

        /// <summary>
        /// Predicate expression class. Pred.* functions return this
        /// </summary>
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Static functions for building field predicates
        /// </summary>
        [CeliumGenerated]
        public class Pred  {
        public static Predicate DllFile(FileData val) {
	    // FileData values are written without quotes, and the text is whatever the value's
	    // ToString returns.
	    String wrap = "";
	    Predicate p = new Predicate();
	    p.Text = "DllFile =" + wrap + val.ToString() + wrap;
	    return p;
	}
        public static Predicate SymbolFile(FileData val) {
	    String wrap = "";
	    Predicate p = new Predicate();
	    p.Text = "SymbolFile =" + wrap + val.ToString() + wrap;
	    return p;
	}
        public static Predicate Description(String val) {
	    // String values are wrapped in double quotes and inserted as is, so Pred.ID("42") gives
	    // the text ID ="42". A null value throws at ToString.
	    String wrap = "\"";
	    Predicate p = new Predicate();
	    p.Text = "Description =" + wrap + val.ToString() + wrap;
	    return p;
	}
        public static Predicate _CreatedBy(String val) {
	    String wrap = "\"";
	    Predicate p = new Predicate();
	    p.Text = "_CreatedBy =" + wrap + val.ToString() + wrap;
	    return p;
	}
        public static Predicate _CreatedDate(DateTime val) {
	    // Dates are quoted and formatted by DateTime.ToString, so the text follows the current
	    // culture's format.
	    String wrap = "\"";
	    Predicate p = new Predicate();
	    p.Text = "_CreatedDate =" + wrap + val.ToString() + wrap;
	    return p;
	}
        public static Predicate _ModifiedBy(String val) {
	    String wrap = "\"";
	    Predicate p = new Predicate();
	    p.Text = "_ModifiedBy =" + wrap + val.ToString() + wrap;
	    return p;
	}
        public static Predicate _ModifiedDate(DateTime val) {
	    String wrap = "\"";
	    Predicate p = new Predicate();
	    p.Text = "_ModifiedDate =" + wrap + val.ToString() + wrap;
	    return p;
	}
        public static Predicate ID(String val) {
	    String wrap = "\"";
	    Predicate p = new Predicate();
	    p.Text = "ID =" + wrap + val.ToString() + wrap;
	    return p;
	}
    }

        /// <summary>
        /// Field declarations. The IDE only knows about 'public' fields, but the api itself does not care
        /// </summary>
        [CeliumGenerated]
        public class Fields 
        {

            public Fields(){}

            /// <summary>
            /// Shared static tokens, each holding its own field name, used with IsPresent and
            /// QueryRequest.AddField.
            /// </summary>
            public static DllFileField DllFile = new DllFileField("DllFile");
            public static SymbolFileField SymbolFile = new SymbolFileField("SymbolFile");
            public static DescriptionField Description = new DescriptionField("Description");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
        #endregion

        //
        // Celium generated file ends here
        //
    }
}
