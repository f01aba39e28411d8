/*
 * Runs queries and edits over an XML file database, with its in-memory data store as the query
 * root. The nested insert, update and delete actions each find the action group for a type name,
 * wrap the input as an XmlInfoSet with a "Path" entry (plus the node for insert and update), and
 * run that group's action; insert first raises the type's insert event and stops if that fails.
 * The static ResolvePath seeds a fresh query at the store's root and navigates a path, optionally
 * keeping the last step aside. Deep inserts use it to find a parent and attach a whole sequence.
 */
using System;
using Radeo.Utilities;
using ZenriNex;
using System.IO;
using System.Collections;

namespace XmlDbAdapter
{
	public class XmlFileQuery : DataSourceQuerySource, QuerySource.IDeepInsertProvider
	{
		protected XmlFileDb db;

		/// <summary>
		/// The constructor copies db.dataStore into rootNode, so SetDataStore must replace both.
		/// </summary>
		public XmlFileQuery(XmlFileDb db)
		{
			Owner = db;
			this.db = db;
			InsertAction = new DatabaseInsertAction(db);
			UpdateAction = new DatabaseUpdateAction(db);
			DeleteAction = new DatabaseDeleteAction(db);
			rootNode = db.dataStore;
		}

		#region Database actions
		public class DatabaseInsertAction : EmptyAction, IDataInsertAction
		{
			XmlFileDb owner;
			public DatabaseInsertAction(XmlFileDb owner)
			{
				this.owner = owner;
			}

			public ActionReturn ExecuteInsert(string parentPath, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config)
			{
				IAction act = owner.GetAction(((IProvidesSchema)node).SchemaElementName).InsertAction;
				if (act == null)
				{
					throw new ApplicationException("The input node's schema is not supported by this action");
				}

				// When a config is given, its validation setting is stored on the shared action
				// before it runs.
				if (config != null)
					((XmlFileDb.DatabaseAction)act).EnableValidation = config.PerformValidation;
				// The type's insert event runs first; an unsuccessful return is passed back and no
				// insert happens.
				ActionReturn ar = owner.RaiseEvent(ignoreWarnings, ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName).InsertEvent, ((IProvidesSchema)node).SchemaElementName, parentPath, null, ref node);
                if (ar != null && !ar.Successful)
                    return ar;

                ar = null;
				XmlInfoSet xis = new XmlInfoSet();
				xis.Add("Path", parentPath);
				// Defaults are filled on the node before it is wrapped, and the node's Path is set
				// to the parent path given.
				XmlInfoSet.SetDefaults((IDataSourceNode)node);
				xis.Add("Insert", node);
				node.Path = parentPath;
				ar = ((XmlFileDb.DatabaseAction)act).Execute(null, null, xis, ignoreWarnings, validateOnly, config);
				return ar;
			}
		}

		public class DatabaseUpdateAction : EmptyAction, IDataUpdateAction
		{
			XmlFileDb owner;
			public DatabaseUpdateAction(XmlFileDb owner)
			{
				this.owner = owner;
			}
			public ActionReturn ExecuteUpdate(string parentPath, IDataSource node, string[] ignoreWarnings, bool validateOnly, ZenriNex.UpdateDetails config)
			{
				// Deep updates are refused; only a single node is updated.
				if (config != null && config.IsDeep) {
					throw new NotSupportedException();
				}

				IAction act = owner.GetAction(((IProvidesSchema)node).SchemaElementName).UpdateAction;
				if (act == null)
				{
					throw new ApplicationException("The input node's schema is not supported by this action");
				}
				if (config != null)
					((XmlFileDb.DatabaseAction)act).EnableValidation = config.PerformValidation;


				XmlInfoSet xis = new XmlInfoSet();
				xis.Add("Path", parentPath);
				xis.Add("Update", node);
				((IDataSource)node).Path = parentPath;
				ActionReturn ar = act.Execute(null, null, xis, ignoreWarnings, validateOnly);
				return ar;
			}
		}

		public class DatabaseDeleteAction : EmptyAction, IDataDeleteAction
		{
			XmlFileDb owner;
			public DatabaseDeleteAction(XmlFileDb owner)
			{
				this.owner = owner;
			}

			public ActionReturn ExecuteDelete(string complexType, string path, string[] ignoreWarnings, bool validateOnly, ZenriNex.UpdateDetails config)
			{
				// Deep deletes are refused as well; the delete is sent with the path alone.
				if (config != null && config.IsDeep) {
					throw new NotSupportedException();
				}

				IAction act = owner.GetAction(complexType).DeleteAction;
				if (act == null)
				{
					throw new ApplicationException("The input node's schema is not supported by this action");
				}

				if (config != null)
					((XmlFileDb.DatabaseAction)act).EnableValidation = config.PerformValidation;

				XmlInfoSet xis = new XmlInfoSet();
				xis.Add("Path", path);
				ActionReturn ar = ((XmlFileDb.DatabaseAction)act).Execute(null, null, xis, ignoreWarnings, validateOnly, config);
				return ar;
			}
		}
		#endregion

		#region IDeepInsertProvider Members
		void QuerySource.IDeepInsertProvider.PerformDeepInsert(CPathExpression path, IDataSourceSequence sequence)
		{
			CPathExpression newPath = path.Clone();
			newPath.RemoveLastPathItem();

			CPathItem lastField = null;
			CPathExpression outPath = null;
			// The path is resolved up to but not including its last step; if no parent is found,
			// nothing is inserted.
			ArrayList navToParent = ResolvePath(db, path.ToString(), true, ref lastField, ref outPath);
			if (navToParent.Count > 0)
			{
				IDataSourceNode parent = (IDataSourceNode)navToParent[0];
				// The whole sequence replaces the last step's field on the first parent reached.
				parent.InternalSet(path.GetLastPathItem().Name, sequence);
			}
		}
		#endregion

		public void SetDataStore(XmlInfoSet iset)
		{
			db.dataStore = iset;
			rootNode = iset;
		}

		/// <summary>
		/// Reduces the last step's filters to the primary-key one: a last step filtered on the key
		/// and on another field keeps only the key filter. A null path returns null, and a last
		/// step without a key filter throws.
		/// </summary>
		public static CPathExpression GetEventSafePath(IDataSourceNode node, string expPath)
		{
			Schema.ComplexType ctype = node.Schema.FindElement(node.SchemaElementName);
			if (expPath == null) return null;
			CPathExpression copy = CPathExpression.Compile(expPath);
			CPathItem lastItem = copy.GetLastPathItem();
			if (lastItem != null)
			{
				string primaryKeyName = ctype.PrimaryKey.Field1;
				CPathPredicateItem pk = null;
				if (lastItem.Predicate != null && lastItem.Predicate.Items != null)
				{
					foreach (CPathPredicateItem item in lastItem.Predicate.Items)
					{
						if (item.LHS == primaryKeyName)
						{
							pk = item;
							break;
						}
					}
				}
				if (pk == null)
					throw new ApplicationException("Editing path does not contain primary key predicate");					
				lastItem.ClearPredicates();
				lastItem.Predicate = new CPathPredicate();
				lastItem.Predicate.Items = new CPathPredicateItem[] { pk };
				return copy;
			}
			return copy;
		}

		/// <summary>
		/// With allButLast, the final step is removed before navigating and returned through
		/// lastPathField: a three-step path navigates two steps and hands back the third, and an
		/// empty path gives null. Navigation starts from the store's root and returns the rows
		/// reached.
		/// </summary>
		public static ArrayList ResolvePath(XmlFileDb db, string path, bool allButLast, ref CPathItem lastPathField, ref CPathExpression expr)
		{
			expr = CPathExpression.Compile(path);
			XmlFileQuery xfq = new XmlFileQuery(db);
			xfq.Reset();
			xfq.Tag2 = db.dataStore.Schema.FindElement(db.dataStore.SchemaElementName);
			xfq.Tag = new ArrayList(new object[] { db.dataStore });
			ArrayList al = new ArrayList(expr.Path);

			if (allButLast)
			{
				if (al.Count == 0)
				{
					lastPathField = null;
				}
				else
				{
					lastPathField = al[al.Count - 1] as CPathItem;
					al.RemoveAt(al.Count - 1);
				}
			}
			foreach (CPathItem item in al)
			{
				xfq.Navigate(item.Name, item.Predicate, null);
			}

			return xfq.Tag as ArrayList;
		}
	}
}
