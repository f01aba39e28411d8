/*
 * Two tests open a Shop workspace, insert item records by script and read /Items back from the
 * SqlAdapter store as a snapshot sequence. They then render that sequence through a template file.
 * The first drives HtmlReportsEngine directly with a $Root$ block. The second registers a
 * ReportsCtl named StockReport in the workspace and reaches it by name through
 * ImportExportManager.RunReport. Both decode the returned bytes as UTF-8 and compare the whole
 * output.
 */
using System;
using System.IO;
using System.Text;
using ObleRen;
using Xunit;
using ZenriNex;

namespace Tests.ObleRenCore
{
	// Reports over the records of an opened application.
	public class ReportJobs
	{
		[Fact]
		public void AnHtmlReportRepeatsItsRowForEachRecord()
		{
			Workspace ws = Shop.Open();
			string log = "";
			// The ampersand in the second Name is checked below, where the expected HTML holds it
			// as &amp;.
			ws.RunScript(null, "insert record ( ID = \"i1\", Name = \"Bolts\", Amount = 5 ) for &root/Items at &root/Items\r\n" +
				"insert record ( ID = \"i2\", Name = \"Nuts & washers\", Amount = 7 ) for &root/Items at &root/Items", null, null, null, false, new string[0], ref log, "test");
			IDataSourceSequence items = ws.RunSnapshotQuerySequence(((IQuerySourceSession)ws.Resolve("SqlAdapter")).StartSession(), CPathExpression.Compile("/Items"), null);
			string template = Path.Combine(ws.GetAppPath(), "items.htm");
			// The $Root$ ... $end$ block is repeated once per record, with ~Name~ and ~Amount~
			// replaced by that record's fields, so two records give two <tr> rows.
			File.WriteAllText(template, "<table>$Root$<tr><td>~Name~</td><td>~Amount~</td></tr>$end$</table>");
			HtmlReportsEngine engine = new HtmlReportsEngine();
			engine.Host = ws;

			string html = Encoding.UTF8.GetString(engine.Start(ref template, items, ReportFileDef.ReportType.HTML));

			Assert.Equal("<table><tr><td>Bolts</td><td>5</td></tr><tr><td>Nuts &amp; washers</td><td>7</td></tr></table>", html);
		}
	
		[Fact]
		public void AReportOfTheWorkspaceRunsItsTemplateOverTheRecordsGiven()
		{
			ReportsCtl reports = new ReportsCtl();
			reports.Name = "StockReport";
			reports.Schema = "Model.Schema.ElementDefinitions!Item";
			reports.DataSource = "SqlAdapter";
			reports.RootPath = "/Items";
			ReportFileDef def = new ReportFileDef();
			def.Title = "Stock list";
			// A fresh GUID name gives each run its own template file in the temp folder.
			def.ReportFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".htm");
			// The workspace's reports are version 3: blocks are script expressions over #input.
			File.WriteAllText(def.ReportFile, "<ul>$=#input/Root$<li>~Name~</li>$end$</ul>");
			reports.ReportFiles = new[] { def };
			Workspace ws = Shop.Open(new object[] { reports });
			string log = "";
			ws.RunScript(null, "insert record ( ID = \"i1\", Name = \"Bolts\", Amount = 5 ) for &root/Items at &root/Items", null, null, null, false, new string[0], ref log, "test");
			IDataSourceSequence items = ws.RunSnapshotQuerySequence(((IQuerySourceSession)ws.Resolve("SqlAdapter")).StartSession(), CPathExpression.Compile("/Items"), null);
			string ext;

			// The report is found by the name StockReport set above, and ext comes back as the
			// template's extension, here .htm.
			byte[] output = ImportExportManager.RunReport(ws, "StockReport", null, "/Items", items, null, false, out ext);

			Assert.Equal(".htm", ext);
			Assert.Equal("<ul><li>Bolts</li></ul>", Encoding.UTF8.GetString(output));
		}
	}
}
