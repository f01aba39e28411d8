/*
 * Text renderer that draws the look's text, font and brush with the inherited format, taking its
 * font from InitializeGraphics.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace calrora.Grid.Cells
{
	[Serializable]
	public class MultiLineTextRenderer : TextRenderer, IGraphicsInit
	{
		public MultiLineTextRenderer() : base(null, null, true)
		{
			Init();
		}

		public MultiLineTextRenderer(Font font, StringFormat format) : base(font, format, true)
		{
			Init();
		}
		private void Init()
		{
		}

		public override void Draw(Graphics gx, BasicLook look, Rectangle location)
		{
			gx.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
			gx.DrawString((string)look.GetSetting(eBasicLookSettings.blsText),
				(Font)look.GetSetting(eBasicLookSettings.blsFont),
				(Brush)look.GetSetting(eBasicLookSettings.blsTextBrush),
				(RectangleF)location,
				Format);
		}

		public void InitializeGraphics(ImageLookup images, Font font) { Font = font; }
	}
}
