/*
 * Builds the HTML pages and menu structures that a web view control serves. GenerateOutput puts
 * views and a title into the caller's tag set and picks a template from the request parameters. It
 * then either compiles that template for the request or renders a compiled block from a shared
 * cache. GenerateCache fills that cache with a desktop entry and a "__M" mobile entry per master
 * template, and the cache is rebuilt after ten minutes. GenerateActionsMenu and
 * GenerateReportsMenu walk the levels of an expanded query result and the host's type services,
 * filter actions and reports by role, list-or-row shape and visibility conditions, and emit
 * XmlInfoSet entries with links, JavaScript, sprite icons and sub-menus. GenerateReportScreen runs
 * a report inside a transaction and returns its bytes and file extension.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AppSharp.TextProcessing;
using AppSharp.XAML;
using ZenriNex;
using static ZenriNex.Schema;
using ObleRen;
using ObleRen.BizScript;

namespace WebViewServer
{
    public partial class WebViewServer : UserControl, ZenriNex.ICeliumClient, IXAMLItem, ZenriNex.IWebServerHost, ZenriNex.IHasDependentModules, ZenriNex.ISupportsUserSettings, ZenriNex.IHasPathInterest, ZenriNex.ISupportsInitDone, ICeliumCloseNotification
    {
        #region UI Methods

        /// <summary>
        /// Returns either the XML text of the tag tree, when the Xml parameter is set, or the
        /// rendered HTML of the chosen template. The template is chosen in this order: reconly.htm
        /// when Reconly is set, otherwise the record template for "NEWRECORD" or else the home
        /// page. An explicit Template parameter overrides any of these.
        /// </summary>
        internal string GenerateOutput(string title, WebPageInstance ins, string view, WebPageInstance.ViewConfig config, string focus, XmlInfoSet body, string originalURI, bool processBodyAlso,
            OutputFormat format, DbfRequestParams parameters, string requestPageName, bool renderSideLabels)
        {
            // Falls back to a default parameter set, so the later "parameters != null" tests
            // always pass and parameters.IsMobile can be read without a null check.
            if (parameters == null)
            {
                parameters = new DbfRequestParams();
            }

            // tags is the caller's body set itself, so the Views and title entries written below
            // land in body as well.
            XmlInfoSet tags = body;

            // An empty view is replaced by the default view after the permission check; if that
            // check yields null, Views is left null below.
            if (String.IsNullOrEmpty(view))
                view = CheckViewPermissions(DefaultView);

            // Views stays null when there is no page instance or no permitted view, so templates
            // get an empty entry instead of a rendered view list.
            tags.Add("Views", ins == null || view == null ? null :
                GenerateViewsText(ins, config, view, focus, parameters, originalURI));

            tags["title"] = title == null ? ConstantList.LabelWelcome.ToString() : title;

            string templateFile = null;

            // Holds a prefix that selects a platform-specific template; it stays empty unless a
            // Platform parameter is present.
            string platformPrepend = "";
            bool acceptMasterPageCache = true;

            if (parameters != null)
                if (parameters.IsSet(DbfRequestParams.Field.Platform))
                {
                    platformPrepend = parameters.GetField(DbfRequestParams.Field.Platform);

                    // An empty Platform value gives a null prefix, which string concatenation
                    // treats as empty, so the plain template name is used.
                    if (String.IsNullOrEmpty(platformPrepend))
                        platformPrepend = null;
                    else
                    {
                        // A platform value "ios" turns "home.htm" into "p_ios_home.htm"; such
                        // prefixed names are not among the cached master templates, so the
                        // master-page cache is refused for them.
                        platformPrepend = "p_" + platformPrepend + "_";
                        acceptMasterPageCache = false;
                    }
                }

            // Chooses the rendering path: false compiles the template file for this request, true
            // renders from the shared compiled cache.
            bool acceptMasterPage = false;
            string templateFileName;
            bool acceptReconly = false;
            // Record-only requests use reconly.htm with no platform prefix and keep
            // acceptMasterPage false, so the file is read and compiled on each request because it
            // is not one of the cached names.
            if (parameters != null && parameters.IsSet(DbfRequestParams.Field.Reconly))
            {
                acceptReconly = true;
                templateFileName = @"reconly.htm";
            }
            else if (requestPageName == "NEWRECORD")
            {
                bool renderSide = renderSideLabels;
                templateFileName = platformPrepend + Path.GetFileName(RecordTemplateFile);
                if (renderSide)
                {
                    templateFileName = platformPrepend + Path.GetFileName(SimpleRecordTemplateFile);
                }
                acceptMasterPage = acceptMasterPageCache;
            }

            else
            {
                templateFileName = platformPrepend + Path.GetFileName(HomePageFile);
                acceptMasterPage = acceptMasterPageCache;
            }
            // An explicit Template parameter overrides the earlier choice: ".htm" is appended, the
            // name passes through FileCheck, and no platform prefix is applied.
            if (parameters != null && parameters.IsSet(DbfRequestParams.Field.Template))
            {
                templateFileName = FileCheck((string)parameters[DbfRequestParams.Field.Template] + ".htm");
                acceptMasterPage = acceptMasterPageCache;
            }
            templateFile = QualifyFile(templateFileName);

            XmlInfoSet root = new XmlInfoSet();

            // Templates address the data under a single "Root" element that wraps the tag set.
            root["Root"] = tags;

            // With the Xml parameter the raw data tree is returned, and no template is read or
            // compiled.
            if (parameters != null && parameters[DbfRequestParams.Field.Xml] != null)
            {
                return root.ToString();
            }

            // The engine is set up the same way for both paths below: no formatting or quotes, XML
            // values allowed, and the host and constants available to template expressions.
            HtmlReportsEngine gen = new HtmlReportsEngine();

            gen.ApplyFormatting = false;

            gen.AllowQuotes = false;

            gen.Host = host;

            gen.AllowXmlValues = true;

            gen.Constants = constants;

            string fileName = Path.GetFileName(templateFile);

            // Mobile requests look up the "__M" key, which matches the name GenerateCache gives
            // the mobile variant of each template.
            if (parameters != null) if (parameters.IsMobile) fileName = fileName + "__M";

            // The per-request path is taken only when the master cache is refused and the key is
            // absent. A name already in the cache is rendered from it even when acceptMasterPage
            // is false.
            if (!acceptMasterPage && !cachedFiles.ContainsKey(fileName))
            {
                string inp = File.ReadAllText(templateFile);

                // Colours are substituted into the raw template text before compiling, with the
                // mobile flag choosing the variant.
                inp = ReplaceColors(inp, parameters.IsMobile);

                HtmlReportsEngine.Block blk = gen.Compile(
                    inp, root,
                        ReportFileDef.ReportType.HTML, Path.GetDirectoryName(templateFile));


                // Processing is given the shared cache, so the compiled master blocks are
                // available while this template is rendered.
                gen.FilesCache = cachedFiles;

                return gen.ProcessText(blk, root, ReportFileDef.ReportType.HTML, Path.GetDirectoryName(templateFile));
            }
            else
            {
                // The cache is rebuilt when it does not exist yet, when it was built more than ten
                // minutes ago, or when it lacks the requested key. For example, a request eleven
                // minutes after the last build rebuilds every entry.
                if (cachedFiles == null || DateTime.Now - masterPageCacheDateTime > TimeSpan.FromMinutes(10) ||
                    !cachedFiles.ContainsKey(fileName))
                {

                    // The new cache is filled in a separate dictionary and swapped in afterwards,
                    // so the field never points at a partly built set of entries.
                    Dictionary<string, ObleRen.HtmlReportsEngine.Block> cachedFilesN = new Dictionary<string, ObleRen.HtmlReportsEngine.Block>();

                    // Five master templates are compiled, each into a mobile and a desktop entry,
                    // giving ten keys when all five names differ.
                    foreach (string cacheFile in
                        new string[] { QualifyFile(HomePageFile),
                            QualifyFile(DropdownFile), QualifyFile(RecordTemplateFile),
                            QualifyFile(SimpleRecordTemplateFile), QualifyFile(DataScreenFile) })
                        GenerateCache(root, gen, cachedFilesN, cacheFile);

                    cachedFiles = cachedFilesN;
                    masterPageCacheDateTime = DateTime.Now;
                }


                // A template that failed to load is stored here as a null block under its key.
                gen.FilesCache = cachedFiles;

                gen.ContainsOnlyHtml = true;

                return gen.ProcessText(cachedFiles[fileName], root,
                    ReportFileDef.ReportType.HTML, Path.GetDirectoryName(templateFile));
            }
        }

        /// <summary>
        /// Compiles one template file into filesCache twice: first as the mobile variant under
        /// "name__M" with mobile colours, then as the desktop variant under the plain file name. A
        /// file that cannot be read or compiled is logged and stored as a null entry. That keeps
        /// the key in the cache, so later lookups for it do not trigger another rebuild.
        /// filesCache.Add throws on a key that is already present.
        /// </summary>
        private void GenerateCache(XmlInfoSet root, HtmlReportsEngine eng,
            Dictionary<string, ObleRen.HtmlReportsEngine.Block> filesCache, string tempFile)
        {
            FileStream s = null;

            // The loop runs exactly twice: i is true on the first pass (mobile) and false on the
            // second, after which the check at the end of the body breaks out.
            for (bool i = true; ; i = false)
            {
                try
                {
                    // The file is opened with FileShare.ReadWrite so it can be read while another
                    // process has it open for writing.
                    s = File.Open(tempFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    StreamReader reader = new StreamReader(s);

                    string inp = reader.ReadToEnd();

                    inp = ReplaceColors(inp, i);

                    HtmlReportsEngine.Block blk = eng.Compile(
                        inp, root,
                        ReportFileDef.ReportType.HTML, null);



                    string referenceName = Path.GetFileName(tempFile);

                    if (i) referenceName = referenceName + "__M";

                    filesCache.Add(referenceName, blk);

                    reader.Close();
                }

                catch (Exception)
                {
                    host.DebugTrace("Startup", "UNABLE TO FIND TEMPLATE FILE: " + tempFile);

                    string referenceName = Path.GetFileName(tempFile);

                    if (i) referenceName = referenceName + "__M";

                    // A null block keeps the key present in the cache even though the template
                    // could not be loaded.
                    filesCache.Add(referenceName, null);
                }
                finally
                {
                    if (s != null) s.Close();
                }
                if (i == false) break;
            }
        }

        #region Report Generation


        /// <summary>
        /// Runs report reportID through ImportExportManager inside a transaction, returns its bytes
        /// and writes the produced file extension to fileExt. In edit mode the page instance's
        /// pending action database is passed as an extra database, and the call throws if that
        /// database is gone. A request for the "html" format is passed on as a flag.
        /// </summary>
        public byte[] GenerateReportScreen(WebPageInstance ins, string view, string focus, string reportID,
            string adapterName, string originalURI, FilterDef[] filterValues,
            OutputFormat format, ref string fileExt, bool forceXml, bool edit, string forceFormat)
        {
            byte[] output = null;
            string internalFileExt = null;

            // output and internalFileExt are captured by the delegate and copied out afterwards,
            // because an anonymous method cannot assign the ref parameter fileExt directly.
            ZenriNex.Utility.TryTransaction(delegate()
            {
                WebPageInstance.ViewConfig pi = GetView(ins, view);

                WebPath path = null;

                XmlSequence extraDatabases = new XmlSequence();

                // The sequence is marked so it does not take ownership of the pending database it
                // receives from the page instance.
                extraDatabases.DoNotTakeOwnership = true;

                if (edit)
                {
                    // Editing needs the pending action database left by an earlier run; without it
                    // the user is told to run the report again.
                    if (ins.PendingActionDb == null)
                        throw new ApplicationException("The report configuration is no longer valid, please run the report again");

                    extraDatabases.Add(ins.PendingActionDb);
                }

                // null is passed instead of an empty sequence when no extra database was added.
                output = ImportExportManager.RunReport(host, reportID, adapterName, focus,
                    extraDatabases.Count == 0 ? null : extraDatabases, filterValues,
                    forceXml, out internalFileExt, forceFormat == "html");

                return null;
            });

            fileExt = internalFileExt;

            // With transaction recording on, the output is also kept as text decoded with the
            // system default encoding.
            if (RecordTransactions)
                LastReportRunOutput = Encoding.Default.GetString(output);

            return output;
        }


        #endregion

        #region Actions Generation

        /// <summary>
        /// Builds the action menu for a page: an ActionsList of context actions taken from the
        /// levels of queryResult, global actions from the type-less services, and a Link to
        /// actionlist.aspx. Quick-access actions are also collected into a "QAs" sequence in tags.
        /// primaryOnly keeps only primary actions. selectionOnly keeps the actions of the first
        /// level processed and leaves out global actions.
        /// </summary>
        public XmlInfoSet GenerateActionsMenu(
            XmlInfoSet tags,
            WebPageInstance ins, string view, string focus, bool showContext,
            string originalURI,
            WebViewServer.ExpandedQueryResult queryResult, // evaluation of XPath
            DbfRequestParams parameters, bool primaryOnly, bool selectionOnly, bool includeSubMenus)
        {

            WebPageInstance.ViewConfig pi = GetView(ins, view);

            // Writes the view into the caller's parameters when it is missing, so the links built
            // later carry the current view.
            if (!parameters.IsSet(DbfRequestParams.Field.View))
                parameters.Set(DbfRequestParams.Field.View, view);

            XmlInfoSet root = new XmlInfoSet();

            root["LabelUCTasks"] = ConstantList.LabelUCTasks.ToString();

            WebPath path = null;

            // A focus of "/" means the top level and is handled like no focus.
            if (focus == "/") focus = null;

            if (focus != null)
                path = WebPath.ParseAbsPath(focus);

            XmlSequence list = new XmlSequence();

            root["ActionsList"] = list;

            bool showGlobals = true;

            // Global actions are shown only for a top-level list, meaning a main path with one
            // step and no ID predicate; without a query result they are always shown.
            if (queryResult != null)
                showGlobals = queryResult.MainResult.Path.Path.Length == 1 && queryResult.MainResult.Path.GetLastPathItem().GetIDPredicate() == null;


            // Context actions are built when the focus is below the top-level list or when only
            // the selection's actions are wanted.
            if (!showGlobals || selectionOnly)
            {
                #region context-sensitive

                if (showContext)
                {
                    // Without a query result the method returns before the global section, so root
                    // has an empty ActionsList and no Link.
                    if (queryResult == null) return root;


                    // Shared by all levels, so an action title offered at one level is not
                    // repeated at another.
                    Hashtable uniques = new Hashtable();

                    foreach (ExpandedQueryResult.QueryResult subRes in queryResult.Levels)
                    {
                        // primaryOnly restricts the walk to the main result level.
                        if (primaryOnly &&
                            (object)subRes != (object)subRes.WholeResult.MainResult) continue;

                        // The first row of the level, if there is one, is the sample row for
                        // visibility conditions.
                        IDataSourceNode lastRow = (subRes.Seq == null || subRes.Seq.Count == 0) ? null : subRes.Seq.ItemAt(1) as IDataSourceNode;

                        // The main level is skipped when it holds more than one row, unless
                        // selectionOnly is set. For example, a list of five rows offers no row
                        // actions from the main level.
                        if ((object)subRes == (object)subRes.WholeResult.MainResult
                            && subRes.Seq != null && subRes.Seq.Count > 1 && !selectionOnly) continue;

                        string rowPath = null;
                        ComplexType ctype = null;

                        rowPath = subRes.Path.ToString();

                        ctype = subRes.Type;

                        GenerateActionStructures(tags, originalURI, parameters, primaryOnly, selectionOnly, list, uniques, lastRow, rowPath, ctype, includeSubMenus);


                        // In selection mode only the first level that passes the filters
                        // contributes.
                        if (selectionOnly)
                            break;
                    }
                }

                #endregion
            }

            #region global

            if (!selectionOnly)
            {


                // The services for a null type hold the global actions.
                TypeServices serv = host.GetTypeServices(null);

                if (serv != null && serv.Actions != null)
                    foreach (TypeServices.Action act in serv.Actions)
                    {
                        if (act.VerifyUserRoles() == false) continue;

                        // Quick-access actions are gathered before the tab and primary filters,
                        // and not while a pending action or an edit is in progress; a title
                        // already in QAs is not added twice.
                        if (act.QuickAccess && tags != null && !parameters.IsPendAction && !parameters.InEdit)
                        {
                            XmlSequence qaList = tags["QAs"] as XmlSequence;

                            if (qaList == null)
                            {
                                qaList = new XmlSequence();

                                tags["QAs"] = qaList;
                            }

                            XmlInfoSet nac = new XmlInfoSet();

                            GenerateAction(originalURI, parameters, act, nac);

                            XmlInfoSet existing = qaList.Find("ActionTitle", nac["ActionTitle"].ToString()) as XmlInfoSet;

                            if (existing == null)
                            {
                                qaList.Add(nac);
                            }
                        }

                        // A tab-specific action appears only on its own tab, compared
                        // case-insensitively.
                        if (!String.IsNullOrEmpty(act.TabSpecific) && act.TabSpecific.ToUpper() != view.ToUpper()) continue;
                        string actView = act.TabSpecific;

                        if (actView == null) actView = "";

                        // With primaryOnly, an action must be primary and belong to the current
                        // view, and it is shown only when there is no focus. An action without
                        // TabSpecific counts as view "" and is dropped unless the view is empty
                        // too.
                        if (primaryOnly && !act.IsPrimary) continue;
                        if (primaryOnly && act.IsPrimary && actView.ToUpper() != view.ToUpper()) continue;
                        if (primaryOnly && act.IsPrimary && actView.ToUpper() == view.ToUpper() &&
                            !String.IsNullOrEmpty(focus)) continue;

                        XmlInfoSet action = new XmlInfoSet();

                        GenerateAction(originalURI, parameters, act, action);

                        list.Add(action);
                    }
            }

            #endregion

            // The Link carries the full parameter set, including the View added above.
            root["Link"] = parameters.ToUrl("actionlist.aspx");

            int count = ((ArrayList)list).Count;

            return root;
        }



        /// <summary>
        /// Fills actionDetail for a global action, which has no database or row path. It sets the
        /// link markup and the bare URL, the JavaScript that opens the action, the title, the ID,
        /// the sprite coordinates and the icon HTML. Sub-menu links are added only when no user is
        /// set or the user is an admin.
        /// </summary>
        private void GenerateAction(string originalURI,
            DbfRequestParams parameters, TypeServices.Action act, XmlInfoSet actionDetail)
        {
            actionDetail["Type"] = "";

            string  nonPath;
            // The two GenerateActionLink calls differ only in the flag after originalURI; the
            // first result is stored as the link and the second as the URL used by ActionJS.
            actionDetail["ActionLink"] = GenerateActionLink(null, null, act, out nonPath, originalURI, false, parameters, true);
            actionDetail["ActionURL"] = GenerateActionLink(null, null, act, out nonPath, originalURI, true, parameters, true);
            // SamePage actions open inside the current screen through showActionOnScreen; the
            // others navigate the window to the URL.
            if (act.SamePage)
                actionDetail["ActionJS"] = "showActionOnScreen('"+actionDetail["ActionURL"].ToString()+"')";
            else actionDetail["ActionJS"] = "window.location = '" + actionDetail["ActionURL"].ToString() + "'";
            actionDetail["ActionTitle"] = RemoveSquareBrackets(act.Title.ToString());
            actionDetail["ActionID"] = act.ID;

            int iconX;
            int iconY;

            string icon = GetIconRef(act.SmallIcon, out iconX, out iconY, "BF7B0B");
            actionDetail["ActionSmallIconX"] = iconX.ToString();
            actionDetail["ActionSmallIconY"] = iconY.ToString();

            if ((Radeo.Utilities.Utility.ActionSender.User) == null || (Radeo.Utilities.Utility.ActionSender.User).IsAdmin)
                GenerateActionSubMenu(actionDetail, "/", act.ID);

            string dim = "16";

            // An action without an icon gets an empty 16-by-16 block, so entries keep the same
            // indentation.
            actionDetail["ActionSmallIconHtml"] = (icon == "" ? "<div style='display: inline-block; width: "+dim+"px; height:" + dim + "px'>&nbsp;</div>" : icon);

            icon = GetIconRef(act.SmallIcon, out iconX, out iconY, null);
            actionDetail["ActionSmallIconHtmlPng"] = (icon == "" ? "<div style='display: inline-block; width: " + dim + "px; height:" + dim + "px'>&nbsp;</div>" : icon);
        }

        /// <summary>
        /// Puts a two-entry sub-menu on actionDetail. "Shorter Link" points to goto.aspx for the
        /// path and action, and "Embed" is the same link with reconly=true added.
        /// </summary>
        private void GenerateActionSubMenu(XmlInfoSet actionDetail, string path, string actionID)
        {
            // The action ID is escaped for JavaScript here and the whole URL is escaped again
            // below; the path is URI-escaped first.
            actionID = DbfRequestParams.SanitizeForJS(actionID);

            XmlSequence subMenus = new XmlSequence();

            XmlInfoSet menu = new XmlInfoSet();
            menu["Title"] = "Shorter Link";
            menu["URL"] = DbfRequestParams.SanitizeForJS("goto.aspx?path=" + TextMerger.URISafe(path) + "&actionid=" + actionID);
            subMenus.Add(menu);

            menu = new XmlInfoSet();
            menu["Title"] = "Embed";
            menu["URL"] = DbfRequestParams.SanitizeForJS("goto.aspx?path=" + TextMerger.URISafe(path) + "&actionid=" + actionID + "&reconly=true");
            subMenus.Add(menu);

            actionDetail["SubMenu"] = subMenus;
        }

        /// <summary>
        /// Puts the report sub-menu on reportDetail. A path ending in "]" names a single record and
        /// links to goto.aspx; any other path links to gotolist.aspx. The entries are Shorter Link,
        /// Excel Qry, HTML and XML. htmlOnly keeps just Excel Qry and HTML, giving two entries
        /// instead of four.
        /// </summary>
        private void GenerateReportSubMenu(XmlInfoSet reportDetail, string path, string reportID, bool htmlOnly)
        {
            string next = "";

            if (!path.EndsWith("]")) next = "gotolist.aspx";
            else next = "goto.aspx";

            string p = TextMerger.URISafe(path);
            XmlSequence subMenus = new XmlSequence();

            XmlInfoSet menu = new XmlInfoSet();

            menu = new XmlInfoSet();
            menu["Title"] = "Shorter Link";
            menu["URL"] = DbfRequestParams.SanitizeForJS(next + "?path=" + p + "&reportid=" + reportID); ;
            if(!htmlOnly) subMenus.Add(menu);

            menu = new XmlInfoSet();
            menu = new XmlInfoSet();
            menu["Title"] = "Excel Qry";
            menu["URL"] = DbfRequestParams.SanitizeForJS(next + "?path=" + p + "&reportid=" + reportID + "&_format=html&asxlqry=true"); ;
            subMenus.Add(menu);

            menu = new XmlInfoSet();

            menu["Title"] = "HTML";
            menu["URL"] = DbfRequestParams.SanitizeForJS(next + "?path=" + p + "&reportid=" + reportID + "&_format=html"); ;
            subMenus.Add(menu);

            menu = new XmlInfoSet();
            menu["Title"] = "XML";
            menu["URL"] = DbfRequestParams.SanitizeForJS(next + "?path=" + p + "&reportid=" + reportID + "&xml=true"); ;
            if (!htmlOnly) subMenus.Add(menu);

            reportDetail["SubMenu"] = subMenus;

        }

        /// <summary>
        /// Cuts the string just before the first '['. In "Approve [x]" the '[' is at index 8, so
        /// the result is the first 7 characters, "Approve". The character before the bracket, such
        /// as a space, is dropped too, so the bracket is expected to have at least one character
        /// before it.
        /// </summary>
        private string RemoveSquareBrackets(string str)
        {
            if (str == null) return null;

            if (str.IndexOf('[') > -1)
                return str.Substring(0, str.IndexOf('[') - 1);

            return str;
        }

        /// <summary>
        /// Adds the actions of one query level to contextList. Entries are keyed by title in names,
        /// so each title is added once. The path is reduced to its ID predicates. A final step with
        /// an ID means a single row and keeps only non-list actions; any other path keeps only list
        /// actions, and selection mode also keeps only list actions. A visible action is listed
        /// when its condition passes on lastRow, or when there is neither a sample row nor a
        /// condition.
        /// </summary>
        private void GenerateActionStructures(XmlInfoSet tags, string originalURI, DbfRequestParams parameters, bool primaryOnly, bool listOnly, XmlSequence contextList,
            Hashtable names, IDataSourceNode lastRow, string rowPath, ComplexType ctype, bool includeSubMenu)
        {
            // Compiling the path and stripping it to ID predicates makes rowPath the row address
            // used in the links.
            var expath = CPathExpression.Compile(rowPath);

            expath.LeaveOnlyIDPredicates();

            rowPath = expath.ToString();

            // True when the last step carries an ID predicate, meaning the path addresses one row.
            var header = expath.GetLastPathItem().GetIDPredicate() != null; // row has id

            CPathExpression friendlyPath = expath;

            // The friendly path is resolved only when sub-menus are requested, since only their
            // links use it.
            if (includeSubMenu)

			{
	            QueryExpressions baseObj = new QueryExpressions();

    	        baseObj.Host = host;

				friendlyPath = QueryExpressions.Functions.GetFriendlyPath(baseObj, expath);
			}

            // Nothing is added when this type has no type services or no actions.
            if (
                 rowPath != null && host.GetTypeServices(ctype) != null &&
                 host.GetTypeServices(ctype).Actions != null)
                foreach (TypeServices.Action act in host.GetTypeServices(ctype).Actions)
                {


                    if (header)
                        if (act.ListOnly) // we cannot display list actions
                            continue;
                    if (!header)
                        if (!act.ListOnly) // we cannot display non-list actions
                            continue;
                    if (listOnly && !act.ListOnly) // global actions - we must verify that the action list the rows
                        continue;
                    if (primaryOnly && !act.IsPrimary) continue;
                    if (act.VerifyUserRoles() == false) continue;              

                    // Quick-access entries go to tags before the Visible and condition checks, so
                    // a hidden action can still appear there.
                    if (act.QuickAccess && tags != null && !parameters.IsPendAction && !parameters.InEdit)
                    {
                        XmlSequence qaList = tags["QAs"] as XmlSequence;

                        if (qaList == null)
                        {
                            qaList = new XmlSequence();

                            tags["QAs"] = qaList;
                        }

                        XmlInfoSet nac = new XmlInfoSet();

                        var result = GenerateContextAction(originalURI, parameters, rowPath, ctype, includeSubMenu, friendlyPath, act, nac);

                        XmlInfoSet existing = qaList.Find("ActionTitle", nac["ActionTitle"].ToString()) as XmlInfoSet;

                        if (existing == null)
                            qaList.Add(nac);
                    }

                    if (!act.Visible)
                        continue;

                    // The condition is compiled once and kept in act.ConditionPCode through the
                    // ref argument. With no sample row, an action without a condition is shown
                    // without any evaluation.
                    if (lastRow == null && String.IsNullOrEmpty(act.Condition) || EvaluateVisibility(null, "action " + act.Title, act.Condition, lastRow, expath, ref act.ConditionPCode, true))
                    {
                        XmlInfoSet nac = new XmlInfoSet();

                        var result = GenerateContextAction(originalURI, parameters, rowPath, ctype, includeSubMenu, friendlyPath, act, nac);

                        // The title returned by GenerateContextAction is the duplicate key; the
                        // entry is built before the check and discarded if that title was already
                        // seen.
                        if (names.Contains(result)) continue;
                        contextList.Add(nac);
                        names[result] = true;
                    }
                }
        }

        /// <summary>
        /// Fills actionDetail for an action on a row or list path. It sets the type name and title,
        /// the link and URL built against the default database and rowPath, the JavaScript, the
        /// icon HTML and an IsDesktop flag. It returns the display text produced by
        /// GenerateActionLink. With any bracketed suffix removed, that text becomes ActionTitle,
        /// and callers use it as the key for dropping duplicates.
        /// </summary>
        private string GenerateContextAction(string originalURI, 
            DbfRequestParams parameters, string rowPath, ComplexType ctype, bool includeSubMenu, CPathExpression friendlyPath, 
            TypeServices.Action act, XmlInfoSet actionDetail)
        {
            actionDetail["Type"] = ctype.Name;
            actionDetail["TypeTitle"] = ctype.GetTitle();

            string  nonPath;
            actionDetail["ActionURL"] = GenerateActionLink(GetDefaultDatabase(), rowPath, act, out nonPath, originalURI, true, parameters, false);
            actionDetail["ActionLink"] = GenerateActionLink(GetDefaultDatabase(), rowPath, act, out nonPath, originalURI, false, parameters, false);
            if (act.SamePage)
                actionDetail["ActionJS"] = "showActionOnScreen('" + actionDetail["ActionURL"].ToString() + "')";
            else actionDetail["ActionJS"] = "window.location = '" + actionDetail["ActionURL"].ToString() + "'";
            actionDetail["ActionTitle"] = RemoveSquareBrackets(nonPath);
            actionDetail["ActionID"] = act.ID;

            if (includeSubMenu)
            {

                // Sub-menu links use the friendly path and appear only for admins or when no user
                // is set.
                if ((Radeo.Utilities.Utility.ActionSender.User) == null || (Radeo.Utilities.Utility.ActionSender.User).IsAdmin)

					GenerateActionSubMenu(actionDetail, friendlyPath.ToString(), act.ID);
				
            }

            int iconX;
            int iconY;

            string icon = GetIconRef(act.SmallIcon, out iconX, out iconY, "BF7B0B");
            actionDetail["ActionSmallIconX"] = iconX.ToString();
            actionDetail["ActionSmallIconY"] = iconY.ToString();

            string dim = "16";

            actionDetail["ActionSmallIconHtml"] = (icon == "" ? "<div style='display: inline-block; width: " + dim + "px; height:" + dim + "px'>&nbsp;</div>" : icon);
            actionDetail["IsDesktop"] = !(parameters.IsMobile);

            icon = GetIconRef(act.SmallIcon, out iconX, out iconY, null);
            actionDetail["ActionSmallIconHtmlPng"] = (icon == "" ? "<div style='display: inline-block; width: " + dim + "px; height:" + dim + "px'>&nbsp;</div>" : icon);

            return nonPath;
        }

        /// <summary>
        /// Turns an eight-character icon code into HTML that shows one 16-pixel cell of the
        /// smallicons sprite. The first four characters are the column and the next four the row.
        /// "00030002" gives iconX 3 and iconY 2, so the image is shifted by -48 and -32 pixels. An
        /// empty code yields "" with both coordinates -1. A code that is too short or not numeric
        /// raises an ApplicationException naming the code.
        /// </summary>
        internal static string GetIconRef(string iconCode, out int iconX, out int iconY, string backColor)
        {
            string ret = null;
            try
            {
                iconX = -1;
                iconY = -1;

                if (String.IsNullOrEmpty(iconCode))
                {
                    return "";
                }

                iconX = Int32.Parse(iconCode.Substring(0, 4));
                iconY = Int32.Parse(iconCode.Substring(4, 4));

                // The offsets are negative because the image is moved left and up inside a
                // clipping box of 16 by 16 pixels.
                int cx = -(iconX * 16);
                int cy = -(iconY * 16);

                string img = "smallicons.png.aspx";

                string dim = "16";

                ret = "<div style=\"display: inline-block; position:relative; top: 0px; overflow: hidden; width: " + dim + "px; height: " + dim + "px; padding: 0px; margin: 0px\">" +
                        "<img id=\"iconview\" src=\"" + img + "\" style=\"border:none; margin: 0 0 0 0; padding: 0 0 0 0; position: relative; left:" + cx.ToString() + "px; top:" + cy.ToString() + "px\"></div>";
            }
            catch (Exception ex)
            {
                throw new ApplicationException("The icon reference " + iconCode + " is not valid: " + ex.Message);
            }

            return ret;
        }


        #endregion

        #region Reports Generation

        /// <summary>
        /// Builds the report menu: a Link to reportlist.aspx, ContextReports for the query levels
        /// plus optional spreadsheet and XML exports, and GlobalReports from the type-less
        /// services. Without includeSubMenu only the Link is returned and hasReports stays false.
        /// hasReports becomes true when any context or global report is added; the export entries
        /// do not set it.
        /// </summary>
        public XmlInfoSet GenerateReportsMenu(
            WebPageInstance ins, string view, string focus, string axView, bool showContext,
            string originalURI, WebViewServer.ExpandedQueryResult queryResult, // evaluation of XPath
            out bool hasReports,
            DbfRequestParams parameters, bool includeSubMenu, bool includeXmlExport,
            bool includeParents)
        {


            hasReports = false;

            WebPageInstance.ViewConfig pi = GetView(ins, view);

            XmlInfoSet root = new XmlInfoSet();

            root["Link"] = parameters.ToUrl("reportlist.aspx");

            if (!includeSubMenu)
                return root;

            WebPath path = null;

            if (focus != null)
                path = WebPath.ParseAbsPath(focus); 


            ComplexType ctype;

            string backup = originalURI;

            var xp = CreateXPathFromWebPath(ins, view, path, out ctype);

            // originalURI is replaced by the URL built for the XPath of the focus, so the report
            // links and the XML export below start from that URL rather than from the request URI.
            originalURI = CreateURLForXPath(xp, true, parameters).ToUrl().ToString();

            XmlSequence reportsContext = new XmlSequence();

            root["ContextReports"] = reportsContext;

            if (showContext)
            {
                Hashtable reportsSeen = new Hashtable();

                // Each level contributes reports unless includeParents is false, in which case
                // only the first level is used.
                if (queryResult != null)
                    foreach (ExpandedQueryResult.QueryResult subRes in queryResult.Levels)
                    {
                        IDataSourceNode lastRow = (subRes.Seq == null || subRes.Seq.Count == 0) ? null : subRes.Seq.ItemAt(1) as IDataSourceNode;
                        
                        string rowPath = null;
                        ComplexType ctypeS = null;

                        // Reduces the level's path to its ID predicates before it becomes rowPath.
                        subRes.Path.LeaveOnlyIDPredicates();

						rowPath = subRes.Path.ToString(); 

						ctypeS = subRes.Type;

                        CPathExpression friendlyPath = subRes.Path;

						if (includeSubMenu)
						{
							QueryExpressions baseObj = new QueryExpressions();

							baseObj.Host = host;

							friendlyPath = QueryExpressions.Functions.GetFriendlyPath(baseObj, subRes.Path);
						}
               
                        

                        TypeServices ts = host.GetTypeServices(ctypeS);

                        if (rowPath != null && ts != null && ts.Reports != null)
                            foreach (TypeServices.Report rep in ts.Reports)
                            {

                                if (rep.VerifyUserRoles () == false) continue;

                                // List reports go with paths whose last step has no ID; record
                                // reports go with paths that end in an ID.
                                if (rep.ForList && subRes.Path.GetLastPathItem().GetIDPredicate() != null) continue;
                                if (!rep.ForList && subRes.Path.GetLastPathItem().GetIDPredicate() == null) continue;

                                // Unlike actions, a report is shown without evaluating its
                                // condition whenever the level has no sample row.
                                if (lastRow == null || EvaluateVisibility(null, "report " + rep.Location, rep.Condition, lastRow, subRes.Path, ref rep.ConditionPCode,true))
                                {
                                    XmlInfoSet report = new XmlInfoSet();

                                    int iconX;
                                    int iconY;

                                    string icon = GetIconRef(rep.SmallIcon, out iconX, out iconY, "FDFDFD");
                                    report["ReportSmallIconX"] = iconX.ToString();
                                    report["ReportSmallIconY"] = iconY.ToString();
                                    report["ReportSmallIconHtml"] = (icon == "" ? "&nbsp;" : icon);

                                    if (includeSubMenu)
                                    GenerateReportSubMenu(report, friendlyPath.ToString(), rep.ID, false);

                                    string dim = "16";
                                    icon = GetIconRef(rep.SmallIcon, out iconX, out iconY, null);
                                    report["ReportSmallIconHtmlPng"] = (icon == "" ? "<div style='display: inline-block; width: "+dim+"px; height:"+dim+"px'>&nbsp;</div>" : icon);

                                    string text, url;
                                    report["ReportLink"] = GenerateReportLink(ins, rowPath, view, rep, out text, originalURI, parameters, false, out url);
                                    report["ReportURL"] = url;
                                    report["ReportID"] = rep.ID;
                                    report["ReportTitle"] = text;

                                    // Titles seen at an earlier level are skipped, so the first
                                    // level that offers a report wins.
                                    if (!reportsSeen.Contains(text))
                                    {
                                        reportsContext.Add(report);
                                        reportsSeen[text] = true;

                                        hasReports = true;
                                    }
                                }
                            }

                        if (!includeParents) break;
                    }
            }

            XmlInfoSet cust = new XmlInfoSet();

            string txIUrl = null;
             
            // Spreadsheet export is offered when there is no focus or when the focus is a list.
            if (path == null || path.IsList)
            {
                cust["ReportTitle"] = "Export To Spreadsheet";
                // The parameters are cloned before the focus is set, so the caller's object is not
                // changed; the global report links below are also built from this clone.
                parameters = parameters.Clone();

                parameters.SetFocus(focus);

                string oogg = parameters.ToUrl();

                // The current page URL is pointed at dataview.tsv.aspx, whichever of the three
                // list pages it names.
                txIUrl = oogg.Replace("dataview.aspx", "dataview.tsv.aspx");
                txIUrl = txIUrl.Replace("gotolist.aspx", "dataview.tsv.aspx");
                txIUrl = txIUrl.Replace("reportlist.aspx", "dataview.tsv.aspx");

                cust["ReportLink"] = CreateLink(txIUrl, "Export To Spreadsheet");
                cust["ReportURL"] = txIUrl;
                cust["ReportID"] = "ExportToSpreadsheet";
                cust["ReportSmallIconHtmlPng"] = "<div style='display: inline-block; width: 16px; height:16px'>&nbsp;</div>";

                if (includeSubMenu)
                {

                    QueryExpressions baseObj = new QueryExpressions();

                    baseObj.Host = host;

                    if (queryResult != null)
                    {
                        CPathExpression friendlyPath = QueryExpressions.Functions.GetFriendlyPath(baseObj,
                            queryResult.MainResult.Path);

                        GenerateReportSubMenu(cust, friendlyPath.ToString(), "ExportToSpreadsheet", true);
                    }
                }

                // The entry is listed only when the project configuration allows it or the user is
                // an admin.
                if (((ObleRen.Workspace.ProjectConfig)(object)(host.VersionInfo)).ExportSpreadsheetRep || Radeo.Utilities.Utility.ActionSender.User.IsAdmin)
                    reportsContext.Add(cust);

                // A fresh set is needed because the XML export below reuses the cust variable.
                cust = new XmlInfoSet();
            }

            if (includeXmlExport)
            {
                cust["ReportTitle"] = "Export To XML";

                // Built from the XPath URL set earlier, pointed at admintools_dlx.aspx and given
                // the txn format and the files flag.
                txIUrl = originalURI.Replace("dataview.aspx", "admintools_dlx.aspx");

                txIUrl += "&_format=txn&files=true";
                cust["ReportLink"] = CreateLink(txIUrl, "Export To XML");
                cust["ReportURL"] = txIUrl;
                cust["ReportID"] = "ExportToXML";
                cust["ReportSmallIconHtmlPng"] = "<div style='display: inline-block; width: 16px; height:16px'>&nbsp;</div>";

                if (((ObleRen.Workspace.ProjectConfig)(object)(host.VersionInfo)).ExportXmlRep || Radeo.Utilities.Utility.ActionSender.User.IsAdmin)
                    reportsContext.Add(cust);
            }

            XmlSequence reports = new XmlSequence();

            root["GlobalReports"] = reports;

            root["LabelOtherReports"] = ConstantList.LabelOtherReports.ToString();

            // Global reports are filtered by role only; no condition or path shape applies to
            // them.
            TypeServices serv = host.GetTypeServices(null);

            if (serv != null && serv.Reports != null)
            {
                foreach (TypeServices.Report rep in serv.Reports)
                {
                    if (rep.VerifyUserRoles() == false) continue;

                    XmlInfoSet report = new XmlInfoSet();

                    int iconX;
                    int iconY;

                    string icon = GetIconRef(rep.SmallIcon, out iconX, out iconY, "DAE0EE");
                    report["ReportSmallIconX"] = iconX.ToString();
                    report["ReportSmallIconY"] = iconY.ToString();
                    report["ReportSmallIconHtml"] = (icon == "" ? "&nbsp;" : icon);

                    if (includeSubMenu)
                    GenerateReportSubMenu(report, "/", rep.ID, false);

                    icon = GetIconRef(rep.SmallIcon, out iconX, out iconY, null);
                    string dim = "16";
                    report["ReportSmallIconHtmlPng"] = (icon == "" ? "<div style='display: inline-block; width: "+dim+"px; height:"+dim+"px'>&nbsp;</div>" : icon);

                    string text, url;
                    report["ReportLink"] = GenerateReportLink(ins, null, view, rep, out text, originalURI, parameters, true, out url);

                    report["ReportURL"] = url;
                    report["ReportID"] = rep.ID;
                    report["ReportTitle"] = text;

                    hasReports = true;
                    reports.Add(report);
                }

                // HasGlobalReports is set only when global report services exist; otherwise the
                // key is left unset.
                if(reports.Count == 0)
                    root["HasGlobalReports"] = false;
                else root["HasGlobalReports"] = true;
            }

            return root;
        }

        #endregion
    #endregion
    }
}
