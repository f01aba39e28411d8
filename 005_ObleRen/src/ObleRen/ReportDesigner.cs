/*
 * Turns a Report configuration into HTML or XML over records read from the host's default database
 * or from a context record. Process walks the top-level levels in Position order. For each level
 * it fetches records with GetRecords, and RenderLevel then filters them with MeetsCondition, sorts
 * them on group and sort keys, limits them and writes a form or table. RenderLevel recurses into
 * sub-levels with each record as the new context. Every rendered record is also kept as a Row in
 * the shared Output, which RenderXml uses. Host must be set before Process runs, because
 * GetRecords resolves the database through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web;

using ZenriNex;

namespace ObleRen
{
	/// <summary>
	/// Renders a designed report (a Report of nested Levels of FieldRefs) over records as HTML:
	/// each level is a form or a table of its records, grouped, sorted, limited and totalled as
	/// its fields say, with its sub-levels under each record.
	/// </summary>
	public class ReportDesigner
	{
		public enum ForceFormatTypes { None, HTML, PDF, Text, Excel }
		public enum ReportLevelProcessType { Merge, NewLevel }
		public enum ReportDisplayType { Form, List, LineGraph, PieChart, BarGraph }
		public enum ReportLayoutVariation { Stacked, Normal, Compact }
		public enum ReportAggregates { None, Total, Average, Count, Group, Max, Min }
		public enum PageOrientations { Portrait, Landscape }
		public enum PageTypes { Letter, Legal, A4 }

		[Serializable]
		public class Report
		{
			public bool Enabled;
			public bool ForceHTML;
			public ForceFormatTypes ForceFormat;
			public PageOrientations PageOrientation;
			public PageTypes PageType;
			public bool ShowFooterPageNumbers;
			public bool ShowFooterSkipFirstPage;
			public string ShowFooterText;
			public string ShowFooterImageFile;
			public double MarginLeft;
			public double MarginRight;
			public double MarginTop;
			public double MarginBottom;
			public object Title;
			/// <summary>
			/// Top-level levels. Process copies this array before sorting it, so the configuration
			/// keeps its own order.
			/// </summary>
			public Level[] Levels = new Level[0];
		}

		[Serializable]
		public class Coloring
		{
			public bool ShowBorder;
			public bool HorizGridLines;
			public bool VerticalGridLines;
			public Color GridColor = Color.Silver;
			public Color BackColor = Color.White;
			public Color BandColor = Color.Empty;
			public Color HeaderColor = Color.Gainsboro;
			public Color TextColor = Color.Black;
			public Color ChartColor1, ChartColor2, ChartColor3, ChartColor4, ChartColor5, ChartColor6, ChartColor7, ChartColor8;
		}

		[Serializable]
		public class ChartOptions
		{
			public string ChartTitle;
			public string YAxisTitle;
			public string YAxisFormat;
			public double HeightPercent;
			public bool SmoothLines;
			public double Thickness;
			public bool ShowDataPoints;
			public bool ShowChartShadow;
			public bool ShowLineShadow;
		}

		[Serializable]
		public class Level
		{
			public enum AlignmentTypes { Left, Center, Right }
			public enum VerticalAlignmentTypes { Top, Middle, Bottom }
			public enum LinkTypes { ViewRecord, EditRecord, DeleteRecord }
			public enum TotalProcessingType { TopLevel, AllLevels }

			public string InternalName;
			public object DisplayTitle;
			public object Description;
			public ReportLevelProcessType ProcessType;
			public ReportDisplayType Type = ReportDisplayType.List;
			public ReportLayoutVariation LayoutVariation;
			public bool AggregateOnly;
			public bool UserSelected;
			public bool IsCritical;
			public bool PageBreakAfter;
			public bool CollectDeep;
			public bool Flatten;
			public bool AddIndex;
			public bool IgnoreContext;
			public bool LinksFrom;
			public string LinksFromField;
			public string RootField;
			public string RecurseThroughField;
			public string ScriptSource;
			public string RenderScript;
			public string RenderTemplate;
			public string CalculationFormula;
			/// <summary>
			/// Comma-separated clauses of the form "Field op value", all of which must hold; see
			/// MeetsCondition.
			/// </summary>
			public string Condition;
			public string HeaderNote;
			public string FooterNote;
			/// <summary>
			/// Values of zero or less mean no limit. A fractional limit is truncated, so 2.5 keeps
			/// the first 2 records.
			/// </summary>
			public double LimitRows;
			/// <summary>
			/// Sort key among sibling levels, in ascending order.
			/// </summary>
			public double Position;
			public double SectionSpan;
			public double WidthPercent;
			public double VerticalGap;
			public double LeftMargin;
			public bool FixedSizeColumns;
			public bool FitToContent;
			public bool SideBySide;
			public AlignmentTypes Alignment;
			public VerticalAlignmentTypes VerticalAlignment;
			public Coloring DefaultColoring;
			public ChartOptions ChartOptions;
			public FieldRef.Formatting DefaultRendition;
			public FieldRef.Formatting TitleRendition;
			public Schema.ElementField.ConditionalFormatting[] ConditionalFormatting;
			public FieldRef[] Fields = new FieldRef[0];
			/// <summary>
			/// Rendered under each record of this level, with that record as their context.
			/// </summary>
			public Level[] SubLevel = new Level[0];
		}

		[Serializable]
		public class FieldRef
		{
			[Serializable]
			public class Formatting
			{
				public bool ShowTitle = true;
				public double FontSizeEm;
				public bool FontBold;
				public bool FontItalics;
				public bool FontSmallCaps;
				public bool FontUnderline;
				public string FontColor;
				public string FontName;
				public double LineHeight;
				public double XPadding;
				public double YPadding;
				public bool ShowAsImage;
				public bool ForceSimple;
				public double ImageWidth;
			}

			/// <summary>
			/// The child name read from each record. It is also used as the column name in Rows and
			/// as the element name in the XML output.
			/// </summary>
			public string Reference;
			public string InternalName;
			public object NewTitle;
			public object FilterPrompt;
			public object ColumnGroupTitle;
			public string CalculationFormula;
			public string Condition;
			public string Format;
			/// <summary>
			/// Group fields are sorted on first. Their values form the group heading, and their
			/// cells are left blank in list rows.
			/// </summary>
			public bool GroupBy;
			/// <summary>
			/// None and Group produce no total; see TotalsRow.
			/// </summary>
			public ReportAggregates TotalType;
			public bool IsSortKey;
			public SortDirection Sort;
			public bool Hide;
			public bool StackField;
			/// <summary>
			/// Column order within the level, ascending.
			/// </summary>
			public double Position;
			public double MinimumWidth;
			public Level.AlignmentTypes Alignment;
			public Level.AlignmentTypes HeaderAlignment;
			public bool ShowAsLink;
			public Level.LinkTypes LinkType;
			public Level.TotalProcessingType TotalProcessing;
			public Formatting Rendition;
			public Schema.ElementField.ConditionalFormatting[] ConditionalFormatting;

			public string Title
			{
				get
				{
					// An empty or null NewTitle falls back to Reference.
					string t = NewTitle == null ? null : NewTitle.ToString();
					return string.IsNullOrEmpty(t) ? Reference : t;
				}
			}
		}

		/// <summary>A column of a rendered level.</summary>
		public class CellHeader
		{
			public Level LevelOwner;
			public FieldRef Field;
			public string Name;
		}

		/// <summary>A rendered record: its values by column, and the record it came from.</summary>
		public class Row
		{
			public List<CellHeader> Header = new List<CellHeader>();
			/// <summary>
			/// Parallel to Header: Values[i] belongs to Header[i].
			/// </summary>
			public object[] Values;
			public IDataSourceNode Node;
		}

		/// <summary>What a report run produced: its title and the HTML of its levels.</summary>
		public class Output
		{
			public string Title;
			public StringBuilder Html = new StringBuilder();
			/// <summary>
			/// Every record of every level, in render order. This includes records of AggregateOnly
			/// levels, which write no HTML of their own.
			/// </summary>
			public List<Row> Rows = new List<Row>();
		}

		public Report Config;
		/// <summary>
		/// Used by GetRecords to resolve the default database. It must be a Workspace.
		/// </summary>
		public IQueryEngineHost Host;

		/// <summary>
		/// The record a row came from; for a row without one, a record of the row's values named
		/// by the header's fields.
		/// </summary>
		public static object NodeForRow(Row row, Schema schema, List<CellHeader> header, string typeName)
		{
			if (row.Node != null)
				return row.Node;
			XmlInfoSet node = schema == null ? new XmlInfoSet() : new XmlInfoSet(schema, typeName);
			// Only as many values are set as both the header and the row have.
			for (int i = 0; i < header.Count && i < row.Values.Length; i++)
				node.InternalSet(header[i].Name, row.Values[i]);
			return node;
		}

		/// <summary>
		/// Runs the report over the records at path (or, when given, the single input record) and
		/// returns it as an HTML page, or, with forceXml, as XML of the rows.
		/// </summary>
		public string ProcessAndRender(IQueryEngineHost host, string sectionNamePrefix, CPathExpression path, IDataSourceNode input, bool asPDF, bool includeHeader, bool includeFooter, bool forceXml)
		{
			// Host has to be assigned before Process, because GetRecords reads through it.
			Host = host;
			Output output = Process(sectionNamePrefix, path, input);
			// The XML form is built from output.Rows alone and ignores the rendered HTML.
			if (forceXml)
				return RenderXml(output);
			StringBuilder sb = new StringBuilder();
			if (includeHeader)
				sb.Append("<html><head><meta charset=\"utf-8\"><title>" + Encode(output.Title) + "</title></head><body>");
			sb.Append(output.Html.ToString());
			// The footer text is written only when includeFooter is set and the text is non-null.
			if (includeFooter && Config.ShowFooterText != null)
				sb.Append("<p class=\"footer\">" + Encode(Config.ShowFooterText) + "</p>");
			if (includeHeader)
				sb.Append("</body></html>");
			return sb.ToString();
		}

		public Output Process(string sectionNamePrefix, CPathExpression path, IDataSourceNode input)
		{
			Output output = new Output();
			// With no configured title, the section name prefix becomes the title.
			output.Title = Config.Title == null ? sectionNamePrefix : Config.Title.ToString();
			List<Level> levels = new List<Level>(Config.Levels);
			levels.Sort(delegate(Level a, Level b) { return a.Position.CompareTo(b.Position); });
			foreach (Level level in levels)
			{
				// Every top-level level gets the same input record as its context.
				List<IDataSourceNode> records = GetRecords(level, path, input);
				RenderLevel(output, level, records, input, 1);
			}
			return output;
		}

		/// <summary>
		/// A level's records: the root field's children of the context record, or, with no
		/// context, the records of the root type (or of path) from the default database.
		/// </summary>
		List<IDataSourceNode> GetRecords(Level level, CPathExpression path, IDataSourceNode context)
		{
			List<IDataSourceNode> list = new List<IDataSourceNode>();
			string root = level.RootField;
			if (context != null && !level.IgnoreContext && !string.IsNullOrEmpty(root) && !root.StartsWith("*/"))
			{
				AddRecords(list, context.GetChildData(root));
				return list;
			}
			// With a context and no root field, the context record itself is the only record.
			if (context != null && string.IsNullOrEmpty(root))
			{
				list.Add(context);
				return list;
			}
			CPathExpression query = path;
			if (!string.IsNullOrEmpty(root))
				query = CPathExpression.Compile("/" + (root.StartsWith("*/") ? root.Substring(2) : root));
			if (query == null)
				return list;
			IQuerySourceSession db = Host.Resolve(((Workspace)Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
			if (db == null)
				throw new ApplicationException("The report has no default database to read from");
			// The query runs in a fresh session of the default database.
			AddRecords(list, Host.RunSnapshotQuerySequence(db.StartSession(), query, null));
			return list;
		}

		static void AddRecords(List<IDataSourceNode> list, object data)
		{
			if (data is IDataSourceNode)
				list.Add((IDataSourceNode)data);
			else if (data is IDataSourceSequence)
			{
				IDataSourceSequence seq = (IDataSourceSequence)data;
				// The sequence is read by 1-based position. Items that are not nodes are skipped.
				// Data that is neither a node nor a sequence adds nothing.
				for (int i = 1; i <= seq.Count; i++)
					if (seq.ItemAt(i) is IDataSourceNode)
						list.Add((IDataSourceNode)seq.ItemAt(i));
			}
		}

		/// <summary>
		/// Keeps the records that meet every comma-separated "Field op value" clause of the
		/// condition; a value written %Name% is taken from the context record.
		/// </summary>
		static bool MeetsCondition(string condition, IDataSourceNode record, IDataSourceNode context)
		{
			if (string.IsNullOrEmpty(condition))
				return true;
			foreach (string clause in condition.Split(','))
			{
				// The two-character operators are tried first, so "<=" is not read as "<" or "=".
				string[] ops = { "<=", ">=", "!=", "=", "<", ">" };
				string op = null;
				int at = -1;
				foreach (string o in ops)
				{
					at = clause.IndexOf(o);
					// Requiring a position above 0 means a clause whose operator comes first, with
					// no field name, finds no operator. Clauses without an operator are ignored.
					if (at > 0) { op = o; break; }
				}
				if (op == null)
					continue;
				string field = clause.Substring(0, at).Trim();
				// Surrounding spaces and double quotes are removed, so Status = "Open" compares
				// with Open.
				string value = clause.Substring(at + op.Length).Trim().Trim('"');
				if (value.StartsWith("%") && value.EndsWith("%"))
				{
					object v = context == null ? null : context.GetChildData(value.Trim('%').Trim());
					// If the context has no value for the %Name% placeholder, or there is no
					// context, the clause is skipped rather than failing.
					if (v == null)
						continue;
					value = v.ToString();
				}
				int cmp = Compare(record.GetChildData(field), value);
				// The result of Compare is mapped onto the operator, e.g. the clause Qty >= 5
				// against a record with Qty 3 gives cmp < 0, and the record is dropped.
				bool ok = op == "=" ? cmp == 0 : op == "!=" ? cmp != 0 : op == "<" ? cmp < 0 : op == ">" ? cmp > 0 : op == "<=" ? cmp <= 0 : cmp >= 0;
				if (!ok)
					return false;
			}
			return true;
		}

		static int Compare(object a, object b)
		{
			double da, db;
			// When both sides parse as numbers in the invariant culture they are compared
			// numerically, so "10" is greater than "9".
			if (a != null && b != null && double.TryParse(a.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out da) && double.TryParse(b.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out db))
				return da.CompareTo(db);
			// Otherwise the comparison is ordinal and ignores case, with null treated as the empty
			// string. So "10" against "abc" compares as text.
			return string.Compare(a == null ? "" : a.ToString(), b == null ? "" : b.ToString(), StringComparison.OrdinalIgnoreCase);
		}

		static List<FieldRef> VisibleFields(Level level)
		{
			List<FieldRef> fields = new List<FieldRef>();
			foreach (FieldRef f in level.Fields)
				if (!f.Hide)
					fields.Add(f);
			// Hidden fields are left out entirely, so they get no column, value or total.
			fields.Sort(delegate(FieldRef a, FieldRef b) { return a.Position.CompareTo(b.Position); });
			return fields;
		}

		static string FormatValue(object v, string format)
		{
			if (v == null)
				return "";
			// A format only applies to IFormattable values and uses the current culture, e.g.
			// 1234.5 with "N2" gives "1,234.50" under en-US.
			if (!string.IsNullOrEmpty(format) && v is IFormattable)
				return ((IFormattable)v).ToString(format, CultureInfo.CurrentCulture);
			return v.ToString();
		}

		static string Encode(string s)
		{
			return HttpUtility.HtmlEncode(s == null ? "" : s);
		}

		static string Align(Level.AlignmentTypes a)
		{
			// The enum name in lower case becomes the CSS value, e.g. Center gives
			// text-align:center.
			return " style=\"text-align:" + a.ToString().ToLowerInvariant() + "\"";
		}

		void RenderLevel(Output output, Level level, List<IDataSourceNode> records, IDataSourceNode context, int depth)
		{
			// The level's condition is checked against each record, with %Name% values taken from
			// the enclosing record.
			records = records.FindAll(delegate(IDataSourceNode r) { return MeetsCondition(level.Condition, r, context); });
			List<FieldRef> fields = VisibleFields(level);

			// Group fields go first and the other sort keys after them, each in field Position
			// order. This keeps equal group values together for the group headings below.
			List<FieldRef> sortKeys = new List<FieldRef>();
			foreach (FieldRef f in fields)
				if (f.GroupBy)
					sortKeys.Add(f);
			foreach (FieldRef f in fields)
				if (f.IsSortKey && !f.GroupBy)
					sortKeys.Add(f);
			if (sortKeys.Count > 0)
			{
				// A stable sort: records that compare equal keep their order.
				List<IDataSourceNode> ordered = new List<IDataSourceNode>(records);
				// List.Sort is not stable, so the comparer breaks ties with each record's position
				// in the copy taken before sorting.
				records.Sort(delegate(IDataSourceNode a, IDataSourceNode b)
				{
					foreach (FieldRef k in sortKeys)
					{
						int c = Compare(a.GetChildData(k.Reference), b.GetChildData(k.Reference));
						if (c != 0)
							return k.Sort == SortDirection.Descending ? -c : c;
					}
					return ordered.IndexOf(a).CompareTo(ordered.IndexOf(b));
				});
			}
			// The limit is applied after sorting, so it keeps the top rows in sort order.
			if (level.LimitRows > 0 && records.Count > level.LimitRows)
				records = records.GetRange(0, (int)level.LimitRows);

			StringBuilder html = output.Html;
			string title = level.DisplayTitle == null ? null : level.DisplayTitle.ToString();
			if (!string.IsNullOrEmpty(title))
				html.Append("<h" + Math.Min(depth + 1, 6) + ">" + Encode(title) + "</h" + Math.Min(depth + 1, 6) + ">");
			if (!string.IsNullOrEmpty(level.HeaderNote))
				html.Append("<p>" + Encode(level.HeaderNote) + "</p>");

			List<CellHeader> header = new List<CellHeader>();
			foreach (FieldRef f in fields)
			{
				CellHeader ch = new CellHeader();
				ch.LevelOwner = level;
				ch.Field = f;
				ch.Name = f.Reference;
				header.Add(ch);
			}

			bool isForm = level.Type == ReportDisplayType.Form;
			string border = level.DefaultColoring != null && level.DefaultColoring.ShowBorder ? " border=\"1\"" : "";
			// A list is one table with a header row. A form instead writes a separate two-column
			// table for each record.
			if (!isForm)
			{
				html.Append("<table class=\"report\"" + border + "><tr>");
				foreach (FieldRef f in fields)
					html.Append("<th" + Align(f.HeaderAlignment) + ">" + Encode(f.Title) + "</th>");
				html.Append("</tr>");
			}

			string lastGroup = null;
			foreach (IDataSourceNode record in records)
			{
				Row row = new Row();
				row.Header = header;
				row.Node = record;
				// Values are read raw and kept unformatted; formatting happens only when they are
				// written out.
				row.Values = new object[fields.Count];
				for (int i = 0; i < fields.Count; i++)
					row.Values[i] = record.GetChildData(fields[i].Reference);
				output.Rows.Add(row);

				// An aggregate-only level keeps its rows and totals but writes no per-record HTML
				// and skips its sub-levels.
				if (level.AggregateOnly)
					continue;
				if (isForm)
				{
					html.Append("<table class=\"form\"" + border + ">");
					for (int i = 0; i < fields.Count; i++)
						html.Append("<tr><th>" + Encode(fields[i].Title) + "</th><td" + Align(fields[i].Alignment) + ">" + Encode(FormatValue(row.Values[i], fields[i].Format)) + "</td></tr>");
					html.Append("</table>");
				}
				else
				{
					string group = GroupKey(fields, row);
					// A group heading row is written only when the group key differs from the
					// previous record's. This relies on the group-first sort above.
					if (group != null && group != lastGroup)
						html.Append("<tr class=\"group\"><td colspan=\"" + fields.Count + "\"><b>" + Encode(group) + "</b></td></tr>");
					lastGroup = group;
					html.Append("<tr>");
					for (int i = 0; i < fields.Count; i++)
						html.Append("<td" + Align(fields[i].Alignment) + ">" + (fields[i].GroupBy ? "" : Encode(FormatValue(row.Values[i], fields[i].Format))) + "</td>");
					html.Append("</tr>");
				}
				if (level.SubLevel != null && level.SubLevel.Length > 0)
				{
					if (!isForm)
						html.Append("<tr><td colspan=\"" + fields.Count + "\">");
					foreach (Level sub in level.SubLevel)
						RenderLevel(output, sub, GetRecords(sub, null, record), record, depth + 1);
					if (!isForm)
						html.Append("</td></tr>");
				}
			}

			// Totals are computed over the filtered, limited records, not over everything fetched.
			string totals = TotalsRow(fields, records);
			if (totals != null)
				html.Append(isForm ? "<table class=\"totals\">" + totals + "</table>" : totals);
			if (!isForm)
				html.Append("</table>");
			if (!string.IsNullOrEmpty(level.FooterNote))
				html.Append("<p>" + Encode(level.FooterNote) + "</p>");
			if (level.PageBreakAfter)
				html.Append("<div style=\"page-break-after:always\"></div>");
		}

		static string GroupKey(List<FieldRef> fields, Row row)
		{
			List<string> parts = new List<string>();
			for (int i = 0; i < fields.Count; i++)
				if (fields[i].GroupBy)
					parts.Add(FormatValue(row.Values[i], fields[i].Format));
			// With several group fields the values are joined, e.g. "East / 2023". Null means the
			// level has no grouping.
			return parts.Count == 0 ? null : string.Join(" / ", parts.ToArray());
		}

		/// <summary>
		/// One row under the records with each field's aggregate (total, average, count, max or
		/// min of its numeric values); null when no field asks for one.
		/// </summary>
		static string TotalsRow(List<FieldRef> fields, List<IDataSourceNode> records)
		{
			bool any = false;
			StringBuilder sb = new StringBuilder("<tr class=\"total\">");
			foreach (FieldRef f in fields)
			{
				string cell = "";
				// Any field whose TotalType is neither None nor Group makes the totals row appear.
				// Other fields get an empty cell.
				if (f.TotalType != ReportAggregates.None && f.TotalType != ReportAggregates.Group)
				{
					any = true;
					List<double> values = new List<double>();
					foreach (IDataSourceNode r in records)
					{
						object v = r.GetChildData(f.Reference);
						double d;
						// Only values that parse as invariant-culture numbers count towards sum,
						// average, max and min.
						if (v != null && double.TryParse(v.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
							values.Add(d);
					}
					double result = 0;
					// Count counts every record, including those whose value is missing or not
					// numeric. For the values "3", "x" and "5", Count is 3, Total is 8 and Average
					// is 4.
					if (f.TotalType == ReportAggregates.Count)
						result = records.Count;
					else if (values.Count > 0)
					{
						// If no value parsed, none of these are used and the result stays 0.
						double sum = 0, min = double.MaxValue, max = double.MinValue;
						foreach (double d in values)
						{
							sum += d;
							min = Math.Min(min, d);
							max = Math.Max(max, d);
						}
						// Any aggregate other than Total, Average or Max falls through to Min.
						result = f.TotalType == ReportAggregates.Total ? sum : f.TotalType == ReportAggregates.Average ? sum / values.Count : f.TotalType == ReportAggregates.Max ? max : min;
					}
					cell = FormatValue(result, f.Format);
				}
				sb.Append("<td" + Align(f.Alignment) + "><b>" + Encode(cell) + "</b></td>");
			}
			sb.Append("</tr>");
			return any ? sb.ToString() : null;
		}

		static string RenderXml(Output output)
		{
			StringBuilder sb = new StringBuilder("<Report title=\"" + Encode(output.Title) + "\">");
			foreach (Row row in output.Rows)
			{
				// A row's level is the InternalName of the owner of its first column. A row with
				// no columns gets an empty level.
				sb.Append("<Row level=\"" + Encode(row.Header.Count > 0 ? row.Header[0].LevelOwner.InternalName : "") + "\">");
				for (int i = 0; i < row.Header.Count; i++)
					sb.Append("<" + row.Header[i].Name + ">" + Encode(FormatValue(row.Values[i], null)) + "</" + row.Header[i].Name + ">");
				sb.Append("</Row>");
			}
			sb.Append("</Report>");
			return sb.ToString();
		}
	}
}
