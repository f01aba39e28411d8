/*
 * Builds a two-stage tutorial on the Shop workspace and checks the pages TutorialMgr produces for
 * its start and for its first stage. It also exports the application's texts and checks the
 * translation file for the project description.
 */
using System;
using System.IO;
using ObleRen;
using WebViewServer;
using Xunit;
using ZenriNex;

namespace Tests.ObleRenCore
{
	// What the application tells its users about itself: tutorials, texts for translators.
	public class GuideJobs
	{
		/// <summary>
		/// Uses the name as both ShortName and Title, and gives the stage an empty description.
		/// </summary>
		static TutorialMgr.Stage Stage(string name, TutorialMgr.StageTypes type)
		{
			TutorialMgr.Stage stage = new TutorialMgr.Stage();
			stage.ShortName = name;
			stage.Title = name;
			stage.StageType = type;
			stage.Description = "";
			return stage;
		}

		[Fact]
		public void ATutorialStartsAtItsFirstStageAndAnInformationStageLeadsToTheNext()
		{
			Workspace ws = Shop.Open();
			ws.ProjConfig.Title = "Shop";
			TutorialMgr.Tutorial tutorial = new TutorialMgr.Tutorial();
			tutorial.ShortName = "Intro";
			tutorial.Name = "Getting started";
			// The assertion shows %APPNAME% replaced by the project title, "Shop".
			tutorial.Description = "Welcome to %APPNAME%";
			tutorial.Stages = new[] { Stage("Welcome", TutorialMgr.StageTypes.Information), Stage("Stock", TutorialMgr.StageTypes.ViewList) };
			TutorialMgr.TutorialGroup group = new TutorialMgr.TutorialGroup();
			group.ShortName = "Basics";
			group.Tutorials = new[] { tutorial };
			ws.ProjConfig.TutorialGroups = new[] { group };
			TutorialMgr mgr = new TutorialMgr();
			mgr.Host = ws;
			// A session on the Shop workspace's "SqlAdapter" store, which both tutorial calls use.
			QuerySource db = ((IQuerySourceSession)ws.Resolve("SqlAdapter")).StartSession();

			// With no step the start page is built, and its first task links to the first stage,
			// Welcome. With step "Welcome", that information stage's task links on to Stock.
			XmlInfoSet start = mgr.ProcessTutorial(db, "Basics.Intro", null, null, null, null, false, false, new WebViewServer.WebViewServer.DbfRequestParams());
			XmlInfoSet welcome = mgr.ProcessTutorial(db, "Basics.Intro", "Welcome", null, null, null, false, false, new WebViewServer.WebViewServer.DbfRequestParams());

			Assert.Equal("Welcome to Shop", start["Description"]);
			Assert.Contains("step=Welcome", (string)((IDataSourceNode)((XmlSequence)start["Tasks"])[0]).GetChildData("Link"));
			Assert.Equal("Welcome", welcome["StepTitle"]);
			Assert.Contains("step=Stock", (string)((IDataSourceNode)((XmlSequence)welcome["Tasks"])[0]).GetChildData("Link"));
		}
	
		[Fact]
		public void TheLocalizationExportListsTheApplicationsTexts()
		{
			Workspace ws = Shop.Open();
			ws.ProjConfig.Description = "Stock of the corner shop";
			// The export file is written into the application's own folder.
			string file = Path.Combine(ws.GetAppPath(), "texts.xml");

			new LocalizationExporter(file).Start(ws);

			string text = File.ReadAllText(file);
			Assert.StartsWith("<Worksheet>", text);
			Assert.Contains("<OriginalValue>Stock of the corner shop</OriginalValue>", text);
		}
	}
}
