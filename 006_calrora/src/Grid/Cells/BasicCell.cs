namespace calrora.Grid.Cells
{
    using System;
    using System.Data;
    using System.Collections;
    using System.Drawing;

    [Serializable()]
    public class BasicCell
    {
        /// <summary>
        /// One look and one renderer are shared by every row of this column.
        /// </summary>
        public	BasicLook Look;	            // Placed here to avoid duplication in cells
        public	BasicRenderer Renderer;	    // Placed here to avoid duplication in cells
        public	ArrayList Formatters		= new ArrayList();
        [AppSharp.XAML.Mandatory] public	string ID	                = ""; //Unique id of the field
        public string Caption	            = "";	// Text to appear on the header cell
        public string ImageGroup		    = "";	    // Image list group, if any
        public string ImageItem			    = "";
        /// <summary>
        /// Not serialized, so it stays -1 after deserialization until the owner sets it again.
        /// </summary>
        [NonSerialized]			                public int Index            = -1;	    // Index of this in the root .Cells array
        public int ActualHeight;
        public int ActualLeft;			            // 0 based
        private int width                       = 50;	    // How wide this cell is
        public string Source;			            // Where data comes from

        public int Width 
        {
            get { return width; }
            set { width = value; }
        }

        public int GetActualLeft(DataRow row)
        {
            // A row's "_LeftOffset" shifts the cell right, except for tree cells, which always
            // keep the column's own left.
            if (row["_LeftOffset"] != System.DBNull.Value)
            {
                int aleft = (int)row["_LeftOffset"];
                if (Renderer is TreeLineRenderer) aleft = 0;
                return aleft + this.ActualLeft;
            }
            return this.ActualLeft;
        }

        public int GetActualWidth(DataRow row)
        {
            return Width;
        }

        public BasicCell Clone()
        {
            // Shallow copy: Look, Renderer and the Formatters list stay shared with the original.
            return (BasicCell)MemberwiseClone();
        }

        public override string ToString()
        {
            // Falls back to Source only when ID is null; an empty ID is returned as is.
            if (ID == null)
                return Source;
            return ID;
        }

    }

    public class BasicHeader
    {
        public ArrayList Cells = new ArrayList();
    }
}
