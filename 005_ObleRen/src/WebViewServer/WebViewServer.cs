using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Web;
using System.Xml.Serialization;
using AppSharp.XAML;
using ZenriNex;
using ObleRen;
using Radeo.Utilities;

namespace WebViewServer
{
	[Serializable]
	public partial class WebViewServer : UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
	{
        private const string STR_UnrecognizedRequest = "Unrecognized request";
        private const string STR_PageNotFound = "Page not found";

		/// <summary>
		/// Tag for checking ajax request errors
		/// </summary>
		public const string STR_Error = "<!-- ERRORS -->";
        private const string commitUpdatePage = "commitupdate.aspx";
        private const string runFindPage = "runFindPage.aspx";
        private const string authenticatePage = "authenticate.aspx";
        private const string commitDeletePage = "delete.aspx";
        private const string generateDropDownPage = "gendropdown.aspx";
        private const string pathField = "_path";
        private const string warningPrefix = "_WARN_";
        private const string TargetOverrideParameter = "ntg";

        public string ServerHostName;
		private int RegisterRetries = 0;
		
		/// <summary>
		/// The default data store for this project.  The web server will use this data store if none is
		/// specified in the URL
		/// </summary>
		[ObjectSource(typeof(IQuerySourceSession))]
		public string DefaultDataStore;
		
		/// <summary>
		/// The default session manager for this web server
		/// </summary>
		[ObjectSource(typeof(ICeliumSessionPersistenceManager))]
		public string SessionManager;
		
		/// <summary>
		/// Session manager object created from the above path
		/// </summary>
		private ICeliumSessionPersistenceManager sessionManagerObj;

        /// <summary>
        /// True to discard sessions and use a single KEY ALL session for everything
        /// </summary>
        public bool ForceSingleUser = false;
        
		/// <summary>
        /// Current subfolder used to serve wf apps without redefining their baseurl value
        /// </summary>
        public string WebSubFolder;
        
		/// <summary>
		/// Run the web server using files in this folder, instead of the one recorded in the workspace.
		/// This is used to publish a new web version of an app from a content management tool without
		/// stopping existing instances.
		/// </summary>
		public string BaseFolderOverride;

		private TabControl mainTabs;
		private TabPage generalPage;
		private Button startServerButton;
		private TabPage logPage;
		private ListBox logListBox;
        
		/// <summary>
		/// Manager host for this web server
		/// </summary>
		public IQueryEngineHost host;

		/// <summary>
		/// True to immediately start the Web server on load
		/// </summary>
		public bool AutoStartServer;
		
		/// <summary>
		/// The default HTML file to serve up, if no filename is specified or the specified file is not found
		/// </summary>
		[EditorMethod("LocateFile", "home")]
		public string HomePageFile;
		
		/// <summary>
		/// HTML file to display if errors occur processing requests, such as "no data".
		/// The error message text is added, accessed as $ERRORMSG$
		/// </summary>
		[EditorMethod("LocateFile", "error")]
		public string ErrorFile;
		
		/// <summary>
		/// HTML file containing login dialog
		/// </summary>
		[EditorMethod("LocateFile", "login")]
		public string LoginFile;
		
		/// <summary>
		/// The default view for all queries, typically export.aspx, table.aspx, summary.aspx etc
		/// </summary>
		public string DefaultView;

		private TabPage dataPage;
		private TextBox dataTextBox;
		private WebServer server = null;
		private CheckBox AvailableCheckbox;
		private Button clearCacheButton;

        /// <summary>
        /// Used to record schedule for logging out of sessions
        /// </summary>
        public int SessionTimeOutDays = 0;
        public int SessionTimeOutHours = 18;
        public int SessionTimeOutMinutes = 0;
        public double InactivityTimeoutMinutes = -1;

		/// <summary>
		/// COnstants used to dynamically load WebServerName etc, defined as variables in an aspx file as
		/// e.g @svname
		/// </summary>
		public ConstantList Constants = new ConstantList();

        private bool buildingSearchIndex = false;

        /// <summary>
        /// Active user sessions
        /// </summary>
        [NonSerialized]
		public Hashtable Sessions = new Hashtable();

		/// <summary>
		/// HTML file template fopr transaction page
		/// </summary>
		[EditorMethod("LocateFile", "record")]
		public string RecordTemplateFile = "rectemplate.htm";

		/// <summary>
		/// HTML file template fopr transaction page
		/// </summary>
		[EditorMethod("LocateFile", "record")]
		public string SimpleRecordTemplateFile = "simprectemplate.htm";

		/// <summary>
		/// HTML file template for screen chunk for data view
		/// </summary>
		[EditorMethod("LocateFile", "datascreen")]
		public string DataScreenFile = "datascreen.inc";

		/// <summary>
		/// HTML file substitute for &lt;SELECT>...&lt;/SELECT> in transactions
		/// </summary>
		[EditorMethod("LocateFile", "dropdown")]
		public string DropdownFile = "dropdown.htm";

		/// <summary>
		/// HTML file for login dialog in WebMarkup-based apps
		/// </summary>
		public string WMLoginFile = "wmlogin.htm";

		/// <summary>
		/// Master template page accessed by masterpage/NAME in a URL, for headers and
		/// footers etc.  Done like this for speed of loading
		/// </summary>
		public WebPageInstance Template = new WebPageInstance();

		public DependentFile[] SupportFiles = new DependentFile[0];

		public int WebServerPort = 80;

		[NonSerialized]
		public bool Available = true;
		public bool RequiresAuthentication = true;
		public bool UseAppColors = true;
		private DateTime TrialDaysCheck = DateTime.MinValue;
		private int TrialDaysRemaining = -1;
		private int TrialPeriod = 15;
		private bool RestrictedAccess = true;
		private int RestrictedAccessLicensedUsers = 1;
		private int RestrictedAccessActualUsers = 0;
		public int FreeLicenses = 3;
		private string PowerUserField = "PowerUser";
		
		/// <summary>
		/// Number of licensed users
		/// </summary>
		public int AvailableLicenses = 0;
		
		/// <summary>
		/// Number of licensed users
		/// </summary>
		public int TotalLicenses = -1;
		
		int checkBlacklistCount = -1;
		Hashtable blacklistedKeys = new Hashtable();
		
		/// <summary>
		/// A log of all messages we've issued for the SystemMessageLog view in the GUI
		/// </summary>
		[NonSerialized]
		public List<string> SystemLog = new List<string>();
		
		/// <summary>
		/// A log of all messages we've issued for the SystemMessageLog view in the GUI
		/// for supporting per-user log capture
		/// </summary>
		[NonSerialized]
		public List<string> DataLog = new List<string>();

		/// <summary>
		/// Byte count of XAML stream we loaded from to support Freeze etc. Copied to all child
		/// script instances
		/// </summary>
		byte[] instanceXaml;
		private object instanceXamlLock = new object();
		private const string filterDelim = "_~_";
		object mainScripeCache;
		
		/// <summary>
		/// Next time we scanned the session pool for expired items - 1 per minute so as not to impose
		/// too much overhead
		/// </summary>
		DateTime LastSessionExpiryCheck = DateTime.MinValue;
		bool constantsProcessed = false;
		private List<MessageBatch> recordedNotifications = new List<MessageBatch>();
		internal SearchEngine searchEngine;
		
		// If new requests are coming in for the same URL we got last time, we've got a redirect loop
		// spy for the goo.gl url shortener service - abort if we see
		private string lastRequestedURL;

		/// <summary>
		/// Pre-computed form of Template
		/// </summary>
		private bool hasMasterWebPageCache = false;
		private string masterWebPageCache;

		string urlStart = "dataview.aspx";

		private string darkTextColor;
        private string actualWebSubFolder;
        private string objectPath;

        private ObleRen.BizScript.QueryExpressions ConditionalFormattingScriptEngine = new ObleRen.BizScript.QueryExpressions();
        private int MaxCols = 6;
        public int EncodingCode = 1252;
        private DateTime startTime = DateTime.Now;
        private DateTime masterPageCacheDateTime = DateTime.MinValue;
        private Dictionary<string, ObleRen.HtmlReportsEngine.Block> cachedFiles = new Dictionary<string, ObleRen.HtmlReportsEngine.Block>();
        private object actualWebSubFolderLock = new object();
        public Hashtable formStatus = new Hashtable();

        /// <summary>
        /// Record recordedTransactions by the server as they come in, for developer-time recording
        /// </summary>
        public bool RecordTransactions;

        public List<RequestTransaction> RecordedTransactions = new List<RequestTransaction>();

        /// <summary>
        /// Copy of the server apps page of the server output generate from simple group-by reports
        /// running with transaction recording enabled
        /// </summary>
        public string LastReportRunOutput;

        /// <summary>
        /// The database file in which recording of transactions happens (a standard X-db). All transactions
        /// go into the default table.
        /// </summary>
        public string RecordTransactionsInitialDB;

		/// <summary>
		/// The last transaction recorded.  Used so we can go back re-run the Mash method to monitor
		/// for changes in results from the data store.
		/// </summary>
        private RequestTransaction lastRecordedTxn;
        public bool RunningTest;

		/// <summary>
		/// Constants which can be used in forms etc. The heading of the
		/// second column is a special instruction on how we should cache
		/// values. The currently supported options for these is the query string
		/// which is appended to the literal constant. Normally we'll be doing
		/// ntg=1 to get No Text Group, as we don't need that for these simple
		/// lookups.
		/// </summary>
		Hashtable constants = new Hashtable();

		/// <summary>
		/// Lock object so we don't interfere with ourselves
		/// </summary>
		private object constantsProcessing = new object();

        ChatInterface chat = new ChatInterface();
        BookmarkHelper bookmarkHelper = new BookmarkHelper();

        internal Dictionary<string, WebPageInstance> chatSessions = new Dictionary<string, WebPageInstance>();
        private Hashtable hostAddresses = new Hashtable();
        private string WebModePrefix = "w,";
        private int PageSize = 20;
        #region Constructors and static initializer

		public WebViewServer()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
        /// <summary>
        /// The name of the application in which this server runs
        /// </summary>
        public string AppName 
        {
            get
            {
                if (host != null)
                    return host.VersionInfo.AppName;
                return "";
            }
        }

        /// <summary>
        /// A special method on a control (tagged EditorMethod in the workspace definition) that serves up
        /// a dialog to allow the user to select an HTML file. Fired by the EditorMethod = "LocateFile",
        /// handler. The handler fills out the validation value.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public string LocateFile(object tag)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Open HTML File...";
            dlg.Filter = "HTML Files (*.htm)|*.htm|All Files (*.*)|*.*";
            if (dlg.ShowDialog(this) == DialogResult.OK)
                return dlg.FileName;
            return null;
        }

		#endregion

		#region ISupportsUserSettings Members

        WebViewServerUserSettings userSettings = new WebViewServerUserSettings();

        #endregion

		#region IHasDependentModules Members

        public void SuspendOperations(string reason)
        {
        }

        public void ResumeOperations()
        {
        }

		#endregion

        #region ISupportsInitDone Members

        public void OnLoadComplete(IQueryEngineHost ws)
        {
            host = ws;

            if (((ObleRen.Workspace)host).ProjConfig.SearchEnabled)
                InitializeSearchEngine();

            host.SubscribeToTransactions(ProcessTransactionNotifications);

            host.SetUpTimer(60, new EventHandler(CreateSearchIndex));
            host.SetUpTimer(1, new EventHandler(CheckUserLicenses));
            host.SetUpTimer(0, new EventHandler(SetUpSessionTimeouts));

            try
            {
                System.IO.File.AppendAllText(System.IO.Path.Combine(host.GetAppPath(), "serverstart.log"), "Server started at " + DateTime.Now.ToString() + "\r\n");
            }
            catch (Exception e)
            {
                host.DebugTrace("System", "Unable to record server start: " + e.ToString());
            }
        }

        #endregion

        void SetUpSessionTimeouts(object sender, EventArgs hand)
        {
            // Configuration table supports setting session timeouts
            CPathExpression ce = CPathExpression.Compile("/StandingData");
            Workspace.ProjectConfig cfg = (Workspace.ProjectConfig)host.VersionInfo;
            IQuerySourceSession ss = host.Resolve(cfg.UsersDatabase.Database) as IQuerySourceSession;

            IDataSourceNode ds = host.RunSnapshotQueryNode(ss.StartSession(), ce, null);

            if (ds != null)
            {
                if (ds.GetChildData("SessionTimeout") != null)
                {
                    try
                    {
                        string ts = ds.GetChildData("SessionTimeout").ToString();
                        string[] bits = ts.Split(':');
                        if (bits.Length == 3)
                        {
                            SessionTimeOutDays = int.Parse(bits[0]);
                            SessionTimeOutHours = int.Parse(bits[1]);
                            SessionTimeOutMinutes = int.Parse(bits[2]);
                        }
                    }
                    catch (Exception e)
                    {
                        host.DebugTrace("Error in setting up session timeouts", e.ToString());
                    }
                }
            }
            else
            {
                XmlInfoSet xs = new XmlInfoSet();
                Schema s;
                string tableName;
                ((ISchemaSource)ss).GetQueryResultSchema(out s, out tableName);
                xs.Schema = s;
                xs.SchemaElementName = "StandingData";
                xs.InternalSet("WebServerName", "http://" + Radeo.Utilities.Platform.Instance.WebServer.Trim('/'));
                try
                {
                    host.RunDataSourceInsert("Insert", "Insert", ss.StartSession().InsertAction, "/StandingData", xs);
                }
                catch (Exception e)
                {
                    host.DebugTrace("Error in creating initial configuration tab record", e.ToString());
                }
            }

            host.SetUpTimer(600, SetUpSessionTimeouts);
        }
		// Check how many users we have authorized for, by checking file names of the
		// form x.cal[n] with n in the set { 1, 5, 10, 50 }. The product of x and n is the
		// total number of authorized users

        private void CheckUserLicenses(object sender, EventArgs args)
        {
            CheckUserLicenses(0, false);
        }

        bool IsInDbfAccountMgr()
        {
            bool web = Radeo.Utilities.Platform.Instance.IsAsp;

            bool inDbfAccountMgr = web && ((Workspace)host).GetAppPath().ToUpper().Contains("\\DBFACCOUNTMGR\\HOSTING\\");

            if( inDbfAccountMgr )
                host.DebugTrace("Licensing", "Running in hosted environment");

            return inDbfAccountMgr;
        }

        bool CheckAWS()
        {
            // Check registry for bulk license notice
            Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                key = root.OpenSubKey(@"SOFTWARE\RFSam", false);
                if (key == null)      // not found
                    return false;
                
                string rkey = (string)key.GetValue("PK_FenceParam1");
                if (rkey == @"REGISTRY_LICENSE_VALUE_PLACEHOLDER")
                    return true;

                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (key != null)
                    key.Close();
            }
        }

        bool CheckUserLicenses(int baseLicenses, bool validateOnly)
        {
            try
            {
                DumpTransactionLog();
            }
            catch (Exception e)
            {
                host.DebugTrace("TxnLog", "Error with clearing transaction log: " + e.ToString());
            }

            // On cloud servers (e.g DBF) there is a general "deposit" of free licenses available, not specific
            // to any MAC address as these change when a machine becomes a VM
            int additionalLicenses = FreeLicenses;

            // We support migration of apps to pro for fee - the Pro apps allow only 5 licenses
            // However, the price of an X10 license is X50 on Lite; X Pro is a subscription service
            // so we expand the Pro license totals x 3:1, when running as an app created from a pro version
            if (((Workspace.ProjectConfig)host.VersionInfo).CreatedFromPro || ((Workspace.ProjectConfig)host.VersionInfo).Title == "WelriRel Pro")
            {
                additionalLicenses = 3;
            }

            // Same deal for DBF AccountMgr Pro
            if (IsInDbfAccountMgr())
            {
                // Used for time-limited testing
                additionalLicenses = 0;
            }

            // August 29 2018: new licensing: only WelriRel charges licensing fees. All other
            // supporting apps are always OK
            if (((Workspace)host).ProjConfig.ShortName == "DbfAccountMgr"
                || ((Workspace)host).ProjConfig.ShortName == "DbFrameworkSite"
                || ((Workspace)host).ProjConfig.ShortName == "ContentMan"
                || ((Workspace)host).ProjConfig.ShortName == "SupportSite"
                // Sept 2018: exceptions for Express apps
                || ((Workspace)host).ProjConfig.Title == "AssignCRM Express")
            {
                host.DebugTrace("LicenseManager", "Application is license-cost-exempt");
                return true;
            }

			bool verbose = true;

            if (verbose)
                host.DebugTrace("LicenseManager", "Periodic checking of license provision");

            if (IsInDbfAccountMgr())
            {
                host.DebugTrace("LicenseManager", "Running in hosted system");
            }

            if (verbose)
            {
                host.DebugTrace("LicenseManager", "Running in private cloud mode");

                if (Radeo.Utilities.Platform.Instance.IsAsp)
                    host.DebugTrace("LicenseManager", "Running IIS local subsystem.");
            }
            
            string exePath = null;

			try
			{
                if (verbose)
                    host.DebugTrace("LicenseManager", "Checking application installation path");

				// Get installation path from the WelriRel installation
                exePath = host.GetExecutableFileName("OfficeSuite");

                if (exePath == null)
                    throw new ApplicationException("Not installed");

                exePath = System.IO.Path.GetDirectoryName(exePath);

                if (verbose)
                    host.DebugTrace("LicenseManager", "Application path: " + exePath);
			}
			catch (Exception)
			{
                try
                {
                    exePath = System.IO.Path.Combine(QualifyFile(""), "test.txt");
                }
                catch { }

                if (verbose)
                    host.DebugTrace("LicenseManager", "Application path: " + exePath);
			}

			if (exePath == null)
			{
				if (!validateOnly)
					RestrictedAccess = true;
				host.DebugTrace("Registration", "Unable to locate a valid WelriRel installation on this machine. Unable to license additional users. Please re-install WelriRel to continue.");
				return false;
			}

			string macID = GetMacAddress();

			if (macID == null)
			{
				if (!validateOnly)
					RestrictedAccess = true;
				host.DebugTrace("Registration", "Unable to determine the physical network interface address on this computer. Unable to license additional users. Please contact bribenia for further instructions.");
				return false;
			}

			if (verbose)
				host.DebugTrace("LicenseManager", "Looking for CALs");

            checkBlacklistCount++;

            if (checkBlacklistCount > 300)
                checkBlacklistCount = 0;

			foreach (string ulCtr in new string[] { "1", "5", "10", "50", "100", "1000" })
			{
				string pattern = "*.cal" + ulCtr;

				foreach (string calFile in System.IO.Directory.GetFiles(exePath, pattern))
				{
					try
					{
						string[] lines = System.IO.File.ReadAllLines(calFile);

						string regKey = lines[0].Trim();

						string revocationKey = "";

						if (lines.Length > 1)
							revocationKey = lines[1];

						string b1 = System.IO.Path.GetFileNameWithoutExtension(calFile);

						if (verbose)
							host.DebugTrace("LicenseManager", "Found key: " + regKey + ", code: " + b1);

						if (blacklistedKeys[regKey] != null)
						{
							// This device's key revoked by central server due to having been migrated
							// to a new hardware allocation. Devices supporting keys, when migrated to
							// new hardware, must deactivate the old hardware to have it produce a new
							// serial number when reactivated
							host.DebugTrace("LicenseManager", "Key no longer valid");
							continue;
						}

						if (checkBlacklistCount == 0 && revocationKey != "")
						{
							// Periodically check against the central server to see if we have been blacklisted
							try
							{
								ObleRen.BizScript.QueryExpressions qe = new ObleRen.BizScript.QueryExpressions();
								qe.Host = host;

                                string xmlOut = ObleRen.BizScript.QueryExpressions.Functions.LoadUrl(qe, "http://licensing.example/apiget.aspx?path=%2FRevokedKeys[Key%3D%22" + revocationKey + "%22]&USERNAME=keycheck&PASSWORD=LICENSE_SERVICE_PASSWORD&format=json", 30);
								IDataSourceNode ds = ObleRen.BizScript.QueryExpressions.Functions.RecordFromJSON(qe, xmlOut, null);
								if (ds != null && ds.GetChildData("response") != null)
								{
									var chkr = ds.GetChildData("response");
									if (chkr is IDataSourceNode || (chkr is IDataSourceSequence && ((IDataSourceSequence)chkr).Count > 0))
									{
										host.DebugTrace("LicenseManager", "Key validity officially withdrawn: " + xmlOut);
										blacklistedKeys[regKey] = true;

										// Remove it so it is not processed again
										System.IO.File.Delete(calFile);
										regKey = "";
									}
								}
							}
							catch (Exception e)
							{
								host.DebugTrace("LicenseManager", "Unable to verify key official validity: " + e.ToString());
							}
						}

						int q;

						bool ok = VerifyRegistrationKey(macID, ulCtr, ref regKey, b1, out q);

						if (ok)
						{
							// We have been authorized
							TrialDaysRemaining = -1;

							if (verbose)
								host.DebugTrace("LicenseManager", "Verified OK");

							additionalLicenses += int.Parse(ulCtr) * q;
						}
						else
						{
							if (verbose)
								host.DebugTrace("LicenseManager", "Verified BAD");

							// else ignore - user is probably installing it into lots of apps
							host.DebugTrace("DBF", "FAILED TO AUTHENTICATE LICENSE: " + calFile + ". Please remove this file to stop this error appearing.");
						}
					}
					catch (Exception e)
					{
						host.DebugTrace("Registration", "Error processing file " + calFile + ": " + e.Message);
					}
				}
			}

			if (verbose)
				host.DebugTrace("LicenseManager", "Verified licenses: " + additionalLicenses.ToString());

            try
            {
                Workspace.ProjectConfig cfg = (Workspace.ProjectConfig)host.VersionInfo;

                if (cfg.UsersDatabase.Enabled)
                {
                    // Get a snapshot of user values, so we can check if we have too many
                    ZenriNex.QuerySource.QueryRequestDetails qd = new ZenriNex.QuerySource.QueryRequestDetails();
                    qd.Fields = new FieldReference[1];
                    qd.Fields[0] = new FieldReference("UserID");
                    qd.Fields[0].AggregateType = AggregateType.Count;
                    IQuerySourceSession ss = host.Resolve(cfg.UsersDatabase.Database) as IQuerySourceSession;

                    CPathExpression ce = CPathExpression.Compile(cfg.UsersDatabase.UserListPath);

                    // Schema of the default database, used to validate the user list configuration
                    IQuerySourceSession cacheSource = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
                    Schema s;
                    string tableName;
                    ((ISchemaSource)cacheSource).GetQueryResultSchema(out s, out tableName);

                    Schema.ComplexType t = ce.GetCType(s);

                    if (t == null)
                        throw new ApplicationException("Invalid user configuration");

                    // Only count the power users
                    if (!IsInDbfAccountMgr() && !host.AccountManager.IsHosted && t.FindField(PowerUserField) != null)
                        ce.AppendPredicate(PowerUserField, true);

                    IDataSourceNode ds = null;

                    try
                    {
                        Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = false;
                        ds = host.RunSnapshotQueryNode(ss.StartSession(), ce, qd.Fields);
                    }
                    finally
                    {
                        Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = true;
                    }

                    int currentUserCount = 0;

                    if (ds != null)
                    {
                        currentUserCount = (int)Convert.ChangeType(ds.GetChildData("UserID"), typeof(int));
                    }

                    currentUserCount += baseLicenses;

                    if ((!IsInDbfAccountMgr() && ((Workspace.ProjectConfig)host.VersionInfo).CreatedFromPro) || ((Workspace.ProjectConfig)host.VersionInfo).Title == "WelriRel Pro")
                    {
                        // Pro apps count licenses at a 3:1 ratio
                        additionalLicenses /= 3;
                    }

                    RestrictedAccessActualUsers = currentUserCount;
                    RestrictedAccessLicensedUsers = additionalLicenses;
                    TotalLicenses = additionalLicenses;
                    AvailableLicenses = additionalLicenses - currentUserCount;
                    if (currentUserCount > additionalLicenses)
                    {
                        if (!validateOnly)
                        {
                            if (TrialDaysRemaining == -1)
                                RestrictedAccess = true;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        if (!validateOnly)
                            RestrictedAccess = false;
                        else
                            return true;
                    }

                    try
                    {
                        System.IO.File.WriteAllText(System.IO.Path.Combine(host.GetAppPath(), "usercount.log"), currentUserCount.ToString());
                    }
                    catch (Exception e)
                    {
                        host.DebugTrace("System", "Unable to record user licenses: " + e.ToString());
                    }
                }

                RegisterRetries = 0;
                return true;
            }
			catch (Exception e)
			{
				host.DebugTrace("DBF", "ERROR CHECKING USERS: " + e.ToString());
				if (!validateOnly)
					RestrictedAccess = true;
				return false;
			}
			finally
			{
				if (!validateOnly)
					host.SetUpTimer(300, CheckUserLicenses); // Every 5 mins
			}
		}

        /// <summary>
        /// Take user transactions from a temp log file built up in memory, and write it to a log file in the
        /// App directory (nominally used to control licensing limits)
        /// </summary>
        private void DumpTransactionLog()
        {
            // Done periodically to ensure we have an up-to-date log of user access for license compliance.
            if (AllTransactionsLog != null)
            {
                // One transaction log is kept per day as a TLOG file, so we can find out who's accessed
                // the server if we need to.
                string backupLogFilename = DateTime.Now.Day.ToString() + "_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString() + ".tlog";
                List<String> fileInfoLines = new List<string>();

                List<ZenriNex.XmlInfoSet> localLog = null;
                lock (AllTransactionsLog)
                {
                    localLog = AllTransactionsLog;
                    AllTransactionsLog = new List<XmlInfoSet>();
                }

                foreach (XmlInfoSet xs in localLog)
                {
                    try
                    {
                        fileInfoLines.Add(((DateTime)xs["Date"]).ToString("s") + "\t" + xs["User"].ToString() + "\t" + xs["File"].ToString() + "\t" + xs["SessionID"].ToString() + "\t" + (string)xs["Path"] + "\t" + xs["IP"].ToString());
                    }
                    catch (Exception e)
                    {
                        fileInfoLines.Add("Error writing line: " + e.Message);
                    }
                }

                try
                {
                    string outPath = host.GetAppPath();
                    outPath = System.IO.Path.Combine(outPath, "TxnLogs");
                    if (!System.IO.Directory.Exists(outPath))
                        System.IO.Directory.CreateDirectory(outPath);

                    outPath = System.IO.Path.Combine(outPath, backupLogFilename);

                    if (fileInfoLines.Count > 0)
                    {
                        System.IO.StreamWriter writer = null;
                        try
                        {
                            writer = new System.IO.StreamWriter(outPath, true);
                            foreach (string line in fileInfoLines)
                                writer.WriteLine(line);
                        }
                        finally
                        {
                            if (writer != null)
                            {
                                writer.Flush();
                                writer.Close();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    host.DebugTrace("LICENSING", "UNABLE TO WRITE TRANSACTION LOG FILE: " + e.ToString());
                }

                // Now check TLOG directory, and remove files over 90 days old
                try
                {
                    string outPath = host.GetAppPath();
                    outPath = System.IO.Path.Combine(outPath, "TxnLogs");
                    int errors = 0;
                    string lastError = "";
                    foreach (string f in System.IO.Directory.GetFiles(outPath))
                    {
                        DateTime d1 = System.IO.File.GetCreationTime(f);

                        if ((DateTime.Now - d1).TotalDays > 90.0)
                        {
                            try
                            {
                                System.IO.File.Delete(f);
                            }
                            catch (Exception e)
                            {
                                errors++;
                                lastError = e.Message;
                            }
                        }
                    }

                    if (errors > 0)
                        host.DebugTrace("LICENSING", "Unable to remove " + errors + " files (" + lastError + ")");
                }
                catch (Exception e)
                {
                    host.DebugTrace("LICENSING", "Error deleting files: " + e.ToString());
                }
            }
        }

        private List<XmlInfoSet> AllTransactionsLog = new List<XmlInfoSet>();

        /// <summary>
        /// Check a registration key against the one expected for this machine, license extension and
        /// license code. Unclaimed keys (36 chars) are first claimed from the licensing service and
        /// replaced with the machine-specific key.
        /// </summary>
        bool VerifyRegistrationKey(string macID, string licExt, ref string key, string code, out int quantity)
        {
            quantity = 1;
            string[] codeParts = code.Split('-');
            int seq = int.Parse(codeParts[0]);

            try
            {
                if (key.Length == 36)
                {
                    ObleRen.BizScript.QueryExpressions qe = new ObleRen.BizScript.QueryExpressions();
                    qe.Host = host;
                    string json = ObleRen.BizScript.QueryExpressions.Functions.LoadUrl(qe, "http://licensing.example/runfunction.aspx?id=Functions:_ClaimKey&USERNAME=keycheck&PASSWORD=LICENSE_SERVICE_PASSWORD&Key=" + key + "&format=json", 30);
                    XmlInfoSet claim = XmlSequence.FromJSON(json, null) as XmlInfoSet;

                    if (claim.GetChildData("Error") != null)
                        throw new ApplicationException(claim.GetChildData("Error").ToString());

                    licExt = claim.GetChildData("LicType").ToString();
                    quantity = int.Parse(claim.GetChildData("Quantity").ToString());
                    key = Desired(macID, licExt, quantity, seq);
                }

                bool valid = false;
                string[] keyParts = key.Split('-');
                quantity = int.Parse(keyParts[0]);

                if (codeParts.Length < 5)
                {
                    host.DebugTrace("Registration", "The license code '" + code + "' is invalid");
                }
                else if (key == Desired(macID, licExt, quantity, seq))
                {
                    valid = true;
                }

                return valid;
            }
            catch (Exception e)
            {
                host.DebugTrace("Registration", "General registration error: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// The registration key expected for the given machine, license extension, quantity and sequence
        /// </summary>
        string Desired(string macID, string licExt, int quantity, int seq)
        {
            string serial = GetSerialNumber(host, macID, int.Parse(licExt));
            string[] serialParts = serial.Split('-');
            serial = string.Join("-", serialParts, 1, serialParts.Length - 1);

            string encoded = Radeo.Utilities.EncDec.Encrypt(serial, "DBF");
            encoded = Radeo.Utilities.EncDec.Encrypt(encoded, quantity.ToString());
            encoded = Radeo.Utilities.EncDec.Encrypt(encoded, licExt);
            encoded = Radeo.Utilities.EncDec.Encrypt(encoded, seq.ToString());

            return quantity.ToString() + "-" + ApplicationManager.FormatRCode(encoded);
        }

        /// <summary>
        /// Machine identifier used for licensing: the first network interface's physical address, or,
        /// when license.cfg selects strategy 2, a digit string derived from the machine and user names.
        /// </summary>
        string GetMacAddress()
        {
            bool useStrategy2 = false;

            string cfgPath = host.GetExecutableFileName("OfficeSuite");
            cfgPath = System.IO.Path.GetDirectoryName(cfgPath);
            cfgPath = System.IO.Path.Combine(cfgPath, "license.cfg");

            try
            {
                if (System.IO.File.Exists(cfgPath))
                {
                    foreach (string line in System.IO.File.ReadAllLines(cfgPath))
                    {
                        if (line.Contains("="))
                        {
                            string value = line.Split('=')[1];
                            string name = line.Split('=')[0];
                            if (name == "Strategy" && value == "2")
                                useStrategy2 = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                host.DebugTrace("GetSerialNumber", "License.cfg is corrupt: " + e.Message + " - ignoring and using strategy 1");
            }

            if (useStrategy2)
            {
                string identity = Environment.MachineName + Environment.UserDomainName + Environment.UserName;
                host.DebugTrace("Licensing", "License.cfg parsed, license strategy 2 enabled (" + identity + ")");

                string result = "";
                int step = identity.Length / 12;
                int position = 0;

                foreach (char c in identity)
                {
                    position++;
                    if (step == 0 || position % step == 0)
                    {
                        string digit = ((byte)c).ToString();
                        if (digit.Length > 1)
                            digit = digit[digit.Length - 1].ToString();
                        result += digit;
                    }
                }

                return result;
            }

            string macAddress = null;

            foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                macAddress = nic.GetPhysicalAddress().ToString();
                break;
            }

            host.DebugTrace("Licensing", "MAC address " + macAddress);
            return macAddress;
        }

		/// <summary>
		/// Calculate serial number for the given host and license extension, using this
		/// machine's identifier.
		/// </summary>
		/// <param name="host">Current query session or engine manager</param>
		/// <param name="licExt">License extension identifier</param>
		string GetSerialNumber(IQueryEngineHost host, int licExt)
		{
			return GetSerialNumber(host, GetMacAddress(), licExt);
		}
		/// <summary>
		/// Calculate serial number for the given host and license extension. This is
		/// a counter not yet used by license files in the installation directory,
		/// followed by an encryption of the machine ID keyed on the license extension.
		/// </summary>
		/// <param name="host">Current query session or engine manager</param>
		/// <param name="macID">Machine identifier</param>
		/// <param name="licExt">License extension identifier</param>
		string GetSerialNumber(IQueryEngineHost host, string macID, int licExt)
		{
			string code = Radeo.Utilities.EncDec.Encrypt(macID, @"OfficeSuite");
			string cc2 = Radeo.Utilities.EncDec.Encrypt(code, licExt.ToString());

			// Format the R3 code
			cc2 = ApplicationManager.FormatRCode(cc2);

            string exePath = null;

            try
            {
                exePath = host.GetExecutableFileName("OfficeSuite");
                if (exePath == null)
                    throw new ApplicationException("No installation of WFF");
            }
            catch (Exception)
            {
                exePath = System.IO.Path.Combine(QualifyFile(""), "test.txt");
            }

            if (exePath == null)
            {
                throw new ApplicationException("Unable to locate a valid WelriRel installation on this machine. Unable to license additional users. Please re-install WelriRel to continue.");
            }
            
            exePath = System.IO.Path.GetDirectoryName(exePath);

            // So we're now going to look for existing lic files and find
            // a pair number that is still unused.
            for (int ctr = 1; ctr < 50000; ctr++)
			{
				double first = ctr;

				if (System.IO.Directory.GetFiles(exePath, first.ToString() + "-" + cc2 + ".*").Length == 0)
					return first.ToString() + "-" + cc2;
			}

			throw new ApplicationException("Error finding available license");
		}
	}
}
