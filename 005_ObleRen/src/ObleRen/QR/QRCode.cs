/*
 * Turns QR payloads into images and printer data, and reads codes back from image files. Decode
 * copies an image stream to a temporary PNG, runs an external scanner executable on it and picks
 * the decoded text out of the scanner's standard output. GetESCPOSData calls GetBitmapData, which
 * renders a code through GenerateQRCodeImage, rescales it and thresholds each pixel into a
 * row-major bit array. Those bits are then packed into 24-dot ESC/POS bit-image bands and returned
 * as comma-separated byte values. AbstractQRCode<T> is the base for renderers that turn a
 * QRCodeData matrix into a graphic of type T.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace ObleRen.QR
{
    public class QRCodeProcessor
    {
        /// <summary>
        /// Monochrome raster: Dots holds Width*Height bits in row-major order at index y*Width+x,
        /// and true means a dark pixel.
        /// </summary>
        public class BitmapData
        {
            public BitArray Dots { get; set; }
            public int Height { get; set; }
            public int Width { get; set; }
        }

        /// <summary>
        /// Returns the text the scanner prints on the line after one containing "Parsed ", "NO
        /// DATA" when a line contains "No bar", or an empty string when stdout ends without either.
        /// Both temp files are deleted in finally whatever the outcome, and any failure while
        /// running the scanner is rethrown as ApplicationException carrying the inner message.
        /// </summary>
        public string Decode(ZenriNex.IQueryEngineHost host, ZenriNex.FileData file)
        {
            string barcodePath = @"c:\utils\barcode.exe";
            // Checked before any temp file is created, so a missing scanner leaves nothing on
            // disk.
            if (!System.IO.File.Exists(barcodePath))
                throw new ApplicationException("The " + barcodePath + " (barcode scanner) module could not be found. Please install first.");

            string tempPngFile = host.GetTempFileName();
            // The extension is swapped to .png, so the scanner receives a file name ending in
            // .png.
            tempPngFile = System.IO.Path.ChangeExtension(tempPngFile, ".png");

            string outputFile = host.GetTempFileName();

            // Write data to file
            System.IO.StreamWriter sw = new System.IO.StreamWriter(tempPngFile);
            Radeo.Utilities.Utility.CopyStream(file.FileStream, sw.BaseStream);
            sw.Close();

            // Quote temp files properly
            string tempPngFile2 = @"""" + tempPngFile + @"""";

            try
            {
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(barcodePath);
                psi.Arguments = tempPngFile2;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                psi.CreateNoWindow = true;
                // UseShellExecute must be false for stdout and stderr redirection to be allowed.
                psi.UseShellExecute = false;
                psi.ErrorDialog = false;
                string buffer = "";
                bool bDone = false;

                string output = "";
                using (System.Diagnostics.Process proc = System.Diagnostics.Process.Start(psi))
                {
                    proc.WaitForExit();

                    string s = "";
                    // Reads line by line looking for a marker; the first marker found decides the
                    // result and ends the loop.
                    do
                    {
                        s = proc.StandardOutput.ReadLine();
                        if (s == null)
                            break;

                        if (s.Contains("No bar"))
                        {
                            output = "NO DATA";
                            break;
                        }
                        else if (s.Contains("Parsed "))
                        {
                            // The decoded payload sits on the line after the "Parsed " marker, not
                            // on the marker line itself.
                            output = proc.StandardOutput.ReadLine();
                            break;
                        }
                    }
                    while (s != null);
                }

                // Clean up data string
                return output.Trim('\n').Trim('\r');
            }
            catch (System.Exception ex)
            {
                throw new ApplicationException("Unable to run the barcode scan, is the barcode module installed correctly? : " + ex.Message);
            }
            finally
            {
                System.IO.File.Delete(tempPngFile);
                System.IO.File.Delete(outputFile);
            }
        }

        /// <summary>
        /// Builds an ESC/POS byte sequence. It sends ESC @ to reset the printer and ESC 3 24 to set
        /// 24-dot line spacing so bands touch. It then writes one ESC * 33 band per 24 rows and
        /// finishes with ESC 3 30. The bytes come back as decimal text, each followed by a comma;
        /// for example, the result begins "27,64,27,51,24,".
        /// </summary>
        public string GetESCPOSData(string code, double pixSize)
        {
            BitmapData data = GetBitmapData(code, pixSize);

            BitArray bits = data.Dots;
            byte[] widthBytes = BitConverter.GetBytes(data.Width);

            int offset = 0;
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);            
            bw.Write((char)0x1B);
            bw.Write('@');

            bw.Write((char)0x1B);
            bw.Write('3');
            bw.Write((byte)24);

            // Each pass emits one band covering rows offset to offset+23; a last partial band is
            // padded with blank bits.
            while (offset < data.Height)
            {
                bw.Write((char)0x1B);
                bw.Write('*');         // bit-image mode
                bw.Write((byte)33);    // 24-dot double-density
                bw.Write(widthBytes[0]);  // width low byte
                bw.Write(widthBytes[1]);  // width high byte

                for (int x = 0; x < data.Width; ++x)
                {
                    // For each column, three bytes of eight vertical dots make up the band's 24
                    // dots, with the top dot in the high bit.
                    for (int k = 0; k < 3; ++k)
                    {
                        byte slice = 0;
                        for (int b = 0; b < 8; ++b)
                        {
                            // Because offset is a multiple of 24, y reduces to offset + 8*k + b;
                            // for example, offset 24, k 2 and b 3 give row 43.
                            int y = (((offset / 8) + k) * 8) + b;
                            int i = (y * data.Width) + x;
                            bool v = false;
                            // Indexes past the end of the bitmap, which occur in rows below the
                            // image in the last band, print as white.
                            if (i < bits.Length)
                                v = bits[i];
                            slice |= (byte)((v ? 1 : 0) << (7 - b));
                        }
                        bw.Write(slice);
                    }
                }
                offset += 24;
                // The line feed advances the paper by the 24-dot spacing set above, so consecutive
                // bands line up without gaps.
                bw.Write('\n');
            }

            bw.Write((char)0x1B);
            bw.Write('3');
            bw.Write((byte)30);
            
            bw.Flush();
            byte[] imgData = ms.ToArray();

            System.Text.StringBuilder sb = new StringBuilder();
            foreach (byte a in imgData)
                sb.Append(a.ToString() + ",");
            return sb.ToString();
        }

        /// <summary>
        /// Renders the code at pixelSize (truncated to int) pixels per module with error correction
        /// level M. It scales the result by nearest-neighbour sampling and stores one bit per
        /// output pixel. The source bitmap is disposed before returning.
        /// </summary>
        public BitmapData GetBitmapData(string code, double pixelSize)
        {
            using (Bitmap img = GenerateQRCodeImage(code, (int)pixelSize, QRCodeGenerator.ECCLevel.M))
            {
                // Pixels whose luminance is below this value count as dark.
                int dotThreshold = 127;

                int x,y;
                int byteCount = 0;

                double resize = 570 / img.Width;
                int height = (int)(img.Height * resize);
                int width = (int)(img.Width * resize);
                int dataLength = width * height;
                BitArray bits = new BitArray(dataLength);

                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        // Nearest-neighbour sampling: each output pixel takes the colour of the
                        // source pixel it maps back to.
                        int origX = (int)(x / resize);
                        int origY = (int)(y / resize);

                        Color clr = img.GetPixel(origX, origY);
                        // Weighted luminance is 0.30 R + 0.59 G + 0.11 B; for example, pure red
                        // (255,0,0) gives 76, which is below 127, so it prints as dark.
                        int dot = (int)((clr.R * 0.30) + (clr.G * 0.59) + (clr.B * 0.11));

                        // byteCount walks the bits in row-major order, matching the y*Width+x
                        // indexing used by GetESCPOSData.
                        bits[byteCount] = (dot < dotThreshold);
                        byteCount++;
                    }
                }

                return new BitmapData()
                {
                    Dots = bits,
                    Height = (int)(img.Height * resize),
                    Width = (int)(img.Width * resize)
                };
            }
        }

        /// <summary>
        /// Renders at 20 pixels per module and saves to outputFileName in imgFormat; every
        /// intermediate object is disposed.
        /// </summary>
        public void GenerateQRCode(string payloadString, QRCodeGenerator.ECCLevel eccLevel, string outputFileName, ImageFormat imgFormat)
        {
            using (QRCodeGenerator qrGenerator = new QRCodeGenerator())
            {
                using (QRCodeData qrCodeData = qrGenerator.CreateQrCode(payloadString, eccLevel, false, false))
                {
                    using (QRCode qrCode = new QRCode(qrCodeData))
                    {
                        using (Bitmap qrCodeImage = qrCode.GetGraphic(20))
                        {
                            qrCodeImage.Save(outputFileName, imgFormat);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The returned Bitmap outlives the disposed generator and data objects, so the caller owns
        /// it and must dispose it.
        /// </summary>
        public Bitmap GenerateQRCodeImage(string payloadString, int size, QRCodeGenerator.ECCLevel eccLevel)
        {
            using (QRCodeGenerator qrGenerator = new QRCodeGenerator())
            {
                using (QRCodeData qrCodeData = qrGenerator.CreateQrCode(payloadString, eccLevel, false, false))
                {
                    using (QRCode qrCode = new QRCode(qrCodeData))
                    {
                        Bitmap qrCodeImage = qrCode.GetGraphic(size);
                        return qrCodeImage;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Base for renderers that turn the module matrix held in QrCodeData into an output of type T
    /// at a given pixels-per-module scale.
    /// </summary>
    public abstract class AbstractQRCode<T>
    {
        protected QRCodeData QrCodeData { get; set; }

        protected AbstractQRCode(QRCodeData data)
        {
            QrCodeData = data;
        }

        public abstract T GetGraphic(int pixelsPerModule);
    }
}
