/*
 * Resolves object paths through a cache guarded by a reader/writer lock, looks up schemas, keeps a
 * bounded in-memory debug trace, reports warnings and errors on the control's thread, and passes
 * subscriptions through to SubMgr. The largest part runs queries against a QuerySource.
 * RunSnapshotQuery walks the path through the source schema and checks view permission on the
 * final type. It then navigates the source to collect bookmarks and realizes the result.
 * Afterwards it may convert the result to a time series, set paths, cache it in the session or
 * global cache, and turn on deep change tracking. Deep queries instead copy the hierarchy into a
 * temporary XmlFileDb through Synchronizer, and actions run either inline or through queued items,
 * with throttled ones routed to AddAsyncAction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Data;
using ControlLib;
using System.Diagnostics;
using Radeo.Utilities;
using System.Threading;
using System.Web;
using System.Security.Cryptography;
using ZenriNex;
using static ObleRen.UserMessages;
using calrora.Splitter;
using System.Runtime.InteropServices;
using Utility = Radeo.Utilities.Utility;

namespace ObleRen
{
	public partial class Workspace : SplitterCtl, IServiceProvider, IExtendedProperties, IRestartable, IObjectContainer, IQueryEngineHost, IQueuedItemHost, ICeliumTempFileServer
	{
		#region object resolution

		/// <summary>
		/// Returns the object at objectPath and calls GwsFind only on a cache miss. A null path
		/// gives null. A GwsFind exception is traced and gives null without caching, so the next
		/// call tries again. The whole call holds the reader lock and only briefly upgrades to a
		/// writer lock to insert.
		/// </summary>
		public object Resolve(string objectPath)
		{
			if (objectPath == null)
				return null;

			// ReaderWriterLock throws if the lock is not granted within the timeout, so Resolve
			// fails with an exception rather than blocking indefinitely.
			resolveCacheLock.AcquireReaderLock(10000); // 10 seconds
			try
			{
				if (!resolveCache.Contains(objectPath))
				{
					object objectInst = null;
					bool upgraded = false;
					LockCookie upgradeCookie = new LockCookie();
					try
					{
						if (!resolveCache.Contains(objectPath))
						{
							try
							{
								objectInst = GwsFind(objectPath);
							}
							catch (Exception ex)
							{
								DebugTrace("Workspace", "The path " + objectPath + " could not be resolved: " + ex.Message);
								return null;
							}

							// The lookup check keeps a session that is already known to SubMgr,
							// for example one resolved through another path, from being registered
							// again.
							if (objectInst is IQuerySourceSession && !SubMgr.sourceObjectLookup.Contains(objectInst))
							{
								SubMgr.RegisterPath(objectPath, objectInst as IQuerySourceSession);
							}

							if (objectInst is IHasPathInterest)
							{
								((IHasPathInterest)objectInst).WorksheetPath = objectPath;
							}

							// OK, now we need to add it to the cache,
							// so we will upgrade to a writer lock.
							upgraded = true;
							// UpgradeToWriterLock can give up the reader lock while it waits, so
							// another thread may insert the same path meanwhile. That is why
							// Contains is checked again below and any Add error is swallowed.
							upgradeCookie = resolveCacheLock.UpgradeToWriterLock(10000);

							try
							{
								if (!resolveCache.Contains(objectPath))
									resolveCache.Add(objectPath, objectInst);
							}
							catch { }

							// This thread's own instance is returned even when another thread's
							// entry won the race and stayed in the cache.
							return objectInst;
						}
						else
						{
							// Someone beat us to it.
							return resolveCache[objectPath];
						}
					}
					finally
					{
						// Ensure that we downgrade, if we upgraded.
						if (upgraded)
							resolveCacheLock.DowngradeFromWriterLock(ref upgradeCookie);
					}
				}
				else
				{
					return resolveCache[objectPath];
				}
			}
			finally
			{
				// Released last, after the inner finally's downgrade has restored the reader lock.
				resolveCacheLock.ReleaseReaderLock();
			}
		}

		/// <summary>
		/// Tries to find a schema with the specified uri
		/// </summary>
		public Schema FindSchema(string uri)
		{
			if (uri == null)
				return null;

			// This caching is probably not necessary since the project config schema will need to be re-validated
			// everytime anyway.
			if (schemaCache.Contains(uri))
			{
				return (Schema)schemaCache[uri];
			}

			Schema retVal = null;

			// Look for an open control that may have an appropiate schema
			// definition
			ISchemaSource source = ObjectFinder.FindSchema(TopLevelControls, uri);

			// Get the schema
			if (source != null)
			{
				Schema sc;
				string s;
				source.GetQueryResultSchema(out sc, out s);
				// An open control's schema is accepted only when its Uri equals the requested uri
				// exactly; otherwise the search falls through to the default database.
				if (sc.Uri == uri)
				{
					retVal = sc;
					schemaCache[uri] = retVal;
					return retVal;
				}
			}


			// The default database's query-result schema is returned and cached under the
			// requested uri without comparing its Uri. As a result, any uri not matched by an open
			// control maps to that schema while a default database is configured and resolves.
			if (!String.IsNullOrEmpty(ProjConfig.DefaultDatabase))
			{
				IQuerySourceSession def = (IQuerySourceSession)Resolve(ProjConfig.DefaultDatabase);
				string name;
				if (def != null)
				{
					((ISchemaSource)def).GetQueryResultSchema(out retVal, out name);
					schemaCache[uri] = retVal;
					return retVal;
				}
			}

			// Reached when neither an open control nor a resolvable default database supplies a
			// schema; nothing is cached in that case.
			return null;
		}

		#endregion

		public ProfilerSettings Profiler
		{
			get { return profilerSettings; }
		}

		public void ClearDebugTraceLog()
		{
			Log.Clear();
		}

		/// <summary>
		/// Builds a snapshot of the entries while holding the lock on Log, so callers can enumerate
		/// the result while DebugTrace keeps appending on other threads.
		/// </summary>
		public string[] DebugTraceLog
		{
			get
			{
				ArrayList list = new ArrayList();

				lock (Log)
				{
					foreach (DebugTraceLog dtl in Log)
					{
						list.Add(dtl.ToString());
					}
				}

				return (string[])list.ToArray(typeof(string));
			}
		}

		public void DebugTrace(string source, string message)
		{
			DebugTraceLog dtl = new DebugTraceLog();

			dtl.Source = source;
			dtl.Message = message;
			dtl.Date = DateTime.Now;
			dtl.User = Utility.ActionSender.UserName;

			lock (Log)
			{
				Log.Add(dtl);
				// Trimming in blocks keeps the log bounded without removing an entry on every
				// call. For example, adding the 30001st entry drops the oldest 10000, leaving
				// 20001.
				if (Log.Count > 30000)
				{
					Log.RemoveRange(0, 10000);
				}
			}
		}


		#region Messaging
		// For Retry
		public bool ReportError(ActionWarning[] warnings, string actionName)
		{
			// Same as the three-argument form with a null tag.
			return ReportError(warnings, actionName, null);
		}

		// For Retry
		public bool ReportError2(ActionWarning[] warnings, string actionName, object tag)
		{
			// Gives the name-based SafeInvokeHelper call a method name that no other overload
			// shares; ReportError itself is overloaded.
			return ReportError(warnings, actionName, tag);
		}

		/// <summary>
		/// Shows one alert per warning. A warning that can be ignored appears as a Warning and any
		/// other as an Error, with the associated exception's text as technical detail. Once it
		/// runs on the control's thread the result is always true.
		/// </summary>
		public bool ReportError(ActionWarning[] warnings, string actionName, object tag)
		{
			// If we're not on our own thread run it through the dispatcher
			if (InvokeRequired && !Platform.Instance.RunningInServer)
			{
				// On another thread outside server mode, the call is re-entered on the control's
				// thread through ReportError2 and its boxed result is unboxed. In server mode it
				// runs directly on the calling thread.
				object ret = SafeInvokeHelper.Invoke(this, true, "ReportError2", new object[] { warnings, actionName, tag });
				return (bool)ret;
			}

			foreach (ActionWarning warning in warnings)
			{
				this.ShowAlert(tag,
					actionName,
					warning.Title,
					warning.Details,
					warning.AssociatedException == null ? null : warning.AssociatedException.ToString(),
					warning.WarningCode,
					warning.CanBeIgnored ? UserMessages.Message.MessageTypes.Warning : UserMessages.Message.MessageTypes.Error,
					Utility.ActionSender
				);
			}
			return true;
		}

		// For Reporting errors that have been thrown on thread
		public bool ReportErrorCheckThread(object source, string actionName, string title, string message, string technicalInformation, bool error, string warningID, Utility.ActionState actionState)
		{
			// If we're not on our own thread run it through the dispatcher
			if (InvokeRequired && !Platform.Instance.RunningInServer)
			{
				// Marshals by its own name. The argument array must keep the order of this
				// method's parameters.
				object ret = SafeInvokeHelper.Invoke(this, true, "ReportErrorCheckThread", new object[] { source, actionName, title, message, technicalInformation, error, warningID, actionState });
				return (bool)ret;
			}

			// Unlike the ActionWarning form, each report here is also written to the debug trace,
			// with "?" as the source when none is given.
			DebugTrace(source == null ? "?" : source.ToString(), actionName + ": " + title + " - " + message);
			this.ShowAlert(
				this,
				actionName,
				title,
				message,
				technicalInformation,
				warningID,
				error ? UserMessages.Message.MessageTypes.Error : UserMessages.Message.MessageTypes.Warning,
				actionState
			);
			return true;
		}

		// For Throw
		public bool ReportError(object source, string actionName, string title, string message, string technicalInformation, bool error, string warningID)
		{
			// The current Utility.ActionSender is passed along as the action state for the alert.
			return ReportErrorCheckThread(source, actionName, title, message, technicalInformation, error, warningID, Utility.ActionSender);
		}

		// For Throw
		public bool ReportError(object source, string actionName, string title, string message, bool error, string warningID)
		{
			return ReportError(source, actionName, title, message, null, error, warningID);
		}
		#endregion


		/// <summary>
		/// The string path is compiled on every call; the CPathExpression overloads below skip that
		/// step.
		/// </summary>
		public void Subscribe(IQuerySourceSession source, string path, ISubClient client)
		{
			SubMgr.AddSubscription(source, CPathExpression.Compile(path), client);
		}

		public void SubscribeToTransactions(TransactionCompleteDel callback)
		{
			SubMgr.TransactionComplete += callback;
		}

		public void UnSubscribeFromTransactions(TransactionCompleteDel callback)
		{
			SubMgr.TransactionComplete -= callback;
		}

		public void UnSubscribe(IQuerySourceSession source, string path, ISubClient client)
		{
			// Removal receives a newly compiled expression, not the instance that was passed when
			// subscribing.
			SubMgr.RemoveSubscription(source, CPathExpression.Compile(path), client);
		}

		public void Subscribe(IQuerySourceSession source, CPathExpression path, ISubClient client)
		{
			SubMgr.AddSubscription(source, path, client);
		}

		public void UnSubscribe(IQuerySourceSession source, CPathExpression path, ISubClient client)
		{
			SubMgr.RemoveSubscription(source, path, client);
		}

		public List<MessageBatch> GetRecentUpdates(int count)
		{
			return SubMgr.GetRecentMessages(count);
		}

		#region run queries

		/// <summary>
		/// Copies the hierarchy under path from source into a private in-memory XmlFileDb and
		/// returns its rows as a sequence of the path's complex type. The temporary schema has a
		/// Target root with an unbounded Data field of that type and an ID primary key, which gives
		/// the transfer a list to fill. Paging, filters, quick filter, sort and file download come
		/// from req.
		/// </summary>
		public IDataSourceSequence RunDeepQuery(QuerySource source, CPathExpression path, QuerySource.QueryRequestDetails req)
		{
			Schema schema;
			string ctype;
			((ISchemaSource)source.Owner).GetQueryResultSchema(out schema, out ctype);
			Schema.ComplexType ct = path.GetCType(schema);

			Schema reportSchema = Schema.CreateSimpleSchema("Target",
				"Data", "s:" + ct.Name,
				"ID", typeof(string));

			// The s prefix used in the Data field's type refers to the schema that owns the target
			// complex type.
			reportSchema.AddReference("s", ct.OwnerSchema);

			reportSchema.FindElement("Target").FindField("Data").MaxOccurs = -1;
			reportSchema.FindElement("Target").PrimaryKey.Field1 = "ID";

			XmlDbAdapter.XmlFileDb db = new XmlDbAdapter.XmlFileDb();
			db.CheckPermissions = false; // Just that we don't track changes
			// With updates and events off, filling this copy raises no notifications.
			db.FireUpdates = false;
			db.FireEvents = false;
			db.DatabaseSchema = reportSchema;
			db.RootType = "Target";

			// These calls leave an empty Target root for the transfer to write its Data rows
			// under.
			db.NewFile(true);
			db.OnLoadComplete(this);
			db.StoreFilesInXml = true; // Make files as Base64Strings, won't be able to download but will have same results
			db.Clear();
			db.InsertNewRoot();

			// Source
			Synchronizer.TransferConfig tc = new Synchronizer.TransferConfig();
			tc.CType = ct;
			tc.Host = this;
			tc.OnlyChanges = false;
			tc.ReCreatePrimaryKeys = false;
			tc.Source = source;
			// The transfer works on a clone rather than on the caller's expression.
			tc.SourcePath = (CPathExpression)path.Clone();

			// Target
			tc.Target = db.StartSession();
			tc.QuickFilter = req.DeepQueryConfig.QuickFilter;
			tc.TargetPath = CPathExpression.Compile("/" + "Data");
			// A negative StartingAtRow or a RowsToReturn of zero leaves the TransferConfig
			// defaults in place.
			if (req.StartingAtRow >= 0)
				tc.StartAtRow = (int)req.StartingAtRow;
			if (req.RowsToReturn > 0)
				tc.LimitRows = (int)req.RowsToReturn;
			tc.Filters = req.DeepQueryConfig.Filters;
			if (req.PreferredSort != null)
			{
				foreach (SortColumn sc in req.PreferredSort)
				{
					tc.Sort = new Dictionary<string, List<SortColumn>>();
					List<SortColumn> sortColumns = new List<SortColumn>();
					sortColumns.Add(sc);
					tc.Sort.Add(ct.Name, sortColumns);
				}
			}
			// Only a false setting is copied for these flags, so a true setting keeps whatever
			// default TransferConfig has.
			if (!req.DeepQueryConfig.TransferLongListsWithoutFilters)
				tc.TransferLongListsWithoutFilters = false;
			if (!req.DeepQueryConfig.TransferShortListsWithoutFilters)
				tc.TransferShortListsWithoutFilters = false;
			if (req.DownloadFileData)
				tc.DownloadFileData = true;

			Synchronizer.Transfer(tc);

			// The transferred Data can come back as a single node, a sequence or nothing. A single
			// node is wrapped in a one-item sequence.
			IDataSource rp = ((IDataSource)db.GetDataStore()).GetChildData("Data") as IDataSource;
			if (rp is IDataSourceNode)
			{
				XmlSequence seq = new XmlSequence();
				seq.Schema = ct.OwnerSchema;
				seq.SchemaElementName = ct.Name;
				seq.Add(rp as IDataSourceNode);
				rp = seq;
			}

			var rpAsDataSourceSequence = rp as IDataSourceSequence;
			// When there is no data, an empty sequence that carries the schema and element name is
			// returned instead of null.
			if (rpAsDataSourceSequence == null)
			{
				rpAsDataSourceSequence = new XmlSequence();
				((IProvidesSchema)rpAsDataSourceSequence).Schema = ct.OwnerSchema;
				((IProvidesSchema)rpAsDataSourceSequence).SchemaElementName = ct.Name;
			}
			else
			{
				foreach (IDataSourceNode node in rpAsDataSourceSequence)
				{
					// The complex type's schema is applied to each node before it is returned.
					XmlInfoSet.ApplySchema(node, ct, false, true);
				}
				((IProvidesSchema) rpAsDataSourceSequence).Schema = ct.OwnerSchema;
				((IProvidesSchema) rpAsDataSourceSequence).SchemaElementName = ct.Name;
			}

			return rpAsDataSourceSequence;
		}

		/// <summary>
		/// Runs the specified query and creates the entire results at once
		/// This will create an XmlSequence object that stores the results of the query.
		/// This should not be used for queries that will return many results as it could cause
		/// a huge amount of resources to be used on the server.  In addition, this type of query
		/// will not dynamically update with any changes in the source data.
		/// </summary>
		public IDataSourceSequence RunSnapshotQuerySequence(QuerySource source, CPathExpression expr, FieldReference[] fieldNames)
		{
			// A null result passes through. A single-node result is wrapped in a one-item
			// sequence, and any other non-sequence result becomes null through the as cast.
			IDataSource ds = RunSnapshotQuery(source, expr, fieldNames);
			if (ds == null)
				return null;

			IDataSourceSequence dso = ds as IDataSourceSequence;
			if (ds is IDataSourceNode)
			{
				XmlSequence seq = new XmlSequence();
				seq.Schema = ds.Schema;
				seq.SchemaElementName = ds.SchemaElementName;
				seq.Add(ds as IDataSourceNode);
				dso = seq;
			}
			return dso;
		}

		public IDataSourceNode RunSnapshotQueryNode(QuerySource source, CPathExpression expr, FieldReference[] fieldNames)
		{
			// Asks for one row, then returns the node itself, or the item at position 1 of a
			// non-empty sequence, or null.
			QuerySource.QueryRequestDetails qry = new QuerySource.QueryRequestDetails();
			qry.RowsToReturn = 1;
			qry.Fields = fieldNames;
			IDataSource ds = RunSnapshotQuery(source, expr, qry);
			if (ds == null)
				return null;

			if (ds is IDataSourceNode)
				return ds as IDataSourceNode;

			IDataSourceSequence seq = ds as IDataSourceSequence;
			if (seq != null && seq.Count > 0) {
				return seq.ItemAt(1) as IDataSourceNode;
			}

			return null;
		}

		public IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, ZenriNex.QuerySource.QueryRequestDetails config)
		{
			object[] bookmarks;
			// Fields come from config because fieldNames is null here. The query runs in sync mode
			// and its bookmarks are discarded.
			return RunSnapshotQuery(source, expr, null, out bookmarks, false, true, config);

		}

		/// <summary>
		/// Runs a query and waits for the operation to complete returning the first batch of results
		/// </summary>
		public IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames, out object[] bookmarks, bool onlyRetrieveBookmarks)
		{
			return RunSnapshotQuery(source, expr, fieldNames, out bookmarks, onlyRetrieveBookmarks, false);
		}

		public IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames, out object[] bookmarks, bool onlyRetrieveBookmarks, bool sync)
		{
			return RunSnapshotQuery(source, expr, fieldNames, out bookmarks, onlyRetrieveBookmarks, sync, new QuerySource.QueryRequestDetails());
		}

		/// <summary>
		/// Steps run in this order: cache lookup, _Index handling, schema walk with permission
		/// check and navigation, the deep-query branch, realization, time-series conversion, path
		/// setting, cache store, then change tracking. A UseCacheMins of 0 reads the per-session
		/// cache on Utility.ActionSender, and a positive value reads the platform's global cache
		/// with expiry. The store step writes any non-positive value to the session cache.
		/// </summary>
		public IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames, out object[] bookmarks, bool onlyRetrieveBookmarks, bool sync, QuerySource.QueryRequestDetails req)
		{
			int top = 0;
			if (req == null)
				req = new QuerySource.QueryRequestDetails();

			string cacheName = null;
			bool usingSimpleCached = false;

			if (req.UseCache)
			{
				// If the cache is used don't pretend that the fields are set on the query.
				req.Fields = null;
			}

			if (req.UseCache)
			{
				cacheName = expr.ToString();
				if (req.UseCacheMins == 0)
				{
					// Check the session cache
					if (Utility.ActionSender != null)
					{
						lock (Utility.ActionSender.SessionCache)
						{
							// A hit returns the very object stored in the session cache, so every
							// caller in the session shares it.
							if (Utility.ActionSender.SessionCache.ContainsKey(cacheName))
							{
								usingSimpleCached = true;
								bookmarks = null; // Not retrieving bookmark ranges for generated sequences
								return Utility.ActionSender.SessionCache[cacheName] as IDataSource;
							}
						}
					}
				}
				else if (req.UseCacheMins > 0)
				{
					if (Platform.Instance.GlobalCache != null)
					{
						try
						{
							Platform.Instance.GlobalCacheLock.AcquireReaderLock(10000);
							if (Platform.Instance.GlobalCache.ContainsKey(cacheName))
							{
								bookmarks = null;
								CacheItem item = Platform.Instance.GlobalCache[cacheName];
								// For example, with UseCacheMins 5, an item stored 6 minutes ago
								// is removed under a writer lock, and the method goes on to run
								// the query and store a fresh result. An item stored 4 minutes ago
								// is returned as is.
								if (DateTime.Now - item.Time > new TimeSpan(0, req.UseCacheMins, 0))
								{
									// need to remove from cache.
									LockCookie upgradeCookie = new LockCookie();
									try
									{
										// The upgrade happens while the reader lock is held. The
										// downgrade in finally restores the reader lock for the
										// outer ReleaseReaderLock.
										upgradeCookie = Platform.Instance.GlobalCacheLock.UpgradeToWriterLock(10000);
										Platform.Instance.GlobalCache.Remove(cacheName);
									}
									finally
									{
										Platform.Instance.GlobalCacheLock.DowngradeFromWriterLock(ref upgradeCookie);
									}
								}
								else
								{
									// We're still good to return this cached version
									return item.Data as IDataSource;
								}
							}
						}
						finally
						{
							Platform.Instance.GlobalCacheLock.ReleaseReaderLock();
						}
					}
				}
			}

			// Check to see if the path has the special args
			if (expr != null && expr.GetLastPathItem() != null
				&& expr.GetLastPathItem().GetPredicate() != null
				&& expr.GetLastPathItem().GetPredicate().GetValue("_Index") != null)
			{
				// For example, a last path item whose predicate has _Index 3 makes the query start
				// at row 3. The predicate is removed from a clone, so the caller's expression
				// keeps it while the walk below does not see it.
				int row = int.Parse(expr.GetLastPathItem().GetPredicate().GetValue("_Index").ToString());

				req.StartingAtRow = row;
				req.RowsToReturn = 0; // Only return 1 row

				expr = (CPathExpression)expr.Clone();
				expr.GetLastPathItem().GetPredicate().Remove("_Index");
			}

			// A Path already set on req is kept; otherwise the possibly cloned expr is used.
			if (req.Path == null)
			{
				req.Path = expr;
			}

			if (fieldNames == null)
				fieldNames = req.Fields;

			#region figure out the return type

			// After this Reset, the walk below navigates the source one path item at a time.
			source.Reset();
			Schema schema;
			string ctype;
			((ISchemaSource)source.Owner).GetQueryResultSchema(out schema, out ctype);
			Schema.ComplexType cType = schema.FindElement(ctype);

			XmlSequence bulkSeq = new XmlSequence(false);
			int k = 1;

			// The walk starts at the schema's result type. Each path item must name a field of the
			// current type, and that field's complex type becomes the next current type. k counts
			// the items, so only the last one, the type being returned, is checked for view
			// permission.
			foreach (CPathItem item in expr.Path)
			{
				Schema.ElementField field = cType.FindField(item.Name);
				if (field == null)
				{
					DebugTrace("RunSnapshotQuery", "The field '" + item.Name + "' could not be resolved in type " + cType.Name + " for path " + expr.ToString());
					throw new ApplicationException("The field '" + item.Name + "' could not be resolved");
				}
				cType = schema.FindElement(field.ComplexType);

				if (k == expr.Path.Length)
				{
					// Retrieve the last item in the path, the one that is to be returned.
					if (cType == null)
					{
						throw new ApplicationException("The path '" + expr.ToString() + "' is not a valid path for a query.");
					}

					bool restrictedByGroup = false;

					CPathExpression temp = expr;
					if (!req.GetBackLinks)
					{
						// Permission is checked for the final type unless back links are
						// requested. A dropdown request gets through even without View.
						var perms = (GetSecurityManager()).GetPermissions((ZenriNex.IQuerySourceSession)null, ref temp, cType, out restrictedByGroup, false);
						if (!req.ForDropdown && !perms.View)
						{
							DebugTrace("Security", "Access Denied to " + cType.Name + " for path " + expr.ToString());
							throw new SecManager.SecurityException("Permission Denied");
						}
					}
				}

				source.Navigate(item.Name, item.Predicate, req);
				// Each step's bookmark is collected, and the collected list becomes the bookmarks
				// output.
				bulkSeq.Add(source.Bookmark);
				k++;
			}

			if (req.IsDeepQuery)
			{
				// This type of query is based on loading a whole heirarchy from the source and
				// copying it into an XmlDbAdapter.
				bookmarks = new object[0];
				// Deep queries return after the walk. The permission check and navigation still
				// apply, but no bookmarks are handed out.
				return RunDeepQuery(source, expr, req);
			}

			#endregion

			QuerySource.QueryResponse response = new QuerySource.QueryResponse();

			// With onlyRetrieveBookmarks, the response is left as constructed and only the
			// navigation bookmarks are produced.
			if (!onlyRetrieveBookmarks)
			{
				if (req == null)
					req = new QuerySource.QueryRequestDetails();
				req.Fields = fieldNames;
				req.Path = expr;
				req.ExpectedType = cType;
				// In sync mode, an interest is held on the source for the duration of Realize and
				// then released with the token that AddInterest returned.
				if (sync)
				{
					object ds = source.AddInterest();
					response = source.Realize(expr, req);
					source.RemoveInterest(ds);
				}
				else
				{
					response = source.Realize(expr, req);
				}
			}

			bookmarks = bulkSeq.ToArray();

			// If they requested calculations, we should be getting back a copy of the data to "fix up".
			if (req.TimeSeriesConfig != null && req.TimeSeriesConfig.IsTimeSeries)
			{
				// A single result is wrapped in a one-item sequence so that the converter always
				// receives a sequence.
				IDataSource res = (IDataSource)response.Result;
				if (res != null)
				{
					XmlSequence seq = new XmlSequence(false);
					seq.Schema = res.Schema;
					seq.SchemaElementName = res.SchemaElementName;

					IDataSourceSequence dss = null;

					if (res is IDataSourceSequence)
					{
						dss = (IDataSourceSequence)response.Result;
					}
					else
					{
						seq.Add(res);
						dss = seq;
					}

					response.Result = ConvertSequenceToTimeSeries(dss, req.TimeSeriesConfig);

				}
			}

			var s = response.Result as IDataSource;
			// Paths are assigned from expr unless back links or descendants were requested.
			if (req != null && !req.GetBackLinks && !req.GetDescendents)
				XmlSequence.SetPaths(expr, s, true);

			// Cache results if request is for caching.
			if (req.UseCache)
			{
				// The key is recomputed from expr, which by now has lost any _Index predicate.
				cacheName = expr.ToString();

				if (req.UseCacheMins > 0)
				{
					if (Platform.Instance.GlobalCache != null)
					{
						try
						{
							Platform.Instance.GlobalCacheLock.AcquireReaderLock(10000);
							LockCookie upgradeCookie = new LockCookie();
							try
							{
								upgradeCookie = Platform.Instance.GlobalCacheLock.UpgradeToWriterLock(10000);
								CacheItem item = new CacheItem();
								item.Data = response.Result;
								item.Time = DateTime.Now;
								try
								{
									// An Add error, such as a key that another thread inserted
									// while this one was upgrading, is ignored and the existing
									// entry is kept.
									Platform.Instance.GlobalCache.Add(cacheName, item);
								}
								catch { }
							}
							finally
							{
								Platform.Instance.GlobalCacheLock.DowngradeFromWriterLock(ref upgradeCookie);
							}
						}
						finally
						{
							Platform.Instance.GlobalCacheLock.ReleaseReaderLock();
						}
					}
				}
				else
				{
					// Add to session cache, these will be discarded at end of the session.
					if (Utility.ActionSender != null)
					{
						// Just add this, refering to only this QuerySource instance
						lock (Utility.ActionSender.SessionCache)
						{
							// Remove followed by Add replaces any older entry under the same key.
							Utility.ActionSender.SessionCache.Remove(cacheName);
							Utility.ActionSender.SessionCache.Add(cacheName, response.Result);
						}
						if (response.Result is IDataSourceSequence)
						{
							// Add refrences to this seq also so operates on the exact same data
							lock (Utility.ActionSender.SessionCache)
							{
								// Each node that has a path is also cached under that path. A
								// later lookup of one row then returns the same node object that
								// the sequence holds.
								foreach (IDataSourceNode node in response.Result as IDataSourceSequence)
								{
									if (node.Path != null)
									{
										Utility.ActionSender.SessionCache.Remove(node.Path);
										Utility.ActionSender.SessionCache.Add(node.Path, node);
									}
								}
							}
						}
					}
				}
			}

			var sds = response.Result as IDataSource;
			// Deep change tracking is turned on for results that support IChanges, unless only
			// changes were requested.
			if ((sds != null) && (sds is IChanges) && !req.ChangesOnly)
			{
				((IChanges) sds).SetTrackChangesDeep(true);
			}

			return (IDataSource)response.Result;
		}

		public static IDataSourceSequence ConvertSequenceToTimeSeries(IDataSourceSequence ds, QuerySource.QueryRequestDetails.TimeSeriesSettings timeSeriesSettings)
		{
			// Delegates to the BaseSequence conversion.
			return ZenriNex.BaseSequence.ConvertSequenceToTimeSeries(ds, timeSeriesSettings);
		}

		public IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames)
		{
			object[] dummy;
			return RunSnapshotQuery(source, expr, fieldNames, out dummy, false);
		}

		public IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames, bool sync)
		{
			object[] dummy;
			return RunSnapshotQuery(source, expr, fieldNames, out dummy, false, sync);
		}

		#endregion

		#region ProcessUpdates
		public void ProcessUpdates(IQuerySourceSession sourceObject, ChangeSet changes)
		{
			SubMgr.SendUpdate(sourceObject, changes);
		}
		#endregion


		#region actions

		public void ActivateWindow(string window)
		{
			EnsureVisible(window);
		}

		public IWin32Window GetMainWindow()
		{
			return TopLevelControl;
		}

		public bool RunDataSourceInsert(object sender, string actionTitle, IDataInsertAction action, string parentPath, IDataSourceNode node)
		{
			// Each data operation is wrapped in ActionRetryDetails and run once straight away
			// through RunAgain. The method returns true whatever RunAgain does, short of an
			// exception.
			ActionRetryDetails ard = new ActionRetryDetails(sender, actionTitle, ActionRetryDetails.ActionType.atInsert, action, parentPath, node, null);
			ard.RunAgain(this, null);
			return true;
		}

		public bool RunDataSourceUpdate(object sender, string actionTitle, IDataUpdateAction action, string path, IDataSourceNode node)
		{
			ActionRetryDetails ard = new ActionRetryDetails(sender, actionTitle, ActionRetryDetails.ActionType.atUpdate, action, path, node, null);
			ard.RunAgain(this, null);
			return true;
		}

		public bool RunDataSourceDelete(object sender, string actionTitle, IDataDeleteAction action, string typeName, string path)
		{
			ActionRetryDetails ard = new ActionRetryDetails(sender, actionTitle, ActionRetryDetails.ActionType.atDelete, action, path, null, typeName);
			ard.RunAgain(this, null);
			return true;
		}

		public ActionReturn ExecuteAction(object sender, IAction action, IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly, bool async)
		{
			return ExecuteAction(sender, action, contextSource, contextPath, input, ignoreWarnings, validateOnly, async, true);
		}

		/// <summary>
		/// A synchronous call returns the action's own result. An asynchronous call returns null at
		/// once, and its outcome is left to the queued work.
		/// </summary>
		internal ActionReturn ExecuteAction(object sender, IAction action, IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly, bool async, bool allowThrottling)
		{
			if (!async)
			{
				ActionReturn ret = action.Execute(contextSource, contextPath, input, ignoreWarnings, validateOnly);
				return ret;
			}
			else
			{
				if (action.Throttle && allowThrottling)
				{
					// Throttled actions go to AddAsyncAction instead of the queue. The public
					// overload always passes allowThrottling as true, so only internal callers can
					// bypass this.
					ProcessThrottledAction(action, CPathExpression.Compile(contextPath), input);
				}
				else
				{
					// Two items are queued. The first wraps action.Execute with its arguments, and
					// the second wraps ExecuteAsync with the first as argument. Only the second is
					// started, and it runs the first on its own thread.
					QueuedItem q = QueueOperation(ZenriNex.OperationType.atAction, action.Description, action, "Execute", contextSource, contextPath, input, ignoreWarnings, validateOnly);
					QueuedItem asy = QueueOperation(ZenriNex.OperationType.atAction, action.Description, this, "ExecuteAsync", q);
					// The caller's stack is captured without file information and kept on the
					// started item.
					asy.CallerStack = new System.Diagnostics.StackTrace(false);
					asy.Start();
				}
			}
			return null;
		}

		void ExecuteAsync(QueuedItem item)
		{
			ActionReturn ret = null;

			// An unsuccessful ActionReturn is thrown inside TryTransaction, so it is handled as a
			// failed transaction rather than being returned.
			ZenriNex.Utility.TryTransaction(delegate()
			{
				// This is put in a transaction if the operation decides it wants to start a data session on this thread.
				ret = item.StartOnThisThread() as ActionReturn;
				if (ret != null && !ret.Successful)
					throw ret;

				return ret;
			});
		}

		private void ProcessThrottledAction(IAction action, CPathExpression cPathExpression, IDataSource input)
		{
			// The action's ThrottleByPathField is the throttle key, and its Name is passed as the
			// writeback query name.
			string key = action.ThrottleByPathField;
			string writebackQueryName = action.Name;
			string inputTypeName = action.Input == null ? null : action.Input.Name;
			bool throttle = true;

			AddAsyncAction(action, null, cPathExpression, input, null,
					  key, writebackQueryName, inputTypeName, throttle, null);
		}

		#endregion


		public void RecreateViewMenu(MenuItem topLevelMenu)
		{
			// Clearing first keeps repeated calls from duplicating menu entries.
			topLevelMenu.MenuItems.Clear();
			CreateShowHideMenu(topLevelMenu);
		}

		private void Workspace_VisibilityChange(object sender, SplitterCtl.PaneEventArgs e)
		{
		}

		#region IRestartable Members

		public void RestartOnPropertyChange(object tag)
		{
			// The tag is ignored, and subscribers receive a null sender and null arguments.
			if (ProjectConfigChanged != null)
				ProjectConfigChanged.Invoke(null, null);
		}

		#endregion

		#region IObjectContainer Members

		public object[] ContainedObjects
		{
			get
			{
				// Copies Controls into a new array, so later changes to Controls do not alter what
				// callers hold.
				return new ArrayList(Controls).ToArray();
			}
		}

		public object SelectedObject
		{
			get
			{
				return null;
			}
		}

		public void RemoveCtl(object ctl)
		{
			// An object that is not a Control reaches DeleteControl as null through the as cast.
			DeleteControl(ctl as Control);
		}

		#endregion

		internal void ClearBusinessRuleCache()
		{
			businessEventCache.Clear();
		}

	}
}
