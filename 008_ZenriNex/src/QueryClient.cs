/*
 * Runs a query view against a resolved data source session and keeps the result live through a
 * subscription. Start picks the view to use for context and timer setup, hooks the ContextManager
 * and the refresh timer, and calls RunQueryView, which retries ResolveQueryPath after SQL
 * deadlocks. ResolveQueryPath resolves the source and loads its schema. It can replace the path
 * with one taken from the current context and expands a leading dot against the parent path. Then
 * it runs a snapshot query and subscribes the client. Changes reach listeners through ChangeEvent,
 * and a restart or CloseQueryView sends a Clear and drops the subscription and interest token.
 */
using System;
using System.Collections;
using calrora;
using GenParser;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using AppSharp.XAML;
using Radeo.Utilities;

namespace ZenriNex
{
	[Serializable]
	public class QueryClient : IXAMLItem, ISubClient
	{			
		/// <summary>
		/// RealtimeQuery is passed to RunQueryView as its subscribe argument.
		/// </summary>
		public QueryView Connection;
		public bool RealtimeQuery = true;
        [NonSerialized]
        public ArrayList FieldsInPath = new ArrayList();

		/// <summary>
		/// Set by Initialize, Start, the host constructor or FinishedSetup. ResolveQueryPath runs
		/// its snapshot query through this host, whatever host is passed to it.
		/// </summary>
		IQueryEngineHost qhost;

		IQuerySourceSession sourceSession = null;
		[BrowsableAttribute(false)]
        [PropertyNonSerializedAttribute()]
        public IQuerySourceSession SourceSession
		{
			// Resolves the session from Connection.Source on first read and caches it. It returns
			// null without caching while the host or Connection is missing. ResolveQueryPath
			// overwrites the cache with the session it resolves.
			get 
			{
                if (sourceSession != null) return sourceSession;

				if (qhost != null)
				{
					if (Connection != null)
					{
						sourceSession = (IQuerySourceSession)qhost.Resolve(Connection.Source);
						return sourceSession;
					}
				}
				return null;
			}
			set { sourceSession = value; }
		}
        [PropertyNonSerializedAttribute()]
        public bool Initialized
        {
            // False when the host cannot resolve Connection.Source. Otherwise true only if
            // Connection, its Source and its TypeName are all set. Without a host, the resolve
            // check is skipped.
            get
            {
                if (qhost != null)
                {
                    if (Connection != null)
                    {
                        if (qhost.Resolve(Connection.Source) == null)
                            return false;
                    }
                }
                
                return Connection != null && Connection.Source != null && Connection.TypeName != null;
            }
        }

        public QueryView GetConnection()
		{
            return Connection.ResolveSelf();
		}
		bool Started = false;
		public QuerySource Source = null;
		[NonSerialized]
		public object InterestToken = null;
        
		public void Initialize(IQueryEngineHost host, Font font)
		{
			qhost = host;
			if (Connection != null) Connection.Initialize(host, font);
		}

		/// <summary>
		/// Setting the path also compiles it into compiledPath, which keeps the two in step for the
		/// Clear updates that use both.
		/// </summary>
		string expandedPath;
        [PropertyNonSerializedAttribute()]
        public string ExpandedPath 
		{
			get { return expandedPath; }
			set 
			{
				expandedPath = value;
				compiledPath = QueryView.CompilePath(expandedPath);
			}
		}

		CPathExpression compiledPath;

		public class ChangeEventArgs : EventArgs 
		{
			public string Path;
			public CPathExpression 	CompiledPath;
			public object Value;
			public ChangeType Type;
			
			public override string ToString()
			{
				return "ChangeEventArgs: " + (Path==null?"?":Path) + ": " + (Value==null?"?":Value.ToString());
			}
		}

		public delegate void ChangeEventHandler(object sender, ChangeEventArgs args);
		public event ChangeEventHandler ChangeEvent;
		/// <summary>
		/// When true, ContextUpdateEvent returns at once and the query is not rerun.
		/// </summary>
		[NonSerialized]
		public bool IgnoreContextUpdates;
		FieldReference[] userColumns;

		IQueryEngineHost host;
		ContextPathItem[] parents;

		public QueryClient()
		{
		}

		public QueryClient(IQueryEngineHost host)
		{
			qhost = host;
		}

        internal object ResolveQueryPath(IQueryEngineHost host, QueryClient client,
            ContextPathItem[] pidl, QueryView query, ref string expandedPath, ref ArrayList fieldsInPath)
        {
            return ResolveQueryPath(host, client, pidl, query, ref expandedPath, false, ref fieldsInPath);
        }

        QueryView connectionUsed;

        /// <summary>
        /// Builds the query path from a context path. With no OriginalPath, the context path is
        /// returned as is, even when it is null. Otherwise the context path is trimmed of slashes
        /// and rooted. If the original path's dot is the context specifier, that dot is blanked and
        /// the rest of the original path, as ToString(true) renders it, is appended. For example,
        /// "/Orders/5/" becomes "/Orders/5" followed by that remainder.
        /// </summary>
        private string SetContextSubscriptionPath(QueryView query, string contextPath)
        {
            string p = query.OriginalPath;
            if (p == null || p == "") return contextPath;

            if (contextPath == null) return null;
            contextPath = contextPath.Trim('/');

            CPathExpression ex = CPathExpression.Compile(query.OriginalPath);
            if (ex.Dot is ContextSpecifier)
            {
                ex.Dot = "";
                return "/" + contextPath + ex.ToString(true);
            }
            
            return "/" + contextPath;
        }
        /// <summary>
		/// When executes a snapshot (selection) query against some source, it will return an IDataSource
		/// containing all information so far, and subscribes to any updates. When the input SourcePath contains
		/// a '@(..)' segment, that segment is evaluated over the PidlContext (or slightly modified versions
		/// thereof) 
		/// </summary>
        internal object ResolveQueryPath(IQueryEngineHost host, QueryClient client,
            ContextPathItem[] pidl, QueryView queryDirective, ref string expandedPath, bool getSchema,
            ref ArrayList fieldsInPath)
        {
            return ResolveQueryPath(host, client, pidl, queryDirective, ref expandedPath, getSchema,
                ref fieldsInPath, null, null, queryDirective.Path);
        }

        /// <summary>
        /// Undoes the setup done by ResolveQueryPath: it unsubscribes the client for expandedPath
        /// and, if a query session exists, releases the interest token registered with it.
        /// </summary>
        public void CloseQueryView(IQueryEngineHost host, QueryClient client, QueryView query, string expandedPath)
        {
            host.UnSubscribe(client.SourceSession, CPathExpression.Compile(expandedPath), client);

            if (client.Source != null)
                client.Source.RemoveInterest(client.InterestToken);
        }

        public object RunQueryView(IQueryEngineHost host, QueryClient client, ContextPathItem[] pidl,
            QueryView query, bool subscribe, ref string expandedPath, ref ArrayList fieldsInPath)
        {
            return RunQueryView(host, client, pidl, query, subscribe, ref expandedPath, ref fieldsInPath, null,
                null, query.Path);
        }

        /// <summary>
        /// Retries when the SQL error is recognised as a deadlock, sleeping a random 500 to 799 ms
        /// between attempts. The eleventh attempt throws "Deadlock error", which the general catch
        /// wraps again as "Data could not be retrieved: Deadlock error...". Other errors are
        /// wrapped in ApplicationException with the original kept as the inner exception.
        /// </summary>
        public object RunQueryView(IQueryEngineHost host, QueryClient client, ContextPathItem[] pidl, 
            QueryView query, bool subscribe, ref string expandedPath, ref ArrayList fieldsInPath, FieldReference[] userColumns,
            QuerySource.QueryRequestDetails request, string path)
        {
            int count = 0;

            while (true)
            {
                try
                {
                    count++;
                    if (count > 10)
                        throw new ApplicationException("Deadlock error. Maximum retries exhausted.");

                    object ret = ResolveQueryPath(host, client, pidl, query, ref expandedPath, false, ref fieldsInPath, 
                        userColumns, request, path);
                    return ret;
                }
                catch (System.Data.SqlClient.SqlException s)
                {
                    if (Utility.CheckForDeadlock(s))
                    {
                        System.Threading.Thread.Sleep(new Random().Next(500, 800));
                        continue;
                    }

                    throw new ApplicationException("Data server error: data could not be retrieved: " + s.Message, s);
                }
                catch (Exception e)
                {
                    throw new ApplicationException("Data could not be retrieved: " + e.Message, e);
                }
            }
        }


        /// <summary>
        /// When executes a snapshot (selection) query against some source, it will return an IDataSource
        /// containing all information so far, and subscribes to any updates. When the input SourcePath contains
        /// a '@(..)' segment, that segment is evaluated over the PidlContext (or slightly modified versions
        /// thereof) 
        /// </summary>
        internal object ResolveQueryPath(IQueryEngineHost host, QueryClient client,
            ContextPathItem[] pidl, QueryView queryDirective, ref string expandedPath, bool getSchema,
            ref ArrayList fieldsInPath, FieldReference[] userColumns,
            QuerySource.QueryRequestDetails request,
            string path)
		{
			// A null result from ResolveSelf ends the call with null.
			QueryView query = queryDirective.ResolveSelf();

			// Get the expanded path and connection session
			if (query == null)
				return null;

            // The first path seen is stored as OriginalPath and kept on later calls;
            // SetContextSubscriptionPath relies on it.
            if (query.OriginalPath == null)
                query.OriginalPath = path;
            
			IQuerySourceSession source = null;
			source = (IQuerySourceSession)host.Resolve(
				CSourcePath.Compile(query.Source, pidl));

            if (source == null)
                throw new ApplicationException("Unable to resolve object " + query.Source);

			if (client != null)
				client.SourceSession = source;

			Schema schema = null;
			string documentDesc = null;
			source.GetQueryResultSchema(out schema, out documentDesc);
			// query.CType is set before the getSchema check, so schema-only calls return it
			// without querying anything.
			query.CType = schema.FindElement(query.TypeName);

            if (getSchema)
            {
                return query.CType;
            }

			path = CSourcePath.Compile(path, pidl);

			// With LinkPathToContext, the configured path is replaced: the ContextManager supplies
			// the current context for the subscription type, and both the path and the source
			// session come from that context. The method returns null when the type is missing,
			// when there is no context or path, or when the context's source is not a session.
			if (query.LinkPathToContext && !getSchema)
			{
				ContextManager mgr = (ContextManager)host.Resolve(query.ContextMgr);
				if (mgr == null)
					throw new ApplicationException("The ContextManager is not configured in this control");

                string name = query.GetContextSubscriptionTypeName();

				Schema.ComplexType cType = schema.FindElement(name);
				if (cType == null)
					return null;

				ContextManager.ContextUpdateEventArgs args = mgr.GetContext(cType, query.ContextMgrSingleRow);
				
				if (args == null)
					return null;

                if (args.Path != null) 
                    path = SetContextSubscriptionPath(query, args.Path);
                else
                    path = null;

				source = args.ObjectSource as IQuerySourceSession;
				if (path == null || source == null)
					return null;
			}

			if (path == null)
				throw new ApplicationException("The path for this query is not configured");
				
			CPathExpression pathExpr = CPathExpression.Compile(path);
			// expandedPath is cleared so that it holds only what this call builds. From here on
			// getSchema is false, and client must be non-null because its Source is set next.
			expandedPath = null;
			
            // Start a query session so that we can track interest and review the source quantity
            // The query session allows the store to cache calculated data that it will
            // then send incrementally as updates are made
			client.Source = source.StartSession();

			// The Dot is handled specially: it is meaningful only when this query is a child query, that is,
			// the parent is the one specifying the actual selection path.
			if (pathExpr.Dot.ToString() == ".")
			{
                // A leading dot is replaced by the path items of the first parent context,
                // followed by this path's own items. With no parents, the dot is simply dropped.
                // expandedPath then holds the rebuilt path.
                ArrayList l = new ArrayList();
				if (pidl == null || pidl.Length == 0)
				{
					pathExpr.Dot = null;
				}
				else
				{
					// The dot now refers to the path of the actual selector in the parent path
					CPathItem[] dotItems = CPathExpression.Compile(pidl[0].Path).Path;
					l.AddRange(dotItems);
				}
				
				// Now we append the remaining components of the pathItem to the new dot path
				l.AddRange(pathExpr.Path);
				pathExpr.Path = (CPathItem[])l.ToArray(typeof(CPathItem));
				expandedPath = pathExpr.ToString();
			}
            
            // A new request is created when none is given, so that UserFilter can be read and
            // Fields can be filled.
            if (request == null)
            {
                request = new QuerySource.QueryRequestDetails();
            }

            if (!getSchema && client != null)
            {
                // Expand fills expandedPath and fieldsInPath from the schema, the contexts and the
                // request's user filter, starting from the rebuilt path when there is one.
                pathExpr.Expand(schema, pidl, ref expandedPath, ref fieldsInPath, request.UserFilter);
            }
			
            // Run the snapshot query. This will return a CDataSource containing the data so far
			client.Source.Reset();

			// Fields come from the original directive rather than the resolved view, combined with
			// any user columns and the expanded path.
			request.Fields = queryDirective.GetFields(userColumns, expandedPath);
            IDataSource data = qhost.RunSnapshotQuery(client.Source, pathExpr, request);
            
			// The subscription uses the expanded path. The interest token is stored on the client
			// so that CloseQueryView can release it later.
			if (!getSchema && client != null)
            {
				// Subscribe to events in the source. This will allow IQuerySourceSession object to send
				// details about what needs to be updated to this query.
				host.Subscribe(source, CPathExpression.Compile(expandedPath), client);

				client.InterestToken = client.Source.AddInterest();
            }
			
			return data;
		}

        /// <summary>
        /// Calls ResolveQueryPath in schema-only mode with no client, so nothing is queried or
        /// subscribed. It returns the owner schema and writes the element name into elemName, or
        /// returns null and leaves elemName unchanged.
        /// </summary>
        public Schema GetSchemaForQueryView(IQueryEngineHost host, QueryView view, ContextPathItem[] path,
            ref string elemName)
        {
            string expandedPath = null;
            ArrayList fieldsInPath = new ArrayList();
            object o = ResolveQueryPath(host, null, path, view, ref expandedPath, true, ref fieldsInPath);
            Schema.ComplexType ret = o as Schema.ComplexType;
            if (ret == null) return null;
            elemName = ret.Name;
            return ret.OwnerSchema;
        }

        /// <summary>
        /// Throws "Not initialized" unless a host was set beforehand.
        /// </summary>
        public Schema GetSchema(IQueryEngineHost host, ContextPathItem[] path, ref string elemName)
        {
            try
            {
                if (qhost == null) 
                    throw new ApplicationException("Not initialized");
                return GetSchemaForQueryView(host, Connection, path, ref elemName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

		/// <summary>
		/// Starts with no parent contexts, no user columns, and Connection.Path as the path.
		/// </summary>
		public object Start(IQueryEngineHost host)
		{
			qhost = host;
			return Start(host, null, null);
		}

        /// <summary>
        /// Reruns the query when the context change concerns this view's subscription type, meaning
        /// the same schema URI and type name. Nothing happens until Connection.CType is set, and
        /// single-row views ignore sequence contexts. The restart inside Start sends a Clear for
        /// the old path with a null value. After that come a Clear on the now-current ExpandedPath
        /// and an Insert on the context path, both carrying the new result.
        /// </summary>
        public void ContextUpdateEvent(object sender, ContextManager.ContextUpdateEventArgs args)
        {
            if (IgnoreContextUpdates) return;

            string name = Connection.GetContextSubscriptionTypeName();

            if (Connection.CType == null) return;

            if (args.CType.OwnerSchema.Uri == Connection.CType.OwnerSchema.Uri
                && args.CType.Name == name)
            {
                if (args.IsSequence && Connection.ContextMgrSingleRow)
                    return;

                object o = Start(qhost);

                SendUpdate(null, ChangeType.Clear, ExpandedPath, compiledPath, o);
                SendUpdate(null, ChangeType.Insert, args.Path, 
                    CPathExpression.Compile(args.Path), o);
            }
        }

        /// <summary>
        /// Acts only once the client is started and has a known path. It tells listeners to clear
        /// that path, then unsubscribes and releases the interest token.
        /// </summary>
        public void CloseQueryView(IQueryEngineHost host)
        {
            if (Started && ExpandedPath != null)
            {
                SendUpdate(null, ChangeType.Clear, ExpandedPath, compiledPath, null);
                CloseQueryView(host, this, Connection, ExpandedPath);
            }
        }

        /// <summary>
        /// Clears timerActive so that a later Start can set up a new timer, then raises a Refresh
        /// change that has no path or value.
        /// </summary>
        public void RefreshQueryTimer(object sender, EventArgs args)
        {
            if (Started)
            {
                timerActive = false;
                ChangeEventArgs cargs = new ChangeEventArgs();
                cargs.Type = ChangeType.Refresh;
                if (ChangeEvent != null) ChangeEvent(this, cargs);
            }
        }

		ContextManager.ContextUpdateHandler lastContextHandler;

        /// <summary>
        /// Uses Connection.Path as the path, so Connection must be non-null.
        /// </summary>
        public object Start(IQueryEngineHost host, ContextPathItem[] parents, FieldReference[] userColumns)
        {
            return Start(host, parents, userColumns, null, Connection.Path);
        }

		/// <summary>
		/// Restarting a running client first clears and closes the old query. On a restart that
		/// passes no user columns, the columns stored from an earlier call are reused.
		/// </summary>
		public object Start(IQueryEngineHost host, ContextPathItem[] parents, FieldReference[] userColumns,
            QuerySource.QueryRequestDetails request, string path)
		{
			if (userColumns != null) 
                this.userColumns = userColumns;

			this.host = host;
			if (parents == null) this.parents = parents;

			qhost = host;
			bool reRun = false;
			if (Started)
			{
				reRun = true;
				CloseQueryView(host);
				Started = false;
			}

			if (reRun && this.userColumns != null)
				userColumns = this.userColumns;

			ArrayList fieldsInPath = new ArrayList();
			QueryView connectionToUse = Connection;

            if (Connection == null)
            {
                return null;
            }
			// SameAsParent swaps in the parent view of the same type name for context and timer
			// setup. The query itself still runs on Connection.
			if (Connection.SameAsParent)
				connectionToUse = Connection.FindParent(Connection.TypeName);

			connectionUsed = connectionToUse;

			if (!Started)
			{
				if (connectionToUse.LinkPathToContext)
				{
					ContextManager mgr = (ContextManager)qhost.Resolve(Connection.ContextMgr);
					if (mgr != null)
					{
						// The previous handler is detached before the new one is attached, so
						// repeated starts leave one handler on that manager.
						if (lastContextHandler != null)
							mgr.ContextUpdate -= lastContextHandler;

						lastContextHandler = new ContextManager.ContextUpdateHandler(ContextUpdateEvent);
						mgr.ContextUpdate += lastContextHandler;
					}
				}

                // Passes RefreshQueryMins * 60, so 5 becomes 300. The timer is set up only when
                // none is pending and background processing is allowed.
                if (connectionToUse.RefreshQueryMins != 0 
                    && !timerActive && DebugSettings.Instance.AllowBackgroundProcessing)
                {
                    timerActive = true;
                    host.SetUpTimer(connectionToUse.RefreshQueryMins * 60, new EventHandler(this.RefreshQueryTimer));
                }
			}
            
			string expandedPath = null;
            FieldsInPath = new ArrayList();

			object o = RunQueryView(host, this, parents, Connection, 
                RealtimeQuery, ref expandedPath, ref FieldsInPath, userColumns, request, path);
			// A single node result is wrapped in a one-item sequence, so callers get a sequence
			// rather than a bare node.
			if (o is IDataSourceNode)
				o = new XmlSequence(false, new object[] {o});
			
			// The path is updated only when data came back; a null result keeps the previous path,
			// yet Started becomes true either way.
			if (o != null)
			{
				ExpandedPath = expandedPath;
			}

			Started = true;

			return o;
		}

		bool timerActive = false;

		/// <summary>
		/// Does nothing when no listener is attached.
		/// </summary>
		public void SendUpdate(object sequence, ChangeType changeType, string path, 
			CPathExpression compiledPath, object val)
		{
			if (ChangeEvent != null) 
			{
				ChangeEventArgs args = new ChangeEventArgs();
				args.Path = path;
				args.CompiledPath = compiledPath;
				args.Value = val;
				args.Type = changeType;
			
				ChangeEvent(this, args);
			}
		}

		/// <summary>
		/// Takes the host from the service provider. The cast throws if the service has another
		/// type, and a missing service leaves qhost null.
		/// </summary>
		public void FinishedSetup(IServiceProvider provider)
		{
			qhost = (IQueryEngineHost)provider.GetService(typeof(IQueryEngineHost));
		}
	}
}
