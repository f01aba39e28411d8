/*
 * Scores text against a parsed list of search terms without regard to case: the result is 100 when
 * every term occurs as a substring and 0 otherwise.
 */
namespace ZenriNex {
	using System;
	using System.Windows.Forms;
	using GenParser;

	public class FullTextSearchExpression {
		[ListSeparator(null)]
		[Optional]
		[Order(1)]
		[Literal(false)]
		public string[] SearchTerms;

		public double ContainsWords(string text) {
			if (text == null) return 0;
			string textUp = text.ToUpper();
			double matchCount = 0;
			foreach (string term in SearchTerms) {
				string upTerm = term.ToUpper();
				if (textUp.IndexOf(upTerm) > -1) {
					matchCount++;
				}
			}
			// Example: terms "foo" and "bar" against "Foo Bar" give 2 matches and 100, but against
			// "foo" only 0; an empty term list gives 100.
			if (matchCount == SearchTerms.Length)
				return 100;
			return 0;
		}
	}
}
