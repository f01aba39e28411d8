namespace BribeNia.DbFramework {
	#region Using Directives

	using System;
	using ZenriNex;
	using System.Data.SqlTypes;
	using static Radeo.Utilities.Utility;

	using System.Windows.Forms;
	#endregion

	public partial class Queries {
		#region SqlDatabaseClass
		/// <summary>
		/// The Class for all Query Sets on Sql Server for project DB_Framework.
		/// </summary>
		public partial class SqlDatabaseClass {

			/// <summary>
			/// Delete Action for node ApplicationAdvancedSystemEvents 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteApplicationAdvancedSystemEvents(Schema.PathBuilder.ApplicationAdvancedSystemEventsPath nodePath, params UpdateDetails[] cfg) {
				// The node name string and the path type must name the same node. The compiler
				// checks only the type, so a misspelt string still reaches ExecuteDelete. Across
				// this class the string is always the path type's name without its Path suffix.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationAdvancedSystemEvents", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				// Only Successful is checked. Warnings that come back with a successful delete are
				// discarded, and the method returns normally.
				if (!ret.Successful) {
					// Only the first warning's exception reaches the caller, so later warnings on
					// the same result are lost. Because it is thrown here, its stack trace begins
					// at this throw.
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ApplicationToDoList 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteApplicationToDoList(Schema.PathBuilder.ApplicationToDoListPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ApplicationToDoList" pairs with ApplicationToDoListPath. The audit
				// and failure rules are the same as in DeleteApplicationAdvancedSystemEvents.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationToDoList", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ApplicationNotifications 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteApplicationNotifications(Schema.PathBuilder.ApplicationNotificationsPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ApplicationNotifications" pairs with ApplicationNotificationsPath.
				// Only the first UpdateDetails is used, and null or none means no audit details.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationNotifications", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ApplicationNotificationsFilterForChangeLog 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteApplicationNotificationsFilterForChangeLog(Schema.PathBuilder.ApplicationNotificationsFilterForChangeLogPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ApplicationNotificationsFilterForChangeLog" pairs with its Path type.
				// A failure throws only the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationNotificationsFilterForChangeLog", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ApplicationHelp 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteApplicationHelp(Schema.PathBuilder.ApplicationHelpPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ApplicationHelp" pairs with ApplicationHelpPath. Only the first
				// UpdateDetails is used, and extra ones are ignored.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationHelp", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ApplicationReportSubscriptions 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteApplicationReportSubscriptions(Schema.PathBuilder.ApplicationReportSubscriptionsPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ApplicationReportSubscriptions" pairs with
				// ApplicationReportSubscriptionsPath. A null nodePath throws before the delete
				// runs.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationReportSubscriptions", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ApplicationReportSubscriptionsArchive 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteApplicationReportSubscriptionsArchive(Schema.PathBuilder.ApplicationReportSubscriptionsArchivePath nodePath, params UpdateDetails[] cfg) {
				// Node name "ApplicationReportSubscriptionsArchive" pairs with its Path type. It
				// is a separate node from ApplicationReportSubscriptions and has its own delete.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationReportSubscriptionsArchive", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ApplicationNotificationTemplates 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteApplicationNotificationTemplates(Schema.PathBuilder.ApplicationNotificationTemplatesPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ApplicationNotificationTemplates" pairs with
				// ApplicationNotificationTemplatesPath. A failure throws only the first warning's
				// exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationNotificationTemplates", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node Permission 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeletePermission(Schema.PathBuilder.PermissionPath nodePath, params UpdateDetails[] cfg) {
				// Node name "Permission" pairs with PermissionPath. Only the first UpdateDetails
				// is used, and null or none means no audit details.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("Permission", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node Model 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteModel(Schema.PathBuilder.ModelPath nodePath, params UpdateDetails[] cfg) {
				// Node name "Model" pairs with ModelPath. A null nodePath throws
				// NullReferenceException before any delete.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("Model", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ModelStringTableFolder 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteModelStringTableFolder(Schema.PathBuilder.ModelStringTableFolderPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ModelStringTableFolder" pairs with ModelStringTableFolderPath.
				// Warnings on a successful delete are dropped.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ModelStringTableFolder", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ModelStringTableFolderStringList 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteModelStringTableFolderStringList(Schema.PathBuilder.ModelStringTableFolderStringListPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ModelStringTableFolderStringList" pairs with its Path type. A failure
				// throws only the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ModelStringTableFolderStringList", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node CodeModule 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteCodeModule(Schema.PathBuilder.CodeModulePath nodePath, params UpdateDetails[] cfg) {
				// Node name "CodeModule" pairs with CodeModulePath. Only the first UpdateDetails
				// is used, and extra ones are ignored.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("CodeModule", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node CodeModuleDbfScriptFunctions 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteCodeModuleDbfScriptFunctions(Schema.PathBuilder.CodeModuleDbfScriptFunctionsPath nodePath, params UpdateDetails[] cfg) {
				// Node name "CodeModuleDbfScriptFunctions" pairs with its Path type. It is spelt
				// out here and is not derived from the type.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("CodeModuleDbfScriptFunctions", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node CodeModuleDbfScriptFunctionsHistory 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteCodeModuleDbfScriptFunctionsHistory(Schema.PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath nodePath, params UpdateDetails[] cfg) {
				// Node name "CodeModuleDbfScriptFunctionsHistory" pairs with its Path type. A
				// failure throws only the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("CodeModuleDbfScriptFunctionsHistory", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node CodeModuleFunction 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteCodeModuleFunction(Schema.PathBuilder.CodeModuleFunctionPath nodePath, params UpdateDetails[] cfg) {
				// Node name "CodeModuleFunction" pairs with CodeModuleFunctionPath. A null
				// nodePath throws before the delete runs.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("CodeModuleFunction", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node CodeModuleFunctionDotNetConfiguration 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteCodeModuleFunctionDotNetConfiguration(Schema.PathBuilder.CodeModuleFunctionDotNetConfigurationPath nodePath, params UpdateDetails[] cfg) {
				// Node name "CodeModuleFunctionDotNetConfiguration" pairs with its Path type. Null
				// or no cfg means no audit details.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("CodeModuleFunctionDotNetConfiguration", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node CodeModuleScriptEngineFunctions 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteCodeModuleScriptEngineFunctions(Schema.PathBuilder.CodeModuleScriptEngineFunctionsPath nodePath, params UpdateDetails[] cfg) {
				// Node name "CodeModuleScriptEngineFunctions" pairs with its Path type. Warnings
				// on a successful delete are dropped.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("CodeModuleScriptEngineFunctions", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node DropdownList 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteDropdownList(Schema.PathBuilder.DropdownListPath nodePath, params UpdateDetails[] cfg) {
				// Node name "DropdownList" pairs with DropdownListPath. A failure throws only the
				// first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("DropdownList", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node DropdownListMembers 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteDropdownListMembers(Schema.PathBuilder.DropdownListMembersPath nodePath, params UpdateDetails[] cfg) {
				// Node name "DropdownListMembers" pairs with DropdownListMembersPath. Only the
				// first UpdateDetails is used.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("DropdownListMembers", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node DropdownListGenerationScript 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteDropdownListGenerationScript(Schema.PathBuilder.DropdownListGenerationScriptPath nodePath, params UpdateDetails[] cfg) {
				// Node name "DropdownListGenerationScript" pairs with its Path type. A null
				// nodePath throws before the delete runs.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("DropdownListGenerationScript", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ActionInputTypes 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteActionInputTypes(Schema.PathBuilder.ActionInputTypesPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ActionInputTypes" pairs with ActionInputTypesPath. Null or no cfg
				// means no audit details.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ActionInputTypes", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ActionInputTypesSubmitCodeModule 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteActionInputTypesSubmitCodeModule(Schema.PathBuilder.ActionInputTypesSubmitCodeModulePath nodePath, params UpdateDetails[] cfg) {
				// Node name "ActionInputTypesSubmitCodeModule" pairs with its Path type. A failure
				// throws only the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ActionInputTypesSubmitCodeModule", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ActionInputTypesNewApp 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteActionInputTypesNewApp(Schema.PathBuilder.ActionInputTypesNewAppPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ActionInputTypesNewApp" pairs with ActionInputTypesNewAppPath. Only
				// the first UpdateDetails is used.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ActionInputTypesNewApp", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ActionInputTypesPublishConfig 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteActionInputTypesPublishConfig(Schema.PathBuilder.ActionInputTypesPublishConfigPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ActionInputTypesPublishConfig" pairs with its Path type. Warnings on
				// a successful delete are dropped.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ActionInputTypesPublishConfig", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ActionInputTypesQuickPublish 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteActionInputTypesQuickPublish(Schema.PathBuilder.ActionInputTypesQuickPublishPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ActionInputTypesQuickPublish" pairs with its Path type. A null
				// nodePath throws before the delete runs.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ActionInputTypesQuickPublish", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ActionInputTypesImportSpreadsheetStructure 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteActionInputTypesImportSpreadsheetStructure(Schema.PathBuilder.ActionInputTypesImportSpreadsheetStructurePath nodePath, params UpdateDetails[] cfg) {
				// Node name "ActionInputTypesImportSpreadsheetStructure" pairs with its Path type.
				// A failure throws only the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ActionInputTypesImportSpreadsheetStructure", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ActionInputTypesNewCalcField 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteActionInputTypesNewCalcField(Schema.PathBuilder.ActionInputTypesNewCalcFieldPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ActionInputTypesNewCalcField" pairs with its Path type. Null or no
				// cfg means no audit details.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ActionInputTypesNewCalcField", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ActionInputTypesSetDefaultData 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteActionInputTypesSetDefaultData(Schema.PathBuilder.ActionInputTypesSetDefaultDataPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ActionInputTypesSetDefaultData" pairs with its Path type. Only the
				// first UpdateDetails is used.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ActionInputTypesSetDefaultData", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ActionInputTypesNewAppTab 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteActionInputTypesNewAppTab(Schema.PathBuilder.ActionInputTypesNewAppTabPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ActionInputTypesNewAppTab" pairs with its Path type. It is a separate
				// node from ActionInputTypesNewApp.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ActionInputTypesNewAppTab", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ActionInputTypesSampleForm 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteActionInputTypesSampleForm(Schema.PathBuilder.ActionInputTypesSampleFormPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ActionInputTypesSampleForm" pairs with its Path type. A failure
				// throws only the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ActionInputTypesSampleForm", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportConfig 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportConfig(Schema.PathBuilder.ReportConfigPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportConfig" pairs with ReportConfigPath. A null nodePath throws
				// before the delete runs.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportConfig", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportConfigStringTable 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportConfigStringTable(Schema.PathBuilder.ReportConfigStringTablePath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportConfigStringTable" pairs with ReportConfigStringTablePath. Only
				// the first UpdateDetails is used.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportConfigStringTable", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportConfigDefaultFilters 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportConfigDefaultFilters(Schema.PathBuilder.ReportConfigDefaultFiltersPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportConfigDefaultFilters" pairs with its Path type. Warnings on a
				// successful delete are dropped.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportConfigDefaultFilters", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node Reports 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReports(Schema.PathBuilder.ReportsPath nodePath, params UpdateDetails[] cfg) {
				// Node name "Reports" pairs with ReportsPath, which is distinct from
				// ReportConfigPath. A failure throws only the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("Reports", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportsDictionaryReport 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportsDictionaryReport(Schema.PathBuilder.ReportsDictionaryReportPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportsDictionaryReport" pairs with its Path type. Null or no cfg
				// means no audit details.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportsDictionaryReport", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportsDictionaryReportDictionary 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportsDictionaryReportDictionary(Schema.PathBuilder.ReportsDictionaryReportDictionaryPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportsDictionaryReportDictionary" pairs with its Path type. A
				// failure throws only the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportsDictionaryReportDictionary", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportsCodeGenStruc 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportsCodeGenStruc(Schema.PathBuilder.ReportsCodeGenStrucPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportsCodeGenStruc" is spelt exactly as in ReportsCodeGenStrucPath.
				// Keep both in step.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportsCodeGenStruc", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportsChanges 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportsChanges(Schema.PathBuilder.ReportsChangesPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportsChanges" pairs with ReportsChangesPath. Only the first
				// UpdateDetails is used.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportsChanges", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportsChangesInput 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportsChangesInput(Schema.PathBuilder.ReportsChangesInputPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportsChangesInput" pairs with its Path type. It is a separate node
				// from ReportsAllChangesInput.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportsChangesInput", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportsAllScripts 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportsAllScripts(Schema.PathBuilder.ReportsAllScriptsPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportsAllScripts" pairs with ReportsAllScriptsPath. A null nodePath
				// throws before the delete runs.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportsAllScripts", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportsAllFields 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportsAllFields(Schema.PathBuilder.ReportsAllFieldsPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportsAllFields" pairs with ReportsAllFieldsPath. Warnings on a
				// successful delete are dropped.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportsAllFields", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportsAllChangesInput 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportsAllChangesInput(Schema.PathBuilder.ReportsAllChangesInputPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportsAllChangesInput" pairs with its Path type. A failure throws
				// only the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportsAllChangesInput", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node ReportsFieldsByWorkflow 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteReportsFieldsByWorkflow(Schema.PathBuilder.ReportsFieldsByWorkflowPath nodePath, params UpdateDetails[] cfg) {
				// Node name "ReportsFieldsByWorkflow" pairs with its Path type. Null or no cfg
				// means no audit details.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ReportsFieldsByWorkflow", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node Tasks 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteTasks(Schema.PathBuilder.TasksPath nodePath, params UpdateDetails[] cfg) {
				// Node name "Tasks" pairs with TasksPath. Only the first UpdateDetails is used.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("Tasks", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node TasksImportSkeema 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteTasksImportSkeema(Schema.PathBuilder.TasksImportSkeemaPath nodePath, params UpdateDetails[] cfg) {
				// Node name "TasksImportSkeema" is spelt exactly as in TasksImportSkeemaPath. Keep
				// both in step.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("TasksImportSkeema", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node CustomViewData 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteCustomViewData(Schema.PathBuilder.CustomViewDataPath nodePath, params UpdateDetails[] cfg) {
				// Node name "CustomViewData" pairs with CustomViewDataPath. A failure throws only
				// the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("CustomViewData", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node AdhocReportConfig 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteAdhocReportConfig(Schema.PathBuilder.AdhocReportConfigPath nodePath, params UpdateDetails[] cfg) {
				// Node name "AdhocReportConfig" pairs with AdhocReportConfigPath, which is
				// distinct from ReportConfigPath. A null nodePath throws first.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("AdhocReportConfig", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node AdhocReportConfigLevel 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteAdhocReportConfigLevel(Schema.PathBuilder.AdhocReportConfigLevelPath nodePath, params UpdateDetails[] cfg) {
				// Node name "AdhocReportConfigLevel" pairs with its Path type. Only the first
				// UpdateDetails is used.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("AdhocReportConfigLevel", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node AdhocReportConfigLevelFieldRef 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteAdhocReportConfigLevelFieldRef(Schema.PathBuilder.AdhocReportConfigLevelFieldRefPath nodePath, params UpdateDetails[] cfg) {
				// Node name "AdhocReportConfigLevelFieldRef" pairs with its Path type. Warnings on
				// a successful delete are dropped.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("AdhocReportConfigLevelFieldRef", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node AdhocReportConfigLevelColoring 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteAdhocReportConfigLevelColoring(Schema.PathBuilder.AdhocReportConfigLevelColoringPath nodePath, params UpdateDetails[] cfg) {
				// Node name "AdhocReportConfigLevelColoring" pairs with its Path type. A failure
				// throws only the first warning's exception.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("AdhocReportConfigLevelColoring", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
			/// <summary>
			/// Delete Action for node AdhocReportConfigLevelChartOptions 
			/// </summary>
			/// <param name="nodePath">PathBuilder for identifying node</param>
			/// <param name="cfg">Optional UpdateDetails argument for Auditing</param>
			/// <returns>No data returned</returns>
			public void DeleteAdhocReportConfigLevelChartOptions(Schema.PathBuilder.AdhocReportConfigLevelChartOptionsPath nodePath, params UpdateDetails[] cfg) {
				// Node name "AdhocReportConfigLevelChartOptions" pairs with its Path type. Null or
				// no cfg means no audit details.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("AdhocReportConfigLevelChartOptions", nodePath.path, ActionSender.IgnoreSpecificWarnings, false, (cfg!=null && cfg.Length>0)? cfg[0] : null);
				if (!ret.Successful) {
					throw ret.Warnings[0].AssociatedException;
				}
			}
		}
		#endregion	// End of Class ---------------------------------------------
	}
}
