/*
 * Shows a task pane of collapsible groups in an owner-drawn list. Callers build a model with
 * AddHeader and AddItem, held in Headers and HeadersLookup, then call CreateItems. CreateItems
 * flattens every header into rows of a DataTable: the header, and when it is expanded a separator,
 * its items and infos, and a footer. It then binds the list to the table's default view.
 * MeasureItem and DrawItem choose a row's height and look from the type of the object in its "Obj"
 * column. Clicking an item raises ItemClick with its ID, and clicking a header flips its Expanded
 * flag in the model and rebuilds all rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace calrora
{
	public class StartPaneCtl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Owner-drawn list whose rows come from Table once PostInitialize binds it.
		/// </summary>
		private BetterListBox list;
		/// <summary>
		/// Next primary-key value for Table. Add increments it on every call and nothing resets it,
		/// so keys keep growing across Clear and CreateItems rebuilds and stay unique.
		/// </summary>
		private long RowID = 0;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Flattened rows: "Obj" holds a TaskHeader, TaskItem, TaskSeparator, TaskFooter or
		/// TaskInfo, and "ID" holds the RowID key.
		/// </summary>
		private System.Data.DataTable Table;
		/// <summary>
		/// Horizontal inset in pixels on both sides of every row. Drawing and the mouse hit test
		/// both use it, so the boxes sit 12 px in from each edge.
		/// </summary>
		private int MarginX = 12;
		/// <summary>
		/// Assigned only by CreateItems. DrawItem looks up icons through it, so rows must be built
		/// by CreateItems before the list paints.
		/// </summary>
		private ImageLookup PicLookup;
		public void SetBackColor(Color col)
		{
			list.BackColor = col;
		}

		public StartPaneCtl()
		{
			InitializeComponent();

			Table = new System.Data.DataTable();
			Table.Columns.Add("Obj", typeof(object));
			Table.Columns.Add("ID", typeof(long));
			// With ID as the primary key, a repeated RowID would make Rows.Add throw, so each row
			// needs its own value.
			Table.PrimaryKey = new System.Data.DataColumn[] {Table.Columns["ID"]};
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
			this.list = new BetterListBox();
			this.SuspendLayout();
			// 
			// list
			// 
			this.list.HotTrack = true;
			this.list.DataSource = null;
			this.list.Dock = System.Windows.Forms.DockStyle.Fill;
			this.list.Name = "list";
			this.list.Size = new System.Drawing.Size(281, 199);
			this.list.TabIndex = 0;
			this.list.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.list_DrawItem);
			this.list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.list_MouseMove);
			this.list.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.list_MeasureItem);
			this.list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.list_MouseDown);
			// 
			// StartPaneCtl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.list});
			this.Name = "StartPaneCtl";
			this.Size = new System.Drawing.Size(281, 199);
			this.ResumeLayout(false);
			list.BackColor = Colors.ColorGroup.GetColorGroup().stripeColor;
		}

		/// <summary>
		/// Kinds of row that Add can append; each kind maps to one nested row class.
		/// </summary>
		public enum eEntryType
		{
			etHeader,
			etItem,
			etFooter,
			etSeparator,
			etInfo
		}
		public delegate void ItemClickHandler(object sender, string item);
		/// <summary>
		/// Raised on a mouse-down over a TaskItem row, passing that item's ID string.
		/// </summary>
		public event ItemClickHandler ItemClick;

		/// <summary>
		/// Appends one table row holding a new object of kind et, filled from the arguments, and
		/// then advances RowID. Each kind uses only the fields it has: separators and footers keep
		/// just primary, and info rows take caption as their text. A header made here is a fresh
		/// copy, so its Expanded value is not the model's; drawing reads the model header through
		/// HeadersLookup instead.
		/// </summary>
		public void Add(eEntryType et, string id, string icon, string caption, bool primary)
		{
			if(et == eEntryType.etHeader)
			{
				TaskHeader th = new TaskHeader();
				th.Icon = icon;
				th.Caption = caption;
				th.Primary = primary;
				th.ID = id;
				Table.Rows.Add(new object[] {th, RowID});
			}
			else if(et == eEntryType.etItem)
			{
				TaskItem ti = new TaskItem();
				ti.Icon = icon;
				ti.Caption = caption;
				ti.Primary = primary;
				ti.ID = id;
				Table.Rows.Add(new object[] {ti, RowID});
			}
			else if(et == eEntryType.etSeparator)
			{
				TaskSeparator ts = new TaskSeparator();
				ts.Primary = primary;
				Table.Rows.Add(new object[] {ts, RowID});
			}
			else if(et == eEntryType.etFooter)
			{
				TaskFooter tf = new TaskFooter();
				tf.Primary = primary;
				Table.Rows.Add(new object[] {tf, RowID});
			}		
			else if(et == eEntryType.etInfo)
			{
				TaskInfo ti = new TaskInfo();
				ti.Primary = primary;
				ti.Text = caption;
				Table.Rows.Add(new object[] {ti, RowID});
			}
			
			RowID++;
		}

		/// <summary>
		/// Binds the list to the table's default view; CreateItems calls it after each rebuild.
		/// </summary>
		public void PostInitialize()
		{
			list.DataSource = new BetterListBox.DataViewWrapper(Table.DefaultView);
		}

		/// <summary>
		/// Model headers keyed by ID. DrawItem and the header click handler look a row's header up
		/// here to read and flip Expanded, so every header row's ID must be a key in this table.
		/// </summary>
		public System.Collections.Hashtable HeadersLookup = new Hashtable();
		/// <summary>
		/// Model headers in display order. CreateItems walks this list, and the first header added
		/// becomes the primary one.
		/// </summary>
		public System.Collections.ArrayList Headers = new ArrayList();

		/// <summary>
		/// A model group and the content of its header row. ItemsLookup maps entry IDs to the same
		/// objects that Items lists in order.
		/// </summary>
		public class TaskHeader
		{
			public bool Primary = false;
			public string ID = "";
			public string Icon = "";
			public string Caption = "";
			public bool Expanded = true;
			public System.Collections.Hashtable ItemsLookup = new Hashtable();
			public System.Collections.ArrayList Items = new ArrayList();
		}

		public class TaskItem
		{
			public bool Primary = false;
			public string Icon = "";
			public string Caption = "";
			public string ID = "";
		}

		/// <summary>
		/// Free-text row whose height follows its wrapped text.
		/// </summary>
		public class TaskInfo
		{
			public bool Primary = false;
			public string Text = "";
		}

		/// <summary>
		/// Footer rows close a group's box at the bottom, and separators sit directly under an
		/// expanded header.
		/// </summary>
		public class TaskFooter
		{
			public bool Primary = false;
		}

		public class TaskSeparator
		{
			public bool Primary = false;
		}

		/// <summary>
		/// Paints one row. It first erases the row with the list back color, then draws the part
		/// for the row object's type inside the MarginX insets, and throws for any other type. The
		/// brushes and the pen made here are disposed at the end.
		/// </summary>
		private void list_DrawItem(object sender, DrawItemEventArgs e)
		{
			// setup
			System.Drawing.Graphics g = e.Graphics;
			SolidBrush barBrush = new SolidBrush(list.BackColor);
			Brush redBrush = Brushes.Red;
			System.Drawing.Color headerColor = SystemColors.Highlight;
			System.Drawing.Color headerColor2 = Colors.ColorUtil.CalculateColor(Colors.ColorGroup.GetColorGroup().darkSelectionColor, Color.White, 25);
			System.Drawing.Color itemColor1 = SystemColors.Window;
			System.Drawing.Color itemColor2 = SystemColors.Window;
			System.Drawing.Color borderColor = SystemColors.ControlDark;
			System.Drawing.Brush headerBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0,0), new Point(this.Width,0), headerColor, headerColor2);
			Brush borderBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0,0), new Point(this.Width*6,0), SystemColors.Window, headerColor);
			Brush itemBrush1 = new SolidBrush(itemColor1);
			Brush itemBrush2 = new SolidBrush(itemColor2);
			Pen lineBrush = new Pen(borderColor, 1.0f);
			Rectangle bounds = e.Bounds;
			
			// erase background
			g.FillRectangle(barBrush, e.Bounds);

			// get row data
			System.Data.DataRow row = list.DataSource.ItemAt(e.Index);
			object dat = row["Obj"];
			int MarginTop = 5;
			// Inner width between the two margins; a 281 px wide row gives 281 - 24 = 257.
			int width = e.Bounds.Width-(MarginX*2);
			// draw the row
			if(dat is TaskHeader)
			{
				TaskHeader th = (TaskHeader)dat;
				// Expanded is read from the model header, since th is a row copy made by Add.
				TaskHeader thx = (TaskHeader)HeadersLookup[th.ID];
				// The header row is 44 px tall (see MeasureItem). The coloured band starts 19 px
				// down and is 25 px tall, so it fills the row from 19 to 44. The space above is
				// left for the icon, which is drawn from 12 px down.
				int lineheight = 12;
				int top = lineheight+7;
				int headerHeight = 25;
				Rectangle rcMid = new Rectangle(bounds.Left + MarginX, bounds.Top + top, width, headerHeight);			
		
				// A primary header runs from highlight to a lighter selection colour; the others
				// run from window colour to highlight.
				if(th.Primary)
					GxUtils.Instance.FillGradientHoriz(g, headerColor, headerColor2, rcMid, rcMid);
				else				
					GxUtils.Instance.FillGradientHoriz(g, SystemColors.Window, headerColor, rcMid, rcMid);

				Pen borderpen = new System.Drawing.Pen(barBrush, 1);
				int contentXPos = bounds.Left+MarginX+MarginTop;
				// Left, right and top edges of the band; its bottom is the row-bottom line drawn
				// at the end.
				g.DrawLine(lineBrush, new Point(bounds.Left+MarginX, bounds.Top+top), new Point(bounds.Left+MarginX, bounds.Top+top+headerHeight));
				g.DrawLine(lineBrush, new Point(bounds.Right-MarginX, bounds.Top+top), new Point(bounds.Right-MarginX, bounds.Top+top+headerHeight));
				g.DrawLine(lineBrush, new Point(bounds.Left+MarginX, bounds.Top+top), new Point(bounds.Right-MarginX, bounds.Top+top));

				// Without a found image the caption starts 17 px (MarginX + MarginTop) from the
				// left; with one it starts just past the icon.
				ImageReference ir = PicLookup.FindImage(ImageLookup.GetGroup(th.Icon),ImageLookup.GetItem(th.Icon),true);
				if(ir != null)
				{
					g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
					PicLookup.DrawWithAlphaTransparency(g, bounds.Left+MarginX - 2, bounds.Top+12, ir.Group, ir.Item, SystemInformation.IconSize.Width, null);
					contentXPos = bounds.Left+MarginX + ir.ImageList.ImageSize.Width + 2;
				}

				StringFormat func = new StringFormat();
				func.LineAlignment = System.Drawing.StringAlignment.Center;
				Font ButtonFont;				
				ButtonFont = new System.Drawing.Font("Tahoma", 8.0f, FontStyle.Bold);
				// The caption box starts 2 px into the band and ends 5 px above the row bottom,
				// with the text centred vertically.
				Rectangle rcThis = new Rectangle(contentXPos, bounds.Top+top + 2, e.Bounds.Width, e.Bounds.Height - top-MarginTop);
				g.DrawString(th.Caption, ButtonFont, (th.Primary ? Brushes.White: Brushes.DarkBlue),new RectangleF(rcThis.Location, rcThis.Size), func);
				ButtonFont.Dispose();

				// draw the expander
				Pen pen = new Pen((!th.Primary ? list.BackColor : Color.FromArgb(176,182,212)), 1.0f);
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;				
				// The expander circle has a diameter of 25 - 10 = 15. Its left edge, right, is 20
				// px before the band's right end, so 5 px remain to the edge.
				int right = bounds.Left+MarginX+width-(headerHeight-MarginTop);
				int yPos = bounds.Top+top+MarginTop;
				g.DrawEllipse(pen, right, yPos, headerHeight-(MarginTop*2), headerHeight-(MarginTop*2)); 
				pen.Dispose();
				borderpen.Dispose();
				int X = right+MarginTop;
				int Y = yPos+3;
				// Two chevrons are drawn 4 px apart, each 6 px wide and 4 px tall. When expanded,
				// the end points lie below the middle, so the chevrons point up; when collapsed,
				// they point down.
				int firstPointY = thx.Expanded ?Y+4 : Y;
				int secondPointY = thx.Expanded? Y : Y+4;
				for(int i=0; i<2; i++)
				{
					g.DrawLine(!th.Primary ? Pens.White : Pens.DarkBlue, new Point(X, firstPointY), new Point(X+3, secondPointY));
					g.DrawLine(!th.Primary ? Pens.White : Pens.DarkBlue, new Point(X+3, secondPointY), new Point(X+6, firstPointY));


					firstPointY+=4;
					secondPointY+=4;
				}			

				g.DrawLine(lineBrush, new Point(bounds.Left+MarginX, bounds.Bottom-1), new Point(bounds.Right-MarginX, bounds.Bottom-1));
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			}

			else if(dat is TaskItem)
			{
				// Items sit on a window-coloured box between the margins, and dark side lines
				// continue the header's box.
				TaskItem ti = (TaskItem)dat;

				// draw the row backgrround
				if(ti.Primary)
					g.FillRectangle(itemBrush1, bounds.Left + MarginX, bounds.Top, width, bounds.Height);
				else
					g.FillRectangle(itemBrush2, bounds.Left + MarginX, bounds.Top, width, bounds.Height);

				Pen outlinePen = new Pen(Color.White, 1.0f);
				g.DrawLine(outlinePen, bounds.Left + MarginX, bounds.Top, bounds.Left + MarginX, bounds.Bottom);
				g.DrawLine(outlinePen, bounds.Right-MarginX-1, bounds.Top, bounds.Right-MarginX-1, bounds.Bottom-0);			

				outlinePen.Dispose();
				g.DrawLine(lineBrush, new Point(bounds.Left + MarginX, bounds.Top), new Point(bounds.Left + MarginX, bounds.Bottom));
				g.DrawLine(lineBrush, new Point(bounds.Right-MarginX, bounds.Top), new Point(bounds.Right-MarginX, bounds.Bottom-0));			

				// get the text start position
				int contentXPos = bounds.Left + MarginX+MarginTop*3;
				ImageReference ir = PicLookup.FindImage(ImageLookup.GetGroup(ti.Icon), ImageLookup.GetItem(ti.Icon), false);
				if(ir != null)
				{
					ir.ImageList.Draw(g, 
						contentXPos, 
						bounds.Top+2, 
						ir.ImageIndex);
					contentXPos += ir.ImageList.ImageSize.Width + 4;
				}

				StringFormat func = new StringFormat();
				func.LineAlignment = System.Drawing.StringAlignment.Center;
				Font ButtonFont;
				// The caption is underlined while the row's draw state has HotLight, which marks
				// the hot-tracked row under the mouse.
				bool mouseover = (e.State & DrawItemState.HotLight) > 0;
				ButtonFont = new System.Drawing.Font(SystemInformation.MenuFont.Name, 8.5f,	mouseover ? FontStyle.Underline : FontStyle.Regular);
				Rectangle rcThis = new Rectangle(contentXPos, bounds.Top, e.Bounds.Width, e.Bounds.Height);
				g.DrawString(ti.Caption, ButtonFont, Brushes.Blue,new RectangleF(rcThis.Location, rcThis.Size), func);
				ButtonFont.Dispose();
			}

			else if(dat is TaskSeparator)
			{
				TaskSeparator ts = (TaskSeparator)dat;

				// draw the row backgrround
				if(ts.Primary)
					g.FillRectangle(itemBrush1, bounds.Left + MarginX, bounds.Top, width, bounds.Height);
				else
					g.FillRectangle(itemBrush2, bounds.Left + MarginX, bounds.Top, width, bounds.Height);

				Pen outlinePen = new Pen(Color.White, 1.0f);
				g.DrawLine(outlinePen, bounds.Left + MarginX, bounds.Top, bounds.Left + MarginX, bounds.Bottom);
				g.DrawLine(outlinePen, bounds.Right-MarginX-1, bounds.Top, bounds.Right-MarginX-1, bounds.Bottom-0);			
				g.DrawLine(lineBrush, new Point(bounds.Left + MarginX, bounds.Top), new Point(bounds.Left + MarginX, bounds.Bottom));
				g.DrawLine(lineBrush, new Point(bounds.Right-MarginX, bounds.Top), new Point(bounds.Right-MarginX, bounds.Bottom-0));			
				outlinePen.Dispose();
			}

			else if(dat is TaskInfo)
			{
				// draw the row backgrround
				g.FillRectangle(itemBrush1, bounds.Left + MarginX, bounds.Top, width, bounds.Height);

				Pen outlinePen = new Pen(Color.White, 1.0f);
				g.DrawLine(outlinePen, bounds.Left + MarginX, bounds.Top, bounds.Left + MarginX, bounds.Bottom);
				g.DrawLine(outlinePen, bounds.Right-MarginX-1, bounds.Top, bounds.Right-MarginX-1, bounds.Bottom-0);			
				outlinePen.Dispose();

				
				g.DrawLine(lineBrush, new Point(bounds.Left + MarginX, bounds.Top), new Point(bounds.Left + MarginX, bounds.Bottom));
				g.DrawLine(lineBrush, new Point(bounds.Right-MarginX, bounds.Top), new Point(bounds.Right-MarginX, bounds.Bottom-0));			

				TaskInfo ti = (TaskInfo)dat;
				StringFormat func = new StringFormat();
				Font ButtonFont = new System.Drawing.Font("Tahoma", 8.5f,	FontStyle.Regular);
				// Info text is inset 16 px from the left margin and wraps in the row width minus
				// 56 px. Its box is 16 px taller than the row.
				Rectangle rcThis = new Rectangle(bounds.Left + MarginX + 16, bounds.Top, e.Bounds.Width-(MarginX*2)-32, e.Bounds.Height+16);
				g.DrawString(ti.Text, ButtonFont, Brushes.Black, new RectangleF(rcThis.Location, rcThis.Size), func);
				ButtonFont.Dispose();
			}

			else if(dat is TaskFooter)
			{
				TaskFooter tf = (TaskFooter)dat;
				// Only 11 of the footer's 15 px (see MeasureItem) get the box. Setting
				// bounds.Height to 11 moves bounds.Bottom, so the side lines stop at Top + 11, the
				// bottom line closes the box there, and 4 px of background stay below.
				int height = 11;
				bounds.Height = height;
				// draw the row backgrround
				if(tf.Primary)
					g.FillRectangle(itemBrush1, bounds.Left + MarginX, bounds.Top, width, height);
				else
					g.FillRectangle(itemBrush2, bounds.Left + MarginX, bounds.Top, width, height);

				g.DrawLine(Pens.White, bounds.Left + MarginX, bounds.Top, bounds.Left + MarginX, bounds.Top+height);
				g.DrawLine(Pens.White, bounds.Right-MarginX-1, bounds.Top, bounds.Right-MarginX-1, bounds.Top+height);			
				g.DrawLine(lineBrush, new Point(bounds.Left + MarginX, bounds.Top), new Point(bounds.Left + MarginX, bounds.Bottom));
				g.DrawLine(lineBrush, new Point(bounds.Right-MarginX, bounds.Top), new Point(bounds.Right-MarginX, bounds.Bottom-0));			
				g.DrawLine(lineBrush, bounds.Left + MarginX, bounds.Bottom, bounds.Right-MarginX-1, bounds.Bottom);			
			}
			else
			{
				// Any other row type stops painting with an exception; MeasureItem does the same.
				throw new ApplicationException("Unrecognized object in list");
			}
			

			lineBrush.Dispose();
			barBrush.Dispose();
			headerBrush.Dispose();
			borderBrush.Dispose();
			itemBrush1.Dispose();
			itemBrush2.Dispose();
		}

		/// <summary>
		/// Row heights by type: header 44, separator 10, item 20 and footer 15. Info rows take the
		/// height of their wrapped text.
		/// </summary>
		private void list_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			System.Data.DataRow row = list.DataSource.ItemAt(e.Index);
			object dat = row["Obj"];

			if(dat is TaskHeader)
				e.ItemHeight = 44;
			else if(dat is TaskSeparator)
				e.ItemHeight = 10;
			else if(dat is TaskItem)
				e.ItemHeight = 20;
			else if(dat is TaskInfo)
			{
				Graphics g = e.Graphics;
				StringFormat func = new StringFormat();
				int ICON_WIDTH = 12;
				Font ButtonFont = new System.Drawing.Font("Tahoma", 9,	FontStyle.Regular);
				// The text is measured with a 9-point font plus an extra word, while drawing uses
				// 8.5 points. It wraps in the same width DrawItem uses (item width minus 56), so
				// the row height carries some slack.
				SizeF szf = g.MeasureString((dat as TaskInfo).Text + " padding", ButtonFont, e.ItemWidth -(ICON_WIDTH*2)-32, func);
				e.ItemHeight = (int)(szf.Height);
				ButtonFont.Dispose();
			}
			else if(dat is TaskFooter)
				e.ItemHeight = 15;
			else
				throw new ApplicationException("Unrecognized object in list");
		}

		/// <summary>
		/// Shows the hand cursor only over item rows between the margins, and the default cursor
		/// elsewhere. The cursor changes only while this control's form is the active form.
		/// </summary>
		private void list_MouseMove(object sender, MouseEventArgs e)
		{
			int index = 0;
			System.Data.DataRow row = list.FindRowAtY(e.Y, ref index);
			if(row == null)
			{
				if(Form.ActiveForm == this.TopLevelControl)
					this.Cursor = Cursors.Default;
				return;
			}

			// A pointer within MarginX of either edge is outside the drawn boxes.
			if(e.X < MarginX || e.X > list.GetActualWidth() - MarginX)
			{
				if(Form.ActiveForm == this.TopLevelControl)
					this.Cursor = Cursors.Default;
				return;
			}

			
			object dat = row["Obj"];
			if(Form.ActiveForm == this.TopLevelControl)
			{
				if(dat is TaskItem)
					this.Cursor = Cursors.Hand;
				else
					this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Acts on the list's selected row, not on the mouse position. An item raises ItemClick. A
		/// header toggles Expanded on its model header, and then the whole table is rebuilt, so the
		/// group's rows appear or vanish.
		/// </summary>
		private void list_MouseDown(object sender, MouseEventArgs e)
		{
			System.Data.DataRow row = list.SelectedItem;
			if(row == null)
				return;

			object dat = row["Obj"];
			if(dat is TaskItem)
				if(ItemClick != null)
					ItemClick(this, (dat as TaskItem).ID);

			if(dat is TaskHeader)
			{
				TaskHeader tv = (TaskHeader)HeadersLookup[(dat as TaskHeader).ID];
				if(tv.Expanded)
					tv.Expanded = false;
				else
					tv.Expanded = true;
				// Passing PicLookup back keeps the same images for the rebuild.
				CreateItems(PicLookup);
			}
		}

		/// <summary>
		/// Drops the model and all rows, but does not reset RowID or rebind the list. Call
		/// AddHeader, AddItem and CreateItems to show new content.
		/// </summary>
		public void Clear()
		{
			Headers = new ArrayList();
			HeadersLookup = new Hashtable();
			Table.Rows.Clear();
		}

		/// <summary>
		/// Rebuilds every row from the model in order. Items and infos take the header's Primary
		/// flag rather than their own, and entries of any other type in Items are skipped. A
		/// collapsed header adds only its header row.
		/// </summary>
		public void CreateItems(ImageLookup pics)
		{
			PicLookup = pics;
			Table.Rows.Clear();

			foreach(TaskHeader th in Headers)
			{
				Add(StartPaneCtl.eEntryType.etHeader, th.ID, th.Icon, th.Caption, th.Primary);
				if(th.Expanded)
				{
					Add(StartPaneCtl.eEntryType.etSeparator, "", "", "", th.Primary);
					foreach(object x in th.Items)
					{
						if(x is TaskItem)
						{
							StartPaneCtl.TaskItem ti = (StartPaneCtl.TaskItem)x;
							Add(StartPaneCtl.eEntryType.etItem, ti.ID, ti.Icon, ti.Caption, th.Primary);
						}
						if(x is TaskInfo)
						{
							StartPaneCtl.TaskInfo ti = (StartPaneCtl.TaskInfo)x;
							Add(StartPaneCtl.eEntryType.etInfo, "", "", ti.Text, th.Primary);
						}
					}
					Add(StartPaneCtl.eEntryType.etFooter, "", "", "", th.Primary);
				}
			}

			PostInitialize();
		}

		/// <summary>
		/// The first header added is primary and the rest are not. Hashtable.Add throws on a
		/// repeated id, so header IDs must be distinct.
		/// </summary>
		public void AddHeader(string id, string caption, string icon, bool expanded)
		{
			bool primary = (Headers.Count == 0);
			TaskHeader th = new TaskHeader();
			th.Caption = caption;
			th.Icon = icon;
			th.Expanded = true;
			th.Primary = primary;
			th.ID = id;
			th.Expanded = expanded;
			HeadersLookup.Add(id, th);
			Headers.Add(th);
		}

		/// <summary>
		/// headerID must name a header already added; otherwise th is null and reading Primary
		/// throws. id must be new within that header.
		/// </summary>
		public void AddItem(string headerID, string id, string caption, string icon)
		{
			TaskHeader th = (TaskHeader)HeadersLookup[headerID];
			TaskItem ti = new TaskItem();
			ti.ID = id;
			ti.Caption = caption;
			ti.Icon = icon;
			ti.Primary = th.Primary;

			th.ItemsLookup.Add(id, ti);
			th.Items.Add(ti);
		}

		/// <summary>
		/// Adds a TaskInfo; id serves only as its key in ItemsLookup, since info rows carry no ID.
		/// </summary>
		public void AddItem(string headerID, string id, string text)
		{
			TaskHeader th = (TaskHeader)HeadersLookup[headerID];
			TaskInfo ti = new TaskInfo();
			ti.Text = text;
			ti.Primary = th.Primary;

			th.ItemsLookup.Add(id, ti);
			th.Items.Add(ti);
		}
	}
}
