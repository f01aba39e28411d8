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
        Last = 7,
		MinScalar = 8,
		MaxScalar = 9,
		ReturnAll = 10,
		Compact = 11,

		// The names the query sessions and scripts use for the same aggregates.
		NONE = None,
		Sum = Total,
		SUM = Total,
		COUNT = Count,
		NumberOfReferences = Count,
		AVG = Average,
		Min = Minimum,
		MIN = Minimum,
		Max = Maximum,
		MAX = Maximum,
		LAST = Last,
		MAX2 = MaxScalar
	}
}
