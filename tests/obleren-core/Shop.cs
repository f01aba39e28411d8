using System;
using System.Collections;
using System.IO;
using calrora.Splitter;
using ObleRen;
using Radeo.Utilities;
using XmlDbAdapter;
using ZenriNex;

namespace Tests.ObleRenCore
{
	// An application as the generated code joins one: a workspace opened on a worksheet holding the
	// schema ("Model") and the in-memory XML store ("SqlAdapter") that reads default.xml from the
	// application folder.
	static class Shop
	{
		public const string Smodl =
			"schema version 3 uri shop\n" +
			"root Shop\n" +
			"\tItems :Item []\n" +
			"\n" +
			"type Item\n" +
			"\tID key\n" +
			"\tName\n" +
			"\tAmount :decimal\n" +
			"\n";

		public static Workspace Open(ApplicationManager mgr, string folder)
		{
			Schema schema = new Schema();
			schema.LoadSmodl(Smodl, null, true);
			Workspace ws = (Workspace)mgr.Engine;
			ws.AppPathOverride = folder;
			CustomSchema model = new CustomSchema();
			model.Name = "Model";
			model.Schema = schema;
			XmlFileDb db = new XmlFileDb();
			db.Name = "SqlAdapter";
			db.DatabaseSchemaRef = "Model.Schema";
			db.LoadFileWhenDone = Path.Combine(folder, "default.xml");
			ws.ProjConfig.DefaultDatabase = "SqlAdapter";
			SplitterCtl.Worksheet sheet = new SplitterCtl.Worksheet();
			sheet.Windows = new ArrayList(new object[] { model, db });
			sheet.ApplicationData = ws.ProjConfig;
			Platform.Instance.RunningInServer = true;
			ws.InteractiveMode = false;
			ws.Open("", sheet, true, false);
			return ws;
		}

		public static Workspace Open()
		{
			string folder = Path.Combine(Path.GetTempPath(), "obleren-core-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			ApplicationManager mgr = new ApplicationManager(null, null, null, null, false);
			((Workspace)mgr.Engine).ProjConfig.ShortName = "obleren-core-test-" + Guid.NewGuid().ToString("N");
			return Open(mgr, folder);
		}
	}
}
