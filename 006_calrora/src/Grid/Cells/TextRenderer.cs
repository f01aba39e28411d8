/*
 * Renderers that paint one grid cell from the settings of a BasicLook: plain text, a percentage
 * bar the user can drag, a strip of day boxes counting toward a date, a checkbox, images and
 * icons, text after an icon, and tree indent lines with expand boxes. Each reads its data through
 * GetSetting, usually the blsText entry, and draws into the rectangle it is given.
 * InitializeGraphics supplies the font or image lookup; fields marked NonSerialized are null after
 * deserialization until it runs. The interactive renderers answer CursorOver and the mouse calls,
 * and MouseUp returns the value the gesture produced.
 */
using System;
using System.Drawing;

namespace calrora.Grid.Cells
{
	/// <summary>
	/// Draws one string vertically centred in the cell, trimmed with an ellipsis on a single line
	/// unless built as multi-line.
	/// </summary>
	[Serializable]
	public class TextRenderer : BasicRenderer, IGraphicsInit
	{
		/// <summary>
		/// Used only for measuring in GetNaturalSize; Draw takes its font from the look.
		/// </summary>
		[NonSerialized] public Font Font;
		protected StringFormat Format;
		/// <summary>
		/// Fallback used when the look supplies no blsTextBrush.
		/// </summary>
		private Brush TextBrush;
		/// <summary>
		/// When true, GetNaturalSize measures the real text so wrapped lines can set the height;
		/// otherwise it measures a fixed sample.
		/// </summary>
		private bool MultiLine;
		public string ID = "Text";
	
		public TextRenderer()
		{
			Format = new StringFormat(StringFormat.GenericDefault);
			Format.Trimming = StringTrimming.EllipsisCharacter;
			Format.FormatFlags = StringFormatFlags.NoWrap;
			TextBrush = SystemBrushes.ControlText;
		}

		public TextRenderer(Font font, StringFormat format, bool multiline)
		{
			Font		= font;
			MultiLine	= multiline;
			// Works on a copy, so the trimming changes below leave the caller's StringFormat
			// unchanged.
			Format		= new StringFormat(format);
			// Single-line mode forces NoWrap with ellipsis; multi-line keeps the caller's wrapping
			// flags.
			if (!multiline)
			{
				this.Format.Trimming = StringTrimming.EllipsisCharacter;
				this.Format.FormatFlags = StringFormatFlags.NoWrap;
			}
			TextBrush   = SystemBrushes.ControlText;
		}

		public TextRenderer(Font font, StringFormat format)
		{
			Font		= font;
			// This constructor keeps the caller's object itself, so the NoWrap and ellipsis
			// settings below are applied to that object too.
			Format		= format;
			this.Format.Trimming			= StringTrimming.EllipsisCharacter;
			this.Format.FormatFlags			= StringFormatFlags.NoWrap;
			TextBrush						= SystemBrushes.ControlText;
		}

		public override void Draw(System.Drawing.Graphics  gx, BasicLook look, Rectangle location)
		{
			string	s		= (string)look.GetSetting(eBasicLookSettings.blsText);
			Font	font	= (Font)look.GetSetting(eBasicLookSettings.blsFont);
			int		height	= (int)font.GetHeight();
			// Centres a band of font height plus 10 on the cell: top 10, height 30 and font height
			// 14 give y = 15 - 7 + 10 = 18 and a band 24 high.
			var		rect	= new Rectangle(location.Left, location.Height/2 - height/2 + location.Top, location.Width, height+10);
			Brush	brush	= (Brush)look.GetSetting(eBasicLookSettings.blsTextBrush);
			if (brush==null)
				brush=this.TextBrush;
			// The hint is set on the shared Graphics and stays set after this call returns.
			gx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
			gx.DrawString(s, font, brush, rect, Format);
		}

		public override Size GetNaturalSize(System.Drawing.Graphics gx, BasicLook look, Size gridSize)
		{
			string s	= (string)look.GetSetting(eBasicLookSettings.blsText);
			// The width limit is the grid width; in single-line mode "XXXX" is measured, so the
			// size does not depend on the content.
			var		sz	= gx.MeasureString(MultiLine?s:"XXXX", Font, gridSize.Width, Format);
			int		hi	= (int)sz.Height;
			// Rows are never shorter than a small icon plus 2: with a 16-pixel icon, measured text
			// 13 high becomes 18.
			if (hi < GxUtils.Instance.SmallIconSize.Height + 2)
				hi = GxUtils.Instance.SmallIconSize.Height + 2;
			var		ret	= new Size( (int) sz.Width, hi );
			return ret;
		}

		public void InitializeGraphics(ImageLookup images, Font font)
		{
			Font = font;
		}
	}

	/// <summary>
	/// Draws the numeric blsText as a percentage bar coloured by band, and lets the user drag the
	/// bar's end to change it.
	/// </summary>
	[Serializable]
	public class HistogramRenderer : BasicRenderer, IGraphicsInit
	{
		public string ID = "Histogram";
		[AppSharp.XAML.Mandatory][NonSerialized] public Font Font;
		public StringFormat				Format = StringFormat.GenericDefault;

		public HistogramRenderer()
		{
			this.SupportsInteraction	= true;
			this.Format					= StringFormat.GenericDefault;
		}

		public HistogramRenderer(Font font)
		{
			Font						= font;
			this.SupportsInteraction	= true;
			this.Format					= StringFormat.GenericDefault;
		}

		public override void Draw(System.Drawing.Graphics  gx, BasicLook look, Rectangle location)
		{
			string	s		  = (string)look.GetSetting(eBasicLookSettings.blsText);
			double	pc		  = s==""?0:Convert.ToDouble(s);
			Font	font	  = (Font)look.GetSetting(eBasicLookSettings.blsFont);
			int		isStriked = font.Strikeout ? 1 : 0;
			// The cast binds before the division, so the bar is four fifths of the whole-pixel
			// font height: 15.3 becomes 15, then 15 / 5 * 4 = 12.
			int		height	  = (int)font.GetHeight()/ 5 * 4;
			// Filled length scales the cell width: 40% of 200 gives 80; a result of 0 is raised to
			// 1 so a sliver always shows.
			int		witdh	  = (int)(((double)pc/100) * location.Width);
			if (witdh == 0)
				witdh = 1;
			var		rect	  = new Rectangle(location.Left, location.Height/2 - height/2 + location.Top, witdh, height);
			// Full-width outline drawn around the bar so the unfilled remainder is visible.
			var		rect2     = new Rectangle(location.Left, location.Height/2 - height/2 + location.Top, location.Width, height);
			int		distance  = 220;
			int		wit       = (int)(((double)pc /100)* distance );
			if (wit < 0)
				wit = 0;
			if (wit > distance)
				wit = distance;
			Brush	b		  = null;
			// Bands: below 25 red, 25 up to 50 blue, 50 up to 75 yellow, 75 and above light green.
			if (pc < 25)
				b = Brushes.Red;
			else if(pc < 50)
				b = Brushes.Blue;
			else if(pc < 75)
				b = Brushes.Yellow;
			else
				b = Brushes.LightGreen;

			// A strikeout font overrides the band colour with gray.
			if(isStriked != 0)
				b = Brushes.Gray;

			gx.FillRectangle(b,rect.Left,rect.Top,witdh,rect.Height);

			gx.DrawRectangle(Pens.Gray,rect2);

		}

		public override Size GetNaturalSize(System.Drawing.Graphics gx, BasicLook look, Size gridSize)
		{
			string s	= (string)look.GetSetting(eBasicLookSettings.blsText);
			// Always measures "XXX", so the natural size does not depend on the value.
			var		sz	= gx.MeasureString("XXX", Font, gridSize.Width, Format);
			var		ret	= new Size( (int) sz.Width, (int) sz.Height );
			return ret;
		}

		public override System.Windows.Forms.Cursor CursorOver(BasicLook look, int x, int y, int width, int height)
		{
			string s	= (string)look.GetSetting(eBasicLookSettings.blsText);
			double pc	= s==""?0:Convert.ToDouble(s);
			// The bar edge sits at width * pc / 100; with width 200 and 40% it is 80, and x from
			// 71 to 89 shows the split cursor.
			int witdh	= (int)(width * (pc /100));

			if (x > witdh - 10 && x < witdh + 10)
				return System.Windows.Forms.Cursors.VSplit;
			else
				return System.Windows.Forms.Cursors.Default;
		}

		public override bool MouseDown(BasicLook look, int x, int y, int width, int height)
		{
			// A drag starts only when the press lands on the bar edge, the same zone CursorOver
			// reports.
			return CursorOver(look, x, y, width, height) != System.Windows.Forms.Cursors.Default;
		}

		public override void MouseMove(BasicLook look, int x, int y, int width, int height)
		{
			// Clamping keeps the percentage within 0–100: x 150 in a width of 200 stores 75.
			if (x > width)
				x = width;

			if ( x < 0)
				x = 0;

			double pc = (double)x / (double)width * 100;

			// Writes the new percentage back as text, so the next Draw shows the dragged bar.
			look.SetSetting(eBasicLookSettings.blsText, pc.ToString());
		}

		public override object MouseUp(BasicLook look, int x, int y, int width, int height)
		{
			try
			{
				// Returns the final percentage as a double, or null when the text is not a number.
				return Convert.ToDouble(look.GetSetting(eBasicLookSettings.blsText));
			}
			catch (Exception)
			{
				return null;
			}
		}

		public void InitializeGraphics(ImageLookup images, Font font)
		{
			Font = font;
		}
	}


	/// <summary>
	/// Draws a row of day boxes starting today, weekends shaded and the box of the date in blsValue
	/// highlighted.
	/// </summary>
	[Serializable]
	public class DateOutlookRenderer : BasicRenderer, IGraphicsInit
	{
		[NonSerialized]  public Font Font;
		[NonSerialized]  public StringFormat Format;
		[NonSerialized]  public ImageLookup PicLookup;
		public string ID = "DateOutlook";

		public DateOutlookRenderer()
		{
		}

		public DateOutlookRenderer(Font font, ImageLookup pics )
		{
			Font						= font;
			this.SupportsInteraction	= false;
			this.PicLookup				= pics;
		}

		public override void Draw(System.Drawing.Graphics  gx, BasicLook look, Rectangle location)
		{
			// blsValue must hold a DateTime; the unboxing cast throws for anything else.
			DateTime maxDate  = (DateTime)look.GetSetting(eBasicLookSettings.blsValue);
			Font	font	  = (Font)look.GetSetting(eBasicLookSettings.blsFont);
			// Boxes are five sixths of the whole-pixel font height: 18 gives 15.
			int	    height	  = (int)font.GetHeight() /6*5;
			int		witdh	  = location.Width;
			if (witdh == 0)
				witdh = 1;
			var		boxDay    = new Rectangle(location.Left, location.Height/2 - height/2 + location.Top, witdh, height);
			var		monit     = new Rectangle(location.Left, location.Height/2 - height/2 + location.Top, location.Width, height);

			var dayOfWeek = DateTime.Now.DayOfWeek;
			// TimeSpan.Days truncates, and each box decrements this counter, so the highlighted
			// box is the one where it reaches zero: a date 2.5 days ahead gives 2 + 1 = 3, so the
			// fourth box (index 3) is highlighted; past dates give no highlight.
			int nowToMaxDay = new TimeSpan(maxDate.Ticks - DateTime.Now.Ticks).Days + 1;

			// Boxes are 10 wide on a 12-pixel step and drawn only while x + 12 < Right: a 60-wide
			// cell at 0 gets boxes at 0, 12, 24 and 36.
			for(int x = location.Left; x + 12 < location.Right; x +=12)
			{
				var boxDay2 = new Rectangle(x, boxDay.Top, 10, height);

				// The weekend test comes first, so a target date falling on a weekend is shaded
				// rather than salmon.
				if (dayOfWeek == System.DayOfWeek.Saturday || dayOfWeek == System.DayOfWeek.Sunday)
				{
					gx.FillRectangle(SystemBrushes.ControlLight, boxDay2);
					gx.DrawRectangle(SystemPens.ControlDark, boxDay2);
				}
				else if (nowToMaxDay == 0)
				{
					gx.FillRectangle(Brushes.Salmon, boxDay2);
					gx.DrawRectangle(SystemPens.ControlText, boxDay2);
				}
				else
				{
					gx.DrawRectangle(SystemPens.ControlDark, boxDay2);
				}

				// DayOfWeek runs Sunday = 0 to Saturday = 6, so the modulo wraps Saturday to
				// Sunday.
				dayOfWeek =  (DayOfWeek)(((int)dayOfWeek + 1) % 7);
				nowToMaxDay--;
			}
		}
		public void InitializeGraphics(ImageLookup images, Font font)
		{
			Font = font;
		}
	}

	/// <summary>
	/// Maps the text to a checked, unchecked or in-progress image and draws it through an
	/// IconRenderer.
	/// </summary>
	[Serializable]
	public class CheckboxRenderer :  BasicRenderer, IGraphicsInit
	{
		private IconRenderer Renderer;
		public string ID = "Checkbox";

		public CheckboxRenderer()
		{
			Renderer					= null;
			SupportsInteraction			= true;
			Type						= eType.trImage;
		}
		public CheckboxRenderer(ImageLookup picLookup)
		{
			// bigSmall false selects the small icon size.
			Renderer					= new IconRenderer(picLookup, false);
			SupportsInteraction			= true;
			Type						= eType.trImage;
		}

		private string GetImage(BasicLook look)
		{
			string      s       = (string) look.GetSetting(eBasicLookSettings.blsText);
            bool        fld     = false;
            string      ret;
			// Null text yields an empty name, which DrawIcon skips because it has no colon.
			if (s == null)
				return "";
            // "TRUE" or "1" in any case means checked; every other text, "FALSE" and "0" included,
            // means unchecked.
            if (s.ToUpper() == "TRUE" || s.ToUpper() == "1")
                fld = true;
            if (s.ToUpper() == "FALSE" || s.ToUpper() == "0")
                fld = false;
            ret = (fld) == true ? "Grid:Checked" : "Grid:UnChecked";

            // Any non-null "InProgress" setting, which MouseUp sets, overrides both states.
            if (look.GetSetting("InProgress") != null)
                ret = "Grid:CheckInProgress";

			return ret;
		}
		public override void Draw(System.Drawing.Graphics  gx, BasicLook look, Rectangle location)
		{
			Draw(gx, look, location, false);
		}

		public override void Draw(System.Drawing.Graphics  gx, BasicLook look, Rectangle location, bool forPrinter)
		{
			// forPrinter is passed on so the icon renderer can choose its printer path.
			Renderer.DrawIcon(gx, GetImage(look), look, location, forPrinter);
		}

		public override Size GetNaturalSize(System.Drawing.Graphics  gx, BasicLook look, Size gridSize)
		{
			return Renderer.GetNaturalSize(gx, look, gridSize);
		}

		public override System.Windows.Forms.Cursor CursorOver(BasicLook look, int x, int y, int width, int height)
		{
			return System.Windows.Forms.Cursors.Default;
		}
  
		
		public override bool MouseDown(BasicLook look, int x, int y, int width, int height)
		{
			// Always accepts the press, so every click in the cell reaches MouseUp.
			return true;
		}
  
		public override void MouseMove(BasicLook look, int x, int y, int width, int height)
		{
			
		}
  
		public override object MouseUp(BasicLook look, int x, int y, int width, int height)
		{
            // Boolean.Parse accepts only "True" or "False" in any case, so here the text must be
            // one of those, unlike GetImage, which also reads "1" and "0".
            bool fld = Boolean.Parse(look.GetSetting(eBasicLookSettings.blsText).ToString());
            // Draw shows the in-progress image for as long as this setting stays non-null.
            look.SetSetting("InProgress", "1");
			// The toggled state is returned as the cell's new value.
			return !fld;
		}
		public void InitializeGraphics(ImageLookup images, Font font)
		{
			// Rebuilds the icon renderer from the supplied lookup at small size.
			Renderer = new IconRenderer(images, false);
		}

	}

	/// <summary>
	/// Draws an image named "Group:Item" from a look setting, found in PicLookup at the size held
	/// in Width.
	/// </summary>
	[Serializable]
	public class ImageRenderer : BasicRenderer, IGraphicsInit
	{
		[AppSharp.XAML.Mandatory] public ImageLookup PicLookup;
		public string ID = "Image";
		private float[][] BWMatrix = new float[][]
		{
			new float[]{1,0,0,0,0},
			new float[]{0,1,0,0,0},
			new float[]{0,0,1,0,0},
			new float[]{0,0,0,0.4f,0},
			new float[]{0,0,0,0,1},
		};
		/// <summary>
		/// Both the lookup size and the side of the square drawn by DrawIcon; IconRenderer.Init
		/// sets it from an icon size.
		/// </summary>
		public int Width;
		/// <summary>
		/// Setting key: a string picks a named setting, otherwise it is cast to eBasicLookSettings.
		/// </summary>
		public object Field				= eBasicLookSettings.blsText;
		private float Alpha				= 1.0f;
		public ImageRenderer()
		{
			this.SupportsInteraction	= true;
		}

		public ImageRenderer(ImageLookup lookup, float alpha)
		{
			PicLookup					= lookup;
			this.Alpha					= alpha;
			this.SupportsInteraction	= true;
		}

		public ImageRenderer(ImageLookup lookup)
		{
			PicLookup					= lookup;
		}

		public void DrawWithAlpha(System.Drawing.Graphics gx, string data, Rectangle location, float alpha)
		{
			// Splits at every colon and draws only exactly two parts: "Grid:Checked" gives group
			// "Grid" and item "Checked", while "a:b:c" or a name without a colon draws nothing.
			string[] sp		= data.ToString().Split(':');
			if (sp.Length != 2)
				return;
			var iref			= PicLookup.FindImage(sp[0], sp[1], Width);
			DrawWithAlpha(gx, iref, location, alpha);
		}

		public void DrawWithAlpha(System.Drawing.Graphics gx, ImageReference ir, Rectangle location, float alpha)
		{
			// Draws at the top-left of location at the group's size from SizeOfGroup, not at
			// Width.
			PicLookup.DrawWithAlphaTransparency(gx, location.Left, location.Top, ir.Group, ir.Item, PicLookup.SizeOfGroup(ir.Group), null);
		}

		public void DrawIcon(System.Drawing.Graphics  gx, object data, BasicLook look, Rectangle location, bool forPrinter)
		{
			ImageReference	iref;
			if (data == null)
				return;
			if (data is string)
			{
				string	s	  = data.ToString();
				int		i	  = s.IndexOf(":");
				if (i == -1)
					return;
				// Splits at the first colon only, so "a:b:c" gives group "a" and item "b:c".
				iref		  = PicLookup.FindImage(s.Substring(0, i), s.Substring(i+1), Width);
			}
			else if (data is ImageReference)
			{
				iref = (ImageReference)data;
			}
			else
			{
				// Data that is neither a string nor an ImageReference throws.
				throw new System.ApplicationException();
			}

			// Centres a Width square: a cell 100 wide and 20 high at (0, 40) with Width 16 puts it
			// at (42, 42).
			var	 rect	  = new Rectangle( location.Width/2 - Width/2 + location.Left, location.Height/2 - Width/2 + location.Top, Width, Width);
			if (iref != null)
			{
				int	 size = this.Width;
				// At small icon size on screen the image list draws directly; for the printer or
				// any other size the alpha-aware drawing is used.
				if (size == GxUtils.Instance.SmallIconSize.Width)
				{
					if (forPrinter == false)
						iref.ImageList.Draw(gx, rect.Left, rect.Top, iref.ImageIndex);
					else 
						PicLookup.DrawWithAlphaTransparency(gx, rect.Left, rect.Top, iref.Group, iref.Item, size, null);
				}
				else
				{
					PicLookup.DrawWithAlphaTransparency(gx, rect.Left, rect.Top, iref.Group,  iref.Item, size, null);
				}
			}
		}

		private string GetData(BasicLook look)
		{
			string s		= "";
			if (Field is string)
				s = (string) look.GetSetting(Field.ToString());
			else
				s = (string) look.GetSetting((eBasicLookSettings)Field);
			return s;
		}

		public override void Draw(System.Drawing.Graphics  gx, BasicLook look, Rectangle location)
		{
			// Draw takes the DrawWithAlpha path, which places the image at the corner instead of
			// centring it as DrawIcon does.
			DrawWithAlpha(gx, GetData(look), location, Alpha);
		}

		public override Size GetNaturalSize(System.Drawing.Graphics  gx, BasicLook look, Size gridSize)
		{
			return new Size(Width, Width);
		}

		public void InitializeGraphics(ImageLookup images, Font font)
		{
			PicLookup = images;
		}
	}

	/// <summary>
	/// An ImageRenderer sized to the system or small icon that reads its image from Field or
	/// blsText and draws it centred through DrawIcon.
	/// </summary>
	[Serializable]
	public class IconRenderer : ImageRenderer, IGraphicsInit
	{
		/// <summary>
		/// True selects the system icon width, false the small icon width; kept so
		/// InitializeGraphics can repeat the same choice.
		/// </summary>
		public bool BigSmall;
		/// <summary>
		/// When false, Field is ignored and blsText is read.
		/// </summary>
		public bool UseField			= true;
	
		public IconRenderer()
		{
			// Only Field is set here; Width stays 0 until Init runs through InitializeGraphics.
			Field						= "SmallIcon";
		}
		
		public IconRenderer(ImageLookup picLookup, bool bigSmall)
		{
			Init(picLookup, bigSmall);
		}
		
		public IconRenderer(ImageLookup picLookup, bool bigSmall, string field)
		{
			Field						= field;
			Init(picLookup, bigSmall);
		}

		public void Init(ImageLookup picLookup, bool bigSmall)
		{
			Width						= bigSmall?System.Windows.Forms.SystemInformation.IconSize.Width:GxUtils.Instance.SmallIconSize.Width;
			PicLookup					= picLookup;
			BigSmall					= bigSmall;
			Type						= eType.trImage;
			this.SupportsInteraction	= true;
		}
  
		/// <summary>
		/// With a string Field the setting is returned uncast, so an ImageReference value reaches
		/// DrawIcon as well as a "Group:Item" string.
		/// </summary>
		private object GetData(BasicLook look)
		{
			object s		= "";
			if (Field == null || !UseField)
				s = (string)look.GetSetting(eBasicLookSettings.blsText);
			else if (Field is string)
				s = look.GetSetting(Field.ToString());
			else
				s = (string)look.GetSetting((eBasicLookSettings)Field);
			return s;
		}
		
		public override void Draw(System.Drawing.Graphics  gx, BasicLook look, Rectangle location)
		{
			Draw(gx, look, location, false);
		}
		public override void Draw(System.Drawing.Graphics  gx, BasicLook look, Rectangle location, bool forPrinter)
		{
			DrawIcon(gx, GetData(look), look, location, forPrinter);
		}
		

		/// <summary>
		/// Every press is accepted, and MouseUp reports true as the result of the click.
		/// </summary>
		public override bool MouseDown(BasicLook look, int x, int y, int width, int height)
		{
			return true;
		}
  
		public override void MouseMove(BasicLook look, int x, int y, int width, int height)
		{
			
		}
  
		public override object MouseUp(BasicLook look, int x, int y, int width, int height)
		{
			return true;
		}

		public void InitializeGraphics(ImageLookup images, Font font)
		{
			// Re-runs Init with the new lookup, keeping the size choice and Field.
			Init(images, BigSmall);
		}


	}

	/// <summary>
	/// Draws a small icon from the "SmallIcon" setting, then the text to its right.
	/// </summary>
	[ Serializable()  ]
	public class TextIconRenderer : BasicRenderer, IGraphicsInit
	{
		private IconRenderer    rndIcon;
		private TextRenderer    rndText;
		public string ID = "TextIcon";
		public TextIconRenderer(Font font, StringFormat format, ImageLookup picLookup, bool bigSmall)
		{
			rndIcon					= new IconRenderer(picLookup, bigSmall, "SmallIcon");
			rndText					= new TextRenderer(font, format);
		}
  
		public  override Size GetNaturalSize(System.Drawing.Graphics gx, BasicLook look, Size gridSize)
		{
			Size isz				= rndIcon.GetNaturalSize(gx, look, gridSize);
			Size tsz				= rndText.GetNaturalSize(gx, look, gridSize);

			// Widths add and the taller height wins: an icon 16×16 and text 40×18 give 56×18.
			return new Size(isz.Width + tsz.Width, System.Math.Max(tsz.Height, isz.Height));
		}
  
		public  override void Draw(System.Drawing.Graphics gx, BasicLook look, Rectangle location)
		{
			Rectangle   rect        = location;
			// The icon gets a slot one small icon wide and is centred inside it.
			rect.Width				= GxUtils.Instance.SmallIconSize.Width;
			rndIcon.Draw(gx, look, rect);
			// The text starts after the icon's natural width.
			location.Offset(rndIcon.GetNaturalSize(gx, look, new Size(0, 0)).Width, 0);
			rndText.Draw(gx, look, location);
		}

		public void InitializeGraphics(ImageLookup images, Font font)
		{
			rndIcon = new IconRenderer(images, false, "SmallIcon");
			// Rebuilds both parts with a small icon and the generic default format.
			rndText = new TextRenderer(font, StringFormat.GenericDefault);
 
		}
	}

	/// <summary>
	/// Draws dotted indent lines for a row's tree depth and a plus or minus box where the row can
	/// expand.
	/// </summary>
	[ Serializable ]
	public class TreeLineRenderer : BasicRenderer
	{
    
		/// <summary>
		/// Pixels per indent level, and also the width of the click zone at the right edge.
		/// </summary>
		public    const int			  LevelWidth			= 12;
		public	  const string		  IndentField			= "Indent";
		public	  const string		  ExpansionField		= "Expand";
		public enum ExpansionType
		{
			Leaf, Plus, Minus
		}
		/// <summary>
		/// Side of the square box area, which Inflate later shrinks to 8 pixels.
		/// </summary>
		private	  const int			  squareHeight 			= 18;
		public string ID = "Tree";
		/// <summary>
		/// Built once in the static constructor and used by every instance: a 1-pixel dotted silver
		/// pen.
		/// </summary>
		public static readonly Pen    SharedPen				= null;
		public static readonly Brush  SharedBrush			= null;
    
		static TreeLineRenderer()
		{
			SharedBrush							= Brushes.Gray;
			SharedPen							= new Pen(System.Drawing.Color.Silver);
			SharedPen.Width						= 1.0f;
			SharedPen.DashStyle					= System.Drawing.Drawing2D.DashStyle.Dot;
		}

		public TreeLineRenderer()
		{
			this.SupportsInteraction		    = true;
			this.ActionOnMouseDown				= true;
		}

		public override bool MouseDown(BasicLook look, int x, int y, int width, int height)
		{
			// A click counts only within LevelWidth pixels of the right edge of the given width.
			if (x > width - LevelWidth)
				return true;
			else
				return false;
		}

		public static int GetWidth(int indent)
		{
			// One column per level plus the row's own column and 2 pixels: indent 2 gives 3 * 12 +
			// 2 = 38.
			indent++;
			return (indent * LevelWidth) + 2;
		}

		static public int GetWidth(System.Data.DataRow row)
		{
			// The "_Indent" column must hold an int for this unboxing cast.
			return GetWidth((int)row["_Indent"]);
		}

		public override object MouseUp(BasicLook look, int x, int y, int width, int height)
		{
			if (x > width - LevelWidth)
				return true;
			else
				return false;
		}

		public static void DrawStatic(System.Drawing.Graphics gx, BasicLook look, Rectangle location, bool linesOnly)
		{
			// The "Indent" setting must be a boxed long; the unboxing cast throws for an int.
			long indent = (long)look.GetSetting(IndentField);
			// A missing "_IsHeader" counts as false; header rows get lines only.
			bool isHeader			= (look.GetSetting("_IsHeader")!=null) && (bool)look.GetSetting("_IsHeader");
			object lvs				= look.GetSetting(eBasicLookSettings.blsText);
			bool lvv				= true;
			// Null or DBNull counts as active; otherwise the value must be an int, and 0 or less
			// draws a light gray, unfilled box.
			if (lvs!=null && lvs != DBNull.Value)
				lvv = ((int)lvs > 0);
			if (isHeader)
				linesOnly = true;

			ExpansionType exp		= (ExpansionType)look.GetSetting(ExpansionField);

			int				left    = location.Left;
			Pen				pen		= SharedPen;
			int				top		= location.Y;
			int				bot		= location.Bottom + 2;
			int				x;
			int				mid;
      
			// One vertical line per level, 6 pixels into each 12-pixel column, run 2 pixels past
			// the bottom so lines join the next row: Left 0 and indent 2 give lines at 6 and 18,
			// leaving left at 24.
			for (int i = 0; i < indent; i++)
			{
				x					= left + 6;
				gx.DrawLine(pen, x, top, x, bot);
				left				+= LevelWidth;
			}
      
			// Continuing that example, the 6-pixel horizontal stub runs from 18 to 24 at
			// mid-height.
			int				Middle	= left - 6;
			mid						= (bot - top)/2 + top;

			if (!linesOnly)
				gx.DrawLine(pen, Middle, mid, Middle + 6, mid);
        
			// The 18-pixel square starts 3 pixels left of the row's column; Inflate(-5) turns it
			// into an 8-pixel box, at x 26 in the example.
			left					-= 3;
			Rectangle   rect		= new Rectangle(left, mid - squareHeight/2,
				squareHeight, squareHeight);
			Pen			rectPen		= SystemPens.ControlText;
			int			penSpace	= 2;
			if (!lvv)
				rectPen				= Pens.LightGray;
			
			rect.Inflate(-5, -5);
			// Leaf rows get no box.
			if (exp == TreeLineRenderer.ExpansionType.Plus || exp == TreeLineRenderer.ExpansionType.Minus)
			{
				if (!linesOnly)
				{
					if (lvv)
						gx.FillRectangle(SystemBrushes.ControlLight, rect);
					gx.DrawRectangle(rectPen, rect);
					// Shrinking 2 more leaves a 4-pixel interior for the strokes; Minus draws only
					// the horizontal one and Plus adds the vertical one.
					rect.Inflate(-penSpace, -penSpace);
					mid					= (rect.Bottom - rect.Top)/2 + rect.Top;
					gx.DrawLine(rectPen, new PointF(rect.Left, mid),
						new PointF(rect.Right, mid));
					if (exp == TreeLineRenderer.ExpansionType.Plus)
					{
						mid				= (rect.Right - rect.Left)/2 + rect.Left;
						gx.DrawLine(rectPen, new PointF(mid, rect.Top),
							new PointF(mid, rect.Bottom));
					}
				}
			}
		}

		public override void Draw(System.Drawing.Graphics gx, BasicLook look, Rectangle location)
		{
			DrawStatic(gx, look, location, false);
		}

		public override Size GetNaturalSize(System.Drawing.Graphics gx, BasicLook look, Size gridSize)
		{
			// Takes the full grid width and asks for a height of only 1.
			return new Size(gridSize.Width, 1);
		}

	}

}
