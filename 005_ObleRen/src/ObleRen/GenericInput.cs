/*
 * Modal prompt that asks for one line of text. Init sets the caption, prompt and default text.
 * Both buttons copy the text box into Result before closing with their own DialogResult, so Result
 * is also filled on Cancel and callers check the dialog's return value before using it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObleRen
{
	public class GenericInput : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label lblPrompt;

		public string Result="";
		private System.Windows.Forms.TextBox txtEntry;

		private System.ComponentModel.Container components;

		public GenericInput()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose (bool disposing)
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
			this.lblPrompt = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.txtEntry = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.Location = new Point(8, 8);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new Size(340, 64);
			this.lblPrompt.TabIndex = 1;
			this.lblPrompt.Text = "Prompt";
			this.lblPrompt.TextAlign = ContentAlignment.BottomLeft;
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new Point(280, 128);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(78, 28);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new Point(186, 128);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(78, 28);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			// 
			// txtEntry
			// 
			this.txtEntry.Location = new Point(8, 80);
			this.txtEntry.Name = "txtEntry";
			this.txtEntry.Size = new Size(345, 20);
			this.txtEntry.TabIndex = 0;
			// 
			// GenericInput
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(373, 167);
			this.ControlBox = false;
			this.Controls.Add(this.txtEntry);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.lblPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GenericInput";
			this.Text = "GenericInput";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Call before ShowDialog; def pre-fills the entry box.
		/// </summary>
		public void Init(string title, string prompt, string def)
		{
			this.lblPrompt.Text = prompt;
			this.txtEntry.Text = def;
			this.Text = title;
		}


		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Result = this.txtEntry.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Result = this.txtEntry.Text;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
