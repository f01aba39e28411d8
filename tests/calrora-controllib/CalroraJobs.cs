using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calrora;
using calrora.Splitter;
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
			first.InitializeFromContent(true);
			byte[] saved = SplitterCtl.SerializeMemento(first.GetMemento());

			TextBox left2, right2;
			SplitterCtl second = NewSplitter(out left2, out right2);
			second.Load(new MemoryStream(saved));

			Assert.Equal(left.Bounds, left2.Bounds);
			Assert.Equal(right.Bounds, right2.Bounds);
			Assert.True(left2.Width < right2.Width);
		}
	}
}
