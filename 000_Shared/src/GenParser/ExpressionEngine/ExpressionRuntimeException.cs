using System;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// An error raised while running compiled code, with a message meant for the script's user.
	/// </summary>
	[Serializable]
	public class ExpressionRuntimeException : ApplicationException
	{
		public ExpressionRuntimeException(string message)
			: base(message)
		{
		}

		public ExpressionRuntimeException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
