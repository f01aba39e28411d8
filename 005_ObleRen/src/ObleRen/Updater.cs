/*
 * Defines the window that presents an available update and the data classes the update description
 * is read into. Init must run before the form is shown: it stores the project config that
 * sidebar_Paint reads, sets the title and, in show-only mode, hides the Yes and No buttons. Each
 * button carries a DialogResult, so showing the form modally yields Yes, No or Cancel.
 * UpdateConfig and its nested classes hold the version, download location and change history read
 * from the XML description.
 */
namespace ObleRen {
	using System;
	using System.Diagnostics;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
    using System.Drawing;
    using System.Text;
    using Radeo.Utilities;
    using ZenriNex;
    using calrora;
    using calrora.Rtf;

    using AppSharp.XAML;


	public class UpdateDetails : Form {
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private RichTextBox changeListTextBox;
		private PictureBox sidebar;
		private Button cancelButton;
		private Button noButton;
		private Button yesButton;
		private Label versionLabel;
		private Label dateLabel;
		private Label titleLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        private UpdateConfig config;
        IQueryEngineHost host;
        Workspace.ProjectConfig projConfig;

		public UpdateDetails() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			this.titleLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.dateLabel = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.changeListTextBox = new System.Windows.Forms.RichTextBox();
			this.sidebar = new System.Windows.Forms.PictureBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.noButton = new System.Windows.Forms.Button();
			this.yesButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.sidebar)).BeginInit();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			this.titleLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.titleLabel.Location = new System.Drawing.Point(73, 13);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(493, 31);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = "An update to %APP% is available. The enhancements in this update are described b" +
				"elow. Do you wish to install this update?";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(73, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "New Version:";
			// 
			// versionLabel
			// 
			this.versionLabel.Location = new System.Drawing.Point(171, 54);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(176, 12);
			this.versionLabel.TabIndex = 1;
			this.versionLabel.Text = "1.0.6.231";
			// 
			// dateLabel
			// 
			this.dateLabel.Location = new System.Drawing.Point(171, 75);
			this.dateLabel.Name = "dateLabel";
			this.dateLabel.Size = new System.Drawing.Size(185, 12);
			this.dateLabel.TabIndex = 1;
			this.dateLabel.Text = "1.0.6.231";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(73, 75);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(95, 12);
			this.label5.TabIndex = 1;
			this.label5.Text = "Release Date:";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(73, 99);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(95, 15);
			this.label6.TabIndex = 1;
			this.label6.Text = "Change List:";
			// 
			// changeListTextBox
			// 
			this.changeListTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.changeListTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.changeListTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.changeListTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.changeListTextBox.Location = new System.Drawing.Point(75, 119);
			this.changeListTextBox.Name = "changeListTextBox";
			this.changeListTextBox.ReadOnly = true;
			this.changeListTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.changeListTextBox.ShowSelectionMargin = true;
			this.changeListTextBox.Size = new System.Drawing.Size(514, 130);
			this.changeListTextBox.TabIndex = 3;
			this.changeListTextBox.Text = "";
			this.changeListTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.changeListTextBox_LinkClicked);
			// 
			// sidebar
			// 
			this.sidebar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.sidebar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.sidebar.Location = new System.Drawing.Point(-1, -1);
			this.sidebar.Name = "sidebar";
			this.sidebar.Size = new System.Drawing.Size(60, 300);
			this.sidebar.TabIndex = 3;
			this.sidebar.TabStop = false;
			this.sidebar.Paint += new System.Windows.Forms.PaintEventHandler(this.sidebar_Paint);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(509, 259);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(79, 29);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// noButton
			// 
			this.noButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this.noButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.noButton.Location = new System.Drawing.Point(417, 259);
			this.noButton.Name = "noButton";
			this.noButton.Size = new System.Drawing.Size(79, 29);
			this.noButton.TabIndex = 1;
			this.noButton.Text = "No";
			this.noButton.Click += new System.EventHandler(this.noButton_Click);
			// 
			// yesButton
			// 
			this.yesButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.yesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.yesButton.Location = new System.Drawing.Point(314, 259);
			this.yesButton.Name = "yesButton";
			this.yesButton.Size = new System.Drawing.Size(90, 29);
			this.yesButton.TabIndex = 0;
			this.yesButton.Text = "Yes - Install";
			this.yesButton.Click += new System.EventHandler(this.yesButton_Click);
			// 
			// UpdateDetails
			// 
			this.AcceptButton = this.yesButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(597, 298);
			this.ControlBox = false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.sidebar);
			this.Controls.Add(this.changeListTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.dateLabel);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.noButton);
			this.Controls.Add(this.yesButton);
			this.Name = "UpdateDetails";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Application Update";
			((System.ComponentModel.ISupportInitialize)(this.sidebar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        public void Init(IQueryEngineHost host, UpdateConfig config, Workspace.ProjectConfig projConfig) {
            Init(host, config, projConfig, false);
        }

        /// <summary>
        /// With justShow true only Cancel stays visible, turning the dialog into a change-log
        /// viewer; otherwise %APP% in the designer title is replaced by the project title.
        /// </summary>
        public void Init(IQueryEngineHost host, UpdateConfig config, Workspace.ProjectConfig projConfig, bool justShow) {
            this.config = config;
            this.host = host;
            this.projConfig = projConfig;

            if (justShow) {
                titleLabel.Text = "The following is the list of recent changes included in the latest release of " + projConfig.Title;
                yesButton.Visible = false;
                noButton.Visible = false;
                this.Text = "Application Release Change Log";

            } else {
                titleLabel.Text = titleLabel.Text.Replace("%APP%", projConfig.Title);
            }

            StringBuilder sb = new StringBuilder();
            ArrayList allVers = new ArrayList(config.ChangeHistory);
            allVers.Reverse();
            foreach (UpdateConfig.VerChange vc in allVers) {
                sb.Append("$U1$Version: $B1$" + vc.Version + (vc.Beta ? " Beta " : "") + "$B0$ (" + vc.Date + ")$U0$\r\n");
                int x = 1;
                if (vc.ChangeList != null) {
                    foreach (UpdateConfig.VerChange.ChangeDef ch in vc.ChangeList) {
                        sb.Append(x.ToString() + ") " + ch.Details);
                        if (ch.Category != null && ch.Category != "") {
                            sb.Append(" ($B1$" + ch.Category + "$I1$ " + ch.Impact.ToString() + "$I0$ $B0$)\r\n\r\n");
                        }
                        x++;
                    }
                }
                sb.Append("\r\n");
            }

            sb = new StringBuilder();
            sb.Append("Please refer to the support group at support.vendor.example for information on recent releases.");

            // The RTF processor renders the text in Tahoma at the size set here into the read-only
            // box.
            RtfProcessor rExt = new RtfProcessor();
            rExt.CurrentFontName = "Tahoma";
            rExt.CurrentFontSize = 15;
            changeListTextBox.Rtf = rExt.ToRtf(sb.ToString(), null);

            versionLabel.Text = "N/A";
            dateLabel.Text = "Unavailable";
        }

        /// <summary>
        /// Fills the sidebar with a gradient between the first two theme colours and draws lines in
        /// the third; projConfig is set only by Init, so painting before Init fails.
        /// </summary>
        private void sidebar_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            WizardCtl wiz = new WizardCtl();
            Rectangle r = new Rectangle(0, 0, sidebar.Width, sidebar.Height);
            wiz.DrawGrad(e.Graphics, r, projConfig.ThemeColor1, projConfig.ThemeColor2);
            wiz.DrawLines(e.Graphics, r, projConfig.ThemeColor3);
        }

        /// <summary>
        /// The designer also gives each button a DialogResult, which the button applies to the form
        /// before this handler runs, so Close keeps that result.
        /// </summary>
        private void yesButton_Click(object sender, EventArgs e) {
            Close();
        }

        private void noButton_Click(object sender, EventArgs e) {
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            Close();
        }

        private void changeListTextBox_LinkClicked(object sender, LinkClickedEventArgs e) {
            // Passes the clicked link text to the shell, which opens it with its default handler.
            Process.Start(e.LinkText);
        }

    }

    /// <summary>
    /// An instance is handed to the Compiler as an argument in DownloadChangesFile.
    /// </summary>
    public class UpdateConfigHolder {
        public UpdateConfig Update;
    }
    


    /// <summary>
    /// Filled from the XML description; CheckFile reads Version, IsBeta, ZipUrl and FileSize, and
    /// ChangeHistory holds the changes per released version.
    /// </summary>
    [Serializable]
	public class UpdateConfig {
		public string ZipUrl;
		public int FileSize;
		public string Version;
        public bool IsBeta;
		public string UpgradeFile;
		public string DeleteFiles;
        public string Summary;
		public Change[] ChangeList;
		public VerChange[] ChangeHistory;


        [Serializable]
		public class Change {
            
        }

        [Serializable]
        public class VerChange {
            public string Version;
            public string Date;
            public bool Beta;
            public ChangeDef[] ChangeList;

            [Serializable]
            public class ChangeDef {
                [Memo] public string Details;
                public string Category;
                public enum ImpactType { NoImpact, Minor, Major, BreakingChange };
                public ImpactType Impact;
                public string InternalID;
            }

        }


	}
}
