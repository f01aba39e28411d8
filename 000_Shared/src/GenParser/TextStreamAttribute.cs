using System;

namespace GenParser
{
	/// <summary>
	/// The element takes the raw text, as written, up to (not including) the terminator or the end
	/// of the input.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class TextStreamAttribute : Attribute
	{
		public string Terminator;

		public TextStreamAttribute(string terminator)
		{
			Terminator = terminator;
		}
	}
}
