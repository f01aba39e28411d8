/*
 * Lists the applications stored under /Applications in the host's default database, and runs each
 * locally hosted one in an AppDomain of its own as a web site on the port taken from its URL.
 * After the host reports that initialization is done, a one-shot timer subscribes to /Applications
 * and calls RefreshApplications. That call fills the list view and, through RecreateAppList and
 * StartWebServer, closes any app already running from the same folder before starting a new domain
 * for it. Inside that domain an AssemblyLoader, driven only through IComparable.CompareTo messages
 * ("CLOSE" or a DictionaryEntry), shows a placeholder page, waits for the first request, then
 * loads or compiles construction.cs from App_Code and starts the application's own server.
 * appMgrList, locked while starting and closing, maps each app folder to its domain, and
 * CloseServers stops and unloads them all when the control is disposed or the host closes.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Security.Permissions;
using Radeo.Utilities;
using System.Web;
using ObleRen.BizScript;
using System.Xml;

namespace ObleRen
{
	/// <summary>
	/// Summary description for DbfAppTestCtl.
	/// </summary>
	[Serializable]
    public class DbfAppTestCtl : System.Windows.Forms.UserControl, ICeliumClient, ISupportsUserSettings, ISubClient, ISupportsInitDone, ICeliumCloseNotification
	{
		/// <summary>
		/// Set by OnLoadComplete and cast to Workspace for queries and subscriptions, so
		/// OnLoadComplete must run before the timer tick or any refresh.
		/// </summary>
		private IQueryEngineHost Host;
		private int portBase;
        /// <summary>
        /// Read inside the hosted domain: ViewManager.ForceSingleUser is set to its negation, so
        /// with true the hosted servers are not forced to single user.
        /// </summary>
        public static readonly bool IsProEdition = true;
        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Columns are Name, Description, Folder, Url, ID; the button handlers read SubItems[3] for
		/// the URL and SubItems[4] for the ID, so the column order must be kept.
		/// </summary>
		private System.Windows.Forms.ListView appList;
        /// <summary>
        /// Maps an app's files folder to its RunningApp; also the lock object that keeps starting
        /// and closing from interleaving.
        /// </summary>
        Hashtable appMgrList = new Hashtable();
		private System.Windows.Forms.Panel panel1;
		
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
        private Button CreateAppButton;
        private Button EditAppButtonConfig;
        private Button LaunchAppButton;
        /// <summary>
        /// Interval 500 ms, enabled by InitializationComplete and switched off on its first tick,
        /// so it fires once per enable.
        /// </summary>
        private System.Windows.Forms.Timer timerLazyRefresh;
        // Hosted applications start on threads of their own: each loader waits for the first request
        // to its starting page before it compiles, which would hold the window's thread meanwhile.
        private bool makeAsync = true;
        private Button PublishButton;
        private ColumnHeader columnHeader5;

        public DbfAppTestCtl()
		{
			InitializeComponent();

		}

        #region ICeliumClient
        /// <summary>
        /// Stores the host that the refresh, subscription and temp-folder calls go through.
        /// </summary>
        public void OnLoadComplete(IQueryEngineHost ws)
        {
            this.Host = ws;
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            // Runs before the disposing check, so hosted domains are shut down on each call of
            // Dispose.
            CloseServers();
            if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Pairs the proxy to the AssemblyLoader living in Domain with that domain; App stays null
        /// when the loader is started on a separate thread.
        /// </summary>
        public class RunningApp
        {
            public IComparable App;
            public AppDomain Domain;
        }

        /// <summary>
        /// For each application node and each of its Server entries, optionally adds a list row
        /// and, unless ExternalHosting is true, (re)starts a hosted server for its folder. With
        /// createListView false the list view is left as it is and only the servers are restarted.
        /// </summary>
        public void RecreateAppList(IDataSourceSequence seq, bool createListView)
        {
            portBase = 0;
            if (createListView)
            {
                appList.Items.Clear();
            }
            foreach (IDataSourceNode node in seq)
            {
                // Name is read with ToString, while Description is cast and may stay null, which
                // leaves an empty sub-item.
                string name = node.GetChildData("Name").ToString();
                string description = (string)node.GetChildData("Description");

                // Application nodes without a Server sequence get no row and no server.
                var children = node.GetChildData("Server") as IDataSourceSequence;
                if (children != null)
                {
                    foreach (IDataSourceNode child in children)
                    {
                        string pathOfFiles = null;
                        string url = null;
                        bool hostIt = true;
                        pathOfFiles = child.GetChildData("PathOfAppFiles").ToString();
                        url = child.GetChildData("UrlOfApp").ToString();
                        // A missing ExternalHosting value or false means the app is hosted here;
                        // only an explicit true skips hosting but still lists it.
                        hostIt = child.GetChildData("ExternalHosting") == null
                                 || !(bool)child.GetChildData("ExternalHosting");

                        if (pathOfFiles != null)
                        {
                            // The application node's key; it fills the ID column that the Edit and
                            // Publish buttons put into their URLs.
                            var id = XmlInfoSet.GetNodeKey(node).ToString();

                            if (createListView)
                            {
                                ListViewItem lvi = new ListViewItem();
                                lvi.Text = name;
                                lvi.SubItems.Add(description);
                                lvi.SubItems.Add(pathOfFiles);
                                lvi.SubItems.Add(url);
                                lvi.SubItems.Add(id);
                                appList.Items.Add(lvi);
                            }

                            if (hostIt)
                            {
                                CPathExpression path = new CPathExpression();
                                path = CPathExpression.Compile("/Applications");
                                path.AppendPredicate("ID", id);

                                // StartWebServer first closes whatever runs from the same folder,
                                // so every refresh restarts every hosted app.
                                var domain = StartWebServer(pathOfFiles, url);
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Sends "CLOSE" to each loader and then unloads its domain, so the app's servers stop
        /// inside the domain before it is torn down; afterwards both the list view and the registry
        /// are empty. Entries whose App is still null only have their domain unloaded.
        /// </summary>
        private void CloseServers()
        {
            lock (appMgrList)
            {
                foreach (RunningApp app in appMgrList.Values)
                {
                    if (app.App != null) app.App.CompareTo("CLOSE");
                    if (app.Domain != null) UnloadDomain(app.Domain);
                }
                appList.Items.Clear();

                appMgrList.Clear();
            }
        }

        /// <summary>
        /// Makes at most five unload attempts with a 500 ms pause after each failure; after the
        /// fifth failure (about 2.5 s) the last exception is wrapped in an ApplicationException and
        /// thrown.
        /// </summary>
        private static void UnloadDomain(AppDomain domain)
        {
            // this method unloads the domain, but resiliently, because the unload operation can fail if
            // the temporary folder gets removed externally (or by the rather low-quality temp cleaner)
            int tryCount = 0;
            while (true)
            {
                try
                {
                    AppDomain.Unload(domain);
                    break;
                }
                catch (Exception e)
                {
                    Thread.Sleep(500);
                    tryCount++;
                    if (tryCount >= 5)
                    {
                        Utility.PreserveStackTrace(e);
                        throw new ApplicationException(
                            "Could not unload hosted application's AppDomain: " + e.ToString(),
                            e);
                    }
                }
            }
        }
        
        /// <summary>
        /// Parses the port from the URL, picks the base folder and loader location, creates a
        /// shadow-copying AppDomain, starts the loader in it and records the pair under appPath.
        /// Returns the new domain, or null when appUrl is null.
        /// </summary>
        private AppDomain StartWebServer(string appPath, string appUrl)
        {
            lock (appMgrList)
            {
                if (appPath != null)
                {
                    // An app already running from this folder is told to close and its domain
                    // unloaded before the replacement is created.
                    if (appMgrList.Contains(appPath))
                    {
                        RunningApp runningApp = (RunningApp) appMgrList[appPath];
                        runningApp.App.CompareTo("CLOSE");
                        UnloadDomain(runningApp.Domain);
                    }
                }

                var root = typeof (DbfAppTestCtl).Assembly.Location;
                string temp = root;
                bool loadFromExe = false;

                // A null URL creates no domain and records nothing for this call.
                if (appUrl == null) return null;

                // The URL must split on ':' into at least three parts: scheme, host and port.
                if (appUrl.Split(':').Length < 3) throw new ApplicationException("Application URL must contain a port specifier");

                int port = int.Parse(appUrl.Split(':')[2].Split('/')[0]);

                // When this assembly reports no location, the entry executable's folder becomes
                // the domain base and ObleRen.DLL is looked for there; if that file is absent, the
                // loader is created from the running executable instead.
                if (temp == "")
                {
                    temp = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                    root = Path.Combine(temp, "ObleRen.DLL");
                    if (!File.Exists(root))
                    {
                        loadFromExe = true;
                    }
                }
                else
                {
                    temp = Path.GetDirectoryName(temp);
                }

                // A GUID makes each friendly name unique; the final true turns on shadow copying
                // of files under the base folder temp.
                AppDomain s = AppDomain.CreateDomain("TempDBF" + Guid.NewGuid().ToString(), AppDomain.CurrentDomain.Evidence,
                                        temp, null, true);

                // With makeAsync set this returns null, so the recorded App stays null until
                // replaced.
                IComparable tmp = InitializeApp(appPath, root, loadFromExe, port, s);
                RunningApp runningApp2 = new RunningApp();
                runningApp2.Domain = s;
                runningApp2.App = tmp;
                appMgrList[appPath] = runningApp2;
                return s;
            }
        }

        /// <summary>
        /// Called by name through SafeInvokeHelper.StartThread, or directly when makeAsync is
        /// false. Creates a unique folder under the host's temp path, creates an AssemblyLoader in
        /// the domain, sends it the start message and removes the folder once the loader returns.
        /// </summary>
        public IComparable InitializeAppAsync(string appPath, string location, bool loadFromExe, int port, AppDomain domain)
        {
            IComparable tmp = null;
            // The loader adds every file found in this folder as a compile reference.
            string tempFolder = Host.GetTempPath();
            tempFolder = Path.Combine(tempFolder, Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempFolder);

            try
            {
                if (loadFromExe)
                {
                    // When running from a single executable without a separate ObleRen.DLL,
                    // Designer.Startup is first created in the new domain and handed the temp
                    // folder. After that, "ObleRen" can be resolved by name in the next call.
                    object tmp2 =
                        domain.CreateInstanceFromAndUnwrap(Process.GetCurrentProcess().MainModule.FileName,
                                                           "Designer.Startup");
                    ((IComparable) tmp2).CompareTo(tempFolder);

                    object obj = domain.CreateInstanceAndUnwrap(
                        "ObleRen",
                        "ObleRen.DbfAppTestCtl+AssemblyLoader");
                    tmp = (IComparable) obj;
                }
                else
                {
                    // Creates the loader type from the DLL at location inside the new domain and
                    // returns a proxy.
                    object obj = domain.CreateInstanceFromAndUnwrap(location,
                                                                    "ObleRen.DbfAppTestCtl+AssemblyLoader");
                    tmp = (IComparable) obj;
                }

                try
                {
                    // Start message: the key is "appPath|tempFolder" and the value the port. The
                    // call does not return until the loader has served its placeholder, seen a
                    // first request and started the app.
                    tmp.CompareTo(new DictionaryEntry(appPath + "|" + tempFolder, port));
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // The folder is deleted once startup ends, whether it succeeded or failed;
                    // nulling it stops the outer finally from deleting it a second time.
                    if (tempFolder != null)
                    {
                        Directory.Delete(tempFolder, true);
                    }
                    tempFolder = null;
                }
                return tmp;
            }
            finally
            {
                // Covers failures before the start message, such as creating the loader instance.
                if (tempFolder != null)
                {
                    Directory.Delete(tempFolder, true);
                }
            }
            
        }

        /// <summary>
        /// With makeAsync true the start runs on a new thread and null is returned at once;
        /// otherwise it runs inline and returns the loader proxy.
        /// </summary>
        private IComparable InitializeApp(string appPath, string location, bool loadFromExe, int port, AppDomain domain)
        {
            if (makeAsync)
            {
                SafeInvokeHelper.StartThread(this, "InitializeAppAsync", new object[] {appPath, location, loadFromExe, port, domain});
                return null;
            }
            return InitializeAppAsync(appPath, location, loadFromExe, port, domain);
        }

        public class AppStartupInfo
        {
            public string AppFolder;
            public string TempFolder;
            public int Port;
        }

        /// <summary>
        /// Lives inside the hosted domain and is reached through a remoting proxy;
        /// IComparable.CompareTo carries its two commands, "CLOSE" and a DictionaryEntry start
        /// message.
        /// </summary>
        public class AssemblyLoader : MarshalByRefObject, IComparable
        {
            /// <summary>
            /// Assigned only after StartServer gets through its steps, so "CLOSE" closes an app
            /// only once it has fully started.
            /// </summary>
            private ApplicationHosting appHosting;
            /// <summary>
            /// Taken from the start message: 0 before any start, -1 when a startup command is run
            /// instead of a server.
            /// </summary>
            private int port;
            /// <summary>
            /// Port to the WebViewServer.WebServer currently serving a placeholder or error page on
            /// that port.
            /// </summary>
            private Hashtable errorServers = new Hashtable();

            /// <summary>
            /// Returns the application manager held by the hosting object that StartServer set.
            /// </summary>
            public object GetAppMgr()
            {
                return appHosting.AppMgr;
            }

            /// <summary>
            /// A null lease keeps the proxy held by the control's domain from expiring while the
            /// app runs.
            /// </summary>
            [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.Infrastructure)]
            public override object InitializeLifetimeService()
            {
                return null;
            }

            #region Implementation of IComparable

            /// <summary>
            /// "CLOSE" shuts down the placeholder server and the hosted app; any other argument is
            /// treated as a start message. Returns 0 in each non-throwing path.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                if (obj.ToString() == "CLOSE")
                {
                    try
                    {
                        // The placeholder is closed first so its port is released even if closing
                        // the app fails.
                        if (port != 0) CloseErrorServer(port);

                        if (appHosting != null)
                        {
                            appHosting.Close();
                        }
                        return 0;
                    }
                    catch (Exception e)
                    {
                        Workspace ws = (Workspace)appHosting.AppMgr.Engine;
                        Utility.PreserveStackTrace(e);
                        ws.DebugTrace("DbfApptest", "Error closing: " + e.ToString());
                        throw new ApplicationException("Error closing: " + e.ToString(), e);
                    }
                }



                try
                {
                    DictionaryEntry tmp = (DictionaryEntry) obj;
                    // Example: key "C:\Apps\Demo|C:\Temp\x" yields appPath "C:\Apps\Demo" and
                    // tempFolder "C:\Temp\x".
                    string appPath = ((string) tmp.Key).Split('|')[0];
                    string tempFolder = ((string) tmp.Key).Split('|')[1];
                    string startupCommand = "";

                    // A string value "*Name" selects startup command "Name" with port -1; any
                    // other string is parsed as the port, and an int value is used directly.
                    if (tmp.Value is string)
                    {
                        port = -1;
                        if (tmp.Value.ToString().StartsWith("*"))
                        {
                            startupCommand = tmp.Value.ToString().Substring(1);
                        }
                        else
                        {
                            port = int.Parse(tmp.Value.ToString());
                        }
                    } else
                    {
                        port = (int) tmp.Value;
                    }
                    var info = new AppStartupInfo
                                 {
                                     AppFolder = appPath,
                                     TempFolder = Path.GetTempPath(),
                                     Port = port
                                 };
                    
                    // Signalled by the placeholder server's first-request handler, which receives
                    // this event as its data.
                    var webServerEvent = new AutoResetEvent( false );

                    CloseErrorServer(port);
                    // Only a positive port gets a placeholder page; that page reloads itself every
                    // 2000 ms, so an open browser keeps asking until the real server answers on
                    // the port.
                    if (port > 0)
                    {
                        CreateErrorServer(port,
                                          @"<starting/><html><head><script type=""text/javascript"">function reFresh() {  location.reload(true); } window.setInterval(""reFresh()"",2000); </script></HEAD><body>Starting up, please wait...</body></html>",
                                          (o, e) =>
                                          {
                                              ((AutoResetEvent) o).Set();
                                          }, webServerEvent);
                        // Timeout -1 waits indefinitely, so compiling and starting begin only
                        // after something requests the placeholder page.
                        webServerEvent.WaitOne(-1);
                    }
                    return StartServer(appPath, tempFolder, port, startupCommand);
                }
                catch (Exception e)
                {
                    // With no usable port the exception goes back to the caller; otherwise the
                    // error is shown as a page on the port and 0 is returned.
                    if (port < 1) throw;
                    CreateErrorServer(port, e, null, null);
                }
                return 0;
            }

            #endregion

            #region Assembly loading code

            /// <summary>
            /// Registered by StartServer for this domain; writes the exception to debug output and
            /// shows it in a message box.
            /// </summary>
            private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
            {
                Debug.WriteLine("Domain unhandled exception in DbfServer: " + e.ExceptionObject.ToString());
                MessageBox.Show(@"An Internal Error Occurred. Sorry for the inconvenience but the application must exit. Please copy and paste this dialog into an email and send it to BribeNia support.

" + e.ExceptionObject.ToString());
            }

            /// <summary>
            /// Closes a registered server if there is one; removing a port that is absent does
            /// nothing.
            /// </summary>
            private void CloseErrorServer(int port)
            {
                if (errorServers[port] != null)
                {
                    ((WebViewServer.WebServer) errorServers[port]).Close();
                }
                errorServers.Remove(port);
            }

            /// <summary>
            /// Serves ex, either a message string or an exception, on port, replacing any server
            /// already there. Port 0 is ignored, and any exception while creating the server is
            /// swallowed, leaving no page.
            /// </summary>
            private void CreateErrorServer(int port, object ex, EventHandler firstRequest, object firstRequestData)
            {
                if (port == 0) return;
                try
                {
                    CloseErrorServer(port);

                    var server = new WebViewServer.WebServer(port, new ErrorServer(ex));
                    server.FirstRequest = firstRequest;
                    server.FirstRequestData = firstRequestData;
                    server.SupportsKeepAlives = false;
                    errorServers[port] = server;
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Loads or compiles App_Code\construction.cs, calls
            /// DbfApp.InstanceGenerator.CreateAppManager with the app's Files folder, then either
            /// starts the app's web server on port or runs startupCommand. Any failure is rethrown
            /// as an ApplicationException carrying the full exception text.
            /// </summary>
            private int StartServer(string appPath, string tempFolder, int port, string startupCommand)
            {
                try
                {
                    Assembly app = null;

                    var tmpAppHosting = new ApplicationHosting();

                    // A null path installs an empty hosting object so a later "CLOSE" has
                    // something to close.
                    if ( appPath == null)
                    {
                        appHosting = tmpAppHosting;
                        return 0;
                    }
                    
                    string sourceFile = Path.Combine(appPath, "App_Code") + "\\" + "construction.cs";
                    string dllFile = Path.Combine(appPath, "App_Code") + "\\" + "construction.dll";
                    // Without a source file nothing is started and appHosting stays unset.
                    if (!File.Exists(sourceFile))
                    {
                        return 0;
                    }
                    var mustCompile = true;
                    // The DLL is reused only when its write time equals the source's (set after
                    // each compile) and is later than the fixed cutoff; editing construction.cs
                    // changes its time and forces a compile, and a missing DLL reports a time far
                    // before the cutoff.
                    if (File.GetLastWriteTime(dllFile) == File.GetLastWriteTime(sourceFile) && File.GetLastWriteTime(dllFile) > new DateTime(2016,4,2,14,6,0))
                    {
                        // dll files up-to-date? Then just load dll
                        try
                        {
                            // If loading the cached DLL fails, the code falls back to compiling.
                            app = Assembly.LoadFile(dllFile);
                            mustCompile = false;
                        }
                        catch (Exception)
                        {
                            mustCompile = true;
                        }
                    }   
                    

                    if (mustCompile)
                    { 
                        // need to compile DLLs
                        string src = File.ReadAllText(sourceFile);


                        // Compiles to the DLL file on disk, optimized and without debug
                        // information, so the next start can reuse it.
                        var c = new Microsoft.CSharp.CSharpCodeProvider();
                        var options = new System.CodeDom.Compiler.CompilerParameters();
                        options.GenerateExecutable = false;
                        options.GenerateInMemory = false;
                        options.OutputAssembly = dllFile;
                        options.CompilerOptions = "/optimize";
                        options.IncludeDebugInformation = false;

                        // Each type stands for the assembly it comes from; that assembly's
                        // location is added as a compile reference.
                        Type[] objects = new Type[]
                                             {
                                                 typeof(ObleRen.DbfAppTestCtl),
                                                 typeof(ControlLib.TextBoxCtl),
                                                 typeof(GenParser.Parser),
                                                 typeof(calrora.BetterListBox),
                                                 typeof(Radeo.Utilities.AutoGrowArray),
                                                 typeof(ZenriNex.ActionConfig),
                                                 typeof(AppSharp.TextProcessing.TextMerger),
                                                 typeof(AppSharp.XAML.ChildProperty),
                                                 typeof(XmlDbAdapter.DbAdapter),
                                                 typeof(System.Random),
                                                 typeof(System.Data.Constraint),
                                                 typeof(System.Web.HttpApplication),
                                                 typeof(System.Drawing.Bitmap),
                                                 typeof(System.Windows.Forms.Application),
                                                 typeof(System.Xml.NameTable),
                                                 typeof(System.ComponentModel.AddingNewEventArgs),
                                             };

                        foreach (Type tmp in objects)
                        {
                            options.ReferencedAssemblies.Add(tmp.Assembly.Location);
                        }

                        // Every file in the temp folder is referenced, with no filtering by name
                        // or kind.
                        if (tempFolder != "")
                        {
                            string[] files = Directory.GetFiles(tempFolder);
                            foreach (string name in files)
                            {
                                options.ReferencedAssemblies.Add(name);
                            }
                        }
                        // Any CS0016 among an attempt's errors makes the whole attempt retry after
                        // a 1 s pause, even if other errors are present. The counter grows by one
                        // per CS0016 error; with one such error per attempt, the fourth failure
                        // pushes it to 4, stops retrying and throws with "Retried 4 times".
                        var retry = false;
                        int retryCount = 0;
                        do
                        {
                            var results = c.CompileAssemblyFromSource(options, src);
                            retry = false;
                            StringBuilder writer = new StringBuilder();
                            // The message is rebuilt on each attempt, so the exception lists only
                            // the last attempt's errors.
                            if (results.Errors.HasErrors)
                            {
                                foreach (System.CodeDom.Compiler.CompilerError err in results.Errors)
                                {
                                    writer.Append("Compilation, Line number " + err.Line + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine);

                                    if (err.ErrorNumber == "CS0016")
                                    {
                                        retry = true;
                                        retryCount++;
                                        if (retryCount > 3)
                                        {
                                            retry = false;
                                            writer.Append("Retried 4 times");
                                        }
                                    }
                                }
                                if (retry == false)
                                {
                                    throw new ApplicationException(writer.ToString());
                                }
                            }
                            else
                            {
                                app = results.CompiledAssembly;
                            }
                            if (retry)
                            {
                                Thread.Sleep(1000);
                            }
                        } while (retry == true);

                        // Copying the source's write time onto the DLL is what lets the check
                        // above skip compiling next time.
                        File.SetLastWriteTime(dllFile, File.GetLastWriteTime(sourceFile));
                    }
                    try
                    {
                        // If the assembly has no CreateAppManager method, startup ends here and
                        // appHosting stays unset.
                        var startupMethod = app.GetType("DbfApp.InstanceGenerator").GetMethod("CreateAppManager");
                        if (startupMethod == null) return 0;
                        var binaryFolder = Path.Combine(appPath, "Files");
                        var appMgr = (ApplicationManager)startupMethod.Invoke(null, new object[] { binaryFolder });
                        // The handlers are attached after the app manager exists, so errors raised
                        // later in this domain are shown in a message box.
                        AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                        Application.ThreadException += Application_ThreadException;
                        tmpAppHosting.AppMgr = appMgr;

                        // The placeholder must release the port before the app's own server binds
                        // to it.
                        if ( port > 1 ) CloseErrorServer(port);
                        if (port > 1)
                        {
                            appMgr.ViewManager.ForceSingleUser = !IsProEdition;
                            appMgr.ViewManager.BaseFolderOverride = binaryFolder;
                            appMgr.ViewManager.WebServerPort = port;
                            appMgr.ViewManager.StartServer();
                        } else
                        {
                            // Without a port (the startup-command case) no server starts; the
                            // named plugin runs once with a fresh expression context on the view
                            // manager's host, after a new FormStatus and User are set on
                            // ActionSender.
                            QueryExpressions tmpq = new QueryExpressions();
                            tmpq.Host = appMgr.ViewManager.host;
                            Utility.ActionSender.FormStatus = new FormStatus();
                            Utility.ActionSender.User = new UserManager.User();
                            QueryExpressions.Functions.RunPlugin(tmpq, startupCommand,
                                                                             null, null);
                            
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    // Set only after every step above succeeded.
                    appHosting = tmpAppHosting;
                    return 0;
                }
                catch (Exception e)
                {
                    throw new ApplicationException(e.ToString());
                }
            }

            void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
            {
                Debug.WriteLine("Thread unhandled exception in DbfServer: " + e.Exception.ToString());
                MessageBox.Show(@"An Internal Error Occurred. Sorry for the inconvenience but the application must exit. Please copy and paste this dialog into an email and send it to BribeNia support.

" + e.Exception.ToString());
            }

            #endregion
        }

        /// <summary>
        /// Wraps a hosted application manager so it can be closed through the loader.
        /// </summary>
        public class ApplicationHosting
        {
            public ApplicationManager AppMgr;

            /// <summary>
            /// Asks the manager through Closing; if it cancels, an exception is thrown and its web
            /// server stays open. With no manager it does nothing.
            /// </summary>
            public void Close()
            {
                if (AppMgr != null)
                {
                    CancelEventArgs e = new CancelEventArgs();
                    AppMgr.Closing(e);
                    if (e.Cancel)
                    {
                        throw new ApplicationException( "Unable to close application: close cancelled by system");
                    }
                    if(AppMgr.WebServer != null) AppMgr.WebServer.Close();
                }
            }
        }

        #region Error server

        /// <summary>
        /// Web host for the placeholder and error pages: every page request gets the same HTML,
        /// other request kinds return null, and the logs are empty.
        /// </summary>
        private class ErrorServer : IWebServerHost
        {
            private Exception exc;
            private string Msg;

            public ErrorServer(object ex)
            {
                // A string becomes the page text; an exception switches GetPage to the styled
                // error page; any other object leaves both null.
                if (ex is string)
                {
                    Msg = ex.ToString();
                }
                exc = ex as Exception;
            }

            public string AppName
            {
                get { return "err"; }
            }

            void IWebServerHost.Startup()
            {

            }

            Encoding IWebServerHost.GetEncoding()
            {
                return Encoding.Default;
            }

            void IWebServerHost.Log(string text)
            {

            }

            /// <summary>
            /// Builds one HTML body, turning each Environment.NewLine into &lt;BR&gt;: "a\r\nb"
            /// becomes "a&lt;BR&gt;b" on Windows. The reply goes through asyncResponse instead of
            /// the ref outputs.
            /// </summary>
            void IWebServerHost.GetPage(object sess, string file, Hashtable parameters, ref string dataType, Hashtable additionalHeaders, string originalURL, ref string redirectURL, ref System.IO.Stream stream, ref byte[] arr, ref string strArr, ref bool willRetAsync, AsyncWebResponse asyncResponse)
            {
                string wholeMsg = Msg;
                bool stylize = false;
                if (exc != null)
                {
                    // Exception text replaces any message and turns on the navy-and-white styling.
                    wholeMsg = @"<h2 style='margin-top: 60px; color: yellow'>The application server couldn't start</h2><h4>If this problem persists please contact your system administrator for further assistance.</h3><p><p>The server you are attempting to access failed at startup and cannot be accessed.<p><hr><pre>The following error was raised:

" + exc.ToString();
                    stylize = true;
                }
                string formattedMsg = "<html><body " + (stylize ? "style='background-color: navy; color: white; margin: 20px;  font-family: Arial' ": "") + ">" + wholeMsg.Replace(Environment.NewLine, "<BR>") + "</body></html>";
                asyncResponse(sess, null, "text/html", null, formattedMsg, null);
            }

            Stream IWebServerHost.GetObject(object sess, string file, Hashtable parameters, ref string dataType, Hashtable additionalHeaders, ref string redirectURL)
            {
                return null;
            }

            string IWebServerHost.PostData(object sess, string file, Hashtable parameters, Hashtable additionalHeaders, string originalURL, ref string redirectURL)
            {
                return null;
            }

            /// <summary>
            /// Each request gets a new stateless session, so nothing is kept between requests.
            /// </summary>
            object IWebServerHost.GetSession(string ipAddress, string sessID)
            {
                return new Sess();
            }
            void IWebServerHost.Data(string data)
            {

            }
            List<string> IWebServerHost.DataLog
            {
                get
                {
                    return new List<string>();
                }
            }

            List<string> IWebServerHost.SystemLog
            {
                get
                {
                    return new List<string>();
                }
            }

            void IWebServerHost.CloseSession(object sess)
            {

            }

            /// <summary>
            /// Reports a single session, whatever number of requests arrive.
            /// </summary>
            int IWebServerHost.GetSessionCount()
            {
                return 1;
            }

            /// <summary>
            /// Stub session: setters discard their values, getters return empty values, and
            /// LastUpdated reports the current time.
            /// </summary>
            public class Sess : WebViewServer.WebServer.IBasicCeliumSession
            {
                string WebViewServer.WebServer.IBasicCeliumSession.LastPostUrl
                {
                    get { return null; }
                    set {  }
                }

                double WebViewServer.WebServer.IBasicCeliumSession.RemainingInPost
                {
                    get
                    {
                        return 0;
                    }
                    set
                    {
                        
                    }
                }

                string WebViewServer.WebServer.IBasicCeliumSession.LastPostResult
                {
                    get
                    {
                        return null;
                    }
                    set
                    {
                        
                    }
                }

                DateTime WebViewServer.WebServer.IBasicCeliumSession.LastUpdated
                {
                    get
                    {
                        return DateTime.Now;
                    }
                    set
                    {

                    }
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Runs a deep snapshot query of /Applications on a new session of the default database,
        /// with an empty filter set and TransferLongListsWithoutFilters off, then rebuilds the list
        /// and restarts every hosted app.
        /// </summary>
        public void RefreshApplications()
        {
            Workspace w = (Workspace) (Host);
            IQuerySourceSession session = w.Resolve(w.ProjConfig.DefaultDatabase) as IQuerySourceSession;
            QuerySource querySource = session.StartSession();

            QuerySource.QueryRequestDetails rqd = new QuerySource.QueryRequestDetails();
            rqd.DeepQueryConfig = new ZenriNex.Synchronizer.TransferConfig();
            rqd.DeepQueryConfig.Filters = new Dictionary<string, ZenriNex.Synchronizer.Filter>();
            rqd.DeepQueryConfig.TransferLongListsWithoutFilters = false;
            rqd.IsDeepQuery = true;

            var result = Host.RunSnapshotQuery(querySource, CPathExpression.Compile("/Applications"), rqd);

            IDataSourceSequence tmp = result as IDataSourceSequence;
            RecreateAppList(tmp, true);
        }

        /// <summary>
        /// Same query restricted to appPath; its single result is wrapped in a one-item sequence,
        /// and the list view is left untouched while that app's server is restarted.
        /// </summary>
        private void RefreshApplicationOnly(CPathExpression appPath)
        {
            Workspace w = (Workspace)(Host);
            IQuerySourceSession session = w.Resolve(w.ProjConfig.DefaultDatabase) as IQuerySourceSession;
            QuerySource querySource = session.StartSession();

            QuerySource.QueryRequestDetails rqd = new QuerySource.QueryRequestDetails();
            rqd.DeepQueryConfig = new ZenriNex.Synchronizer.TransferConfig();
            rqd.DeepQueryConfig.Filters = new Dictionary<string, ZenriNex.Synchronizer.Filter>();
            rqd.DeepQueryConfig.TransferLongListsWithoutFilters = false;
            rqd.IsDeepQuery = true;

            var result = Host.RunSnapshotQuery(querySource, appPath, rqd); 
            XmlSequence tmp = new XmlSequence();
            tmp.Add(result);
            RecreateAppList(tmp, false);
        }

        #region ISupportsUserSettings Members

        /// <summary>
        /// This control keeps no user settings: the getter returns null and the setter ignores its
        /// value.
        /// </summary>
        public object UserSettings
        {
            get
            {
                return null;
            }
            set
            {
                
            }
        }

        public Type UserSettingsType
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region ISubClient
        /// <summary>
        /// Subscription callback for /Applications: inserts and deletes trigger a full refresh on
        /// the GUI thread. A change that is neither of those nor Modify, on a node that has
        /// BuildNumber, restarts only that application; Modify changes are ignored.
        /// </summary>
        void ISubClient.SendUpdate(object sequence, ChangeType changeType, string path, CPathExpression compiledPath, object val)
        {
            if (changeType == ChangeType.Insert)
            {
                var ds = val as IDataSourceNode;
                // Adds the new node's ID predicate to the path object the caller passed in.
                compiledPath.AppendPredicate("ID", XmlInfoSet.GetNodeKey(ds));
                RefreshApplicationsAsync();
                return;
            }
            if (changeType == ChangeType.Delete)
            {
                RefreshApplicationsAsync();
                return;
            }
            if (changeType != ChangeType.Modify && val is IDataSourceNode)
            {
                var ds = (IDataSourceNode) val;
                var bn = ds.GetChildData("BuildNumber");
                // A change without BuildNumber restarts nothing.
                if (bn == null) return;
                RefreshApplicationOnly(compiledPath);
            }
        }

        /// <summary>
        /// Queues RefreshApplications on the GUI thread by name, since subscription updates may
        /// arrive on other threads.
        /// </summary>
        public void RefreshApplicationsAsync()
        {
            SafeInvokeHelper.InvokeGUIThread(this, true, "RefreshApplications", new object[0]);
        }
        #endregion

        /// <summary>
        /// Switches itself off first so it runs once per enable, then subscribes to /Applications
        /// so changes reach SendUpdate, and then loads the list.
        /// </summary>
        private void timerLazyRefresh_Tick(object sender, EventArgs e)
        {
            timerLazyRefresh.Enabled = false;
            
            IQuerySourceSession session = Host.Resolve(((Workspace)Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
            QuerySource querySource = session.StartSession();
            Host.Subscribe(session, CPathExpression.Compile("/Applications"), this);


            RefreshApplications();
        }

        /// <summary>
        /// Opens the local data view's Create Application action in the default browser.
        /// </summary>
        private void CreateAppButton_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://localhost/dataview.aspx?id=Code.SelectedMethods.QuickApplication&actioncontext=&actionid=CreateApplication&from=%2fdataview.aspx%3Ftitle=Create+Application&new=true&view=PendAction&focus=&global=true");
        }

        /// <summary>
        /// With MultiSelect off, at most one row is selected; its Url column is opened in the
        /// default browser.
        /// </summary>
        private void LaunchAppButton_Click(object sender, EventArgs e)
        {
            if (appList.SelectedItems == null || appList.SelectedItems.Count == 0)
            {
                return;
            }
            string surl = appList.SelectedItems[0].SubItems[3].Text;
            Process.Start(surl);
        }

        /// <summary>
        /// Opens the Applications view focused on the selected row's ID.
        /// </summary>
        private void EditAppButton_Click(object sender, EventArgs e)
        {
            if (appList.SelectedItems == null || appList.SelectedItems.Count == 0)
            {
                return;
            }

            string id = appList.SelectedItems[0].SubItems[4].Text;
            Process.Start("http://localhost/dataview.aspx?view=Applications&focus=" + id);
        }

        /// <summary>
        /// Does nothing if no row is selected; otherwise opens the publish action for that row.
        /// </summary>
        private void PublishButton_Click(object sender, EventArgs e)
        {
            if (appList.SelectedItems == null || appList.SelectedItems.Count == 0)
            {
                return;
            }

            string id = appList.SelectedItems[0].SubItems[4].Text;
            string url = @"http://localhost/dataview.aspx?id=Code.SelectedMethods.PublishApplication&actioncontext=/Applications[ID%3d%22***%22]&actionid=PublishApplication&from=dataview.aspx%3Fview%3dApplications%26focus%3d***&title=Publish+Application...&new=true&view=PendAction&focus=";
            // Each "***" is replaced by the ID: with ID 42 the context becomes
            // /Applications[ID%3d%2242%22], i.e. ID="42" once URL-decoded, and the return view is
            // focused on 42.
            url = url.Replace("***", id);
            Process.Start(url);

        }

        #region ISupportsInitDone Members

        /// <summary>
        /// Defers the first query and subscription by one 500 ms timer interval until the host
        /// reports that initialization is done.
        /// </summary>
        public void InitializationComplete()
        {
            timerLazyRefresh.Enabled = true;
        }

        #endregion

        #region ISuspendable Members

        /// <summary>
        /// Nothing is paused here; hosted apps keep running.
        /// </summary>
        public void SuspendOperations(string reason)
        {
        }

        public void ResumeOperations()
        {
        }

        #endregion

        #region ICeliumCloseNotification Members

        /// <summary>
        /// Stops and unloads every hosted app whatever forceClose says.
        /// </summary>
        void ICeliumCloseNotification.Close(bool forceClose)
        {
            CloseServers();
        }

        #endregion


        #region Component Designer generated code
        /// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.appList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CreateAppButton = new System.Windows.Forms.Button();
            this.PublishButton = new System.Windows.Forms.Button();
            this.EditAppButtonConfig = new System.Windows.Forms.Button();
            this.LaunchAppButton = new System.Windows.Forms.Button();
            this.timerLazyRefresh = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // appList
            // 
            this.appList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.appList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.appList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.appList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.appList.FullRowSelect = true;
            this.appList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.appList.Location = new System.Drawing.Point(8, 8);
            this.appList.MultiSelect = false;
            this.appList.Name = "appList";
            this.appList.Size = new System.Drawing.Size(680, 416);
            this.appList.TabIndex = 0;
            this.appList.UseCompatibleStateImageBehavior = false;
            this.appList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "App Name";
            this.columnHeader1.Width = 102;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 210;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Folder";
            this.columnHeader3.Width = 177;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Url";
            this.columnHeader4.Width = 171;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "ID";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.CreateAppButton);
            this.panel1.Controls.Add(this.PublishButton);
            this.panel1.Controls.Add(this.EditAppButtonConfig);
            this.panel1.Controls.Add(this.LaunchAppButton);
            this.panel1.Location = new System.Drawing.Point(688, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(160, 416);
            this.panel1.TabIndex = 1;
            // 
            // CreateAppButton
            // 
            this.CreateAppButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CreateAppButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CreateAppButton.Location = new System.Drawing.Point(16, 368);
            this.CreateAppButton.Name = "CreateAppButton";
            this.CreateAppButton.Size = new System.Drawing.Size(128, 40);
            this.CreateAppButton.TabIndex = 0;
            this.CreateAppButton.Text = "Create Application...";
            this.CreateAppButton.UseVisualStyleBackColor = true;
            this.CreateAppButton.Click += new System.EventHandler(this.CreateAppButton_Click);
            // 
            // PublishButton
            // 
            this.PublishButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PublishButton.Location = new System.Drawing.Point(16, 112);
            this.PublishButton.Name = "PublishButton";
            this.PublishButton.Size = new System.Drawing.Size(128, 40);
            this.PublishButton.TabIndex = 0;
            this.PublishButton.Text = "Publish Application...";
            this.PublishButton.UseVisualStyleBackColor = true;
            this.PublishButton.Click += new System.EventHandler(this.PublishButton_Click);
            // 
            // EditAppButtonConfig
            // 
            this.EditAppButtonConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EditAppButtonConfig.Location = new System.Drawing.Point(16, 64);
            this.EditAppButtonConfig.Name = "EditAppButtonConfig";
            this.EditAppButtonConfig.Size = new System.Drawing.Size(128, 40);
            this.EditAppButtonConfig.TabIndex = 0;
            this.EditAppButtonConfig.Text = "Edit Application Details";
            this.EditAppButtonConfig.UseVisualStyleBackColor = true;
            this.EditAppButtonConfig.Click += new System.EventHandler(this.EditAppButton_Click);
            // 
            // LaunchAppButton
            // 
            this.LaunchAppButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LaunchAppButton.Location = new System.Drawing.Point(16, 16);
            this.LaunchAppButton.Name = "LaunchAppButton";
            this.LaunchAppButton.Size = new System.Drawing.Size(128, 40);
            this.LaunchAppButton.TabIndex = 0;
            this.LaunchAppButton.Text = "Launch Application";
            this.LaunchAppButton.UseVisualStyleBackColor = true;
            this.LaunchAppButton.Click += new System.EventHandler(this.LaunchAppButton_Click);
            // 
            // timerLazyRefresh
            // 
            this.timerLazyRefresh.Interval = 500;
            this.timerLazyRefresh.Tick += new System.EventHandler(this.timerLazyRefresh_Tick);
            // 
            // DbfAppTestCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.appList);
            this.Name = "DbfAppTestCtl";
            this.Size = new System.Drawing.Size(855, 427);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

    }
}
