/*
 * Draws a separator line across the middle of a cell, inset 16 px at each end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using AppSharp.XAML;

namespace calrora.Grid.Cells
{
	[Serializable]
	public class LineRenderer : BasicRenderer
	{
		public string ID = "Line";
		public LineRenderer() { }
		public LineRenderer(bool horizVert)
		{
		}
		//--
		public override void Draw(Graphics gx, BasicLook look, Rectangle location)
		{
			Brush br = (Brush)look.GetSetting(eBasicLookSettings.blsTextBrush);
			Pen pen = new Pen(SystemBrushes.ControlDark, 1);
			// Shrinking by half the height from both sides moves Y to the middle: a 10 px cell at
			// Y 0 ends with Y 5.
			location.Inflate(0, -(location.Height / 2));
			const int inflate = 16;
			gx.DrawLine(pen, location.X + inflate, location.Y, location.Right - inflate, location.Y);
			pen.Dispose();
		}
		public override Size GetNaturalSize(Graphics gx, BasicLook look, Size gridSize)
		{
			return new Size(gridSize.Width - 50, 4);
		}

	}
}
