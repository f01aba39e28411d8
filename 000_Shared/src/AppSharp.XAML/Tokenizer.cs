using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AppSharp.XAML
{
	/// <summary>
	/// Splits text into tokens and walks them. A token is a word (letters, digits and the
	/// constNeverSep characters; a word may start with '#' or '&amp;'), a number ("12", "1.5"), a
	/// quoted string (quotes kept), a character of constAlwaysSeparate, or a run of other
	/// constSymbols characters ("!=", ".."). Whitespace separates tokens unless it is made a symbol.
	/// Bookmark is the index of the last token taken, -1 before the first.
	/// In XML mode (SetUpXml) the text is read as markup: "&lt;", "&lt;/", "/&gt;", "&gt;", "=",
	/// names, quoted attribute values, and each run of text between tags as one token.
	/// </summary>
	public class Tokenizer
	{
		public string constSymbols = "~!@#$%^&*()-+=[]{}|\\:;<>,.?/'`\"";
		public string constAlwaysSeparate = "()[]{},;:?=*@";
		public string constNeverSep = "_";

		/// <summary>Two-character operators kept as one token even when their characters always separate.</summary>
		static readonly string[] operators = { "!=", "<=", ">=", "==", "<>" };

		/// <summary>A '"' starts a string token that runs to the next unescaped '"'.</summary>
		public bool ProcessQuotes = true;
		/// <summary>Inside a string, "" stands for one quote (CSV).</summary>
		public bool ProcessDoubleQuotes;
		/// <summary>'#' starts a comment token that runs to the end of the line.</summary>
		public bool ProcessPoundComments;
		/// <summary>NextIs and NextAre take '*' in the expected text as any run of characters.</summary>
		public bool AllowWildcards;
		/// <summary>Reads the text as XML markup.</summary>
		public bool XmlMode;

		class Token
		{
			public string Text;
			public int Start = -1, End = -1, Line;
			public bool Comment;
		}

		List<Token> tokens = new List<Token>();
		string source;
		int pos;

		public Tokenizer()
		{
		}

		public Tokenizer(string text)
		{
			Read(text);
		}

		/// <summary>Takes the given strings as the tokens, in order; null items stay null.</summary>
		public Tokenizer(ArrayList items)
		{
			foreach (object o in items)
			{
				Token t = new Token();
				t.Text = o == null ? null : o.ToString();
				tokens.Add(t);
			}
		}

		public void SetAlwaysSeparate(string chars)
		{
			constAlwaysSeparate = chars;
		}

		public void SetSymbols(string chars)
		{
			constSymbols = chars;
		}

		/// <summary>The number of tokens.</summary>
		public int Length
		{
			get { return tokens.Count; }
		}

		public string this[int index]
		{
			get { return tokens[index].Text; }
			set { tokens[index].Text = value; }
		}

		/// <summary>The index of the last token taken; setting it makes the next token index value + 1.</summary>
		public int Bookmark
		{
			get { return pos - 1; }
			set { pos = Math.Max(0, Math.Min(value + 1, tokens.Count)); }
		}

		/// <summary>The character offset of a token in the text read, or -1 when it has none.</summary>
		public int GetTokenPosition(int index)
		{
			return tokens[index].Start;
		}

		/// <summary>The line (from 1) of a token in the text read, or 0 when it has none.</summary>
		public int GetTokenLine(int index)
		{
			return tokens[index].Line;
		}

		public void QuickParse(string text)
		{
			Read(text);
		}

		/// <summary>Replaces the tokens with those of the text and starts at the first.</summary>
		public void Read(string text)
		{
			tokens.Clear();
			pos = 0;
			source = text ?? "";
			if (XmlMode)
				ReadXml(source);
			else
				ReadText(source);
		}

		bool IsSymbol(char c)
		{
			return constSymbols.IndexOf(c) >= 0 && constNeverSep.IndexOf(c) < 0;
		}

		bool IsSeparate(char c)
		{
			return constAlwaysSeparate.IndexOf(c) >= 0;
		}

		bool IsWordChar(char c)
		{
			if (IsSeparate(c))
				return false;
			if (constNeverSep.IndexOf(c) >= 0)
				return true;
			return !char.IsWhiteSpace(c) && !IsSymbol(c) && !(ProcessQuotes && c == '"');
		}

		void Add(int start, int end, int line, bool comment)
		{
			Token t = new Token();
			t.Start = start;
			t.End = end;
			t.Line = line;
			t.Comment = comment;
			t.Text = source.Substring(start, end - start);
			tokens.Add(t);
		}

		void ReadText(string text)
		{
			int i = 0, line = 1;
			while (i < text.Length)
			{
				char c = text[i];
				int start = i;

				if (char.IsWhiteSpace(c) && !IsSymbol(c) && !IsSeparate(c))
				{
					if (c == '\n')
						line++;
					i++;
					continue;
				}

				if (ProcessPoundComments && c == '#')
				{
					while (i < text.Length && text[i] != '\n')
						i++;
					Add(start, i, line, true);
					continue;
				}

				if (ProcessQuotes && c == '"')
				{
					i++;
					while (i < text.Length)
					{
						if (text[i] == '\\' && !ProcessDoubleQuotes && i + 1 < text.Length)
						{
							i += 2;
							continue;
						}
						if (text[i] == '"')
						{
							if (ProcessDoubleQuotes && i + 1 < text.Length && text[i + 1] == '"')
							{
								i += 2;
								continue;
							}
							i++;
							break;
						}
						if (text[i] == '\n')
							line++;
						i++;
					}
					Add(start, i, line, false);
					continue;
				}

				bool negative = c == '-' && i + 1 < text.Length && char.IsDigit(text[i + 1]) && IsSymbol(c) && IsWordChar(text[i + 1]) && AfterOperator();
				if (negative || char.IsDigit(c) && IsWordChar(c))
				{
					if (negative)
						i++;
					while (i < text.Length && char.IsDigit(text[i]))
						i++;
					if (i + 1 < text.Length && text[i] == '.' && char.IsDigit(text[i + 1]))
					{
						i++;
						while (i < text.Length && char.IsDigit(text[i]))
							i++;
					}
					while (i < text.Length && IsWordChar(text[i]))
						i++;
					Add(start, i, line, false);
					continue;
				}

				if (IsWordChar(c) || ((c == '#' || c == '&') && !IsSeparate(c) && i + 1 < text.Length && (char.IsLetter(text[i + 1]) || text[i + 1] == '_')))
				{
					i++;
					while (i < text.Length && IsWordChar(text[i]))
						i++;
					Add(start, i, line, false);
					continue;
				}

				// symbols
				if (i + 1 < text.Length && Array.IndexOf(operators, text.Substring(i, 2)) >= 0 && IsSymbol(text[i + 1]))
				{
					i += 2;
					Add(start, i, line, false);
					continue;
				}
				if (IsSeparate(c))
				{
					i++;
					Add(start, i, line, false);
					continue;
				}
				i++;
				while (i < text.Length && IsSymbol(text[i]) && !IsSeparate(text[i]) && !(ProcessQuotes && text[i] == '"')
					&& !(ProcessPoundComments && text[i] == '#'))
				{
					if (text[i] == '\n')
						line++;
					i++;
				}
				Add(start, i, line, false);
			}
		}

		/// <summary>True at the start or after a token that can't end an operand, so a '-' there is a sign.</summary>
		bool AfterOperator()
		{
			if (tokens.Count == 0)
				return true;
			string last = tokens[tokens.Count - 1].Text;
			if (string.IsNullOrEmpty(last) || last == ")" || last == "]" || last == "}")
				return false;
			char c = last[last.Length - 1];
			return !(char.IsLetterOrDigit(c) || c == '_' || c == '"' || constNeverSep.IndexOf(c) >= 0);
		}

		/// <summary>Tokens of XML markup; comments, processing instructions and declarations are dropped.</summary>
		void ReadXml(string text)
		{
			int i = 0, line = 1;
			bool inTag = false;
			while (i < text.Length)
			{
				char c = text[i];
				int start = i;
				if (!inTag)
				{
					if (c == '<')
					{
						if (string.CompareOrdinal(text, i, "<!--", 0, 4) == 0)
						{
							int e = text.IndexOf("-->", i + 4, StringComparison.Ordinal);
							i = e < 0 ? text.Length : e + 3;
							continue;
						}
						if (string.CompareOrdinal(text, i, "<![CDATA[", 0, 9) == 0)
						{
							int e = text.IndexOf("]]>", i + 9, StringComparison.Ordinal);
							int stop = e < 0 ? text.Length : e + 3;
							Add(start, stop, line, false);
							i = stop;
							continue;
						}
						if (i + 1 < text.Length && (text[i + 1] == '?' || text[i + 1] == '!'))
						{
							int e = text.IndexOf('>', i);
							i = e < 0 ? text.Length : e + 1;
							continue;
						}
						if (i + 1 < text.Length && text[i + 1] == '/')
						{
							i += 2;
							Add(start, i, line, false);
						}
						else
						{
							i++;
							Add(start, i, line, false);
						}
						inTag = true;
						continue;
					}
					// a run of text up to the next tag; whitespace-only runs are dropped
					while (i < text.Length && text[i] != '<')
					{
						if (text[i] == '\n')
							line++;
						i++;
					}
					if (text.Substring(start, i - start).Trim().Length > 0)
						Add(start, i, line, false);
					continue;
				}
				if (char.IsWhiteSpace(c))
				{
					if (c == '\n')
						line++;
					i++;
					continue;
				}
				if (c == '>')
				{
					i++;
					Add(start, i, line, false);
					inTag = false;
					continue;
				}
				if (c == '/' && i + 1 < text.Length && text[i + 1] == '>')
				{
					i += 2;
					Add(start, i, line, false);
					inTag = false;
					continue;
				}
				if (c == '=')
				{
					i++;
					Add(start, i, line, false);
					continue;
				}
				if (c == '"' || c == '\'')
				{
					int e = text.IndexOf(c, i + 1);
					i = e < 0 ? text.Length : e + 1;
					Add(start, i, line, false);
					continue;
				}
				while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '=' && text[i] != '>' && text[i] != '/' && text[i] != '"' && text[i] != '\'')
					i++;
				if (i == start)
					i++;
				Add(start, i, line, false);
			}
		}

		/// <summary>Drops the comment tokens that ProcessPoundComments made.</summary>
		public void RemovePoundComments()
		{
			tokens.RemoveAll(t => t.Comment);
			if (pos > tokens.Count)
				pos = tokens.Count;
		}

		public bool EOF()
		{
			return pos >= tokens.Count;
		}

		/// <summary>The next token without taking it; "" at the end.</summary>
		public string Peek()
		{
			return pos < tokens.Count ? (tokens[pos].Text ?? "") : "";
		}

		/// <summary>Takes the next token.</summary>
		public string GetNext()
		{
			if (pos >= tokens.Count)
				throw new ApplicationException("Unexpected end of text" + LocationSuffix());
			return tokens[pos++].Text;
		}

		/// <summary>Takes the next token without its surrounding quotes.</summary>
		public string GetNextRemoveQuotes()
		{
			return Radeo.Utilities.Utility.RemoveQuotes(GetNext());
		}

		public void Skip()
		{
			if (pos < tokens.Count)
				pos++;
		}

		/// <summary>Steps back one token; false at the start.</summary>
		public bool BackOne()
		{
			if (pos == 0)
				return false;
			pos--;
			return true;
		}

		bool Matches(string token, string expected)
		{
			if (token == null || expected == null)
				return token == expected;
			if (AllowWildcards && expected.IndexOf('*') >= 0 && expected != "*")
			{
				string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(expected).Replace("\\*", ".*") + "$";
				return System.Text.RegularExpressions.Regex.IsMatch(token, pattern);
			}
			if (AllowWildcards && expected == "*")
				return true;
			return token == expected;
		}

		public bool NextIs(string expected)
		{
			return pos < tokens.Count && Matches(tokens[pos].Text, expected);
		}

		/// <summary>True when the next tokens are the given ones, in order; empty items are ignored.</summary>
		public bool NextAre(string[] expected)
		{
			int p = pos;
			foreach (string e in expected)
			{
				if (e == null || e == "")
					continue;
				if (p >= tokens.Count || !Matches(tokens[p].Text, e))
					return false;
				p++;
			}
			return true;
		}

		/// <summary>Takes the next token when it is the expected one.</summary>
		public bool NextIsAndEat(string expected)
		{
			if (!NextIs(expected))
				return false;
			pos++;
			return true;
		}

		/// <summary>Takes the next token, which must be the expected one.</summary>
		public void MustBe(string expected)
		{
			if (!NextIs(expected))
				throw new ApplicationException("Expected '" + expected + "' but found " + (EOF() ? "the end of the text" : "'" + Peek() + "'") + LocationSuffix());
			pos++;
		}

		/// <summary>Takes the next tokens, which must be the expected ones in order; empty items are ignored.</summary>
		public void MustBe(params string[] expected)
		{
			foreach (string e in expected)
				if (!string.IsNullOrEmpty(e))
					MustBe(e);
		}

		/// <summary>Takes tokens up to and including the next one that is term, or to the end.</summary>
		public void SkipToNext(string term)
		{
			while (pos < tokens.Count)
			{
				if (Matches(tokens[pos++].Text, term))
					return;
			}
		}

		public string GetLiteralText(int first, int last)
		{
			return GetLiteralText(first, last, false);
		}

		/// <summary>
		/// The text as written from the first character of token first to the last character of
		/// token last; without source positions the tokens joined by spaces.
		/// </summary>
		public string GetLiteralText(int first, int last, bool trim)
		{
			if (first < 0)
				first = 0;
			if (last >= tokens.Count)
				last = tokens.Count - 1;
			if (last < first)
				return "";
			string ret;
			if (source != null && tokens[first].Start >= 0 && tokens[last].End >= 0)
				ret = source.Substring(tokens[first].Start, tokens[last].End - tokens[first].Start);
			else
			{
				StringBuilder sb = new StringBuilder();
				for (int i = first; i <= last; i++)
				{
					if (i > first)
						sb.Append(' ');
					sb.Append(tokens[i].Text);
				}
				ret = sb.ToString();
			}
			return trim ? ret.Trim() : ret;
		}

		string LocationSuffix()
		{
			return " (" + DebugGetLocation + ")";
		}

		/// <summary>Where the tokenizer is, as line and token number, for messages.</summary>
		public string DebugGetLocation
		{
			get
			{
				int idx = Math.Min(pos, tokens.Count - 1);
				int line = idx >= 0 ? tokens[idx].Line : 0;
				return (line > 0 ? "line " + line + ", " : "") + "token " + (pos + 1) + " of " + tokens.Count;
			}
		}

		/// <summary>The tokens around the current position, the next one marked.</summary>
		public string DebugGetLocationTokens
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				for (int i = Math.Max(0, pos - 5); i < Math.Min(tokens.Count, pos + 5); i++)
				{
					if (sb.Length > 0)
						sb.Append(' ');
					if (i == pos)
						sb.Append(">>");
					sb.Append(tokens[i].Text);
				}
				return sb.ToString();
			}
		}

		const int StreamMagic = 0x4B4F5431;

		/// <summary>Writes the tokens in compact binary form, which Load reads back.</summary>
		public void Save(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream, Encoding.UTF8);
			w.Write(StreamMagic);
			w.Write(XmlMode);
			w.Write(tokens.Count);
			foreach (Token t in tokens)
			{
				w.Write(t.Text != null);
				if (t.Text != null)
					w.Write(t.Text);
			}
			w.Flush();
		}

		/// <summary>Replaces the tokens with those Save wrote; throws when the data is not such a stream.</summary>
		public void Load(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream, Encoding.UTF8);
			if (r.ReadInt32() != StreamMagic)
				throw new ApplicationException("The data is not a compiled token stream");
			XmlMode = r.ReadBoolean();
			int n = r.ReadInt32();
			tokens.Clear();
			source = null;
			pos = 0;
			for (int i = 0; i < n; i++)
			{
				Token t = new Token();
				t.Text = r.ReadBoolean() ? r.ReadString() : null;
				tokens.Add(t);
			}
		}

		/// <summary>True when the bytes start like a stream that Save wrote.</summary>
		public static bool IsTokenStream(byte[] data)
		{
			return data != null && data.Length >= 4 && BitConverter.ToInt32(data, 0) == StreamMagic;
		}
	}
}
