using System;
using ObleRen;
using Xunit;
using ZenriNex;
using RuleTypes = ObleRen.Workspace.BusinessRulesConfig.Rule.RuleTypes;

namespace Tests.ObleRenJobs
{
	// The built-in rule types the code generator gives a model (tag management, geocoding), run by
	// the workspace on the store's events.
	public class RuleJobs
	{
		[Fact]
		public void ATaggedDocumentIsFiledUnderItsTagsAndTheTagsUsedTogetherAreCounted()
		{
			Workspace ws = JobsApp.Open(JobsApp.Rule("DocumentsTags.ValidateEvent", RuleTypes.TagManagement));

			JobsApp.Run(ws, "insert record ( ID = \"red\", Name = \"Red\" ) for &root/TagNavigator at &root/TagNavigator\n" +
				"insert record ( ID = \"big\", Name = \"Big\" ) for &root/TagNavigator at &root/TagNavigator\n" +
				"insert record ( ID = \"d1\", Title = \"Report\" ) for &root/Documents at &root/Documents\n" +
				"insert record ( Tag = MakeLink(\"Red\", &root/TagNavigator[ID=\"red\"]) ) for &root/Documents/Tags at &root/Documents[ID=\"d1\"]/Tags\n" +
				"insert record ( Tag = MakeLink(\"Big\", &root/TagNavigator[ID=\"big\"]) ) for &root/Documents/Tags at &root/Documents[ID=\"d1\"]/Tags");

			Assert.Equal("Report|@|/Documents[ID=\"d1\"] Report|@|/Documents[ID=\"d1\"]", JobsApp.Run(ws,
				"return load(&root/TagNavigator[ID=\"red\"]/Documents with top 1)/Reference + \" \" + load(&root/TagNavigator[ID=\"big\"]/Documents with top 1)/Reference"));
			Assert.Equal("1|1", JobsApp.Run(ws,
				"return load(&root/TagNavigator[ID=\"red\"]/AssociatedTags with top 1)/Count + \"|\" + load(&root/TagNavigator[ID=\"big\"]/AssociatedTags with top 1)/Count"));
		}
	}
}
