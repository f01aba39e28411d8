/*
 * Runs path queries over an in-memory tree of data-source nodes, keeping the rows reached so far
 * in Tag and the complex type of those rows in Tag2. Navigate is called once per path step and
 * replaces Tag with the matching children. Realize then turns the rows into a response: it can
 * widen them to descendents or back-links through FindBelow and CollectBelow, checks view
 * permission, sorts and pages them, and copies or shares each record. The static ResolvePath seeds
 * Tag and Tag2 with a given node and runs these steps in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ZenriNex;
using Radeo.Utilities;
using System.IO;

namespace XmlDbAdapter
{
	public class DataSourceQuerySource : QuerySource
	{
		/// <summary>
		/// Tree root; a first Navigate or Realize with no rows in Tag starts here, and ValidateRoot
		/// requires every node to trace up to it.
		/// </summary>
		protected IDataSourceNode rootNode = null;
		/// <summary>
		/// When true, Realize returns fresh copies of the records (limited to the requested fields)
		/// instead of the stored nodes themselves.
		/// </summary>
		public bool CopyData = true;
		public DataSourceQuerySource(IDataSourceNode rootNode)
		{
			this.rootNode = rootNode;
		}

		public DataSourceQuerySource()
		{
		}

		/// <summary>
		/// Clears the row set, so the next Navigate or Realize starts again from rootNode.
		/// </summary>
		public override void Reset()
		{
			Tag = null;
		}

		object Clone(object tag)
		{
			ArrayList al = (ArrayList)tag;
			return al.Clone();
		}

		/// <summary>
		/// Reading gives a shallow copy of the row list, so later changes to the live list don't
		/// alter a saved bookmark; setting stores the list given.
		/// </summary>
		public override object Bookmark
		{
			get
			{
				return Clone(Tag);
			}
			set
			{
				Tag = value;
			}
		}
		public override string ResolveRecordNumber(string ctypeName, int recNum)
		{
			return null;
		}
		public override object AddInterest()
		{
			return null;
		}

		public override void RemoveInterest(object token)
		{ }

		public override QuerySource.IDeepQueryProvider GetDeepQueryProcessor()
		{
			return null;
		}

		/// <summary>
		/// Only the XmlFileQuery subclass supplies deep inserts; for any other instance this
		/// returns null.
		/// </summary>
		public override QuerySource.IDeepInsertProvider GetDeepInsertProcessor()
		{
			if (this is XmlFileQuery)
				return (XmlFileQuery)this;
			else
				return null;
		}


		/// <summary>
		/// Requires each sequence directly under the node to name that sequence as the Parent of
		/// all its items, and the node's topmost ancestor to be rootNode; otherwise it throws.
		/// </summary>
		void ValidateRoot(IDataSourceNode node)
		{
			foreach (System.Collections.DictionaryEntry de in ((IDictionaryEnumerable)node).GetDictionaryEnumerable())
			{
				IDataSourceSequence seq = de.Value as IDataSourceSequence;
				if (seq == null)
					continue;

				foreach (IDataSource ds in seq)
				{
					if (ds.Parent != seq)
						throw new ApplicationException("Invalid database state");
				}
			}
			IDataSource n = node;
			for (IDataSource q = node; q != null; q = q.Parent)
			{
				n = q;
			}
			if (n != rootNode)
			{
				throw new ApplicationException();
			}
		}

		/// <summary>
		/// On the first step (Tag null), the rows start as just rootNode and Tag2 as the start
		/// element of the owner's result schema.
		/// </summary>
		public override void Navigate(string childName, CPathPredicate predicate, QueryRequestDetails requestDetails)
		{
			ArrayList rowsReturned = (ArrayList)Tag;
			if (rowsReturned == null)
			{
				rowsReturned = new ArrayList();
				rowsReturned.Add(rootNode);
				Schema schema;
				string startName;
				((ISchemaSource)Owner).GetQueryResultSchema(out schema, out startName);
				Tag2 = schema.FindElement(startName);
			}

			// The predicate becomes one test list that every row's children are checked against; a
			// null predicate gives an empty list.
			ArrayList newRows = new ArrayList();
			TestList tl = (predicate == null ? new TestList() : predicate.CompileToTestList());
			Hashtable uniqueFields = tl.GetUniqueFieldList();
			bool firstPass = false;
			// Tag2 holds the current complex type: the child must be a non-primitive field of it,
			// and Tag2 then moves on to that field's type.
			Schema.ElementField ef = ((Schema.ComplexType)Tag2).FindField(childName);
			if (ef == null)
				throw new ApplicationException("Field not found " + childName);
			if (ef.IsTypePrimitive)
				throw new ApplicationException("Field is primitive, cannot be part of path: " + childName);

			Tag2 = ef.Parent.OwnerSchema.FindElement(ef.ComplexType);
			if (Tag2 == null)
				throw new ApplicationException("The type of the field " + ef.Name + " (" + ef.ComplexType + ") was not found");

			// Null rows are skipped, and each row is locked while its children are read.
			foreach (IDataSourceNode node in rowsReturned)
			{
				if (node == null) continue;
				using (XmlFileDb.NodeLock(node))
				{
					{
						// The field is looked up again on each node's own type, and the test
						// list's types are fixed once, from the first row's field type.
						Schema.ComplexType ctype = node.Schema.FindElement(node.SchemaElementName);
						Schema.ElementField f = ctype.FindField(childName);
						if (f == null)
						{
							throw new ApplicationException("Could not resolve '" + childName + "' part of path");
						}
						if (!firstPass)
						{
							tl.FixTypes(ctype.OwnerSchema.FindElement(f.ComplexType));
							firstPass = true;
						}

						// A sequence child adds each item that passes the tests, and a single-node
						// child adds itself; a step with no matches leaves Tag an empty list.
						object childNode = node.GetChildData(childName);
						if (childNode is IDataSourceSequence)
						{
							foreach (XmlInfoSet ixs in childNode as IDataSourceSequence)
							{
								if (tl.EvaluateStrict(ixs))
								{
									newRows.Add(ixs);
								}
							}
						}
						if (childNode is IDataSourceNode && tl.EvaluateStrict(childNode as IDataSourceNode))
						{
							newRows.Add(childNode);
						}
					}
				}
			}

			Tag = newRows;
		}

		public override void SetCounterSeed(string ctypeName, int nextRecNum)
		{
			((XmlFileDb)Owner).Counters[ctypeName] = nextRecNum;
		}

		/// <summary>
		/// Turns the current row set into a response. With several rows the result is the sequence;
		/// with exactly one it is that record (a descendents or back-links query keeps the
		/// sequence); with none it is the empty sequence.
		/// </summary>
		public override QuerySource.QueryResponse Realize(CPathExpression path, QueryRequestDetails request)
		{
			// A null request is treated as one with default settings, and a null Tag means the
			// rows are just rootNode.
			if (request == null)
				request = new QueryRequestDetails();
			ArrayList rowsReturned = (ArrayList)Tag;
			if (rowsReturned == null)
				rowsReturned = new ArrayList(new object[] { rootNode });
			// A descendents query gives the records of its type below the rows reached, a back-links
			// query those of the foreign table whose link field points at the path's record; each
			// with its path, as the SQL and MongoDB stores give them.
			Hashtable foundPaths = null;
			// A back-links search always starts from the root, whatever rows the path reached.
			if (request.GetDescendents || request.GetBackLinks)
				rowsReturned = FindBelow(request.GetBackLinks ? new ArrayList(new object[] { rootNode }) : rowsReturned, path, request, out foundPaths);
			// When the owner checks permissions, the caller must have view access and the path
			// must not be obscured, or the query fails.
			if (Owner != null && ((XmlFileDb)Owner).CheckPermissions)
			{
				Schema.ComplexType ctype = (Schema.ComplexType)Tag2;
				bool obscured = false;
				AccessFlags perms = ((XmlFileDb)Owner).host.GetSecurityManager().GetPermissions(Owner, ref request.Path, request.ExpectedType, out obscured, false);
				if (!perms.View)
					throw new ApplicationException("Permission Denied");
				if (obscured)
					throw new ApplicationException("Permission Denied");
			}

			XmlSequence xs = new XmlSequence();
			xs.DoNotTakeOwnership = true;

			// Plain fields of the base type, or with no type given, are copied from each row;
			// fields of another type are read from the nearest ancestor of that type; Count
			// aggregates are collected by name; any other aggregate throws.
			ArrayList lrfields = new ArrayList();
			DupHashtable ancestorFields = new DupHashtable();
			ArrayList aggregates = new ArrayList();
			string baseElement = null;
			if (rowsReturned.Count > 0)
			{
				baseElement = ((IProvidesSchema)rowsReturned[0]).SchemaElementName;
				xs.Schema = ((IProvidesSchema)rowsReturned[0]).Schema;
				xs.SchemaElementName = baseElement;
			}

			if (request != null && request.Fields != null)
			{
				foreach (FieldReference fref in request.Fields)
				{
					if (fref.AggregateType == AggregateType.None)
					{
						if (fref.CTypeName == null || fref.CTypeName == baseElement)
							lrfields.Add(fref.FieldName);
						else
							ancestorFields.Add(fref.CTypeName, fref.FieldName);
					}
					else if (fref.AggregateType == AggregateType.Count)
					{
						aggregates.Add(fref.FieldName);
					}
					else
					{
						throw new ApplicationException("The aggregate " + fref.AggregateType.ToString() + " is not supported in xml files");
					}
				}
			}

			bool aggregatesRequired = false;
			// If a counted field is missing from the path's type or is primitive, the result is
			// not the rows but one generated record holding the row count.
			if (aggregates.Count != 0)
			{
				Schema schema = null;
				String startName = null;
				((ISchemaSource)Owner).GetQueryResultSchema(out schema, out startName);
				List<Schema.ElementField> navPath = new List<Schema.ElementField>();
				Schema.ComplexType baseType = schema.FindElement(startName);
				Schema.ElementField lastField;
				Schema.ComplexType ctype = path.GetCType(schema, out lastField, navPath, baseType);

				foreach (string str in aggregates)
				{
					Schema.ElementField ef = ctype.FindField(str);
					if (ef == null || ef.IsTypePrimitive)
					{
						aggregatesRequired = true;
					}
				}
			}

			if (aggregatesRequired)
			{
				Schema schema = null;
				String startName = null;
				((ISchemaSource)Owner).GetQueryResultSchema(out schema, out startName);
				List<Schema.ElementField> navPath = new List<Schema.ElementField>();
				Schema.ComplexType baseType = schema.FindElement(startName);
				Schema.ElementField lastField;
				Schema.ComplexType ctype = path.GetCType(schema, out lastField, navPath, baseType);
				QueryResponse qr = new QueryResponse();
				foreach (string str in aggregates)
				{
					// The generated record gets a new GUID as ID and the counted field set to the
					// number of rows found.
					XmlInfoSet temp = new XmlInfoSet(schema, ctype.Name);
					temp["ID"] = Guid.NewGuid().ToString();
					temp[str] = rowsReturned.Count;
					qr.Result = temp;
				}
				return qr;
			}

			// The rows are sorted before paging, so a page is taken from the whole ordered set.
			XmlSequence ordered = new XmlSequence(false);
			ordered.AddRange(rowsReturned);
			if (xs.Schema != null && xs.SchemaElementName != null)
			{
				ordered.Schema = xs.Schema;
				ordered.SchemaElementName = xs.SchemaElementName;
				ordered.Sort(request.PreferredSort == null ? xs.Schema.FindElement(xs.SchemaElementName).DefaultSort : request.PreferredSort);
			}

			int row = 0;
			int returned = 0;
			// Paging: rows before StartingAtRow are skipped, and adding stops once RowsToReturn +
			// 1 rows are in; with StartingAtRow 20 and RowsToReturn 10, rows 20 to 30 (11 rows)
			// are returned, and RowsToReturn -1 returns all from StartingAtRow.
			foreach (XmlInfoSet templateXis in ordered)
			{
				using (XmlFileDb.NodeLock(templateXis))
				{
					XmlInfoSet schemaXis = null;
					// A copy is made when CopyData is set or counts are asked for; ImportData
					// takes only the listed fields, or all of them when none are listed.
					if (CopyData || aggregates.Count != 0)
					{
						schemaXis = new XmlInfoSet(templateXis.Schema, templateXis.SchemaElementName);
						schemaXis.ImportData(templateXis, null, lrfields.Count == 0 ? null : (string[])lrfields.ToArray(typeof(string)), true, request.ChangesOnly);

						bool needFileData = false;
						// File data is fetched if the request asks for it or if any field
						// reference marks its BLOB data as required.
						if (request.Fields != null)
						{
							string baseCTypeName = templateXis.Schema.FindElement(templateXis.SchemaElementName).Name;
							foreach (FieldReference fr in request.Fields)
							{
								if (fr.DownloadBLOBData == FieldReference.BlobAction.Required)
								{
									needFileData = true;
									break;
								}
							}
						}
						if (request != null && (request.DownloadFileData || needFileData))
						{
							((XmlFileDb)Owner).DBHelper.ProcessFileRequests(schemaXis, request);
						}
					}
					else
					{
						schemaXis = templateXis;
					}
					// Records found by FindBelow get the full path recorded for them during the
					// tree walk.
					if (foundPaths != null)
						schemaXis.Path = (string)foundPaths[templateXis];

					if (aggregates.Count != 0)
					{
						foreach (string str in aggregates)
						{
							// A primitive counted field gets the total row count; a child field
							// gets its sequence count, 1 for a single node, or 0 when absent.
							if (templateXis.Schema.FindElement(templateXis.SchemaElementName).FindField(str).IsTypePrimitive)
							{
								schemaXis.InternalSet(str, rowsReturned.Count);
							}
							else
							{
								IDataSource nodeValue = templateXis.GetChildData(str) as IDataSource;
								if (nodeValue != null)
								{
									schemaXis.InternalSet(str, nodeValue is IDataSourceSequence ? ((IDataSourceSequence)nodeValue).Count : 1);
								}
								else
								{
									schemaXis.InternalSet(str, 0);
								}
							}
						}
					}

					if (ancestorFields.Count != 0)
					{
						// Each ancestor field is found by walking Parent links up to the first
						// node of the named type and is stored under its name with an "x:" prefix;
						// if no ancestor has that type, nothing is set.
						foreach (string baseElName in ancestorFields.Keys)
						{
							IDataSource iter = templateXis;

							while (iter != null && iter.SchemaElementName != baseElName)
							{
								iter = iter.Parent;
							}

							if (iter != null)
							{
								IList fieldsToLoad = ancestorFields.GetList(baseElName);
								foreach (string lrField in fieldsToLoad)
								{
									schemaXis.InternalSet("x:" + lrField, iter.GetChildData(lrField));
								}
							}
						}
					}
					if (request.RowsToReturn != -1 && returned >= (request.RowsToReturn + 1))
					{
						break;
					}

					if (row >= request.StartingAtRow)
					{
						xs.Add(schemaXis);
						returned++;
					}
					row++;
				}
			}

			QuerySource.QueryResponse qr2 = new QuerySource.QueryResponse();
			// Two or more rows give the sequence, one row gives that record alone unless FindBelow
			// ran, and no rows give the empty sequence.
			if (xs.Count > 1)
			{
				qr2.Result = xs;
			}
			else if (xs.Count == 1 && foundPaths == null)
			{
				qr2.Result = xs[0];
			}
			else
			{
				qr2.Result = xs;
			}
			return qr2;
		}

		ArrayList FindBelow(ArrayList starts, CPathExpression path, QueryRequestDetails request, out Hashtable paths)
		{
			// For descendents the request's own predicate filters the records of
			// GetDescendentsType; for back-links the records of the foreign table are filtered
			// instead.
			CPathPredicate pred = request.GetDescendentsPredicate;
			if (request.GetBackLinks)
			{
				// The link holds the record's path with only its ID filter; the path's other filters
				// and the foreign record ID select among the linking records.
				CPathExpression linked = path.Clone();
				// Two copies of the path split the last step's filters: one keeps only the ID
				// filters, the other only the rest.
				linked.GetLastPathItem().LeaveOnlyIDPredicates();
				CPathExpression others = path.Clone();
				others.GetLastPathItem().LeaveOnlyNonIDPredicates();
				pred = others.GetLastPathItem().GetPredicate();
				pred.AddPredicate(request.ForeignField, linked.ToString());
				if (request.ForeignRecordID != null)
					pred.AddPredicate("ID", request.ForeignRecordID);
			}
			ArrayList found = new ArrayList();
			paths = new Hashtable();
			// The walk always begins at the root with the path "/", so each record's path is built
			// from the top even when the start rows lie deeper.
			CollectBelow(rootNode, CPathExpression.Compile("/"), false, starts, request.GetBackLinks ? request.ForeignTable.Name : request.GetDescendentsType,
				pred == null ? new TestList() : pred.CompileToTestList(), found, paths);
			return found;
		}

		/// <summary>
		/// Walks the whole tree from the root so that each record gets its full path; records of the
		/// type that pass the tests are taken once the walk is below one of the start rows.
		/// </summary>
		void CollectBelow(IDataSourceNode node, CPathExpression nodePath, bool below, ArrayList starts, string typeName, TestList tl, ArrayList found, Hashtable paths)
		{
			// Once a start row is passed, every node beneath it may be taken; a start row itself
			// is taken only when it lies below another start row.
			below = below || starts.Contains(node);
			foreach (DictionaryEntry de in node.GetDictionaryEnumerable())
			{
				IEnumerable children = de.Value is IDataSourceSequence ? (IEnumerable)de.Value : de.Value is IDataSourceNode ? new object[] { de.Value } : null;
				if (children == null)
					continue;
				foreach (IDataSourceNode child in children)
				{
					// Each child's path is its parent's path plus the field name and a filter on
					// the child's ID.
					CPathExpression childPath = nodePath.Clone();
					childPath.AddPath(de.Key.ToString());
					childPath.AppendPredicate("ID", child.GetChildData("ID"));
					if (below && child.SchemaElementName == typeName && tl.Evaluate(child))
					{
						found.Add(child);
						paths[child] = childPath.ToString();
					}
					CollectBelow(child, childPath, below, starts, typeName, tl, found, paths);
				}
			}
		}

		public static object ResolvePath(string path, IDataSourceNode node)
		{
			CPathExpression expr = CPathExpression.Compile(path);
			return ResolvePath(expr, node, null, true);
		}

		/// <summary>
		/// Wraps the node as a fresh root, sets Tag and Tag2 to it directly so Navigate skips the
		/// owner's schema lookup, then runs Navigate for each path step and Realize on the result.
		/// </summary>
		public static object ResolvePath(CPathExpression expr, IDataSourceNode node, QueryRequestDetails qr, bool copyNodes)
		{
			DataSourceQuerySource dsqs = new DataSourceQuerySource(node);
			dsqs.CopyData = copyNodes;
			dsqs.Reset();
			dsqs.Tag = new ArrayList(new object[] { node });
			dsqs.Tag2 = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);
			ArrayList al = new ArrayList(expr.Path);
			foreach (CPathItem item in al)
			{
				dsqs.Navigate(item.Name, item.Predicate, qr);
			}
			QuerySource.QueryResponse qr2 = dsqs.Realize(expr, qr);
			return qr2.Result;
		}
	}
}
