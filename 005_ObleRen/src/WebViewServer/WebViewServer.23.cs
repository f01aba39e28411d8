/*
 * Routes page requests and form posts for the web view server. ProcessPageSelection handles
 * requests in three ways: it serves static files by extension, sends named pages to their
 * generators through a switch, and otherwise falls back to an .htm template named after the page.
 * PostData saves and sets the server-mode flag and fills the action sender from the session. It
 * then authenticates and applies CSRF checks and sanitizing except for API puts and deletes, and
 * hands commit, delete and find posts to PostCommit, PostDelete and PostFind. Failures come back
 * as "ERR:" text rather than exceptions. lastRecordedTxn is shared between PostData and PostCommit
 * so that a recorded post gets its response text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZenriNex;
using ObleRen;
using Radeo.Utilities;
using AppSharp.TextProcessing;
using static ZenriNex.Schema;

namespace WebViewServer
{
	/// <summary>
	/// The page dispatch of GetPage (pages that need a signed-in session) and the handling of
	/// posted data (record commits, deletes, finds, sign-in, admin tools, API puts).
	/// </summary>
	public partial class WebViewServer
	{
		/// <summary>
		/// Serves the page the request names (pageName is the upper-case page name without its
		/// extension); shouldReturn tells whether a page was produced.
		/// </summary>
		void ProcessPageSelection(object sess, string file, ref string dataType, Hashtable additionalHeaders, string originalURI, ref string redirectURL,
			ref Stream stream, ref byte[] arr, ref string strArr, ref bool willRetAsync, AsyncWebResponse asyncResponse, DbfRequestParams parameters,
			XmlInfoSet input, string fileType, string pageName, WebPageInstance ins, OutputFormat format, string startOfPage, string view,
			WebPageInstance.ViewConfig viewConfig, out bool shouldReturn)
		{
			// Starts true so every return inside the switch reports a produced page; only the
			// final not-found path clears it before throwing.
			shouldReturn = true;
			string focus = (string)parameters[DbfRequestParams.Field.Focus];

			// Static assets are served straight from disk without any page generation.
			if (fileType == "JS" || fileType == "CSS" || fileType == "HTM" || fileType == "PNG" || fileType == "JPG" || fileType == "GIF"
				|| fileType == "ICO" || fileType == "TTF" || fileType == "EOT" || fileType == "SWF" || fileType == "XAP")
			{
				string qualified = QualifyFile(file);
				// QualifyFile may give null, so a missing or unresolvable file raises the
				// page-not-found error rather than an IO exception.
				if (qualified == null || !File.Exists(qualified))
					throw new ApplicationException(STR_PageNotFound);
				// Only seven extensions get a specific type; for example "TTF" matches none of the
				// tests and ends as "application/octet-stream".
				dataType = fileType == "JS" ? "application/javascript" : fileType == "CSS" ? "text/css" : fileType == "HTM" ? "text/html"
					: fileType == "PNG" ? "image/png" : fileType == "JPG" ? "image/jpeg" : fileType == "GIF" ? "image/gif" : fileType == "ICO" ? "image/x-icon"
					: "application/octet-stream";
				stream = File.OpenRead(qualified);
				return;
			}

			switch (pageName)
			{
				case "DATAVIEW":
				case "NEWRECORD":
				case "FINDRECORD":
					{
						string deleteid, newitem;
						bool editid, finditem;
						int page;
						// The view and focus passed in are overwritten here with the values taken
						// from parameters and input.
						SetUpDataViewRequestFromParameters(parameters, input, ins, out view, out focus, out editid, out deleteid, out newitem, out page, out finditem);
						// A Run parameter short-circuits to the verb runner, and the data view
						// page itself is never generated.
						if (parameters.IsSet(DbfRequestParams.Field.Run))
						{
							strArr = GetPageRunVerb(parameters, strArr);
							return;
						}
						string contentType = "text/html";
						// newitem is reduced to a flag, so any non-null value asks GeneratePage
						// for a new-record form.
						strArr = GeneratePage(ins, view, focus, editid, deleteid, newitem != null, finditem, page, format, originalURI, input, parameters,
							ref contentType, pageName, additionalHeaders, ref redirectURL);
						dataType = contentType;
						return;
					}
				case "HOME":
					strArr = GenerateHomePage(ins, format, originalURI, input, parameters);
					return;
				case "ADMINTOOLS":
				case "ADMINTOOLS_DLX":
					{
						CheckAdmin();
						// Either the _DLX page or a "download" field triggers a download; "all" or
						// the _DLX page selects DownloadAll, otherwise Download. The result may be
						// a Stream or text, and null gives an empty body.
						if (pageName == "ADMINTOOLS_DLX" || parameters.GetField("download") != null)
						{
							object result = AdminTools(ins, parameters.GetField("all") != null || pageName == "ADMINTOOLS_DLX" ? AdminToolTypes.DownloadAll : AdminToolTypes.Download, ref dataType, parameters, false);
							additionalHeaders["Content-Disposition"] = "attachment; filename=\"database.xml\"";
							if (result is Stream)
								stream = (Stream)result;
							else
								strArr = result == null ? "" : result.ToString();
							return;
						}
						// The session's CSRF token goes into the template input so the admin form
						// can post it back; PostData checks it with CheckCSRF.
						input["csrftok"] = ins.SessCSRFTok;
						SimpleExpandHtml(new Hashtable(), originalURI, ref strArr, parameters, input, input, "admintools", format);
						dataType = "text/html";
						return;
					}
				case "GETACTIONS":
					strArr = GetEditActions(input, ins, view, focus, parameters, ref dataType);
					return;
				case "EDITACTION":
					strArr = RunEditAction(ins, view, focus, parameters.GetField(DbfRequestParams.Field.Verb), parameters);
					return;
				case "GETFILE":
				case "PUBLICGETFILE":
					{
						string contentType, filename;
						stream = GetFile(ins, view, focus, parameters.GetField(DbfRequestParams.Field.Field), out contentType, out filename, parameters, pageName == "PUBLICGETFILE");
						// Falls back to a generic binary type when GetFile gives no content type.
						dataType = contentType ?? "application/octet-stream";
						if (filename != null)
							additionalHeaders["Content-Disposition"] = "inline; filename=\"" + filename.Replace("\"", "") + "\"";
						return;
					}
				case "GETTEMPFILE":
					arr = RetrieveTempFile(ins, parameters.GetField("file"), out dataType);
					return;
				case "APIGET":
					CheckApiPerm(ins, parameters);
					strArr = ApiGet(ins, parameters, ref dataType, originalURI);
					return;
				case "APIDELETE":
					CheckApiPerm(ins, parameters);
					ApiDelete(ins, parameters, ref dataType, originalURI);
					// Keeps any text already in strArr and only supplies "OK" when there is none.
					strArr = strArr ?? "OK";
					return;
				case "RUNSEARCH":
					{
						InitializeSearchEngine();
						string query = parameters.GetField(DbfRequestParams.Field.Query) ?? "";
						// The page defaults to 1; a non-numeric value makes int.Parse throw a
						// FormatException.
						int page = parameters.GetField(DbfRequestParams.Field.Page) == null ? 1 : int.Parse(parameters.GetField(DbfRequestParams.Field.Page));
						string error = null;
						List<SearchEngineDoc> docs = searchEngine.Index.RunSearch(host, QualifyFile(""), query, page, ref error, null);
						XmlInfoSet results = SearchEngine.ConstructTags(host, query, GetDefaultDatabase(), docs, page, error);
						// The search result tags are copied into input, overwriting same-named
						// keys, so the runsearch template can expand them.
						foreach (string key in new ArrayList(results.Keys))
							input[key] = results[key];
						SimpleExpandHtml(new Hashtable(), originalURI, ref strArr, parameters, input, input, "runsearch", format);
						dataType = "text/html";
						return;
					}
				case "RUNREPORT":
					GetPageRunReport(parameters, ref dataType, additionalHeaders, originalURI, ref arr, ref strArr, pageName, ins);
					return;
				case "REPORTLIST":
				case "REPORTS":
					ProcessGenerateReportList(sess, ref dataType, originalURI, ref redirectURL, ref strArr, parameters, ins, view);
					return;
				case "RSS":
					dataType = "text/xml";
					strArr = QueryAsRSS(ins, parameters);
					return;
				case "ICAL":
					strArr = QueryAsICal(ins, parameters, ref dataType, false, additionalHeaders);
					return;
				case "TOQR":
					strArr = GenerateQR(parameters);
					return;
				case "GOTO":
				case "GOTOLIST":
					// shouldReturn is passed by reference, so ProcessGotoCommand may change
					// whether a page counts as produced.
					ProcessGotoCommand(input, ins, viewConfig, originalURI, ref redirectURL, parameters, pageName, ref shouldReturn);
					return;
				case "EXPORT":
				case "IQY":
					GenerateExcelWebQuery(sess, pageName, ref dataType, originalURI, ref strArr, parameters, additionalHeaders);
					return;
				case "FTGETDATA":
					dataType = "application/json";
					strArr = GetFTData(parameters);
					return;
				case "BOT":
					strArr = GenerateBotResponse(ins, originalURI, input, parameters);
					return;
				case "ADDSUB":
				case "DELSUB":
					strArr = ChangeSubscription(ins, parameters, asyncResponse, pageName == "ADDSUB");
					return;
				case "DEBUGGER":
					CheckAdmin();
					strArr = (string)Debugger(ins, ref dataType, parameters);
					return;
				case "CHARTDATA":
					// the data of a chart view (WebViewServer.5.cs links it), for the list in path
					dataType = "text/xml";
					strArr = new ObleRen.DbfSupport.ChartSupport().QueryAsChartData((Workspace)host, parameters.GetField(DbfRequestParams.Field.Path), ins, parameters);
					return;
			}

			// any other page is a template of that name in the application folder
			string template = QualifyFile(pageName.ToLower() + ".htm");
			if (template != null && File.Exists(template))
			{
				SimpleExpandHtml(new Hashtable(), originalURI, ref strArr, parameters, input, input, pageName.ToLower(), format);
				dataType = "text/html";
				return;
			}
			// Cleared before throwing so the not-found path never reports a produced page.
			shouldReturn = false;
			throw new ApplicationException(STR_PageNotFound);
		}

		/// <summary>
		/// Handles posted data and gives the response text: "ERR:..." or "WARN:..." lines for
		/// failures and warnings, or the result of the post (an empty string, a redirect in
		/// redirectURL, or content). iset receives the record posted, actionName and path the action
		/// and the record path, so that recorded tests can describe the transaction.
		/// </summary>
		public string PostData(object sess, string file, Hashtable origParams, Hashtable additionalHeaders, string originalURL, ref string redirectURL,
			ref XmlInfoSet iset, ref string actionName, ref string path)
		{
			WebPageInstance ins = (WebPageInstance)sess;
			// The previous RunningInServer value is saved so the finally block can restore it
			// however the post ends.
			bool oldVal = Platform.Instance.RunningInServer;
			file = RemoveSubFolders(file);
			DbfRequestParams parameters = new DbfRequestParams();
			parameters.AddRange(origParams, false);
			// Page names are compared upper-case without extension; for example "dataview.aspx"
			// gives "DATAVIEW".
			string pageName = Path.GetFileNameWithoutExtension(file).ToUpper();

			// POSTSTATUS posts are never recorded. lastRecordedTxn is cleared otherwise, so the
			// catch block and PostCommit cannot write a response into an earlier transaction.
			if (RecordTransactions && pageName != "POSTSTATUS")
			{
				lastRecordedTxn = new RequestTransaction();
				lastRecordedTxn.File = file;
				lastRecordedTxn.Parameters = new Hashtable(origParams);
				lastRecordedTxn.OrigURL = originalURL;
				RecordedTransactions.Add(lastRecordedTxn);
			}
			else
				lastRecordedTxn = null;

			try
			{
				Platform.Instance.RunningInServer = true;
				// The action sender is filled before authentication and again after it, because
				// sign-in or guest access can change ins.UserName and ins.User.
				Radeo.Utilities.Utility.ActionSender.Sender = ins;
				Radeo.Utilities.Utility.ActionSender.UserName = ins.UserName;
				Radeo.Utilities.Utility.ActionSender.User = ins.User;

				// A post carrying a username signs in first even on other pages. Only the
				// authenticate page itself stops here, redirecting to the From address or to
				// urlStart.
				if (pageName == Path.GetFileNameWithoutExtension(authenticatePage).ToUpper() || parameters.IsSet(DbfRequestParams.Field.Username))
				{
					ApiAuthenticate(ins, parameters, false, originalURL, true);
					LogLoginLogout("Login");
					if (pageName == Path.GetFileNameWithoutExtension(authenticatePage).ToUpper())
					{
						redirectURL = parameters.IsSet(DbfRequestParams.Field.From) ? TextMerger.FromURISafe(parameters.GetField(DbfRequestParams.Field.From)) : urlStart;
						return "";
					}
				}

				// With a login file and required authentication, an unauthenticated session must
				// get guest access or receives an ERR line. Without any login file, every session
				// is marked authenticated.
				if (LoginFile != null && RequiresAuthentication && !ins.Authenticated)
				{
					string errorMessage;
					if (!TryGuestAccess(ins, originalURL, true, out errorMessage))
						return "ERR:" + (errorMessage ?? "Your session has expired. Please log in again.");
				}
				else if (LoginFile == null)
					ins.Authenticated = true;

				Radeo.Utilities.Utility.ActionSender.UserName = ins.UserName;
				Radeo.Utilities.Utility.ActionSender.User = ins.User;

				// API puts and deletes skip the CSRF check and sanitizing; they are gated by
				// CheckApiPerm in the switch instead.
				if (pageName != "APIPUT" && pageName != "APIDELETE")
				{
					CheckCSRF(parameters, ins);
					parameters.Sanitize(host as Workspace);
				}

				// While access is restricted, every post except ADMINTOOLS is refused with a
				// message giving the defined and licensed user counts.
				if (RestrictedAccess && pageName != "ADMINTOOLS")
					return "ERR:Actions are disabled until the license requirement is satisfied (users defined: " + RestrictedAccessActualUsers + ", licensed users: " + RestrictedAccessLicensedUsers + ").";

				switch (pageName)
				{
					case "APIPUT":
						CheckApiPerm(ins, parameters);
						return ApiPut(ins, parameters, originalURL);
					case "APIDELETE":
						{
							CheckApiPerm(ins, parameters);
							string dataType = null;
							ApiDelete(ins, parameters, ref dataType, originalURL);
							return "OK";
						}
					case "ADMINTOOLS":
						{
							CheckAdmin();
							string dataType = null;
							// A "script" field wins over "installationPath"; when neither is
							// posted the admin tool runs an upload.
							AdminToolTypes type = parameters.GetField("script") != null ? AdminToolTypes.RunScript
								: parameters.GetField("installationPath") != null ? AdminToolTypes.SetInstallationPath : AdminToolTypes.Upload;
							object result = AdminTools(ins, type, ref dataType, parameters, true);
							return result == null ? "" : result.ToString();
						}
					case "EDITACTION":
						return RunEditAction(ins, parameters.GetField(DbfRequestParams.Field.View), parameters.GetField(DbfRequestParams.Field.Focus),
							parameters.GetField(DbfRequestParams.Field.Verb), parameters);
				}

				// The commit, delete and find pages have configurable names, so they are matched
				// after the fixed switch; if two shared a name, the delete page would win.
				if (pageName == Path.GetFileNameWithoutExtension(commitDeletePage).ToUpper())
					return PostDelete(ins, parameters, ref redirectURL, ref path);
				if (pageName == Path.GetFileNameWithoutExtension(runFindPage).ToUpper())
					return PostFind(ins, parameters, ref redirectURL, ref iset);
				if (pageName == Path.GetFileNameWithoutExtension(commitUpdatePage).ToUpper())
					return PostCommit(ins, parameters, originalURL, ref redirectURL, ref iset, ref actionName, ref path);

				throw new ApplicationException(STR_UnrecognizedRequest);
			}
			catch (Exception ex)
			{
				// Any exception, including ones from sign-in, CSRF or permission checks, is traced
				// and returned as "ERR:" plus its message.
				host.DebugTrace("PostData", "Error posting " + file + ": " + ex.ToString());
				string resp = "ERR:" + ex.Message;
				// The error text is also stored on the recorded transaction so a replayed test can
				// compare it.
				if (lastRecordedTxn != null)
					lastRecordedTxn.Response = resp;
				return resp;
			}
			finally
			{
				Platform.Instance.RunningInServer = oldVal;
			}
		}

		/// <summary>
		/// Inserts (new=true) or updates the record the form posted: the view and focus give the
		/// record's path, the posted fields its values. A pending action (view PendAction) runs the
		/// action with the posted input instead. Warnings the user ticked (_WARN_code) are ignored.
		/// </summary>
		string PostCommit(WebPageInstance ins, DbfRequestParams parameters, string originalURL, ref string redirectURL, ref XmlInfoSet iset, ref string actionName, ref string path)
		{
			string view = parameters.GetField(DbfRequestParams.Field.View);
			WebPageInstance.ViewConfig config = GetView(ins, view);
			bool isNew = parameters.GetField(DbfRequestParams.Field.New) == "true";
			ArrayList ignoreWarnings = new ArrayList();
			// Each posted key that starts with warningPrefix names a warning code the user
			// accepted; a key of warningPrefix followed by "DUP" adds "DUP" to the list passed to
			// the write.
			foreach (DictionaryEntry de in parameters.Lookup)
			{
				if (de.Key.ToString().StartsWith(warningPrefix))
					ignoreWarnings.Add(de.Key.ToString().Substring(warningPrefix.Length));
			}
			string[] ignored = (string[])ignoreWarnings.ToArray(typeof(string));

			ComplexType ctype;
			string xpath = CreateXPathFromWebPath(ins, config.Name, WebPath.ParseAbsPath(parameters.GetField(DbfRequestParams.Field.Focus)), out ctype);
			// An explicit path field overrides the path built from view and focus, but only for
			// edits; inserts always use the built path.
			if (!string.IsNullOrEmpty(parameters.GetField(pathField)) && !isNew)
				xpath = parameters.GetField(pathField);
			path = xpath;

			bool changed;
			// iset receives the record built from the posted fields, which reaches PostData's
			// caller through the ref parameters.
			CreateNodeFromPostData(xpath, parameters, ctype, ignoreWarnings, out iset, out changed, true, isNew ? FormMode.New : FormMode.Edit, true, false);

			FormStatus status = GetFormStatus(ins, parameters.Lookup, true, "commit");
			ActionReturn ret;
			IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
			QuerySource src = session.StartSession();

			// The pending-action branch runs the transaction under its action ID; the
			// mandatory-field check and subform commit below do not run on this branch.
			if (config.IsPendingAction)
			{
				actionName = config.PendingActionTitle;
				ret = host.RunDbfTransaction(parameters.GetField(DbfRequestParams.Field.ActionID), iset, ignored, config.PendingActionFocus, config.PendingActionSource,
					parameters.GetField(DbfRequestParams.Field.Actioncontext), parameters.GetField(DbfRequestParams.Field.Global) == "true", null, true);
			}
			else if (isNew)
			{
				CheckMandatoryFields(iset, true, parameters);
				actionName = "Insert";
				// The last step's predicates are cleared so the insert targets the list; a path
				// ending in a single item with an ID predicate becomes the path of its list.
				CPathExpression listPath = CPathExpression.Compile(xpath);
				if (listPath.GetLastPathItem() != null)
					listPath.GetLastPathItem().ClearPredicates();
				ret = src.InsertAction.ExecuteInsert(listPath.ToString(), iset, ignored, false, null);
				// Subforms are committed only after the main insert succeeds, and their result
				// replaces ret.
				if (ret.Successful)
					ret = CommitSubForms(src, xpath, iset, ignored);
			}
			else
			{
				CheckMandatoryFields(iset, false, parameters);
				actionName = "Update";
				ret = src.UpdateAction.ExecuteUpdate(xpath, iset, ignored, false, null);
				if (ret.Successful)
					ret = CommitSubForms(src, xpath, iset, ignored);
			}

			// Warnings that were not ticked stop the commit and show the error output even when
			// the write itself succeeded.
			if (!ret.Successful || (ret.Warnings != null && ret.Warnings.Length > 0))
				return GenerateErrorOutput(ins, status, parameters, xpath, originalURL, isNew, ret, ignoreWarnings);

			// The form status is marked finished with an empty result and stamped with the current
			// time.
			status.Result = "";
			status.RemainingInPost = 100;
			status.LastUpdated = DateTime.Now;
			string from = parameters.GetField(DbfRequestParams.Field.From);
			// Redirects to the posted From address when given, otherwise to the URL of the
			// committed record's path.
			redirectURL = from != null ? TextMerger.FromURISafe(from) : CreateURLForXPath(xpath, true, new DbfRequestParams()).ToUrl();
			if (lastRecordedTxn != null)
				lastRecordedTxn.Response = "";
			return "";
		}

		/// <summary>Deletes the record at the posted path (or the view's focus).</summary>
		string PostDelete(WebPageInstance ins, DbfRequestParams parameters, ref string redirectURL, ref string path)
		{
			// A posted path field takes precedence; view and focus are used only when it is
			// missing or empty.
			string xpath = parameters.GetField(pathField);
			ComplexType ctype;
			if (string.IsNullOrEmpty(xpath))
				xpath = CreateXPathFromWebPath(ins, GetView(ins, parameters.GetField(DbfRequestParams.Field.View)).Name, WebPath.ParseAbsPath(parameters.GetField(DbfRequestParams.Field.Focus)), out ctype);
			CPathExpression cpath = CPathExpression.Compile(xpath);
			// The last step must carry an ID predicate, so a path naming a whole list cannot
			// delete many records at once.
			if (cpath.GetLastPathItem().GetIDPredicate() == null)
				throw new ApplicationException("Only a single record can be deleted");
			path = xpath;
			IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
			ZenriNex.Schema sch;
			string rootName;
			// The result schema is needed to resolve the type name of the target, which
			// ExecuteDelete takes along with the path.
			session.GetQueryResultSchema(out sch, out rootName);
			ActionReturn ret = session.StartSession().DeleteAction.ExecuteDelete(cpath.GetCType(sch).Name, xpath, new string[0], false, null);
			// A null return counts as success; only an explicit failure becomes an ERR line.
			if (ret != null && !ret.Successful)
				return "ERR:" + ret.ToString();
			// Predicates are cleared after the delete so the default redirect goes to the list
			// that held the record.
			cpath.GetLastPathItem().ClearPredicates();
			string from = parameters.GetField(DbfRequestParams.Field.From);
			redirectURL = from != null ? TextMerger.FromURISafe(from) : CreateURLForXPath(cpath.ToString(), true, new DbfRequestParams()).ToUrl();
			return "";
		}

		/// <summary>
		/// Turns the posted find form into a filter on the list and redirects to the filtered list.
		/// </summary>
		string PostFind(WebPageInstance ins, DbfRequestParams parameters, ref string redirectURL, ref XmlInfoSet iset)
		{
			WebPageInstance.ViewConfig config = GetView(ins, parameters.GetField(DbfRequestParams.Field.View));
			ComplexType ctype;
			string xpath = CreateXPathFromWebPath(ins, config.Name, WebPath.ParseAbsPath(parameters.GetField(DbfRequestParams.Field.Focus)), out ctype);
			bool changed;
			// FormMode.Find builds iset from the find form's fields; no warnings can be ignored
			// here.
			CreateNodeFromPostData(xpath, parameters, ctype, new ArrayList(), out iset, out changed, true, FormMode.Find, false, false);
			// The clone drops the editing, find and new fields so the redirect shows the list
			// rather than another form.
			DbfRequestParams target = parameters.Clone();
			target.RemoveEditingFields();
			target.Remove(DbfRequestParams.Field.Find);
			target.Remove(DbfRequestParams.Field.New);
			// The filter built from the find form is merged with any filter data already in the
			// request.
			target.Set(DbfRequestParams.Field.FilterData, MergeFilterData(parameters.GetField(DbfRequestParams.Field.FilterData), GenerateFilterData(iset)));
			// The redirect lands on dataview.aspx, which ProcessPageSelection serves through its
			// DATAVIEW case with the merged filter.
			redirectURL = target.ToUrl("dataview.aspx");
			return "";
		}
	}
}
