/*
 * Serves pages for the embedded web view. GetPage is the entry point for each request. It first
 * lets CheckWebModeRequest answer "web mode" URLs (a numeric record id, or a prefixed type name)
 * either from a disk cache or by expanding a type's custom view inside a master template. Any
 * other request is parsed and sanitized, checked against session and web-mode access rules, and
 * given an XmlInfoSet of banner, link and version values before going to page authentication and
 * selection. GenerateHomePage builds the home page from an override file or from bookmarks grouped
 * by type. GetPage changes RunningInServer and ActionSender, and its finally block restores or
 * clears them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using AppSharp.XAML;
using GenParser;
using Radeo.Utilities;
using AppSharp.TextProcessing;
using ZenriNex;
using ObleRen;

namespace WebViewServer
{
    public partial class WebViewServer : System.Windows.Forms.UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
    {
        /// <summary>
        /// Creates the output for the home page
        /// </summary>
        /// <param name="ins"></param>
        /// <param name="format"></param>
        /// <param name="originalURI"></param>
        /// <param name="input"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        string GenerateHomePage(WebPageInstance ins, OutputFormat format, string originalURI, XmlInfoSet input, DbfRequestParams parameters)
        {
            // If newhome.htm exists in the application folder, it replaces the bookmark-based home
            // page.
            string file = Path.Combine(host.GetAppPath(), "newhome.htm");

            // Both keys get the same fragment so templates can append it to links: "&m=1" for
            // mobile requests and an empty string otherwise.
            input["ISMOBILE"] = parameters.IsMobile ? "&m=1" : "";
            input["Mobile"] = parameters.IsMobile ? "&m=1" : "";
            // A request that carries a "global" field skips the override file, so the bookmark
            // home page can still be reached when newhome.htm exists.
            if (File.Exists(file) && parameters.GetField("global") == null)
            {
                string str = File.ReadAllText(file);
                input.Add("leadingText", str);
                // Both branches end in the same GenerateOutput call. Only the "leadingText" value
                // placed in input differs.
                return GenerateOutput("Home Page", ins, "HOME", null, null, input, originalURI, false, format, parameters, "HOME", false);
            }

            {
                // The schema of the default database's query results is what bookmarkHelper uses,
                // together with the project configuration, to list the bookmarks.
                IQuerySourceSession querySession = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
                Schema schema;
                string root;
                querySession.GetQueryResultSchema(out schema, out root);
                BookmarkEntry[] list = bookmarkHelper.GetBookmarks(host, schema, (host as Workspace).ProjConfig);

                // Each bookmark is added under its type's text and later read back per key with
                // GetList, which gives one group on the page per key.
                DupDictionary<string, BookmarkEntry> dup = new DupDictionary<string, BookmarkEntry>();
                foreach (BookmarkEntry bm in list)
                {
                    string type = bm.Type.ToString();
                    if (type == BookmarkTypes.Record.ToString() || type == BookmarkTypes.List.ToString() || type == BookmarkTypes.Report.ToString())
                    {
                        type = BookmarkTypes.Record.ToString();
                    }
                    dup.Add(bm.Type.ToString(), bm);
                }

                // groups and groups2 become the left and right columns of the page. main holds the
                // optional Welcome block.
                XmlSequence groups = new XmlSequence();
                XmlSequence groups2 = new XmlSequence();
                XmlInfoSet main = null;

                // use flips for each group that gets a column, so groups alternate between
                // columns. For example, keys Task, General and View go to left, right and left.
                bool use = false;

                foreach (string db in dup.Keys)
                {
                    List<BookmarkEntry> list2 = dup.GetList(db);
                    XmlSequence items = new XmlSequence();
                    XmlInfoSet xSet = new XmlInfoSet();

                    string F = db.ToString();

                    // Some types are shown with a fixed or plural label, such as Task as "Tasks".
                    // Types not listed here keep their enum text as the group title.
                    if (F == BookmarkTypes.Task.ToString()) { F = "Tasks"; }
                    if (F == BookmarkTypes.General.ToString()) { F = "General"; }
                    if (F == BookmarkTypes.View.ToString()) { F = "View"; }
                    if (F == BookmarkTypes.Notice.ToString()) { F = "Notices"; }
                    if (F == BookmarkTypes.Tutorial.ToString()) { F = "Tutorials"; }

                    xSet["Title"] = F;
                    // xSet holds a reference to items, so the entries added in the loop below
                    // appear in the group.
                    xSet["Items"] = items;
                    foreach (BookmarkEntry bm in list2)
                    {
                        XmlInfoSet iSet = new XmlInfoSet();
                        // IsFirst is true only for the first entry of a group, because items.Count
                        // is still 0 before that entry is added.
                        iSet["IsFirst"] = items.Count == 0;
                        iSet["NewGroupTitle"] = bm.NewGroupTitle;
                        iSet["Title"] = bm.Title;
                        iSet["ImageURL"] = bm.ImageURL;
                        iSet["HasImage"] = !string.IsNullOrEmpty(bm.ImageURL);
                        // A null description becomes an empty string. Otherwise %APPNAME% is
                        // replaced with the project title.
                        iSet["Details"] = bm.Description == null ? "" : bm.Description.Replace("%APPNAME%", (host as Workspace).ProjConfig.Title);
                        iSet["URL"] = bm.URL;
                        // URLs starting with "http", including "https", open in a new window
                        // through _blank. Other links open in the same window.
                        iSet["Target"] = bm.URL.StartsWith("http") ? "_blank" : "";
                        iSet["HasURL"] = !string.IsNullOrEmpty(bm.URL);
                        iSet["InPlace"] = bm.ShowInPlace;

                        items.Add(iSet);
                    }

                    // The Notice group becomes the Welcome block instead of a column, as long as
                    // main is still unset. The continue skips the alternation, so it takes no
                    // column slot.
                    if (main == null)
                    {
                        if (db == BookmarkTypes.Notice.ToString())
                        {
                            main = new XmlInfoSet();
                            main["Title"] = "Welcome";
                            main["Items"] = items;
                            items = new XmlSequence();
                            continue;
                        }
                    }

                    use = !use;
                    if (use)
                    {
                        groups.Add(xSet);
                    }
                    else
                    {
                        groups2.Add(xSet);
                    }
                }

                // infoSet bundles the Welcome block and both columns for the home.htm template. It
                // is wrapped in a one-element XmlSequence for ExpandFile.
                XmlInfoSet infoSet = new XmlInfoSet();
                infoSet["BookmarkGroupMain"] = main;

                XmlSequence cols = new XmlSequence();
                XmlInfoSet set = new XmlInfoSet();
                set["Group"] = groups;
                cols.Add(set);

                set = new XmlInfoSet();
                set["Group"] = groups2;
                cols.Add(set);
                infoSet["BookmarkColumns"] = cols;
                infoSet["HasTutorials"] = cols.Count > 0;

                infoSet["WorkflowData"] = "hello";
                XmlSequence xml = new XmlSequence();
                xml.Add(infoSet);

                // The rendered home.htm is passed as leadingText, just as the override file's
                // contents are in the other branch.
                input.Add("leadingText", ExpandFile("home.htm", xml));
                return GenerateOutput("Home Page", ins, "HOME", null, null, input, originalURI, false, format, parameters, "HOME", false);
            }
        }

        private byte[] RetrieveTempFile(WebPageInstance ins, string filename, out string dataType)
        {
            // Names holding a backslash or ".." are refused, so those forms cannot reach outside
            // the temp folder.
            if (filename.Contains("\\") || filename.Contains(".."))
            {
                throw new ApplicationException("Unauthorized");
            }
            string filename2 = Path.Combine(host.GetTempPath(), filename);

            // The content type comes from the ending, compared case-insensitively: "photo.JPG"
            // gives image/jpeg, and any other name gives text/text.
            if (filename.ToUpper().EndsWith("JPG"))
            {
                dataType = "image/jpeg";
            }
            else
            {
                dataType = "text/text";
            }

            // Only files created within the last 30 seconds are served. A file created 45 seconds
            // ago is refused with "Unauthorized (time)".
            if (File.GetCreationTime(filename2) < DateTime.Now.AddSeconds(-30))
            {
                throw new ApplicationException("Unauthorized (time)");
            }

            return File.ReadAllBytes(filename2);
        }

        void InitializeSearchEngine()
        {
            // The engine is created lazily on the first call. Locking on typeof(SearchEngine)
            // makes concurrent callers run the null check one at a time, so only one engine is
            // created.
            try
            {
                Type tp = typeof(SearchEngine);
                System.Threading.Monitor.Enter(tp);
                try
                {
                    if (searchEngine == null) searchEngine = new SearchEngine();
                }
                finally
                {
                    System.Threading.Monitor.Exit(tp);
                }
            }
            catch (Exception er)
            {
                // Any failure is rethrown with a fixed prefix on the message, and the original
                // exception is kept as the inner exception.
                throw new ApplicationException("Unable to start search engine: " + er.Message, er);
            }
        }

        string GenericExpand(WebPageInstance ins, string path, string filename, ref string dataType, DbfRequestParams parameters)
        {
            // The path is run as a CPath query against the default database. The result is exposed
            // to the template as "Root", and the template file's rendered text is returned.
            IQuerySourceSession sess2 = host.Resolve((host as Workspace).ProjConfig.DefaultDatabase) as IQuerySourceSession;

            CPathExpression query = CPathExpression.Compile(path);
            IDataSource root = host.RunSnapshotQuery(sess2.StartSession(), query, (FieldReference[])null);
            XmlInfoSet info = new XmlInfoSet(root.Schema, root.SchemaElementName);
            XmlSequence.SetPaths(query, root);
            info.Path = path;
            info["Root"] = root;

            HtmlReportsEngine htm = new HtmlReportsEngine();
            htm.Host = host;
            htm.Input = info;
            htm.ContextPath = query;
            htm.Version3 = true;
            // The request's Lookup values become the template's constants.
            htm.Constants = parameters.Lookup;
            
            string text = File.ReadAllText(QualifyFile(filename));
            // Compile parses the template text into a block, and ProcessText then evaluates that
            // block against info to produce the final text.
            HtmlReportsEngine.Block blk = htm.Compile(text, info, ReportFileDef.ReportType.Text, null);
            text = htm.ProcessText(blk, info, ReportFileDef.ReportType.Text, null);
            return text; 
        }

        public void GetPage(object sess, string file, Hashtable origParams, ref string dataType, Hashtable additionalHeaders, string originalURI, ref string redirectURL, ref Stream stream, ref byte[] arr, ref string strArr, ref bool willRetAsync, AsyncWebResponse asyncResponse)
        {
            // lastRequestedURL is recorded first, so it is updated even for requests that later
            // fail.
            lastRequestedURL = originalURI;

            // The previous flag is saved so the finally block can put it back.
            bool oldVal = Platform.Instance.RunningInServer;

            // The ActionSender request values are set before the web-mode check, so that path and
            // any code it calls can see them.
            file = RemoveSubFolders(file);
            Radeo.Utilities.Utility.ActionSender.Request = origParams;
            Radeo.Utilities.Utility.ActionSender.RequestURL = originalURI;

            // Web-mode pages are answered first, with dataType "w/m". This happens before
            // RunningInServer is switched on and outside the try, so the finally block does not
            // run for these answers.
            if (CheckWebModeRequest((WebPageInstance)sess, file, origParams, originalURI, ref strArr, ref stream, true, ref redirectURL))
            {
                dataType = "w/m";
                return;
            }

            try
            {
                Platform.Instance.RunningInServer = true;

                DbfRequestParams parameters = new DbfRequestParams();

                // Encoded "_PXT_" tokens must be turned back into "%" before the parameters are
                // parsed from origParams.
                ReplacesSpecialSymbols(ref origParams, ref originalURI);

                parameters.AddRange(origParams, false);

                XmlInfoSet infoSet = new XmlInfoSet();
                infoSet["PageID"] = file;
                // A Bad flag on the request is passed on to the templates as "bad".
                if (parameters.IsSet(DbfRequestParams.Field.Bad))
                {
                    infoSet["bad"] = true;
                }

                if (parameters.IsSet(DbfRequestParams.Field.From))
                {
                    infoSet["from"] = parameters[DbfRequestParams.Field.From].ToString();

                    DbfRequestParams.SanitizeForJS(infoSet["from"].ToString());
                    DbfRequestParams.SanitizeForJS(TextMerger.FromURISafe(infoSet["from"].ToString()));
                }

                try
                {
                    string fileType;
                    string requestType;

                    // The page instance also becomes ActionSender.Sender, so code further down
                    // sees the current session.
                    WebPageInstance ins = (WebPageInstance)sess;
                    Radeo.Utilities.Utility.ActionSender.Sender = ins;

                    // ParseUrlRequest splits the request into a file type and a request type, and
                    // may rewrite originalURI through the ref parameter.
                    ParseUrlRequest(ins, file, parameters, ref originalURI, out fileType, out requestType);

                    bool specialAccess = false;
                    string requestTypeChk = requestType.ToUpper();
                    // APIGET requests skip Sanitize and receive their parameters as sent. All
                    // other request types are sanitized against the workspace.
                    if (requestTypeChk != "APIGET")
                    {
                        parameters.Sanitize(host as Workspace);
                    }

                    string fileTypeChk = fileType.ToUpper();
                    // Login, public file, QR and OAuth requests, and the listed static asset
                    // types, get special access. Such requests skip session synchronization and
                    // the web-mode DATAVIEW restriction.
                    if (requestTypeChk == "LOGIN" || requestTypeChk == "PUBLICGETFILE" || requestTypeChk == "TOQR" ||
                         fileTypeChk == "JS" || fileTypeChk == "CSS" || fileTypeChk == "JPG" || fileTypeChk == "GIF" ||
                        fileTypeChk == "TTF" || fileTypeChk == "EOT" || requestTypeChk == "OAUTH")
                    {
                        specialAccess = true;
                    }

                    if (!specialAccess) SynchronizeSession(ins, specialAccess);

                    // In primarily-web-mode projects, DATAVIEW is limited to admins unless
                    // WebModeNonAdminDataView is set. A request with no user counts as restricted,
                    // and it gets a plain HTML refusal instead of an exception.
                    if ((host as Workspace).ProjConfig.PrimarilyWebMode && !specialAccess && requestTypeChk == "DATAVIEW" && !(host as Workspace).ProjConfig.WebModeNonAdminDataView)
                    {
                        bool restricted = false;

                        if (Radeo.Utilities.Utility.ActionSender == null || Radeo.Utilities.Utility.ActionSender.User == null)
                        {
                            restricted = true;
                        }

                        if (!restricted && !Radeo.Utilities.Utility.ActionSender.User.IsAdmin)
                        {
                            restricted = true;
                        }

                        if (restricted)
                        {
                            host.DebugTrace("ViewServer", "NOT ALLOWED IN WEB MODE: File requested: " + requestType + " TYPE: " + fileType + " orig: " + originalURI);
                            strArr ="<html><body>You do not have permission to access this page. Please contact an administrator.</body></html>";
                            return;
                        }
                    }

                    // A Lang parameter switches the session's language. The session culture is
                    // then applied to this thread, so formatting on this thread follows the
                    // session.
                    if (parameters.IsSet(DbfRequestParams.Field.Lang))
                    {
                        string lang = (string)parameters[DbfRequestParams.Field.Lang];
                        SwitchLanguage(ins, lang);
                    }

                    if (ins.CurrentCulture != null)
                    {
                        Thread.CurrentThread.CurrentCulture = ins.CurrentCulture;
                    }

                    // When the server is not Available, the upgrade label is thrown and rendered
                    // by the error handling below.
                    if (!Available)
                    {
                        throw new ApplicationException(ConstantList.LabelUpgrade.ToString());
                    }

                    // The constants table is filled on the first request, from every public static
                    // field of ConstantList, keyed by field name.
                    if (!constantsProcessed)
                    {
                        lock (constantsProcessing)
                        {
                            constants.Clear();
                            foreach (FieldInfo fi in typeof(ConstantList).GetFields(BindingFlags.Public | BindingFlags.Static))
                            {
                                object val = fi.GetValue(null);
                                constants[fi.Name] = val;
                            }
                            constantsProcessed = true;
                        }
                    }

                    infoSet.Add("languageLinks", GenerateLanguageLinks(originalURI));
                    string applinks = (host as Workspace).ProjConfig.AppLinks;

                    // An Admin Tools link is added when there is no user or the user is an admin.
                    // From a dataview.aspx? URL the link keeps the query, so "dataview.aspx?x=1"
                    // becomes "admintools.aspx?x=1". The link is joined to existing app links with
                    // " | ".
                    if (Radeo.Utilities.Utility.ActionSender.User == null || Radeo.Utilities.Utility.ActionSender.User.IsAdmin)
                    {
                        string src = "admintools.aspx";
                        if (originalURI != null && originalURI.Contains("dataview.aspx?"))
                        {
                            src = DbfRequestParams.SanitizeForJS(originalURI.Replace("dataview.aspx", "admintools.aspx"));
                        }
                        applinks = (applinks == null ? "" : (applinks + " | ")) + "<a href='" + src + "'>Admin Tools</a>";
                    }

                    // Mobile requests drop the app links. The installed-modules text and the
                    // description below are cleared the same way.
                    if (parameters != null && parameters.IsMobile)
                    {
                        applinks = "";
                    }
                    infoSet.Add("appLinks", applinks);

                    // The upgrade link appears only when self-upgrade is allowed or the user is an
                    // admin, and TotalLicenses is neither -1 nor above 999.
                    if ((host as Workspace).ProjConfig.AllowSelfUpgrade || (Radeo.Utilities.Utility.ActionSender.User != null && Radeo.Utilities.Utility.ActionSender.User.IsAdmin))
                    {
                        if (TotalLicenses != -1 && TotalLicenses <= 999)
                        {
                            // The default link points to upgrade.aspx and carries the current URI
                            // as "from". AlternateUpgradeLink, when configured, replaces it
                            // entirely.
                            string upgradeLink = DbfRequestParams.SanitizeForJS("upgrade.aspx?from=" + TextMerger.URISafe(originalURI));

                            if ((host as Workspace).ProjConfig.AlternateUpgradeLink != null)
                            {
                                upgradeLink = (host as Workspace).ProjConfig.AlternateUpgradeLink;
                            }
                            infoSet.Add("upgradeLink", "<a href='" + upgradeLink + "' target=_blank>Upgrade</a>");
                        }
                    }
                    infoSet.Add("qrCode", (host as Workspace).ProjConfig.QRSupport);

                    infoSet.Add("hasLogoText", (host as Workspace).ProjConfig.LogoText != null && (host as Workspace).ProjConfig.LogoText != "");
                    infoSet.Add("logoText", (host as Workspace).ProjConfig.LogoText);

                    infoSet.Add("InLogin", (requestType.ToUpper() == "LOGIN"));
                    // The version string gets a " (beta)" suffix for beta builds.
                    infoSet.Add("version", host.VersionInfo.AppVersion + (host.VersionInfo.IsBeta ? " (beta)" : ""));
                    infoSet.Add("starttime", startTime.ToString());

                    string installed;
                    installed = (host as Workspace).ProjConfig.InstalledModules;
                    if (parameters != null && parameters.IsMobile)
                    {
                        installed = "";
                    }
                    
                    // The modules text is shown in brackets, so "A, B" becomes "[ A, B ]". It is
                    // an empty string when nothing is installed or the request is mobile.
                    infoSet.Add("Editions", string.IsNullOrEmpty(installed) ? "" : "[ " + installed + " ]");
                    infoSet.Add("otherLinks", "");
                    infoSet.Add("appName", host.VersionInfo.AppName);
                    // The project title falls back to the application name when unset.
                    string appTitle = (host as Workspace).ProjConfig.Title == null ? host.VersionInfo.AppName : (host as Workspace).ProjConfig.Title;
                    infoSet.Add("appTitle", appTitle);
                    string desc = Radeo.Utilities.Utility.ToString((host as Workspace).ProjConfig.Description);
                    if (parameters != null && parameters.IsMobile)
                    {
                        desc = "";
                    }
                    infoSet.Add("appDescription", desc);

                    // The DateAndTime banner setting adds an empty dynContent placeholder div to
                    // the banner.
                    if ((host as Workspace).ProjConfig.BannerContent == Workspace.ProjectConfig.BannerContentType.DateAndTime)
                    {
                        infoSet.Add("appDynamicContent", "<div id=dynContent></div>");
                    }

                    object copyRight = (host as Workspace).ProjConfig.Copyright;
                    if (copyRight != null)
                    {
                        copyRight = copyRight.ToString().Replace("YYYY", DateTime.Now.Year.ToString());
                        copyRight = copyRight.ToString().Replace("(c)", "&copy;");
                    }
                    infoSet.Add("appCopyright", Radeo.Utilities.Utility.ToString(copyRight));

                    if ((host as Workspace).ProjConfig.SearchEnabled)
                    {
                        infoSet.Add("SearchEnabled", true);
                    }
                    if ((host as Workspace).ProjConfig.UsersDatabase.EnableGuestAccess)
                    {
                        infoSet.Add("SignUpEnabled", true);
                    }

                    // prefix is the request type up to its first underscore, so "REPORT_EDIT"
                    // gives "REPORT". A type without an underscore is used whole.
                    OutputFormat format = OutputFormat.Html;
                    string prefix = requestType.Split('_')[0];

                    string view = (string)parameters[DbfRequestParams.Field.View];

                    WebPageInstance.ViewConfig viewConfig = null;
                    // The view configuration is looked up from the View parameter of the request.
                    viewConfig = GetView(ins, view);

                    // ASPX and TSV requests go through GetAuthenticateAndPage. When it sets
                    // retVal, the response is complete. Otherwise processing falls through to
                    // ProcessPageSelection.
                    if (fileType == "ASPX" || fileType == "TSV")
                    {
                        bool retVal;
                        GetAuthenticateAndPage(file, origParams, originalURI, ref redirectURL, ref stream, ref arr, ref strArr, parameters, infoSet, requestType, ins, format, prefix, out retVal, 
                            ref dataType, additionalHeaders, fileType, viewConfig);

                        if (retVal)
                        {
                            return;
                        }
                    }
                    else if (requestType != "JQUERY" && requestType != "GETFILE" && requestType != "PUBLICGETFILE" && fileType != "SWF" && fileType != "JS" && fileType != "CSS" && fileType != "TTF" && fileType != "EOT" &&
                        fileType != "PNG" && fileType != "ICO" && fileType != "JPG" && fileType != "GIF" && fileType != "XAP")
                    {
                        // A request not in the listed file and asset kinds is rejected as
                        // unrecognized. The one exception is an HTM file whose name contains "/",
                        // which continues to page selection.
                        bool allow = true;
                        if (fileType == "HTM" && file.Contains("/"))
                        {
                            allow = false;
                        }
                        if (allow)
                        {
                            host.DebugTrace("ViewServer", "Unrecognized: " + requestType + " and type: " + fileType);
                            throw new ApplicationException(STR_UnrecognizedRequest);
                        }
                    }

                    // The user name is passed to templates, with "?" when there is no page
                    // instance.
                    infoSet.Add("username", ins == null ? "?" : ins.UserName);

                    bool retVal2;
                    ProcessPageSelection(sess, file, ref dataType, additionalHeaders, originalURI, ref redirectURL, ref stream, ref arr, ref strArr, ref willRetAsync, asyncResponse, parameters, infoSet, 
                        fileType, requestType, ins, format, prefix, view, viewConfig, out retVal2);
                }
                catch (Exception er)
                {
                    // Template requests rethrow so the caller sees the exception. Xml=true
                    // requests get an <error> element with the message escaped. All others get an
                    // error page from GenerateError, which may set dataType and headers.
                    if (parameters.IsSet(DbfRequestParams.Field.Template))
                    {
                        throw;
                    }

                    if (parameters.GetField(DbfRequestParams.Field.Xml) == "true")
                    {
                        strArr = "<error>" + System.Security.SecurityElement.Escape(er.Message) + "</error>";
                    }
                    else
                    {
                        strArr = GenerateError(additionalHeaders, ref dataType, infoSet, originalURI, er);
                    }
                    host.DebugTrace("GetPage", string.Format("Error retrieving page  for {0}: {1}", originalURI, er));
                }
            }
            finally
            {
                // This runs after every path through the try, including early returns and
                // rethrows. It restores the saved flag, resets thread-local state and clears
                // ActionSender.
                Platform.Instance.RunningInServer = oldVal;
                ResetTLS();
                Radeo.Utilities.Utility.ActionSender = null;
            }
        }


        private static void ReplacesSpecialSymbols(ref Hashtable origParams, ref string originalURI)
        {
            // The rewrite happens only when the URI itself contains the token. Every key and value
            // then has "_PXT_" replaced with "%", and values are also passed through
            // TextMerger.FromURISafe. A fresh Hashtable replaces the caller's through ref, and
            // keys that collide after replacement make Hashtable.Add throw.
            string specialSymbolSign = "_PXT_";
            bool replaceSymbol = false;
            if (originalURI != null && originalURI.Contains(specialSymbolSign))
            {
                replaceSymbol = true;
            }

            if (replaceSymbol)
            {
                Hashtable newOrigParams = new Hashtable();
                foreach (DictionaryEntry de in origParams)
                {
                    newOrigParams.Add(de.Key.ToString().Replace(specialSymbolSign, "%"), TextMerger.FromURISafe(de.Value.ToString().Replace(specialSymbolSign, "%")));
                }
                origParams = newOrigParams;

                originalURI = originalURI.Replace(specialSymbolSign, "%");
            }
        }

        public void CheckWebModeRequestRefreshCache(object sess, string file, Hashtable origParams, string originalURI, ref string redir)
        {
            // This is used as the background refresh: useCache is false, so the page is rebuilt
            // and WriteCacheFile rewrites the cache. The rendered text is discarded, and any
            // returned stream is closed.
            string arr = null;
            System.IO.Stream stream = null;
            CheckWebModeRequest((WebPageInstance)sess, file, origParams, originalURI, ref arr, ref stream, false, ref redir);
            if (stream != null) stream.Close();
        }

        private bool CheckWebModeRequest(WebPageInstance ins, string file, Hashtable origParams, string originalURI, ref string strArr, ref System.IO.Stream stream, bool useCache, ref string redir)
        {

            // A default-page request is swapped for the web-mode default page only in
            // primarily-web-mode projects.
            bool defaultPageSelected = CheckDefaultPage(file);

            if (defaultPageSelected)
            {
                bool isPWM = IsPrimarilyWebMode();
                if (isPWM)
                {
                    file = GetWebModeDefaultPage();
                }
            }

            // An empty name returns false, which sends the request through the normal pipeline.
            // This also keeps file[0] below from being read on an empty string.
            if (file == "")
            {
                return false;
            }

            int id = -1;
            string filetype = null,
                instance = null,
                instance2 = null;
            bool isWebMode = false,
                isWebMode2 = false;

            // A leading slash is stripped so the prefix and digit checks see the name itself.
            if (file.StartsWith("/"))
            {
                file = file.Substring(1);
            }

            // A USERNAME parameter, except on VERIFYLOGIN.ASPX, forces the session to
            // re-authenticate. For DATAVIEW.ASPX the method then redirects to the same URL without
            // the user name and password.
            if (origParams.Contains("USERNAME") && file.ToUpper() != "VERIFYLOGIN.ASPX")
            {
                DbfRequestParams param = new DbfRequestParams(originalURI);

                ins.Authenticated = false;
                ApiAuthenticate(ins, param, false, originalURI, false);	//Try to autologin

                if (file.ToUpper() == "DATAVIEW.ASPX")
                {
                    param.Remove(DbfRequestParams.Field.Username);
                    param.Remove(DbfRequestParams.Field.Password);
                    redir = param.ToUrl();
                    return true;
                }
            }

            // Prefixed names are split on commas into the type (part 1), an optional instance
            // (part 2) and an optional view name (part 3). For example, parts [prefix, "Product",
            // "Blue_Chair.aspx"] give type "Product" and instance "Blue Chair".
            if (file.StartsWith(WebModePrefix))
            {
                // The web-mode login page clears the session's authentication and user before
                // anything else runs.
                if (file.StartsWith(WebModePrefix + Path.GetFileNameWithoutExtension(WMLoginFile) + ".aspx"))
                {
                    isWebMode2 = true;
                    ins.Authenticated = false;
                    ins.User = null;
                    ins.UserName = null;
                }

                string[] parts = file.Split(',');
                filetype = parts[1].Replace(".aspx", "");
                if (parts.Length > 2)
                {
                    instance = parts[2].Replace('_', ' ').Replace(".aspx", "");
                }
                if (parts.Length > 3)
                {
                    instance2 = parts[3].Replace('_', ' ').Replace(".aspx", "");
                }
                isWebMode = true;
            }

            // A name starting with a digit is read as an id and a type. For example,
            // "42,Product,x,Extra_View.aspx" gives id 42, type "Product" and view name "Extra
            // View", and part 2 is not used.
            if (Char.IsNumber(file[0]))
            {
                string[] parts = file.Split(',');
                id = int.Parse(parts[0]);
                filetype = parts[1];
                if (parts.Length > 3)
                {
                    instance2 = parts[3].Replace('_', ' ');
                }
                if (instance2 != null && instance2.EndsWith(".aspx"))
                {
                    instance2 = instance2.Replace(".aspx", "");
                }
                isWebMode = true;
            }

            string rootWebPage = filetype;

            if (isWebMode)
            {
                // Unauthenticated requests, other than the login page, need guest access when
                // authentication is required. Without it they are redirected to the login page,
                // carrying the original URI as "from".
                if (!ins.Authenticated && RequiresAuthentication && !isWebMode2)
                {
                    string guestMessage = "";
                    bool guestAllowed = TryGuestAccess(ins, originalURI, true, out guestMessage);
                    if (!guestAllowed)
                    {
                        redir = WebModePrefix + Path.ChangeExtension(Path.GetFileNameWithoutExtension(WMLoginFile), ".aspx") + "?from=" + TextMerger.URISafe(originalURI);
                        return true;
                    }
                }

                Radeo.Utilities.Utility.ActionSender.UserName = ins.UserName;
                Radeo.Utilities.Utility.ActionSender.User = ins.User;

                Schema schema;
                string root;
                Schema.ComplexType ctype;
                // ResolveType returns the default database session, its schema, its root element
                // name, and the complex type for the requested name, which may be null.
                IQuerySourceSession sess2 = ResolveType(filetype, out schema, out root, out ctype);

                if (!isWebMode2)
                {
                    if (ctype == null)
                    {
                        throw new ApplicationException(STR_PageNotFound);

                    }
                    // Types without WebModeCacheControl never read from the cache.
                    if (!ctype.WebModeCacheControl) useCache = false;
                }

                bool foundField = false;

                // A cached copy is returned as an open stream. If it is older than a day, a
                // background thread rebuilds it, but the old copy is still served for this
                // request.
                if (useCache && ReadCacheFile(file, ref stream, out foundField))
                {
                    if (foundField)
                    {
                        // in the background, refresh cache file
                        SafeInvokeHelper.StartThread(this, "CheckWebModeRequestRefreshCache", ins, file, origParams, originalURI);
                    }
                    return true;
                }

                // master_wm.htm is read only once. The flag is set even when the file is missing,
                // so later requests use no master wrapper without checking the disk again.
                if (!hasMasterWebPageCache)
                {
                    string masterWebPageFile = Path.Combine(host.GetAppPath(), "master_wm.htm");
                    if (File.Exists(masterWebPageFile))
                    {

                        masterWebPageCache = File.ReadAllText(masterWebPageFile);
                    }

                    hasMasterWebPageCache = true;
                }

                // The login page is built from WMLoginFile, wrapped in the master at %BODY%, given
                // the encoded "from" value for ~from~, and expanded at the root path "/". It is
                // not written to the cache.
                if (isWebMode2)
                {
                    ins.Authenticated = false;
                    strArr = File.ReadAllText(QualifyFile(WMLoginFile), GetEncoding());
                    strArr = masterWebPageCache != null ? masterWebPageCache.Replace("%BODY%", strArr) : strArr;
                    strArr = strArr.Replace("~from~", TextMerger.URISafe((string)origParams["from"]));

                    DbfRequestParams parsedParams = new DbfRequestParams(origParams);
                    parsedParams.Set(DbfRequestParams.Field.From, originalURI);

                    XmlInfoSet set = new XmlInfoSet();
                    set.Schema = schema;
                    set.SchemaElementName = root;
                    strArr = ExpandCustomView(ins, null, parsedParams, "/", set, CPathExpression.Compile("/"), strArr, sess2, new QuerySource.QueryRequestDetails(), schema.FindElement(root), null);
                    return true;
                }

                // If the root has no field named after the requested type, the method looks for a
                // root field whose complex type is that type and queries through that field. For
                // example, a root field "Products" of type "Product" makes "Product" query
                // "/Products". Without such a field and without an id, the page is not found.
                bool inner = false;
                Schema.ComplexType ct2 = schema.FindElement(root);

                if (ct2.FindField(rootWebPage) == null)
                {
                    // first, check to see if an inner HTM page is indicated
                    foreach (Schema.ElementField fld in ct2)
                    {
                        if (fld.ComplexType == filetype)
                        {
                            rootWebPage = fld.Name;
                            inner = true;
                            break;
                        }
                    }

                    if (!inner && id == -1)
                    {
                        throw new ApplicationException(STR_PageNotFound);
                    }
                }

                string query = null;
                CPathExpression pathExpr = null;

                // With an id, the record number is resolved to a query path. Otherwise the
                // instance is matched against the type's display expression.
                if (id != -1)
                {
                    query = sess2.StartSession().ResolveRecordNumber(ctype.Name, id);
                    pathExpr = CPathExpression.Compile(query);
                }
                else
                {
                    // Numeric display fields are compared without quotes. Display expression
                    // "Name" with instance "Blue Chair" gives [Name = "Blue Chair"], while an int
                    // field "Code" with "7" gives [Code = 7].
                    string displayExpr = ctype.DisplayExpression;

                    bool usesNoQuotes = false;
                    if (displayExpr != null && (ctype.FindField(displayExpr).PrimitiveDataType == typeof(double) || ctype.FindField(displayExpr).PrimitiveDataType == typeof(int) || ctype.FindField(displayExpr).PrimitiveDataType == typeof(long)))
                    {
                        usesNoQuotes = true;
                    }

                    string quote = usesNoQuotes ? "" : "\"";

                    if (string.IsNullOrEmpty(instance))
                    {
                        query = "/" + rootWebPage;
                    }
                    else
                    {
                        query = "/" + rootWebPage + "[" + displayExpr + " = " + quote + instance + quote + "]";
                    }

                    pathExpr = CPathExpression.Compile(query);

                    // Any failure to resolve keys for a named instance is reported as "Page/record
                    // not found".
                    try
                    {
                        if (instance != null)
                        {
                            pathExpr.EnsurePathHasKeys(host, sess2, false, true);
                        }
                    }
                    catch (Exception)
                    {
                        throw new ApplicationException("Page/record not found");
                    }
                }

                // The record node is fetched so view visibility conditions can be evaluated
                // against it.
                IDataSourceNode root2 = host.RunSnapshotQueryNode(sess2.StartSession(), CPathExpression.Compile(query), null);

                if (ctype.CustomViews != null)
                {
                    foreach (Schema.ComplexType.CustomViewData ctvd in ctype.CustomViews)
                    {
                        // A view matches when it is a WebMode view and no view name was given, or
                        // a WebModeName view whose Title equals the view name. The first match
                        // whose VisibleCondition is empty or evaluates true wins.
                        // VisibleConditionPCode is passed by ref so the evaluator can store into
                        // it.
                        if ((ctvd.ViewType == Schema.ComplexType.CustomViewType.WebMode && instance2 == null) || (ctvd.ViewType == Schema.ComplexType.CustomViewType.WebModeName && ctvd.Title == instance2))
                        {
                            if (string.IsNullOrEmpty(ctvd.VisibleCondition) || EvaluateVisibility(null, "custom view " + ctvd.Title, ctvd.VisibleCondition, root2, pathExpr, ref ctvd.VisibleConditionPCode, true))
                            {
                                strArr = GetViewData(ctvd);
                                string masterWebPageCache3 = masterWebPageCache != null ? masterWebPageCache.Replace("%BODY%", strArr) : strArr;
                                // View names ending in "Xml" skip the master wrapper, so only the
                                // view's own text is expanded.
                                if (instance2 != null && instance2.EndsWith("Xml"))
                                {
                                    masterWebPageCache3 = strArr;
                                }

                                // Colors are replaced according to whether the request has an "m"
                                // parameter.
                                masterWebPageCache3 = ReplaceColors(masterWebPageCache3, origParams.Contains("m"));

                                masterWebPageCache3 = ExpandCustomView(ins, null, new DbfRequestParams(origParams), pathExpr.ToString(), null, pathExpr, masterWebPageCache3, sess2,
                                    new QuerySource.QueryRequestDetails(), ctype, ctvd);
                                strArr = masterWebPageCache3;
                                break;
                            }
                        }
                    }

                    // When no view matched or every match was hidden, strArr is still null and the
                    // request fails. A type with no custom views at all fails in the else branch.
                    if (strArr == null)
                    {
                        throw new ApplicationException("Type not setup to display as web page (no data)");
                    }

                }
                else
                {
                    throw new ApplicationException("Type not setup to display as web page");
                }

                // Each rendered page is written to the cache, which is what the background refresh
                // depends on.
                WriteCacheFile(file, strArr);

                return true;
            }

            // Names that are neither prefixed nor numeric are left to the normal pipeline.
            return false;
        }

        private string GetWebModeDefaultPage()
        {
            // The default page is the web-mode name of the DefaultView type, used only if that
            // type has at least one WebMode custom view. Otherwise an exception explains the
            // misconfiguration.
            string file = null;

            Schema schema;
            string root;
            Schema.ComplexType ctype;

            ResolveType(DefaultView, out schema, out root, out ctype);

            bool found = false;
            foreach (Schema.ComplexType.CustomViewData ctvd in ctype.CustomViews)
            {
                if (ctvd.ViewType == Schema.ComplexType.CustomViewType.WebMode)
                {
                    file = WebModePrefix + ctype.Name + ".aspx";
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                throw new ApplicationException("This application is set to be primarily web mode, but the default view has no default web page associated with it.");
            }
            return file;
        }

        private bool IsPrimarilyWebMode()
        {
            bool isPWM = (host as Workspace).ProjConfig.PrimarilyWebMode;
            return isPWM;
        }

        private IQuerySourceSession ResolveType(string typeName, out Schema schema, out string root, out Schema.ComplexType ctype)
        {
            // FindElement can leave ctype null for unknown names. CheckWebModeRequest turns that
            // into "page not found" except for the login page.
            IQuerySourceSession sess2 = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
            sess2.GetQueryResultSchema(out schema, out root);

            ctype = schema.FindElement(typeName);
            return sess2;
        }

        private bool ReadCacheFile(string file, ref System.IO.Stream stream, out bool refreshCache)
        {
            // A path outside the cache folder gives false without touching the disk.
            refreshCache = false;
            string fullPath = GetCacheFilePath(file);
            if (fullPath == null)
            {
                return false;
            }
            if (File.Exists(fullPath))
            {
                DateTime wr = File.GetLastWriteTime(fullPath);
                // Files last written more than one day ago set refreshCache, but are still opened
                // and served.
                if (DateTime.Now - wr > TimeSpan.FromDays(1))
                {
                    refreshCache = true;
                }

                try
                {
                    // FileShare.ReadWrite lets a concurrent cache write proceed while this stream
                    // is open. The caller owns the stream and must close it.
                    stream = File.Open(fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    return true;
                }
                catch (Exception er)
                {
                    host.DebugTrace("WebModeCache", "Cannot read cache: " + er.ToString());
                    return false;
                }
            }
            return false;
        }

        private void WriteCacheFile(string file, string strArr)
        {
            try
            {
                // A refused path silently skips the write. Other failures, such as a missing cache
                // folder, are logged and swallowed so the page is still returned.
                string fullPath = GetCacheFilePath(file);
                if (fullPath == null)
                {
                    return;
                }
                File.WriteAllText(fullPath, strArr);
            }
            catch (Exception er)
            {
                host.DebugTrace("WebModeCache", "Cannot write cache: " + er.ToString());
            }
        }

        private string GetCacheFilePath(string file)
        {
            // The cache folder is imageCache beside the application folder. The requested name is
            // resolved against it, and the result must stay inside it.
            string cachePath = Path.GetFullPath(Path.Combine(host.GetAppPath(), "../imageCache"));
            string fullPath = Path.GetFullPath(Path.Combine(cachePath, file));
            // The trailing separator on the base path stops a sibling such as "imageCacheOld" from
            // passing the prefix test. A name like "../x" resolves outside the folder and gives
            // null.
            string basePath = cachePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return fullPath;
        }
    }
}
