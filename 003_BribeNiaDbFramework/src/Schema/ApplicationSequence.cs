/*
 * Wraps an XmlSequence of Application records as a typed list. Constructors and ImportData fill
 * the private sequence, and the indexer, Add, Insert, Remove, Find and IndexOf convert between
 * Application objects and raw nodes. Each call that changes the list stamps a ChangeStatus on the
 * item before storing or removing its exported data, and GetChanges reads that status back. Schema
 * and SchemaElementName live on the wrapped sequence, so replacing it through ImportData replaces
 * them too.
 */
using System;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Application")]
	public class ApplicationSequence : BaseSequence, ZenriNex.IProvidesSchema, ISupportsSaxda
	{
		XmlSequence sequence;
		public bool ChangesOnly;
		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence; other arrays
		/// are handed to AddArray from the base class.
		/// </summary>
		public static implicit operator ApplicationSequence(Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			ApplicationSequence s = new ApplicationSequence();
			s.AddArray(arr);
			return s;
		}
		
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
		
		public override Type GetNodeType()
		{
			return typeof(Application);
		}
		
		/// <summary>
		/// Looks up the schema through the repository's host and names the element, so the new,
		/// empty sequence carries its schema from the start.
		/// </summary>
		public ApplicationSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "Application";
		}
		
		public ApplicationSequence()
		{
			sequence = new XmlSequence();
		}
		
		public ApplicationSequence(ZenriNex.IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}
		
		public ApplicationSequence(IDataSource source) : this(source, true)
		{
		}
		
		/// <summary>
		/// No sequence is created first; ImportData always assigns one.
		/// </summary>
		public ApplicationSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		// sort sequence by field
		public void Sort(bool ascDesc, Application.BaseField field)
		{
			base.Sort(ascDesc, (string)field);
		}
		
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}
		
		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-element sequence so that the steps below only deal
			// with sequences.
			if (data is IDataSourceNode) data = new XmlSequence(false, new object[] { data });
			

			// With copy the records go into a fresh XmlSequence; without it the given object
			// itself becomes the storage, and the cast below throws unless it is an XmlSequence.
			if (copy)
			{
				if (!(data is IDataSourceSequence)) // shouldn't get here
					throw new InvalidCastException();
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData(data as IDataSourceSequence);
				sequence = seq;
			}
			else sequence = (XmlSequence)data;
		}
		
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
		
		/// <summary>
		/// Indexes are one-based: index 1 reads sequence[0]. The getter wraps the stored node
		/// without copying, and the setter marks the value Modified before storing it.
		/// </summary>
		public Application this[int index]    // Indexer property
		{
			get
			{
				Application item = new Application(sequence[index - 1] as IDataSource, false);
				return item;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] =  value.ExportData();
			}
		}
		
		/// <summary>
		/// Add and Insert mark the item New and Remove marks it Deleted before its data is stored
		/// or removed.
		/// </summary>
		public void Add(Application item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		public Application Find(Application.BaseField field, object val)
		{
			IDataSourceNode data = sequence.Find(field, val) as IDataSourceNode;
			if (data == null) return null;
			return new Application((ZenriNex.IDataSource)data, false);
		}

		/// <summary>
		/// position is passed to the sequence unchanged, without the indexer's one-based shift.
		/// </summary>
		public void Insert(int position, Application item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(Application item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(Application item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Collects a change record for each entry whose status is not NoChange into a new sequence
		/// flagged ChangesOnly; Add then stamps each of those records New.
		/// </summary>
		public ApplicationSequence GetChanges()
		{
			ApplicationSequence temp = new ApplicationSequence();
			temp.ChangesOnly = true;
			foreach (IDataSourceNode item in this.sequence)
			{
				Application one = new Application(item);
				if (one.ChangeStatus != ChangeStatus.NoChange)
				{
					temp.Add(one.GetChanges());
				}
			}
			return temp;
		}
	}
}
