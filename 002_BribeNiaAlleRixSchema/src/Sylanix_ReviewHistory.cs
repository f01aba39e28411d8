/*
 * Wraps an XmlSequence of Dbf_ReviewHistory nodes as a typed, 1-based list, alongside a small
 * services class that only keeps the query engine host. Adding, inserting, assigning and removing
 * an item each stamp its ChangeStatus before its exported data enters or leaves the sequence.
 * GetChanges collects change-only copies of every item whose status is not Unchanged. Schema and
 * element name are kept on the inner sequence, so they follow it when ImportData replaces it.
 */
namespace BribeNia.AlleRix.Schema {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using ZenriNex;
	[CeliumGenerated()]
	public class Sylanix_ReviewHistoryTypeServices {
			/// <summary>
			/// Creates a new instance on each call from the application's host; nothing is cached.
			/// </summary>
			public static Sylanix_ReviewHistoryTypeServices Instance(AppObjects app) {
				return new Sylanix_ReviewHistoryTypeServices(app.Host);
				}
				
		private IQueryEngineHost host = null;
		public Sylanix_ReviewHistoryTypeServices(IQueryEngineHost host) {
			this.host = host;
			}
	}

    /// <summary>
    /// Sylanix_ReviewHistory Seq
    /// </summary>
	[CeliumGenerated()]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="Dbf_ReviewHistory")]
    public class Sylanix_ReviewHistorySequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence sequence;
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator Sylanix_ReviewHistorySequence(Array arr) {
			if (arr == null || arr.Length == 0)
				return null;
			Sylanix_ReviewHistorySequence s = new Sylanix_ReviewHistorySequence();
			s.AddArray(arr);
			return s;
			}
		public override ZenriNex.XmlSequence GetSequence() { return sequence; }
		public override Type GetNodeType()  { return typeof(Dbf_ReviewHistory); }
		public bool ChangesOnly = false;
		public Sylanix_ReviewHistorySequence(ZenriNex.IApplicationRepository app) {
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            SchemaElementName = "Dbf_ReviewHistory";
			}
		
		/// <summary>
		/// Initializes a new instance of the Sylanix_ReviewHistory class.
		/// </summary>
		public Sylanix_ReviewHistorySequence() {
			sequence = new ZenriNex.XmlSequence();
			}
		
		/// <summary>
		/// Initializes a new instance of the Sylanix_ReviewHistory class.
		/// </summary>
		public Sylanix_ReviewHistorySequence(ZenriNex.IDataSourceSequence seq) {
			// The source sequence is cast to ICollection to seed the inner XmlSequence.
			sequence = new XmlSequence((ICollection)seq);
			}
		/// <summary>
		/// Initializes a new instance of the Sylanix_ReviewHistory class.
		/// </summary>
		public Sylanix_ReviewHistorySequence(ZenriNex.IDataSource source) : this(source, true) {
			}

		/// <summary>
		/// Initializes a new instance of the Sylanix_ReviewHistory class.
		/// </summary>
		public Sylanix_ReviewHistorySequence(ZenriNex.IDataSource source, bool copy) {
			// No schema is set here; Schema reads whatever the imported sequence carries.
			ImportData( source, copy );
			}

		/// <summary>
		/// Sorts the collection on a specific member.
		/// </summary>
		public void Sort(bool ascDesc, Dbf_ReviewHistory.BaseField field) {
			base.Sort(ascDesc, (string)field);
			}

		/// <summary>
		/// Gets the count.
		/// </summary>
		public int Count { get { return sequence.Count; } }
		
		#region ISupportsSaxda Members

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return sequence;
		}

		#endregion

		public override ZenriNex.IDataSourceSequence ExportData() { return sequence; }
		
		/// <summary>
		/// Imports the data.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data) {
			ImportData(data, true);
		}
		
		/// <summary> 
		/// Imports the data.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data, bool copy) {
			// A single node is wrapped in a one-element sequence so both cases share the path
			// below. With copy, anything still not a sequence throws InvalidCastException; without
			// copy, the data itself becomes the inner sequence and must be an XmlSequence.
			if (data is ZenriNex.IDataSourceNode)
				{data = new ZenriNex.XmlSequence(false, new object[] { data });}
			if (copy) {
				if (!(data is ZenriNex.IDataSourceSequence)) 
					throw new InvalidCastException();
				XmlSequence n = new XmlSequence(false);
				n.ImportData(data as ZenriNex.IDataSourceSequence);
				sequence = n;
				}
			else
				sequence = (XmlSequence)data;
			}
		
		/// <summary>
		/// Gets or sets the schema.
		/// </summary>
		public override ZenriNex.Schema Schema {
            get { return sequence.Schema; }
            set { sequence.Schema = value; }
            }
		
		/// <summary>
		/// Gets or sets the name of the schema element.
		/// </summary>
		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
			}
	
public Dbf_ReviewHistory this[int index] {
get { 
// Indexes are 1-based, so index 1 reads sequence[0]; the getter wraps the stored node with copy
// set to false.
Dbf_ReviewHistory n = new Dbf_ReviewHistory(sequence[index-1] as ZenriNex.IDataSource, false);
return n;
}
set {
// Assigning marks the item Changed before its exported data replaces the slot.
value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
sequence[index-1] = value.ExportData();
}
}
		public void Add(Dbf_ReviewHistory item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Add(item.ExportData());
			}
		public Dbf_ReviewHistory Find(Dbf_ReviewHistory.BaseField field, object val) {
			IDataSourceNode d = sequence.Find(field, val) as IDataSourceNode;
			if (d == null)
				return null;
			else
				return new Dbf_ReviewHistory(d, false);
			}
		/// <summary>
		/// position goes to the inner sequence unchanged, unlike the indexer, which subtracts one.
		/// </summary>
		public void Insert(int position, Dbf_ReviewHistory item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
			}

		public void Remove(Dbf_ReviewHistory item) {
			// Marks the passed item Deleted, then removes its exported data from the sequence.
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
			}
			
		public int IndexOf(Dbf_ReviewHistory item) {
			// The result comes straight from the inner sequence, without the indexer's offset of
			// one.
			return sequence.IndexOf(item.ExportData());
			}
			
		/// <summary>
		/// Gets the changes only.
		/// </summary>
		public Sylanix_ReviewHistorySequence GetChanges() {
			// The result starts empty with no schema set, and s.Add stamps each collected change
			// copy New, whatever status the source item had.
			Sylanix_ReviewHistorySequence s = new Sylanix_ReviewHistorySequence();
			s.ChangesOnly = true;
			foreach(IDataSourceNode node in sequence) {
				Dbf_ReviewHistory i = new Dbf_ReviewHistory(node);
				if (i.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
					s.Add(i.GetChanges());
				}
			return s;
		}
	}
	}
