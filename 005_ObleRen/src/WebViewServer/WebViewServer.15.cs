/*
 * Builds the HTML links, navigation data and page output for a data-browsing web UI hosted in a
 * Windows Forms user control. Action and report links are made by cloning the request's
 * DbfRequestParams, removing navigation and editing fields, setting the target fields, and writing
 * the result as a dataview.aspx, repinput.aspx, runreport.aspx or repfilter.aspx query string.
 * GeneratePage resolves the view. For a DATAVIEW page it first prepares any pending action through
 * SetUpPendingActionFromParams and SetUpPendingAction, then renders the view; for NEWRECORD or
 * FINDRECORD it renders a single empty form row. It may then attach tutorial output, and returns
 * either raw XML or the templated page. SetUpPendingAction stores the resolved action or report,
 * its title, input type and a wrapper schema on the view config for later rendering, while
 * GenerateViewsText builds the permission-filtered view menu and asks GetBadgeCount for each
 * entry's alert or query count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

using ZenriNex;
using static ZenriNex.QuerySource;
using static ZenriNex.Schema;
using static ZenriNex.TypeServices;
using Radeo.Utilities;
using Lucene.Net.QueryParsers;

using AppSharp.XAML;
using AppSharp.TextProcessing;

using ObleRen;
using ControlLib;
using System.Security.Principal;
using System.Web.UI;

using Utility = Radeo.Utilities.Utility;

namespace WebViewServer
{
	#region *** WebViewServer ***
	public partial class WebViewServer : System.Windows.Forms.UserControl, IXAMLItem, ZenriNex.ICeliumClient, ZenriNex.IWebServerHost, ZenriNex.IHasDependentModules, ZenriNex.ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
	{
		/// <summary>
		/// Overload that passes a type-service action's ID, location and title to the main
		/// GenerateActionLink.
		/// </summary>
		private string GenerateActionLink(string source, string rowPath, ZenriNex.TypeServices.Action act, out string title, string origURI, bool onlyURL, DbfRequestParams parameters, bool isGlobal)
		{
			return GenerateActionLink(act.ID, source, rowPath, act.Location, act.Title.ToString(), out title, origURI, onlyURL, parameters, isGlobal);
		}
		/// <summary>
		/// Returns a link that opens the PendAction view for the action: the bare URL when onlyURL
		/// is true, otherwise an anchor around the HTML-encoded title. If any step throws, outtitle
		/// is set to the location, and the result is that location plus the error message as plain
		/// text ending in a line break.
		/// </summary>
		private string GenerateActionLink(string actionID, string source, string rowPath, string location, string title, out string outtitle, string origURI, bool onlyURL, DbfRequestParams parameters, bool isGlobal)
		{
			try
			{
				string actioncontext = "";
				if(rowPath != null) actioncontext = rowPath;

				// The output format is read before the parameters are altered and is written back
				// with Set further down, so the current format carries into the link.
				string formatStr = (string)parameters[DbfRequestParams.Field._Format];

				// All edits below apply to this clone, so the caller's parameters object is not
				// reassigned or changed through this variable.
				parameters = parameters.Clone();
				parameters.RemoveEditingFields();
				parameters.Replace(DbfRequestParams.Field.View, "PendAction");
				parameters.Replace(DbfRequestParams.Field.Focus, "");
				parameters.Replace(DbfRequestParams.Field.Actioncontext, actioncontext);
				// Single quotes are backslash-escaped and angle brackets dropped before the title
				// goes into the query; for example "Bob's <new>" becomes "Bob\'s new".
				parameters.Replace(DbfRequestParams.Field.Title, title.Replace("'","\\'").Replace("<","").Replace(">",""));
				// A null location still produces an Id field, with an empty value.
				parameters.Replace(DbfRequestParams.Field.Id, (location == null ? "" : location));
				parameters.Replace(DbfRequestParams.Field.ActionID, actionID);
				parameters.Replace(DbfRequestParams.Field.New, "true");

				string param31 = null;

				// workaround for bad case of deprecated parameter name '_sp' from BillableHours.celium
				if (origURI.Contains("_sp"))
				{
					// Re-parses the original URI, drops the "_sp" key, and rebuilds it as a
					// dataview.aspx URL. Contains matches "_sp" anywhere in the string, not only
					// as a whole key.
					DbfRequestParams kl = new DbfRequestParams(origURI);
					kl.Lookup.Remove("_sp");
					origURI = "dataview.aspx?"+kl.ToUrlExact();
				}
				// From records the possibly rewritten originating page, so the pending-action view
				// can point back to it.
				parameters.Replace(DbfRequestParams.Field.From, origURI);
				if (formatStr != null)
				{
					parameters.Set(DbfRequestParams.Field._Format, formatStr);
				}

				// Global is only added when requested; a false value leaves whatever the cloned
				// parameters already hold.
				if(isGlobal)
				{
					parameters.Replace(DbfRequestParams.Field.Global,"true");
				}

				param31 = "dataview.aspx?" + parameters.ToQueryParams();

				string link = "<a href=\""+param31+" \">";

				outtitle = title;

				if(onlyURL)
					return param31;
				else
					return link+WebUtility.HtmlEncode(title)+"</a>";
			}
			catch(Exception e)
			{
				outtitle = location;
				
				return WebUtility.HtmlEncode(outtitle)+" (unavailable: error - "+WebUtility.HtmlEncode(e.Message)+")<br>";
			}
		}

		/// <summary>
		/// Resolves the report's data adapter and builds its link. Reports with settings go to
		/// repinput.aspx, with "..." after the title; all others go to runreport.aspx. If the UI
		/// session has a filter page, a second link to repfilter.aspx follows. The url out value
		/// gets the page-prefixed query. On any exception, title becomes the report location, url
		/// is empty, and an error text is returned.
		/// </summary>
		private string GenerateReportLink(WebPageInstance ins, string rowPath, string view, ZenriNex.TypeServices.Report rep, out string title, string originalURI, DbfRequestParams parameters, bool isGlobal, out string url)
		{
			try
			{
				// A resolved object that is not an IExternalDataAdapter makes this cast throw,
				// which the catch block below reports as unavailable.
				IExternalDataAdapter adapter = (IExternalDataAdapter)host.Resolve(rep.Location);
				bool repaccessloadid=false;
				bool repaccessuiload=false, repaccesssneedsuiport=false, repaccesshaspublish=false, repaccesshasclipboard=false, repaccesshasfile=false, repaccessflag=false;
				ComplexType repinputtype=null;
				bool repaccesshassettings=false;

				ComplexType[] preSelectSchemas;
				// Of the settings returned here, only the has-settings flag is used below, to
				// choose between the input page and a direct run.
				adapter.GetSettings(out repaccessloadid, out repaccessuiload, out repaccesssneedsuiport, out repaccesshaspublish, out repaccesshasclipboard, out repaccesshasfile, out repaccessflag, out repaccesshassettings, out repinputtype, out preSelectSchemas);

				bool preSelectInput = false;

				if(adapter == null)
				{
					throw new ApplicationException("The report at "+rep.Location+" could not be found");
				}

				// The UI session's HasFilterPage decides whether the extra filter link is
				// appended.
				IExternalDataAdapterUISession repsession = adapter.NewUISession(rep.OutputFile, ImportExportType.TypeExport);
				IExternalDataAdapterSession repsession2 = adapter.NewSession(rep.OutputFile, ImportExportType.TypeExport);
				if(repsession.HasFilterPage)
					preSelectInput = true;

				// Both the main and the filter link open in a new browser window.
				string mod = "target=_blank";
				
				// The navigation fields are removed from the clone before being set again, so
				// values from the current page do not leak into the report URL.
				parameters = parameters.Clone();
				parameters.Remove(DbfRequestParams.Field.View);
				parameters.Remove(DbfRequestParams.Field.Id);
				parameters.Remove(DbfRequestParams.Field.From);
				parameters.Remove(DbfRequestParams.Field.An);
				parameters.Remove(DbfRequestParams.Field.Path);
				parameters.Remove(DbfRequestParams.Field.ActionID);
				parameters.RemoveEditingFields();

				parameters.Set(DbfRequestParams.Field.View, view);
				parameters.Set(DbfRequestParams.Field.ActionID, rep.ID);
				parameters.Set(DbfRequestParams.Field.Id, rep.Location);
				if(repaccesshassettings) parameters.Set(DbfRequestParams.Field.Edit, "true");
				parameters.Set(DbfRequestParams.Field.From, (originalURI==null?"":originalURI));
				parameters.Set(DbfRequestParams.Field.An, rep.OutputFile);
				// Path is only set when a row path is given; otherwise the removal above leaves no
				// Path at all.
				if(rowPath != null) parameters.Set(DbfRequestParams.Field.Path, rowPath);

				if(isGlobal)
				{
					parameters.Set(DbfRequestParams.Field.Global,"true");
				}
				
				string repsessionstring = parameters.ToQueryParams();

				// "$" marks where the page name goes, so one query string serves both links; for
				// example "$?view=..." becomes "runreport.aspx?view=..." below.
				string prelink = string.Format("<a href=\"$?{0}\" {1}>", repsessionstring, mod);

				string link = null;
				// url starts as the bare query and receives the same page prefix as the main link
				// in the branches below.
				url = repsessionstring;

				title = adapter.ReportTitle;

				if(repaccesshassettings)
				{
					link = prelink.Replace("$", "repinput.aspx")+WebUtility.HtmlEncode(adapter.ReportTitle)+"...</a>";
					url = "repinput.aspx?"+url;
				}
				else
				{
					link = prelink.Replace("$", "runreport.aspx")+WebUtility.HtmlEncode(adapter.ReportTitle)+"</a>";
					url = "runreport.aspx?"+url;
				}

				// The filter link reuses the same query string, but targets repfilter.aspx.
				string prelink2 = prelink.Replace("$", "repfilter.aspx");
				
				// The filter link is set off from the main link by two non-breaking spaces.
				return link + (preSelectInput ? "&nbsp;&nbsp;"+prelink2+"[" + ConstantList.LabelReportFilter + "]</a>" : "");
			}
			catch(Exception ee)
			{
				title = rep.Location;
				url = "";
				return WebUtility.HtmlEncode(rep.Location)+" (unavailable: error - "+WebUtility.HtmlEncode(ee.Message)+")<br>";
			}
		}

		/// <summary>
		/// Resolves the view config by name. A null or empty name falls back to DefaultView after
		/// CheckViewPermissions. A name that FindView cannot match throws.
		/// </summary>
		internal WebPageInstance.ViewConfig GetView(WebPageInstance ins, string view)
		{
			WebPageInstance.ViewConfig config = null;

			if(string.IsNullOrEmpty(view))
			{	// no view specified
				view = CheckViewPermissions(DefaultView);
			}

			config = ins.FindView(view);

			if(config == null)
				throw new ApplicationException ("The specified view is invalid");

			return config;
		}

		/// <summary>
		/// Resolves the action or report for a pending action and stores its target, title, source
		/// page, input type and wrapper schema on the view config. It also records the focus path
		/// and input type in Utility.TransactionContext, and passes the state to the session
		/// manager when one exists.
		/// </summary>
		private void SetUpPendingAction(WebPageInstance session, WebPageInstance.ViewConfig view, string actionRef, string actionID, bool reset, string title, string focusPath, string from, bool isGlobal)
		{
			// The incoming action ID is in URI-safe form and is decoded before use.
			actionID = TextMerger.FromURISafe(actionID);

			bool doit = true;
			string newTitle = title;
			string source = "";

			bool isModal = false;

			string actionreftousetostorein = null;

			// "*" asks for the focus path of the page named in from. That lookup returns null when
			// from has no view, which leaves the focus path null.
			if(focusPath != null && focusPath != "" && focusPath == "*")
			{
				// * means: Use the path of the "from" view instead
				string p = GetFocusPathForFromPath(session, from);
				focusPath = p;
			}

			// When reset is set, a reference that resolves to an external data adapter runs from
			// the root: source is emptied and the focus becomes "/".
			if(reset)
			{
				doit = true;

				if(host.Resolve(actionRef) is IExternalDataAdapter)
				{
					IExternalDataAdapter adaptera = (IExternalDataAdapter)host.Resolve(actionRef);
					
					source = "";
					focusPath = "/";
				}
			}

			if(doit)
			{
				// These are set early; PendingActionAddress is later overwritten with the action
				// ID, which is null when an actionRef was given.
				view.PendingActionFocus = focusPath;
				view.PendingActionSource = source;
				view.PendingActionAddress = actionRef;

				ComplexType iputType = null;
				string reportLocation = null;
				bool doBothWays = false;

				// Without an action ID, the last dot-separated segment of the reference is used,
				// so "a.b.Approve" gives "Approve". If both values are null, only the three fields
				// above are changed.
				if(actionID == null)
				{
					if(actionRef == null)
						return;

					//must be a location
					string[] toks = actionRef.Split(new char[] {'.'});
					actionID = toks[toks.Length - 1];
				}
				// Fills the stored reference, input type, report location and doBothWays flag from
				// the workspace's type-service configuration for this action and focus path.
				object result = ((Workspace)host).GetTypeServiceActionConfig(actionID, focusPath, ref actionreftousetostorein, ref iputType, ref reportLocation, isGlobal, ref doBothWays, true);

				if(result is ZenriNex.TypeServices.Action)
					newTitle = ((ZenriNex.TypeServices.Action)result).Title.ToString();

				// The built-in delete titles only apply when no explicit reference was given.
				if(string.IsNullOrEmpty(actionRef))
				{
					if(actionID == "_Delete")
					{
						newTitle = "Delete";

						CPathExpression exp = CPathExpression.Compile(focusPath);

						// A last step with no predicate targets a whole collection, so the title
						// gains "All" and the last path field's title; a field titled "Orders"
						// gives "Delete All Orders".
						if(exp.GetLastPathItem().HasPredicate() == false)
						{
							string queryDbRef;
							ZenriNex.Schema queryResultSchema;
							((ISchemaSource)(host.Resolve(GetDefaultDatabase()) as IQuerySourceSession)).GetQueryResultSchema(out queryResultSchema, out queryDbRef);

							ZenriNex.Schema.ElementField field = null;
							List<ZenriNex.Schema.ElementField> path = new List<ZenriNex.Schema.ElementField>();
							ZenriNex.Schema.ComplexType type = exp.GetCType(queryResultSchema, out field, path);
						

							newTitle = newTitle + " All " + (path.Count==0 ? "" : path[path.Count - 1].GetTitle());
						}
					}
					if(actionID == "_DeleteSel")
					{
						newTitle = "Delete Selected Items";
					}
				}
				else
				{
					// With an explicit reference, that reference is resolved instead of the
					// configured report location, and the action ID is cleared.
					actionID = null;
					reportLocation = actionRef;
				}
				
				object pendingObject = null;

				pendingObject = host.Resolve(reportLocation);
				
				// Actions, or configured actions with a stored reference, always end with an input
				// type: the action's own input, or a shared "_Empty" type when there is none.
				if(pendingObject is IAction || !string.IsNullOrEmpty(actionreftousetostorein))
				{
					if(pendingObject is IAction)
					{
						IAction pendingAct = (IAction)pendingObject;
						iputType = pendingAct.Input;
					}

					if(iputType == null)
					{
						// The "_Empty" type is looked up in, and if needed added to, the schema
						// behind the first view's connection type.
						Schema pendingActSchema = session.Views[0].View.Connection.CType.OwnerSchema;

						ZenriNex.Schema.ComplexType type3 = pendingActSchema.FindElement("_Empty");
						
						// If no input, make a null input group
						if(type3 == null)
						{
							// The new type has a single automatic ID field as its primary key and
							// is registered in the schema under a lock on that schema.
							lock(pendingActSchema)
							{
								type3 = new ComplexType();
								type3.Name = "_Empty";
								type3.Title = " ";
								ElementField fld = new ElementField();
								fld.ID = "ID";
								fld.SpecialField = ElementField.SpecialFieldOptions.Automatic;
								type3.Fields.Add("ID", fld);
								type3.PrimaryKey.Field1 = "ID";
								pendingActSchema.ElementDefinitions.Add("_Empty", type3);
								type3.OwnerSchema = pendingActSchema;
							}
						}

						iputType = type3;
					}
				}
				else if(pendingObject is IExternalDataAdapter)
				{
					// For reports, the input type comes from the pre-input type returned by
					// GetSettings; the other flags are ignored.
					IExternalDataAdapter rep = (IExternalDataAdapter)pendingObject;
					bool b1, b2, b3, b4, b5, b6,b7;
					ComplexType preInput=null;
					ComplexType[] preSchema;
					bool b8;
					rep.GetSettings(out b1, out b2, out b3, out b4, out b5, out b6, out b7, out b8, out preInput, out preSchema);
					iputType = preInput;
				}
				
				// Type name and schema URI are null when there is no input type.
				Utility.TransactionContext.InvocationXPath = focusPath;
				Utility.TransactionContext.ComplexTypeName = (iputType==null?null:iputType.Name);
				Utility.TransactionContext.SchemaURI = (iputType==null?null:iputType.OwnerSchema.Uri);

				// An exception is thrown only when neither a stored reference nor a resolved
				// object exists.
				if(actionreftousetostorein == null && pendingObject == null)
					throw new ApplicationException("The action or report referenced in this view does not exist");

				view.PendingActionRef = pendingObject;
				view.PendingActionTitle = newTitle;
				view.PendingActionFrom = from;
				view.PendingActionAddress = actionID;
				view.PendingActionInput = iputType;
				view.PendingActionHasInput = iputType != null;

				if(view.PendingActionHasInput)
				{
					// Wraps the input type in a small schema named "Database" whose Root holds one
					// element of that type, reached via the prefix "x" that refers to the input's
					// own schema.
					Schema schema = ZenriNex.Schema.CreateSimpleSchema("Database", new object[] {"Root", "x:" +iputType.Name});
					schema.AddReference("x", iputType.OwnerSchema);
					view.PendingActionSchema = schema;
				}
				
				view.PendingActionFocus = focusPath;
				view.PendingActionSource = source;

				// The session manager, when present, receives the same state keyed by session ID.
				if((object)sessionManagerObj != null) sessionManagerObj.SetStateVars(session.SessID, actionRef, actionID, newTitle, focusPath, source, from);
			}
		}

		/// <param name="from">starts with /dataview.aspx</param>
		private string GetFocusPathForFromPath(WebPageInstance session, string from)
		{
			// The from value is a relative path, so a host is prepended to let DbfRequestParams
			// parse it as a full URL.
			DbfRequestParams fromparam = new DbfRequestParams("http://localhost"+from);

			string fromview = (string)fromparam[DbfRequestParams.Field.View];

			if(fromview == "" || fromview == null) return null;

			WebPageInstance.ViewConfig fromviewconfig = session.FindView((string)fromparam[DbfRequestParams.Field.View]);
			// Turns the from page's view name and focus field into an XPath through
			// CreateXPathFromWebPath; the resolved type is discarded.
			string result = CreateXPathFromWebPath(session, fromviewconfig.Name, WebPath.ParseAbsPath((string)fromparam[DbfRequestParams.Field.Focus]), out ComplexType _);

			return result;
		}

		/// <summary>
		/// Builds one page. A find request is treated as a new record. The view output is assembled
		/// into outputData, optionally with tutorial data, then returned as XML when the Xml
		/// parameter is set, or through GenerateOutput otherwise.
		/// </summary>
		public string GeneratePage(WebPageInstance ins, string view, string focus, bool doedit, string deleteid, bool isnew, bool isfind, int page, OutputFormat format, string originalURI, XmlInfoSet input, DbfRequestParams additionalParams, ref string contentType, string pageName, Hashtable additionalHeaders, ref string redirectURL)
		{
			if(isfind) isnew = true;

			WebPageInstance.ViewConfig config = GetView(ins, view);

			WebPath path=null;
			
			if(focus != null)
				path = WebPath.ParseAbsPath(focus);

			// gen output

			XmlInfoSet outputData = new XmlInfoSet();
			bool doFullRun = true;
			bool isfindform = false;

			// A view render that produces a redirect URL returns null, so the caller can redirect.
			// With a "tutorial" field present, the redirect is cleared and the page is rendered
			// instead.
			if(pageName == "DATAVIEW")
			{
				if(config.IsPendingAction)
					SetUpPendingActionFromParams(ins, additionalParams, config);

				// A missing focus renders the view from an empty web path.
				if (path == null)
				    path = new WebPath();
                
				outputData = GenerateViewOutput(originalURI, ins, config, focus, path, doedit, deleteid, isnew, isfind, page, format, input, additionalParams, 
							  true, null, additionalHeaders, ref redirectURL, false);
				if (!string.IsNullOrEmpty(redirectURL))
				{
					if (additionalParams != null && additionalParams.GetField("tutorial") != null) redirectURL = null;
					else return null;
				}
			}
			else if(pageName == "NEWRECORD" || pageName == "FINDRECORD")
			{
				bool gottenChildData = false;
				string secUUID = null;
				bool isfindorreportform = pageName == "FINDRECORD";

				ExpandedQueryResult.QueryResult qr = new ExpandedQueryResult.QueryResult();

				string xpath = null;
				ComplexType pathType = null;			

				// NEWRECORD and FINDRECORD build a one-row query result for an empty form at the
				// focus path; a table-style form layout marks it as a find form for
				// GenerateOutput.
				xpath = CreateXPathFromWebPath(ins, config.Name, path, out pathType);

				isfindform = pathType.FormLayoutStyle == ComplexType.FormLayoutStyles.Table;

				ZenriNex.Schema dbSchema = pathType.OwnerSchema;
					
				// For a pending action, the path is resolved against the wrapper schema built in
				// SetUpPendingAction rather than the type's own schema.
				if(config.IsPendingAction)
					dbSchema = config.PendingActionSchema;

				qr.Type = pathType;
				qr.WebPath = path.ToString();
				qr.StartAtRow = 0;
				qr.PathString = xpath;
				qr.Path = CPathExpression.Compile(xpath);

				List<ZenriNex.Schema.ElementField> fds = new List<ElementField>();
				qr.Path.GetCType(dbSchema, out qr.Field, fds);
				// Field is replaced by the last element of the resolved path list, whatever
				// GetCType returned through its out parameter.
				qr.Field = fds[fds.Count - 1];

				// Clearing doFullRun makes the tutorial step below skip form pages.
				doFullRun = false;

				outputData = OutputRow(ins, view, focus, config, path.ToString(), 
					path.ToString(), qr.Field.GetTitle(), 
					null, null, qr, false, true, -1, -1, ref gottenChildData, (isfindorreportform ? FormMode.Find : FormMode.New), 
					null, ref secUUID, false, null, additionalParams, originalURI, 
					outputData, false);

				outputData["HiddenFields"] = GenerateHiddenFieldsHtml(additionalParams, qr.Type, null);
			}

			string actionID0 = (string)additionalParams[DbfRequestParams.Field.ActionID];
			string tit0 = (string)additionalParams[DbfRequestParams.Field.Title];

			// The tutorial parent starts as the XPath of the current view and focus.
			if (additionalParams.IsSet(DbfRequestParams.Field.Tutorial) && doFullRun)
			{
				string parentUUID = null;
				ComplexType parentType = null;

				parentUUID = CreateXPathFromWebPath(ins, config.Name, path, out parentType);

				// On the PendAction view, the parent becomes the Actioncontext XPath, with its
				// type resolved against the default database's query-result schema. If
				// Actioncontext is empty, the parent is that empty value, while the type stays the
				// one found from the web path.
				if (view == "PendAction")
				{
					parentUUID = (string)additionalParams[DbfRequestParams.Field.Actioncontext];

					if (!string.IsNullOrEmpty(parentUUID))
					{
						CPathExpression parentPath = CPathExpression.Compile(parentUUID);
						IQuerySourceSession dbSession = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
						ZenriNex.Schema resultSchema;
						string resultDbRef;
						((ISchemaSource)dbSession).GetQueryResultSchema(out resultSchema, out resultDbRef);
						parentType = parentPath.GetCType(resultSchema);
					}
				}

				TutorialMgr tutorialmgr = new TutorialMgr();
				tutorialmgr.Host = host;
				XmlInfoSet tutorialoutput = tutorialmgr.ProcessTutorial((host.Resolve(GetDefaultDatabase()) as IQuerySourceSession).StartSession(), (string)additionalParams[DbfRequestParams.Field.Tutorial], additionalParams.GetField(DbfRequestParams.Field.Step), parentUUID, parentType, tit0, isnew, doedit, additionalParams);
				outputData["Tutorials"] = tutorialoutput;
			}

			// With the Xml parameter, the collected data is returned under a Root element with
			// content type text/xml, skipping the page template.
			if (additionalParams.IsSet(DbfRequestParams.Field.Xml))
			{
				contentType = "text/xml";
				XmlInfoSet root = new XmlInfoSet();
				root["Root"] = outputData;
				return root.ToString();
			}

			return GenerateOutput(Utility.ToString(config.Title), ins, view, config, focus, outputData, originalURI, false, format, additionalParams, pageName, isfindform);
		}

		/// <summary>
		/// Reset is true whenever an Id field is present. Actioncontext serves as the focus path,
		/// and Global counts only when it is exactly "true".
		/// </summary>
		private void SetUpPendingActionFromParams(WebPageInstance ins, DbfRequestParams additionalParams, WebPageInstance.ViewConfig config)
		{
			SetUpPendingAction(ins, ins.PendingAction, (string)additionalParams[DbfRequestParams.Field.Id],
				(string)additionalParams[DbfRequestParams.Field.ActionID],
				additionalParams.IsSet(DbfRequestParams.Field.Id),
				(string)additionalParams[DbfRequestParams.Field.Title],
				(string)additionalParams[DbfRequestParams.Field.Actioncontext],
				(string)additionalParams[DbfRequestParams.Field.From],
				additionalParams.GetField(DbfRequestParams.Field.Global) == "true");
		}

		/// <summary>
		/// Replaces the value of a parameter that is preceded by "&amp;", or appends it when
		/// absent. For example, "p?a=1&amp;lang=en&amp;b=2" becomes
		/// "p?a=1&amp;lang=DEFAULT&amp;b=2", and "p" becomes "p?&amp;lang=DEFAULT". A parameter
		/// directly after "?" is not matched and is appended again.
		/// </summary>
		private String ReplaceQueryParam(String url, String param, String newValue)
		{
			param = "&" + param + "=";
			
			if (url == null) return null;

			if (url.IndexOf(param) > -1)
			{
				string replaced = url.Substring(0, url.IndexOf(param)) + param + newValue;
				// The next "&" is searched from just past the match start, so everything up to it
				// (the old value) is dropped and the remaining query is kept.
				int nextConjunction = url.IndexOf("&", url.IndexOf(param)+1);

				if (nextConjunction == -1) url = replaced;
				else url = replaced + url.Substring(nextConjunction);
			}
			else
			{
				url = url + (url.Contains("?") ? "" : "?") + param + newValue;
			}

			return url;
		}

		/// <summary>
		/// Returns no links when no languages are configured. Otherwise it returns an English link
		/// using the "DEFAULT" value, then one link per language key, lower-cased with an
		/// upper-case initial.
		/// </summary>
		private String GenerateLanguageLinks(String originalURI)
		{
			if(Utility.SupportedLanguages.Count == 0)
				return "";

			StringBuilder result = new StringBuilder();

			result.Append(CreateLink(ReplaceQueryParam(originalURI, "lang", "DEFAULT"), "English "));
			foreach (DictionaryEntry d in Utility.SupportedLanguages)
				result.Append(CreateLink(ReplaceQueryParam(originalURI, "lang", d.Key.ToString()), Utility.UpperInitial(d.Key.ToString().ToLower())+" "));

			return result.ToString();
		}

		/// <summary>
		/// Builds the view-menu data: a numbered set of Title, Text, Link, Name, Hide and Selected
		/// keys, plus a ViewList sequence of per-view entries with badge counts. Views are taken
		/// from Template, not from the passed instance.
		/// </summary>
		internal XmlInfoSet GenerateViewsText(WebPageInstance ins, WebPageInstance.ViewConfig config, string currView, string focus, DbfRequestParams parameters, string origURI)
		{
			string newUrlEnd=null;
			
			if(focus != null)
			{
				newUrlEnd = focus;
			}
			
			if(origURI == null)
				origURI = "";

			StringBuilder result = new StringBuilder();

			int viewCount = 1;

			XmlInfoSet viewmgrinfoset = new XmlInfoSet();

			const int SZConst = 7;

			viewmgrinfoset["searchLink"] = origURI.Replace("dataview.aspx", "searchinput.aspx");

			XmlSequence viewList = new XmlSequence();
			
			// ViewList is only exposed on desktop, while ViewList_DD always is; both keys hold the
			// same sequence, so the entries added below appear in each.
			if (!parameters.IsMobile)
			{
				viewmgrinfoset["ViewList"] = viewList;
			}

			viewmgrinfoset["ViewList_DD"] = viewList;
			viewmgrinfoset["Mobile"] = parameters.IsMobile;
			
			// The cloned parameters lose view, focus, id, from, action-context and editing fields,
			// so menu links keep only the remaining request settings.
			parameters = parameters.Clone();
			parameters.Remove(DbfRequestParams.Field.View);
			parameters.Remove(DbfRequestParams.Field.Focus);
			parameters.Remove(DbfRequestParams.Field.Id);
			parameters.Remove(DbfRequestParams.Field.From);
			parameters.Remove(DbfRequestParams.Field.Actioncontext);
			parameters.RemoveEditingFields();

			// The optional dashboard entry goes first and links to home.aspx; its icon is fetched
			// in two colours for the normal and selected states.
			if(((Workspace.ProjectConfig)host.VersionInfo).ShowHomePage)
			{
				XmlInfoSet t = new XmlInfoSet();
				t["Selected"]= currView.ToUpper() == "HOME";
				t["Link"]= DbfRequestParams.SanitizeForJS(parameters.ToUrl("home.aspx"));
				t["Title"]= "Dashboard";
				t["HasTitle"] = true;
				t["Name"]= "home";
				t["ViewMinSize"]= SZConst.ToString();

				int _h, _w;
				t["SmallIconHtml"]= GetIconRef("00050072", out _h, out _w, "F6BE5E");
				t["SmallIconHtmlSelected"]= GetIconRef("00050072", out _h, out _w, "FFFFFF");
				viewList.Add(t);
			}
			
			foreach(WebPageInstance.ViewConfig curr in Template.Views)
			{
				WebPath wpath = WebPath.ParseAbsPath("");
				ComplexType pathType;
				// Each view is resolved from an empty web path, so the check runs on the view's
				// top-level collection; views whose type cannot be resolved are skipped.
				CPathExpression cpath = CPathExpression.Compile(CreateXPathFromWebPath(Template, curr.Name, wpath, out pathType));

				if(pathType != null)
				{
					bool show = false;
					
					// Display if the user has permission to see children of the item
					
					if(Utility.ActionSender.User == null || Utility.ActionSender.User.IsAdmin)
						show = true;
					else
					{
						bool vmop;

						AccessFlags f = null;

						try
						{
							f = host.GetSecurityManager().GetPermissions(host.Resolve(GetDefaultDatabase()) as IQuerySourceSession, ref cpath, pathType, out vmop, false);
						}
						catch(Exception e)
						{
							// Permission errors are traced and then rethrown, which aborts
							// building the whole menu.
							host.DebugTrace("Sec","OutputRow: " + e);
							throw;
						}

						if(f.View)
							show = true;

						List<ZenriNex.Schema.ElementField> path = new List<ElementField>();

						ElementField ttt;

						cpath.GetCType(pathType.OwnerSchema,out ttt, path,pathType.OwnerSchema.Root);

						// The first path field is the view's top-level field in the root, and the
						// flags checked below are read from it.
						ttt = path.Count > 0 ? path[0] : null;

						if(ttt != null && ttt.AdminOnly)
							show = false;

						if(ttt != null && ttt.MobileOnly && !parameters.IsMobile)
							show = false;

						if(ttt != null && ttt.DesktopOnly && parameters.IsMobile)
							show = false;

						if(ttt != null && ttt.ReqRoles != null && !CheckFieldRoles(ttt))
							show = false;
					}

					// Hide the view from the tab if the view has hidetabifempty turned on
					ElementField fff = pathType.OwnerSchema.Root.FindField(curr.Name);

					// A literal "False" visible condition hides the view from every user, admins
					// included.
					if(fff != null && fff.VisibleCondition == "False")
						show = false;

					bool hide = false;

					// Unlike show, hide keeps the entry in the list and only passes a Hide flag to
					// the template.
					if(fff != null && fff.DisplayPriority == ElementField.DisplayPriorities.NotTypical)
						hide = true;

					// The existence check runs with permissioning switched off; the finally block
					// restores the previous setting even if the query throws.
					if(fff != null && fff.HideIfUnset)
					{
						bool vsecurity = Utility.ActionSender.PermissioningEnabled;

						Utility.ActionSender.PermissioningEnabled = false;
						try
						{
							IQuerySourceSession session1 = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;

							IDataSourceNode found = host.RunSnapshotQueryNode(session1.StartSession(), CPathExpression.Compile("/"+fff.Name), new FieldReference[] { new FieldReference("ID") });

							if(found == null)
								hide = true;
						}
						finally
						{
							Utility.ActionSender.PermissioningEnabled = vsecurity;
						}
					}


					if(show)
					{
						string viewTitle = curr.Title.ToString();

						// Numbered keys start at 1 and only count shown views, so they stay
						// contiguous.
						string q = viewCount.ToString();
						
						viewmgrinfoset["Selected"+q] = false;
						if(curr.Name.ToUpper() == currView.ToUpper())
						{
							viewmgrinfoset["Selected"+q] = true;
						}

						string urlxxx = "view="+curr.Name+"&focus=";

						urlxxx = "dataview.aspx?" + parameters.ToUrl(urlxxx, false, new DbfRequestParams.Field[0]);
						
						viewmgrinfoset["Title"+q] = "<a href=\""+urlxxx+"\">"+viewTitle.ToString()+"</a>";
						viewmgrinfoset["Text"+q] = viewTitle.ToString();
						viewmgrinfoset["Hide"+q] = hide;
						viewmgrinfoset["Link"+q] = DbfRequestParams.SanitizeForJS(urlxxx);
						viewmgrinfoset["Name"+q] = curr.Name;

						viewCount++;

						XmlInfoSet viewInfo = new XmlInfoSet();
						viewInfo["Selected"] = curr.Name.ToUpper() == currView.ToUpper();
						viewInfo["Link"] = DbfRequestParams.SanitizeForJS(urlxxx);
						viewInfo["Title"] = curr.Title.ToString();
						viewInfo["HasTitle"] = true;
						viewInfo["Name"] = curr.Name;
						viewInfo["Hide"] = hide;
						viewInfo["ViewMinSize"] = "15";
						viewInfo["SmallIconHtml"] =  null;

						// Now query for a count of records in the subview, for displaying in an alert
						try
						{
							GetBadgeCount(ins, pathType, cpath, viewInfo);
						}
						catch(Exception e)
						{
							host.DebugTrace("Views", "Error with count filter: "+e.ToString());
						}

						viewList.Add(viewInfo);
					}
				}
			}

			// This code is supposed to prevent display of a single menu item in tabbed view, because they are just redundant.
			// It should only do so, however, if the one item's table is the root path of the workspace.
			if (((ArrayList)viewList).Count == 1)
			{
				CPathExpression pathexp = GetUserRootPath(parameters);
				if (pathexp != null)
					((ArrayList)viewList).Clear();
			}

			return viewmgrinfoset;
		}

		/// <summary>
		/// Sets BadgeCount on a menu entry. Without a count filter on the type, it uses the alert
		/// count when that is non-zero. Otherwise it runs a snapshot query and shows its positive
		/// result truncated to an integer.
		/// </summary>
		private void GetBadgeCount(WebPageInstance ins, ZenriNex.Schema.ComplexType ctype, ZenriNex.CPathExpression cpath, XmlInfoSet viewData)
		{
			// If there's no badge count filter, then look up alerts instead (normally)
			if (string.IsNullOrEmpty(ctype.ShowCountFilter))
			{
				if (ins.AlertsManager != null)
				{
					int alertscount = ins.AlertsManager.GetAlertsCount(cpath);
					if (alertscount != 0)
					{
						viewData["BadgeCount"] = alertscount.ToString();
					}
				}
					
				// Must return since there will be no type information to work with below
				return;
			}

			IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;

			// Create a query to return node count of our type.
			QueryRequestDetails deets = new QueryRequestDetails();

			// Find a field that is not of type DateTime or ID that we can get a count or aggregate on.
			ElementField aggfld = null;
			// The loop keeps the last sorted field that is neither an identity nor a DateTime;
			// when there is none, no badge is set.
			foreach (ElementField fld in ctype.GetSortedFields())
				if (fld.SpecialField != ElementField.SpecialFieldOptions.Identity && fld.PrimitiveDataType != typeof(DateTime))
				{
					aggfld = fld;
				}
			if (aggfld == null)
				return;

			FieldReference fr = null;

			// A filter starting with "=" names a value to read from the result, so no count
			// aggregate is requested.
			if(!ctype.ShowCountFilter.StartsWith("="))
			{
				fr = new FieldReference(aggfld.Name);
				fr.AggregateType = AggregateType.Count;
				deets.Fields = new FieldReference[] { fr };
			}

			string newxpath = (cpath.Clone()).ToString();
			string countconditions = ctype.ShowCountFilter;
			// %USER% becomes the current user's record path with double quotes escaped, or an
			// empty string when there is no user record.
			if(countconditions.Contains("%USER%"))
				countconditions = countconditions.Replace("%USER%", Utility.ActionSender.User != null && Utility.ActionSender.User.RecordData != null && ((IDataSourceNode)Utility.ActionSender.User.RecordData).Path != null ? ((IDataSourceNode)Utility.ActionSender.User.RecordData).Path.Replace("\"","\\\"") : "");

			// The filter becomes a predicate: "/Tasks" with "Done=0" gives "/Tasks[Done=0]".
			// "/Tasks[x]" gives "/Tasks[x]=Done=0]", which the Replace below turns into
			// "/Tasks[x,Done=0]". "*" adds no filter.
			if(countconditions != "*" && !countconditions.StartsWith("="))
				newxpath = newxpath+(newxpath.EndsWith("]")?"=":"[")+countconditions+"]";

			newxpath = newxpath.Replace("]=", ",");
			
			// For "=" filters, the path is reset to the unfiltered view path.
			if(countconditions.StartsWith("="))
				newxpath = (cpath.Clone()).ToString();

			var result = host.RunSnapshotQuery(session.StartSession(), CPathExpression.Compile(newxpath), deets);

			// A sequence result gives its item at index 1 when non-empty, or null; a single node
			// is used directly.
			var count = result is IDataSourceSequence ? ((result as IDataSourceSequence).Count > 0 ? (result as IDataSourceSequence).ItemAt(1) as IDataSourceNode : null) : result as IDataSourceNode;

			if (count != null)
			{
				double num = 0;
				
				if(countconditions.StartsWith("="))
				{
					// The number comes from the child named after the "=", or from the count
					// field; for example a value of 3.7 shows as "3", and zero or less shows no
					// badge.
					num = (double)ZenriNex.Utility.ChangeType(count.GetChildData(countconditions.Substring(1)), typeof(double));
				}
				else
				{
					num = (double)ZenriNex.Utility.ChangeType(count.GetChildData(fr.FieldName), typeof(double));
				}

				if (num > 0)
				{
					viewData["BadgeCount"] = ((int)num).ToString();
				}
			}
		}
	}
	#endregion
}
