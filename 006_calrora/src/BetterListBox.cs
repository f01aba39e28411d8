using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace calrora
{
	/// <summary>
	/// Owner-drawn list of the rows of an IGridSource, with rows of varying height, multiple
	/// selection, a focus row, hot tracking, drag-over hints, a footer strip and printing. The
	/// owner sizes rows through MeasureItem and paints them through DrawItem; Index in both is the
	/// row's position in the source. The vertical scroll bar scrolls by rows; the horizontal one
	/// appears when XExtent is wider than the list, and GetXOffset gives the shift to draw with.
	/// </summary>
	public class BetterListBox : UserControl
	{
		public delegate void StateChangeEventHandler(object sender, bool state);
		public delegate void NewValueEventHandler(object sender, int newValue);

		/// <summary>
		/// Lets a printer leave rows out of the print.
		/// </summary>
		public interface ICheckRow
		{
			bool IsValid(DataRow row);
		}

		/// <summary>
		/// A DataView as a grid source; rows are the view's rows in view order.
		/// </summary>
		public class DataViewWrapper : IGridSource
		{
			private DataView view;
			public event ListChangedEventHandler ListChanging;
			public event ListChangedEventHandler ListChanged;

			public DataViewWrapper(DataView view)
			{
				this.view = view;
				view.ListChanged += new ListChangedEventHandler(view_ListChanged);
			}

			public DataView View
			{
				get { return view; }
			}

			private void view_ListChanged(object sender, ListChangedEventArgs e)
			{
				if (ListChanging != null)
					ListChanging(this, e);
				if (ListChanged != null)
					ListChanged(this, e);
			}

			public int Count
			{
				get { return view.Count; }
			}

			/// <summary>
			/// key is a row of the view, or a value of the view's sort key.
			/// </summary>
			public DataRow FindRow(object key)
			{
				if (key is DataRow)
					return (DataRow)key;
				if (view.Sort == null || view.Sort == "")
					return null;
				int i = view.Find(key);
				return i == -1 ? null : view[i].Row;
			}

			public DataRow ItemAt(int index)
			{
				return view[index].Row;
			}

			public IEnumerable Iterator
			{
				get
				{
					ArrayList rows = new ArrayList(view.Count);
					foreach (DataRowView drv in view)
						rows.Add(drv.Row);
					return rows;
				}
			}
		}

		public event DrawItemEventHandler DrawItem;
		public event MeasureItemEventHandler MeasureItem;
		public event EventHandler SelectionChanged;
		public event EventHandler ExpandSelection;
		public event EventHandler CollapseSelection;
		public event EventHandler CountChanged;
		public event EventHandler FirstPaint;
		public event EventHandler LayoutChanged;
		public event StateChangeEventHandler ScrollBarVisibleChanged;
		public event NewValueEventHandler HScrollBarValueChanged;

		public bool AutoSelect = false;
		public bool HotTrack = false;
		/// <summary>
		/// The next row added to the source is selected and shown; the flag then clears.
		/// </summary>
		public bool SelectNextInsert = false;
		public DataRow LastRowInserted;
		public bool FirstPaintProcessed = false;

		public DataRow DragOverRow;
		public DataRow DragOverRowAbove;
		public DataRow DragOverRowBelow;
		public bool DragOverRowTopBottom;
		private bool dragHintShown;

		private IGridSource dataSource;
		private VScrollBar vScroll;
		private HScrollBar hScroll;
		private int topRow = 0;
		private int focusRow = -1;
		private int hotRow = -1;
		private int anchorRow = -1;
		private ArrayList selection = new ArrayList();
		private Hashtable selectionSet = new Hashtable();
		private Hashtable rowHeights = new Hashtable();
		private int measuredWidth = -1;
		private int footerSize = 0;
		private int xExtent = -1;
		private int lastCount = 0;
		private bool showWatermark;
		private string watermarkFile;
		private Image watermark;

		public BetterListBox()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			vScroll = new VScrollBar();
			vScroll.Visible = false;
			vScroll.Minimum = 0;
			vScroll.SmallChange = 1;
			vScroll.ValueChanged += new EventHandler(vScroll_ValueChanged);
			hScroll = new HScrollBar();
			hScroll.Visible = false;
			hScroll.Minimum = 0;
			hScroll.SmallChange = 10;
			hScroll.ValueChanged += new EventHandler(hScroll_ValueChanged);
			Controls.Add(vScroll);
			Controls.Add(hScroll);
			BackColor = SystemColors.Window;
		}

		#region Source

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IGridSource DataSource
		{
			get { return dataSource; }
			set
			{
				if (dataSource != null)
					dataSource.ListChanged -= new ListChangedEventHandler(source_ListChanged);
				dataSource = value;
				if (dataSource != null)
					dataSource.ListChanged += new ListChangedEventHandler(source_ListChanged);
				topRow = 0;
				focusRow = -1;
				hotRow = -1;
				anchorRow = -1;
				rowHeights.Clear();
				bool hadSelection = selection.Count > 0;
				selection.Clear();
				selectionSet.Clear();
				if (hadSelection)
					OnSelectionChanged();
				CheckAutoSelect();
				CheckCount();
				Invalidate();
			}
		}

		[Browsable(false)]
		public IGridSource View
		{
			get { return dataSource; }
		}

		public int GetRowCount()
		{
			return dataSource == null ? 0 : dataSource.Count;
		}

		private void source_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < dataSource.Count)
				rowHeights.Remove(dataSource.ItemAt(e.NewIndex));
			else if (e.ListChangedType != ListChangedType.ItemAdded)
				rowHeights.Clear();
			if (e.ListChangedType == ListChangedType.ItemAdded && e.NewIndex >= 0 && e.NewIndex < dataSource.Count)
			{
				LastRowInserted = dataSource.ItemAt(e.NewIndex);
				if (SelectNextInsert)
				{
					SelectNextInsert = false;
					ClearSelection();
					AddSelection(LastRowInserted, true);
					focusRow = e.NewIndex;
				}
			}
			if (e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.Reset)
				DropMissingSelections();
			if (topRow >= GetRowCount())
				topRow = Math.Max(0, GetRowCount() - 1);
			if (focusRow >= GetRowCount())
				focusRow = GetRowCount() - 1;
			CheckAutoSelect();
			CheckCount();
			Invalidate();
		}

		private void DropMissingSelections()
		{
			if (selection.Count == 0)
				return;
			Hashtable present = new Hashtable();
			foreach (DataRow row in dataSource.Iterator)
				present[row] = row;
			bool changed = false;
			foreach (DataRow row in new ArrayList(selection))
			{
				if (!present.Contains(row))
				{
					selection.Remove(row);
					selectionSet.Remove(row);
					changed = true;
				}
			}
			if (changed)
				OnSelectionChanged();
		}

		private void CheckAutoSelect()
		{
			if (AutoSelect && selection.Count == 0 && GetRowCount() > 0)
				AddSelection(dataSource.ItemAt(0), false);
		}

		private void CheckCount()
		{
			int count = GetRowCount();
			if (count != lastCount)
			{
				lastCount = count;
				if (CountChanged != null)
					CountChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Position of row in the source, or -1.
		/// </summary>
		public int FindRow(DataRow row)
		{
			if (dataSource == null || row == null)
				return -1;
			int i = 0;
			foreach (DataRow r in dataSource.Iterator)
			{
				if (r == row)
					return i;
				i++;
			}
			return -1;
		}

		#endregion

		#region Selection

		[Browsable(false)]
		public DataRow SelectedItem
		{
			get { return FirstSelection; }
		}

		[Browsable(false)]
		public DataRow FirstSelection
		{
			get { return selection.Count == 0 ? null : (DataRow)selection[0]; }
		}

		/// <summary>
		/// The selected rows in the order they were selected.
		/// </summary>
		[Browsable(false)]
		public ICollection SelectedItems
		{
			get { return new ArrayList(selection); }
		}

		public bool IsSelected(DataRow row)
		{
			return row != null && selectionSet.Contains(row);
		}

		public void ClearSelection()
		{
			if (selection.Count == 0)
				return;
			selection.Clear();
			selectionSet.Clear();
			OnSelectionChanged();
			Invalidate();
		}

		/// <summary>
		/// Adds row to the selection; show also scrolls it into view.
		/// </summary>
		public void AddSelection(DataRow row, bool show)
		{
			if (row == null)
				return;
			if (!selectionSet.Contains(row))
			{
				selection.Add(row);
				selectionSet[row] = row;
				OnSelectionChanged();
			}
			if (show)
			{
				int index = FindRow(row);
				if (index != -1)
					ShowRow(index);
			}
			Invalidate();
		}

		private void RemoveSelection(DataRow row)
		{
			if (!selectionSet.Contains(row))
				return;
			selection.Remove(row);
			selectionSet.Remove(row);
			OnSelectionChanged();
		}

		protected virtual void OnSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		public void SetFocusRow(int index)
		{
			focusRow = index;
			Invalidate();
		}

		#endregion

		#region Geometry

		public int FooterSize
		{
			get { return footerSize; }
			set { footerSize = value; Invalidate(); }
		}

		/// <summary>
		/// Width the rows are laid out to when the list is narrower; -1 lays rows to the list.
		/// </summary>
		public int XExtent
		{
			get { return xExtent; }
			set { xExtent = value; rowHeights.Clear(); Invalidate(); }
		}

		private int VisibleWidth
		{
			get { return ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0); }
		}

		public int GetActualWidth()
		{
			int w = VisibleWidth;
			if (xExtent > w)
				w = xExtent;
			return Math.Max(0, w);
		}

		/// <summary>
		/// Height of the row area; footer true counts the footer strip in.
		/// </summary>
		public int GetActualHeight(bool footer)
		{
			int h = ClientSize.Height - (hScroll.Visible ? hScroll.Height : 0);
			if (!footer)
				h -= footerSize;
			return Math.Max(0, h);
		}

		/// <summary>
		/// Horizontal shift of the rows, 0 or negative while scrolled right.
		/// </summary>
		public int GetXOffset()
		{
			return hScroll.Visible ? -hScroll.Value : 0;
		}

		public void AddFooterControl(Control ctl)
		{
			Controls.Add(ctl);
		}

		private int MeasureRow(Graphics gx, int index, int width)
		{
			MeasureItemEventArgs e = new MeasureItemEventArgs(gx, index, Font.Height + 2);
			e.ItemWidth = width;
			if (MeasureItem != null)
				MeasureItem(this, e);
			return Math.Max(1, e.ItemHeight);
		}

		private int RowHeight(Graphics gx, int index)
		{
			int width = GetActualWidth();
			if (width != measuredWidth)
			{
				rowHeights.Clear();
				measuredWidth = width;
			}
			DataRow row = dataSource.ItemAt(index);
			object h = row == null ? null : rowHeights[row];
			if (h != null)
				return (int)h;
			int height = MeasureRow(gx, index, width);
			if (row != null)
				rowHeights[row] = height;
			return height;
		}

		/// <summary>
		/// Top of the row in client coordinates; rows above the first shown have negative tops.
		/// </summary>
		private int RowTop(Graphics gx, int index)
		{
			int top = 0;
			if (index >= topRow)
			{
				for (int i = topRow; i < index; i++)
					top += RowHeight(gx, i);
			}
			else
			{
				for (int i = index; i < topRow; i++)
					top -= RowHeight(gx, i);
			}
			return top;
		}

		private int IndexAtY(Graphics gx, int y, ref int top)
		{
			if (dataSource == null || y < 0 || y >= GetActualHeight(false))
				return -1;
			int t = 0;
			int count = dataSource.Count;
			for (int i = topRow; i < count; i++)
			{
				int h = RowHeight(gx, i);
				if (y >= t && y < t + h)
				{
					top = t;
					return i;
				}
				t += h;
				if (t > y)
					break;
			}
			return -1;
		}

		/// <summary>
		/// x is in row coordinates (after GetXOffset is taken off). outside is set when the point
		/// is on no row or beyond the row width; the index is -1 when on no row.
		/// </summary>
		public int HitTest(Graphics gx, int x, int y, ref bool outside)
		{
			int top = 0;
			int index = IndexAtY(gx, y, ref top);
			outside = index == -1 || x < 0 || x >= GetActualWidth();
			return index;
		}

		public DataRow FindRowAtY(int y, ref int top)
		{
			Graphics gx = CreateGraphics();
			try
			{
				int index = IndexAtY(gx, y, ref top);
				return index == -1 ? null : dataSource.ItemAt(index);
			}
			finally
			{
				gx.Dispose();
			}
		}

		/// <summary>
		/// Returns whether the row shows at least partly; top, height and index are set for any
		/// row of the source.
		/// </summary>
		public bool GetRowLocation(DataRow row, ref int top, ref int height, ref int index)
		{
			index = FindRow(row);
			if (index == -1)
				return false;
			Graphics gx = CreateGraphics();
			try
			{
				top = RowTop(gx, index);
				height = RowHeight(gx, index);
			}
			finally
			{
				gx.Dispose();
			}
			return top + height > 0 && top < GetActualHeight(false);
		}

		public void InvalidateRow(DataRow row, bool sizeChange)
		{
			if (row != null && sizeChange)
				rowHeights.Remove(row);
			Invalidate();
		}

		#endregion

		#region Scrolling

		/// <summary>
		/// Scrolls the least needed for the row to show whole (or, when taller than the list, to
		/// start at the top).
		/// </summary>
		public void ShowRow(int index)
		{
			if (dataSource == null || index < 0 || index >= dataSource.Count)
				return;
			Graphics gx = CreateGraphics();
			try
			{
				if (index < topRow)
					topRow = index;
				else
				{
					int area = GetActualHeight(false);
					while (topRow < index && RowTop(gx, index) + RowHeight(gx, index) > area)
						topRow++;
				}
				UpdateScrollBars(gx);
			}
			finally
			{
				gx.Dispose();
			}
			Invalidate();
		}

		private void SetTopRow(int index)
		{
			int max = Math.Max(0, GetRowCount() - 1);
			if (index > max)
				index = max;
			if (index < 0)
				index = 0;
			if (index == topRow)
				return;
			topRow = index;
			Invalidate();
		}

		/// <summary>
		/// While dragging, a point within a few pixels of the top or bottom edge scrolls one row.
		/// </summary>
		public void DragScroll(Point pt)
		{
			int edge = 8;
			if (pt.Y >= 0 && pt.Y < edge)
				SetTopRow(topRow - 1);
			else if (pt.Y > GetActualHeight(false) - edge && pt.Y <= GetActualHeight(false))
				SetTopRow(topRow + 1);
		}

		private void vScroll_ValueChanged(object sender, EventArgs e)
		{
			SetTopRow(vScroll.Value);
		}

		private void hScroll_ValueChanged(object sender, EventArgs e)
		{
			if (HScrollBarValueChanged != null)
				HScrollBarValueChanged(this, hScroll.Value);
			Invalidate();
		}

		/// <summary>
		/// The vertical bar shows while rows lie above the first shown or do not all fit below it;
		/// the horizontal bar while XExtent is wider than the list.
		/// </summary>
		private void UpdateScrollBars(Graphics gx)
		{
			int count = GetRowCount();
			int area = GetActualHeight(false);
			int used = 0;
			int fit = 0;
			for (int i = topRow; i < count && used <= area; i++)
			{
				used += RowHeight(gx, i);
				if (used <= area)
					fit++;
			}
			bool needV = topRow > 0 || used > area;
			if (needV != vScroll.Visible)
			{
				vScroll.Visible = needV;
				rowHeights.Clear();
				if (ScrollBarVisibleChanged != null)
					ScrollBarVisibleChanged(this, needV);
				if (LayoutChanged != null)
					LayoutChanged(this, EventArgs.Empty);
			}
			bool needH = xExtent > 0 && xExtent > VisibleWidth;
			if (needH != hScroll.Visible)
			{
				hScroll.Visible = needH;
				if (!needH)
					hScroll.Value = 0;
				if (LayoutChanged != null)
					LayoutChanged(this, EventArgs.Empty);
			}
			int hh = hScroll.Visible ? hScroll.Height : 0;
			vScroll.SetBounds(ClientSize.Width - vScroll.Width, 0, vScroll.Width, Math.Max(0, ClientSize.Height - hh));
			hScroll.SetBounds(0, ClientSize.Height - hScroll.Height, VisibleWidth, hScroll.Height);
			if (vScroll.Visible)
			{
				vScroll.LargeChange = Math.Max(1, fit);
				vScroll.Maximum = Math.Max(0, count - 1) + vScroll.LargeChange - 1;
				if (vScroll.Value != topRow)
					vScroll.Value = Math.Min(topRow, vScroll.Maximum);
			}
			if (hScroll.Visible)
			{
				hScroll.LargeChange = Math.Max(1, VisibleWidth);
				hScroll.Maximum = xExtent - 1;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (vScroll == null)
				return;
			Graphics gx = CreateGraphics();
			try
			{
				UpdateScrollBars(gx);
			}
			finally
			{
				gx.Dispose();
			}
			Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			SetTopRow(topRow - e.Delta / 120 * 3);
		}

		#endregion

		#region Drag hints

		/// <summary>
		/// The row under the point, or null when the point is below the last row.
		/// </summary>
		public DataRow GetDragOverHintRow(int x, int y)
		{
			int top = 0;
			return FindRowAtY(y, ref top);
		}

		/// <summary>
		/// Records where a drop at the point would go: the row under it, whether the point is in
		/// the row's upper half, and the rows either side. Below the last row the drop goes after
		/// it.
		/// </summary>
		public void ShowDragOverHint(int x, int y)
		{
			if (dataSource == null)
				return;
			Graphics gx = CreateGraphics();
			try
			{
				int top = 0;
				int index = IndexAtY(gx, y, ref top);
				if (index == -1)
				{
					DragOverRow = null;
					DragOverRowTopBottom = false;
					DragOverRowAbove = dataSource.Count > 0 ? dataSource.ItemAt(dataSource.Count - 1) : null;
					DragOverRowBelow = null;
				}
				else
				{
					DragOverRow = dataSource.ItemAt(index);
					DragOverRowTopBottom = (y - top) < RowHeight(gx, index) / 2;
					DragOverRowAbove = index > 0 ? dataSource.ItemAt(index - 1) : null;
					DragOverRowBelow = index < dataSource.Count - 1 ? dataSource.ItemAt(index + 1) : null;
				}
			}
			finally
			{
				gx.Dispose();
			}
			dragHintShown = true;
			Invalidate();
		}

		public void RemoveDragOverHint()
		{
			dragHintShown = false;
			DragOverRow = null;
			DragOverRowAbove = null;
			DragOverRowBelow = null;
			DragOverRowTopBottom = false;
			Invalidate();
		}

		#endregion

		#region Watermark

		public bool ShowWatermark
		{
			get { return showWatermark; }
			set { showWatermark = value; Invalidate(); }
		}

		/// <summary>
		/// An image file drawn at the bottom right of the list, behind the rows.
		/// </summary>
		public string WatermarkBitmapFile
		{
			get { return watermarkFile; }
			set
			{
				watermarkFile = value;
				if (watermark != null)
					watermark.Dispose();
				watermark = (value == null || !System.IO.File.Exists(value)) ? null : Image.FromFile(value);
				Invalidate();
			}
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			if (!FirstPaintProcessed)
			{
				FirstPaintProcessed = true;
				if (FirstPaint != null)
					FirstPaint(this, EventArgs.Empty);
			}
			Graphics gx = e.Graphics;
			UpdateScrollBars(gx);
			SolidBrush back = new SolidBrush(BackColor);
			gx.FillRectangle(back, ClientRectangle);
			back.Dispose();
			int area = GetActualHeight(false);
			if (showWatermark && watermark != null)
				gx.DrawImage(watermark, VisibleWidth - watermark.Width, area - watermark.Height, watermark.Width, watermark.Height);
			if (dataSource == null)
				return;
			gx.SetClip(new Rectangle(0, 0, VisibleWidth, area));
			int top = 0;
			int width = GetActualWidth();
			int count = dataSource.Count;
			for (int i = topRow; i < count && top < area; i++)
			{
				int h = RowHeight(gx, i);
				Rectangle bounds = new Rectangle(0, top, width, h);
				if (e.ClipRectangle.IntersectsWith(new Rectangle(0, top, VisibleWidth, h)))
				{
					DrawItemState state = DrawItemState.None;
					if (IsSelected(dataSource.ItemAt(i)))
						state |= DrawItemState.Selected;
					if (i == focusRow && Focused)
						state |= DrawItemState.Focus;
					if (HotTrack && i == hotRow)
						state |= DrawItemState.HotLight;
					if (DrawItem != null)
						DrawItem(this, new DrawItemEventArgs(gx, Font, bounds, i, state, ForeColor, BackColor));
					if (dragHintShown && DragOverRow != null && dataSource.ItemAt(i) == DragOverRow)
					{
						int y = DragOverRowTopBottom ? top : top + h - 1;
						gx.DrawLine(SystemPens.Highlight, 0, y, VisibleWidth, y);
					}
				}
				top += h;
			}
			if (dragHintShown && DragOverRow == null && DragOverRowAbove != null)
				gx.DrawLine(SystemPens.Highlight, 0, top - 1, VisibleWidth, top - 1);
			gx.ResetClip();
		}

		/// <summary>
		/// Prints rows from firstRow down the clip rectangle, each measured and drawn by the owner
		/// with the Grayed state as the printing mark. Rows the check refuses are left out. Returns
		/// the last row printed, or -1 when the last row of the source is done.
		/// </summary>
		public int PrintRows(Graphics gx, int firstRow, Rectangle clip, ICheckRow check)
		{
			if (dataSource == null)
				return -1;
			int top = clip.Top;
			int count = dataSource.Count;
			int lastPrinted = firstRow - 1;
			for (int i = firstRow; i < count; i++)
			{
				if (check != null && !check.IsValid(dataSource.ItemAt(i)))
				{
					lastPrinted = i;
					continue;
				}
				int h = MeasureRow(gx, i, clip.Width);
				// A row that does not fit goes to the next page, unless it is the first on this one.
				if (top + h > clip.Bottom && top != clip.Top)
					return lastPrinted;
				if (DrawItem != null)
					DrawItem(this, new DrawItemEventArgs(gx, Font, new Rectangle(clip.Left, top, clip.Width, h), i, DrawItemState.Grayed, Color.Black, Color.White));
				top += h;
				lastPrinted = i;
			}
			return -1;
		}

		#endregion

		#region Mouse and keys

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			if (dataSource != null && e.Y < GetActualHeight(false))
			{
				Graphics gx = CreateGraphics();
				int top = 0;
				int index = IndexAtY(gx, e.Y, ref top);
				gx.Dispose();
				if (index != -1)
				{
					DataRow row = dataSource.ItemAt(index);
					if ((ModifierKeys & Keys.Control) == Keys.Control)
					{
						if (IsSelected(row))
							RemoveSelection(row);
						else
							AddSelection(row, false);
						anchorRow = index;
					}
					else if ((ModifierKeys & Keys.Shift) == Keys.Shift && anchorRow != -1)
						SelectRange(anchorRow, index);
					else if (!(e.Button == MouseButtons.Right && IsSelected(row)))
					{
						SelectOnly(row);
						anchorRow = index;
					}
					focusRow = index;
					Invalidate();
				}
			}
			base.OnMouseDown(e);
		}

		private void SelectOnly(DataRow row)
		{
			if (selection.Count == 1 && selection[0] == row)
				return;
			selection.Clear();
			selectionSet.Clear();
			selection.Add(row);
			selectionSet[row] = row;
			OnSelectionChanged();
		}

		private void SelectRange(int from, int to)
		{
			selection.Clear();
			selectionSet.Clear();
			int step = from <= to ? 1 : -1;
			for (int i = from; i != to + step; i += step)
			{
				DataRow row = dataSource.ItemAt(i);
				selection.Add(row);
				selectionSet[row] = row;
			}
			OnSelectionChanged();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (HotTrack && dataSource != null)
			{
				Graphics gx = CreateGraphics();
				int top = 0;
				int index = IndexAtY(gx, e.Y, ref top);
				gx.Dispose();
				if (index != hotRow)
				{
					hotRow = index;
					Invalidate();
				}
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (hotRow != -1)
			{
				hotRow = -1;
				Invalidate();
			}
			base.OnMouseLeave(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>
		/// Up, Down, PageUp, PageDown, Home and End move the focus row and select it; Right and
		/// Left ask the owner to expand or collapse the selection.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || dataSource == null)
				return;
			int count = dataSource.Count;
			int target = focusRow;
			switch (e.KeyCode)
			{
				case Keys.Up: target = focusRow - 1; break;
				case Keys.Down: target = focusRow + 1; break;
				case Keys.PageUp: target = focusRow - Math.Max(1, vScroll.LargeChange); break;
				case Keys.PageDown: target = focusRow + Math.Max(1, vScroll.LargeChange); break;
				case Keys.Home: target = 0; break;
				case Keys.End: target = count - 1; break;
				case Keys.Right:
					if (ExpandSelection != null)
						ExpandSelection(this, EventArgs.Empty);
					return;
				case Keys.Left:
					if (CollapseSelection != null)
						CollapseSelection(this, EventArgs.Empty);
					return;
				default:
					return;
			}
			if (count == 0)
				return;
			target = Math.Max(0, Math.Min(count - 1, target));
			DataRow row = dataSource.ItemAt(target);
			if (e.Shift && anchorRow != -1)
				SelectRange(anchorRow, target);
			else
			{
				SelectOnly(row);
				anchorRow = target;
			}
			focusRow = target;
			ShowRow(target);
			e.Handled = true;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (dataSource != null)
					dataSource.ListChanged -= new ListChangedEventHandler(source_ListChanged);
				if (watermark != null)
					watermark.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
