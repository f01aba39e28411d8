/*
 * Wraps an XmlSequence of FieldDefinitionWorkflows nodes as a typed collection with a 1-based
 * indexer. Each read builds a new item wrapper around a stored node, and each write exports the
 * item back into the sequence. Add, Insert, Remove and the indexer setter stamp a change status on
 * the item before handing it over. GetChanges builds a separate collection from items whose status
 * is not Original. Schema and SchemaElementName are stored on the sequence, so the sequence must
 * exist before either is set.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections.Generic;
	using System.Web;
	using static BribeNia.DbFramework.Schema.Interfaces;
	using Radeo.Utilities;
	using ZenriNex;
	using static ZenriNex.QuerySource;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflows")]
	[CeliumGenerated()]
	public class FieldDefinitionWorkflowsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Backing store that every member reads through; it stays null until a constructor or
		/// ImportData assigns it.
		/// </summary>
		private XmlSequence sequence = null;

		/// <summary>
		/// In the shown code only GetChanges sets this, to mark the collection it returns.
		/// </summary>
		public bool ChangesOnly = false;

		/// <summary>
		/// A null or empty array converts to null, not to an empty collection; otherwise the base
		/// AddArray fills a new instance.
		/// </summary>
		public static implicit operator  FieldDefinitionWorkflowsSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;

			FieldDefinitionWorkflowsSequence apps = new FieldDefinitionWorkflowsSequence();
			apps.AddArray(arr);
			return apps;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionWorkflows);
		}

	
		public FieldDefinitionWorkflowsSequence(IApplicationRepository app)
		{
			// Created first because the Schema and SchemaElementName setters below write into the
			// sequence.
			sequence = new XmlSequence();
			
			IQueryEngineHost host = app.Host;

			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionWorkflows";
			
		}

	    public FieldDefinitionWorkflowsSequence()
		{
			sequence = new XmlSequence();
		}


		public FieldDefinitionWorkflowsSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}


		/// <summary>
		/// Defaults to copying, so the new collection does not share the caller's data.
		/// </summary>
		public FieldDefinitionWorkflowsSequence(IDataSource source)
			: this(source, true)
		{
		}

		public FieldDefinitionWorkflowsSequence(IDataSource source, bool copy)
		{
			// The sequence stays null until ImportData assigns it.
			this.ImportData(source, copy);
		}

		#region Sorting
		public void Sort(bool ascDesc,  FieldDefinitionWorkflows.BaseField field)
		{		
			// The field's implicit string conversion supplies the name, passed with the direction
			// flag as a two-element array.
			base.Sort(new object[]{ascDesc, (string)field});
		}
		#endregion

    #region ISupportsSaxda Members
		public int Count { get => this.sequence.Count; }

		/// <summary>
		/// Returns the live sequence itself, so edits made through the result show up in this
		/// collection.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}

		public override IDataSourceSequence ExportData()
		{
			return this.sequence;
		}

		public void ImportData(IDataSource data)
		{
			this.ImportData(data, true);
		}

		public void ImportData(IDataSource data, bool copy)
		{
			// Wraps a single node as a one-element sequence so both branches below work on a
			// sequence.
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[]{(IDataSourceNode)data});

			// Copy if requested
			if (copy)
			{
				// Anything that is neither a node nor a sequence is rejected.
				if (!(data is IDataSourceSequence))
					throw new System.InvalidCastException();

				XmlSequence newData = new XmlSequence(false);
				newData.ImportData(data as IDataSourceSequence);

				this.sequence = newData;
			}
			else
			{
				// Without copying, the collection adopts the caller's object; the cast throws
				// unless it is an XmlSequence.
				this.sequence = (XmlSequence)data;
			}
		}

		public override Schema Schema { get => this.sequence.Schema; set => this.sequence.Schema = value; }

		public override string SchemaElementName { get => this.sequence.SchemaElementName; set => this.sequence.SchemaElementName = value; }

		// individual items
		public FieldDefinitionWorkflows this[int index]
		{
			get
			{
				// Index 1 reads sequence[0]; a new wrapper is built on every read, with copy set
				// to false.
				FieldDefinitionWorkflows i = new FieldDefinitionWorkflows(this.sequence[index- 1] as IDataSource, false);

				return i;
			}

			set
			{
				// The status is set before export, so the value written back is the one already
				// marked Changed.
				value.ChangeStatus = ChangeStatus.Changed;

				this.sequence[index - 1] = value.ExportData();
			}
		}

		#region Collection methods
		public void Add(FieldDefinitionWorkflows item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;

			this.sequence.Add(item.ExportData());
		}

		public FieldDefinitionWorkflows Find(FieldDefinitionWorkflows.BaseField field, object val)
		{
			// Yields null when the sequence's Find result is not a node.
			IDataSourceNode idsn = this.sequence.Find(field, val) as IDataSourceNode;
			if (idsn == null)
				return null;

			return new FieldDefinitionWorkflows(idsn, false);
		}
		public void Insert(int position, FieldDefinitionWorkflows item)
		{
			item.ChangeStatus = ChangeStatus.New;

			// Unlike the indexer, the position is passed through without shifting by one.
			this.sequence.Insert(position, item.ExportData());
		}

		public void Remove(FieldDefinitionWorkflows item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;

			// Removal matches on the exported data; IndexOf uses the same comparison.
			this.sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionWorkflows item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}
		#endregion

		public FieldDefinitionWorkflowsSequence GetChanges()
		{
			// Built with the parameterless constructor, so no schema is assigned to the result.
			FieldDefinitionWorkflowsSequence changes = new FieldDefinitionWorkflowsSequence();
			changes.ChangesOnly = true;

			foreach (IDataSourceNode idsn in this.sequence)
			{
				FieldDefinitionWorkflows item = new FieldDefinitionWorkflows(idsn);
				// Items with a status other than Original are kept, and Add then marks each copied
				// item as New.
				if (item.ChangeStatus != ChangeStatus.Original)
					changes.Add(item.GetChanges());
			}

			return changes;
		}
		#endregion 
	}

}
