/*
 * Carries one text search hit: match percentage, path, title, creation date, abstract and item
 * type.
 */
namespace ZenriNex {
	using System;
	using System.Windows.Forms;

	public class TextSearchResult {
		public double PercentageMatch;
		public string Path;
		public string Title;
		public DateTime CreatedDate;
		public string Abstract;

		public Schema.ComplexType ItemType;
	}
}
