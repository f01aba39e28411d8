/*
 * Models one ApplicationFieldViewersSupportFiles record as typed properties over an XmlInfoSet,
 * plus helper types that name its fields and build equality predicates for queries. Each property
 * setter writes the value to storage and calls ChangedField. ChangedField marks the record Updated
 * and adds the field name to a hashtable kept in storage under a reserved key. GetChanges later
 * copies only those listed fields into a new record. The change status also lives in storage under
 * its own reserved key. Separately, ImportData notes which schema fields arrived with data, and
 * IsPresent answers from that record alone.
 */
namespace BribeNia.DbFramework.Schema
{
	#region Using Directives
	using System;
	using System.Data.OleDb;
	using System.Collections;
	using Radeo.Utilities;
	using ZenriNex;
	using schema = ZenriNex.Schema;
	#endregion

	#region ApplicationFieldViewersSupportFiles_Saxda
	/// <summary>
	///	Represents object stored in Web Service and exchanged using it
	/// </summary>
	[ZenriNex.CeliumGenerated]
	[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationFieldViewersSupportFiles")]
	public class ApplicationFieldViewersSupportFiles : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationFieldViewersSupportFiles
	{
		/// <summary>
		/// Reserved storage key holding the hashtable of changed field names; the same key is
		/// passed to XmlInfoSet.ImportData when copying.
		/// </summary>
		const string ChangedFieldsID="___ChangedFields";

		/// <summary>
		/// Set to true on records returned by GetChanges.
		/// </summary>
		public bool ChangesOnly=false;

		#region Initializers
		/// <summary>
		/// Set only by the IApplicationRepository constructor.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Names of schema fields that had data at import; keys are only added, so fields marked by
		/// an earlier import stay marked.
		/// </summary>
		private Hashtable initializedFields=new Hashtable();

		public ApplicationFieldViewersSupportFiles(IApplicationRepository app)
		{
			// Storage is created before Schema and SchemaElementName are set because both
			// properties write through to it.
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
			SchemaElementName = "ApplicationFieldViewersSupportFiles";
			App = app;
		}

		public ApplicationFieldViewersSupportFiles( ZenriNex.Schema schema, schema.ComplexType ctype )
		{
			storage = new XmlInfoSet();
			this.Schema =  schema ;
			this.SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Assigns no storage itself.
		/// </summary>
		public ApplicationFieldViewersSupportFiles()
		{
		}

		public ApplicationFieldViewersSupportFiles( IDataSource source ) : this(source, true){}
		public ApplicationFieldViewersSupportFiles( IDataSource source, bool copy )
		{
			storage = new XmlInfoSet();
			ImportData( source, copy );
			// Schema and element name are taken from the source after importing, so source must
			// implement IProvidesSchema or the cast throws InvalidCastException.
			Schema = ( ( IProvidesSchema )source ) .Schema;
			SchemaElementName = ( ( IProvidesSchema )source ).SchemaElementName;
		}

		public ApplicationFieldViewersSupportFiles GetChanges()
		{
			// The result shares this record's schema and element but starts with empty storage, so
			// its own change status reads None.
			ApplicationFieldViewersSupportFiles item= new ApplicationFieldViewersSupportFiles(this.Schema,this.Schema.FindElement(this.SchemaElementName));
			item.ChangesOnly=true;
			// An unchanged record yields an empty result.
			if(ChangeStatus == ChangeStatus.None)
				return item;

			#region Return changed fields
			// A status other than None with no changed-field table, as when only the status was
			// set, also yields an empty result. Example: after FileName and then ID are set, the
			// table holds those two names and only their two values are copied.
			if(storage.Contains(ChangedFieldsID))
			{
				Hashtable fields=(Hashtable)storage[ChangedFieldsID];
				foreach(string fld in fields.Keys)
				{
					item.storage[fld]=storage[fld];
				}
				return item;
			}
			#endregion

			return item;
		}

		#endregion

		public new ChangeStatus ChangeStatus
		{
			// A record whose storage lacks the reserved status key reads as None.
			get{ return storage.Contains("___ChangeStatus")? (ChangeStatus)storage["___ChangeStatus"]:ChangeStatus.None;}
			set{storage["___ChangeStatus"]= value; }
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		#region Methods
		public bool IsPresent( ApplicationFieldViewersSupportFiles.BaseField field )
		{
			return IsPresent((string)field);
		}

		public bool IsPresent( string fieldName )
		{
			// Only fields found with data by ImportData count; values assigned through the
			// property setters add no entries.
			return initializedFields.Contains( fieldName );
		}

		public static schema.ComplexType GetCType( AppObjects app)
		{
			// Looks the schema up by its fixed identifier on every call; nothing is cached.
			return app . Host . FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" ) . FindElement( "ApplicationFieldViewersSupportFiles" );
		}

		public static schema.ElementField GetFieldDef( AppObjects app, string fieldName )
		{
			return app . Host . FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" ) . FindElement( "ApplicationFieldViewersSupportFiles" ) . FindField( fieldName );
		}

		public override void ImportData( IDataSource data, bool copyData )
		{
			// Only single nodes are accepted; a sequence throws InvalidCastException.
			if( !( data is IDataSourceNode ) ) throw new InvalidCastException();
			if( copyData )
			{
				// Copying builds a new XmlInfoSet under this record's current schema and element
				// name and replaces the old storage.
				XmlInfoSet clone = new XmlInfoSet();
				clone.Schema = Schema;
				clone.SchemaElementName = SchemaElementName;
				clone.ImportData( data as IDataSourceNode, ChangedFieldsID );
				storage = clone;
			}
			else storage = ( XmlInfoSet )( data ); 
			// Without copy, data must be an XmlInfoSet and is used directly as storage. Fields are
			// then checked against the element definition from data's own schema, and each one
			// with non-null child data is recorded for IsPresent.
			foreach( schema.ElementField field in ( ( IProvidesSchema )data ) . Schema . FindElement( ( ( IProvidesSchema )data ).SchemaElementName ) . Fields . Values )
			{
				if( data . GetChildData( field . Name ) != null ) initializedFields[ field . Name ] = true;
			}
		}


		#endregion

		#region All fields properties

		#region Storage Properties
		public override ZenriNex.Schema Schema
		{
			get{return storage.Schema;}
			set{storage.Schema=value;}
		}

		public override string SchemaElementName
		{
			get {return storage.SchemaElementName;}
			set{storage.SchemaElementName = value;}
		}

		#endregion

		#region Changed field
		public override void ChangedField(string fieldName)
		{
			// Every call marks the whole record Updated, even when the new value equals the old
			// one.
			this.ChangeStatus = ChangeStatus.Updated;

			// The table is created on the first change; both null and DBNull count as absent.
			if(storage[ChangedFieldsID]==System.DBNull.Value || storage[ChangedFieldsID]==null)
			{
				storage[ChangedFieldsID]=new Hashtable();
			}
			Hashtable fields=(Hashtable)storage[ChangedFieldsID];
			fields[fieldName]=true;
		}
		#endregion

		#endregion

		public ApplicationFieldViewersSupportFilesTypeServices Services(IApplicationRepository app)
		{
			// Builds a new services object on each call from the repository host.
			return new ApplicationFieldViewersSupportFilesTypeServices(app.Host);
		}
		/// <summary>
		///	FileName 
		/// </summary>
		public string FileName
		{
			get
			{
				 object data=storage["FileName"]; 
				// Missing or DBNull values read as an empty string, so a stored null cannot be
				// told apart from an empty name.
				if(data==null || data==System.DBNull.Value) return ""; else return (string) data;
			}
			set
			{
				// Each setter stores the value first and then calls ChangedField, so the record is
				// flagged and the field is listed for GetChanges.
				storage["FileName"]=value;
				ChangedField("FileName");
			}
		}

		/// <summary>
		///	File 
		/// </summary>
		public FileData File
		{
			get
			{
				 object data=storage["File"]; 
				// Missing values read as null.
				if(data==null || data==System.DBNull.Value) return null; else return (FileData) data;
			}
			set
			{
				storage["File"]=value;
				ChangedField("File");
			}
		}

		/// <summary>
		///	_CreatedBy 
		/// </summary>
		public string _CreatedBy
		{
			get
			{
				 object data=storage["_CreatedBy"]; 
				if(data==null || data==System.DBNull.Value) return ""; else return (string) data;
			}
			set
			{
				storage["_CreatedBy"]=value;
				ChangedField("_CreatedBy");
			}
		}

		/// <summary>
		///	_CreatedDate 
		/// </summary>
		public System.DateTime _CreatedDate
		{
			get
			{
				 object data=storage["_CreatedDate"]; 
				// Missing dates read as Utility.NullDate.
				if(data==null || data==System.DBNull.Value) return Radeo.Utilities.Utility.NullDate; else return (System.DateTime) data;
			}
			set
			{
				storage["_CreatedDate"]=value;
				ChangedField("_CreatedDate");
			}
		}

		/// <summary>
		///	_ModifiedBy 
		/// </summary>
		public string _ModifiedBy
		{
			get
			{
				 object data=storage["_ModifiedBy"]; 
				if(data==null || data==System.DBNull.Value) return ""; else return (string) data;
			}
			set
			{
				storage["_ModifiedBy"]=value;
				ChangedField("_ModifiedBy");
			}
		}

		/// <summary>
		///	_ModifiedDate 
		/// </summary>
		public System.DateTime _ModifiedDate
		{
			get
			{
				 object data=storage["_ModifiedDate"]; 
				if(data==null || data==System.DBNull.Value) return Radeo.Utilities.Utility.NullDate; else return (System.DateTime) data;
			}
			set
			{
				storage["_ModifiedDate"]=value;
				ChangedField("_ModifiedDate");
			}
		}

		/// <summary>
		///	ID 
		/// </summary>
		public string ID
		{
			get
			{
				 object data=storage["ID"]; 
				if(data==null || data==System.DBNull.Value) return ""; else return (string) data;
			}
			set
			{
				storage["ID"]=value;
				ChangedField("ID");
			}
		}
		void ISupportsSaxda.ImportData( IDataSource data )
		{
			// The explicit interface import is passed to the base one-argument ImportData.
			base.ImportData( data );
		}


		#region Query Object Types

		#region QueryRequest object

		/// <summary>
		/// Represents query request against ApplicationFieldViewersSupportFiles type.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(ApplicationFieldViewersSupportFiles.BaseField field, AggregateType aggType)
			{
				// Fields is copied into a list, extended and reassigned, and a null Fields starts
				// as an empty list; two existing references plus this call give an array of three.
				System.Collections.Generic.List<FieldReference> l = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
				FieldReference f = new FieldReference((string)field);
				f.AggregateType = aggType;
				l.Add(f);
				this.Fields = l.ToArray();
			}
		}
		#endregion

		#region BaseField

		/// <summary>
		/// Represents base class all field containers for ApplicationFieldViewersSupportFiles type.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField(string field)
			{
				this.field=field;
			}
			public static implicit operator string (BaseField bf)
			{
				// Yields the field name given to the constructor; a null BaseField throws
				// NullReferenceException here.
				return bf.field;
			}
		}

		#endregion
		#region Fields container classes

		/// <summary>
		/// Provides methods to reference a FileName field from XmlSet(ApplicationFieldViewersSupportFiles).
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class FileNameField: BaseField
		{	
			public FileNameField(string arg) : base(arg) {}
		}

		/// <summary>
		/// Provides methods to reference a File field from XmlSet(ApplicationFieldViewersSupportFiles).
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class FileField: BaseField
		{	
			public FileField(string arg) : base(arg) {}
		}

		/// <summary>
		/// Provides methods to reference a _CreatedBy field from XmlSet(ApplicationFieldViewersSupportFiles).
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class _CreatedByField: BaseField
		{	
			public _CreatedByField(string arg) : base(arg) {}
		}

		/// <summary>
		/// Provides methods to reference a _CreatedDate field from XmlSet(ApplicationFieldViewersSupportFiles).
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class _CreatedDateField: BaseField
		{	
			public _CreatedDateField(string arg) : base(arg) {}
		}

		/// <summary>
		/// Provides methods to reference a _ModifiedBy field from XmlSet(ApplicationFieldViewersSupportFiles).
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class _ModifiedByField: BaseField
		{	
			public _ModifiedByField(string arg) : base(arg) {}
		}

		/// <summary>
		/// Provides methods to reference a _ModifiedDate field from XmlSet(ApplicationFieldViewersSupportFiles).
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class _ModifiedDateField: BaseField
		{	
			public _ModifiedDateField(string arg) : base(arg) {}
		}

		/// <summary>
		/// Provides methods to reference a ID field from XmlSet(ApplicationFieldViewersSupportFiles).
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class IDField: BaseField
		{	
			public IDField(string arg) : base(arg) {}
		}
		#endregion	
		#region Predicate object
		/// <summary>
		/// Represents a query condition based on a single or composite predicate.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class Predicate
		{
			/// <summary>
			/// Condition text as built by the Pred factory.
			/// </summary>
			public string Text;
		}
		#endregion
		#region Predicates factory with all the possible fields
		/// <summary>
		/// Pred factory - represents all the possible predicates, to query against XmlSet(ApplicationFieldViewersSupportFiles)
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class Pred
		{
			/// <summary>FileName_Equal predicate.</summary>
			public static Predicate FileName(string val)
			{
				// String values are wrapped in double quotes, so FileName("a.txt") gives the text
				// FileName ="a.txt"; a null val throws NullReferenceException at ToString.
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "FileName =" + delimiter + val.ToString() + delimiter;
				return pred;
			}

			/// <summary>File_Equal predicate.</summary>
			public static Predicate File(FileData val)
			{
				// File values get no delimiter; the text is FileData.ToString() placed right after
				// the operator.
				string delimiter = "";
				Predicate pred = new Predicate();
				pred.Text = "File =" + delimiter + val.ToString() + delimiter;
				return pred;
			}

			/// <summary>_CreatedBy_Equal predicate.</summary>
			public static Predicate _CreatedBy(string val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + delimiter + val.ToString() + delimiter;
				return pred;
			}

			/// <summary>_CreatedDate_Equal predicate.</summary>
			public static Predicate _CreatedDate(System.DateTime val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				// Dates are quoted and formatted by DateTime.ToString(), which follows the current
				// culture.
				pred.Text = "_CreatedDate =" + delimiter + val.ToString() + delimiter;
				return pred;
			}

			/// <summary>_ModifiedBy_Equal predicate.</summary>
			public static Predicate _ModifiedBy(string val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + delimiter + val.ToString() + delimiter;
				return pred;
			}

			/// <summary>_ModifiedDate_Equal predicate.</summary>
			public static Predicate _ModifiedDate(System.DateTime val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + delimiter + val.ToString() + delimiter;
				return pred;
			}

			/// <summary>ID_Equal predicate.</summary>
			public static Predicate ID(string val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
		}
		#endregion	
		#region Fields class
		/// <summary>
		/// Provides access to all fields of XmlSet(ApplicationFieldViewersSupportFiles),as static variables whose types implement the base field interface getter. 
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// The descriptors are static, so they can be passed wherever a BaseField is expected,
			/// such as IsPresent or QueryRequest.AddField, with no instance needed.
			/// </summary>
			public Fields() {}

			/// <summary>
			///	FileName field 
			/// </summary>
			public static FileNameField FileName = new FileNameField("FileName");

			/// <summary>
			///	File field 
			/// </summary>
			public static FileField File = new FileField("File");

			/// <summary>
			///	_CreatedBy field 
			/// </summary>
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");

			/// <summary>
			///	_CreatedDate field 
			/// </summary>
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");

			/// <summary>
			///	_ModifiedBy field 
			/// </summary>
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");

			/// <summary>
			///	_ModifiedDate field 
			/// </summary>
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");

			/// <summary>
			///	ID field 
			/// </summary>
			public static IDField ID = new IDField("ID");
		}
		#endregion	

		#endregion
		}
		#endregion // ApplicationFieldViewersSupportFiles
}
