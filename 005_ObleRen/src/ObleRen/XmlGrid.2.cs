/*
 * Holds the serializable grid settings and a label that paints one row of totals under a grid
 * header. The settings nest as layouts keyed by ID, each holding per-view configs keyed by
 * QueryViewID, each with column, row-formatter and sort choices. The totals row stores a header
 * and a value array. Setting either one repaints the row, and painting matches values to header
 * cells in order.
 */
using System;
using System.Collections;
using System.Windows;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting;
using GenParser;
using ControlLib;
using calrora;
using calrora.Grid;
using ZenriNex;
using XmlDbAdapter;
using Lucene.Net;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;

namespace ObleRen
{
    [Serializable]
    public class XmlGridSettings
    {
        public bool OverrideUpdateIndicator = false;
        public XmlGridUpdateIndicatorConfig UpdateIndicator = new XmlGridUpdateIndicatorConfig();

        [AppSharp.XAML.EditableHashtable(typeof(Layout), "ID")]
        public Hashtable Layouts = new Hashtable();
        public bool ConfirmDelete = true;
        public bool HideDefault = false;
        public bool DefaultFontBold = false;
        public string DefaultFontName = "Tahoma";
        public float DefaultFontSize = 8.5f;

        [Serializable]
        public class Layout
        {
            public string ID;

            [AppSharp.XAML.EditableHashtable(typeof(ConfigForView), "QueryViewID")]
            public Hashtable ConfigsByType = new Hashtable();

            [Serializable]
            public class ConfigForView
            {
                public string QueryViewID;
                public ZenriNex.SelectedColumn[] SelectedColumns = null;
                public RowFormatterSettings[] SelectedRowFormatters = null;
                public bool OverrideSort = false;
                public SortColumn[] SortSpec = new SortColumn[0];
                public bool ShowPreview = true;
                public bool QEEnabled = true;
                public bool HeaderEnabled = true;

                public class RowFormatterSettings
                {
                    public string ID;
                    public bool Enabled;
                    public Object FormatterSettings = null;
                    public string Description;

                    /// <summary>
                    /// Shows the Description when it is set, otherwise the ID.
                    /// </summary>
                    public override string ToString()
                    {
                        if (Description != null) return Description;
                        return this.ID;
                    }
                }
            }
        }
    }

    public class TotalsRowCtl : System.Windows.Forms.Label
    {
        TableGridHeader header = null;
        object[] vals = null;

        public void HeaderChanged(TableGridHeader header)
        {
            this.header = header;
            // Invalidate forces a repaint, so new column positions take effect at once.
            this.Invalidate();
        }

        public void UpdateData(object[] vals)
        {
            this.vals = vals;
            // The values are read in OnPaint as strings, one per header cell that has a non-empty
            // ID.
            this.Invalidate();
        }

        public TotalsRowCtl()
        {
            this.Text = "";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With no values nothing is drawn, not even the border lines. With values but no
            // header, only the top and bottom lines appear.
            if (this.vals == null) return;

            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 1, this.Width, 1);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, this.Height - 1, this.Width, this.Height - 1);

            if (this.header == null) return;

            int i = 0;
            int PADDING = 4;

            // Right cells are copied and reversed, so the walk goes left cells, then the center
            // cell, then the right cells in reverse of their stored order.
            ArrayList rc = new ArrayList(this.header.RightCells);
            rc.Reverse();
            foreach (object[] group in new object[] { this.header.LeftCells.ToArray(), 
                                                      new object[] { this.header.CenterCell }, 
                                                      rc.ToArray() })
            {
                foreach (calrora.Cell cell in group)
                {
                    // Cells with an empty ID take no value and do not advance the index. For
                    // example, with 3 values, left cells A and B (B's ID empty), center C and
                    // right cells [D,E], the walk is A, B, C, E, D. A gets vals[0], B is skipped,
                    // C gets vals[1], E gets vals[2], and D is skipped because the index has
                    // reached 3.
                    if (cell.ID == "") continue;
                    if (i >= this.vals.Length) continue;

                    string s = (string)this.vals[i];

                    int right = cell.XPos + cell.LastDrawnWidth;

                    e.Graphics.DrawString(s, Font, SystemBrushes.ControlText, cell.XPos + PADDING, 3, StringFormat.GenericDefault);
                    // The separator sits at the cell's last drawn right edge and is inset 5 pixels
                    // top and bottom.
                    e.Graphics.DrawLine(SystemPens.ControlDark, right, 5, right, this.Height - 5);

                    i++;
                }
            }        
        }
    }
}
