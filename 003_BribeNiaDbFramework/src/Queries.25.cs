/*
 * Deletes single schema nodes, with one public method for each node kind, all inside the nested
 * SqlDatabaseClass of the partial Queries class. Each method takes a path object typed for its
 * kind and optional UpdateDetails. It starts a fresh session from the qeh field and passes the
 * kind's name as a string literal, together with nodePath.path, to that session's
 * DeleteAction.ExecuteDelete. An unsuccessful ActionReturn is turned into a thrown exception. The
 * methods share only qeh and keep no state of their own, so no call order is required; success
 * returns nothing, and failure shows up only as the exception.
 */
using ZenriNex;

namespace BribeNia.DbFramework 
{
    public partial class Queries 
    {
        public partial class SqlDatabaseClass 
        {
                /// <summary>
                /// Deletes the node at nodePath under the kind name
                /// "FieldDefinitionFeaturesCompositeListSourceFieldList". The typed path parameter
                /// stops a caller from passing a path built for another kind at compile time, but
                /// the delete action receives only the string literal and the raw nodePath.path.
                /// </summary>
                public void DeleteFieldDefinitionFeaturesCompositeListSourceFieldList(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesCompositeListSourceFieldListPath nodePath, params UpdateDetails[] cfg) 
                {
                    // The cfg expression forwards at most one UpdateDetails. With no extra
                    // arguments cfg is an empty array, so null is sent, and an explicit null array
                    // also sends null. A call such as DeleteX(p, a, b) sends a and silently drops
                    // b. StartSession is called inside this expression, so every delete opens its
                    // own session rather than reusing one from an earlier call.
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesCompositeListSourceFieldList", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    // On failure the exception attached to the first warning is thrown as it is,
                    // so callers see the delete action's own exception rather than a wrapper. Any
                    // later warnings in the list are not surfaced, and when Successful is true
                    // they are ignored entirely.
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Same pattern for the "FieldDefinitionFeaturesCompositeListCalculations" kind.
                /// Renaming the method would not change what is deleted, because only the literal
                /// and the path reach ExecuteDelete.
                /// </summary>
                public void DeleteFieldDefinitionFeaturesCompositeListCalculations(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesCompositeListCalculationsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesCompositeListCalculations", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionFeaturesGanttChartOptions" node. The second and later
                /// UpdateDetails arguments are discarded here exactly as in the first method.
                /// </summary>
                public void DeleteFieldDefinitionFeaturesGanttChartOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesGanttChartOptionsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesGanttChartOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionFeaturesTreeChartOptions" node through a new session.
                /// The method makes one ExecuteDelete call, and anything else that goes with the
                /// node is decided by the delete action.
                /// </summary>
                public void DeleteFieldDefinitionFeaturesTreeChartOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesTreeChartOptionsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesTreeChartOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionFeaturesLinkFields" node. As elsewhere, the sender
                /// value passed is always ActionSender.IgnoreSpecificWarnings, followed by the
                /// literal false.
                /// </summary>
                public void DeleteFieldDefinitionFeaturesLinkFields(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesLinkFieldsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesLinkFields", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionFeaturesAuditTrailOptions" node. A failed delete
                /// surfaces only as the first warning's exception, because the method has no return
                /// value.
                /// </summary>
                public void DeleteFieldDefinitionFeaturesAuditTrailOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesAuditTrailOptionsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesAuditTrailOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionFeaturesAssignmentOptions" node. Passing null for cfg
                /// is accepted and behaves the same as passing no UpdateDetails at all.
                /// </summary>
                public void DeleteFieldDefinitionFeaturesAssignmentOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesAssignmentOptionsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesAssignmentOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionFeaturesVersionWorkflowSettings" node. The literal
                /// must match the name the delete action expects, since nothing here derives it
                /// from the path type.
                /// </summary>
                public void DeleteFieldDefinitionFeaturesVersionWorkflowSettings(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesVersionWorkflowSettingsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesVersionWorkflowSettings", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionFeaturesKanbanOptions" node. Two such calls in a row
                /// run in two separate sessions, because each call starts its own.
                /// </summary>
                public void DeleteFieldDefinitionFeaturesKanbanOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesKanbanOptionsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesKanbanOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionRequiredRoles" node, a kind named directly under
                /// FieldDefinition rather than under its Features group.
                /// </summary>
                public void DeleteFieldDefinitionRequiredRoles(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionRequiredRolesPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionRequiredRoles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionFilters" node. This call does not itself delete the
                /// Criteria or DefaultIfRoles kinds, which have their own methods below.
                /// </summary>
                public void DeleteFieldDefinitionFilters(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFilters", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionFiltersCriteria" node addressed by its own path type,
                /// separate from the Filters path used just above.
                /// </summary>
                public void DeleteFieldDefinitionFiltersCriteria(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersCriteriaPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFiltersCriteria", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionFiltersDefaultIfRoles" node. Only the first
                /// UpdateDetails, if any, reaches ExecuteDelete.
                /// </summary>
                public void DeleteFieldDefinitionFiltersDefaultIfRoles(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFiltersDefaultIfRoles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionAdvanced" node. This method issues exactly one delete,
                /// with no check that the node exists beforehand.
                /// </summary>
                public void DeleteFieldDefinitionAdvanced(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionAdvancedPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionAdvanced", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a "FieldDefinitionAdvancedExternalData" node. A failure is rethrown from
                /// the warnings list rather than returned to the caller.
                /// </summary>
                public void DeleteFieldDefinitionAdvancedExternalData(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionAdvancedExternalDataPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionAdvancedExternalData", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes a node of the top-level "Application" kind with a single ExecuteDelete
                /// call. Whether the Application-prefixed kinds beneath it are removed too depends
                /// on the delete action, because each of them also has its own method here.
                /// </summary>
                public void DeleteApplication(BribeNia.DbFramework.Schema.PathBuilder.ApplicationPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("Application", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationUserStory" node. The Steps, Comments and RatingHistory
                /// kinds are reached through the separate methods that follow.
                /// </summary>
                public void DeleteApplicationUserStory(BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationUserStory", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationUserStorySteps" node, using the path type generated for
                /// that kind.
                /// </summary>
                public void DeleteApplicationUserStorySteps(BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryStepsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationUserStorySteps", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationUserStoryComments" node. Extra UpdateDetails arguments
                /// beyond the first are silently ignored.
                /// </summary>
                public void DeleteApplicationUserStoryComments(BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryCommentsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationUserStoryComments", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationUserStoryRatingHistory" node in a fresh session from qeh.
                /// </summary>
                public void DeleteApplicationUserStoryRatingHistory(BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryRatingHistoryPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationUserStoryRatingHistory", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationActions" node. The PrepareScript, InlineScript and
                /// RequiredRoles kinds listed below each need their own call.
                /// </summary>
                public void DeleteApplicationActions(BribeNia.DbFramework.Schema.PathBuilder.ApplicationActionsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationActions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationActionsPrepareScript" node. A failed result throws the
                /// exception from the first warning.
                /// </summary>
                public void DeleteApplicationActionsPrepareScript(BribeNia.DbFramework.Schema.PathBuilder.ApplicationActionsPrepareScriptPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationActionsPrepareScript", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationActionsInlineScript" node, built the same way as its
                /// PrepareScript sibling except for the literal and path type.
                /// </summary>
                public void DeleteApplicationActionsInlineScript(BribeNia.DbFramework.Schema.PathBuilder.ApplicationActionsInlineScriptPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationActionsInlineScript", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationActionsRequiredRoles" node. This is a different kind from
                /// FieldDefinitionRequiredRoles above, even though the names end alike.
                /// </summary>
                public void DeleteApplicationActionsRequiredRoles(BribeNia.DbFramework.Schema.PathBuilder.ApplicationActionsRequiredRolesPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationActionsRequiredRoles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationJob" node. No UpdateDetails is needed, since a bare call
                /// sends null.
                /// </summary>
                public void DeleteApplicationJob(BribeNia.DbFramework.Schema.PathBuilder.ApplicationJobPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationJob", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationRole" node. The ApplyPermissionsFrom, DisableIfPresent
                /// and Stages kinds have their own methods next.
                /// </summary>
                public void DeleteApplicationRole(BribeNia.DbFramework.Schema.PathBuilder.ApplicationRolePath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationRole", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationRoleApplyPermissionsFrom" node with the shared sender
                /// value and the literal false.
                /// </summary>
                public void DeleteApplicationRoleApplyPermissionsFrom(BribeNia.DbFramework.Schema.PathBuilder.ApplicationRoleApplyPermissionsFromPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationRoleApplyPermissionsFrom", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationRoleDisableIfPresent" node. On failure the method stops
                /// at the throw and leaves no partial result to inspect.
                /// </summary>
                public void DeleteApplicationRoleDisableIfPresent(BribeNia.DbFramework.Schema.PathBuilder.ApplicationRoleDisableIfPresentPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationRoleDisableIfPresent", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationRoleStages" node through its dedicated path type.
                /// </summary>
                public void DeleteApplicationRoleStages(BribeNia.DbFramework.Schema.PathBuilder.ApplicationRoleStagesPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationRoleStages", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationLanguages" node. The only state this method touches is
                /// the shared qeh field.
                /// </summary>
                public void DeleteApplicationLanguages(BribeNia.DbFramework.Schema.PathBuilder.ApplicationLanguagesPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationLanguages", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationServer" node. SelectedModules, MongoDBOptions and
                /// Advanced under this name each have separate methods.
                /// </summary>
                public void DeleteApplicationServer(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationServer", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationServerSelectedModules" node, with the
                /// single-UpdateDetails rule applying as usual.
                /// </summary>
                public void DeleteApplicationServerSelectedModules(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerSelectedModulesPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationServerSelectedModules", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationServerMongoDBOptions" node. The HostList kind is deleted
                /// by the next method, not by this call itself.
                /// </summary>
                public void DeleteApplicationServerMongoDBOptions(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerMongoDBOptionsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationServerMongoDBOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationServerMongoDBOptionsHostList" node, the deepest name in
                /// this server group.
                /// </summary>
                public void DeleteApplicationServerMongoDBOptionsHostList(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerMongoDBOptionsHostListPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationServerMongoDBOptionsHostList", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationServerAdvanced" node. This kind is distinct from
                /// ApplicationAdvanced further below.
                /// </summary>
                public void DeleteApplicationServerAdvanced(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerAdvancedPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationServerAdvanced", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationGlossary" node in its own session. Failures propagate as
                /// the first warning's exception.
                /// </summary>
                public void DeleteApplicationGlossary(BribeNia.DbFramework.Schema.PathBuilder.ApplicationGlossaryPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationGlossary", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationFieldViewers" node. The SupportFiles kind is handled by
                /// the following method.
                /// </summary>
                public void DeleteApplicationFieldViewers(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFieldViewersPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationFieldViewers", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationFieldViewersSupportFiles" node using its own typed path.
                /// </summary>
                public void DeleteApplicationFieldViewersSupportFiles(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFieldViewersSupportFilesPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationFieldViewersSupportFiles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationMultiTenancyOptions" node. A null or empty cfg sends null
                /// to ExecuteDelete.
                /// </summary>
                public void DeleteApplicationMultiTenancyOptions(BribeNia.DbFramework.Schema.PathBuilder.ApplicationMultiTenancyOptionsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationMultiTenancyOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationFeatureModules" node with one ExecuteDelete call and no
                /// return value.
                /// </summary>
                public void DeleteApplicationFeatureModules(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFeatureModulesPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationFeatureModules", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationTemplates" node. AdditionalFiles is a separate kind with
                /// its own method.
                /// </summary>
                public void DeleteApplicationTemplates(BribeNia.DbFramework.Schema.PathBuilder.ApplicationTemplatesPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationTemplates", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationTemplatesAdditionalFiles" node, reached only through its
                /// specific path type.
                /// </summary>
                public void DeleteApplicationTemplatesAdditionalFiles(BribeNia.DbFramework.Schema.PathBuilder.ApplicationTemplatesAdditionalFilesPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationTemplatesAdditionalFiles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationHowToEntry" node. The Stage kind and the kinds below it
                /// each have separate methods.
                /// </summary>
                public void DeleteApplicationHowToEntry(BribeNia.DbFramework.Schema.PathBuilder.ApplicationHowToEntryPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationHowToEntry", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationHowToEntryStage" node. FieldsToCheck and RelatedTutorials
                /// follow as their own methods.
                /// </summary>
                public void DeleteApplicationHowToEntryStage(BribeNia.DbFramework.Schema.PathBuilder.ApplicationHowToEntryStagePath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationHowToEntryStage", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationHowToEntryStageFieldsToCheck" node under the usual
                /// session and failure rules.
                /// </summary>
                public void DeleteApplicationHowToEntryStageFieldsToCheck(BribeNia.DbFramework.Schema.PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationHowToEntryStageFieldsToCheck", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationHowToEntryStageRelatedTutorials" node. This is a
                /// different kind from ApplicationTutorialGroup next.
                /// </summary>
                public void DeleteApplicationHowToEntryStageRelatedTutorials(BribeNia.DbFramework.Schema.PathBuilder.ApplicationHowToEntryStageRelatedTutorialsPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationHowToEntryStageRelatedTutorials", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationTutorialGroup" node. Only the first UpdateDetails is
                /// used.
                /// </summary>
                public void DeleteApplicationTutorialGroup(BribeNia.DbFramework.Schema.PathBuilder.ApplicationTutorialGroupPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationTutorialGroup", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationChangeLog" node in a newly started session.
                /// </summary>
                public void DeleteApplicationChangeLog(BribeNia.DbFramework.Schema.PathBuilder.ApplicationChangeLogPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationChangeLog", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationAdvanced" node. HomePageLinks is a separate kind handled
                /// by the last method.
                /// </summary>
                public void DeleteApplicationAdvanced(BribeNia.DbFramework.Schema.PathBuilder.ApplicationAdvancedPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationAdvanced", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }

                /// <summary>
                /// Deletes an "ApplicationAdvancedHomePageLinks" node, following the same pattern
                /// of session, kind literal, first UpdateDetails and rethrow of the first warning
                /// as every method above.
                /// </summary>
                public void DeleteApplicationAdvancedHomePageLinks(BribeNia.DbFramework.Schema.PathBuilder.ApplicationAdvancedHomePageLinksPath nodePath, params UpdateDetails[] cfg) 
                {
                    ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("ApplicationAdvancedHomePageLinks", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
                    if (!ret.Successful) throw ret.Warnings[0].AssociatedException; 
                }
        }
    }
} //end of parent ns
