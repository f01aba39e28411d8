// Stands in for the Lucene.Net 2.x analyzers (Lucene.Net.Analysis.Analyzer, Lucene.Net.Analysis.Standard.StandardAnalyzer)
// as 005_ObleRen calls them; hands on to Lucene.Net 4.8.
extern alias L48;

using L48Version = L48::Lucene.Net.Util.LuceneVersion;

namespace Lucene.Net.Analysis
{
	public abstract class Analyzer
	{
		internal L48::Lucene.Net.Analysis.Analyzer Inner;
	}
}

namespace Lucene.Net.Analysis.Standard
{
	public class StandardAnalyzer : Lucene.Net.Analysis.Analyzer
	{
		/// <summary>
		/// The 2.x tokenizer grammar (4.8 keeps it under version 3.0), with the given stop words; stop words
		/// are matched after lower-casing, case-sensitively, as 2.x did.
		/// </summary>
		public StandardAnalyzer(string[] stopWords)
		{
#pragma warning disable 618
			L48Version version = L48Version.LUCENE_30;
#pragma warning restore 618
			Inner = new L48::Lucene.Net.Analysis.Standard.StandardAnalyzer(version, new L48::Lucene.Net.Analysis.Util.CharArraySet(version, stopWords, false));
		}
	}
}
