using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using DbfApp;
using DbfCode;
using ObleRen;
using Xunit;
using ZenriNex;
using Application = BribeNia.DbFramework.Schema.Application;
using Browser = Tests.WebProgram.Browser;
using DbfServerHost = Tests.WebProgram.DbfServerHost;

namespace Tests.Desktop
{
	// The desktop's hosting of applications: DbfAppTestCtl (each application of the Designer's store in
	// an AppDomain of its own) and DbfAppMon (a dbfserver for each application folder under Apps).
	public class AppHostingJobs
	{
		static string WaitForPage(int port, string page, string expected)
		{
			string body = "";
			DbfServerHost.WaitFor(() =>
			{
				try { body = new Browser(port).Get(page); }
				catch (System.Net.WebException) { }
				DesktopHost.Pump();
				return body.Contains(expected);
			}, 180);
			return body;
		}

		[Fact]
		public void TheAppTestPanelRunsAPublishedApplicationInADomainOfItsOwnAndServesIt()
		{
			using (DesktopHost host = new DesktopHost(ws =>
			{
				// the Designer's configuration and administrator, as its startup job and installation leave them
				File.WriteAllText(Path.Combine(ws.GetAppPath(), "default.xml"), "<?xml version=\"1.0\" ?>\r\n<Database xmlns=\"" + InstanceGenerator.DesignerSchemaUri +
					"\"><StandingData><AppsRoot>%APPSPATH%</AppsRoot><WebServerName>http://127.0.0.1</WebServerName><ID>" + Guid.NewGuid() + "</ID></StandingData>" +
					"<Users><UserID>admin</UserID><Password>admin</Password><FullName>Administrator</FullName><EMail>admin@example.com</EMail><Admin>true</Admin><ID>" + Guid.NewGuid() + "</ID></Users></Database>");
			}))
			{
				string bin = AppDomain.CurrentDomain.BaseDirectory;
				// publishing takes the AlleRix plugin from beside the application folder, and the page
				// templates and default logo from the folder (the program's folder holds them)
				File.Copy(Path.Combine(bin, "AlleRix.dll"), Path.Combine(host.Root, "app", "Code_AlleRix.dll"));
				foreach (string page in Directory.GetFiles(Path.Combine(bin, "apps", "Designer", "Files")))
					File.Copy(page, Path.Combine(host.Folder, Path.GetFileName(page)));
				Workspace ws = host.Workspace;
				Radeo.Utilities.UserManager.User admin;
				string error;
				Assert.True(ws.GetSecurityManager().ValidateUserEx("admin", "admin", out admin, out error, true), error);
				Radeo.Utilities.Utility.ActionSender.User = admin;
				Radeo.Utilities.Utility.ActionSender.UserName = admin.UserName;
				DbfAppTestCtl panel = null;
				try
				{
					AppObjects designer = new AppObjects();
					designer.InitializeRepository(ws, InstanceGenerator.DesignerSchemaUri);
					ActionInputTypesNewApp input = new ActionInputTypesNewApp(designer);
					input.Name = "Shop";
					input.DataStore = DataStoreTypes.InMemXML;
					ActionReturn made = ws.ExecuteAction(this, (IAction)ws.Resolve("Code_DbfSupportMod.SelectedMethods.QuickApplication"), (IQuerySourceSession)ws.Resolve("SqlAdapter"), null, input.ExportData(), new string[0], false, false);
					Assert.True(made.Successful, made.ToString());
					Application shop = designer.Queries.SqlDatabase.SelectSingleApplication(Root.Path.Applications(Application.Fields.Name, "Shop"));
					PathBuilder.ApplicationPath shopPath = Root.Path.Applications(Application.Fields.ID, shop.ID);
					CodeGen gen = new CodeGen();
					gen.App = designer;
					gen.PublishApplication(shopPath, new ActionInputTypesPublishConfig(designer));
					// the application's server: its published folder, and a port of its own on this machine
					int port = DbfServerHost.FreePort();
					ApplicationServer server = designer.Queries.SqlDatabase.SelectSingleApplicationServer(shopPath.Server());
					server.PathOfAppFiles = Path.Combine(host.Root, "Shop");
					server.UrlOfApp = "http://127.0.0.1:" + port + "/";
					designer.Queries.SqlDatabase.Update(shopPath.Server(ApplicationServer.Fields.ID, server.ID), server.GetChanges());

					panel = (DbfAppTestCtl)host.AddView("<DbfAppTestCtl Name=\"AppTest\"/>");
					panel.RefreshApplications();
					string page = WaitForPage(port, "login.aspx", "authenticate.aspx");

					Assert.Equal("Shop", ((ListView)panel.Controls.Find("appList", true)[0]).Items[0].Text);
					Assert.Contains("<h1>Shop</h1>", page);
					Assert.True(File.Exists(Path.Combine(host.Root, "Shop", "App_Code", "construction.dll")));
				}
				finally
				{
					if (panel != null)
						panel.Dispose();
					Radeo.Utilities.Utility.ActionSender = new Radeo.Utilities.Utility.ActionState();
				}
			}
		}

		[Fact]
		public void TheApplicationMonitorListsAnApplicationAndStartsADbfserverForIt()
		{
			using (DesktopHost host = new DesktopHost())
			{
				// an application folder as DbfAppMon finds them under Apps: app.ini, Files/logo.png
				// and the page templates the Designer's folder ships (beside the program, from dbfserver)
				string bin = AppDomain.CurrentDomain.BaseDirectory;
				string app = Path.Combine(host.Folder, "Apps", "Shop");
				Directory.CreateDirectory(Path.Combine(app, "Files"));
				foreach (string page in Directory.GetFiles(Path.Combine(bin, "apps", "Designer", "Files")))
					File.Copy(page, Path.Combine(app, "Files", Path.GetFileName(page)));
				File.Copy(Path.Combine(app, "Files", "defaultlogo.png"), Path.Combine(app, "Files", "logo.png"));
				int port = DbfServerHost.FreePort();
				File.WriteAllText(Path.Combine(app, "app.ini"), "port=" + port + "\r\nappName=Shop\r\nappTitle=Shop Server\r\n");
				DbfAppMon monitor = (DbfAppMon)host.AddView("<DbfAppMon Name=\"Monitor\"/>");
				try
				{
					// as its watcher does for a folder whose app.ini changes
					monitor.StartApplication(bin, bin, app);
					ListView apps = (ListView)monitor.Controls.Find("appList", true)[0];
					string page = "";
					DbfServerHost.WaitFor(() =>
					{
						try { page = new Browser(port).Get("login.aspx"); }
						catch (System.Net.WebException) { }
						return page.Contains("authenticate.aspx");
					}, 120);

					Assert.Equal("Shop Server", apps.Items[0].Text);
					Assert.Contains("authenticate.aspx", page);
				}
				finally
				{
					// CloseAllServers finds its servers by process name, which Mono reports as mono-sgen
					foreach (string proc in Directory.GetDirectories("/proc"))
						if (File.Exists(Path.Combine(proc, "cmdline")) && File.ReadAllText(Path.Combine(proc, "cmdline")).Contains(app))
							Process.GetProcessById(int.Parse(Path.GetFileName(proc))).Kill();
				}
			}
		}

	}
}
