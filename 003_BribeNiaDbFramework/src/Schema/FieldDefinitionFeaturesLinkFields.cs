/*
 * Represents one FieldDefinitionFeaturesLinkFields record whose values are kept in an XmlInfoSet
 * and reached through typed properties. Getters turn missing or DBNull values into defaults.
 * Setters store the value and then call ChangedField, which marks the record Changed and adds the
 * field name to a change list kept in the same storage. GetChanges reads that list to copy only
 * the edited fields into a new record. Nested helpers supply typed field handles, text predicates
 * and query requests that name fields by string, and ImportData records which schema fields held
 * data when the record was loaded.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;
using Radeo;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Collections;
namespace BribeNia.DbFramework.Schema
    {
    [CeliumGenerated]
    [XmlType( Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesLinkFields" )]
    public class FieldDefinitionFeaturesLinkFields : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesLinkFields
    {		
        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            public QueryRequest() : base()
            {
            }
            /// <summary>
            /// Each call copies the current Fields array into a list, or starts an empty list when
            /// Fields is null, appends one FieldReference that carries the aggregate type, and
            /// writes back a new array. Adding the same field twice gives two entries.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                ArrayList fields = (this.Fields == null)?new ArrayList():new ArrayList(this.Fields);
                FieldReference fReference = new FieldReference((string)field);
                fReference.AggregateType = aggType;
                fields.Add(fReference);
                this.Fields = (FieldReference[])fields.ToArray(typeof(FieldReference));
            }
        }
        [CeliumGenerated]
        public class BaseField 
        {
            /// <summary>
            /// Lets a typed field handle be passed wherever a field name string is expected; a null
            /// handle throws NullReferenceException here.
            /// </summary>
            public static implicit operator string(BaseField bf)
            {
                return bf.field;
            }
            string field; 
            public BaseField(string field)
            {
                this.field = field;
            }
        }
        /// <summary>
        /// Each subclass below ties a handle to one field, so the overloads that take these types
        /// accept only this record's field handles.
        /// </summary>
        [CeliumGenerated]
        public class TypeField : BaseField
        {		
            public TypeField(string a) : base(a)
            {
            }
        }
        [CeliumGenerated]
        public class OverrideTabNameField : BaseField
        {		
            public OverrideTabNameField(string a) : base(a)
            {
            }
        }
        [CeliumGenerated]
        public class _PositionField : BaseField
        {		
            public _PositionField(string a) : base(a)
            {
            }
        }
        [CeliumGenerated]
        public class _CreatedByField : BaseField
        {		
            public _CreatedByField(string a) : base(a)
            {
            }
        }
        [CeliumGenerated]
        public class _CreatedDateField : BaseField
        {		
            public _CreatedDateField(string a) : base(a)
            {
            }
        }
        [CeliumGenerated]
        public class _ModifiedByField : BaseField
        {		
            public _ModifiedByField(string a) : base(a)
            {
            }
        }
        [CeliumGenerated]
        public class _ModifiedDateField : BaseField
        {		
            public _ModifiedDateField(string a) : base(a)
            {
            }
        }
        [CeliumGenerated]
        public class IDField : BaseField
        {		
            public IDField(string a) : base(a)
            {
            }
        }
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }
        /// <summary>
        /// Each factory builds the text "Name =" followed by the value. String and DateTime values
        /// are wrapped in double quotes, and the double value is not. For example, Type("Link")
        /// gives Type ="Link".
        /// </summary>
        [CeliumGenerated]
        public class Pred
        {
            public static Predicate Type(System.String val)
            {
                // A null val throws NullReferenceException at val.ToString().
                string quote = ("\"");
                Predicate result = new Predicate();
                result.Text = "Type =" + quote + val.ToString() + quote;
                return result;
            }
            public static Predicate OverrideTabName(System.String val)
            {
                string quote = ("\"");
                Predicate result = new Predicate();
                result.Text = "OverrideTabName =" + quote + val.ToString() + quote;
                return result;
            }
            public static Predicate _Position(System.Double val)
            {
                // The quote is empty, so the number is written bare: 2.5 gives _Position =2.5 when
                // the current culture uses a dot as its decimal separator.
                string quote = ("");
                Predicate result = new Predicate();
                result.Text = "_Position =" + quote + val.ToString() + quote;
                return result;
            }
            public static Predicate _CreatedBy(System.String val)
            {
                string quote = ("\"");
                Predicate result = new Predicate();
                result.Text = "_CreatedBy =" + quote + val.ToString() + quote;
                return result;
            }
            public static Predicate _CreatedDate(System.DateTime val)
            {
                // The date is formatted with DateTime.ToString(), so its text follows the current
                // culture.
                string quote = ("\"");
                Predicate result = new Predicate();
                result.Text = "_CreatedDate =" + quote + val.ToString() + quote;
                return result;
            }
            public static Predicate _ModifiedBy(System.String val)
            {
                string quote = ("\"");
                Predicate result = new Predicate();
                result.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
                return result;
            }
            public static Predicate _ModifiedDate(System.DateTime val)
            {
                string quote = ("\"");
                Predicate result = new Predicate();
                result.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
                return result;
            }
            public static Predicate ID(System.String val)
            {
                string quote = ("\"");
                Predicate result = new Predicate();
                result.Text = "ID =" + quote + val.ToString() + quote;
                return result;
            }
        }
        /// <summary>
        /// Storage is created before Schema and SchemaElementName are set because both setters
        /// write into storage.
        /// </summary>
        public FieldDefinitionFeaturesLinkFields(IApplicationRepository app) 
        {
            storage = new XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFeaturesLinkFields";
            App = app;
        }
        public FieldDefinitionFeaturesLinkFields(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) 
        {
            storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }
        public FieldDefinitionFeaturesLinkFields()
        {
        }
        public FieldDefinitionFeaturesLinkFields(IDataSource source) : this(source, true) {}
        /// <summary>
        /// The source must implement IProvidesSchema; its schema and element name are copied only
        /// after the import has replaced storage.
        /// </summary>
        public FieldDefinitionFeaturesLinkFields(IDataSource source, bool copy) 
        {
            storage = new XmlInfoSet();
            ImportData(source, copy);
            Schema = ((IProvidesSchema) source).Schema;
            SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
        }
        /// <summary>
        /// Shared handles for each field, named as they appear in storage.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            public static TypeField Type = new TypeField("Type");
            public static OverrideTabNameField OverrideTabName = new OverrideTabNameField("OverrideTabName");
            public static _PositionField _Position = new _PositionField("_Position");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }

        /// <summary>
        /// The new record uses the same schema and element and is flagged ChangesOnly. If this
        /// record is Unchanged, or has no change list, the result carries no field values.
        /// Otherwise, each field named in the change list is copied across; for example, after
        /// setting Type only, the result holds Type alone.
        /// </summary>
        public FieldDefinitionFeaturesLinkFields GetChanges()
        {
            FieldDefinitionFeaturesLinkFields result = new FieldDefinitionFeaturesLinkFields(this.Schema, this.Schema.FindElement(SchemaElementName));
			result.ChangesOnly = true;
            if(this.ChangeStatus == ChangeStatus.Unchanged)
            {
                return result;
            }
            if(this.storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
                foreach(string fName in changedFields.Keys)
                {
                    result.storage[fName] = this.storage[fName];
                }
                return result;
            }

            return result;
        }
   
	    /// <summary>
	    /// Kept in storage under a reserved key, so the status travels with the data; when the key
	    /// is absent, the status reads as Unchanged.
	    /// </summary>
	    public ChangeStatus ChangeStatus
		{
			get
			{
  				if(!storage.Contains("___ChangeStatus"))
				{
					return ChangeStatus.Unchanged;
				}
				return (ChangeStatus) (storage["___ChangeStatus"]);
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}



		/// <summary>
		/// Reserved storage key for the Hashtable of edited field names; ImportData also passes it
		/// to XmlInfoSet.ImportData.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
        public bool ChangesOnly;
        private IQueryEngineHost host;
        /// <summary>
        /// Filled only by ImportData. Setting a property afterwards does not add its name, so
        /// IsPresent reflects what was loaded, not what was assigned later.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        IDataSource ISupportsSaxda.ExportData() {return base.ExportData();}
        public bool IsPresent(BaseField field) { return IsPresent((string) field);}
        public bool IsPresent(string fieldName) { return initializedFields.Contains(fieldName);}
        /// <summary>
        /// Each call looks up the schema by its fixed key. The as cast returns null if the element
        /// is not a ComplexType.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app){return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesLinkFields") as ZenriNex.Schema.ComplexType;}
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName){return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesLinkFields").FindField(fieldName);}
        /// <summary>
        /// The data must be a node, or InvalidCastException is thrown. With copyData true, values
        /// go into a fresh XmlInfoSet that uses this record's schema. With copyData false, the
        /// passed object becomes storage, so the two share every later edit.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) 
        {
            if(!(data is IDataSourceNode))
            {
                throw new System.InvalidCastException();
            }
            if(copyData)
            {                
                XmlInfoSet cp = new XmlInfoSet();
                cp.Schema = this.Schema;
                cp.SchemaElementName = this.SchemaElementName;
                cp.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = cp;
            }
            else
            {	                
                storage = (XmlInfoSet) data;                
            }
			// The data must implement IProvidesSchema. Every field in its element definition that
			// has non-null child data is marked present. Earlier entries are never cleared, so a
			// second import adds to the set.
			foreach (ZenriNex.Schema.ElementField f in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
			{
				if(data.GetChildData(f.Name) != null) 
					initializedFields[f.Name] = true;
			}
        }

		public override ZenriNex.Schema Schema{get{return storage.Schema;} set{storage.Schema = value;}}
		public override string SchemaElementName{get{return storage.SchemaElementName; } set{storage.SchemaElementName = value;}}
        /// <summary>
        /// Called by every property setter. The change list is created on first use, when its slot
        /// is null or DBNull, and setting the same field again only sets its entry to true once
        /// more.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
			ChangeStatus = ChangeStatus.Changed;
			if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] ==null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
            Hashtable ht = (Hashtable)storage[ChangedFieldsID];
            ht[fieldName] = true;
        }
        
        /// <summary>
        /// Builds a new services object from the application's host on each call.
        /// </summary>
        public FieldDefinitionFeaturesLinkFieldsTypeServices Services(IApplicationRepository app)
        {
            return new FieldDefinitionFeaturesLinkFieldsTypeServices(app.Host);
        } 

        void ISupportsSaxda.ImportData(IDataSource data) { base.ImportData (data);}
								
		/// <summary>
		/// Each getter maps null or DBNull to a default: "" for strings, 0 for _Position and
		/// Utility.NullDate for dates, so an empty value cannot be told from a missing one. Any
		/// other stored type fails the cast with InvalidCastException. Each setter writes the value
		/// and then records the field through ChangedField.
		/// </summary>
		public string Type{get{object x = storage["Type"]; return (x == null || x == System.DBNull.Value)?"":(string) x;} set{ storage["Type"] = value; ChangedField("Type");}}
		public string OverrideTabName{get{object x = storage["OverrideTabName"]; return (x == null || x == System.DBNull.Value)?"":(string) x;} set{ storage["OverrideTabName"] = value; ChangedField("OverrideTabName");}}
		public double _Position{get{object x = storage["_Position"]; return (x == null || x == System.DBNull.Value)?(double) 0:(double) x;} set{ storage["_Position"] = value; ChangedField("_Position");}}
		public string _CreatedBy{get{object x = storage["_CreatedBy"]; return (x == null || x == System.DBNull.Value)?"":(string) x;} set{ storage["_CreatedBy"] = value; ChangedField("_CreatedBy");}}
		public System.DateTime _CreatedDate{get{object x = storage["_CreatedDate"]; return (x == null || x == System.DBNull.Value)?Utility.NullDate:(System.DateTime) x;} set{ storage["_CreatedDate"] = value; ChangedField("_CreatedDate");}}
		public string _ModifiedBy{get{object x = storage["_ModifiedBy"]; return (x == null || x == System.DBNull.Value)?"":(string) x;} set{ storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy");}}
		public System.DateTime _ModifiedDate{get{object x = storage["_ModifiedDate"]; return (x == null || x == System.DBNull.Value)?Utility.NullDate:(System.DateTime) x;} set{ storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate");}}
		public string ID{get{object x = storage["ID"]; return (x == null || x == System.DBNull.Value)?"":(string) x;} set{ storage["ID"] = value; ChangedField("ID");}}
        
		
		}
}
