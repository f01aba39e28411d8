/*
 * Tests host jobs outside the workspace's scripts. They cover registration keys, expiry, workspace
 * timers, Office zip packing, QR images, designed reports and the aliases among rule type values.
 * NewManager gives each manager a project name of its own.
 */
using System;
using System.IO;
using ObleRen;
using ObleRen.QR;
using Xunit;
using ZenriNex;

namespace Tests.ObleRenCore
{
	// The host's own jobs, through ApplicationManager and the classes the workspace hands work to.
	public class ObleRenCoreJobs
	{
		static ApplicationManager NewManager()
		{
			ApplicationManager mgr = new ApplicationManager(null, null, null, null, false);
			// A name of its own, so the registration folder of a real installation is not touched.
			((Workspace)mgr.Engine).ProjConfig.ShortName = "obleren-core-test-" + Guid.NewGuid().ToString("N");
			return mgr;
		}

		[Fact]
		public void RegistrationRefusesAMadeUpKey()
		{
			ApplicationManager mgr = NewManager();
			// A key formatted from a run of a single repeated character; the checks below must
			// refuse it.
			string madeUp = ApplicationManager.FormatRCode(new string('A', 256));

			Assert.False(mgr.CheckRegistrationKey("12345-ABCDE-67890-FGHIJ", "Designer", "1.0"));
			Assert.False(mgr.CheckRegistrationKey(madeUp, "Designer", "1.0"));
			Assert.False(mgr.ValidateAndResetRgs(madeUp, false));
			Assert.False(mgr.CheckRegistrationUserName(true, "Someone"));
		}

		[Fact]
		public void AnUnregisteredApplicationPastItsExpiryDateIsExpired()
		{
			ApplicationManager mgr = NewManager();
			Workspace.ProjectConfig config = ((Workspace)mgr.Engine).ProjConfig;
			config.ExpireInfo.EnableExpiration = true;
			// With expiration enabled, a date in the past makes IsExpired true. Turning expiration
			// off makes it false again.
			config.ExpireInfo.ExpireDate = "2000-01-01";

			Assert.True(mgr.IsExpired());
			config.ExpireInfo.EnableExpiration = false;
			Assert.False(mgr.IsExpired());
		}

		[Fact]
		public void AWorkspaceTimerRunsOnceWhenDue()
		{
			ApplicationManager mgr = NewManager();
			// Delay 0 is due at the first Poll, and delay 3600 is not due during the test. A count
			// of 1 means the first timer ran once over both polls and the second never ran.
			int runs = 0;
			((Workspace)mgr.Engine).SetUpTimer(0, delegate { runs++; });
			((Workspace)mgr.Engine).SetUpTimer(3600, delegate { runs += 100; });

			mgr.Poll();
			mgr.Poll();

			Assert.Equal(1, runs);
		}

		[Fact]
		public void OfficeFilesRezipAndUnzip()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "document.xml"), "<w:document/>");
			File.WriteAllText(Path.Combine(dir, "[Content_Types].xml"), "<Types/>");
			string zip = dir + ".docx";
			HtmlReportsEngine engine = new HtmlReportsEngine();

			// Rezip packs the folder into the .docx and removes the folder, and unzip then
			// restores both files.
			engine.MSOfficeRezip(zip, dir);
			Assert.False(Directory.Exists(dir));
			engine.MSOfficeUnzip(zip, dir, false);

			Assert.Equal("<w:document/>", File.ReadAllText(Path.Combine(dir, "document.xml")));
			Assert.Equal("<Types/>", File.ReadAllText(Path.Combine(dir, "[Content_Types].xml")));
		}

		[Fact]
		public void AQrCodeImageHasTheModulesAndQuietZone()
		{
			// "hello" fits version 1: 21 modules, plus 4 of quiet zone on each side, 2 pixels each.
			using (System.Drawing.Bitmap bmp = new QRCodeProcessor().GenerateQRCodeImage("hello", 2, QRCodeGenerator.ECCLevel.M))
			{
				// 21 modules plus 4 quiet modules on each side, at 2 pixels each: (21 + 8) * 2 =
				// 58 pixels wide.
				Assert.Equal((21 + 8) * 2, bmp.Width);
				// Pixel (0,0) lies in the white quiet zone. Pixel (9,9) is 4 quiet modules × 2 = 8
				// pixels in, plus one, and so falls inside the finder pattern's corner module.
				Assert.Equal(System.Drawing.Color.White.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
				// The finder pattern's corner module is dark.
				Assert.Equal(System.Drawing.Color.Black.ToArgb(), bmp.GetPixel(8 + 1, 8 + 1).ToArgb());
			}
		}

		[Fact]
		public void ADesignedReportListsGroupsAndTotalsTheRecords()
		{
			// Three items: Bolts in bin B for 5, and Nuts and Screws in bin A for 10 and 20.
			XmlSequence items = new XmlSequence();
			foreach (object[] row in new object[][] { new object[] { "Bolts", "B", 5.0 }, new object[] { "Nuts", "A", 10.0 }, new object[] { "Screws", "A", 20.0 } })
			{
				XmlInfoSet item = new XmlInfoSet();
				item.InternalSet("Name", row[0]);
				item.InternalSet("Bin", row[1]);
				item.InternalSet("Amount", row[2]);
				items.Add(item);
			}
			XmlInfoSet order = new XmlInfoSet();
			order.InternalSet("Items", items);

			ReportDesigner.Level level = new ReportDesigner.Level();
			level.RootField = "Items";
			// The condition drops Bolts (5), leaving only bin A's items.
			level.Condition = "Amount >= 10";
			ReportDesigner.FieldRef bin = new ReportDesigner.FieldRef();
			bin.Reference = "Bin";
			bin.GroupBy = true;
			ReportDesigner.FieldRef name = new ReportDesigner.FieldRef();
			name.Reference = "Name";
			name.Position = 1;
			ReportDesigner.FieldRef amount = new ReportDesigner.FieldRef();
			amount.Reference = "Amount";
			amount.Position = 2;
			amount.TotalType = ReportDesigner.ReportAggregates.Total;
			// The array order differs from the Position order: Name is 1 and Amount is 2.
			level.Fields = new ReportDesigner.FieldRef[] { amount, name, bin };
			ReportDesigner designer = new ReportDesigner();
			designer.Config = new ReportDesigner.Report();
			designer.Config.Levels = new ReportDesigner.Level[] { level };

			string html = designer.ProcessAndRender(null, "Order", null, order, false, false, false, false);

			Assert.DoesNotContain("Bolts", html);
			Assert.True(html.IndexOf("Nuts") < html.IndexOf("Screws"));
			// The only group left is bin A, and its total is 10 + 20 = 30.
			Assert.Contains("<b>A</b>", html);
			Assert.Contains("<b>30</b>", html);
		}

		[Fact]
		public void TheRuleTypesTheGeneratorWritesAreTheOnesEvaluated()
		{
			// InstanceGenerator.4.cs writes FieldDefinition and DataDefinition rules, CodeGen.19.cs
			// BusinessRule, RecordModification ...: each must run as the rule type it stands for.
			Assert.Equal(Workspace.BusinessRulesConfig.Rule.RuleTypes.Action, Workspace.BusinessRulesConfig.Rule.RuleTypes.FieldDefinition);
			// These asserts require each pair of rule type and async option names to stand for the
			// same enum value.
			Assert.Equal(Workspace.BusinessRulesConfig.Rule.RuleTypes.NodePrepareRequest, Workspace.BusinessRulesConfig.Rule.RuleTypes.DataDefinition);
			Assert.Equal(Workspace.BusinessRulesConfig.Rule.AsyncOptions.Synchronous, Workspace.BusinessRulesConfig.Rule.AsyncOptions.NotAsync);
		}
	}
}
