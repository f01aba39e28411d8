/*
 * Wraps an XmlSequence of ApplicationFieldViewers records as a typed, 1-based list, built from a
 * schema lookup, an existing data source or an array. Items are held as their exported data, so
 * the indexer and Find return new wrapper objects over the stored nodes. Add, Insert and Remove
 * stamp a change status on the item before exporting it. GetChanges walks the stored nodes and
 * gathers those whose status is not None into a new sequence flagged ChangesOnly. Schema and
 * SchemaElementName live on the inner sequence, so it must exist before either is set.
 */
namespace BribeNia.DbFramework.Schema
{
	#region Using Directives
	using System;
	using System.Data.OleDb;
	using Radeo.Utilities;
	using ZenriNex;
	using schema = ZenriNex.Schema;
	#endregion

	#region ApplicationFieldViewers_Saxda
	/// <summary>
	///	Represents object stored in Web Service and exchanged using it
	/// </summary>
	[ZenriNex.CeliumGenerated]
	[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationFieldViewers")]
	public class ApplicationFieldViewersSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		#region Initializers
		/// <summary>
		/// Backing store for every member; ImportData replaces it wholesale.
		/// </summary>
		private XmlSequence sequence;
	
		/// <summary>
		/// Set to true on the sequence that GetChanges returns.
		/// </summary>
		public bool ChangesOnly=false;
	
		public static implicit operator ApplicationFieldViewersSequence(System.Array arr)
		{
			// Null or empty arrays convert to null rather than to an empty sequence.
			if(arr==null || arr.Length==0)
				return null;
		
			ApplicationFieldViewersSequence sq = new ApplicationFieldViewersSequence();
			sq.AddArray(arr);
			return sq;
		}
	
		public override XmlSequence GetSequence(){return sequence;}
	
		public override Type GetNodeType(){return typeof(ApplicationFieldViewers);}

		public ApplicationFieldViewersSequence( IApplicationRepository app )
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			// The inner sequence is created first because the Schema setter writes through to it.
			Schema = host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
			SchemaElementName = "ApplicationFieldViewers";
		}

		/// <summary>
		/// Leaves Schema and SchemaElementName unset.
		/// </summary>
		public ApplicationFieldViewersSequence()
		{
			sequence = new XmlSequence();
		}

		public ApplicationFieldViewersSequence( IDataSourceSequence seq )
		{
			sequence = new XmlSequence( seq );
		}

		public ApplicationFieldViewersSequence( IDataSource source ): this(source, true){}

		public ApplicationFieldViewersSequence( IDataSource source, bool copy )
		{
			// ImportData assigns the inner sequence here, so no empty one is created first.
			ImportData( source, copy );
		}
		public void Sort( bool ascDesc, ApplicationFieldViewers.BaseField field )
		{
			// The base sort receives the direction flag and the field's name, obtained through
			// BaseField's string conversion.
			base.Sort( new object[] { ascDesc, (string)field } );
		}
			
		#endregion

		public int Count
		{
			get{return sequence.Count;}
		}

		#region Implementation of Interfaces

		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		#region Methods
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData( IDataSource data )
		{
			ImportData( data, true );
		}

		public void ImportData( IDataSource data, bool copy )
		{
			// A single node is wrapped in a one-item sequence so that both branches below deal
			// with sequences.
			if( data is IDataSourceNode ){ data = new XmlSequence( false, new object[] { data } ); }
			// Without copy, data must itself be an XmlSequence and becomes the store by reference,
			// so later edits act on the caller's object.
			if( copy )
			{
				// Copying needs a sequence; anything else is refused with InvalidCastException.
				if( !( data is IDataSourceSequence ) ) throw new InvalidCastException();
				XmlSequence seq = new XmlSequence( false );
				seq.ImportData( data as IDataSourceSequence );
				sequence = seq;
			}
			else sequence = ( XmlSequence )( data );
		}

		#endregion

		#region All fields properties

		#region Storage Properties
		public override ZenriNex.Schema Schema
		{
			get{return sequence.Schema;}
			set{sequence.Schema=value;}
		}

		public override string SchemaElementName
		{
			get {return sequence.SchemaElementName;}
			set{sequence.SchemaElementName = value; }
		}

		#endregion

		public ApplicationFieldViewers this[ int index ] 
		{
			get
			{
				// Indexes are 1-based: this[1] reads the node at position 0 of the inner sequence.
				ApplicationFieldViewers item = new ApplicationFieldViewers( sequence[ index - 1 ] as IDataSource, false );
				return item;
			}
			set
			{
				// Assigning an item marks it Updated before its exported data replaces the slot.
				value.ChangeStatus = ChangeStatus.Updated;
				sequence [index - 1 ] = value.ExportData();
			}
		}

		public void Add( ApplicationFieldViewers item )
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add( item.ExportData() );
		}

		public ApplicationFieldViewers Find( ApplicationFieldViewers.BaseField field, object val )
		{	
			IDataSourceNode node = sequence.Find( (string)field, val ) as IDataSourceNode;
			// No match gives null rather than an exception.
			if( node == null) return null;
			return new ApplicationFieldViewers( node, false );
		}

		public void Insert( int position, ApplicationFieldViewers item )
		{
			item.ChangeStatus = ChangeStatus.Added;
			// position is passed on unchanged, unlike the indexer, which subtracts one.
			sequence.Insert( position, item.ExportData() );
		}

		/// <summary>
		/// Removes data from sequence
		/// </summary>
		/// <param name="item"></param>
		public void Remove( ApplicationFieldViewers item )
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove( item.ExportData() );
		}
	
		public int IndexOf( ApplicationFieldViewers item)
		{
			return sequence.IndexOf( item.ExportData() );
		}

		public ApplicationFieldViewersSequence GetChanges()
		{
			ApplicationFieldViewersSequence changed = new ApplicationFieldViewersSequence();
			changed.ChangesOnly=true;
			foreach(IDataSourceNode node in sequence)
			{
				ApplicationFieldViewers @item = new ApplicationFieldViewers(node);
				// Nodes with status None are skipped; each changed node contributes only what its
				// own GetChanges returns.
				if(@item.ChangeStatus != ChangeStatus.None)
				{
					changed.Add(@item.GetChanges());
				}
			}
			return changed;
		}

		#endregion

		#endregion
	}
	#endregion // ApplicationFieldViewers
}
