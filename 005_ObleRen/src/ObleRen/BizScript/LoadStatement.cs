/*
 * Carries out a script LOAD against the project's default database. Compile pushes, in order, the
 * request settings from the WITH clause or its defaults, the path, and the descendents type or
 * null. It then pushes a LoadCommand. At run time LoadCommand pops these items in reverse order,
 * plus any range or proximity markers found under them. It turns them into one QueryRequestDetails
 * and runs the query through LoadQuery, which may split a deep query into one ID query plus one
 * query per row. LoadQuery can also queue the query on the thread pool and return an AsyncRes. It
 * trims the rows to RowsToReturn. The static helpers at the end load a row or list by path string,
 * or send an update or insert to the same database.
 */
using System;
using System.Web;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using ZenriNex;
using static ZenriNex.QuerySource;
using GenParser;
using GenParser.ExpressionEngine;
using System.Collections.Generic;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Linq;

namespace ObleRen.BizScript
{
	public class LoadStatement : ICanCompile
	{
		[Order (1)]
		public string Ld = "load";
		
		[Order (2)]
		public string Open = "(";
		
		[Order (3)]
		[Optional]
		public DescendentsQuery Descendents;
		
		[Order (4)]
		public Expression Var;
		
		[Order (5)]
		[Optional]
		public LoadWithStatement With;
		
		[Order (6)]
		public string Close = ")";
		
		[Order (7)]
		[Optional]
		[OneOf (typeof (PathContinuation))]
		public ICanCompile Cont;
		
		/// <summary>
		/// The order of pushes here fixes the order of pops in LoadCommand.Execute: descendents
		/// first, then path, then the request details.
		/// </summary>
		public void Compile (CodeStream context)
		{
			if (With == null)
				With = new LoadWithStatement ();
			With.Compile (context);
			Var.Compile (context);
			
			if (Descendents == null)
				context.AddPostFix (null);
			else
				Descendents.RootType.Compile (context);
			context.AddPostFix (new LoadCommand ());
			if (Cont != null)
				Cont.Compile (context);
		}
			
		/// <summary>
		/// Parses "all &lt;type&gt; below". Only RootType is compiled.
		/// </summary>
		public class DescendentsQuery
		{
			[Order (1)]
			public string All = "all";
			
			[Order (2)]
			public Expression RootType;
			
			[Order (3)]
			public string Below = "below";
		}
		
		/// <summary>
		/// The handle is manual-reset, so once SendUpdate has set it, every later Wait returns true
		/// at once. Wait turns seconds into milliseconds, so 2.5 waits up to 2500 ms, and it
		/// returns false on timeout.
		/// </summary>
		public class QueryAwait : ISubClient
		{
			EventWaitHandle wh = new EventWaitHandle(false, EventResetMode.ManualReset);
			public void SendUpdate(object sequence, ChangeType changeType, string path, CPathExpression compiledPath, object val)
			{
				wh.Set();
			}
			
			public bool Wait(double secs)
			{
				return wh.WaitOne((int)(secs * 1000), false);
			}
		}
		
		public class LoadCommand : QueryCodeInstructionBase
		{
			public override void Execute (Stack stack, OperatingContext context)
			{
				QueryExpressions queryExprs = (QueryExpressions)context.Application;
				IQuerySourceSession currSes = queryExprs.Host.Resolve (((Workspace)queryExprs.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
						
				// Null means no descendents clause. A string is taken as a type name with its
				// double quotes removed. Anything else is treated as a CPathExpression.
				object oDescendents = stack.Pop ();
				string descendentsType = null;
				CPathPredicate dTypePredicate = null;
				
				if (oDescendents != null) {
					try {
						if (oDescendents is string)
							descendentsType = Utility.RemoveDoubleQuotes (oDescendents.ToString ());
						else
						{
							Schema s;
							string eName;
							currSes.GetQueryResultSchema (out s, out eName);
							
							CPathExpression path = oDescendents as CPathExpression;
							Schema.ComplexType ct = null;
							
							// A one-item path names a field of the result root element eName only
							// if that element has the field. If it does not, the name is looked up
							// as an element. Longer paths are resolved with GetCType. A predicate
							// on the last item is kept and applied to the descendents.
							if (path.Path.Length == 1 && s.FindElement (eName).FindField (path.Path[0].Name) == null)
								ct = s.FindElement (path.Path[0].Name);
							else
								ct = path.GetCType (s);
								
							if (ct != null) {
								descendentsType = ct.Name;
								if (path.GetLastPathItem ().HasPredicate ())
									dTypePredicate = path.GetLastPathItem ().GetPredicate ();
							} else
								throw new ApplicationException ("The descendents type cannot be resolved");
						}
					} catch (Exception ex) {
						// Every failure during resolution, including the "cannot be resolved"
						// exception, is rethrown with this prefix and keeps the inner exception.
						throw new ApplicationException ("The descendents type used in the load is not valid: " + ex.Message, ex);
					}
				}
				
				object stackPath = stack.Pop ();
				
				// If the path is a string, convert it into a CPathExpression
				if (stackPath is string)
				{
					string str = (string)stackPath;
					
					// A string path is usable only if GetForeignLinkFieldPath gives a non-empty
					// result, which is then compiled. Otherwise the path becomes null. Outside
					// reference discovery, a null path ends in the exception further down.
					if (!string.IsNullOrEmpty (Schema.GetForeignLinkFieldPath (str)))
						stackPath = CPathExpression.Compile (Schema.GetForeignLinkFieldPath (str));
					else
						stackPath = null;
				}
				
				CPathExpression path1 = stackPath as CPathExpression;
				QuerySource.QueryRequestDetails qrd = StackOps.Pop <ZenriNex.QuerySource.QueryRequestDetails> (stack, "query request configuration");
				
				// The changes below are made on the object that Clone returns.
				qrd = qrd.Clone ();
				// "with links from <path>" left the path in ForeignField: its type and link field.
				if (qrd.GetBackLinks && qrd.ForeignTable == null && qrd.ForeignField != null) {
					Schema s;
					string eName;
					currSes.GetQueryResultSchema (out s, out eName);
					CPathExpression linkPath = CPathExpression.Compile (qrd.ForeignField);
					qrd.ForeignField = linkPath.GetLastPathItem ().Name;
					linkPath.RemoveLastPathItem ();
					qrd.ForeignTable = linkPath.GetCType (s);
				}
				if(descendentsType != null) {
					qrd.GetDescendents = true;
					qrd.GetDescendentsType = descendentsType;
					Schema s;
					string eName;
					currSes.GetQueryResultSchema (out s, out eName);
					
					qrd.ExpectedType = s.FindElement (descendentsType);
					qrd.GetDescendentsPredicate = dTypePredicate;
				}
				
				// Remove any range decorators, or proximity conditions
				while (stack.Count > 0 && (stack.Peek() is RangeDec || stack.Peek() is Proximity))
				{
					if (stack.Peek() is RangeDec)
					{
						RangeDec rd = stack.Pop () as RangeDec;
						double end = (double)stack.Pop ();
						double start = (double)stack.Pop ();
						
						// The range is zero-based and half-open, as the request's StartingAtRow is.
						// For example, start 10 and end 30 give StartingAtRow 10 and RowsToReturn
						// 20.
						qrd.StartingAtRow = (int)start;
						qrd.RowsToReturn = (int)(end - start);
					}
					else if (stack.Peek() is Proximity)
					{
						Proximity pr = stack.Pop () as Proximity;
						double lat = (double)stack.Pop ();
						double lon = (double)stack.Pop ();
						
						qrd.GeoSpatialSearch = true;
						qrd.GeoSpatialLatitude = lat;
						qrd.GeoSpatialLongitude = lon;	
					}
				}
				
				string dbName = ((Workspace)queryExprs.Host).ProjConfig.DefaultDatabase;
				IQuerySourceSession querySrc = queryExprs.Host.Resolve (dbName) as IQuerySourceSession;

				// In reference-discovery mode the path is only registered, and no keys are
				// checked. LoadQuery also gives null in this mode.
				if (context.DiscoverReferences)
				{
					if (path1 != null)
						queryExprs.RegisterPath (path1);
				}
				else
				{
					if (path1 == null)
						throw new ApplicationException ("Unable to load a null path");
					
					const bool enforceIDPredicate = true;
					path1 = path1.Clone ();
						
					// The path is cloned before EnsurePathHasKeys works on it. When the keys
					// cannot be ensured, the load yields null and does not throw.
					if (!path1.EnsurePathHasKeys (queryExprs.Host, currSes, enforceIDPredicate, !qrd.AllowNullsInPath))
					{
						stack.Push ((object)null);
						return;
					}
				}
							
				QueryAwait qa = new QueryAwait();
							
				object res = null;
				
				// The subscription is made before the first query, so an update that arrives
				// between the query and the wait still sets the handle. The finally block removes
				// it whatever the outcome.
				if (qrd.Await > 0.0)
					queryExprs.Host.Subscribe(querySrc, path1, qa);
				
				try
				{					
					res = LoadQuery (context, queryExprs, path1, qrd, querySrc);
									
					// With a positive Await, a null or empty result waits up to Await seconds for
					// an update on the path. The query is retried once only if one arrived.
					if ((res == null || (res is IDataSourceSequence && ((IDataSourceSequence)res).Count == 0)) && qrd.Await > 0.0)
					{
						if (qa.Wait(qrd.Await))
							res = LoadQuery (context, queryExprs, path1, qrd, querySrc);
					}
					
					// A one-row sequence becomes that row's node when a deep query config is set
					// and the request path ends in an ID predicate.
					if (res != null && res is IDataSourceSequence && ((IDataSourceSequence)res).Count == 1 && qrd.DeepQueryConfig != null && qrd.Path != null && qrd.Path.GetLastPathItem().GetIDPredicate() != null)
						res = ((IDataSourceSequence)res).ItemAt(1) as IDataSourceNode;

					if (res is IChanges)
					{
						IChanges changes = res as IChanges;
						changes.SetTrackChangesDeep (true);
					}
					// Recreate the paths.  Useful if we do not have a path back
					// or a type of look up ex. just the ID, such that when we do
					// the update we don't have to look up it up and find the path
					// back (an expensive operation).

					if (res is IDataSource && !qrd.GetBackLinks && !qrd.GetDescendents)
						XmlSequence.SetPaths (path1, res as IDataSource, true);
				}
				catch {
					// Errors from the load and the post-processing become a null result when
					// AllowNullsInPath is set. Otherwise they are rethrown.
					if (qrd.AllowNullsInPath)
					{
						stack.Push ((object)null);
						return;
					}
					throw;
				}
				finally
				{
					if (qrd.Await > 0.0)
						queryExprs.Host.UnSubscribe(querySrc, path1, qa);
				}
				stack.Push (res);
			}
			
			/// <summary>
			/// Runs the query and shapes the result. With logging on, it first traces the row count
			/// and cache mode.
			/// </summary>
			static object LoadQuery (OperatingContext context, QueryExpressions qr, CPathExpression expr, QuerySource.QueryRequestDetails qrd, IQuerySourceSession src)
			{
				if (Platform.Instance.Logging.DatabaseReads)
				{
					string rows = " ";
					if (qrd != null)
					{							
						rows += qrd.RowsToReturn.ToString() + " row(s) ";
						rows += qrd.UseCache ? " cache " : " nocache ";
					}
					qr.Host.DebugTrace ("PERF", "Load " + rows + " " + expr.ToString());
				}
				object res = null;
				// This branch is taken for a deep query whose last path item filters on non-ID
				// fields without an ID predicate. A first query fetches only IDs. Each row is then
				// fetched in full by its own query, with the predicates replaced by that row's ID.
				// IsDeepQuery is turned off for the ID query and back on only for the per-row
				// queries.
				if (!context.DiscoverReferences && qrd != null && qrd.IsDeepQuery && expr.GetLastPathItem().HasNonIDPredicates() && expr.GetLastPathItem().GetIDPredicate() == null)
				{
					// load the minimal query and then load each item
					qrd.IsDeepQuery = false; // execute the first query as a normal one
					QueryRequestDetails qrdSmallQuery = new QueryRequestDetails ();
					qrdSmallQuery.Fields = new FieldReference[] {new FieldReference ("ID")};
					qrdSmallQuery.Path = expr;
					
					res = qr.Host.RunSnapshotQuery(src.StartSession(), expr, qrdSmallQuery);
					if (res != null)
					{
						// A single node from the ID query is wrapped in a sequence as it stands,
						// with no per-row fetch, and IsDeepQuery stays false.
						if (res is IDataSourceNode)
						{
							XmlSequence xs = new XmlSequence ();
							
							xs.Schema = (res as IDataSource).Schema;
							xs.SchemaElementName = (res as IDataSource).SchemaElementName;
							
							xs.Add (res);
							res = xs;
						}
						else
						{
							IDataSourceSequence seq = res as IDataSourceSequence;
							XmlSequence xs = new XmlSequence ();
							xs.Schema = seq.Schema;
							xs.SchemaElementName = seq.SchemaElementName;
							
							qrd.IsDeepQuery = true;
							
							foreach (IDataSourceNode node in seq)
							{
								// fetch back the entire object
								// we need to create a new path different from the expr, because otherwise
								// the original expression will be modified
								CPathExpression newExp = expr.Clone ();
								newExp.GetLastPathItem ().ClearPredicates ();
								newExp.GetLastPathItem ().GetPredicate ().AddPredicate ("ID", node.GetChildData ("ID"));
								
								qrd.Path = newExp;
								IDataSource ds = qr.Host.RunSnapshotQuery(src.StartSession(), newExp, qrd);
								
								xs.Add (ds);
							}
							res = xs;
						}
						
					}
				}
				else if (context.DiscoverReferences)
				{
					res = null;
				}
				// Perform the call on another thread
				else if (qrd.Async)
				{
					// The AsyncRes is returned at once. The work item gets it along with the name
					// RunQuery and an argument array that holds a fresh session and a cloned path.
					// Because an AsyncRes is not a sequence, the trimming below skips it.
					AsyncRes ar = new AsyncRes ();
					res = ar;
					object [] args = new object[] {qr.Host, src.StartSession(), expr.Clone (), qrd};
					object [] initArgs = new object [] {null, ar, "RunQuery", null, args};
					
					ThreadPool.QueueUserWorkItem (new WaitCallback (SafeInvokeHelper.GenDelegate), initArgs);
				}
				else
				{
					res = qr.Host.RunSnapshotQuery(src.StartSession(), expr, qrd);
				}

				
				if (res is IDataSourceSequence)
				{
					IDataSourceSequence qq = res as IDataSourceSequence;
										
					if (Platform.Instance.Logging.DatabaseReads && qrd != null)
					{
						if (qrd.RowsToReturn != -1 && qrd.RowsToReturn != 0)
						{
							// The count is traced only when a limit is set and more than one extra
							// row came back. For example, a limit of 20 with 22 rows is traced,
							// but 21 rows are not.
							if (qq.Count > (qrd.RowsToReturn+1))
								qr.Host.DebugTrace("PERF","Actually returned " + qq.Count.ToString());
						}
					}
					
					if (qrd.RowsToReturn != -1)
					{
						// Trailing rows are removed until Count is no more than RowsToReturn. A
						// limit of 20 with 23 rows removes 3, and a limit of 0 empties the
						// sequence.
						while (qq.Count > qrd.RowsToReturn && qq.Count > 0)
							qq.RemoveAt (qq.Count-1); 
					}
					// Back up just in case
					if (qrd.RowsToReturn == 1 && qq.Count > 0)						
						res = qq.ItemAt(1) as IDataSourceNode;
				}
				return res;
			}
			
		    /// <summary>
		    /// Holds the outcome of a thread-pool query or plugin run. ResetEvent is set after
		    /// Result or Ex has been assigned, in both the success and the failure case, so a
		    /// waiter can read either once the event is signalled.
		    /// </summary>
		    public class AsyncRes
			{
				public IDataSource Result;
				public Exception Ex;
				public ManualResetEvent ResetEvent = new ManualResetEvent(false);
				public int Index;
				
				public void RunQuery (IQueryEngineHost host, QuerySource src, CPathExpression expr, QuerySource.QueryRequestDetails qrd)
				{
					try
					{
						// ActionSender is cleared for this worker thread before the query runs.
						Utility.ActionSender = null; // Clear as this is a separate thread
						Result = host.RunSnapshotQuery(src, expr, qrd);
					}
					catch (Exception e)
					{
						Ex = e;
					}
					ResetEvent.Set();
				}
				
				public void RunPlugin (object application, string id, CPathExpression path, IDataSourceNode input)
				{
					try
					{
						Utility.ActionSender = null;
						Result = QueryExpressions.Functions.RunPlugin (application, id, path, input) as IDataSource;
					}
					catch (Exception e)
					{
						Ex = e;
					}
					ResetEvent.Set();
				}
			}
			
			public override int ParamCount
			{
				get
				{
					return 2; // path, qr
				}
			}
			
			internal static IDataSourceNode LoadRow (IQueryEngineHost host, string flink)
			{
				return LoadRow (host, flink, false);
			}
			
			/// <summary>
			/// The empty-path check comes after both Resolve calls. A sequence result is reduced to
			/// its first item when it has one. Any result that is not a node gives null.
			/// </summary>
			internal static IDataSourceNode LoadRow (IQueryEngineHost host, string flink, bool cache)
			{
				string dbName = ((Workspace)host).ProjConfig.DefaultDatabase;
				IQuerySourceSession currSes = host.Resolve(dbName) as IQuerySourceSession;
				IQuerySourceSession querySrc = host.Resolve(((Workspace)host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
				
				if (String.IsNullOrEmpty(flink))
					return null;
				
				QueryRequestDetails qrd = new QueryRequestDetails ();
				qrd.UseCache = cache;
				IDataSource src = host.RunSnapshotQuery(currSes.StartSession(), CPathExpression.Compile(flink), qrd);
				
				if (src is IDataSourceSequence)
				{
					IDataSourceSequence seq = src as IDataSourceSequence;
					if (seq.Count > 0)
						src = seq.ItemAt (1) as IDataSourceNode;
				}
						
				return src as IDataSourceNode;
			}
			
			internal static IDataSourceSequence LoadList (IQueryEngineHost host, string flink)
			{
				string dbName = ((Workspace)host).ProjConfig.DefaultDatabase;
				IQuerySourceSession currSes = host.Resolve(dbName) as IQuerySourceSession;
				IQuerySourceSession ds = host.Resolve(((Workspace)host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
				
				if (String.IsNullOrEmpty(flink))
					return null;
				
				// No query runs when the default database does not resolve to a session. A single
				// node is wrapped in a new XmlSequence, so callers get a sequence or null.
				IDataSource src = currSes == null ? null : host.RunSnapshotQuery(currSes.StartSession(), CPathExpression.Compile(flink), new QueryRequestDetails());
				
				if (src is IDataSourceNode)
				{
					XmlSequence seq = new XmlSequence ();
					seq.Add (src);
					src = seq;
				}
						
				return src as IDataSourceSequence;
			}
			
			internal static void Update (IQueryEngineHost host, CPathExpression path, IDataSourceNode data)
			{
				string dbName = ((Workspace)host).ProjConfig.DefaultDatabase;
				IQuerySourceSession currSes = host.Resolve(dbName) as IQuerySourceSession;
				IQuerySourceSession ds = host.Resolve(((Workspace)host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
				
				// currSes and ds resolve the same default database name. Nothing is sent when that
				// name does not resolve to a session.
				if (currSes != null)
					host.RunDataSourceUpdate("Update", "Update", ds.StartSession ().UpdateAction, path.ToString(), data);
			}
			
			internal static void Insert (IQueryEngineHost host, CPathExpression path, IDataSourceNode data)
			{
				string dbName = ((Workspace)host).ProjConfig.DefaultDatabase;
				IQuerySourceSession currSes = host.Resolve(dbName) as IQuerySourceSession;
				IQuerySourceSession ds = host.Resolve(((Workspace)host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
				
				if (currSes != null)
					host.RunDataSourceInsert("Insert", "Insert", ds.StartSession ().InsertAction, path.ToString(), data);
			}
		}
	}
}
