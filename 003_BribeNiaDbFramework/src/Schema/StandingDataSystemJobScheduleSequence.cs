/*
 * Wraps a list of StandingDataSystemJobSchedule records held in a ZenriNex XmlSequence and gives
 * typed access to them. Each item's change status is stamped as it is added, replaced, inserted or
 * removed. Items are stored as the data each record exports, and reads wrap the stored node in a
 * fresh record object. GetChanges walks the list and collects the edited records' changes into a
 * new sequence. Schema and element name are forwarded to the underlying sequence.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataSystemJobSchedule")]
	public class StandingDataSystemJobScheduleSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private ZenriNex.XmlSequence sequence;
		
		public bool ChangesOnly = false;
		
		#region Support for sequences on celium disconnected mode
		/// <summary>
		/// Converts transparently an System.Array into a StandingDataSystemJobScheduleSequence
		/// </summary>
		public static implicit operator StandingDataSystemJobScheduleSequence(System.Array arr)
		{
			// A null or empty array converts to null, not to an empty sequence; otherwise the
			// elements are added through the base AddArray.
			if(arr == null || arr.Length == 0)
			{
				return null;
			}
			else
			{
				StandingDataSystemJobScheduleSequence ps = new StandingDataSystemJobScheduleSequence();
				ps.AddArray(arr);
				return ps;
			}
		}
		#endregion
		
		#region BaseSequence implementation
				public override ZenriNex.XmlSequence GetSequence()
				{
					return sequence;
				}
		
		public override Type GetNodeType()
		{
			return typeof(StandingDataSystemJobSchedule);
		}
		#endregion
		
		#region Constructors
		public StandingDataSystemJobScheduleSequence(IApplicationRepository app)
		{
			sequence = new ZenriNex.XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "StandingDataSystemJobSchedule";
		}
		
		public StandingDataSystemJobScheduleSequence()
		{
			sequence = new ZenriNex.XmlSequence();
       		}
		
		/// <summary>
		/// Builds the XmlSequence from the given collection; this constructor does not set schema
		/// or element name itself.
		/// </summary>
		public StandingDataSystemJobScheduleSequence(IDataSourceSequence seq)
		{
			sequence = new ZenriNex.XmlSequence((ICollection)seq);
		}
		
		public StandingDataSystemJobScheduleSequence(IDataSource source) : this(source, true)
		{
		}
		
		public StandingDataSystemJobScheduleSequence(IDataSource source, bool copy)
		{
			// Neither IDataSource constructor creates a sequence first; ImportData supplies it.
			ImportData(source, copy);
       		}
       		#endregion
       		
       		#region Celium API Impl
       		
       		public void Sort(bool ascDesc, StandingDataSystemJobSchedule.BaseField field)
		{
			base.Sort(ascDesc, (string)field);
		}
       		
		#region Celium API

		public int Count
		{
			get
			{
				// Count comes from the ArrayList view of the sequence, the same view that the
				// indexer and Insert use.
				return ((ArrayList)sequence).Count;
			}
		}

		ZenriNex.IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(ZenriNex.IDataSource data)
		{
			ImportData(data, true);
		}

		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-element sequence, so both paths below handle a
			// sequence.
			if(data is IDataSourceNode)
			{
				data = new ZenriNex.XmlSequence(false, (ICollection)new object[]{data});
			}
			
			if(copy)
			{
				// Copy mode requires sequence data and throws InvalidCastException otherwise. It
				// fills a new XmlSequence, so later edits stay apart from the source. Without
				// copy, the data is cast and adopted as is.
				if(!(data is IDataSourceSequence))
					throw new InvalidCastException();
					
				ZenriNex.XmlSequence newSequence = new ZenriNex.XmlSequence(false);
				newSequence.ImportData(data as IDataSourceSequence);
				sequence = newSequence;
			}
			else
				sequence = (ZenriNex.XmlSequence)data;
		}

		/// <summary>We pass this one along to our sequence</summary>
		public override ZenriNex.Schema Schema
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
		#endregion
		
		#region Standard Celium Plumbing
		/// <summary>
		/// The indexer is 1-based: this[1] reads element 0 of the list. The getter wraps the stored
		/// node with copy set to false. The setter marks the record Changed before storing its
		/// exported data.
		/// </summary>
		public StandingDataSystemJobSchedule this[int index]
		{
			get
			{
				StandingDataSystemJobSchedule curItem = new StandingDataSystemJobSchedule(((ArrayList)sequence)[index-1] as IDataSource, false);
				return curItem;
			}
			set
			{
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				((ArrayList)sequence)[index-1] = value.ExportData();
			}
		}

		public void Add(StandingDataSystemJobSchedule item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public StandingDataSystemJobSchedule Find(StandingDataSystemJobSchedule.BaseField field, object val)
		{
			// Returns null when no node matches; a match is wrapped with copy set to false.
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if(node == null)
				return null;
			
			return new StandingDataSystemJobSchedule(node, false);
		}		

		/// <summary>
		/// Unlike the indexer, position is 0-based as in ArrayList.Insert. Insert(1, x) puts x
		/// second, where this[2] then finds it.
		/// </summary>
		public void Insert(int position, StandingDataSystemJobSchedule item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			((ArrayList)sequence).Insert(position, item.ExportData());
		}

		/// <summary>
		/// The record is marked Deleted first; then the item matching its exported data is taken
		/// out of the list.
		/// </summary>
		public void Remove(StandingDataSystemJobSchedule item)
		{
			item.ChangeStatus =  ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		#endregion
		/// <summary>
		/// Returns the 0-based position, one less than the index that this[] expects.
		/// </summary>
		public int IndexOf(StandingDataSystemJobSchedule item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		public StandingDataSystemJobScheduleSequence GetChanges()
		{
		  StandingDataSystemJobScheduleSequence changesOnly = new StandingDataSystemJobScheduleSequence();
			changesOnly.ChangesOnly = true;
			// Each node is wrapped with the single-argument constructor, and only records whose
			// status is not Unchanged contribute their own GetChanges result. Add then stamps
			// every collected item New, so all entries in the result carry New whatever their
			// source status was. The parameterless constructor leaves the result's schema and
			// element name unset.
			foreach(IDataSourceNode node in sequence)
			{
				StandingDataSystemJobSchedule bdn = new StandingDataSystemJobSchedule(node);
				if(bdn.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
					changesOnly.Add(bdn.GetChanges());
			}
			return changesOnly;
		}
	}
}
