/*
 * Represents one FieldDefinitionFlags record whose values live in an XmlInfoSet, under keys named
 * after its fields. Typed properties read and write those keys and return a fixed default when a
 * key is missing or DBNull. Every setter calls ChangedField, which marks the record Changed and
 * adds the field name to a hashtable kept inside the same storage. GetChanges later copies only
 * those recorded fields into a new record. ImportData notes which schema fields held data so that
 * IsPresent can answer. The nested Fields, Pred and QueryRequest types supply field names, text
 * predicates and field lists for queries.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Data.SqlClient;
	using System.Collections;
	using System.Xml.Serialization;
	using ZenriNex;
	using static ZenriNex.QuerySource;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;

	[CeliumGenerated, XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFlags")]
	public class FieldDefinitionFlags : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFlags
	{
		/// <summary>
		/// Storage key of the hashtable of changed field names, which sits beside the real field
		/// values in storage.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public		bool ChangesOnly;
		private		IQueryEngineHost host;

		/// <summary>
		/// Names of fields that held data at import time; the property setters never add to it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		// For reclassification.
		public FieldDefinitionFlags( IApplicationRepository app) : base()
		{
			this.storage = new XmlInfoSet();
			this.host =  app.Host;

			this.Schema				= host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
			this.SchemaElementName	= "FieldDefinitionFlags";
			this.App = app;
		}

		// For reclassification.
		public FieldDefinitionFlags( Schema schema, Schema.ComplexType ctype ) : base()
		{
			// GetChanges uses this to make an empty record with the same schema. Storage is
			// created before Schema is set because that setter writes through to it.
			this.storage = new XmlInfoSet();
			this.Schema				= schema;
			this.SchemaElementName	= ctype.Name;
		}

		// For serialization only.  Not to be used in code.
		public FieldDefinitionFlags() : base()
		{
		}

		public FieldDefinitionFlags( IDataSource source ) : this( source, true)
		{
		}

		public FieldDefinitionFlags( IDataSource source, bool copy ) : base()
		{
			// Storage is created first so that ImportData can read Schema from it. The record's
			// schema and element name are taken from the source only after the import.
			this.storage = new XmlInfoSet();
			ImportData( source, copy );
			this.Schema				= ((IProvidesSchema)source).Schema;
			this.SchemaElementName	= ((IProvidesSchema)source).SchemaElementName;
		}

		public FieldDefinitionFlags GetChanges()
		{
			FieldDefinitionFlags newNode = new FieldDefinitionFlags( this.Schema, this.Schema.FindElement( SchemaElementName ));
			newNode.ChangesOnly = true;

			// An unchanged record yields an empty change record with ChangesOnly set.
			if( ChangeStatus == ChangeStatus.Unchanged )
				return newNode;

			// Only field values named in the change hashtable are copied, not the status or
			// change-list entries. After ID and FlagType are set, the new record holds just those
			// two values.
			if( storage.Contains( ChangedFieldsID ))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach( string key in changedFields.Keys )
				{
					newNode.storage[key] = storage[key];
				}
				return newNode;
			}

			return newNode;
		}

		public ChangeStatus ChangeStatus
		{
			get
			{
				// A missing status entry means Unchanged, so a freshly built record reports
				// Unchanged until something sets its status.
				if( !storage.Contains("___ChangeStatus"))
					return ZenriNex.ChangeStatus.Unchanged;

				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		public bool IsPresent( BaseField field)
		{
			return IsPresent( (string) field);
		}

		/// <summary>
		/// True only for fields found with data during ImportData; a value set later through a
		/// property does not count.
		/// </summary>
		public bool IsPresent( string fieldName )
		{
			return initializedFields.Contains( fieldName );
		}

		/// <summary>
		/// This helper and GetFieldDef look the schema up again by its namespace identifier on
		/// every call.
		/// </summary>
		public static Schema.ComplexType GetCType( AppObjects app )
		{
			return app.Host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" ).FindElement( "FieldDefinitionFlags" );
		}

		public static Schema.ElementField GetFieldDef( AppObjects app, string fieldName )
		{
			return app.Host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" ).FindElement( "FieldDefinitionFlags" ).FindField( fieldName );
		}

		[CeliumGenerated]
		public class QueryRequest : QueryRequestDetails
		{
			public void AddField( BaseField field, AggregateType aggType )
			{
				// Fields is rebuilt as a new array each time. The existing references are copied
				// into a list, or an empty list is used when Fields is null, and the new reference
				// is appended. Two fields already present therefore give an array of three.
				System.Collections.Generic.List<FieldReference> fields = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>( this.Fields );
				FieldReference fr = new FieldReference( (string)field );
				fr.AggregateType = aggType;
				fields.Add( fr );

				this.Fields = fields.ToArray();
			}
		}

		[CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField( string field ){ this.field = field; }
			/// <summary>
			/// Lets a field object be passed wherever a field name string is expected.
			/// </summary>
			public static implicit operator string(BaseField bf) { return bf.field; }
		}

		[CeliumGenerated]
		public class FlagTypeField : BaseField
		{
			public FlagTypeField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) {}
		}


		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Each predicate is the field name, a space, an equals sign and the value in double
			/// quotes, with no escaping, so ID("42") gives ID ="42". Dates use DateTime.ToString
			/// and so follow the current culture. A null string value throws
			/// NullReferenceException.
			/// </summary>
			public static Predicate FlagType( string val )
			{
				string dq = "\"";
				Predicate pred = new Predicate();
				pred.Text = "FlagType =" + dq + val.ToString() + dq;
				return pred;
			}
			public static Predicate _CreatedBy( string val )
			{
				string dq = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + dq + val.ToString() + dq;
				return pred;
			}
			public static Predicate _CreatedDate( DateTime val )
			{
				string dq = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + dq + val.ToString() + dq;
				return pred;
			}
			public static Predicate _ModifiedBy( string val )
			{
				string dq = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + dq + val.ToString() + dq;
				return pred;
			}
			public static Predicate _ModifiedDate( DateTime val )
			{
				string dq = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + dq + val.ToString() + dq;
				return pred;
			}
			public static Predicate ID( string val )
			{
				string dq = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + dq + val.ToString() + dq;
				return pred;
			}
		}

		[CeliumGenerated]
		public  class Fields
		{
			/// <summary>
			/// One shared instance per field, each named with the storage key its property uses.
			/// </summary>
			public static FlagTypeField FlagType = new FlagTypeField("FlagType");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}


		[XmlIgnore()]
		public override Schema Schema
		{
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}

		[XmlIgnore()]
		public override string SchemaElementName
		{
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		public override void ImportData( IDataSource data, bool copyData )
		{
			// Only a single node can be imported; anything else throws InvalidCastException.
			if( !( data is IDataSourceNode ))
				throw new InvalidCastException();

			if( copyData )
			{
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = this.SchemaElementName;
			
				// The copy takes this record's current schema and element name, and the
				// change-list key is passed along with the data.
				newStorage.ImportData( data as IDataSourceNode, ChangedFieldsID );
				storage = newStorage;
			}
			else
			{
				// Without copy, the source object itself becomes the storage and must be an
				// XmlInfoSet.
				storage = (XmlInfoSet) data;
			}
		
			// Fields are checked against the source's own schema element, and each one with
			// non-null child data is recorded for IsPresent. Entries are only added here, never
			// cleared.
			foreach( Schema.ElementField fieldDef in ((IProvidesSchema)data).Schema.FindElement( ((IProvidesSchema)data).SchemaElementName ).Fields.Values )
			{
				if( data.GetChildData( fieldDef.Name ) != null )
				{
						initializedFields[ fieldDef.Name ] = true;
				}
			}
		}

		public override void ChangedField( string fieldName )
		{
			// Any setter moves the status to Changed, even from Added.
			this.ChangeStatus = ChangeStatus.Changed;

			// The change hashtable is created on the first change, whether the entry is missing or
			// DBNull.
			if( storage[ChangedFieldsID] == DBNull.Value ||	storage[ChangedFieldsID] == null )
				storage[ChangedFieldsID] = new Hashtable();

			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID]; 
			changedFields[fieldName] = true;
		}

		void ISupportsSaxda.ImportData( IDataSource data )
		{
			base.ImportData( data );
		}

		public FieldDefinitionFlagsTypeServices Services( IApplicationRepository app )
		{
			FieldDefinitionFlagsTypeServices tsvc = new FieldDefinitionFlagsTypeServices( app.Host );
			return tsvc;
		}

		public FlagTypes FlagType
		{
			set
			{
				// The enum is stored by name and parsed back on read, and a missing value reads as
				// PreviewField.
				storage["FlagType"] = value.ToString();
				ChangedField( "FlagType" );
			}
			get
			{
				object retVal = storage["FlagType"];
				if( retVal == null || retVal == DBNull.Value )
					return FlagTypes.PreviewField;
				return (FlagTypes) System.Enum.Parse( typeof ( FlagTypes ), retVal.ToString() );
			}
		}


		public string _CreatedBy
		{
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField( "_CreatedBy" );
			}
			get
			{
				// Missing or DBNull string fields read as an empty string.
				object retVal = storage["_CreatedBy"];
				if( retVal == null || retVal == DBNull.Value )
					return "";
				return (string) retVal;
			}
		}


		public DateTime _CreatedDate
		{
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField( "_CreatedDate" );
			}
			get
			{
				// Missing or DBNull dates read as Utility.NullDate rather than failing the cast.
				object retVal = storage["_CreatedDate"];
				if( retVal == null || retVal == DBNull.Value )
					return Utility.NullDate;
				return (DateTime) retVal;
			}
		}


		public string _ModifiedBy
		{
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField( "_ModifiedBy" );
			}
			get
			{
				object retVal = storage["_ModifiedBy"];
				if( retVal == null || retVal == DBNull.Value )
					return "";
				return (string) retVal;
			}
		}


		public DateTime _ModifiedDate
		{
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField( "_ModifiedDate" );
			}
			get
			{
				object retVal = storage["_ModifiedDate"];
				if( retVal == null || retVal == DBNull.Value )
					return Utility.NullDate;
				return (DateTime) retVal;
			}
		}


		public string ID
		{
			set
			{
				storage["ID"] = value;
				ChangedField( "ID" );
			}
			get
			{
				object retVal = storage["ID"];
				if( retVal == null || retVal == DBNull.Value )
					return "";
				return (string) retVal;
			}
		}


	}
}
