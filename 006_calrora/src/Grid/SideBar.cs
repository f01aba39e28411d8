/*
 * SideBar is a grid control that shows each row as an icon cell and a caption cell. The rows come
 * either from a caller's DataTable or from an internal three-column table filled by Add, Remove
 * and Clear. Init must run first. It stores the field names and image lookup, builds both cells,
 * hands the table to InitGrid with ConstructRow as the row builder, and subscribes to the display
 * manager's selection and scroll-bar events. Selection changes are re-raised as SelectionChanged
 * and then, through the constructor's own handler, as ViewChanged. Two picture-box buttons are
 * shown or hidden as the display manager reports, and scroll one row per press and per timer tick
 * while held.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using calrora.Grid.Cells;

namespace calrora.Grid
{
	public class SideBar : BasicGrid
	{
		private System.ComponentModel.IContainer components;
		private System.Data.DataTable Table;
		private BasicCell TextCell;
		private BasicCell IconCell;
		private System.Windows.Forms.PictureBox cmdUp;
		private System.Windows.Forms.PictureBox cmdDown;
		private ImageLookup PicLookup = null;
		private System.Windows.Forms.Timer timerRepeat;

		const string homeIconField = "Icon";
		const string homeTextField = "Text";
		const string homeSortField = "Sort";

		DataTable homeTable = new DataTable();

		public delegate void SelectionChangeHandler(object sender, DataRow row);

		public delegate void ViewChangeHandler(object sender, string view);

		public event SelectionChangeHandler SelectionChanged;
		public event ViewChangeHandler ViewChanged;

		string TextField = "";
		string IconField = "";
		int RowWidth = 45;

		public SideBar()
		{
			InitializeComponent();
			// The control subscribes to its own event, so every non-null selection also produces
			// ViewChanged, and this handler runs before any later subscriber.
			SelectionChanged += new SelectionChangeHandler(SideBar_SelectionChanged);
		}

		public void Init(DataTable dt, string iconField, string textField, ImageLookup picLookup, string sortField, bool horizVert)
		{
			this.PicLookup = picLookup;
			this.IconField = iconField;
			this.TextField = textField;
			Table = dt;
			// Cells must exist before InitGrid, because ConstructRow lays out IconCell and
			// TextCell; the caption cell starts with the control's current width.
			CreateCells(this.Width);
			InitGrid(dt, new DisplayManager.RowEventHandler(ConstructRow), sortField, horizVert, false);
			DisplayMgr.BackColor = new SolidBrush(SystemColors.ControlLight);
			DisplayMgr.SelectionChanged += new DisplayManager.RowEventHandler(SelChange);
			DisplayMgr.ScrollBarStatus += new calrora.Grid.DisplayManager.ScrollBarEventHandler(ScrollBarStatusChange);
			RecreateAllRows();
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Selectable, false); 
			SetStyle(ControlStyles.UserMouse, true);
			Border = false;
		}

		public void Init(ImageLookup picLookup)
		{
			// The fixed column names let Add, Remove and Select work on the internal table without
			// the caller naming fields.
			homeTable.Columns.Add(homeIconField);
			homeTable.Columns.Add(homeTextField);
			homeTable.Columns.Add(homeSortField);
			this.Init(this.homeTable, homeIconField, homeTextField, picLookup, homeSortField, false);
		}

		public void Select(string view)
		{
			this.SelectWhenAvailable(homeTextField, view);
		}
		public void Clear()
		{
			homeTable.Rows.Clear();
			this.Invalidate();
		}
		public void Add(string icon, string text, string sort)
		{
			DataRow row = homeTable.NewRow();
			row[homeIconField] = icon;
			row[homeTextField] = text;
			row[homeSortField] = sort;
			homeTable.Rows.Add(row);
			this.Invalidate();
		}
		public void Remove(string text)
		{
			// Rows are copied into an ArrayList first, because removing from homeTable.Rows while
			// enumerating it would break the enumeration; every row whose text matches is removed,
			// not only the first.
			foreach(DataRow row in new System.Collections.ArrayList(homeTable.Rows))
			{
				if (row[(homeTextField)].ToString()==text)
				{
					homeTable.Rows.Remove(row);
				}
			}
			this.Invalidate();
		}
		public void ClearEvents()
		{
			if (DisplayMgr != null)
			{
				this.DisplayMgr.ClearEvents();
			}
		}

		private void CreateCells(int width)
		{
			DefaultStyle.SetSetting(eBasicLookSettings.blsTextBrush, (Brush)SystemBrushes.WindowText);
			// The icon cell is as wide as the system icon size.
			IconCell = AddCell("icon", IconField, new IconRenderer(this.PicLookup, true), SystemInformation.IconSize.Width);
			StringFormat sideBarStringFormat = new StringFormat();
			sideBarStringFormat.Alignment = StringAlignment.Center;
			sideBarStringFormat.Trimming = StringTrimming.None;
			// No NoWrap flag is set, so long captions wrap inside the cell, and Trimming None
			// keeps them from being cut with ellipses.
			sideBarStringFormat.FormatFlags = ((StringFormatFlags)0);
			TextCell = AddCell("caption", TextField, new MultiLineTextRenderer(this.Font, sideBarStringFormat), width);
		}

		void SelChange(object sender, DisplayManager.RowEventArgs e)
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(this, e.Row);
			}
		}

		void ScrollBarStatusChange(object sender, calrora.Grid.DisplayManager.ScrollBarEventArgs e)
		{
			// upDown true refers to the up button and false to the down button; showHide gives the
			// new visibility.
			if (e.upDown)
			{
				this.cmdUp.Visible = e.showHide;
			}
			else
			{
				this.cmdDown.Visible = e.showHide;
			}
		}
		private void ConstructRow(object sender, DisplayManager.RowEventArgs e)
		{
			e.DefaultBackColor = BackColor;
			// Row width is RowWidth (45) when HorizVert is set, otherwise the whole control width.
			e.ThisRow = DisplayMgr.CreateRowAutoLayout(e.Graphics, e.Row, 4, HorizVert ? RowWidth : this.Width, false, -1, true, null,
				new DisplayManager.CellLayout(true, IconCell, DisplayManager.CellLayout.eAlignment.aCenter, DisplayManager.CellLayout.eAlignment.aLeft),
				new DisplayManager.CellLayout(true, TextCell, DisplayManager.CellLayout.eAlignment.aCenter, DisplayManager.CellLayout.eAlignment.aLeft));
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SideBar));
			this.cmdUp = new System.Windows.Forms.PictureBox();
			this.cmdDown = new System.Windows.Forms.PictureBox();
			this.timerRepeat = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// cmdUp
			// 
			this.cmdUp.BackColor = System.Drawing.SystemColors.Control;
			this.cmdUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cmdUp.Location = new System.Drawing.Point(74, 8);
			this.cmdUp.Name = "cmdUp";
			this.cmdUp.Size = new System.Drawing.Size(15, 14);
			this.cmdUp.TabIndex = 0;
			this.cmdUp.TabStop = false;
			this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
			this.cmdUp.MouseEnter += new System.EventHandler(this.cmdUp_MouseEnter);
			this.cmdUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdUp_MouseUp);
			this.cmdUp.MouseLeave += new System.EventHandler(this.cmdUp_MouseLeave);
			this.cmdUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdUp_MouseDown);
			// 
			// cmdDown
			// 
			this.cmdDown.BackColor = System.Drawing.SystemColors.Control;
			this.cmdDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cmdDown.Location = new System.Drawing.Point(76, 353);
			this.cmdDown.Name = "cmdDown";
			this.cmdDown.Size = new System.Drawing.Size(14, 14);
			this.cmdDown.TabIndex = 1;
			this.cmdDown.TabStop = false;
			this.cmdDown.MouseEnter += new System.EventHandler(this.cmdDown_MouseEnter);
			this.cmdDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdDown_MouseUp);
			this.cmdDown.MouseLeave += new System.EventHandler(this.cmdDown_MouseLeave);
			this.cmdDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdDown_MouseDown);
			// 
			// timerRepeat
			// 
			this.timerRepeat.Interval = 500;
			this.timerRepeat.Tick += new System.EventHandler(this.timerRepeat_Tick);
			// 
			// SideBar
			// 
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Controls.Add(this.cmdDown);
			this.Controls.Add(this.cmdUp);
			this.Name = "SideBar";
			this.Size = new System.Drawing.Size(97, 377);
			this.Resize += new System.EventHandler(this.SideBar_Resize);
			this.Load += new System.EventHandler(this.SideBar_Load);
			this.ResumeLayout(false);

		}
		private void SideBar_Load(object sender, System.EventArgs e)
		{
			cmdUp.Hide();
			cmdDown.Hide();
		}

		private void SideBar_Resize(object sender, System.EventArgs e)
		{
			// Both buttons use cmdUp's size and sit 1.5 button widths from the right edge; with
			// the default 97-pixel width and 15-pixel button, x is 97 - 22 = 75.
			this.cmdUp.SetBounds(this.Width - (int)(this.cmdUp.Width*1.5), this.cmdUp.Height / 2, this.cmdUp.Width, this.cmdUp.Height );
			this.cmdDown.SetBounds(this.Width - (int)(this.cmdUp.Width*1.5), this.Height - (int)(this.cmdUp.Height * 1.5), this.cmdUp.Width, this.cmdUp.Height );
			// Rows are rebuilt because their width follows the control's width.
			RecreateAllRows();
		}

		private void cmdUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Capturing the mouse keeps MouseUp going to this button even if the pointer leaves
			// it, so the 500 ms repeat timer is always stopped on release.
			this.timerRepeat.Enabled = true;
			this.cmdUp.Capture = true;
			this.DisplayMgr.SetTopIndex(this.DisplayMgr.GetTopIndex() - 1);
		}

		private void cmdDown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.timerRepeat.Enabled = true;
			this.cmdDown.Capture = true;
			// When SetTopIndex returns false, the down button is hidden.
			if (!DisplayMgr.SetTopIndex(this.DisplayMgr.GetTopIndex()+1))
			{
				this.cmdDown.Hide();
			}
		}

		private void cmdUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.cmdUp.Capture = false;
			this.timerRepeat.Enabled = false;
		}

		private void cmdDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.cmdDown.Capture = false;
			this.timerRepeat.Enabled = false;
		}

		private void cmdUp_Click(object sender, System.EventArgs e)
		{
		}

		private void timerRepeat_Tick(object sender, System.EventArgs e)
		{
			// The direction comes from which button holds capture; if the up button does not, the
			// list scrolls down.
			if (cmdUp.Capture)
			{
				this.DisplayMgr.SetTopIndex(this.DisplayMgr.GetTopIndex()-1);
			}
			else
			{
				this.DisplayMgr.SetTopIndex(this.DisplayMgr.GetTopIndex()+1);
			}
		}

		private void cmdUp_MouseEnter(object sender, System.EventArgs e)
		{
			this.cmdUp.BackColor =SystemColors.Window;
		}

		private void cmdUp_MouseLeave(object sender, System.EventArgs e)
		{
			this.cmdUp.BackColor =SystemColors.Control;
		}

		private void cmdDown_MouseEnter(object sender, System.EventArgs e)
		{
			this.cmdDown.BackColor =SystemColors.Window;
		}

		private void cmdDown_MouseLeave(object sender, System.EventArgs e)
		{
			this.cmdDown.BackColor =SystemColors.Control;
		}
	
		private void SideBar_SelectionChanged(object sender, DataRow row)
		{
			// A null row raises no ViewChanged.
			if (row==null)
			{
				return;
			}
			if (this.ViewChanged!=null)
			{
				// The view name is the row's text field, the same value Select searches for in the
				// internal table.
				ViewChanged(sender, row[TextField].ToString());
			}
		}
	}
}
