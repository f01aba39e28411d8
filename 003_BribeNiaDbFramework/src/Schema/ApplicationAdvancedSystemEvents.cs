/*
 * Gives typed list access to ApplicationAdvancedSystemEvents records held in an XmlSequence,
 * alongside a services class that only keeps a query host. The sequence wrapper takes data from
 * arrays, single nodes or sequences, either copying it or adopting it directly, and reads its
 * schema and element name from the underlying XmlSequence. Adding, inserting, removing or
 * replacing an item sets that item's ChangeStatus before its exported data enters or leaves the
 * sequence, and GetChanges walks the sequence to collect the changed parts of each record that is
 * not Unchanged.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using ZenriNex;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using Radeo.Utilities;
	using BribeNia.DbFramework.Schema;



	[CeliumGenerated()]
	public class ApplicationAdvancedSystemEventsTypeServices
	{
		IQueryEngineHost host;
		/// <summary>
		/// Builds a new instance from the application's host on each call; nothing is cached.
		/// </summary>
		public static ApplicationAdvancedSystemEventsTypeServices Instance(AppObjects app)
		{
			return new ApplicationAdvancedSystemEventsTypeServices(app.Host);
		}


		public ApplicationAdvancedSystemEventsTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}



	}



	[CeliumGenerated()]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationAdvancedSystemEvents")]
	public class ApplicationAdvancedSystemEventsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly = false;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence, so callers must check
		/// the result.
		/// </summary>
		public static implicit operator ApplicationAdvancedSystemEventsSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			ApplicationAdvancedSystemEventsSequence outquery = new ApplicationAdvancedSystemEventsSequence();
			outquery.AddArray(arr);
			return outquery;
		}
		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(ApplicationAdvancedSystemEvents);
		}




		public ApplicationAdvancedSystemEventsSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();

			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ApplicationAdvancedSystemEvents";
		}

		public ApplicationAdvancedSystemEventsSequence()
		{
			sequence = new XmlSequence();
		}
		public ApplicationAdvancedSystemEventsSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}
		public ApplicationAdvancedSystemEventsSequence(IDataSource source):this(source, true){}

		public ApplicationAdvancedSystemEventsSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		#region Sort

		/// <summary>
		/// The direction flag and the field's name go to the base Sort as a two-element object
		/// array.
		/// </summary>
		public void Sort(bool ascDesc, ApplicationAdvancedSystemEvents.BaseField field)
		{
			base.Sort(new object [] { ascDesc, (string)field});
		}

		#endregion


		#region ISequence Members

		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}

		/// <summary>
		/// Explicitly force typing.
		/// </summary>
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
			ImportData(data, true);
		}

		/// <summary>
		/// A single node is first wrapped in a one-element sequence. With copy the data must be a
		/// sequence, else InvalidCastException, and is imported into a new XmlSequence; without it
		/// the data, which must be an XmlSequence, is adopted as storage, so edits here reach the
		/// caller's object.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[] { data });
			}
			if (copy)
			{
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence newData = new XmlSequence(false);
				newData.ImportData(data as IDataSourceSequence);
				sequence = newData;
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

		public override String SchemaElementName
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

		#region IList Members

		/// <summary>
		/// The index is one-based: this[1] reads sequence[0]. Reads wrap the element with copy set
		/// to false; writes mark the value Updated before storing its exported data.
		/// </summary>
		public ApplicationAdvancedSystemEvents this[int index]
		{
			get
			{                
				ApplicationAdvancedSystemEvents t = new ApplicationAdvancedSystemEvents(sequence[index-1] as IDataSource, false);
				return t;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Updated;
				sequence[index - 1] = value.ExportData();
			}
		}

		public void Add(ApplicationAdvancedSystemEvents item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public ApplicationAdvancedSystemEvents Find(ApplicationAdvancedSystemEvents.BaseField field, object val)
		{
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if (node == null) return null;
			return new ApplicationAdvancedSystemEvents(node, false);
		}

		

		/// <summary>
		/// position goes to the sequence unchanged, unlike the indexer, which subtracts one.
		/// </summary>
		public void Insert(int position, ApplicationAdvancedSystemEvents item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// The item is marked Deleted and then removed by matching its exported data.
		/// </summary>
		public void Remove(ApplicationAdvancedSystemEvents item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(ApplicationAdvancedSystemEvents item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// Unchanged items are skipped, and each other item adds only the result of its own
		/// GetChanges.
		/// </summary>
		public ApplicationAdvancedSystemEventsSequence GetChanges()
		{
			ApplicationAdvancedSystemEventsSequence appquery = new ApplicationAdvancedSystemEventsSequence();
			appquery.ChangesOnly = true;
			foreach (IDataSourceNode q in this.sequence)
			{
				ApplicationAdvancedSystemEvents thisItem = new ApplicationAdvancedSystemEvents(q);
				if (thisItem.ChangeStatus == ChangeStatus.Unchanged) continue;
				appquery.Add(thisItem.GetChanges());
			}
			return appquery;
		}
		#endregion



	}

}
