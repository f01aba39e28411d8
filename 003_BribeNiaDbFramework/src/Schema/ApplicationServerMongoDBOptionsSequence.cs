/*
 * Keeps an ordered list of ApplicationServerMongoDBOptions nodes in an XmlSequence and exposes
 * them through typed wrappers. Add, Insert and Remove stamp each item's ChangeStatus before
 * passing its exported data to the sequence, and the indexer counts from one. GetChanges walks the
 * sequence, wraps each node, and collects the partial nodes of those that are not Unchanged into a
 * new ChangesOnly sequence. ImportData accepts a single node by wrapping it in a one-element
 * sequence, then either copies or adopts the data.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using ZenriNex;
	using System.Xml.Serialization;

	[XmlType(TypeName="ApplicationServerMongoDBOptions", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	[CeliumGenerated]
	public class ApplicationServerMongoDBOptionsSequence :BaseSequence, IProvidesSchema, ISupportsSaxda {

		#region Constructors 
		/// <summary>
		/// Unlike the node class, this keeps neither the repository nor its host.
		/// </summary>
		public ApplicationServerMongoDBOptionsSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationServerMongoDBOptions";
		}
		
		public ApplicationServerMongoDBOptionsSequence() {
			sequence = new XmlSequence();
		}

		public ApplicationServerMongoDBOptionsSequence(IDataSourceSequence seq) {
			sequence = new XmlSequence(seq);
		} 

		public ApplicationServerMongoDBOptionsSequence(IDataSource source) : this(source, true) {} 

		/// <summary>
		/// Schema and element name come from the imported sequence, since both properties read
		/// through to it.
		/// </summary>
		public ApplicationServerMongoDBOptionsSequence(IDataSource source, bool copy) 
		{
			ImportData(source, copy);
		}
		#endregion
		private XmlSequence sequence; 

		public bool ChangesOnly; 
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator ApplicationServerMongoDBOptionsSequence(System.Array arr) {
			if (arr == null || arr.Length == 0) return null;
			ApplicationServerMongoDBOptionsSequence seq = new ApplicationServerMongoDBOptionsSequence(); 
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence() {
			return sequence;
		} 

		public override Type GetNodeType() {
			return typeof(ApplicationServerMongoDBOptions);
		} 
		#region Interface Implementations 
		IDataSource ISupportsSaxda.ExportData() { return sequence; } 
		#endregion
		#region Implementation-Base Methods 
		public void Sort(bool ascDesc, ApplicationServerMongoDBOptions.BaseField field) {
			// Passes the direction, then the field name, as a two-element argument array to the
			// base Sort.
			base.Sort(new object[] { ascDesc, (string)field }); 
		} 

		public int Count { get { return sequence.Count; } }
		public override IDataSourceSequence ExportData() { return sequence; }

		public void ImportData(IDataSource data){
			ImportData(data, true);
		}

		public void ImportData(IDataSource data, bool copy) {
			// A single node is wrapped first, so the check below only rejects input that is
			// neither a node nor a sequence.
			if (data is IDataSourceNode) data = new XmlSequence(false, new object[] { data }); 
			if (copy) {
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence tmp = new XmlSequence(false); tmp.ImportData(data as IDataSourceSequence);
				sequence = tmp; 
			} else {
				// Adopts the object itself, which must be an XmlSequence.
				sequence = (XmlSequence)data; 
			}
		}

		public override ZenriNex.Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}
		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		} 
		/// <summary>
		/// Positions are one-based, so this[1] reads sequence[0]. The getter wraps the entry with
		/// false for the copy argument. The setter marks the value Changed before storing its
		/// exported data.
		/// </summary>
		public ApplicationServerMongoDBOptions this[int index]   {
			get { ApplicationServerMongoDBOptions obj = new ApplicationServerMongoDBOptions(sequence[index-1] as IDataSource, false); return obj; }
			set { value.ChangeStatus = ChangeStatus.Changed; sequence[index-1] = value.ExportData(); }
		}
		public void Add(ApplicationServerMongoDBOptions item) {
			item.ChangeStatus = ChangeStatus.New; 
			sequence.Add(item.ExportData());
		}
		public ApplicationServerMongoDBOptions Find(ApplicationServerMongoDBOptions.BaseField field, object val) {
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode; 
			if (node == null) return null; 
			return new ApplicationServerMongoDBOptions(node, false); 
		}
		/// <summary>
		/// The position goes to the sequence as given, with no one-based shift.
		/// </summary>
		public void Insert(int position, ApplicationServerMongoDBOptions item) {
			item.ChangeStatus = ChangeStatus.New; 
			sequence.Insert(position, item.ExportData()); 
		} 
		/// <summary>
		/// Marks the item Deleted, then removes its exported data from the sequence by value.
		/// </summary>
		public void Remove(ApplicationServerMongoDBOptions item) {
			item.ChangeStatus = ChangeStatus.Deleted; 
			sequence.Remove(item.ExportData());
		} 
		public int IndexOf(ApplicationServerMongoDBOptions item) {
			return sequence.IndexOf(item.ExportData());
		} 
		#endregion
		/// <summary>
		/// Suppose three nodes are stored, one New, one Changed and one Unchanged. The result then
		/// holds two partial nodes, and Add stamps each of them New as it appends it.
		/// </summary>
		public ApplicationServerMongoDBOptionsSequence GetChanges() {
			ApplicationServerMongoDBOptionsSequence tmp = new ApplicationServerMongoDBOptionsSequence(); 
			tmp.ChangesOnly = true;
			foreach (IDataSourceNode docNode in sequence) {
				ApplicationServerMongoDBOptions obj = new ApplicationServerMongoDBOptions(docNode);
				if (obj.ChangeStatus != ChangeStatus.Unchanged) tmp.Add(obj.GetChanges());
			}
			return tmp;
		}
	}


}
