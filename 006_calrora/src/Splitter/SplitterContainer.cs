using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace calrora.Splitter
{
	/// <summary>
	/// A pane layout given in code: controls and nested containers placed side by side
	/// (Horizontal) or one above the other, each taking its share of the space.
	/// SplitterCtl.InitializeFromContainer turns it into running panes, and the splitter bars
	/// are then found between them.
	/// </summary>
	public class SplitterContainer
	{
		public class Item
		{
			public Control Ctl;
			public SplitterContainer Container;
			public int Share;
			public string Title = "";
			public string Icon = "";
		}

		public bool Horizontal;
		public ArrayList Items = new ArrayList();

		public SplitterContainer(bool horizontal)
		{
			Horizontal = horizontal;
		}

		/// <summary>
		/// An empty title leaves the pane without a caption; icon has the form "group:item".
		/// </summary>
		public SplitterContainer Add(Control ctl, int share, string title, string icon)
		{
			Item item = new Item();
			item.Ctl = ctl;
			item.Share = share;
			item.Title = title == null ? "" : title;
			item.Icon = icon == null ? "" : icon;
			Items.Add(item);
			return this;
		}

		public SplitterContainer Add(SplitterContainer container, int share)
		{
			Item item = new Item();
			item.Container = container;
			item.Share = share;
			Items.Add(item);
			return this;
		}

		/// <summary>
		/// span is the splitter's client area; panes are kept one margin in from its edges and one
		/// margin apart.
		/// </summary>
		public void CreateSplitters(SplitterCtl splitter, Rectangle span)
		{
			span.Inflate(-SplitterCtl.MarginSize, -SplitterCtl.MarginSize);
			Place(splitter, span);
		}

		private void Place(SplitterCtl splitter, Rectangle span)
		{
			if (Items.Count == 0)
				return;
			int total = 0;
			foreach (Item item in Items)
				total += item.Share;
			int length = (Horizontal ? span.Width : span.Height) - SplitterCtl.MarginSize * (Items.Count - 1);
			int pos = Horizontal ? span.Left : span.Top;
			for (int i = 0; i < Items.Count; i++)
			{
				Item item = (Item)Items[i];
				int size;
				// The last item takes what is left, so rounding never leaves a gap at the far edge.
				if (i == Items.Count - 1)
					size = (Horizontal ? span.Right : span.Bottom) - pos;
				else
					size = total == 0 ? length / Items.Count : length * item.Share / total;
				Rectangle r = Horizontal ? new Rectangle(pos, span.Top, size, span.Height) : new Rectangle(span.Left, pos, span.Width, size);
				if (item.Container != null)
					item.Container.Place(splitter, r);
				else
					PlaceControl(splitter, item, r);
				pos += size + SplitterCtl.MarginSize;
			}
		}

		private static void PlaceControl(SplitterCtl splitter, Item item, Rectangle r)
		{
			Control ctl = item.Ctl;
			if (ctl.Parent != splitter)
				splitter.Controls.Add(ctl);
			splitter.AddControl(ctl);
			RunningPane rp = splitter.PaneMgr.CreateRunningPane(ctl.Name);
			rp.ShowCaption = (item.Title != "");
			splitter.SetPaneProperties(ctl.Name, ImageLookup.GetGroup(item.Icon), ImageLookup.GetItem(item.Icon), item.Title, SplitterPane.eFrameType.ftNormalCaption);
			rp.SetRect(r.Left, r.Top, r.Width, r.Height);
		}
	}
}
