namespace ZenriNex
{
	/// <summary>
	/// Per-record change state used by change tracking.
	/// </summary>
	public enum ChangeStatus
	{
		UnchangedRecord = 0,
		ChangedRecord = 1,
		InsertedRecord = 2,
		DeletedRecord = 3
	}	
}
