/*
 * Adds typed insert overloads to the nested SqlDatabaseClass of Queries, one for each pairing of a
 * parent path type with the node type of matching name, covering field definition sub-records and
 * application records. Each overload turns the node into data with ExportData and passes it,
 * together with the parent path's path value, to the insert action of a session newly started on
 * qeh. Only the first UpdateDetails argument is forwarded, and null is forwarded when none is
 * given. A failed ActionReturn becomes an exception by throwing the exception attached to its
 * first warning, so a normal return means the insert succeeded. The overloads share only the qeh
 * field and never call each other, so this code imposes no call order.
 */
using ZenriNex;
using static Radeo.Utilities.Utility;
using static BribeNia.DbFramework.Schema.PathBuilder;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework
{
	public partial class Queries
	{
		public partial class SqlDatabaseClass
		{
			/// <summary>
			/// The same steps apply to every overload below. A call Insert(p, n) gets an empty
			/// params array, so null is forwarded. Insert(p, n, d1, d2) forwards d1 and drops d2.
			/// An explicitly null array also forwards null. The exported node is inserted at
			/// p.path. If the ActionReturn reports failure, the exception from its first warning is
			/// thrown, so the method returns normally only on success.
			/// </summary>
			public void Insert(FieldDefinitionHelpPath parentPath, FieldDefinitionHelp node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// The compiler selects this overload when both arguments are statically typed as the
			/// help support-files path and node.
			/// </summary>
			public void Insert(FieldDefinitionHelpSupportFilesPath parentPath, FieldDefinitionHelpSupportFiles node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Only the path field of the parent path object is read here. Nothing else on it
			/// affects the insert.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesPath parentPath, FieldDefinitionFeatures node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// A session is started for each call, so inserting several tag options opens several
			/// separate sessions from qeh.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesTagOptionsPath parentPath, FieldDefinitionFeaturesTagOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Any UpdateDetails after the first are ignored without notice, so calendar options
			/// take at most one settings object.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesCalendarOptionsPath parentPath, FieldDefinitionFeaturesCalendarOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// The warning mode is fixed to ActionSender.IgnoreSpecificWarnings, and callers of
			/// this overload cannot change it.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesMapOptionsPath parentPath, FieldDefinitionFeaturesMapOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// The fourth argument to ExecuteInsert is the constant false here and in every
			/// sibling, with no caller control over it.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesChartOptionsPath parentPath, FieldDefinitionFeaturesChartOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Success is judged only by ActionReturn.Successful. Warnings on a successful result
			/// are neither inspected nor passed back.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesTicklerOptionsPath parentPath, FieldDefinitionFeaturesTicklerOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Types-to-show entries use their own path type, one level below tickler options, as
			/// the insert location.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesTicklerOptionsTypesToShowPath parentPath, FieldDefinitionFeaturesTicklerOptionsTypesToShow node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// On failure, the exception thrown is the one attached to the first warning, however
			/// many warnings were returned.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath parentPath, FieldDefinitionFeaturesTicklerOptionsReUseTicklers node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// The method returns void, so the ActionReturn is discarded once the success check
			/// passes.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesCompositeListPath parentPath, FieldDefinitionFeaturesCompositeList node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Source entries need a composite-list-source path. Passing a composite list path with
			/// this node type selects no matching overload.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesCompositeListSourcePath parentPath, FieldDefinitionFeaturesCompositeListSource node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// The field list sits two levels under the composite list and takes its parent
			/// location from the field-list path type.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesCompositeListSourceFieldListPath parentPath, FieldDefinitionFeaturesCompositeListSourceFieldList node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Each call performs one insert. Adding several calculations takes repeated calls, and
			/// each call starts its own session.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesCompositeListCalculationsPath parentPath, FieldDefinitionFeaturesCompositeListCalculations node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Gantt chart options follow the identical export, insert and success-check sequence
			/// with their own path and node types.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesGanttChartOptionsPath parentPath, FieldDefinitionFeaturesGanttChartOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// A thrown failure exception leaves this method at once, so the caller must catch it
			/// to continue.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesTreeChartOptionsPath parentPath, FieldDefinitionFeaturesTreeChartOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Link fields are exported by the node itself. This method adds no fields or checks of
			/// its own before inserting.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesLinkFieldsPath parentPath, FieldDefinitionFeaturesLinkFields node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Audit trail options: the cfg choice is made inline, using null for both an empty
			/// array and a null array.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesAuditTrailOptionsPath parentPath, FieldDefinitionFeaturesAuditTrailOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Assignment options get the same fixed warning mode and constant flag as every other
			/// feature record.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesAssignmentOptionsPath parentPath, FieldDefinitionFeaturesAssignmentOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Version workflow settings are inserted under their path type in a single
			/// ExecuteInsert call, with no retry on failure.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesVersionWorkflowSettingsPath parentPath, FieldDefinitionFeaturesVersionWorkflowSettings node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Kanban options: a successful insert returns nothing, so callers read back data
			/// through other members if needed.
			/// </summary>
			public void Insert(FieldDefinitionFeaturesKanbanOptionsPath parentPath, FieldDefinitionFeaturesKanbanOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Required roles for a field definition use this path type. Application action roles
			/// have a separate overload further down.
			/// </summary>
			public void Insert(FieldDefinitionRequiredRolesPath parentPath, FieldDefinitionRequiredRoles node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Filters attach directly under the field definition branch through the filters path
			/// type.
			/// </summary>
			public void Insert(FieldDefinitionFiltersPath parentPath, FieldDefinitionFilters node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Criteria entries nest under filters. Overload choice depends on both argument types
			/// matching this criteria pair.
			/// </summary>
			public void Insert(FieldDefinitionFiltersCriteriaPath parentPath, FieldDefinitionFiltersCriteria node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Default-if-roles entries under filters: the same first-element rule for cfg applies,
			/// so extra details have no effect.
			/// </summary>
			public void Insert(FieldDefinitionFiltersDefaultIfRolesPath parentPath, FieldDefinitionFiltersDefaultIfRoles node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Advanced settings of a field definition are inserted at the advanced path type's
			/// location.
			/// </summary>
			public void Insert(FieldDefinitionAdvancedPath parentPath, FieldDefinitionAdvanced node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// External data settings sit under the advanced branch and are exported and inserted
			/// like their siblings.
			/// </summary>
			public void Insert(FieldDefinitionAdvancedExternalDataPath parentPath, FieldDefinitionAdvancedExternalData node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// The application overloads start here. They work the same way as the field definition
			/// ones, with application path and node types.
			/// </summary>
			public void Insert(ApplicationPath parentPath, Application node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// User stories are inserted at the location held by an ApplicationUserStoryPath.
			/// </summary>
			public void Insert(ApplicationUserStoryPath parentPath, ApplicationUserStory node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Story steps nest under a user story. Each step insert is a separate session and a
			/// separate success check.
			/// </summary>
			public void Insert(ApplicationUserStoryStepsPath parentPath, ApplicationUserStorySteps node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Story comments: a failure throws before the method returns, so a later insert in the
			/// caller is not reached.
			/// </summary>
			public void Insert(ApplicationUserStoryCommentsPath parentPath, ApplicationUserStoryComments node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Rating history entries use their own path type under the user story branch.
			/// </summary>
			public void Insert(ApplicationUserStoryRatingHistoryPath parentPath, ApplicationUserStoryRatingHistory node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Actions are inserted under the application through the actions path type.
			/// </summary>
			public void Insert(ApplicationActionsPath parentPath, ApplicationActions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Prepare scripts belong to actions, and their data reaches the insert only through
			/// the node's ExportData.
			/// </summary>
			public void Insert(ApplicationActionsPrepareScriptPath parentPath, ApplicationActionsPrepareScript node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Inline scripts follow the same action-level pattern as prepare scripts, with their
			/// own type pair.
			/// </summary>
			public void Insert(ApplicationActionsInlineScriptPath parentPath, ApplicationActionsInlineScript node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Action required roles: this overload is distinct from the field definition
			/// required-roles one because their argument types differ.
			/// </summary>
			public void Insert(ApplicationActionsRequiredRolesPath parentPath, ApplicationActionsRequiredRoles node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Jobs are inserted at the application job path, using the first UpdateDetails if one
			/// is supplied.
			/// </summary>
			public void Insert(ApplicationJobPath parentPath, ApplicationJob node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Roles use the role path type. Child entries of a role have the overloads that
			/// follow.
			/// </summary>
			public void Insert(ApplicationRolePath parentPath, ApplicationRole node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Apply-permissions-from entries nest under a role and are inserted one per call.
			/// </summary>
			public void Insert(ApplicationRoleApplyPermissionsFromPath parentPath, ApplicationRoleApplyPermissionsFrom node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Disable-if-present entries under a role use the same warning mode and failure
			/// handling.
			/// </summary>
			public void Insert(ApplicationRoleDisableIfPresentPath parentPath, ApplicationRoleDisableIfPresent node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Role stages are inserted at the stages path. An unsuccessful result throws its first
			/// warning's exception.
			/// </summary>
			public void Insert(ApplicationRoleStagesPath parentPath, ApplicationRoleStages node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Languages attach directly under the application through the languages path type.
			/// </summary>
			public void Insert(ApplicationLanguagesPath parentPath, ApplicationLanguages node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Server records are inserted at the application server path, and their child entries
			/// use the overloads below.
			/// </summary>
			public void Insert(ApplicationServerPath parentPath, ApplicationServer node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// Selected modules are one level below the server and are exported and inserted with
			/// the same single-session call.
			/// </summary>
			public void Insert(ApplicationServerSelectedModulesPath parentPath, ApplicationServerSelectedModules node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
			/// <summary>
			/// MongoDB options under the server are the last overload. Like every sibling, it
			/// returns only when the insert reports success.
			/// </summary>
			public void Insert(ApplicationServerMongoDBOptionsPath parentPath, ApplicationServerMongoDBOptions node, params UpdateDetails[] cfg) { ActionReturn a = qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]); if (!a.Successful) { throw a.Warnings[0].AssociatedException; } }
		}
	}
}
