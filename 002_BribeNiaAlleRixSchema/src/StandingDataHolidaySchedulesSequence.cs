/*
 * Keeps an ordered list of StandingDataHolidaySchedules nodes in an XmlSequence and hands out
 * typed wrappers over them. Add, Insert, Remove and the indexer setter stamp the item's
 * ChangeStatus before passing its exported data to the sequence. GetChanges later walks the nodes
 * and gathers the changed ones. ImportData wraps a lone node into a one-element sequence, then
 * either copies or adopts it. Schema details live on the XmlSequence itself.
 */
namespace BribeNia.AlleRix.Schema
{
	using ZenriNex;
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="StandingDataHolidaySchedules")]
	[CeliumGeneratedAttribute()]
	public class StandingDataHolidaySchedulesSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
		private ZenriNex.XmlSequence sequence;
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator StandingDataHolidaySchedulesSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
                return null;
			StandingDataHolidaySchedulesSequence retVal = new StandingDataHolidaySchedulesSequence();
			retVal.AddArray(arr);
			return retVal;
		}
		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof(BribeNia.AlleRix.Schema.StandingDataHolidaySchedules);
		}
		public bool ChangesOnly = false;
		/// <summary>
		/// The sequence is created first because the Schema setter writes to it.
		/// </summary>
		public StandingDataHolidaySchedulesSequence(ZenriNex.IApplicationRepository app)
		{
			this.sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;	
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "StandingDataHolidaySchedules";
		}

		public StandingDataHolidaySchedulesSequence()
		{
			this.sequence = new ZenriNex.XmlSequence();
		}
		/// <summary>
		/// The argument must also be an ICollection, or the cast throws.
		/// </summary>
		public StandingDataHolidaySchedulesSequence(ZenriNex.IDataSourceSequence seq)
		{
			this.sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);

		}
		public StandingDataHolidaySchedulesSequence(ZenriNex.IDataSource source) : this(source, true)
		{
		}

		/// <summary>
		/// The sequence, and with it the schema, comes entirely from the imported data.
		/// </summary>
		public StandingDataHolidaySchedulesSequence(ZenriNex.IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
			
		}
		/// <summary>
		/// Packs the direction flag and the field name into the argument array that base.Sort
		/// expects.
		/// </summary>
		public void Sort(bool ascDesc, BribeNia.AlleRix.Schema.StandingDataHolidaySchedules.BaseField field)
		{
			object []args = new object[2];
			args[0]=ascDesc;
			args[1]=(string)field;
			base.Sort(args);
		}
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

		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(ZenriNex.IDataSource data)
		{
			ImportData(data, true);
		}
		/// <summary>
		/// A single node is first wrapped in a new XmlSequence. With copy set, the data must be a
		/// sequence and is imported into a fresh XmlSequence. Otherwise the data must already be an
		/// XmlSequence, and it is shared.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			ZenriNex.XmlSequence newSeq;
			if (data is ZenriNex.IDataSourceNode)
			{
				bool ownDataNodes = false;
				var args = new object[] { data };
				data = new ZenriNex.XmlSequence(ownDataNodes, args);
			}
			if (copy)
			{
				if (!(data is ZenriNex.IDataSourceSequence))
					throw new System.InvalidCastException();
				newSeq = new ZenriNex.XmlSequence(false);
				newSeq.ImportData((IDataSourceSequence)data as IDataSourceSequence);
				sequence = newSeq;
			}
			else
			    sequence = (ZenriNex.XmlSequence)data;
		}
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

		/// <summary>
		/// The index is one-based: index 1 reads sequence[0]. The getter builds a wrapper with copy
		/// set to false, and the setter marks the item Changed before storing its exported data.
		/// </summary>
		public StandingDataHolidaySchedules this[int index]
		{
			get
			{
            	StandingDataHolidaySchedules val= new BribeNia.AlleRix.Schema.StandingDataHolidaySchedules(sequence[index-1] as ZenriNex.IDataSource, false);
				return val;
            }
            set
            {
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
			    sequence[index-1] = value.ExportData();
				
			}
		}

		/// <summary>
		/// The status is set on the item before its data is exported and stored.
		/// </summary>
		public void Add(BribeNia.AlleRix.Schema.StandingDataHolidaySchedules item)
		{
			item.ChangeStatus=ZenriNex.ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		
		/// <summary>
		/// Returns null when nothing matches. Otherwise it returns a wrapper built with copy set to
		/// false.
		/// </summary>
		public BribeNia.AlleRix.Schema.StandingDataHolidaySchedules Find(BribeNia.AlleRix.Schema.StandingDataHolidaySchedules.BaseField field, object val)
        {
			ZenriNex.IDataSourceNode ds = sequence.Find(field, val) as ZenriNex.IDataSourceNode;
			if (ds == null)
				return null;
            return new BribeNia.AlleRix.Schema.StandingDataHolidaySchedules(ds, false);
        }


		/// <summary>
		/// The position goes to XmlSequence.Insert as given, without the indexer's one-based shift.
		/// </summary>
		public void Insert(int position, BribeNia.AlleRix.Schema.StandingDataHolidaySchedules item)
		{
			item.ChangeStatus=ZenriNex.ChangeStatus.Added;
			sequence.Insert(position,item.ExportData());
		}
		/// <summary>
		/// Marks the item Deleted, then removes the sequence entry that matches its exported data.
		/// </summary>
		public void Remove(BribeNia.AlleRix.Schema.StandingDataHolidaySchedules item)
		{
			item.ChangeStatus=ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		public int IndexOf(BribeNia.AlleRix.Schema.StandingDataHolidaySchedules item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Wraps each node and skips Unchanged ones. The result holds each changed node's
		/// GetChanges output, added through Add, which stamps it as Added.
		/// </summary>
		public BribeNia.AlleRix.Schema.StandingDataHolidaySchedulesSequence GetChanges()
		{
			StandingDataHolidaySchedulesSequence seq = new BribeNia.AlleRix.Schema.StandingDataHolidaySchedulesSequence();
			seq.ChangesOnly=true;
			foreach (ZenriNex.IDataSourceNode n in sequence)
			{
				BribeNia.AlleRix.Schema.StandingDataHolidaySchedules s = new BribeNia.AlleRix.Schema.StandingDataHolidaySchedules(n);
				if (s.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
					seq.Add(s.GetChanges());
			}
		
			return seq;
		
		}
	}
}
