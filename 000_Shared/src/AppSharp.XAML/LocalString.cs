using System;
using System.Collections.Generic;
using System.Globalization;

namespace AppSharp.XAML
{
	/// <summary>A text with translations; ToString gives the one for the current UI culture.</summary>
	[Serializable]
	public class LocalString
	{
		/// <summary>One translation: language ("fr"), dialect ("CA" or "") and text.</summary>
		[Serializable]
		public class LangEntry
		{
			public string ID;
			public string Dialect;
			public string Text;

			public LangEntry()
			{
			}

			public LangEntry(string id, string dialect, string text)
			{
				ID = id;
				Dialect = dialect;
				Text = text;
			}
		}

		/// <summary>The text when no translation fits.</summary>
		public string Default;
		List<LangEntry> entries = new List<LangEntry>();

		public LocalString()
		{
		}

		public LocalString(string defaultText)
		{
			Default = defaultText;
		}

		public LocalString(string defaultText, LangEntry[] entries)
		{
			Default = defaultText;
			if (entries != null)
				this.entries.AddRange(entries);
		}

		/// <summary>The translations, as saved.</summary>
		public LangEntry[] Entries
		{
			get { return entries.ToArray(); }
			set { entries = new List<LangEntry>(value ?? new LangEntry[0]); }
		}

		static void Split(string cultureID, out string id, out string dialect)
		{
			cultureID = cultureID ?? "";
			int p = cultureID.IndexOf('-');
			id = p < 0 ? cultureID : cultureID.Substring(0, p);
			dialect = p < 0 ? "" : cultureID.Substring(p + 1);
		}

		/// <summary>Sets the text for a culture such as "fr" or "fr-CA", replacing an earlier one.</summary>
		public void Add(string cultureID, string text)
		{
			string id, dialect;
			Split(cultureID, out id, out dialect);
			foreach (LangEntry e in entries)
			{
				if (string.Equals(e.ID, id, StringComparison.OrdinalIgnoreCase) && string.Equals(e.Dialect ?? "", dialect, StringComparison.OrdinalIgnoreCase))
				{
					e.Text = text;
					return;
				}
			}
			entries.Add(new LangEntry(id, dialect, text));
		}

		/// <summary>The text for a culture: its dialect, else its language, else Default.</summary>
		public string GetText(CultureInfo culture)
		{
			string id, dialect;
			Split(culture.Name, out id, out dialect);
			LangEntry langOnly = null;
			foreach (LangEntry e in entries)
			{
				if (!string.Equals(e.ID, id, StringComparison.OrdinalIgnoreCase))
					continue;
				if (string.Equals(e.Dialect ?? "", dialect, StringComparison.OrdinalIgnoreCase))
					return e.Text;
				if (string.IsNullOrEmpty(e.Dialect) || langOnly == null)
					langOnly = e;
			}
			return langOnly != null ? langOnly.Text : Default;
		}

		public override string ToString()
		{
			return GetText(CultureInfo.CurrentUICulture);
		}
	}
}
