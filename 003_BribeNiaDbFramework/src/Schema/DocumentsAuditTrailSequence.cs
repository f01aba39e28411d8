using System;
using ZenriNex;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema
{	/// <summary>
	using Schema = ZenriNex.Schema;
	///The Class object designed for storing and manipulating sequences of DocumentsAuditTrails.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", 						TypeName="DocumentsAuditTrail")]
	public class DocumentsAuditTrailSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Default constructor.  Creates a new and empty DocumentsAuditTrailSequence
		/// </summary>
		public DocumentsAuditTrailSequence(IApplicationRepository app)
		{
			// The sequence is created before Schema is set because the Schema setter writes into
			// it.
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "DocumentsAuditTrail";
		}
		/// <summary>
		/// Provided for Web Services serialization and general use.  Should      generally not be used.
		/// </summary>
		public DocumentsAuditTrailSequence()
		{
			// Schema and element name stay unset here, so they must be assigned before anything
			// depends on them.
			this.sequence = new XmlSequence();
		}
		/// <summary>
		//Convinience constructor to obtain a DocumentsAuditTrailSequence Celium object based on data that is currently in XmlSequence format.
		/// </summary>
		/// <param name="seq">An IDataSourceSequence object</param>
		public DocumentsAuditTrailSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence((System.Collections.ICollection)seq);
		}

		/// <summary>
		/// Takes an un-typed array of DocumentsAuditTrail objects, and converts themnto a single, new DocumentsAuditTrailSequence. The original array is left unchanged
		/// </summary>
		/// <param name="arr">Any Array.  A runtime error will occur if the array contains objects that cannot be converted to DocumentsAuditTrail</param>
		public static implicit operator DocumentsAuditTrailSequence(System.Array arr)
		{
			// Null and empty arrays both convert to null rather than an empty sequence, so callers
			// must check for null.
			if (arr == null || arr.Length == 0)
			{
				return null;
			}
			DocumentsAuditTrailSequence rgh = new DocumentsAuditTrailSequence();
			rgh.AddArray(arr);
			return rgh;
		}

		/// <summary>
		/// Returns the internal XmlSequence object.
		/// </summary>
		/// <returns>Returns an XmlSequence</returns>
		public override XmlSequence GetSequence()
		{
			return this.sequence;
		}

		/// <summary>
		/// Returns the System.Type value for the type DocumentsAuditTrail. Used internally for conversion.
		/// </summary>
		/// <returns>Returns the System.Type value.</returns>
		public override Type GetNodeType()
		{
			return typeof(DocumentsAuditTrail);
		}

		ZenriNex.XmlSequence sequence;
		
		/// <summary>
		/// Convinience constructor to obtain a DocumentsAuditTrailSequence Celium object based on data that is currently in delimited format.
		/// </summary>
		/// <param name="source">source must be an IDataSource object that is or wraps a single instance of an IDataSource object that represents                 a DocumentsAuditTrail</param>
		public DocumentsAuditTrailSequence(IDataSource source)
                : this(source, true)
		{ }
		
		/// <summary>
		/// Convinience constructor to obtain a DocumentsAuditTrailSequence Celium object based on data that is currently in delimited format.
		/// </summary>
		/// <param name="source">source must be an IDataSource object that is or wraps a single instance of an IDataSource object that represents                 a DocumentsAuditTrail</param>
		/// <param name="copy">This parameter is for internal use only, and should not generally be used as it is performance related, and should                 not be used unless the import data source contains the location of an important data source</param>
		public DocumentsAuditTrailSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}
		
		/// <summary>
		/// Sorts the sequence on a particular object field
		/// </summary>
		/// <param name="ascDesc">If true, the sort is ascending, if false it is Descending</param>
		/// <param name="field">This must be the valid name of one of the DocumentsAuditTrail objec fields.  This field will be the         field that the sequenc is sorted upon.</param>
		public void Sort(bool ascDesc, DocumentsAuditTrail.BaseField field)
		{
			// Passes direction and field name as an argument array to the base Sort.
			this.Sort(new object[]{ascDesc, (string)field});
		}
		
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}

		/// <summary>
		/// Used internally as part of the infrastructure.
		/// </summary>
        /// <returns>An IDataSource representing the current instance</returns>
		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}
		
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}
		
        /// <summary>
        /// Imports data from any IDataSource, optionally creating a copy
        /// </summary>
        /// <param name="data">data must support IDataSourceSequence</param>
		public void ImportData(IDataSource data)
		{
			this.ImportData(data, true);
		}

		/// <summary>
		/// Imports data from any IDataSource, optionally creating a copy
		/// </summary>
		/// <param name="data">data must support IDataSourceSequence.  The data can also support IDataSourceNode,             in which case the node will be added to the new sequence</param>
		/// <param name="copy">If true, specifies that a copy of the source data should be made within the current             instance, to reduce potential for side effects.</param>
		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-item sequence so the rest of the method handles
			// only sequences.
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false,new object[]{data});
			}

			if (copy)
			{
				// Anything that is neither node nor sequence throws when copying; without copying
				// the cast below throws instead.
				if (!(data is IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				
				XmlSequence xm = new XmlSequence(false);
				xm.ImportData(data as IDataSourceSequence);
				sequence = xm;
			}
			else
			{
				// Without copying, this instance shares the caller's sequence, so changes made
				// through either are seen by both.
				sequence = (XmlSequence)data;
			}
		}

		/// <summary>
		/// The Schema property is used to get and set what schema is to be used in the current context.
		/// </summary>
		/// <returns>A valid Schema object</returns>
		public override Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema = value;
			}
		}

		/// <summary>
		/// The SchemaElementName property is used to get and set what schema element is to be used in the current context.
		/// </summary>
		/// <returns>A valid Schema string</returns>
		public override string SchemaElementName 
		{
			get
			{
				return sequence.SchemaElementName;
			}
			set
			{
				sequence.SchemaElementName = value;
			}
		}

		/// <summary>
		/// The operator lets you add/remove/change items using an index, as if the sequence were an array.  
		/// </summary>
		///	<remarks>The # of items in the sequence will not change, only the values of the contained objects</remarks>
		/// <param name="index">Deterimes which object to modify.  A runtime exception will occur if the index is outside the bounds of the sequence.</param>
		/// <returns>A DocumentsAuditTrail type</returns>
		public DocumentsAuditTrail this[int index]
		{
			get
			{
				// The indexer is 1-based: index 1 maps to the sequence's element 0, and index 0 is
				// out of range.
				IDataSource res = this.sequence[index-1] as IDataSource;
				// The returned object wraps the stored node without copying, so setting its
				// properties changes the sequence in place.
				DocumentsAuditTrail retVal = new DocumentsAuditTrail(res as IDataSource, false);
				return retVal;
			}

			set
			{
				// Assignment always marks the item Changed, even if it was New, before storing its
				// exported data.
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index-1] = value.ExportData();
			}
		}
		
		/// <summary>
		/// Adds an item to the sequence (at the end of the sequence)
		/// </summary>
		/// <param name="item">A valid DocumentsAuditTrail item.</param>
		public void Add(DocumentsAuditTrail item)
		{
			// The item is stamped New on the caller's object before export, so the caller's
			// instance is changed too.
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		/// <summary>
		/// Finds the first instance of the value in the current sequence, and returns the whole object.
		/// </summary>
		/// <returns>Null if no item is found, otherwise the object</returns>
		public DocumentsAuditTrail Find(DocumentsAuditTrail.BaseField field, object val)
		{
			IDataSourceNode res = sequence.Find((string)field, val) as IDataSourceNode;
			if (res == null)
			{
				return null;
			}

			return new DocumentsAuditTrail(res as IDataSource, false);
		}
		
		/// <summary>
		/// Inserts an item into the sequence at the given position, adjusting the subsequent items in the sequence.
		/// </summary>
		/// <param name="position">An int that specifies the position to insert the item at, between 1 and G:Schema.Schema.Count()
		/// else a runtime exception will occur.</param>
		/// <param name="item">Any valid DocumentsAuditTrail object</param>
		public void Insert(int position, DocumentsAuditTrail item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		
        /// <summary>
        /// Removes the all occurances of the specified item in the sequence by value, and leaves the rest of the objects unchanged.
        /// </summary>
        /// <param name="item">The object to remove from the sequence.</param>
		public void Remove(DocumentsAuditTrail item)
		{
			// The item is marked Deleted and then removed by value; how a match is found rests on
			// XmlSequence.Remove.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		/// <summary>
		/// Returns the numeric position of the first occurance of the specified item, as an int value.
		/// </summary>
		/// <param name="item">The item to match in the sequence.</param>
		/// <returns>An int.  Returns 0 if the item is not found.</returns>
		public int IndexOf(DocumentsAuditTrail item)
		{
			// Returns 0 when the item is not found.
			return sequence.IndexOf(item.ExportData());
		}

		public DocumentsAuditTrailSequence GetChanges()
		{
			DocumentsAuditTrailSequence res = new DocumentsAuditTrailSequence();
			res.ChangesOnly = true;
			// Each element must be a node; the foreach cast throws InvalidCastException otherwise.
			foreach (IDataSourceNode src in sequence)
			{
				// This constructor copies the node, so reading its status and changes never alters
				// the stored item.
				DocumentsAuditTrail dat = new DocumentsAuditTrail(src);
				
				if (dat.ChangeStatus != ChangeStatus.Unchanged)
				{
					// Add restamps each change record as New, so the original Changed or Deleted
					// status is not kept in the result.
					res.Add(dat.GetChanges());
				}
			}
			return res;
		}
		
		/// <summary>
		/// Set to true if this sequence only represents the changes between a previous point in time, and the current state.
		/// </summary>
		public bool ChangesOnly;
	}
}
