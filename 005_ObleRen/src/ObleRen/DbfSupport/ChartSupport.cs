/*
 * Builds chart XML for a chart view configured on a complex type. QueryAsChartData resolves the
 * type from a path and finds the view whose caption equals the requested screen. It queries the
 * default database, turns each row into a label and a number, and merges runs of equal labels. It
 * then writes a graph element with categories and a dataset, or bare set elements for a pie.
 * GetFusionChartFile and GetChartView use the same caption lookup: the first view whose caption
 * equals the screen name wins.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;

using ZenriNex;
using static ZenriNex.Schema;

namespace ObleRen.DbfSupport
{
	public class ChartSupport
	{
		/// <summary>
		/// Maps the matching view's ChartType (Line, Bar, Area or Pie) to a chart file name; an
		/// unknown type or a missing view yields "ERROR".
		/// </summary>
		internal static string GetFusionChartFile(ComplexType ctype, string currScreen)
		{
			ComplexType.TypeFeatures.ChartView cv = GetChartView(ctype, currScreen);
			if (cv != null && cv.Caption == currScreen)
			{
				if (cv.ChartType == "Line") return "FCF_MSLine";
				else if (cv.ChartType == "Bar") return "FCF_MSColumn3D";
				else if (cv.ChartType == "Area") return "FCF_MSArea2D";
				else if (cv.ChartType == "Pie") return "FCF_Pie3D";
			}
			return "ERROR";
		}
		/// <summary>
		/// Linear scan that returns null when the type has no chart views or none has this caption.
		/// </summary>
		internal static ComplexType.TypeFeatures.ChartView GetChartView(ComplexType ctype, string currScreen)
		{
			if (ctype.Features.ChartViews != null) foreach (ComplexType.TypeFeatures.ChartView cv in ctype.Features.ChartViews)
			{
				if (cv.Caption == currScreen) return cv;
			}
			return null;
		}

		/// <summary>
		/// Returns chart XML, an error string when no view matches, or an empty string when the
		/// query result is not a sequence.
		/// </summary>
		public string QueryAsChartData(Workspace host, string path, WebViewServer.WebPageInstance ins, WebViewServer.WebViewServer.DbfRequestParams parameters)
		{
			ZenriNex.CPathExpression export = ZenriNex.CPathExpression.Compile(path);
			ComplexType ctype = export.GetCType(ins.Views[0].View.Connection.CType.OwnerSchema);
			string currScreen = (string)parameters[WebViewServer.WebViewServer.DbfRequestParams.Field.Screen];
			ComplexType.TypeFeatures.ChartView cView = GetChartView(ctype, currScreen);

			if (cView == null) return "ERROR: Chart configuration not found";

			IQuerySourceSession iq_source_session = (IQuerySourceSession)host.Resolve(host.ProjConfig.DefaultDatabase);

			QuerySource.QueryRequestDetails rq = new ZenriNex.QuerySource.QueryRequestDetails();
			bool isTimeSeries = ctype.FindField(cView.TitleField).PrimitiveDataType == typeof(DateTime);
			// Date-valued title fields turn the request into an ascending-sorted time series over
			// the single value field, with ReduceToPoints set to 30.
			if (ctype.FindField(cView.TitleField).PrimitiveDataType == typeof(DateTime))
			{
				rq.PreferredSort = new ZenriNex.SortColumn[] { new SortColumn(cView.TitleField, true) };
				rq.TimeSeriesConfig = new QuerySource.QueryRequestDetails.TimeSeriesSettings();
				rq.TimeSeriesConfig .Aggregate = ZenriNex.QuerySource.QueryRequestDetails.TimeSeriesSettings.AggregateFunction.Value;
				rq.TimeSeriesConfig .DateField = cView.TitleField;
				rq.TimeSeriesConfig.IsTimeSeries = true;
				rq.TimeSeriesConfig.ValueFields = new List<string>();
				rq.TimeSeriesConfig.ValueFields.Add(cView.ValueField);
				rq.TimeSeriesConfig.InterPeriodAggregate = ZenriNex.BaseSequence.GroupAggregateType.General;

				rq.TimeSeriesConfig.ReduceToPoints = 30;
			}
			// The view's filter becomes a predicate on the path, so a filter F turns path P into
			// P[F]; an empty filter leaves the path unchanged.
			export = ZenriNex.CPathExpression.Compile(path + (String.IsNullOrEmpty(cView.Filter) ? "" : "[" + cView.Filter + "]"));
            IDataSourceSequence result = host.RunSnapshotQuery(iq_source_session . StartSession(), export, rq) as IDataSourceSequence;
			if (result == null) return "";

			ObleRen.BizScript.QueryExpressions qe = new ObleRen.BizScript.QueryExpressions();
			qe.Host = host;

			List<KeyValue> vals = new List<KeyValue>();
			double maxVal = double.MinValue;
			double minVal = double.MaxValue;


			int count = 0;

			double lastValue = 0;

			string lastKeyVal = null;
			IDataSourceNode prev = null;
			bool isDouble = true;
			foreach (IDataSourceNode cs in result)
			{
				// Formulas can read the last successfully converted value and the current row;
				// lastValue starts at 0.
				qe.SetVariable("lastValue", lastValue);
				qe.SetVariable("this", cs);

				object keyVal;
				if (!string.IsNullOrEmpty(cView.TitleFormula))
				{
					keyVal = qe.Evaluate(host, cs, null, cView.TitleFormula);
				}
				else
				{
					keyVal = (cs).GetChildData(cView.TitleField);
				}
				if (keyVal == null) keyVal = "";

				// Double labels are formatted with grouping and two decimals, so 1234.5 becomes
				// "1,234.50".
				if (keyVal is Double) keyVal = ((Double)keyVal).ToString("###,###,###,##0.00");

				ElementField keyFld = cs.Schema.FindElement(cs.SchemaElementName).FindField(cView.TitleField);
				if (keyFld != null && !string.IsNullOrEmpty(keyFld.ForeignLink))
				{
					keyVal = Schema.GetForeignLinkFieldDisplay(keyVal.ToString());
				}


				double val = 0;

				object orival = null;
				if (!string.IsNullOrEmpty(cView.ValueFormula))
				{
					orival = qe.Evaluate(host, cs, null, cView.ValueFormula, new object[] { "previous", prev, "this", cs });
				}
				else
				{
					orival = (cs).GetChildData(cView.ValueField);
				}
				// Rows whose value is null add no entry and do not update prev or lastKeyVal.
				if (orival != null)
				{
					// A value that cannot be converted to double sets isDouble to false for the
					// whole chart, and from then on the raw string values are written instead.
					try
					{
						val = (double)Convert.ChangeType(orival, typeof(double));
						lastValue = val;
					}
					catch (Exception) { isDouble = false; }

					if (keyVal is DateTime) keyVal = ((DateTime)keyVal).ToShortDateString();

					KeyValue kv = new KeyValue();
					// Only consecutive rows with the same label share one entry; their numbers
					// accumulate in Value and are averaged on output.
					if (keyVal.ToString() == lastKeyVal)
					{
						kv = vals[vals.Count - 1];
					}
					else vals.Add(kv);

					// Labels longer than 20 characters are cut to 20 plus "...".
					if (keyVal.ToString().Length > 20) keyVal = keyVal.ToString().Substring(0, 20) + "...";
					kv.Key = keyVal.ToString();
					kv.RawVal = orival.ToString();
					if (ZenriNex.Schema.GetForeignLinkFieldDisplay(kv.RawVal.ToString()) != "")
						kv.RawVal = ZenriNex.Schema.GetForeignLinkFieldDisplay(kv.RawVal.ToString());
					if (isDouble) kv.Value.Add(val);

					if (val > maxVal) maxVal = val;
					if (val < minVal) minVal = val;

					prev = cs;
					lastKeyVal = keyVal.ToString();
				}
			}

			// Pads the axis range by 10 percent: max 200 becomes 220, min -50 becomes -55, and min
			// 40 becomes 36.
			maxVal += maxVal * 0.1;
			minVal -= Math.Abs(minVal) * 0.1;

			StringBuilder sb = new StringBuilder();
			int precision = 2;
			// Decimal precision falls as the padded range grows: a range of 5 gives 4, 50 gives 2,
			// 150 gives 1, and 2000 gives 0.
			if (maxVal - minVal >= 0) precision = 4;
			if (maxVal - minVal >= 10) precision = 2;
			if (maxVal - minVal >= 100) precision = 1;
			if (maxVal - minVal >= 1000) precision = 0;

			string strGraph = @"<graph caption='" + SecurityElement.Escape(cView.Caption) + "' " +
				 "subcaption='" + SecurityElement.Escape(cView.SubCaption) + "' " +
				 "hovercapbg='FFECAA' " +
				 "hovercapborder='F47E00' " +
				 "formatNumberScale='0.00' " +
				 "decimalPrecision='" + precision + "' " +
				 "showvalues='0' " +
				 "numdivlines='3' " +
				"numVdivlines='0' " +
				"yaxisminvalue='" + minVal + "' " +
				"yaxismaxvalue='" + maxVal + "' " +
				"$$$ " +
				"rotateNames='1'> ";

			// The $$$ placeholder receives pie-only attributes or is removed; pie charts get no
			// categories or dataset wrapper.
			if (cView.ChartType == "Pie")
			{
				strGraph = strGraph.Replace("$$$", "showPercentageValues='1' showNames='1' showValues='1' showPercentageInLabel='1' pieYscale='45' pieBorderAlpha='40' pieFillAlpha='70' pieSliceDepth='15' pieRadius='130'");
			}
			else strGraph = strGraph.Replace("$$$", "");

			sb.Append(strGraph);
			if (cView.ChartType != "Pie")
			{
				sb.Append("<categories>\r\n");

				foreach (KeyValue val in vals)
				{
					sb.Append("	<category name='" + SecurityElement.Escape(val.Key) + "' />\r\n");
				}
				sb.Append("</categories>\r\n");
			}
			if (cView.ChartType != "Pie")
			{
				sb.Append("<dataset seriesName='" + SecurityElement.Escape(ctype.FindField(cView.ValueField).GetTitle()) + "'  " +
					"color='1D8BD1' anchorBorderColor='1D8BD1' anchorBgColor='1D8BD1'>\r\n");
			}
			// A merged entry with values 10 and 20 writes 15; an entry with one value writes that
			// value unchanged.
			foreach (KeyValue val in vals)
			{
				double newVal = 0;
				if (isDouble)
				{
					if (val.Value.Count == 1) newVal = val.Value[0];
					else
					{
						foreach (double v in val.Value)
						{
							newVal += v;
						}
						newVal /= val.Value.Count;
					}

				}
				sb.Append("	<set name='" + SecurityElement.Escape(val.Key.ToString()) + "'  value='" + SecurityElement.Escape(isDouble ? newVal.ToString() : val.RawVal.ToString()) + "' />\r\n");
			}
			if (cView.ChartType != "Pie")
				sb.Append("</dataset>\r\n");
			sb.Append("</graph>\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// One chart point: the displayed label, the last raw value, and every numeric value merged
		/// under that label.
		/// </summary>
		public class KeyValue
		{
			public string Key;
			public object RawVal;
			public List<double> Value = new List<double>();
		}


	}
}
