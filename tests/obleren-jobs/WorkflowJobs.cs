/*
 * Sets up an "Approvers" user group that governs the /Readings list, turns workflow on, and gives
 * a default role a command on Reading records. It then inserts a reading as the user "clerk". The
 * first insert is refused with CeliumRequiresAssociateVerification, and the refusal is handed to
 * ProcessWorkflowExceptionForUpdateNew, which files a request and reports the group. After the
 * clerk is marked as a supporter of that group, a second insert goes through. The user lives on
 * the shared Radeo.Utilities.Utility.ActionSender, so it is set inside try and cleared in finally.
 */
using System;
using ObleRen;
using Radeo.Utilities;
using Xunit;
using ZenriNex;

namespace Tests.ObleRenJobs
{
	// Workflow governance as a generated application with review enabled has it (CodeGen.20.cs
	// WorkflowSettings, a role whose command takes away the workflow exclusion): a change that a
	// user group governs is not made but filed as a request in the group's inbox.
	public class WorkflowJobs
	{
		[Fact]
		public void AnInsertIntoAGovernedListIsHeldAsARequestInTheGroupsInbox()
		{
			Workspace ws = JobsApp.Open(true);
			// These three inserts build the governance data: a standing-data record, group g1
			// named "Approvers", and under it a WorkflowGovernance row whose Path "/Readings" is
			// the list that group governs.
			JobsApp.Run(ws, "insert record ( ID = \"sd\" ) for &root/StandingData at &root/StandingData\n" +
				"insert record ( ID = \"g1\", Name = \"Approvers\" ) for &root/StandingData/UserGroup at &root/StandingData/UserGroup\n" +
				"insert record ( Path = \"/Readings\" ) for &root/StandingData/UserGroup/WorkflowGovernance at &root/StandingData/UserGroup[ID=\"g1\"]/WorkflowGovernance");
			// The field names below tie the settings to that data. GroupListPath, GroupNameField,
			// GovernanceField and GovernancePathField lead from the group list to the governed
			// paths. The rest name the inbox message columns that the final query reads back.
			WorkflowSettingsConfig wf = ws.ProjConfig.WorkflowSettings;
			wf.Enabled = true;
			wf.Database = "SqlAdapter";
			wf.GroupListPath = "/StandingData/UserGroup";
			wf.GroupNameField = "Name";
			wf.GovernanceField = "WorkflowGovernance";
			wf.GovernancePathField = "Path";
			wf.InBoxField = "WorkflowMessages";
			wf.SubjectField = "Subject";
			wf.MessageField = "Body";
			wf.DateField = "DateSent";
			wf.PathField = "TargetPath";
			wf.XMLField = "XmlData";
			wf.TransactionIDField = "TransactionID";
			wf.AcceptedByField = "AcceptedBy";
			wf.OperationField = "Operation";
			wf.UserIDField = "Originator";
			GroupCommand review = new GroupCommand();
			review.CType = "Reading";
			review.Path = "/Readings";
			review.WorkflowExclusion = true;
			// IsDefault makes Clerks the role of any user not given one, so the bare user created
			// below falls under it.
			Role clerks = new Role();
			clerks.Name = "Clerks";
			clerks.IsDefault = true;
			clerks.Commands = new GroupCommand[] { review };
			SecManager security = new SecManager();
			security.DefaultSchemaURI = "jobs";
			security.Roles = new RoleManager();
			security.Roles.RoleList = new Role[] { clerks };
			ws.ProjConfig.Permissions = security;
			ws.ProjConfig.UsersDatabase.UserListPath = "/Users";
			ws.ProjConfig.UsersDatabase.GroupListPath = "Roles";
			// Called only after Permissions and the UsersDatabase paths are set, so the manager
			// loads with all of them in place.
			security.OnLoadComplete(ws);
			ActionReturn held = new ActionReturn(), supported;
			string told;
			try
			{
				// "clerk" comes back later as the Originator and inside the Subject of the filed
				// message.
				Radeo.Utilities.Utility.ActionSender.User = new UserManager.User();
				Radeo.Utilities.Utility.ActionSender.User.UserName = Radeo.Utilities.Utility.ActionSender.UserName = "clerk";

				IQuerySourceSession store = (IQuerySourceSession)ws.Resolve("SqlAdapter");
				XmlInfoSet reading = new XmlInfoSet(((CustomSchema)ws.Resolve("Model")).Schema, "Reading");
				reading["ID"] = "r1";
				reading["Sensor"] = "boiler";
				// the store refuses the change; the caller files it as a request, as the web API's put does
				// (WebViewServer.11.cs)
				held.AddWarning("Workflow", "Workflow", Assert.Throws<CeliumRequiresAssociateVerification>(() => store.StartSession().InsertAction.ExecuteInsert("/Readings", reading, new string[0], false, null)));
				// Marked unsuccessful here; the later Assert.True(held.Successful) shows that
				// processing the refusal turned it into a success.
				held.Successful = false;
				told = ws.ProcessWorkflowExceptionForUpdateNew(held, true, reading, "/Readings");
				// Once the clerk supports Approvers, the same insert is no longer held. The ID
				// changes to r2 so the read-back can tell which insert reached the list.
				Radeo.Utilities.Utility.ActionSender.WorkflowGroupSupporters["Approvers"] = true;
				reading["ID"] = "r2";
				supported = store.StartSession().InsertAction.ExecuteInsert("/Readings", reading, new string[0], false, null);
			}
			finally
			{
				// the next test on this thread starts unauthenticated
				Radeo.Utilities.Utility.ActionSender = null;
			}

			Assert.Contains("will be verified by the 'Approvers' group", told);
			Assert.True(held.Successful);
			Assert.True(supported.Successful, supported.ToString());
			// Expected, field by field: r2 is the stored reading; Insert, /Readings and clerk are
			// the held request's operation, target and originator; the rest is its subject.
			Assert.Equal("r2|Insert|/Readings|clerk|clerk wants to insert a 'Reading' record", JobsApp.Run(ws, "var #m = load(&root/StandingData/UserGroup[ID=\"g1\"]/WorkflowMessages with top 1)\n" +
				"return load(&root/Readings with top 1)/ID + \"|\" + #m/Operation + \"|\" + #m/TargetPath + \"|\" + #m/Originator + \"|\" + #m/Subject"));
		}
	}
}
