using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppSharp.XAML;
using ControlLib;
using ObleRen;
using XmlDbAdapter;
using Xunit;
using ZenriNex;

namespace Tests.CalroraControllib
{
	public class DiagramJobs
	{
		/// <summary>
		/// The workspace the application manager creates, with no data.
		/// </summary>
		internal static Workspace NewHost()
		{
			Workspace ws = (Workspace)new ApplicationManager(null, null, null, null, false).Engine;
			// A name of its own, so the settings of a real installation are not touched.
			ws.ProjConfig.ShortName = "calrora-controllib-test-" + Guid.NewGuid().ToString("N");
			return ws;
		}

		/// <summary>
		/// A workspace whose default store ("SqlAdapter") holds a diagram: boxes with a title, a
		/// position and a colour, each box holding boxes of its own.
		/// </summary>
		private static Workspace NewWorkspace()
		{
			Workspace ws = NewHost();
			Schema schema = Schema.CreateSimpleSchema("Diagram", "ID", typeof(string), "Boxes", "Box");
			schema.CreateSimpleComplexType("Box", "ID", typeof(string), "Title", typeof(string), "XCoord", typeof(int), "YCoord", typeof(int), "BackColor", typeof(string), "Boxes", "Box");
			schema.Root.FindField("Boxes").Sequence = true;
			schema.FindElement("Box").FindField("Boxes").Sequence = true;
			foreach (string type in new string[] { "Diagram", "Box" })
			{
				schema.FindElement(type).PrimaryKey.Field1 = "ID";
				schema.FindElement(type).FindField("ID").DefaultValue = "=Guid.NewGuid()";
			}
			schema.Uri = "urn:diagram-tests";
			string file = Path.Combine(Path.GetTempPath(), "diagram-" + Guid.NewGuid().ToString("N") + ".xml");
			XmlFileDb db = new XmlFileDb { Name = "SqlAdapter", DatabaseSchema = schema, LoadFileWhenDone = file };
			ws.Controls.Add(db);
			ws.ProjConfig.DefaultDatabase = db.Name;
			db.OnLoadComplete(ws);
			ws.PicLookup = CalroraJobs.NewLibrary();
			return ws;
		}

		/// <summary>
		/// The diagram set up as the workspace sets up a loaded control, in a shown form, its box
		/// query on boxPath: a box tree, the view running at the root and again under each box
		/// (the "." is the parent box's path), its child view standing for itself one level down.
		/// </summary>
		private static DiagramCtl NewDiagram(Workspace ws, string boxPath, Form form)
		{
			DiagramCtl diagram = new DiagramCtl();
			QueryView boxes = new QueryView();
			boxes.Source = "SqlAdapter";
			boxes.TypeName = "Box";
			boxes.Path = boxPath;
			QueryView inner = new QueryView();
			inner.TypeName = "Box";
			inner.SameAsParent = true;
			boxes.Children = new QueryView[] { inner };
			diagram.BoxQuery.Connection = boxes;
			foreach (IXAMLItem item in new IXAMLItem[] { boxes, inner, diagram.BoxQuery, diagram })
				item.FinishedSetup(ws);
			form.ClientSize = new Size(400, 300);
			diagram.Dock = DockStyle.Fill;
			form.Controls.Add(diagram);
			form.Show();
			diagram.OnLoadComplete(ws);
			return diagram;
		}

		[Fact]
		public void DiagramDrawsTheBoxesItsQueryFinds()
		{
			Workspace ws = NewWorkspace();
			string log = null;
			ws.RunScript(ws, "insert record (Title=\"Alpha\", XCoord=20, YCoord=30, BackColor=\"Red\") for &root/Boxes at &root/Boxes\n" +
				"insert record (Title=\"Beta\", XCoord=200, YCoord=120, BackColor=\"Blue\") for &root/Boxes at &root/Boxes", null, null, null, false, new string[0], ref log, "test");
			Form form = new Form();
			try
			{
				DiagramCtl diagram = NewDiagram(ws, "./Boxes", form);

				Control panel = diagram.Controls["DiagramPanel"];
				Bitmap picture = new Bitmap(panel.Width, panel.Height);
				panel.DrawToBitmap(picture, new Rectangle(0, 0, panel.Width, panel.Height));
				// Each box's body starts under its 14 pixel caption at the box's coordinates.
				Assert.Equal(Color.Red.ToArgb(), picture.GetPixel(26, 30 + 14 + 6).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), picture.GetPixel(206, 120 + 14 + 6).ToArgb());
				Assert.NotEqual(Color.Red.ToArgb(), picture.GetPixel(5, 5).ToArgb());
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void ABoxQueryThatFailsShowsItsError()
		{
			Workspace ws = NewWorkspace();
			Form form = new Form();
			try
			{
				DiagramCtl diagram = NewDiagram(ws, "./NoSuchList", form);

				Control error = diagram.Controls["ErrorLabel"];
				Assert.True(error.Visible);
				Assert.StartsWith("Error initializing: ", error.Text);
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}
