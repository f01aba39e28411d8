using System;
using System.IO;
using System.Windows.Forms;
using ObleRen;

namespace Tests.Desktop
{
	// The desktop Designer as its Main builds it (Designer.Startup.CreateFrame), on an application
	// folder of its own, its main window shown under Xvfb.
	internal sealed class DesktopHost : IDisposable
	{
		public readonly string Folder;
		public readonly AppFrame Frame;

		/// <summary>setUp runs on the workspace before the window shows (its Load opens the worksheet).</summary>
		public DesktopHost(Action<Workspace> setUp = null)
		{
			Folder = Path.Combine(Path.GetTempPath(), "desktop-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			Frame = global::Designer.Startup.CreateFrame(new string[0], Folder);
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
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f is T && f.Visible && (text == null || f.Text == text))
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
			try { Directory.Delete(Folder, true); } catch (IOException) { }
		}
	}
}
