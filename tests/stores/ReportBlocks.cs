using System;
using System.IO;
using System.Text;
using ObleRen;
using Tests.ObleRenCore;
using Xunit;
using ZenriNex;

namespace Tests.Stores
{
	public class ReportBlocks
	{
		// A workspace report runs under the strict schema mode (ReportClient sets EnforceSchema), where
		// a plain block must name a list field (ElementFieldType.SELECT): $Root$ repeats per record.
		[Fact]
		public void APlainListBlockRepeatsUnderTheStrictSchemaMode()
		{
			ReportsCtl reports = new ReportsCtl();
			reports.Name = "StockReport";
			reports.Schema = "Model.Schema.ElementDefinitions!Item";
			reports.DataSource = "SqlAdapter";
			reports.RootPath = "/Items";
			ReportFileDef def = new ReportFileDef();
			def.ReportFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".htm");
			File.WriteAllText(def.ReportFile, "<ul>$Root$<li>~Name~</li>$end$</ul>");
			reports.ReportFiles = new[] { def };
			Workspace ws = Shop.Open(new object[] { reports });
			string log = "";
			ws.RunScript(null, "insert record ( ID = \"i1\", Name = \"Bolts\", Amount = 5 ) for &root/Items at &root/Items\r\n" +
				"insert record ( ID = \"i2\", Name = \"Nuts\", Amount = 7 ) for &root/Items at &root/Items", null, null, null, false, new string[0], ref log, "test");
			IDataSourceSequence items = ws.RunSnapshotQuerySequence(((IQuerySourceSession)ws.Resolve("SqlAdapter")).StartSession(), CPathExpression.Compile("/Items"), null);
			string ext;

			byte[] output = ImportExportManager.RunReport(ws, "StockReport", null, "/Items", items, null, false, out ext);

			Assert.Equal("<ul><li>Bolts</li><li>Nuts</li></ul>", Encoding.UTF8.GetString(output));
		}
	}
}
