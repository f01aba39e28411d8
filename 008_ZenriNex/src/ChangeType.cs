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
		ImagesComplete = 5,
		NonSpecific = 6,
		CollectionBegin = 7,
		Done = 8,
		Invalidate = 9,
		Expand = 10,

		// The names the stores, the subscription manager and the views use for the same kinds.
		DataInsert = Insert,
		Create = Insert,
		Created = Insert,
		New = Insert,
		AddRecord = Insert,
		DataUpdate = Update,
		Modify = Update,
		Updated = Update,
		ChangeValue = Update,
		UpdateRecord = Update,
		DataDelete = Delete,
		DeleteRecord = Delete,
		ClearData = Clear,
		Reset = Clear,
		QueryStageChange = Refresh,
		Restart = Refresh,
		Images = ImagesComplete,
		CollectionEnd = ImagesComplete,
		SequenceChange = NonSpecific
	}
}
