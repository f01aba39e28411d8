/*
 * An image reference that draws its group and item through PicLookup onto a transparent bitmap the
 * size of a system icon and returns that bitmap as an Icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calrora{
	[Serializable]
	public class LargeImageReference : ImageReference
	{
		public void Initialize(ImageReference iref){
			iref.Copy(this);
		}
		public override System.Drawing.Icon GetIcon()
		{
			Bitmap img = new Bitmap(SystemInformation.IconSize.Width,SystemInformation.IconSize.Height);
			Graphics gx = Graphics.FromImage(img);
			gx.Clear(Color.Transparent);
			if (PicLookup != null){
				PicLookup.DrawWithAlphaTransparency(gx,0,0,Group,Item,Size,null);
			}
			return System.Drawing.Icon.FromHandle(img.GetHicon());
		}
	}
}
