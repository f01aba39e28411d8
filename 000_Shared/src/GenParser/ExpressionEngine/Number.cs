using System;
using System.Globalization;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// A number written in an expression (compiled as a double). Expression reads its operands
	/// as this type, so a host's type substitution for Number puts its own operand grammar there.
	/// </summary>
	public class Number : ICanCompile, ISelfParsing
	{
		public string Value;

		int ISelfParsing.Parse(Parser parser, int pos)
		{
			if (pos < parser.Tokens.Count && parser.Tokens[pos].Kind == TokenKind.Number)
			{
				Value = parser.Tokens[pos].Text;
				return pos + 1;
			}
			parser.Fail(pos, "a number");
			return -1;
		}

		public void Compile(CodeStream context)
		{
			context.AddPostFix(double.Parse(Value, CultureInfo.InvariantCulture));
		}

		public override string ToString()
		{
			return Value;
		}
	}
}
