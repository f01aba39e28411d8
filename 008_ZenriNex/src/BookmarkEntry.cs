/*
 * A serializable record describing one bookmark: its kind, link, title, text, image, position and
 * display options.
 */
using System;

namespace ZenriNex
{
	[Serializable()]
	public class BookmarkEntry
	{
		public double RelativePosition = 0;
		public BookmarkTypes Type;
		public string URL;
		public string Title;
		public string Description;
		public string ImageURL;
		public string NewGroupTitle;
		public bool ShowInPlace = false;
	}
}
