namespace ZenriNex
{
	/// <summary>
	/// Summary description for DbfMethodTypes.
	/// </summary>
	public enum DbfMethodTypes
	{
		/// <summary>
		/// Role of a method; values are numbered explicitly, so keep them stable.
		/// </summary>
		Action = 0,
		Query = 1,
		Preparer = 2,
		Layout = 3,
		Calculator = 4,
		Verb = 5,
		ExternalDataSource = 6,
        GenericDataService = 7
	}	
}
