/*
 * Holds a list of ActionInputTypesSubmitCodeModule records inside an XmlSequence, and a services
 * class that only keeps the query host. Read accessors wrap the stored node in a new record
 * object, passing false as the copy flag. Add, Insert, indexer set and Remove first stamp a
 * ChangeStatus on the item and then store or remove its exported data. GetChanges walks the stored
 * nodes and keeps only those whose status is not None.
 */
using ZenriNex;
using System;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	public class ActionInputTypesSubmitCodeModuleTypeServices
	{
		private IQueryEngineHost host;
		
		/// <summary>
		/// Each call builds a new services object from app.Host.
		/// </summary>
		public static ActionInputTypesSubmitCodeModuleTypeServices Instance(AppObjects app)
		{
			return new ActionInputTypesSubmitCodeModuleTypeServices(app.Host);
		}

		public ActionInputTypesSubmitCodeModuleTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}

		#region Query methods
		#endregion Query methods



	}
	#region ActionInputTypesSubmitCodeModule sequence

	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ActionInputTypesSubmitCodeModule")]
	public class ActionInputTypesSubmitCodeModuleSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;

		public bool ChangesOnly;

		public static implicit operator ActionInputTypesSubmitCodeModuleSequence(Array arr)
		{
			// A null or empty array yields null rather than an empty sequence.
			if (arr == null || arr.Length == 0)
			{
				return null;
			}
			ActionInputTypesSubmitCodeModuleSequence result = new ActionInputTypesSubmitCodeModuleSequence();
			result.AddArray(arr);
			return result;

		}

		public override XmlSequence GetSequence()
		{
			return this.sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof(ActionInputTypesSubmitCodeModule);
		}

		public ActionInputTypesSubmitCodeModuleSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			// The sequence must already exist here, because Schema and SchemaElementName forward
			// to it.
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ActionInputTypesSubmitCodeModule";

		}

		public ActionInputTypesSubmitCodeModuleSequence()
		{
			this.sequence = new XmlSequence();
		}

		public ActionInputTypesSubmitCodeModuleSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence(seq);
		}

		public ActionInputTypesSubmitCodeModuleSequence(IDataSource source) : this(source, true)
		{
		}

		public ActionInputTypesSubmitCodeModuleSequence(IDataSource source, bool copy)
		{
			// The sequence field is only assigned inside ImportData.
			this.ImportData(source, copy);
		}

		public void Sort(bool ascDesc, BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule.BaseField field)
		{
			// The field object becomes its field name through BaseField's implicit string
			// conversion.
			base.Sort(ascDesc, (string)field);
		}

		public int Count
		{
			get
			{
				return this.sequence.Count;
			}
		}

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			// Both ExportData forms return the live sequence itself, so changes made through it
			// show up here.
			return this.sequence;
		}

		public override IDataSourceSequence ExportData()
		{
			return this.sequence;
		}


		public void ImportData(ZenriNex.IDataSource data)
		{
			this.ImportData(data, true);
		}

		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			if (data is ZenriNex.IDataSourceNode)
			{
				// A single node is wrapped in a one-element sequence, so both branches below can
				// accept it.
				data = new ZenriNex.XmlSequence(false, new object[] { data });
			}
			if (copy)
			{
				if (!(data is ZenriNex.IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData(data as ZenriNex.IDataSourceSequence);
				this.sequence = newSeq;
			}
			else
			{
				// Without copying, data must be an XmlSequence, or this cast throws
				// InvalidCastException.
				this.sequence = (XmlSequence)data;
			}
		}

		public override ZenriNex.Schema Schema
		{
			get
			{
				// Schema and element name live on the current sequence, so they follow whichever
				// sequence ImportData installed.
				return this.sequence.Schema;
			}
			set
			{
				this.sequence.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return this.sequence.SchemaElementName;
			}
			set
			{
				this.sequence.SchemaElementName = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute()]
		public ActionInputTypesSubmitCodeModule this[int index]
		{
			get
			{
				// The index is 1-based: this[1] reads sequence[0].
				object objTmp = this.sequence[index - 1];
				ActionInputTypesSubmitCodeModule obj = new ActionInputTypesSubmitCodeModule(objTmp as IDataSource, false);
				return obj;
			}
			set
			{
				// Marks the item as Update, then overwrites the slot in place through the
				// ArrayList view.
				value.ChangeStatus = ChangeStatus.Update;
				((System.Collections.ArrayList)this.sequence)[index - 1] = value.ExportData();
			}
		}

		public void Add(BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule item)
		{
			// The status is set before export, and GetChanges later reads it back from each stored
			// node.
			item.ChangeStatus = ChangeStatus.Insert;
			this.sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Searches the array for a specified item and returns the first found
		/// </summary>
		/// <param name="field">The field to search on</param>
		/// <param name="val">The value that you are searching for</param>
		/// <returns>Returns the first instance of a match, null if not found</returns>
		public BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule Find(BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule.BaseField field, object val)
		{
			// A result that is not an IDataSourceNode is treated as not found.
			IDataSourceNode child = this.sequence.Find((string)field, val) as IDataSourceNode;
			if (child == null)
			{
				return null;
			}
			return new BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule(child, false);
		}


		public void Insert(int position, BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule item)
		{
			item.ChangeStatus = ChangeStatus.Insert;
			((System.Collections.ArrayList)sequence).Insert(position, item.ExportData());
		}

		public void Remove(BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule item)
		{
			item.ChangeStatus = ChangeStatus.Remove;
			// Once removed, the item is no longer in the sequence, so GetChanges, which walks only
			// stored nodes, does not report it.
			this.sequence.Remove(item.ExportData());
		}


		public int IndexOf(BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule item)
		{
			// Returns a 0-based position, so the first item gives 0 but is read as this[1].
			return this.sequence.IndexOf(item.ExportData());
		}
		public ActionInputTypesSubmitCodeModuleSequence GetChanges()
		{
			ActionInputTypesSubmitCodeModuleSequence chgObj = new ActionInputTypesSubmitCodeModuleSequence();
			// The result is flagged ChangesOnly and holds each changed record's own GetChanges
			// output.
			chgObj.ChangesOnly = true;
			foreach (IDataSourceNode obj in this.sequence)
			{
				BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule seqItem = new BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule(obj);
				// Records with status None are skipped, so a sequence with no edits gives an empty
				// result.
				if (seqItem.ChangeStatus != ChangeStatus.None)
				{
					chgObj.Add(seqItem.GetChanges());
				}
			}
			return chgObj;
		}
	}
	#endregion ActionInputTypesSubmitCodeModule sequence
}
