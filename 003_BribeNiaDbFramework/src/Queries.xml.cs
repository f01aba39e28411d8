namespace BribeNia.DbFramework {
    using System;

    using Radeo.Utilities;
    using XmlDbAdapter;

    using BribeNia.DbFramework.Schema;

    public partial class Queries {

public partial class SqlDatabaseClass {
/// <summary>
/// Stores new buffered web service data to database at once
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be BL__DocumentsAssignMore.path
/// object
/// </param>
/// <param name="node">
/// Buffered web service containing all data that needs to be saved in a single query
/// </param>
/// <param name="cfg">
/// information specifying how to properly save the data
/// </param>
public void Update(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignMorePath nodePath, BribeNia.DbFramework.Schema.BL__DocumentsAssignMore node, params ZenriNex.UpdateDetails[] cfg) {
// This check comes before the session is started and before ExportData, so a node that has not
// been reduced to its changes never reaches the database. A null node stops here with a
// NullReferenceException, not the ApplicationException.
if (!node.ChangesOnly) {throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");}
// C# evaluates the call target before the arguments, so StartSession runs first, then
// nodePath.path, then ExportData, then the cfg choice. A null nodePath therefore fails only after
// a session has been started. Only cfg[0] is forwarded. Update(p, n) with no details gives an
// empty array, Update(p, n, (ZenriNex.UpdateDetails[])null) gives a null array, and both pass
// null. Update(p, n, a, b) passes a and drops b.
ZenriNex.ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
// A successful result returns with nothing reported, even if it carries warnings. On failure only
// the first warning's AssociatedException is thrown and the rest are dropped. Throwing the stored
// exception object sets its stack trace to start here, not at the point where it was raised.
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Stores new buffered web service data to database at once
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be BL__DocumentsRemindMeLater.path
/// object
/// </param>
/// <param name="node">
/// Buffered web service containing all data that needs to be saved in a single query
/// </param>
/// <param name="cfg">
/// information specifying how to properly save the data
/// </param>
public void Update(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsRemindMeLaterPath nodePath, BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater node, params ZenriNex.UpdateDetails[] cfg) {
// As in the first Update, a node that is not ChangesOnly is rejected before any session starts.
if (!node.ChangesOnly) {throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");}
// Same order as the first Update: the session starts before nodePath.path and ExportData are read,
// and only cfg[0] is forwarded.
ZenriNex.ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
// Only the first warning's exception is thrown. A successful call reports nothing.
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Stores new buffered web service data to database at once
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be BL__UsersResetPassword.path
/// object
/// </param>
/// <param name="node">
/// Buffered web service containing all data that needs to be saved in a single query
/// </param>
/// <param name="cfg">
/// information specifying how to properly save the data
/// </param>
public void Update(BribeNia.DbFramework.Schema.PathBuilder.BL__UsersResetPasswordPath nodePath, BribeNia.DbFramework.Schema.BL__UsersResetPassword node, params ZenriNex.UpdateDetails[] cfg) {
// A node that is not ChangesOnly is rejected before any session starts, so no partial export is
// sent.
if (!node.ChangesOnly) {throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");}
// The session starts before the path and the exported data are read. Extra cfg entries past the
// first are ignored.
ZenriNex.ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
// On failure the caller receives the first warning's exception unchanged. Later warnings are not
// surfaced.
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Stores new buffered web service data to database at once
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be BL__UsersUpdatePassword.path
/// object
/// </param>
/// <param name="node">
/// Buffered web service containing all data that needs to be saved in a single query
/// </param>
/// <param name="cfg">
/// information specifying how to properly save the data
/// </param>
public void Update(BribeNia.DbFramework.Schema.PathBuilder.BL__UsersUpdatePasswordPath nodePath, BribeNia.DbFramework.Schema.BL__UsersUpdatePassword node, params ZenriNex.UpdateDetails[] cfg) {
// A node that is not ChangesOnly is rejected here, before StartSession is reached.
if (!node.ChangesOnly) {throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");}
// The session starts before the arguments are read. Only cfg[0] is forwarded, and it is null when
// none is given.
ZenriNex.ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
// Only the first warning's exception is thrown. Success returns with nothing reported.
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Stores new buffered web service data to database at once
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be BL__UsersDelegate.path
/// object
/// </param>
/// <param name="node">
/// Buffered web service containing all data that needs to be saved in a single query
/// </param>
/// <param name="cfg">
/// information specifying how to properly save the data
/// </param>
public void Update(BribeNia.DbFramework.Schema.PathBuilder.BL__UsersDelegatePath nodePath, BribeNia.DbFramework.Schema.BL__UsersDelegate node, params ZenriNex.UpdateDetails[] cfg) {
// A node that is not ChangesOnly is rejected before a session is opened.
if (!node.ChangesOnly) {throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");}
// The session starts before the path and the export. Extra cfg entries are dropped.
ZenriNex.ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
// On failure the first warning's exception reaches the caller as is.
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Stores new buffered web service data to database at once
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be BL__UsersBulkUpdatePasswords.path
/// object
/// </param>
/// <param name="node">
/// Buffered web service containing all data that needs to be saved in a single query
/// </param>
/// <param name="cfg">
/// information specifying how to properly save the data
/// </param>
public void Update(BribeNia.DbFramework.Schema.PathBuilder.BL__UsersBulkUpdatePasswordsPath nodePath, BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords node, params ZenriNex.UpdateDetails[] cfg) {
// A node that is not ChangesOnly is rejected before the bulk export is built, so nothing is sent.
if (!node.ChangesOnly) {throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");}
// All exported rows go in this one ExecuteUpdate call. Only cfg[0] applies to the whole batch.
ZenriNex.ActionReturn ar = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
// One exception, the first warning's, stands for the whole batch. Other warnings are not reported.
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinition.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinition(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Deletes take no node, so there is no ChangesOnly check. Only the path and the name string reach
// ExecuteDelete. The string "FieldDefinition" must name the same entry as FieldDefinitionPath.
// Renaming the method or the path type does not change it. The cfg rule is the same as in Update:
// only the first detail is used, and none or a null array becomes null.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinition", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
// As with Update, success returns with nothing reported, and on failure only the first warning's
// exception is rethrown. Callers see that exception, not a wrapper, so catch blocks must expect
// its own type.
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionFTRoute.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFTRoute(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRoutePath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionFTRoute" must stay in step with FieldDefinitionFTRoutePath. Renaming either one
// does not update this literal.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFTRoute", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionFTRouteCustomUserGroup.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFTRouteCustomUserGroup(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The literal "FieldDefinitionFTRouteCustomUserGroup" is tied to its path type by hand. Keep the
// two matching.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFTRouteCustomUserGroup", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionFTRouteConditions.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFTRouteConditions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionFTRouteConditions" must match the entry the path type was built for.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFTRouteConditions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionFTRouteScripts.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFTRouteScripts(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The name string and FieldDefinitionFTRouteScriptsPath must be renamed together.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFTRouteScripts", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionFTFormSettings.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFTFormSettings(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTFormSettingsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionFTFormSettings" is passed as written. No check ties it to the path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFTFormSettings", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionEvent.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionEvent(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionEvent" matching FieldDefinitionEventPath when either changes.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionEvent", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionEventFieldConditions.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionEventFieldConditions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionEventFieldConditions" must stay in step with its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionEventFieldConditions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionTypeServicesActions.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionTypeServicesActions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionTypeServicesActionsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The literal must match FieldDefinitionTypeServicesActionsPath. It is not derived from the type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionTypeServicesActions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionTypeServicesActionsPrepareScript.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionTypeServicesActionsPrepareScript(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionTypeServicesActionsPrepareScriptPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionTypeServicesActionsPrepareScript" is tied to its path type only by this string.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionTypeServicesActionsPrepareScript", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionTypeServicesActionsInlineScript.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionTypeServicesActionsInlineScript(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionTypeServicesActionsInlineScriptPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep this name string matching FieldDefinitionTypeServicesActionsInlineScriptPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionTypeServicesActionsInlineScript", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionTypeServicesActionsRequiredRoles.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionTypeServicesActionsRequiredRoles(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionTypeServicesActionsRequiredRolesPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionTypeServicesActionsRequiredRoles" must be renamed together with its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionTypeServicesActionsRequiredRoles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionWorkflows.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionWorkflows(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The literal "FieldDefinitionWorkflows" must name the same entry as FieldDefinitionWorkflowsPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionWorkflows", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionWorkflowsStages.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionWorkflowsStages(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionWorkflowsStages" matching its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionWorkflowsStages", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionWorkflowsStagesFieldsToSet.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionWorkflowsStagesFieldsToSet(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesFieldsToSetPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionWorkflowsStagesFieldsToSet" is passed as written and must match the path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionWorkflowsStagesFieldsToSet", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionWorkflowsStagesWaitForStages.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionWorkflowsStagesWaitForStages(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesWaitForStagesPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The name string must stay in step with FieldDefinitionWorkflowsStagesWaitForStagesPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionWorkflowsStagesWaitForStages", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionWorkflowsStagesScript.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionWorkflowsStagesScript(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesScriptPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionWorkflowsStagesScript" matching its path type when either is renamed.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionWorkflowsStagesScript", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionWorkflowsStagesPrepareScript.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionWorkflowsStagesPrepareScript(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesPrepareScriptPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionWorkflowsStagesPrepareScript" is tied to its path type only by this literal.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionWorkflowsStagesPrepareScript", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionWorkflowsStagesInlineScript.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionWorkflowsStagesInlineScript(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesInlineScriptPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The literal must match FieldDefinitionWorkflowsStagesInlineScriptPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionWorkflowsStagesInlineScript", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionWorkflowsStagesRestrictToRoles.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionWorkflowsStagesRestrictToRoles(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesRestrictToRolesPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionWorkflowsStagesRestrictToRoles" in step with its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionWorkflowsStagesRestrictToRoles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionWorkflowsStagesFilterRoles.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionWorkflowsStagesFilterRoles(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesFilterRolesPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionWorkflowsStagesFilterRoles" must be renamed together with its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionWorkflowsStagesFilterRoles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionWorkflowsStagesAssignmentScript.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionWorkflowsStagesAssignmentScript(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesAssignmentScriptPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The name string must match FieldDefinitionWorkflowsStagesAssignmentScriptPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionWorkflowsStagesAssignmentScript", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionDropdown.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionDropdown(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionDropdownPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionDropdown" matching FieldDefinitionDropdownPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionDropdown", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionFlags.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFlags(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFlagsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionFlags" is passed as written. No check ties it to the path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFlags", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionConstraint.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionConstraint(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionConstraintPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The literal must stay in step with FieldDefinitionConstraintPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionConstraint", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionDerivesFrom.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionDerivesFrom(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionDerivesFromPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionDerivesFrom" matching its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionDerivesFrom", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionNotifications.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionNotifications(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionNotificationsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionNotifications" must name the same entry as its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionNotifications", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionCustomView.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionCustomView(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionCustomViewPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The name string must be renamed together with FieldDefinitionCustomViewPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionCustomView", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionCustomViewSupportFiles.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionCustomViewSupportFiles(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionCustomViewSupportFilesPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionCustomViewSupportFiles" matching its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionCustomViewSupportFiles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionHelp.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionHelp(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionHelpPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionHelp" is tied to FieldDefinitionHelpPath only by this literal.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionHelp", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionHelpSupportFiles.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionHelpSupportFiles(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionHelpSupportFilesPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The literal must match FieldDefinitionHelpSupportFilesPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionHelpSupportFiles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be FieldDefinitionFeatures.path
/// object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFeatures(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionFeatures" in step with its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeatures", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionFeaturesTagOptions.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFeaturesTagOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesTagOptionsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionFeaturesTagOptions" must be renamed together with its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesTagOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionFeaturesCalendarOptions.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFeaturesCalendarOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesCalendarOptionsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The name string must match FieldDefinitionFeaturesCalendarOptionsPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesCalendarOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionFeaturesMapOptions.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFeaturesMapOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesMapOptionsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionFeaturesMapOptions" matching its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesMapOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionFeaturesChartOptions.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFeaturesChartOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesChartOptionsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionFeaturesChartOptions" is passed as written and must match the path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesChartOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionFeaturesTicklerOptions.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFeaturesTicklerOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesTicklerOptionsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The literal must stay in step with FieldDefinitionFeaturesTicklerOptionsPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesTicklerOptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionFeaturesTicklerOptionsTypesToShow.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFeaturesTicklerOptionsTypesToShow(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesTicklerOptionsTypesToShowPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionFeaturesTicklerOptionsTypesToShow" matching its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesTicklerOptionsTypesToShow", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionFeaturesTicklerOptionsReUseTicklers.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFeaturesTicklerOptionsReUseTicklers(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// "FieldDefinitionFeaturesTicklerOptionsReUseTicklers" must be renamed together with its path
// type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesTicklerOptionsReUseTicklers", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionFeaturesCompositeList.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFeaturesCompositeList(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesCompositeListPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// The name string must match FieldDefinitionFeaturesCompositeListPath.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesCompositeList", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
/// <summary>
/// Deletes a row from the database based on the key fields specified in the associated xpressFile for the query container. This generated query was automatically built by the ObleRen.
/// </summary>
/// <param name="nodePath">
/// path of the node for this query. This should always be
/// FieldDefinitionFeaturesCompositeListSource.path object
/// </param>
/// <param name="cfg">
/// information specifying how to properly delete the data
/// </param>
public void DeleteFieldDefinitionFeaturesCompositeListSource(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesCompositeListSourcePath nodePath, params ZenriNex.UpdateDetails[] cfg) {
// Keep "FieldDefinitionFeaturesCompositeListSource" in step with its path type.
ZenriNex.ActionReturn ar = qeh.StartSession().DeleteAction.ExecuteDelete("FieldDefinitionFeaturesCompositeListSource", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (((cfg == null||cfg.Length == 0)) ?(( ZenriNex.UpdateDetails)(null)):(cfg[0])));
if (ar.Successful == false) {throw ar.Warnings[0].AssociatedException;}
}
}
}
}
