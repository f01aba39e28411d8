/*
 * Adds typed insert and update entry points to the SQL Server query set. Each overload pairs one
 * PathBuilder path type with its matching schema node type. It exports the node with ExportData
 * and passes the path string and data to an insert or update action taken from a fresh
 * qeh.StartSession() call. Inserts target the parent path the caller supplies, while updates
 * target the node's own path and first require the node to report ChangesOnly. The optional
 * UpdateDetails arguments are reduced to the first element or null, and a failed ActionReturn
 * becomes a thrown exception, so these void methods signal success only by returning normally.
 */
using System;
using ZenriNex;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework
{
	public partial class Queries
	{

		#region SqlDatabaseClass Query Set Implementation

		/// <summary>
		/// Class that contains all SQl Server based Queries
		/// </summary>
		public partial class SqlDatabaseClass
		{
			/// <summary>
			/// Inserts a _WorkflowHistory node under the location held by a _WorkflowHistoryPath.
			/// Every Insert below repeats this body word for word, so a change to the call shape or
			/// the error handling has to be made in each overload separately.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder._WorkflowHistoryPath parentPath, _WorkflowHistory node, params UpdateDetails[] cfg ){
					// qeh.StartSession() is called inside the method, so each Insert starts its
					// own session and holds nothing from earlier calls. Only cfg[0] is forwarded:
					// Insert(p, n) and an explicit null for cfg both pass null, and Insert(p, n,
					// d1, d2) passes d1 and silently drops d2. IgnoreSpecificWarnings and the
					// literal false are the same in every call in this set.
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					// Success is judged only by a.Successful. When it is false, the exception
					// attached to the first entry of a.Warnings is thrown as it is, and any later
					// warnings never reach the caller.
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// This is the same insert sequence for an _AssignedTo node under an _AssignedToPath.
			/// Overload resolution picks this body from the static types of both arguments, so the
			/// path and node types must match as declared here.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder._AssignedToPath parentPath, _AssignedTo node, params UpdateDetails[] cfg ){
					// The node is serialized by ExportData during this call, so edits made to the
					// node object after Insert returns are not part of what was sent.
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a _ViewBy node under a _ViewByPath, with the same first-or-null handling of
			/// cfg and the same throw on failure.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder._ViewByPath parentPath, _ViewBy node, params UpdateDetails[] cfg ){
					// The path argument is parentPath.path, the parent location, and not a path
					// for the new node. The node's own placement depends on the insert action and
					// the exported data.
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a _Reminders node under a _RemindersPath. Nothing is returned, so a
			/// completed call with no exception is the only sign of success.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder._RemindersPath parentPath, _Reminders node, params UpdateDetails[] cfg ){
					// The insert is attempted once, and no retry follows a false a.Successful.
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts an _OrgUnits node under an _OrgUnitsPath. There is no argument check: a null
			/// parentPath or node raises a NullReferenceException while the arguments for
			/// ExecuteInsert are being evaluated, after StartSession has already been called.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder._OrgUnitsPath parentPath, _OrgUnits node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a Bookmark node under a BookmarkPath, following the same export, insert and
			/// throw-on-failure steps as the overloads above.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BookmarkPath parentPath, Bookmark node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a Dbf__RatingInput node under a Dbf__RatingInputPath, with the same sequence
			/// of session, insert and result check.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.Dbf__RatingInputPath parentPath, Dbf__RatingInput node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a _Dbf_VersionsCheckIn node under a _Dbf_VersionsCheckInPath. The body is
			/// identical to the other inserts, so only the types differ.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder._Dbf_VersionsCheckInPath parentPath, _Dbf_VersionsCheckIn node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__CreateFormsandWorkflow node under a BL__CreateFormsandWorkflowPath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowPath parentPath, BL__CreateFormsandWorkflow node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// BL__CreateFormsandWorkflowOptionalServerDetails has its own path type and overload,
			/// separate from BL__CreateFormsandWorkflow above, even though the insert body is the
			/// same.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowOptionalServerDetailsPath parentPath, BL__CreateFormsandWorkflowOptionalServerDetails node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__InstallApplicationandCustomize node under its matching path type. The
			/// same UpdateDetails rule applies: only the first element is used.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__InstallApplicationandCustomizePath parentPath, BL__InstallApplicationandCustomize node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__SetAdminPassword node under a BL__SetAdminPasswordPath. Whatever
			/// fields ExportData produces are passed to the insert action without any change in
			/// this method.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__SetAdminPasswordPath parentPath, BL__SetAdminPassword node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__NewUser node under a BL__NewUserPath, with the same single attempt and
			/// rethrow of the first warning's exception.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__NewUserPath parentPath, BL__NewUser node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__NewApprover node under a BL__NewApproverPath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__NewApproverPath parentPath, BL__NewApprover node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ImportSpreadsheet node under a BL__ImportSpreadsheetPath, with the
			/// same steps as the other overloads.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ImportSpreadsheetPath parentPath, BL__ImportSpreadsheet node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ImportXML node under a BL__ImportXMLPath. Unlike Update below, no
			/// ChangesOnly check is made before the node is exported.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ImportXMLPath parentPath, BL__ImportXML node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__FieldDefinitionAddReport node under its matching path type.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__FieldDefinitionAddReportPath parentPath, BL__FieldDefinitionAddReport node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__FieldDefinitionAddSubField node under a
			/// BL__FieldDefinitionAddSubFieldPath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__FieldDefinitionAddSubFieldPath parentPath, BL__FieldDefinitionAddSubField node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__FieldDefinitionBulkSet node under a BL__FieldDefinitionBulkSetPath. It
			/// is a single ExecuteInsert call per invocation, whatever the node holds.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__FieldDefinitionBulkSetPath parentPath, BL__FieldDefinitionBulkSet node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__WorkflowsAddAllFieldstoInitialStage node under its matching path type.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__WorkflowsAddAllFieldstoInitialStagePath parentPath, BL__WorkflowsAddAllFieldstoInitialStage node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ApplicationsChangeDataStore node under a
			/// BL__ApplicationsChangeDataStorePath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsChangeDataStorePath parentPath, BL__ApplicationsChangeDataStore node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// The OptionalServerDetails variant of BL__ApplicationsChangeDataStore gets its own
			/// typed overload, just as the CreateFormsandWorkflow pair does above.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath parentPath, BL__ApplicationsChangeDataStoreOptionalServerDetails node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ApplicationsExportJSONToFile node under its matching path type, with
			/// the same first-or-null cfg handling.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsExportJSONToFilePath parentPath, BL__ApplicationsExportJSONToFile node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ApplicationsMergeFromMaster node under a
			/// BL__ApplicationsMergeFromMasterPath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsMergeFromMasterPath parentPath, BL__ApplicationsMergeFromMaster node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ApplicationsNewGlobalReport node under its matching path type.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsNewGlobalReportPath parentPath, BL__ApplicationsNewGlobalReport node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsAssignPath parentPath, BL__ApplicationsAssign node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ApplicationsAssignMore node under a BL__ApplicationsAssignMorePath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsAssignMorePath parentPath, BL__ApplicationsAssignMore node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ApplicationsRemindMeLater node under a
			/// BL__ApplicationsRemindMeLaterPath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsRemindMeLaterPath parentPath, BL__ApplicationsRemindMeLater node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ToDoListAssign node under a BL__ToDoListAssignPath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListAssignPath parentPath, BL__ToDoListAssign node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ToDoListAssignMore node under a BL__ToDoListAssignMorePath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListAssignMorePath parentPath, BL__ToDoListAssignMore node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__ToDoListRemindMeLater node under a BL__ToDoListRemindMeLaterPath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListRemindMeLaterPath parentPath, BL__ToDoListRemindMeLater node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__FieldRefBulkSet node under a BL__FieldRefBulkSetPath, with the same
			/// export, insert and rethrow steps.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__FieldRefBulkSetPath parentPath, BL__FieldRefBulkSet node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__DocumentsAssign node under a BL__DocumentsAssignPath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignPath parentPath, BL__DocumentsAssign node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__DocumentsAssignMore node under a BL__DocumentsAssignMorePath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignMorePath parentPath, BL__DocumentsAssignMore node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__DocumentsRemindMeLater node under a BL__DocumentsRemindMeLaterPath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsRemindMeLaterPath parentPath, BL__DocumentsRemindMeLater node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__UsersResetPassword node under a BL__UsersResetPasswordPath. The node's
			/// exported data is forwarded as is, with no handling of individual fields here.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__UsersResetPasswordPath parentPath, BL__UsersResetPassword node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__UsersUpdatePassword node under a BL__UsersUpdatePasswordPath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__UsersUpdatePasswordPath parentPath, BL__UsersUpdatePassword node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__UsersDelegate node under a BL__UsersDelegatePath.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__UsersDelegatePath parentPath, BL__UsersDelegate node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Inserts a BL__UsersBulkUpdatePasswords node under its matching path type, the last
			/// insert overload in this set.
			/// </summary>
			public void Insert( BribeNia.DbFramework.Schema.PathBuilder.BL__UsersBulkUpdatePasswordsPath parentPath, BL__UsersBulkUpdatePasswords node, params UpdateDetails[] cfg ){
					ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert( parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if( !( a.Successful ) ){
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Updates the FieldDefinition at nodePath. Unlike Insert, the path here is the node's
			/// own location, and the node must already be in changes-only form. Every Update below
			/// follows this same body.
			/// </summary>
			public void Update( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath nodePath, FieldDefinition node, params UpdateDetails[] cfg ){
					// The ChangesOnly guard runs before qeh.StartSession(), so a full node is
					// rejected with an ApplicationException and no session or update is started.
					// As the message says, running GetChanges on the node is what the caller is
					// expected to do first.
					if (!node.ChangesOnly)
						throw new ApplicationException("Please run GetChanges on the node before passing into Update");
					// UpdateAction.ExecuteUpdate gets the same warning setting, the same false
					// flag and the same first-or-null UpdateDetails as the inserts. For example,
					// Update(p, n) passes null, and Update(p, n, d) passes d.
					ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate ( nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					// Failure handling matches Insert: on a false a.Successful, the first
					// warning's AssociatedException is thrown, and the ApplicationException above
					// is the only other exception this method raises itself.
					if ( !( a.Successful ) ) {
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Updates a FieldDefinitionFTRoute node at its own path, and requires ChangesOnly
			/// before any session is started.
			/// </summary>
			public void Update( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRoutePath nodePath, FieldDefinitionFTRoute node, params UpdateDetails[] cfg ){
					if (!node.ChangesOnly)
						throw new ApplicationException("Please run GetChanges on the node before passing into Update");
					ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate ( nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if ( !( a.Successful ) ) {
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Updates a FieldDefinitionFTRouteCustomUserGroup node. A node without ChangesOnly set
			/// fails fast with an ApplicationException.
			/// </summary>
			public void Update( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath nodePath, FieldDefinitionFTRouteCustomUserGroup node, params UpdateDetails[] cfg ){
					if (!node.ChangesOnly)
						throw new ApplicationException("Please run GetChanges on the node before passing into Update");
					ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate ( nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if ( !( a.Successful ) ) {
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Updates a FieldDefinitionFTRouteConditions node at its
			/// FieldDefinitionFTRouteConditionsPath, using the same guard, update call and rethrow.
			/// </summary>
			public void Update( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath nodePath, FieldDefinitionFTRouteConditions node, params UpdateDetails[] cfg ){
					if (!node.ChangesOnly)
						throw new ApplicationException("Please run GetChanges on the node before passing into Update");
					ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate ( nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if ( !( a.Successful ) ) {
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Updates a FieldDefinitionFTRouteScripts node. Only data exported from a changes-only
			/// node is sent, so fields left out of that export are not part of this update.
			/// </summary>
			public void Update( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath nodePath, FieldDefinitionFTRouteScripts node, params UpdateDetails[] cfg ){
					if (!node.ChangesOnly)
						throw new ApplicationException("Please run GetChanges on the node before passing into Update");
					ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate ( nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if ( !( a.Successful ) ) {
						throw a.Warnings[0].AssociatedException;
					}
			}
			/// <summary>
			/// Updates a FieldDefinitionFTFormSettings node, the last Update overload here. It has
			/// the same guard, single update attempt and rethrow as the others.
			/// </summary>
			public void Update( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTFormSettingsPath nodePath, FieldDefinitionFTFormSettings node, params UpdateDetails[] cfg ){
					if (!node.ChangesOnly)
						throw new ApplicationException("Please run GetChanges on the node before passing into Update");
					ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate ( nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ( (cfg != null) && (cfg.Length > 0) ? cfg[0] : null ) );
					if ( !( a.Successful ) ) {
						throw a.Warnings[0].AssociatedException;
					}
			}
		}
		#endregion
	}
}
