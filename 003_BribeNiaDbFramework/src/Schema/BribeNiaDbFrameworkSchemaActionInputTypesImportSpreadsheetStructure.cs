/*
 * Holds one record's field values in an XmlInfoSet storage, keyed by field name. Two bookkeeping
 * entries share that storage: "___ChangeStatus" and "___ChangedFields". Each property setter
 * writes its value and then calls ChangedField, which marks the record Updated and adds the field
 * name to a Hashtable; GetChanges later copies only those recorded fields into a new instance.
 * ImportData either copies or adopts a source node and records, in initializedFields, which schema
 * fields the source held, and IsPresent reads that set. The nested types supply field-name tokens,
 * a QueryRequest that appends field references, and Pred, which builds equality predicate text.
 */
using System;
using System.Collections;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
    
    
    /// <summary>
    ///ActionInputTypesImportSpreadsheetStructure provides access to read and write
    ///from ActionInputTypesImportSpreadsheetStructure
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesImportSpreadsheetStructure")]
    public class ActionInputTypesImportSpreadsheetStructure : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IActionInputTypesImportSpreadsheetStructure
    {
        /// <summary>
        /// Storage key for the Hashtable of changed field names. It sits beside the data fields and
        /// is passed to XmlInfoSet.ImportData when data is copied.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Assigned only by the IApplicationRepository constructor; every other constructor leaves
        /// it unset.
        /// </summary>
        private IQueryEngineHost host;

        #region Field Definitions
/// <summary>
/// BaseField provides the abstract base class for all fields
/// </summary>
[CeliumGeneratedAttribute()]
public class BaseField
{
  private string field;
  public BaseField(string field)
  {
    this.field = field;
  }
  /// <summary>
  /// Converts a field token to its name string, so tokens can be passed wherever Sort, Find,
  /// IsPresent or AddField expect a name. A null token throws NullReferenceException here.
  /// </summary>
  public static implicit operator string(BaseField bf)
  {
    return bf.field;
  }
}

/// <summary>
/// TitleField defines the field Title
/// </summary>
[CeliumGeneratedAttribute()]
public class TitleField : BaseField
{
  /// <summary>
  /// Adds no behaviour to BaseField; the separate type only lets a signature ask for this
  /// particular field. The same holds for the other field classes below.
  /// </summary>
  public TitleField(string a) : base(a)
  {
  }
}

/// <summary>
/// LocationField defines the field Location
/// </summary>
[CeliumGeneratedAttribute()]
public class LocationField : BaseField
{
  public LocationField(string a) : base(a)
  {
  }
}

/// <summary>
/// SpreadsheetDataField defines the field SpreadsheetData
/// </summary>
[CeliumGeneratedAttribute()]
public class SpreadsheetDataField : BaseField
{
  public SpreadsheetDataField(string a) : base(a)
  {
  }
}

/// <summary>
/// _CreatedByField defines the field _CreatedBy
/// </summary>
[CeliumGeneratedAttribute()]
public class _CreatedByField : BaseField
{
  public _CreatedByField(string a) : base(a)
  {
  }
}

/// <summary>
/// _CreatedDateField defines the field _CreatedDate
/// </summary>
[CeliumGeneratedAttribute()]
public class _CreatedDateField : BaseField
{
  public _CreatedDateField(string a) : base(a)
  {
  }
}

/// <summary>
/// _ModifiedByField defines the field _ModifiedBy
/// </summary>
[CeliumGeneratedAttribute()]
public class _ModifiedByField : BaseField
{
  public _ModifiedByField(string a) : base(a)
  {
  }
}

/// <summary>
/// _ModifiedDateField defines the field _ModifiedDate
/// </summary>
[CeliumGeneratedAttribute()]
public class _ModifiedDateField : BaseField
{
  public _ModifiedDateField(string a) : base(a)
  {
  }
}

/// <summary>
/// IDField defines the field ID
/// </summary>
[CeliumGeneratedAttribute()]
public class IDField : BaseField
{
  public IDField(string a) : base(a)
  {
  }
}
        #endregion

        public ActionInputTypesImportSpreadsheetStructure(IApplicationRepository app)
        {
            // Storage is created before Schema and SchemaElementName are assigned, because both
            // setters forward to it.
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ActionInputTypesImportSpreadsheetStructure";
            this.App = app;
        }
        
        /// <summary>
        /// GetChanges uses this constructor to get an empty record with the same schema; it sets
        /// neither host nor App.
        /// </summary>
        public ActionInputTypesImportSpreadsheetStructure(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Creates no storage here; a later ImportData call assigns one.
        /// </summary>
        public ActionInputTypesImportSpreadsheetStructure()
        {
        }

        public ActionInputTypesImportSpreadsheetStructure(IDataSource source) : this(source, true)
        {
        }

        public ActionInputTypesImportSpreadsheetStructure(IDataSource source, bool copy)
        {
            this.storage = new XmlInfoSet();
            // The import runs before the schema is copied from the source. In the copy path, the
            // fresh XmlInfoSet therefore receives this object's not-yet-set schema, and the two
            // lines below then overwrite it. The source must implement IProvidesSchema, or the
            // casts throw InvalidCastException.
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }
        
        public ActionInputTypesImportSpreadsheetStructure GetChanges()
        {
            ActionInputTypesImportSpreadsheetStructure res =
                new ActionInputTypesImportSpreadsheetStructure(
                this.Schema,
                this.Schema.FindElement(this.SchemaElementName) );
            // An Unchanged record yields an empty change set. Otherwise only the fields named in
            // the changed-fields Hashtable are copied. For example, after setting Title and then
            // Location, the result holds exactly those two values. The status entry is not copied,
            // so the result's ChangeStatus reads Unchanged.
            res.ChangesOnly = true;
            if( ChangeStatus == ZenriNex.ChangeStatus.Unchanged )
            {
                return res;
            }
            if( storage.Contains(ChangedFieldsID) ) {
                System.Collections.Hashtable cfs = (System.Collections.Hashtable)storage[ChangedFieldsID];
                foreach( string fld in cfs.Keys ) {
                    res.storage[fld] = this.storage[fld];
                }
                return res;
            }
            return res;
        }
        
        /// <summary>
        /// Set to true only on the record that GetChanges returns.
        /// </summary>
        public bool ChangesOnly;
        
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get{
                // A record whose status was never set, for example one freshly imported, reports
                // Unchanged.
                if( !storage.Contains( "___ChangeStatus" ) ) return ZenriNex.ChangeStatus.Unchanged;

                return (ZenriNex.ChangeStatus)storage[ "___ChangeStatus" ];
            }
            set{
                storage[ "___ChangeStatus" ] = value;
            }
        }

        #region Interface ISupportsSaxda generated code
        ZenriNex.IDataSource ISupportsSaxda.ExportData()
        {
            return this.ExportData();
        }
        
        public bool IsPresent( BaseField field )
        {
            return IsPresent( (string)field );
        }

        public bool IsPresent(string fieldName)
        {
            // True only for fields that ImportData found in its source. Property setters never add
            // to this set, so assigning Title does not make IsPresent("Title") true.
            return initializedFields.Contains(fieldName);
        }
        #endregion


        /// <summary>
        /// ImportData only adds entries to this set and never clears it, so repeated imports
        /// accumulate field names.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            // Looks the schema up through the host on every call, without caching.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27"
                ).FindElement("ActionInputTypesImportSpreadsheetStructure");
        }
        
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27"
                ).FindElement("ActionInputTypesImportSpreadsheetStructure").
                FindField(fieldName);
        }

        public override void ImportData(IDataSource data, bool copyData)
        {
            // Only single nodes are accepted; anything else throws InvalidCastException before
            // storage is touched.
            if( !( data is IDataSourceNode ) )
            {
                throw new InvalidCastException();
            }
            if( copyData )
            {
                XmlInfoSet isc = new XmlInfoSet();
                isc.Schema = this.Schema;
                isc.SchemaElementName = this.SchemaElementName;
                isc.ImportData(data as IDataSourceNode, ChangedFieldsID);
                this.storage = isc;
            }
            else
            {
                // Without copy, the record adopts the caller's XmlInfoSet, so writes through this
                // record change the source. The cast throws if the node is some other type.
                this.storage = (XmlInfoSet)data;
            }
            // Walks every field that the source's schema element defines and marks as present each
            // field whose child data is not null.
            ZenriNex.Schema.ComplexType ct = ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName);
            foreach( ZenriNex.Schema.ElementField fld in ct.Fields.Values )
            {
                if( null != data.GetChildData(fld.Name) )
                {
                    initializedFields[fld.Name] = true;
                }
            }
        }
        
        public override ZenriNex.Schema Schema {
            get {
                return this.storage.Schema;
            }
            set {
                this.storage.Schema = value;
            }
        }
        
        public override string SchemaElementName {
            get {
                return this.storage.SchemaElementName;
            }
            set {
                this.storage.SchemaElementName = value;
            }
        }

	    public override void ChangedField( string fieldName )
	    {
            // The status is set to Updated first, so any setter call, even one that writes the
            // same value again, makes GetChanges include the record.
            ChangeStatus = ZenriNex.ChangeStatus.Updated;
            // The Hashtable is created lazily when the entry is null or DBNull. Because names are
            // keys, recording the same field twice leaves a single entry.
            if( null == storage[ ChangedFieldsID ] ||
                DBNull.Value == storage[ ChangedFieldsID ] )
            {
                storage[ ChangedFieldsID ] = new System.Collections.Hashtable();
            }
            Hashtable fields = (Hashtable)storage[ ChangedFieldsID ];
            fields[ fieldName ] = true;
        }
        
        public ActionInputTypesImportSpreadsheetStructureTypeServices Services(IApplicationRepository app)
        {
            // Returns a new services object on each call.
            return new ActionInputTypesImportSpreadsheetStructureTypeServices(app.Host);
        }

        public string Title
        {
            get
            {
                object res = this.storage["Title"];
                // A missing or DBNull value reads as an empty string, so assigning null and then
                // reading Title returns "". The other string properties follow the same rule.
                if( null == res || DBNull.Value == res )
                {
                    return "";
                }
                return (string)res;
            }
            set
            {
                this.storage["Title"] = value;
                this.ChangedField("Title");
            }
        }
        
        public string Location
        {
            get
            {
                object res = this.storage["Location"];
                if( null == res || DBNull.Value == res )
                {
                    return "";
                }
                return (string)res;
            }
            set
            {
                this.storage["Location"] = value;
                this.ChangedField("Location");
            }
        }
        
        public string SpreadsheetData
        {
            get
            {
                object res = this.storage["SpreadsheetData"];
                if( null == res || DBNull.Value == res )
                {
                    return "";
                }
                return (string)res;
            }
            set
            {
                this.storage["SpreadsheetData"] = value;
                this.ChangedField("SpreadsheetData");
            }
        }
        
        public string _CreatedBy
        {
            get
            {
                object res = this.storage["_CreatedBy"];
                if( null == res || DBNull.Value == res )
                {
                    return "";
                }
                return (string)res;
            }
            set
            {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        
        public System.DateTime _CreatedDate
        {
            get
            {
                object res = this.storage["_CreatedDate"];
                if( null == res || DBNull.Value == res )
                {
                    // A missing or DBNull date reads as Utility.NullDate, never as
                    // DateTime.MinValue directly. _ModifiedDate behaves the same way.
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (System.DateTime)res;
            }
            set
            {
                this.storage["_CreatedDate"] = value;
                this.ChangedField("_CreatedDate");
            }
        }
        
        public string _ModifiedBy
        {
            get
            {
                object res = this.storage["_ModifiedBy"];
                if( null == res || DBNull.Value == res )
                {
                    return "";
                }
                return (string)res;
            }
            set
            {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        
        public System.DateTime _ModifiedDate
        {
            get
            {
                object res = this.storage["_ModifiedDate"];
                if( null == res || DBNull.Value == res )
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (System.DateTime)res;
            }
            set
            {
                this.storage["_ModifiedDate"] = value;
                this.ChangedField("_ModifiedDate");
            }
        }
        
        public string ID
        {
            get
            {
                object res = this.storage["ID"];
                if( null == res || DBNull.Value == res )
                {
                    return "";
                }
                return (string)res;
            }
            set
            {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        
        void ISupportsSaxda.ImportData( IDataSource data ) {
            // Routes the interface call to the public ImportData overload that takes only the
            // data.
            this.ImportData( data );
        }
		[CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
			/// <summary>
			/// Grows Fields by one each call. For example, with two existing references a
			/// three-slot array is built, slots 0 and 1 are copied, and the new reference goes into
			/// slot 2. When Fields is null, the copy loop runs zero times and the new reference
			/// fills the single slot.
			/// </summary>
			public void AddField( BaseField field, ZenriNex.AggregateType aggType )
			{
				ZenriNex.FieldReference[] nFields;
				if (this.Fields == null)
				{
					nFields = new ZenriNex.FieldReference[1];
				}
				else
				{
					nFields = new ZenriNex.FieldReference[this.Fields.Length+1];
				}
				
				for (int i = 0;i < nFields.Length-1;i++)
				{
					nFields[i] = this.Fields[i];
				}
				
				nFields[nFields.Length-1] = new ZenriNex.FieldReference((string)field);
				nFields[nFields.Length-1].AggregateType = aggType;
				
				
				this.Fields = nFields;
			}  
        }
        
        [CeliumGeneratedAttribute()]
        public class Predicate
        {
			/// <summary>
			/// Null until one of the Pred factories fills it in.
			/// </summary>
			public string Text = null;
		}


        [CeliumGeneratedAttribute()]
		public class Pred
		{
			/// <summary>
			/// Builds text such as Title ="abc": the value is wrapped in double quotes and inserted
			/// without any other change.
			/// </summary>
			public static Predicate Title(string val)
			{
								string quote = @"""";
				Predicate res = new Predicate();
				res.Text = "Title =" + quote + val.ToString() + quote;
				return res;
			}
			public static Predicate Location(string val)
			{
								string quote = @"""";
				Predicate res = new Predicate();
				res.Text = "Location =" + quote + val.ToString() + quote;
				return res;
			}
			public static Predicate SpreadsheetData(string val)
			{
								string quote = @"""";
				Predicate res = new Predicate();
				res.Text = "SpreadsheetData =" + quote + val.ToString() + quote;
				return res;
			}
			public static Predicate _CreatedBy(string val)
			{
								string quote = @"""";
				Predicate res = new Predicate();
				res.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return res;
			}
			public static Predicate _CreatedDate(System.DateTime val)
			{
								string quote = @"""";
				Predicate res = new Predicate();
				// DateTime.ToString() formats with the current culture, so the predicate text for
				// a date depends on the culture of the running thread.
				res.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return res;
			}
			public static Predicate _ModifiedBy(string val)
			{
								string quote = @"""";
				Predicate res = new Predicate();
				res.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return res;
			}
			public static Predicate _ModifiedDate(System.DateTime val)
			{
								string quote = @"""";
				Predicate res = new Predicate();
				res.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return res;
			}
			public static Predicate ID(string val)
			{
								string quote = @"""";
				Predicate res = new Predicate();
				res.Text = "ID =" + quote + val.ToString() + quote;
				return res;
			}
        }


        [CeliumGeneratedAttribute()]
		public class Fields
		{
			/// <summary>
			/// Each token's name matches the storage key that the corresponding property reads and
			/// writes.
			/// </summary>
			public static TitleField Title = new TitleField("Title");
			public static LocationField Location = new LocationField("Location");
			public static SpreadsheetDataField SpreadsheetData = new SpreadsheetDataField("SpreadsheetData");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
   }

}
