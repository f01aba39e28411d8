using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;

namespace DbfCode
{
    public partial class CodeGen
    {
        /// <summary>
        /// One code adapter per .Net plugin of the application, named "Code_" and the plugin's
        /// name, which is how business rules and actions refer to its methods
        /// (Code_Plugin.SelectedMethods.Method). The plugin's dll is written into the
        /// application's folder and the adapter lists every method that was imported with it.
        /// </summary>
        public class CodeAdapterGen
        {
            public static Instance[] CreateCodeAdapter(Config config, string pathOfAppFiles, AppObjects App, ApplicationPath path, Application app)
            {
                if (app.Plugin == null || app.Plugin.Count == 0)
                    return null;

                List<Instance> adapters = new List<Instance>();

                foreach (CodeModule plugin in app.Plugin)
                {
                    if (plugin.ModuleType != CodeModuleModuleType_DD.DotNetModule)
                        continue;

                    CodeModule.QueryRequest request = new CodeModule.QueryRequest();
                    request.DownloadFileData = true;
                    CodeModule module = App.Queries.SqlDatabase.SelectSingleCodeModule(path.Plugin(CodeModule.Fields.ID, plugin.ID).GetPath(), request);
                    if (module == null || module.Module == null)
                        continue;

                    string fileName = Path.GetFileName(module.Module.FileName);
                    File.WriteAllBytes(Path.Combine(pathOfAppFiles, fileName), module.Module.Bytes);

                    Instance adapter = new Instance(config, typeof(ObleRen.CodeAdapter));
                    adapter.SetField("Name", "Code_" + module.Name);
                    adapter.SetField("AssemblyFile", fileName);
                    adapter.SetField("SchemaUri", app.Model.URI);

                    Instance methods = new Instance(config, typeof(ArrayList));
                    if (module.Function != null)
                        AddMethods(config, methods, module.Function);
                    adapter.References.Add(methods);
                    adapter.SetEnumField("SelectedMethods", methods.InternalInstanceName);

                    adapters.Add(adapter);
                }

                return adapters.ToArray();
            }

            /// <summary>
            /// Adds a selected method for every function that holds a .Net configuration, going
            /// through the class groups into their sub functions.
            /// </summary>
            private static void AddMethods(Config config, Instance methods, CodeModuleFunctionSequence functions)
            {
                foreach (CodeModuleFunction f in functions)
                {
                    CodeModuleFunctionDotNetConfiguration dn = f.DotNetConfiguration;
                    if (dn != null && !string.IsNullOrEmpty(dn.MethodName))
                    {
                        Type methodClass = typeof(ObleRen.SelectedMethodAction);
                        string methodType = "Action";
                        switch (f.ActionType)
                        {
                            case ActionTypes.Calculator:
                                methodClass = typeof(ObleRen.SelectedMethodCalculator);
                                methodType = "Calculator";
                                break;
                            case ActionTypes.Query:
                                methodClass = typeof(ObleRen.SelectedMethodQuery);
                                methodType = "Query";
                                break;
                            case ActionTypes.Verb:
                                methodClass = typeof(ObleRen.SelectedMethodVerb);
                                methodType = "Verb";
                                break;
                            case ActionTypes.Exporter:
                            case ActionTypes.Importer:
                                methodClass = typeof(ObleRen.SelectedMethodExporter);
                                methodType = f.ActionType.ToString();
                                break;
                            case ActionTypes.RecordLayoutService:
                                methodClass = typeof(ObleRen.SelectedMethodFieldLayoutService);
                                methodType = "FieldLayoutService";
                                break;
                            case ActionTypes.NodePreparer:
                                methodClass = typeof(ObleRen.SelectedMethodPrepareNode);
                                methodType = "PrepareNode";
                                break;
                            case ActionTypes.ExternalDataSource:
                                methodClass = typeof(ObleRen.SelectedMethodExternalDataSource);
                                methodType = "ExternalDataSource";
                                break;
                            case ActionTypes.GenericDataService:
                                methodClass = typeof(ObleRen.SelectedMethodGenericDataService);
                                methodType = "GenericDataService";
                                break;
                        }

                        Instance m = new Instance(config, methodClass);
                        m.SetEnumField("Type", "ObleRen.SelectedMethod.MethodType." + methodType);
                        m.SetField("Namespace", dn.Namespace);
                        m.SetField("TypeName", dn.TypeName);
                        m.SetField("MethodName", dn.MethodName);
                        m.SetField("Signature", dn.Signature);
                        if (typeof(ObleRen.SelectedMethodAction).IsAssignableFrom(methodClass))
                        {
                            m.SetField("InputSchemaUri", dn.InputSchemaUri);
                            m.SetField("InputSchemaComplexType", dn.InputSchemaComplexType);
                            m.SetField("SupportsWarnings", dn.SupportsWarnings);
                            m.SetField("HasNodeAsParam", dn.HasNodeAsParam);
                            m.SetField("HasPathParam", dn.HasPathParam);
                        }
                        if (methodClass == typeof(ObleRen.SelectedMethodCalculator) || methodClass == typeof(ObleRen.SelectedMethodQuery))
                        {
                            m.SetField("OutputSchemaUri", dn.OutputSchemaUri);
                            m.SetField("OutputSchemaComplexType", dn.OutputSchemaComplexType);
                        }
                        methods.References.Add(m);
                        methods.Call("Add", m.InternalInstanceName);
                    }

                    if (f.SubFunctions != null)
                        AddMethods(config, methods, f.SubFunctions);
                }
            }
        }
    }
}
