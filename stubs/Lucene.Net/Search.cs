// Stands in for the Lucene.Net 2.x search API (Lucene.Net.Search.Searcher, IndexSearcher, Query.Combine, BooleanQuery
// clause limit, Sort.RELEVANCE, Hits) as 005_ObleRen calls it; hands on to Lucene.Net 4.8.
extern alias L48;

using System.Collections.Generic;

namespace Lucene.Net.Search
{
	public class Query
	{
		internal L48::Lucene.Net.Search.Query Inner;

		internal Query(L48::Lucene.Net.Search.Query inner)
		{
			Inner = inner;
		}

		/// <summary>
		/// One query matching what any of the given ones matches: boolean queries of optional clauses without coord
		/// give their clauses, others themselves; repeats are dropped, and a single one left is returned as it is.
		/// </summary>
		public Query Combine(Query[] queries)
		{
			List<L48::Lucene.Net.Search.Query> uniques = new List<L48::Lucene.Net.Search.Query>();
			foreach (Query query in queries)
			{
				var bq = query.Inner as L48::Lucene.Net.Search.BooleanQuery;
				bool splittable = bq != null && bq.CoordDisabled;
				if (splittable)
				{
					foreach (var clause in bq.Clauses)
						splittable = splittable && clause.Occur == L48::Lucene.Net.Search.Occur.SHOULD;
				}
				if (splittable)
				{
					foreach (var clause in bq.Clauses)
						if (!uniques.Contains(clause.Query))
							uniques.Add(clause.Query);
				}
				else if (!uniques.Contains(query.Inner))
					uniques.Add(query.Inner);
			}
			if (uniques.Count == 1)
				return new Query(uniques[0]);
			var result = new L48::Lucene.Net.Search.BooleanQuery(true);
			foreach (var q in uniques)
				result.Add(q, L48::Lucene.Net.Search.Occur.SHOULD);
			return new Query(result);
		}

		public override string ToString()
		{
			return Inner.ToString();
		}
	}

	public class BooleanQuery : Query
	{
		BooleanQuery() : base(null)
		{
		}

		/// <summary>The most clauses a boolean query (and so a wildcard expanded into one) may have.</summary>
		public static void SetMaxClauseCount(int maxClauseCount)
		{
			L48::Lucene.Net.Search.BooleanQuery.MaxClauseCount = maxClauseCount;
		}
	}

	public sealed class Sort
	{
		/// <summary>By score, the best first.</summary>
		public static readonly Sort RELEVANCE = new Sort();
	}

	/// <summary>The documents a search found, best first.</summary>
	public sealed class Hits
	{
		L48::Lucene.Net.Search.IndexSearcher searcher;
		L48::Lucene.Net.Search.ScoreDoc[] scoreDocs;

		internal Hits(L48::Lucene.Net.Search.IndexSearcher searcher, L48::Lucene.Net.Search.ScoreDoc[] scoreDocs)
		{
			this.searcher = searcher;
			this.scoreDocs = scoreDocs;
		}

		public int Length()
		{
			return scoreDocs.Length;
		}

		/// <summary>The stored fields of the n-th hit (0-based).</summary>
		public Lucene.Net.Documents.Document Doc(int n)
		{
			return Lucene.Net.Documents.Document.FromLucene(searcher.Doc(scoreDocs[n].Doc));
		}

		public float Score(int n)
		{
			return scoreDocs[n].Score;
		}
	}

	public abstract class Searcher
	{
		public abstract Hits Search(Query query, Sort sort);

		public virtual void Close()
		{
		}
	}

	public class IndexSearcher : Searcher
	{
		L48::Lucene.Net.Search.IndexSearcher searcher;
		int maxDoc;

		/// <summary>Searches the reader's index; closing the searcher leaves the reader open.</summary>
		public IndexSearcher(Lucene.Net.Index.IndexReader reader)
		{
			searcher = new L48::Lucene.Net.Search.IndexSearcher(reader.Inner);
			maxDoc = reader.Inner.MaxDoc;
		}

		/// <summary>Every matching document; only Sort.RELEVANCE is known here.</summary>
		public override Hits Search(Query query, Sort sort)
		{
			var top = searcher.Search(query.Inner, System.Math.Max(1, maxDoc));
			return new Hits(searcher, top.ScoreDocs);
		}
	}
}
