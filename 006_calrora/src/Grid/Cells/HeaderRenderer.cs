/*
 * Draws a grid header cell: a tinted or, when printing, gray background, a border, and either the
 * look's text or its icon.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using AppSharp.XAML;

namespace calrora.Grid.Cells
{
	[Serializable]
	public class HeaderRenderer : BasicRenderer
	{
		Font font;
		public ImageLookup PicLookup;
		public HeaderRenderer()
		{
		}
		public HeaderRenderer(Font font, ImageLookup pics)
		{
			this.font = font;
			PicLookup = pics;
		}

		public override void Draw(Graphics gx, BasicLook look, Rectangle location) { Draw(gx, look, location, false); }
		/// <summary>
		/// The look must carry a font, since its height places the text. Growing the rectangle by 1
		/// makes the border overlap the neighbouring cells' edges. The text box starts 4 px in and
		/// is centered vertically: for a 20 px cell from the inflated top and a 14 px font it
		/// starts 3 px down. An icon, when set, is drawn there instead of text.
		/// </summary>
		public override void Draw(Graphics gx, BasicLook look, Rectangle location, bool forPrinter)
		{
			string str = (string)look.GetSetting(eBasicLookSettings.blsText);
			ImageReference ico = (ImageReference)look.GetSetting(eBasicLookSettings.blsIcon);
			Font f = (Font)look.GetSetting(eBasicLookSettings.blsFont);
			int height = (int)f.GetHeight();
			location.Inflate(1, 1);
			Color html = Colors.ColorUtil.CalculateColor(Color.White, GxUtils.Instance.ThemeBackColor, 50);
			if (forPrinter) gx.FillRectangle(Brushes.Gainsboro, location);
			else GxUtils.Instance.FillGradientVert(gx, html, html, location, location);
			Rectangle loc2 = new Rectangle(location.Left + 4, location.Height / 2 - height / 2 + location.Top, location.Width, height + 10);
			gx.DrawRectangle(SystemPens.ControlDark, location);
			if (ico == null) {
				Brush Text = (Brush)look.GetSetting(eBasicLookSettings.blsTextBrush);
				if (Text == null) Text = SystemBrushes.ControlText;
				gx.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
				gx.DrawString(str, f, Text, loc2, StringFormat.GenericDefault);
			}
			else {
				ico.PicLookup = PicLookup;
				ico.Draw(gx, loc2.X, loc2.Y);
			}
		}

		//--
		public override Size GetNaturalSize(Graphics gx, BasicLook look, Size gridSize)
		{
			string str = (string)look.GetSetting(eBasicLookSettings.blsText);
			SizeF size = gx.MeasureString(str, font, gridSize.Width, StringFormat.GenericDefault);

			int height = font.Height;
			if (height < GxUtils.Instance.SmallIconSize.Height) height = GxUtils.Instance.SmallIconSize.Height;
			Size sz = new Size((int)size.Width, height);
			return sz;
		}

	}
}
