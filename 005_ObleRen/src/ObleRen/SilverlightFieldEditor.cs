/*
 * Produces HTML that embeds a Silverlight object for editing a field, filling size, source, field
 * and value into a fixed template. Only the non-frame mode is supported.
 */
using System;
using System.Net;
using System.Text;
using ControlLib;
using ZenriNex;
using static ZenriNex.Schema;
using System.Drawing.Design;
using System.Windows.Forms;
using AppSharp.TextProcessing;

namespace ObleRen
{
	[Serializable]
	public class SilverlightFieldEditor : PlatformViewerPlugin 
	{
		public int Width;
		public int Height;
		public string XapFile;

		public override string GetTextForEditor(string rowPrefix, string field, object currValue, string formatCode, bool isframe)
		{
			if(isframe)
				throw new ApplicationException("Inline view not supported for silverlight object");

			SilverlightFieldEditor obj = new SilverlightFieldEditor();

			string value = currValue == null ? "" : currValue.ToString();

			// The first Replace targets the exact JavaScript call argument pair, so it must run
			// before the generic %FIELD% and %VALUE% replacements. There the values are
			// JS-escaped; elsewhere they are HTML-encoded.
			return html.Replace("'%FIELD%', '%VALUE%'", "'" + JsString(field) + "', '" + JsString(value) + "'").Replace("%SRC%", XapFile).Replace("%WIDTH%", Width.ToString()).Replace("%HEIGHT%", Height.ToString()).Replace("%VALUE%", WebUtility.HtmlEncode(value)).Replace("%FIELD%", WebUtility.HtmlEncode(field));
		}

		private static string JsString(string s)
		{
			if (s == null)
				return "";
			StringBuilder sb = new StringBuilder(s.Length);
			foreach (char c in s)
			{
				if ((c < 128 && char.IsLetterOrDigit(c)) || c == ' ')
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// %FIELD% and %VALUE% appear both in the script call and in the initParams attribute,
		/// which is why they are substituted with two different encodings.
		/// </summary>
		string html = @"
	<script>
		function onSilverlightLoad(sender) {
			alert('loaded');
			sender.Content.SilverlightApp.Initialize('%FIELD%', '%VALUE%');
		}
	

</script>

<div id=""silverlightControlHost"" style=""Width: %WIDTH%; Height: %HEIGHT%"">
		<object id=""silverlightDropdown"" data=""data:application/x-silverlight,"" type=""application/x-silverlight"" width=""100%"" height=""100%"">
			<param name=""source"" value=""%SRC%""/>
			<param name=""onerror"" value=""onSilverlightError"" />
			<param name=""background"" value=""white"" />
			<param name=""windowless"" value=""true"" />
			<param name=""initParams""	=""field=%FIELD%,value=%VALUE%"" />
			
			<a href=""http://go.microsoft.com/fwlink/?LinkID=115261"" style=""text-decoration: none;"">
     			<img src=""http://go.microsoft.com/fwlink/?LinkId=108181"" alt=""Get Microsoft Silverlight"" style=""border-style: none""/>
			</a>
		</object>
		<iframe style='visibility:hidden;height:0;width:0;border:0px'></iframe>		
    </div>

";

	}
}
