/*
 * Presents an XmlSequence as a typed list of BLWorkflowMessagesAccept records. The indexer is
 * one-based and wraps stored nodes with copy set to false. Add, Insert, Remove and the indexer
 * setter stamp the item's ChangeStatus before handing its exported data to the sequence.
 * ImportData accepts a single node by wrapping it in a one-element sequence. GetChanges keeps the
 * changed part of every record whose status is not None.
 */
using System.Xml.Serialization;

using System;
using ZenriNex;



namespace BribeNia.AlleRix.Schema
{
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1",TypeName="BLWorkflowMessagesAccept")]
	[CeliumGenerated]
	public	 class BLWorkflowMessagesAcceptSequence :
		              ZenriNex.BaseSequence,
		              ZenriNex.IProvidesSchema,
		              ZenriNex.ISupportsSaxda
	{
	    // sequence - internals
	    private ZenriNex.XmlSequence sequence;   // internal variable	  

	    // This method converts a generic Array into an object of this type
	    public static implicit operator BLWorkflowMessagesAcceptSequence(Array arr)
	    { 
		      // A null or empty array converts to null, not to an empty sequence.
		      if(arr == null|| arr.Length == 0) return null;
		      BLWorkflowMessagesAcceptSequence newSequence = new BLWorkflowMessagesAcceptSequence();
		      newSequence.AddArray(arr);
		      return newSequence;
	    }
	
	    public override ZenriNex.XmlSequence GetSequence()
	    {
			return sequence;
	    }
	
	    public override Type GetNodeType()
	    {
			return typeof(BLWorkflowMessagesAccept);
	    }		
		
	    public bool              ChangesOnly       = false;

	    public BLWorkflowMessagesAcceptSequence (ZenriNex.IApplicationRepository app)
	    {
	
			sequence         = new ZenriNex.XmlSequence();	 
	      	ZenriNex.IQueryEngineHost host = app.Host;
	
		    // Binds the sequence to the schema namespace id and the BLWorkflowMessagesAccept
		    // element.
		    Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
		    SchemaElementName = "BLWorkflowMessagesAccept";	
	    }

	    public BLWorkflowMessagesAcceptSequence ()
	    {
		    sequence = new ZenriNex.XmlSequence();
	    }
	
	    public BLWorkflowMessagesAcceptSequence (ZenriNex.IDataSourceSequence seq)
	    {
		    // Builds the internal XmlSequence from the given sequence.
		    sequence = new ZenriNex.XmlSequence(seq);
	    }
	    public BLWorkflowMessagesAcceptSequence (ZenriNex.IDataSource source)
	     : this(source, true)
	    {
	    }
	
	    public BLWorkflowMessagesAcceptSequence (ZenriNex.IDataSource source, bool copy )
	    {
		    ImportData( source, copy );
	    }
	
	
	    /// <summary>
	    /// Restricts sort keys to the record type's BaseField objects.
	    /// </summary>
	    public void Sort( bool ascDesc, BLWorkflowMessagesAccept.BaseField field )
	    {
		    base.Sort( ascDesc, field );
	    }

	
	    public int Count
	    {
		    get { return sequence.Count; }
	    }
	
	    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
                return sequence;
        }

        public override ZenriNex.IDataSourceSequence ExportData()
        {
            return sequence;
        }
		
        public void ImportData(ZenriNex.IDataSource data )
        {
                ImportData( data, true );
        }

        public void ImportData(ZenriNex.IDataSource data, bool copy  )
        {
            // A lone node becomes a one-element sequence, so both branches below handle sequences.
            if ( data is ZenriNex.IDataSourceNode )
                data = new ZenriNex.XmlSequence(false, new object[] { data } );

            if ( copy )
            {
                // With copy, a non-sequence source throws InvalidCastException and the data is
                // imported into a fresh XmlSequence. Without copy, the source is adopted and must
                // be an XmlSequence, or the cast throws.
                if ( !(data is ZenriNex.IDataSourceSequence) )
                    throw new InvalidCastException();

                ZenriNex.XmlSequence newSequence = new ZenriNex.XmlSequence(false);
                newSequence.ImportData( data as ZenriNex.IDataSourceSequence );
                sequence = newSequence;
            }
            else
                sequence = (ZenriNex.XmlSequence)data;
        }
        

        public override ZenriNex.Schema Schema
        {
            get { return sequence.Schema; }
            set { sequence.Schema = value; }
        }
		
        public override string SchemaElementName
        {
            get { return sequence.SchemaElementName; }
            set { sequence.SchemaElementName = value; }
        }
		
		
        public	  BLWorkflowMessagesAccept  this[int index]
        {
            get   
            {
                // Index 1 reads element 0. The stored node is passed with copy set to false.
                BLWorkflowMessagesAccept     node = new BLWorkflowMessagesAccept(sequence[index-1] as ZenriNex.IDataSource, false );
                return node;
            }
            set
            {
                // Marks the incoming record Changed before exporting it into the slot.
                value.ChangeStatus = ChangeStatus.Changed;
                sequence[index-1] = value.ExportData();
            }
        }

        public void Add ( BLWorkflowMessagesAccept item )
        {
            // Sets Added on the record before its data is exported and appended.
            item.ChangeStatus = ChangeStatus.Added;
            sequence.Add ( item.ExportData() );
        }

        public BLWorkflowMessagesAccept Find (BLWorkflowMessagesAccept.BaseField field, object val )
        {
            // Returns null when nothing matches. A match is wrapped with copy set to false.
            ZenriNex.IDataSourceNode node = sequence.Find( field, val ) as ZenriNex.IDataSourceNode;
            if ( node == null )
                return null;

            return new BLWorkflowMessagesAccept(node,false );

        }

        public void Insert(int position, BLWorkflowMessagesAccept item )
        {
            item.ChangeStatus = ChangeStatus.Added;
            // The position goes to XmlSequence as given; the indexer's one-based shift is not
            // applied.
            sequence.Insert(position, item.ExportData() );
        }

        public void Remove ( BLWorkflowMessagesAccept item )
        {
            // Stamps Deleted on the caller's record before its exported data is removed from the
            // sequence.
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove ( item.ExportData() );
        }

        public int IndexOf(BLWorkflowMessagesAccept item )
        {
            return sequence.IndexOf ( item.ExportData() );
        }

        public BLWorkflowMessagesAcceptSequence GetChanges()
        {
	        // The result carries no schema or element name, and ChangesOnly is set to true.
	        BLWorkflowMessagesAcceptSequence changedSequence = new BLWorkflowMessagesAcceptSequence();
     	    changedSequence.ChangesOnly = true;	

		    foreach ( ZenriNex.IDataSourceNode node in sequence)
		    {
			    // Each stored node is wrapped through the one-argument constructor. Records with
			    // status None are skipped, and the others are reduced with GetChanges before being
			    // added.
			    BLWorkflowMessagesAccept item = new BLWorkflowMessagesAccept( node );
			    if ( item.ChangeStatus != ChangeStatus.None ) changedSequence.Add( item.GetChanges() );
		    }

	        return changedSequence;	
        }
	}
}
