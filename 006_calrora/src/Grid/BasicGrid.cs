/*
 * A WinForms user control that shows the rows of a DataView through a DisplayManager and hands
 * most of its work to that manager: hit testing, selection, scrolling and painting. A subclass
 * builds the manager in InitGrid. Selection and drag handlers dereference it, so InitGrid must run
 * first; only mouse-down, paint, RecreateAllRows and SelectNextNewRecord check for null. Once a
 * pressed mouse moves past the system drag size, the selected row is dragged, and a completed move
 * raises IconMove with the dragged and target rows. Dragged data that holds no DisplayRow is
 * passed to the UnknownDragOver and UnknownDrop subscribers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Radeo.Utilities;
using calrora.Grid.Cells;

namespace calrora.Grid
{
    /// <summary>
    /// Summary description for BasicGrid.
    /// </summary>
    public class BasicGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Dispose releases these designer components only when the field is non-null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set by InitGrid to the layout direction it was given; when true, DisplayRow places each
        /// row to the right (or left) of the previous one instead of below it.
        /// </summary>
        public bool HorizVert = false;
        /// <summary>
        /// When true, PaintGrid draws a one-pixel frame over the painted rows.
        /// </summary>
        [DesignOnly(true)] public bool Border = true;
        /// <summary>
        /// Set on mouse down and cleared on mouse up or once a drag starts; MouseMove only checks
        /// for a drag while it is set.
        /// </summary>
        private bool MouseStatusDown = false;
        /// <summary>
        /// Client-space press point that MouseMove measures movement from, and where the
        /// right-click context menu is shown.
        /// </summary>
        private Point MouseDownPos;
        /// <summary>
        /// Raised after a drag started by this grid ends with an effect other than None while a row
        /// was under the pointer.
        /// </summary>
        public event IconMoveHandler IconMove;
        /// <summary>
        /// Raised for dropped data with no DisplayRow in it, after Effect has already been set to
        /// None, so a handler may change it.
        /// </summary>
        public event UnknownDropEventHandler UnknownDrop;
        public event UnknownDropEventHandler UnknownDragOver;

        /// <summary>
        /// The sorted view built by InitGrid; the same view is handed to the DisplayManager.
        /// </summary>
        public DataView DataSource = null;
        /// <summary>
        /// Null until InitGrid runs; each InitGrid call replaces it with a new manager.
        /// </summary>
        protected DisplayManager DisplayMgr = null;

        /// <summary>
        /// Uses empty strings for the image group and item.
        /// </summary>
        public BasicCell AddCell(string caption, string fieldName, BasicRenderer renderer, int width) { return AddCell(caption, "", "", fieldName, renderer, width); }
        /// <summary>
        /// Builds a cell that formats the single field fieldName with a BasicFormatter; the cell is
        /// only returned, and the caller must attach it to a row.
        /// </summary>
        public BasicCell AddCell(string caption, string imageGroup, string imageItem, string fieldName, BasicRenderer renderer, int width)
        {
            BasicCell cell = new BasicCell();
            cell.Caption = caption;
            cell.Formatters.Add(new BasicFormatter(fieldName));
            cell.Renderer = renderer;
            cell.Width = width;
            cell.Look = null;
            cell.ImageGroup = imageGroup;
            cell.ImageItem = imageItem;
            return cell;
        }

        /// <summary>
        /// Passed to every DisplayManager that InitGrid creates; the constructor seeds its text
        /// brush, font and "?" text.
        /// </summary>
        public BasicLook DefaultStyle = new BasicLook();
        public BasicGrid()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Drop support is only switched on when the platform is not running in the server.
            if (!Platform.Instance.RunningInServer)
                this.AllowDrop = true;

            DefaultStyle.SetSetting(eBasicLookSettings.blsTextBrush, SystemBrushes.ActiveCaptionText);
            DefaultStyle.SetSetting(eBasicLookSettings.blsFont, this.Font);
            DefaultStyle.SetSetting(eBasicLookSettings.blsText, "?");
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "BasicGrid";
            this.Size = new System.Drawing.Size(364, 206);
            this.Load += new System.EventHandler(this.BasicGrid_Load);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.BasicGrid_DragEnter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BasicGrid_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintGrid);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.BasicGrid_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.BasicGrid_DragOver);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BasicGrid_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BasicGrid_MouseDown);

        }
        #endregion

        /// <summary>
        /// Wraps dt in a new DataView sorted by sortField, using DataView.Sort syntax such as "Name
        /// DESC", then replaces DisplayMgr and subscribes constructRow to the new manager's
        /// ConstructRow event.
        /// </summary>
        protected void InitGrid(DataTable dt, DisplayManager.RowEventHandler constructRow, string sortField, bool horizVert, bool backwards)
        {
            DataView dv = new DataView(dt);
            dv.Sort = sortField;
            DataSource = dv;
            bool selectNextNewRecord = false;

            // Carries a pending SelectNextNewRecord request from the old manager to the new one,
            // so re-initialising does not drop it.
            if (DisplayMgr != null)
                selectNextNewRecord = DisplayMgr.SelectNextNewRecord;
            DisplayMgr = new DisplayManager(dv, this, horizVert, Font, DefaultStyle);
            DisplayMgr.SelectNextNewRecord = selectNextNewRecord;
            DisplayMgr.Backwards = backwards;
            DisplayMgr.ConstructRow += constructRow;
            HorizVert = horizVert;
        }
 
        /// <summary>
        /// Selects row 0 of Table.Table.Rows when Table is not empty; it throws if InitGrid has not
        /// run.
        /// </summary>
        public void SelectFirstRow()
        {
            if (DisplayMgr.Table.Count > 0)
                DisplayMgr.SelectRow(DisplayMgr.Table.Table.Rows[0]);
        }

        public void ClearSelection()
        {
            // Null tells the manager to select no row.
            DisplayMgr.SelectRow(null);
        }

        public void SelectWhenAvailable(string column, object val)
        {
            // Stores the column/value pair on the manager and then runs one search right away, so
            // a row already present is selected now.
            DisplayMgr.SelectWhenAvailable = new DisplayManager.SearchItem(column, val);
            DisplayMgr.SearchForSelectWhenAvailable();
        }

        /// <summary>
        /// Before InitGrid this reads false, and any value set is discarded.
        /// </summary>
        public bool SelectNextNewRecord
        {
            get
            {
                if (DisplayMgr == null) 
                    return false;

                return DisplayMgr.SelectNextNewRecord;
            }
            set
            {
                if (DisplayMgr == null) 
                    return;

                DisplayMgr.SelectNextNewRecord = value;
            }
        }

        protected void RecreateAllRows()
        {
            // Rebuilds the rows using the control's current size; does nothing before InitGrid.
            if (DisplayMgr != null)
                DisplayMgr.RecreateAllRows(Width, Height);
        }

        private void PaintGrid(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (DisplayMgr != null)
            {
                // The scroll bar is checked before the rows are painted, and the border is drawn
                // last so it sits on top of the rows.
                DisplayMgr.CheckScrollBar();
                DisplayMgr.PaintRow(e.Graphics);

                if (this.Border)
                    e.Graphics.DrawRectangle(SystemPens.WindowText, 0, 0, Width-1, Height-1);
            }
        }

        private void BasicGrid_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Takes screen coordinates, converts them to client space and returns the DataRow of the
        /// row under that point, or null when no row is there.
        /// </summary>
        public DataRow DragDropHitTest(int x, int y)
        {
            Point p = new Point(x,y);
            p = this.PointToClient(p);
            
            DisplayCell dc;
            DisplayRow dr;
            DisplayMgr.HitTest(p, out dc, out dr);
            if (dr == null)
                return null;
            else            
                return dr.RowSource;
        }

        /// <summary>
        /// TopBottom copies DragOverTopBottom, which DragOver sets to true only while the pointer
        /// is over the upper half of the first displayed row.
        /// </summary>
        public class IconMoveArgs
        {
            public DataRow RowDragged;
            public DataRow RowDroppedOn;
            public bool TopBottom;

            public IconMoveArgs(DataRow rowDragged, DataRow rowDroppedOn, bool topBottom)
            {
                RowDragged = rowDragged;
                RowDroppedOn = rowDroppedOn;
                TopBottom = topBottom;
            }
        }
        public delegate void IconMoveHandler(object sender, IconMoveArgs e);

        public delegate void UnknownDropEventHandler(object sender, DragEventArgs args);

        #region Mouse Tracking
        private void BasicGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (DisplayMgr == null)
                return;
        
            MouseStatusDown = true;
            MouseDownPos = new Point(e.X, e.Y);

            DisplayCell dc;
            DisplayRow dr;
            // An unselected row under the press point is selected before anything else, so a
            // right-click context menu acts on the clicked row.
            DisplayMgr.HitTest(new Point(e.X, e.Y), out dc, out dr);

            if (dr != null)
            {
                if (!dr.Selected)
                    DisplayMgr.SelectRow(dr.RowSource);
            }

            if ((e.Button == MouseButtons.Right) && (ContextMenu != null))
            {
                ContextMenu.Show(this, MouseDownPos);
            }

        }

        private void BasicGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseStatusDown = false;
        }

        private void BasicGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (MouseStatusDown)
            {
                Point p = new Point(e.X, e.Y);
                // Only positive movement is compared against the drag size. With a DragSize of 4x4
                // and a press at (10,10), moving to (15,10) starts a drag, while moving to (3,10)
                // does not.
                if (((p.X - MouseDownPos.X) > SystemInformation.DragSize.Width) ||
                    ((p.Y - MouseDownPos.Y) > SystemInformation.DragSize.Height))
                {
                    // start drag
                    DisplayRow dr = DisplayMgr.GetSelectedRow();
                    if (dr != null)
                    {
                        DisplayMgr.InitiateDrag(dr);
                        // DoDragDrop blocks until the drop ends; meanwhile DragEnter and DragOver
                        // update DragOverRow and DragOverTopBottom, and the code below reads them.
                        DragDropEffects dde = DoDragDrop(dr, DragDropEffects.Move);
                        if ((dde != DragDropEffects.None) && (IconMove != null) && (DisplayMgr.DragOverRow != null))
                        {
                            IconMoveArgs args = new IconMoveArgs(DisplayMgr.DraggingRow.RowSource, DisplayMgr.DragOverRow.RowSource, DisplayMgr.DragOverTopBottom);
                            IconMove(this, args);
                        }
                        // Clears the dragging row, so DragEnter and DragOver stop forcing a Move
                        // effect.
                        DisplayMgr.InitiateDrag(null);
                    }
                    MouseStatusDown = false;
                    // Repaints so the drag-over indication drawn during the drag is cleared.
                    this.Invalidate();
                }
            }
        }

        private void BasicGrid_DragEnter(object sender, DragEventArgs e)
        {
            // A Move effect is only offered while this grid has a drag in progress.
            if (DisplayMgr.DraggingRow != null)
                e.Effect = DragDropEffects.Move;
        }

        private void BasicGrid_DragOver(object sender, DragEventArgs e)
        {
            if (DisplayMgr.DraggingRow != null)
                e.Effect = DragDropEffects.Move;

            // Foreign data is refused here, and subscribers may override that refusal.
            if ( e.Data.GetDataPresent(typeof(DisplayRow)) == false )
            {
                e.Effect = DragDropEffects.None;
                if (UnknownDragOver != null)
                    UnknownDragOver(this, e);
                return;
            }

            DisplayCell dc;
            DisplayRow dr;

            Point p = new Point(e.X, e.Y);
            // DragEventArgs gives screen coordinates, so they are converted before hit testing.
            p = this.PointToClient(p);
            DisplayMgr.HitTest(p, out dc, out dr);
            DisplayMgr.DragOverRow = dr;

            if (dr != null)
            {
                // Only the first displayed row distinguishes dropping above it. With a row height
                // of 40, a pointer at client y 15 gives 15 < 20, so the result is true; at y 25 it
                // is false.
                if (((DisplayRow)DisplayMgr.Rows[0]) == dr)
                    DisplayMgr.DragOverTopBottom = ((p.Y) < (dr.BoundingRect.Height/2));
                else
                    DisplayMgr.DragOverTopBottom = false;
                
                this.Invalidate();
            }
        }

        private void BasicGrid_DragDrop(object sender, DragEventArgs e)
        {
            // Drops of a DisplayRow need no work here, because MouseMove handles them after
            // DoDragDrop returns.
            if ( e.Data.GetDataPresent(typeof(DisplayRow)) == false )
            {
                    e.Effect = DragDropEffects.None;
                    if (UnknownDrop != null)
                        UnknownDrop(this, e);
                    return;
            }
      
        }
        #endregion
    }
}
