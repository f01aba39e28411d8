/*
 * Draws a gray preview of the look's text on a single line with line breaks replaced by spaces,
 * cut to at most MaxLines lines with an ellipsis. The default constructor leaves Font and Format
 * null, so Font must come from InitializeGraphics before use.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using AppSharp.XAML;

namespace calrora.Grid.Cells
{
	[Serializable]
	public class PreviewTextRenderer : BasicRenderer, IGraphicsInit
	{
		public string ID = "PreviewText";
		public int MaxLines = 2;
		Font Font;
		StringFormat Format;
		public PreviewTextRenderer() {}
		public PreviewTextRenderer(Font font, int maxLines)
		{
			MaxLines = maxLines;
			Font = font;
			Format = new StringFormat();
			Format.Trimming = StringTrimming.EllipsisCharacter;
			Format.LineAlignment = StringAlignment.Near;
			Format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces;
		}
		/// <summary>
		/// Each CR and LF becomes its own space, so "\r\n" turns into two spaces.
		/// </summary>
		private string Trim(string str)
		{
			if (str == null) return "";
			return str.Replace("\r", " ").Replace("\n", " ");
		}
		/// <summary>
		/// Line height comes from the renderer's own Font while the text is drawn in the look's
		/// font; with a 13 px Font and MaxLines 2 the box is capped at 26 px.
		/// </summary>
		public override void Draw(Graphics gx, BasicLook look, Rectangle location)
		{
			string str = (string)look.GetSetting(eBasicLookSettings.blsText);
			str = Trim(str);
			Font f = (Font)look.GetSetting(eBasicLookSettings.blsFont);
			int lineHeight = Font.Height;
			Rectangle loc2 = location;
			loc2.Height = loc2.Height;
			if (loc2.Height > lineHeight * MaxLines) loc2.Height = lineHeight * MaxLines;
			gx.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
			gx.DrawString(str, f, Brushes.DarkGray, loc2, Format);
		}
		public override Size GetNaturalSize(Graphics gx, BasicLook look, Size gridSize)
		{
			string str = Trim((string)look.GetSetting(eBasicLookSettings.blsText));
			SizeF size = gx.MeasureString(str, Font, gridSize.Width, Format);
			Size sz = new Size((int)size.Width, (int)size.Height);
			if (sz.Height > Font.Height * MaxLines) sz.Height = Font.Height * MaxLines;
			return sz;
		}

		public void InitializeGraphics(ImageLookup images, Font font) { Font = font; }
	}
}
