/*
 * Builds an isolated workspace for each test: a new temp folder as the application path and a
 * unique project short name. Its worksheet holds the Model schema parsed from Smodl and a store
 * named SqlAdapter. Open(bool) chooses that store, and the rules passed in become the worksheet's
 * business rules. Rule makes one synchronous rule of a given type for such a workspace. Run
 * executes a script on it and returns the untyped result.
 */
using System;
using System.Collections;
using System.IO;
using calrora.Splitter;
using ObleRen;
using Radeo.Utilities;
using XmlDbAdapter;
using ZenriNex;

namespace Tests.ObleRenJobs
{
	// An application opened as the generated code opens one (worksheet with the schema "Model" and
	// the in-memory XML store "SqlAdapter"), with the types the generator gives tagged lists
	// (TagNavigator, the document's Tags), mapped records and charted readings.
	static class JobsApp
	{
		/// <summary>
		/// The tag tests read the TagNavigator, Documents and their link fields, and the geocoding
		/// test reads Place's _Loc fields; the asterisk fields hold links to the path given after
		/// them.
		/// </summary>
		public const string Smodl =
			"schema version 3 uri jobs\n" +
			"root Jobs\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tTagNavigator ? :TagNavigator []\n" +
			"\tDocuments ? :Documents []\n" +
			"\tPlaces ? :Place []\n" +
			"\tReadings ? :Reading []\n" +
			"\tStandingData ? :StandingData\n" +
			"\n" +
			"type TagNavigator\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tName ?\n" +
			"\tAssociatedTags ? :TagNavigatorAssociatedTags []\n" +
			"\tDocuments ? :TagNavigatorDocuments []\n" +
			"\n" +
			"type TagNavigatorAssociatedTags\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tCount ? :double\n" +
			"\tTagRef ? * \"/TagNavigator\"\n" +
			"\n" +
			"type TagNavigatorDocuments\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tReference ? * \"/Documents\"\n" +
			"\n" +
			"type Documents display Title\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tTitle ?\n" +
			"\tTags ? :DocumentsTags []\n" +
			"\n" +
			"type DocumentsTags\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tTag ? * \"/TagNavigator\"\n" +
			"\n" +
			"type Place\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tStreet ?\n" +
			"\tCity ?\n" +
			"\t_LocLongitude ? :decimal\n" +
			"\t_LocLatitude ? :decimal\n" +
			"\t_LocDirURL ?\n" +
			"\n" +
			"type Reading\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tSensor ?\n" +
			"\tValue ? :double\n" +
			"\n" +
			"type StandingData\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tUserGroup ? :UserGroup []\n" +
			"\n" +
			"type UserGroup\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tName ?\n" +
			"\tWorkflowGovernance ? :WorkflowGovernance []\n" +
			"\tWorkflowMessages ? :WorkflowMessage []\n" +
			"\n" +
			"type WorkflowGovernance\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tPath ?\n" +
			"\tCondition ?\n" +
			"\n" +
			"type WorkflowMessage\n" +
			"\tID key default \"=NewGuid()\"\n" +
			"\tSubject ?\n" +
			"\tBody ? special FreeText\n" +
			"\tDateSent ? :date\n" +
			"\tTargetPath ?\n" +
			"\tXmlData ? special FreeText\n" +
			"\tTransactionID ?\n" +
			"\tAcceptedBy ?\n" +
			"\tOperation ?\n" +
			"\tOriginator ?\n" +
			"\n";

		public static Workspace Open(params Workspace.BusinessRulesConfig.Rule[] rules)
		{
			// Without the flag, the in-memory XML store is used.
			return Open(false, rules);
		}

		// sqlStore: the store is the SQL CE adapter the generator writes for a "SqlCe" data store
		// (CodeGen.18.cs SqlCeAdapter), else the in-memory XML store.
		public static Workspace Open(bool sqlStore, params Workspace.BusinessRulesConfig.Rule[] rules)
		{
			// A new folder per call keeps each workspace's default.xml and other files apart from
			// those of other tests.
			string folder = Path.Combine(Path.GetTempPath(), "obleren-jobs-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// ActionSender is a static of Utility, so clearing it affects the whole process, not
			// just this workspace.
			Radeo.Utilities.Utility.ActionSender = null;
			ApplicationManager mgr = new ApplicationManager(null, null, null, null, false);
			Workspace ws = (Workspace)mgr.Engine;
			ws.ProjConfig.ShortName = "obleren-jobs-test-" + Guid.NewGuid().ToString("N");
			ws.AppPathOverride = folder;
			// Both store kinds below are named SqlAdapter, so this default and every
			// Resolve("SqlAdapter") in the tests work whichever is chosen.
			ws.ProjConfig.DefaultDatabase = "SqlAdapter";
			ws.InteractiveMode = false;
			Platform.Instance.RunningInServer = true;

			CustomSchema model = new CustomSchema();
			model.Name = "Model";
			model.Schema = new Schema();
			// LoadSmodl parses the Smodl text above into the schema that both stores reference as
			// "Model.Schema".
			model.Schema.LoadSmodl(Smodl, null, true);
			object db;
			if (sqlStore)
			{
				SqlCeAdapter sql = new SqlCeAdapter();
				sql.Name = "SqlAdapter";
				// The SQL store is given a database name and its schema reference through Config,
				// and has no file to load from the folder.
				sql.Database = "DbfApp";
				sql.Config.DatabaseSchemaRef = "Model.Schema";
				db = sql;
			}
			else
			{
				XmlFileDb xml = new XmlFileDb();
				xml.Name = "SqlAdapter";
				xml.DatabaseSchemaRef = "Model.Schema";
				// The folder starts empty, so the XML store begins with no records.
				xml.LoadFileWhenDone = Path.Combine(folder, "default.xml");
				db = xml;
			}
			SplitterCtl.Worksheet sheet = new SplitterCtl.Worksheet();
			sheet.Windows = new ArrayList(new object[] { model, db });
			sheet.ApplicationData = ws.ProjConfig;
			sheet.BusinessRules = new Workspace.BusinessRulesConfig();
			((Workspace.BusinessRulesConfig)sheet.BusinessRules).Rules = rules;
			// The schema is set up against the workspace before the worksheet is opened with it.
			model.Schema.FinishedSetup(ws);
			ws.Open("", sheet, true, false);
			return ws;
		}

		// A rule of the given type on the event named by the path under the model's schema, e.g.
		// "DocumentsTags.ValidateEvent".
		public static Workspace.BusinessRulesConfig.Rule Rule(string eventPath, Workspace.BusinessRulesConfig.Rule.RuleTypes type)
		{
			Workspace.BusinessRulesConfig.Rule rule = new Workspace.BusinessRulesConfig.Rule();
			// The event path is prefixed with the schema's element definitions, so
			// "Place.ChangeEvent" addresses the change event of Place in Model.
			rule.EventPath = "Model.Schema.ElementDefinitions!" + eventPath;
			rule.RuleType = type;
			rule.Action = new ActionConfig();
			// Every rule made here is synchronous, and the rule tests read its results right after
			// the triggering script without waiting.
			rule.Async = Workspace.BusinessRulesConfig.Rule.AsyncOptions.Synchronous;
			return rule;
		}

		public static object Run(Workspace ws, string script)
		{
			string log = "";
			// The log is discarded, and UnTypedData is the script's return value, such as the
			// string a return expression builds.
			return ws.RunScript(null, script, null, null, null, false, new string[0], ref log, "test").UnTypedData;
		}
	}
}
