/*
 * Adds the fields, dropdown lists, event scripts and action buttons that a record's feature
 * switches ask for: positioning, audit trail, ratings, comments, map location, data-entry
 * reminders and reviews. Each LookFor method checks one switch on a FieldDefinition, builds child
 * field definitions with NewField and AddField while keeping the shared lookup dictionary current,
 * then recurses into Folder and NestedRecord subfields with a path extended by the subfield's ID.
 * Script bodies come from one embedded resource that GetScript splits into named blocks on first
 * use and keeps in scriptCache. NewEnum finds or creates model-level dropdown lists by name, so
 * records that use the same enum share one list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using ZenriNex;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
using Radeo.Utilities;
using static Radeo.Utilities.Utility;

namespace DbfCode
{
    /// <summary>
    /// Generates the code for DBF
    /// </summary>
    public partial class CodeGen
    {
        /// <summary>
        /// Sets up the special positioning field so that records are ordered properly.
        /// </summary>
        /// <param name="fdef">fdef</param>
        /// <param name="lookup">The field lookup</param>
        private void PreProcessPositioningFeature(FieldDefinition fdef, Dictionary<string, FieldDefinition> lookup)
        {
            // Clears the default sort on every existing subfield so they do not compete with the
            // _Position field added below for ordering. A null SubType is skipped; the new field
            // is still added.
            if (fdef.SubType != null)
                foreach (FieldDefinition sfield in fdef.SubType)
                    sfield.DefaultSortKey = SortType.None;

            // Add the new field:
            FieldDefinition field = NewField("_Position", DataTypes.FloatingNumber);
            // The position column is internal bookkeeping, so it is kept out of the UI while still
            // driving the ascending default sort.
            field.IsHidden = true;
            field.DefaultSortKey = SortType.Ascending;
            // The leading '=' marks the default as an expression rather than a literal, the same
            // convention used by the comment defaults such as '=DateTime.Now'.
            field.DefaultValue = "=CreatePosition()";

            // AddField attaches the field under fdef and registers it in the lookup, so later
            // passes can find it by path.
            AddField(fdef, field, lookup);
        }
        /// <summary>
        /// Looks for whether the audit trail feature is turned on for this record and therefore which fields it should set up so it can be added into the UI correctly.
        /// </summary>
        /// <param name="App">The entity who wants to create/manipulate the xml.</param>
        /// <param name="modelPath">modelPath</param>
        /// <param name="app">app</param>
        /// <param name="path">path</param>
        /// <param name="fdef">fdef</param>
        /// <param name="addedAny">if we've added any fields in the past</param>
        /// <param name="lookup">The field lookup</param>
        private void LookForAuditTrail(AppObjects App, ModelPath modelPath, Application app, FieldDefinitionPath path, FieldDefinition fdef, ref bool addedAny, Dictionary<string, FieldDefinition> lookup)
        {
            // If the feature is set, then we need to properly handle it.
            if (fdef.Features != null && fdef.Features.SupportAuditTrail && string.IsNullOrEmpty(fdef.ComplexType))
            {
                // Stores the path of the record being processed on ActionSender before any fields
                // are built for it.
                ActionSender.Tag = path;

                // Builds a nested record of audit entries under the record. It is calculated, not
                // editable, shown only at detail level, and uses a long list.
                FieldDefinition audit = NewField("Audit Trail", DataTypes.NestedRecord);
                audit.Icon = "00100053";
                DenyEditing(audit);
                audit.DisplayLevel = DisplayWhenType.Detail;
                audit.IsCalculated = true;
                audit.ListType = SequenceTypes.LongList;

                // Role restrictions apply only when AuditTrailOptions is present. When it is
                // present but all three roles are empty, an empty roles sequence is still
                // assigned.
                if (fdef.Features.AuditTrailOptions != null)
                {
                    FieldDefinitionRequiredRolesSequence roles = new FieldDefinitionRequiredRolesSequence(App);
                    // Each of Role1, Role2 and Role3 is handled the same way: a non-empty value is
                    // converted to its display form and wrapped as a foreign-link role
                    // requirement. Empty slots are skipped, so setting Role1 and Role3 gives two
                    // entries.
                    if(!string.IsNullOrEmpty(fdef.Features.AuditTrailOptions.Role1))
                    {
                        FieldDefinitionRequiredRoles frole = new FieldDefinitionRequiredRoles(App);
                        frole.Role = Schema.MakeForeignLinkField(Schema.GetForeignLinkFieldDisplay(fdef.Features.AuditTrailOptions.Role1), "");
                        roles.Add(frole);
                    }
                    if(!string.IsNullOrEmpty(fdef.Features.AuditTrailOptions.Role2))
                    {
                        FieldDefinitionRequiredRoles frole = new FieldDefinitionRequiredRoles(App);
                        frole.Role = Schema.MakeForeignLinkField(Schema.GetForeignLinkFieldDisplay(fdef.Features.AuditTrailOptions.Role2), "");
                        roles.Add(frole);
                    }
                    if(!string.IsNullOrEmpty(fdef.Features.AuditTrailOptions.Role3))
                    {
                        FieldDefinitionRequiredRoles frole = new FieldDefinitionRequiredRoles(App);
                        frole.Role = Schema.MakeForeignLinkField(Schema.GetForeignLinkFieldDisplay(fdef.Features.AuditTrailOptions.Role3), "");
                        roles.Add(frole);
                    }

                    audit.RequiredRoles = roles;
                }

                // Audit entries are kept out of the search index.
                audit.Advanced = new FieldDefinitionAdvanced(App);
                audit.Advanced.ExcludeFromSearchIndex = true;

                // Change Date sorts descending, so the newest change is listed first.
                AddField(audit, SetFieldSort(NewField("Change Date", DataTypes.DateTime), SortType.Descending), lookup);
                AddField(audit, NewLinkField("Changes Made By", "/Users"), lookup);

                // Changes is both the preview and the detail field of each entry. The FreeRichText
                // flag added below lets the change text carry rich formatting.
                FieldDefinition changes = AddField(audit, SetDetailField(SetPreviewField(NewField("Changes", DataTypes.MemoString))), lookup);
                changes.Flags = new FieldDefinitionFlagsSequence(App);

                FieldDefinitionFlags flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.FreeRichText;
                changes.Flags.Add(flag);

                // The audit record is attached only after its own subfields are complete, so
                // lookup already holds the child entries when the parent is registered.
                AddField(fdef, audit, lookup);

                string script = GetScript("audittrail");
                // The audittrail script runs on the record's Changed event. The null argument
                // means no specific trigger field, unlike the reminders script, which passes one.
                AddDbfEventScript(modelPath, fdef, EventTypes.Changed, null, script);
            }

            // Look into the subfolders of this record too:
            if (fdef.SubType != null)
                foreach (FieldDefinition sub in fdef.SubType)
                    if (sub.DataType == DataTypes.Folder || sub.DataType == DataTypes.NestedRecord)
                        LookForAuditTrail(App, modelPath, app, path.SubType(FieldDefinition.Fields.ID, sub.ID), sub, ref addedAny, lookup);
        }
        /// <summary>
        /// Looks for the ratings feature in the record to see if we need to add ratings on it
        /// </summary>
        /// <param name="App">The entity who wants to create/manipulate the xml.</param>
        /// <param name="modelPath">modelPath</param>
        /// <param name="app">app</param>
        /// <param name="path">path</param>
        /// <param name="fdef">fdef</param>
        /// <param name="addedAny">if we've added any fields in the past</param>
        /// <param name="lookup">The field lookup</param>
        /// <param name="cTypeNameByFieldPath">Field List (See CreateDbfFields)</param>
        private void LookForRatings(AppObjects App, ModelPath modelPath, Application app, FieldDefinitionPath path, FieldDefinition fdef, ref bool addedAny, Dictionary<string, FieldDefinition> lookup, Dictionary<string, string> cTypeNameByFieldPath)
        {
            // If the feature is set, then we need to properly handle it.
            if (fdef.Features != null && fdef.Features.SupportsRating && string.IsNullOrEmpty(fdef.ComplexType))
            {
                // Ratings use the same gate as the other features: the switch must be on and the
                // record must not be based on a ComplexType. Subfolders are still visited below in
                // either case.
                ActionSender.Tag = path;

                // Rating History holds one row per submitted rating, with IP address, date, value
                // and notes. It is calculated and hidden, so it is filled by script, not by direct
                // entry.
                FieldDefinition ratings = NewField("Rating History", DataTypes.NestedRecord);
                ratings.Icon = "00100040";
                ratings.IsCalculated = true;
                ratings.ListType = SequenceTypes.LongList;
                ratings.IsHidden = true;

                AddField(ratings, NewField("IPAddress", "IP Address", true), lookup);
                AddField(ratings, NewField("Date Entered", DataTypes.DateTime), lookup);
                AddField(ratings, NewField("Rating", DataTypes.FloatingNumber), lookup);
                AddField(ratings, NewField("Notes", DataTypes.MemoString), lookup);

                AddField(fdef, ratings, lookup);

                // Average Rating is a calculated field over the Rating column of RatingHistory.
                // The "0.00" format shows, for example, ratings 3, 4 and 4 as 3.67.
                FieldDefinition avgRating = NewField("Average Rating", DataTypes.FloatingNumber);
                avgRating.GroupTitle = "User Ratings";
                avgRating.IsCalculated = true;
                avgRating.Expression = "Average(&path/RatingHistory/Rating)";
                avgRating.FormatString = "0.00";
                AddField(fdef, avgRating, lookup);

                // Builds the input form used by the Rate This action. Its Name stays
                // Dbf__RatingInput while the user sees the title Rating.
                FieldDefinition ratingInput =  NewField("Dbf__RatingInput", DataTypes.NestedRecord);
                ratingInput.Title = "Rating";

                AddField(ratingInput, SetFieldTitle(NewField("Your Rating", DataTypes.FloatingNumber), "Your Rating (out of 5)"), lookup);

                // A fixed RatingInputGuid lets every rated record share one model-level input
                // form. The Find check below adds it to app.Model.Field only the first time any
                // record enables ratings.
                ratingInput.ID = RatingInputGuid;
                ratingInput.IsHidden = true;
                if (app.Model.Field.Find(FieldDefinition.Fields.ID, ratingInput.ID) == null)
                {
                    app.Model.Field.Add(ratingInput);
                    // Maps the shared form's model path to its name, the same mapping kept for
                    // other complex types (see CreateDbfFields).
                    cTypeNameByFieldPath[modelPath.Field(FieldDefinition.Fields.ID, RatingInputGuid).GetPath()] = ratingInput.Name;
                }

                // The action opens the shared rating form by its model path and runs the
                // ratings_add script. The action and its icon are added once per record that
                // enables ratings.
                FieldDefinitionTypeServicesActions action = AddActionScript(modelPath, fdef, "Rate This", true, modelPath.Field(FieldDefinition.Fields.ID, RatingInputGuid), GetScript("ratings_add"));
                action.Icon = "00100040";
            }

            // Look into the subfolders of this record too:
            if (fdef.SubType != null)
                foreach (FieldDefinition sub in fdef.SubType)
                    if (sub.DataType == DataTypes.Folder || sub.DataType == DataTypes.NestedRecord)
                        LookForRatings(App, modelPath, app, path.SubType(FieldDefinition.Fields.ID, sub.ID), sub, ref addedAny, lookup, cTypeNameByFieldPath);
        }

        public string GetScript(string scriptID)
        {
            // The resource is read and parsed only on the first call; later calls are served from
            // scriptCache.
            if (scriptCache == null)
            {
                scriptCache = new Hashtable();
                StringBuilder sb = new StringBuilder();
                // The appended END! line makes the loop flush the last block. Without it the final
                // function would never be stored.
                string scripts = GetResourceString("DbfSupportMod.scripts.txt") + "\r\nEND!";

                string name = null;

                // Splits on '\n' and trims the '\r' from each line, so files with either line
                // ending parse the same way.
                foreach (string line in scripts.Split('\n'))
                {
                    // A "function " line starts a new block and END! ends input. Either one stores
                    // the block collected so far under the previous name. Lines before the first
                    // "function " line are dropped, because name is still null.
                    if (line.StartsWith("function ") || line.StartsWith("END!"))
                    {
                        if (name != null)
                            scriptCache[name] = sb.ToString();

                        sb = new StringBuilder();
                        if (line.StartsWith("function "))
                            name = line.Split(' ')[1].Trim('\r');
                    }
                    else
                        sb.Append(line.Trim('\r') + "\r\n");
                }
            }

            // An unknown ID throws rather than returning an empty script, so a misspelt ID fails
            // during generation.
            if (!scriptCache.Contains(scriptID))
                throw new ApplicationException("The script '" + scriptID + "' was not found");

            return scriptCache[scriptID].ToString();
        }
        /// <summary>
        /// Looks into a node to see if we need to add a comment fields. Comment fields are nested records news feed comments.
        /// </summary>
        /// <param name="App">The entity who wants to create/manipulate the xml.</param>
        /// <param name="app">app</param>
        /// <param name="path">path</param>
        /// <param name="fdef">fdef</param>
        /// <param name="addedAny">if we've added any fields in the past</param>
        /// <param name="lookup">The field lookup</param>
        private void LookForComments(AppObjects App, Application app, FieldDefinitionPath path, FieldDefinition fdef, ref bool addedAny, Dictionary<string, FieldDefinition> lookup)
        {
            // If the feature is set, then we need to properly handle it.
            if (fdef.Features != null && fdef.Features.AllowComments && string.IsNullOrEmpty(fdef.ComplexType))
            {
                // Records path on ActionSender before the comment fields are built, as the other
                // feature passes do.
                ActionSender.Tag = path;

                // Skips adding when the record already has a subfield named Comments, so running
                // this pass again does not add a second one.
                if (fdef.SubType == null || fdef.SubType.Find(FieldDefinition.Fields.Name, "Comments") == null)
                {
                    FieldDefinition comments = NewField("Comments", DataTypes.NestedRecord);
                    // Comments stay with their parent record and cannot be deleted or edited by
                    // users once entered.
                    comments.Flags = new FieldDefinitionFlagsSequence(App);
                    FieldDefinitionFlags flag = new FieldDefinitionFlags(App);
                    flag.FlagType = FlagTypes.KeepWithParent;
                    comments.Flags.Add(flag);
                    flag = new FieldDefinitionFlags(App);
                    flag.FlagType = FlagTypes.DisallowUserDelete;
                    comments.Flags.Add(flag);
                    flag = new FieldDefinitionFlags(App);
                    flag.FlagType = FlagTypes.DisallowUserEdit;
                    comments.Flags.Add(flag);
                    comments.IsCalculated = true;
                    comments.ListType = SequenceTypes.LongList;

                    // Entered By and Date Entered are calculated fields whose defaults capture the
                    // current user name and time at creation.
                    AddField(comments, SetFieldDefault(SetFieldCalculated(NewField("Entered By")), "=Environment.UserName"), lookup);
                    AddField(comments, SetFieldDefault(SetFieldCalculated(NewField("Date Entered", DataTypes.DateTime)), "=DateTime.Now"), lookup);
                    AddField(comments, SetFieldMandatory(NewField("Title", "Title", true)), lookup);
                    // Attachment is given an explicit false for mandatory, while Title is marked
                    // mandatory.
                    AddField(comments, SetFieldMandatory(NewField("Attachment", DataTypes.File), false), lookup);
                    AddField(comments, SetDetailField(SetPreviewField(NewField("Comment", DataTypes.MemoString))), lookup);

                    AddField(fdef, comments, lookup);
                }
            }

            // Look into the subfolders of this record too:
            if (fdef.SubType != null)
                foreach (FieldDefinition sub in fdef.SubType)
                    if (sub.DataType == DataTypes.Folder || sub.DataType == DataTypes.NestedRecord)
                        LookForComments(App, app, path.SubType(FieldDefinition.Fields.ID, sub.ID), sub, ref addedAny, lookup);
        }
        /// <summary>
        /// Looks into a record to see if we need to use a map feature on the instance.
        /// </summary>
        /// <param name="App">The entity who wants to create/manipulate the xml.</param>
        /// <param name="app">app</param>
        /// <param name="path">path</param>
        /// <param name="fdef">fdef</param>
        /// <param name="addedAny">if we've added any fields in the past</param>
        /// <param name="lookup">The field lookup</param>
        private void LookForMapUse(AppObjects App, Application app, FieldDefinitionPath path, FieldDefinition fdef, ref bool addedAny, Dictionary<string, FieldDefinition> lookup)
        {
            // If the feature is set, then we need to properly handle it.
            if (fdef.Features != null && fdef.Features.ShowMap && string.IsNullOrEmpty(fdef.ComplexType) && fdef.Features.ShowMap)
            {
                // Stores the current path on ActionSender before the location fields are created.
                ActionSender.Tag = path;

                // Coordinates and the map link are hidden unless MapOptions exists and ShowLongLat
                // is set; a null MapOptions counts as not showing them.
                bool shouldShowLongLat = (fdef.Features.MapOptions != null && fdef.Features.MapOptions.ShowLongLat);

                // Longitude carries the Location Information group title, so the coordinate fields
                // appear under that group. CollapsedGroup starts the group collapsed and
                // HideIfUnset hides the field while it has no value.
                FieldDefinition longitude = NewField("_LocLongitude", DataTypes.DecimalNumber);
                longitude.Title = "Longitude";
                longitude.GroupTitle = "Location Information";
                longitude.IsCalculated = true;
                longitude.IsHidden = !shouldShowLongLat;

                FieldDefinitionFlagsSequence flags = new FieldDefinitionFlagsSequence(App);
                FieldDefinitionFlags flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.CollapsedGroup;
                flags.Add(flag);
                flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.HideIfUnset;
                flags.Add(flag);

                longitude.Flags = flags;

                // Longitude and Latitude are added only when no subfield of that name exists, so
                // existing coordinate fields are not duplicated.
                if (fdef.SubType.Find(FieldDefinition.Fields.Name, longitude.Name) == null)
                    fdef.SubType.Add(longitude);

                FieldDefinition latitude = NewField("_LocLatitude", DataTypes.DecimalNumber);
                latitude.Title = "Latitude";
                latitude.IsCalculated = true;
                latitude.IsHidden = !shouldShowLongLat;

                flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.HideIfUnset;
                flags.Add(flag);

                latitude.Flags = flags;

                if (fdef.SubType.Find(FieldDefinition.Fields.Name, latitude.Name) == null)
                    fdef.SubType.Add(latitude);

                // _LocDirURL holds the map and directions link, shown only at detail level.
                // FreeRichText lets it carry link markup rather than plain text.
                FieldDefinition mapLink = NewField("_LocDirURL", DataTypes.ShortString);
                mapLink.Title = "Map / Directions";
                mapLink.IsCalculated = true;
                mapLink.IsHidden = !shouldShowLongLat;
                mapLink.DisplayLevel = DisplayWhenType.Detail;

                mapLink.Flags = new FieldDefinitionFlagsSequence(App);
                flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.FreeRichText;
                mapLink.Flags.Add(flag);

                flag = new FieldDefinitionFlags(App);
                flag.FlagType = FlagTypes.HideIfUnset;
                flags.Add(flag);

                mapLink.Flags.Add(flag);

                // Adds the map link to fdef.SubType.
                fdef.SubType.Add(mapLink);
            }

            // Look into the subfolders of this record too:
            if (fdef.SubType != null)
                foreach (FieldDefinition sub in fdef.SubType)
                    if (sub.DataType == DataTypes.Folder || sub.DataType == DataTypes.NestedRecord)
                        LookForMapUse(App, app, path.SubType(FieldDefinition.Fields.ID, sub.ID), sub, ref addedAny, lookup);
        }
        /// <summary>
        /// Creates an enum if it does not already exist (given the name, finds the existing enum).
        /// </summary>
        /// <param name="app">The app.</param>
        /// <param name="name">The name.</param>
        /// <param name="members">The members.</param>
        /// <returns>A DropdownListPath</returns>
        private DropdownListPath NewEnum(Application app, string name, params string[] members)
        {
            // Creates the model's dropdown-list sequence on first use, so the lookup below never
            // runs against null.
            if (app.Model.DropdownList == null)
                app.Model.DropdownList = new DropdownListSequence(App);

            // Lists are matched by name. An existing list's path is returned unchanged and the
            // members passed in are ignored, so the first caller's member set wins.
            DropdownList list = app.Model.DropdownList.Find(DropdownList.Fields.Name, name);
            if(list != null)
                return Root.Path.Applications(Application.Fields.ID, app.ID).Model(Model.Fields.ID, app.Model.ID).DropdownList(DropdownList.Fields.ID, list.ID);

            list = new DropdownList(App);
            // A new list gets a fresh GUID as its ID. The path returned below is built from that
            // ID, not from the name.
            list.ID = Guid.NewGuid().ToString();
            list.Name = name;

            DropdownListMembersSequence seq = new DropdownListMembersSequence(App);

            foreach (string member in members)
            {
                DropdownListMembers dlmember = new DropdownListMembers(App);
                // A member written as "Name|Title" or "Name|Title|Icon" sets those parts directly,
                // and a fourth part or more is ignored.
                if (member.Contains("|"))
                {
                    dlmember.Name = member.Split('|')[0];
                    dlmember.Title = member.Split('|')[1];
                    if (member.Split('|').Length > 2)
                        dlmember.Icon = member.Split('|')[2];
                }
                else
                {
                    // A plain member uses its text as the title and the same text without spaces
                    // as the name: "Few Hours" gives Name FewHours and Title Few Hours.
                    dlmember.Name = member.Replace(" ", "");
                    dlmember.Title = member;
                }
                seq.Add(dlmember);
            }

            list.Members = seq;

            app.Model.DropdownList.Add(list);

            // The returned path goes from the root through the application and model IDs to the
            // list ID. Callers wrap it with MakeForeignLinkField to bind a field's dropdown.
            DropdownListPath path = Root.Path.Applications(Application.Fields.ID, app.ID).Model(Model.Fields.ID, app.Model.ID).DropdownList(DropdownList.Fields.ID, list.ID);
            return path;
        }
        /// <summary>
        /// Looks into a record to see if we need to add tickler options/fields
        /// </summary>
        /// <param name="App">The entity who wants to create/manipulate the xml.</param>
        /// <param name="modelPath">modelPath</param>
        /// <param name="app">app</param>
        /// <param name="path">path</param>
        /// <param name="fdef">fdef</param>
        /// <param name="addedAny">if we've added any fields in the past</param>
        /// <param name="lookup">The field lookup</param>
        /// <param name="parent">The parent of this record</param>
        private void LookForFeaturesPreTickler(AppObjects App, ModelPath modelPath, Application app, FieldDefinitionPath path, FieldDefinition fdef, ref bool addedAny, Dictionary<string, FieldDefinition> lookup, FieldDefinition parent)
        {
            // If the feature is set, then we need to properly handle it.
            if (fdef.Features != null && string.IsNullOrEmpty(fdef.ComplexType))
            {
                // Unlike the other passes, this gate does not test a single switch. Review and
                // reminders each check their own flag below.
                ActionSender.Tag = path;

                // addedAny takes the helper's result. That helper either returns true or throws.
                if(fdef.Features.SupportsReview)
                    addedAny = AddSupportsReviewButton(App, modelPath, app, path, fdef, lookup);

                if (fdef.Features.SupportsReminders)
                {
                    // Builds a path object from path.ParentPath.
                    FieldDefinitionPath parentofParent = new FieldDefinitionPath();
                    parentofParent.SetPath(path.ParentPath);

                    // Every reminder field on the parent is prefixed with "_Rem_" plus this
                    // record's name, so several reminder-enabled records can share one parent. A
                    // record named Prices gives names such as _Rem_PricesFrequency.
                    string prefix = "_Rem_" + fdef.Name;

                    // The title falls back to the name and is used only in the Frequency field's
                    // group heading.
                    string title = fdef.Title;
                    if (string.IsNullOrEmpty(title))
                        title = fdef.Name;

                    // The reminder settings go on the definition registered at path.ParentPath,
                    // the record that contains this one, not on fdef. If that path is not in
                    // lookup, nothing is added and no error is raised.
                    if (lookup.ContainsKey(path.ParentPath))
                    {
                        addedAny = true;
                        FieldDefinition parentsParent = lookup[path.ParentPath];

                        // The key exists but maps to null, which means there is no containing type
                        // for the settings to live on.
                        if (parentsParent == null)
                            throw new ApplicationException("The reminders set cannot be set for field '" + fdef.Name + "' because it has no parent type");

                        // Dbf_Frequency is shared through NewEnum: the first reminder-enabled
                        // record creates it, and later ones reuse it.
                        DropdownListPath frequencyEnum = NewEnum(app, "Dbf_Frequency", "Daily", "Weekly", "Monthly", "Quarterly", "Annually");

                        // Frequency and PesterType build their prefixed names directly instead of
                        // using SetFieldPrefix, because they also need a dropdown link attached.
                        FieldDefinition freq = SetFieldDescription(NewField(prefix + "Frequency", "Frequency", false), "The frequency that entries will be expected");
                        freq.DropdownList = Schema.MakeForeignLinkField("DD", frequencyEnum.GetPath());
                        freq.GroupTitle = title + " Data-Entry Reminder Options";
                        AddField(parentsParent, freq, lookup);
                        // The remaining settings go through SetFieldPrefix after NewField, so each
                        // name becomes prefix plus the base name.
                        AddField(parentsParent, SetFieldPrefix(SetFieldDescription(NewField("Reminders Active", DataTypes.Boolean), "Whether the user group will be reminded about data entry for this area"), prefix), lookup);

                        AddField(parentsParent, SetFieldPrefix(SetFieldDescription(NewField("Next Check Date", DataTypes.DateTime), "The date that the next entry will be expected"), prefix), lookup);
                        AddField(parentsParent, SetFieldPrefix(SetFieldDescription(NewLinkField("User Group", "/StandingData/UserGroup"), "The primary group responsible for entering this data"), prefix), lookup);
                        AddField(parentsParent, SetFieldPrefix(SetFieldDescription(NewLinkField("Escalation", "/StandingData/UserGroup"), "The group that will be notified after an escalation period"), prefix), lookup);
                        AddField(parentsParent, SetFieldPrefix(SetFieldDescription(NewField("Escalation Period", DataTypes.FloatingNumber), "Number of hours before the escalation group is notified."), prefix), lookup);
                        AddField(parentsParent, SetFieldPrefix(SetFieldDescription(NewLinkField("Holiday Schedule", "/StandingData/HolidaySchedules"), "The holiday schedule to use for this data entry reminder. No entries are expected on a holiday."), prefix), lookup);

                        AddField(parentsParent, SetFieldPrefix(SetFieldDescription(NewField("Time Of Day", DataTypes.ShortString), "A time, in HH:MM format, that reminders will first be sent"), prefix), lookup);
                        AddField(parentsParent, SetFieldPrefix(SetFieldDescription(NewField("Grace Period", DataTypes.FloatingNumber), "Number of hours after the price is due before an email reminder is set. Can be greater than 24."), prefix), lookup);

                        // Dbf_PesterType is shared by name like Dbf_Frequency. Its "Few Hours"
                        // member gets the name FewHours.
                        DropdownListPath pester = NewEnum(app, "Dbf_PesterType", "Thirty Minutes", "Hourly", "Few Hours", "Daily", "Weekly");
                        FieldDefinition pestering = SetFieldDescription(NewField(prefix + "PesterType", "Pester Frequency", false), "The frequency that the group will be reminded of missing entries");
                        pestering.DropdownList = Schema.MakeForeignLinkField("DD", pester.GetPath());
                        AddField(parentsParent, pestering, lookup);
                        AddField(parentsParent, SetFieldPrefix(SetFieldDescription(NewField("Message", DataTypes.ShortString), "Any (short) message that the user wishes to be included in each reminder email"), prefix), lookup);

                        // Records each parent path once, even when several child records of the
                        // same parent enable reminders.
                        if (!ReminderParentsByFieldPath.ContainsKey(path.ParentPath))
                            ReminderParentsByFieldPath.Add(path.ParentPath, path.ParentPath);

                        // The reminders script is a template. %PREFIX% and %FIELD% are replaced so
                        // one copy works per child record.
                        string changedScript = GetScript("reminders");
                        changedScript = changedScript.Replace("%PREFIX%", prefix).Replace("%FIELD%", fdef.Name);
                        // The script is attached to the parent's Changed event, with the field
                        // named prefix plus RemindersActive as its trigger field. The model path
                        // passed is extracted from path rather than taken from modelPath.
                        AddDbfEventScript(path.ExtractPath<ModelPath>(App, path), parentsParent, EventTypes.Changed, prefix + "RemindersActive", changedScript);
                    }
                }
            }

            // The tree is walked here even when the record has no Features.
            if (fdef.SubType != null)
            {
                foreach (FieldDefinition sub in fdef.SubType)
                {
                    // DueDateTime subfields get a quick tickler built against this record, while
                    // nested records and folders are searched recursively with this record passed
                    // as their parent.
                    if (sub.DataType == DataTypes.DueDateTime)
                        CreateQuickTicklerFromDueDate(App, sub, fdef, path, lookup);
                    else if (sub.DataType == DataTypes.NestedRecord || sub.DataType == DataTypes.Folder)
                        LookForFeaturesPreTickler(App, modelPath, app, path.SubType(FieldDefinition.Fields.ID, sub.ID), sub, ref addedAny, lookup, fdef);
                }
            }
        }
        /// <summary>
        /// Setups the 'you can' review in this record and the 'Supports Review' button
        /// </summary>
        /// <param name="App">The entity who wants to create/manipulate the xml.</param>
        /// <param name="modelPath">modelPath</param>
        /// <param name="app">app</param>
        /// <param name="path">path</param>
        /// <param name="fdef">fdef</param>
        /// <param name="lookup">The field lookup</param>
        /// <returns>if the instance has reviews support.</returns>
        bool AddSupportsReviewButton(AppObjects App, ModelPath modelPath, Application app, FieldDefinitionPath path, FieldDefinition fdef, Dictionary<string, FieldDefinition> lookup)
        {
            // Reviews depend on assignment, so a record with Assignable set to No stops generation
            // with an error instead of getting a review button.
            if (fdef.Features.Assignable == FieldDefinitionFeaturesAssignable_DD.No)
                throw new ApplicationException("If reviewing is enabled for a record, you must make it Assignable also");

            // Nothing below changes this value, so the method returns true whenever it does not
            // throw.
            bool addedAny = true;

            // The review log is a short list of Reviewer, Date Reviewed and Notes entries. It is
            // calculated and locked against editing, so rows are written by the review script.
            FieldDefinition history = NewField("Review History", DataTypes.NestedRecord);
            history.Icon = "00080020";
            history.Name = "ReviewHistory";
            history.IsCalculated = true;
            history.ListType = SequenceTypes.ShortList;
            AddField(history, NewLinkField("Reviewer", "/Users"), lookup);
            AddField(history, SetFieldCalculated(NewField("Date Reviewed", DataTypes.DateTime)), lookup);
            AddField(history, NewField("Notes", DataTypes.MemoString), lookup);
            DenyEditing(history);

            // The history record is added through AddFieldOfRootType rather than AddField, and the
            // field that call returns is kept in historyField.
            FieldDefinition historyField = AddFieldOfRootType(modelPath, app.Model, path, fdef, history, lookup);
            // The review form is a standalone definition, never added to the model, whose
            // subfields are the dialog controls passed to the Review action.
            FieldDefinition reviewForm = new FieldDefinition(App);
            FieldDefinitionSequence sequenceSeq = new FieldDefinitionSequence(App);
            FieldDefinition static1 = NewField("Static");
            static1.DataType = DataTypes.StaticLabel;
            // The static label spans 4.0 and is the form's instruction text. Every field on the
            // form is non-mandatory, so a review can be saved without setting up a next one.
            static1.Span = 4.0;
            static1.IsMandatory = false;
            static1.Description = "Enter the review details and select the next review date.";
            sequenceSeq.Add(static1);
            FieldDefinition reviewNotesField = NewField("Review Notes");
            reviewNotesField.Title = "Review Notes (Optional)";
            reviewNotesField.IsMandatory = false;
            reviewNotesField.DataType = DataTypes.MemoString;
            sequenceSeq.Add(reviewNotesField);

            FieldDefinition r1UserField = NewLinkField("User", "/Users");
            r1UserField.Advanced = new FieldDefinitionAdvanced(App);
            // SuppressLinkSecurity is set on the next-reviewer User link.
            r1UserField.Advanced.SuppressLinkSecurity = true;
            r1UserField.GroupTitle = "Set Up Next Review (Optional)";
            r1UserField.IsMandatory = false;
            sequenceSeq.Add(r1UserField);

            FieldDefinition setr2Role = NewField("Role");
            setr2Role.IsMandatory = false;
            // The Role dropdown links to the model's roles list through rolesListDropDown, which
            // must already be set before this runs.
            setr2Role.DropdownList = Schema.MakeForeignLinkField("_Permissions", modelPath.DropdownList(DropdownList.Fields.ID, this.rolesListDropDown.ID).GetPath());
            sequenceSeq.Add(setr2Role);

            FieldDefinition r2NextReviewField = NewField("Next Review Date");
            r2NextReviewField.IsMandatory = false;
            r2NextReviewField.DataType = DataTypes.DateTime;
            // Next Review Date spans 1.0 and Comments For Next Reviewer spans 2.0. The comments
            // field starts as "Please review." so the next reviewer always gets a message.
            r2NextReviewField.Span = 1.0;
            sequenceSeq.Add(r2NextReviewField);

            FieldDefinition r2CommentsField = NewField("Comments For Next Reviewer");
            r2CommentsField.IsMandatory = false;
            r2CommentsField.Span = 2.0;
            r2CommentsField.DefaultValue = "Please review.";
            sequenceSeq.Add(r2CommentsField);
            reviewForm.SubType = sequenceSeq;

            // The false argument and the form definition here contrast with the ratings call,
            // which passes true and a model path. The setupReview script handles what the user
            // submits.
            FieldDefinitionTypeServicesActions r4ReviewButton = AddActionScript(modelPath, fdef, "Review", false, reviewForm, GetScript("setupReview"));
            r4ReviewButton.Icon = "00110078";

            return addedAny;
        }

        /// <summary>
        /// Gets the resource string.
        /// </summary>
        /// <param name="resource">The resource to retrieve.</param>
        /// <returns>The resource from the assembly.</returns>
        internal string GetResourceString(string resource)
        {
            // Reads the named manifest resource from the assembly that holds the runtime type of
            // this object. If no resource has that name, the stream is null and creating the
            // StreamReader throws.
            Stream s = GetType().Assembly.GetManifestResourceStream(resource);
            StreamReader sr = new StreamReader(s);
            // The whole resource is returned as one string, in the reader's default encoding.
            string xml = sr.ReadToEnd();
            s.Close();
            return xml;
        }

        /// <summary>
        /// Sets the prefix on the name of the field definition.
        /// </summary>
        /// <param name="fieldDefinition">fieldDefinition</param>
        /// <param name="prefix">The prefix to add to the beginning of the name.</param>
        /// <returns>The original field definition.</returns>
        private FieldDefinition SetFieldPrefix(FieldDefinition fieldDefinition, string prefix)
        {
            // Changes the name in place and returns the same object so calls can be nested:
            // NewField("Message", ...) with prefix "_Rem_Prices" gets its name prefixed with
            // "_Rem_Prices".
            fieldDefinition.Name = prefix + fieldDefinition.Name;
            return fieldDefinition;
        }
    }
}
