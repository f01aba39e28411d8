using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ZenriNex;
using Radeo.Utilities;

namespace ObleRen
{
	/// <summary>
	/// Hosts one application: it owns the Workspace (the Engine), runs the timers the workspace
	/// asks for, builds the main menu, title and colours for the frame, starts the web server's
	/// thread, and checks registration and expiry.
	/// </summary>
	public class ApplicationManager : System.Windows.Forms.Control, calrora.ICommandHandler, ICeliumDesignerForm
	{
		public static ApplicationManager Instance;

		/// <summary>Set when the application must close without prompting or hiding to the tray.</summary>
		public bool ForceClosure;

		public delegate void NewMenuHandler(object sender, MainMenu menu);
		public delegate void NewTitleHandler(object sender, string title);

		public event EventHandler Close;
		public event NewMenuHandler NewMenu;
		public event NewTitleHandler NewTitle;
		public event EventHandler NewColors;

		public WebViewServer.WebViewServer ViewManager;
		public string CurrentFilename;
		public string UserFilename;

		Workspace workspace;
		Workspace.ProjectConfig startupConfig;
		object startupData;
		string[] args;
		bool isDesign;
		bool closed;
		Thread webServerThread;
		ExtensibilityAgent extensibility;
		UserMessages messagesForm;

		class PendingTimer
		{
			public DateTime Due;
			public EventHandler Handler;
		}
		List<PendingTimer> timers = new List<PendingTimer>();

		/// <summary>
		/// The workspace is created here, so Engine can be used before Load; Load opens the
		/// worksheet given as data (a Worksheet or its bytes) or as a file name.
		/// </summary>
		public ApplicationManager(Workspace.ProjectConfig config, string filename, object data, string[] args, bool isDesign)
		{
			Instance = this;
			startupConfig = config;
			CurrentFilename = filename;
			startupData = data;
			this.args = args;
			this.isDesign = isDesign;
			extensibility = new ExtensibilityAgent(this);
			CreateWorkspace();
		}

		void CreateWorkspace()
		{
			workspace = new Workspace();
			workspace.Owner = this;
			workspace.Dock = DockStyle.Fill;
			if (startupConfig != null)
				workspace.ProjConfig = startupConfig;
			workspace.AddTimer += new Workspace.AddTimerEventHandler(workspace_AddTimer);
			workspace.ShowAlert += new Workspace.ShowAlertEventHandler(workspace_ShowAlert);
			workspace.ColorsChanged += new EventHandler(workspace_ColorsChanged);
			workspace.ProjectConfigChanged += new EventHandler(workspace_ProjectConfigChanged);
			Controls.Add(workspace);
			// The layout a view that holds none of its own starts from (Workspace.LoadView).
			workspace.SetDefaultView();
		}

		public IQueryEngineHost Engine
		{
			get { return workspace; }
		}

		public IQueryEngineHost GetHost()
		{
			return workspace;
		}

		public void SetStartupConfig(Workspace.ProjectConfig config)
		{
			startupConfig = config;
			if (NewTitle != null)
				NewTitle(this, config.Title);
		}

		/// <summary>The worksheet (or its bytes) that Load opens, when it is built after construction.</summary>
		public void SetStartupData(object data)
		{
			startupData = data;
		}

		/// <summary>
		/// Opens the worksheet, then sets the frame's title, menu and colours, and checks expiry.
		/// </summary>
		public void Load()
		{
			if (startupData != null)
				workspace.Open(CurrentFilename, startupData, true, isDesign);
			else if (CurrentFilename != null)
				workspace.Open(CurrentFilename, false, isDesign);
			if (args != null && args.Length > 0 && File.Exists(args[0]))
				UserFilename = args[0];
			// the add-ins the user installed (plugin objects' user settings) start and add their menus
			workspace.LoadPlugins();

			if (NewTitle != null)
				NewTitle(this, workspace.ProjConfig.Title);
			CreateMenu();
			if (NewColors != null)
				NewColors(this, EventArgs.Empty);
			CheckExpiration();
			// the project's published updates are looked for when it publishes them and the user
			// allows it (Tools/Options); the date of the update file seen last is kept
			if (workspace.InteractiveMode && workspace.ProjConfig.AutoUpdate.EnableAutoUpdates && workspace.UserSettings != null && workspace.UserSettings.AllowAutoUpdates)
				new Updater(workspace, workspace.UserSettings.AllowBetaUpdates, this, "UpdatesChecked", workspace.UserSettings.LastUpdateDateTime, workspace.UserSettings.EnableProxyDetection, workspace.UserSettings.CustomProxy).Start();
		}

		/// <summary>The Updater's finished method: the date of the update file it saw.</summary>
		public void UpdatesChecked(string lastUpdateDate)
		{
			workspace.UserSettings.LastUpdateDateTime = lastUpdateDate;
		}

		/// <summary>
		/// Closes the workspace and opens the same worksheet again in a new one.
		/// </summary>
		public void RestartApp()
		{
			CancelEventArgs e = new CancelEventArgs();
			Closing(e);
			if (e.Cancel)
				return;
			Controls.Remove(workspace);
			workspace.Dispose();
			lock (timers)
				timers.Clear();
			closed = false;
			CreateWorkspace();
			Load();
		}

		/// <summary>
		/// Vetoes the close (e.Cancel) when an editor refuses to close; otherwise saves the user
		/// settings and lets every component close.
		/// </summary>
		public void Closing(CancelEventArgs e)
		{
			if (closed)
				return;
			if (workspace.InteractiveMode && workspace.ProjConfig.SupportUserSettings)
				workspace.SaveUserSettings();
			if (!workspace.ClosePopUps())
			{
				e.Cancel = true;
				return;
			}
			closed = true;
		}

		/// <summary>The running web server of the view manager, if any.</summary>
		public WebViewServer.WebServer WebServer
		{
			get { return ViewManager == null ? null : ViewManager.Server; }
		}

		/// <summary>
		/// Makes wvs the view manager and starts the thread that, with no window message loop in
		/// server mode, runs the workspace's timers.
		/// </summary>
		public void StartWebServerThread(WebViewServer.WebViewServer wvs)
		{
			ViewManager = wvs;
			if (webServerThread != null)
				return;
			webServerThread = new Thread(new ThreadStart(WebServerThreadMain));
			webServerThread.IsBackground = true;
			webServerThread.Name = "WebServerThread";
			webServerThread.Start();
		}

		void WebServerThreadMain()
		{
			while (!closed)
			{
				Poll();
				Thread.Sleep(1000);
			}
		}

		#region timers
		void workspace_AddTimer(int seconds, EventHandler handler)
		{
			PendingTimer t = new PendingTimer();
			t.Due = DateTime.Now.AddSeconds(seconds);
			t.Handler = handler;
			lock (timers)
				timers.Add(t);
		}

		/// <summary>
		/// Runs each timer that is due, once; a handler that wants to run again sets up a new
		/// timer. A failing handler is reported and does not stop the others.
		/// </summary>
		public void Poll()
		{
			List<PendingTimer> due = new List<PendingTimer>();
			DateTime now = DateTime.Now;
			lock (timers)
			{
				foreach (PendingTimer t in timers)
					if (t.Due <= now)
						due.Add(t);
				foreach (PendingTimer t in due)
					timers.Remove(t);
			}
			foreach (PendingTimer t in due)
			{
				try
				{
					t.Handler(workspace, EventArgs.Empty);
				}
				catch (Exception e)
				{
					workspace.DebugTrace("Timer", "Timer handler failed: " + e.ToString());
				}
			}
		}
		#endregion

		#region alerts, colours, menu
		void workspace_ShowAlert(object tag, string action, string title, string message, string techInfo, string warningCode, UserMessages.Message.MessageTypes type, Radeo.Utilities.Utility.ActionState actionState)
		{
			// the messages window draws its items from the workspace's picture library (a server's workspace has none)
			if (!workspace.InteractiveMode || Platform.Instance.RunningInServer || workspace.GetPictureLibrary() == null)
			{
				Console.WriteLine(type.ToString() + ": " + action + ": " + title + " - " + message);
				return;
			}
			if (messagesForm == null || messagesForm.IsDisposed)
			{
				messagesForm = new UserMessages();
				messagesForm.picLookup = workspace.GetPictureLibrary();
			}
			messagesForm.Add(action, title, message, techInfo, type, tag, warningCode);
			if (!messagesForm.Visible)
				messagesForm.Show(TopLevelControl);
		}

		void workspace_ColorsChanged(object sender, EventArgs e)
		{
			if (NewColors != null)
				NewColors(this, EventArgs.Empty);
		}

		void workspace_ProjectConfigChanged(object sender, EventArgs e)
		{
			if (workspace.InteractiveMode)
				RestartApp();
		}

		public Color GetProjectColor()
		{
			if (workspace.UserSettings != null && workspace.UserSettings.UserAppColorOverride)
				return workspace.UserSettings.UserAppColor;
			return workspace.ProjConfig.ApplicationColor;
		}

		public Color GetProjectSelectionColor()
		{
			if (workspace.UserSettings != null && workspace.UserSettings.UserAppColorOverride)
				return workspace.UserSettings.UserSelectionColor;
			return workspace.ProjConfig.ApplicationSelectionColor;
		}

		public void SetBackColor(Color col)
		{
			BackColor = col;
			workspace.BackColor = col;
		}

		public void SetFocusToControl(Control ctl)
		{
			if (ctl.TopLevelControl is SysTrayPopUp)
				ShowSysTrayPopUp(true);
			ctl.Focus();
		}

		/// <summary>
		/// File (with the installed extensions and Exit), View (the panes), any menus the
		/// extensions name, and Help with Register when the project asks for registration.
		/// </summary>
		void CreateMenu()
		{
			MainMenu menu = new MainMenu();
			MenuItem file = menu.MenuItems.Add("&File");
			MenuItem view = menu.MenuItems.Add("&View");
			workspace.RecreateViewMenu(view);
			foreach (SysExtensibilityConfig config in extensibility.Installed.Values)
			{
				foreach (SysExtensibilityConfig.MenuEntry entry in config.Menus)
				{
					MenuItem top = null;
					foreach (MenuItem m in menu.MenuItems)
						if (m.Text.Replace("&", "") == entry.TopMenu)
							top = m;
					if (top == null)
						top = menu.MenuItems.Add(entry.TopMenu);
					top.MenuItems.Add(entry.Title, entry.Handler);
				}
			}
			if (isDesign)
				AddDesignMenus(menu, file);
			if (file.MenuItems.Count > 0)
				file.MenuItems.Add("-");
			file.MenuItems.Add("E&xit", new EventHandler(exitMenu_Click));
			if (workspace.ProjConfig.RegInfo != null && workspace.ProjConfig.RegInfo.EnableRegistration)
			{
				MenuItem help = menu.MenuItems.Add("&Help");
				help.MenuItems.Add("&Register...", new EventHandler(registerMenu_Click));
			}
			calrora.FlatMenuItem.ConvertToFlat(menu, workspace.GetPictureLibrary());
			if (NewMenu != null)
				NewMenu(this, menu);
		}

		void exitMenu_Click(object sender, EventArgs e)
		{
			if (Close != null)
				Close(this, EventArgs.Empty);
		}

		#region design mode
		ServiceTemplateTree toolbox;
		ArrayList recentFiles = new ArrayList();

		/// <summary>
		/// Design mode: the worksheet's file (a new one from a template, open, save), the toolbox
		/// (the templates and the property editor, which lets the workspace take dropped objects)
		/// and the design dialogs.
		/// </summary>
		void AddDesignMenus(MainMenu menu, MenuItem file)
		{
			file.MenuItems.Add("&New from Template...", new EventHandler(newFromTemplateMenu_Click));
			file.MenuItems.Add("&Open...", new EventHandler(openMenu_Click));
			file.MenuItems.Add("Save &As...", new EventHandler(saveAsMenu_Click));
			MenuItem design = menu.MenuItems.Add("&Design");
			design.MenuItems.Add("&Toolbox", new EventHandler(toolboxMenu_Click));
			design.MenuItems.Add("&New Object...", new EventHandler(newObjectMenu_Click));
			design.MenuItems.Add("&Import Object...", new EventHandler(importObjectMenu_Click));
			design.MenuItems.Add("Application &Templates...", new EventHandler(templatesMenu_Click));
			design.MenuItems.Add("&Publish...", new EventHandler(publishMenu_Click));
		}

		void OpenWorksheet(string filename)
		{
			workspace.Open(filename, false, isDesign);
			toolbox = null;
			CurrentFilename = filename;
			recentFiles.Remove(filename);
			recentFiles.Insert(0, filename);
		}

		void newFromTemplateMenu_Click(object sender, EventArgs e)
		{
			NewFromTemplate dialog = new NewFromTemplate();
			if (!dialog.Init(workspace, recentFiles) || dialog.ShowDialog(TopLevelControl) != DialogResult.OK)
				return;
			if (dialog.SelectedFile != null)
				OpenWorksheet(dialog.SelectedFile);
			else if (dialog.SelectedTemplate != null)
			{
				// a new worksheet: the template is not overwritten by Save
				OpenWorksheet(dialog.SelectedTemplate);
				CurrentFilename = null;
			}
		}

		void openMenu_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			if (dialog.ShowDialog(TopLevelControl) == DialogResult.OK)
				OpenWorksheet(dialog.FileName);
		}

		void saveAsMenu_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.FileName = CurrentFilename;
			if (dialog.ShowDialog(TopLevelControl) == DialogResult.OK && workspace.Save(dialog.FileName))
				CurrentFilename = dialog.FileName;
		}

		void toolboxMenu_Click(object sender, EventArgs e)
		{
			if (toolbox == null)
			{
				toolbox = new ServiceTemplateTree();
				toolbox.Load(workspace, workspace.PicLookup, null, null);
				toolbox.Init(workspace, true);
				workspace.AddControl(toolbox, "Toolbox", "Standard:Help", "Toolbox");
			}
			workspace.ShowHidePane(toolbox.Name, true);
		}

		void newObjectMenu_Click(object sender, EventArgs e)
		{
			NewObjSelector selector = new NewObjSelector();
			selector.Init(workspace, workspace.PicLookup, null);
			if (selector.ShowDialog(TopLevelControl) != DialogResult.OK)
				return;
			ServiceTemplateTree.Templates.Group.Template template;
			Control ctl = selector.CreateSelectedObject(out template) as Control;
			if (ctl == null)
				return;
			workspace.AddControl(ctl, null, template.Icon, template.ID);
			workspace.ShowHidePane(ctl.Name, true);
		}

		void importObjectMenu_Click(object sender, EventArgs e)
		{
			// the object's markup is dragged from the form onto the workspace (with the toolbox shown)
			ImportObjectForm form = new ImportObjectForm();
			form.Init(workspace, workspace.PicLookup, "");
			form.Show(TopLevelControl);
		}

		void templatesMenu_Click(object sender, EventArgs e)
		{
			new NewFromTemplate().EditTemplates(workspace, recentFiles);
		}

		void publishMenu_Click(object sender, EventArgs e)
		{
			// an update of the installed program: the files of its folder
			PublishEditor editor = new PublishEditor();
			editor.Init(this, workspace.ProjConfig, Application.ExecutablePath, Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*", SearchOption.AllDirectories));
			editor.ShowDialog(TopLevelControl);
		}
		#endregion

		#region ICeliumDesignerForm
		public void GetActiveExtendedPropertiesContainer(object topLevelContainer, ref IExtendedProperties prop1, ref IExtendedProperties prop2)
		{
			workspace.GetActiveExtendedPropertiesContainer(topLevelContainer, ref prop1, ref prop2);
		}

		/// <summary>The control that is active in the workspace, which Edit commands act on.</summary>
		public object ActiveObject
		{
			get { return workspace.GetActiveControl(); }
		}

		public string PathLocation
		{
			get { return null; }
		}
		#endregion

		#region ICommandHandler
		public Hashtable AcceptedCommands
		{
			get
			{
				Hashtable commands = new Hashtable();
				commands["HelpAbout"] = "About";
				if (workspace.ProjConfig.RegInfo != null && workspace.ProjConfig.RegInfo.EnableRegistration)
					commands["HelpRegister"] = "Register...";
				return commands;
			}
		}

		public bool CanAcceptCommand(string command)
		{
			return AcceptedCommands.ContainsKey(command);
		}

		/// <summary>The Help commands that forms pass on to the application: About and Register.</summary>
		public bool ExecuteCommand(string command, ref string message, params object[] args)
		{
			if (!CanAcceptCommand(command))
				return false;
			if (command == "HelpRegister")
				registerMenu_Click(this, EventArgs.Empty);
			else
				MessageBox.Show(TopLevelControl, workspace.ProjConfig.Title + " " + workspace.VersionInfo.AppVersion, "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return true;
		}
		#endregion

		void registerMenu_Click(object sender, EventArgs e)
		{
			Registration reg = new Registration();
			reg.Init(workspace, this, workspace.ProjConfig);
			reg.ShowWizard();
		}
		#endregion

		#region system tray
		SysTrayPopUp sysTrayPopUp;

		/// <summary>Holds the system tray pop-up, so paths starting with SysTrayPopUp resolve to it.</summary>
		public class SysTrayHolderInstance : IObjectContainer
		{
			public static SysTrayHolderInstance Instance = new SysTrayHolderInstance();
			internal SysTrayPopUp PopUp;

			public object SelectedObject
			{
				get { return PopUp == null ? null : PopUp.SelectedObject; }
			}

			public void RemoveCtl(object ctl)
			{
			}

			public object[] ContainedObjects
			{
				get { return PopUp == null ? new object[0] : PopUp.ContainedObjects; }
			}
		}

		/// <summary>
		/// Shows or hides the pop-up that holds the project's system tray container, creating it
		/// on first use.
		/// </summary>
		public void ShowSysTrayPopUp(bool show)
		{
			if (sysTrayPopUp == null || sysTrayPopUp.IsDisposed)
			{
				if (!show)
					return;
				Workspace.ProjectConfig.SysTrayConfig cfg = workspace.ProjConfig.SysTray;
				sysTrayPopUp = new SysTrayPopUp();
				sysTrayPopUp.Mgr = this;
				sysTrayPopUp.Width = cfg.DefaultWidth;
				sysTrayPopUp.Height = cfg.DefaultHeight;
				sysTrayPopUp.Init(cfg.PopUpForm, workspace, cfg.Title, cfg.Icon);
				SysTrayHolderInstance.Instance.PopUp = sysTrayPopUp;
			}
			if (show)
			{
				sysTrayPopUp.Show();
				sysTrayPopUp.BringToFront();
			}
			else
				sysTrayPopUp.Hide();
		}
		#endregion

		#region extensibility
		public ISystemExtensibility GetExtensibilityAgent()
		{
			return extensibility;
		}

		/// <summary>The menu entries an extension adds to the main menu.</summary>
		[Serializable]
		public class SysExtensibilityConfig
		{
			[Serializable]
			public class MenuEntry
			{
				public string TopMenu;
				public string Title;
				[NonSerialized]
				public EventHandler Handler;
			}

			public List<MenuEntry> Menus = new List<MenuEntry>();

			public void AddMenu(string topMenu, string title, EventHandler handler)
			{
				MenuEntry entry = new MenuEntry();
				entry.TopMenu = topMenu;
				entry.Title = title;
				entry.Handler = handler;
				Menus.Add(entry);
			}
		}

		/// <summary>
		/// Installs extensions' menu entries; each install returns a cookie that update and
		/// uninstall take back. The menu is rebuilt after each change.
		/// </summary>
		class ExtensibilityAgent : ISystemExtensibility
		{
			ApplicationManager owner;
			internal Hashtable Installed = new Hashtable();

			public ExtensibilityAgent(ApplicationManager owner)
			{
				this.owner = owner;
			}

			public Type ExtensibilitySettingsType
			{
				get { return typeof(SysExtensibilityConfig); }
			}

			public object InstallExtensibilitySettings(object val)
			{
				object cookie = Guid.NewGuid().ToString();
				Installed[cookie] = (SysExtensibilityConfig)val;
				owner.CreateMenu();
				return cookie;
			}

			public void UnInstallExtensibilitySettings(object cookie)
			{
				if (cookie == null)
					return;
				Installed.Remove(cookie);
				owner.CreateMenu();
			}

			public object UpdateExtensibilitySettings(object cookie, object val)
			{
				if (cookie == null || !Installed.ContainsKey(cookie))
					return InstallExtensibilitySettings(val);
				Installed[cookie] = (SysExtensibilityConfig)val;
				owner.CreateMenu();
				return cookie;
			}
		}

		public IFileManager FileManager
		{
			get
			{
				string source = workspace.ProjConfig.FileManagerSource;
				if (string.IsNullOrEmpty(source))
					return null;
				return workspace.Resolve(source) as IFileManager;
			}
		}

		public static Assembly LoadAssembly(string file)
		{
			return Assembly.LoadFrom(file);
		}
		#endregion

		#region registration and expiry
		// The public half of the publisher's signing key. Registration keys and trial extension
		// codes are signatures made with the private half, which this program does not have.
		const string RegistrationPublicKey = "ro0Fnd+i+rvy0R4ZRiv/767db5Na/xJ5mMNf5zeBBzUC9Atc9T3refju6Bh1bHVog/kaAMPbhNCxeoXQvPCFK8NII4e634MiVK5fjFhCCrx3ZVkwqDx38DYIlWc6Ql+b8HjJ9lmCM2spCOy6KX51QvEAzz06PUPrkDBNmPfgFKk=";

		/// <summary>
		/// Upper-cases the letters and digits of code and groups them in fives, e.g. "ab12cd34ef"
		/// becomes "AB12C-D34EF".
		/// </summary>
		public static string FormatRCode(string code)
		{
			StringBuilder sb = new StringBuilder();
			int n = 0;
			foreach (char c in code.ToUpperInvariant())
			{
				if (!char.IsLetterOrDigit(c) || c > 'z')
					continue;
				if (n > 0 && n % 5 == 0)
					sb.Append('-');
				sb.Append(c);
				n++;
			}
			return sb.ToString();
		}

		/// <summary>
		/// An identifier of this machine: a hash of the machine name and the first network
		/// interface's address, as five groups of five.
		/// </summary>
		public string GetMachineID()
		{
			string mac = "";
			foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
			{
				mac = nic.GetPhysicalAddress().ToString();
				break;
			}
			byte[] hash;
			using (SHA1 sha = SHA1.Create())
				hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + mac));
			return FormatRCode(BitConverter.ToString(hash).Replace("-", "").Substring(0, 25));
		}

		static bool VerifySignature(string code, string message)
		{
			if (code == null)
				return false;
			string hex = FormatRCode(code).Replace("-", "");
			if (hex.Length != 256)
				return false;
			byte[] sig = new byte[128];
			for (int i = 0; i < sig.Length; i++)
			{
				int b;
				if (!int.TryParse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out b))
					return false;
				sig[i] = (byte)b;
			}
			RSAParameters p = new RSAParameters();
			p.Modulus = Convert.FromBase64String(RegistrationPublicKey);
			p.Exponent = new byte[] { 1, 0, 1 };
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
			{
				rsa.ImportParameters(p);
				return rsa.VerifyData(Encoding.UTF8.GetBytes(message), new SHA1CryptoServiceProvider(), sig);
			}
		}

		string RegistrationFolder
		{
			get
			{
				string name = workspace.ProjConfig.ShortName == null ? "ObleRen" : workspace.ProjConfig.ShortName;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name);
			}
		}

		string ReadRegistrationValue(string file)
		{
			string f = Path.Combine(RegistrationFolder, file);
			return File.Exists(f) ? File.ReadAllText(f).Trim() : null;
		}

		void WriteRegistrationValue(string file, string value)
		{
			Directory.CreateDirectory(RegistrationFolder);
			File.WriteAllText(Path.Combine(RegistrationFolder, file), value);
		}

		/// <summary>
		/// True when key (or, for a null key, the stored key) is the publisher's signature of this
		/// machine's ID, the product name and the version's major number.
		/// </summary>
		public bool CheckRegistrationKey(string key, string prodName, string version)
		{
			if (key == null)
				key = ReadRegistrationValue("registration.key");
			string major = version == null ? "" : version.Split('.')[0];
			bool valid = VerifySignature(key, GetMachineID() + "|" + prodName + "|" + major);
			if (workspace.UserSettings != null)
				workspace.UserSettings.Registered = valid;
			return valid;
		}

		/// <summary>
		/// Checks key against this application; a valid key is stored when save is set.
		/// </summary>
		public bool CheckRegistrationKey(string key, bool save)
		{
			IVersionInformation info = workspace.VersionInfo;
			bool valid = CheckRegistrationKey(key, info.AppName, info.AppVersion);
			if (valid && save)
				WriteRegistrationValue("registration.key", key);
			return valid;
		}

		/// <summary>
		/// Stores name as the registered user when save is set and the stored key is valid;
		/// returns whether a registered user name is on record with a valid key.
		/// </summary>
		public bool CheckRegistrationUserName(bool save, string name)
		{
			if (!CheckRegistrationKey(null, false))
				return false;
			if (save && !string.IsNullOrEmpty(name))
				WriteRegistrationValue("registration.user", name);
			return !string.IsNullOrEmpty(ReadRegistrationValue("registration.user"));
		}

		/// <summary>
		/// A trial extension code is the publisher's signature of this machine's ID and the
		/// product name; a valid one restarts the trial period. sls leaves the trial start alone.
		/// </summary>
		public bool ValidateAndResetRgs(string code, bool sls)
		{
			bool valid = VerifySignature(code, GetMachineID() + "|EXTEND|" + workspace.VersionInfo.AppName);
			if (valid && !sls)
				WriteRegistrationValue("trial.start", DateTime.Now.ToString("o"));
			return valid;
		}

		/// <summary>
		/// True when expiry is enabled, the application is not registered, and either the fixed
		/// expiry date or the trial days from the first run have passed.
		/// </summary>
		public bool IsExpired()
		{
			Workspace.ProjectConfig.ExpirationDetails exp = workspace.ProjConfig.ExpireInfo;
			if (exp == null || !exp.EnableExpiration)
				return false;
			if (CheckRegistrationKey(null, workspace.VersionInfo.AppName, workspace.VersionInfo.AppVersion))
				return false;
			DateTime date;
			if (!string.IsNullOrEmpty(exp.ExpireDate) && DateTime.TryParse(exp.ExpireDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date) && DateTime.Now > date)
				return true;
			string start = ReadRegistrationValue("trial.start");
			if (start == null || !DateTime.TryParse(start, null, System.Globalization.DateTimeStyles.RoundtripKind, out date))
			{
				date = DateTime.Now;
				WriteRegistrationValue("trial.start", date.ToString("o"));
			}
			return DateTime.Now > date.AddDays(exp.ExpirationInDays);
		}

		/// <summary>
		/// An expired application is suspended; interactively the expiry form says so.
		/// </summary>
		void CheckExpiration()
		{
			if (!IsExpired())
				return;
			if (workspace.InteractiveMode && !Platform.Instance.RunningInServer)
			{
				XPiration form = new XPiration();
				form.Init(workspace, workspace.ProjConfig.Title, "The trial period of this application has ended.", null, workspace.ProjConfig.SupportPage, "Register");
				if (form.ShowDialog(TopLevelControl) == DialogResult.Cancel && Close != null)
					Close(this, EventArgs.Empty);
			}
			else
				workspace.SuspendOperations("Application Expired");
		}
		#endregion
	}
}
