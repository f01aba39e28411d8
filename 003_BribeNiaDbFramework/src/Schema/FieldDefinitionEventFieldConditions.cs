/*
 * Wraps one record, kept in an XmlInfoSet held in storage, behind typed properties, and records
 * which of them were set so that GetChanges can build a copy holding only those values. Each
 * getter reads a named entry and returns a default when it is null or DBNull. Each setter writes
 * the entry and then calls ChangedField, which stores Modified under "___ChangeStatus" and adds
 * the name to a hashtable kept inside storage. Construction either starts with an empty storage
 * and a schema, or goes through ImportData, which copies or adopts the source's storage. The
 * nested classes turn field names into query-request entries and into predicate text.
 */
#region "VS .NET generated using statements"
using System;
using System.Collections;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
#endregion "VS .NET generated using statements"
namespace BribeNia.DbFramework.Schema
{
    /// <summary>
    /// Class FieldDefinitionEventFieldConditions definition.
    /// </summary>
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionEventFieldConditions")]
	public class FieldDefinitionEventFieldConditions: BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionEventFieldConditions
	{
      #region "Schema (QueryEngine) attributes."
      #region "Nested class: QueryRequest."
      /// <summary>
      /// Nested class QueryRequest definition.
      /// </summary>
	  [CeliumGenerated()]
      public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
      {
          public void AddField( FieldDefinitionEventFieldConditions.BaseField field, AggregateType aggType )
          {
             // Builds a new list from the current Fields array, or an empty list when it is null,
             // so an existing array is never changed in place; with 2 fields already present, the
             // array written back holds 3.
             System.Collections.Generic.List<FieldReference> req = 
                (Fields == null) ? new System.Collections.Generic.List<FieldReference>() :
                                   new System.Collections.Generic.List<FieldReference>(Fields);
             // The cast uses BaseField's implicit conversion, so the reference carries the plain
             // field name.
             FieldReference fld = new FieldReference((string)field);
             
             // The aggregate type is set before the reference joins the list, so the entry added
             // below already carries it.
             fld.AggregateType = aggType;
             
             req.Add(fld);
             
             Fields = req.ToArray();
          }
      }
      /// <summary>
      /// Class BaseField definition.
      /// </summary>
	  [CeliumGenerated()]
      public class BaseField
      {
         /// <summary>
         /// Holds the name that the implicit string conversion hands out wherever a BaseField is
         /// used as a string.
         /// </summary>
         private string field;
         
         public BaseField(string field)
         {
            this.field = field;
         }
         
         /// <summary>
         /// Lets a BaseField stand in for a string, as AddField and IsPresent do with their
         /// explicit casts.
         /// </summary>
         public static implicit operator string( BaseField bf )
         {
            return( bf.field );
         }
      }
      /// <summary>
      /// Class PresentField definition.
      /// </summary>
	  [CeliumGenerated()]
      public class PresentField: BaseField
      {
 	     /// <summary>
 	     /// This and the other subclasses add nothing but a constructor that passes the name up;
 	     /// Fields holds one static instance of each.
 	     /// </summary>
 	     public PresentField( string a ) : base( a) {}
      }
      /// <summary>
      /// Class FieldNameField definition.
      /// </summary>
	  [CeliumGenerated()]
      public class FieldNameField: BaseField
      {
 	     public FieldNameField( string a ) : base( a) {}
      }
      /// <summary>
      /// Class _CreatedByField definition.
      /// </summary>
	  [CeliumGenerated()]
      public class _CreatedByField: BaseField
      {
 	     public _CreatedByField( string a ) : base( a) {}
      }
      /// <summary>
      /// Class _CreatedDateField definition.
      /// </summary>
	  [CeliumGenerated()]
      public class _CreatedDateField: BaseField
      {
 	     public _CreatedDateField( string a ) : base( a) {}
      }
      /// <summary>
      /// Class _ModifiedByField definition.
      /// </summary>
	  [CeliumGenerated()]
      public class _ModifiedByField: BaseField
      {
 	     public _ModifiedByField( string a ) : base( a) {}
      }
      /// <summary>
      /// Class _ModifiedDateField definition.
      /// </summary>
	  [CeliumGenerated()]
      public class _ModifiedDateField: BaseField
      {
 	     public _ModifiedDateField( string a ) : base( a) {}
      }
      /// <summary>
      /// Class IDField definition.
      /// </summary>
	  [CeliumGenerated()]
      public class IDField: BaseField
      {
 	     public IDField( string a ) : base( a) {}
      }

      /// <summary>
      /// Class Predicate definition.
      /// </summary>
	  [CeliumGenerated()]
      public class Predicate
      {
		 /// <summary>
		 /// Holds the whole condition as text, for example FieldName ="abc".
		 /// </summary>
		 public string Text;
      }
      /// <summary>
      /// Class Pred definition.
      /// </summary>
	  [CeliumGenerated()]
      public class Pred
      {
         public static Predicate Present( bool val )
         {
            // The empty delimiter leaves the boolean unquoted: Present(true) gives "Present
            // =True".
            string str1 = "";
            Predicate pred = new Predicate();
            pred.Text = "Present =" + str1 + val.ToString() + str1;
            return( pred );
         }
         public static Predicate FieldName( string val )
         {
            // String and date values are wrapped in double quotes: FieldName("abc") gives
            // FieldName ="abc".
            string str1 = "\"";
            Predicate pred = new Predicate();
            pred.Text = "FieldName =" + str1 + val.ToString() + str1;
            return( pred );
         }
         public static Predicate _CreatedBy( string val )
         {
            string str1 = "\"";
            Predicate pred = new Predicate();
            pred.Text = "_CreatedBy =" + str1 + val.ToString() + str1;
            return( pred );
         }
         public static Predicate _CreatedDate( DateTime val )
         {
            string str1 = "\"";
            Predicate pred = new Predicate();
            // The date text comes from DateTime.ToString(), so its layout follows the current
            // culture.
            pred.Text = "_CreatedDate =" + str1 + val.ToString() + str1;
            return( pred );
         }
         public static Predicate _ModifiedBy( string val )
         {
            string str1 = "\"";
            Predicate pred = new Predicate();
            pred.Text = "_ModifiedBy =" + str1 + val.ToString() + str1;
            return( pred );
         }
         public static Predicate _ModifiedDate( DateTime val )
         {
            string str1 = "\"";
            Predicate pred = new Predicate();
            pred.Text = "_ModifiedDate =" + str1 + val.ToString() + str1;
            return( pred );
         }
         public static Predicate ID( string val )
         {
            string str1 = "\"";
            Predicate pred = new Predicate();
            pred.Text = "ID =" + str1 + val.ToString() + str1;
            return( pred );
         }
      }

      /// <summary>
      /// Class Fields definition.
      /// </summary>
	  [CeliumGenerated()]
      public class Fields
      {
         /// <summary>
         /// Each name here equals the storage key that the matching property reads and writes.
         /// </summary>
         public static PresentField Present = new PresentField("Present");
         public static FieldNameField FieldName = new FieldNameField("FieldName");
         public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
         public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
         public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
         public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
         public static IDField ID = new IDField("ID");
      }
      #endregion "Nested class: QueryRequest"
      #endregion "Schema (QueryEngine) implementation."

      #region "Change Data implementation."
      /// <summary>
      /// Key of the hashtable inside storage that maps each changed property name to true.
      /// </summary>
      private const string ChangedFieldsID = "___ChangedFields";
      /// <summary>
      /// GetChanges sets this to true on the copy it returns.
      /// </summary>
      public bool ChangesOnly;
      /// <summary>
      /// Only the IApplicationRepository constructor assigns this.
      /// </summary>
      private IQueryEngineHost host;
      /// <summary>
      /// Filled by ImportData with the names of fields the source held data for; IsPresent answers
      /// from it.
      /// </summary>
      private Hashtable initializedFields = new Hashtable();
      #endregion "Change Data implementation."
	  #region "Class constructors."

      public FieldDefinitionEventFieldConditions( IApplicationRepository app ) 
      {
         // Storage must exist before the Schema and SchemaElementName setters run, because both
         // write through to it.
         storage = new XmlInfoSet();

         host = app.Host;
         Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
         SchemaElementName = "FieldDefinitionEventFieldConditions";
         
         App = app;
      }
      /// <summary>
      /// GetChanges uses this constructor; it does not set host or App.
      /// </summary>
      public FieldDefinitionEventFieldConditions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
      {
         storage = new XmlInfoSet();
         this.Schema = schema;
         SchemaElementName = ctype.Name;
      }
      /// <summary>
	  /// Constructor for an empty XmlInfoSet (Client needs to set the Schema after this constructor!)
	  /// </summary>
	  public FieldDefinitionEventFieldConditions()
	  {
		 return;
	  }

      /// <summary>
      /// Copies the source by default.
      /// </summary>
      public FieldDefinitionEventFieldConditions( IDataSource source ) : 
         this( source, true )
      {
      }
      
      public FieldDefinitionEventFieldConditions( IDataSource source, bool copy )
      {
         storage = new XmlInfoSet();
         // The import comes first because it replaces storage.
         ImportData(source, copy);
         // Schema and element name are read from the source after the import and overwrite
         // whatever the import left; the cast throws InvalidCastException if the source does not
         // implement IProvidesSchema.
         this.Schema = ((IProvidesSchema)source).Schema;
         SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
      }
      

      /// <summary>
      /// Return a newly constructed object for the item which contains only the 
      /// fields which have changed.
      /// </summary>
      /// <returns>An object reference containing the changed data.</returns>
      public FieldDefinitionEventFieldConditions GetChanges()
      {
         // The copy gets the same schema and element, and its storage starts empty.
         FieldDefinitionEventFieldConditions changes = new FieldDefinitionEventFieldConditions(this.Schema,
                                                                this.Schema.FindElement(this.SchemaElementName));
         changes.ChangesOnly = true;
         // An item with no recorded change yields an empty copy.
         if( this.ChangeStatus == ChangeStatus.NoChange )
         {
            return( changes );
         }
         // Copies each recorded key with its value; after FieldName and ID were set, the copy
         // holds just those two entries. The status key is not copied, so the copy's ChangeStatus
         // reads NoChange.
         if( this.storage.Contains( ChangedFieldsID) )
         {
            Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
            foreach( string key in changedFields.Keys )
            {
               changes.storage[key] = this.storage[key];
            }
            return( changes );
         }else
         {
            return( changes );
         }
      }
      /// <summary>
	  /// Provides a mechnism for controlling the export of the item.
	  /// </summary>
      public ChangeStatus ChangeStatus
      {
         get
         {
            // With no stored status, the item counts as unchanged.
            if( !storage.Contains("___ChangeStatus") )
            {
               return( ChangeStatus.NoChange );
            }
            return( (ChangeStatus)storage["___ChangeStatus"] );
         }
         set
         {
            storage["___ChangeStatus"] = value;
		 }
	  }

      #region "ISupportsSaxda implementation."
      IDataSource ISupportsSaxda.ExportData()
      {
		 // Hands the interface call to the base class's export.
		 return( base.ExportData() );
	  }
      #endregion "ISupportsSaxda implementation."

      
      public bool IsPresent( FieldDefinitionEventFieldConditions.BaseField field )
      {
         // Casts the field to its name and uses the string overload.
         return( IsPresent( (string)field ) );
      }
      public bool IsPresent( string fieldName )
      {
         // True only for fields ImportData found data for; setting a property does not add its
         // name here.
         return( initializedFields.Contains( fieldName ) );
      }
      /// <summary>
      /// Looks the schema up through app.Host on every call; nothing is cached.
      /// </summary>
      public static ZenriNex.Schema.ComplexType GetCType( AppObjects app )
      {
         return( app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionEventFieldConditions") );
      }
      public static ZenriNex.Schema.ElementField GetFieldDef( AppObjects app, string fieldName )
      {
         return( app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionEventFieldConditions").FindField(fieldName) );
      }
      /// <summary>
	  /// ISupportsSaxda::ImportData( IDataSource, bool ) overridden implementation.
	  /// </summary>
	  /// <param name="data">ISupportsSaxda object to be imported.</param>
	  /// <param name="copyData">Flag indicating a copy of the object is to be made.</param>
      public override void ImportData( IDataSource data, bool copyData )
      {
         ZenriNex.Schema.ComplexType ctype;
         
         // Only single nodes are accepted here; anything else throws InvalidCastException.
         if( !( data is IDataSourceNode ) )
         {
            throw( new InvalidCastException() );
         }
         if( copyData )
         {
            // Builds a separate XmlInfoSet with this object's current schema and element name,
            // then imports the node into it, also passing ChangedFieldsID.
            XmlInfoSet copy = new XmlInfoSet();
            copy.Schema = this.Schema;
            copy.SchemaElementName = this.SchemaElementName;
            copy.ImportData( data as IDataSourceNode, ChangedFieldsID );
            storage = copy;
         }else
         {
             // Without a copy, this object uses the source's own XmlInfoSet, so later setter calls
             // write into the source; the cast throws if the source is not an XmlInfoSet.
             storage = (XmlInfoSet)data;
         }
         // Finds the element type through the source's schema and marks each field whose child
         // data is not null; earlier marks are never cleared, so repeated imports add to the set.
         ctype = ((IProvidesSchema)data).Schema.FindElement( ((IProvidesSchema)data).SchemaElementName );
         foreach( ZenriNex.Schema.ElementField field in ctype.Fields.Values )
         {
            if( data.GetChildData( field.Name ) != null )
            {
               initializedFields[field.Name] = true;
            }
         }
      }
      /// <summary>
      /// IProvidesSchema::Schema property, override.
      /// </summary>
	  public override ZenriNex.Schema Schema
	  {
		 get
		 {
			// Reads through to storage, so replacing storage also changes the value returned here.
			return( storage.Schema );
		 }
		 set
		 {
			storage.Schema = value;
         }
	  }
	  /// <summary>
	  ///  IProvidesSchema::ElementName property override.
	  /// </summary>
      public override string SchemaElementName
      {
         get
         {
            // Reads through to storage in the same way as Schema.
            return( storage.SchemaElementName );
         }
         set
         {
            storage.SchemaElementName = value;
         }
      }
      /// <summary>
	  /// Marks the given field as changed.
	  /// </summary>
	  /// <param name="fieldName">Name of the field which was changed.</param>
	  public override void ChangedField(string fieldName)
	  {
         // Sets Modified on every call, so an item marked Added takes Modified after any later
         // setter call.
         this.ChangeStatus = ChangeStatus.Modified;
         // Creates the hashtable the first time a change is recorded, when the key is missing or
         // holds DBNull.
         if( storage[ChangedFieldsID] == DBNull.Value ||
             storage[ChangedFieldsID] == null )
         {
            storage[ChangedFieldsID] = new Hashtable();
         }
         Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
         // Recording the same field twice leaves a single key.
         changedFields[fieldName] = true;
	  }
      #region "Type services."
      public FieldDefinitionEventFieldConditionsTypeServices Services( IApplicationRepository app )
      {
         // Returns a new services object on each call, built from the app's host.
         return( new FieldDefinitionEventFieldConditionsTypeServices(app.Host) );
      }
      #endregion "Type services."
      #region "Fields."
      #region "Field: Present"
      public bool Present
      {
         get
         {
            // Absent or DBNull values read as false, the same as a stored false.
            object val = storage["Present"];
            
            if( val == null ||
                val == DBNull.Value )
            {
               return( false );
            }
            
            return( (bool)val );
         }
         set
         {
            // The value is stored first, then ChangedField records the name and sets the status to
            // Modified.
            storage["Present"] = value;
            ChangedField("Present");
         }
      }
      #endregion "Field: Present"
      #region "Field: FieldName"
      public string FieldName
      {
         get
         {
            object val = storage["FieldName"];
            
            if( val == null ||
                val == DBNull.Value )
            {
               // Absent or DBNull values read as an empty string, so an unset name and an empty
               // name look the same.
               return( "" );
            }
            
            return( (string)val );
         }
         set
         {
            storage["FieldName"] = value;
            ChangedField("FieldName");
         }
      }
      #endregion "Field: FieldName"
      #region "Field: _CreatedBy"
      public string _CreatedBy
      {
         get
         {
            // Same empty-string default as FieldName.
            object val = storage["_CreatedBy"];
            
            if( val == null ||
                val == DBNull.Value )
            {
               return( "" );
            }
            
            return( (string)val );
         }
         set
         {
            storage["_CreatedBy"] = value;
            ChangedField("_CreatedBy");
         }
      }
      #endregion "Field: _CreatedBy"
      #region "Field: _CreatedDate"
      public DateTime _CreatedDate
      {
         get
         {
            object val = storage["_CreatedDate"];
            
            if( val == null ||
                val == DBNull.Value )
            {
               // Absent or DBNull dates read as Utility.NullDate.
               return( Utility.NullDate );
            }
            
            return( (DateTime)val );
         }
         set
         {
            storage["_CreatedDate"] = value;
            ChangedField("_CreatedDate");
         }
      }
      #endregion "Field: _CreatedDate"
      #region "Field: _ModifiedBy"
      public string _ModifiedBy
      {
         get
         {
            // Same empty-string default as FieldName.
            object val = storage["_ModifiedBy"];
            
            if( val == null ||
                val == DBNull.Value )
            {
               return( "" );
            }
            
            return( (string)val );
         }
         set
         {
            storage["_ModifiedBy"] = value;
            ChangedField("_ModifiedBy");
         }
      }
      #endregion "Field: _ModifiedBy"
      #region "Field: _ModifiedDate"
      public DateTime _ModifiedDate
      {
         get
         {
            // Same Utility.NullDate default as _CreatedDate.
            object val = storage["_ModifiedDate"];
            
            if( val == null ||
                val == DBNull.Value )
            {
               return( Utility.NullDate );
            }
            
            return( (DateTime)val );
         }
         set
         {
            storage["_ModifiedDate"] = value;
            ChangedField("_ModifiedDate");
         }
      }
      #endregion "Field: _ModifiedDate"
      #region "Field: ID"
      public string ID
      {
         get
         {
            // An empty string means the entry is absent or DBNull.
            object val = storage["ID"];
            
            if( val == null ||
                val == DBNull.Value )
            {
               return( "" );
            }
            
            return( (string)val );
         }
         set
         {
            // Marks ID changed, so GetChanges copies it together with the other changed fields.
            storage["ID"] = value;
            ChangedField("ID");
         }
      }
      #endregion "Field: ID"
      #endregion "Fields."
      #region "IProvidesSchema implementation."
      /// <summary>
      /// ISupportsSaxda::ImportData( IDataSource ) implementation.
	  /// </summary>
      void ISupportsSaxda.ImportData(IDataSource data)
      {
         // Hands the one-argument interface import to the base class's version.
         base.ImportData(data);
         return;
      }
      #endregion "IProvidesSchema implementation."
      #endregion "Class constructors."
   }
}
