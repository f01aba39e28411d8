namespace GenParser
{
	/// <summary>
	/// A grammar class that reads itself instead of being read member by member.
	/// </summary>
	internal interface ISelfParsing
	{
		/// <summary>
		/// Reads the instance from the parser's tokens at pos and returns the position after it,
		/// or -1 when it is not there.
		/// </summary>
		int Parse(Parser parser, int pos);
	}
}
