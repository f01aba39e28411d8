/*
 * Holds an ordered collection of report subscription records in an XmlSequence and hands them out
 * as typed ApplicationReportSubscriptions wrappers. Reads through the indexer and Find wrap the
 * stored node without copying, so edits made on the wrapper land in the sequence's data. Add,
 * Insert, Remove and the indexer setter stamp the item's change status before passing its exported
 * data to the XmlSequence. GetChanges gathers the changed fields of every modified item into a new
 * sequence.
 */
namespace BribeNia.DbFramework.Schema
{
	#region ApplicationReportSubscriptions Declaration
	
	[ZenriNex.CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationReportSubscriptions")]
	public class ApplicationReportSubscriptionsSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
	
		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence.
		/// </summary>
		public static implicit operator ApplicationReportSubscriptionsSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
			{
				return null;
			}
			
			ApplicationReportSubscriptionsSequence aa = new ApplicationReportSubscriptionsSequence();
			aa.AddArray(arr);
			
			return aa;
		}

		/// <summary>
		/// Backing store that every member reads; each constructor either creates it or assigns it
		/// through ImportData.
		/// </summary>
		private ZenriNex.XmlSequence sequence;
		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}
		public override System.Type GetNodeType()
		{
			return typeof(ApplicationReportSubscriptions);
		}
		
		#region Constructors

		/// <summary>
		/// Only this constructor assigns a schema and element name directly.
		/// </summary>
		public ApplicationReportSubscriptionsSequence(ZenriNex.IApplicationRepository app)
		{
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationReportSubscriptions";
		}
		public ApplicationReportSubscriptionsSequence()
		{
			sequence = new ZenriNex.XmlSequence();
		}
		public ApplicationReportSubscriptionsSequence(ZenriNex.IDataSourceSequence seq)
		{
			sequence = new ZenriNex.XmlSequence(seq);
		}
		public ApplicationReportSubscriptionsSequence(ZenriNex.IDataSource source) : this(source, true)
		{
		}	

		public ApplicationReportSubscriptionsSequence(ZenriNex.IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		#endregion

		#region Functionality
		
		/// <summary>
		/// Passes the direction flag and the field's name together as an object array to the base
		/// sort.
		/// </summary>
		public void Sort(bool ascDesc, ApplicationReportSubscriptions.BaseField field)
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
		/// A single node is first wrapped in a one-element XmlSequence, so both paths deal with a
		/// sequence. With copy the data is imported into a new XmlSequence. Without it the data
		/// itself is adopted, which throws InvalidCastException unless it is an XmlSequence.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			if (data is ZenriNex.IDataSourceNode)
			{
				data = new ZenriNex.XmlSequence(false, new object[]{data});
			}
			
			if (copy)
			{
				if (!(data is ZenriNex.IDataSourceSequence))
				{
					throw new System.InvalidCastException();
				}
				
				ZenriNex.XmlSequence seq = new ZenriNex.XmlSequence(false);
				seq.ImportData(data as ZenriNex.IDataSourceSequence);
				sequence = seq;
			}
			else
			{
				sequence = (ZenriNex.XmlSequence)data;
			}
		}
		
		#endregion

		#region IProvidesSchema member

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

		#region Indexed Property

		/// <summary>
		/// The index is one-based, so index 1 reads sequence[0]. The getter wraps the node with
		/// copy false, so its setters change the sequence's own data. The setter marks the value
		/// Updated before storing its export.
		/// </summary>
		public ApplicationReportSubscriptions this[int index]
		{
			get
			{
				ApplicationReportSubscriptions n = new ApplicationReportSubscriptions(sequence[index-1] as ZenriNex.IDataSource, false);
				return n;
			}
			set
			{
				value.ChangeStatus = ZenriNex.ChangeStatus.Updated;
				sequence[index-1] = value.ExportData();
			}
		}
		
		#endregion

		#region Member Functions

		/// <summary>
		/// Marks the item Inserted before its exported data is stored.
		/// </summary>
		public void Add(ApplicationReportSubscriptions item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Inserted;
			sequence.Add(item.ExportData());
		}
		
		/// <summary>
		/// Returns null when nothing matches or when the match is not a node.
		/// </summary>
		public ApplicationReportSubscriptions Find(ApplicationReportSubscriptions.BaseField field, object val)
		{
			object o = sequence.Find(field, val);
			
			ZenriNex.IDataSourceNode n = o as ZenriNex.IDataSourceNode;
			
			if (n == null)
				return null;
			
			return new ApplicationReportSubscriptions(n, false);
		}
		public void Insert(int position, ApplicationReportSubscriptions item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Inserted;
			sequence.Insert(position, item.ExportData());
		}
		/// <summary>
		/// The item is marked Deleted before the removal looks up its exported data.
		/// </summary>
		public void Remove(ApplicationReportSubscriptions item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		public int IndexOf(ApplicationReportSubscriptions item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		// Return a new sequence marked ChangesOnly that holds the changes of every modified item
		public ApplicationReportSubscriptionsSequence GetChanges()
		{
			// The result comes from the parameterless constructor, so it carries no schema. Each
			// item is copied first with copy true, unchanged items are skipped, and Add then marks
			// each change record Inserted.
			ApplicationReportSubscriptionsSequence s = new ApplicationReportSubscriptionsSequence();
			// we want a sequence that only consists of modified data
			s.ChangesOnly = true;
			foreach (ZenriNex.IDataSourceNode n in sequence)
			{
				ApplicationReportSubscriptions temp = new ApplicationReportSubscriptions(n);
				if (temp.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
				{
					s.Add(temp.GetChanges()); // get just the changes
				}
			}
			return s;
		}

		#endregion

		/// <summary>
		/// Set by GetChanges; nothing in this class reads it.
		/// </summary>
		public bool ChangesOnly;
	}
	
	#endregion
	
}
