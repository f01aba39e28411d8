/*
 * Assembles and starts a server-hosted application from generated parts. It builds a schema,
 * project config, window controls and business rules into an in-memory worksheet. It then takes
 * the first web-view server among the windows as the view manager and switches the workspace to
 * server, non-interactive mode. Finally it opens the worksheet and starts the schedule timers and
 * the web server thread.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ObleRen;
using ZenriNex;
using WebViewServer;
using XmlDbAdapter;
using Radeo.Utilities;
using calrora;
using calrora.Splitter;
using static calrora.Splitter.SplitterCtl;

namespace DbfApp
{
    public partial class InstanceGenerator
    {
        public static ObleRen.ApplicationManager CreateAppManager(string appPath)
        {
            WebViewServer.WebViewServer wvs = null;
            // Created with all-null arguments; the real startup config is supplied afterwards
            // through SetStartupConfig.
            ApplicationManager theAppManager = new ApplicationManager((ObleRen.Workspace.ProjectConfig)null, (string)null, (object)null, (string[])null, false);

			InstanceGenerator gen = new InstanceGenerator();
			// One schema instance is shared by the generated controls and business rules below.
			Schema logicalSchema = gen.CreateSchema(theAppManager.Engine);
			ObleRen.Workspace.ProjectConfig projConfig = gen.CreateProjectConfig();

			theAppManager.SetStartupConfig(projConfig);
            // If Engine is not a Workspace, this is null and the next line throws.
            ObleRen.Workspace theWorkspace = (theAppManager.Engine as ObleRen.Workspace);
			theWorkspace.AppPathOverride = appPath;
			calrora.Splitter.SplitterCtl.Worksheet worksheet = new calrora.Splitter.SplitterCtl.Worksheet();
			worksheet.Windows = new ArrayList(gen.CreateWorkspaceControls(theWorkspace, logicalSchema));
			worksheet.BusinessRules = gen.CreateBusinessRules(logicalSchema);
			worksheet.ApplicationData = projConfig;

			wvs = null;
            // The first web-view server found wins; any later ones are ignored.
            foreach (object o in worksheet.Windows)
            {
                if (o is WebViewServer.WebViewServer)
                {
                    wvs = o as WebViewServer.WebViewServer;
                    break;
                }
            }
            if (wvs == null)
            {
                throw new ApplicationException("No objects in this application serve web pages");
            }
            theAppManager.ViewManager = wvs;

			ObleRen.Workspace.ProjectConfig oldConfig = theWorkspace.ProjConfig;
			theWorkspace.ProjConfig = projConfig;
			// Type services, import/exporters and global actions are carried over from the
			// replaced config rather than taken from the generated one.
			theWorkspace.ProjConfig.TypeServices = oldConfig.TypeServices;
			theWorkspace.ProjConfig.ImportExporters = oldConfig.ImportExporters;
			theWorkspace.ProjConfig.GlobalActions = oldConfig.GlobalActions;

			// These flags are set before PostSetup and Open run.
			Platform.Instance.RunningInServer = true;
            theWorkspace.InteractiveMode = false;

			gen.PostSetup(theWorkspace);

            // Opened with an empty path, using the in-memory worksheet instead.
            theWorkspace.Open("", worksheet, true, false);

            // Timers and the web thread start only after the workspace is open.
            theWorkspace.StartScheduleTimers();
            theAppManager.StartWebServerThread(wvs);

            return theAppManager;
        }
    }
}
