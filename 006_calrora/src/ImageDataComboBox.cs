/*
 * Combo box that draws data-bound rows with an icon beside the text, passing each row to
 * DrawCode.DrawItem. Items must be DataRowView objects; ImageMember names the column that holds
 * the image name.
 */
namespace calrora {
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;


public class ImageDataComboBox : System.Windows.Forms.ComboBox {
	ImageLookup PicLookup;
	public string ImageMember = "";

	public void Init(ImageLookup lookup) {
		ItemHeight = GxUtils.Instance.SmallIconSize.Height;
		DrawMode = DrawMode.OwnerDrawFixed;
		PicLookup = lookup;
	}

	protected override void OnDrawItem(DrawItemEventArgs e) {
		if (e.Index == -1) return;
		DrawCode.DrawItem(Font, e, ((DataRowView)Items[e.Index]).Row, PicLookup, DisplayMember, ImageMember, ItemHeight);
	}
}
}
