/*
 * Holds one laid-out cell of a displayed row: its source DataRow, cell definition, formatted text,
 * look, layout and on-screen rectangle.
 */
using System.Data;
using System.Drawing;
using calrora.Grid.Cells;

namespace calrora.Grid
{
	/// <summary>
	/// Summary description for DisplayCell.
	/// </summary>
	public class DisplayCell
	{
		public DataRow RowSource = null;
		public BasicCell Cell = null;
		public string Value = null;
		public BasicLook Look = null;
		public DisplayManager.CellLayout Layout = null;

		public Rectangle Location = Rectangle.Empty;

		public DisplayCell()
		{
        }
    }
}
