/*
 * Holds one WorkflowGovernance record as named entries in an XmlInfoSet and exposes typed
 * properties over those entries. Every property setter calls ChangedField, which marks the record
 * Modified and adds the field name to a hashtable kept inside the storage under a reserved key.
 * GetChanges reads that hashtable to build a new record carrying only the edited fields.
 * ImportData fills the storage, either as a copy or by adopting the source, and records which
 * schema fields arrived with data so IsPresent can report them. Nested helper types supply
 * field-name tokens, query field lists and simple equality predicates.
 */
using System;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Collections;
using System.Xml.Serialization;
using System.ComponentModel;
using ZenriNex;
using ObleRen;
namespace BribeNia.AlleRix.Schema
{
	using Schema = ZenriNex.Schema;
	[XmlType( Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="WorkflowGovernance"),CeliumGenerated]
	public class WorkflowGovernance
		: ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IWorkflowGovernance {
		public bool ChangesOnly = false;
		/// <summary>
		/// Reserved storage key holding the hashtable of field names edited since import.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		private IQueryEngineHost host = null;
		/// <summary>
		/// Filled only by ImportData; property setters do not add to it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		public WorkflowGovernance( IApplicationRepository app )	{
			storage = new XmlInfoSet();
			host = (IQueryEngineHost)app.Host;
			this.Schema = host.FindSchema( "d34362a5-33d0-40ba-8bc8-9cae20de76e1" );
			SchemaElementName = "WorkflowGovernance";
			App = app;
		}
		public WorkflowGovernance( Schema schema, Schema.ComplexType ctype ) {
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		/// <summary>
		/// Leaves storage unassigned, so Schema, ChangeStatus and the field properties need storage
		/// set first, for example by ImportData.
		/// </summary>
		public WorkflowGovernance( )	{
		}
		public WorkflowGovernance( IDataSource source ) : this(source,true) {
		}
		public WorkflowGovernance( IDataSource source, bool copy ) {
			storage = new XmlInfoSet();
			ImportData( source, copy );
			// Schema and element name are read from the source after the import and are written
			// onto the storage that ImportData produced.
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		public WorkflowGovernance GetChanges( ) {
			// The result is built from this record's schema and element name, so both must already
			// be set.
			WorkflowGovernance ret = new WorkflowGovernance( this.Schema, this.Schema.FindElement(SchemaElementName) );
			ret.ChangesOnly = true;
			if( ChangeStatus == ChangeStatus.None )
				return ret; 
			// A record can be Modified yet have no change map, and in that case the returned
			// record is empty. After edits to Path and Notes, for example, only those two entries
			// are copied.
			if (storage.Contains(ChangedFieldsID)) {
				System.Collections.Hashtable ch = ((System.Collections.Hashtable)(object)storage[ChangedFieldsID]);
				foreach( string name in ch.Keys ) {
					ret.storage[name] = storage[name];
				}
				return ret;
			}else{
				return ret;
			}
		}
		public ChangeStatus ChangeStatus {
			get {
				// A record whose storage has never had a status written reports None.
				if( !storage.Contains( "___ChangeStatus" ) )
					return ChangeStatus.None;
				else
					return (ChangeStatus)(object)storage["___ChangeStatus"]; 
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}
		IDataSource ISupportsSaxda.ExportData()	{
			return base.ExportData();
		}

		public bool IsPresent( BaseField field ) {
			return IsPresent( (string)field );
		}

		/// <summary>
		/// Returns false for a field that is assigned only after the import, even though it now
		/// holds a value.
		/// </summary>
		public bool IsPresent( string fieldName )	{	// isPresent return true if the field has been intialized during the import.
			return initializedFields.Contains(fieldName);
		}
		public static Schema.ComplexType GetCType( AppObjects app ) {
			// The schema is looked up by its namespace id on every call.
			return app.Host.FindSchema( "d34362a5-33d0-40ba-8bc8-9cae20de76e1" ).FindElement( "WorkflowGovernance" );
		}
		public static Schema.ElementField GetFieldDef( AppObjects app, string fieldName )	{
			return app.Host.FindSchema( "d34362a5-33d0-40ba-8bc8-9cae20de76e1" ).FindElement("WorkflowGovernance").FindField( fieldName );
		}
		public override void ImportData( IDataSource data, bool copyData )		{
			// Only a single node is accepted here, unlike the sequence class, which wraps a node
			// into a sequence.
			if( !( data is IDataSourceNode ) ) throw new InvalidCastException();
			if( copyData ) {
				XmlInfoSet aStorage = new XmlInfoSet();
				aStorage.Schema = this.Schema;
				aStorage.SchemaElementName = this.SchemaElementName;
				aStorage.ImportData( data as IDataSourceNode, ChangedFieldsID );
				storage = aStorage;
			} else {
				storage = (XmlInfoSet)(object)data;
			}
			// Flag the field as initialized if it is an existing field
			foreach( Schema.ElementField f in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values ) {
				// A field counts as initialized only when the source returns non-null child data
				// for it; fields that are missing from the source are not recorded.
				if( data.GetChildData(f.Name) != null )
					initializedFields[ f.Name ] = true;
			}
		}
		public override Schema Schema {
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}
		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}
		public override void ChangedField(string fieldName) {
			ChangeStatus = ZenriNex.ChangeStatus.Modified;
			// The map is created on first use; a storage that holds null or DBNull under the key
			// counts as having no map yet.
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable map = (Hashtable)(object)storage[ChangedFieldsID];
			map[fieldName] = true;
		}
		
		public WorkflowGovernanceTypeServices Services( IApplicationRepository app ){ return new WorkflowGovernanceTypeServices((IQueryEngineHost)app.Host); }
		
		public System.DateTime Created {
			// Missing or DBNull values read back as defaults: Utility.NullDate for dates, an empty
			// string for text and false for the flag.
			get { object ret = storage["Created"]; if(ret == null || ret == System.DBNull.Value) return Utility.NullDate; else return (System.DateTime)ret; }
			// Every setter stores the value and then calls ChangedField, which flags the whole
			// record Modified and records this one field name.
			set { storage["Created"] = value; ChangedField("Created"); }
		}
		public string Path {
			get { object ret = storage["Path"]; if(ret == null || ret == System.DBNull.Value) return ""; else return (string)ret; }
			set { storage["Path"] = value; ChangedField("Path"); }
		}
		public string Condition {
			get { object ret = storage["Condition"]; if(ret == null || ret == System.DBNull.Value) return ""; else return (string)ret; }
			set { storage["Condition"] = value; ChangedField("Condition"); }
		}
		public bool OnlyForMemberInitiated {
			get { object ret = storage["OnlyForMemberInitiated"]; if(ret == null || ret == System.DBNull.Value) return false; else return (bool)ret; }
			set { storage["OnlyForMemberInitiated"] = value; ChangedField("OnlyForMemberInitiated"); }
		}
		public string Notes {
			get { object ret = storage["Notes"]; if(ret == null || ret == System.DBNull.Value) return ""; else return (string)ret; }
			set { storage["Notes"] = value; ChangedField("Notes"); }
		}
		public System.DateTime _ModifiedDate {
			get { object ret = storage["_ModifiedDate"]; if(ret == null || ret == System.DBNull.Value) return Utility.NullDate; else return (System.DateTime)ret; }
			set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); }
		}
		public string _ModifiedBy {
			get { object ret = storage["_ModifiedBy"]; if(ret == null || ret == System.DBNull.Value) return ""; else return (string)ret; }
			set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); }
		}
		public System.DateTime _CreatedDate {
			get { object ret = storage["_CreatedDate"]; if(ret == null || ret == System.DBNull.Value) return Utility.NullDate; else return (System.DateTime)ret; }
			set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); }
		}
		public string _CreatedBy {
			get { object ret = storage["_CreatedBy"]; if(ret == null || ret == System.DBNull.Value) return ""; else return (string)ret; }
			set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); }
		}
		public string ID {
			get { object ret = storage["ID"]; if(ret == null || ret == System.DBNull.Value) return ""; else return (string)ret; }
			set { storage["ID"] = value; ChangedField("ID"); } 
		}
		void ISupportsSaxda.ImportData( IDataSource a) { base.ImportData( a ); }
		[CeliumGenerated]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		new public class QueryRequest : global::ZenriNex.QuerySource.QueryRequestDetails {
			public void AddField( BaseField field, AggregateType aggType )  {
				// Fields is an array, so each call copies it into a list, appends the new
				// reference and writes back a new array; a null array starts the list empty.
				System.Collections.Generic.List<FieldReference> f = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference( field );
				fr.AggregateType = aggType;
				f.Add( fr );
				this.Fields = f.ToArray();
			}
		}

		[CeliumGenerated]
		public class BaseField {
			private string field;
			public BaseField( string field )  {
				this.field = field;
			}
			/// <summary>
			/// Lets a field token stand in wherever a field name string is expected, as in
			/// IsPresent and the sequence's Sort and Find.
			/// </summary>
			public static implicit operator string( BaseField bf ) { 
				return bf.field;
			}
		}
		[CeliumGenerated]
		public class CreatedField : BaseField {
			public CreatedField( string a) : base(a) { }
		}
		[CeliumGenerated]
		public class PathField : BaseField {
			public PathField( string a) : base(a) { }
		}
		[CeliumGenerated]
		public class ConditionField : BaseField {
			public ConditionField( string a) : base(a) { }
		}
		[CeliumGenerated]
		public class OnlyForMemberInitiatedField : BaseField {
			public OnlyForMemberInitiatedField( string a) : base(a) { }
		}
		[CeliumGenerated]
		public class NotesField : BaseField {
			public NotesField( string a) : base(a) { }
		}
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField( string a) : base(a) { }
		}
		[CeliumGenerated]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField( string a) : base(a) { }
		}
		[CeliumGenerated]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField( string a) : base(a) { }
		}
		[CeliumGenerated]
		public class _CreatedByField : BaseField {
			public _CreatedByField( string a) : base(a) { }
		}
		[CeliumGenerated]
		public class IDField : BaseField {
			public IDField( string a) : base(a) { }
		}
		[CeliumGenerated]
		public class Predicate {
			public string Text;
		}
		[CeliumGenerated]
		public class Pred {
			/// <summary>
			/// Each predicate text is the field name, " =" and the value, wrapped in double quotes.
			/// Path("a") yields Path ="a". Dates are formatted with DateTime.ToString, so their
			/// text follows the current culture.
			/// </summary>
			public static Predicate Created( System.DateTime val ) { string dlm = "\""; Predicate ret = new Predicate(); ret.Text = "Created ="+dlm+val.ToString()+dlm; return ret; }
			public static Predicate Path( string val ) { string dlm = "\""; Predicate ret = new Predicate(); ret.Text = "Path ="+dlm+val.ToString()+dlm; return ret; }
			public static Predicate Condition( string val ) { string dlm = "\""; Predicate ret = new Predicate(); ret.Text = "Condition ="+dlm+val.ToString()+dlm; return ret; }
			/// <summary>
			/// The flag is left unquoted: true yields OnlyForMemberInitiated =True.
			/// </summary>
			public static Predicate OnlyForMemberInitiated( bool val ) { string dlm = ""; Predicate ret = new Predicate(); ret.Text = "OnlyForMemberInitiated ="+dlm+val.ToString()+dlm; return ret; }
			public static Predicate Notes( string val ) { string dlm = "\""; Predicate ret = new Predicate(); ret.Text = "Notes ="+dlm+val.ToString()+dlm; return ret; }
			public static Predicate _ModifiedDate( System.DateTime val ) { string dlm = "\""; Predicate ret = new Predicate(); ret.Text = "_ModifiedDate ="+dlm+val.ToString()+dlm; return ret; }
			public static Predicate _ModifiedBy( string val ) { string dlm = "\""; Predicate ret = new Predicate(); ret.Text = "_ModifiedBy ="+dlm+val.ToString()+dlm; return ret; }
			public static Predicate _CreatedDate( System.DateTime val ) { string dlm = "\""; Predicate ret = new Predicate(); ret.Text = "_CreatedDate ="+dlm+val.ToString()+dlm; return ret; }
			public static Predicate _CreatedBy( string val ) { string dlm = "\""; Predicate ret = new Predicate(); ret.Text = "_CreatedBy ="+dlm+val.ToString()+dlm; return ret; }
			public static Predicate ID( string val ) { string dlm = "\""; Predicate ret = new Predicate(); ret.Text = "ID ="+dlm+val.ToString()+dlm; return ret; }
		}
		[CeliumGenerated]
		public class Fields {
			public Fields() {}
			/// <summary>
			/// Each token's name matches the storage key used by the property of the same name.
			/// </summary>
			public static CreatedField Created = new CreatedField("Created");
			public static PathField Path = new PathField("Path");
			public static ConditionField Condition = new ConditionField("Condition");
			public static OnlyForMemberInitiatedField OnlyForMemberInitiated = new OnlyForMemberInitiatedField("OnlyForMemberInitiated");
			public static NotesField Notes = new NotesField("Notes");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static IDField ID = new IDField("ID");
		}
	}
}
