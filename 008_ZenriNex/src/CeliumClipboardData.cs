/*
 * Holds clipboard payloads as serializable objects: a list of node sources, each with its data
 * source, path, type name, schema URI and a table of row values, plus a copy flag; a nested
 * comparer orders node sources by one row-value column.
 */
namespace ZenriNex {
	using System;
	using System.Collections;

	[Serializable]
	public class CeliumInternalShortcut {
		public string Title;
		public string CType;
		public string Source;
		public string Path;
	}

	[Serializable]
	public class CeliumClipboardData : ArrayList {
		public bool IsCopy = false;

		public void Add(ClipboardNodeSource data) {
			base.Add(data);
		}

	}

	[Serializable]
	public class ClipboardNodeSource {
		public string DataSource;
		public string Path;
		public string TypeName;
		public string SchemaUri;
		public Hashtable RowValues = new Hashtable();
		public class NodeComparer : IComparer { 
			string sortCol;
			public NodeComparer(string col) { 
				sortCol = col;
			}
			public int Compare(object x, object y) {
				ClipboardNodeSource xc = (ClipboardNodeSource)x;
				ClipboardNodeSource yc = (ClipboardNodeSource)y;
				// Both values come from the sortCol key and are compared with Comparer.Default, so
				// a node lacking that key (null) sorts before any node that has a value.
				return Comparer.Default.Compare(xc.RowValues[sortCol], yc.RowValues[sortCol]);
			}
		}
	}

}
