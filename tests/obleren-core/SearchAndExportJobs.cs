/*
 * Tests of jobs that read the whole Shop store: building and querying the full-text index, and a
 * round trip of CSV export then import through TextFileImportExporter. Records go in by script
 * through Run, and Values reads one field from every /Items record. Process hands an import or
 * export to ImportExportManager as a background run. It then waits for the workspace's Progress
 * event to report 100, so the export has written its file before the import reads the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObleRen;
using Xunit;
using ZenriNex;

namespace Tests.ObleRenCore
{
	// Jobs that read the whole store of an opened application: full-text search, import/export.
	public class SearchAndExportJobs
	{
		/// <summary>
		/// Reads the field of each /Items record in snapshot order as a string; Convert.ToString
		/// turns a null field into "".
		/// </summary>
		static List<string> Values(Workspace ws, string field)
		{
			List<string> values = new List<string>();
			foreach (IDataSourceNode node in ws.RunSnapshotQuerySequence(((IQuerySourceSession)ws.Resolve("SqlAdapter")).StartSession(), CPathExpression.Compile("/Items"), null))
				values.Add(Convert.ToString(node.GetChildData(field)));
			return values;
		}

		static void Run(Workspace ws, string script)
		{
			string log = "";
			ws.RunScript(null, script, null, null, null, false, new string[0], ref log, "test");
		}

		[Fact]
		public void TheSearchIndexFindsARecordByAWordOfItsText()
		{
			Workspace ws = Shop.Open();
			Run(ws, "insert record ( ID = \"i1\", Name = \"Galvanised bolts\", Amount = 5 ) for &root/Items at &root/Items\r\n" +
				"insert record ( ID = \"i2\", Name = \"Brass nuts\", Amount = 7 ) for &root/Items at &root/Items");
			ObleRen.Index index = new ObleRen.Index();

			// The index is built into the application folder from a SqlAdapter session, and
			// RunSearch below reads it from that same folder.
			index.BuildIndex(ws.GetAppPath(), ws, (IQuerySourceSession)ws.Resolve("SqlAdapter"));
			string error = null;
			// Only "Galvanised bolts" holds the word, so exactly one document is expected,
			// identified by the path of record i1.
			List<SearchEngineDoc> found = index.RunSearch(ws, ws.GetAppPath(), "bolts", 1, ref error, null);

			Assert.Null(error);
			SearchEngineDoc doc = Assert.Single(found);
			Assert.Equal("/Items[ID=\"i1\"]", doc.Path);
		}
	
		static TextFileImportExporterConfig.TargetColumn Column(string name)
		{
			TextFileImportExporterConfig.TargetColumn column = new TextFileImportExporterConfig.TargetColumn();
			column.ColumnName = name;
			return column;
		}

		static void Process(Workspace ws, TextFileImportExporter adapter, TextFileImportExporterConfig config, ImportExportType type)
		{
			// The queued job reports its progress through the workspace; 100 is the end.
			bool done = false;
			// done turns true once any report reaches 100, and |= keeps it true if a later report
			// is lower.
			Workspace.ProgressEventHandler progress = delegate(object sender, Workspace.ProgressEventArgs args) { done |= args.Percent == 100; };
			ws.Progress += progress;
			object cfg = config;
			byte[] output = null;
			string ext = null;
			new ImportExportManager().Process(ws, ws.ProjConfig, adapter, "Text", null, type, ref cfg, ImportExportManager.RunType.RunBackground, null, ref output, ref ext, null, false, false);
			// Polls every 100 ms for at most 100 tries (about 10 seconds) and does not fail on
			// timeout, so a job that never ends shows up as a failed assertion afterwards.
			for (int i = 0; i < 100 && !done; i++)
				System.Threading.Thread.Sleep(100);
			// Removing the handler keeps this call's closure from hearing progress of later jobs
			// on the same workspace.
			ws.Progress -= progress;
		}

		[Fact]
		public void ATextExportWritesTheRecordsAndItsImportAddsThemAgain()
		{
			Workspace ws = Shop.Open();
			Run(ws, "insert record ( ID = \"i1\", Name = \"Bolts\", Amount = 5 ) for &root/Items at &root/Items\r\n" +
				"insert record ( ID = \"i2\", Name = \"Nuts\", Amount = 7 ) for &root/Items at &root/Items");
			TextFileImportExporter adapter = new TextFileImportExporter();
			adapter.Schema = "Model.Schema.ElementDefinitions!Item";
			adapter.OnLoadComplete(ws);
			TextFileImportExporterConfig config = new TextFileImportExporterConfig();
			config.LocalFile = Path.Combine(ws.GetAppPath(), "items.csv");
			config.DataSource = "SqlAdapter";
			config.DataPath = "/Items";
			config.Separator = ",";
			config.HasHeader = true;
			// The column order fixes the CSV order, seen in the header line "ID,Name,Amount"
			// asserted below.
			config.Columns = new[] { Column("ID"), Column("Name"), Column("Amount") };

			Process(ws, adapter, config, ImportExportType.Export);
			// The import reads the file the export just wrote and adds its rows under the same
			// /Items path.
			Process(ws, adapter, config, ImportExportType.Import);

			// With HasHeader the first line holds the column names, and every value after it is
			// written in double quotes.
			Assert.Equal(new[] { "ID,Name,Amount", "\"i1\",\"Bolts\",\"5\"", "\"i2\",\"Nuts\",\"7\"" }, File.ReadAllLines(config.LocalFile));
			// The import gives the rows keys of their own, so they come in beside the ones exported.
			Assert.Equal(new[] { "Bolts", "Nuts", "Bolts", "Nuts" }, Values(ws, "Name"));
			// Four distinct IDs show that the imported rows did not overwrite i1 and i2.
			Assert.Equal(4, new HashSet<string>(Values(ws, "ID")).Count);
		}
	}
}
