/*
 * NONE is 2; ASCENDING and Immediate equal Ascending, and Reverse equals Descending.
 */
namespace ZenriNex
{
	public enum SortDirection { Ascending, Descending, NONE, ASCENDING = Ascending, Immediate = Ascending, Reverse = Descending };
}
