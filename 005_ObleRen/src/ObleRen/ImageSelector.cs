using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using calrora;

namespace ObleRen
{
	/// <summary>
	/// Picks an image of the image lookup, shown group by group at the size asked for. The current
	/// image is selected when the dialog opens.
	/// </summary>
	public class ImageSelector : System.Windows.Forms.Form
	{
		ListView imageList;
		ImageReference current;
		ImageLookup lookup;
		int size;

		public ImageSelector(IWindowsFormsEditorService serv, ImageReference current)
		{
			this.current = current;

			imageList = new ListView();
			imageList.Dock = DockStyle.Fill;
			imageList.MultiSelect = false;
			imageList.HideSelection = false;
			imageList.DoubleClick += new EventHandler(imageList_DoubleClick);

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Dock = DockStyle.Bottom;

			Text = "Select Image";
			ClientSize = new Size(420, 400);
			Controls.Add(imageList);
			Controls.Add(okButton);
			AcceptButton = okButton;
			StartPosition = FormStartPosition.CenterParent;
		}

		public void Init(ImageLookup lookup, int size)
		{
			this.lookup = lookup;
			this.size = size;
			imageList.SmallImageList = lookup.GetImageListForSize(size);
			imageList.LargeImageList = imageList.SmallImageList;
			imageList.View = View.LargeIcon;

			foreach (ImageLookup.GroupEntry group in lookup.GetGroupsForSize(size).Values)
			{
				ListViewGroup lvGroup = imageList.Groups.Add(group.ID, group.ID);
				foreach (ImageLookup.ImageEntry entry in group.Images.Values)
				{
					ListViewItem item = new ListViewItem(entry.ID, entry.Index, lvGroup);
					item.Tag = ImageLookup.Combine(group.ID, entry.ID);
					imageList.Items.Add(item);
					if (current != null && current.Group == group.ID && current.Item == entry.ID)
						item.Selected = true;
				}
			}
		}

		/// <summary>
		/// The reference of the selected image, or the current one when nothing is selected.
		/// </summary>
		public ImageReference SelectedImage
		{
			get
			{
				if (imageList.SelectedItems.Count == 0)
					return current;
				string id = (string)imageList.SelectedItems[0].Tag;
				ImageReference found = lookup.FindImage(ImageLookup.GetGroup(id), ImageLookup.GetItem(id), size);
				// A member typed as a small or large reference gets one of its own type.
				if (current is SmallImageReference)
				{
					SmallImageReference small = new SmallImageReference();
					small.Initialize(found);
					return small;
				}
				if (current is LargeImageReference)
				{
					LargeImageReference large = new LargeImageReference();
					large.Initialize(found);
					return large;
				}
				return found;
			}
		}

		private void imageList_DoubleClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}
	}
}
