/*
 * Wraps a DisplayBarCtl as a status bar. Init clears it, adds a centred text cell keyed "main",
 * and then adds one right-aligned image cell for each group of four strings. The two nested cell
 * classes measure and draw themselves when the bar asks, and both refuse resizing by returning
 * false from SetNewSize. BackColor and Refresh are forwarded to the inner bar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using static calrora.Colors;

namespace calrora
{
	public class StatusBar : System.Windows.Forms.UserControl
	{
		private DisplayBarCtl bar;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Hides the control's own BackColor, so the colour is read from and set on the inner bar.
		/// </summary>
		public new System.Drawing.Color BackColor
		{
			get{return bar.BackColor;}
			set{bar.BackColor = value;}
		}

		public StatusBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Repaints only the inner bar.
		/// </summary>
		public new void Refresh()
		{
			bar.Invalidate();
		}

		/// <summary>
		/// Reads items in groups of four: id, first image name, caption, second image name. Eight
		/// strings make two cells keyed by their ids. A count that is not a multiple of four
		/// throws, but only after the bar has been cleared and the main cell added.
		/// </summary>
		public void Init(ImageLookup lookup, string mainText, params string[] items)
		{
			StatusBarTextCell tc = new StatusBarTextCell(mainText, Font, -1);
			bar.Clear();
			bar.AddCell("main", tc, DisplayBarCtl.eAlignment.aCenter);
			tc.Resizable = false;

			if(items.Length % 4 != 0)
				throw new ApplicationException("Expecting four parameters, id, image, text, image.");

			Graphics g = CreateGraphics();
			for(int i=0; i<items.Length; i+=4)
			{
				string item = items[i];
				string pic1 = items[i+1];
				string caption = items[i+2];
				string pic2 = items[i+3]; 

				Rectangle rc = new Rectangle(new Point(), new Size(128, 100));
				StatusBarImageCell cell = new StatusBarImageCell(lookup, Font, pic1, caption, pic2, -1);
				bar.AddCell(item, cell, DisplayBarCtl.eAlignment.aRight);
			}
			g.Dispose();
		}

		/// <summary>
		/// Works only for ids of image cells added by Init; "main" is a text cell, and the cast
		/// would fail.
		/// </summary>
		public StatusBarImageCell GetCell(string id)
		{
			return (StatusBarImageCell)bar.GetCell(id);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
				{
					components.Dispose();
				}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.bar = new DisplayBarCtl();
			this.SuspendLayout();
			// 
			// bar
			// 
			this.bar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bar.Name = "bar";
			this.bar.ShowUnderline = false;
			this.bar.Size = new System.Drawing.Size(396, 20);
			this.bar.TabIndex = 0;
			// 
			// StatusBar
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.bar});
			this.Name = "StatusBar";
			this.Size = new System.Drawing.Size(396, 20);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Plain text cell. Init gives it a width of -1, which MeasureItem and GetSize report
		/// unchanged.
		/// </summary>
		public class StatusBarTextCell : Cell
		{
			public int Width = 0;
			private string Text = "";
			private int Gap = 2;
			private System.Drawing.Font DefaultFont;

			public StatusBarTextCell(string caption, System.Drawing.Font font, int width)
			{
				Text = caption;
				Draggable = false;
				DefaultFont = font;
				Width = width;
				ShowToolTip = false;
			}

			public override void MeasureItem(System.Drawing.Graphics gx, System.Drawing.Font ft, System.Drawing.Rectangle rc, DisplayBarCtl.eOrientation orient, bool sideLabel, ref int cx, ref int cy)
			{
				System.Drawing.SizeF sf = gx.MeasureString(Text, ft, 1000);
				cx = this.Width;
				// Height is the text height plus 6 px. It is measured with the bar's font ft but
				// drawn with DefaultFont.
				cy = (int)sf.Height + 6; // height of my item
			}

			public override void DrawItem(Graphics gx, Font ft, Rectangle rcOrig, Cell.eState state, DisplayBarCtl.eOrientation orient, bool sideLabel)
			{
				Rectangle rcItems = rcOrig;
				// The text box shrinks by 2*Gap and then by Gap on each side, 6 px in all, so a
				// 100 px cell leaves 88 px.
				rcItems.Inflate(-Gap*2, 0);
				
				Rectangle rc = rcOrig;
				rcItems.Inflate(-Gap, 0);

				StringFormat sf = new System.Drawing.StringFormat(StringFormatFlags.NoClip);
				sf.LineAlignment = System.Drawing.StringAlignment.Center;
				gx.DrawString(Text, DefaultFont, System.Drawing.SystemBrushes.ControlText, new RectangleF(rcItems.Location, rcItems.Size), sf);				
			}

			/// <summary>
			/// Returning false here and in the image cell refuses any width change.
			/// </summary>
			public override bool SetNewSize(int newWidth)
			{
				return false;
			}

			public override int GetSize()
			{
				return Width;
			}
		}

		/// <summary>
		/// Cell with an optional icon before and after its text. An image that is not found leaves
		/// its reference null, and that icon is skipped.
		/// </summary>
		public class StatusBarImageCell : Cell
		{
			public ImageReference IR1;
			public ImageReference IR2;
			public int Width = 0;
			public string Text = "";
			private int Gap = 2;
			private System.Drawing.Font DefaultFont;

			public StatusBarImageCell(ImageLookup picLookup, System.Drawing.Font font, string image1, string text, string image2, int width)
			{
				Init(picLookup, font, image1, text, image2, width);
			}

			public void Init(ImageLookup picLookup, System.Drawing.Font font, string image1, string text, string image2, int width)
			{
				this.ShowToolTip = false;
				Text = text;
				IR1 = picLookup.FindImage(ImageLookup.GetGroup(image1), ImageLookup.GetItem(image1), false);
				IR2 = picLookup.FindImage(ImageLookup.GetGroup(image2), ImageLookup.GetItem(image2), false);
				Draggable = false;
				DefaultFont = font;
				Width = width;			
			}

			public override void MeasureItem(Graphics gx, Font ft, Rectangle rc, DisplayBarCtl.eOrientation orient, bool sideLabel, ref int cx, ref int cy)
			{
				// Each present icon adds the small icon width plus 2, and the text adds 10. With
				// both icons of width w and text 50 px wide, cx is 2w + 64.
				cx = 0;

				if(IR1 != null)
					cx += GxUtils.Instance.SmallIconSize.Width + Gap;
				if(IR2 != null)
					cx += GxUtils.Instance.SmallIconSize.Width + Gap;

				SizeF sf = gx.MeasureString(Text, ft, 1000);
				cx += (int)sf.Width+10; // length plus text gap
				cy = (int)sf.Height + 6; // height of my item
			}

			public override void DrawItem(System.Drawing.Graphics gx, System.Drawing.Font ft, System.Drawing.Rectangle rcOrig, Cell.eState state, DisplayBarCtl.eOrientation orient, bool sideLabel)
			{
				Rectangle rcItems = rcOrig;
				rcItems.Inflate(-Gap*2, 0);
				
				Rectangle rc = rcOrig;
				rc.Inflate(-Gap, 0);

				// Hover fills the cell, inset 2 px per side, with the selection colour and
				// switches the text to the highlight colour.
				bool Selected = (state == Cell.eState.Hover);
				if(Selected)
				{
					System.Drawing.SolidBrush br = new SolidBrush(ColorUtil.VSNetSelectionColor);
					gx.FillRectangle(br, rc);
					br.Dispose();
				}
				// Vertical offset that centres a small icon within rcItems.
				int y = rcItems.Height/2 - GxUtils.Instance.SmallIconSize.Height/2;
				int indent = 0;

				if(IR1 != null)
				{
					IR1.ImageList.Draw(gx, rcItems.X+indent, rcItems.Y+y, IR1.ImageIndex);
					// The text moves right by one icon width while the box keeps its width, so the
					// IR2 position below is measured from this shifted box.
					rcItems.X += GxUtils.Instance.SmallIconSize.Width;
				}

				StringFormat sf = new System.Drawing.StringFormat(StringFormatFlags.NoClip);
				sf.LineAlignment = System.Drawing.StringAlignment.Center;
				gx.DrawString(Text, DefaultFont, Selected ? System.Drawing.SystemBrushes.HighlightText : System.Drawing.SystemBrushes.ControlText, new RectangleF(rcItems.Location, rcItems.Size), sf);
				
				if(IR2 != null)
					IR2.ImageList.Draw(gx, rcItems.X+rcItems.Width-GxUtils.Instance.SmallIconSize.Width, rcItems.Y+y, IR2.ImageIndex);
			}

			public override bool SetNewSize(int newWidth)
			{
				return false;
			}

			public override int GetSize()
			{
				return Width;
			}
		}
	}
}
