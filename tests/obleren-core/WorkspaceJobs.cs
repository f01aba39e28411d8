/*
 * Tests of scripts and business rules on a Shop workspace. Run executes script text and returns
 * the result's untyped data, and Values reads one field of every record under a path in the
 * SqlAdapter store. Rules are fixed when the workspace opens, all on Item.InsertEvent. A
 * synchronous rule logs or refuses the insert; with an asynchronous rule, WaitFor polls until the
 * log entry appears. The last test drives the scheduled-job check by hand.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ObleRen;
using Xunit;
using ZenriNex;

namespace Tests.ObleRenCore
{
	// The workspace's own jobs on an opened application (Shop): scripts, business rules.
	public class WorkspaceJobs
	{
		static object Run(Workspace ws, string script)
		{
			string log = "";
			// The log text filled by the script is discarded; only the returned value is used.
			return ws.RunScript(null, script, null, null, null, false, new string[0], ref log, "test").UnTypedData;
		}

		static List<string> Values(Workspace ws, string list, string field)
		{
			List<string> values = new List<string>();
			IQuerySourceSession db = (IQuerySourceSession)ws.Resolve("SqlAdapter");
			// list may be a nested path such as StandingData/SystemJobSchedule, and it is prefixed
			// with / to form the query.
			foreach (IDataSourceNode node in ws.RunSnapshotQuerySequence(db.StartSession(), CPathExpression.Compile("/" + list), null))
				values.Add(Convert.ToString(node.GetChildData(field)));
			return values;
		}

		const string InsertBolts = "insert record ( ID = \"i1\", Name = \"Bolts\", Amount = 5 ) for &root/Items at &root/Items\r\n";
		/// <summary>
		/// #input is the Item being inserted, so inserting Bolts logs "added Bolts".
		/// </summary>
		const string LogInsert = "insert record ( ID = NewGuid(), Text = \"added \" + #input/Name ) for &root/Logs at &root/Logs";

		[Fact]
		public void AScriptStoresARecordAndReturnsAValue()
		{
			Workspace ws = Shop.Open();

			object count = Run(ws, InsertBolts +
				"insert record ( ID = \"i2\", Name = \"Nuts\", Amount = 7 ) for &root/Items at &root/Items\r\n" +
				"return Count(load(&root/Items))");

			Assert.Equal(2, Convert.ToInt32(count));
			Assert.Equal(new[] { "Bolts", "Nuts" }, Values(ws, "Items", "Name"));
		}

		[Fact]
		public void ARuleOnTheInsertEventRunsWithTheInsert()
		{
			Workspace ws = Shop.Open(Shop.Rule("Item.InsertEvent", LogInsert, Workspace.BusinessRulesConfig.Rule.AsyncOptions.Synchronous));

			Run(ws, InsertBolts);

			Assert.Equal(new[] { "added Bolts" }, Values(ws, "Logs", "Text"));
		}

		[Fact]
		public void ARuleThatFailsStopsTheInsert()
		{
			Workspace ws = Shop.Open(Shop.Rule("Item.InsertEvent", "call Assert(#input/Amount > 0, \"The amount must be positive\")", Workspace.BusinessRulesConfig.Rule.AsyncOptions.Synchronous));

			// Amount -1 fails the rule's Assert. Record.Exception catches the refusal so the test
			// can then show that a valid insert still succeeds.
			Exception refused = Record.Exception(() => Run(ws, "insert record ( ID = \"i0\", Name = \"Refund\", Amount = -1 ) for &root/Items at &root/Items"));
			Run(ws, InsertBolts);

			Assert.Contains("The amount must be positive", refused.Message);
			// Only Bolts is stored, so the refused Refund record left nothing behind.
			Assert.Equal(new[] { "Bolts" }, Values(ws, "Items", "Name"));
		}

		[Fact]
		public void AnAsynchronousRuleRunsAfterTheInsert()
		{
			Workspace ws = Shop.Open(Shop.Rule("Item.InsertEvent", LogInsert, Workspace.BusinessRulesConfig.Rule.AsyncOptions.Async));

			Run(ws, InsertBolts);

			WaitFor(() => Values(ws, "Logs", "Text").Count > 0);
			Assert.Equal(new[] { "added Bolts" }, Values(ws, "Logs", "Text"));
		}
	
		static void WaitFor(Func<bool> done)
		{
			// Polls every 100 ms for at most 100 tries (about 10 seconds) and returns without
			// failing, so a timeout is reported by the assertion that follows.
			for (int i = 0; i < 100 && !done(); i++)
				Thread.Sleep(100);
		}

		[Fact]
		public void AScheduledJobRunsWhenDueAndThenWaitsItsFrequency()
		{
			Workspace ws = Shop.Open();
			Workspace.ProjectConfig.ScheduledJob job = new Workspace.ProjectConfig.ScheduledJob();
			job.Name = "Stock check";
			job.Enabled = true;
			job.FrequencyInMinutes = 30;
			job.Script = "insert record ( ID = NewGuid(), Text = \"job ran\" ) for &root/Logs at &root/Logs";
			ws.ProjConfig.ScheduledJobs = new Workspace.ProjectConfig.ScheduledJob[] { job };
			// The StandingData record is where the schedule countdowns are kept, which the last
			// assertion reads under StandingData/SystemJobSchedule.
			Run(ws, "insert record ( ID = \"sd\" ) for &root/StandingData at &root/StandingData");

			ws.StartScheduleTimers();
			Thread.Sleep(1100);
			ws.Owner.Poll();
			// The wait ends only when the job has logged and job.Enabled is true again.
			WaitFor(() => Values(ws, "Logs", "Text").Count > 0 && job.Enabled);
			// A second check straight after the first run must not run the job again, since its 30
			// minutes have not passed; the single "job ran" entry asserted below shows this.
			ws.CheckScheduledItems(null, EventArgs.Empty);
			Thread.Sleep(500);

			Assert.Equal(new[] { "job ran" }, Values(ws, "Logs", "Text"));
			Assert.Equal(new[] { "Stock check" }, Values(ws, "StandingData/SystemJobSchedule", "Name"));
		}
	}
}
