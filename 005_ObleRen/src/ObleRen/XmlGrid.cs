/*
 * Shows query results as an owner-drawn, tree-structured grid: a header bar, an optional
 * quick-entry strip, a BetterListBox fed by an XmlDataView, and an optional totals footer. The
 * first assignment of UserSettings sets initialized and reassigns DataSource, which runs
 * InitializeDataSource to fetch a schema and then Init to build the main layout, the view and the
 * header. Each DataRow carries hidden columns such as _Layout, _Indent, _Expanded, _Children,
 * _LooksCache and _Updates, which the measure, paint, hit-test and expand paths read. Evaluated
 * cell looks are cached on the row and copied back onto the layout's cells before each measure or
 * paint, because every row with that layout reuses the same cell objects. Calls from other threads
 * (ShowUpdate, RedrawRow, UpdateNotification, Redraw) are marshalled to the GUI thread through
 * SafeInvokeHelper, and three timers expire update highlights, recompute totals and auto-scroll
 * during drags.
 */
namespace ObleRen {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Drawing.Printing;
	using System.IO;

	using ZenriNex;
	using Utility = Radeo.Utilities.Utility;
	using AppSharp.XAML;

	using Radeo.Utilities;
	using calrora;
	using calrora.Grid;
	using calrora.Grid.Cells;
	using ProcessedLayoutForType = ObleRen.XmlDataView.ProcessedLayoutForType;
	using UpdateInfo = ObleRen.XmlDataView.UpdateInfo;
	using DropPosition = ObleRen.XmlDataView.DropPosition;

	/// <summary>
	/// Grid control that implements the host's component interfaces. Its settings, data source and
	/// layout state are kept in the fields below and rebuilt whenever a property marked
	/// RestartOnChange or the user settings change.
	/// </summary>
	[Serializable()]
	public class XmlGrid : UserControl, IHyperlinkTarget, IXAMLItem, ICeliumClient, IRestartable, ISupportsUserSettings, IDataViewerComponent, ICommandHandler, IHelpTopicContainer, IPrintingSource, IHasPathInterest {
		/// <summary>
		/// Per-view layout settings. The UserSettings setter and CreateDefaultSettings replace this
		/// object as a whole, and the Get*Options methods read only the first layout in
		/// Settings.Layouts.
		/// </summary>
		[NonSerialized()][Browsable(false)]
		public XmlGridSettings Settings = new XmlGridSettings();
		public bool AutoSelect {
			get {return list.AutoSelect;}
			set {list.AutoSelect = value;}
		}
        
		private QueryClient dataSource = new QueryClient();

		[RestartOnChange()]
		public QueryClient DataSource {
			get {return dataSource;}
			set {
				this.dataSource = value;
				if (initialized) InitializeDataSource();
			}
		}
		private TotalsRowCtl totalsRow = new TotalsRowCtl();

		/// <summary>
		/// Several UpdateInfo objects can share one key. list_DrawItem looks them up only when the
		/// row's _Updates bit for a cell is set, and updatesRefreshTimer_Tick removes them once
		/// they expire.
		/// </summary>
		internal DupHashtable PendingUpdates = new DupHashtable(); //indexed by row key - value is UpdateInfo object.
		public XmlGridUpdateIndicatorConfig UpdateIndicator = new XmlGridUpdateIndicatorConfig();
		internal void InvalidateRow(DataRow row, bool sizeChange) {list.InvalidateRow(row, sizeChange);}

		/// <summary>
		/// Drag and drop and the hand cursor are enabled only when not running in the server. The
		/// totals row is attached as a footer but stays hidden until TotalsBar is set and a resize
		/// shows it. Both menu handlers are created once here so every SetUpMenu call passes the
		/// same delegate instances.
		/// </summary>
		public XmlGrid() {
			InitializeComponent();
			if (!Radeo.Utilities.Platform.Instance.RunningInServer) {
				list.AllowDrop = true;
				this.AllowDrop = true;
				QuickEntryLabel.Cursor = Cursors.Hand;
			}
			GridBackColor = SystemColors.Window;
			if (!Radeo.Utilities.Platform.Instance.RunningInServer) totalsRow.CreateControl();
			list.AddFooterControl(totalsRow);
			totalsRow.Visible = false;
			totalsRow.TabStop = false;
			inPlaceEditMenuItemHandler = new System.EventHandler(this.InPlaceEditMenuItemClick);
			editClipboardHandler = new System.EventHandler(this.EditClipboardHandlerImpl);
		}

		/// <summary>
		/// The selection is changed before the row is searched for. When FindRow returns -1 the
		/// method returns false, but the row has already been added to the selection. Otherwise the
		/// row gets focus and is scrolled into view.
		/// </summary>
		public bool SelectRow(DataRow row) {
			list.ClearSelection();
			list.AddSelection(row, false);
			int pos = 0;
			pos = list.FindRow(row);
			if(pos==-1)
				return false;
			list.SetFocusRow(pos);
			list.ShowRow(pos);
			return true;
		}

		/// <summary>
		/// Passing null hides the error panel. Any other string shows the panel with that text.
		/// </summary>
		private void ShowError(string label) {
			ErrorLabel.Text = label;
			if (label!=null) ErrorPanel.Visible=true;
			else ErrorPanel.Visible=false;
		}

		private void CloseQueries() {
			if (MainLayout != null) MainLayout.Close();
		}
        
		/// <summary>
		/// Rebuilds the grid from the current settings and data source. Header and quick-entry
		/// heights are the text height of "X" plus 4, so text that is 13 pixels high gives 17-pixel
		/// bars. The footer is 0 unless TotalsBar is set, in which case it is totalsBarHeight (18).
		/// </summary>
		private void InitializeDataSource() {
			if (Settings != null) this.Font = new Font(Settings.DefaultFontName, Settings.DefaultFontSize, Settings.DefaultFontBold ? FontStyle.Bold : FontStyle.Regular);
			int textHeight = Radeo.Utilities.Utility.GetTextHeight("X",this) + 4;
			QuickEntryTextBox.Height = textHeight;
			header.Height = textHeight;

			this.list.XExtent = this.HorizontalWidth;
			this.list.FooterSize = 0;
			if (TotalsBar) this.list.FooterSize = totalsBarHeight;
			// With no connection, only fonts and sizes are updated and no layout is built.
			if (dataSource != null && dataSource.Connection != null) {
				// Closes the previous main layout's queries before a new layout replaces it.
				CloseQueries();
				// Settings with no layouts get the default "Main" layout before the schema is
				// looked up.
				if (Settings == null || Settings.Layouts == null || Settings.Layouts.Count == 0) 
					CreateDefaultSettings();
				Schema schema = null;
				try {
					string path = null;
					// The resolved path is not used. A failure to look up the schema is shown in
					// the error panel and initialization stops here.
					XmlDataView.GetSchemaForQuery(null, dataSource.Connection, owner, out schema, out path);
				} catch (Exception e) {
					this.ShowError(e.Message);
					return;
				}
				// A null schema without an exception also stops initialization, with a fixed
				// message.
				if (schema == null) {
					ShowError("The DataSource for this grid is not defined or does not provide a schema");
					return;
				}
				ShowError(null);
				Init(schema);
			}
		}
        
		private Color pvGridBackColor;
		/// <summary>
		/// Stores the color and pushes it to the list, which repaints. A failure is reported in a
		/// message box and is not rethrown.
		/// </summary>
		public Color GridBackColor {
			get{return pvGridBackColor;}
			set {
				try {
					pvGridBackColor = value;
					list.BackColor = value;
					list.Invalidate();
				} catch (Exception ex) {
					MessageBox.Show("There was an error setting the color of the grid. " + ex.Message);
				}
			}
		}

		/// <summary>
		/// RestartOnChange is applied with an empty string argument. The UserSettings setter
		/// replaces the default Control color with the theme's light back color.
		/// </summary>
		[RestartOnChange("")]
		public Color GridHeaderColor = System.Drawing.SystemColors.Control;
		
		/// <summary>
		/// Set by Dispose; TableGrid_Resize returns early while it is true.
		/// </summary>
		private bool ObjectDisposing;

		public delegate void ItemEventHandler(object sender,ItemEventArgs args);

		public class ItemEventArgs {public DataRow Row;}

		public delegate void CellEditHandler(object sender, CellEditArgs args);
		
		public event DragEventHandler ItemDragOver;
		public event ItemEventHandler ItemDoubleClick;
		public event ItemEventHandler SelChange;
		public event CellEditHandler CellEdit;
		public event BetterListBox.StateChangeEventHandler ScrollBarVisibleChanged;

		public class CellEditArgs
		{public String CellID = "";public Object Value;public DataRow EditRow;}

		public delegate void DelayedDataViewHandler(object sender, DataViewArgs args);

		public event DelayedDataViewHandler GetDelayedDataView;

		public class DataViewArgs {public DataView View;}

		private System.Windows.Forms.ContextMenu pvCtxMenu;

		[PropertyNonSerialized()]
		public System.Windows.Forms.ContextMenu CtxMenu {
			set {pvCtxMenu = value;}
		}

		internal ImageLookup PicLookup;
		private System.Windows.Forms.Panel ErrorPanel;
		private System.Windows.Forms.Label ErrorLabel;
		private bool initialized=false;
		internal IQueryEngineHost owner;
		
		/// <summary>
		/// Uses the data source's root connection as the main query.
		/// </summary>
		public void Init(Schema schema) {
			Init(schema, DataSource.Connection);
		}
        
		internal XmlDataView.ProcessedLayoutForType MainLayout;
        
		private Font PreviewFont;

		/// <summary>
		/// Old tags are cleared first so that layouts from a previous Init are not reused. The
		/// preview font is 4 points smaller than the grid font but never below 7.5 points: 12pt
		/// gives 8pt, and 9pt gives 7.5pt.
		/// </summary>
		public void Init(Schema schema, QueryView mainQuery) {
			mainQuery.ClearTags();
			PreviewFont  = new Font(this.Font.Name, (float)Math.Max(this.Font.SizeInPoints - 4f,7.5));
			XmlDataView.ProcessedLayoutForType qrLayout = new XmlDataView.ProcessedLayoutForType(null, true, this, this.Font, mainQuery, XmlDataView.ProcessedLayoutForType.LayoutTypes.Row, mainQuery);
			MainLayout = qrLayout;
			view = new XmlDataView(owner, mainQuery, this);
			// The list is bound to the new view before RefreshLayout runs, because RefreshLayout
			// sizes cells from the list's actual width.
			list.DataSource = view;
			RefreshLayout(DataSource.Connection);
			// By this point mainQuery.Tag is expected to hold an ArrayList of layouts; its first
			// entry drives the header columns.
			ProcessedLayoutForType hdLayout = ((ArrayList)mainQuery.Tag)[0] as ProcessedLayoutForType;
			currentLayout = qrLayout;
			SetUpHeader(1, hdLayout);
			RefreshTotalsRow();
			// Resizing places the header, the quick-entry strip and the totals row against the new
			// layout.
			this.TableGrid_Resize(null, null);
		}

		/// <summary>
		/// Does nothing when TotalsBar is false. Otherwise the totals row takes its columns from
		/// the header, and totalsTimer_Tick recomputes the values about one second later.
		/// </summary>
		private void RefreshTotalsRow() {
			if (!TotalsBar) return;			
			totalsRow.HeaderChanged(header);
			totalsTimer.Enabled = true;
		}

		private void SaveLayout() {
		}

		[RestartOnChange()]
		public int HorizontalWidth;

		[RestartOnChange()]
		public bool TotalsBar;

		private bool showQE = true;

		/// <summary>
		/// A null query means "start from the root connection", and nothing happens if there is no
		/// connection. Otherwise offsets are computed for this view's layouts and then for each
		/// child view, all at the same width.
		/// </summary>
		public void RefreshLayoutForView(ZenriNex.QueryView query, int newWidth) {
			if (query == null) {
				if (DataSource == null || DataSource.Connection == null) return;
				RefreshLayout(DataSource.Connection, newWidth);
				return;
			}
			CalculateOffsets(query, newWidth);
			if (query.Children != null) foreach (ZenriNex.QueryView child in query.Children) {
																								RefreshLayoutForView(child, newWidth);
																							}
		}

		/// <summary>
		/// Invokes RefreshLayout by name through SafeInvokeHelper so it can be called from a
		/// non-GUI thread.
		/// </summary>
		public void RefreshLayoutSafe(ZenriNex.QueryView query) {
			Radeo.Utilities.SafeInvokeHelper.Invoke(this, "RefreshLayout", new object[] {query});
		}

		public void RefreshLayout(ZenriNex.QueryView query) {
			SaveLayout();
			// Uses the list's current drawable width. The overload below takes an explicit width,
			// which the printer uses to lay out cells to the page.
			RefreshLayoutForView(query, list.GetActualWidth());
			this.Invalidate();
			list.Invalidate();
		}

		public void RefreshLayout(ZenriNex.QueryView query, int width) {
			SaveLayout();
			RefreshLayoutForView(query, width);
			this.Invalidate();
			list.Invalidate();
		}

		private ProcessedLayoutForType currentLayout;

		/// <summary>
		/// When rows are selected and a query starts, the context manager is updated with no row,
		/// which sends a null path. A query for the main layout also removes the focus row.
		/// </summary>
		public void StartingQuery(ProcessedLayoutForType layout) {
			if (list.SelectedItem != null) UpdateContextMgr(layout, null);
			if (layout == MainLayout) list.SetFocusRow(-1);
			this.TableGrid_Resize(null, null);
		}

		internal Timer updatesRefreshTimer;
		/// <summary>
		/// gridCellGap is the gap in pixels that CellListManager leaves between cells.
		/// totalsBarHeight is the footer height used when TotalsBar is set.
		/// </summary>
		internal const int IndentAmountPixels = 18;
		internal const int gridCellGap = 2;
		internal const int totalsBarHeight = 18;

		/// <summary>
		/// Indent widths come from TreeLineRenderer so that header and rows use the same tree
		/// indentation.
		/// </summary>
		private int GetIndentSize(int indent) {return TreeLineRenderer.GetWidth(indent);}

		private Button RefreshButton;
		private TableGridHeader header;
		private System.Windows.Forms.ContextMenu RowContextMenu;
		private System.Windows.Forms.MenuItem CtxCustomize;
		private SpecialQETextBox InPlaceQETextBox;
		private System.Windows.Forms.Panel QuickEntryTextBox;
		private System.Windows.Forms.Label QuickEntryLabel;
		private System.Windows.Forms.ContextMenu treeExpandMenu;
		internal BetterListBox list;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// A root layout without children has no tree column, so its header gets no indent. The
		/// left cell list is copied before the tree cell is removed, which leaves the layout
		/// unchanged: [Tree, Name] becomes [Name] in the header only.
		/// </summary>
		private void SetUpHeader(int indent, XmlDataView.ProcessedLayoutForType layout) {
			if (layout.IsRoot && !layout.HasChildren) header.Indent = 0;
			else header.Indent = GetIndentSize(indent);
			ArrayList leftCells = new ArrayList(layout.LeftCellList);
			if (leftCells.Count > 0 && ((BasicCell)leftCells[0]).ID == "Tree") leftCells.RemoveAt(0);
			this.header.Init(this.PicLookup,leftCells,layout.CenterCellList, layout.RightCellList);
			RefreshTotalsRow();
		}

		public XmlDataView.ProcessedLayoutForType GetHeader(XmlDataView.ProcessedLayoutForType layout) {return layout.HeaderLayout;}

		bool disposed=false;

		/// <summary>
		/// The disposed flag is set before anything else so that re-entrant calls skip finalizer
		/// suppression. ObjectDisposing stops TableGrid_Resize during teardown, and any exception
		/// in disposal is swallowed.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			try {
				if (!disposed) {
					disposed = true; //must be done early to prevent re-entrant disposes
					GC.SuppressFinalize(this);
				}
				ObjectDisposing = disposing;
				if( disposing ) {
					if(components != null) {
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			} catch {}
		}

		#region Component Designer generated code
	/// <summary>
	/// Creates the child controls and wires their events. The list sits at y 35, below the 17-pixel
	/// header and the 18-pixel quick-entry strip. The update and totals timers tick every 1000 ms
	/// and the drag-scroll timer every 250 ms.
	/// </summary>
	private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.list = new BetterListBox();
			this.ErrorPanel = new System.Windows.Forms.Panel();
			this.ErrorLabel = new System.Windows.Forms.Label();
			this.RefreshButton = new System.Windows.Forms.Button();
			this.header = new calrora.Grid.TableGridHeader();
			this.RowContextMenu = new System.Windows.Forms.ContextMenu();
			this.CtxCustomize = new System.Windows.Forms.MenuItem();
			this.InPlaceQETextBox = new SpecialQETextBox();
			this.QuickEntryTextBox = new System.Windows.Forms.Panel();
			this.QuickEntryLabel = new System.Windows.Forms.Label();
			this.updatesRefreshTimer = new System.Windows.Forms.Timer(this.components);
			this.treeExpandMenu = new System.Windows.Forms.ContextMenu();
			this.totalsTimer = new System.Windows.Forms.Timer(this.components);
			this.timerDragTrack = new System.Windows.Forms.Timer(this.components);
			this.ErrorPanel.SuspendLayout();
			this.QuickEntryTextBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// list
			// 
			this.list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.list.DataSource = null;
			this.list.FooterSize = 0;
			this.list.Location = new System.Drawing.Point(0, 35);
			this.list.Name = "list";
			this.list.Size = new System.Drawing.Size(400, 172);
			this.list.TabIndex = 0;
			this.list.XExtent = -1;
			this.list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_KeyDown);
			this.list.Resize += new System.EventHandler(this.list_Resize);
			this.list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.list_MouseDown);
			this.list.CollapseSelection += new System.EventHandler(this.list_CollapseSelection);
			this.list.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.list_KeyPress);
			this.list.CountChanged += new System.EventHandler(this.list_CountChanged);
			this.list.DoubleClick += new System.EventHandler(this.list_DoubleClick);
			this.list.ExpandSelection += new System.EventHandler(this.list_ExpandSelection);
			this.list.FirstPaint += new System.EventHandler(this.list_FirstPaint);
			this.list.DragOver += new System.Windows.Forms.DragEventHandler(this.list_DragOver);
			this.list.DragLeave += new System.EventHandler(this.list_DragLeave);
			this.list.DragDrop += new System.Windows.Forms.DragEventHandler(this.list_DragDrop);
			this.list.ScrollBarVisibleChanged += new calrora.BetterListBox.StateChangeEventHandler(this.list_ScrollBarVisibleChanged);
			this.list.HScrollBarValueChanged += new calrora.BetterListBox.NewValueEventHandler(this.list_HScrollBarValueChanged);
			this.list.MouseMove += new System.Windows.Forms.MouseEventHandler(this.list_MouseMove);
			this.list.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.list_MeasureItem);
			this.list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.list_MouseUp);
			this.list.DragEnter += new System.Windows.Forms.DragEventHandler(this.list_DragEnter);
			this.list.SelectionChanged += new System.EventHandler(this.list_SelectionChanged);
			this.list.LayoutChanged += new System.EventHandler(this.list_LayoutChanged);
			this.list.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.list_DrawItem);
			// 
			// ErrorPanel
			// 
			this.ErrorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ErrorPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.ErrorPanel.Controls.Add(this.ErrorLabel);
			this.ErrorPanel.Location = new System.Drawing.Point(9, 49);
			this.ErrorPanel.Name = "ErrorPanel";
			this.ErrorPanel.Size = new System.Drawing.Size(374, 45);
			this.ErrorPanel.TabIndex = 1;
			this.ErrorPanel.Visible = false;
			// 
			// ErrorLabel
			// 
			this.ErrorLabel.AutoSize = true;
			this.ErrorLabel.Location = new System.Drawing.Point(8, 8);
			this.ErrorLabel.Name = "ErrorLabel";
			this.ErrorLabel.Size = new System.Drawing.Size(0, 16);
			this.ErrorLabel.TabIndex = 0;
			// 
			// RefreshButton
			// 
			this.RefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.RefreshButton.Location = new System.Drawing.Point(332, 179);
			this.RefreshButton.Name = "RefreshButton";
			this.RefreshButton.Size = new System.Drawing.Size(60, 21);
			this.RefreshButton.TabIndex = 2;
			this.RefreshButton.Text = "Refresh";
			this.RefreshButton.Visible = false;
			this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
			// 
			// header
			// 
			this.header.BackColor = System.Drawing.SystemColors.ControlLight;
			this.header.Location = new System.Drawing.Point(0, 0);
			this.header.Name = "header";
			this.header.ShowUnderline = false;
			this.header.Size = new System.Drawing.Size(400, 17);
			this.header.TabIndex = 3;
			this.header.CellSize += new calrora.DisplayBarCtl.CellEventHandler(this.header_CellSize);
			// 
			// RowContextMenu
			// 
			this.RowContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.CtxCustomize});
			// 
			// CtxCustomize
			// 
			this.CtxCustomize.Index = 0;
			this.CtxCustomize.Text = "Customize...";
			this.CtxCustomize.Click += new System.EventHandler(this.CtxCustomize_Click);
			// 
			// InPlaceQETextBox
			// 
			this.InPlaceQETextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.InPlaceQETextBox.Location = new System.Drawing.Point(29, 167);
			this.InPlaceQETextBox.Name = "InPlaceQETextBox";
			this.InPlaceQETextBox.Size = new System.Drawing.Size(208, 20);
			this.InPlaceQETextBox.TabIndex = 5;
			this.InPlaceQETextBox.Text = "";
			this.InPlaceQETextBox.Visible = false;
			this.InPlaceQETextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InPlaceQETextBox_KeyDown);
			this.InPlaceQETextBox.Leave += new System.EventHandler(this.InPlaceQETextBox_Leave);
			// 
			// QuickEntryTextBox
			// 
			this.QuickEntryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.QuickEntryTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.QuickEntryTextBox.Controls.Add(this.QuickEntryLabel);
			this.QuickEntryTextBox.Location = new System.Drawing.Point(1, 17);
			this.QuickEntryTextBox.Name = "QuickEntryTextBox";
			this.QuickEntryTextBox.Size = new System.Drawing.Size(398, 18);
			this.QuickEntryTextBox.TabIndex = 6;
			this.QuickEntryTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.QuickEntryTextBox_MouseDown);
			// 
			// QuickEntryLabel
			// 
			this.QuickEntryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.QuickEntryLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.QuickEntryLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.QuickEntryLabel.Location = new System.Drawing.Point(0, 0);
			this.QuickEntryLabel.Name = "QuickEntryLabel";
			this.QuickEntryLabel.Size = new System.Drawing.Size(398, 18);
			this.QuickEntryLabel.TabIndex = 0;
			this.QuickEntryLabel.Tag = "( Click to enter a new row )";
			this.QuickEntryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.QuickEntryLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.QuickEntryLabel_MouseDown);
			this.QuickEntryLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.QuickEntryLabel_Paint);
			this.QuickEntryLabel.MouseEnter += new System.EventHandler(this.QuickEntryLabel_Enter);
			this.QuickEntryLabel.MouseLeave += new System.EventHandler(this.QuickEntryLabel_Leave);
			// 
			// updatesRefreshTimer
			// 
			this.updatesRefreshTimer.Interval = 1000;
			this.updatesRefreshTimer.Tick += new System.EventHandler(this.updatesRefreshTimer_Tick);
			// 
			// totalsTimer
			// 
			this.totalsTimer.Interval = 1000;
			this.totalsTimer.Tick += new System.EventHandler(this.totalsTimer_Tick);
			// 
			// timerDragTrack
			// 
			this.timerDragTrack.Interval = 250;
			this.timerDragTrack.Tick += new System.EventHandler(this.timerDragTrack_Tick);
			// 
			// XmlGrid
			// 
			this.Controls.Add(this.QuickEntryTextBox);
			this.Controls.Add(this.InPlaceQETextBox);
			this.Controls.Add(this.header);
			this.Controls.Add(this.RefreshButton);
			this.Controls.Add(this.ErrorPanel);
			this.Controls.Add(this.list);
			this.Name = "XmlGrid";
			this.Size = new System.Drawing.Size(400, 208);
			this.Resize += new System.EventHandler(this.TableGrid_Resize);
			this.Load += new System.EventHandler(this.TableGrid_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TableGrid_MouseUp);
			this.ErrorPanel.ResumeLayout(false);
			this.QuickEntryTextBox.ResumeLayout(false);
			this.ResumeLayout(false);
			
		}
		#endregion

		/// <summary>
		/// The first layout pass happens on Load, once the control has its size.
		/// </summary>
		private void TableGrid_Load(object sender, System.EventArgs e) {
			this.TableGrid_Resize(null, null);
		}

		/// <summary>
		/// Evaluates every cell of the row with the layout's formatters and stores the results in
		/// the cells' looks. Any errors are appended to the list that is passed in, and the
		/// computed row height is returned.
		/// </summary>
		private int EvaluateCells(XmlDataView.ProcessedLayoutForType layout, DataRow row, bool forPrinter, ArrayList errors) {
			int height = CellListManager.EvaluateCells(row, layout.RowFormattersCellList, layout.LeftCellList, layout.CenterCellList, layout.RightCellList, layout.PreviewCell, PreviewFont, this.Font, forPrinter, errors);
			return height;
		}
        
		[PropertyNonSerialized()] 
		public DataRow LastRowInserted {
			get {return list.LastRowInserted;}
			set {list.LastRowInserted = value;}
		}

		public static ProcessedLayoutForType GetLayoutForRow(DataRow row) {return GetLayoutForRow(row, false);}
		/// <summary>
		/// A null row gives null. The layout object is stored in the row's _Layout column. With
		/// supportHeaderRows, a header or quick-entry layout is replaced by the row layout it
		/// stands in front of, so drag hints map to the real data layout.
		/// </summary>
		public static ProcessedLayoutForType GetLayoutForRow(DataRow row, bool supportHeaderRows) {
			if (row == null) return null;
			ProcessedLayoutForType rc = (ProcessedLayoutForType) row["_Layout"];
			if (supportHeaderRows && rc.LayoutType != ProcessedLayoutForType.LayoutTypes.Row) rc = rc.RowLayoutIfHeader;
			return rc;
		}

		/// <summary>
		/// Snapshot of one row's evaluated looks, kept in the row's _LooksCache column. Looks are
		/// stored in left, center, right order, followed by the preview look and the evaluated
		/// height. A DBNull column means the row has not been evaluated yet.
		/// </summary>
		private class LooksCache {
			public ArrayList Looks = new ArrayList();
			public BasicLook PreviewLook;
			public int RowHeight;
			public static LooksCache Get(DataRow row) {
				Object o = row["_LooksCache"];
				if (o == System.DBNull.Value) return null;
				return (LooksCache) o;
			}
			/// <summary>
			/// Puts the cached looks back onto the layout's shared cells by position. The layout's
			/// cell counts must match those recorded by EvaluateRow; if there are more cells than
			/// looks, the ArrayList index throws and the exception is rethrown. Returns the cached
			/// row height.
			/// </summary>
			public int Apply(ProcessedLayoutForType layout) {
				if (layout.PreviewCell != null) layout.PreviewCell.Look = PreviewLook;
				int i = 0;
				try {
					foreach (BasicCell cell in layout.LeftCellList) cell.Look = (BasicLook) Looks[i++];
					foreach (BasicCell cell in layout.CenterCellList) cell.Look = (BasicLook) Looks[i++];
					foreach (BasicCell cell in layout.RightCellList) cell.Look = (BasicLook) Looks[i++];
				} catch (Exception) {
					throw;
				}
				return RowHeight;
			}
		}

		/// <summary>
		/// The row height is the tallest natural cell height, plus the preview height and 2 when
		/// there is preview text, plus 2. For cells 16 and 20 pixels high and a 14-pixel preview:
		/// 20 + 14 + 2 + 2 = 38. Each cell's measured height is stored in ActualHeight, which the
		/// hit tests later read.
		/// </summary>
		private void list_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
			DataRow row = list.DataSource.ItemAt(e.Index);
			ProcessedLayoutForType layout = GetLayoutForRow(row);
			LooksCache cache = LooksCache.Get(row);
			if (cache == null) {
				EvaluateRow(layout, row);
				cache = LooksCache.Get(row);
			}
			// Looks must be applied before measuring, because the cells still hold the looks of
			// whichever row was handled last.
			cache.Apply(layout);
			int height = 0;
			Size availableSpace = new Size(e.ItemWidth, this.Height);
			foreach (ArrayList cellList in new ArrayList[]{layout.LeftCellList, layout.CenterCellList, layout.RightCellList})
				foreach (BasicCell cell in cellList) {
					BasicLook look = cell.Look;
					Size naturalSize = cell.Renderer.GetNaturalSize(e.Graphics, look, availableSpace);
					if (naturalSize.Height > height) height = naturalSize.Height;
					cell.ActualHeight = naturalSize.Height;
				}
			
			if (layout.PreviewCell != null) {
				string s = (string)layout.PreviewCell.Look.GetSetting(eBasicLookSettings.PrimType);
				if (s == null) s = "";
				// Trim removes only leading and trailing CR and then LF. The Replace calls below
				// remove every remaining line break, so text made only of line breaks counts as
				// empty and adds no preview height.
				string Things = s.ToString().Trim('\x0D').Trim('\x0A');

				if(Things.IndexOf("\x0A") > -1) {
					Things = Things.Replace("\x0A","");
				}
					
				if(Things.IndexOf("\x0D") > -1) {
					Things = Things.Replace("\x0D","");
				}
				if (Things != null && Things!="") {
					// The preview is measured in the row width minus 60 (inset 40 on the left) and
					// the height minus 4, matching the inset list_DrawItem uses for the preview.
					Rectangle bounds = new Rectangle(40, 2, availableSpace.Width - 60, availableSpace.Height - 4);
					Size naturalSize = layout.PreviewCell.Renderer.GetNaturalSize(e.Graphics, layout.PreviewCell.Look, new Size(bounds.Width, bounds.Height));
					height += naturalSize.Height + 2;
				}
			}
			e.ItemHeight = height + 2;
			// A cached height of 0 triggers a fresh evaluation, so the next measure or paint has a
			// real height.
			if (cache.RowHeight == 0) EvaluateRow(layout, row);
		}

		/// <summary>
		/// Formatter looks are reset in place, but every display cell gets a new BasicLook. A
		/// LooksCache keeps references to the look objects, so reusing them would overwrite rows
		/// that were evaluated earlier.
		/// </summary>
		private void ResetCellLooks(XmlDataView.ProcessedLayoutForType layout) {
			if (layout.RowFormattersCellList != null) foreach (BasicCell cell in layout.RowFormattersCellList) {if (cell.Look != null) cell.Look.ResetAll();}
			foreach (BasicCell cell in layout.LeftCellList) cell.Look = new BasicLook();
			foreach (BasicCell cell in layout.CenterCellList) cell.Look = new BasicLook();
			foreach (BasicCell cell in layout.RightCellList) cell.Look = new BasicLook();
			if (layout.PreviewCell != null) layout.PreviewCell.Look = new BasicLook();
		}

		/// <summary>
		/// Selected rows use the theme selection color; other rows use GridBackColor.
		/// </summary>
		private void DrawRowBackground(Graphics gx, bool selected, ref Rectangle bounds) {
			Color color; 
			if (selected)
				color = GxUtils.Instance.ThemeSelectionBackColor;
			else
				color = GridBackColor;
			SolidBrush sb = new SolidBrush(color);
			gx.FillRectangle(sb, bounds);
			sb.Dispose();
		}

		/// <summary>
		/// Index -1 only clears the background. The Grayed state is used as the printing flag
		/// passed to renderers. The focus outline uses the highlight color with alpha 200.
		/// </summary>
		private void list_DrawItem(object sender, DrawItemEventArgs e) {
			if (e.Index == -1) {
				e.DrawBackground();
				return;
			}				
			
			int rowWidth = e.Bounds.Width;
			Color selectedBkg = SystemColors.Highlight;
			Color hintColor = Color.FromArgb(200, selectedBkg.R, selectedBkg.G, selectedBkg.B);
			DataRow row = list.DataSource.ItemAt(e.Index);
			ProcessedLayoutForType layout = GetLayoutForRow(row);
			bool printing = ((e.State & DrawItemState.Grayed) > 0);

			LooksCache cache = LooksCache.Get(row);
			if (cache == null) {
				EvaluateRow(layout, row);
				cache = LooksCache.Get(row);
			}
			int rowHeight = cache.Apply(layout);

			Graphics gx = e.Graphics;
			bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			
			Rectangle rowBounds = e.Bounds;

			// Every horizontal position starts from the list's horizontal scroll offset.
			int xOffset = list.GetXOffset();
			int leftCellXStart = xOffset;
			BasicCell treeLineCell = null;
			int leftCellWidth = xOffset;
			BasicCell firstCell = null;
			if (layout.LeftCellList.Count > 0) firstCell = (BasicCell)layout.LeftCellList[0];

			Rectangle selectedBounds = rowBounds;
			selectedBounds.X += xOffset;
			selectedBounds.Width -= xOffset;

			// When the first left cell draws tree lines, the selection highlight begins after the
			// tree area. Non-tree cells are shifted by the indent of the parent level: with
			// xOffset 0 and _Indent 2, leftCellWidth is GetIndentSize(1).
			if (firstCell != null && firstCell.Renderer is TreeLineRenderer) {
				int indent = (int) row["_Indent"];
				int treeCellLeft = TreeLineRenderer.GetWidth(row);
				selectedBounds.X += treeCellLeft;
				selectedBounds.Width -= treeCellLeft;
				leftCellXStart = xOffset + treeCellLeft;
				leftCellWidth = xOffset + GetIndentSize(indent - 1);
			}
			// When the tree moved the start, the highlight starts another 4 pixels in, leaving a
			// gap after the tree lines.
			if (leftCellXStart != xOffset) {selectedBounds.X += 4;selectedBounds.Width -= 4;}
			
			// A selected row paints only its highlight area; an unselected row paints its full
			// bounds.
			if (selected) DrawRowBackground(gx, true, ref selectedBounds);
			else DrawRowBackground(gx, false, ref rowBounds);
			
			// Cells are drawn in left, right, center order, the same order GetCellAt uses for hit
			// testing.
			foreach (ArrayList cellList in new ArrayList[]{layout.LeftCellList, layout.RightCellList, layout.CenterCellList}) {
				int cellCount = 0;
				foreach (BasicCell cell in cellList) {
					cellCount++;
					int cellWidth = cell.Width;
					int cellStart = xOffset + cell.ActualLeft;
					
					if (cell.Renderer is TreeLineRenderer) {
						treeLineCell = cell;
						cellWidth = TreeLineRenderer.GetWidth(row);
						// The indent width without the scroll offset is stored in the row for code
						// that reads _LeftOffset.
						row["_LeftOffset"] = leftCellWidth - xOffset;
						if (row["_IsHeader"] != DBNull.Value && ((bool)row["_IsHeader"])) cell.Look.SetSetting("_IsHeader", true);
					}
					// Non-tree cells start at their layout offset plus the indent, not at the
					// scroll offset alone.
					if (!(cell.Renderer is TreeLineRenderer)) cellStart = cell.ActualLeft + leftCellWidth;
					Rectangle cellBounds = new Rectangle(cellStart + rowBounds.Left, rowBounds.Top, cellWidth, rowHeight);
					Brush updateBackBrush = null;
					Brush updateForeBrush = null;
					bool useUpdateForeColor = false;
					Object updates = row["_Updates"];
					// _Updates is a bitmask: bit N set means the cell whose Index is N has a
					// pending update highlight. The look is cloned before the update foreground
					// brush is applied, so the look held in the row's LooksCache keeps its colors.
					// When the mask exists but this cell's bit is clear, no background is filled
					// for the cell.
					if (updates != DBNull.Value) {
						ulong updatemask = (ulong)updates;
						if ((updatemask & (1UL << cell.Index)) > 0) {
							string rowKey = row[layout.View.CType.PrimaryKey.Field1].ToString();
							ArrayList updatesForRow = PendingUpdates.GetList(rowKey);
							if (updatesForRow != null) {
								foreach (UpdateInfo ui in updatesForRow) {
									if (ui.Cell == cell) {
										BasicLook look = cell.Look.Clone();
										cell.Look = look;
										updateBackBrush = new SolidBrush(ui.BackColor);
										updateForeBrush = new SolidBrush(ui.ForeColor);
										cell.Look.SetSetting(eBasicLookSettings.FGBrush, updateForeBrush);
										useUpdateForeColor = true;
										break;
									}
								}
							}
						}
					} else updateBackBrush = (Brush)cell.Look.GetSetting(eBasicLookSettings.BGBrush);
					if (updateBackBrush != null) gx.FillRectangle(updateBackBrush, cellBounds);
					cell.Renderer.Draw(gx, cell.Look, cellBounds, printing || false);
					// Only the brushes created here for an update highlight are disposed. A
					// BGBrush taken from the look is left alone.
					if (useUpdateForeColor) {
						updateBackBrush.Dispose();
						updateForeBrush.Dispose();
					}
				}
			}
			
			// The preview text defaults to a light blue brush. It starts 15 pixels past the
			// indent, or at 20 when there is no tree offset, and sits 2 pixels below the cell
			// line. Its width is the row width minus that left position minus 15.
			if (layout.PreviewCell != null) {
				if (layout.PreviewCell.Look.GetSetting(eBasicLookSettings.FGBrush) == null)
					layout.PreviewCell.Look.SetSetting(eBasicLookSettings.FGBrush, Brushes.LightBlue);
				int lshift = 15;
				int ltee = 20;
				int lheight = 2;
				int lleft = leftCellWidth + lshift;
				if (leftCellWidth == xOffset) lleft = ltee;

				Rectangle prevBounds = new Rectangle(rowBounds.Left + lleft, rowBounds.Top + rowHeight + lheight, rowWidth - (lleft + lshift), rowBounds.Height);
				// Tree lines are continued beside the preview so the tree stays connected across
				// the taller row.
				if (treeLineCell != null) {
					Rectangle treeBounds = new Rectangle(rowBounds.Left + 2 + xOffset, prevBounds.Top, lleft, prevBounds.Height);
					TreeLineRenderer.DrawStatic(gx, treeLineCell.Look, treeBounds, true);
				}
				layout.PreviewCell.Renderer.Draw(gx, layout.PreviewCell.Look, prevBounds);
			}
			
			// The focus outline is one pixel smaller in each direction so its right and bottom
			// edges stay inside the highlight area.
			Rectangle lastOne = selectedBounds;
			lastOne.Height -= 1;
			lastOne.Width -= 1;
            
			if ((e.State & DrawItemState.Focus) == DrawItemState.Focus) {
				Pen fp = new Pen(hintColor, 1.0F);
				gx.DrawRectangle(fp, lastOne);
				fp.Dispose();
			}
		}

		/// <summary>
		/// Only the left button is handled. x is converted to unscrolled row coordinates. When the
		/// press is not on an interactive cell, the position is recorded so list_MouseMove can
		/// start a drag once the pointer moves far enough.
		/// </summary>
		private void list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				Graphics g = this.CreateGraphics();
				try {
					int x = e.X;
					int y = e.Y;
					x-=list.GetXOffset();
					bool outside=false;
					int index = list.HitTest(g,x,y,ref outside);
					if (index==-1) return;
					DataRow row = list.View.ItemAt(index);
					ProcessedLayoutForType layout = GetLayoutForRow(row);
					ArrayList errList = new ArrayList();
					// Evaluates the clicked row so the shared cells hold that row's looks and
					// heights before the hit test.
					EvaluateCells(layout, row, false, errList);
					int rowTop = 0;
					int rowHeight = 0;
					BasicCell cell = GetCellSetCursor(x,y,ref rowTop, ref rowHeight);
					if (cell == null) {
						ButtonDown = true;
						MouseDownPos = new Point(e.X,e.Y);
						ButtonDownCell = null;
						ButtonDownRow = row;
						return;
					}
					ButtonDown=false;
					ButtonDownRowTop=rowTop;
					ButtonDownRow = row;
					ButtonDownRowHeight=rowHeight;
					// If the renderer takes the press, a copy of the cell is kept for the later
					// MouseMove and MouseUp calls. Renderers that act on press finish at once
					// through list_MouseUp; the others capture the mouse until release.
					if (cell.Renderer.MouseDown(cell.Look,x-cell.GetActualLeft(row),y-rowTop, cell.GetActualWidth(row), cell.ActualHeight)) {
						ButtonDownCell = cell.Clone();
						RedrawCell(ButtonDownRowTop, ButtonDownRowHeight, cell, row);
						if (cell.Renderer.ActionOnMouseDown) {
							list_MouseUp(sender,e);
							return;
						} else list.Capture = true;
					} else ButtonDownCell= null;
				}
				finally {
					g.Dispose();
				}
			}
		}

		/// <summary>
		/// Paints one cell straight onto the list, outside the normal paint cycle, always on the
		/// selected background and in the grid font. y and height are the row top and height
		/// recorded at mouse-down.
		/// </summary>
		private void RedrawCell(int y, int height, BasicCell cell, DataRow row) {
			int indent = (int) row["_Indent"];
			int xOffset = list.GetXOffset();
			Rectangle cellBounds = new Rectangle(xOffset + cell.GetActualLeft(row), y, cell.GetActualWidth(row), height);
			Graphics gx = list.CreateGraphics();
			DrawRowBackground(gx, true, ref cellBounds);
			cell.Look.SetSetting(eBasicLookSettings.Font,this.Font);
			cell.Renderer.Draw(gx, cell.Look, cellBounds);
			gx.Dispose();
		}

		/// <summary>
		/// x is in unscrolled row coordinates. Cells are scanned in left, right, center order, and
		/// once the tree cell is passed, every later cell is shifted by its width. The bounds are
		/// exclusive, so a pixel exactly on a cell's edge matches no cell.
		/// </summary>
		private BasicCell GetCellAt(DataRow row, XmlDataView.ProcessedLayoutForType layout, int x) {
			int treeWidthDone = 0;
			foreach (ArrayList cellList in new ArrayList[]{layout.LeftCellList, layout.RightCellList, layout.CenterCellList}) {
				foreach (BasicCell cell in cellList) {
					int width = cell.GetActualWidth(row);
					if (cell.Renderer is TreeLineRenderer) {
						width = TreeLineRenderer.GetWidth(row);
						treeWidthDone = width;
					}
					int left = cell.GetActualLeft(row);
					if (!(cell.Renderer is TreeLineRenderer)) left = cell.ActualLeft + treeWidthDone;
					if (x > left && x < left + width) return cell;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns the cell under the point only if its renderer supports interaction, together
		/// with the row top and the evaluated row height. The cursor is changed only while this
		/// control's form is the active form. A point below the cell's content still returns the
		/// cell, but the cursor is reset to the default.
		/// </summary>
		private BasicCell GetCellSetCursor(int x, int y, ref int rowTop, ref int rowHeight) {
			int top = 0;
			int rowtop=0;
			int rowht=0;
			BasicCell cell = null;
			DataRow row = list.FindRowAtY(y,ref top);
			if (row != null) {
				ProcessedLayoutForType layout = GetLayoutForRow(row);
				cell = GetCellAt(row,layout,x);
				bool found = false;
				if (cell!=null) {
					if (cell.Renderer.SupportsInteraction && row != null) {
						ArrayList errList = new ArrayList();
						rowht = EvaluateCells(layout, row, false, errList);
						if (y-top <= cell.ActualHeight)
							if (System.Windows.Forms.Form.ActiveForm==this.TopLevelControl) {
								this.Cursor = cell.Renderer.CursorOver(cell.Look, x-cell.GetActualLeft(row),y-top,cell.GetActualWidth(row), cell.ActualHeight);
								found = true;
							}
					}
					else
						cell=null;
					rowtop=top;
				}
				if (!found && System.Windows.Forms.Form.ActiveForm==this.TopLevelControl)
					this.Cursor = Cursors.Default;
			}
			rowTop=rowtop;
			rowHeight=rowht;
			return cell;
		}

		/// <summary>
		/// While a cell holds the mouse, moves go to its renderer and the cell is repainted. After
		/// a press on a non-interactive area, a drag starts once the pointer passes the system drag
		/// size, and Ctrl marks it as a copy. Otherwise only the hover cursor is updated.
		/// </summary>
		private void list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			int x = e.X, y = e.Y;
			x -= list.GetXOffset();
			if (list.DataSource == null) return;
			if (ButtonDownCell != null) {
				BasicCell cell = ButtonDownCell;
				cell.Renderer.MouseMove(cell.Look,x-cell.GetActualLeft(ButtonDownRow),y-ButtonDownRowTop,cell.GetActualWidth(ButtonDownRow), cell.ActualHeight);
				this.RedrawCell(ButtonDownRowTop, ButtonDownRowHeight, cell, ButtonDownRow);
			} else {
				int rowTop = 0;
				int rowHeight = 0;
				if (ButtonDown) {
					if ((Math.Abs(e.X - MouseDownPos.X) > SystemInformation.DragSize.Width) ||
						(Math.Abs(e.Y - MouseDownPos.Y) > SystemInformation.DragSize.Height))
					{
						CeliumClipboardData data = view.ConstructDragData();
						if(ModifierKeys == Keys.Control)
							data.IsCopy = true;
						// DoDragDrop returns only when the drag ends, so the auto-scroll timer and
						// the press state are cleared afterwards.
						this.DoDragDrop(data, DragDropEffects.All);
						timerDragTrack.Enabled = false;
						ButtonDown = false;
					}
				} else GetCellSetCursor(x,y, ref rowTop, ref rowHeight);
			}
		}

		public IEnumerable SelectedItems {get {return list.SelectedItems;}}
		
		/// <summary>
		/// The right button rebuilds and shows the row menu, at the click position translated from
		/// list to control coordinates. A left-button release after a press that did not become a
		/// drag only clears the state. A release for a held cell takes the renderer's value,
		/// applies it through CellPreviewEdit, and then raises CellEdit.
		/// </summary>
		private void list_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			int x = e.X, y = e.Y;
			x -= list.GetXOffset();
			try {
				if (e.Button == MouseButtons.Right) {
					this.SetUpMenu();
					RowContextMenu.Show(this,new System.Drawing.Point(e.X + list.Left, e.Y + list.Top));
				} else {
					if (ButtonDown) {
						ButtonDown=false;
						return;
					}
					if (this.ButtonDownCell != null) {
						list.Capture=false;
						BasicCell cell = ButtonDownCell;
						object value = cell.Renderer.MouseUp(cell.Look,x-cell.GetActualLeft(ButtonDownRow),y-ButtonDownRowTop,cell.GetActualWidth(ButtonDownRow), cell.ActualHeight);
						this.RedrawCell(ButtonDownRowTop, ButtonDownRowHeight, cell, ButtonDownRow);
						CellEditArgs args = new CellEditArgs();
						args.CellID = cell.ID;
						args.EditRow = ButtonDownRow;
						args.Value = value;
						this.CellPreviewEdit(args);
						if (CellEdit != null) CellEdit(this, args);
						ButtonDownCell=null;
						ButtonDown = false;
						ButtonDownRow = null;
					}
				}
			} catch (Exception ex) {
				// Any failure while handling the click is reported through the host and not
				// rethrown.
				owner.ReportError(this, "Grid", "Internal Error", "A problem was encountered while processing a click in the grid.", ex.ToString(), true, null);
			}
		}

		/// <summary>
		/// These fields are shared with the menus. expandMenuHandlerRow remembers which row the
		/// child-view popup belongs to, expandMenuItemLookup maps each popup item to its child
		/// view, and inPlaceMenuItemToContext is passed to XmlDataView.SetUpMenu and read by
		/// InPlaceEditMenuItemClick.
		/// </summary>
		System.EventHandler expandMenuHandler;
		private System.EventHandler inPlaceEditMenuItemHandler;
		private System.EventHandler editClipboardHandler;
		private DataRow expandMenuHandlerRow;
		private ArrayList RowFormattersCellList = new ArrayList();
		private Hashtable expandMenuItemLookup = new Hashtable();
		private Hashtable inPlaceMenuItemToContext = new Hashtable();
		private Hashtable openMenuToClientLookup = new Hashtable();
		
		private void ExpandMenuClick(object sender, EventArgs args) {
			MenuItem item = (MenuItem)sender;
			QueryView view = (QueryView) expandMenuItemLookup[item];
			ExpandRow(expandMenuHandlerRow, view);
		}
		/// <summary>
		/// _Children lists the child views a row can expand into. An expanded row collapses.
		/// Otherwise, when only one child view is enabled it expands at once; when several are, a
		/// popup below the row at the parent's indent lets the user choose. The row is then redrawn
		/// with its looks evaluated again.
		/// </summary>
		private void ToggleTreeExpandRow(DataRow row) {
			ArrayList children = row["_Children"] as ArrayList;
			if (children.Count > 0) {
				if ((bool)row["_Expanded"]) CollapseRow(row);
				else {
					ArrayList showChildren = new ArrayList();
					foreach (QueryView v in children) {if (v.Enabled) showChildren.Add(v);}
					int top = -1;
					int height = -1;
					int index = 0;
					list.GetRowLocation(row, ref top, ref height, ref index);
					int xpos = GetIndentSize((int)row["_Indent"] - 1) + list.Left;
					// Converts the row top into control coordinates at the row's bottom edge, so
					// the popup opens under the row.
					top += list.Top + height;
					if (showChildren.Count == 1) ExpandRow(row, showChildren[0] as ZenriNex.QueryView);
					else {
						if (expandMenuHandler == null) expandMenuHandler = new System.EventHandler(this.ExpandMenuClick);
						expandMenuHandlerRow = row;
						treeExpandMenu.MenuItems.Clear();
						expandMenuItemLookup = new Hashtable();
						foreach (QueryView tmpView in showChildren) {
							MenuItem xmi = treeExpandMenu.MenuItems.Add(tmpView.Name, expandMenuHandler);
							expandMenuItemLookup[xmi] = tmpView;
						}
						FlatMenuItem.ConvertToFlat(treeExpandMenu, PicLookup);
						treeExpandMenu.Show(this, new Point(xpos, top));
					}
				}
			}
			this.RedrawRowSafe(row, null, true);
		}

		/// <summary>
		/// view.Tag holds that view's processed layouts. A layout's indent comes from its table's
		/// depth, or, for a header layout, from the table of the row layout it stands for. Root
		/// layouts without children get no indent, except quick-entry layouts. Cells then share
		/// what is left: a width of 400 with an indent of 36 leaves 364.
		/// </summary>
		internal void CalculateOffsets(ZenriNex.QueryView view, int newWidth) {
			if (view.Tag != null) {
				ArrayList layouts = (ArrayList) view.Tag;
				foreach (ProcessedLayoutForType layout in layouts) {
					int indent = 0;
					if (layout.AssociatedTable != null) indent = GetIndentSize(layout.AssociatedTable.indent);
					if (layout.RowLayoutIfHeader != null && layout.RowLayoutIfHeader.AssociatedTable != null) 
						indent = GetIndentSize(layout.RowLayoutIfHeader.AssociatedTable.indent);
					if (layout.IsRoot && !layout.HasChildren && layout.LayoutType != XmlDataView.ProcessedLayoutForType.LayoutTypes.QuickEntry) indent = 0;
					CellListManager.CalculateOffsets(newWidth - indent, layout.LeftCellList, layout.CenterCellList, layout.RightCellList, gridCellGap);
				}
				if (view.Children != null) foreach (QueryView child in view.Children) {CalculateOffsets(child, newWidth);}
			}
		}

		private void ExpandRow(DataRow row, QueryView view) {
			this.view.ExpandRow(row, view);
		}
		
		private void CollapseRow(DataRow row) {
			this.view.Collapse(row);
		}
		
		/// <summary>
		/// Cell ID "Tree" toggles expansion for every selected row, not just the clicked one.
		/// "QuickEntry" opens the text box over that row, and submits at once when the view creates
		/// on click. Every other ID is treated as an in-place edit.
		/// </summary>
		private void CellPreviewEdit(CellEditArgs args) {
			if (args.CellID == "Tree") {
				foreach (DataRow row in this.SelectedItems) ToggleTreeExpandRow(row);
			} else if (args.CellID == "QuickEntry") {
				CurrentQuickEntryRow = args.EditRow;
				LayoutQuickEntryRow();
				if (QuickEntryView.QuickEntry.CreateOnClick) ProcessQuickEntryEnter();
			} else ProcessInPlaceEdit(args);
		}

		/// <summary>
		/// Looks up the column definition by field name and forwards to the overload below.
		/// </summary>
		private void UpdateDataFromInPlaceEdit(bool clientIsParent, ArrayList editRows, XmlDataView.TableForSequence seq, ZenriNex.QueryClient client, string field, object val, ZenriNex.ColumnDef.InPlaceEditingConfig inplaceConfig) {
			UpdateDataFromInPlaceEdit(clientIsParent, editRows, seq, client, client.Connection.LookupColumn(field), val, inplaceConfig);
		}

		/// <summary>
		/// For each row, the path starts as the client's expanded path. When the client is the
		/// row's own table, a primary-key predicate narrows it to that row. Committing to the data
		/// source sends a document holding only the edited column to the source's update action.
		/// Otherwise the custom commit action receives the key, "Value", a copy of the row in
		/// "row", and "Path".
		/// </summary>
		private void UpdateDataFromInPlaceEdit(bool clientIsParent, ArrayList editRows, XmlDataView.TableForSequence seq, ZenriNex.QueryClient client, ZenriNex.ColumnDef cdef, object val, ZenriNex.ColumnDef.InPlaceEditingConfig inplaceConfig) {
			foreach (DataRow editRow in editRows) {
				ZenriNex.QueryView view = client.Connection;
				ZenriNex.ColumnDef.InPlaceEditingConfig cfg = inplaceConfig;
				string path = client.ExpandedPath;
				ZenriNex.CPathExpression cpath = ZenriNex.CPathExpression.Compile(path);
				if (clientIsParent) 
					cpath.AppendPredicate(view.CType.PrimaryKey.Field1, editRow[view.CType.PrimaryKey.Field1]);
				if (cfg.CommitToDataSource) {
					if (client.SourceSession.StartSession().UpdateAction != null) {
						ZenriNex.XmlInfoSet doc = new ZenriNex.XmlInfoSet();
						doc.Schema = view.CType.OwnerSchema;
						doc.SchemaElementName = view.CType.Name;
						doc[cdef.SourceColumn] = val;
						owner.RunDataSourceUpdate(this, "Updating " + view.CType.Name + " item from the grid", client.SourceSession.StartSession().UpdateAction, cpath.ToString(), doc);
					} else {
						MessageBox.Show(this, "The inplace edit operation failed. The data source does not provide an update action.");
					}
				} else {
					Hashtable args = new Hashtable();
					args.Add(view.CType.PrimaryKey.Field1, editRow[view.CType.PrimaryKey.Field1]);
					args.Add("Value", val);
					ZenriNex.XmlInfoSet set = new ZenriNex.XmlInfoSet();
					foreach (DataColumn col in editRow.Table.Columns) set[col.ColumnName] = editRow[col];
					args.Add("row", set);
					args.Add("Path", cpath.ToString(true));
					cfg.CommitAction.Run(this, owner, args, null);
				}
			}
		}

		/// <summary>
		/// The cell ID is matched against the view's column definitions. A disabled column just
		/// repaints, which drops the renderer's visual change. An Expression of the form
		/// "extender/field" sends the edit through that row's column-extender session without a key
		/// predicate. Any other column is updated through the row's own table client.
		/// </summary>
		private void ProcessInPlaceEdit(CellEditArgs args) {
			XmlDataView.ProcessedLayoutForType layout = args.EditRow["_Layout"] as XmlDataView.ProcessedLayoutForType;
			if (layout != null) {
				ArrayList editRows = new ArrayList(new object[] {args.EditRow});
				foreach (ZenriNex.ColumnDef cdef in layout.View.ColumnSources) {
					if (cdef.ID == args.CellID) {
						if (!cdef.InPlaceEditing.Enabled) {
							this.Invalidate();
							return;
						}
						if (cdef.Expression != null && cdef.Expression!="") {
							string[] expsplit = cdef.Expression.Split(new char[]{'/'});
							if (expsplit.Length == 2) {
								string ColumnExtenderId = expsplit[0], fieldname = expsplit[1];
								Hashtable colExt = (Hashtable) args.EditRow["_ColExt"];
								XmlDataView.ProcessedLayoutForType.ColumnExtenderManager.ColumnExtenderSession extended = colExt[ColumnExtenderId] as XmlDataView.ProcessedLayoutForType.ColumnExtenderManager.ColumnExtenderSession;
								XmlDataView.TableForSequence cache = extended.TableCache;
								ZenriNex.QueryClient client = extended.Client;
								ZenriNex.Schema.ElementField efld = extended.Client.Connection.CType.FindField(fieldname);
								string srcCol = fieldname;
								Cursor.Current = Cursors.WaitCursor;
								UpdateDataFromInPlaceEdit(false, editRows, cache, client, fieldname, args.Value, cdef.InPlaceEditing);
								Cursor.Current = Cursors.Default;
								return;
							}
						}
						Cursor.Current = Cursors.WaitCursor;
						UpdateDataFromInPlaceEdit(true, editRows, layout.AssociatedTable, layout.AssociatedTable.client, cdef, args.Value, cdef.InPlaceEditing);
						Cursor.Current = Cursors.Default;
					}
				}
			}
		}

		/// <summary>
		/// Lays the quick-entry text box over the first center cell of the current quick-entry row,
		/// converted to control coordinates. The box is hidden when the row is scrolled out of
		/// view.
		/// </summary>
		private void LayoutQuickEntryRow() {
			int top = -1;
			int height = -1;
			int index = 0;
			bool visible = list.GetRowLocation(CurrentQuickEntryRow, ref top, ref height, ref index);
			XmlDataView.ProcessedLayoutForType layout = CurrentQuickEntryRow["_Layout"] as XmlDataView.ProcessedLayoutForType;
			BasicCell cell = layout.CenterCellList[0] as BasicCell;
			SetUpQuickEntry(visible, layout.View, new System.Drawing.Rectangle(cell.GetActualLeft(CurrentQuickEntryRow),top + list.Top, cell.GetActualWidth(CurrentQuickEntryRow), height));
		}
		
		/// <summary>
		/// Starts the timer that scrolls the list while the pointer is held near its edges.
		/// </summary>
		private void list_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
			timerDragTrack.Enabled = true;
		}
        
		/// <summary>
		/// Grid clipboard data may be dropped only onto a layout whose table has an expanded path.
		/// No hint row means the main layout, and a quick-entry layout maps to its row layout.
		/// Dropping items of the same type as the hint row is refused when that layout has no sort
		/// or sorts first by a string field, so in-place ordering is accepted only under a
		/// non-string sort. Plain text is accepted only over a row whose view has quick entry
		/// enabled.
		/// </summary>
		private void list_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
			System.Drawing.Point p = new System.Drawing.Point(e.X,e.Y);
			p = list.PointToClient(p);
			if (e.Data.GetDataPresent(typeof(CeliumClipboardData))) {
                ClipboardNodeSource firstSource = null;
                
                CeliumClipboardData newdata = (CeliumClipboardData)e.Data.GetData(typeof(CeliumClipboardData));

                if (newdata.Count == 0)
                    return;
                firstSource = newdata[0] as ClipboardNodeSource;
				
				DataRow insertHint = list.GetDragOverHintRow(p.X,p.Y);
				ProcessedLayoutForType hintLayout = null;
				if (insertHint!=null) {
					hintLayout = GetLayoutForRow(insertHint, true);
					if (hintLayout == null) return;
					if (hintLayout.View.CType.Name == firstSource.TypeName && hintLayout.View.CType.OwnerSchema.Uri == firstSource.SchemaUri) {
						SortColumn[] sort = hintLayout.GetSortSpec();
						bool stringSort = false;
						if (sort == null || sort.Length == 0) stringSort = true;
						else {
							ColumnDef cdef = hintLayout.View.LookupColumn(sort[0].GetColumn().GetSource());
							if (hintLayout.View.CType.FindField(sort[0].GetColumn().GetSource()).PrimitiveDataType == typeof(string))
								stringSort = true;
						}
						// Returning here leaves no effect set, so no drop hint is shown.
						if (stringSort) return;
					}
				} else hintLayout = MainLayout;
                
                if ( hintLayout.LayoutType == ProcessedLayoutForType.LayoutTypes.QuickEntry) {
                    hintLayout = hintLayout.RowLayoutIfHeader;
                }
                
				if (hintLayout.AssociatedTable == null) return;
				if (hintLayout.AssociatedTable.client.ExpandedPath == null) return;
                e.Effect = DragDropEffects.Move;
				// A move by default; holding Ctrl turns it into a copy.
				if (ModifierKeys == Keys.Control) e.Effect = DragDropEffects.Copy;
				list.ShowDragOverHint(p.X,p.Y);
				if (ItemDragOver != null) ItemDragOver(this,e);
			} else if (e.Data.GetDataPresent(typeof(string))) {
				list.ShowDragOverHint(p.X,p.Y);
				DataRow insertHint = list.GetDragOverHintRow(p.X,p.Y);
				ProcessedLayoutForType hintLayout = null;
				if (insertHint!=null) {
					hintLayout = GetLayoutForRow(insertHint, true);
					if (hintLayout == null) return;
					if (hintLayout.View.QuickEntry.Enabled)
						e.Effect = DragDropEffects.All;
				}
				if (ItemDragOver != null) ItemDragOver(this,e);
			} else e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Turns a menu caption into a command name by cutting everything from the first colon,
		/// removing spaces and adding the "Edit" prefix. "Select All" becomes "EditSelectAll", and
		/// "Paste: Row" becomes "EditPaste".
		/// </summary>
		private void EditClipboardHandlerImpl(object sender, EventArgs args) {
			MenuItem item = (MenuItem) sender;
			string commandName = item.Text;
			if (item.Text.IndexOf(":") > -1) commandName = item.Text.Substring(0, item.Text.IndexOf(":"));
			commandName = commandName.Replace(" ","");
			string msg = "";
			commandName = "Edit" + commandName;
			this.ExecuteCommand(commandName, ref msg);
		}
		
		/// <summary>
		/// The hint rows and the top-or-bottom position are read before RemoveDragOverHint is
		/// called, then handed to the view with the main layout.
		/// </summary>
		private void list_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			timerDragTrack.Enabled = false;
			DataRow below = list.DragOverRow;
			DataRow above = list.DragOverRowAbove;
			DataRow belowl = list.DragOverRowBelow;
			bool top = list.DragOverRowTopBottom;
			bool copy = false;
			if(e.Effect == DragDropEffects.Copy)
				copy = true;
			list.RemoveDragOverHint();
			view.PerformDrop(copy, below, above, belowl, top ? XmlDataView.DropPosition.Top : XmlDataView.DropPosition.Bottom, e.Data, this.MainLayout, null);
		}
        
		/// <summary>
		/// ButtonDown marks a press on a non-interactive area that may still become a drag.
		/// ButtonDownCell is the interactive cell holding the mouse, and the row top and height let
		/// it be repainted during moves.
		/// </summary>
		private bool ButtonDown;
		private BasicCell ButtonDownCell;
		private int ButtonDownRowTop;
		private DataRow ButtonDownRow;
		private int ButtonDownRowHeight;
		private System.Drawing.Point MouseDownPos;
		internal XmlDataView view;
        
		/// <summary>
		/// Does nothing during disposal. The quick-entry strip is shown under the header when the
		/// options allow it, the main view has quick entry enabled and the main table has an
		/// expanded path. The list fills the rest: header bottom 17 plus a strip of 18 puts the
		/// list at 35. Header and totals row follow the horizontal scroll offset, and the totals
		/// row sits at the list's content height.
		/// </summary>
		private void TableGrid_Resize(object sender, System.EventArgs e) {
			if (this.ObjectDisposing) return;
			int headerBottom = header.Bottom;
			if (MainLayout != null) {
				showQE = this.GetOptionsQEVisible(MainLayout.View);
				if (showQE && MainLayout.View.QuickEntry.Enabled && IsGridInitialized()) {
					QuickEntryLabel.Tag = MainLayout.View.QuickEntry.Prompt; 
					QuickEntryLabel.Invalidate();
					QuickEntryTextBox.Top = header.Bottom;
					QuickEntryTextBox.Show();
					headerBottom = QuickEntryTextBox.Bottom;
				} else QuickEntryTextBox.Hide();
			}
			list.SetBounds(0,headerBottom,this.ClientRectangle.Width,this.ClientRectangle.Height-headerBottom);
			RefreshLayout((QueryView)null);
			header.SetBounds(list.GetXOffset(), 0, list.GetActualWidth() + header.TrailingEdge, header.Height);
			if (TotalsBar) {
				if (!totalsRow.Visible) {
					totalsRow.Visible = true;
					totalsRow.BringToFront();
				}
				totalsRow.SetBounds(list.GetXOffset(), list.GetActualHeight(false), list.GetActualWidth() + header.TrailingEdge, list.FooterSize);
				totalsRow.Invalidate();
			} else {
				if (totalsRow.Visible) totalsRow.Visible = false;
			}
		}
        
		private void TableGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {}
 
		private void list_Resize(object sender, System.EventArgs e) {
		}
        
		/// <summary>
		/// A double click fires the first menu item whose caption starts with "Open" in a freshly
		/// built row menu, then raises ItemDoubleClick for the selected row. Pressing Enter in the
		/// list runs the same path.
		/// </summary>
		private void list_DoubleClick(object sender, System.EventArgs e) {
			SetUpMenu();
			foreach (MenuItem mi in RowContextMenu.MenuItems) {
				if (mi.Text.StartsWith("Open")) {
					mi.PerformClick();
					break;
				}
			}
			if(ItemDoubleClick != null)
			{
				if(list.SelectedItem != null)
				{
					ItemEventArgs args = new ItemEventArgs();
					args.Row = list.SelectedItem;
					ItemDoubleClick(this,args);
				}
			}
		}
		private void list_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if (e.KeyChar=='\r') list_DoubleClick(this,null);
		}

		/// <summary>
		/// When the vertical scroll bar appears, the header is pushed in by its width so the
		/// columns stay over the cells. The layout is then recomputed for the new client width.
		/// </summary>
		private void list_ScrollBarVisibleChanged(object sender, bool state) {
			if (ScrollBarVisibleChanged != null) ScrollBarVisibleChanged(sender, state);
			if (state) header.SetOutDent(System.Windows.Forms.SystemInformation.VerticalScrollBarWidth);
			else header.SetOutDent(0);
			RefreshLayout((QueryView)null);
			TableGrid_Resize(null, null);
		}

		/// <summary>
		/// Keeps only the primary-key predicate on the last step of a path, so the context manager
		/// gets a path that names the row by key alone. Throws if that step has no key predicate. A
		/// null path gives null, and a path with no last step is returned unchanged.
		/// </summary>
		private string FilterOnlyPrimaryKey(string spath, Schema.ComplexType ctype) {
			if (spath == null) return null;
			CPathExpression cp = CPathExpression.Compile(spath);
			CPathItem lastItem = cp.GetLastPathItem();
			if (lastItem != null) {
				string primaryField = ctype.PrimaryKey.Field1;
				CPathPredicateItem predicate = null;
				foreach (CPathPredicateItem i in lastItem.Predicate.Items) {
					if (i.LHS == primaryField) {
						predicate = i;
						break;
					}
				}
				if (predicate == null) throw new ApplicationException("Editing path does not contain primary key predicate");
				lastItem.ClearPredicates();
				lastItem.Predicate = new ZenriNex.CPathPredicate();
				lastItem.Predicate.Items = new CPathPredicateItem[]{predicate};
				return cp.ToString(true);
			}
			return spath;
		}

		/// <summary>
		/// Logs a trace message when the view's context manager cannot be resolved.
		/// IgnoreContextUpdates is set on both the calling client and the main table client around
		/// UpdateContext and cleared after it. Column extenders on the row whose child view sets
		/// context from selection are then updated too, with a null row so the recursion stops
		/// after one level.
		/// </summary>
		private void UpdateContextInContextMgr(QueryClient client, QueryView view, DataRow obj, string path) {
			ContextManager mgr = (ContextManager) owner.Resolve(view.ContextMgr);
			if (mgr == null) owner.DebugTrace(this.Name, "The context manager reference in this grid is not configured correctly");
			else {
				path = FilterOnlyPrimaryKey(path, view.CType);
				this.MainLayout.AssociatedTable.client.IgnoreContextUpdates = client.IgnoreContextUpdates = true;
				mgr.UpdateContext(client, client.SourceSession, view.CType, path, false);
				client.IgnoreContextUpdates = this.MainLayout.AssociatedTable.client.IgnoreContextUpdates = false;
			}
			if (obj != null && obj["_ColExt"] != DBNull.Value && obj["_ColExt"] != null) {
				System.Collections.Hashtable exts = obj["_ColExt"] as System.Collections.Hashtable;
				foreach (XmlDataView.ProcessedLayoutForType.ColumnExtenderManager.ColumnExtenderSession col in exts.Values) {
					if (col.mgr.ChildView.SetContextFromSelection) {
						UpdateContextInContextMgr(col.Client, col.mgr.ChildView, null, col.Path);
					}
				}
			}
		}

		/// <summary>
		/// Only views that set context from selection are affected. A null row sends a null path,
		/// and header rows are skipped.
		/// </summary>
		private void UpdateContextMgr(XmlDataView.ProcessedLayoutForType layout, DataRow obj) {
			if (layout.View.SetContextFromSelection) {
				if (obj == null) {
					this.UpdateContextInContextMgr(layout.AssociatedTable.client, layout.View, null, null);
				} else {
					object isHeader = obj["_IsHeader"];
					if (isHeader == DBNull.Value || !(bool)isHeader) {
						string path = layout.View.ConstructRowPath(layout.AssociatedTable.client.ExpandedPath, obj);
						this.UpdateContextInContextMgr(layout.AssociatedTable.client, layout.View, obj, path);
					}
				}
			}
		}

		/// <summary>
		/// The first selected row becomes the current layout, which sets up the header and the
		/// context manager. SelChange is raised with null arguments even when nothing is selected.
		/// </summary>
		private void list_SelectionChanged(object sender, System.EventArgs e) {
			DataRow row = Radeo.Utilities.Utility.GetFirst(SelectedItems) as DataRow;
			if (row!=null) {
				ProcessedLayoutForType newLayout = GetLayoutForRow(row);
				int indent = (int) row["_Indent"];
				currentLayout = newLayout;
				SetUpHeader(indent, newLayout);
				UpdateContextMgr(newLayout, row);
            }
			if (SelChange != null) SelChange(this, null);
		}
        
		/// <summary>
		/// While true, list_CountChanged sends no alert signals.
		/// </summary>
		private bool inBulkChange;
        
		public void BeginBulkChanges() {
			inBulkChange = true;
		}
        
		public void EndBulkChanges() {
			inBulkChange = false;
		}
		
		public bool SelectNextInsert {set {list.SelectNextInsert = value;}}

		public void SelectItem(DataRow row) {
			list.ClearSelection();
			list.AddSelection(row, true);
		}
		
		/// <summary>
		/// Adds every row in the data source, then repaints.
		/// </summary>
		public void SelectAll() {
			list.ClearSelection();
			foreach (DataRow row in list.DataSource.Iterator) list.AddSelection(row, true);
			list.Invalidate();
		}

		/// <summary>
		/// Data arriving late is fetched on the first paint, and only when no source is set and a
		/// handler is attached.
		/// </summary>
		private void list_FirstPaint(object sender, System.EventArgs e) {
			if (list.DataSource == null) {
				DataViewArgs args = new DataViewArgs();
				if (GetDelayedDataView != null) {
					GetDelayedDataView(this, args);
					list.DataSource = new BetterListBox.DataViewWrapper(args.View);
					list.Refresh();
				}
			}
		}
        
		/// <summary>
		/// Resolves the image lookup and the query host from the service provider.
		/// </summary>
		public void FinishedSetup(IServiceProvider host) {
			PicLookup = (ImageLookup)host.GetService(typeof(ImageLookup));
			owner = (IQueryEngineHost)host.GetService(typeof(IQueryEngineHost));
		}

		private void RefreshButton_Click(object sender, System.EventArgs e) {
			DataSource = DataSource;
		}
        
		/// <summary>
		/// Sets the width on the current layout's cell and on its header layout's cell, then stores
		/// it in the first settings layout's config for the view. A missing config is created, or
		/// added empty if creation produced none. Widths of columns not listed in SelectedColumns
		/// are not stored.
		/// </summary>
		private void SetCellWidth(string id, int width) {
			BasicCell cell = currentLayout.FindCell(id);
			if (cell == null) return;
			cell.Width = width;
			if (currentLayout.HeaderLayout != null) {
				cell = currentLayout.HeaderLayout.FindCell(id);
				if (cell != null) cell.Width = width;
			}
			DictionaryEntry entry = (DictionaryEntry) Radeo.Utilities.Utility.GetFirst(Settings.Layouts);
			XmlGridSettings.Layout layout = (XmlGridSettings.Layout) entry.Value;
			XmlGridSettings.Layout.ConfigForView cfgView = layout.ConfigsByType[currentLayout.View.ID] as XmlGridSettings.Layout.ConfigForView;
			if (cfgView == null) {
				CreateUserSettingsForView(layout, currentLayout.View);
				cfgView = layout.ConfigsByType[currentLayout.View.ID] as XmlGridSettings.Layout.ConfigForView;
				if (cfgView == null) cfgView = (XmlGridSettings.Layout.ConfigForView) (layout.ConfigsByType[currentLayout.View.ID] = new XmlGridSettings.Layout.ConfigForView());
			}
			if (cfgView.SelectedColumns == null) cfgView.SelectedColumns = new SelectedColumn[0];
			foreach (SelectedColumn col in cfgView.SelectedColumns) {
				if (col.ColumnName == id) {
					col.Width = width;
					break;
				}
			}
			RefreshLayout((QueryView)null);                        
		}

		/// <summary>
		/// The header cell's width includes 4 pixels of padding, so a header 104 wide gives the
		/// cell a width of 100.
		/// </summary>
		private void header_CellSize(object sender, DisplayBarCtl.CellEventArgs e) {
			TableGridHeader.TextHeaderCell cell = (TableGridHeader.TextHeaderCell) e.Cell;
			SetCellWidth(cell.GridCell.ID, cell.Width - 4);
			RefreshTotalsRow();
			this.Invalidate();
		}

		/// <summary>
		/// The properties dialog edits Settings directly, and the grid is then rebuilt.
		/// </summary>
		private void CtxCustomize_Click(object sender, System.EventArgs e) {
			XmlGridProps p = new XmlGridProps();
			p.Init(owner, this, Settings);
			p.ShowDialog(this);
			RestartOnPropertyChange(null);
		}
      		
		public void OnLoadComplete(IQueryEngineHost ws) {
			this.owner = ws;
		}
		
		/// <summary>
		/// Keyboard expand toggles only a collapsed row. Keyboard collapse below toggles only an
		/// expanded one.
		/// </summary>
		private void list_ExpandSelection(object sender, System.EventArgs e) {
			DataRow row = list.SelectedItem;
			if (row != null) {
				bool expanded = (bool)row["_Expanded"];
				if (!expanded) ToggleTreeExpandRow(row);
			}
		}

		private void list_CollapseSelection(object sender, System.EventArgs e) {
			DataRow row = list.SelectedItem;
			if (row != null) {
				bool expanded = (bool)row["_Expanded"];
				if (expanded) ToggleTreeExpandRow(row);
			}
		}
        
		/// <summary>
		/// The grid counts as ready once the main table's client has an expanded path. MainLayout
		/// must not be null.
		/// </summary>
		private bool IsGridInitialized() {
			ProcessedLayoutForType l = this.MainLayout;
			if (l.AssociatedTable.client.ExpandedPath == null) return false;
			return true;
		}

		/// <summary>
		/// Clears the entry. If Ctrl is held, the text box reopens at the same place for another
		/// entry; otherwise the quick-entry view is released.
		/// </summary>
		private void ResetQuickEntry() {
			CurrentQuickEntryRow = null;
			this.InPlaceQETextBox.Text = "";
			InPlaceQETextBox.Visible=false;
			if ((((int)Control.ModifierKeys) & (int)Keys.Control) > 0)
				SetUpQuickEntry(true, QuickEntryView, InPlaceQETextBox.Bounds);
			else 
				QuickEntryView = null;
		}
		
		/// <summary>
		/// Acts only while the text box is visible. Empty text is submitted only when the view
		/// creates on click, and the box is reset afterwards in both cases.
		/// </summary>
		private void ProcessQuickEntryEnter() {
			if (!this.InPlaceQETextBox.Visible) return;
			if (InPlaceQETextBox.Text != "" || QuickEntryView.QuickEntry.CreateOnClick)
				this.view.ProcessQuickEntry(InPlaceQETextBox.Text, CurrentQuickEntryRow, MainLayout);
			ResetQuickEntry();
		}
			
		private void InPlaceQETextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) ProcessQuickEntryEnter();
			if (e.KeyCode == Keys.Escape) CancelQuickEntry();
		}
		
		DataRow CurrentQuickEntryRow;
		private ZenriNex.QueryView QuickEntryView;
		/// <summary>
		/// Stores the target view and shows an empty text box at the given bounds, with focus when
		/// it is visible.
		/// </summary>
		private void SetUpQuickEntry(bool visible, ZenriNex.QueryView view, System.Drawing.Rectangle bounds) {
			QuickEntryView = view;
			InPlaceQETextBox.SetBounds(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
			this.InPlaceQETextBox.Text="";
			InPlaceQETextBox.Visible=visible;
			if (visible) {
				InPlaceQETextBox.BringToFront();
				InPlaceQETextBox.Focus();
			} else {
				InPlaceQETextBox.Hide();
			}
		}

		/// <summary>
		/// Clicking the strip opens entry for the root view across the full strip width, and
		/// submits at once when the view creates on click.
		/// </summary>
		private void QuickEntryLabel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			SetUpQuickEntry(true, DataSource.Connection, new Rectangle(0,QuickEntryTextBox.Top,QuickEntryTextBox.Width,QuickEntryTextBox.Height));
			if (QuickEntryView.QuickEntry.CreateOnClick) ProcessQuickEntryEnter();
		}

		private void QuickEntryTextBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			SetUpQuickEntry(true, DataSource.Connection, QuickEntryTextBox.Bounds);
			if (QuickEntryView.QuickEntry.CreateOnClick) ProcessQuickEntryEnter();
		}

		/// <summary>
		/// Keeps the text box over its row after scrolling or a layout change.
		/// </summary>
		private void list_LayoutChanged(object sender, System.EventArgs e) {
			if (CurrentQuickEntryRow != null) LayoutQuickEntryRow();
		}

		private void CancelQuickEntry() {
			InPlaceQETextBox.Text = "";
			CurrentQuickEntryRow=null;
			InPlaceQETextBox.Hide();
		}
		/// <summary>
		/// Losing focus discards the entry for create-on-click views; otherwise non-empty text is
		/// submitted and empty text is discarded.
		/// </summary>
		private void InPlaceQETextBox_Leave(object sender, System.EventArgs e) {
			if (this.QuickEntryView != null && this.QuickEntryView.QuickEntry.CreateOnClick) ResetQuickEntry();
			else  {
				if (InPlaceQETextBox.Text != "") ProcessQuickEntryEnter();
				else ResetQuickEntry();
			}
		}

		/// <summary>
		/// A context with no action commits the stored value straight to the data source through a
		/// fresh editing config; a context with an action runs it for each row.
		/// </summary>
		private void InPlaceEditMenuItemClick(object sender, System.EventArgs args) {
			XmlDataView.InPlaceEditContextMenuContext ctx = (XmlDataView.InPlaceEditContextMenuContext)inPlaceMenuItemToContext[sender];
			if (ctx.Action == null) {
				ZenriNex.ColumnDef.InPlaceEditingConfig cfg = new ZenriNex.ColumnDef.InPlaceEditingConfig();
				cfg.Enabled = true;
				cfg.CommitToDataSource = true;
				UpdateDataFromInPlaceEdit(ctx.ClientIsParent, ctx.Rows, ctx.TableForSeq, ctx.Client, ctx.Field, ctx.Value, cfg);
			} else InvokeContextMenuAction(ctx);
		}

		/// <summary>
		/// Builds each row's path as UpdateDataFromInPlaceEdit does and passes it to the action as
		/// "Path".
		/// </summary>
		private void InvokeContextMenuAction(XmlDataView.InPlaceEditContextMenuContext ctx) {
			foreach (DataRow editRow in ctx.Rows) {
				ZenriNex.QueryView view = ctx.Client.Connection;
				string path = ctx.Client.ExpandedPath;
				ZenriNex.CPathExpression cpath = ZenriNex.CPathExpression.Compile(path);
				if (ctx.ClientIsParent) 
					cpath.AppendPredicate(view.CType.PrimaryKey.Field1, editRow[view.CType.PrimaryKey.Field1]);
				string pathstr = cpath.ToString(true);
				Hashtable args = new Hashtable();
				args.Add("Path", pathstr);
				ctx.Action.Run(this, owner, args, null);
			}
		}

		/// <summary>
		/// Does nothing before a view exists. The view fills RowContextMenu using the current
		/// selection, column extenders and handlers. ConfirmDelete is true when there are no
		/// settings, and owner must be set because its DesignMode is read.
		/// </summary>
		private void SetUpMenu() {
			if (view == null) return;
			XmlDataView.MenuConfig cfg = new XmlDataView.MenuConfig();
			cfg.ColExtenders = view.GetColExtenders((DataRow) Radeo.Utilities.Utility.GetFirst(list.SelectedItems));
			cfg.ConfirmDelete = Settings == null || Settings.ConfirmDelete;
			cfg.DataRows = new ArrayList((ICollection) list.SelectedItems);
			cfg.EditClipboardHandler = editClipboardHandler;
			cfg.Initialized = IsGridInitialized();
			cfg.MainLayout = MainLayout;
			cfg.MenuItemCustomizeClick = new System.EventHandler(this.CtxCustomize_Click);
			cfg.MenuItemSetDefaultsClick = new System.EventHandler(this.miSetDefault_Click);
			cfg.OpenMenuToClientLookup = openMenuToClientLookup;
			cfg.RowContextMenu = RowContextMenu;
			cfg.MenuItemNewClick = new System.EventHandler(view.MenuItemNewClick);
			cfg.DesignMode = owner.DesignMode;
			cfg.PicLookup = PicLookup;
			cfg.InPlaceMenuItemHandler = inPlaceEditMenuItemHandler;
			cfg.InPlaceMenuItemToContext = inPlaceMenuItemToContext;
			view.SetUpMenu(cfg);
		}

		/// <summary>
		/// Reinitializes the grid and rebuilds its menu.
		/// </summary>
		public void RestartOnPropertyChange(object tag) {
			InitializeDataSource();
			SetUpMenu();
		}

		/// <summary>
		/// Ignored until the control's handle exists; the work then runs on the GUI thread through
		/// ShowUpdateSafe.
		/// </summary>
		public void ShowUpdate(DataRow row, XmlDataView.UpdateInfo update) {
			if (this.Created) {
				SafeInvokeHelper.Invoke(this, "ShowUpdateSafe", new object[] {row, update});
			}
		}

		/// <summary>
		/// Records the update, repaints the row, and starts the timer that removes expired
		/// highlights.
		/// </summary>
		public void ShowUpdateSafe(DataRow row, XmlDataView.UpdateInfo update) {
			PendingUpdates.Add(update.RowKey, update);
			this.InvalidateRow(row, false);
			if (!updatesRefreshTimer.Enabled) updatesRefreshTimer.Enabled = true;
		}

		/// <summary>
		/// Assigning the dialog's settings goes through the UserSettings setter, which
		/// reinitializes the grid.
		/// </summary>
		private void miCustomize_Click(object sender, System.EventArgs e) {
			XmlGridProps p = new XmlGridProps();
			p.Init(owner, this, Settings);
			p.ShowDialog(this);
			UserSettings = p.Settings;
		}
		
		[PropertyNonSerialized()]
		public Type UserSettingsType {get {return typeof(XmlGridSettings);}}
		
		/// <summary>
		/// A view with no ID is stored under "Main". Returns at once if the layout's ID is already
		/// in Settings.Layouts; otherwise registers it and builds a config from the view's own
		/// selected columns (widths cast to int) with every row formatter enabled.
		/// </summary>
		private void CreateUserSettingsForView(XmlGridSettings.Layout layout, QueryView qview) {
			string viewKey = null;
			if (qview == null) return;
			if (qview != null && qview.ID == null) viewKey = "Main";
			else viewKey = qview.ID;
			if (Settings.Layouts.Contains(layout.ID)) return;
			Settings.Layouts[layout.ID] = layout;
			XmlGridSettings.Layout.ConfigForView cfgView = new XmlGridSettings.Layout.ConfigForView();
			layout.ConfigsByType.Add(viewKey, cfgView);
			cfgView.QueryViewID = viewKey;
			ArrayList cols = new ArrayList();
			if (qview.SelectedColumns != null) {
				foreach (SelectedColumn col in qview.SelectedColumns) {
					SelectedColumn c = new SelectedColumn();
					c.ColumnName = col.ColumnName;
					c.Width = (int)col.Width;
					c.IsCenter = col.IsCenter;
					c.FormatterSettings = col.FormatterSettings;
					c.RendererSettings = col.RendererSettings;
					cols.Add(c);
				}
			}
			cfgView.SelectedColumns = (ZenriNex.SelectedColumn[])cols.ToArray(typeof(ZenriNex.SelectedColumn));
            
			ArrayList selFormatters = new ArrayList();
			if (qview.RowFormatters != null) {
				foreach (QueryView.RowFormatter fmtr in qview.RowFormatters) {
					XmlGridSettings.Layout.ConfigForView.RowFormatterSettings s = new XmlGridSettings.Layout.ConfigForView.RowFormatterSettings();
					s.Enabled = true;
					s.ID = fmtr.ID;
					s.FormatterSettings = null;
					selFormatters.Add(s);
				}
			}
			cfgView.SelectedRowFormatters = (XmlGridSettings.Layout.ConfigForView.RowFormatterSettings[]) selFormatters.ToArray(typeof(XmlGridSettings.Layout.ConfigForView.RowFormatterSettings));
			if (qview.Children != null) foreach (QueryView child in qview.Children) CreateUserSettingsForView(layout, child);
		}
		
		/// <summary>
		/// Replaces Settings with a single layout whose ID is "Main".
		/// </summary>
		private void CreateDefaultSettings() {
			this.Settings = new XmlGridSettings();
			XmlGridSettings.Layout l = new XmlGridSettings.Layout();
			l.ID = "Main";
			Settings.Layouts["Main"] = l;
			CreateUserSettingsForView(l, DataSource.Connection);
		}

		/// <summary>
		/// Stops when background processing is turned off. Expired entries clear their cell's bit
		/// in _Updates, so mask 0b101 for cell index 2 becomes 0b001. They are removed after the
		/// loop so the list is not changed while it is being read, and the timer stops once nothing
		/// is pending.
		/// </summary>
		private void updatesRefreshTimer_Tick(object sender, System.EventArgs e) {
			if (!DebugSettings.Instance.AllowBackgroundProcessing) {
				updatesRefreshTimer.Enabled = false;
				return;
			}
			ArrayList forRemove = new ArrayList();
			foreach (UpdateInfo ui in PendingUpdates.GetAllList()) {
				if (ui.Expiry < DateTime.Now) {
					object o = ui.Row["_Updates"];
					if (o != DBNull.Value) {
						ulong updatemask = (ulong)o;
						updatemask = updatemask & (~(1UL << ui.Cell.Index));
						ui.Row["_Updates"] = updatemask;
					}
					forRemove.Add(ui);
				}
			}				
			foreach (UpdateInfo ui in forRemove) {
				PendingUpdates.Remove(ui.RowKey, ui);
				this.InvalidateRow(ui.Row, false);
			}
			if (PendingUpdates.Count == 0)
				updatesRefreshTimer.Enabled = false;
		}

		/// <summary>
		/// The settings' indicator is used only when OverrideUpdateIndicator is set.
		/// </summary>
		public XmlGridUpdateIndicatorConfig GetUpdateIndicatorConfig() {
			if (Settings.OverrideUpdateIndicator) return Settings.UpdateIndicator;
			return UpdateIndicator;
		}

		[PropertyNonSerialized()]
		public object UserSettings{
			get { return Settings;}
			set{
				try {
					Settings = (XmlGridSettings)value;
					if (Settings == null || Settings.Layouts == null || Settings.Layouts.Count == 0) CreateDefaultSettings();
					if (!initialized) {
						this.initialized = true;
						DataSource = DataSource;
						SetUpMenu();
					} else {
						RestartOnPropertyChange(null);
					}
					if (this.GridHeaderColor == SystemColors.Control) this.header.BackColor = GxUtils.Instance.ThemeBackColorLight;
					else this.header.BackColor = this.GridHeaderColor;
				} catch (Exception e) {
					if (owner != null) owner.ReportError(this, "Loading from UserSettings", "Error Initializing", e.Message, e.ToString(), true, null);
				}
			}
		}

		/// <summary>
		/// Writes the current row layout's columns back into the QueryView's SelectedColumns as its
		/// defaults, with width, first-formatter settings, renderer settings and the center flag.
		/// Tree cells and cells without a source are left out, and header layouts are refused.
		/// </summary>
		private void miSetDefault_Click(object sender, System.EventArgs e) {
			if (currentLayout.LayoutType == ProcessedLayoutForType.LayoutTypes.Header) {
				MessageBox.Show(this, "A row selection is required to set up the defaults");
				return;
			}
			QueryView qView = currentLayout.AssociatedTable.client.Connection;
			ArrayList cols = new ArrayList();
			foreach (ArrayList l in new ArrayList[]{this.currentLayout.LeftCellList, this.currentLayout.CenterCellList, this.currentLayout.RightCellList}) {
				foreach (BasicCell c in l) {
					if (!(c.Renderer is TreeLineRenderer) && c.Source != null) {
						SelectedColumn col = new SelectedColumn();
						col.ColumnName = c.ID;
						BasicFormatter fmtr = (BasicFormatter)Radeo.Utilities.Utility.GetFirst(c.Formatters);
						col.FormatterSettings = fmtr.UserSettings;
						col.RendererSettings = c.Renderer.UserSettings;
						col.Width = c.Width;
						if (l == currentLayout.CenterCellList) col.IsCenter = true;
						cols.Add(col);
					}
				}
			}
			qView.SelectedColumns = (ZenriNex.SelectedColumn[])cols.ToArray(typeof(ZenriNex.SelectedColumn));
			MessageBox.Show(this, "Settings updated");
		}

		/// <summary>
		/// Ignored until the handle exists; the work then runs on the GUI thread through
		/// RedrawRowSafe.
		/// </summary>
		public void RedrawRow(DataRow row, IDictionary changedFields, bool reevaluate) {
			if (this.Created) {
				SafeInvokeHelper.Invoke(this, "RedrawRowSafe", new object[] {row, changedFields, reevaluate});
			}
		}

		private ArrayList errorList = new ArrayList();
		/// <summary>
		/// The shared error list is cleared and fresh looks are created, then the results are
		/// stored in left, center, right order, the order LooksCache.Apply reads them in.
		/// </summary>
		private void EvaluateRow(ProcessedLayoutForType layout, DataRow row) {
			errorList.Clear();
			ResetCellLooks(layout);
			LooksCache cache = new LooksCache();
			cache.RowHeight = EvaluateCells(layout, row, false, errorList);
			if (layout.PreviewCell != null) cache.PreviewLook = layout.PreviewCell.Look;
			foreach (BasicCell cell in layout.LeftCellList) {cache.Looks.Add(cell.Look);}
			foreach (BasicCell cell in layout.CenterCellList) {cache.Looks.Add(cell.Look);}
			foreach (BasicCell cell in layout.RightCellList) {cache.Looks.Add(cell.Look);}
			row["_LooksCache"] = cache;
		}

		/// <summary>
		/// A change to the preview column, or a null changedFields meaning unknown changes,
		/// invalidates the row with a size change, because preview text affects row height.
		/// </summary>
		public void RedrawRowSafe(DataRow row, IDictionary changedFields, bool reevaluate) {
			ProcessedLayoutForType layout = GetLayoutForRow(row);
			if (reevaluate) EvaluateRow(layout, row);
			if (layout.View.PreviewColumn != null) {
				if (changedFields == null || changedFields.Contains(layout.View.PreviewColumn.GetSource())) {
					this.InvalidateRow(row, true);
					return;
				}
			}
			this.InvalidateRow(row, false);
		}
        
		public QueryView Root {get {return DataSource.Connection;}}
		
		Font IDataViewerComponent.Font {get {return this.Font;}}
        
		public IQueryEngineHost QueryHost {get {return owner;}}
		
		ImageLookup IDataViewerComponent.PicLookup {get {return PicLookup;}}
		
		Font IDataViewerComponent.PreviewFont {get {return PreviewFont;}}

		/// <summary>
		/// Ignored until the handle exists; then repaints the control and all its children.
		/// </summary>
		public void Redraw() {
			if (this.Created) {
				SafeInvokeHelper.Invoke(this, "RedrawSafe", new object[] {});
			}
		}
		
		public void RedrawSafe() {
			this.Invalidate(true);
		}

		/// <summary>
		/// Keeps the header and the totals row aligned with the horizontally scrolled cells.
		/// </summary>
		private void list_HScrollBarValueChanged(object sender, int newValue) {
			header.Left = list.GetXOffset();
			totalsRow.Left = list.GetXOffset();
		}

		/// <summary>
		/// Ignored until the handle exists; the work then runs on the GUI thread.
		/// </summary>
		public void UpdateNotification(DataRow row) {
			if (this.Created) {
				SafeInvokeHelper.Invoke(this, "UpdateNotificationSafe", new object[] {row});
			}
		}

		public void UpdateNotificationSafe(DataRow row) {
			if (!TotalsBar) {
				return;
			}
			// The tick turns the timer off, so notifications that arrive before the next tick lead
			// to a single recomputation.
			totalsTimer.Enabled = true;
		}

		private Timer totalsTimer;
		
		/// <summary>
		/// Totals are computed from the selected row's layout using the columns chosen in settings.
		/// Header and quick-entry layouts produce no totals.
		/// </summary>
		private void totalsTimer_Tick(object sender, EventArgs e) {
			totalsTimer.Enabled = false;
			if (!DebugSettings.Instance.AllowBackgroundProcessing) {
				return;
			}
			DataRow row = list.SelectedItem;
			if (row == null) return;
			ProcessedLayoutForType layout = GetLayoutForRow(row);
			ZenriNex.QueryView.RowFormatter[] formatterSettings = null;
			bool allowPreview = true;
			ZenriNex.SelectedColumn[] selCols = GetSelectedColumns(layout.View, ref formatterSettings, layout.AssociatedTable.client.ExpandedPath, ref allowPreview);
			if (layout.LayoutType == ProcessedLayoutForType.LayoutTypes.Row) {
				object[] vals = layout.CalculateTotals(selCols);
				totalsRow.UpdateData(vals);
			}
		}

		private Timer timerDragTrack;

		/// <summary>
		/// Stops auto-scrolling and removes the drop hint.
		/// </summary>
		private void list_DragLeave(object sender, System.EventArgs e) {
			timerDragTrack.Enabled = false;
			list.RemoveDragOverHint();
		}
		public ICollection GetSelection() {
			return (ICollection) SelectedItems;
		}

		public Hashtable AcceptedCommands {
			get {return null;}
		}
		/// <summary>
		/// While the quick-entry box is visible, edit commands act on its text and unknown commands
		/// return false. Otherwise the grid handles copy and cut through the view (true means
		/// copy), pastes at the top of the main layout, accepts undo without doing anything, and
		/// selects all rows.
		/// </summary>
		public bool ExecuteCommand(string command, ref string message, params object[] args) {
			if (InPlaceQETextBox.Visible) {
				if (command == "EditCut") InPlaceQETextBox.Cut();
				else if (command == "EditCopy") InPlaceQETextBox.Copy();
				else if (command == "EditPaste") InPlaceQETextBox.Paste();
				else if (command == "EditUndo") InPlaceQETextBox.Undo();
				else if (command == "EditSelectAll") InPlaceQETextBox.SelectAll();
				else return false;
				return true;
			}
			if (command == "EditCopy" || command == "EditCut") {
				view.PerformEditCopy(command == "EditCopy");
				return true;
			} else if (command == "EditPaste") {
				view.PerformEditPaste(this, MainLayout, DropPosition.Top, null);
				return true;
			} else if (command == "EditUndo") {
				return true;
			} else if (command == "EditSelectAll") {
				this.SelectAll();
				return true;
			}
			return false;
		}
    
		/// <summary>
		/// Commands are claimed only while the quick-entry box is visible.
		/// </summary>
		public bool CanAcceptCommand(string command) {
			if (InPlaceQETextBox.Visible && command.StartsWith("Edit")) return true;
			return false;
		}

		/// <summary>
		/// A view marked SameAsParent is skipped together with all its children.
		/// </summary>
		private void CollectViews(ArrayList views, QueryView view) {
			if (view==null) return;
			if (view.SameAsParent) return;
			views.Add(view);
			if (view.Children != null && view.Children.Length > 0) {
				foreach (QueryView child in view.Children) {
					CollectViews(views,child);
				}
			}
		}
		[PropertyNonSerialized()]
		public HelpTopicItem[] Topics {
			get {
				if (DataSource == null) return new HelpTopicItem[0];
				ArrayList views = new ArrayList();
				CollectViews(views,DataSource.Connection);
				ArrayList topics = new ArrayList();
				foreach (QueryView view in views) {
					topics.Add(new HelpTopicItem(view.ID, view.ID, view.CType == null ? null : view.CType.OwnerSchema.Uri, view.CType == null ? null : view.CType.Name));
				}
				return (HelpTopicItem[])topics.ToArray(typeof(HelpTopicItem));
			}
		}
		[PropertyNonSerialized()]
		public string FocusTopic {
			get {
				if (SelectedItems == null) return null;
				DataRow row = (DataRow)Radeo.Utilities.Utility.GetFirst(SelectedItems);
				if (row==null) return null;
				ProcessedLayoutForType layout = GetLayoutForRow(row);
				if (layout == null) return null;
				return layout.View.ID;
			}
		}

		[PropertyNonSerialized()]
		public HelpTopicItem MainTopic {
			get {return new HelpTopicItem(Name,Name);}
		}

		private void menuInPlaceEditMi_Click(object sender, System.EventArgs e) {	}

		/// <summary>
		/// The Delete key runs the view's delete menu action.
		/// </summary>
		private void list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Delete) view.MenuItemDeleteClick(null,null);
		}
		/// <summary>
		/// Calls a public method on target by name through reflection; exceptions are rethrown.
		/// </summary>
		public void GuiSafeMethod(object target, string method, params object[] prams) {
			try {
				target.GetType().GetMethod(method).Invoke(target, prams);
			} catch (Exception) {
				throw;
			}
		}

		/// <summary>
		/// Returns false when already on the GUI thread, meaning the caller should run the method
		/// itself. Otherwise the call is marshalled, any exception is swallowed, and true is
		/// returned.
		/// </summary>
		public bool CallbackOnGuiThread(object target, string method, params object[] prams) {
			if (!InvokeRequired) return false;
			try {
				SafeInvokeHelper.Invoke(this, "GuiSafeMethod", new object[]{target,method,prams});
			} catch (Exception) {
			}
			return true;
		}
		
		bool IPrintingSource.PrintingEnabled {get {return EnablePrinting;}}
		public bool EnablePrinting = true;
		
		/// <summary>
		/// Printing session for one grid. Header becomes the page title and document name, and
		/// PortraitOrientation sets landscape mode in documents built by GetDoc.
		/// </summary>
		private class XmlGridPrintingSession : IPrintingSession {
			private string header;
			private bool port;
			
			public XmlGridPrintingSession(XmlGrid grid) {
				this.grid = grid;
			}

			/// <summary>
			/// Prints on the default printer without applying the orientation setting.
			/// </summary>
			public void PrintNow() {
				PrintDocument xmlPrint = new XmlGridPrinter(grid, header);
				xmlPrint.DocumentName = header;				
				xmlPrint.Print();
			}

			public string DataSource {get{return null;}}
			public int PageRangeMin {set{}}
			public string UserSelRootDefault {get{return null;}}
			public bool PortraitOrientation {set{port = value;}}
			public Schema.ComplexType UserSelRootType {get{return null;}}
			
			private XmlGrid grid;

			private PrintDocument GetDoc() {
				PrintDocument xmlPrint = new XmlGridPrinter(grid, header);
				xmlPrint.DocumentName = header;				
				xmlPrint.PrinterSettings.DefaultPageSettings.Landscape = !port;
				xmlPrint.DefaultPageSettings.Landscape = !port;
				return xmlPrint;
			}
			
			/// <summary>
			/// The printer settings chosen in the dialog are copied onto the document before
			/// printing.
			/// </summary>
			public void PrintDialog() {
				PrintDialog dialog = new PrintDialog();
				dialog.Document = GetDoc();
				if (dialog.ShowDialog() == DialogResult.OK) {
					dialog.Document.PrinterSettings = dialog.PrinterSettings;
					dialog.Document.Print();
				}
			}
			/// <summary>
			/// Returns a 400 by 500 preview dialog without showing it.
			/// </summary>
			public Control Preview() {
				PrintPreviewDialog preview = new PrintPreviewDialog();
				preview.Width = 400;
				preview.Height = 500;
				preview.Document = GetDoc();
				return preview;
			}
			public string Header {set {header = value;}}
			public bool IsRootUserSelectable  {get  {return false;}}
			public int PageRangeMax {set {}}
			public string SelectedRoot {set {}}
			public string Footer {set {}}
		}

		public IPrintingSession NewSession() {
			return new XmlGridPrintingSession(this);
		}

		/// <summary>
		/// Falls back to "List" without a worksheet path or host, or when running in the server;
		/// otherwise the host resolves the name.
		/// </summary>
		public string UIName {
			get {
				if (worksheetPath == null || owner == null || Radeo.Utilities.Platform.Instance.RunningInServer) return "List";
				string name, predicate;
				owner.ResolveObjectProperties(worksheetPath, out name, out predicate);
				return name;
			}
		}

		public string WorksheetPath{set {worksheetPath = value;}}

		[Serializable()]
		public class AlertsConfig{
			public bool Enabled;
		}
		
		public AlertsConfig Alerts = new AlertsConfig();
		private string worksheetPath;

		/// <summary>
		/// With alerts enabled, the host is told whether the grid has any rows, except during bulk
		/// changes.
		/// </summary>
		private void list_CountChanged(object sender, System.EventArgs e) {
			if (inBulkChange) return;
			if (Alerts.Enabled) {
				int rowCnt = list.GetRowCount();
				if (rowCnt > 0) {
					owner.SignalAlertChange(true, this, worksheetPath);
				} else owner.SignalAlertChange(false, this, worksheetPath);
			}
		}

		/// <summary>
		/// Prints the grid's rows page by page. IsValid keeps quick-entry rows out of the printout,
		/// and lastRow carries the next row index from one page to the next.
		/// </summary>
		private class XmlGridPrinter : PrintDocument, calrora.BetterListBox.ICheckRow {
			private XmlGrid grid;
			private int lastRow = 0;
			private string header;
			public XmlGridPrinter(XmlGrid grid, string header) {
				this.grid = grid;
				this.header = header;
			}
            
			protected override void OnEndPrint(PrintEventArgs e) {
				lastRow = 0;
			}
			protected override void OnBeginPrint(PrintEventArgs e) {
				lastRow = 0;
			}
            /// <summary>
            /// Each page gets a 30-pixel title, the header drawn in gainsboro without a gradient
            /// (its color is restored afterwards), and a 3-pixel gap. The layout is recomputed for
            /// the page width and a white background before printing rows, then restored. PrintRows
            /// returns the last row printed, so a return of -1 gives lastRow 0 and ends the job.
            /// </summary>
            protected override void OnPrintPage(PrintPageEventArgs e) {
				Rectangle clipRect = e.MarginBounds;
				Rectangle nameRect = clipRect;
				nameRect.Height = 30;
				StringFormat sf1 = new StringFormat(StringFormatFlags.NoClip);
				sf1.Alignment = StringAlignment.Center;
				sf1.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(header, grid.Font, Brushes.Black, nameRect, sf1);
				clipRect.Y += nameRect.Height;
				clipRect.Height -= nameRect.Height;
				Rectangle headerBounds = new Rectangle(clipRect.X, clipRect.Y,  clipRect.Width, grid.header.Height);
				System.Drawing.Color hbk = grid.header.BackColor;
				grid.header.BackColor = Color.Gainsboro;
				grid.header.Gradient = false;
				grid.header.LayoutDraw(e.Graphics, true, clipRect.X, clipRect.Y, headerBounds, headerBounds);
				grid.header.Gradient = true;
				grid.header.BackColor = hbk;
				e.Graphics.DrawRectangle(Pens.Black, headerBounds);
				clipRect.Y += headerBounds.Height + 3;
				clipRect.Height -= (headerBounds.Height + 3);

				int paneWidth = grid.list.GetActualWidth();
				grid.RefreshLayoutForView(grid.DataSource.Connection, e.MarginBounds.Width);
				Color oldColor = grid.GridBackColor;
				grid.GridBackColor = Color.White;
				lastRow = grid.list.PrintRows(e.Graphics, lastRow, clipRect, this) + 1;
				grid.GridBackColor = oldColor;

				e.HasMorePages = lastRow != 0;
				grid.RefreshLayoutForView(grid.DataSource.Connection, paneWidth);
			}
			public bool IsValid(DataRow row) {
				ProcessedLayoutForType layout = GetLayoutForRow(row);
				if (layout.LayoutType == ProcessedLayoutForType.LayoutTypes.QuickEntry) return false;
				return true;
			}
		}
		
		/// <summary>
		/// Every 250 ms while dragging, the list scrolls toward the pointer, unless background
		/// processing is turned off.
		/// </summary>
		private void timerDragTrack_Tick(object sender, EventArgs e)
		{
			if (!DebugSettings.Instance.AllowBackgroundProcessing) {
				return;
			}
			Point point = Cursor.Position;
			point = list.PointToClient(point);
			list.DragScroll(point);
		}

		public bool OpenPath(string path) {
			return false;
		}

		/// <summary>
		/// Progress through a path being highlighted: the parsed path and the index of the step
		/// being resolved.
		/// </summary>
		private class HyperlinkResolveState {
			public CPathExpression Path;
			public int Index;
		}

		private HyperlinkResolveState activeHyperlinkResolve;

		/// <summary>
		/// Step 0 selects its key value in the main layout. Each later step uses the _ActiveChild
		/// layout of the row selected in the previous step. A collapsed row is expanded when more
		/// steps follow, so the next step's rows exist. A step whose row cannot be found throws,
		/// and the state is cleared when all steps are done.
		/// </summary>
		internal void NextHyperlinkResolve() {
			for (;activeHyperlinkResolve.Index < activeHyperlinkResolve.Path.Path.Length; activeHyperlinkResolve.Index++) {
				ProcessedLayoutForType layout = null;
				CPathItem item = activeHyperlinkResolve.Path.Path[activeHyperlinkResolve.Index];
				object value = item.Predicate.GetValue(null);
				if (activeHyperlinkResolve.Index == 0) {
					list.ClearSelection();
					layout = MainLayout;
				} else {
					DataRow row = list.FirstSelection;
					layout = (ProcessedLayoutForType) row["_ActiveChild"];
					list.ClearSelection();
				}
				string key = layout.View.CType.PrimaryKey.Field1;
				layout.AssociatedTable.SelectRow(key, item.Predicate.GetValue(key));
				DataRow hr = list.FirstSelection;
				if (hr == null) throw new ApplicationException("Unable to resolve path");
				bool expanded = (bool)hr["_Expanded"];
				if (!expanded && activeHyperlinkResolve.Index < activeHyperlinkResolve.Path.Path.Length - 1)
					this.ToggleTreeExpandRow(hr);
			}
			this.activeHyperlinkResolve = null;
		}

		/// <summary>
		/// Only one path can be resolved at a time. Failures clear the state and are reported to
		/// the host, and the method returns false in every case.
		/// </summary>
		public bool HighlightPath(string path) {
			try {
				if (activeHyperlinkResolve != null) throw new ApplicationException("A hyperlink is currently being resolved.");
				this.activeHyperlinkResolve = new HyperlinkResolveState();
				this.activeHyperlinkResolve.Path = ZenriNex.CPathExpression.Compile(path);
				this.NextHyperlinkResolve();
			} catch (Exception e) {
				activeHyperlinkResolve = null;
				owner.ReportError(this, "Show Path", "Error selecting item", "The path '" + path + "' could not be highlighted. The item does not exist. " + e.Message, true, null);
			}
			return false;
		}
		
		/// <summary>
		/// Reads the first settings layout's config for the view. A sort is returned only when
		/// OverrideSort is set and the sort has entries, after its columns are bound to the view.
		/// </summary>
		public SortColumn[] GetSelectedSort(QueryView view) {
			DictionaryEntry e = (DictionaryEntry) Utility.GetFirst(this.Settings.Layouts);
			XmlGridSettings.Layout l = (XmlGridSettings.Layout) e.Value;
			XmlGridSettings.Layout.ConfigForView cfg = l.ConfigsByType[view.ID] as XmlGridSettings.Layout.ConfigForView;
			if (cfg == null) return null;
			if (cfg.OverrideSort) {
				foreach (SortColumn col in cfg.SortSpec) col.ResolveColumn(view);
				if (cfg.SortSpec.Length != 0) return cfg.SortSpec;
				return null;
			} else {
				return null;
			}
		}

		/// <summary>
		/// No layouts means visible; a view with no config falls back to its own quick-entry
		/// setting.
		/// </summary>
		public bool GetOptionsQEVisible(QueryView view) {
			if (Settings.Layouts.Count == 0) return true;
			DictionaryEntry e = (DictionaryEntry) Utility.GetFirst(this.Settings.Layouts);
			XmlGridSettings.Layout l = (XmlGridSettings.Layout) e.Value;
			XmlGridSettings.Layout.ConfigForView cfg = l.ConfigsByType[view.ID] as XmlGridSettings.Layout.ConfigForView;
			if (cfg == null) return view.QuickEntry.Enabled;
			return cfg.QEEnabled;
		}
        /// <summary>
        /// Same lookup for the header: no layouts or no config falls back to the view's ShowHeader.
        /// </summary>
        public bool GetOptionsHeaderVisible(QueryView view) {
            if (Settings.Layouts.Count == 0) return view.ShowHeader;
            DictionaryEntry e = (DictionaryEntry)Utility.GetFirst(this.Settings.Layouts);
            XmlGridSettings.Layout l = (XmlGridSettings.Layout)e.Value;
            XmlGridSettings.Layout.ConfigForView cfg = l.ConfigsByType[view.ID] as XmlGridSettings.Layout.ConfigForView;
            if (cfg == null) return view.ShowHeader;
            return cfg.HeaderEnabled;
        }
		/// <summary>
		/// Row formatters are copied so the settings overrides, matched by ID, never change the
		/// view's own formatters. Without a config, preview is allowed and the view chooses columns
		/// for the node path; with one, the config's columns and ShowPreview apply. No layouts
		/// returns null and leaves the ref arguments unchanged.
		/// </summary>
		public SelectedColumn[] GetSelectedColumns(QueryView view, ref QueryView.RowFormatter[] rowFormatters, string nodePath, ref bool allowPreview) {
			if (Settings.Layouts.Count == 0) return null;
			DictionaryEntry e = (DictionaryEntry) Utility.GetFirst(this.Settings.Layouts);
			XmlGridSettings.Layout l = (XmlGridSettings.Layout) e.Value;
			XmlGridSettings.Layout.ConfigForView cfg = l.ConfigsByType[view.ID] as XmlGridSettings.Layout.ConfigForView;
			ArrayList temp = new ArrayList();
			if (cfg != null) allowPreview = cfg.ShowPreview;
			else  allowPreview = true;
			if (view.RowFormatters != null) foreach (QueryView.RowFormatter f in view.RowFormatters) {
				QueryView.RowFormatter n = new QueryView.RowFormatter();
				n.ID = f.ID;
				n.Description = f.Description;
				n.ColumnName = f.ColumnName;
				n.Enabled = f.Enabled;
				n.FormatterSettings = f.FormatterSettings;
				if (cfg != null && cfg.SelectedRowFormatters != null) {
					foreach (XmlGridSettings.Layout.ConfigForView.RowFormatterSettings s in cfg.SelectedRowFormatters) {
						if (f.ID == s.ID) {
							n.Enabled = s.Enabled;
							n.FormatterSettings = s.FormatterSettings;
							break;
						}
					}
				}
				temp.Add(n);
			}
			rowFormatters = (QueryView.RowFormatter[])temp.ToArray(typeof(QueryView.RowFormatter));
			bool localOptions = false;
			if (cfg == null) return view.GetSelectedColumns(nodePath, out localOptions);
			return cfg.SelectedColumns;
		}

		/// <summary>
		/// A null file turns the watermark off.
		/// </summary>
		public void LoadWatermark(string file) {
			if (file == null) {
				list.ShowWatermark = false;
				return;
			}
			list.WatermarkBitmapFile = file;
			list.ShowWatermark = true;
		}

		public bool FirstPaintProcessed {
			get {
				return list.FirstPaintProcessed;
			}
		}

		/// <summary>
		/// Draws the prompt stored in the label's Tag on one line with a leading space, trimmed
		/// with an ellipsis when it is too long.
		/// </summary>
		private void QuickEntryLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			sf.Trimming = StringTrimming.EllipsisCharacter;
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
			SolidBrush brush = new SolidBrush(QuickEntryLabel.ForeColor);
			e.Graphics.DrawString(" " + QuickEntryLabel.Tag.ToString(), QuickEntryLabel.Font, brush, QuickEntryLabel.Bounds, sf);
			brush.Dispose();
		}

		/// <summary>
		/// On hover the prompt turns to the highlight color and is underlined; leaving restores the
		/// control text color and regular style.
		/// </summary>
		private void QuickEntryLabel_Enter(object sender, System.EventArgs e) {
			QuickEntryLabel.ForeColor = SystemColors.Highlight;
			QuickEntryLabel.Font = new Font(QuickEntryLabel.Font.Name, QuickEntryLabel.Font.Size, FontStyle.Underline);
			QuickEntryLabel.Invalidate();
		}

		private void QuickEntryLabel_Leave(object sender, System.EventArgs e) {
			QuickEntryLabel.ForeColor = SystemColors.ControlText;
			QuickEntryLabel.Font = new Font(QuickEntryLabel.Font.Name, QuickEntryLabel.Font.Size, FontStyle.Regular);
			QuickEntryLabel.Invalidate();
		}
	}
}
