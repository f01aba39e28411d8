/*
 * Lets a store run without a Workspace by answering for the query-engine host, the service
 * provider, the version information and the security manager from one object. Each instance gets
 * its own temporary folder, which serves as the app path and holds temp files. Resolve reads the
 * Objects table, so tests register schemas there before opening a store. Change sets passed to
 * ProcessUpdates, trace lines and reported errors are collected in public lists that tests can
 * inspect. Members the stores under test do not call throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AppSharp.XAML;
using calrora;
using Radeo.Utilities;
using ZenriNex;

namespace Tests.XmlDb
{
	/// <summary>
	/// The host services the stores call (paths, schema lookup, permissions, snapshot queries,
	/// change sets, traces, object files) for tests that run a store outside the Workspace.
	/// Snapshot queries navigate the path and realize it, as Workspace.RunSnapshotQuery does.
	/// </summary>
	internal class StoreHost : IQueryEngineHost, IServiceProvider, IVersionInformation, ISecurityManager
	{
		/// <summary>
		/// Each instance creates a new folder under the system temp path, so stores opened on
		/// different hosts do not share files.
		/// </summary>
		public readonly string Folder;
		/// <summary>
		/// Keyed by the name a store is configured with, such as "PeopleSchema". Indexing a
		/// Hashtable with a name that was never added returns null, and so does Resolve.
		/// </summary>
		public readonly Hashtable Objects = new Hashtable();
		/// <summary>
		/// Holds every change set passed to ProcessUpdates, in the order received.
		/// </summary>
		public readonly List<ChangeSet> Updates = new List<ChangeSet>();
		/// <summary>
		/// Filled by DebugTrace and ReportError. DebugTraceLog returns a copy and
		/// ClearDebugTraceLog empties it.
		/// </summary>
		public readonly List<string> Trace = new List<string>();

		public StoreHost()
		{
			Folder = Path.Combine(Path.GetTempPath(), "xmldb_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
		}

		public string GetAppPath() { return Folder; }
		public object Resolve(string path) { return Objects[path]; }
		public IVersionInformation VersionInfo { get { return this; } }
		public string AppName { get { return "XmlDb Tests"; } }
		public string AppVersion { get { return "1.0.0.0"; } }
		public bool IsBeta { get { return false; } }
		public bool RunsInHostedEnvironment { get { return false; } }
		public bool IsMultiTenancy { get { return false; } }
		/// <summary>
		/// Returns this host for any interface or base type it implements, otherwise null. A store
		/// asking for ISecurityManager or IVersionInformation gets the same object.
		/// </summary>
		public object GetService(Type serviceType) { return serviceType.IsInstanceOfType(this) ? this : null; }
		public ISecurityManager GetSecurityManager() { return this; }
		/// <summary>
		/// Every request gets a new AccessFlags with its default values, and the path is never
		/// rewritten.
		/// </summary>
		public AccessFlags GetPermissions(IQuerySourceSession source, ref CPathExpression path, Schema.ComplexType type, out bool pathChanged, bool forInsert)
		{
			pathChanged = false;
			return new AccessFlags();
		}
		public void VerifyWorkflowExclusion(Schema.ComplexType ctype, CPathExpression expr, IDataSourceNode changes) { }
		/// <summary>
		/// Change sets are only recorded here; nothing is applied or passed on.
		/// </summary>
		public void ProcessUpdates(IQuerySourceSession sequence, ChangeSet changes) { Updates.Add(changes); }
		public bool IsEventHandled(IBusinessEvent eventInstance) { return false; }
		public void DebugTrace(string source, string message) { Trace.Add(source + ": " + message); }
		/// <summary>
		/// No timer is started, so handlers passed here never run.
		/// </summary>
		public void SetUpTimer(int seconds, EventHandler handler) { }
		public string GetTempPath() { return Folder; }
		/// <summary>
		/// Names a unique file in the host folder without creating it.
		/// </summary>
		public string GetTempFileName() { return Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".tmp"); }
		public string UserFilename { get { return null; } }
		public bool DesignMode { get { return false; } }
		public IWin32Window GetMainWindow() { return null; }
		public void WriteObjectAsXml(bool binaryText, string file, object graph)
		{
			// Saves the object graph to the file through the Compiler, passing the graph's type
			// name.
			Compiler.Save(graph, graph, "", graph.GetType().Name, null, file, null);
		}
		public bool ReportError(object source, string actionName, string title, string message, string technicalInformation, bool error, string warningID)
		{
			// The error is recorded as "title: message" and true is returned; nothing is shown.
			Trace.Add(title + ": " + message);
			return true;
		}
		public bool ReportError(object source, string actionName, string title, string message, bool error, string warningID)
		{
			// This overload passes null as the technical information.
			return ReportError(source, actionName, title, message, null, error, warningID);
		}

		public IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, QuerySource.QueryRequestDetails req)
		{
			// Reset returns the source to its start, because each Navigate below moves it one step
			// further down the path.
			source.Reset();
			Schema schema;
			string root;
			((ISchemaSource)source.Owner).GetQueryResultSchema(out schema, out root);
			Schema.ComplexType ctype = schema.FindElement(root);
			foreach (CPathItem item in expr.Path)
			{
				// At each step, the field named by the path item gives the complex type of the
				// next level; /People moves from the root type to the type of its People field.
				// After the loop, ctype is the type of the records at the end of the path.
				ctype = schema.FindElement(ctype.FindField(item.Name).ComplexType);
				source.Navigate(item.Name, item.Predicate, req);
			}
			// The caller's request object is changed here: it gets the full path and the expected
			// type before Realize builds the result.
			req.Path = expr;
			req.ExpectedType = ctype;
			// The result is cast with as, so a result that is not an IDataSource comes back null.
			IDataSource ret = source.Realize(expr, req).Result as IDataSource;
			// Paths are set on the results only for plain queries. Back-link and descendant
			// queries are returned as realized.
			if (!req.GetBackLinks && !req.GetDescendents)
				XmlSequence.SetPaths(expr, ret, true);
			return ret;
		}
		public IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames)
		{
			// Each field-list overload wraps the fields in a new request and ends up in the method
			// above. The synchronous flag makes no difference, and bookmarks always come back
			// empty.
			return RunSnapshotQuery(source, expr, new QuerySource.QueryRequestDetails(fieldNames));
		}
		public IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames, bool synchronous)
		{
			return RunSnapshotQuery(source, expr, fieldNames);
		}
		public IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames, out object[] bookmarks, bool onlyRetrieveBookmarks)
		{
			bookmarks = new object[0];
			return RunSnapshotQuery(source, expr, fieldNames);
		}
		public IDataSourceNode RunSnapshotQueryNode(QuerySource source, CPathExpression expr, FieldReference[] fieldNames)
		{
			IDataSource ds = RunSnapshotQuery(source, expr, fieldNames);
			IDataSourceSequence seq = ds as IDataSourceSequence;
			// A sequence yields its first item (ItemAt counts from 1), or null when it is empty. A
			// single node is returned as is, and any other result gives null.
			return seq != null ? (seq.Count > 0 ? seq.ItemAt(1) as IDataSourceNode : null) : ds as IDataSourceNode;
		}
		/// <summary>The records at a path, whether the store answers with one node or a sequence.</summary>
		public List<IDataSourceNode> Rows(QuerySource source, string path)
		{
			// The cast selects the overload that takes a field list.
			IDataSource ds = RunSnapshotQuery(source, CPathExpression.Compile(path), (FieldReference[])null);
			List<IDataSourceNode> rows = new List<IDataSourceNode>();
			// A single node becomes a one-row list, and a sequence is copied item by item. A null
			// result gives an empty list.
			if (ds is IDataSourceNode)
				rows.Add((IDataSourceNode)ds);
			else if (ds != null)
				foreach (IDataSourceNode node in (IDataSourceSequence)ds)
					rows.Add(node);
			return rows;
		}
		public IDataSourceSequence RunSnapshotQuerySequence(QuerySource source, CPathExpression expr, FieldReference[] fieldNames)
		{
			// Returns null when the query yields a single node instead of a sequence.
			return RunSnapshotQuery(source, expr, fieldNames) as IDataSourceSequence;
		}

		// Not called by the stores under test.
		public ICollection TopLevelControls { get { throw new NotSupportedException(); } }
		public string GetObjectPath(ICeliumClient obj) { throw new NotSupportedException(); }
		public string ResolveObjectProperties(string id, out string title, out string image) { throw new NotSupportedException(); }
		public Schema FindSchema(string uri) { throw new NotSupportedException(); }
		public object GetUserSetting(string settingName) { throw new NotSupportedException(); }
		public void SubscribeToTransactions(TransactionCompleteDel callback) { throw new NotSupportedException(); }
		public void UnSubscribeFromTransactions(TransactionCompleteDel callback) { throw new NotSupportedException(); }
		public ICeliumTempFileServer TempFileServer { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		public bool GoTo(string sourceObject, string schema, string cType, string path) { throw new NotSupportedException(); }
		public ActionReturn RunScript(object sender, string script, IQuerySourceSession contextSource, string contextPath, IDataSourceNode iset, bool report, string[] ignoreWarnings, ref string log, string locationHint) { throw new NotSupportedException(); }
		public ActionReturn RunScript(object sender, string script, IQuerySourceSession contextSource, string contextPath, IDataSourceNode iset, bool report, string[] ignoreWarnings, ref string log, string locationHint, Hashtable additionalVars) { throw new NotSupportedException(); }
		public void Subscribe(IQuerySourceSession source, CPathExpression path, ISubClient client) { throw new NotSupportedException(); }
		public void UnSubscribe(IQuerySourceSession source, CPathExpression path, ISubClient client) { throw new NotSupportedException(); }
		public List<MessageBatch> GetRecentUpdates(int count) { throw new NotSupportedException(); }
		public bool CheckAppReg(string prodName, int users, string version) { throw new NotSupportedException(); }
		public string GetExecutableFileName(string prodName) { throw new NotSupportedException(); }
		public ActionReturn FireEvent(IBusinessEvent eventInstance, CPathExpression path, IDataSource data, out bool abort, string[] warningsToIgnore) { throw new NotSupportedException(); }
		public TypeServices GetTypeServices(Schema.ComplexType type) { throw new NotSupportedException(); }
		public string ConvertFile(string filename, string[] preferredOutputTypes) { throw new NotSupportedException(); }
		public QueuedItem QueueOperation(OperationType opType, string title, object target, string methodName, params object[] parameters) { throw new NotSupportedException(); }
		public ActionReturn ExecuteAction(object sender, IAction action, IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly, bool async) { throw new NotSupportedException(); }
		public bool RunDataSourceInsert(object sender, string actionName, IDataInsertAction action, string parentPath, IDataSourceNode node) { throw new NotSupportedException(); }
		public bool RunDataSourceUpdate(object sender, string actionName, IDataUpdateAction action, string path, IDataSourceNode node) { throw new NotSupportedException(); }
		public bool RunDataSourceDelete(object sender, string actionName, IDataDeleteAction action, string typeName, string path) { throw new NotSupportedException(); }
		public ActionReturn RunDbfTransaction(string actionID, IDataSourceNode input, string[] ignoreWarnings, string pendingActionFocus, string pendingActionSource, string pendingActionOriginalPath, bool isGlobal) { throw new NotSupportedException(); }
		public ActionReturn RunDbfTransaction(string actionID, IDataSourceNode input, string[] ignoreWarnings, string pendingActionFocus, string pendingActionSource, string pendingActionOriginalPath, bool isGlobal, Hashtable additionalVars) { throw new NotSupportedException(); }
		public ActionReturn RunDbfTransaction(string actionID, IDataSourceNode input, string[] ignoreWarnings, string pendingActionFocus, string pendingActionSource, string pendingActionOriginalPath, bool isGlobal, Hashtable additionalVars, bool interactive) { throw new NotSupportedException(); }
		public object TrackAction(string title, TrackActionCallbackHandler callback) { throw new NotSupportedException(); }
		public object CancelActionTrack(object trackCookie) { throw new NotSupportedException(); }
		/// <summary>
		/// Returns a copy of the trace list taken at the time of the call.
		/// </summary>
		public string[] DebugTraceLog { get { return Trace.ToArray(); } }
		public bool ReportError(ActionWarning[] warnings, string actionName) { throw new NotSupportedException(); }
		public bool ReportError(ActionWarning[] warnings, string actionName, object tag) { throw new NotSupportedException(); }
		public void ActivateWindow(string window) { throw new NotSupportedException(); }
		public void SignalAlertChange(bool signal, object sender, string path) { throw new NotSupportedException(); }
		public ImageLookup GetPictureLibrary() { throw new NotSupportedException(); }
		public object ReadObjectXml(bool binaryText, string file, object root) { throw new NotSupportedException(); }
		public void EditObject(object obj, string fieldName) { throw new NotSupportedException(); }
		public ISystemExtensibility Extensibility { get { throw new NotSupportedException(); } }
		/// <summary>
		/// A new AccountManager is created on every read.
		/// </summary>
		public AccountManager AccountManager { get { return new AccountManager(); } }
		public ProfilerSettings Profiler { get { return null; } }
		public void ClearDebugTraceLog() { Trace.Clear(); }
		public IFileManager FileManager { get { throw new NotSupportedException(); } }
		public string DataFilename { get { throw new NotSupportedException(); } }
		public object CallbackOnGuiThread(object target, string method, params object[] prams) { throw new NotSupportedException(); }
		public void SetStringTableValue(string path, string cultureID, string localized) { throw new NotSupportedException(); }
		public string GetStringTableValue(string path) { throw new NotSupportedException(); }
		public string ProcessWorkflowExceptionForUpdateNew(ActionReturn ret, bool isnew, IDataSourceNode node, string path) { throw new NotSupportedException(); }
		public string ProcessWorkflowExceptionForDelete(ActionReturn ret, Schema.ComplexType ctype, string path) { throw new NotSupportedException(); }
		/// <summary>
		/// The setter discards its value, so reading this property always gives null.
		/// </summary>
		public object DebugSession { get { return null; } set { } }
		public void Initialize(IQueryEngineHost host, UserDatabaseConfig udbConfig) { throw new NotSupportedException(); }
		public bool ValidateUser(string userName, string password, out UserManager.User user) { throw new NotSupportedException(); }
		public bool ValidateUserEx(string userName, string password, out UserManager.User user, out string errorMessage, bool uiLogin) { throw new NotSupportedException(); }
		public void FlagBadLogin(UserManager.User user) { throw new NotSupportedException(); }
	}
}
