/*
 * Drives the desktop program's jobs from the main window that Designer.Startup builds: closing
 * behind a confirm prompt, data views and an entry panel on the store, a pop-up form that edits a
 * copy of a record, a grid added in design mode then saved and reopened, the registration wizard,
 * and the expiry form. Records come from host.Run(InsertShop), and host.Values reads the store
 * back to check what was committed. Modal forms are answered through WhenShown, set before the
 * call that opens them. Views whose commits reach the grid later are awaited with
 * DesktopHost.WaitFor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ControlLib;
using ObleRen;
using Xunit;
using ZenriNex;

namespace Tests.Desktop
{
	// The jobs of the desktop program, each from the main window that Designer.Startup builds.
	public class DesktopJobs
	{
		/// <summary>
		/// Collects the texts of a menu's direct items in order, without their submenus.
		/// </summary>
		static List<string> Texts(Menu menu)
		{
			List<string> texts = new List<string>();
			foreach (MenuItem item in menu.MenuItems)
				texts.Add(item.Text);
			return texts;
		}

		[Fact]
		public void TheMainWindowShowsTheDesignerAndAsksBeforeItCloses()
		{
			// SysTray is switched on in setUp, before the frame shows.
			using (DesktopHost host = new DesktopHost(ws => ws.ProjConfig.SysTray.Enabled = true))
			{
				Workspace ws = host.Workspace;

				Assert.Equal("WelriRel Designer", host.Frame.Text);
				// Outside design mode the main menu holds only File and View.
				Assert.Equal(new[] { "&File", "&View" }, Texts(host.Frame.Menu));
				// The View menu lists the store by its name followed by #.
				Assert.Contains("SqlAdapter#", Texts(host.Frame.Menu.MenuItems[1]));
				Assert.Equal(ws.ProjConfig.ApplicationColor, host.Frame.BackColor);
				Assert.NotNull(ws.Resolve("SqlAdapter"));

				string asked = null;
				// This is registered before Close because the exit prompt opens modally inside it;
				// answering OK lets the frame close and be disposed.
				DesktopHost.WhenShown<ExitPromptForm>(f => { asked = f.Text; f.DialogResult = DialogResult.OK; });
				host.Frame.Close();

				Assert.Equal("Confirm", asked);
				Assert.True(host.Frame.IsDisposed);
				// After closing, the store's file default.xml is still in the application folder.
				Assert.True(File.Exists(Path.Combine(host.Folder, "default.xml")));
			}
		}

		/// <summary>
		/// The connection markup shared by the views: Application records at /Applications of
		/// SqlAdapter, with Name and Title columns.
		/// </summary>
		const string Applications = "<Connection Source=\"SqlAdapter\" TypeName=\"Application\" Path=\"/Applications\"><SelectedColumns><SelectedColumn ColumnName=\"Name\" Width=\"150\"/><SelectedColumn ColumnName=\"Title\" Width=\"200\"/></SelectedColumns></Connection>";
		/// <summary>
		/// A script that inserts one Application, named Shop with title My Shop, into the root's
		/// Applications list.
		/// </summary>
		const string InsertShop = "insert record (Name=\"Shop\", Title=\"My Shop\") for &root/Applications at &root/Applications";

		static List<string> Titles(XmlGrid grid)
		{
			// SelectAll comes first because the titles are read from SelectedItems, each one taken
			// as a DataRow.
			grid.SelectAll();
			List<string> titles = new List<string>();
			foreach (DataRow row in grid.SelectedItems)
				titles.Add(Convert.ToString(row["Title"]));
			return titles;
		}

		[Fact]
		public void TheDataViewsShowTheStoresRecordsAndTheEntryPanelEditsOne()
		{
			using (DesktopHost host = new DesktopHost())
			{
				host.Run(InsertShop);
				XmlGrid grid = (XmlGrid)host.AddView("<XmlGrid Name=\"Apps\"><DataSource>" + Applications + "</DataSource></XmlGrid>");
				// The path picks the first Application by its ID; the quotes are written as &quot;
				// because the path goes inside an XML attribute.
				string shop = "/Applications[ID=&quot;" + host.Values("Applications", "ID")[0] + "&quot;]";
				// The entry panel uses the same connection narrowed to that one record.
				EntryPanel entry = (EntryPanel)host.AddView("<EntryPanel Name=\"App\"><DataSource>" + Applications.Replace("/Applications", shop) + "</DataSource><Rows><Line><Controls>" +
					"<ControlRef FieldName=\"Name\" Caption=\"Name\"><Ctl Class=\"ControlLib.TextBoxCtl, ControlLib\"/></ControlRef>" +
					"<ControlRef FieldName=\"Title\" Caption=\"Title\" IsCenter=\"true\"><Ctl Class=\"ControlLib.TextBoxCtl, ControlLib\"/></ControlRef></Controls></Line></Rows></EntryPanel>");
				// The calendar takes dates from _CreatedDate and titles from Title, and
				// LastRowInserted holds the last record it took in.
				CalendarView calendar = (CalendarView)host.AddView("<CalendarView Name=\"Calendar\" TitleColumn=\"Title\" DateColumn=\"_CreatedDate\" IconColumn=\"Name\" TaskPathColumn=\"ID\" TaskSourceColumn=\"Name\">" +
					"<DataSources><DataSourceConfig><DataSource>" + Applications + "</DataSource></DataSourceConfig></DataSources></CalendarView>");
				// Controls[1] is the Title field, the second ControlRef of the line.
				TextBoxCtl title = (TextBoxCtl)entry.Rows[0].Controls[1].Ctl;

				Assert.Equal(new[] { "My Shop" }, Titles(grid));
				Assert.Equal("My Shop", title.Text);
				Assert.Equal("My Shop", calendar.LastRowInserted["Title"]);

				// typing in the field marks it changed (TextBoxCtl's key handler), and the panel commits
				title.Text = "Changed Shop";
				// Setting Text alone does not mark the field, so DirtyChanged is called as the key
				// handler would before CommitChanges.
				entry.DirtyChanged("Title", true);
				DesktopHost.Pump();
				entry.CommitChanges();
				// The commit reaches the grid later, so messages are pumped until its first title
				// changes, for at most ten seconds.
				DesktopHost.WaitFor(() => Titles(grid)[0] != "My Shop");

				// Values reads the store directly, so the change is checked in the store and not
				// only in the views.
				Assert.Equal(new[] { "Changed Shop" }, host.Values("Applications", "Title"));
				Assert.Equal(new[] { "Changed Shop" }, Titles(grid));
			}
		}

		[Fact]
		public void APopUpFormShowsARecordInItsEntryPanelAndCommitsTheChangeToTheStore()
		{
			using (DesktopHost host = new DesktopHost())
			{
				host.Run(InsertShop);
				XmlGrid grid = (XmlGrid)host.AddView("<XmlGrid Name=\"Apps\"><DataSource>" + Applications + "</DataSource></XmlGrid>");
				// added before it loads, as a worksheet's objects are: its form's panel resolves AppForm.FormInstance.DataStore
				PopUpForm popUp = (PopUpForm)Workspace.ConstructItem(host.Workspace, host.Workspace.PicLookup, "<PopUpForm Name=\"AppForm\"><FormInstance><Config Target=\"SqlAdapter\" Caption=\"Application\" Width=\"400\" Height=\"200\"><DataStore DatabaseSchemaRef=\"Model.Schema\" RootType=\"Application\"/></Config>" +
					"<Objects><EmbeddedObjects><Windows><Container Name=\"Layout\"><EmbeddedObjects><Windows><EntryPanel Name=\"FormEntry\"><DataSource><Connection Source=\"AppForm.FormInstance.DataStore\" TypeName=\"Application\" Path=\"/\"/></DataSource><Rows><Line><Controls>" +
					"<ControlRef FieldName=\"Title\" Caption=\"Title\" IsCenter=\"true\"><Ctl Class=\"ControlLib.TextBoxCtl, ControlLib\"/></ControlRef></Controls></Line></Rows></EntryPanel></Windows></EmbeddedObjects></Container></Windows></EmbeddedObjects></Objects></FormInstance></PopUpForm>", null, false);
				// The form is added to the workspace before OnLoadComplete, so the nested panel's
				// source, AppForm.FormInstance.DataStore, can resolve.
				host.Workspace.AddControl(popUp, popUp.Name, "Standard:Help", popUp.Name);
				popUp.OnLoadComplete(host.Workspace);

				// the record copied into the form's own store (a transfer), shown by the form's entry panel
				popUp.EditUpdate("/Applications[ID=\"" + host.Values("Applications", "ID")[0] + "\"]");
				DesktopHost.Pump();
				// The instance is looked up by the key "1", which the test expects the first
				// opened form to get.
				FormInstance form = (FormInstance)popUp.Instances["1"];
				EntryPanel entry = (EntryPanel)form.Controls.Find("FormEntry", true)[0];
				// Controls[0] is the Title field, the only field this panel has.
				TextBoxCtl title = (TextBoxCtl)entry.Rows[0].Controls[0].Ctl;

				Assert.True(form.Visible);
				Assert.Equal("My Shop", title.Text);

				// edited, then Save and Close (the form's FileOK command) sends the changes to the Target store
				title.Text = "Changed Shop";
				entry.DirtyChanged("Title", true);
				DesktopHost.Pump();
				string message = "";
				// FileOK is Save and Close: the form hides and its changes go to the Target store,
				// SqlAdapter.
				form.ExecuteCommand("FileOK", ref message);
				DesktopHost.WaitFor(() => Titles(grid)[0] != "My Shop");

				Assert.False(form.Visible);
				Assert.Equal(new[] { "Changed Shop" }, host.Values("Applications", "Title"));
				Assert.Equal(new[] { "Changed Shop" }, Titles(grid));
			}
		}

		[Fact]
		public void AGridAddedInDesignModeIsSavedWithTheWorksheetAndShowsTheRecordsWhenOpenedAgain()
		{
			// There is no using block here: the host is disposed in finally, only after the
			// reopened frame closes, because the saved worksheet is in the host's folder.
			DesktopHost host = new DesktopHost(null, true);
			string file = Path.Combine(host.Folder, "designed.cw");
			Workspace ws = host.Workspace;
			host.Run(InsertShop);

			// a new object from NewObjSelector's templates, added as a dropped template is
			NewObjSelector selector = new NewObjSelector();
			selector.Init(ws, ws.PicLookup, null);
			DesktopHost.WhenShown<NewObjSelector>(f =>
			{
				TreeView templates = (TreeView)f.Controls.Find("tree", true)[0];
				templates.SelectedNode = templates.Nodes[0].Nodes[0];
				f.DialogResult = DialogResult.OK;
			});
			Assert.Equal(DialogResult.OK, selector.ShowDialog(host.Frame));
			ServiceTemplateTree.Templates.Group.Template template;
			// This builds the selected template; its Icon and ID are passed to AddControl with a
			// null name, and grid.Name is used from then on.
			XmlGrid grid = (XmlGrid)selector.CreateSelectedObject(out template);
			ws.AddControl(grid, null, template.Icon, template.ID);
			ws.ShowHidePane(grid.Name);

			// its data source set up as its property editor does (DataSourceEditor), the type through SchemaSelector
			SchemaSelector types = new SchemaSelector(ws, null, null, null, ws.PicLookup, SchemaReferenceAttribute.RefType.SchemaComplexType);
			DesktopHost.WhenShown<SchemaSelector>(f =>
			{
				TreeView tree = (TreeView)f.Controls.Find("SchemaTree", true)[0];
				foreach (TreeNode source in tree.Nodes)
					if (source.Text == "SqlAdapter")
						foreach (TreeNode type in source.Nodes[0].Nodes)
							if (type.Text == "Application")
								tree.SelectedNode = type;
				f.DialogResult = DialogResult.OK;
			});
			types.ShowDialog(host.Frame);
			PropertyEditor properties = new PropertyEditor();
			properties.Init(ws.PicLookup, ws);
			properties.SelectedObject = grid;
			// The selector starts from the grid's current data source and is given the property
			// editor set up above.
			DataSourceSelector sources = new DataSourceSelector(ws, null, grid.DataSource, properties);
			sources.SelectedDataSource = grid.DataSource;
			DesktopHost.WhenShown<DataSourceSelector>(f =>
			{
				TreeView tree = (TreeView)f.Controls.Find("SchemaTree", true)[0];
				// The first root is expanded so its Applications list can be selected.
				tree.Nodes[0].Expand();
				foreach (TreeNode list in tree.Nodes[0].Nodes)
					if (list.Text.StartsWith("Applications"))
						tree.SelectedNode = list;
				((Button)f.Controls.Find("SetDataSourceButton", true)[0]).PerformClick();
				// Auto-Setup asks first, then says it is done (an untitled message)
				DesktopHost.WhenShown<Form>(ask => ask.DialogResult = DialogResult.OK, "Auto-Setup");
				// Both answers are registered before the Auto-Setup click, because the boxes open
				// modally inside it.
				DesktopHost.WhenShown<Form>(done => done.DialogResult = DialogResult.OK, "");
				((Button)f.Controls.Find("AutoSetupButton", true)[0]).PerformClick();
				f.DialogResult = DialogResult.OK;
			});
			sources.ShowDialog(host.Frame);
			// The selection is copied back to the grid, as the property editor would do after OK.
			grid.DataSource = (QueryClient)sources.SelectedDataSource;
			DesktopHost.Pump();

			Assert.Equal("Application", ((SchemaRef)types.SelectedObject).ComplexType);
			// Source and Path are joined so one assertion checks both.
			Assert.Equal("SqlAdapter /Applications", grid.DataSource.Connection.Source + " " + grid.DataSource.Connection.Path);
			Assert.Equal(new[] { "My Shop" }, Titles(grid));
			// Save must succeed before closing, because the reopened manager reads this file.
			Assert.True(ws.Save(file));
			host.Frame.Close();

			// The saved worksheet is opened in a new manager and frame, which share the first
			// workspace's PicLookup for images.
			ApplicationManager reopened = new ApplicationManager(null, file, null, null, true);
			((Workspace)reopened.Engine).PicLookup = ws.PicLookup;
			AppFrame frame = new AppFrame();
			frame.Init(reopened);
			try
			{
				frame.Show();
				DesktopHost.Pump();
				XmlGrid again = (XmlGrid)((Workspace)reopened.Engine).Resolve(grid.Name);

				Assert.True(again.Visible);
				Assert.Equal(new[] { "My Shop" }, Titles(again));
			}
			finally
			{
				reopened.ForceClosure = true;
				frame.Close();
				host.Dispose();
			}
		}

		[Fact]
		public void TheRegistrationWizardRefusesAMadeUpKey()
		{
			using (DesktopHost host = new DesktopHost(ws => ws.ProjConfig.RegInfo.EnableRegistration = true))
			{
				string refused = null;
				DesktopHost.WhenShown<calrora.WizardCtl>(wizard =>
				{
					wizard.GetPage("UserID").Ctl.Text = "Someone";
					// A made-up key of 256 sevens, formatted as registration codes are, which the
					// wizard must refuse.
					wizard.GetPage("RegCode").Ctl.Text = ApplicationManager.FormatRCode(new string('7', 256));
					DesktopHost.WhenShown<Form>(box => { refused = box.Text; box.DialogResult = DialogResult.OK; }, "Invalid Receipt");
					// Next is pressed until the wizard closes or cannot go on, and the Invalid
					// Receipt box is answered by the inner WhenShown.
					while (wizard.DialogResult == DialogResult.None && wizard.Next())
					{
					}
				});
				// With registration enabled the third menu is Help, and its first item opens the
				// wizard.
				MenuItem help = host.Frame.Menu.MenuItems[2];
				help.MenuItems[0].PerformClick();

				Assert.Equal("&Help", help.Text);
				Assert.Equal("Invalid Receipt", refused);
				// The refused key leaves the user name unregistered.
				Assert.False(host.Manager.CheckRegistrationUserName(false, null));
			}
		}

		[Fact]
		public void AnApplicationPastItsExpiryDateShowsTheExpiryFormAndEndsFromIt()
		{
			string shown = null;
			using (DesktopHost host = new DesktopHost(ws =>
			{
				// Expiry is switched on with a date already past, in setUp, before the window
				// shows.
				ws.ProjConfig.ExpireInfo.EnableExpiration = true;
				ws.ProjConfig.ExpireInfo.ExpireDate = "2000-01-01";
				// The timer is set inside setUp because the expiry form opens while the frame is
				// being shown, before the using body runs.
				DesktopHost.WhenShown<XPiration>(f => { shown = f.Text; f.DialogResult = DialogResult.Cancel; });
			}))
			{
				Assert.Equal("Please Purchase!", shown);
				// Cancel on the expiry form ends the program, so the frame is already disposed
				// when the body runs.
				Assert.True(host.Frame.IsDisposed);
			}
		}
	}
}
