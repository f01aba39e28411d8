/*
 * Inserts typed schema nodes into the database, each beneath a path built by a matching
 * PathBuilder type. Every Insert overload pairs one PathBuilder path type with the Schema node
 * type of the same name, so the static types of the two arguments pick the overload. Each call
 * opens a fresh session through qeh, passes the path value and the node's exported data to
 * InsertAction.ExecuteInsert, and forwards at most the first UpdateDetails argument. A failed
 * insert reaches callers only as a thrown exception, taken from the first warning in the returned
 * ActionReturn.
 */
using ZenriNex;
using static Radeo.Utilities.Utility;
using XmlDbAdapter;

namespace BribeNia.DbFramework {
	public partial class Queries {
		public partial class SqlDatabaseClass {
			
            /// <summary>
            /// Inserts an ActionInputTypesNewAppTab node at an ActionInputTypesNewAppTabPath.
            /// Callers may leave out UpdateDetails entirely, which gives an empty params array, or
            /// pass an explicit null, which gives a null array; both cases are checked before
            /// indexing.
            /// </summary>
            public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesNewAppTabPath parentPath, BribeNia.DbFramework.Schema.ActionInputTypesNewAppTab node, params UpdateDetails[] cfg) {
                // C# evaluates left to right: StartSession runs first, then parentPath.path and
                // node.ExportData(), then the cfg expression. Only cfg[0] is forwarded, so
                // Insert(p, n, a, b) passes a and drops b; with no cfg, null is passed. The two
                // flag arguments go through unchanged.
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                // ExecuteInsert reports failure through ActionReturn.Successful rather than by
                // throwing, so this check turns a failed result into an exception; on success the
                // method just returns.
                if (!ret.Successful) {
                    // Only the first warning's AssociatedException is thrown, so later entries in
                    // Warnings never reach the caller. Because that exception object is thrown
                    // here, its stack trace starts at this method and not inside ExecuteInsert.
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an ActionInputTypesSampleForm node at its ActionInputTypesSampleFormPath,
			/// with the same session-per-call and first-warning throw as the overload above.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesSampleFormPath parentPath, BribeNia.DbFramework.Schema.ActionInputTypesSampleForm node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportConfig node at a ReportConfigPath. A path and node pair binds to
			/// this overload only when both static types match its signature.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigPath parentPath, BribeNia.DbFramework.Schema.ReportConfig node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportConfigStringTable node at its path. Any UpdateDetails after the
			/// first are ignored, and passing none sends null.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigStringTablePath parentPath, BribeNia.DbFramework.Schema.ReportConfigStringTable node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts ReportConfigDefaultFilters. ExportData is called once per insert, after
			/// StartSession has already run.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigDefaultFiltersPath parentPath, BribeNia.DbFramework.Schema.ReportConfigDefaultFilters node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a Reports node at a ReportsPath. A new session is started for this one
			/// insert, so consecutive Insert calls each run in their own session.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportsPath parentPath, BribeNia.DbFramework.Schema.Reports node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportsDictionaryReport node. The method returns nothing, so a normal
			/// return is the only sign of success.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportsDictionaryReportPath parentPath, BribeNia.DbFramework.Schema.ReportsDictionaryReport node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportsDictionaryReportDictionary node. A null cfg array and an empty
			/// params array both forward null to ExecuteInsert.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportsDictionaryReportDictionaryPath parentPath, BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionary node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportsCodeGenStruc node. A null parentPath throws NullReferenceException
			/// while the arguments are read, after StartSession has been called.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportsCodeGenStrucPath parentPath, BribeNia.DbFramework.Schema.ReportsCodeGenStruc node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportsChanges node at its ReportsChangesPath, following the same call and
			/// failure pattern as every overload in this class.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportsChangesPath parentPath, BribeNia.DbFramework.Schema.ReportsChanges node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportsChangesInput node. If the insert fails, only the first warning's
			/// exception surfaces.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportsChangesInputPath parentPath, BribeNia.DbFramework.Schema.ReportsChangesInput node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportsAllScripts node. The arguments IgnoreSpecificWarnings and false are
			/// fixed here and cannot be changed by callers.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllScriptsPath parentPath, BribeNia.DbFramework.Schema.ReportsAllScripts node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportsAllFields node at its path, using at most the first UpdateDetails
			/// argument.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllFieldsPath parentPath, BribeNia.DbFramework.Schema.ReportsAllFields node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportsAllChangesInput node. Like the others, it opens its own session, so
			/// it does not share one with surrounding calls.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllChangesInputPath parentPath, BribeNia.DbFramework.Schema.ReportsAllChangesInput node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ReportsFieldsByWorkflow node. Failure is signalled only by the thrown
			/// exception, because no result is returned.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ReportsFieldsByWorkflowPath parentPath, BribeNia.DbFramework.Schema.ReportsFieldsByWorkflow node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a Tasks node at a TasksPath. The node's exported data, not the node object
			/// itself, is what ExecuteInsert receives.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.TasksPath parentPath, BribeNia.DbFramework.Schema.Tasks node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a TasksImportSkeema node at its TasksImportSkeemaPath. Extra UpdateDetails
			/// arguments are silently dropped.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.TasksImportSkeemaPath parentPath, BribeNia.DbFramework.Schema.TasksImportSkeema node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a CustomViewData node. It uses the same pattern: one session, one
			/// ExecuteInsert, and a throw on an unsuccessful result.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.CustomViewDataPath parentPath, BribeNia.DbFramework.Schema.CustomViewData node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an AdhocReportConfig node at an AdhocReportConfigPath. Overloads for its
			/// Level, RenderScript, RequiredRoles and FilterPrepareScript node types follow.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigPath parentPath, BribeNia.DbFramework.Schema.AdhocReportConfig node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an AdhocReportConfigLevel node. Its FieldRef, Coloring, ChartOptions,
			/// ScriptSource and CustomRender node types each have their own overload below.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelPath parentPath, BribeNia.DbFramework.Schema.AdhocReportConfigLevel node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an AdhocReportConfigLevelFieldRef node at the matching path type. With no
			/// cfg, null is forwarded.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelFieldRefPath parentPath, BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an AdhocReportConfigLevelColoring node. Only the first warning's exception
			/// is raised on failure.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelColoringPath parentPath, BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoring node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an AdhocReportConfigLevelChartOptions node. The session is started before
			/// the path and the exported data are read.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelChartOptionsPath parentPath, BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptions node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an AdhocReportConfigLevelScriptSource node at its path, forwarding at most
			/// one UpdateDetails.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelScriptSourcePath parentPath, BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an AdhocReportConfigLevelCustomRender node. The method returns normally only
			/// when ret.Successful is true.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelCustomRenderPath parentPath, BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an AdhocReportConfigRenderScript node. It follows the same
			/// path-plus-exported-data call as its sibling overloads.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigRenderScriptPath parentPath, BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an AdhocReportConfigRequiredRoles node. A fresh session is opened per call,
			/// so a batch of these inserts costs one session each.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigRequiredRolesPath parentPath, BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts an AdhocReportConfigFilterPrepareScript node. Extra cfg entries beyond the
			/// first are ignored.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigFilterPrepareScriptPath parentPath, BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a FieldFormatting node at a FieldFormattingPath; a failure throws the first
			/// warning's AssociatedException.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.FieldFormattingPath parentPath, BribeNia.DbFramework.Schema.FieldFormatting node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a FeatureModuleList node. The two flag arguments passed to ExecuteInsert are
			/// the same constants as in every other overload.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.FeatureModuleListPath parentPath, BribeNia.DbFramework.Schema.FeatureModuleList node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a Documents node at a DocumentsPath. The Version and AuditTrail node types
			/// have the next two overloads.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.DocumentsPath parentPath, BribeNia.DbFramework.Schema.Documents node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a DocumentsVersion node. A null or empty cfg both result in null
			/// UpdateDetails.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.DocumentsVersionPath parentPath, BribeNia.DbFramework.Schema.DocumentsVersion node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a DocumentsAuditTrail node. Its exported data is produced once, in the
			/// ExecuteInsert argument list.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.DocumentsAuditTrailPath parentPath, BribeNia.DbFramework.Schema.DocumentsAuditTrail node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingData node at a StandingDataPath. The StandingData child node types
			/// below each get an overload of the same shape.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataPath parentPath, BribeNia.DbFramework.Schema.StandingData node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingDataFTUsers node, throwing the first warning's exception if the
			/// insert is not successful.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataFTUsersPath parentPath, BribeNia.DbFramework.Schema.StandingDataFTUsers node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingDataFTUserGroups node. Only cfg[0] is used when several
			/// UpdateDetails are given.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataFTUserGroupsPath parentPath, BribeNia.DbFramework.Schema.StandingDataFTUserGroups node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingDataFTEmployeeTitles node. The method has no return value, so a
			/// caller learns of failure only through the exception.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataFTEmployeeTitlesPath parentPath, BribeNia.DbFramework.Schema.StandingDataFTEmployeeTitles node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingDataHolidaySchedules node. Its Schedule node type has the overload
			/// that follows.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataHolidaySchedulesPath parentPath, BribeNia.DbFramework.Schema.StandingDataHolidaySchedules node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingDataHolidaySchedulesSchedule node at the matching path type, in
			/// its own new session.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataHolidaySchedulesSchedulePath parentPath, BribeNia.DbFramework.Schema.StandingDataHolidaySchedulesSchedule node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingDataEmailTemplate node. With no UpdateDetails given, null is
			/// forwarded.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataEmailTemplatePath parentPath, BribeNia.DbFramework.Schema.StandingDataEmailTemplate node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingDataSystemJobSchedule node, surfacing only the first warning when
			/// ExecuteInsert is unsuccessful.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataSystemJobSchedulePath parentPath, BribeNia.DbFramework.Schema.StandingDataSystemJobSchedule node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingDataUserGroup node. The UserList node type under it is handled by
			/// the next overload.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataUserGroupPath parentPath, BribeNia.DbFramework.Schema.StandingDataUserGroup node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingDataUserGroupUserList node. Reading parentPath.path happens after
			/// StartSession, so a null path fails only once the session is open.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataUserGroupUserListPath parentPath, BribeNia.DbFramework.Schema.StandingDataUserGroupUserList node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a StandingDataScheduledReports node at its path, keeping at most the first
			/// UpdateDetails.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.StandingDataScheduledReportsPath parentPath, BribeNia.DbFramework.Schema.StandingDataScheduledReports node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a UserArea node at a UserAreaPath. Its Roles node type has the following
			/// overload.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.UserAreaPath parentPath, BribeNia.DbFramework.Schema.UserArea node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a UserAreaRoles node with the same single-session insert and
			/// throw-on-failure flow.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.UserAreaRolesPath parentPath, BribeNia.DbFramework.Schema.UserAreaRoles node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

			/// <summary>
			/// Inserts a ConditionalFormatting node at a ConditionalFormattingPath. As in every
			/// overload, an unsuccessful ActionReturn becomes the thrown exception of its first
			/// warning.
			/// </summary>
			public void Insert(BribeNia.DbFramework.Schema.PathBuilder.ConditionalFormattingPath parentPath, BribeNia.DbFramework.Schema.ConditionalFormatting node, params UpdateDetails[] cfg) {
                ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length==0 ? null : cfg[0]);
                if (!ret.Successful) {
                    throw ret.Warnings[0].AssociatedException;
                }
			}

		}

	}
}
