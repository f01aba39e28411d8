/*
 * Converts between plain text and RTF in both directions. ToRtf writes a header with a one-entry
 * font table and the font size, then escapes the text through AppendText or AppendHtml, which both
 * pass each character to AppendChar. FromRtf reads the RTF in one pass. Each '{' saves the current
 * State and each '}' restores it, so formatting and skip flags last only to the end of their
 * group. All output goes through Emit, which in HTML mode compares the wanted formatting with a
 * second State holding the tags already written.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;

namespace calrora.Rtf
{
	/// <summary>
	/// Converts between plain text and RTF. FromRtf reads the text out of an RTF document (with
	/// HtmlFormat, as HTML keeping bold, italic and underline); ToRtf writes text as an RTF
	/// document in the current font.
	/// </summary>
	public class RtfProcessor
	{
		public string CurrentFontName = "Tahoma";
		public float CurrentFontSize = 8.5f;
		/// <summary>
		/// When set, FromRtf with formatting writes HTML: text is escaped and character formatting
		/// becomes B, I and U tags.
		/// </summary>
		public bool HtmlFormat = false;

		/// <summary>
		/// Destinations whose content is not document text.
		/// </summary>
		private static readonly string[] SkippedDestinations = new string[] {
			"fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "header", "footer",
			"headerl", "headerr", "footerl", "footerr", "listtable", "listoverridetable", "rsidtbl",
			"generator", "xmlnstbl", "themedata", "datastore", "latentstyles", "filetbl", "revtbl" };

		private class State
		{
			public bool Skip;
			public bool Bold;
			public bool Italic;
			public bool Underline;
			public int UnicodeSkip = 1;

			public State Clone()
			{
				return (State)MemberwiseClone();
			}
		}

		public string ToRtf(string text, Font font)
		{
			return ToRtf(text, font, true, false);
		}

		/// <summary>
		/// font null writes CurrentFontName and CurrentFontSize. With lineBreaks, each line break
		/// becomes a paragraph; with fromHtml, the text is HTML and its tags are dropped (BR and P
		/// break lines, B, I and U format).
		/// </summary>
		public string ToRtf(string text, Font font, bool lineBreaks, bool fromHtml)
		{
			if (text == null)
				text = "";
			string fontName = font != null ? font.Name : CurrentFontName;
			float fontSize = font != null ? font.SizeInPoints : CurrentFontSize;
			StringBuilder sb = new StringBuilder();
			sb.Append(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fnil ");
			AppendEscaped(sb, fontName);
			sb.Append(";}}");
			// \fs takes half-points, so 8.5 pt gives Math.Round(17.0) = 17. The trailing space
			// ends the control word.
			sb.Append(@"\f0\fs").Append((int)Math.Round(fontSize * 2)).Append(' ');
			if (fromHtml)
				AppendHtml(sb, text, lineBreaks);
			else
				AppendText(sb, text, lineBreaks);
			sb.Append('}');
			return sb.ToString();
		}

		private static void AppendText(StringBuilder sb, string text, bool lineBreaks)
		{
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (lineBreaks && (c == '\r' || c == '\n'))
				{
					// "\r\n" counts as one break, so it produces a single \par. A lone '\r' or
					// '\n' also breaks.
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
						i++;
					sb.Append("\\par\r\n");
				}
				else
					AppendChar(sb, c);
			}
		}

		private static void AppendHtml(StringBuilder sb, string html, bool lineBreaks)
		{
			int i = 0;
			while (i < html.Length)
			{
				char c = html[i];
				if (c == '<')
				{
					// With no '>', everything from '<' to the end is used up as a tag and produces
					// no text.
					int end = html.IndexOf('>', i);
					if (end == -1)
						end = html.Length - 1;
					string tag = html.Substring(i + 1, end - i - 1).Trim().ToLower();
					// "br/" and "br /" both give "br". For "/b", Split gives "", so the name is
					// taken again from after the slash. Unknown tags and opening P tags write
					// nothing.
					string name = tag.Split(' ', '/')[0];
					bool closing = tag.StartsWith("/");
					if (closing)
						name = tag.Substring(1).Trim();
					if (name == "br" || (name == "p" && closing))
						sb.Append("\\par\r\n");
					else if (name == "b" || name == "strong")
						sb.Append(closing ? "\\b0 " : "\\b ");
					else if (name == "i" || name == "em")
						sb.Append(closing ? "\\i0 " : "\\i ");
					else if (name == "u")
						sb.Append(closing ? "\\ulnone " : "\\ul ");
					i = end + 1;
				}
				else if (c == '&')
				{
					int end = html.IndexOf(';', i);
					// An '&' with no ';' or an unknown entity stays a literal '&', and scanning
					// goes on at the next character. For example, "&copy;" comes out as the text
					// "&copy;".
					string ent = end == -1 ? "" : html.Substring(i + 1, end - i - 1);
					string val = DecodeEntity(ent);
					if (val == null)
					{
						AppendChar(sb, c);
						i++;
					}
					else
					{
						foreach (char ch in val)
							AppendChar(sb, ch);
						i = end + 1;
					}
				}
				else if (lineBreaks && (c == '\r' || c == '\n'))
				{
					// In HTML, raw line breaks are only whitespace; lines break only at BR and
					// closing P.
					sb.Append(' ');
					i++;
				}
				else
				{
					AppendChar(sb, c);
					i++;
				}
			}
		}

		private static string DecodeEntity(string ent)
		{
			switch (ent)
			{
				case "amp": return "&";
				case "lt": return "<";
				case "gt": return ">";
				case "quot": return "\"";
				case "apos": return "'";
				case "nbsp": return "\u00a0";
			}
			if (ent.StartsWith("#"))
			{
				try
				{
					// "#x41" is read as hex and "#65" as decimal, and both give 'A'. The char cast
					// keeps only the low 16 bits.
					int code = ent.StartsWith("#x") ? Convert.ToInt32(ent.Substring(2), 16) : int.Parse(ent.Substring(1));
					return ((char)code).ToString();
				}
				catch (FormatException)
				{
				}
			}
			return null;
		}

		private static void AppendEscaped(StringBuilder sb, string s)
		{
			foreach (char c in s)
				AppendChar(sb, c);
		}

		private static void AppendChar(StringBuilder sb, char c)
		{
			if (c == '\\' || c == '{' || c == '}')
				sb.Append('\\').Append(c);
			else if (c == '\t')
				sb.Append("\\tab ");
			else if (c > 127)
				sb.Append("\\u").Append((int)(short)c).Append('?');
			else
				sb.Append(c);
		}

		/// <summary>
		/// Text that is not RTF comes back as it is. Paragraphs and line breaks become "\r\n".
		/// With formatting and HtmlFormat, the result is HTML; otherwise it is plain text.
		/// </summary>
		public string FromRtf(string rtf, bool formatting)
		{
			if (rtf == null)
				return null;
			// Only a leading "{\rtf" after whitespace marks the input as RTF.
			if (!rtf.TrimStart().StartsWith("{\\rtf"))
				return rtf;
			bool html = formatting && HtmlFormat;
			StringBuilder sb = new StringBuilder();
			Stack stack = new Stack();
			State state = new State();
			State shown = new State();
			// \'hh bytes are always decoded as code page 1252, whatever \ansicpg the document
			// declares.
			Encoding enc = Encoding.GetEncoding(1252);
			int skipChars = 0;
			int i = 0;
			while (i < rtf.Length)
			{
				char c = rtf[i];
				if (c == '{')
				{
					stack.Push(state);
					state = state.Clone();
					i++;
					// "{\*" marks a group that readers may ignore, so the whole group is skipped
					// even when its control word is unknown.
					if (i + 1 < rtf.Length && rtf[i] == '\\' && rtf[i + 1] == '*')
					{
						state.Skip = true;
						i += 2;
					}
				}
				else if (c == '}')
				{
					// An unmatched '}' falls back to the default State instead of failing.
					state = stack.Count > 0 ? (State)stack.Pop() : new State();
					i++;
				}
				else if (c == '\\')
				{
					i++;
					if (i >= rtf.Length)
						break;
					c = rtf[i];
					// Handles a control symbol, which is a backslash followed by a non-letter.
					// \'hh counts as one fallback character. \~ becomes a plain space, and a
					// backslash before a line break becomes a break. Other symbols are dropped.
					if (!char.IsLetter(c))
					{
						i++;
						if (c == '\'')
						{
							string hex = i + 2 <= rtf.Length ? rtf.Substring(i, 2) : "";
							i += 2;
							if (skipChars > 0)
								skipChars--;
							else if (!state.Skip)
							{
								try
								{
									// Bad hex digits throw FormatException, which is caught, so
									// the escape writes nothing.
									Emit(sb, enc.GetString(new byte[] { Convert.ToByte(hex, 16) }), state, shown, html);
								}
								catch (FormatException)
								{
								}
							}
						}
						else if (!state.Skip)
						{
							if (c == '\\' || c == '{' || c == '}')
								Emit(sb, c.ToString(), state, shown, html);
							else if (c == '~')
								Emit(sb, " ", state, shown, html);
							else if (c == '\r' || c == '\n')
								Emit(sb, "\r\n", state, shown, html);
						}
						continue;
					}
					int start = i;
					while (i < rtf.Length && char.IsLetter(rtf[i]))
						i++;
					string word = rtf.Substring(start, i - start);
					int param = 0;
					bool hasParam = false;
					int pstart = i;
					if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
					{
						i++;
						while (i < rtf.Length && char.IsDigit(rtf[i]))
							i++;
						hasParam = int.TryParse(rtf.Substring(pstart, i - pstart), out param);
					}
					if (i < rtf.Length && rtf[i] == ' ')
						i++;
					// The skip flag goes on the current group's state, so everything up to the
					// matching '}' is dropped.
					if (Array.IndexOf(SkippedDestinations, word) != -1)
					{
						state.Skip = true;
						continue;
					}
					if (state.Skip)
						continue;
					switch (word)
					{
						case "par":
						case "line":
						case "sect":
						case "page":
							Emit(sb, "\r\n", state, shown, html);
							break;
						case "tab":
							Emit(sb, "\t", state, shown, html);
							break;
						case "emdash":
							Emit(sb, "\u2014", state, shown, html);
							break;
						case "endash":
							Emit(sb, "\u2013", state, shown, html);
							break;
						case "bullet":
							Emit(sb, "\u2022", state, shown, html);
							break;
						case "lquote":
							Emit(sb, "\u2018", state, shown, html);
							break;
						case "rquote":
							Emit(sb, "\u2019", state, shown, html);
							break;
						case "ldblquote":
							Emit(sb, "\u201c", state, shown, html);
							break;
						case "rdblquote":
							Emit(sb, "\u201d", state, shown, html);
							break;
						case "b":
							// "\b" and "\b1" turn bold on; "\b0" turns it off.
							state.Bold = !hasParam || param != 0;
							break;
						case "i":
							state.Italic = !hasParam || param != 0;
							break;
						case "ul":
							state.Underline = !hasParam || param != 0;
							break;
						case "ulnone":
							state.Underline = false;
							break;
						case "plain":
							state.Bold = state.Italic = state.Underline = false;
							break;
						case "uc":
							state.UnicodeSkip = param;
							break;
						case "u":
							if (param < 0)
								param += 65536;
							Emit(sb, ((char)param).ToString(), state, shown, html);
							skipChars = state.UnicodeSkip;
							break;
					}
				}
				else if (c == '\r' || c == '\n')
				{
					// Raw CR and LF in RTF carry no meaning; only control words break lines.
					i++;
				}
				else
				{
					i++;
					if (skipChars > 0)
						skipChars--;
					else if (!state.Skip)
						Emit(sb, c.ToString(), state, shown, html);
				}
			}
			if (html)
				Emit(sb, "", new State(), shown, true);
			return sb.ToString();
		}

		/// <summary>
		/// In HTML, tags are closed and opened only where the formatting changes, just before the
		/// text that needs it.
		/// </summary>
		private static void Emit(StringBuilder sb, string text, State state, State shown, bool html)
		{
			if (!html)
			{
				sb.Append(text);
				return;
			}
			// Tags change only when text is written, so state changes with no text in between add
			// no tags. Closing in U, I, B order and opening in B, I, U order gives
			// "<B>a<I>b</I>c</B>" for bold "a", bold italic "b" and bold "c".
			if (shown.Underline && !state.Underline) { sb.Append("</U>"); shown.Underline = false; }
			if (shown.Italic && !state.Italic) { sb.Append("</I>"); shown.Italic = false; }
			if (shown.Bold && !state.Bold) { sb.Append("</B>"); shown.Bold = false; }
			if (!shown.Bold && state.Bold) { sb.Append("<B>"); shown.Bold = true; }
			if (!shown.Italic && state.Italic) { sb.Append("<I>"); shown.Italic = true; }
			if (!shown.Underline && state.Underline) { sb.Append("<U>"); shown.Underline = true; }
			foreach (char ch in text)
			{
				if (ch == '<') sb.Append("&lt;");
				else if (ch == '>') sb.Append("&gt;");
				else if (ch == '&') sb.Append("&amp;");
				else sb.Append(ch);
			}
		}
	}
}
