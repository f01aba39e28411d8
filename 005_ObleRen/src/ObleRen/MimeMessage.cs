/*
 * Parses raw mail text into a tree of MimePart. Each part splits its head from its body at the
 * first empty line and reads Content-Type. A multipart part splits its body at the boundary and
 * parses each piece as a child part, recursively. GetAllLeafNodes walks the tree to gather the
 * parts with no children, and Body decodes base64 content by the declared charset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace ObleRen
{
    /// <summary>
    /// A mail message as read from a POP3 server (RFC 822/2045 text): headers, and for multipart
    /// messages the parts split at their boundary, nested parts included.
    /// </summary>
    public class MimeMessage
    {
        public const string KeyValueSeparator = @"^:[ \t]*$";
        /// <summary>
        /// A header line is a name of letters, digits and dashes, then the colon and any blanks.
        /// Its value may run over folded lines, each a line break followed by a space or tab, and
        /// the line ends with a closing line break.
        /// </summary>
        public const string HeadersMatch = @"^(?<header_key>[-A-Za-z0-9]+)(?<seperator>:[ \t]*)(?<header_value>([^\r\n]|\r?\n[ \t]+)*)(?<terminator>\r?\n)";
        public const string HeaderSeperator = "\r\n";

        public MimePart RootNode { get; private set; }

        public MimeMessage(string rawMessage)
        {
            // POP3.Send hands the reply on with its end-of-message line (CRLF "." CRLF) appended.
            if (rawMessage != null && rawMessage.EndsWith("\r\n.\r\n"))
                rawMessage = rawMessage.Substring(0, rawMessage.Length - 5);
            RootNode = new MimePart(rawMessage);
        }

        /// <summary>The parts that hold no other parts, in the order they appear.</summary>
        public List<MimePart> GetAllLeafNodes()
        {
            List<MimePart> leaves = new List<MimePart>();
            RootNode.CollectLeaves(leaves);
            return leaves;
        }

        public class MimePart
        {
            public MimeHeaderCollection Headers { get; private set; }
            public string ContentType { get; private set; }
            public string RawBody { get; private set; }
            public List<MimePart> Children = new List<MimePart>();

            public MimePart(string raw)
            {
                raw = raw ?? "";
                // The first empty line ends the head: "Subject: x\r\n\r\nhi" gives the head
                // "Subject: x\r\n\r\n" and the body "hi".
                Match end = Regex.Match(raw, @"\r?\n\r?\n");
                string head = end.Success ? raw.Substring(0, end.Index + end.Length) : raw;
                RawBody = end.Success ? raw.Substring(end.Index + end.Length) : "";
                // Without an empty line, the text counts as headers only if it begins like a
                // header; otherwise all of it is body.
                if (!end.Success && !Regex.IsMatch(raw, "^[-A-Za-z0-9]+:"))
                {
                    head = "";
                    RawBody = raw;
                }
                Headers = new MimeHeaderCollection(head.EndsWith("\n") ? head : head + "\r\n");

                string type = GetHeader("Content-Type");
                // Only the media type is kept, lowercased: "Multipart/Mixed; boundary=b" gives
                // "multipart/mixed". A missing header means text/plain.
                ContentType = type == null ? "text/plain" : type.Split(';')[0].Trim().ToLowerInvariant();

                if (ContentType.StartsWith("multipart/"))
                {
                    string boundary = GetParameter(type, "boundary");
                    // A multipart part without a boundary parameter gets no children, so it is
                    // reported as a leaf.
                    if (boundary != null)
                    {
                        // The body "pre\r\n--b\r\nA\r\n--b--\r\n" splits into "pre\r\n",
                        // "\r\nA\r\n" and "--\r\n", so one child is parsed from "A\r\n".
                        string[] pieces = RawBody.Split(new string[] { "--" + boundary }, StringSplitOptions.None);
                        // pieces[0] is the preamble; the piece after the closing "--boundary--" starts with "--"
                        for (int i = 1; i < pieces.Length; i++)
                        {
                            if (pieces[i].StartsWith("--"))
                                break;
                            Children.Add(new MimePart(pieces[i].TrimStart('\r', '\n')));
                        }
                    }
                }
            }

            /// <summary>The body decoded by its Content-Transfer-Encoding and charset.</summary>
            public string Body
            {
                get
                {
                    string encoding = (GetHeader("Content-Transfer-Encoding") ?? "").Trim().ToLowerInvariant();
                    // UTF-8 stands when the charset is absent or unknown to Encoding.GetEncoding,
                    // which throws ArgumentException for a name it does not know.
                    Encoding charset = Encoding.UTF8;
                    try
                    {
                        string cs = GetParameter(GetHeader("Content-Type"), "charset");
                        if (cs != null)
                            charset = Encoding.GetEncoding(cs);
                    }
                    catch (ArgumentException)
                    {
                    }
                    // Only base64 is decoded, and only then does the charset apply. Any other
                    // transfer encoding, and base64 text that fails to parse, comes back as
                    // RawBody unchanged.
                    if (encoding == "base64")
                    {
                        try
                        {
                            return charset.GetString(Convert.FromBase64String(RawBody));
                        }
                        catch (FormatException)
                        {
                            return RawBody;
                        }
                    }
                    return RawBody;
                }
            }

            internal void CollectLeaves(List<MimePart> leaves)
            {
                // Pre-order walk: a part is a leaf when it has no children, so leaves keep their
                // order in the message.
                if (Children.Count == 0)
                    leaves.Add(this);
                foreach (MimePart child in Children)
                    child.CollectLeaves(leaves);
            }

            string GetHeader(string name)
            {
                // Takes the first value only and unfolds it: "a;\r\n\tb" becomes "a; b".
                foreach (string value in Headers.GetHeaders(name))
                    return Regex.Replace(value, @"\r?\n[ \t]+", " ");
                return null;
            }

            static string GetParameter(string header, string name)
            {
                if (header == null)
                    return null;
                // Matches ';', the name and '=', then either a quoted value, which may hold ';' or
                // spaces, or a bare value ending at ';' or a blank. Case is ignored.
                Match m = Regex.Match(header, ";\\s*" + name + "\\s*=\\s*(\"(?<v>[^\"]*)\"|(?<v>[^;\\s]+))", RegexOptions.IgnoreCase);
                return m.Success ? m.Groups["v"].Value : null;
            }
        }
    }
}
