using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;
using ObleRen;
using ObleRen.BizScript;
using Radeo.Utilities;

namespace DbfServer
{
	/// <summary>
	/// The web program: dbfserver "&lt;bin&gt;" "&lt;appFolder&gt;" &lt;port&gt; serves an application folder on
	/// the port until it is stopped (Ctrl-C or kill), then closes it, which saves its store. An application
	/// folder holds Files/ (the store, the page templates) and, for an application the Designer
	/// published, App_Code/construction.cs, which DbfAppTestCtl's loader compiles and starts, as DbfAppMon
	/// starts each published application. A folder without App_Code is the Designer itself
	/// (DbfApp.InstanceGenerator). A "*command" in place of the port runs that command once as a
	/// plugin, as DbfAppTestCtl does for a hosted application.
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
				ApplicationManager appMgr = DbfApp.InstanceGenerator.CreateAppManager(Path.Combine(args[1], "Files"));
				QueryExpressions tmpq = new QueryExpressions();
				tmpq.Host = appMgr.ViewManager.host;
				Utility.ActionSender.FormStatus = new FormStatus();
				Utility.ActionSender.User = new UserManager.User();
				QueryExpressions.Functions.RunPlugin(tmpq, args[2].Substring(1), null, null);
				return 0;
			}
			object server = Start(args[1], int.Parse(args[2]));
			Console.WriteLine("dbfserver: serving " + args[1] + " on port " + args[2]);
			// Ctrl-C (SIGINT) or kill (SIGTERM) stops it
			UnixSignal.WaitAny(new UnixSignal[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
			Stop(server);
			return 0;
		}

		/// <summary>
		/// Starts the application of appFolder on port and gives what Stop closes: a published
		/// application through DbfAppTestCtl's loader (it serves a starting page until the first
		/// request, then compiles App_Code/construction.cs and starts the application's own server), or
		/// the Designer's ApplicationManager, started as DbfAppTestCtl starts a loaded application (the
		/// Files folder holds the store and the page templates).
		/// </summary>
		public static object Start(string appFolder, int port)
		{
			if (File.Exists(Path.Combine(Path.Combine(appFolder, "App_Code"), "construction.cs")))
			{
				IComparable loader = new DbfAppTestCtl.AssemblyLoader();
				ThreadPool.QueueUserWorkItem(delegate { loader.CompareTo(new DictionaryEntry(appFolder + "|", port)); });
				return loader;
			}
			string binaryFolder = Path.Combine(appFolder, "Files");
			ApplicationManager appMgr = DbfApp.InstanceGenerator.CreateAppManager(binaryFolder);
			appMgr.ViewManager.BaseFolderOverride = binaryFolder;
			appMgr.ViewManager.WebServerPort = port;
			appMgr.ViewManager.StartServer();
			return appMgr;
		}

		/// <summary>Closes the application (its store saves) and its web server.</summary>
		public static void Stop(object server)
		{
			ApplicationManager appMgr = server as ApplicationManager;
			if (appMgr == null)
			{
				((IComparable)server).CompareTo("CLOSE");
				return;
			}
			appMgr.Closing(new CancelEventArgs());
			appMgr.WebServer.Close();
		}
	}
}
