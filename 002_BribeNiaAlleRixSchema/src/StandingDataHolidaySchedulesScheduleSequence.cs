/*
 * Wraps an XmlSequence of StandingDataHolidaySchedulesSchedule records with one-based indexed
 * access and list operations. Before passing an item's exported data to the sequence, these
 * operations stamp the item's ChangeStatus as Added, Changed or Deleted. ImportData either copies
 * or adopts a source, and wraps a single node into a one-element sequence first. GetChanges walks
 * the sequence and collects the changed parts of every record whose status is not Unchanged.
 */
using System;
using System.Collections.Generic;
using ZenriNex;
using System.Xml.Serialization;

namespace BribeNia.AlleRix.Schema
{
    [CeliumGenerated, XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataHolidaySchedulesSchedule")]
    public class StandingDataHolidaySchedulesScheduleSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
		private XmlSequence sequence;
		#region CLI/BRIDGE
		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence; otherwise the
		/// elements go through AddArray.
		/// </summary>
		public static implicit operator StandingDataHolidaySchedulesScheduleSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			StandingDataHolidaySchedulesScheduleSequence _arr = new StandingDataHolidaySchedulesScheduleSequence();
			
			_arr.AddArray(arr);
			return _arr;
		}
		#endregion
		#region Helper Functions
		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(StandingDataHolidaySchedulesSchedule);
		}
		#endregion
		public bool ChangesOnly = false;
		#region Default Constructor
		/// <summary>
		/// sequence is created first because the Schema and SchemaElementName setters write through
		/// to it.
		/// </summary>
		public StandingDataHolidaySchedulesScheduleSequence(ZenriNex.IApplicationRepository app)
		{
			sequence = new XmlSequence();
			ZenriNex.IQueryEngineHost HOST = app.Host;
			this.Schema = HOST.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "StandingDataHolidaySchedulesSchedule";
		}
		
		public StandingDataHolidaySchedulesScheduleSequence()
		{
			sequence = new XmlSequence();
		}

		/// <summary>
		/// Builds the XmlSequence from the given sequence viewed as an ICollection.
		/// </summary>
		public StandingDataHolidaySchedulesScheduleSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((System.Collections.ICollection)seq);
		}

		public StandingDataHolidaySchedulesScheduleSequence(IDataSource source)
			: this(source, true)
		{
		}

		/// <summary>
		/// ImportData sets sequence; this constructor assigns no schema or element name of its own.
		/// </summary>
		public StandingDataHolidaySchedulesScheduleSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		#endregion
		#region ISupportsSaxda Members
		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}


		#endregion
		/// <summary>
		/// Passes the direction flag and the field's name, cast to string, to the base Sort as an
		/// object array.
		/// </summary>
		public void Sort(bool ascDesc, StandingDataHolidaySchedulesSchedule.BaseField field)
		{
		base.Sort(new object[]{ascDesc, (string)field});
		}		

		public int Count
		{
			get 
			{
				return sequence.Count;
			}
		}

		#region IDataSourceSequence Overrides
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}

		/// <summary>
		/// A lone node is first wrapped in a one-element XmlSequence, so the copy branch accepts
		/// both nodes and sequences. Without copy, the source itself becomes the stored sequence
		/// and must be an XmlSequence, or the cast throws.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode) data = new XmlSequence(false, new object[] { data });
			if (copy)
			{
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence tSeq = new XmlSequence(false);
				tSeq.ImportData(data as IDataSourceSequence);
				this.sequence = tSeq;
			}
			else
				this.sequence = (XmlSequence)data;
		}
		#endregion
		#region IProvidesSchema Members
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
		#region INode Helper Functions
		/// <summary>
		/// The index is one-based: this[1] reads sequence[0]. The getter wraps the stored entry
		/// with copy set to false, and the setter marks the value Changed before storing its
		/// export.
		/// </summary>
		public StandingDataHolidaySchedulesSchedule this[int index]
		{
			get
			{
				StandingDataHolidaySchedulesSchedule node = new StandingDataHolidaySchedulesSchedule(sequence[index - 1] as IDataSource, false);
				return node;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index - 1] = value.ExportData();
			}
		}

		public void Add(StandingDataHolidaySchedulesSchedule item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		
		public StandingDataHolidaySchedulesSchedule Find(StandingDataHolidaySchedulesSchedule.BaseField field, Object val)
		{
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;		
			if (node == null) return null;		
			return new StandingDataHolidaySchedulesSchedule(node, false);
		}
		
		/// <summary>
		/// The position goes to the sequence unchanged, without the indexer's minus one.
		/// </summary>
		public void Insert(int position, StandingDataHolidaySchedulesSchedule item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Insert(position, item.ExportData());
		}
		
		/// <summary>
		/// The item is marked Deleted before its exported data is removed from the sequence.
		/// </summary>
		public void Remove(StandingDataHolidaySchedulesSchedule item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(StandingDataHolidaySchedulesSchedule item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		#endregion
		
        /// <summary>
        /// Each collected item passes through Add, so the result marks it Added whatever its
        /// earlier status. The result has no schema set.
        /// </summary>
        public StandingDataHolidaySchedulesScheduleSequence GetChanges()
        {
            StandingDataHolidaySchedulesScheduleSequence result = new StandingDataHolidaySchedulesScheduleSequence();
			result.ChangesOnly = true;
            foreach (IDataSourceNode node in sequence)
            {
                StandingDataHolidaySchedulesSchedule item = new StandingDataHolidaySchedulesSchedule(node);
                if (item.ChangeStatus != ChangeStatus.Unchanged)
                    result.Add(item.GetChanges());
            }

            return result;
        }
    }
}
