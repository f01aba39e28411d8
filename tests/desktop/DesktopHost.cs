using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ObleRen;
using ZenriNex;

namespace Tests.Desktop
{
	// The desktop Designer as its Main builds it (Designer.Startup.CreateFrame), on an application
	// folder of its own, its main window shown under Xvfb.
	internal sealed class DesktopHost : IDisposable
	{
		// laid out as an installation: the application folder <Root>/app/Files, the applications
		// the Designer publishes beside app (%APPSPATH%)
		public readonly string Root;
		public readonly string Folder;
		public readonly AppFrame Frame;

		/// <summary>setUp runs on the workspace before the window shows (its Load opens the worksheet).</summary>
		public DesktopHost(Action<Workspace> setUp = null, bool isDesign = false)
		{
			// the desktop program is no server (tests that start one leave the flag set)
			Radeo.Utilities.Platform.Instance.RunningInServer = false;
			Root = Path.Combine(Path.GetTempPath(), "desktop-" + Guid.NewGuid().ToString("N"));
			Folder = Path.Combine(Root, "app", "Files");
			Directory.CreateDirectory(Folder);
			Frame = global::Designer.Startup.CreateFrame(new string[0], Folder, isDesign);
			// A name of its own, so the user settings and registration of a real installation are not touched.
			Workspace.ProjConfig.ShortName = "desktop-test-" + Guid.NewGuid().ToString("N");
			if (setUp != null)
				setUp(Workspace);
			Frame.Show();
			Pump();
		}

		public ApplicationManager Manager
		{
			get { return Frame.GetAppMgr(); }
		}

		public Workspace Workspace
		{
			get { return (Workspace)Manager.Engine; }
		}

		/// <summary>Runs a script on the workspace, as its scheduled jobs and rules do.</summary>
		public object Run(string script)
		{
			string log = "";
			return Workspace.RunScript(null, script, null, null, null, false, new string[0], ref log, "test").UnTypedData;
		}

		/// <summary>A field of each record of a list of the Designer's store.</summary>
		public List<string> Values(string list, string field)
		{
			List<string> values = new List<string>();
			IQuerySourceSession db = (IQuerySourceSession)Workspace.Resolve("SqlAdapter");
			foreach (IDataSourceNode node in Workspace.RunSnapshotQuerySequence(db.StartSession(), CPathExpression.Compile("/" + list), null))
				values.Add(Convert.ToString(node.GetChildData(field)));
			return values;
		}

		/// <summary>
		/// An object built from its XAML and set up (Workspace.ConstructItem, as a template is),
		/// added to the workspace as a dropped object is (Workspace.AddControl) and its pane shown.
		/// </summary>
		public Control AddView(string xaml)
		{
			Control view = (Control)Workspace.ConstructItem(Workspace, Workspace.PicLookup, xaml, null);
			Workspace.AddControl(view, view.Name, "Standard:Help", view.Name);
			Workspace.ShowHidePane(view.Name);
			Pump();
			return view;
		}

		/// <summary>Pumps the window messages until done() holds, for at most ten seconds.</summary>
		public static void WaitFor(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!done() && DateTime.Now < end)
			{
				Pump();
				System.Threading.Thread.Sleep(50);
			}
		}

		public static void Pump()
		{
			for (int i = 0; i < 20; i++)
				Application.DoEvents();
		}

		/// <summary>
		/// Runs answer on the first form of type T (with the title text, when given) that opens
		/// from now on (a modal one too: the timer ticks inside its ShowDialog).
		/// </summary>
		public static void WhenShown<T>(Action<T> answer, string text = null) where T : Form
		{
			List<Form> open = new List<Form>();
			foreach (Form f in Application.OpenForms)
				open.Add(f);
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f is T && f.Visible && !open.Contains(f) && (text == null || f.Text == text))
					{
						timer.Stop();
						answer((T)f);
						return;
					}
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Workspace.GetShortNameWithVersion() + ".userdata");
			string registration = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Workspace.ProjConfig.ShortName);
			Manager.ForceClosure = true;
			if (!Frame.IsDisposed)
				Frame.Close();
			File.Delete(settings);
			if (Directory.Exists(registration))
				Directory.Delete(registration, true);
			try { Directory.Delete(Root, true); } catch (IOException) { }
		}
	}
}
