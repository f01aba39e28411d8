/*
 * Builds a docked list of headers and child entries from the serializable Items array, and runs
 * either a URL or a host command when an entry is clicked. The host calls FinishedSetup. That
 * method takes the image lookup and the query-engine host from the service provider before the
 * first build, so RestartOnPropertyChange has picLookup to pass to CreateItems. A click is matched
 * to a child by ID. A non-empty URL is opened after placeholder substitution; otherwise VerbTarget
 * is resolved to a command handler and Verb is executed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calrora;

namespace ObleRen
{
	[Serializable]
	public class TaskPanel : System.Windows.Forms.UserControl, ISizeConstraint, ZenriNex.IRestartable, ZenriNex.ICeliumClient, AppSharp.XAML.IXAMLItem
	{
		/// <summary>
		/// Hosted list control; its ItemClick is wired to startPanel_ItemClick in
		/// InitializeComponent.
		/// </summary>
		private calrora.StartPaneCtl startPanel;
		private calrora.ImageLookup picLookup;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Replaces %BASE% in child URLs.
		/// </summary>
		public string BaseHost;
		/// <summary>
		/// Replaces %DBF% in non-text-box child texts and in URLs.
		/// </summary>
		public string BaseName;
		/// <summary>
		/// Returned as both the minimum and the maximum width, so the width is fixed.
		/// </summary>
		public int MinimumWidth = 100;
		private ZenriNex.IQueryEngineHost host;

#region Serializable Data
		[ZenriNex.RestartOnChange()]
		public TaskPanelItem[] Items;

		[Serializable]
		public class TaskPanelItem
		{
			public string ID;
			public string Title;
			public calrora.LargeImageReference Icon;
			public bool ExpandedByDefault;
			public TaskPanelChild[] ListItems;
			
			[Serializable]
			public class TaskPanelChild
			{
				public string ID;
				public string Text;
				public calrora.ImageReference Icon;
				public bool IsTextBox;
				[ZenriNex.ObjectSource(typeof(calrora.ICommandHandler))]
				public string VerbTarget;
				[ZenriNex.InstanceReference("?TaskPanelChild/VerbTarget/$commands")]
				public string Verb;
				public string URL;
			}
		}
#endregion		

		public TaskPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.startPanel = new calrora.StartPaneCtl();
			this.SuspendLayout();

			this.startPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.startPanel.Location = new System.Drawing.Point(0, 0);
			this.startPanel.Name = "startPanel";
			this.startPanel.Size = new System.Drawing.Size(264, 424);
			this.startPanel.TabIndex = 0;
			this.startPanel.ItemClick += new StartPaneCtl.ItemClickHandler(startPanel_ItemClick);
			this.Controls.Add(this.startPanel);
			this.Name = "TaskPanel";
			this.Size = new System.Drawing.Size(264, 424);
			this.ResumeLayout(false);
		}
	
		/// <summary>
		/// Clears and rebuilds the pane. If Items is null, the pane stays empty and CreateItems is
		/// not called. If an item throws (for example, a null Icon or ListItems), an error header
		/// with the message is appended after the entries already added.
		/// </summary>
		public void RestartOnPropertyChange(object tag)
		{
			startPanel.Clear();
			try
			{
				if (Items == null)
				{
					return;
				}
				foreach (TaskPanelItem i in Items)
				{
					startPanel.AddHeader(i.ID, i.Title, i.Icon.ComID, i.ExpandedByDefault);
					foreach (TaskPanelItem.TaskPanelChild c in i.ListItems)
					{
						// Text-box children get no %DBF% substitution and no icon.
						if (c.IsTextBox)
							startPanel.AddItem(i.ID, c.ID, c.Text);
						else
							startPanel.AddItem(i.ID, c.ID, c.Text.Replace("%DBF%", BaseName), c.Icon.ComID);
					}
				}
				startPanel.CreateItems(picLookup);
			}
			catch (Exception e)
			{
				startPanel.AddHeader("Error", "Error Initializing", null, true);
				startPanel.AddItem("Error", "ErrorText", e.Message);
				startPanel.CreateItems(picLookup);
			}
		}

		int ISizeConstraint.MinimumWidth
		{ 
			get
			{
				return MinimumWidth; 
			}
		}
		public int MaximumHeight
		{ 
			get
			{
				return -1; 
			}
		}
		public int MaximumWidth
		{ 
			get
			{
				return MinimumWidth; 
			}
		}
		public int MinimumHeight
		{ 
			get
			{
				return -1; 
			}
		}

		/// <summary>
		/// The order matters: services come first, then the build, which needs picLookup.
		/// VersionInfo must be a Workspace.ProjectConfig, or the cast throws.
		/// </summary>
		public void FinishedSetup(System.IServiceProvider host)
		{
			this.picLookup = (ImageLookup)host.GetService(typeof(ImageLookup));
			this.host = (ZenriNex.IQueryEngineHost)host.GetService(typeof(ZenriNex.IQueryEngineHost));
			RestartOnPropertyChange(null);

			Workspace.ProjectConfig pc = (Workspace.ProjectConfig)this.host.VersionInfo;
			startPanel.SetBackColor(pc.ApplicationColor);
		}
		void ZenriNex.ICeliumClient.OnLoadComplete(ZenriNex.IQueryEngineHost ws)
		{
			Workspace.ProjectConfig pc = ((Workspace)ws).ProjConfig;
			startPanel.SetBackColor(pc.ApplicationColor);
		}

		/// <summary>
		/// A non-empty URL wins over Verb. The helper calls StartIE by name, so renaming StartIE
		/// breaks URL clicks.
		/// </summary>
		private void startPanel_ItemClick(object sender, string item)
		{
			foreach (TaskPanelItem i in Items)
			{
				if (i.ListItems != null)
				{
					foreach (TaskPanelItem.TaskPanelChild c in i.ListItems)
					{
						if (c.ID == item)
						{
							if (c.URL != null && c.URL.Length > 0)
							{
								Radeo.Utilities.SafeInvokeHelper.Invoke(this, "StartIE", 
									c.URL.Replace("%BASE%", BaseHost).Replace("%DBF%", BaseName));
							}
							else
							{
								ICommandHandler ch = host.Resolve(c.VerbTarget) as ICommandHandler;
								if (ch != null)
								{
									try
									{
										string description = "";
										// The description is passed by ref from an empty string,
										// and its returned value is ignored.
										ch.ExecuteCommand(c.Verb, ref description);
									}
									catch (Exception e)
									{
										host.ReportError(this, item, "Error while invoking " + item, e.Message, e.ToString(), true, null);
									}
									// Leaves only the inner child loop once a handler has run; the
									// outer loop goes on over the remaining items.
									break;
								}
							}
						}
					}
				}
			}
		}

		public void StartIE(string url)
		{
			System.Diagnostics.Process.Start(url);
		}
	}
}
