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
		// Workspace reports run in the strict schema mode (ReportClient sets EnforceSchema), where only
		// a field of ElementFieldType.SELECT may be a plain block: a list field, repeated per record.
		[Fact]
		public void APlainListBlockRepeatsUnderTheStrictSchemaMode()
		{
			Workspace ws = Shop.Open();
			string log = "";
			ws.RunScript(null, "insert record ( ID = \"i1\", Name = \"Bolts\", Amount = 5 ) for &root/Items at &root/Items\r\n" +
				"insert record ( ID = \"i2\", Name = \"Nuts\", Amount = 7 ) for &root/Items at &root/Items", null, null, null, false, new string[0], ref log, "test");
			IDataSourceSequence items = ws.RunSnapshotQuerySequence(((IQuerySourceSession)ws.Resolve("SqlAdapter")).StartSession(), CPathExpression.Compile("/Items"), null);
			string template = Path.Combine(ws.GetAppPath(), "items.htm");
			File.WriteAllText(template, "<ul>$Root$<li>~Name~</li>$end$</ul>");
			HtmlReportsEngine engine = new HtmlReportsEngine();
			engine.Host = ws;
			engine.EnforceSchema = true;

			string html = Encoding.UTF8.GetString(engine.Start(ref template, items, ReportFileDef.ReportType.HTML));

			Assert.Equal("<ul><li>Bolts</li><li>Nuts</li></ul>", html);
		}
	}
}
