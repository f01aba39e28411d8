/*
 * Represents MIME-style header lines. MimeHeaderCollection splits a raw header block into
 * MimeHeader key, value and separator entries using the MimeMessage.HeadersMatch pattern, and its
 * ToString joins them back, each followed by MimeMessage.HeaderSeperator.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;

namespace ObleRen
{
    public class MimeHeader
        {
            private string separator = ": ";

            public MimeHeader(string key, string value, string separator)
            {
                this.Key = key;
                this.Value = value;
                this.Separator = separator;
            }

            public string Key { get; private set; }

            public string Value { get; set; }

            public string Separator
            {
                get { return separator; }
                // The constructor assigns through this setter, so a separator that does not match
                // MimeMessage.KeyValueSeparator makes construction throw.
                set
                {
                    if (!Regex.IsMatch(value, MimeMessage.KeyValueSeparator))
                        throw new InvalidOperationException("A seperator must be a colon, followed by zero or more spaces or tabs.");
                    separator = value;
                }
            }

            public override string ToString()
            {
                return Key + separator + Value;
            }
        }

        public class MimeHeaderCollection : Collection<MimeHeader>
        {
            public MimeHeaderCollection(string rawHeader)
            {
                // Multiline mode lets the pattern anchor on each line of the block; the groups
                // header_key, header_value and seperator are read by name, and a group absent from
                // the pattern yields an empty string.
                MatchCollection mc = Regex.Matches(rawHeader, MimeMessage.HeadersMatch, RegexOptions.Multiline);

                foreach (Match m in mc)
                {
                    string key = m.Groups["header_key"].Value;
                    string val = m.Groups["header_value"].Value;
                    string sep = m.Groups["seperator"].Value;

                    this.Add(new MimeHeader(key, val, sep));
                }

            }

            /// <summary>
            /// Returns every value whose key matches headerName, ignoring case, in collection
            /// order; with no match the result is an empty collection.
            /// </summary>
            public Collection<string> GetHeaders(string headerName)
            {
                Collection<string> val = new Collection<string>();

                foreach (MimeHeader ah in this)
                {
                    if (ah.Key.ToUpperInvariant() == headerName.ToUpperInvariant())
                        val.Add(ah.Value);
                }
                return val;
            }

            public override string ToString()
            {
                string val = "";

                // The separator is appended after every header, including the last one.
                foreach (MimeHeader h in this)
                    val = val + h + MimeMessage.HeaderSeperator;
                return val;
            }
        }
}
