#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema
{
	using System;
	using ZenriNex;
	using static ZenriNex.QuerySource;
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml.Serialization;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    
	[CeliumGenerated]
	[XmlType( Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationGlossary")]
	public class ApplicationGlossarySequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
	
		private XmlSequence sequence;

		/// <summary>
		/// Determines whether or not this sequence represents the changes in class instances or all
		/// instances of the class.
		/// </summary>
		public bool		ChangesOnly;
		
		/// <summary>
		/// Converts an array to an ApplicationGlossarySequence.
		/// </summary>
		public static implicit operator ApplicationGlossarySequence(Array arr)
		{
			// Null and empty arrays both convert to null, not to an empty sequence.
			if( arr == null || arr.Length == 0 )
				return null;

			ApplicationGlossarySequence seq = new ApplicationGlossarySequence();
			seq.AddArray(arr);
			return seq;
		}

		/// <summary>
		/// Returns a reference to the actual implementation of this thing.
		/// </summary>
		/// <returns></returns>
		public override XmlSequence		GetSequence()
		{
			return sequence;
		}

		/// <summary>
		/// Return the .NET Type of the node in this collection.
		/// </summary>
		/// <returns></returns>
		public override Type			GetNodeType()
		{
			return typeof(ApplicationGlossary);
		}

		/// <summary>
		/// Creates a new Schema-associated ApplicationGlossarySequence from scratch.
		/// </summary>
		/// <param name="app"></param>
		public ApplicationGlossarySequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
            // The same namespace string is used by the XmlType attribute and by every FindSchema
            // call in these files, and must stay in step with them.
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ApplicationGlossary";
		}

		/// <summary>
		/// Creates an unschemaed ApplicationGlossarySequence from scratch.
		/// </summary>
		public ApplicationGlossarySequence()
		{
			this.sequence = new XmlSequence();
		}

		/// <summary>
		/// Creates an array implementation from a data source sequence.
		/// </summary>
		/// <param name="seq"></param>
		public ApplicationGlossarySequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence((ICollection)seq);
		}

		/// <summary>
		/// Creates an instance depending on what is in the source parameter
		/// if source is IDataSourceSequence, a sequence is returned, otherwise
		/// a single instance.
		/// </summary>
		/// <param name="source"></param>
		public ApplicationGlossarySequence( IDataSource source ) : this( source, true ) 
		{
		}

		/// <summary>
		/// Creates an instance depending on what is in the source parameter and if
		/// it is supposed to copy it.  If source is IDataSourceSequence, a sequence
		/// is returned, otherwise a single ApplicationGlossary.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="copy"></param>
		public ApplicationGlossarySequence( IDataSource source, bool copy )
		{
			ImportData( source, copy );
		}

		/// <summary>
		/// Sorts a raw ApplicationGlossarySequence in ascending or descending order by given field.
		/// </summary>
		/// <param name="ascDesc"></param>
		/// <param name="field"></param>
		public void Sort(bool ascDesc, ApplicationGlossary.BaseField field)
		{
			base.Sort(ascDesc, (string)field);
		}

		/// <summary>
		/// Counts the number of items in this collection.
		/// </summary>
		/// <returns></returns>
		public int Count
		{
			get { return sequence.Count; }
		}

		/// <summary>
		/// Export the memory for this class.
		/// </summary>
		/// <returns></returns>
		IDataSource	ISupportsSaxda.ExportData()
		{
			return sequence;
		}
	
		/// <summary>
		/// Exports the data for this collection.  This is specifically for IDataSourceSequence compliance.  The casting
		/// in the ExportData is required due to C# intricacies with implicit namespaces and overloading.  For the
		/// main interface, ISupportsSaxda, the ExportData() method returns the native type.
		/// </summary>
		/// <returns></returns>
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}

		/// <summary>
		/// Import data from an IDataSource.
		/// </summary>
		/// <param name="data"></param>
		public void ImportData( IDataSource data )
		{
			this.ImportData( data, true );
		}

		/// <summary>
		/// Import an IDataSource but decide if a copy is to be made.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="copy"></param>
		public void ImportData( IDataSource data, bool copy )
		{
			if (data is IDataSourceNode) 
			{
				// A single node is wrapped in a one-element sequence so both branches below handle
				// only sequences.
				data = new XmlSequence(false, new Object[] { data });
			}

			if (copy) 
			{
				// After the wrap above this throws only for sources that are neither a node nor a
				// sequence.
				if (!(data is IDataSourceSequence)) 
				{
					throw new InvalidCastException();
				}
				XmlSequence CopyInstance = new XmlSequence(false);
				CopyInstance.ImportData( data as IDataSourceSequence );
				this.sequence = CopyInstance;
			} 
			else 
			{
				// Without copy the sequence shares the caller's storage, so later edits affect
				// both; the source must be an XmlSequence or the cast throws.
				this.sequence = (XmlSequence) data;
			}				
		}
	
		/// <summary>
		/// Make a reference to our catalog.
		/// </summary>

		public override Schema				Schema
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		/// <summary>
		/// Set or get the complextype.
		/// </summary>
		public override string				SchemaElementName
		{
			get	{ return sequence.SchemaElementName; }
			set	{ sequence.SchemaElementName = value; }
		}

		/// <summary>
		/// Allows the retrieval and modification of a specific ApplicationGlossary from the array.
		/// </summary>
		public ApplicationGlossary	this[int index]
		{
			get
			{
				// The public index is 1-based, so index 1 reads the underlying element 0; index 0
				// falls outside the sequence. The node wraps the stored element without copying,
				// so edits through it land in this sequence.
				ApplicationGlossary retNode = new ApplicationGlossary(sequence[index-1] as IDataSource, false);
				return retNode;
			}
			set
			{
				// The status is stamped on the incoming node before its storage is exported, so
				// the stored element carries Modified.
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		}
 
		/// <summary>
		/// Add a ApplicationGlossary to the array.
		/// </summary>
		/// <param name="item"></param>
		public void Add( ApplicationGlossary item )
		{
			// Marking the item New before export means GetChanges will report it even if no field
			// setter ran.
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Return the first ApplicationGlossary with the given field value, or null if not found.
		/// </summary>
		/// <param name="field"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public ApplicationGlossary Find( ApplicationGlossary.BaseField field, object val)
		{
			Object temp = sequence.Find( field, val );

			// A miss, or any result that is not a node, returns null rather than throwing.
			if (!(temp is IDataSourceNode)) 
				return null;
			ApplicationGlossary retVal = new ApplicationGlossary(temp as IDataSource, false);
			return retVal;
		}

		/// <summary>
		/// Inserts a ApplicationGlossary at the given the position parameter.
		/// </summary>
		/// <param name="position">Specific index where the item will be inserted (1- based).</param>
		/// <param name="item">Actual ApplicationGlossary to be inserted.</param>
		public void Insert( int position, ApplicationGlossary item )
		{
			item.ChangeStatus = ChangeStatus.New;
			// The position is passed through unchanged, unlike the indexer which subtracts one.
			this.sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Removes a given instance of ApplicationGlossary.
		/// </summary>
		/// <param name="item"></param>
		public void Remove( ApplicationGlossary item )
		{
			// The item is marked Deleted before removal; once removed it is no longer in this
			// sequence, so GetChanges here will not report it.
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}

		/// <summary>
		/// Returns index value of the given item (1-based), or zero if item cannot be found.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf( ApplicationGlossary item )
		{
			// Matching uses the item's exported storage, so a node built with copy=true from an
			// element will not match that element.
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Return the change-only aspect of this collection.
		/// </summary>
		/// <returns></returns>
		public ApplicationGlossarySequence GetChanges()
		{
			ApplicationGlossarySequence retList = new ApplicationGlossarySequence();
			retList.ChangesOnly = true;
			foreach( IDataSourceNode n in sequence)
			{
				ApplicationGlossary item = new ApplicationGlossary(n);
				// A node counts as changed when New, Modified or Deleted; only Unaltered nodes are
				// dropped from the change list.
				if (item.ChangeStatus != ChangeStatus.Unaltered) 
				{
					// Add stamps the trimmed copy as New, so every entry in the returned sequence
					// reports New whatever status the source node had.
					retList.Add(item.GetChanges());
				}
			}
			return retList;
		}
	}

	/// <summary>
	/// ApplicationGlossary is the generated, schema-friendly class for the <ApplicationGlossary>
	/// element.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationGlossary")]
	public class ApplicationGlossary : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationGlossary
	{
		/// <summary>
		/// Storage key holding a Hashtable of names of fields set since load; it is also passed to
		/// the copy import.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Controls if this node contains all available data, or only data that changed from
		/// the server.
		/// </summary>
		public bool ChangesOnly;
		
		private IQueryEngineHost host;

		/// <summary>
		/// Track which fields were transmitted from the source, if any.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		
		[CeliumGenerated]
		public class QueryRequest : QueryRequestDetails
		{
			public void AddField( ApplicationGlossary.BaseField field, AggregateType aggType )
			{
				// Fields is rebuilt as a new array on each call, so adding n fields copies the
				// list n times.
				List<FieldReference> inProgress = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference newFld = new FieldReference(field);
				newFld.AggregateType = aggType;
				inProgress.Add( newFld );
				this.Fields = inProgress.ToArray();
			}
		}

		#region internal field definitions

		[CeliumGenerated]
		public class BaseField
		{
			private string field;
			public BaseField( string field )
			{
				this.field = field;
			}
		    /// <summary>
		    /// Field tokens convert to the plain field name used as the storage key and in Sort and
		    /// Find.
		    /// </summary>
		    public static implicit operator string(BaseField bf)
		    {
		        return bf.field;
		    }
		}
		
    	[CeliumGenerated]
		public class TermField : BaseField
		{
			public TermField( string a ) : base( a )
			{
			}    
		}
    	[CeliumGenerated]
		public class DescriptionField : BaseField
		{
			public DescriptionField( string a ) : base( a )
			{
			}    
		}
    	[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField( string a ) : base( a )
			{
			}    
		}
    	[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField( string a ) : base( a )
			{
			}    
		}
    	[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField( string a ) : base( a )
			{
			}    
		}
    	[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField( string a ) : base( a )
			{
			}    
		}
    	[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField( string a ) : base( a )
			{
			}    
		}
		#endregion

		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			public static Predicate Term(string val)
			{
				string qt = "\u0022";
				Predicate pred = new Predicate();
                // The value is placed between double quotes without escaping, so a value
                // containing a quote changes the predicate text. A null value throws at ToString.
                pred.Text = "Term =" + qt + (val.ToString()) + qt;
				return pred;
			}
			public static Predicate Description(string val)
			{
				string qt = "\u0022";
				Predicate pred = new Predicate();
                pred.Text = "Description =" + qt + (val.ToString()) + qt;
				return pred;
			}
			public static Predicate _CreatedBy(string val)
			{
				string qt = "\u0022";
				Predicate pred = new Predicate();
                pred.Text = "_CreatedBy =" + qt + (val.ToString()) + qt;
				return pred;
			}
			public static Predicate _CreatedDate(DateTime val)
			{
				string qt = "\u0022";
				Predicate pred = new Predicate();
                // Dates use DateTime.ToString, so the text depends on the current culture.
                pred.Text = "_CreatedDate =" + qt + (val.ToString()) + qt;
				return pred;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string qt = "\u0022";
				Predicate pred = new Predicate();
                pred.Text = "_ModifiedBy =" + qt + (val.ToString()) + qt;
				return pred;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string qt = "\u0022";
				Predicate pred = new Predicate();
                pred.Text = "_ModifiedDate =" + qt + (val.ToString()) + qt;
				return pred;
			}
			public static Predicate ID(string val)
			{
				string qt = "\u0022";
				Predicate pred = new Predicate();
                pred.Text = "ID =" + qt + (val.ToString()) + qt;
				return pred;
			}
		}

		[CeliumGenerated]
		public class Fields
		{
			public static TermField Term = new TermField("Term");
			public static DescriptionField Description = new DescriptionField("Description");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		#region Constructors

		/// <summary>
		/// Creates a new ApplicationGlossary instance.
		/// </summary>
		/// <param name="app"></param>
		public ApplicationGlossary( IApplicationRepository app )
		{
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationGlossary";
            this.App = app;
		}

		public ApplicationGlossary( Schema schema, Schema.ComplexType ctype )
		{
			this.storage = new XmlInfoSet();
            this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
		public ApplicationGlossary()
		{
		}

		public ApplicationGlossary( IDataSource source ) : this( source, true ) 
		{
		}

		public ApplicationGlossary( IDataSource source, bool copy )
		{
			this.storage = new XmlInfoSet();
			// Data is imported before the schema is copied from the source, so with copy=true the
			// copy sees this node's still unset schema.
			ImportData( source, copy );
            // we need to really set the schema of this thing so that the cast operator can pick it back up:

            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Returns a node holding only the fields that were changed.
		/// </summary>
		/// <returns></returns>
		public ApplicationGlossary GetChanges()
		{
			ApplicationGlossary retData = new ApplicationGlossary(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			retData.ChangesOnly = true;
			// An unaltered node yields an empty change node rather than null.
			if (ChangeStatus == ChangeStatus.Unaltered)
				return retData;
							
			// A node whose status was set directly without any field setter has no change list and
			// also yields an empty node.
			if (storage.Contains(ApplicationGlossary.ChangedFieldsID)) 
			{
				Hashtable flds = (Hashtable) storage[ApplicationGlossary.ChangedFieldsID];
                foreach (string fld in flds.Keys)
				{
					// Only field values are copied; the change status and change list keys are not
					// carried over.
					retData.storage[fld] = storage[fld];
				}			
				return retData;
			}

			return retData;
		}

		/// <summary>
		/// Determines the disposition of this data relative to its source, if it has one.  ChangeStatus is not converted when
		/// transfering over ADO.NET, it only bears meaning when using an XmlTrackingAdapter, which is what happens with any defined
		/// IApplicationRepository.
		/// </summary>
		public ChangeStatus			ChangeStatus
		{
			// Missing status defaults to Unaltered, so freshly loaded nodes are not reported as
			// changes.
			get { return (storage.Contains("___ChangeStatus")) ? (ChangeStatus) storage["___ChangeStatus"] : ChangeStatus.Unaltered; }
			set { storage["___ChangeStatus"] = value; }
		}

		/// <summary>
		/// Export the memory for this class.
		/// </summary>
		/// <returns></returns>
		IDataSource	ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		/// <summary>
		/// Indicates whether the given field was populated from the source data.
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		public bool IsPresent( ApplicationGlossary.BaseField field )
		{
			return IsPresent((string)field);
		}

		/// <summary>
		/// Indicates whether the given field was populated from the source data.
		/// </summary>
		public bool IsPresent( string fieldName )
		{
			return initializedFields.Contains(fieldName);
		}

		public static Schema.ComplexType	GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationGlossary");
		
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationGlossary").FindField(fieldName);
		}

		public override void ImportData (IDataSource data, bool copyData)
		{
			// Nodes accept only single nodes; a sequence source throws here.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();

			if (copyData) 
			{
				XmlInfoSet CopyInstance = new XmlInfoSet();
				CopyInstance.Schema = Schema;
				CopyInstance.SchemaElementName = SchemaElementName;
				CopyInstance.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = CopyInstance;
			} 
			else 
			{
				// Without copy the node shares the source storage, and the source must be an
				// XmlInfoSet.
				storage = (XmlInfoSet) data;
			}

			// Presence is taken from the source's schema fields; a field with null child data is
			// not marked present. Fields are never removed from this set, so it only grows across
			// imports.
			Schema.ComplexType ctype = ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema) data).SchemaElementName);
			foreach (Schema.ElementField fld in ctype.Fields.Values) 
			{
				if (data.GetChildData(fld.Name) != null)
					initializedFields[fld.Name] = true;
			}
		}
		
		/// <summary>
		/// Make a reference to our catalog.
		/// </summary>
        public override ZenriNex.Schema Schema
        {
            get { return storage.Schema; }
            set { storage.Schema = value; }
        }

		/// <summary>
		/// Set or get the complextype.
		/// </summary>
        public override string SchemaElementName
        {
            get { return storage.SchemaElementName; }
            set { storage.SchemaElementName = value; }
        }
		
		/// <summary>
		/// Keep track of the changes in the page, if we are using a Managed IApplicationRepository.
		/// </summary>
		/// <param name="fieldName"></param>
		public override void ChangedField(string fieldName)
		{
			// Any setter marks the whole node Modified, even when it was New, so a later
			// GetChanges reports it as modified.
			ChangeStatus = ChangeStatus.Modified;

			// The list is created lazily and DBNull is treated as absent, since either may be
			// stored.
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();

			Hashtable internalChangesList = (Hashtable) storage[ApplicationGlossary.ChangedFieldsID];
			internalChangesList[fieldName] = true;
		}

		#endregion

		#region Services

		/// <summary>
		/// Returns the type services for this class.
		/// </summary>
		/// <param name="app"></param>
		/// <returns></returns>
		public ApplicationGlossaryTypeServices Services(IApplicationRepository app)
		{
			return new ApplicationGlossaryTypeServices(app.Host);
		}

		#endregion

		/// <summary>
		/// Accessor to manipulate the appropriate field in storage.
		/// </summary>
		public string Term
		{
			get {
				Object temp = storage["Term"];
				// Null and DBNull both read as empty string, so an empty value and a missing one
				// look the same to callers.
				if (temp == null || temp == System.DBNull.Value)
					return "";
				return (String) temp;
			}
			set { storage["Term"] = value; ChangedField("Term"); }
		}

		/// <summary>
		/// Accessor to manipulate the appropriate field in storage.
		/// </summary>
		public string Description
		{
			get {
				Object temp = storage["Description"];
				if (temp == null || temp == System.DBNull.Value)
					return "";
				return (String) temp;
			}
			set { storage["Description"] = value; ChangedField("Description"); }
		}

		/// <summary>
		/// Accessor to manipulate the appropriate field in storage.
		/// </summary>
		public string _CreatedBy
		{
			get {
				Object temp = storage["_CreatedBy"];
				if (temp == null || temp == System.DBNull.Value)
					return "";
				return (String) temp;
			}
			set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); }
		}

		/// <summary>
		/// Accessor to manipulate the appropriate field in storage.
		/// </summary>
		public DateTime _CreatedDate
		{
			get {
				Object temp = storage["_CreatedDate"];
				// Missing dates read as Utility.NullDate instead of throwing on the cast.
				if (temp == null || temp == System.DBNull.Value)
					return Utility.NullDate;
				return (DateTime) temp;
			}
			set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); }
		}

		/// <summary>
		/// Accessor to manipulate the appropriate field in storage.
		/// </summary>
		public string _ModifiedBy
		{
			get {
				Object temp = storage["_ModifiedBy"];
				if (temp == null || temp == System.DBNull.Value)
					return "";
				return (String) temp;
			}
			set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); }
		}

		/// <summary>
		/// Accessor to manipulate the appropriate field in storage.
		/// </summary>
		public DateTime _ModifiedDate
		{
			get {
				Object temp = storage["_ModifiedDate"];
				if (temp == null || temp == System.DBNull.Value)
					return Utility.NullDate;
				return (DateTime) temp;
			}
			set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); }
		}

		/// <summary>
		/// Accessor to manipulate the appropriate field in storage.
		/// </summary>
		public string ID
		{
			get {
				Object temp = storage["ID"];
				if (temp == null || temp == System.DBNull.Value)
					return "";
				return (String) temp;
			}
			set { storage["ID"] = value; ChangedField("ID"); }
		}
		#region ISupportsSaxda Members

        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }
		#endregion
	}
}

#pragma warning restore 1591
