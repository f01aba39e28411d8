using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using calrora;

namespace ObleRen
{
	/// <summary>
	/// Builds the menus of the application based on the current configuration within the project.
	/// </summary>
	public class MenuConstructor {
		const string fileID = "File";
		const string editID = "Edit";
		const string viewID = "View";
		const string windowID = "Window";
		const string toolsID = "Tools";
		const string helpID = "Help";
		public const string FileImportExportID = "FileImportExport";
		public const string FileReportID = "FileReport";

		System.Collections.Hashtable menuCommandLookup = new Hashtable();
		System.Collections.Hashtable verbLookup = new Hashtable();
		System.Collections.Hashtable menuLookup = new Hashtable();
		Workspace.CustomMenuConfig customMenus;
		EventHandler menuItemClickEvent;
		Workspace.ProjectConfig config;
		calrora.ImageLookup picLookup;
		ZenriNex.IQueryEngineHost host;
		ICommandHandler handler;
		bool mainWindow;

		string fileManagerSource;
		string printingSource;

		/// <summary>
		/// Construct MenuConstructor object
		/// </summary>
		/// <param name="config">The project configuration.</param>
		/// <param name="customMenus">The custom menu definitions.</param>
		/// <param name="fileManagerSource">Reference to the file manager, or null.</param>
		/// <param name="printingSource">Reference to the printing source, or null.</param>
		public MenuConstructor(Workspace.ProjectConfig config, Workspace.CustomMenuConfig customMenus, 
			string fileManagerSource, string printingSource) {
			this.customMenus = customMenus;
			this.config = config;
			this.fileManagerSource = fileManagerSource;
			this.printingSource = printingSource;
		}
		private bool MenuMatches(string oldID, string testID) {
			oldID = oldID.Replace("&","");
			return oldID == testID;
		}
		/// <summary>
		/// Finds the specified menu item
		/// </summary>
		/// <param name="mi"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		private Menu FindMenu(Menu mi, string id) {
			// Only the id is used. The menu argument is ignored, and an unknown id returns null.
			return (Menu)menuLookup[id];
		}

		/// <summary>
		/// Adds a separator to the menu
		/// </summary>
		/// <param name="item">Menu to which separator will be added</param>
		private void AddSep(Menu item) {
			AddSep(item, false);
		}

		/// <summary>
		/// Adds a separator to the menu
		/// </summary>
		/// <param name="item">Menu to which separator will be added</param>
		/// <param name="isMergePoint"></param>
		private void AddSep(Menu item, bool isMergePoint) {
			// Never adds a separator as the first item or directly after another separator, so
			// optional groups that add nothing leave no doubled or leading separator.
			if (item.MenuItems.Count == 0 ||
				item.MenuItems[item.MenuItems.Count - 1].Text == "-")
				return;
			FlatMenuItem mi = new FlatMenuItem("-", null);
			mi.MenuMergePoint = isMergePoint;
			item.MenuItems.Add(mi);
		}

		/// <summary>
		/// Adds an item to a menu
		/// </summary>
		/// <param name="item">Menu to add item to</param>
		/// <param name="id">Command to set when item is chosen</param>
		/// <param name="text">Text of menu item</param>
		/// <param name="imageRef">Object reference for an image to display on the menu item</param>
		private Menu AddItem(Menu item, string id, string text, string imageRef) {
			return AddItem(item, id, text, imageRef, null, true);
		}

		/// <summary>
		/// Adds an item to a menu
		/// </summary>
		/// <param name="item">Menu to add item to</param>
		/// <param name="id">Command to set when item is chosen</param>
		/// <param name="text">Text of menu item</param>
		/// <param name="imageRef">Object reference for an image to display on the menu item</param>
		private Menu AddItem(Menu item, string id, string text, string imageRef, bool visible) {
			return AddItem(item, id, text, imageRef, null, visible);
		}

		/// <summary>
		/// Adds an item to a menu
		/// </summary>
		/// <param name="item">Menu to add item to</param>
		/// <param name="id">Command to set when item is chosen</param>
		/// <param name="text">Text of menu item</param>
		/// <param name="imageRef">Object reference for an image to display on the menu item</param>
		/// <param name="shortCut">Shortcut to assign item to</param>
		private MenuItem AddItem(Menu item, string id, string text, string imageRef, object shortCut) {
			return AddItem(item, id, text, imageRef, shortCut, true);
		}

		/// <summary>
		/// Adds an item to a menu
		/// </summary>
		/// <param name="item">Menu to add item to</param>
		/// <param name="id">Command to set when item is chosen</param>
		/// <param name="text">Text of menu item</param>
		/// <param name="imageRef">Object reference for an image to display on the menu item</param>
		/// <param name="shortCut">Shortcut to assign item to</param>
		private MenuItem AddItem(Menu item, string id, string text, string imageRef, object shortCut, bool visible)
		{
			if (imageRef != "" && imageRef != null)
			{
				calrora.ImageReference primIT = picLookup.FindImage(imageRef, false);
				// The image is sent inside the caption as "text:Group*Item", for example
				// "&Open...:Standard*Open". FindImage's result is dereferenced without a null
				// check, so every imageRef passed in must resolve.
				text += ":"+primIT.Group + "*" + primIT.Item;
			}
			MenuItem newit = item.MenuItems.Add(text);
			// Hashtable.Add throws on a duplicate key, so each MenuItem can be registered only
			// once. The click handler finds its command through this table.
			menuCommandLookup.Add(newit, id);
			newit.Click += menuItemClickEvent;
			newit.Visible = visible;
			if (shortCut != null)
			{
				newit.ShowShortcut = true;
				newit.Shortcut = (Shortcut)shortCut;
			}
			return newit;
		}

		/// <summary>
		/// Add "most recently used" list item to specified menu
		/// </summary>
		/// <param name="mi">Menu to build the MRU into</param>
		private void AddMRU(Menu mi)
		{
		}

		/// <summary>
		/// Adds the specified system menus as sub-menus on the given menu
		/// </summary>
		/// <param name="menu">Menu to place new menu items</param>
		/// <param name="items">List of menu items</param>
		private void AddCustomMenuItemItems(Menu menu, Workspace.CustomMenuItem[] items) {
			if (items == null)
				return;
			foreach (Workspace.CustomMenuItem sm in items) {
				MenuItem miSub = (MenuItem)AddItem(menu, sm.ID, sm.Text, (sm.Icon == null) ? null : sm.Icon.ComID); 
				// The shortcut is assigned even when the key is None, which overwrites any
				// shortcut. It is only displayed when a real key is set.
				miSub.Shortcut = (Shortcut)sm.GetKey();
				if (miSub.Shortcut != Shortcut.None)
					miSub.ShowShortcut = true;
				// Maps the item to its definition. A single definition object can appear many
				// times, but each item is a new key.
				verbLookup.Add(miSub, sm);
				if (sm.SubMenus != null)
					AddCustomMenuItemItems(miSub, sm.SubMenus);
			}
		}

		/// <summary>
		/// Implements the changes to the file menu for Celium
		/// </summary>
		/// <param name="mi">The menu to be altered</param>
		private void ProcessFileMenu(Menu mi)
		{
			Menu item = FindMenu(mi, fileID);
			bool useFileManager = false;

			// Secondary windows get only Save and Close, Save and Cancel. The File menu entries
			// and Exit below exist only for the main window.
			if (mainWindow)
			{
				if (fileManagerSource != null) {
					// The File items are added only when the source resolves to an IFileManager. A
					// source that is not null but does not resolve behaves like having no file
					// manager.
					ZenriNex.IFileManager fm = host.Resolve(fileManagerSource) as ZenriNex.IFileManager;
					if (fm != null) {
						useFileManager = true;
						if (fm.SupportsSaveAs)
							AddItem(item, "FileNew", "&New", "Standard:New");

						AddItem(item, "FileOpen", "&Open...", "Standard:Open", Shortcut.CtrlO);

						MenuItem menuItem = AddItem(item, "FileSave", "&Save", "Standard:Save", Shortcut.CtrlS);
						// Repeats what AddItem already set from the CtrlS argument.
						menuItem.Shortcut = Shortcut.CtrlS;
						menuItem.ShowShortcut = true;

						if (fm.SupportsSaveAs)
						{
							AddItem(item, "FileSaveAs", "Save &As...", "");
							AddItem(item, "FileBackup", "&Archive...", "");
						}
					}
				}

				bool needsSepAlready = false;

				if (config.ShowReportButton) {
					AddSep(item);
					AddItem(item, FileReportID, "&Reports...", "Tasks:Rule");
					needsSepAlready = true;
				}

				bool addedAdditionalSep = false;

				if (config.ImportExporters != null && config.ImportExporters.Length != 0) {
					// The Reports block already added a separator, so adding another here would be
					// skipped by AddSep anyway.
					if (!needsSepAlready)
						AddSep(item);
					MenuItem ieItem = (MenuItem)AddItem(item, FileImportExportID, "&Import/Export...", "");
					addedAdditionalSep = true;
				}

				// The sample file entry depends on a working file manager, not just a configured
				// source.
				if (useFileManager && config.SampleDataFile != null && config.SampleDataFile != "") {
					if (!addedAdditionalSep)
						AddSep(item);
					AddItem(item, "FileOpenSampleData", "Open Sample File", null);
				}

				if (printingSource != null) {
					AddSep(item);
					AddItem(item, "FilePrint", "&Print...", "Standard:Print",Shortcut.CtrlP);
					AddItem(item, "FilePrintPreview", "Print Pre&view...", "");
				}


				// This separator is flagged as a merge point ahead of the custom File entries.
				// Like any separator, it is skipped if the previous item is already a separator.
				AddSep(item, true);
				AddCustomMenuItemItems(item, customMenus.FileMenus);
				AddSep(item);
				if (fileManagerSource != null)
					AddMRU(item);
			}
			else
			{
				AddItem(item, "FileOK", "!Save and Close", "Reviewing:Update File", Shortcut.CtrlShiftS);
				AddItem(item, "FileSave", "&Save", "Standard:Save", Shortcut.CtrlS);
				AddItem(item, "FileCancel", "&Cancel", "");
			}
			if (mainWindow)
			{
				AddSep(item);
				AddItem(item, "FileExit", "E&xit", "");
			}


		}

		/// <summary>
		/// Implements the changes to the edit menu for Celium
		/// </summary>
		/// <param name="mi">The menu to be altered</param>
		private void ProcessEditMenu(Menu mi)
		{
			Menu item = FindMenu(mi, editID);
			AddItem(item, "EditUndo", "&Undo", "", Shortcut.CtrlZ);
			AddItem(item, "EditRedo", "&Redo", "");
			AddSep(item);
			AddItem(item, "EditCut", "&Cut", "Shapes:Cut", Shortcut.CtrlX);
			AddItem(item, "EditCopy", "C&opy", "Shapes:Copy", Shortcut.CtrlC);
			AddItem(item, "EditPaste", "&Paste", "Shapes:Paste", Shortcut.CtrlV);
			AddSep(item);
			AddItem(item, "EditClear", "Clea&r", "");
			AddItem(item, "EditSelectAll", "&Select All", "", Shortcut.CtrlA);
			AddSep(item);
			AddCustomMenuItemItems(item, customMenus.EditMenus);
			// Removes a trailing separator when there are no custom Edit entries. It requires the
			// menu to be non-empty, and that holds here because items are always added before it.
			CheckLastSep(item);

		}

		/// <summary>
		/// Implements the changes to the view menu for Celium
		/// </summary>
		/// <param name="mi">The menu to be altered</param>
		private void ProcessViewMenu(Menu mi, Workspace.ProjectConfig projConfig)
		{
			Menu item = FindMenu(mi, viewID);
			AddItem(item, "ViewViewSelector", "&View Selector", "");
			AddItem(item, "ViewToolbar", "&Toolbar", "");
			AddItem(item, "ViewStatusBar", "&Status Bar", "");

			// projConfig is null when the host is not a Workspace, so this dereference would throw
			// for such hosts.
			if (projConfig.Views != null)
			{
				int numBuiltin = 0;
				AddSep(item);
				foreach (Workspace.ProjectConfig.View v in projConfig.Views)
				{
					// Counts a view with ID "System" as built-in, once, however many such views
					// exist.
					if (v.ID == "System")
						numBuiltin = 1;
				}
				// add a single entry per non-builtin view
				bool addSep = false;
				// Per-view entries appear only when more than one non-built-in view exists. A
				// single user view gets no entry.
				if ((projConfig.Views.Length - numBuiltin) > 1)
				{
					foreach (Workspace.ProjectConfig.View v in projConfig.Views)
					{
						if (v.ID != "System") {
							addSep = true;
							AddItem(item, "View_" + v.ID, v.Title, "");
						}
					}
				}
				if (addSep)
					AddSep(item);
			}

			AddItem(item, "ViewUserMessages", "User Messages...", "");
			AddCustomMenuItemItems(item, customMenus.ViewMenus);
			AddSep(item);
			AddItem(item, "ViewRevertView", "Revert To Default", "");
		}

		/// <summary>
		/// Add a menu item to the specified menu
		/// </summary>
		/// <param name="parent">Item to add the new item to</param>
		/// <param name="caption">Menu item caption</param>
		/// <param name="command">Menu command id</param>
		public void Add(MenuItem parent, string caption, string command)
		{
			// The handler is passed to the constructor and also attached again with +=. Which of
			// these fires, and how often, depends on FlatMenuItem.
			FlatMenuItem mnuI = new FlatMenuItem(caption, menuItemClickEvent);
			parent.MenuItems.Add(mnuI);
			menuCommandLookup.Add(mnuI, command);
			mnuI.Click += menuItemClickEvent;
		}

		/// <summary>
		/// Implements the changes to the Tools menu for Celium
		/// </summary>
		/// <param name="mi">The menu to be altered</param>
		private void ProcessToolsMenu(Menu mi)
		{
			Menu item = FindMenu(mi, toolsID);
			AddCustomMenuItemItems(item, customMenus.ToolMenus);
			AddSep(item);
			AddItem(item, "ToolsReportBug", "!Online Help...", "Callouts:Oval Callout");
			if (config.AutoUpdate.EnableAutoUpdates) {
				AddItem(item, "ToolsCheckUpdates", "&Check for Updates...", "");
				AddItem(item, "ToolsSeeUpdates", "&View Available Updates...", "");
			}

			AddItem(item, "ToolsGetHotFix", "&Get Hot Fix...", "");
			// This merge-point separator comes before Options. Because Options follows it, the
			// separator survives CheckLastSep.
			AddSep(item, true);
			AddItem(item, "ToolsOptions", "&Options...", "");
			CheckLastSep(item);
		}

		private void CheckLastSep(Menu item) {
			if (item.MenuItems[item.MenuItems.Count - 1].Text == "-")
				item.MenuItems.RemoveAt(item.MenuItems.Count - 1);
		}

		/// <summary>
		/// Implements the changes to the Help menu for Celium
		/// </summary>
		/// <param name="mi">The menu to be altered</param>
		private void ProcessHelpMenu(Menu mi)
		{
			Menu item = FindMenu(mi, helpID);
			AddItem(item, "HelpShow", "Show &Help", "Standard:Help", Shortcut.F1);
			AddItem(item, "HelpSupport", "&Support and Contact Pages", "");
			AddSep(item);
			AddCustomMenuItemItems(item, customMenus.HelpMenus);
			AddSep(item);
			// Registration is offered only when both config and RegInfo are present. The leading
			// "+!" markers are kept in the caption exactly as written.
			if (config != null && config.RegInfo != null && config.RegInfo.EnableRegistration)
				AddItem(item, "ToolsRegister", "+!Buy " + config.ShortName + "!", "Standard:Money");
			AddItem(item, "HelpAbout", "&About", "");
		}

		/// <summary>
		/// Returns a label without its visual decoration.
		/// </summary>
		/// <param name="text">The label in question</param>
		/// <returns>The label without decoration</returns>
		private string RemoveDecoration(string text) {
			text = text.Replace("&","");
			return text;
		}

		/// <summary>
		/// Calls routines to implement the changes to each menu for Celium
		/// </summary>
		/// <param name="pics"></param>
		/// <param name="host"></param>
		/// <param name="handler"></param>
		/// <param name="mi">The menu to be redone for Celium</param>
		/// <param name="mainWindow">true if this is being called on behalf of the main window</param>
		public void CreateMenuItems(ImageLookup pics, ZenriNex.IQueryEngineHost host, ICommandHandler handler, Menu mi, bool mainWindow)
		{
			this.mainWindow = mainWindow;
			this.handler = handler;
			// Rebuilds the whole bar: existing top-level items are discarded before the fixed set
			// is added.
			mi.MenuItems.Clear();
			menuItemClickEvent = new EventHandler(newItem_Click);
			picLookup = pics;
			this.host = host;
			// The order here sets the menu-bar order. View, Tools and Window exist only for the
			// main window, so the Process calls for them are also guarded by mainWindow.
			mi.MenuItems.Add("&File");
			mi.MenuItems.Add("&Edit");
			if (mainWindow)
				mi.MenuItems.Add("&View");
			if (mainWindow)
				mi.MenuItems.Add("&Tools");
			if (mainWindow)
				mi.MenuItems.Add("&Window");
			mi.MenuItems.Add("&Help");
			// Each top-level menu is keyed by its caption with '&' removed ("&File" becomes
			// "File"), so the FindMenu calls below rely on these captions matching the id
			// constants. Calling this method twice on the same instance would make Hashtable.Add
			// throw, because the lookup is never cleared.
			foreach (MenuItem menuItem in mi.MenuItems)
				menuLookup.Add(RemoveDecoration(menuItem.Text), menuItem);

			ProcessFileMenu(mi);
			ProcessEditMenu(mi);
			Workspace.ProjectConfig projConfig = null;
			// View menu per-view entries come from the Workspace project config. Any other host
			// yields null.
			if (host is Workspace)
				projConfig = ((Workspace)host).ProjConfig;
			if (mainWindow)
				ProcessViewMenu(mi, projConfig);
			if (customMenus.TopLevelMenus != null)
				AddCustomMenuItemItems(mi, customMenus.TopLevelMenus);
			if (mainWindow)
				ProcessToolsMenu(mi);
			ProcessHelpMenu(mi);

			// this is a phony item to get the menu item width
			// to size correctly, since summarily changing an item's
			// width while it's being drawn kills the drawing (can't
			// draw on freed handlec).
			MenuItem etalon = new MenuItem(" ");
			etalon.Enabled = false;
			etalon.Text = "*";
			etalon.DrawItem += new DrawItemEventHandler(disabled_DrawItem);
			mi.MenuItems.Add(etalon);
		}

		/// <summary>
		/// Returns the command that corresponds to the specified menu item.
		/// </summary>
		/// <param name="menuItem">The menu item in question</param>
		/// <returns>The assigned command</returns>
		public string LookupCommand(FlatMenuItem menuItem)
		{
			// FlatMenuItem wrappers are resolved through their HostageMenuItem, because commands
			// are stored against the underlying MenuItem.
			return (string)menuCommandLookup[menuItem.HostageMenuItem];
		}

		/// <summary>
		/// Event handler that passes the chosen menu item selection to the executer.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void newItem_Click(object sender, EventArgs e)
		{
			Menu item = sender as Menu;
			FlatMenuItem fmi = sender as FlatMenuItem;
			if (fmi != null)
				if (fmi.HostageMenuItem != null)
					item = fmi.HostageMenuItem;
			// An unregistered sender gives a null command, which is still passed to the handler.
			string command = menuCommandLookup[item] as string;
			try{
				string response = "";
				handler.ExecuteCommand(command, ref response);
			}
			catch (Exception ex) {
				// Any exception from the command is reported through the host instead of
				// propagating out of the click event.
				host.ReportError(this, "Running " + item, "Internal Error", ex.Message, ex.ToString(), true, null);
			}
		}

		private void disabled_DrawItem(object sender, DrawItemEventArgs e) {
		}
	}
}
