/*
 * Wraps an XmlSequence of _TestTags nodes behind a typed, one-based list that sets each node's
 * change status as it is added, inserted, replaced or removed. Schema and element name are not
 * kept locally. They read and write through to whichever XmlSequence is current, so when
 * ImportData swaps that sequence, it also swaps the schema they report. GetChanges walks the
 * sequence and gathers per-node change sets into a new sequence flagged ChangesOnly. A small
 * services class holds only the query-engine host taken from the application.
 */
namespace BribeNia.AlleRix.Schema
{
	using System;
	using System.Collections;
	using ZenriNex;

	[CeliumGenerated()]
	public class _TestTagsTypeServices 
	{
		/// <summary>
		/// Builds a fresh instance from the application's host on every call; nothing is cached.
		/// </summary>
		public static _TestTagsTypeServices Instance( AppObjects app )
		{
			return new _TestTagsTypeServices( app.Host );
		}

		#region Fields
		private ZenriNex.IQueryEngineHost host = null;
		#endregion //Fields

		public _TestTagsTypeServices( ZenriNex.IQueryEngineHost host )
		{
			this.host	= host;
		}
	}

	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_TestTags")]
	public class _TestTagsSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
		#region Fields
		private ZenriNex.XmlSequence sequence;
		#endregion //Fields

		public bool ChangesOnly = false;

		/// <summary>
		/// A null or empty array yields null rather than an empty sequence; otherwise the array is
		/// added to a new sequence that has no schema set.
		/// </summary>
		public static implicit operator _TestTagsSequence(System.Array arr) 
		{
			if( arr == null || arr.Length == 0 ) return null;			
			_TestTagsSequence seq = new _TestTagsSequence();
			seq.AddArray( arr );
			return seq;
		}

		#region Constructors
		/// <summary>
		/// Looks up the schema by the same key as the XmlType namespace and assigns it to the new
		/// inner sequence, so it goes with that sequence if ImportData later replaces it.
		/// </summary>
		public _TestTagsSequence( ZenriNex.IApplicationRepository app )	
		{
			sequence			= new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host	= app.Host;
			this.Schema							= host.FindSchema( "d34362a5-33d0-40ba-8bc8-9cae20de76e1" );
			SchemaElementName 					= "_TestTags";

		}

		public _TestTagsSequence()										
		{
			sequence			= new ZenriNex.XmlSequence();
		}

		public _TestTagsSequence( ZenriNex.IDataSourceSequence seq )	
		{
			sequence			= new ZenriNex.XmlSequence( (System.Collections.ICollection)seq );
		}

		public _TestTagsSequence( ZenriNex.IDataSource source ) : this( source, true )
		{
		}

		/// <summary>
		/// No inner sequence exists before this call; ImportData assigns one on both branches or
		/// throws.
		/// </summary>
		public _TestTagsSequence( ZenriNex.IDataSource source, bool copy ) 
		{
			ImportData	( source, copy );
		}
		#endregion  // Constructor's

		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof( _TestTags );
		}

		#region Public Methods
		#region Sort
		public void Sort( bool ascDesc, _TestTags.BaseField field )
		{
			base.Sort( new object[] { ascDesc,(string)field } );
		}
		#endregion //Sort

		public int Count
		{
			get{ return sequence.Count; }
		}
		#endregion //Public Methods

		#region ICeliumSequence implementation
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}
		
		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData( ZenriNex.IDataSource data )
		{
			ImportData( data, true );
		}

		/// <summary>
		/// A single node is first wrapped in a one-element sequence. With copy true, the data is
		/// imported into a new XmlSequence, so later edits do not reach the source. With copy
		/// false, the source itself becomes the inner sequence and must be an XmlSequence, or the
		/// cast throws.
		/// </summary>
		public void ImportData( ZenriNex.IDataSource data, bool copy )
		{
			XmlSequence newSequence;
			
			if (data is ZenriNex.IDataSourceNode) data = new XmlSequence(false, (System.Collections.ICollection)new object[] { data });
			
			if ( copy )
			{
				if ( !( data is ZenriNex.IDataSourceSequence ) ) throw new InvalidCastException();
				newSequence			= new ZenriNex.XmlSequence( false );
				newSequence.ImportData( data as ZenriNex.IDataSourceSequence );
				sequence		= newSequence;
			}
			else
			{
				sequence			= (ZenriNex.XmlSequence)data;
			}
		}
		
		public override ZenriNex.Schema Schema
		{
			get{ return sequence.Schema; }
			set{ sequence.Schema = value; }
		}

		public override string SchemaElementName
		{
			get{ return sequence.SchemaElementName; }
			set{ sequence.SchemaElementName = value; }
		}

		/// <summary>
		/// Indexes from one: this[1] reads and writes sequence[0]. The getter wraps the stored node
		/// without copying, and the setter marks the value Edited before storing its exported data.
		/// </summary>
		public _TestTags this[ int index ] 
		{		
			get 
			{
				_TestTags node = new _TestTags( sequence[ index - 1 ] as ZenriNex.IDataSource, false );
				return node;
			}
		
			set 
			{
				value.ChangeStatus = ZenriNex.ChangeStatus.Edited;
				sequence[ index - 1 ] = value.ExportData();
			}
		}

		public void Add( _TestTags item )
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Appended;
			sequence.Add( item.ExportData() );
		}

		/// <summary>
		/// Returns null when no node matches the named field and value.
		/// </summary>
		public _TestTags Find( _TestTags.BaseField field, object val )
		{
			ZenriNex.IDataSourceNode node = sequence.Find( (string)field, val ) as ZenriNex.IDataSourceNode;
		
			if ( node == null ) return null;
			return new _TestTags( (ZenriNex.IDataSource)node, false );
		}

		public void Insert( int position, _TestTags item )
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Appended;
			sequence.Insert( position, item.ExportData() );
		}

		public void Remove( _TestTags item )
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove( item.ExportData() );
		}

		public int IndexOf( _TestTags item )
		{
			return sequence.IndexOf( item.ExportData() );
		}

		/// <summary>
		/// Only nodes whose status is not None contribute, each through its own GetChanges; Add
		/// then sets Appended on every collected change.
		/// </summary>
		public _TestTagsSequence GetChanges()
		{
			_TestTagsSequence toReturn = new _TestTagsSequence();
			toReturn.ChangesOnly = true;

			foreach( IDataSourceNode node in sequence)
			{
				_TestTags n = new _TestTags((ZenriNex.IDataSource)node);
				if (n.ChangeStatus != ChangeStatus.None) toReturn.Add(n.GetChanges());
			}
			return toReturn;
		}
		#endregion //ICeliumSequence

	}
}
