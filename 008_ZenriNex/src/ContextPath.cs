/*
 * Represents one step of a context path as a path and complex type with a name indexer; the base
 * indexer returns null, and the DataRow subclass reads the named column of its row.
 */
namespace ZenriNex {
	using System.Data;
	using Radeo.Utilities;

	public class ContextPathItem { 
		public string Path;
		public ZenriNex.Schema.ComplexType CType;
		public virtual object this[string name] { get { return null; } }
	}

	public class DataRowContextPathItem : ContextPathItem { 
		DataRow row;
		public DataRow Row { get { return row; } }

		public DataRowContextPathItem(DataRow row, string path, ZenriNex.Schema.ComplexType ctype) {
			Path = path;
			this.row = row;
			this.CType = ctype;
		}

		public override object this[string name] {
			get {
				return row[name];
			}
		}
	}
}
