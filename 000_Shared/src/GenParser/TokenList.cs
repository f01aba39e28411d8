using System;
using System.Collections.Generic;
using System.Text;

namespace GenParser
{
	/// <summary>
	/// The tokens a Parser works on, read from text by the parser's own scanner or taken over from
	/// an AppSharp.XAML.Tokenizer.
	/// </summary>
	internal class TokenList
	{
		public List<Token> Items = new List<Token>();
		public string Source;
		AppSharp.XAML.Tokenizer tokenizer;
		int tokenizerStart;

		public int Count
		{
			get { return Items.Count; }
		}

		public Token this[int index]
		{
			get { return Items[index]; }
		}

		/// <summary>
		/// Scans names (letters, digits, '_', a leading '@'; with namespace prefixes "str:Trim" is
		/// one name), numbers ("12", "1.5"), quoted strings ('"' or '\'' with backslash escapes,
		/// quotes kept) and single punctuation characters.
		/// </summary>
		public static TokenList FromText(string text, bool namespacePrefixes)
		{
			TokenList list = new TokenList();
			list.Source = text;
			int i = 0, line = 1, lineStart = 0;
			bool space = true;

			while (i < text.Length)
			{
				char c = text[i];

				if (char.IsWhiteSpace(c))
				{
					if (c == '\n')
					{
						line++;
						lineStart = i + 1;
					}
					space = true;
					i++;
					continue;
				}

				Token tok = new Token();
				tok.Start = i;
				tok.Line = line;
				tok.Column = i - lineStart + 1;
				tok.SpaceBefore = space;
				space = false;

				if (c == '"' || c == '\'')
				{
					int j = i + 1;
					while (j < text.Length && text[j] != c)
					{
						if (text[j] == '\\' && j + 1 < text.Length)
							j++;
						if (text[j] == '\n')
						{
							line++;
							lineStart = j + 1;
						}
						j++;
					}
					if (j >= text.Length)
						throw new Parser.ParserException("Unterminated string", tok.Line, tok.Column);
					tok.Kind = TokenKind.String;
					i = j + 1;
				}
				else if (char.IsDigit(c))
				{
					int j = i;
					while (j < text.Length && char.IsDigit(text[j]))
						j++;
					if (j + 1 < text.Length && text[j] == '.' && char.IsDigit(text[j + 1]))
					{
						j++;
						while (j < text.Length && char.IsDigit(text[j]))
							j++;
					}
					tok.Kind = TokenKind.Number;
					i = j;
				}
				else if (IsNameChar(c) || (c == '@' && i + 1 < text.Length && IsNameChar(text[i + 1])))
				{
					int j = i + 1;
					while (j < text.Length && IsNameChar(text[j]))
						j++;
					// "ns:name" is one name when the colon touches a name on both sides.
					while (namespacePrefixes && j + 1 < text.Length && text[j] == ':' && IsNameStart(text[j + 1]))
					{
						j += 2;
						while (j < text.Length && IsNameChar(text[j]))
							j++;
					}
					tok.Kind = TokenKind.Word;
					i = j;
				}
				else
				{
					tok.Kind = TokenKind.Symbol;
					i++;
				}

				tok.Text = text.Substring(tok.Start, i - tok.Start);
				list.Items.Add(tok);
			}

			return list;
		}

		/// <summary>
		/// Takes the tokens after the tokenizer's bookmark (the index of the last token it gave).
		/// </summary>
		public static TokenList FromTokenizer(AppSharp.XAML.Tokenizer tokens)
		{
			TokenList list = new TokenList();
			list.tokenizer = tokens;
			list.tokenizerStart = tokens.Bookmark + 1;

			for (int i = list.tokenizerStart; i < tokens.Length; i++)
			{
				string text = tokens[i];
				if (text == null)
					continue;
				Token tok = new Token();
				tok.Text = text;
				tok.Start = i;
				int line = tokens.GetTokenLine(i);
				int offset = tokens.GetTokenPosition(i);
				tok.Line = line > 0 ? line : 1;
				tok.Column = offset >= 0 ? offset + 1 : i + 1;
				tok.SpaceBefore = false;
				if (text.Length == 0)
					tok.Kind = TokenKind.Symbol;
				else if (text[0] == '"' || text[0] == '\'')
					tok.Kind = TokenKind.String;
				else if (char.IsDigit(text[0]))
					tok.Kind = TokenKind.Number;
				else if (IsNameChar(text[0]) || (text.Length > 1 && (text[0] == '#' || text[0] == '&' || text[0] == '@') && IsNameChar(text[1])))
					tok.Kind = TokenKind.Word;
				else
					tok.Kind = TokenKind.Symbol;
				list.Items.Add(tok);
			}

			return list;
		}

		internal static bool IsNameStart(char c)
		{
			return char.IsLetter(c) || c == '_';
		}

		internal static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}

		/// <summary>
		/// The source text as written from token first to the token before end.
		/// </summary>
		public string GetText(int first, int end)
		{
			if (end <= first)
				return "";

			if (tokenizer != null)
				return tokenizer.GetLiteralText(Items[first].Start, Items[end - 1].Start, false);

			Token last = Items[end - 1];
			return Source.Substring(Items[first].Start, last.Start + last.Text.Length - Items[first].Start);
		}

		/// <summary>
		/// The tokenizer's own index of the token at a position in this list.
		/// </summary>
		public int TokenizerIndex(int pos)
		{
			return pos < Items.Count ? Items[pos].Start : (Items.Count == 0 ? tokenizerStart : Items[Items.Count - 1].Start + 1);
		}
	}
}
