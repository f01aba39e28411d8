using System;
using System.IO;
using System.Text;
using ObleRen;
using Xunit;
using Xunit.Abstractions;
using ZenriNex;

namespace Tests.Stores
{
	public class Scratch
	{
		readonly ITestOutputHelper o;
		public Scratch(ITestOutputHelper o) { this.o = o; }

		[Fact]
		public void Probe()
		{
			ReportsCtl reports = new ReportsCtl();
			reports.Name = "StockReport";
			reports.Schema = "Model.Schema.ElementDefinitions!Item";
			reports.DataSource = "SqlAdapter";
			reports.RootPath = "/Items";
			ReportFileDef def = new ReportFileDef();
			def.Title = "Stock list";
			def.ReportFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".htm");
			File.WriteAllText(def.ReportFile, "<ul>$Root$<li>~Name~</li>$end$</ul>");
			reports.ReportFiles = new[] { def };
			Workspace ws = Tests.ObleRenCore.Shop.Open(new object[] { reports });
			string log = "";
			ws.RunScript(null, "insert record ( ID = \"i1\", Name = \"Bolts\", Amount = 5 ) for &root/Items at &root/Items", null, null, null, false, new string[0], ref log, "test");
			IDataSourceSequence items = ws.RunSnapshotQuerySequence(((IQuerySourceSession)ws.Resolve("SqlAdapter")).StartSession(), CPathExpression.Compile("/Items"), null);
			string ext;
			byte[] output = ImportExportManager.RunReport(ws, "StockReport", null, "/Items", items, null, false, out ext);
			o.WriteLine(Encoding.UTF8.GetString(output));
			Assert.True(false);
		}
	}
}
