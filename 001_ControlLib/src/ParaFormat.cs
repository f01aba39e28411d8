/*
 * A dialog that edits the alignment and bullet setting of a rich text box's current selection:
 * Init copies the selection's state into the controls, and OK writes them back and closes.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

namespace ControlLib
{
	/// <summary>
	/// Form for adjusting paragraph options
	/// </summary>
	public class ParaFormat : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton alignLeft;
		private System.Windows.Forms.RadioButton alignCenter;
		private System.Windows.Forms.RadioButton alignRight;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox BulletCheckBox;
		private System.Windows.Forms.Button OKButton;
		
		private RichTextBox richEdit;

		#region Constructor
		public ParaFormat()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Must be called before the form is shown, since OK writes to the box stored here.
		/// </summary>
		public void Init(RichTextBox richEdit)
		{
			this.richEdit				= richEdit;
			alignLeft.Checked			= richEdit.SelectionAlignment == HorizontalAlignment.Left;
			alignRight.Checked			= richEdit.SelectionAlignment == HorizontalAlignment.Right;
			alignCenter.Checked			= richEdit.SelectionAlignment == HorizontalAlignment.Center;
			BulletCheckBox.Checked		= richEdit.SelectionBullet;

		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.alignLeft = new System.Windows.Forms.RadioButton();
			this.alignCenter = new System.Windows.Forms.RadioButton();
			this.alignRight = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.BulletCheckBox = new System.Windows.Forms.CheckBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// alignLeft
			// 
			this.alignLeft.Checked = true;
			this.alignLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.alignLeft.Location = new System.Drawing.Point(13, 16);
			this.alignLeft.Name = "alignLeft";
			this.alignLeft.Size = new System.Drawing.Size(121, 17);
			this.alignLeft.TabIndex = 0;
			this.alignLeft.TabStop = true;
			this.alignLeft.Text = "Left";
			// 
			// alignCenter
			// 
			this.alignCenter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.alignCenter.Location = new System.Drawing.Point(13, 36);
			this.alignCenter.Name = "alignCenter";
			this.alignCenter.Size = new System.Drawing.Size(122, 17);
			this.alignCenter.TabIndex = 1;
			this.alignCenter.Text = "Center";
			// 
			// alignRight
			// 
			this.alignRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.alignRight.Location = new System.Drawing.Point(13, 56);
			this.alignRight.Name = "alignRight";
			this.alignRight.Size = new System.Drawing.Size(123, 18);
			this.alignRight.TabIndex = 2;
			this.alignRight.Text = "Right";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.alignCenter);
			this.groupBox1.Controls.Add(this.alignLeft);
			this.groupBox1.Controls.Add(this.alignRight);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(12, 11);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(142, 83);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Alignment";
			// 
			// BulletCheckBox
			// 
			this.BulletCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BulletCheckBox.Location = new System.Drawing.Point(168, 18);
			this.BulletCheckBox.Name = "BulletCheckBox";
			this.BulletCheckBox.Size = new System.Drawing.Size(180, 15);
			this.BulletCheckBox.TabIndex = 3;
			this.BulletCheckBox.Text = "Bullet List";
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(283, 64);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(82, 28);
			this.OKButton.TabIndex = 4;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// ParaFormat
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(376, 105);
			this.ControlBox = false;
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.BulletCheckBox);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParaFormat";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Format Paragraph";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// The radio buttons share a group, so at most one of these assignments takes effect.
			if(alignLeft.Checked)
				richEdit.SelectionAlignment = HorizontalAlignment.Left;
			if(alignRight.Checked)
				richEdit.SelectionAlignment = HorizontalAlignment.Right;
			if(alignCenter.Checked)
				richEdit.SelectionAlignment = HorizontalAlignment.Center;
			// The bullet setting is always written, even if only the alignment was changed.
			richEdit.SelectionBullet		= BulletCheckBox.Checked;

			// With no control box, OK (or Enter, as the accept button) is the way to close the
			// form.
			this.Close();
		}
		#endregion


	}
}
