/*
 * Fills a thin separator strip with the control color on screen or light gray when printing; the
 * stored font and image lookup are not used in drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using AppSharp.XAML;

namespace calrora.Grid.Cells
{
	[Serializable]
	public class VerticalSeparatorRenderer : BasicRenderer
	{
		Font font;
		public ImageLookup PicLookup;
		public VerticalSeparatorRenderer()
		{
		}
		public VerticalSeparatorRenderer(Font font, ImageLookup pics)
		{
			this.font = font;
			PicLookup = pics;
		}

		public override void Draw(Graphics gx, BasicLook look, Rectangle location) { Draw(gx, look, location, false); }
		public override void Draw(Graphics gx, BasicLook look, Rectangle location, bool forPrinter)
		{
			if (forPrinter) gx.FillRectangle(Brushes.Gainsboro, location);
			else gx.FillRectangle(SystemBrushes.Control, location);
		}

		//--
		public override Size GetNaturalSize(Graphics gx, BasicLook look, Size gridSize)
		{
			Size sz = new Size(gridSize.Width, 3);
			return sz;
		}

	}
}
