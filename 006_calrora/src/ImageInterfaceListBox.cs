/*
 * List box whose items implement IconProvider and are drawn by DrawCode.DrawItemForInterface. Its
 * ListControl members pass straight through to Items and SelectedItem.
 */
namespace calrora {
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;


public class ImageInterfaceListBox : System.Windows.Forms.ListBox, ListControl {
	ImageLookup PicLookup;
	public string ImageMember = "";


	/// <summary>
	/// Must run before drawing, so that PicLookup is set when rows are painted.
	/// </summary>
	public void Init(ImageLookup lookup) {
		ItemHeight = GxUtils.Instance.SmallIconSize.Height;
		DrawMode = DrawMode.OwnerDrawFixed;
		PicLookup = lookup;
	}


	protected override void OnDrawItem(DrawItemEventArgs e) {
		if (e.Index == -1) return;
		// An item that does not implement IconProvider makes this cast throw.
		DrawCode.DrawItemForInterface(Font, e, (IconProvider)Items[e.Index], PicLookup, DisplayMember, ImageMember, ItemHeight, ForeColor);
	}

	public System.Collections.IEnumerable Content {
		get {
			return Items;
		}
	}
	public void ItemsAdd(object v) {
		Items.Add(v);
	}
	public void ItemsClear() {
		Items.Clear();
	}

	public object ContentSelectedItem {
		get {
			return SelectedItem;
		}
		set {
			SelectedItem = value;
		}
	}
}
}
