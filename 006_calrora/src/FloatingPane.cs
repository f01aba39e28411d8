/*
 * Shows a splitter pane's controls in a separate window with no control box, and hands them back
 * to the owning splitter when the window closes. A caption bar across the top moves the form when
 * dragged, and its "close" cell closes it. On resize the caption bar takes a top strip whose
 * height comes from MainPane, and Split fills the rest. MainPane and OwnerSplitter must be set
 * before the form is resized or closed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace calrora
{
	/// <summary>
	/// Summary description for FloatingPane.
	/// </summary>
	public class FloatingPane : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public calrora.Splitter.SplitterCtl Split = null;
		public calrora.Splitter.SplitterCtl OwnerSplitter = null;
		public calrora.Splitter.RunningPane MainPane = null;
		private CaptionBarCtl CapBar;
		System.Drawing.Point CapturePoint = new System.Drawing.Point(0,0);
		public calrora.Splitter.SplitterCtl.FloatingPaneMemento Memento = null;
		public bool ForcedClose;

		public FloatingPane()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public System.Collections.ICollection GetControls()
		{
			// Returns a new list built from MainPane's controls. Throws if MainPane is null.
			ArrayList L = new ArrayList(MainPane.GetControls());
			return L;
		}

		public void MoveAllControls(System.Windows.Forms.Control newParent)
		{	
			// The guard is needed because GetControls dereferences MainPane.
			if (MainPane==null)
				return;

			foreach (System.Windows.Forms.Control ctl in GetControls())
			{
				ctl.Parent = newParent;
			}
		}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CapBar = new calrora.CaptionBarCtl();
			this.SuspendLayout();
			// 
			// CapBar
			// 
			this.CapBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.CapBar.Location = new System.Drawing.Point(20, 8);
			this.CapBar.Name = "CapBar";
			this.CapBar.Size = new System.Drawing.Size(154, 18);
			this.CapBar.TabIndex = 0;
			this.CapBar.CellClick += new calrora.DisplayBarCtl.CellEventHandler(this.CapBar_CellClick);
			this.CapBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CapBar_MouseUp);
			this.CapBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CapBar_MouseMove);
			this.CapBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CapBar_MouseDown);
			// 
			// FloatingPane
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.CapBar});
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FloatingPane";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Resize += new System.EventHandler(this.FloatingPane_Resize);
			this.Load += new System.EventHandler(this.FloatingPane_Load);
			this.Closed += new System.EventHandler(this.FloatingPane_Closed);
			this.ResumeLayout(false);

		}
		#endregion

       private void FloatingPane_Load(object sender, System.EventArgs e)
       {
          CapBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
          this.Controls.Add(CapBar);
          CapBar.Show();
       }

		private void FloatingPane_Resize(object sender, System.EventArgs e)
		{
			if ((MainPane!=null) && (CapBar!=null))
			{
				// Example: a caption height of 18 on a 292x273 client puts the caption bar at
				// 0,0,292,18 and Split at 0,18,292,255.
				int y = MainPane.GetCaptionCY();
				CapBar.SetBounds(0,0,this.ClientRectangle.Width, y);
				CapBar.Invalidate();
				if (Split!=null)
					Split.SetBounds(0,y,this.ClientRectangle.Width,this.ClientRectangle.Height-y);
			}
		}

		private void FloatingPane_Closed(object sender, System.EventArgs e)
		{
			// Setting ForcedClose lets the form close without TakeBack being called. Otherwise
			// OwnerSplitter must be non-null here.
			if (!ForcedClose)
			{
				OwnerSplitter.TakeBack(this,MainPane);
			}
		}

		private void CapBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CapBar.Capture = true;
			// The grab offset is recorded in caption-bar coordinates.
			CapturePoint = new System.Drawing.Point(e.X,e.Y);
		}

		private void CapBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			CapBar.Capture = false;
		}

		private void CapBar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{	
			if (CapBar.Capture)
			{
				// The caption bar moves with the form, so the pointer's distance from CapturePoint
				// is how far the form still has to travel. Example: grabbed at (10,5), pointer now
				// at (14,2), so the form moves right 4 and up 3.
				this.SetBounds(this.Left + (e.X-CapturePoint.X) ,this.Top + (e.Y-CapturePoint.Y),this.Width,this.Height);
			}
		}

		public void SetText(string caption, ImageReference image )
		{
			if (image != null)
			{
				CapBar.Init(caption, image, true, false, false);
			}
			else
			{
				CapBar.Init(caption, true, false);
			}
		}

		private void CapBar_CellClick(object sender, DisplayBarCtl.CellEventArgs e)
		{
			if (e.Cell.ID=="close") 
			{
				// Closing raises Closed, which hands the pane back to OwnerSplitter unless
				// ForcedClose is set.
				this.Close();
			}			
		}
	}
}
