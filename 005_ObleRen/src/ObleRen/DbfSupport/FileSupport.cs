/*
 * Holds two HTML page templates as string constants and has no behavior of its own. The calendar
 * template builds a scheduler page that loads its events from icalx.aspx. The chart template
 * builds a FusionCharts page. Both contain marker tokens ($Root$, $end$, ~…~, %1%, %2%) that stand
 * where values go.
 */
using System.Web;


using ZenriNex;

namespace ObleRen.DbfSupport
{
	public class FileSupport
	{
		public FileSupport()
		{
		}

		/// <summary>
		/// The onload script uses the 'Y-m-d H:i' date format and a 5-minute step, and shows
		/// months. It must call scheduler.init with 'scheduler_here', the id of the container div
		/// below. The load URL's %3E and %3C are percent-encoded '&gt;' and '&lt;'.
		/// </summary>
		public const string CalendarView = @"$Root$<body onload=""scheduler.config.xml_date='%Y-%m-%d %H:%i'; scheduler.config.date_step = '5'; scheduler.init('scheduler_here'); scheduler.setLoadMode('month'); scheduler.load('/icalx.aspx?path=~=URLSafe(Context())~[_fieldfrom_%3E_from,_fieldfrom_%3C_to]'); ""><script src=""dhtmlxscheduler.js"" type=""text/javascript"" charset=""utf-8""></script><link rel=""stylesheet"" href=""dhtmlxscheduler.css"" type=""text/css"" charset=""utf-8""><script type=""text/javascript""></script><div id=""scheduler_here"" class=""dhx_cal_container"" style='margin-left: 10px; margin-top:10px; width:740px; height:600px;'><div class=""dhx_cal_navline""><div class=""dhx_cal_prev_button"">&lt;&lt;&nbsp;</div><div class=""dhx_cal_next_button"">&gt;&gt;&nbsp;</div><div class=""dhx_cal_today_button""></div><div class=""dhx_cal_date""></div><div class=""dhx_cal_tab"" name=""day_tab"" style=""right:204px;""></div><div class=""dhx_cal_tab"" name=""week_tab"" style=""right:140px;""></div><div class=""dhx_cal_tab"" name=""month_tab"" style=""right:76px;""></div></div><div class=""dhx_cal_header""></div><div class=""dhx_cal_data""></div></div></body>$end$";

		/// <summary>
		/// %1% becomes part of the chart file name (with the .swf.aspx suffix) and %2% is the data
		/// URL. The chart is 650x400 and renders into the div with id chartdiv.
		/// </summary>
		public const string FusionChartView = @"
	<body>
<script language=""JavaScript"" src=""FusionCharts.js.aspx""></script> 
<br/><table width=""98%"" border=""0"" cellspacing=""0"" cellpadding=""3"" align=""center""> 
  <tr> <td valign=""top"" class=""text"" align=""center""> <div id=""chartdiv"" align=""center"">DBFramework Chart</div> 
      <script type=""text/javascript""> 
		   var chart = new FusionCharts(""%1%.swf.aspx"", ""ChartId"", ""650"", ""400""); chart.setDataURL(""%2%""); chart.render(""chartdiv"");
      </script> </td> 
  </tr> </table> 
</body>
";
	}


}
