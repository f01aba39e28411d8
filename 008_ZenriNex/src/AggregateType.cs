namespace ZenriNex
{
	/// <summary>
	/// Aggregation applied to a column; None = 0 means no aggregate.
	/// </summary>
	public enum AggregateType
	{
		None = 0,
		Total = 1,
		Count = 2,
		Average = 3,
		Minimum = 4,
		Maximum = 5,        
        First = 6,
        Last = 7
	}
}
