/*
 * Opens the desktop Designer's design dialogs as its menus would: the template editor and New From
 * Template, the toolbox with a project's own templates, the Design menu, the publish editor, and a
 * drag of an imported object onto the workspace. Each test runs in a DesktopHost in design mode.
 * Dialogs that show modally are answered by DesktopHost.WhenShown timers, set before the call that
 * opens them. The drag goes through the X server's test extension, because the toolkit's drag loop
 * waits for real pointer and button events.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ObleRen;
using Xunit;

namespace Tests.Desktop
{
	// The design dialogs of the desktop Designer, each opened on the running Designer as its menu would.
	public class DesignDialogJobs
	{
		[Fact]
		public void NewFromTemplateEditsTheApplicationTemplatesAndOffersThemWithTheRecentFiles()
		{
			using (DesktopHost host = new DesktopHost(null, true))
			{
				// apptemplates.xml is named by a relative path, so the current directory is moved
				// to the host's folder and put back in finally.
				string was = Environment.CurrentDirectory;
				Environment.CurrentDirectory = host.Folder;
				try
				{
					// the project's templates file, as the template editor saves it; editing it again
					// (the editor closed unchanged) reads it and saves it back
					AppTemplates.AppTemplate shop = new AppTemplates.AppTemplate();
					shop.Title = "Shop";
					shop.Filename = "shop.cw";
					shop.Icon = new calrora.LargeImageReference();
					shop.Icon.Group = "Standard";
					shop.Icon.Item = "Help";
					AppTemplates templates = new AppTemplates();
					templates.Templates = new[] { shop };
					AppSharp.XAML.Compiler.Save(templates, null, null, "AppTemplates", null, "apptemplates.xml", null, null);
					// This is set before EditTemplates, so the editor window titled Application
					// Templates is closed unchanged as soon as it shows.
					DesktopHost.WhenShown<Form>(f => f.Close(), "Application Templates");
					new NewFromTemplate().EditTemplates(host.Workspace, new ArrayList());

					NewFromTemplate dialog = new NewFromTemplate();
					// Init gets one recent file, old.cw, which the dialog lists in
					// existingFilesList.
					Assert.True(dialog.Init(host.Workspace, new ArrayList { "old.cw" }));
					DesktopHost.WhenShown<NewFromTemplate>(f =>
					{
						ListView list = (ListView)f.Controls.Find("mainList", true)[0];
						Assert.Equal("old.cw", ((ListView)f.Controls.Find("existingFilesList", true)[0]).Items[0].Text);
						// Selecting the only template and pressing OK makes its Filename, shop.cw,
						// the result, with no recent file chosen.
						list.Items[0].Selected = true;
						((Button)f.Controls.Find("OKButton", true)[0]).PerformClick();
					});

					Assert.Equal(DialogResult.OK, dialog.ShowDialog(host.Frame));
					Assert.Equal("shop.cw", dialog.SelectedTemplate);
					// SelectedFile stays null because only a template was picked.
					Assert.Null(dialog.SelectedFile);
				}
				finally
				{
					Environment.CurrentDirectory = was;
				}
			}
		}

		[Fact]
		public void TheToolboxAddsTheProjectsTemplatesAfterItsOwnAndBuildsThem()
		{
			using (DesktopHost host = new DesktopHost(null, true))
			{
				string file = Path.Combine(host.Folder, "templates.xml");
				// The file holds one group, Shop, with one template, Orders, whose constructor
				// builds an XmlGrid named Orders.
				File.WriteAllText(file, "<celium><templates><group id=\"Shop\"><template id=\"Orders\" icon=\"Standard:New\"><constructor><XmlGrid Name=\"Orders\"/></constructor></template></group></templates></celium>");
				ServiceTemplateTree toolbox = new ServiceTemplateTree();
				toolbox.Load(host.Workspace, host.Workspace.PicLookup, file, null);
				toolbox.Init(host.Workspace, true);
				host.Workspace.AddControl(toolbox, "Toolbox", "Standard:Help", "Toolbox");
				host.Workspace.ShowHidePane("Toolbox");
				DesktopHost.Pump();

				TreeView tree = (TreeView)toolbox.Controls.Find("tree", true)[0];
				// The project's group comes after the toolbox's own groups, so the last root node
				// is Shop and its first child is Orders.
				TreeNode orders = tree.Nodes[tree.Nodes.Count - 1].Nodes[0];
				tree.SelectedNode = orders;
				ServiceTemplateTree.Templates.Group.Template template;
				// CreateSelectedObject builds the selected node's constructor and returns that
				// node's template through the out parameter.
				XmlGrid grid = (XmlGrid)toolbox.CreateSelectedObject(out template);

				Assert.Equal("Data Views", tree.Nodes[0].Text.Trim());
				Assert.Equal("Shop", tree.Nodes[tree.Nodes.Count - 1].Text.Trim());
				Assert.Equal("Orders", template.ID);
				Assert.Equal("Orders", grid.Name);
			}
		}

		[Fact]
		public void TheDesignMenuShowsTheToolboxAndAddsANewObjectFromItsTemplates()
		{
			using (DesktopHost host = new DesktopHost(null, true))
			{
				// In design mode, index 2 of the main menu is Design; its first item shows the
				// toolbox and its second opens NewObjSelector.
				MenuItem design = host.Frame.Menu.MenuItems[2];
				design.MenuItems[0].PerformClick();
				// This is set before the click, because the selector shows modally and the click
				// returns only after it closes.
				DesktopHost.WhenShown<NewObjSelector>(f =>
				{
					TreeView templates = (TreeView)f.Controls.Find("tree", true)[0];
					// This picks the first template of the first group, which the test expects to
					// add a control named XmlGrid.
					templates.SelectedNode = templates.Nodes[0].Nodes[0];
					f.DialogResult = DialogResult.OK;
				});
				design.MenuItems[1].PerformClick();
				DesktopHost.Pump();

				Assert.Equal("&Design &Toolbox &New Object...", design.Text + " " + design.MenuItems[0].Text + " " + design.MenuItems[1].Text);
				Assert.True(host.Workspace.Controls["Toolbox"].Visible);
				// Showing the toolbox also lets the workspace take dropped controls.
				Assert.True(host.Workspace.AcceptDropOfForeignControls);
				Assert.True(host.Workspace.Controls["XmlGrid"].Visible);
			}
		}

		[Fact]
		public void PublishEditorCarriesThePublishedChangeHistoryOnWithThisVersionAdded()
		{
			using (DesktopHost host = new DesktopHost(null, true))
			{
				// the update descriptor an earlier publish left in the updates folder
				Workspace ws = host.Workspace;
				// The updates folder is the host's folder as a file URI, so the editor looks there
				// for designer.xml, the name built from FileNameWithoutExtension.
				ws.ProjConfig.AutoUpdate.UpdatesFolderUrl = new Uri(host.Folder).AbsoluteUri;
				ws.ProjConfig.AutoUpdate.FileNameWithoutExtension = "designer";
				UpdateConfig published = new UpdateConfig();
				published.ChangeHistory = new[] { new UpdateConfig.VerChange() };
				// The earlier publish carries one change entry, version 4.0.0.1.
				published.ChangeHistory[0].Version = "4.0.0.1";
				using (StreamWriter w = new StreamWriter(Path.Combine(host.Folder, "designer.xml")))
					AppSharp.XAML.Compiler.Save(published, published, "", "update", null, w, new Hashtable(), false, new object[0]);

				PublishEditor editor = new PublishEditor();
				editor.Init(host.Manager, ws.ProjConfig, Path.Combine(host.Folder, "default.xml"), Directory.GetFiles(host.Folder));
				editor.Show(host.Frame);
				// currConfig.ChangeHistory is filled in after the editor shows, so messages are
				// pumped until it is set, for at most ten seconds.
				DesktopHost.WaitFor(() => editor.currConfig.ChangeHistory != null);
				editor.Close();

				Assert.Equal(new[] { "4.0.0.1", ws.ProjConfig.Version }, Array.ConvertAll(editor.currConfig.ChangeHistory, c => c.Version));
				Assert.Equal(ws.ProjConfig.Version, editor.currConfig.Version);
			}
		}

		// The X server's test extension moves the pointer and presses its button, as a user does:
		// a drag runs in the toolkit's own loop until the button is let go.
		[DllImport("libX11.so.6")]
		static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11.so.6")]
		static extern int XFlush(IntPtr display);
		[DllImport("libXtst.so.6")]
		static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
		[DllImport("libXtst.so.6")]
		static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);

		/// <summary>Drags with the mouse from one screen point to another, from a timer.</summary>
		static void Drag(Point from, Point to)
		{
			// The drag runs from a 200 ms WinForms timer, so the UI thread keeps pumping while the
			// toolkit's drag loop waits for the button.
			IntPtr display = XOpenDisplay(IntPtr.Zero);
			// There are six positions: from, from again (the button goes down there on tick 1), 20
			// pixels left and down to start the drag, to, one pixel below to, and back to to.
			Point[] moves = { from, from, new Point(from.X - 20, from.Y + 20), to, new Point(to.X, to.Y + 1), to };
			int step = 0;
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				if (step < moves.Length)
					XTestFakeMotionEvent(display, -1, moves[step].X, moves[step].Y, 0);
				// On tick 1 the button is pressed. On tick 6, past the last move, it is released,
				// because press is false whenever step is not 1.
				if (step == 1 || step == moves.Length)
					XTestFakeButtonEvent(display, 1, step == 1, 0);
				XFlush(display);
				// The timer stops right after the release tick.
				if (step++ == moves.Length)
					timer.Stop();
			};
			timer.Start();
		}

		[Fact]
		public void AnObjectImportedFromItsMarkupIsDraggedOntoTheWorkspace()
		{
			using (DesktopHost host = new DesktopHost(null, true))
			{
				// the toolbox pane of design mode lets the workspace take dropped objects
				Workspace ws = host.Workspace;
				// Index 2 is the Design menu and its first item is the toolbox, as in the Design
				// menu test.
				host.Frame.Menu.MenuItems[2].MenuItems[0].PerformClick();
				ImportObjectForm import = new ImportObjectForm();
				import.Init(ws, ws.PicLookup, "<XmlGrid Name=\"Orders\"/>");
				import.StartPosition = FormStartPosition.Manual;
				import.Location = new Point(host.Frame.Right + 20, host.Frame.Top);
				import.Show(host.Frame);
				// Messages are pumped so the form is laid out and DragLabel has a screen position.
				DesktopHost.Pump();

				Control label = import.Controls.Find("DragLabel", true)[0];
				// onto the margin along the workspace's right edge
				Drag(label.PointToScreen(new Point(label.Width / 2, label.Height / 2)), ws.PointToScreen(new Point(ws.Width - 4, ws.Height / 2)));
				// The drag happens on timer ticks, so messages are pumped until the workspace
				// holds a control named XmlGrid, for at most ten seconds.
				DesktopHost.WaitFor(() => ws.Controls.ContainsKey("XmlGrid"));
				import.Close();

				Assert.True(((XmlGrid)ws.Resolve("XmlGrid")).Visible);
			}
		}
	}
}
