/*
 * Wraps a ZenriNex.XmlSequence of FieldDefinitionFeaturesAssignmentOptions nodes as a typed list.
 * Every member reads or replaces the private sequence field, so schema, count and exported data
 * all follow whichever sequence a constructor or ImportData assigned last. Add, Insert, Remove and
 * the indexer setter stamp a ChangeStatus on the item before touching the sequence. GetChanges
 * later keeps only the nodes whose status is not NA.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// App Object wrapper for FieldDefinitionFeaturesAssignmentOptions schema.
	/// </summary>
	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesAssignmentOptions")]
	public class FieldDefinitionFeaturesAssignmentOptionsSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private ZenriNex.XmlSequence sequence;
		public bool ChangesOnly = false;
		public static implicit operator FieldDefinitionFeaturesAssignmentOptionsSequence(System.Array arr)
		{ 
			// A null or empty array yields null, not an empty sequence.
			if (arr == null || arr.Length == 0)
			{ 
				return null;
			}
			else
			{
				FieldDefinitionFeaturesAssignmentOptionsSequence seq = new FieldDefinitionFeaturesAssignmentOptionsSequence();
				seq.AddArray(arr);
				return seq;
			}
			}
		public override ZenriNex.XmlSequence GetSequence()
		{
			return this.sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof(FieldDefinitionFeaturesAssignmentOptions);
		}

		public FieldDefinitionFeaturesAssignmentOptionsSequence(ZenriNex.IApplicationRepository app)
		{
			// The sequence must exist before Schema and SchemaElementName are set, because both
			// setters write straight into it.
			this.sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = @"FieldDefinitionFeaturesAssignmentOptions";
		}


		public FieldDefinitionFeaturesAssignmentOptionsSequence()
		{
			this.sequence = new ZenriNex.XmlSequence();
		}
		public FieldDefinitionFeaturesAssignmentOptionsSequence(ZenriNex.IDataSourceSequence seq)
		{
			this.sequence = new ZenriNex.XmlSequence(seq);
		}

		public FieldDefinitionFeaturesAssignmentOptionsSequence(ZenriNex.IDataSource source): this(source, true)
		{
		}
		/// <summary>
		/// No sequence is created here; ImportData assigns it.
		/// </summary>
		public FieldDefinitionFeaturesAssignmentOptionsSequence(ZenriNex.IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}

		public void Sort(bool ascDesc, FieldDefinitionFeaturesAssignmentOptions.BaseField field)
		{
			this.Sort(new object[]{ascDesc, (string)field});
		}
		/// <summary>
		/// Counts every node in the underlying sequence, whatever its change status.
		/// </summary>
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}

		#region ISupportsSaxda Members


		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		#endregion
		#region IDataSourceBase Members


		/// <summary>
		/// Both ExportData forms return the live sequence field itself, so changes made through the
		/// result show up here.
		/// </summary>
		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return this.sequence;
		}

		#endregion

		#region IDataSourceWritable Members


		public void ImportData(ZenriNex.IDataSource data)
		{
			this.ImportData(data, true);

		}
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			// Handle a node.
			if (data is ZenriNex.IDataSourceNode)
			{
				// A single node is wrapped in a one-element sequence so that both branches below
				// only deal with sequences.
				data = new ZenriNex.XmlSequence(false, new object[] { data });
			}

			if (copy)
			{
				// Copying accepts only sequences; any other source raises InvalidCastException.
				if (!(data is ZenriNex.IDataSourceSequence)) throw(new System.InvalidCastException());
				ZenriNex.XmlSequence seq = new ZenriNex.XmlSequence(false);
				seq.ImportData(data as ZenriNex.IDataSourceSequence);
				this.sequence = seq;
			}
			else
			{
				// Without copy, the caller's object becomes this sequence and is shared with the
				// caller, so the cast throws unless data is an XmlSequence.
				this.sequence = (ZenriNex.XmlSequence)data;
			}
		}
	#endregion
	#region ISchemaNode Members

		public override ZenriNex.Schema Schema
		{ 
			get
			{ 
				return this.sequence.Schema;
			}
			set{ this.sequence.Schema = value;}
		}



		public override string SchemaElementName
		{
			get { return this.sequence.SchemaElementName;}
			set 	{ this.sequence.SchemaElementName = value;}
		}

	#endregion
		public FieldDefinitionFeaturesAssignmentOptions this[int index]
		{get
			{
				// Indexes are one-based: this[1] reads sequence[0]. The returned wrapper is built
				// with copy set to false over the stored node.
				FieldDefinitionFeaturesAssignmentOptions o = 
					new FieldDefinitionFeaturesAssignmentOptions(this.sequence[index - 1] as ZenriNex.IDataSource, false); 
				return o;

			}set
			 {
				 // The item is marked Edit before its exported data replaces the element at index
				 // - 1.
				 value.ChangeStatus = ZenriNex.ChangeStatus.Edit;
				 this.sequence[index - 1] = value.ExportData();}}
		public void Add(FieldDefinitionFeaturesAssignmentOptions item)
		{
			// Adding marks the item New, which GetChanges later treats as a change.
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public FieldDefinitionFeaturesAssignmentOptions Find(FieldDefinitionFeaturesAssignmentOptions.BaseField field, object val)
		{

			// Null comes back both when nothing matches and when the match is not a node.
			ZenriNex.IDataSourceNode item = sequence.Find(field, val) as ZenriNex.IDataSourceNode;
			if (item == null) return null;
			return new FieldDefinitionFeaturesAssignmentOptions(item, false);
	
		}
		public void Insert(int position, FieldDefinitionFeaturesAssignmentOptions item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(FieldDefinitionFeaturesAssignmentOptions item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Remove;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionFeaturesAssignmentOptions item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		public FieldDefinitionFeaturesAssignmentOptionsSequence GetChanges()
		{
			FieldDefinitionFeaturesAssignmentOptionsSequence seq = new FieldDefinitionFeaturesAssignmentOptionsSequence();
			seq.ChangesOnly = true;
			// Each node is rewrapped, and only those with a status other than NA are kept; each
			// kept node contributes its own GetChanges result.
			foreach (ZenriNex.IDataSourceNode n in this.sequence)
			{
				FieldDefinitionFeaturesAssignmentOptions o = new FieldDefinitionFeaturesAssignmentOptions(n);

				// Only include changed nodes
				if (o.ChangeStatus != ZenriNex.ChangeStatus.NA)
				{
					seq.Add(o.GetChanges());
				}
			}

			return seq;
		}
	}
}
