namespace ZenriNex
{
	/// <summary>
	/// Kind of change raised on data; Clear and Refresh affect whole sets.
	/// </summary>
	public enum ChangeType
	{
		Insert = 0,
		Update = 1,
		Delete = 2,
		Clear = 3,
		Refresh = 4,
		ImagesComplete = 5
	}
}
