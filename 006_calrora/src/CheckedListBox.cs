/*
 * Owner-draws list box items and can replace the usual selection highlight with a checkbox image
 * and bold text, so selected rows read as checked. An Init overload must be called first to switch
 * on owner drawing. Use the two-argument form when checkboxes are shown, because drawing then
 * takes its images from that ImageLookup.
 */
namespace calrora {
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;


public class CheckedListBox : System.Windows.Forms.ListBox {
	bool ShowChecked;
	ImageLookup PicLookup;

	public void Init() {
		DrawMode = DrawMode.OwnerDrawFixed;
	}
	public void Init(ImageLookup pics, bool showChecked) {
		PicLookup = pics;
		ShowChecked = showChecked;
		DrawMode = DrawMode.OwnerDrawFixed;
	}

	protected override void OnDrawItem(DrawItemEventArgs e) {
		if (!ShowChecked) {
			e.DrawBackground();
		} else {
			// draw full width background if we are showing checkboxes
			e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
		}
		e.DrawFocusRectangle();
		// An index of -1 means there is no item to draw, so only the background and focus
		// rectangle are painted.
		if (e.Index == -1) return;

		bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
		bool isEnabled = this.Enabled;
		Rectangle rect = e.Bounds;

		if (ShowChecked) {
			ImageReference iref = PicLookup.FindImage("Grid", isSelected ? "Checked" : "UnChecked", false);
			iref.ImageList.Draw(e.Graphics, rect.Left, rect.Top, ItemHeight, ItemHeight, iref.ImageIndex);
			// Text starts past the checkbox, 16 + 2 = 18 pixels in with the default icon size.
			rect.Offset(GxUtils.Instance.SmallIconSize.Width + 2, 0);
		}

		Font fnt = e.Font;
		if (isSelected && ShowChecked) {
			// This bold font is made for each selected row and disposed at the end of this method;
			// the event's own font is left alone.
			fnt = new Font(fnt.FontFamily, fnt.Size, FontStyle.Bold);
		}

		string txt = "";
		if (DataSource != null) {
			DataRowView drv = (DataRowView)Items[e.Index];
			txt = drv[DisplayMember].ToString();
		} else {
			txt = Items[e.Index].ToString();
		}

		Brush br = null;
		if (isSelected && !ShowChecked) {
			br = SystemBrushes.HighlightText;
		} else {
			br = SystemBrushes.WindowText;
		}
		if (!isEnabled) br = SystemBrushes.Control;

		e.Graphics.DrawString(txt, fnt, br, rect);
		if (isSelected && ShowChecked) {
			fnt.Dispose();
		}
	}
}
}
