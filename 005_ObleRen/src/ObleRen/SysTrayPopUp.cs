/*
 * A borderless, top-most popup form that shows a project container under a custom caption bar. The
 * caption has close, float and drop-down buttons, and the drop-down opens a menu for opacity and
 * closing. Init must run before use: it replaces the designer's placeholder container with the
 * supplied one and wires the caption events. Closing only hides the form unless the application is
 * forcing closure. Dragging the caption either moves the window or, while borderless, resizes it
 * from the top-left corner.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using calrora;
using Radeo.Utilities;
using ZenriNex;

namespace ObleRen
{
	public class SysTrayPopUp : System.Windows.Forms.Form, IObjectContainer, ICeliumDesignerForm, ICanShowWindows
	{
		private ObleRen.Container cont;
		private calrora.CaptionBarCtl caption;
        private Workspace wspace;

		/// <summary>
		/// Set only after the form really closes; OnClosing's hide-and-cancel path leaves it false.
		/// </summary>
		internal 		bool IsClosed = false;
		public ApplicationManager Mgr;
		private System.Windows.Forms.ContextMenu ddMenu;
		private System.Windows.Forms.MenuItem opacMenu;
		private System.Windows.Forms.MenuItem opacity25Menu;
		private System.Windows.Forms.MenuItem opacity50Menu;
		private System.Windows.Forms.MenuItem opacity75Menu;
		private System.Windows.Forms.MenuItem opacity100Menu;
		private System.Windows.Forms.MenuItem closeMenu;
		/// <summary>
		/// Drag state: the cursor position, form location and size captured when a caption drag
		/// starts. Moves are measured from these values.
		/// </summary>
		private bool inCaptionDrag = false;
		private System.Drawing.Point origPoint = new Point(0);
		private System.Drawing.Point origOrigin = new Point(0);
		private System.Drawing.Size origSize = new Size(0, 0);

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SysTrayPopUp()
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
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SysTrayPopUp));
			this.cont = new ObleRen.Container();
			this.caption = new calrora.CaptionBarCtl();
			this.ddMenu = new System.Windows.Forms.ContextMenu();
			this.opacMenu = new System.Windows.Forms.MenuItem();
			this.opacity25Menu = new System.Windows.Forms.MenuItem();
			this.opacity50Menu = new System.Windows.Forms.MenuItem();
			this.opacity75Menu = new System.Windows.Forms.MenuItem();
			this.opacity100Menu = new System.Windows.Forms.MenuItem();
			this.closeMenu = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// cont
			// 
			this.cont.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			// the placeholder's designed (empty) worksheet; its resource file is not in the tree, and Init
			// puts the project's container in the placeholder's place
			this.cont.EmbeddedObjects = new calrora.Splitter.SplitterCtl.Worksheet();
			this.cont.Location = new System.Drawing.Point(1, 19);
			this.cont.Name = "cont";
			this.cont.SelectedObject = null;
			this.cont.Size = new System.Drawing.Size(291, 252);
			this.cont.TabIndex = 1;
			this.cont.UserSettings = null;
			// 
			// caption
			// 
			this.caption.AllowDrop = true;
			this.caption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.caption.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.caption.Location = new System.Drawing.Point(0, 0);
			this.caption.Name = "caption";
			this.caption.ShowUnderline = false;
			this.caption.Size = new System.Drawing.Size(291, 18);
			this.caption.TabIndex = 2;
			this.caption.Text = "captionBarCtl1";
			// 
			// ddMenu
			// 
			this.ddMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.opacMenu,
																				   this.closeMenu});
			// 
			// opacMenu
			// 
			this.opacMenu.Index = 0;
			this.opacMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.opacity25Menu,
																					 this.opacity50Menu,
																					 this.opacity75Menu,
																					 this.opacity100Menu});
			this.opacMenu.Text = "Set Opacity";
			// 
			// opacity25Menu
			// 
			this.opacity25Menu.Index = 0;
			this.opacity25Menu.Text = "25%";
			this.opacity25Menu.Click += new System.EventHandler(this.opacity25Menu_Click);
			// 
			// opacity50Menu
			// 
			this.opacity50Menu.Index = 1;
			this.opacity50Menu.Text = "50%";
			this.opacity50Menu.Click += new System.EventHandler(this.opacity50Menu_Click);
			// 
			// opacity75Menu
			// 
			this.opacity75Menu.Index = 2;
			this.opacity75Menu.Text = "75%";
			this.opacity75Menu.Click += new System.EventHandler(this.opacity75Menu_Click);
			// 
			// opacity100Menu
			// 
			this.opacity100Menu.Index = 3;
			this.opacity100Menu.Text = "100%";
			this.opacity100Menu.Click += new System.EventHandler(this.opacity100Menu_Click);
			// 
			// closeMenu
			// 
			this.closeMenu.Index = 1;
			this.closeMenu.Text = "Close";
			this.closeMenu.Click += new System.EventHandler(this.closeMenu_Click);
			// 
			// SysTrayPopUp
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 271);
			this.ControlBox = false;
			this.Controls.Add(this.caption);
			this.Controls.Add(this.cont);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SysTrayPopUp";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SysTrayPopUp_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SysTrayPopUp_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// True once the float button has switched the form to a sizable border, which also makes
		/// caption drags move the form instead of resizing it.
		/// </summary>
		public bool IsFloated
		{
			get
			{
				return this.FormBorderStyle == FormBorderStyle.Sizable;
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (!ApplicationManager.Instance.ForceClosure)
			{
				this.Hide();
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Copies the placeholder's bounds and anchor onto the new container, then hides the
		/// placeholder. The icon falls back from the argument to the project's small icon, and then
		/// to the picture library's standard help image.
		/// </summary>
		public void Init(ObleRen.Container containerCtl, Workspace space, string title, calrora.ImageReference image)
		{
			ObleRen.Container oldCont = cont;
			cont = containerCtl;
			cont.Parent = this;
			cont.Left = oldCont.Left;
			cont.Top = oldCont.Top;
			cont.Width = oldCont.Width;
			cont.Height = oldCont.Height;
			cont.Anchor = oldCont.Anchor;
			cont.AllowFloating = false;
			cont.AllowClosing = false;
            wspace = space;
			cont.FinishedSetup(space);
			cont.OnLoadComplete(space);
			oldCont.Hide();

			if (image == null)
			{
				image = space.ProjConfig.SmallIcon;				
			}
			if (image == null)
			{
				image = space.GetPictureLibrary().FindImage("Standard", "Help", false);
			}
			caption.Font = new Font ("Tahoma", 8.5f, FontStyle.Bold);
			caption.Init(title, image, false, false, true);
			caption.AddCloseButton("close");
			caption.AddFloatButton("float");
			caption.AddDropDownButton("dropdown");
			// The IDs given to the buttons above are the strings caption_CellClick compares
			// against.
			caption.CellClick += new DisplayBarCtl.CellEventHandler(this.caption_CellClick);			
			caption.CellDrag += new DisplayBarCtl.CellEventHandler(this.caption_CellDrag);
		}
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		public object SelectedObject
		{
			get
			{
				return this.cont;
			}
		}
		
		public void RemoveCtl(object ctl)
		{
		}

		public object[] ContainedObjects
		{
			get
			{
				return new object[]{ cont};
			}
		}

		protected override bool IsInputChar(char charCode)
		{
			return base.IsInputChar (charCode);
		}

		protected override void OnClosed(EventArgs e)
		{
			IsClosed = true;
			base.OnClosed (e);
		}

		#region IObjectContainer Members

		public void GetActiveExtendedPropertiesContainer(object topLevelContainer, ref Radeo.Utilities.IExtendedProperties prop1, ref Radeo.Utilities.IExtendedProperties prop2)
		{
			cont.GetActiveExtendedPropertiesContainer(topLevelContainer, ref prop1, ref prop2);
		}

		public object ActiveObject { get { return null; } }

		#endregion

		private void caption_CellClick(object sender, DisplayBarCtl.CellEventArgs e)
		{
			if (e.Cell.ID == "close")
			{
				this.Hide();
			}
			if (e.Cell.ID == "float")
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
			}
			if (e.Cell.ID == "dropdown")
			{
				// wspace is set by Init, so the drop-down works only after Init has run.
				FlatMenuItem.ConvertToFlat(ddMenu, wspace.PicLookup);
				ddMenu.Show(caption, new Point(e.Cell.XPos, e.Cell.YPos));
			}
		}
		private void caption_CellDrag(object sender, DisplayBarCtl.CellEventArgs e)
		{
			// Capture keeps mouse events coming to the form after the cursor leaves it, so
			// MouseMove keeps tracking until MouseUp.
			origPoint = Cursor.Position;
			origOrigin = new Point(Location.X, Location.Y);
			origSize = Size;
			inCaptionDrag = true;
			Capture = true;
		}

		private void SysTrayPopUp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (inCaptionDrag)
			{
				int diffX = Cursor.Position.X - origPoint.X;
				int diffY = Cursor.Position.Y - origPoint.Y;
				if (this.FormBorderStyle == FormBorderStyle.Sizable)
				{
					SetBounds(origOrigin.X + diffX, origOrigin.Y + diffY, origSize.Width, origSize.Height);
				}
				else
				{
					// While borderless, the form moves by the cursor offset and shrinks by the
					// same amount, keeping the bottom-right corner fixed. Dragging 10 right and 5
					// down moves it by (10, 5) and makes it 10 narrower and 5 shorter. The update
					// is skipped once the width is under 80 or the height under 150 while the
					// offset still points inward.
					if (Width < 80 && diffX > 0)
						return;
					
					if (Height < 150 && diffY > 0)
						return;

					SetBounds(origOrigin.X + diffX, origOrigin.Y + diffY, origSize.Width - diffX, origSize.Height - diffY);
				}
			}
		}

		private void SysTrayPopUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Capture = false;
			inCaptionDrag = false;
		}

		#region ICanShowWindows Members

		public string PathLocation
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Mgr must be assigned before this is called.
		/// </summary>
		public bool CascadeShowWindow(System.Windows.Forms.Control ctl)
		{
			Mgr.ShowSysTrayPopUp(true);
			return true;
		}

		#endregion

		private void closeMenu_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}
		private void opacity25Menu_Click(object sender, System.EventArgs e)
		{
			Opacity = .35; //35 should really be 25, but because it is never exactly 100, I had to bump it a little.
		}

		private void opacity50Menu_Click(object sender, System.EventArgs e)
		{
			Opacity = .6;//60 should really be 50, but because it is never exactly 100, I had to bump it a little.
		}

		private void opacity75Menu_Click(object sender, System.EventArgs e)
		{
			Opacity = .85;//85 should really be 75, but because it is never exactly 100, I had to bump it a little.
		}

		private void opacity100Menu_Click(object sender, System.EventArgs e)
		{
			Opacity = 1;
		}
	}
}
