/*
 * Builds HTML report tables in two ways and declares two field-only classes. HtmlTableBuilder
 * keeps a fixed-size grid in an HtmlTable: label columns on the left, data cells addressed by
 * logical column and 1-based column group, and optional side total, percentage and bottom total
 * parts. Callers size the table fully, including AddSideTotalPerc, before filling cells. They then
 * render with ToHtml, ToHtmlString or ToSequences, which compute totals at render time.
 * HtmlBuilderFromSeq instead infers columns from the schema of one sample row of an XmlSequence,
 * stacking group titles for nested nodes above leaf titles, and emits one HTML fragment per row.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

using Radeo.Utilities;
using ZedGraph;


using ZenriNex;
using static ZenriNex.Schema;


namespace ObleRen.BizScript {
	public class HtmlTableBuilder {
		/// <summary>
		/// Sizes both grids for every column and row at once, so later index arithmetic never
		/// resizes them. Example: cols=3, colGroups=2, sideCols=1, sideTotal=true gives 3*2+1+1 = 8
		/// columns, and rows=5, headerRows=1, bottomTotal=true gives 7 rows. Arr holds display
		/// values and Nums holds the numbers that totals are summed from.
		/// </summary>
		public object CreateHtmlTable(int cols, int rows, int colGroups, int headerRows, int sideCols, bool sideTotal, bool bottomTotal)
		{
			HtmlTable table = new HtmlTable();
			table.TotalCols = cols * colGroups + sideCols + (sideTotal ? 1 : 0);
			table.TotalRows = rows + headerRows + (bottomTotal ? 1 : 0);
			table.Arr = new object[table.TotalCols, table.TotalRows];
			table.Nums = new object[table.TotalCols, table.TotalRows];
			table.Cols = cols;
			table.Rows = rows;
			table.ColGroups = colGroups;
			table.HeaderRows = headerRows;
			table.SideCols = sideCols;
			table.SideTotal = sideTotal;
			table.BottomTotal = bottomTotal;
			
			return table;
		}
		
		public void AddSideTotalPerc(HtmlTable table)
		{
			table.SideTotalPerc = true;
			table.TotalCols++;
			// Replacing both arrays drops every cell already set, so this must run before any Set,
			// SetSide or SetHeader call.
			table.Arr = new object[table.TotalCols, table.TotalRows];
			table.Nums = new object[table.TotalCols, table.TotalRows];
		}
		
		public void ExcludeRowSideTotal(HtmlTable table, int row)
		{
			// The key is matched against the absolute row index the renderers loop over, which
			// counts header rows, unlike the row argument of Set and SetSide. An excluded row gets
			// neither a side total nor a percentage cell.
			table.ExcludeTotals[row] = true;
		}
		
		public void SetTotalFormat(HtmlTable table, string format)
		{
			// Stored after quote stripping and passed to double.ToString for each computed total.
			table.TotalFormat = Radeo.Utilities.Utility.RemoveDoubleQuotes(format);
		}
		
		public void SetSide(HtmlTable table, int col, int row, object val)
		{
			// Row is a data-row index offset past the header band, while col addresses the label
			// columns directly.
			table.Arr[col, row+table.HeaderRows] = val;
		}
		
		public void Set(HtmlTable table, int col, int row, int colGroup, object val, object num)
		{
			// Column groups interleave inside each logical column, with colGroup counting from 1.
			// Example: col=2, ColGroups=3, colGroup=2, SideCols=1 lands in column 2*3+1+1 = 8. The
			// display value goes to Arr and the number, converted to double, goes to Nums, which
			// is the only grid the totals read.
			table.Arr[col*table.ColGroups + (colGroup - 1) + table.SideCols, row+table.HeaderRows] = val;
			table.Nums[col*table.ColGroups + (colGroup - 1) + table.SideCols, row+table.HeaderRows] = (double)ZenriNex.Utility.ChangeType(num, typeof(double));
		}
		
		public object Get(HtmlTable table, int col, int row, int colGroup)
		{
			// Returns the numeric side of a cell, not the display value; an unset cell gives null.
			return table.Nums[col*table.ColGroups + (colGroup - 1) + table.SideCols, row+table.HeaderRows];
		}
		
		public void SetHeader(HtmlTable table, int col, int headerRow, int colGroup, object val)
		{
			// headerRow is absolute, not offset, so it must stay below HeaderRows to land in the
			// header band.
			table.Arr[col*table.ColGroups + (colGroup - 1) + table.SideCols, headerRow] = val;
		}

		public string ToHtmlString(HtmlTable table)
		{
			return string.Join("\r\n", ToHtml(table));
		}
		
		public void AddTotalsRow(HtmlTable table, int atRow)
		{
			int ind2 = 0;
			// Each column total covers only the first atRow data rows and is written back into row
			// atRow through Set, as group 1 of logical column ind2.
			for(int ind = table.SideCols; ind<= table.TotalCols - (table.SideTotal ? 1 : 0); ind++)
			{
				double total = TotalVert(table, ind, atRow);
				Set(table, ind2, atRow, 1, total.ToString(table.TotalFormat), total);
				ind2++;
			}
			
			SetSide(table, 0, atRow, "Total");
		}
		
		public IDataSourceSequence ToSequences(HtmlTable table)
		{
			// Produces one XmlInfoSet per grid row, holding its cells under Row, so the table can
			// be consumed as data instead of HTML.
			XmlSequence seq = new XmlSequence();
			
			double grmTotal = 0;
			bool isData = false;
			
			for(int ind = 0; ind<table.Rows+table.HeaderRows; ind++)
			{
				XmlSequence trData = new XmlSequence();
				XmlInfoSet row= new XmlInfoSet();
				row["Row"] = trData;
				seq.Add(row);
				for(int ind2 = 0; ind2<table.SideCols; ind2++)
				{
					object val = (table.Arr[ind2, ind]);
					val = val == null ? "" : val.ToString();
					trData.Add(val.ToString());
				}
				
				for(int ind2 = table.SideCols; ind2 < table.SideCols+table.Cols*table.ColGroups; ind2++)
				{
					// Only the very first row, while isData is still false, emits display values
					// from Arr; every later row, including any further header row, emits raw
					// numbers from Nums.
					if(!isData)
						trData.Add(table.Arr[ind2, ind]);
					else
						trData.Add(table.Nums[ind2, ind]);
				}
				
				
				if(table.SideTotal && !table.ExcludeTotals.ContainsKey(ind)) {
					if(ind >= table.HeaderRows)
					{
						string totalStr = "";
						// An override string replaces the computed total and keeps that row out of
						// grmTotal.
						if(table.SideTotalOverride.ContainsKey(ind))
						{
							totalStr = table.SideTotalOverride[ind];
						}
						else
						{
							double total = TotalHoriz(table, ind);
							grmTotal += total;
							totalStr = total.ToString(table.TotalFormat);
						}
						
						trData.Add(totalStr);
					}
					else
						trData.Add("");
				}
				
				isData = true;
			}
			
			if(table.BottomTotal) {
				XmlSequence trData = new XmlSequence();
				XmlInfoSet row= new XmlInfoSet();
				row["Row"] = trData;
				seq.Add(row);
				
				bool tdTotal = false;
				for(int ind = 0; ind<table.SideCols; ind++)
				{
					if(!tdTotal)
						trData.Add("Total");
					else
						trData.Add("");
				}
				// Sums each data column over all Rows data rows, then appends the sum of the
				// horizontal totals.
				for(int ind = table.SideCols; ind< table.TotalCols - (table.SideTotal ? 1 : 0); ind++)
				{
					double total = TotalVert(table, ind, table.Rows);
					trData.Add(total);
				}
				
				if(table.SideTotal) {
					trData.Add(grmTotal);
				}
			}
			
			return seq;
		}
		
		public string[] ToHtml(HtmlTable table)
		{
			double grmTotal = 0;
			bool isData = true;
			int percCurr = 0, percTotal = 1;
			if(table.SideTotalPerc)
				percTotal = 2;
			List<string> ret = new List<string>();
			
			// Percentages need the grand total before any row is written, so with SideTotalPerc
			// the body renders twice. The first pass, with isData true, accumulates grmTotal, and
			// the second reuses it; ret is cleared on each pass, so only the last pass is
			// returned.
			do {
				
				percCurr ++;

				ret.Clear();
				ret.Add("<table class='reportTable'>");
				ret.Add("<thead>");
				bool flgTH = false;
				for(int ind = 0; ind<table.Rows+table.HeaderRows; ind++)
				{
					StringBuilder str = new StringBuilder();
					if(ind<table.HeaderRows) {
						// All header rows get the botbord class, but only the first row is turned
						// into th cells below.
						str.Append("<tr class='botbord'>");
					} else {
						str.Append("<tr>");
					}
					for(int ind2 = 0; ind2<table.SideCols; ind2++)
					{
						object val = (table.Arr[ind2, ind]);
						val = val == null ? "" : val.ToString();
						str.Append("<td class='rightbord'>" + val.ToString() + "</td>");
					}
					for(int ind2 = table.SideCols; ind2 < table.SideCols+table.Cols*table.ColGroups; ind2++)
					{
						object val = (table.Arr[ind2, ind]);
						val = val == null ? "" : val.ToString();
						str.Append("<td>" + val + "</td>");
					}
					
					double total = 0;
					if(table.SideTotal && !table.ExcludeTotals.ContainsKey(ind)) {
					if(ind >= table.HeaderRows)
					{
						string totalStr = "";
						if(table.SideTotalOverride.ContainsKey(ind))
						{
							totalStr = table.SideTotalOverride[ind];
						}
						else
						{
							total = TotalHoriz(table, ind);
							
							if(isData)
								grmTotal += total;
							totalStr = total.ToString(table.TotalFormat);
						}
						
						str.Append("<td class='rightbord'>" + totalStr + "</td>");
					}
					else
					{
						// Header rows show the label stored in Arr at the side total column
						// instead of a sum.
						object val = (table.Arr[table.SideCols + table.Cols*table.ColGroups, ind]);
						val = val == null ? "" : val.ToString();
						str.Append("<td class='rightbord'>" + val.ToString() + "</td>");
					}
					}
					
					if(table.SideTotalPerc && !table.ExcludeTotals.ContainsKey(ind)) {
						
						if(ind >= table.HeaderRows)
						{
							// Rows with an override, or without a side total, keep total at 0 and
							// show 0.00 %. Example: 25 against a grmTotal of 200 gives 12.50 %. A
							// grmTotal of 0 yields NaN or infinity under double division rather
							// than an exception.
							double val = ((total / grmTotal) * 100);
							string totalPerc = val.ToString("0.00") + " %";
							
							str.Append("<td class='rightbord'>" + totalPerc + "</td>");
						}
						else
						{
							object val = (table.Arr[table.SideCols + table.Cols*table.ColGroups+1, ind]);
							val = val == null ? "" : val.ToString();
							str.Append("<td class='rightbord'>" + val.ToString() + "</td>");
						}
					}
					
					str.Append("</tr>");
					
					// After the first row, thead is closed and every td tag in that row string
					// becomes th.
					if(!flgTH) {
						flgTH = true;
						str.Append("</thead>");
						string newStr = str.ToString().Replace("<td", "<th").Replace("</td", "</th");
						
						str = new StringBuilder();
						str.Append(newStr);
					}

					ret.Add(str.ToString());
				}
				
				if(table.BottomTotal) {
					StringBuilder str = new StringBuilder();
					str.Append("<tr class='botbord'>");
					bool tdTotal = false;
					for(int ind = 0; ind<table.SideCols; ind++)
					{
						if(!tdTotal)
							str.Append("<td>Total</td>");
						else
							str.Append("<td></td>");
					}
					// Stops before the side total and percentage columns, which receive the grand
					// total and a fixed 100 % after the loop.
					for(int ind = table.SideCols; ind< table.TotalCols - (table.SideTotal ? 1 : 0) - (table.SideTotalPerc ? 1 : 0); ind++)
					{
						double total = TotalVert(table, ind, table.Rows);
						str.Append("<td>" + total.ToString(table.TotalFormat) + "</td>");
					}
					
					if(table.SideTotal) {
						// grmTotal was accumulated in the first pass only, since isData is false
						// in the second.
						str.Append("<td>" + grmTotal.ToString(table.TotalFormat) + "</td>");
					}
					
					if(table.SideTotalPerc) {
						str.Append("<td>" + "100 %" + "</td>");
					}
					
					str.Append("</tr>");
					ret.Add(str.ToString());
				}
				
				ret.Add("</table>");
			
				isData = false;
			} while(percCurr < percTotal);
			
			return ret.ToArray();
		}
		
		
		/// <summary>
		/// Reparses each cell of one Nums column from its string form and skips null or unparsable
		/// ones. Example: HeaderRows=1, atRow=3 sums rows 1, 2 and 3.
		/// </summary>
		private double TotalVert(HtmlTable table, int col, int atRow)
		{
			double total = 0;
			for(int ind = table.HeaderRows; ind<(table.HeaderRows+atRow); ind++)
			{
				if(table.Nums[col, ind] != null) {
					double val = 0;
					if(double.TryParse(table.Nums[col, ind].ToString(), out val))
						total += val;
				}
			}
			
			return total;
		}
		
		/// <summary>
		/// Sums from the first data column to the last column, so the side total and percentage
		/// columns are included, though they are normally empty in Nums.
		/// </summary>
		private double TotalHoriz(HtmlTable table, int row)
		{
			double total = 0;
			for(int ind = table.SideCols; ind<(table.TotalCols); ind++)
			{
				if(table.Nums[ind, row] != null) {
					double val = 0;
					if(double.TryParse(table.Nums[ind, row].ToString(), out val))
						total += val;
				}
			}
			
			return total;
		}
	}
	
	
	
	
	public class HtmlBuilderFromSeq
	{
		
		/// <summary>
		/// One leaf column. Route is the pipe-terminated chain of nested field names leading to the
		/// node holding Name, and HeaderRoute is the matching chain of group titles used to stack
		/// header rows.
		/// </summary>
		public class HeaderDef
		{
			public int HeaderIndex;
			public string Title;
			public string Name;
			public string Format;
			public ElementField Field;
			public string Route = "";
			public string HeaderRoute = "";
		}
		
		/// <summary>
		/// Passed to the default formatter for primitive fields in OutputCell.
		/// </summary>
		public IQueryEngineHost Host;
		
		public XmlSequence HtmlTableFromSequence(XmlSequence seq, string tableClass)
		{
			List<HeaderDef> headerDefs = new List<HeaderDef>();
			
			
			
			
			// Only this sample row's schema defines the columns; every other row is read through
			// its names and routes.
			IDataSourceNode row = seq.ItemAt(1) as IDataSourceNode;
			int headerIndex = 0;
			
			
			((XmlInfoSet)row).InferSchema("Temp");
			
			string route = "";
					string headerRoute = "";
			GetHeaders(row, ref headerIndex, headerDefs, route, headerRoute);
			
			List<List<string>> headerRows = new List<List<string>>();
			int rRow = 0;
			bool found = true;
			
			// Each pass handles one depth of group titles. When no column has a title at depth
			// rRow, the leaf titles become the last header row and the loop ends.
			do {
				found = false;
				foreach (var hd in headerDefs) {
					hd.HeaderRoute = hd.HeaderRoute.Trim('|');
					var hdRoutes = (hd.HeaderRoute != "") ? hd.HeaderRoute.Split('|') : new string[] {};
					if(hdRoutes.Length > rRow)
						found = true;
				}
				
				if(found) {
					List<string> hdRow = new List<string>();
					
					foreach (var hd in headerDefs) {
						var hdRoutes = (hd.HeaderRoute != "") ? hd.HeaderRoute.Split('|') : new string[] {};
						if(hdRoutes.Length > rRow)
							hdRow.Add(hdRoutes[rRow]);
						else
							hdRow.Add("");
					}
					
					string lastH = "";
					int lIdx = -1;
					int curIdx = 0, total = 0;
					
					// Runs of equal adjacent titles are merged by appending a pipe and the run
					// length to the first entry. Example: [A, A, B, empty] becomes [A|2, A, B,
					// |1]. The final run always gets a span, even when blank or of length 1, while
					// blank runs before it stay unmarked.
					foreach (var h in new List<string>(hdRow)) {
						if(h != lastH) {
							if(total > 0 && lastH != "")
								hdRow[lIdx] = hdRow[lIdx] + "|" + (total + 1);
							lIdx = curIdx;
							total = 0;
						} else {
							total ++;
						}
						lastH = h;
						curIdx ++;
					}
					if(lIdx != curIdx)
						hdRow[lIdx] = hdRow[lIdx] + "|" + (total + 1);
					
					headerRows.Add(hdRow);
				} else {
					List<string> hdRow = new List<string>();
					
					foreach (var hd in headerDefs) {
						hdRow.Add(hd.Title);
					}
					headerRows.Add(hdRow);
				}
				
				rRow++;
			} while(found);
			
			StringBuilder str = new StringBuilder();
			str.Append("<table class=\""+tableClass+"\">\r\n");
			foreach (var hRow in headerRows) {
				
				
				str.Append("<tr>\r\n");
				for (int ind = 0; ind<hRow.Count; ind++) {
					var hr = hRow[ind];
					
					// The span becomes colspan, and ind jumps past the covered entries so their
					// repeated titles are not emitted.
					if(hr.Contains("|")) {
						int cols = int.Parse(hr.Split('|')[1]);
						str.Append("<th colspan=" + cols + ">");
						hr = hr.Split('|')[0];
						ind += cols - 1;
					} else {
						str.Append("<th>");
					}
						
					str.Append(hr);
					str.Append("</th>");
				}
				str.Append("</tr>\r\n");
			}
			
			// The first element holds the opening table tag and all header rows, each following
			// element holds one data row, and the last element closes the table.
			var ret = new XmlSequence();
			ret.Add(str.ToString());
			
			foreach (IDataSourceNode nd in seq) {
				str = new StringBuilder();
				// An _Class child becomes the row's CSS class; GetHeaders skips underscore fields,
				// so it never becomes a column.
				if(nd.GetChildData("_Class") !=  null) {
					str.Append("<tr class='" + nd.GetChildData("_Class")+ "'> ");
				} else {
					str.Append("<tr>");
				}
				foreach (HeaderDef hd in headerDefs) {
					OutputCell(nd, hd, str);
				}
				str.Append("</tr>");
				ret.Add(str.ToString());
			}
			
			ret.Add("</table>\r\n");
			
			return ret;
		}

		private void OutputCell(IDataSourceNode node, HeaderDef hd, StringBuilder str)
		{
			object val = null;
			
			// Steps into each value along the route that is a node, then reads the leaf field from
			// wherever the walk ends.
			if(hd.Route != "") {
				foreach (string route in hd.Route.Split('|')) {
					val = node.GetChildData(route);
					if(val is IDataSourceNode)
						node = (IDataSourceNode)val;
				}
			}
			
			val = node.GetChildData(hd.Name);
			string sym = "";
			bool isStrBlank = false;
			string clas = "";
			if(hd.Field != null && hd.Field.FieldAlign == ElementField.FieldAlignment.Right)
				clas = " style='text-align: right' ";
			
			// Any exception from the formatter, or a null Field, is swallowed and the raw value is
			// written.
			try
			{
				if(hd.Field.IsTypePrimitive) {
					val = WebViewServer.WebViewServer.ApplyDefaultFormatting(Host, hd.Field, val, ref sym, false, ref isStrBlank);
				}
			} catch {
			}
			str.Append("<td "+clas+">" + (val == null ? "" : val.ToString()) + "</td>\r\n");
		}
		
		private void GetHeaders(IDataSourceNode row, ref int headerIndex, List<HeaderDef> headerDefs, string route, string headerRoute)
		{
			// A fresh type name per call gives each nested node its own inferred schema. That
			// schema is then looked up through the element name the row itself reports.
			var typeName = "t"+Guid.NewGuid().ToString();
			((XmlInfoSet)row).InferSchema(typeName);
			var type = ((IProvidesSchema)row).Schema.FindElement(((IProvidesSchema)row).SchemaElementName);
			
			foreach (var fld in type.GetSortedFields()) {
				if(fld.Name.StartsWith("_"))
					continue;
				
				if(fld.Name == "ID")
					continue;
				
				if(fld.SpecialField == ElementField.SpecialFieldOptions.Visibility)
					continue;
				
				if(!fld.IsVisible())
					continue;
				
				var fVal = row.GetChildData(fld.Name);
				
				// A nested node adds no column of its own but extends the route and header route
				// of its fields. A nested sequence aborts the whole build.
				if(fVal is IDataSource) {
					if(fVal is IDataSourceSequence)
						throw new ApplicationException("Cannot contain lists");

					GetHeaders(fVal as IDataSourceNode, ref headerIndex, headerDefs, route+fld.Name+"|", headerRoute+fld.GetTitle()+"|");
				} else {
					HeaderDef hd = new HeaderDef();
					// headerIndex is shared by ref across the recursion, so numbering follows
					// depth-first field order.
					hd.HeaderIndex = headerIndex++;
					hd.Route = route;
					hd.HeaderRoute = headerRoute;
					hd.Title = fld.GetTitle();
					hd.Name = fld.Name;
					hd.Format = fld.FormatString;
					hd.Field = fld;
					
					headerDefs.Add(hd);
				}
			}
		}
		
	}
	
	public class DebugState
	{
		public string LocationHint = "";
		/// <summary>
		/// Both events start unsignaled and auto-reset, so each Set releases at most one waiting
		/// thread.
		/// </summary>
		public AutoResetEvent NewLine = new AutoResetEvent(false);
		public AutoResetEvent Acked = new AutoResetEvent(false);
		public string SessionID;
		public XmlInfoSet Variables;
		public string[] PrecedingLines;
		public string CurrentLine;
		public string[] NextLines;
		public string CurrentScope;

		public string LimitScope;
		public bool LimitScopeCatch;
		
		public string SetBreakpointFromStatement;
		public int LimitScopeLine = -1;
		public string LimitScopeCondition;
		
		public bool Abort;
	}
	
	public class TypeReference
	{
		public string TypeName;
		public string Path;
		public string Field;
		public string ForeignField;
		public bool IsForeignLink;
	}
}
