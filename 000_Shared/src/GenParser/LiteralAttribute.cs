using System;

namespace GenParser
{
	/// <summary>
	/// The element is one token taken as written: a name, a number or a quoted string (quotes
	/// kept). Literal(true) takes a name only (letters, digits and underscores, with a namespace
	/// prefix where the parser allows them); Literal(false) takes a value like Literal() but gives
	/// a quoted string without its quotes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class LiteralAttribute : Attribute
	{
		public bool NameOnly;
		public bool RemoveQuotes;

		public LiteralAttribute()
		{
		}

		public LiteralAttribute(bool nameOnly)
		{
			NameOnly = nameOnly;
			RemoveQuotes = !nameOnly;
		}
	}
}
