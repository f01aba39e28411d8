using System;
using System.Collections;
using System.Collections.Generic;

namespace GenParser
{
	/// <summary>
	/// Recursive-descent parser driven by the grammar attributes. A grammar class is the sequence of
	/// its fields and properties marked [Order(n)]: a string holding an initial value is a keyword
	/// that must be written as is, a [Literal] string takes one token, a [OneOf] member takes the
	/// first alternative that lets the rest of the input parse, an [Optional] member may be left
	/// out (null), an array or list is one or more items with the [ListSeparator] between them,
	/// [TextStream] takes raw text, and a member of a class type is parsed as that class. A member
	/// that cannot make the whole parse succeed is tried with its next alternative (backtracking).
	/// </summary>
	public partial class Parser
	{
		/// <summary>
		/// The object the last parse produced.
		/// </summary>
		public object Root;

		/// <summary>
		/// When set, each grammar class tried and where is written to the trace.
		/// </summary>
		public bool Debug;

		/// <summary>
		/// When set, "prefix:name" is read as one name (the parser's own scanner only).
		/// </summary>
		public bool EnableNamespacePrefixes = true;

		/// <summary>
		/// Grammar types that are parsed as another type: key Type, value Type. A member marked
		/// [NoTypeSubst] is parsed as declared.
		/// </summary>
		public Hashtable TypeSubstitutions;

		/// <summary>
		/// Bound on the steps one parse may take (plus StepsPerToken for each token), so that
		/// input that does not match cannot keep the backtracking busy for long.
		/// </summary>
		public int MaxSteps = 2000000;
		public int StepsPerToken = 100;

		internal TokenList Tokens;
		int furthest;
		List<string> expected = new List<string>();
		int steps;

		public Parser()
		{
		}

		/// <summary>
		/// Parses text as an instance of rootType into Root. With wholeText the whole text must be
		/// taken; otherwise the longest start of it that parses is enough.
		/// </summary>
		public Parser(Type rootType, string text, bool wholeText)
		{
			Root = Parse(rootType, text, wholeText);
		}

		/// <summary>
		/// Parses text as an instance of rootType. Throws ParserException when it does not parse.
		/// </summary>
		public object Parse(Type rootType, string text, bool wholeText)
		{
			if (text == null)
				throw new ArgumentNullException("text");
			Tokens = TokenList.FromText(text, EnableNamespacePrefixes);
			int end;
			return ParseTokens(rootType, wholeText, out end);
		}

		/// <summary>
		/// Parses the tokens after the tokenizer's bookmark as an instance of rootType and leaves
		/// the bookmark on the last token taken.
		/// </summary>
		public object ParseFrom(Type rootType, AppSharp.XAML.Tokenizer tokens)
		{
			Tokens = TokenList.FromTokenizer(tokens);
			int end;
			object ret = ParseTokens(rootType, false, out end);
			// Tokens may be left over at the end (e.g. closing separators), but when a part of the
			// grammar failed on a token further on than the parse got, the text has an error there.
			if (end < Tokens.Count && furthest >= end && furthest < Tokens.Count)
				throw MakeError();
			tokens.Bookmark = Tokens.TokenizerIndex(end) - 1;
			return ret;
		}

		object ParseTokens(Type rootType, bool wholeText, out int end)
		{
			furthest = -1;
			expected.Clear();
			steps = 0;

			foreach (Match m in ParseType(rootType, 0, false))
			{
				if (!wholeText || m.End == Tokens.Count)
				{
					end = m.End;
					return m.Value;
				}
				Fail(m.End, "end of text");
			}

			throw MakeError();
		}

		internal struct Match
		{
			public object Value;
			public int End;

			public Match(object value, int end)
			{
				Value = value;
				End = end;
			}
		}

		/// <summary>
		/// Notes that something expected was not found at pos; the error reported is the one
		/// furthest into the text.
		/// </summary>
		internal void Fail(int pos, string what)
		{
			if (pos > furthest)
			{
				furthest = pos;
				expected.Clear();
			}
			if (pos == furthest && !expected.Contains(what))
				expected.Add(what);
		}

		internal ParserException MakeError()
		{
			int pos = furthest < 0 ? 0 : furthest;
			List<string> shown = expected.Count > 8 ? expected.GetRange(0, 8) : expected;
			string exp = expected.Count == 0 ? "" : "expected " + string.Join(" or ", shown.ToArray()) + (shown.Count < expected.Count ? " ..." : "");
			if (pos >= Tokens.Count)
			{
				Token last = Tokens.Count == 0 ? null : Tokens[Tokens.Count - 1];
				return new ParserException("Unexpected end of text" + (exp == "" ? "" : ", " + exp),
					last == null ? 1 : last.Line, last == null ? 0 : last.Column + last.Text.Length);
			}
			Token tok = Tokens[pos];
			return new ParserException("Syntax error at '" + tok.Text + "'" + (exp == "" ? "" : ", " + exp), tok.Line, tok.Column);
		}

		void Step()
		{
			if (++steps > MaxSteps && steps > (long)StepsPerToken * Tokens.Count)
				throw new ParserException("The text is too complex to parse", furthest < 0 || furthest >= Tokens.Count ? 0 : Tokens[furthest].Line, furthest < 0 || furthest >= Tokens.Count ? 0 : Tokens[furthest].Column);
		}

		internal Type Substitute(Type t, bool noSubst)
		{
			if (!noSubst && TypeSubstitutions != null && TypeSubstitutions.ContainsKey(t))
				return (Type)TypeSubstitutions[t];
			return t;
		}

		/// <summary>
		/// Every way an instance of t can be read from pos, the preferred (greediest) first. The
		/// instance is reused between the ways, so a caller takes each before asking for the next.
		/// </summary>
		internal IEnumerable<Match> ParseType(Type t, int pos, bool noSubst)
		{
			t = Substitute(t, noSubst);
			Step();

			if (Debug)
				System.Diagnostics.Trace.WriteLine("GenParser: " + t.Name + " at " + (pos < Tokens.Count ? "'" + Tokens[pos].Text + "'" : "end"));

			if (typeof(ISelfParsing).IsAssignableFrom(t))
			{
				ISelfParsing sp = (ISelfParsing)Activator.CreateInstance(t);
				int end = sp.Parse(this, pos);
				if (end >= 0)
					yield return new Match(sp, end);
				yield break;
			}

			if (t.IsAbstract || t.IsInterface || t.GetConstructor(Type.EmptyTypes) == null)
				throw new ParserException("The grammar type " + t.FullName + " cannot be created", 0, 0);

			GrammarMember[] members = GrammarMember.Get(t);
			object inst = Activator.CreateInstance(t);

			foreach (int end in ParseMembers(inst, members, 0, pos))
				yield return new Match(inst, end);
		}

		IEnumerable<int> ParseMembers(object inst, GrammarMember[] members, int i, int pos)
		{
			if (i == members.Length)
			{
				yield return pos;
				yield break;
			}

			GrammarMember gm = members[i];
			foreach (Match m in ParseMember(gm, pos))
			{
				gm.SetValue(inst, m.Value);
				foreach (int end in ParseMembers(inst, members, i + 1, m.End))
					yield return end;
			}
		}

		IEnumerable<Match> ParseMember(GrammarMember gm, int pos)
		{
			IEnumerable<Match> inner;

			if (gm.TextStream != null)
				inner = ParseTextStream(gm, pos);
			else if (gm.IsList)
				inner = ParseList(gm, pos);
			else
				inner = ParseSingle(gm, gm.Type, pos);

			foreach (Match m in inner)
				if (gm.Accepts(m.Value))
					yield return m;

			if (gm.Optional)
				yield return new Match(null, pos);
		}

		IEnumerable<Match> ParseTextStream(GrammarMember gm, int pos)
		{
			int end = pos;
			while (end < Tokens.Count && Tokens[end].Text != gm.TextStream.Terminator)
				end++;
			yield return new Match(Tokens.GetText(pos, end), end);
		}

		IEnumerable<Match> ParseList(GrammarMember gm, int pos)
		{
			List<object> items = new List<object>();
			foreach (int end in ListFrom(gm, items, pos))
				yield return new Match(gm.MakeList(items), end);
		}

		/// <summary>
		/// Adds items from pos, the longest list first. Repeated separators count as one.
		/// </summary>
		IEnumerable<int> ListFrom(GrammarMember gm, List<object> items, int pos)
		{
			int p = pos;
			if (items.Count > 0)
			{
				string sep = gm.ListSeparator == null ? null : gm.ListSeparator.Separator;
				if (!string.IsNullOrEmpty(sep))
				{
					p = MatchKeyword(sep, pos);
					if (p < 0)
					{
						yield return pos;
						yield break;
					}
					int q;
					while ((q = TryKeyword(sep, p)) >= 0)
						p = q;
				}
			}

			foreach (Match m in ParseSingle(gm, gm.ElementType, p))
			{
				if (m.End == p || !(m.Value == null || gm.ElementType.IsInstanceOfType(m.Value)))
					continue;
				items.Add(m.Value);
				foreach (int end in ListFrom(gm, items, m.End))
					yield return end;
				items.RemoveAt(items.Count - 1);
			}

			if (items.Count > 0)
				yield return pos;
		}

		IEnumerable<Match> ParseSingle(GrammarMember gm, Type type, int pos)
		{
			if (gm.OneOf != null)
			{
				// Keywords first, the longest match first, then the grammar types in their order.
				List<string> words = new List<string>();
				foreach (object choice in gm.OneOf.Choices)
				{
					string s = choice as string;
					if (s != null)
						words.Add(s);
				}
				words.Sort(delegate (string a, string b) { return b.Length.CompareTo(a.Length); });
				foreach (string s in words)
				{
					int end = MatchKeyword(s, pos);
					if (end >= 0)
						yield return new Match(s, end);
				}
				foreach (object choice in gm.OneOf.Choices)
				{
					Type ct = choice as Type;
					if (ct == null)
						continue;
					foreach (Match m in ParseType(ct, pos, gm.NoTypeSubst))
						yield return m;
				}
				yield break;
			}

			if (type == typeof(string))
			{
				string kw = gm.IsList ? null : gm.Default as string;
				if (gm.Literal != null || string.IsNullOrEmpty(kw))
				{
					int end = MatchLiteral(pos, gm.Literal != null && gm.Literal.NameOnly);
					if (end >= 0)
					{
						string text = TokenText(pos, end);
						if (gm.Literal != null && gm.Literal.RemoveQuotes && Tokens[pos].Kind == TokenKind.String && text.Length >= 2)
							text = text.Substring(1, text.Length - 2).Replace("\\" + text[0], text[0].ToString());
						yield return new Match(text, end);
					}
				}
				else
				{
					int end = MatchKeyword(kw, pos);
					if (end >= 0)
						yield return new Match(kw, end);
				}
				yield break;
			}

			if (type.IsPrimitive || type == typeof(decimal))
			{
				int end = MatchLiteral(pos, false);
				if (end >= 0)
				{
					object val = null;
					try
					{
						val = Convert.ChangeType(TokenText(pos, end), type, System.Globalization.CultureInfo.InvariantCulture);
					}
					catch (FormatException)
					{
						Fail(pos, "a " + type.Name);
					}
					if (val != null)
						yield return new Match(val, end);
				}
				yield break;
			}

			foreach (Match m in ParseType(type, pos, gm.NoTypeSubst))
				yield return m;
		}

		string TokenText(int pos, int end)
		{
			if (end == pos + 1)
				return Tokens[pos].Text;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = pos; i < end; i++)
				sb.Append(Tokens[i].Text);
			return sb.ToString();
		}

		/// <summary>
		/// Matches a keyword or symbol at pos and returns the position after it, or -1. A word is
		/// one token compared without regard to case; symbols may span touching tokens, so "//"
		/// or "!=" match two one-character tokens.
		/// </summary>
		internal int MatchKeyword(string kw, int pos)
		{
			int end = TryKeyword(kw, pos);
			if (end < 0)
				Fail(pos, "'" + kw + "'");
			return end;
		}

		/// <summary>
		/// MatchKeyword without noting a failure for the error message.
		/// </summary>
		internal int TryKeyword(string kw, int pos)
		{
			if (pos >= Tokens.Count)
				return -1;

			Token tok = Tokens[pos];
			if (TokenList.IsNameChar(kw[0]))
			{
				if (tok.Kind != TokenKind.String && string.Equals(tok.Text, kw, StringComparison.OrdinalIgnoreCase))
					return pos + 1;
				return -1;
			}

			int at = 0;
			int p = pos;
			while (at < kw.Length)
			{
				if (p >= Tokens.Count || (p > pos && Tokens[p].SpaceBefore) || Tokens[p].Kind == TokenKind.String ||
					at + Tokens[p].Text.Length > kw.Length || string.CompareOrdinal(kw, at, Tokens[p].Text, 0, Tokens[p].Text.Length) != 0)
					return -1;
				at += Tokens[p].Text.Length;
				p++;
			}
			return p;
		}

		/// <summary>
		/// Matches one literal token at pos: a name, or, unless nameOnly, also a number (with a
		/// touching minus sign) or a quoted string.
		/// </summary>
		internal int MatchLiteral(int pos, bool nameOnly)
		{
			if (pos < Tokens.Count)
			{
				Token tok = Tokens[pos];
				if (tok.Kind == TokenKind.Word)
					return pos + 1;
				if (!nameOnly)
				{
					if (tok.Kind == TokenKind.Number || tok.Kind == TokenKind.String)
						return pos + 1;
					if (tok.Text == "-" && pos + 1 < Tokens.Count && Tokens[pos + 1].Kind == TokenKind.Number && !Tokens[pos + 1].SpaceBefore)
						return pos + 2;
				}
			}
			Fail(pos, nameOnly ? "a name" : "a value");
			return -1;
		}
	}
}
