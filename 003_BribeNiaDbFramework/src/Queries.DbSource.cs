/*
 * Pushes edited schema nodes back to the database through a family of Update overloads, one per
 * node kind. Each overload takes a PathBuilder path type together with its matching node type, so
 * the path's static type chooses the overload. Every overload runs the same three steps in the
 * same order: reject a node whose ChangesOnly is false, start a session on qeh and pass the path
 * string and the node's exported data to ExecuteUpdate, then turn an unsuccessful result into a
 * thrown exception. Callers must run GetChanges on a node before handing it to Update. These
 * methods store nothing themselves, and the only member they share is qeh.
 */
using System;
using ZenriNex;

using static Radeo.Utilities.Utility;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework
{
	public partial class Queries
	{
		public partial class SqlDatabaseClass
		{
			/// <summary>
			/// Writes a ReportConfig node to the location held in nodePath.path. cfg is a params
			/// array, and only its first element reaches ExecuteUpdate: Update(p, n) yields an
			/// empty array and passes null, Update(p, n, a) passes a, and Update(p, n, a, b) passes
			/// a and ignores b. The method returns normally only when the update action reports
			/// success, and every overload below follows this same pattern.
			/// </summary>
			public void Update(PathBuilder.ReportConfigPath nodePath, ReportConfig node, params UpdateDetails[] cfg)
			{
				// The ChangesOnly check enforces the GetChanges-first precondition. It runs before
				// any session is started, so a rejected node sends nothing to the database.
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				// StartSession is called afresh for each update, and its UpdateAction is used
				// directly. The explicit cast to IDataSource means an export of any other type
				// fails here with InvalidCastException. The cfg expression tests null before
				// Length because Update(p, n, null) makes cfg itself null, and reading Length
				// first would throw NullReferenceException.
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				// For a failed result, the exception attached to the first warning is thrown, and
				// any warnings after it are not reported to the caller. A failed result with an
				// empty Warnings list would make the [0] index itself throw instead.
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Same three steps for a ReportConfigStringTable node; only the path and node types
			/// differ from the ReportConfig overload.
			/// </summary>
			public void Update(PathBuilder.ReportConfigStringTablePath nodePath, ReportConfigStringTable node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				// Throwing AssociatedException rethrows the object the update attached, so callers
				// catch its own type rather than an ApplicationException.
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for ReportConfigDefaultFilters, chosen when the first argument is a
			/// PathBuilder.ReportConfigDefaultFiltersPath.
			/// </summary>
			public void Update(PathBuilder.ReportConfigDefaultFiltersPath nodePath, ReportConfigDefaultFilters node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for a Reports node; the Reports-prefixed overloads that follow differ from
			/// it only in their path and node types.
			/// </summary>
			public void Update(PathBuilder.ReportsPath nodePath, Reports node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for ReportsDictionaryReport nodes.
			/// </summary>
			public void Update(PathBuilder.ReportsDictionaryReportPath nodePath, ReportsDictionaryReport node, params UpdateDetails[] cfg)
			{
				// The exception message is the same text in every overload, so it does not name
				// the node kind that was rejected.
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for ReportsDictionaryReportDictionary nodes.
			/// </summary>
			public void Update(PathBuilder.ReportsDictionaryReportDictionaryPath nodePath, ReportsDictionaryReportDictionary node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				// Only the path member of the path object is read; the node supplies the data
				// through ExportData.
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for ReportsCodeGenStruc nodes.
			/// </summary>
			public void Update(PathBuilder.ReportsCodeGenStrucPath nodePath, ReportsCodeGenStruc node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				// A successful ActionReturn is dropped here, so any warnings it carries are not
				// seen by the caller.
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for ReportsChanges nodes.
			/// </summary>
			public void Update(PathBuilder.ReportsChangesPath nodePath, ReportsChanges node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for ReportsChangesInput nodes.
			/// </summary>
			public void Update(PathBuilder.ReportsChangesInputPath nodePath, ReportsChangesInput node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				// Exceptions thrown by StartSession, ExportData or ExecuteUpdate themselves
				// propagate unchanged; only an unsuccessful ActionReturn goes through the warning
				// step below.
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for ReportsAllScripts nodes.
			/// </summary>
			public void Update(PathBuilder.ReportsAllScriptsPath nodePath, ReportsAllScripts node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for ReportsAllFields nodes.
			/// </summary>
			public void Update(PathBuilder.ReportsAllFieldsPath nodePath, ReportsAllFields node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for ReportsAllChangesInput nodes.
			/// </summary>
			public void Update(PathBuilder.ReportsAllChangesInputPath nodePath, ReportsAllChangesInput node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for ReportsFieldsByWorkflow, the last of the Reports-prefixed overloads.
			/// </summary>
			public void Update(PathBuilder.ReportsFieldsByWorkflowPath nodePath, ReportsFieldsByWorkflow node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for a Tasks node.
			/// </summary>
			public void Update(PathBuilder.TasksPath nodePath, Tasks node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for TasksImportSkeema nodes.
			/// </summary>
			public void Update(PathBuilder.TasksImportSkeemaPath nodePath, TasksImportSkeema node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				// ActionSender.IgnoreSpecificWarnings and the false argument are passed unchanged
				// by every overload. Only the path, the exported data and the first cfg entry vary
				// from call to call.
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for CustomViewData nodes.
			/// </summary>
			public void Update(PathBuilder.CustomViewDataPath nodePath, CustomViewData node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for an AdhocReportConfig node; the AdhocReportConfig-prefixed overloads
			/// after it repeat the same steps.
			/// </summary>
			public void Update(PathBuilder.AdhocReportConfigPath nodePath, AdhocReportConfig node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for AdhocReportConfigLevel nodes.
			/// </summary>
			public void Update(PathBuilder.AdhocReportConfigLevelPath nodePath, AdhocReportConfigLevel node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for AdhocReportConfigLevelFieldRef nodes.
			/// </summary>
			public void Update(PathBuilder.AdhocReportConfigLevelFieldRefPath nodePath, AdhocReportConfigLevelFieldRef node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for AdhocReportConfigLevelColoring nodes.
			/// </summary>
			public void Update(PathBuilder.AdhocReportConfigLevelColoringPath nodePath, AdhocReportConfigLevelColoring node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				// ar is local to the call, so a failure leaves nothing behind in this class.
				// Retrying means calling Update again, which makes another StartSession call.
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for AdhocReportConfigLevelChartOptions nodes.
			/// </summary>
			public void Update(PathBuilder.AdhocReportConfigLevelChartOptionsPath nodePath, AdhocReportConfigLevelChartOptions node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for AdhocReportConfigLevelScriptSource nodes.
			/// </summary>
			public void Update(PathBuilder.AdhocReportConfigLevelScriptSourcePath nodePath, AdhocReportConfigLevelScriptSource node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for AdhocReportConfigLevelCustomRender nodes.
			/// </summary>
			public void Update(PathBuilder.AdhocReportConfigLevelCustomRenderPath nodePath, AdhocReportConfigLevelCustomRender node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for AdhocReportConfigRenderScript nodes.
			/// </summary>
			public void Update(PathBuilder.AdhocReportConfigRenderScriptPath nodePath, AdhocReportConfigRenderScript node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for AdhocReportConfigRequiredRoles nodes.
			/// </summary>
			public void Update(PathBuilder.AdhocReportConfigRequiredRolesPath nodePath, AdhocReportConfigRequiredRoles node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for AdhocReportConfigFilterPrepareScript, the last of the
			/// AdhocReportConfig-prefixed overloads.
			/// </summary>
			public void Update(PathBuilder.AdhocReportConfigFilterPrepareScriptPath nodePath, AdhocReportConfigFilterPrepareScript node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for FieldFormatting nodes.
			/// </summary>
			public void Update(PathBuilder.FieldFormattingPath nodePath, FieldFormatting node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for FeatureModuleList nodes.
			/// </summary>
			public void Update(PathBuilder.FeatureModuleListPath nodePath, FeatureModuleList node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for a Documents node; the DocumentsVersion and DocumentsAuditTrail
			/// overloads follow it.
			/// </summary>
			public void Update(PathBuilder.DocumentsPath nodePath, Documents node, params UpdateDetails[] cfg)
			{
				// A node not passed through GetChanges fails here even if its data is unchanged,
				// because the test reads only the ChangesOnly flag.
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for DocumentsVersion nodes.
			/// </summary>
			public void Update(PathBuilder.DocumentsVersionPath nodePath, DocumentsVersion node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for DocumentsAuditTrail nodes.
			/// </summary>
			public void Update(PathBuilder.DocumentsAuditTrailPath nodePath, DocumentsAuditTrail node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for a StandingData node; the StandingData-prefixed overloads from here to
			/// the end of the class follow it.
			/// </summary>
			public void Update(PathBuilder.StandingDataPath nodePath, StandingData node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for StandingDataFTUsers nodes.
			/// </summary>
			public void Update(PathBuilder.StandingDataFTUsersPath nodePath, StandingDataFTUsers node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for StandingDataFTUserGroups nodes.
			/// </summary>
			public void Update(PathBuilder.StandingDataFTUserGroupsPath nodePath, StandingDataFTUserGroups node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for StandingDataFTEmployeeTitles nodes.
			/// </summary>
			public void Update(PathBuilder.StandingDataFTEmployeeTitlesPath nodePath, StandingDataFTEmployeeTitles node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for StandingDataHolidaySchedules nodes.
			/// </summary>
			public void Update(PathBuilder.StandingDataHolidaySchedulesPath nodePath, StandingDataHolidaySchedules node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for StandingDataHolidaySchedulesSchedule nodes.
			/// </summary>
			public void Update(PathBuilder.StandingDataHolidaySchedulesSchedulePath nodePath, StandingDataHolidaySchedulesSchedule node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Overload for StandingDataEmailTemplate nodes.
			/// </summary>
			public void Update(PathBuilder.StandingDataEmailTemplatePath nodePath, StandingDataEmailTemplate node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Last overload, for StandingDataSystemJobSchedule nodes. Supporting another node kind
			/// means adding another overload of this shape with its own path type.
			/// </summary>
			public void Update(PathBuilder.StandingDataSystemJobSchedulePath nodePath, StandingDataSystemJobSchedule node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly) throw new ApplicationException("Please run GetChanges on the node before passing into Update");
				// As in each overload, a cfg with more than one entry still sends only cfg[0], and
				// cfg = new UpdateDetails[0] sends null.
				ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path,
					(IDataSource)node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
				// If the first warning's AssociatedException is null, the throw statement raises
				// NullReferenceException instead of an update-specific exception.
				if (!ar.Successful) throw ar.Warnings[0].AssociatedException;
			}
		}
	}
}
