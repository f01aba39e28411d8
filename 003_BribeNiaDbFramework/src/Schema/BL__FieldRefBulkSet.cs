/*
 * Wraps an XmlSequence of BL__FieldRefBulkSet records as a typed list, beside a services class
 * that only keeps the host taken from the application. Records come in by implicit array
 * conversion, by constructors or by ImportData, which either copies the source or adopts it as the
 * backing sequence. Reads hand out new wrappers over stored nodes. Add, Insert, Remove and the
 * indexer setter stamp a ChangeStatus on the record before storing its exported data, and
 * GetChanges later collects the records whose status is not None.
 */
#region Generated
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using ZenriNex;
using static ZenriNex.QuerySource;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{

	/// <summary>
	/// BL__FieldRefBulkSet provides the custom business logic layer for the BL__FieldRefBulkSet data structure.
		/// </summary>
	[CeliumGenerated]
public class BL__FieldRefBulkSetTypeServices
 
{
	private IQueryEngineHost host;

		/// <summary>
		/// Builds a fresh services object from app.Host on each call; nothing is cached.
		/// </summary>
		public static BL__FieldRefBulkSetTypeServices Instance(AppObjects app)
	{  
		return new BL__FieldRefBulkSetTypeServices(app.Host) ;
		}

		public BL__FieldRefBulkSetTypeServices(IQueryEngineHost host)
	{
		this.host = host;
		}
	}
}

namespace BribeNia.DbFramework.Schema
{

	[CeliumGenerated]
[System.Xml.Serialization.XmlType(Namespace   = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName    = "BL__FieldRefBulkSet")]
public class BL__FieldRefBulkSetSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema , ZenriNex.ISupportsSaxda{
				
	private ZenriNex.XmlSequence sequence;
	
	public bool ChangesOnly;

	// Calling constructor with array results in array becoming the sequence.
		public static implicit operator BL__FieldRefBulkSetSequence(System.Array arr) 
	{
	  // A null or zero-length array converts to null rather than to an empty sequence, so callers
	  // must check the result.
	  if (arr == null || arr.Length == 0) return null;
	  BL__FieldRefBulkSetSequence b = new BL__FieldRefBulkSetSequence();
	  b.AddArray(arr);
	  return b;
	  }

	public override ZenriNex.XmlSequence GetSequence() {return sequence;}

	public override System.Type GetNodeType() { return typeof(BL__FieldRefBulkSet); }

	public BL__FieldRefBulkSetSequence(ZenriNex.IApplicationRepository  app)
	{
	// The sequence must exist before Schema and SchemaElementName are assigned, because both
	// properties forward to it.
	sequence = new XmlSequence();
	ZenriNex.IQueryEngineHost host = app.Host;
   	this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
	this.SchemaElementName = "BL__FieldRefBulkSet";
	}


	public BL__FieldRefBulkSetSequence() {sequence = new ZenriNex.XmlSequence();}

	public BL__FieldRefBulkSetSequence(ZenriNex.IDataSourceSequence  seq) 
			{
			sequence = new XmlSequence((System.Collections.ICollection) seq);
						}
	public BL__FieldRefBulkSetSequence(IDataSource source) : this(source, true)
	{
	}


	public BL__FieldRefBulkSetSequence(IDataSource source, bool copy)
	{
		ImportData(source, copy);
		}



	/// <summary> 
	/// Allows you to sort on the specified fields.
	/// </summary>
	/// <param name="ascDesc">asc or descending.</param>
	
	public void Sort(bool ascDesc, BL__FieldRefBulkSet.BaseField field)
	{
		  base.Sort(new object [] {ascDesc,(string) field});
	}


	public int Count
	{
		get
		{
			return sequence.Count;
		}
		}

	ZenriNex.IDataSource ISupportsSaxda.ExportData() {return  sequence;}

	public override IDataSourceSequence ExportData( ) { return sequence; }

	public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		
		}
	public void ImportData(IDataSource data, bool copy) {
		// A single node is wrapped into a one-element sequence so both branches below handle one
		// shape.
		if (data is  ZenriNex.IDataSourceNode)
			data = new XmlSequence(false, (System.Collections.ICollection) new object[] { data });
		// With copy, anything that is not a sequence throws InvalidCastException and its records
		// go into a new XmlSequence; without copy the data itself becomes the backing sequence and
		// must already be an XmlSequence.
		if (copy) {
			if (!(data is ZenriNex.IDataSourceSequence))
				throw new InvalidCastException();
			XmlSequence seq = new XmlSequence(false);
			seq.ImportData(data as ZenriNex.IDataSourceSequence);
			this.sequence = seq;
			} else
		this.sequence = (XmlSequence) data;
		}

				public override ZenriNex.Schema Schema { 
				get
				{
				return sequence.Schema;
				} 
				set 
				{
				sequence.Schema = value;
				}
			}	
			
			public override string SchemaElementName { 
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
			/// Index into the sequence
			/// </summary>
			
	public BL__FieldRefBulkSet this[int index] 
		{
			get {
				// The indexer is 1-based: index 1 maps to element 0 of the sequence. Each read
				// builds a new wrapper over the stored node with copy set to false.
				BL__FieldRefBulkSet child =  new BL__FieldRefBulkSet(this.sequence[index-1] as IDataSource, false);
			return child;
			}
			set {
				// The status is set before export so the stored data carries the Changed mark.
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				this.sequence[index-1] = value.ExportData();
			}
		}
		public void Add (BL__FieldRefBulkSet item)
		{
			// Marks the item New before export so that GetChanges picks it up.
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public BL__FieldRefBulkSet Find(BL__FieldRefBulkSet.BaseField field, object val)
		{
			// Matches on the field's name through BaseField's string conversion; no match returns
			// null instead of an empty record.
			ZenriNex.IDataSourceNode node = sequence.Find((string) field, val) as ZenriNex.IDataSourceNode;
			if (node == null)
				return null;
			return new BL__FieldRefBulkSet(node, false);
		}


		/// <summary>
		/// Position is passed through without the -1 shift that the indexer applies.
		/// </summary>
		public void Insert (int position, BL__FieldRefBulkSet item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Insert(position,item.ExportData());
		}

		public void Remove (BL__FieldRefBulkSet item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(BL__FieldRefBulkSet item)
		{
			return sequence.IndexOf(item.ExportData());
		}	
	/// <summary>
		/// Gets the new values for the sequence.
		/// </summary>
		/// <returns></returns>
		
	public BL__FieldRefBulkSetSequence GetChanges()
	{
		// Built with the parameterless constructor, so the result gets no Schema or element name
		// from this sequence.
		BL__FieldRefBulkSetSequence returnSequence = new BL__FieldRefBulkSetSequence();
		returnSequence.ChangesOnly = true;
		foreach (ZenriNex.IDataSourceNode node in sequence)
		{
			// Each node is wrapped again. Only records whose stored ChangeStatus is not None
			// contribute, and each one adds its own GetChanges result.
			BL__FieldRefBulkSet item = new BL__FieldRefBulkSet(node);
			if (item.ChangeStatus != ChangeStatus.None)
				returnSequence.Add(item.GetChanges());
		}
		return returnSequence;
		}			


	}

}

#endregion
