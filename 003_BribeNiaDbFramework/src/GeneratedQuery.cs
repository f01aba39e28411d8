/*
 * Deletes stored nodes of many record kinds, with one public method per kind, each taking a typed
 * path object and an optional UpdateDetails. Every method follows the same two steps. It opens a
 * new session from the qeh field and asks that session's DeleteAction to run ExecuteDelete with a
 * fixed kind name, the path's path value, the IgnoreSpecificWarnings sender, false, and the first
 * UpdateDetails or null. It then turns an unsuccessful ActionReturn into a thrown exception taken
 * from the first warning. The methods touch no shared state other than qeh, and nothing here
 * orders the deletes, so a caller removing related kinds chooses the order itself.
 */
using Radeo.Utilities;
using static Radeo.Utilities.Utility;

using ZenriNex;

using static BribeNia.DbFramework.Schema.PathBuilder;

using System.Data.SqlClient;

// comment - this file was automagically generated.  modifications to this file will not be preserved when it is regenerated.
namespace BribeNia.DbFramework
{
// comment - generate QueryLayer
public partial class Queries
{

public partial class SqlDatabaseClass
{
    /// <summary>
    /// Removes the node at nodePath under the kind name AdhocReportConfigLevelScriptSource and
    /// returns nothing, so reaching the end of the method is the only sign of success.
    /// </summary>
    public void DeleteAdhocReportConfigLevelScriptSource(AdhocReportConfigLevelScriptSourcePath nodePath, params UpdateDetails[] cfg)
    {
        // The conditional picks the UpdateDetails. An empty array (no extra arguments) or an
        // explicit null both give null. With two values a and b, only a is passed and b is
        // dropped. A fresh session is started for this one delete, so nothing here links it to a
        // delete made by an earlier call.
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("AdhocReportConfigLevelScriptSource", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        // A failed ActionReturn is raised as the exception held by its first warning, so callers
        // handle failure with try/catch rather than by checking a return value; later warnings are
        // not surfaced.
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Same steps as the script-source delete above; the kind name string and the path type are the
    /// only things that differ, and both name the same kind.
    /// </summary>
    public void DeleteAdhocReportConfigLevelCustomRender(AdhocReportConfigLevelCustomRenderPath nodePath, params UpdateDetails[] cfg)
    {
        // The string literal is what ExecuteDelete receives as the kind; the path type only
        // constrains the argument at compile time, so editing the literal alone changes the kind
        // name sent.
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("AdhocReportConfigLevelCustomRender", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Takes an AdhocReportConfigRenderScriptPath, so a path built for another kind is rejected by
    /// the compiler.
    /// </summary>
    public void DeleteAdhocReportConfigRenderScript(AdhocReportConfigRenderScriptPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("AdhocReportConfigRenderScript", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Example: DeleteAdhocReportConfigRequiredRoles(p) passes "AdhocReportConfigRequiredRoles",
    /// p.path and null to ExecuteDelete.
    /// </summary>
    public void DeleteAdhocReportConfigRequiredRoles(AdhocReportConfigRequiredRolesPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("AdhocReportConfigRequiredRoles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// If ExecuteDelete reports failure, the exception thrown leaves the method at once; there is
    /// no retry in this method.
    /// </summary>
    public void DeleteAdhocReportConfigFilterPrepareScript(AdhocReportConfigFilterPrepareScriptPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("AdhocReportConfigFilterPrepareScript", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Kind name FieldFormatting; only nodePath.path is read from the path object, so anything else
    /// it carries has no effect on the call.
    /// </summary>
    public void DeleteFieldFormatting(FieldFormattingPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("FieldFormatting", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Passing a single UpdateDetails, as in DeleteFeatureModuleList(p, d), gives cfg of length
    /// one, and d is forwarded unchanged.
    /// </summary>
    public void DeleteFeatureModuleList(FeatureModuleListPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("FeatureModuleList", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Deletes under the kind name Documents; the DocumentsVersion and DocumentsAuditTrail kinds
    /// below are separate calls, and this method does not invoke them.
    /// </summary>
    public void DeleteDocuments(DocumentsPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("Documents", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The literal differs from the one in DeleteDocuments only by its Version suffix, so the two
    /// stay distinct strings.
    /// </summary>
    public void DeleteDocumentsVersion(DocumentsVersionPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("DocumentsVersion", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// A caller removing an audit trail together with its document decides the call order, since
    /// neither method calls the other.
    /// </summary>
    public void DeleteDocumentsAuditTrail(DocumentsAuditTrailPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("DocumentsAuditTrail", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Kind name StandingData; the StandingData-prefixed methods that follow pass their own longer
    /// literals rather than building on this one.
    /// </summary>
    public void DeleteStandingData(StandingDataPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingData", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// With cfg passed explicitly as null, the null test runs before the Length test, so cfg.Length
    /// is never read and null reaches ExecuteDelete.
    /// </summary>
    public void DeleteStandingDataFTUsers(StandingDataFTUsersPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingDataFTUsers", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Same pattern for StandingDataFTUserGroups; a failure surfaces as an exception from the
    /// warning list, not as a value the caller must inspect.
    /// </summary>
    public void DeleteStandingDataFTUserGroups(StandingDataFTUserGroupsPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingDataFTUserGroups", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Nothing is returned, so callers that need the node's prior contents must read them before
    /// calling.
    /// </summary>
    public void DeleteStandingDataFTEmployeeTitles(StandingDataFTEmployeeTitlesPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingDataFTEmployeeTitles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// HolidaySchedules and HolidaySchedulesSchedule below are distinct literals; calling this
    /// method does not also call the Schedule delete.
    /// </summary>
    public void DeleteStandingDataHolidaySchedules(StandingDataHolidaySchedulesPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingDataHolidaySchedules", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Example: with two UpdateDetails x and y, ExecuteDelete sees x for kind
    /// StandingDataHolidaySchedulesSchedule, and y is never read.
    /// </summary>
    public void DeleteStandingDataHolidaySchedulesSchedule(StandingDataHolidaySchedulesSchedulePath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingDataHolidaySchedulesSchedule", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// A new session is opened per call, so deleting several email template nodes opens one session
    /// for each.
    /// </summary>
    public void DeleteStandingDataEmailTemplate(StandingDataEmailTemplatePath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingDataEmailTemplate", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The sender and the false argument are fixed in the call, so callers cannot change them
    /// through this method.
    /// </summary>
    public void DeleteStandingDataSystemJobSchedule(StandingDataSystemJobSchedulePath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingDataSystemJobSchedule", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The UserGroup kind and the UserGroupUserList kind below are removed by separate calls with
    /// separate sessions.
    /// </summary>
    public void DeleteStandingDataUserGroup(StandingDataUserGroupPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingDataUserGroup", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Passing an empty array explicitly, as in new UpdateDetails[0], hits the Length == 0 branch,
    /// so null is sent.
    /// </summary>
    public void DeleteStandingDataUserGroupUserList(StandingDataUserGroupUserListPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingDataUserGroupUserList", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Any exception taken from the failed result propagates to the caller unchanged; nothing here
    /// catches or wraps it.
    /// </summary>
    public void DeleteStandingDataScheduledReports(StandingDataScheduledReportsPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("StandingDataScheduledReports", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Kind name UserArea; UserAreaRoles below is a separate kind with its own literal and path
    /// type.
    /// </summary>
    public void DeleteUserArea(UserAreaPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("UserArea", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// If the delete fails, only the first warning's exception is thrown; the rest of
    /// eaRet.Warnings is discarded when the method exits.
    /// </summary>
    public void DeleteUserAreaRoles(UserAreaRolesPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("UserAreaRoles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The kind is chosen by the literal alone; the ConditionalFormattingPath type only fixes which
    /// argument the compiler accepts.
    /// </summary>
    public void DeleteConditionalFormatting(ConditionalFormattingPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("ConditionalFormatting", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The leading underscore is part of the kind name: the literal is _WorkflowHistory, matching
    /// the _WorkflowHistoryPath type, so dropping it would send a different string.
    /// </summary>
    public void Delete_WorkflowHistory(_WorkflowHistoryPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("_WorkflowHistory", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Kind name _AssignedTo, underscore included, which is why the method is Delete_AssignedTo
    /// rather than DeleteAssignedTo.
    /// </summary>
    public void Delete_AssignedTo(_AssignedToPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("_AssignedTo", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The call runs synchronously: the ActionReturn is checked before the method ends.
    /// </summary>
    public void Delete_ViewBy(_ViewByPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("_ViewBy", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Kind name _Reminders; with no UpdateDetails given, ExecuteDelete receives null as its last
    /// argument.
    /// </summary>
    public void Delete_Reminders(_RemindersPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("_Reminders", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Success leaves no trace in a return value; only the absence of an exception shows the
    /// _OrgUnits delete went through.
    /// </summary>
    public void Delete_OrgUnits(_OrgUnitsPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("_OrgUnits", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Bookmark has no prefix, so its literal is just Bookmark, and its path type is BookmarkPath.
    /// </summary>
    public void DeleteBookmark(BookmarkPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("Bookmark", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The double underscore in Dbf__RatingInput is copied into the literal, which matches the path
    /// type's stem character for character.
    /// </summary>
    public void DeleteDbf__RatingInput(Dbf__RatingInputPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("Dbf__RatingInput", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// _Dbf_VersionsCheckIn has both a leading underscore and an inner one, and both are part of
    /// the literal passed on.
    /// </summary>
    public void Delete_Dbf_VersionsCheckIn(_Dbf_VersionsCheckInPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("_Dbf_VersionsCheckIn", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// BL__CreateFormsandWorkflow and BL__CreateFormsandWorkflowOptionalServerDetails below are
    /// separate kinds; deleting one does not call the other's method.
    /// </summary>
    public void DeleteBL__CreateFormsandWorkflow(BL__CreateFormsandWorkflowPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__CreateFormsandWorkflow", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The literal and the path type name differ only by the Path suffix on the type.
    /// </summary>
    public void DeleteBL__CreateFormsandWorkflowOptionalServerDetails(BL__CreateFormsandWorkflowOptionalServerDetailsPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__CreateFormsandWorkflowOptionalServerDetails", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// As with the other methods, the first UpdateDetails, if any, is the only one used.
    /// </summary>
    public void DeleteBL__InstallApplicationandCustomize(BL__InstallApplicationandCustomizePath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__InstallApplicationandCustomize", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The method reads no data from the node; it only requests the delete by path.
    /// </summary>
    public void DeleteBL__SetAdminPassword(BL__SetAdminPasswordPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__SetAdminPassword", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Example: DeleteBL__NewUser(p) with p.path equal to P sends BL__NewUser, P,
    /// IgnoreSpecificWarnings, false and null.
    /// </summary>
    public void DeleteBL__NewUser(BL__NewUserPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__NewUser", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// BL__NewApprover and BL__NewUser above are separate kinds with separate literals; neither
    /// method calls the other.
    /// </summary>
    public void DeleteBL__NewApprover(BL__NewApproverPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__NewApprover", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// An unsuccessful result stops the caller with the exception from the first warning.
    /// </summary>
    public void DeleteBL__ImportSpreadsheet(BL__ImportSpreadsheetPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ImportSpreadsheet", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The capitalisation of BL__ImportXML is kept in the literal, which is passed on exactly as
    /// written.
    /// </summary>
    public void DeleteBL__ImportXML(BL__ImportXMLPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ImportXML", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// BL__FieldDefinitionAddReport, AddSubField and BulkSet share a prefix but are three separate
    /// literals and three separate methods.
    /// </summary>
    public void DeleteBL__FieldDefinitionAddReport(BL__FieldDefinitionAddReportPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__FieldDefinitionAddReport", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Each call opens its own session, so removing several sub-field nodes means several sessions.
    /// </summary>
    public void DeleteBL__FieldDefinitionAddSubField(BL__FieldDefinitionAddSubFieldPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__FieldDefinitionAddSubField", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// eaRet is local, so on success any warnings it holds are dropped when the method returns.
    /// </summary>
    public void DeleteBL__FieldDefinitionBulkSet(BL__FieldDefinitionBulkSetPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__FieldDefinitionBulkSet", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The lowercase "to" inside BL__WorkflowsAddAllFieldstoInitialStage is part of the literal.
    /// </summary>
    public void DeleteBL__WorkflowsAddAllFieldstoInitialStage(BL__WorkflowsAddAllFieldstoInitialStagePath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__WorkflowsAddAllFieldstoInitialStage", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// This kind and its OptionalServerDetails kind below are separate deletes, and the caller
    /// orders them if both are removed.
    /// </summary>
    public void DeleteBL__ApplicationsChangeDataStore(BL__ApplicationsChangeDataStorePath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ApplicationsChangeDataStore", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Passing null for cfg or omitting it gives the same call: ExecuteDelete receives null as its
    /// last argument.
    /// </summary>
    public void DeleteBL__ApplicationsChangeDataStoreOptionalServerDetails(BL__ApplicationsChangeDataStoreOptionalServerDetailsPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ApplicationsChangeDataStoreOptionalServerDetails", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The method only asks for the stored node to be deleted; it does no file work itself.
    /// </summary>
    public void DeleteBL__ApplicationsExportJSONToFile(BL__ApplicationsExportJSONToFilePath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ApplicationsExportJSONToFile", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// Like the other methods, it returns normally only when eaRet.Successful is true.
    /// </summary>
    public void DeleteBL__ApplicationsMergeFromMaster(BL__ApplicationsMergeFromMasterPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ApplicationsMergeFromMaster", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// A failed result is turned into an exception before the method returns.
    /// </summary>
    public void DeleteBL__ApplicationsNewGlobalReport(BL__ApplicationsNewGlobalReportPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ApplicationsNewGlobalReport", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// BL__ApplicationsAssign and BL__ApplicationsAssignMore below are distinct literals, each
    /// passed whole to ExecuteDelete.
    /// </summary>
    public void DeleteBL__ApplicationsAssign(BL__ApplicationsAssignPath nodePath, params UpdateDetails[] cfg)
    {
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ApplicationsAssign", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
    /// <summary>
    /// The BL__ApplicationsAssignMorePath parameter type keeps callers from passing an Assign path
    /// here.
    /// </summary>
    public void DeleteBL__ApplicationsAssignMore(BL__ApplicationsAssignMorePath nodePath, params UpdateDetails[] cfg)
    {
        // With d1 and d2 passed, cfg.Length is 2, so the Length test fails and cfg[0], that is d1,
        // is forwarded; d2 is never read.
        ActionReturn eaRet = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ApplicationsAssignMore", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg == null || cfg.Length == 0 ? null : cfg[0]);
        // On failure, the thrown exception is whatever AssociatedException the first warning
        // holds, so its type depends on what ExecuteDelete recorded.
        if (!eaRet.Successful) throw eaRet.Warnings[0].AssociatedException;
    }
}

}

} // end namespace; Namespace: BribeNia.DbFramework 
