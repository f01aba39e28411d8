/*
 * Turns one workflow stage definition into a scripted action and attaches it to the schema.
 * PreProcessWorkflowStage builds the stage's script text one statement at a time: load or create
 * the record, set the stage value, copy the configured fields, run the stage scripts, record
 * history and assignments, then send notifications. It wraps that script in an action along with
 * its roles, visibility condition, prepare and inline scripts, and the input fields the user sees.
 * For decision stages it calls itself once per sub-stage, so each sub-stage gets its own action.
 * Utility.ActionSender.Tag is set to the path of the stage or field-to-set being processed while
 * that item is handled. The method also changes the passed field, its parent or the application,
 * for example by adding row colours, actions and notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Text;
using System.Globalization;
using ZenriNex;
using ObleRen;
using static BribeNia.DbFramework.Schema.PathBuilder;
using BribeNia.DbFramework.Schema;
using FieldDefinition = BribeNia.DbFramework.Schema.FieldDefinition;
using System.IO;
using System.Windows.Forms;
using ObleRen.BizScript;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using Functions = ObleRen.BizScript.QueryExpressions.Functions;


namespace DbfCode
{
    public partial class CodeGen				
    {
        /// <summary>
        /// Builds the action for one stage and recurses into its sub-stages. isFirst marks the
        /// workflow's entry stage, which creates a new record; later stages load the existing one
        /// at &amp;path. parentStage is null at the top level and otherwise holds the calling
        /// stage's InternalName. The method returns the stage's InternalName when the stage has
        /// sub-stages, and "False" when it has none.
        /// </summary>
        private string PreProcessWorkflowStage(BribeNia.DbFramework.Schema.Application app, ModelPath modelPath, FieldDefinition field, FieldDefinitionPath path, FieldDefinitionWorkflows wf, FieldDefinitionWorkflowsPath wfPath, FieldDefinitionWorkflowsStages stage, bool isFirst, bool isGlobal, 
            Dictionary<string, FieldDefinition> lookup, string parentStage, string stageEnumName, FieldDefinitionDropdownSequence stateOptions, FieldDefinitionWorkflowsStagesPath stagePath, bool isUserAction, string inProgressField, DupDictionary<string, string> actionsByRole, FieldDefinitionWorkflowsStages parentStageObj)
        {
            // Stages stored without a type are treated as user decisions from here on, so none of
            // the later type checks in this method sees the None value.
            if (stage.Type == FieldDefinitionWorkflowsStagesType_DD.None) stage.Type = FieldDefinitionWorkflowsStagesType_DD.UserDecision; // switch to new value for older workflow records
            // A Finish stage that still has sub-stages is reclassified as a user decision, so the
            // sub-stage loop at the UserDecision branch still generates their actions.
            if (stage.Type == FieldDefinitionWorkflowsStagesType_DD.Finish && stage.SubStages != null && stage.SubStages.Count > 0)
            {
                stage.Type = FieldDefinitionWorkflowsStagesType_DD.UserDecision; // switch to new value for older workflow records
            }
            // Adds a row rendition that colours rows while the record sits in this stage. For
            // example, with stageEnumName "Status" and stage "Approved", the rule condition is
            // #input/Status = "Approved".
            if (!string.IsNullOrEmpty(stage.Color) || !string.IsNullOrEmpty(stage.BackColor))
            {
                if (field.RowRenditions == null) field.RowRenditions = new ConditionalFormattingSequence(App);
                ConditionalFormatting rule = new ConditionalFormatting(App);
                rule.Condition = "#input/" + stageEnumName + " = \"" + stage.InternalName + "\"";
                if (!string.IsNullOrEmpty(stage.Color))
                {
                    rule.ApplyFontColor = true;
                    rule.SetFontColor = stage.Color;
                }
                if (!string.IsNullOrEmpty(stage.BackColor))
                {
                    rule.ApplyBackgroundColor = true;
                    rule.SetBackgroundColor = stage.BackColor;
                }
                field.RowRenditions.Add(rule);
            }
            StringBuilder script = new StringBuilder();
            // Every generated script starts with this directive. Later blocks that embed
            // user-written scripts switch to "on error show line number" just before the user
            // code.
            script.Append("on error suppress line number\r\n");
            Utility.ActionSender.Tag = stagePath.GetPath();
            script.Append("var #user = GetUser()\r\n");
            // The entry stage creates a fresh nested record under the workflow field. A global
            // workflow first points &path at &root, so the new record goes under the root object.
            if (isFirst)
            {
                if (isGlobal)
                {
                    script.Append("set &path = &root\r\n");
                }
                script.Append("var #rec = new record for &path/" + field.Name + "\r\n");
            }
            else
            {
                // Stages after the entry stage operate on the record already at &path.
                script.Append("var #rec = load(&path)\r\n");
            }
            // Keeps the stage value from before the transition. The wait-for-stages block below
            // writes it back when a waited stage has no history entry yet.
            script.Append("var #prevState = #rec/" + stageEnumName + "\r\n");
            // With ManualProgress, the stage value is left unchanged; the script only performs the
            // stage's other effects.
            if (!stage.ManualProgress)
            {
                script.Append("set #rec/" + stageEnumName + " = \"" + stage.InternalName + "\"\r\n");
            }
            script.Append("var #record = #rec\r\n");
            bool anySet = true;
            int num = 0;
            // The compiled path of the workflow-bearing field. Each referenced field's path is
            // compared with it to decide whether that field lives on the record itself or on an
            // immediate child type.
            CPathExpression at = CPathExpression.Compile(path.GetPath());
            // Collects fields that belong to a child nested type, keyed by that child field's
            // path. They are emitted after the main loop as one new sub-record per key.
            DupDictionary<string, FieldDefinitionWorkflowsStagesFieldsToSet> waitingForField = new DupDictionary<string, FieldDefinitionWorkflowsStagesFieldsToSet>();
            // Collects statements for the action's prepare script, which fills #input before the
            // user sees the form. If it stays empty and there is no PrepareScript, the action gets
            // no prepare script.
            StringBuilder initScript = new StringBuilder();
            // Ensures "var #existing = load(&path)" is emitted at most once into the prepare
            // script, however many stored fields read current values.
            bool checkExGen = false;
            if (stage.FieldsToSet != null)
            {
                foreach (FieldDefinitionWorkflowsStagesFieldsToSet fieldToSet in stage.FieldsToSet)
                {
                    // Only stored fields have a schema path. A stored reference whose path
                    // resolves to empty is skipped silently instead of raising an error.
                    string path1 = fieldToSet.StoreValue ? Schema.GetForeignLinkFieldPath(fieldToSet.FieldReference) : null;
                    if (fieldToSet.StoreValue && string.IsNullOrEmpty(path1)) continue;
                    CPathExpression at1 = fieldToSet.StoreValue ? CPathExpression.Compile(path1) : null;
                    // The tag is switched to this field-to-set's path for the duration of the
                    // iteration and restored at the end of the loop body.
                    var saveTag = Utility.ActionSender.Tag;
                    Utility.ActionSender.Tag = stagePath.FieldsToSet(FieldDefinitionWorkflowsStagesFieldsToSet.Fields.ID, fieldToSet.ID);
                    // Compares path depths. If the workflow field path has 3 items, a referenced
                    // field with 4 items is on the same record (sameLevel), one with 5 items is on
                    // an immediate child type (specLevel), and any other depth falls to the
                    // exception below. Unstored fields always count as same level.
                    bool sameLevel = !fieldToSet.StoreValue || at1.Path.Length - 1 == at.Path.Length;
                    bool specLevel = fieldToSet.StoreValue && at1.Path.Length - 1 == at.Path.Length + 1;
                    // A stored field outside the workflow field's subtree fails both level tests
                    // and so reaches the exception in the final else.
                    if (fieldToSet.StoreValue && !at1.ToString().StartsWith(at.ToString()))
                    {
                        sameLevel = false;
                        specLevel = false;
                    }

                    // Checked before sameLevel is used, so a deleted field is reported by name
                    // instead of failing later on lookup[path1].
                    if (fieldToSet.StoreValue && !lookup.ContainsKey(path1))
                        throw new ApplicationException("The field '" + Schema.GetForeignLinkFieldDisplay(fieldToSet.FieldReference) + "' in the workflow stage '" + stage.StageTitle + "' no longer exists");
                    if (sameLevel)
                    {
                        FieldDefinition fieldObj = null;
                        // Stored fields reuse their schema definition. Unstored fields get a
                        // throwaway definition whose Name is derived from TitleOverride via
                        // MakeID; only Name, Title, DataType and UserForeignLink are set on it.
                        if (fieldToSet.StoreValue) fieldObj = lookup[path1];
                        else
                        {
                            fieldObj = new FieldDefinition(App);
                            fieldObj.Name = Functions.MakeID(null, fieldToSet.TitleOverride);
                            fieldObj.Title = fieldToSet.NewGroupTitle;
                            fieldObj.DataType = fieldToSet.NewFieldType;
                            fieldObj.UserForeignLink = fieldToSet.UserForeignLink;
                        }

                        // Nested-record fields are only initialised on the entry stage or when
                        // they edit the current value. Other nested-record cases are handled by
                        // the second pass further down, which inserts #input rows as new children.
                        if (fieldObj.DataType != DataTypes.NestedRecord || isFirst || fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.CurrentValue && fieldObj.DataType == DataTypes.NestedRecord)
                        {
                            // initialize the fields
                            string valueExpr = "#input/" + fieldObj.Name;
                            // By default the value comes from the user's input control named after
                            // the field. A fixed ValueToUse replaces it when the user is not
                            // asked.
                            if (!fieldToSet.AskUser)
                            {
                                // don't need to prompt for a value, so just set values to the enabled rule or whatever you are setting it to
                                if (!string.IsNullOrEmpty(fieldToSet.ValueToUse))
                                {
                                    valueExpr = fieldToSet.ValueToUse;
                                    if (valueExpr == null) valueExpr = "";
                                    // Values starting with a digit or '-' pass through as numeric
                                    // literals, for example "12.5" or "-3". A leading "=" marks an
                                    // expression, so "=#input/Amount" becomes #input/Amount.
                                    // Anything else becomes a quoted string with inner quotes
                                    // escaped, so Approved becomes "Approved".
                                    if (string.IsNullOrEmpty(valueExpr) || (!char.IsNumber(valueExpr[0]) && valueExpr[0] != '-'))
                                    {
                                        if (valueExpr.StartsWith("="))
                                        {
                                            valueExpr = valueExpr.Substring(1);
                                        }
                                        else
                                        {
                                            valueExpr = "\"" + valueExpr.Replace("\"", "\\\"") + "\""; // it's a string value not a path
                                        }
                                    }
                                }
                            }
                            else if (fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.CurrentValue || fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.Disabled)
                            {
                                // read the value from the existing record into the local work user's input control
                                if (fieldToSet.StoreValue)
                                {
                                    // The existing record may not exist yet, so each copy below is
                                    // guarded by Exists(#existing).
                                    if (!checkExGen)
                                    {
                                        initScript.Append("var #existing = load(&path)\r\n");
                                        checkExGen = true;
                                    }
                                    // File fields are never pre-filled here. Nested-record fields
                                    // load up to 50 child rows into the input; other types copy
                                    // the scalar value.
                                    if (fieldObj.DataType != DataTypes.File)
                                    {
                                        if (fieldObj.DataType == DataTypes.NestedRecord)
                                            initScript.Append("if Exists(#existing) then \r\n set #input/" + fieldObj.Name + " = load(&path/" + fieldObj.Name + " with top 50)\r\n   end if \r\n");
                                        else initScript.Append("if Exists(#existing) then \r\n set #input/" + fieldObj.Name + " = #existing/" + fieldObj.Name + "\r\n end if \r\n");
                                    }
                                }
                            }
                            else if (fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.SpecificValue)
                            {
                                // we don't store in the record. Need to show an input control, but initialize the value to something specific
                                string specValue = fieldToSet.DefaultValue;
                                // Only string types are quoted, and the DefaultValue is not
                                // escaped. "Pending" becomes "Pending" in quotes, while numbers
                                // and expressions are inserted raw.
                                if (fieldObj.DataType == DataTypes.ShortString || fieldObj.DataType == DataTypes.MemoString)
                                {
                                    specValue = "\"" + specValue + "\"";
                                }
                                initScript.Append("set #input/" + fieldObj.Name + " = " + specValue + "\r\n");
                            }
                            else if (fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.Calculation)
                            {
                                // we don't store in the record. Need to show an input control, but initialize to a calculation
                                string expr = fieldToSet.DefaultValue;
                                // The calculation text is inserted as a script expression, so it
                                // is evaluated when the prepare script runs.
                                initScript.Append("set #input/" + fieldObj.Name + " = " + expr + "\r\n");
                            }

                            if (fieldToSet.StoreValue)
                            {
                                // On later stages, an edited nested-record list is synchronised
                                // row by row. Tombstoned rows are deleted, rows whose path exists
                                // are saved, and the rest are inserted under &path/field.
                                if (!isFirst && fieldObj.DataType == DataTypes.NestedRecord && fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.CurrentValue)
                                {
                                    string snippet = @"
										loop through %val% as #subrec
											if IsTombstoned(#subrec) then
												delete at GetPath(#subrec)
											else if Exists(GetPath(#subrec)) then
												save all #subrec
											else
												insert #subrec at &path/%field%
											end if
										end loop
										".Replace("%val%", valueExpr).Replace("%field%", fieldObj.Name);
                                    script.Append(snippet + "\r\n");
                                }
                                else
                                    script.Append("set #rec/" + fieldObj.Name + " = " + valueExpr + "\r\n");
                            }
                        }
                    }
                    else if (specLevel)
                    {
                        // Drops the last item so the key is the path of the child nested field
                        // that contains the referenced field. All fields of one child type then
                        // share a single sub-record.
                        at1.RemoveLastPathItem();
                        if (fieldToSet.StoreValue)
                            waitingForField.Add(at1.ToString(), fieldToSet);
                    }
                    else
                        throw new ApplicationException("The field reference '" + Schema.GetForeignLinkFieldDisplay(fieldToSet.FieldReference) + "' must refer to a field either at the type where the workflow is defined, or an immediate child of that type.");

                    Utility.ActionSender.Tag = saveTag;
                }
                // build up nested record
                foreach (string key in waitingForField.Keys)
                {
                    // lookup[key] is assumed to exist for every key. It is the nested field whose
                    // type receives the grouped values.
                    CPathExpression keyPath = CPathExpression.Compile(key);
                    FieldDefinition fd = lookup[key];
                    // On the entry stage of a creating workflow, &path still points at the parent,
                    // so the sub-record type path has to include the workflow field's name.
                    if (wf.WorkflowType == FieldDefinitionWorkflowsWorkflowType_DD.CreatesNewItem && isFirst)
                    {
                        script.Append("var #subrec = new record for &path/" + field.Name + "/" + fd.Name + "\r\n");
                    }
                    else
                    {
                        script.Append("var #subrec = new record for &path/" + fd.Name + "\r\n");
                    }
                    foreach (FieldDefinitionWorkflowsStagesFieldsToSet fieldToSet in waitingForField.GetList(key))
                    {
                        FieldDefinition subFieldObj = lookup[Schema.GetForeignLinkFieldPath(fieldToSet.FieldReference)];
                        // Uses the same literal/expression/string rules as the same-level branch.
                        // Here an empty ValueToUse is not skipped: "" turns into the quoted empty
                        // string. Fields that ask the user copy #input/<name> instead.
                        if (!fieldToSet.AskUser)
                        {
                            string valueExpr = fieldToSet.ValueToUse;
                            if (valueExpr == null) valueExpr = "";
                            if (string.IsNullOrEmpty(valueExpr) || (!char.IsNumber(valueExpr[0]) && valueExpr[0] != '-'))
                            {
                                if (valueExpr.StartsWith("="))
                                {
                                    valueExpr = valueExpr.Substring(1);
                                }
                                else
                                {
                                    valueExpr = "\"" + valueExpr.Replace("\"", "\\\"") + "\""; // it's a string value not a path
                                }
                            }
                            if (fieldToSet.StoreValue)
                                script.Append("set #subrec/" + subFieldObj.Name + " = " + valueExpr + "\r\n");
                        }
                        else
                        {
                            script.Append("set #subrec/" + subFieldObj.Name + " = #input/" + subFieldObj.Name + "\r\n");
                        }

                    }
                    // The entry stage attaches the sub-record to the not-yet-inserted #rec. Later
                    // stages insert it straight under the existing record.
                    if (isFirst)
                        script.Append("set #rec/" + fd.Name + " = #subrec\r\n");
                    else
                        script.Append("insert #subrec at &path/" + fd.Name + "\r\n");
                }
            }
            // On later stages the stage's own script runs before the record is saved. On the entry
            // stage it is emitted after the insert (see below), so it can see the new record's
            // path.
            if (!isFirst && stage.Script != null && stage.Script.Script != null && stage.Script.Script != "")
            {
                script.Append("on error show line number\r\non error start lines here\r\n");
                script.Append(stage.Script.Script + "\r\n");
            }
            string runTask = null;
            bool runForAction = false;
            // RunThisStageInstead redirects the stage to another button stage. The target's
            // InternalName becomes runTask, which is emitted near the end of the script.
            if (!string.IsNullOrEmpty(stage.RunThisStageInstead))
            {
                FieldDefinitionWorkflowsStages runStage = App.Queries.SqlDatabase.SelectSingleFieldDefinitionWorkflowsStages(Schema.GetForeignLinkFieldPath<FieldDefinitionWorkflowsStagesPath>(stage.RunThisStageInstead));
                if (runStage == null)
                {
                    // might just be the submit action from previous version
                    if (stage.InternalName == "RespondSubmit")
                    {
                        // look for submit button at the other side of the existing record
                        runStage = wf.Stages[1].SubStages.Find(FieldDefinitionWorkflowsStages.Fields.InternalName, "Submit");
                    }
                    if (runStage == null)
                    {
                        throw new ApplicationException("The stage referenced in 'Run This Stage' could not be found. Try selecting it again.");
                    }
                }

                else
                {
                    if (!runStage.IsButton)
                        throw new ApplicationException("The stage referenced in 'Run This Stage' must be a button stage.");
                    runTask = runStage.InternalName;
                    // A target path without "/SubStage" is a top-level stage. For those,
                    // runForAction makes the script set the stage value itself instead of emitting
                    // "run task".
                    if (!Schema.GetForeignLinkFieldPath<FieldDefinitionWorkflowsStagesPath>(stage.RunThisStageInstead).ToString().Contains("/SubStage"))
                    {
                        runForAction = true; // authorized external button
                    }
                }
            }

            if (anySet)
            {
                if (isFirst)
                {
                    // The new record is inserted first. Then &path is moved to it, so the history,
                    // assignment and notification statements that follow address the record rather
                    // than its parent.
                    script.Append("insert #rec at &path/" + field.Name + "\r\n");
                    if (wf.Version == FieldDefinitionWorkflowsVersion_DD.Version2)
                    {
                        // Version 2 workflows record the creating user in the record's _ViewBy
                        // list.
                        script.Append("insert record ( User=UserName() ) at GetPath(#rec)/_ViewBy \r\n");
                    }
                    if (stage.SubStages != null && stage.SubStages.Count != 0)
                    {
                        // The thank-you message is only shown when the workflow continues past
                        // this entry stage and the message is not suppressed.
                        if (!wf.SuppressWorkflowStartedMessage)
                            script.Append("call ShowInsertMessage(\"Thank you for your submission.\", &path/" + field.Name + ", #rec, \"ID\", #rec/ID)\r\n");
                    }
                    script.Append("set &path = PathOfRecord(#rec)\r\n");
                    if (stage.Script != null && stage.Script.Script != null && stage.Script.Script != "")
                    {
                        script.Append("on error show line number\r\non error start lines here\r\n");
                        script.Append(stage.Script.Script + "\r\n");
                        // The entry stage's script may change #rec after insertion, so it is saved
                        // again.
                        script.Append("save ifexists #rec\r\n");
                    }
                }
                else
                {
                    script.Append("save ifexists #rec\r\n");
                }
            }
            // second chance at this process
            if (stage.FieldsToSet != null)
            {
                // Second pass over stored fields. num increases once per stored field, so the
                // generated variable names (#rec1, #rec2, ...) are unique within this script.
                foreach (FieldDefinitionWorkflowsStagesFieldsToSet fieldToSet in stage.FieldsToSet)
                {
                    if (!fieldToSet.StoreValue) continue;
                    num++;
                    string path1 = Schema.GetForeignLinkFieldPath(fieldToSet.FieldReference);
                    if (!lookup.ContainsKey(path1))
                        throw new ApplicationException("The field referenced in '" + Schema.GetForeignLinkFieldDisplay(fieldToSet.FieldReference) + "' no longer exists");
                    FieldDefinition fieldObj = lookup[path1];
                    // On later stages a nested-record input that is not editing the current value
                    // is treated as a new child row. It is inserted under &path/<field> only if
                    // the input holds a record.
                    if (fieldObj.DataType == DataTypes.NestedRecord && !isFirst && fieldToSet.Initialize != FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.CurrentValue)
                    {
                        script.Append("var #rec" + num.ToString(CultureInfo.InvariantCulture) + " = #input/" + fieldObj.Name + "\r\n");
                        script.Append("if Exists(#rec" + num.ToString(CultureInfo.InvariantCulture) + ") then\r\n");
                        script.Append("insert #rec" + num.ToString(CultureInfo.InvariantCulture) + " at &path/" + fieldObj.Name + "\r\n");
                        script.Append("end if\r\n");
                    }
                }
            }
            // assignments to new users
            script.Append("\r\nvar #skipNotify = false\r\n");
            // User decisions turn each sub-stage into a separate action, with isUserAction true,
            // after appending that sub-stage's condition check to this script. The name returned
            // by each recursive call is discarded here.
            if (stage.Type == FieldDefinitionWorkflowsStagesType_DD.UserDecision)
            {
                if (stage.SubStages != null)
                {
                    foreach (FieldDefinitionWorkflowsStages substage in stage.SubStages)
                    {
                        bool isAuto = false;
                        WorkflowStageCheckCondition(stageEnumName, script, substage, isAuto);
                        PreProcessWorkflowStage(app, modelPath, field, path, wf, wfPath, substage, false, isGlobal, lookup, stage.InternalName, stageEnumName, stateOptions,
                            stagePath.SubStages(FieldDefinitionWorkflowsStages.Fields.ID, substage.ID), true, inProgressField, actionsByRole, stage);
                    }
                }
            }
            else if (stage.Type == FieldDefinitionWorkflowsStagesType_DD.AutoDecision)
            {
                // auto jump to decision
                if (stage.SubStages != null)
                {
                    foreach (FieldDefinitionWorkflowsStages substage in stage.SubStages)
                    {
                        string stageToTry = substage.InternalName;
                        FieldDefinitionWorkflowsStages realStage = null;
                        if (!string.IsNullOrEmpty(substage.RunThisStageInstead))
                        {
                            realStage = App.Queries.SqlDatabase.SelectSingleFieldDefinitionWorkflowsStages(Schema.GetForeignLinkFieldPath<FieldDefinitionWorkflowsStagesPath>(substage.RunThisStageInstead));
                        }
                        if (realStage != null)
                            stageToTry = realStage.InternalName;
                        WorkflowStageCheckCondition(stageEnumName, script, substage, true);
                        if (parentStage != null && wf.Version == FieldDefinitionWorkflowsVersion_DD.Version2)
                        {
                            string role1 = wf.InternalName + "_" + parentStage;
                            script.Append("delete at GetPath(&path/_AssignedTo[Stage=\"" + role1 + "\"])\r\n");
                        }
                        PreProcessWorkflowStage(app, modelPath, field, path, wf, wfPath, substage, false, isGlobal, lookup, stage.InternalName, stageEnumName, stateOptions,
                            stagePath.SubStages(FieldDefinitionWorkflowsStages.Fields.ID, substage.ID), false, inProgressField, actionsByRole, stage);
                    }
                }
            }
            // The in-progress flag is cleared only for repeatable update workflows (or workflows
            // with no type) when this stage is terminal and not redirected. Every other
            // combination leaves the workflow marked as in progress.
            if ((wf.WorkflowType == FieldDefinitionWorkflowsWorkflowType_DD.UpdatesExistingItem && wf.Repeatable) || wf.WorkflowType == FieldDefinitionWorkflowsWorkflowType_DD.None)
            {
                if (stage.SubStages == null || stage.SubStages.Count == 0)
                {
                    if (string.IsNullOrEmpty(stage.RunThisStageInstead))
                        script.Append("set #rec/" + inProgressField + " = false\r\n");
                    else script.Append("set #rec/" + inProgressField + " = true\r\n");
                }
                else script.Append("set #rec/" + inProgressField + " = true\r\n");
            }
            else
            {
                script.Append("set #rec/" + inProgressField + " = true\r\n");
            }
            script.Append("\r\n save ifexists #rec\r\n");
            // match assignments
            string uniqueStage = wf.InternalName + "_" + stage.InternalName;
            if (wf.Version == FieldDefinitionWorkflowsVersion_DD.Version2)
            {
                // ProgressIf wraps the history, assignment and clean-up statements. Its else
                // branch below exits the script, so notifications and run-task statements never
                // run when it is false.
                if (!string.IsNullOrEmpty(stage.ProgressIf))
                {
                    script.Append("if " + stage.ProgressIf + " then\r\n");
                }
                if (parentStage != null)
                {
                    // find just one user with this workflow stage role assigned and use them as acting role
                    string role = wf.InternalName + "_" + parentStage;
                    script.Append("var #myRole = load(&path/_AssignedTo[Stage=\"" + role + "\"] with top 1)\r\n");
                    script.Append("if Exists(#myRole) then\r\n");
                    script.Append("\tset #myRole = #myRole/Role\r\n");
                    script.Append("end if\r\n");
                }
                else
                {
                    script.Append("var #myRole = null \r\n");
                }
                script.Append("insert record ( Date=Now(), WorkflowName=\"" + wf.InternalName + "\", Title=GetTitle(#rec), Stage=\"" + stage.InternalName + "\", Role=#myRole, UserID=UserName() ) at GetPath(#rec)/_WorkflowHistory\r\n");
                script.Append("var #doAssign = true\r\n");
                // Quotes become apostrophes and line breaks become spaces, so the description can
                // sit inside a string literal of the generated call.
                string desc = stage.Description.Replace("\"", "'").Replace("\r\n", " ");
                StringBuilder assign = new StringBuilder();
                if (stage.WaitForStages != null)
                {
                    // For each stage to wait for, the assignment is cancelled if no history row
                    // exists for it yet. The stage value is then reverted to #prevState and saved
                    // with noevents.
                    foreach (FieldDefinitionWorkflowsStagesWaitForStages wait in stage.WaitForStages)
                    {
                        script.Append("if Count(&path/_WorkflowHistory[WorkflowName=\"" + wf.InternalName + "\", Stage=\""+Functions.MakeID(null, Schema.GetForeignLinkFieldDisplay(wait.CheckStage))+"\"])=0 then\r\n");
                        script.Append("\tset #doAssign = false\r\n");
                        script.Append("\t set #rec/"+stageEnumName+" = #prevState\r\n");
                        script.Append("\t save noevents #rec\r\n");
                        script.Append("end if\r\n");
                    }
                }
                {
                    // Only the first sub-stage with a non-empty condition is used. The assignments
                    // are made only while that condition does not hold.
                    string matchCond = null;
                    if (stage.SubStages != null)
                    {
                        foreach (FieldDefinitionWorkflowsStages subStage in stage.SubStages)
                        {
                            if (!string.IsNullOrEmpty(subStage.Condition))
                            {
                                matchCond = subStage.Condition;
                                break;
                            }
                        }
                    }
                    script.Append("if (#doAssign) then\r\n");
                    // A custom assignment script runs, elevated for single-tenant apps, and every
                    // user it returns gets an assignment. The "if NotExists" opened here makes the
                    // role-based assignments below act only as the fallback when it returns
                    // nothing; the matching "end if" is added further down under the same
                    // condition.
                    if (stage.AssignmentScript != null && !String.IsNullOrEmpty(stage.AssignmentScript.Script) && string.IsNullOrEmpty(stage.RunThisStageInstead))
                    {
                        string elv = "";
                        if (!app.MultiTenant)
                            elv = "elevate on";
                        assign.Append("\r\n // ASSIGNMENT SCRIPT\r\n "+
                            "on error show line number\r\n"+
                            "on error prefix \"Error in Assignment Script\"\r\n "+
                             "on error start lines here\r\n "+elv+"\r\n");
                        assign.Append(stage.AssignmentScript.Script + " \r\n // END OF ASSIGNMENT SCRIPT\r\n");
                        assign.Append("\r\n loop through GetReturnValue() as #assUser\r\n");
                        assign.Append("\t call workflow:AddAssignment(&path, null, #assUser, \"" + uniqueStage + "\", \"" + desc + "\")\r\n");
                        assign.Append("\r\n end loop \r\n elevate off \r\n");
                        assign.Append("\r\n if NotExists(GetReturnValue()) then \r\n");
                    }
                    // Role-based assignments are made for button stages that progress
                    // automatically and have sub-stages. Each distinct role of the button
                    // sub-stages gets one assignment call.
                    if (stage.IsButton && !stage.ManualProgress && stage.SubStages != null && stage.SubStages.Count != 0)
                    {
                        // collect all roles this next stage button should be displayed to - then render one assign script to each one
                        Hashtable roles = new Hashtable();
                        if (stage.SubStages != null)
                        {
                            foreach (FieldDefinitionWorkflowsStages subStage in stage.SubStages)
                            {
                                if (subStage.IsButton)
                                {
                                    string roleRoute1 = wf.InternalName + "_" + subStage.InternalName;
                                    if (!String.IsNullOrEmpty(subStage.RestrictToRole1))
                                        roles[subStage.RestrictToRole1] = true;
                                    if (!String.IsNullOrEmpty(subStage.RestrictToRole2))
                                        roles[subStage.RestrictToRole2] = true;
                                    if (!String.IsNullOrEmpty(subStage.RestrictToRole3))
                                        roles[subStage.RestrictToRole3] = true;
                                    // An empty key is added when a button sub-stage is processed
                                    // while no role has been collected. It produces an assignment
                                    // with an empty role.
                                    if (roles.Count == 0)
                                        roles[""] = true;
                                }
                            }
                        }
                        assign.Append("if not(#skipNotify) then\r\n");
                        foreach (DictionaryEntry role in roles)
                        {
                            // Role names are turned into IDs by MakeID on their display text with
                            // underscores removed, so they match the Role column written by
                            // AddAssignment.
                            assign.Append("call workflow:AddAssignment(&path, \"" +
                                (role.Key.ToString() == "" ? "" : Functions.MakeID(null, Schema.GetForeignLinkFieldDisplay(role.Key.ToString())).Replace("_", "")) +
                                "\", null, \"" + uniqueStage + "\", \"" + desc + "\")\r\n");
                        }
                        // No button sub-stages means no roles, so a single assignment with an
                        // empty role is made instead.
                        if (roles.Count == 0)
                        {
                            assign.Append("call workflow:AddAssignment(&path, \"\", null, \"" + uniqueStage + "\", \"" + desc + "\")\r\n");
                        }
                        assign.Append("end if\r\n");
                    }
                    if (stage.AssignmentScript != null && !String.IsNullOrEmpty(stage.AssignmentScript.Script) && string.IsNullOrEmpty(stage.RunThisStageInstead))
                        assign.Append("\r\n end if\r\n");
                    if (!string.IsNullOrEmpty(matchCond))
                    {
                        // #input is temporarily replaced by the freshly loaded record, so the
                        // sub-stage condition is evaluated against saved data. It is restored
                        // afterwards.
                        script.Append("\r\n var #oldInput = #input\r\n");
                        script.Append("\r\n var #input = load(&path)\r\n");
                        script.Append("\r\n if not(" + matchCond + ") then\r\n" + assign.ToString() + "\r\n");
                        script.Append("end if\r\n");
                        script.Append("\r\n set #input = #oldInput\r\n");
                    }
                    else
                    {
                        script.Append(assign);
                    }
                    script.Append("// check assignment if\r\n");
                    script.Append("end if\r\n");
                    // Once this stage is reached, the parent stage's assignments are removed
                    // unless progress is manual. If the stage is restricted by its first role and
                    // the parent has no assignment script, the filter also names the empty role
                    // and that role's ID; otherwise every row for the parent stage is deleted.
                    if (parentStage != null && wf.Version == FieldDefinitionWorkflowsVersion_DD.Version2)
                    {
                        string route1 = wf.InternalName + "_" + parentStage;
                        if (!stage.ManualProgress) 
                        {
                            if (!string.IsNullOrEmpty(stage.RestrictToRole1) && parentStageObj.AssignmentScript == null)
                                script.Append("delete at GetPath(&path/_AssignedTo[Stage=\"" + route1 + "\", Role=\"\", Role=\"" + Functions.MakeID(null, Schema.GetForeignLinkFieldDisplay(stage.RestrictToRole1)) + "\"])\r\n");
                            else
                                script.Append("delete at GetPath(&path/_AssignedTo[Stage=\"" + route1 + "\"])\r\n");
                        }
                    }
                    if (wf.Version == FieldDefinitionWorkflowsVersion_DD.Version2 && !string.IsNullOrEmpty(stage.ProgressIf))
                    {
                        script.Append("else\r\n");
                        script.Append("exit script \r\n");
                        script.Append("end if \r\n");
                    }
                }
            }
            // additional notifications
            // to originator
            // to specific roles
            string notifyExtra = "";
            // All notifications are gated by #skipNotify, which the script declared as false
            // before the assignment section.
            script.Append("if not(#skipNotify) then\r\n");
            if (wf.NotificationByStage)
            {
                // to whole role
                script.Append("call Notify(&path, #rec, \"" + stage.InternalName + "_" + wf.InternalName + "\", \"Last Action: " + stage.StageTitle + notifyExtra + "\", Nothing())\r\n");
            }
            // Each distinct role of the sub-stages is notified once; the notified table filters
            // out roles repeated across sub-stages.
            if (wf.NotificationByRole && stage.SubStages != null)
            {
                // since notifications are to roles or stages, they are the same here
                Hashtable notified = new Hashtable();
                foreach (FieldDefinitionWorkflowsStages subStage in stage.SubStages)
                {
                    foreach (string role in new string[] { subStage.RestrictToRole1, subStage.RestrictToRole2, subStage.RestrictToRole3 })
                    {
                        if (!String.IsNullOrEmpty(role))
                        {
                            if (notified.Contains(role)) continue;
                            script.Append("call Notify(&path, #rec, \"" + Schema.GetForeignLinkFieldDisplay(role) + "\", \"Last Action: " + stage.StageTitle + notifyExtra + "\", Nothing())\r\n");
                            notified[role] = role;
                        }
                    }
                }
            }
            if (wf.NotifyOriginator)
            {
                // to originator (only once the request is no longer in progress)
                script.Append("var #urs = NewList()\r\n"); 
                script.Append("var #urr = load(&root/Users[UserID=GetVal(#rec, \"Originator\")] with top 1)\r\n");
                script.Append("if Exists(#urr) then\r\n");
                script.Append("var #ur = NewRecord()\r\n set #ur/User = MakeLink(\"Link\", GetPath(#urr))\r\n");
                script.Append("add #ur to #urs\r\n end if\r\n");
                script.Append("if not(#rec/"+inProgressField+") then \r\n");
                script.Append("  call Notify(&path, #rec, \"" + wf.InternalName + "_OriginatorNotify\", \"Your request has been closed. Last Action: " + stage.StageTitle + notifyExtra + "\", #urs)\r\n");
                script.Append("end if \r\n");
            }
            script.Append("\r\nend if\r\n");
            if (!string.IsNullOrEmpty(runTask))
            {
                // check for external tasks that need to be run (like submit...)
                if (runForAction)
                {
                    // in this case the person (user) has the role in a button so they are in the same stage
                    // they can't run the other button because it doesn't have a role, so we treat the button here as though the
                    // button there was clicked
                    if (wf.NotificationByStage)
                    {
                        // to whole role
                        script.Append("\r\n call Notify(&path, #rec, \"" + stage.InternalName + "_" + wf.InternalName + "\", \"Last Action: " + stage.StageTitle + ", Workflow: "+wf.Title+"</br>\", Nothing())\r\n");
                    }
                    // Jumping to a top-level button stage is done by writing its name into the
                    // stage field and saving. The target's own script is therefore not run here.
                    script.Append("\r\nset #rec/" + stageEnumName + " = \"" + runTask + "\"\r\n");
                    script.Append("save ifexists #rec\r\n");
                    if (wf.Version == FieldDefinitionWorkflowsVersion_DD.Version2)
                    {
                        // determine assignments
                        FieldDefinitionWorkflowsStagesSequence submitStages = null;
                        // Assignments for the jump target are taken from the second top-level
                        // stage. Only RestrictToRole1 of its sub-stages is collected, with an
                        // empty role as the default when none has been collected yet.
                        FieldDefinitionWorkflowsStages submitStage = wf.Stages[1];
                        if (!string.IsNullOrEmpty(stage.RunThisStageInstead))
                            submitStages = wf.Stages[1].SubStages;
                        Hashtable roles = new Hashtable();
                        if (submitStages != null)
                        {
                            foreach (FieldDefinitionWorkflowsStages subStage in submitStages)
                            {
                                string roleRoute1 = wf.InternalName + "_" + subStage.InternalName;
                                if (!String.IsNullOrEmpty(subStage.RestrictToRole1))
                                    roles[subStage.RestrictToRole1] = true;
                                if (roles.Count == 0)
                                    roles[""] = true; // a default assignment
                            }
                        }
                        StringBuilder assignBuild = new StringBuilder();
                        {
                            if (!stage.ManualProgress)
                            {
                                // Without an assignment script on that stage, each collected role
                                // gets an assignment keyed by workflow name plus runTask, with an
                                // empty description. With one, the script's returned users are
                                // assigned, elevated for single-tenant apps.
                                if (submitStage.AssignmentScript == null)
                                {
                                    foreach (DictionaryEntry role in roles)
                                    {
                                        assignBuild.Append("call workflow:AddAssignment(&path, \"" +
                                            (role.Key.ToString() == "" ? "" : Functions.MakeID(null, Schema.GetForeignLinkFieldDisplay(role.Key.ToString())).Replace("_", "")) +
                                            "\", null, \"" + wf.InternalName + "_" + runTask + "\", \"" + "\")\r\n");
                                    }
                                }
                                else
                                {
                                    string elv = "";
                                    if (!app.MultiTenant)
                                        elv = "elevate on";
                                    assignBuild.Append("\r\n // ASSIGNMENT SCRIPT\r\n "+
                                        "on error show line number\r\n"+
                                        "on error prefix \"Error in Assignment Script\"\r\n "+
                                         "on error start lines here\r\n "+elv+"\r\n");
                                    assignBuild.Append(submitStage.AssignmentScript.Script + " \r\n // END OF ASSIGNMENT SCRIPT\r\n");
                                    assignBuild.Append("\r\n loop through GetReturnValue() as #assUser\r\n");
                                    assignBuild.Append("\t call workflow:AddAssignment(&path, null, #assUser, \"" + wf.InternalName + "_" + runTask + "\", \"" + "\")\r\n");
                                    assignBuild.Append("\r\n end loop \r\n elevate off \r\n");
                                }
                            }
                        }
                        script.Append(assignBuild);
                    }
                }
                else
                {
                    // A sub-stage target is not jumped to; it is invoked as a task on the current
                    // record.
                    string showMes =
                        "\r\n " +
                        "run task \"" + runTask + "\" at &path\r\n";
                    script.Append("\r\n" + showMes + "\r\n");
                }
            }
            FieldDefinitionTypeServicesActions action = new FieldDefinitionTypeServicesActions(App);
            action.ActionType = ActionHandlerType.Script;
            action.Script = script.ToString();
            action.IsPrimary = wf.ShowButtons;
            action.SamePage = stage.PopUpAction;
            // QuickAccess is only copied for the entry stage and only when the stage has an icon.
            if (isFirst && !string.IsNullOrEmpty(stage.Icon))
                action.QuickAccess = wf.QuickAccess;
            action.Icon = stage.Icon;
            action.HelpPages = stage.HelpPages;
            bool addedRules = false;
            {
                List<string> roleList = new List<string>();
                // Required roles come from the three single-role slots followed by the
                // RestrictToRoles list, in that order. Duplicates are not removed. addedRules
                // later decides which version 2 access check is used.
                foreach (string role in new string[] { stage.RestrictToRole1, stage.RestrictToRole2, stage.RestrictToRole3 })
                {
                    if (!string.IsNullOrEmpty(role))
                    {
                        roleList.Add(role);
                    }
                }
                if (stage.RestrictToRoles != null)
                {
                    // list
                    foreach (FieldDefinitionWorkflowsStagesRestrictToRoles rule in stage.RestrictToRoles)
                    {
                        roleList.Add(rule.Role);
                    }
                }
                foreach (string role in roleList)
                {
                    if (action.RequiredRoles == null) action.RequiredRoles = new FieldDefinitionTypeServicesActionsRequiredRolesSequence(App);
                    FieldDefinitionTypeServicesActionsRequiredRoles roleRule = new FieldDefinitionTypeServicesActionsRequiredRoles(App);
                    roleRule.Role = role;
                    action.RequiredRoles.Add(roleRule);
                    addedRules = true;
                }
                // The stage's own condition is copied and validated only for actions not generated
                // as user-decision sub-stages. Any validation failure is re-raised as
                // ApplicationException with the parser's message.
                if (!isUserAction)
                {
                    Utility.ActionSender.Tag = stagePath.GetPath();
                    action.Condition = stage.Condition;
                    if (action.Condition != null && action.Condition != "")
                    {
                        try
                        {
                            QueryExpressions qe = new QueryExpressions();
                            qe.Host = App.Host;
                            Functions.ValidateExpression(qe, stage.Condition);
                        }
                        catch (Exception e)
                        {
                            throw new ApplicationException("Error in the workflow stage condition: " + e.Message);
                        }
                    }
                }
                // Sub-stage actions replace or extend the condition based on the workflow version.
                // In version 1, for example, "Amount > 0" under parent "Review" with enum "Status"
                // becomes "Amount > 0, Status = Review". Version 2 checks for assignments to the
                // parent stage, role-restricted or general.
                if (parentStage != null && !isFirst)
                {
                    if (wf.Version == FieldDefinitionWorkflowsVersion_DD.Version1)
                        action.Condition = string.IsNullOrEmpty(action.Condition) ? stageEnumName + " = " + parentStage : action.Condition + ", " + stageEnumName + " = " + parentStage;
                    else
                    {
                        if (addedRules)
                        {
                            // we're using an assignment for this access
                            action.Condition = "workflow:HasAssignmentsHereForStage(GetPath(#input), \"" + wf.InternalName + "_" + parentStage + "\")";
                        }
                        else
                        {
                            // general access
                            action.Condition = "workflow:HasAssignmentsHereForStageEx(GetPath(#input), \"" + wf.InternalName + "_" + parentStage + "\", true)";
                        }
                    }
                }
                else if (wf.WorkflowType == FieldDefinitionWorkflowsWorkflowType_DD.UpdatesExistingItem)
                {
                    // Entry actions of update workflows are only offered while the record is not
                    // already in progress.
                    action.Condition = inProgressField + "=False";
                }
                else
                {
                    action.Condition = stage.Condition;
                }
                // The visibility condition is appended after a "~" separator, or on its own when
                // no condition exists; for example, "Status = Review~ IsManager()".
                if (!string.IsNullOrEmpty(stage.VisibleCondition))
                {
                    bool needAnd = false;
                    if (!string.IsNullOrEmpty(action.Condition))
                    {
                        action.Condition = action.Condition + "~";
                        needAnd = true;
                    }
                    action.Condition = action.Condition + " " + stage.VisibleCondition;
                }
                action.TitleOverride = stage.StageTitle;
                StringBuilder inlineScript = new StringBuilder();
                if (stage.PrepareScript != null && !string.IsNullOrEmpty(stage.PrepareScript.Script))
                {
                    initScript.Append("\r\non error show line number\r\non error prefix \"Error in workflow prepare script\"\r\n on error start lines here\r\n");
                    initScript.Append(stage.PrepareScript.Script + "\r\n");
                }
                // The prepare script collects the initialisation statements plus the stage's
                // PrepareScript, and always ends by returning #input to the form.
                if (initScript.Length > 0)
                {
                    action.PrepareScript = new FieldDefinitionTypeServicesActionsPrepareScript(App);
                    action.PrepareScript.Script = initScript.ToString() + "\r\nreturn #input\r\n";
                }
                if (stage.InlineScript != null && !string.IsNullOrEmpty(stage.InlineScript.Script))
                {
                    inlineScript.Append("\r\non error show line number\r\non error prefix \"Error in workflow inline change script\"\r\n on error start lines here\r\n");
                    inlineScript.Append(stage.InlineScript.Script + "\r\n");
                }
                if (inlineScript.Length > 0)
                {
                    action.InlineScript = new FieldDefinitionTypeServicesActionsInlineScript(App);
                    action.InlineScript.Script = inlineScript.ToString() + "\r\nreturn #input\r\n";
                }
                action.ScriptNestedType = new FieldDefinitionSequence(App);
                action.FormLayoutStyle = stage.FormLayoutStyle == FieldDefinitionWorkflowsStagesFormLayoutStyle_DD.SideLabelsSingleCol ? FieldDefinitionTypeServicesActionsFormLayoutStyle_DD.SideLabelsSingleCol : FieldDefinitionTypeServicesActionsFormLayoutStyle_DD.Default;
                // Without fields to set there is nothing to ask, so the action submits
                // immediately.
                if (stage.FieldsToSet == null || stage.FieldsToSet.Count == 0) action.AutoSubmit = true;
                if (stage.FieldsToSet != null)
                {
                    foreach (FieldDefinitionWorkflowsStagesFieldsToSet fieldToSet in stage.FieldsToSet)
                    {
                        Utility.ActionSender.Tag = stagePath.FieldsToSet(FieldDefinitionWorkflowsStagesFieldsToSet.Fields.ID, fieldToSet.ID);
                        string fieldPath = null;
                        FieldDefinition fieldObj = null;
                        // Stored fields clone their schema definition through
                        // ExportData/ImportData. They get a new ID and are marked not calculated,
                        // so the input control is editable even for calculated schema fields.
                        if (fieldToSet.StoreValue)
                        {
                            fieldPath = Schema.GetForeignLinkFieldPath(fieldToSet.FieldReference);
                            FieldDefinitionPath fdpRef = new FieldDefinitionPath();
                            fdpRef.SetPath(fieldPath);
                            FieldDefinition fieldRef = lookup[fieldPath];
                            fieldObj = new FieldDefinition(App);
                            ZenriNex.IDataSourceNode dsNode = fieldRef.ExportData();
                            fieldObj.ImportData(dsNode, true);
                            fieldObj.IsCalculated = false;
                            fieldObj.ID = Guid.NewGuid().ToString();
                        }
                        else
                        {
                            fieldObj = new FieldDefinition(App);
                            fieldObj.ID = Guid.NewGuid().ToString();
                            // Unstored fields need a title because their Name is derived from it.
                            if (string.IsNullOrEmpty(fieldToSet.TitleOverride)) throw new ApplicationException("You must specify a title for a field that isn't stored");
                            fieldObj.Name = Functions.MakeID(null, fieldToSet.TitleOverride);
                            fieldObj.DataType = fieldToSet.NewFieldType;
                        }
                        // The input copy drops events, features, nested actions, reports,
                        // workflows, notifications and help. The form field then carries only the
                        // data definition.
                        fieldObj.Event = null;
                        fieldObj.EnableWhen = fieldToSet.EnabledWhen;
                        fieldObj.Features = null;
                        fieldObj.TypeServicesActions = null;
                        fieldObj.TypeServicesReports = null;
                        fieldObj.Workflows = null;
                        fieldObj.RequiredModules = null;
                        fieldObj.Notifications = null;
                        fieldObj.Help = null;
                        fieldObj.AdhocReports = null;
                        // Fields with a fixed value stay on the form but hidden, so their values
                        // are still part of #input.
                        fieldObj.IsHidden = !fieldToSet.AskUser;
                        if (fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.Calculation)
                        {
                            fieldObj.Expression = fieldToSet.DefaultValue;
                        }
                        // A read-only file becomes a static label with a "@@Download" description
                        // built from its title, or from its name when the title is empty.
                        if (fieldObj.DataType == DataTypes.File && fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.Disabled)
                        {
                            fieldObj.DataType = DataTypes.StaticLabel;
                            fieldObj.Description = "@@Download " + (fieldObj.Title == null || fieldObj.Title == "" ? fieldObj.Name : fieldObj.Title);
                        }
                        if (fieldObj.DataType == DataTypes.File && fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.CurrentValue)
                        {
                            fieldObj.Description = "@@Download " + (fieldObj.Title == null || fieldObj.Title == "" ? fieldObj.Name : fieldObj.Title);
                        }
                        // Rebuilds Flags into a fresh sequence holding the same entries; the
                        // ReadOnly flag below is added to that sequence.
                        if (fieldObj.Flags != null)
                        {
                            FieldDefinitionFlagsSequence flags = new FieldDefinitionFlagsSequence(App);
                            foreach (FieldDefinitionFlags flag in fieldObj.Flags)
                            {
                                flags.Add(flag);
                            }
                            fieldObj.Flags = flags;
                        }
                        // Records which field-to-set this input field came from, as that
                        // field-to-set's path.
                        fieldObj.InternalFlags = stagePath.FieldsToSet(FieldDefinitionWorkflowsStagesFieldsToSet.Fields.ID, fieldToSet.ID).GetPath();
                        if (fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.Disabled)
                        {
                            FieldDefinitionFlagsSequence flags = new FieldDefinitionFlagsSequence(App);
                            if (fieldObj.Flags == null) fieldObj.Flags = flags;
                            FieldDefinitionFlags disable = new FieldDefinitionFlags(App);
                            disable.FlagType = FlagTypes.ReadOnly;
                            fieldObj.Flags.Add(disable);
                        }
                        if (fieldToSet.Initialize == FieldDefinitionWorkflowsStagesFieldsToSetInitialize_DD.Hidden)
                        {
                            fieldObj.IsHidden = true;
                        }
                        // A nested-record input with no type is linked to the referenced schema
                        // field. This needs a schema path, so unstored nested records are
                        // rejected.
                        if (fieldObj.DataType == DataTypes.NestedRecord && string.IsNullOrEmpty(fieldObj.ComplexType))
                        {
                            if (!fieldToSet.StoreValue) throw new ApplicationException("Only fields that are stored (Store Value) can be nested records");
                            fieldObj.SubType = null;
                            fieldObj.ComplexType = Schema.MakeForeignLinkField("Link", fieldPath);
                        }
                        if (fieldToSet.IsMandatory)
                        {
                            fieldObj.IsMandatory = true;
                        }
                        if (!string.IsNullOrEmpty(fieldToSet.TitleOverride))
                        {
                            fieldObj.Title = fieldToSet.TitleOverride;
                        }
                        if (!string.IsNullOrEmpty(fieldToSet.NewGroupTitle))
                        {
                            fieldObj.GroupTitle = fieldToSet.NewGroupTitle;
                        }
                        action.ScriptNestedType.Add(fieldObj);
                    }
                }
                // render special analogue script action at the global level
                if (isFirst)
                {
                    if (isGlobal)
                    {
                        if (app.Actions == null) app.Actions = new ApplicationActionsSequence(App);
                        ApplicationActions ca = new ApplicationActions(App);
                        ca.ID = Guid.NewGuid().ToString();
                        ca.ActionType = ActionHandlerType.Script;
                        ca.Icon = action.Icon;
                        ca.IsPrimary = action.IsPrimary;
                        ca.Script = action.Script;
                        ca.ScriptNestedType = action.ScriptNestedType;
                        ca.HelpPages = stage.HelpPages;
                        ca.SameScreen = stage.PopUpAction;
                        if (!string.IsNullOrEmpty(stage.Icon))
                            ca.QuickAccess = wf.QuickAccess;
                        if (action.FormLayoutStyle == FieldDefinitionTypeServicesActionsFormLayoutStyle_DD.SideLabelsSingleCol)
                            ca.FormLayoutStyle = ApplicationsActionsFormLayoutStyle_DD.SideLabelsSingleCol;
                        if (action.RequiredRoles != null)
                        {
                            ca.RequiredRoles = new ApplicationActionsRequiredRolesSequence(App);
                            foreach (FieldDefinitionTypeServicesActionsRequiredRoles role in action.RequiredRoles)
                            {
                                ApplicationActionsRequiredRoles cr = new ApplicationActionsRequiredRoles(App);
                                cr.Role = role.Role;
                                ca.RequiredRoles.Add(cr);
                            }
                        }
                        if (wf.ThisTabOnly)
                            ca.SpecificTab = Schema.MakeForeignLinkField(field.Name, at.ToString());
                        if (action.PrepareScript != null)
                        {
                            ca.PrepareScript = new ApplicationActionsPrepareScript(App);
                            ca.PrepareScript.Script = action.PrepareScript.Script;
                        }
                        if (action.InlineScript != null)
                        {
                            ca.InlineScript = new ApplicationActionsInlineScript(App);
                            ca.InlineScript.Script = action.InlineScript.Script;
                        }
                        ca.TitleOverride = action.TitleOverride;
                        app.Actions.Add(ca);
                    }
                    else
                    {
                        // add to the parent object as a nested item
                        FieldDefinition parent = lookup[path.ParentPath];
                        if (parent != null)
                        {
                            if (parent.TypeServicesActions == null) parent.TypeServicesActions = new FieldDefinitionTypeServicesActionsSequence(App);
                            parent.TypeServicesActions.Add(action);
                        }
                    }
                }
                else
                {
                    // Non-button stages still get an action on the workflow field, but with
                    // condition "False" it is never offered directly.
                    if (!stage.IsButton) action.Condition = "False";

                    if (field.TypeServicesActions == null) field.TypeServicesActions = new FieldDefinitionTypeServicesActionsSequence(App);
                    field.TypeServicesActions.Add(action);

                }
                // sub-stages
                string retStage = stage.InternalName;
                if (stage.Type == FieldDefinitionWorkflowsStagesType_DD.None && stage.SubStages != null)
                {
                    foreach (FieldDefinitionWorkflowsStages subStage in stage.SubStages)
                    {
                        string newPath = subStage.InternalName;
                        retStage = PreProcessWorkflowStage(app, modelPath, field, path, wf, wfPath, subStage, false, isGlobal, lookup, retStage, stageEnumName, stateOptions,
                            stagePath.SubStages(FieldDefinitionWorkflowsStages.Fields.ID, subStage.ID), true, inProgressField, actionsByRole, stage);
                        if (subStage.SubStages == null || subStage.SubStages.Count == 0) retStage = "False";
                    }
                }
                // The returned name is "False" for a stage without sub-stages; otherwise it stays
                // the stage's InternalName.
                if (stage.SubStages == null || stage.SubStages.Count == 0) retStage = "False";
                // add notification rule to object (which will make it appear on the notifications, or make them recievable etc
                if (wf.NotificationByStage)
                {
                    if (field.Notifications == null) field.Notifications = new FieldDefinitionNotificationsSequence(App);
                    FieldDefinitionNotifications not = new FieldDefinitionNotifications(App);
                    not.Condition = "#input/" + stageEnumName + " == \"" + stage.InternalName + "\"";
                    if (string.IsNullOrEmpty(stage.Description))
                    {
                        not.Description = "A record has entered the workflow state of '" + stage.InternalName + "'";
                    }
                    else
                    {
                        not.Description = stage.Description;
                    }
                    not.EventType = NotificationEventTypes.ScriptOnly;
                    not.Name = stage.InternalName + "_" + wf.InternalName;
                    not.Title = stage.StageTitle + " (" + wf.Title + ")";
                    field.Notifications.Add(not);
                }
                return retStage;
            }
        }
	}
}
