/*
 * Wraps an XmlSequence of FieldDefinitionFeaturesLinkFields records as a typed collection. Items
 * are stored as their exported data sources and rebuilt as typed wrappers on each read through the
 * indexer or Find. Add, Insert, Remove and the indexer setter stamp a ChangeStatus on the item
 * before touching the sequence. Schema and SchemaElementName live on the inner sequence, so it has
 * to exist before they are set. GetChanges walks the stored nodes and collects change-only copies
 * of those whose status is not None.
 */
using System;
using System.Xml;
using System.Collections;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[System.Xml.Serialization.XmlType(TypeName="FieldDefinitionFeaturesLinkFields", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27"), CeliumGenerated]
	public class FieldDefinitionFeaturesLinkFieldsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
		private XmlSequence sequence;

		/// <summary>
		/// A null or zero-length array converts to null rather than to an empty sequence; otherwise
		/// the elements go through AddArray on a fresh empty sequence.
		/// </summary>
		public static implicit operator FieldDefinitionFeaturesLinkFieldsSequence(Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			FieldDefinitionFeaturesLinkFieldsSequence newSeq = new FieldDefinitionFeaturesLinkFieldsSequence();
			newSeq.AddArray(arr);
			return newSeq;
		}

        public override XmlSequence GetSequence()
        {
        	return this.sequence;
        }

        public override Type GetNodeType()
        {
        	return typeof(FieldDefinitionFeaturesLinkFields);
        }

		public FieldDefinitionFeaturesLinkFieldsSequence(IApplicationRepository app)
		{
            // The sequence is created first because the Schema and SchemaElementName setters below
            // write straight through to it.
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "FieldDefinitionFeaturesLinkFields";
		}

		public FieldDefinitionFeaturesLinkFieldsSequence()
		{
			this.sequence = new XmlSequence();
		}

		public FieldDefinitionFeaturesLinkFieldsSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence((ICollection)seq);
		}

		public FieldDefinitionFeaturesLinkFieldsSequence(IDataSource source) : this(source, true) {}

		/// <summary>
		/// No sequence is built here; ImportData assigns this.sequence in both its copy and share
		/// branches.
		/// </summary>
		public FieldDefinitionFeaturesLinkFieldsSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}

		/// <summary>
		/// Sort receives a two-element object array: the direction flag and the field name obtained
		/// from the BaseField's string conversion.
		/// </summary>
		public void Sort(bool ascDesc, FieldDefinitionFeaturesLinkFields.BaseField field)
		{
			this.Sort(new object[] {ascDesc, (string)field});
		}

		public int Count
		{
			get
			{
				return this.sequence.Count;
			}
		}

		/// <summary>
		/// Set to true on sequences returned by GetChanges; nothing in this class reads it.
		/// </summary>
		public bool ChangesOnly;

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
			// A single node is wrapped in a one-element sequence so both branches below deal with
			// sequences.
			if (data is ZenriNex.IDataSourceNode)
				data = new ZenriNex.XmlSequence(false, new object[] {data});

			// With copy, the data is imported into a new XmlSequence, and any source that is
			// neither a node nor a sequence raises InvalidCastException. Without copy, the source
			// object itself becomes the backing store, so the cast fails unless it is an
			// XmlSequence, and later edits are shared with the caller.
			if (copy)
			{
				if (!(data is ZenriNex.IDataSourceSequence))
					throw new System.InvalidCastException();

				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData(data as ZenriNex.IDataSourceSequence);
				this.sequence = newSeq;
			}
			else
			{
				this.sequence = (XmlSequence)data;
			}
		}

		public override ZenriNex.Schema Schema
		{
			get
			{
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

		/// <summary>
		/// The index is one-based: index 1 reads sequence[0]. Each get builds a new wrapper over
		/// the stored node, so two reads of the same index return distinct objects.
		/// </summary>
		public FieldDefinitionFeaturesLinkFields this[int index] 
		{
			get 
			{ 
							
						FieldDefinitionFeaturesLinkFields rmc = new FieldDefinitionFeaturesLinkFields(this.sequence[index - 1] as IDataSource, false);
							
			
				return rmc;
			}
			set 
			{ 
				// The item is marked Updated before its exported data replaces the slot.
				value.ChangeStatus = ChangeStatus.Updated;
				this.sequence[index - 1] = value.ExportData();
			}
		}

		public void Add(FieldDefinitionFeaturesLinkFields item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			this.sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when the inner lookup finds nothing or returns something that is not a
		/// node.
		/// </summary>
		public FieldDefinitionFeaturesLinkFields Find(FieldDefinitionFeaturesLinkFields.BaseField field, object val) 
		{ 

			IDataSourceNode n = this.sequence.Find((string)field, val) as IDataSourceNode;

			if (n == null) return null;
			return new FieldDefinitionFeaturesLinkFields(n, false);
		}

		public void Insert(int position, FieldDefinitionFeaturesLinkFields item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			this.sequence.Insert(position, item.ExportData());
		}

		public void Remove(FieldDefinitionFeaturesLinkFields item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionFeaturesLinkFields item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each stored node is wrapped with the one-argument constructor and kept only if its
		/// ChangeStatus is not None. Its GetChanges copy is then added, and the result is flagged
		/// ChangesOnly.
		/// </summary>
		public FieldDefinitionFeaturesLinkFieldsSequence GetChanges()
		{
			FieldDefinitionFeaturesLinkFieldsSequence changeSeq = new FieldDefinitionFeaturesLinkFieldsSequence();
			changeSeq.ChangesOnly = true;
		
			foreach(IDataSourceNode datanode in this.sequence)
			{
				FieldDefinitionFeaturesLinkFields filterItem = new FieldDefinitionFeaturesLinkFields(datanode as IDataSource);
				if (filterItem.ChangeStatus != ChangeStatus.None)
					changeSeq.Add(filterItem.GetChanges());
			}

			return changeSeq;
		}
    }
}
