using System;

namespace GenParser
{
	public partial class Parser
	{
		/// <summary>
		/// Text that does not fit the grammar, or a name that a script uses and that is not there.
		/// Line and Position (1-based column) tell where; 0 when not known.
		/// </summary>
		[Serializable]
		public class ParserException : ApplicationException
		{
			int line;
			int position;

			public ParserException(AppSharp.XAML.Tokenizer tokens, string message)
				: base(message)
			{
				if (tokens != null)
				{
					line = 1;
					position = tokens.Bookmark + 1;
				}
			}

			public ParserException(string message, int line, int position)
				: base(message)
			{
				this.line = line;
				this.position = position;
			}

			public int Line
			{
				get { return line; }
			}

			public int Position
			{
				get { return position; }
			}
		}
	}
}
