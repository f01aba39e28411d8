// Stands in for the Lucene.Net 2.x Lucene.Net.QueryParsers.QueryParser(field, analyzer) as 005_ObleRen calls it; hands on
// to the classic query parser of Lucene.Net 4.8.
extern alias L48;

namespace Lucene.Net.QueryParsers
{
	public class QueryParser
	{
		L48::Lucene.Net.QueryParsers.Classic.QueryParser parser;

		public QueryParser(string field, Lucene.Net.Analysis.Analyzer analyzer)
		{
			parser = new L48::Lucene.Net.QueryParsers.Classic.QueryParser(L48::Lucene.Net.Util.LuceneVersion.LUCENE_48, field, analyzer.Inner);
		}

		/// <summary>The query the text asks for, terms without a field going to this parser's field.</summary>
		public Lucene.Net.Search.Query Parse(string query)
		{
			return new Lucene.Net.Search.Query(parser.Parse(query));
		}
	}
}
