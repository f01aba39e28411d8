/*
 * Renders QR module data as a square bitmap. One dark square of pixelsPerModule pixels is drawn
 * per set module, on a light background, with an optional quiet-zone margin of 4 modules. The icon
 * overload first draws the plain code the same way. It then paints a light patch in the centre and
 * draws the icon, scaled, over that patch. Dispose only drops the reference to the module data.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ObleRen.QR
{
    /// <summary>
    /// Draws a QRCodeData as a bitmap, each module a square of pixelsPerModule pixels, with a
    /// quiet zone of 4 modules when asked.
    /// </summary>
    public class QRCode : AbstractQRCode<Bitmap>, IDisposable
    {
        public QRCode(QRCodeData data) : base(data)
        {
        }

        public override Bitmap GetGraphic(int pixelsPerModule)
        {
            // Black on white with the quiet zone, the same as calling the full overload with those
            // defaults.
            return GetGraphic(pixelsPerModule, Color.Black, Color.White, true);
        }

        public Bitmap GetGraphic(int pixelsPerModule, Color darkColor, Color lightColor, bool drawQuietZones = true)
        {
            int quiet = drawQuietZones ? 4 : 0;
            int modules = QrCodeData.ModuleMatrix.Count;
            // The side length in pixels, e.g. 21 modules, a quiet zone of 4 and 10 pixels per
            // module give (21 + 8) * 10 = 290.
            int size = (modules + 2 * quiet) * pixelsPerModule;
            Bitmap bmp = new Bitmap(size, size);
            using (Graphics gfx = Graphics.FromImage(bmp))
            using (SolidBrush light = new SolidBrush(lightColor))
            using (SolidBrush dark = new SolidBrush(darkColor))
            {
                // The whole image is filled light first, so the loop below only has to paint the
                // dark modules.
                gfx.FillRectangle(light, 0, 0, size, size);
                for (int y = 0; y < modules; y++)
                    for (int x = 0; x < modules; x++)
                        if (QrCodeData.ModuleMatrix[y][x])
                            gfx.FillRectangle(dark, (x + quiet) * pixelsPerModule, (y + quiet) * pixelsPerModule, pixelsPerModule, pixelsPerModule);
            }
            return bmp;
        }

        /// <summary>
        /// As above, with icon drawn in the centre at iconSizePercent of the width on a light
        /// border of iconBorderWidth pixels.
        /// </summary>
        public Bitmap GetGraphic(int pixelsPerModule, Color darkColor, Color lightColor, Bitmap icon, int iconSizePercent = 15, int iconBorderWidth = 6, bool drawQuietZones = true)
        {
            Bitmap bmp = GetGraphic(pixelsPerModule, darkColor, lightColor, drawQuietZones);
            // A null icon or a percentage outside 1..100 leaves the plain code unchanged.
            if (icon == null || iconSizePercent <= 0 || iconSizePercent > 100)
                return bmp;
            float width = bmp.Width * iconSizePercent / 100f;
            // The icon keeps its aspect ratio, e.g. a 290 pixel code at 15% gives a width of 43.5,
            // and a 100x50 icon then gets a height of 21.75.
            float height = width * icon.Height / icon.Width;
            float x = (bmp.Width - width) / 2, y = (bmp.Height - height) / 2;
            using (Graphics gfx = Graphics.FromImage(bmp))
            using (SolidBrush light = new SolidBrush(lightColor))
            {
                gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // The light patch extends iconBorderWidth pixels beyond the icon on every side.
                gfx.FillRectangle(light, x - iconBorderWidth, y - iconBorderWidth, width + 2 * iconBorderWidth, height + 2 * iconBorderWidth);
                gfx.DrawImage(icon, x, y, width, height);
            }
            return bmp;
        }

        public void Dispose()
        {
            // Only the data reference is cleared; the bitmaps already returned belong to the
            // caller.
            QrCodeData = null;
        }
    }
}
