/*
 * Rewrites schema field definitions in place before code generation. PreProcessFieldFormula walks
 * a field sequence and its nested subtypes, reads each field's formula to find the types and
 * fields it depends on, and attaches recalculation events to those types. For formulas with
 * GrandTotal or with references to sibling fields, it also builds a shared inline-change script on
 * the parent field. LookForVersionControl and LookForVersionWorkflow walk folders and nested
 * records; for each type whose Features request the matching option and which has no ComplexType,
 * they add generated history records, calculated fields, actions and event scripts. Each pass sets
 * Utility.ActionSender.Tag to the current path before working on a field, and the small helpers
 * change a field and return it so calls can be nested.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Radeo.Utilities;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using FieldDefinition = BribeNia.DbFramework.Schema.FieldDefinition;
using static BribeNia.DbFramework.Schema.PathBuilder;
using ZenriNex;
using ObleRen;
using ObleRen.BizScript;
using System.IO;

namespace DbfCode
{
	public partial class CodeGen
	{
		/// <summary>
		/// Requires cTypeNameByFieldPath and targetPathByFieldPath to hold fieldPath.ParentPath for
		/// any sequence with formulas, because events index them directly. parentField is the
		/// record that owns this sequence; it is passed down by the recursive call and is
		/// dereferenced whenever a formula sets hasGrandTotal.
		/// </summary>
		private void PreProcessFieldFormula(Dictionary<string, FieldDefinition> fieldByCTypeName, FieldDefinitionSequence fields, FieldDefinitionPath fieldPath, Dictionary<string, string> cTypeNameByFieldPath, Dictionary<string, string> targetPathByFieldPath, ZenriNex.Schema tempSchema, FieldDefinition parentField)
		{
			// Maps each sibling field name to its foreign-link definition for the expression
			// parser. It stays null when no sibling has a ForeignLink, and Hashtable.Add throws if
			// two siblings share a name.
			Hashtable foreignLinks = null;
			foreach (FieldDefinition linkDef in fields)
			{
				if (linkDef.ForeignLink != null && linkDef.ForeignLink != "")
				{
					if (foreignLinks == null) foreignLinks = new Hashtable();
					foreignLinks.Add(linkDef.Name, ZenriNex.Schema.MakeForeignLinkField("", linkDef.ForeignLink));
				}
			}

			// Type name of the record that holds these fields; a plain reference back to the
			// formula's own field on this type is dropped below, so a field does not trigger its
			// own recalculation.
			string rootType = null;
			if (cTypeNameByFieldPath.ContainsKey(fieldPath.ParentPath)) 
				rootType = cTypeNameByFieldPath[fieldPath.ParentPath];

			foreach (FieldDefinition fdef in fields)
			{
				if (!string.IsNullOrEmpty(fdef.Expression)) 
				{
					bool useLatestRevision = false;
					string fieldExpr = fdef.Expression;
					bool hasGrandTotal = false;

					// Path that points at the formula field itself by ID, used for the fallback
					// type lookup when the parser finds no references.
					FieldDefinitionPath sourceFieldPath = fieldPath.Clone();
					sourceFieldPath = sourceFieldPath.Where(FieldDefinition.Fields.ID, fdef.ID);
					Radeo.Utilities.Utility.ActionSender.Tag = sourceFieldPath;

					// Keys encode the event kind: "Type" gives a Changed event, "Type@" gives
					// Inserted plus AfterDelete, and "Type!LinkField" gives a synchronous
					// PointersRecalc event. Values are the referenced field names, and an empty
					// value adds no field condition.
					DupDictionary<string, string> references = new DupDictionary<string, string>();
					QueryExpressions calc = new QueryExpressions();
					calc.Host = App.Host;
					if (!fieldExpr.Contains("|") || fieldExpr.Contains("| "))
					{
						try
						{
							string fieldPathExpr = targetPathByFieldPath[fieldPath.ParentPath];

							List<TypeReference> listrefs = calc.CalculateReferences(App.Host, tempSchema, CPathExpression.Compile(fieldPathExpr), fieldExpr, foreignLinks);
							// With no references found, the formula still depends on its own type
							// when the field path maps to a type name; the empty field value makes
							// this a Changed event with no field condition.
							if (listrefs == null || listrefs.Count == 0)
							{
								if (cTypeNameByFieldPath.ContainsKey(sourceFieldPath.GetPath()))
									references.Add(cTypeNameByFieldPath[sourceFieldPath.GetPath()], "");
							}
							foreach (TypeReference r in listrefs)
							{
								if (string.IsNullOrEmpty(r.Field))
									references.Add(r.TypeName + "@", r.Field);
								else if (r.IsForeignLink)
									references.Add(r.TypeName + "!" + r.ForeignField, r.Field);
								else if (fdef.Name != r.Field || rootType != r.TypeName)
									references.Add(r.TypeName, r.Field);
							}
						}
						catch (Exception ex)
						{
							// Any parse failure or missing path entry above is reported with the
							// field name and formula text.
							throw new ApplicationException("The field '" + fdef.Name + "' has a formula '" + fieldExpr + "' that cannot be understood: " + ex.Message);
						}
					}
					if (fieldExpr.Contains("|") && !fieldExpr.Contains("| "))
					{
						// sections[0] is the formula itself and is skipped. Example:
						// "x|Orders(Qty,Price)" gives dest "Orders" and parameters "Qty" and
						// "Price)", and Trim turns these into "Qty" and "Price". "Orders()" gives
						// an empty parameter, so the key becomes "Orders@". A section without "("
						// makes Substring throw.
						string[] sections = fieldExpr.Split('|');
						for (int i = 1; i < sections.Length ; i++)
						{
							string section = sections[i];
							string dest = section.Substring(0, section.IndexOf('('));
							string[] parms = section.Substring(section.IndexOf('(')+1).Split(',');

							foreach (string s in parms)
							{
								string parm = s.Trim(new char[] {'(', ')'});
								if (string.IsNullOrEmpty(parm))
									references.Add(dest + "@", parm);
								else
									references.Add(dest, parm);
							}
						}
					}

					if (fieldExpr.Contains("GrandTotal"))
						hasGrandTotal = true;

					foreach (string key in references.Keys)
					{
						string keyToUse = key;
						// "@" is removed first, then "!" is split. Example: "Orders!Customer"
						// gives target type "Orders" and link field "Customer"; "Orders@" gives
						// "Orders" with delete handling.
						bool isEventOnDeleteToo = keyToUse.EndsWith("@");
						bool isLinkEvent = keyToUse.Contains("!");
						if (isEventOnDeleteToo)
							keyToUse = keyToUse.Substring(0, keyToUse.Length-1);
						string linkFieldName = null;
						if (isLinkEvent)
						{
							string[] parts = keyToUse.Split('!');
							linkFieldName = parts[1];
							keyToUse = parts[0];
						}
						if (!fieldByCTypeName.ContainsKey(keyToUse))
							throw new ApplicationException("The expression in field " + fdef.Name + " refers explicitly to type " + keyToUse + " which does not exist");
						FieldDefinition target = fieldByCTypeName[keyToUse];

						if (target.Event == null) target.Event = new FieldDefinitionEventSequence(App);

						// Dependencies that count rows react to rows being added or removed, so
						// they get two events. Field dependencies get one Changed event.
						List<EventTypes> eventTypes = new List<EventTypes>();
						if (isEventOnDeleteToo)
						{
							eventTypes.Add(EventTypes.Inserted);
							eventTypes.Add(EventTypes.AfterDelete);
						}
						else eventTypes.Add(EventTypes.Changed);

						foreach (EventTypes eventType in eventTypes)
						{
							FieldDefinitionEvent evt = new FieldDefinitionEvent(App);
							evt.EventType = eventType;
							evt.FieldConditions = new FieldDefinitionEventFieldConditionsSequence(App);
							evt.ThrottleAllEvents = false;
							
							evt.Title = fdef.Name + "_recalc";
							evt.HandlerType = HandlerTypes.DbfScript;
							// Both scripts name the type that holds the formula field, not the
							// target type that raises the event. recalc's last argument tells
							// whether the event came from an insert or delete key.
							if (isLinkEvent)
							{
								evt.InvokeType = EventInvokeTypes.Synchronous;
								evt.Script = "dbf:PointersRecalc(\"" + cTypeNameByFieldPath[fieldPath.ParentPath] + "\",\"" + linkFieldName + "\",\"" + fdef.Name + "\")";
							}
							else
							{
								evt.Script = "recalc(\"" + cTypeNameByFieldPath[fieldPath.ParentPath] + "\",\"" + fdef.Name + "\", \"\", " + (isEventOnDeleteToo ? "true" : "false") + ")";
							}
							bool somethingAdded = false;
							// Each non-empty referenced field becomes a Present condition on the
							// event. If that field is a sibling in this same sequence and the
							// formula field is not calculated, the sibling is flagged
							// TriggersInLineChange and the inline script is forced.
							foreach (string referencedField in references.GetList(key))
							{
								if (string.IsNullOrEmpty(referencedField))	continue;
								FieldDefinitionEventFieldConditions cond = new FieldDefinitionEventFieldConditions(App);
								cond.FieldName = referencedField;
								cond.Present = true;
								evt.FieldConditions.Add(cond);
								somethingAdded = true;

								FieldDefinition fdReferenced = fields.Find(FieldDefinition.Fields.Name, referencedField);
								if (fdReferenced != null && !fdef.IsCalculated)
								{
									if (fdReferenced.Flags == null) fdReferenced.Flags = new FieldDefinitionFlagsSequence(App);
									FieldDefinitionFlags nf = new FieldDefinitionFlags(App);
									nf.FlagType = FlagTypes.TriggersInLineChange;
									fdReferenced.Flags.Add(nf);
									hasGrandTotal = true;
								}
							}

							// An event left without conditions, other than Inserted, gets a
							// condition that the formula field itself is absent. Example: key
							// "Orders@" with empty parameter gives an Inserted event with no
							// conditions and an AfterDelete event with this condition.
							if (!somethingAdded && eventType != EventTypes.Inserted)
							{
								FieldDefinitionEventFieldConditions condition = new FieldDefinitionEventFieldConditions(App);
								condition.FieldName = fdef.Name;
								condition.Present = false;
								evt.FieldConditions.Add(condition);
							}

							target.Event.Add(evt);

							bool addPreviousScript = false;
							// Runs once per event type in the loop, so an "@" key on a "#previous"
							// formula adds two throttled AfterDelete RefreshCalcs events.
							if (fieldExpr.Contains("#previous"))
							{
								addPreviousScript = true;

								FieldDefinitionEvent evtDelete = new FieldDefinitionEvent(App);
								evtDelete.EventType = EventTypes.AfterDelete;
								evtDelete.FieldConditions = new FieldDefinitionEventFieldConditionsSequence(App);
								evtDelete.HandlerType = HandlerTypes.DbfScript;
								evtDelete.InvokeType = EventInvokeTypes.IdleThrottled;
								// Throttling by path field is possible only when the sequence has
								// an owning field.
								if (parentField != null) evtDelete.ThrottlePathField = parentField.Name;
								evtDelete.Script = "call RefreshCalcs(&path, \"" + fdef.Name + "\")";
								target.Event.Add(evtDelete);
							}
						}
					}

					if (hasGrandTotal)
					{
						if (parentField.Event == null) parentField.Event = new FieldDefinitionEventSequence(App);
						// One "CalcsInline" event per parent is reused by every formula field in
						// the sequence; each field appends its own set line and return line to the
						// existing script.
						FieldDefinitionEvent inline = parentField.Event.Find(FieldDefinitionEvent.Fields.Title, "CalcsInline");
						if (inline == null)
						{
							inline = new FieldDefinitionEvent(App);
							inline.EventType = EventTypes.InLineChange;
							inline.Title = "CalcsInline";
							inline.HandlerType = BribeNia.DbFramework.Schema.HandlerTypes.DbfScript;
							inline.ThrottleAllEvents = false;
							parentField.Event.Add(inline);
						}
						inline.Script = inline.Script + "\r\n set #input/" + fdef.Name +" = " + fieldExpr + "\r\nreturn #input\r\n";

						if (fdef.Flags == null) fdef.Flags = new FieldDefinitionFlagsSequence(App);
						FieldDefinitionFlags mine = new FieldDefinitionFlags(App);
						// useLatestRevision is never set to true above, so a formula field that
						// reaches this block is made read-only.
						if (!useLatestRevision)
						{
							mine.FlagType = FlagTypes.ReadOnly;
							fdef.Flags.Add(mine);
						}
					}
				}

				// Recurses with the path extended into this field's subtype, and this field
				// becomes the parentField for the nested formulas.
				if (fdef.SubType != null)
				{
					PreProcessFieldFormula(fieldByCTypeName, fdef.SubType, fieldPath.Where(FieldDefinition.Fields.ID, fdef.ID).SubType(), cTypeNameByFieldPath, targetPathByFieldPath, tempSchema, fdef);
				}
			}
		}

		/// <summary>
		/// addedAny is passed through the recursion but not assigned here. The recursion into
		/// folder and nested-record children runs whether or not this field qualified.
		/// </summary>
		private void LookForVersionControl(AppObjects App, ModelPath modelPath, Application app, FieldDefinitionPath path, FieldDefinition fdef, ref bool addedAny, Dictionary<string, FieldDefinition> lookup, Dictionary<string, string> cTypeNameByFieldPath)
		{
			if (fdef.Features != null && fdef.Features.SupportsVersionControl && string.IsNullOrEmpty(fdef.ComplexType))
			{
				Radeo.Utilities.Utility.ActionSender.Tag = path;

				// Builds the "Version" nested record, a long list of saved versions with a number,
				// check-in and check-out dates, author, comments, snapshot data and up to five
				// files.
				FieldDefinition verStat = SetFieldHideInUnset(NewField("Version", DataTypes.NestedRecord));
				verStat.Icon = "00080065";
				verStat.IsCalculated = true;
				verStat.ListType = SequenceTypes.LongList;
				DenyEditing(verStat);

				FieldDefinition verNumber = SetFieldHideInUnset(NewField("VersionNumber", "Version Number", true));
				verNumber.DataType = DataTypes.FloatingNumber;
				AddCalcField(verStat, verNumber, lookup);

				AddField(verStat, NewField("Date Checked Out", DataTypes.DateTime), lookup);
				AddField(verStat, NewField("Date Checked In", DataTypes.DateTime), lookup);
				AddField(verStat, NewLinkField("Changes Made By", "/Users"), lookup);
				AddField(verStat, SetDetailField(SetPreviewField(NewField("Comments", DataTypes.MemoString))), lookup);
				AddField(verStat, SetDetailField(NewField("Details", DataTypes.TextRichText)), lookup);
				AddField(verStat, SetFieldInternal(NewField("XmlData", DataTypes.MemoString)), lookup);
				AddField(verStat, SetFieldInternal(NewField("FileName1", DataTypes.ShortString)), lookup);
				AddField(verStat, NewField("File1", DataTypes.File), lookup);
				AddField(verStat, SetFieldInternal(NewField("FileName2", DataTypes.ShortString)), lookup);
				AddField(verStat, NewField("File2", DataTypes.File), lookup);
				AddField(verStat, SetFieldInternal(NewField("FileName3", DataTypes.ShortString)), lookup);
				AddField(verStat, NewField("File3", DataTypes.File), lookup);
				AddField(verStat, SetFieldInternal(NewField("FileName4", DataTypes.ShortString)), lookup);
				AddField(verStat, NewField("File4", DataTypes.File), lookup);
				AddField(verStat, SetFieldInternal(NewField("FileName5", DataTypes.ShortString)), lookup);
				AddField(verStat, SetFieldInternal(NewField("File5", DataTypes.File)), lookup);

				AddField(fdef, verStat, lookup);

				DropdownListPath verStatSubList = NewEnum(app, "Dbf_VersionControlState", new string[] { "Ready|Ready|00100053", "CheckedOut|Checked Out|00060053" });
				FieldDefinitionFlags hif = new FieldDefinitionFlags(App);
				hif.FlagType = FlagTypes.HideIfUnset;
				// Flags are rebuilt by hand here instead of through SetFieldHideInUnset, so
				// HideIfUnset and CollapsedGroup both survive.
				FieldDefinition verStatus = SetFieldCalculated(NewField("Version Status"));
				verStatus.DefaultValue = "Ready";
				// The dropdown links to the two-state enum created just above, with Ready as the
				// default.
				verStatus.DropdownList = ZenriNex.Schema.MakeForeignLinkField("DD", verStatSubList.GetPath());
				verStatus.Flags = new FieldDefinitionFlagsSequence(App);
				verStatus.Flags.Add(hif);
				verStatus.GroupTitle = "Version Control";
				FieldDefinitionFlags gf = new FieldDefinitionFlags(App);
				gf.FlagType = FlagTypes.CollapsedGroup;
				verStatus.Flags.Add(gf);
				verStatus.IsCalculated = true;

				AddCalcField(fdef, verStatus, lookup);
				AddCalcField(fdef, SetFieldHideInUnset(SetDetailField(SetFieldCalculated(NewLinkField("Checked Out By", "/Users")))), lookup);
				AddCalcField(fdef, SetFieldHideInUnset(SetDetailField(SetFieldCalculated(NewField("Checked Out Date", DataTypes.DateTime)))), lookup);
				AddCalcField(fdef, SetFieldHideInUnset(SetDetailField(SetFieldCalculated(NewField("Latest Revision", DataTypes.FloatingNumber)))), lookup);

				// Check Out is offered only when the record is not already checked out and its
				// Type value is not Folder.
				FieldDefinitionTypeServicesActions checkout = AddActionScript(modelPath, fdef, "Check Out", true, null, null, GetScript("versions_checkout"), "#input/VersionStatus!=\"CheckedOut\" and GetVal(#input, \"Type\")!=\"Folder\"");
				checkout.Icon = "00080023";

				// The check-in input record has a fixed ID, so every version-controlled type
				// shares one model field. It is added and registered in cTypeNameByFieldPath only
				// the first time.
				FieldDefinition checkinTemp = NewField("_Dbf_VersionsCheckIn", DataTypes.NestedRecord);
				checkinTemp.IsHidden = true;
				checkinTemp.ID = VersionsCheckInFieldGUID;
				checkinTemp.Title = "Check-In Details";
				AddField(checkinTemp, NewField("Change Description", DataTypes.MemoString), lookup);

				if (app.Model.Field.Find(FieldDefinition.Fields.ID, checkinTemp.ID) == null)
				{
					app.Model.Field.Add(checkinTemp);
					cTypeNameByFieldPath[modelPath.Field(FieldDefinition.Fields.ID, VersionsCheckInFieldGUID).GetPath()] = checkinTemp.Name;
				}

				// Check In uses that shared record, located by the fixed ID, as its input form.
				FieldDefinitionTypeServicesActions checkin = AddActionScript(modelPath, fdef, "Check In", true, modelPath.Field(FieldDefinition.Fields.ID, VersionsCheckInFieldGUID), null, GetScript("versions_checkin"), "VersionStatus=CheckedOut");
				checkin.Icon = "00050028";

				// Rollback is attached to the version rows, not to the versioned record.
				FieldDefinitionTypeServicesActions rollback = AddActionScript(modelPath, verStat, "Rollback To This Version", true, GetScript("versions_rollback"));
				rollback.Icon = "00050010";

				AddDbfEventScript(modelPath, fdef, EventTypes.Updated, "!VersionStatus", GetScript("versions_checkedits"));
				AddDbfEventScript(modelPath, fdef, EventTypes.RecordMessages, null, GetScript("versions_msgedit"));
			}

			// Only Folder and NestedRecord children can hold further versioned types, so only they
			// are visited.
			if (fdef.SubType != null)
			{
				foreach (FieldDefinition sub in fdef.SubType)
				{
					if (sub.DataType == DataTypes.Folder || sub.DataType == DataTypes.NestedRecord)
					{
						LookForVersionControl(App, modelPath, app, path.SubType(FieldDefinition.Fields.ID, sub.ID), sub, ref addedAny, lookup, cTypeNameByFieldPath);
					}
				}
			}
		}

		/// <summary>
		/// Same walk as LookForVersionControl, but builds a "Changes" history with assignment,
		/// approval and rejection. addedAny is not assigned here either.
		/// </summary>
		private void LookForVersionWorkflow(AppObjects App, ModelPath modelPath, Application app, FieldDefinitionPath path, FieldDefinition fdef, ref bool addedAny, Dictionary<string, FieldDefinition> lookup, Dictionary<string, string> cTypeNameByFieldPath)
		{
			if (fdef.Features != null && fdef.Features.SupportsVersionWorkflow && string.IsNullOrEmpty(fdef.ComplexType))
			{
				FieldDefinitionFeaturesVersionWorkflowSettings wfset = fdef.Features.VersionWorkflowSettings;
				Radeo.Utilities.Utility.ActionSender.Tag = path;

				FieldDefinition verStat = SetFieldHideInUnset(NewField("Changes", DataTypes.NestedRecord));
				DenyEditing(verStat);
				verStat.Icon = "00080065";
				verStat.IsCalculated = true;
				verStat.ListType = SequenceTypes.LongList;
				verStat.Features = new FieldDefinitionFeatures(App);
				verStat.Features.ShowModDates = true;
				verStat.Features.Assignable = FieldDefinitionFeaturesAssignable_DD.Yes;
				verStat.Features.AssignmentOptions = new FieldDefinitionFeaturesAssignmentOptions(App);
				verStat.Features.AssignmentOptions.AssignButton = FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD.WhatsNextOnly;
				verStat.Features.AssignmentOptions.AddFilterRole = false;

				// _Inactive and _LastChanges are added to the record itself; SetFieldHideInUnset
				// runs after SetFieldCalculated and replaces the field's Flags sequence.
				FieldDefinition inactive = AddField(fdef, SetFieldCalculated(NewField("_Inactive", DataTypes.Boolean)), lookup);
				inactive.Title = "Removed / Inactive?";
				SetFieldHideInUnset(inactive);

				FieldDefinition lastChanges = AddField(fdef, SetFieldCalculated(NewField("_LastChanges", DataTypes.ShortString)), lookup);
				lastChanges.Title = "Last Changes Made";
				lastChanges.Span = 4;
				SetFieldHideInUnset(lastChanges);
				DenyEditingOnly(fdef);

				verStat.SubType = new FieldDefinitionSequence(App);
				FieldDefinition effDate = AddField(verStat, NewField("_EffDate", "Effective Date", true), lookup);
				effDate.DataType = DataTypes.DateTime;
				effDate.DefaultValue = "=DateTime.Now";
				effDate.DefaultSortKey = SortType.Descending;

				// Each visible, non-nested field gets a copy in the change record. Fields whose
				// names do not start with "_" also get a boolean "_Changed<Name>" indicator.
				foreach (FieldDefinition fieldDef in fdef.SubType)
				{
					if (fieldDef.DataType != DataTypes.NestedRecord && !fieldDef.IsHidden)
					{
						if (!fieldDef.Name.StartsWith("_"))
						{
							FieldDefinition changeInd = AddField(verStat, NewField("_Changed" + fieldDef.Name, (string.IsNullOrEmpty(fieldDef.Title) ? fieldDef.Name : fieldDef.Title) + " Changed", false), lookup);
							// The indicator sits one position before its field. Example: a field
							// at Position 5 gets its indicator at 4.
							changeInd.Position = (double)fieldDef.Position - 1;
							SetFieldHideInUnset(changeInd);
							changeInd.DataType = DataTypes.Boolean;
							changeInd.IsCalculated = true;
							changeInd.IsMandatory = false;
							changeInd.Span = 0.5;
							changeInd.GroupTitle = fieldDef.GroupTitle;
						}

						// Deep copy through the export and import of the field's data node; the
						// event handlers of the original are then dropped from the copy.
						FieldDefinition copy = new FieldDefinition(App);
						IDataSourceNode node = copy.ExportData();
						QueryExpressions.Functions.CopyFields(null, fieldDef.ExportData(), node);
						copy.ImportData(node);
						copy.Event = null;

						// When _LastChanges is among the copied fields, its copy becomes the
						// editable "why" prompt on the change form.
						if (fieldDef.Name == "_LastChanges")
						{
							copy.IsCalculated = false;
							copy.GroupTitle = "CHANGE DETAILS";
							copy.Title = "Why are you making this change?";
							copy.Description = "Please describe briefly why you are making this change. This information will be recorded in the item's history.";
							copy.Span = 4;
						}

						// Strips behaviour that belongs only to the live record and gives the copy
						// a fresh GUID, so its ID never matches the original field's ID.
						copy.TypeServicesActions = null;
						copy.AdhocReports = null;
						copy.DefaultValue = null;
						copy.IsUnique = false;
						copy.ID = Guid.NewGuid().ToString();
						copy.IsMandatory = false;
						copy.EnableWhen = null;
						copy.DefaultSortKey = SortType.None;

						SetFieldHideInUnset(copy);

						verStat.SubType.Add(copy);
					}
				}

				FieldDefinition rejectReason = AddField(verStat, SetFieldCalculated(NewField("Rejected Reason", DataTypes.MemoString)), lookup);
				SetFieldHideInUnset(rejectReason);
				AddField(fdef, verStat, lookup);

				// Inactive rows are shown grey and struck through.
				if (fdef.RowRenditions == null) fdef.RowRenditions = new ConditionalFormattingSequence(App);
				ConditionalFormatting cf = new ConditionalFormatting(App);
				cf.Condition = "#input/_Inactive = true";
				cf.ApplyFontColor = true;
				cf.SetFontColor = "#C0C0C0";
				cf.ApplyStrikethrough = true;
				cf.SetFontStrikethrough = true;
				fdef.RowRenditions.Add(cf);

				// Role ID substituted for %ROLE% in every workflow script below; it is empty when
				// no authorizing role is set.
				string role = wfset != null && !string.IsNullOrEmpty(wfset.RoleToAuthorize) ? QueryExpressions.Functions.MakeID(null, ZenriNex.Schema.GetForeignLinkFieldDisplay(wfset.RoleToAuthorize)) : "";

				// The change record verStat is the Update action's input form, and the button text
				// comes from the settings when they give one.
				FieldDefinitionTypeServicesActions update = AddActionScript(modelPath, fdef, wfset != null && !string.IsNullOrEmpty(wfset.TextForUpdateButton) ? wfset.TextForUpdateButton : "Update", true, null, verStat, GetScript("wfversions_update").Replace("%ROLE%", role), null);
				update.SamePage = true;
				if (wfset != null) update.Condition = wfset.VisibleCondition;

				update.Icon = "00000008";

				FieldDefinitionTypeServicesActions delete = AddActionScript(modelPath, fdef, "Remove", true, null, null, GetScript("wfversions_delete").Replace("%ROLE%", role), null);
				if (wfset != null) delete.Condition = wfset.VisibleCondition;
				delete.IsPrimary = false;
				delete.Icon = "00070036";

				// Accept and Reject exist only when workflow settings are present. They are shown
				// to users with assignments on the record. The same role entry rr is shared by
				// both and added only when a role is configured.
				if (fdef.Features.VersionWorkflowSettings != null)
				{
					FieldDefinitionTypeServicesActions accept = AddActionScript(modelPath, verStat, "Accept", true, null, null, GetScript("wfversions_accept").Replace("%ROLE%", role), null);
					accept.Condition = "workflow:HasAssignmentsHere(GetPath(#input))";
					accept.Icon = "00000000";
					accept.RequiredRoles = new FieldDefinitionTypeServicesActionsRequiredRolesSequence(App);
					FieldDefinitionTypeServicesActionsRequiredRoles rr = new FieldDefinitionTypeServicesActionsRequiredRoles(App);
					if (!string.IsNullOrEmpty(fdef.Features.VersionWorkflowSettings.RoleToAuthorize))
					{
						rr.Role = fdef.Features.VersionWorkflowSettings.RoleToAuthorize;
						accept.RequiredRoles.Add(rr);
					}

					// Reject asks for a rejection reason through its own small input record.
					FieldDefinition inputRecord = NewField("ActionInput", DataTypes.NestedRecord);
					inputRecord.SubType = new FieldDefinitionSequence(App);
					inputRecord.SubType.Add(NewField("Rejection Reason", DataTypes.MemoString));

					// Reject gets its icon only in the branch where a role is configured.
					FieldDefinitionTypeServicesActions reject = AddActionScript(modelPath, verStat, "Reject", true, null, inputRecord, GetScript("wfversions_reject").Replace("%ROLE%", role), null);
					reject.Condition = "workflow:HasAssignmentsHere(GetPath(#input))";
					if (!string.IsNullOrEmpty(fdef.Features.VersionWorkflowSettings.RoleToAuthorize))
					{
						reject.RequiredRoles = new FieldDefinitionTypeServicesActionsRequiredRolesSequence(App);
						reject.RequiredRoles.Add(rr);
						reject.Icon = "00030053";
					}
				}

				// Insert and message scripts are added, and the Update action gets a prepare
				// script with the same role substitution.
				AddDbfEventScript(modelPath, fdef, EventTypes.Inserted, null, GetScript("wversions_insert").Replace("%ROLE%", role));
				AddDbfEventScript(modelPath, fdef, EventTypes.RecordMessages, null, GetScript("wversions_message"));
				update.PrepareScript = new FieldDefinitionTypeServicesActionsPrepareScript(App);
				update.PrepareScript.Script = GetScript("wversions_prepare").Replace("%ROLE%", role);
			}
			if (fdef.SubType != null)
			{
				foreach (FieldDefinition sub in fdef.SubType)
				{
					if (sub.DataType == DataTypes.Folder || sub.DataType == DataTypes.NestedRecord)
					{
						LookForVersionWorkflow(App, modelPath, app, path.SubType(FieldDefinition.Fields.ID, sub.ID), sub, ref addedAny, lookup, cTypeNameByFieldPath);
					}
				}
			}
		}

		/// <summary>
		/// Hide field in the preview unless the field has data.
		/// </summary>
		private FieldDefinition SetFieldHideInUnset(FieldDefinition verStat)
		{
			// Replaces any existing Flags sequence, so flags set before this call are lost.
			// Callers call it first, or add further flags after it.
			verStat.Flags = new FieldDefinitionFlagsSequence(App);
			FieldDefinitionFlags hif = new FieldDefinitionFlags(App);
			hif.FlagType = FlagTypes.HideIfUnset;
			verStat.Flags.Add(hif);
			return verStat;
		}

		private FieldDefinition SetDetailField(FieldDefinition fieldDefinition)
		{
			// Returns the same instance so it can be nested with the other setters.
			fieldDefinition.DisplayLevel = DisplayWhenType.Detail;
			return fieldDefinition;
		}
	}
}
