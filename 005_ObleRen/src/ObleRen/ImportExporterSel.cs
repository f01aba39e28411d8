/*
 * Presents a tabbed dialog for picking an import, export or report adapter, and for managing the
 * user's saved and scheduled items. Init fills three trees from the project's adapter
 * configuration through the recursive AddImporterExporters and copies the workspace's scheduled
 * items into a list box. The action buttons hand the selected node's AdapterInstance to a new
 * ImportExportManager. Schedule edits stay in the list box until SaveSchedCloseButton writes them
 * back to the workspace settings. WebLauncher is the send target for reports; it writes the output
 * to a file and opens it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZenriNex;
using static ObleRen.Workspace;


namespace ObleRen
{
	/// <summary>
	/// Dialog form; Init must be called after construction and before showing, because the handlers
	/// read the host and config fields it sets.
	/// </summary>
	public class ImportExporterSel : System.Windows.Forms.Form
	{
		private Workspace.ProjectConfig config;
		private ZenriNex.IQueryEngineHost host;
		private System.Windows.Forms.TabControl selectorTab;
		private System.Windows.Forms.TabPage importPage;
		private System.Windows.Forms.TabPage exportsPage;
		private System.Windows.Forms.TreeView importersList;

        /// <summary>
        /// Holds the array read from the workspace in Init; saving builds a new array from the list
        /// box rather than updating this one.
        /// </summary>
        private Workspace.UserOptionsConfig.ScheduledItem[] scheduledItems;

		private System.Windows.Forms.Button importButton;
		private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button exportButton;
		private System.Windows.Forms.TreeView exportersList;
		private System.Windows.Forms.Button close2Button;
		private System.Windows.Forms.TabPage reportsPage;
		private System.Windows.Forms.Button reportButton;
		private System.Windows.Forms.TreeView reportsList;
		private System.Windows.Forms.Button close3Button;
		private System.Windows.Forms.TabPage savedPage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox scheduleList;
		private System.Windows.Forms.Button SaveSchedCloseButton;
		private System.Windows.Forms.Button EditSchedButton;
		private System.Windows.Forms.Button DeleteSchedButton;
		private System.Windows.Forms.Button NewSchedButton;
		private System.Windows.Forms.Button RunNowButton;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ImportExporterSel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The host must be a Workspace, since it is cast to one to reach UserSettings and
		/// UserFilename.
		/// </summary>
		public void Init(ProjectConfig config, IQueryEngineHost host, ImportExportType defaultPage)
		{
			this.Icon = ((Form) host.GetMainWindow()).Icon;
			this.config = config;
			this.host = host;

            // The list box holds these same item objects, so the editor works on the instances the
            // settings array refers to.
            scheduledItems = ((Workspace)host).UserSettings.ScheduledItems;

            foreach (UserOptionsConfig.ScheduledItem item in scheduledItems)
            {
                scheduleList.Items.Add(item);
            }

			TreeNodeCollection importersNodes = this.importersList.Nodes;
            TreeNodeCollection exportersNodes = this.exportersList.Nodes;
            TreeNodeCollection reportsNodes = this.reportsList.Nodes;

			// Passes null for the sync tree, so sync-capable adapters get no nodes in this dialog.
			AddImporterExporters(host, importersNodes, exportersNodes, reportsNodes, null, config.ImportExporters);

            // Preselects the first root node of each tree; that node may be a group whose Tag is
            // null, and then the action button does nothing until a leaf is chosen.
            if (importersList.Nodes.Count > 0)
                importersList.SelectedNode = importersList.Nodes[0];

            if (exportersList.Nodes.Count > 0)
                exportersList.SelectedNode = exportersList.Nodes[0];

            if (reportsList.Nodes.Count > 0)
                reportsList.SelectedNode = reportsList.Nodes[0];

            // ImportExportType.Save opens the Import tab and Load opens the Export tab, matching
            // the types importButton_Click and exportButton_Click pass to Process.
            if (defaultPage == ImportExportType.Save)
                selectorTab.SelectedTab = importPage;

			if (defaultPage == ImportExportType.Load)
				selectorTab.SelectedTab = exportsPage;

			if (defaultPage == ImportExportType.Report)
				selectorTab.SelectedTab = reportsPage;
			
		}

		/// <summary>
		/// Builds the adapter trees recursively. Import and export collections must be non-null,
		/// while report and sync collections may be null to skip them. An entry with an empty
		/// Location is a group; any other entry is resolved to an adapter. For example, an adapter
		/// that can import and report, with two output files, adds two leaves to the import tree
		/// and two to the report tree.
		/// </summary>
		public static void AddImporterExporters(IQueryEngineHost host, TreeNodeCollection importersNodes, TreeNodeCollection exportersNodes, TreeNodeCollection reportsNodes, TreeNodeCollection syncNodes, ProjectConfig.ImportExporter[] importerExporters)
		{
			int count = 0;

            foreach (Workspace.ProjectConfig.ImportExporter item in importerExporters)
            {
                // A null or empty Location marks a group, which gets a parent node with a null Tag
                // in every tree that is present.
                if (item.Location == null || item.Location == "")
                {
                    TreeNode impParent = importersNodes.Add(item.GetTitle(host));
                    impParent.Tag = null;

                    TreeNode expParent = exportersNodes.Add(item.GetTitle(host));
                    expParent.Tag = null;

                    TreeNode repParent = reportsNodes == null ? null : reportsNodes.Add(item.GetTitle(host));
                    if (repParent != null)
                        repParent.Tag = null;

                    TreeNode syncParent = syncNodes == null ? null : syncNodes.Add(item.GetTitle(host));
                    if (syncParent != null)
                        syncParent.Tag = null;


                    if (item.Children != null)
                    {
                        // Children are filled into the new parent nodes, and each optional tree's
                        // collection is passed on only when that tree exists.
                        AddImporterExporters(host, impParent.Nodes, expParent.Nodes, repParent == null ? null : repParent.Nodes, syncParent == null ? null : syncParent.Nodes, item.Children);
                    }

                    // Parents left without children are removed and the rest expanded. Because
                    // nested groups are handled first, a group holding only empty subgroups is
                    // also removed.
                    foreach (TreeNode parent in new TreeNode[] { impParent, expParent, repParent, syncParent})
                    {
                        if (parent != null)
                        {
                            if (parent.Nodes.Count == 0)
                                parent.Remove();
                            else
                                parent.Expand();
                        }
                    }
                }
                else
                {
                    // Resolves the Location string through the host and casts the result;
                    // GetSettings reports through its out flags which trees this adapter belongs
                    // in.
                    ZenriNex.IExternalDataAdapter adapter = (IExternalDataAdapter)host.Resolve(item.Location);

                    bool CanImport, CanExport, setting3, PerformsReport, SetsGlobalFile, setting6, setting7, PerformsSync;
                    Schema.ComplexType settingsType;
                    Schema.ComplexType[] customElements;
                    adapter.GetSettings(out CanImport, out CanExport, out setting3, out PerformsReport, out SetsGlobalFile, out setting6, out setting7, out PerformsSync, out settingsType, out customElements);

                    foreach (string OutputFile in adapter.OutputFiles)
                    {
                        // One AdapterInstance per output file is shared by every tree node created
                        // for that file.
                        AdapterInstance properties = new AdapterInstance();
                        properties.AdapterContainer = adapter;
                        properties.Path = item.Location;
                        properties.Title = adapter.ReportTitle;

                        properties.OutputFile = OutputFile;

                        if (CanImport)
                        {
                            TreeNode node = importersNodes.Add(properties.ToString());

                            node.Tag = properties;
                            count++;
                        }

                        if (CanExport)
                        {
                            TreeNode node = exportersNodes.Add(properties.ToString());
                            node.Tag = properties;
                            count++;
                        }

                        if (PerformsReport && reportsNodes != null)
                        {
                            TreeNode node = reportsNodes.Add(properties.ToString());
                            node.Tag = properties;
                            count++;
                        }

                        if (PerformsSync && syncNodes != null)
                        {
                            TreeNode node = syncNodes.Add(properties.ToString());
                            node.Tag = properties;
                            count++;
                        }
                    }
                }
			}
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.selectorTab = new System.Windows.Forms.TabControl();
			this.importPage = new System.Windows.Forms.TabPage();
			this.importButton = new System.Windows.Forms.Button();
			this.importersList = new System.Windows.Forms.TreeView();
			this.closeButton = new System.Windows.Forms.Button();
			this.exportsPage = new System.Windows.Forms.TabPage();
			this.exportButton = new System.Windows.Forms.Button();
			this.exportersList = new System.Windows.Forms.TreeView();
			this.close2Button = new System.Windows.Forms.Button();
			this.reportsPage = new System.Windows.Forms.TabPage();
			this.reportButton = new System.Windows.Forms.Button();
			this.reportsList = new System.Windows.Forms.TreeView();
			this.close3Button = new System.Windows.Forms.Button();
			this.savedPage = new System.Windows.Forms.TabPage();
			this.SaveSchedCloseButton = new System.Windows.Forms.Button();
			this.scheduleList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.EditSchedButton = new System.Windows.Forms.Button();
			this.DeleteSchedButton = new System.Windows.Forms.Button();
			this.NewSchedButton = new System.Windows.Forms.Button();
			this.RunNowButton = new System.Windows.Forms.Button();
			this.selectorTab.SuspendLayout();
			this.importPage.SuspendLayout();
			this.exportsPage.SuspendLayout();
			this.reportsPage.SuspendLayout();
			this.savedPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// selectorTab
			// 
			this.selectorTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.selectorTab.Controls.Add(this.importPage);
			this.selectorTab.Controls.Add(this.exportsPage);
			this.selectorTab.Controls.Add(this.reportsPage);
            this.selectorTab.Controls.Add(this.savedPage);
            this.selectorTab.Location = new System.Drawing.Point(4, 6);
			this.selectorTab.Name = "selectorTab";
			this.selectorTab.SelectedIndex = 0;
			this.selectorTab.Size = new System.Drawing.Size(491, 355);
			this.selectorTab.TabIndex = 0;
			// 
			// importPage
			// 
			this.importPage.Controls.Add(this.importButton);
			this.importPage.Controls.Add(this.importersList);
			this.importPage.Controls.Add(this.closeButton);
			this.importPage.Location = new System.Drawing.Point(4, 22);
			this.importPage.Name = "importPage";
			this.importPage.Size = new System.Drawing.Size(483, 329);
			this.importPage.TabIndex = 0;
			this.importPage.Text = "Import";
			// 
			// importButton
			// 
			this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.importButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.importButton.Location = new System.Drawing.Point(294, 290);
			this.importButton.Name = "importButton";
			this.importButton.Size = new System.Drawing.Size(84, 30);
			this.importButton.TabIndex = 1;
			this.importButton.Text = "Import...";
			this.importButton.Click += new System.EventHandler(this.importButton_Click);
			// 
			// importersList
			// 
			this.importersList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.importersList.ImageIndex = -1;
			this.importersList.Location = new System.Drawing.Point(8, 9);
			this.importersList.Name = "importersList";
			this.importersList.SelectedImageIndex = -1;
			this.importersList.Size = new System.Drawing.Size(463, 262);
			this.importersList.TabIndex = 0;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.closeButton.Location = new System.Drawing.Point(387, 290);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(84, 30);
			this.closeButton.TabIndex = 1;
			this.closeButton.Text = "Close";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// exportsPage
			// 
			this.exportsPage.Controls.Add(this.exportButton);
			this.exportsPage.Controls.Add(this.exportersList);
			this.exportsPage.Controls.Add(this.close2Button);
			this.exportsPage.Location = new System.Drawing.Point(4, 22);
			this.exportsPage.Name = "exportsPage";
			this.exportsPage.Size = new System.Drawing.Size(483, 329);
			this.exportsPage.TabIndex = 1;
			this.exportsPage.Text = "Export";
			// 
			// exportButton
			// 
			this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.exportButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.exportButton.Location = new System.Drawing.Point(294, 289);
			this.exportButton.Name = "exportButton";
			this.exportButton.Size = new System.Drawing.Size(84, 30);
			this.exportButton.TabIndex = 4;
			this.exportButton.Text = "Export...";
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
			// 
			// exportersList
			// 
			this.exportersList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.exportersList.ImageIndex = -1;
			this.exportersList.Location = new System.Drawing.Point(8, 9);
			this.exportersList.Name = "exportersList";
			this.exportersList.SelectedImageIndex = -1;
			this.exportersList.Size = new System.Drawing.Size(463, 262);
			this.exportersList.TabIndex = 2;
			// 
			// close2Button
			// 
			this.close2Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.close2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.close2Button.Location = new System.Drawing.Point(387, 289);
			this.close2Button.Name = "close2Button";
			this.close2Button.Size = new System.Drawing.Size(84, 30);
			this.close2Button.TabIndex = 3;
			this.close2Button.Text = "Close";
			this.close2Button.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// reportsPage
			// 
			this.reportsPage.Controls.Add(this.reportButton);
			this.reportsPage.Controls.Add(this.reportsList);
			this.reportsPage.Controls.Add(this.close3Button);
			this.reportsPage.Location = new System.Drawing.Point(4, 22);
			this.reportsPage.Name = "reportsPage";
			this.reportsPage.Size = new System.Drawing.Size(483, 329);
			this.reportsPage.TabIndex = 2;
			this.reportsPage.Text = "Reports";
			// 
			// reportButton
			// 
			this.reportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.reportButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.reportButton.Location = new System.Drawing.Point(296, 290);
			this.reportButton.Name = "reportButton";
			this.reportButton.Size = new System.Drawing.Size(84, 30);
			this.reportButton.TabIndex = 7;
			this.reportButton.Text = "Print...";
			this.reportButton.Click += new System.EventHandler(this.reportButton_Click);
			// 
			// reportsList
			// 
			this.reportsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.reportsList.ImageIndex = -1;
			this.reportsList.Location = new System.Drawing.Point(10, 10);
			this.reportsList.Name = "reportsList";
			this.reportsList.SelectedImageIndex = -1;
			this.reportsList.Size = new System.Drawing.Size(463, 262);
			this.reportsList.TabIndex = 5;
			// 
			// close3Button
			// 
			this.close3Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.close3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.close3Button.Location = new System.Drawing.Point(389, 290);
			this.close3Button.Name = "close3Button";
			this.close3Button.Size = new System.Drawing.Size(84, 30);
			this.close3Button.TabIndex = 6;
			this.close3Button.Text = "Close";
			this.close3Button.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// savedPage
			// 
			this.savedPage.Controls.Add(this.SaveSchedCloseButton);
			this.savedPage.Controls.Add(this.scheduleList);
			this.savedPage.Controls.Add(this.label1);
			this.savedPage.Controls.Add(this.EditSchedButton);
			this.savedPage.Controls.Add(this.DeleteSchedButton);
            this.savedPage.Controls.Add(this.NewSchedButton);
            this.savedPage.Controls.Add(this.RunNowButton);
            this.savedPage.Location = new System.Drawing.Point(4, 22);
			this.savedPage.Name = "savedPage";
			this.savedPage.Size = new System.Drawing.Size(483, 329);
			this.savedPage.TabIndex = 3;
			this.savedPage.Text = "Saved & Scheduled";
			// 
			// SaveSchedCloseButton
			// 
			this.SaveSchedCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.SaveSchedCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SaveSchedCloseButton.Location = new System.Drawing.Point(382, 288);
			this.SaveSchedCloseButton.Name = "SaveSchedCloseButton";
			this.SaveSchedCloseButton.Size = new System.Drawing.Size(90, 30);
			this.SaveSchedCloseButton.TabIndex = 2;
			this.SaveSchedCloseButton.Text = "Close";
			this.SaveSchedCloseButton.Click += new System.EventHandler(this.SaveSchedCloseButton_Click);
			// 
			// scheduleList
			// 
			this.scheduleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.scheduleList.Location = new System.Drawing.Point(13, 39);
			this.scheduleList.Name = "scheduleList";
			this.scheduleList.Size = new System.Drawing.Size(367, 238);
			this.scheduleList.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(465, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "This page lets you manage saved and scheduled import/export/sync/reports.";
			// 
			// EditSchedButton
			// 
			this.EditSchedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.EditSchedButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.EditSchedButton.Location = new System.Drawing.Point(393, 81);
			this.EditSchedButton.Name = "EditSchedButton";
			this.EditSchedButton.Size = new System.Drawing.Size(76, 30);
			this.EditSchedButton.TabIndex = 2;
			this.EditSchedButton.Text = "Edit...";
			this.EditSchedButton.Click += new System.EventHandler(this.EditSchedButton_Click);
			// 
			// DeleteSchedButton
			// 
			this.DeleteSchedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.DeleteSchedButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.DeleteSchedButton.Location = new System.Drawing.Point(393, 136);
			this.DeleteSchedButton.Name = "DeleteSchedButton";
			this.DeleteSchedButton.Size = new System.Drawing.Size(76, 30);
			this.DeleteSchedButton.TabIndex = 2;
			this.DeleteSchedButton.Text = "Delete...";
			this.DeleteSchedButton.Click += new System.EventHandler(this.DeleteSchedButton_Click);
			// 
			// NewSchedButton
			// 
			this.NewSchedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.NewSchedButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.NewSchedButton.Location = new System.Drawing.Point(393, 42);
			this.NewSchedButton.Name = "NewSchedButton";
			this.NewSchedButton.Size = new System.Drawing.Size(76, 30);
			this.NewSchedButton.TabIndex = 2;
			this.NewSchedButton.Text = "New...";
			this.NewSchedButton.Click += new System.EventHandler(this.NewSchedButton_Click);
			// 
			// RunNowButton
			// 
			this.RunNowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.RunNowButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.RunNowButton.Location = new System.Drawing.Point(275, 288);
			this.RunNowButton.Name = "RunNowButton";
			this.RunNowButton.Size = new System.Drawing.Size(99, 30);
			this.RunNowButton.TabIndex = 2;
			this.RunNowButton.Text = "Run Now...";
			this.RunNowButton.Click += new System.EventHandler(this.RunNowButton_Click);
			// 
			// ImportExporterSel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(498, 364);
			this.ControlBox = false;
			this.Controls.Add(this.selectorTab);
			this.Name = "ImportExporterSel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import / Export Manager";
			this.selectorTab.ResumeLayout(false);
			this.importPage.ResumeLayout(false);
			this.exportsPage.ResumeLayout(false);
			this.reportsPage.ResumeLayout(false);
			this.savedPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Ignores clicks when nothing is selected or a group node is selected.
		/// </summary>
		private void importButton_Click(object sender, System.EventArgs e)
		{
			TreeNode node = this.importersList.SelectedNode;
			if (node == null)
				return;
			if (node.Tag == null)
				return;

			// Import it

			this.Hide();
			Close();
			Application.DoEvents();
			
			ImportExportManager imp = new ImportExportManager();

			AdapterInstance properties = (AdapterInstance) node.Tag;

			imp.Process(host, config, properties.AdapterContainer, properties.OutputFile, null, ImportExportType.Save, null);
		}

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void exportButton_Click(object sender, System.EventArgs e)
		{
			TreeNode node = this.exportersList.SelectedNode;
			if (node == null)
				return;
			if (node.Tag == null)
				return;

			// Closes the dialog first, then runs the export with the Load type on the selected
			// adapter and output file.
			Close();

			
			ImportExportManager imp = new ImportExportManager();

			AdapterInstance properties = (AdapterInstance) node.Tag;

			imp.Process(host, config, properties.AdapterContainer, properties.OutputFile, null, ImportExportType.Load, null);
		}

		private void reportButton_Click(object sender, System.EventArgs e)
		{
			TreeNode node = this.reportsList.SelectedNode;
			if (node == null)
				return;
			if (node.Tag == null)
				return;

			// Uses the long Process overload so the report runs in the foreground and is handed to
			// a WebLauncher, which opens the result.
			Close();
			ImportExportManager imp = new ImportExportManager();

			AdapterInstance properties = (AdapterInstance) node.Tag;

            string outFilename = "";
            byte[] outData = null;
            WebLauncher outputTarget = new WebLauncher();
            outputTarget.Host = host;
            object state = null;

            imp.Process(host, config, properties.AdapterContainer, properties.OutputFile, null, ImportExportType.Report, ref state, ImportExportManager.RunType.RunForeground, null, ref outData, ref outFilename, outputTarget, false, false);
		}

		/// <summary>
		/// Binds an adapter to one of its output files; the tree nodes display it through ToString.
		/// </summary>
		public class AdapterInstance
		{
			public ZenriNex.IExternalDataAdapter AdapterContainer;
			public string Path;
			public string Title;

			public string OutputFile;
			
			public override string ToString()
			{
                // For example, a Title of "Sales" and an OutputFile of "summary.html" show as
                // "Sales (summary.html)".
                return Title + " (" + OutputFile + ")";
			}
		}
        private void NewSchedButton_Click(object sender, EventArgs e)
        {
            UserOptionsConfig.ScheduledItem item = new UserOptionsConfig.ScheduledItem();

            ScheduleEditor editor = new ScheduleEditor();
            editor.Init(host);

            // A new item starts due now and, when the workspace has a user file, is tied to that
            // file's name without its directory.
            item.NextDate = DateTime.Now;
            string filename = ((Workspace)host).UserFilename;
            if (filename != null)
            {
                item.SpecificFile = System.IO.Path.GetFileName(filename);
            }

            editor.Load(item);

            // The item is added only when the editor returns OK, and the list then selects the
            // object that Save returns.
            if (editor.ShowDialog(this) == DialogResult.OK)
            {
                item = editor.Save();

                scheduleList.Items.Add(item);
                scheduleList.SelectedItem = item;

            }
        }

        private void EditSchedButton_Click(object sender, EventArgs e)
        {
            if (scheduleList.SelectedItem == null)
                return;

            UserOptionsConfig.ScheduledItem item = (UserOptionsConfig.ScheduledItem)scheduleList.SelectedItem;

            ScheduleEditor editor = new ScheduleEditor();
            editor.Init(host);
            editor.Load(item);

            if (editor.ShowDialog(this) == DialogResult.OK)
            {
                item = editor.Save();

                // The old entry is removed and the saved object inserted at the same index, so the
                // list keeps its order and shows the edited item.
                int index = scheduleList.SelectedIndex; //gets the position
                scheduleList.Items.Remove(scheduleList.SelectedItem);
                scheduleList.Items.Insert(index, item);
                scheduleList.SelectedItem = item;
            }
        }

        private void DeleteSchedButton_Click(object sender, EventArgs e)
        {
            if (scheduleList.SelectedItem == null)
                return;

            if (System.Windows.Forms.MessageBox.Show(this, "Are you sure?", "Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Removes the item only from the list box; the workspace settings change when
                // SaveSchedCloseButton is pressed.
                scheduleList.Items.Remove(scheduleList.SelectedItem);
            }
        }

        /// <summary>
        /// This is the only handler that writes the schedule list back to the workspace; closing
        /// from any other tab leaves the settings as they were.
        /// </summary>
        private void SaveSchedCloseButton_Click(object sender, EventArgs e)
        {
            // Copies the list box items into an array of ScheduledItem in their displayed order
            // and replaces the settings array with it.
            ArrayList array = new ArrayList(scheduleList.Items);
            ((Workspace)host).UserSettings.ScheduledItems = (UserOptionsConfig.ScheduledItem[])array.ToArray(typeof(UserOptionsConfig.ScheduledItem));
            this.Close();
        }

        private void RunNowButton_Click(object sender, EventArgs e)
        {
            if (scheduleList.SelectedItem == null)
                return;

            Workspace.UserOptionsConfig.ScheduledItem item = (Workspace.UserOptionsConfig.ScheduledItem)scheduleList.SelectedItem;

            ImportExportManager impexp = new ImportExportManager();
            // Runs the selected item as it stands in the list, including edits that have not yet
            // been saved to the settings.
            impexp.Process(host, item);

        }

        /// <summary>
        /// Send target that writes report output to a file and opens it with the shell; it has no
        /// settings of its own.
        /// </summary>
        public class WebLauncher : ZenriNex.ISendTarget
        {
            public ZenriNex.IQueryEngineHost Host;

            private ArrayList tempFiles = new ArrayList();

            #region ISendTarget Members

            public System.Type GetSendTargetSettingsType()
            {
                return null;
            }

            /// <summary>
            /// With no settings to edit, it returns the given config unchanged and reports no
            /// change.
            /// </summary>
            public object EditSendTargetSettings(System.Windows.Forms.IWin32Window hwnd, object config, out bool changed)
            {
                changed = false;
                return config;
            }

            /// <summary>
            /// Writes the data to a file at the suggested name, opens it, records the name and asks
            /// the host to call DeleteTempFile through its timer.
            /// </summary>
            public void Send(ZenriNex.IQueryEngineHost host, string title, byte[] data, string suggestedFilename, object settings)
            {
                // Write out the file
                System.IO.FileStream fs = System.IO.File.Create(suggestedFilename);
                fs.Write(data, 0, data.Length);
                fs.Close();

                LaunchWeb(suggestedFilename);

                // Remove the file again later
                tempFiles.Add(suggestedFilename);
                Host.SetUpTimer(300, new EventHandler(DeleteTempFile));
            }

            private void DeleteTempFile(object sender, EventArgs args)
            {
                // Deletes every file recorded so far by Send.
                foreach (string filename in tempFiles)
                {
                    System.IO.File.Delete(filename);
                }
            }

            private void LaunchWeb(string url)
            {
                // Opens the path through the shell's file association; if that throws, the path is
                // copied to the clipboard and the user is told to open it by hand.
                try
                {
                    System.Diagnostics.Process.Start(url);
                }
                catch
                {
                    // Couldn't start the process (maybe no browser registered)
                    System.Windows.Forms.Clipboard.SetDataObject(url, true);
                    MessageBox.Show(Host.GetMainWindow(), "The application was unable to launch the web browser.\r\nPlease visit the following web site:\r\n" + url + "\r\n\r\nThe URL has been placed on the clipboard. You can now paste the URL into your browser to continue.", "Browse", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            #endregion
        }
    }
}
