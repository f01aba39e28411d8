using System;
using System.ComponentModel;
using System.Threading;
using ObleRen;
using ObleRen.BizScript;
using Radeo.Utilities;

namespace DbfServer
{
	/// <summary>
	/// The web program: dbfserver "&lt;bin&gt;" "&lt;appFolder&gt;" &lt;port&gt; builds the Designer
	/// (DbfApp.InstanceGenerator) on the application folder and serves it on the port until it is
	/// stopped (Ctrl-C), then closes it, which saves its store. A "*command" in place of the port runs
	/// that command once as a plugin, as DbfAppTestCtl does for a hosted application.
	/// </summary>
	public static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.Error.WriteLine("usage: dbfserver \"<bin>\" \"<appFolder>\" <port>|*command");
				return 1;
			}
			if (args[2].StartsWith("*"))
			{
				ApplicationManager appMgr = DbfApp.InstanceGenerator.CreateAppManager(args[1]);
				QueryExpressions tmpq = new QueryExpressions();
				tmpq.Host = appMgr.ViewManager.host;
				Utility.ActionSender.FormStatus = new FormStatus();
				Utility.ActionSender.User = new UserManager.User();
				QueryExpressions.Functions.RunPlugin(tmpq, args[2].Substring(1), null, null);
				return 0;
			}
			ApplicationManager server = Start(args[1], int.Parse(args[2]));
			Console.WriteLine("dbfserver: serving " + args[1] + " on port " + args[2]);
			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) { e.Cancel = true; stop.Set(); };
			stop.WaitOne();
			Stop(server);
			return 0;
		}

		/// <summary>
		/// Builds the Designer on appFolder and starts its web server on port, as DbfAppTestCtl does
		/// for a hosted application (the application folder also holds the page templates).
		/// </summary>
		public static ApplicationManager Start(string appFolder, int port)
		{
			ApplicationManager appMgr = DbfApp.InstanceGenerator.CreateAppManager(appFolder);
			appMgr.ViewManager.BaseFolderOverride = appFolder;
			appMgr.ViewManager.WebServerPort = port;
			appMgr.ViewManager.StartServer();
			return appMgr;
		}

		/// <summary>Closes the application (its store saves to default.xml) and the web server.</summary>
		public static void Stop(ApplicationManager appMgr)
		{
			appMgr.Closing(new CancelEventArgs());
			appMgr.WebServer.Close();
		}
	}
}
