/*
 * Wraps one record of the FieldDefinitionFeaturesVersionWorkflowSettings schema element as a typed
 * node over an XmlInfoSet storage, with string and date properties that read and write that
 * storage by field name. Each setter records its field name in a hashtable kept inside the storage
 * under a reserved key and marks the node as updated. GetChanges then copies only those recorded
 * fields into a fresh node bound to the same schema element. ImportData either copies a source
 * node into new storage or adopts the source itself, then notes which schema fields the source
 * held data for, which IsPresent reports. Nested classes supply field-name tokens, query field
 * lists and quoted equality predicates for the same fields.
 */
#pragma warning disable 1591
using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ZenriNex;
using static ZenriNex.Schema;
using static ZenriNex.QuerySource;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
namespace BribeNia.DbFramework.Schema
{
[ZenriNex.CeliumGenerated()]
[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", 
                                  TypeName="FieldDefinitionFeaturesVersionWorkflowSettings")]
public class FieldDefinitionFeaturesVersionWorkflowSettings: BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionFeaturesVersionWorkflowSettings
{
    /// <summary>
    /// Reserved storage key whose value is a Hashtable of changed field names; ChangedField fills
    /// it, GetChanges reads its keys, and ImportData passes the key to XmlInfoSet.ImportData.
    /// </summary>
    const string ChangedFieldsID="___ChangedFields";
    public bool ChangesOnly;
    IQueryEngineHost host;
    /// <summary>
    /// Filled only by ImportData, and never cleared, so repeated imports accumulate entries;
    /// property setters do not add to it, so a field assigned after construction still reports
    /// false from IsPresent.
    /// </summary>
    Hashtable initializedFields = new Hashtable();
    public FieldDefinitionFeaturesVersionWorkflowSettings(ZenriNex.IApplicationRepository app)
    {
        storage = new XmlInfoSet();
        host = app.Host;
        this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
        this.SchemaElementName = "FieldDefinitionFeaturesVersionWorkflowSettings";
        this.App=app;
    }

    public FieldDefinitionFeaturesVersionWorkflowSettings(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
    {
        storage = new XmlInfoSet();
        this.Schema = schema;
        this.SchemaElementName = ctype.Name;
        
    }
    public FieldDefinitionFeaturesVersionWorkflowSettings()
    {
        
    }
    
    public FieldDefinitionFeaturesVersionWorkflowSettings(IDataSource source): this(source, true) { }

    /// <summary>
    /// Storage must exist before ImportData runs, because ImportData reads this.Schema, which goes
    /// through storage; the schema and element name are then taken from the source, which must
    /// implement IProvidesSchema or the cast throws.
    /// </summary>
    public FieldDefinitionFeaturesVersionWorkflowSettings(IDataSource source, bool copy)
    {
        storage = new XmlInfoSet();
        this.ImportData(source, copy);
        this.Schema = ((IProvidesSchema)source).Schema;
        this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
    }

    /// <summary>
    /// The result has the same schema element but holds only the changed values; for example, after
    /// setting VisibleCondition alone, the result's storage has just that key. The status key is
    /// not copied, so the returned node's ChangeStatus reads None.
    /// </summary>
    public FieldDefinitionFeaturesVersionWorkflowSettings GetChanges()
    {
        FieldDefinitionFeaturesVersionWorkflowSettings cobj = new FieldDefinitionFeaturesVersionWorkflowSettings(this.Schema, this.Schema.FindElement(this.SchemaElementName));
        cobj.ChangesOnly=true;       
        // An unchanged node yields an empty node rather than null, so callers always get an object
        // back.
        if(this.ChangeStatus == ZenriNex.ChangeStatus.None)    
            return cobj;
        if(this.storage.Contains(ChangedFieldsID))
        {
            Hashtable changed = (Hashtable)this.storage[ChangedFieldsID];
            foreach(string key in changed.Keys)
            {
                cobj.storage[key] = this.storage[key];
            }
            return cobj;
        }
        else
            return cobj;
    }

    public ChangeStatus ChangeStatus
    {
        // A missing status key reads as None, so freshly built or imported nodes report no change
        // until a setter or caller sets one.
        get { return this.storage.Contains("___ChangeStatus") ? (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"] : ZenriNex.ChangeStatus.None; }
        set { this.storage["___ChangeStatus"] = value; }
    }

    /// <summary>
    /// Required by the ISupportSaxda Interface. This method is explicitly implemented to maintain clean separation between Saxda Interface and XmlSupport Provided locally.
    /// Do not call this method directly. Call only by Query Engine.
    /// </summary>
    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
    {
        return base.ExportData();
    }

    #region Builtin Checks
	public bool IsPresent(BaseField field)
    {
		return (this.IsPresent((string)field));
    }
    public bool IsPresent(string fieldName)
    {
        return this.initializedFields.Contains(fieldName);
    }
#pragma warning restore 1591
    #endregion Builtin Checks

    #region Custom Methods
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
    {
        return (ZenriNex.Schema.ComplexType)app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesVersionWorkflowSettings");
    }
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
    {
        return (ZenriNex.Schema.ElementField)app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesVersionWorkflowSettings").FindField(fieldName);
    }
    /// <summary>
    /// Non-node input throws InvalidCastException before storage is touched. With copyData false
    /// the node adopts the source XmlInfoSet itself, so later edits through either object show in
    /// both.
    /// </summary>
    public override void ImportData(ZenriNex.IDataSource data, bool copyData)
    {
        if (!(data is ZenriNex.IDataSourceNode))
            throw new InvalidCastException();

        if (copyData)
        {
            XmlInfoSet n = new XmlInfoSet();
            n.Schema = this.Schema;
            n.SchemaElementName = this.SchemaElementName;
            n.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
            this.storage = n;
        }
        else
        {
            this.storage = (XmlInfoSet)data;
        }
        // Walks the fields of the source's own schema element, not this node's, marking each field
        // whose child data is non-null.
        foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
        {
            if (data.GetChildData(field.Name) != null)
                this.initializedFields[field.Name] = true;
        }
    }
    #endregion Custom Methods
    #region System Methods

    public override ZenriNex.Schema Schema
    {
        get { return this.storage.Schema; }
        set { this.storage.Schema = value; }
    }

    public override string SchemaElementName
    {
        get { return this.storage.SchemaElementName; }
        set { this.storage.SchemaElementName = value; }
    }


    /// <summary>
    /// Overwrites any earlier status, so a node marked Insert by a sequence's Add becomes Update
    /// once a property is set. The change table is created lazily when the key holds null or
    /// DBNull.
    /// </summary>
    public override void ChangedField(string fieldName)
    {
        this.ChangeStatus = ZenriNex.ChangeStatus.Update;
        if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null)
            this.storage[ChangedFieldsID] = new Hashtable();
        Hashtable h = (Hashtable)this.storage[ChangedFieldsID];
        h[fieldName] = true;
    }
    #endregion SystemMethods
    #region Type Services
    public FieldDefinitionFeaturesVersionWorkflowSettingsTypeServices Services(ZenriNex.IApplicationRepository app)
    {
        return new FieldDefinitionFeaturesVersionWorkflowSettingsTypeServices(app.Host);
    }

    [ZenriNex.CeliumGenerated()]
    public class BaseField
    {
        private string field;
        public BaseField(string field)
        {
            this.field = field;
        }
        /// <summary>
        /// Lets a field token be passed wherever a field name string is expected, as the sequence's
        /// Sort and IsPresent do.
        /// </summary>
        public static implicit operator string(BaseField bf)
        {
            return bf.field;
        }
    }


    [ZenriNex.CeliumGenerated()]
    public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails
    {
        /// <summary>
        /// Copies the current Fields array into a list, appends the new reference and stores a new
        /// array, so earlier fields keep their order and each call allocates a fresh array.
        /// </summary>
        public void AddField(BaseField field, AggregateType aggType)
        {
            List<FieldReference> fields=(this.Fields==null)?new List<FieldReference>():new List<FieldReference>(this.Fields);
            FieldReference fr=new FieldReference(field);
            fr.AggregateType=aggType;
            fields.Add(fr);
            this.Fields=fields.ToArray();
        }

    }


	[ZenriNex.CeliumGenerated()]
	public class RoleToAuthorizeField: FieldDefinitionFeaturesVersionWorkflowSettings.BaseField
	{
        public RoleToAuthorizeField(string a) : base(a) { }
	}

	[ZenriNex.CeliumGenerated()]
	public class TextForUpdateButtonField: FieldDefinitionFeaturesVersionWorkflowSettings.BaseField
	{
        public TextForUpdateButtonField(string a) : base(a) { }
	}

	[ZenriNex.CeliumGenerated()]
	public class VisibleConditionField: FieldDefinitionFeaturesVersionWorkflowSettings.BaseField
	{
        public VisibleConditionField(string a) : base(a) { }
	}

	[ZenriNex.CeliumGenerated()]
	public class _CreatedByField: FieldDefinitionFeaturesVersionWorkflowSettings.BaseField
	{
        public _CreatedByField(string a) : base(a) { }
	}

	[ZenriNex.CeliumGenerated()]
	public class _CreatedDateField: FieldDefinitionFeaturesVersionWorkflowSettings.BaseField
	{
        public _CreatedDateField(string a) : base(a) { }
	}

	[ZenriNex.CeliumGenerated()]
	public class _ModifiedByField: FieldDefinitionFeaturesVersionWorkflowSettings.BaseField
	{
        public _ModifiedByField(string a) : base(a) { }
	}

	[ZenriNex.CeliumGenerated()]
	public class _ModifiedDateField: FieldDefinitionFeaturesVersionWorkflowSettings.BaseField
	{
        public _ModifiedDateField(string a) : base(a) { }
	}

	[ZenriNex.CeliumGenerated()]
	public class IDField: FieldDefinitionFeaturesVersionWorkflowSettings.BaseField
	{
        public IDField(string a) : base(a) { }
	}


    [ZenriNex.CeliumGenerated()]
	public class Predicate
	{
        public string Text;
	}


    [ZenriNex.CeliumGenerated()]
	public class Pred
	{
		
		/// <summary>
		/// Builds text of the form Field ="value"; for example RoleToAuthorize("Admin") gives
		/// RoleToAuthorize ="Admin". A null argument throws NullReferenceException at ToString.
		/// </summary>
		public static Predicate RoleToAuthorize(string val)
		{
			string indicator="\"";
			Predicate pred= new Predicate();
			pred.Text = "RoleToAuthorize ="+indicator+val.ToString()+indicator+"";
			return pred;
		}
	
		public static Predicate TextForUpdateButton(string val)
		{
			string indicator="\"";
			Predicate pred= new Predicate();
			pred.Text = "TextForUpdateButton ="+indicator+val.ToString()+indicator+"";
			return pred;
		}
	
		public static Predicate VisibleCondition(string val)
		{
			string indicator="\"";
			Predicate pred= new Predicate();
			pred.Text = "VisibleCondition ="+indicator+val.ToString()+indicator+"";
			return pred;
		}
	
		public static Predicate _CreatedBy(string val)
		{
			string indicator="\"";
			Predicate pred= new Predicate();
			pred.Text = "_CreatedBy ="+indicator+val.ToString()+indicator+"";
			return pred;
		}
	
		/// <summary>
		/// DateTime.ToString() uses the current culture's format, so the predicate text for the
		/// same date differs between cultures.
		/// </summary>
		public static Predicate _CreatedDate(DateTime val)
		{
			string indicator="\"";
			Predicate pred= new Predicate();
			pred.Text = "_CreatedDate ="+indicator+val.ToString()+indicator+"";
			return pred;
		}
	
		public static Predicate _ModifiedBy(string val)
		{
			string indicator="\"";
			Predicate pred= new Predicate();
			pred.Text = "_ModifiedBy ="+indicator+val.ToString()+indicator+"";
			return pred;
		}
	
		public static Predicate _ModifiedDate(DateTime val)
		{
			string indicator="\"";
			Predicate pred= new Predicate();
			pred.Text = "_ModifiedDate ="+indicator+val.ToString()+indicator+"";
			return pred;
		}

		public static Predicate ID(string val)
		{
			string indicator="\"";
			Predicate pred= new Predicate();
			pred.Text = "ID ="+indicator+val.ToString()+indicator+"";
			return pred;
		}	
	}

	[ZenriNex.CeliumGenerated()]
	public class Fields
	{		
	    /// <summary>
	    /// Each token's string matches the storage key used by the property of the same name, so
	    /// tokens and properties address the same data.
	    /// </summary>
	    public static RoleToAuthorizeField RoleToAuthorize=new RoleToAuthorizeField("RoleToAuthorize");

	    public static TextForUpdateButtonField TextForUpdateButton=new TextForUpdateButtonField("TextForUpdateButton");

	    public static VisibleConditionField VisibleCondition=new VisibleConditionField("VisibleCondition");

	    public static _CreatedByField _CreatedBy=new _CreatedByField("_CreatedBy");

	    public static _CreatedDateField _CreatedDate=new _CreatedDateField("_CreatedDate");

	    public static _ModifiedByField _ModifiedBy=new _ModifiedByField("_ModifiedBy");

	    public static _ModifiedDateField _ModifiedDate=new _ModifiedDateField("_ModifiedDate");

	    public static IDField ID=new IDField("ID");
	}

    #endregion Type Services

    #region implicit Type for aggregates

    public string RoleToAuthorize
    {
        // Missing and DBNull values both read as an empty string, so an unset field cannot be told
        // apart from an empty one through this getter.
        get { object data = this.storage["RoleToAuthorize"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
        // The value is stored before ChangedField runs, so the field is both written and listed in
        // the change table that GetChanges copies.
        set { this.storage["RoleToAuthorize"] = value; this.ChangedField("RoleToAuthorize"); }
    }

    public string TextForUpdateButton
    {
        get { object data = this.storage["TextForUpdateButton"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
        set { this.storage["TextForUpdateButton"] = value; this.ChangedField("TextForUpdateButton"); }
    }

    public string VisibleCondition
    {
        get { object data = this.storage["VisibleCondition"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
        set { this.storage["VisibleCondition"] = value; this.ChangedField("VisibleCondition"); }
    }

    public string _CreatedBy
    {
        get { object data = this.storage["_CreatedBy"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
        set { this.storage["_CreatedBy"] = value; this.ChangedField("_CreatedBy"); }
    }

	public System.DateTime _CreatedDate

    {
        // Missing or DBNull dates read as Utility.NullDate instead of throwing on the DateTime
        // cast.
        get { object data = this.storage["_CreatedDate"]; if (data == null || data == DBNull.Value) return Utility.NullDate; return (System.DateTime)data; }
        set { this.storage["_CreatedDate"] = value; this.ChangedField("_CreatedDate"); }
    }

    public string _ModifiedBy
    {
        get { object data = this.storage["_ModifiedBy"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
        set { this.storage["_ModifiedBy"] = value; this.ChangedField("_ModifiedBy"); }
    }

	public System.DateTime _ModifiedDate

    {
        get { object data = this.storage["_ModifiedDate"]; if (data == null || data == DBNull.Value) return Utility.NullDate; return (System.DateTime)data; }
        set { this.storage["_ModifiedDate"] = value; this.ChangedField("_ModifiedDate"); }
    }

    public string ID
    {
        get { object data = this.storage["ID"]; if (data == null || data == DBNull.Value) return ""; return (string)data; }
        set { this.storage["ID"] = value; this.ChangedField("ID"); }
    }

    /// <summary>
    /// The interface's single-argument import is routed to the base class's ImportData.
    /// </summary>
    void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
    {
        base.ImportData(data);
    }
    #endregion implicit Type For Aggregates
}

}
