/*
 * Expands feature settings on schema field definitions into generated fields, views, events,
 * scripts, dropdown lists and a background job. Forums and the other special features are found by
 * recursive walks that go only into folders and nested records, passing the field path along and
 * recording each use of a type in typeUseLookup. Each step sets Utility.ActionSender.Tag to the
 * path being worked on, and the shared lookup dictionary is handed to every AddField call. Report
 * subscriptions run in two phases: reports are first collected into reportLookup, then
 * ProcessReportSubscriptions turns those entries into per-type subscription lists, a StandingData
 * queue and a scheduled job.
 */
using System;
using System.Collections.Generic;
using BribeNia.DbFramework;
using System.IO;
using BribeNia.DbFramework.Schema;
using ReportConfig = BribeNia.DbFramework.Schema.ReportConfig;
using static BribeNia.DbFramework.Schema.PathBuilder;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ObleRen;
using ZenriNex;
using System.Drawing;
using System.Threading;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Linq;
using DbfCode;

namespace DbfCode
{
    public partial class CodeGen
    {
		/// <summary>
		/// Depth-first walk that gives every forum-enabled field a Thread list holding Posts.
		/// Fields with a ComplexType are skipped for the forum itself, but are still recursed into
		/// if they are folders or nested records. The addedAny flag is only passed down the
		/// recursion here.
		/// </summary>
		void LookForForums(AppObjects App, ModelPath modelPath, Application app, FieldDefinitionPath path, FieldDefinition fdef, ref bool addedAny, Dictionary<string, FieldDefinition> lookup)
		{
			// look for "forum" feature setting
			if (fdef.Features != null && fdef.Features.SupportForum && string.IsNullOrEmpty(fdef.ComplexType))
			{
				// Set before any fields are generated, so anything that reads the tag while this
				// forum is built sees this field's path.
				Utility.ActionSender.Tag = path;

				// found a forum, process it
				// if found, add field that will store it's thread records.
				FieldDefinition threadsField = NewField("Thread", DataTypes.NestedRecord);
				// Each generated list gets its own GUID, so two forums in one schema never share
				// an ID.
				threadsField.ID = Guid.NewGuid().ToString();
				threadsField.Icon = "00030007"; // ThreadMultipleIcon
				AddField(threadsField, SetFieldCalculated(NewField("Thread ID", DataTypes.Counter)), lookup);
				AddField(threadsField, SetFieldTitle(NewField("Title")), lookup);
				// The Author and Created defaults are expressions, so each new thread takes the
				// current user name and time; the descending sort on Created lists the newest
				// thread first.
				AddField(threadsField, SetFieldCalculated(SetFieldDefault(SetFieldCalculated(NewField("Author")), "=Environment.UserName")), lookup);
				AddField(threadsField, SetFieldSort(SetFieldCalculated(SetFieldDefault(NewField("Created", DataTypes.DateTime), "=DateTime.Now")), SortType.Descending), lookup);

				// Thread features
				threadsField.Features = new FieldDefinitionFeatures(App);
				threadsField.Features.ShowModDates = true;
				AddField( threadsField, SetFieldCalculated(SetFieldFormula(NewField("Total Posts"), "Count(&path/Posts)")), lookup);
				threadsField.ListType = SequenceTypes.LongList;
				
				FieldDefinition postField = NewField("Posts", DataTypes.NestedRecord);
				postField.ID = Guid.NewGuid().ToString();
				AddField(postField, SetFieldCalculated(NewField("Post ID", DataTypes.Counter)), lookup);
				AddField(postField, SetFieldCalculated(SetFieldDefault(SetFieldCalculated(NewField("Author")), "=Environment.UserName")), lookup);
				AddField(postField, SetFieldSort(SetFieldCalculated(SetFieldDefault(SetFieldCalculated(NewField("Date")), "=DateTime.Now")), SortType.Descending), lookup);
				AddField(postField, NewField("Text", DataTypes.MemoString), lookup);
				postField.ListType = SequenceTypes.LongList;
				// The script makes a new Posts record, copies Text from the action's input into it
				// and inserts it under the thread. The input comes from ScriptNestedType, set next
				// to a single memo Text field, which is what #input/Text reads.
				FieldDefinitionTypeServicesActions action = AddActionScript(modelPath, threadsField, 
					"Add Post", true, "var #rec = new record for &path/Posts\r\nset #rec/Text = #input/Text\r\ninsert #rec at &path/Posts");
				action.ScriptNestedType = new FieldDefinitionSequence(App);
				action.ScriptNestedType.Add(NewField("Text", DataTypes.MemoString));

				// when editing thread, show posts
				threadsField.CustomView = new FieldDefinitionCustomViewSequence(App);
				postField.CustomView = new FieldDefinitionCustomViewSequence(App);

				FieldDefinitionCustomView cv = new FieldDefinitionCustomView(App);
				cv.Default = true; cv.Enabled = true; 
				cv.InternalFileData = GetResourceString("DbfSupportMod.forum_thread_view.txt");
				cv.Title = "Thread View";
				cv.Type = CustomViewType.ViewList;
				threadsField.CustomView.Add(cv);

				cv = new FieldDefinitionCustomView(App);
				cv.Default = true; cv.Enabled = true; 
				cv.InternalFileData = GetResourceString("DbfSupportMod.forum_thread_view.txt");
				cv.Title = "Thread Record";
				cv.Type = CustomViewType.ViewRecord;
				threadsField.CustomView.Add(cv);

				FieldDefinitionCustomView postView = new FieldDefinitionCustomView(App);
				postView.Default = true; postView.Enabled = true; 
				postView.InternalFileData = GetResourceString("DbfSupportMod.forum_post_view.txt");
				postView.Title = "Post View";
				postView.Type = CustomViewType.ViewList;
				postField.CustomView.Add(postView);

				postView = new FieldDefinitionCustomView(App);
				postView.Default = true; postView.Enabled = true; 
				postView.InternalFileData = GetResourceString("DbfSupportMod.forum_post_view.txt");
				postView.Title = "Post Record";
				postView.Type = CustomViewType.ViewRecord;
				postField.CustomView.Add(postView);
				
				// Nesting order gives the shape forum field / Thread / Posts.
				AddField(threadsField, postField, lookup);
				AddField(fdef, threadsField, lookup);
			}

			// Recursion goes only into Folder and NestedRecord subfields, each with its path
			// extended by that subfield's ID.
			if (fdef.SubType != null)
			{
				foreach (FieldDefinition subField in fdef.SubType)
				{
					if (subField.DataType == DataTypes.Folder || subField.DataType == DataTypes.NestedRecord)
						LookForForums(App, modelPath, app, path.SubType(FieldDefinition.Fields.ID, subField.ID), subField, ref addedAny, lookup);
				}
			}
		}

		/// <summary>
		/// Walks folders and nested records and records each field with its parent in
		/// typeUseLookup. A field with a ComplexType is filed under the ID of the field that its
		/// type points to, so every use of one type gathers under that type's ID; if the type isn't
		/// in lookup, nothing is recorded. Any other field is filed under its own ID. The method
		/// also checks nested lists and runs the per-field feature handlers.
		/// </summary>
		void CreateTypeUseAndLookForOtherFeatures(AppObjects App, ModelPath modelPath, Application app, FieldDefinitionPath path, FieldDefinition fdef, ref bool addedAny, Dictionary<string, FieldDefinition> lookup, FieldDefinition parent, DupDictionary<string, FieldParent> typeUseLookup)
        {
			Utility.ActionSender.Tag = path;
			
			if (!string.IsNullOrEmpty(fdef.ComplexType))
			{
				if (lookup.ContainsKey(Schema.GetForeignLinkFieldPath(fdef.ComplexType)))
				{
					FieldDefinition subTypeFdef = lookup[Schema.GetForeignLinkFieldPath(fdef.ComplexType)];
					// The export path is written only when the use is recorded, so a complex-type
					// field whose target is missing keeps its old path.
					fdef.ExportData().Path = path.ToString();
					typeUseLookup.Add(subTypeFdef.ID, new FieldParent { Field = fdef, Parent = parent });
				}
			}
			else
			{
				fdef.ExportData().Path = path.ToString();
				typeUseLookup.Add(fdef.ID, new FieldParent { Field = fdef, Parent = parent });
			}

			// A nested list with neither a ComplexType nor any subfields is rejected unless
			// Advanced.OverrideTypeName supplies a type. Otherwise an ApplicationException naming
			// the field stops generation.
			if (fdef.DataType == DataTypes.NestedRecord && string.IsNullOrEmpty(fdef.ComplexType) && (fdef.SubType == null || fdef.SubType.Count == 0))
			{
				// verify that nested list has sub-type fields
				// (complex types are a different story, where the fields are defined by the path to the foreign link)
				if (fdef.Advanced == null || (fdef.Advanced != null && string.IsNullOrEmpty(fdef.Advanced.OverrideTypeName)))
				{
					throw new ApplicationException("The field '" + fdef.Name + "' is set to be a 'nested list', but has no sub-fields");
				}
			}

            // Feature handlers run only for fields that define their own structure; fields with a
            // complex type get their features from the referenced type.
            if (fdef.Features != null && string.IsNullOrEmpty(fdef.ComplexType))
			{
				// process positioning, trackbacks, wikis etc (other special features)
				// positioning is also a back link feature that we might want to disable individually
				if (fdef.Features.SupportsPositioning)
					PreProcessPositioningFeature(fdef, lookup);


				if (fdef.Features.ProvidesTicklerReport && fdef.Features.TicklerOptions != null) PreProcessTicklerReport(app, path, fdef, lookup);

				if (fdef.Features.ShowLinks) PreProcessBackLinkFeatures(app, path, fdef, lookup);
				// The wiki handler gets a model path taken from the field path, not the modelPath
				// parameter.
				if (fdef.Features.SupportsWiki) PreProcessWiki(app, path.ExtractPath<ModelPath>(App, path), path, fdef, lookup);


				// we define events on 1:M composite list feature that use linking to parent to recalc
				if (fdef.Features.CompositeList != null && fdef.Features.CompositeList.Source != null)
				{
					// For each composite-list source, a Changed event is attached so that edits
					// rebuild the list named after this field. With no SubField, the event goes on
					// the Root field and climbs one Parent level to the record. With a SubField,
					// it goes on that subfield and climbs two levels, with ".." or "..." passed to
					// match.
					foreach (FieldDefinitionFeaturesCompositeListSource compositeListSource in fdef.Features.CompositeList.Source)
					{
						// we need to look up root to know where we need to attach event
						if (string.IsNullOrEmpty(compositeListSource.SubField))
						{
							FieldDefinition root = lookup[Schema.GetForeignLinkFieldPath(compositeListSource.Root)];
							if (root != null)
								AddDbfEventScript(modelPath, root, EventTypes.Changed, "", "call RecreateCompositeList(Parent(&path), \"" + fdef.Name +"\")", "..", true);
						}
						else
						{
							FieldDefinition subField = lookup[Schema.GetForeignLinkFieldPath(compositeListSource.SubField)];
							if (subField != null)
								AddDbfEventScript(modelPath, subField, EventTypes.Changed, "", "call RecreateCompositeList(Parent(Parent(&path)), \"" + fdef.Name + "\")", "...", true);
						}
					}
				}
			}

			// Recursion passes fdef as the parent, so typeUseLookup records each nested field's
			// containing field.
			if (fdef.SubType != null)
			{
				foreach (FieldDefinition subField in fdef.SubType)
				{
					// only look in folders and nested records for these features
					if (subField.DataType == DataTypes.Folder || subField.DataType == DataTypes.NestedRecord)
						CreateTypeUseAndLookForOtherFeatures(App, modelPath, app, path.SubType(FieldDefinition.Fields.ID, subField.ID), subField, ref addedAny, lookup, fdef, typeUseLookup);
				}
			}
		}

		/// <summary>
		/// Uses the date field fdef inside parent to build a calendar and a tickler report. If the
		/// parent has no calendar yet, it is turned on with fdef as both start and end date. The
		/// title is taken from the parent's title field or a synthesized one; if no title can be
		/// found, the calendar is switched off again but its options stay set.
		/// </summary>
		void CreateQuickTicklerFromDueDate(AppObjects App, FieldDefinition fdef, FieldDefinition parent, FieldDefinitionPath parentPath, Dictionary<string, FieldDefinition> lookup)
		{
			// not defined yet, do it		
			if (parent.Features == null || !parent.Features.ShowCalendar)
			{
				// enable calendar on parent, attach parent fields
				if (parent.Features == null)
					parent.Features = new FieldDefinitionFeatures(App);
				parent.Features.ShowCalendar = true;
				parent.Features.CalendarOptions = new FieldDefinitionFeaturesCalendarOptions(App);
				parent.Features.CalendarOptions.DateStartField = Schema.MakeForeignLinkField(fdef.Name, parentPath.SubType(FieldDefinition.Fields.ID, fdef.ID).GetPath());
				parent.Features.CalendarOptions.DateEndField = Schema.MakeForeignLinkField(fdef.Name, parentPath.SubType(FieldDefinition.Fields.ID, fdef.ID).GetPath());

				bool foundTitle = false;
				FieldDefinition titleField = null; // save this in case we have to create a new title
				
				// find title field in parent to attach to
				foreach (FieldDefinition pfdef in parent.SubType)
				{
					// The loop doesn't break, so when several subfields are flagged as title, the
					// last one wins.
					if (pfdef.IsTitle)
					{
						titleField = pfdef;
						foundTitle = true;
					}
				}
				
				// SynthesizeTitleField may set both foundTitle and titleField by reference; when
				// it finds nothing, the else branch below turns the calendar off.
				if (!foundTitle)
				{
					// must find a title or main field to have a title at minimum
					SchemaCodeGen.SynthesizeTitleField(parent, ref foundTitle, ref titleField);
				}
				
				if (foundTitle)
				{
					parent.Features.CalendarOptions.TitleField = Schema.MakeForeignLinkField(titleField.Name, parentPath.SubType(FieldDefinition.Fields.ID, titleField.ID).GetPath());
				}
				else
				{
					// turn off calendar feature
					parent.Features.ShowCalendar = false;
				}

				// The 500-event cap is applied whether or not a title was found.
				parent.Features.CalendarOptions.MaximumEvents = 500;
			}

			// now check for tickler report, we need a due date and a title/record field for the item, whether we already have a calendar or not
			Utility.ActionSender.Tag = parentPath;

			// These three are chosen from the parent's subfields for the tickler's record name,
			// comment and fallback name.
			string commentField = null;
			string itemNameField = null;
			string dueDateField = null;

			// here we mimic the choices of Ria in search of a comment field and record name
			foreach (FieldDefinition subField in parent.SubType)
			{
				if (subField.IsTitle)
					itemNameField = Schema.MakeForeignLinkField(subField.Name, parentPath.SubType(FieldDefinition.Fields.ID, subField.ID).GetPath());
				if (subField.Flags != null && subField.Flags.Count > 0 && subField.Flags[1].FlagType == FlagTypes.CommentField)
					commentField = Schema.MakeForeignLinkField(subField.Name, parentPath.SubType(FieldDefinition.Fields.ID, subField.ID).GetPath());
				// dueDateField takes the first subfield that is either ShortString or DateTime,
				// whichever comes first. With Name(ShortString) then Due(DateTime), it picks Name.
				// It is used only as a fallback record name.
				if (dueDateField == null && subField.DataType == DataTypes.ShortString)
					dueDateField = Schema.MakeForeignLinkField(subField.Name, parentPath.SubType(FieldDefinition.Fields.ID, subField.ID).GetPath());
				if (dueDateField == null && subField.DataType == DataTypes.DateTime)
					dueDateField = Schema.MakeForeignLinkField(subField.Name, parentPath.SubType(FieldDefinition.Fields.ID, subField.ID).GetPath());
		
				// Stopping early can leave dueDateField null, which is fine because it matters
				// only when there is no title.
				if (itemNameField != null && commentField != null) break; // found both, we are done
			}
				
			// With no title field, the first string or date field names the record. With neither,
			// the method returns and adds no tickler, though any calendar set up above remains.
			if (itemNameField == null)
			{
				// we don't have an item (title) field, default (this might be ok if we don't show the calendar)
				if (dueDateField != null)
					itemNameField = dueDateField; // replace whole thing
				else				
					return;
			}
					

			FieldDefinitionFeaturesTicklerOptions fto = new FieldDefinitionFeaturesTicklerOptions(App);

			// Example: parent Name "Tasks" with no Title and fdef Title "Due Date" gives "Tasks
			// Due Date Tickler". This title is also the key for the duplicate check below.
			fto.ReportTitle = (string.IsNullOrEmpty(parent.Title) ? parent.Name : parent.Title) + " " + 
				(string.IsNullOrEmpty(fdef.Title) ? fdef.Name : fdef.Title) + " Tickler"; 
			fto.TypesToShow = new FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence(App);
			FieldDefinitionFeaturesTicklerOptionsTypesToShow ttos = new FieldDefinitionFeaturesTicklerOptionsTypesToShow(App);
			// The report lists records of the parent type, using fdef as their due date.
			ttos.Type = Schema.MakeForeignLinkField(parent.Name, parentPath.ToString());
			ttos.Title = string.IsNullOrEmpty(parent.Title) ? parent.Name : parent.Title;
			ttos.CommentField = commentField;
			ttos.DueDate = Schema.MakeForeignLinkField(fdef.Name, parentPath.SubType(FieldDefinition.Fields.ID, fdef.ID).GetPath());
			ttos.RecordNameField = itemNameField;
			fto.TypesToShow.Add(ttos);
				
			// If the parent's own parent is in lookup, the tickler is stored there instead, while
			// TypesToShow still points at the original parent type.
			if (lookup.ContainsKey(parentPath.ParentPath))
				parent = lookup[parentPath.ParentPath];

			bool exists = false;
			if (parent.Features == null)
				// this would happen if we didn't get any feature from calendar because data field is on this table itself
				parent.Features = new FieldDefinitionFeatures(App);
			
			// Duplicates are found only by ReportTitle. ProvidesTicklerReport is set to true even
			// when an existing report made this one redundant.
			if (parent.Features.TicklerOptions == null)
				parent.Features.TicklerOptions = new FieldDefinitionFeaturesTicklerOptionsSequence(App);
			else
			{
				// make sure there isn't a tickler report already in place here
				foreach (FieldDefinitionFeaturesTicklerOptions checkExists in parent.Features.TicklerOptions)
				{
					if (checkExists.ReportTitle == fto.ReportTitle)
						exists = true;
				}
			}
				
			if (!exists)
				parent.Features.TicklerOptions.Add(fto);
			
			parent.Features.ProvidesTicklerReport = true;
		}

		/// <summary>
		/// Collects app-level reports and ad-hoc reports that allow user subscriptions into
		/// reportLookup under an empty path with no type. ProcessReportSubscriptions later attaches
		/// those entries to StandingData.
		/// </summary>
		private void LookForGlobalReportSubscriptions(AppObjects App, ModelPath modelPath, Application app, ref bool addedAny, Dictionary<string, FieldDefinition> lookup, DupDictionary<FieldDefinitionPath, ReportForSubscription> reportLookup, Dictionary<string, string> cTypeNameByFieldPath)
		{
		    if(app.Report !=null)
		        foreach(ReportConfig r in app.Report)
		        	if (r.AllowUserSubs)
		        		AddCustomReportSub(new FieldDefinitionPath(), null, reportLookup, cTypeNameByFieldPath, r);

            if(app.AdhocReports !=null)
                foreach(AdhocReportConfig r in app.AdhocReports)
                	if (r.AllowUserSubs)
                		AddAdhocReportSub(modelPath, new FieldDefinitionPath(), null, reportLookup, cTypeNameByFieldPath, r, null, null, null);

		}

		/// <summary>
		/// Builds a Wiki long list with comments and modification dates turned on. Title is
		/// mandatory, sorted ascending and used for quick entry. Source is a memo shown in preview
		/// and detail, and View is a calculated memo that the wiki_update script refreshes whenever
		/// Source changes. The list goes under fdef, or at the model root when fdef is null.
		/// </summary>
		private void PreProcessWiki(Application app, ModelPath modelPath, FieldDefinitionPath path, FieldDefinition fdef, Dictionary<string, FieldDefinition> lookup)
        {
			Utility.ActionSender.Tag = path;
			FieldDefinition wikiField = NewField("Wiki", DataTypes.NestedRecord);
			wikiField.ListType = SequenceTypes.LongList;
			wikiField.Features = new FieldDefinitionFeatures(App);
			wikiField.Features.AllowComments = true;
            wikiField.Features.ShowModDates = true;

		    // add Title first
			AddField(wikiField, SetFieldQuickEntry(SetFieldSort(SetFieldMandatory(NewField("Title")), SortType.Ascending)), lookup);

			// add in source and view
            AddField(wikiField, SetFieldPreview(SetFieldDetail(NewField("Source", DataTypes.MemoString))), lookup);
			AddField(wikiField, SetFieldDetail(SetFieldCalculated(NewField("View", DataTypes.MemoString))), lookup);
			// regenerate the view when the source changes
			AddDbfEventScript(modelPath, wikiField, EventTypes.Changed, "Source", GetScript("wiki_update"));

			wikiField.Icon = "00110078";

			wikiField.CustomView = new FieldDefinitionCustomViewSequence(App);

			FieldDefinitionCustomView cv = new FieldDefinitionCustomView(App);
			cv.ID = Guid.NewGuid().ToString();
			cv.Enabled = true; cv.Default = true; cv.Type = CustomViewType.ViewRecord; cv.Title = "Wiki";
			cv.InternalFileData = GetResourceString("DbfSupportMod.wikiview.txt");
			wikiField.CustomView.Add(cv);

			if (fdef != null)
				AddField(fdef, wikiField, lookup);
			else
				app.Model.Field.Add(wikiField);
		}

		/// <summary>
		/// Appends a PreviewField flag, creating the flag list if needed, and returns the same
		/// instance so calls can be chained. Calling it twice adds two flags.
		/// </summary>
		FieldDefinition SetFieldPreview(FieldDefinition fdef)
		{
			if (fdef.Flags == null)
				fdef.Flags = new FieldDefinitionFlagsSequence(App);
			FieldDefinitionFlags flags = new FieldDefinitionFlags(App);
			flags.FlagType = FlagTypes.PreviewField;
			fdef.Flags.Add(flags);
			return fdef;
		}

		/// <summary>
		/// Consumes reportLookup, so reports must be collected before it runs. It adds a Scheduled
		/// Reports queue under StandingData, a shared frequency list, a report dropdown and a
		/// Report Subscriptions list for each type, and a background job.
		/// </summary>
		private void ProcessReportSubscriptions(AppObjects App, ModelPath modelPath, Application app, Dictionary<string, FieldDefinition> lookup, DupDictionary<FieldDefinitionPath, ReportForSubscription> reportLookup, Dictionary<string, string> cTypeNameByFieldPath)
		{
			// pending scheduled reports are kept in the standing data
			FieldDefinition scheduledReports = NewField("Scheduled Reports", DataTypes.NestedRecord);
			// The queue is calculated and carries a DisallowUserCreate flag, so its records come
			// from generated logic only.
			scheduledReports.IsCalculated = true;
			scheduledReports.Flags = new FieldDefinitionFlagsSequence(App);
			FieldDefinitionFlags noCreateFlag = new FieldDefinitionFlags(App);
			noCreateFlag.ID = Guid.NewGuid().ToString();
			noCreateFlag.FlagType = FlagTypes.DisallowUserCreate;
			scheduledReports.Flags.Add(noCreateFlag);

			FieldDefinition dueDateField = NewField("Due Date", DataTypes.DateTime);
			dueDateField.DefaultSortKey = SortType.Descending;
			AddField(scheduledReports, dueDateField, lookup);
			AddField(scheduledReports, NewField("ReportID"), lookup);
			// Location is made non-mandatory; all three links point into /StandingData.
			AddField(scheduledReports, SetFieldMandatory(SetFieldForeignLink(NewField("Location"), "/StandingData"), false), lookup);
			AddField(scheduledReports, SetFieldForeignLink(NewField("Subscription"), "/StandingData"), lookup);
			AddField(scheduledReports, SetFieldForeignLink(NewField("Input Location"), "/StandingData"), lookup);

			FieldDefinition standingData = app.Model.Field.Find(FieldDefinition.Fields.Name, "StandingData");
			scheduledReports.ID = Guid.NewGuid().ToString();
			AddField(standingData, scheduledReports, lookup);

			// One frequency list is shared by every subscription list.
			DropdownListPath frequencyList = NewEnum(app, "_DBF_ReportSubFreq", new string[] { "Daily", "Every Week", "Every Two Weeks", "Every Month", "Every Three Months", "Every Six Months", "Every Year" });

			foreach (FieldDefinitionPath typePath in reportLookup.Keys)
			{
				List<ReportForSubscription> reports = reportLookup.GetList(typePath);
				foreach (ReportForSubscription report in reports)
				{
					FieldDefinition type = report.Type;
					// A null Type marks an app-level report and maps to StandingData. A complex
					// type is resolved to the field it references, so subscriptions land on the
					// type definition.
					if (type == null)
						type = app.Model.Field.Find(FieldDefinition.Fields.Name, "StandingData");
					if (!string.IsNullOrEmpty(type.ComplexType))
						type = lookup[Schema.GetForeignLinkFieldPath(type.ComplexType)];

					// one dropdown list of reports per type
					DropdownList reportList = new DropdownList(App);
					// An empty path gives the list name "_DBF__Reports". Otherwise the name comes
					// from cTypeNameByFieldPath, so "Orders" gives "_DBF_Orders_Reports"; a path
					// missing from that dictionary throws.
					string typeName = typePath.GetPath() == null ? "" : cTypeNameByFieldPath[typePath.GetPath()];
					reportList.ID = Guid.NewGuid().ToString();
					reportList.Name = "_DBF_" + typeName + "_Reports";
					reportList.Members = new DropdownListMembersSequence(App);

					// The name check means each type's list and subscription fields are built only
					// once, by the first report of that type met in this loop. Later reports of
					// the same type skip this block.
					if (app.Model.DropdownList == null || app.Model.DropdownList.Find(DropdownList.Fields.Name, reportList.Name) == null)
					{
						// An existing subscriptions field is reused and keeps its display level; a
						// new one is shown at Summary level.
						FieldDefinition existingSubs = type.SubType != null ? type.SubType.Find(FieldDefinition.Fields.Name, "ReportSubscriptions") : null;
						FieldDefinition subsField = existingSubs == null ? NewField("Report Subscriptions", DataTypes.NestedRecord) : existingSubs;
						subsField.IsCalculated = true;
						if (existingSubs == null)
							subsField.DisplayLevel = DisplayWhenType.Summary;
						subsField.ListType = SequenceTypes.LongList;

						// Gathers every report whose original Type is the same reference. A member
						// name joins Name and SubField with "__C__", so "Summary" with SubField
						// "Lines" gives "Summary__C__Lines". Reports with an InputType also get a
						// calculated input field shown only when ReportType equals that report's
						// name.
						foreach (ReportForSubscription sameTypeReport in reports)
						{
							if (sameTypeReport.Type == report.Type)
							{
								DropdownListMembers member = new DropdownListMembers(App);
								member.Name = sameTypeReport.Name + (sameTypeReport.SubField == null ? null : "__C__" + sameTypeReport.SubField);
								member.Title = sameTypeReport.Title;
								reportList.Members.Add(member);

								if (sameTypeReport.InputType != null)
									AddField(subsField, SetFieldCalculated(SetFieldCondition(SetFieldTitle(NewField(sameTypeReport.Name, sameTypeReport.InputType), sameTypeReport.Title), "ReportType=" + sameTypeReport.Name)), lookup);
							}
						}
						app.Model.DropdownList.Add(reportList);

						FieldDefinition userField = NewField("User");
						userField.ForeignLink = "/Users";
						userField.IsMandatory = true;
						AddField(subsField, userField, lookup);

						FieldDefinition reportTypeField = NewField("Report Type");
						// Report Type draws its choices from the per-type list, linked by that
						// list's ID.
						reportTypeField.DropdownList = Schema.MakeForeignLinkField("Link", modelPath.DropdownList(DropdownList.Fields.ID, reportList.ID).GetPath());
						AddField(subsField, reportTypeField, lookup);

						AddField(subsField, SetFieldDefault(NewField("Language Code"), "en-US"), lookup);

						FieldDefinition frequencyField = NewField("Frequency");
						frequencyField.DropdownList = Schema.MakeForeignLinkField("Link", frequencyList.GetPath());
						AddField(subsField, frequencyField, lookup);

						AddField(subsField, NewField("Time Of Day"), lookup);
						AddField(subsField, NewField("Preferred Date", DataTypes.IntegerNumber), lookup);
						AddField(subsField, SetFieldDescription(NewLinkField("Holiday Schedule", "/StandingData/HolidaySchedules"), "The holiday schedule to use for this report schedule. No reports will be generated on a holiday or the weekend."), lookup);
						// Pending Report is internal and optional, and points at the
						// subscription's queued entry in StandingData.
						AddField(subsField, SetFieldInternal(SetFieldMandatory(SetFieldForeignLink(NewField("Pending Report"), "/StandingData/ScheduledReports"), false)), lookup);
						AddField(subsField, NewField("Store Archive", DataTypes.Boolean), lookup);

						// archive of generated report files
						FieldDefinition archiveField = SetFieldCalculated(NewField("Archive", DataTypes.NestedRecord));
						AddField(archiveField, SetFieldSort(NewField("Date", DataTypes.DateTime), SortType.Descending), lookup);
						AddField(archiveField, NewField("File", DataTypes.File), lookup);
						DenyEditing(archiveField);
						archiveField.VisibleCondition = "StoreArchive=True";
						AddField(subsField, archiveField, lookup);

						// Changes to the subscription run the report_subchange script, with the
						// Pending Report field excluded by the filter.
						AddDbfEventScript(modelPath, subsField, EventTypes.Changed, "!PendingReport", GetScript("report_subchange"));

						// Only a newly made field is added; a reused one is already in SubType.
						if (type.SubType == null)
							type.SubType = new FieldDefinitionSequence(App);
						if (existingSubs == null)
							type.SubType.Add(subsField);
					}
				}
			}

			// background job that generates the pending reports
			ApplicationJob job = new ApplicationJob(App);
			job.Name = "_DBF_ReportSubscriptions";
			job.FrequencyMinutes = 30;
			string handler, plugin;
			GetAlleRixActionHandler("ReportSubs.CheckAllPendingReports", modelPath.ExtractPath<ApplicationPath>(App, modelPath), out handler, out plugin);
			job.Handler = handler;
			job.Plugin = plugin;
			job.Enabled = true;
			if (app.Job == null)
				app.Job = new ApplicationJobSequence(App);
			app.Job.Add(job);
		}

		/// <summary>
		/// Sets the link path and returns the same field for chaining, like the other SetField
		/// helpers.
		/// </summary>
		internal FieldDefinition SetFieldForeignLink(FieldDefinition fieldDefinition, string foreignLink)
		{
			fieldDefinition.ForeignLink = foreignLink;
			return fieldDefinition;
		}
    }

}
