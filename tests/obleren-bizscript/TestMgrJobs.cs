/*
 * Records a script that inserts a person and stores the recording as a test group titled "People".
 * It then replays that group and checks the store and the group's run log. The workspace comes
 * from BizScriptJobs.NewWorkspace, with a WebViewServer named "WebServer" added. The group keeps
 * its transactions, runs and log entries in nested sequences.
 */
using System;
using ObleRen;
using Xunit;
using ZenriNex;

namespace Tests.BizScript
{
	// Test record/replay (TestMgr) as the Designer's testing actions call it from BizScript:
	// "call Test:StartRecording()", "call Test:StopRecording(#input)", "call Test:RunTestGroup(#input)",
	// over a store holding People and the TestGroups list the code generator gives an application.
	public class TestMgrJobs
	{
		[Fact]
		public void ARecordedTestGroupIsSavedAndReplayedFromItsStartingData()
		{
			Schema schema = Schema.CreateSimpleSchema("Root", "ID", typeof(string), "People", "Person", "TestGroups", "TestGroups");
			schema.CreateSimpleComplexType("Person", "ID", typeof(string), "Name", typeof(string));
			schema.CreateSimpleComplexType("TestGroups", "ID", typeof(string), "Title", typeof(string), "TransactionCount", typeof(int), "DataSetup", typeof(string), "Transactions", "Transaction", "TestRun", "TestRun");
			schema.CreateSimpleComplexType("Transaction", "ID", typeof(string), "TransactionID", typeof(int), "File", typeof(string), "OrigURL", typeof(string), "Response", typeof(string), "XML", typeof(string), "Notifications", typeof(string));
			schema.CreateSimpleComplexType("TestRun", "ID", typeof(string), "Date", typeof(DateTime), "Notes", typeof(string), "Log", "TestLog");
			schema.CreateSimpleComplexType("TestLog", "ID", typeof(string), "Time", typeof(DateTime), "Action", typeof(string), "Successful", typeof(bool), "Notes", typeof(string), "ResultText", typeof(string), "Position", typeof(double));
			// The input record for RunTestGroup. It is not among the keyed types passed to
			// NewWorkspace, so it gets no ID key.
			schema.CreateSimpleComplexType("RunTestGroupInput", "GroupToRun", typeof(string), "Notes", typeof(string));
			schema.Root.FindField("People").Sequence = true;
			schema.Root.FindField("TestGroups").Sequence = true;
			schema.FindElement("TestGroups").FindField("Transactions").Sequence = true;
			schema.FindElement("TestGroups").FindField("TestRun").Sequence = true;
			schema.FindElement("TestRun").FindField("Log").Sequence = true;
			Workspace ws = BizScriptJobs.NewWorkspace(schema, "Root", "Person", "TestGroups", "Transaction", "TestRun", "TestLog");
			// After StopRecording, the test checks that this server's RecordTransactions flag is
			// off.
			WebViewServer.WebViewServer server = new WebViewServer.WebViewServer();
			server.Name = "WebServer";
			ws.Controls.Add(server);

			string log = null;
			ws.RunScript(ws, "call Test:StartRecording()\ninsert record (Name=\"Ada\") for &root/People at &root/People\n" +
				"call Test:StopRecording(record (Title=\"People\"))", null, null, null, false, new string[0], ref log, "test");
			Assert.False(server.RecordTransactions);

			// The group to run is given as a "Link|@|" string to the group's path. The script
			// returns "people count|run count" for the replayed group.
			object counts = ws.RunScript(ws, "var #in = new record for \"RunTestGroupInput\"\n" +
				"set #in/GroupToRun = \"Link|@|\" + GetPath(load(&root/TestGroups[Title=\"People\"] with top 1))\n" +
				"call Test:RunTestGroup(#in)\n" +
				"return Count(load(&root/People)) + \"|\" + Count(load(GetPath(load(&root/TestGroups with top 1))/TestRun))",
				null, null, null, false, new string[0], ref log, "test").UnTypedData;

			// The replay starts from the data as it was when recording began (no people), and
			// logs the run under the group.
			Assert.Equal("0|1", counts);
		}
	}
}
