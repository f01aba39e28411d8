/*
 * Represents one record of a schema element. Its field values live in an XmlInfoSet storage and
 * are keyed by field name. Each property setter writes into storage and then calls ChangedField,
 * which marks the record Updated and adds the field name to a hashtable kept under a reserved key.
 * GetChanges later reads that hashtable to build a partial copy holding only the edited values.
 * ImportData either copies or adopts a source's storage, and records which schema fields the
 * source held for IsPresent. Nested types supply field-name tokens, quoted predicate text and a
 * query request that collects field references.
 */
using System;
using ZenriNex;
using System.Xml.Serialization;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using BribeNia.DbFramework.Schema;
using BribeNia.DbFramework;

namespace BribeNia.DbFramework.Schema {
  [CeliumGenerated]
  [XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27",
    TypeName="FieldDefinitionWorkflowsStagesFieldsToSet")]
  public class FieldDefinitionWorkflowsStagesFieldsToSet : BaseNode,IProvidesSchema,ISupportsSaxda, Interfaces.IFieldDefinitionWorkflowsStagesFieldsToSet {
    /// <summary>
    /// Reserved storage key for the Hashtable of edited field names. It lives inside storage next
    /// to the real fields, and ImportData passes it on to XmlInfoSet.ImportData.
    /// </summary>
    private const string ChangedFieldsID = "___ChangedFields";
    /// <summary>
    /// Set to true on the partial copy that GetChanges returns.
    /// </summary>
    public bool ChangesOnly;
    private IQueryEngineHost host;
    /// <summary>
    /// Holds the names of schema fields that the last imported source had data for, and is read
    /// only by IsPresent. Property setters never add to it, so a value assigned after construction
    /// is not reported as present.
    /// </summary>
    private Hashtable initializedFields = new Hashtable();
 
    /// <summary>
    /// The schema is found through the repository's host by a fixed namespace id. Storage must be
    /// created first because the Schema and SchemaElementName setters write into it.
    /// </summary>
    public FieldDefinitionWorkflowsStagesFieldsToSet( IApplicationRepository app ) : base() {
      storage = new XmlInfoSet();
      host = app.Host;
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "FieldDefinitionWorkflowsStagesFieldsToSet";
      App = app;
    }
 
    /// <summary>
    /// Builds an empty record for a known schema element without a repository or host. GetChanges
    /// uses it to make its result.
    /// </summary>
    public FieldDefinitionWorkflowsStagesFieldsToSet( ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype ) {
      storage = new XmlInfoSet();
      Schema = schema;
      SchemaElementName = ctype.Name;
    }
    
    /// <summary>
    /// Unlike the other constructors, creates no XmlInfoSet of its own.
    /// </summary>
    public FieldDefinitionWorkflowsStagesFieldsToSet() : base() {
    }
 
    /// <summary>
    /// Defaults to copying the source's data rather than sharing it.
    /// </summary>
    public FieldDefinitionWorkflowsStagesFieldsToSet( IDataSource source ) : this( source, true ) {}

    /// <summary>
    /// ImportData runs before the schema is set. When copying, it stamps the new info set with
    /// whatever the fresh storage holds, and the two assignments below then overwrite that with the
    /// source's schema and element name.
    /// </summary>
    public FieldDefinitionWorkflowsStagesFieldsToSet( IDataSource source, bool copy ) : base() {
      storage = new XmlInfoSet();
      ImportData( source, copy );
      Schema = ((IProvidesSchema)source).Schema;
      SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
    }
    
    /// <summary>
    /// Returns a new record of the same schema element holding only fields named in the change
    /// list. For example, after AskUser = true and ID = "a1", the result holds just those two
    /// values. ChangeStatus and the change list are not copied, so the result's ChangeStatus reads
    /// None.
    /// </summary>
    public FieldDefinitionWorkflowsStagesFieldsToSet GetChanges() {
      FieldDefinitionWorkflowsStagesFieldsToSet res =
        new FieldDefinitionWorkflowsStagesFieldsToSet( Schema, Schema.FindElement( SchemaElementName ) );
      res.ChangesOnly = true;
      // An untouched record yields an empty result with ChangesOnly still set.
      if ( this.ChangeStatus == ChangeStatus.None ) {
        return res;
      }
                
      // The status can be non-None without a change list, for example when ChangeStatus was
      // assigned directly, and then the result stays empty.
      if ( storage.Contains( ChangedFieldsID ) ) {
        Hashtable changedHash = (Hashtable)storage[ChangedFieldsID];
        foreach ( string fieldName in changedHash.Keys )
          res.storage[fieldName] = storage[fieldName]; 
        return res;
      }
      
      return( res );
    }

    /// <summary>
    /// Kept inside storage under its own reserved key, so it travels with the data. A missing key
    /// reads as None. The setter does not go through ChangedField, so assigning it adds nothing to
    /// the change list.
    /// </summary>
    public ChangeStatus ChangeStatus {
      get {
        if ( ! storage.Contains( "___ChangeStatus" ) )
          return ChangeStatus.None;

        return (ChangeStatus)storage[ "___ChangeStatus" ];
      }
      set {
        storage[ "___ChangeStatus" ] = value;
      }
    }
    
    IDataSource ISupportsSaxda.ExportData() {
      return base.ExportData();
    }

    /// <summary>
    /// Returns true if value for the given field parameter was retreived; false if the value is not retreived
    /// </summary>
    public bool IsPresent( BaseField field ) {
      // Relies on BaseField's implicit conversion to its field name.
      return IsPresent( ( (string) field ) );
    }
 
    /// <summary>
    /// True only for fields that had non-null child data in an imported source, not for fields set
    /// through properties.
    /// </summary>
    public bool IsPresent( string fieldName ) {
      return ( initializedFields.Contains( fieldName ) );
    }    
    
    /// <summary>
    /// Looks the schema up through the host again on every call; nothing is cached.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
      return ( app.Host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" ) ).FindElement( "FieldDefinitionWorkflowsStagesFieldsToSet" );
    }
 
    public static ZenriNex.Schema.ElementField GetFieldDef( AppObjects app, string fieldName ) {
      return ( app.Host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" ) ).FindElement( "FieldDefinitionWorkflowsStagesFieldsToSet" ).FindField( fieldName );
    }

    /// <summary>
    /// Only IDataSourceNode sources are accepted. With copyData the values go into a new info set
    /// stamped with this record's current schema. Without it the source object itself becomes
    /// storage, so the two share state and later edits reach the source; the cast throws if the
    /// source is not an XmlInfoSet.
    /// </summary>
    public override void ImportData( IDataSource data, bool copyData ) {
      if( ! ( data is IDataSourceNode ) ) {
        throw new InvalidCastException();
      }
      
      if( copyData ) {
        XmlInfoSet  infoSet = new XmlInfoSet();
        infoSet.Schema = Schema;
        infoSet.SchemaElementName = SchemaElementName;
        infoSet.ImportData( data as IDataSourceNode, ChangedFieldsID );
        storage = infoSet;
      }
      else {
        storage = (XmlInfoSet)data;
      }

      // Fields are enumerated from the source's schema element, not this record's. The set is not
      // cleared first, so names from earlier imports remain.
      ZenriNex.Schema.ComplexType ctype = ((IProvidesSchema)data).Schema.FindElement( ((IProvidesSchema)data).SchemaElementName );
      foreach ( ZenriNex.Schema.ElementField field in ctype.Fields.Values ) {
        if ( ( data.GetChildData( field.Name ) ) != null )
          initializedFields[ field.Name ] = true;
        }
    }

    /// <summary>
    /// Read from storage, so replacing storage in ImportData changes what this returns.
    /// </summary>
    public override ZenriNex.Schema Schema { 
      get { 
        return storage.Schema; 
      }
      set {
        storage.Schema = value; 
      }
    }

    public override String SchemaElementName {
      get { 
        return storage.SchemaElementName; 
      }
      set { 
        storage.SchemaElementName = value; 
      }
    }
    

    /// <summary>
    /// Called by each property setter after it stores the value. It marks the record Updated and
    /// records the field name as a hashtable key, so setting the same field twice keeps a single
    /// entry.
    /// </summary>
    public override void ChangedField( string fieldName ) {
      ChangeStatus = ChangeStatus.Updated;
      // w/o this check it would throw an exception saying that System.DBNull can't be cast as hashtable
      if ( (storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null) )
        storage[ChangedFieldsID] = new Hashtable();
      // Fetched again after the check so that a newly created hashtable and an existing one are
      // handled alike.
      Hashtable changedHash = (Hashtable)storage[ChangedFieldsID];
      changedHash[fieldName] = true;
    }

    /// <summary>
    /// Creates a new services object on each call.
    /// </summary>
    public FieldDefinitionWorkflowsStagesFieldsToSetTypeServices Services( IApplicationRepository app ) {
      return new FieldDefinitionWorkflowsStagesFieldsToSetTypeServices( app.Host );
    }

    /// <summary>
    /// String fields read null or DBNull as "". The setter stores the value as given, so assigning
    /// null reads back as "".
    /// </summary>
    public string TitleOverride { 
      get {
        object val = storage["TitleOverride"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["TitleOverride"] = value;
        ChangedField("TitleOverride");
      }
    }
    
    /// <summary>
    /// The enum is stored as its name via ToString and parsed back, and a missing value reads as
    /// ShortString. Enum.Parse throws if the stored text is not a member name or number of
    /// DataTypes.
    /// </summary>
    public DataTypes NewFieldType { 
      get {
        object val = storage["NewFieldType"];
        if ( (val == null) || (val == DBNull.Value) )
          return( DataTypes.ShortString );
        else
          return( (DataTypes)Enum.Parse(typeof(DataTypes),val.ToString()) );
      }
      set {
        storage["NewFieldType"] = value.ToString();
        ChangedField("NewFieldType");
      }
    }
    
    public string FieldReference { 
      get {
        object val = storage["FieldReference"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["FieldReference"] = value;
        ChangedField("FieldReference");
      }
    }
    
    public string UserForeignLink { 
      get {
        object val = storage["UserForeignLink"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["UserForeignLink"] = value;
        ChangedField("UserForeignLink");
      }
    }
    
    /// <summary>
    /// Bool fields read missing values as false. The unboxing cast needs a boxed bool, so a stored
    /// string such as "true" throws InvalidCastException.
    /// </summary>
    public bool IsMandatory { 
      get {
        object val = storage["IsMandatory"];
        if ( (val == null) || (val == DBNull.Value) )
          return( false );
        else
          return( (bool)val );
      }
      set {
        storage["IsMandatory"] = value;
        ChangedField("IsMandatory");
      }
    }
    
    public bool AskUser { 
      get {
        object val = storage["AskUser"];
        if ( (val == null) || (val == DBNull.Value) )
          return( false );
        else
          return( (bool)val );
      }
      set {
        storage["AskUser"] = value;
        ChangedField("AskUser");
      }
    }
    
    public bool StoreValue { 
      get {
        object val = storage["StoreValue"];
        if ( (val == null) || (val == DBNull.Value) )
          return( false );
        else
          return( (bool)val );
      }
      set {
        storage["StoreValue"] = value;
        ChangedField("StoreValue");
      }
    }
    
    public string ValueToUse { 
      get {
        object val = storage["ValueToUse"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["ValueToUse"] = value;
        ChangedField("ValueToUse");
      }
    }
    
    public string EnabledWhen { 
      get {
        object val = storage["EnabledWhen"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["EnabledWhen"] = value;
        ChangedField("EnabledWhen");
      }
    }
    
    /// <summary>
    /// Stored and read back as a name like NewFieldType, but a missing value reads as the Empty
    /// member.
    /// </summary>
    public FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD Initialize { 
      get {
        object val = storage["Initialize"];
        if ( (val == null) || (val == DBNull.Value) )
          return( FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.Empty );
        else
          return( (FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD)Enum.Parse(typeof(FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD),val.ToString()) );
      }
      set {
        storage["Initialize"] = value.ToString();
        ChangedField("Initialize");
      }
    }
    
    public string DefaultValue { 
      get {
        object val = storage["DefaultValue"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["DefaultValue"] = value;
        ChangedField("DefaultValue");
      }
    }
    
    public string NewGroupTitle { 
      get {
        object val = storage["NewGroupTitle"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["NewGroupTitle"] = value;
        ChangedField("NewGroupTitle");
      }
    }
    
    public string SubRecordName { 
      get {
        object val = storage["SubRecordName"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["SubRecordName"] = value;
        ChangedField("SubRecordName");
      }
    }
    
    public bool _Transient { 
      get {
        object val = storage["_Transient"];
        if ( (val == null) || (val == DBNull.Value) )
          return( false );
        else
          return( (bool)val );
      }
      set {
        storage["_Transient"] = value;
        ChangedField("_Transient");
      }
    }
    
    public bool IsFormTrack { 
      get {
        object val = storage["IsFormTrack"];
        if ( (val == null) || (val == DBNull.Value) )
          return( false );
        else
          return( (bool)val );
      }
      set {
        storage["IsFormTrack"] = value;
        ChangedField("IsFormTrack");
      }
    }
    
    /// <summary>
    /// Missing reads as 0. The unboxing cast needs a boxed double, so a stored int would throw
    /// InvalidCastException.
    /// </summary>
    public double _Position { 
      get {
        object val = storage["_Position"];
        if ( (val == null) || (val == DBNull.Value) )
          return( 0 );
        else
          return( (double)val );
      }
      set {
        storage["_Position"] = value;
        ChangedField("_Position");
      }
    }
    
    public string _CreatedBy { 
      get {
        object val = storage["_CreatedBy"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["_CreatedBy"] = value;
        ChangedField("_CreatedBy");
      }
    }
    
    /// <summary>
    /// Missing dates read as Utility.NullDate rather than DateTime.MinValue.
    /// </summary>
    public DateTime _CreatedDate { 
      get {
        object val = storage["_CreatedDate"];
        if ( (val == null) || (val == DBNull.Value) )
          return( Utility.NullDate );
        else
          return( (DateTime)val );
      }
      set {
        storage["_CreatedDate"] = value;
        ChangedField("_CreatedDate");
      }
    }
    
    public string _ModifiedBy { 
      get {
        object val = storage["_ModifiedBy"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["_ModifiedBy"] = value;
        ChangedField("_ModifiedBy");
      }
    }
    
    public DateTime _ModifiedDate { 
      get {
        object val = storage["_ModifiedDate"];
        if ( (val == null) || (val == DBNull.Value) )
          return( Utility.NullDate );
        else
          return( (DateTime)val );
      }
      set {
        storage["_ModifiedDate"] = value;
        ChangedField("_ModifiedDate");
      }
    }
    
    public string ID { 
      get {
        object val = storage["ID"];
        if ( (val == null) || (val == DBNull.Value) )
          return( "" );
        else
          return( (string)val );
      }
      set {
        storage["ID"] = value;
        ChangedField("ID");
      }
    }

    void ISupportsSaxda.ImportData( IDataSource data ) {
			base.ImportData(data);
		}
    		
    [CeliumGenerated]		
    public class QueryRequest : QuerySource.QueryRequestDetails {
      public void AddField( BaseField field, AggregateType aggType ) {
        List<FieldReference> fieldList = (Fields == null) ? new List<FieldReference>() : new List<FieldReference>(Fields);
        FieldReference fieldRef = new FieldReference( field );
        fieldRef.AggregateType = aggType;
        fieldList.Add( fieldRef );
        Fields = fieldList.ToArray();
      }
    }

		[CeliumGenerated]
		public class BaseField {
			private string field;
			public BaseField( string field ) {
				this.field = field;
			}
			public static implicit operator string( BaseField bf ) {
				return ( bf.field );
			}
		}

		[CeliumGenerated]
		public class TitleOverrideField : BaseField {
			public TitleOverrideField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class NewFieldTypeField : BaseField {
			public NewFieldTypeField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class FieldReferenceField : BaseField {
			public FieldReferenceField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class UserForeignLinkField : BaseField {
			public UserForeignLinkField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class IsMandatoryField : BaseField {
			public IsMandatoryField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class AskUserField : BaseField {
			public AskUserField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class StoreValueField : BaseField {
			public StoreValueField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class ValueToUseField : BaseField {
			public ValueToUseField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class EnabledWhenField : BaseField {
			public EnabledWhenField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class InitializeField : BaseField {
			public InitializeField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class DefaultValueField : BaseField {
			public DefaultValueField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class NewGroupTitleField : BaseField {
			public NewGroupTitleField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class SubRecordNameField : BaseField {
			public SubRecordNameField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class _TransientField : BaseField {
			public _TransientField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class IsFormTrackField : BaseField {
			public IsFormTrackField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class _PositionField : BaseField {
			public _PositionField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class _CreatedByField : BaseField {
			public _CreatedByField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class IDField : BaseField {
			public IDField( string a ) : base( a ) {
			}
		}

		[CeliumGenerated]
		public class Predicate {
			public string Text;
		}

		[CeliumGenerated]
		public class Pred {
			public static Predicate TitleOverride( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "TitleOverride =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate NewFieldType( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "NewFieldType =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate FieldReference( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "FieldReference =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate UserForeignLink( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "UserForeignLink =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate IsMandatory( bool val ) {
				string delimiter = "";
				return new Predicate { Text = "IsMandatory =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate AskUser( bool val ) {
				string delimiter = "";
				return new Predicate { Text = "AskUser =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate StoreValue( bool val ) {
				string delimiter = "";
				return new Predicate { Text = "StoreValue =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate ValueToUse( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "ValueToUse =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate EnabledWhen( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "EnabledWhen =" + delimiter + val.ToString() + delimiter };
			}
			/// <summary>
			/// Takes a string, not the Initialize enum, so callers pass the member name themselves.
			/// </summary>
			public static Predicate Initialize( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "Initialize =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate DefaultValue( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "DefaultValue =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate NewGroupTitle( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "NewGroupTitle =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate SubRecordName( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "SubRecordName =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate _Transient( bool val ) {
				string delimiter = "";
				return new Predicate { Text = "_Transient =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate IsFormTrack( bool val ) {
				string delimiter = "";
				return new Predicate { Text = "IsFormTrack =" + delimiter + val.ToString() + delimiter };
			}
			/// <summary>
			/// double.ToString uses the current culture, so 1.5 may be written as 1,5.
			/// </summary>
			public static Predicate _Position( double val ) {
				string delimiter = "";
				return new Predicate { Text = "_Position =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate _CreatedBy( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "_CreatedBy =" + delimiter + val.ToString() + delimiter };
			}
			/// <summary>
			/// DateTime.ToString also follows the current culture's date format.
			/// </summary>
			public static Predicate _CreatedDate( DateTime val ) {
				string delimiter = "\"";
				return new Predicate { Text = "_CreatedDate =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate _ModifiedBy( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "_ModifiedBy =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate _ModifiedDate( DateTime val ) {
				string delimiter = "\"";
				return new Predicate { Text = "_ModifiedDate =" + delimiter + val.ToString() + delimiter };
			}
			public static Predicate ID( string val ) {
				string delimiter = "\"";
				return new Predicate { Text = "ID =" + delimiter + val.ToString() + delimiter };
			}
		}

		[CeliumGenerated]
		public class Fields {
			public static TitleOverrideField TitleOverride = new TitleOverrideField( "TitleOverride" );
			public static NewFieldTypeField NewFieldType = new NewFieldTypeField( "NewFieldType" );
			public static FieldReferenceField FieldReference = new FieldReferenceField( "FieldReference" );
			public static UserForeignLinkField UserForeignLink = new UserForeignLinkField( "UserForeignLink" );
			public static IsMandatoryField IsMandatory = new IsMandatoryField( "IsMandatory" );
			public static AskUserField AskUser = new AskUserField( "AskUser" );
			public static StoreValueField StoreValue = new StoreValueField( "StoreValue" );
			public static ValueToUseField ValueToUse = new ValueToUseField( "ValueToUse" );
			public static EnabledWhenField EnabledWhen = new EnabledWhenField( "EnabledWhen" );
			public static InitializeField Initialize = new InitializeField( "Initialize" );
			public static DefaultValueField DefaultValue = new DefaultValueField( "DefaultValue" );
			public static NewGroupTitleField NewGroupTitle = new NewGroupTitleField( "NewGroupTitle" );
			public static SubRecordNameField SubRecordName = new SubRecordNameField( "SubRecordName" );
			public static _TransientField _Transient = new _TransientField( "_Transient" );
			public static IsFormTrackField IsFormTrack = new IsFormTrackField( "IsFormTrack" );
			public static _PositionField _Position = new _PositionField( "_Position" );
			public static _CreatedByField _CreatedBy = new _CreatedByField( "_CreatedBy" );
			public static _CreatedDateField _CreatedDate = new _CreatedDateField( "_CreatedDate" );
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField( "_ModifiedBy" );
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField( "_ModifiedDate" );
			public static IDField ID = new IDField( "ID" );
		}
  }
}
