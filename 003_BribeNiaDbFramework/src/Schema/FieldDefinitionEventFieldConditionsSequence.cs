#region "VS .NET generated using statements"
using System;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
#endregion "VS .NET generated using statements"
namespace BribeNia.DbFramework.Schema
{
    /// <summary>
    /// Class FieldDefinitionEventFieldConditionsSequence definition.
    /// </summary>
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionEventFieldConditions")]
	public class FieldDefinitionEventFieldConditionsSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
      /// <summary>
      /// Backing store for every member of this class; Schema, SchemaElementName and Count all read
      /// through to it, so replacing it in ImportData swaps all of them at once.
      /// </summary>
      private XmlSequence sequence;
      public bool ChangesOnly;
      #region "Class constructors."
      /// <summary>
      /// Convert the passed array elements into an XML sequence.
      /// </summary>
      /// <param name="arr">Array to be converted.</param>
      /// <returns>Reference to new FieldDefinitionEventFieldConditionsSequence object.</returns>
      public static implicit operator FieldDefinitionEventFieldConditionsSequence( Array arr  )
      {
         // A null or empty array yields null rather than an empty sequence, so callers of the
         // conversion must null-check the result.
         if( arr == null ||
             arr.Length == 0 )
         {  return null;
         }else
         {
            // Uses the schema-less constructor, so the returned sequence has no Schema or
            // SchemaElementName until the caller sets them.
            FieldDefinitionEventFieldConditionsSequence rval = new FieldDefinitionEventFieldConditionsSequence();
            rval.AddArray(arr);
            return( rval );
         }
      }
      public override XmlSequence GetSequence()
      {
         return( sequence );
      }
      public override Type GetNodeType()
      {
         return( typeof(BribeNia.DbFramework.Schema.FieldDefinitionEventFieldConditions) );
      }
      /// <summary>
      /// Looks the schema up through the host on every construction; the element name must match
      /// the nested type name used by GetNodeType.
      /// </summary>
      public FieldDefinitionEventFieldConditionsSequence( IApplicationRepository app ) 
      {
         sequence = new XmlSequence();

         IQueryEngineHost host = app.Host;
         Schema = host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
         
         this.SchemaElementName = "FieldDefinitionEventFieldConditions";
         
         return;
      }
      
	  /// <summary>
	  /// Constructor for an empty object.  (Client needs to set the Schema after this constructor!)
	  /// </summary>
	  public FieldDefinitionEventFieldConditionsSequence()
	  {
	     sequence = new XmlSequence();

		 return;
	  }
	  
  	  /// <summary>
  	  /// Constructor based on an existing sequence.
  	  /// </summary>
  	  /// <param name="seq">IDataSourceSequence to be converted.</param>
  	  public FieldDefinitionEventFieldConditionsSequence( IDataSourceSequence seq )
  	  {
  	     sequence = new XmlSequence(seq);
  	     
  	     return;
  	  }
  	  
      /// <summary>
      /// Defaults to copying, so the new sequence does not share storage with the source.
      /// </summary>
      public FieldDefinitionEventFieldConditionsSequence( IDataSource source ) : 
         this( source, true )
      {
      }
      
      public FieldDefinitionEventFieldConditionsSequence( IDataSource source, bool copy )
      {
         ImportData(source,copy);
      }
      #endregion "Class constructors."
      #region "Set up and implement sorting based on any given field."
      public void Sort(bool ascDesc, FieldDefinitionEventFieldConditions.BaseField field)
      {
         // The field is reduced to its schema name string before being handed to the base sort,
         // paired with the direction flag.
         base.Sort(new object[2] { ascDesc, (string)(BribeNia.DbFramework.Schema.FieldDefinitionEventFieldConditions.BaseField)field });
	  }
	  #endregion "Sorting"

	  #region "ISupportsSaxda implementation."
      /// <summary>
	  /// ISupportsSaxda::Count property.
	  /// </summary>
	  public int Count
	  {
	     get
	     {
			return( sequence.Count );
	     }
	  }
	  IDataSource ISupportsSaxda.ExportData()
	  {
		 return( this.sequence );
	  }
      public override IDataSourceSequence ExportData()
      {
		 return( this.sequence );
      }
      /// <summary>
      /// ISupportsSaxda::ImportData( IDataSource ) implementation.
      /// </summary>
      /// <param name="data">An instance of ZenriNex.IDataSource.</param>
      public void ImportData( IDataSource data )
      {
         ImportData(data,true);
         return;
      }
	  /// <summary>
	  /// ISupportsSaxda::ImportData( IDataSource, bool ) implementation.
	  /// </summary>
	  /// <param name="data">ISupportsSaxda object to be imported.</param>
	  /// <param name="copy">Flag indicating a copy of the object is to be made.</param>
      public void ImportData( IDataSource data, bool copy )
      {
         // A single node is wrapped in a one-element sequence so that a lone record can be
         // imported the same way as a list.
         if( data is IDataSourceNode )
         {
            data = new XmlSequence(false,new object[] { data });
         }
         if( copy )
         {
            // Only reachable for inputs that are neither a node nor a sequence; copying needs a
            // sequence to read from.
            if( !( data is IDataSourceSequence ) )
            {
               throw( new InvalidCastException() );
            }
            // Copying builds a fresh sequence, so later edits here never reach the source object.
            XmlSequence copySeq = new XmlSequence(false);
            copySeq.ImportData(data as IDataSourceSequence);
            sequence = copySeq;
         }else
         {
             // Without copying, the source is used directly and must already be an XmlSequence or
             // the cast throws; edits then show up in the source too.
             sequence = (XmlSequence)data;
         }

         return;
      }
      #endregion "ISupportsSaxda implementation."
      #region "IProvidesSchema implementation."
      /// <summary>
      /// IProvidesSchema::Schema property.
      /// </summary>
	  public override ZenriNex.Schema Schema
	  {
		 get
		 {
			return( sequence.Schema );
		 }
		 set
		 {
			sequence.Schema = value;
         }
	  }
      public override string SchemaElementName
      {
         get
         {
            return( sequence.SchemaElementName );
         }
         set
         {
            sequence.SchemaElementName = value;
         }
      }
      #endregion "IProvidesSchema implementation."
      #region "Collection implementation."
	  /// <summary>
	  /// Collection item accessor:  Get returns a copy of the requested object.
	  /// </summary>
      public FieldDefinitionEventFieldConditions this[int index] 
	  {
		 get
		 {
            // The indexer is 1-based: index 1 reads the first stored node. The node is wrapped
            // without copying, so the returned item shares storage with the sequence.
            FieldDefinitionEventFieldConditions item = new FieldDefinitionEventFieldConditions( ((XmlSequence)this.sequence)[index - 1]
                                                                                               as IDataSource
                                                                                             , false );


			return( item );
		 }
		 set
		 {
			// Marking the value Modified before export makes the stored node carry the status, so
			// GetChanges will pick it up.
			value.ChangeStatus = ChangeStatus.Modified;
			((XmlSequence)this.sequence)[index - 1] = value.ExportData();
		 }
	  }

	  /// <summary>
	  /// Adds a FieldDefinitionEventFieldConditions object to this sequence.
	  /// </summary>
	  /// <param name="item">FieldDefinitionEventFieldConditions object.</param>
	  public void Add( FieldDefinitionEventFieldConditions item )
	  {
		 // The status is set before ExportData so the exported data already records the item as
		 // Added.
		 item.ChangeStatus = ChangeStatus.Added;
		 sequence.Add( item.ExportData() );
	  }

	  /// <summary>
	  /// Finds the item whose given field holds the given value.
	  /// </summary>
	  /// <param name="field">Field to search on.</param>
	  /// <param name="val">Value to look for.</param>
	  /// <returns>The matching item, or null if none is found.</returns>
	  public FieldDefinitionEventFieldConditions Find( FieldDefinitionEventFieldConditions.BaseField field, object val )
	  {
		 // The field is searched by its schema name; a non-node result is treated the same as no
		 // match.
		 IDataSourceNode item = sequence.Find( (string)field, val ) as IDataSourceNode;

		 if( item == null )
			return null;

		 // Wrapped without copying, so edits to the found item change the record held in this
		 // sequence.
		 return new BribeNia.DbFramework.Schema.FieldDefinitionEventFieldConditions( item, false );
	  }

      /// <summary>
      /// Given a position, insert the requested item.
      /// </summary>
      /// <param name="position">Integer indicating where to insert.</param>
      /// <param name="item">Object to insert.</param>
	  public void Insert( int position, FieldDefinitionEventFieldConditions item )
	  {
		 item.ChangeStatus = ChangeStatus.Added;
		 ((XmlSequence)this.sequence).Insert( position, item.ExportData() );
	  }
	  /// <summary>
	  /// Removes the item from the sequence.
	  /// </summary>
	  /// <param name="item">Item to remove.</param>
	  public void Remove( FieldDefinitionEventFieldConditions item )
	  {
		 // Status is set to Deleted on the item before removal; the removed node no longer sits in
		 // this sequence, so GetChanges here will not report it.
		 item.ChangeStatus = ChangeStatus.Deleted;
		 sequence.Remove( item.ExportData() );
	  }
	  /// <summary>
	  /// Returns the index for the item, starting in 1, else -1 if the item can't be found.
	  /// </summary>
	  /// <param name="item">Object whose index is to be found.</param>
	  public int IndexOf( FieldDefinitionEventFieldConditions item )
	  {
		 return( sequence.IndexOf( item.ExportData() ) );
	  }
      /// <summary>
      /// Return a FieldDefinitionEventFieldConditionsSequence containing only objects which have changed in
      /// this sequence.
      /// </summary>
      /// <returns></returns>
      public FieldDefinitionEventFieldConditionsSequence GetChanges()
      {
         FieldDefinitionEventFieldConditionsSequence changes = new FieldDefinitionEventFieldConditionsSequence();
         // Flags the result as a change set rather than a full snapshot.
         changes.ChangesOnly = true;
         foreach( IDataSourceNode node in sequence )
         {
            // This constructor copies the node, so reading its status does not alter the stored
            // record.
            FieldDefinitionEventFieldConditions item = new FieldDefinitionEventFieldConditions(node);
            // Records with no stored status count as NoChange and are left out; an empty result
            // means nothing was edited.
            if( item.ChangeStatus != ChangeStatus.NoChange )
            {
               // Add re-marks each copied change record as Added, so the result does not keep
               // Modified or Deleted statuses.
               changes.Add(item.GetChanges());
            }
         }
         
         return( changes );
      }
      #endregion "Collection implementation."
   }
}
