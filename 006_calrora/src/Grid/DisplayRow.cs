/*
 * Holds one displayed row with its cells and selection state, and works out where the row sits
 * from the extent of its cells and the previous row.
 */
using System.Collections;
using System.Data;
using System.Drawing;
using calrora.Grid.Cells;

namespace calrora.Grid
{
	/// <summary>
	/// Summary description for DisplayRow.
	/// </summary>
	public class DisplayRow
	{
		public DisplayCell Background = null;
		public DisplayManager Owner = null;
		public ArrayList Cells = new ArrayList();
        public DataRow RowSource = null;
		public bool Selected = false;
		public Rectangle BoundingRect = Rectangle.Empty;
		public Color DefaultBackColor = SystemColors.Window;

		/// <summary>
		/// Size is the furthest cell Right and Bottom plus feather, capped at the grid size. For
		/// example, cells ending at 120 and 30 with a feather of 4 give 124x34. The row then
		/// follows lastRow along x when horizVert is true, otherwise along y, and goes before it
		/// when Owner.Backwards is set. The first row starts at the owner's initial offset, shifted
		/// back by its own size plus feather when backwards.
		/// </summary>
		public void CalculateBoundingRect(Size gridSize, int feather, DisplayRow lastRow, int xOffset, int yOffset, bool horizVert, bool backwards)
		{
			int x = xOffset + Owner.InitialX;
			int y = yOffset + Owner.InitialY;
			int width = 0;
			int height = 0;

			foreach(DisplayCell dc in Cells)
			{
				if (dc.Location.Right > width) 
					width = dc.Location.Right + feather;

				if (dc.Location.Bottom > height)
					height = dc.Location.Bottom + feather;

				if (width > gridSize.Width)
					width = gridSize.Width;

				if (height > gridSize.Height)
					height = gridSize.Height;
			}
			if (lastRow != null)
			{
				if (horizVert)
				{
					if (!Owner.Backwards)
						x = lastRow.BoundingRect.Right + feather;
					else
						x = lastRow.BoundingRect.Left - width - feather;
				}
				else
				{
					if (!Owner.Backwards)
						y = lastRow.BoundingRect.Bottom + feather;
					else
						y = lastRow.BoundingRect.Top - height - feather;
				}
			}
			else
			{
				if (Owner.Backwards)
				{
					if (horizVert)
						x = x - width - feather;
					else
						y = y - height - feather;
				}
			}


			BoundingRect = new Rectangle(x,y,width,height);
		}
    }
}
