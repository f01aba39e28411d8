/*
 * Reads one XML element, with its attributes, text and nested elements, from a Tokenizer into a
 * tree of nodes, and writes such a tree back as XML text. Parse skips tokens up to the first "<",
 * and ParseElement then calls itself once for each child element. Attribute values and text go
 * through Decode, while CDATA sections are taken as they stand. ToXml walks the tree through
 * Write, escaping attribute values and text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AppSharp.XAML
{
	/// <summary>An element of a XAML document as the Compiler reads it: name, attributes, text and children.</summary>
	public class XamlNode
	{
		public string Name;
		public List<KeyValuePair<string, string>> Attributes = new List<KeyValuePair<string, string>>();
		public List<XamlNode> Children = new List<XamlNode>();
		public string Text;

		/// <summary>
		/// Names are compared case-sensitively; only the first match counts, so a duplicate
		/// attribute's later values are never returned.
		/// </summary>
		public string GetAttribute(string name)
		{
			foreach (KeyValuePair<string, string> a in Attributes)
				if (a.Key == name)
					return a.Value;
			return null;
		}

		/// <summary>Reads one element, with its content, from XML-mode tokens.</summary>
		public static XamlNode Parse(Tokenizer tokens)
		{
			while (!tokens.EOF() && !tokens.NextIs("<"))
				tokens.Skip();	// text before the root element
			XamlNode node = ParseElement(tokens);
			return node;
		}

		static XamlNode ParseElement(Tokenizer tokens)
		{
			tokens.MustBe("<");
			XamlNode node = new XamlNode();
			node.Name = tokens.GetNext();
			while (!tokens.NextIs(">") && !tokens.NextIs("/>"))
			{
				string attr = tokens.GetNext();
				tokens.MustBe("=");
				string val = tokens.GetNext();
				// Only the first character is checked, and one character is cut from each end;
				// e.g. "x&amp;y" in quotes ends up as x&y after Decode.
				if (val.Length >= 2 && (val[0] == '"' || val[0] == '\''))
					val = val.Substring(1, val.Length - 2);
				node.Attributes.Add(new KeyValuePair<string, string>(attr, Decode(val)));
			}
			// A self-closing element keeps Text null and has no children.
			if (tokens.NextIsAndEat("/>"))
				return node;
			tokens.MustBe(">");
			StringBuilder text = null;
			while (true)
			{
				if (tokens.EOF())
					throw new ApplicationException("The element <" + node.Name + "> is not closed");
				if (tokens.NextIs("</"))
				{
					tokens.Skip();
					string end = tokens.GetNext();
					// The closing name must match exactly, so the mismatch fails here rather than
					// later.
					if (end != node.Name)
						throw new ApplicationException("Expected </" + node.Name + "> but found </" + end + "> (" + tokens.DebugGetLocation + ")");
					tokens.MustBe(">");
					break;
				}
				if (tokens.NextIs("<"))
				{
					node.Children.Add(ParseElement(tokens));
					continue;
				}
				string t = tokens.GetNext();
				if (text == null)
					text = new StringBuilder();
				// Nine characters of "<![CDATA[" and three of "]]>" are cut off, and the content
				// is not decoded.
				if (t.StartsWith("<![CDATA[", StringComparison.Ordinal))
					text.Append(t.Substring(9, t.Length - 12));
				else
					text.Append(Decode(t));
			}
			if (text != null)
				node.Text = node.Children.Count == 0 ? text.ToString().Trim() : text.ToString();
			return node;
		}

		/// <summary>Replaces the XML character references and the five named entities.</summary>
		public static string Decode(string s)
		{
			if (s == null || s.IndexOf('&') < 0)
				return s;
			StringBuilder sb = new StringBuilder();
			int i = 0;
			while (i < s.Length)
			{
				if (s[i] == '&')
				{
					// With no ';' after the '&', or an unknown entity name, the '&' is copied as
					// it stands.
					int semi = s.IndexOf(';', i);
					if (semi > i)
					{
						string ent = s.Substring(i + 1, semi - i - 1);
						string rep = null;
						switch (ent)
						{
							case "lt": rep = "<"; break;
							case "gt": rep = ">"; break;
							case "amp": rep = "&"; break;
							case "quot": rep = "\""; break;
							case "apos": rep = "'"; break;
							default:
								// Numeric references take hex or decimal; "#x41" and "#65" both
								// give "A".
								if (ent.StartsWith("#x") || ent.StartsWith("#X"))
									rep = char.ConvertFromUtf32(Convert.ToInt32(ent.Substring(2), 16));
								else if (ent.StartsWith("#"))
									rep = char.ConvertFromUtf32(int.Parse(ent.Substring(1)));
								break;
						}
						if (rep != null)
						{
							sb.Append(rep);
							i = semi + 1;
							continue;
						}
					}
				}
				sb.Append(s[i]);
				i++;
			}
			return sb.ToString();
		}

		/// <summary>The element as XML text.</summary>
		public string ToXml()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		void Write(StringBuilder sb)
		{
			sb.Append('<').Append(Name);
			foreach (KeyValuePair<string, string> a in Attributes)
				sb.Append(' ').Append(a.Key).Append("=\"").Append(System.Security.SecurityElement.Escape(a.Value)).Append('"');
			// An empty string in Text still writes an opening and a closing tag.
			if (Children.Count == 0 && Text == null)
			{
				sb.Append("/>");
				return;
			}
			sb.Append('>');
			// All text is written before the children, so text that came between child elements
			// does not keep its place.
			if (Text != null)
				sb.Append(System.Security.SecurityElement.Escape(Text));
			foreach (XamlNode c in Children)
				c.Write(sb);
			sb.Append("</").Append(Name).Append('>');
		}
	}
}
