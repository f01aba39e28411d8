/*
 * Wraps an XmlSequence of _AssignedTo records in a typed collection. Every constructor or import
 * leaves one XmlSequence in the private field, and Schema, SchemaElementName, Count and ExportData
 * all read through to it. The mutators stamp a ChangeStatus on each item before passing its
 * exported data to the sequence. GetChanges later walks the sequence and gathers the records whose
 * status is not Unchanged. _AssignedToTypeServices only keeps the query host it is given.
 */
namespace BribeNia.DbFramework.Schema {
using System;
using System.Windows.Forms;

using ZenriNex;

	#region  ORIG_IDENTKEY 
	/// <summary>
	/// Instance builds a new services object from the application's host on each call; nothing is
	/// cached.
	/// </summary>
	[CeliumGeneratedAttribute]public class _AssignedToTypeServices {
		private IQueryEngineHost host;		
		#region  ORIG_IDENTKEY 
		public static _AssignedToTypeServices Instance(AppObjects app) { return new _AssignedToTypeServices(app.Host); }
		#endregion
		
		public _AssignedToTypeServices(IQueryEngineHost host) { this.host = host; }
	}
	#endregion

	[CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_AssignedTo")]
	public class _AssignedToSequence: BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence sequence;
		/// This Flag shows if the Container contains only changed records
		public bool ChangesOnly;

		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence, so callers must
		/// check the result before using it.
		/// </summary>
		public static implicit operator _AssignedToSequence(Array arr) {
			if (arr == null || arr.Length == 0) return null; 
			_AssignedToSequence newSeq = new _AssignedToSequence();
			newSeq.AddArray(arr);
			return newSeq;
		}
		/// Abstract method to	get internal data sequence
		public override XmlSequence GetSequence() { return this.sequence; }
		public override Type GetNodeType() { return typeof(_AssignedTo); }

		/// <summary>
		/// The sequence is created before Schema and SchemaElementName are set, because both
		/// properties write through to it.
		/// </summary>
		public _AssignedToSequence(IApplicationRepository app) : base() {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "_AssignedTo";
		}
		public _AssignedToSequence () : base() { sequence = new XmlSequence(); }
		public _AssignedToSequence (IDataSourceSequence seq) { this.sequence = new XmlSequence(seq); }
		public _AssignedToSequence(IDataSource source): this(source, true) {}
		public _AssignedToSequence(IDataSource source, bool copy) { ImportData(source, copy);}
		/// Sort operation for target container
		public void Sort(bool ascDesc, _AssignedTo.BaseField field) { base.Sort (ascDesc, (string)field); }

		public new  int Count { get { return sequence.Count; } }

		IDataSource ISupportsSaxda.ExportData() { return sequence; }
		public override IDataSourceSequence ExportData() { return sequence; }
		public void ImportData(IDataSource data) { ImportData(data, true); }
		/// <summary>
		/// A single node is first wrapped in a one-item XmlSequence. With copy true the data is
		/// imported into a fresh XmlSequence, so later edits do not reach the caller's source. With
		/// copy false the source itself becomes the storage, and it must be an XmlSequence or the
		/// cast throws.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if(data is IDataSourceNode) data = new XmlSequence(false, new object[] {data});
			if(copy) {
				if(!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence newData = new XmlSequence(false);
				newData.ImportData(data as IDataSourceSequence);
				sequence = newData;
			} else { sequence = (XmlSequence) data; }
		}

		// The Schema object for the target data
		public override Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}
		// SchemaElementName for the target data
		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

		// Indexer to access _AssignedToTyped objects
		public _AssignedTo this[int index] {
			// The indexer is one-based: index 1 reads sequence[0]. The setter marks the item
			// Updated before exporting it, so the status is stored with the data.
			get {
				_AssignedTo item = new _AssignedTo(sequence[index - 1] as IDataSource, false);
				return item;
			}
			set {
				value.ChangeStatus = ChangeStatus.Updated;
				sequence[index - 1] = value.ExportData();
			}
		} 
		// Adds _AssignedToTyped item
		public void Add(_AssignedTo item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		} 
		// Find _AssignedToTyped item based on a field
		public _AssignedTo Find(_AssignedTo.BaseField field, object val) {
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if (node == null) return null;
			return  new _AssignedTo(node, false);
		} 
		// Insert _AssignedToTyped item at current index
		public void Insert(int position, _AssignedTo item) {
			// Position goes to the sequence as given, without the one-based shift the indexer
			// applies.
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		} 
		// Remove _AssignedToTyped item
		public void Remove(_AssignedTo item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		// Returns index of a given object
		public int IndexOf (_AssignedTo item) { return sequence.IndexOf(item.ExportData()); }

		// GetChanges
		public _AssignedToSequence GetChanges() {
			// The result has ChangesOnly set, and it is empty rather than null when no record has
			// changed.
			_AssignedToSequence changeList;
			changeList = new _AssignedToSequence();
			changeList.ChangesOnly = true;
			foreach(IDataSourceNode data in sequence) {
				_AssignedTo item = new _AssignedTo(data);
				if(item.ChangeStatus != ChangeStatus.Unchanged) changeList.Add(item.GetChanges());
			}
			return changeList;
		}
	}

}
