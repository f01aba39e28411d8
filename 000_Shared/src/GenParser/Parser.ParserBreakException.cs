using System;

namespace GenParser
{
	public partial class Parser
	{
		/// <summary>
		/// Raised by a script's break statement to hand control to the debugger; not an error.
		/// </summary>
		[Serializable]
		public class ParserBreakException : ApplicationException
		{
			public ParserBreakException(string message)
				: base(message)
			{
			}
		}
	}
}
