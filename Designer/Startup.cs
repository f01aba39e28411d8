using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ObleRen;
using ZenriNex;

namespace Designer
{
	/// <summary>
	/// The desktop program: opens the Designer (the worksheet that DbfApp.InstanceGenerator builds)
	/// in the Workspace of the main window. DbfAppTestCtl also creates this class in a new
	/// AppDomain and hands it the temp folder through CompareTo, so that the domain resolves the
	/// program's assemblies from the program's folder (the temp folder is not needed for that).
	/// </summary>
	public class Startup : MarshalByRefObject, IComparable
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			// -design opens the worksheet in design mode (Workspace.Open's isDesign)
			Application.Run(CreateFrame(args, null, Array.IndexOf(args, "-design") >= 0));
		}

		/// <summary>
		/// The main window with the Designer's worksheet handed to its manager; its Load opens the
		/// worksheet (in design mode when isDesign). appPath is the application folder (its store,
		/// default.xml), null for the program's folder.
		/// </summary>
		public static AppFrame CreateFrame(string[] args, string appPath, bool isDesign)
		{
			ApplicationManager mgr = new ApplicationManager(null, null, null, args, isDesign);
			Workspace workspace = (Workspace)mgr.Engine;
			workspace.AppPathOverride = appPath;
			// The picture library the panes, menus and lists draw their icons from (images/ beside the program).
			string images = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images");
			workspace.PicLookup = new calrora.ImageLookup(Path.Combine(images, "images.xml"), images + Path.DirectorySeparatorChar);
			DbfApp.InstanceGenerator gen = new DbfApp.InstanceGenerator();
			Schema schema = gen.CreateSchema(workspace);
			Workspace.ProjectConfig config = gen.CreateProjectConfig();
			Workspace.ProjectConfig oldConfig = workspace.ProjConfig;
			config.TypeServices = oldConfig.TypeServices;
			config.ImportExporters = oldConfig.ImportExporters;
			config.GlobalActions = oldConfig.GlobalActions;
			mgr.SetStartupConfig(config);
			workspace.ProjConfig = config;
			calrora.Splitter.SplitterCtl.Worksheet worksheet = new calrora.Splitter.SplitterCtl.Worksheet();
			worksheet.Windows = new ArrayList(gen.CreateWorkspaceControls(workspace, schema));
			worksheet.BusinessRules = gen.CreateBusinessRules(schema);
			worksheet.ApplicationData = config;
			gen.PostSetup(workspace);
			mgr.SetStartupData(worksheet);

			AppFrame frame = new AppFrame();
			frame.Init(mgr);
			return frame;
		}

		public int CompareTo(object obj)
		{
			AppDomain.CurrentDomain.AssemblyResolve += ResolveFromProgramFolder;
			return 0;
		}

		static Assembly ResolveFromProgramFolder(object sender, ResolveEventArgs e)
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, new AssemblyName(e.Name).Name + ".dll");
			return File.Exists(file) ? Assembly.LoadFrom(file) : null;
		}
	}
}
