/*
 * Expands the report, back-link and tickler settings of schema field definitions in place before
 * code generation. LookForReportSubscriptions walks a type and its nested record and folder
 * subtypes. It turns screen-bound adhoc reports into custom views and records each report that
 * allows user subscriptions in reportLookup through AddCustomReportSub and AddAdhocReportSub.
 * PreProcessBackLinkFeatures adds a calculated nested field per link field, copying the linked
 * type's simple fields. PreProcessTicklerReport builds a due-date report per tickler option and
 * may also add a copy to the application. Each step stores the path it is working on in
 * Utility.ActionSender.Tag.
 */
using System;
using System.Collections.Generic;
using System.IO;

using BribeNia.DbFramework;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using BribeNia.DbFramework.Schema;
using FieldDefinition = BribeNia.DbFramework.Schema.FieldDefinition;
using static BribeNia.DbFramework.Schema.PathBuilder;
using static ObleRen.BizScript.QueryExpressions;
using ObleRen.BizScript;



namespace DbfCode
{
	public partial class CodeGen
	{
		#region reporting

		/// <summary>
		/// Handles one type and then recurses into its nested record and folder subtypes. addedAny,
		/// lookup and app are only passed down unchanged, and results go into fdef.CustomView and
		/// reportLookup.
		/// </summary>
		void LookForReportSubscriptions(AppObjects App,
			BribeNia.DbFramework.Schema.PathBuilder.ModelPath modelPath, Application app,
			BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath path,
			FieldDefinition fdef, ref bool addedAny, 
			Dictionary<string, FieldDefinition> lookup,
			DupDictionary<BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath, ReportForSubscription> reportLookup,
			Dictionary<string, string> cTypeNameByFieldPath,
			DupDictionary<string, FieldParent> typeUseLookup)
		{
			// The tag is overwritten by each recursive call, so after a subtype has been visited
			// it still holds that subtype's path, not this one.
			Utility.ActionSender.Tag = path;

			if (fdef.TypeServicesReports != null)
			{
				foreach (ReportConfig rc in fdef.TypeServicesReports)
				{
					if (rc.AllowUserSubs)
					{
						AddCustomReportSub(path, fdef, reportLookup, cTypeNameByFieldPath, rc);
					}
				}
			}

			if (fdef.AdhocReports != null)
			{
				foreach (AdhocReportConfig rc in fdef.AdhocReports)
				{
					// Only these three CustomView choices produce an on-screen view. Any other
					// value goes straight to the subscription handling below.
					if (rc.CustomView == AdhocReportConfigCustomView_DD.ScreenOption
						|| rc.CustomView == AdhocReportConfigCustomView_DD.DefaultScreen
						|| rc.CustomView == AdhocReportConfigCustomView_DD.MainScreen)
					{
						if (fdef.CustomView == null)
						{
							fdef.CustomView = new FieldDefinitionCustomViewSequence(App);
						}
						FieldDefinitionCustomView cv = new FieldDefinitionCustomView(App);
						if (rc.CustomView == AdhocReportConfigCustomView_DD.MainScreen)
						{
							cv.Default = true;
						}
						string name = "";

						cv.Title = rc.Title;
						// The Dictionary indexer throws KeyNotFoundException when the path has no
						// entry, so cTypeNameByFieldPath must cover every type path visited. The
						// report name is that type name, an underscore, and
						// ReportConfig.GetIdentifier of the title.
						string s = (string)cTypeNameByFieldPath[path.GetPath()];
						name = s + "_" + ReportConfig.GetIdentifier(cv.Title);

						cv.Enabled = true;
						cv.ID = Guid.NewGuid().ToString();

						// Record reports wrap the markup in $Root$ and $end$ and become a record
						// view. List reports keep the bare markup and become a list view. Both
						// call RunReport on &path with the name built above.
						if (rc.ReportOn == AdhocReportConfigReportOn_DD.Record)
						{
							cv.InternalFileData = "$Root$" +
								"<div style='margin-left: 5px'>" + "~=GetFileText(RunReport(&path, \"" + name + "\"))~</div>" +
								"$end$";
							cv.Type = CustomViewType.ViewRecord;
						}
						else
						{
							cv.InternalFileData = "<div style='margin-left: 5px'>" + "~=GetFileText(RunReport(&path, \"" + name + "\"))~</div>";
							cv.Type = CustomViewType.ViewList;
						}
						cv.Icon = rc.Icon;
						cv.RequiredModules = rc.RequiredModules;
						// Default is reassigned here from the same MainScreen test used above.
						// ShowAsDefault is set only for DefaultScreen.
						cv.Default = rc.CustomView == AdhocReportConfigCustomView_DD.MainScreen;
						cv.ShowAsDefault = rc.CustomView == AdhocReportConfigCustomView_DD.DefaultScreen;
						cv.VisibleCondition = rc.VisibleCondition;
						fdef.CustomView.Add(cv);
					}
					
					if (rc.AllowUserSubs)
					{
						// A record report is subscribed at the type's own path, with this type as
						// both subscription type and report owner.
						if (rc.ReportOn == AdhocReportConfigReportOn_DD.Record)
						{
							AddAdhocReportSub(modelPath, path, fdef, 
							reportLookup, cTypeNameByFieldPath, rc, null, fdef, path);
						}
						else
						{
							// A list report is offered once for each place the type is used, found
							// by fdef.ID. Uses whose parent sequence is SingleItem are skipped.
							foreach (FieldParent fp in typeUseLookup.GetList(fdef.ID))
							{
								if (fp.Parent == null || (fp.Parent != null && fp.Parent.ListType != BribeNia.DbFramework.Schema.SequenceTypes.SingleItem))
								{
									BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath ownerPath = new FieldDefinitionPath();
									// ownerPath becomes the parent of the using field's path. When
									// that parent ends in Model or Applications, the field sits at
									// root level and an empty path is used instead.
									ownerPath.SetPath(fp.Field.ExportData().Path);
									ownerPath.SetPath(ownerPath.ParentPath);

									CPathExpression ownerExpr = CPathExpression.Compile(ownerPath.GetPath());
									if (ownerExpr.GetLastPathItem().Name == "Model"
										|| ownerExpr.GetLastPathItem().Name == "Applications")
									{
										ownerPath = new FieldDefinitionPath();
									}

									// Here the subscription is keyed by the owner path and typed
									// by fp.Parent, with the using field's name as SubField. The
									// report owner stays fdef at path, so the report name comes
									// from the type that defines it.
									AddAdhocReportSub(modelPath, ownerPath, fp.Parent,
									reportLookup, cTypeNameByFieldPath, rc, fp.Field.Name, fdef, path);
								}
							}
						}
					}
				}
			}

			if (fdef.SubType != null)
			{
				foreach (FieldDefinition subType in fdef.SubType)
				{
					// Only nested records and folders are searched for further reports.
					if (subType.DataType == DataTypes.NestedRecord || subType.DataType == DataTypes.Folder)
					{
						LookForReportSubscriptions(App, modelPath, app, path.SubType(FieldDefinition.Fields.ID, subType.ID),
							subType, ref addedAny, lookup, reportLookup, cTypeNameByFieldPath, typeUseLookup);
					}
				}
			}
		}

		/// <summary>
		/// Builds one subscription entry and adds it under path. The owner type name used for the
		/// report name comes from reportOwnerPath, which can differ from path.
		/// </summary>
		private static void AddAdhocReportSub(ModelPath modelPath,
			FieldDefinitionPath path, FieldDefinition fdef,
			DupDictionary<FieldDefinitionPath, ReportForSubscription> reportLookup,
			Dictionary<string, string> cTypeNameByFieldPath, AdhocReportConfig rc,
			string subFieldName, FieldDefinition reportOwnerField, FieldDefinitionPath reportOwnerPath)
		{
			string reportOwnerPathS = null;
			if (reportOwnerPath != null)
			{
				reportOwnerPathS = reportOwnerPath.GetPath();
			}

			// A null reportOwnerPath gives a null owner ID. Otherwise the path must be a key of
			// cTypeNameByFieldPath, or the indexer throws.
			string ownerID = reportOwnerPathS == null ? null : (string)cTypeNameByFieldPath[reportOwnerPathS];

			ReportForSubscription rfs = new ReportForSubscription();
			rfs.Title = rc.Title;
			rfs.Path = path;
			rfs.Type = fdef;
			rfs.Name = rc.GetName(ownerID);
			rfs.SubField = subFieldName;
			rfs.ReportOwner = reportOwnerField;
			// _FilterInput is read from the exported data node. When present, its string form is
			// treated as a field ID and turned into a field path under modelPath.
			object input = rc.ExportData().GetChildData("_FilterInput");
			if (input != null)
			{
				rfs.InputType = modelPath.Field(FieldDefinition.Fields.ID, input.ToString());
			}
			reportLookup.Add(path, rfs);
		}

		/// <summary>
		/// Registers a type-services report, keyed and named by the type's own path. Its input type
		/// comes from the report's foreign link InputType.
		/// </summary>
		private static void AddCustomReportSub(FieldDefinitionPath path, FieldDefinition fdef, DupDictionary<FieldDefinitionPath, ReportForSubscription> reportLookup, Dictionary<string, string> cTypeNameByFieldPath, ReportConfig rc)
		{
			string ownerID = path.GetPath() == null ? null : (string)cTypeNameByFieldPath[path.GetPath()];
			ReportForSubscription rfs = new ReportForSubscription();
			rfs.Title = rc.Title;
			rfs.Path = path;
			rfs.Type = fdef;
			rfs.Name = rc.GetName(ownerID);

			rfs.InputType = Schema.GetForeignLinkFieldPath<FieldDefinitionPath>(rc.InputType);
			reportLookup.Add(path, rfs);
		}

		#endregion reporting

		/// <summary>
		/// Adds a back-link tab for each configured link field. fdef.Features is dereferenced
		/// unchecked, so it must be set before this is called.
		/// </summary>
		void PreProcessBackLinkFeatures(Application app,
		   BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath path,
		   FieldDefinition fdef, Dictionary<string, FieldDefinition> lookup)
		{
			Utility.ActionSender.Tag = path;
			// A missing or empty LinkFields list is rejected before anything is added.
			if (fdef.Features.LinkFields == null || fdef.Features.LinkFields.Count == 0)
			{
				throw new ApplicationException("If the 'Show Back Links' feature is enabled, you must specify at least 1 'Link Fields' entry");
			}
			foreach (FieldDefinitionFeaturesLinkFields lf in fdef.Features.LinkFields)
			{
				// The tag is narrowed to the specific link-field entry.
				Utility.ActionSender.Tag = path
					.Features(FieldDefinitionFeatures.Fields.ID, fdef.Features.ID)
					.LinkFields(FieldDefinitionFeaturesLinkFields.Fields.ID, lf.ID);
				CPathExpression expr = CPathExpression.Compile(Schema.GetForeignLinkFieldPath(lf.Type));
				FieldDefinition lfDef;
				// lfDef only confirms that the link field exists in lookup, keyed by the compiled
				// path's string form.
				lookup.TryGetValue(expr.ToString(), out lfDef);
				if (lfDef == null)
				{
					throw new ApplicationException("The 'Link Fields' feature field '" + Schema.GetForeignLinkFieldDisplay(lf.Type) + "' cannot be found");
				}

				if (fdef.SubType == null)
				{
					fdef.SubType = new FieldDefinitionSequence(App);
				}

				// Each link field yields one calculated nested record whose GetsBackLinks special
				// view names the link field through SpecialViewFieldName.
				FieldDefinition newField = new FieldDefinition(App);
				newField.DataType = DataTypes.NestedRecord;
				newField.Advanced = new FieldDefinitionAdvanced(App);
				newField.Advanced.SpecialView = FieldDefinitionAdvancedSpecialView_DD.GetsBackLinks;
				newField.Advanced.SpecialViewFieldName = lf.Type;
				newField.SubType = new FieldDefinitionSequence(App);
				
				// Dropping the last path item turns the link field's path into the path of the
				// type that holds it. For example, a path ending …/Order/CustomerLink becomes
				// …/Order, and that type supplies the tab's name, layout and columns.
				CPathExpression typeExpr = CPathExpression.Compile(Schema.GetForeignLinkFieldPath(lf.Type));
				typeExpr.RemoveLastPathItem();
				if (!lookup.ContainsKey(typeExpr.ToString()))
				{
					throw new ApplicationException("Invalid link field? Unable to find type information for " +
						Schema.GetForeignLinkFieldDisplay(lf.Type));
				}
				FieldDefinition linkType = lookup[typeExpr.ToString()];

				if (!string.IsNullOrEmpty(lf.OverrideTabName))
				{
					// An override tab name is passed through Functions.MakeID for the field name
					// and kept as typed for the title.
					newField.Name = Functions.MakeID(null, lf.OverrideTabName);
					newField.Title = lf.OverrideTabName;
				}
				else
				{
					newField.Name = linkType.Name;
					newField.Title = linkType.Title != null ? linkType.Title : linkType.Name;
				}

				// The tab is calculated and carries three flags that disallow user create, delete
				// and edit.
				newField.IsCalculated = true;
				newField.ID = Guid.NewGuid().ToString();
				newField.Flags = new FieldDefinitionFlagsSequence(App);
				FieldDefinitionFlags flag;

				flag = new FieldDefinitionFlags(App);
				flag.ID = Guid.NewGuid().ToString();
				flag.FlagType = FlagTypes.DisallowUserCreate;
				newField.Flags.Add(flag);

				flag = new FieldDefinitionFlags(App);
				flag.ID = Guid.NewGuid().ToString();
				flag.FlagType = FlagTypes.DisallowUserDelete;
				newField.Flags.Add(flag);

				flag = new FieldDefinitionFlags(App);
				flag.ID = Guid.NewGuid().ToString();
				flag.FlagType = FlagTypes.DisallowUserEdit;
				newField.Flags.Add(flag);

				// Only the listed layout settings and ShowCountFilter are carried over from the
				// linked type.
				if (linkType.Advanced != null)
				{
					if (newField.Advanced == null)
					{
						newField.Advanced = new FieldDefinitionAdvanced(App);
					}
					newField.Advanced.FormHorizFields = linkType.Advanced.FormHorizFields;
					newField.Advanced.ListFontSize = linkType.Advanced.ListFontSize;
					newField.Advanced.OverrideMaxColumns = linkType.Advanced.OverrideMaxColumns;
					newField.Advanced.OverridePageSize = linkType.Advanced.OverridePageSize;
				}

				if (linkType.Features != null)
				{
					newField.Features = new FieldDefinitionFeatures(App);
					newField.Features.ShowCountFilter = linkType.Features.ShowCountFilter;
				}

				if (linkType.SubType != null)
				{
					foreach (FieldDefinition f in linkType.SubType)
					{
						// Nested records are left out. Each other field is copied via export,
						// CopyFields and import, then given a new ID so it doesn't share the
						// source field's ID.
						if (f.DataType != DataTypes.NestedRecord)
						{
							FieldDefinition newSub = new FieldDefinition(App);
							IDataSourceNode node = newSub.ExportData();
							Functions.CopyFields(null, f.ExportData(), node);
							newSub.ImportData(node);
							newSub.ID = Guid.NewGuid().ToString();
							newField.SubType.Add(newSub);
						}
					}
					// newField is attached only here. A linked type without subfields throws
					// below, so no tab is added for it.
					fdef.SubType.Add(newField);
				}
				else
				{
					throw new ApplicationException("You cannot currently have a backlink to a field that uses an existing type");
				}
			}
		}

		/// <summary>
		/// Builds one due-date report per tickler option and appends it to fdef.AdhocReports.
		/// fdef.Features.TicklerOptions is iterated without checks, so both must be non-null.
		/// </summary>
		void PreProcessTicklerReport(Application app,
		   BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath path,
			FieldDefinition fdef, Dictionary<string, FieldDefinition> lookup)
		{
			foreach (FieldDefinitionFeaturesTicklerOptions flo in fdef.Features.TicklerOptions)
			{
				Utility.ActionSender.Tag = path;

				string title = flo.ReportTitle;

				FieldDefinitionFeaturesTicklerOptions opt = flo;

				// The report is list-based and allows user subscriptions, so
				// LookForReportSubscriptions later registers it per type use.
				AdhocReportConfig adhoc = new AdhocReportConfig(App);

				adhoc.Enabled = true;
				adhoc.Icon = "00020001";
				adhoc.FontSizePts = 10.0;
				adhoc.HorizontalSlotsPerPage = 1.0;
				adhoc.Title = title;
				adhoc.ShowTitle = true;
				adhoc.ShowDate = true;
				adhoc.ShowFilters = false;
				adhoc.AllowUserSubs = true;
				adhoc.ReportOn = AdhocReportConfigReportOn_DD.List;

				// The first level is a one-row form showing the record's location.
				AdhocReportConfigLevel top = new AdhocReportConfigLevel(App);
				top.FitToContent = false;
				top.WidthPercent = 100.0;
				top.InternalName = "Top of Report";

				top.SectionSpan = 1;
				top.ProcessType = ReportLevelProcessType.NewLevel;
				top.LimitRows = 1;
				top.Type = ReportDisplayType.Form;
				top.LayoutVariation = AdhocReportConfigLevelLayoutVariation_DD.Compact;

				AdhocReportConfigLevelFieldRef fieldRef = new AdhocReportConfigLevelFieldRef(App);
				fieldRef.NewTitle = "Location";
				fieldRef.CalculationFormula = "=DescribePath(&path)";
				fieldRef.MinWidth = 1000;
				top.FieldRef = new AdhocReportConfigLevelFieldRefSequence(App);
				top.FieldRef.Add(fieldRef);

				adhoc.Level = new AdhocReportConfigLevelSequence(App);
				adhoc.Level.Add(top);

				// lastLevel always points at the deepest level built so far, so each new merge
				// level nests under the previous one.
				AdhocReportConfigLevel lastLevel = top;

				CPathExpression currentPath = CPathExpression.Compile(path.GetPath());

				if (opt.TypesToShow != null)
				{
					foreach (FieldDefinitionFeaturesTicklerOptionsTypesToShow tts in opt.TypesToShow)
					{
						// Each type to show yields two sections, past-due first and then upcoming.
						// They differ in title, colours, condition and columns.
						foreach (bool pastDue in new bool[] { true, false })
						{
							top = new AdhocReportConfigLevel(App);
							top.FitToContent = true;
							top.SectionSpan = 1;
							top.WidthPercent = 100.0;
							top.InternalName = "Main Section " + ((pastDue) ? "Past-Due" : "");

							top.ProcessType = ReportLevelProcessType.NewLevel;

							top.LimitRows = 500;

							top.Title = tts.Title + " " + ((pastDue) ? "(Past-Due)" : "");

							top.TitleRendition = new FieldFormatting(App);
							top.TitleRendition.FontBold = true;
							top.TitleRendition.FontSizeEm = 1.3;
							top.TitleRendition.FontSmallCaps = true;
							top.TitleRendition.FontColor = pastDue ? "DD0000" : "0000A0";

							top.Type = ReportDisplayType.List;
							if (fdef.SubType != null)
							{
								// If a subfield links back to this same type, the section recurses
								// through that link, flattening and collecting deep so nested
								// copies of the type are reported too.
								foreach (FieldDefinition f in fdef.SubType)
								{
									if (!string.IsNullOrEmpty(f.ComplexType)
										&& Schema.GetForeignLinkFieldPath(f.ComplexType) == path.GetPath())
									{
										top.RecurseThroughField = Schema.MakeForeignLinkField("Link", 
											path.SubType(FieldDefinition.Fields.ID, f.ID)
												.GetPath());
										top.Flatten = true;
										top.AddIndex = false;
										top.CollectDeep = true;
									}
								}
							}

							lastLevel = top;

							// An empty Type falls back to the current path, making the walk below
							// a single step.
							string type = Schema.GetForeignLinkFieldPath(tts.Type);
							if (string.IsNullOrEmpty(type))
							{
								type = currentPath.ToString();
							}

							CPathExpression dest = CPathExpression.Compile(type);
							bool shouldBeginFlatten = false;

							CPathExpression partialPath = new CPathExpression();
							List<CPathItem> pcl = new List<CPathItem>();

							// removePath is the parent of the record-name field, which is the
							// level where the Name and RecLocation columns go.
							CPathExpression recordPath = CPathExpression.Compile(Schema.GetForeignLinkFieldPath(tts.RecordNameField));
							CPathExpression removePath = recordPath.Clone();
							removePath.RemoveLastPathItem();

							// Levels are added only from the point where the prefix equals
							// currentPath. Example: currentPath A/B and dest A/B/C/D give A
							// (skipped), A/B with an empty root, A/B/C linked, and A/B/C/D linked
							// as the deepest level. If dest does not pass through currentPath, the
							// section gets no sublevels.
							foreach (CPathItem pi in dest.Path)
							{
								pcl.Add(pi);
								partialPath.Path = pcl.ToArray();

								if (partialPath.ToString() == currentPath.ToString())
									shouldBeginFlatten = true;
								if (shouldBeginFlatten)
								{
									AdhocReportConfigLevel partialLevel =
									   new AdhocReportConfigLevel(App);

									partialLevel.LimitRows = 500;

									partialLevel.RootField = Schema.MakeForeignLinkField("Link", partialPath.ToString());
									if (partialPath.ToString() == currentPath.ToString())
									{
										// At the report's own type, the level reads the current
										// record rather than following a link.
										partialLevel.RootField = "";
									}
									partialLevel.ProcessType = ReportLevelProcessType.Merge;
									partialLevel.Type = ReportDisplayType.List;
									partialLevel.FitToContent = true;
									partialLevel.WidthPercent = 100.0;
									partialLevel.SectionSpan = 1;

									AdhocReportConfigLevelFieldRef fr = null;

									if (partialPath.ToString() == removePath.ToString())
									{
										fr = new AdhocReportConfigLevelFieldRef(App);
										fr.Reference = tts.RecordNameField;
										fr.UserPosition = 2;
										fr.NewTitle = "Name";
										fr.HeaderAlignment = AlignmentTypes.Left;
										fr.Rendition = new FieldFormatting(App);
										fr.Rendition.FontBold = true;
										fr.Rendition.FontColor = pastDue ? "F00000" : "000070";
										fr.MinWidth = 800;
										if (partialLevel.FieldRef == null)
										{
											partialLevel.FieldRef = new AdhocReportConfigLevelFieldRefSequence(App);
										}
										partialLevel.FieldRef.Add(fr);

										fr = new AdhocReportConfigLevelFieldRef(App);
										fr.UserPosition = 2.2;
										fr.NewTitle = "RecLocation";
										fr.Rendition = new FieldFormatting(App);
										fr.Rendition.FontColor = "909090";
										fr.MinWidth = 1000;
										fr.CalculationFormula = "=DescribePath(&path)";
										fr.Stack = true;
										partialLevel.FieldRef.Add(fr);
									}

									// Only the deepest level, the due-date records themselves,
									// gets the conditions and the date, amount and day columns.
									if (partialPath.Path.Length == dest.Path.Length)
									{
										string dueField = Schema.GetForeignLinkFieldDisplay(tts.DueDate);

										// Past-due rows have a due date before now. Upcoming rows
										// fall between %NOW% and %NOW+60%, both terms joined by a
										// comma.
										if (pastDue)
											partialLevel.Condition = dueField + " < %NOW%";
										else
											partialLevel.Condition = dueField + " < %NOW+60%, " +
												dueField + " > %NOW%";

										if (partialLevel.FieldRef == null)
											partialLevel.FieldRef = new AdhocReportConfigLevelFieldRefSequence(App);

										// Only upcoming sections group by month and show a large
										// day column.
										if (!pastDue)
										{
											fr = new AdhocReportConfigLevelFieldRef(App);
											fr.CalculationFormula = "=FormatDate(#input/" + dueField + ", \"MMMM yyyy\")";
											fr.NewTitle = "Month";
											fr.GroupBy = !pastDue;
											fr.UserPosition = 1;
											fr.Rendition = new FieldFormatting(App);
											fr.Rendition.ShowTitle = false;
											partialLevel.FieldRef.Add(fr);

											fr = new AdhocReportConfigLevelFieldRef(App);
											fr.CalculationFormula = "=FormatDate(#input/" + dueField + ", \"ddx\")";
											fr.UserPosition = 0;
											fr.NewTitle = "Day";
											fr.Alignment = AlignmentTypes.Center;
											fr.Rendition = new FieldFormatting(App);
											fr.Rendition.FontSizeEm = 2.0;
											partialLevel.FieldRef.Add(fr);
										}
										
										fr = new AdhocReportConfigLevelFieldRef(App);
										fr.Reference = tts.DueDate;
										fr.UserPosition = pastDue ? 0 : 3;
										fr.NewTitle = "Date";
										fr.Format = "d";
										fr.Sort = SortType.Ascending;
										if (tts.WebLinks)
										{
											fr.Rendition = new FieldFormatting(App);
											fr.Rendition.ShowAsLink = true;
										}
										partialLevel.FieldRef.Add(fr);

										// The type's own condition is appended after a comma.
										if (!string.IsNullOrEmpty(tts.Condition))
										{
											partialLevel.Condition = partialLevel.Condition + "," + tts.Condition;
										}

										if (!string.IsNullOrEmpty(tts.AmountField))
										{
											string lookupKey =  Schema.GetForeignLinkFieldPath(tts.AmountField);
											// The amount field must still exist in lookup, or
											// generation stops with an exception.
											if (!lookup.ContainsKey(lookupKey))
											{
												throw new ApplicationException("The amount field of the tickler in " + fdef.Name + " no longer exists");
											}

											bool isBool = lookup[lookupKey].DataType == DataTypes.Boolean;
											bool isNum = lookup[lookupKey].DataType == DataTypes.DecimalNumber
												|| lookup[lookupKey].DataType == DataTypes.FloatingNumber
												|| lookup[lookupKey].DataType == DataTypes.IntegerNumber;

											// Rows are kept only where the amount is not True for
											// a Boolean and not 0 otherwise. Numeric amounts also
											// get a total.
											partialLevel.Condition = partialLevel.Condition + ", " 
												+ Schema.GetForeignLinkFieldDisplay(tts.AmountField) + " != "
												+ (isBool ? "True" : " 0");

											fr = new AdhocReportConfigLevelFieldRef(App);
											fr.Reference = tts.AmountField;
											fr.UserPosition = 4;
											fr.NewTitle = "Amount";
											fr.Alignment = AlignmentTypes.Right;
											fr.HeaderAlignment = AlignmentTypes.Right;
											if (isNum)
											{
												fr.TotalType = ReportAggregates.Total;
											}
											partialLevel.FieldRef.Add(fr);
										}

										fr = new AdhocReportConfigLevelFieldRef(App);
										// The argument order is swapped so that Days Late counts
										// from the due date to now, and Days Left counts from now
										// to the due date.
										if (pastDue)
										{
											fr.CalculationFormula = "=DaysBetween(#input/" + dueField + ", Now())";
										}
										else
										{
											fr.CalculationFormula = "=DaysBetween(Now(), #input/" + dueField + ")";
										}
										fr.UserPosition = 6;
										fr.Format = "#,###";
										fr.Alignment = AlignmentTypes.Center;
										fr.HeaderAlignment = AlignmentTypes.Center;
										fr.NewTitle = pastDue ? "Days Late" : "Days Left";
										partialLevel.FieldRef.Add(fr);

										if (!string.IsNullOrEmpty(tts.CommentField))
										{
											fr = new AdhocReportConfigLevelFieldRef(App);
											fr.Reference = tts.CommentField;
											fr.UserPosition = 2.3;
											fr.Rendition = new FieldFormatting(App);
											fr.Rendition.FontColor = "A0A0A0";
											fr.Rendition.FontSizeEm = 0.8;
											fr.NewTitle = "Comments";
											fr.Stack = true;
											partialLevel.FieldRef.Add(fr);
										}
									}

									if (lastLevel.SubLevel == null)
									{
										lastLevel.SubLevel =
										   new AdhocReportConfigLevelSequence(App);
									}

									// The level is chained under lastLevel and then becomes the
									// new lastLevel.
									lastLevel.SubLevel.Add(partialLevel);

									lastLevel = partialLevel;
								}
							}

							// The section level is added to the report only after its whole
							// sublevel chain is built.
							adhoc.Level.Add(top);
						}
					}
				}

				if (fdef.AdhocReports == null)
				{
					fdef.AdhocReports = new AdhocReportConfigSequence(App);
				}
				fdef.AdhocReports.Add(adhoc);

				// Only paths without SubType whose string form is a key in lookup, and whose field
				// is not hidden, also get a copy as an application report.
				if (!path.GetPath().Contains("SubType") && lookup.ContainsKey(path.ToString()))
				{
					//If the report we just created lives in a root type then also add
					//it as a root report
					FieldDefinition rootField = (FieldDefinition)lookup[path.ToString()];
					if (!rootField.IsHidden)
					{
						IDataSourceNode node = adhoc.ExportData();

						// The copy is made by export and import and gets a new ID. Each top-level
						// level is rooted at a link to this type's path, so it runs from the
						// application rather than from a record.
						adhoc = new AdhocReportConfig(App);
						adhoc.ImportData(node, true);
						adhoc.ID = Guid.NewGuid().ToString();
						foreach (AdhocReportConfigLevel level in adhoc.Level)
						{
							level.RootField = Schema.MakeForeignLinkField("Link", path.GetPath());
						}

						if (app.AdhocReports == null)
						{
							app.AdhocReports = new AdhocReportConfigSequence(App);
						}
						app.AdhocReports.Add(adhoc);
					}
				}
			}
		}
	}
}
