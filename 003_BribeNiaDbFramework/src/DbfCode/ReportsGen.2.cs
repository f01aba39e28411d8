using System;
using System.Collections;
using System.Collections.Generic;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using ReportConfig = BribeNia.DbFramework.Schema.ReportConfig;
using static BribeNia.DbFramework.Schema.PathBuilder;

namespace DbfCode
{
    public partial class CodeGen
    {
        public partial class ReportsGen
        {
            /// <summary>
            /// Creates one report control per report of the application: the file based reports
            /// (ReportConfig) and the QuickReports (AdhocReportConfig), both the application wide
            /// ones and those of each type in the model. Each is registered with the workspace by
            /// AddReportInstance and added to reports. The filter prompts of a QuickReport become
            /// a new input type of the model ("BL__" and the report's name), so the schema made
            /// after this call contains it.
            /// </summary>
            public static void CreateReports(bool allowPdf, Config config, AppObjects App, SchemaCodeGen sGen, ApplicationPath path, Application app,
                List<Instance> reports, ApplicationServer server, Dictionary<string, FieldDefinition> fieldsByFieldPath,
                Dictionary<string, string> cTypeNameByFieldPath, Hashtable installedModules)
            {
                Dictionary<string, List<ReportConfig>> lookup = new Dictionary<string, List<ReportConfig>>();
                Dictionary<string, List<AdhocReportConfig>> quickRepLookup = new Dictionary<string, List<AdhocReportConfig>>();

                CollectGlobalReports(App, app, path, lookup, quickRepLookup);
                if (app.Model.Field != null)
                    CollectReports(App, sGen, path.Model(Model.Fields.ID, app.Model.ID).Field(), app.Model.Field, lookup, quickRepLookup);

                foreach (KeyValuePair<string, List<ReportConfig>> kvp in lookup)
                {
                    bool isContextual = kvp.Key != "";
                    foreach (ReportConfig rc in kvp.Value)
                    {
                        if (rc.RequiredModules != null && !sGen.CheckSelectedModule(rc.RequiredModules))
                            continue;

                        string name = ConvertToID(kvp.Key + "_" + rc.Title);
                        Instance ins = CreateReportInstance(allowPdf, App, config, name, rc.Title, isContextual, kvp.Key, rc, cTypeNameByFieldPath);
                        ins.SetField("ReportFile", WriteReportFile(app, server, rc));
                        if (!string.IsNullOrEmpty(rc.OutputFileExtensionOverride))
                            ins.SetField("ForceFileExtension", rc.OutputFileExtensionOverride);

                        if (rc.DefaultFilters != null && rc.DefaultFilters.Count > 0)
                        {
                            Instance filters = new Instance(config, "List<ObleRen.ReportsCtl.ReportFilterItem>");
                            foreach (ReportConfigDefaultFilters df in rc.DefaultFilters)
                            {
                                Instance item = new Instance(config, typeof(ObleRen.ReportsCtl.ReportFilterItem));
                                item.SetField("Field", ZenriNex.Schema.GetForeignLinkFieldDisplay(df.Field));
                                item.SetField("Operator", ConvertOperator(df.Operator));
                                item.SetField("Value", df.Value);
                                filters.References.Add(item);
                                filters.Call("Add", item.InternalInstanceName);
                            }
                            ins.References.Add(filters);
                            ins.SetEnumField("DefaultFilters", filters.InternalInstanceName + ".ToArray()");
                        }

                        AddReportInstance(app, reports, kvp.Key, isContextual, name, rc.Title, ins, rc.Condition, rc.IsPrimary, rc.Icon, rc);
                    }
                }

                foreach (KeyValuePair<string, List<AdhocReportConfig>> kvp in quickRepLookup)
                {
                    bool isContextual = kvp.Key != "";
                    string ctypeName = isContextual ? kvp.Key : RootName;
                    foreach (AdhocReportConfig qr in kvp.Value)
                    {
                        if (!qr.Enabled)
                            continue;
                        if (qr.RequiredModules != null && !sGen.CheckSelectedModule(qr.RequiredModules))
                            continue;

                        string name = ConvertToID(kvp.Key + "_" + qr.Title);
                        Instance ins = CreateReportInstance(allowPdf, App, config, name, qr.Title, isContextual, kvp.Key, null, cTypeNameByFieldPath);
                        ins.SetField("Schema", "Model.Schema.ElementDefinitions!" + ctypeName);

                        Instance report = new Instance(config, typeof(ObleRen.ReportDesigner.Report));
                        report.SetField("Enabled", true);
                        report.SetLocalizedField("Title", qr.Title);
                        report.SetField("ForceHTML", qr.ForceHTML);
                        if (qr.ForceFormat != AdhocReportConfigForceFormat_DD.Default)
                            report.SetEnumField("ForceFormat", "ObleRen.ReportDesigner.ForceFormatTypes." + qr.ForceFormat.ToString());
                        report.SetEnumField("PageOrientation", "ObleRen.ReportDesigner.PageOrientations." + qr.PageOrientation.ToString());
                        report.SetEnumField("PageType", "ObleRen.ReportDesigner.PageTypes." + qr.PageType.ToString());
                        report.SetField("ShowFooterPageNumbers", qr.FooterShowPages);
                        report.SetField("ShowFooterSkipFirstPage", qr.FooterSkipFirstPage);
                        report.SetField("ShowFooterText", string.IsNullOrEmpty(qr.FooterText) ? null : qr.FooterText);
                        if (qr.FooterImage != null)
                            report.SetField("ShowFooterImageFile", "Files\\" + WriteReportFooterImageFile(app, server, qr, qr.FooterImage));
                        report.SetField("MarginLeft", qr.MarginLeft);
                        report.SetField("MarginRight", qr.MarginRight);
                        report.SetField("MarginTop", qr.MarginTop);
                        report.SetField("MarginBottom", qr.MarginBottom);

                        List<FieldDefinition> filterFields = new List<FieldDefinition>();
                        Instance levels = new Instance(config, "List<ObleRen.ReportDesigner.Level>");
                        if (qr.Level != null)
                        {
                            AdhocReportConfigPath qrPath = new AdhocReportConfigPath().SetPath(qr.ExportData().Path);
                            foreach (AdhocReportConfigLevel level in qr.Level)
                            {
                                Instance levelIns = ExpandAdhocLevel(App, config, level, fieldsByFieldPath, filterFields, cTypeNameByFieldPath, qrPath.Level(AdhocReportConfigLevel.Fields.ID, level.ID));
                                levels.References.Add(levelIns);
                                levels.Call("Add", levelIns.InternalInstanceName);
                            }
                        }
                        report.References.Add(levels);
                        report.SetEnumField("Levels", levels.InternalInstanceName + ".ToArray()");

                        ins.SetField("AutoReport", report);

                        if (filterFields.Count > 0)
                        {
                            string filterTypeName = ActionInputPrefix + name;
                            FieldDefinition filterType = new FieldDefinition(App);
                            filterType.Name = filterTypeName;
                            filterType.Title = qr.Title;
                            filterType.ID = Guid.NewGuid().ToString();
                            filterType.DataType = DataTypes.NestedRecord;
                            filterType.ListType = SequenceTypes.SingleItem;
                            filterType.IsHidden = true;
                            filterType.SubType = new FieldDefinitionSequence(App);
                            foreach (FieldDefinition ff in filterFields)
                                filterType.SubType.Add(ff);
                            app.Model.Field.Add(filterType);

                            string filterPath = path.Model(Model.Fields.ID, app.Model.ID).Field(FieldDefinition.Fields.ID, filterType.ID).GetPath();
                            fieldsByFieldPath[filterPath] = filterType;
                            cTypeNameByFieldPath[filterPath] = filterTypeName;

                            Instance filterSchema = new Instance(config, typeof(ObleRen.ReportsCtl.FilterSchemaItem));
                            filterSchema.SetField("Schema", "Model.Schema.ElementDefinitions!" + filterTypeName);
                            Instance filterList = new Instance(config, "List<ObleRen.ReportsCtl.FilterSchemaItem>");
                            filterList.References.Add(filterSchema);
                            filterList.Call("Add", filterSchema.InternalInstanceName);
                            ins.References.Add(filterList);
                            ins.SetEnumField("FilterSchema", filterList.InternalInstanceName + ".ToArray()");
                            ins.SetField("ShowFilter", true);
                        }

                        AddReportInstance(app, reports, kvp.Key, isContextual, name, qr.Title, ins, qr.VisibleCondition, false, qr.Icon, qr);
                    }
                }
            }
        }
    }
}
