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
	// application folder. Its StandingData keeps the scheduled jobs' countdowns, as in every
	// generated application.
	static class Shop
	{
		public const string Smodl =
			"schema version 3 uri shop\n" +
			"root Shop\n" +
			"\tItems :Item []\n" +
			"\tLogs :LogEntry []\n" +
			"\tStandingData :StandingData\n" +
			"\n" +
			"type Item\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tName\n" +
			"\tAmount :decimal\n" +
			"\n" +
			"type LogEntry\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tText\n" +
			"\n" +
			"type StandingData\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tSystemJobSchedule ? :SystemJobSchedule []\n" +
			"\n" +
			"type SystemJobSchedule\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tName\n" +
			"\tMinsLeft :double\n" +
			"\tLastRun :date\n" +
			"\tMachineSpecific ?\n" +
			"\n";

		public static Workspace Open(ApplicationManager mgr, string folder, object[] controls, params Workspace.BusinessRulesConfig.Rule[] rules)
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
			sheet.Windows.AddRange(controls);
			sheet.ApplicationData = ws.ProjConfig;
			Workspace.BusinessRulesConfig config = new Workspace.BusinessRulesConfig();
			config.Rules = rules;
			sheet.BusinessRules = config;
			Platform.Instance.RunningInServer = true;
			ws.InteractiveMode = false;
			// As the generated PostSetup does for every object it creates.
			schema.FinishedSetup(ws);
			ws.Open("", sheet, true, false);
			return ws;
		}

		// A rule that runs the script on the event named by the path under the model's schema, e.g.
		// "Item.InsertEvent".
		public static Workspace.BusinessRulesConfig.Rule Rule(string eventPath, string script, Workspace.BusinessRulesConfig.Rule.AsyncOptions async)
		{
			Workspace.BusinessRulesConfig.Rule rule = new Workspace.BusinessRulesConfig.Rule();
			rule.EventPath = "Model.Schema.ElementDefinitions!" + eventPath;
			rule.RuleType = Workspace.BusinessRulesConfig.Rule.RuleTypes.BusinessRule;
			rule.Action = new ActionConfig();
			rule.Script = script;
			rule.Async = async;
			return rule;
		}

		public static Workspace Open(params Workspace.BusinessRulesConfig.Rule[] rules)
		{
			return Open(new object[0], rules);
		}

		// controls: more workspace objects, each with its Name, as the generated code adds them.
		public static Workspace Open(object[] controls, params Workspace.BusinessRulesConfig.Rule[] rules)
		{
			string folder = Path.Combine(Path.GetTempPath(), "obleren-core-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			ApplicationManager mgr = new ApplicationManager(null, null, null, null, false);
			((Workspace)mgr.Engine).ProjConfig.ShortName = "obleren-core-test-" + Guid.NewGuid().ToString("N");
			return Open(mgr, folder, controls, rules);
		}
	}
}
