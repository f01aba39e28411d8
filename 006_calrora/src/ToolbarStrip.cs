/*
 * Builds a toolbar control from Windows Forms menus. ConvertMainMenu and ConvertMenu walk the menu
 * items, FromMenuItem parses each item into an id, caption, image and flags, and AddButton and
 * AddSeparator append cells to the left side of the DisplayBarCtl base. Each cell type supplies
 * MeasureItem for its size and DrawItem for painting, using pens and brushes from the owning
 * strip's Colors. Those pens and brushes stay null until SetToolbarBackColor calls Setup, so it
 * must run before cells paint. Buttons forward clicks to the original menu item and show submenus
 * as a context menu.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

using static calrora.Colors;

namespace calrora
{
	/// <summary>
	/// Toolbar that shows menu items as image and text buttons.
	/// </summary>
	public class ToolbarStrip : DisplayBarCtl
	{
		/// <summary>
		/// Class ImageButton
		/// </summary>
		public class ImageButton:Cell
		{
		
			private ImageList Images = null;
			private int ImageID = -1;
			private bool ShowText =false;
		
			public bool Highlight =false;
			private int Gap =2;
			private string  Caption ="";
			private bool ShowImage = false;
			private bool ShowDropDown = false;
			
			public Menu MenuDropDown = null;
			public MenuItem HijackedMenu =null;
			private System.Drawing.Size DropDownTriangle = new Size(5,4);
			public ToolbarStrip Owner =null;
            private ImageReference Image = null;
			/// <summary>
			/// Drop-down buttons reserve an 11 pixel column at the right for the arrow.
			/// </summary>
			public ImageButton(ToolbarStrip owner,string caption,ImageReference image,bool showText,bool showPicture,bool showDropDown,bool isChecked)
			{
				Owner =owner;
				Checked =isChecked;
                Image = image;
				Caption =caption;
				ShowText=showText;
				ShowImage=showPicture;
				ShowDropDown =showDropDown;
				DropDownable =ShowDropDown;			
				DropDownWidth =11;
			}
			private int textWidth =0;

			/// <summary>
			/// Width trace with Gap 2, a 16 pixel image, 40 pixel text and a drop-down: 4 + 18 + 42
			/// + 2 + 11 = 77. The measured text width is cached in textWidth, and DrawItem reuses
			/// it, so MeasureItem must run before DrawItem.
			/// </summary>
			public override void MeasureItem(System.Drawing.Graphics gx, Font ft, Rectangle rc,DisplayBarCtl.eOrientation orient, bool sideLabel, ref int cx, ref int cy)
			{
				cx  = Gap*2;
				if (ShowImage)
					cx +=Image.Size + Gap;
				if (ShowText)
				{
					textWidth =(int)gx.MeasureString(Caption,ft,300).Width ;
					cx += textWidth+ Gap;
				}
				cx +=Gap;
				if (ShowDropDown)
				{
					cx+= DropDownWidth;
				}
				// Without an image list the height is fixed at 16.
				if (Images == null  )
				{
					cy =16;
					return;
				}
				cy = Image.Size;
			}
			public override void DrawItem(System.Drawing.Graphics gx, Font ft, Rectangle rcOrig, eState state, DisplayBarCtl.eOrientation orient,bool sideLabel)
			{
			
				// The frame rectangle is inflated by Gap vertically, so it reaches 2 pixels above
				// and below the cell.
				Rectangle rc =rcOrig;
				rc.Inflate(0,Gap);
				Rectangle cell=rcOrig;
				if (Highlight)
				{
					SolidBrush brush =new SolidBrush(Color.FromArgb(245,182,175));
					GxUtils.Instance.FillGradientVert(gx,Color.FromArgb(245,182,175),rc,rc);
					brush.Dispose();
					gx.DrawRectangle(Pens.Red,rc);
				}
				// Later checks override earlier ones. For example, Hover alone gives
				// HighlightBackground, but Hover with Checked gives BackgroundPlus.
				if (state != eState.Normal || Checked )
				{
					
					Color background = Color.Black;
					if (state == eState.Hover)
					{
						background = Owner.Colors.HighlightBackground;
					}

					if ( Checked)
					{
						background = Owner.Colors.HighlightBackground;
					}

					if ( state == eState.Down || (state == eState.Hover && Checked))
				    {
						background = Owner.Colors.BackgroundPlus;
					}

					if ( state == eState.DropDown)
					{
						background = Owner.Colors.BackgroundPlus ;
					
					}
					GxUtils.Instance.FillGradientVert(gx,background,rc,rc);
				
					if (state == eState.DropDown)
					{
						gx.DrawRectangle(Owner.Colors.BackgroundPlusPen,rc);
					}
					else
					{
					
						gx.DrawRectangle(Owner.Colors.BackgroundPlusPen,rc);
					}
				
				}

				
				// Content starts Gap*2 in, matching the leading padding that MeasureItem counts.
				cell.Offset(Gap*2,0);
				if (ShowImage)
				{
				
					bool bHover  =(state == eState.Hover);
				
					Image.Draw(gx,cell.X ,cell.Y );
					cell.Offset(Image.Size, 0);
					cell.Offset(Gap, 0);
				}
				if (ShowText)
				{
					Rectangle rcText = cell;					
					SizeF sizeText = new SizeF(textWidth,GxUtils.Instance.SmallIconSize.Height);
					int iCenter = (int)sizeText.Height;
					int iWidthOfText = (int)sizeText.Width;
					// The text is centered vertically on the small icon height, not on the
					// measured font height.
					rcText.Y +=rcText.Height/2 -iCenter/2 ;
					SolidBrush brBackground = null;
					if (state == eState.Down)
					{
						brBackground = new SolidBrush(Owner.Colors.Background);
					}
					else
					{
						brBackground = new SolidBrush(Owner.Colors.Foreground);
					}
					gx.DrawString(Caption,ft, brBackground,rcText);
					// Advances by the width cached during MeasureItem.
					cell.X +=iWidthOfText;
					cell.Offset(Gap, 0);
					brBackground.Dispose();
				}
				cell.Offset(Gap, 0);
				if (ShowDropDown)
				{
					// Stores where the arrow column starts, as an offset from the cell's left
					// edge.
					DropDownXPos = cell.X -rcOrig.Left;
				
					if (state != eState.Normal)
					{
						// Draws a divider between the button body and the arrow whenever the
						// button is not in its normal state.
						gx.DrawLine((state == eState.DropDown)?Owner.Colors.BackgroundPlusPen:Owner.Colors.HighlightBackgroundPen,cell.X,rc.Top,cell.X,rc.Bottom);
					}					
					
					// Centers the 5 by 4 triangle in the arrow column: x is cell.X + 5 - 2. The
					// fourth point repeats the first to close the polygon.
					int x = cell.X+ DropDownWidth/2 - DropDownTriangle.Width/2;
					int y = rcOrig.Y + rcOrig.Height/2 - DropDownTriangle.Height/2+1;

					Point []arrow =  new Point [4] 
					{	
						new Point(x,y),
						new Point(x+DropDownTriangle.Width,y),
						new Point(x + DropDownTriangle.Width /2,y + DropDownTriangle.Height),
						new Point(x,y)
					};
				
					gx.FillPolygon(Owner.Colors.ForegroundBrush,arrow);
				}
			}
			/// <summary>
			/// Copies each submenu item into a new FlatMenuItem that carries the button's image,
			/// and keeps the source item in HostageMenuItem along with its checked state. The
			/// foreach casts every item to FlatMenuItem, so submenu items must already be
			/// FlatMenuItem instances, which FromMenuItem's ConvertToFlat provides. The menu is
			/// shown at XPos, YPos relative to the strip.
			/// </summary>
			public override void DoDropDown()
			{
				
			
				if ( MenuDropDown != null)
				{
					FlatMenuItem []  flats = new FlatMenuItem[MenuDropDown.MenuItems.Count];
					int x=0;
					foreach(FlatMenuItem mi in MenuDropDown.MenuItems)
					{
						flats[x] =new FlatMenuItem(mi.Text,Image,mi.Shortcut,null);
						flats[x].HostageMenuItem = mi;
						flats[x].Checked = mi.Checked;
						x+=1;
					}
					ContextMenu cx = new ContextMenu (flats);
					cx.Show(this.Owner,new Point(XPos,YPos));
				}
			}
			/// <summary>
			/// Clicks are forwarded to the menu item the button was built from. Nothing happens
			/// when there is none.
			/// </summary>
			public override void DoClick()
			{
				if( HijackedMenu!= null)
				{
					HijackedMenu.PerformClick();
				}
			}
		}
		/// <summary>
		/// Class Separator
		/// </summary>
		public class Separator:Cell
		{
			ImageList				Images =null;
			private int				Gap =2;
			public ToolbarStrip		Owner=null;

			public Separator(ToolbarStrip owner,ImageList il)
			{
				Images = il;	
				ShowToolTip=false;	 
				Owner =owner;
			}
			/// <summary>
			/// The width is half the image width, and the height is the image height plus 4.
			/// Without an image list the size is 8 by 8.
			/// </summary>
			public override void MeasureItem(System.Drawing.Graphics gx, Font ft, Rectangle rc, DisplayBarCtl.eOrientation orient,bool sideLabel, ref int cx, ref int cy)
			{			
				if ( Images == null)
				{
					cx =8;
					cy = 8;
					return;
				}
				cx = Images.ImageSize.Width/2;
				cy = Images.ImageSize.Height +Gap*2;
			}
		
			public override void DrawItem(System.Drawing.Graphics gx, Font ft, Rectangle rcOrig, eState state, DisplayBarCtl.eOrientation orient,bool sideLabel)
			{			
				// Draws one vertical line down the middle of the cell, extended by Gap above and
				// below.
				rcOrig.Inflate(0,Gap);
				gx.DrawLine(Owner.Colors.BackgroundPlusPen,rcOrig.Left+rcOrig.Width/2,rcOrig.Top,rcOrig.Left+rcOrig.Width/2,rcOrig.Top+rcOrig.Height);
			}		
			
		}	
		/// <summary>
		/// Class Grip
		/// </summary>
		public class Grip:Cell
		{
		
			ImageList		Images =null;
			public ToolbarStrip Owner = null;
			private int		Gap =2;
			public Grip(ToolbarStrip owner,ImageList il)
			{
				Owner =owner;
				Images = il;	
			}
			/// <summary>
			/// The width is always 9. Without an image list the height is 16 - 6 = 10.
			/// </summary>
			public override void MeasureItem(System.Drawing.Graphics gx, Font ft, Rectangle rc, DisplayBarCtl.eOrientation orient,bool sideLabel, ref int cx, ref int cy)
			{			
				cx =9;
				if ( Images == null)
				{
					cy = 16-Gap*3;
					return;
				}
				cy = Images.ImageSize.Height -Gap*2;
			}		
			public override void DrawItem(System.Drawing.Graphics gx, Font ft, Rectangle rcOrig, eState state, DisplayBarCtl.eOrientation orient,bool sideLabel)
			{
				// Narrows the rectangle by 1 on each side and extends it by 4 above and below. It
				// then draws 2 pixel dashes on every second row to form the grip texture.
				rcOrig.Inflate(-1,Gap*2);
				for(int y= rcOrig.Y; y < rcOrig.Bottom; y+=2){
					gx.DrawLine(Owner.Colors.BackgroundPlusPen,rcOrig.X +2,y,rcOrig.X +4,y);
				}
			}		
			
		}
		public ToolbarStrip()
		{
			InitializeComponent();
			// Colors starts with system colors, but its pens and brushes are not created here.
			Colors = new ColorSetup();
			base.BackColor =Colors.Background;
			GlintGradient =true;
		}
		
		/// <summary>
		/// The getter returns a fixed color and the setter ignores its value. The real background
		/// goes through base.BackColor in the constructor and in SetToolbarBackColor.
		/// </summary>
		public Color BackColor
		{
			get
			{
				return Color.AliceBlue;
			}
			set
			{
			}
		}
		public void SetToolbarBackColor(Color backColor,Color foreColor,Color selColor)
		{
			base.BackColor =backColor;


			Colors.Background = backColor;
			
			// Derives BackgroundPlus from black and the new back color with
			// ColorUtil.CalculateColor, then rebuilds pens and brushes through Setup.
			Colors.BackgroundPlus = ColorUtil.CalculateColor(Color.Black,backColor,80);
			Colors.Foreground = foreColor;
			Colors.HighlightBackground = selColor;
			Colors.Setup();
		}
		internal static readonly ColorSetup ColorConfig = new ColorSetup();

		public class ColorSetup
		{
			public Color Background=Color.Empty;
			public Color BackgroundPlus=Color.Empty;
			public Color Foreground=Color.Empty;
			public Color HighlightBackground= Color.Empty;
			public Brush BackgroundBrush =null;
			public Pen  BackgroundPlusPen =null;
			public Pen  HighlightBackgroundPen =null;
			public Brush ForegroundBrush =null;
			public ColorSetup()
			{
				Background = SystemColors.Control;
				BackgroundPlus  = SystemColors.ControlDark;
				Foreground = SystemColors.ControlText;
				HighlightBackground = SystemColors.Highlight;

			}
			/// <summary>
			/// Creates new brushes and pens from the current color fields. Changing a color field
			/// has no effect on painting until this runs again.
			/// </summary>
			public void Setup()
			{
				BackgroundBrush = new SolidBrush(Background);
				ForegroundBrush = new SolidBrush( Foreground);

				BackgroundPlusPen = new Pen( BackgroundPlus);
				HighlightBackgroundPen = new Pen( HighlightBackground);

				ForegroundBrush = new SolidBrush(Foreground);
			}
		}
		public ColorSetup Colors = null;
		
		/// <summary>
		/// True until the first AddButton inserts the grip. ConvertMenu resets it when clearing.
		/// </summary>
		private bool FirstCell =true;
		private void InitializeComponent()
		{			
			Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ToolbarStrip";
			this.Load += new System.EventHandler(this.ToolbarStrip_Load);
		}

		/// <summary>
		/// The first button on an empty strip is preceded by a Grip cell. Text is shown only for a
		/// non-empty caption, and the image only for a non-null image.
		/// </summary>
		public ImageButton AddButton(string id,string caption,ImageReference image, bool dropdown,bool isChecked)
		{

			if (FirstCell)
			{
				FirstCell =false;
				// add grip
				Cell cell = AddCell("Grip",new Grip(this,null),eAlignment.aLeft);
				cell.ShowToolTip =false;
			}

			Cell c= AddCell(id,new ImageButton(this,caption,image,caption!= "",image!= null,dropdown, isChecked),eAlignment.aLeft);
			c.Owner = this;
			return (ImageButton)c;
		}
		int SeparatorID =0;
		/// <summary>
		/// Returns without adding when the last left cell is already a separator, so two separators
		/// never sit side by side.
		/// </summary>
		public  void AddSeparator(string id,ImageList il)
		{
			if (LeftCells.Count >0)
			{
				Cell c = LeftCells[LeftCells.Count-1] as Cell;
				if ( c is ToolbarStrip.Separator)
				{
					return;
				}
			}
			Cell cell = AddCell(id,new Separator(this,il),eAlignment.aLeft);
		}
	
		private void ToolbarStrip_Load(object sender, EventArgs e)
		{
			// The toolbar does not take focus, and it handles mouse input itself.
			this.SetStyle(ControlStyles.Selectable,false);
			this.SetStyle(ControlStyles.UserMouse,true);
		}
		/// <summary>
		/// Returns false for invisible items and for ids starting with '^'. The ref values are only
		/// assigned on some paths, so callers must initialize them. A FlatMenuItem's text uses
		/// prefixes: '+' sets highlight and '!' forces text. After '#', the second segment is used,
		/// so "+Save#Store" yields highlight with id and caption "Store", and "a#b#c" yields "b".
		/// </summary>
		public static bool FromMenuItem(MenuItem  menu, ImageLookup images, ref string id, ref bool forceText, ref string caption,ref bool highlight,ref ImageReference image, ref Menu subMenu, ref MenuItem hijackedMenu)
		{
			if ( !menu.Visible)
			{
				return false;
			}
		
			
			
			if (menu is FlatMenuItem)
			{
				FlatMenuItem fc =(FlatMenuItem)menu;
				id = fc.Text;
				if (id.StartsWith("^"))
				{
					return  false;
				}
				if ( id.StartsWith("+"))
				{
					highlight =true;
					id = id.Substring(1);
				}
				if ( id.StartsWith("!"))
				{
					forceText =true;
					id = id.Substring(1);
					caption =id;
				}
				else
				{
					caption =id;
				}
				
				image =fc.Image;
				
				if ( menu.MenuItems.Count >0)
				{
					subMenu = menu;
				}
				hijackedMenu = fc.HostageMenuItem;
				
				if (caption.IndexOf("#")>-1)
				{
					caption= caption.Split(new char[]{'#'})[1];
				}
				if (id.IndexOf("#")>-1)
				{
					id = id.Split(new char[]{'#'})[1];
				}
				
				return true;
			}
			string text = menu.Text;
			hijackedMenu = menu;
			// Plain items may carry "name:a*b". That yields caption "name" and an image from
			// FindImage("a", "b", false). A colon without '*' throws ApplicationException.
			if (text.IndexOf(":")!=-1)
			{
				string [] arr =text.Split(new char[]{':'});
				string [] sizes = arr[1].Split(new char[]{'*'});
				if (sizes.Length ==1)
				{
					throw new System.ApplicationException("The menu item format for '"+text+"' should be item:item*item");
				}
				text = arr[0];
			    image  = images.FindImage(sizes[0],sizes[1],false);
				caption = text;		
			}
			else
			{
				caption = text;
				image= null;
			}
			if (caption.StartsWith("!"))
			{
				forceText =true;
				caption = caption.Substring(1);				
			}
			
			id = caption;
			// Submenus are converted to FlatMenuItem in place before the '^' check, so hidden
			// items still get converted.
			if (menu.MenuItems.Count >0)
			{			
				subMenu = menu;			
				if (!(menu is FlatMenuItem ))
				{			
					FlatMenuItem.ConvertToFlat(menu,images);
				}
			}
			if ( id.StartsWith("^"))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Only the first top-level menu clears the strip, because lastWasSep becomes false once
		/// any buttons are added. A separator follows each top-level menu that added buttons, and
		/// only items with images are shown.
		/// </summary>
		public void ConvertMainMenu(MainMenu menu,ImageLookup images)
		{				
			bool lastWasSep =true;
			bool doSep =true;
			foreach(Menu m in menu.MenuItems)
			{				
				if (ConvertMenu(m,images,lastWasSep,true,ref doSep))						
				{
					AddSeparator("sep"+SeparatorID.ToString(),null);
					lastWasSep = false;
				}
			}
		}
		/// <summary>
		/// Discards the separator state that the other overload reports back.
		/// </summary>
		public bool ConvertMenu(Menu menu, ImageLookup images,bool clear,bool onlyImages)
		{
			bool tmpDummy =true;
			return ConvertMenu(menu,images,clear,onlyImages,ref tmpDummy);
		}
		/// <summary>
		/// SeparatorID increments per item, which gives separator cells distinct ids. An item whose
		/// id is "-" becomes a separator unless one was just added. When onlyImages is set, only
		/// items with an image become buttons. The caption is passed only when there is no image or
		/// text is forced, and the arrow appears when the submenu has items.
		/// </summary>
		public bool ConvertMenu(Menu menu, ImageLookup images,bool clear,bool onlyImages,ref bool lastWasSep)
		{
			if ( clear)
			{
				SeparatorID =0; 	
				Clear();
				FirstCell =true;
			}
			bool added =false;

		


			foreach(MenuItem  m in menu.MenuItems)
			{		
				SeparatorID++;
				string 	id= "";
				string 	caption ="";
				int 	imageID =-1;
				
				ImageList images2 =null;
				Menu subMenu = null;
				MenuItem hijackedMenu = null;
				bool forceText=false;
				ImageReference image =null;
				bool highlight=false;
			
				bool canAdd = FromMenuItem(m,images,ref id,ref forceText,ref caption,ref highlight,ref image,ref subMenu, ref hijackedMenu);

				if (canAdd)
				{
					ImageButton i  = null;
					if (id =="-")
					{
						if (!lastWasSep)
						{
							AddSeparator("sep"+SeparatorID.ToString(),images2);
							lastWasSep = true;
						}
					}
					else if (id!="")
					{
						if ((onlyImages && image!=null) || !onlyImages )
						{		
							i =(ImageButton)AddButton(id,(image==null || forceText)?caption:"",image,
								(subMenu!=null && subMenu.MenuItems.Count>0),
								m.Checked);
							lastWasSep = false;
							added = true;

							i.HijackedMenu = hijackedMenu;
							i.Highlight = highlight;
							if ( subMenu != null)
							{
								i.MenuDropDown = subMenu;							
							}
						}
					}				
				}
			}
			return added;
		}
	}
}
