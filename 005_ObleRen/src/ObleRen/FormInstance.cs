/*
 * Hosts a container of edit controls over an in-memory XML store, and moves records between that
 * store and a target source resolved by name. OnLoadComplete must run before anything else: it
 * supplies the host used for tracing, resolution and error reporting, finishes setting up the
 * container and config, and builds the menus and toolbar. ShowForUpdate copies the record at a
 * path into the store, and ShowForInsert starts from a blank root. CommitData pushes the editors'
 * values into the store, then the store into the target at that path. Closing is always cancelled
 * and routed to InternalClose, which hides the form instead of letting it close.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZenriNex;
using static ZenriNex.Schema;
using calrora;
using calrora.Splitter;
using Radeo.Utilities;
using XmlDbAdapter;
using AppSharp.XAML;

namespace ObleRen
{
	/// <summary>
	/// Summary description for FormInstance.
	/// </summary>

	#region FormInstance

	[Serializable]
	public class FormInstance : System.Windows.Forms.Form, ICeliumClient, IObjectContainer, ICeliumDesignerForm, IRestartable, ICommandHandler, IHasPathInterest
	{
		/// <summary>
		/// Null until OnLoadComplete assigns it, yet the show, transfer and commit methods all
		/// trace or resolve through it.
		/// </summary>
		IQueryEngineHost host;
		private Container mainContainer;
		private System.Windows.Forms.Button SaveButton;
		private MainMenu formMenu;
		private ToolbarStrip toolbar;
		private Panel buttonPanel;
		private Button OKButton;
		private Button CancelButton;
		private Button RevertButton;
		/// <summary>
		/// Set by ShowForInsert or ShowForUpdate and compiled in CommitData as the target location
		/// the store is written back to.
		/// </summary>
		string dataPath = null;

		[RestartOnChange]
		public FormConfig Config = new FormConfig();

		private MenuConstructor menus;
		/// <summary>
		/// Defaults to designer mode, so a form built with the parameterless constructor stays a
		/// designer until IsInstance is called or the bool constructor passes false.
		/// </summary>
		private bool IsDesigner = true;

		/// <summary>
		/// True between ShowForInsert and the first successful CommitData; it decides whether a key
		/// is generated and whether only changed fields are sent.
		/// </summary>
		private bool isInsert = false;
		private System.Windows.Forms.Timer updateTitleTimer;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Kept so that InitializeWithConfig, which runs many times, attaches the dirty-flag
		/// handler only once.
		/// </summary>
		EventHandler dirtyChangedEventHandler;

		public FormInstance(bool inDesign) : this()
		{
			// The default constructor runs first, so IsDesigner is still true during
			// InitializeComponent and the theme setup.
			IsDesigner = inDesign;
		}

		public FormInstance()
		{
			// Parent is set before anything else so that config changes can be forwarded back to
			// this form through FormConfig.RestartOnPropertyChange.
			Config.Parent = this;
			InitializeComponent();
			BackColor = GxUtils.Instance.ThemeBackColor;

			toolbar.SetToolbarBackColor(BackColor, ForeColor, GxUtils.Instance.ThemeSelectionBackColor);
			mainContainer.BackColor = BackColor;
		}

		public Container Objects
		{
			set 
			{
				// Swaps in a new container. The toolbar and button panel are then removed and
				// re-added so that they come after the new container in the Controls collection;
				// that order is what WinForms uses when it lays out docked controls.
				Controls.Remove(mainContainer);
				this.mainContainer = value;
				Controls.Add(mainContainer);
				Controls.Remove(toolbar);
				Controls.Remove(buttonPanel);
				Controls.Add(toolbar);
				Controls.Add(buttonPanel);
			}
			get
			{ return mainContainer; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormInstance));
			this.mainContainer = new Container();
			this.SaveButton = new System.Windows.Forms.Button();
			this.toolbar = new ToolbarStrip();
			this.formMenu = new System.Windows.Forms.MainMenu();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelButton = new System.Windows.Forms.Button();
			this.RevertButton = new System.Windows.Forms.Button();
			this.updateTitleTimer = new System.Windows.Forms.Timer(this.components);
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainContainer
			// 
			this.mainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainContainer.Location = new System.Drawing.Point(0, 0);
			this.mainContainer.Name = "mainContainer";
			this.mainContainer.SelectedObject = null;
			this.mainContainer.Size = new System.Drawing.Size(706, 403);
			this.mainContainer.TabIndex = 0;
			// 
			// SaveButton
			// 
			this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SaveButton.Location = new System.Drawing.Point(612, 1);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(91, 25);
			this.SaveButton.TabIndex = 1;
			this.SaveButton.Text = "Save";
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// toolbar
			// 
			this.toolbar.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolbar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.toolbar.Location = new System.Drawing.Point(0, 0);
			this.toolbar.Name = "toolbar";
			this.toolbar.ShowUnderline = false;
			this.toolbar.Size = new System.Drawing.Size(706, 25);
			this.toolbar.TabIndex = 2;
			this.toolbar.Text = "toolbarStrip1";
			// 
			// buttonPanel
			// 
			this.buttonPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.buttonPanel.Controls.Add(this.OKButton);
			this.buttonPanel.Controls.Add(this.CancelButton);
			this.buttonPanel.Controls.Add(this.RevertButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Location = new System.Drawing.Point(0, 368);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(706, 35);
			this.buttonPanel.TabIndex = 3;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OKButton.Location = new System.Drawing.Point(534, 7);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(80, 24);
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "OK";
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CancelButton.Location = new System.Drawing.Point(620, 7);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(80, 24);
			this.CancelButton.TabIndex = 0;
			this.CancelButton.Text = "Cancel";
			// 
			// RevertButton
			// 
			this.RevertButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.RevertButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.RevertButton.Location = new System.Drawing.Point(7, 7);
			this.RevertButton.Name = "RevertButton";
			this.RevertButton.Size = new System.Drawing.Size(80, 24);
			this.RevertButton.TabIndex = 0;
			this.RevertButton.Text = "Revert";
			// 
			// updateTitleTimer
			// 
			this.updateTitleTimer.Interval = 150;
			this.updateTitleTimer.Tick += new System.EventHandler(this.updateTitleTimer_Tick);
			// 
			// FormInstance
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScale = false;
			this.ClientSize = new System.Drawing.Size(706, 403);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.buttonPanel);
			this.Controls.Add(this.toolbar);
			this.Controls.Add(this.mainContainer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.KeyPreview = true;
			this.Menu = this.formMenu;
			this.Name = "FormInstance";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "[form instance]";
			this.Resize += new System.EventHandler(this.SaveButton_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormInstance_Closing);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormInstance_KeyPress);
			this.Load += new System.EventHandler(this.FormInstance_Load);
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void SetFocus(Control cont, string name)
		{
			// Focuses the container, then the first child whose Name matches, or, when name is
			// null, the first child with TabIndex 0. A matching child that has children of its own
			// is searched again with null. For example, SetFocus(panel, "Amount") where Amount is
			// a group box focuses the TabIndex 0 control inside it. If nothing matches, only the
			// container keeps focus.
			cont.Focus();
			foreach (Control ctl in cont.Controls)
			{
				if ((name != null && ctl.Name == name)
					|| (name == null && ctl.TabIndex == 0))
				{
					if (ctl.Controls.Count > 0)
					{
						SetFocus(ctl, null);
						return;
					}
					else
					{
						ctl.Focus();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Show form in insertion mode
		/// </summary>
		public void ShowForInsert(string path)
		{
			mainContainer.BackColor = GxUtils.Instance.ThemeBackColor;
			host.DebugTrace(this.Name, "Showing form for insert action");
			// The store is cleared and given a fresh root with the dirty flag reset before
			// tracking starts, so creating the blank record does not count as a user change.
			Config.DataStore.Clear(); 
			dataPath = path;
			DataStore.InsertNewRoot();
			DataStore.Dirty = false;
			DataStore.SetTrackChanges(true);
			// Runs before isInsert is set, so the editors re-read the new empty root.
			ReloadControls();
			isInsert = true;
			host.DebugTrace(this.Name, "Done showing form for insert action");
		}

		public void SetFocus(string field)
		{
			// This expects the container's first child to be a SplitterCtl; any other first child
			// makes the cast throw.
			SplitterCtl ls = (SplitterCtl)mainContainer.Controls[0];
			SetFocus(ls, field);
		}

		private void CommitChangesToDataSource()
		{
		}

		public void TransferDataFrom(string path)
		{
			host.DebugTrace(this.Name, "Transferring data from " + path);
			// Get source connection
			IQuerySourceSession sourceSession = host.Resolve(Config.Target) as IQuerySourceSession;
			// The target named in Config is the source here: the record is read from it and copied
			// into the form's own store.
			QuerySource source = sourceSession.StartSession();

			IQuerySourceSession targetSession = Config.DataStore;
			QuerySource target = targetSession.StartSession();
			source.Reset();
			target.Reset();

			Schema schema;
			string rootType;
			((ISchemaSource)targetSession).GetQueryResultSchema(out schema, out rootType);
			Schema.ComplexType schemaTable = schema.FindElement(rootType);

			host.DebugTrace(this.Name, "Running Synchronizer.Transfer");
			// Collects the configured field names into a plain array. An empty FieldsNotToCopy
			// gives an empty array, and every field is copied.
			string[] fieldsToIgnore = new string[Config.FieldsNotToCopy.Length];
			int i = 0;
			foreach (FormConfig.FieldToIgnore f in Config.FieldsNotToCopy)
			{
				fieldsToIgnore[i++] = f.FieldName;
			}

			Synchronizer.TransferConfig cfg = new Synchronizer.TransferConfig();
			cfg.CType = schemaTable;
			cfg.Host = host;
			cfg.Source = source;
			cfg.SourcePath = CPathExpression.Compile(path);
			cfg.Target = target;
			// Whatever sits at the given source path is copied onto the store's root.
			cfg.TargetPath = CPathExpression.Compile("/");
			cfg.FieldsToIgnore = fieldsToIgnore; 
			int count = Synchronizer.Transfer(cfg);
			host.DebugTrace(this.Name, "Done running Synchronizer.Transfer: Transferred " + count + " item(s)");
		}

		/// <summary>
		/// Show form in update mode
		/// </summary>
		public void ShowForUpdate(string path)
		{
			mainContainer.BackColor = GxUtils.Instance.ThemeBackColor;
			host.DebugTrace(this.Name, "Showing form for update action on " + path);
			dataPath = path;
			// The store is cleared before the transfer so the copied record replaces the previous
			// one instead of merging with it.
			Config.DataStore.Clear();
			
			TransferDataFrom(path);

			// Dirty is reset after the transfer so that loading the record does not count as an
			// edit.
			DataStore.Dirty = false;
			DataStore.SetTrackChanges(true);
			isInsert = false;
			host.DebugTrace(this.Name, "Done showing form for update action");
		}

		/// <summary>
		/// The form's editors read its store again: a new root fires no update they follow.
		/// </summary>
		private void ReloadControls()
		{
			// GetObjectsList returns a table whose values are object paths. Each path is resolved
			// again, and hosts that are not IRestartable are skipped.
			Hashtable controlList = ObjectFinder.GetObjectsList(Controls, typeof(IEditControlHost));
			foreach (string path in controlList.Values)
			{
				IRestartable ctl = ObjNavigatorMgr.GwsFind(Controls, path) as IRestartable;
				if (ctl != null)
					ctl.RestartOnPropertyChange(null);
			}
		}

		private void CommitControls()
		{
			// The cast is not checked, so every path listed must resolve to an IEditControlHost.
			// CommitChanges moves each editor's pending value into the store.
			Hashtable controlList = ObjectFinder.GetObjectsList(Controls, typeof(IEditControlHost));
			foreach (string path in controlList.Values)
			{
				IEditControlHost ctl = (IEditControlHost)ObjNavigatorMgr.GwsFind(Controls, path);
				ctl.CommitChanges();
			}
		}

		private bool CommitNodeToDataSource(QuerySource target, CPathExpression path, QuerySource formData)
		{
			Synchronizer.TransferConfig cfg = new Synchronizer.TransferConfig(); 
			// The transfer is shaped by the element the store reports as its root type.
			cfg.CType = DataStore.GetDatabaseSchema().FindElement(DataStore.RootType);	// the store's schema, held or referenced
			cfg.Host = host;
			cfg.Source = formData;
			cfg.SourcePath = CPathExpression.Compile("/");
			cfg.Target = target;
			cfg.TargetPath = path;
			// Nothing is excluded on the way back to the target, unlike TransferDataFrom.
			cfg.FieldsToIgnore = new string[0];
			// Updates send only changed fields; an insert sends the whole record.
			cfg.OnlyChanges = (!isInsert);
			cfg.RequiresMerge = false;
			Synchronizer.Transfer(cfg);
			// Returns true once Transfer returns; an exception from Transfer propagates to the
			// caller.
			return true;
		}

		private bool CommitData()
		{
			// Editor values are pushed into the store first so that the transfer below carries the
			// latest input.
			CommitControls();
			
			IDataSourceNode store = null;
			if (isInsert)
			{
				store = Config.DataStore.GetDataStore();
			}
			else
			{
				store = Config.DataStore.GetDataStore();
			}

			QuerySource ourSource = null;
			IQuerySourceSession dataSource = null;
			if (Config.Target != null)
			{
				dataSource = (IQuerySourceSession)host.Resolve(Config.Target);
				ourSource = dataSource.StartSession();
			}
			// A missing Target and a target without an insert action both end here: the error is
			// reported through host, nothing is written, and false is returned.
			if (ourSource == null || ourSource.InsertAction == null)
			{
				host.ReportError(this, "Commit Data", "Error Committing Form Data", "The form is not properly configured. The Target data source does not support Insert actions", true, null);
				return false;
			}
			
			CPathExpression path = CPathExpression.Compile(dataPath);

			// For a new record, the primary key's first field is set to its coerced default value.
			// The same name and value are then added as a predicate on the last step of dataPath,
			// so the write targets the item carrying that key.
			if (isInsert)
			{
				// Get key from node
				Schema.ComplexType ct = ((IProvidesSchema)store).Schema.FindElement(((IProvidesSchema)store).SchemaElementName);
				Schema.ElementField keyField = ct.FindField(ct.PrimaryKey.Field1);
				((XmlInfoSet)store)[keyField.Name] = AppSharp.XAML.Compiler.Coerce(keyField.GetDefaultValue(), keyField.PrimitiveDataType);
				path.GetLastPathItem().GetPredicate().AddPredicate(keyField.Name, ((IDataSource)store).GetChildData(keyField.Name));
			}

			QuerySource formData = Config.DataStore.StartSession();
			if (CommitNodeToDataSource(ourSource, path, formData))
			{
				// After a successful write the store is clean, and an insert becomes an update, so
				// a later FileSave sends only changes.
				Config.DataStore.Dirty = false;
				if (isInsert)
					isInsert = false;

				return true;
			}
			else
				return false;
		}

		public bool InternalClose()
		{
			// Editors are committed first so that the store holds their latest values before the
			// dirty check below.
			CommitControls();
			
			// In designer mode, closing raises Save so the form definition is stored, then hides
			// without asking about data.
			if (IsDesigner)
			{
				SaveForm();
				Hide();
				return true;
			}

			// A DialogResult of OK skips the prompt. Cancel returns false and keeps the form open,
			// No hides it without writing, and Yes commits and returns false if the commit fails.
			if (Config.DataStore.IsDirty && DialogResult != DialogResult.OK)
			{
				DialogResult result = MessageBox.Show(this, "Do you want to save changes?", "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Cancel)
					return false;
				if (result == DialogResult.No)
					Hide();
				if (result == DialogResult.Yes)
				{
					if (!CommitData())
						return false;
					Hide();
				}
			}

			// It is ok to close the window at this point
			Hide();
			// Every path that gets here hides the form before FormClosed is raised.
			if (FormClosed != null)
				FormClosed(this, null);
			return true;
		}

		private void FormInstance_Closing(object sender, CancelEventArgs e)
		{
			// Every close request, including Close from Escape and from the File commands, is
			// cancelled and handed to InternalClose, so the form is only hidden.
			e.Cancel = true;
			InternalClose();
		}

		/// <summary>
		/// Called once loading is complete. This allows each form instance 
		/// to change any of its properties that need to be changed based on the session variables, or
		/// external schema or other one-time type operations.
		/// </summary>
		public void OnLoadComplete(IQueryEngineHost ws)
		{
			// The host is stored first because the setup calls below, and later the show and
			// commit methods, depend on it.
			host = ws;
			mainContainer.FinishedSetup(host as IServiceProvider);
			mainContainer.OnLoadComplete(host);
			Config.FinishedSetup(host as IServiceProvider);
			InitializeWithConfig();

			// The menus are built from the config's custom menus, converted to the flat style, and
			// then mirrored onto the toolbar, so the toolbar reflects the menu as it stands at
			// this point.
			menus = new MenuConstructor(null, Config.CustomMenus, null, null);
			menus.CreateMenuItems(host.GetPictureLibrary(), host, this, formMenu, false);
			FlatMenuItem.ConvertToFlat(formMenu, host.GetPictureLibrary());
			toolbar.ConvertMainMenu(formMenu, host.GetPictureLibrary());
		}

		[PropertyNonSerialized]
		public XmlFileDb DataStore 
		{ 
			// Shorthand for Config.DataStore. Setting it replaces the store on the config, but the
			// dirty handler stays attached only to the first store InitializeWithConfig saw.
			get { return Config.DataStore; }
			set { Config.DataStore = value; }
		}

		#region IObjectContainer Members

		public object[] ContainedObjects
		{
			get
			{
				// Exposes the container and the store as the two browsable children of this form.
				return new object[] {Objects, Config.DataStore};
			}
		}

		public object SelectedObject
		{
			get
			{
				return Objects;
			}
		}

		public void RemoveCtl(object ctl)
		{
			// Always throws, because neither the container nor the store can be detached.
			throw new ApplicationException("This object cannot be removed");
		}

		public void GetActiveExtendedPropertiesContainer(object topLevelContainer, ref IExtendedProperties prop1, ref IExtendedProperties prop2)
		{
			mainContainer.GetActiveExtendedPropertiesContainer(topLevelContainer, ref prop1, ref prop2);
		}

		#endregion

		#region ICeliumDesignerForm.ActiveObject (read-only)
		public object ActiveObject
		{
			get
			{
				return null;
			}
		}
		#endregion

		public event System.EventHandler Save;

		public event System.EventHandler FormClosed;

		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			SaveForm();
		}

		private void SaveForm()
		{
			// Raising Save with no subscribers does nothing.
			if (Save != null)
				Save(this, null);
		}

		public void IsInstance()
		{
			// Switches to runtime mode and reapplies the config, which hides the designer Save
			// button and applies the window styles.
			IsDesigner = false;
			InitializeWithConfig();
		}

		private void InitializeWithConfig()
		{
			try
			{
				// The dirty handler is attached only when a store exists and no handler was
				// attached before.
				if (Config.DataStore != null && dirtyChangedEventHandler == null)
				{
					dirtyChangedEventHandler = new EventHandler(DataStore_DirtyFlagChanged);
					Config.DataStore.DirtyFlagChanged += dirtyChangedEventHandler;
				}

				this.Text = Config.Caption;
				if (IsDesigner)
					this.Text += " [Designer]";
				// Sizes below 100 are raised to 100 and written back into the config, so a config
				// Width of 0 becomes 100.
				if (Config.Width < 100)
					Config.Width = 100;
				if (Config.Height < 100)
					Config.Height = 100;

				Size = new Size(Config.Width, Config.Height);
				
				toolbar.Top = 0;
				if (!Config.OKCancelButton)
				{
					buttonPanel.Visible = false;
				}
				else
				{
					buttonPanel.Visible = true;
				}

				// Runtime-only adjustments; a designer keeps its Save button and default chrome.
				if (!IsDesigner)
				{
					SaveButton.Hide();
					toolbar.Left = 0;
					toolbar.Width = Width;

					if (!Config.ShowToolbar)
					{
						toolbar.Hide();
						// Without a toolbar, the menu is removed too, since the toolbar is built
						// from it.
						Menu = null;
					}
					else
						toolbar.Show();

					bool isOnTop = Config.AlwaysOnTop;
					// A form hidden from the taskbar is forced into a tool-window style. For
					// example, Sizable with ShowInTaskBar false gives SizableToolWindow.
					if (!Config.ShowInTaskBar)
						isOnTop = true;

					if (Config.Sizable)
					{
						FormBorderStyle = isOnTop? FormBorderStyle.SizableToolWindow : FormBorderStyle.Sizable;
						MaximizeBox = true;
						MinimizeBox = true;
					}
					else
					{
						FormBorderStyle = isOnTop? FormBorderStyle.FixedToolWindow: FormBorderStyle.FixedDialog;
						MaximizeBox = false;
						MinimizeBox = false;
					}
					if (Config.Center)
						StartPosition = FormStartPosition.CenterScreen;
				}
				ShowInTaskbar = Config.ShowInTaskBar;

				if (Config.Icon != null)
					Icon = Config.Icon.GetIcon();
			}
			catch (Exception e)
			{
				// Failures are reported through host instead of thrown.
				host.ReportError(this, "Initializing", e.GetType().Name, e.Message, e.ToString(), true, null);
			}
		}

		#region IRestartable Members

		public void RestartOnPropertyChange(object tag)
		{
			// Any config change reapplies the whole config, and in designer mode also saves the
			// definition.
			InitializeWithConfig();
			if (IsDesigner)
				SaveForm();
		}

		#endregion

		bool ignoreResize = false;
		private void SaveButton_Resize(object sender, System.EventArgs e)
		{
			if (ignoreResize)
				return;

			// Only a designer records its new size into the config, and it saves only when the
			// size actually differs from the stored one.
			if (IsDesigner)
				if (Config.Width != Width || Config.Height != Height)
				{
					Config.Width = Width;
					Config.Height =Height;
					SaveForm();
				}
		}

		#region ICommandHandler Members

		public bool ExecuteCommand(string command, ref string message, params object[] args)
		{
			// Edit commands go to the application manager's active object with no arguments; false
			// is returned when there is no active object or it declines.
			if (command.StartsWith("Edit"))
			{
				AppFrame frame = host.GetMainWindow() as AppFrame;
				ICeliumDesignerForm mgr = frame.GetAppMgr();
				object activeObj = mgr.ActiveObject;
				if (activeObj == null)
					return false;
				if (activeObj is ICommandHandler)
				{
					ICommandHandler handler = activeObj as ICommandHandler;
					if (handler != null && handler.ExecuteCommand(command, ref message, new object[0]))
						return true;
				}
			}
			if (command.StartsWith("Help"))
			{
				AppFrame frame = host.GetMainWindow() as AppFrame;
				ICommandHandler mgr = frame.GetAppMgr();
				return mgr.ExecuteCommand(command, ref message, args);
			}
			// FileOK closes only after a successful commit. FileCancel goes through the closing
			// prompt. Both still fall through and return false.
			if (command == "FileOK")
			{
				if (CommitData())
					Close();
			}
			if (command == "FileCancel")
			{
				Close();
			}
			if (command == "FileSave")
			{
				// A new record cannot be saved in place, because CommitData's key generation is
				// meant to happen together with closing.
				if (isInsert)
				{
					MessageBox.Show(this, "Only 'Save And Close' is allowed for new items", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
					CommitData();
			}
			return false;
		}

		public bool CanAcceptCommand(string command)
		{
			return false;
		}

		#endregion


		private void FormInstance_Load(object sender, EventArgs e)
		{
		}

		public System.Collections.Hashtable AcceptedCommands
		{
			get {return null;}
		}

		private void DataStore_DirtyFlagChanged(object sender, EventArgs e)
		{
			// Turning the timer off and on restarts its 150 ms countdown, so a burst of dirty
			// changes updates the title once, 150 ms after the last change.
			updateTitleTimer.Enabled = false;
			updateTitleTimer.Enabled = true;
		}

		private void updateTitleTimer_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped first so each restart gives exactly one tick.
			updateTitleTimer.Enabled = false;
			try
			{
				// Resets the title to the configured caption; an exception from that is reported
				// through host.
				this.Text = Config.Caption;
			}
			catch (Exception caption)
			{
				host.ReportError(this, "ProcessingTitle", "Error Compiling caption", "The caption '" + Config.Caption + "' could not be compiled. " + caption.Message, caption.ToString(), true, null);
			}
		}

		private void FormInstance_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Character 27 is Escape. KeyPreview is on, so the form sees the key before the
			// focused editor, and Close routes through the closing prompt.
			if (e.KeyChar == 27)
			{
				e.Handled = true;
				Close();
			}
		}

        private string objectPath = null;
        [PropertyNonSerialized]
        public string PathLocation
        {
            get { return objectPath; }
        }

        /// <summary>
        /// This property can only be set; the value is read back through PathLocation.
        /// </summary>
        public string WorksheetPath
        {
            set
            {
                objectPath = value;
            }
        }

		#region FormConfig

		/// <summary>
		/// The serializable settings for one form. Changes forwarded through
		/// RestartOnPropertyChange reach the owning form only after Parent has been set by the
		/// FormInstance constructor.
		/// </summary>
		[Serializable]
		public class FormConfig : IRestartable, IXAMLItem
		{
			internal FormInstance Parent;
			/// <summary>
			/// User config
			/// </summary>
			[RestartOnChange] public bool Center;
			[RestartOnChange] public string Caption;
			[RestartOnChange] public bool ShowToolbar = true;
			[RestartOnChange] public bool Sizable = true;

			[RestartOnChange] public bool AlwaysOnTop;
			[RestartOnChange] public bool ShowInTaskBar = true;

			[RestartOnChange] public ImageReference Icon;

			[RestartOnChange] public bool OKCancelButton;

			[RestartOnChange] public int Width;
			[RestartOnChange] public int Height;

			public string FocusObject;

			public string FocusObjectOnInsert;
			public string FocusObjectOnUpdate;

			[RestartOnChange]
			[ObjectSource(typeof(IQuerySourceSession), null)]
			public string Target;

			[RestartOnChange]
			[Description("The default path to use for the Insert verb")]
			public string DefaultInsertPath;

			/// <summary>
			/// Starts as an empty array rather than null, so TransferDataFrom can size and fill its
			/// list without a check.
			/// </summary>
			public FieldToIgnore[] FieldsNotToCopy = new FieldToIgnore[0];
			
			/// <summary>
			/// System config
			/// </summary>
			private const string DefaultDataStoreName = "DataStore";
			[RestartOnChange] public XmlFileDb DataStore = new XmlFileDb();

			public Workspace.CustomMenuConfig CustomMenus = new Workspace.CustomMenuConfig();
			 
			public FormConfig()
			{ 
				// The store name is forced to the same constant here and again in FinishedSetup,
				// so a name loaded from elsewhere is replaced.
				DataStore.Name = DefaultDataStoreName;
			}

			#region IRestartable Members

			public void RestartOnPropertyChange(object tag)
			{
				if (Parent != null)
					Parent.RestartOnPropertyChange(tag);
			}

			#endregion

			public void FinishedSetup(IServiceProvider host)
			{
				DataStore.Name = DefaultDataStoreName;
				DataStore.FinishedSetup(host);
				// The service provider must also supply an IQueryEngineHost, because the store's
				// load step is given that service.
				DataStore.OnLoadComplete((IQueryEngineHost)host.GetService(typeof(IQueryEngineHost)));
			}

			[Serializable]
			public class FieldToIgnore
			{
				public string FieldName;
			}
		}
		#endregion
	}
}
	#endregion
