namespace GenParser
{
	internal enum TokenKind
	{
		Word,
		Number,
		String,
		Symbol
	}

	/// <summary>
	/// One token of the parser's input with where it stands in the source text.
	/// </summary>
	internal class Token
	{
		public string Text;
		public TokenKind Kind;
		public int Start;
		public int Line;
		public int Column;
		public bool SpaceBefore;

		public override string ToString()
		{
			return Text;
		}
	}
}
