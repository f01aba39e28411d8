/*
 * A panel that can take focus and paints itself, double buffered and entirely within the paint
 * message, to avoid flicker.
 */
using System.Windows.Forms;

using calrora;

namespace ControlLib
{
	/// <summary>
	/// Summary description for DiagramPanelCtl.
	/// </summary>
	public class DiagramPanelCtl : System.Windows.Forms.Panel
	{
		public DiagramPanelCtl()
		{
			SetStyle(ControlStyles.Selectable,true);
			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
		}
	}
}
