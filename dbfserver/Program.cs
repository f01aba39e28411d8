using System;
using System.Threading;
using ObleRen;
using ObleRen.BizScript;
using Radeo.Utilities;

namespace DbfServer
{
	/// <summary>
	/// The web program: dbfserver "&lt;bin&gt;" "&lt;appFolder&gt;" &lt;port&gt; builds the Designer
	/// (DbfApp.InstanceGenerator) on the application folder and serves it on the port until it is
	/// stopped. A "*command" in place of the port runs that command once as a plugin, as
	/// DbfAppTestCtl does for a hosted application.
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.Error.WriteLine("usage: dbfserver \"<bin>\" \"<appFolder>\" <port>|*command");
				return 1;
			}
			ApplicationManager appMgr = DbfApp.InstanceGenerator.CreateAppManager(args[1]);
			if (args[2].StartsWith("*"))
			{
				QueryExpressions tmpq = new QueryExpressions();
				tmpq.Host = appMgr.ViewManager.host;
				Utility.ActionSender.FormStatus = new FormStatus();
				Utility.ActionSender.User = new UserManager.User();
				QueryExpressions.Functions.RunPlugin(tmpq, args[2].Substring(1), null, null);
				return 0;
			}
			// The application folder holds the page templates, as DbfAppTestCtl sets it for a hosted application.
			appMgr.ViewManager.BaseFolderOverride = args[1];
			appMgr.ViewManager.WebServerPort = int.Parse(args[2]);
			appMgr.ViewManager.StartServer();
			Console.WriteLine("dbfserver: serving " + args[1] + " on port " + args[2]);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
