using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZenriNex;

namespace ObleRen.BizScript
{
	/// <summary>
	/// The image work behind the image_... script functions, on System.Drawing. Each result is a
	/// new PNG file; the input file is left as it is.
	/// </summary>
	public class ImageProcessing
	{
		static Bitmap Load(FileData file)
		{
			if (file == null || file.Bytes == null)
				throw new ApplicationException("No image was given");
			using (MemoryStream ms = new MemoryStream(file.Bytes))
			using (Image img = Image.FromStream(ms))
				return new Bitmap(img);
		}

		static FileData Save(Bitmap bmp, FileData original)
		{
			FileData res = new FileData();
			using (MemoryStream ms = new MemoryStream())
			{
				bmp.Save(ms, ImageFormat.Png);
				res.Bytes = ms.ToArray();
			}
			bmp.Dispose();
			res.FileName = Path.ChangeExtension(original.FileName ?? "image", ".png");
			res.ContentType = "image/png";
			return res;
		}

		static Bitmap Crop(Bitmap bmp, Rectangle rect)
		{
			rect.Intersect(new Rectangle(0, 0, bmp.Width, bmp.Height));
			if (rect.Width <= 0 || rect.Height <= 0)
				throw new ApplicationException("The area lies outside the image");
			Bitmap res = bmp.Clone(rect, PixelFormat.Format32bppArgb);
			bmp.Dispose();
			return res;
		}

		/// <summary>
		/// Black and white for OCR: dark pixels black, the rest white, and rows or columns that are
		/// mostly black (ruled lines) made white.
		/// </summary>
		public FileData image_OCRPreprocess(object application, FileData file)
		{
			Bitmap bmp = Load(file);
			bool[,] dark = new bool[bmp.Width, bmp.Height];
			for (int x = 0; x < bmp.Width; x++)
				for (int y = 0; y < bmp.Height; y++)
					dark[x, y] = bmp.GetPixel(x, y).GetBrightness() < 0.5f;
			for (int y = 0; y < bmp.Height; y++)
			{
				int count = 0;
				for (int x = 0; x < bmp.Width; x++)
					if (dark[x, y]) count++;
				if (count > bmp.Width * 0.8)
					for (int x = 0; x < bmp.Width; x++) dark[x, y] = false;
			}
			for (int x = 0; x < bmp.Width; x++)
			{
				int count = 0;
				for (int y = 0; y < bmp.Height; y++)
					if (dark[x, y]) count++;
				if (count > bmp.Height * 0.8)
					for (int y = 0; y < bmp.Height; y++) dark[x, y] = false;
			}
			for (int x = 0; x < bmp.Width; x++)
				for (int y = 0; y < bmp.Height; y++)
					bmp.SetPixel(x, y, dark[x, y] ? Color.Black : Color.White);
			return Save(bmp, file);
		}

		/// <summary>
		/// Width, Height (pixels), HorizontalResolution, VerticalResolution (dpi) and Format.
		/// </summary>
		public IDataSourceNode image_GetInfo(object application, FileData file)
		{
			using (MemoryStream ms = new MemoryStream(file.Bytes))
			using (Image img = Image.FromStream(ms))
			{
				XmlInfoSet res = new XmlInfoSet();
				res["Width"] = (double)img.Width;
				res["Height"] = (double)img.Height;
				res["HorizontalResolution"] = (double)img.HorizontalResolution;
				res["VerticalResolution"] = (double)img.VerticalResolution;
				res["Format"] = new ImageFormatConverter().ConvertToString(img.RawFormat);
				return res;
			}
		}

		public FileData image_ExtractImage(object application, FileData file, int x1, int y1, int x2, int y2)
		{
			return Save(Crop(Load(file), Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2))), file);
		}

		/// <summary>
		/// Cuts the image to width x height, from its middle when center, else from its top left.
		/// </summary>
		public FileData image_CropImage(object application, FileData file, double dwidth, double dheight, bool center)
		{
			Bitmap bmp = Load(file);
			int w = Math.Min((int)dwidth, bmp.Width), h = Math.Min((int)dheight, bmp.Height);
			int x = center ? (bmp.Width - w) / 2 : 0, y = center ? (bmp.Height - h) / 2 : 0;
			return Save(Crop(bmp, new Rectangle(x, y, w, h)), file);
		}

		/// <summary>
		/// Cuts away the border that has the colour of the top left pixel.
		/// </summary>
		public FileData image_CropToEdges(object application, FileData file)
		{
			Bitmap bmp = Load(file);
			int bg = bmp.GetPixel(0, 0).ToArgb();
			int left = bmp.Width, top = bmp.Height, right = -1, bottom = -1;
			for (int x = 0; x < bmp.Width; x++)
				for (int y = 0; y < bmp.Height; y++)
					if (bmp.GetPixel(x, y).ToArgb() != bg)
					{
						left = Math.Min(left, x); right = Math.Max(right, x);
						top = Math.Min(top, y); bottom = Math.Max(bottom, y);
					}
			if (right < 0)
				return Save(bmp, file);
			return Save(Crop(bmp, Rectangle.FromLTRB(left, top, right + 1, bottom + 1)), file);
		}

		/// <summary>
		/// The second image drawn over the first, at its top left.
		/// </summary>
		public FileData image_OverlayImages(object application, FileData file1, FileData file2)
		{
			Bitmap bmp = Load(file1);
			using (Bitmap over = Load(file2))
			using (Graphics g = Graphics.FromImage(bmp))
				g.DrawImage(over, 0, 0, over.Width, over.Height);
			return Save(bmp, file1);
		}

		/// <summary>
		/// Scales the image to width x height; a size of 0 keeps the aspect ratio from the other.
		/// </summary>
		public FileData image_ResizeImage(object application, FileData file, double dwidth, double dheight)
		{
			Bitmap bmp = Load(file);
			int w = (int)dwidth, h = (int)dheight;
			if (w <= 0 && h <= 0)
				throw new ApplicationException("A width or a height must be given");
			if (w <= 0) w = Math.Max(1, bmp.Width * h / bmp.Height);
			if (h <= 0) h = Math.Max(1, bmp.Height * w / bmp.Width);
			Bitmap res = new Bitmap(w, h);
			using (Graphics g = Graphics.FromImage(res))
			{
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.DrawImage(bmp, 0, 0, w, h);
			}
			bmp.Dispose();
			return Save(res, file);
		}
	}
}
