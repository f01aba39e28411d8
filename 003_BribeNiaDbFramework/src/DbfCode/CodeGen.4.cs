/*
 * Prepares an application's model for code generation in three stages, chosen by the stage
 * argument. Stage 1 edits app.Model in place. It builds a _Permissions dropdown from the roles,
 * requires a visible top-level Users field and adds role, delegation, chat and other hidden
 * columns to it. It then runs a fixed series of passes over every top-level field, builds or
 * extends the StandingData config record, and adds workflow and reminder structures when the scans
 * ask for them. Stage 2 processes field formulas; stage 3 collects report subscriptions and
 * foreign-link references. The passes share the lookup and cTypeNameByFieldPath dictionaries and
 * instance state such as rolesListDropDown, UserListFieldID, notifiesByFieldPath and
 * typeUseLookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BribeNia.DbFramework.Schema;
using FieldDefinition = BribeNia.DbFramework.Schema.FieldDefinition;
using static BribeNia.DbFramework.Schema.PathBuilder;
using ZenriNex;
using static ObleRen.BizScript.QueryExpressions;
using ObleRen.BizScript;

namespace DbfCode
{
	public partial class CodeGen
	{
		#region Preprocessor
		/// <summary>
		/// Returns false only when stage 1 finds no model; every other path that finishes returns
		/// true. Failures in stage 1 surface as ApplicationException rather than a false result.
		/// </summary>
		public bool Preprocessor(Application app, ModelPath modelPath,
            Dictionary<string, FieldDefinition> lookup,
            Dictionary<string, FieldDefinition> fieldByCTypeName,
            Dictionary<string, string> cTypeNameByFieldPath,
            Dictionary<string, string> targetPathByFieldPath,
            ZenriNex.Schema tempSchema, ApplicationServer server, int stage)
		{
			if (stage == 1)
			{
				// A missing model stops stage 1 before any structure is added.
				if (app.Model == null) return false;

				// Testing features are preprocessed only for servers whose target type is Test.
				if (server != null && server.TargetType == DeploymentType.Test)
				{
					TestingCodeGen tg = new TestingCodeGen();
					tg.App = App;
					tg.PreProcessTestingFeatures(modelPath, app, app.Model, lookup);
				}

				if (server != null && server.Advanced != null)
				{
					// The Advanced record is reloaded from the SQL database with file data
					// included, and it replaces the in-memory copy on the server before
					// DefaultDatabase is read.
					ApplicationServerAdvanced.QueryRequest qrs = new ApplicationServerAdvanced.QueryRequest();
					qrs.DownloadFileData = true;
					server.Advanced = App.Queries.SqlDatabase.SelectSingleApplicationServerAdvanced(Root.Path.Applications(Application.Fields.ID, app.ID).Server(ApplicationServer.Fields.ID, server.ID).Advanced().GetPath(), qrs);

					if (server.Advanced.DefaultDatabase != null)
					{
						AddSampleDataActions(app);
					}
				}

				// The org-chart flag is a local that starts false; it is passed by ref only so the
				// scan can set it, and is not read after the call.
				if (app.MultiTenant)
				{
					bool multiTenantOrgChart = false;
					LookForMultiTenancy(App, modelPath, app, modelPath.Field(), null, ref multiTenantOrgChart, lookup, cTypeNameByFieldPath);
				}

				DropdownList dl = null;
				// Each call creates a new dropdown with a fresh GUID. Storing it in
				// rolesListDropDown lets other methods of this class reach the same list.
				dl = new DropdownList(App);
				dl.Name = "_Permissions";
				dl.ID = System.Guid.NewGuid().ToString();
				dl.Members = new DropdownListMembersSequence(App);
				rolesListDropDown = dl;

				if (app.Role != null)
				{
					foreach (ApplicationRole r in app.Role)
					{
						DropdownListMembers dlm = new DropdownListMembers(App);
						dlm.Name = Functions.MakeID(null, r.Name);
						dlm.Title = r.Name;
						// A role is added only when Find returns no member whose Name equals the
						// role name as written. The member itself is named by MakeID and keeps the
						// raw name as its Title.
						if (dl.Members.Find(DropdownListMembers.Fields.Name, r.Name) == null)
						{
							dl.Members.Add(dlm);
						}
					}
				}

				if (app.Model.DropdownList == null)
					app.Model.DropdownList = new DropdownListSequence(App);
				// The dropdown is added to the model so that RoleID below can link to it by its
				// ID.
				app.Model.DropdownList.Add(dl);

				FieldDefinition fdUsers = app.Model.Field.Find(FieldDefinition.Fields.Name, "Users");
				// The Users field must exist, have an Advanced override type of exactly UserArea,
				// and not be hidden. If any of these fails, publishing is refused.
				if (fdUsers == null || fdUsers.Advanced == null || fdUsers.Advanced.OverrideTypeName != "UserArea" || fdUsers.IsHidden) throw new ApplicationException("The top-level Users field was not found. You must add a Users field, with a type override of UserArea, to the top level before you can publish. It cannot be hidden.");
				FieldDefinitionPath pathUsers = modelPath.Field(FieldDefinition.Fields.ID, fdUsers.ID);

				AddUserFunctions(modelPath, app, fdUsers, pathUsers);

				CPathExpression cpe = CPathExpression.Compile(pathUsers.GetPath());
				// pathUsers ends in a Field predicate built from fdUsers.ID, so listName is that
				// ID. The lookup below therefore finds the same top-level Users field by ID.
				string listName = (string)cpe.GetLastPathItem().GetPredicate().GetValue("ID");

				FieldDefinition fdUsersInner = app.Model.Field.Find(FieldDefinition.Fields.ID, listName);

				if (fdUsersInner == null) 
					throw new ApplicationException("The user list field specified could not be found");

				// Ensures the Users field has a SubType sequence before any columns are added to
				// it.
				if (fdUsersInner.SubType == null)
					fdUsersInner.SubType = new FieldDefinitionSequence(App);

				if (fdUsersInner == null) throw new ApplicationException("The user list field specified could not be found");

				// Make sure there's a roles table
				FieldDefinition fd = new FieldDefinition(App);

				// An existing Roles table is reused but its columns are cleared, so the RoleID,
				// Pos and ReceiveEMails columns below are never added twice on a rerun.
				if (fdUsersInner.SubType.Find(FieldDefinition.Fields.Name, "Roles") != null)
				{
					fd = fdUsersInner.SubType.Find(FieldDefinition.Fields.Name, "Roles");
					fd.SubType.Clear();
				}
				else
				{
					// A new Roles table is a nested record holding a short list of role rows,
					// added under the Users list.
					fd.Name = "Roles";
					fd.ID = System.Guid.NewGuid().ToString();
					fd.Title = "Roles";
					fd.DataType = DataTypes.NestedRecord;
					fd.SubType = new FieldDefinitionSequence(App);
					fd.ListType = SequenceTypes.ShortList;
					fdUsersInner.SubType.Add(fd);
				}

				FieldDefinition fieldRoleID = new FieldDefinition(App);
				fieldRoleID.Name = "RoleID";
				fieldRoleID.ID = System.Guid.NewGuid().ToString();
				fieldRoleID.Title = "Role";
				fieldRoleID.Span = 2;
				fieldRoleID.DataType = DataTypes.ShortString;
				fieldRoleID.IsTitle = true;
				fieldRoleID.IsUnique = true;
				fieldRoleID.IsMandatory = true;
				fieldRoleID.IsQuickEntry = true;
				// RoleID is a unique, mandatory title column whose values come from the
				// _Permissions dropdown, found by dl.ID under the model path.
				fieldRoleID.DropdownList = ZenriNex.Schema.MakeForeignLinkField("_Permissions", modelPath.DropdownList(DropdownList.Fields.ID, dl.ID).GetPath());
				fd.SubType.Add(fieldRoleID);

				FieldDefinition fieldPosn = new FieldDefinition(App);
				fieldPosn.Name = "Pos";
				fieldPosn.ID = System.Guid.NewGuid().ToString();
				fieldPosn.Title = "Position";
				fieldPosn.DataType = DataTypes.FloatingNumber;
				// Pos is hidden, takes its default from the CreatePosition() formula, and is the
				// ascending default sort key, so role rows keep the order in which they were
				// created.
				fieldPosn.DefaultValue = "=CreatePosition()";
				fieldPosn.IsHidden = true;
				fieldPosn.DefaultSortKey = SortType.Ascending;
				fd.SubType.Add(fieldPosn);



				FieldDefinition fieldUserReceiveRoleEmailss = new FieldDefinition(App);
				fieldUserReceiveRoleEmailss.Name = "ReceiveEMails";
				fieldUserReceiveRoleEmailss.ID = System.Guid.NewGuid().ToString();
				fieldUserReceiveRoleEmailss.Title = "Receive Role-Based Emails";
				fieldUserReceiveRoleEmailss.DataType = DataTypes.Boolean;
				fd.SubType.Add(fieldUserReceiveRoleEmailss);

				   FieldDefinition field;
				field = NewField("Public Key Certificate", DataTypes.File);
				field.IsMandatory = false;
				field.IsHidden = true;
				field.Description = "The user's Public Key file, required for verifying Digital Signatures made by this user.";
				// This existence check looks for the space-free name PublicKeyCertificate, as do
				// the chat and timezone checks below. Those fields are added only when missing.
				if (fdUsersInner.SubType.Find(FieldDefinition.Fields.Name, "PublicKeyCertificate") == null) fdUsersInner.SubType.Add(field);

				FieldDefinition fieldResetPW = NewField("ResetPW", DataTypes.ShortString);
				fieldResetPW.IsMandatory = false;
				fieldResetPW.IsHidden = true;
				// ResetPW and the two Delegate fields have no existence check and are added on
				// every run.
				fdUsersInner.SubType.Add(fieldResetPW);

				field = NewField("Delegate To");
				// Delegate To links back to the Users list, with link security suppressed, and is
				// marked calculated.
				field.UserForeignLink = ZenriNex.Schema.MakeForeignLinkField("Link", pathUsers.GetPath());
				field.Advanced = new FieldDefinitionAdvanced(App);
				field.Advanced.SuppressLinkSecurity = true;
				field.IsCalculated = true;
				fdUsersInner.SubType.Add(field);

				field = NewField("Delegate Expires");
				field.DataType = DataTypes.DateTime;
				field.IsCalculated = true;
				fdUsersInner.SubType.Add(field);

				field = NewField("Chat Address", DataTypes.ShortString);
				field.IsMandatory = false;
				field.IsHidden = true;
				if (fdUsersInner.SubType.Find(FieldDefinition.Fields.Name, "ChatAddress") == null) fdUsersInner.SubType.Add(field);

				field = NewField("Chat Name", DataTypes.ShortString);
				field.IsMandatory = false;
				field.IsHidden = true;
				if (fdUsersInner.SubType.Find(FieldDefinition.Fields.Name, "ChatName") == null) fdUsersInner.SubType.Add(field);

				field = NewField("Chat State", DataTypes.ShortString);
				field.IsMandatory = false;
				field.IsHidden = true;
				if (fdUsersInner.SubType.Find(FieldDefinition.Fields.Name, "ChatState") == null) fdUsersInner.SubType.Add(field);

				field = NewField("Chat Channel", DataTypes.ShortString);
				field.IsMandatory = false;
				field.IsHidden = true;
				if (fdUsersInner.SubType.Find(FieldDefinition.Fields.Name, "ChatChannel") == null) fdUsersInner.SubType.Add(field);

				field = NewField("Chat Authentication", DataTypes.ShortString);
				field.IsMandatory = false;
				field.IsHidden = true;
				if (fdUsersInner.SubType.Find(FieldDefinition.Fields.Name, "ChatAuthentication") == null) fdUsersInner.SubType.Add(field);

				field = NewField("Timezone Offset", DataTypes.FloatingNumber);
				field.IsMandatory = false;
				field.IsHidden = true;
				if (fdUsersInner.SubType.Find(FieldDefinition.Fields.Name, "TimezoneOffset") == null) fdUsersInner.SubType.Add(field);



				// Sign-up functions are added only for applications that do not require login.
				if (!app.RequireLogin) AddUserSignUpFunctions(modelPath, app, fdUsers);
				bool featureAlgorithmStuffToCheck = false;

				if (app.Model.Field != null)
				{
					foreach (FieldDefinition topField in app.Model.Field)
					{
						// Stage 1 scans every top-level field for version workflow. It shares
						// featureAlgorithmStuffToCheck with the feature scans further down.
						LookForVersionWorkflow(App, modelPath, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, ref featureAlgorithmStuffToCheck, lookup, cTypeNameByFieldPath);
					}
				}

				if (app.Model.Field != null)
				{
					foreach (FieldDefinition topField in app.Model.Field)
					{
						// Each top-level field gets a fresh Hashtable, so bookkeeping in one
						// field's walk does not carry into the next.
						PreProcessWorkflow(app, topField, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), lookup, new Hashtable(), null);
					}
				}

				if (app.Model.Field != null)
				{
					foreach (FieldDefinition topField in app.Model.Field)
					{
						PreProcessDerivations(App, topField, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), lookup, new Hashtable());
					}
				}

				if (app.Model.Field != null)
				{
					foreach (FieldDefinition f in app.Model.Field)
					{
						// Notifications are collected in two full passes, first with the flag true
						// and then false. The second pass sees everything the first stored in
						// notifiesByFieldPath.
						PreProcessCollectNotifications(App, app, f.Name, f, modelPath.Field(FieldDefinition.Fields.ID, f.ID), notifiesByFieldPath, true, lookup);
					}

					foreach (FieldDefinition f in app.Model.Field)
					{
						PreProcessCollectNotifications(App, app, f.Name, f, modelPath.Field(FieldDefinition.Fields.ID, f.ID), notifiesByFieldPath, false, lookup);
					}
				}

				if (app.Model.Field != null)
				{
					foreach (FieldDefinition f in app.Model.Field)
					{
						// Inline dropdowns and links are processed for model fields under
						// modelPath, and then for action script parameters, whose paths start at
						// the application's Actions entry.
						PreProcessInlineDropdownsAndLinks("", modelPath, App, app, f.Name, null, f, modelPath.Field(FieldDefinition.Fields.ID, f.ID), notifiesByFieldPath, lookup, cTypeNameByFieldPath);
					}
					if (app.Actions != null)
					{
						foreach (ApplicationActions fa in app.Actions)
						{
							if (fa.ScriptNestedType != null)
							{
								foreach (FieldDefinition fParam in fa.ScriptNestedType)
								{
									PreProcessInlineDropdownsAndLinks("", modelPath, App, app, fParam.Name, fa.ScriptNestedType, fParam, Root.Path.Applications(Application.Fields.ID, app.ID).Actions(ApplicationActions.Fields.ID, fa.ID).ScriptNestedType(FieldDefinition.Fields.ID, fParam.ID), notifiesByFieldPath, lookup, cTypeNameByFieldPath);
								}
							}
						}
					}
				}

				// Tag databases are collected into a multi-valued dictionary across all top-level
				// fields before PreProcessTagDatabases handles them in one call.
				Radeo.Utilities.DupDictionary<FieldDefinitionPath, FieldDefinitionPath> tagDatabases = new Radeo.Utilities.DupDictionary<FieldDefinitionPath,FieldDefinitionPath>();

				if (app.Model.Field != null)
				{
					foreach (FieldDefinition f in app.Model.Field)
					{
						PreProcessCollectTagDatabases(App, f, modelPath.Field(FieldDefinition.Fields.ID, f.ID), tagDatabases, new Hashtable());
					}
					PreProcessTagDatabases(App, modelPath.Field(), app.Model.Field, tagDatabases, lookup);
				}

				FieldDefinition fieldDef = null;

				fieldDef = null;

				// The Users field is known to exist after the check above, so its ID can be read
				// directly.
				UserListFieldID = app.Model.Field.Find(FieldDefinition.Fields.Name, "Users").ID;

				// StandingData, shown as Config, is reused if present. Otherwise it is created as
				// a single-item nested record at position 50000 and marked for adding at the end.
				FieldDefinition fdStandingData = app.Model.Field.Find(FieldDefinition.Fields.Name, "StandingData");

				bool addToFieldset = false;

				if (fdStandingData == null)
				{
					fdStandingData = new FieldDefinition(App);
					fdStandingData.Name = "StandingData";
					fdStandingData.Title = "Config";
					fdStandingData.ID = System.Guid.NewGuid().ToString();
					fdStandingData.ListType = SequenceTypes.SingleItem;
					fdStandingData.DataType = DataTypes.NestedRecord;
					fdStandingData.Position = 50000;
					addToFieldset = true;
				}
				// The user-group field returned here is added to StandingData later, and it is
				// also passed to the bookmark, workflow and reminder builders, which may get null.
				fieldDef = AddUserGroupField(app, lookup, targetPathByFieldPath, fdStandingData);
				AddField(fdStandingData, NewField("WebServer Name"), lookup);

				field = AddField(fdStandingData, NewField("EMail Server"), lookup);
				field.IsMandatory = false;
				field.Description = "Specify the SMTP Email server for sending email. Optionally include port number (:25), and optionally :tls if the server requires TLS/SSL.";

				AddField(fdStandingData, NewField("EMail Login"), lookup).IsMandatory = false;
				field = NewField("EMail Password");
				field.IsMandatory = false;
				// The password column gets a HideContent flag in a new flag sequence before it is
				// added.
				field.Flags = new FieldDefinitionFlagsSequence(App);
				FieldDefinitionFlags fdf = new FieldDefinitionFlags(App);
				fdf.FlagType = FlagTypes.HideContent;
				field.Flags.Add(fdf);
				AddField(fdStandingData, field, lookup);
				AddField(fdStandingData, NewField("From EMail"), lookup).IsMandatory = false;

				field = AddField(fdStandingData, NewField("Requires Login", DataTypes.Boolean), lookup);
				// Requires Login defaults to the string "False".
				field.DefaultValue = "False";
				field.Description = "If No, the user will automatically be logged in with the guest account. If no guest account exists, they will be logged in as admin.";

				field = AddField(fdStandingData, NewField("Session Timeout"), lookup);
				field.IsMandatory = false;
				field.Description = "Indicates how long a user can be away from the application before they will have to log-in again. Defaults to 7 days.";
				field.Title = "Session Timeout (Days:Hrs:Mins)";

				field = AddField(fdStandingData, NewField("ChatBot Name"), lookup);
				field.IsMandatory = false;
				field.Description = "If you allow access to this application through a ChatBot, enter the name of the bot here.";
				// ChatBot Name and the two bot credential fields each get a new flag sequence with
				// HideIfUnset and AdminOnly. Any flags set earlier on those fields are replaced.
				FieldDefinitionFlags fdfCB = new FieldDefinitionFlags(App);
				fdfCB.FlagType = FlagTypes.HideIfUnset;
				field.Flags = new FieldDefinitionFlagsSequence(App);
				field.Flags.Add(fdfCB);

				fdfCB = new FieldDefinitionFlags(App);
				fdfCB.FlagType = FlagTypes.AdminOnly;
				field.Flags.Add(fdfCB);

				field = AddField(fdStandingData, NewField("MS Bot App ID"), lookup);
				field.IsMandatory = false;
				field.Description = "If you are using the Microsoft Bot Framework, put the App ID here.";

				fdfCB = new FieldDefinitionFlags(App);
				fdfCB.FlagType = FlagTypes.HideIfUnset;
				field.Flags = new FieldDefinitionFlagsSequence(App);
				field.Flags.Add(fdfCB);

				fdfCB = new FieldDefinitionFlags(App);
				fdfCB.FlagType = FlagTypes.AdminOnly;
				field.Flags.Add(fdfCB);

				field = AddField(fdStandingData, NewField("MS Bot App Secret"), lookup);
				field.IsMandatory = false;
				field.Description = "If you are using the Microsoft Bot Framework, put the App Secret here.";

				fdfCB = new FieldDefinitionFlags(App);
				fdfCB.FlagType = FlagTypes.HideIfUnset;
				field.Flags = new FieldDefinitionFlagsSequence(App);
				field.Flags.Add(fdfCB);

				fdfCB = new FieldDefinitionFlags(App);
				fdfCB.FlagType = FlagTypes.AdminOnly;
				field.Flags.Add(fdfCB);


				// Holiday schedules, email templates and scheduled-job history are added to
				// StandingData for every application; org units are added only when multi-tenant.
				AddHolidayScheduleField(lookup, fdStandingData);
				AddEMailTemplateField(lookup, fdStandingData);

				AddScheduledJobHistory(lookup, fdStandingData);

				if (app.MultiTenant)
				{
					AddOrgUnits(app, lookup, fdStandingData, modelPath);
				}
				if (fieldDef != null) AddField(fdStandingData, fieldDef, lookup);

				AddBookmarks(app, modelPath, fdStandingData, fieldDef, lookup);

				// A new StandingData joins the top-level fields only after all its columns are in
				// place, so the passes above never visited it but the scans below do.
				if (addToFieldset) app.Model.Field.Add(fdStandingData);

				bool createWorkflows = false;
				if (app.WorkflowEnabled)
				{
					createWorkflows = true;
				}

				if (app.UserGroups)
				{
					createWorkflows = true;
				}

				bool createReminders = false;
				bool featureWorkflowStuffToCheck = false;

				// The wiki model structure is built before the feature scans, so those scans also
				// walk the wiki fields.
				if (app.EnableWiki)
				{
					// This creates the wiki model structure
					PreProcessWiki(app, modelPath, null, null, lookup);
				}


				if (app.Model.Field != null)
				{
					foreach (FieldDefinition topField in app.Model.Field)
					{
						// For each top-level field the feature scans run in a fixed order.
						// LookForFeaturesPreTickler can set createReminders,
						// CreateTypeUseAndLookForOtherFeatures fills typeUseLookup, and the others
						// share featureAlgorithmStuffToCheck.
						LookForFeaturesPreTickler(App, modelPath, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, ref createReminders, lookup, null);
						LookForRatings(App, modelPath, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, ref featureAlgorithmStuffToCheck, lookup, cTypeNameByFieldPath);
						LookForVersionControl(App, modelPath, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, ref featureAlgorithmStuffToCheck, lookup, cTypeNameByFieldPath);
						LookForMapUse(App, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, ref featureAlgorithmStuffToCheck, lookup);
						LookForAuditTrail(App, modelPath, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, ref featureAlgorithmStuffToCheck, lookup);
						LookForForums(App, modelPath, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, ref featureAlgorithmStuffToCheck, lookup);
						CreateTypeUseAndLookForOtherFeatures(App, modelPath, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, ref featureAlgorithmStuffToCheck, lookup, null, typeUseLookup);
						LookForComments(App, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, ref featureAlgorithmStuffToCheck, lookup);
					}
				}

				bool workflowsNeeded = false;
				if (featureWorkflowStuffToCheck) workflowsNeeded = true;

				if (app.WorkflowEnabled) workflowsNeeded = true;

				// Workflow structures are added when workflow is enabled on the application or
				// when featureWorkflowStuffToCheck is set.
				if (workflowsNeeded)
				{
					AddWorkflow(app, modelPath, app.Model, lookup, fieldDef);
				}
				if (createReminders)
				{
					// Reminder structures are added only when a pre-tickler scan set
					// createReminders.
					AddReminderSupportStructures(app, modelPath, app.Model, lookup, fieldDef);
				}

				if (app.Model.Field != null)
				{
					foreach (FieldDefinition topField in app.Model.Field)
					{
						// Modified dates are added after the workflow and reminder structures, so
						// the fields those created are also walked.
						AddModifiedDates(App, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, lookup);
					}
				}

				// Application-level action types are processed before the per-field pass, with the
				// server passed through.
				PreProcessActionTypesTopLevel(App, app, modelPath, lookup, cTypeNameByFieldPath, server);

				if (app.Model.Field != null)
				{
					// The top-level fields are copied first, so the loop walks a fixed snapshot;
					// fields added to app.Model.Field during it are not visited.
					ArrayList fieldList = new ArrayList();
					foreach (FieldDefinition topField in app.Model.Field)
					{
						fieldList.Add(topField);
					}

					foreach (FieldDefinition topField in fieldList)
					{
						PreProcessActionTypes(App, app, topField, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), lookup, new Hashtable(), cTypeNameByFieldPath);
					}
				}
			}

			// Stages 2 and 3 run only when the model has top-level fields; a stage value outside 1
			// to 3 changes nothing and returns true.
			if (app.Model.Field != null)
			{
				if (stage == 2)
				{
					// Stage 2 processes field formulas across the whole tree. It fills the
					// fieldByCTypeName, cTypeNameByFieldPath and targetPathByFieldPath maps and
					// uses tempSchema.
					PreProcessFieldFormula(fieldByCTypeName, app.Model.Field, modelPath.Field(), cTypeNameByFieldPath, targetPathByFieldPath, tempSchema, null);
				}
				else if (stage == 3)
				{
					bool createRSs = false;
					// Report subscriptions are gathered per field path in a multi-valued
					// dictionary, and one Hashtable is shared across every top-level field's
					// foreign-link walk.
					Radeo.Utilities.DupDictionary<FieldDefinitionPath, ReportForSubscription> reportsForScheduledJobs = new Radeo.Utilities.DupDictionary<FieldDefinitionPath, ReportForSubscription>();
					Hashtable hashTable = new Hashtable();

					foreach (FieldDefinition topField in app.Model.Field)
					{
						LookForReportSubscriptions(App, modelPath, app, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, ref createRSs, lookup, reportsForScheduledJobs, cTypeNameByFieldPath, typeUseLookup);
						PreProcessForeignLinkReferences("", App, modelPath, modelPath.Field(FieldDefinition.Fields.ID, topField.ID), topField, tempSchema, lookup, cTypeNameByFieldPath, hashTable);
					}

					// Global subscriptions are added after the per-field ones, and processing runs
					// only if at least one was collected.
					LookForGlobalReportSubscriptions(App, modelPath, app, ref createRSs, lookup, reportsForScheduledJobs, cTypeNameByFieldPath);

					if (reportsForScheduledJobs.Count > 0)
					{
						ProcessReportSubscriptions(App, modelPath, app, lookup, reportsForScheduledJobs, cTypeNameByFieldPath);
					}
				}
			}

			return true;
		}
		#endregion



	}
}
