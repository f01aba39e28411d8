/*
 * Adds notification, reminder and workflow structures to a generated schema. Notifications take
 * two recursive passes over a field tree that share one multi-valued map. The collect pass
 * validates each notification's condition and files it under its parent field's path, or under the
 * StandingData field for top-level fields. The process pass emits an event script per notification
 * and, at each path the map holds, builds an event enum, an admin-only templates section and a
 * subscriptions section with filters. The collect pass must cover the whole tree first, because a
 * parent reads entries its children add. Event handlers resolve to AlleRix plugin functions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using ZenriNex;

using DP = BribeNia.DbFramework.Schema.PathBuilder;
using Sx = ZenriNex.Schema;
using Dx = BribeNia.DbFramework.Schema;

using Radeo.Utilities;

namespace DbfCode
{
    public partial class CodeGen
    {
        /* ============================================ PREPROCESSING - NOTIFICATIONS SUPPORT ========================================================= */

        /// <summary>
        /// Process notifications
        /// </summary>
        /// <param name="App"></param>
        /// <param name="appObj"></param>
        /// <param name="qualifiedName"></param>
        /// <param name="field"></param>
        /// <param name="fieldDefinitionPath"></param>
        /// <param name="notifiesByFieldPath"></param>
        private void PreProcessCollectNotifications(BribeNia.DbFramework.AppObjects App, BribeNia.DbFramework.Schema.Application appObj, string qualifiedName, BribeNia.DbFramework.Schema.FieldDefinition field, DP.FieldDefinitionPath fieldDefinitionPath, DupDictionary<string, Sx.ComplexType.Notification> notifiesByFieldPath, bool collectOrProcess, Dictionary<string, BribeNia.DbFramework.Schema.FieldDefinition> lookup)
        {
            // Runs one pass of the notification build for this field, then recurses into each
            // subtype with the same map and lookup. With collectOrProcess true it only fills
            // notifiesByFieldPath. With false it adds event scripts and, where this field's path
            // is a key in the map, generates the notification sections. qualifiedName grows by the
            // subtype name at each level and feeds the generated enum name. lookup must map path
            // strings, as produced by the path's ToString(), to field definitions, because the
            // process pass resolves each notification's declaring field through it.
            try
            {

                if (field.Notifications != null)
                {
                    // Sets the shared static ActionSender.Tag to the field being visited; each
                    // recursive call overwrites it with its own path.
                    Radeo.Utilities.Utility.ActionSender.Tag = fieldDefinitionPath;


                    if (collectOrProcess) // collect
                    {
                        bool hasSubscriptions = false;

                        // Collect all notifications
                        List<Sx.ComplexType.Notification> notifys = new List<Sx.ComplexType.Notification>();

                        // Each declared notification becomes a schema notification record, which
                        // is stored in the map and not attached to this field.
                        foreach (Dx.FieldDefinitionNotifications nx in field.Notifications)
                        {
                            try
                            {
                                Sx.ComplexType.Notification n = new Sx.ComplexType.Notification();
                                n.Name = nx.Name;
                                n.Title = nx.Title;
                                n.Description = nx.Description;
                                n.Condition = nx.Condition;

                                // Only non-empty conditions are validated here; the same text is
                                // pasted verbatim into the generated script during the process
                                // pass.
                                if (!string.IsNullOrEmpty(nx.Condition))
                                {
                                    // Make sure no errors exists in the code ... this can prevent a lot of frustrations later
                                    // during run-time with non informative error/warning messages, etc.
                                    try
                                    {
                                        ObleRen.BizScript.QueryExpressions exp = new ObleRen.BizScript.QueryExpressions();
                                        exp.Host = App.Host;

                                        ObleRen.BizScript.QueryExpressions.Functions.ValidateExpression(exp, nx.Condition);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Sets the tag again immediately before throwing, so it
                                        // holds this field's path when the error propagates.
                                        Radeo.Utilities.Utility.ActionSender.Tag = fieldDefinitionPath;
                                        throw new ApplicationException("Error in the condition for notification '" + nx.Name + "': " + ex.Message);
                                    }
                                }

                                // Tag keeps the declaring field's own path; the process pass uses
                                // it as the key into lookup to find that field when building
                                // filters.
                                n.Tag = fieldDefinitionPath.ToString();

                                string lookupPath = fieldDefinitionPath.ParentPath; // what do I want to index mysubscriptions by?

                                // Entries are keyed by the parent path, so the parent field, not
                                // the declaring one, later receives the templates and
                                // subscriptions. When the parent path has no "/Field" step, the
                                // field sits directly under the model. The entry is then
                                // redirected to the StandingData field: the path gains a Field
                                // step with an ID predicate set to StandingData's ID.
                                if (!lookupPath.Contains("/Field"))
                                {
                                    // I need to put it off at the root level
                                    CPathExpression dPath = CPathExpression.Compile(lookupPath);
                                    dPath.AddPath("Field");

                                    // StandingData must be one of the model's top-level fields;
                                    // without it, any top-level notification aborts the whole
                                    // pass.
                                    BribeNia.DbFramework.Schema.FieldDefinition sd = appObj.Model.Field.Find(BribeNia.DbFramework.Schema.FieldDefinition.Fields.Name, "StandingData");
                                    if (sd == null)
                                    {
                                        throw new ApplicationException("There is no StandingData record defined. This is required for top-level notifications.");
                                    }
                                    dPath.AppendPredicate("ID", sd.ID);

                                    lookupPath = dPath.ToString();
                                }


                                // DupDictionary keeps every value added under a key, so sibling
                                // fields that notify share one list at their parent's path.
                                notifiesByFieldPath.Add(lookupPath, n);
                                hasSubscriptions = true;
                            }
                            catch (Exception ex)
                            {
                                // Keeps the original as the inner exception; the outer catches add
                                // further prefixes to the message.
                                throw new ApplicationException("Error collecting notification: " + ex.Message, ex);
                            }
                        }
                    }
                    else // Process
                    {
                        // Each notification whose EventType isn't ScriptOnly gets a script event
                        // on its own field. ScriptOnly ones get no event but still appear in the
                        // enum built at the parent.
                        foreach (Dx.FieldDefinitionNotifications nx in field.Notifications)
                        {
                            if (nx.EventType != Dx.NotificationEventTypes.ScriptOnly)
                            {
                                // Changed is the fallback for any event type not matched below,
                                // and Deleted maps to BeforeDelete rather than to a post-delete
                                // event.
                                Dx.EventTypes et = Dx.EventTypes.Changed;

                                if (nx.EventType == Dx.NotificationEventTypes.Changed)
                                {
                                    et = Dx.EventTypes.Changed;
                                }
                                else if (nx.EventType == Dx.NotificationEventTypes.Deleted)
                                {
                                    et =  Dx.EventTypes.BeforeDelete;
                                }
                                else if (nx.EventType == Dx.NotificationEventTypes.Inserted)
                                {
                                    et =  Dx.EventTypes.Inserted;
                                }
                                else if (nx.EventType == Dx.NotificationEventTypes.Updated)
                                {
                                    et = Dx.EventTypes.Updated;
                                }

                                // Example: Name "Approved" with Description "Item approved" gives
                                // var #input = load(&path), a CRLF, then notify of [ #input ]
                                // Approved ("Item approved") at &path. The description goes
                                // through SafeForCode because it lands inside a quoted string; the
                                // name is inserted bare.
                                string script = "var #input = load(&path)\r\n notify of [ #input ] " + nx.Name + " (\"" + ActionsGen.SafeForCode(nx.Description) + "\") at &path";

                                if (!string.IsNullOrEmpty(nx.Condition))
                                {
                                    // With Condition "Qty > 5" the script becomes if (Qty > 5)
                                    // then, the two lines above, and end if, joined by CRLF.
                                    script = "if (" + nx.Condition + ") then\r\n" + script + "\r\nend if";
                                }

                                // Registers on the model path extracted from this field's path,
                                // with no field condition, no throttle field and synchronous
                                // invocation.
                                AddDbfEventScript(fieldDefinitionPath.ExtractPath<DP.ModelPath>(App as IApplicationRepository, fieldDefinitionPath as BasePath), field, et, null, script, null, false);
                            }
                        }
                    }
                }

                // Runs only in the process pass, and only at paths that collected entries: a
                // parent of notifying fields, or StandingData for top-level ones.
                if (!collectOrProcess && notifiesByFieldPath.Contains(fieldDefinitionPath.ToString()))
                {
                    // Example: qualifiedName "OrdersLines" gives "_DBF_OrdersLines_Notifications",
                    // so fields reached through different name chains get different enums.
                    String enumQualifiedName = "_DBF_"  + qualifiedName + "_Notifications";

                    List<String> enumItems = new List<string>();


                    Hashtable dupeCheck = new Hashtable();

                    bool hasNonDefaultNotification = false;

                    // Names are deduplicated by first occurrence. Each enum item is "Name|Title"
                    // from that first entry, and later titles for the same name are dropped.
                    foreach (Sx.ComplexType.Notification n in notifiesByFieldPath.GetList(fieldDefinitionPath.ToString()))
                    {
                        if (!dupeCheck.Contains(n.Name))
                        {
                            enumItems.Add(n.Name + "|" + n.Title);
                            dupeCheck[n.Name] = true;

                            if (!n.Name.Contains("_OriginatorNotify")) // _OriginatorNotify is an automatic thing in the StandingData ... we don't need to process them
                            {
                                hasNonDefaultNotification = true;
                            }
                        }
                    }

                    // The enum is created even when every entry is an _OriginatorNotify one; the
                    // sections built below are attached to the field only when
                    // hasNonDefaultNotification is true.
                    DP.DropdownListPath ddPath = NewEnum(appObj, enumQualifiedName, enumItems.ToArray());

                    // The templates section is an admin-only, detail-level long list with
                    // mandatory Event (from the enum), Subject and Body fields, and its Changed
                    // event script runs _ClearNotificationCache().
                    Dx.FieldDefinition repSection = NewField("Notification Templates", BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
                    // repSection was just created, so replacing its Flags drops nothing.
                    repSection.Flags = new Dx.FieldDefinitionFlagsSequence(App as IApplicationRepository);
                    Dx.FieldDefinitionFlags flagAdminOnly = new Dx.FieldDefinitionFlags(App as IApplicationRepository);
                    flagAdminOnly.FlagType = Dx.FlagTypes.AdminOnly;
                    repSection.Flags.Add(flagAdminOnly);
                    AddDbfEventScript(fieldDefinitionPath.ExtractPath<DP.ModelPath>(App as IApplicationRepository, fieldDefinitionPath as BasePath), repSection, Dx.EventTypes.Changed, null, "call _ClearNotificationCache()\r\n", null, false);
                    repSection.DisplayLevel = Dx.DisplayWhenType.Detail;
                    repSection.ListType = Dx.SequenceTypes.LongList;

                    AddField(repSection, SetFieldMandatory(SetFieldDropDown(NewField("Event"), ddPath)), lookup).Span =2;
                    Dx.FieldDefinition subj = AddField(repSection, SetFieldMandatory(NewField("Subject")), lookup);
                    subj.Flags = new Dx.FieldDefinitionFlagsSequence(App as IApplicationRepository);
                    Dx.FieldDefinitionFlags fXL = new Dx.FieldDefinitionFlags(App as IApplicationRepository);
                    fXL.FlagType = Dx.FlagTypes.ExtraLarge;
                    subj.Flags.Add(fXL);

                    AddField(repSection, SetFieldMandatory(NewField("Body", BribeNia.DbFramework.Schema.DataTypes.MemoString)), lookup);


                    // A subtype named "Notifications" already on this field is reused as the
                    // subscriptions section; the User link and Event dropdown are appended to it,
                    // and its display level is left as is. Otherwise a new nested section shown at
                    // summary level is built.
                    Dx.FieldDefinition provider = field.SubType != null ? field.SubType.Find(Dx.FieldDefinition.Fields.Name, "Notifications") : null;

                    Dx.FieldDefinition invStd = provider != null ? provider : NewField("Notifications", BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
                    if (provider == null)
                    {
                        invStd.DisplayLevel = Dx.DisplayWhenType.Summary;
                    }
                    invStd.ListType = Dx.SequenceTypes.LongList;
                    // Each subscription row needs a user linked from /Users and one event from the
                    // enum.
                    AddField(invStd, SetFieldMandatory(NewLinkField("User", "/Users")), lookup);
                    AddField(invStd, SetFieldMandatory(SetFieldDropDown(NewField("Event"), ddPath)), lookup).Span =2;


                    bool hasFilters = false;
                    int existingFilterCount = 0;
                    // For each collected notification, finds its declaring field through lookup,
                    // keyed by the path stored in Tag.
                    foreach (Sx.ComplexType.Notification subType in notifiesByFieldPath.GetList(fieldDefinitionPath.ToString()))
                    {
                        try
                        {
                            // The indexer throws KeyNotFoundException when the path is absent, and
                            // the catch below rewraps it with its own prefix.
                            Dx.FieldDefinition subTypeField = lookup[subType.Tag];
                            if (subTypeField == null)
                            {
                                throw new ApplicationException("Could not locate the actual field");
                            }

                                // A FilterFor<Name> section is made only when the declaring field
                                // has children, the subscriptions section already has a SubType
                                // collection, and no section of that name exists yet. The last
                                // check stops several notifications declared on the same field
                                // from producing duplicate sections.
                                if (subTypeField.SubType != null && invStd.SubType != null &&
                                    invStd.SubType.Find(BribeNia.DbFramework.Schema.FieldDefinition.Fields.Name, "FilterFor" + subTypeField.Name) == null)
                                {
                                    Dx.FieldDefinition detailSection = NewField("FilterFor" + subTypeField.Name, BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
                                    // The title falls back to the field name when the field has no
                                    // title, giving for example "Filter For OrderLines".
                                    detailSection.Title = "Filter For " + (string.IsNullOrEmpty(subTypeField.Title) ? subTypeField.Name : subTypeField.Title);
                                    detailSection.ListType = Dx.SequenceTypes.ShortList;

                                    foreach (Dx.FieldDefinition f in subTypeField.SubType)
                                    {
                                        // Nested records, files and memo text are not copied into
                                        // the filter; every other child field is.
                                        if (f.DataType != BribeNia.DbFramework.Schema.DataTypes.NestedRecord &&
                                            f.DataType != BribeNia.DbFramework.Schema.DataTypes.File &&
                                            f.DataType != BribeNia.DbFramework.Schema.DataTypes.MemoString)
                                        {
                                            // Copies the field through ExportData/ImportData, then
                                            // gives the copy a fresh GUID ID. It also clears its
                                            // default, expression and enable rule and drops the
                                            // mandatory and unique settings, so filter entries are
                                            // optional values.
                                            Dx.FieldDefinition cloned = new Dx.FieldDefinition(App as IApplicationRepository);
                                            cloned.ImportData(f.ExportData(), true);
                                            cloned.ID = System.Guid.NewGuid().ToString();
                                            cloned.DefaultValue = "";
                                            cloned.Expression = "";
                                            cloned.IsMandatory = false;
                                            cloned.IsUnique = false;
                                            cloned.EnableWhen = "";

                                            // A Counter copy is changed to IntegerNumber, making
                                            // the filter value an ordinary integer.
                                            if (cloned.DataType == BribeNia.DbFramework.Schema.DataTypes.Counter)
                                            {
                                                cloned.DataType = BribeNia.DbFramework.Schema.DataTypes.IntegerNumber;
                                            }

                                            AddField(detailSection, cloned, lookup);
                                        }
                                    }
                                    AddField(invStd, detailSection, lookup);
                                }
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationException("Error in creating notification filter: " + ex.Message, ex);
                        }

                    }

                    // Sections are attached only when at least one distinct name lacks
                    // _OriginatorNotify. A reused provider is already in field.SubType, so only a
                    // newly built subscriptions section is added; the templates section is added
                    // in both cases, and both go through SetFieldCalculated.
                    if (hasNonDefaultNotification)
                    {
                        if (provider == null)
                        {
// ReSharper disable RedundantAssignment
                            Dx.FieldDefinition xInvField = AddField(field, SetFieldCalculated(invStd), lookup);
                            // ReSharper restore RedundantAssignment
                        }
                        Dx.FieldDefinition xRepField = AddField(field, SetFieldCalculated(repSection), lookup);
                    }
                }

                // Recursion runs after this field's own work in both passes; each child path
                // extends this path with a SubType step selected by the child's ID.
                try
                {
                    if (field.SubType != null)
                    {
                        foreach (Dx.FieldDefinition subType in field.SubType)
                        {
                            PreProcessCollectNotifications(App, appObj, qualifiedName + subType.Name, subType, fieldDefinitionPath.SubType(Dx.FieldDefinition.Fields.ID, subType.ID), notifiesByFieldPath, collectOrProcess, lookup);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("Notification processing error: subtypes, " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                // Because every level wraps again, a deep failure reads as repeated "General
                // error" and "subtypes" prefixes ahead of the original message.
                throw new ApplicationException("General error in notification processing: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Points the field's DropdownList at the enum through a "Link" foreign link and returns
        /// the same instance so calls can nest, as in
        /// SetFieldMandatory(SetFieldDropDown(NewField(...), ddPath)).
        /// </summary>
        private Dx.FieldDefinition SetFieldDropDown(Dx.FieldDefinition fieldDefinition, DP.DropdownListPath ddPath)
        {
            fieldDefinition.DropdownList = Sx.MakeForeignLinkField("Link", ddPath.ToString());
            return fieldDefinition;
        }

        /// <summary>
        /// Shorthand that adds a field built by NewField from just a name and discards the added
        /// definition.
        /// </summary>
        private void AddField(Dx.FieldDefinition repSection, string fieldName, Dictionary<string, Dx.FieldDefinition> lookup)
        {
            AddField(repSection, NewField(fieldName), lookup);
        }

        /// <summary>
        /// Adds a calculated "Pending Reminders" long list to the StandingData field and registers
        /// a "_DBF_Reminders" job bound to the AlleRix function Reminders.CheckAllReminders.
        /// </summary>
        private void AddReminderSupportStructures(BribeNia.DbFramework.Schema.Application app, DP.ModelPath modelPath, Dx.Model modelType, Dictionary<string, Dx.FieldDefinition> lookup, Dx.FieldDefinition userGroupField)
        {
            // Enum values are DataEntry and Review; the Type field below defaults to DataEntry.
            DP.DropdownListPath ddPath = NewEnum(app, "ReminderType", "DataEntry", "Review");

            Dx.FieldDefinition reminders = NewField("Pending Reminders", BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
            reminders.IsCalculated = true;
            reminders.Icon = "00020067";
            reminders.ListType = Dx.SequenceTypes.LongList;

            Dx.FieldDefinition fTypeF = NewField("Type", BribeNia.DbFramework.Schema.DataTypes.ShortString);
            fTypeF.DefaultValue = "DataEntry"; 
            // This dropdown links under the name "DD" using GetPath(), whereas SetFieldDropDown
            // uses "Link" with ToString().
            fTypeF.DropdownList = Sx.MakeForeignLinkField("DD", ddPath.GetPath());
            AddField(reminders, fTypeF, lookup);

            Dx.FieldDefinition fDueF = NewField("DueDate", BribeNia.DbFramework.Schema.DataTypes.DateTime);
            fDueF.DefaultSortKey = Dx.SortType.Ascending;
            // Path and InternalID are shown at detail level only, through SetFieldDetail.
            AddField(reminders, SetFieldDetail(NewField("Path", BribeNia.DbFramework.Schema.DataTypes.MemoString)), lookup);
            AddField(reminders, fDueF, lookup);
            AddField(reminders, NewField("SendEmailDate", BribeNia.DbFramework.Schema.DataTypes.DateTime), lookup);
            AddField(reminders, NewField("TimesChecked", BribeNia.DbFramework.Schema.DataTypes.FloatingNumber), lookup);
            AddField(reminders, NewField("SubFieldName", BribeNia.DbFramework.Schema.DataTypes.ShortString), lookup);

            AddField(reminders, SetFieldDetail(NewField("InternalID", BribeNia.DbFramework.Schema.DataTypes.ShortString)), lookup);

            reminders.ListType = Dx.SequenceTypes.LongList;

            // Requires a StandingData field among modelType's top-level fields; its ID builds the
            // path under which the reminders section is placed.
            Dx.FieldDefinition stdDef = modelType.Field.Find(Dx.FieldDefinition.Fields.Name, "StandingData");

            // Add the reminders to the modeltype ...
            Dx.FieldDefinition targetSection = AddFieldOfRootType(modelPath, modelType, modelPath.Field(Dx.FieldDefinition.Fields.ID, stdDef.ID), stdDef, reminders, lookup);

            // add the job (copy of standard reminder method)
            Dx.ApplicationJob reminderJob = new Dx.ApplicationJob(App as IApplicationRepository);
            // Each call appends another job with this name; app.Job is created on first use below.
            reminderJob.Name = "_DBF_Reminders";
            reminderJob.FrequencyMinutes = 30; // Default, can be overriden by authors

            string reminderHandler;
            string reminderPlugin;
            // Resolves the handler and plugin links from the application path extracted from
            // modelPath.
            GetAlleRixActionHandler("Reminders.CheckAllReminders", modelPath.ExtractPath<DP.ApplicationPath>(App as IApplicationRepository, modelPath as BasePath), out reminderHandler, out reminderPlugin);

            reminderJob.Handler = reminderHandler;
            reminderJob.Plugin = reminderPlugin;
            reminderJob.Enabled = true;

            if (app.Job == null)
            {
                app.Job = new Dx.ApplicationJobSequence(App as IApplicationRepository);
            }
            app.Job.Add(reminderJob);
        }

        /// <summary>
        /// Sets the detail display level and returns the same field for nesting.
        /// </summary>
        private Dx.FieldDefinition SetFieldDetail(Dx.FieldDefinition fieldDefinition)
        {
            fieldDefinition.DisplayLevel = Dx.DisplayWhenType.Detail;
            return fieldDefinition;
        }






        /* ============================================ PREPROCESS ADD EVENTS FOR CODEGENERATION  ============================================================ */
        public void AddDbfEvent(DP.ModelPath modelPath, Dx.FieldDefinition field, Dx.EventTypes eventType, string methodRef)
        {
            // Defaults to synchronous invocation.
            AddDbfEvent(modelPath, field, eventType, methodRef, Dx.EventInvokeTypes.Synchronous);
        }


        /// <summary>
        /// Adds an ExternalCode event whose handler is the AlleRix function named by methodRef; for
        /// example "Workflow.ProcessNewWorkflowMessage" resolves to Function Workflow, SubFunction
        /// ProcessNewWorkflowMessage. The field's Event sequence is created on first use, and
        /// events are appended, never replaced.
        /// </summary>
        public void AddDbfEvent(DP.ModelPath modelPath, Dx.FieldDefinition field, Dx.EventTypes eventType, string methodRef, Dx.EventInvokeTypes invokeType)
        {
            if (field.Event == null)
            {
                field.Event = new BribeNia.DbFramework.Schema.FieldDefinitionEventSequence(App as IApplicationRepository);
            }
            BribeNia.DbFramework.Schema.FieldDefinitionEvent repEvent = new BribeNia.DbFramework.Schema.FieldDefinitionEvent(App as IApplicationRepository);
            repEvent.EventType = eventType;
            repEvent.InvokeType = invokeType;
            repEvent.HandlerType = Dx.HandlerTypes.ExternalCode;

            DP.ApplicationPath appPath = modelPath.ExtractPath<DP.ApplicationPath>(App as IApplicationRepository, modelPath as BasePath);

            string handler;
            string plugin;
            GetAlleRixActionHandler(methodRef, appPath, out handler, out plugin);

            repEvent.Handler = handler;
            repEvent.Plugin = plugin;
            field.Event.Add(repEvent);
        }


        /// <summary>
        /// Short overloads: first no throttle field, then synchronous invocation.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionEvent AddDbfEventScript(DP.ModelPath modelPath, Dx.FieldDefinition field, Dx.EventTypes eventType, string condition, string script)
        {
            return AddDbfEventScript(modelPath, field, eventType, condition, script, null);
        }

        public BribeNia.DbFramework.Schema.FieldDefinitionEvent AddDbfEventScript(DP.ModelPath modelPath, Dx.FieldDefinition field, Dx.EventTypes eventType, string condition, string script, string throttleField)
        {
            return AddDbfEventScript(modelPath, field, eventType, condition, script, throttleField, false);
        }
        /// <summary>
        /// Adds a DbfScript event carrying the script. condition names a field: "Approved" requires
        /// it present, "!Approved" requires it absent, and only one leading ! is removed; null adds
        /// no field condition. A non-null throttleField turns ThrottleAllEvents off and throttles
        /// by that path field. InvokeType is set only when async is true, and the event is returned
        /// so callers can adjust it further.
        /// </summary>
        public BribeNia.DbFramework.Schema.FieldDefinitionEvent AddDbfEventScript(DP.ModelPath modelPath, Dx.FieldDefinition field, Dx.EventTypes eventType, string condition, string script, string throttleField, bool async)
        {
            if (field.Event == null)
            {
                field.Event = new Dx.FieldDefinitionEventSequence(App as IApplicationRepository);
            }
            Dx.FieldDefinitionEvent repEvent = new Dx.FieldDefinitionEvent(App as IApplicationRepository);
            repEvent.EventType = eventType;
            repEvent.HandlerType = Dx.HandlerTypes.DbfScript;
            if (async)
                repEvent.InvokeType = BribeNia.DbFramework.Schema.EventInvokeTypes.Asynchronous;

            if (throttleField != null)
            {
                repEvent.ThrottleAllEvents = false;
                repEvent.ThrottlePathField = throttleField;
            }

            if (condition != null)
            {
                repEvent.FieldConditions = new Dx.FieldDefinitionEventFieldConditionsSequence(App as IApplicationRepository);

                Dx.FieldDefinitionEventFieldConditions cond = new Dx.FieldDefinitionEventFieldConditions(App as IApplicationRepository);

                bool condition_present = true;
                if (condition.StartsWith("!"))
                {
                    condition = condition.Substring(1);
                    condition_present = false;
                }
                cond.FieldName = condition;
                cond.Present = condition_present;

                repEvent.FieldConditions.Add(cond);
            }
            repEvent.Script = script;
            field.Event.Add(repEvent);

            return repEvent;
        }




        /// <summary>
        /// Turns a dotted reference into a path under the AlleRix plugin. The first segment is
        /// a Function and every later one a SubFunction. For example, "Reminders.CheckAllReminders"
        /// gives
        /// .../Plugin[Name="AlleRix"]/Function[Name="Reminders"]/SubFunctions[Name="CheckAllReminders"].
        /// </summary>
        static void GetAlleRixActionHandler(string methodRef, DP.ApplicationPath appPath, out string handler, out string plugin)
        {
            // Split keeps empty segments, so "A..B" yields Function A, then SubFunctions with an
            // empty name, then SubFunctions B; a reference without dots yields only the Function
            // step.
            string methodPath = appPath.GetPath() + "/Plugin[Name=\"AlleRix\"]";

            bool first = true;
            foreach (string s in methodRef.Split('.'))
            {
                methodPath += "/" + (first ? "Function" : "SubFunctions") + "[Name=\"" + s + "\"]";
                first = false;
            }


            // The handler links to the full function path under "Link", while the plugin links to
            // the plugin node itself under "AlleRix".
            handler = Sx.MakeForeignLinkField("Link", methodPath);
            plugin = Sx.MakeForeignLinkField("AlleRix", appPath.GetPath() + "/Plugin[Name=\"AlleRix\"]");
        }




        /// <summary>
        /// Builds workflow support: the report from AddWorkflowReport, and a "Workflow Messages"
        /// list under userGroupField with Accept, Reject and Cancel actions. It also adds a
        /// "Workflow Governance" list, placed through AddFieldOfRootType at the same user group
        /// field.
        /// </summary>
        private void AddWorkflow(BribeNia.DbFramework.Schema.Application app, DP.ModelPath modelPath, Dx.Model md, Dictionary<string, Dx.FieldDefinition> lookup, Dx.FieldDefinition userGroupField)
        {
            AddWorkflowReport(app, modelPath, md, lookup, userGroupField);

            DP.DropdownListPath ddPath = NewEnum(app, "WorkflowState", "Pending Review", "Accepted", "Rejected", "Canceled", "Notice");

            Dx.FieldDefinition workFlowMessage = NewField("Workflow Messages", BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
            workFlowMessage.IsCalculated = true;

            // Users may not create, delete or edit message rows themselves; see DenyEditing.
            DenyEditing(workFlowMessage);
            workFlowMessage.ListType = Dx.SequenceTypes.LongList;


            Dx.FieldDefinition faTypeF = NewField("State", BribeNia.DbFramework.Schema.DataTypes.ShortString);
            faTypeF.DefaultValue = "PendingReview";
            faTypeF.DropdownList = Sx.MakeForeignLinkField("DD", ddPath.GetPath());
            AddField(workFlowMessage, faTypeF, lookup);

            Dx.FieldDefinition createF = NewField("Date Sent", BribeNia.DbFramework.Schema.DataTypes.DateTime);
            // Newest messages sort first.
            createF.DefaultSortKey = Dx.SortType.Descending;
            AddField(workFlowMessage, createF, lookup);
            AddField(workFlowMessage, NewField("Originator", BribeNia.DbFramework.Schema.DataTypes.ShortString), lookup);
            AddField(workFlowMessage, NewField("Subject", BribeNia.DbFramework.Schema.DataTypes.ShortString), lookup);
            AddField(workFlowMessage, NewField("Operation", BribeNia.DbFramework.Schema.DataTypes.ShortString), lookup);

            // Message ID is a Counter and serves as the row title.
            Dx.FieldDefinition rucF = AddField(workFlowMessage, NewField("Message ID", BribeNia.DbFramework.Schema.DataTypes.Counter), lookup);
            rucF.IsTitle = true;

            Dx.FieldDefinition sbodyF = AddField(workFlowMessage, NewField("Body", BribeNia.DbFramework.Schema.DataTypes.MemoString), lookup);
            sbodyF.Flags = new Dx.FieldDefinitionFlagsSequence(App as IApplicationRepository);
            Dx.FieldDefinitionFlags flags = new Dx.FieldDefinitionFlags(App as IApplicationRepository);
            flags.FlagType = Dx.FlagTypes.FreeRichText;
            sbodyF.Flags.Add(flags);

            AddField(workFlowMessage, NewField("User Notes", BribeNia.DbFramework.Schema.DataTypes.MemoString), lookup);
            // TargetPath, Xml Data and TransactionID are marked internal through SetFieldInternal.
            AddField(workFlowMessage, SetFieldInternal(NewField("TargetPath", BribeNia.DbFramework.Schema.DataTypes.MemoString)), lookup);

            AddField(workFlowMessage, SetFieldInternal(NewField("Xml Data", BribeNia.DbFramework.Schema.DataTypes.MemoString)), lookup);

            AddField(workFlowMessage, NewField("Accepted By", BribeNia.DbFramework.Schema.DataTypes.ShortString), lookup);
            AddField(workFlowMessage, NewField("Accepted Date", BribeNia.DbFramework.Schema.DataTypes.DateTime), lookup);
            AddField(workFlowMessage, NewField("Reviewed By", BribeNia.DbFramework.Schema.DataTypes.ShortString), lookup);

            AddField(workFlowMessage, SetFieldInternal(NewField("TransactionID", BribeNia.DbFramework.Schema.DataTypes.ShortString)), lookup);
            AddField(workFlowMessage, NewField("Last EMailed Date", BribeNia.DbFramework.Schema.DataTypes.DateTime), lookup);

            workFlowMessage.Features = new Dx.FieldDefinitionFeatures(App as IApplicationRepository);
            workFlowMessage.Features.ShowModDates = true;

            workFlowMessage.ListType = Dx.SequenceTypes.LongList;

            // Inserting a message triggers Workflow.ProcessNewWorkflowMessage asynchronously.
            AddDbfEvent(modelPath, workFlowMessage, Dx.EventTypes.Inserted, "Workflow.ProcessNewWorkflowMessage", Dx.EventInvokeTypes.Asynchronous);

            // Each action gets its own input record, in which Entered By and Entered When are
            // calculated from the current user name and time. Accept takes optional Notes, while
            // Reject and Cancel require an Explanation, and each action is passed the condition
            // string State=PendingReview.
            Dx.FieldDefinition WFAI = NewField("Workflow Accept Input", BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
            AddField(WFAI, SetFieldCalculated(SetFieldDefault(NewField("Entered By"), "=Environment.UserName")), lookup);
            AddField(WFAI, SetFieldCalculated(SetFieldDefault(NewField("Entered When"), "=DateTime.Now")), lookup);
            AddField(WFAI, NewField("Notes", BribeNia.DbFramework.Schema.DataTypes.MemoString), lookup);
            AddAction(modelPath, workFlowMessage, "Accept", true, WFAI, "Workflow.ProcessWorkflowMessageAccept", "State=PendingReview" , "00000000");

            Dx.FieldDefinition WFRI = NewField("Workflow Reject Input", BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
            AddField(WFRI, SetFieldCalculated(SetFieldDefault(NewField("Entered By"), "=Environment.UserName")), lookup);
            AddField(WFRI, SetFieldCalculated(SetFieldDefault(NewField("Entered When"), "=DateTime.Now")), lookup);
            AddField(WFRI, SetFieldMandatory(NewField("Explanation", BribeNia.DbFramework.Schema.DataTypes.MemoString)), lookup);
            AddAction(modelPath, workFlowMessage, "Reject", true, WFRI, "Workflow.ProcessWorkflowMessageReject", "State=PendingReview", "00020017");

            Dx.FieldDefinition WFCI = NewField("Workflow Cancel Input", BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
            AddField(WFCI, SetFieldCalculated(SetFieldDefault(NewField("Entered By"), "=Environment.UserName")), lookup);
            AddField(WFCI, SetFieldCalculated(SetFieldDefault(NewField("Entered When"), "=DateTime.Now")), lookup);
            AddField(WFCI, SetFieldMandatory(NewField("Explanation", BribeNia.DbFramework.Schema.DataTypes.MemoString)), lookup);
            AddAction(modelPath, workFlowMessage, "Cancel", true, WFCI, "Workflow.ProcessWorkflowCancelMessage", "State=PendingReview", "00010008");

            // Attachments are a nested short list inside each message, with a mandatory File field
            // as title, sorted ascending.
            Dx.FieldDefinition fileAttachSection = NewField("File Attachments", BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
            fileAttachSection.ListType = Dx.SequenceTypes.ShortList;

            Dx.FieldDefinition fileDefinitionField = NewField("File", BribeNia.DbFramework.Schema.DataTypes.File);
            fileDefinitionField.IsMandatory = true;
            fileDefinitionField.IsTitle = true;
            fileDefinitionField.DefaultSortKey = Dx.SortType.Ascending;
            AddField(fileAttachSection, fileDefinitionField, lookup);


            AddField(workFlowMessage, fileAttachSection, lookup);

            // Messages are added directly under the user group field passed in.
            AddField(userGroupField, workFlowMessage, lookup);

                        // ReSharper disable JoinDeclarationAndInitializer
                        Dx.FieldDefinition workFlowGovernance;
                        // ReSharper restore JoinDeclarationAndInitializer

            workFlowGovernance = NewField("Workflow Governance", BribeNia.DbFramework.Schema.DataTypes.NestedRecord);
            workFlowGovernance.Icon = "00090069";
            workFlowGovernance.ListType = Dx.SequenceTypes.ShortList;

            // Governance rows carry a calculated Created time that defaults to now, serves as
            // title and sorts oldest first, plus a mandatory Path and optional Condition, Only For
            // Member Initiated and Notes.
            Dx.FieldDefinition gotDateF = SetFieldTitle(NewField("Created", BribeNia.DbFramework.Schema.DataTypes.DateTime));
            gotDateF.DefaultSortKey = Dx.SortType.Ascending;
            gotDateF.DefaultValue = "=DateTime.Now";
            gotDateF.IsCalculated = true;
            AddField(workFlowGovernance, gotDateF, lookup);
            
            Dx.FieldDefinition gotLinkPathF = AddField(workFlowGovernance, SetFieldMandatory(NewField("Path", BribeNia.DbFramework.Schema.DataTypes.MemoString), true), lookup);

            AddField(workFlowGovernance, SetFieldMandatory(NewField("Condition", BribeNia.DbFramework.Schema.DataTypes.ShortString), false), lookup);
            AddField(workFlowGovernance, SetFieldMandatory(NewField("Only For Member Initiated", BribeNia.DbFramework.Schema.DataTypes.Boolean), false), lookup);
            AddField(workFlowGovernance, SetFieldMandatory(NewField("Notes", BribeNia.DbFramework.Schema.DataTypes.MemoString), false), lookup);

            // Placed with AddFieldOfRootType at userGroupField's path inside md, unlike the
            // messages, which were added to userGroupField directly.
            AddFieldOfRootType(modelPath, md, modelPath.Field(Dx.FieldDefinition.Fields.ID, userGroupField.ID), userGroupField, workFlowGovernance, lookup);
        }

        /// <summary>
        /// Appends DisallowUserCreate, DisallowUserDelete and DisallowUserEdit flags. Unlike the
        /// other flag setups in this class, it keeps an existing Flags sequence and creates one
        /// only when none exists.
        /// </summary>
        private void DenyEditing(Dx.FieldDefinition workFlowMessage)
        {
            if (workFlowMessage.Flags == null)
            {
                workFlowMessage.Flags = new Dx.FieldDefinitionFlagsSequence(App as IApplicationRepository);
            }

            Dx.FieldDefinitionFlags flags = new Dx.FieldDefinitionFlags(App as IApplicationRepository);
            flags.FlagType = Dx.FlagTypes.DisallowUserCreate;
            workFlowMessage.Flags.Add(flags);

            flags = new Dx.FieldDefinitionFlags(App as IApplicationRepository);
            flags.FlagType = Dx.FlagTypes.DisallowUserDelete;
            workFlowMessage.Flags.Add(flags);

            flags = new Dx.FieldDefinitionFlags(App as IApplicationRepository);
            flags.FlagType = Dx.FlagTypes.DisallowUserEdit;
            workFlowMessage.Flags.Add(flags);
        }
    }


}
