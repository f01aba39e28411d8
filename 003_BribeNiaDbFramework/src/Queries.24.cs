using System;
using System.Data.SqlTypes;
using Radeo.Utilities;
using ZenriNex;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
using static Radeo.Utilities.Utility;

namespace BribeNia.DbFramework
{
	public partial class Queries
	{	
		

		/// <summary>
		/// A class for wrapping the data source.
		/// </summary>
		public partial class SqlDatabaseClass
		{
			#region wrapped data repositories 
			
			
			
			#endregion

			#region wrapped Reads for non-queue reads

			#region Get & Set commands




			#endregion
			#region Get & Set For Lists


			
			#endregion



			#endregion

			#region wrapped queues
			#region Get commands


			
			
			#endregion
			#region Get or Set commands
			#endregion
			#region Set commands

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The StandingDataUserGroup object that has a GetChanges method run on it</param><param name="nodePath">complete StandingDataUserGroupPath path</param>
			public void Update(StandingDataUserGroupPath nodePath, StandingDataUserGroup node, params UpdateDetails[] cfg){
				// The check runs before any session is started, so a node that still holds its
				// full data is refused without contacting the store at all. A null node fails here
				// too, on the property read, before anything is sent.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				// A new session is started for this single call and not kept. Only the first
				// UpdateDetails is forwarded: Update(p, n) and Update(p, n, null) both pass null,
				// and Update(p, n, a, b) passes a and silently ignores b. Warnings matching
				// IgnoreSpecificWarnings do not block the update, and the fixed false flag is
				// passed unchanged by every overload in this class.
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				// Success is judged only by the Successful flag. A successful result that still
				// carries warnings returns normally, and those warnings are dropped.
				if (!ret.Successful)
				{
					// Only the first warning's exception reaches the caller, so callers see the
					// store's own exception type rather than an ApplicationException. Any later
					// warnings in the same result are lost.
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The StandingDataUserGroupUserList object that has a GetChanges method run on it</param><param name="nodePath">complete StandingDataUserGroupUserListPath path</param>
			public void Update(StandingDataUserGroupUserListPath nodePath, StandingDataUserGroupUserList node, params UpdateDetails[] cfg){
				// This follows the same rule as the user group update: the user list must have
				// been reduced by GetChanges first, or nothing is sent.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				// Extra UpdateDetails beyond the first are ignored, and an empty or null array
				// means no details are passed.
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					// The caller receives the exception attached to the first warning. Nothing is
					// wrapped or logged here.
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The StandingDataScheduledReports object that has a GetChanges method run on it</param><param name="nodePath">complete StandingDataScheduledReportsPath path</param>
			public void Update(StandingDataScheduledReportsPath nodePath, StandingDataScheduledReports node, params UpdateDetails[] cfg){
				// A scheduled report that still holds its full data is refused here. This stops
				// unchanged fields from being written back to the store.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				// The export is taken after the check, so it holds only the changed values that
				// GetChanges left on the node.
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The UserArea object that has a GetChanges method run on it</param><param name="nodePath">complete UserAreaPath path</param>
			public void Update(UserAreaPath nodePath, UserArea node, params UpdateDetails[] cfg){
				// Areas must be change-only nodes. The guard throws before a session is opened.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The UserAreaRoles object that has a GetChanges method run on it</param><param name="nodePath">complete UserAreaRolesPath path</param>
			public void Update(UserAreaRolesPath nodePath, UserAreaRoles node, params UpdateDetails[] cfg){
				// Role sets are refused unless GetChanges has already run on them.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The ConditionalFormatting object that has a GetChanges method run on it</param><param name="nodePath">complete ConditionalFormattingPath path</param>
			public void Update(ConditionalFormattingPath nodePath, ConditionalFormatting node, params UpdateDetails[] cfg){
				// This uses the same change-only precondition as every Update overload in this
				// class.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The _WorkflowHistory object that has a GetChanges method run on it</param><param name="nodePath">complete _WorkflowHistoryPath path</param>
			public void Update(_WorkflowHistoryPath nodePath, _WorkflowHistory node, params UpdateDetails[] cfg){
				// Workflow history is sent only as a change set, and a full record throws here.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The _AssignedTo object that has a GetChanges method run on it</param><param name="nodePath">complete _AssignedToPath path</param>
			public void Update(_AssignedToPath nodePath, _AssignedTo node, params UpdateDetails[] cfg){
				// The guard keeps a full assignment record from overwriting fields that the caller
				// did not edit.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The _ViewBy object that has a GetChanges method run on it</param><param name="nodePath">complete _ViewByPath path</param>
			public void Update(_ViewByPath nodePath, _ViewBy node, params UpdateDetails[] cfg){
				// Update is refused until GetChanges has marked the node as change-only.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The _Reminders object that has a GetChanges method run on it</param><param name="nodePath">complete _RemindersPath path</param>
			public void Update(_RemindersPath nodePath, _Reminders node, params UpdateDetails[] cfg){
				// Reminders must be reduced to their changes first. Otherwise nothing is sent and
				// this throws.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The _OrgUnits object that has a GetChanges method run on it</param><param name="nodePath">complete _OrgUnitsPath path</param>
			public void Update(_OrgUnitsPath nodePath, _OrgUnits node, params UpdateDetails[] cfg){
				// Org units follow the same rule: the change-only flag must be set before sending.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The Bookmark object that has a GetChanges method run on it</param><param name="nodePath">complete BookmarkPath path</param>
			public void Update(BookmarkPath nodePath, Bookmark node, params UpdateDetails[] cfg){
				// A bookmark passed without GetChanges is rejected before any session exists.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The Dbf__RatingInput object that has a GetChanges method run on it</param><param name="nodePath">complete Dbf__RatingInputPath path</param>
			public void Update(Dbf__RatingInputPath nodePath, Dbf__RatingInput node, params UpdateDetails[] cfg){
				// The change-only check comes first, so a bad node never reaches the store.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}



			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The _Dbf_VersionsCheckIn object that has a GetChanges method run on it</param><param name="nodePath">complete _Dbf_VersionsCheckInPath path</param>
			public void Update(_Dbf_VersionsCheckInPath nodePath, _Dbf_VersionsCheckIn node, params UpdateDetails[] cfg){
				// Check-in nodes must already be reduced to their changes.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}



			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__CreateFormsandWorkflow object that has a GetChanges method run on it</param><param name="nodePath">complete BL__CreateFormsandWorkflowPath path</param>
			public void Update(BL__CreateFormsandWorkflowPath nodePath, BL__CreateFormsandWorkflow node, params UpdateDetails[] cfg){
				// This admin action node must carry only its changes. The rule is the same for all
				// the action overloads that follow.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__CreateFormsandWorkflowOptionalServerDetails object that has a GetChanges method run on it</param><param name="nodePath">complete BL__CreateFormsandWorkflowOptionalServerDetailsPath path</param>
			public void Update(BL__CreateFormsandWorkflowOptionalServerDetailsPath nodePath, BL__CreateFormsandWorkflowOptionalServerDetails node, params UpdateDetails[] cfg){
				// The optional server details are refused unless GetChanges ran on them.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__InstallApplicationandCustomize object that has a GetChanges method run on it</param><param name="nodePath">complete BL__InstallApplicationandCustomizePath path</param>
			public void Update(BL__InstallApplicationandCustomizePath nodePath, BL__InstallApplicationandCustomize node, params UpdateDetails[] cfg){
				// The precondition is unchanged: only change-only nodes are sent.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__SetAdminPassword object that has a GetChanges method run on it</param><param name="nodePath">complete BL__SetAdminPasswordPath path</param>
			public void Update(BL__SetAdminPasswordPath nodePath, BL__SetAdminPassword node, params UpdateDetails[] cfg){
				// The password action, like the others, is sent only after GetChanges. A full node
				// throws here before any export is taken.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				// Only the changed values are exported and passed to the store, along with the
				// first UpdateDetails if one was given.
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					// A failed update surfaces as the first warning's own exception.
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__NewUser object that has a GetChanges method run on it</param><param name="nodePath">complete BL__NewUserPath path</param>
			public void Update(BL__NewUserPath nodePath, BL__NewUser node, params UpdateDetails[] cfg){
				// A new user node must be change-only before it can be sent.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__NewApprover object that has a GetChanges method run on it</param><param name="nodePath">complete BL__NewApproverPath path</param>
			public void Update(BL__NewApproverPath nodePath, BL__NewApprover node, params UpdateDetails[] cfg){
				// Approver nodes follow the same change-only rule.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ImportSpreadsheet object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ImportSpreadsheetPath path</param>
			public void Update(BL__ImportSpreadsheetPath nodePath, BL__ImportSpreadsheet node, params UpdateDetails[] cfg){
				// The import action is refused until its node has been reduced by GetChanges.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ImportXML object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ImportXMLPath path</param>
			public void Update(BL__ImportXMLPath nodePath, BL__ImportXML node, params UpdateDetails[] cfg){
				// The XML import has the same precondition: the change-only flag must be set.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}



			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__FieldDefinitionAddReport object that has a GetChanges method run on it</param><param name="nodePath">complete BL__FieldDefinitionAddReportPath path</param>
			public void Update(BL__FieldDefinitionAddReportPath nodePath, BL__FieldDefinitionAddReport node, params UpdateDetails[] cfg){
				// The field definition report action must be passed as a change-only node.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__FieldDefinitionAddSubField object that has a GetChanges method run on it</param><param name="nodePath">complete BL__FieldDefinitionAddSubFieldPath path</param>
			public void Update(BL__FieldDefinitionAddSubFieldPath nodePath, BL__FieldDefinitionAddSubField node, params UpdateDetails[] cfg){
				// A subfield action without GetChanges throws before anything is exported.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__FieldDefinitionBulkSet object that has a GetChanges method run on it</param><param name="nodePath">complete BL__FieldDefinitionBulkSetPath path</param>
			public void Update(BL__FieldDefinitionBulkSetPath nodePath, BL__FieldDefinitionBulkSet node, params UpdateDetails[] cfg){
				// The bulk set requires the change-only flag, like every overload in this class.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__WorkflowsAddAllFieldstoInitialStage object that has a GetChanges method run on it</param><param name="nodePath">complete BL__WorkflowsAddAllFieldstoInitialStagePath path</param>
			public void Update(BL__WorkflowsAddAllFieldstoInitialStagePath nodePath, BL__WorkflowsAddAllFieldstoInitialStage node, params UpdateDetails[] cfg){
				// The initial-stage action node must already be reduced to its changes.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ApplicationsChangeDataStore object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ApplicationsChangeDataStorePath path</param>
			public void Update(BL__ApplicationsChangeDataStorePath nodePath, BL__ApplicationsChangeDataStore node, params UpdateDetails[] cfg){
				// The data store change action is refused on full nodes.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ApplicationsChangeDataStoreOptionalServerDetails object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ApplicationsChangeDataStoreOptionalServerDetailsPath path</param>
			public void Update(BL__ApplicationsChangeDataStoreOptionalServerDetailsPath nodePath, BL__ApplicationsChangeDataStoreOptionalServerDetails node, params UpdateDetails[] cfg){
				// The same rule applies to its optional server details node.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ApplicationsExportJSONToFile object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ApplicationsExportJSONToFilePath path</param>
			public void Update(BL__ApplicationsExportJSONToFilePath nodePath, BL__ApplicationsExportJSONToFile node, params UpdateDetails[] cfg){
				// The export action node must be change-only before it is sent.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ApplicationsMergeFromMaster object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ApplicationsMergeFromMasterPath path</param>
			public void Update(BL__ApplicationsMergeFromMasterPath nodePath, BL__ApplicationsMergeFromMaster node, params UpdateDetails[] cfg){
				// The merge action is sent only as a change set.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ApplicationsNewGlobalReport object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ApplicationsNewGlobalReportPath path</param>
			public void Update(BL__ApplicationsNewGlobalReportPath nodePath, BL__ApplicationsNewGlobalReport node, params UpdateDetails[] cfg){
				// The new global report action requires GetChanges to have run first.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ApplicationsAssign object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ApplicationsAssignPath path</param>
			public void Update(BL__ApplicationsAssignPath nodePath, BL__ApplicationsAssign node, params UpdateDetails[] cfg){
				// The assign action node must carry only its changes.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ApplicationsAssignMore object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ApplicationsAssignMorePath path</param>
			public void Update(BL__ApplicationsAssignMorePath nodePath, BL__ApplicationsAssignMore node, params UpdateDetails[] cfg){
				// The assign-more action has the same change-only precondition.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ApplicationsRemindMeLater object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ApplicationsRemindMeLaterPath path</param>
			public void Update(BL__ApplicationsRemindMeLaterPath nodePath, BL__ApplicationsRemindMeLater node, params UpdateDetails[] cfg){
				// The remind-later action is refused unless the node is change-only.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ToDoListAssign object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ToDoListAssignPath path</param>
			public void Update(BL__ToDoListAssignPath nodePath, BL__ToDoListAssign node, params UpdateDetails[] cfg){
				// The to-do assignment must be reduced by GetChanges first.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ToDoListAssignMore object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ToDoListAssignMorePath path</param>
			public void Update(BL__ToDoListAssignMorePath nodePath, BL__ToDoListAssignMore node, params UpdateDetails[] cfg){
				// The to-do assign-more action follows the same rule.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__ToDoListRemindMeLater object that has a GetChanges method run on it</param><param name="nodePath">complete BL__ToDoListRemindMeLaterPath path</param>
			public void Update(BL__ToDoListRemindMeLaterPath nodePath, BL__ToDoListRemindMeLater node, params UpdateDetails[] cfg){
				// The to-do remind-later action is sent only as changes.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__FieldRefBulkSet object that has a GetChanges method run on it</param><param name="nodePath">complete BL__FieldRefBulkSetPath path</param>
			public void Update(BL__FieldRefBulkSetPath nodePath, BL__FieldRefBulkSet node, params UpdateDetails[] cfg){
				// The field reference bulk set must be change-only before sending.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}

			/// <summary>
			/// Fill in the data and click on GO to run the Update
			/// </summary>
			/// <param name="node">The BL__DocumentsAssign object that has a GetChanges method run on it</param><param name="nodePath">complete BL__DocumentsAssignPath path</param>
			public void Update(BL__DocumentsAssignPath nodePath, BL__DocumentsAssign node, params UpdateDetails[] cfg){
				// The document assignment throws here unless GetChanges has run on the node.
				if (!node.ChangesOnly){
					throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				}
				ActionReturn ret;
				ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,node.ExportData(),ActionSender.IgnoreSpecificWarnings,false, cfg==null || cfg.Length==0? null:cfg[0]);
				if (!ret.Successful)
				{
					throw ret.Warnings[0].AssociatedException;
				}
			}
			
				
			#endregion
			#endregion
		}
	}
}
