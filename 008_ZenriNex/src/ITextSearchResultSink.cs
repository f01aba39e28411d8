namespace ZenriNex
{
	/// <summary>
	/// Allows a portion of the engine to receive search results as they are returned from a customer data
	/// in the event those results are only parseable by the data sources these is no other alternative
	/// </summary>
	public interface ITextSearchResultSink
	{
		/// <summary>
		/// Every call carries the cookie given to StartSearch, so a single sink can serve several
		/// searches at once.
		/// </summary>
		void AppendResult(object cookie, TextSearchResult item);
		void Error(object cookie, string errorMessage, string errorCode);
		/// <summary>
		/// Signals that a search has finished sending results.
		/// </summary>
		void ResultsComplete(object cookie);
	}
}
