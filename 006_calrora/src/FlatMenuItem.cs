using System;
using System.Drawing;
using System.Windows.Forms;
using static calrora.Colors;




namespace calrora
{
	/// <summary>
	/// A menu item that draws itself in a flat style.
	/// </summary>
	public class FlatMenuItem : MenuItem
	{
		public MenuItem HostageMenuItem;
		public Object Tag;
		public bool MenuMergePoint;
		public bool MenuMergeItem;

		protected static ImageList menuImages; // the list of all the menu icons
		private string shortcuttext = "";

		// these are the colors we're using to draw the menus
		// in the case of Windows SE color theme, all these colors are set accordingly
		private static ColorGroup group = ColorGroup.GetColorGroup();

		/// <summary>
		/// These static fields are set in the order they are written, so they must stay below the
		/// declaration of group.
		/// </summary>
		private static Color bgColor = group.bgColor;
		private static Color stripeColor = group.stripeColor;
		private static Color selectionColor = group.selectionColor;
		private static Color borderColor = group.borderColor;

		/// <summary>
		/// Stripe and icon offsets are built from this value. With 16-pixel small icons it is 21,
		/// so STRIPE_WIDTH becomes 23.
		/// </summary>
		private static int iconSize = GxUtils.Instance.SmallIconSize.Width+5;
		private static int itemHeight;
		private static bool doColorUpdate = false;

		// bitmap we draw in the menu (it will be stretched to fit the space allocated for the menuitem)
		private Bitmap icon;
		// menu item click handler, if any
		private EventHandler clickHandler;

		public ImageReference Image;

		// Icons are scaled to BITMAP_SIZE pixels wide/high
		private static int BITMAP_SIZE = 16;
		/// <summary>
		/// This must stay below iconSize: static fields are set in the order they are written, and
		/// iconSize would still be 0 if this came first.
		/// </summary>
		private static int STRIPE_WIDTH = iconSize + 2;
		private static Color transparentColor = Color.FromArgb(192,192,192);

		/// <summary>
		/// Collects the items of a menu collection into an array of flat menu items.
		/// </summary>
		/// <param name="col">menu collection of items to turn into flata menus</param>
		/// <returns>the array of flat menu items</returns>
		static public  MenuItem[] CreateArray(Menu.MenuItemCollection col)
		{
			// create the array
			FlatMenuItem[] menus = new FlatMenuItem[ col.Count ];

			//Convert each one in to a FlatMenuItem
			int index=0;
			foreach(MenuItem i in col)
			{
				menus[index] = i as FlatMenuItem;
				// The assert runs only in debug builds. In release builds, an item that is not a
				// FlatMenuItem leaves a null in the array.
				System.Diagnostics.Debug.Assert(menus[index] != null);
				index++;
			}

			return menus;
		}



		#region Constructors
        public FlatMenuItem() : this( (string)null, (EventHandler)null)
        { }
		/// <summary>
		/// a custom menu item that does proper flat drawing
		/// </summary>
		public FlatMenuItem(string name, EventHandler handler, Shortcut shortcut) : this(name, handler)
		{
			Initialize(shortcut, handler, null);
		}

		public FlatMenuItem(string name, ImageReference image, Shortcut shortcut, EventHandler handler) : this(name, handler)
		{
			Initialize(shortcut, handler, image);
		}

		public FlatMenuItem(string name, EventHandler handler):base(name, handler)
		{
			Initialize(Shortcut.None, handler, null);
		}

		private void Initialize(Shortcut shortcut, EventHandler handler, ImageReference image)
		{
			// Chained constructors run Initialize twice, for example the three-argument
			// constructors through this(name, handler). OwnerDraw is already true by the second
			// call, so the handlers are subscribed only once.
			if (!this.OwnerDraw)
			{
				this.Click += new EventHandler(this.HostageClick);
				this.Select += new EventHandler(this.HostageSelect);
			}

			this.OwnerDraw = true;
			this.Shortcut = shortcut;
			this.clickHandler = handler;
			// This overwrites any image set by an earlier call, so the last Initialize in the
			// chain decides the image.
			Image = image; // may already be done in overloaded ctor
		}
		#endregion

		public object Clone()
		{
			// This is a shallow copy. HostageMenuItem, Image and the click handler are shared with
			// the source item.
			return base.MemberwiseClone();
		}

		private void HostageClick(object sender, EventArgs e)
		{
			try
			{
				if (this.HostageMenuItem != null)
				{
					// Although it seems like the obvious choice, calling this.PerformClick causes
					// an infinite loop, due presumably to Microsoft's bungling of the native menu
					// classes. So we have to use the HostageMenu...which could be done better.
                    this.HostageMenuItem.PerformClick();
				}
			}
			catch(Exception ex)
			{
				// Pressing Cancel rethrows the exception to the caller. Pressing OK swallows it
				// and the click is ignored.
				if(MessageBox.Show("An unhandled error occured: " + ex.Message + "(" + ex.GetType().Name + ")\r\n\r\nIf you continue this application it may be in an inconsistent state. Continue?",
					"Fatal Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel) 
					throw;
			}
		}

		// unfortunately the native Select event is broken, so this is not called for some odd reason. Therefore,
		// no context sensitive hints are shown. For now. Plead to Microsoft.
		private void HostageSelect(object sender, EventArgs e)
		{
			if (HostageMenuItem != null) 
				this.HostageMenuItem.PerformSelect();
		}

		/// <summary>
		/// The clone shares the Image and click handler references but gets new event wiring. Every
		/// child must be a FlatMenuItem, or the foreach cast throws.
		/// </summary>
		public static MenuItem CloneMenu(FlatMenuItem currentItem)
		{
			// don't copy events
			FlatMenuItem newItem = new FlatMenuItem(currentItem.Text, currentItem.Image, currentItem.Shortcut, currentItem.ClickHandler);
			newItem.Enabled = currentItem.Enabled;
			newItem.Checked = currentItem.Checked;
			newItem.RadioCheck = currentItem.RadioCheck;
			newItem.Visible = currentItem.Visible;
			newItem.MenuMergeItem = currentItem.MenuMergeItem;
			newItem.MenuMergePoint = currentItem.MenuMergePoint;

			foreach(FlatMenuItem child in currentItem.MenuItems)
				newItem.MenuItems.Add( CloneMenu(child) );

			return newItem;
		}


		#region Properties
		public string ShortcutText
		{
			get{ return shortcuttext; }
			set{ shortcuttext = value; }
		}

		/// <summary>
		/// The setter changes one static value, so it affects every FlatMenuItem.
		/// </summary>
		public Color TransparentColor
		{
			get { return transparentColor; }
			set { transparentColor = value; }
		}

		public EventHandler ClickHandler
		{
			get { return clickHandler; }
			set { clickHandler = value; }
		}
		#endregion

		#region OnSelect

		override protected void OnSelect(EventArgs e)
		{
			base.OnSelect(e);
		}
		#endregion

		#region Menu coloring
		static public void UpdateMenuColors(object sender, EventArgs e)
		{
			// The system colors are shared. Unfortunately Color is a struct, so
			// We can't tell when it needs to be updated, so we'll just redraw
			// the menu when one is drawn
			doColorUpdate = true;
		}

		private void DoUpdateMenuColors()
		{
			ColorGroup group = ColorGroup.GetColorGroup();
			
			bgColor = group.bgColor;
			stripeColor = group.stripeColor;
			selectionColor = group.selectionColor;
			borderColor = group.borderColor;

			doColorUpdate = false;
		}
		#endregion

		#region MeasureItem

		override protected void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem(e);

			// Figure out the shortcut string
			if (this.Shortcut != Shortcut.None)
			{
				String s = "";
				// Shortcut values hold the key code in the low byte and modifier flags above it:
				// 0x20000 is Ctrl, 0x10000 is Shift and 0x40000 is Alt. Ctrl+Shift+F5 gives c =
				// 0x74, which produces "Ctrl+Shift+F5".
				int shortcut = (int)this.Shortcut;
				int c = shortcut & 0xff;
				if ((shortcut & 0x20000) > 0) s += "Ctrl+";
				if ((shortcut & 0x10000) > 0) s += "Shift+";
				if ((shortcut & 0x40000) > 0) s += "Alt+";
				// Key codes 0x70 to 0x7B are F1 to F12, so 0x70 - 0x70 + 1 gives "F1". Any other
				// key is shown as the character with its code.
				if (c >= 0x70 && c <= 0x7b) s += "F" + (c - 0x70 + 1);
				else if (this.Shortcut == Shortcut.Del) s += "Del";
				else s += (char)c;
				this.shortcuttext = s;
			}

			// Handle separators
			if (this.Text == "-")
			{
				e.ItemHeight = 8;
				e.ItemWidth = 4;
				return;
			}
			
			// Compute width of the menu item
			bool toplevel = (this.Parent == this.Parent.GetMainMenu());
			string shortcutText = this.shortcuttext;
			if (toplevel) shortcutText = "";
			int stringWidth = (int)e.Graphics.MeasureString(Text + shortcutText, SystemInformation.MenuFont).Width;

			// Height
			int height = 2;
			// Every non-separator item gets the system menu height plus 2 pixels. The glyph and
			// icon offsets read this value back through itemHeight.
			e.ItemHeight = SystemInformation.MenuHeight + height;

			// Width
			if (toplevel) e.ItemWidth = stringWidth - 5;
			else       e.ItemWidth = stringWidth + 45;

			// Keep track of the height for other paint methods
			itemHeight = e.ItemHeight;
		}
		#endregion

		#region DrawItem

		// Called for each item to be drawn
		override protected void OnDrawItem(DrawItemEventArgs e)
		{
			// check to see if the main window will override these calls
			if (this.Text.Equals("*"))
			{
				// this is our special menu padding, we'll manually create
				// the paint areas

				Rectangle bounds= new Rectangle(e.Bounds.X, e.Bounds.Y, this.Parent.GetMainMenu().GetForm().ClientRectangle.Right + SystemInformation.FrameBorderSize.Width - e.Bounds.X,
					SystemInformation.MenuHeight);

				SolidBrush backBrush = new SolidBrush(GxUtils.Instance.ThemeBackColor);
				e.Graphics.FillRectangle(backBrush, bounds);
				backBrush.Dispose();

				return;
			}

			base.OnDrawItem(e);

			// The colour refresh is delayed until the next draw, because UpdateMenuColors only
			// sets a flag.
			if (doColorUpdate) DoUpdateMenuColors();

			Graphics graphics = e.Graphics;
			Rectangle bounds2 = e.Bounds;
			bool selected = (e.State & DrawItemState.Selected) > 0;
			bool toplevel = (this.Parent == this.Parent.GetMainMenu());
			bool enabled = (e.State & DrawItemState.Disabled) == 0;

			if (toplevel) 
			{
				DrawBackground(graphics, bounds2, e.State, toplevel, Image != null, enabled);
				DrawMenuText(graphics, bounds2, Text, shortcuttext, Enabled, toplevel, e.State);
				return;
			}

			DrawBackground(graphics, bounds2, e.State, toplevel, Image != null, enabled);

			if (Image != null)
				DrawIcon(graphics, Image, bounds2, selected, Enabled, this.Checked);
			else if (this.Checked && Image == null)
				DrawIcon(graphics, Image, bounds2, selected, Enabled, this.Checked);
			else if (RadioCheck)
				DrawMenuGlyph(graphics, bounds2, selected, false);

			if (this.Text == "-") 
			{
				DrawSeparator(graphics, bounds2);
				return;
			}

            // Only the text after the first "#" is shown. For example, "x#Open" is drawn as
            // "Open".
            string strText = "";
            if (Text.IndexOf("#") != -1)
                strText = Text.Substring(Text.IndexOf("#") + 1);
            else
                strText = Text;

			DrawMenuText(graphics, bounds2, strText, shortcuttext, Enabled, toplevel, e.State);
		}

		#region Drawing methods
		public void DrawMenuGlyph(Graphics g, Rectangle bounds, bool selected, bool bCheckMark)
		{
			// This centres the 16-pixel glyph in the stripe. With itemHeight 22 and STRIPE_WIDTH
			// 23, it lands 3 pixels down and 3 pixels in.
			int yoff = bounds.Top + (itemHeight - BITMAP_SIZE) / 2;
			int xoff = bounds.Left + (STRIPE_WIDTH - BITMAP_SIZE) / 2;
			ControlPaint.DrawMenuGlyph(g, xoff, yoff, 16, 16, MenuGlyph.Checkmark);
 
		}

		public void DrawIcon(Graphics g, ImageReference image, Rectangle bounds, bool selected, bool enabled, bool isChecked)
		{
			Color bgcolor = System.Drawing.Color.FromArgb(0, 128, 128);

			int yoff = bounds.Top + (itemHeight - BITMAP_SIZE) / 2;
			int xoff = bounds.Left + (STRIPE_WIDTH - BITMAP_SIZE) / 2;
			if (enabled) 
			{
				if (selected) 
				{
					// If we should draw the inset rectangle
					if (isChecked)
					{
						DrawCheckedRectangle(g, bounds, image == null);

						if (image != null)
							image.Draw(g, xoff + 1, yoff);
					}
					else
					{
						if (image != null)
							image.Draw(g, xoff, yoff);
					}
				} 
				else 
				{	
					// item is normal
					if(isChecked)
						DrawCheckedRectangle(g, bounds, image == null);

					if (image != null)
						image.Draw(g, xoff + 1, yoff);
				}
			} 
			else if (image != null) 
			{
				image.Draw(g, xoff + 1, yoff);
			}
		}

		// A hack to avoid having all these local variables cluttering up our draw method
		private void DrawCheckedRectangle(Graphics g, Rectangle bounds, bool drawCheck)
		{
			int yoff = bounds.Top + (itemHeight - BITMAP_SIZE) / 2;
			int xoff = bounds.Left + (STRIPE_WIDTH - BITMAP_SIZE) / 2;
			
			if (drawCheck == false)
			{
				// draw selected rectangle inset into icon area
				SolidBrush selectionBrush = new SolidBrush(selectionColor);
				Pen borderPen = new Pen(borderColor);
				g.FillRectangle(selectionBrush, bounds.Left + 1, bounds.Top + 1, STRIPE_WIDTH - 3, bounds.Height - 3);
				g.DrawRectangle(borderPen, bounds.Left + 1, bounds.Top + 1, STRIPE_WIDTH - 3, bounds.Height - 3);

				selectionBrush.Dispose();
				borderPen.Dispose();
			}
			else
			{
				DrawMenuGlyph(g, bounds, true, true);
			}
		
		}

		public void DrawSeparator(Graphics g, Rectangle bounds)
		{
			int y = bounds.Y + bounds.Height/2;
			g.DrawLine(new Pen(SystemColors.ControlDark),
				bounds.X + iconSize + 7, y, bounds.X + bounds.Width - 2, y);
		}

		public void DrawBackground(Graphics g, Rectangle bounds, DrawItemState state, bool toplevel, bool hasicon, bool enabled)
		{
			bool highlighted = (state & DrawItemState.Selected) > 0;
			// HotLight counts as highlighted as well, but only a top-level item that is actually
			// Selected gets the raised submenu style.
			if (highlighted || (state & DrawItemState.HotLight) > 0) 
			{
				// Selected or HotLight item
				if (toplevel && highlighted)
				{
					// Top level menu item is selected to show a submenu
					bounds.Inflate(-1,0);
					SolidBrush backBrush = new SolidBrush(GxUtils.Instance.ThemeSelectionBackColor);
					g.FillRectangle(backBrush, bounds);
					ControlPaint.DrawBorder3D(g, bounds.Left, bounds.Top, bounds.Width, bounds.Height, Border3DStyle.Flat, Border3DSide.Left|Border3DSide.Top|Border3DSide.Right);
					backBrush.Dispose();
				}
				else
				{
					// Menuitem is selected (not submenu)
					SolidBrush selectionBrush = new SolidBrush(GxUtils.Instance.ThemeSelectionBackColor);
					SolidBrush bgBrush = new SolidBrush(bgColor);
					Pen borderPen = new Pen(borderColor);

					if (enabled)
					{
						g.FillRectangle(selectionBrush, bounds);
						g.DrawRectangle(borderPen,
							bounds.X, bounds.Y,
							bounds.Width - 1, bounds.Height - 1);
					}
					else
					{
						g.FillRectangle(selectionBrush, bounds);
						bounds.X += STRIPE_WIDTH;
						bounds.Width -= STRIPE_WIDTH;
						g.FillRectangle(bgBrush, bounds);
					}
                
					selectionBrush.Dispose();
					borderPen.Dispose();
					bgBrush.Dispose();
				}
			} 
			else 
			{
				if (!toplevel) 
				{
					// Non-top level item and not selected, draw stripe
					Rectangle stripeBounds = new Rectangle(bounds.X,
						bounds.Y, STRIPE_WIDTH, bounds.Height);

					GxUtils.Instance.FillGradientHoriz(g, GxUtils.Instance.ThemeBackColor,
						stripeBounds, stripeBounds);

					// Bounds adjusted to avoid drawing over stripe area
					bounds.X += STRIPE_WIDTH;
					bounds.Width -= STRIPE_WIDTH;

					SolidBrush bg = new SolidBrush(bgColor);
					g.FillRectangle(bg, bounds);

					bg.Dispose();
				}
				else
				{
					SolidBrush fill = new SolidBrush(GxUtils.Instance.ThemeBackColor);
					g.FillRectangle(fill, bounds);
					fill.Dispose();
				}
			}  
		}

		// Note: Newer Windows versions don't draw the ampersand as
		// an underline. So if a mnemonic was specified, it must
		// either be removed or underlined. We do the latter.
		public void DrawMenuText(Graphics g, Rectangle bounds,
			String text, String shortcut,
			bool enabled, bool toplevel, DrawItemState state)
		{
			StringFormat format = new StringFormat();
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

			// These flags detect an all-black or all-white Control colour, which is used to pick
			// readable text brushes.
			bool zerobright = false;
			if (SystemColors.Control.ToArgb() == Color.FromArgb(255, 0, 0, 0).ToArgb()) zerobright = true;

			bool fullbright = false;
			if (SystemColors.Control.ToArgb() == Color.FromArgb(255, 255, 255, 255).ToArgb()) fullbright = true;

			// WinXP has decided to remove the ampersand. Unfortunately we need to
			// mimic it since it's the native look.
			string realText = text;
			if (toplevel) 
			{
				// Only the first "&" is removed from a top-level item, and only for measuring. The
				// original text is restored before drawing so the mnemonic is still underlined.
				int amp = text.IndexOf("&");
				if (amp != -1) text = text.Remove(amp, 1);
			}

			// Drawing the string requires an offset since we took out the amp
			int strLength = (int)g.MeasureString(text, SystemInformation.MenuFont).Width;
			// Top-level text is centred in its bounds; other items start past the icon stripe.
			int xoff = toplevel ?
				bounds.Left + (bounds.Width - strLength) / 2 :
				bounds.Left + iconSize + 10;

			int yoff = 4;
			if (toplevel) yoff = 2;

			int yoff1 = bounds.Top + yoff;

			Brush textBrush = null;
			if (!enabled)
			{
				textBrush = new SolidBrush(Color.FromArgb(120, SystemColors.MenuText));
			}
			else if (zerobright)
			{
				textBrush = new SolidBrush(Color.FromArgb(255, SystemColors.MenuText));
			}
			else
			{
				textBrush = new SolidBrush(Color.Black);
			}

			if (fullbright)
			{
				if ((state & DrawItemState.HotLight) > 0 || 
					((state & DrawItemState.Selected) > 0 && !toplevel))
				{
					// draw it again in foreground to brighten it up
					if (textBrush != null)
						textBrush.Dispose();

					textBrush = new SolidBrush(Color.FromArgb(255, Color.White));
				}
			}

			// We draw the string in two ways, depending on toplevel
			// so we can maintain compatibility with the system. The
			// only way this works is because toplevel always uses an
			// ampersand as a mnemonic prefix.

			// Restore the underline mnemonic if this is toplevel
			if (toplevel) text = realText;

			// At most one each of the "+", "!" and "^" markers is stripped, and only in that order
			// at the start of the text.
			if (text.StartsWith("+"))
				text = text.Substring(1);

			if (text.StartsWith("!"))
				text = text.Substring(1);

			if (text.StartsWith("^"))
				text = text.Substring(1);

            g.DrawString(text,
                SystemInformation.MenuFont,
                textBrush,
                xoff, yoff1, format);

			// The shortcuts are slightly different for toplevel items
			if (!toplevel) 
			{
			    // Right-to-left formatting makes the shortcut end near bounds.Width - 10, so it
			    // lines up on the right.
			    format.FormatFlags = format.FormatFlags | StringFormatFlags.DirectionRightToLeft;

                g.DrawString(shortcut,
                    SystemInformation.MenuFont,
                    textBrush,
                    bounds.Width-10, bounds.Top + yoff, format);
			}

			if (textBrush != null)
				textBrush.Dispose();
		}
		#endregion
		#endregion



		/// <summary>
		/// Finds the actual Menuitem in the specified collection.
		/// </summary>
		/// <param name="menuName">Uses an internal format that looks like this
		/// menu/submenu/item/...</param>
		/// <returns>the matching menu item, or null</returns>
		static public MenuItem FindMenuItem(Menu.MenuItemCollection col, string menuName)
		{
			// Markers are removed from both the search name and the item text before comparing.
			// For example, "&Open:icon*16" becomes "Open".
			menuName = menuName.Replace("&", "");
			menuName = menuName.Replace("!", "");
			menuName = menuName.Replace("+", "");

			// Drop extra data not referencing the actual menu item, typically the icon name
			if (menuName.IndexOf(":") > -1)
				menuName = menuName.Substring(0, menuName.IndexOf(":"));

			foreach(MenuItem tmpItem in col)
			{
				// This is a prefix match, and the first item that matches wins. An empty name
				// after stripping matches the first item.
				if(tmpItem.Text.Replace("&","").Replace("!", "").Replace("+", "").StartsWith(menuName))
					return tmpItem;
			}

			return null;
		}

		static public FlatMenuItem FromMenuItem(MenuItem menu, ImageLookup images)
		{
			string originalName = menu.Text;
			ImageReference image = null;

			// we'll remove the spec data when hanlding the key stuff (shortcut, etc)
			if(menu.Text.IndexOf(":") != -1)
			{
				// The text must look like "name:icon*size", for example "Open:save*16", which
				// calls FindImage("save", "16"). If there is no "*", the method throws.
				string[] parts = menu.Text.Split(new Char[]{':'});

				string[] icon_size = parts[1].Split(new Char[]{'*'});
				// the first part may be empty if we are specifying an extra size.
				if(icon_size.Length == 1)
					throw(new ApplicationException("The menu item format for '" + menu.Text +
						"' should be item:item*item"));

				// The text is cut down only long enough to build the new item. It is put back
				// straight after construction so the source menu is not changed.
				menu.Text = parts[0];
				image = images.FindImage(icon_size[0], icon_size[1], false);
			}
			else
			{
				image = null;
			}
			
			FlatMenuItem newMenu = new FlatMenuItem(menu.Text, image, menu.Shortcut, null);

			// reset the original menu so we don't irreversably rip off the icon
			menu.Text = originalName;


			// off course, windows menuitems are all different so none of this goes to easy...
			// We have to check everything on the merge to see if there are special properties
			newMenu.Visible = menu.Visible;
			newMenu.Checked = menu.Checked;

			// Clicks on the new item are forwarded to the original item through this reference.
			newMenu.HostageMenuItem = menu;

			// check to see if we support IMerge Mnemonics
			if(menu is FlatMenuItem)
			{
				FlatMenuItem f = (FlatMenuItem)menu;
				newMenu.MenuMergeItem = f.MenuMergeItem;
				newMenu.MenuMergePoint = f.MenuMergePoint;
			}

			// get sub menus if any and merge
			foreach(MenuItem subMenu in menu.MenuItems)
			{
				FlatMenuItem newSubMenu = FromMenuItem(subMenu, images);
				System.Diagnostics.Debug.Assert(newSubMenu != null);
				newMenu.MenuItems.Add(newSubMenu);
			}

			return newMenu;
		}

		public static void ConvertToFlat(Menu menu, ImageLookup images, Menu newMenu)
		{
			if(menu.MenuItems.Count == 0)
				return; // This happens when we try doing a submenu
			
			// The first item being flat is taken to mean the whole menu was already converted, so
			// converting again does nothing.
			if(menu.MenuItems[0] is FlatMenuItem)
				return;

			FlatMenuItem[] flatMenuItems = new FlatMenuItem[menu.MenuItems.Count];

			int n = 0;
			foreach(MenuItem m in menu.MenuItems)
			{
				flatMenuItems[n] = FromMenuItem(m, images);
				System.Diagnostics.Debug.Assert(flatMenuItems[n] != null);
				n++;
			}


			// The MainMenu constructor takes ownership of the flat items, so they are removed from
			// any previous parent. AddRange below then moves them into newMenu.
			MainMenu _f = new MainMenu(flatMenuItems);

			// When newMenu is the same menu as the source, this removes the originals. They stay
			// reachable only as HostageMenuItem of the new items, which forward clicks to them.
			newMenu.MenuItems.Clear();
			newMenu.MenuItems.AddRange(flatMenuItems);

		} 


		public static void ConvertToFlat(Menu menu, ImageLookup images)
		{
			FlatMenuItem.ConvertToFlat(menu, images, menu);
		}

	}
}
