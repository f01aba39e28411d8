/*
 * Covers three calrora pieces. SplitterCtl must restore its children's bounds from a serialized
 * memento into a freshly built twin. ImageLookup must resolve group and item names against an XML
 * group list and a PNG sheet written to a temporary folder. XmlTranslator.Function_RtfToText must
 * reduce RTF to its plain text.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using calrora;
using calrora.Splitter;
using ZenriNex;
using Xunit;

namespace Tests.CalroraControllib
{
	public class CalroraJobs
	{
		private static SplitterCtl NewSplitter(out TextBox left, out TextBox right)
		{
			SplitterCtl split = new SplitterCtl();
			split.PicLookup = new ImageLookup();
			split.SetBounds(0, 0, 400, 300);
			left = new TextBox();
			left.Name = "left";
			left.Multiline = true;
			right = new TextBox();
			right.Name = "right";
			right.Multiline = true;
			split.Controls.Add(left);
			split.Controls.Add(right);
			// Each box is added as a child and then registered with the splitter. The memento test
			// builds both splitters through this method, so the restored one has the same names
			// and order as the saved one.
			split.AddControl(left);
			split.AddControl(right);
			return split;
		}

		[Fact]
		public void SplitterKeepsItsLayoutThroughAMemento()
		{
			TextBox left, right;
			SplitterCtl first = NewSplitter(out left, out right);
			left.SetBounds(5, 5, 120, 290);
			right.SetBounds(130, 5, 265, 290);
			// The children's bounds are set before this call, so the layout captured and then
			// serialized is the 120/265 split.
			first.InitializeFromContent(true);
			byte[] saved = SplitterCtl.SerializeMemento(first.GetMemento());

			TextBox left2, right2;
			SplitterCtl second = NewSplitter(out left2, out right2);
			second.Load(new MemoryStream(saved));

			Assert.Equal(left.Bounds, left2.Bounds);
			Assert.Equal(right.Bounds, right2.Bounds);
			// The widths are 120 and 265, so this check also catches the two panes being swapped
			// or made equal.
			Assert.True(left2.Width < right2.Width);
		}

		/// <summary>
		/// An image library of one 16-pixel group "Standard" whose sheet holds Help, New and Open.
		/// </summary>
		internal static ImageLookup NewLibrary()
		{
			string dir = Path.Combine(Path.GetTempPath(), "calrora-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// A 48 by 16 sheet holds three 16-pixel images, matching Index 0 to 2 in the XML and
			// the count of 3 asserted in the lookup test.
			Bitmap sheet = new Bitmap(48, 16);
			Graphics gx = Graphics.FromImage(sheet);
			gx.Clear(Color.Red);
			gx.Dispose();
			sheet.Save(Path.Combine(dir, "std.png"), ImageFormat.Png);
			sheet.Dispose();
			string xml = "<GROUPS><GROUP ID=\"Standard\" ImageList=\"std\"><IMAGE ID=\"Help\" Index=\"0\"/><IMAGE ID=\"New\" Index=\"1\"/><IMAGE ID=\"Open\" Index=\"2\"/></GROUP></GROUPS>";
			// The folder is passed with a trailing separator, and the sheet was saved there as
			// std.png for the group's ImageList "std".
			return new ImageLookup(new MemoryStream(Encoding.UTF8.GetBytes(xml)), dir + Path.DirectorySeparatorChar);
		}

		[Fact]
		public void ImageLookupFindsAnImageByGroupAndItem()
		{
			ImageLookup lookup = NewLibrary();

			ImageReference open = lookup.FindImage("Standard:Open", false);

			Assert.Equal(2, open.ImageIndex);
			Assert.Equal(3, open.ImageList.Images.Count);
			Assert.Equal("Standard:Open", open.ComID);
		}

		[Fact]
		public void ImageLookupFallsBackToHelpForAnUnknownItem()
		{
			ImageLookup lookup = NewLibrary();

			// "NoSuchItem" is not in the group, so the expected index 0 is the Help image.
			ImageReference missing = lookup.FindImage("Standard", "NoSuchItem", false);

			Assert.Equal(0, missing.ImageIndex);
		}

		[Fact]
		public void ImageLookupGivesEachSizeItsOwnReference()
		{
			ImageLookup lookup = NewLibrary();

			ImageReference small = lookup.FindImage("Standard", "New", 16);
			ImageReference large = lookup.FindImage("Standard", "New", 32);

			Assert.Equal(16, small.Size);
			Assert.Equal(32, large.Size);
		}

		[Fact]
		public void RtfToTextKeepsOnlyTheDocumentText()
		{
			string rtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0\fswiss Arial;}}{\colortbl;\red255\green0\blue0;}{\*\generator Writer;}\f0\fs20 Caf\'e9 \b bold\b0  \{x\}\par second\tab line\u8364?}";

			Assert.Equal("Caf\u00e9 bold {x}\r\nsecond\tline\u20ac", XmlTranslator.Function_RtfToText(rtf));
		}
	}
}
