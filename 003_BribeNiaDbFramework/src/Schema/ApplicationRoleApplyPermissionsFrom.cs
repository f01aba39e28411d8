namespace BribeNia.DbFramework.Schema
{
	#region "Namespaces - Service"
	using System;
	using Radeo.Utilities;
	#endregion

	#region "Namespaces - Schema"
	using ZenriNex;
	#endregion

	/// <summary>
	/// TypeServices for the ApplicationRoleApplyPermissionsFrom data type.
	/// Provides instance-independent access to methods that apply to that type.
	/// </summary>
	[CeliumGenerated]
	public class ApplicationRoleApplyPermissionsFromTypeServices
	{
		/// <summary>
		/// Host kept for type-level operations on this record type.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Creates a new services object on every call. No instance is shared.
		/// </summary>
		static public ApplicationRoleApplyPermissionsFromTypeServices Instance(AppObjects app)
		{
			return new ApplicationRoleApplyPermissionsFromTypeServices(app.Host);
		}
		public ApplicationRoleApplyPermissionsFromTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRoleApplyPermissionsFrom")]
	public class ApplicationRoleApplyPermissionsFromSequence: ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
		private ZenriNex.XmlSequence sequence;

		public bool ChangesOnly;

		/// <summary>
		/// An empty or null array becomes null, not an empty sequence.
		/// </summary>
		public static implicit operator ApplicationRoleApplyPermissionsFromSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;
			ApplicationRoleApplyPermissionsFromSequence set = new ApplicationRoleApplyPermissionsFromSequence();
			set.AddArray(arr);
			return set;
		}
		public override ZenriNex.XmlSequence GetSequence()
		{
			return this.sequence;
		}
		public override Type GetNodeType()
		{
			return typeof(BribeNia.DbFramework.Schema.ApplicationRoleApplyPermissionsFrom);
		}


		//### <method type="construction" comments="true">

		/// <summary>
		/// Initializes a new instance of the ApplicationRoleApplyPermissionsFrom class with the specified app
		/// </summary>
		/// <param name="app">An IApplication instance</param>
		public ApplicationRoleApplyPermissionsFromSequence(IApplicationRepository app)
		{
			this.sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			// The sequence is created first because Schema writes through to it.
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27"); 
			SchemaElementName = "ApplicationRoleApplyPermissionsFrom";
		}

		/// <summary>
		/// Initializes a new instance of the ApplicationRoleApplyPermissionsFrom class with no schema
		/// </summary>
		public ApplicationRoleApplyPermissionsFromSequence()

		{
			// No schema is set, so Schema and SchemaElementName stay unset until a caller assigns
			// them.
			this.sequence = new ZenriNex.XmlSequence();
		}


		/// <summary>
		/// Initializes a new instance of the ApplicationRoleApplyPermissionsFrom class where the sequence is 
		/// already built at the sequence level.
		/// </summary>
		/// <param name="seq">An existing sequence</param>
		public ApplicationRoleApplyPermissionsFromSequence(IDataSourceSequence seq)

		{
			this.sequence = new ZenriNex.XmlSequence(seq);
		}
		/// <summary>
		/// Initializes a new instance of the ApplicationRoleApplyPermissionsFrom class with data from the specified source node.
		/// The new node will contain a duplicate of the specified node's data.
		/// </summary>
		/// <param name="source">An IDataSource instance</param>
		public ApplicationRoleApplyPermissionsFromSequence(IDataSource source) : this(source, true) {}
		
		/// <summary>
		/// Initializes a new instance of the ApplicationRoleApplyPermissionsFrom class with data from the specified source node.
		/// </summary>
		/// <param name="source">An IDataSource instance</param>
		/// <param name="copy">When true, the new node will contain a duplicate of the specified
		/// node's data.  When false, the data of the source node is referenced by the new instance,
		/// which means that changes to the data will be reflected in both nodes.</param>
		public ApplicationRoleApplyPermissionsFromSequence(IDataSource source, bool copy)
		{
			// The sequence is assigned only inside ImportData. If ImportData throws, the sequence
			// stays null.
			ImportData(source, copy);
		}
		#region "IProvidesSchema Implementation"
		//### <method type="comments">

		/// <summary>
		/// Sort the set by specified field.
		/// </summary>
		/// <param name="ascDesc"></param>
		/// <param name="field"></param>
		public void Sort(bool ascDesc, ApplicationRoleApplyPermissionsFrom.BaseField field)
		{
			base.Sort(new object[] {ascDesc, (string)field});
		}
		/// <summary>
		/// Number of items in the collection
		/// </summary>
		public Int32 Count
		{
			get { return this.sequence.Count; }
		}
		/// <summary>
		/// Return an IDataSource instance that points at the same data as this node.
		/// </summary>
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		/// <summary>
		/// Return an IDataSourceSequence instance that points at the same data as this node.
		/// </summary>
		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return this.sequence;
		}
		/// <summary>
		/// Populates this instance with data from IDataSource (a IDataSourceSequence or IDataSourceNode)
		/// </summary>
		/// <param name="data"></param>
		public void ImportData(ZenriNex.IDataSource data)
		{
			this.ImportData(data, true);
		}
		/// <summary>
		/// Populates this instance with data from IDataSource, copying data if specified
		/// </summary>
		/// <param name="data"></param>
		/// <param name="copy"></param>
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-item sequence.
			if (data is ZenriNex.IDataSourceNode)
				data = new XmlSequence(false, new object[] {(ZenriNex.IDataSourceNode)data});
			if (copy)
			{
				// This fails for a source that is neither a node nor a sequence, and also for
				// null.
				if (!(data is ZenriNex.IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence newInfoSet = new XmlSequence(false);
				newInfoSet.ImportData(data as ZenriNex.IDataSourceSequence);
				this.sequence = newInfoSet;
			}
			else
				this.sequence = (ZenriNex.XmlSequence) data;
		}

		public override Schema Schema
		{
			get {return this.sequence.Schema;}
			set {this.sequence.Schema = value;}
		}
		public override string SchemaElementName
		{
			get {return this.sequence.SchemaElementName;}
			set {this.sequence.SchemaElementName = value;}
		}

		#endregion
		#region ItemAccess
		/// <summary>
		/// The ApplicationRoleApplyPermissionsFrom item at the specified index.
		/// Indexer is 1-based to facility XPath usage.
		/// </summary>
		public ApplicationRoleApplyPermissionsFrom this[int index]
		{
			get
			{
				// The indexer is 1-based: this[1] reads stored item 0. The item returned wraps the
				// stored node without copying it.
				ApplicationRoleApplyPermissionsFrom item = new ApplicationRoleApplyPermissionsFrom(this.sequence[index - 1] as IDataSource, false);
				return item;
			}
			set
			{
				// The status is set before export, so the stored node carries the Modified flag.
				value.ChangeStatus = ChangeStatus.Modified;
				this.sequence[index - 1] = value.ExportData();
			}
		}
		/// <summary>
		/// Add the specified item to the end of the collection.
		/// The item's ChangeStatus is set to ChangeStatus.Added.
		/// </summary>
		/// <param name="item"></param>
		public void Add(ApplicationRoleApplyPermissionsFrom item)
		{
			// The caller's item is marked Added as well.
			item.ChangeStatus = ChangeStatus.Added;
			this.sequence.Add(item.ExportData());
		}
		/// <summary>
		/// Find the specified node with the specified field value.  Null is returned if the node
		/// is not found, otherwise a ApplicationRoleApplyPermissionsFrom instance is returned.
		/// </summary>
		/// <param name="field"></param>
		/// <param name="val"></param>
		/// <returns>ApplicationRoleApplyPermissionsFrom matching criteria or null</returns>
		public ApplicationRoleApplyPermissionsFrom Find(ApplicationRoleApplyPermissionsFrom.BaseField field, object val)
		{
			IDataSourceNode node = this.sequence.Find(field, val) as IDataSourceNode;
			if (node == null)
				return null;
			return new ApplicationRoleApplyPermissionsFrom(node, false);
		}
		/// <summary>
		/// Insert the specified item at the specified position.
		/// The item's ChangeStatus is set to ChangeStatus.Added.
		/// </summary>
		/// <param name="position"></param>
		/// <param name="item"></param>
		public void Insert(int position, BribeNia.DbFramework.Schema.ApplicationRoleApplyPermissionsFrom item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			// Position is 0-based here, unlike the indexer.
			this.sequence.Insert(position, item.ExportData());
		}
		/// <summary>
		/// Remove the specified item from the collection.
		/// The item's ChangeStatus is set to ChangeStatus.Deleted.
		/// </summary>
		/// <param name="item"></param>
		public void Remove(BribeNia.DbFramework.Schema.ApplicationRoleApplyPermissionsFrom item)
		{
			// A removed item is no longer in the sequence, so this sequence's GetChanges will not
			// list it.
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}
		/// <summary>
		/// Returns the position of the specified item in the collection.
		/// First item is position 0.
		/// </summary>
		/// <param name="item"></param>
		/// <returns>position of item in collection</returns>
		public Int32 IndexOf(ApplicationRoleApplyPermissionsFrom item)
		{
			// The result is 0-based, one less than the indexer position.
			return this.sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Filter an ApplicationRoleApplyPermissionsFromSequence to contain only records whose ChangeStatus 
		/// indicates a record to be added, deleted or updated.
		/// </summary>
		/// <returns>ApplicationRoleApplyPermissionsFromSequence containing only new, deleted or updated records.</returns>
		public ApplicationRoleApplyPermissionsFromSequence GetChanges()
		{
			ApplicationRoleApplyPermissionsFromSequence changes = new ApplicationRoleApplyPermissionsFromSequence();
			changes.ChangesOnly = true;
			foreach (IDataSourceNode nd in this.sequence)
			{
				// Each node is copied before its status is read, so this sequence is never
				// altered.
				ApplicationRoleApplyPermissionsFrom i = new ApplicationRoleApplyPermissionsFrom(nd);
				if (i.ChangeStatus != ChangeStatus.Unchanged)
					changes.Add(i.GetChanges());
			}
			return changes;
		}
		#endregion
	}
}
