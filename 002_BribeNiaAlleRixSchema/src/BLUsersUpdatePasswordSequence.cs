/*
 * Presents an XmlSequence as a typed list of BLUsersUpdatePassword records. The indexer is
 * one-based and wraps the stored node without copying it. Add, Insert, Remove and the indexer
 * setter stamp the item's ChangeStatus before passing its exported data to the sequence.
 * ImportData accepts a single node by wrapping it in a one-element sequence. GetChanges copies
 * every stored node, skips unchanged ones and keeps only the changed fields of the others.
 */
using System;
using System.Xml.Serialization;

using static BribeNia.AlleRix.Schema.Interfaces;
using ZenriNex;
using System.Security.Principal;

namespace BribeNia.AlleRix.Schema
{
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1",TypeName="BLUsersUpdatePassword")]
	[CeliumGenerated]
	public	 class BLUsersUpdatePasswordSequence :
		              ZenriNex.BaseSequence,
		              ZenriNex.IProvidesSchema,
		              ZenriNex.ISupportsSaxda
			
	{
	    // sequence - internals
	    private ZenriNex.XmlSequence sequence;   // internal variable	  

	    // This method converts a generic Array into an object of this type
	    public static implicit operator BLUsersUpdatePasswordSequence(Array arr)
	    { 
		      // A null or empty array converts to null, not to an empty sequence.
		      if(arr == null|| arr.Length == 0) return null;
		      BLUsersUpdatePasswordSequence newSequence = new BLUsersUpdatePasswordSequence();
		      newSequence.AddArray(arr);
		      return newSequence;
	    }
	
	    public override ZenriNex.XmlSequence GetSequence()
	    {
			return sequence;
	    }
	
	    public override Type GetNodeType()
	    {
			return typeof(BLUsersUpdatePassword);
	    }		
		
	    public bool              ChangesOnly       = false;

	    public BLUsersUpdatePasswordSequence (ZenriNex.IApplicationRepository app)
	    {
	
			sequence         = new ZenriNex.XmlSequence();	 
	      	ZenriNex.IQueryEngineHost host = app.Host;
	
		    // Binds the sequence to the same schema namespace id and element name that the record
		    // type uses.
		    Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
		    SchemaElementName = "BLUsersUpdatePassword";	
	    }

	    public BLUsersUpdatePasswordSequence ()
	    {
		    sequence = new ZenriNex.XmlSequence();
	    }
	
	    public BLUsersUpdatePasswordSequence (ZenriNex.IDataSourceSequence seq)
	    {
		    // Builds the internal XmlSequence from the given sequence.
		    sequence = new ZenriNex.XmlSequence(seq);
	    }
	    public BLUsersUpdatePasswordSequence (ZenriNex.IDataSource source)
	     : this(source, true)
	    {
	    }
	
	    public BLUsersUpdatePasswordSequence (ZenriNex.IDataSource source, bool copy )
	    {
		    ImportData( source, copy );
	    }
	
	
	    /// <summary>
	    /// Restricts sort keys to this record type's fields. Each field reaches the base sort as
	    /// its name.
	    /// </summary>
	    public void Sort( bool ascDesc, BLUsersUpdatePassword.BaseField field )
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
                // With copy, any non-sequence source throws InvalidCastException and the data is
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
		
		
        public	  BLUsersUpdatePassword  this[int index]
        {
            get   
            {
                // Index 1 reads element 0. The record is built with copy false, so its setters
                // write straight into the stored node.
                BLUsersUpdatePassword     node = new BLUsersUpdatePassword(sequence[index-1] as ZenriNex.IDataSource, false );
                return node;
            }
            set
            {
                // Marks the incoming record Changed before exporting it, so the replacement
                // carries that status.
                value.ChangeStatus = ChangeStatus.Changed;
                sequence[index-1] = value.ExportData();
            }
        }

        public void Add ( BLUsersUpdatePassword item )
        {
            // The Added status is set on the record before export, so it is stored with the data.
            item.ChangeStatus = ChangeStatus.Added;
            sequence.Add ( item.ExportData() );
        }

        public BLUsersUpdatePassword Find (BLUsersUpdatePassword.BaseField field, object val )
        {
            // Returns null when nothing matches. A match is wrapped without copying.
            ZenriNex.IDataSourceNode node = sequence.Find( field, val ) as ZenriNex.IDataSourceNode;
            if ( node == null )
                return null;

            return new BLUsersUpdatePassword(node,false );

        }

        public void Insert(int position, BLUsersUpdatePassword item )
        {
            item.ChangeStatus = ChangeStatus.Added;
            // The position goes to XmlSequence as given; the indexer's one-based shift is not
            // applied.
            sequence.Insert(position, item.ExportData() );
        }

        public void Remove ( BLUsersUpdatePassword item )
        {
            // Stamps Deleted on the caller's record before its exported data is removed from the
            // sequence.
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove ( item.ExportData() );
        }

        public int IndexOf(BLUsersUpdatePassword item )
        {
            return sequence.IndexOf ( item.ExportData() );
        }

        public BLUsersUpdatePasswordSequence GetChanges()
        {
	        // The result carries no schema or element name, and ChangesOnly is set to true.
	        BLUsersUpdatePasswordSequence changedSequence = new BLUsersUpdatePasswordSequence();
     	    changedSequence.ChangesOnly = true;	

		    foreach ( ZenriNex.IDataSourceNode node in sequence)
		    {
			    // The one-argument constructor copies the node, so reading the status here leaves
			    // the stored node untouched. Nodes with status None are skipped.
			    BLUsersUpdatePassword item = new BLUsersUpdatePassword( node );
			    if ( item.ChangeStatus != ChangeStatus.None ) changedSequence.Add( item.GetChanges() );
		    }

	        return changedSequence;	
        }
	}
}
