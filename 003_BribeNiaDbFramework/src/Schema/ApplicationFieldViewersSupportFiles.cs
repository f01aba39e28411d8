#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema
{
	using System;
	using ZenriNex;
	using static ZenriNex.QuerySource;
	using System.Collections;
	using System.Xml.Serialization;
    using Radeo.Utilities;
    
	[CeliumGenerated]
	/// <summary>
	/// Services object, retrieved via property accessor of the same name
	/// on the top-level registrar class.
	/// </summary>
	public class ApplicationFieldViewersSupportFilesTypeServices
	{
	
		private IQueryEngineHost host;
		
		public static ApplicationFieldViewersSupportFilesTypeServices Instance( AppObjects app )
		{
			// A new services object is created on every call; nothing is cached.
			return new ApplicationFieldViewersSupportFilesTypeServices( app.Host );
		}
		
		/// <summary>
		/// Constructorenizer
		/// </summary>
		/// <param name="host"></param>
		public ApplicationFieldViewersSupportFilesTypeServices( IQueryEngineHost host )
		{
			this.host = host;
		}

	}

	[CeliumGenerated]
	[XmlType( Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationFieldViewersSupportFiles")]
	public class ApplicationFieldViewersSupportFilesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
	
		private XmlSequence sequence;

		/// <summary>
		/// Determines whether or not this sequence represents the changes in class instances or all
		/// instances of the class.
		/// </summary>
		public bool		ChangesOnly;
		
		/// <summary>
		/// Converts an array to an ApplicationFieldViewersSupportFilesSequence.
		/// </summary>
		public static implicit operator ApplicationFieldViewersSupportFilesSequence(Array arr)
		{
			// Null and empty arrays both convert to null, not an empty sequence.
			if( arr == null || arr.Length == 0 )
				return null;

			ApplicationFieldViewersSupportFilesSequence seq = new ApplicationFieldViewersSupportFilesSequence();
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
			return typeof(ApplicationFieldViewersSupportFiles);
		}

		/// <summary>
		/// Creates a new Schema-associated ApplicationFieldViewersSupportFilesSequence from scratch.
		/// </summary>
		/// <param name="app"></param>
		public ApplicationFieldViewersSupportFilesSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
            // The namespace string must match the XmlType attribute on this class.
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ApplicationFieldViewersSupportFiles";
		}

		/// <summary>
		/// Creates an unschemaed ApplicationFieldViewersSupportFilesSequence from scratch.
		/// </summary>
		public ApplicationFieldViewersSupportFilesSequence()
		{
			this.sequence = new XmlSequence();
		}

		/// <summary>
		/// Creates an array implementation from a data source sequence.
		/// </summary>
		/// <param name="seq"></param>
		public ApplicationFieldViewersSupportFilesSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence((ICollection)seq);
		}

		/// <summary>
		/// Creates an instance depending on what is in the source parameter
		/// if source is IDataSourceSequence, a sequence is returned, otherwise
		/// a single instance.
		/// </summary>
		/// <param name="source"></param>
		public ApplicationFieldViewersSupportFilesSequence( IDataSource source ) : this( source, true ) 
		{
		}

		/// <summary>
		/// Creates an instance depending on what is in the source parameter and if
		/// it is supposed to copy it.  If source is IDataSourceSequence, a sequence
		/// is returned, otherwise a single ApplicationFieldViewersSupportFiles.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="copy"></param>
		public ApplicationFieldViewersSupportFilesSequence( IDataSource source, bool copy )
		{
			ImportData( source, copy );
		}

		/// <summary>
		/// Sorts a raw ApplicationFieldViewersSupportFilesSequence in ascending or descending order by given field.
		/// </summary>
		/// <param name="ascDesc"></param>
		/// <param name="field"></param>
		public void Sort(bool ascDesc, ApplicationFieldViewersSupportFiles.BaseField field)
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
				// A single node is wrapped in a one-element sequence so both branches handle
				// sequences only.
				data = new XmlSequence(false, new Object[] { data });
			}

			if (copy) 
			{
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
				// Without copy the caller's storage is shared, and the source must be an
				// XmlSequence or the cast throws.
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
		/// Allows the retrieval and modification of a specific ApplicationFieldViewersSupportFiles from the array.
		/// </summary>
		public ApplicationFieldViewersSupportFiles	this[int index]
		{
			get
			{
				// The public index is 1-based, so index 1 reads the underlying element 0. The node
				// wraps the stored element without copying.
				ApplicationFieldViewersSupportFiles retNode = new ApplicationFieldViewersSupportFiles(sequence[index-1] as IDataSource, false);
				return retNode;
			}
			set
			{
				// The status is stamped before export so the stored element carries Modified.
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		}
 
		/// <summary>
		/// Add a ApplicationFieldViewersSupportFiles to the array.
		/// </summary>
		/// <param name="item"></param>
		public void Add( ApplicationFieldViewersSupportFiles item )
		{
			// Marking New before export makes GetChanges report the item even with no field set.
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Return the first ApplicationFieldViewersSupportFiles with the given field value, or null if not found.
		/// </summary>
		/// <param name="field"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public ApplicationFieldViewersSupportFiles Find( ApplicationFieldViewersSupportFiles.BaseField field, object val)
		{
			Object temp = sequence.Find( field, val );

			if (!(temp is IDataSourceNode)) 
				return null;
			ApplicationFieldViewersSupportFiles retVal = new ApplicationFieldViewersSupportFiles(temp as IDataSource, false);
			return retVal;
		}

		/// <summary>
		/// Inserts a ApplicationFieldViewersSupportFiles at the given the position parameter.
		/// </summary>
		/// <param name="position">Specific index where the item will be inserted (1- based).</param>
		/// <param name="item">Actual ApplicationFieldViewersSupportFiles to be inserted.</param>
		public void Insert( int position, ApplicationFieldViewersSupportFiles item )
		{
			item.ChangeStatus = ChangeStatus.New;
			// The position is passed through unchanged, unlike the indexer which subtracts one.
			this.sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Removes a given instance of ApplicationFieldViewersSupportFiles.
		/// </summary>
		/// <param name="item"></param>
		public void Remove( ApplicationFieldViewersSupportFiles item )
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
		public int IndexOf( ApplicationFieldViewersSupportFiles item )
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Return the change-only aspect of this collection.
		/// </summary>
		/// <returns></returns>
		public ApplicationFieldViewersSupportFilesSequence GetChanges()
		{
			ApplicationFieldViewersSupportFilesSequence retList = new ApplicationFieldViewersSupportFilesSequence();
			retList.ChangesOnly = true;
			foreach( IDataSourceNode n in sequence)
			{
				ApplicationFieldViewersSupportFiles item = new ApplicationFieldViewersSupportFiles(n);
				// Only Unaltered nodes are skipped; New, Modified and Deleted nodes are all
				// returned.
				if (item.ChangeStatus != ChangeStatus.Unaltered) 
				{
					// Add restamps each trimmed copy as New.
					retList.Add(item.GetChanges());
				}
			}
			return retList;
		}
	}
}

#pragma warning restore 1591
