/*
 * Shared item painters for the owner-drawn image combo and list boxes. Each one paints the
 * background and focus, then an optional icon at the left, then one unwrapped line of text beside
 * it. DrawItem reads the text and the image name from a data row, and DrawItemForInterface gets
 * both from an IconProvider item.
 */
namespace calrora {
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;


public class DrawCode {
	public static void DrawItem(Font font, DrawItemEventArgs e, DataRow dr, ImageLookup PicLookup, string DisplayMember, string ImageMember, int ItemHeight) {
		e.DrawBackground();
		e.DrawFocusRectangle();
		if (e.Index == -1) return;

		Rectangle rect = e.Bounds;
		bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

		// An empty ImageMember means rows carry no image, so the text starts at the item's left
		// edge.
		if (ImageMember != "") {
			// draw item here
			string pic = dr[ImageMember].ToString();
			string Group = ImageLookup.GetGroup(pic);
			string Item = ImageLookup.GetItem(pic);
			ImageReference iref = PicLookup.FindImage(Group, Item, false);
			if (iref != null) {
				iref.ImageList.Draw(e.Graphics, rect.Left + 2, rect.Top, ItemHeight, ItemHeight, iref.ImageIndex);
			}
			// The text is shifted even when no image is found, so rows stay aligned: 16 + 4 = 20
			// pixels with the default icon size.
			rect.Offset(GxUtils.Instance.SmallIconSize.Width + 4, 0);
		} 

		StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
		e.Graphics.DrawString(dr[DisplayMember].ToString(),
			font, isSelected ? SystemBrushes.HighlightText : SystemBrushes.WindowText, rect, format);
	}

	public static void DrawItemForInterface(Font font, DrawItemEventArgs e, IconProvider prov, ImageLookup PicLookup, string DisplayMember, string ImageMember, int ItemHeight, Color foreColor) {
		e.DrawBackground();
		e.DrawFocusRectangle();
		if (e.Index == -1) return;

		Rectangle rect = e.Bounds;
		bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

		// draw item here
		string pic = prov.GetImageID();
		string Group = ImageLookup.GetGroup(pic);
		string Item = ImageLookup.GetItem(pic);
		ImageReference iref = PicLookup.FindImage(Group, Item, false);
		if (iref != null) {
			iref.ImageList.Draw(e.Graphics, rect.Left, rect.Top, ItemHeight, ItemHeight, iref.ImageIndex);
		}
		rect.Offset(GxUtils.Instance.SmallIconSize.Width + 2, 0);
			
		StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
		// Unselected text uses the caller's fore colour; this brush is created for each call and
		// disposed after drawing.
		SolidBrush br = new SolidBrush(foreColor);
		e.Graphics.DrawString(prov.GetText(),
			font, isSelected ? SystemBrushes.HighlightText : br, rect, format);
		br.Dispose();
	}
}

}
