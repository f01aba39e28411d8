/*
 * Manages a user-editable list of add-in assemblies, kept in SystemPluginUserSettings, and runs
 * their lifecycle for the host. StartPlugin loads an assembly, picks a type that implements
 * ISystemPlugin, then initializes and starts it. For plugins that support editing, it also
 * installs a File menu entry whose clicks return through AddInClicked to the plugin's Edit. Remove
 * stops a plugin and drops it from the settings, while Undo and Redo uninstall or reinstall the
 * recorded menu settings of the add-ins. The host reference arrives through OnLoadComplete, so
 * that call must come before any method that touches host.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;
using calrora;

using Cyvovex.AddIns;
using ZenriNex;


namespace ObleRen
{
	/// <summary>
	/// Summary description for PluginCtl.
	/// </summary>
	[Serializable]
	public class SystemPluginCtl : UserControl,
		ISupportsUserSettings, ICeliumPlugin, ICeliumClient
	{
		/// <summary>
		/// Never stays null, because the UserSettings setter replaces a null value with a fresh
		/// empty instance.
		/// </summary>
		SystemPluginUserSettings userSettings = new SystemPluginUserSettings();
		private ZenriNex.IQueryEngineHost host;

		[Radeo.Utilities.XamlLocalizable]
		public object Description = "System AddIns";



		public SystemPluginCtl()
		{
			// One shared delegate is handed to every add-in's menu entry, and AddInClicked tells
			// them apart by the clicked item's text.
			addInHandler = new EventHandler( AddInClicked );
		}

		/// <summary>
		/// Only the assembly path is edited here; the dialog opens at the current path, and a
		/// cancel leaves ExePath as it was.
		/// </summary>
		void Edit( SystemPluginUserSettings.SystemAddIn addin, bool isNew )
		{
			OpenFileDialog fileBrowser = new OpenFileDialog();
			fileBrowser.FileName = addin.ExePath;

			fileBrowser.AddExtension = true;
			fileBrowser.CheckFileExists = true;
			fileBrowser.CheckPathExists = true;
			fileBrowser.DefaultExt = ".dll";
			fileBrowser.Filter = "System Add-In files (*.dll)|*.dll";
			fileBrowser.Title = "Find System Add-In...";
			if( fileBrowser.ShowDialog( this ) == DialogResult.OK )
			{
				addin.ExePath = fileBrowser.FileName;
			}
		}

		#region ICeliumPlugin Members

		void ICeliumPlugin.UndoChanges()
		{
			foreach( SystemPluginUserSettings.SystemAddIn addin in userSettings.AddIns )
			{
				// Only add-ins that installed menu settings in StartPlugin have a non-null
				// Extensibility, so the others are skipped.
				if( addin.Extensibility != null )
					host.Extensibility.UnInstallExtensibilitySettings( addin.Extensibility );
			}

		}
		
		void ICeliumPlugin.RedoChanges()
		{
			foreach( SystemPluginUserSettings.SystemAddIn addin in userSettings.AddIns )
			{
				if( addin.Extensibility != null )
					host.Extensibility.InstallExtensibilitySettings( addin.Extensibility );
			}

		}
		
		void StopPlugin( object cookie )
		{
			SystemPluginUserSettings.SystemAddIn addin = (SystemPluginUserSettings.SystemAddIn)cookie;
			// An add-in that failed to load or never started has no Instance, so there is nothing
			// to stop.
			if( addin.Instance != null )
			{
				addin.Instance.Stop();
				if( addin.Instance.SupportsEdit )
					host.Extensibility.UnInstallExtensibilitySettings( addin.Extensibility );
			}
		}

		public void AddInClicked( object sender, EventArgs args )
		{
			foreach( SystemPluginUserSettings.SystemAddIn addin in userSettings.AddIns )
			{
				// Matching is by title, so if two running add-ins share a title, each of them
				// opens its editor.
				if( addin.Instance != null && addin.Instance.Title == ((MenuItem)sender).Text )
				{
					addin.Instance.Edit();
				}
			}
		}

		void ICeliumPlugin.StartPlugin(object cookie)
		{
			ISystemExtensibility ext = host.Extensibility;

			SystemPluginUserSettings.SystemAddIn addin = (SystemPluginUserSettings.SystemAddIn)cookie;

			// A new add-in whose file dialog was cancelled has no path, so it is skipped rather
			// than loaded.
			if( addin.ExePath == null || addin.ExePath == "" )
				return;

			Assembly a = null;

			Type t =  null;
			try
			{
				a = ApplicationManager.LoadAssembly( addin.ExePath );
				foreach( Type possible in a.GetTypes() )
				{
					foreach( Type interType in possible.GetInterfaces() )
					{
						// The break only leaves the interface loop and the type scan goes on, so
						// when several types qualify, the last one in GetTypes order is used.
						if( interType == typeof(ISystemPlugin) )
						{
							t = possible;
							break;
						}
					}
				}
				
				if( t == null )
					throw new ApplicationException( "Selected plugin is not valid" );

				object o = System.Activator.CreateInstance(t);

				ISystemPlugin plugin = (ISystemPlugin)o;
				plugin.Initialize( host );

				// Instance must be set before CreateExtensibility runs, because that method reads
				// Instance.Title for the menu label.
				addin.Instance = plugin;

				if( addin.Instance.SupportsEdit )
					addin.Extensibility = ext.InstallExtensibilitySettings( addin.CreateExtensibility( addInHandler ) );

				plugin.Start();
			}
			catch( Exception e )
			{
				// Any failure, including the not-valid case above, reaches the caller as one
				// ApplicationException with the original exception as its inner exception.
				throw new ApplicationException( "Error initializing plugin: " + e.Message, e );
			}
		}
		
		void ICeliumPlugin.Configure(object cookie)
		{
			SystemPluginUserSettings.SystemAddIn addin = (SystemPluginUserSettings.SystemAddIn)cookie;
			Edit( addin, false );
		}
		
		object ICeliumPlugin.Remove(object cookie)
		{
			SystemPluginUserSettings.SystemAddIn addin = (SystemPluginUserSettings.SystemAddIn)cookie;

			StopPlugin( addin );

			// The array is rebuilt rather than edited in place; ArrayList.Remove drops only the
			// first entry equal to cookie and leaves the list unchanged if there is none.
			ArrayList addins = new ArrayList( userSettings.AddIns );
			addins.Remove(cookie);
			userSettings.AddIns = (SystemPluginUserSettings.SystemAddIn[])addins.ToArray(typeof(SystemPluginUserSettings.SystemAddIn));

			ISystemExtensibility ext = host.Extensibility;
			ApplicationManager.SysExtensibilityConfig config = new ApplicationManager.SysExtensibilityConfig();

			return cookie;
		}

		string ICeliumPlugin.GetTitle(object cookie)
		{
			SystemPluginUserSettings.SystemAddIn addin = (SystemPluginUserSettings.SystemAddIn)cookie;
			return Path.GetFileName(addin.ExePath);
		}

		EventHandler addInHandler;


		object ICeliumPlugin.AddNew()
		{
			SystemPluginUserSettings.SystemAddIn addin = new SystemPluginUserSettings.SystemAddIn();
			ArrayList addins = new ArrayList( userSettings.AddIns );
			// The add-in joins the list before the dialog opens, so it stays there with a null
			// ExePath even if the user cancels.
			addins.Add(addin);
			userSettings.AddIns = (SystemPluginUserSettings.SystemAddIn[])addins.ToArray(typeof(SystemPluginUserSettings.SystemAddIn));

			Edit( addin, true );
			return addin;
		}

		#endregion

		#region ISupportsUserSettings Members

		[AppSharp.XAML.PropertyNonSerialized]
		public Type UserSettingsType
		{
			get{  return typeof(SystemPluginUserSettings);  }
		}

		[AppSharp.XAML.PropertyNonSerialized]
		public object UserSettings
		{
			get{  return userSettings;  }
			set
			{
				// A value of another type throws InvalidCastException, while null becomes an empty
				// settings object.
				userSettings = (SystemPluginUserSettings)value;
				if( userSettings == null )
					userSettings = new SystemPluginUserSettings();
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
		public override string ToString()
		{
			return Radeo.Utilities.Utility.ToString( Description );
		}
	}

	[Serializable]
	public class SystemPluginUserSettings
	{
		[Serializable]
		public class SystemAddIn
		{
			public string ExePath;
			[NonSerialized]
			public ISystemPlugin Instance;
			[NonSerialized]
			public object Extensibility;

			public override string ToString()
			{
				// A path such as plugins\Foo.dll is shown as Foo, and an add-in with no path yet
				// is shown as ? Unset.
				if( ExePath != null )
					return Path.GetFileNameWithoutExtension( ExePath );
				return "? Unset";
			}

			public ApplicationManager.SysExtensibilityConfig CreateExtensibility( EventHandler handler )
			{
				ApplicationManager.SysExtensibilityConfig config = new ApplicationManager.SysExtensibilityConfig();
				// Requires Instance to be set, since its Title becomes the label of the File menu
				// entry.
				config.AddMenu( "File", Instance.Title, handler );
				return config;
			}

		}
		/// <summary>
		/// Starts as an empty array so that the loops and the ArrayList copies in AddNew and Remove
		/// work before any add-in exists.
		/// </summary>
		public SystemAddIn[] AddIns = new SystemAddIn[0];
	}
}
