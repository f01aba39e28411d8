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
		public readonly string Folder;
		public readonly ApplicationManager Manager;
		public readonly AppObjects App;

		public DesignerHost()
		{
			Folder = Path.Combine(Path.GetTempPath(), "designer_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			// QuickApplication gives every new application the folder's default logo.
			File.WriteAllBytes(Path.Combine(Folder, "defaultlogo.png"), Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
			Manager = InstanceGenerator.CreateAppManager(Folder);
			App = new AppObjects();
			App.InitializeRepository(Manager.Engine, InstanceGenerator.DesignerSchemaUri);
			Utility.ActionSender.UserName = "admin";
		}

		public Workspace Workspace
		{
			get { return (Workspace)Manager.Engine; }
		}

		public void Dispose()
		{
			Manager.ForceClosure = true;
		}
	}
}
