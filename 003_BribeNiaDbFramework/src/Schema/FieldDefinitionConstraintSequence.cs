/*
 * Holds an ordered list of FieldDefinitionConstraint records inside one XmlSequence and exposes it
 * as a typed collection. Reads wrap a stored entry in a new FieldDefinitionConstraint, and writes
 * store the item's ExportData result after stamping its ChangeStatus. The constructors and
 * ImportData are the only places the sequence field is replaced. Schema and SchemaElementName live
 * on that sequence, so it must exist before either is set. GetChanges walks the list to build a
 * second sequence holding only the records not marked Unchanged.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Data.SqlClient;
	using System.Collections;
	using System.Xml.Serialization;
	using ZenriNex;

	[CeliumGenerated, XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionConstraint")]
	public class FieldDefinitionConstraintSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private		XmlSequence sequence;
		public		bool ChangesOnly;

		public static implicit operator BribeNia.DbFramework.Schema.FieldDefinitionConstraintSequence( System.Array arr )
		{
			// A null or empty array converts to null rather than to an empty sequence, so callers
			// must null-check the result.
			if( arr == null || arr.Length == 0 )
				return null;
			FieldDefinitionConstraintSequence seq = new FieldDefinitionConstraintSequence();
			seq.AddArray( arr );
			return seq;
		}


		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof( FieldDefinitionConstraint );
		}

		// For reclassification.
		public FieldDefinitionConstraintSequence( IApplicationRepository app) : base()
		{
			// The sequence is created first because the Schema and SchemaElementName setters below
			// write through to it.
			sequence = new XmlSequence();
			IQueryEngineHost host =  app.Host;

			this.Schema				= host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
			this.SchemaElementName	= "FieldDefinitionConstraint";
		}

		// For serialization only.  Not to be used in code.
		public FieldDefinitionConstraintSequence() : base()
		{
			sequence = new XmlSequence();
		}

		public FieldDefinitionConstraintSequence( IDataSourceSequence seq ) : base()
		{
			sequence = new XmlSequence( (ICollection)seq );
		}

		public FieldDefinitionConstraintSequence( IDataSource source ) : this( source, true )
		{
		}

		public FieldDefinitionConstraintSequence( IDataSource source, bool copy ) : base()
		{
			ImportData( source, copy );
		}

		public void Sort( bool ascDesc, FieldDefinitionConstraint.BaseField field )
		{
			// The base Sort receives the direction flag and the field's name, which comes from
			// BaseField's implicit string operator.
			Sort( new object[] { ascDesc, (string)field } );
		}
		
		public int Count
		{
			get{ return ((IList)sequence).Count ; }
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}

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
			// A single node is wrapped as a one-item sequence, which also lets it pass the
			// sequence check in the copy branch.
			if( data is IDataSourceNode )
			{
				// Special case -- auto conversion
				data = new XmlSequence( false, new object[] { data });
			}

			if( copy )
			{
				if( !( data is IDataSourceSequence ))
					throw new InvalidCastException();

				XmlSequence newSequence = new XmlSequence( false );
				newSequence.ImportData( data as IDataSourceSequence );
				sequence = newSequence;
			}
			else
			{
				// Without copy, the given object itself becomes the storage, and anything other
				// than an XmlSequence fails this cast.
				sequence = (XmlSequence) data;
			}
		}



		[XmlIgnore()]
		public override Schema Schema
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		[XmlIgnore()]
		public override string SchemaElementName
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

	
		/// <summary>
		/// Indexes are one-based, so index 1 maps to list position 0. Each get builds a new wrapper
		/// around the stored entry.
		/// </summary>
		public FieldDefinitionConstraint this[ int index ]
		{
			get
			{
				FieldDefinitionConstraint e = new FieldDefinitionConstraint( ((IList)sequence)[index-1] as IDataSource, false);
				return e;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Changed;
				((IList)sequence)[index-1] = value.ExportData();
			}
		}

		public void Add( FieldDefinitionConstraint item )
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add( item.ExportData() );
		}



		public FieldDefinitionConstraint Find( FieldDefinitionConstraint.BaseField field, object val )
		{
			IDataSourceNode node = sequence.Find( field, val ) as IDataSourceNode;
			if( node == null )
				return null;
			return new FieldDefinitionConstraint( node, false );
		}

		/// <summary>
		/// The position goes to IList.Insert unchanged, so it is zero-based, unlike the indexer.
		/// </summary>
		public void Insert( int position, FieldDefinitionConstraint item )
		{
			item.ChangeStatus = ChangeStatus.Added;
			((IList)sequence).Insert( position, item.ExportData() );
		}

		public void Remove( FieldDefinitionConstraint item  )
		{
			// The item is stamped Deleted and its exported data is then removed from the list, so
			// it no longer appears when GetChanges walks the list.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove( item.ExportData() );
		}

		public int IndexOf( FieldDefinitionConstraint item  )
		{
			return sequence.IndexOf( item.ExportData() );
		}


		public FieldDefinitionConstraintSequence GetChanges() 
		{

			FieldDefinitionConstraintSequence retVal = new FieldDefinitionConstraintSequence();
			retVal.ChangesOnly = true;
			foreach( IDataSourceNode node in sequence)
			{
				FieldDefinitionConstraint wrap = new FieldDefinitionConstraint( node );
				if( wrap.ChangeStatus != ChangeStatus.Unchanged )
				{
					// Only non-Unchanged records are kept, each reduced to its own changed fields.
					// Add then stamps every copied record as Added.
					retVal.Add( wrap.GetChanges() );
				}
			}
			return retVal;
		}
	}
}
