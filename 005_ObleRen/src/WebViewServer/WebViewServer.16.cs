/*
 * Generates cached JPEG images on demand and serves file requests for the embedded web server.
 * GetObject is the entry point: it normalises the requested path, sends names with special
 * prefixes to the image generators, and streams ordinary media files straight from disk. Any other
 * name is passed to GetPage for rendering. Each generator first checks the imageCache subfolder
 * for a finished file, so an image is drawn once and reused by later requests. The rest of the
 * file builds XPath from web paths, commits nested sub-form records, and applies the guest API and
 * anti-CSRF checks.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using static calrora.Colors;
using AppSharp.XAML;
using AppSharp.TextProcessing;
using ObleRen;

namespace WebViewServer
{
    public partial class WebViewServer : System.Windows.Forms.UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
	{
        /// <summary>
        /// Draws one rounded corner onto a bitmap that is already filled with the outer colour. It
        /// maps the corner to two flags that FillCurve uses to place a quarter ellipse. The edge
        /// flag decides whether the ellipse is filled (ROUNDEDGE) or only outlined (ROUNDLINE).
        /// When extraHeight is positive, the inner colour also runs below the curve so the corner
        /// image can hang lower than its radius.
        /// </summary>
        private void GenerateCurvedEdge(Graphics gx, int width, int height, Color colorInner, Color colorBorder, Corner corner, int borderSize, bool edge, int extraHeight) {

            bool topBottom = false, leftRight = false;

            // NE and NW put the ellipse centre on the top row of the bitmap; NW and SW put it on
            // the left column.
            if (corner == Corner.NE) {
                topBottom = true;
                leftRight = false;
            } else if (corner == Corner.NW) {
                topBottom = true;
                leftRight = true;
            } else if (corner == Corner.SE) {
                topBottom = false;
                leftRight = false;
            } else if (corner == Corner.SW) {
                topBottom = false;
                leftRight = true;
            }

            SolidBrush sb = new SolidBrush(colorInner);
            Pen pen = new Pen(colorBorder);

            // FillCurve always receives the full width and height; the Graphics clip shows only
            // the quarter of the ellipse inside the bitmap.
            if (edge)
                FillCurve(gx, sb, pen, 0, 0, width, height, borderSize, topBottom, leftRight, true, extraHeight);
            else
                FillCurve(gx, sb, pen, 0, 0, width, height, borderSize, topBottom, leftRight, false, extraHeight);

            //Expand also if necessary
            if (extraHeight > 0) {
                // The border line for the extra strip goes on the side where the curve meets the
                // bitmap edge, which is the right column for SW and column 1 otherwise.
                if (corner == Corner.SW)
                    gx.DrawLine(pen, width - 1, height, width - 1, height + extraHeight);
                else
                    gx.DrawLine(pen, 1, height, 1, height + extraHeight);
                // Starts one row above height so the strip overlaps the last curve row and leaves
                // no gap.
                gx.FillRectangle(sb, 0, height - 1, width, extraHeight + 1);
            }

            // The brush and pen are created here, so they are disposed here; the Graphics belongs
            // to the caller.
            sb.Dispose();
            pen.Dispose();
        }

        /// <summary>Fills and outlines the ellipse that forms the curve of a rounded corner.</summary>
        private void FillCurve(Graphics gx, SolidBrush sb, Pen pen, int x, int y, int width, int height, int borderSize, bool topBottom, bool leftRight, bool fill, int vertHang) {
            // Shifts the ellipse origin up and/or left by one radius so its centre sits on a
            // bitmap corner. Example, NE with 10x10: y becomes -10, then after the adjustments
            // below the ellipse is at (1,-9), 18x18, centred at (10,0), the top-right corner.
            if (topBottom) {
                y -= height;
            }

            if (leftRight) {
                x -= width;
            }

            // Shrinking the radius by one and moving the origin in by one keeps the antialiased
            // edge inside the bitmap.
            width -= 1;
            height -= 1;

            x += 1;
            y += 1;

            if (fill) {
                gx.FillEllipse(sb, x, y, width * 2, height * 2);
            }
            // Only draws the outline if a border width was asked for; a border of zero leaves just
            // the fill.
            if (borderSize > 0) {
                gx.DrawEllipse(pen, x, y, width * 2, height * 2);
            }
        }

        /// <summary>
        /// Parses the underscore-separated id from a ROUNDEDGE or ROUNDLINE request, for example
        /// "NE_10_10_FFFFFF_000000" for corner, width, height, outer colour and inner colour. It
        /// then calls the overload that renders the image. A sixth part is either an extra vertical
        /// length or "B&lt;size&gt;" followed by a seventh part holding the border colour.
        /// </summary>
        private string GenerateCurvedEdgeFile(string filename, string pram, out string subfolder, bool edge) {
            subfolder = "imageCache\\";

            if (File.Exists(QualifyFile(filename, subfolder, false))) {
                return filename;
            }

            string[] parts = pram.Split('_');

            // Fewer than five parts cannot give corner, size and both colours, so the request is
            // rejected.
            if (parts.Length < 5) {
                throw new ApplicationException("roundedge syntax incorrect: " + filename);
            }

            // The corner name is upper-cased so "ne" parses as NE; a name that is not a Corner
            // value makes Enum.Parse throw.
            Corner corner = (Corner)Enum.Parse(typeof(Corner), parts[0].ToUpper());
            int width = int.Parse(parts[1]);
            int height = int.Parse(parts[2]);
            string colorOut = "#" + parts[3];
            string colorIn = "#" + parts[4];
            int vertHang = 0;
            if (parts.Length > 5 && !parts[5].StartsWith("B"))
                vertHang = int.Parse(parts[5]);

            int borderSize = 0;
            Color borderCol = Color.Black;

            // Colours pass through ReplaceColors before hex conversion, so the id may name colours
            // that ReplaceColors maps to hex values.
            colorOut = ReplaceColors(colorOut, false);
            colorIn = ReplaceColors(colorIn, false);

            Color co = HexToColor(colorOut);
            Color ci = HexToColor(colorIn);

            if (parts.Length > 5 && parts[5].StartsWith("B")) {
                string sizes = parts[5];
                borderSize = int.Parse(sizes.Substring(1));

                string bColor = "#" + parts[6];
                bColor = ReplaceColors(bColor, false);

                borderCol = HexToColor(bColor);
            } else {
                // Without a "B" part, the border is one pixel in the inner colour, so the outline
                // blends with the fill and only smooths the curve.
                borderCol = ci;
                borderSize = 1;
            }

            filename = GenerateCurvedEdgeFile(filename, pram, width, height, co, ci, borderCol, borderSize, corner, out subfolder, edge, vertHang);
            return filename;
        }

        /// <summary>
        /// Renders the corner image and stores it as a JPEG in imageCache. The file name is the
        /// request name without extension, plus "_" + id + ".jpg", for example
        /// "ROUNDEDGE_NE_10_10_FFFFFF_000000.jpg". An existing file with that name is returned
        /// without drawing.
        /// </summary>
        private string GenerateCurvedEdgeFile(string file, string id, int width, int height, Color colorOuter, Color colorInner, Color borderCol, int borderSize, Corner corner, out string subfolder, bool edge, int extraVert) {
            subfolder = "imageCache\\";

            string newfile = Path.GetFileNameWithoutExtension(file) + "_" + id + ".jpg";

            if (File.Exists(QualifyFile(newfile, subfolder, false))) {
                return newfile;
            }

            // The extra vertical length is added below the corner, so a 10x10 corner with 5 extra
            // gives a 10x15 bitmap.
            Image image = new Bitmap(width, height + extraVert);
            Graphics gx = Graphics.FromImage(image);
            SolidBrush brush = new SolidBrush(colorOuter);

            //Fill the background with the same color as the backgroundcolor, that way we can make use of the ALPHA bits in the images.
            gx.FillRectangle(brush, 0, 0, image.Width, image.Height);

            // These settings must be in place before GenerateCurvedEdge draws, so the ellipse edge
            // is antialiased.
            gx.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            gx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            GenerateCurvedEdge(gx, width, height, colorInner, borderCol, corner, borderSize, edge, extraVert);

            brush.Dispose();

            SaveJpegFromImage(subfolder, newfile, image);
            image.Dispose();
            return newfile;
        }

        /// <summary>
        /// Builds the top or bottom half of a PNG as a JPEG over the application colour: top uses
        /// ApplicationColor, bottom uses ApplicationColor2. The colour is part of the cached name,
        /// so changing the project colours produces new files instead of reusing old ones.
        /// </summary>
        private string GenerateVerticalImageSplit(string filename, bool topBottom, out string subfolder) {
            Workspace.ProjectConfig config = (Workspace.ProjectConfig)host.VersionInfo;
            string imageCache = "imageCache\\";
            subfolder = imageCache;

            string half = topBottom ? "top" : "bottom";
            Color backColor = topBottom ? config.ApplicationColor : config.ApplicationColor2;

            // Two extensions are stripped, so "banner.png" and "banner.x.png" both become
            // "banner". The colour hex drops its first character, which gives, for example,
            // "banner_top_<hex>.jpg".
            string newfile = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(filename)) + "_" + half + "_" + ColorToHex(backColor).Substring(1) + ".jpg";

            if (File.Exists(QualifyFile(newfile, subfolder, false))) {
                return newfile;
            }

            // The name comes from the request id, so it is checked before any file is opened.
            CheckRelativeImagePath(filename);

            Image source = Image.FromFile(QualifyFile(filename, "", false));
            // Integer division: a 100x200 source gives a 100x100 half. With an odd height the last
            // source row belongs to neither half.
            Image image = new Bitmap(source.Width, source.Height / 2);
            Graphics gx = Graphics.FromImage(image);
            SolidBrush brush = new SolidBrush(backColor);

            // Transparent PNG pixels are drawn over the background colour, since the saved JPEG
            // has no alpha channel.
            gx.FillRectangle(brush, 0, 0, image.Width, image.Height);

            gx.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            gx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            brush.Dispose();

            // The bottom half reads from y = half height. For a 100x200 source the source
            // rectangle is (0,100,100,100); the destination is always the whole new bitmap.
            Rectangle sourceRect = topBottom ? new Rectangle(0, 0, image.Width, image.Height) : new Rectangle(0, image.Height, image.Width, image.Height);
            gx.DrawImage(source, new Rectangle(0, 0, image.Width, image.Height), sourceRect, GraphicsUnit.Pixel);
            gx.Dispose();

            SaveJpegFromImage(imageCache, newfile, image);
            image.Dispose();
            source.Dispose();
            return newfile;
        }

        /// <summary>
        /// Rejects rooted paths and any path segment made only of dots and spaces that contains
        /// "..", such as "..", "..." or " .. ". This keeps request-built names inside the project
        /// folders. Segments such as "a..b" are allowed.
        /// </summary>
        private static void CheckRelativeImagePath(string filename) {
            if (Path.IsPathRooted(filename)) {
                throw new ApplicationException("Invalid image name: " + filename);
            }

            foreach (string segment in filename.Split('/', '\\')) {
                if (segment.Contains("..") && segment.Trim(' ', '.').Length == 0) {
                    throw new ApplicationException("Invalid image name: " + filename);
                }
            }
        }

        /// <summary>
        /// Renders the project logo text in Times New Roman 24 on ApplicationColor. The file is
        /// cached under a name made from the text and both application colours, so a change to any
        /// of the three gives a new file.
        /// </summary>
        private string GenerateLogoText(out string subfolder) {
            Workspace.ProjectConfig config = (Workspace.ProjectConfig)host.VersionInfo;
            string imageCache = "imageCache\\";
            subfolder = imageCache;

            Color backColor = config.ApplicationColor;
            Color backColor2 = config.ApplicationColor2;
            string logoText = config.LogoText;

            string newfile = logoText + "_" + ColorToHex(backColor).Substring(1) + "_" + ColorToHex(backColor2).Substring(1) + ".jpg";

            if (File.Exists(QualifyFile(newfile, subfolder, false))) {
                return newfile;
            }

            Font font = new Font("Times New Roman", 24f, FontStyle.Regular);
            Size textSize = TextRenderer.MeasureText(logoText, font);

            // One pixel of margin is added on each axis around the measured text size.
            Image image = new Bitmap(textSize.Width + 1, textSize.Height + 1);
            Graphics gx = Graphics.FromImage(image);
            SolidBrush brush = new SolidBrush(backColor);
            // The text colour is worked out from the background colour and black by
            // ColorUtil.CalculateColor with the factor 115.
            SolidBrush textBrush = new SolidBrush(ColorUtil.CalculateColor(backColor, Color.Black, 115));

            gx.FillRectangle(brush, 0, 0, image.Width, image.Height);

            gx.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            gx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            gx.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            gx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            brush.Dispose();

            gx.DrawString(logoText, font, textBrush, 0f, 0f);

            textBrush.Dispose();
            font.Dispose();

            SaveJpegFromImage(imageCache, newfile, image);
            image.Dispose();
            return newfile;
        }

        /// <summary>
        /// Saves the image as a JPEG at quality 90 into the given cache subfolder, resolved through
        /// QualifyFile. The encoder is found by MIME type; if several match, the last one wins.
        /// </summary>
        private void SaveJpegFromImage(string imageCache, string newfile, Image image) {
            ImageCodecInfo[] Bimp = ImageCodecInfo.GetImageEncoders();
            ImageCodecInfo jgpEncoder = null;

            for (int i = 0; i < Bimp.Length; i++) {
                if (Bimp[i].MimeType == "image/jpeg") {
                    jgpEncoder = Bimp[i];
                }
            }

            long quality = 90; // the default is actually 75

            using (EncoderParameter eP1 = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality)) {
                using (EncoderParameters eps = new EncoderParameters(1)) {

                    String qualified = QualifyFile(newfile, imageCache, false);
                    try {
                        eps.Param[0] = eP1;
                        image.Save(qualified, jgpEncoder, eps);
                    } catch (Exception e) {
                        // After a failed save, writes a one-byte probe file to the same folder. If
                        // that write fails too, its error is reported; otherwise the original save
                        // error is rethrown.
                        try {
                            File.WriteAllBytes(QualifyFile("temp.dat", imageCache, false), new byte[1]);
                        } catch (Exception e1) {
                            throw new ApplicationException("Unable to save image to " + qualified + ": " + e1.Message, e1);
                        }

                        throw new ApplicationException("Unable to save image to " + qualified + ": " + e.Message, e);
                    }
                }
            }
        }

        /// <summary>Returns the stream for the requested file, generating dynamic images or rendering the page as needed.</summary>
        public Stream GetObject(object sess, string file, Hashtable paramHash, ref string dataType, Hashtable additionalHeaders, ref string redirectURL) {
            // Normalises the request path, then tries the dynamic image prefixes in turn. Each
            // check sees the name left by the previous one, so a generated name is tested against
            // the later prefixes too. Media extensions are streamed from disk; null means the file
            // does not exist. Everything else goes to GetPage, whose buffer, error text or stream
            // becomes the result.
            host.GetSecurityManager();
            DbfRequestParams parameters = new DbfRequestParams(paramHash);

            // before we go an anything, we want to strip out the subfolder if it's not already stripped out
            file = RemoveSubFolders(file);

            // After the subfolder and leading slash are removed, an empty path means the site root
            // and is served as the default page.
            if (file == "" || file == "/") {
                file = "dataview.aspx";
            }

            //Patch for the ASPX extension that we retain for file:// operation only
            if (file.Split('.').Length > 2 && file.ToUpper().EndsWith(".ASPX")) {
                file = file.Substring(0, file.Length - 5);
            }

            Hashtable header = new Hashtable();
            string applyLayout = null;

            string splitTop = "VSPLITTOP";
            string splitBottom = "VSPLITBOTTOM";
            string curvedEdge = "ROUNDEDGE";
            string curvedLine = "ROUNDLINE";
            string reBackground = "REBACKGROUND";
            string logoText = "LOGOTEXT";
            string subfolder = "";
            // Every generator takes its parameters from the request's Id field, not from the file
            // name.
            string id = (string)parameters[DbfRequestParams.Field.Id];

            //generate dynamic images...
            if (file.StartsWith(curvedEdge) || file.StartsWith(curvedLine)) {
                file = GenerateCurvedEdgeFile(file, id, out subfolder, file.StartsWith(curvedEdge));
            }
            if (file.StartsWith(reBackground)) {
                file = GenerateBackgroundedFile(file, id, out subfolder);
            }
            if (file.StartsWith(splitTop)) {
                file = GenerateVerticalImageSplit(id + ".png", true, out subfolder);
            }
            if (file.StartsWith(splitBottom)) {
                file = GenerateVerticalImageSplit(id + ".png", false, out subfolder);
            }
            if (file.StartsWith(logoText)) {
                file = GenerateLogoText(out subfolder);
            }

            Stream contentStream = null;

            // SWF, EOT and TTF are matched without a leading dot, so any name ending in those
            // letters is served as a static file.
            if (file.ToUpper().EndsWith(".JPG") || file.ToUpper().EndsWith(".PNG") || file.ToUpper().EndsWith(".GIF") || file.ToUpper().EndsWith(".XAP") || file.ToUpper().EndsWith(".ZIP") || file.ToUpper().EndsWith("SWF") || file.ToUpper().EndsWith("EOT") || file.ToUpper().EndsWith("TTF")) {
                if (file.ToUpper().EndsWith(".JPG"))
                    dataType = "image/jpeg";
                if (file.ToUpper().EndsWith(".PNG"))
                    dataType = "image/png";
                if (file.ToUpper().EndsWith(".GIF"))
                    dataType = "image/gif";
                if (file.ToUpper().EndsWith(".SWF"))
                    dataType = "application/x-shockwave-flash";
                if (file.ToUpper().EndsWith(".XAP"))
                    dataType = "application/x-silverlight-app";
                if (file.ToUpper().EndsWith(".EOT"))
                    dataType = "application/octet-stream";
                if (file.ToUpper().EndsWith(".TTF"))
                    dataType = "application/octet-stream";

                // Passing the name through a Uri resolves dot segments and escaping. FromURISafe
                // then decodes AbsolutePath, and Substring(1) removes the leading slash before the
                // name is qualified under the subfolder chosen above.
                Uri uriTarget = new Uri("http://localhost/" + file);

                string fileAttempt = null;
                fileAttempt = QualifyFile(TextMerger.FromURISafe(uriTarget.AbsolutePath).Substring(1), subfolder, false);

                if (File.Exists(fileAttempt)) {
                    contentStream = File.OpenRead(fileAttempt);

                    return contentStream;
                } else {
                    return null;
                }

            } else if (file.ToUpper().EndsWith(".CSS")) {
                dataType = "text/css";
            }

            byte[] buffer = null;
            string strErr = null;

            GetPage(sess, file, header, ref dataType, additionalHeaders, applyLayout, ref redirectURL, ref contentStream, ref buffer, ref strErr);

            // If GetPage sets no redirect, stream, buffer or error, an error text is made so the
            // caller still gets a body.
            if (string.IsNullOrEmpty(redirectURL) && contentStream == null && buffer == null && strErr == null) {
                strErr = "The file is not an object: " + file;
            }

            if (strErr != null) {
                contentStream = new MemoryStream(GetEncoding().GetBytes(strErr));
            }

            // This runs after the error stream is set, so a buffer from GetPage replaces any error
            // text.
            if (buffer != null) {
                contentStream = new MemoryStream(buffer);
            }

            return contentStream;
        }

        /// <summary>Strips the web subfolder and the leading slash from the requested file.</summary>
        private string RemoveSubFolders(string file) {
            // actualWebSubFolder is set to "" once detection has run, so the lock and detection
            // are skipped on later calls.
            if (actualWebSubFolder == null) {
                lock (actualWebSubFolderLock) {
                    if (Platform.Instance.IsAsp && Utility.ActionSender.WebServer != null) {
                        if (!Utility.ActionSender.WebServer.Contains("/")) {
                            WebSubFolder = "";
                        } else {
                            // Example: "host/app/" gives "/app/", which is trimmed to "app".
                            String attempt = Utility.ActionSender.WebServer.Substring(Utility.ActionSender.WebServer.IndexOf('/'));
                            WebSubFolder = attempt.Trim('/');
                            host.DebugTrace("SubFolderDetection", "Setting subfolder via ASP: " + WebSubFolder);
                        }
                    } else {
                        host.DebugTrace("SubFolderDetection", "File is: " + file);
                        // A path with a single slash, such as "/page.aspx", sets no subfolder.
                        // "/app/page.aspx" gives "app".
                        if (file.IndexOf('/') != -1 && file.IndexOf('/') != file.LastIndexOf('/')) {
                            WebSubFolder = file.Substring(0, file.LastIndexOf('/'));
                            WebSubFolder = WebSubFolder.Trim('/');
                            host.DebugTrace("SubFolderDetection", "Setting subfolder: " + WebSubFolder);
                        }
                    }
                }

                actualWebSubFolder = "";
            }

            // Case-insensitive: with subfolder "app", "/APP/x.png" becomes "x.png" (skipping the
            // length plus two slashes).
            if (WebSubFolder != null && file.StartsWith("/" + WebSubFolder + "/", StringComparison.CurrentCultureIgnoreCase))
            {
                file = file.Substring(WebSubFolder.Length + 2);
            }

            if (file.StartsWith("/")) {
                file = file.Substring(1);
            }

            return file;
        }

        // just the name be default - pass through
        private string GenerateBackgroundedFile(string file, string pram, out string subfolder) {
            // The id must have at least two underscore parts, but only the first is used. For
            // example "logo_FFFFFF" returns "logo.png" from the site root, since subfolder is
            // empty.
            string[] parts = pram.Split('_');

            if (parts.Length < 2) {
                throw new ApplicationException("rebackground syntax incorrect: " + pram);
            }

            string img = parts[0] + ".png";
            CheckRelativeImagePath(img);
            subfolder = "";

            return img;
        }

        /// <summary>Converts a path of items provided in the URL to an Xpath expression that can be used to look up the record referred to by the WebPath.</summary>
        /// <param name="ins">Web page instance being rendered.</param>
        /// <param name="view">Name of the entry table (or PendAction) that actions must commence at.</param>
        /// <param name="path">Path to look-up/perform action upon.</param>
        /// <param name="ctype">Receives the schema complex type of the path-last element.</param>
        /// <returns>XPath that will select the path provided by the WebPath.</returns>
        private string CreateXPathFromWebPath(WebPageInstance ins, string view, WebPath path, out Schema.ComplexType ctype) {
            // The schema of the default database's query result supplies the root element, which
            // is used to find the view's complex type.
            string xpath = "";

            Schema s;
            string root;
            ((ISchemaSource)(host.Resolve(GetDefaultDatabase()) as IQuerySourceSession)).GetQueryResultSchema(out s, out root);

            // PendAction paths start at "/Root" and use the pending action's input type instead of
            // a table type.
            if (view == "PendAction") {
                ctype = ins.PendingAction.PendingActionInput;
                xpath = "/Root";
            } else {
                ctype = s.FindElement(s.FindElement(root).FindFieldCaseIns(view).ComplexType);

                xpath = "/" + view;
            }

            if (path != null) {
                // Example: view "Customers" with items (Key "42", View "Orders") then (Key "7")
                // gives /Customers[ID="42"]/Orders[ID="7"], and ctype ends as the Orders element
                // type.
                foreach (WebPathItem wpi in path.Items) {
                    // the key is not always specified - can be a special path or just a view
                    if (!string.IsNullOrEmpty(wpi.Key)) {
                        xpath += "[ID=\"" + wpi.Key + "\"]";
                    }

                    // we do not always have a 'view' (child table name) component
                    if (!string.IsNullOrEmpty(wpi.View)) {
                        xpath += "/" + wpi.View;

                        Schema.ElementField fld = ctype.FindField(wpi.View);

                        if (fld == null) {
                            throw new ApplicationException("The field '" + wpi.View + "' could not be found in '" + ctype.Name + "'");
                        }

                        // ctype follows each child view so the next item's field lookup runs
                        // against the right type.
                        ctype = ctype.OwnerSchema.FindElement(fld.ComplexType);
                    }
                }
            }

            return xpath;
        }

        private void ConvertXmlToHashtable(WebPageInstance ins, string xml, DbfRequestParams parameters) {
        }

        /// <summary>
        /// Records the request on the application and posts the data to the page.
        /// </summary>
        /// <param name="sess">The session id of the web page instance being rendered.</param>
        /// <param name="origParams">The parameters that have been passed to the page</param>
        /// <param name="additionalHeaders">URL headers that need to be returned to form result. These are aldso processed</param>
        /// <param name="originalURL">The URL originally requested.</param>
        /// <param name="redirectURL">special query. If not null this is the newly selected url</param>
        public string PostData(object sess, string file, Hashtable origParams, Hashtable additionalHeaders, string originalURL, ref string redirectURL) {
            // Stores the request parameters and URL on the shared ActionSender before delegating,
            // then passes fresh null references that the overload fills in.
            XmlInfoSet iset = null;
            string xml = null;
            string paramCopy = null;
            Utility.ActionSender.Request = origParams;
            Utility.ActionSender.RequestURL = originalURL;
            return PostData(sess, file, origParams, additionalHeaders, originalURL, ref redirectURL, ref iset, ref paramCopy, ref xml);
        }

        /// <summary>
        /// Writes the nested child records of a submitted record through the query source's
        /// actions. A child whose Path starts with "!" is deleted, one with another Path is
        /// updated, and one without a Path is inserted under path/fieldName. The first insert or
        /// update that fails is returned at once. A delete does not change the returned result, so
        /// the result is the last insert or update, or a new ActionReturn if there was none.
        /// </summary>
        private ActionReturn CommitSubForms(QuerySource src, string path, XmlInfoSet iset, string[] v) {
            Schema.ComplexType ct = iset.Schema.FindElement(iset.SchemaElementName);
            ActionReturn ar = new ActionReturn();

            // handle nested collections
            foreach (Schema.ElementField fld in ct.GetNonPrimitiveFields()) {
                object child = iset.GetChildData(fld.Name);

                if (child != null) {
                    // A single child node is wrapped in a one-item sequence so single and repeated
                    // children take the same loop.
                    if (child is IDataSourceNode) {
                        XmlSequence children = new XmlSequence();
                        children.Add(child);
                        child = children;
                    }

                    if (child is IDataSourceSequence) {
                        foreach (IDataSourceNode node in (IDataSourceSequence)child) {
                            if (node.Path != null) {
                                // this is an update/delete
                                if (node.Path.StartsWith("!")) {
                                    src.DeleteAction.ExecuteDelete(node.SchemaElementName, node.Path.Substring(1), v, false, null);
                                } else {
                                    ar = src.UpdateAction.ExecuteUpdate(node.Path, node, v, false, null);
                                }
                            } else {
                                ar = src.InsertAction.ExecuteInsert(path + "/" + fld.Name, node, v, false, null);
                            }

                            if (!ar.Successful) {
                                return ar;
                            }
                        }
                    }
                }
            }

            return ar;
        }

        /// <summary>
        /// Throws for an authenticated guest user when the project is primarily in web mode. A user
        /// counts as a guest only when their record has a non-empty Path and its guest field, as
        /// named in the users database config, converts to true.
        /// </summary>
        private void CheckApiPerm(WebPageInstance ins, DbfRequestParams parameters) {
            if (ins.Authenticated) {
                bool isGuest = false;
                if (Utility.ActionSender.User != null && Utility.ActionSender.User.RecordData != null) {
                    //check if this is a guest user
                    IDataSourceNode child = (IDataSourceNode)Utility.ActionSender.User.RecordData;

                    if (child.Path != "" && child.Path != null) {
                        isGuest = (bool)ZenriNex.Utility.ChangeType(child.GetChildData(((Workspace)host).ProjConfig.UsersDatabase.GuestField), typeof(bool));
                    }
                }

                // in web mode, deny API requests to guest for security reasons.
                if (isGuest && ((Workspace.ProjectConfig)host.VersionInfo).PrimarilyWebMode) {
                    throw new ApplicationException("API calls are not permitted for web-mode applications under a guest account");
                }
            }
        }

        /// <summary>
        /// Compares the request's _csrftok field with the session token, accepting either the raw
        /// value or its URI-decoded form. Projects that are primarily in web mode skip this check
        /// entirely.
        /// </summary>
        private void CheckCSRF(DbfRequestParams parameters, WebPageInstance ins) {
            if (((Workspace)host).ProjConfig.PrimarilyWebMode) {
                return;
            }

            if (parameters.GetField("_csrftok") == null) {
                throw new ApplicationException("Security token required in request. Please update WorkflowFirst.");
            }

            // Check anti-CSRF protection
            string reqTok = parameters.GetField("_csrftok").ToString();

            if (reqTok != ins.SessCSRFTok && TextMerger.FromURISafe(parameters.GetField("_csrftok").ToString()) != ins.SessCSRFTok) {
                host.DebugTrace("CSRF", "CSRF variance between request token and session token");

                // The error text carries a script that puts the current session token into the
                // page's _csrftok field, so submitting again sends a token that matches.
                string msg = "Previous session timed-out. Please try submitting again." +
                    "<script>$('#_csrftok').val('" + ins.SessCSRFTok + "');</script>";

                throw new ApplicationException(msg);
            }
        }
    }
}
