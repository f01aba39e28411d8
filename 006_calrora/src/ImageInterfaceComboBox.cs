/*
 * Combo box whose items implement IconProvider, each drawn with its icon and text by
 * DrawCode.DrawItemForInterface. The ListControl members only wrap Items and SelectedItem.
 */
namespace calrora {
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;


public class ImageInterfaceComboBox : System.Windows.Forms.ComboBox, ListControl {
	ImageLookup PicLookup;
	public string ImageMember = "";


	/// <summary>
	/// Call before items are drawn; it sets rows one small icon tall and turns on owner drawing.
	/// </summary>
	public void Init(ImageLookup lookup) {
		ItemHeight = GxUtils.Instance.SmallIconSize.Height;
		DrawMode = DrawMode.OwnerDrawFixed;
		PicLookup = lookup;
	}


	protected override void OnDrawItem(DrawItemEventArgs e) {
		if (e.Index == -1) return;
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
