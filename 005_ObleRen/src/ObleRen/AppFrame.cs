/*
 * Hosts an ApplicationManager control as the main window, filling the client area with it and
 * relaying its close, menu, title and colour events onto the form. Init must run before the form
 * loads, because Load, the poll timer and Closing all use the stored manager. Once the form is
 * loaded, a timer calls the manager's Poll repeatedly. Closing chooses between exiting, cancelling
 * and hiding the window, using the forced-closure flag, the workspace's tray setting and the
 * stored exit action, and asks the user when that action says so.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using ZenriNex;

namespace ObleRen
{
	/// <summary>
	/// Main application frame window.
	/// </summary>
	public class AppFrame : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerPoll;
        /// <summary>
        /// Set only by Init and null until then, so Load, Closing and the poll tick depend on Init
        /// having run.
        /// </summary>
        private ApplicationManager mainCtl;

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr ptr);

        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [DllImport("user32.dll")]
        static extern IntPtr GetDCEx(IntPtr hwnd, IntPtr hrgnclip, uint fdwOptions);

		public AppFrame()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Docks the manager to fill the form and subscribes to its events; a second call would
        /// subscribe every handler again.
        /// </summary>
        public void Init(ApplicationManager mgr)
        {
            mgr.Dock = DockStyle.Fill;
            mainCtl = mgr;
            this.Controls.Add(mgr);
            mainCtl.Close += new EventHandler(mainCtl_Close);
            mainCtl.NewMenu += new ApplicationManager.NewMenuHandler(mainCtl_NewMenu);
            mainCtl.NewTitle += new ApplicationManager.NewTitleHandler(mainCtl_NewTitle);
            mainCtl.NewColors += new EventHandler(mainCtl_NewColors);
            this.SizeChanged += new EventHandler(AppFrame_SizeChanged);
        }

        /// <summary>
        /// Stores both colours in the GxUtils singleton's theme, then applies the back colour to
        /// this form and to the manager.
        /// </summary>
        private void SetColor(Color col, Color selColor)
        {
            calrora.GxUtils.Instance .ThemeBackColor = col;
            calrora.GxUtils.Instance.ThemeSelectionBackColor = selColor;
            this.BackColor = col;
            mainCtl.SetBackColor(col);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerPoll = new System.Windows.Forms.Timer(components);
			this.timerPoll.Interval = 1000;
			this.timerPoll.Tick += new EventHandler(timerPoll_Tick);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(670, 378);
			this.DockPadding.Left = 5;
			this.DockPadding.Right = 5;
			this.Name = "AppFrame";
			this.Closing += new CancelEventHandler(AppFrame_Closing);
			this.Load += new EventHandler(AppFrame_Load);
		}
		#endregion

        private void AppFrame_Load(object sender, EventArgs e)
        {
            mainCtl.Load();
			// The first poll comes 2000 ms after Load; each tick then sets the interval back to
			// 1000 ms.
			this.timerPoll.Interval = 2000;
            this.timerPoll.Enabled = true;
        }

        /// <summary>
        /// Guards AppExit against re-entry; it is cleared again once Application.Exit returns.
        /// </summary>
        static bool exiting;

        public static void AppExit()
        {
            // Mono's Application.Exit raises Closing again, which calls here: only the first call exits.
            if (exiting)
                return;
            exiting = true;
            // Makes any Closing raised during the exit go straight to the OK path, skipping the
            // prompt and the tray checks.
            ApplicationManager.Instance.ForceClosure = true;
            Application.Exit();
            exiting = false;
        }

        public ApplicationManager GetAppMgr()
        {
            return mainCtl;
        }

        public void RestartApp()
        {
            mainCtl.RestartApp();
        }

        void AppFrame_Closing(object sender, CancelEventArgs e)
        {
			// The manager's host is cast to Workspace, so a host of any other type makes this cast
			// throw.
			Workspace w = (Workspace)(this.GetAppMgr().GetHost());
            DialogResult result = DialogResult.OK;
            // Checked in order: a forced closure or a disabled tray exits; otherwise the stored
            // exit action decides, and AskForAction shows the prompt.
            if (ApplicationManager.Instance.ForceClosure == true)
            {
                result = DialogResult.OK;
            }
			else if (!w.ProjConfig.SysTray.Enabled)
			{
				result = DialogResult.OK;
			}
            else if (w.UserSettings.ExitAction == Workspace.UserOptionsConfig.ExitActionTypes.AskForAction)
            {
                ExitPromptForm a = new ExitPromptForm();
                result = a.ShowDialog(this);
                // With the box ticked, OK stores JustExit and Ignore stores MinimizeToTray, so
                // later closings skip the prompt; Cancel stores nothing.
                if (a.DontAskAgainCheckBox.Checked)
                {
                    if (result == DialogResult.OK) w.UserSettings.ExitAction = Workspace.UserOptionsConfig.ExitActionTypes.JustExit;
                    if (result == DialogResult.Ignore) w.UserSettings.ExitAction = Workspace.UserOptionsConfig.ExitActionTypes.MinimizeToTray;
                }
            }
            else if (w.UserSettings.ExitAction == Workspace.UserOptionsConfig.ExitActionTypes.JustExit)
            {
                result = DialogResult.OK;
            }
            else if (w.UserSettings.ExitAction == Workspace.UserOptionsConfig.ExitActionTypes.MinimizeToTray)
            {
                result = DialogResult.Ignore;
            }
            // OK lets the manager veto through e.Cancel before exiting, Cancel keeps the window
            // open, and Ignore hides the window and cancels so the process keeps running.
            if (result == DialogResult.OK)
            {
                mainCtl.Closing(e);
                if (!e.Cancel)
                {
                    AppExit();
                }
            }
            else if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else if (result == DialogResult.Ignore)
            {
                this.Visible = false; 
                e.Cancel = true;
            }
            // Cleared after every closing attempt, so a forced closure covers only one Closing.
            ApplicationManager.Instance.ForceClosure = false;
        }

        protected override void WndProc(ref Message m)
        {
            // Message 17 marks the next closing as forced, so neither the prompt nor tray hiding
            // gets in the way.
            if (m.Msg == 17)
            {
                ApplicationManager.Instance.ForceClosure = true;
            }
            base.WndProc(ref m);
        }

        void mainCtl_Close(object sender, System.EventArgs e)
        {
            // Posted, so a close asked for inside Load (the expiry form's Exit) runs once Load has
            // returned: under Mono a form closed inside its own Load is created again and throws.
            BeginInvoke(new MethodInvoker(Close));
        }

        void mainCtl_NewIcon(object sender, Icon icon)
        {
        }

        void mainCtl_NewMenu(object sender, MainMenu menu)
        {
            this.Menu = menu;
        }

        void mainCtl_NewTitle(object sender, string title)
        {
            this.Text = title;
        }

		void timerPoll_Tick(object sender, EventArgs e)
		{
			// The timer is stopped while Poll runs, so no further tick is raised until Poll
			// returns, and it is restarted afterwards.
			this.timerPoll.Enabled = false;
			this.timerPoll.Interval = 1000;
			this.mainCtl.Poll();
			this.timerPoll.Enabled = true;
        }

        void mainCtl_NewColors(object sender, EventArgs e)
        {
            SetColor(mainCtl.GetProjectColor(), mainCtl.GetProjectSelectionColor());
        }

        void AppFrame_SizeChanged(object sender, EventArgs e)
        {
            // Passing false repaints the form itself without invalidating its child controls.
            Invalidate(false);
        }
	}
}
