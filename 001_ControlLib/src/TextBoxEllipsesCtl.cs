using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLib
{
	/// <summary>
	/// A text box with a "..." button at its right. The button raises EllipsesClicked (for
	/// example to browse for a file); every change of the text raises ContentChanged.
	/// </summary>
	public class TextBoxEllipsesCtl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox textBox;
		private System.Windows.Forms.Button ellipsesButton;

		public event EventHandler EllipsesClicked;
		public event EventHandler ContentChanged;

		public TextBoxEllipsesCtl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.textBox = new System.Windows.Forms.TextBox();
			this.ellipsesButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textBox.Location = new Point(0, 0);
			this.textBox.Size = new Size(296, 21);
			this.textBox.TabIndex = 0;
			this.textBox.TextChanged += new EventHandler(this.textBox_TextChanged);
			this.ellipsesButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.ellipsesButton.Location = new Point(298, 0);
			this.ellipsesButton.Size = new Size(24, 21);
			this.ellipsesButton.TabIndex = 1;
			this.ellipsesButton.Text = "...";
			this.ellipsesButton.Click += new EventHandler(this.ellipsesButton_Click);
			this.Controls.Add(this.textBox);
			this.Controls.Add(this.ellipsesButton);
			this.Name = "TextBoxEllipsesCtl";
			this.Size = new Size(322, 21);
			this.ResumeLayout(false);
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}

		public bool ReadOnly
		{
			get { return textBox.ReadOnly; }
			set { textBox.ReadOnly = value; }
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			if (ContentChanged != null)
				ContentChanged(this, e);
		}

		private void ellipsesButton_Click(object sender, EventArgs e)
		{
			if (EllipsesClicked != null)
				EllipsesClicked(this, e);
		}
	}
}
