/*
 * Paints a title bar whose height is capped at 40 pixels. It draws a gradient background, optional
 * lines, a vertically centred title and an optional half-transparent image at the right edge.
 * Setting Title or HeaderImage, or resizing, invalidates the control so the Paint handler redraws
 * everything. FinishedSetup must run before an image is painted, because it resolves the image
 * lookup service and builds the renderer the Paint handler uses; it also turns on double-buffered
 * user painting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ObleRen
{
	[Serializable]
	public class Header : System.Windows.Forms.UserControl, IEnvProperties, AppSharp.XAML.IXAMLItem, calrora.ISizeConstraint
	{
		public Color StartColor;
		public Color EndColor;
		public Color TextColor;
		public bool VerticalGradient;
		public bool DrawLines;
		calrora.LargeImageReference headerImage;
		public calrora.LargeImageReference HeaderImage { get { return headerImage; } set { headerImage = value; Invalidate(); } }
		string title = "";

		/// <summary>
		/// Renderer is excluded from serialization and only exists after FinishedSetup has run.
		/// </summary>
		[NonSerialized]
		calrora.Grid.Cells.ImageRenderer Renderer;
		calrora.ImageLookup PicLookup;

		/// <summary>
		/// Leaves red, green and blue unchanged and multiplies alpha by 0.4, so an image drawn
		/// through it comes out at 40% opacity.
		/// </summary>
		[NonSerialized]
		float[][] BWMatrix =
		{
			new float[] {1, 0, 0, 0, 0},
			new float[] {0, 1, 0, 0, 0},
			new float[] {0, 0, 1, 0, 0},
			new float[] {00, 0, 0, .4f, 0},
			new float[] {0, 0, 0, 0, 1}
		};


		[NonSerialized]
		private System.ComponentModel.Container components = null;

		public Header()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		[System.ComponentModel.Editor(typeof(ServiceLocator), typeof(System.Drawing.Design.UITypeEditor))] 
		public ServiceLocator Service { get { return null; } set {} }

		public string Title { get { return title; } set { title = value; Invalidate(); } }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.Name = "TitleBar";
			this.Size = new System.Drawing.Size(476, 59);
			this.Resize += new EventHandler(TitleBar_Resize);
			this.Paint += new PaintEventHandler(TitleBar_Paint);
			
		}

		private void TitleBar_Paint(object sender, PaintEventArgs e)
		{
			if(ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
				return;
			Rectangle r = this.ClientRectangle;
			// Clamps the painted area to MaximumHeight, so a 476x59 control paints only its top
			// 476x40 strip.
			if(r.Height > MaximumHeight)
				r.Height = MaximumHeight;
			Graphics gx = e.Graphics;
			
			Font customFont = new Font("Times New Roman", 18);
			if(VerticalGradient == false)
			{
				// The horizontal path uses a 40-degree linear gradient; the other path hands the
				// gradient to WizardCtl.DrawGrad.
				LinearGradientBrush brush = new LinearGradientBrush(r, StartColor, EndColor,40f, false );
				gx.FillRectangle(brush, r);
				brush.Dispose();
			}
			else
			{
				calrora.WizardCtl ctl = new calrora.WizardCtl();
				ctl.DrawGrad(gx, r, StartColor, EndColor);
			}

			if(DrawLines)
			{
				calrora.WizardCtl ctl = new calrora.WizardCtl();
				ctl.DrawLines(gx, r, EndColor);
			}

			gx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;
			Rectangle r1 = r;
			Rectangle r2 = new Rectangle(r.Left, r.Top,6,r.Height);
			// The title is shifted 5 pixels right and centred vertically by the LineAlignment set
			// above.
			r1.Offset(5,0);
			SolidBrush textBrush = new SolidBrush(TextColor);
			gx.DrawString(Title, customFont, textBrush, r1, sf);
			textBrush.Dispose();
			customFont.Dispose(); 

			if(HeaderImage != null)
			{
				int iconsize = SystemInformation.IconSize.Width;
				// Centres the icon in the clamped area and places it 3 pixels in from the right.
				// With 32-pixel icons and a 476x40 area, y = 20 - 16 = 4 and x = 476 - 32 - 3 =
				// 441.
				int y = r.Height/2 - iconsize/2;
				int space = 3;
				Rectangle ir = new Rectangle(r.Width - iconsize - space, y, iconsize, iconsize);
				Renderer.DrawWithAlpha(gx, HeaderImage, ir, .5f);
			}

			return;
		}

		/// <summary>
		/// Renders entry ImageIndex of the reference's ImageList into an icon-sized bitmap. It then
		/// draws that bitmap through BWMatrix at the same right-edge spot as the header image, but
		/// measured against the full, unclamped ClientRectangle.
		/// </summary>
		void DrawMonoBmp(Graphics gx, calrora.ImageReference ir)
		{
			int iconsize = SystemInformation.IconSize.Width;
			int y = ClientRectangle.Height/2 - iconsize/2;
			int space = 3;
			Rectangle ir2 = new Rectangle(ClientRectangle.Width - iconsize - space, y, iconsize, iconsize);
			
			int w = iconsize;
			int h = iconsize;

			Bitmap bmp = new Bitmap(w,h);
			Graphics gx2 = Graphics.FromImage(bmp); 
			ir.ImageList.Draw(gx2,0,0,ir.ImageIndex );

			System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix(BWMatrix);
			System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
			ia.SetColorMatrix(cm, 
				System.Drawing.Imaging.ColorMatrixFlag.Default,
				System.Drawing.Imaging.ColorAdjustType.Bitmap);

			gx.DrawImage(bmp, ir2, 0, 0, w, h, 
				GraphicsUnit.Pixel, ia);
			ia.Dispose();
			bmp.Dispose();
			gx2.Dispose();
		}

		void TitleBar_Resize(object sender, EventArgs e)
		{
			Invalidate();
		}

		public void FinishedSetup(IServiceProvider provider)
		{
			// Must run before any paint with a HeaderImage set, since it creates the Renderer that
			// the Paint handler calls.
			PicLookup = (calrora.ImageLookup)provider.GetService(typeof(calrora.ImageLookup));
			Renderer = new calrora.Grid.Cells.ImageRenderer(PicLookup);

			// For smoth painting in dialog.
			SetStyle( ControlStyles.DoubleBuffer, true );
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.Selectable, false );
			SetStyle( ControlStyles.UserMouse, true );
			Invalidate();
		}
		
		public void EditObjectProperties()
		{
		}
		
		[AppSharp.XAML.PropertyNonSerialized]
		public bool HasObjectEditor
		{
			get { return true; }
		}
		
		[AppSharp.XAML.PropertyNonSerialized]
		public object ClonedObjectProperties
		{
			get { return null; }
			set {;}
		}
		
		[AppSharp.XAML.PropertyNonSerialized]
		public int MinimumWidth
		{
			get { return -1; }
		}
		
		/// <summary>
		/// Minimum and maximum height are both 40, which fixes the height, while both width limits
		/// return -1.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized]
		public int MinimumHeight
		{
			get { return 40; }
		}
		
		[AppSharp.XAML.PropertyNonSerialized]
		public int MaximumWidth
		{
			get { return -1; }
		}
		
		[AppSharp.XAML.PropertyNonSerialized]
		public int MaximumHeight
		{
			get { return 40; }
		}
	}


}
