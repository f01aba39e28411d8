/*
 * Draws a strip of tabs and lets the user select a tab by clicking it, drag a tab out of the
 * strip, and drop panes or controls onto the strip to insert tabs at the pointer. LayoutDraw is
 * used both to paint and to hit-test: it walks TabList, and each Tab.DrawItem returns the right
 * edge where the next tab starts. The mouse and drag handlers share the IsMouseDown, IsInDrag,
 * DragOverItem and SelectedTab fields, and the painting code reads them to choose the bold tab and
 * the red insertion marker. Other code supplies drag payloads, captions and pictures through the
 * public events.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Radeo.Utilities;
using System.Drawing.Design;

namespace calrora
{
	[ToolboxItem(true),
	DesignTimeVisible(true)]
	public class TabsCtl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		private bool SideLabel;
		private bool IsInDrag;
		/// <summary>
		/// ID of the tab under the pointer during a drag; "" means past the last tab, which draws
		/// the end marker.
		/// </summary>
		private string DragOverItem = "";
		private bool IsMouseDown;
		/// <summary>
		/// Assigned to DragOverItem when no insertion point applies; unlike "", it never triggers
		/// the end-of-list marker.
		/// </summary>
		public const string NotInDrag = "!";
		/// <summary>
		/// Client position of the last MouseDown, compared against the system drag size to decide
		/// when a drag starts.
		/// </summary>
		private Point MouseDownPos = new Point( 0 ,0 );
		private string SelectedTab = "";

		private eOrientation pvOrientation;
		private Font NormalFont;
		private Font BoldFont;
		private Color SurroundingColor;
		private Color TabColor;

		public event TabDragGetObjectEvent TabDragGetObject;
		public event TabDropEventHandler TabDropNotification;
		public event TabDragGetObjectEvent TabDropCancel;
		public event TabGetPictureHandler TabGetPicture;
		public event TabConvertDropObjectHandler TabConvertDropObject;
		private TabCollection pvOrderedTabs = new TabCollection();	

		public TabsCtl()
		{
			InitializeComponent();

			// This call is required by the Windows.Forms Designer.
			
			if ( ! Platform.Instance.RunningInServer ) 
			{
				// Drops are accepted only when Platform.Instance.RunningInServer is false.
				AllowDrop = true;				
			}
		
			SurroundingColor = SystemColors.Info;
			TabColor = SystemColors.ControlLight;
			// Replaces the collection created by the field initializer with one constructed with
			// this control.
			TabList = new TabCollection(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Both fonts are created in TabsCtl_Load, so they stay null if the control was
				// never loaded.
				if ( BoldFont != null )
				{
					BoldFont.Dispose();
				}
				if ( NormalFont != null )
				{
					NormalFont.Dispose();
				}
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
			this.BackColor = System.Drawing.SystemColors.Info;
			this.Name = "TabsCtl";
			this.Size = new System.Drawing.Size(409, 38);
			this.Resize += new System.EventHandler(this.TabsCtl_Resize);
			this.Load += new System.EventHandler(this.TabsCtl_Load);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.TabsCtl_DragEnter);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TabsCtl_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TabsCtl_Paint);
			this.DragLeave += new System.EventHandler(this.TabsCtl_DragLeave);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.TabsCtl_DragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.TabsCtl_DragOver);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TabsCtl_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TabsCtl_MouseDown);

		}
		#endregion

		#region Public methods

		public enum eOrientation
		{
			oTop = 0,
			oBottom = 1,
			oLeft = 2,
			oRight = 3
		}

		[Category("Appearance")]
		public eOrientation Orientation
		{
			get
			{
				return pvOrientation;
			}
			set
			{
				pvOrientation = value;
				// Left and right orientations draw the strip rotated by 90 degrees; SideLabel
				// passes that to each tab's icon placement.
				SideLabel = ( value == eOrientation.oLeft || value == eOrientation.oRight );
				Invalidate();
			}
		}

		public void SetBackColor(Color back)
		{
			// The strip background is derived from the given color and white through
			// ColorUtil.CalculateColor, while the given color itself becomes the far end of the
			// selected tab's gradient. Tabs keep the BackColor they were created with.
			BackColor = Colors.ColorUtil.CalculateColor(back, Color.White, 50);
			TabColor = back;
		}
		
		[Category("Appearance"),
		MergableProperty(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Localizable(true) ]
		public TabCollection TabList
		{
			get	{ return pvOrderedTabs; }
			set
			{	
				pvOrderedTabs = value; 
				Invalidate();
			}
		}

		public void AddTab(string id, string caption, ImageReference image)
		{
			// The new tab captures the current BackColor as the near end of its selection
			// gradient.
			pvOrderedTabs.Add( new Tab(id, caption, image, BackColor));
			Invalidate();
		}

		#endregion

		#region Events

		public delegate void TabDragGetObjectEvent( string tabID, ref Object obj);
		public delegate void TabDropEventHandler( Object rp, int index, TabsCtl ctl);
		public delegate void TabGetPictureHandler(object obj, string tabID, ref ImageReference image, ref string title);
		public delegate void TabConvertDropObjectHandler( object origObj, ref object targetObj, Splitter.IHasIcon icon);

		public interface IProvidesTabID
		{
			ArrayList TabID
			{
				get;
			}
		}

		public class TabEventArgs : EventArgs
		{
			public Tab tab;

			public TabEventArgs(Tab tab)
			{
				this.tab = tab;
			}
		}

		public delegate void TabEventHandler(object sender, TabEventArgs e);

		public event TabEventHandler TabClick;

		private void TabsCtl_Load(object sender, EventArgs e)
		{
			// Double buffering with all painting in WM_PAINT avoids flicker when every state
			// change calls Invalidate.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			string fontName = "Tahoma";

			// Fonts are built from the control's Font size and style in Tahoma; Dispose releases
			// them.
			NormalFont = new Font(fontName, Font.SizeInPoints, Font.Style);
			BoldFont = new Font(fontName, Font.SizeInPoints, Font.Style | FontStyle.Bold);
		}

		private void TabsCtl_Paint(object sender, PaintEventArgs e)
		{
			LayoutDraw(e.Graphics, true, -1);
		}

		/// <summary>
		/// With draw true, it paints every tab and returns "". With draw false, it paints nothing
		/// and returns the ID of the first tab whose right edge is at or beyond xPos, or "" when
		/// xPos lies past the last tab. A point left of the first tab therefore hits the first tab.
		/// </summary>
		private string LayoutDraw(Graphics gx, bool draw, int xPos)
		{
			bool rotate = false;

			if ( Orientation == eOrientation.oLeft || Orientation == eOrientation.oRight)
			{
				// RotateTransform(90) maps (x, y) to (-y, x), so drawing x runs down the control.
				// This is why callers hit-test with the mouse Y value for side orientations.
				gx.RotateTransform(90);
				rotate = true;
			}
			else
			{
				gx.RotateTransform(0);
				rotate = false;		
			}

			var normalFont = NormalFont;
			var boldFont = BoldFont;
			// Tabs start at x = 6. When rotated, y from -Width to 0 covers the control's full
			// width on screen.
			Rectangle rc = new Rectangle(3 * Tab.MarginX, rotate == true ? -Width : 0, 0, rotate == true ? Width : Height);

			foreach ( Tab t in TabList)
			{
				bool bold = SelectedTab == t.ID;

				var drag = Tab.eDragInProgress.dpNoDrag;
				if ( IsInDrag)
				{
					if ( t.ID == DragOverItem )
						drag = Tab.eDragInProgress.dpInDrag;
					// The pointer is past every tab, so the marker goes after the last one.
					if ( DragOverItem == "" && t == TabList[TabList.Count-1] )
						drag = Tab.eDragInProgress.dpEndItem;
				}

				// The returned right edge becomes the left edge of the next tab.
				rc.X = t.DrawItem(draw, gx, bold ? boldFont : normalFont, rc, bold, Orientation, SideLabel, drag, TabColor);

				if ( rc.X >= xPos && !draw )
				{
					return t.ID;
				}
			}
			return "";
		}

		private void TabsCtl_Resize(object sender, EventArgs e)
		{
			Invalidate();
		}

		public void SetTab(int t)
		{
			var tab = TabList[t];
			SelectTab( tab.ID );
		}

		public void SetTab(string t)
		{
			SelectTab( t );
		}

		/// <summary>
		/// When delete is true, the tab is removed and the method returns at once, so the
		/// enumeration is not continued after the removal.
		/// </summary>
		private Tab FindTab(string tabName, bool delete)
		{
			foreach ( Tab t in TabList)
			{
				if ( t.ID == tabName )
				{
					if ( delete )
					{
						TabList.Remove(t);
						Invalidate();
					}
					return t;
				}
			}
			return null;
		}

		private void TabsCtl_MouseMove(object sender, MouseEventArgs e)
		{
			if ( IsMouseDown )
			{
				// Dragging starts only after the pointer leaves the system drag rectangle around
				// the press point.
				if ( Math.Abs(e.X-MouseDownPos.X) > SystemInformation.DragSize.Width || Math.Abs( e.Y-MouseDownPos.Y) > SystemInformation.DragSize.Height )
				{
					TabCollection ctls = new TabCollection(this);
					ctls.AddRange( TabList);
					object obj = null;
					// The dragged tab is removed from the strip before the drag begins. The
					// control does not reinsert it itself; on cancel, TabDropCancel receives its
					// ID.
					Tab tab = FindTab(SelectedTab, true);
					if ( TabDragGetObject != null )
					{
						TabDragGetObject(SelectedTab, ref obj);
					}
					if ( obj == null )
					{
						// With no handler-supplied object, the Tab itself becomes the drag
						// payload.
						obj = tab;
					}
					// Cleared before the blocking DoDragDrop, so mouse moves during the drag
					// cannot start a second one.
					IsMouseDown = false;

					IsInDrag = true;
					DragOverItem = NotInDrag;
					// DoDragDrop returns only when the drag ends; None means nothing accepted the
					// drop.
					DragDropEffects dde = DoDragDrop(obj, DragDropEffects.Move);
					IsInDrag = false;
					if ( dde == DragDropEffects.None && TabDropCancel != null)
					{
						string tabId = ( tab != null ) ? tab.ID : "";
						TabDropCancel(tabId, ref obj);
					}
					Invalidate();
				}
			}
		}

		private void TabsCtl_MouseUp(object sender, MouseEventArgs e)
		{
			IsMouseDown = false;
		}

		private void TabsCtl_MouseDown(object sender, MouseEventArgs e)
		{
			IsMouseDown = true;
			MouseDownPos = new Point(e.X, e.Y);

			Graphics gx = CreateGraphics();
			// Hit-test pass only; nothing is drawn on this Graphics.
			string id = LayoutDraw(gx, false, Orientation == eOrientation.oLeft || Orientation == eOrientation.oRight ? e.Y : e.X);
			gx.Dispose();
			if ( id != "" )
			{
				SelectTab(id);
			}
		}

		/// <summary>
		/// Sets the bold tab and repaints. TabClick fires only when the ID matches an existing tab.
		/// </summary>
		private void SelectTab(string id)
		{
			SelectedTab = id;
			Invalidate();
			Tab tab = FindTab(SelectedTab, false);

			if ( tab != null )
			{
				TabEventArgs ea = new TabEventArgs(tab);
				if ( TabClick != null)
				{
					TabClick(this, ea);
				}
			}
		}

		private void TabsCtl_DragOver(object sender, DragEventArgs e)
		{
			if ( CheckDataObjectTypes(e.Data, false) != null )
			{
				var dataObj = CheckDataObjectTypes(e.Data, false);
				// A provider with no tab IDs returns without setting Effect to Move.
				if (dataObj is IProvidesTabID asProvidesTabID && asProvidesTabID.TabID.Count == 0)
				{
					return;
				}

				Point loc = new Point(e.X, e.Y);
				loc = PointToClient(loc);
				e.Effect = DragDropEffects.Move;
				Graphics gx = CreateGraphics();
				string overItem = LayoutDraw(gx, false, Orientation == eOrientation.oLeft || Orientation == eOrientation.oRight ? loc.Y : loc.X);
				gx.Dispose();
				// Repaints only when the insertion point moves to another tab or to the end.
				if ( overItem != DragOverItem )
				{
					DragOverItem = overItem;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Prefers a Splitter.RunningPane payload and otherwise falls back to a Control. With
		/// convert true, TabConvertDropObject may replace the object, given any IHasIcon data.
		/// </summary>
		private object CheckDataObjectTypes(IDataObject obj, bool convert)
		{
			object o = obj.GetData(typeof(Splitter.RunningPane));
			Splitter.IHasIcon icon = (Splitter.IHasIcon)obj.GetData(typeof(Splitter.IHasIcon));
			if ( o == null )
			{
				o = obj.GetData(typeof(Control));
			}
			if ( convert && TabConvertDropObject != null)
			{
				TabConvertDropObject( o, ref o, icon );
			}
			return o;
		}

		private void TabsCtl_DragDrop(object sender, DragEventArgs e)
		{
			if ( CheckDataObjectTypes(e.Data, false) != null)
			{
				int index=-1;

				object o = CheckDataObjectTypes(e.Data, true);
				IProvidesTabID provider = o as IProvidesTabID;
				if (provider != null && provider.TabID.Count == 0)
				{
					return;
				}

				string[] ids;
				if ( provider != null )
				{
					ids = (string[]) provider.TabID.ToArray(typeof(string));
				}
				else
				{
					// A payload that is not an IProvidesTabID contributes a single tab named after
					// the control.
					ids = new string[] { ( (Control)o).Name };
				}

				Point loc = new Point(e.X, e.Y);
				loc = PointToClient(loc);

				Graphics gx = CreateGraphics();
				// currentID is the tab the new tabs go in front of; "" means append.
				string currentID = LayoutDraw(gx, false, Orientation == eOrientation.oLeft || Orientation == eOrientation.oRight ? loc.Y : loc.X);
				gx.Dispose();

				string selID = "";
				foreach ( string id in ids)
				{
					Tab tab = FindTab(id, false);
					if ( tab == null)
					{
						string caption = "";
						ImageReference image = null;
						if ( TabGetPicture != null)
						{
							TabGetPicture( o, id, ref image, ref caption);
						}
						// Unknown IDs get a new tab whose caption and picture come from
						// TabGetPicture when it is handled.
						tab = new Tab(id, caption, image, BackColor);
					}			
					int i = 0;
					foreach ( Tab t in TabList)
					{
						if ( t.ID == currentID )
						{
							// Each ID goes in front of currentID in turn, so IDs a and b dropped
							// on X end as a, b, X, and index keeps the last insert position. index
							// stays -1 when appending.
							TabList.Insert(i, tab);
							index = i;
							break;
						}
						i ++;
					}
					if ( currentID == "" )
					{
						TabList.Add(tab);
					}
					selID = id;
				}	
				if ( TabDropNotification != null )
				{
					TabDropNotification( o, index, this );
				}
				// The last dropped ID becomes the selected tab.
				SelectTab(selID);
				IsInDrag = true;
				DragOverItem = NotInDrag;
				Invalidate();
			}
		}

		private void TabsCtl_DragLeave(object sender, EventArgs e)
		{
			IsInDrag = false;
			DragOverItem = NotInDrag;
			Invalidate();
		}

		private void TabsCtl_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			IsInDrag = true;
		}
		#endregion
	}	

	[ToolboxItem(false),
	DesignTimeVisible(false),
	DefaultProperty("ID")]
	public class Tab : System.ComponentModel.Component , ICloneable
	{
		[Browsable(false)]
		public int Index
		{
			// Always -1; position is not tracked on the tab.
			get { return -1; }
		}

		/// <summary>
		/// Caption text is measured and drawn within this many pixels of width.
		/// </summary>
		internal static int MaxWidth = 200;
		internal static int Margin = 3;
		internal static int MarginX = 2;
		public enum eDragInProgress 
		{
			dpInDrag,
			dpNoDrag,
			dpEndItem	
		};


		private int pvImageID = -1;

		[DefaultValue(-1),
			 Localizable(true),
			 TypeConverter(typeof(System.Windows.Forms.ImageIndexConverter)),
			 Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design,\t\t" +
					"Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		public int ImageIndex
		{
			get { return pvImageID; }
			set { pvImageID = value; }
		}

		public ImageReference Image;
		private Color BackColor;

		public Tab(string id, string caption, ImageReference image, Color back)
		{
			Caption = caption;
			ID = id;
			Image = image;
			BackColor = back;
		}

		public Tab(string id)
		{
			Caption = id;
			ID = id;
			ImageIndex = -1;
			BackColor = SystemColors.Control;
		}

		public Tab(string id, string caption)
		{
			Caption = caption;
			ID = id;
			ImageIndex = -1;
		}

		public Tab()
		{
		}		
		
		public string Caption
		{
			get { return pvCaption; }
			// If ID is "", it follows the caption; the ID setter mirrors this. For example, new
			// Tab("x", "") ends with Caption "x".
			set
			{
				pvCaption = value;
				if ( ID == "" )
				{
					ID = value;
				}
			}
		}
		private string pvCaption;
		
		public string ID
		{
			get { return pvID; }
			set 
			{
				pvID = value;
				if ( Caption == "" )
				{
					Caption = ID;
				}
			}
		}

		public override string ToString()
		{
			return ID + " ('" + Caption + "')";
		}

		public object Clone()
		{
			return new Tab(ID, Caption, Image, BackColor);
		}
		private string pvID;

		/// <summary>
		/// Lays out and, when draw is true, paints one tab starting at rcOrig.X, then returns the x
		/// where the next tab begins. The returned rcBkg.Right works out to rc.X + 3. For example,
		/// starting at 6 with no image and a 40-pixel caption: rc.X = 8, textWidth = 42, rc.X = 52,
		/// so it returns 55.
		/// </summary>
		internal int DrawItem(bool draw, Graphics gx, Font ft, Rectangle rcOrig, bool selected, 
					TabsCtl.eOrientation orient, bool sideLabel, eDragInProgress drag, Color color)
		{
			Rectangle rc = new Rectangle(rcOrig.X, rcOrig.Y, rcOrig.Width, rcOrig.Height);
			rc.X += MarginX;

			SizeF textSize = gx.MeasureString(Caption, ft, MaxWidth);
			// Text height gets Margin on top and bottom; width gets one MarginX.
			int textHeight = (int) textSize.Height + Margin*2;
			int textWidth = (int) textSize.Width + MarginX;

			Rectangle ico = rc;
			if ( Image != null )
			{
				if ( sideLabel )
				{
					// Side labels place the icon using the rotated coordinates.
					ico = new Rectangle(rc.Height/2 - Image.Size/2, rc.Left, Image.Size, Image.Size);
				}
				else
				{
					ico = new Rectangle(rc.X, rc.Top + rc.Height/2 - Image.Size/2, Image.Size, Image.Size);
				}

				rc.X += Image.Size;
				rc.X += MarginX;
			}

			Rectangle rcText = new Rectangle(rc.Left, rc.Top + rc.Height/2 - textHeight/2, textWidth, textHeight);
			Rectangle txt = new Rectangle(rcText.Left, rcText.Top + Margin, rcText.Width, rcText.Height);
			rc.X += textWidth+MarginX;

			if ( selected )
			{
				// A selected tab is MarginX wider, which shifts every following tab.
				rc.X += MarginX;
			}

			Rectangle rcBkg;
			// Top and right orientations let the background run from the text top down to the full
			// strip height; bottom and left orientations end it just below the text.
			if ( orient == TabsCtl.eOrientation.oTop || orient == TabsCtl.eOrientation.oRight)
			{
				rcBkg = new Rectangle(rcOrig.Left-MarginX+2,
							  rcText.Top, 
							  rc.X-rcOrig.X+MarginX+1, 
							  rcOrig.Height);
			}
			else
			{
				rcBkg = new Rectangle(rcOrig.Left-MarginX+2,
									  rc.Y-1, 
									  rc.X-rcOrig.X+MarginX+1, 
									  rcText.Bottom-rc.Y+1);
			}

			if ( draw )
			{
				if ( selected )
				{
					GxUtils.Instance.FillGradientVert(gx, BackColor, color, 
									rcBkg, rcBkg);
				}

				if ( draw && Image != null)
				{
					Image.Draw(gx, ico.X, ico.Y);
				}

				gx.DrawString(Caption, ft, selected ? 
					SystemBrushes.ControlText : 
					SystemBrushes.ControlDarkDark, txt, new StringFormat(StringFormatFlags.NoClip));
				if ( ! selected )
				{
					// Unselected tabs get a thin separator at their right edge.
					gx.DrawLine(SystemPens.ControlDark, rc.X, rcText.Top+2, rc.X, rcText.Bottom-2);
				}
				// The selected tab's outline is drawn only when no drag marker applies to it.
				if ( selected && drag == eDragInProgress.dpNoDrag )
				{
					rcBkg.Y += 1;
					rcText.Y += 1;

					gx.DrawLine(SystemPens.ControlText, rcBkg.Right-2, rcText.Top, rcBkg.Right-2, rcText.Bottom);
					gx.DrawLine(SystemPens.ControlDark, Math.Max(rcBkg.Left, 0), selected ? rcBkg.Top : rc.Top,
										Math.Max(rcBkg.Left, 0), selected ? rcBkg.Bottom : rc.Bottom );

					if ( orient == TabsCtl.eOrientation.oTop || orient == TabsCtl.eOrientation.oRight)
					{
						gx.DrawLine(SystemPens.ControlDark, rcBkg.Left, rcBkg.Top, rcBkg.Right-2, rcBkg.Top);
					}
					else
					{
						gx.DrawLine(SystemPens.ControlDark, rcBkg.Left, rcBkg.Bottom, rcBkg.Right-2, rcBkg.Bottom);
					}
				}
				if ( drag == eDragInProgress.dpInDrag )
				{
					Pen p = new Pen(Color.Red, 2.0f);
					// Red bar at the left edge marks insertion before this tab; the end marker
					// uses the right edge instead.
					gx.DrawLine(p, rcBkg.Left, rcText.Top+2, rcBkg.Left, rcText.Bottom-2);
					p.Dispose();
				}
				else if ( drag == eDragInProgress.dpEndItem)
				{
					Pen p = new Pen(Color.Red, 2.0f);
					gx.DrawLine(p, rcBkg.Left+rcBkg.Width, rcText.Top+2, rcBkg.Left+rcBkg.Width, rcText.Bottom-2);
					p.Dispose();
				}
			}			
			return rcBkg.Right;
		}
	}
}
