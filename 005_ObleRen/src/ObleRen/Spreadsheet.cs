/*
 * Runs a query client and shows its result in a multiline output box. FinishedSetup stores the
 * service provider and resolves the query-engine host. Loading runs an already assigned DataSource
 * once, and the Refresh button reruns it, showing failures inline. A keypress in the query box
 * enables a one-second timer whose tick builds a fresh QueryClient from the stored provider and
 * refreshes, so FinishedSetup must have run before anyone types.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using calrora;
using Radeo.Utilities;
using AppSharp.XAML;
using ZenriNex;

namespace ObleRen
{
	[Serializable]
	public class Spreadsheet : System.Windows.Forms.UserControl, IXAMLItem
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public ImageReference ImageRef;
		private System.Windows.Forms.TextBox Output;
		private System.Windows.Forms.Button RefreshButton;
		private System.Windows.Forms.TextBox QueryTextBox;
		private System.Windows.Forms.Timer DelaySaveTimer;
		/// <summary>
		/// Stays null until it is assigned from outside or replaced by the timer tick; while it is
		/// null, loading and refreshing do nothing.
		/// </summary>
		public ZenriNex.QueryClient DataSource;

		public Spreadsheet()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public new Color BackColor
		{
			get{return base.BackColor;}
			set{base.BackColor = value;}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Output = new System.Windows.Forms.TextBox();
			this.RefreshButton = new System.Windows.Forms.Button();
			this.QueryTextBox = new System.Windows.Forms.TextBox();
			this.DelaySaveTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// Output
			// 
			this.Output.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Output.BackColor = System.Drawing.SystemColors.Info;
			this.Output.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Output.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Output.Location = new System.Drawing.Point(6, 6);
			this.Output.Multiline = true;
			this.Output.Name = "Output";
			this.Output.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.Output.Size = new System.Drawing.Size(339, 136);
			this.Output.TabIndex = 0;
			this.Output.Text = "";
			this.Output.WordWrap = false;
			// 
			// RefreshButton
			// 
			this.RefreshButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.RefreshButton.BackColor = System.Drawing.SystemColors.Control;
			this.RefreshButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.RefreshButton.Location = new System.Drawing.Point(246, 263);
			this.RefreshButton.Name = "RefreshButton";
			this.RefreshButton.Size = new System.Drawing.Size(95, 26);
			this.RefreshButton.TabIndex = 1;
			this.RefreshButton.Text = "Refresh";
			this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
			// 
			// QueryTextBox
			// 
			this.QueryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.QueryTextBox.BackColor = System.Drawing.SystemColors.Control;
			this.QueryTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.QueryTextBox.Location = new System.Drawing.Point(6, 148);
			this.QueryTextBox.Multiline = true;
			this.QueryTextBox.Name = "QueryTextBox";
			this.QueryTextBox.Size = new System.Drawing.Size(339, 111);
			this.QueryTextBox.TabIndex = 0;
			this.QueryTextBox.Text = "";
			this.QueryTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.QueryTextBox_KeyPress);
			this.QueryTextBox.TextChanged += new System.EventHandler(this.QueryTextBox_TextChanged);
			// 
			// DelaySaveTimer
			// 
			this.DelaySaveTimer.Interval = 1000;
			this.DelaySaveTimer.Tick += new System.EventHandler(this.DelaySaveTimer_Tick);
			// 
			// Spreadsheet
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.RefreshButton);
			this.Controls.Add(this.Output);
			this.Controls.Add(this.QueryTextBox);
			this.Name = "Spreadsheet";
			this.Size = new System.Drawing.Size(350, 294);
			this.Load += new System.EventHandler(this.Spreadsheet_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Starts the query against qhost, which stays null unless FinishedSetup ran before the
		/// control loaded.
		/// </summary>
		private void Spreadsheet_Load(object sender, System.EventArgs e)
		{
			if (DataSource!=null)
			{
				QueryTextBox.Text = DataSource.Connection.ToString();
				Output.Text = DataSource.Start(qhost).ToString();
			}
		}

		private void RefreshButton_Click(object sender, System.EventArgs e)
		{
			if (DataSource==null)
				return;

			try
			{
				object result = DataSource.Start(qhost);
				// A null result leaves the previous output in place; exceptions are shown in the
				// box instead of propagating.
				if (result!=null)
					Output.Text = result.ToString();
			}
			catch(Exception ex)
			{
				Output.Text = "[ Error: "+ex.Message+" ]";
			}
		}
		

		private void QueryTextBox_TextChanged(object sender, System.EventArgs e)
		{
		}

		System.IServiceProvider servProv;
		ZenriNex.IQueryEngineHost qhost;

		public void FinishedSetup(System.IServiceProvider host)
		{
			servProv = host;
			qhost = (IQueryEngineHost) host.GetService(typeof(IQueryEngineHost));
		}

		private void QueryTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			DelaySaveTimer.Enabled = true;
		}

		private void DelaySaveTimer_Tick(object sender, System.EventArgs e)
		{
			// Disabling first makes each enable produce only one tick.
			DelaySaveTimer.Enabled = false;
			DataSource = new QueryClient();
			DataSource.FinishedSetup(servProv);
			RefreshButton_Click(null, null);
		}
	}
}
