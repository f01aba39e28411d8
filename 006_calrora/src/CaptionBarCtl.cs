/*
 * Builds and draws a pane's title bar out of cells held by DisplayBarCtl. Init clears any earlier
 * cells, then adds a centered caption cell and, if asked for, close and float buttons, each with a
 * tooltip. CaptionCell sizes itself to its text plus an optional image, and draws the text on one
 * line, trimmed with an ellipsis. ButtonCell is a fixed 14 by 12 cell that draws a small glyph,
 * with a filled background on hover or press. Both cells take their color from the bar's ForeColor
 * through Owner, and the Add methods set Owner for that.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calrora
{
	/// <summary>
	/// Title bar of a pane: an optional icon and the caption, then "close" and "float" buttons at
	/// the right (more can be added, such as a drop-down button). Clicks on the buttons arrive as CellClick with the button's ID; dragging the
	/// caption raises CellDrag when the caption was set up as draggable.
	/// </summary>
	public class CaptionBarCtl : DisplayBarCtl
	{
		public CaptionBarCtl()
		{
			this.Name = "CaptionBarCtl";
			this.Size = new System.Drawing.Size(154, 18);
		}

		public void Init(string caption, bool allowClosing, bool allowFloating)
		{
			// Passes no image and makes the caption draggable.
			Init(caption, null, allowClosing, allowFloating, true);
		}

		/// <summary>
		/// Replaces all cells. The close button is the rightmost, the float button sits to its left.
		/// </summary>
		public void Init(string caption, ImageReference image, bool allowClosing, bool allowFloating, bool draggable)
		{
			Clear();
			CaptionCell cap = new CaptionCell(caption, image);
			// Owner lets the cell draw in the bar's ForeColor instead of the system caption text
			// color.
			cap.Owner = this;
			cap.Draggable = draggable;
			AddCell("caption", cap, eAlignment.aCenter);
			if (allowClosing)
				AddCloseButton("close");
			if (allowFloating)
				AddFloatButton("float");
		}

		public ButtonCell AddCloseButton(string id)
		{
			return AddButton(id, ButtonCell.eGlyph.Close, "Close");
		}

		public ButtonCell AddFloatButton(string id)
		{
			return AddButton(id, ButtonCell.eGlyph.Float, "Float");
		}

		public ButtonCell AddDropDownButton(string id)
		{
			return AddButton(id, ButtonCell.eGlyph.DropDown, "Options");
		}

		/// <summary>
		/// Each button added goes to the left of the ones already there.
		/// </summary>
		private ButtonCell AddButton(string id, ButtonCell.eGlyph glyph, string toolTip)
		{
			ButtonCell button = new ButtonCell(glyph);
			button.Owner = this;
			button.ToolTipText = toolTip;
			AddCell(id, button, eAlignment.aRight);
			return button;
		}

		public class CaptionCell : Cell
		{
			public string Caption;
			public ImageReference Image;
			private int Gap = 2;

			public CaptionCell(string caption, ImageReference image)
			{
				// A null caption becomes empty, so measuring and drawing always get a string.
				Caption = caption == null ? "" : caption;
				Image = image;
				ShowToolTip = false;
			}

			public override void MeasureItem(Graphics gx, Font ft, Rectangle rc, DisplayBarCtl.eOrientation orient, bool sideLabel, ref int cx, ref int cy)
			{
				// The 1000-pixel layout width keeps the text on one line unless it is longer than
				// that.
				SizeF sf = gx.MeasureString(Caption, ft, 1000);
				// For example, text 50 wide with a 16-pixel image gives 50 + 4 + 16 + 2 = 72.
				cx = (int)sf.Width + Gap * 2;
				if (Image != null)
					cx += Image.Size + Gap;
				cy = Math.Max((int)sf.Height, Image != null ? Image.Size : 0);
			}

			public override void DrawItem(Graphics gx, Font ft, Rectangle rcOrig, Cell.eState state, DisplayBarCtl.eOrientation orient, bool sideLabel)
			{
				Rectangle rc = rcOrig;
				rc.X += Gap;
				// Only the left padding is taken off here.
				rc.Width -= Gap;
				if (Image != null)
				{
					Image.Draw(gx, rc.X, rc.Y + (rc.Height - Image.Size) / 2);
					rc.X += Image.Size + Gap;
					rc.Width -= Image.Size + Gap;
				}
				// Returns when the image has used up all the width, leaving nothing for text.
				if (rc.Width <= 0)
					return;
				StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
				sf.LineAlignment = StringAlignment.Center;
				sf.Trimming = StringTrimming.EllipsisCharacter;
				SolidBrush br = new SolidBrush(Owner != null ? Owner.ForeColor : SystemColors.ActiveCaptionText);
				gx.DrawString(Caption, ft, br, rc, sf);
				br.Dispose();
			}
		}

		public class ButtonCell : Cell
		{
			public enum eGlyph { Close, Float, DropDown };
			public eGlyph Glyph;
			private const int GlyphSize = 12;

			public ButtonCell(eGlyph glyph)
			{
				Glyph = glyph;
			}

			public override void MeasureItem(Graphics gx, Font ft, Rectangle rc, DisplayBarCtl.eOrientation orient, bool sideLabel, ref int cx, ref int cy)
			{
				// The width is the 12-pixel glyph plus one pixel on each side.
				cx = GlyphSize + 2;
				cy = GlyphSize;
			}

			public override int GetSize()
			{
				return GlyphSize + 2;
			}

			public override void DrawItem(Graphics gx, Font ft, Rectangle rcOrig, Cell.eState state, DisplayBarCtl.eOrientation orient, bool sideLabel)
			{
				// The glyph square is centered in the cell. For example, a 14 by 18 cell at (100,
				// 0) gives (101, 3, 12, 12).
				Rectangle rc = new Rectangle(rcOrig.X + (rcOrig.Width - GlyphSize) / 2, rcOrig.Y + (rcOrig.Height - GlyphSize) / 2, GlyphSize, GlyphSize);
				Color fore = Owner != null ? Owner.ForeColor : SystemColors.ActiveCaptionText;
				// On hover or press, the square is filled and the glyph switches to ControlText so
				// it stays readable on the fill.
				if (state == Cell.eState.Hover || state == Cell.eState.Down)
				{
					SolidBrush back = new SolidBrush(state == Cell.eState.Down ? Colors.ColorUtil.VSNetPressedColor : Colors.ColorUtil.VSNetSelectionColor);
					gx.FillRectangle(back, rc);
					back.Dispose();
					fore = SystemColors.ControlText;
				}
				Pen pen = new Pen(fore, 1.0f);
				Rectangle g = rc;
				// Insetting 3 pixels per side leaves a 6 by 6 area for the glyph strokes.
				g.Inflate(-3, -3);
				if (Glyph == eGlyph.Close)
				{
					gx.DrawLine(pen, g.Left, g.Top, g.Right, g.Bottom);
					gx.DrawLine(pen, g.Left, g.Bottom, g.Right, g.Top);
				}
				else if (Glyph == eGlyph.Float)
				{
					gx.DrawRectangle(pen, g);
					// A second line one pixel below the top makes the window's title edge thicker.
					gx.DrawLine(pen, g.Left, g.Top + 1, g.Right, g.Top + 1);
				}
				else
				{
					SolidBrush arrow = new SolidBrush(fore);
					// A downward triangle fills the glyph area, from the top corners down to the
					// bottom middle.
					gx.FillPolygon(arrow, new Point[] { new Point(g.Left, g.Top + 2), new Point(g.Right + 1, g.Top + 2), new Point(g.Left + g.Width / 2, g.Bottom - 1) });
					arrow.Dispose();
				}
				pen.Dispose();
			}
		}
	}
}
