/*
 * Rewrites workflow definitions inside an application schema model: it adds a save-as-draft branch
 * to a workflow, adds a Comments/Attachment nested record for workflow messaging, pushes role
 * restrictions down the stage tree, gathers stage and role lookups, and builds an ad hoc report
 * over workflow records. New schema objects are all constructed against the shared App property,
 * and several methods read or extend a lookup dictionary that maps field-definition paths to field
 * definitions. Stage trees are walked recursively through each stage's SubStages sequence.
 */
#region "Dependencies"
using System;
using System.Collections;
using System.Collections.Generic;  // For Dictionary<>

using ZenriNex;         // For Datasource
using ObleRen.BizScript; //for database query functions



using AppObjects = BribeNia.DbFramework.AppObjects;
#endregion  // Dependencies

#region "Class CodeGen"
namespace DbfCode
{
    public partial class CodeGen
    {


        #region "AddSaveAsDraftToWorkflow"
        /// <summary>
        /// Restructures the top of a workflow so that its stage gets a three-way choice (Submit,
        /// Edit Draft, Cancel), and moves its original children and assignment script under the new
        /// Submit stage. It also registers a record-message event script and makes the stage
        /// redirect to the record's view page once it runs.
        /// </summary>
        private void AddSaveAsDraftToWorkflow(BribeNia.DbFramework.Schema.PathBuilder.ModelPath modelPath, string stateField, BribeNia.DbFramework.Schema.FieldDefinition parentField, BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath path, BribeNia.DbFramework.Schema.FieldDefinitionWorkflows wf, BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsPath wfPath, Dictionary<string, BribeNia.DbFramework.Schema.FieldDefinition> lookup)
        {
            // With no stages there is nothing to wrap, so the workflow is left unchanged.
            if (wf.Stages != null && wf.Stages.Count > 0)
            {
                // this is the first stage
                BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages fdws = (BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages)wf.Stages[1];
                // create the parent to both first stage and the new save as draft stage
                BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages fdws0 = new BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages(App);
                fdws0.StageTitle = "Submit";
                fdws0.InternalName = "Submit";
                // Each generated stage gets a fresh GUID string, so the link built for Edit Draft
                // below can find stages by ID without clashing.
                fdws0.ID = System.Guid.NewGuid().ToString();
                fdws0.PopUpAction = true;
                fdws0.IsButton = true;
                fdws0.Icon = "00100059";
                // Submit is a user decision whose children are the original children of the
                // wrapped stage, so picking it continues the workflow as it was before this
                // rewrite.
                fdws0.Type = BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesType_DD.UserDecision;
                // create a cancelling parent stage to finish the wf
                BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages cancelfdws = new BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages(App);
                cancelfdws.StageTitle = "Cancel";
                cancelfdws.InternalName = "Cancel";
                cancelfdws.Icon = "00030053";
                cancelfdws.ID = System.Guid.NewGuid().ToString();
                cancelfdws.IsButton = true;
                cancelfdws.PopUpAction = true;
                // The Cancel stage is of type Finish, so choosing it ends the workflow instead of
                // going on to further stages.
                cancelfdws.Type = BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesType_DD.Finish;
                // Cancel carries one FieldsToSet entry that neither asks the user nor stores a
                // value; it only has a ShortString type and the title "Check".
                cancelfdws.FieldsToSet = new BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesFieldsToSetSequence(App);
                BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesFieldsToSet fdwsfts = new BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesFieldsToSet(App);
                fdwsfts.AskUser = false;
                fdwsfts.StoreValue = false;
                fdwsfts.NewFieldType = BribeNia.DbFramework.Schema.DataTypes.ShortString;
                fdwsfts.TitleOverride = "Check";
                cancelfdws.FieldsToSet.Add(fdwsfts);
                // create the second stage as the edit action
                BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages childfdws = new BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages(App);
                childfdws.StageTitle = "Edit Draft";
                childfdws.InternalName = "EditDraft";
                childfdws.Icon = "00080006";
                childfdws.ID = System.Guid.NewGuid().ToString();
                childfdws.IsButton = true;
                childfdws.PopUpAction = true;
                // Choosing Edit Draft runs the wrapped stage again instead, found by a foreign
                // link to the stage path filtered on fdws.ID, so fdws must already have its ID
                // set.
                childfdws.RunThisStageInstead = ZenriNex.Schema.MakeForeignLinkField("Link", wfPath.Stages(BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages.Fields.ID, fdws.ID).ToString());
                childfdws.Type = BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesType_DD.UserDecision;
                // now assign the fields to set
                childfdws.FieldsToSet = new BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesFieldsToSetSequence(App);
                // Edit Draft gets one FieldsToSet entry for each entry on the wrapped stage, so
                // both stages prompt for the same fields.
                foreach (BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesFieldsToSet fdwsfts0 in fdws.FieldsToSet)
                {
                    // A new entry is built from each exported entry, and only the new entry's
                    // Initialize is changed, so the wrapped stage keeps its own settings.
                    BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesFieldsToSet newfdwsfts = new BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesFieldsToSet(fdwsfts0.ExportData(), true);
                    // CurrentValue makes the draft edit open with the record's stored values
                    // rather than fresh defaults.
                    newfdwsfts.Initialize = BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.CurrentValue;
                    childfdws.FieldsToSet.Add(newfdwsfts);
                }
                // assign fdws substages to fdws0's 
                BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesSequence subfdwss = fdws.SubStages;
                // assign fdws0 as the parent of fdws
                fdws.SubStages = new BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesSequence(App);
                // The order of adding sets the order of the choices: Submit, then Edit Draft, then
                // Cancel. The original child sequence was saved in subfdwss before SubStages was
                // replaced; without that step it would be lost.
                fdws.SubStages.Add(fdws0);  // add the submit button to the list of stages
                fdws.SubStages.Add(childfdws);  // add stage to create a new copy of the record
                fdws.SubStages.Add(cancelfdws);  // add a finish button stage
                // The original children move one level down, under Submit.
                fdws0.SubStages = subfdwss;
                // Submit takes over the original assignment script; this must happen before the
                // wrapped stage's script is replaced below.
                fdws0.AssignmentScript = fdws.AssignmentScript;
                // now make sure the user is logged in
                BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesAssignmentScript fdwsas = new BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesAssignmentScript(App);
                fdws.AssignmentScript = fdwsas;
                // The new BizScript raises an error when no user record exists for the current
                // user and otherwise assigns the stage to that user, so drafts are tied to a
                // logged-in user.
                fdwsas.Script = "if NotExists(GetPath(GetUser())) then\r\n error \"The \'Save As Draft\' functionality can only be used from logged-in users.\"\r\n end if \r\n return GetUser()\r\n";
                // add the Datachanged Event to the record messages to add the save as draft button
                AddDbfEventScript(modelPath, parentField, BribeNia.DbFramework.Schema.EventTypes.RecordMessages, null, GetScript("draftMessage").Replace("%STATEFIELD%", stateField).Replace("%FIRSTSTATE%", ObleRen.BizScript.QueryExpressions.Functions.MakeID(null, fdws.StageTitle)));
                // The event added above fills the draftMessage template, replacing %STATEFIELD%
                // with stateField and %FIRSTSTATE% with the ID made from the wrapped stage's
                // title; the usual started message is then suppressed.
                wf.SuppressWorkflowStartedMessage = true;

                // The stage script object and its text are created when missing so the redirect
                // line can be appended without a null reference.
                if (fdws.Script == null)
                {
                    fdws.Script = new BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesScript(App);
                }
                if (fdws.Script.Script == null)
                {
                    fdws.Script.Script = "";
                }
                // The redirect is appended, so any existing script text still runs first.
                fdws.Script.Script += "\r\n redirect ViewLink(GetPath(#rec))\r\n";
            }
        }
        #endregion  // "AddSaveAsDraftToWorkflow"

        #region "AddMessagingToWorkflow"
        /// <summary>
        /// Makes sure the record type has a Comments nested list holding Comment, Attachment, By
        /// and Date fields, then passes the paths of the Comment and Attachment fields to
        /// AddMessagingToStageList for the whole stage tree.
        /// </summary>
        private void AddMessagingToWorkflow(BribeNia.DbFramework.Schema.FieldDefinition parentField, BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath path, BribeNia.DbFramework.Schema.FieldDefinitionWorkflows wf, BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsPath wfPath, Dictionary<string, BribeNia.DbFramework.Schema.FieldDefinition> lookup)
        {
            // Counter that starts at zero and is handed by reference to AddMessagingToStageList,
            // which can advance it across the recursive stage walk.
            int orders = 0;
            BribeNia.DbFramework.Schema.FieldDefinition comHolder = null;
            // The Comments field is searched for among the parent's subfields, so a parent with no
            // subfield sequence is rejected outright.
            if (parentField.SubType == null)
            {
                throw new ApplicationException("The type contains no fields. It must contain at least one field.");
            }
            // Find matches on the Name field, so an existing field named exactly "Comments" is
            // reused rather than duplicated.
            comHolder = parentField.SubType.Find(BribeNia.DbFramework.Schema.FieldDefinition.Fields.Name, "Comments");
            bool isnew = false;
            if (comHolder == null)
            {
                isnew = true;
                // A new Comments holder is a nested record kept as a long list, so each record can
                // hold any number of messages.
                comHolder = NewField("Comments", BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
                comHolder.ListType = BribeNia.DbFramework.Schema.SequenceTypes.LongList;
                comHolder.Flags = new BribeNia.DbFramework.Schema.FieldDefinitionFlagsSequence(App);
                BribeNia.DbFramework.Schema.FieldDefinitionFlags flagz = new BribeNia.DbFramework.Schema.FieldDefinitionFlags(App);
                // KeepWithParent is the only flag set on the new holder.
                flagz.FlagType = BribeNia.DbFramework.Schema.FlagTypes.KeepWithParent;
                comHolder.Flags.Add(flagz);
                BribeNia.DbFramework.Schema.FieldDefinitionFeatures fdwf = new BribeNia.DbFramework.Schema.FieldDefinitionFeatures(App);
                // A ShowCountFilter of "*" is set on the holder's features, with no narrower
                // filter value.
                fdwf.ShowCountFilter = "*";
                comHolder.Features = fdwf;
                AddField(parentField, comHolder, lookup);
                // Editing is denied on the new holder, which is then already attached to the
                // parent through AddField.
                DenyEditing(comHolder);
            }
            // This check applies both to a reused field and to a new one, so a pre-existing
            // non-nested Comments field stops generation.
            if (comHolder.DataType != BribeNia.DbFramework.Schema.DataTypes.NestedRecord)
            {
                // The failing field's path is stored on the ActionSender tag before throwing.
                Radeo.Utilities.Utility.ActionSender.Tag = path.GetPath();
                throw new ApplicationException("The workflow is adding a Comments subtype for workflow messaging, but a Comments field already exists and isn\'t a nested record type");
            }
            BribeNia.DbFramework.Schema.FieldDefinition commentField = null;
            BribeNia.DbFramework.Schema.FieldDefinition attachmentField = null;
            // A holder without subfields yields nulls here, which sends control into the creation
            // branch below.
            commentField = (comHolder.SubType == null ? null : comHolder.SubType.Find(BribeNia.DbFramework.Schema.FieldDefinition.Fields.Name, "Comment"));
            attachmentField = (comHolder.SubType == null ? null : comHolder.SubType.Find(BribeNia.DbFramework.Schema.FieldDefinition.Fields.Name, "Attachment"));
            // The whole Comment/Attachment/By/Date set is created only when Comment is missing; if
            // Comment exists, any existing Attachment is reused and may be null.
            if (commentField == null)
            {
                commentField = NewField("Comment", BribeNia.DbFramework.Schema.DataTypes.MemoString);
                AddField(comHolder, commentField, lookup);

                BribeNia.DbFramework.Schema.FieldDefinition attachmentField0 = NewField("Attachment", BribeNia.DbFramework.Schema.DataTypes.File);
                AddField(comHolder, attachmentField0, lookup);
                attachmentField = attachmentField0;

                BribeNia.DbFramework.Schema.FieldDefinition byField = NewField("By", BribeNia.DbFramework.Schema.DataTypes.ShortString);
                // By and Date are calculated fields whose defaults are expressions for the current
                // user name and the current time.
                byField.DefaultValue = "=Environment.UserName";
                byField.IsCalculated = true;
                AddField(comHolder, byField, lookup);
                BribeNia.DbFramework.Schema.FieldDefinition dateField = NewField("Date", BribeNia.DbFramework.Schema.DataTypes.ShortString);
                dateField.DefaultValue = "=DateTime.Now";
                dateField.IsCalculated = true;
                AddField(comHolder, dateField, lookup);
            }
            // Path to the Comment field: parent path, then the holder by ID, then the Comment
            // field by ID.
            BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath calculatorsPath = path.SubType(BribeNia.DbFramework.Schema.FieldDefinition.Fields.ID, comHolder.ID).SubType(BribeNia.DbFramework.Schema.FieldDefinition.Fields.ID, commentField.ID);
            // The attachment path stays null when no Attachment field was found or created, and
            // AddMessagingToStageList receives that null.
            BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath attachmentsPath = (attachmentField == null ? null : path.SubType(BribeNia.DbFramework.Schema.FieldDefinition.Fields.ID, comHolder.ID).SubType(BribeNia.DbFramework.Schema.FieldDefinition.Fields.ID, attachmentField.ID));
            // Starts from the top stage list with no parent stage.
            AddMessagingToStageList(wf, null, wf.Stages, wfPath.Stages(), calculatorsPath, attachmentsPath, ref orders);
            // Lookup entries are added only when the holder was created in this call;
            // Dictionary.Add throws ArgumentException if a key is already present.
            if (isnew)
            {
                // Keys are the same ID-based paths built above, so later lookups by path find
                // these field definitions.
                lookup.Add(path.SubType(BribeNia.DbFramework.Schema.FieldDefinition.Fields.ID, comHolder.ID).GetPath(), comHolder);
                lookup.Add(path.SubType(BribeNia.DbFramework.Schema.FieldDefinition.Fields.ID, comHolder.ID).SubType(BribeNia.DbFramework.Schema.FieldDefinition.Fields.ID, commentField.ID).GetPath(), commentField);
                if (attachmentField != null)
                {
                    lookup.Add(path.SubType(BribeNia.DbFramework.Schema.FieldDefinition.Fields.ID, comHolder.ID).SubType(BribeNia.DbFramework.Schema.FieldDefinition.Fields.ID, attachmentField.ID).GetPath(), attachmentField);
                }
            }
        }
        #endregion // AddMessagingToWorkflow

        #region "CascadeStageRoles"
        /// <summary>
        /// Walks the stage tree depth-first, setting each stage's ParentStage and copying role
        /// restrictions onto stages whose RestrictToRole1 is empty, taken from the nearest stage
        /// that has its own roles.
        /// </summary>
        private void CascadeStageRoles(BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages origStage, BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesSequence stages, BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages roleStage)
        {
            if (stages != null)
            {
                foreach (BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages fdws in stages)
                {
                    // A stage with an empty RestrictToRole1 takes all four role settings from
                    // roleStage. Example: parent P has Role1 "A", children C1 (empty), C2 (Role1
                    // "B"), C3 (empty); C1 gets A, C2 becomes roleStage, and C3 gets B, not A.
                    if (roleStage != null && string.IsNullOrEmpty(fdws.RestrictToRole1))
                    {
                        fdws.RestrictToRole1 = roleStage.RestrictToRole1;
                        fdws.RestrictToRole2 = roleStage.RestrictToRole2;
                        fdws.RestrictToRole3 = roleStage.RestrictToRole3;
                        fdws.RestrictToRoles = roleStage.RestrictToRoles;
                    }
                    else
                    {
                        // Here the stage becomes the role source for its later siblings and its
                        // own children; this includes a stage with no roles when roleStage is
                        // still null.
                        roleStage = fdws;
                    }
                    // origStage is the stage whose SubStages are being walked, and it is null for
                    // the top-level list.
                    fdws.ParentStage = origStage;
                    // The current roleStage is passed down, so children inherit from their parent
                    // or from a role-bearing earlier sibling.
                    CascadeStageRoles(fdws, fdws.SubStages, roleStage);
                }
            }
        }
        #endregion // "CascadeStageRoles"

        /// <summary>
        /// get a list of all workflow states for the whole workflow sequence,
        /// allowing for substages
        /// </summary>
        /// <param name="wf"></param>
        /// <param name="lookupActions">name/value pair collection of stage names and the field they affect</param>
        /// <param name="lookupFilters">name/value pair collection of stage filters</param>
        private void GetStatesByRole(BribeNia.DbFramework.Schema.FieldDefinitionWorkflows wf, Radeo.Utilities.DupDictionary<string, string> lookupActions, Radeo.Utilities.DupDictionary<string, string> lookupFilters)
        {
            // no stage roles at the wf level, always at the stage level
            CollectWFStatesByRole(wf.Stages, lookupActions, lookupFilters);
        }

        /// <summary>
        /// collect workflow stages for a given stage list into the Radeo.Utilities.DupDictionary lookup
        /// - inner call for GetStatesByRole
        /// </summary>
        /// <param name="stages"></param>
        /// <param name="lookupActions"></param>
        /// <param name="lookupFilters"></param>
        private void CollectWFStatesByRole(BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesSequence stages, Radeo.Utilities.DupDictionary<string, string> lookupActions, Radeo.Utilities.DupDictionary<string, string> lookupFilters)
        {
            // stages must be non-null here; recursive calls check SubStages first, but the
            // top-level call does not check wf.Stages.
            foreach (BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages fdws in stages)
            {
                // Each of the three single role slots is added for every stage, even when a slot
                // is empty, so each stage gives at least three action entries.
                foreach (string roleStr in new string[] { fdws.RestrictToRole1, fdws.RestrictToRole2, fdws.RestrictToRole3 })
                {
                    // Keys are the display form of the role link, and values are the stage's
                    // InternalName, so one role can map to many stages.
                    lookupActions.Add(ZenriNex.Schema.GetForeignLinkFieldDisplay(roleStr), fdws.InternalName);
                }
                if (fdws.RestrictToRoles != null)
                {
                    foreach (BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesRestrictToRoles rrs in fdws.RestrictToRoles)
                    {
                        lookupActions.Add(ZenriNex.Schema.GetForeignLinkFieldDisplay(rrs.Role), fdws.InternalName);
                    }
                }
                // Collects the distinct roles of the direct children only; Hashtable keys remove
                // duplicates, so two children restricted to the same role give one filter entry
                // for this stage.
                Hashtable ht = new Hashtable();
                if (fdws.SubStages != null)
                {
                    foreach (BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages fdwssub in fdws.SubStages)
                    {
                        foreach (string subRoleStr in new string[] { fdwssub.RestrictToRole1, fdwssub.RestrictToRole2, fdwssub.RestrictToRole3 })
                        {
                            // Empty single slots are skipped here, but RestrictToRoles items below
                            // are added without that check.
                            if (!string.IsNullOrEmpty(subRoleStr))
                            {
                                ht[subRoleStr] = true;
                            }
                        }
                        if (fdwssub.RestrictToRoles != null)
                        {
                            foreach (BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesRestrictToRoles rrs in fdwssub.RestrictToRoles)
                            {
                                ht[rrs.Role] = true;
                            }
                        }
                    }
                }
                // Filters are optional; passing null gathers actions only.
                if (lookupFilters != null)
                {
                    foreach (DictionaryEntry de in ht)
                    {
                        lookupFilters.Add(ZenriNex.Schema.GetForeignLinkFieldDisplay(de.Key.ToString()), fdws.InternalName);
                    }
                }

                // Recursion means a nested stage appears both as a child in its parent's filters
                // and with its own action and filter entries.
                if (fdws.SubStages != null)
                {
                    // now do it again if necessary with the sublists
                    CollectWFStatesByRole(fdws.SubStages, lookupActions, lookupFilters);
                }
            }
        }

        /// <summary>
        /// get a list of all workflow states for the whole workflow sequence,
        /// allowing for substages
        /// </summary>
        /// <param name="wf"></param>
        /// <param name="lookupActions">name/value pair collection of stage names and the field they affect</param>
        private void GetStates(BribeNia.DbFramework.Schema.FieldDefinitionWorkflows wf, Dictionary<string, string> lookupActions)
        {
            // no stage roles at the wf level, always at the stage level
            CollectWFStates(wf.Stages, lookupActions);
        }

        /// <summary>
        /// collect workflow stages for a given stage list
        /// </summary>
        /// <param name="stages"></param>
        /// <param name="lookupActions"></param>
        private void CollectWFStates(BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesSequence stages, Dictionary<string, string> lookupActions)
        {
            // Flattens the stage tree depth-first, parents before their children.
            foreach (BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages fdws in stages)
            {
                // Dictionary.Add throws ArgumentException if two stages anywhere in the tree share
                // a StageTitle, so titles must be unique across the whole workflow.
                lookupActions.Add(fdws.StageTitle, fdws.InternalName);
                
                if (fdws.SubStages != null)
                {
                    // now do it again if necessary with the sublists
                    CollectWFStates(fdws.SubStages, lookupActions);
                }
            }
        }

        #region "CreateWorkflowReport"
        /// <summary>
        /// Builds a portrait ad hoc report titled after the workflow, with one level over the
        /// records of field that are in progress. It fills that level with references to the
        /// record's simple subfields and attaches the report either to the application or to the
        /// parent field.
        /// </summary>
        private void CreateWorkflowReport(BribeNia.DbFramework.Schema.Application app, BribeNia.DbFramework.Schema.FieldDefinition field, BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath path, Dictionary<string, BribeNia.DbFramework.Schema.FieldDefinition> lookup, BribeNia.DbFramework.Schema.FieldDefinition parentField, BribeNia.DbFramework.Schema.FieldDefinitionWorkflows wf, string stageEnumName, string wfProgressField)
        {
            BribeNia.DbFramework.Schema.AdhocReportConfig report = new BribeNia.DbFramework.Schema.AdhocReportConfig(App);  //part of app schema
            report.AllowUserSubs = true;
            report.CustomView = BribeNia.DbFramework.Schema.AdhocReportConfigCustomView_DD.None;
            report.Enabled = true;
            report.PageOrientation = BribeNia.DbFramework.Schema.ReportPageOrientation.Portrait;
            report.ShowDate = true;
            report.ShowFilters = true;
            report.ShowRecordTitle = false;
            report.ShowTitle = true;
            report.Title = wf.Title + " Report";
            report.FontSizePts = 9;
            // A required role is added only when RoleForReport is non-empty; otherwise no role
            // restriction is set.
            if (wf.RoleForReport != null && wf.RoleForReport != "")
            {
                report.RequiredRoles = new BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRolesSequence(App);
                BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles requiredRoles = new BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles(App);
                requiredRoles.Role = wf.RoleForReport;
                report.RequiredRoles.Add(requiredRoles);
            }
            report.Level = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelSequence(App);
            BribeNia.DbFramework.Schema.AdhocReportConfigLevel level = new BribeNia.DbFramework.Schema.AdhocReportConfigLevel(App);
            level.InternalName = "Main";
            // The level is rooted at the field's Name, so the report iterates that field's
            // records.
            level.RootField = field.Name;
            level.ProcessType = BribeNia.DbFramework.Schema.ReportLevelProcessType.NewLevel;
            level.FitToContent = true;
            level.WidthPercent = 100;
            // Example: with wfProgressField "InWorkflow" the condition reads "InWorkflow = True",
            // limiting the report to records the workflow is running on.
            level.Condition = wfProgressField + " = True";
            level.FieldRef = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRefSequence(App);
            BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRefSequence fieldrefs = level.FieldRef;
            BribeNia.DbFramework.Schema.FieldDefinitionSequence subfields = null;
            BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath subfieldpath;
            // Nested types carry their own subfields; otherwise the definition is read from lookup
            // using the path in ComplexType, and the indexer throws KeyNotFoundException if that
            // path was never registered.
            if (field.SubType != null)
            {
                // do nested
                subfields = field.SubType;
                subfieldpath = path.SubType();
            }
            else
            {
                // do indirect
                subfields = lookup[ZenriNex.Schema.GetForeignLinkFieldPath(field.ComplexType)].SubType;
                // For an indirect type, the subfield path is rebuilt from the ComplexType path
                // rather than from the field's own path.
                subfieldpath = new BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath();
                subfieldpath.SetPath(ZenriNex.Schema.GetForeignLinkFieldPath(field.ComplexType));
                subfieldpath = subfieldpath.SubType();
            }
            // max the prefills to 7 and get one to be a groupby to enforce against over-loading the report with one value
            int adhocs = 0;
            // Nested-record subfields are skipped and not counted; adhocs grows only when a
            // reference is actually added.
            foreach (BribeNia.DbFramework.Schema.FieldDefinition fd in subfields)
            {
                if (fd.DataType != BribeNia.DbFramework.Schema.DataTypes.NestedRecord)
                {
                    if (adhocs > 7)
                    {
                        break;
                    }
                    // The stage enum field is always included when reached before the limit, as a
                    // multi-value filter prompted "Workflow Stage", grouped and sorted ascending.
                    if (fd.Name == stageEnumName)
                    {
                        BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef frt = PreProcessWorkflowAddAdhocField(fieldrefs, (string.IsNullOrEmpty(fd.Title) ? fd.Name : fd.Title), fd.Name, fd, subfieldpath);
                        frt.Filter = BribeNia.DbFramework.Schema.AdhocFieldFilterTypes.MultipleValues;
                        frt.FilterPrompt = "Workflow Stage";
                        frt.GroupBy = true;
                        frt.Sort = BribeNia.DbFramework.Schema.SortType.Ascending;
                        adhocs += 1;
                    }
                    else if (fd.DisplayLevel == 0)
                    {
                        // Other simple fields are included only when DisplayLevel is 0; fields at
                        // other levels are skipped without counting.
                        PreProcessWorkflowAddAdhocField(fieldrefs, (string.IsNullOrEmpty(fd.Title) ? fd.Name : fd.Title), fd.Name, fd, subfieldpath);
                        adhocs += 1;
                    }
                }
            }
            report.Level.Add(level);
            // A null parentField means a top-level field, so the report goes in the application's
            // report list; each list is created when first needed.
            if (parentField == null)
            {
                if (app.AdhocReports == null)
                {
                    app.AdhocReports = new BribeNia.DbFramework.Schema.AdhocReportConfigSequence(App);
                }
                app.AdhocReports.Add(report);
            }
            else
            {
                if (parentField.AdhocReports == null)
                {
                    parentField.AdhocReports = new BribeNia.DbFramework.Schema.AdhocReportConfigSequence(App);
                }
                parentField.AdhocReports.Add(report);
            }
        }

        /// <summary>
        /// Appends one field reference to the level, titled with the given title and pointing at
        /// the field by ID under path, and returns it so the caller can set filter, grouping and
        /// sort.
        /// </summary>
        private BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef PreProcessWorkflowAddAdhocField(BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRefSequence fr, string fieldtitle, string fieldref, BribeNia.DbFramework.Schema.FieldDefinition field, BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath path)
        {
            BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef frt = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef(App);
            frt.NewTitle = fieldtitle;
            // The reference is a foreign link whose display text is the field name and whose
            // target is path filtered to this field's ID.
            frt.Reference = ZenriNex.Schema.MakeForeignLinkField(fieldref, path.Where(BribeNia.DbFramework.Schema.FieldDefinition.Fields.ID, field.ID).GetPath());
            fr.Add(frt);
            return frt;
        }
        #endregion  // "CreateWorkflowReport"
    }
}
#endregion  // Class CodeGen
