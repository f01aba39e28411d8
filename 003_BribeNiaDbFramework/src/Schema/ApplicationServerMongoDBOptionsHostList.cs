/*
 * Wraps an XmlSequence of ApplicationServerMongoDBOptionsHostList nodes as a typed, 1-based list
 * that tracks a change status for each item. A sequence can be built empty, around an existing
 * data source sequence, from an array through an implicit conversion, or by importing data. Every
 * other member reads or writes the single sequence field. Add and Insert mark items New, the
 * indexer setter marks them Modified, and Remove marks them Deleted before the underlying sequence
 * is touched. GetChanges then walks the sequence and collects a changes-only copy of each item
 * whose status is not Original.
 */
using ZenriNex;
using System;
using System.Xml;

namespace BribeNia.DbFramework.Schema
{
    using Schema = ZenriNex.Schema;
    [CeliumGenerated]
    public class ApplicationServerMongoDBOptionsHostListTypeServices
    {
        /// <summary>
        /// Host captured at construction; nothing else in this type reads it.
        /// </summary>
        private IQueryEngineHost host;

        /// <summary>
        /// Builds a services instance bound to the application's host; every call returns a new
        /// object.
        /// </summary>
        public static ApplicationServerMongoDBOptionsHostListTypeServices Instance(AppObjects app)
        {
            return new ApplicationServerMongoDBOptionsHostListTypeServices(app.Host);
        }

        public ApplicationServerMongoDBOptionsHostListTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }    

	#region Sequence Information Property ApplicationServerMongoDBOptionsHostList

	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationServerMongoDBOptionsHostList")]
	public class ApplicationServerMongoDBOptionsHostListSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		#region constructors

		/// <summary>
		/// Backing store for all items; the schema properties, Count, ExportData and the indexer
		/// all delegate to it, and each constructor sets it either directly or through ImportData.
		/// </summary>
		private XmlSequence sequence;
		
		/// <summary>
		/// Set to true on the sequence that GetChanges builds.
		/// </summary>
		public bool ChangesOnly;

        /// <summary>
        /// A null or empty array yields null rather than an empty sequence; otherwise each element
        /// is added through the base AddArray.
        /// </summary>
        public static implicit operator ApplicationServerMongoDBOptionsHostListSequence(System.Array arr)
        {
            if (arr == null || arr.Length == 0)
                return null;

            var coll = new ApplicationServerMongoDBOptionsHostListSequence();
            coll.AddArray(arr);
            return coll;
		}

		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof (ApplicationServerMongoDBOptionsHostList);
		}

		/// <summary>
		/// Binds the sequence to the schema found under this type's fixed namespace key, so Schema
		/// and SchemaElementName are filled; the other constructors leave them to whatever data
		/// they wrap or import.
		/// </summary>
		public ApplicationServerMongoDBOptionsHostListSequence(ZenriNex.IApplicationRepository app)
		{
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationServerMongoDBOptionsHostList";
		}

		public ApplicationServerMongoDBOptionsHostListSequence()
		{
            sequence = new XmlSequence();
		}

		public ApplicationServerMongoDBOptionsHostListSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

		public ApplicationServerMongoDBOptionsHostListSequence(IDataSource source) : this(source, true)
		{
		}

		public ApplicationServerMongoDBOptionsHostListSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		#endregion

		/// <summary>
		/// The base sort receives a two-element array: the direction flag, then the field name from
		/// the field's string conversion.
		/// </summary>
		public void Sort(bool ascDesc, ApplicationServerMongoDBOptionsHostList.BaseField field)
		{
			base.Sort(new object[] {ascDesc, (string) field});
		}
            
		public int Count { get { return sequence.Count; } }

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
        
		/// <summary>
		/// A single node is first wrapped in a one-item sequence so both shapes are handled alike.
		/// With copy true the items are imported into a fresh XmlSequence, and anything that is
		/// still not a sequence throws InvalidCastException. With copy false the data itself
		/// becomes the store, and the cast throws unless it is an XmlSequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[] { data });
			}

			if(copy) 
                if (!(data is IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				else
				{
					var seq = new XmlSequence(false);
				    seq.ImportData((IDataSourceSequence) (data as IDataSourceSequence));
				    sequence = seq;
				}
			
			else sequence = (XmlSequence) data;
		}

		public override Schema Schema
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
            
		/// <summary>
		/// The index is 1-based: this[1] reads sequence[0]. The getter wraps the stored node with
		/// the copy flag false, and the setter marks the value Modified before storing its exported
		/// data.
		/// </summary>
		public ApplicationServerMongoDBOptionsHostList this[int index]
		{
			get
			{
				var a = new ApplicationServerMongoDBOptionsHostList(sequence[index - 1] as IDataSource, false);
				return a;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] = value.ExportData();
			}
		}

		public void Add(ApplicationServerMongoDBOptionsHostList item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when no node has the given value in the named field; a match is wrapped
		/// with the copy flag false.
		/// </summary>
		public ApplicationServerMongoDBOptionsHostList Find(ApplicationServerMongoDBOptionsHostList.BaseField field, object val)
		{
			var f = sequence.Find((string) field, val) as IDataSourceNode;
			if (f == null)
				return null;
			return new ApplicationServerMongoDBOptionsHostList(f, false);
		}
            
              
		/// <summary>
		/// Position goes straight to the underlying sequence, unlike the indexer, which subtracts
		/// one.
		/// </summary>
		public void Insert(int position, ApplicationServerMongoDBOptionsHostList item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(ApplicationServerMongoDBOptionsHostList item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
		}

		public int IndexOf(ApplicationServerMongoDBOptionsHostList item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Builds a new ChangesOnly sequence holding, for each item not in Original status, that
		/// item's own GetChanges result.
		/// </summary>
		public ApplicationServerMongoDBOptionsHostListSequence GetChanges()
		{
			var mySeq = new ApplicationServerMongoDBOptionsHostListSequence();
			mySeq.ChangesOnly = true;
			foreach (IDataSourceNode d in sequence)
			{
				var xrn = new ApplicationServerMongoDBOptionsHostList(d);
				if (xrn.ChangeStatus != ChangeStatus.Original)
				{
					mySeq.Add(xrn.GetChanges());
				}
			}
			return mySeq;
		}
	}

	#endregion Sequence Information Property

}
