/*
 * Builds pieces of an application schema in code by creating schema objects, filling in their
 * properties and attaching them to a parent field definition. Every object is constructed against
 * the shared App instance, and new sub-fields go through AddField with the caller's lookup
 * dictionary. The helpers cover flags that block user changes, action handlers (plugin or script),
 * configuration sub-records for holiday schedules, an email template and user groups, an approval
 * workflow report, and audit fields for created and modified data. The AddAction and
 * AddActionScript overloads all pass down to one full version each, using null for the arguments
 * they leave out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using Application = BribeNia.DbFramework.Schema.Application;
using ObleRen;
using ZenriNex;
using static BribeNia.DbFramework.Schema.PathBuilder;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace DbfCode
{
    public partial class CodeGen
    {

        /// <summary>
        /// Adds a DisallowUserDelete flag and then a DisallowUserEdit flag to the field, so it
        /// cannot be deleted or edited by users. Flags already on the field stay in place. The flag
        /// sequence is created first only when it is null.
        /// </summary>
        void DenyEditingOnly(FieldDefinition workFlowMessage)
        {
            if (workFlowMessage.Flags == null)
                workFlowMessage.Flags = new FieldDefinitionFlagsSequence(App);

            FieldDefinitionFlags flags = new FieldDefinitionFlags(App);
            flags = new FieldDefinitionFlags(App);
            flags.FlagType = FlagTypes.DisallowUserDelete;
            workFlowMessage.Flags.Add(flags);

            flags = new FieldDefinitionFlags(App);
            flags.FlagType = FlagTypes.DisallowUserEdit;
            workFlowMessage.Flags.Add(flags);
        }

        /// <summary>
        /// Builds an ad-hoc report that lists workflow messages and attaches it to the user group
        /// field. Of the parameters, only userGroupField is read here, and the report is created
        /// against App.
        /// </summary>
        private void AddWorkflowReport(Application app, ModelPath modelPath,
            Model md, Dictionary<string, FieldDefinition> lookup, FieldDefinition userGroupField)
        {
            // We need an ad-hoc report for the user group, here
            AdhocReportConfig rep = new AdhocReportConfig(App);
            rep.Icon = "00100061";
            rep.Enabled = true;
            rep.CustomView = AdhocReportConfigCustomView_DD.ScreenOption;
            rep.FontSizePts = 8;
            rep.HorizontalSlotsPerPage = 1;
            rep.Title = "Approval Workflow";
            rep.ShowTitle = true;
            rep.ShowDate = true;
            rep.ShowFilters = true;
            rep.PageOrientation = ReportPageOrientation.Portrait;
            rep.AllowUserSubs = true;

            // The report has a single list level, "Main", rooted at WorkflowMessages and marked
            // critical. Its Condition filters rows on DateSent relative to the %NOW% token, which
            // is the window the level title describes to the reader.
            AdhocReportConfigLevel level = new AdhocReportConfigLevel(App);
            level.FitToContent = true;
            level.Title = "Transactions for the past 24 hours. <br><br><b>Note:</b> Only showing transactions that passed through the approval workflow system.<br>";
            level.WidthPercent = 100;
            level.InternalName = "Main";
            level.SectionSpan = 1;
            level.RootField = "WorkflowMessages";
            level.IsCritical = true;
            level.Condition = "DateSent > %NOW -1%";
            level.ProcessType = ReportLevelProcessType.NewLevel;
            level.Type = ReportDisplayType.List;
            level.FieldRef = new AdhocReportConfigLevelFieldRefSequence(App);
            rep.Level = new AdhocReportConfigLevelSequence(App);

            // Columns appear in the order they are added, nine in all. DateSent is the only column
            // with a sort, so the rows are ordered oldest request first.
            AdhocReportConfigLevelFieldRef field = new AdhocReportConfigLevelFieldRef(App);
            field.NewTitle = "Date Requested";
            field.Reference = "DateSent";
            field.Sort = SortType.Ascending;
            level.FieldRef.Add(field);

            field = new AdhocReportConfigLevelFieldRef(App);
            field.NewTitle = "State";
            field.Reference = "State";
            level.FieldRef.Add(field);

            field = new AdhocReportConfigLevelFieldRef(App);
            field.NewTitle = "Request Description";
            field.Reference = "Subject";
            level.FieldRef.Add(field);

            field = new AdhocReportConfigLevelFieldRef(App);
            field.NewTitle = "Originator";
            field.Reference = "Originator";
            level.FieldRef.Add(field);

            field = new AdhocReportConfigLevelFieldRef(App);
            field.NewTitle = "Operation";
            field.Reference = "Operation";
            level.FieldRef.Add(field);

            field = new AdhocReportConfigLevelFieldRef(App);
            field.NewTitle = "Request ID";
            // Format "0" is applied only to the MessageID column.
            field.Format = "0";
            field.Reference = "MessageID";
            level.FieldRef.Add(field);

            field = new AdhocReportConfigLevelFieldRef(App);
            field.NewTitle = "Reviewed By";
            field.Reference = "ReviewedBy";
            level.FieldRef.Add(field);

            field = new AdhocReportConfigLevelFieldRef(App);
            field.NewTitle = "Date Accepted";
            field.Reference = "AcceptedDate";
            level.FieldRef.Add(field);

            field = new AdhocReportConfigLevelFieldRef(App);
            field.NewTitle = "Notes";
            field.Reference = "Body";
            level.FieldRef.Add(field);

            rep.Level.Add(level);
            // Creates the report sequence only when it is missing, so reports already on the field
            // are kept and this one is appended.
            if (userGroupField.AdhocReports == null)
                userGroupField.AdhocReports = new AdhocReportConfigSequence(App);
            userGroupField.AdhocReports.Add(rep);
        }

        /// <summary>
        /// Adds a plugin action with no condition. The call passes null as the condition to the
        /// next overload, which then passes null as the icon.
        /// </summary>
        public void AddAction(ModelPath modelPath, FieldDefinition field, string title, bool isPrimary, FieldDefinition actionInput, string methodRef)
        {
            AddAction(modelPath, field, title, isPrimary, actionInput, methodRef, null);
        }

        public void AddAction(ModelPath modelPath, FieldDefinition field, string title, bool isPrimary, FieldDefinition actionInput, string methodRef, string condition)
        {
            AddAction(modelPath, field, title, isPrimary, actionInput, methodRef, condition, null);
        }

        /// <summary>
        /// Attaches a plugin action to the field. If methodRef is the empty string,
        /// GetAlleRixActionHandler is not called, so className and dllName stay null and the action
        /// is stored with a null Handler and a null Plugin. actionInput must not be null, because
        /// its SubType is read without a check.
        /// </summary>
        public void AddAction(ModelPath modelPath, FieldDefinition field, string title, bool isPrimary, FieldDefinition actionInput, string methodRef, string condition, string icon)
        {
            // Gets the application path from the model path so the handler lookup can resolve
            // methodRef within this application.
            ApplicationPath appPath = modelPath.ExtractPath<ApplicationPath>(App, modelPath);
            string className = null;
            string dllName = null;
            if (methodRef != "")
            {
                GetAlleRixActionHandler(methodRef, appPath, out className, out dllName);
            }

            // We need an action attached to this field
            if (field.TypeServicesActions == null)
                field.TypeServicesActions = new FieldDefinitionTypeServicesActionsSequence(App);
            FieldDefinitionTypeServicesActions testAction = new FieldDefinitionTypeServicesActions(App);
            testAction.ActionType = ActionHandlerType.Plugin;
            testAction.Handler = className;
            testAction.IsPrimary = isPrimary;
            testAction.Plugin = dllName;
            testAction.ScriptNestedType = actionInput.SubType;
            testAction.TitleOverride = title;
            // Icon is always assigned, so the null from the shorter overloads is stored as is.
            // Condition, by contrast, is set only when one was given.
            testAction.Icon = icon;
            if (condition != null)
                testAction.Condition = condition;
            field.TypeServicesActions.Add(testAction);

        }

        /// <summary>
        /// Adds a script action that has no input path, no nested input type and no condition.
        /// </summary>
        public FieldDefinitionTypeServicesActions AddActionScript(ModelPath modelPath, FieldDefinition field, string title, bool isPrimary, string script)
        {
            return this.AddActionScript(modelPath, field, title, isPrimary, (FieldDefinitionPath)null, (FieldDefinition)null, script, (string)null);
        }

        public FieldDefinitionTypeServicesActions AddActionScript(ModelPath modelPath, FieldDefinition field, string title, bool isPrimary, FieldDefinitionPath inputPath, string script)
        {
            return this.AddActionScript(modelPath, field, title, isPrimary, inputPath, (FieldDefinition)null, script, (string)null);
        }

        public FieldDefinitionTypeServicesActions AddActionScript(ModelPath modelPath, FieldDefinition field, string title, bool isPrimary, FieldDefinition actionInput, string script)
        {
            return this.AddActionScript(modelPath, field, title, isPrimary, (FieldDefinitionPath)null, actionInput, script, (string)null);
        }

        /// <summary>
        /// Attaches a script action to the field and returns it so the caller can set more
        /// properties. Condition is always assigned, even when it is null, and SamePage is always
        /// true. Either input form can be given, both, or neither.
        /// </summary>
        public FieldDefinitionTypeServicesActions AddActionScript(ModelPath modelPath, FieldDefinition field, string title, bool isPrimary, FieldDefinitionPath inputPath, FieldDefinition actionInput, string script, string condition)
        {
            ApplicationPath appPath = modelPath.ExtractPath<ApplicationPath>(App, modelPath);

            // We need an action attached to this field
            if (field.TypeServicesActions == null)
                field.TypeServicesActions = new FieldDefinitionTypeServicesActionsSequence(App);
            FieldDefinitionTypeServicesActions newAction = new FieldDefinitionTypeServicesActions(App);
            newAction.ActionType = ActionHandlerType.Script;
            newAction.Script = script;
            newAction.IsPrimary = isPrimary;
            newAction.Condition = condition;
            newAction.SamePage = true;
            if (actionInput != null)
            {
                newAction.ScriptNestedType = actionInput.SubType;
            }
            // With an input path, the script input type becomes a foreign link field named "Link"
            // that points at that path.
            if (inputPath != null)
                newAction.ScriptInputType = Schema.MakeForeignLinkField("Link", inputPath.GetPath());
            newAction.TitleOverride = title;
            field.TypeServicesActions.Add(newAction);
            return newAction;
        }

        /// <summary>
        /// Adds a calculated "Holiday Schedules" short list to the config field. Each entry has a
        /// schedule name and a long list of dated "Schedule" rows.
        /// </summary>
        private void AddHolidayScheduleField(Dictionary<string, FieldDefinition> lookup, FieldDefinition configField)
        {
            FieldDefinition f;
            f = NewField("Holiday Schedules", DataTypes.NestedRecord);
            f.IsCalculated = true;
            f.ListType = SequenceTypes.ShortList;
            AddField(f, NewField("ScheduleName", "Schedule Name", true), lookup);

            FieldDefinition g = NewField("Schedule", DataTypes.NestedRecord);
            g.ListType = SequenceTypes.LongList;
            AddField(g, NewField("Name"), lookup);
            // Each holiday row must have a Date, and rows sort by that date in descending order,
            // so the latest date comes first.
            FieldDefinition h = NewField("Date", DataTypes.DateTime);
            h.DefaultSortKey = SortType.Descending;
            h.IsMandatory = true;
            // The tree is built from the bottom up: Name and Date go into Schedule, Schedule goes
            // into Holiday Schedules, and that is added to the config field last.
            AddField(g, h, lookup);
            AddField(f, g, lookup);
            AddField(configField, f, lookup);
        }

        /// <summary>
        /// Adds an admin-only, single-item, calculated "Email Template" record holding one memo
        /// field for the HTML template. The description tells users to put %BODY% where the email
        /// content should go.
        /// </summary>
        private void AddEMailTemplateField(Dictionary<string, FieldDefinition> lookup, FieldDefinition configField)
        {
            FieldDefinition emailTemplate = NewField("Email Template", DataTypes.NestedRecord);
            emailTemplate.Description = "The HTML template to use for all outgoing emails. Put %BODY% where you wish the email content to go.";
            // The flag sequence is assigned outright rather than checked for null, because the
            // field was created just above and has no flags yet.
            emailTemplate.Flags = new FieldDefinitionFlagsSequence(App);
            FieldDefinitionFlags newFlags = new FieldDefinitionFlags(App);
            newFlags.FlagType = FlagTypes.AdminOnly;
            emailTemplate.Flags.Add(newFlags);            
            emailTemplate.IsCalculated = true;
            emailTemplate.ListType = SequenceTypes.SingleItem;
            FieldDefinition htmlTemplate = NewField("HTML Template", DataTypes.MemoString);
            AddField(emailTemplate, htmlTemplate, lookup);
            AddField(configField, emailTemplate, lookup);
        }

        /// <summary>
        /// Builds the "User Group" long-list record and returns it without attaching it to
        /// configField; the caller has to add it. It uses the fixed UserGroupFieldID, so the
        /// SubGroup link below can find it.
        /// </summary>
        private FieldDefinition AddUserGroupField(Application app, Dictionary<string, FieldDefinition> lookup, Dictionary<string, string> targetPathByFieldPath, FieldDefinition configField)
        {
            FieldDefinition groupField = NewField("User Group", DataTypes.NestedRecord);
            groupField.IsCalculated = true;
            groupField.ID = UserGroupFieldID;
            groupField.ListType = SequenceTypes.LongList;
            AddField(groupField, NewField("Name", "Name", true), lookup);
            AddField(groupField, NewField("Description", DataTypes.MemoString), lookup);
            FieldDefinition userLink = NewField("User List", DataTypes.NestedRecord);
            userLink.ListType = SequenceTypes.LongList;
            // Each user list entry must name a user through a link to /Users, and that user is the
            // entry's title. A Boolean defaulting to "False" marks who receives approval requests.
            FieldDefinition userName = NewLinkField("User", "/Users");
            userName.IsMandatory = true;
            userName.IsTitle = true;
            AddField(userLink, userName, lookup);
            FieldDefinition receive = NewField("Receive Approval Requests", DataTypes.Boolean);
            receive.Title = "Receive Security Approval Requests";
            receive.Description = "If security approval workflow is enabled, this user will receive those approval requests.";
            receive.IsMandatory = false;
            receive.IsTitle = false;
            receive.DefaultValue = "False";
            AddField(userLink, receive, lookup);
            FieldDefinition groupLink = NewField("SubGroup", DataTypes.NestedRecord);
            groupLink.Title = "Sub-Groups";
            groupLink.IsMandatory = false;
            // The SubGroup link points back at this same user group field, so groups can contain
            // groups. For example, an app ID A, model ID M and config ID C give
            // /Applications[ID="A"]/Model[ID="M"]/Field[ID="C"]/SubType[ID=...UserGroupFieldID].
            // app.Model and configField.ID must already be set.
            groupLink.ComplexType = Schema.MakeForeignLinkField("Link", "/Applications[ID=\"" + app.ID + "\"]/Model[ID=\"" + app.Model.ID + "\"]/Field[ID=\"" + configField.ID + "\"]/SubType[ID=\"" + UserGroupFieldID + "\"]");
            groupLink.ListType = SequenceTypes.LongList;
            // SubGroup is added before User List, so the sub-fields come in this order: Name,
            // Description, SubGroup, User List.
            AddField(groupField, groupLink, lookup);
            AddField(groupField, userLink, lookup);

            return groupField;
        }

        /// <summary>
        /// Walks the field tree depth-first and adds four audit fields to every field that has at
        /// least one sub-field: _CreatedBy, _CreatedDate, _ModifiedBy and _ModifiedDate. Children
        /// are handled before their parent, so fields added to the parent are never visited by this
        /// loop.
        /// </summary>
        private void AddModifiedDates(AppObjects App, Application app, FieldDefinitionPath fieldDefinitionPath,
                                FieldDefinition fdef, Dictionary<string, FieldDefinition> lookup)
        {
            if (fdef.SubType != null)
            {
                foreach (FieldDefinition subField in fdef.SubType)
                {
                    // The path is extended with each child's ID so it stays in step with the
                    // recursion. If the caller passes null, null is passed all the way down.
                    AddModifiedDates(App, app, fieldDefinitionPath == null ? null : fieldDefinitionPath.SubType(FieldDefinition.Fields.ID, subField.ID), subField, lookup);
                }
            }
            if (fdef.SubType != null && fdef.SubType.Count > 0)
            {
                // Audit fields are shown only when the field turns on ShowModDates in Features and
                // has no ComplexType. In every other case, all four are hidden.
                bool showModVisible = (fdef.Features != null && fdef.Features.ShowModDates && string.IsNullOrEmpty(fdef.ComplexType));
                FieldDefinition createdByField = NewField("_CreatedBy", DataTypes.ShortString);
                createdByField.Title = "Created By";
                createdByField.DefaultValue = "=Environment.UserName";
                createdByField.GroupTitle = "Dates";
                createdByField.IsHidden = !showModVisible;
                createdByField.IsCalculated = true;
                createdByField.DisplayLevel = DisplayWhenType.Summary;
                createdByField.Description = "The login name of the user who first created this record";
                // Running this twice on the same tree throws, because only _CreatedBy is checked
                // for a duplicate. The check runs before any of the four fields is added, so a
                // repeat run stops without adding anything.
                if (fdef.SubType.Find(FieldDefinition.Fields.Name, "_CreatedBy") != null)
                {
                    throw new ApplicationException("Dup?");
                }
                AddField(fdef, createdByField, lookup);

                FieldDefinition createdDateField = NewField("_CreatedDate", DataTypes.DateTime);
                createdDateField.IsHidden = !showModVisible;
                createdDateField.Title = "Created";
                createdDateField.DefaultValue = "=DateTime.Now";
                createdDateField.Description = "The date that this record was first created";
                createdDateField.DisplayLevel = DisplayWhenType.Detail;
                createdDateField.IsCalculated = true;
                // Looks for a sub-field that already has a default sort key, so an existing
                // ordering is not replaced.
                bool hasSorting = false;
                if (fdef.SubType != null)
                {
                    foreach (FieldDefinition subField in fdef.SubType)
                    {
                        if (subField.DefaultSortKey != SortType.None)
                        {
                            hasSorting = true;
                            break;
                        }
                    }
                }
                // _CreatedDate becomes the descending default sort when no sub-field sorts yet. It
                // also does so when the workspace project title contains "Workflow", even if
                // another sort already exists.
                if (!hasSorting || ((Workspace)App.Host).ProjConfig.Title.Contains("Workflow"))
                    createdDateField.DefaultSortKey = SortType.Descending;
                AddField(fdef, createdDateField, lookup);

                FieldDefinition modByField = NewField("_ModifiedBy", DataTypes.ShortString);
                modByField.Title = "Last Modified By";
                modByField.IsHidden = !showModVisible;
                modByField.DisplayLevel = DisplayWhenType.Summary;
                modByField.IsCalculated = true;
                modByField.Description = "The login name of the user who last modified this record";
                // One HideIfUnset flag object is created here and added to both _ModifiedBy and
                // _ModifiedDate.
                modByField.Flags = new FieldDefinitionFlagsSequence(App);
                FieldDefinitionFlags flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.HideIfUnset;
                modByField.Flags.Add(flag);
                AddField(fdef, modByField, lookup);
                FieldDefinition modDateField = NewField("_ModifiedDate", DataTypes.DateTime);
                modDateField.Title = "Last Modified";
                modDateField.DisplayLevel = DisplayWhenType.Detail;
                modDateField.IsHidden = !showModVisible;
                modDateField.IsCalculated = true;
                // Of the four audit fields, only _ModifiedDate is marked as a system field and
                // given a new random GUID as its ID here.
                modDateField._SysField = true;
                modDateField.ID = Guid.NewGuid().ToString();
                modDateField.Flags = new FieldDefinitionFlagsSequence(App);
                modDateField.Flags.Add(flag);
                modDateField.Description = "The date that this record was last modified";
                AddField(fdef, modDateField, lookup);
            }
        }
    }
}
