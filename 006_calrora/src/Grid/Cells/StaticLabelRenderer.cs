using System;
using System.Drawing;

namespace calrora.Grid.Cells
{
    /// <summary>
    /// A simple look to show a static piece of the grid.
    /// </summary>
    [Serializable]
    public class StaticLabelRenderer : BasicRenderer
    {
        /// <summary>
        /// Both Draw and GetNaturalSize read this font, so it must be set before either is called;
        /// the parameterless constructor leaves it null.
        /// </summary>
        private Font font;

        /// <summary>
        /// The string we drawn
        /// </summary>
        public string Text;

        /// <summary>
        /// Brush used to draw the text
        /// </summary>
        public Brush TextBrush;

        /// <summary>
        /// Background brush. Draw this before the text.
        /// </summary>
        public Brush BackgroundBrush;

        /// <summary>
        /// Pen used to draw borders. Ignored if null.
        /// </summary>
        public Pen BorderPen;

        /// <summary>
        /// Constructs an renderer
        /// </summary>
        public StaticLabelRenderer()
        {
            Init();
        }

        /// <summary>
        /// Init the lasbel
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="font">Font to use</param>
        /// <param name="textBrush">Brush to draw with</param>
        /// <param name="background">Background brush, null to be transparent</param>
        /// <param name="borderPen">Pen to draw frame with, null to be transparent</param>
        public StaticLabelRenderer(string text, Font font, Brush textBrush, Brush background, Pen borderPen)
        {
            this.Text = text;
            this.TextBrush = textBrush;
            this.BackgroundBrush = background;
            this.BorderPen = borderPen;
            this.font = font;
            Init();
        }

        private void Init()
        {
            SupportsInteraction = true;
            ActionOnMouseDown = true;
        }




        /// <summary>
        /// Handles mouse down event
        /// </summary>
        /// <param name="look">The look responsible for rendering</param>
        public override bool MouseDown(BasicLook look, int x, int y, int width, int height)
        {
            // Returning true reports the press as handled, even though the label has no state to
            // change.
            return true;
        }

        /// <summary>
        /// Handles mouse up event
        /// </summary>
        /// <param name="look">The look responsible for rendering</param>
        public override object MouseUp(BasicLook look, int x, int y, int width, int height)
        {
            return true;
        }

        /// <summary>
        /// Renders the cell.
        /// </summary>
        /// <param name="look"></param>
        /// <param name="location">The cell location.</param>
        public override void Draw(Graphics gx, BasicLook look, Rectangle location)
        {
            // The background is filled before the border so the fill does not cover the border
            // line.
            if (BackgroundBrush != null)
                gx.FillRectangle(BackgroundBrush, location);
            if (BorderPen != null)
                gx.DrawRectangle(BorderPen, location);
            // GetHeight() is in device-independent units and is truncated to whole pixels here, so
            // the centring can be off by up to a pixel.
            int fontHeight = (int)this.font.GetHeight();
            // The text box starts 2px in from the left edge and is centred vertically: e.g. a
            // 40px-tall cell at Top 100 with a 14px font gives Y = 20 - 7 + 100 = 113. The extra
            // 10px of height keeps descenders from being clipped.
            Rectangle r = new Rectangle(location.Left + 2, location.Height / 2 - fontHeight / 2 + location.Top, location.Width, fontHeight + 10);
            gx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            gx.DrawString(Text, font, TextBrush, r, StringFormat.GenericDefault);
        }

        /// <summary>
        /// Calculates the preferred size for the cell.
        /// </summary>
        /// <param name="look">The look responsible for rendering</param>
        /// <param name="gridSize">Size of grid in columns/rows</param>
        public override Size GetNaturalSize(Graphics gx, BasicLook look, Size gridSize)
        {
            // The width is capped at gridSize.Width, and text wider than that wraps; only the
            // measured width is used, not the wrapped height.
            SizeF f = gx.MeasureString(Text, font, gridSize.Width, StringFormat.GenericDefault);
            int height = font.Height;
            // The natural height is never less than the small icon height plus 2, so label rows
            // line up with rows that show icons.
            if (height < GxUtils.Instance.SmallIconSize.Height + 2)
            {
                height = GxUtils.Instance.SmallIconSize.Height + 2;
            }
            Size result = new System.Drawing.Size((int)f.Width, height);
            return result;
        }


    }
}
