/*
 * Holds a list of Tasks records as an XmlSequence and hands them out as Tasks wrappers. The
 * indexer getter and Find wrap stored entries without copying, so edits through them write into
 * the list. Add, Insert, Remove and the indexer setter stamp the item's ChangeStatus before using
 * its exported data. GetChanges walks the list and gathers the edited fields of each node whose
 * status is not Unchanged.
 */
using System;
using System.Collections;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{

	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="Tasks", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class TasksSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private ZenriNex.XmlSequence sequence;
		public bool ChangesOnly = false;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator TasksSequence(System.Array arr) 
		{
			if (arr == null || arr.Length == 0) return null;	
			TasksSequence nodes = new TasksSequence();

			nodes.AddArray(arr);
			return nodes;
		}


		public override ZenriNex.XmlSequence GetSequence() 
		{
			return sequence;
		}

		public override System.Type GetNodeType() 
		{
			return typeof(Tasks);
		}
	
		public TasksSequence(IApplicationRepository app)
		{
			sequence = new ZenriNex.XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = (ZenriNex.Schema)host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "Tasks";
		}

	
		public TasksSequence()
		{
			sequence = new ZenriNex.XmlSequence();
		}
	
	
		public TasksSequence(IDataSourceSequence seq) 
		{
			sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
		}
	
		public TasksSequence(IDataSource source) : this(source, true) { }
	
		public TasksSequence(IDataSource source, bool copy) 
		{
			ImportData(source, copy);
		}

		/// <summary>
		/// Hands the direction flag and the field name to BaseSequence.Sort together in one object
		/// array.
		/// </summary>
		public void Sort(bool ascDesc, Tasks.BaseField field) 
		{
			base.Sort(new System.Object[]{ascDesc, (string)field});
		}

		public int Count 
		{
			get {
				// The XmlSequence is read through an ArrayList cast for its count.
				return ((System.Collections.ArrayList)sequence).Count;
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
			ImportData(data, true);
		}
	
	
		/// <summary>
		/// A single node is first wrapped in a one-element XmlSequence, so both paths deal with a
		/// sequence. With copy, the entries are imported into a new XmlSequence. Without it, the
		/// given XmlSequence is adopted and shared with the caller.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) 
		{
			if (data is IDataSourceNode)
			{
				data = new ZenriNex.XmlSequence(false, (System.Collections.ICollection)new object[] {data});
			}

			
			if (copy) 
			{
				if (! (data is IDataSourceSequence) ) throw new System.InvalidCastException();
				ZenriNex.XmlSequence n = new ZenriNex.XmlSequence(false);
				n.ImportData(data as IDataSourceSequence);
				sequence = n;
			}
			else 
			{
				sequence = (ZenriNex.XmlSequence)data;
			}
		}
	
		public override ZenriNex.Schema Schema 
		{
			get {
				return sequence.Schema;
			}
			set {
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
		/// Indexes from 1: this[1] reads stored entry 0, and this[0] is out of range.
		/// </summary>
		public Tasks this[int index] 
		{
			get {
				
	
				Tasks tasks = new Tasks(((System.Collections.ArrayList)sequence)[index - 1] as IDataSource, false);
				return tasks;
			}
			set {
				
				// The setter marks the item Changed and then stores its exported data at the same
				// 1-based position.
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				
				((System.Collections.ArrayList)sequence)[index - 1] = value.ExportData();
			}
		}

		public void Add(Tasks item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;

			sequence.Add(item.ExportData());
		}

		public Tasks Find(Tasks.BaseField field, object val) 
		{
			IDataSourceNode retVal = (sequence.Find((string)field, val)) as IDataSourceNode;
			if (retVal == null) return null;
			return new Tasks(retVal, false);
		}

		/// <summary>
		/// position is passed unchanged to ArrayList.Insert.
		/// </summary>
		public void Insert(int position, Tasks item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			((System.Collections.ArrayList)sequence).Insert(position, item.ExportData());
		}

		/// <summary>
		/// The item is flagged Deleted, and its exported data is then looked up in the list for
		/// removal.
		/// </summary>
		public void Remove(Tasks item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(Tasks item)
		{
			return sequence.IndexOf(item.ExportData());
		}


		/// <summary>
		/// Each entry is copied into a Tasks node, since the one-argument constructor copies, and
		/// only nodes whose status is not Unchanged contribute. Add then stamps each collected
		/// change set as Added. Example: of three entries where one had ID set, the result holds
		/// one node whose storage carries only ID.
		/// </summary>
		public TasksSequence GetChanges() 
		{
			TasksSequence changes = new TasksSequence();
			changes.ChangesOnly = true;

			foreach(IDataSourceNode chld in sequence) 
			{
				Tasks curNode = new Tasks(chld as IDataSource);
				if (curNode.ChangeStatus != ZenriNex.ChangeStatus.Unchanged) 
				{
					changes.Add(curNode.GetChanges());
				}
			}
			return changes;
		}
	}
}
