/*
 * Shows rows from one or more query data sources as tiles on a month, week or day calendar grid.
 * StartDataSources builds one ActiveView per configured source; each view resolves its columns by
 * name and reports row adds, changes and deletes to HandleUpdate, which files tiles in the nested
 * Years table under a "source.path" key. The grid pulls what it draws through events:
 * SGTileTitleRequest works out each cell's date and stores it as the cell's Tag, and
 * SGGetTileCellsForRowColumn uses that date to look the tiles up. The date picker, the forward and
 * backward items and a one-minute timer all lead to NewDay, which recomputes firstOfMonth and
 * repaints. OnLoadComplete must run before any data source starts, because RestartOnPropertyChange
 * does nothing while host is null; clipboard commands, drag and drop, context menus and printing
 * are handled in the same class.
 */
namespace ObleRen
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Data;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Globalization;
	using System.Collections.Specialized;
	using ControlLib;
	using calrora;
	using calrora.Grid.Cells;
	using ZenriNex;
	using Utility = Radeo.Utilities.Utility;
	using System.Security.Cryptography.X509Certificates;
	using System.Drawing.Printing;
	using System.Data.OleDb;
	using Radeo.Utilities;
	using static ZenriNex.Schema;
	using static calrora.Colors;
	using Radeo;

	/// <summary>
	/// Summary description for Calendar.
	/// </summary>
	[Serializable]
	public class CalendarView : System.Windows.Forms.UserControl, ZenriNex.ICeliumClient, ZenriNex.IRestartable, IDataViewerComponent, ZenriNex.ISupportsUserSettings, calrora.ICommandHandler, ZenriNex.IPrintingSource
	{
		/// <summary>
		/// Returned by PrintingEnabled, so printing stays off unless this is set to true.
		/// </summary>
		public bool AllowPrinting = false;
        /// <summary>
        /// Each entry becomes one ActiveView in StartDataSources. The first entry, ActiveViews[0],
        /// is the fallback view for new entries, for context menus on empty days and for drops onto
        /// cells without a row.
        /// </summary>
        [RestartOnChange] public DataSourceConfig[] DataSources = new DataSourceConfig[0];
		/// <summary>
		/// Month view uses this many week rows of seven columns, so the grid covers 35 consecutive
		/// days counted from firstOfMonth.
		/// </summary>
		private const int weeksCount = 5;
		/// <summary>
		/// currMonth holds the day table of the month last looked up. currYearMonth is compared
		/// with a "year.month" key before that table is reused.
		/// </summary>
		private string						currYearMonth;
		private HybridDictionary				currMonth;
		/// <summary>
		/// Origin date for the grid cells, set by CalculateFirstOfMonth. In month and week view it
		/// is the Sunday on or before the picked date; in day view it is the picker value itself.
		/// </summary>
		internal DateTime firstOfMonth;
		private TileGridControl TileGrid;
		private calrora.ToolbarStrip MainToolbar;
		/// <summary>
		/// Set up to fire every 60000 ms (one minute) on the UI thread through SynchronizingObject;
		/// each tick calls NewDay, so the today highlight follows the clock.
		/// </summary>
		private System.Timers.Timer DailyRefreshTimer;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ContextMenu calMenu;
		private System.Windows.Forms.MenuItem mnuForward;
		private System.Windows.Forms.MenuItem mnuBackward;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuDayView;
		private System.Windows.Forms.MenuItem mnuWeekView;
		private System.Windows.Forms.MenuItem mnuMonthView;
		private System.Windows.Forms.MenuItem mnuNew;
        private System.Windows.Forms.DateTimePicker datePicker;
		private System.Data.DataRow lastRowInserted;
		private System.Windows.Forms.ContextMenu RowContextMenu;
		/// <summary>
		/// Rows that are currently filed as tiles, with each row as both key and value. RedrawRow
		/// uses it to decide whether a row should be filed again.
		/// </summary>
		private System.Collections.Hashtable Rows = new System.Collections.Hashtable();
		/// <summary>
		/// Year to month to day to (task path to TileCell), built lazily by GetDayList.
		/// </summary>
		private System.Collections.Hashtable Years = new System.Collections.Hashtable();
		/// <summary>
		/// Maps a task path to the date string under which its tile was filed. Delete reads it to
		/// find the old day, even after the row's own date has changed.
		/// </summary>
		private System.Collections.Hashtable DatesByPath = new System.Collections.Hashtable();
		public TileColors Colors = new TileColors();

		/// <summary>
		/// Text used in the print header: "MMM yyyy" of the picker value in month view and its long
		/// date in day or week view.
		/// </summary>
		public string GetFirstOfMonth()
		{    
			if(view==View.Month)
			{
				return datePicker.Value.ToString("MMM yyyy");
			}
			else if(this.view == View.Day)
			{
				return datePicker.Value.ToLongDateString();
			}
			else if(this.view == View.Week)
			{
				return datePicker.Value.ToLongDateString();
			}
			else
			{
				return "";
			}
		}

        /// <summary>
        /// Column names that ActiveView.Start looks up on each source's connection. DateColumn is
        /// also read straight from the row in TileGrid_SGGetTileTitle2.
        /// </summary>
        [RestartOnChange] public string TitleColumn = "Title";
        [RestartOnChange] public string DateColumn = "Date";
        [RestartOnChange] public string IconColumn = "EventType";
        [RestartOnChange] public string TaskPathColumn = "TaskPath";
        [RestartOnChange] public string TaskSourceColumn = "TaskSource";

		/// <summary>
		/// Only builds the child controls. Data sources start later, once OnLoadComplete has
		/// supplied a host.
		/// </summary>
		public CalendarView()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

		}

		public void BeginBulkChanges()
		{
		}

		public void EndBulkChanges()
		{
		}

		/// <summary>
		/// Applies the color and font settings to the grid, then starts one ActiveView per
		/// DataSources entry. Special1 marks today, Special2 weekends and Unused days outside the
		/// picked month, as set in TileGrid_SGTileTitleRequest.
		/// </summary>
		private void StartDataSources()
		{
			// A fresh TileColors on each start means an override that has been switched off leaves
			// none of its earlier colors behind.
			this.TileGrid.Colors = new TileColors();
			this.TileGrid.Colors.Special1Background = System.Drawing.Color.Yellow;
			if (userSettings.OverrideBackColor)
			{
				this.TileGrid.Colors.TileBackground =userSettings.BackColor;
				this.TileGrid.Colors.TileForeground = System.Drawing.Color.Black;
				this.TileGrid.Colors.ItemBackground =  Color.White;
				this.TileGrid.Colors.ItemForeground =  Color.Black;

				// Both shades come from the user's back color and black through ColorUtil, with
				// the weights 220 and 190 passed in.
				this.TileGrid.Colors.Special2Background = ColorUtil.CalculateColor(userSettings.BackColor, Color.Black, 220);
				this.TileGrid.Colors.UnusedBackground = ColorUtil.CalculateColor(userSettings.BackColor, Color.Black, 190);
			}

			if (userSettings.OverrideTodayColor)
			{

				this.TileGrid.Colors.Special1Background = userSettings.TodayColor;
			}
			if (userSettings.OverrideFont)
			{
				this.TileGrid.Font = new Font(userSettings.FontName, (float)userSettings.FontSize);
			}
			else
			{
				this.TileGrid.Font = this.Font;
			}
			

			// The list is rebuilt on each restart. Each view is added before Start runs, so it
			// stays in the list even when Start returns early for an uninitialized source.
			this.ActiveViews = new ArrayList();
			foreach (DataSourceConfig c in this.DataSources)
			{
				ActiveView view = new ActiveView();
				this.ActiveViews.Add(view);
				view.DataSource = c.DataSource;
				view.Start(this);
			}

			this.MainToolbar.SetToolbarBackColor(this.BackColor, this.ForeColor, GxUtils.Instance.ThemeSelectionBackColor);
			this.Invalidate(true);
		}

		/// <summary>
		/// Returns an empty array when nothing is selected, otherwise a one-element array. If the
		/// selection is not a DataRow, that element is null because of the "as" cast.
		/// </summary>
		public ICollection GetSelection()
		{
			if (TileGrid.GetSelection() == null)
			{
				return new object[0];
			}
			return new object[] { TileGrid.GetSelection() as DataRow };
		}

        /// <summary>
        /// Left out of serialization; the views are created again in StartDataSources.
        /// </summary>
        [NonSerialized]
		public ArrayList ActiveViews = new ArrayList();
		/// <summary>
		/// The owning view is taken from the row layout's Tag, which Insert sets. The result is
		/// null while the Tag is null.
		/// </summary>
		public ActiveView GetViewForRow(DataRow row)
		{
			XmlDataView.ProcessedLayoutForType layout = XmlGrid.GetLayoutForRow(row);
			ActiveView view = (ActiveView)layout.Tag;
			return view;
		}

        public bool SelectNextInsert { set { } }
        [AppSharp.XAML.PropertyNonSerialized]
        public DataRow LastRowInserted { get { return lastRowInserted; } set { lastRowInserted = value; } }

		/// <summary>
		/// Walks Years[year][month][day] and creates any missing level, so it never returns null.
		/// For example, a date in March on day 14 resolves to Years[year][3][14]. Boxed int keys
		/// match because HybridDictionary compares keys with Equals.
		/// </summary>
		private HybridDictionary GetDayList(DateTime date)
		{
			HybridDictionary years = (HybridDictionary)this.Years[date.Year];
			if (years == null)
			{
				years = new HybridDictionary();
				this.Years[date.Year] = years;
			}

			HybridDictionary months = (HybridDictionary)years[date.Month];
			if (months == null)
			{
				months = new HybridDictionary();
				years[date.Month] = months;
			}

			HybridDictionary days = (HybridDictionary)months[date.Day];
			if (days == null)
			{
				days = new HybridDictionary();
				months[date.Day] = days;
			}
			return days;
		}

        private CalendarViewUserSettigs userSettings = new CalendarViewUserSettigs();
		/// <summary>
		/// Files a row as a tile on its date. lastRowInserted and the layout Tag are set before the
		/// early returns, so GetViewForRow works even for rows that are not shown. A missing date,
		/// path or source column, or a DBNull title, leaves the row unfiled.
		/// </summary>
		private void Insert(ActiveView view, DataRow row)
		{
			this.lastRowInserted = row;
			XmlDataView.ProcessedLayoutForType layout = XmlGrid.GetLayoutForRow(row);
			layout.Tag = view;
			if (view.dateField == null) return;
			if (view.taskPathField == null) return;
			if (view.taskSourceField == null) return;

			DateTime date = (DateTime)view.dateField.Evaluate(row);
			HybridDictionary days = this.GetDayList(date);
			object o = view.titleField.Evaluate(row);
			if (o == System.DBNull.Value) return;
			string title = ((string)o);

			o = view.iconField.Evaluate(row);
			string iconPath = null;
			ImageReference image = null;
			
			// With an icon value present, the icon column's formatter fills a BasicLook, and its
			// "SmallIcon" setting becomes the tile image; otherwise the tile has no image.
			if (o != System.DBNull.Value)
			{
				iconPath = (string)o;
                BasicLook look = new BasicLook();
                view.iconField.Formatter.SetData(row, look);
                image = (ImageReference)look.GetSetting("SmallIcon");
			}

			TileGridControl.TileCell tile = new TileGridControl.TileCell(title,	image ,row );
			string path = GetTaskPath(view, row);
			// Tiles are keyed by task path, so filing the same path on the same day again replaces
			// the earlier tile rather than adding a second one.
			days[path] = tile;
            // The date is kept as a string and parsed back in Delete, so the day survives a round
            // trip through the current culture's format.
            this.DatesByPath[path] = date.ToString();
			Rows[row] = row;
		}

		/// <summary>
		/// Builds the key as source, a dot, then path; source "A" with path "x/y" gives "A.x/y".
		/// </summary>
		private string GetTaskPath(ActiveView view, DataRow row)
		{
			string path = (string)view.taskPathField.Evaluate(row);
			string source = (string) view.taskSourceField.Evaluate(row);
			path = source + "." + path;
			return path;
		}

		/// <summary>
		/// Removes the tile from the day recorded in DatesByPath rather than from the row's current
		/// date, so a change that moved the date still clears the old day. Paths never filed are
		/// ignored.
		/// </summary>
		private void Delete(ActiveView view, DataRow row)
		{
			string path = this.GetTaskPath(view,row);

            if (this.DatesByPath.Contains(path))
			{
				DateTime dt = DateTime.Parse(this.DatesByPath[path].ToString());
				HybridDictionary days = GetDayList(dt);
				days.Remove(path);
				Rows.Remove(row);
			}
		}

		/// <summary>
		/// A change is handled as delete then insert, which moves the tile when the date changed.
		/// Any other ListChangedType only triggers the repaint.
		/// </summary>
		private void HandleUpdate(ActiveView view, DataRow row, ListChangedType type)
		{
			if (type == ListChangedType.ItemChanged)
			{
				Delete(view, row);
				Insert(view, row);
			}
			else if (type == ListChangedType.ItemAdded)
			{
				Insert(view, row);
			}
			else if (type == ListChangedType.ItemDeleted)
			{
				Delete(view, row);
			}
			this.TileGrid.Invalidate();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.TileGrid = new calrora.TileGridControl();
            this.MainToolbar = new calrora.ToolbarStrip();
            this.DailyRefreshTimer = new System.Timers.Timer();
            this.calMenu = new System.Windows.Forms.ContextMenu();
            this.mnuNew = new System.Windows.Forms.MenuItem();
            this.mnuBackward = new System.Windows.Forms.MenuItem();
            this.mnuForward = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mnuDayView = new System.Windows.Forms.MenuItem();
            this.mnuWeekView = new System.Windows.Forms.MenuItem();
            this.mnuMonthView = new System.Windows.Forms.MenuItem();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.DailyRefreshTimer)).BeginInit();
            this.SuspendLayout();
            // 
            // TileGrid
            // 
            this.TileGrid.AllowDrop = true;
            this.TileGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TileGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TileGrid.Location = new System.Drawing.Point(3, 34);
            this.TileGrid.Name = "TileGrid";
            this.TileGrid.Size = new System.Drawing.Size(340, 271);
            this.TileGrid.TabIndex = 0;
            this.TileGrid.SGTileTitleRequest += new calrora.TileGridControl.TileGridEventHandler(this.TileGrid_SGTileTitleRequest);
            this.TileGrid.SGSelectionChanged += new calrora.TileGridControl.TileGridEventHandler(this.TileGrid_SGSelectionChanged);
            this.TileGrid.Load += new System.EventHandler(this.TileGrid_Load);
            this.TileGrid.SGDragDropComplete += new calrora.TileGridControl.TileGridDragEventHandler(this.TileGrid_SGDragDropComplete);
            this.TileGrid.SGGetTileCellsForRowColumn += new calrora.TileGridControl.TileGridEventHandler(this.TileGrid_SGGetTileCellsForRowColumn);
            this.TileGrid.SGGetTileTitle2 += new calrora.TileGridControl.TileGridStringEventHandler(this.TileGrid_SGGetTileTitle2);
            this.TileGrid.SGDragOverAccept += new calrora.TileGridControl.TileGridDragEventHandler(this.TileGrid_SGDragOverAccept);
            this.TileGrid.SGShowContextMenu += new calrora.TileGridControl.TileGridEventHandler(this.TileGrid_SGShowContextMenu);
            this.TileGrid.SGKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TileGrid_KeyPress);
            this.TileGrid.SGStartDrag += new calrora.TileGridControl.TileGridDragEventHandler(this.TileGrid_SGStartDrag);
            this.TileGrid.SGSpaceDoubleClicked += new calrora.TileGridControl.TileGridEventHandler(this.TileGrid_SGSpaceDoubleClicked);
            this.TileGrid.SGItemDoubleClicked += new calrora.TileGridControl.TileGridEventHandler(this.TileGrid_SGItemDoubleClicked);
            // 
            // MainToolbar
            // 
            this.MainToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainToolbar.BackColor = System.Drawing.Color.AliceBlue;
            this.MainToolbar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.MainToolbar.Location = new System.Drawing.Point(2, 1);
            this.MainToolbar.Name = "MainToolbar";
            this.MainToolbar.ShowUnderline = false;
            this.MainToolbar.Size = new System.Drawing.Size(350, 27);
            this.MainToolbar.TabIndex = 1;
            // 
            // DailyRefreshTimer
            // 
            this.DailyRefreshTimer.Enabled = true;
            this.DailyRefreshTimer.Interval = 60000;
            this.DailyRefreshTimer.SynchronizingObject = this;
            this.DailyRefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.DailyRefreshTimer_Elapsed);
            // 
            // calMenu
            // 
            this.calMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNew,
            this.mnuBackward,
            this.mnuForward,
            this.menuItem6,
            this.mnuDayView,
            this.mnuWeekView,
            this.mnuMonthView});
            // 
            // mnuNew
            // 
            this.mnuNew.Index = 0;
            this.mnuNew.Text = "New Entry:Standard*New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNewItem_Click);
            // 
            // mnuBackward
            // 
            this.mnuBackward.Index = 1;
            this.mnuBackward.Text = "Backward:Web*Back";
            this.mnuBackward.Click += new System.EventHandler(this.mnuBackward_Click);
            // 
            // mnuForward
            // 
            this.mnuForward.Index = 2;
            this.mnuForward.Text = "Forward:Web*Forward";
            this.mnuForward.Click += new System.EventHandler(this.mnuForward_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 3;
            this.menuItem6.Text = "-";
            // 
            // mnuDayView
            // 
            this.mnuDayView.Index = 4;
            this.mnuDayView.Text = "!Day:Basic Shapes*Sun";
            this.mnuDayView.Click += new System.EventHandler(this.mnuDayView_Click);
            // 
            // mnuWeekView
            // 
            this.mnuWeekView.Index = 5;
            this.mnuWeekView.Text = "!Week:Slots*Today";
            this.mnuWeekView.Click += new System.EventHandler(this.mnuWeekView_Click);
            // 
            // mnuMonthView
            // 
            this.mnuMonthView.Checked = true;
            this.mnuMonthView.Index = 6;
            this.mnuMonthView.Text = "!Month:Slots*This Month";
            this.mnuMonthView.Click += new System.EventHandler(this.mnuMonthView_Click);
            // 
            // datePicker
            // 
            this.datePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePicker.Location = new System.Drawing.Point(246, 3);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(99, 20);
            this.datePicker.TabIndex = 2;
            this.datePicker.ValueChanged += new System.EventHandler(this.datePicker_ValueChanged);
            // 
            // CalendarView
            // 
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.MainToolbar);
            this.Controls.Add(this.TileGrid);
            this.Name = "CalendarView";
            this.Size = new System.Drawing.Size(352, 313);
            this.Load += new System.EventHandler(this.CalendarView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DailyRefreshTimer)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion



		/// <summary>
		/// Month is the first member, so the default value of the view field below is Month.
		/// </summary>
		public enum View {Month,Week,Day};
		private View view;
		/// <summary>
		/// Index in InvariantInfo.DayNames, where Sunday is 0, of the first weekday shown.
		/// TileGrid_SGTileTitleRequest adds it to each cell's day offset.
		/// </summary>
		private int firstDayShown;
		/// <summary>
		/// Rebuilds the grid columns and row count for the given view, then calls NewDay so
		/// firstOfMonth matches. For month and week, the invariant English day names are parsed
		/// into DayOfWeek for the settings checks, and the column header uses the current culture's
		/// name for that day.
		/// </summary>
		private void Init(View view)
		{
			this.view = view ;
			ArrayList columns = new ArrayList();
			if (view == View.Month || view == View.Week)
			{
				// Date Columns
				bool foundFirst = false;
				int pos = 0;
				foreach (string name in DateTimeFormatInfo.InvariantInfo.DayNames)
				{
					bool wantToShow = true;

					object t = Enum.Parse(typeof(System.DayOfWeek), name, true);
					if (t != null)
					{
						System.DayOfWeek day = (System.DayOfWeek)t;

						if (day == System.DayOfWeek.Monday && userSettings.ShowMonday == false)
						{
							wantToShow = false;
						}

						if (day == System.DayOfWeek.Tuesday && userSettings.ShowTuesday == false)
						{
							wantToShow = false;
						}

						if (day == System.DayOfWeek.Wednesday && userSettings.ShowWednesday == false)
						{
							wantToShow = false;
						}
						if (day == System.DayOfWeek.Thursday && userSettings.ShowThursday == false)
						{
							wantToShow = false;
						}
						if (day == System.DayOfWeek.Friday && userSettings.ShowFriday == false)
						{
							wantToShow = false;
						}
						if (day == System.DayOfWeek.Saturday && userSettings.ShowSaturday == false)
						{
							wantToShow = false;
						}
						if (day == System.DayOfWeek.Sunday && userSettings.ShowSunday == false)
						{
							wantToShow = false;
						}
					}

					// Example: with ShowSunday off and all other days on, Sunday is skipped,
					// firstDayShown becomes 1 and the columns run Monday to Saturday.
					if (foundFirst == false && wantToShow)
					{
						firstDayShown=pos;
						foundFirst = true;
					}

					if (wantToShow)
					{
						columns.Add(new TileGridControl.Column(DateTimeFormatInfo.CurrentInfo.GetDayName((System.DayOfWeek)t)));
					}
					pos++;
				}
			}
			else
			{
				// Day view has a single column named for today's weekday; NewDay then renames it
				// after the picked day.
				columns.Add(new TileGridControl.Column(DateTimeFormatInfo.CurrentInfo.GetDayName(DateTime.Now.DayOfWeek)));
			}
			if (view == View.Month)
			{
				this.TileGrid.RowCount = weeksCount;
			}
			if (view == View.Day)
			{
				this.TileGrid.RowCount = 1;
			}
			if (view == View.Week)
			{
				this.TileGrid.RowCount = 1;
			}
			// A new empty menu on each Init; SetUpMenu fills it before it is shown.
			this.RowContextMenu = new ContextMenu();

			this.TileGrid.Init(columns, PicLookup);
			NewDay();
		}

		// Initializes the form	
		private void CalendarView_Load(object sender, System.EventArgs e)
		{
			// Setting the value raises ValueChanged, which runs NewDay.
			this.datePicker.Value = DateTime.Now;
			this.TileGrid.PicLookup = this.host.GetPictureLibrary();
		}

		public bool SelectRow(DataRow row)
		{
			return true;
		}

		/// <summary>
		/// Every drop is accepted. The target view comes from the dropped-on row, or the first view
		/// when there is no row, and the selected cell's tag goes with the drop.
		/// </summary>
		private void TileGrid_SGDragDropComplete(object sender, calrora.TileGridControl.TileGridDragEventArgs args)
		{
			args.Accept = true;
			DataRow row = (DataRow)args.SelectedItem;
			ActiveView view = null;
			if (row == null)
			{
				view = this.ActiveViews[0] as CalendarView.ActiveView;
			}
			else
			{
				view = this.GetViewForRow(row);
			}

			
			view.View.PerformDrop(false, null, null,  null, XmlDataView.DropPosition.Over, args.DataObj, view.Layout, this.TileGrid.GetSelectedTag());

		}

		private void TileGrid_SGDragOverAccept(object sender, calrora.TileGridControl.TileGridDragEventArgs args)
		{
			args.Accept = true;
		}

		/// <summary>
		/// The result starts as an empty array, so each early return draws an empty day. The cell's
		/// Tag is the date stored by TileGrid_SGTileTitleRequest, and the tiles come back in the
		/// day table's enumeration order.
		/// </summary>
		private void TileGrid_SGGetTileCellsForRowColumn(object sender, calrora.TileGridControl.TileGridEventArgs args)
		{
			args.Cells = new TileGridControl.TileCell[0];

			DateTime current = (DateTime)args.Tag;

			// now, do we have the right group of days of the month
			string yearMonth = current.Year + "." + current.Month;
			if (this.currYearMonth != yearMonth)
			{
				// need to get them from the local collection
				HybridDictionary months = this.Years[current.Year] as HybridDictionary;
				if (months == null) return;
				this.currMonth = months[current.Month] as HybridDictionary;
				if (this.currMonth == null) return;
			}

			// now, find the right day
			HybridDictionary days = this.currMonth[current.Day] as HybridDictionary;
			if (days == null) return;
			ArrayList arr = new ArrayList(days.Values);
			args.Cells = (TileGridControl.TileCell[])arr.ToArray(typeof(TileGridControl.TileCell));
		}

		/// <summary>
		/// Selects the tile, builds the row menu, then clicks the first item whose text starts with
		/// "Open". If there is no such item, nothing else happens.
		/// </summary>
		private void TileGrid_SGItemDoubleClicked(object sender, calrora.TileGridControl.TileGridEventArgs args)
		{
			this.TileGrid.SetSelection(args.Cell.Tag);
			DataRow row = args.Cell.Tag as DataRow;
			ActiveView view = this.GetViewForRow(row);
			SetUpMenu(view,row);
			foreach (MenuItem item in this.RowContextMenu.MenuItems)
			{
				if (item.Text.StartsWith("Open"))
				{
					item.PerformClick();
					return;
				}
			}

		}

		private void TileGrid_SGSelectionChanged(object sender, calrora.TileGridControl.TileGridEventArgs args)
		{
		}

		/// <summary>
		/// A click with neither a cell nor a date tag is ignored. A click on an empty day builds
		/// the menu for the first view with no row.
		/// </summary>
		private void TileGrid_SGShowContextMenu(object sender, calrora.TileGridControl.TileGridEventArgs args)
		{
			if (args.Cell == null && args.Tag == null)
			{
				return;
			}

			DataRow row = (args.Cell == null) ? null : args.Cell.Tag as DataRow;

			ActiveView view  = (row == null) ? null : this.GetViewForRow(row);
			
			if (view == null)
			{
				view = this.ActiveViews[0] as CalendarView.ActiveView;
			}
			this.SetUpMenu(view,row);
			// Y is shifted by the grid's Top so the menu is placed in this control's coordinates.
			this.RowContextMenu.Show(this, new Point(args.CursorPos.X,args.CursorPos.Y+this.TileGrid.Top));
			return;
		}

		private void TileGrid_SGSpaceDoubleClicked(object sender, calrora.TileGridControl.TileGridEventArgs args)
		{
			
		}
		/// <summary>
		/// Month view steps back from the 1st to the invariant first day of the week, Sunday. If
		/// the 1st is a Wednesday, it moves back three days. Week view does the same from the
		/// picked day with the time dropped. Day view keeps the picker value, time included.
		/// </summary>
		private DateTime GetSelectedDate()
		{
			DateTime d = DateTime.Now;


			if(view==View.Month)
			{
				d = new DateTime(datePicker.Value.Year, datePicker.Value.Month,1);
				while(d.DayOfWeek != DateTimeFormatInfo.InvariantInfo.FirstDayOfWeek)
				{
					d = d.Subtract(TimeSpan.FromDays(1));
				}

			}

			if(view==View.Week)
			{
				d = new DateTime(datePicker.Value.Year, datePicker.Value.Month,datePicker.Value.Day);
				while(d.DayOfWeek != DateTimeFormatInfo.InvariantInfo.FirstDayOfWeek)
				{
					d = d.Subtract(TimeSpan.FromDays(1));
				}
			}
			if(view == View.Day)
			{
				d = this.datePicker.Value;
			}

			return d;
		}


		private void CalculateFirstOfMonth()
		{
			firstOfMonth = GetSelectedDate();
		}
        
		/// <summary>
		/// Cell date = firstOfMonth + row*7 + column index + firstDayShown. With a Sunday origin
		/// three days before the 1st and all days shown, row 0 column 3 gives the 1st. Days outside
		/// the picker's month are marked unused, and this applies in week view as well.
		/// </summary>
		private void TileGrid_SGTileTitleRequest(object sender, calrora.TileGridControl.TileGridEventArgs args)
		{
			DateTime date = firstOfMonth + TimeSpan.FromDays(args.Row * 7 + args.Col.Index+ this.firstDayShown);
			args.IsUsed = date.Month == datePicker.Value.Month;
			args.Title = date.Day.ToString();
			args.IsSpecialItem1 = date.Date == DateTime.Now.Date;
			args.IsSpecialItem2 = date.DayOfWeek == DayOfWeek.Sunday || date.DayOfWeek == DayOfWeek.Saturday;
			// The cell's date is stored as its Tag; the cell lookup, New Entry and paste read it
			// back from here.
			args.Tag = date;
		}

		// Initializes the data grid
		private void TileGrid_Load(object sender, System.EventArgs e)
		{
			// The grid always starts in month view.
			this.Init(View.Month);
		}

		private void RetrieveData()
		{
		}

		/// <summary>
		/// In day view the single column header is renamed first. The origin date is then
		/// recomputed and the whole control repainted, so the grid asks for titles and cells again.
		/// </summary>
		private void NewDay()
		{
			if (this.view == View.Day)
			{
				this.TileGrid.UpdateColumn(0, DateTimeFormatInfo.CurrentInfo.GetDayName(datePicker.Value.DayOfWeek));
			}
			
			CalculateFirstOfMonth();
			RetrieveData();
			this.Invalidate(true);

		}

		// Event handlers for month and year combo boxes.
		private void MonthComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			NewDay();
		}
		private void YearComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			NewDay();
		}

		// Timer-driven refresh
		private void DailyRefreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// The refresh interval can be changed in the Designer
			NewDay();
		}

		/// <summary>
		/// host is set first because PicLookup, the toolbar and the restart all need it. The
		/// restart is what first starts the data sources.
		/// </summary>
		public void OnLoadComplete( IQueryEngineHost ws )
		{
			this.host = ws;
			this.TileGrid.PicLookup = ws.GetPictureLibrary();
			this.RecreateToolbar();
			RestartOnPropertyChange(null);
		}

		/// <summary>
		/// The toolbar is generated from calMenu, so it must be regenerated after menu items
		/// change, for example after their Checked state changes.
		/// </summary>
		private void RecreateToolbar()
		{
			FlatMenuItem.ConvertToFlat(this.calMenu, PicLookup);
			this.MainToolbar.ConvertMenu(this.calMenu, PicLookup, true, true);
		}

		/// <summary>
		/// Does nothing until a host exists. Otherwise it reinitializes the current view and starts
		/// all data sources again.
		/// </summary>
		public void RestartOnPropertyChange(object tag)
		{
			if (this.host == null) return;

			this.Init(view);
			this.StartDataSources();
		}


		
		/// <summary>
		/// Only rows already in Rows are filed again. Insert overwrites the tile stored under the
		/// same task path on the row's current date.
		/// </summary>
		public void RedrawRow(System.Data.DataRow row, System.Collections.IDictionary changedFields, bool reevaluate)
		{
			ActiveView osrc = this.GetViewForRow(row);
			if (osrc != null)
			{
				string path = this.GetTaskPath(osrc, row);
                if (this.Rows.Contains(row))
				{
					Insert(osrc, row);
				}
			}
			this.Invalidate(true);
		}

		public ZenriNex.QueryView Root { get { return null; } }

		public bool GetOptionsQEVisible(ZenriNex.QueryView view) { return false; }

		public bool GetOptionsHeaderVisible(ZenriNex.QueryView view) { return false; }

		public new System.Drawing.Font Font { get { return base.Font; } }

		private ZenriNex.IQueryEngineHost host;
		public ZenriNex.IQueryEngineHost QueryHost { get { return this.host; } }
		/// <summary>
		/// Needs host to be set, so it is usable only after OnLoadComplete.
		/// </summary>
		public calrora.ImageLookup PicLookup { get { return this.host.GetPictureLibrary(); } }

		/// <summary>
		/// For the source whose connection is the given query view, asks for the title, date and
		/// icon columns. It returns null for any other view.
		/// </summary>
		public ZenriNex.SelectedColumn[] GetSelectedColumns(ZenriNex.QueryView qview, ref ZenriNex.QueryView.RowFormatter[] selRowFormatters, string nodePath, ref bool allowPreview)
		{
			foreach (ActiveView osrc in this.ActiveViews)
			{
				if (osrc.DataSource.Connection == qview)
				{
					return new ZenriNex.SelectedColumn[] { 
															 new ZenriNex.SelectedColumn(osrc.titleField), 
															 new ZenriNex.SelectedColumn(osrc.dateField), 
															 new ZenriNex.SelectedColumn(osrc.iconField)
														 };
				
				}

			}
			return null;
		}

		public ZenriNex.SortColumn[] GetSelectedSort(ZenriNex.QueryView view)
		{
			return null;
		}

		public Font PreviewFont
		{
			get { return this.Font; }
		}

		public void RefreshLayout(ZenriNex.QueryView view)
		{
			this.Invalidate();
		}

        public XmlGridUpdateIndicatorConfig GetUpdateIndicatorConfig()
		{
			return new XmlGridUpdateIndicatorConfig();
		}

		public void ShowUpdate(DataRow row, XmlDataView.UpdateInfo update)
		{

		}

		public void UpdateNotification(DataRow row)
		{

		}

		public void Redraw()
		{
			this.Invalidate();
		}

		/// <summary>
		/// Calls a public instance method by name through reflection; the catch rethrows the
		/// exception unchanged.
		/// </summary>
		public void GuiSafeMethod(object target,string method,params object[]prams)
		{
			try
			{
				target.GetType().GetMethod(method).Invoke(target,prams);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Off the UI thread, the call is marshalled to GuiSafeMethod and true is returned even if
		/// it throws, since exceptions are discarded here. On the UI thread it returns false, and
		/// the caller runs the method itself.
		/// </summary>
		public bool CallbackOnGuiThread(object target,string method,params object[]prams)
		{
			if (InvokeRequired)
			{
				try
				{
                    SafeInvokeHelper.Invoke(this, "GuiSafeMethod", new object[] { target, method, prams });
				}
				catch (Exception)
				{
				}
				return true;
			}
			else
				return false;
		}

		public void StartingQuery(XmlDataView.ProcessedLayoutForType layout)
		{
		}




		#region ISupportsUserSettings Members
		public Type UserSettingsType
		{
			get { return typeof(CalendarViewUserSettigs);}
		}

		/// <summary>
		/// A null value is replaced by default settings. Every assignment restarts the grid and all
		/// data sources.
		/// </summary>
		public object UserSettings
		{
			get { return this.userSettings;}
			set 
			{ 
				this.userSettings = (CalendarViewUserSettigs)value;
				if (this.userSettings == null)
				{
					this.userSettings = new CalendarViewUserSettigs();
				}
                this.RestartOnPropertyChange(null);
			}
		}

		#endregion

		/// <summary>
		/// These two tables are handed to every menu configuration, so their contents last across
		/// SetUpMenu calls.
		/// </summary>
		private Hashtable inPlaceMenuItemToContext = new Hashtable();
        private Hashtable openMenuToClientLookup = new Hashtable();
		/// <summary>
		/// Fills RowContextMenu through the view's own menu builder. A null row gives an empty row
		/// list, and clipboard and customize items are sent back to this control.
		/// </summary>
		private void SetUpMenu(ActiveView view, System.Data.DataRow row)
		{
			XmlDataView.MenuConfig config = new XmlDataView.MenuConfig();
			ArrayList rows = row == null ? new ArrayList() : new ArrayList(new object[] { row });
			config.ColExtenders = view.View.GetColExtenders((System.Data.DataRow)Utility.GetFirst(rows));
			config.DataRows = rows;
			config.EditClipboardHandler = new System.EventHandler(this.ClipboardHandler);
			config.Initialized =true;
			config.MainLayout = view.Layout;
			config.MenuItemCustomizeClick = new System.EventHandler(this.mnuCustomize_Click);
			config.OpenMenuToClientLookup = this.openMenuToClientLookup;
			config.RowContextMenu = this.RowContextMenu;
			config.DesignMode = host.DesignMode;
			config.PicLookup = PicLookup;
			config.InPlaceMenuItemToContext = this.inPlaceMenuItemToContext;
			view.View.SetUpMenu(config);
		}

        /// <summary>
        /// Turns a menu label into a command name: the text before ":" with spaces removed,
        /// prefixed with "Edit". A label such as "Copy:X" becomes "EditCopy".
        /// </summary>
        public void ClipboardHandler(object sender, EventArgs args)
        {
			MenuItem mnuItem = (MenuItem)sender;
			string text = mnuItem.Text;
			if (mnuItem.Text.IndexOf(":") > -1)
			{
				text = mnuItem.Text.Substring(0,mnuItem.Text.IndexOf(":"));
			}
			text = text.Replace(" ","");
			text = "Edit"+text;
			string message = "";
			this.ExecuteCommand(text,ref message,new object[0]);
		}

		/// <summary>
		/// Returns false when no views exist or the command is not one of the three edit commands.
		/// The view is the selected row's view, or the first view, and paste goes to the selected
		/// cell's tag.
		/// </summary>
		public bool ExecuteCommand(string command, ref string message, params object[] args)
		{
			object tag = this.TileGrid.GetSelectedTag();

			DataRow row  = (DataRow)Utility.GetFirst(this.GetSelection());
			if (this.ActiveViews.Count == 0)
			{
				return false;
			}
			ActiveView view = this.ActiveViews[0] as CalendarView.ActiveView;
			if (row != null)
			{
				view = this.GetViewForRow(row);
			}

			if (command == "EditCopy")
			{
				view.View.PerformEditCopy(true);
				return true;
			}
			else if (command == "EditCut")
			{
				view.View.PerformEditCopy(false);
				return true;
			}
			else if (command == "EditPaste")
			{
				view.View.PerformEditPaste(this, view.Layout, XmlDataView.DropPosition.Over, tag);
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Claims every command; ExecuteCommand still returns false for any it does not handle.
		/// </summary>
		public bool CanAcceptCommand(string command)
		{
			return true;
		}
		public System.Collections.Hashtable AcceptedCommands
		{
			get
			{
				// A new table is built on each read, so changing it has no effect on this control.
				Hashtable commands = new Hashtable();
				commands["EditCopy"] = "EditCopy";
				commands["EditCut"] = "EditCut";
				commands["EditPaste"] = "EditPaste";
				return commands;
			}
		}

		/// <summary>
		/// A drag starts only from a row. The copy flag is set only when Ctrl is the sole modifier
		/// held, so Ctrl+Shift is treated as a move.
		/// </summary>
		private void TileGrid_SGStartDrag(object sender, calrora.TileGridControl.TileGridDragEventArgs args)
		{
			DataRow row = args.SelectedItem as DataRow;
			
			if (row == null) return;

			ActiveView view = this.GetViewForRow(row);


			CeliumClipboardData data = view.View.ConstructDragData();
			if (Control.ModifierKeys == Keys.Control) data.IsCopy = true;


			
			this.DoDragDrop(data,DragDropEffects.All);
		}


		/// <summary>
		/// Steps back one month, week or day. Setting the picker value already raises ValueChanged
		/// and NewDay, so NewDay runs twice. AddMonths clamps the day, so the 31st becomes the last
		/// day of a shorter month.
		/// </summary>
		private void mnuBackward_Click(object sender, System.EventArgs e)
		{
			if(view==View.Month)
			{
				datePicker.Value = datePicker.Value.AddMonths(-1);

			}
			if(view==View.Week)
			{
				datePicker.Value-=TimeSpan.FromDays(7);

			}
			if(view == View.Day)
			{
				datePicker.Value -= TimeSpan.FromDays(1);
			}
			NewDay();
		}

		/// <summary>
		/// Mirror of the backward step, with the same clamping in month view and the same double
		/// NewDay.
		/// </summary>
		private void mnuForward_Click(object sender, System.EventArgs e)
		{
			if(view==View.Month)
			{
				datePicker.Value = datePicker.Value.AddMonths(1);
			}
			if(view==View.Week)
			{
				datePicker.Value+=TimeSpan.FromDays(7);

			}
			if(view == View.Day)
			{
				datePicker.Value+= TimeSpan.FromDays(1);
			}
			NewDay();
		}


		private void SelectDate(DateTime date)
		{
			this.datePicker.Value = date;
			NewDay();
		}

		/// <summary>
		/// Drawing entry point for CalendarPrinter; the grid renders itself into the given
		/// rectangle.
		/// </summary>
		internal void PrinterDraw(Graphics gx, Rectangle rect)
        {
			this.TileGrid.PrinterDraw(gx,rect);
		}

		private void mnuToday_Click(object sender, System.EventArgs e)
		{
			SelectDate(DateTime.Now);
		}

		/// <summary>
		/// Asks for a title and a date, with selDate as the default date, then creates the entry in
		/// the first view. If that source's Quick Entry is disabled, an error is reported and
		/// nothing is created.
		/// </summary>
		private void CreateNewForDate(DateTime selDate)
		{
			WizardCtl wizard = new WizardCtl();
			wizard.Init("New Entry", host.GetPictureLibrary(), "Standard:New");
			TextBoxCtl title = new TextBoxCtl();
			DateTimeCtl date = new DateTimeCtl();
			wizard.AddPage("Title", "Quick Entry: Title", "Enter the title of your new entry", title, title, true, "(untitled)", -1);
			wizard.AddPage("Date", "Quick Entry: Date", "Enter the date/time for your new entry", date, date, true, selDate, -1);
			if (wizard.Start(this) == DialogResult.OK)
			{
				ActiveView view = this.ActiveViews[0] as CalendarView.ActiveView;
				if (!view.DataSource.Connection.QuickEntry.Enabled)
				{
					host.ReportError(this, "Quick Entry", "The Quick Entry is not configured for this calendar",
						"Unable to create new item in the calendar.", true, null);
					return;
				}
				// The values are passed in page order, title then date.
				view.View.ProcessQuickEntry(
					new object[] { title.Value, date.Value }, null,
					view.View.PrimaryLayout);

			}
		}

		/// <summary>
		/// The default date is the selected cell's date tag, or now when nothing is selected.
		/// </summary>
		private void mnuNewItem_Click(object sender, System.EventArgs e)
		{
			DateTime selDate = (this.TileGrid.GetSelectedTag() == null) ? DateTime.Now : (DateTime)this.TileGrid.GetSelectedTag();
			this.CreateNewForDate(selDate);
		}

		/// <summary>
		/// The typed character is queued again with SendKeys before the new-entry wizard opens, so
		/// it reaches the control that has focus once the wizard is up.
		/// </summary>
		private void TileGrid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// create a new entry
			SendKeys.Send(e.KeyChar.ToString());

			this.mnuNewItem_Click(null,null);
		}

		private void mnuCut_Click(object sender, System.EventArgs e)
		{
			DataRow row  = (DataRow)Utility.GetFirst(this.GetSelection());
			if (row == null)
			{
				return;
			}
			ActiveView view = this.GetViewForRow(row);
			view.View.PerformEditCopy(false);
		}

		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
			DataRow row  = (DataRow)Utility.GetFirst(this.GetSelection());
			if (row == null)
			{
				return;
			}
			ActiveView view = this.GetViewForRow(row);
			view.View.PerformEditCopy(true);
		}

		/// <summary>
		/// Unlike ExecuteCommand's paste, this needs a selected row and uses the view's
		/// PrimaryLayout instead of its Layout.
		/// </summary>
		private void mnuPaste_Click(object sender, System.EventArgs e)
		{
			DataRow row  = (DataRow)Utility.GetFirst(this.GetSelection());
			if (row == null)
			{
				return;
			}
			ActiveView view = this.GetViewForRow(row);
			view.View.PerformEditPaste(this, view.View.PrimaryLayout, XmlDataView.DropPosition.Over, this.TileGrid.GetSelectedTag());
		}


		/// <summary>
		/// Assigning through the UserSettings property restarts the calendar with the new settings.
		/// </summary>
		private void mnuCustomize_Click(object sender, System.EventArgs e)
		{
			CalendarOptions options = new CalendarOptions();
			options.Init(this.userSettings);
			if (options.ShowDialog(this) == DialogResult.OK)
			{
				this.UserSettings = options.Settings;
			}
		}

		/// <summary>
		/// Reads DateColumn straight from the row. A value at exactly midnight is shown as a short
		/// date; any other time shows the value's full text, time included.
		/// </summary>
		private void TileGrid_SGGetTileTitle2(object sender, calrora.TileGridControl.TileGridStringEventArgs args)
		{
			DataRow row = args.Tag as DataRow;

			DateTime dt = (DateTime)row[this.DateColumn];

			if (dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0)
			{
				args.Data = dt.ToShortDateString();
				return;
			}

			args.Data = row[this.DateColumn].ToString();
		}

		private void mnuActions_Click(object sender, System.EventArgs e)
		{
			this.mnuNewItem_Click(null,null);
		}

		/// <summary>
		/// The items are found by text inside calMenu so the Checked flags land on the menu the
		/// toolbar is regenerated from.
		/// </summary>
		private void UpdateMenu(bool days, bool weeks, bool months)
		{
			FlatMenuItem.FindMenuItem(this.calMenu.MenuItems,this.mnuDayView.Text).Checked = days;
			FlatMenuItem.FindMenuItem(this.calMenu.MenuItems,this.mnuWeekView.Text).Checked = weeks;
			FlatMenuItem.FindMenuItem(this.calMenu.MenuItems,this.mnuMonthView.Text).Checked = months;
		}

		/// <summary>
		/// The menu check is updated and the toolbar regenerated to show it before the grid is
		/// rebuilt for the new view.
		/// </summary>
		private void mnuDayView_Click(object sender, System.EventArgs e)
		{
			this.UpdateMenu(true,false,false);
			this.RecreateToolbar();
			this.Init(View.Day);
		}

		private void mnuWeekView_Click(object sender, System.EventArgs e)
		{
			this.UpdateMenu(false,true,false);
			this.RecreateToolbar();
			this.Init(View.Week);
		}

		private void mnuMonthView_Click(object sender, System.EventArgs e)
		{
			this.UpdateMenu(false,false,true);
			this.RecreateToolbar();
			this.Init(View.Month);
		}

		private void datePicker_ValueChanged(object sender, System.EventArgs e)
		{
			this.NewDay();
		}

		[Serializable]
		public class DataSourceConfig
		{
			public QueryClient DataSource;
		}

		/// <summary>
		/// Per-source state: the resolved columns, the row layout and the XmlDataView whose list
		/// changes are passed to the owning CalendarView.
		/// </summary>
		public class ActiveView
		{
			public XmlDataView.ProcessedLayoutForType Layout;
			public XmlDataView View;
			public QueryClient DataSource;
			public ColumnDef titleField;
			public ColumnDef dateField;
			public ColumnDef iconField;
			public ColumnDef taskPathField;
			public ColumnDef taskSourceField;

			CalendarView owner;

			/// <summary>
			/// If the source is not initialized after FinishedSetup, it returns with every field
			/// left null. A column name that is not found leaves its field null, which makes Insert
			/// skip every row.
			/// </summary>
			public void Start(CalendarView owner)
			{
				this.owner = owner;

				this.DataSource.FinishedSetup(owner.host as IServiceProvider);
				if (!this.DataSource.Initialized) return;
				this.DataSource.Initialize(owner.host,owner.Font);

				ColumnDef titleCol = this.DataSource.GetConnection().LookupColumn(owner.TitleColumn);
				if (titleCol != null)
				{
					this.titleField = titleCol;
				}


				ColumnDef dateCol = this.DataSource.GetConnection().LookupColumn(owner.DateColumn);
				if (dateCol != null)
				{
					this.dateField = dateCol;
				}

				ColumnDef iconCol = this.DataSource.GetConnection().LookupColumn(owner.IconColumn);
				if (iconCol != null)
				{
					this.iconField = iconCol;
				}


				ColumnDef taskPathCol = this.DataSource.GetConnection().LookupColumn(owner.TaskPathColumn);
				if (taskPathCol != null)
				{
					this.taskPathField = taskPathCol;
				}
				ColumnDef taskSourceCol = this.DataSource.GetConnection().LookupColumn(owner.TaskSourceColumn);
				if (taskSourceCol != null)
				{
					this.taskSourceField = taskSourceCol;
				}


				QueryView columnView = null;
                columnView = this.DataSource.Connection; columnView.ClearTags();
				this.Layout = new XmlDataView.ProcessedLayoutForType(null,true,this.owner, this.owner.Font, columnView,XmlDataView.ProcessedLayoutForType.LayoutTypes.Row, columnView);

				this.View = new XmlDataView();
				// The handler is attached before View.Init, so any list changes raised during Init
				// are already routed to the owner.
				this.View.ListChanging += new System.ComponentModel.ListChangedEventHandler(this.view_ListChanging);
				this.View.Init(owner.host,columnView,this.owner);
			}

			private void view_ListChanging(object sender,ListChangedEventArgs e)
			{
				// Events whose NewIndex is -1 or not below View.Count are ignored, since ItemAt
				// needs a valid index.
				if (e.NewIndex == -1 || e.NewIndex >=  this.View.Count) return;

				DataRow row = this.View.ItemAt(e.NewIndex);
				this.owner.HandleUpdate(this, row,e.ListChangedType);
			}
			public class ViewRow
			{
				public DataRow Row;
				public XmlDataView View;
			}


		}

		public  class  DateEntry
		{
			public string Title;
			public String Date;

		}

		/// <summary>
		/// Prints the current grid on a single page under a centred header. The Header setter
		/// appends " - Starting " and GetFirstOfMonth, so the header reflects the view at the time
		/// it is set.
		/// </summary>
		public class PrintSession : ZenriNex.IPrintingSession
		{
			CalendarView cal;
			public class CalendarPrinter : PrintDocument 
			{
				CalendarView cal; string header;
				public CalendarPrinter(CalendarView cal, string header) { this.cal = cal; this.header = header; }
				/// <summary>
				/// MarginBounds is in hundredths of an inch, so the header band is 0.6 inch high.
				/// The grid is drawn in the space left below it, and only one page is produced.
				/// </summary>
				protected override void OnPrintPage(PrintPageEventArgs e)
				{
					Rectangle bounds = e.MarginBounds;
					Rectangle headBounds = bounds; headBounds.Height = 60;
					StringFormat sf = new StringFormat(StringFormatFlags.NoClip); 
					sf.Alignment = StringAlignment.Center; sf.LineAlignment = StringAlignment.Center;
					Font fnt = new Font(cal.Font.FontFamily.Name, 20); 
					e.Graphics.DrawString(header, fnt, Brushes.Black, headBounds, sf); bounds.Y += headBounds.Height;
					fnt.Dispose();
					bounds.Height -= headBounds.Height;
					cal.PrinterDraw(e.Graphics,bounds);
					e.HasMorePages = false;
				}
			}
			private string header = "";
			public PrintSession(CalendarView cal) { this.cal = cal; }
			public void PrintNow()
			{
				PrintDocument doc = new CalendarPrinter(cal, header);
				doc.DocumentName = header;
				doc.Print();
			}
			public string DataSource { get { return null; } }
			public int PageRangeMin { set { } }
			public string UserSelRootDefault { get { return null; } }
			bool port = false;
			/// <summary>
			/// The default is false, so documents from GetDoc print landscape unless portrait is
			/// requested. PrintNow does not apply this setting.
			/// </summary>
			public bool PortraitOrientation { set { port = value; } }
			public ZenriNex.Schema.ComplexType UserSelRootType { get { return null; } }
			private PrintDocument GetDoc()
			{
				PrintDocument doc = new CalendarPrinter(cal, header);
				doc.DocumentName = header;
				doc.PrinterSettings.DefaultPageSettings.Landscape = !port;
				doc.DefaultPageSettings.Landscape = !port;
				return doc;
			}
			public void PrintDialog()
			{
				PrintDialog pd = new PrintDialog();
				pd.Document = GetDoc();
				if (pd.ShowDialog() == DialogResult.OK)
				{
					// The printer chosen in the dialog is copied back to the document before
					// printing.
					pd.Document.PrinterSettings = pd.PrinterSettings;
					pd.Document.Print();
				}
			}
			/// <summary>
			/// Returns the preview dialog sized 400 by 500 without showing it; the caller decides
			/// how to display it.
			/// </summary>
			public Control Preview() 
			{
				PrintPreviewDialog prev = new PrintPreviewDialog();
				prev.Width = 400; prev.Height = 500;
				prev.Document = GetDoc(); 
				return prev;
			}
			public string Header { set { header = value.ToString() + " - Starting " + cal.GetFirstOfMonth(); } }
			public bool IsRootUserSelectable { get { return false; } }
			public int PageRangeMax { set { } } public string SelectedRoot { set { } } public string Footer { set { } }
		}
        #region IPrintingSource Members
        public ZenriNex.IPrintingSession NewSession()
        {
            return new CalendarView.PrintSession(this);
        }

        public string UIName { get { return "Calendar"; } }

        public bool PrintingEnabled { get { return this.AllowPrinting; } }
        #endregion
    }
}
