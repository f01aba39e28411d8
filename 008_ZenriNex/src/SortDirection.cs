namespace ZenriNex
{
	/// <summary>
	/// Direction applied to a sortable column.
	/// </summary>
	public enum SortDirection { Ascending, Descending };
}
