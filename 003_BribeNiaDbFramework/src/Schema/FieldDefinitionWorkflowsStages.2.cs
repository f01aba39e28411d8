/*
 * Gives a typed, 1-based collection view over an XmlSequence of FieldDefinitionWorkflowsStages
 * nodes. It exports items into the sequence on write and wraps stored nodes on read. Adding,
 * inserting, removing and replacing an item first set its change status, and GetChanges gathers
 * the non-Original items into a fresh collection. Schema and element name are kept on the sequence
 * itself, so the sequence is created before they are assigned. A small services class alongside
 * keeps only the query-engine host it is given.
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

	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflowsStages")]
	[CeliumGenerated()]
	public class FieldDefinitionWorkflowsStagesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Holds every stored node; null until a constructor or ImportData fills it.
		/// </summary>
		private XmlSequence sequence = null;

		public bool ChangesOnly = false;

		/// <summary>
		/// Null or empty input produces null instead of an empty collection; any other array goes
		/// through the base AddArray.
		/// </summary>
		public static implicit operator  FieldDefinitionWorkflowsStagesSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;

			FieldDefinitionWorkflowsStagesSequence apps = new FieldDefinitionWorkflowsStagesSequence();
			apps.AddArray(arr);
			return apps;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionWorkflowsStages);
		}

	
		public FieldDefinitionWorkflowsStagesSequence(IApplicationRepository app)
		{
			// Must come before the Schema and SchemaElementName assignments, which forward to this
			// sequence.
			sequence = new XmlSequence();
			
			IQueryEngineHost host = app.Host;

			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionWorkflowsStages";
			
		}

	    public FieldDefinitionWorkflowsStagesSequence()
		{
			sequence = new XmlSequence();
		}


		public FieldDefinitionWorkflowsStagesSequence(IDataSourceSequence seq)
		{
			// Wraps the given sequence in a new XmlSequence rather than keeping the caller's
			// object.
			sequence = new XmlSequence(seq);
		}


		public FieldDefinitionWorkflowsStagesSequence(IDataSource source)
			: this(source, true)
		{
		}

		public FieldDefinitionWorkflowsStagesSequence(IDataSource source, bool copy)
		{
			// Leaves all assignment of the sequence to ImportData.
			this.ImportData(source, copy);
		}

		#region Sorting
		public void Sort(bool ascDesc,  FieldDefinitionWorkflowsStages.BaseField field)
		{		
			// BaseField converts to its name string, so the sort receives a direction flag and a
			// field name.
			base.Sort(new object[]{ascDesc, (string)field});
		}
		#endregion

    #region ISupportsSaxda Members
		public int Count { get => this.sequence.Count; }

		/// <summary>
		/// Both ExportData overloads return the stored sequence itself, not a copy.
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
			// Turns a lone node into a one-element sequence so both the copying and the adopting
			// path can handle it.
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[]{(IDataSourceNode)data});

			// Copy if requested
			if (copy)
			{
				// Non-sequence input here throws InvalidCastException.
				if (!(data is IDataSourceSequence))
					throw new System.InvalidCastException();

				// Copying builds a new XmlSequence and imports into it, so later edits do not
				// reach the source.
				XmlSequence newData = new XmlSequence(false);
				newData.ImportData(data as IDataSourceSequence);

				this.sequence = newData;
			}
			else
			{
				// Shares the caller's object directly; only an XmlSequence passes this cast.
				this.sequence = (XmlSequence)data;
			}
		}

		public override Schema Schema { get => this.sequence.Schema; set => this.sequence.Schema = value; }

		public override string SchemaElementName { get => this.sequence.SchemaElementName; set => this.sequence.SchemaElementName = value; }

		// individual items
		public FieldDefinitionWorkflowsStages this[int index]
		{
			get
			{
				// 1-based: index 3 reads sequence[2]. Each read returns a fresh wrapper built with
				// copy set to false.
				FieldDefinitionWorkflowsStages i = new FieldDefinitionWorkflowsStages(this.sequence[index- 1] as IDataSource, false);

				return i;
			}

			set
			{
				// Marks the item Changed before exporting it into slot index - 1.
				value.ChangeStatus = ChangeStatus.Changed;

				this.sequence[index - 1] = value.ExportData();
			}
		}

		#region Collection methods
		public void Add(FieldDefinitionWorkflowsStages item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;

			this.sequence.Add(item.ExportData());
		}

		public FieldDefinitionWorkflowsStages Find(FieldDefinitionWorkflowsStages.BaseField field, object val)
		{
			// Returns null if the underlying search does not produce a node.
			IDataSourceNode idsn = this.sequence.Find(field, val) as IDataSourceNode;
			if (idsn == null)
				return null;

			return new FieldDefinitionWorkflowsStages(idsn, false);
		}
		public void Insert(int position, FieldDefinitionWorkflowsStages item)
		{
			item.ChangeStatus = ChangeStatus.New;

			// The position goes to the sequence unchanged, with no 1-based adjustment.
			this.sequence.Insert(position, item.ExportData());
		}

		public void Remove(FieldDefinitionWorkflowsStages item)
		{
			// Marked Deleted, then removed by matching its exported data.
			item.ChangeStatus = ChangeStatus.Deleted;

			this.sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionWorkflowsStages item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}
		#endregion

		public FieldDefinitionWorkflowsStagesSequence GetChanges()
		{
			// A parameterless instance, so the changes collection carries no schema.
			FieldDefinitionWorkflowsStagesSequence changes = new FieldDefinitionWorkflowsStagesSequence();
			changes.ChangesOnly = true;

			foreach (IDataSourceNode idsn in this.sequence)
			{
				FieldDefinitionWorkflowsStages item = new FieldDefinitionWorkflowsStages(idsn);
				// Original items are skipped; each remaining item's changes are added, which sets
				// their status to New.
				if (item.ChangeStatus != ChangeStatus.Original)
					changes.Add(item.GetChanges());
			}

			return changes;
		}
		#endregion 
	}

		#region Services
	[CeliumGenerated()]
	public class FieldDefinitionWorkflowsTypeServices
	{
		/// <summary>
		/// Stored by the constructor; no other member appears in the class.
		/// </summary>
		private IQueryEngineHost host;
		public static FieldDefinitionWorkflowsTypeServices Instance(AppObjects app) {return new FieldDefinitionWorkflowsTypeServices(app.Host);}
		public FieldDefinitionWorkflowsTypeServices(IQueryEngineHost host){this.host = host;}
		
	}

		#endregion

}
