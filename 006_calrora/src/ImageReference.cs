/*
 * Names an image by group and item, resolves it through an ImageLookup, and draws it or turns it
 * into an icon. Only Group, Item and Size are serialized. FinishedSetup restores the lookup, list
 * and index, and drawing does nothing until PicLookup is set.
 */
namespace calrora {
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Diagnostics;
	using AppSharp.XAML;

	[Serializable]
	public class ImageReference : IXAMLItem {
		[NonSerialized]
		public ImageLookup PicLookup;
		public string Group = "";
		public string Item = "";
		public int Size = GxUtils.Instance.SmallIconSize.Width;
		[NonSerialized]
		public int ImageIndex = -1;
		[NonSerialized]
		public ImageList ImageList;

		public void Ping() {
		}

		/// <summary>
		/// Copies this instance's fields into iref, not the other way round.
		/// </summary>
		internal void Copy(ImageReference iref) {
			iref.Group = Group;
			iref.ImageIndex = ImageIndex;
			iref.ImageList = ImageList;
			iref.Item = Item;
			iref.PicLookup = PicLookup;
			iref.Size = Size;
		}

		public string ComID {
			get {
				// E.g. Group "Grid" and Item "Checked" give "Grid:Checked".
				return Group + ":" + Item;
			}
		}

		public virtual Icon GetIcon() {
			Bitmap tstBmp = new System.Drawing.Bitmap(GxUtils.Instance.SmallIconSize.Width, GxUtils.Instance.SmallIconSize.Height);
			Graphics gx = Graphics.FromImage(tstBmp);
			gx.Clear(Color.Transparent);
			if (PicLookup != null) {
				PicLookup.DrawWithAlphaTransparency(gx, 0, 0, Group, Item, Size, null);
			}
			// Wraps an icon handle made from a 16 x 16 bitmap of the image.
			return Icon.FromHandle(tstBmp.GetHicon());
		}

		public void Draw(Graphics gx, int x, int y) {
			if (PicLookup != null) {
				PicLookup.DrawWithAlphaTransparency(gx, x, y, Group, Item, Size, null);
			}
		}

		public void Draw(Graphics gx, int x, int y, int cx, int cy) {
			if (PicLookup != null) {
				PicLookup.DrawWithAlphaTransparency(gx, x, y, Group, Item, Size, null);
			}
		}

		public override string ToString() {
			return ComID;
		}

		public void FinishedSetup(IServiceProvider services) {
			PicLookup = (ImageLookup)services.GetService(typeof(ImageLookup));
			// Asks for the small variant when this is a SmallImageReference; if nothing is found,
			// ImageIndex stays -1 and ImageList stays null.
			ImageReference iref = PicLookup.FindImage(Group, Item, (this is SmallImageReference));
			if (iref != null) {
				ImageIndex = iref.ImageIndex;
				ImageList = iref.ImageList;
			}
			Debug.Assert(PicLookup != null);
		}
	}
}
