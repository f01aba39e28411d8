/*
 * Holds one filter criterion record in an XmlInfoSet keyed by field name: a field name, an
 * operator, a value, a special value, audit stamps and an ID. It also tracks which of those keys
 * have changed. Each property setter writes storage and then calls ChangedField, which flags the
 * record Updated and adds the name to a Hashtable kept inside storage under a reserved key;
 * GetChanges later copies only those names into a fresh record. ImportData swaps in new storage
 * and records which schema fields the source carried, which IsPresent then reports. Nested types
 * supply field-name tokens (Fields), quoted equality predicate text (Pred) and a query request
 * that appends aggregated field references.
 */
namespace BribeNia.DbFramework.Schema
{
using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Windows.Forms;

#region DDMS 1.2.3
[global::ZenriNex.CeliumGenerated] 
#endregion
[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFiltersCriteria")]public class FieldDefinitionFiltersCriteria : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFiltersCriteria 
{
    /// <summary>
    /// Reserved storage key under which ChangedField keeps its Hashtable of changed names; the
    /// copying import in ImportData is also handed this key.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    /// <summary>
    /// Set only by the constructor that takes an IApplicationRepository.
    /// </summary>
    private IQueryEngineHost host;
    /// <summary>
    /// Names of schema fields that held data at an ImportData call. Property setters do not add to
    /// it, so IsPresent reflects what was imported, not later edits.
    /// </summary>
    private Hashtable initializedFields = new Hashtable();
    
    /// <summary>
    /// Set true on the records that GetChanges returns.
    /// </summary>
    public bool ChangesOnly;
    
    #region Constructors
    /// <summary>
    /// Storage is created first because the Schema and SchemaElementName setters write into storage
    /// and would have nothing to write to otherwise.
    /// </summary>
    public FieldDefinitionFiltersCriteria(IApplicationRepository app) : base() 
    {
        storage = new XmlInfoSet();
        
        host = app.Host;
		
        // The schema is looked up on the host by the same identifier used in the XmlType attribute
        // and in GetCType and GetFieldDef.
        Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
        SchemaElementName = "FieldDefinitionFiltersCriteria";
        App = app;
    }
    
    /// <summary>
    /// Builds an empty record against a given schema type; GetChanges uses it so the change record
    /// shares this record's schema and element name.
    /// </summary>
    public FieldDefinitionFiltersCriteria(global::ZenriNex.Schema schema, global::ZenriNex.Schema.ComplexType ctype) : base() 
    {
        storage = new XmlInfoSet();
        Schema=schema;
        SchemaElementName=ctype.Name;
    }
    
    /// <summary>
    /// Creates no storage here, so Schema, SchemaElementName and the field properties depend on
    /// whatever storage the base class provides.
    /// </summary>
    public FieldDefinitionFiltersCriteria() : base() 
    {
    }
    
    public FieldDefinitionFiltersCriteria(global::ZenriNex.IDataSource source) : this(source, true) 
    {
    }

    /// <summary>
    /// The schema and element name are assigned after ImportData because the import replaces
    /// storage, and these setters write onto whichever storage the import left in place.
    /// </summary>
    public FieldDefinitionFiltersCriteria(global::ZenriNex.IDataSource source, bool copy) : base() 
    {
        storage = new XmlInfoSet();
        ImportData (source, copy);
        // Casting to IProvidesSchema throws InvalidCastException if the source does not implement
        // it.
        Schema = ((IProvidesSchema) source).Schema;
        SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
    }
    #endregion
    
    #region Query Methods

    /// <summary>
    /// Returns a new record holding only the fields named in the changed-field set, each with its
    /// current value. Example: after Field = "Name" and Value = "5", the set holds Field and Value,
    /// so the result carries those two entries and no Operator or audit values. A record whose
    /// status is None, or one with no set yet, yields an empty record.
    /// </summary>
    public FieldDefinitionFiltersCriteria GetChanges() 
    {
        FieldDefinitionFiltersCriteria changes = new FieldDefinitionFiltersCriteria(this.Schema, this.Schema.FindElement(SchemaElementName));
        changes.ChangesOnly = true;

        if (ChangeStatus == ChangeStatus.None)
        {
            return changes;
        }
		
        // The set exists only after some setter has run ChangedField.
        if (storage.Contains(ChangedFieldsID)) 
        {
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            foreach (string changedField in changedFields.Keys)
            {
                // The values are read from this record's storage at call time, so later
                // assignments to this record do not reach the returned one.
                changes.storage[changedField] = storage[changedField];
            }
			
            return changes;
        }
        return changes;
    }
    #endregion

    #region ISupportsSaxda Members
    
    /// <summary>
    /// Kept in storage under its own reserved key rather than in a field, so it is replaced
    /// together with storage; a missing key reads as None.
    /// </summary>
    public ChangeStatus ChangeStatus 
    {
        get 
        {

            if (!storage.Contains("___ChangeStatus"))
            {
                return ChangeStatus.None ;
            }
            
            return (ChangeStatus)storage["___ChangeStatus"];

        }

        set 
        {
            storage["___ChangeStatus"] = value;
        }
    }

    /// <summary>
    /// The explicit interface form forwards to the base class export.
    /// </summary>
    IDataSource ZenriNex.ISupportsSaxda.ExportData() 
    { 
        return base.ExportData () ;
    }
    #endregion

    #region IsPresent
    /// <summary>
    /// Goes through BaseField's implicit string conversion, so Fields.Field and the name "Field"
    /// give the same answer.
    /// </summary>
    public bool IsPresent(BaseField field) 
    {
        return IsPresent((string)field);
    }
    
    public bool IsPresent(string fieldName) 
    {
        return initializedFields.Contains(fieldName);
    }
    #endregion
    #region TypeDescriptorMethods

    /// <summary>
    /// Both lookups resolve the schema and element from the host on every call, with no caching.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) 
    {
        return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFiltersCriteria");
    }
    
    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) 
    {
        return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFiltersCriteria").FindField(fieldName);
    }
    #endregion

    #region BaseMethods
    /// <summary>
    /// Accepts only node data and throws InvalidCastException for anything else. With copyData, the
    /// node is imported into a fresh XmlInfoSet stamped with this record's current schema and
    /// element name. Without it, the source itself becomes storage, so later setters write into the
    /// caller's object, and a source that is not an XmlInfoSet fails the cast.
    /// </summary>
    public override void ImportData(ZenriNex.IDataSource data, bool copyData) 
    {
        if ((data is global::ZenriNex.IDataSourceNode) == false)
            throw new InvalidCastException();

        if (copyData)
        {
            XmlInfoSet copy = new XmlInfoSet();
            copy.Schema = Schema;
            copy.SchemaElementName = SchemaElementName;
            copy.ImportData(data as IDataSourceNode, ChangedFieldsID);  
            storage = copy;
        }
        else
            storage = (XmlInfoSet)data;
        
        // Walks every field the source's schema element declares and marks those whose child data
        // is not null; entries from earlier imports are not cleared.
        foreach (global::ZenriNex.Schema.ElementField field in ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values) 
        {
            if (null != data.GetChildData(field.Name))
                initializedFields[field.Name] = true;
        }
    }
    
    /// <summary>
    /// Both schema properties read and write through storage, so they throw NullReferenceException
    /// if storage has not been created.
    /// </summary>
    public override Schema Schema 
    {
        get 
        {
            return storage.Schema ;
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
            return storage.SchemaElementName ;
        }
        set 
        {
            storage.SchemaElementName = value;
        }
    }
    
    /// <summary>
    /// Called by every property setter after it writes the value. Marks the whole record Updated
    /// and creates the changed-name Hashtable on first use, treating both null and DBNull as
    /// absent. Setting the same field twice keeps one key, so GetChanges copies it once, with its
    /// latest value.
    /// </summary>
    public override void ChangedField(string fieldName) 
    {
        ChangeStatus = ChangeStatus.Updated;
        if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) {
            storage[ChangedFieldsID] = new Hashtable();
        }
        Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
        changedFields[fieldName] = true;
    }
    
    #endregion
    
    #region Services Properties
    /// <summary>
    /// Creates a new services object from the repository's host on each call.
    /// </summary>
    public FieldDefinitionFiltersCriteriaTypeServices Services(IApplicationRepository app) 
    {
        return new FieldDefinitionFiltersCriteriaTypeServices(app.Host);
    }
    #endregion

    #region BaseField
    
    #region Field
    
    /// <summary>
    /// A missing or DBNull value reads as an empty string; any stored value must be a string for
    /// the cast to succeed.
    /// </summary>
    public string Field 
    {
        get 
        {
            object childData = storage["Field"];
            if (childData == null || childData == DBNull.Value) 
            {
                return "";
            }
            return (string)childData;
        }
        set 
        {
            storage["Field"] = value;
            ChangedField("Field");
        }
    }
        
    #endregion
        
    
    #region Operator
    
    /// <summary>
    /// Stored as the enum member's name and parsed back with Enum.Parse, so stored text that
    /// matches no member throws ArgumentException; a missing value reads as Equals.
    /// </summary>
    public FieldDefinitionFiltersCriteriaOperator_DD Operator 
    {
        get 
        {
            object childData = storage["Operator"];
            if (childData == null || childData == DBNull.Value) 
            {
                return FieldDefinitionFiltersCriteriaOperator_DD.Equals;
            }
            return (FieldDefinitionFiltersCriteriaOperator_DD)Enum.Parse(typeof(FieldDefinitionFiltersCriteriaOperator_DD), childData.ToString());
        }
        set 
        {
            storage["Operator"] = value.ToString();
            ChangedField("Operator");
        }
    }
        
    #endregion
        
    
    #region Value
    
    /// <summary>
    /// Same empty-string default and string cast as Field.
    /// </summary>
    public string Value 
    {
        get 
        {
            object childData = storage["Value"];
            if (childData == null || childData == DBNull.Value) 
            {
                return "";
            }
            return (string)childData;
        }
        set 
        {
            storage["Value"] = value;
            ChangedField("Value");
        }
    }
        
    #endregion
        
    
    #region SpecialValue
    
    /// <summary>
    /// Stored as text in the same way as Operator; a missing value reads as None.
    /// </summary>
    public FieldDefinitionFiltersCriteriaSpecialValue_DD SpecialValue 
    {
        get 
        {
            object childData = storage["SpecialValue"];
            if (childData == null || childData == DBNull.Value) 
            {
                return FieldDefinitionFiltersCriteriaSpecialValue_DD.None;
            }
            return (FieldDefinitionFiltersCriteriaSpecialValue_DD)Enum.Parse(typeof(FieldDefinitionFiltersCriteriaSpecialValue_DD), childData.ToString());
        }
        set 
        {
            storage["SpecialValue"] = value.ToString();
            ChangedField("SpecialValue");
        }
    }
        
    #endregion
        
    
    #region _CreatedBy
    
    /// <summary>
    /// The audit properties follow the same pattern, and setting them also marks the record Updated
    /// and lists them as changed.
    /// </summary>
    public string _CreatedBy 
    {
        get 
        {
            object childData = storage["_CreatedBy"];
            if (childData == null || childData == DBNull.Value) 
            {
                return "";
            }
            return (string)childData;
        }
        set 
        {
            storage["_CreatedBy"] = value;
            ChangedField("_CreatedBy");
        }
    }
        
    #endregion
        
    
    #region _CreatedDate
    
    /// <summary>
    /// A missing value reads as Utility.NullDate; anything stored here must be a boxed DateTime for
    /// the cast to succeed.
    /// </summary>
    public DateTime _CreatedDate 
    {
        get 
        {
            object childData = storage["_CreatedDate"];
            if (childData == null || childData == DBNull.Value) 
            {
                return Utility.NullDate;
            }
            return (DateTime)childData;
        }
        set 
        {
            storage["_CreatedDate"] = value;
            ChangedField("_CreatedDate");
        }
    }
        
    #endregion
        
    
    #region _ModifiedBy
    
    public string _ModifiedBy 
    {
        get 
        {
            object childData = storage["_ModifiedBy"];
            if (childData == null || childData == DBNull.Value) 
            {
                return "";
            }
            return (string)childData;
        }
        set 
        {
            storage["_ModifiedBy"] = value;
            ChangedField("_ModifiedBy");
        }
    }
        
    #endregion
        
    
    #region _ModifiedDate
    
    public DateTime _ModifiedDate 
    {
        get 
        {
            object childData = storage["_ModifiedDate"];
            if (childData == null || childData == DBNull.Value) 
            {
                return Utility.NullDate;
            }
            return (DateTime)childData;
        }
        set 
        {
            storage["_ModifiedDate"] = value;
            ChangedField("_ModifiedDate");
        }
    }
        
    #endregion
        
    
    #region ID
    
    /// <summary>
    /// ID is a plain string field, and setting it counts as a change like any other field.
    /// </summary>
    public string ID 
    {
        get 
        {
            object childData = storage["ID"];
            if (childData == null || childData == DBNull.Value) 
            {
                return "";
            }
            return (string)childData;
        }
        set 
        {
            storage["ID"] = value;
            ChangedField("ID");
        }
    }
        
    #endregion

    #endregion
    
     /// <summary>
     /// Forwards the interface's one-argument import to the base class implementation.
     /// </summary>
     void ISupportsSaxda.ImportData(IDataSource data) 
     { 
         base.ImportData(data) ;
     }

    #region QueryStatistics

    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class QueryRequest : global::ZenriNex.QuerySource.QueryRequestDetails
    {
        #region Methods

        /// <summary>
        /// Rebuilds the Fields array on each call. It copies the current entries, or starts empty
        /// when Fields is null, then appends one reference named by the field with the given
        /// aggregate and assigns the longer array back. Example: with two references present, the
        /// call leaves three, with the new one last. Duplicates are not checked.
        /// </summary>
        public void AddField(BaseField field, global::ZenriNex.AggregateType aggType)
        {
            var fields = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
            FieldReference fr = new FieldReference((string)field);
            fr.AggregateType = aggType;
            fields.Add(fr);
            Fields = fields.ToArray();
        }
        #endregion
    }
    #endregion
    
    
    #region DDMS 1.2.3
    /// <summary>
    /// Wraps a field name. The implicit conversion to string is how the name reaches IsPresent,
    /// AddField and the sequence's Sort and Find.
    /// </summary>
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class BaseField 
    {
        private string field;
    
        public BaseField(string field) 
        {
            this.field = field;
        }
    
        /// <summary>
        /// Converting a null BaseField throws NullReferenceException at bf.field.
        /// </summary>
        public static implicit operator string(BaseField bf) 
        {
            return bf.field;
        }
    }

    #region DDMS 1.2.3
    /// <summary>
    /// This subclass and those after it add no members and only pass their name to BaseField.
    /// </summary>
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class FieldField : FieldDefinitionFiltersCriteria.BaseField 
    {
        public FieldField(string a) : base(a) 
        {
        }
    }

    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class OperatorField : FieldDefinitionFiltersCriteria.BaseField 
    {
        public OperatorField(string a) : base(a) 
        {
        }
    }

    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class ValueField : FieldDefinitionFiltersCriteria.BaseField 
    {
        public ValueField(string a) : base(a) 
        {
        }
    }

    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class SpecialValueField : FieldDefinitionFiltersCriteria.BaseField 
    {
        public SpecialValueField(string a) : base(a) 
        {
        }
    }

    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class _CreatedByField : FieldDefinitionFiltersCriteria.BaseField 
    {
        public _CreatedByField(string a) : base(a) 
        {
        }
    }

    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class _CreatedDateField : FieldDefinitionFiltersCriteria.BaseField 
    {
        public _CreatedDateField(string a) : base(a) 
        {
        }
    }

    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class _ModifiedByField : FieldDefinitionFiltersCriteria.BaseField 
    {
        public _ModifiedByField(string a) : base(a) 
        {
        }
    }

    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class _ModifiedDateField : FieldDefinitionFiltersCriteria.BaseField 
    {
        public _ModifiedDateField(string a) : base(a) 
        {
        }
    }

    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class IDField : FieldDefinitionFiltersCriteria.BaseField 
    {
        public IDField(string a) : base(a) 
        {
        }
    }

    #region DDMS 1.2.3
    /// <summary>
    /// Holds the text of one condition as built by Pred.
    /// </summary>
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class Predicate 
    {
        public string Text;
    }
    
    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class Pred 
    {
        /// <summary>
        /// Each Pred method returns text of the form Name ="value", with no space after the equals
        /// sign and val inserted as given. Example: Pred.Field("Age") gives Field ="Age". A null
        /// string val throws NullReferenceException at val.ToString().
        /// </summary>
        public static FieldDefinitionFiltersCriteria.Predicate Field(string val) 
        {
            string q = "\"";
            FieldDefinitionFiltersCriteria.Predicate p = new FieldDefinitionFiltersCriteria.Predicate();
            p.Text = "Field =" + q + val.ToString()  + q;
            return p;
        }
    
        public static FieldDefinitionFiltersCriteria.Predicate Operator(string val) 
        {
            string q = "\"";
            FieldDefinitionFiltersCriteria.Predicate p = new FieldDefinitionFiltersCriteria.Predicate();
            p.Text = "Operator =" + q + val.ToString()  + q;
            return p;
        }
    
        public static FieldDefinitionFiltersCriteria.Predicate Value(string val) 
        {
            string q = "\"";
            FieldDefinitionFiltersCriteria.Predicate p = new FieldDefinitionFiltersCriteria.Predicate();
            p.Text = "Value =" + q + val.ToString()  + q;
            return p;
        }
    
        public static FieldDefinitionFiltersCriteria.Predicate SpecialValue(string val) 
        {
            string q = "\"";
            FieldDefinitionFiltersCriteria.Predicate p = new FieldDefinitionFiltersCriteria.Predicate();
            p.Text = "SpecialValue =" + q + val.ToString()  + q;
            return p;
        }
    
        public static FieldDefinitionFiltersCriteria.Predicate _CreatedBy(string val) 
        {
            string q = "\"";
            FieldDefinitionFiltersCriteria.Predicate p = new FieldDefinitionFiltersCriteria.Predicate();
            p.Text = "_CreatedBy =" + q + val.ToString()  + q;
            return p;
        }

        /// <summary>
        /// DateTime.ToString() formats with the current culture, so the same date can produce
        /// different text under different culture settings.
        /// </summary>
        public static FieldDefinitionFiltersCriteria.Predicate _CreatedDate(DateTime val) 
        {
            string q = "\"";
            FieldDefinitionFiltersCriteria.Predicate p = new FieldDefinitionFiltersCriteria.Predicate();
            p.Text = "_CreatedDate =" + q + val.ToString()  + q;
            return p;
        }
    
        public static FieldDefinitionFiltersCriteria.Predicate _ModifiedBy(string val) 
        {
            string q = "\"";
            FieldDefinitionFiltersCriteria.Predicate p = new FieldDefinitionFiltersCriteria.Predicate();
            p.Text = "_ModifiedBy =" + q + val.ToString()  + q;
            return p;
        }
    
        public static FieldDefinitionFiltersCriteria.Predicate _ModifiedDate(DateTime val) 
        {
            string q = "\"";
            FieldDefinitionFiltersCriteria.Predicate p = new FieldDefinitionFiltersCriteria.Predicate();
            p.Text = "_ModifiedDate =" + q + val.ToString()  + q;
            return p;
        }
    
        public static FieldDefinitionFiltersCriteria.Predicate ID(string val) 
        {
            string q = "\"";
            FieldDefinitionFiltersCriteria.Predicate p = new FieldDefinitionFiltersCriteria.Predicate();
            p.Text = "ID =" + q + val.ToString()  + q;
            return p;
        }
    }

    #region DDMS 1.2.3
    [global::ZenriNex.CeliumGenerated] 
    #endregion 
    public class Fields 
    {
        public static FieldDefinitionFiltersCriteria.FieldField Field = new FieldDefinitionFiltersCriteria.FieldField("Field");
        public static FieldDefinitionFiltersCriteria.OperatorField Operator = new FieldDefinitionFiltersCriteria.OperatorField("Operator");
        public static FieldDefinitionFiltersCriteria.ValueField Value = new FieldDefinitionFiltersCriteria.ValueField("Value");
        public static FieldDefinitionFiltersCriteria.SpecialValueField SpecialValue = new FieldDefinitionFiltersCriteria.SpecialValueField("SpecialValue");
        public static FieldDefinitionFiltersCriteria._CreatedByField _CreatedBy = new FieldDefinitionFiltersCriteria._CreatedByField("_CreatedBy");
        public static FieldDefinitionFiltersCriteria._CreatedDateField _CreatedDate = new FieldDefinitionFiltersCriteria._CreatedDateField("_CreatedDate");
        public static FieldDefinitionFiltersCriteria._ModifiedByField _ModifiedBy = new FieldDefinitionFiltersCriteria._ModifiedByField("_ModifiedBy");
        public static FieldDefinitionFiltersCriteria._ModifiedDateField _ModifiedDate = new FieldDefinitionFiltersCriteria._ModifiedDateField("_ModifiedDate");
        public static FieldDefinitionFiltersCriteria.IDField ID = new FieldDefinitionFiltersCriteria.IDField("ID");
    
        public Fields() 
        {}
    }
}
}
