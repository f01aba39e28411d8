using System;
using ObleRen;
using Tests.Designer;
using Xunit;

namespace Tests.Maint
{
	public class ScriptStringJobs
	{
		// The Designer's own reminder job quotes inside a script string ("...[Date <= \"" + ...):
		// the escaped quotes must reach the path as plain quotes, or the path does not compile.
		[Fact]
		public void TheDesignersReminderJobRunsWithQuotesEscapedInItsStrings()
		{
			using (DesignerHost d = new DesignerHost())
			{
				Workspace.ProjectConfig.ScheduledJob job = Array.Find(d.Workspace.ProjConfig.ScheduledJobs, j => j.Name == "_CheckReminders");
				d.Workspace.ClearDebugTraceLog();

				d.Workspace.RunScheduledJob(job);

				Assert.DoesNotContain(d.Workspace.DebugTraceLog, l => l.Contains("_CheckReminders") && l.Contains("FAILED"));
			}
		}
	}
}
