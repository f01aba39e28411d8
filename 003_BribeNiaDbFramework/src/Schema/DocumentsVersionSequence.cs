/*
 * Keeps DocumentsVersion nodes in an XmlSequence and exposes them as a typed, 1-based list that
 * stamps each item with a change status when it is added, inserted, replaced or removed. A
 * constructor either starts an empty sequence, binds one to the schema found through the
 * application host, or imports existing data, and ImportData decides whether the wrapped sequence
 * is a private copy or the caller's own instance. GetChanges then walks the elements and gathers
 * only the modified ones into a new sequence flagged ChangesOnly.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ZenriNex;

using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;

	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "DocumentsVersion")]
	[CeliumGenerated]
	public class DocumentsVersionSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		
		// to make it possible to send only changed objects to other processes
		public bool ChangesOnly = false;

		/// <summary>
		/// A null or empty array yields null rather than an empty sequence; otherwise the elements
		/// go through the base AddArray into a sequence with no schema assigned.
		/// </summary>
		public static implicit operator DocumentsVersionSequence(Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			DocumentsVersionSequence res = new DocumentsVersionSequence();
			res.AddArray(arr);
			return res; 
		}
		
		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(DocumentsVersion);
		}
		#region Constructors

		// new data sequence of this type
		public DocumentsVersionSequence(IApplicationRepository app)
		{
			// The sequence has to exist before Schema and SchemaElementName are set, because both
			// setters write directly into it.
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "DocumentsVersion";
		}

		public DocumentsVersionSequence()
		{
			sequence = new XmlSequence();
		}

		public DocumentsVersionSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

		public DocumentsVersionSequence(IDataSource source): this(source, true) 
		{
		}
		public DocumentsVersionSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		#endregion
		public void Sort(bool ascDesc, DocumentsVersion.BaseField field)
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

		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				// A lone node is wrapped as a one-element sequence, so it passes the type check
				// below and, with copy false, the final cast as well.
				data = new XmlSequence(false, new object[] {data});
			}
			
			// With copy, the data is imported into a fresh XmlSequence that replaces the field
			// only once the import is done; without it the caller's instance is adopted as is, so
			// it must be an XmlSequence and later edits here reach it.
			if (copy)
			{
				if(!(data is IDataSourceSequence))throw new InvalidCastException();

				XmlSequence tempseq = new XmlSequence(false);
				tempseq.ImportData(data as IDataSourceSequence);
				sequence = tempseq;
			}
			else
				sequence = (XmlSequence)data;
		}

		public override Schema Schema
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
	#region Indexers

	public DocumentsVersion this[int index]
	{
		get
		{
			// The indexer is 1-based: this[1] reads sequence[0] and this[Count] the last element.
			// The node is wrapped with copy false, so the returned item shares storage with the
			// element.
			DocumentsVersion m=new DocumentsVersion(sequence[index-1] as IDataSource, false);
			return m;
		}
		set
		{
			value.ChangeStatus = ChangeStatus.Updated;
			sequence[index-1] = value.ExportData();
		}
	}
	#endregion

	#region Searching routines
		public void Add(DocumentsVersion item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		public DocumentsVersion Find(DocumentsVersion.BaseField field, object val)
		{
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if (node == null)
				return null;

			return new DocumentsVersion((IDataSource)node, false);
		}
	#endregion
		public void Insert(int position, DocumentsVersion item)
		{
			item.ChangeStatus = ChangeStatus.New;
			// Unlike the indexer, position reaches the underlying Insert without being shifted.
			sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(DocumentsVersion item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(DocumentsVersion item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		public DocumentsVersionSequence GetChanges()
		{
			DocumentsVersionSequence res = new DocumentsVersionSequence();
			res.ChangesOnly = true;
			
			// Each element is rebuilt through the one-argument constructor; items still Unmodified
			// are skipped, the rest are cut down to their changed fields, and Add stamps each kept
			// item New.
			foreach (IDataSourceNode node in sequence)
			{
				DocumentsVersion item = new DocumentsVersion((IDataSource)node);
				
				if (item.ChangeStatus != ChangeStatus.Unmodified)
					res.Add(item.GetChanges());
			}
			
			return res;
		}
		}
}
