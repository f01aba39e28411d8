/*
 * Shows a control holding two list boxes. The upper list holds data item strings that callers add
 * and remove. The lower list shows candidate layouts, one line of rectangle text per layout.
 */
namespace calrora.Splitter
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;


	public class LayoutForm : System.Windows.Forms.Control
	{
		private System.Windows.Forms.ListBox lstAvailable;
		private System.Windows.Forms.ListBox lstLayouts;
		private System.ComponentModel.Container components;

		public LayoutForm()
		{
			//
			// Required for Windows Forms designer support.
			//
			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/**
		 * Required method for Designer support - do not modify
		 * the contents of this method with the code editor.
		 */
		private void InitializeComponent()
		{
			this.lstAvailable = new System.Windows.Forms.ListBox();
			this.lstLayouts = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			this.lstAvailable.Location = new System.Drawing.Point(9, 8);
			this.lstAvailable.Name = "lstAvailable";
			this.lstAvailable.Size = new System.Drawing.Size(439, 147);
			this.lstAvailable.TabIndex = 0;
			this.lstLayouts.Location = new System.Drawing.Point(10, 165);
			this.lstLayouts.Name = "lstLayouts";
			this.lstLayouts.Size = new System.Drawing.Size(441, 69);
			this.lstLayouts.TabIndex = 1;
			this.ClientSize = new System.Drawing.Size(460, 259);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.lstLayouts,
																		   this.lstAvailable});
			this.Name = "LayoutForm";
			this.Text = "Add new item...";
			this.ResumeLayout(false);

		}
		#endregion

		public void AddAvailable(string dataItem)
		{
			lstAvailable.Items.Add(dataItem);
		}

		public void RemoveAvailable(string dataItem)
		{
			lstAvailable.Items.Remove(dataItem);
		}

		/// <summary>
		/// Replaces the layout list. Each Hashtable in possibles becomes one entry, built by
		/// appending the ToString of every SplitterRectangle value. The values are appended in the
		/// table's enumeration order, which Hashtable does not fix.
		/// </summary>
		public void SetPossibles(ArrayList possibles, string dataItem, int width, int height)
		{
			lstLayouts.Items.Clear();

			foreach (Hashtable ht in possibles)
			{
				string s = "";

				foreach (SplitterCtl.SplitterRectangle sr in ht.Values)
				{
					s += sr.ToString();
				}

				lstLayouts.Items.Add(s);
			}
		}

		public void BeginDrag(string dataItem)
		{
		}

		private void LayoutForm_Load(object sender, System.EventArgs e)
		{

		}
	}
}
