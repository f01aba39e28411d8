/*
 * Holds an ordered collection of _ViewBy records in an XmlSequence, with the schema and element
 * name stored on that sequence. Items go in and out as exported data. The indexer and Find wrap
 * stored nodes in new _ViewBy objects, while Add, Insert, Remove and the indexer setter stamp a
 * ChangeStatus on the item before storing its data. GetChanges walks the sequence and collects the
 * partial copy of every changed record.
 */
using System;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

// _ViewBy sequence

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "_ViewBy")]
	public class _ViewBySequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly = false;

		public static implicit operator _ViewBySequence (System.Array arr) 
		{
			// A null or empty array converts to null, not to an empty sequence; otherwise the
			// elements are appended through AddArray.
			if (arr == null || arr.Length == 0)
			{
				return null;
			}

			_ViewBySequence seq = new _ViewBySequence();
			seq.AddArray(arr);
			return seq;
		}
		
		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(_ViewBy);
		}
		
		public _ViewBySequence(IApplicationRepository app): base()
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
		 	Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "_ViewBy";
		}
	
		public _ViewBySequence(): base()
		{
			sequence = new XmlSequence();
		}
		
		public _ViewBySequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

		public _ViewBySequence(IDataSource source):
			this(source, true)
		{}
		
		public _ViewBySequence(IDataSource source, bool copy)
		{
			// ImportData assigns sequence in both branches, so no XmlSequence is created here
			// first.
			ImportData(source, copy);
		}
		
		public void Sort(bool ascDesc, _ViewBy.BaseField field)
		{
			base.Sort(ascDesc, (string) field);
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

		override public IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}
		
		public void ImportData(IDataSource data, bool copy)
		{
			// A lone node is first wrapped as a one-element sequence. Copying requires a sequence
			// source and otherwise throws InvalidCastException. Without copying, the source must
			// be an XmlSequence and becomes this object's storage.
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[]{data});
			}

			if (copy)
			{
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();

				XmlSequence seq = new XmlSequence(false);
				seq.ImportData(data as IDataSourceSequence);
				sequence = seq;
			}
			else
			{
				sequence = (XmlSequence) data;
			}
		}
		
		override public Schema Schema 
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}
		
		override public string SchemaElementName 
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
		

		/// <summary>
		/// The index is 1-based: this[1] reads sequence[0]. The setter marks the item Updated
		/// before storing its exported data.
		/// </summary>
		public _ViewBy this[int index]
		{
			get
			{
				_ViewBy item = new _ViewBy(sequence[index-1] as IDataSource, false);
				return item;
			}
			set 
			{ 
				value.ChangeStatus =  ChangeStatus.Updated;
				sequence[index-1] = value.ExportData(); 
			}
		}

		public void Add(_ViewBy item)
		{ 
			item.ChangeStatus =  ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		public _ViewBy Find(_ViewBy.BaseField field, object val)
		{
			IDataSourceNode n = sequence.Find(field, val) as IDataSourceNode;
			if ( n == null )
			{ 
				return null;
			}
			return new _ViewBy(n, false);
		}
		
		public void Insert(int position, _ViewBy item)
		{
			item.ChangeStatus =  ChangeStatus.New;
			// position is passed to XmlSequence.Insert unchanged, without the indexer's minus-one
			// offset.
			sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(_ViewBy item)
		{
			item.ChangeStatus =  ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(_ViewBy item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Each node is read into a new _ViewBy. Entries that are not Unchanged contribute their
		/// GetChanges result, which Add then marks New. Unchanged entries are skipped, so a
		/// sequence with no edits yields an empty result rather than null.
		/// </summary>
		public _ViewBySequence GetChanges()
		{
			_ViewBySequence cs = new _ViewBySequence();
			cs.ChangesOnly = true;
			
			foreach (IDataSourceNode node in sequence)
			{
				_ViewBy dataEntry = new _ViewBy(node);
				if(dataEntry.ChangeStatus != ChangeStatus.Unchanged)
				{
					cs.Add(dataEntry.GetChanges());
				}
			}

			return cs;
		}
	}
}
