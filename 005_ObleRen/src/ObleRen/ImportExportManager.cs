/*
 * Runs imports, exports and reports through external data adapters, either on the caller's thread
 * for callers that want report bytes back, or by queuing the work on the host. Process is the
 * central path. It opens an adapter session and may show a wizard built from the adapter's config
 * pages. It then reads the session's query, path, calculation source and filters, and either calls
 * StartExport2 directly or queues StartImport or StartExport by method name. Exports pull data
 * from a query source into a temporary XmlFileDb through the Synchronizer and may recalculate it
 * before the session renders it; imports push an imported sequence the other way through PushData.
 * Process sets the host, wizard, page list and queued operation fields that later callbacks read,
 * and a later Process call on the same instance replaces them.
 */
namespace ObleRen
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using calrora;
    using Radeo.Utilities;
    using ZenriNex;
    using Utility = Radeo.Utilities.Utility;
    using static ZenriNex.Schema;
    using static ZenriNex.Synchronizer;
    using static ObleRen.Workspace;
    using static ObleRen.Workspace.UserOptionsConfig;
    using XmlDbAdapter;

    public class ImportExportManager
    {
        /// <summary>
        /// RunForegroundNoUI runs at once on the caller's thread and returns bytes through
        /// repOutput. RunBackground and RunForeground queue the work, and only RunForeground shows
        /// the wizard. DoNotRun shows the wizard and copies its settings into the config, then
        /// returns the session without running anything.
        /// </summary>
        public enum RunType
        {
            RunForegroundNoUI,
            RunBackground,
            RunForeground,
            DoNotRun,            
        }


        /// <summary>
        /// Created by Process only for runs that show a wizard; wiz_ValidateWizard sets its IsValid
        /// flag.
        /// </summary>
        private WizardCtl wiz;
        private IExternalDataAdapter activeImporter;        
        /// <summary>
        /// The ConfigPage objects shown in the wizard, checked by wiz_ValidateWizard. It stays null
        /// until a run shows a wizard, which matters for the page-count test in Process.
        /// </summary>
        private ArrayList activePages;
        /// <summary>
        /// The queued operation for the current run. When it is null, StartImport and StartExport2
        /// report no progress and throw errors to their caller instead of firing Failed.
        /// </summary>
        private QueuedItem activeProcess;
        /// <summary>
        /// Set by Process and read by ProcessNotify and activeProcess_Failed, so those need a
        /// Process call to have run first.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Filled by RunReportFromInput only when XML is forced and the adapter is not a quick
        /// report; RunReport then serializes it in place of rendered output.
        /// </summary>
        public IDataSourceSequence CurrentSequence;

        /// <summary>
        /// Same as the full overload with forInline false.
        /// </summary>
        public static byte[] RunReport(IQueryEngineHost host, string location, string adapterName, string path, FilterDef[] filterValues, bool forceXml, out string fileExt)
        {
            return RunReport(host, location, adapterName, path, filterValues, forceXml, out fileExt, false);
        }

        /// <summary>
        /// Passes null parameters, so the data is queried rather than supplied.
        /// </summary>
        public static byte[] RunReport(IQueryEngineHost host, string location, string adapterName, string path, FilterDef[] filterValues, bool forceXml, out string fileExt, bool forInline)
        {
            return RunReport(host, location, adapterName, path, null, filterValues, forceXml, out fileExt, forInline);
        }

        /// <summary>
        /// Same as the full overload with forInline false.
        /// </summary>
        public static byte[] RunReport(IQueryEngineHost host, string location, string adapterName, string path, IDataSourceSequence parameters, FilterDef[] filterValues, bool forceXml, out string fileExt)
        {
            return RunReport(host, location, adapterName, path, parameters, filterValues, forceXml, out fileExt, false);
        }

        /// <summary>
        /// Resolves the adapter registered under location and builds a Print config whose filter
        /// pages take filterValues and whose path is set to path. It runs that config through a
        /// fresh manager in RunForegroundNoUI mode and returns the rendered bytes and their
        /// extension. It throws ApplicationException when nothing is registered under location.
        /// </summary>
        public static byte[] RunReport(IQueryEngineHost host, string location, string adapterName, string path, IDataSourceSequence parameters, FilterDef[] filterValues, bool forceXml, out string fileExt, bool forInline)
        {
            // Get the location for the report
            string iname = location;

            // Set up the import export manager to do this
            ImportExportManager man = new ImportExportManager();

            // Get the importer
            IExternalDataAdapter imp = (IExternalDataAdapter)host.Resolve(iname);
            if (imp != null)
            {
                // Start a session                
                IExternalDataAdapterSession sess = imp.NewSession(adapterName, ImportExportType.Print);
                // The UI session below edits this object, so the filters land in the same config
                // the session holds.
                object newcfg = sess.Config;      
                byte[] bytes = null;

                // Reset the filters
                IExternalDataAdapterUISession ui = imp.NewUISession(adapterName, ImportExportType.Print);
                ConfigPage[] pgs = ui.GetConfigControls(newcfg);

                // With null filterValues the pages keep the filters already in the config.
                if (filterValues != null)
                {
                    foreach (ConfigPage pg in pgs)
                    {
                        if (pg.Ctl is IFilterPage)
                        {
                            ((IFilterPage)pg.Ctl).Filters = filterValues;
                        }
                    }
                }

                // Copies the filter controls back into newcfg before the path is written to the
                // session.
                ui.TransferControlsToConfig(newcfg);

                // Set the path into this                
                sess.SetConfigSettings(null, path);
                // Process opens its own session from imp and assigns newcfg to it. The session
                // here only serves to produce this config, so it is read again after the path has
                // been set.
                newcfg = sess.Config;


                // Default extension; RunReportFromInput replaces it whenever it renders output.
                fileExt = ".txt";

                // Process it for a foregroud
                if ((!forceXml) || (forceXml && imp.IsQuickReport))
                {
                    // Reached when XML is not forced, or when it is forced but the adapter is a
                    // quick report, so the adapter renders the output itself.
                    man.Process(host, null, imp, adapterName, parameters, ImportExportType.Print, ref newcfg, RunType.RunForegroundNoUI, null, ref bytes, ref fileExt, null, forceXml, forInline);
                }
                else
                {
                    // Here forceXml is true and the adapter is not a quick report. Process then
                    // leaves bytes null and stores the data in CurrentSequence. For example, a
                    // sequence printing as "<Item/>" becomes "<root><Item/></root>", encoded with
                    // Encoding.Default.
                    man.Process(host, null, imp, adapterName, parameters, ImportExportType.Print, ref newcfg, RunType.RunForegroundNoUI, null, ref bytes, ref fileExt, null, true, forInline);
                    string xml = man.CurrentSequence == null ? "(no data)" : "<root>" + man.CurrentSequence.ToString() + "</root>";
                    bytes = Encoding.Default.GetBytes(xml);
                    fileExt = ".xml";
                }

                return bytes;
            }
            else
            {
                throw new ApplicationException("The report " + iname + " could not be found in the system");
            }
        }

        /// <summary>
        /// Invoked by name from the operation queued in Process, with its arguments in this order.
        /// It runs the session's import, pushes the resulting sequence into the query source at
        /// path and reports progress at 25, 75 and 100. When queued, a failure fires the
        /// operation's Failed event, which activeProcess_Failed reports to the host; without a
        /// queued operation the exception is rethrown.
        /// </summary>
        public void StartImport(IExternalDataAdapterSession sess, IQueryEngineHost host, IQuerySourceSession query, string path, ComplexType ctype, bool deep, bool requiresMerge, ScheduledItem schedItem)
        {      
            try
            {
                if (activeProcess != null)
                {
                    activeProcess.Status("Loading data...", 25);
                }
                XmlSequence seq = sess.ExecuteImport();
                if (activeProcess != null)
                {
                    activeProcess.Status("Importing data...", 75);
                }
                // requiresMerge decides whether PushData merges into existing data or recreates
                // primary keys.
                PushData(host, query, path, seq, ctype, requiresMerge);
                if (activeProcess != null)
                {
                    activeProcess.Status("Import Complete", 100);
                }

                ProcessNotify(schedItem);
            }
            catch (Exception exc)
            {
                if (activeProcess != null)
                {
                    activeProcess.FireFailed(exc);
                }
                else
                {
                    throw exc;
                }
            }
        }

        /// <summary>
        /// Its 15 parameters match, in order, the argument arrays queued by Process for Export and
        /// Print. It discards the file extension and never renders inline.
        /// </summary>
        public byte[] StartExport(IExternalDataAdapter adp, IExternalDataAdapterSession sess, IQueryEngineHost host, IQuerySourceSession query, string path, IDataSourceSequence parameters, 
            bool doquery, ComplexType ctype, bool deep, bool report, ScheduledItem schedItem, ISendTarget sendTarget, Dictionary<ComplexType, List<FilterDef>> filters, bool forceXml, ICalcQuerySource translator)
        {
            string fileExt = "";
            return StartExport2(adp, sess, host, query, path, parameters, doquery, ctype, deep, report, schedItem, sendTarget, ref fileExt, filters, forceXml, translator, false);
        }
        /// <summary>
        /// Switches to the scheduled item's culture, then chooses the data: supplied parameters, a
        /// queried sequence, or an empty one. It may recalculate that data through translator, then
        /// renders it with RunReportFromInput. The thread culture is put back in finally, so the
        /// scheduled language affects only this call.
        /// </summary>
        public byte[] StartExport2(IExternalDataAdapter adp, IExternalDataAdapterSession sess, IQueryEngineHost host, IQuerySourceSession query, string path, IDataSourceSequence parameters, bool doquery, ComplexType ctype, bool deep, bool report, ScheduledItem schedItem, ISendTarget sendTarget, ref string fileExt, Dictionary<ComplexType, List<FilterDef>> filters, bool forceXml, ICalcQuerySource translator, bool forInline)
        {
            CultureInfo cult = Thread.CurrentThread.CurrentCulture;
            try
            {
                if (schedItem != null)
                {
                    // "DEFAULT" and "ENGLISH.EN-US" map to en-US. Any other code is looked up in
                    // SupportedLanguages by the text before its first dot, so a code "X.Y" looks
                    // up key "X".
                    string cultStr = schedItem.LangCode == "DEFAULT" || schedItem.LangCode == "ENGLISH.EN-US" ? "en-US" : (string)Utility.SupportedLanguages[schedItem.LangCode.Split('.')[0]];
                    Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(cultStr);
                }

                if (activeProcess != null)
                {
                    activeProcess.Status("Retrieving Data...", 25);
                }
                IDataSourceSequence seq = null;
                // Supplied parameters bypass the query. Without them, doquery false still runs the
                // adapter over an empty sequence that carries the path.
                if (parameters == null)
                {
                    if (doquery)
                    {
                        seq = PullData(deep, host, query, path, ctype, adp.DownloadAll, new string[] { }, filters);
                    }
                    else
                    {
                        // Blank - still run it
                        seq = new XmlSequence();
                        seq.Path = path;
                    }
                }
                else
                {
                    seq = parameters;
                }

                // The calculation source replaces the sequence. A failed calculation throws with
                // the title of its first warning, which the catch below handles like any other
                // error.
                if (translator != null)
                {
                    ActionReturn ret = new ActionReturn();
                    seq = translator.Calculate(path, seq, new string[] { }, out ret);
                    if (!ret.Successful)
                    {
                        throw new ApplicationException(ret.Warnings[0].Title);
                    }
                }

                // Re-applies path because PullData and the translator return new sequences.
                if (seq != null)
                {
                    seq.Path = path;
                }

                byte[] bytes = RunReportFromInput(adp, sess, host, report, schedItem, sendTarget, ref fileExt, forceXml, seq, forInline);

            

            return bytes;
            }
            catch (Exception exc)
            {
                // When queued, the failure goes to the Failed event and the method returns null.
                // Otherwise the error is rethrown, prefixed "Unable to run the report. " and with
                // the original kept as inner exception.
                if (activeProcess != null)
                {
                    activeProcess.FireFailed(exc);
                }
                else
                {
                    throw new ApplicationException("Unable to run the report. " + exc.Message , exc);
                }
                return null;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cult;
            }
        }

        /// <summary>
        /// When XML is forced and the adapter is not a quick report, it only stores seq in
        /// CurrentSequence and returns null, leaving fileExt as it was. Otherwise the session runs
        /// an export or a report and the bytes go to the send target if there is one. fileExt
        /// becomes the extension of the name the session returned: "out.pdf" and ".pdf" both give
        /// ".pdf".
        /// </summary>
        private byte[] RunReportFromInput(IExternalDataAdapter adp, IExternalDataAdapterSession sess, IQueryEngineHost host, bool report, ScheduledItem schedItem, ISendTarget sendTarget, ref string fileExt, bool forceXml, IDataSourceSequence seq, bool forInline)
        {
            if (activeProcess != null)
            {
                activeProcess.Status(report ? "Generating Report..." : "Exporting Data...", 75);
            }

            string extension = null;
            byte[] bytes = null;
            if (forceXml && !adp.IsQuickReport)
            {
                CurrentSequence = seq;
                bytes = null;
            }
            else
            {
                if (!report)
                {
                    bytes = sess.ExecuteExport(seq, out extension);
                }
                else
                {
                    bytes = sess.ExecuteReport(seq, out extension, forInline, forceXml);
                }

                if (sendTarget != null)
                {
                    // Scheduled send settings are passed only for scheduled runs; other runs pass
                    // null.
                    sendTarget.Send(host, adp.ReportTitle, bytes, extension, schedItem != null ? schedItem.SendTargetSettings : null);
                }

                fileExt = System.IO.Path.GetExtension(extension);

                if (activeProcess != null)
                {
                    activeProcess.Status("Complete", 100);
                }

                // Only queued runs raise the finish notification; synchronous RunReport calls
                // never do.
                if (activeProcess != null)
                {
                    ProcessNotify(schedItem);
                }
            }
            return bytes;
        }

        /// <summary>
        /// Shows a notification only for a scheduled item with AlertOnFinish set. Its title carries
        /// the local completion time, and it uses the icon of the host's main window, which needs
        /// the host field set by Process.
        /// </summary>
        private void ProcessNotify(ScheduledItem schedItem)
        {
            if (schedItem != null)
            {
                if (schedItem.AlertOnFinish)
                {
                    string title = schedItem.Title + " completed (" + DateTime.Now.ToString() + ")";
                    Notify.AddNotifyBox(((Form)host.GetMainWindow()).Icon.Handle, title, "Operation Complete", title);
                }
            }
        }

        /// <summary>
        /// Compiles path and appends each filter as a predicate on field, operator and value, then
        /// returns the expression text. With null filters the path is returned as given.
        /// </summary>
        private string AddFilter(string path, FilterDef[] filters)
        {
            if (filters != null)
            {
                CPathExpression expr = CPathExpression.Compile(path);
                foreach (FilterDef filt in filters)
                {
                    expr.AppendPredicate(filt.Field, filt.Operator, filt.Value, true);
                }
                return expr.ToString();
            }
            else
            {
                return path;
            }
        }

        public ImportExportManager()
        {
        }

        /// <summary>
        /// Runs a scheduled item in the background with the workspace's project config. item.Config
        /// is passed by reference, so a default config chosen by Process is written back into the
        /// item. When the target component cannot be resolved, a message box names it and null is
        /// returned.
        /// </summary>
        public IExternalDataAdapterSession Process(IQueryEngineHost host, ScheduledItem item)
        {
            IExternalDataAdapter imp = (IExternalDataAdapter)host.Resolve(item.TargetComponent);
            byte[] bytes = null;
            string extension = null;
                  

            if (imp != null)
            {                
                return Process(host, ((Workspace)host).ProjConfig, imp, item.AdapterName, null, item.Type, ref item.Config, RunType.RunBackground, item, ref bytes, ref extension, null, false, false);
            }
            else
            {
                MessageBox.Show("The component that runs this job is no longer available (" + item.TargetComponent + ")");
                return null;
            }
        }


        /// <summary>
        /// Foreground run with the wizard. A null adapterConfig is replaced by the session's
        /// default inside Process, but the caller's variable is not updated.
        /// </summary>
        public IExternalDataAdapterSession Process(IQueryEngineHost host, ProjectConfig config, IExternalDataAdapter adp, string adapterName, IDataSourceSequence parameters, ImportExportType importExport, object adapterConfig)
        {
            byte[] bytes = null;
            string extension = null;
            return Process(host, config, adp, adapterName, parameters, importExport, ref adapterConfig, RunType.RunForeground, null, ref bytes, ref extension, null, false, false);
        }

        /// <summary>
        /// Opens a session, fills in a null config from it and, for wizard runs, builds one wizard
        /// page for each config page. Once the wizard returns OK, or no wizard is needed, the
        /// session's settings determine the query, path, type and filters. The export then either
        /// runs here (no-UI Print only) or is queued as StartImport or StartExport.
        /// </summary>
        public IExternalDataAdapterSession Process(IQueryEngineHost host, ProjectConfig config, IExternalDataAdapter adp, string adapterName, IDataSourceSequence parameters, ImportExportType importExport, ref object newcfg, RunType runType, ScheduledItem schedItem, ref byte[] repOutput, ref string fileExtension, ISendTarget sendTargetOverride, bool forceXml, bool forInline)
        {
            IExternalDataAdapterSession sess = null;

            CultureInfo cult = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Kept for ProcessNotify and activeProcess_Failed, which run after this method
                // returns.
                this.host = host;

                // Get the component ID
                IExternalDataAdapter imp = adp;
                activeImporter = imp;
                
                // Create a session
                sess = imp.NewSession(adapterName, importExport);
                if (sess == null)
                {
                    throw new ApplicationException("Unable to start a session for the adapter " + adapterName);
                }

                // A null config takes the session's default and is handed back through the ref
                // parameter.
                if (newcfg == null)
                {
                    newcfg = sess.Config;
                }
                sess.Config = newcfg;
                
                // Get the UI
                IExternalDataAdapterUISession ui = null;

                if (runType != RunType.RunBackground && runType != RunType.RunForegroundNoUI)
                {
                    // Setup the wizard
                    wiz = new WizardCtl();
                    wiz.ValidateWizard += new EventHandler(wiz_ValidateWizard);
                    activePages = new ArrayList();
                    // Import gets the "Import Wizard: " title; Export and Print both get "Export
                    // Wizard: ". Pages are named "Page1", "Page2" and so on in config-page order.
                    wiz.Init(((importExport == ImportExportType.Import)  ? "Import Wizard: " : "Export Wizard: ") + adapterName, host.GetPictureLibrary(), "Standard:New", 600, 400);


                    // Get all of the config pages we need
                    int cnt = 1;
                    ui = imp.NewUISession(adapterName, importExport);
                    ConfigPage[] pgs = ui.GetConfigControls(newcfg);
                    foreach (ConfigPage pg in pgs)
                    {
                        pg.Initialize();
                        WizardCtl.WizardPage wpg = wiz.AddPage("Page" + cnt.ToString(), pg.Title, pg.Message, pg.Ctl, pg.ValueProperty, true, pg.Default, pg.Width);
                        wpg.FillHeight = pg.FillHeight;
                        cnt++;
                        activePages.Add(pg);
                    }
                }

                // Start pulling
                DialogResult dr = DialogResult.Cancel;
                if (runType != RunType.RunBackground && runType != RunType.RunForegroundNoUI)
                {
                    dr = wiz.Start(host.GetMainWindow());
                }

                // Background and no-UI runs always go on. A wizard run also goes on when it has no
                // config pages, whatever the wizard returned.
                if ((activePages != null && activePages.Count == 0) || dr == DialogResult.OK || runType == RunType.RunBackground || runType == RunType.RunForegroundNoUI)
                {
                    if (ui != null)
                    {
                        ui.TransferControlsToConfig(newcfg);
                    }


                    // DoNotRun stops here, after the wizard settings are in the config but before
                    // any data is read.
                    if (runType == RunType.DoNotRun)
                    {
                        return sess;
                    }

                    // Do the export based on the settings
                    string query;
                    string lpath;
                    bool report;
                    ICalcQuerySource calcSeq = null;
                    Dictionary<ComplexType, List<FilterDef>> filters;
                    sess.GetConfigSettings(out query, out lpath, out calcSeq, out report, out filters);

                    // Supplied parameters make the query and path optional; without them both must
                    // be configured.
                    if (parameters == null)
                    {
                        if (query == null || lpath == null)
                        {
                            throw new ApplicationException("The report is not properly configured");
                        }
                    }

                    IQuerySourceSession localQuery = (IQuerySourceSession)host.Resolve(query);
                    ComplexType ctype;
                    ComplexType[] ctl;
                    bool meClearsLists;
                    bool keepDataForAdp;
                    bool deepDefault;
                    bool receiveData;
                    bool downloadAll;
                    bool deep;
                    bool queryFirst;
                    bool processDataAfter;
                    // Of these adapter settings, ctype, deep and processDataAfter feed the calls
                    // below.
                    imp.GetSettings(out meClearsLists, out keepDataForAdp, out deepDefault, out receiveData, out downloadAll, out deep, out queryFirst, out processDataAfter, out ctype, out ctl);
                    // When processDataAfter is false, the type is taken from the query's result
                    // schema. A path of "/" takes the root element named schname; any other path
                    // is resolved against the schema, but only when the adapter already supplied a
                    // type.
                    if (!processDataAfter)
                    {
                        // Need lpath
                        Schema schema;
                        string schname;
                        ((ISchemaSource)localQuery).GetQueryResultSchema(out schema, out schname);
                        if (lpath == "/")
                        {
                            ctype = schema.FindElement(schname);
                        }
                        else
                        {
                            if (ctype != null)
                            {
                                ctype = CPathExpression.Compile(lpath).GetCType(schema);
                            }
                        }
                    }

                    // Set the operation type
                    OperationType opType = OperationType.ForegroundSave;
                    if (runType == RunType.RunBackground)
                    {
                        opType = OperationType.BackgroundSave;
                    }

                    // If it is not scheduled, look to see if there is an override
                    if (sendTargetOverride == null && schedItem != null)
                    {
                        sendTargetOverride = (ISendTarget)host.Resolve(schedItem.SendTargetObject);
                    }

                    // No-UI mode handles only Print and returns the rendered bytes through
                    // repOutput; Import and Export throw.
                    if (runType == RunType.RunForegroundNoUI)
                    {
                        // Run it now
                        if (importExport == ImportExportType.Print)
                        {
                            // The query runs only when processDataAfter is false and the adapter
                            // does not perform its own query.
                            repOutput = StartExport2(adp, sess, host, localQuery, lpath, parameters, !processDataAfter && !adp.PerformsOwnQuery, ctype, deep, true, schedItem, sendTargetOverride, ref fileExtension, filters, forceXml, calcSeq, forInline);
                        }
                        else
                        {
                            throw new ApplicationException("Import/export not currently supported in this mode");
                        }
                    }
                    else
                    {
                        if (importExport == ImportExportType.Import)
                        {
                            // Queue an operation at the background priority; the arguments line
                            // up with StartImport's, the session's merge flag being requiresMerge.
                            activeProcess = host.QueueOperation(opType, "Importing Data", this, "StartImport", new object[] { sess, host, localQuery, lpath, ctype, deep, report, schedItem });
                            activeProcess.Failed += new QueuedItem.FailedEventHandler(activeProcess_Failed);
                            activeProcess.Start();
                        }
                        else if (importExport == ImportExportType.Export)
                        {
                            // The array follows StartExport's parameter order, with report false
                            // for Export; Print below passes true. Both pass forceXml false.
                            activeProcess = host.QueueOperation(opType, "Exporting Data", this, "StartExport", new object[] { imp, sess, host, localQuery, lpath, parameters, !processDataAfter, ctype, deep, false, schedItem, sendTargetOverride, filters, false, calcSeq });
                            activeProcess.Failed += new QueuedItem.FailedEventHandler(activeProcess_Failed);
                            activeProcess.Start();
                        }
                        else if (importExport == ImportExportType.Print)
                        {
                            activeProcess = host.QueueOperation(opType, "Printing Data", this, "StartExport", new object[] { imp, sess, host, localQuery, lpath, parameters, !processDataAfter, ctype, deep, true, schedItem, sendTargetOverride, filters, false, calcSeq });
                            activeProcess.Failed += new QueuedItem.FailedEventHandler(activeProcess_Failed);
                            activeProcess.Start();
                        }
                    }
                }

                return sess;
            }
            catch (Exception exc)
            {
                // Wizard, background and DoNotRun runs report the error to the host and return the
                // session, which is null if it was never created. No-UI runs rethrow so
                // RunReport's caller sees the failure.
                if (runType != RunType.RunForegroundNoUI)
                {
                    host.ReportError(this, "Processing Import/Export", "Error processing import or export", "An error occurred when setting up the import/export process. " + exc.Message, exc.ToString(), true, null);
                    return sess;
                }
                else
                {
                    throw exc;
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cult;
            }
        }

        
        /// <summary>
        /// Wraps seq as the repeated "Root" field of a one-element schema that references ctype's
        /// schema under prefix "x". It loads that into a temporary XmlFileDb with locking,
        /// permission checks and events off. The Synchronizer then copies /Root from that store
        /// into the query source at path.
        /// </summary>
        public void PushData(IQueryEngineHost host, IQuerySourceSession query, string path, XmlSequence seq, ComplexType ctype, bool requiresMerge)
        {
            // Get the connection to the actual database
            QuerySource src = query.StartSession();

            // Set up the conversion to the API            
            XmlInfoSet setSrc = new XmlInfoSet();
            Schema schema = Schema.CreateSimpleSchema("RootType", new object[]{"Root", "x:" + ctype.Name});
            schema.AddReference("x", ctype.OwnerSchema);
            setSrc.Schema = schema;
            setSrc.SchemaElementName = "RootType";
            setSrc["Root"] = seq;
            ElementField fld = setSrc.Schema.FindElement(setSrc.SchemaElementName).FindField("Root");
            // Makes Root a repeating sequence field so the whole imported list fits under it.
            fld.MaxOccurs = -1;
            fld.Sequence = true;

            // Set up the import database
            XmlFileDb importDb = new XmlFileDb();
            importDb.Locking = false;
            importDb.CheckPermissions = false;
            importDb.FireUpdates = false;
            importDb.FireEvents = false;
            // The store is cleared, given its schema and root, filled, and finished before a
            // session is started on it below.
            importDb.Clear();
            importDb.DatabaseSchema = schema;
            importDb.InsertNewRoot();
            importDb.SetRoot(setSrc);
            importDb.FinishedSetup((IServiceProvider)host);
            importDb.OnLoadComplete(host);

            // Start a temporary session
            QuerySource tempSrc = importDb.StartSession();

            // Recreate the primary keys if not a merge
            bool recreate = false;
            // Without a merge the primary keys are recreated in the target.
            if (!requiresMerge)
            {
                recreate = true;
            }

            // Use the synchronizer to do this
            TransferConfig cfg = new TransferConfig();
            cfg.Host = host;
            cfg.CType = ctype;
            cfg.Source = tempSrc;
            cfg.SourcePath = CPathExpression.Compile("/Root");
            cfg.Target = src;
            cfg.TargetPath = CPathExpression.Compile(path);
            cfg.ReCreatePrimaryKeys = recreate;
            cfg.OnlyChanges = false;            
            cfg.RequiresMerge = requiresMerge;
            Synchronizer.Transfer(cfg);
        }


        /// <summary>
        /// Copies data from the query source at path into the "Root" field of a temporary XmlFileDb
        /// and returns that field as the sequence. A null ctype returns an empty sequence that
        /// carries only the path. downloadAll allows long lists to transfer without filters, and
        /// filters are applied per complex type.
        /// </summary>
        public IDataSourceSequence PullData(bool deep, IQueryEngineHost host, IQuerySourceSession query, string path, ComplexType ctype, bool downloadAll, string[] fieldsToIgnore, Dictionary<ComplexType, List<FilterDef>> filters)
        {
            // Do the query
            if (ctype == null) // No complex type
            {
                XmlSequence seq2 = new XmlSequence();
                seq2.Path = path;
                return seq2; 
            }
            XmlInfoSet setSrc = new XmlInfoSet();
            Schema schema = Schema.CreateSimpleSchema("RootType", new object[] { "Root", ctype.Name });
            schema.AddReference("x", ctype.OwnerSchema);
            setSrc.Schema = schema;
            setSrc.SchemaElementName = "RootType";
            ElementField fld = setSrc.Schema.FindElement(setSrc.SchemaElementName).FindField("Root");
            fld.MaxOccurs = -1;
            fld.Sequence = true;
            XmlSequence seq = new XmlSequence();
            seq.Schema = schema;
            seq.SchemaElementName = ctype.Name;
            setSrc["Root"] = seq;

            // Set up the import database
            XmlFileDb importDb = new XmlFileDb();
            importDb.Locking = false;
            importDb.FireUpdates = false;
            importDb.FireEvents = false;
            importDb.CheckPermissions = false;
            importDb.ValidateUpdates = false;
            importDb.Clear();
            importDb.DatabaseSchema = schema;
            importDb.InsertNewRoot();
            importDb.FinishedSetup((IServiceProvider)host);
            importDb.OnLoadComplete(host);

            // Start a temporary session
            QuerySource src = query.StartSession();
            QuerySource tempSrc = importDb.StartSession();

            // Get the list of fields to ignore
            if (!deep)
            {
                ArrayList al = new ArrayList();
                foreach (ElementField fl in ctype.Fields.Values)
                {
                    if(fl.FieldType == ElementField.ElementFieldType.OwnType)
                    {
                        al.Add(fl.Name);
                    }
                }
                fieldsToIgnore = (string[])al.ToArray(typeof(string));
            }
            

            // Use the synchronizer to do this
            TransferConfig cfg = new TransferConfig();
            cfg.CType = ctype;
            cfg.Host = host;
            cfg.Source = src;
            cfg.SourcePath = CPathExpression.Compile(path);
            cfg.Target = tempSrc;
            cfg.TargetPath = CPathExpression.Compile("/Root");
            cfg.FieldsToIgnore = null;
            cfg.OnlyChanges = false;
            cfg.RequiresMerge = false;
            cfg.TransferLongListsWithoutFilters = false;
            if (downloadAll)
            {
                cfg.TransferLongListsWithoutFilters = true;
            }
            cfg.SetFilters(filters);
            // Permissioning is switched off for the transfer and restored in finally, even when
            // the transfer throws.
            bool accCtl = Utility.ActionSender.PermissioningEnabled;
            Utility.ActionSender.PermissioningEnabled = false;
            try
            {
                Synchronizer.Transfer(cfg);
            }
            finally
            {
                Utility.ActionSender.PermissioningEnabled = accCtl;
            }

            // Return the import database
            return (XmlSequence)importDb.GetDataStore().GetChildData("Root");
        }

        /// <summary>
        /// Validates every page rather than stopping at the first failure. Each failing page shows
        /// its own error box, so several boxes can appear, and the wizard is valid only when all
        /// pages pass.
        /// </summary>
        private void wiz_ValidateWizard(object sender, EventArgs e)
        {
            wiz.IsValid = true;
            foreach (ConfigPage pg in activePages)
            {
                string msg = null;
                bool result = true;
                pg.Validate(ref result, ref msg);
                if (result == false)
                {
                    wiz.IsValid = false;
                    MessageBox.Show(wiz, msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reports a failed queued operation through the host stored by the last Process call.
        /// </summary>
        private void activeProcess_Failed(object sender, QueuedItem.FailedEventArgs args)
        {
            host.ReportError(this, "Importing/Exporting Data", "Error importing or exporting data", "An error occurred and the operation did not complete. " + args.Exc.Message, args.Exc.ToString(), true, null);
        }
    }
}
