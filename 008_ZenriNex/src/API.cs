/*
 * Adapts data to the node and action interfaces the query engine uses. EmptyAction answers every
 * IAction member with null or false. DataRowNodeWrapper presents one DataRow as a node and reads
 * and writes its columns directly. LazyNode holds a path and runs a snapshot query only when a
 * member first needs data, then forwards calls to the node that query returned. The three classes
 * share no state.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security;
using System.Web;

using Radeo.Utilities;


namespace ZenriNex {
	/// <summary>
	/// Abstract, so only a subclass can be created; as written, Execute returns null and
	/// GetPossibleWarnings returns null.
	/// </summary>
	public abstract class EmptyAction : IAction {
		#region IAction Members

		public Schema.ComplexType Input {
			get { return null; }
		}

		public bool IsInputSequence {
			get { return false; }
		}

		public string Name {
			get { return null; }
		}

		public string Description {
			get { return null;; }
		}

		public bool ExpectsContextPath {
			get { return false; }
		}

		public Schema.ComplexType ContextPathType {
			get { return null; }
		}

		public ActionReturn Execute(IQuerySourceSession contextSource,string contextPath,IDataSource input,string[] ignoreWarnings,bool validateOnly) {
			return null;
		}

		public ActionWarning[] GetPossibleWarnings() {
			return null;
		}

		public string ThrottleByPathField {
			get { return null; }
		}

		public bool Throttle {
			get { return false; }
		}

		#endregion
	}

	public class DataRowNodeWrapper : IDataSourceNode {
		private DataRow row;
		private Schema.ComplexType ctype;
		/// <summary>
		/// Stays null until SyncRoot is first read; that read creates the lock and keeps it for the
		/// wrapper's lifetime.
		/// </summary>
		private CeliumReaderWriterLock itemLock = null;

		public DataRowNodeWrapper(DataRow drow,Schema.ComplexType ctype) {
			this.row = drow;
			this.ctype = ctype;
		}

		#region IDataSourceNode Members

		public string Render(bool includeFiles) {
			return ToString();
		}

		#endregion

		#region IDataSource Members

		public CeliumReaderWriterLock SyncRoot {
			get {
				if(itemLock==null)
					itemLock = new CeliumReaderWriterLock();
				return itemLock;
			}
		}

		public string Path {
			get {
				// This node has no path, so both reading and assigning Path throw
				// NotSupportedException.
				throw new NotSupportedException();
			}
			set {
				throw new NotSupportedException();
			}
		}

		public string ElementName {
			get { return Name; }
		}

		public bool IsAtom {
			get { return false; }
		}

		/// <summary>
		/// Every wrapped row reports the fixed name "row", and ElementName returns the same value.
		/// </summary>
		public string Name {
			get { return "row"; }
		}

		public IDataSourceSequence SortKey {
			get { return null; }
			set {}
		}

		public void InternalSet(string field,object val) {
			row[field] = val;
		}

		/// <summary>
		/// Does nothing, so the column keeps its current value.
		/// </summary>
		public void Unset(string field) {}

		public object GetChildData(string name) {
			return row[name];
		}

		public int ChildCount {
			// Counts every column, including null ones, unlike GetDictionaryEnumerable; for a
			// three-column row with one DBNull this gives 3, while the dictionary holds 2 entries.
			get { return row.ItemArray.Length; }
		}

		public IDataSource Parent {
			get { return null; }
			set {}
		}

		public object Text {
			get { return null; }
		}

		#endregion

		#region IProvidesSchema Members

		/// <summary>
		/// Both schema values come from the ctype passed to the constructor, and their setters
		/// discard what is assigned.
		/// </summary>
		public Schema Schema {
			get { return ctype.OwnerSchema; }
			set {}
		}

		public string SchemaElementName {
			get { return ctype.Name; }
			set {}
		}

		#endregion

		#region IDictionaryEnumerable Members

		/// <summary>
		/// Maps column name to value and skips null and DBNull, so only filled columns appear.
		/// </summary>
		public IEnumerable GetDictionaryEnumerable() {
			HybridDictionary hd = new HybridDictionary();
			object val;
			foreach(DataColumn p in row.Table.Columns) {
				val = row[p.ColumnName];
				if(val!=null && val!=DBNull.Value)
					hd[p.ColumnName] = val;
			}
			return hd;
		}

		#endregion
	}

	public class LazyNode : IDataSourceNode {
		private IQueryEngineHost host;
		private IQuerySourceSession sess;
		private CPathExpression path;
		/// <summary>
		/// Null until LazyLoad first runs; after that it is never refreshed, so later reads see
		/// that one query result.
		/// </summary>
		private IDataSourceNode cache;
		private Schema schema;
		private string schemaElementName = null;

		public LazyNode(IQueryEngineHost host,IQuerySourceSession sess,CPathExpression path,Schema schema,string rootName) {
			this.host = host;
			this.sess = sess;
			this.path = path;
			this.schema = schema;
			this.schemaElementName = rootName;
		}

		/// <summary>
		/// Starts a new session from sess for the query; if the query returns null, cache stays
		/// null and the next call runs the query again.
		/// </summary>
		private void LazyLoad() {
			if(cache==null)
				cache = host.RunSnapshotQueryNode(sess.StartSession(),path,null);
		}

		#region IDataSource Members

		/// <summary>
		/// Name and ElementName return null without running the query.
		/// </summary>
		public string ElementName {
			get { return null; }
		}

		public string Name {
			get { return null; }
		}

		public IDataSourceSequence SortKey {
			get {
				LazyLoad();
				return cache.SortKey;
			}
			set {
				LazyLoad();
				cache.SortKey = value;
			}
		}

		public void InternalSet(string field,object val) {
			LazyLoad();
			cache.InternalSet(field,val);
		}

		public void Unset(string field) {
			LazyLoad();
			cache.Unset(field);
		}

		/// <summary>
		/// Throws before any loading, so rendering never starts the query.
		/// </summary>
		public string Render(bool includeFileData) {
			throw new NotSupportedException();
		}

		public object GetChildData(string name) {
			LazyLoad();
			return cache.GetChildData(name);
		}

		public int ChildCount {
			get {
				LazyLoad();
				return cache.ChildCount;
			}
		}

		public IDataSource Parent {
			get {
				LazyLoad();
				return cache.Parent;
			}
			set {
				LazyLoad();
				cache.Parent = value;
			}
		}

		public CeliumReaderWriterLock SyncRoot {
			get {
				LazyLoad();
				return cache.SyncRoot;
			}
		}

		public string Path {
			get {
				LazyLoad();
				return cache.Path;
			}
			set {
				LazyLoad();
				cache.Path = value;
			}
		}

		/// <summary>
		/// Schema and SchemaElementName return the values given to the constructor or assigned
		/// later and never load the cached node, so they can differ from that node's own schema.
		/// </summary>
		public Schema Schema {
			get {
				return schema;
			}
			set {
				schema = value;
			}
		}

		public string SchemaElementName {
			get {
				return schemaElementName;
			}
			set {
				schemaElementName = value;
			}
		}

		#endregion

		#region IDictionaryEnumerable Members

		public IEnumerable GetDictionaryEnumerable() {
			LazyLoad();
			return cache.GetDictionaryEnumerable();
		}

		#endregion
	}
}
