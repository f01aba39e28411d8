/*
 * Wraps an XmlSequence of data-store mapping nodes and exposes them as typed
 * BL__ApplicationsChangeDataStore items. Reads wrap stored nodes without copying, while Add,
 * Insert, Remove and the indexer setter stamp a ChangeStatus on the item before storing or
 * removing its exported data. Schema details live on the underlying sequence, and GetChanges
 * builds a new sequence of per-node change extracts.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ZenriNex;
using static ZenriNex.QuerySource;


namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	///<summary>
	///A collection of the data stores.
	///</summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsChangeDataStore")]
	public class BL__ApplicationsChangeDataStoreSequence : ZenriNex.BaseSequence , IProvidesSchema , ISupportsSaxda
	{
		XmlSequence sequence;

 	 public	bool	ChangesOnly;
		
		/// <summary>
		/// Converts an array into a sequence; a null or empty array gives null rather than an empty
		/// sequence.
		/// </summary>
		public static implicit operator BL__ApplicationsChangeDataStoreSequence (Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;
			BL__ApplicationsChangeDataStoreSequence rseq = new BL__ApplicationsChangeDataStoreSequence();
			rseq.AddArray(arr);
			return rseq;
		}
		
		public	override	ZenriNex.XmlSequence GetSequence ()
		{
			return this.sequence;
		}
		public	override	System.Type	GetNodeType()
		{
			return typeof(BL__ApplicationsChangeDataStore);
		}

		public	BL__ApplicationsChangeDataStoreSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__ApplicationsChangeDataStore";
		}

		public	BL__ApplicationsChangeDataStoreSequence()
		{
			sequence = new XmlSequence();
		}
		
		public	BL__ApplicationsChangeDataStoreSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection)seq);
		}
		public BL__ApplicationsChangeDataStoreSequence(IDataSource source) : this(source, true)
		{
		}
		public BL__ApplicationsChangeDataStoreSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		/// <summary>
		/// Packs the direction flag and the field's name into one object array for the base Sort.
		/// </summary>
		public void Sort(bool ascDesc, BL__ApplicationsChangeDataStore.BaseField field)
		{
			Sort(new object[] {ascDesc, (string)field });
		}
		
		
		
		public	int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		
		#region ISupportsSaxda Members

		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			this.ImportData(data, true);
		}

		public void ImportData(IDataSource data, bool copy)
		{
		   // A single node is wrapped into a one-element XmlSequence so that both the copy and
		   // adopt paths see a sequence.
		   if ((data) is IDataSourceNode)
		   {
			  // Handle for ZenriNex.XmlSequence and ZenriNex.RemoteSequence
			  data = new XmlSequence(false, new object[] {data});
		   }
		   // Copy needs an IDataSourceSequence, else InvalidCastException; without copy the data
		   // is adopted as storage and must be an XmlSequence.
		   if (copy)
		   {
			  // Handle IDataSource being a SequenceRemote, XmlSequence, or RemoteSequence
			  if (!(data is IDataSourceSequence))
			  {
				 throw new InvalidCastException();
			  }
			  XmlSequence newSeq = new XmlSequence(false);
			  newSeq.ImportData(data as IDataSourceSequence);
			  sequence = newSeq;
		   }
		   else
		   {
			  sequence = (XmlSequence)data;
		   }
		}

		#endregion

		#region IProvidesSchema Members

		public override Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				this.sequence.Schema= value;
			}
		}

		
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

		#endregion

		/// <summary>
		/// The index is one-based: this[1] reads sequence[0]. The getter wraps without copying, and
		/// the setter marks the item Changed before storing its export.
		/// </summary>
		public	BL__ApplicationsChangeDataStore this[int index] 
		{
			get 
			{
				BL__ApplicationsChangeDataStore bED = 
					new BL__ApplicationsChangeDataStore(sequence[index-1] as IDataSource, false);
				return bED;
			}
			set 
			{
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index-1] = value.ExportData();
			}
		}

		/// <summary>
		/// Stamps New on the item before its exported data is appended.
		/// </summary>
		public	void	Add(BL__ApplicationsChangeDataStore item) 
		{ 
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when no node has the field equal to val; otherwise wraps the found node
		/// without copying.
		/// </summary>
		public	BL__ApplicationsChangeDataStore Find(BL__ApplicationsChangeDataStore.BaseField field, object val) 
		{ 
			IDataSourceNode n = sequence.Find((string)field, val) as IDataSourceNode;
			if (n == null)
				return null;
			return new BL__ApplicationsChangeDataStore(n, false);
		}

		/// <summary>
		/// Stamps New like Add, and passes position to the sequence unchanged.
		/// </summary>
		public	void Insert(int position, BL__ApplicationsChangeDataStore item) 
		{ 
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		
		/// <summary>
		/// The item is marked Deleted before its export is removed from the sequence.
		/// </summary>
		public	void	Remove (BL__ApplicationsChangeDataStore item) 
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public	int IndexOf (BL__ApplicationsChangeDataStore item) 
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each stored node is copied into a wrapper and skipped when Unchanged; changed ones
		/// contribute only their recorded fields through the node's GetChanges.
		/// </summary>
		public	BL__ApplicationsChangeDataStoreSequence GetChanges()
		{
			BL__ApplicationsChangeDataStoreSequence newSeq = new BL__ApplicationsChangeDataStoreSequence();
			newSeq.ChangesOnly = true;
			foreach (IDataSourceNode baseNode in this.sequence)
			{
				BL__ApplicationsChangeDataStore node = new BL__ApplicationsChangeDataStore(baseNode);
				if (node.ChangeStatus != ChangeStatus.Unchanged)
				{
					newSeq.Add(node.GetChanges());
				}
			}
			return newSeq;
		}
	}
}
