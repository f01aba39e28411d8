/*
 * Generates workflow support into a field-definition tree before code generation.
 * PreProcessWorkflow visits a field and then recurses into every subfield. For each field that has
 * workflows it adds a hidden in-progress flag, a calculated state dropdown, a _WorkflowHistory
 * nested record and index constraints, and fills the dropdown from the stage tree through
 * AddWorkflowStates. It then hands each stage to PreProcessWorkflowStage, the first one
 * separately, and can add a report, a per-user role, notifications and filters.
 * RemoveWorkflowTransitoryStages rewrites raw stage data for Version2 workflows, and
 * AddMessagingToStageList inserts Query/Respond button stages. The static Utility.ActionSender.Tag
 * is set to the path being worked on, and created roles are also added to the shared
 * rolesListDropDown.
 */
using System.Runtime.ExceptionServices;
using static ObleRen.BizScript.QueryExpressions;
using QueryExpressions = ObleRen.BizScript.QueryExpressions;
using BribeNia.DbFramework;
using static BribeNia.DbFramework.Schema.PathBuilder;
using ZenriNex;
using BribeNia.DbFramework.Schema;
using System;
using System.Collections.Generic;
using Radeo.Utilities;

namespace DbfCode
{
    public partial class CodeGen
	{
		/// <summary>
		/// Changes field, its subfields and app in place. The done table is passed down the
		/// recursion unchanged, and parentField is the field whose SubType holds this one, or
		/// whatever the first caller passes.
		/// </summary>
		internal void PreProcessWorkflow(Application app, FieldDefinition field, FieldDefinitionPath path, Dictionary<string, FieldDefinition> lookup, System.Collections.Hashtable done, FieldDefinition parentField)
		{
			ModelPath modelPath = path.ExtractPath<ModelPath>(App, path);
			// The assignment and reminder buttons are added only when the field is assignable and
			// AssignButton is not set to No. A missing AssignmentOptions block counts as wanting
			// the button.
			if (field.Features != null && field.Features.Assignable != FieldDefinitionFeaturesAssignable_DD.No)
			{
				if (field.Features.AssignmentOptions == null || field.Features.AssignmentOptions.AssignButton != FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD.No)
				{
					AddAssignmentButton(path, field);
                    AddReminderButton(path, field);

				}
			}

			if (field.Workflows != null && field.Workflows.Count > 0)
			{
				// The shared tag holds the field path here and is replaced with each workflow's
				// path at the top of the loop below.
				Radeo.Utilities.Utility.ActionSender.Tag = path;

                // A separate CodeGen with the same App is used only to build the _WorkflowHistory
                // field through NewField.
                CodeGen cg = new CodeGen();
                cg.App = App;

                FieldDefinitionRequiredRolesSequence reqRoles = new FieldDefinitionRequiredRolesSequence(App);
                FieldDefinitionRequiredRoles reqRole = new FieldDefinitionRequiredRoles(App);
                // The required-role sequence gets a single entry only when the application sets an
                // AssignmentVisibilityRole, and only then is it put on the history field.
                if (app.Advanced != null && !string.IsNullOrEmpty(app.Advanced.AssignmentVisibilityRole))
                {
                    reqRole.Role = app.Advanced.AssignmentVisibilityRole;
                    reqRoles.Add(reqRole);
                }

                FieldDefinition wfh = cg.NewField("_WorkflowHistory", DataTypes.NestedRecord);
                wfh.Title = "Workflow History";
                wfh.Position = 999999;
                wfh.IsCalculated = true;
                wfh.DisplayLevel = DisplayWhenType.Detail;
                wfh.Advanced = new FieldDefinitionAdvanced(App);
                wfh.Advanced.OverrideTypeName = "_WorkflowHistory";
                if (app.Advanced != null && !string.IsNullOrEmpty(app.Advanced.AssignmentVisibilityRole))
                {
                    wfh.RequiredRoles = reqRoles;
                }

                if (field.SubType == null)
                {
                    field.SubType = new FieldDefinitionSequence(App);
                }
                // The history field is added only when no subfield named _WorkflowHistory exists,
                // so running this again on the same field adds no second copy.
                if (field.SubType.Find(FieldDefinition.Fields.Name, "_WorkflowHistory") == null)
                {
                    field.SubType.Add(wfh);
                }

                if(field.Constraint == null)
                {
                    field.Constraint = new FieldDefinitionConstraintSequence(App);
                }

                // Puts an Index constraint on the Originator field in the WorkflowOriginator
                // group. It is added once per field, not once per workflow.
                FieldDefinitionConstraint constraint = new FieldDefinitionConstraint(App);
                constraint.ConstraintType = ConstraintTypes.Index;
                constraint.Field1 = Schema.MakeForeignLinkField("Originator", "");
                constraint.GroupName = "WorkflowOriginator";
                field.Constraint.Add(constraint);

                foreach (FieldDefinitionWorkflows wf in field.Workflows)
                {
                    // Each workflow's InternalName comes from its Title, and the generated field
                    // names build on it. An InternalName of Approval gives the fields
                    // ApprovalState and ApprovalInProgress.
                    wf.InternalName = QueryExpressions.Functions.MakeID(null, wf.Title);
                    FieldDefinitionWorkflowsPath workflow = path.Workflows(FieldDefinitionWorkflows.Fields.ID, wf.ID);
                    Radeo.Utilities.Utility.ActionSender.Tag = workflow;

                    // Stage roles are cascaded over the whole stage tree before any states,
                    // transitions or role lookups are built from it.
                    CascadeStageRoles(null, wf.Stages, null);

                    string wfStateFieldName = wf.InternalName + "State";
                    string wfFlagFieldName = wf.InternalName + "InProgress";

                    if (field.SubType == null)
                    {
                        field.SubType = new FieldDefinitionSequence(App);
                    }
                    // The in-progress flag is a hidden Boolean subfield. It gets a DeepQueryIndex
                    // constraint so that it can be queried.
                    FieldDefinition dropdownField = new FieldDefinition(App)
                    {
                        Title = wf.Title + " In Progress",
                        Name = wfFlagFieldName,
                        ID = Guid.NewGuid().ToString(),
                        IsHidden = true,
                        DataType = DataTypes.Boolean
                    };
                    field.SubType.Add(dropdownField);


                    if (field.Constraint == null)
                    {
                        field.Constraint = new FieldDefinitionConstraintSequence(App);
                    }
                    FieldDefinitionConstraint dropdownConstraint = new FieldDefinitionConstraint(App);
                    dropdownConstraint.ConstraintType = ConstraintTypes.DeepQueryIndex;
                    dropdownConstraint.Field1 = wfFlagFieldName;
                    field.Constraint.Add(dropdownConstraint);

                    // An existing State subfield with the same name is reused. Otherwise a new one
                    // with a fresh GUID is made, and it is inserted into SubType further down.
                    FieldDefinition dropdownStatusField = field.SubType.Find(FieldDefinition.Fields.Name, wfStateFieldName);
                    if (dropdownStatusField == null)
                    {
                        dropdownStatusField = new FieldDefinition(App)
                        {
                            ID = Guid.NewGuid().ToString(),
                        };
                    }

                    dropdownStatusField._SysField = true;
                    // Only a title that already mentions Last Action is rewritten. With more than
                    // one workflow on the field it is prefixed with the workflow title, so two
                    // workflows do not both show Last Action.
                    if (dropdownStatusField.Title.Contains("Last Action"))
                    {
                        if (field.Workflows.Count > 1)
                        {
                            dropdownStatusField.Title = wf.Title + " Last Action";
                        }
                        else
                        {
                            dropdownStatusField.Title = "Last Action";
                        }
                    }
                    dropdownStatusField.Name = wfStateFieldName;
                    dropdownStatusField.IsMandatory = true;
                    // The dropdown is replaced with an empty sequence, so the states are rebuilt
                    // from the stage tree on every run rather than added to old ones.
                    dropdownStatusField.Dropdown = new FieldDefinitionDropdownSequence(App);
                    dropdownStatusField.IsCalculated = true;

                    if (!wf.ShowState)
                    {
                        dropdownStatusField.IsHidden = true;
                    }

                    // This check runs before the first stage is read. Stage sequences here are
                    // indexed from 1, so wf.Stages[1] is the first stage.
                    if (wf.Stages == null || wf.Stages.Count == 0)
                    {
                        throw new ApplicationException("A workflow must have at least one stage");
                    }

                    // Create the transitions...
                    FieldDefinitionWorkflowsStages current = wf.Stages[1], stage;
                    // The result is true when the path contains no SubType step, meaning the field
                    // sits at the top level of the schema rather than inside another field.
                    bool inSchemaDef = !path.ToString().Contains("SubType");
                    bool forceInitToZero = true;

                    // forceInitToZero is false only for UpdatesExistingItem workflows. It affects
                    // only the first stage; later stages are always processed with true.
                    if (wf.WorkflowType == FieldDefinitionWorkflowsWorkflowType_DD.UpdatesExistingItem)
                        forceInitToZero = false;

                    if (current != null)
                    {
                        // The workflow's own condition becomes the condition of its first stage.
                        current.Condition = wf.Condition;
                    }

                    // GetStatesByRole fills this dictionary before stage processing, and every
                    // PreProcessWorkflowStage call below receives it.
                    Radeo.Utilities.DupDictionary<string, string> _states = new DupDictionary<string, string>();

                    if (wf.SaveAsDraft)
                    {
                        AddSaveAsDraftToWorkflow(modelPath, wfStateFieldName, field, path, wf, workflow, lookup);
                    }

                    // add the communication component
                    if (wf.AddMessaging)
                    {
                        AddMessagingToWorkflow(field, path, wf, workflow, lookup);
                    }

                    if (wf.Stages != null)
                    {
                        // Every stage and its sub-stages add their dropdown entries in depth-first
                        // order. For Version2 workflows the stage data is then rewritten, after
                        // its states have been taken.
                        foreach (FieldDefinitionWorkflowsStages s in wf.Stages)
                        {
                            // create the workflow states
                            AddWorkflowStates(s, dropdownStatusField.Dropdown);

                            if (wf.Version == FieldDefinitionWorkflowsVersion_DD.Version2)
                            {
                                RemoveWorkflowTransitoryStages(s.ExportData());
                            }
                        }
                    }

                    GetStatesByRole(wf, _states, null);
                    // The first stage is processed apart from the rest, since it alone receives
                    // forceInitToZero.
                    string lastAction = PreProcessWorkflowStage(app, modelPath, field, path, wf, workflow, current, forceInitToZero, inSchemaDef, lookup, null, wfStateFieldName, dropdownStatusField.Dropdown, workflow.Stages(FieldDefinitionWorkflowsStages.Fields.ID, current.ID), true, wfFlagFieldName, _states, null);

                    // The loop runs from 2 to Count inclusive because the sequence starts at 1. A
                    // single-stage workflow skips it.
                    for (int stIdx = 2; stIdx <= wf.Stages.Count; stIdx++)
                    {
                        lastAction = PreProcessWorkflowStage(app, modelPath, field, path, wf, workflow, wf.Stages[stIdx], true, inSchemaDef, lookup, null, wfStateFieldName, dropdownStatusField.Dropdown, workflow.Stages(FieldDefinitionWorkflowsStages.Fields.ID, wf.Stages[stIdx].ID), true, wfFlagFieldName, _states, null);
                    }


                    // Add the dropdown field as the ttle field if there is not one already...
                    int pos = 0;
                    if (field.SubType.Count > 0)
                    {
                        bool titleField = field.SubType[1].IsTitle;
                        foreach (FieldDefinition sf in field.SubType)
                        {
                            if (sf.IsTitle)
                            {
                                titleField = false;
                                break;
                            }
                        }
                        if (titleField)
                            pos = 1;
                    }
                    // The state field is inserted at position pos only when no subfield of that
                    // name is present yet. A reused field is therefore not inserted twice.
                    if (field.SubType != null && field.SubType.Find(FieldDefinition.Fields.Name, dropdownStatusField.Name) == null)
                    {
                        field.SubType.Insert(pos, dropdownStatusField);
                    }

                    // Add the default Advanced/Features stuff...
                    if (field.Features == null)
                        field.Features = new FieldDefinitionFeatures(App);

                    // Turning on AuditTrail for any workflow sets audit support for the whole
                    // field. A later workflow without it does not clear the setting.
                    if (wf.AuditTrail)
                        field.Features.SupportAuditTrail = true;

                    // Create a report if needed
                    if (wf.CreateReport)
                    {
                        CreateWorkflowReport(app, field, path, lookup, parentField, wf, wfStateFieldName, wfFlagFieldName);
                    }

                    if (wf.AddMyWorkflowOnlyRole)
                    {
                        // Add the Role
                        if (app.Role == null)
                        {
                            app.Role = new ApplicationRoleSequence(App);
                        }

                        ApplicationRole role = new ApplicationRole(App);
                        // The role name is built from the title, or from the name when the title
                        // is empty. A field titled Expenses gives My Expenses Items only.
                        role.Name = "My " + (string.IsNullOrEmpty(field.Title) ? field.Name : field.Title) + " Items only";

                        // Nothing is added when a role of that name already exists. This also
                        // stops a duplicate member from going into rolesListDropDown.
                        if (app.Role.Find(ApplicationRole.Fields.Name, role.Name) == null)
                        {
                            // The permission limits this field to records whose Originator filter
                            // field matches the UserID expression.
                            Permission per = new Permission(App);
                            per.Field = Schema.MakeForeignLinkField(field.Name, path.GetPath());
                            per.FilterField = "Originator";
                            per.FilterExpression = "UserID";


                            role.Permission = new PermissionSequence(App);
                            role.Permission.Add(per);

                            app.Role.Add(role);

                            DropdownListMembers property = new DropdownListMembers(App);
                            property.Name = ReportsGen.ConvertToID(role.Name);
                            property.Title = role.Name;
                            rolesListDropDown.Members.Add(property);
                        }

                    }

                    if (wf.NotifyOriginator)
                    {
                        if (field.Notifications == null)
                        {
                            field.Notifications = new FieldDefinitionNotificationsSequence(App);
                        }

                        // The originator notification is script-only, and its name comes from the
                        // workflow's InternalName.
                        FieldDefinitionNotifications notify = new FieldDefinitionNotifications(App);
                        notify.Name = wf.InternalName + "_OriginatorNotify";
                        notify.Description = "Notification of your " + wf.Title + " post";
                        notify.Title = "Notify Originator (" + wf.Title + ")";
                        notify.EventType = NotificationEventTypes.ScriptOnly;
                        field.Notifications.Add(notify);

                    }

                    if (wf.NotificationByRole)
                    {
                        // Both dictionaries are refilled here. _stateRules maps each role to the
                        // state names that role acts on.
                        _states = new DupDictionary<string, string>();
                        Radeo.Utilities.DupDictionary<string, string> _stateRules = new DupDictionary<string, string>();
                        GetStatesByRole(wf, _states, _stateRules);

                        if (field.Notifications == null)
                        {
                            field.Notifications = new FieldDefinitionNotificationsSequence(App);
                        }

                        foreach (string role in _stateRules.Keys)
                        {
                            // There is one notification per role, found by the ID form of the role
                            // name. An existing one is updated in place rather than added again.
                            FieldDefinitionNotifications notify = field.Notifications.Find(FieldDefinitionNotifications.Fields.Name, ReportsGen.ConvertToID(role));
                            bool existingNote = true;
                            if (notify == null)
                            {
                                existingNote = false;
                                notify = new FieldDefinitionNotifications(App);
                            }

                            string condition = "";
                            foreach (string state in _stateRules.GetList(role))
                            {
                                // Each state adds one equality test, joined with |. The states
                                // Draft and Review on ApprovalState give (#input/ApprovalState =
                                // "Draft")  | (#input/ApprovalState = "Review") .
                                condition += (condition == "" ? "" : " | ") + "(#input/" + wfStateFieldName + " = \"" + state + "\") ";
                            }

                            notify.Name = ReportsGen.ConvertToID(role);
                            notify.Description = wf.Title + " item requires the attention of someone in the '" + role + "' role.";
                            notify.Title = role;
                            notify.Condition = condition;
                            notify.EventType = NotificationEventTypes.ScriptOnly;
                            if (!existingNote)
                            {
                                field.Notifications.Add(notify);
                            }
                        }
                    }

                    if (wf.AddFiltersStage)
                    {
                        Dictionary<string, string> _stageStates = new Dictionary<string, string>();
                        // GetStates maps filter names to state values. One filter is made for each
                        // entry, and each filter has a single Equals criterion on the state field.
                        GetStates(wf, _stageStates);

                        // The Filters sequence is created only when there is something to add.
                        // With no states the loop below does not run.
                        if (_stageStates.Count > 0 && field.Filters == null)
                        {
                            field.Filters = new FieldDefinitionFiltersSequence(App);
                        }


                        foreach (var filter in _stageStates)
                        {
                            FieldDefinitionFilters newField = new FieldDefinitionFilters(App);
                            FieldDefinitionFiltersCriteriaSequence filters = new FieldDefinitionFiltersCriteriaSequence(App);
                            FieldDefinitionFiltersCriteria filter1 = new FieldDefinitionFiltersCriteria(App);

                            filter1.Field = Schema.MakeForeignLinkField(wfStateFieldName, path.GetPath());
                            filter1.Value = filter.Value;
                            filter1.Operator = FieldDefinitionFiltersCriteriaOperator_DD.Equals;
                            filters.Add(filter1);

                            newField.Criteria = filters;
                            newField.Name = filter.Key;

                            field.Filters.Add(newField);
                        }
                    }

                    if (wf.AddFiltersRole)
                    {
                        _states = new DupDictionary<string, string>();
                        Radeo.Utilities.DupDictionary<string, string> _stateRules = new DupDictionary<string, string>();
                        GetStatesByRole(wf, _states, _stateRules);

                        if (_stateRules.Count > 0 && field.Filters == null)
                        {
                            field.Filters = new FieldDefinitionFiltersSequence(App);
                        }


                        foreach (string role in _stateRules.Keys)
                        {
                            bool newFilter = true;
                            // newFilter ends up false only when a new filter object had to be
                            // created. Only then is the object added to field.Filters; a filter
                            // found by role name is changed in place.
                            FieldDefinitionFilters newField = field.Filters.Find(FieldDefinitionFilters.Fields.Name, role);
                            if (newField == null)
                            {
                                newField = new FieldDefinitionFilters(App);
                                newFilter = false;
                            }

                            // An existing filter keeps its criteria, and the role's state tests
                            // are appended to them.
                            FieldDefinitionFiltersCriteriaSequence filters = (newField.Criteria == null ? new FieldDefinitionFiltersCriteriaSequence(App) : newField.Criteria);

                            foreach (string state in _stateRules.GetList(role))
                            {
                                FieldDefinitionFiltersCriteria filter1 = new FieldDefinitionFiltersCriteria(App);
                                filter1.Field = Schema.MakeForeignLinkField(wfStateFieldName, path.GetPath());
                                filter1.Value = state;
                                filter1.Operator = FieldDefinitionFiltersCriteriaOperator_DD.Equals;
                                filters.Add(filter1);
                            }

                            newField.Criteria = filters;
                            newField.Name = role;

                            if (!newFilter)
                            {
                                field.Filters.Add(newField);
                            }
                        }
                    }
                    
				}

			}

            // Recursion runs after this field's own workflow work, so the subfields generated
            // above are visited too. Each child path adds the subfield's ID, and this field
            // becomes its parentField.
            if (field.SubType != null)
            {
                foreach (FieldDefinition sub in field.SubType)
                {
                    PreProcessWorkflow(app, sub, path.SubType(FieldDefinition.Fields.ID, sub.ID), lookup, done, field);
                }
            }
		}

        /// <summary>
        /// Adds one dropdown entry for the stage and then one for each sub-stage, in pre-order. A
        /// sub-stage's entry therefore comes right after its parent's.
        /// </summary>
        private void AddWorkflowStates(FieldDefinitionWorkflowsStages stage, FieldDefinitionDropdownSequence dropdown)
        {
            FieldDefinitionDropdown newState = new FieldDefinitionDropdown(App);
            newState.Title = stage.StageTitle;
            // InternalName is copied only when the stage has one. Otherwise the dropdown entry
            // keeps its default.
            if (!string.IsNullOrEmpty(stage.InternalName))
            {
                newState.InternalName = stage.InternalName;
            }
            newState.Icon = stage.Icon;

            dropdown.Add(newState);

            if (stage.SubStages != null)
            {
                foreach (FieldDefinitionWorkflowsStages sub in stage.SubStages)
                {
                    AddWorkflowStates(sub, dropdown);
                }
            }
        }

        /// <summary>
        /// Works on the raw node data of a stage. Every node it visits gets the Type UserDecision,
        /// and non-button sub-stages are folded into their parent.
        /// </summary>
        private void RemoveWorkflowTransitoryStages(IDataSourceNode stage)
        {
            // The replacement list takes the stage's schema and element name so that it can stand
            // in for the SubStages child.
            XmlSequence newStages = new XmlSequence();

            newStages.Schema = stage.Schema;
            newStages.SchemaElementName = stage.SchemaElementName;

            stage.InternalSet("Type", "UserDecision");

            if (stage.GetChildData("SubStages") != null)
            {
                bool refreshMain = false;

                // Fix up stage changes
                foreach (IDataSourceNode sub in (IDataSourceSequence)stage.GetChildData("SubStages"))
                {
                    // A non-button sub-stage is not kept. Its InternalName becomes the parent's
                    // _StateOverride, and its own children move up into the parent's list. When
                    // there are several, the last one's name stays.
                    if ((bool)sub.GetChildData("IsButton") == false)
                    {
                        stage.InternalSet("_StateOverride", sub.GetChildData("InternalName"));
                        if (sub.GetChildData("SubStages") != null)
                        {
                            foreach (IDataSourceNode la in (IDataSourceSequence)sub.GetChildData("SubStages"))
                            {
                                newStages.Add(la);
                            }
                        }

                        refreshMain = true;
                    }
                    else
                    {
                        newStages.Add(sub);
                    }
                }

                // SubStages is swapped only when something was folded. Take stage A with
                // sub-stages [B button, C non-button with children D and E]: A gets _StateOverride
                // C and sub-stages [B, D, E].
                if (refreshMain)
                {
                    stage.InternalSet("SubStages", newStages);
                }

                // The recursion walks the list as it is after the swap, so children that moved up
                // are processed too.
                foreach (IDataSourceNode sub in (IDataSourceSequence)stage.GetChildData("SubStages"))
                {
                    RemoveWorkflowTransitoryStages(sub);
                }
            }
        }


        /// <summary>
        /// Walks the stage tree recursively. origStage is null for the top-level list and otherwise
        /// holds the parent stage. queryNum is passed on by reference unchanged.
        /// </summary>
        private void AddMessagingToStageList(FieldDefinitionWorkflows wf, FieldDefinitionWorkflowsStages origStage, FieldDefinitionWorkflowsStagesSequence stages, FieldDefinitionWorkflowsStagesPath stagesPath, FieldDefinitionPath commentField, FieldDefinitionPath attField, ref int queryNum)
        {
            if (stages != null)
            {
                foreach (FieldDefinitionWorkflowsStages stage in stages)
                {
                    FieldDefinitionWorkflowsStagesPath stagePath = stagesPath.Where(FieldDefinitionWorkflowsStages.Fields.ID, stage.ID);

                    bool createReleaseFromDraft = false;
                    // When drafts are saved, stages in the top-level list get no Query stage;
                    // their sub-stages still do.
                    if (origStage == null && wf.SaveAsDraft)
                    {
                        createReleaseFromDraft = true;
                    }

                    // Only stages that branch get messaging: they must have sub-stages, not be
                    // AutoDecision, have a title, have no RunThisStageInstead, and not be a Query
                    // stage already. The Query test matters because the new Query stage is
                    // appended to SubStages and visited by the recursion below.
                    if (stage.SubStages != null && stage.SubStages.Count > 0 && stage.Type != FieldDefinitionWorkflowsStagesType_DD.AutoDecision && stage.StageTitle != null && !stage.StageTitle.StartsWith("Query [") && string.IsNullOrEmpty(stage.RunThisStageInstead) && !createReleaseFromDraft)
                    {
                        // Create a Query and a Respond for each user...
                        string role = null;
                        FieldDefinitionWorkflowsStages roleStage = null;
                        // The Query button takes its role from the first sub-stage. If that
                        // sub-stage has no role, the role comes from the sub-stage's own first
                        // child.
                        if (stage.SubStages != null && stage.SubStages.Count > 0)
                        {
                            roleStage = stage.SubStages[1];
                            role = roleStage.RestrictToRole1;
                            if (role == null && roleStage.SubStages != null && roleStage.SubStages.Count > 0)
                            {
                                roleStage = roleStage.SubStages[1];
                                role = roleStage.RestrictToRole1;
                            }
                        }

                        FieldDefinitionWorkflowsStages query = new FieldDefinitionWorkflowsStages(App);
                        query.IsButton = true;
                        query.InternalName = QueryExpressions.Functions.MakeID(null, "Query" + stage.StageTitle);
                        query.Icon = "00030006";
                        query.OverrideInternalName = true;
                        query.PopUpAction = true;
                        query.Type = FieldDefinitionWorkflowsStagesType_DD.UserDecision;
                        query.StageTitle = "Query [" + stage.StageTitle + "]";

                        // The Query action asks for a mandatory Comment and stores it. When an
                        // attachment path is given, it also asks for an optional Attachment.
                        FieldDefinitionWorkflowsStagesFieldsToSetSequence fields = new FieldDefinitionWorkflowsStagesFieldsToSetSequence(App);
                        FieldDefinitionWorkflowsStagesFieldsToSet field = new FieldDefinitionWorkflowsStagesFieldsToSet(App);
                        field.FieldReference = Schema.MakeForeignLinkField("Comment", commentField.GetPath());
                        field.AskUser = true;
                        field.IsMandatory = true;
                        field.StoreValue = true;
                        fields.Add(field);

                        if (attField != null)
                        {
                            field = new FieldDefinitionWorkflowsStagesFieldsToSet(App);
                            field.FieldReference = Schema.MakeForeignLinkField("Attachment", attField.GetPath());
                            field.AskUser = true;
                            field.IsMandatory = false;
                            field.StoreValue = true;
                            fields.Add(field);
                        }

                        query.FieldsToSet = fields;
                        query.RestrictToRole1 = role;
                        query.AssignmentScript = new FieldDefinitionWorkflowsStagesAssignmentScript(App);
                        // The assignment script for Query comes from the workflow_query_assignment
                        // template, with %STAGE% replaced by the InternalName of the stage being
                        // queried.
                        query.AssignmentScript.Script = GetScript("workflow_query_assignment").Replace("%STAGE%", stage.InternalName);

                        if (stage.SubStages == null)
                        {
                            stage.SubStages = new FieldDefinitionWorkflowsStagesSequence(App);
                        }
                        stage.SubStages.Add(query);

                        FieldDefinitionWorkflowsStages respond = new FieldDefinitionWorkflowsStages(App);
                        respond.InternalName = QueryExpressions.Functions.MakeID(null, "Respond" + stage.StageTitle);
                        respond.Icon = "00030007";
                        respond.OverrideInternalName = true;
                        respond.StageTitle = "Respond [" + stage.StageTitle + "]";
                        respond.IsButton = true;
                        respond.PopUpAction = true;
                        respond.ManualProgress = true;
                        respond.RestrictToRole1 = stage.RestrictToRole1;
                        // This is the state that the answering users are assigned back to. A
                        // workflow Approval with stage Review gives Approval_Review.
                        string wfState = wf.InternalName + "_" + stage.InternalName;

                        respond.Script = new FieldDefinitionWorkflowsStagesScript(App);
                        // The Respond script uses the same template aimed at the Query stage's
                        // name. It loops over its return value and assigns each user to wfState,
                        // then deletes the _AssignedTo entries tagged with the workflow-prefixed
                        // Respond and Query stage names.
                        respond.Script.Script = GetScript("workflow_query_assignment").Replace("%STAGE%", QueryExpressions.Functions.MakeID(null, "Query" + stage.StageTitle));
                        respond.Script.Script += "\r\n loop through GetReturnValue() as #assUser\r\n";
                        respond.Script.Script += "\t call workflow:AddAssignment(&path, null, #assUser, \"" + wfState + "\", \"\")\r\n";
                        respond.Script.Script += "\r\n end loop \r\n \r\n";
                        respond.Script.Script += "delete at GetPath(&path/_AssignedTo[Stage=\"" + wf.InternalName + "_" + QueryExpressions.Functions.MakeID(null, "Respond" + stage.StageTitle) + "\"])\r\n";
                        respond.Script.Script += "delete at GetPath(&path/_AssignedTo[Stage=\"" + wf.InternalName + "_" + QueryExpressions.Functions.MakeID(null, "Query" + stage.StageTitle) + "\"])\r\n";
                        // Respond is a Finish stage with manual progress, restricted to the role
                        // of the stage being queried rather than the Query's role.
                        respond.Type = FieldDefinitionWorkflowsStagesType_DD.Finish;

                        fields = new FieldDefinitionWorkflowsStagesFieldsToSetSequence(App);
                        field = new FieldDefinitionWorkflowsStagesFieldsToSet(App);
                        field.FieldReference = Schema.MakeForeignLinkField("Comment", commentField.GetPath());
                        field.AskUser = true;
                        field.IsMandatory = true;
                        field.StoreValue = true;
                        fields.Add(field);
                        if (attField != null)
                        {
                            field = new FieldDefinitionWorkflowsStagesFieldsToSet(App);
                            field.FieldReference = Schema.MakeForeignLinkField("Attachment", attField.GetPath());
                            field.AskUser = true;
                            field.IsMandatory = false;
                            field.StoreValue = true;
                            fields.Add(field);
                        }
                        respond.FieldsToSet = fields;

                        // Respond is nested under Query, so the action to answer sits below the
                        // action that asked the question.
                        if (query.SubStages == null)
                        {
                            query.SubStages = new FieldDefinitionWorkflowsStagesSequence(App);
                        }
                        query.SubStages.Add(respond);
                    }

                    // Recursion passes this stage as origStage, so the draft exemption applies
                    // only to the top-level list. The Query stage added above is visited too, but
                    // the Query test skips it, and its Respond has no sub-stages.
                    if (stage.SubStages != null)
                        AddMessagingToStageList(wf, stage, stage.SubStages, stagePath.SubStages(), commentField, attField, ref queryNum);
                }
            }
        }
    }
}
