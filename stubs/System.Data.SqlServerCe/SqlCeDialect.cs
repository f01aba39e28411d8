// Stands in for SQL Server Compact's SQL dialect: translates the SQL CE text that 007's adapters and
// SqlDbAdmin send into SQLite's dialect before Mono.Data.Sqlite runs it. The callers' SQL stays as it is.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
	internal static class SqlCeDialect
	{
		const RegexOptions Opts = RegexOptions.IgnoreCase | RegexOptions.Singleline;
		const string Name = @"(\[[^\]]+\]|\w+)";

		static readonly Regex identityInsert = new Regex(@"^\s*set\s+identity_insert\s+" + Name + @"\s+(on|off)\s*;?\s*$", Opts);
		static readonly Regex rename = new Regex(@"^\s*exec(ute)?\s+sp_rename\s+\x01(\d+)\x01\s*,\s*\x01(\d+)\x01\s*;?\s*$", Opts);
		static readonly Regex reseed = new Regex(@"^\s*alter\s+table\s+" + Name + @"\s+alter\s+column\s+" + Name + @"\s+identity\s*\(\s*(-?\d+)\s*,\s*-?\d+\s*\)\s*$", Opts);
		static readonly Regex alterColumn = new Regex(@"^\s*alter\s+table\s+" + Name + @"\s+alter\s+column\s", Opts);
		static readonly Regex addKey = new Regex(@"^\s*alter\s+table\s+" + Name + @"\s+add\s+constraint\s+" + Name + @"\s+(primary\s+key|unique)\s*(clustered|nonclustered)?\s*(\(.*\))\s*$", Opts);
		static readonly Regex dropConstraint = new Regex(@"^\s*alter\s+table\s+" + Name + @"\s+drop\s+constraint\s+" + Name + @"\s*$", Opts);
		static readonly Regex dropIndex = new Regex(@"^\s*drop\s+index\s+" + Name + @"\s*\.\s*" + Name + @"\s*$", Opts);
		static readonly Regex createIndex = new Regex(@"^\s*create\s+(unique\s+)?(clustered\s+|nonclustered\s+)?index\s+" + Name + @"\s+on\s+" + Name, Opts);
		static readonly Regex identityColumn = new Regex(@"(\[[^\]]+\])\s+\w+(\s*\(\s*\d+\s*(,\s*\d+\s*)?\))?\s+identity(\s*\(\s*-?\d+\s*,\s*-?\d+\s*\))?", Opts);
		static readonly Regex tableHint = new Regex(@"\bwith\s*\((\s*(nolock|rowlock|xlock|updlock|holdlock|readpast|paglock|pagelock|tablock|tablockx|readcommitted|readuncommitted|repeatableread|serializable|fastfirstrow)\s*,?)+\s*\)", Opts);
		static readonly Regex deleteWithoutFrom = new Regex(@"^(\s*)delete\s+(?!from\b)", Opts);
		static readonly Regex guidCast = new Regex(@"\bcast\s*\(\s*(\x01\d+\x01|@\w+|\[[^\]]+\]\.\[[^\]]+\]|[\w.\[\]]+)\s+as\s+uniqueidentifier\s*\)", Opts);
		static readonly Regex top = new Regex(@"\bselect(\s+distinct)?\s+top\s*(\(\s*(\d+)\s*\)|(\d+))", Opts);

		/// <summary>The SQLite text for one SQL CE command ("" for a statement SQLite has no need of).</summary>
		public static string Translate(string sql)
		{
			List<string> literals = new List<string>();
			string code = Mask(sql, literals);
			Match m;

			if (identityInsert.IsMatch(code))
				return "";	// SQLite takes explicit values for an identity column at any time
			if ((m = rename.Match(code)).Success)
				return "ALTER TABLE [" + Unquote(literals[int.Parse(m.Groups[2].Value)]) + "] RENAME TO [" + Unquote(literals[int.Parse(m.Groups[3].Value)]) + "]";
			if ((m = reseed.Match(code)).Success)
			{
				// The next identity is the seed: SQLite's AUTOINCREMENT counter holds the last one given.
				string table = Bare(m.Groups[1].Value).Replace("'", "''");
				long next = long.Parse(m.Groups[3].Value);
				return "DELETE FROM sqlite_sequence WHERE name = '" + table + "'; INSERT INTO sqlite_sequence (name, seq) VALUES ('" + table + "', " + (next - 1) + ")";
			}
			if (alterColumn.IsMatch(code))
				return "";	// SQLite columns hold any type and size: a changed declaration needs no work
			if ((m = addKey.Match(code)).Success)
				code = "CREATE UNIQUE INDEX " + IndexName(m.Groups[1].Value, m.Groups[2].Value) + " ON " + m.Groups[1].Value + " " + m.Groups[5].Value;
			else if ((m = dropConstraint.Match(code)).Success)
				code = "DROP INDEX " + IndexName(m.Groups[1].Value, m.Groups[2].Value);
			else if ((m = dropIndex.Match(code)).Success)
				code = "DROP INDEX " + IndexName(m.Groups[1].Value, m.Groups[2].Value);
			else if ((m = createIndex.Match(code)).Success)
				code = "CREATE " + m.Groups[1].Value + "INDEX " + IndexName(m.Groups[4].Value, m.Groups[3].Value) + " ON " + m.Groups[4].Value + code.Substring(m.Index + m.Length);

			code = deleteWithoutFrom.Replace(code, "$1DELETE FROM ");	// FROM is optional in SQL CE only
			code = identityColumn.Replace(code, "$1 INTEGER PRIMARY KEY AUTOINCREMENT");
			code = tableHint.Replace(code, " ");
			code = guidCast.Replace(code, "$1");	// GUIDs are kept as their text; SQLite would cast it to a number
			code = Regex.Replace(code, @"@@identity\b", "last_insert_rowid()", Opts);
			code = Regex.Replace(code, @"\bgetdate\s*\(\s*\)", "datetime('now','localtime')", Opts);
			code = MoveTopToLimit(code);
			return Unmask(code, literals);
		}

		/// <summary>The SQL with its string literals blanked, for finding parameter names.</summary>
		public static string WithoutLiterals(string sql)
		{
			return Mask(sql, new List<string>());
		}

		/// <summary>
		/// Index names are per table in SQL CE and per database in SQLite, so an index is named after
		/// its table too.
		/// </summary>
		static string IndexName(string table, string index)
		{
			return "[" + Bare(table) + "$" + Bare(index) + "]";
		}

		static string Bare(string name)
		{
			return name.StartsWith("[") ? name.Substring(1, name.Length - 2) : name;
		}

		static string Unquote(string literal)
		{
			return literal.Substring(1, literal.Length - 2).Replace("''", "'");
		}

		/// <summary>"select top (n) ..." becomes "select ... limit n", the limit closing that select's own scope.</summary>
		static string MoveTopToLimit(string code)
		{
			Match m;
			while ((m = top.Match(code)).Success)
			{
				string n = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
				int depth = 0, end = m.Index + m.Length;
				for (; end < code.Length; end++)
				{
					char c = code[end];
					if (c == '(')
						depth++;
					else if (c == ')' && depth-- == 0)
						break;
					else if (c == ';' && depth == 0)
						break;
				}
				code = code.Substring(0, m.Index) + "select" + m.Groups[1].Value + code.Substring(m.Index + m.Length, end - m.Index - m.Length) + " LIMIT " + n + code.Substring(end);
			}
			return code;
		}

		/// <summary>Replaces each '...' literal by a \x01n\x01 marker; an N'...' literal loses its N, which SQLite lacks.</summary>
		static string Mask(string sql, List<string> literals)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '[')
				{
					int close = sql.IndexOf(']', i);
					if (close < 0)
						close = sql.Length - 1;
					sb.Append(sql, i, close - i + 1);
					i = close;
					continue;
				}
				if (c != '\'')
				{
					sb.Append(c);
					continue;
				}
				int j = i + 1;
				while (j < sql.Length && (sql[j] != '\'' || (j + 1 < sql.Length && sql[j + 1] == '\'')))
					j += sql[j] == '\'' ? 2 : 1;
				if (sb.Length > 0 && (sb[sb.Length - 1] == 'N' || sb[sb.Length - 1] == 'n') && (sb.Length == 1 || !char.IsLetterOrDigit(sb[sb.Length - 2]) && sb[sb.Length - 2] != '_'))
					sb.Length--;
				literals.Add(sql.Substring(i, Math.Min(j, sql.Length - 1) - i + 1));
				sb.Append('\x01').Append(literals.Count - 1).Append('\x01');
				i = j;
			}
			return sb.ToString();
		}

		static string Unmask(string code, List<string> literals)
		{
			return Regex.Replace(code, @"\x01(\d+)\x01", m => literals[int.Parse(m.Groups[1].Value)]);
		}
	}
}
