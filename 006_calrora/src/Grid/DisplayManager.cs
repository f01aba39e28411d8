using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using calrora.Grid.Cells;

namespace calrora.Grid
{
	/// <summary>
	/// Lays out and paints the rows of a BasicGrid. Rows are built from the sorted view, starting
	/// at the top index, through the ConstructRow event, and are rebuilt whenever the view
	/// changes or the grid is resized.
	/// </summary>
	public class DisplayManager
	{
		public class RowEventArgs : EventArgs
		{
			public DataRow Row;
			public Graphics Graphics;
			public Color DefaultBackColor;
			public DisplayRow ThisRow;

			public RowEventArgs(DataRow row, Graphics graphics)
			{
				Row = row;
				Graphics = graphics;
			}
		}
		public delegate void RowEventHandler(object sender, RowEventArgs e);

		/// <summary>
		/// upDown names the end of the list (true for the top), showHide whether rows lie beyond
		/// it.
		/// </summary>
		public class ScrollBarEventArgs : EventArgs
		{
			public bool upDown;
			public bool showHide;

			public ScrollBarEventArgs(bool upDown, bool showHide)
			{
				this.upDown = upDown;
				this.showHide = showHide;
			}
		}
		public delegate void ScrollBarEventHandler(object sender, ScrollBarEventArgs e);

		/// <summary>
		/// A row to select as soon as the view holds one whose Column equals Value.
		/// </summary>
		public class SearchItem
		{
			public string Column;
			public object Value;

			public SearchItem(string column, object val)
			{
				Column = column;
				Value = val;
			}
		}

		/// <summary>
		/// Places one cell inside a row. AutoSize takes the renderer's natural size; otherwise the
		/// cell is as wide as BasicCell.Width. The alignments place it across and down the row.
		/// </summary>
		public class CellLayout
		{
			public enum eAlignment { aLeft, aCenter, aRight };
			public bool AutoSize;
			public BasicCell Cell;
			public eAlignment Horizontal;
			public eAlignment Vertical;

			public CellLayout(bool autoSize, BasicCell cell, eAlignment horizontal, eAlignment vertical)
			{
				AutoSize = autoSize;
				Cell = cell;
				Horizontal = horizontal;
				Vertical = vertical;
			}
		}

		public event RowEventHandler ConstructRow;
		public event RowEventHandler SelectionChanged;
		public event ScrollBarEventHandler ScrollBarStatus;

		public DataView Table;
		public Control Owner;
		public bool HorizVert;
		public bool Backwards;
		public bool SelectNextNewRecord;
		public Font Font;
		public BasicLook DefaultStyle;
		public Brush BackColor = SystemBrushes.Window;
		public ArrayList Rows = new ArrayList();
		public int InitialX;
		public int InitialY;
		public int Feather = 2;
		public SearchItem SelectWhenAvailable;

		public DisplayRow DraggingRow;
		public DisplayRow DragOverRow;
		public bool DragOverTopBottom;

		private DataRow selectedRow;
		private int topIndex;
		private bool moreBelow;
		private bool dirty = true;
		private int shownUp = -1;
		private int shownDown = -1;

		public DisplayManager(DataView table, Control owner, bool horizVert, Font font, BasicLook defaultStyle)
		{
			Table = table;
			Owner = owner;
			HorizVert = horizVert;
			Font = font;
			DefaultStyle = defaultStyle;
			Table.ListChanged += new ListChangedEventHandler(Table_ListChanged);
		}

		public void ClearEvents()
		{
			ConstructRow = null;
			SelectionChanged = null;
			ScrollBarStatus = null;
		}

		private void Table_ListChanged(object sender, ListChangedEventArgs e)
		{
			dirty = true;
			if (e.ListChangedType == ListChangedType.ItemAdded && SelectNextNewRecord && e.NewIndex >= 0 && e.NewIndex < Table.Count)
			{
				SelectNextNewRecord = false;
				SelectRow(Table[e.NewIndex].Row);
			}
			if (selectedRow != null && (selectedRow.RowState == DataRowState.Detached || selectedRow.RowState == DataRowState.Deleted))
				SelectRow(null);
			if (SelectWhenAvailable != null)
				SearchForSelectWhenAvailable();
			if (topIndex >= Table.Count)
				topIndex = Math.Max(0, Table.Count - 1);
			Owner.Invalidate();
		}

		/// <summary>
		/// Selects the first row of the view whose column holds the value looked for; when none
		/// does yet, the search stays pending until the view changes.
		/// </summary>
		public void SearchForSelectWhenAvailable()
		{
			if (SelectWhenAvailable == null || !Table.Table.Columns.Contains(SelectWhenAvailable.Column))
				return;
			foreach (DataRowView drv in Table)
			{
				if (Equals(drv.Row[SelectWhenAvailable.Column].ToString(), SelectWhenAvailable.Value == null ? "" : SelectWhenAvailable.Value.ToString()))
				{
					SelectWhenAvailable = null;
					SelectRow(drv.Row);
					return;
				}
			}
		}

		public void SelectRow(DataRow row)
		{
			if (row == selectedRow)
				return;
			selectedRow = row;
			foreach (DisplayRow dr in Rows)
				dr.Selected = (row != null && dr.RowSource == row);
			if (SelectionChanged != null)
				SelectionChanged(this, new RowEventArgs(row, null));
			Owner.Invalidate();
		}

		public DisplayRow GetSelectedRow()
		{
			foreach (DisplayRow dr in Rows)
			{
				if (dr.RowSource == selectedRow && selectedRow != null)
					return dr;
			}
			return null;
		}

		public void InitiateDrag(DisplayRow row)
		{
			DraggingRow = row;
			DragOverRow = null;
			DragOverTopBottom = false;
		}

		public int GetTopIndex()
		{
			return topIndex;
		}

		/// <summary>
		/// Returns false, leaving the view where it is, when the index lies before the first row
		/// or when moving down while every remaining row is already shown.
		/// </summary>
		public bool SetTopIndex(int index)
		{
			if (index < 0 || index >= Table.Count)
				return false;
			if (index > topIndex && !moreBelow)
				return false;
			topIndex = index;
			RecreateAllRows(Owner.Width, Owner.Height);
			CheckScrollBar();
			Owner.Invalidate();
			return true;
		}

		public void RecreateAllRows(int width, int height)
		{
			Graphics gx = Owner.CreateGraphics();
			try
			{
				Build(gx, new Size(width, height));
			}
			finally
			{
				gx.Dispose();
			}
		}

		private void Build(Graphics gx, Size gridSize)
		{
			Rows = new ArrayList();
			moreBelow = false;
			dirty = false;
			InitialX = (Backwards && HorizVert) ? gridSize.Width : 0;
			InitialY = (Backwards && !HorizVert) ? gridSize.Height : 0;
			DisplayRow lastRow = null;
			for (int i = topIndex; i < Table.Count; i++)
			{
				DataRow row = Table[i].Row;
				RowEventArgs args = new RowEventArgs(row, gx);
				args.DefaultBackColor = SystemColors.Window;
				if (ConstructRow != null)
					ConstructRow(this, args);
				DisplayRow dr = args.ThisRow;
				if (dr == null)
					continue;
				dr.Owner = this;
				dr.RowSource = row;
				dr.DefaultBackColor = args.DefaultBackColor;
				dr.Selected = (row == selectedRow);
				dr.CalculateBoundingRect(gridSize, Feather, lastRow, 0, 0, HorizVert, Backwards);
				Rows.Add(dr);
				lastRow = dr;
				Rectangle r = dr.BoundingRect;
				if (r.Left < 0 || r.Top < 0 || r.Right > gridSize.Width || r.Bottom > gridSize.Height)
				{
					moreBelow = true;
					break;
				}
			}
		}

		/// <summary>
		/// Builds a row whose cells are placed one after another, down the row when stacked and
		/// across it otherwise. Each cell's look is the grid's default style (or the cell's own
		/// look) merged with look and then filled by the cell's formatters. A fixed height sizes
		/// the row to height instead of to its tallest cell.
		/// </summary>
		public DisplayRow CreateRowAutoLayout(Graphics gx, DataRow row, int feather, int width, bool fixedHeight, int height, bool stacked, BasicLook look, params CellLayout[] layouts)
		{
			DisplayRow dr = new DisplayRow();
			dr.Owner = this;
			dr.RowSource = row;
			Size gridSize = new Size(width, Owner.Height);
			int pos = feather;
			int rowHeight = 0;
			foreach (CellLayout layout in layouts)
			{
				BasicCell cell = layout.Cell;
				BasicLook cellLook = (cell.Look != null ? cell.Look : DefaultStyle).Clone();
				if (look != null)
					cellLook.Merge(look);
				foreach (BasicFormatter formatter in cell.Formatters)
					formatter.SetData(row, cellLook);

				Size sz = cell.Renderer.GetNaturalSize(gx, cellLook, gridSize);
				if (!layout.AutoSize || sz.Width == 0)
					sz.Width = cell.Width;
				if (sz.Height == 0)
					sz.Height = cell.Width;
				if (sz.Width > width - feather * 2)
					sz.Width = width - feather * 2;

				DisplayCell dc = new DisplayCell();
				dc.RowSource = row;
				dc.Cell = cell;
				dc.Look = cellLook;
				dc.Layout = layout;
				dc.Value = cellLook.GetSetting(eBasicLookSettings.blsText) as string;
				if (stacked)
				{
					dc.Location = new Rectangle(Align(layout.Horizontal, feather, width - feather, sz.Width), pos, sz.Width, sz.Height);
					pos += sz.Height + feather;
				}
				else
				{
					dc.Location = new Rectangle(pos, feather, sz.Width, sz.Height);
					pos += sz.Width + feather;
				}
				if (sz.Height > rowHeight)
					rowHeight = sz.Height;
				dr.Cells.Add(dc);
			}
			if (!stacked)
			{
				if (fixedHeight && height > 0)
					rowHeight = height - feather * 2;
				foreach (DisplayCell dc in dr.Cells)
				{
					Rectangle r = dc.Location;
					r.Y = Align(dc.Layout.Vertical, feather, feather + rowHeight, r.Height);
					dc.Location = r;
				}
			}
			else if (fixedHeight && height > 0 && dr.Cells.Count > 0)
			{
				// The last cell is stretched or cut so the row ends at the height asked for.
				DisplayCell last = (DisplayCell)dr.Cells[dr.Cells.Count - 1];
				Rectangle r = last.Location;
				r.Height = Math.Max(0, height - feather - r.Top);
				last.Location = r;
			}
			return dr;
		}

		private static int Align(CellLayout.eAlignment align, int start, int end, int size)
		{
			switch (align)
			{
				case CellLayout.eAlignment.aCenter:
					return start + (end - start - size) / 2;
				case CellLayout.eAlignment.aRight:
					return end - size;
				default:
					return start;
			}
		}

		/// <summary>
		/// Rebuilds the rows if the view changed, then tells listeners whether rows lie above the
		/// top index and below the last row shown, each only when that changes.
		/// </summary>
		public void CheckScrollBar()
		{
			if (dirty)
				RecreateAllRows(Owner.Width, Owner.Height);
			int up = topIndex > 0 ? 1 : 0;
			int down = moreBelow ? 1 : 0;
			if (up != shownUp)
			{
				shownUp = up;
				if (ScrollBarStatus != null)
					ScrollBarStatus(this, new ScrollBarEventArgs(true, up == 1));
			}
			if (down != shownDown)
			{
				shownDown = down;
				if (ScrollBarStatus != null)
					ScrollBarStatus(this, new ScrollBarEventArgs(false, down == 1));
			}
		}

		public void PaintRow(Graphics gx)
		{
			if (dirty)
				Build(gx, Owner.ClientSize);
			gx.FillRectangle(BackColor, Owner.ClientRectangle);
			foreach (DisplayRow dr in Rows)
			{
				Rectangle bounds = dr.BoundingRect;
				if (dr.Selected)
				{
					SolidBrush sel = new SolidBrush(GxUtils.Instance.ThemeSelectionBackColor);
					gx.FillRectangle(sel, bounds);
					sel.Dispose();
					gx.DrawRectangle(SystemPens.Highlight, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
				}
				foreach (DisplayCell dc in dr.Cells)
				{
					Rectangle r = dc.Location;
					r.Offset(bounds.Location);
					dc.Cell.Renderer.Draw(gx, dc.Look, r);
				}
				if (dr == DragOverRow && DraggingRow != null && DraggingRow != dr)
				{
					int y = DragOverTopBottom ? bounds.Top : bounds.Bottom - 1;
					gx.DrawLine(SystemPens.WindowText, bounds.Left, y, bounds.Right, y);
				}
			}
		}

		/// <summary>
		/// p is in client coordinates. The cell is found only inside the row found.
		/// </summary>
		public void HitTest(Point p, out DisplayCell cell, out DisplayRow row)
		{
			cell = null;
			row = null;
			foreach (DisplayRow dr in Rows)
			{
				if (!dr.BoundingRect.Contains(p))
					continue;
				row = dr;
				foreach (DisplayCell dc in dr.Cells)
				{
					Rectangle r = dc.Location;
					r.Offset(dr.BoundingRect.Location);
					if (r.Contains(p))
					{
						cell = dc;
						break;
					}
				}
				return;
			}
		}
	}
}
