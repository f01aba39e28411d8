/*
 * Bookmark categories numbered 0 to 11; RecordList is another name for List.
 */
namespace ZenriNex
{
	public enum BookmarkTypes
	{
		Text = 0,
		Record = 1,
		List = 2,
		Action = 3,
		Report = 4,
		Tutorial = 5,
		General = 6,
		Location = 7,
		Notice = 8,
		Task = 9,
		View = 10,
		Dont = 11,
		RecordList = List
	}	
}
