/*
 * Turns ad hoc report configuration records into code-generation Instance objects for the report
 * designer, and builds the ReportsCtl instance and registration statement for a report.
 * ExpandAdhocLevel maps one level's settings, field references and sub-levels, calling
 * CreateAdhocFormat, CreateColoring and CreateChartOptions for nested settings and recursing once
 * per sub-level. Filter settings on field references go through AdhocAddFilterField, which appends
 * prompt fields to the shared filterFields list and extends the level's Condition text, so the
 * level's Condition must be written after its fields are processed. AddReportInstance appends a
 * host registration statement to an Instance and collects it, while CreateReportInstance chooses
 * the data schema the control will use.
 */
using System;
using System.Collections.Generic;
using Radeo.Utilities;
using BribeNia.DbFramework.Schema;
using ReportConfig = BribeNia.DbFramework.Schema.ReportConfig;
using static BribeNia.DbFramework.Schema.PathBuilder;
using static ObleRen.Workspace.ProjectConfig;
using static ObleRen.Workspace;
using ObleRen;
using static ObleRen.ReportDesigner;
using BribeNia.DbFramework;

namespace DbfCode
{
    public partial class CodeGen
    {
        public partial class ReportsGen
        {
            /// <summary>
            /// Builds the Instance for one ad hoc level and, through recursion, for all of its
            /// sub-levels. fieldsByPath and cTypeNameByFieldPath are lookups keyed by path strings;
            /// filterFields is shared by every level in the tree and only grows. A configuration
            /// that names a missing field or type makes it throw ApplicationException.
            /// AdhocAddFilterField writes to level.Condition, so the configuration object passed
            /// in, or the reused level loaded from the database, is changed by this call.
            /// </summary>
            private static Instance ExpandAdhocLevel(AppObjects app, Config codeConfig, AdhocReportConfigLevel level, Dictionary<string, FieldDefinition> fieldsByPath, List<FieldDefinition> filterFields, Dictionary<string, string> cTypeNameByFieldPath, AdhocReportConfigLevelPath levelPath)
            {
                Instance a;
                Instance repLevels;
                // A level may reuse a level defined elsewhere: ReUseField must name a field
                // present in fieldsByPath, and ReUseLevel identifies the level to load. Either
                // failure throws instead of falling back to the local settings.
                if (!String.IsNullOrEmpty(level.ReUseField))
                {
                    string fieldInternalName = ZenriNex.Schema.GetForeignLinkFieldPath(level.ReUseField);
                    FieldDefinition field = fieldsByPath.ContainsKey(fieldInternalName) ? fieldsByPath[fieldInternalName] : null;
                    if (field != null)
                    {
                        // Need to obtain the AdhocReportConfigLevel object at the other end of this link, from the DefinitionDefinition - the source,
                        // and overwrite the 'level' variable with this object.
                        AdhocReportConfigLevel.QueryRequest qr = new AdhocReportConfigLevel.QueryRequest();
                        // The deep query and both Transfer...WithoutFilters flags are set before
                        // the select, because the code below reads FieldRef, SubLevel and the
                        // other lists from the returned level.
                        qr.DeepQuery();
                        qr.DeepQueryConfig.TransferLongListsWithoutFilters = true;
                        qr.DeepQueryConfig.TransferShortListsWithoutFilters = true;
                        
                        AdhocReportConfigLevel reuseLevel = app.Queries.SqlDatabase.SelectSingleAdhocReportConfigLevel(ZenriNex.Schema.GetForeignLinkFieldPath(level.ReUseLevel), qr);

                        if (reuseLevel == null)
                        {
                            throw new ApplicationException("The QuickReport level '" + level.InternalName + "' refers to an existing QuickReport level that does not exist");
                        }

                        // From here on every read uses the reused level, including its
                        // InternalName and field IDs, while levelPath still describes the original
                        // level, so tags set below combine the original location with the reused
                        // level's IDs.
                        level = reuseLevel;

                    }
                    else
                    {
                        throw new ApplicationException("The QuickReport level '" + level.InternalName + "' refers to an existing QuickReport level in a field that does not exist");
                    }
                }

                // Tag holds the path currently being worked on. It is reset for each field
                // reference and by each recursive call, and is never restored afterwards, so after
                // a sub-level returns it still holds that sub-level's last path.
                Utility.ActionSender.Tag = levelPath.GetPath();

				// The statements below copy the level's settings onto the generated Level. Enum
				// settings go to SetEnumField as a fully qualified member name built from the
				// config enum's ToString, so a value named X becomes
				// "ObleRen.ReportDesigner.ReportLevelProcessType.X", and the designer enums need
				// members with the same names.
				a = new Instance(codeConfig, typeof(ObleRen.ReportDesigner.Level));

                a.SetField("AggregateOnly", level.AggregateOnly);
                a.SetField("InternalName", level.InternalName);
                a.SetEnumField("ProcessType", "ObleRen.ReportDesigner.ReportLevelProcessType." + level.ProcessType.ToString());
                a.SetLocalizedField("DisplayTitle", level.Title);
                a.SetLocalizedField("Description", level.Description);
                a.SetEnumField("Type", "ObleRen.ReportDesigner.ReportDisplayType." + level.Type.ToString());
                a.SetField("UserSelected", level.UserSelectable);
                a.SetField("IsCritical", level.IsCritical);
                a.SetField("PageBreakAfter", level.PageBreakAfter);
                if (level.ConditionalRenditions != null)
                {
                    // Conditional renditions are built as a generated List filled by one Add call
                    // per entry and registered in a.References. The field then receives the raw
                    // expression "<list name>.ToArray()", so the target gets an array.
                    Instance conditionalRenditions = new Instance(codeConfig, "List<Schema.ElementField.ConditionalFormatting>");

                    foreach (ConditionalFormatting cfined in level.ConditionalRenditions)
                    {
                        conditionalRenditions.Call("Add", SchemaCodeGen.CreateFieldFormatting(codeConfig, cfined));
                    }

                    a.References.Add(conditionalRenditions);
                    a.SetEnumField("ConditionalFormatting", conditionalRenditions.InternalInstanceName + ".ToArray()");
                }

                if (level.CustomRender != null)
                {
                    a.SetField("RenderScript", level.CustomRender.RenderScript);
                    a.SetField("RenderTemplate", level.CustomRender.RenderTemplate);
                }
                
                a.SetField("CollectDeep", level.CollectDeep);
                a.SetField("Flatten", level.Flatten);
                a.SetField("AddIndex", level.AddIndex);
                a.SetField("IgnoreContext", level.IgnoreContext);
                if (level.ScriptSource != null)
                {
                    a.SetField("ScriptSource", level.ScriptSource.Script);
                }
                a.SetEnumField("LayoutVariation", "ObleRen.ReportDesigner.ReportLayoutVariation." + level.LayoutVariation.ToString());
                a.SetField("SectionSpan", level.SectionSpan);
                a.SetField("FixedSizeColumns", level.FixedSizeColumns);
                a.SetField("FitToContent", level.FitToContent);
                a.SetField("WidthPercent", level.WidthPercent);
                a.SetField("SideBySide", level.SideBySide);
                a.SetEnumField("Alignment", "ObleRen.ReportDesigner.Level.AlignmentTypes." + level.SectionAlignment.ToString());
                a.SetEnumField("VerticalAlignment", "ObleRen.ReportDesigner.Level.VerticalAlignmentTypes." + level.VerticalAlignment.ToString());
                // VerticalGap takes the level's TopMargin, and LeftMargin is converted to double
                // before it is set.
                a.SetField("VerticalGap", level.TopMargin);
                a.SetField("LeftMargin", (double)level.LeftMargin);
                // Coloring and ChartOptions become nested Instances passed straight to SetField,
                // and each is set only when present.
                if (level.Coloring != null)
                {
                    a.SetField("DefaultColoring", CreateColoring(codeConfig, level.Coloring));
                }
                if (level.ChartOptions != null)
                {
                    a.SetField("ChartOptions", CreateChartOptions(codeConfig, level.ChartOptions));
                }
                
                a.SetField("CalculationFormula", level.CalculationFormula);
                if (!String.IsNullOrEmpty(level.RootField))
                {
                    string cTypeName = null;
                    // A script source has no field to point at, so the compiled root path must
                    // itself be a key of cTypeNameByFieldPath. A path to a field of an existing
                    // type fails the ContainsKey test and throws.
                    if (level.ScriptSource != null)
                    {
                        // Use the RootField as CType, we don't have fields to point at
                        ZenriNex.CPathExpression cPathRP = ZenriNex.CPathExpression.Compile(ZenriNex.Schema.GetForeignLinkFieldPath(level.RootField));
                        if (!cTypeNameByFieldPath.ContainsKey(cPathRP.ToString()))
                        {
                            throw new ApplicationException("For a script source, please select an actual type, not a field of an existing type, as the root");
                        }
                        cTypeName = cTypeNameByFieldPath[cPathRP.ToString()];
                    }
                    else if(String.IsNullOrEmpty(ZenriNex.Schema.GetForeignLinkFieldPath(level.RootField)) && !String.IsNullOrEmpty(level.RootField))
                    {
                        cTypeName = level.RootField;
                    }
                    else if (!fieldsByPath.ContainsKey(ZenriNex.Schema.GetForeignLinkFieldPath(level.RootField)))
                    {
                        throw new ApplicationException("The field named '" + ZenriNex.Schema.GetForeignLinkFieldDisplay(level.RootField) + "' is no longer defined");
                    }
                    else
                    {
                        // The root field is read by the compiled path's ToString, while the
                        // ContainsKey check above used the uncompiled path, so both forms have to
                        // give the same key.
                        ZenriNex.CPathExpression cPath = ZenriNex.CPathExpression.Compile(ZenriNex.Schema.GetForeignLinkFieldPath(level.RootField));
                        FieldDefinition rootfield = (FieldDefinition)fieldsByPath[cPath.ToString()];
                        // With LinksFrom, the field's Name goes to LinksFromField, the last item
                        // is removed from the path, and the type name is looked up for the
                        // remaining path. For a path of items A then B, the lookup uses the path
                        // holding only A.
                        if (level.LinksFrom)
                        {
                            a.SetField("LinksFrom", true);
                            a.SetField("LinksFromField", rootfield.Name);
                            cPath.RemoveLastPathItem();
                            cTypeName = "*/" + cTypeNameByFieldPath[cPath.ToString()];
                        }
                        else
                        {
                            cTypeName = rootfield.Name;
                            // && binds tighter than ||, so the type lookup runs when collecting
                            // deep without a recurse-through field, or whenever the root path does
                            // not start with the Source path; otherwise the plain field name
                            // stays. For example, CollectDeep true with an empty
                            // RecurseThroughField takes the lookup even when the root lies under
                            // Source.
                            if (level.CollectDeep && String.IsNullOrEmpty(level.RecurseThroughField) || !ZenriNex.Schema.GetForeignLinkFieldPath(level.RootField).StartsWith(ZenriNex.Schema.GetForeignLinkFieldPath(level.Source)))
                            {
                                // With a ComplexType, the type name comes from the complex type's
                                // path; without one, it comes from the root field path itself. A
                                // missing key in either branch throws, and the message quotes the
                                // field name that cTypeName holds at that point.
                                if (!String.IsNullOrEmpty(rootfield.ComplexType))
                                {
                                    string info = ZenriNex.Schema.GetForeignLinkFieldPath(rootfield.ComplexType);
                                    if (!cTypeNameByFieldPath.ContainsKey(info))
                                    {
                                        throw new ApplicationException("The type of the field specified in '" + cTypeName + "' could not be found");
                                    }
                                    cTypeName = "*/" + cTypeNameByFieldPath[info];
                                }
                                else
                                {
                                    string info = ZenriNex.Schema.GetForeignLinkFieldPath(level.RootField);
                                    if (!cTypeNameByFieldPath.ContainsKey(info))
                                    {
                                        throw new ApplicationException("The type specified in '" + cTypeName + "' could not be found");
                                    }
                                    cTypeName = "*/" + cTypeNameByFieldPath[info];
                                }
                            }
                        }
                    }
                    // RootField is emitted only when the level has a RootField; there is no
                    // default.
                    a.SetField("RootField", cTypeName);
                }
                // RecurseThroughField must resolve to a field in fieldsByPath, and the generated
                // level receives that field's Name, not its path.
                if (!String.IsNullOrEmpty(level.RecurseThroughField))
                {
                    string recurseThroughField = ZenriNex.Schema.GetForeignLinkFieldPath(level.RecurseThroughField);
                    if (fieldsByPath.ContainsKey(recurseThroughField))
                    {
                        a.SetField("RecurseThroughField", ((FieldDefinition)fieldsByPath[recurseThroughField]).Name);
                    }
                    else
                    {
                        throw new ApplicationException("The recurs-through field '" + ZenriNex.Schema.GetForeignLinkFieldDisplay(level.RecurseThroughField) + "' could not be found");
                    }
                }
                a.SetField("LimitRows", level.LimitRows);
                a.SetField("HeaderNote", level.HeaderNote);
                a.SetField("FooterNote", level.FooterNote);
                a.SetField("Position", level.Position);

                // DefaultRendition and TitleRendition become Formatting Instances, which
                // CreateAdhocFormat sets on the level under those field names.
                if (level.DefaultRendition != null)
                {
                    CreateAdhocFormat(codeConfig, a, "DefaultRendition", level.DefaultRendition);
                }
                if (level.TitleRendition != null)
                {
                    CreateAdhocFormat(codeConfig, a, "TitleRendition", level.TitleRendition);
                }

                // The list is created even when FieldRef is null, so Fields is always set, and it
                // is an empty array when there are no field references.
                repLevels = new Instance(codeConfig, "List<ObleRen.ReportDesigner.FieldRef>");
                if (level.FieldRef != null)
                {
                    foreach (AdhocReportConfigLevelFieldRef field in level.FieldRef)
                    {
                        // Tag narrows to the field reference being processed, so a throw inside
                        // this iteration leaves that field's path in Tag.
                        Utility.ActionSender.Tag = levelPath.FieldRef(AdhocReportConfigLevelFieldRef.Fields.ID, field.ID).GetPath();
                        Instance refN = new Instance(codeConfig, typeof(ObleRen.ReportDesigner.FieldRef));
                        refN.SetEnumField("Alignment", "ObleRen.ReportDesigner.Level.AlignmentTypes." + field.Alignment.ToString());
                        refN.SetField("Position", field.Position);
                        // Reference is resolved three ways. A value with no foreign-link display
                        // text is used verbatim. A value with display text must resolve in
                        // fieldsByPath and is replaced by that field's Name. An empty reference is
                        // allowed only when the field has a CalculationFormula.
                        if (!String.IsNullOrEmpty(field.Reference) && String.IsNullOrEmpty(ZenriNex.Schema.GetForeignLinkFieldDisplay(field.Reference)))
                        {
                            refN.SetField("Reference", field.Reference);
                        }
                        else if (!String.IsNullOrEmpty(field.Reference))
                        {
                            if (!fieldsByPath.ContainsKey(ZenriNex.Schema.GetForeignLinkFieldPath(field.Reference)))
                            {
                                throw new ApplicationException("The field named '" + ZenriNex.Schema.GetForeignLinkFieldDisplay(field.Reference) + "' is no longer defined");
                            }
                            refN.SetField("Reference", fieldsByPath[ZenriNex.Schema.GetForeignLinkFieldPath(field.Reference)].Name);
                        }
                        else if (String.IsNullOrEmpty(field.CalculationFormula))
                        {
                            throw new ApplicationException("The report level '" + level.InternalName + "' contains a field with no field reference set");
                        }

                        if (field.ConditionalRenditions != null)
                        {
                            Instance conditionalRenditions = new Instance(codeConfig, "List<Schema.ElementField.ConditionalFormatting>");

                            foreach (ConditionalFormatting cfined in field.ConditionalRenditions)
                            {
                                conditionalRenditions.Call("Add", SchemaCodeGen.CreateFieldFormatting(codeConfig, cfined));
                            }

                            refN.References.Add(conditionalRenditions);
                            refN.SetEnumField("ConditionalFormatting", conditionalRenditions.InternalInstanceName + ".ToArray()");
                        }

                        refN.SetField("CalculationFormula", field.CalculationFormula);
                        refN.SetField("InternalName", field.InternalName);
                        refN.SetField("GroupBy", field.GroupBy);
                        refN.SetEnumField("TotalType", "ObleRen.ReportDesigner.ReportAggregates." + field.TotalType.ToString());
                        // IsSortKey is true for any Sort other than None, and only then is a Sort
                        // direction emitted, named by the SortType member's name within
                        // ZenriNex.SortDirection.
                        refN.SetField("IsSortKey", field.Sort != SortType.None);
                        if (field.Sort != SortType.None)
                        {
                            refN.SetEnumField("Sort", "ZenriNex.SortDirection." + field.Sort.ToString());
                        }
                        // Each filter kind adds prompt fields and condition clauses through
                        // AdhocAddFilterField. A single value, maximum or minimum adds one. Range
                        // adds a Min and a Max prompt. RelDateRange adds Min and Max integer day
                        // offsets around NOW. MultipleValues adds one equality prompt marked as a
                        // short list. Any other filter value adds nothing.
                        if (field.Filter == AdhocFieldFilterTypes.SingleValue ||
                            field.Filter == AdhocFieldFilterTypes.Maximum ||
                            field.Filter == AdhocFieldFilterTypes.Minimum)
                        {
                            // At run time, this should produce a condition string like: "SomeField = %FilterField%",
                            // The FilterField column value will be used at run time:
                            AdhocAddFilterField(app, level, "", "", field.Filter, fieldsByPath, filterFields, field, false, false);
                        }
                        else if (field.Filter == AdhocFieldFilterTypes.Range)
                        {
                            // Example: for a reference field Amount whose new filter field is also
                            // named Amount, these two calls add MinAmount and MaxAmount to
                            // filterFields and append "Amount >= %MinAmount%, Amount <=
                            // %MaxAmount%" to the level condition.
                            AdhocAddFilterField(app, level, "Min", "Minimum ", AdhocFieldFilterTypes.Minimum, fieldsByPath, filterFields, field, false, false);
                            AdhocAddFilterField(app, level, "Max", "Maximum ", AdhocFieldFilterTypes.Maximum, fieldsByPath, filterFields, field, false, false);
                        }
                        else if (field.Filter == AdhocFieldFilterTypes.RelDateRange)
                        {
                            // The prompts are titled like "Due (Days Before )" and "Due (Days
                            // After )", with the trailing space kept from titlePrefix. The clauses
                            // read "Due >= % NOW - MinDue%" and "Due <= % NOW + MaxDue%".
                            AdhocAddFilterField(app, level, "Min", "Days Before ", AdhocFieldFilterTypes.Minimum, fieldsByPath, filterFields, field, false, true);
                            AdhocAddFilterField(app, level, "Max", "Days After ", AdhocFieldFilterTypes.Maximum, fieldsByPath, filterFields, field, false, true);
                        }
                        else if (field.Filter == AdhocFieldFilterTypes.MultipleValues)
                        {
                            AdhocAddFilterField(app, level, "", "", AdhocFieldFilterTypes.SingleValue, fieldsByPath, filterFields, field, true, false);
                        }

                        refN.SetLocalizedField("NewTitle", field.NewTitle);
                        refN.SetField("Position", field.UserPosition);
                        refN.SetLocalizedField("FilterPrompt", field.FilterPrompt);
                        refN.SetField("Format", field.Format);
                        refN.SetLocalizedField("ColumnGroupTitle", field.ColumnGroupTitle);
                        refN.SetField("MinimumWidth", field.MinWidth);
                        refN.SetField("StackField", field.Stack);
                        refN.SetField("Hide", field.Hide);
                        refN.SetEnumField("Alignment", "ObleRen.ReportDesigner.Level.AlignmentTypes." + field.Alignment.ToString());
                        refN.SetEnumField("HeaderAlignment", "ObleRen.ReportDesigner.Level.AlignmentTypes." + field.HeaderAlignment.ToString());
                        refN.SetField("Condition", field.Condition);
                        // The link and total-processing settings live on Rendition, so a field
                        // without a Rendition emits no ShowAsLink, LinkType or TotalProcessing.
                        if (field.Rendition != null)
                        {
                            CreateAdhocFormat(codeConfig, refN, "Rendition", field.Rendition);
                            if (field.Rendition.ShowAsLink)
                            {
                                refN.SetField("ShowAsLink", true);
                                refN.SetEnumField("LinkType", "ObleRen.ReportDesigner.Level.LinkTypes." + field.Rendition.LinkType.ToString());
                            }
                            refN.SetEnumField("TotalProcessing", "ObleRen.ReportDesigner.Level.TotalProcessingType." + field.Rendition.TotalProcessing.ToString());
                        }
                        // Each field reference Instance is registered with repLevels and added
                        // through a generated Add statement, which keeps the configured FieldRef
                        // order.
                        repLevels.References.Add(refN);
                        repLevels.AddStatement(repLevels.InternalInstanceName + ".Add(" + refN.InternalInstanceName + ")");
                    }
                }
                // This comes after the field loop so that it includes the clauses
                // AdhocAddFilterField appended to level.Condition. Moving it above the loop would
                // emit the condition without the filter clauses.
                a.SetField("Condition", level.Condition);
                a.References.Add(repLevels);
                a.SetEnumField("Fields", repLevels.InternalInstanceName + ".ToArray()");
                // Sub-levels recurse with the same lookups and the same filterFields list, so
                // filter prompts from every depth end up in one list, and each child gets
                // levelPath extended by its own ID.
                if (level.SubLevel != null)
                {
                    Instance repLevels001 = new Instance(codeConfig, "List<ObleRen.ReportDesigner.Level>");
                    foreach (AdhocReportConfigLevel subLevel in level.SubLevel)
                    {
                        Instance levelC = ExpandAdhocLevel(app, codeConfig, subLevel, fieldsByPath, filterFields, cTypeNameByFieldPath, levelPath.SubLevel(AdhocReportConfigLevel.Fields.ID, subLevel.ID));
                        repLevels001.References.Add(levelC);
                        repLevels001.AddStatement(repLevels001.InternalInstanceName + ".Add(" + levelC.InternalInstanceName + ")");
                    }
                    a.References.Add(repLevels001);
                    a.SetEnumField("SubLevel", repLevels001.InternalInstanceName + ".ToArray()");
                }
                return a;
            }

            /// <summary>
            /// Copies the chart settings one to one onto a ChartOptions Instance, converting
            /// HeightPercent to double.
            /// </summary>
            static Instance CreateChartOptions(Config config, AdhocReportConfigLevelChartOptions opt)
            {
                Instance ins = new Instance(config, typeof(ObleRen.ReportDesigner.ChartOptions));
                ins.SetField("ChartTitle", opt.ChartTitle);
                ins.SetField("YAxisTitle", opt.YAxisTitle);
                ins.SetField("YAxisFormat", opt.YAxisFormat);
                ins.SetField("HeightPercent", (double)opt.HeightPercent);
                ins.SetField("SmoothLines", opt.SmoothLines);
                ins.SetField("Thickness", opt.Thickness);
                ins.SetField("ShowDataPoints", opt.ShowDataPoints);
                ins.SetField("ShowChartShadow", opt.ShowChartShadow);
                ins.SetField("ShowLineShadow", opt.ShowLineShadow);

                return ins;
            }

            /// <summary>
            /// Builds a Coloring Instance from the border and grid flags plus up to thirteen
            /// colours, each set only when its string is non-empty.
            /// </summary>
            static Instance CreateColoring(Config config, AdhocReportConfigLevelColoring col)
            {
                Instance ins = new Instance(config, typeof(ObleRen.ReportDesigner.Coloring));
                ins.SetField("ShowBorder", col.ShowBorder);
                ins.SetField("HorizGridLines", col.HorizGridLines);
                ins.SetField("VerticalGridLines", col.VerticalGridLines);
                if (!String.IsNullOrEmpty(col.GridColor))
                {
                    // Each colour is emitted as a generated expression. Trim('#') strips '#' from
                    // both ends and "0x0" is prefixed to form a hex literal. For example,
                    // "#FF8000" gives FromArgb(0x0FF8000), whose alpha byte is 0, and the outer
                    // FromArgb(255, ...) makes it fully opaque with the same red, green and blue.
                    ins.SetEnumField("GridColor", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.GridColor.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.BackColor))
                {
                    ins.SetEnumField("BackColor", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.BackColor.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.BandColor))
                {
                    ins.SetEnumField("BandColor", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.BandColor.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.HeaderColor))
                {
                    ins.SetEnumField("HeaderColor", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.HeaderColor.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.TextColor))
                {
                    ins.SetEnumField("TextColor", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.TextColor.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.ChartColor1))
                {
                    ins.SetEnumField("ChartColor1", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.ChartColor1.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.ChartColor2))
                {
                    ins.SetEnumField("ChartColor2", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.ChartColor2.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.ChartColor3))
                {
                    ins.SetEnumField("ChartColor3", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.ChartColor3.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.ChartColor4))
                {
                    ins.SetEnumField("ChartColor4", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.ChartColor4.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.ChartColor5))
                {
                    ins.SetEnumField("ChartColor5", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.ChartColor5.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.ChartColor6))
                {
                    ins.SetEnumField("ChartColor6", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.ChartColor6.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.ChartColor7))
                {
                    ins.SetEnumField("ChartColor7", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.ChartColor7.Trim('#') + "))");
                }
                if (!String.IsNullOrEmpty(col.ChartColor8))
                {
                    ins.SetEnumField("ChartColor8", "System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x0" + col.ChartColor8.Trim('#') + "))");
                }
                return ins;
            }

            /// <summary>
            /// Adds one prompt field and one condition clause for a filtered field reference. The
            /// prompt copies the referenced field's type (integer for relative dates), title,
            /// dropdown list, foreign link and advanced settings, is never mandatory, and has
            /// fieldPrefix put in front of its name. filterFields gets it only when no field of
            /// that name is already there, but the clause is appended in every case, so repeated
            /// names share one prompt value.
            /// </summary>
            private static void AdhocAddFilterField(AppObjects app, AdhocReportConfigLevel level, string fieldPrefix, string titlePrefix, AdhocFieldFilterTypes filterType,
                Dictionary<string, FieldDefinition> fieldsByPath, List<FieldDefinition> filterFields, AdhocReportConfigLevelFieldRef field, bool sequence, bool relativeDate)
            {
                // A fresh CodeGen bound to app is used only to create the new FieldDefinition
                // through NewField and SetFieldTitle.
                CodeGen localGen = new CodeGen();
                localGen.App = app;
                // field.Reference must resolve in fieldsByPath; an absent key makes the dictionary
                // indexer throw KeyNotFoundException, not ApplicationException.
                FieldDefinition refField = fieldsByPath[ZenriNex.Schema.GetForeignLinkFieldPath(field.Reference)];
                // The relative-date filters need to be (possibly-negative) integer numbers.
                DataTypes filterFieldDataType = relativeDate ? DataTypes.IntegerNumber : refField.DataType;
                FieldDefinition filterNameField = localGen.SetFieldTitle(localGen.NewField(refField.Name, filterFieldDataType),
                    refField.Title);
                // internalName keeps the unprefixed name and is the prompt fallback when neither
                // FilterPrompt nor the field's title is set.
                string internalName = filterNameField.Name;
                filterNameField.Name = fieldPrefix + filterNameField.Name;

                string filterPrompt = field.FilterPrompt;
                if (String.IsNullOrEmpty(filterPrompt))
                {
                    filterPrompt = String.IsNullOrEmpty(filterNameField.Title) ? internalName : filterNameField.Title;
                }
                filterNameField.DropdownList = refField.DropdownList;
                if (refField.DefaultValue != null && !refField.DefaultValue.StartsWith("=")) // don't copy date functions( or formulas) as default values to user prompt
                {
                    filterNameField.DefaultValue = refField.DefaultValue;
                }
                filterNameField.ForeignLink = refField.ForeignLink;
                // Title is the prompt followed by the title prefix in parentheses, so prompt
                // "Amount" with "Minimum " gives "Amount (Minimum )"; an empty prefix leaves the
                // prompt unchanged.
                filterNameField.Title = filterPrompt + (String.IsNullOrEmpty(titlePrefix) ? "" : " (" + titlePrefix + ")");
                filterNameField.IsMandatory = false;
                if (refField.Advanced != null)
                {
                    filterNameField.Advanced = refField.Advanced;
                }
                if (sequence)
                {
                    filterNameField.ListType = SequenceTypes.ShortList;
                }
                // The duplicate check compares names exactly and case-sensitively across the whole
                // list.
                bool found = false;
                foreach (FieldDefinition chkfld in filterFields)
                {
                    if (chkfld.Name == filterNameField.Name)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    filterFields.Add(filterNameField);
                }
                // Clauses are joined with ", ": a null or empty condition starts as "", and
                // otherwise ", " goes before the new clause.
                if (String.IsNullOrEmpty(level.Condition))
                {
                    level.Condition = "";
                }
                else
                {
                    level.Condition = level.Condition + ", ";
                }

                // Maximum uses "<=", Minimum uses ">=", and any other filter type uses "=".
                string operatorT = " = ";
                if (filterType == AdhocFieldFilterTypes.Maximum)
                {
                    operatorT = " <= ";
                }
                else if (filterType == AdhocFieldFilterTypes.Minimum)
                {
                    operatorT = " >= ";
                }

                // Relative dates are measured from NOW: the Minimum bound subtracts the day count
                // and the Maximum bound adds it, as in "Due >= % NOW - MinDue%".
                if (relativeDate)
                {
                    if (filterType == AdhocFieldFilterTypes.Minimum)
                    {
                        level.Condition = level.Condition + refField.Name + operatorT + "% NOW - " + filterNameField.Name + "%";
                    }
                    else
                    {
                        level.Condition = level.Condition + refField.Name + operatorT + "% NOW + " + filterNameField.Name + "%";
                    }
                }
                else
                {
                    level.Condition = level.Condition + refField.Name + operatorT + "%" + filterNameField.Name + "%";
                }
            }

            /// <summary>
            /// CreateAdhocFormat
            /// </summary>
            static void CreateAdhocFormat(Config codeConfig, Instance repLevel, string fieldName, FieldFormatting fieldFormatting)
            {
                // Builds a Formatting Instance from fieldFormatting and sets it on repLevel under
                // fieldName. This is how levels (DefaultRendition, TitleRendition) and field
                // references (Rendition) both get formatting. ShowAsSimpleText maps to
                // ForceSimple.
                Instance print = new Instance(codeConfig, typeof(ObleRen.ReportDesigner.FieldRef.Formatting));
                print.SetField("ShowTitle", fieldFormatting.ShowTitle);
                print.SetField("FontSizeEm", fieldFormatting.FontSizeEm);
                print.SetField("FontBold", fieldFormatting.FontBold);
                print.SetField("FontItalics", fieldFormatting.FontItalics);
                print.SetField("FontSmallCaps", fieldFormatting.FontSmallCaps);
                print.SetField("FontUnderline", fieldFormatting.FontUnderline);
                print.SetField("FontColor", fieldFormatting.FontColor);
                print.SetField("FontName", fieldFormatting.FontName);
                print.SetField("LineHeight", fieldFormatting.LineHeight);
                print.SetField("XPadding", fieldFormatting.XPadding);
                print.SetField("YPadding", fieldFormatting.YPadding);
                print.SetField("ShowAsImage", fieldFormatting.ShowAsImage);
                print.SetField("ForceSimple", fieldFormatting.ShowAsSimpleText);
                print.SetField("ImageWidth", fieldFormatting.ImageWidth);
                repLevel.SetField(fieldName, print);
            }

            /// <summary>
            /// Appends to ins one generated block that registers the report with the host workspace
            /// and sets role and list options on the returned object, then adds ins to instances.
            /// isContextual selects AddTypeService, which also takes the escaped condition and
            /// isPrimary, instead of AddGlobalService.
            /// </summary>
            private static void AddReportInstance(BribeNia.DbFramework.Schema.Application app, List<Instance> instances, string ctypeName, bool isContextual, string name, string title, Instance ins, string condition, bool isPrimary, string smallIcon, object reportConfig)
            {
                string cmd = null;
                string secondParams = "";
                if (isContextual)
                {
                    cmd = "AddTypeService";
                    // The contextual call passes URI, type, title, name, false, condition,
                    // isPrimary, false, "" and icon; the global call passes the same list without
                    // the condition and isPrimary.
                    secondParams = ", \"" + ActionsGen.SafeForCode(condition) + "\", " + (isPrimary ? "true" : "false") + ", false, \"\"";
                }
                else
                {
                    cmd = "AddGlobalService";
                    secondParams = ", false, \"\"";
                }

                string requiredRoles = "";
                // reportConfig is typed as object, and only an AdhocReportConfig adds roles or the
                // list flag; anything else, or null, leaves requiredRoles empty.
                AdhocReportConfig reportConfigPart = reportConfig as AdhocReportConfig;
                
                if (reportConfigPart != null && reportConfigPart.RequiredRoles != null)
                {
                    // Role IDs are concatenated, each followed by "|", so IDs A and B give "A|B|".
                    // The same string is set on whichever of ImportExporter or TypeServices.Report
                    // the returned object turns out to be.
                    string roles = "";
                    foreach (AdhocReportConfigRequiredRoles roleItem in reportConfigPart.RequiredRoles)
                    {
                        roles = roles + ConvertToID(ZenriNex.Schema.GetForeignLinkFieldDisplay(roleItem.Role)) + "|";
                    }
                    requiredRoles = "if (p is ObleRen.Workspace.ProjectConfig.ImportExporter) ((ObleRen.Workspace.ProjectConfig.ImportExporter)p).RequiredRoles = \"" + roles +
                        "\";" +
                        "if (p is TypeServices.Report) ((TypeServices.Report)p).RequiredRoles = \"" + roles + "\";";
                }

                // ReportOn List sets ForList = true for either object type, whether or not any
                // roles are set.
                if (reportConfigPart != null && reportConfigPart.ReportOn == AdhocReportConfigReportOn_DD.List)
                {
                    requiredRoles += "if (p is ObleRen.Workspace.ProjectConfig.ImportExporter) ((ObleRen.Workspace.ProjectConfig.ImportExporter)p).ForList = true; " +
                        "if (p is TypeServices.Report) ((TypeServices.Report)p).ForList = true; ";
                }
                // The block is wrapped in braces so its local p stays scoped to this statement. A
                // null smallIcon becomes the literal null; otherwise it is emitted as a quoted
                // string.
                ins.AddStatement(
                    "{ object p = (((ObleRen.Workspace)host)." + cmd + "(\"" + app.Model.URI + "\", \"" + ctypeName + "\", " + ins.GetLocalString(title) +
                    ", \"" + name + "\", false " + secondParams + ", " + (smallIcon == null ? "null" : " \"" + smallIcon + "\"") + ")); " +
                    requiredRoles +
                    "}");
                instances.Add(ins);
            }

            /// <summary>
            /// CreateReportInstance
            /// </summary>
            private static Instance CreateReportInstance(bool allowPdf, AppObjects appObj, Config codeConfig, string name, string title, bool isContextual, string ctypeName, ReportConfig config, Dictionary<string, string> cTypeNameByFieldPath)
            {
                // Creates the ReportsCtl Instance with fixed defaults, then lets config override
                // Version2 (as the inverse of AllowDbfScript) and choose the schema. RootPath is
                // config.QueryPath when set, else "/", and OutputAsPdf follows allowPdf.
                Instance ins = new Instance(codeConfig, typeof(ObleRen.ReportsCtl));
                ins.SetField("Name", name);
                ins.SetField("ShowLocation", false);
                ins.SetField("DataSource", "SqlAdapter");
                ins.SetField("ShowSort", false);
                ins.SetField("Version2", true);
                ins.SetLocalizedField("UIName", title);
                ins.SetField("RootPath", config != null && !String.IsNullOrEmpty(config.QueryPath) ? config.QueryPath : "/");
                ins.SetField("OutputAsPdf", allowPdf);
                ins.SetField("ShowFilter", false);
                if (config != null)
                {
                    ins.SetField("Version2", !config.AllowDbfScript);
                    // With a translator action, the schema comes from that function's .NET
                    // configuration: its input complex type when the input is editable, its output
                    // complex type otherwise, and a configured InputType overrides both.
                    // DownloadAll is turned off only in this case.
                    if (!String.IsNullOrEmpty(config.TranslatorAction))
                    {
                        CodeModuleFunctionPath repPath = ZenriNex.Schema.GetForeignLinkFieldPath<BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionPath>(config.TranslatorAction);
                        CodeModuleFunctionDotNetConfiguration cmConfig =
                            appObj.Queries.SqlDatabase.SelectSingleCodeModuleFunctionDotNetConfiguration(repPath.DotNetConfiguration());
                        ins.SetField("DownloadAll", false);

                        string schemaComplexTypeName = null;
                        if (config.EditableInput)
                        {
                            schemaComplexTypeName = cmConfig.InputSchemaComplexType;
                        }
                        else
                        {
                            schemaComplexTypeName = cmConfig.OutputSchemaComplexType;
                        }
                        if (!String.IsNullOrEmpty(config.InputType))
                        {
                            schemaComplexTypeName = cTypeNameByFieldPath[ZenriNex.Schema.GetForeignLinkFieldPath(config.InputType)];
                        }
                        ins.SetField("Schema", "Model.Schema.ElementDefinitions!" + schemaComplexTypeName);
                    }
                    else if (String.IsNullOrEmpty(config.InputType))
                    {
                        if (!isContextual)
                        {
                            throw new ApplicationException("The top-level report '" + title + "' has no input type specified");
                        }
                        ins.SetField("Schema", "Model.Schema.ElementDefinitions!" + ctypeName);
                    }
                    else
                    {
                        // InputType must be a key of cTypeNameByFieldPath, or the indexer throws.
                        // Reassigning ctypeName changes only this method's copy, so the caller's
                        // value stays the same.
                        ctypeName = cTypeNameByFieldPath[ZenriNex.Schema.GetForeignLinkFieldPath(config.InputType)];
                        ins.SetField("Schema", "Model.Schema.ElementDefinitions!" + ctypeName);
                    }
                    ins.SetField("EditInput", config.EditableInput);
                }

                // Without config, EditInput is set to false explicitly and the defaults above
                // stand, including RootPath "/" and no Schema.
                if (config == null)
                {
                    ins.SetField("EditInput", false);
                }
                return ins;
            }

        }
    }
}
