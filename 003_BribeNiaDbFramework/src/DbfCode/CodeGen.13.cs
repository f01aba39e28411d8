/*
 * Rewrites field definitions before code generation and adds two workflow action buttons.
 * PreProcessActionTypes walks a field and then, recursively, its SubType children. For each route
 * that has approver fields, and each type-services action that carries a nested script type, it
 * creates a hidden top-level NestedRecord field in appData.Model and records that field's model
 * path in cTypeNameByFieldPath. Each such action is then rewired to reach the model field through
 * a foreign link instead of holding the nested type inline. AddAssignmentButton and
 * AddReminderButton each build a dialog tree of user, role and notes inputs and register it as an
 * action through AddActionScript.
 */
using System;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
using ZenriNex;

namespace DbfCode
{
	public partial class CodeGen
	{
		#region self
		internal void PreProcessActionTypes(ZenriNex.IApplicationRepository app, BribeNia.DbFramework.Schema.Application appData, BribeNia.DbFramework.Schema.FieldDefinition field, BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath path, Dictionary<string, BribeNia.DbFramework.Schema.FieldDefinition> lookup, Hashtable done, Dictionary<string, string> cTypeNameByFieldPath)
		{
			// Set on every call, recursive ones included, so it holds the path of the field
			// currently being processed.
			Utility.ActionSender.Tag = path;
			// The model-level path is used to address the new top-level fields by their ID, as in
			// the paths recorded in cTypeNameByFieldPath.
			BribeNia.DbFramework.Schema.PathBuilder.ModelPath modelPath = path.ExtractPath<BribeNia.DbFramework.Schema.PathBuilder.ModelPath>(app, path);
			if (field.FTRoute != null)
			{
				foreach (FieldDefinitionFTRoute ftroute in field.FTRoute)
				{
					if (ftroute.ApproverFields != null)
					{
                        // For route 7 the name is "RT_7". The fresh Guid ID makes the model path
                        // key new, which matters because Dictionary.Add at the end of this block
                        // throws on a duplicate key.
                        FieldDefinition ipFields = NewField("RT_" + ftroute.RouteID.ToString(), DataTypes.NestedRecord);
                        ipFields.Title = "Additional Input";
                        ipFields.ID = Guid.NewGuid().ToString();
                        ipFields.SubType = ftroute.ApproverFields;
                        ipFields.IsHidden = true;
                        if (ftroute.Scripts != null)
                        {
                            foreach (FieldDefinitionFTRouteScripts scr in ftroute.Scripts)
                            {
                                if (ipFields.Event == null)
                                    ipFields.Event = new FieldDefinitionEventSequence(App);
                                FieldDefinitionEvent evt = new FieldDefinitionEvent(App);
                                // A script type other than Prepare or InlineChange leaves
                                // EventType at its default, but the event is still added.
                                if (scr.ScriptType == FieldDefinitionFTRouteScriptsScriptType_DD.Prepare)
                                {
                                    evt.EventType = EventTypes.Prepare;
                                }
                                if (scr.ScriptType == FieldDefinitionFTRouteScriptsScriptType_DD.InlineChange)
                                {
                                    evt.EventType = EventTypes.InLineChange;
                                }
                                evt.Script = scr.Script;
                                ipFields.Event.Add(evt);
                            }
                        }
                        // Unlike the action branch below, nothing checks for an existing field
                        // with the same name, so processing the same route again adds another
                        // field.
                        appData.Model.Field.Add(ipFields);
                        cTypeNameByFieldPath.Add(modelPath.Field(FieldDefinition.Fields.ID, ipFields.ID).GetPath(), ipFields.Name);

                    }
				}
			}
			if (field.TypeServicesActions != null)
			{
				// This method only reads done and never adds to it. On a hit it returns before the
				// actions and before recursing into SubType, but only after the route fields above
				// were already created.
				if (done.Contains(path.GetPath()))
					return;
				foreach (FieldDefinitionTypeServicesActions act in field.TypeServicesActions)
				{
					if (act.ScriptNestedType != null && act.ScriptNestedType.Count > 0)
					{


                        // For field "Order" the name starts "BL__Order" and ends with
                        // GetIdentifier applied to the title. Two actions with the same title on
                        // one field therefore produce the same name, which the lookup below
                        // resolves.
                        FieldDefinition ipFields = NewField("BL__" + field.Name + GetIdentifier(act.TitleOverride), DataTypes.NestedRecord);
                        ipFields.Title = act.TitleOverride;
                        ipFields.ID = Guid.NewGuid().ToString();
                        ipFields.SubType = act.ScriptNestedType;
                        ipFields.Help = act.HelpPages;
                        if (act.FormLayoutStyle == FieldDefinitionTypeServicesActionsFormLayoutStyle_DD.SideLabelsSingleCol)
                        {
                            ipFields.Advanced = new FieldDefinitionAdvanced(App);
                            ipFields.Advanced.FormLayoutStyle = FieldDefinitionAdvancedFormLayoutStyle_DD.SideLabelsSingleCol;
                        }
                        // Keyed by the ID generated just above, and recorded before the name
                        // lookup decides which field is kept.
                        actionNestedTypesOrigField.Add(ipFields.ID, path.TypeServicesActions(FieldDefinitionTypeServicesActions.Fields.ID, act.ID).ScriptNestedType().GetPath());
						if (act.PrepareScript != null)
						{
							if (ipFields.Event == null)
								ipFields.Event = new FieldDefinitionEventSequence(App);

							// The prepare event is added before the inline one, so when both exist
							// the sequence order is Prepare, then InLineChange, both with
							// DbfScript handlers.
							FieldDefinitionEvent evtServer = new FieldDefinitionEvent(App);
							evtServer.Script = act.PrepareScript.Script;
							evtServer.EventType = EventTypes.Prepare;
							evtServer.HandlerType = HandlerTypes.DbfScript;
							ipFields.Event.Add(evtServer);
						}
						if (act.InlineScript != null)
						{
							if (ipFields.Event == null)
								ipFields.Event = new FieldDefinitionEventSequence(App);

							FieldDefinitionEvent evtClient = new FieldDefinitionEvent(App);
							evtClient.Script = act.InlineScript.Script;
							evtClient.EventType = EventTypes.InLineChange;
							evtClient.HandlerType = HandlerTypes.DbfScript;
							ipFields.Event.Add(evtClient);
						}
						ipFields.IsHidden = true;
						// If a model field with this name already exists, it is reused and the
						// newly built one is dropped together with its events, help and layout.
						FieldDefinition importFields = appData.Model.Field.Find(FieldDefinition.Fields.Name, ipFields.Name);
						if (importFields != null)
						{
							ipFields = importFields;
						}
						else
						{
							appData.Model.Field.Add(ipFields);
                            cTypeNameByFieldPath.Add(modelPath.Field(FieldDefinition.Fields.ID, ipFields.ID).GetPath(), ipFields.Name);
                        }
						// The inline nested type is replaced by an empty sequence, and the input
						// becomes a link named "Link" to the model field's ID path. Because Count
						// is then 0, a later pass skips this action.
						act.ScriptNestedType = new FieldDefinitionSequence(App);
						act.ScriptInputType = Schema.MakeForeignLinkField("Link", modelPath.Field(FieldDefinition.Fields.ID, ipFields.ID).GetPath());
					}
				}
			}
			if (field.SubType != null)
			{ 
				foreach (FieldDefinition subf in field.SubType)
				{
					// Each child's path is the parent path extended by the child's ID, and the
					// same done table and dictionary are shared down the tree.
					PreProcessActionTypes(app, appData, subf, path.SubType(FieldDefinition.Fields.ID, subf.ID), lookup, done, cTypeNameByFieldPath);
				}

			}
		}
        #endregion
        void AddAssignmentButton(FieldDefinitionPath xpath, FieldDefinition fdef)
		{
			CPathExpression path = CPathExpression.Compile(xpath.GetPath());
			ModelPath modelxPath = xpath.ExtractPath<ModelPath>(App, xpath);
			// "More" is a LongList nested record that receives the same User, Role and Notes
			// instances also added directly to the dialog, so each of those objects sits in two
			// sequences.
			FieldDefinition parNestedOptions = NewField("More");
			parNestedOptions.IsMandatory = false;
			parNestedOptions.ListType = SequenceTypes.LongList;

			// Only SubType is set on this bare definition, and it serves as the input template
			// handed to AddActionScript.
			FieldDefinition assignedToField = new FieldDefinition(App);
			FieldDefinitionSequence comboAssignChldFields = new FieldDefinitionSequence(App);
			FieldDefinition staticAssignLabel = NewField("Static");
			staticAssignLabel.DataType = DataTypes.StaticLabel;
			staticAssignLabel.Span = 4;
			staticAssignLabel.IsMandatory = false;
			staticAssignLabel.Description = "Select either a specific user, a general role, or both to assign this item to.";
			comboAssignChldFields.Add(staticAssignLabel);
			FieldDefinition subf = NewLinkField("User", "/Users");
			subf.Advanced = new FieldDefinitionAdvanced(App);
			// The user picker links to "/Users" with link security suppressed on this field.
			subf.Advanced.SuppressLinkSecurity = true;
			subf.IsMandatory = false;
			comboAssignChldFields.Add(subf);
			parNestedOptions.SubType = new FieldDefinitionSequence(App);
			parNestedOptions.SubType.Add(subf);

			subf = NewField("Role");
			subf.IsMandatory = false;
			// The role dropdown points at rolesListDropDown by ID in the model, so that field must
			// be set before this method runs.
			subf.DropdownList = Schema.MakeForeignLinkField("_Permissions", modelxPath.DropdownList(DropdownList.Fields.ID, rolesListDropDown.ID).GetPath());
			comboAssignChldFields.Add(subf);
			parNestedOptions.SubType.Add(subf);

			subf = NewField("Notes");
			subf.IsMandatory = false;
			subf.Span = 2;
			comboAssignChldFields.Add(subf);
			parNestedOptions.SubType.Add(subf);

			parNestedOptions.DataType = DataTypes.NestedRecord;
			comboAssignChldFields.Add(parNestedOptions);

			// Checkboxes for new fields
			subf = NewField("Remove My Assignment");
			subf.IsMandatory = false;
			subf.DataType = DataTypes.Boolean;
			// Boolean defaults are given as the strings "True" and "False". Here "Remove My
			// Assignment" and "Keep Visible To Me" start checked.
			subf.DefaultValue = "True";
			comboAssignChldFields.Add(subf);

			subf = NewField("Remove User Assignment");
			subf.IsMandatory = false;
			subf.DataType = DataTypes.Boolean;
			subf.DefaultValue = "False";
			comboAssignChldFields.Add(subf);

			subf = NewField("Keep Visible To Me");
			subf.IsMandatory = false;
			subf.DataType = DataTypes.Boolean;
			subf.DefaultValue = "True";
			comboAssignChldFields.Add(subf);

			subf = NewField("Only Make Visible");
			subf.Title = "Only Make Visible, No Assignment";
			subf.IsMandatory = false;
			subf.DataType = DataTypes.Boolean;
			subf.DefaultValue = "False";
			comboAssignChldFields.Add(subf);

			assignedToField.SubType = comboAssignChldFields;
			// The flag argument is true when the field has no AssignmentOptions or its
			// AssignButton is Button. With Features null this line throws.
			FieldDefinitionTypeServicesActions assignAction = AddActionScript(modelxPath, fdef, "Assign", fdef.Features.AssignmentOptions == null || fdef.Features.AssignmentOptions.AssignButton == FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD.Button, assignedToField, GetScript("workflowAssign"));
			assignAction.Icon = "00110074";
		}

		/// <summary>
		/// Builds a reminder dialog like the assignment one, with a mandatory date and without the
		/// assignment checkboxes, and registers it as a non-primary action with its own prepare
		/// script.
		/// </summary>
		void AddReminderButton(FieldDefinitionPath xpath, FieldDefinition fdef)
		{
			CPathExpression path = CPathExpression.Compile(xpath.GetPath());
			ModelPath modelxPath = xpath.ExtractPath<ModelPath>(App, xpath);
			FieldDefinition parNestedOptions = NewField("More");
			parNestedOptions.IsMandatory = false;
			parNestedOptions.ListType = SequenceTypes.LongList;

			FieldDefinition assignedToField = new FieldDefinition(App);
			FieldDefinitionSequence comboAssignChldFields = new FieldDefinitionSequence(App);
			FieldDefinition staticAssignLabel = NewField("Static");
			staticAssignLabel.DataType = DataTypes.StaticLabel;
			staticAssignLabel.Span = 4;
			staticAssignLabel.IsMandatory = false;
			staticAssignLabel.Description = "Select a reminder date along with either a specific user, a general role, or both to assign this item to at that time.";
			comboAssignChldFields.Add(staticAssignLabel);
			FieldDefinition subf = NewLinkField("User", "/Users");
			subf.Advanced = new FieldDefinitionAdvanced(App);
			subf.Advanced.SuppressLinkSecurity = true;
			subf.IsMandatory = false;
			comboAssignChldFields.Add(subf);
			parNestedOptions.SubType = new FieldDefinitionSequence(App);
			parNestedOptions.SubType.Add(subf);

			subf = NewField("Role");
			subf.IsMandatory = false;
			subf.DropdownList = Schema.MakeForeignLinkField("_Permissions", modelxPath.DropdownList(DropdownList.Fields.ID, rolesListDropDown.ID).GetPath());
			comboAssignChldFields.Add(subf);
			parNestedOptions.SubType.Add(subf);

			// The date is the only mandatory input in this dialog.
			subf = NewField("Date");
			subf.DataType = DataTypes.DateTime;
			subf.IsMandatory = true;
			comboAssignChldFields.Add(subf);
			parNestedOptions.SubType.Add(subf);

			subf = NewField("Notes");
			subf.IsMandatory = false;
			subf.Span = 4;
			comboAssignChldFields.Add(subf);
			parNestedOptions.SubType.Add(subf);

			// Here "More" gets its children and type but is not added to comboAssignChldFields, so
			// the dialog lists only the label, User, Role, Date and Notes.
			parNestedOptions.DataType = DataTypes.NestedRecord;
			assignedToField.SubType = comboAssignChldFields;
			FieldDefinitionTypeServicesActions addReminderBut = AddActionScript(modelxPath, fdef, "Remind Me Later", fdef.Features.AssignmentOptions == null || fdef.Features.AssignmentOptions.AssignButton == FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD.Button, assignedToField, GetScript("addReminder"));
			// The prepare script "addReminderPrepare" is set on the action after AddActionScript
			// returns.
			addReminderBut.PrepareScript = new FieldDefinitionTypeServicesActionsPrepareScript(App);
			addReminderBut.PrepareScript.Script = GetScript("addReminderPrepare");
			addReminderBut.IsPrimary = false;
			addReminderBut.Icon = "00020064";
			// Assigns the same "addReminder" script that was already passed to AddActionScript
			// above.
			addReminderBut.Script = GetScript("addReminder");
		}
    }
}
