/*
 * Wraps an XmlSequence of ActionInputTypesNewCalcField nodes as a typed, list-like collection.
 * Every operation delegates to the private sequence, and Schema and SchemaElementName are stored
 * on it, so any constructor must create or import the sequence before those are set. Add, Insert,
 * Remove and the indexer setter stamp each item's ChangeStatus before handing its exported data to
 * the sequence. GetChanges later walks the sequence and collects only the entries whose status is
 * not Unchanged.
 */
using System;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{

	/// <summary>
	///	ActionInputTypesNewCalcFieldSequence provides access to a list of ActionInputTypesNewCalcField
    ///	It is intended to map directly to the component data defintions delivered by the service
	/// </summary>
	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesNewCalcField")]
	public class ActionInputTypesNewCalcFieldSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// ImportData replaces this object outright, so a reference obtained from GetSequence or
		/// ExportData before an import keeps pointing at the old sequence.
		/// </summary>
		private XmlSequence sequence;
		
		/// <summary>
		/// Set to true only on the list that GetChanges returns, which marks it as a change set
		/// rather than a full list.
		/// </summary>
		public bool ChangesOnly;

        public static implicit operator ActionInputTypesNewCalcFieldSequence(Array arr)
        {
            // A null or empty array gives null rather than an empty sequence, so code that
            // converts arrays must handle a null result.
            if (arr == null || arr.Length == 0)
				return null;

			ActionInputTypesNewCalcFieldSequence seq = new ActionInputTypesNewCalcFieldSequence();
			seq.AddArray(arr);
			return seq;
        }

        public override XmlSequence GetSequence()
        {
            return sequence;
        }

        public override Type GetNodeType()
        {
            return typeof(ActionInputTypesNewCalcField);
        }

		
		/// <summary>
		/// The sequence is created first because the Schema and SchemaElementName setters forward
		/// to it and would otherwise have nothing to write to.
		/// </summary>
		public ActionInputTypesNewCalcFieldSequence( IApplicationRepository app )
		{
			sequence = new XmlSequence();

			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ActionInputTypesNewCalcField";
		}
		
		public ActionInputTypesNewCalcFieldSequence()
		{
			sequence = new XmlSequence();
		}

		public ActionInputTypesNewCalcFieldSequence( IDataSourceSequence seq )
		{
			sequence = new XmlSequence( seq );
		}

		public ActionInputTypesNewCalcFieldSequence( IDataSource source ) : this(source, true) {}

		/// <summary>
		/// No sequence is created here; ImportData assigns one, which is either a copy of the
		/// source or the source object itself.
		/// </summary>
		public ActionInputTypesNewCalcFieldSequence( IDataSource source, bool copy )
		{
			this.ImportData( source, copy );
		}
		
		public void Sort(bool ascDesc, ActionInputTypesNewCalcField.BaseField field)
		{
			base.Sort(ascDesc, (string)field);
		}

        public int Count
        {
            get {
                return this.sequence.Count;
            }
        }

		#region ISupportsSaxda Members

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		public override IDataSourceSequence ExportData()
		{
			return this.sequence;
		}

		public void ImportData(IDataSource data)
		{
			this.ImportData(data, true);
		}

		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-element sequence so that both branches below can
			// treat the data as a sequence.
			if( data is IDataSourceNode )
			{
				data = new XmlSequence( false, new IDataSourceNode[] { (IDataSourceNode)data} );
			}
			if( copy )
			{ 
				// With copy set, anything that is still not a sequence after wrapping throws
				// InvalidCastException; without copy, the cast below throws instead when data is
				// not an XmlSequence.
				if( !( data is IDataSourceSequence ) )
				{
					throw new InvalidCastException();
				}
				XmlSequence isc = new XmlSequence(false);
				isc.ImportData( data as IDataSourceSequence );
				this.sequence = isc;
			}
			else
			{
				// Without copy, this list and the caller share the same sequence object, so edits
				// made through either are visible to the other.
				this.sequence = (XmlSequence)data;
			}
		}

		#endregion

		public override ZenriNex.Schema Schema {
			get {
				return this.sequence.Schema;
			}
			set {
				this.sequence.Schema = value;
			}
		}
		
		public override string SchemaElementName {
			get {
				return this.sequence.SchemaElementName;
			}
			set {
				this.sequence.SchemaElementName = value;
			}
		}

		/// <summary>
		/// The index is one-based: index 1 reads element 0 of the sequence. The getter builds a new
		/// wrapper on every access and passes false for copy.
		/// </summary>
		public ActionInputTypesNewCalcField this[ int index ]
		{
			get
			{
				ActionInputTypesNewCalcField item = new ActionInputTypesNewCalcField(this.sequence[ index-1 ] as IDataSource, false);
				
				return item;
			}

			set
			{
				// The value is marked Updated before its exported data replaces the slot.
				value.ChangeStatus = ZenriNex.ChangeStatus.Updated;
				this.sequence[ index-1 ] = value.ExportData();
			}
		}
		
		public void Add( ActionInputTypesNewCalcField item ) {
		    item.ChangeStatus = ZenriNex.ChangeStatus.Inserted;
			this.sequence.Add( item.ExportData() );
		}
		
		public ActionInputTypesNewCalcField Find( ActionInputTypesNewCalcField.BaseField field, object val )
		{
			IDataSourceNode node = this.sequence.Find((string)field, val) as IDataSourceNode;
			
			if( null == node )
			{
				return null;
			}
			return new ActionInputTypesNewCalcField(node, false);
		}
		
		/// <summary>
		/// The position goes to the sequence as given, without the one-based shift that the indexer
		/// applies.
		/// </summary>
		public void Insert( int position, ActionInputTypesNewCalcField item )
		{
		    item.ChangeStatus = ZenriNex.ChangeStatus.Inserted;
			this.sequence.Insert( position, item.ExportData() );
		}
		
		public void Remove( ActionInputTypesNewCalcField item )
		{
		    item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			this.sequence.Remove( item.ExportData() );
		}
		
		public int IndexOf( ActionInputTypesNewCalcField item )
		{
			return sequence.IndexOf( item.ExportData() );
		}

		public ActionInputTypesNewCalcFieldSequence GetChanges()
		{
			ActionInputTypesNewCalcFieldSequence res = new ActionInputTypesNewCalcFieldSequence();
			res.ChangesOnly = true;
			// Entries with status Unchanged are skipped. For every other entry, its GetChanges
			// result goes through Add, which sets that result's status to Inserted in the returned
			// list.
			foreach (IDataSourceNode entry in sequence)
			{
				ActionInputTypesNewCalcField p = new ActionInputTypesNewCalcField( entry );
				if( p.ChangeStatus == ZenriNex.ChangeStatus.Unchanged ) continue;
				res.Add( p.GetChanges() );
			}
			return res;
		}
	}
}
