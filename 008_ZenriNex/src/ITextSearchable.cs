/*
 * Starts a search in a named catalog and hands the results to a sink under a cookie. The bookmark
 * is passed by ref.
 */
namespace ZenriNex
{
	public interface ITextSearchable
	{
		void StartSearch(object cookie, string catalog, ITextSearchResultSink results, FullTextSearchExpression expr, ref object bookmark, int itemsToReturn, bool highPriority);
		string[] Catalogs { get; }
	}
}
