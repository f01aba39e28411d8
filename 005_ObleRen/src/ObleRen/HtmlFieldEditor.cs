/*
 * Builds HTML fragments that show or edit one field value by substituting ~TOKEN~ placeholders in
 * configured templates. Init must be called first, because every output path reads the version
 * from the stored host.
 */
using System;
using ControlLib;
using ZenriNex;
using static ZenriNex.Schema;
using System.Drawing.Design;
using System.Windows.Forms;
using AppSharp.TextProcessing;

namespace ObleRen
{
	[Serializable]
	public class HtmlFieldEditor : PlatformViewerPlugin 
	{

		public string ViewHTML = "~VALUE~";
		
		public string IFrameURL;
		public string EditorHTML;
		public int Width;
		public int Height;
		IQueryEngineHost host;
		public bool allowTextEdit;

		#region IPlatformViewerPlugin Members

		public override bool AllowTextEdit
		{
			get
			{
				return allowTextEdit;
			}
			set
			{
				allowTextEdit = value;
			}
		}

		

		public override string GetTextForViewer(string field, object currValue)
		{
			string outText = string.Copy(ViewHTML);
			outText = outText.Replace("~FIELD~", field);
			// ~ROW~ gets a new GUID on each call, so two renders of the same field never share it.
			outText = outText.Replace("~ROW~", System.Guid.NewGuid().ToString());
			outText = outText.Replace("~VALUE~", currValue == null ? "" : currValue.ToString());
			outText = outText.Replace("~VERSION~", this.host.VersionInfo.AppVersion.ToString());
			return outText;
		}

		public override string GetTextForEditor(string rowPrefix, string field, object currValue, string formatCode, bool inframe)
		{
			string curr = currValue == null ? "" : currValue.ToString();

			// Strips colons, dots, spaces and hyphens and prefixes "z"; for example,
			// "Order.Ship-Date" becomes "zOrderShipDate".
			string fieldsafe = "z" + field.Replace(":","").Replace(".","").Replace(" ","").Replace("-","");
			string outText;
			if (!inframe)
			{
				outText = string.Copy(EditorHTML == null ? "" : EditorHTML);
				outText = outText.Replace("~FIELD~", field);
				outText = outText.Replace("~FIELDSAFE~", fieldsafe);
				outText = outText.Replace("~VALUE~", curr);
				outText = outText.Replace("~WIDTH~", Width.ToString());
				outText = outText.Replace("~HEIGHT~", Height.ToString());
				outText = outText.Replace("~VERSION~", this.host.VersionInfo.AppVersion.ToString());
				return outText;
			}
			else
			{
				// Appending the current tick count makes each iframe URL distinct. Here the value
				// passes through TextMerger.URISafe, whereas the non-frame template gets it raw.
				string outText2 = string.Copy((IFrameURL + "&m=1&dt="+DateTime.Now.Ticks.ToString()).Replace("~FIELD~", field).Replace("~FORMAT~", formatCode).Replace("~FIELDSAFE~", fieldsafe).Replace("~VALUE~", TextMerger.URISafe(curr.ToString())));
				outText2 = "<IFRAME id='ddiframe' src=\"" + outText2 + "\" width=" + Width.ToString() + " height=" + Height.ToString() + " />";
				// ~VERSION~ is replaced after the iframe tag is built, so it also resolves inside
				// the URL.
				outText2 = outText2.Replace("~VERSION~", this.host.VersionInfo.AppVersion.ToString());
				return outText2;
			}
		}

		public override void Init(IQueryEngineHost host)
		{
			this.host = host;
		}

		#endregion
	}
}
