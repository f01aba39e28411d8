/*
 * Holds a table's cell arrays, size counts and total settings as plain public fields with no logic
 * of its own; both dictionaries start empty.
 */
using System.Collections.Generic;

namespace ObleRen.BizScript
{
    public class HtmlTable
    {
        public object[,] Arr;
        public object[,] Nums;
        public int Cols;
        public int Rows;
        public int ColGroups;
        public int HeaderRows;
        public int SideCols;
        public bool SideTotal;
        public bool SideTotalPerc;
        public bool BottomTotal;
        public int TotalCols;
        public int TotalRows;
        public Dictionary<int, bool> ExcludeTotals = new Dictionary<int,bool>();
        public Dictionary<int, string> SideTotalOverride = new Dictionary<int,string>();
        /// <summary>
        /// As a .NET custom numeric pattern this shows grouping and two decimals, e.g. 1234.5 as
        /// 1,234.50.
        /// </summary>
        public string TotalFormat = "###,##0.00";
    }


}
