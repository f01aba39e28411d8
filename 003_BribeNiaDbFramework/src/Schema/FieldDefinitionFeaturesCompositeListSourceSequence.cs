using System;
using System.Collections;
using Radeo.Utilities;
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	/// <summary>
	/// Summary description for FieldDefinitionFeaturesCompositeListSourceSequence
	/// </summary>
	[CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlType(Namespace=@"0e5f68ed-5918-45af-b887-cbbc5b9aad27" , TypeName=@"FieldDefinitionFeaturesCompositeListSource")]
	public class FieldDefinitionFeaturesCompositeListSourceSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Converts an array into a sequence; a null or empty array gives null rather than an empty
		/// sequence.
		/// </summary>
		public static implicit operator  FieldDefinitionFeaturesCompositeListSourceSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;
			FieldDefinitionFeaturesCompositeListSourceSequence ed = new FieldDefinitionFeaturesCompositeListSourceSequence();
			ed.AddArray(arr);
			return ed;
		} 
		XmlSequence sequence;
		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}
		public override System.Type GetNodeType()
		{
			return typeof(FieldDefinitionFeaturesCompositeListSource);
		}
		
		public FieldDefinitionFeaturesCompositeListSourceSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesCompositeListSource";
		}
		public bool ChangesOnly;
		public FieldDefinitionFeaturesCompositeListSourceSequence()
		{
			sequence = new XmlSequence();
		}
		/// <summary>
		/// Wraps the items of the given sequence in a new XmlSequence.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListSourceSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection)seq);
		}
		
		public FieldDefinitionFeaturesCompositeListSourceSequence(IDataSource source): this(source, true){}
		public FieldDefinitionFeaturesCompositeListSourceSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
	  
		public void Sort(bool ascDesc, FieldDefinitionFeaturesCompositeListSource.BaseField field)
		{
			// Passes the sort direction flag and the field name to the base sort.
			base.Sort(new object[]{ascDesc, (string)field});
		}
	  
		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}		
		public void ImportData(IDataSource data)
		{
	 		ImportData(data, true);
		}
		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-item sequence so it can be imported the same way
			// as a list.
			if (data is IDataSourceNode )
			{
				data = new XmlSequence(false, new object[]{data});
			}
			// Without copying, the given data itself becomes the sequence and must be an
			// XmlSequence or the cast throws.
			if (copy)
			{
				if (!(data is IDataSourceSequence ))
					throw new System.InvalidCastException();
				XmlSequence xmlSeq = new XmlSequence(false);
				xmlSeq.ImportData(data as IDataSourceSequence);
				sequence = xmlSeq;
			}
			else
				sequence = (XmlSequence)data;
		}
		//the schema for this group sequence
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
		//the name of this group sequence's type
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
		/// Gets or sets an element of the sequence.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListSource this[int index]
		{
			get
			{
				// The index is one-based: index 1 reads the first stored item. The record returned
				// wraps the stored data without copying.
				FieldDefinitionFeaturesCompositeListSource retVal = new FieldDefinitionFeaturesCompositeListSource(sequence[index - 1] as IDataSource, false);
				return retVal;
			}
			set
			{
				// Replacing an item marks it as changed before it is stored.
				value.ChangeStatus = ChangeStatus.Change;
				sequence[index - 1] = value.ExportData();
			}
		}

		/// <summary>
		/// Adds a new item to the end of the collection.
		/// </summary>
		/// <param name="item"></param>
		public void Add(FieldDefinitionFeaturesCompositeListSource item)
		{
  
			// Added and inserted items are marked New before their data is stored.
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		/// <summary>
		/// Finds the first item in the sequence that has the given value for the field.
		/// </summary>
		/// <param name="field">The field to check.</param>
		/// <param name="val">The value to look for.</param>
		/// <returns>The first item that matches, or null if there is no match.</returns>
		
		public FieldDefinitionFeaturesCompositeListSource Find(FieldDefinitionFeaturesCompositeListSource.BaseField field, object val)
		{
			IDataSourceNode ret = sequence.Find(field, val) as IDataSourceNode;
			if (ret == null) return null;
			return new FieldDefinitionFeaturesCompositeListSource(ret, false);
		}
		/// <summary>
		/// Inserts a new item at the requested position.
		/// </summary>
		/// <param name="position">The position at which to insert.</param>
		/// <param name="item">The item to insert.</param>
		public void Insert(int position, FieldDefinitionFeaturesCompositeListSource item)
		{
  
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <param name="item">The item to remove</param>
		public void Remove(FieldDefinitionFeaturesCompositeListSource item)
		{
  		
			// The item is marked Deleted and then taken out of the sequence, so a later GetChanges
			// on this sequence does not include it.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		/// <summary>
		/// Gets the index of a particular item in this sequence.
		/// </summary>
		/// <param name="item">The item for which to look.</param>
		/// <returns>The position of the item, or 0 if it is not found.</returns>
		public int IndexOf(FieldDefinitionFeaturesCompositeListSource item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		public FieldDefinitionFeaturesCompositeListSourceSequence GetChanges()
		{
			FieldDefinitionFeaturesCompositeListSourceSequence retSeq = new FieldDefinitionFeaturesCompositeListSourceSequence();
			retSeq.ChangesOnly = true;
			// Only records whose status is not Nothing are carried over, each holding just its
			// changed fields; as they pass through Add, each is marked New.
			foreach (IDataSourceNode val in sequence)
			{
				FieldDefinitionFeaturesCompositeListSource rec = new FieldDefinitionFeaturesCompositeListSource(val);
				if (rec.ChangeStatus != ChangeStatus.Nothing)
					retSeq.Add(rec.GetChanges());
			}
			return retSeq;
		}
	}
}
