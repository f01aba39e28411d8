/*
 * Tests of the desktop tools, each run on its own DesktopHost, some with a callback that sets up
 * the workspace before the host starts. A test either adds views and user settings and then calls
 * LoadPlugins, or turns on a feature in the project settings. It then waits for a result or pumps
 * messages before asserting. StockCheckPlugin is the add-in loaded from this test assembly's own
 * path. Its Start and Edit write to the AppDomain data slot "desktop-addin", which the add-in test
 * reads. The tray test reaches the pop-up through the tray holder and then drives a WindowManager
 * dialog from a WhenShown callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ObleRen;
using Xunit;
using Cyvovex.AddIns;
using ZenriNex;
using DbfServerHost = Tests.WebProgram.DbfServerHost;

namespace Tests.Desktop
{
	// A system add-in as SystemPluginCtl finds one in a library: the type that implements ISystemPlugin.
	public class StockCheckPlugin : ISystemPlugin
	{
		// the library is loaded again by its path, so the calls are noted in the domain, not in statics
		public void Initialize(IQueryEngineHost host) { }
		/// <summary>
		/// Start and Edit overwrite the same slot, so the add-in test must read "started" before it
		/// clicks the menu item and "edited" after.
		/// </summary>
		public void Start() { AppDomain.CurrentDomain.SetData("desktop-addin", "started"); }
		public void Stop() { }
		public void Edit() { AppDomain.CurrentDomain.SetData("desktop-addin", "edited"); }
		/// <summary>
		/// This title is the text the add-in test looks for under the File menu.
		/// </summary>
		public string Title { get { return "Stock Check"; } }
		public bool SupportsEdit { get { return true; } }
	}

	// The desktop's tools: the update check, add-ins, the tray pop-up and the window manager.
	public class DesktopToolsJobs
	{
		/// <summary>
		/// A data source on the "SqlAdapter" store for Application records at /Applications. Both
		/// grids in the tray test embed it, and the window manager then lists "SqlAdapter" as a
		/// node.
		/// </summary>
		const string Applications = "<DataSource><Connection Source=\"SqlAdapter\" TypeName=\"Application\" Path=\"/Applications\"/></DataSource>";

		/// <summary>
		/// Looks only at the menu's direct children and compares their text with ampersands
		/// removed, so "&amp;File" matches "File". It returns null when nothing matches, and the
		/// click on the result then fails with a NullReferenceException.
		/// </summary>
		static MenuItem Item(Menu menu, string text)
		{
			foreach (MenuItem item in menu.MenuItems)
				if (item.Text.Replace("&", "") == text)
					return item;
			return null;
		}

		[Fact]
		public void WithoutANetworkTheUpdateCheckReportsThatItCouldNotReachTheServer()
		{
			List<string> alerts = new List<string>();
			// the project publishes its updates (a setting points at 127.0.0.1, where nothing listens)
			int port = DbfServerHost.FreePort();
			using (DesktopHost host = new DesktopHost(ws =>
			{
				ws.ProjConfig.AutoUpdate.EnableAutoUpdates = true;
				ws.ProjConfig.AutoUpdate.UpdatesFolderUrl = "http://127.0.0.1:" + port + "/updates";
				ws.ProjConfig.AutoUpdate.FileNameWithoutExtension = "designer";
				// Only the message text is kept. The test waits until at least one alert has
				// arrived.
				ws.ShowAlert += (tag, action, title, message, techInfo, code, type, state) => alerts.Add(message);
			}))
			{
				DesktopHost.WaitFor(() => alerts.Count > 0);

				// The alert must carry both the fixed prefix and the connection failure text.
				Assert.Contains(alerts, m => m.StartsWith("Unable to check for updates, the server could not be contacted.") && m.Contains("Unable to connect to server"));
			}
		}

		[Fact]
		public void InstalledAddInsStartAndAddTheirMenus()
		{
			using (DesktopHost host = new DesktopHost())
			{
				// A marker file that touch creates when the Tools entry runs it with this path as
				// its argument.
				string ran = Path.Combine(host.Root, "tool-ran");
				SystemPluginCtl system = (SystemPluginCtl)host.AddView("<SystemPluginCtl Name=\"SystemAddIns\"/>");
				ToolsMenuPluginCtl tools = (ToolsMenuPluginCtl)host.AddView("<ToolsMenuPluginCtl Name=\"ToolAddIns\"/>");
				// the add-ins the user installed, as their user settings bring them back, then started as the
				// application manager starts them after opening the worksheet
				SystemPluginUserSettings.SystemAddIn library = new SystemPluginUserSettings.SystemAddIn();
				// The library is this test assembly, so the add-in type SystemPluginCtl finds is
				// StockCheckPlugin.
				library.ExePath = typeof(StockCheckPlugin).Assembly.Location;
				system.UserSettings = new SystemPluginUserSettings { AddIns = new[] { library } };
				ToolsMenuPluginCtlUserSettings.AddIn program = new ToolsMenuPluginCtlUserSettings.AddIn();
				program.Title = "Touch";
				program.ExePath = "/usr/bin/touch";
				program.Args = ran;
				tools.UserSettings = new ToolsMenuPluginCtlUserSettings { AddIns = new[] { program } };
				host.Workspace.LoadPlugins();

				Assert.Equal("started", AppDomain.CurrentDomain.GetData("desktop-addin"));
				Item(Item(host.Frame.Menu, "File"), "Stock Check").PerformClick();
				Item(Item(host.Frame.Menu, "Tools"), "Touch").PerformClick();
				// The Tools program runs outside the test, so the test waits for its file to
				// appear.
				DesktopHost.WaitFor(() => File.Exists(ran));

				Assert.Equal("edited", AppDomain.CurrentDomain.GetData("desktop-addin"));
				Assert.True(File.Exists(ran));
			}
		}

		[Fact]
		public void TheTrayPopUpAndTheWindowManagerListAndActivateWindows()
		{
			using (DesktopHost host = new DesktopHost(ws =>
			{
				ws.ProjConfig.SysTray.Enabled = true;
				ws.ProjConfig.SysTray.Title = "Quick View";
				ws.ProjConfig.SysTray.PopUpForm = (Container)Workspace.ConstructItem(ws, ws.PicLookup,
					"<Container Name=\"Quick\"><EmbeddedObjects><Windows><XmlGrid Name=\"QuickApps\">" + Applications + "</XmlGrid></Windows></EmbeddedObjects></Container>", null, false);
			}))
			{
				Workspace ws = host.Workspace;
				// Showing the pop-up builds it. The grid is then reached through the holder's
				// first contained object, the "Quick" container.
				host.Manager.ShowSysTrayPopUp(true);
				Container quick = (Container)ApplicationManager.SysTrayHolderInstance.Instance.ContainedObjects[0];
				Control inTray = (Control)Array.Find(quick.ContainedObjects, o => o is XmlGrid);
				// The grid's top-level control is the pop-up form itself, which is hidden here so
				// the focus call can be seen to show it again.
				SysTrayPopUp popUp = (SysTrayPopUp)inTray.TopLevelControl;
				popUp.Hide();
				// activating a window of the pop-up brings the pop-up back
				host.Manager.SetFocusToControl(inTray);

				Assert.Equal("QuickApps", inTray.Name);
				Assert.True(popUp.Visible);

				// This grid is added before the WindowManager is set up, so it is among the
				// workspace's top-level controls that Init receives.
				XmlGrid apps = (XmlGrid)host.AddView("<XmlGrid Name=\"Apps\">" + Applications + "</XmlGrid>");
				WindowManager windows = new WindowManager();
				windows.Init(host.Manager, ws, ws.TopLevelControls, null, ws.PicLookup);
				List<string> listed = new List<string>();
				// ShowDialog blocks, so the code that reads the tree, selects "Apps" and presses
				// Activate has to be registered before the dialog is shown.
				DesktopHost.WhenShown<WindowManager>(f =>
				{
					TreeView tree = (TreeView)f.Controls.Find("tree", true)[0];
					foreach (TreeNode node in tree.Nodes)
					{
						listed.Add(node.Text);
						if (node.Text == "Apps")
							tree.SelectedNode = node;
					}
					((Button)f.Controls.Find("ActivateButton", true)[0]).PerformClick();
				});
				windows.ShowDialog(host.Frame);
				// Pending messages are processed before the focus check.
				DesktopHost.Pump();

				// The tree lists the data source name as well as the grid's name.
				Assert.Contains("SqlAdapter", listed);
				Assert.Contains("Apps", listed);
				Assert.True(apps.ContainsFocus);
			}
		}
	}
}
