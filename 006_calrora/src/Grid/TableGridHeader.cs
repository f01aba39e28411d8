using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using calrora.Grid.Cells;

namespace calrora.Grid
{
	/// <summary>
	/// Column header of a grid: one resizable cell per grid cell, after an indent cell that
	/// covers the tree lines. Cells without a column (the indent, an empty filler) have ID "".
	/// Dragging a cell edge raises CellSize with the TextHeaderCell, whose Width then holds the
	/// new header width.
	/// </summary>
	public class TableGridHeader : DisplayBarCtl
	{
		/// <summary>
		/// Width of the indent cell in pixels.
		/// </summary>
		public int Indent = 0;
		private ImageLookup PicLookup;

		public TableGridHeader()
		{
			this.Name = "TableGridHeader";
		}

		/// <summary>
		/// Header cells are as wide as their grid cells plus Padding. Right cells are given in
		/// left-to-right order; all centre cells but the last get their laid-out width, and the
		/// last one fills the space left.
		/// </summary>
		public void Init(ImageLookup picLookup, ArrayList leftCells, ArrayList centerCells, ArrayList rightCells)
		{
			PicLookup = picLookup;
			Clear();
			TextHeaderCell indent = new TextHeaderCell(null, PicLookup, Indent);
			indent.Resizable = false;
			indent.ShowToolTip = false;
			AddCell("", indent, eAlignment.aLeft);
			foreach (BasicCell cell in leftCells)
				AddCell(cell.ID, new TextHeaderCell(cell, PicLookup, cell.Width + TextHeaderCell.Padding), eAlignment.aLeft);
			for (int i = 0; i < centerCells.Count - 1; i++)
			{
				BasicCell cell = (BasicCell)centerCells[i];
				AddCell(cell.ID, new TextHeaderCell(cell, PicLookup, cell.Width + TextHeaderCell.Padding), eAlignment.aLeft);
			}
			if (centerCells.Count > 0)
			{
				BasicCell last = (BasicCell)centerCells[centerCells.Count - 1];
				TextHeaderCell center = new TextHeaderCell(last, PicLookup, -1);
				center.Resizable = false;
				AddCell(last.ID, center, eAlignment.aCenter);
			}
			else
			{
				TextHeaderCell filler = new TextHeaderCell(null, PicLookup, -1);
				filler.Resizable = false;
				filler.ShowToolTip = false;
				AddCell("", filler, eAlignment.aCenter);
			}
			for (int i = rightCells.Count - 1; i >= 0; i--)
			{
				BasicCell cell = (BasicCell)rightCells[i];
				AddCell(cell.ID, new TextHeaderCell(cell, PicLookup, cell.Width + TextHeaderCell.Padding), eAlignment.aRight);
			}
			Invalidate();
		}

		/// <summary>
		/// Keeps the right cells clear of the last outdent pixels, e.g. over a vertical scroll bar.
		/// </summary>
		public void SetOutDent(int outdent)
		{
			TrailingEdge = outdent;
			Invalidate();
		}

		public class TextHeaderCell : Cell
		{
			public const int Padding = 4;
			public BasicCell GridCell;
			public int Width;
			private ImageReference Image;

			public TextHeaderCell(BasicCell gridCell, ImageLookup picLookup, int width)
			{
				GridCell = gridCell;
				Width = width;
				Resizable = gridCell != null;
				if (gridCell != null)
				{
					ToolTipText = gridCell.Caption;
					if (picLookup != null && gridCell.ImageGroup != null && gridCell.ImageGroup != "")
						Image = picLookup.FindImage(gridCell.ImageGroup, gridCell.ImageItem, false);
				}
			}

			public override void MeasureItem(Graphics gx, Font ft, Rectangle rc, DisplayBarCtl.eOrientation orient, bool sideLabel, ref int cx, ref int cy)
			{
				cx = Width;
				cy = (int)gx.MeasureString("X", ft).Height;
			}

			public override void DrawItem(Graphics gx, Font ft, Rectangle rcOrig, Cell.eState state, DisplayBarCtl.eOrientation orient, bool sideLabel)
			{
				if (GridCell == null)
					return;
				Rectangle rc = rcOrig;
				rc.X += Padding / 2;
				rc.Width -= Padding;
				if (Image != null)
				{
					Image.Draw(gx, rc.X, rc.Y + (rc.Height - Image.Size) / 2);
					rc.X += Image.Size + 2;
					rc.Width -= Image.Size + 2;
				}
				if (rc.Width > 0)
				{
					StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
					sf.LineAlignment = StringAlignment.Center;
					sf.Trimming = StringTrimming.EllipsisCharacter;
					gx.DrawString(GridCell.Caption, ft, SystemBrushes.ControlText, rc, sf);
				}
				gx.DrawLine(SystemPens.ControlDark, rcOrig.Right - 1, rcOrig.Top + 2, rcOrig.Right - 1, rcOrig.Bottom - 2);
			}

			public override bool SetNewSize(int newWidth)
			{
				if (GridCell == null)
					return false;
				Width = newWidth;
				return true;
			}

			public override int GetSize()
			{
				return Width;
			}
		}
	}
}
