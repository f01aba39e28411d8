using System;
using System.Globalization;
using GenParser;

namespace ZenriNex
{
	/// <summary>
	/// A value written in a path: a quoted string, a number or a bare word, kept as written.
	/// </summary>
	public class CPathLiteralConstant
	{
		[Order(1)]
		[Literal]
		public string Text;

		public CPathLiteralConstant()
		{
		}

		public CPathLiteralConstant(string text)
		{
			Text = text;
		}

		/// <summary>
		/// The text without its quotes, with escaped quotes unescaped.
		/// </summary>
		public string Lit
		{
			get
			{
				if (Text != null && Text.Length >= 2 && (Text[0] == '"' || Text[0] == '\'') && Text[Text.Length - 1] == Text[0])
					return Text.Substring(1, Text.Length - 2).Replace("\\" + Text[0], Text[0].ToString());
				return Text;
			}
		}

		/// <summary>
		/// The value as compared: a quoted constant is text, an unquoted one a number when it
		/// reads as one, and text otherwise.
		/// </summary>
		public object Value
		{
			get
			{
				if (Text == null)
					return null;
				if (Text.Length > 0 && (Text[0] == '"' || Text[0] == '\''))
					return Lit;
				double d;
				if (double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					return d;
				return Text;
			}
		}

		public override bool Equals(object obj)
		{
			CPathLiteralConstant other = obj as CPathLiteralConstant;
			return other != null && other.Text == Text;
		}

		public override int GetHashCode()
		{
			return Text == null ? 0 : Text.GetHashCode();
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
