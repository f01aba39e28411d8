/*
 * Adds a testing feature to an application definition. It builds a "Test Groups" nested-record
 * field holding run logs, test logs, transactions and a self-linking subgroup list, and adds it to
 * the model's fields. It then registers testing actions whose scripts call Test: routines, and
 * adds a scheduled automated-testing job. Fields are made through a CodeGen instance that shares
 * this class's App, and the lookup dictionary goes to every AddField call. App must be assigned
 * first, because the sequences, features, actions, job and report objects built here all take it
 * in their constructors.
 */
using System;
using System.Collections.Generic;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;

namespace DbfCode
{
    public class TestingCodeGen
    {
        /// <summary>
        /// Handed to CodeGen and to each schema object constructor below, so it must be set before
        /// PreProcessTestingFeatures is called.
        /// </summary>
        public AppObjects App;


        /// <summary>
        /// Changes app and mdl in place and returns nothing: mdl gains one top-level field, and app
        /// gains seven actions and one job.
        /// </summary>
        public void PreProcessTestingFeatures(ModelPath modelPath, Application app, Model mdl, Dictionary<string, FieldDefinition> lookup)
        {
            CodeGen gen = new CodeGen();
            gen.App = App;
            // Top-level field for test groups; every field and child list built below ends up
            // inside it.
            FieldDefinition runcase = gen.NewField("Test Groups", DataTypes.NestedRecord);

            runcase.ListType = SequenceTypes.LongList;
            runcase.Title = "Test Groups";
            // The SubGroup link further down builds its target path from this ID, so the ID must
            // be assigned before that path is built.
            runcase.ID = Guid.NewGuid().ToString();
            gen.AddField(runcase, gen.NewField("Test ID", DataTypes.Counter), lookup);
            // The Set* helpers return a field, which is why their calls can nest; this Title is
            // both mandatory and the record title.
            gen.AddField(runcase, gen.SetFieldTitle(gen.SetFieldMandatory(gen.NewField("Title"), true)), lookup);
            // Transaction Count is optional and calculated rather than entered.
            gen.AddField(runcase, gen.SetFieldCalculated(gen.SetFieldMandatory(gen.NewField("Transaction Count", DataTypes.IntegerNumber), false)), lookup);
            // Only this flag is placed in the Scheduling group.
            gen.AddField(runcase, gen.SetFieldGroup(gen.SetFieldMandatory(gen.NewField("Run Automatically", DataTypes.Boolean), false), "Scheduling"), lookup);
            gen.AddField(runcase, gen.SetFieldMandatory(gen.NewField("Time Of Day"), false), lookup);
            gen.AddField(runcase, gen.SetFieldMandatory(gen.NewField("Notes", DataTypes.MemoString), false), lookup);
            // DataSetup is kept on each group record but hidden from view.
            FieldDefinition dataSetup = gen.SetFieldMandatory(gen.NewField("DataSetup", DataTypes.MemoString), false);
            dataSetup.IsHidden = true;
            gen.AddField(runcase, dataSetup, lookup);
            // A separate features object is made for each field; positioning and modification
            // dates are turned on here for groups and again below for transactions.
            runcase.Features = new FieldDefinitionFeatures(App);
            runcase.Features.SupportsPositioning = true;
            runcase.Features.ShowModDates = true;

            // CreateTestRunreport attaches its report to runcase, the group field, not to runLog;
            // the report's levels read TestRun and TestLog beneath it.
            FieldDefinition runLog = gen.NewField("Test Run", DataTypes.NestedRecord);
            CreateTestRunreport(runcase);
            runLog.ListType = SequenceTypes.LongList;
            // Runs sort newest first by Date.
            gen.AddField(runLog, gen.SetFieldSort(gen.NewField("Date", DataTypes.DateTime), SortType.Descending), lookup);
            gen.AddField(runLog, gen.NewField("Notes", DataTypes.MemoString), lookup);

            // Each run keeps a log of actions; entries sort ascending by Position.
            FieldDefinition testLog = gen.NewField("Test Log", DataTypes.NestedRecord);
            testLog.ListType = SequenceTypes.LongList;
            gen.AddField(testLog, gen.NewField("Time", DataTypes.DateTime), lookup);
            gen.AddField(testLog, gen.NewField("Action", DataTypes.ShortString), lookup);
            gen.AddField(testLog, gen.NewField("Successful", DataTypes.Boolean), lookup);
            gen.AddField(testLog, gen.NewField("Notes", DataTypes.MemoString), lookup);
            gen.AddField(testLog, gen.NewField("Result Text", DataTypes.ShortString), lookup);
            gen.AddField(testLog, gen.SetFieldSort(gen.NewField("Position", DataTypes.FloatingNumber), SortType.Ascending), lookup);
            // Nesting testLog inside runLog gives the chain Test Groups, then Test Run, then Test
            // Log.
            gen.AddField(runLog, testLog, lookup);
            // Transactions of a group, each numbered by its own Counter field.
            FieldDefinition transactions = gen.NewField("Transactions", DataTypes.NestedRecord);
            transactions.ListType = SequenceTypes.LongList;
            gen.AddField(transactions, gen.NewField("Transaction ID", DataTypes.Counter), lookup);
            transactions.Features = new FieldDefinitionFeatures(App);
            transactions.Features.SupportsPositioning = true;
            transactions.Features.ShowModDates = true;

            // AddField returns the added field, so options can also be set after adding, as
            // SetFieldMandatory and VisibleCondition are here.
            gen.SetFieldMandatory(gen.AddField(transactions, gen.NewField("Title (Optional)"), lookup), false);
            gen.SetFieldMandatory(gen.AddField(transactions, gen.NewField("Notes", DataTypes.MemoString), lookup), false);
            gen.SetFieldMandatory(gen.AddField(transactions, gen.NewField("Last Result"), lookup), false);
            gen.AddField(transactions, gen.NewField("File", DataTypes.ShortString), lookup);
            // Setting VisibleCondition to the expression False keeps these four memo fields from
            // being shown.
            gen.AddField(transactions, gen.NewField("OrigURL", DataTypes.MemoString), lookup).VisibleCondition = "False";
            gen.AddField(transactions, gen.NewField("Response", DataTypes.MemoString), lookup).VisibleCondition = "False";
            gen.AddField(transactions, gen.NewField("XML", DataTypes.MemoString), lookup).VisibleCondition = "False";
            gen.AddField(transactions, gen.NewField("Notifications", DataTypes.MemoString), lookup).VisibleCondition = "False";
            // Both child lists are attached to the group only after they are fully populated.
            gen.AddField(runcase, runLog, lookup);
            gen.AddField(runcase, transactions, lookup);

            // The model may arrive without a field sequence; one is created so the Add below does
            // not hit null.
            if (mdl.Field == null)
            {
                mdl.Field = new FieldDefinitionSequence(App);
            }


            // SubGroup is a list inside each group whose entries link to group records; the link
            // path is the model path narrowed by the selector ID="<guid>", using runcase's
            // generated ID.
            FieldDefinition linkTest = gen.AddField(runcase, gen.NewField("SubGroup", DataTypes.NestedRecord), lookup);
            linkTest.ListType = SequenceTypes.LongList;
            linkTest.ComplexType = ZenriNex.Schema.MakeForeignLinkField("Link", modelPath.Field("ID=\"" + runcase.ID + "\"").GetPath());
            // runcase is added to the model only after all its children, including SubGroup, are
            // in place.
            mdl.Field.Add(runcase);



            // Where an action takes input, its fields are defined in ScriptNestedType and its
            // script reads them through #input, as in #input/Date.
            ApplicationActions appAction = new ApplicationActions(App);
            appAction.TitleOverride = "TEST - Start Recording";
            appAction.Icon = "00010067";
            appAction.Script = "call Test:StartRecording()\r\n message \"Recording\", \"The Testing Manager has started recording\"";
            // The sequence is created only if absent; every later app.Actions.Add depends on this
            // check.
            if (app.Actions == null)
            {
                app.Actions = new ApplicationActionsSequence(App);
            }
            app.Actions.Add(appAction);

            appAction = new ApplicationActions(App);
            appAction.TitleOverride = "TEST - Stop Recording";
            appAction.Icon = "00030051";
            // Stop Recording asks for a Title and an optional group to store into, which is a link
            // to /TestGroups records.
            appAction.Script = "call Test:StopRecording(#input)\r\n message \"Recording\", \"Recording complete.\"";
            app.Actions.Add(appAction);
            appAction.ScriptNestedType = new FieldDefinitionSequence(App);
            appAction.ScriptNestedType.Add(gen.NewField("Title"));
            appAction.ScriptNestedType.Add(gen.SetFieldMandatory(gen.SetFieldForeignLink(gen.NewField("Group To Store"), "/TestGroups"), false));

            appAction = new ApplicationActions(App);
            appAction.TitleOverride = "TEST - Set Date and Time";
            appAction.ScriptNestedType = new FieldDefinitionSequence(App);
            appAction.ScriptNestedType.Add(gen.NewField("Date", DataTypes.DateTime));
            // The script shows a warning first, then sets the date and time from the Date input.
            appAction.Script = "warning \"Remember to reinstate the correct time once the test is complete\"\r\ncall Test:SetDateTime(#input/Date)";
            app.Actions.Add(appAction);

            appAction = new ApplicationActions(App);
            appAction.TitleOverride = "TEST - Verify Report Values";
            appAction.Script = "call Test:VerifyReportValues(#input)";
            appAction.ScriptNestedType = new FieldDefinitionSequence(App);
            // Verify Report Values takes a time limit and up to six optional test values.
            appAction.ScriptNestedType.Add(gen.NewField("Maximum Seconds To Run", DataTypes.FloatingNumber));
            appAction.ScriptNestedType.Add(gen.SetFieldMandatory(gen.NewField("Test Value 1"), false));
            appAction.ScriptNestedType.Add(gen.SetFieldMandatory(gen.NewField("Test Value 2"), false));
            appAction.ScriptNestedType.Add(gen.SetFieldMandatory(gen.NewField("Test Value 3"), false));
            appAction.ScriptNestedType.Add(gen.SetFieldMandatory(gen.NewField("Test Value 4"), false));
            appAction.ScriptNestedType.Add(gen.SetFieldMandatory(gen.NewField("Test Value 5"), false));
            appAction.ScriptNestedType.Add(gen.SetFieldMandatory(gen.NewField("Test Value 6"), false));
            app.Actions.Add(appAction);

            appAction = new ApplicationActions(App);
            appAction.TitleOverride = "TEST - Wait";
            appAction.Script = "call Test:Wait(#input)";
            appAction.ScriptNestedType = new FieldDefinitionSequence(App);
            appAction.ScriptNestedType.Add(gen.NewField("Time to Wait (Seconds)"));
            app.Actions.Add(appAction);

            appAction = new ApplicationActions(App);
            appAction.TitleOverride = "TEST - Clear Database";
            appAction.Script = "call Test:ClearDatabase()";
            appAction.Icon = "00030053";
            app.Actions.Add(appAction);

            appAction = new ApplicationActions(App);
            appAction.TitleOverride = "TEST - Run Test Group";
            appAction.Script = "call Test:RunTestGroup(#input)";
            appAction.Icon = "00090028";
            appAction.ScriptNestedType = new FieldDefinitionSequence(App);
            // Group To Run is a mandatory link to /TestGroups, unlike the optional group in Stop
            // Recording.
            appAction.ScriptNestedType.Add(gen.SetFieldForeignLink(gen.NewField("Group To Run"), "/TestGroups"));
            appAction.ScriptNestedType.Add(gen.NewField("Notes", DataTypes.MemoString));
            app.Actions.Add(appAction);

            // Same null guard for the job list before the job is added.
            if (app.Job == null)
            {
                app.Job = new ApplicationJobSequence(App);
            }

            ApplicationJob job = new ApplicationJob(App);
            job.Enabled = true;
            // The job runs every 15 minutes while enabled; its script text is fetched from CodeGen
            // under the name auto_testing.
            job.FrequencyMinutes = 15;
            job.Name = "Automated Testing";
            job.Script = gen.GetScript("auto_testing");
            app.Job.Add(job);
        }

        /// <summary>
        /// Builds one report, Test Run Details, and attaches it to the given group field, replacing
        /// whatever AdhocReports sequence the field already had.
        /// </summary>
        private void CreateTestRunreport(FieldDefinition runcase)
        {
            runcase.AdhocReports = new AdhocReportConfigSequence(App);

            AdhocReportConfig de = new AdhocReportConfig(App);
            de.Enabled = true;
            de.FontSizePts = 9;
            de.HorizontalSlotsPerPage = 1;
            de.Title = "Test Run Details";
            de.ShowTitle = true;
            de.ShowDate = true;
            de.ShowRecordTitle = true;
            de.Icon = "00080020";
            de.ShowFilters = false;
            de.AllowUserSubs = true;
            // Screen option chosen as the report's custom view; title, date and record title are
            // shown, filters are not.
            de.CustomView = AdhocReportConfigCustomView_DD.ScreenOption;

            // Outer level: a compact form, one row, spanning the full width.
            AdhocReportConfigLevel de1 = new AdhocReportConfigLevel(App);
            de1.FitToContent = false;
            de1.WidthPercent = 100;
            de1.InternalName = "Top of Report";
            de1.LayoutVariation = AdhocReportConfigLevelLayoutVariation_DD.Compact;
            de1.Type = ReportDisplayType.Form;
            de1.SectionSpan = 1;
            de1.ProcessType = ReportLevelProcessType.NewLevel;
            de1.LimitRows = 1;
            AdhocReportConfigLevelFieldRef lfe = new AdhocReportConfigLevelFieldRef(App);
            lfe.Reference = "Title";
            de1.FieldRef = new AdhocReportConfigLevelFieldRefSequence(App);

            // Middle level reads from TestRun and shows Date under the title Date Test Was Run,
            // plus Notes, as a single-row form.
            AdhocReportConfigLevel de2 = new AdhocReportConfigLevel(App);
            de2.FitToContent = false;
            de2.WidthPercent = 100;
            de2.InternalName = "Test Case";
            de2.RootField = "TestRun";
            de2.Type = ReportDisplayType.Form;
            de2.SectionSpan = 1;
            de2.ProcessType = ReportLevelProcessType.NewLevel;
            de2.LimitRows = 1;
            de2.FieldRef = new AdhocReportConfigLevelFieldRefSequence(App);
            lfe = new AdhocReportConfigLevelFieldRef(App);
            lfe.Reference = "Date";
            lfe.NewTitle = "Date Test Was Run";
            de2.LayoutVariation = AdhocReportConfigLevelLayoutVariation_DD.Compact;
            de2.FieldRef.Add(lfe);
            lfe = new AdhocReportConfigLevelFieldRef(App);
            lfe.Reference = "Notes";
            de2.FieldRef.Add(lfe);

            // Only de1 goes directly into Level; de2 and de3 are reached through SubLevel, giving
            // the nesting de1, then de2, then de3.
            de.Level = new AdhocReportConfigLevelSequence(App);


            // Inner level lists TestLog entries sized to their content; Position orders them
            // ascending but is itself hidden.
            AdhocReportConfigLevel de3 = new AdhocReportConfigLevel(App);
            de3.RootField = "TestLog";
            de3.FitToContent = true;
            de3.WidthPercent = 100;
            de3.InternalName = "Transactions";
            de3.Type = ReportDisplayType.List;
            de3.SectionSpan = 1;
            de3.ProcessType = ReportLevelProcessType.NewLevel;
            de3.FieldRef = new AdhocReportConfigLevelFieldRefSequence(App);
            lfe = new AdhocReportConfigLevelFieldRef(App);
            lfe.Reference = "Time";
            de3.FieldRef.Add(lfe);
            lfe = new AdhocReportConfigLevelFieldRef(App);
            lfe.Reference = "Action";
            de3.FieldRef.Add(lfe);
            lfe = new AdhocReportConfigLevelFieldRef(App);
            lfe.Reference = "Successful";
            de3.FieldRef.Add(lfe);
            lfe = new AdhocReportConfigLevelFieldRef(App);
            lfe.Reference = "ResultText";
            de3.FieldRef.Add(lfe);
            lfe = new AdhocReportConfigLevelFieldRef(App);
            lfe.Reference = "Notes";
            de3.FieldRef.Add(lfe);
            lfe = new AdhocReportConfigLevelFieldRef(App);
            lfe.Reference = "Position";
            lfe.Sort = SortType.Ascending;
            lfe.Hide = true;
            de3.FieldRef.Add(lfe);

            // Sublevels are wired from the inside out, so de3 sits under de2 before de2 is placed
            // under de1.
            de2.SubLevel = new AdhocReportConfigLevelSequence(App);
            de2.SubLevel.Add(de3);


            de1.SubLevel = new AdhocReportConfigLevelSequence(App);
            de1.SubLevel.Add(de2);


            de.Level.Add(de1);

            runcase.AdhocReports.Add(de);
        }
    }
}
