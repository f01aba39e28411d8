/*
 * Adds generated schema pieces to an application model during code generation: tenancy filters
 * based on organizational units, a configuration record for scheduled-job status, the self-nesting
 * org-unit tree, bookmarks, and the password and delegation actions on user records. Each method
 * builds new field definitions with NewField and NewLinkField and attaches them with AddField or
 * SubType.Add. Behaviour and logic are attached as scripts with AddDbfEventScript and
 * AddActionScript, using script bodies looked up by name with GetScript. LookForMultiTenancy
 * drives MultiTenancyProcessFields, which calls AddOrgUnitsToType for each list type it filters.
 * New objects take the App member in their constructors, while the model being changed is passed
 * in as the app parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;

namespace DbfCode
{
    public partial class CodeGen
    {
        /// <summary>
        /// Builds one filter role for the whole model and then gives the Users type the fields the
        /// filters compare against. Only modelPath and app are read here; the other parameters are
        /// accepted but not used.
        /// </summary>
        private void LookForMultiTenancy(AppObjects appObj, ModelPath modelPath, Application app, FieldDefinitionPath path, FieldDefinition fdef,
            ref bool addedOthers, Dictionary<string, FieldDefinition> lookup, Dictionary<string, string> cTypeNameByFieldPath)
        {
            // If this type has any of the id fields, then grant permissions
            if (app.Role == null)
            {
                // The role collection is created on first use so that the Add further down has a
                // sequence to append to.
                app.Role = new ApplicationRoleSequence(App);
            }

            // One role gathers every permission that the recursive walk below produces.
            var role = new ApplicationRole(App);

            // With no MultiTenancyOptions the label falls back to the built-in text; with
            // LabelSingular "Branch" the role is named "Branch Filters".
            role.Name = app.MultiTenancyOptions == null ? "Org Unit Filters": app.MultiTenancyOptions.LabelSingular + " Filters";
            // This is true when there are no options, or when the options set
            // ForceFilterByDefault. Options with that flag false leave the role as neither default
            // nor admin default.
            if (app.MultiTenancyOptions == null || (app.MultiTenancyOptions != null && app.MultiTenancyOptions.ForceFilterByDefault))
            {
                role.IsDefault = true;
                role.DefaultForAdmin = true;
            }
            // The permission sequence has to exist before MultiTenancyProcessFields appends to it.
            role.Permission = new PermissionSequence(App);

            var fields = (FieldDefinitionSequence)app.Model.Field;
            // The walk starts at the top-level model fields with subList false, so permissions on
            // top-level lists get a SpecificPathOnly restriction.
            MultiTenancyProcessFields(modelPath, app, modelPath.Field(), role, fields, false);

            // The role is added after the walk has filled it, even when the walk found no lists
            // and added no permissions.
            app.Role.Add(role);

            // The user fields below are added only when a top-level field is named exactly
            // "Users"; otherwise the role still exists but no user field is added.
            if (app.Model.Field.Find(FieldDefinition.Fields.Name, "Users") != null)
            {
                var usersField = app.Model.Field.Find(FieldDefinition.Fields.Name, "Users");
                // Org unit imp: add hidden org unit text field
                // Add calc field to all user types saying the name of the org unit
                var orgUnitsCalcField = NewField("_UserOrgUnits", DataTypes.NestedRecord);
                // The title uses the plural label from MultiTenancyOptions, or "Org Units" when
                // there are no options.
                orgUnitsCalcField.Title = "Subscribed " + (app.MultiTenancyOptions == null ? "Org Units" : app.MultiTenancyOptions.LabelPlural);
                orgUnitsCalcField.Position = 999997;
                orgUnitsCalcField.DisplayLevel = DisplayWhenType.Detail;
                orgUnitsCalcField.IsCalculated = true;
                // The HideIfUnset flag is attached in its own new flag sequence, and the field is
                // calculated and shown only at Detail level.
                var flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.HideIfUnset;
                orgUnitsCalcField.Flags = new FieldDefinitionFlagsSequence(App);
                orgUnitsCalcField.Flags.Add(flag);

                // Each entry of the nested record holds a single mandatory link to
                // /StandingData/OrgUnits, titled with the singular label.
                var orgField = AddField(orgUnitsCalcField, NewLinkField("Org Unit", "/StandingData/OrgUnits"), null);
                orgField.Title = app.MultiTenancyOptions == null ? "Org Unit" : app.MultiTenancyOptions.LabelSingular;
                SetFieldMandatory(orgField);
                // The nested field is added straight to the Users sub-type, without going through
                // the lookup dictionary.
                usersField.SubType.Add(orgUnitsCalcField);
                // The same orgUnits_CalcText script runs after a change and after a delete, so the
                // derived text is refreshed in both cases.
                AddDbfEventScript(modelPath, orgUnitsCalcField, 
                    EventTypes.Changed, null, GetScript("orgUnits_CalcText"));
                AddDbfEventScript(modelPath, orgUnitsCalcField,
                    EventTypes.AfterDelete, null, GetScript("orgUnits_CalcText"));

                // This is a hidden, calculated short string, and its name matches the
                // "*_OrgUnitsText" filter expression set on every permission in
                // MultiTenancyProcessFields.
                var orgUnitsText = NewField("_OrgUnitsText", DataTypes.ShortString);
                orgUnitsText.Title = "Subscribed Org Units (Text)";
                orgUnitsText.Position = 999997;
                orgUnitsText.IsHidden = true;
                orgUnitsText.DisplayLevel = DisplayWhenType.Detail;
                orgUnitsText.IsCalculated = true;
                usersField.SubType.Add(orgUnitsText);

            }
        }

        /// <summary>
        /// Walks a field sequence recursively and turns each visible list type into a filtered
        /// type. Single items are only descended into. Lists get a permission, an _OrgUnits field,
        /// an optional insert script and optional assignment actions. Fields under a list are not
        /// walked further.
        /// </summary>
        private void MultiTenancyProcessFields(ModelPath modelPath, Application app, FieldDefinitionPath path, ApplicationRole role, FieldDefinitionSequence fields,
    bool subList)
        {
            foreach (FieldDefinition fdef in fields)
            {
                // Only SingleItem is treated as a container. Every other list type takes the
                // default branch.
                switch (fdef.ListType)
                {
                    case SequenceTypes.SingleItem:
                        // A visible single item with a sub-type is walked with subList true, using
                        // a path narrowed to that field's ID. This means lists inside it get no
                        // SpecificPathOnly.
                        if (fdef.SubType != null && !fdef.IsHidden)
                        {
                            MultiTenancyProcessFields(modelPath, app, path.Where(FieldDefinition.Fields.ID, fdef.ID).SubType(), 
                                role, fdef.SubType, true);
                        }
                        break;
                    // Fields without a sub-type and hidden fields are skipped in both branches.
                    default:
                        // Skip hidden sequence types
                        if (fdef.SubType != null && !fdef.IsHidden)
                        {
                            var perm = new Permission(App);
                            // The permission targets this list through a foreign link built from
                            // the field name and its ID-qualified path.
                            perm.Field = ZenriNex.Schema.MakeForeignLinkField(fdef.Name, path.Where(FieldDefinition.Fields.ID, fdef.ID).ToString());
                            // The filter points at the OrgUnit link inside the _OrgUnits field
                            // that AddOrgUnitsToType adds just below, and it compares that link
                            // with the users' _OrgUnitsText field.
                            perm.FilterField = "_OrgUnits/OrgUnit";
                            perm.FilterExpression = "*_OrgUnitsText";
                            perm.PermissionType = PermissionType.Allow;
                            // A top-level list named "Customers" would be limited to
                            // "/Customers/!". Lists reached through recursion keep no path
                            // restriction.
                            if (!subList)
                            {
                                perm.SpecificPathOnly = "/" + fdef.Name + "/!";
                            }
                            role.Permission.Add(perm);

                            // fdef.SubType is known to be non-null here, which AddOrgUnitsToType
                            // relies on for its Find.
                            AddOrgUnitsToType(app, fdef);

                            // Add org unit to current item
                            if (app.MultiTenancyOptions == null || app.MultiTenancyOptions.SetOrgUnitsOnInsert)
                            {
                                // With no options, or with SetOrgUnitsOnInsert set, the
                                // insertOrgUnits script runs when a record is inserted. The title
                                // "_InsOrgUnits" names the script.
                                var scr = AddDbfEventScript(modelPath, fdef, 
                                    EventTypes.Inserted, null, GetScript("insertOrgUnits"));
                                scr.Title = "_InsOrgUnits";
                            }

                            // ndef is a parameter record that is only used as the input structure
                            // passed to the two actions below, which share it.
                            var ndef = new FieldDefinition(App);
                            var subType = new FieldDefinitionSequence(App);
                            ndef.SubType = subType;

                            // The static label takes four columns and explains the action. The
                            // fields after it let the user pick a source user and choose whether
                            // existing assignments are replaced.
                            var field = NewField("Static");
                            field.DataType = DataTypes.StaticLabel;
                            field.Span = 4;
                            field.IsMandatory = false;
                            field.Description = "Select a user, and this record will be assigned the same filters as that user.";
                            subType.Add(field);

                            // Link security is turned off on the User picker, so it can list users
                            // when the action runs.
                            field = NewLinkField("User", "/Users");
                            field.Advanced = new FieldDefinitionAdvanced(App);
                            field.Advanced.SuppressLinkSecurity = true;
                            field.IsMandatory = false;
                            subType.Add(field);

                            field = NewField("Remove Existing Filter Assignment", DataTypes.Boolean);
                            field.Title = "Remove Existing Org Unit(s)";
                            field.IsMandatory = false;
                            subType.Add(field);

                            // The actions are added unless the options set HideOrgUnitActions.
                            var orgActions = true;
                            if (app.MultiTenancyOptions != null && app.MultiTenancyOptions.HideOrgUnitActions)
                            {
                                orgActions = false;
                            }

                            // Both actions are registered on the same type. The first uses
                            // orgUnitsMakeVis; the second uses orgUnitsMakeVisSel and is marked
                            // SupportsLists so it can act on a selection.
                            if (orgActions)
                            {
                                var action = AddActionScript(modelPath, fdef, "Add Org Unit To This Item", false, ndef,
                                    GetScript("orgUnitsMakeVis"));

                                action = AddActionScript(modelPath, fdef, "Add Org Unit To These Items", false, ndef,
                                    GetScript("orgUnitsMakeVisSel"));
                                action.SupportsLists = true;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Adds the calculated _OrgUnits nested field to a type. It is built in the same way as
        /// _UserOrgUnits, but it also forces the type name through OverrideTypeName.
        /// </summary>
        private void AddOrgUnitsToType(Application app, FieldDefinition tab)
        {
            var orgUnitsCalcField = NewField("_OrgUnits", DataTypes.NestedRecord);
            orgUnitsCalcField.Title = app.MultiTenancyOptions == null ? "Org Units" : app.MultiTenancyOptions.LabelPlural;
            orgUnitsCalcField.Position = 999997;
            orgUnitsCalcField.DisplayLevel = DisplayWhenType.Detail;
            orgUnitsCalcField.IsCalculated = true;
            var flag = new FieldDefinitionFlags(App);
            flag.FlagType = FlagTypes.HideIfUnset;
            orgUnitsCalcField.Flags = new FieldDefinitionFlagsSequence(App);
            orgUnitsCalcField.Flags.Add(flag);
            // OverrideTypeName gives every copy of this field the type name "_OrgUnits" rather
            // than one derived from where it sits.
            orgUnitsCalcField.Advanced = new FieldDefinitionAdvanced(App);
            orgUnitsCalcField.Advanced.OverrideTypeName = "_OrgUnits";
            // The field is built on every call but added only when the type has no field named
            // "_OrgUnits" yet. This makes repeated calls on the same type add it once.
            if (tab.SubType.Find(FieldDefinition.Fields.Name, "_OrgUnits") == null)
            {
                tab.SubType.Add(orgUnitsCalcField);
            }
        }

        /// <summary>
        /// Builds a read-only, calculated "System Job Schedule" record holding one row per job and
        /// attaches it to the configuration field.
        /// </summary>
        private void AddScheduledJobHistory(Dictionary<string, FieldDefinition> lookup, FieldDefinition configField)
        {
            var jobHistory = NewField("System Job Schedule", DataTypes.NestedRecord);
            // On top of DenyEditing, four flags restrict the record to admins and stop users from
            // creating or deleting rows, so its rows come only from the system.
            DenyEditing(jobHistory);
            jobHistory.Description = "Information on when scheduled jobs are scheduled to run";
            jobHistory.Flags = new FieldDefinitionFlagsSequence(App);
            var flag = new FieldDefinitionFlags(App);
            flag.FlagType = FlagTypes.AdminOnly;
            jobHistory.Flags.Add(flag);
            flag = new FieldDefinitionFlags(App);
            flag.FlagType = FlagTypes.AdminEditOnly;
            jobHistory.Flags.Add(flag);
            flag = new FieldDefinitionFlags(App);
            flag.FlagType = FlagTypes.DisallowUserCreate;
            jobHistory.Flags.Add(flag);
            flag = new FieldDefinitionFlags(App);
            flag.FlagType = FlagTypes.DisallowUserDelete;
            jobHistory.Flags.Add(flag);
            jobHistory.DisplayLevel = DisplayWhenType.Detail;
            jobHistory.IsCalculated = true;

            // Name is unique and is the default ascending sort key, so each job appears once and
            // the list is ordered by job name.
            var field = NewField("Name", DataTypes.ShortString);
            field.IsUnique = true;
            AddField(jobHistory, field, lookup).DefaultSortKey = SortType.Ascending;
            AddField(jobHistory, NewField("Last Run", DataTypes.DateTime), lookup);
            AddField(jobHistory, NewField("Mins Left", DataTypes.FloatingNumber), lookup);
            AddField(jobHistory, NewField("Machine Specific", DataTypes.ShortString), lookup);
            AddField(jobHistory, NewField("Error Date", DataTypes.DateTime), lookup);
            AddField(jobHistory, NewField("Last Error", DataTypes.MemoString), lookup);

            // The record is attached last, after all its child fields are in place, and it is
            // registered through the same lookup dictionary.
            AddField(configField, jobHistory, lookup);
        }

        /// <summary>
        /// Adds an admin-only "Org Units" tree to the configuration record. Each unit has a unique
        /// name, a counter reference, and a nested list that links back to the units themselves.
        /// </summary>
        private void AddOrgUnits(Application app, Dictionary<string, FieldDefinition> lookup, FieldDefinition configField, ModelPath modelPath)
        {
            // Add "Org Units" to the Configuration record/structure
            var orgUnitsField = NewField("Org Units", DataTypes.NestedRecord);
            // The title follows the plural label from the options, while the field name stays "Org
            // Units".
            orgUnitsField.Title = app.MultiTenancyOptions == null ? "Org Units" : app.MultiTenancyOptions.LabelPlural;
            orgUnitsField.Description = "Organizational unit structures";
            // A fresh GUID is needed before the self-link path below is built, because that path
            // selects this field by its ID.
            orgUnitsField.ID = Guid.NewGuid().ToString();
            orgUnitsField.Flags = new FieldDefinitionFlagsSequence(App);
            var flag = new FieldDefinitionFlags(App);
            flag.FlagType = FlagTypes.AdminOnly;
            orgUnitsField.Flags.Add(flag);
            flag = new FieldDefinitionFlags(App);
            flag.FlagType = FlagTypes.AdminEditOnly;
            orgUnitsField.Flags.Add(flag);
            orgUnitsField.IsCalculated = true;

            // Name is quick-entry, unique and the default ascending sort, so units can be typed in
            // directly and are listed alphabetically.
            var field = NewField("Name", DataTypes.ShortString);
            field.IsQuickEntry = true;
            field.IsUnique = true;
            AddField(orgUnitsField, field, lookup).DefaultSortKey = SortType.Ascending;
            // Ref Num uses the Counter data type.
            AddField(orgUnitsField, NewField("Ref Num", DataTypes.Counter), lookup);

            // Additionally, add those org units back to the OrgUnit - i.e. org units can be under org units
            var subOrgUnitsField = AddField(orgUnitsField, NewField("Org Units", DataTypes.NestedRecord), lookup);
            subOrgUnitsField.Title = app.MultiTenancyOptions == null ? "Org Units" : app.MultiTenancyOptions.LabelPlural;
            // The link path runs from configField by its ID into orgUnitsField by its ID, so
            // configField.ID must already be set. For example, a child unit entry links to another
            // unit in the same configuration list.
            subOrgUnitsField.ComplexType = ZenriNex.Schema.MakeForeignLinkField("Link", modelPath
                .Field(FieldDefinition.Fields.ID, configField.ID).SubType(FieldDefinition.Fields.ID, orgUnitsField.ID).ToString());
            // The tree is attached to the configuration only after the nested self-link is set up.
            AddField(configField, orgUnitsField, lookup);
        }

        /// <summary>
        /// Adds a hidden top-level Bookmark record type. When the home page is turned on, it also
        /// adds calculated long lists that link to it from the Users type, the user group record
        /// and the configuration.
        /// </summary>
        private void AddBookmarks(Application app, ModelPath modelPath, FieldDefinition configField, FieldDefinition userGroupField,
            Dictionary<string, FieldDefinition> lookup)
        {
            // Add the "Bookmark" record
            var bookmarkField = NewField("Bookmark", DataTypes.NestedRecord);
            // RelativePosition is internal and defaults to "=CreatePosition()", so bookmarks get
            // an ordering value without user input.
            AddField(bookmarkField, SetFieldInternal(SetFieldDefault(NewField("RelativePosition", DataTypes.FloatingNumber),
                "=CreatePosition()")), lookup);
            AddField(bookmarkField, SetFieldMandatory(NewField("Title")), lookup);

            // The Bookmark Type drop-down is fed from a new enum with seven values, from Text to
            // Other.
            var enumTypes = NewEnum(app, "BookmarkType", new[] { "Text", "Record", "List", "Action", "Report", "Tutorial", "Other" });
            AddField(bookmarkField, SetFieldMandatory(SetFieldDropDown(NewField("Bookmark Type"), enumTypes)), lookup);
            // New Group Title is optional and placed in the "Layout" group. The optional Image
            // field is also marked internal.
            AddField(bookmarkField, SetFieldGroup(SetFieldMandatory(NewField("New Group Title"), false), "Layout"), lookup);
            AddField(bookmarkField, NewField("Show In Place", DataTypes.Boolean), lookup);
            AddField(bookmarkField, SetFieldInternal(SetFieldMandatory(NewField("Image", DataTypes.File), false)), lookup);
            AddField(bookmarkField, SetFieldMandatory(NewField("URL", DataTypes.MemoString), false), lookup);
            AddField(bookmarkField, SetFieldMandatory(NewField("Details", DataTypes.MemoString), false), lookup);

            // The bookmark record is NOT nested (i.e. it's not at a standard) deliberately,
            // as otherwise the data is lost when you upgrade, i.e. it is NOT standard data
            bookmarkField.ID = Guid.NewGuid().ToString();
            // The record gets its own GUID and is hidden, and that ID is what the three link paths
            // below select on.
            bookmarkField.IsHidden = true;
            // Adding it to app.Model.Field puts it at the top level of the model, which the
            // comment above relies on.
            app.Model.Field.Add(bookmarkField);

            // Without AddHomePage the bookmark type exists but nothing links to it.
            if (app.AddHomePage)
            {

                // Add a link to my user record
                var usersField = app.Model.Field.Find(FieldDefinition.Fields.Name, "Users");

                // Each of the three links is a calculated LongList whose ComplexType is a foreign
                // link to the bookmark path found by ID.
                var myBookmarks = NewField("Bookmarks", DataTypes.NestedRecord);
                myBookmarks.IsCalculated = true;
                myBookmarks.ListType = SequenceTypes.LongList;
                myBookmarks.ComplexType = ZenriNex.Schema.MakeForeignLinkField("Link", modelPath
                    .Field(FieldDefinition.Fields.ID, bookmarkField.ID)
                    .GetPath());
                AddField(usersField, myBookmarks, lookup);

                // Unlike the Users list, this one and the global list are added with SubType.Add
                // and are not registered in the lookup.
                var grpMyBookmarks = NewField("Bookmarks", DataTypes.NestedRecord);
                // On the user group record, list the bookmarks of the group
                grpMyBookmarks.IsCalculated = true;
                grpMyBookmarks.ListType = SequenceTypes.LongList;
                grpMyBookmarks.ComplexType = ZenriNex.Schema.MakeForeignLinkField("Link", modelPath
                    .Field(FieldDefinition.Fields.ID, bookmarkField.ID)
                    .GetPath());
                userGroupField.SubType.Add(grpMyBookmarks);

                // Store default/global bookmarks in config
                var globalBookmarks = NewField("Global Bookmarks", DataTypes.NestedRecord);
                globalBookmarks.IsCalculated = true;
                globalBookmarks.ListType = SequenceTypes.LongList;
                // The global bookmarks on the configuration use the same link as the user and
                // group lists, so all three lists point at the same bookmark records.
                globalBookmarks.ComplexType = ZenriNex.Schema.MakeForeignLinkField("Link", modelPath
                    .Field(FieldDefinition.Fields.ID, bookmarkField.ID)
                    .GetPath());
                configField.SubType.Add(globalBookmarks);
            }
        }
        /// <summary>
        /// Adds password and delegation actions to the user type, the role-check change scripts,
        /// and, when allowed, an upgrade action.
        /// </summary>
        private void AddUserFunctions(ModelPath modelPath, Application app, FieldDefinition userFieldObj, FieldDefinitionPath userPath)
        {
            // This block runs when there are no Advanced settings, or when DisallowPasswordChange
            // is false.
            if (app.Advanced == null || (app.Advanced != null && !app.Advanced.DisallowPasswordChange))
            {
                // Reset Password takes one optional hidden Reason parameter.
                var action = AddActionScript(modelPath, userFieldObj, "Reset Password", false, GetScript("resetPassword"));
                action.ScriptNestedType = new FieldDefinitionSequence(App);
                var field = NewField("Reason");
                field.IsMandatory = false;
                field.IsHidden = true;
                action.ScriptNestedType.Add(field);

                // Both password inputs carry HideContent, so what is typed is not shown. The bulk
                // variant below repeats the same pair.
                action = AddActionScript(modelPath, userFieldObj, "Update Password", true, GetScript("updatePassword"));
                action.ScriptNestedType = new FieldDefinitionSequence(App);
                field = NewField("New Password");
                field.Flags = new FieldDefinitionFlagsSequence(App);
                var flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.HideContent;
                field.Flags.Add(flag);
                action.ScriptNestedType.Add(field);
                field = NewField("Confirm Password");
                field.Flags = new FieldDefinitionFlagsSequence(App);
                flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.HideContent;
                field.Flags.Add(flag);
                action.ScriptNestedType.Add(field);

                // Delegate is the primary action. It needs the role named in DelegateRole only
                // when that setting is non-empty; otherwise no required role is set.
                action = AddActionScript(modelPath, userFieldObj, "Delegate", true, GetScript("delegateTo"));
                action.Icon = "00120000";
                action.IsPrimary = true;
                action.ScriptNestedType = new FieldDefinitionSequence(App);
                if (app.Advanced != null && !string.IsNullOrEmpty(app.Advanced.DelegateRole))
                {
                    action.RequiredRoles = new FieldDefinitionTypeServicesActionsRequiredRolesSequence(App);
                    FieldDefinitionTypeServicesActionsRequiredRoles parentRole = new FieldDefinitionTypeServicesActionsRequiredRoles(App);
                    parentRole.Role = app.Advanced.DelegateRole;
                    action.RequiredRoles.Add(parentRole);
                }
                // Delegate To links to the user type at userPath, with link security suppressed so
                // any user can be picked.
                field = NewField("Delegate To");
                field.UserForeignLink = ZenriNex.Schema.MakeForeignLinkField("Link", userPath.GetPath());
                field.Advanced = new FieldDefinitionAdvanced(App);
                field.Advanced.SuppressLinkSecurity = true;

                action.ScriptNestedType.Add(field);
                field = NewField("Delegate Expires");
                field.DataType = DataTypes.DateTime;
                action.ScriptNestedType.Add(field);

                // Delegation jobs.
                var job = new ApplicationJob(App);
                // A job named _CheckDelegateExpiration runs the delegateExpired script every 60
                // minutes once enabled, and not at startup.
                job.Name = "_CheckDelegateExpiration";
                job.FrequencyMinutes = 60;
                job.RunAtStartup = false;
                job.Script = GetScript("delegateExpired");
                job.Enabled = true;
                // The job sequence is created on first use so that Add has a collection to append
                // to.
                if (app.Job == null)
                {
                    app.Job = new ApplicationJobSequence(App);
                }
                app.Job.Add(job);

                // Update password
                action = AddActionScript(modelPath, userFieldObj, "Bulk Update Passwords", true, GetScript("updatePasswordMulti"));
                // Bulk Update Passwords is marked SupportsLists, so it can run over several
                // selected users with one pair of inputs.
                action.SupportsLists = true;
                action.ScriptNestedType = new FieldDefinitionSequence(App);
                field = NewField("New Password");
                field.Flags = new FieldDefinitionFlagsSequence(App);
                flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.HideContent;
                field.Flags.Add(flag);
                action.ScriptNestedType.Add(field);
                field = NewField("Confirm Password");
                field.Flags = new FieldDefinitionFlagsSequence(App);
                flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.HideContent;
                field.Flags.Add(flag);
                action.ScriptNestedType.Add(field);

            }

            // User record validation
            AddDbfEventScript(modelPath, userFieldObj, 
                EventTypes.Changed, "PowerUser", GetScript("userVerifyAdminForPowerUser"));

            // These three change scripts are added whether or not password changes are allowed.
            // Each is scoped to the field named in the fourth argument: PowerUser, Admin or Guest.
            AddDbfEventScript(modelPath, userFieldObj, 
                EventTypes.Changed, "Admin", GetScript("userVerifyAdmin"));
            AddDbfEventScript(modelPath, userFieldObj, 
                EventTypes.Changed, "Guest", GetScript("userVerifyGuest"));

            // Even if you don't want power users, add the script so they can't fiddle with records to become one
            // It is safer than stopping deleting the definition in case we ever decide to re-add this functionality
            if (userFieldObj.SubType.Find(FieldDefinition.Fields.Name, "PowerUser") != null)
            {
                // The self-upgrade action needs a PowerUser field on the user type, and either no
                // Advanced settings or AllowSelfUpgrade set.
                if (app.Advanced == null || (app.Advanced != null && app.Advanced.AllowSelfUpgrade))
                {
                    // The condition "PowerUser=False" offers Make Power User only on users whose
                    // PowerUser field is false.
                    var convAction = AddActionScript(modelPath, userFieldObj, "Make Power User", true, GetScript("makePowerUser"));
                    convAction.Condition = "PowerUser=False";
                }
            }
        }
    }
}
