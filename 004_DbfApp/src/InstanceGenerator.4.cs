/*
 * Builds the complete set of designer business rules in one pass and returns them as a single
 * BusinessRulesConfig. CreateBusinessRules creates 117 Rule objects in a fixed order. Each rule is
 * bound to a model event through EventPath and narrowed to the fields listed in Check. It is
 * handled either by embedded DbfScript text in Script or by a named handler in the TargetObject of
 * its ActionConfig. Each rule is added to the shared initObjects collection as soon as it is
 * constructed, and to a local list that finally becomes the Rules array. Nothing is cached or
 * deduplicated, so every call creates fresh rule objects and adds another 117 entries to
 * initObjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.IsolatedStorage;
using ZenriNex;
using static ObleRen.Workspace;

namespace DbfApp {
	public partial class InstanceGenerator {
	  /// <summary>
	  /// Every rule below follows the same template: construct, register, enable, name, bind
	  /// EventPath, set Check, supply either a Script or handler names, fix Async to NotAsync with
	  /// an empty ThrottleFilter, attach a fresh ActionConfig, and set a RuleType. A rule without a
	  /// Script always gets an ActionConfig whose TargetObject string is also copied into
	  /// FieldLayoutService and NodePreparerService. A scripted rule gets an ActionConfig with no
	  /// TargetObject. Every PrepareEvent and InLineChangeEvent rule, and only those, is typed
	  /// DataDefinition.
	  /// </summary>
	  public ObleRen.Workspace.BusinessRulesConfig CreateBusinessRules(Schema schema) {
	  
		// The config stays empty until its Rules property is assigned from the list at the very
		// end. Anything reading it before then would see no rules.
		ObleRen.Workspace.BusinessRulesConfig rulesConfig = new ObleRen.Workspace.BusinessRulesConfig();
		// Collects the rules in creation order. This order carries straight into the returned
		// Rules array, because ToArray preserves it.
		List<ObleRen.Workspace.BusinessRulesConfig.Rule> rules = new List<ObleRen.Workspace.BusinessRulesConfig.Rule>();
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_1 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		// The rule is registered in initObjects right after construction, before any property is
		// set and before it is added to the local list. This register-first step is repeated for
		// every rule below.
		initObjects.Add(___rule_1);
		___rule_1.Enabled=true;
		___rule_1.ActionName=@"Check Top Level Field";
		___rule_1.Description=@"Check Top Level Field";
		// Every EventPath in this method shares the prefix before '!'. The text after it names the
		// definition type and the event, here FieldDefinition and its ChangeEvent, which many
		// later rules also use.
		___rule_1.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ChangeEvent";
		// An empty Check, unlike the "Name" value on the next rule, names no field to narrow the
		// trigger. The handler is therefore not limited to a particular changed field.
		___rule_1.Check=@"";
		___rule_1.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_1.ThrottleFilter=@"";
		___rule_1.ThrottleFilterForThisEventOnly=true;
		// Unlike the scripted rules further on, this rule carries no Script. Its work is delegated
		// to the handler named in TargetObject.
		ZenriNex.ActionConfig ___ac_1 = new ZenriNex.ActionConfig();
		___ac_1.TargetObject=@"Code_DbfSupportMod.SelectedMethods.CheckTopLevelField";
		___rule_1.Action = ___ac_1;
		// The same handler string fills TargetObject, FieldLayoutService and NodePreparerService,
		// so one handler name serves all three roles. The same triple assignment recurs on every
		// handler-based rule.
		___rule_1.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.CheckTopLevelField";
		___rule_1.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.CheckTopLevelField";
		___rule_1.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_1);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_2 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_2);
		___rule_2.Enabled=true;
		___rule_2.ActionName=@"Process Field Name Change";
		___rule_2.Description=@"Process Field Name Change";
		___rule_2.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ChangeEvent";
		// Check limits this rule to changes of the Name field. A ChangeEvent that only touches,
		// say, DataType does not call ProcessFieldDefNameChange.
		___rule_2.Check=@"Name";
		___rule_2.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_2.ThrottleFilter=@"";
		___rule_2.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_2 = new ZenriNex.ActionConfig();
		___ac_2.TargetObject=@"Code_DbfSupportMod.SelectedMethods.ProcessFieldDefNameChange";
		___rule_2.Action = ___ac_2;
		___rule_2.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.ProcessFieldDefNameChange";
		___rule_2.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.ProcessFieldDefNameChange";
		___rule_2.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_2);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_3 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_3);
		___rule_3.Enabled=true;
		___rule_3.ActionName=@"Field Change Warning and FT process";
		___rule_3.Description=@"Field Change Warning and FT process";
		// Bound to UpdateEvent rather than ChangeEvent, so it reacts to edits of existing field
		// definitions. That is what lets the script below rely on a stored creation date.
		___rule_3.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.UpdateEvent";
		___rule_3.Check=@"Name";
		// Reads the stored record and compares its _CreatedDate with the current time. A name set
		// within 5 seconds of creation passes silently, which covers the initial setup of a new
		// field. A rename two minutes after creation raises the warning. The script only warns, so
		// the change can still go ahead.
		___rule_3.Script=@"var #rec = load(&path)
if (SecondsBetween(#rec/_CreatedDate, Now()) > 5) then
    warning ""Changing the name of a field loses data stored in that field in the published application""
end if

";
		___rule_3.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_3.ThrottleFilter=@"";
		___rule_3.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_3 = new ZenriNex.ActionConfig();
		___rule_3.Action = ___ac_3;
		___rule_3.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_3);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_4 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_4);
		___rule_4.Enabled=true;
		___rule_4.ActionName=@"Check Internal Names";
		___rule_4.Description=@"Check Internal Names";
		___rule_4.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ChangeEvent";
		___rule_4.Check=@"Name";
		// Each test is whole-value equality on the incoming Name. A field called "View" is
		// rejected with an error, while "Viewer" or "ViewCount" passes. The reserved set is ID,
		// _RecID, From, New, Edit, Focus and View. The #invalid flag collects the result so that a
		// single error message is raised.
		___rule_4.Script=@"var #invalid = false
if ((#input/Name==""ID"") | (#input/Name==""_RecID"") or  (#input/Name==""From"")or  (#input/Name==""New"")or  (#input/Name==""Edit"")or  (#input/Name==""Focus"")or  (#input/Name==""View"")) then
  set #invalid = true
end if

// is the field name valid?
if (#invalid) then
   error ""The name '"" + #input/Name + ""' is reserved for internal use, please choose a different name""  
end if

";
		___rule_4.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_4.ThrottleFilter=@"";
		___rule_4.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_4 = new ZenriNex.ActionConfig();
		___rule_4.Action = ___ac_4;
		___rule_4.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_4);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_5 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_5);
		___rule_5.Enabled=true;
		___rule_5.ActionName=@"Check If Parent Is Existing Type";
		___rule_5.Description=@"Check If Parent Is Existing Type";
		// Fires on insert of a new field definition. At that point the parent already exists and
		// can be checked before the child is added.
		___rule_5.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.InsertEvent";
		___rule_5.Check=@"";
		// Moves &path up to the parent and casts it to the application Field type. If the parent
		// is a field with ComplexType set, the insert fails with an error. If the parent is not a
		// Field at all, the cast yields nothing and the insert proceeds. The ExistingType check on
		// ComplexType changes, two rules further on, enforces the same exclusion from the other
		// side.
		___rule_5.Script=@"// check if the parent of this field is set to be an existing type
set &path = Parent(&path)
var #rec = load(&path)
set #rec = Cast(#rec, &root/Applications/Model/Field)
if (Exists(#rec)) then
	if (Exists(#rec/ComplexType)) then
		error ""You cannot add a subfield of a field that has an Existing Type set""
	end if  
end if

";
		___rule_5.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_5.ThrottleFilter=@"";
		___rule_5.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_5 = new ZenriNex.ActionConfig();
		___rule_5.Action = ___ac_5;
		___rule_5.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_5);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_6 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_6);
		___rule_6.Enabled=true;
		___rule_6.ActionName=@"Check SubTypes for Existing Type";
		___rule_6.Description=@"Check SubTypes for Existing Type";
		___rule_6.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ChangeEvent";
		___rule_6.Check=@"ComplexType";
		// This is the reverse check of the insert rule above. Setting a non-empty ComplexType is
		// refused while any rows exist under SubType. A field with three sub-fields must lose all
		// three before it can take an Existing Type, so a field never holds both.
		___rule_6.Script=@"if (Exists(#input/ComplexType) & #input/ComplexType != """") then
  var #countRec = load(&path/SubType)
  if (Count(#countRec) > 0) then
      error ""There are sub-fields in this record that must be removed before setting the Existing Type""
  end if
end if

";
		___rule_6.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_6.ThrottleFilter=@"";
		___rule_6.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_6 = new ZenriNex.ActionConfig();
		___rule_6.Action = ___ac_6;
		___rule_6.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_6);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_7 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_7);
		___rule_7.Enabled=true;
		___rule_7.ActionName=@"Validate Calculation Expression";
		___rule_7.Description=@"Validate Calculation Expression";
		___rule_7.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ChangeEvent";
		___rule_7.Check=@"Expression";
		// Strips '~' characters from the ends of Expression before validation. For example,
		// "~Price*Qty~" is validated as "Price*Qty". Any error raised by ValidateExpression aborts
		// the change.
		___rule_7.Script=@"call ValidateExpression(str:Trim(#input/Expression, ""~""))

";
		___rule_7.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_7.ThrottleFilter=@"";
		___rule_7.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_7 = new ZenriNex.ActionConfig();
		___rule_7.Action = ___ac_7;
		___rule_7.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_7);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_8 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_8);
		___rule_8.Enabled=true;
		___rule_8.ActionName=@"Check Dropdowns";
		___rule_8.Description=@"Check Dropdowns";
		___rule_8.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ChangeEvent";
		___rule_8.Check=@"DropdownList,UserForeignLink";
		// Reloads the stored record rather than trusting #input, so both link fields are seen even
		// when only one of them changed. Having both set is an error. Having either one set forces
		// DataType to ShortString, and the save is skipped when DataType already has that value.
		// For example, an Integer field given a dropdown becomes ShortString.
		___rule_8.Script=@"set #input = load(&path)
if ((Exists(#input/DropdownList)) & (Exists(#input/UserForeignLink))) then
   error ""You cannot specify both a dropdown list and a link""  
end if
if ((Exists(#input/DropdownList)) | (Exists(#input/UserForeignLink))) then
   if (#input/DataType!=""ShortString"") then
      set #input/DataType = ""ShortString""
      save #input
   end if
end if

";
		___rule_8.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_8.ThrottleFilter=@"";
		___rule_8.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_8 = new ZenriNex.ActionConfig();
		___rule_8.Action = ___ac_8;
		___rule_8.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_8);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_9 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_9);
		___rule_9.Enabled=true;
		___rule_9.ActionName=@"FT Form Ins";
		___rule_9.Description=@"FT Form Ins";
		___rule_9.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ChangeEvent";
		___rule_9.Check=@"DataType,Name";
		// Runs only when IsFormTrackSource() is true. For paths under "/ApproverFields" it loads
		// the enclosing FTRoute, registers a route form keyed by that route's RouteID with a blank
		// Name, and stops. Otherwise, a Folder or NestedRecord field first gets Special from
		// GetFTName and is saved without events, and then InsertFTForm is called. The two
		// identical DataType tests run in sequence, so Special is already stored before the form
		// is inserted.
		___rule_9.Script=@"if IsFormTrackSource() then
	// get the internal name
	if str:Contains(str:ToString(&path), ""/ApproverFields"") then
		var #app = load(ExtractPath(&path, &root/Applications/Model/Field/FTRoute))
		// remove the field and workflow entry...
		call RunPlugin(""FormTrack:InsertFTRouteForm"", &path, record ( Name="""", RouteID=#app/RouteID) )
		exit script
	end if
	
	var #input = load(&path with fields (Name, DataType))
		if (#input/DataType=""Folder"") or (#input/DataType=""NestedRecord"") then
			set #input/Special = RunPlugin(""FormTrack:GetFTName"", &path, null)
			save noevents #input
		end if

	if (#input/DataType=""Folder"") or (#input/DataType=""NestedRecord"") then
			// get the internal name
			call RunPlugin(""FormTrack:InsertFTForm"", &path, #input)
	end if

end if
";
		___rule_9.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_9.ThrottleFilter=@"";
		___rule_9.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_9 = new ZenriNex.ActionConfig();
		___rule_9.Action = ___ac_9;
		___rule_9.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_9);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_10 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_10);
		___rule_10.Enabled=true;
		___rule_10.ActionName=@"Important";
		___rule_10.Description=@"Important";
		// Two rules listen to this DeleteEvent: this guard and the RemWorkflow cleanup further on.
		___rule_10.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.DeleteEvent";
		___rule_10.Check=@"";
		// Acts only when the deleted path has length 3 and the request carries an "actioncontext"
		// parameter. The path is then re-read from that parameter and must also have length 3.
		// Deleting a top-level entry named "Users" or "StandingData" raises an error that blocks
		// the delete. A top-level entry named "Orders" is deleted normally.
		___rule_10.Script=@"if path:PathLength(&path)=3 and Exists(GetRequestParameter(""actioncontext"")) then
	var &path = GetPath(GetRequestParameter(""actioncontext""))
	if path:PathLength(&path)=3 then
		// top level
		var #p = load(&path)
		if #p/Name=""Users"" then
			error ""The Users tab is required to publish. Removing the tab will break the application.""
		end if
		if #p/Name=""StandingData"" then
			error ""The StandingData tab (aka the Configuration tab) is required to publish. Removing the tab will break the application.""
		end if
	end if
end if
";
		___rule_10.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_10.ThrottleFilter=@"";
		___rule_10.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_10 = new ZenriNex.ActionConfig();
		___rule_10.Action = ___ac_10;
		___rule_10.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_10);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_11 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_11);
		___rule_11.Enabled=true;
		___rule_11.ActionName=@"FT Name Change";
		___rule_11.Description=@"FT Name Change";
		// ValidateEvent fires while #input still holds the proposed values and the stored record
		// still holds the old ones, which is the comparison the script below depends on.
		___rule_11.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ValidateEvent";
		___rule_11.Check=@"DataType,Name";
		// Skips approver fields and inserts (the last path item has no ID predicate). It then
		// compares the stored Name and DataType with #input. Renaming a NestedRecord from "Orders"
		// to "Purchases" removes the form registered as "Orders". Changing a Folder to ShortString
		// also removes its form. The FT Form Ins rule, which watches the same two fields on
		// ChangeEvent, is what inserts a form for the new state.
		___rule_11.Script=@"if IsFormTrackSource() then
	if str:Contains(str:ToString(&path), ""/ApproverFields"") then
		exit script
	end if
	// an insert instead of an update?
	if NotExists(path:GetIDPredicate(path:GetLastPathItem(&path))) then
		exit script
	end if
	// get the internal name
	var #oldData = load(&path with fields (Name, DataType))
	if Exists(#input/Name) then
		
		if #oldData/DataType=""NestedRecord"" or #oldData/DataType=""Folder"" then
			if #oldData/Name != #input/Name then
				call RunPlugin(""FormTrack:RemoveFTForm"", &path, record (Name= #oldData/Name))
				// we also have to remove all the nested forms!
				// actually we can use Special instead - this holds the original name.
				//loop through load(all ClearPredicates(&path)[DataType=""NestedRecord""] below &path/SubType) as #frm
					//call RunPlugin(""FormTrack:RemoveFTForm"", GetPath(#frm), record (Name= #oldData/Name))
					// then re-insert it..
					
				//end loop
			end if
		end if
	end if
	if Exists(#input/DataType) then
		// if it used to be a nested record, but it is no longer, remove the FT forms
		if #oldData/DataType=""NestedRecord"" or #oldData/DataType=""Folder"" then
			if not(#input/DataType=""NestedRecord"" or #input/DataType=""Folder"") then
				call RunPlugin(""FormTrack:RemoveFTForm"", &path, record (Name= #oldData/Name))
			end if
		end if
	end if
end if
";
		___rule_11.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_11.ThrottleFilter=@"";
		___rule_11.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_11 = new ZenriNex.ActionConfig();
		___rule_11.Action = ___ac_11;
		___rule_11.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_11);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_12 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_12);
		___rule_12.Enabled=true;
		___rule_12.ActionName=@"Prep";
		___rule_12.Description=@"Prep";
		// PrepareEvent rules fill in default values on a new record and hand it back with "return
		// #input". This is why this rule and every other Prepare rule is typed DataDefinition.
		___rule_12.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.PrepareEvent";
		___rule_12.Check=@"";
		// Defaults DataType to NestedRecord for a record whose path contains neither "/Field[" nor
		// "/ScriptNestedType", as in a path ending in "/Model/Field". A path such as
		// ".../Model/Field[ID=x]/SubType" contains "/Field[" and keeps its own DataType, unless
		// the parent record is a Folder. Any child of a Folder is forced to NestedRecord.
		___rule_12.Script=@"if not(str:Contains(str:ToString(&path), ""/Field["")) and not(str:Contains(str:ToString(&path), ""/ScriptNestedType"")) then
	set #input/DataType = ""NestedRecord""
end if
var #rec = load(Parent(&path))
if GetVal(#rec, ""DataType"")=""Folder"" then
	set #input/DataType = ""NestedRecord""
end if
return #input
";
		___rule_12.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_12.ThrottleFilter=@"";
		___rule_12.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_12 = new ZenriNex.ActionConfig();
		___rule_12.Action = ___ac_12;
		___rule_12.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_12);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_13 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_13);
		___rule_13.Enabled=true;
		___rule_13.ActionName=@"FT After Del";
		___rule_13.Description=@"FT After Del";
		// PostDeleteEvent runs after the field is removed. The route data is read from the FTRoute
		// ancestor, whose path is still a prefix of &path.
		___rule_13.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.PostDeleteEvent";
		___rule_13.Check=@"";
		// This is the delete-side counterpart of the approver branch in FT Form Ins. It takes the
		// enclosing FTRoute's RouteID and asks the plugin to remove the matching route form,
		// sending a blank Name just as the insert does.
		___rule_13.Script=@"if IsFormTrackSource() then
	if str:Contains(str:ToString(&path), ""/ApproverFields"") then
		// remove the field and workflow entry...
		var #app = load(ExtractPath(&path, &root/Applications/Model/Field/FTRoute))
		call RunPlugin(""FormTrack:RemoveFTRouteForm"", &path, record (Name="""", RouteID=#app/RouteID ))
		exit script
	end if
end if
";
		___rule_13.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_13.ThrottleFilter=@"";
		___rule_13.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_13 = new ZenriNex.ActionConfig();
		___rule_13.Action = ___ac_13;
		___rule_13.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_13);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_14 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_14);
		___rule_14.Enabled=true;
		___rule_14.ActionName=@"RemWorkflow";
		___rule_14.Description=@"RemWorkflow";
		___rule_14.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.DeleteEvent";
		___rule_14.Check=@"";
		// Finds every workflow FieldsToSet entry below the parent whose FieldReference equals the
		// path being deleted, and deletes each one. A field used by two stages loses both
		// references, so no stage is left pointing at the removed field.
		___rule_14.Script=@"loop through load(all &path/Workflows/Stages/FieldsToSet[FieldReference=&path] below Parent(&path)) as #fs
	delete at GetPath(#fs)
end loop
";
		___rule_14.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_14.ThrottleFilter=@"";
		___rule_14.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_14 = new ZenriNex.ActionConfig();
		___rule_14.Action = ___ac_14;
		___rule_14.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_14);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_15 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_15);
		___rule_15.Enabled=true;
		___rule_15.ActionName=@"Workflow";
		___rule_15.Description=@"Workflow";
		// RecordMessagesEvent rules return text for display through "message" instead of changing
		// data.
		___rule_15.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.RecordMessagesEvent";
		___rule_15.Check=@"";
		// With no workflows, the hint appears only on an empty NestedRecord tab: no ComplexType
		// and no sub-fields. Otherwise the link targets the workflow list when there are several,
		// or the single workflow when there is one. With one workflow the text reads "You have 1
		// workflow on this tab. To access it". With three it reads "3 workflows" and "them".
		___rule_15.Script=@"var #cnt = Count(&path/Workflows)
if #cnt=0  then
	var #p = load(&path)
	if #p/DataType=""NestedRecord"" and NotExists(#p/ComplexType) and Count(&path/SubType)=0 then
		message ""Click 'Add Workflow' to create some workflow for this application tab.<brOr click 'Add Sub-Field' to add a field to the form.""
	end if
else
	if #cnt>1 then
		var #link =ViewLink(&path/Workflows)
	else
		var #link =ViewLink(GetPath(load(&path/Workflows with top 1)))
	end if
	message ""You have "" + #cnt + "" workflow"" + IIf(#cnt>1, ""s"", """") + "" on this tab. To access "" + IIf(#cnt=1, ""it"", ""them"") + "" <a href='"" + #link + ""'>click here</a>.""
end if
";
		___rule_15.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_15.ThrottleFilter=@"";
		___rule_15.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_15 = new ZenriNex.ActionConfig();
		___rule_15.Action = ___ac_15;
		___rule_15.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_15);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_16 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_16);
		___rule_16.Enabled=true;
		___rule_16.ActionName=@"Hidden Check";
		___rule_16.Description=@"Hidden Check";
		___rule_16.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ValidateEvent";
		___rule_16.Check=@"IsHidden";
		// Warns only for a stored record whose IsHidden goes from false to true, and only on a
		// top-level entry, meaning a path without "/SubType". Hiding a sub-field, or re-saving an
		// entry that is already hidden, gives no warning. The warning does not stop the change.
		___rule_16.Script=@"if path:IsRecord(&path) then
	var #p = load(&path with fields (IsHidden))
	if #p/IsHidden=false and #input/IsHidden and not(str:Contains(str:ToString(&path), ""/SubType"")) then
		warning ""Changing top-level entries to be hidden will remove any data in the tab after it is published.""
	end if
end if
";
		___rule_16.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_16.ThrottleFilter=@"";
		___rule_16.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_16 = new ZenriNex.ActionConfig();
		___rule_16.Action = ___ac_16;
		___rule_16.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_16);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_17 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_17);
		___rule_17.Enabled=true;
		___rule_17.ActionName=@"Unique Check";
		___rule_17.Description=@"Unique Check";
		___rule_17.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ValidateEvent";
		___rule_17.Check=@"IsUnique";
		// This mirrors the hidden check but applies only to sub-fields, where the path contains
		// "/SubType". It warns when IsUnique changes from false to true. Top-level entries are
		// never warned here.
		___rule_17.Script=@"if path:IsRecord(&path) then
	var #p = load(&path with fields (IsUnique))
	if #p/IsUnique=false and #input/IsUnique and (str:Contains(str:ToString(&path), ""/SubType"")) then
		warning ""Changing fields to be unique will remove corresponding duplicate entries in the list after it is published.""
	end if
end if
";
		___rule_17.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_17.ThrottleFilter=@"";
		___rule_17.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_17 = new ZenriNex.ActionConfig();
		___rule_17.Action = ___ac_17;
		___rule_17.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_17);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_18 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_18);
		___rule_18.Enabled=true;
		___rule_18.ActionName=@"CheckEn";
		___rule_18.Description=@"CheckEn";
		___rule_18.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinition.ChangeEvent";
		___rule_18.Check=@"EnableWhen";
		// Any EnableWhen text containing "#input" is treated as script and rejected. "Status=Open"
		// passes, while "#input/Status='Open'" raises the error.
		___rule_18.Script=@"if str:Contains(#input/EnableWhen, ""#input"") then
	error ""Enable When conditions must be simple: field=valule or field!=value, you cannot use DbfScript.""
end if";
		___rule_18.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_18.ThrottleFilter=@"";
		___rule_18.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_18 = new ZenriNex.ActionConfig();
		___rule_18.Action = ___ac_18;
		___rule_18.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_18);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_19 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_19);
		___rule_19.Enabled=true;
		___rule_19.ActionName=@"Set Title";
		___rule_19.Description=@"Set Title";
		// Bound to FTRoute records, which the FT rules above read RouteID from.
		___rule_19.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionFTRoute.ChangeEvent";
		___rule_19.Check=@"";
		// RouteName is cleared first, so a name from an earlier ApprovalBy choice cannot survive.
		// It is then taken from the display of User, Title or Group according to ApprovalBy. If
		// none applies, it falls back to the dropdown title of ApprovalBy. RouteID is the ID with
		// hyphens removed: "ab12-cd34" becomes "ab12cd34". The save raises no events, so this rule
		// does not call itself again.
		___rule_19.Script=@"var #p = load(&path)
set #p/RouteName = """"
if #p/ApprovalBy=""User"" then
	set #p/RouteName = GetDisplay(#p/User)
end if
if #p/ApprovalBy=""PersonWithTitle"" then
	set #p/RouteName = GetDisplay(#p/Title)
end if
if #p/ApprovalBy=""UserGroup"" then
	set #p/RouteName = GetDisplay(#p/Group)
end if
if NotExists(#p/RouteName) then
	set #p/RouteName = GetDropdownTitle(#p, ""ApprovalBy"")
end if
set #p/RouteID = str:Replace(#p/ID, ""-"", """")
save noevents #p
";
		___rule_19.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_19.ThrottleFilter=@"";
		___rule_19.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_19 = new ZenriNex.ActionConfig();
		___rule_19.Action = ___ac_19;
		___rule_19.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_19);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_20 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_20);
		___rule_20.Enabled=true;
		___rule_20.ActionName=@"Add Condition";
		___rule_20.Description=@"Add Condition";
		___rule_20.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionFTRouteConditions.InsertEvent";
		___rule_20.Check=@"Field,Operator,Value";
		// At least one of Field, Operator, Value or RequestorInXGroup must be present. If any of
		// the first three is given, all three are required. A condition with only
		// RequestorInXGroup passes. One with Field and Operator but no Value fails with the second
		// error.
		___rule_20.Script=@"if NotExists(#input/Field) and NotExists(#input/Operator) and NotExists(#input/Value) and NotExists(#input/RequestorInXGroup) then
	error ""For a Condition, it need to have value for at least one field""
end if


if Exists(#input/Field) or Exists(#input/Operator) or Exists(#input/Value) then
	if NotExists(#input/Field) or NotExists(#input/Operator) or NotExists(#input/Value) then
		error ""Field, Operator and Value is required for user-defined condition field""
	end if
	
	var #field = load(GetPath(#input/Field))
	log #input
end if";
		___rule_20.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_20.ThrottleFilter=@"";
		___rule_20.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_20 = new ZenriNex.ActionConfig();
		___rule_20.Action = ___ac_20;
		___rule_20.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_20);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_21 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_21);
		___rule_21.Enabled=true;
		___rule_21.ActionName=@"Validate Script";
		___rule_21.Description=@"Validate Script";
		___rule_21.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionFTRouteScripts.ChangeEvent";
		___rule_21.Check=@"Script,ScriptType";
		// The script is validated first, and only then is its presence checked. A
		// CalculateApprovers script is accepted only when the parent route's ApprovalBy is
		// "Script". For example, a route sending to "User" rejects that script type.
		___rule_21.Script=@"log ""Validate Script""

call ValidateScript(#input/Script)

if NotExists(#input/Script) then
	error ""You must enter the some scripts""
end if

var #route = load(Parent(&path))

log #route

if (#input/ScriptType = ""CalculateApprovers"") and (#route/ApprovalBy!=""Script"") then
	error ""For \""Calculate Approvers\"" script type, the Send To value of this Route must be \""Script\""""
	//error ""This Route already has some Approvers. Please select other Script Type""
end if

";
		___rule_21.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_21.ThrottleFilter=@"";
		___rule_21.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_21 = new ZenriNex.ActionConfig();
		___rule_21.Action = ___ac_21;
		___rule_21.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_21);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_22 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_22);
		___rule_22.Enabled=true;
		___rule_22.ActionName=@"Prepare";
		___rule_22.Description=@"Prepare";
		___rule_22.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionFTFormSettings.PrepareEvent";
		___rule_22.Check=@"";
		// Instead of building a blank record, this rule returns the first existing FTFormSettings
		// row. Item extracts that single record from the one-row result.
		___rule_22.Script=@"log ""Prepare""
var #p = load(&path/FTFormSettings with top 1)
set #p = Item(#p, 1)
return #p
";
		___rule_22.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_22.ThrottleFilter=@"";
		___rule_22.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_22 = new ZenriNex.ActionConfig();
		___rule_22.Action = ___ac_22;
		___rule_22.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_22);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_23 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_23);
		___rule_23.Enabled=true;
		___rule_23.ActionName=@"Validate Script";
		___rule_23.Description=@"Validate Script";
		// This and the next rule both listen to ChangeEvent on event definitions. One validates
		// the script text, and the other checks that the script fits the handler type.
		___rule_23.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionEvent.ChangeEvent";
		___rule_23.Check=@"Script";
		___rule_23.Script=@"call ValidateScript(#input/Script)";
		___rule_23.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_23.ThrottleFilter=@"";
		___rule_23.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_23 = new ZenriNex.ActionConfig();
		___rule_23.Action = ___ac_23;
		___rule_23.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_23);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_24 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_24);
		___rule_24.Enabled=true;
		___rule_24.ActionName=@"Check Empty Script";
		___rule_24.Description=@"Check Empty Script";
		___rule_24.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionEvent.ChangeEvent";
		___rule_24.Check=@"HandlerType";
		// Reloads the stored event so HandlerType and Script are checked together. A DbfScript
		// handler must have a script, and any other handler must not have one. A code handler that
		// still carries leftover script text is therefore rejected.
		___rule_24.Script=@"set #input = load(&path)
if ((#input/HandlerType==""DbfScript"") & (NotExists(#input/Script))) then
   error ""For a scripted event, you must specify a script""
end if
if ((#input/HandlerType!=""DbfScript"") & (Exists(#input/Script))) then
   error ""For a code-handled event, you cannot specify a script""
end if
  
";
		___rule_24.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_24.ThrottleFilter=@"";
		___rule_24.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_24 = new ZenriNex.ActionConfig();
		___rule_24.Action = ___ac_24;
		___rule_24.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_24);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_25 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_25);
		___rule_25.Enabled=true;
		___rule_25.ActionName=@"Validate Script";
		___rule_25.Description=@"Validate Script";
		___rule_25.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionTypeServicesActions.ChangeEvent";
		___rule_25.Check=@"Script";
		___rule_25.Script=@"call ValidateScript(#input/Script)";
		___rule_25.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_25.ThrottleFilter=@"";
		___rule_25.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_25 = new ZenriNex.ActionConfig();
		___rule_25.Action = ___ac_25;
		___rule_25.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_25);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_26 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_26);
		___rule_26.Enabled=true;
		___rule_26.ActionName=@"Validate";
		___rule_26.Description=@"Validate";
		// Check is empty here, so the script is validated on any change to the record, not only
		// when the Script field changes.
		___rule_26.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionTypeServicesActionsPrepareScript.ChangeEvent";
		___rule_26.Check=@"";
		___rule_26.Script=@"call ValidateScript(#input/Script)";
		___rule_26.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_26.ThrottleFilter=@"";
		___rule_26.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_26 = new ZenriNex.ActionConfig();
		___rule_26.Action = ___ac_26;
		___rule_26.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_26);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_27 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_27);
		___rule_27.Enabled=true;
		___rule_27.ActionName=@"Validate";
		___rule_27.Description=@"Validate";
		___rule_27.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionTypeServicesActionsInlineScript.ChangeEvent";
		___rule_27.Check=@"";
		___rule_27.Script=@"call ValidateScript(#input/Script)
";
		___rule_27.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_27.ThrottleFilter=@"";
		___rule_27.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_27 = new ZenriNex.ActionConfig();
		___rule_27.Action = ___ac_27;
		___rule_27.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_27);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_28 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_28);
		___rule_28.Enabled=true;
		___rule_28.ActionName=@"Update Internal Name";
		___rule_28.Description=@"Update Internal Name";
		___rule_28.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.ChangeEvent";
		___rule_28.Check=@"Title";
		// Derives InternalName from Title and saves it. That save is what the AddStateField rule
		// watches through its "InternalName" Check. The Remove Existing State Field rule, on
		// UpdateEvent, deletes the field built from the previous InternalName.
		___rule_28.Script=@"set #input/InternalName = MakeID(#input/Title)
save #input

";
		___rule_28.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_28.ThrottleFilter=@"";
		___rule_28.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_28 = new ZenriNex.ActionConfig();
		___rule_28.Action = ___ac_28;
		___rule_28.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_28);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_29 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_29);
		___rule_29.Enabled=true;
		___rule_29.ActionName=@"Update Features";
		___rule_29.Description=@"Update Features";
		___rule_29.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.ChangeEvent";
		___rule_29.Check=@"Assignable,AuditTrail,Version";
		// Keeps the Features record of the enclosing application Field in step with the workflow.
		// The record is created and reloaded if missing. AuditTrail is copied into
		// SupportAuditTrail and Assignable into IsATask, and each is written only when it differs.
		// Version2 also sets Assignable to "Yes".
		___rule_29.Script=@"set #input = load(&path)
var &fieldPath = ExtractPath(&path, &root/Applications/Model/Field)
var #features = load(&fieldPath/Features)
if (NotExists(#features)) then
  set #features = new record for &fieldPath/Features
  insert #features at &fieldPath/Features
  set #features = load(&fieldPath/Features)
end if
if (#features/SupportAuditTrail != #input/AuditTrail) then
	set #features/SupportAuditTrail = #input/AuditTrail
end if
if (#features/IsATask != #input/Assignable) then
	set #features/IsATask = #input/Assignable
end if
if (#input/Version=""Version2"") then
	set #features/Assignable = ""Yes""
end if
save #features
if (#input/Version=""Version2"") then
	if Count(GetPath(#features)/AssignmentOptions)=0 then
		insert record ( Notify=true, AssignButton=""WhatsNextOnly"" ) at GetPath(#features)/AssignmentOptions
	end if
	//var #rec = record ( Name=""WorkflowHistory"", Title=""Workflow History"", DataType=""NestedRecord"", IsHidden=true ) 
	//insert #rec at Parent(&path)/SubType
	
end if

";
		___rule_29.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_29.ThrottleFilter=@"";
		___rule_29.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_29 = new ZenriNex.ActionConfig();
		___rule_29.Action = ___ac_29;
		___rule_29.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_29);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_30 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_30);
		___rule_30.Enabled=true;
		___rule_30.ActionName=@"SetReadOnly";
		___rule_30.Description=@"SetReadOnly";
		___rule_30.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.ChangeEvent";
		___rule_30.Check=@"DisableOtherEditing";
		// First deletes every existing DisallowUserEdit, DisallowUserCreate and DisallowUserDelete
		// flag on the parent. When DisableOtherEditing is true, it then inserts one of each again.
		// Clearing first means switching the option on twice still leaves three flags, and
		// switching it off leaves none. Insert errors are suppressed, so a failed insert does not
		// stop the change.
		___rule_30.Script=@"loop through load(Parent(&path)/Flags) as #flag
	if (#flag/FlagType=""DisallowUserEdit"") | (#flag/FlagType=""DisallowUserCreate"") | (#flag/FlagType=""DisallowUserDelete"") then
		delete at GetPath(#flag)
	end if
end loop
if #input/DisableOtherEditing then
	// add flags to disable...
	var #flag = new record for Parent(&path)/Flags
	set #flag/ID = NewGuid()
	set #flag/FlagType = ""DisallowUserEdit""
	[suppress errors] insert #flag at Parent(&path)/Flags
	set #flag/FlagType = ""DisallowUserCreate""
	[suppress errors] insert new #flag at Parent(&path)/Flags
	set #flag/FlagType = ""DisallowUserDelete""
	[suppress errors] insert new #flag at Parent(&path)/Flags
end if
";
		___rule_30.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_30.ThrottleFilter=@"";
		___rule_30.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_30 = new ZenriNex.ActionConfig();
		___rule_30.Action = ___ac_30;
		___rule_30.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_30);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_31 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_31);
		___rule_31.Enabled=true;
		___rule_31.ActionName=@"AddStateField";
		___rule_31.Description=@"AddStateField";
		___rule_31.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.ChangeEvent";
		___rule_31.Check=@"InternalName";
		// Exits when InternalName is empty. Otherwise it adds a calculated sub-field named
		// InternalName + "State", so "Approval" gives "ApprovalState". With more than one workflow
		// the title includes the workflow title, as in "Approval State". With a single workflow
		// the title is just "State". ShowState decides whether the new field is visible.
		___rule_31.Script=@"// add the workflow state field now...
var #wf = load(&path)
if NotExists(#wf/InternalName) then
	exit script
end if
var #name = #wf/InternalName + ""State""
var #field = new record for Parent(&path)/SubType
set #field/ID = NewGuid()
set #field/Name = #name
set #field/IsCalculated = true
// is there more than 1 workflow?
if Count(ClearPredicates(&path))>1 then
	set #field/Title = #wf/Title + "" State""
else
	set #field/Title = ""State""
end if
if not #wf/ShowState then
	set #field/Hidden = true
end if
insert #field at Parent(&path)/SubType
";
		___rule_31.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_31.ThrottleFilter=@"";
		___rule_31.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_31 = new ZenriNex.ActionConfig();
		___rule_31.Action = ___ac_31;
		___rule_31.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_31);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_32 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_32);
		___rule_32.Enabled=true;
		___rule_32.ActionName=@"Remove Existing State Field";
		___rule_32.Description=@"Remove Existing State Field";
		// Uses UpdateEvent so the stored record still holds the old Title and InternalName while
		// #input holds the new Title.
		___rule_32.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.UpdateEvent";
		___rule_32.Check=@"Title";
		// When the title changes, deletes the sub-field named from the old InternalName, such as
		// "ApprovalState". The InternalName is then recomputed and AddStateField creates the
		// replacement, so the state field follows the rename.
		___rule_32.Script=@"var #wf = load(&path)
// remove the existing field...
if #wf/Title !=  #input/Title then
  if Exists(#wf/InternalName) then
	  log ""Deleting "" + #wf/InternalName + "" with input title of '"" + #input/Title + ""' and wf title of '"" + #wf/Title +""'""
		delete at Parent(&path)/SubType[Name=#wf/InternalName + ""State""]
	end if
end if
";
		___rule_32.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_32.ThrottleFilter=@"";
		___rule_32.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_32 = new ZenriNex.ActionConfig();
		___rule_32.Action = ___ac_32;
		___rule_32.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_32);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_33 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_33);
		___rule_33.Enabled=true;
		___rule_33.ActionName=@"Add Originator";
		___rule_33.Description=@"Add Originator";
		___rule_33.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.InsertEvent";
		___rule_33.Check=@"AddOriginator";
		// Always builds the Originator field. AddOriginator only controls IsHidden, so unticking
		// the option hides the field rather than skipping it. The field is calculated with a
		// default of "=Environment.UserName". Its Position of 99999999 is far above ordinary
		// positions. It is inserted only when no sub-field named Originator exists yet, and insert
		// errors are suppressed.
		___rule_33.Script=@"// add a field for originator
var #field = new record for ""FieldDefinition""
set #field/Name = ""Originator""
set #field/IsCalculated = true
set #field/DefaultValue = ""=Environment.UserName""
set #field/Position = 99999999
set #field/IsHidden = not(#input/AddOriginator)
if NotExists(load(Parent(&path)/SubType[Name=#field/Name])) then
	[suppress errors] insert #field at Parent(&path)/SubType
end if
";
		___rule_33.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_33.ThrottleFilter=@"";
		___rule_33.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_33 = new ZenriNex.ActionConfig();
		___rule_33.Action = ___ac_33;
		___rule_33.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_33);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_34 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_34);
		___rule_34.Enabled=true;
		___rule_34.ActionName=@"Prepare";
		___rule_34.Description=@"Prepare";
		___rule_34.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.PrepareEvent";
		___rule_34.Check=@"";
		// Defaults Title to the record's own Title, or its Name when Title is empty, and starts
		// new workflows on "Version2".
		___rule_34.Script=@"var #r = load(&path)
set #input/Title = IIf(Exists(#r/Title), #r/Title, #r/Name)
set #input/Version = ""Version2""
return #input
";
		___rule_34.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_34.ThrottleFilter=@"";
		___rule_34.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_34 = new ZenriNex.ActionConfig();
		___rule_34.Action = ___ac_34;
		___rule_34.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_34);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_35 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_35);
		___rule_35.Enabled=true;
		___rule_35.ActionName=@"Change Originator";
		___rule_35.Description=@"Change Originator";
		___rule_35.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.UpdateEvent";
		___rule_35.Check=@"AddOriginator";
		// Loads the first sub-field named "Originator" and sets IsHidden to the inverse of
		// AddOriginator. The Originator field itself is created once, by the Add Originator rule
		// on insert.
		___rule_35.Script=@"// update the originator 
var #field = load(Parent(&path)/SubType[Name=""Originator""] with top 1)
set #field/IsHidden = not(#input/AddOriginator)
save #field
";
		___rule_35.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_35.ThrottleFilter=@"";
		___rule_35.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_35 = new ZenriNex.ActionConfig();
		___rule_35.Action = ___ac_35;
		___rule_35.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_35);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_36 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_36);
		___rule_36.Enabled=true;
		___rule_36.ActionName=@"Check Condition";
		___rule_36.Description=@"Check Condition";
		___rule_36.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.ChangeEvent";
		___rule_36.Check=@"Condition";
		// Errors raised by ValidateExpression get the "Error in workflow condition" prefix, so the
		// user can tell which expression failed.
		___rule_36.Script=@"on error prefix ""Error in workflow condition""
call ValidateExpression(#input/Condition)
";
		___rule_36.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_36.ThrottleFilter=@"";
		___rule_36.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_36 = new ZenriNex.ActionConfig();
		___rule_36.Action = ___ac_36;
		___rule_36.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_36);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_37 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_37);
		___rule_37.Enabled=true;
		___rule_37.ActionName=@"Check Version";
		___rule_37.Description=@"Check Version";
		___rule_37.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.UpdateEvent";
		___rule_37.Check=@"Version";
		// Any update that touches Version produces this warning. Nothing in the script compares
		// the old and new values.
		___rule_37.Script=@"warning ""It's not recommended changing the workflow engine version unless you have a plan to migrate old workflow items over. Please contact support for more details. Click Back to abort this change, or OK to continue.""
";
		___rule_37.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_37.ThrottleFilter=@"";
		___rule_37.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_37 = new ZenriNex.ActionConfig();
		___rule_37.Action = ___ac_37;
		___rule_37.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_37);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_38 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_38);
		___rule_38.Enabled=true;
		___rule_38.ActionName=@"NoPublish";
		___rule_38.Description=@"NoPublish";
		___rule_38.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.RecordMessagesEvent";
		___rule_38.Check=@"";
		// Picks hints from the current state. An application with no ChangeLog entries gets the
		// publish hint. A workflow with no stages gets the getting-started hint. If the first
		// stage has 0 sub-stages, the user is told to add a choice. With exactly 1 sub-stage, the
		// user is told to add more. With 2 or more sub-stages, no stage hint is shown.
		___rule_38.Script=@"var &app = ExtractPath(&path, &root/Applications)
if Count(&app/ChangeLog)=0 then
	message ""When you're ready, <a target=_blank href='http://support.welrirel.example/818,Page,PublishingtheApplication,KB.aspx'>publish your application</a> to try it out.""
end if
if Count(&path/Stages)=0 then
	message ""To get started click 'Add Entry Button' in the 'Workflow' box, and put in the details of your first workflow stage. This will be the entry form that <b>starts</b> your workflow, usually the request form.""
else
	// what if there's just one stage?
	var #st = load(&path/Stages with top 1)
	if Count(GetPath(#st)/SubStages)=0 then
		message ""Great, you have your first entry stage! Now you can add options underneath that (eg. Approve and Reject) by hovering the cursor over the first stage and clicking 'Add Choice'.""
	end if
	if Count(GetPath(#st)/SubStages)=1 then
		message ""You can add more options underneath a stage (eg. Approve and Reject) by hovering the cursor over the stage and clicking 'Add Choice' again.""
	end if
end if
";
		___rule_38.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_38.ThrottleFilter=@"";
		___rule_38.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_38 = new ZenriNex.ActionConfig();
		___rule_38.Action = ___ac_38;
		___rule_38.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_38);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_39 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_39);
		___rule_39.Enabled=true;
		___rule_39.ActionName=@"Kanban";
		___rule_39.Description=@"Kanban";
		___rule_39.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflows.ChangeEvent";
		___rule_39.Check=@"ShowKanbanView";
		// Switching ShowKanbanView off sets KanbanView to false and stops. Switching it on sets
		// true and inserts a KanbanOptions record grouped by the workflow's state field,
		// InternalName + "State". That is the field the AddStateField rule creates. It exits
		// before inserting if InternalName is empty. No existing options record is looked for, so
		// each switch to true inserts another one.
		___rule_39.Script=@"var #feat = load(Parent(&path)/Features with top 1)
if NotExists(#feat) then
	var #feat = new record for &path/Features
	insert #feat at Parent(&path)/Features
end if
if not(#input/ShowKanbanView) then
	set #feat/KanbanView = false
	save #feat
	exit script
end if

set #feat/KanbanView = true
save #feat
var #kb = new record for GetPath(#feat)/KanbanOptions
var #wf = load(&path)
if NotExists(#wf/InternalName) then
	exit script
end if
var #name = #wf/InternalName + ""State""
set #kb/GroupByField = MakeLink(null, Parent(&path)/SubType[Name=#name])
insert #kb at GetPath(#feat)/KanbanOptions
";
		___rule_39.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_39.ThrottleFilter=@"";
		___rule_39.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_39 = new ZenriNex.ActionConfig();
		___rule_39.Action = ___ac_39;
		___rule_39.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_39);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_40 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_40);
		___rule_40.Enabled=true;
		___rule_40.ActionName=@"Set Internal Name";
		___rule_40.Description=@"Set Internal Name";
		___rule_40.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStages.ChangeEvent";
		___rule_40.Check=@"StageTitle";
		// Recomputes InternalName from StageTitle unless OverrideInternalName is set, so a
		// hand-chosen internal name survives title edits.
		___rule_40.Script=@"var #stage = load(&path)
if not #stage/OverrideInternalName then
	set #input/InternalName = MakeID(#input/StageTitle)
	save #input
end if


";
		___rule_40.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_40.ThrottleFilter=@"";
		___rule_40.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_40 = new ZenriNex.ActionConfig();
		___rule_40.Action = ___ac_40;
		___rule_40.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_40);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_41 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_41);
		___rule_41.Enabled=true;
		___rule_41.ActionName=@"Set Next Action";
		___rule_41.Description=@"Set Next Action";
		___rule_41.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStages.ChangeEvent";
		___rule_41.Check=@"IsButton";
		// When the parent record is itself a stage, the child's IsButton sets the parent's Type.
		// True gives UserDecision and false gives AutoDecision. With several children, the last
		// one changed decides. A top-level stage has no stage parent and changes nothing.
		___rule_41.Script=@"// get the parent stage...
var #stage = load(&path)
var #pstage = load(Parent(&path))
if Exists(Cast(#pstage, &path)) then
	if #stage/IsButton then
		set #pstage/Type = ""UserDecision""
	else
		set #pstage/Type = ""AutoDecision""
	end if
	save #pstage
end if";
		___rule_41.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_41.ThrottleFilter=@"";
		___rule_41.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_41 = new ZenriNex.ActionConfig();
		___rule_41.Action = ___ac_41;
		___rule_41.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_41);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_42 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_42);
		___rule_42.Enabled=true;
		___rule_42.ActionName=@"Check Condition";
		___rule_42.Description=@"Check Condition";
		___rule_42.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStages.ChangeEvent";
		___rule_42.Check=@"Condition";
		___rule_42.Script=@"on error prefix ""Error in condition""

call ValidateExpression(#input/Condition)
";
		___rule_42.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_42.ThrottleFilter=@"";
		___rule_42.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_42 = new ZenriNex.ActionConfig();
		___rule_42.Action = ___ac_42;
		___rule_42.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_42);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_43 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_43);
		___rule_43.Enabled=true;
		___rule_43.ActionName=@"Check Unique";
		___rule_43.Description=@"Check Unique";
		___rule_43.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStages.ChangeEvent";
		___rule_43.Check=@"InternalName";
		// Warns when InternalName is longer than 45 characters, so 46 characters prompts and 45
		// does not. Uniqueness is checked against every stage, at any depth, below the same
		// workflow, and the stage's own path is skipped. Two "Approve" stages in one workflow
		// raise an error, while the same name in two different workflows is allowed.
		___rule_43.Script=@"var #stageName = #input/InternalName
if str:Length(#stageName)>45 then
	warning ""It's recommended to keep workflow stage names under 45 characters. Proceed anyway?""
end if
var &wfPath = ExtractPath(&path, &root/Applications/Model/Field/Workflows)
var #stl = load(all &root/Applications/Model/Field/Workflows/Stages[InternalName=#stageName] below &wfPath)
loop through #stl as #st
	if GetPath(#st)!=&path then
		error ""The stage name "" + #stageName + "" is already defined, please choose another name""
	end if
end loop
";
		___rule_43.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_43.ThrottleFilter=@"";
		___rule_43.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_43 = new ZenriNex.ActionConfig();
		___rule_43.Action = ___ac_43;
		___rule_43.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_43);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_44 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_44);
		___rule_44.Enabled=true;
		___rule_44.ActionName=@"Setup";
		___rule_44.Description=@"Setup";
		___rule_44.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStages.PrepareEvent";
		___rule_44.Check=@"";
		// Applies only when the new record is a sub-stage of another stage. If RestrictToRole1 is
		// empty, it is copied from the parent's first existing sub-stage, so new choices inherit
		// their sibling's role. The record is returned only in that branch.
		___rule_44.Script=@"var #par = load(Parent(&path))
if GetCType(GetPath(#par))=""FieldDefinitionWorkflowsStages"" then
	if NotExists(#input/RestrictToRole1)	 then
		var #sub = load(GetPath(#par)/SubStages with top 1)
		if Exists(#sub) then
			set #input/RestrictToRole1 = #sub/RestrictToRole1
			return #input
		end if
	end if
end if
";
		___rule_44.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_44.ThrottleFilter=@"";
		___rule_44.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_44 = new ZenriNex.ActionConfig();
		___rule_44.Action = ___ac_44;
		___rule_44.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_44);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_45 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_45);
		___rule_45.Enabled=true;
		___rule_45.ActionName=@"Check first stage";
		___rule_45.Description=@"Check first stage";
		___rule_45.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStages.InsertEvent";
		___rule_45.Check=@"";
		___rule_45.Script=@"//if not(str:Contains(str:ToString(&path), ""SubStages"")) then
//	if Count(&path/FieldsToSet)=0 then
//		warning ""Usually the first entry stage in the workflow will have some input fields. Continue anyway?""
//	end if	
//end if";
		___rule_45.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_45.ThrottleFilter=@"";
		___rule_45.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_45 = new ZenriNex.ActionConfig();
		___rule_45.Action = ___ac_45;
		___rule_45.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_45);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_46 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_46);
		___rule_46.Enabled=true;
		___rule_46.ActionName=@"Create Fields";
		___rule_46.Description=@"Create Fields";
		___rule_46.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStagesFieldsToSet.ChangeEvent";
		___rule_46.Check=@"SubRecordName,TitleOverride";
		// Does nothing when StoreValue is false or FieldReference is already set. This makes the
		// rule safe to run again after its own save. A SubRecordName first selects or creates a
		// LongList NestedRecord sub-field and moves &recPath into it. TitleOverride is then
		// matched against existing sub-fields by Name or Title and linked, or else a new sub-field
		// is created from the New* values. For example, "Amount" with no match creates an Amount
		// field and links FieldReference to it.
		___rule_46.Script=@"set #input = load(&path)
if Not(#input/StoreValue) then
  // if we are not storing the field, then do not create the existing field at all
  exit script
end if

if (NotExists(#input/FieldReference)) then
  // is there an existing field called this?
  var &recPath = ExtractPath(&path, &root/Applications/Model/Field)
  if (Exists(#input/SubRecordName)) then
     // does the sub record exist?
     var #subRecName = str:GetIdentifier(#input/SubRecordName)
     var #subrec = load(&recPath/SubType[Name=#subRecName])
     if (Exists(#subrec)) then
        set &recPath = PathOfNode(#subrec)
     else
        // the sub record does NOT exist, so we create it now
        var #newSubRec = new record for &recPath/SubType
        set #newSubRec/DataType = ""NestedRecord""
        set #newSubRec/ListType = ""LongList""
        set #newSubRec/Name = #input/SubRecordName
        insert #newSubRec at &recPath/SubType
        set &recPath = PathOfNode(#newSubRec)
     end if
   set #input/SubRecordName = """"
  end if


  var #rec = load(&recPath/SubType[Name:a=#input/TitleOverride, Title:a=#input/TitleOverride])
  if (Exists(#rec)) then
    set #input/FieldReference = MakeLink(#input/TitleOverride, PathForNode(#rec))
    set #input/TitleOverride = """"
    save #input
  else
    // doesn't exist, so add a new field
     var #newrec = new record for &recPath/SubType
    set #newrec/DataType = #input/NewFieldType
    set #newrec/GroupTitle = #input/NewGroupTitle
    set #newrec/Name = #input/TitleOverride
		set #newrec/UserForeignLink = #input/UserForeignLink
    insert #newrec at &recPath/SubType
    
    set #input/FieldReference = MakeLink(#input/TitleOverride, PathForNode(#newrec))
    set #input/TitleOverride = """"
    save #input
  end if
end if

";
		___rule_46.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_46.ThrottleFilter=@"";
		___rule_46.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_46 = new ZenriNex.ActionConfig();
		___rule_46.Action = ___ac_46;
		___rule_46.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_46);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_47 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_47);
		___rule_47.Enabled=true;
		___rule_47.ActionName=@"UpdateType";
		___rule_47.Description=@"UpdateType";
		// InLineChangeEvent fires as values are edited inline, and this rule returns #input to
		// refresh the form. It is typed DataDefinition like the Prepare rules.
		___rule_47.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStagesFieldsToSet.InLineChangeEvent";
		___rule_47.Check=@"";
		// Mirrors the referenced field's DataType into NewFieldType, so the form shows the type of
		// the field actually chosen.
		___rule_47.Script=@"if Exists(#input/FieldReference) then
	set #input/NewFieldType = #input/FieldReference/DataType
end if
return #input
";
		___rule_47.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_47.ThrottleFilter=@"";
		___rule_47.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_47 = new ZenriNex.ActionConfig();
		___rule_47.Action = ___ac_47;
		___rule_47.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_47);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_48 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_48);
		___rule_48.Enabled=true;
		___rule_48.ActionName=@"Check Mand";
		___rule_48.Description=@"Check Mand";
		___rule_48.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStagesFieldsToSet.InsertEvent";
		___rule_48.Check=@"";
		// An insert needs either a TitleOverride or a FieldReference. These are the two inputs the
		// Create Fields rule turns into a linked field.
		___rule_48.Script=@"if NotExists(#input/TitleOverride) and NotExists(#input/FieldReference) then
	error ""Must specify a field name (or existing field)""
end if";
		___rule_48.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_48.ThrottleFilter=@"";
		___rule_48.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_48 = new ZenriNex.ActionConfig();
		___rule_48.Action = ___ac_48;
		___rule_48.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_48);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_49 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_49);
		___rule_49.Enabled=true;
		___rule_49.ActionName=@"Validate Script";
		___rule_49.Description=@"Validate Script";
		___rule_49.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStagesScript.ChangeEvent";
		___rule_49.Check=@"Script";
		___rule_49.Script=@"call ValidateScript(#input/Script)";
		___rule_49.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_49.ThrottleFilter=@"";
		___rule_49.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_49 = new ZenriNex.ActionConfig();
		___rule_49.Action = ___ac_49;
		___rule_49.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_49);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_50 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_50);
		___rule_50.Enabled=true;
		___rule_50.ActionName=@"Validate Script";
		___rule_50.Description=@"Validate Script";
		___rule_50.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStagesPrepareScript.ChangeEvent";
		___rule_50.Check=@"Script";
		___rule_50.Script=@"call ValidateScript(#input/Script)";
		___rule_50.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_50.ThrottleFilter=@"";
		___rule_50.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_50 = new ZenriNex.ActionConfig();
		___rule_50.Action = ___ac_50;
		___rule_50.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_50);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_51 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_51);
		___rule_51.Enabled=true;
		___rule_51.ActionName=@"Validate Script";
		___rule_51.Description=@"Validate Script";
		___rule_51.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStagesInlineScript.ChangeEvent";
		___rule_51.Check=@"Script";
		___rule_51.Script=@"call ValidateScript(#input/Script)";
		___rule_51.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_51.ThrottleFilter=@"";
		___rule_51.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_51 = new ZenriNex.ActionConfig();
		___rule_51.Action = ___ac_51;
		___rule_51.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_51);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_52 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_52);
		___rule_52.Enabled=true;
		___rule_52.ActionName=@"Check";
		___rule_52.Description=@"Check";
		___rule_52.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionWorkflowsStagesAssignmentScript.ChangeEvent";
		___rule_52.Check=@"";
		// This is the same ValidateScript call as the Validate Script rules above, but with an
		// empty Check, so it runs on any change.
		___rule_52.Script=@"call ValidateScript(#input/Script)
";
		___rule_52.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_52.ThrottleFilter=@"";
		___rule_52.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_52 = new ZenriNex.ActionConfig();
		___rule_52.Action = ___ac_52;
		___rule_52.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_52);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_53 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_53);
		___rule_53.Enabled=true;
		___rule_53.ActionName=@"Validate Name";
		___rule_53.Description=@"Validate Name";
		___rule_53.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionNotifications.ChangeEvent";
		___rule_53.Check=@"";
		// ValidateIdentifier decides the name test. The error text says a name with spaces or a
		// leading digit is rejected.
		___rule_53.Script=@"if (Not(ValidateIdentifier(#input/Name))) then
    error ""The notification name cannot contain spaces or start with a number""  
end if
";
		___rule_53.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_53.ThrottleFilter=@"";
		___rule_53.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_53 = new ZenriNex.ActionConfig();
		___rule_53.Action = ___ac_53;
		___rule_53.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_53);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_54 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_54);
		___rule_54.Enabled=true;
		___rule_54.ActionName=@"Set Up Tasks";
		___rule_54.Description=@"Set Up Tasks";
		___rule_54.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionFeatures.ChangeEvent";
		// Hands IsATask changes to a handler. IsATask is also written by the Update Features rule
		// when it copies Assignable across.
		___rule_54.Check=@"IsATask";
		___rule_54.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_54.ThrottleFilter=@"";
		___rule_54.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_54 = new ZenriNex.ActionConfig();
		___ac_54.TargetObject=@"Code_DbfSupportMod.SelectedMethods.ProcessFeatureTasksChange";
		___rule_54.Action = ___ac_54;
		___rule_54.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.ProcessFeatureTasksChange";
		___rule_54.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.ProcessFeatureTasksChange";
		___rule_54.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_54);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_55 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_55);
		___rule_55.Enabled=true;
		___rule_55.ActionName=@"Setup Signature";
		___rule_55.Description=@"Setup Signature";
		___rule_55.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionFeatures.ChangeEvent";
		___rule_55.Check=@"RequiresDigitalSignature";
		// Ticking RequiresDigitalSignature inserts a hidden MemoString sub-field named "Signature"
		// that carries one DigitalSignature flag. Unticking it deletes every sub-field named
		// "Signature". The insert does not check for an existing Signature field first.
		___rule_55.Script=@"if #input/RequiresDigitalSignature then
	var #field = NewRecord()
	set #field/Title = ""Signature""
	set #field/Name = ""Signature""
	set #field/DataType = ""MemoString""
	set #field/IsHidden = true
	var #flag = NewRecord()
	set #flag/FlagType = ""DigitalSignature""
	set #field/Flags = NewList()
	add #flag to #field/Flags
	insert #field at Parent(&path)/SubType
else
	delete at Parent(&path)/SubType[Name=""Signature""]
end if
";
		___rule_55.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_55.ThrottleFilter=@"";
		___rule_55.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_55 = new ZenriNex.ActionConfig();
		___rule_55.Action = ___ac_55;
		___rule_55.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_55);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_56 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_56);
		___rule_56.Enabled=true;
		___rule_56.ActionName=@"None";
		___rule_56.Description=@"None";
		___rule_56.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionFeatures.ListMessagesEvent";
		___rule_56.Check=@"";
		// Shown on the Features list view only when it has 0 entries. The link it builds creates a
		// new entry at the same path.
		___rule_56.Script=@"if Count(&path)=0 then
	message ""Click <a href='"" + CreateLink(&path, null) + ""'>here</a> to add features to this type.""
end if";
		___rule_56.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_56.ThrottleFilter=@"";
		___rule_56.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_56 = new ZenriNex.ActionConfig();
		___rule_56.Action = ___ac_56;
		___rule_56.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_56);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_57 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_57);
		___rule_57.Enabled=true;
		___rule_57.ActionName=@"VersionControlAssigned";
		___rule_57.Description=@"VersionControlAssigned";
		___rule_57.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionFeatures.ChangeEvent";
		___rule_57.Check=@"SupportsVersionControl";
		// Turning SupportsVersionControl on also sets Assignable to "Yes" on the stored record.
		// Turning it off leaves Assignable unchanged.
		___rule_57.Script=@"if #input/SupportsVersionControl then
	var #rec = load(&path)
	set #rec/Assignable = ""Yes""
	save #rec
	message ""Record is now assignable.""
end if
";
		___rule_57.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_57.ThrottleFilter=@"";
		___rule_57.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_57 = new ZenriNex.ActionConfig();
		___rule_57.Action = ___ac_57;
		___rule_57.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_57);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_58 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_58);
		___rule_58.Enabled=true;
		// This rule has no name or script. Its work is done by the inline handler, which is also
		// used by the QuickReport level rule further on.
		___rule_58.ActionName=@"";
		___rule_58.Description=@"";
		___rule_58.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionFeaturesTicklerOptionsTypesToShow.InLineChangeEvent";
		___rule_58.Check=@"";
		___rule_58.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_58.ThrottleFilter=@"";
		___rule_58.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_58 = new ZenriNex.ActionConfig();
		___ac_58.TargetObject=@"Code_DbfSupportMod.SelectedMethods.InLineSetTicklerTypeSource";
		___rule_58.Action = ___ac_58;
		___rule_58.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.InLineSetTicklerTypeSource";
		___rule_58.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.InLineSetTicklerTypeSource";
		___rule_58.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_58);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_59 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_59);
		___rule_59.Enabled=true;
		___rule_59.ActionName=@"Check Link Expression";
		___rule_59.Description=@"Check Link Expression";
		___rule_59.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionAdvanced.ChangeEvent";
		___rule_59.Check=@"LinkDbfScript";
		// An empty LinkDbfScript is not validated, so clearing the expression always succeeds.
		___rule_59.Script=@"if (Exists(#input/LinkDbfScript)) then
  call ValidateExpression(#input/LinkDbfScript)
end if

";
		___rule_59.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_59.ThrottleFilter=@"";
		___rule_59.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_59 = new ZenriNex.ActionConfig();
		___rule_59.Action = ___ac_59;
		___rule_59.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_59);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_60 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_60);
		___rule_60.Enabled=true;
		___rule_60.ActionName=@"Validate Script";
		___rule_60.Description=@"Validate Script";
		___rule_60.EventPath=@"Model.Schema.ElementDefinitions!FieldDefinitionAdvancedExternalData.ChangeEvent";
		___rule_60.Check=@"AccessScript";
		___rule_60.Script=@"call ValidateScript(#input/AccessScript)";
		___rule_60.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_60.ThrottleFilter=@"";
		___rule_60.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_60 = new ZenriNex.ActionConfig();
		___rule_60.Action = ___ac_60;
		___rule_60.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_60);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_61 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_61);
		___rule_61.Enabled=true;
		___rule_61.ActionName=@"App Name Update";
		___rule_61.Description=@"App Name Update";
		___rule_61.EventPath=@"Model.Schema.ElementDefinitions!Application.UpdateEvent";
		// Only Name updates reach ProcessAppNameUpdate. Other application edits pass this rule by.
		___rule_61.Check=@"Name";
		___rule_61.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_61.ThrottleFilter=@"";
		___rule_61.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_61 = new ZenriNex.ActionConfig();
		___ac_61.TargetObject=@"Code_DbfSupportMod.SelectedMethods.ProcessAppNameUpdate";
		___rule_61.Action = ___ac_61;
		___rule_61.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.ProcessAppNameUpdate";
		___rule_61.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.ProcessAppNameUpdate";
		___rule_61.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_61);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_62 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_62);
		___rule_62.Enabled=true;
		___rule_62.ActionName=@"Color Change";
		___rule_62.Description=@"Color Change";
		___rule_62.EventPath=@"Model.Schema.ElementDefinitions!Application.ChangeEvent";
		// Check lists three fields, so a change to any of the three colors calls
		// ProcessApplicationColorChange.
		___rule_62.Check=@"BackColor,BackColor2,BackColor3";
		___rule_62.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_62.ThrottleFilter=@"";
		___rule_62.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_62 = new ZenriNex.ActionConfig();
		___ac_62.TargetObject=@"Code_DbfSupportMod.SelectedMethods.ProcessApplicationColorChange";
		___rule_62.Action = ___ac_62;
		___rule_62.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.ProcessApplicationColorChange";
		___rule_62.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.ProcessApplicationColorChange";
		___rule_62.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_62);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_63 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_63);
		___rule_63.Enabled=true;
		___rule_63.ActionName=@"Workflow Check";
		___rule_63.Description=@"Workflow Check";
		___rule_63.EventPath=@"Model.Schema.ElementDefinitions!Application.UpdateEvent";
		___rule_63.Check=@"WorkflowEnabled";
		// The warning appears only when WorkflowEnabled is being set to false. Turning workflow on
		// passes silently.
		___rule_63.Script=@"if (not(#input/WorkflowEnabled)) then
    warning ""Disabling workflow also removes all workflow related information (workflow transaction logs, workflow governance) from the database""
end if";
		___rule_63.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_63.ThrottleFilter=@"";
		___rule_63.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_63 = new ZenriNex.ActionConfig();
		___rule_63.Action = ___ac_63;
		___rule_63.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_63);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_64 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_64);
		___rule_64.Enabled=true;
		___rule_64.ActionName=@"App Name Spaces Check";
		___rule_64.Description=@"App Name Spaces Check";
		___rule_64.EventPath=@"Model.Schema.ElementDefinitions!Application.ChangeEvent";
		___rule_64.Check=@"Name";
		// Names containing '&', '(' or ')' raise an error, so "Sales & Ops" is refused. A name
		// with spaces reaches the first test, but nothing happens there.
		___rule_64.Script=@"if (Contains(#input/Name,"" "")) then
	// not sure why we had this. For .Net stuff it's bad - but everything else is OK??
    //error ""Application names cannot contain spaces""
end if
if (Contains(#input/Name,""&"") or Contains(#input/Name,""("") or Contains(#input/Name,"")"")) then
    error ""Application names cannot contain special characters""
end if
";
		___rule_64.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_64.ThrottleFilter=@"";
		___rule_64.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_64 = new ZenriNex.ActionConfig();
		___rule_64.Action = ___ac_64;
		___rule_64.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_64);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_65 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_65);
		___rule_65.Enabled=true;
		___rule_65.ActionName=@"Delete App";
		___rule_65.Description=@"Delete App";
		___rule_65.EventPath=@"Model.Schema.ElementDefinitions!Application.DeleteEvent";
		___rule_65.Check=@"";
		___rule_65.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_65.ThrottleFilter=@"";
		___rule_65.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_65 = new ZenriNex.ActionConfig();
		___ac_65.TargetObject=@"Code_DbfSupportMod.SelectedMethods.ProcessPreDeleteApplication";
		___rule_65.Action = ___ac_65;
		___rule_65.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.ProcessPreDeleteApplication";
		___rule_65.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.ProcessPreDeleteApplication";
		___rule_65.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_65);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_66 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_66);
		___rule_66.Enabled=true;
		___rule_66.ActionName=@"Create Settings";
		___rule_66.Description=@"Create Settings";
		___rule_66.EventPath=@"Model.Schema.ElementDefinitions!Application.InsertEvent";
		___rule_66.Check=@"";
		___rule_66.Script=@"// here we just check if the Config record has been created
// if not, then we add it

var #sd = load(&root/StandingData)
if NotExists(#sd) then
	var #sd = new record for &root/StandingData
	set #sd/AppsRoot = ""%APPSPATH%""
	set #sd/WebServerName = ""http://"" + GetInternalWebServerName()
	insert #sd at &root/StandingData
end if";
		___rule_66.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_66.ThrottleFilter=@"";
		___rule_66.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_66 = new ZenriNex.ActionConfig();
		___rule_66.Action = ___ac_66;
		___rule_66.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_66);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_67 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_67);
		___rule_67.Enabled=true;
		___rule_67.ActionName=@"Check No Apps";
		___rule_67.Description=@"Check No Apps";
		___rule_67.EventPath=@"Model.Schema.ElementDefinitions!Application.ListMessagesEvent";
		___rule_67.Check=@"";
		// Counts the records at the list path and shows the starting hint only when there are 0
		// applications.
		___rule_67.Script=@"var #c = Count(&path)
if #c = 0 then
	message ""To get started, click 'Create Application'.""
end if
";
		___rule_67.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_67.ThrottleFilter=@"";
		___rule_67.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_67 = new ZenriNex.ActionConfig();
		___rule_67.Action = ___ac_67;
		___rule_67.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_67);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_68 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_68);
		___rule_68.Enabled=true;
		___rule_68.ActionName=@"Check No Tabs";
		___rule_68.Description=@"Check No Tabs";
		___rule_68.EventPath=@"Model.Schema.ElementDefinitions!Application.RecordMessagesEvent";
		___rule_68.Check=@"";
		// The hint appears while the application has at most two Model/Field entries. Adding a
		// third entry removes it.
		___rule_68.Script=@"if Count(&path/Model/Field)<=2 then
	message ""Click the <b>'New Application Tab'</b> button to add your first <b>form</b>.""
end if
";
		___rule_68.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_68.ThrottleFilter=@"";
		___rule_68.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_68 = new ZenriNex.ActionConfig();
		___rule_68.Action = ___ac_68;
		___rule_68.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_68);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_69 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_69);
		___rule_69.Enabled=true;
		___rule_69.ActionName=@"Reindex";
		___rule_69.Description=@"Reindex";
		___rule_69.EventPath=@"Model.Schema.ElementDefinitions!ApplicationUserStorySteps.ChangeEvent";
		// Check carries a leading '!' before Index, unlike the plain field lists elsewhere. Since
		// the script below saves Index on every step, that prefix decides whether these saves set
		// the rule off again.
		___rule_69.Check=@"!Index";
		// Clears predicates so that all sibling steps load, not just the one changed. It then
		// renumbers them 1, 2, 3 in load order and saves each one. Three steps stored as 1, 5 and
		// 9 become 1, 2 and 3.
		___rule_69.Script=@"var &path = ClearPredicates(&path)
var #count = 1
loop through load(&path) as #step
	set #step/Index = #count
	set #count = #count + 1
	save #step
end loop
";
		___rule_69.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_69.ThrottleFilter=@"";
		___rule_69.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_69 = new ZenriNex.ActionConfig();
		___rule_69.Action = ___ac_69;
		___rule_69.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_69);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_70 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_70);
		___rule_70.Enabled=true;
		___rule_70.ActionName=@"AverageRating_recalc";
		___rule_70.Description=@"AverageRating_recalc";
		___rule_70.EventPath=@"Model.Schema.ElementDefinitions!ApplicationUserStoryRatingHistory.ChangeEvent";
		___rule_70.Check=@"Rating";
		// A Rating change asks for AverageRating on ApplicationUserStory to be recalculated. The
		// empty third argument and false are passed through as given.
		___rule_70.Script=@"recalc(""ApplicationUserStory"",""AverageRating"", """", false)";
		___rule_70.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_70.ThrottleFilter=@"";
		___rule_70.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_70 = new ZenriNex.ActionConfig();
		___rule_70.Action = ___ac_70;
		___rule_70.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_70);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_71 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_71);
		___rule_71.Enabled=true;
		___rule_71.ActionName=@"";
		___rule_71.Description=@"";
		___rule_71.EventPath=@"Model.Schema.ElementDefinitions!ApplicationActions.ChangeEvent";
		___rule_71.Check=@"Script";
		___rule_71.Script=@"call ValidateScript(#input/Script)";
		___rule_71.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_71.ThrottleFilter=@"";
		___rule_71.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_71 = new ZenriNex.ActionConfig();
		___rule_71.Action = ___ac_71;
		___rule_71.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_71);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_72 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_72);
		___rule_72.Enabled=true;
		___rule_72.ActionName=@"Validate";
		___rule_72.Description=@"Validate";
		___rule_72.EventPath=@"Model.Schema.ElementDefinitions!ApplicationActionsPrepareScript.ChangeEvent";
		___rule_72.Check=@"";
		___rule_72.Script=@"call ValidateScript(#input/Script)";
		___rule_72.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_72.ThrottleFilter=@"";
		___rule_72.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_72 = new ZenriNex.ActionConfig();
		___rule_72.Action = ___ac_72;
		___rule_72.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_72);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_73 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_73);
		___rule_73.Enabled=true;
		___rule_73.ActionName=@"Validate";
		___rule_73.Description=@"Validate";
		___rule_73.EventPath=@"Model.Schema.ElementDefinitions!ApplicationActionsInlineScript.ChangeEvent";
		___rule_73.Check=@"";
		___rule_73.Script=@"call ValidateScript(#input/Script)";
		___rule_73.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_73.ThrottleFilter=@"";
		___rule_73.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_73 = new ZenriNex.ActionConfig();
		___rule_73.Action = ___ac_73;
		___rule_73.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_73);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_74 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_74);
		___rule_74.Enabled=true;
		___rule_74.ActionName=@"";
		___rule_74.Description=@"";
		___rule_74.EventPath=@"Model.Schema.ElementDefinitions!ApplicationJob.ChangeEvent";
		___rule_74.Check=@"";
		// Check is empty here as well, so any change to a job re-validates its Script.
		___rule_74.Script=@"call ValidateScript(#input/Script)
";
		___rule_74.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_74.ThrottleFilter=@"";
		___rule_74.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_74 = new ZenriNex.ActionConfig();
		___rule_74.Action = ___ac_74;
		___rule_74.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_74);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_75 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_75);
		___rule_75.Enabled=true;
		___rule_75.ActionName=@"En";
		___rule_75.Description=@"En";
		___rule_75.EventPath=@"Model.Schema.ElementDefinitions!ApplicationJob.RecordMessagesEvent";
		___rule_75.Check=@"";
		// Loads the stored job and shows the message only when Enabled is false.
		___rule_75.Script=@"var #p = load(&path)
if not(#p/Enabled) then
	message ""This job is disabled and won't run.""
end if";
		___rule_75.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_75.ThrottleFilter=@"";
		___rule_75.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_75 = new ZenriNex.ActionConfig();
		___rule_75.Action = ___ac_75;
		___rule_75.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_75);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_76 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_76);
		___rule_76.Enabled=true;
		___rule_76.ActionName=@"Upper Initial";
		___rule_76.Description=@"Upper Initial";
		___rule_76.EventPath=@"Model.Schema.ElementDefinitions!ApplicationRole.ChangeEvent";
		___rule_76.Check=@"Name";
		// Rewrites Name in title case and saves without events. "sales manager" becomes "Sales
		// Manager", and the save does not set this ChangeEvent off again.
		___rule_76.Script=@"set #input/Name = str:ToTitleCase(#input/Name)
save noevents #input
";
		___rule_76.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_76.ThrottleFilter=@"";
		___rule_76.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_76 = new ZenriNex.ActionConfig();
		___rule_76.Action = ___ac_76;
		___rule_76.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_76);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_77 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_77);
		___rule_77.Enabled=true;
		___rule_77.ActionName=@"Check DotNet 35 and Mongo";
		___rule_77.Description=@"Check DotNet 35 and Mongo";
		___rule_77.EventPath=@"Model.Schema.ElementDefinitions!ApplicationServer.ChangeEvent";
		___rule_77.Check=@"DataStore";
		// When DataStore changes to the store value tested here, the stored record is reloaded and
		// the connection is checked. It uses the server in SqlServer, or "localhost" when that
		// field is empty.
		___rule_77.Script=@"if (#input/DataStore=""MongoDB"") then
	set #input = load(&path)
	call VerifyMongoDB(IIf(Exists(#input/SqlServer), #input/SqlServer, ""localhost""))
end if";
		___rule_77.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_77.ThrottleFilter=@"";
		___rule_77.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_77 = new ZenriNex.ActionConfig();
		___rule_77.Action = ___ac_77;
		___rule_77.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_77);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_78 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_78);
		___rule_78.Enabled=true;
		___rule_78.ActionName=@"SetDBVersion";
		___rule_78.Description=@"SetDBVersion";
		___rule_78.EventPath=@"Model.Schema.ElementDefinitions!ApplicationServer.InsertEvent";
		___rule_78.Check=@"";
		// Applies on insert only, so existing servers keep their DBEngineVersion. Only newly added
		// servers get 3.
		___rule_78.Script=@"// for new servers ONLY, we set DBVersion to be 3.
// this database format is incompatible with the previous database format
set #input/DBEngineVersion = 3
save #input
";
		___rule_78.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_78.ThrottleFilter=@"";
		___rule_78.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_78 = new ZenriNex.ActionConfig();
		___rule_78.Action = ___ac_78;
		___rule_78.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_78);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_79 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_79);
		___rule_79.Enabled=true;
		___rule_79.ActionName=@"Update field source";
		___rule_79.Description=@"Update field source";
		___rule_79.EventPath=@"Model.Schema.ElementDefinitions!ApplicationHowToEntryStage.ChangeEvent";
		___rule_79.Check=@"ActionToRun,GlobalActionToRun,RelatedType,ReportToRun";
		// Derives FieldSource, the place the stage's fields are drawn from. A RelatedType points
		// at its SubType, or at its ComplexType's SubType when it has one. A chosen action then
		// overrides this. ActionToRun wins over GlobalActionToRun. The action's ScriptInputType is
		// used if set. A Plugin action uses its .NET input type under ActionInputTypes. Any other
		// action uses its own ScriptNestedType.
		___rule_79.Script=@"set #input = load(&path)
if (Exists(#input/RelatedType)) then
  var &fieldPath = GetPath(#input/RelatedType)
  var #field = load(&fieldPath)
  set &fieldPath = &fieldPath/SubType
  set #input/FieldSource = MakeLink(""Link"", &fieldPath)
  
  if (Exists(#field/ComplexType)) then
    set &fieldPath = GetPath(#field/ComplexType)
    set &fieldPath = &fieldPath/SubType
    set #input/FieldSource = MakeLink(""Link"", &fieldPath)
  end if
end if
var #actionSource = Nothing()

if (Exists(#input/ActionToRun)) then
    set #actionSource = load (GetPath(#input/ActionToRun))
else 
    if (Exists(#input/GlobalActionToRun)) then
     set #actionSource = load(GetPath(#input/GlobalActionToRun))
    end if
end if

if (Exists(#actionSource)) then
  if (Exists(#actionSource/ScriptInputType)) then
     var &fieldPath = GetPath(#actionSource/ScriptInputType)
     set &fieldPath = &fieldPath/SubType
     set #input/FieldSource = MakeLink(""Link"", &fieldPath)
  else
       var #act = #actionSource
       if (#act/ActionType==""Plugin"") then
         var &dotnetpath = GetPath(#act/Handler)
         set &dotnetpath = &dotnetpath/DotNetConfiguration
         var #dotnet = load(&dotnetpath)
         var #actTypeName = #dotnet/InputSchemaComplexType
         call DebugLog(""type name: "" + #actTypeName)
         set #actTypeName = Substring(#actTypeName, 16, 1000)
         var &newPath = ExtractPath(&path, &root/Applications)
         call DebugLog(""App path: "" + str:ToString(&newPath))
         set &newPath = &newPath/Model/Field[Name=""ActionInputTypes""]
         set &newPath = AddPath(&newPath, ""SubType"")
         set &newPath = AddPredicate(&newPath, ""Name=\"""" + #actTypeName + ""\"""")
         set &newPath = AddPath(&newPath, ""SubType"")
         set #input/FieldSource = MakeLink(""Link"", &newPath)
       else
         var &actPath = PathOfNode(#act)
         set #input/FieldSource = MakeLink(""Link"", &actPath/ScriptNestedType)
       end if
  end if
end if
save #input

";
		___rule_79.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_79.ThrottleFilter=@"";
		___rule_79.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_79 = new ZenriNex.ActionConfig();
		___rule_79.Action = ___ac_79;
		___rule_79.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_79);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_80 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_80);
		___rule_80.Enabled=true;
		___rule_80.ActionName=@"";
		___rule_80.Description=@"";
		___rule_80.EventPath=@"Model.Schema.ElementDefinitions!ApplicationChangeLog.InsertEvent";
		___rule_80.Check=@"";
		// Each new ChangeLog entry, meaning each publish, sends a NewRelease notification about
		// that entry at its own path.
		___rule_80.Script=@"var #input = load(&path)
 notify of [ #input ] NewRelease (""A new version of the application was published."") at &path";
		___rule_80.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_80.ThrottleFilter=@"";
		___rule_80.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_80 = new ZenriNex.ActionConfig();
		___rule_80.Action = ___ac_80;
		___rule_80.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_80);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_81 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_81);
		___rule_81.Enabled=true;
		___rule_81.ActionName=@"Validate";
		___rule_81.Description=@"Validate";
		___rule_81.EventPath=@"Model.Schema.ElementDefinitions!ApplicationAdvancedSystemEvents.ChangeEvent";
		___rule_81.Check=@"";
		// Loads the stored record before validating, so the saved Script is checked even when
		// #input does not carry it.
		___rule_81.Script=@"var #l = load(&path)
call ValidateScript(#l/Script)
";
		___rule_81.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_81.ThrottleFilter=@"";
		___rule_81.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_81 = new ZenriNex.ActionConfig();
		___rule_81.Action = ___ac_81;
		___rule_81.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_81);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_82 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_82);
		___rule_82.Enabled=true;
		___rule_82.ActionName=@"Assign";
		___rule_82.Description=@"Assign";
		___rule_82.EventPath=@"Model.Schema.ElementDefinitions!ApplicationToDoList.ChangeEvent";
		___rule_82.Check=@"AssignedTo";
		// Runs elevated. It removes every existing assignment and then adds one for AssignedTo, if
		// set. Clearing AssignedTo therefore leaves the item unassigned, and changing it moves the
		// assignment instead of adding a second one.
		___rule_82.Script=@"elevate on
call workflow:RemoveAllAssignments(&path)
if Exists(#input/AssignedTo) then
	call workflow:AddAssignment(&path, null, load(GetPath(#input/AssignedTo)), null, null)
end if

";
		___rule_82.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_82.ThrottleFilter=@"";
		___rule_82.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_82 = new ZenriNex.ActionConfig();
		___rule_82.Action = ___ac_82;
		___rule_82.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_82);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_83 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_83);
		___rule_83.Enabled=true;
		___rule_83.ActionName=@"";
		___rule_83.Description=@"";
		___rule_83.EventPath=@"Model.Schema.ElementDefinitions!ApplicationReportSubscriptions.ChangeEvent";
		// The '!PendingReport' Check has the same leading '!' as the Reindex rule. This script
		// saves PendingReport on the same record.
		___rule_83.Check=@"!PendingReport";
		// Replaces any pending schedule. It deletes the old ScheduledReports row, then inserts a
		// new one due after the Frequency interval. A nonzero PreferredDate then sets the day of
		// month, and TimeOfDay sets the time. EveryWeek with PreferredDate 15 gives today plus 7
		// days, moved to the 15th of that month. A subscription stored directly under
		// /StandingData is global and gets no Location. The new row's link is saved back into
		// PendingReport.
		___rule_83.Script=@"	on error suppress line number
	on error prefix ""Internal error during report subscription change""

	// get all of the subscription
	set #input = load(&path)
	
	// First, delete any existing reminders
	if (Exists(#input/PendingReport)) then
		var #existing = load(#input/PendingReport)
		if (Exists(#existing)) then
			delete at &root/StandingData/ScheduledReports[ID=#existing/ID]
		end if
	end if
	// then insert a new one...
	var #rec = new record for &root/StandingData/ScheduledReports
	
	if (#input/Frequency==""Daily"") then
		set #rec/DueDate = AddDays(Now(), 1)
	end if
	if (#input/Frequency==""EveryWeek"") then
		set #rec/DueDate = AddDays(Now(), 7)
	end if
	if (#input/Frequency==""EveryTwoWeeks"") then
		set #rec/DueDate = AddDays(Now(), 14)
	end if
	if (#input/Frequency==""EveryMonth"") then
		set #rec/DueDate = AddMonths(Now(), 1)
	end if
	if (#input/Frequency==""EveryThreeMonths"") then
		set #rec/DueDate = AddMonths(Now(), 3)
	end if
	if (#input/Frequency==""EverySixMonths"") then
		set #rec/DueDate = AddMonths(Now(), 6)
	end if
	if (#input/Frequency==""EveryYear"") then
		set #rec/DueDate = AddMonths(Now(), 12)
	end if
	
	if (#input/PreferredDate != 0) then
		set #rec/DueDate = SetDayOfMonth(#rec/DueDate, #input/PreferredDate)
	end if

	set #rec/DueDate = SetTime(#rec/DueDate, #input/TimeOfDay)
	set #rec/ReportID = #input/ReportType
	var &parentPath = Parent(&path)
	
	// is it a global report subscription?
	if (GetPathString(ClearPredicates(&parentPath))==""/StandingData"") then
		set #rec/Location = Nothing()
	else
		set #rec/Location = MakeLink(""Link"", Parent(&path))
	end if
	
	set #rec/InputLocation = """"
	set #rec/Subscription = MakeLink(""Link"", &path)
	set #rec/ID = NewGuid()
	
	insert #rec at &root/StandingData/ScheduledReports	
	
	set #input/PendingReport = MakeLink(""Link"", &root/StandingData/ScheduledReports[ID=#rec/ID])
	save #input
	
	message ""Report Scheduled"", ""A report has been scheduled to run on "" + #rec/DueDate + "".""


";
		___rule_83.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_83.ThrottleFilter=@"";
		___rule_83.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_83 = new ZenriNex.ActionConfig();
		___rule_83.Action = ___ac_83;
		___rule_83.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_83);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_84 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_84);
		___rule_84.Enabled=true;
		___rule_84.ActionName=@"";
		___rule_84.Description=@"";
		___rule_84.EventPath=@"Model.Schema.ElementDefinitions!ApplicationNotificationTemplates.ChangeEvent";
		___rule_84.Check=@"";
		// Any change to a notification template clears the notification cache, so the next
		// notification reads the current template text.
		___rule_84.Script=@"call _ClearNotificationCache()
";
		___rule_84.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_84.ThrottleFilter=@"";
		___rule_84.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_84 = new ZenriNex.ActionConfig();
		___rule_84.Action = ___ac_84;
		___rule_84.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_84);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_85 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_85);
		___rule_85.Enabled=true;
		___rule_85.ActionName=@"Validate Script";
		___rule_85.Description=@"Validate Script";
		___rule_85.EventPath=@"Model.Schema.ElementDefinitions!CodeModuleDbfScriptFunctions.ChangeEvent";
		___rule_85.Check=@"Script";
		___rule_85.Script=@"call ValidateScript(#input/Script)";
		___rule_85.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_85.ThrottleFilter=@"";
		___rule_85.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_85 = new ZenriNex.ActionConfig();
		___rule_85.Action = ___ac_85;
		___rule_85.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_85);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_86 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_86);
		___rule_86.Enabled=true;
		___rule_86.ActionName=@"Record History";
		___rule_86.Description=@"Record History";
		// Three rules share this ChangeEvent on script functions: validation, the Record History
		// handler, and the Rec Hist 2 script. All three are added in that order.
		___rule_86.EventPath=@"Model.Schema.ElementDefinitions!CodeModuleDbfScriptFunctions.ChangeEvent";
		___rule_86.Check=@"";
		___rule_86.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_86.ThrottleFilter=@"";
		___rule_86.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_86 = new ZenriNex.ActionConfig();
		___ac_86.TargetObject=@"Code_DbfSupportMod.SelectedMethods.RecordPluginScriptHistory";
		___rule_86.Action = ___ac_86;
		___rule_86.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.RecordPluginScriptHistory";
		___rule_86.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.RecordPluginScriptHistory";
		___rule_86.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_86);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_87 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_87);
		___rule_87.Enabled=true;
		___rule_87.ActionName=@"Rec Hist 2";
		___rule_87.Description=@"Rec Hist 2";
		___rule_87.EventPath=@"Model.Schema.ElementDefinitions!CodeModuleDbfScriptFunctions.ChangeEvent";
		___rule_87.Check=@"Script";
		// Appends a History row holding the new Script text. Unlike the handler rule before it,
		// this one is limited to Script changes.
		___rule_87.Script=@"var #rec = new record for &path/History
set #rec/Script = #input/Script
insert #rec at &path/History
";
		___rule_87.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_87.ThrottleFilter=@"";
		___rule_87.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_87 = new ZenriNex.ActionConfig();
		___rule_87.Action = ___ac_87;
		___rule_87.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_87);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_88 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_88);
		___rule_88.Enabled=true;
		___rule_88.ActionName=@"";
		___rule_88.Description=@"";
		___rule_88.EventPath=@"Model.Schema.ElementDefinitions!DropdownList.ChangeEvent";
		___rule_88.Check=@"Name";
		___rule_88.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_88.ThrottleFilter=@"";
		___rule_88.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_88 = new ZenriNex.ActionConfig();
		// Dropdown list renames go to ProcessDropdownNameChange, and member renames, on the next
		// rule, go to ProcessDropdownMemberNameChange. Both are limited to the Name field.
		___ac_88.TargetObject=@"Code_DbfSupportMod.SelectedMethods.ProcessDropdownNameChange";
		___rule_88.Action = ___ac_88;
		___rule_88.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.ProcessDropdownNameChange";
		___rule_88.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.ProcessDropdownNameChange";
		___rule_88.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_88);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_89 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_89);
		___rule_89.Enabled=true;
		___rule_89.ActionName=@"";
		___rule_89.Description=@"";
		___rule_89.EventPath=@"Model.Schema.ElementDefinitions!DropdownListMembers.ChangeEvent";
		___rule_89.Check=@"Name";
		___rule_89.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_89.ThrottleFilter=@"";
		___rule_89.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_89 = new ZenriNex.ActionConfig();
		___ac_89.TargetObject=@"Code_DbfSupportMod.SelectedMethods.ProcessDropdownMemberNameChange";
		___rule_89.Action = ___ac_89;
		___rule_89.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.ProcessDropdownMemberNameChange";
		___rule_89.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.ProcessDropdownMemberNameChange";
		___rule_89.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_89);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_90 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_90);
		___rule_90.Enabled=true;
		___rule_90.ActionName=@"Validate Script";
		___rule_90.Description=@"Validate Script";
		___rule_90.EventPath=@"Model.Schema.ElementDefinitions!DropdownListGenerationScript.ChangeEvent";
		___rule_90.Check=@"Script";
		___rule_90.Script=@"call ValidateScript(#input/Script)";
		___rule_90.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_90.ThrottleFilter=@"";
		___rule_90.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_90 = new ZenriNex.ActionConfig();
		___rule_90.Action = ___ac_90;
		___rule_90.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_90);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_91 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_91);
		___rule_91.Enabled=true;
		___rule_91.ActionName=@"Setup";
		___rule_91.Description=@"Setup";
		___rule_91.EventPath=@"Model.Schema.ElementDefinitions!ActionInputTypesNewApp.PrepareEvent";
		___rule_91.Check=@"";
		// Starts from "SQLCE" and lets later tests override it. An application name containing
		// "ongo" picks the other store. "Pro" in the name picks SQLServer. A hosted install always
		// ends on SQLServer. A name containing both "ongo" and "Pro" ends on SQLServer, because
		// that test runs later.
		___rule_91.Script=@"set #input/DataStore = ""SQLCE""

if str:Contains(GetAppName(), ""ongo"") then
	set #input/DataStore = ""MongoDB""
end if
if str:Contains(GetAppName(), ""Pro"") then
	set #input/DataStore = ""SQLServer""
end if
if IsHosted() then
	set #input/DataStore = ""SQLServer""
end if

return #input
";
		___rule_91.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_91.ThrottleFilter=@"";
		___rule_91.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_91 = new ZenriNex.ActionConfig();
		___rule_91.Action = ___ac_91;
		___rule_91.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_91);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_92 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_92);
		___rule_92.Enabled=true;
		___rule_92.ActionName=@"Fill In Defaults";
		___rule_92.Description=@"Fill In Defaults";
		___rule_92.EventPath=@"Model.Schema.ElementDefinitions!ActionInputTypesPublishConfig.PrepareEvent";
		___rule_92.Check=@"";
		___rule_92.Script=@"var #user = GetUser()
if Exists(#user) then
	if Exists(#user/CurrentToDoListItem) then
		set #input/ToDoItem = #user/CurrentToDoListItem
		var &appPath = ExtractPath(GetPath(#user/CurrentToDoListItem), &root/Applications)
		if &appPath != &path then
			set #input/ToDoItem = Nothing()
		end if
	end if
end if
return #input
";
		___rule_92.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_92.ThrottleFilter=@"";
		___rule_92.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_92 = new ZenriNex.ActionConfig();
		___rule_92.Action = ___ac_92;
		___rule_92.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_92);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_93 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_93);
		___rule_93.Enabled=true;
		___rule_93.ActionName=@"Fill In Defaults";
		___rule_93.Description=@"Fill In Defaults";
		___rule_93.EventPath=@"Model.Schema.ElementDefinitions!ActionInputTypesQuickPublish.PrepareEvent";
		___rule_93.Check=@"";
		___rule_93.Script=@"var #user = GetUser()
if Exists(#user) then
	if Exists(#user/CurrentToDoListItem) then
		set #input/ToDoItem = #user/CurrentToDoListItem
		var &appPath = ExtractPath(GetPath(#user/CurrentToDoListItem), &root/Applications)
		if &appPath != &path then
			set #input/ToDoItem = Nothing()
		end if
	end if
end if
return #input
";
		___rule_93.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_93.ThrottleFilter=@"";
		___rule_93.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_93 = new ZenriNex.ActionConfig();
		___rule_93.Action = ___ac_93;
		___rule_93.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_93);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_94 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_94);
		___rule_94.Enabled=true;
		___rule_94.ActionName=@"Prep";
		___rule_94.Description=@"Prep";
		___rule_94.EventPath=@"Model.Schema.ElementDefinitions!AdhocReportConfig.PrepareEvent";
		___rule_94.Check=@"";
		// New ad hoc reports always start with ReportOn set to "List".
		___rule_94.Script=@"set #input/ReportOn = ""List""
return #input
";
		___rule_94.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_94.ThrottleFilter=@"";
		___rule_94.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_94 = new ZenriNex.ActionConfig();
		___rule_94.Action = ___ac_94;
		___rule_94.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_94);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_95 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_95);
		___rule_95.Enabled=true;
		___rule_95.ActionName=@"InLine Set QuickReport Type Source";
		___rule_95.Description=@"InLine Set QuickReport Type Source";
		___rule_95.EventPath=@"Model.Schema.ElementDefinitions!AdhocReportConfigLevel.InLineChangeEvent";
		___rule_95.Check=@"Type";
		___rule_95.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_95.ThrottleFilter=@"";
		___rule_95.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_95 = new ZenriNex.ActionConfig();
		// Reuses the same handler as the tickler TypesToShow rule above, here limited to changes
		// of Type.
		___ac_95.TargetObject=@"Code_DbfSupportMod.SelectedMethods.InLineSetTicklerTypeSource";
		___rule_95.Action = ___ac_95;
		___rule_95.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.InLineSetTicklerTypeSource";
		___rule_95.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.InLineSetTicklerTypeSource";
		___rule_95.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_95);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_96 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_96);
		___rule_96.Enabled=true;
		___rule_96.ActionName=@"Prepare QuickReport Level";
		___rule_96.Description=@"Prepare QuickReport Level";
		___rule_96.EventPath=@"Model.Schema.ElementDefinitions!AdhocReportConfigLevel.PrepareEvent";
		___rule_96.Check=@"";
		___rule_96.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_96.ThrottleFilter=@"";
		___rule_96.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_96 = new ZenriNex.ActionConfig();
		___ac_96.TargetObject=@"Code_DbfSupportMod.SelectedMethods.PrepareQuickReportLevel";
		___rule_96.Action = ___ac_96;
		___rule_96.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.PrepareQuickReportLevel";
		___rule_96.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.PrepareQuickReportLevel";
		___rule_96.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_96);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_97 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_97);
		___rule_97.Enabled=true;
		___rule_97.ActionName=@"Check Root Change";
		___rule_97.Description=@"Check Root Change";
		___rule_97.EventPath=@"Model.Schema.ElementDefinitions!AdhocReportConfigLevel.UpdateEvent";
		___rule_97.Check=@"RootField";
		// Counts FieldRef rows and SubLevel rows. If either count is above 0, it warns and then
		// deletes the FieldRef rows. SubLevel rows make the warning appear, but they are not
		// deleted.
		___rule_97.Script=@"var #hassub = false

var #fieldList = load(&path/FieldRef)

if (Exists(#fieldList)) then
  if (Count(#fieldList)>0) then
      set #hassub = true
  end if
end if

var #sections = load(&path/SubLevel)
if (Exists(#sections)) then
  if (Count(#sections)>0) then
    set #hassub = true
  end if
end if

if (#hassub) then
       warning ""Fields will be removed when the Root is updated""
       delete at &path/FieldRef
end if

";
		___rule_97.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_97.ThrottleFilter=@"";
		___rule_97.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_97 = new ZenriNex.ActionConfig();
		___rule_97.Action = ___ac_97;
		___rule_97.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_97);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_98 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_98);
		___rule_98.Enabled=true;
		___rule_98.ActionName=@"";
		___rule_98.Description=@"";
		___rule_98.EventPath=@"Model.Schema.ElementDefinitions!AdhocReportConfigLevelFieldRef.PrepareEvent";
		___rule_98.Check=@"";
		___rule_98.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_98.ThrottleFilter=@"";
		___rule_98.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_98 = new ZenriNex.ActionConfig();
		___ac_98.TargetObject=@"Code_DbfSupportMod.SelectedMethods.PrepareQuickReportField";
		___rule_98.Action = ___ac_98;
		___rule_98.FieldLayoutService=@"Code_DbfSupportMod.SelectedMethods.PrepareQuickReportField";
		___rule_98.NodePreparerService=@"Code_DbfSupportMod.SelectedMethods.PrepareQuickReportField";
		___rule_98.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_98);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_99 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_99);
		___rule_99.Enabled=true;
		___rule_99.ActionName=@"Validation";
		___rule_99.Description=@"Validation";
		___rule_99.EventPath=@"Model.Schema.ElementDefinitions!AdhocReportConfigLevelFieldRef.ChangeEvent";
		___rule_99.Check=@"";
		// A calculated field, one with a non-empty CalculationFormula, must have an InternalName,
		// or an error is raised. A formula together with a Reference gives a warning that the
		// formula is ignored. A formula with no NewTitle asks for confirmation.
		___rule_99.Script=@"var #rec = load(&path)
if ((#rec/CalculationFormula != """") & (#rec/CalculationFormula != Nothing())) then
    if ((#rec/InternalName == """") | (#rec/InternalName == Nothing())) then
      error ""For calculated fields, the internal name must be set""
    end if  
end if
if Exists(#rec/CalculationFormula) and Exists(#rec/Reference) then
	warning ""The calculation formula is ignored if a field reference is set""
end if
if Exists(#rec/CalculationFormula) and NotExists(#rec/NewTitle) then
	warning ""There is no title set for this calculated field. OK?""
end if
";
		___rule_99.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_99.ThrottleFilter=@"";
		___rule_99.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_99 = new ZenriNex.ActionConfig();
		___rule_99.Action = ___ac_99;
		___rule_99.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_99);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_100 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_100);
		___rule_100.Enabled=true;
		___rule_100.ActionName=@"Validate";
		___rule_100.Description=@"Validate";
		___rule_100.EventPath=@"Model.Schema.ElementDefinitions!AdhocReportConfigLevelScriptSource.ChangeEvent";
		___rule_100.Check=@"";
		___rule_100.Script=@"var #input = load(&path)
call ValidateScript(#input/Script)
";
		___rule_100.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_100.ThrottleFilter=@"";
		___rule_100.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_100 = new ZenriNex.ActionConfig();
		___rule_100.Action = ___ac_100;
		___rule_100.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_100);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_101 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_101);
		___rule_101.Enabled=true;
		___rule_101.ActionName=@"Val";
		___rule_101.Description=@"Val";
		___rule_101.EventPath=@"Model.Schema.ElementDefinitions!AdhocReportConfigLevelCustomRender.ChangeEvent";
		___rule_101.Check=@"";
		// RenderScript is validated only when present, so an empty custom render passes.
		___rule_101.Script=@"if Exists(#input/RenderScript) then
	call ValidateScript(#input/RenderScript)
end if";
		___rule_101.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_101.ThrottleFilter=@"";
		___rule_101.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_101 = new ZenriNex.ActionConfig();
		___rule_101.Action = ___ac_101;
		___rule_101.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_101);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_102 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_102);
		___rule_102.Enabled=true;
		___rule_102.ActionName=@"Validate";
		___rule_102.Description=@"Validate";
		___rule_102.EventPath=@"Model.Schema.ElementDefinitions!AdhocReportConfigRenderScript.ChangeEvent";
		___rule_102.Check=@"";
		___rule_102.Script=@"var #input = load(&path)
call ValidateScript(#input/Script)
";
		___rule_102.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_102.ThrottleFilter=@"";
		___rule_102.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_102 = new ZenriNex.ActionConfig();
		___rule_102.Action = ___ac_102;
		___rule_102.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_102);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_103 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_103);
		___rule_103.Enabled=true;
		___rule_103.ActionName=@"Val";
		___rule_103.Description=@"Val";
		___rule_103.EventPath=@"Model.Schema.ElementDefinitions!AdhocReportConfigFilterPrepareScript.ChangeEvent";
		___rule_103.Check=@"";
		// Validates PrepareScript rather than Script, the field name this record type uses.
		___rule_103.Script=@"call ValidateScript(#input/PrepareScript)
";
		___rule_103.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_103.ThrottleFilter=@"";
		___rule_103.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_103 = new ZenriNex.ActionConfig();
		___rule_103.Action = ___ac_103;
		___rule_103.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_103);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_104 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_104);
		___rule_104.Enabled=true;
		___rule_104.ActionName=@"";
		___rule_104.Description=@"";
		___rule_104.EventPath=@"Model.Schema.ElementDefinitions!Documents.UpdateEvent";
		// The '!VersionStatus' Check gives this update guard the same leading-'!' form seen on the
		// Reindex rule.
		___rule_104.Check=@"!VersionStatus";
		// Blocks updates to a stored item whose VersionStatus is "Ready", meaning it is not
		// checked out. It also blocks updates when CheckedOutBy is not the current user. Only the
		// user holding the check-out can save changes.
		___rule_104.Script=@"	on error suppress line number
	on error prefix ""Internal error checking the check-in status""
	
	var #rec = load(&path)
	var #user = UserRef()
	if (#rec/VersionStatus==""Ready"") then
		error ""This item is version controlled. It must be checked-out before it can be changed.""
	end if
	if ( #rec/CheckedOutBy != UserRef() ) then
		error ""This item is checked out by another user. It cannot be updated.""
	end if
	
";
		___rule_104.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_104.ThrottleFilter=@"";
		___rule_104.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_104 = new ZenriNex.ActionConfig();
		___rule_104.Action = ___ac_104;
		___rule_104.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_104);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_105 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_105);
		___rule_105.Enabled=true;
		___rule_105.ActionName=@"";
		___rule_105.Description=@"";
		___rule_105.EventPath=@"Model.Schema.ElementDefinitions!Documents.RecordMessagesEvent";
		___rule_105.Check=@"";
		// A checked-out item shows one of two messages. The holder gets the check-in reminder.
		// Everyone else sees who holds it. The holder is found by comparing the display name with
		// the current user's title.
		___rule_105.Script=@"	var #rec = load(&path)
	
	if (#rec/VersionStatus==""CheckedOut"") then
		if GetDisplay(#rec/CheckedOutBy)=GetTitle(GetUser()) then
			message ""You currently have this item checked out. When you are done editing the item, please click Check In.""		
		else
			message ""This item is currently checked-out. It cannot be edited until "" + GetDisplay(#rec/CheckedOutBy) + "" checks the item back in.""
		end if
	end if

";
		___rule_105.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_105.ThrottleFilter=@"";
		___rule_105.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_105 = new ZenriNex.ActionConfig();
		___rule_105.Action = ___ac_105;
		___rule_105.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_105);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_106 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_106);
		___rule_106.Enabled=true;
		___rule_106.ActionName=@"";
		___rule_106.Description=@"";
		___rule_106.EventPath=@"Model.Schema.ElementDefinitions!Documents.ChangeEvent";
		___rule_106.Check=@"";
		// Runs elevated, so the audit row is written whatever the user's rights. Each change adds
		// an AuditTrail row holding DescribeNode of the incoming values, the time, and the user.
		___rule_106.Script=@"	elevate on
	on error suppress line number
	on error prefix ""Internal error recording audit trail""

	// records any changes as a new audit trail record
	var #rec = new record for &path/AuditTrail
	set #rec/Changes = DescribeNode(#input)
	set #rec/ChangeDate = Now()
	set #rec/ChangesMadeBy = UserRef()
	insert #rec at &path/AuditTrail
	elevate off

";
		___rule_106.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_106.ThrottleFilter=@"";
		___rule_106.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_106 = new ZenriNex.ActionConfig();
		___rule_106.Action = ___ac_106;
		___rule_106.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_106);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_107 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_107);
		___rule_107.Enabled=true;
		___rule_107.ActionName=@"Msg";
		___rule_107.Description=@"Msg";
		___rule_107.EventPath=@"Model.Schema.ElementDefinitions!UserArea.ListMessagesEvent";
		___rule_107.Check=@"";
		___rule_107.Script=@"message ""These are the users for WelriRel Designer only. Add users for your application in the application's own Users tab.""
";
		___rule_107.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_107.ThrottleFilter=@"";
		___rule_107.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_107 = new ZenriNex.ActionConfig();
		___rule_107.Action = ___ac_107;
		___rule_107.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_107);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_108 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_108);
		___rule_108.Enabled=true;
		___rule_108.ActionName=@"";
		___rule_108.Description=@"";
		___rule_108.EventPath=@"Model.Schema.ElementDefinitions!UserArea.ChangeEvent";
		___rule_108.Check=@"PowerUser";
		// Setting PowerUser to true needs an admin login. Setting it to false, or saving other
		// fields, is not affected.
		___rule_108.Script=@"	on error suppress line number

	// check that this is an admin account already
	if ((#input/PowerUser) & Not(IsUserAdmin())) then
		error ""You must be logged in as an administrator to set the Power User field.""
	end if
	
";
		___rule_108.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_108.ThrottleFilter=@"";
		___rule_108.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_108 = new ZenriNex.ActionConfig();
		___rule_108.Action = ___ac_108;
		___rule_108.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_108);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_109 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_109);
		___rule_109.Enabled=true;
		___rule_109.ActionName=@"";
		___rule_109.Description=@"";
		___rule_109.EventPath=@"Model.Schema.ElementDefinitions!UserArea.ChangeEvent";
		___rule_109.Check=@"Admin";
		___rule_109.Script=@"	on error suppress line number
	on error prefix ""Internal error verifying admin account""

	// check that this is an admin account already
	if ((#input/Admin) & (Not(IsUserAdmin()))) then
		error ""You must be logged in as an administrator to set the Admin field.""
	end if
	
	
";
		___rule_109.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_109.ThrottleFilter=@"";
		___rule_109.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_109 = new ZenriNex.ActionConfig();
		___rule_109.Action = ___ac_109;
		___rule_109.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_109);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_110 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_110);
		___rule_110.Enabled=true;
		___rule_110.ActionName=@"";
		___rule_110.Description=@"";
		___rule_110.EventPath=@"Model.Schema.ElementDefinitions!UserArea.ChangeEvent";
		___rule_110.Check=@"Guest";
		// The count covers every stored user with Guest true. A count above 1 while this record
		// sets Guest means a second guest account, which is refused.
		___rule_110.Script=@"	on error suppress line number
	on error prefix ""Internal error verifying guest account""

	// check that there are no other guest accounts
	if ((#input/Guest) & Count(&root/Users[Guest=True])>1) then
		error ""There is another guest account defined. You can only have one guest account""
	end if
	
";
		___rule_110.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_110.ThrottleFilter=@"";
		___rule_110.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_110 = new ZenriNex.ActionConfig();
		___rule_110.Action = ___ac_110;
		___rule_110.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_110);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_111 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_111);
		___rule_111.Enabled=true;
		___rule_111.ActionName=@"";
		___rule_111.Description=@"";
		___rule_111.EventPath=@"Model.Schema.ElementDefinitions!_AssignedTo.ChangeEvent";
		___rule_111.Check=@"";
		// Only acts when ShouldAssignmentNotify is true. It elevates outside multi-tenancy.
		// Recipients are either the named User or the users in the Role who have ReceiveEMails
		// set, converted to paths. A template from GetAssignmentTemplate is expanded with Record,
		// User and Assignment and emailed. Without a template, Notify is used. A Stage like
		// "Approve_Leave" has its two parts swapped, giving "Leave_Approve", assuming Split counts
		// parts from zero.
		___rule_111.Script=@"	var #input = load(&path)
	var #rec = load(Parent(&path))
	if workflow:ShouldAssignmentNotify(Parent(&path)) then
		if not(security:IsMultiTenancy()) then
			elevate on
		else
			elevate off
		end if
		var #userList = NewList()
		if Exists(#input/User) then
			add load(&root/Users[UserID=#input/User]) to #userList
		else
			// find which users are subscribed to the role and want to receive notifications...
			add load(&root/Users[Roles/RoleID=#input/Role, Roles/ReceiveEMails=true]) to #userList
			//break
			//log ""Assignment""
			//log GetUser()/UserID
			//log Count(load(&root/Users))
			//log security:IsElevated()
		end if
		var #suffix = IIf(Exists(#input/Notes), "": "" + #input/Notes, ""."")
		if Count(#userList)>0 then
			var #newList = NewList()
			loop through #userList as #user
				add GetPath(#user) to #newList
			end loop
			set #userList = #newList
			var #title = DescribePathSimple(GetPath(#rec), 0, 1000)
			var #byUser = """"
			if Exists(GetUser()) then
				set #byUser = "", by "" + GetUser()/UserID
			end if
			if Exists(#input/Notes) then
				set #byUser + "". "" + #input/Notes	
			end if

			var #ov = workflow:GetAssignmentTemplate(Parent(&path))
			if Exists(#ov) then
				var #r = record ( Record = #rec, User = GetUser(), Assignment = #input )
				call SetPath(#r, &path)
				set #ov/Subject = str:Expand(#ov/Subject, #r, GetCType(#rec) + ""_ASSIGN_SUBJ"" )	
				set #ov/Body = str:Expand(#ov/Body, #r, GetCType(#rec) + ""_ASSIGN_BODY"" )	
				call EMailUsersEx(#userList, #ov/Subject, #ov/Body, null)
			else
				if Exists(#input/Stage) then
					call Notify(GetPath(#rec), #rec, str:Split(#input/Stage, ""_"", 1) + ""_"" + str:Split(#input/Stage, ""_"", 0), ""Assigned to you: '"" + #title + ""' "" + #byUser, #userList)
				else
					call Notify(GetPath(#rec), #rec, """", ""Assigned to you: '"" + #title + ""' "" + #byUser, #userList)
				end if
			end if			
		end if
		if not(security:IsMultiTenancy()) then
			elevate off
		end if
	end if
	
";
		___rule_111.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_111.ThrottleFilter=@"";
		___rule_111.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_111 = new ZenriNex.ActionConfig();
		___rule_111.Action = ___ac_111;
		___rule_111.RuleType=BusinessRulesConfig.Rule.RuleTypes.FieldDefinition;
		rules.Add(___rule_111);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_112 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_112);
		___rule_112.Enabled=true;
		___rule_112.ActionName=@"";
		___rule_112.Description=@"";
		___rule_112.EventPath=@"Model.Schema.ElementDefinitions!BL__CreateFormsandWorkflow.PrepareEvent";
		___rule_112.Check=@"";
		// Any engine name containing "Ce" defaults DataStore to SQLCE. Every other engine defaults
		// to SQLServer.
		___rule_112.Script=@"if str:Contains(InternalGetDBEngine(), ""Ce"") then
	set #input/DataStore = ""SQLCE""
else
	set #input/DataStore = ""SQLServer""
end if
return #input";
		___rule_112.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_112.ThrottleFilter=@"";
		___rule_112.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_112 = new ZenriNex.ActionConfig();
		___rule_112.Action = ___ac_112;
		___rule_112.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_112);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_113 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_113);
		___rule_113.Enabled=true;
		___rule_113.ActionName=@"";
		___rule_113.Description=@"";
		___rule_113.EventPath=@"Model.Schema.ElementDefinitions!BL__InstallApplicationandCustomize.InLineChangeEvent";
		___rule_113.Check=@"";
		// Fills Details and Website for two known App values. Any other App leaves both fields as
		// they were.
		___rule_113.Script=@"if #input/App=""AssignCRM"" then
	set #input/Details = ""AssignCRM is a full-featured, workflow-oriented, fully customizable sales CRM. With campaign management, deal lists, product task lists, email, calendar and phone integration.""
	set #input/Website = ""<a target=_blank href='http://salesapp.example'>http://salesapp.example</a>""
end if
if #input/App=""AssetChief"" then
	set #input/Details = ""AssetChief is a physical asset reliability management and security system, for managing everything from an asset registry to project planning.""
	set #input/Website = ""<a target=_blank href='http://registry.example'>http://registry.example</a>""
end if
return #input
";
		___rule_113.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_113.ThrottleFilter=@"";
		___rule_113.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_113 = new ZenriNex.ActionConfig();
		___rule_113.Action = ___ac_113;
		___rule_113.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_113);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_114 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_114);
		___rule_114.Enabled=true;
		___rule_114.ActionName=@"";
		___rule_114.Description=@"";
		___rule_114.EventPath=@"Model.Schema.ElementDefinitions!BL__WorkflowsAddAllFieldstoInitialStage.PrepareEvent";
		___rule_114.Check=@"";
		// Titles the initial stage after its parent. A parent titled "Leave Request" gives "Enter
		// Leave Request".
		___rule_114.Script=@"set #input/StageTitle = ""Enter "" + GetTitle(load(Parent(&path)))
return #input
";
		___rule_114.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_114.ThrottleFilter=@"";
		___rule_114.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_114 = new ZenriNex.ActionConfig();
		___rule_114.Action = ___ac_114;
		___rule_114.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_114);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_115 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_115);
		___rule_115.Enabled=true;
		___rule_115.ActionName=@"";
		___rule_115.Description=@"";
		___rule_115.EventPath=@"Model.Schema.ElementDefinitions!BL__ApplicationsRemindMeLater.PrepareEvent";
		___rule_115.Check=@"";
		___rule_115.Script=@"	set #input/Date = AddDays(Now(), 1)
	if Exists(GetUser()) then
		set #input/User = UserRef()		
	end if
	return #input
	
";
		___rule_115.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_115.ThrottleFilter=@"";
		___rule_115.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_115 = new ZenriNex.ActionConfig();
		___rule_115.Action = ___ac_115;
		___rule_115.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_115);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_116 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_116);
		___rule_116.Enabled=true;
		___rule_116.ActionName=@"";
		___rule_116.Description=@"";
		___rule_116.EventPath=@"Model.Schema.ElementDefinitions!BL__ToDoListRemindMeLater.PrepareEvent";
		___rule_116.Check=@"";
		___rule_116.Script=@"	set #input/Date = AddDays(Now(), 1)
	if Exists(GetUser()) then
		set #input/User = UserRef()		
	end if
	return #input
	
";
		___rule_116.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_116.ThrottleFilter=@"";
		___rule_116.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_116 = new ZenriNex.ActionConfig();
		___rule_116.Action = ___ac_116;
		___rule_116.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_116);
		ObleRen.Workspace.BusinessRulesConfig.Rule ___rule_117 = new ObleRen.Workspace.BusinessRulesConfig.Rule();
		initObjects.Add(___rule_117);
		___rule_117.Enabled=true;
		___rule_117.ActionName=@"";
		___rule_117.Description=@"";
		___rule_117.EventPath=@"Model.Schema.ElementDefinitions!BL__DocumentsRemindMeLater.PrepareEvent";
		___rule_117.Check=@"";
		___rule_117.Script=@"	set #input/Date = AddDays(Now(), 1)
	if Exists(GetUser()) then
		set #input/User = UserRef()		
	end if
	return #input
	
";
		___rule_117.Async=BusinessRulesConfig.Rule.AsyncOptions.NotAsync;
		___rule_117.ThrottleFilter=@"";
		___rule_117.ThrottleFilterForThisEventOnly=true;
		ZenriNex.ActionConfig ___ac_117 = new ZenriNex.ActionConfig();
		___rule_117.Action = ___ac_117;
		___rule_117.RuleType=BusinessRulesConfig.Rule.RuleTypes.DataDefinition;
		rules.Add(___rule_117);
		// Publishes the collected rules as an array in creation order. The config becomes complete
		// only at this point.
		rulesConfig.Rules = rules.ToArray();
		return rulesConfig;
	}
}
}
