/*
 * Draws a grid of tiles, one column per entry in the list given to Init and RowCount rows, beneath
 * a header strip of column titles. The grid holds no data of its own: SGTileTitleRequest supplies
 * each tile's title, tag and colour flags, and SGGetTileCellsForRowColumn supplies the items
 * listed inside it. DrawOrLayout serves both painting and hit-testing. With a null Graphics it
 * walks the same geometry to find the tile or item under a point, update the selection, and
 * rebuild the chevron and drop-target rectangles. Mouse, double-click and drag handlers run such a
 * pass and then raise the matching SG event. Selection, hover, chevron and drag state live in
 * fields shared by all of these handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace calrora
{
	/// <summary>
	/// Colour set used for painting. HeaderBackground and HeaderForeground are assigned twice in
	/// the constructor, and the later assignments are the ones that stand.
	/// </summary>
	[Serializable]
	public class TileColors
	{
		public Color TileBackground;
		/// <summary>
		/// Top colour of a vertical gradient that fades to TileBackground on tiles flagged
		/// IsSpecialItem1.
		/// </summary>
		public Color Special1Background;	// soft yellow
		public Color Special2Background;
		/// <summary>
		/// Solid fill for tiles whose IsUsed flag is false.
		/// </summary>
		public Color UnusedBackground;
		public Color ItemBackground;
		public Color SelectionBackground;
		public Color SelectionForeground;
		public Color TileForeground;
		public Color ItemForeground;
		public Color HeaderBackground;
		public Color HeaderForeground;

		public TileColors()
		{
			this.HeaderBackground = SystemColors.ControlDark;
			this.HeaderForeground = SystemColors.ControlLightLight;
			this.TileBackground = Color.FromArgb(236, 243, 254);
            this.UnusedBackground = Color.FromArgb(172, 185, 204);
			this.Special2Background = Color.FromArgb(202, 217, 240);
			this.Special1Background = Color.LightYellow;
			this.TileForeground = SystemColors.ControlText;
			this.SelectionBackground = SystemColors.Highlight;
			this.SelectionForeground = SystemColors.HighlightText;
			this.ItemBackground = SystemColors.Window;
			this.ItemForeground = SystemColors.WindowText;
			this.HeaderBackground = Color.FromArgb(96, 118, 150);
			this.HeaderForeground = SystemColors.Window;
		}
	}

	public class TileGridControl : System.Windows.Forms.UserControl
	{
		public TileGridControl()
		{
			InitializeComponent();
		}

		#region layout

		/// <summary>
		/// Offset and Index are not set by the constructor. DrawHeader writes them on every header
		/// pass, so they read 0 until the first layout.
		/// </summary>
		public class Column
		{
			public string Title;
			public int Offset;
			public int Index;
			public Column(string str) { this.Title = str; }
		}

		/// <summary>
		/// The grid height is divided by this value in DrawGrid, so it must be positive.
		/// </summary>
		public int RowCount = 5;

        public TileColors Colors = new TileColors();

		/// <summary>
		/// Returns the height of the header area
		/// </summary>
		private int DrawHeader(Graphics gx, Rectangle rect, Rectangle areaRect)
		{
            // With no columns the header takes no height and nothing is drawn. This also avoids
            // dividing by zero below.
            if (columns.Count == 0) return 0;

			int rowHeight = 30;	// the header height!
            // Integer division leaves any remainder unpainted on the right. For example, a width
            // of 452 with 5 columns gives 90 pixels each, leaving 2 pixels.
            int colWidth = areaRect.Width / columns.Count;

			StringFormat sf = new StringFormat();
			sf.FormatFlags = StringFormatFlags.NoWrap;
			sf.Trimming = StringTrimming.EllipsisCharacter;
			sf.Alignment = StringAlignment.Center;

			int colIndex = 0;
			foreach (Column col in columns)
			{
				Rectangle colRect = new Rectangle(colIndex * colWidth + areaRect.Left, areaRect.Top, colWidth, rowHeight);
				// Offset and Index are recorded even when gx is null, so layout-only passes keep
				// them current.
				col.Offset = colRect.Left;
				col.Index = colIndex;

                if (gx != null)
                    GxUtils.Instance.FillGradientHoriz(gx, Colors.HeaderBackground, colRect, colRect);
                if (gx != null) gx.DrawRectangle(SystemPens.ControlDark, colRect);
				// Shrinks the rectangle by one pixel so the title text stays inside the drawn
				// border.
				colRect.Inflate(-1, -1);

                using (SolidBrush sb = new SolidBrush(Colors.HeaderForeground))
                    if (gx != null) gx.DrawString(col.Title, this.Font, sb, colRect, sf);

				colIndex++;
			}
			return rowHeight;
        }

		#endregion
		#region selection

		/// <summary>
		/// Serves two purposes: SGTileTitleRequest handlers fill it in (Title, Tag, IsUsed, special
		/// flags), and hit-tests return their result in it. Row stays -1 when no tile was hit.
		/// IsUsed defaults to true, so a tile counts as used unless a handler clears the flag.
		/// </summary>
		public class TileGridEventArgs
		{
			public TileCell Cell;
			public TileCell[] Cells;
			public Column Col;
			public int Row = -1;
			public string Title;
			public bool IsUsed = true;
			public bool IsSpecialItem1;
			public bool IsSpecialItem2;
			public object Tag;
			public Point CursorPos;
		}

		public class TileGridStringEventArgs
		{
			public string Data;
			public object Tag;
		}

		public class TileGridDragEventArgs
		{
			public IDataObject DataObj;
			public bool Accept;
			public object SelectedItem;
			public object SelectedTag;
			public TileGridEventArgs Cell;
			public Point CursorPos;
		}

		public delegate void TileGridEventHandler(object sender, TileGridEventArgs args);
		public delegate void TileGridStringEventHandler(object sender, TileGridStringEventArgs args);
		public delegate void TileGridDragEventHandler(object sender, TileGridDragEventArgs args);

		public event TileGridDragEventHandler SGStartDrag;
		public event TileGridEventHandler SGSelectionChanged;
		public event TileGridEventHandler SGItemDoubleClicked;
		public event TileGridEventHandler SGShowContextMenu;
		public event TileGridEventHandler SGSpaceDoubleClicked;
        /// <summary>
        /// Receives a cell's Tag and may return text in Data, which becomes the second line of that
        /// cell's tooltip.
        /// </summary>
        public event TileGridStringEventHandler SGGetTileTitle2;
		public event TileGridEventHandler SGTileTitleRequest;
		/// <summary>
		/// DrawGrid iterates over the returned Cells array, so a handler must be attached and must
		/// set Cells for every tile.
		/// </summary>
		public event TileGridEventHandler SGGetTileCellsForRowColumn;

        public event TileGridDragEventHandler SGDragOverAccept;
        public event TileGridDragEventHandler SGDragDropComplete;
        public event KeyPressEventHandler SGKeyPress;

        /// <summary>
        /// The tooltip text is only rebuilt when the hovered cell changes, compared by reference.
        /// </summary>
        private TileCell LastHoverCell = null;

		private ToolTip Tip = new ToolTip();

		public class TileCell
		{
			public string Title;
			public ImageReference Image;
			public object Tag;
			public TileCell(string title, ImageReference image, object tag) { this.Title = title; this.Image = image; this.Tag = tag; }
		}

		/// <summary>
		/// Both tables use each entry as its own key. Chevrons are cleared and rebuilt on every
		/// DrawGrid pass. Drop targets are rebuilt only while no drag has entered the control.
		/// </summary>
		private Hashtable chevrons = new Hashtable();
        private Hashtable dropTargets = new Hashtable();

		/// <summary>
		/// Returns the title for a particular cell
		/// </summary>
		string GetTileTitle(Column col, int row, out object tag)
		{
			// Raises SGTileTitleRequest with a fresh args object and returns the handler's Title
			// and Tag. Without a handler it returns null and the tag stays null.
			tag = null;
			if (SGTileTitleRequest != null)
			{
				TileGridEventArgs tgea = new TileGridEventArgs();
				tgea.Col = col;
				tgea.Row = row;
				SGTileTitleRequest(this, tgea);
				tag = tgea.Tag;
				return tgea.Title;
			}
			return null;
		}

		void GetTileData(Column col, int row, TileGridEventArgs args)
		{
			// Fills the caller's args object in place. Without a handler the args keep their
			// defaults (IsUsed true, no flags).
			if (args == null) return;
			if (SGTileTitleRequest != null)
			{
				args.Col = col;
				args.Row = row;
				SGTileTitleRequest(this, args);
			}
		}

		public void UpdateColumn(int colIndex, string text)
		{
			// Replaces the Column object, so its Offset and Index read 0 until the next header
			// pass. colIndex must already exist in the list.
			this.columns[colIndex] = new Column(text);
		}

		TileGridEventArgs GetTileData(Column col, int row)
		{
			// Returns null when no handler is attached; otherwise returns a freshly filled args
			// object.
			if (SGTileTitleRequest != null)
			{
				TileGridEventArgs tgea = new TileGridEventArgs();
				GetTileData(col, row, tgea);
				return tgea;
			}
			return null;
		}

		bool GetIsTileUsed(Column col, int row)
		{
			if (SGTileTitleRequest != null)
			{
				TileGridEventArgs tgea = new TileGridEventArgs();
				tgea.Col = col;
				tgea.Row = row;
				SGTileTitleRequest(this, tgea);
				return tgea.IsUsed;
			}
			// Returns false without a handler, unlike TileGridEventArgs, whose IsUsed defaults to
			// true.
			return false;	// don't know about other controls
		}

		/// <summary>
		/// Return the cells that should appear inside the specified row/column
		/// </summary>
		TileCell[] GetTileCells(Column col, int row, string title, object tag)
		{
			// Passes the title and tag from GetTileTitle to the handler and returns whatever Cells
			// array it sets, or null without a handler.
			if (SGGetTileCellsForRowColumn != null)
			{
				TileGridEventArgs tgea = new TileGridEventArgs();
				tgea.Col = col;
				tgea.Row = row;
				tgea.Title = title;
				tgea.Tag = tag;
				SGGetTileCellsForRowColumn(this, tgea);
				return tgea.Cells;
			}
			return null;
		}

		bool ShouldPaint(Rectangle rect, Rectangle visible)
		{
			// Lets painting skip tiles and items outside the clip rectangle. Layout passes pass
			// Bounds as the visible area.
			return visible.IntersectsWith(rect);
		}

		/// <summary>
		/// Single walk over every tile and item. A null gx means nothing is drawn. (x, y) is the
		/// point to hit-test, and data receives the hit column, row, tag and cell. setSelection
		/// makes a hit update selectedTag and selectedItem. If draw and getCell are both false, the
		/// walk returns at the first tile hit. If getCell is true, it returns as soon as an item is
		/// hit. In a layout pass that hits a chevron, the overflow menu opens.
		/// </summary>
		void DrawGrid(Graphics gx, Rectangle area, Rectangle paintRect, int x, int y, bool setSelection, TileGridEventArgs data, bool draw, bool getCell)
		{
			// Clearing happens before the column check, so with no columns both tables end up
			// empty.
			this.chevrons.Clear();
			if (!this.dragEntered)
				this.dropTargets.Clear();

			int itemHeight = -1;
			if (gx != null)
			{
				// Row height for items is the text height of one line plus 5 pixels. For example,
				// a 13-pixel line gives 18.
				itemHeight = (int)gx.MeasureString("X", this.Font, 100).Height + 5;	// not the widthest char!
            }
            else
            {
                // Layout passes have no Graphics, so a temporary one is created just to measure
                // the font and then disposed.
                Graphics gxx = this.CreateGraphics();
                itemHeight = (int)gxx.MeasureString("X", this.Font, 100).Height + 5;	// not the widthest char!
                gxx.Dispose();
            }

            if (columns.Count == 0) return;
            int colWidth = area.Width / columns.Count;

			int rows = this.RowCount;
			// Integer division again; for example, 334 pixels over 5 rows gives 66 per row.
			int rowHeight = area.Height / rows;

            SolidBrush brushTileBack = new SolidBrush(Colors.TileBackground);
            SolidBrush brushTileFore = new SolidBrush(Colors.TileForeground);
            SolidBrush brushSelBack = new SolidBrush(Colors.SelectionBackground);
            SolidBrush brushSelFore = new SolidBrush(Colors.SelectionForeground);
            SolidBrush brushItemBack = new SolidBrush(Colors.ItemBackground);
            SolidBrush brushItemFore = new SolidBrush(Colors.ItemForeground);

			for (int row = 0; row < rows; row ++)
			{
				int colIndex = 0;
				foreach (Column col in columns)
				{
					TileGridEventArgs tileData = new TileGridEventArgs();
					GetTileData(col, row, tileData);

					// PER TILE
					Rectangle tileRect = new Rectangle(colIndex * colWidth + area.X, area.Y + row * rowHeight, colWidth, rowHeight);


					// if we're drawing a drag shape, add some feedback rectangles
					if (!dragEntered)
						AddDropTarget(col, row, tileRect);

					// paint the tile's background color
					if (!printerDraw && gx!=null && ShouldPaint(tileRect, paintRect))
						gx.FillRectangle(brushTileBack, tileRect);

					// if we're selecting, and we've found our tile, set the selection to true
					if (tileRect.Contains(x, y))
					{
						// Paint passes use (-1, -1), which lies left of every tile, so data may be
						// null in those passes.
						data.Col = col;
						data.Row = row;
						data.Tag = tileData.Tag;
						// A pure tile hit-test stops here without looking at items.
						if (!draw && !getCell)
							return;
					}

					//
					// TILE RELATED DRAWING
					// - colours for specials, etc
					// - draw the tile title, etc.
					//

					// set up a shared string format for title drawing
					StringFormat sf;

					if (gx != null && ShouldPaint(tileRect, paintRect))
                    {
                        // Printing replaces the screen colours with grays and white.
                        Color special1 = printerDraw ? Color.LightGray : Colors.Special1Background;
                        Color special2 = printerDraw ? Color.LightGray : Colors.Special2Background;
                        Color unused   = printerDraw ? Color.Gray      : Colors.UnusedBackground;
						// Fill order matters: Special2, then unused, then Special1. If a tile has
						// several flags, the last applicable fill covers the earlier ones.
						if (tileData.IsSpecialItem2)
                            GxUtils.Instance.FillGradientVert(gx, special2, special2, tileRect, tileRect);		// draw special colors
                        if (!tileData.IsUsed)
                            GxUtils.Instance.FillGradientVert(gx, unused, unused, tileRect, tileRect);		// draw special colors
                        if (tileData.IsSpecialItem1)
                            GxUtils.Instance.FillGradientVert(gx, special1, printerDraw ? Color.White : Colors.TileBackground, tileRect, tileRect);		// draw special colors
                    }

					// fetch the title we're going to paint for this tile
                    Object tag2;
					// A second SGTileTitleRequest call; the tag it returns is what GetTileCells
					// passes on.
					string title = GetTileTitle(col, row, out tag2);
					sf = new StringFormat();
					sf.Alignment = StringAlignment.Far;
					sf.LineAlignment = StringAlignment.Far;

					// Clicking anywhere in a tile selects its tag and clears the item selection.
					// The item loop below sets selectedItem again if the click lands on an item.
					if (setSelection)
					{
						if (tileRect.Contains(x, y))
						{
							selectedTag = tileData.Tag;
							selectedItem = null;
						}
					}

					if (gx != null && ShouldPaint(tileRect, paintRect))
					{
						gx.DrawString(title, this.Font, brushTileFore, tileRect, sf);
						gx.DrawRectangle(SystemPens.ControlDark, tileRect);
						// The selected tile gets a gradient running from transparent at the top to
						// SelectionBackground at the bottom. Printing skips this.
						if (!printerDraw && selectedTag != null && selectedTag.Equals(tileData.Tag))
						{
							SolidBrush sb = new SolidBrush(Color.FromArgb(0,0,0,0));
							LinearGradientBrush grad = new LinearGradientBrush(tileRect, Color.FromArgb(0,0,0,0), Colors.SelectionBackground, 90, false);
							gx.FillRectangle(grad, tileRect);
							grad.Dispose();
							sb.Dispose();
						}
					}

					// Shrinks the tile by one pixel so items and the chevron sit inside its
					// border.
					tileRect.Inflate(-1, -1);
					colIndex++;
					//
					// END TILE RELATED DRAWING
					//

					//
					// ITEM RELATED DRAWING
					//
					int itemTop = 0;
					// Item n sits at tileRect.Y + n*itemHeight + 1 + n. With itemHeight 18 and a
					// tile top of 100, items start at 101, 120 and 139.
					int itemRowHeight = itemHeight;
					int itemPadding = 1;
					bool chevron = false;
					TileCell[] cells = GetTileCells(col, row, title, tag2);
					foreach (TileCell tp in cells)
					{
						int itemPaddingLeftRight = 1;

						Rectangle itemRect = new Rectangle(
							tileRect.X + itemPaddingLeftRight, tileRect.Y + itemTop * itemRowHeight + itemPadding + itemTop * itemPaddingLeftRight, 
							tileRect.Width - itemPaddingLeftRight*2, itemRowHeight);

						// draw the chevron if necessary
						if ( !tileRect.Contains( new Point( itemRect.Left, itemRect.Bottom) ) )
						{
							// The first item whose bottom-left corner falls outside the tile ends
							// the loop. The remaining items are only reachable through the chevron
							// menu.
							chevron = true;
							break;	// stop drawing items as we've drawn one outside the tile
						}

						// if we're selecting, and we've found our tile, set the selection to true
						if (itemRect.Contains(x, y))
						{
							// Item hits are recorded even when setSelection is false, e.g. for
							// drag and drop.
							if (data != null)
							{
								data.Cell = tp;
								data.Col = col;
								data.Row = row;
							}
							if (setSelection)
							{
								selectedItem = tp.Tag;
								this.Invalidate(selectedItemRect);
								this.Invalidate(itemRect);
							}
							else if (getCell)
							{
								// Returning here leaves later tiles unvisited, so the chevron
								// table holds only the chevrons recorded so far.
								if (tileRect.Contains(x, y))
								{
									data.Cell = tp;
									return;
								}
							}
						}

						// Items are matched to the selection with Equals on their Tag; an item
						// with a null Tag is never selected.
						bool sel = (tp.Tag != null ? tp.Tag.Equals(selectedItem) : false);

						if (sel)
							selectedItemRect = itemRect;
						if (!printerDraw && gx != null && ShouldPaint(itemRect, paintRect))
						{
							if (sel)
								gx.FillRectangle(brushSelBack, itemRect);
							else
								gx.FillRectangle(brushItemBack, itemRect);
						}

						// set up a shared string format for title drawing
						sf = new StringFormat();
						sf.Alignment = StringAlignment.Near;
						sf.LineAlignment = StringAlignment.Center;
						sf.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
						sf.Trimming = StringTrimming.EllipsisCharacter;
						// The image sits at the left of the item and the text moves right by the
						// image size plus one pixel. For example, a size of 16 moves the text 17
						// pixels.
						if (tp.Image != null && ShouldPaint(itemRect, paintRect))
						{
							if (gx!=null  ) tp.Image.Draw(gx, itemRect.X, itemRect.Y);
							itemRect.X += tp.Image.Size + 1;
							itemRect.Width -= tp.Image.Size + 1;
						}
						if (gx != null && ShouldPaint(itemRect, paintRect))
							gx.DrawString(tp.Title, Font, sel ? brushSelFore : brushItemFore, itemRect, sf);

						itemTop++;
					}
					// Chevrons appear only on tiles whose items overflowed. Paint passes just
					// record the chevron. Layout passes that hit it remember the row and column,
					// then show every cell of the tile in a menu.
					if (chevron && !getCell)
					{
						if (gx != null)
						{
							AddChevron(tileRect, row, col, x, y);
						}
						else if (AddChevron(tileRect, row, col, x, y))
						{
							this.currentRow = row;
							this.currentCol = col;
							// Fetches the cell list again so the menu lists all items, including
							// those cut off above.
							ShowChevronMenu(tileRect, GetTileCells(col, row, title, tag2));
						}
					}
					//
					// END ITEM RELATED DRAWING
					//
				}
			}
			brushTileBack.Dispose();
			brushTileFore.Dispose();
			brushSelBack.Dispose();
			brushSelFore.Dispose();
			brushItemBack.Dispose();
			brushItemFore.Dispose();
		}

		/// <summary>
		/// Passed to FlatMenuItem.ConvertToFlat when building the chevron menu.
		/// </summary>
		public ImageLookup PicLookup = null;

		/// <summary>
		/// Set when a chevron menu opens and read by ChevronMenuClick to map a chosen entry back to
		/// its cell.
		/// </summary>
		private TileCell[] currentCells;
		private int currentRow;
		private Column currentCol;
		private void ChevronMenuClick(object sender, EventArgs e)
		{
			MenuItem mi= (MenuItem)sender;
			// Each menu entry starts with a 1-based number followed by "."; for example, "3.
			// Foo:..." gives index 2 into currentCells.
			int index = int.Parse(mi.Text.Substring(0, mi.Text.IndexOf(".")), System.Globalization.NumberFormatInfo.InvariantInfo) - 1;
			TileGridEventArgs tea = new TileGridEventArgs();
			tea.Cell = currentCells[index];
			tea.Col = this.currentCol;
			tea.Row = this.currentRow;
			if (SGItemDoubleClicked != null)
				SGItemDoubleClicked(this, tea);
		}

        private void ShowChevronMenu(Rectangle rect, TileCell[] cells)
        {
            currentCells = cells;
            EventHandler menuHandler = new EventHandler(ChevronMenuClick);
			ContextMenu cm = new ContextMenu();
			int index = 0;
			foreach (TileCell tp in cells)
			{
				index ++;
				string image = (tp.Image == null ? "" : tp.Image.Group);
				string item  = (tp.Image == null ? "" : tp.Image.Item);
				// Entry text is "n. title:group*item". Colons in the title become hyphens, so the
				// title itself contains no colon.
				MenuItem mi = cm.MenuItems.Add(index.ToString() + ". " + tp.Title.Replace(":", "-") + ":" + image + "*" + item, menuHandler);
			}
			FlatMenuItem.ConvertToFlat(cm, PicLookup);
			// Opens below the tile's lower-left corner.
			cm.Show(this, new Point(rect.Left, rect.Bottom));
		}

		private class ChevronItem
		{
			public Rectangle Rect;
			public TileCell Cell;
			public Column Col;
			public int Row = -1;
		}

		private class DropTargetItem
		{
			public Rectangle Rect;
			public Column Col;
			public int Row = -1;
		}

		/// <summary>
		/// Return whether or not we were hit!
		/// </summary>
		bool AddChevron(Rectangle cell, int row, Column col, int x, int y)
		{
			// Places a 12×10 box at the tile's lower-left. For example, a cell at (10,100,88,64)
			// shrinks to (12,102,84,60), and the chevron becomes (12,152,12,10). Returns true if
			// (x, y) is inside it.
			int padding = 2;
			int chevronHeight = 10;

			cell.Inflate(-padding, -padding);

			cell.Y = cell.Bottom - chevronHeight;
			cell.Width = chevronHeight + padding;
			cell.Height = chevronHeight;

			ChevronItem ci = new ChevronItem();
			ci.Rect = cell;
			ci.Col = col;
			ci.Row = row;
			// Each entry is a new object, so keys are never duplicated.
			chevrons.Add(ci, ci);

			if ( cell.Contains(x, y) )
				return true;
			return false;
		}

		void AddDropTarget(Column col, int row, Rectangle cell)
		{
			DropTargetItem dt = new DropTargetItem();
			// Drop targets are inset 4 pixels from the tile on every side.
			cell.Inflate(-4, -4);
			dt.Rect = cell;
			dt.Col = col;
			dt.Row = row;
			this.dropTargets.Add(dt, dt);
		}

		/// <summary>
		/// Remembers the highlighted target so the highlight is drawn only once per target. When
		/// the cursor moves to another target, the previous one is invalidated, enlarged by 10
		/// pixels to cover its border.
		/// </summary>
		DropTargetItem lastDropTarget = null;		// optimisation
		/// <summary>
		/// Draws on a surface from CreateGraphics outside Paint, so the highlight stays until that
		/// area is invalidated.
		/// </summary>
		private void DrawDragOver(Graphics gx)
		{
			Point pt = Cursor.Position;
			pt = PointToClient(pt);
			bool over = false;	// whether we're mouse over or not
			// Translucent dark fill (alpha 100) with a 2-pixel red border.
			Color selected = Color.FromArgb(100,40,40,40);
			Brush overback = new SolidBrush(selected);
			Pen overborder = new Pen(Color.Red, 2);
			foreach (DropTargetItem di in this.dropTargets.Values)
			{
				if (di.Rect.Contains(pt))
					over = true;
				else
					over = false;

				if (over)
				{
					if (lastDropTarget != null)
					{
						if (lastDropTarget != di)
						{
							Rectangle rect = lastDropTarget.Rect;
							rect.Inflate(10,10);
							this.Invalidate(rect);
						}
					}

					if (lastDropTarget != di)
					{
						Rectangle dtr = di.Rect;
						dtr.Inflate(-3, -3);
						lastDropTarget = di;

						// draw our feedback
						gx.FillRectangle(overback, dtr);
						gx.DrawRectangle(overborder, dtr);
					}
				}
			}
			overback.Dispose();
			overborder.Dispose();
		}

		/// <summary>
		/// Runs after the grid in paint passes, so it uses the chevron rectangles recorded during
		/// that same pass. The hovered chevron is drawn lighter and with a darker border.
		/// </summary>
		private void DrawChevrons(Graphics gx)
		{
			Point pt = Cursor.Position;
			pt = PointToClient(pt);
			bool over = false;	// whether we're mouse over or not
			foreach (ChevronItem ci in this.chevrons.Values)
			{
				if (ci.Rect.Contains(pt))
					over = true;
				else
					over = false;
				if (over)
					gx.FillRectangle(SystemBrushes.Window, ci.Rect);
				else
					gx.FillRectangle(SystemBrushes.Control, ci.Rect);
				gx.DrawRectangle(over ? SystemPens.ControlText : SystemPens.ControlDark,	ci.Rect);

				Rectangle rect2 = ci.Rect;
				rect2.Inflate(-2, -2);
				int x1 = rect2.X;
				int y1 = rect2.Y;
				int x2 = rect2.Right;
				int y2 = rect2.Bottom;
				// The triangle points down, its tip at the bottom centre. For example, an inner
				// rectangle of (14,154,8,6) gives the points (14,154), (22,154) and (18,160).
				int x3 = rect2.Left + (rect2.Right - rect2.Left)/2;
				Point[] points = new Point[] { 
					new Point(x1, y1),
					new Point(x2, y1),
					new Point(x3, y2),
					new Point(x1, y1) };
				gx.FillPolygon(SystemBrushes.ControlText, points);
			}
		}

        private void DrawOrLayout(bool draw, Graphics gx, Rectangle rect, int x, int y, bool setSel, TileGridEventArgs args, bool getCell)
        {
            // By default, layout covers the whole client size.
            Rectangle area = new Rectangle(0, 0, this.Width, this.Height);
            DrawOrLayout(draw, gx, rect, x, y, setSel, args, getCell, area);
        }

        /// <summary>
        /// The header goes first, both to set Column.Offset and Index and to push the grid down by
        /// its height. Chevrons are drawn last, on top.
        /// </summary>
        private void DrawOrLayout(bool draw, Graphics gx, Rectangle rect, int x, int y, bool setSel, TileGridEventArgs args, bool getCell, Rectangle area) {
			// HEADER AREA
			int headerHeight = DrawHeader(gx, rect, area);

            area.Y += headerHeight;
            area.Height -= headerHeight;

			// GRID AREA
			DrawGrid(gx, area, rect, x, y, setSel, args, draw, getCell);

			// DRAW CHEVRONS
			if (gx!=null )
				DrawChevrons(gx);
		}

		private void TileGridControl_Paint(object sender, PaintEventArgs e)
		{
			// Paint passes hit-test (-1, -1), which matches nothing, and leave the selection
			// unchanged.
			DrawOrLayout(true, e.Graphics, e.ClipRectangle, -1, -1, false, null, false);
		}

		Point MouseDownPoint = new Point();

		/// <summary>
		/// Because gx is null, nothing is drawn; the pass only selects and fills args. The capture
		/// flag and MouseDownPoint let MouseMove detect the start of a drag.
		/// </summary>
		private void TileGridControl_MouseDown(object sender, MouseEventArgs e)
		{
			TileGridEventArgs args = new TileGridEventArgs();
			DrawOrLayout(true, null, this.Bounds, e.X, e.Y, true, args, false);
			args.CursorPos = new Point(e.X, e.Y);

			if (e.Button == MouseButtons.Right)
			{
				if (SGShowContextMenu != null)
					SGShowContextMenu(this, args);
			}
			else
			{
				if (SGSelectionChanged != null)
					SGSelectionChanged(this, args);
			}

			this.Capture = true;
			MouseDownPoint = new Point(e.X, e.Y);

			this.Invalidate(true);
		}

		private void TileGridControl_DoubleClick(object sender, System.EventArgs e)
		{
			// DoubleClick's EventArgs carry no position, so the cursor position is read instead.
			Point pt = Cursor.Position;
			pt = PointToClient(pt);

			TileGridEventArgs args = new TileGridEventArgs();
			DrawOrLayout(true, null, this.Bounds, pt.X, pt.Y, true, args, false);
			// No item under the cursor counts as a double click on empty space.
			if (args.Cell == null)
			{
				if (SGSpaceDoubleClicked != null)
					SGSpaceDoubleClicked(this, args);
			}
			else
			{
				if (SGItemDoubleClicked != null)
					SGItemDoubleClicked(this, args);
			}
		}

		Rectangle lastChevron = new Rectangle();
		/// <summary>
		/// Invalidates the previous and the current hovered chevron, each enlarged by 2 pixels, so
		/// the hover look repaints. With no chevron under the cursor, the last one is invalidated
		/// to clear its hover look.
		/// </summary>
		private void RefreshChevrons()
		{
			Point pt = Cursor.Position;
			pt = PointToClient(pt);
			bool foundOne = false;
			foreach (ChevronItem ci in this.chevrons.Values)
			{
				if (ci.Rect.Contains(pt))
				{
					this.Invalidate(lastChevron);
					lastChevron = ci.Rect;
					lastChevron.Inflate(2, 2);
					this.Invalidate(lastChevron);
					foundOne = true;
				}
			}

			if (!foundOne)
			{
				this.Invalidate(lastChevron);
			}
		}

		/// <summary>
		/// Finds the tile and item under the cursor without changing the selection.
		/// </summary>
		public TileGridDragEventArgs GetDragItem(object selection) {
			TileGridDragEventArgs args = new TileGridDragEventArgs();
			args.SelectedItem = selection;
			args.SelectedTag = selectedTag;
			Point pt = Cursor.Position;
			pt = PointToClient(pt);
			TileGridEventArgs tgea = new TileGridEventArgs();
			DrawOrLayout(true, null, this.Bounds, pt.X, pt.Y, false, tgea, false);
			args.Cell = tgea;
			return args;
		}

		private void TileGridControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// start a drag drop
			if (this.Capture != false)	// mouse button is down
			{
				// A drag starts only when an item is selected and the pointer has moved beyond the
				// system drag size on either axis.
				if (selectedItem != null)		//  we're dragging stuff but the left button is down
				{
                    if (Math.Abs(MouseDownPoint.X - e.X) > SystemInformation.DragSize.Width ||
						Math.Abs(MouseDownPoint.Y - e.Y) > SystemInformation.DragSize.Height)
					{
						this.Capture = false;
						this.SGStartDrag(this, GetDragItem(this.selectedItem));
						dragEntered = false;
					}
				}
			}
			else
			{
                // get the title
                Point pt = Cursor.Position;
                pt = PointToClient(pt);
				TileGridEventArgs tgea = new TileGridEventArgs();
				// Hover-only pass: draw is false and getCell is true, so it returns as soon as an
				// item is found.
				DrawOrLayout(false, null, this.Bounds, pt.X, pt.Y, false, tgea, true);

                // change the tooltip text
                if (this.LastHoverCell != tgea.Cell)
                {
                    this.LastHoverCell = tgea.Cell;

                    if (tgea.Cell == null)
                    {
                        Tip.RemoveAll();
                    }
                    else
                    {
                        string title2 = null;
                        if (this.SGGetTileTitle2 != null)
                        {
                            TileGridStringEventArgs tgsea2 = new TileGridStringEventArgs();
                            tgsea2.Tag = tgea.Cell.Tag;
                            this.SGGetTileTitle2(this, tgsea2);
                            title2 = tgsea2.Data;
                        }

                        // A null second line is concatenated as an empty string.
                        Tip.SetToolTip(this, tgea.Cell.Title + "\r\n" + title2);
                    }
                }
			}
			RefreshChevrons();
		}

		private void TileGridControl_MouseLeave(object sender, System.EventArgs e)
		{
			// Leaving the control clears the chevron hover look and the tooltip.
			RefreshChevrons();
			Tip.RemoveAll();
		}

		private void TileGridControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Capture = false;
		}

		#endregion
		#region drop handling

		public object GetSelectedTag()
		{
			return this.selectedTag;
		}

		/// <summary>
		/// Overall, work out if we can handle the IDataObject
		/// </summary>
		public bool AcceptDrag(System.Windows.Forms.IDataObject obj) {
			// Accept stays false unless an SGDragOverAccept handler sets it.
			TileGridDragEventArgs args = new TileGridDragEventArgs();
			args.SelectedItem = selectedItem;
			args.SelectedTag = selectedTag;
			args.DataObj = obj;
			if (SGDragOverAccept != null)
				SGDragOverAccept(this, args);
			return args.Accept;
		}

		public void ProcessDrop(System.Windows.Forms.IDataObject obj)
		{
			TileGridDragEventArgs args = new TileGridDragEventArgs();
			args.SelectedItem = selectedItem;
			args.SelectedTag = selectedTag;
			args.DataObj = obj;

			Point pt = Cursor.Position;
			pt = PointToClient(pt);
			TileGridEventArgs tgea = new TileGridEventArgs();
			// setSelection is true, so a drop also moves the selection to the tile or item under
			// the cursor. Handlers find the drop position in args.Cell.
			DrawOrLayout(true, null, this.Bounds, pt.X, pt.Y, true, tgea, false);
			args.Cell = tgea;
			if (SGDragDropComplete != null)
				SGDragDropComplete(this, args);
		}

		private void TileGridControl_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Accepted data gets the Move effect plus drop-target feedback; otherwise the method
			// returns before drawing.
			if (AcceptDrag(e.Data))
				e.Effect = DragDropEffects.Move;
			else
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			Graphics gx = CreateGraphics();
			DrawDragOver(gx);
			gx.Dispose();
		}

		private void TileGridControl_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (AcceptDrag(e.Data))
				ProcessDrop(e.Data);
		}

		private void TileGridControl_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// While this is set, DrawGrid stops rebuilding drop targets, so DrawDragOver works on
			// a fixed set.
			dragEntered = true;
		}

		private void TileGridControl_DragLeave(object sender, System.EventArgs e)
		{
			dragEntered = false;
			// Repainting removes the feedback that DrawDragOver drew outside Paint.
			this.Invalidate();
		}

		#endregion
		#region keyboard handling

		private void TileGridControl_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Forwards the original sender and event args unchanged.
			if (SGKeyPress != null)
				SGKeyPress(sender, e);
		}

		private void TileGridControl_KeyDown(object sender, KeyEventArgs e)
		{
			KeyPressEventArgs ev = new KeyPressEventArgs((char)e.KeyValue);
		}

		#endregion
        #region miscellaneous

		private System.ComponentModel.Container components = null;
		private object selectedItem = null;		// point to the data in the source for simplicity?
        /// <summary>
        /// Tag of the selected tile, as reported by SGTileTitleRequest; compared with Equals when
        /// painting.
        /// </summary>
        private object selectedTag = null;
		private bool dragEntered = false;
		/// <summary>
		/// True only while PrinterDraw runs; it swaps in print colours and skips backgrounds and
		/// selection.
		/// </summary>
		private bool printerDraw = false;
		private Rectangle selectedItemRect = new Rectangle();

        public object GetSelection()
        {
            return this.selectedItem;
        }

		/// <summary>
		/// The columns list is kept by reference and its entries are cast to Column, so later
		/// changes to the list change the layout. The styles give double-buffered user painting
		/// that redraws on resize.
		/// </summary>
		public void Init(ArrayList columns, ImageLookup pics)
		{
            this.PicLookup = pics;
			this.columns = columns;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		public void PrinterDraw(Graphics gx, Rectangle rect)
		{
			this.printerDraw = true;
			// rect is both the clip area and the layout area, so the grid fits the given print
			// rectangle.
			DrawOrLayout(true, gx, rect, -1, -1, false, null, false, rect);
			this.printerDraw = false;
		}

        public void SetSelection(object obj) {
            // Sets only the item selection; the selected tile tag stays as it was.
            this.selectedItem = obj;
            this.Invalidate();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				{
					if (components != null) components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.AllowDrop = true;
			this.Name = "TileGridControl";
			this.Size = new System.Drawing.Size(452, 364);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.TileGridControl_DragEnter);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TileGridControl_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TileGridControl_Paint);
			this.DragLeave += new System.EventHandler(this.TileGridControl_DragLeave);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.TileGridControl_DragDrop);
			this.DoubleClick += new System.EventHandler(this.TileGridControl_DoubleClick);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.TileGridControl_DragOver);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TileGridControl_MouseMove);
			this.MouseLeave += new System.EventHandler(this.TileGridControl_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TileGridControl_MouseDown);
			this.KeyPress += new KeyPressEventHandler(this.TileGridControl_KeyPress);
			this.KeyDown += new KeyEventHandler(this.TileGridControl_KeyDown);
        }
        #endregion

        #region cruft

        public int DateStart = 30;

        /// <summary>
        /// Holds Column objects. It stays empty, and nothing is drawn, until Init supplies a list.
        /// </summary>
        private ArrayList columns = new ArrayList();

		#endregion
    }
}
