using System;
using System.IO;
using BribeNia.DbFramework;
using DbfApp;
using ObleRen;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;

namespace Tests.Designer
{
	// The Designer as the program builds it: InstanceGenerator.CreateAppManager on an application
	// folder of its own, its data in the in-memory XML store "SqlAdapter" (default.xml there).
	internal sealed class DesignerHost : IDisposable
	{
		public readonly string Root;
		public readonly string Folder;
		public readonly ApplicationManager Manager;
		public readonly AppObjects App;

		public DesignerHost()
		{
			// Laid out as an installation: the binaries three levels above the application folder
			// (.../designer_tests/<id>/Files), the applications it makes beside <id>, and the AlleRix
			// plugin it submits with every published application one level up, as Code_AlleRix.dll.
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			Root = Path.Combine(bin, "designer_tests", Guid.NewGuid().ToString("N"));
			Folder = Path.Combine(Root, "Files");
			Directory.CreateDirectory(Folder);
			File.Copy(Path.Combine(bin, "AlleRix.dll"), Path.Combine(Root, "Code_AlleRix.dll"));
			// QuickApplication gives every new application the folder's default logo.
			File.WriteAllBytes(Path.Combine(Folder, "defaultlogo.png"), Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
			// The configuration record is there from the start, as the startup job would make it,
			// so that job (it runs a second after start) has nothing to insert; so is the Designer's
			// administrator, who the tests log in as.
			File.WriteAllText(Path.Combine(Folder, "default.xml"), "<?xml version=\"1.0\" ?>\r\n<Database xmlns=\"" + InstanceGenerator.DesignerSchemaUri +
				"\"><StandingData><AppsRoot>%APPSPATH%</AppsRoot><WebServerName>http://127.0.0.1</WebServerName><ID>" + Guid.NewGuid() + "</ID></StandingData>" +
				"<Users><UserID>admin</UserID><Password>admin</Password><FullName>Administrator</FullName><EMail>admin@example.com</EMail><Admin>true</Admin><ID>" + Guid.NewGuid() + "</ID></Users></Database>");
			Manager = InstanceGenerator.CreateAppManager(Folder);
			App = new AppObjects();
			App.InitializeRepository(Manager.Engine, InstanceGenerator.DesignerSchemaUri);
			LogIn("admin", "admin");
		}

		/// <summary>The current thread acts as this user, as the web server sets it for a request.</summary>
		public void LogIn(string userName, string password)
		{
			Radeo.Utilities.UserManager.User user;
			string error;
			if (!Workspace.GetSecurityManager().ValidateUserEx(userName, password, out user, out error, true))
				throw new InvalidOperationException("Cannot log in as " + userName + ": " + error);
			Utility.ActionSender.User = user;
			Utility.ActionSender.UserName = user.UserName;
		}

		public Workspace Workspace
		{
			get { return (Workspace)Manager.Engine; }
		}

		/// <summary>The Designer's store, as the actions are run on it.</summary>
		public IQuerySourceSession Store
		{
			get { return (IQuerySourceSession)Workspace.Resolve("SqlAdapter"); }
		}

		/// <summary>
		/// Runs a method of a code module (Code_DbfSupportMod, Code_AlleRix) as the Designer's type
		/// services and jobs do: its action resolved by name, at the context path, on the input.
		/// </summary>
		public ActionReturn Run(string module, string method, string contextPath, IDataSource input, params string[] ignoreWarnings)
		{
			IAction action = (IAction)Workspace.Resolve(module + ".SelectedMethods." + method);
			return Workspace.ExecuteAction(this, action, Store, contextPath, input, ignoreWarnings, false, false);
		}

		public void Dispose()
		{
			// the next test on this thread starts unauthenticated
			Utility.ActionSender = new Utility.ActionState();
			Manager.ForceClosure = true;
			try { Directory.Delete(Root, true); } catch (IOException) { }
		}
	}
}
