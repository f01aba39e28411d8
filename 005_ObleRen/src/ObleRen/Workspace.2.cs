/*
 * Links and helpers of the workspace control, which hosts panes in a splitter and serves as query
 * host, service provider and temp-file server. Property links copy values that the host resolves
 * onto named properties or fields of contained objects, and they are applied again whenever the
 * link manager changes. User settings go out through Compiler.Save and come back through the
 * compiler, with loaded configs cached per file, and window bounds, per-object settings and
 * file-converter settings are restored from them. Type services, the security manager and file
 * converters are all read from ProjConfig, and the first two are cached after their first build.
 */
using System.Xml.Serialization;
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using calrora.Splitter;
using calrora;
using static ObleRen.ServiceTemplateTree;
using ZenriNex;
using static ZenriNex.Schema;
using Radeo.Utilities;
using System.Reflection;
using AppSharp.XAML;

namespace ObleRen
{
	public partial class Workspace : calrora.Splitter.SplitterCtl, IServiceProvider, IExtendedProperties, IRestartable, IObjectContainer, ZenriNex.IQueryEngineHost, ZenriNex.IQueuedItemHost, ZenriNex.ICeliumTempFileServer
	{
		#region properties
		/// <summary>
		/// Each link resolves its target path through the host and assigns the value to a property,
		/// or else a public field, of the source object found in the container. An invalid source
		/// path is reported and its link dropped, and the loop moves on. After assignment, a member
		/// marked RestartOnChange makes an IRestartable object restart with the attribute's Tag.
		/// </summary>
		public static void ApplyLinks(PropertyLinkManager mgr, Control container, ZenriNex.IQueryEngineHost host, string containerPath)
		{
			if (host == null)
				return; //if there is no host, we cannot apply the linkage
			// Containers that implement IObjectContainer expose their own object list, which
			// replaces the plain child controls as the search set.
			ICollection col = container.Controls;
			if (container is IObjectContainer)
				col = ((IObjectContainer)container).ContainedObjects;
			foreach(PropertyLink link in mgr.GetLinks())
			{
				object val = host.Resolve(link.TargetPath);
				object obj = null;
				try
				{
					obj = ObjNavigatorMgr.GwsFind(col, link.SourcePath, containerPath);
				}
				catch(Exception ex)
				{
					host.ReportError(null, "Load", "Applying Links", "The link " + link + " is not valid and has been removed: " + ex.Message, "", true, null);
					mgr.RemoveLinkNoEvent(link);
					continue;
				}
				PropertyInfo prop = obj.GetType().GetProperty(link.PropertyName);
				MemberInfo smInfo = null;
				if (prop != null)
				{
					prop.SetValue(obj, val, new object[0]);
					smInfo = prop;
				}
				else
				{
					FieldInfo fld = obj.GetType().GetField(link.PropertyName);
					fld.SetValue(obj, val);
					smInfo = fld;
				}

				RestartOnChangeAttribute[] attribs = (RestartOnChangeAttribute[])smInfo.GetCustomAttributes(typeof(RestartOnChangeAttribute), true);
				if (attribs.Length > 0)
				{
					if (obj is IRestartable)
						((IRestartable)obj).RestartOnPropertyChange(attribs[0].Tag);
				}
			}
		}
		/// <summary>
		/// A value loaded from the user's saved options takes priority over the project's default,
		/// and an unknown ID gives null.
		/// </summary>
		public object GetUserSetting(string settingName)
		{
			//find first in the "Selected settings" object, build into the runtime application
			foreach (Workspace.UserOptionsConfig.UserOption opt in UserSettings.UserOptions.Values)
			{
				if (settingName == opt.ID)
					return opt.Value;
			}
			foreach (Workspace.ProjectConfig.UserOptionItem opt in ProjConfig.UserOptions)
			{
				if (opt.ID == settingName)
					return opt.DefaultValue;
			}
			return null;
		}
		/// <summary>
		/// Resets the unlinked member to a fresh instance of its type, so an int property becomes
		/// 0. A source that cannot be found raises NullReferenceException.
		/// </summary>
		public static void ApplyLinkRemoved(Control container, ZenriNex.IQueryEngineHost host, string source, string property)
		{
			ICollection col = container.Controls;
			if (container is IObjectContainer)
				col = ((IObjectContainer)container).ContainedObjects;
			object ob = ObjNavigatorMgr.GwsFind(col, source);
			if (ob == null)
				throw new NullReferenceException();
			PropertyInfo p = ob.GetType().GetProperty(property);
			if (p != null)
			{
				p.SetValue(ob, Activator.CreateInstance(p.PropertyType), new object[0]);
			}
			else
			{
				FieldInfo f = ob.GetType().GetField(property);
				f.SetValue(ob, Activator.CreateInstance(f.FieldType));
			}
		}
		/// <summary>
		/// Re-runs every link with this workspace as both container and host, starting from the
		/// root path "".
		/// </summary>
		void LinkManager_Changed(object sender, EventArgs e)
		{
			ApplyLinks(LinkManager, this, this, "");
		}
		void LinkManager_LinkRemoved(string source, string property)
		{
			ApplyLinkRemoved(this, this as ZenriNex.IQueryEngineHost, source, property);
		}
		public void ReplaceObject(object obj, IHasIcon icon)
		{
		}
		#endregion

		/// <summary>
		/// Hands editing to PropertyEditor, which gets this workspace as owner and host along with
		/// the shared image lookup.
		/// </summary>
		public void EditObject(object obj, string fieldName)
		{
			PropertyEditor.EditField(this, PicLookup, this, obj, fieldName);
			
		}

		public void WriteObjectAsXml(bool binaryText, string file, object graph)
		{
			SaveObject(binaryText, file, graph);
		}
		/// <summary>
		/// Binary mode passes the raw bytes and text mode passes the whole file as a string; both
		/// go to InstantiateXaml unchanged.
		/// </summary>
		public object ReadObjectXml(bool binaryText, string file, object root)
		{
			object data = null;
			if (binaryText)
			{
				Stream str = File.OpenRead(file);
				byte[] buffer = new byte[str.Length];
				str.Read(buffer, 0, (int)str.Length);
				data = buffer;
				str.Close();
			}
			else
			{
				StreamReader rdr = new StreamReader(file);
				string buffer = rdr.ReadToEnd();
				data = buffer;
				rdr.Close();
			}
			return InstantiateXaml(root, data);
		}

		/// <summary>
		/// Wraps the content in a one-off group template. FinishedSetup must run before
		/// ConstructItem, which builds the object under the given root.
		/// </summary>
		object InstantiateXaml(object root, object data)
		{
			ServiceTemplateTree.Templates.Group.Template group = new ServiceTemplateTree.Templates.Group.Template();
			group.Constructor = new ServiceTemplateTree.Templates.Group.Template.ConstructionInfo();
			group.Constructor.Content = data;
			group.FinishedSetup(this);

			object obj = group.ConstructItem(root, PicLookup);
			return obj;
		}

		/// <summary>
		/// Only three types are served: ImageLookup returns the picture lookup, while Workspace and
		/// IQueryEngineHost both return this instance. Anything else gives null.
		/// </summary>
		public object GetService(Type type)
		{
			if (type == typeof(ImageLookup))
			{
				return PicLookup;
			}
			if (type == typeof(Workspace))
			{
				return this;
			}
			else if (type == typeof(ZenriNex.IQueryEngineHost))
				return this;
			return null;
		}
		internal UserOptionsConfig UserSettings{get{return currentOptions;}}

		/// <summary>
		/// Skipped entirely when the project does not support user settings; otherwise writes to
		/// the default path that GetUserOptionsFile chooses.
		/// </summary>
		public void SaveUserSettings()
		{
			if (ProjConfig.SupportUserSettings) 
				SaveUserSettings(GetUserOptionsFile());
		}

		/// <summary>
		/// The dialog opens on the default settings path, and cancelling writes nothing.
		/// </summary>
		public void ExportUserSettings()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = "Save User Settings...";
			dlg.FileName = GetUserOptionsFile();
			dlg.Filter = "Settings (*.userdata)|*.userdata|All Files (*.*)|*.*";
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				SaveUserSettings(dlg.FileName);
			}
		}
		#region chunk 2
		/// <summary>
		/// Each name is a new GUID in the per-user folder, registered with a five-minute timeout.
		/// The lock guards tempFiles because callers may request names concurrently.
		/// </summary>
		public string GetTempFileName()
		{
			//receive temp folder, make sure all private to celium and to user
			string path = GetTempPath();
			path = Path.Combine(path, Guid.NewGuid().ToString() + ".tmp");
			lock(tempFiles)
			{
				Tempfile temp = new Tempfile();
				temp.FileName = path;
				temp.TimeOut = DateTime.Now.AddMinutes(5);

				tempFiles.Add(temp);
			}
			return path;
		}
		/// <summary>
		/// Builds "&lt;account&gt;_&lt;AppName&gt;" under the system temp folder and creates it on
		/// first use. A creation failure is rethrown as ApplicationException carrying the original
		/// message.
		/// </summary>
		public string GetTempPath()
		{
			//create folder for celium only
			string folder = VersionInfo.AppName;

			//uniquely name user folder
			string user = AccountManager.AccountName;

			//and a folder for this user
			string userFolder = user + "_" + folder;
			string path = Path.Combine(Path.GetTempPath(), userFolder);

			//create when ready
			if (!Directory.Exists(path))
				try
				{
					Directory.CreateDirectory(path);
				}
				catch(Exception ex)
				{
					throw new ApplicationException("Cannot create temporary folder: " + ex.Message);
				}

			return path;	
		}
		#endregion

		/// <summary>
		/// Loading with setControls true pushes the imported values into the live objects right
		/// away.
		/// </summary>
		public void ImportUserSettings()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Load User Settings...";
			dlg.FileName = GetUserOptionsFile();
			dlg.Filter = "Settings (*.userdata)|*.userdata|All Files (*.*)|*.*";
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				LoadUserSettings(true, dlg.FileName);
			}
		}

		/// <summary>
		/// The window is recorded only in interactive mode. A maximized window is stored shrunk by
		/// 50 on every side, so a width of 1200 at left 0 saves as width 1100 at left 50, together
		/// with the maximized flag. A minimized window leaves the previous bounds unchanged.
		/// </summary>
		public void SaveUserSettings(string filename)
		{
			//build user options data
			Hashtable ht = UserOptions.GetUserOptionsData(PicLookup, this);

			//load "current" options
			UserOptionsConfig config = UserSettings;
			if (UserSettings == null)
				config = new UserOptionsConfig();

			//apply "current" app version
			config.AppVersion = ProjConfig.Version;

			if (InteractiveMode) //don't get maximized or window positions if we're not interactive.
			{
				Form f = (Form)GetMainWindow();
				if (f.WindowState == FormWindowState.Maximized)
				{
					int layoutFix = 50;
					config.IsMaximized = true;
					config.Width = f.Width - layoutFix*2;
					config.Left = f.Left + layoutFix;
					config.Top = f.Top + layoutFix;
					config.Height = f.Height - layoutFix*2;
				}
				else if (f.WindowState == FormWindowState.Normal)
				{
					config.IsMaximized = false;
					config.Width = f.Width;
					config.Left = f.Left;
					config.Top = f.Top;
					config.Height = f.Height;
				}
			}			

			//update options
			config.OptionsByObject = ht;
			// File-converter settings are gathered into ProjectSettings, which is created first if
			// the loaded config lacks it.
			if (config.ProjectSettings == null)
				config.ProjectSettings = new UserOptionsConfig.ProjectSettingsUserConfig();
			GetProjConfigUserSettings(ref config.ProjectSettings);
			//save settings
			Compiler.Save(config, config, "", typeof(UserOptionsConfig).Name, null, filename, new Hashtable(), new object[0]);
		}
		/// <summary>
		/// Writes the project's permission set in the same serialized form that user settings use.
		/// </summary>
		public void ExportDefaultPermissions(string file)
		{
			Compiler.Save(ProjConfig.Permissions, ProjConfig.Permissions, "", typeof(SecManager).Name, null, file, new Hashtable(), new object[0]);
		}
		/// <summary>
		/// Built once and reused afterwards. One report is made for each configured import/exporter
		/// whose adapter says it can export, carrying that entry's location, icon and roles, and
		/// the project's global actions are attached.
		/// </summary>
		private TypeServices GetGlobalTypeServices()
		{
			if (globalTypeServicesCache != null)
				return globalTypeServicesCache;
			if (globalTypeServicesCache == null)
			{
				TypeServices service = new TypeServices();
				//fill reports from "config import/exporters []
				List<TypeServices.Report> rpts = new List<TypeServices.Report>();
				if (ProjConfig.ImportExporters != null)
				{
					foreach(ProjectConfig.ImportExporter exp in ProjConfig.ImportExporters)
					{
						IExternalDataAdapter ews = (IExternalDataAdapter)Resolve(exp.Location);
						bool isImport;
						bool allowCustomGen;
						bool allowCustomReport;
						bool canExport;
						bool allowAutoExport;
						bool hasRelationalLinks;
						bool supportsRegeneration;
						bool isReadOnly;
						ComplexType headerType;
						ComplexType[] detailTypes;
						ews.GetSettings(out isImport, out allowCustomGen, out allowCustomReport, 
											out canExport, out allowAutoExport, out hasRelationalLinks, out supportsRegeneration, 
											out isReadOnly, out headerType, out detailTypes);

						if (canExport)
						{
							TypeServices.Report r = new TypeServices.Report();
							r.Location = exp.Location;
							r.SmallIcon = exp.SmallIcon;
							r.RequiredRoles = exp.RequiredRoles;
							rpts.Add(r);
						}
					}
				}
				service.Reports = rpts.ToArray();
				service.Actions = ProjConfig.GlobalActions;
				globalTypeServicesCache = service;
			}
			return globalTypeServicesCache;
		}
		/// <summary>
		/// A null type asks for the global services. On the first typed call the dictionary is
		/// filled from ProjConfig.TypeServices, and each entry is processed against the element of
		/// that name in the calling type's schema. Duplicate type names make Dictionary.Add throw,
		/// and unmatched names return null.
		/// </summary>
		public TypeServices GetTypeServices(ComplexType type)
		{
			if (type == null) //global offering
				return GetGlobalTypeServices();

			if (ProjConfig.TypeServices == null)
				return null;
			if (typeServiceCache == null)
			{
				Dictionary<string, TypeServices> cache = new Dictionary<string, TypeServices>();
				foreach(ProjectConfig.TypeServiceEntry te in ProjConfig.TypeServices)
				{
					cache.Add(te.CTypeName, te.Services);
					te.Services.Processing(this, type.OwnerSchema.FindElement(te.CTypeName));
				}
				typeServiceCache = cache;
			}
			TypeServices service = null;
			typeServiceCache.TryGetValue(type.Name, out service);
			return service;
		
		}
		/// <summary>
		/// When the project has no permissions, a default SecManager is created. A current
		/// permission set, if present, is used in its place. Initialize runs only on the first
		/// call, on whichever manager is chosen at that time.
		/// </summary>
		public ISecurityManager GetSecurityManager()
		{
			if (ProjConfig.Permissions == null)
			{
				ProjConfig.Permissions = new SecManager();
				ProjConfig.Permissions.OnLoadComplete(this);
			}

			ISecurityManager mgr = null;
			if (currPermissions == null)
				mgr = ProjConfig.Permissions;
			else
				mgr = currPermissions;
			if (!initializedSecMgr)
			{
				mgr.Initialize(this, ProjConfig.UsersDatabase);
				initializedSecMgr = true;
			}
			return mgr;
		}		
		public DialogResult ShowUpdateDialog(UpdateConfig cfg)
		{
			UpdateDetails updDetails = new UpdateDetails();
			updDetails.Init(this, cfg, ProjConfig);
			DialogResult res = updDetails.ShowDialog(FindForm());
			return res;
		}
		/// <summary>
		/// The extension is compared without its dot and case-sensitively, so "report.pdf" looks
		/// for InputType "pdf". The first enabled converter whose OutputType is in the preferred
		/// list does the work, and its errors are wrapped with the converter's name. With no match,
		/// the original filename comes back.
		/// </summary>
		public string ConvertFile(string filename, string[] preferredOutputTypes)
		{
			//get extension of file
			string ext = Path.GetExtension(filename);
			ext = ext.Trim('.');

			Hashtable supported = new Hashtable();
			foreach(string str in preferredOutputTypes)
				supported[str] = true;

			foreach(ProjectConfig.FileConverterItem item in ProjConfig.FileConverters.Values)
			{
				ProjectConfig.FileConverterBase conv = item.Converter;
				if (conv.InputType == ext)
				{
					if (supported.Contains(conv.OutputType))
					{
						if (item.IsEnabled == false) //don't use converters that are disabled by the user
							continue;

						try
						{
							return conv.Convert(this, filename);
						}
						catch(Exception ex)
						{
							throw new ApplicationException("Unable to run file conversion for " + item.ConverterName + ": " + ex.Message, ex);
						}
					}
				}
			}
			//do nothing
			return filename;
		}

		/// <summary>
		/// Type.GetMethod looks up a public method by name only, so overloaded names throw
		/// AmbiguousMatchException.
		/// </summary>
		public object InvokeMethod(object obj, string methodName, object[] prams)
		{			
            return obj.GetType().GetMethod(methodName).Invoke(obj, prams);
		}

		/// <summary>
		/// A null on either side acts as a wildcard for source and complex type, and the first
		/// matching hyperlink wins. The view is selected before the window is resolved, and a
		/// window that cannot highlight paths raises an error.
		/// </summary>
		public bool GoTo(string sourceObject, string schema, string cType, string path)
		{
			if (ProjConfig.HyperlinkManager.Enabled)
			{
				foreach(ProjectConfig.HyperlinkManagerConfig.HyperlinkItem hl in ProjConfig.HyperlinkManager.Items)
				{
					bool sourceMatches = true;
					if ((sourceObject != null) && (hl.Source != null) && (hl.Source != sourceObject))
						sourceMatches = false;
					if ((cType != null) && (hl.CType != null) && (hl.CType != cType))
						sourceMatches = false;
					if (sourceMatches)
					{
						if (SelectViewEvent != null)
							SelectViewEvent(hl.View, null);

						IHyperlinkTarget tgt = Resolve(hl.Window) as IHyperlinkTarget;
						if (tgt == null)
							throw new ApplicationException("The window property of the hyperlink is not configured. This window does not support hyperlinks.");
						tgt.HighlightPath(path);
						return true;
					}
				}
				return false;
			}
			else
				return false;
		}

		/// <summary>
		/// Base modules and namespaces come first, followed by the additional ones, for the
		/// compiler to use when loading settings.
		/// </summary>
		void GetCompilerModules(out Module[] modules, out string[] namespaces)
		{
			ArrayList mods = new ArrayList();
			mods.AddRange(ServiceTemplateTree.CompilerModules);
			mods.AddRange(ServiceTemplateTree.AdditionalModules);

			modules = (Module[])mods.ToArray(typeof(Module));

			ArrayList nmspaces = new ArrayList();
			nmspaces.AddRange(ServiceTemplateTree.CompilerNamespaces);
			nmspaces.AddRange(ServiceTemplateTree.AdditionalNamespaces);
			namespaces = (string[])nmspaces.ToArray(typeof(string));
		}

		/// <summary>
		/// An override path wins outright. A designer with an open file uses that file, interactive
		/// mode uses the entry assembly, an ASP host returns its root folder directly, and all
		/// other cases use this assembly.
		/// </summary>
		public string GetAppPath()
		{
            if (AppPathOverride != null)
                return AppPathOverride;

			string nameWithExt = null;
			if (this.DesignMode && Owner.CurrentFilename != null)
				nameWithExt = Owner.CurrentFilename;
			else if (InteractiveMode)
				nameWithExt = Assembly.GetEntryAssembly().CodeBase;
			else
			{
				if (Platform.Instance.IsAsp)
					return Platform.Instance.AspRootFolder;
				else
					nameWithExt = Assembly.GetExecutingAssembly().CodeBase;
			}
			// CodeBase is a URI; it is made a plain local path (with its leading '/' off Windows) so
			// Path.GetDirectoryName receives one.
			if (nameWithExt.StartsWith("file:\\"))
				nameWithExt = nameWithExt.Substring("file:\\".Length);
			if (nameWithExt.StartsWith("file:///"))
				nameWithExt = new Uri(nameWithExt).LocalPath;//for the IE using app;
			nameWithExt = Path.GetDirectoryName(nameWithExt);
			return nameWithExt;
		}
		public string GetShortNameWithVersion()
		{
			//we do a bit of parsing to determine the version
			//and we only include the major and minor versions
			if (ProjConfig.Version == null)
				return ProjConfig.ShortName;
			string[] parsed = ProjConfig.Version.Split('.');
			if (parsed.Length != 4)
				return ProjConfig.ShortName;
			ArrayList contents = new ArrayList(parsed);
			contents.RemoveAt(contents.Count-1);
			contents.RemoveAt(contents.Count-1);
			contents.RemoveAt(contents.Count-1);
			contents.Add("0"); //tack on version 0

			return ProjConfig.ShortName + contents[0].ToString() + "_" + contents[1].ToString();
		}
		private string GetUserOptionsFile()
		{
			return GetUserOptionsFile(true);
		}
		/// <summary>
		/// An existing file next to the application is preferred, for example "App3_0.userdata". If
		/// none exists, the path in the user's local application data is returned without checking
		/// that it exists.
		/// </summary>
		private string GetUserOptionsFile(bool appendVer)
		{
			string fName = GetAppPath();
			//first try the shortname.userdata in the executable directory
			fName = Path.Combine(fName, (appendVer ? GetShortNameWithVersion() : ProjConfig.ShortName) + ".userdata");
			if (File.Exists(fName))
				return fName;
			//that failed, use the user's application folder instead
			fName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			fName = Path.Combine(fName, (appendVer ? GetShortNameWithVersion() : ProjConfig.ShortName) + ".userdata");
			return fName;
		}
		#region IVersionInfo Members

		public IVersionInformation VersionInfo
		{
			get{return ProjConfig;}
		}

		#endregion


		/// <summary>
		/// Hides Control.DesignMode with the project's designer flag, which is what GetAppPath
		/// tests.
		/// </summary>
		public new bool DesignMode
		{
			get{return ProjConfig.IsDesigner;}
		}

		/// <summary>
		/// Every top-level object implementing ICeliumPlugin is resolved by name and each of its
		/// installed add-ins is started. A failing add-in is reported and the remaining ones still
		/// start.
		/// </summary>
		public void LoadPlugins()
		{
			Hashtable objNames = ObjectFinder.GetObjectsList(TopLevelControls, typeof(ICeliumPlugin));
			foreach(string cName in objNames.Values)
			{
				ICeliumPlugin plugin = Resolve(cName) as ICeliumPlugin;
				if (plugin != null)
				{
					foreach(object add in ((object[])plugin.GetInstalledAddIns()))
					{
						try
						{
							plugin.StartPlugin(add);
						}
						catch(Exception ex)
						{
							ReportError(this, "Starting Plugin", "Error starting " + plugin.GetTitle(add), "Unable to start plugin '" + plugin.GetTitle(add) + "': " + ex.Message, ex.ToString(), true, null);
						}
					}
				}
			}
		}

		public void LoadUserSettings(bool setControls)
		{
			LoadUserSettings(setControls, GetUserOptionsFile());
		}

		/// <summary>
		/// A config cached for this filename is reused, which skips both file reading and window
		/// placement. A parse failure is reported, the empty config is cached under the filename,
		/// and the method falls through to defaults.
		/// </summary>
		public void LoadUserSettings(bool setControls, string filename)
		{
			Hashtable userSettingsObjects = ObjectFinder.GetObjectsList(TopLevelControls, typeof(ISupportsUserSettings));

			Module[] modules;
			string[] namespaces;

			GetCompilerModules(out modules, out namespaces);

			Compiler parser = new Compiler();  
			UserOptionsConfig loadedConfig = null;
			if (userSettingsCache.Contains(filename))
				loadedConfig = (UserOptionsConfig)userSettingsCache[filename];
			if (loadedConfig != null)
			{
			}
			else
			{
				bool loaded = File.Exists(filename);
				if (loaded)
				{
					loadedConfig = new UserOptionsConfig();
				    try
                    {
                        loadedConfig = (UserOptionsConfig)parser.Instantiate(filename, modules, null, namespaces).Object;
                    }
                    catch(Exception ex)
					{
						ReportError(this, "Loading User Settings", "Error loading user settings", "The application was unable to load the user settings due to an internal error: " + ex.Message + ". The application will start but some objects' settings may have reset to their default configuration.", ex.ToString(), true, null);
						loaded = false;
						userSettingsCache[filename] = loadedConfig;
					}
					if (loaded)
					{
						currentOptions = loadedConfig;
						userSettingsCache[filename] = loadedConfig;
						if (InteractiveMode)
						{                        
							Form f = (Form)GetMainWindow();
							// Guards against stored sizes too small to use; a saved height of 40
							// becomes the working-area height minus 100.
							if (loadedConfig.Height < 100)
								loadedConfig.Height = Screen.PrimaryScreen.WorkingArea.Height - 100;
							if (loadedConfig.Width < 100)
								loadedConfig.Width = Screen.PrimaryScreen.WorkingArea.Width - 100;
							f.SetBounds(loadedConfig.Left,loadedConfig.Top,loadedConfig.Width, loadedConfig.Height);


							ForceResize();
						}
					}
				}
                // For a missing or unreadable file on a desktop that should set controls, the
                // window is centred with a margin of one twentieth of the screen width. On a
                // 1920x1080 screen the margin is 96, giving 1728x888 at (96, 96).
                if(!loaded)
				{
					loadedConfig = new UserOptionsConfig();
                    if(!Platform.Instance.RunningInServer & setControls)
                    {

                        //default layout
                        Form f = (Form)GetMainWindow();

                        int screenWidth = Screen.PrimaryScreen.Bounds.Width;
                        int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                        int spacer =screenWidth / 20;
                        screenWidth = screenWidth - (2 * spacer); //five percent on each side
                        screenHeight = screenHeight - (2 * spacer);
                        f.SetBounds(spacer,spacer,screenWidth, screenHeight);
                    }
				}
			}
			if (setControls)
			{
				//load settings for options
				SetProjConfigUserSettings(loadedConfig.ProjectSettings);
				foreach(string cname in userSettingsObjects.Values)
				{
					// Hashtable returns null for a missing key, so objects without saved data
					// receive null as their settings.
					object obj = loadedConfig.OptionsByObject[cname];
					ISupportsUserSettings sus = Resolve(cname) as ISupportsUserSettings;
					if (sus != null)
						try
						{
							sus.UserSettings = obj;
						}
						catch(Exception ex)
						{
							ReportError(this, "Loading", "Loading User Settings", "Error loading user settings for " + cname + ", the object may not be usable: " + ex.Message, ex.ToString(), true, null);
						}
				}
			}
		}
		/// <summary>
		/// Only converters whose names appear in the saved data are updated; the rest keep their
		/// current settings.
		/// </summary>
		private void SetProjConfigUserSettings(UserOptionsConfig.ProjectSettingsUserConfig config)
		{
			foreach(ProjectConfig.FileConverterItem fci in ProjConfig.FileConverters.Values)
			{
				if (config.FileConverters.Contains(fci.ConverterName))
				{
					ISupportsUserSettings sus = (ISupportsUserSettings)fci;
					sus.UserSettings = config.FileConverters[fci.ConverterName];
				}
			}
		}
		/// <summary>
		/// The mirror image of SetProjConfigUserSettings: each converter's settings are stored
		/// under its ConverterName. Each item must implement ISupportsUserSettings, or the cast
		/// throws.
		/// </summary>
		private void GetProjConfigUserSettings(ref UserOptionsConfig.ProjectSettingsUserConfig config)
		{
			if (config == null)
				config = new UserOptionsConfig.ProjectSettingsUserConfig();
			foreach(ProjectConfig.FileConverterItem fci in ProjConfig.FileConverters.Values)
			{
				ISupportsUserSettings sus = (ISupportsUserSettings)fci;
				config.FileConverters[fci.ConverterName] = sus.UserSettings;
			}
		}
		/// <summary>
		/// A control dragged in from outside is hosted in a new running pane, and the args report
		/// that pane and that it was added.
		/// </summary>
		private void ForeignObjectDragOver(object sender, SplitterCtl.ForeignControlDragOverArgs args)
		{
			//get info for hte control, add a RunningPane to move it about the workspace
			RunningPane pane = AddControl((Control)args.Control, args.Name, args.SmallIcon, args.Title);
			args.RunningPane = pane;
			args.Added = true;
		}

		#region Windows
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


		/// <summary>
		/// Drop support is turned on only when not running in a server.
		/// </summary>
		private void InitializeComponent()
		{
            if (!Platform.Instance.RunningInServer)
            {
                this.AllowDrop = true;
            }
			this.SuspendLayout();
			// 
			// Workspace
			// 
			this.Name = "Workspace";
			this.Size = new System.Drawing.Size(448, 250);
			this.ResumeLayout(false);

		}
		#endregion
		#region favorites
		/// <summary>
		/// Stores the template root and fixes the caption height and colour used by the splitter.
		/// </summary>
		public void Init(ServiceTemplateTree.Celium root)
		{
			TemplateRoot = root;
			CaptionCY = 20;
			CaptionColor = SystemColors.InactiveCaption;
		}
		/// <summary>
		/// The splitter content is reset to the system controls, and each one is added back both as
		/// a child control and as a splitter entry.
		/// </summary>
		public void Reset()
		{
			base.ResetContent((Control[])SystemControls.ToArray(typeof(Control)));
			
			foreach(Control ctle in SystemControls)
			{
				Controls.Add(ctle);
				AddControl(ctle);
			}
		}

		public bool Dirty
		{
			get
			{
				return dirty;
			}
			set
			{
				dirty = value;
			}
		}
		#endregion

		#region public interface
		/// <summary>
		/// The running pane is removed before the control is taken out of Controls and out of the
		/// splitter.
		/// </summary>
		public void RemoveControl(object dragObject, Control ctl)
		{
			DeleteRunningPane(dragObject);
			Controls.Remove(ctl);
			DeleteControl(ctl);
		}
		/// <summary>
		/// A null id gets a fresh name based on the control's type name, and a null title falls
		/// back to that name. The control stays hidden until its pane is shown, and the returned
		/// pane is used to move it about.
		/// </summary>
		public RunningPane AddControl(Control ctl, string id, string icon, string title)
		{
			if (id == null)
				ctl.Name = FindNewName(ctl.GetType().Name);
			else
				ctl.Name = id;
			if (title == null)
				title = ctl.Name;
			Controls.Add(ctl);
			base.AddControl(ctl, ctl.Name, icon, title);
			SetPaneProperties(ctl.Name, ImageLookup.GetGroup(icon), ImageLookup.GetItem(icon), title, SplitterPane.eFrameType.SUNKEN);
			RunningPane pane = CreateRunningPane(ctl.Name);
			RefreshCaptions();
			ctl.Visible = false;
			return pane;
		}
		public void SetFocusToControl(Control ctl)
		{
			ctl.Focus();
		}
		public void GetActiveExtendedPropertiesContainer(object topLevelContainer, ref IExtendedProperties prop1, ref IExtendedProperties prop2)
		{
			base.GetActiveExtendedPropertiesContainer(topLevelContainer, ref prop1, ref prop2);
		}
		#endregion

		/// <summary>
		/// An empty info set leaves HelpDb unchanged, and any failure is rethrown wrapped in
		/// ApplicationException.
		/// </summary>
		private void LoadHelp(string filename)
		{
			//load the file as XML
			try
			{
				XmlInfoSet info = XmlFile.LoadFile(filename, HelpDb.Schema, HelpDb.Schema.Root);
				if (info.Count > 0)
					HelpDb.Load(info);
			}
			catch (Exception ex)
			{
				throw new ApplicationException("Error loading help file: " + ex.Message, ex);
			}
		}
		/// <summary>
		/// Any failure while saving is discarded without a report.
		/// </summary>
		private void SaveHelp(string filename)
		{
			try
			{
				XmlInfoSet info = null;
				info = HelpDb.Save();
				info.WriteToFile(filename);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Only files named &lt;appname&gt;.&lt;ui&gt;.&lt;culture&gt;.clf are used, with the
		/// application name compared case-insensitively; for example "App.en-US.fr-FR.clf" gives ui
		/// "EN-US" and culture "FR-FR". Each Localizer gets a worksheet of the current windows, the
		/// project data and the business rules. An error in one file is reported and the remaining
		/// files are still tried.
		/// </summary>
		public void LoadLocaleSpecificFiles(string path)
		{
			//load all language specific files for this application
			if (path == "")
				path = ".";
			foreach(string file in Directory.GetFiles(path, "*.clf"))
			{
				try
				{               

					string fileName = Path.GetFileName(file);
					string[] parts = fileName.Split('.');
					//acceptable files are <appname>.<locale-ui>.<locale-culture>.clf
					if (parts.Length == 4)
					{
						//check to make sure this is our application
						//for now, only load files with correct name
						if (parts[0].ToUpper() == ProjConfig.ShortName.ToUpper())
						{
							string uic = parts[1].ToUpper();
							string sic = parts[2].ToUpper();
							SplitterCtl.Worksheet ws = new SplitterCtl.Worksheet();
							ws.Windows = new ArrayList(Controls);
							ws.ApplicationData = ProjConfig;
							ws.BusinessRules = BizRules;
							Localizer loc = new Localizer(file, uic, sic, ws);
						}
					}
				}
				catch(Exception ex)
				{
					ReportError(this, "LoadLanguage", "Error Loading Language File", "The language file " + file + " could not be loaded because of an error: " + ex.Message, true, "LANG");
				}
			}
		}


		/// <summary>
		/// Opens by filename as design content, with isData false and isDesign true.
		/// </summary>
		public bool Open(string filename)
		{
			return Open(filename, false, true); // new window, try for a generic match
		}
		public bool Open(string filename, bool isData, bool isDesign)
		{
			return Open(filename, null, isData, isDesign);
		}

		/// <summary>
		/// Opens in-memory data with no filename, as data and not as design.
		/// </summary>
		public bool OpenData(object data)
		{
			return Open(null, data, true, false);
		}
		#region interactive mode
		public void CheckInstancing()
		{
		}
		#endregion
	}
}
