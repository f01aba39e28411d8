/*
 * Handles a group of web requests for the WebViewServer control: chat-bot commands, report-menu
 * JSON, QR code pages, user and form data exports, a publishing subprocess, a profiler HTML table,
 * Excel web-query files, goto redirects and multi-row selection. Several handlers resolve the
 * default database session through host, compile CPath expressions and turn query results into
 * XmlInfoSet or XmlSequence structures that are then written out as JSON. The bot handlers share
 * the static Utility.ActionSender state: they raise ChatSimpleProtocol around each chat call and
 * empty ChatPendingMessages afterwards. Selection and publishing status are stored on the
 * per-client WebPageInstance, where later requests read them.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Web.UI;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Windows;
using AppSharp.TextProcessing;
using AppSharp;
using AppSharp.XAML;
using ObleRen;
using System.Reflection;
using System.Timers;
using System.Diagnostics;
using ZenriNex;
using IDataSource = ZenriNex.IDataSource;
using System.Security.Cryptography;
using Utility = Radeo.Utilities.Utility;
using EncDec = Radeo.Utilities.EncDec;

namespace WebViewServer
{
	public partial class WebViewServer : System.Windows.Forms.UserControl, IXAMLItem, 
	ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone,
		ICeliumCloseNotification
	{

		/// <summary>
		/// Assigns chat.Host and returns the full text of kiosk.htm, located through QualifyFile;
		/// none of the request arguments affect the result.
		/// </summary>
		private string GenerateBotResponse (WebPageInstance ins, string originalURI, XmlInfoSet input, DbfRequestParams parameters)
		{
			chat.Host = host;
			string ret = "";

			XmlInfoSet tags = new XmlInfoSet ();

			string fpath = QualifyFile("kiosk.htm");

			return File.ReadAllText(fpath);
		}

		/// <summary>
		/// When cmd is null, the posted "reply" file data is processed as one message. Otherwise
		/// cmd is split on '|' and each part runs through the chat engine in turn. Only the JSON of
		/// the last part is returned, so "a|b" processes both but returns the result for "b".
		/// </summary>
		private string ProcessBotCommand(WebPageInstance ins, string originalURI, string cmd, DbfRequestParams parameters)
		{
			string ret = null;
			chat.Host = host;

			// A signed-in user's _KioskActions record value limits the home actions. In the
			// command branch, a non-empty "actions" field replaces this value.
			if (Utility.ActionSender.User != null) {
				ins.ChatLimitHomeActions = ((IDataSource)Utility.ActionSender.User.RecordData).GetChildData("_KioskActions") as string;			
			}

			if (cmd == null)
			{
				XmlInfoSet tags = new XmlInfoSet();
				tags["text"] = parameters.GetFileData("reply");
				XmlInfoSet actresult = new XmlInfoSet();
				var actresp = new ChatInterface.Response();
				// ChatSimpleProtocol is raised only for the length of the ProcessObjectResponse
				// call and is lowered straight after it.
				Utility.ActionSender.ChatSimpleProtocol = true;
				object origMsg = parameters.GetFileData("reply");
				// ProcessObjectResponse works on tags in place, so tags becomes the result that is
				// sent back.
				chat.ProcessObjectResponse(host, ins, tags, this, false, ref actresp, new XmlInfoSet(), ref origMsg);
				Utility.ActionSender.ChatSimpleProtocol = false;

				actresult = tags;

				// Queued header messages are joined with a trailing separator, so ["x","y"]
				// becomes "x|y|".
				if (((object)Utility.ActionSender.ChatPendingMessages != null) &&
					(Utility.ActionSender.ChatPendingMessages.Count > 0))
				{
					actresult["headerMessages"] = String.Join("|", Utility.ActionSender.ChatPendingMessages.ToArray()) + "|";
				}
				// The queue is emptied after every message so that messages from one command do
				// not appear in the next command's reply.
				Utility.ActionSender.ChatPendingMessages.Clear();

				XmlSequence responseSequence = new XmlSequence();
				responseSequence.Add(actresult);
				
				StringBuilder output = new StringBuilder();									
				// Serializes the single result set as one JSON object, starting at nesting depth
				// 0.
				XmlSequence.ToJSONNode(0, actresult, output, new Dictionary<string, string>());
				
				host.DebugTrace("bot-response-file", output.ToString());

				ret = output.ToString();	
			} else {
				// A command with no '|' becomes a one-element array, so the loop below covers both
				// cases.
				string[] cmds = cmd != null && cmd.Contains("|") ? cmd.Split('|') : new string[] { cmd };
				foreach (string singleCmd in cmds)
				{
					XmlInfoSet tags = new XmlInfoSet();
					tags["text"] = singleCmd;
					// The override is applied per command, and only when the field is present and
					// non-empty.
					if (parameters.GetField("actions") != "" && parameters.GetField("actions") != null) {
						ins.ChatLimitHomeActions = parameters.GetField("actions");
					}
					XmlInfoSet actresult = new XmlInfoSet();
					var actresp = new ChatInterface.Response();

					object origMsgSingle = singleCmd;
					Utility.ActionSender.ChatSimpleProtocol = true;
					chat.ProcessObjectResponse(host, ins, tags, this, false, ref actresp, new XmlInfoSet(), ref origMsgSingle);
					Utility.ActionSender.ChatSimpleProtocol = false;

					actresult = tags;

					if (((object)Utility.ActionSender.ChatPendingMessages != null) &&
						(Utility.ActionSender.ChatPendingMessages.Count > 0))
					{
						actresult["headerMessages"] = String.Join("|", Utility.ActionSender.ChatPendingMessages.ToArray()) + "|";
					}
					Utility.ActionSender.ChatPendingMessages.Clear();
					
					XmlSequence responseSequence = new XmlSequence();
					responseSequence.Add(actresult);
					
					StringBuilder output = new StringBuilder();									
					XmlSequence.ToJSONNode(0, actresult, output, new Dictionary<string, string>());
					
					host.DebugTrace("bot-response", output.ToString());

					// Each pass overwrites ret, which leaves the last command's output as the
					// method result.
					ret = output.ToString();
				}
			}
			return ret;
		}
		

		/// <summary>
		/// Runs the view query at the focus path and builds its reports menu. If no child view was
		/// requested and the focus is not a list, it picks the first child view the user may see.
		/// That child's ContextReports are then appended to the parent's. The combined set is
		/// returned as a one-element JSON array in strArr, with dataType set to application/json.
		/// </summary>
		private void ProcessGenerateReportList(object sess, ref string dataType, string originalURI, ref string redirectURL, ref string strArr, DbfRequestParams parameters, WebPageInstance ins, string view)
		{
			var config = this.GetView(ins, view);
			Schema.ComplexType c;
			
			WebPath path = null;
			bool distinguished = false;
			bool isList = false;
			
			XmlInfoSet tags;
			ExpandedQueryResult queryResult = null;
			string xp;
			
			string childName = (string) parameters[DbfRequestParams.Field.Axview];

			path = WebPath.ParseAbsPath((string) parameters[DbfRequestParams.Field.Focus]);
			xp = CreateXPathFromWebPath((WebPageInstance) sess, config.Name, path, out c);

			queryResult = RunViewQuery((WebPageInstance) sess, config, xp, path, 1, out distinguished,
				false, false, parameters, ref redirectURL, true);

			tags = GenerateReportsMenu((WebPageInstance) sess, config.Name, (string) parameters[DbfRequestParams.Field.Focus], childName,
									   true, originalURI,
									   queryResult, out isList, parameters, true, true, true);

			// Child views are checked in schema order, and the loop stops at the first one that
			// passes the permission, role and visibility checks.
			if (childName == null && !path.IsList)
			{
				//always select first child if possible				
				foreach (Schema.ElementField fld in queryResult.MainResult.Type.ChildViews)
				{
					Schema.ComplexType nctype = queryResult.MainResult.Type.OwnerSchema.FindElement(fld.ComplexType);
					CPathExpression xpe = CPathExpression.Compile(xp + "/" + fld.Name);
					
					bool distinguished1;
					AccessFlags acc = null;
					// Failures while resolving permissions are caught here, so a single child view
					// cannot abort the request.
					try {
						IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
						acc = host.GetSecurityManager().GetPermissions(session, ref xpe, nctype, out distinguished1, true);
					} catch {}

					if (acc.View) {
						if (fld == null || fld.ReqRoles == null || CheckFieldRoles(fld)){
							// The visibility condition is tested against the node returned by
							// ItemAt(1) of the main result. If there is no row, the test is
							// skipped and the field is accepted. A field that fails the test is
							// skipped with continue.
							if (!string.IsNullOrEmpty(fld.VisibleCondition)) {
								IDataSourceNode visCheck = queryResult.MainResult.Seq != null && ((ICollection) queryResult.MainResult.Seq).Count > 0 ? queryResult.MainResult.Seq.ItemAt(1) as IDataSourceNode : null;
								if (visCheck != null && !EvaluateVisibility(fld, fld.GetTitle(), fld.VisibleCondition, visCheck, xpe, ref fld.VisibleConditionPCode, true)) continue;
							}
							childName = fld.Name;
							break;
						}
					}
				}
			}			


			// The child path is the focus path plus the child name; for example, focus
			// "/Customers[ID=5]" with child "Orders" queries "/Customers[ID=5]/Orders".
			if (childName != null) {
				path = WebPath.ParseAbsPath((string) parameters[DbfRequestParams.Field.Focus] + "/" + childName);
				xp = CreateXPathFromWebPath((WebPageInstance) sess, config.Name, path, out c);
				queryResult = RunViewQuery((WebPageInstance) sess, config, xp, path, 1, out distinguished,
					false, false, parameters, ref redirectURL, true);

				XmlInfoSet childTags = GenerateReportsMenu((WebPageInstance) sess, config.Name, (string) parameters[DbfRequestParams.Field.Focus] + "/" + childName, null, 
				                           true, originalURI,
				                           queryResult, out isList, parameters, true, false, false);

				// The parent's list is created if it is missing, and the child's reports go after
				// the parent's in the merged list.
				XmlSequence reps = tags["ContextReports"] as XmlSequence;
				if (reps == null) {
					reps = new XmlSequence();
				}

				if (childTags.Contains("ContextReports")) {
					reps.AddRange(childTags["ContextReports"] as XmlSequence);
				}
				tags["ContextReports"] = reps;
			}

			XmlSequence seq = new XmlSequence();
			seq.Add(tags);
			// Wraps the menu in a sequence so the client receives a JSON array holding one object.
			strArr = XmlSequence.ToJSON(seq, null);

			dataType = "application/json";

		}


		/// <summary>
		/// Builds an HTML page from qrtemplate.htm. When shorten is exactly "false", %URL% becomes
		/// a toqr.aspx link carrying the URI-encoded url field. Any other value, including a
		/// missing field, posts the url to a remote URL-shortening service and uses the returned
		/// short link instead. %TITLE% is blanked in both cases.
		/// </summary>
		string GenerateQR (DbfRequestParams parameters) 
		{
			if (parameters.GetField("shorten")=="false") {
				string html = File.ReadAllText (QualifyFile ("qrtemplate.htm"));
				html = html.Replace ("%URL%", "toqr.aspx?url=" + TextMerger.URISafe(parameters.GetField ("url").ToString()))
					.Replace ("%TITLE%", "");
				return html;
			} else {
				HttpWebRequest wr = (HttpWebRequest)WebRequest.Create ("https://www.googleapis.com/urlshortener/v1/url?key=YOUR_API_KEY");
				// Turning off Expect100Continue sends the POST body right away instead of first
				// waiting for an HTTP 100 Continue reply.
				wr.ServicePoint.Expect100Continue = false;

				wr.ContentType = "application/json";
				wr.Method = "POST";

				using (StreamWriter writer = new StreamWriter (wr.GetRequestStream ())) {
					string sUrl = parameters.GetField ("url");
					// The JSON body is built by string concatenation around the raw url field.
					string filepayloadinput = "{\"longUrl\":\"" + sUrl + "\"}";
					writer.Write (filepayloadinput);
				}

				HttpWebResponse response = (HttpWebResponse)wr.GetResponse ();
				using (StreamReader reader = new StreamReader (response.GetResponseStream ())) {
					string result = reader.ReadToEnd ();

					XmlInfoSet exres = (XmlInfoSet)XmlSequence.FromJSON (result, null);

					// The "id" field of the service's JSON reply holds the short URL that goes
					// into the template.
					string shortUrl1 = ((object)exres ["id"]).ToString ();

					string tinylink = "";

					XmlInfoSet tags2 = new XmlInfoSet ();
					tags2 ["URL"] = shortUrl1;
					tags2 ["TITLE"] = "";

					XmlInfoSet tags3 = new XmlInfoSet ();

					tinylink = File.ReadAllText (QualifyFile ("qrtemplate.htm"));
					tinylink = tinylink.Replace ("%URL%", shortUrl1)
						.Replace ("%TITLE%", "");
					
					
					return tinylink;
				}
			}
		}

		/// <summary>
		/// Returns the requested users, user groups or employee titles as encrypted JSON
		/// </summary>		
		string GetFTData(DbfRequestParams parameters)
		{
			// Permission checks are turned off while the snapshot queries run, and the finally
			// block turns them back on even if the transaction throws.
			Utility.ActionSender.PermissioningEnabled = false;
			try {
				// TryTransaction runs the delegate and returns its ActionReturn. The _field value
				// picks the data set: "u" gives users (UserID, ID), "g" gives user groups (Name,
				// ID), and "e" gives employee titles (Name, ID).
				ActionReturn ret = (ActionReturn)ZenriNex.Utility.TryTransaction(delegate() 
				{
					IQuerySourceSession sess = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
					ActionReturn ret1 = new ActionReturn();
					if(parameters.GetField(DbfRequestParams.Field._field)=="u"){
						CPathExpression xp = CPathExpression.Compile("/Users");
						IDataSourceSequence seq = host.RunSnapshotQuerySequence(sess.StartSession(), xp, new FieldReference[] { new FieldReference("UserID"), new FieldReference("ID") });
						ret1.UnTypedData = XmlSequence.ToJSON(seq, new Dictionary<string, string>());
					}
					if(parameters.GetField(DbfRequestParams.Field._field)=="g"){
						CPathExpression xp2 = CPathExpression.Compile("/StandingData/UserGroup");
						IDataSourceSequence seq2 = host.RunSnapshotQuerySequence(sess.StartSession(), xp2, new FieldReference[] { new FieldReference("Name"), new FieldReference("ID") });
						ret1.UnTypedData = XmlSequence.ToJSON(seq2, new Dictionary<string, string>());
					}
					if(parameters.GetField(DbfRequestParams.Field._field)=="e"){
						CPathExpression xp3 = CPathExpression.Compile("/Lists/EmployeeTitles");
						IDataSourceSequence seq3 = host.RunSnapshotQuerySequence(sess.StartSession(), xp3, new FieldReference[] { new FieldReference("Name"), new FieldReference("ID") });
						ret1.UnTypedData = XmlSequence.ToJSON(seq3, new Dictionary<string, string>());
					}
					return ret1;
				}) as ActionReturn;
				// The selected JSON text is encrypted with EncDec.Encrypt using a fixed key before
				// it is returned.
				string json = ((object)ret.UnTypedData).ToString();
				json = EncDec.Encrypt(json, "ENCRYPTION_KEY_PLACEHOLDER");
				return json;
			}
			finally {
				Utility.ActionSender.PermissioningEnabled = true;
			}

		}
		

		/// <summary>
		/// Gets the form data from the FormStore
		/// </summary>		
		string GetFormStoreJson(DbfRequestParams parameters)
		{			
		
			// Requests FormStore data as JSON from a remote apiget.aspx endpoint and returns the
			// response text unchanged. With form=Intake the path becomes
			// /FormStore[Name="Intake"]/Forms; without the field, the whole /FormStore is
			// requested.
			string path="/FormStore";			

			if(parameters.GetField("form")!=null){
				path = path + "[Name=\"" + parameters.GetField("form") + "\"]/Forms";
			}

			// The whole path, quotes and brackets included, is URI-encoded so it fits in one
			// query-string value.
			path = TextMerger.URISafe(path);

			WebRequest wr = WebRequest.Create("http://api.sample-host.example/apiget.aspx?path=" + path + "&format=json");
			WebResponse wre = wr.GetResponse();
			StreamReader srd = new StreamReader(wre.GetResponseStream());
			string response = srd.ReadToEnd();
			srd.Close();
			wre.Close();
			return response;
		}

		/// <summary>
		/// Runs dbfserver.exe synchronously and records progress in ins.FormTrackPubStatus. The
		/// status is "PUBLISHING" while the process runs, a not-found message if it cannot start,
		/// and afterwards either the first output line or "DONE".
		/// </summary>
		void FormTrackPublish(object osess)
		{
			WebPageInstance ins = (WebPageInstance) osess;
			ins.FormTrackPubStatus = "PUBLISHING";

			string cmd = "";
			// The first argument starts out as the full dbfserver.exe path. The Express edition
			// trims it to its folder, and other editions replace it with the bin folder one level
			// above the app path.
			string execpath = Path.Combine(Path.GetDirectoryName(host.GetExecutableFileName("OfficeSuite")), "dbfserver.exe");
			// The designer folder is resolved two levels above the app path and passed as the
			// second quoted argument.
			string dev = Path.GetFullPath(Path.Combine(host.GetAppPath(), "..\\..\\FormTrackDesigner"));

			if (host.VersionInfo.AppName == "FormTrackExpress") {
                cmd = "*FormTrack:FTCmdPubExpr";
                execpath = Path.GetDirectoryName(execpath);
			} else {
                cmd = "*FormTrack:FTCmdPubPro";
                execpath = Path.GetFullPath(Path.Combine(host.GetAppPath(), "..\\bin"));
            }              

			string procargs = "\"" + execpath + "\" \"" + dev + "\" " + cmd;      
            Process proc = new Process();
            proc.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(host.GetExecutableFileName("OfficeSuite")), "dbfserver.exe");
            proc.StartInfo.Arguments = procargs;
			proc.StartInfo.UseShellExecute = false;
			proc.StartInfo.RedirectStandardOutput = true;
			
			string output = "";
			// Output lines arrive on a background thread and are added one by one, each followed
			// by a newline.
			proc.OutputDataReceived += delegate(object sender, DataReceivedEventArgs args) {
				output = output + args.Data + "\n";
			};

			host.DebugTrace("FormTrackPublish", "Process: " + proc.StartInfo.FileName + " *** " + proc.StartInfo.Arguments);			
			
			try {
				proc.Start ();
			}
			catch (Exception ex) {
				host.DebugTrace("FormTrackPublish", ex.ToString());
				ins.FormTrackPubStatus = "Unable to find the FormTrack publisher: " + ex.Message + " (at " + execpath + ")";
				return;
			}

			proc.BeginOutputReadLine ();
            // Calling WaitForExit with no timeout also waits for the redirected asynchronous
            // output to finish, so output is complete when it is read below.
            proc.WaitForExit();           

			// Removes the runtime exception prefix so the stored status shows only the message
			// text.
			output = output.Replace("GenParser.ExpressionEngine.ExpressionRuntimeException: ", "");

			// The collected output is traced on every run, even when it is empty.
			host.DebugTrace("FormTrackPublish", "Error publishing: " + output.Replace("\n", "\r\n"));

			// With output "Form invalid\nmore", the status becomes "Form invalid"; empty or
			// whitespace-only output gives "DONE".
			ins.FormTrackPubStatus = ((output.Trim() != "") ? output.Split('\n')[0] : "DONE");
		}

		/// <summary>
		/// Rejects a name that, after upper-casing, contains "..", a backslash, or any of the
		/// listed extension strings anywhere in it. Because the match is on substrings, "data.json"
		/// fails on ".JS". A name that passes is returned with its original casing, and null is
		/// passed through.
		/// </summary>
		string FileCheck (string p) {
			if (p == null) return p;
			string o = p;
			p = p.ToUpper ();
			if (p.Contains ("..") ||
			    p.Contains ("\\") ||
			    p.Contains (".SDF") ||
			    p.Contains (".CFG") ||
			    p.Contains (".DAT") ||
			    p.Contains (".JS") ||
			    p.Contains (".CSS")) {
				throw new ApplicationException ("Invalid filename");
			}
			return o;
		}

		/// <summary>
		/// Renders the profiler entries as an HTML table, one row per entry. Each row is indented
		/// by three non-breaking spaces per Level. Time is written as minute:second.millisecond
		/// without padding, so 5 min 3 s 7 ms shows as "5:3.7".
		/// </summary>
		string GenerateProfileTable ()
		{
			StringBuilder ret = new StringBuilder();

			ret.Append ("<table>");

			// The profile collection is locked for the whole loop so the enumeration does not run
			// while it is being changed under the same lock.
			lock (host.Profiler.Profile) {
				foreach (var area in host.Profiler.Profile) {
					ret.Append ("<tr>");
					ret.Append ("<td>");
					for (int i = 0; i < area.Level; i++) {
						ret.Append ("&nbsp;&nbsp;&nbsp;");
					}
					ret.Append (GoodForHtmlValue (area.ActionName));
					ret.Append ("<td>");
					ret.Append ("<td>");
					ret.Append (area.Date.Minute.ToString () + ":" + area.Date.Second.ToString () + "." + area.Date.Millisecond.ToString ());
					ret.Append ("<td>");
					ret.Append ("<td>");
					ret.Append (area.ActionName);
					ret.Append ("<td>");
					ret.Append ("<td>");
					ret.Append (GoodForHtmlValue (area.Description));
					ret.Append ("<td>");
					ret.Append ("<td>");
					ret.Append (area.Type);
					ret.Append ("<td>");
					ret.Append ("<td>");
					ret.Append (area.MS);
					ret.Append ("<td>");
					ret.Append ("<td>");
					ret.Append (area.Path);
					ret.Append ("<td>");
					ret.Append ("<td>");
					ret.Append (area.ThreadID.ToString ());
					ret.Append ("<td>");
					ret.Append ("<td>");
					ret.Append (GoodForHtmlValue (area.ScriptPreview));
					ret.Append ("<td>");
					ret.Append ("</tr>");
				}								
			}

			ret.Append ("</table>");

			return ret.ToString();
		}
			
		/// <summary>
		/// Builds an Excel .iqy web-query file: a "WEB" line, a "1" line, then one URL line
		/// pointing back at pageName. It is sent as a text attachment named query.iqy.
		/// </summary>
		void GenerateExcelWebQuery (object sess, string pageName, ref string dataType, string originalURI, ref string strArr, DbfRequestParams parameters, Hashtable additionalHeaders)
		{
			StringBuilder sep = new StringBuilder();
			sep.Append("WEB\r\n1\r\n");

			string path = "";
			CPathExpression xpbase = CPathExpression.Compile(((string) parameters[DbfRequestParams.Field.Path]));

			IQuerySourceSession isess = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
			Schema schema; string rootname;
			((ISchemaSource) isess).GetQueryResultSchema(out schema, out rootname);
			Schema.ComplexType ctype = schema.FindElement(rootname);

			// Walks each path step from the schema root, resolving each field's complex type in
			// turn. If a step's type cannot be found, the method throws with that step's name.
			foreach (CPathItem item in xpbase.Path)
			{
				ctype = schema.FindElement(ctype.FindField(item.Name).ComplexType);
				if (ctype == null)
				{
					throw new ApplicationException("Unable to resolve " + item.Name + " part of path");
				}

				path += "/";
				path += item.Name;

				// Only the first predicate of a step is used, and only when its left side is a
				// field of that step's type. Its literal value is replaced by an Excel prompt
				// ["Type_Field", "TypeTitle FieldTitle"], for example ["Customer_ID", "Customer
				// ID"] for a Customer step filtered on ID.
				if (item.GetPredicate().Items != null && item.GetPredicate().Items.Length > 0)
				{
					CPathPredicateItem pre = item.GetPredicate().Items[0];
					if (ctype.FindField(pre.LHS) != null)
					{
						path += TextMerger.URISafe("[");
						path += pre.LHS + TextMerger.URISafe(pre.InternalComp.ToString());
						path += TextMerger.URISafe("\"");
						path += "[\"" + ctype.Name + "_" +  pre.LHS + "\", \"" + ctype.GetTitle() + " " + ctype.FindField(pre.LHS).GetTitle() + "\"]";
						path += TextMerger.URISafe("\"");
						path += TextMerger.URISafe("]");
					}
				}
			}
			sep.Append(GetServerHost(true, true) + "/" + pageName + "?path=" + path);

			// The remaining request parameters are appended URI-encoded. The path and asxlqry keys
			// are skipped because the path is already rebuilt above.
			foreach(DictionaryEntry pair in parameters.Lookup){
				string nstr = pair.Key.ToString();
				if (nstr != "path" && nstr != "asxlqry")
				{
					sep.Append("&" + pair.Key.ToString() + "=" + TextMerger.URISafe(pair.Value.ToString()));
				}
			}

			// Adds Excel prompts so the user is asked for a username and password when the query
			// runs.
			sep.Append("&USERNAME=[\"Username\", \"Username\"]&PASSWORD=[\"Password\",\"Password\"]");

			sep.Append("\r\n");

			dataType = "text";
			// Every percent sign, including those from URISafe escapes, is written as _PXT_ in the
			// output.
			strArr = sep.ToString().Replace("%", "_PXT_");

			additionalHeaders.Add("Content-Disposition", "attachment; filename=\"query.iqy\"");
		}
		

		/// <summary>
		/// Turns a goto request into redirectURL. An empty path means the root. Keys are filled
		/// into the path, and only the GOTOLIST page raises an error for abstract types. With an
		/// ActionID or ReportID, the matching menu entry's URL is used, or an exception is thrown
		/// if none matches. Those branches return without touching shouldReturn; every other route
		/// sets it to true.
		/// </summary>
		void ProcessGotoCommand (XmlInfoSet tags, WebPageInstance sess, WebPageInstance.ViewConfig config, string orgURL, ref string redirectURL, DbfRequestParams parameters, string pageName, ref bool shouldReturn)
		{
			string xp = parameters.GetField(DbfRequestParams.Field.Path);
			if (xp == null || xp == "")
			{
				xp = "/";	
			}	

			CPathExpression xpe = CPathExpression.Compile(xp);
			var session = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
			bool errorOnAbstract = pageName == "GOTOLIST";
			xpe.EnsurePathHasKeys(host, session, errorOnAbstract, true);
			xp = xpe.ToString();

			bool isRoot = xp == "/";

			string spot = config.Name;
			// The menu spot is the first path segment, or the view name when the path is the root.
			spot = xpe.Path.Length == 0 ? spot : xpe.Path[0].Name;

			string url = xpe.Path.Length == 0 ? "dataview.aspx?" : CreateURLForXPath(((object)xpe).ToString(), true);
			string urlfile = url.Substring(0, url.IndexOf('?'));
			// The new request parameters start from the generated URL and are used as the focus
			// for the query and the menus.
			DbfRequestParams newparess = new DbfRequestParams(url);

			if (parameters.IsSet(DbfRequestParams.Field.ActionID))
			{
				string actid = parameters[DbfRequestParams.Field.ActionID].ToString();
				
				XmlSequence seqres = new XmlSequence();
				IQuerySourceSession isess = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
				Schema schema; string rootname;
				((ISchemaSource) isess).GetQueryResultSchema(out schema, out rootname);
				// Both lookup branches require the path to resolve to a schema type before any
				// query runs.
				Schema.ComplexType ctype = xpe.GetCType(schema);
				if (ctype == null)
				{
					throw new ApplicationException("The path supplied was not recognized");
				}



				bool distinguished = false;
				WebPath ipath = new WebPath();
				ipath = isRoot ? null : WebPath.ParseAbsPath(newparess[DbfRequestParams.Field.Focus].ToString());
				string redirectUR1 = "";
				// At the root there is no focus path, so no query runs and the menu builders
				// receive a null result.
				ExpandedQueryResult queryResult = isRoot ? null : RunViewQuery(sess, config, xp, ipath, 1, out distinguished,
					false, false, newparess, ref redirectUR1, true);

				// Request parameters are copied over after the query has run, replacing any keys
				// with the same name, so only the menu builders see them.
				foreach (DictionaryEntry de in parameters.Lookup)
				{
					newparess.Lookup[de.Key.ToString()] = de.Value.ToString();
				}

				XmlInfoSet actions = GenerateActionsMenu(tags, sess, spot, (string) newparess[DbfRequestParams.Field.Focus], 
					true, orgURL, queryResult, newparess, false, false, false);

				XmlSequence actionlist = actions["ActionsList"] as XmlSequence;
				foreach(XmlInfoSet record in actionlist){					
					// IDs are compared as strings, and the first match wins.
					if(((object)record["ActionID"]).ToString() == actid){
						redirectURL = ((object)record["ActionURL"]).ToString();
						return;
					}
				}	

				throw new ApplicationException("The action specified could not be found");
			}
			else if (parameters.IsSet(DbfRequestParams.Field.ReportID))
			{
				string actid = parameters[DbfRequestParams.Field.ReportID].ToString();
				
				XmlSequence seqres = new XmlSequence();
				IQuerySourceSession isess = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
				Schema schema; string rootname;
				((ISchemaSource) isess).GetQueryResultSchema(out schema, out rootname);
				Schema.ComplexType ctype = xpe.GetCType(schema);
				if (ctype == null)
				{
					throw new ApplicationException("The path supplied was not recognized");
				}



				bool distinguished = false;
				WebPath ipath = new WebPath();
				ipath = isRoot ? null : WebPath.ParseAbsPath(newparess[DbfRequestParams.Field.Focus].ToString());
				string redirectUR1 = "";
				ExpandedQueryResult queryResult = isRoot ? null : RunViewQuery(sess, config, xp, ipath, 1, out distinguished,
					false, false, newparess, ref redirectUR1, true);

				foreach (DictionaryEntry de in parameters.Lookup)
				{
					newparess.Lookup[de.Key.ToString()] = de.Value.ToString();
				}
				XmlSequence list = new XmlSequence();
				bool dist=false;
				XmlInfoSet rets = GenerateReportsMenu(sess, spot, (string) newparess[DbfRequestParams.Field.Focus],
										  (string) newparess[DbfRequestParams.Field.Axview], true, orgURL,
										  queryResult, out dist, newparess, true, true, true);

				XmlSequence actionlist = rets["ContextReports"] as XmlSequence;
				foreach(XmlInfoSet record in actionlist){					
					if(((object)record["ReportID"]).ToString() == actid){
						redirectURL = ((object)record["ReportURL"]).ToString();
						return;
					}
				}	

				// Context reports are searched before global reports, so an ID present in both
				// resolves to the context entry.
				actionlist = rets["GlobalReports"] as XmlSequence;
				foreach(XmlInfoSet record in actionlist){					
					if(((object)record["ReportID"]).ToString() == actid){
						redirectURL = ((object)record["ReportURL"]).ToString();
						return;
					}
				}	

				throw new ApplicationException("The report specified could not be found");
			}
			else if (parameters.IsSet(DbfRequestParams.Field._Format)) {
				string format = (string) parameters[DbfRequestParams.Field._Format].ToString();
				// Only the "tsv" format changes the target, to the tab-separated dataview page;
				// other formats keep the default URL.
				if (format == "tsv") {
					url = CreateURLForXPath(((object)xpe).ToString(), true, parameters).ToUrl("dataview.tsv.aspx");
				}
			}

			redirectURL = url;
			shouldReturn = true;
		}

		/// <summary>
		/// Updates the per-instance set of selected row paths while holding a lock on that set. The
		/// selection root is the path with the last step's predicates cleared, so
		/// "/Customers[ID=5]" gives "/Customers". The schema is stored on the instance on every
		/// call.
		/// </summary>
		void ToggleSelection (WebPageInstance ins, string path, bool add, bool selectAll, bool selectPage, string pageStr)
		{
			lock (ins.CurrentMultiSelectionPaths)
			{
				CPathExpression xpe = CPathExpression.Compile(path);
				CPathExpression xpeRoot = (CPathExpression) xpe.Clone();
				xpeRoot.GetLastPathItem().ClearPredicates();

				IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
				Schema schema;
				string rootName;
				((ISchemaSource)session).GetQueryResultSchema(out schema, out rootName);
				ins.CurrentMultiSelectionSchema = schema;

				CPathExpression xpeOldRoot = ins.CurrentMultiSelectionRoot == null ? null : (CPathExpression) ins.CurrentMultiSelectionRoot.Clone();
				
				CPathExpression xpeNewRoot = (CPathExpression) xpe.Clone();
				xpeNewRoot.GetLastPathItem().ClearPredicates();
				
				// Select-all works as a toggle. If anything is selected, the selection is cleared;
				// otherwise every row under the path is added as root[ID=x], using the ID field
				// from a snapshot query.
				if (selectAll)
				{
					if (ins.CurrentMultiSelectionPaths.Count > 0)
					{
						ins.CurrentMultiSelectionPaths.Clear();
					}
					else
					{
						ins.CurrentMultiSelectionPaths.Clear();
						ins.CurrentMultiSelectionRoot = xpeRoot;
						IDataSourceSequence seq = host.RunSnapshotQuerySequence(session.StartSession(), xpe, new FieldReference[] {new FieldReference("ID")});
						foreach (IDataSourceNode e in seq) {

							CPathExpression newexp = xpeRoot.Clone ();
							newexp.AppendPredicate ("ID", e.GetChildData ("ID"));
							ins.CurrentMultiSelectionPaths.Add (((object)newexp).ToString ());
						}
					}
				}
				else
				{
					// Moving to a different root, for example from /Customers rows to /Orders
					// rows, clears the previous selection before this path is added or removed.
					if (ins.CurrentMultiSelectionRoot == null || ((object)xpeNewRoot).ToString() != ((object)xpeOldRoot).ToString())
					{
						ins.CurrentMultiSelectionPaths.Clear();
						ins.CurrentMultiSelectionRoot = xpeRoot;
					}

					if (add)
					{
						// Adding or removing uses the full path string as given, so it must match
						// the stored text exactly.
						ins.CurrentMultiSelectionPaths.Add(((object)xpe).ToString());
					}
					else
					{
						ins.CurrentMultiSelectionPaths.Remove(((object)xpe).ToString());
					}
				}
			}
		}

	}
}
