/*
 * Renders QR code data to an image and returns that image as a Base64 string. The single-argument
 * override uses black on white, quiet zones and PNG. The hex-colour overload converts its strings
 * and forwards. Both Color overloads ask the shared QRCode renderer for a Bitmap and pass it to
 * BitmapToBase64.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ObleRen.QR
{
    /*
     * Use this class to return the QR Code as a Base64 encoded string.
     * The resulting Base64 string can then be assigned directly to the src tag of an html img control.
     * This means you don’t actually need to reference an image on the server, or have to output an image.
     */
    public class Base64QRCode : AbstractQRCode<string>, IDisposable
    {
        /// <summary>
        /// Built in the constructor from the same data given to the base, and reused by every
        /// overload that draws.
        /// </summary>
        private QRCode qr;

        public enum ImageType : int
        {
            Gif = 0,
            Jpeg = 1,
            Png = 2,
        };

        public Base64QRCode(QRCodeData data) : base(data) 
        { 
            qr = new QRCode(data);
        }

        public override string GetGraphic(int pixelsPerModule)
        {
            return GetGraphic(pixelsPerModule, Color.Black, Color.White, true, ImageType.Png);
        }

        public string GetGraphic(int pixelsPerModule, string darkColorHtmlHex, string lightColorHtmlHex, bool drawQuietZones = true, ImageType imgType = ImageType.Png)
        {
            // Accepts HTML colour text such as "#000000" through ColorTranslator.FromHtml, then
            // takes the Color path.
            return GetGraphic(pixelsPerModule, ColorTranslator.FromHtml(darkColorHtmlHex), ColorTranslator.FromHtml(lightColorHtmlHex), drawQuietZones, imgType);
        }

        public string GetGraphic(int pixelsPerModule, Color darkColor, Color lightColor, bool drawQuietZones = true, ImageType imgType = ImageType.Png)
        {
            Bitmap bmp = qr.GetGraphic(pixelsPerModule, darkColor, lightColor, drawQuietZones);
            return BitmapToBase64(bmp, imgType);
        }

        public string GetGraphic(int pixelsPerModule, Color darkColor, Color lightColor, Bitmap icon, int iconSizePercent = 15, int iconBorderWidth = 6, bool drawQuietZones = true, ImageType imgType = ImageType.Png)
        {
            // Icon, size percentage and border width go straight to QRCode.GetGraphic unchanged.
            Bitmap bmp = qr.GetGraphic(pixelsPerModule, darkColor, lightColor, icon, iconSizePercent, iconBorderWidth, drawQuietZones);
            return BitmapToBase64(bmp, imgType);
        }

        private string BitmapToBase64(Bitmap bmp, ImageType imgType)
        {
            ImageFormat format;

            switch (imgType)
            {
                case QR.Base64QRCode.ImageType.Png:
                    format = ImageFormat.Png;
                    break;
                case QR.Base64QRCode.ImageType.Jpeg:
                    format = ImageFormat.Jpeg;
                    break;
                case QR.Base64QRCode.ImageType.Gif:
                    format = ImageFormat.Gif;
                    break;
                // Catches any cast integer outside the three enum values, so the output is still
                // PNG.
                default:
                    format = ImageFormat.Png;
                    break;
            }

            MemoryStream ms = new MemoryStream();
            bmp.Save(ms, format);
            // ToArray copies the whole buffer regardless of position, so no rewind is needed after
            // Save.
            byte[] byteImage = ms.ToArray();
            // None inserts no line breaks, and the returned string carries no data: URI prefix.
            string base64 = Convert.ToBase64String(byteImage, Base64FormattingOptions.None);

            return base64;
        }

        #region IDisposable Support

        public void Dispose()
        {
            // Drops the data reference held by the base class.
            QrCodeData = null;
        }
        #endregion
    }
}
