/*
 * List box that draws data-bound DataRowView rows through DrawCode.DrawItem. ImageMember, shown in
 * the designer, names the image column.
 */
namespace calrora {
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


public class ImageDataListBox : System.Windows.Forms.ListBox {
	ImageLookup PicLookup;
	[Browsable(true), Category("Data")]
	public string ImageMember = "";


	public void Init(ImageLookup lookup) {
		ItemHeight = GxUtils.Instance.SmallIconSize.Height;
		DrawMode = DrawMode.OwnerDrawFixed;
		PicLookup = lookup;
	}

	protected override void OnDrawItem(DrawItemEventArgs e) {
		if (e.Index == -1) return;
		// Skips a draw request whose index is past the current end of the list.
		if (e.Index >= Items.Count) return;
		DrawCode.DrawItem(Font, e, ((DataRowView)Items[e.Index]).Row, PicLookup, DisplayMember, ImageMember, ItemHeight);
	}
}
}
