#region "VS .NET generated using statements"
using System;
using Radeo.Utilities;
using ZenriNex;
using static ZenriNex.QuerySource;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.Interfaces;
#endregion "VS .NET generated using statements"
namespace BribeNia.DbFramework.Schema
{
   /// <summary>
   /// Class FieldDefinitionEventTypeServices definition.
   /// Comtains services for dealing with XmlSchemaObjects classes as such
   /// (i.e. messing with schemas, not instances of schema objects, not sequences of schema 
   /// objects).
   /// </summary>
   [CeliumGenerated()]
   public class FieldDefinitionEventTypeServices
   {
      private IQueryEngineHost host;
      
      /// <summary>
      /// Builds a new services object on every call; nothing is cached.
      /// </summary>
      public static FieldDefinitionEventTypeServices Instance( AppObjects app )
      {
         return( new FieldDefinitionEventTypeServices(app.Host) );
      }
      public FieldDefinitionEventTypeServices( IQueryEngineHost host )
      {
         this.host = host;
      }
   }


    /// <summary>
    /// Class FieldDefinitionEventSequence definition.
    /// </summary>
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionEvent")]
	public class FieldDefinitionEventSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
      private XmlSequence sequence;
      public bool ChangesOnly;
      #region "Class constructors."
      /// <summary>
      /// Convert the passed array elements into an XML sequence.
      /// </summary>
      /// <param name="arr">Array to be converted.</param>
      /// <returns>Reference to new FieldDefinitionEventSequence object.</returns>
      public static implicit operator FieldDefinitionEventSequence( Array arr  )
      {
         // A null or empty array yields null rather than an empty sequence.
         if( arr == null ||
             arr.Length == 0 )
         {  return null;
         }else
         {
            // The result has no Schema or SchemaElementName until the caller sets them.
            FieldDefinitionEventSequence rval = new FieldDefinitionEventSequence();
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
         return( typeof(BribeNia.DbFramework.Schema.FieldDefinitionEvent) );
      }
      public FieldDefinitionEventSequence( IApplicationRepository app ) 
      {
         sequence = new XmlSequence();

         IQueryEngineHost host = app.Host;
         Schema = host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" );
         
         this.SchemaElementName = "FieldDefinitionEvent";
         
         return;
      }
      
	  /// <summary>
	  /// Constructor for an empty object.  (Client needs to set the Schema after this constructor!)
	  /// </summary>
	  public FieldDefinitionEventSequence()
	  {
	     sequence = new XmlSequence();

		 return;
	  }
	  
  	  /// <summary>
  	  /// Constructor based on an existing sequence.
  	  /// </summary>
  	  /// <param name="seq">IDataSourceSequence to be converted.</param>
  	  public FieldDefinitionEventSequence( IDataSourceSequence seq )
  	  {
  	     sequence = new XmlSequence(seq);
  	     
  	     return;
  	  }
  	  
      public FieldDefinitionEventSequence( IDataSource source ) : 
         this( source, true )
      {
      }
      
      public FieldDefinitionEventSequence( IDataSource source, bool copy )
      {
         ImportData(source,copy);
      }
      #endregion "Class constructors."
      #region "Set up and implement sorting based on any given field."
      public void Sort(bool ascDesc, FieldDefinitionEvent.BaseField field)
      {
         // The field is reduced to its schema name string before being passed, with the direction
         // flag, to the base sort.
         base.Sort(new object[2] { ascDesc, (string)(BribeNia.DbFramework.Schema.FieldDefinitionEvent.BaseField)field });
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
         // A lone node is wrapped in a one-element sequence so it imports like a list.
         if( data is IDataSourceNode )
         {
            data = new XmlSequence(false,new object[] { data });
         }
         if( copy )
         {
            if( !( data is IDataSourceSequence ) )
            {
               throw( new InvalidCastException() );
            }
            // Copying detaches this sequence from the source so later edits stay local.
            XmlSequence copySeq = new XmlSequence(false);
            copySeq.ImportData(data as IDataSourceSequence);
            sequence = copySeq;
         }else
         {
             // Without copying, the source must already be an XmlSequence, and both objects then
             // share the same data.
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
      public FieldDefinitionEvent this[int index] 
	  {
		 get
		 {
            // The indexer is 1-based; the returned item wraps the stored node without copying, so
            // edits write through.
            FieldDefinitionEvent item = new FieldDefinitionEvent( ((XmlSequence)this.sequence)[index - 1]
                                                                                               as IDataSource
                                                                                             , false );


			return( item );
		 }
		 set
		 {
			// Marking the value Modified before export makes the stored node carry the status that
			// GetChanges reads.
			value.ChangeStatus = ChangeStatus.Modified;
			((XmlSequence)this.sequence)[index - 1] = value.ExportData();
		 }
	  }

	  /// <summary>
	  /// Adds a FieldDefinitionEvent object to this sequence.
	  /// </summary>
	  /// <param name="item">FieldDefinitionEvent object.</param>
	  public void Add( FieldDefinitionEvent item )
	  {
		 item.ChangeStatus = ChangeStatus.Added;
		 sequence.Add( item.ExportData() );
	  }

	  /// <summary>
	  /// Finds the item whose given field holds the given value.
	  /// </summary>
	  /// <param name="field">Field to search on.</param>
	  /// <param name="val">Value to look for.</param>
	  /// <returns>The matching item, or null if none is found.</returns>
	  public FieldDefinitionEvent Find( FieldDefinitionEvent.BaseField field, object val )
	  {
		 IDataSourceNode item = sequence.Find( (string)field, val ) as IDataSourceNode;

		 if( item == null )
			return null;

		 return new BribeNia.DbFramework.Schema.FieldDefinitionEvent( item, false );
	  }

      /// <summary>
      /// Given a position, insert the requested item.
      /// </summary>
      /// <param name="position">Integer indicating where to insert.</param>
      /// <param name="item">Object to insert.</param>
	  public void Insert( int position, FieldDefinitionEvent item )
	  {
		 // The position is passed straight through, unlike the indexer, which subtracts one.
		 item.ChangeStatus = ChangeStatus.Added;
		 ((XmlSequence)this.sequence).Insert( position, item.ExportData() );
	  }
	  /// <summary>
	  /// Removes the item from the sequence.
	  /// </summary>
	  /// <param name="item">Item to remove.</param>
	  public void Remove( FieldDefinitionEvent item )
	  {
		 // The removed node no longer sits in this sequence, so its Deleted status is not reported
		 // by GetChanges here.
		 item.ChangeStatus = ChangeStatus.Deleted;
		 sequence.Remove( item.ExportData() );
	  }
	  /// <summary>
	  /// Returns the index for the item, starting in 1, else -1 if the item can't be found.
	  /// </summary>
	  /// <param name="item">Object whose index is to be found.</param>
	  public int IndexOf( FieldDefinitionEvent item )
	  {
		 return( sequence.IndexOf( item.ExportData() ) );
	  }
      /// <summary>
      /// Return a FieldDefinitionEventSequence containing only objects which have changed in
      /// this sequence.
      /// </summary>
      /// <returns></returns>
      public FieldDefinitionEventSequence GetChanges()
      {
         FieldDefinitionEventSequence changes = new FieldDefinitionEventSequence();
         changes.ChangesOnly = true;
         foreach( IDataSourceNode node in sequence )
         {
            FieldDefinitionEvent item = new FieldDefinitionEvent(node);
            // Records with no stored status count as NoChange and are skipped.
            if( item.ChangeStatus != ChangeStatus.NoChange )
            {
               // Add re-marks every change record as Added, replacing its original status.
               changes.Add(item.GetChanges());
            }
         }
         
         return( changes );
      }
      #endregion "Collection implementation."
   }
}
