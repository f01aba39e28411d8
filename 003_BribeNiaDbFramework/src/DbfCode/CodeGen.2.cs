/*
 * Publishes an application definition to one of its target servers, ending with a generated C#
 * source file and a prepared deployment folder. It loads the whole application tree, picks the
 * server, and fills the server folder with binaries, ASP.NET support files and a Files folder. It
 * refreshes the services plugin when needed. It then runs the schema, preprocessor, report,
 * tutorial, project-config, adapter, action and business-rule generators, which all write into
 * shared CodeBuilder objects and the per-run collections held on this CodeGen. Those lines are
 * assembled into construction.cs with the config and delayed copies. Afterwards it raises the
 * build number, records a change log entry and reports the URL. IO failures ask the caller to
 * retry, and other failures get a link to the offending item appended to the message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using BribeNia.DbFramework;
using ObleRen;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
using System.Drawing;
using System.Threading;
using System.Collections;

namespace DbfCode {
    public partial class CodeGen {

        /// <summary>
        /// Runs one publish attempt. retry comes back true only when an IOException (direct or one
        /// level inner) occurs, retryCount after incrementing is still below 2, the application was
        /// loaded, and it is not named "DbFramework". The caller then calls again with the same
        /// retryCount. For example, the first IOException moves retryCount from 0 to 1 and retries,
        /// while a second one moves it to 2 and the error is thrown instead. isPatch is only passed
        /// through to both CreateSchema calls.
        /// </summary>
        internal void InternalPublishApplication(ApplicationPath path, ActionInputTypesPublishConfig pubConfig, out bool retry, ref int retryCount, bool isPatch)
        {

            // Cleared first so that any Tag the catch block turns into a link was set during this
            // publish, not left over from an earlier action.
            Utility.ActionSender.Tag = null;
            retry = false;
            // Declared outside the try because the catch block needs app for the retry test and
            // both config paths for ForceServerRestart; the paths stay null if failure happens
            // before a server is chosen.
            Application app = null;
            string appConfigPath = null;
            string webConfigPath = null;
            try
            {
                // These collections live on the CodeGen instance and survive between publishes, so
                // they are reset here before being handed by reference to SchemaCodeGen and the
                // business rules generator.
                tagDatabaseFields.Clear();
                tagDocumentFields.Clear();
                tagDocumentTagFields.Clear();
                installedModules.Clear();
                this.notifiesByFieldPath = new DupDictionary<string, ZenriNex.Schema.ComplexType.Notification>();
                LocalID = 1;

                CodeGen.Config config = new Config();

                Status("Initializing", 5);

                // A deep query with long lists transferred unfiltered, so the entire application
                // tree (models, servers, plugins, languages and so on) arrives in one object.
                Application.QueryRequest appQuery = new Application.QueryRequest();
                appQuery.IsDeepQuery = true;
                appQuery.DeepQueryConfig = new ZenriNex.Synchronizer.TransferConfig();
                appQuery.DeepQueryConfig.TransferLongListsWithoutFilters = true;

                // GetTotalMemory(true) forces a collection, so the difference after the select
                // approximates the memory kept by the loaded application; it is only traced.
                long oldMem = GC.GetTotalMemory(true);
                Status("Loading application data", 10);
                app = App.Queries.SqlDatabase.SelectSingleApplication(path, appQuery);
                long newMem = GC.GetTotalMemory(true);
                App.Host.DebugTrace("DBF Publish", "Memory used in retrieve: " + (newMem - oldMem).ToString("#,##0"));

                Status("Analyzing application data", 20);

                if (app.Server == null)
                    throw new ApplicationException("No Servers are defined for this application. Cannot publish without a target server.");

                ApplicationServer server = null;
                // The last matching server wins. With no server named in pubConfig, any
                // Development server matches, so two Development servers select the second. With a
                // server named, its foreign-link display text must equal the server Name.
                foreach (ApplicationServer s in app.Server)
                {
                    if (string.IsNullOrEmpty(pubConfig.Server) && s.TargetType == DeploymentType.Development)
                        server = s;
                    if (!string.IsNullOrEmpty(pubConfig.Server) && Schema.GetForeignLinkFieldDisplay(pubConfig.Server) == s.Name)
                        server = s;
                }

                if (server == null)
                    throw new ApplicationException("The specified target server type is not defined in the Application's Server list.");


                // The %APPSPATH% token is replaced with the folder two levels above the host app
                // path; for an app path of C:\X\Y\bin this gives C:\X.
                string fullBinPath = Path.GetFullPath(Path.Combine(App.Host.GetAppPath(), "..\\.."));

                // This rewrites PathOfAppFiles on the server object itself, so every later path
                // built from it, including the two config paths, uses the substituted folder.
                server.PathOfAppFiles = server.PathOfAppFiles.Replace("%APPSPATH%",fullBinPath);
                appConfigPath = Path.Combine(server.PathOfAppFiles, "app.ini");
                webConfigPath = Path.Combine(server.PathOfAppFiles, "web.config");
                // Collects entries from CopyFiles and FileCopy during the publish and is handed to
                // CreateOutputFiles at the end.
                List<DelayedCopyFile> delayedCopy = new List<DelayedCopyFile>();

                // The inner catch only rethrows IOException unchanged, so all failures still reach
                // the outer catch with their original type.
                try
                {
                    // The override replaces app.Name in memory, so the IIS registration, services
                    // checks, display URL and app.ini all use the overridden name.
                    if (!string.IsNullOrEmpty(server.OverrideAppName))
                        app.Name = server.OverrideAppName;

                    #region Check for Style/Logo overrides

                    // Server-level style overrides are applied to the in-memory application before
                    // generation; the color processing runs after both back colors are set so it
                    // sees the overridden values.
                    if (server.Advanced != null)
                    {
                        if (!string.IsNullOrEmpty(server.Advanced.BackColor1))
                            app.BackColor = server.Advanced.BackColor1;

                        if (!string.IsNullOrEmpty(server.Advanced.BackColor2))
                            app.BackColor2 = server.Advanced.BackColor2;

                        DbfSupport support = new DbfSupport();
                        support.App = App;
                        support.InternalProcessApplicationColors(app);

                        if (server.Advanced.OverrideLogo != null)
                            app.LogoFile = server.Advanced.OverrideLogo;
                    }

                    #endregion
                    
                    
                    // The IIS application is registered only when the target folder did not exist
                    // before this publish and the workspace runs in a hosted environment.
                    bool didcreate = false;

                    if (!Directory.Exists(server.PathOfAppFiles))
                    {
                        Directory.CreateDirectory(server.PathOfAppFiles);
                        didcreate = true;
                    }

                    if (didcreate && ((Workspace)App.Host).ProjConfig.RunsInHostedEnvironment)
                        UpdateIISApplication(app.Name, server);


                    // Binaries come from the bin folder beside the app path, or from three levels
                    // up when that folder is missing.
                    string binpath = Path.GetFullPath(Path.Combine(App.Host.GetAppPath(), "..\\bin"));
                    string targetBin = Path.Combine(server.PathOfAppFiles, "bin");
                    // On ASP the target bin folder is created; on other platforms binaries are
                    // copied only if the target already has a bin folder.
                    if (Platform.Instance.IsAsp && !Directory.Exists(targetBin))
                        Directory.CreateDirectory(targetBin);

                    if (Directory.Exists(targetBin))
                    {
                        if (!Directory.Exists(binpath))
                        {
                            binpath = Path.GetFullPath(Path.Combine(App.Host.GetAppPath(), "..\\..\\..\\"));
                        }
                        // Both DLLs and PDBs are copied, each call with its own empty Hashtable.
                        CopyFiles(App.Host, binpath, targetBin, "*.dll", new Hashtable(), delayedCopy);
                        CopyFiles(App.Host, binpath, targetBin, "*.pdb", new Hashtable(), delayedCopy);
                    }

                    // For ASP targets the listed App_Code files are copied only when present in
                    // the source, while web.config and default.aspx are always copied with
                    // overwrite on.
                    if (Platform.Instance.IsAsp)
                    {
                        if (!Directory.Exists(targetBin))
                            Directory.CreateDirectory(targetBin);

                        string appCodePath = Path.GetFullPath(Path.Combine(App.Host.GetAppPath(), "..\\App_Code"));
                        string targetCodePath = Path.Combine(server.PathOfAppFiles, "App_Code");
                        if (!Directory.Exists(targetCodePath))
                            Directory.CreateDirectory(targetCodePath);
                        string[] pathfiles = new string[] {"celappinit.cs", "default.aspx.cs", "default.aspx.designer.cs", "mainhandler.ashx", "mainhandler.ashx.cs" };
                        foreach (string pathfile in pathfiles)
                        {
                            string pathandfile = Path.Combine(appCodePath, pathfile);
                            if (File.Exists(pathandfile))
                                FileCopy(Path.Combine(appCodePath, pathfile), Path.Combine(server.PathOfAppFiles, "App_Code\\" + pathfile), true, delayedCopy);
                            
                        }

                        FileCopy(Path.GetFullPath(Path.Combine(App.Host.GetAppPath(), "..\\web.config")), Path.Combine(server.PathOfAppFiles, "web.config"), true, delayedCopy);
                        FileCopy(Path.GetFullPath(Path.Combine(App.Host.GetAppPath(), "..\\default.aspx")), Path.Combine(server.PathOfAppFiles, "default.aspx"), true, delayedCopy);

                    }

                    // The Files folder later receives the favicon, core files and templates, and
                    // has roun*.jpg files removed from it.
                    if (!Directory.Exists(Path.Combine(server.PathOfAppFiles, "Files")))
                        Directory.CreateDirectory(Path.Combine(server.PathOfAppFiles, "Files"));

                    // Marks each selected module by the display text of its link; the indexer
                    // makes repeated modules harmless.
                    if (server.SelectedModules != null)
                    {
                        foreach (ApplicationServerSelectedModules module in server.SelectedModules)
                            installedModules[Schema.GetForeignLinkFieldDisplay(module.Module)] = true;
                    }
                    Model defaultModel = app.Model;

                    // incServices starts true and turns false only when the plugin list is
                    // non-empty, the services file path is found and an "AlleRix" plugin exists,
                    // and either the application is "DbFramework" or the stored size equals the
                    // file length. For example, 120000 against 120000 skips the update, while
                    // 120000 against 121000 resubmits. An application with no plugins always
                    // submits the file.
                    bool incServices = true;

                    if (app.Plugin != null && app.Plugin.Count > 0)
                    {
                        CodeModule module = app.Plugin.Find(CodeModule.Fields.Name, "AlleRix");
                        string servicesFile = GetAlleRixFile(server, "dll", false);

                        App.Host.DebugTrace("Publish", "Found a services plugin, checking DBF version of file at " + servicesFile);
                        if (servicesFile != null)
                        {
                            FileInfo fInfo = new FileInfo(servicesFile);
                            if (fInfo != null && module != null)
                            {
                                if (app.Name == "DbFramework")
                                {
                                    incServices = false;
                                }
                                if (module.Size == fInfo.Length)
                                {
                                    App.Host.DebugTrace("Publish", "Sizes are the same: " + module.Size.ToString() + " vs " + fInfo.Length);
                                    incServices = false;
                                }
                                else
                                    App.Host.DebugTrace("Publish", "Target file is a different size, updating (" + module.Size.ToString() + " vs " + fInfo.Length + ")");
                            }
                            else
                                App.Host.DebugTrace("Publish", "Target file not there");
                        }
                    }

                    if (incServices)
                    {
                        App.Host.DebugTrace("Publish", "-- Adding new services plugin / updating");
                        Status("Updating services", 25);
                        string servicesFile = GetAlleRixFile(server, "dll", false);
                        App.Host.DebugTrace("Publish", "Source services file at " + servicesFile);
                        // The file bytes are submitted as a code module; the last argument is
                        // false only for an application named "Tracker".
                        byte[] content = File.ReadAllBytes(servicesFile);
                        FileData data = new FileData();
                        data.Bytes = content;
                        data.FileName = "AlleRix.dll";
                        data.ContentType = "text/plain";
                        DbfSupport support = new DbfSupport();
                        support.App = App;

                        support.InternalSubmitDotNetCodeModule(path, new ActionInputTypesSubmitCodeModule(App) { DllFile = data }, app.Name != "Tracker");

                        App.Host.DebugTrace("Publish", "Finished updating services file");
                        // After submission the plugin list is reloaded with a deep query so
                        // app.Plugin reflects the module just stored.
                        CodeModule.QueryRequest queryRequest = new CodeModule.QueryRequest();

                        queryRequest.DeepQuery(new ZenriNex.Schema.ComplexType[0]);
                        queryRequest.DeepQueryConfig.TransferLongListsWithoutFilters = true;
                        queryRequest.DeepQueryConfig.TransferShortListsWithoutFilters = true;

                        app.Plugin = App.Queries.SqlDatabase.SelectCodeModule(path.Plugin().GetPath(), queryRequest);
                    }

                    Status("Analyzing application data", 30);

                    // SchemaCodeGen shares the installed modules, tag collections, notification
                    // map and target-path dictionary by reference, so entries added by the
                    // preprocessor passes are visible to schema creation.
                    SchemaCodeGen sGen = new SchemaCodeGen(config);
                    sGen.codeGen = this;
                    sGen.InstalledModules = installedModules;
                    CodeBuilder builder = new CodeBuilder();

                    #region Language Support

                    // Maps each CultureID to its Title for the SupportedLanguages lines emitted
                    // into CreateProjectConfig; a repeated CultureID makes Add throw.
                    Dictionary<string, string> nobleLanguages = new Dictionary<string, string>();
                    if (app.Languages != null)
                    {
                        foreach (ApplicationLanguages lang in app.Languages)
                        {
                            Instance.LangID nobleLang = new Instance.LangID();
                            nobleLang.ID = lang.CultureID;
                            // The dialect is the text after the first dash: "es-MX" gives "MX",
                            // while "zh-Hant-TW" gives "Hant".
                            if (!lang.CultureID.Contains("-"))
                                throw new ApplicationException("Invalid language code: The culture ID must be in the format of language, a dash, and the dialect. eg. es-MX");
                            nobleLang.Dialect = lang.CultureID.Split('-')[1];
                            Dictionary<string, string> dict = new Dictionary<string, string>();
                            dict = this.LoadLanguageFile(path, lang.ID);
                            config.Languages.Add(nobleLang, dict);
                            nobleLanguages.Add(lang.CultureID, lang.Title);
                        }
                    }

                    #endregion

                    // Passed by ref to both CreateSchema calls so the reference counter continues
                    // from the first run into the second.
                    int lastRef = 0;
                    sGen.Target = server;
                    sGen.tagDatabaseFields = tagDatabaseFields;
                    sGen.tagDocumentFields = tagDocumentFields;
                    sGen.tagDocumentTagFields = tagDocumentTagFields;
                    sGen.App = App;
                    var targetPathByModelFieldPath = new Dictionary<string, string>();
                    sGen.TargetPathByFieldPath = targetPathByModelFieldPath;

                    // Assignments are added to SchemaCodeGen before the field lookups are built.
                    sGen.AddAssignments(app, path.Model(Model.Fields.ID, defaultModel.ID), defaultModel);

                    var fieldsByFieldPath = new Dictionary<string, FieldDefinition>();
                    var ddListsByFieldPath = new Dictionary<string, DropdownList>();
                    var nestedFieldsByFieldPath = new Dictionary<string, FieldDefinition>();
                    Schema fieldPathLookup = null;

                    Dictionary<string, string> gridViewColumns = new Dictionary<string, string>();

                    // Preprocess the model to create useful variables for later
                    Status("Running preprocessor", 35);
                    // The lookup is built, preprocessor pass 1 runs, the lookup is rebuilt, and
                    // pass 2 runs with the rebuilt one. Later, pass 3 reuses that same lookup
                    // after reports are generated.
                    fieldPathLookup = CreateFieldPathLookup(App, app.Model, path.Model(Model.Fields.ID, defaultModel.ID), fieldsByFieldPath, ddListsByFieldPath, nestedFieldsByFieldPath, gridViewColumns, targetPathByModelFieldPath);

                    Preprocessor(app, path.Model(Model.Fields.ID, defaultModel.ID), fieldsByFieldPath, nestedFieldsByFieldPath, gridViewColumns, targetPathByModelFieldPath, fieldPathLookup, server, 1);
                    fieldPathLookup = CreateFieldPathLookup(App, app.Model, path.Model(Model.Fields.ID, defaultModel.ID), fieldsByFieldPath, ddListsByFieldPath, nestedFieldsByFieldPath, gridViewColumns, targetPathByModelFieldPath);
                    // do it twice to get working table/proc lookup
                    Preprocessor(app, path.Model(Model.Fields.ID, app.Model.ID), fieldsByFieldPath, nestedFieldsByFieldPath, gridViewColumns, targetPathByModelFieldPath, fieldPathLookup, server, 2);

                    // Assigned only now because the preprocessor passes above run before this
                    // first CreateSchema call, which needs the notification map.
                    sGen.notifiesByFieldPath = notifiesByFieldPath;

                    // The result of this first schema run is discarded; only the second run after
                    // reports and pass 3 is kept as the schema that is turned into code.
                    sGen.CreateSchema(app, isPatch, path.Model(Model.Fields.ID, defaultModel.ID), defaultModel, ref lastRef);

                    Status("Processing reports", 40);
                    // Reports
                    var reports = new List<Instance>();
                    // PDF generation is requested only when the server is not a Test target and
                    // has PdfGeneration set. Every report added to the list is later emitted into
                    // CreateWorkspaceControls.
                    ReportsGen.CreateReports(server.TargetType != DeploymentType.Test && server.PdfGeneration, config, App, sGen, path, app, reports, server, fieldsByFieldPath, gridViewColumns, installedModules);
                    Status("Running preprocessor", 45);
                    Preprocessor(app, path.Model(Model.Fields.ID, defaultModel.ID), fieldsByFieldPath, nestedFieldsByFieldPath, gridViewColumns, targetPathByModelFieldPath, fieldPathLookup, server, 3);

                    CodeGen.Instance schema = sGen.CreateSchema(app, isPatch, path.Model(Model.Fields.ID, defaultModel.ID), defaultModel, ref lastRef);

                    CodeGen.Instance tutorialGroups = null;
                    // The tutorial lookup is built from an empty prefix before the groups are
                    // generated; without tutorial groups, tutorialGroups stays null for
                    // CreateProjectConfig.
                    if (app.TutorialGroup != null)
                    {
                        Status("Creating tutorials", 50);
                        Hashtable tutorialGroupLookup = new Hashtable();
                        CreateTutorialGroupLookup("", app.TutorialGroup, tutorialGroupLookup);
                        tutorialGroups = CreateTutorialGroups(config, app.TutorialGroup, path.TutorialGroup(), gridViewColumns, fieldsByFieldPath, tutorialGroupLookup);
                    }

                    // initCode collects secondary lines from every ToCode call in this publish and
                    // is appended after all generated methods.
                    CodeBuilder initCode = new CodeBuilder();
                    schema.ToCode(builder, initCode);

                    string tempPath;
                    // The generated source is accumulated in a StreamList backed by a temporary
                    // .dat file.
                    string tempFile = App.Host.TempFileServer.GetTempFile(".dat", 5, out tempPath);
                    StreamList listedFile = new StreamList(tempFile);

                    listedFile.Add(header);
                    // initObjects is filled by CreateWorkspaceControls and walked by PostSetup in
                    // the generated code.
                    listedFile.Add("List<object> initObjects = new List<object>();");

                    // The generated CreateSchema runs the schema code on a new thread with a
                    // 4,000,000-byte stack and joins it. Any exception stored by the catch emitted
                    // below is rethrown wrapped in an ApplicationException.
                    listedFile.Add("\t Exception schemaException = null; Schema schema; public Schema CreateSchema(IQueryEngineHost host) { Thread thread = new Thread(new ParameterizedThreadStart(InternalCreateSchema), 4000000); thread.Start(host); thread.Join(); if (schemaException!=null) throw new ApplicationException(\"A problem occurred while setting up the data model: \" + schemaException.Message, schemaException); return schema; } public void InternalCreateSchema(object host) { schema = InternalCreateSchema2(host as IQueryEngineHost); } public Schema InternalCreateSchema2(IQueryEngineHost host)");
                    listedFile.Add("\t{\r\n try {");

                    // The indent is raised around copying the builder lines and restored after;
                    // Clear leaves the builder empty for the next generated method.
                    builder.Indent += 2;
                    listedFile.AddRange(builder.CodeLines);
                    builder.Indent -= 2;

                    listedFile.Add("} catch (Exception ex) { schemaException = ex; return null; }  \t}\r\n");
                    builder.Clear();

                    // The advanced settings are selected again with file data downloaded so the
                    // favicon bytes are available, and the home page links are loaded by a
                    // separate query.
                    if (app.Advanced != null)
                    {
                        ApplicationAdvanced.QueryRequest advQuery = new ApplicationAdvanced.QueryRequest();
                        advQuery.DownloadFileData = true;
                        app.Advanced = App.Queries.SqlDatabase.SelectSingleApplicationAdvanced(path.Advanced().GetPath(), advQuery);

                        if (app.Advanced.FavIconFile != null)
                            WriteFavIconFile(app.Advanced.FavIconFile, Path.Combine(server.PathOfAppFiles, "Files"));

                        app.Advanced.HomePageLinks = App.Queries.SqlDatabase.SelectApplicationAdvancedHomePageLinks(path.Advanced(ApplicationAdvanced.Fields.ID, app.Advanced.ID).HomePageLinks());
                    }

                    #region Init Code
                    Status("Generating application", 60);
                    // The CreateProjectConfig body gets the language registrations first, then
                    // field viewer code, then the project config instance.
                    CodeGen.Instance initInstance = ProjectConfigCodeGen.CreateProjectConfig(server, config, App, path, app, sGen, installedModules, tutorialGroups);
                    listedFile.Add("\tpublic ObleRen.Workspace.ProjectConfig CreateProjectConfig()\r\n");
                    listedFile.Add("\t{\r\n");
                    builder.Indent += 2;

                    CodeGen.Instance fieldViewersInstance = null;
                    if (app.FieldViewers != null)
                    {
                        fieldViewersInstance = ProcessFieldViewers(this.App, app, app.FieldViewers, builder, config, server, path.FieldViewers());
                        fieldViewersInstance.ToCode(builder, initCode);
                    }

                    // CustomFieldViewers is set to an expression calling ToArray on the field
                    // viewer instance only when field viewers exist.
                    if (fieldViewersInstance != null)
                        initInstance.SetEnumField("CustomFieldViewers", fieldViewersInstance.InternalInstanceName + ".ToArray()");

                    initInstance.ToCode(builder, initCode);

                    foreach (KeyValuePair<string, string> kvp in nobleLanguages)
                        listedFile.Add("Radeo.Utilities.Utility.SupportedLanguages[\"" + kvp.Value + "\"] = \"" + kvp.Key + "\";\r\n");
                    listedFile.AddRange(builder.CodeLines);
                    builder.Indent -= 2;
                    listedFile.Add("\t}\r\n");
                    builder.Clear();
                    #endregion

                    #region Schema and Sql Objects
                    // The schema object, SQL adapter, code adapters and web server each write
                    // their construction code into the shared builder; their instance names are
                    // collected below.
                    CodeGen.Instance schemaObject = ObjectsCodeGen.CreateCustomSchema(schema);
                    schemaObject.ToCode(builder, initCode);

                    CodeGen.Instance sqlInstance = ObjectsCodeGen.CreateSqlAdapter(App, config, app, path.Model(), defaultModel, server);
                    sqlInstance.ToCode(builder, initCode);
                    #endregion
                    #region Code Adapter
                    CodeGen.Instance[] codeAdapters = CodeAdapterGen.CreateCodeAdapter(config, server.PathOfAppFiles, App, path, app);
                    if (codeAdapters != null)
                    {
                        foreach (Instance codeAdapter in codeAdapters)
                            codeAdapter.ToCode(builder, initCode);
                    }
                    #endregion
                    #region Server Obj
                    CodeGen.Instance serverObj = ObjectsCodeGen.CreateWebServer(this, App, server, config, path, app, installedModules);
                    serverObj.ToCode(builder, initCode);
                    #endregion

                    #region Workspace Controls
                    // Names are listed in the order code adapters, schema object, SQL adapter, web
                    // server, then reports, which is the order of the returned control array.
                    List<string> createWorkspaceList = new List<string>();
                    if (codeAdapters != null)
                    {
                        foreach (Instance codeAdapter in codeAdapters)
                            createWorkspaceList.Add(codeAdapter.InternalInstanceName);
                    }
                    createWorkspaceList.AddRange(new string[] {schemaObject.InternalInstanceName, sqlInstance.InternalInstanceName, serverObj.InternalInstanceName});

                    foreach (Instance report in reports)
                    {
                        report.ToCode(builder, initCode);
                        createWorkspaceList.Add(report.InternalInstanceName);
                    }

                    // Action code goes into the same builder, so it becomes part of the
                    // CreateWorkspaceControls body along with everything generated since the last
                    // Clear.
                    ActionsGen.CreateActions(config, App, sGen, path, app, builder, gridViewColumns, installedModules);


                    listedFile.Add("\tpublic System.Windows.Forms.Control[] CreateWorkspaceControls(IQueryEngineHost host, Schema schema)\r\n");
                    listedFile.Add("\t{\r\n");
                    builder.Indent += 2;
                    listedFile.AddRange(builder.CodeLines);
                    builder.Indent -= 2;
                    listedFile.Add("\t\tList<System.Windows.Forms.Control> list = new List<System.Windows.Forms.Control>();\r\n");
                    // Each name is emitted twice: once into the returned control list and once
                    // into initObjects, so PostSetup can call FinishedSetup on the ones that
                    // implement IXAMLItem.
                    foreach (string s in createWorkspaceList)
                    {
                        listedFile.Add("\t\tlist.Add(" + s + ");\r\n");
                        listedFile.Add("\t\tinitObjects.Add(" + s + ");\r\n");
                    }
                    listedFile.Add("\t\treturn list.ToArray();\r\n");
                    listedFile.Add("\t}\r\n");

                    CreateAppManager(listedFile);

                    // A fresh builder keeps business rule code separate from the workspace
                    // controls body.
                    builder = new CodeBuilder();

                    CodeGen.Instance businessRulesE = BusinessRulesGen.GenerateBusinessRulesConfig(config, App, builder, path, app, tagDocumentFields, tagDocumentTagFields, fieldsByFieldPath, installedModules);

                    listedFile.Add("\tpublic ObleRen.Workspace.BusinessRulesConfig CreateBusinessRules(Schema schema)\r\n");
                    listedFile.Add("\t{\r\n");

                    builder.Indent += 2;
                    businessRulesE.ToCode(builder, initCode);
                    listedFile.AddRange(builder.CodeLines);
                    builder.Indent -= 2;

                    listedFile.Add("\t}\r\n");
                    listedFile.Add("public void PostSetup(IQueryEngineHost ws)\r\n\t\t{\r\n\t\t\tforeach (object obj in initObjects)\r\n\t\t\t{\r\n\t\t\t\tif (obj is AppSharp.XAML.IXAMLItem) ((AppSharp.XAML.IXAMLItem)obj).FinishedSetup((IServiceProvider)ws);\r\n\t\t\t}\r\n\t\t}\r\n");

                    // The collected initCode lines follow every method, and the two closing braces
                    // end the generated source.
                    listedFile.AddRange(initCode.CodeLines);
                    listedFile.Add("}\r\n");
                    listedFile.Add("}\r\n");

                    #endregion
                    Status("Copying application files", 70);

                    if (!Directory.Exists(Path.Combine(server.PathOfAppFiles, "App_Code")))
                        Directory.CreateDirectory(Path.Combine(server.PathOfAppFiles, "App_Code"));
                    // construction.cs is the target for the generated source; it is passed to
                    // CreateOutputFiles.
                    string conStructionFile = Path.Combine(server.PathOfAppFiles, "App_Code\\construction.cs");

                    string imageCache = Path.Combine(server.PathOfAppFiles, "imageCache");
					
					if (!Directory.Exists(imageCache))
                        Directory.CreateDirectory(imageCache);

                    string appPath = App.Host.GetAppPath();
					// Core files and templates are copied into Files, and roun*.jpg files are then
					// deleted from that folder.
					CopyCoreFiles(appPath, Path.Combine(server.PathOfAppFiles, "Files"), delayedCopy);
                    if (app.Templates != null)
                    {
                        CopyTemplates(path, app, Path.Combine(server.PathOfAppFiles, "Files"));
                    }
					DeleteFiles(Path.Combine(server.PathOfAppFiles, "Files"), "roun*.jpg");

                    #region Update Build Number

                    WriteLogoFile(path, server);
					
                    // The build number is raised only in memory here; it is persisted in the
                    // Updating build step.
                    app.BuildNumber = app.BuildNumber + 1;

                    #endregion

                    #region Track Version Log
                    App.Host.DebugTrace("Publishing", "App: " + app.Name);
                    // The version joins MajorVersion and the new BuildNumber with a dot, so a
                    // MajorVersion of 3 and BuildNumber 14 give "3.14".
                    ApplicationChangeLog audit = new ApplicationChangeLog(App);
                    audit.ReleaseDate = pubConfig.ReleaseDate;
                    audit.ReleaseType = ReleaseTypes.FinalRelease;
                    audit.Target = server.TargetType;
                    audit.Server = pubConfig.Server;
                    audit.Version = app.MajorVersion + "." + app.BuildNumber;
                    // The user is linked by the record ID only when the sender has record data;
                    // otherwise audit.User stays unset and the user update below is skipped.
                    if (Utility.ActionSender.User.RecordData != null)
                        audit.User = Schema.MakeForeignLinkField(Utility.ActionSender.UserName, BribeNia.DbFramework.Schema.Root.Path.Users(UserArea.Fields.ID, ((IDataSource)(Utility.ActionSender.User.RecordData as IDataSourceNode)).GetChildData("ID")).GetPath());

                    audit.ToDoListItem = pubConfig.ToDoItem;
                    audit.ReleaseNotes = pubConfig.Changes;

                    // A linked to-do item is set to InProgress, and only its changes are written
                    // back.
                    if (!string.IsNullOrEmpty(audit.ToDoListItem))
                    {
                        ApplicationToDoListPath todoPath = new ApplicationToDoListPath();
                        todoPath.SetPath(Schema.GetForeignLinkFieldPath(audit.ToDoListItem));

                        ApplicationToDoList todo = App.Queries.SqlDatabase.SelectSingleApplicationToDoList(todoPath);
                        todo.State = ApplicationsToDoListState_DD.InProgress;

                        App.Queries.SqlDatabase.Update(todoPath, todo.GetChanges());
                    }

                    // The user's current to-do item is set to the release's item, which may be
                    // empty when none was given.
                    if (!string.IsNullOrEmpty(audit.User))
                    {
                        UserAreaPath uaPath = new UserAreaPath();
                        uaPath.SetPath(Schema.GetForeignLinkFieldPath(audit.User));
                        UserArea ua = App.Queries.SqlDatabase.SelectSingleUserArea(uaPath);

                        if (ua != null)
                        {
                            ua.CurrentToDoListItem = audit.ToDoListItem;

                            App.Queries.SqlDatabase.Update(uaPath, ua.GetChanges());
                        }
                    }

                    App.Queries.SqlDatabase.Insert(path.ChangeLog(), audit);
                    #endregion

                    Status("Updating build",90);
                    {
                        // A shallow reload is made and only BuildNumber is set on it, so the saved
                        // changes do not include the server overrides applied to the deep copy.
                        appQuery.IsDeepQuery = false;
                        double double_n = app.BuildNumber;
                        
                        app = App.Queries.SqlDatabase.SelectSingleApplication(path, appQuery);
                        app.BuildNumber = double_n;
                        App.Queries.SqlDatabase.Update(path, app.GetChanges());

                    }

                    #region Print URL
                    string displayURL = server.UrlOfApp;

                    if (InCloudHosting(App))
                    {
                        StandingData stddata = App.Queries.SqlDatabase.SelectSingleStandingData(BribeNia.DbFramework.Schema.Root.Path.StandingData());
                        if (stddata != null)
                        {
                            displayURL = stddata.WebServerName.Substring(0, stddata.WebServerName.LastIndexOf('/'));
                            if (!string.IsNullOrEmpty(server.OverrideAppName))
                                displayURL += "/" + server.OverrideAppName.Replace(" ", "_");
                            else
                                displayURL += "/" + app.Name.Replace(" ", "_");
                        }
                        else
                        {
                            string url = "http://" + Utility.ActionSender.WebServer.Trim('/');
                            displayURL = url.Substring(0, url.LastIndexOf('/'));
                            if (!string.IsNullOrEmpty(server.OverrideAppName))
                                displayURL += "/" + server.OverrideAppName.Replace(" ", "_");
                            else
                                displayURL += "/" + app.Name.Replace(" ", "_");
                        }

                        if (displayURL.ToLower().Contains("hostedapps.example"))
                            displayURL = displayURL.Substring(0, stddata.WebServerName.LastIndexOf('/'));
                        
                    }
                    #endregion
                    Status("Creating output files",95);

                    #region Create Output Config

                    string configOutputPath = null;
                    string[] configOutput = null;

                    // app.ini content is produced only for servers without external hosting;
                    // otherwise both values stay null for CreateOutputFiles.
                    if (!server.ExternalHosting)
                    {
                        configOutputPath = Path.Combine(server.PathOfAppFiles, "app.ini");
                        string port = null;
                        try
                        {
                            port = server.UrlOfApp.Replace("http://", "").Split(':')[1].Split('/')[0];
                        }
                        catch (Exception)
                        {
                            if (!Platform.Instance.IsAsp)
                                throw new ApplicationException("The URL '" + server.UrlOfApp + "' of the application target is invalid, it must contain a port number");
                        }
                        if (port == null || port == "")
                            port = "80";

                        string appTitle = app.Title;
                        if (server.Advanced != null)
                        {
                            if (!string.IsNullOrEmpty(server.Advanced.OverrideTitle))
                                appTitle = server.Advanced.OverrideTitle;
                        }


                        // selfPublished is false only on one particular machine name and true
                        // everywhere else.
                        configOutput = new string[]{"appName=" + app.Name, "appTitle=" + appTitle, "port=" + port, "selfPublished=" + (Environment.MachineName.ToUpper()=="ASUS"?"false":"true") };
                    }
                    #endregion

                    // A Delay of 0 is turned into 1 before the generated source, config files and
                    // delayed copies are written out.
                    CreateOutputFiles(pubConfig.Delay == 0?1:(int)pubConfig.Delay, appConfigPath, webConfigPath, listedFile, conStructionFile, configOutputPath, configOutput, delayedCopy);
                    Status("Done",99);

                    // Success is reported through ReportError with an HTML link to the display
                    // URL.
                    App.Host.ReportError(this, "Publish", "Success", "The application '" + app.Title + "' was published. You can access it by clicking <a target=_blank href='" + displayURL + "'>" + displayURL + "</a>.", false, null);

                    // Locals are dropped so the final forced collection can reclaim them before
                    // the end-of-publish memory is traced.
                    initInstance = null;
                    listedFile = null;
                    config = null;
                    sGen = null;
                    builder = null;
                    fieldPathLookup = null;
                    reports = null;
                    initCode = null;
                    schema = null;
                    schemaObject = null;
                    sqlInstance = null;
                    codeAdapters = null;
                    serverObj = null;
                    createWorkspaceList = null;
                    businessRulesE = null;
                    defaultModel = null;

                    long endMem = GC.GetTotalMemory(true);
                    App.Host.DebugTrace("DBF Publish", "Memory used at end of publish: " + ((endMem - newMem)).ToString("#,##0"));

                }
                catch (IOException)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Preserved first because ex may be rethrown with throw ex further down.
                Utility.PreserveStackTrace(ex);

                // Only one level of wrapping is unwrapped; after this, ex may be the inner
                // IOException, whose message is used in the linked exception below.
                if (ex.InnerException != null && ex.InnerException is IOException)
                    ex = ex.InnerException;
               
                if (ex is IOException)
                {
                    App.Host.DebugTrace("Publish", "Retrying because of " + ex.ToString());
                    if (++retryCount < 2 && app != null && app.Name != "DbFramework")
                    {
                        ForceServerRestart(appConfigPath, webConfigPath);
                        retry = true;
                        return;
                    }
                }
                
                // A Tag set during the publish is turned into a link: a BasePath gives its path,
                // any other object its ToString. CheckPrecompilerCreatedFields may adjust the link
                // before it is appended to the message as {link::...}.
                if (Utility.ActionSender.Tag != null)
                {
                    string link = null;
                    BasePath basePath = Utility.ActionSender.Tag as BasePath;
                   
                    if (basePath != null)
                    {
                        try
                        {
                            link = basePath.GetPath();
                        }
                        catch (Exception)
                        {
                            // If the path cannot be built, the publish error itself is thrown
                            // instead of the path failure.
                            throw ex;
                        }
                    }
                    else
                        link = Utility.ActionSender.Tag.ToString();

                    CheckPrecompilerCreatedFields(ref link);

                    throw new ApplicationException(ex.Message + " {link::" + link + "}", ex);
                }

                // The bare throw rethrows the exception originally caught, not the unwrapped inner
                // one.
                throw;
            }
        }

        /// <summary>
        /// Cloud hosting is detected from the first folder of the app path. A drive prefix such as
        /// "D:\" is removed first, so D:\Hosting\apps\bin gives HOSTING and returns true.
        /// </summary>
        private bool InCloudHosting(AppObjects App)
        {
            string appPath = App.Host.GetAppPath();
            if (appPath[1] == ':')
                appPath = appPath.Substring(3);
            appPath = appPath.Split('\\')[0].ToUpper();
            return appPath == "HOSTING" || appPath == "DBFACCOUNTMGR";
        }
    }

}
