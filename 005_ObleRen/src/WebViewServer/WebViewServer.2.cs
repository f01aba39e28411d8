/*
 * Keeps a search index in step with database changes and records those changes for later
 * collection, rebuilding the whole index on a repeating host timer. It also starts the web server,
 * builds the control's tabbed panel and logs messages. Path expressions are turned into data-view
 * request parameters: the first step names the view, the ID predicates form a slash-separated
 * focus, and the last step's other predicate items become a filter field and value. A pending
 * action also gets its submission status tags. ProcessTransactionNotifications does nothing while
 * a full rebuild holds the buildingSearchIndex flag.
 */
namespace WebViewServer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Globalization;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;

    using ZenriNex;
    using AppSharp.XAML;
    using AppSharp;
    using AppSharp.TextProcessing;
    using ObleRen;
    using Radeo.Utilities;

    public partial class WebViewServer : UserControl, IXAMLItem, ICeliumClient, IWebServerHost, ZenriNex.IHasDependentModules, ZenriNex.ISupportsUserSettings, ZenriNex.IHasPathInterest, ZenriNex.ISupportsInitDone, ZenriNex.ICeliumCloseNotification {

        #region ICeliumClient Members

        /// <summary>
        /// Swaps in a fresh list and hands the old one to the caller, so each recorded batch is
        /// returned once and recording goes on into the new list.
        /// </summary>
        internal List<MessageBatch> GetRecordedNotifications() {
            List<MessageBatch> ret = this.recordedNotifications;
            this.recordedNotifications = new List<MessageBatch>();
            return ret;
        }

        /// <summary>
        /// Update the search index from the changes and record the notifications when requested.
        /// </summary>
        private void ProcessTransactionNotifications(List<MessageBatch> txns) {
            // During a full rebuild the batches are neither indexed nor recorded, because the
            // rebuild is already reading the database.
            if (this.buildingSearchIndex)
                return;
            if (this.searchEngine != null) {
                // The session comes from an "as" cast, so it is null when the resolved object is
                // not an IQuerySourceSession. Each change is matched against delete, new and
                // value-change in turn, and any other change type is left out of the index.
                var dbSession = this.host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
                foreach (var txn in txns) {
                    foreach (var change in txn.Changes.Changes) {
                        if (change.ChangeType == ChangeType.Delete)
                            this.searchEngine.DeleteDoc(this.QualifyFile(""), this.host, change.CompiledPath, dbSession);
                        if (change.ChangeType == ChangeType.New)
                            this.searchEngine.NewDoc(this.QualifyFile(""), this.host, change.CompiledPath, change.Value, dbSession);
                        if (change.ChangeType == ChangeType.ChangeValue)
                            this.searchEngine.RefreshDoc(this.QualifyFile(""), this.host, change.CompiledPath, dbSession);
                    }
                }
            }
            // Batches are kept only in record or test mode, and they stay in the list until
            // GetRecordedNotifications takes them.
            if (this.RecordTransactions || this.RunningTest) {
                this.recordedNotifications.AddRange(txns);
            }
        }

        /// <summary>
        /// Timer callback that re-arms itself in the inner finally, so the check repeats even after
        /// an early return or a failed build. Errors in reading the stat file or parsing its date
        /// are logged by the outer catch.
        /// </summary>
        private void CreateSearchIndex(object sender, EventArgs args) {
            try {
                if (this.buildingSearchIndex)
                    return;
                if (!((Workspace)this.host).ProjConfig.SearchEnabled) {
                    return;
                }
                string searchTitle = ((Workspace)this.host).ProjConfig.Title;

                DateTime lastBuild = DateTime.MinValue;
                try {
                    string statFile = Path.Combine(this.host.GetAppPath(), "searchindexstat.dat");
                    if (File.Exists(statFile)) {
                        var text = File.ReadAllText(statFile);
                        lastBuild = DateTime.Parse(text, CultureInfo.InvariantCulture.DateTimeFormat);
                    }

                    // A full build runs only while lastBuild is still MinValue, which happens when
                    // the stat file does not exist.
                    if (lastBuild == DateTime.MinValue) {
                        // Set before the build and cleared in finally, so a failed build does not
                        // leave change notifications blocked.
                        this.buildingSearchIndex = true;
                        try {
                            DateTime t0 = DateTime.Now;
                            try {
                                this.InitializeSearchEngine();
                                this.searchEngine.Index.BuildIndex(this.QualifyFile(""), this.host, this.host.Resolve(GetDefaultDatabase()) as IQuerySourceSession);
                            } catch (Exception ex) {
                                this.host.DebugTrace("SearchEngine", "Error rebuilding search index: " + ex.ToString());
                            }
                            // adjust the next rebuild time based the the last rebuild time:
                            TimeSpan delta = DateTime.Now - t0;
                            // The next build time is five times the build's length, with a floor
                            // of one hour. A 30-minute build gives 0.5, is raised to 1, then
                            // multiplied to give now plus 5 hours. A 2-hour build gives now plus
                            // 10 hours.
                            double offsetHours = delta.TotalHours;
                            if (offsetHours < 1)
                                offsetHours = 1;
                            offsetHours *= 5;
                            DateTime next = DateTime.Now.AddHours(offsetHours);
                            // Written in invariant culture so that DateTime.Parse above reads it
                            // back the same way on any locale.
                            File.WriteAllText(statFile, next.ToString(CultureInfo.InvariantCulture.DateTimeFormat));
                        } finally {
                            this.buildingSearchIndex = false;
                        }
                    }
                }
                finally {
                    host.SetUpTimer(60, this.CreateSearchIndex);
                }
            } catch (Exception e) {
                this.host.DebugTrace("SearchEngine", "Failed to build search index: " + e.ToString());
            }
        }

        #endregion
        public void StartServer() {
            
            // The port comes from user settings only when settings were loaded and auto-start is
            // on; otherwise the saved WebServerPort is used.
            if (this.userSettings != null && this.AutoStartServer) {
                this.server = new WebServer(this.host, this.userSettings.PortNumber, this);
            }
            else {
                // This handles the situation where we are restarting ObleRen from meta project.
                // The webserver will be restarted but the user settings would not have been read again.
                // Hence the necessity of saving the WebServerPort.

                this.server = new WebServer(this.host, this.WebServerPort, this);
            }

            // force xaml files to be re-merged:
            this.instanceXaml = null;
        }

        private void InitializeComponent() {
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.generalPage = new System.Windows.Forms.TabPage();
            this.AvailableCheckbox = new System.Windows.Forms.CheckBox();
            this.startServerButton = new System.Windows.Forms.Button();
            this.logPage = new System.Windows.Forms.TabPage();
            this.logListBox = new System.Windows.Forms.ListBox();
            this.dataPage = new System.Windows.Forms.TabPage();
            this.dataTextBox = new System.Windows.Forms.TextBox();
            this.clearCacheButton = new System.Windows.Forms.Button();
            this.mainTabs.SuspendLayout();
            this.generalPage.SuspendLayout();
            this.logPage.SuspendLayout();
            this.dataPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabs
            // 
            this.mainTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabs.Controls.Add(this.generalPage);
            this.mainTabs.Controls.Add(this.logPage);
            this.mainTabs.Controls.Add(this.dataPage);
            this.mainTabs.Location = new System.Drawing.Point(1, 28);
            this.mainTabs.Name = "mainTabs";
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(400, 290);
            this.mainTabs.TabIndex = 0;
            // 
            // generalPage
            // 
            this.generalPage.Controls.Add(this.AvailableCheckbox);
            this.generalPage.Controls.Add(this.clearCacheButton);
            this.generalPage.Controls.Add(this.startServerButton);
            this.generalPage.Location = new System.Drawing.Point(4, 22);
            this.generalPage.Name = "generalPage";
            this.generalPage.Size = new System.Drawing.Size(392, 264);
            this.generalPage.TabIndex = 0;
            this.generalPage.Text = "Control";
            // 
            // AvailableCheckbox
            // 
            this.AvailableCheckbox.AutoSize = true;
            this.AvailableCheckbox.Checked = true;
            this.AvailableCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AvailableCheckbox.Location = new System.Drawing.Point(19, 68);
            this.AvailableCheckbox.Name = "AvailableCheckbox";
            this.AvailableCheckbox.Size = new System.Drawing.Size(129, 17);
            this.AvailableCheckbox.TabIndex = 1;
            this.AvailableCheckbox.Text = "Web Server Available";
            this.AvailableCheckbox.UseVisualStyleBackColor = true;
            this.AvailableCheckbox.CheckedChanged += new System.EventHandler(this.AvailableCheckbox_CheckedChanged);
            // 
            // startServerButton
            // 
            this.startServerButton.Location = new System.Drawing.Point(17, 18);
            this.startServerButton.Name = "startServerButton";
            this.startServerButton.Size = new System.Drawing.Size(87, 32);
            this.startServerButton.TabIndex = 0;
            this.startServerButton.Text = "Start Server";
            this.startServerButton.Click += new System.EventHandler(this.startServerButton_Click);
            // 
            // logPage
            // 
            this.logPage.Controls.Add(this.logListBox);
            this.logPage.Location = new System.Drawing.Point(4, 22);
            this.logPage.Name = "logPage";
            this.logPage.Size = new System.Drawing.Size(392, 264);
            this.logPage.TabIndex = 1;
            this.logPage.Text = "Log";
            // 
            // logListBox
            // 
            this.logListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.logListBox.Location = new System.Drawing.Point(5, 23);
            this.logListBox.Name = "logListBox";
            this.logListBox.Size = new System.Drawing.Size(383, 238);
            this.logListBox.TabIndex = 0;
            // 
            // dataPage
            // 
            this.dataPage.Controls.Add(this.dataTextBox);
            this.dataPage.Location = new System.Drawing.Point(4, 22);
            this.dataPage.Name = "dataPage";
            this.dataPage.Size = new System.Drawing.Size(392, 264);
            this.dataPage.TabIndex = 2;
            this.dataPage.Text = "Data";
            // 
            // dataTextBox
            // 
            this.dataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataTextBox.Location = new System.Drawing.Point(4, 7);
            this.dataTextBox.Multiline = true;
            this.dataTextBox.Name = "dataTextBox";
            this.dataTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataTextBox.Size = new System.Drawing.Size(383, 251);
            this.dataTextBox.TabIndex = 0;
            this.dataTextBox.WordWrap = false;
            // 
            // clearCacheButton
            // 
            this.clearCacheButton.Location = new System.Drawing.Point(19, 105);
            this.clearCacheButton.Name = "clearCacheButton";
            this.clearCacheButton.Size = new System.Drawing.Size(87, 32);
            this.clearCacheButton.TabIndex = 0;
            this.clearCacheButton.Text = "Clear Cache";
            this.clearCacheButton.Click += new System.EventHandler(this.clearCacheButton_Click);
            // 
            // WebViewServer
            // 
            this.Controls.Add(this.mainTabs);
            this.Name = "WebViewServer";
            this.Size = new System.Drawing.Size(402, 319);
            this.mainTabs.ResumeLayout(false);
            this.generalPage.ResumeLayout(false);
            this.generalPage.PerformLayout();
            this.logPage.ResumeLayout(false);
            this.dataPage.ResumeLayout(false);
            this.dataPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #region ISupportsInitDone Members

        public void FinishedSetup(System.IServiceProvider host) {
        }

        #endregion

        private void startServerButton_Click(object sender, EventArgs e) {
            this.StartServer();
        }

        public void Log(String text) {

            // The list box is filled only when not running as a server, but every message still
            // goes to the host debug trace.
            if (!Platform.Instance.RunningInServer)
                logListBox.Items.Add(text);

            this.host.DebugTrace(this.GetType().Name, text);
        }

        #region URL generation helpers
        /// <summary>
        /// Works on a clone of the given parameters, or on new ones when null, so the caller's
        /// object is never changed. Editing fields are stripped before the view and focus are set.
        /// </summary>
        public static DbfRequestParams CreateURLForXPath(string xpath, bool assumePrimaryKeyIsID, DbfRequestParams parameters) {
            DbfRequestParams requestParams = null;
            if (parameters != null) {
                requestParams = parameters.Clone();
            } else {
                requestParams = new DbfRequestParams();
            }
            requestParams.RemoveEditingFields();
            
            try {
                CPathExpression pathExp = CPathExpression.Compile(xpath);
                // The first path step names the view, so an expression with no steps fails here.
                string viewName = pathExp.Path[0].Name;

                requestParams.SetView(viewName);

                //now let's come up with the point and filter now:
                String outViewName = null;
                string focusFields = GetFocusParameterFromPath(requestParams, pathExp, out outViewName);

                requestParams.SetFocus(focusFields);

            } catch (Exception) {
                throw;
            }
            return requestParams;
        }

        /// <summary>
        /// Builds the focus from the ID predicates along the path. For Orders[ID=5]/Lines[ID=7] the
        /// result is "/5/Lines/7": the first step adds only its ID, and each later step adds its
        /// name and then its ID. A path with no predicates leaves just "/", which is turned into
        /// "".
        /// </summary>
        private static string GetFocusParameterFromPath(DbfRequestParams req, CPathExpression path, out String viewName) {
            StringBuilder sb = new StringBuilder();
            bool first = true;

            string delim = "/";

            viewName = path.Path.Length > 0 ? path.Path[0].Name : null;

            for (int i = 0; i < path.Path.Length; i++) {
                sb.Append(delim);

                if (!first) {
                    sb.Append(path.Path[i].Name);
                    sb.Append(delim);
                }

                if (path.Path[i].HasPredicate()) {
                    if (path.Path[i].GetIDPredicate() != null) {
                        // Only the ID value goes into the focus; all other predicate items can
                        // reach only the filter on the last step.
                        string idString = path.Path[i].Predicate.GetValue("ID").ToString();
                        sb.Append(idString);
                    }

                    // The filter is set only from the last step, and only when the request has no
                    // pdfilter set already.
                    if (i == path.Path.Length - 1) {
                        //last predicate...
                        if (req == null || (req != null && !req.IsSet(DbfRequestParams.Field.pdfilter))) {
                            //no predicate detail filter, so we need a filter
                            String filterField = "";
                            String filterValue = "";

                            if (path.Path[i].GetPredicate().Items != null) {
                                foreach (CPathPredicateItem it in path.Path[i].GetPredicate().Items) {
                                    // Items are used only when a request object is given. With a
                                    // null req nothing is added, so no filter is set.
                                    if (it.LHS != "ID" && req != null) {
                                        String subRefp = it.LHS;

                                        // A nested reference is written as "LHS/SubLHS" in the
                                        // filter field.
                                        if (it.SubRef != null) {
                                            subRefp = subRefp + "/" + it.SubRef.LHS;
                                        }

                                        filterField += filterField == "" ? subRefp : filterDelim + subRefp;
                                        
                                        object val = it.RHS;
                                        // Values that are path expressions or that contain "[" are
                                        // made URI-safe so they pass through the query string
                                        // intact.
                                        if (val is CPathExpression || val.ToString().Contains("[")) {
                                            val = AppSharp.TextProcessing.TextMerger.URISafe(val.ToString());
                                        }
                                        filterValue += filterValue == "" ? val.ToString() : filterDelim + val.ToString();
                                    }
                                }
                            }

                            if (filterField != "") {
                                req.Set(DbfRequestParams.Field.FilterField, filterField);
                                req.Set(DbfRequestParams.Field.FilterValue, filterValue);
                            }
                        }
                    }
                }
                first = false;
            }
            string focus = sb.ToString();

            if (focus == delim)
                focus = "";

            return focus;
        }
        #endregion

        /// <summary>
        /// Build the data view URL for the given path.
        /// </summary>
        public static string CreateURLForXPath(string xpath, bool assumePrimaryKeyIsID, params QueryView[] qviews) {
            // An empty path gives an empty string rather than a bare dataview.aspx link.
            if (String.IsNullOrEmpty(xpath))
                return "";
            // Starts from new, empty parameters, so the query string holds only what the path
            // itself supplies.
            return "dataview.aspx?" + CreateURLForXPath(xpath, assumePrimaryKeyIsID, new DbfRequestParams(new Hashtable())).ToQueryParams();
        }

        #region Create Action Tags
        /// <summary>
        /// Writes the submission status under the "submissionText" key of the tags.
        /// </summary>
        private void GeneratePendingActionTags(WebPageInstance.ViewConfig config, XmlInfoSet tags, string origUrl, bool isEdit, bool hasInput) {
            
            XmlInfoSet submissionInfo = new XmlInfoSet();
           
            tags["submissionText"] = submissionInfo;
            submissionInfo["complete"] = false;
            submissionInfo["statusText"] = "Ready to send...";
            submissionInfo["submitUrl"] = "runaction.aspx";
            // When the action has input, sending is disabled while editing; without input it is
            // always enabled.
            if (hasInput) {
                submissionInfo["enabled"] = !isEdit;
            } else {
                submissionInfo["enabled"] = true;
            }
            submissionInfo["origUrl"] = origUrl;
            submissionInfo["hasInput"] = hasInput;
        }
        #endregion
    }
}
