/*
 * Lets the user register external programs as entries in the host's Tools menu, each stored as a
 * title, an executable path and an argument string in ToolsMenuPluginCtlUserSettings. A wizard
 * collects those three values. StartPlugin then installs a menu entry built from the title and
 * keeps the handle the host returns in the add-in's Cookie, which Configure later uses to refresh
 * the entry and Remove uses to uninstall it. Clicking an entry launches the program with {F} in
 * its arguments replaced by the current document's filename, and launch failures are reported
 * through the host rather than thrown. The host arrives through OnLoadComplete, which must come
 * before any of these calls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

using calrora;
using Cyvovex.AddIns;

using ZenriNex;
using Radeo.Utilities;


namespace ObleRen
{
	/// <summary>
	/// Summary description for PluginCtl.
	/// </summary>
	[Serializable]
	public class ToolsMenuPluginCtl : UserControl,
		ISupportsUserSettings, ICeliumPlugin, ICeliumClient
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		ToolsMenuPluginCtlUserSettings userSettings = new ToolsMenuPluginCtlUserSettings();
		private IQueryEngineHost host;

		[XamlLocalizable]
		public object Description;

		public ToolsMenuPluginCtl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Kept as a field so that the same delegate is reused for every menu entry built by
			// CreateExtensibility.
			addInHandler = new EventHandler( AddInClicked );
		}

		/// <summary>
		/// Undo and redo do nothing here; menu entries change only through StartPlugin, Configure
		/// and Remove.
		/// </summary>
		void ZenriNex.ICeliumPlugin.UndoChanges()
		{
		}
		void ZenriNex.ICeliumPlugin.RedoChanges()
		{
		}

		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on explicit disposal, not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		void Edit( ToolsMenuPluginCtlUserSettings.AddIn addin, bool isNew )
		{
			WizardCtl f = new WizardCtl();
			// The picture library comes from host, so OnLoadComplete must have run before the
			// wizard is built.
			f.Init( "Tools AddIn Setup", host.GetPictureLibrary(), "Standard:New" );

#region Add pages for each parameter
			ControlLib.TextBoxEllipsesCtl exePathCtl = new ControlLib.TextBoxEllipsesCtl();
			exePathCtl.Text = addin.ExePath;
			f.Controls.Add( exePathCtl );
			exePathCtl.EllipsesClicked += new EventHandler(exePathCtl_EllipsesClicked);
			// Each page gets its control plus the add-in's current value; this page wraps the
			// control's Text property, while the other pages pass the text box itself.
			f.AddPage( "ExecutablePath", "Executable Path", "Select the path and file for the executable file you wish to add.", exePathCtl, new WizardCtl.ValueWrapper( exePathCtl, "Text" ), false, addin.ExePath, -1 );

			ControlLib.TextBoxCtl titleCtl = new ControlLib.TextBoxCtl();
			f.Controls.Add( titleCtl );
			titleCtl.Text = addin.Title;
			f.AddPage( "Title", "AddIn Title", "Enter the title you wish to see in the menu.", titleCtl, titleCtl, false, addin.Title, -1 );
			
			ControlLib.TextBoxCtl programArgsCtl = new ControlLib.TextBoxCtl();
			f.Controls.Add( programArgsCtl );
			programArgsCtl.Text = addin.Args;
			f.AddPage( "Program Arguments", "Program Arguments", "Enter the arguments you wish to be passed to the program when it is executed.\r\n\r\n" + 
				"{F} is replaced with the filename of the current loaded document.", programArgsCtl, programArgsCtl, false, addin.Args, -1 );
#endregion

			// Show the dialog...
			if( f.Start( this ) == DialogResult.OK )
			{
				// Values are copied back only on OK, so cancelling leaves the add-in exactly as it
				// was.
				addin.ExePath = exePathCtl.Text;
				addin.Title = titleCtl.Text;
				addin.Args = programArgsCtl.Text;
			}
		}

		public void AddInClicked( object sender, EventArgs args )
		{
			foreach( ToolsMenuPluginCtlUserSettings.AddIn addin in userSettings.AddIns )
			{
				// Every add-in whose title equals the clicked item's text is launched, so
				// duplicate titles start several programs.
				if( addin.Title == ((MenuItem)sender).Text )
				{
					try
					{
						// For example, Args "{F} /view" with DataFilename "a.dat" runs the program
						// with "a.dat /view"; a null Args throws here and lands in the catch
						// below.
						System.Diagnostics.Process p = System.Diagnostics.Process.Start( addin.ExePath, addin.Args.Replace( "{F}", host.DataFilename ) );
					}
					catch( Exception e )
					{
						// The error goes to the host instead of escaping from the menu click
						// handler.
						host.ReportError( this, "Invoking Add-In", "Unable to execute", "Unable to execute " + addin.ExePath + ": " + e.Message, true, null );
					}
				}
			}
		}

		#region ICeliumPlugin Members

		void ICeliumPlugin.StartPlugin(object cookie)
		{
			ISystemExtensibility ext = host.Extensibility;

			ToolsMenuPluginCtlUserSettings.AddIn addin = (ToolsMenuPluginCtlUserSettings.AddIn)cookie;

			// The returned handle is the only link to this menu entry, and both Configure and
			// Remove depend on it.
			addin.Cookie = ext.InstallExtensibilitySettings( addin.CreateExtensibility( addInHandler ) );
		}
		
		void ICeliumPlugin.Configure(object cookie)
		{
			ToolsMenuPluginCtlUserSettings.AddIn addin = (ToolsMenuPluginCtlUserSettings.AddIn)cookie;

			Edit( addin, false );

			ISystemExtensibility ext = host.Extensibility;
			ApplicationManager.SysExtensibilityConfig config = new ApplicationManager.SysExtensibilityConfig();

			// The entry is rebuilt from the edited Title so that a renamed add-in shows its new
			// label; this needs StartPlugin to have stored the Cookie first.
			ext.UpdateExtensibilitySettings( addin.Cookie, addin.CreateExtensibility( addInHandler ) );

		}

		object ICeliumPlugin.Remove(object cookie)
		{
			ArrayList addins = new ArrayList( userSettings.AddIns );
			// ArrayList.Remove drops the first entry equal to cookie and does nothing if there is
			// none; the menu entry is uninstalled afterwards through the cookie's own handle.
			addins.Remove(cookie);
			userSettings.AddIns = (ToolsMenuPluginCtlUserSettings.AddIn[])addins.ToArray(typeof(ToolsMenuPluginCtlUserSettings.AddIn));

			ISystemExtensibility ext = host.Extensibility;
			ApplicationManager.SysExtensibilityConfig config = new ApplicationManager.SysExtensibilityConfig();

			ext.UnInstallExtensibilitySettings( ((ToolsMenuPluginCtlUserSettings.AddIn)cookie).Cookie );

			return cookie;
		}

		string ICeliumPlugin.GetTitle(object cookie)
		{
			ToolsMenuPluginCtlUserSettings.AddIn addin = (ToolsMenuPluginCtlUserSettings.AddIn)cookie;
			// For example, title Viewer with path view.exe yields "Viewer (view.exe)", the same
			// text that AddIn.ToString gives.
			return addin.Title + " (" + addin.ExePath + ")";
		}

		EventHandler addInHandler;

		object ICeliumPlugin.AddNew()
		{
			ToolsMenuPluginCtlUserSettings.AddIn addin = new ToolsMenuPluginCtlUserSettings.AddIn();
			ArrayList addins = new ArrayList( userSettings.AddIns );
			// The add-in joins the list before the wizard opens, so it remains even if the wizard
			// is cancelled, with a null title, path and arguments.
			addins.Add(addin);
			userSettings.AddIns = (ToolsMenuPluginCtlUserSettings.AddIn[])addins.ToArray(typeof(ToolsMenuPluginCtlUserSettings.AddIn));

			Edit( addin,  true );
			return addin;
		}

		#endregion

		#region ISupportsUserSettings Members

		[AppSharp.XAML.PropertyNonSerialized]
		public Type UserSettingsType
		{
			get{  return typeof(ToolsMenuPluginCtlUserSettings);  }
		}

		[AppSharp.XAML.PropertyNonSerialized]
		public object UserSettings
		{
			get{  return userSettings;  }
			set
			{
				userSettings = (ToolsMenuPluginCtlUserSettings)value;
				if( userSettings == null )
					userSettings = new ToolsMenuPluginCtlUserSettings();
			}
		}
		#endregion
		#region ICeliumClient Members

		object[] ICeliumPlugin.GetInstalledAddIns()
		{
			return userSettings.AddIns;
		}

		/// <summary>
		/// Called by ObleRen when document loaded
		/// </summary>
		/// <param name="ws">The Celium IQueryEngineHost provider</param>
		public void OnLoadComplete( IQueryEngineHost ws )
		{
			host = ws;
		}

		#endregion

		private void exePathCtl_EllipsesClicked(object sender, EventArgs e)
		{
			OpenFileDialog fileBrowser = new OpenFileDialog();
			// The dialog opens at the path already typed, and a chosen file replaces the text box
			// content.
			fileBrowser.FileName = ((ControlLib.TextBoxEllipsesCtl)sender).Text;

			fileBrowser.AddExtension = true;
			fileBrowser.CheckFileExists = true;
			fileBrowser.CheckPathExists = true;
			fileBrowser.DefaultExt = ".exe";
			fileBrowser.Filter = "Executable files (*.exe)|*.exe|All files (*.*)|*.*";
			fileBrowser.Title = "Find Executable File";
			if( fileBrowser.ShowDialog( this ) == DialogResult.OK )
			{
				((ControlLib.TextBoxEllipsesCtl)sender).Text = fileBrowser.FileName;
			}
		}

		public override string ToString()
		{
			return Radeo.Utilities.Utility.ToString( Description );
		}
	}

	[Serializable]
	public class ToolsMenuPluginCtlUserSettings
	{
		[Serializable]
		public class AddIn
		{
			public string Title;
			public string ExePath;
			public string Args;

			[NonSerialized]
			public object Cookie;

			public override string ToString()
			{
				return Title + " (" + ExePath + ")";
			}

			public ApplicationManager.SysExtensibilityConfig CreateExtensibility( EventHandler handler )
			{
				ApplicationManager.SysExtensibilityConfig config = new ApplicationManager.SysExtensibilityConfig();
				// The label is Title, which AddInClicked also uses as its lookup key to find the
				// add-in.
				config.AddMenu( "Tools", Title, handler );
				return config;
			}
		}
		/// <summary>
		/// Starts empty so that the foreach loops and the ArrayList copies work before any add-in
		/// is added.
		/// </summary>
		public AddIn[] AddIns = new AddIn[0];
	}
}
