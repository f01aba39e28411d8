/*
 * Shows records from three queries as an editable diagram: boxes, which can nest into a tree
 * through per-box child queries, annotation shapes, and relationship lines between boxes. Query
 * results and change events go into the nested DataAdapter, which creates or refreshes DiagramBox,
 * Shape and Relationship objects in hashtables keyed by record ID and invalidates the panel so
 * PaintDiagram redraws them. Mouse handlers select, drag, resize and rubber-band-link these
 * objects; edits only mark objects dirty, and a three-second timer writes dirty ones back through
 * the query host. Adds and deletes go out as insert or delete requests, and the local tables
 * change only when the matching change event comes back. Nothing is drawn or handled until
 * OnLoadComplete creates the adapter.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using ZenriNex;
using AppSharp.XAML;
using calrora;


namespace ControlLib
{
	/// <summary>
	/// Summary description for Diagram.
	/// </summary>
	[Serializable()] public class DiagramCtl : UserControl, IHasMandatory, ICeliumClient, IXAMLItem, IRestartable
	{
		private System.ComponentModel.IContainer components;

		internal bool Dirty;
		internal ImageLookup PicLookup;
		/// <summary>
		/// When set, the next box or shape that arrives through a data update is selected and the
		/// flag is cleared; the Add methods set it just before sending an insert, so the user's new
		/// item ends up selected.
		/// </summary>
		internal bool SelectNextInsert;

		/// <summary>
		/// The three query fields share the tag "Query", which is the tag RestartOnPropertyChange
		/// checks before restarting every query.
		/// </summary>
		[RestartOnChange("Query")]
		public ZenriNex.QueryClient ShapeQuery = new QueryClient();
		[RestartOnChange("Query")]
		public ZenriNex.QueryClient BoxQuery = new QueryClient();
		[RestartOnChange("Query")]
		public ZenriNex.QueryClient RelationQuery = new QueryClient();
		/// <summary>
		/// These translation objects map diagram properties to the column names in the query data;
		/// every read and write of record fields goes through them, so renaming a column only needs
		/// a change here.
		/// </summary>
		public ShapeFieldTranslation ShapeFields = new ShapeFieldTranslation();
		public BoxFieldTranslation BoxFields = new BoxFieldTranslation();
		public RelationFieldTranslation RelFields = new RelationFieldTranslation();

		private System.Windows.Forms.Timer timerDelayedDBUpdate;
		private System.Windows.Forms.ContextMenu mainAreaContextMenu;
		private System.Windows.Forms.MenuItem mnuNewItem;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuAddShape;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuShape;
		private System.Windows.Forms.MenuItem mnuShapeRoundedRect;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuExportPic;
		private System.Windows.Forms.Label ErrorLabel;
		private System.Windows.Forms.ContextMenu toolbarContextMenu;
		private System.Windows.Forms.MenuItem tbNewItem;
		private System.Windows.Forms.MenuItem tbNewShape;
		private System.Windows.Forms.MenuItem tbSelect;
		private System.Windows.Forms.MenuItem sep1;
		private DiagramPanelCtl DiagramPanel;
		private ToolbarStrip mainToolbar;
		private System.Windows.Forms.MenuItem tbDelete;

		/// <summary>
		/// Object under the mouse while the panel has capture: a DiagramBox when dragging or
		/// rubber-banding from a box, or a Shape when dragging or resizing it. It is cleared on
		/// mouse up.
		/// </summary>
		private object CaptureBox;
		/// <summary>
		/// Distance from the press point to the captured object's origin, so a drag keeps the same
		/// grab point; in the Adding action they hold the press point itself.
		/// </summary>
		private int OffsetX;
		private int OffsetY;
		/// <summary>
		/// In a box or shape drag these hold the object's last X and Y so each move can compute a
		/// delta; for a rubber band they hold the unscrolled panel point where the press happened.
		/// </summary>
		private int MouseDownX;
		private int MouseDownY;
		private bool MouseCaptured;
		private eMouseAction Action;

		/// <summary>
		/// Adding means the press landed in a box body but has not yet moved a drag distance; after
		/// that it becomes RubberBand, which draws a link line until release.
		/// </summary>
		private enum eMouseAction
		{
			None,
			Dragging,
			Adding,
			RubberBand,
			BottomSizing,
			BothSizing,
			SideSizing
		}

		public DiagramCtl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Releases the designer container, which owns the delayed-update timer.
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerDelayedDBUpdate = new System.Windows.Forms.Timer(this.components);
			this.mainAreaContextMenu = new System.Windows.Forms.ContextMenu();
			this.mnuNewItem = new System.Windows.Forms.MenuItem();
			this.mnuAddShape = new System.Windows.Forms.MenuItem();
			this.mnuShape = new System.Windows.Forms.MenuItem();
			this.mnuShapeRoundedRect = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuExportPic = new System.Windows.Forms.MenuItem();
			this.ErrorLabel = new System.Windows.Forms.Label();
			this.toolbarContextMenu = new System.Windows.Forms.ContextMenu();
			this.tbSelect = new System.Windows.Forms.MenuItem();
			this.tbNewItem = new System.Windows.Forms.MenuItem();
			this.tbNewShape = new System.Windows.Forms.MenuItem();
			this.sep1 = new System.Windows.Forms.MenuItem();
			this.tbDelete = new System.Windows.Forms.MenuItem();
			this.DiagramPanel = new DiagramPanelCtl();
			this.mainToolbar = new ToolbarStrip();
			this.SuspendLayout();
			// 
			// timerDelayedDBUpdate
			// 
			this.timerDelayedDBUpdate.Enabled = true;
			this.timerDelayedDBUpdate.Interval = 3000;
			this.timerDelayedDBUpdate.Tick += new System.EventHandler(this.timerDelayedDBUpdate_Tick);
			// 
			// mainAreaContextMenu
			// 
			this.mainAreaContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuNewItem,
				this.mnuAddShape,
				this.mnuShape,
				this.menuItem1,
				this.mnuDelete,
				this.menuItem2,
				this.mnuExportPic});
			// 
			// mnuNewItem
			// 
			this.mnuNewItem.Index = 0;
			this.mnuNewItem.Text = "Add new item...";
			this.mnuNewItem.Click += new System.EventHandler(this.mnuNewItem_Click);
			// 
			// mnuAddShape
			// 
			this.mnuAddShape.Index = 1;
			this.mnuAddShape.Text = "Add new annotation...";
			this.mnuAddShape.Click += new System.EventHandler(this.mnuAddShape_Click);
			// 
			// mnuShape
			// 
			this.mnuShape.Index = 2;
			this.mnuShape.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuShapeRoundedRect});
			this.mnuShape.Text = "Shape";
			// 
			// mnuShapeRoundedRect
			// 
			this.mnuShapeRoundedRect.Index = 0;
			this.mnuShapeRoundedRect.Text = "Rounded Rectangle";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 3;
			this.menuItem1.Text = "-";
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 4;
			this.mnuDelete.Text = "Delete";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 5;
			this.menuItem2.Text = "-";
			// 
			// mnuExportPic
			// 
			this.mnuExportPic.Index = 6;
			this.mnuExportPic.Text = "Export Picture...";
			this.mnuExportPic.Click += new System.EventHandler(this.mnuExportPic_Click);
			// 
			// ErrorLabel
			// 
			this.ErrorLabel.Location = new System.Drawing.Point(10, 45);
			this.ErrorLabel.Name = "ErrorLabel";
			this.ErrorLabel.Size = new System.Drawing.Size(441, 17);
			this.ErrorLabel.TabIndex = 0;
			this.ErrorLabel.Text = "label1";
			this.ErrorLabel.Visible = false;
			// 
			// toolbarContextMenu
			// 
			this.toolbarContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.tbSelect,
				this.tbNewItem,
				this.tbNewShape,
				this.sep1,
				this.tbDelete});
			// 
			// tbSelect
			// 
			this.tbSelect.Index = 0;
			this.tbSelect.Text = "Selector:Drawing*Select Objects";
			this.tbSelect.Click += new System.EventHandler(this.tbSelect_Click);
			// 
			// tbNewItem
			// 
			this.tbNewItem.Index = 1;
			this.tbNewItem.Text = "!New Item:Insert Shape*Coworker";
			this.tbNewItem.Click += new System.EventHandler(this.tbNewItem_Click);
			// 
			// tbNewShape
			// 
			this.tbNewShape.Index = 2;
			this.tbNewShape.Text = "!New Shape:Drawing Canvas*Scale Drawing";
			this.tbNewShape.Click += new System.EventHandler(this.tbNewShape_Click);
			// 
			// sep1
			// 
			this.sep1.Index = 3;
			this.sep1.Text = "-";
			// 
			// tbDelete
			// 
			this.tbDelete.Index = 4;
			this.tbDelete.Text = "Delete:Grids*Delete Grid";
			this.tbDelete.Click += new System.EventHandler(this.tbDelete_Click);
			// 
			// DiagramPanel
			// 
			this.DiagramPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.DiagramPanel.AutoScroll = true;
			this.DiagramPanel.BackColor = System.Drawing.SystemColors.Window;
			this.DiagramPanel.ContextMenu = this.mainAreaContextMenu;
			this.DiagramPanel.Location = new System.Drawing.Point(1, 28);
			this.DiagramPanel.Name = "DiagramPanel";
			this.DiagramPanel.Size = new System.Drawing.Size(464, 290);
			this.DiagramPanel.TabIndex = 1;
			this.DiagramPanel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DiagramCtl_KeyPress);
			this.DiagramPanel.Resize += new System.EventHandler(this.DiagramCtl_Resize);
			this.DiagramPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DiagramCtl_MouseUp);
			this.DiagramPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DiagramCtl_Paint);
			this.DiagramPanel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DiagramCtl_KeyDown);
			this.DiagramPanel.DoubleClick += new System.EventHandler(this.DiagramCtl_DoubleClick);
			this.DiagramPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DiagramCtl_MouseMove);
			this.DiagramPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DiagramCtl_MouseDown);
			// 
			// mainToolbar
			// 
			this.mainToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mainToolbar.BackColor = System.Drawing.Color.AliceBlue;
			this.mainToolbar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mainToolbar.Location = new System.Drawing.Point(2, 1);
			this.mainToolbar.Name = "mainToolbar";
			this.mainToolbar.ShowUnderline = false;
			this.mainToolbar.Size = new System.Drawing.Size(465, 29);
			this.mainToolbar.TabIndex = 2;
			this.mainToolbar.Text = "toolbarStrip1";
			// 
			// DiagramCtl
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.mainToolbar);
			this.Controls.Add(this.ErrorLabel);
			this.Controls.Add(this.DiagramPanel);
			this.Name = "DiagramCtl";
			this.Size = new System.Drawing.Size(468, 319);
			this.Load += new System.EventHandler(this.DiagramCtl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Column names for annotation shape records; the defaults match the schema built by
		/// ShapeSchemaProvider.
		/// </summary>
		[Serializable()] public class ShapeFieldTranslation
		{
			public string TitleField = "Title";
			public string XCoordField = "XCoord";
			public string YCoordField = "YCoord";
			public string WidthField = "Width";
			public string HeightField = "Height";
			public string KeyField = "ID";
			public string ForeColorField = "ForeColor";
			public string BackColorField = "BackColor";
		}

		/// <summary>
		/// Column names for box records. ChildField starts null.
		/// </summary>
		[Serializable()] public class BoxFieldTranslation
		{
			public string ChildField = null;
			public string TitleField = "Title";
			public string XCoordField = "XCoord";
			public string YCoordField = "YCoord";
			public string KeyField = "ID";
			public string ForeColorField = "ForeColor";
			public string BackColorField = "BackColor";
		}

		/// <summary>
		/// Column names for relationship records; the two box fields hold the IDs of the linked
		/// boxes as strings.
		/// </summary>
		[Serializable()] public class RelationFieldTranslation
		{
			public string Box1IDField = "Box1";
			public string Box2IDField = "Box2";
			public string KeyField = "ID";
		}

		internal IQueryEngineHost queryHost = null;
		bool LineShowing = false;
		Point LineShowingPosition;

		/// <summary>
		/// Static helpers for a straight line between two points, used both for parent-child
		/// connectors and for relationships.
		/// </summary>
		[Serializable()]public class TwoBoxes 
		{
			public object Box1;
			public object Box2;
			/// <summary>
			/// Builds a one-segment path and asks GDI+ whether the point lies on its outline when
			/// stroked with the given pen, so the pen width sets how close a click must be to the
			/// line.
			/// </summary>
			static public bool HitTest(Point pt1, Point pt2, int x, int y, Graphics gx, Pen pen)
			{
				bool val = false;
				GraphicsPath path = new GraphicsPath();
				path.AddLine(pt1, pt2);
				if (path.IsOutlineVisible(x, y, pen, gx))
					val = true;
				path.Dispose();
				return val;
			}
			static public void Draw(Graphics gx, Point pt1, Point pt2, bool selected)
			{
				
				if (selected)
				{
					Pen pen = new Pen(SystemColors.Highlight, 4);
					gx.DrawLine(pen,pt1, pt2);
					pen.Dispose();
				}
				else
				{
					Pen pen = new Pen(Color.Gray, 2);
					gx.DrawLine(pen,pt1, pt2);
					pen.Dispose();
				}
			}
		}

		/// <summary>
		/// One box on the diagram. A box can own child boxes loaded by its own query client, which
		/// makes the box set a tree; Host and Parent link it back to the control and to the box
		/// above it.
		/// </summary>
		[Serializable()]public class DiagramBox
		{
			/// <summary>
			/// The caption strip sits at XCoord, YCoord with CaptionHeight rows, and the main area
			/// starts right below it; both rectangles are rebuilt by ReSize and moved by SetOrigin.
			/// </summary>
			[NonSerialized()]public Rectangle MainArea;
			[NonSerialized()]public Rectangle CaptionArea;
			
			[NonSerialized()]public const int CaptionHeight = 14;
			public object ID = -1;
			/// <summary>
			/// Child boxes keyed by the string form of their ID.
			/// </summary>
			public Hashtable Children = new Hashtable();
			public int XCoord;
			public int YCoord;
			public int Width;
			public int Height;
			public System.Drawing.Color BackColor;
			public System.Drawing.Color ForeColor;

			int paddingX = 20;
			int paddingY = 10;
			public string Title;
			public CPathExpression Path;

			StringFormat StrFormat;

			internal QueryView ChildConnection;

			internal DiagramCtl Host;
			internal DiagramBox Parent;

			internal ImageLookup PicLookup;
			public bool Dirty;

			/// <summary>
			/// Returns the query client created by Expand, which is null until Expand has run;
			/// AddBox uses its expanded path as the insert target for a child box.
			/// </summary>
			public QueryClient GetChildQuery()
			{
				return client;
			}

			/// <summary>
			/// Packs the box into a record whose schema and element name come from the box query,
			/// with the key, title, coordinates and colours under the column names from BoxFields;
			/// colours are stored as strings via DataAdapter.FromColor.
			/// </summary>
			public IDataSourceNode GetNode()
			{
				XmlInfoSet ret = new XmlInfoSet();

				string CollectionName = ret.SchemaElementName;
				ret.Schema = Host.BoxQuery.GetSchema(Host.queryHost, new ContextPathItem[0], ref CollectionName);
				ret.SchemaElementName = CollectionName;

				ret.Add(Host.BoxFields.KeyField, ID);
				ret.Add(Host.BoxFields.TitleField, Title);
				ret.Add(Host.BoxFields.XCoordField, XCoord);
				ret.Add(Host.BoxFields.YCoordField, YCoord);
				ret.Add(Host.BoxFields.ForeColorField, DataAdapter.FromColor(ForeColor));
				ret.Add(Host.BoxFields.BackColorField, DataAdapter.FromColor(BackColor));
				return ret;
			}

			/// <summary>
			/// A child delete event carries only a path; the key is read from the predicate of the
			/// last path step and the child is removed by the string form of that key.
			/// </summary>
			private void HandleChildBoxDelete(string path)
			{
				object val = null;
				CPathExpression pathx = CPathExpression.Compile(path);
				CPathItem item = pathx.Path[pathx.Path.Length - 1];
				val = item.Predicate.GetValue(Host.BoxFields.KeyField);
				Children.Remove(val.ToString());
				Host.DiagramPanel.Invalidate();
			}

			/// <summary>
			/// A change can carry one node or a collection; a single node is wrapped in a sequence
			/// so both cases run through the same loop.
			/// </summary>
			private void HandleChildBoxUpdate(string path, IDataSource datasource)
			{
				XmlSequence internalCollection = new XmlSequence(false);
				if (datasource is IDataSourceNode)
					internalCollection.Add(datasource);
				else 
					internalCollection = new XmlSequence(datasource as ICollection);

				IDataSourceNode workingValue;

				foreach (IDataSourceNode item in internalCollection)
				{
					workingValue = item;
					object key = ((IDataSource)workingValue).GetChildData(Host.BoxFields.KeyField);
					// An update record may omit the key column, so the key falls back to the
					// predicate on the last step of the event path. If neither yields a key the
					// exception stops processing of the remaining items.
					if (key == null)
					{
						CPathExpression pathx = CPathExpression.Compile(path);
						CPathItem item2 = pathx.Path[pathx.Path.Length - 1];
						key = item2.Predicate.GetValue(Host.BoxFields.KeyField);
					}

					if (key != null)
					{
						BoxDataUpdated(key, path, workingValue);
					}
					else
					{
						throw new ApplicationException("Invalid key for box");
					}
				}
			}

			QueryClient client = null;

			/// <summary>
			/// Builds the context a child query needs: the box's own path, then for a top-level box
			/// the box query path narrowed by this box's key, then the path of every ancestor. The
			/// list is reversed so the outermost path comes first; for box C under B under A the
			/// result is A, B, C.
			/// </summary>
			private ContextPathItem[] GenerateContextPath()
			{
				ArrayList items = new ArrayList();
				DiagramBox curBox = Parent;
				ContextPathItem item = new ContextPathItem();
				item.Path = Path.ToString();
				item.CType = this.Host.BoxQuery.GetConnection().CType;
				items.Add(item);

				if (Parent == null)
				{
					item = new ContextPathItem();
					CPathExpression path = CPathExpression.Compile(this.Host.BoxQuery.ExpandedPath);
					path.AppendPredicate(this.Host.BoxFields.KeyField, this.ID);
					item.Path = path.ToString();
					item.CType = this.Host.BoxQuery.GetConnection().CType;
					items.Add(item);
				}

				while (curBox != null)
				{
					item = new ContextPathItem();
					item.Path = curBox.Path.ToString();
					item.CType = this.Host.BoxQuery.GetConnection().CType;
					items.Add(item);
					curBox = curBox.Parent;
				}
				items.Reverse();
				ContextPathItem[] ret = (ContextPathItem[])items.ToArray(typeof(ContextPathItem));
				return ret;
			}

			/// <summary>
			/// Opens a query for this box's children, listens for its changes and loads the first
			/// result at once. Each child created from that result calls Expand in turn, so the
			/// whole tree below a box loads recursively.
			/// </summary>
			public void Expand()
			{
				client = new QueryClient(Host.queryHost);
				client.Connection = this.ChildConnection;

				client.ChangeEvent +=new QueryClient.ChangeEventHandler(client_ChangeEvent);
				ContextPathItem[] context = GenerateContextPath();
				IDataSource data = client.Start(Host.queryHost, context, null) as IDataSource;
				HandleChildBoxUpdate(client.ExpandedPath, data);
			}

			 
			/// <summary>
			/// Needs Expand to have run first, because it detaches from and closes the client that
			/// Expand created.
			/// </summary>
			public void Dispose()
			{
				client.ChangeEvent -= new QueryClient.ChangeEventHandler(client_ChangeEvent);
				client.CloseQueryView(Host.queryHost);
			}

			/// <summary>
			/// The title is measured in a 150-pixel-wide layout and padded by 20 on each side
			/// horizontally and 10 vertically. For a title measuring 80 by 13 the box is 120 wide
			/// and 33 high; the main area then starts 14 pixels lower than the caption.
			/// </summary>
			public void ReSize(Graphics gx, Font font)
			{
				SizeF size = gx.MeasureString(Title, font, 150, StrFormat);
				Width = (int) size.Width + paddingX * 2;
				Height = (int) size.Height + paddingY * 2;

				CaptionArea = new Rectangle(XCoord, YCoord, Width, CaptionHeight);
				MainArea = new Rectangle(XCoord, YCoord + CaptionHeight, Width, Height);
			}

			public DiagramBox()
			{
				BackColor = SystemColors.Window;
				ForeColor = SystemColors.WindowText;

				StrFormat = new StringFormat();
				StrFormat.Alignment = StringAlignment.Center;
				StrFormat.LineAlignment = StringAlignment.Center;
			}

			public DiagramBox(DiagramCtl host,int x, int y, string title, Graphics gx, Font font)
            :this()
			{
				Host = host;
				XCoord = x;
				YCoord = y;
				Title = title;
				ReSize(gx, font);
			}

			/// <summary>
			/// Returns without marking the box dirty when the rectangles already sit at the target
			/// point, so data that lands a box where it already is causes no write-back. Otherwise
			/// both areas move together and the box is flagged for the timer.
			/// </summary>
			public void SetOrigin(int x, int y)
			{
				if (MainArea.X == x && CaptionArea.Y == y)
					return;
				MainArea.Y = y + CaptionHeight;
				MainArea.X = x;
				CaptionArea.Y = y;
				CaptionArea.X = x;

				XCoord = CaptionArea.X;
				YCoord = CaptionArea.Y;

				Dirty = true;
			}

			/// <summary>
			/// Sends this box's current record as an update request at the box's own path.
			/// </summary>
			public void UpdateData()
			{
				Host.queryHost.RunDataSourceUpdate(this, "Updating Adding new " + this.Host.BoxQuery.Connection.CType.Name + " (box) in the diagram", Host.BoxQuery.SourceSession.StartSession().UpdateAction, this.Path.ToString(), this.GetNode());
			}

			/// <summary>
			/// Paints the caption strip, a faint shadow offset by 2 pixels, the main area and the
			/// centred title. When selected, the caption is filled with the highlight colour and
			/// outlined in the window text colour.
			/// </summary>
			public void Draw(Graphics gx, Font font, bool selected)
			{
				gx.SmoothingMode =  SmoothingMode.AntiAlias;
				gx.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
				Brush back1 = null, back2 = null;
				Color baseColor = this.BackColor;
				if (!selected)
					back1 = new LinearGradientBrush(CaptionArea, baseColor, Host.BackColor, 45, true);
				else
					back1 = new SolidBrush(SystemColors.Highlight);

				Color gradColor2 = ControlPaint.Light(baseColor);
				back2 = new LinearGradientBrush(MainArea, gradColor2, baseColor, 45);

				gx.FillRectangle(back1, CaptionArea.X, CaptionArea.Y, Width, CaptionHeight);

				Pen pen1 = null;
				if (selected)
					pen1 = new Pen(SystemColors.Highlight );
				else
					pen1 = new Pen(this.ForeColor );
				if (selected)
					gx.DrawRectangle(SystemPens.WindowText,  CaptionArea.X,  CaptionArea.Y, Width, CaptionHeight);
				else
					gx.DrawRectangle(pen1, CaptionArea.X, CaptionArea.Y, Width, CaptionHeight);

				// Alpha 30 of the fore colour gives a light shadow that shows behind the main
				// area's lower right edge.
				Pen penShadow = new Pen(Color.FromArgb(30, this.ForeColor.R, this.ForeColor.G, this.ForeColor.B), 4);
				Rectangle shadow = MainArea;
				shadow.Offset(2,2);

				GxUtils.Instance.DrawRoundRect(gx, penShadow, shadow, 20);

				penShadow.Dispose();

				Brush brush1 = new SolidBrush(BackColor);
				Brush brush2 = new SolidBrush(this.ForeColor);
				gx.FillRectangle(brush1, MainArea.X, MainArea.Y, Width, MainArea.Height);
				brush1.Dispose();
				gx.DrawRectangle(pen1, MainArea.X, MainArea.Y, Width, MainArea.Height);
				
				if (back1 != null)
					back1.Dispose();
				back2.Dispose();
				pen1.Dispose();

				gx.DrawString(Title, font, brush2, MainArea, StrFormat);
				brush2.Dispose();
			}

			public enum eHitTestResult
			{
				CaptionArea,
				MainArea,
				None
			}

			/// <summary>
			/// The caption is tested first, so a point on the shared edge counts as caption, which
			/// starts a drag rather than a link.
			/// </summary>
			public eHitTestResult HitTest(int x, int y)
			{
				Point ptTest = new Point(x,y);
				if (CaptionArea.Contains(ptTest))
					return eHitTestResult.CaptionArea;
				else if (MainArea.Contains(ptTest))
					return eHitTestResult.MainArea;
				else 
					return eHitTestResult.None;
			}

			/// <summary>
			/// Sets a move cursor over the caption and a cross over the body; returns false when
			/// the point misses the box so the caller can reset the cursor.
			/// </summary>
			public bool SetCursor(Control ctl, int x, int y)
			{
				if (HitTest(x, y) == eHitTestResult.CaptionArea)
					ctl.Cursor = Cursors.SizeAll;
				else if (HitTest(x, y) == eHitTestResult.MainArea)
					ctl.Cursor = Cursors.Cross;
				else 
					return false;
				return true;
			}

			/// <summary>
			/// Events from this box's child query: a stage change reloads the children by running
			/// Expand again, inserts and updates refresh child boxes, and deletes remove one child.
			/// </summary>
			private void client_ChangeEvent(object sender, QueryClient.ChangeEventArgs args)
			{
				if (args.Type == ChangeType.QueryStageChange)
				{
					Expand();
				}

				if (args.Type == ChangeType.DataInsert || args.Type == ChangeType.DataUpdate)
				{
					HandleChildBoxUpdate(args.Path, args.Value as IDataSource);
				}

				if (args.Type == ChangeType.DataDelete)
				{
					HandleChildBoxDelete(args.Path);
				}
			}

			/// <summary>
			/// Creates the child box the first time its ID arrives: it gets a path narrowed by its
			/// key, a connection taken from this box's first child connection, and its own
			/// recursive Expand. Later arrivals with the same ID reuse the existing child. Either
			/// way the record's fields are copied in through the control's adapter.
			/// </summary>
			public void BoxDataUpdated(object id, string path, IDataSourceNode source)
			{
				DiagramBox box = new DiagramBox();

				if (!Children.Contains(id.ToString()))
				{
					box.Parent = this;
					box.Host = this.Host;
					box.PicLookup = PicLookup;
					box.ID = id;
					box.Path = CPathExpression.Compile(path);
					box.Path.AppendPredicate(Host.BoxFields.KeyField, id);
					box.ChildConnection = ChildConnection.Children[0].ResolveSelf();
					Children.Add(id.ToString(), box);
					box.Expand();
					// Only a newly created child can take the pending selection, and the flag is
					// cleared once it does.
					if (Host.SelectNextInsert)
					{
						Host.Select(box);
						Host.SelectNextInsert = false;
					}
				}
				else
					box = (DiagramBox)Children[id.ToString()];

				Host.List.TransferDataToBox(source, box);
				Host.DiagramPanel.Invalidate();
			}
		}

		/// <summary>
		/// Holds the top-level boxes, shapes and relationships in hashtables keyed by ID, and turns
		/// user actions into insert, update and delete requests on the query host. Incoming records
		/// come back through the ...DataUpdated methods, which are the only place these tables gain
		/// entries.
		/// </summary>
		public class DataAdapter
		{
			internal DiagramCtl Host;

			public Hashtable Boxes = new Hashtable();
			public Hashtable Shapes = new Hashtable();
			public Hashtable Relationships = new Hashtable();

			public DataAdapter(DiagramCtl host)
			{
				Host = host;
			}
			
			/// <summary>
			/// Only sends the delete request; the box leaves the table when the delete change event
			/// is handled.
			/// </summary>
			public void DeleteBox(DiagramBox box)
			{
				Host.queryHost.RunDataSourceDelete(this, "Deleting " + Host.BoxQuery.Connection.CType.Name + " (box) from the diagram", Host.BoxQuery.SourceSession.StartSession().DeleteAction, Host.BoxQuery.Connection.CType.Name, box.Path.ToString());
			}

			public void DeleteRel(Relationship rel)
			{
				Host.queryHost.RunDataSourceDelete(this, "Deleting " + Host.RelationQuery.Connection.CType.Name + " (relationship) from the diagram", Host.RelationQuery.SourceSession.StartSession().DeleteAction, Host.RelationQuery.Connection.CType.Name, rel.Path);
			}

			public void DeleteShape(Shape shape)
			{
				Host.queryHost.RunDataSourceDelete(this, "Deleting " + Host.ShapeQuery.Connection.CType.Name + " (shape) from the diagram", Host.ShapeQuery.SourceSession.StartSession().DeleteAction, Host.ShapeQuery.Connection.CType.Name, shape.Path.ToString());
			}

			/// <summary>
			/// Returns null and reports an error when no box query connection is set. The new box
			/// gets a fresh GUID and is sent as an insert under the box query path, or under the
			/// parent's child query path for a nested box; the returned box is not added to Boxes
			/// here.
			/// </summary>
			public DiagramBox AddBox(DiagramBox parent, int coordX, int coordY, string title, Color backColor, Graphics gx, Font font)
			{
				if (this.Host.BoxQuery.Connection == null)
				{
					Host.queryHost.ReportError(this, "Adding Box", "Not configured", "The box query for the diagram control is not yet configured", true, null);
					return null;
				}

				object id = System.Guid.NewGuid();
				DiagramBox box = new DiagramBox(Host, coordX, coordY, title, gx, font);
				box.Parent = parent;
				box.ID = id;

				string path = this.Host.BoxQuery.ExpandedPath;
				if (parent != null)
					path = parent.GetChildQuery().ExpandedPath;
				Host.SelectNextInsert = true;
				Host.queryHost.RunDataSourceInsert(this, "Adding new " + Host.BoxQuery.Connection.CType.Name + " (box) to the diagram", this.Host.BoxQuery.SourceSession.StartSession().InsertAction, path, box.GetNode());
				return box;
			}

			/// <summary>
			/// Builds a relationship with a fresh GUID linking the two boxes by the string form of
			/// their IDs and sends it as an insert; it is not added to Relationships until the
			/// record returns.
			/// </summary>
			public Relationship AddRel(DiagramBox box1, DiagramBox box2)
			{
				object id = System.Guid.NewGuid();
				Relationship rel = new Relationship();
				rel.Host = this.Host;
				rel.Box1ID = box1.ID.ToString();
				rel.Box2ID = box2.ID.ToString();
				rel.ID = id.ToString();
				Host.queryHost.RunDataSourceInsert(this, "Adding new " + Host.RelationQuery.Connection.CType.Name + " (relationship) to the diagram", this.Host.RelationQuery.SourceSession.StartSession().InsertAction, this.Host.RelationQuery.ExpandedPath, rel.GetNode());
				return rel;
			}

			/// <summary>
			/// Sends a new shape with a fresh GUID as an insert to the shape query's connection
			/// path and flags the next arriving shape for selection. The returned shape is not
			/// stored in Shapes.
			/// </summary>
			public Shape AddShape(int coordX, int coordY, int width, int height, string title, Color backColor, Color foreColor, Graphics gx, Font font)
			{
				Shape shape = new Shape(coordX, coordY, title, gx, font);
				shape.Host = this.Host;
				shape.Width = width;
				shape.Height = height;
				shape.Title = title;
				shape.PicLookup = Host.PicLookup;
				
				object id = System.Guid.NewGuid();
				shape.ID = id;
				
				Host.SelectNextInsert = true;
				Host.queryHost.RunDataSourceInsert(this, "Adding new " + Host.ShapeQuery.Connection.CType.Name + " (shape) to the diagram", this.Host.ShapeQuery.SourceSession.StartSession().InsertAction, this.Host.ShapeQuery.Connection.Path, shape.GetNode());

				shape.ReSize(gx, font);
				Host.DiagramPanel.Invalidate();
				return shape;
			}


            /// <summary>
            /// Copies only the fields that are present in the record, keeping the box's current
            /// values for missing ones. Dirty is cleared after SetOrigin because that call marks
            /// the box dirty, and values that just came from the data source must not be written
            /// back by the timer.
            /// </summary>
            internal void TransferDataToBox(IDataSourceNode node, DiagramBox box)
			{
				int coordX = box.XCoord;
				int coordY = box.YCoord;
				if (((IDataSource)node).GetChildData(Host.BoxFields.XCoordField) != null)
					coordX = (int) ((IDataSource)node).GetChildData(Host.BoxFields.XCoordField);

				if (((IDataSource)node).GetChildData(Host.BoxFields.YCoordField) != null)
					coordY = (int) ((IDataSource)node).GetChildData(Host.BoxFields.YCoordField);

				Graphics gx = Host.CreateGraphics();

				if (((IDataSource)node).GetChildData(Host.BoxFields.TitleField) != null)
					box.Title = (string) ((IDataSource)node).GetChildData(Host.BoxFields.TitleField);

				if (((IDataSource)node).GetChildData(Host.BoxFields.BackColorField) != null)
					box.BackColor = DataAdapter.ToColor((string) ((IDataSource)node).GetChildData(Host.BoxFields.BackColorField));

				if (((IDataSource)node).GetChildData(Host.BoxFields.ForeColorField) != null)
					box.ForeColor = DataAdapter.ToColor( (string) ((IDataSource)node).GetChildData(Host.BoxFields.ForeColorField));

				box.SetOrigin(coordX, coordY);
				box.Dirty = false;
				// Resizing after the title is set makes the box fit the new title text.
				box.ReSize(gx, Host.Font);
				gx.Dispose();
				Host.DiagramPanel.Invalidate();

			}

			/// <summary>
			/// Any value the coercion cannot turn into a colour becomes white.
			/// </summary>
			static Color ToColor(string val)
			{
				try
				{
					return (Color)Compiler.Coerce(val, typeof(Color));
				}
				catch (Exception)
				{
					return Color.White;
				}
			}

			static internal string FromColor(Color color)
			{
				return (string) Compiler.Coerce(color, typeof(string));
			}
				   
			/// <summary>
			/// Finds or creates a top-level box for the record. The key comes from the record or,
			/// when missing, from the last path step; a new box gets the path plus a key predicate,
			/// a connection from the box query's first child connection, and a recursive Expand
			/// before the record's fields are copied in.
			/// </summary>
			public DiagramBox BoxDataUpdated(CPathExpression path, IDataSourceNode node)
			{
				object id = node.GetChildData(Host.BoxFields.KeyField);
				if (id == null)
				{
					id = path.Path[path.Path.Length - 1].Predicate.GetValue(Host.BoxFields.KeyField);
				}

				DiagramBox box = null;

				if (Boxes.Contains(id))
				{
					box = (DiagramBox)Boxes[id];
				}
				else
				{
					box = new DiagramBox();
					box.Host = Host;
					box.PicLookup = this.Host.PicLookup;
					box.ID = id;
					box.Path = path.Clone();
					box.Path.AppendPredicate(Host.BoxFields.KeyField, id);
					string ChildPath = null;
					ChildPath = this.Host.BoxQuery.ExpandedPath;
					box.ChildConnection = this.Host.BoxQuery.GetConnection().Children[0].ResolveSelf();
					Boxes.Add(id, box);
					box.Expand();
				}

				TransferDataToBox(node, box);
				return box;

			}

			/// <summary>
			/// The key is turned into a string before lookup, so shapes are stored under string
			/// keys. Missing numeric fields are left as -1 and later mean "keep the current value".
			/// </summary>
			public Shape ShapeDataUpdated(CPathExpression path, IDataSourceNode node)
			{
				object id = node.GetChildData(Host.ShapeFields.KeyField);
				if (id == null)
				{
					id = path.Path[path.Path.Length - 1].Predicate.GetValue(Host.ShapeFields.KeyField);
				}
				id = id.ToString();
				Shape shape = null;

				int coordX = -1;
				if (((IDataSource)node).GetChildData(Host.ShapeFields.XCoordField) != null)
					coordX = (int) ((IDataSource)node).GetChildData(Host.ShapeFields.XCoordField);

				int coordY = -1;
				if (((IDataSource)node).GetChildData(Host.ShapeFields.YCoordField) != null)
					coordY = (int) ((IDataSource)node).GetChildData(Host.ShapeFields.YCoordField);

				int width = -1;
				if (((IDataSource)node).GetChildData(Host.ShapeFields.WidthField) != null)
					width = (int) ((IDataSource)node).GetChildData(Host.ShapeFields.WidthField);

				int height = -1;
				if (((IDataSource)node).GetChildData(Host.ShapeFields.HeightField) != null)
					height = (int) ((IDataSource)node).GetChildData(Host.ShapeFields.HeightField);

				Graphics gx = Host.CreateGraphics();

				if (Shapes.Contains(id))
				{
					shape = (Shape)Shapes[id];
				}
				else
				{
					// A shape seen for the first time starts at the record's coordinates, or at -1
					// when they are absent, with a placeholder title that the title field can
					// replace below.
					shape = new Shape(coordX, coordY, "(untitled)", gx, Host.Font);
					shape.Host = this.Host;
					shape.PicLookup = this.Host.PicLookup;
					shape.ID = id;
					shape.CompiledPath = path.Clone();
					shape.CompiledPath.AppendPredicate(Host.ShapeFields.KeyField, id);
					Shapes.Add(id, shape);
					// Unlike child boxes, the pending-selection flag is cleared on any new shape,
					// whether or not it was selected.
					if (Host.SelectNextInsert)
					{
						Host.Select(shape);
					}
					Host.SelectNextInsert = false;
				}

				if (((IDataSource)node).GetChildData(Host.ShapeFields.TitleField) != null)
					shape.Title = (string) ((IDataSource)node).GetChildData(Host.ShapeFields.TitleField);

				if (((IDataSource)node).GetChildData(Host.ShapeFields.BackColorField) != null)
					shape.BackColor = DataAdapter.ToColor((string) ((IDataSource)node).GetChildData(Host.ShapeFields.BackColorField));

				if (((IDataSource)node).GetChildData(Host.ShapeFields.ForeColorField) != null)
					shape.ForeColor = DataAdapter.ToColor((string) ((IDataSource)node).GetChildData(Host.ShapeFields.ForeColorField));

				// The origin is only moved when both coordinates are present, so a record with
				// only one of them leaves the shape where it is.
				if (coordX != -1 && coordY != -1)
				{
					shape.SetOrigin(coordX, coordY);
				}
				if (width != -1)
					shape.Width = width;
				if (height != -1)
					shape.Height = height;
				// Cleared after the setters for the same reason as for boxes: incoming values must
				// not be echoed back as an update.
				shape.Dirty = false;
				shape.ReSize(gx, Host.Font);
				gx.Dispose();
				Host.DiagramPanel.Invalidate();

				return shape;
			}

			/// <summary>
			/// Finds or creates the relationship for the record's key, stored as a string. Box IDs
			/// from the record replace the current ones when present, so a relationship can be
			/// re-pointed to other boxes by an update.
			/// </summary>
			public Relationship RelDataUpdated(CPathExpression path, IDataSourceNode node)
			{
				object id = node.GetChildData(Host.RelFields.KeyField);
				if (id == null)
				{
					id = path.Path[path.Path.Length - 1].Predicate.GetValue(Host.RelFields.KeyField);
				}
				id = id.ToString();

				Relationship rel = null;

				string box1id = null;
				if (((IDataSource)node).GetChildData(Host.RelFields.Box1IDField) != null)
					box1id = (string) ((IDataSource)node).GetChildData(Host.RelFields.Box1IDField);

				string box2id = null;
				if (((IDataSource)node).GetChildData(Host.RelFields.Box2IDField) != null)
					box2id = (string) ((IDataSource)node).GetChildData(Host.RelFields.Box2IDField);

				if (Relationships.Contains(id))
				{
					rel = (Relationship)Relationships[id];
				}
				else
				{
					rel = new Relationship();
					rel.Host = Host;
					rel.Box1ID = box1id;
					rel.Box2ID = box2id;
					rel.ID = id.ToString();
					rel.CompiledPath = path.Clone();
					rel.CompiledPath.AppendPredicate(Host.RelFields.KeyField, id);
					Relationships.Add(id, rel);
				}

				if (((IDataSource)node).GetChildData(Host.RelFields.Box1IDField) != null)
					rel.Box1ID = (string) ((IDataSource)node).GetChildData(Host.RelFields.Box1IDField);

				if (((IDataSource)node).GetChildData(Host.RelFields.Box2IDField) != null)
					rel.Box2ID = (string) ((IDataSource)node).GetChildData(Host.RelFields.Box2IDField);

				rel.Dirty = false;
				Host.DiagramPanel.Invalidate();

				return rel;
			}

			/// <summary>
			/// Called by the timer for each dirty box.
			/// </summary>
			public void BoxUpdated(DiagramBox box)
			{
				box.UpdateData();
			}

			/// <summary>
			/// Clears the dirty flag before sending, so a failed update is not retried on the next
			/// tick; a failure is shown in a message box rather than thrown into the timer.
			/// </summary>
			public void ShapeUpdated(Shape shape)
			{
				QuerySource s = Host.ShapeQuery.SourceSession.StartSession();
				shape.Dirty = false;
				
				try
				{
				
					Host.queryHost.RunDataSourceUpdate(this, "Updating " + Host.ShapeQuery.Connection.CType.Name + " (shape) in the diagram", s.UpdateAction, shape.Path, shape.GetNode());
				}
				catch (Exception ex)
				{
					MessageBox.Show(Host, "Unable to update shape: " + ex.Message );
				}
			}
		}

		/// <summary>
		/// A free-standing annotation drawn as a rounded rectangle with text. Unlike DiagramBox it
		/// has no caption, and its size comes from Width and Height rather than from the title.
		/// </summary>
		public class Shape
		{
			[NonSerialized()]public System.Drawing.Rectangle MainArea;

			[NonSerialized()] internal DiagramCtl Host;
			public object ID = -1;
			public int XCoord;
			public int YCoord;
			public int Width;
			public int Height;
			public string Title;

			public System.Drawing.Color BackColor;
			public System.Drawing.Color ForeColor;

			Brush Background;
			Brush Foreground;
			StringFormat StrFormat;

			public ImageLookup PicLookup;
			internal CPathExpression CompiledPath;

			public string Path
			{
				get
				{ return this.CompiledPath.ToString();
				}
			}

			/// <summary>
			/// Only copies the coordinates and size into MainArea; the graphics and font are not
			/// used.
			/// </summary>
			public void ReSize(Graphics gx, Font font)
			{
				MainArea = new Rectangle(XCoord, YCoord, Width, Height);
			}
			public Shape()
			{
				Background = SystemBrushes.Window;
				Foreground = SystemBrushes.WindowText;
				BackColor = System.Drawing.Color.White;
				ForeColor = System.Drawing.Color.Black;

				StrFormat = new StringFormat();
				StrFormat.Alignment = StringAlignment.Near;
				StrFormat.LineAlignment = StringAlignment.Near;
			}

			public Shape(int x, int y, string title, Graphics gx, Font font)
            :this()
			{
				XCoord = x;
				YCoord = y;
				Title = title;
				ReSize(gx, font);
			}

			public IDataSourceNode GetNode()
			{
				XmlInfoSet ret = new XmlInfoSet();

				string CollectionName = ret.SchemaElementName;
				ret.Schema = Host.ShapeQuery.GetSchema(Host.queryHost, new ContextPathItem[0], ref CollectionName);
				ret.SchemaElementName = CollectionName;

				ret.Add(Host.ShapeFields.KeyField, ID);
				ret.Add(Host.ShapeFields.TitleField, Title);
				ret.Add(Host.ShapeFields.XCoordField, XCoord);
				ret.Add(Host.ShapeFields.YCoordField, YCoord);
				ret.Add(Host.ShapeFields.WidthField, Width);
				ret.Add(Host.ShapeFields.HeightField, Height);
				ret.Add(Host.ShapeFields.ForeColorField, DataAdapter.FromColor(ForeColor));
				ret.Add(Host.ShapeFields.BackColorField, DataAdapter.FromColor(BackColor));

				return ret;
			}

			/// <summary>
			/// Always marks the shape dirty, even when the point has not changed.
			/// </summary>
			public void SetOrigin(int x, int y)
			{
				MainArea.Y = y;
				MainArea.X = x;
				XCoord = x;
				YCoord = y;
				Dirty = true;
			}

			/// <summary>
			/// The right edge follows the mouse X; dragging to X 250 on a shape whose left is 100
			/// gives width 150. Dragging left of the left edge gives a negative width.
			/// </summary>
			public void SetRight(int x)
			{
				MainArea.Width = x - MainArea.Left;
				Width  = MainArea.Width;
				Dirty = true;
			}

			public void SetBottom(int y)
			{
				MainArea.Height = y - MainArea.Top;
				Height = MainArea.Height;
				Dirty = true;
			}
			

			private System.Drawing.Color GetBackColor()
			{
				return BackColor;
			}

			/// <summary>
			/// First painting pass: fills and outlines the rounded body with radius 10, 3 pixels
			/// wide in the highlight colour when selected and 2 pixels in the fore colour
			/// otherwise.
			/// </summary>
			public void Draw1(Graphics gx, Font font, bool selected)
			{
				gx.SmoothingMode =  SmoothingMode.AntiAlias;
				gx.TextRenderingHint = TextRenderingHint.SystemDefault;
				Color back = GetBackColor();
				Pen pen1 = null;
				if (selected)
					pen1 = new Pen(SystemColors.Highlight, 3);
				else
					pen1 = new Pen(this.ForeColor, 2);
				using (SolidBrush brush  = new SolidBrush(back))
					GxUtils.Instance.FillRoundRect(gx,brush, MainArea.X, MainArea.Y, Width, MainArea.Height, 10);
				GxUtils.Instance.DrawRoundRect(gx,pen1, MainArea.X, MainArea.Y, Width, MainArea.Height, 10);
				pen1.Dispose();
			}

			/// <summary>
			/// Second painting pass, run after boxes and lines so the title text stays on top; the
			/// text is drawn 10 pixels inside each edge, padded with a space on both sides.
			/// </summary>
			public void Draw2(Graphics gx, Font font, bool selected)
			{
				gx.SmoothingMode =  SmoothingMode.AntiAlias;
				gx.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
				Color fore1 = Color.FromArgb(200, ControlPaint.LightLight(GetBackColor()));
				SolidBrush brush1 = new SolidBrush(fore1);
				SolidBrush brush2 = new SolidBrush(this.ForeColor);

				SizeF size = gx.MeasureString(" " + Title + ".", font, 1000 );
				Rectangle r1 = MainArea;
				r1.Inflate(-10, -10);
				Rectangle r2 = new Rectangle(r1.Left, r1.Top, (int)size.Width, (int)size.Height);
				brush1.Dispose();
				gx.DrawString(" " + Title + " ", font, brush2, r1, StrFormat);
				brush2.Dispose();
			}

			public enum eHitTestResult
			{
				MainArea,
				SideGrip,
				BottomGrip,
				BothGrid,
				None
			}

			/// <summary>
			/// The bottom and right 15 pixels of the shape are resize grips, with the corner where
			/// both overlap resizing both ways. For a shape at 0,0 of size 100 by 100, point 90,90
			/// is the corner, 50,90 the bottom grip, 90,50 the side grip and 50,50 the body.
			/// </summary>
			public eHitTestResult HitTest(int x, int y)
			{
				int dT = 15;

				Point ptTest = new Point(x,y);
				if (MainArea.Contains(ptTest))
				{
					if ((x > (MainArea.Right - dT)) && (y > (MainArea.Bottom - dT)))
						return eHitTestResult.BothGrid;
					else if (y > (MainArea.Bottom - dT))
						return eHitTestResult.BottomGrip;
					else if (x > (MainArea.Right - dT))
						return eHitTestResult.SideGrip;
					else
						return eHitTestResult.MainArea;
				}
				else return eHitTestResult.None;
			}

			/// <summary>
			/// Only the body sets a cross cursor; a grip hit returns false like a miss.
			/// </summary>
			public bool SetCursor(Control ctl, int x, int y)
			{
				if (HitTest(x, y) == eHitTestResult.MainArea)
					ctl.Cursor = Cursors.Cross;
				else 
					return false;
				return true;
			}

			public bool Dirty;

		}

		/// <summary>
		/// A link between two boxes identified by their ID strings; it is drawn only when both IDs
		/// are found among the top-level boxes.
		/// </summary>
		public class Relationship
		{
			public DiagramCtl Host;

			public string ID;
			public string Box1ID;
			public string Box2ID;

			public string Path
			{ 
				get
				{ return this.CompiledPath.ToString(); 
				}
			}
			public CPathExpression CompiledPath;
			public bool Dirty;

			/// <summary>
			/// Fills the record through the indexer, so each column is set rather than appended.
			/// </summary>
			public IDataSourceNode GetNode()
			{				
				XmlInfoSet ret = new XmlInfoSet();

				string CollectionName = ret.SchemaElementName;
				ret.Schema = Host.RelationQuery.GetSchema(Host.queryHost, new ContextPathItem[0], ref CollectionName);
				ret.SchemaElementName = CollectionName;

				ret[Host.RelFields.Box1IDField] = Box1ID;
				ret[Host.RelFields.Box2IDField] = Box2ID;
				ret[Host.RelFields.KeyField] = ID;
				return ret;
			}
		}

		/// <summary>
		/// Integer division rounds the centre down: a rectangle at 10 wide 5 gives X 12.
		/// </summary>
		Point CenterPoint(Rectangle rec)
		{
			Point ret = new Point(rec.Left + rec.Width / 2, rec.Top + rec.Height / 2);
			return ret;
		}

		/// <summary>
		/// Draws in layers from back to front: shape bodies, relationship lines, box tree
		/// connectors, boxes, then shape text. The transform shifts drawing by the scroll position
		/// so diagram coordinates line up with the scrolled panel.
		/// </summary>
		void PaintDiagram(Graphics gx)
		{
			if (List == null)
				return;

			gx.SmoothingMode = SmoothingMode.AntiAlias;

			gx.TranslateTransform(this.DiagramPanel.AutoScrollPosition.X, this.DiagramPanel.AutoScrollPosition.Y);
			Font drawFont = new Font(this.Font.FontFamily.Name, this.Font.Size, FontStyle.Bold | FontStyle.Underline);
			

			foreach (Shape curShape in List.Shapes.Values)
			{
				curShape.Draw1(gx, this.Font, (Selection == curShape));
			}

			DrawRelationships(gx);
			DrawBoxes(false, gx, List.Boxes);
			DrawBoxes(true, gx, List.Boxes);
			
			foreach (Shape curShape in List.Shapes.Values)
			{
				curShape.Draw2(gx, drawFont, (Selection == curShape));
			}

			drawFont.Dispose();
		}

		/// <summary>
		/// Relationships whose boxes are not both in the top-level table are skipped.
		/// </summary>
		private void DrawRelationships(Graphics gx)
		{
			foreach (Relationship rel in List.Relationships.Values)
			{
				DiagramBox box1 = (DiagramBox)List.Boxes[rel.Box1ID];
				if (box1 != null)
				{
					DiagramBox box2 = (DiagramBox)List.Boxes[rel.Box2ID];
					if (box2 != null)
					{
						Point pt1 = CenterPoint(box1.MainArea);
						Point pt2 = CenterPoint(box2.MainArea);
						TwoBoxes.Draw(gx, pt1, pt2, (Selection == rel));
					}
				}
			}
		}

		/// <summary>
		/// Walks the box tree recursively. The false pass draws every parent-to-child line and the
		/// true pass draws the boxes, so running the false pass first keeps the lines beneath the
		/// boxes.
		/// </summary>
		private void DrawBoxes(bool boxesOrLines, Graphics gx, Hashtable boxes)
		{
			foreach (DiagramBox curBox in boxes.Values)
			{
				if (boxesOrLines)
					curBox.Draw(gx, this.Font, (Selection == curBox));

				foreach (DiagramBox childBox in curBox.Children.Values)
				{
					Point pt1 = CenterPoint(curBox.MainArea);
					Point pt2 = CenterPoint(childBox.MainArea);
					if (!boxesOrLines)
					{
						TwoBoxes.Draw(gx, pt1, pt2, false);
					}
				}
				DrawBoxes(boxesOrLines, gx, curBox.Children);
			}			
		}

		private void DiagramCtl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			
			PaintDiagram(g);
		}

		/// <summary>
		/// Checks the toolbar item that matches the current cursor mode, then rebuilds the toolbar
		/// strip from the context menu so the check marks show.
		/// </summary>
		private void UpdateToolbar()
		{
			tbSelect.Checked = (CursorMode == CursorModeType.Select);
			this.tbNewItem.Checked = (CursorMode == CursorModeType.NewItem);
			this.tbNewShape.Checked = (CursorMode == CursorModeType.NewShape);
			
			mainToolbar.ConvertMenu(this.toolbarContextMenu, PicLookup, true, false);
		}
		
		private void DiagramCtl_Load(object sender, System.EventArgs e)
		{
			CursorMode = CursorModeType.Select;
			FlatMenuItem.ConvertToFlat(mainAreaContextMenu, PicLookup);
			this.ContextMenu = this.mainAreaContextMenu;
			UpdateToolbar();
		}

		/// <summary>
		/// Skips the write-back while the control is hidden, so edits stay dirty until it is
		/// visible again. The box tree is walked recursively; shapes are top-level only.
		/// </summary>
		private void timerDelayedDBUpdate_Tick(object sender, System.EventArgs e)
		{
			if (!this.Visible) return;
			if (List != null && List.Boxes != null)
			{
				CheckDirtyBoxes(List.Boxes);
				foreach (Shape shape in List.Shapes.Values)
				{
					if (shape.Dirty)
					{
						List.ShapeUpdated(shape);
						shape.Dirty = false;
					}
				}
			}
		}

		/// <summary>
		/// Grows the extent to 5 pixels past any box edge beyond it, at every level of the tree.
		/// </summary>
		private void CalculateExtents(Hashtable boxes, ref int width, ref int height)
		{
			foreach (DiagramBox box in boxes.Values)
			{
				if (box.MainArea.Right > width)
					width = box.MainArea.Right + 5;
				if (box.MainArea.Bottom > height)
					height = box.MainArea.Bottom + 5;
				CalculateExtents(box.Children, ref width, ref height);
			}
		}

		/// <summary>
		/// The scrollable size is the furthest right and bottom object edge plus 5, plus a further
		/// 50 margin; a box reaching X 300 gives a minimum width of 355.
		/// </summary>
		private void CalculateExtents()
		{
			int width = 0;
			int height = 0;

			if (List == null)
				return;
			
			CalculateExtents(List.Boxes, ref width, ref height);
			foreach(Shape shape in List.Shapes.Values)
			{
				if (shape.MainArea.Right > width)
					width = shape.MainArea.Right + 5;
				if (shape.MainArea.Bottom > height)
					height = shape.MainArea.Bottom + 5;
			}

			DiagramPanel.AutoScrollMinSize = new Size(width + 50, height + 50);
		}

		/// <summary>
		/// AutoScrollPosition is negative once the panel is scrolled, so subtracting it turns a
		/// panel point into a diagram point: scrolled down by 40, a click at Y 10 becomes 50.
		/// </summary>
		private Point CorrectPoint(int x, int y)
		{
			return new Point(x - this.DiagramPanel.AutoScrollPosition.X, y - this.DiagramPanel.AutoScrollPosition.Y);
		}

		/// <summary>
		/// Moves a box by a delta rather than to an absolute point, which lets a whole subtree move
		/// together.
		/// </summary>
		private void SetOrigin(DiagramBox box, int dx, int dy)
		{
			box.SetOrigin(box.XCoord + dx, box.YCoord + dy);
		}
	
		/// <summary>
		/// Gathers a box and all its descendants keyed by ID; a box already collected ends the
		/// branch, so each box is moved once.
		/// </summary>
		private void CollectChildren(DiagramBox parent, Hashtable boxes)
		{
			if (!boxes.Contains(parent.ID))
				boxes.Add(parent.ID, parent);
			else
				return;

			foreach (DiagramBox child in parent.Children.Values)
			{
				CollectChildren(child, boxes);
			}
		}

		/// <summary>
		/// Handles the captured actions in turn (drag, bottom resize, side resize, link start) and,
		/// with nothing captured, updates the cursor for the box under the mouse.
		/// </summary>
		private void DiagramCtl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (List == null)
				return;

			Point pt = CorrectPoint(e.X, e.Y);

			if (MouseCaptured)
			{
				if (Action == eMouseAction.Dragging)
				{

					if (CaptureBox != null && CaptureBox is DiagramBox)
					{
						DiagramBox box = (DiagramBox)CaptureBox;
						Hashtable DownwardHash = new Hashtable();
						// Holding Shift while dragging moves the box together with its whole
						// subtree; without it only the grabbed box moves.
						if ((ModifierKeys & Keys.Shift) > 0)
							CollectChildren(box, DownwardHash);
						else
							DownwardHash.Add(box.ID, box);

						foreach (DiagramBox child in DownwardHash.Values)
						{
							// The delta is the new origin minus the last one: with the caption at
							// X 100 grabbed at 110, OffsetX is 10 and MouseDownX 100; moving to
							// 130 gives 130 - 10 - 100 = 20, so every moved box shifts 20 right
							// and MouseDownX becomes 120.
							SetOrigin(child, pt.X - OffsetX - MouseDownX, pt.Y - OffsetY - MouseDownY);
						}
						MouseDownX = box.XCoord;
						MouseDownY = box.YCoord;
						CalculateExtents();
						this.DiagramPanel.Invalidate();
					}
					else if (CaptureBox != null && CaptureBox is Shape)
					{
						Shape shape = (Shape)CaptureBox;
						shape.SetOrigin(pt.X - OffsetX, pt.Y - OffsetY);
						MouseDownX = shape.XCoord;
						MouseDownY = shape.YCoord;
						CalculateExtents();
						this.DiagramPanel.Invalidate();
					}
				} 
			}
			if (MouseCaptured)
			{
				// The corner grip falls into both this block and the next one, so it resizes
				// height and width in the same move.
				if (Action == eMouseAction.BottomSizing || Action == eMouseAction.BothSizing)
				{
					Shape shape = (Shape)CaptureBox;
					shape.SetBottom(pt.Y);
					MouseDownX = shape.XCoord;
					MouseDownY = shape.YCoord;
					CalculateExtents();
					this.DiagramPanel.Invalidate();
				}
			}
			if (MouseCaptured)
			{
				if ((Action == eMouseAction.SideSizing || Action == eMouseAction.BothSizing))
				{
					Shape shape = (Shape)CaptureBox;
					shape.SetRight(pt.X);
					MouseDownX = shape.XCoord;
					MouseDownY = shape.YCoord;
					CalculateExtents();
					this.DiagramPanel.Invalidate();
					return;
				}
			}
			// The press only becomes a link gesture once the mouse has moved at least the system
			// drag distance from the press point, so a plain click in a box body does not start
			// one.
			if (MouseCaptured && Action == eMouseAction.Adding)
			{
				int absDX = System.Math.Abs(pt.X - OffsetX);
				int absDY = System.Math.Abs(pt.Y - OffsetY);
				if (absDX >= SystemInformation.DragSize.Width || absDY >= SystemInformation.DragSize.Height )
				{
					Action = eMouseAction.RubberBand;
				}
			}
			else if (Action == eMouseAction.RubberBand)
			{
				// The line is drawn in screen coordinates by XOR; drawing the previous line again
				// erases it before the new one is drawn.
				Point ptPictPB1 = DiagramPanel.PointToScreen(new Point(MouseDownX, MouseDownY)); 
				
				if (LineShowing)
					ControlPaint.DrawReversibleLine(ptPictPB1, LineShowingPosition, SystemColors.Control); 
				ControlPaint.DrawReversibleLine(ptPictPB1, Cursor.Position, SystemColors.Control); 
				LineShowingPosition = Cursor.Position; 
				LineShowing = true; 
			}
			else
			{
				DiagramBox box = FindBoxAtPoint(List.Boxes, pt);
				if (box != null)
				{
					if (box.SetCursor(this, pt.X, pt.Y)) return;
				}
				this.Cursor = Cursors.Default;
			}

		}

		/// <summary>
		/// Depth-first search: a box is tested before its children, and the first hit in hashtable
		/// order wins.
		/// </summary>
		private DiagramBox FindBoxAtPoint(Hashtable boxes, Point pt)
		{
			DiagramBox.eHitTestResult result = DiagramBox.eHitTestResult.None;
			foreach (DiagramBox curBox in boxes.Values)
			{
				result = curBox.HitTest(pt.X, pt.Y);
				if (result != DiagramBox.eHitTestResult.None)
				{
					return curBox;
				}

				DiagramBox childBox = FindBoxAtPoint(curBox.Children, pt);
				if (childBox != null)
					return childBox;
			}
			return null;
		}

		private Shape FindShapeAtPoint(Point pt)
		{
			Shape.eHitTestResult result = Shape.eHitTestResult.None;
			foreach (Shape curShape in List.Shapes.Values)
			{
				result = curShape.HitTest(pt.X, pt.Y);
				if (result != Shape.eHitTestResult.None)
				{
					return curShape;
				}
			}
			return null;
		}

		/// <summary>
		/// Tests each drawable relationship with a 3-pixel pen, so a click counts when it lands on
		/// that stroke around the line.
		/// </summary>
		private Relationship FindRelAtPoint(Point pt)
		{
			Graphics gx = this.CreateGraphics();
			Pen pen = new Pen(Color.Black, 3);
            foreach (Relationship curRel in List.Relationships.Values)
			{
				DiagramBox box1 = (DiagramBox)List.Boxes[curRel.Box1ID];
				if (box1 != null)
				{
					DiagramBox box2 = (DiagramBox)List.Boxes[curRel.Box2ID];
					if (box2 != null)
					{
						Point pt1 = CenterPoint(box1.MainArea);
						Point pt2 = CenterPoint(box2.MainArea);
						if (TwoBoxes.HitTest(pt1, pt2, pt.X, pt.Y, gx, pen))
						{
							pen.Dispose();
							gx.Dispose();
							return curRel;
						}
					}
				}
			}
			pen.Dispose();
			gx.Dispose();
			return null;
		}

		/// <summary>
		/// When the selection changes and the connection asks for it, the selected box or shape
		/// path is passed to the context manager so other parts bound to that context can follow
		/// the selection. The panel is repainted to show the highlight.
		/// </summary>
		void Select(object obj)
		{
			object old = Selection;
			if (old != obj)
			{
				if (obj is DiagramBox && BoxQuery.Connection.SetContextFromSelection)
				{
					ContextManager cm = queryHost.Resolve(this.BoxQuery.Connection.ContextMgr) as ContextManager;
					cm.UpdateContext(BoxQuery.SourceSession, BoxQuery.Connection.CType, ((DiagramBox)obj).Path.ToString());
				}

				if (obj is Shape && ShapeQuery.Connection.SetContextFromSelection)
				{
					ContextManager cm = queryHost.Resolve(this.BoxQuery.Connection.ContextMgr) as ContextManager;
					cm.UpdateContext(ShapeQuery.SourceSession, ShapeQuery.Connection.CType, ((Shape)obj).Path.ToString());
				}
			}

			Selection = obj;
			this.DiagramPanel.Invalidate();
		}

		/// <summary>
		/// Order of precedence: a box sets up a drag or link capture, a relationship under the
		/// point then takes the selection, otherwise the captured box is selected, and only with no
		/// box selected are shapes tried. When shapes overlap, the last hit in iteration order
		/// becomes the captured one.
		/// </summary>
		private void DiagramCtl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (List == null) return;
			Point pt = CorrectPoint(e.X, e.Y);
			if (MouseCaptured) return;

			// Stored before the scroll correction, because the rubber band later converts this
			// point from panel client to screen coordinates.
			MouseDownX = e.X;
			MouseDownY = e.Y;

			DiagramBox.eHitTestResult result = DiagramBox.eHitTestResult.None;

			DiagramBox box = FindBoxAtPoint(List.Boxes, pt);
			Select(null);
			if (box != null)
			{
				result = box.HitTest(pt.X, pt.Y);
				if (result != DiagramBox.eHitTestResult.None)
				{
					if (result == DiagramBox.eHitTestResult.CaptionArea)
					{
						SetCaptionAreaCaptureBox(box, pt);
					}
					else if (result == DiagramBox.eHitTestResult.MainArea)
					{
						SetMainAreaCapture(box, pt);
					}
				}
			}

			Relationship rel = FindRelAtPoint(pt);
			if (rel != null)
			{
				Select(rel);
				return;
			}

			Select(CaptureBox);

			if (Selection == null)
			{
				foreach(Shape shape in List.Shapes.Values)
				{
					Shape.eHitTestResult result2 = shape.HitTest(pt.X, pt.Y);
					if (result2 != Shape.eHitTestResult.None)
					{
						SetCaptionAreaCaptureShape(shape, pt);
					}
				}
				Select(CaptureBox);
			}
		}

		/// <summary>
		/// The grab offset is taken from the caption origin, which matches XCoord and YCoord, so
		/// the drag delta formula in MouseMove starts at zero.
		/// </summary>
		private void SetCaptionAreaCaptureBox(DiagramBox box, Point pt)
		{
			CaptureBox = box;
				Action = eMouseAction.Dragging;
			
			this.DiagramPanel.Capture = true;
			MouseCaptured = true;

			OffsetX = pt.X - box.CaptionArea.X;
			OffsetY = pt.Y - box.CaptionArea.Y;

			MouseDownX = box.XCoord;
			MouseDownY = box.YCoord;
		}

		/// <summary>
		/// Picks the action from the grip that was hit, then captures the mouse; grip actions read
		/// the mouse position directly, while a drag uses the offset from the shape's origin.
		/// </summary>
		private void SetCaptionAreaCaptureShape(Shape box, Point pt)
		{
			CaptureBox = box;
			Shape.eHitTestResult result = box.HitTest(pt.X, pt.Y);
			if (result == Shape.eHitTestResult.BottomGrip)
			{
				Action = eMouseAction.BottomSizing;
			}
			else if (result == Shape.eHitTestResult.BothGrid)
			{
				Action = eMouseAction.BothSizing;
			}
			else if (result == Shape.eHitTestResult.SideGrip)
			{
				Action = eMouseAction.SideSizing;
			}
			else
			{
				Action = eMouseAction.Dragging;
			}
			
			this.DiagramPanel.Capture = true;
			MouseCaptured = true;
			OffsetX = pt.X - box.MainArea.X;
			if (Action == eMouseAction.BottomSizing) OffsetX += box.MainArea.Width;
			OffsetY = pt.Y - box.MainArea.Y;

			MouseDownX = box.XCoord;
			MouseDownY = box.YCoord;
		}

		/// <summary>
		/// Records the press point so MouseMove can measure the drag distance before a link gesture
		/// starts.
		/// </summary>
		private void SetMainAreaCapture(DiagramBox box, Point pt)
		{
			CaptureBox = box;
			Action = eMouseAction.Adding;
			this.DiagramPanel.Capture = true;
			MouseCaptured = true;
			OffsetX = pt.X;
			OffsetY = pt.Y;
		}

		/// <summary>
		/// Releasing a rubber band over empty space creates a new box: in a hierarchical diagram as
		/// a child of the box the gesture started from, in a relational one as a top-level box
		/// linked to it. Releasing over a box links the two in a relational diagram and does
		/// nothing in a hierarchical one.
		/// </summary>
		private void DiagramCtl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Focus();
			if (MouseCaptured)
			{
				if (Action == eMouseAction.RubberBand)
				{
					Point pt = new Point(e.X, e.Y);
					pt = CorrectPoint(pt.X, pt.Y);
					DiagramBox obj = this.FindBoxAtPoint(List.Boxes, pt);
					if (obj == null)
					{
						Graphics gx = DiagramPanel.CreateGraphics();
						if (DiagramType == DiagramTypes.Hierarchical)
							obj = List.AddBox((DiagramBox)CaptureBox, pt.X, pt.Y, "(untitled)", SystemColors.Window, gx, this.Font);
						else
						{
							obj = List.AddBox(null, pt.X, pt.Y, "(untitled)", SystemColors.Window, gx, this.Font);
							List.AddRel(CaptureBox as DiagramBox, obj);
						}
						gx.Dispose();
					}
					else
					{
						Graphics gx = DiagramPanel.CreateGraphics();
						if (this.DiagramType == DiagramTypes.Relational)
							List.AddRel(CaptureBox as DiagramBox, obj);
						gx.Dispose();
					}
					DiagramPanel.Capture = false;
					MouseCaptured = false;
					CaptureBox = null;
					Action = eMouseAction.None;
					DiagramPanel.Invalidate();
				}
				else
				{
					DiagramPanel.Capture = false;
					MouseCaptured = false;
					CaptureBox = null;
					Action = eMouseAction.None;
					DiagramPanel.Invalidate();
				}
			}
			else
			{
				// Without a capture, a click in one of the insert modes creates the item at the
				// cursor and drops back to Select mode, so each toolbar press inserts one item.
				if (CursorMode == CursorModeType.NewItem)
				{
					NewItem();
					CursorMode = CursorModeType.Select;
					UpdateToolbar();
				}

				if (CursorMode == CursorModeType.NewShape)
				{
					NewShape();
					CursorMode = CursorModeType.Select;
					UpdateToolbar();
				}

			}
			// Resets the rubber band state so the next one does not try to erase a line that is
			// already gone.
			LineShowing = false;

		}

		public enum DiagramTypes
		{
			Hierarchical,
			Relational
		}

		public DiagramTypes DiagramType = DiagramTypes.Hierarchical;

		public const string Untitled = "(untitled)";

		private void DiagramCtl_DoubleClick(object sender, System.EventArgs e)
		{
			object box = CaptureBox;
		}

		/// <summary>
		/// Writes back each dirty box at any depth and clears its flag.
		/// </summary>
		private void CheckDirtyBoxes(Hashtable boxes)
		{
			foreach (DiagramBox curBox in boxes.Values)
			{
				if (curBox.Dirty)
				{
					List.BoxUpdated(curBox);
					curBox.Dirty = false;
				}
				CheckDirtyBoxes(curBox.Children);
			}
		}
		private object Selection;
		/// <summary>
		/// The new top-level box is placed at the cursor position in panel client coordinates.
		/// </summary>
		private void NewItem()
		{
			Point pt = System.Windows.Forms.Cursor.Position;
			pt = DiagramPanel.PointToClient(pt);
			Graphics gx = this.DiagramPanel.CreateGraphics();
			DiagramBox box = List.AddBox(null, pt.X, pt.Y, "(untitled)", System.Drawing.Color.White, gx, this.Font);
			gx.Dispose();
			this.DiagramPanel.Invalidate();
		}

		private void mnuNewItem_Click(object sender, System.EventArgs e)
		{
			NewItem();
		}

		private void DiagramCtl_Resize(object sender, System.EventArgs e)
		{
			CalculateExtents();		
		}

		/// <summary>
		/// After confirmation the delete request goes out for whichever kind of object is selected
		/// and the selection is cleared; the object stays in its table until the delete event
		/// arrives.
		/// </summary>
		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			if (Selection != null)
			{
				if (MessageBox.Show(this, "Delete this item?", "Confirm Delete", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
				{
					if (Selection is DiagramBox)
						List.DeleteBox((DiagramBox)Selection);
					if (Selection is Shape)
						List.DeleteShape((Shape)Selection);
					if (Selection is Relationship)
						List.DeleteRel((Relationship)Selection);
					Select(null);
				}
			}
			else
				MessageBox.Show(this, "There is no selection to delete", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
		}

		private void DiagramCtl_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// The Delete key runs the same confirm-and-delete path as the menu.
		/// </summary>
		private void DiagramCtl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				mnuDelete_Click(this, null);
			}
		}

		/// <summary>
		/// New annotations are 100 by 100, white with black text, at the cursor.
		/// </summary>
		private void NewShape()
		{
			Point pt = System.Windows.Forms.Cursor.Position;
			pt = DiagramPanel.PointToClient(pt);
			Graphics gx = this.DiagramPanel.CreateGraphics();
			Shape shape = List.AddShape(pt.X, pt.Y, 100, 100, "(untitled)", System.Drawing.Color.White, System.Drawing.Color.Black, gx, this.Font);
			gx.Dispose();
			this.DiagramPanel.Invalidate();
		}

		private void mnuAddShape_Click(object sender, System.EventArgs e)
		{
			NewShape();
		}

		/// <summary>
		/// The image is sized to the scrollable extent and starts fully transparent. The selection
		/// is cleared first so no highlight appears in the exported picture.
		/// </summary>
		private void mnuExportPic_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.AddExtension = true;
			sfd.Title = "Export picture...";
			sfd.Filter = "PNG files (*.png)|*.png|All files (*.*)|*.*";
			sfd.OverwritePrompt = true;
			sfd.ValidateNames = true;
			if (sfd.ShowDialog(this) != System.Windows.Forms.DialogResult.Cancel)
			{
				Image img = new Bitmap(this.DiagramPanel.AutoScrollMinSize.Width, DiagramPanel.AutoScrollMinSize.Height);
				Graphics gx = Graphics.FromImage(img);
				SolidBrush background = new SolidBrush(Color.FromArgb(0, Color.White));
				gx.FillRectangle(background, 0,0, img.Width, img.Height);
				background.Dispose();
				Select(null);
				PaintDiagram(gx);
				gx.Dispose();
				
				img.Save(sfd.FileName, ImageFormat.Png);
				img.Dispose();
			}

		}

		/// <summary>
		/// A delete event carries only the path, so the key is read from the predicate of its last
		/// step.
		/// </summary>
		private void HandleShapeDelete(CPathExpression path)
		{
			object val = path.Path[path.Path.Length - 1].Predicate.GetValue(ShapeFields.KeyField);
			List.Shapes.Remove(val.ToString());
			this.DiagramPanel.Invalidate();
		}

		private void HandleRelDelete(CPathExpression path)
		{
			object val = path.Path[path.Path.Length - 1].Predicate.GetValue(RelFields.KeyField);
			List.Relationships.Remove(val.ToString());
			this.DiagramPanel.Invalidate();
		}

		/// <summary>
		/// For an insert the key comes from the record; for an update it comes from the event path.
		/// Items without a key are not applied and show the error label instead.
		/// </summary>
		private void HandleShapeUpdate(bool insertUpdate, CPathExpression path, object datasource)
		{
			XmlSequence internalCollection = new XmlSequence(false);
			if (datasource is IDataSourceNode)
				internalCollection.Add(datasource);
			else 
				internalCollection = new XmlSequence(datasource as ICollection);

			IDataSourceNode workingValue;

			foreach (IDataSourceNode item in internalCollection)
			{
				workingValue = item;

				object key = ((IDataSource)workingValue).GetChildData(ShapeFields.KeyField);
				if (!insertUpdate)
				{
					key = path.Path[path.Path.Length - 1].Predicate.GetValue(ShapeFields.KeyField);
				}
				if (key != null)
				{
					if (List.Shapes.Contains(key))
					{
						insertUpdate = false; //if we are here, then we may have lost our event sync, so lets be safe
					}
					List.ShapeDataUpdated(path, workingValue);
				}
				else
				{
					ErrorLabel.Text = "Received invalid update, no key field in data";
					ErrorLabel.Visible = true;
				}
			}
		}

		private void HandleRelUpdate(bool insertUpdate, CPathExpression path, object datasource)
		{
			XmlSequence internalCollection = new XmlSequence(false);
			if (datasource is IDataSourceNode)
				internalCollection.Add(datasource);
			else 
				internalCollection = new XmlSequence(datasource as ICollection);

			IDataSourceNode workingValue;

			foreach (IDataSourceNode item in internalCollection)
			{
				workingValue = item;

				object key = ((IDataSource)workingValue).GetChildData(RelFields.KeyField);
				if (!insertUpdate)
				{
					key = path.Path[path.Path.Length - 1].Predicate.GetValue(RelFields.KeyField);
				}
				if (key != null)
				{
					if (List.Relationships.Contains(key))
					{
						insertUpdate = false; //if we are here, then we may have lost our event sync, so lets be safe
					}
					List.RelDataUpdated(path, workingValue);
				}
				else
				{
					ErrorLabel.Text = "Received invalid update, no key field in data";
					ErrorLabel.Visible = true;
				}
			}
		}

		/// <summary>
		/// Returns when there is no data or the box query has no expanded path. A null path, as
		/// passed by RestartBoxQuery, falls back to the box query's expanded path, which then
		/// serves as the parent path for every box in the result.
		/// </summary>
		internal void HandleBoxUpdate(bool insertUpdate, CPathExpression path, object datasource)
		{
			if (datasource == null)
				return;
			if (this.BoxQuery.ExpandedPath == null)
				//maybe we weren't really looking for boxes
				return;

			if (path == null)
				path = CPathExpression.Compile(this.BoxQuery.ExpandedPath);
			XmlSequence internalCollection = new XmlSequence(false);
			if (datasource is IDataSourceNode)
				internalCollection.Add(datasource);
			else 
				internalCollection = new XmlSequence(datasource as ICollection);

			IDataSourceNode workingValue;

			foreach (IDataSourceNode item in internalCollection)
			{
				workingValue = item;

				object key = ((IDataSource)workingValue).GetChildData(BoxFields.KeyField);
				// Updates take the key from the path predicate rather than the record, because an
				// updated record may not contain its key.
				if (!insertUpdate)
				{
					key = path.Path[path.Path.Length - 1].Predicate.GetValue(BoxFields.KeyField);
				}
				if (key != null)
				{
					if (List.Boxes.Contains(key))
					{
						insertUpdate = false; //if we are here, then we may have lost our event sync, so lets be safe
					}
					List.BoxDataUpdated(path, workingValue);
				}
				else
				{
					ErrorLabel.Text = "Received invalid update, no key field in data";
					ErrorLabel.Visible = true;
				}
			}
		}

		DataAdapter List;

		/// <summary>
		/// Closes the previous view before starting again, and loads the initial result as inserts.
		/// A start failure is shown in the error label rather than thrown.
		/// </summary>
		private void RestartShapeQuery()
		{
			ShapeQuery.CloseQueryView(queryHost);
			if (ShapeQuery.Initialized)
			{
				try
				{
					IDataSource data = ShapeQuery.Start(queryHost) as IDataSource;
					HandleShapeUpdate(true, CPathExpression.Compile(ShapeQuery.Connection.Path), data);
				}
				catch (Exception ex)
				{
					ErrorLabel.Text = "Error initializing: "+ ex.Message;
					ErrorLabel.Visible = true;
				}
			}
		}

		/// <summary>
		/// Passes a null path so HandleBoxUpdate uses the box query's expanded path.
		/// </summary>
		private void RestartBoxQuery()
		{
			BoxQuery.CloseQueryView(queryHost);
			if (BoxQuery.Initialized)
			{
				try
				{
					HandleBoxUpdate(true, null, BoxQuery.Start(queryHost) );
				}
				catch (Exception ex)
				{
					ErrorLabel.Text = "Error initializing: "+ ex.Message;
					ErrorLabel.Visible = true;
				}
			}
		}
		private void RestartRelQuery()
		{
			RelationQuery.CloseQueryView(queryHost);
			if (RelationQuery.Initialized)
			{
				try
				{
					IDataSource data = RelationQuery.Start(queryHost) as IDataSource;
					HandleRelUpdate(true, CPathExpression.Compile(RelationQuery.ExpandedPath), data);
				}
				catch (Exception ex)
				{
					ErrorLabel.Text = "Error initializing: "+ ex.Message;
					ErrorLabel.Visible = true;
				}
			}
		}
		private void RestartQuery()
		{
			// The error label is cleared once for the three queries, so an error from one stays
			// shown while the next one restarts. Boxes are loaded before shapes. The relation
			// query is only restarted in a relational diagram.
			ErrorLabel.Visible = false;
			RestartBoxQuery();
			RestartShapeQuery();
			if (DiagramType == DiagramTypes.Relational)
			{
				RestartRelQuery();
			}
		}

		/// <summary>
		/// The host is stored and the adapter created before events are wired and queries started,
		/// because every change handler and the first load need both.
		/// </summary>
		public void OnLoadComplete(IQueryEngineHost ws)
		{
			queryHost = ws;
			List = new DataAdapter(this);
			this.ShapeQuery.ChangeEvent+=new QueryClient.ChangeEventHandler(ShapeQuery_ChangeEvent);
			this.BoxQuery.ChangeEvent += new QueryClient.ChangeEventHandler(BoxQuery_ChangeEvent);
			this.RelationQuery.ChangeEvent += new QueryClient.ChangeEventHandler(RelationQuery_ChangeEvent);
			RestartQuery();
		}

		/// <summary>
		/// The picture lookup comes from the host's services and is used for menu and toolbar
		/// images.
		/// </summary>
		public void FinishedSetup(IServiceProvider host)
		{
			PicLookup = (ImageLookup)host.GetService(typeof(ImageLookup));
		}

		public void RestartOnPropertyChange(object tag)
		{
			if (tag.ToString() == "Query")
			{
				RestartQuery();
			}
		}

		
		/// <summary>
		/// The handlers for the three queries follow one pattern: clear data empties the matching
		/// table, a stage change hides the error label and restarts that query, inserts and updates
		/// are applied with the insert flag, and deletes remove by key.
		/// </summary>
		private void ShapeQuery_ChangeEvent(object sender, ZenriNex.QueryClient.ChangeEventArgs args)
		{
			if (args.Type == ChangeType.ClearData)
			{
				List.Shapes.Clear();
				this.DiagramPanel.Invalidate();
			}

			if (args.Type == ChangeType.QueryStageChange)
			{
				ErrorLabel.Visible = false;
				RestartShapeQuery();
			}

			if (args.Type == ChangeType.DataInsert || args.Type == ChangeType.DataUpdate)
			{
				HandleShapeUpdate(args.Type == ChangeType.DataInsert, args.CompiledPath, args.Value);
			}

			if (args.Type == ChangeType.DataDelete)
			{
				HandleShapeDelete(args.CompiledPath);
			}
		}

		/// <summary>
		/// The key from the last path step is used in string form to remove the top-level box.
		/// </summary>
		private void HandleBoxDelete(CPathExpression path)
		{
			object val = null;
			CPathItem item = path.Path[path.Path.Length - 1];
			val = item.Predicate.GetValue(BoxFields.KeyField);
			List.Boxes.Remove(val.ToString());
			DiagramPanel.Invalidate();
		}

		private void BoxQuery_ChangeEvent(object sender, ZenriNex.QueryClient.ChangeEventArgs args)
		{
			if (args.Type == ChangeType.ClearData)
			{
				List.Boxes.Clear();
				this.DiagramPanel.Invalidate();
			}

			if (args.Type == ChangeType.QueryStageChange)
			{
				ErrorLabel.Visible = false;
				RestartBoxQuery();
			}

			if (args.Type == ChangeType.DataInsert || args.Type == ChangeType.DataUpdate)
			{
				HandleBoxUpdate(args.Type == ChangeType.DataInsert, args.CompiledPath, args.Value);
			}

			if (args.Type == ChangeType.DataDelete)
			{
				HandleBoxDelete(args.CompiledPath);
			}
		}

		#region ICeliumClient Members

		/// <summary>
		/// Builds a schema for shape records using the same column names as the
		/// ShapeFieldTranslation defaults; the tag is not used.
		/// </summary>
		public ZenriNex.Schema.ComplexType ShapeSchemaProvider(object tag)
		{
			Schema.ComplexType ret = Schema.CreateSimpleSchema("Shape", "Title", typeof(string), "XCoord", typeof(int), "YCoord", typeof(int), "Width", typeof(int), "Height", typeof(int), "ForeColor", typeof(string), "BackColor", typeof(string), "ID", typeof(string)).Root as Schema.ComplexType;
			return ret;
		}

		#endregion

		/// <summary>
		/// Select is the normal pointer mode; the other two make the next click insert a box or an
		/// annotation.
		/// </summary>
		private enum CursorModeType 
		{
			Select,
			NewItem,
			NewShape
		}

		private CursorModeType CursorMode;

		/// <summary>
		/// The three toolbar handlers only switch the cursor mode and refresh the toolbar; the
		/// insert itself happens on the next mouse up.
		/// </summary>
		private void tbNewItem_Click(object sender, System.EventArgs e)
		{
			CursorMode = CursorModeType.NewItem;
			UpdateToolbar();
		}

		private void tbSelect_Click(object sender, System.EventArgs e)
		{
			CursorMode = CursorModeType.Select;
			UpdateToolbar();
		}

		private void tbNewShape_Click(object sender, System.EventArgs e)
		{
			CursorMode = CursorModeType.NewShape;
			UpdateToolbar();
		}

		private void tbDelete_Click(object sender, System.EventArgs e)
		{
			mnuDelete_Click(null, null);
		}

		private void RelationQuery_ChangeEvent(object sender, ZenriNex.QueryClient.ChangeEventArgs args)
		{
			if (args.Type == ChangeType.ClearData)
			{
				List.Relationships.Clear();
				this.DiagramPanel.Invalidate();
			}

			if (args.Type == ChangeType.QueryStageChange)
			{
				ErrorLabel.Visible = false;
				RestartRelQuery();
			}

			if (args.Type == ChangeType.DataInsert || args.Type == ChangeType.DataUpdate)
			{
				HandleRelUpdate(args.Type == ChangeType.DataInsert, args.CompiledPath, args.Value);
			}

			if (args.Type == ChangeType.DataDelete)
			{
				HandleRelDelete(args.CompiledPath);
			}
		}

        /// <summary>
        /// The getter always returns null and the setter ignores its value.
        /// </summary>
        public object UserSettings
        {
            get { return null; }
            set { }
        }
	}
}
