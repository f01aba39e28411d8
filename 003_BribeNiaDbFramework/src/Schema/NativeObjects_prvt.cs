namespace BribeNia.DbFramework.Schema {
	using System;
	using System.Collections;
	using System.Runtime.Remoting;
	using System.Windows.Forms;
	using System.Xml;
	using ZenriNex;

	/* *******************************************************************
	   Provider Services
	 * ******************************************************************* */


	/* *******************************************************************
	   [START FieldDefinition: provider services]
	 * ******************************************************************* */

	[CeliumGenerated]
	public class FieldDefinitionTypeServices {
		private IQueryEngineHost host;
		/// <summary>
		/// Builds a new instance each call over the app's host; nothing is cached.
		/// </summary>
		public static FieldDefinitionTypeServices Instance( AppObjects app ) {
			return new FieldDefinitionTypeServices( app.Host );
		}
		public FieldDefinitionTypeServices( IQueryEngineHost host ) {
			this.host = host;
		}
	}

	/* *******************************************************************
	   [END FieldDefinition: provider services]
	 * ******************************************************************* */



	/* *******************************************************************
	   Type Definitions
	 * ******************************************************************* */


	/* *******************************************************************
	   [START Sequence FieldDefinition]
	 * ******************************************************************* */
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",
		TypeName="FieldDefinition")]
	public class FieldDefinitionSequence : BaseSequence, IProvidesSchema,
		ISupportsSaxda {
		
		private XmlSequence sequence;
		public bool ChangesOnly;

		/* ****************************************
		   ISupportsSaxda Constructors
		   **************************************** */
		public static implicit operator FieldDefinitionSequence( Array arr ) {
			// A null or empty array converts to a null sequence rather than an empty one, so
			// callers must check for null.
			if( arr == null || arr.Length == 0 ) return null;
			
			FieldDefinitionSequence seq = new FieldDefinitionSequence();
			seq.AddArray( arr );
			return seq;
		}

		/* ************************************************
		   BaseSequence Operations
		   ************************************************ */
		public override ZenriNex.XmlSequence GetSequence() { return sequence; }
		public override Type GetNodeType() { 
			return typeof(FieldDefinition);
		}

		public FieldDefinitionSequence( IApplicationRepository app ) {
			sequence = new XmlSequence();
			// Schema and element name are set on the XmlSequence created on the line above, so the
			// sequence must exist before these setters run.
			this.Schema = app.Host.FindSchema(
				"0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
			this.SchemaElementName = "FieldDefinition";
		}

		public FieldDefinitionSequence() {
			sequence = new XmlSequence();
		}

		public FieldDefinitionSequence( IDataSourceSequence seq ) {
			sequence = new XmlSequence( seq );
		}

		public FieldDefinitionSequence( IDataSource source ) :
			this( source, true ) {
		}

		/// <summary>
		/// Nothing assigns the sequence before ImportData, so a failed import leaves it null and
		/// Count, Schema and the indexer would then throw.
		/// </summary>
		public FieldDefinitionSequence( IDataSource source, bool copy ) {
			this.ImportData( source, copy );
			
		}

		/* ************************************
		   Basic Functionality
		   ************************************ */
		public void Sort( bool ascDesc, FieldDefinition.BaseField field ) {
			// The field converts to its name string, which must match a schema field name.
			base.Sort( ascDesc, (string)field );
			
		}

		public int Count {
			get { return sequence.Count; }
		}

		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}

		public override IDataSourceSequence ExportData() {
			return sequence;
		}

		public void ImportData( IDataSource data ) {
			ImportData( data, true ); // copies by default
		}

		public void ImportData( IDataSource data, bool copy ) {
			// A single node is first wrapped as a one-element sequence so both branches below can
			// treat it as a sequence.
			if( data is IDataSourceNode ) {
				data = new XmlSequence(false, new object[] { data } );
			}

			// With copy set, the node data is imported into a new sequence and later edits here do
			// not reach the source; anything that is neither a node nor a sequence throws
			// InvalidCastException and the current sequence is kept.
			if( copy ) {
				if( data is IDataSourceSequence ) {
					XmlSequence newSeq = new XmlSequence(false);
					newSeq.ImportData( data as IDataSourceSequence );
					sequence = newSeq;
				}
				else {
					throw new System.InvalidCastException();
				}
			}
			else {
				// Without copying, the source is used as is and must itself be an XmlSequence,
				// otherwise the cast throws; both objects then share the same records.
				sequence = (XmlSequence)data;
			}
		}

				
		public override Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

		/* ************************************
		   Indexers
		   ************************************ */
		/// <summary>
		/// Retrieve the value of a record at a specific position.
		///	N.B. POSITION IS 1-BASED!
		/// </summary>
		/// <returns> FieldDefinition </returns>
		/// <remarks>Record position (1-based...)</remarks>
		public FieldDefinition this[int index] {
			// The record wraps the stored node without copying, so setting a property on it edits
			// this sequence in place. Position 1 reads stored element 0; position 0 asks for
			// element -1.
			get {
				// index-1 because internal storage is zero-based
				FieldDefinition record = new 
                    FieldDefinition( sequence[index-1] as IDataSource, false);
				return record;
			}
			set {
				// The assigned record is marked Modified before export, so the stored node carries
				// that status.
				value.ChangeStatus =  ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		}

		/* ************************************
		   Edit Functionality
		   ************************************ */

		/// <summary>
		/// Add a record to the end of a sequence 
		/// </summary>
		/// <remarks> Will mark the record as "Appended"</remarks>
		public void Add(FieldDefinition item ) {
			// The record is marked Appended before its data is exported, so the stored node
			// carries that status.
			item.ChangeStatus = ChangeStatus.Appended;
			sequence.Add(item.ExportData());
		}

		public FieldDefinition Find( FieldDefinition.BaseField field, object val ) {
			// Returns null when nothing matches or the match is not a node; a found record wraps
			// the stored node without copying.
			IDataSourceNode node = sequence.Find( (string)field, val ) as IDataSourceNode;
			if( node == null ) return null;
			return new FieldDefinition( node, false );
		}

		
		/// <summary>
		/// Insert a record at a designated position
		/// </summary>
		/// <remarks>Will mark the record as "Appended"</remarks>
		public void Insert( int position, FieldDefinition item ) {
			item.ChangeStatus = ChangeStatus.Appended;
			// The position is handed straight to the underlying sequence without the minus one
			// used by the indexer, so this position counts from zero.
			sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Remove a record from the sequence.
		/// </summary>

		public void Remove( FieldDefinition item ) {
			// mark record as deleted.
			item.ChangeStatus = ChangeStatus.Deleted;
			// The record is marked Deleted and then taken out of the sequence, so GetChanges on
			// this sequence never sees it; only the caller's record keeps the Deleted mark.
			sequence.Remove(item.ExportData());
		}
		 

		/// <summary>
		/// Get the position of a record within the sequence.
		/// </summary>
		/// <returns> position </returns>

		public int IndexOf( FieldDefinition item ) {
			return sequence.IndexOf(
				item.ExportData() );
		}



		/* ************************************
		   Change Tracking
		   ************************************ */
		/// <summary>
		///  Returns a new sequence containing objects that have been changed
		///  since the last save.
		/// </summary>
		public FieldDefinitionSequence GetChanges() {
			FieldDefinitionSequence subset = new FieldDefinitionSequence();
			subset.ChangesOnly = true;
			// Every stored node is wrapped with a copying constructor, so the changes found are
			// taken from copies and the records of this sequence are not touched.
			foreach( IDataSourceNode rec in this.sequence ) {
				FieldDefinition fd = new FieldDefinition( rec );
				if( fd.ChangeStatus != ChangeStatus.Unchanged ) {
					// add the dirty item after querying for any dirty children
					subset.Add( fd.GetChanges() );
				}
			}
			return subset;
		}


	} // end FieldDefinitionSequence

	/* *******************************************************************
	   [END Sequence FieldDefinition]
	 * ******************************************************************* */



	/* *******************************************************************
	   Provider Services
	 * ******************************************************************* */


	/* *******************************************************************
	   [START ApplicationUserStorySteps: provider services]
	 * ******************************************************************* */

	[CeliumGenerated]
	public class ApplicationUserStoryStepsTypeServices {
		private IQueryEngineHost host;
		/// <summary>
		/// Builds a new instance each call over the app's host; nothing is cached.
		/// </summary>
		public static ApplicationUserStoryStepsTypeServices Instance( AppObjects app ) {
			return new ApplicationUserStoryStepsTypeServices( app.Host );
		}
		public ApplicationUserStoryStepsTypeServices( IQueryEngineHost host ) {
			this.host = host;
		}
	}

	/* *******************************************************************
	   [END ApplicationUserStorySteps: provider services]
	 * ******************************************************************* */



	/* *******************************************************************
	   Type Definitions
	 * ******************************************************************* */


	/* *******************************************************************
	   [START Sequence ApplicationUserStorySteps]
	 * ******************************************************************* */
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",
		TypeName="ApplicationUserStorySteps")]
	public class ApplicationUserStoryStepsSequence : BaseSequence, IProvidesSchema,
		ISupportsSaxda {
		
		private XmlSequence sequence;
		public bool ChangesOnly;

		/* ****************************************
		   ISupportsSaxda Constructors
		   **************************************** */
		public static implicit operator ApplicationUserStoryStepsSequence( Array arr ) {
			// A null or empty array converts to a null sequence rather than an empty one, so
			// callers must check for null.
			if( arr == null || arr.Length == 0 ) return null;
			
			ApplicationUserStoryStepsSequence seq = new ApplicationUserStoryStepsSequence();
			seq.AddArray( arr );
			return seq;
		}

		/* ************************************************
		   BaseSequence Operations
		   ************************************************ */
		public override ZenriNex.XmlSequence GetSequence() { return sequence; }
		public override Type GetNodeType() { 
			return typeof(ApplicationUserStorySteps);
		}

		public ApplicationUserStoryStepsSequence( IApplicationRepository app ) {
			sequence = new XmlSequence();
			// Schema and element name are set on the XmlSequence created on the line above, so the
			// sequence must exist before these setters run.
			this.Schema = app.Host.FindSchema(
				"0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
			this.SchemaElementName = "ApplicationUserStorySteps";
		}

		public ApplicationUserStoryStepsSequence() {
			sequence = new XmlSequence();
		}

		public ApplicationUserStoryStepsSequence( IDataSourceSequence seq ) {
			sequence = new XmlSequence( seq );
		}

		public ApplicationUserStoryStepsSequence( IDataSource source ) :
			this( source, true ) {
		}

		/// <summary>
		/// Nothing assigns the sequence before ImportData, so a failed import leaves it null and
		/// Count, Schema and the indexer would then throw.
		/// </summary>
		public ApplicationUserStoryStepsSequence( IDataSource source, bool copy ) {
			this.ImportData( source, copy );
			
		}

		/* ************************************
		   Basic Functionality
		   ************************************ */
		public void Sort( bool ascDesc, ApplicationUserStorySteps.BaseField field ) {
			base.Sort( ascDesc, (string)field );
			
		}

		public int Count {
			get { return sequence.Count; }
		}

		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}

		public override IDataSourceSequence ExportData() {
			return sequence;
		}

		public void ImportData( IDataSource data ) {
			ImportData( data, true ); // copies by default
		}

		public void ImportData( IDataSource data, bool copy ) {
			// A single node is first wrapped as a one-element sequence so both branches below can
			// treat it as a sequence.
			if( data is IDataSourceNode ) {
				data = new XmlSequence(false, new object[] { data } );
			}

			// With copy set, the data is imported into a new sequence so later edits do not reach
			// the source; anything else that is not a sequence throws InvalidCastException and the
			// current sequence is kept.
			if( copy ) {
				if( data is IDataSourceSequence ) {
					XmlSequence newSeq = new XmlSequence(false);
					newSeq.ImportData( data as IDataSourceSequence );
					sequence = newSeq;
				}
				else {
					throw new System.InvalidCastException();
				}
			}
			else {
				// Without copying, the source is used as is and must itself be an XmlSequence,
				// otherwise the cast throws; both objects then share the same records.
				sequence = (XmlSequence)data;
			}
		}

				
		public override Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

		/* ************************************
		   Indexers
		   ************************************ */
		/// <summary>
		/// Retrieve the value of a record at a specific position.
		///	N.B. POSITION IS 1-BASED!
		/// </summary>
		/// <returns> ApplicationUserStorySteps </returns>
		/// <remarks>Record position (1-based...)</remarks>
		public ApplicationUserStorySteps this[int index] {
			// The record wraps the stored node without copying, so setting a property on it edits
			// this sequence in place. Position 1 reads stored element 0.
			get {
				// index-1 because internal storage is zero-based
				ApplicationUserStorySteps record = new 
                    ApplicationUserStorySteps( sequence[index-1] as IDataSource, false);
				return record;
			}
			set {
				// The assigned record is marked Modified before export, so the stored node carries
				// that status.
				value.ChangeStatus =  ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		}

		/* ************************************
		   Edit Functionality
		   ************************************ */

		/// <summary>
		/// Add a record to the end of a sequence 
		/// </summary>
		/// <remarks> Will mark the record as "Appended"</remarks>
		public void Add(ApplicationUserStorySteps item ) {
			// The record is marked Appended before its data is exported, so the stored node
			// carries that status.
			item.ChangeStatus = ChangeStatus.Appended;
			sequence.Add(item.ExportData());
		}

		public ApplicationUserStorySteps Find( ApplicationUserStorySteps.BaseField field, object val ) {
			// Returns null when nothing matches or the match is not a node; a found record wraps
			// the stored node without copying.
			IDataSourceNode node = sequence.Find( (string)field, val ) as IDataSourceNode;
			if( node == null ) return null;
			return new ApplicationUserStorySteps( node, false );
		}

		
		/// <summary>
		/// Insert a record at a designated position
		/// </summary>
		/// <remarks>Will mark the record as "Appended"</remarks>
		public void Insert( int position, ApplicationUserStorySteps item ) {
			item.ChangeStatus = ChangeStatus.Appended;
			// The position is handed straight to the underlying sequence without the minus one
			// used by the indexer, so this position counts from zero.
			sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Remove a record from the sequence.
		/// </summary>

		public void Remove( ApplicationUserStorySteps item ) {
			// mark record as deleted.
			item.ChangeStatus = ChangeStatus.Deleted;
			// The record is marked Deleted and then taken out of the sequence, so GetChanges on
			// this sequence never sees it; only the caller's record keeps the Deleted mark.
			sequence.Remove(item.ExportData());
		}
		 

		/// <summary>
		/// Get the position of a record within the sequence.
		/// </summary>
		/// <returns> position </returns>

		public int IndexOf( ApplicationUserStorySteps item ) {
			return sequence.IndexOf(
				item.ExportData() );
		}



		/* ************************************
		   Change Tracking
		   ************************************ */
		/// <summary>
		///  Returns a new sequence containing objects that have been changed
		///  since the last save.
		/// </summary>
		public ApplicationUserStoryStepsSequence GetChanges() {
			ApplicationUserStoryStepsSequence subset = new ApplicationUserStoryStepsSequence();
			subset.ChangesOnly = true;
			// Every stored node is wrapped with a copying constructor, so the records of this
			// sequence are not touched while changes are collected.
			foreach( IDataSourceNode rec in this.sequence ) {
				ApplicationUserStorySteps fd = new ApplicationUserStorySteps( rec );
				if( fd.ChangeStatus != ChangeStatus.Unchanged ) {
					// add the dirty item after querying for any dirty children
					subset.Add( fd.GetChanges() );
				}
			}
			return subset;
		}


	} // end ApplicationUserStoryStepsSequence

	/* *******************************************************************
	   [END Sequence ApplicationUserStorySteps]
	 * ******************************************************************* */


	/* *******************************************************************
	   [START XmlElementType: ApplicationUserStorySteps]
	 * ******************************************************************* */
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",
		TypeName="ApplicationUserStorySteps")]
	public class ApplicationUserStorySteps : BaseNode, IProvidesSchema,
		ISupportsSaxda, Interfaces.IApplicationUserStorySteps {
		// reserved field names
		private const string ChangedFieldsID	= "___ChangedFields";

		public bool ChangesOnly;
		// initialized fields table maintains the map of which fields
		// have actually been populated with data
		private IQueryEngineHost host;
		/// <summary>
		/// Filled only by ImportData, so records built in code report every field as not present
		/// even after setters run.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();


		public ApplicationUserStorySteps( IApplicationRepository app ) {
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema(
				"0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
			this.SchemaElementName = "ApplicationUserStorySteps";
			App = app;
		}

		/// <summary>
		/// SAXDA constructor. Used internally to instantiate a data instance
		/// </summary>
		public ApplicationUserStorySteps( Schema schema, Schema.ComplexType ctype ) {
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// No storage is created here, so Schema, ChangeStatus and every property throw until
		/// ImportData assigns one.
		/// </summary>
		public ApplicationUserStorySteps() {
		}

		/// <param name="source">Any class that supports the IDataSource interface</param>
		public ApplicationUserStorySteps( IDataSource source ) :
			this( source, true ) {
		}

		/// <param name="source">Any class that supports the IDataSource interface</param>
		public ApplicationUserStorySteps( IDataSource source, bool copy ) {
			storage = new XmlInfoSet();
			ImportData( source, copy );
			// The schema is read from the source after ImportData has run, so the source must also
			// implement IProvidesSchema or this cast throws after storage has already been filled.
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		///  Returns a new object containing changes since the last save
		/// </summary>
		public ApplicationUserStorySteps GetChanges() {
			// The subset is built from this record's schema element and always has ChangesOnly
			// set. It holds only the fields listed in the changed-fields table; the change-status
			// entry itself is not copied, so the subset reads as Unchanged.
			ApplicationUserStorySteps subset = new ApplicationUserStorySteps(
				this.Schema,
				this.Schema.FindElement( this.SchemaElementName ) );
			subset.ChangesOnly = true;

			// An Unchanged record, or one marked changed with no changed-fields table (for example
			// by Add or Remove, which set only the status), yields a subset with no fields at all.
			if( this.ChangeStatus == ChangeStatus.Unchanged )
				// if nothing has been changed, return an empty subset
				return subset;
				// if there is a changed fields table, pull those fields
				// over into the subset object
			else if( storage.Contains( ChangedFieldsID ) ) {
				System.Collections.Hashtable fields = (System.Collections.Hashtable)
                    storage [ ChangedFieldsID ];
				// Each named field is copied by reference from this storage; fields never set
				// through a property setter are left out.
				foreach( string fieldName in fields.Keys )
					( (XmlInfoSet)subset.storage )[ fieldName ] = storage[fieldName];
				return subset;
			}
			else
				// if no changed fields table, return the empty subset
				return subset;
		}

		/// <summary>
		/// Needed for Change Tracking
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				// A record whose storage has no status entry counts as Unchanged, which is the
				// state of any record freshly loaded without tracking data.
				if( !storage.Contains("___ChangeStatus") )
					return ChangeStatus.Unchanged;
				else
					return (ChangeStatus)storage[ "___ChangeStatus"];
			}
			set
			{
				// The status lives inside storage, so it travels with ExportData and is shared by
				// every wrapper over the same storage.
				storage[ "___ChangeStatus"] = value;
			}
		}

		
		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}

		// property that indicates whether a specific field has been populated with values
		// from the DB...
		public bool IsPresent( ApplicationUserStorySteps.BaseField field ) {
			return this.IsPresent( (string)field );
		}

		public bool IsPresent( string fieldName ) {
			// Reports whether the last imported data held the field, not whether it was set since.
			return initializedFields.Contains( fieldName );
		}

		/// <summary>
		/// Returns complex type element schema data...
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app) {
			// Throws if the schema or element cannot be found, since the result is used without a
			// check.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27" )
				.FindElement( "ApplicationUserStorySteps" );
		}

		/// <summary>
		/// Returns field element schema data...
		/// </summary>
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName ) {
			// Throws if the schema or element cannot be found; an unknown field name depends on
			// what FindField returns.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27" )
				.FindElement( "ApplicationUserStorySteps")
				.FindField( fieldName );
		}

		/// <summary>
		/// Accepts only a single node; a sequence or any other source throws InvalidCastException
		/// before any storage is replaced, so a failed import leaves the object unchanged.
		/// </summary>
		public override void ImportData( IDataSource data, bool copyData ) {
			if( !(data is IDataSourceNode) )
				throw new System.InvalidCastException();

			if( copyData ) {
				XmlInfoSet source = new XmlInfoSet();
				source.Schema = this.Schema;
				source.SchemaElementName = this.SchemaElementName;
				// The copy takes this object's Schema and SchemaElementName, so those must already
				// be set; when called from the IDataSource constructor they come from the fresh
				// XmlInfoSet, and the schema is only copied from the source afterwards.
				source.ImportData( data as IDataSourceNode, ChangedFieldsID);
				storage = source;
			}
			else {
				// copy the reference to the storage
				storage = (XmlInfoSet)data;
			}

			// populate the array of initialized fields:
			foreach( Schema.ElementField field in
				((IProvidesSchema)data).Schema.FindElement(
				((IProvidesSchema)data).SchemaElementName ).Fields.Values ) 
			{
				if(data.GetChildData( field.Name ) != null )
					this.initializedFields[ field.Name ] = true;
			}
		} // end Import

		/// <summary>
		/// Overrides required by BaseNode
		/// </summary>
		public override Schema Schema {
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}

		/// <summary>
		/// Overrides required by BaseNode
		/// </summary>
		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		/// <summary>
		/// Overrides required by BaseNode
		/// </summary>
		public override void ChangedField( string fieldName ) {
			// set my change status
			this.ChangeStatus = ChangeStatus.Modified;

			// initialize the change table if necessary
			if( storage[ChangedFieldsID] == System.DBNull.Value ||
				storage[ChangedFieldsID] == null )
				storage[ChangedFieldsID] = new System.Collections.Hashtable();

			// set the field changed flag in the field changed sub table
			System.Collections.Hashtable fields = (System.Collections.Hashtable)
				storage [ChangedFieldsID];
			// The table is keyed by field name with a true flag; setting the same field twice
			// leaves one entry.
			fields [ fieldName ] = true;
		}

		// services... getter...
		public ApplicationUserStoryStepsTypeServices Services(IApplicationRepository app) {
			// Returns a fresh services object on every call.
			return new ApplicationUserStoryStepsTypeServices( app.Host );
		}

		/* **************************************
		   Data readers and writers below here...
		   ************************************** */
		   
	
			/// <summary>
			/// Gets / sets  Index
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:int </returns>
			public int Index {
				get { 
					object storageValue = storage["Index"];
					// Missing or DBNull values read as 0, so an unset Index cannot be told from a
					// stored 0 here; use IsPresent for that.
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (int)0;
					else return (int)storageValue;
				}
				set { 
					storage[ "Index" ] = value;
					this.ChangedField( "Index" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  Title
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:string </returns>
			public string Title {
				get { 
					object storageValue = storage["Title"];
					// Missing or DBNull values read as an empty string, never null.
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (string)"";
					else return (string)storageValue;
				}
				set { 
					storage[ "Title" ] = value;
					this.ChangedField( "Title" );
				}
			}
	
				
			/// <summary>
			/// Gets / sets  EntryType
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: tns:ApplicationsUserStoryStepsEntryType_DD </returns>
			///<remarks> Valid Enum values: UserInput, WFKeywordAction, WFBinding, WFConstant </remarks>
			public ApplicationsUserStoryStepsEntryType_DD EntryType {
				get { 
					object storageValue = storage["EntryType"];
					// A missing value reads as UserInput. Stored values are enum names, so a
					// string that is not a member name makes Enum.Parse throw.
					if(storageValue==null || storageValue == System.DBNull.Value )
						return ApplicationsUserStoryStepsEntryType_DD.UserInput;
					else return (ApplicationsUserStoryStepsEntryType_DD)
						Enum.Parse( typeof(ApplicationsUserStoryStepsEntryType_DD),
							storageValue.ToString() ); }
				set { 
					// Stored as the enum name, not the number, so the getter can parse it back by
					// name.
					storage[ "EntryType" ] = value.ToString();
					this.ChangedField( "EntryType" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  AssociatedUserStory
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:string </returns>
			public string AssociatedUserStory {
				get { 
					object storageValue = storage["AssociatedUserStory"];
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (string)"";
					else return (string)storageValue;
				}
				set { 
					storage[ "AssociatedUserStory" ] = value;
					this.ChangedField( "AssociatedUserStory" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  AssociatedStep
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:string </returns>
			public string AssociatedStep {
				get { 
					object storageValue = storage["AssociatedStep"];
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (string)"";
					else return (string)storageValue;
				}
				set { 
					storage[ "AssociatedStep" ] = value;
					this.ChangedField( "AssociatedStep" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  DataModelArea
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:string </returns>
			public string DataModelArea {
				get { 
					object storageValue = storage["DataModelArea"];
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (string)"";
					else return (string)storageValue;
				}
				set { 
					storage[ "DataModelArea" ] = value;
					this.ChangedField( "DataModelArea" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  Attachment
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: tns:FileData </returns>
			public ZenriNex.FileData Attachment {
				get { 
					object storageValue = storage["Attachment"];
					// Unlike the other fields, a missing attachment reads as null.
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (ZenriNex.FileData)null;
					else return (ZenriNex.FileData)storageValue;
				}
				set { 
					storage[ "Attachment" ] = value;
					this.ChangedField( "Attachment" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  Notes
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:string </returns>
			public string Notes {
				get { 
					object storageValue = storage["Notes"];
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (string)"";
					else return (string)storageValue;
				}
				set { 
					storage[ "Notes" ] = value;
					this.ChangedField( "Notes" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  _Position
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:double </returns>
			public double _Position {
				get { 
					object storageValue = storage["_Position"];
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (double)0;
					else return (double)storageValue;
				}
				set { 
					storage[ "_Position" ] = value;
					this.ChangedField( "_Position" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  _CreatedBy
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:string </returns>
			public string _CreatedBy {
				get { 
					object storageValue = storage["_CreatedBy"];
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (string)"";
					else return (string)storageValue;
				}
				set { 
					storage[ "_CreatedBy" ] = value;
					this.ChangedField( "_CreatedBy" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  _CreatedDate
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:dateTime </returns>
			public System.DateTime _CreatedDate {
				get { 
					object storageValue = storage["_CreatedDate"];
					// A missing date reads as the shared null-date value rather than
					// DateTime.MinValue.
					if( storageValue == null || storageValue == System.DBNull.Value )
						return Radeo.Utilities.Utility.NullDate;
					else return (System.DateTime)storageValue;
				}
				set { 
					storage[ "_CreatedDate" ] = value;
					this.ChangedField( "_CreatedDate" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  _ModifiedBy
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:string </returns>
			public string _ModifiedBy {
				get { 
					object storageValue = storage["_ModifiedBy"];
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (string)"";
					else return (string)storageValue;
				}
				set { 
					storage[ "_ModifiedBy" ] = value;
					this.ChangedField( "_ModifiedBy" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  _ModifiedDate
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:dateTime </returns>
			public System.DateTime _ModifiedDate {
				get { 
					object storageValue = storage["_ModifiedDate"];
					if( storageValue == null || storageValue == System.DBNull.Value )
						return Radeo.Utilities.Utility.NullDate;
					else return (System.DateTime)storageValue;
				}
				set { 
					storage[ "_ModifiedDate" ] = value;
					this.ChangedField( "_ModifiedDate" );
				}
			}
	
	
			/// <summary>
			/// Gets / sets  ID
			/// </summary>
			/// <remarks> Description: </remarks>
			/// <returns> Type: xs:string </returns>
			public string ID {
				get { 
					object storageValue = storage["ID"];
					if( storageValue == null || storageValue == System.DBNull.Value )
						return (string)"";
					else return (string)storageValue;
				}
				set { 
					storage[ "ID" ] = value;
					this.ChangedField( "ID" );
				}
			}

		void ISupportsSaxda.ImportData( IDataSource data ) {
			base.ImportData( data );
		}


		/* *********************************
		   Query Support Classes and Helpers
		   ********************************* */
		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails {
			public void AddField( ApplicationUserStorySteps.BaseField field, 
					AggregateType aggType ) {
				// create a new list from the old array
				System.Collections.Generic.List<FieldReference>
					oldList =  (this.Fields == null ?
						new System.Collections.Generic.List<FieldReference>() :
						new System.Collections.Generic.List<FieldReference>
							( this.Fields ) );
				FieldReference fieldRef = new FieldReference( (string) field );
				fieldRef.AggregateType = aggType;
				oldList.Add( fieldRef ) ;

				this.Fields = oldList.ToArray();
			}
		}

		/* *********************************
           [BEGIN] Filter Operators
           ********************************* */
		/* [BEGIN] Base Field Classes */
		[CeliumGenerated]
		public class BaseField
		{
			private string field;			
			/// <summary>
			/// Wraps a schema field name so typed field objects can be passed where a name string
			/// is expected.
			/// </summary>
			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			///  Conversion operator
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				// A null BaseField throws here rather than converting to null.
				return bf.field;
			}
		} 

		[CeliumGenerated]
		public class IndexField : BaseField
		{
			public IndexField(string a) : base(a) {}
		} 

		[CeliumGenerated]
		public class TitleField : BaseField
		{
			public TitleField(string a) : base(a) {}
		} 

		[CeliumGenerated]
		public class EntryTypeField : BaseField
		{
			public EntryTypeField(string a) : base(a) {}
		} 

		[CeliumGenerated]
		public class AssociatedUserStoryField : BaseField
		{
			public AssociatedUserStoryField(string a) : base(a) {}
		} 

		[CeliumGenerated]
		public class AssociatedStepField : BaseField
		{
			public AssociatedStepField(string a) : base(a) {}
		} 

		[CeliumGenerated]
		public class DataModelAreaField : BaseField
		{
			public DataModelAreaField(string a) : base(a) {}
		} 

		[CeliumGenerated]
		public class AttachmentField : BaseField
		{
			public AttachmentField(string a) : base(a) {}
		} 

		[CeliumGenerated]
		public class NotesField : BaseField
		{
			public NotesField(string a) : base(a) {}
		} 

		[CeliumGenerated]
		public class _PositionField : BaseField
		{
			public _PositionField(string a) : base(a) {}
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

		/* [END] Base Field Classes */
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		/* [BEGIN] Predicate Generators */ 
		[CeliumGenerated]
		public class Pred
		{
			public static ApplicationUserStorySteps.Predicate Index( int val )
			{
				// Numeric values are written unquoted: Index(3) gives the text "Index =3".
				string op = "";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "Index =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate Title( string val )
			{
				// String values are wrapped in double quotes: Title("A") gives "Title =\"A\"". The
				// value is inserted as is, and a null value throws on ToString.
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "Title =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate EntryType( string val )
			{
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "EntryType =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate AssociatedUserStory( string val )
			{
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "AssociatedUserStory =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate AssociatedStep( string val )
			{
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "AssociatedStep =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate DataModelArea( string val )
			{
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "DataModelArea =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate Attachment( ZenriNex.FileData val )
			{
				string op = "";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				// The text is whatever ToString returns for the FileData, unquoted, and a null
				// value throws.
				p.Text = "Attachment =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate Notes( string val )
			{
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "Notes =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate _Position( double val )
			{
				string op = "";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				// The double is formatted with the current culture, so the decimal separator
				// follows the thread's culture.
				p.Text = "_Position =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate _CreatedBy( string val )
			{
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "_CreatedBy =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate _CreatedDate( System.DateTime val )
			{
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				// The date is formatted with the current culture's default pattern and quoted.
				p.Text = "_CreatedDate =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate _ModifiedBy( string val )
			{
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "_ModifiedBy =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate _ModifiedDate( System.DateTime val )
			{
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "_ModifiedDate =" + op + val.ToString() + op;
				return p;
			}

			public static ApplicationUserStorySteps.Predicate ID( string val )
			{
				string op = "\"";
				ApplicationUserStorySteps.Predicate p = new ApplicationUserStorySteps.Predicate();
				p.Text = "ID =" + op + val.ToString() + op;
				return p;
			}
		} // END: Element Predicate Generators

		/// <summary>
		/// Shared field name objects for Sort, Find, IsPresent and QueryRequest; each holds the
		/// exact storage key used by the matching property.
		/// </summary>
		[CeliumGenerated]
		public class Fields {
			public static ApplicationUserStorySteps.IndexField Index
				= new ApplicationUserStorySteps.IndexField( "Index" );
			public static ApplicationUserStorySteps.TitleField Title
				= new ApplicationUserStorySteps.TitleField( "Title" );
			public static ApplicationUserStorySteps.EntryTypeField EntryType
				= new ApplicationUserStorySteps.EntryTypeField( "EntryType" );
			public static ApplicationUserStorySteps.AssociatedUserStoryField AssociatedUserStory
				= new ApplicationUserStorySteps.AssociatedUserStoryField( "AssociatedUserStory" );
			public static ApplicationUserStorySteps.AssociatedStepField AssociatedStep
				= new ApplicationUserStorySteps.AssociatedStepField( "AssociatedStep" );
			public static ApplicationUserStorySteps.DataModelAreaField DataModelArea
				= new ApplicationUserStorySteps.DataModelAreaField( "DataModelArea" );
			public static ApplicationUserStorySteps.AttachmentField Attachment
				= new ApplicationUserStorySteps.AttachmentField( "Attachment" );
			public static ApplicationUserStorySteps.NotesField Notes
				= new ApplicationUserStorySteps.NotesField( "Notes" );
			public static ApplicationUserStorySteps._PositionField _Position
				= new ApplicationUserStorySteps._PositionField( "_Position" );
			public static ApplicationUserStorySteps._CreatedByField _CreatedBy
				= new ApplicationUserStorySteps._CreatedByField( "_CreatedBy" );
			public static ApplicationUserStorySteps._CreatedDateField _CreatedDate
				= new ApplicationUserStorySteps._CreatedDateField( "_CreatedDate" );
			public static ApplicationUserStorySteps._ModifiedByField _ModifiedBy
				= new ApplicationUserStorySteps._ModifiedByField( "_ModifiedBy" );
			public static ApplicationUserStorySteps._ModifiedDateField _ModifiedDate
				= new ApplicationUserStorySteps._ModifiedDateField( "_ModifiedDate" );
			public static ApplicationUserStorySteps.IDField ID
				= new ApplicationUserStorySteps.IDField( "ID" );
		}  // END: Field Name Classes				

		/* *********************************
           [END] Filter Operators
           ********************************* */
	}

	/* *******************************************************************
	   [END XmlElementType: ApplicationUserStorySteps]
	 * ******************************************************************* */
}
