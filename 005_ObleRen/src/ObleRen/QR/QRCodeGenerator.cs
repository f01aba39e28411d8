using System;

namespace ObleRen.QR
{
    /// <summary>
    /// Encodes text as a QR code. The encoding is the QRCoder package's; the modules come back
    /// as this folder's QRCodeData, without the quiet zone.
    /// </summary>
    public class QRCodeGenerator : IDisposable
    {
        public enum ECCLevel
        {
            L,
            M,
            Q,
            H
        }

        public QRCodeData CreateQrCode(string plainText, ECCLevel eccLevel, bool forceUtf8, bool utf8BOM)
        {
            using (QRCoder.QRCodeGenerator gen = new QRCoder.QRCodeGenerator())
            using (QRCoder.QRCodeData coded = gen.CreateQrCode(plainText, (QRCoder.QRCodeGenerator.ECCLevel)Enum.Parse(typeof(QRCoder.QRCodeGenerator.ECCLevel), eccLevel.ToString()), forceUtf8, utf8BOM))
            {
                QRCodeData data = new QRCodeData(coded.Version);
                int size = data.ModuleMatrix.Count;
                // QRCoder's matrix has a quiet zone of 4 modules on every side.
                int quiet = (coded.ModuleMatrix.Count - size) / 2;
                for (int y = 0; y < size; y++)
                    for (int x = 0; x < size; x++)
                        data.ModuleMatrix[y][x] = coded.ModuleMatrix[y + quiet][x + quiet];
                return data;
            }
        }

        public void Dispose()
        {
        }
    }
}
