/*
 * Shows a Windows Forms label as a horizontal bar of cells. Right-aligned cells are packed in from
 * the right edge, left-aligned cells from the left edge, and an optional center cell is stretched
 * across the gap between them. AddCell puts each cell in its side list and in an ID lookup, and
 * the hover, pressed, drop-down and drag-over states are held as cell ID strings, with "" meaning
 * no cell. LayoutDraw runs one layout pass that either paints or hit-tests, so the mouse handlers
 * find the cell under the pointer by running the layout again. Those handlers move cells between
 * states, raise the Cell events and call Invalidate so Paint redraws each cell in the state
 * CheckState picks.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace calrora
{
	public class DisplayBarCtl : Label
	{
		private System.ComponentModel.Container components = null;
		public enum eAlignment { aLeft, aRight, aCenter };
		/// <summary>
		/// oLeft and oRight turn on SideLabel and make LayoutDraw rotate the drawing by 90 degrees;
		/// oTop and oBottom draw unrotated.
		/// </summary>
		public enum eOrientation { oTop, oBottom, oLeft, oRight };
		private Point MouseDownPos = new Point(0,0);
		private string SelectedCell = "";
		private string DropDownCell = "";
		private string MouseDownCell = "";
		/// <summary>
		/// ID of the cell under a drag-over position set by ProcessDragOver; CheckState gives it
		/// the lowest priority of the tracked states.
		/// </summary>
		internal string DragDropCell = "";
		/// <summary>
		/// ID of the cell first pressed in the current press; while the button is held it stays the
		/// hover target and the only cell that can show as pressed or start a drag.
		/// </summary>
		private string OriginalMouseDownCell = "";
		public ArrayList RightCells = new ArrayList();
		public ArrayList LeftCells = new ArrayList();
		/// <summary>
		/// Maps ID to cell for GetCell and the mouse handlers; for a duplicate ID the first
		/// registered cell stays here, though later cells still join the side lists.
		/// </summary>
		private Hashtable Lookup = new Hashtable();
		public bool Gradient = true;
		private bool SideLabel = false;
		public bool pvShowUnderline = false;
		private bool IsMouseDown = false;
		private bool InResize = false;
		private Cell ResizeCell;
		private int MouseDownCellWidth = 0;
		/// <summary>
		/// Pixels kept free at the right end before the first right-aligned cell.
		/// </summary>
		public int TrailingEdge = 0;
		private ToolTip Tip = new ToolTip();
        private eOrientation pvOrientation = eOrientation.oTop;
		public Cell CenterCell = null;
		private Cell LastMouseOverCell = null;
		public bool ShowBorder = false;
		public bool ShowBorderOverline = false;
		public bool ShowBorderLeft = false;
		public bool ShowBorderRight = false;
		public bool ShowBorderUnderline = false;
		public bool GlintGradient = true;
		public ImageList Images = null;

		#region Events

		/// <summary>
		/// Handle this event to initialize the Cells collection.
		/// </summary>
		public event EventHandler Load;

		#region Event handlers

		public delegate void CellEventHandler(Object sender, CellEventArgs e);

		public class CellEventArgs:EventArgs
		{
			public Cell Cell;
			public CellEventArgs(Cell cell)
			{
				Cell = cell;
			}
		}

		public event DisplayBarCtl.CellEventHandler CellClick;
		public event DisplayBarCtl.CellEventHandler CellDrag;
		public event DisplayBarCtl.CellEventHandler CellDropDown;
		public event DisplayBarCtl.CellEventHandler CellSize;

		#endregion


		#endregion

		#region Properties

		/// <summary>
		/// Sets the orientation of this controls.
		/// </summary>
		[Category("Appearance"), DefaultValue(eOrientation.oTop),]
        public eOrientation Orientation 
		{
            get { return pvOrientation; }
            set 
			{ 
                this.pvOrientation = value;
			    // SideLabel is passed to every MeasureItem and DrawItem call, so cells size
			    // themselves for the side layout.
			    this.SideLabel = (value==eOrientation.oLeft || value==eOrientation.oRight);
			    Invalidate();
            }
	    }

		public bool ShowUnderline
		{
			get{return pvShowUnderline;}
			set{pvShowUnderline=value;}
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Static method for changing the brightness of a color.
		/// </summary>
		/// <param name="col">The original color</param>
		/// <param name="dr">Amount to change red</param>
		/// <param name="dg">Amount to change green</param>
		/// <param name="db">Amount to change blue</param>
		/// <returns>The new adjusted color.</returns>
		public static Color AdjustBrightness(Color col, int dr, int dg, int db)
		{
			// ToArgb packs the value as 0xAARRGGBB; the masks take out the blue, green and red
			// bytes and ignore alpha, so the result is always opaque. Example: (100,150,200) with
			// dr=20, dg=-30, db=0 gives (120,120,200). Color.FromArgb throws if any channel sum
			// ends up outside 0–255.
			int r=0,b=0,g=0;
			int color=col.ToArgb();
			b=color&0x0000ff;
			g=(color&0x00ff00)>>8; 
			r=(color&0xff0000)>>16;
			r+=dr;
			g+=dg;
			b+=db;

			return Color.FromArgb(r,g,b);
		}

		#endregion

		#region Methods

		public DisplayBarCtl()
		{
            this.SetStyle(ControlStyles.DoubleBuffer,true);
            this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.UserMouse, true);
			InitializeComponent();

			// Raised from the constructor, so only handlers attached at that point run.
			if(Load!=null)Load(this,null);
		}

		/// <summary>
		/// A second aCenter cell replaces CenterCell, but the earlier one stays in Lookup under its
		/// ID.
		/// </summary>
		public Cell AddCell(string id, Cell cell, eAlignment align)
		{
			if(align==eAlignment.aCenter)
				CenterCell = cell;
			if(align==eAlignment.aLeft)
				LeftCells.Add(cell);
			if(align==eAlignment.aRight)
				RightCells.Add(cell);
			
			cell.ID = id;
			cell.Alignment = align;

			if(!Lookup.Contains(id))
				Lookup.Add(id, cell);
			
			this.Invalidate();
		
			return cell;
		}
		
		public void Clear()
		{
			Lookup.Clear();
			CenterCell = null;
			LeftCells.Clear();
			RightCells.Clear();
			Invalidate();
		}

		#region Drawing

		/// <summary>
		/// Marks the cell under x,y as the drag-over target and repaints only when that cell
		/// changes; x and y go to the hit test unchanged, as client coordinates.
		/// </summary>
		public void ProcessDragOver(int x, int y)
		{
			string SelCell = FindCellUnderCursor(x, y);
			if(DragDropCell!=SelCell)
			{
				DragDropCell = SelCell;
				Invalidate();
			}
		}

		public string LayoutDraw(Graphics gx, bool draw, int xPos,int yPos, Rectangle clip)
		{
			Rectangle bounds = new Rectangle(0, 0, Bounds.Width,Bounds.Height);
			return LayoutDraw(gx,draw,xPos,yPos,bounds,clip);
		}

		/// <summary>
		/// With draw true it paints every cell and returns ""; with draw false it only lays out and
		/// returns the ID of the first cell whose rectangle contains (xPos, bounds.Height/2), or ""
		/// if none does. Right cells are laid out first, then left cells, then the center cell,
		/// because the center cell's width depends on both.
		/// </summary>
		public string LayoutDraw(Graphics gx, bool draw, int xPos,int yPos,Rectangle bounds, Rectangle clip)
		{
			int Xmax = bounds.Left + bounds.Width-2;
			
			bool Landscape = ((Orientation==eOrientation.oLeft || Orientation==eOrientation.oRight)?true:false);

			// Setup landscape or portrate orientation
			// Changing it doesn't cause any problems since
			// the graphics context is absolutly positioned and anchored
			// when it is created.
			if(Landscape)
			{
				gx.RotateTransform(90);
				Landscape=true;
			}
			else
			{
				gx.RotateTransform(0);
				Landscape=false;
			}

			Font font = this.Font;

			// Set up rectangle
			// Invert the height and width (This also doesn't cause any problems since
			// the rectangle is reset to the original setting once finished.)
			Rectangle rect = new Rectangle(bounds.Left+(bounds.Width-TrailingEdge)-2,bounds.Top+((Landscape==true)?-(bounds.Width-TrailingEdge-2):0),0,(Landscape==true)?bounds.Width-TrailingEdge:bounds.Height - 1);
			Rectangle pos;
			
			//Clear the background
			if(draw)
			{
				Rectangle bounds2 = new Rectangle(bounds.Left,bounds.Top,bounds.Width,bounds.Height);
				bounds2.Width=bounds.Width; 
				bounds2.Height=bounds.Height; 
				SolidBrush br = new SolidBrush(this.BackColor);
				gx.FillRectangle(br, bounds2);
				br.Dispose();
			}
			
			//Make a rectangle to track the total scetion position
			pos = rect;
			// Xmax tracks the left edge of the leftmost right cell, which is where the center cell
			// has to end.
			Xmax=rect.X;


			// Both are passed by ref to each MeasureItem call, and the values it leaves there
			// place and size that cell.
			int width = -1;
			int height = -1;

			
			// Loop through and draw each cell
			foreach(Cell cell in RightCells)
			{
				Cell.eState state = CheckState(cell);
				cell.MeasureItem(gx, font, rect, Orientation, SideLabel, ref width, ref height);

				rect.Y=pos.Top+((pos.Height/2) - (height/2));
				rect.Height = height;
				// The extra 3 pixels leave a gap between neighbouring right cells.
				rect.X-=width+3;
				Xmax = rect.X;
				rect.Width=width;

				cell.XPos = rect.X;
				cell.YPos = rect.Bottom + 2;
				cell.LastDrawnWidth=rect.Width;
				cell.GetSize();

				

				if(draw)cell.DrawItem(gx, font, rect,state, Orientation, SideLabel);

				if(rect.Contains(new Point(xPos, bounds.Height/2)) && !draw)
					return cell.ID;
			}

			rect = new Rectangle(bounds.Left,bounds.Top+((Landscape==true)?-bounds.Width:0),bounds.Top, (Landscape==true)?bounds.Width:bounds.Height);
			foreach(Cell cell in LeftCells)
			{
				Cell.eState state = CheckState(cell);
				cell.MeasureItem(gx, font, rect, Orientation, SideLabel, ref width, ref height);

				rect.Y=pos.Top+((pos.Height/2) - (height/2));

				// A left cell measured under 5 pixels tall is given the full bar height.
				if(height<5)
					height=bounds.Height;

				rect.Height = height;
				rect.Width=width;

				cell.XPos = rect.X;
				cell.YPos = rect.Bottom + 2;
				cell.LastDrawnWidth=rect.Width;

				if(draw)cell.DrawItem(gx, font, rect, state, Orientation, SideLabel);

				if(rect.Contains(new Point(xPos, bounds.Height/2)) && !draw)
					return cell.ID;

				// Left cells sit edge to edge with no gap, so rect.X ends at the right edge of the
				// last left cell, where the center cell starts.
				rect.X+=width;
			}

			if(CenterCell!=null)
			{
				Cell.eState state = CheckState(CenterCell);
				rect = new Rectangle(rect.X,rect.Y+((Landscape==true)?-bounds.Width:0),0,(Landscape==true)?bounds.Width:bounds.Height);
				// Draw the center cell over bop and fill the region between it and the two cells
				Cell cell = this.CenterCell;

				cell.MeasureItem(gx, font, rect, Orientation, SideLabel, ref width, ref height);

				rect.Y=pos.Top+((pos.Height/2) - (height/2));
				rect.Height = height;
				// Fills the gap from the end of the left cells to Xmax. Example: left cells ending
				// at 120 and Xmax at 367 give a center width of 247.
				width = Xmax-rect.X;
				rect.Width=width;

				cell.XPos = rect.X;
				cell.YPos = rect.Bottom + 2;
				cell.LastDrawnWidth=rect.Width;

				if(draw)cell.DrawItem(gx, font, rect, state, Orientation, SideLabel);						

				if(rect.Contains(new Point(xPos, bounds.Height/2)) && !draw)
					return cell.ID;
					
			}
			return "";
		}

		/// <summary>
		/// Gets the cell with the specified ID
		/// </summary>
		public Cell GetCell(string id)
		{
			return (Cell)Lookup[id];
		}

		private void DisplayBarCtl_Paint(object sender, PaintEventArgs e)
		{
			// Cells are drawn first, so the optional border lines are painted over them.
			LayoutDraw(e.Graphics, true, -1, -1, e.ClipRectangle);

			if(ShowBorder)
				e.Graphics.DrawRectangle(SystemPens.WindowText,0,0,this.Width-1,this.Height-1);

			if(ShowBorderOverline)
				e.Graphics.DrawLine(SystemPens.WindowText,0,0,this.Width-1,0);

			if(ShowBorderLeft)
				e.Graphics.DrawLine(SystemPens.WindowText,0,0,0,this.Height);

			if(ShowBorderRight)
				e.Graphics.DrawLine(SystemPens.WindowText,this.Width-1,0,this.Width-1,this.Height);

			if(ShowUnderline)
				e.Graphics.DrawLine(SystemPens.ControlDark,0,this.Height-1,this.Width-1,this.Height-1);
		}


		/// <summary>
		/// Order sets priority when one cell is in several states: drop-down, then pressed, then
		/// hover, then drag-over.
		/// </summary>
		private Cell.eState CheckState(Cell cell)
		{
			if(cell.ID==DropDownCell)
				return Cell.eState.DropDown;
			else if(cell.ID==MouseDownCell)
				return Cell.eState.Down;
			else if(cell.ID==SelectedCell)
				return Cell.eState.Hover;
			else if(cell.ID==DragDropCell)
				return Cell.eState.DragDrop;
			
			return Cell.eState.Normal;
		}


		/// <summary>
		/// Clears the open drop-down and raises CellDropDown for the cell being closed.
		/// </summary>
		private void RemoveDropDown(Cell cell)
		{
			DropDownCell = "";
			cell.DroppedDown = false;

			Invalidate();

			if(CellDropDown!=null)
				CellDropDown(this, new CellEventArgs(cell));
		}

		/// <summary>
		/// Calls the dropdown overrideable methods or events for the
		/// specified cell.
		/// </summary>
		private void DoDropDownCell(Cell cell)
		{
			cell.DoDropDown();
			if(CellDropDown!=null)
				CellDropDown(this, new CellEventArgs(cell));
		}

		/// <summary>
		/// Finds the cell under the cursor
		/// </summary>
		private string FindCellUnderCursor(int x, int y)
		{
			Graphics gx = this.CreateGraphics();
			// In side orientations x and y are swapped so the hit test runs along the rotated
			// axis.
			string SelCell = LayoutDraw(gx,
				false,
				(Orientation==eOrientation.oLeft || Orientation==eOrientation.oRight)?y:x,
				(Orientation==eOrientation.oLeft || Orientation==eOrientation.oRight)?x:y,
				Rectangle.Empty);
			gx.Dispose();

			// A point above or below the control never counts as over a cell, even while the mouse
			// is captured.
			if(y< 0 || y >Height)SelCell="";


			return SelCell;
		}
		#endregion


		#endregion

		#region Mouse handling




		/// <summary>
		/// A press on a resize strip starts resizing, and a press past the cell's drop-down offset
		/// opens the drop-down and clears that state right after DoDropDownCell returns. Any other
		/// press records the pressed cell, captures the mouse and runs MouseMove at once so hover
		/// and drag state update without waiting for movement.
		/// </summary>
		private void DisplayBarCtl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if(!this.Enabled)return;
				IsMouseDown=true;
				MouseDownPos = new Point(e.X, e.Y);
				string SelCell = FindCellUnderCursor(e.X, e.Y);
				Cell cell = GetCell(SelCell);

				// is mouse actually clicking on a cell?
				if(cell!=null)
				{
					//Check to see if mouse is on the re-size spot and resize if it is
					if(IsResizeSpot(cell, e.X, e.Y))
					{
						InResize = true;
						Capture=true;
						ResizeCell = cell;
						MouseDownCellWidth = cell.GetSize();
						return;
					}
					if(cell.DropDownable && e.X-cell.XPos > cell.DropDownXPos)
					{
						MouseDownCell = SelCell;
						OriginalMouseDownCell = SelCell;
						DropDownCell = SelCell;
						Invalidate();
						DoDropDownCell(cell);
						DropDownCell = "";
						MouseDownCell = "";
						OriginalMouseDownCell = "";
						Invalidate();
						IsMouseDown=false;
						return;
					}	
				}

				if(SelCell!=MouseDownCell)
				{
					MouseDownCell = SelCell;
					OriginalMouseDownCell = SelCell;
					Invalidate();
				}
				
				Capture=true;
				
				DisplayBarCtl_MouseMove(sender, e);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, "An unhandled error occurred while clicking an item: " + ex.Message);
			}
		}

		private void DisplayBarCtl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!this.Enabled)return;

			if(InResize)
			{InResize=false;Capture=false;}

			IsMouseDown=false;
			string SelCell = FindCellUnderCursor(e.X, e.Y);
			// A click counts only when the button is released over the same cell that was pressed.
			if(SelCell== MouseDownCell)
			{
				//Find the cell if its on one
				Cell cell = GetCell(SelCell);
				// is mouse actually clicking on a cell?
				if(cell!=null)
				{
					// The check state is toggled before CellClick, so handlers see the new value.
					if(cell.Checkable)
						cell.Checked = !cell.Checked;

					if(CellClick!=null)
					{
						// Pressed and hover state are cleared before the handler runs, and the bar
						// repaints in its normal state.
						ResetCaptureRedraw();

						CellClick(this, new CellEventArgs(cell));
					}

					//Raise the virtual method to allow
					//inherited classes to override this method
					cell.DoClick();
				}
			}

			ResetCaptureRedraw();
		}

		private void ResetCaptureRedraw()
		{
			MouseDownCell = "";
			OriginalMouseDownCell = "";
			SelectedCell = "";
			Capture=false;
			Invalidate();
		}

		/// <summary>
		/// Left cells resize from a 4-pixel strip at their right edge, right cells from an 8-pixel
		/// strip at their left edge, and the center cell never resizes. Only cells with Resizable
		/// set qualify.
		/// </summary>
		private bool IsResizeSpot(Cell cell, int x, int y)
		{
			int width=0;
			int height=0;
			Graphics gx = this.CreateGraphics();
			cell.MeasureItem(gx, Font, Rectangle.Empty, eOrientation.oLeft, false, ref width, ref height);

			if(cell.Alignment==eAlignment.aCenter)return false;

			Rectangle tmp;

			if(cell.Alignment==eAlignment.aLeft)
				tmp = new Rectangle(cell.XPos+width-4,0,4,this.Height);
			else
				tmp = new Rectangle(cell.XPos,0,8,this.Height);

			gx.Dispose();

			if(cell.Resizable && tmp.Contains(x, y))
				return true;

			return false;
		}
		
		private void DisplayBarCtl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!this.Enabled)return;

			if(InResize)
			{
				int newsize=0;
				// A left cell grows as the pointer moves right and a right cell grows as it moves
				// left. Example: a right cell 60 wide pressed at X=300 and dragged to X=280
				// becomes 80. Sizes of 10 or less are not applied, but CellSize is still raised.
				if(ResizeCell.Alignment==eAlignment.aLeft)
					newsize = MouseDownCellWidth + (e.X - MouseDownPos.X);

				if(ResizeCell.Alignment==eAlignment.aRight)
					newsize = MouseDownCellWidth + (MouseDownPos.X - e.X);
				
				if(newsize>10)
					ResizeCell.SetNewSize(newsize);

				if(CellSize!=null)
					CellSize(this, new CellEventArgs(ResizeCell));
				
				Invalidate();
				return;
			}
			

			string SelCell = FindCellUnderCursor(e.X, e.Y);

			Cell cell = GetCell(SelCell);
			
			//If the cell is null ignore the click
			if(cell==null)
				return;

			// Add tooltip if cell has changed only
			if(cell != LastMouseOverCell &&
				Form.ActiveForm==TopLevelControl)
			{
				LastMouseOverCell = cell;

				if(cell.ShowToolTip)
					Tip.SetToolTip(this, (cell.ToolTipText==null)?cell.ID.Replace("&",""):cell.ToolTipText);
				else
					Tip.RemoveAll();
			}

			if(IsResizeSpot(cell, e.X, e.Y) && Form.ActiveForm==TopLevelControl)
				this.Cursor = Cursors.VSplit;
			else this.Cursor=Cursors.Default;

			// While a drop-down is open, moving onto another drop-down cell opens that one
			// instead; moving onto any other cell closes the open one.
			if(DropDownCell!="")
			{
				if(cell.DropDownable)
				{
					DoDropDownCell(cell);
					return;
				}
				RemoveDropDown(GetCell(DropDownCell));
			}
			
			if( IsMouseDown )
			{
				// While the button is held the pressed cell keeps hover, and it shows as pressed
				// only while the pointer is over it.
				SelectedCell = OriginalMouseDownCell;

				if( SelCell == OriginalMouseDownCell )
				{
					MouseDownCell = SelCell;
					Cell dragcell = GetCell( SelCell );
					// A drag starts once the pointer moves past the system drag size on either
					// axis. Example: with a 4×4 drag size, a press at (10,5) and a move to (15,5)
					// is 5 pixels away, so CellDrag is raised. After that the press no longer
					// counts as pressed, so release produces no click.
					if( dragcell != null && dragcell.Draggable && 
						( Math.Abs( e.X - MouseDownPos.X ) > SystemInformation.DragSize.Width ||
						Math.Abs( e.Y - MouseDownPos.Y ) > SystemInformation.DragSize.Height ) )
					{
						if(CellDrag!=null)
							CellDrag(this, new CellEventArgs(dragcell));
						
						MouseDownCell = "";
						IsMouseDown = false;
					}
				}
				else
				{
					MouseDownCell = "";
				}
				
				Invalidate();
			}
			else
			{
				if( SelCell != SelectedCell )
				{
					SelectedCell = SelCell;		
					Invalidate();
				}
			}
		}

		#endregion

		private void DisplayBarCtl_MouseLeave(object sender, System.EventArgs e)
		{
			// LastMouseOverCell is reset so the tooltip is set again when the pointer comes back.
			LastMouseOverCell = null;
			SelectedCell="";
			Invalidate();
			Tip.RemoveAll();
		}


		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
				components.Dispose();
			
			base.Dispose( disposing );
		}

		/// <summary>
		/// Wires up the handlers for painting and mouse input; without these the bar neither draws
		/// its cells nor reacts to the mouse.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Name = "DisplayBarCtl";
			this.Size = new System.Drawing.Size(422, 38);
			this.Load += new System.EventHandler(this.DisplayBarCtl_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DisplayBarCtl_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.DisplayBarCtl_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DisplayBarCtl_MouseMove);
			this.MouseLeave += new System.EventHandler(this.DisplayBarCtl_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayBarCtl_MouseDown);

		}

		private void DisplayBarCtl_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
