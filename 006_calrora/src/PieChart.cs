/*
 * Declares an abstract UserControl base whose only member is a protected constructor.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace calrora
{
	public abstract class PieChart : UserControl
	{
		protected PieChart()
		{
		}
	}
}
