/*
 * Writes changed schema nodes back to the database through one Update overload per node type, each
 * pairing a node with the path object that locates it. Every overload runs the same three steps.
 * It rejects a node whose ChangesOnly flag is false, then opens a fresh session through qeh and
 * hands the path string and the node's exported data to that session's UpdateAction. Last, it
 * turns a failed ActionReturn into an exception. No state is kept between calls apart from qeh,
 * and each call opens its own session. Callers must produce the change-only node before calling,
 * as the exception text directs.
 */
using System;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
 

namespace BribeNia.DbFramework {

    public partial class Queries
    {
        public partial class SqlDatabaseClass
        {
/// <summary>
/// Writes a changed FieldDefinitionFeaturesTreeChartOptions node to the location given by
/// nodePath.path. Nothing is returned. A normal return means ExecuteUpdate reported success, and a
/// failure, whether of the precondition or of the update, leaves by an exception.
/// </summary>
public void Update(FieldDefinitionFeaturesTreeChartOptionsPath nodePath, FieldDefinitionFeaturesTreeChartOptions node, params ZenriNex.UpdateDetails[] cfg)
            {
                // This guard runs before StartSession and before ExportData. A node still holding
                // its full data is rejected without opening a session or exporting anything.
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Only the first UpdateDetails is forwarded. Update(path, node) yields an empty
                // params array and so null, and an explicit null array also gives null. With cfg =
                // {a, b} the call sends a and drops b. The sender value and the false flag are
                // fixed and the same in every overload.
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // On failure the exception attached to the first warning is rethrown as is. The
                // caller gets that exception rather than an ApplicationException, and any later
                // warnings in the return are not reported.
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Same sequence for FieldDefinitionFeaturesLinkFields. From nodePath only the path
            /// member is read, and from node only ChangesOnly and ExportData. These are all a
            /// caller must fill in for the write.
            /// </summary>
            public void Update(FieldDefinitionFeaturesLinkFieldsPath nodePath, FieldDefinitionFeaturesLinkFields node, params ZenriNex.UpdateDetails[] cfg)
            {
                // A failure here leaves the stored data untouched, since no session or update has
                // begun yet.
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // StartSession is called on every update. Two Update calls in a row each run
                // ExecuteUpdate through a session of their own rather than sharing one.
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Overload for FieldDefinitionFeaturesAuditTrailOptions, chosen at compile time from
            /// the static types of nodePath and node. The body is identical to the others, so a
            /// change to update behaviour means editing each overload in step.
            /// </summary>
            public void Update(FieldDefinitionFeaturesAuditTrailOptionsPath nodePath, FieldDefinitionFeaturesAuditTrailOptions node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // The params signature accepts any number of UpdateDetails, but passing more than
                // one has no effect beyond the first.
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes FieldDefinitionFeaturesAssignmentOptions changes. Success is signalled only
            /// by returning without an exception, and callers have no ActionReturn to inspect.
            /// </summary>
            public void Update(FieldDefinitionFeaturesAssignmentOptionsPath nodePath, FieldDefinitionFeaturesAssignmentOptions node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    // This ApplicationException, with its fixed message, is the only exception
                    // constructed in this method.
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Updates a FieldDefinitionFeaturesVersionWorkflowSettings node. The steps must stay
            /// in this order: the change check, then the session and update, then the result check,
            /// which needs the ActionReturn produced by ExecuteUpdate.
            /// </summary>
            public void Update(FieldDefinitionFeaturesVersionWorkflowSettingsPath nodePath, FieldDefinitionFeaturesVersionWorkflowSettings node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // C# evaluates qeh.StartSession().UpdateAction before the arguments, so ExportData
                // runs after the session opens. Because the guard comes first, ExportData never
                // runs for a rejected node.
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes FieldDefinitionFeaturesKanbanOptions changes under the same change-only rule.
            /// The method touches the node only through ChangesOnly and ExportData.
            /// </summary>
            public void Update(FieldDefinitionFeaturesKanbanOptionsPath nodePath, FieldDefinitionFeaturesKanbanOptions node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Only Successful decides the outcome. Warnings carried by a successful
                // ActionReturn are not surfaced by this method.
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes a FieldDefinitionRequiredRoles node. Its location reaches ExecuteUpdate only
            /// as the nodePath.path value, not through the node.
            /// </summary>
            public void Update(FieldDefinitionRequiredRolesPath nodePath, FieldDefinitionRequiredRoles node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // When no UpdateDetails are given, ExecuteUpdate receives null for its last
                // argument.
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes FieldDefinitionFilters changes. A caller changing this node and a
            /// FieldDefinitionFiltersCriteria node makes two calls, each with its own change check,
            /// session and success check.
            /// </summary>
            public void Update(FieldDefinitionFiltersPath nodePath, FieldDefinitionFilters node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    // Because an existing exception object is thrown here, callers see a stack
                    // trace that starts in this Update method, not inside ExecuteUpdate.
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes FieldDefinitionFiltersCriteria changes. Nothing here retries: a failed
            /// ExecuteUpdate throws at once, and any further attempt is a new call.
            /// </summary>
            public void Update(FieldDefinitionFiltersCriteriaPath nodePath, FieldDefinitionFiltersCriteria node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes FieldDefinitionFiltersDefaultIfRoles changes. A node whose ChangesOnly is
            /// false throws before any database work, whatever UpdateDetails were passed.
            /// </summary>
            public void Update(FieldDefinitionFiltersDefaultIfRolesPath nodePath, FieldDefinitionFiltersDefaultIfRoles node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes FieldDefinitionAdvanced changes. The same node object may be passed again,
            /// and each call reads ChangesOnly and calls ExportData afresh.
            /// </summary>
            public void Update(FieldDefinitionAdvancedPath nodePath, FieldDefinitionAdvanced node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // The session returned by StartSession is used only for this one call and is not
                // stored in any field here.
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes FieldDefinitionAdvancedExternalData changes with the shared check, update and
            /// rethrow sequence.
            /// </summary>
            public void Update(FieldDefinitionAdvancedExternalDataPath nodePath, FieldDefinitionAdvancedExternalData node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // When Successful is true the method simply ends, with no logging or return value
                // on this path.
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes an Application node. The node passed must already report ChangesOnly, which
            /// the message ties to running GetChanges first.
            /// </summary>
            public void Update(ApplicationPath nodePath, Application node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Every argument after the exported data is a constant except the optional
                // details. A caller can vary an update only through the node, the path and cfg[0].
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationUserStory changes. Writing both this node and an
            /// ApplicationUserStorySteps node takes two Update calls, each in its own session.
            /// </summary>
            public void Update(ApplicationUserStoryPath nodePath, ApplicationUserStory node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationUserStorySteps changes through the same three steps. The result
            /// check throws only when Successful is false.
            /// </summary>
            public void Update(ApplicationUserStoryStepsPath nodePath, ApplicationUserStorySteps node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationUserStoryComments changes. A caller catching errors here should
            /// expect both the guard's ApplicationException and whatever exception the failed
            /// ActionReturn carries.
            /// </summary>
            public void Update(ApplicationUserStoryCommentsPath nodePath, ApplicationUserStoryComments node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationUserStoryRatingHistory changes. Passing a node whose ChangesOnly
            /// is false is a usage error, reported before any session starts.
            /// </summary>
            public void Update(ApplicationUserStoryRatingHistoryPath nodePath, ApplicationUserStoryRatingHistory node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // cfg == null is tested before cfg.Length, so the short-circuit || keeps a null
                // array from being dereferenced.
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationActions changes with the shared flow. The overload is picked from
            /// the argument types, so no runtime dispatch on the node type happens here.
            /// </summary>
            public void Update(ApplicationActionsPath nodePath, ApplicationActions node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationActionsPrepareScript changes. The method does not inspect the
            /// exported data and passes the ExportData result straight to ExecuteUpdate.
            /// </summary>
            public void Update(ApplicationActionsPrepareScriptPath nodePath, ApplicationActionsPrepareScript node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationActionsInlineScript changes. It behaves the same as the
            /// PrepareScript overload above apart from the argument types.
            /// </summary>
            public void Update(ApplicationActionsInlineScriptPath nodePath, ApplicationActionsInlineScript node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationActionsRequiredRoles changes. This is a separate overload from the
            /// FieldDefinitionRequiredRoles one, selected by its own path and node types.
            /// </summary>
            public void Update(ApplicationActionsRequiredRolesPath nodePath, ApplicationActionsRequiredRoles node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationJob changes. A failed update surfaces as the first warning's
            /// exception, so the caller must read that exception to learn the cause.
            /// </summary>
            public void Update(ApplicationJobPath nodePath, ApplicationJob node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationRole changes in a session of its own, opened for this update and
            /// not reused afterwards.
            /// </summary>
            public void Update(ApplicationRolePath nodePath, ApplicationRole node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationRoleApplyPermissionsFrom changes under the same change-only
            /// precondition and first-warning error rule.
            /// </summary>
            public void Update(ApplicationRoleApplyPermissionsFromPath nodePath, ApplicationRoleApplyPermissionsFrom node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationRoleDisableIfPresent changes. For example, Update(path, node,
            /// details) with ChangesOnly true and a successful return performs one ExecuteUpdate
            /// with details and returns normally.
            /// </summary>
            public void Update(ApplicationRoleDisableIfPresentPath nodePath, ApplicationRoleDisableIfPresent node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationRoleStages changes. With ChangesOnly false the call ends in the
            /// ApplicationException and ExecuteUpdate is not invoked.
            /// </summary>
            public void Update(ApplicationRoleStagesPath nodePath, ApplicationRoleStages node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationLanguages changes through the shared sequence. The optional
            /// details are the only per-call setting a caller controls.
            /// </summary>
            public void Update(ApplicationLanguagesPath nodePath, ApplicationLanguages node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationServer changes. ApplicationServerSelectedModules,
            /// ApplicationServerMongoDBOptions and the other ApplicationServer types are written
            /// through their own overloads below.
            /// </summary>
            public void Update(ApplicationServerPath nodePath, ApplicationServer node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationServerSelectedModules changes, with one session per call.
            /// </summary>
            public void Update(ApplicationServerSelectedModulesPath nodePath, ApplicationServerSelectedModules node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationServerMongoDBOptions changes with the same guard, single-details
            /// rule and error conversion.
            /// </summary>
            public void Update(ApplicationServerMongoDBOptionsPath nodePath, ApplicationServerMongoDBOptions node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationServerMongoDBOptionsHostList changes. This overload and the
            /// MongoDBOptions one are independent calls with separate change checks.
            /// </summary>
            public void Update(ApplicationServerMongoDBOptionsHostListPath nodePath, ApplicationServerMongoDBOptionsHostList node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationServerAdvanced changes. A failure throws before the method ends,
            /// so code after the call runs only after a successful update.
            /// </summary>
            public void Update(ApplicationServerAdvancedPath nodePath, ApplicationServerAdvanced node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationGlossary changes through qeh, the same member every overload uses
            /// to start its session.
            /// </summary>
            public void Update(ApplicationGlossaryPath nodePath, ApplicationGlossary node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationFieldViewers changes. Its ApplicationFieldViewersSupportFiles
            /// counterpart is written by the next overload, not as part of this one.
            /// </summary>
            public void Update(ApplicationFieldViewersPath nodePath, ApplicationFieldViewers node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationFieldViewersSupportFiles changes using the same path plus exported
            /// data call.
            /// </summary>
            public void Update(ApplicationFieldViewersSupportFilesPath nodePath, ApplicationFieldViewersSupportFiles node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationMultiTenancyOptions changes. The change-only check is the method's
            /// only validation of the node before it is sent.
            /// </summary>
            public void Update(ApplicationMultiTenancyOptionsPath nodePath, ApplicationMultiTenancyOptions node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationFeatureModules changes, forwarding the first UpdateDetails if one
            /// is given.
            /// </summary>
            public void Update(ApplicationFeatureModulesPath nodePath, ApplicationFeatureModules node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationTemplates changes. Its additional-files node is written by a
            /// separate overload below.
            /// </summary>
            public void Update(ApplicationTemplatesPath nodePath, ApplicationTemplates node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            /// <summary>
            /// Writes ApplicationTemplatesAdditionalFiles changes. This last overload follows the
            /// same check, update and rethrow steps as all the others.
            /// </summary>
            public void Update(ApplicationTemplatesAdditionalFilesPath nodePath, ApplicationTemplatesAdditionalFiles node, params ZenriNex.UpdateDetails[] cfg)
            {
                if (!node.ChangesOnly)
                {
                    throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ZenriNex.ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings,false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                if (!ret.Successful)
                {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
        }
    }
}
