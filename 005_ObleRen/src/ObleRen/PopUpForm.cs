using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;
using ZenriNex;
using System.Security.Cryptography;
using Lucene.Net.Index;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Search;
using Lucene.Net.QueryParsers;
using calrora;
using Radeo.Utilities;

namespace ObleRen
{
	/// <summary>
	/// A user control used as a "popup designer." It takes a form, and makes it appear inside the celium
	/// workspace.
	/// </summary>
	[Serializable]
    public class PopUpForm : System.Windows.Forms.UserControl, ICeliumClient, IHasPathInterest, IObjectContainer, calrora.ICommandHandler, ZenriNex.IVisualNodeEditor
	{
		/// <summary>
		/// Set only by OnLoadComplete. Every member that traces, reports or starts timers needs it
		/// set first.
		/// </summary>
		private IQueryEngineHost host;

		public enum StartType{
			Insert, Update, JustPopUp
		}

        /// <summary>
        /// Target number of ready instances the timer builds up to. Closed forms are pushed back
        /// too, so the stack can hold more.
        /// </summary>
        public int CacheSize = 3;
	
		private string objectPath;

		// Each time a form instance is added to the cache, a new instance ID is generated
		private int instanceID;

		// Make design mode public so that host can modify the properties of the form, etc.
		public FormInstance FormInstance;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		// Form data
		private byte[] formXaml;

		// Cache
		private Stack formCache = new Stack();

        /// <summary>
        /// Always keep a reference to the different form instances so they can be accessed
        /// by the rest of the Celium system.
        /// </summary>
        /// <remarks>
        /// When a multiple instances of a form are running at the same time, 
        /// distinguish the different instances 
        /// by their instanceIDs. We need this so that we can find out the result
        /// of each one when they cause recalculation to occur and we need to 
        /// update ourselves.
        /// </remarks>
        [NonSerialized, Browsable(false)]
		public Hashtable Instances		= new Hashtable();

		public PopUpForm()
		{
			InitializeComponent();

			// Prevents designer from initializing it on web server
            if (!Platform.Instance.RunningInServer)
            {
                // On a server FormInstance stays null. Members that read FormInstance assume they
                // never run there.
                this.FormInstance = new FormInstance(true);
                this.FormInstance.Save += new EventHandler(FormInstance_Save);
            }
		}

		#region Display and Instantiation

		/// <summary>
		/// Closes the popup form instances that are open
		/// </summary>
		/// <returns>True, if forms were closed. False, if there were dirty forms.</returns>
		public bool ClosePopUps ()
		{
            // Hidden instances are skipped. The loop stops at the first visible form that refuses
            // to close, and forms closed before it stay closed.
            foreach (FormInstance fdesigner in Instances.Values)
			{
                if (fdesigner.Visible && !fdesigner.InternalClose())
				{
					return false;
				}
			}

			return true;
		}

		[CeliumDesignerVerb]
		public void Design()
		{
			// Show this form's designer
			this.FormInstance.Owner = (Form)host.GetMainWindow();
			this.FormInstance.Show();
		}

		[CeliumDesignerVerb]
		/// <summary>
		/// Instantiates this structure.
		/// </summary>
		public void Instantiate()
		{
			InstantiateFrom(string.Empty, StartType.JustPopUp);
		}

		private void StartupTimerTick(object sender, EventArgs args)
		{
			// Continue to build cache
			AddFormCache();

			// Reset the timer if we're not done yet
			if (formCache.Count < CacheSize)
			{
				// Each tick adds one instance. With CacheSize 3 and an empty stack, the 600 tick
				// adds #1 and two 300 ticks add #2 and #3. If AddFormCache keeps failing the count
				// never rises, so this keeps rearming.
				host.SetUpTimer(300, new EventHandler(StartupTimerTick));
			}
		}
 
		/// <summary>
		/// Clear the cache of form instances to make room for new instances due to a design change
		/// </summary>
		private void ClearFormCache ()
		{
			// Empty the stack
			formCache.Clear();

            // Avoid doing this if we're running non-interactively - this causes a spin on short scripts
            if (DebugSettings.Instance.AllowBackgroundProcessing)
            {
                // Only the stack is emptied. Instances keeps every earlier form under its id, so
                // open forms still resolve.
                host.SetUpTimer(600, new EventHandler(StartupTimerTick));
            }
		}

		[CeliumDesignerVerb]
		/// <summary>
		/// Creates a new form instance, lets it populate itself, and then adds
		/// it to the stack of available instances.
		/// </summary>
		public FormInstance AddFormCache ()
		{
			try
			{
                if (Platform.Instance.RunningInServer)
                {
                    return null;
                }

				// Incremented before anything can fail, so ids are never reused and a failed
				// attempt still uses up its number.
				this.instanceID ++;
				string id = instanceID.ToString();

				host.DebugTrace(this.Name, "Adding form cache #" + id.ToString());

				// Do object instantiation
				DesignerManagerHost newHost = new DesignerManagerHost (host, objectPath, id);
		
				FormInstance newDesigner = (FormInstance)Workspace.ConstructItem (newHost, host.GetPictureLibrary(), formXaml, null, false);
                // Registered before the remaining setup. If a later step throws, the form stays in
                // Instances but never reaches the stack.
                this.Instances.Add(id, newDesigner);
                newDesigner.IsInstance();
				((IHasPathInterest)newDesigner).WorksheetPath = objectPath;
				// The per-instance host is kept on the form's Tag.
				newDesigner.Tag = newHost;
				// Closing returns the form to the stack, so one instance is reused for later
				// pop-ups.
				newDesigner.FormClosed += new EventHandler(newDesigner_Closed);

				// Connect to host
				((ICeliumClient)newDesigner).OnLoadComplete (newHost);

				// Make sure the form grows dynamically to the extents of its controls
				if (newDesigner is ISupportsUserSettings)
				{
					((ISupportsUserSettings)newDesigner).UserSettings = null;
				}

				formCache.Push (newDesigner);
				host.DebugTrace(this.Name, "Finished adding form cache #" + id.ToString());
				return newDesigner;
			}
			catch (Exception e)
			{
				host.DebugTrace(this.Name, "Error adding form cache #" + instanceID.ToString() + ": " + e.Message);
				host.ReportError (this, "AddFormCache", "Error creating form cache", e.Message, e.ToString(), true, null);
				// Errors are reported and swallowed. A null return means nothing was pushed.
				return null;
			}
		}

		/// <summary>
		/// Pops the form up for insertion from the specified path
		/// </summary>
		/// <param name="path">An object path identifying the item to edit. Empty means the current workspace.</param>
		public void InstantiateFrom (string path, StartType insertUpdate)
		{
			try
			{
				host.DebugTrace(this.Name, "Instantiating " + insertUpdate.ToString() + " for " + path);
				Cursor.Current = Cursors.WaitCursor;

				// Grab one from the cache
				FormInstance newDesigner = null;

				if (formCache.Count > 0)
				{
					host.DebugTrace(this.Name, "Retrieved instance from cache");
					newDesigner = (FormInstance) formCache.Pop();
				}
				else
				{
					host.DebugTrace(this.Name, "Instantiated new form instance");
					this.AddFormCache ();
					// This Pop relies on AddFormCache having just pushed. It pushes nothing when
					// it fails or runs on a server.
					newDesigner = (FormInstance) formCache.Pop();
				}

				// Set title first. This just keeps it from looking goofy
				if (insertUpdate == StartType.JustPopUp)
				{
					newDesigner.Text = this.FormInstance.Config.Caption;
				}
				else
				{
					newDesigner.Text = "(loading...)";
				}

				// Pop it up
				newDesigner.Show();

				// Populate only runs after Show, so the form is already visible while it loads.
				Populate (newDesigner, insertUpdate, path);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void Populate (FormInstance newDesigner, StartType insertUpdate, string path)
		{
            // Lets the newly shown form process pending messages before it is filled.
            Application.DoEvents();
            // AsyncPopulate is looked up by name from this string, so renaming it breaks this call
            // without a compile error.
            Radeo.Utilities.SafeInvokeHelper.Invoke(this, false, "AsyncPopulate", new object[] { newDesigner, insertUpdate, path });
        }

		private void AsyncPopulate(FormInstance newDesigner, StartType insertUpdate, string path)
		{
			host.DebugTrace(this.Name, "Form is showing");
			if (insertUpdate == StartType.Insert)
			{
				newDesigner.ShowForInsert (path);
				newDesigner.SetFocus (this.FormInstance.Config.FocusObjectOnInsert);
			}
			else if (insertUpdate == StartType.Update)
			{
				newDesigner.ShowForUpdate (path);
				newDesigner.SetFocus (this.FormInstance.Config.FocusObjectOnUpdate);
			}
			else
			{
				// Just pop it up
				newDesigner.Show();
				// Only JustPopUp uses the general FocusObject. Insert and Update have their own
				// focus settings.
				newDesigner.SetFocus (this.FormInstance.Config.FocusObject);
			}
		}
		#endregion

		#region Design Mode
		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Update the design of this control.
		/// </summary>
		private void UpdateFormXaml()
		{
			// Clear cache since the design changed
			this.ClearFormCache();

			// Serialize the form as xaml as-is (no changes, minimal chance of error)
			this.formXaml = Workspace.SaveObject(this.FormInstance);
		}

		// Make sure we're registered for ongoing events
		public void OnLoadComplete(IQueryEngineHost ws)
		{
			// Must come before UpdateFormXaml, which reaches host through ClearFormCache.
			this.host = ws;
			this.FormInstance.OnLoadComplete(ws);

			// Set up xaml by starting with the form
			this.UpdateFormXaml();
		}

		/// <summary>
		/// Write-only. The stored path is handed to each new instance and to its
		/// DesignerManagerHost.
		/// </summary>
		public string WorksheetPath 
		{
			set
			{
				this.objectPath = value;
			}
		}
		#endregion

		/// <summary>
		/// Returns this workspace object as a selectable item for use in 
		/// property designer
		/// </summary>
		public object SelectedObject
		{
            get
            {
                return this.FormInstance;
            }
        }

        /// <summary>
        /// Always throws. The contained form cannot be removed through this container.
        /// </summary>
        public void RemoveCtl(object ctl)
        {
            // Not supported
            throw new NotSupportedException();
        }

        public object[] ContainedObjects
        {
            get
            {
                return new object[] { this.FormInstance };
            }
        }

        private void FormInstance_Save(object sender, EventArgs e)
        {
            // Every save clears the cache, so the next pop-up builds from the saved design.
            this.UpdateFormXaml();
        }

        #region ICommandHandler Members
        public bool ExecuteCommand(string command, ref string message, params object[] args)
        {
            // Verbs match by exact, case-sensitive string. An unknown verb returns false and
            // leaves message unchanged.
            if (command == DefaultInsertVerb)
            {
                this.InstantiateFrom(this.FormInstance.Config.DefaultInsertPath, StartType.Insert);
                return true;
            }
            else if (command == ShowVerb)
            {
                this.Instantiate();
                return true;
            }

            return false;
        }

        public bool CanAcceptCommand(string command)
        {
            // Must accept the same verbs that ExecuteCommand handles and AcceptedCommands lists.
            return command == DefaultInsertVerb || command == ShowVerb;
        }
        #endregion

        #region IVisualNodeEditor Members
        public System.Collections.Hashtable AcceptedCommands
        {
            get
            {
                // Built fresh on each read, with each verb stored as both key and value.
                Hashtable hash = new Hashtable();
                hash.Add(ShowVerb, ShowVerb);
                hash.Add(DefaultInsertVerb, DefaultInsertVerb);
                return hash;
            }
        }

        public void EditInsert(string path)
        {
            this.InstantiateFrom(path, StartType.Insert);
        }

        public void EditUpdate(string path)
        {
            this.InstantiateFrom(path, StartType.Update);
        }

        #endregion

        private void newDesigner_Closed(object sender, EventArgs e)
        {
            // Return this to the cache stack
            this.formCache.Push(sender);
        }

        private const string DefaultInsertVerb = "InsertAtDefaultPath";
        private const string ShowVerb = "Show";
    }

	/// <summary>
	/// The DesignerManagerHost makes sure that we get a unic instanceID whenever we need to
	/// have a settings property distinguish between instances.
	/// With it we gain the ability to perform all of the host functionalities in a way that 
	/// doesnt get in the way of the other instances of the form.
	/// </summary>
	public partial class DesignerManagerHost : IQueryEngineHost, IServiceProvider
	{
		/// <summary>
		/// Forwards every call to the wrapped host. Only ID, Resolve and GetService behave
		/// differently, and they are what separate one cached instance from another.
		/// </summary>
		private IQueryEngineHost host;
		private string objectPath;
		/// <summary>
		/// The instance id from AddFormCache. It is also the key this form has in
		/// PopUpForm.Instances.
		/// </summary>
		private string id;

		public DesignerManagerHost(IQueryEngineHost host, string path, string id)
		{
			this.host = host;
			this.objectPath = path;
			this.id = id;
		}

		public string GetTempFileName()
		{
			return this.host.GetTempFileName();
		}

		public ProfilerSettings Profiler
		{
			get
			{
				return this.host.Profiler;
			}
		}

		public object DebugSession
		{
			get
			{
				return this.host.DebugSession;
			}
			set
			{
				this.host.DebugSession = value;
			}
		}

		public string GetTempPath()
		{
			return this.host.GetTempPath();
		}

		public void SubscribeToTransactions(TransactionCompleteDel callback)
		{
			this.host.SubscribeToTransactions(callback);
		}

		public void UnSubscribeFromTransactions(TransactionCompleteDel callback)
		{
			this.host.UnSubscribeFromTransactions(callback);
		}

		public void SetStringTableValue(string path, string cultureID, string localized)
		{
			this.host.SetStringTableValue(path, cultureID, localized);
		}

		public ActionReturn RunScript(object sender, string script, IQuerySourceSession contextSource, string contextPath, IDataSourceNode iset, bool report, string[] ignoreWarnings, ref string log, string locationHint)
		{
			return this.host.RunScript(sender, script, contextSource, contextPath, iset, report, ignoreWarnings, ref log, locationHint);
		}

		public ActionReturn RunScript(object sender, string script, IQuerySourceSession contextSource, string contextPath, IDataSourceNode iset, bool report, string[] ignoreWarnings, ref string log, string locationHint, Hashtable addVars)
		{
			return this.host.RunScript(sender, script, contextSource, contextPath, iset, report, ignoreWarnings, ref log, locationHint, addVars);
		}

		public bool CheckAppReg(string prodName, int users, string version)
		{
			return this.host.CheckAppReg(prodName, users, version);
		}

		public string GetExecutableFileName(string prodName)
		{
			return this.host.GetExecutableFileName(prodName);
		}

		public string GetStringTableValue(string path)
		{
			return this.host.GetStringTableValue (path);

		}
		public object CallbackOnGuiThread(object target, string method, params object [] prams)
		{
			return this.host.CallbackOnGuiThread(target, method, prams);
		}

		public void SignalAlertChange (bool signal, object sender, string path)
		{
			this.host.SignalAlertChange (signal, sender, path);
		}

		/// <summary>
		/// Routes a goto request to the attached client who knows how to run it
		/// </summary>
		/// <param name="sourceObject">An object id representing the routing you're about to do. The workspace uses this to ignore client object it marked with this id</param>
		/// <param name="schema">Schema value to filter on. Pass "" to ignore</param>
		/// <param name="cType">Complextype to filter on - pass "" to ignore</param>
		/// <param name="path">Path to use if client accepts the request</param>
		public bool GoTo(string sourceObject, string schema, string cType, string path)
		{
			return this.host.GoTo (sourceObject, schema, cType, path);
		}

		public TypeServices GetTypeServices(Schema.ComplexType type)
		{
			return this.host.GetTypeServices (type);
		}

        /// <summary>
        /// The unique runtime ID of this designer.
        /// </summary>
		public string ID
		{
			set
			{
				this.id = value;
			}
			get 
			{
				return id;
			}
		}

		public string GetAppPath ()
		{
			return host.GetAppPath();
		}

        public string UserFilename
        {
            get
            {
                return this.host.UserFilename;
            }
        }

		public void SetUpTimer (int count, EventHandler handler)
		{
			this.host.SetUpTimer (count, handler);
		}

		public ICollection TopLevelControls
		{
			get 
			{
				return host.TopLevelControls;
			}
		}

		public ISystemExtensibility Extensibility 
		{
			get 
			{
				return host.Extensibility;
			}
		}

		public IVersionInformation VersionInfo
		{
			get
			{
				return host.VersionInfo;
			}
		}

		public string ConvertFile (string filename, string[] preferredOutputTypes)
		{
			return host.ConvertFile (filename, preferredOutputTypes);
		}

		public string ResolveObjectProperties (string id, out string title, out string image)
		{
			return this.host.ResolveObjectProperties (id, out title, out image); 
		}

		/// <summary>
		/// Fires an event handler defined at the top level of the one of the items
		/// in the data source
		/// </summary>
		/// <param name="eventDesigner">Event to be fired</param>
		/// <param name="path">Complete expression leading up to the event. The highest level element lives one node under the 
		/// base source (so "songlist" means "the node 'songlist'"
		/// </param>
		/// <param name="data">The node containing the data identified by the path</param>
		/// <param name="abort">Returns true if the event handler called abort()</param>
		/// <param name="warningsToIgnore">Any warnings that should be ignored for success reporting</param>
		/// <exception cref="ZenriNex.APIException">Thrown when the query returns something not castable to Datatable.
		/// Deals mostly with a return of nothing, which would be a null pointer</exception>
		public ActionReturn FireEvent (IBusinessEvent eventDesigner, 
			CPathExpression path, IDataSource data, out bool abort, string[] warningsToIgnore)
		{
			return this.host.FireEvent (eventDesigner, path, data, out abort, warningsToIgnore);
		}

		public bool ReportError(ActionWarning[] warnings, string actionName, object tag)
		{
			return this.host.ReportError(warnings, actionName, tag);
		}

		public bool ReportError (ActionWarning [] warnings, string actionName)
		{
			return this.host.ReportError (warnings, actionName);
		}

		public bool ReportError (object source, string actionName, string title, string message, bool error, string warningID)
		{
			return this.host.ReportError (source, actionName, title, message, error, warningID);
		}

		public bool ReportError (object source, string actionName, string title, string message, string techInfo, bool error, string warningID)
		{
			return this.host.ReportError (source, actionName, title, message, techInfo, error, warningID);
		}

		public bool RunDataSourceDelete (
			object sender, 
			string actionName, 
			IDataDeleteAction action, 
			string typeName, 
			string path)
		{
			return this.host.RunDataSourceDelete (
				sender, 
				actionName, 
				action, 
				typeName, 
				path);
		}

		public void EditObject (object obj, string fieldName)
		{
			this.host.EditObject (obj, fieldName);
		}

		public void UnSubscribe (IQuerySourceSession source, CPathExpression path, ISubClient client)
		{
			this.host.UnSubscribe (source, path, client);
		}

		public IWin32Window GetMainWindow()
		{
			return this.host.GetMainWindow();
		}

		public ActionReturn ExecuteAction(
			object sender, 
			IAction action, 
			IQuerySourceSession contextSource, 
			string contextPath, 
			IDataSource input, 
			string[] ignoreWarnings, 
			bool validateOnly,
			bool async)
		{
			return host.ExecuteAction(sender, action, contextSource, contextPath, input, ignoreWarnings, validateOnly, async);
		}

		public ActionReturn RunDbfTransaction (
			string actionID, 
			IDataSourceNode input,
			string [] ignoreWarnings, 
			string pendingActionFocus, 
			string pendingActionSource, 
			string pendingActionOriginalPath, bool isGlobal)
		{
			return this.host.RunDbfTransaction (actionID, input, ignoreWarnings, pendingActionFocus, pendingActionSource, pendingActionOriginalPath, isGlobal);
		}

		public ActionReturn RunDbfTransaction(
			string actionID,
			IDataSourceNode input,
			string[] ignoreWarnings,
			string pendingActionFocus,
			string pendingActionSource,
			string pendingActionOriginalPath, bool isGlobal, Hashtable addVars, bool checkRoles)
		{
			return this.host.RunDbfTransaction(actionID, input, ignoreWarnings,
				pendingActionFocus, pendingActionSource, pendingActionOriginalPath, isGlobal, addVars, checkRoles);
		}

		public ActionReturn RunDbfTransaction(string actionID, IDataSourceNode input, string[] ignoreWarnings, string pendingActionFocus,
			string pendingActionSource, string pendingActionOriginalPath, bool isGlobal, Hashtable addVars)
		{
			return this.host.RunDbfTransaction(actionID, input, ignoreWarnings, pendingActionFocus, pendingActionSource, pendingActionOriginalPath, isGlobal, addVars);
		}

		public ICeliumTempFileServer TempFileServer
		{
			get { return this.host.TempFileServer; }
			set { this.host.TempFileServer = value; }
		}

		public System.Collections.Generic.List<MessageBatch> GetRecentUpdates(int count)
		{
			return this.host.GetRecentUpdates(count);
		}

		public void VerifyWorkflowExclusion(Schema.ComplexType ctype, CPathExpression expr, IDataSourceNode changes)
		{
			this.host.VerifyWorkflowExclusion(ctype, expr, changes);
		}

		public string ProcessWorkflowExceptionForUpdateNew(ActionReturn ret, bool isnew, IDataSourceNode node, string path)
		{
			return this.host.ProcessWorkflowExceptionForUpdateNew(ret, isnew, node, path);
		}

		public string ProcessWorkflowExceptionForDelete(ActionReturn ret, Schema.ComplexType ctype, string path)
		{
			return this.host.ProcessWorkflowExceptionForDelete(ret, ctype, path);
		}

		public void ClearDebugTraceLog()
		{
			this.host.ClearDebugTraceLog();
		}

		public string [] DebugTraceLog
		{ 
			get
			{ 
				return this.host.DebugTraceLog;
			}
		}


		public void Subscribe (IQuerySourceSession source, CPathExpression path, ISubClient client)
		{
			this.host.Subscribe (source, path, client);
		}


		
		public IDataSource RunSnapshotQuery (
			QuerySource source, 
			CPathExpression expr,
			FieldReference [] fieldNames,
			out object [] bookmarks, 
			bool onlyRetrieveBookmarks)
		{
			return this.host.RunSnapshotQuery (source, expr, fieldNames, out bookmarks, onlyRetrieveBookmarks);
		}

		IDataSource IQueryEngineHost.RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames, bool synchronous)
		{
			return host.RunSnapshotQuery(source, expr, fieldNames, synchronous);
		}

		IDataSource IQueryEngineHost.RunSnapshotQuery(QuerySource source, CPathExpression expr, QuerySource.QueryRequestDetails config)
		{
			return host.RunSnapshotQuery(source, expr, config);
		}


		IDataSourceSequence IQueryEngineHost.RunSnapshotQuerySequence(QuerySource source, CPathExpression expr, FieldReference[] fieldNames)
		{
			return host.RunSnapshotQuerySequence(source, expr, fieldNames);
		}

		IDataSourceNode IQueryEngineHost.RunSnapshotQueryNode(QuerySource source, CPathExpression expr, FieldReference[] fieldNames)
		{
			return host.RunSnapshotQueryNode(source, expr, fieldNames);
		}

		IDataSource IQueryEngineHost.RunSnapshotQuery(QuerySource source, CPathExpression expr, FieldReference[] fieldNames)
		{
			return host.RunSnapshotQuery(source, expr, fieldNames);
		}

		public void DebugTrace(string source, string message)
		{
			this.host.DebugTrace(source, message);
		}

		public QueuedItem QueueOperation(OperationType opType, string title, object target, string methodName, 
			params object [] parameters)
		{
			return this.host.QueueOperation(opType, title, target, methodName, parameters);
		}

		public void ProcessUpdates(IQuerySourceSession sequence, ChangeSet changes)
		{
			this.host.ProcessUpdates(sequence, changes);
		}

		public object CancelActionTrack(object trackCookie)
		{
			return this.host.CancelActionTrack(trackCookie);
		}

		public string GetObjectPath (ICeliumClient obj)
		{
			return host.GetObjectPath (obj);
		}

		/// <summary>
		/// Given an absolute path, convert it to a local path
		/// </summary>
		/// <param name="path">An object path</param>
		/// <returns>An object with the stated path</returns>
		/// <remarks>
		/// Paths pointing into this designer's form are redirected to the
		/// form instance identified by this host's ID before being resolved by the host.
		/// </remarks>
		public object Resolve(string path)
		{
			string prefix = objectPath + ".FormInstance.";
			// The prefix includes the trailing dot, so "Sheet.FormInstance" alone is passed
			// through unchanged.
			if (path.StartsWith(prefix)) 
			{
				// With objectPath "Sheet.Orders" and id "2", "Sheet.Orders.FormInstance.Name"
				// becomes "Sheet.Orders.Instances!2.Name".
				path = path.Substring(0, objectPath.Length) + ".Instances!" + id.ToString() + "." + path.Substring(prefix.Length);
			}
			return host.Resolve (path);		
		}

		/// <summary>
		/// Indicates whether the workspace running is in design mode.
		/// </summary>
		/// 
		public bool DesignMode
		{
			get
			{
				return host.DesignMode;
			}
		}

		public bool RunDataSourceUpdate(
			object sender, 
			string actionName, 
			IDataUpdateAction action, 
			string path, 
			IDataSourceNode node)
		{
			return host.RunDataSourceUpdate(sender, actionName, action, path, node);
		}

		public bool RunDataSourceInsert(
			object sender, 
			string actionName, 
			IDataInsertAction action, 
			string parentPath, 
			IDataSourceNode node)
		{
			return host.RunDataSourceInsert(sender, actionName, action, parentPath, node);
		}

		public Schema FindSchema(string uri)
		{
			return this.host.FindSchema(uri);
		}

		public void ActivateWindow(string window)
		{
			this.host.ActivateWindow(window);
		}

		public object TrackAction(string title, TrackActionCallbackHandler callback)
		{
			return host.TrackAction(title, callback);
		}

		public bool IsEventHandled(IBusinessEvent eventDesigner)
		{
			return host.IsEventHandled(eventDesigner);
		}

		public ImageLookup GetPictureLibrary ()
		{
			return host.GetPictureLibrary();
		}

		public object GetService(Type serviceType)
		{
			// Clients asking for the engine host get this wrapper, so their paths and ids stay
			// bound to this instance. Every other service type goes to the wrapped host, which
			// must implement IServiceProvider.
			if (serviceType == typeof (IQueryEngineHost))
			{
				return this;
			}
			else if (serviceType == typeof(Workspace))
			{
				return this;
			}
			else
			{
				return ((IServiceProvider)(host)).GetService(serviceType);
			}
		}

		public object GetUserSetting (string settingName)
		{
			return this.host.GetUserSetting (settingName);
		}

		public ISecurityManager GetSecurityManager()
		{
			return this.host.GetSecurityManager();
		}

		public void WriteObjectAsXml (bool binaryText, string file, object graph)
		{
			this.host.WriteObjectAsXml (binaryText, file, graph);
		}

		public object ReadObjectXml (bool binaryText, string file, object root)
		{
			return this.host.ReadObjectXml (binaryText, file, root);
		}

        public IFileManager FileManager
        {
            get
            {
                return this.host.FileManager;
            }
        }

        public string DataFilename
        {
            get
            {
                return this.host.DataFilename;
            }
        }

        public AccountManager AccountManager
        {
            get { return this.host.AccountManager; }
        }
    }
}
