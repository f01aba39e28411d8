/*
 * Wraps an XmlSequence of ActionInputTypesQuickPublish records as a list that counts from one and
 * tracks edits. Add, Insert, Remove and the indexer setter stamp a record's ChangeStatus before
 * passing its exported data to the inner sequence. GetChanges later reads those stamps to build a
 * sequence of only the altered records. Schema and SchemaElementName live on the inner sequence,
 * so a constructor must create or import it before they are used.
 */
using System;
using Radeo.Utilities;
using ZenriNex;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema
{
	#region ActionInputTypesQuickPublishTypeServices Code Gen 
	/// <summary>
	/// Holds only the query host of the application given to Instance or to the constructor;
	/// Instance builds a new object on each call.
	/// </summary>
	[ZenriNex.CeliumGenerated]
	public class ActionInputTypesQuickPublishTypeServices
	{	
		private ZenriNex.IQueryEngineHost host;
		public static ActionInputTypesQuickPublishTypeServices Instance(AppObjects app) 
		{       
            return new ActionInputTypesQuickPublishTypeServices(app.Host);
		} 

		public ActionInputTypesQuickPublishTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}
	#endregion

	#region ActionInputTypesQuickPublish Sequence


	[ZenriNex.CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ActionInputTypesQuickPublish")]
    public class ActionInputTypesQuickPublishSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
    {

		/// <summary>
		/// Inner storage for Count, indexing, export and the Schema properties; ImportData replaces
		/// this object, and with it the whole contents.
		/// </summary>
		private ZenriNex.XmlSequence sequence;

		public bool ChangesOnly;


		#region Constructors


		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence; otherwise each element
		/// is added through the base AddArray.
		/// </summary>
		public static implicit operator ActionInputTypesQuickPublishSequence(System.Array arr)
		{

			if (arr == null || arr.Length == 0)
				return null;

			ActionInputTypesQuickPublishSequence a=new ActionInputTypesQuickPublishSequence();
			a.AddArray(arr);
			return a;
		}

		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof(ActionInputTypesQuickPublish);
		}

		public ActionInputTypesQuickPublishSequence(IApplicationRepository app)
		{
			// Created before Schema is assigned below, because the Schema setter writes into this
			// sequence.
			this.sequence = new ZenriNex.XmlSequence();
			IQueryEngineHost host=app.Host;
			this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName="ActionInputTypesQuickPublish";
		}
		
		public ActionInputTypesQuickPublishSequence()
		{
			this.sequence = new ZenriNex.XmlSequence();
		}

		public ActionInputTypesQuickPublishSequence(ZenriNex.IDataSourceSequence seq)
		{
			this.sequence = new ZenriNex.XmlSequence(seq);
		}

		public ActionInputTypesQuickPublishSequence(ZenriNex.IDataSource source) : this(source, true) { }
		
		public ActionInputTypesQuickPublishSequence(ZenriNex.IDataSource source, bool copy)
		{
			// No sequence is built here; ImportData assigns one in both its copy and non-copy
			// paths.
			this.ImportData(source,copy);
		}

		#endregion

	
		public void Sort(bool ascDesc, ActionInputTypesQuickPublish.BaseField field)
		{ 
			// The field converts to its name string, so the base sort receives the direction flag
			// and the field name.
			base.Sort(new object[]{ascDesc, (string)field}); 
		}

		public int Count
		{
			get { return this.sequence.Count; }
		}

		#region ISupportsSaxda Members

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}

		#endregion

		#region IDataSourceSequence Members

		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return this.sequence;
		}

		public void ImportData(ZenriNex.IDataSource data)
		{
			this.ImportData(data, true);
		}

		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			// A single node is wrapped into a one-item sequence so the rest of the method deals
			// only with sequences.
			if (data is ZenriNex.IDataSourceNode)
				data=new ZenriNex.XmlSequence(false, new object[]{data});

			if (copy)
			{
				// Copying needs sequence input, and anything else throws InvalidCastException;
				// with copy false the data is kept by reference and must be an XmlSequence, or the
				// cast below throws.
				if (!(data is ZenriNex.IDataSourceSequence))
					throw new System.InvalidCastException();
			
				ZenriNex.XmlSequence newStorage = new ZenriNex.XmlSequence(false);
				newStorage.ImportData(data as ZenriNex.IDataSourceSequence);

				this.sequence = newStorage;
				return;
				
			}
			this.sequence=(ZenriNex.XmlSequence)data;
		}

		public override ZenriNex.Schema Schema
		{
			get { return this.sequence.Schema; }
			set { this.sequence.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return this.sequence.SchemaElementName; }
			set { this.sequence.SchemaElementName = value; }
		}

		#endregion
		
		/// <summary>
		/// Positions start at one, so this[1] reads sequence[0]; each get builds a new wrapper
		/// around the stored node.
		/// </summary>
		public  ActionInputTypesQuickPublish this[int index]
		{
			get 
			{
				ActionInputTypesQuickPublish item = new ActionInputTypesQuickPublish(this.sequence[index - 1] as ZenriNex.IDataSource, false);
				return item;
			}
			set 
			{
				// Marked Changed before export so the stored data carries the status that
				// GetChanges checks.
				value.ChangeStatus=ChangeStatus.Changed;
				this.sequence[index - 1] = value.ExportData();
			}
		}

		public void Add(ActionInputTypesQuickPublish item)
		{
			item.ChangeStatus=ChangeStatus.Added;
			this.sequence.Add(item.ExportData());
		}

		
		public ActionInputTypesQuickPublish Find(ActionInputTypesQuickPublish.BaseField field, Object val)
		{	
			IDataSourceNode node = this.sequence.Find(field,val) as IDataSourceNode;

			if(node == null)
				return null;

			return new ActionInputTypesQuickPublish(node , false);
		}		

		public void Insert(int position, ActionInputTypesQuickPublish item)
		{
			item.ChangeStatus=ChangeStatus.Added;
			this.sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(ActionInputTypesQuickPublish item)
		{
			item.ChangeStatus=ChangeStatus.Removed;
			this.sequence.Remove(item.ExportData());
		}

		public int IndexOf(ActionInputTypesQuickPublish item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Example: with three records where one was added and two are untouched, the result holds
		/// one entry (that record's own GetChanges output) and has ChangesOnly set.
		/// </summary>
		public ActionInputTypesQuickPublishSequence GetChanges()
		{
			ActionInputTypesQuickPublishSequence newList=new ActionInputTypesQuickPublishSequence();
			newList.ChangesOnly=true;

			foreach(IDataSourceNode node in sequence)
			{
				ActionInputTypesQuickPublish item=new ActionInputTypesQuickPublish(node);
				if(item.ChangeStatus!=ChangeStatus.Unchanged)
					newList.Add(item.GetChanges());
			}
			return newList;
		}
	}
	#endregion
}
