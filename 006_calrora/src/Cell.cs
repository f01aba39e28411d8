/*
 * Base type for items on a bar control. Public fields hold each item's position, state and flags.
 * Its virtual measure, draw, click, drop-down and resize hooks do nothing, or return default
 * results, until a subclass overrides them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace calrora
{
	public class Cell
	{
		public enum eState{Hover, Down, Normal, DropDown, DragDrop};

		public bool Draggable;
		public bool Resizable;
		public bool Checkable;
		public string ToolTipText;
		public DisplayBarCtl.eAlignment Alignment;
		public int XPos;
		public int YPos;
		public int LastDrawnWidth;
		public bool Checked;
		public bool DropDownable;
		public bool DroppedDown;
		public int DropDownXPos;
		public Control Owner;
		public string ID = "";
		public bool ShowToolTip = true;
		public int DropDownWidth = 16;

		public virtual void MeasureItem(Graphics gx, Font ft, Rectangle rc, DisplayBarCtl.eOrientation orient, bool sideLabel, ref int cx, ref int cy)
		{
			// Both sizes come back as -1 when a subclass does not measure the item.
			cx = -1;
			cy = -1;
		}

		public virtual void DrawItem(Graphics gx, Font ft, Rectangle rcOrig, Cell.eState state, DisplayBarCtl.eOrientation orient, bool sideLabel)
		{
		}

		public virtual void DoDropDown()
		{
		}

		public virtual void DoClick()
		{
		}

		public virtual bool SetNewSize(int newWidth)
		{
			// The base type turns down every resize by returning false.
			return false;
		}

		public virtual int GetSize()
		{
			return 0;
		}
	}
}
