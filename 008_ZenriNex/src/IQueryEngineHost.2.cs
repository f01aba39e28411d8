using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using calrora;

using static ZenriNex.Schema;

namespace ZenriNex
{
	/// <summary>
	/// Serves as an interface to the host application for the QueryEngine
	/// </summary>
	public interface IQueryEngineHost
	{
		// UI Interface members ===================================================

		ICollection TopLevelControls { get; }

		// Functional interface members ===========================================

		string GetAppPath();
		/// <summary>
		/// Maps between objects and path strings; Resolve goes the other way, from a physical path
		/// to the object.
		/// </summary>
		string GetObjectPath(ICeliumClient obj);
		object Resolve(string path); // resolve a physical path into a physical object
		string ResolveObjectProperties(string id, out string title, out string image);
		/// <summary>
		/// Returns a schema that is already open in the application, looked up by its URI.
		/// </summary>
		Schema FindSchema(string uri); // given a URI find an ID that identifies an open schema within this application
		string UserFilename { get; }
		IVersionInformation VersionInfo { get; }
		object GetUserSetting(string settingName);
		string GetTempPath();
		string GetTempFileName();
		/// <summary>
		/// Each subscribed callback should be removed with UnSubscribeFromTransactions using the
		/// same delegate, or the host keeps a reference to it.
		/// </summary>
		void SubscribeToTransactions(TransactionCompleteDel callback);
		void UnSubscribeFromTransactions(TransactionCompleteDel callback);
		/// <summary>
		/// Settable, so the host's temp file server can be replaced at run time.
		/// </summary>
		ICeliumTempFileServer TempFileServer { get; set;}
		
		/// <summary>
		/// Names the type and path to an object the host can edit on behalf of the engine
		///		Target.Selected property - optional, determines if the target has "focus"
		///		Target.Node - ctrl-clicking on this property will invoke the app
		///		Target.Edit() - this method will invoke the app if not triggered by ctrl-click
		/// </summary>
		/// <param name="sourceObject"></param>
		/// <param name="schema"></param>
		/// <param name="cType"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		bool GoTo(string sourceObject, string schema, string cType, string path);

		/// <summary>
		/// These snapshot queries back picture content; they return a sequence or a single node.
		/// </summary>
		IDataSourceSequence RunSnapshotQuerySequence(QuerySource source, CPathExpression expr, FieldReference[] fieldNames); // for pictures
		IDataSourceNode RunSnapshotQueryNode(QuerySource source, CPathExpression expr, FieldReference[] fieldNames); // for pictures

		/// <summary>
		/// Run a script in sandbox scenario
		/// </summary>
		/// <param name="script"></param>
		/// <param name="contextpath">for property substitution defines a context path</param>
		/// <param name="iset">Node associated with original action</param>
		/// <param name="warningsToIgnore"></param>
		/// <param name="log"></param>
		/// <param name="locationHint"> </param>
		/// <returns></returns>
		ActionReturn RunScript(object sender, string script, IQuerySourceSession contextSource, string contextPath, IDataSourceNode iset, 
			bool report, string[] ignoreWarnings, ref string log, string locationHint);

		/// <summary>
		/// Run a script with additional variables
		/// </summary>
		/// <param name="script"></param>
		/// <param name="contextpath">for property substitution defines a context path</param>
		/// <param name="iset">Node associated with original action</param>
		/// <param name="warningsToIgnore"></param>
		/// <param name="log"></param>
		/// <param name="locationHint"> </param>
		/// <param name="additionalVars">array list of VariableDeclarationSegment and/or VariableDeclarationSegmentImplicit</param>
		/// <returns></returns>
		ActionReturn RunScript(object sender, string script, IQuerySourceSession contextSource, string contextPath, IDataSourceNode iset, 
			bool report, string[] ignoreWarnings, ref string log, string locationHint, Hashtable additionalVars);

		/// <summary>
		/// Snapshot Query a specific data source
		/// </summary>
		/// <param name="source"></param>
		/// <param name="expr"></param>
		/// <returns></returns>
		IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, QuerySource.QueryRequestDetails config);

		/// <summary>
		/// Snapshot Query a specific data source
		/// </summary>
		/// <param name="source"></param>
		/// <param name="expr"></param>
		/// <returns></returns>
		IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames);

		/// <summary>
		/// Snapshot Query a specific data source
		/// </summary>
		/// <param name="source"></param>
		/// <param name="expr"></param>
		/// <param name="fieldNames">The field names to return in the result in the form type#/path, pass null to return all fields.</param>
		/// <param name="synchronous">True to return the result sync or false to marshall the call to the threadpool</param>
		/// <returns>The result dataset</returns>
		IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames, bool synchronous);

		/// <summary>
		/// Snapshot Query a specific data source
		/// </summary>
		/// <param name="source"></param>
		/// <param name="expr"></param>
		/// <param name="fieldNames">The field names to return in the result in the form type#/path, null to return all fields.</param>
		/// <param name="onlyRetrieveBookmarks">True to only return a flat complete set of bookmarks, false will return the requested data</param>
		/// <returns>The result dataset, or null if only bookmarks are requested</returns>
		IDataSource RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames, out object[] bookmarks, bool onlyRetrieveBookmarks);

		/// <summary>
		/// Returns the security manager that checks permissions for engine operations.
		/// </summary>
		ISecurityManager GetSecurityManager(); // facility for security services

		/// <summary>
		/// Perform updates to an engine instance
		/// </summary>
		/// <param name="sequence"></param>
		/// <param name="changes"></param>
		void ProcessUpdates(IQuerySourceSession sequence, ChangeSet changes);

		/// <summary>
		/// Register a container (sublcient) interesed in changes to a sequence that are described by some C-Path expression
		/// </summary>
		/// <param name="source"></param>
		/// <param name="path"></param>
		/// <param name="client"></param>
		void Subscribe(IQuerySourceSession source, CPathExpression path, ISubClient client);
		/// <summary>
		/// UnSubscribe needs the same source, path and client given to Subscribe.
		/// </summary>
		void UnSubscribe(IQuerySourceSession source, CPathExpression path, ISubClient client);
		
		// Inform the workspace hosting the engine that something has gone on within the engine
		List<MessageBatch> GetRecentUpdates(int count);

		/// <summary>
		/// Checks the application registration against a product name, a user count and a version.
		/// </summary>
		bool CheckAppReg(string prodName, int users, string version);
		string GetExecutableFileName(string prodName);

		/// <summary>
		/// Sets abort to tell the caller to stop the operation that raised the event;
		/// warningsToIgnore drops the listed warnings.
		/// </summary>
		ActionReturn FireEvent(IBusinessEvent eventInstance, CPathExpression path, IDataSource data, out bool abort, string[] warningsToIgnore);
		/// <summary>
		/// Lets a caller skip building event data when nothing, remote or local, handles the event.
		/// </summary>
		bool IsEventHandled(IBusinessEvent eventInstance); // does anything exist to handle this event, remote or local
		
		TypeServices GetTypeServices(ComplexType type);
		string ConvertFile(string filename, string[] preferredOutputTypes);
		/// <summary>
		/// The target method is named by string and called later with the given parameters; the
		/// returned QueuedItem tracks the queued work.
		/// </summary>
		QueuedItem QueueOperation(OperationType opType, string title, object target, string methodName, params object[] parameters);
		
		/// <summary>
		/// With validateOnly the action is checked without being committed; async controls whether
		/// the call returns before the action completes.
		/// </summary>
		ActionReturn ExecuteAction(object sender, IAction action, IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly, bool async);
		/// <summary>
		/// The insert, update and delete calls return a bool, unlike ExecuteAction, which returns
		/// an ActionReturn.
		/// </summary>
		bool RunDataSourceInsert(object sender, string actionName, IDataInsertAction action, string parentPath, IDataSourceNode node);
		bool RunDataSourceUpdate(object sender, string actionName, IDataUpdateAction action, string path, IDataSourceNode node);
		bool RunDataSourceDelete(object sender, string actionName, IDataDeleteAction action, string typeName, string path);
		/// <summary>
		/// The pendingAction arguments carry the focus, source and original path of a pending
		/// action; the second overload adds extra variables.
		/// </summary>
		ActionReturn RunDbfTransaction(string actionID, IDataSourceNode input, string[] ignoreWarnings, string pendingActionFocus, string pendingActionSource, string pendingActionOriginalPath, bool isGlobal);
		ActionReturn RunDbfTransaction(string actionID, IDataSourceNode input, string[] ignoreWarnings, string pendingActionFocus, string pendingActionSource, string pendingActionOriginalPath, bool isGlobal, Hashtable additionalVars);
		ActionReturn RunDbfTransaction(string actionID, IDataSourceNode input, string[] ignoreWarnings, string pendingActionFocus, string pendingActionSource, string pendingActionOriginalPath, bool isGlobal, Hashtable additionalVars, bool interactive);
		/// <summary>
		/// The returned cookie is the handle passed to CancelActionTrack to stop tracking.
		/// </summary>
		object TrackAction(string title, TrackActionCallbackHandler callback); // for use in button TD's to monitor action status
		object CancelActionTrack(object trackCookie);

		string[] DebugTraceLog { get;}
		void DebugTrace(string source, string message);

		/// <summary>
		/// warningID names the warning so a later call can include it in an ignore list.
		/// </summary>
		bool ReportError(object source, string actionName, string title, string message, string technicalInformation, bool error, string warningID);
		bool ReportError(object source, string actionName, string title, string message, bool error, string warningID);
        /// <summary>
        /// The array overloads report several warnings at once; tag attaches extra context.
        /// </summary>
        bool ReportError(ActionWarning[] warnings, string actionName);
        bool ReportError(ActionWarning[] warnings, string actionName, object tag);

		void ActivateWindow(string window);
		
		IWin32Window GetMainWindow();
		void SignalAlertChange(bool signal, object sender, string path);
		bool DesignMode { get;}

		ImageLookup GetPictureLibrary();
		/// <summary>
		/// The interval is given in whole seconds.
		/// </summary>
		void SetUpTimer(int seconds, EventHandler handler);

		/// <summary>
		/// binaryText chooses the text encoding for the file; pass the same value to ReadObjectXml
		/// as to WriteObjectAsXml.
		/// </summary>
		void WriteObjectAsXml(bool binaryText, string file, object graph);
		object ReadObjectXml(bool binaryText, string file, object root);

		void EditObject(object obj, string fieldName);
		
		ISystemExtensibility Extensibility { get; }

		AccountManager AccountManager { get; }
		/// <summary>
		/// Timing of scripts and queries; callers lock on it while they read the profile.
		/// </summary>
		ProfilerSettings Profiler { get; }
		void ClearDebugTraceLog();
		
		IFileManager FileManager { get; }
		string DataFilename { get; }
			
		/// <summary>
		/// Names the method by string and runs it on the GUI thread, for callers on worker threads
		/// that must touch controls.
		/// </summary>
		object CallbackOnGuiThread(object target, string method, params object[] prams);

		/// <summary>
		/// Localized values are stored per culture; GetStringTableValue takes only a path, so the
		/// culture is chosen by the host.
		/// </summary>
		void SetStringTableValue(string path, string cultureID, string localized);
		string GetStringTableValue(string path);
		
		/// <summary>
		/// Lets a workflow refuse changes to a node before they are applied.
		/// </summary>
		void VerifyWorkflowExclusion(Schema.ComplexType ctype, CPathExpression expr, IDataSourceNode changes);
		/// <summary>
		/// Turns a failed ActionReturn from an update, insert or delete into a message string.
		/// </summary>
		string ProcessWorkflowExceptionForUpdateNew(ActionReturn ret, bool isnew, IDataSourceNode node, string path);
		string ProcessWorkflowExceptionForDelete(ActionReturn ret, Schema.ComplexType ctype, string path);
		
		object DebugSession { get;set;}
	}
}
