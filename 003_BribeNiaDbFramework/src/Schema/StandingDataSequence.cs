/*
 * Holds an ordered list of StandingData records inside one XmlSequence. Stored nodes are wrapped
 * as StandingData on read, and each record's exported data is stored on write. Add, Insert, Remove
 * and the indexer setter stamp a change status on the record before storing it. GetChanges
 * collects the change sets of every record whose status is not Unchanged.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Radeo.Utilities;
using ZenriNex;
using ObleRen;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingData")]
	public class StandingDataSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		public StandingDataSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "StandingData";
		}

		public StandingDataSequence()
		{
			sequence = new XmlSequence();
		}

		public StandingDataSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection)seq);
		}

		public StandingDataSequence(IDataSource source)
			: this(source, true)
		{
		}

		public StandingDataSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
				
		/// <summary>
		/// Passes the sort direction and the field name to the base sort as a two-element object
		/// array.
		/// </summary>
		public void Sort(bool ascDesc, StandingData.BaseField field)
		{
			base.Sort(new object[] { ascDesc, (string)field });
		}
		
		/// <summary>
		/// Relies on the XmlSequence being an ArrayList, as the cast requires.
		/// </summary>
		public int Count
		{
			get
			{
				return ((ArrayList)sequence).Count;
			}
		}
		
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

		/// <summary>
		/// A single node is first wrapped in a one-element sequence so both paths accept it.
		/// Copying needs a sequence and throws InvalidCastException otherwise; without copy the
		/// given sequence is shared, not duplicated.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, (ICollection)new object[] {data});				
			}
			if (copy)
			{
				if (!(data is IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData((IDataSourceSequence)data);
				sequence = newSeq;
			}
			else
			{
				sequence = (XmlSequence)data;
			}
		}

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
		/// Indexing is 1-based: this[1] reads and writes element 0. The setter flags the record
		/// Contents before storing its exported data.
		/// </summary>
		public StandingData this[int index]
		{
			get
			{
				StandingData r = new StandingData(((ArrayList)sequence)[index-1] as IDataSource, false);
				
				return r;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Contents;
				((ArrayList)sequence)[index-1] = value.ExportData();
			}
		}
		
		public void Add(StandingData item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when no element matches the field value.
		/// </summary>
		public StandingData Find(StandingData.BaseField field, object val)
		{
			IDataSourceNode target = sequence.Find((string)field, val) as IDataSourceNode;
			if (target == null)
			{
				return null;
			}
			return new StandingData(target, false);
		}

		/// <summary>
		/// The position goes to ArrayList.Insert unchanged, so it is 0-based, unlike the indexer.
		/// </summary>
		public void Insert(int position, StandingData item)
		{
			item.ChangeStatus = ChangeStatus.New;
			((ArrayList)sequence).Insert(position, item.ExportData());
		}

		public void Remove(StandingData item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(StandingData item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Add stamps each collected change set as New, so every record in the result carries that
		/// status.
		/// </summary>
		public StandingDataSequence GetChanges()
		{
			StandingDataSequence sequenceChanges = new StandingDataSequence();
			sequenceChanges.ChangesOnly = true;
			foreach (IDataSourceNode n in sequence)
			{
				StandingData bmedInfo = new StandingData(n);
				if (bmedInfo.ChangeStatus != ChangeStatus.Unchanged)
				{
					sequenceChanges.Add(bmedInfo.GetChanges());
				}
			}
			return sequenceChanges;
		}
		
		public bool ChangesOnly;
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator StandingDataSequence(Array arr)
		{
			if (arr == null || arr.Length == 0)
			{
				return null;
			}
			StandingDataSequence sequence = new StandingDataSequence();
			sequence.AddArray(arr);
			return sequence;
		}
		
		XmlSequence sequence;
		
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
		
		/// <summary>
		/// Tells the base class to treat elements as StandingData.
		/// </summary>
		public override Type GetNodeType()
		{
			return typeof(StandingData);
		}
	}
}
