/*
 * A fixed-size, screen-centered confirmation dialog asking whether to exit; its three buttons end
 * it with OK (Exit), Cancel, or Ignore (minimize to tray) as the DialogResult, and Enter and
 * Escape map to Exit and Cancel. The check box is public, so its state can be read after the
 * dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObleRen
{
	/// <summary>
	/// Summary description for ExitPromptForm.
	/// </summary>
	public class ExitPromptForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button exitButton;
		private System.Windows.Forms.Button minimizeSysTrayButton;
		public System.Windows.Forms.CheckBox DontAskAgainCheckBox;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ExitPromptForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never creates components, so it stays null here and only the
			// base disposal does work.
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
			this.label1 = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.exitButton = new System.Windows.Forms.Button();
			this.DontAskAgainCheckBox = new System.Windows.Forms.CheckBox();
			this.minimizeSysTrayButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(10, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(211, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Are you sure you want to exit?";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(286, 80);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(80, 28);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			// 
			// exitButton
			// 
			this.exitButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.exitButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.exitButton.Location = new System.Drawing.Point(195, 80);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(81, 28);
			this.exitButton.TabIndex = 0;
			this.exitButton.Text = "Exit";
			// 
			// DontAskAgainCheckBox
			// 
			this.DontAskAgainCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.DontAskAgainCheckBox.Location = new System.Drawing.Point(12, 49);
			this.DontAskAgainCheckBox.Name = "DontAskAgainCheckBox";
			this.DontAskAgainCheckBox.Size = new System.Drawing.Size(137, 16);
			this.DontAskAgainCheckBox.TabIndex = 3;
			this.DontAskAgainCheckBox.Text = "Don\'t ask this again";
			// 
			// minimizeSysTrayButton
			// 
			this.minimizeSysTrayButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.minimizeSysTrayButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.minimizeSysTrayButton.Location = new System.Drawing.Point(11, 80);
			this.minimizeSysTrayButton.Name = "minimizeSysTrayButton";
			this.minimizeSysTrayButton.Size = new System.Drawing.Size(155, 28);
			this.minimizeSysTrayButton.TabIndex = 2;
			this.minimizeSysTrayButton.Text = "Minimize to System-Tray";
			// 
			// ExitPromptForm
			// 
			this.AcceptButton = this.exitButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(375, 116);
			this.ControlBox = false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.exitButton);
			this.Controls.Add(this.DontAskAgainCheckBox);
			this.Controls.Add(this.minimizeSysTrayButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExitPromptForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Confirm";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
