/*
 * A plugin control that keeps the user's list of workspace add-ins and turns each one's XML file
 * into installed extensibility settings on the host. AddNew and Configure let the user pick the
 * XML path through a file dialog. StartPlugin reads that file through the host, keeps the
 * resulting configuration on the add-in and stores the cookie returned by the install call.
 * Configure, Remove, UndoChanges and RedoChanges then update, uninstall or reinstall those
 * settings. OnLoadComplete must run first, because every one of these calls goes through the host
 * it stores.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using calrora.Splitter;

using Radeo.Utilities;
using ZenriNex;
using AppSharp.XAML;

namespace ObleRen
{
	/// <summary>
	/// Per-user layer over a file converter item: when Override is set, Enabled replaces the item's
	/// own Enabled flag in FileConverterItem.IsEnabled, and Settings carries the converter's own
	/// user settings object.
	/// </summary>
	[Serializable] public class FileConverterItemUserSettings
	{
		public object Settings;
		public bool Override;
		public bool Enabled = true;
	}

	[Serializable] public class WorkspacePlugin : System.Windows.Forms.UserControl, ICeliumClient, ICeliumPlugin, ISupportsUserSettings
	{
		/// <summary>
		/// Null until OnLoadComplete; Configure, Remove, StartPlugin, UndoChanges and RedoChanges
		/// all dereference it.
		/// </summary>
		private IQueryEngineHost host = null;
		private System.ComponentModel.Container components = null;
		private WorkspacePluginUserSettings userSettings = new WorkspacePluginUserSettings();

		public string Title = "Workspace Plugin";

		public WorkspacePlugin()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public void OnLoadComplete(IQueryEngineHost ws)
		{
			host = ws;
		}

		/// <summary>
		/// The cookie must be a WorkspaceAddIn or the cast throws. Only XmlPath can change in the
		/// dialog; the add-in's stored Extensibility is what gets pushed under the Cookie set by
		/// StartPlugin.
		/// </summary>
		public void Configure(object cookie)
		{
			WorkspacePluginUserSettings.WorkspaceAddIn WorkspaceAddIn = (WorkspacePluginUserSettings.WorkspaceAddIn)cookie;

			Edit(WorkspaceAddIn, false);

            ZenriNex.ISystemExtensibility sys = host.Extensibility;

            ApplicationManager.SysExtensibilityConfig exts = new ApplicationManager.SysExtensibilityConfig();

            ((ICeliumExtensible)sys).UpdateExtensibilitySettings(WorkspaceAddIn.Cookie, WorkspaceAddIn.Extensibility);
		}

        /// <summary>
        /// Root shape read from an add-in's XML file; StartPlugin casts the ReadObjectXml result to
        /// this type.
        /// </summary>
        [Serializable]
        public class PluginXml
        {
            public  ApplicationManager.SysExtensibilityConfig Extensions;
        }

        [Serializable]
        public class XmlHolder
        {
            public WorkspacePlugin.PluginXml PluginXml;
        }
		
		/// <summary>
		/// The array is rebuilt through an ArrayList because arrays have a fixed size.
		/// ArrayList.Remove drops the first equal entry and does nothing if none matches; the
		/// uninstall still runs on the cookie's stored Cookie.
		/// </summary>
		public object Remove(object cookie)
		{
			ArrayList addins = new ArrayList(userSettings.AddIns);
			addins.Remove(cookie);

			userSettings.AddIns = (WorkspacePluginUserSettings.WorkspaceAddIn[])addins.ToArray(typeof(WorkspacePluginUserSettings.WorkspaceAddIn));

            ZenriNex.ISystemExtensibility sys = host.Extensibility;

            ApplicationManager.SysExtensibilityConfig exts = new ApplicationManager.SysExtensibilityConfig();

            WorkspacePluginUserSettings.WorkspaceAddIn WorkspaceAddIn = (WorkspacePluginUserSettings.WorkspaceAddIn)cookie;

            ((ICeliumExtensible)sys).UnInstallExtensibilitySettings(WorkspaceAddIn.Cookie);

			return cookie;
		}

		#region ICeliumPlugin Members

		/// <summary>
		/// Uninstalls every add-in that has a loaded Extensibility, in list order; add-ins never
		/// started are skipped.
		/// </summary>
		void ICeliumPlugin.UndoChanges()
		{
			foreach (WorkspacePluginUserSettings.WorkspaceAddIn addIn in userSettings.AddIns)
			{
				if (addIn.Extensibility != null)
				{
					((ICeliumExtensible)host.Extensibility).UnInstallExtensibilitySettings(addIn.Extensibility);
				}
			}
		}

		/// <summary>
		/// Mirror of UndoChanges that reinstalls the same add-ins; the return value of the install
		/// call is not kept here.
		/// </summary>
		void ICeliumPlugin.RedoChanges()
		{
			foreach (WorkspacePluginUserSettings.WorkspaceAddIn addIn in userSettings.AddIns)
			{
				if (addIn.Extensibility != null)
				{
					((ICeliumExtensible)host.Extensibility).InstallExtensibilitySettings(addIn.Extensibility);
				}
			}
		}

		#endregion

		/// <summary>
		/// Reads the add-in's XML into PluginXml, stores its Extensions on the add-in and installs
		/// them. The returned cookie is kept for later Configure and Remove calls, so this must run
		/// before those.
		/// </summary>
		public void StartPlugin(object cookie)
		{
            ZenriNex.ISystemExtensibility sys = host.Extensibility;

			WorkspacePluginUserSettings.WorkspaceAddIn WorkspaceAddIn = (WorkspacePluginUserSettings.WorkspaceAddIn)cookie;


			AppSharp.XAML.Compiler c = new AppSharp.XAML.Compiler();

			WorkspacePlugin.XmlHolder holder = new WorkspacePlugin.XmlHolder();

			WorkspacePlugin.PluginXml pluginXml = (WorkspacePlugin.PluginXml)host.ReadObjectXml(false, WorkspaceAddIn.XmlPath, holder);
			WorkspaceAddIn.Extensibility = pluginXml.Extensions;
			WorkspaceAddIn.Cookie = ((ICeliumExtensible)sys).InstallExtensibilitySettings(WorkspaceAddIn.Extensibility);
		}

		/// <summary>
		/// Returns the settings' own array, so callers see the same entries the plugin edits.
		/// </summary>
		public object[] GetInstalledAddIns()
		{
			return userSettings.AddIns;
		}

		public override string ToString()
		{
			return Title;
		}

		public string GetTitle(object cookie)
		{
			WorkspacePluginUserSettings.WorkspaceAddIn WorkspaceAddIn = (WorkspacePluginUserSettings.WorkspaceAddIn) cookie;
			return WorkspaceAddIn.ToString();
		}

		/// <summary>
		/// Cancelling the dialog leaves XmlPath unchanged. CheckFileExists means only an existing
		/// file can be accepted.
		/// </summary>
		private void Edit(WorkspacePluginUserSettings.WorkspaceAddIn WorkspaceAddIn, bool newItem)
		{
			OpenFileDialog dlg = new OpenFileDialog();

			dlg.FileName = WorkspaceAddIn.XmlPath;
			dlg.AddExtension = true;
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.DefaultExt = ".xml";
			dlg.Filter = Title+" files (*.xml)|*.xml";
			dlg.Title = "Find "+Title+" file...";

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				WorkspaceAddIn.XmlPath = dlg.FileName;
			}
		}

		/// <summary>
		/// The item is appended before the dialog opens, so it stays in the list even if the user
		/// cancels and its XmlPath is left unset.
		/// </summary>
		public object AddNew()
		{
			WorkspacePluginUserSettings.WorkspaceAddIn newItem = new WorkspacePluginUserSettings.WorkspaceAddIn();

			ArrayList arl = new ArrayList(userSettings.AddIns);
			arl.Add(newItem);
			userSettings.AddIns = (WorkspacePluginUserSettings.WorkspaceAddIn[])arl.ToArray(typeof(WorkspacePluginUserSettings.WorkspaceAddIn));

			Edit(newItem, true);

			return newItem;
		}

		#region ISupportsUserSettings Members

		public Type UserSettingsType
		{
			get { return typeof(WorkspacePluginUserSettings);}
		}

		[PropertyNonSerialized]
		public object UserSettings
		{
			get {return userSettings;}
			// A null value is replaced with fresh settings; any other type than
			// WorkspacePluginUserSettings makes the cast throw.
			set
			{
				userSettings = (WorkspacePluginUserSettings)value;
				if (userSettings == null)
				{
					userSettings = new WorkspacePluginUserSettings();
				}
			}
		}

		#endregion
	}
}
