/*
 * Builds the tab list and custom-view HTML for a complex type's data page, and turns help pages
 * into JSON. GetCustomViewForType walks the type's custom views that match a forced view type and
 * adds a tab entry for each visible one. For the selected view it builds markup from a tile,
 * script, calendar, map or chart template and passes it to ExpandCustomView. It then copies script
 * sources, CSS, onload code, styles and body content into the returned pageData. ExpandCustomView
 * queries the path, wraps the rows and request parameters as report input and compiles the
 * template, caching the compiled block on the view object. GenerateGlobalHelp and GenerateHelpText
 * turn a base64 help page with bracketed references into HTML with BR line breaks, wrapped as
 * JSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using AppSharp.TextProcessing;
using AppSharp.XAML;
using ObleRen;
using ObleRen.BizScript;
using ObleRen.DbfSupport;
using Radeo.Utilities;
using ZenriNex;
using static ZenriNex.QuerySource;
using static ZenriNex.Schema;
using ZedGraph;

namespace WebViewServer
{
	public partial class WebViewServer: System.Windows.Forms.UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
	{
		/// <summary>
		/// Returns null without building anything when a Template parameter is present or the type
		/// has neither custom views nor help pages. It also returns null when a view needs a query
		/// and no session resolves. customHtml ends true only when some view's markup went through
		/// ExpandCustomView and body extraction.
		/// </summary>
		private XmlInfoSet GetCustomViewForType(WebPageInstance ins, 
			string currScreen, 
			ComplexType ctype, 
			string xpath, 
			WebViewServer.DbfRequestParams parameters, 
			out bool customHtml, 
			bool editPage, 
			DbfRequestParams topLevelParams,
			bool list, 
			XmlInfoSet record,
			ComplexType.CustomViewType forceViewType,
			IDataSourceSequence recSeq)
		{
        // Tab links use the Axscreen field of the top-level parameters only when those are
        // supplied; otherwise they use the Screen field of the request parameters.
        var generateListTabs = topLevelParams != null;
        // An empty screen name is treated as no screen, so the default-view selection rules below
        // apply.
        if (currScreen == "") 
				currScreen = null;

			customHtml = false;

			if (parameters[DbfRequestParams.Field.Template] != null)
				return null;

			if (ctype.CustomViews == null && ctype.HelpPages == null)
				return null;

			// Only the %20 escape is decoded, so "My%20View" matches a view titled "My View".
			if (currScreen != null) 
				currScreen = currScreen.Replace("%20", " ");

			ZenriNex.CPathExpression cpath = ZenriNex.CPathExpression.Compile(xpath);

			bool multipleViews = list;
			string viewXML = null;
			
			bool addedCustomView = false;

			XmlInfoSet pageData = new XmlInfoSet();
			XmlSequence screens = new XmlSequence();

			// Each link is built once with this marker as the screen value, and the marker is then
			// replaced by each tab's title, so one query string serves every tab.
			string markerText = "!!!!";
			DbfRequestParams screenParams = parameters.Clone();
			screenParams.Set(DbfRequestParams.Field.Screen, markerText);
			
			string linkColl = null;
			string link = null;

			link = "dataview.aspx?" + screenParams.ToQueryParams();

			if (generateListTabs) 
			{
				// Cloned so that setting Axscreen does not change the caller's object.
				topLevelParams = topLevelParams.Clone();
				topLevelParams.Set(DbfRequestParams.Field.Axscreen, markerText);
				
				linkColl = "dataview.aspx?" + topLevelParams.ToQueryParams();
			} 
			else 
			{
				linkColl = link;
			}

			string screenName = "Data View";
			
			XmlInfoSet dv = null;
			bool dvSelected = false;

			// Tabs and views are built only for these forced types; any other value goes straight
			// to the help and tab-strip handling below.
			if (forceViewType == ComplexType.CustomViewType.Form ||
			    forceViewType == ComplexType.CustomViewType.List ||
			    forceViewType == ComplexType.CustomViewType.DataView ||
			    forceViewType == ComplexType.CustomViewType.Calendar ||
					forceViewType == ComplexType.CustomViewType.Map ||
					forceViewType == ComplexType.CustomViewType.XLSReport ||
					forceViewType == ComplexType.CustomViewType.Tiled ||
					forceViewType == ComplexType.CustomViewType.Report
			   )
			{

				if (ctype.CustomViews != null && ctype.CustomViews.Count > 0)
				{

					// The built-in "Data View" tab comes first when the type shows its default
					// view or a list is forced; it is kept in dv so it can be selected at the end.
					if (ctype.ShowDefaultView || forceViewType == ComplexType.CustomViewType.List)
					{
						XmlInfoSet viewData = new XmlInfoSet();

						CPathExpression path = CPathExpression.Compile(xpath);

						ElementField sourceField;
						var navigationFields = new List<ElementField>();
						path.GetCType(ctype.OwnerSchema, out sourceField, navigationFields);

						int x = 0, y = 0;
						
						if (ctype.SmallIcon != null)
						{
							string icon = GetIconRef(ctype.SmallIcon, out x, out y, "000000");
							viewData["SmallIconX"] = x.ToString();
							viewData["SmallIconY"] = y.ToString();
							viewData["SmallIconHtml"] = icon;
						}

						viewData["Title"] = screenName;
						viewData["Link"] = linkColl.Replace(markerText, viewData["Title"].ToString());
						 
						if (currScreen == screenName)
						{
							viewData["Sel"] = true;
							dvSelected = true;
						}
						
						dv = viewData;
						screens.Add(viewData);
					}

					// When the type names no default view, views flagged as default, and every
					// List view when a list is forced, are marked default. The flag is written
					// onto the view object itself, so it stays set on later calls.
					bool foundDefaultView = ctype.DefaultView != null;

					if (!foundDefaultView)
					{
						foreach (var v in ctype.CustomViews)
						{
							if (v.DefaultView || (forceViewType == ComplexType.CustomViewType.List && v.ViewType == ComplexType.CustomViewType.List))
							{
								foundDefaultView = true;
								v.DefaultView = true;
							}
						}
					}
					
					// create a parameter hash with filters
					bool foundFilterDataView = false;

					foreach (ComplexType.CustomViewData v in ctype.CustomViews)
					{
						// Tiled views are matched as Form views.
						ComplexType.CustomViewType relevantViewType = v.ViewType;
						if (v.ViewType == ComplexType.CustomViewType.Tiled)
							relevantViewType = ComplexType.CustomViewType.Form;
	
						if (relevantViewType == forceViewType && v.Enabled)
						{
							// The visibility condition is checked against the item at position 1
							// of recSeq. Its compiled code is stored back on the view through the
							// ref argument, so it is compiled only once.
							if (!string.IsNullOrEmpty(v.VisibleCondition) && recSeq != null && recSeq.Count > 0) 
							{
								var results = EvaluateVisibility(null, "custom view " + v.Title, v.VisibleCondition, recSeq.ItemAt(1) as IDataSourceNode, cpath, ref v.VisibleConditionPCode, true);
								if (!results)
									continue;
							}
							
							XmlInfoSet viewData = new XmlInfoSet();

							int x = 0, y = 0;
							string icon = GetIconRef(v.SmallIcon, out x, out y, "BF7B0B");
							viewData["SmallIconX"] = x.ToString();
							viewData["SmallIconY"] = y.ToString();
							viewData["SmallIconHtml"] = icon;

							viewData["Title"] = v.Title;
							string customViewLink = linkColl.Replace(markerText, viewData["Title"].ToString());										
							viewData["Link"] = customViewLink;
							string customViewFormLink = link.Replace(markerText, viewData["Title"].ToString());

							// With a screen requested, only the view with that title is expanded.
							// With none, a view is expanded when it is named by the type's
							// DefaultView or flagged default, or when no default exists and no tab
							// has been added yet. DataView, Calendar, Map and XLSReport expand
							// every matching view. Example: no screen, Form forced, DefaultView
							// "Summary": only "Summary" expands.
							if	(forceViewType == ComplexType.CustomViewType.DataView ||
							     forceViewType == ComplexType.CustomViewType.Calendar ||
							     forceViewType == ComplexType.CustomViewType.Map ||
							     forceViewType == ComplexType.CustomViewType.XLSReport ||
							     currScreen == v.Title ||
							     !((currScreen != null || foundDefaultView || screens.Count != 0) &&
							       (currScreen != null || ctype.DefaultView != v.Title) &&
							       (currScreen != null || !v.DefaultView)))
							    
							{
								if (!addedCustomView)
								{
									viewData["Sel"] = true;
									dvSelected = true;
								}

								addedCustomView = true;

								if (!foundFilterDataView)
								{
									var fcelda = new DupDictionary<string, FilterValue>();
									if (parameters.IsSet(DbfRequestParams.Field.FilterData))
									{
										fcelda = GeneratePredicateFilterDataFromString(ctype, parameters[DbfRequestParams.Field.FilterData].ToString());
										ConvertFilterValuesToPathPredicate(fcelda, cpath);
									}

									CheckPreDefinedFilters(parameters, ctype, cpath);

									foundFilterDataView = true;
								}
								
								// Only the first line is checked for #css: and only the second for
								// #script:. Each one consumed is cut from the front by its length
								// plus 2 for CRLF, so "#css:a.css" removes 12 characters.
								if (v.ViewType == ComplexType.CustomViewType.Tiled)
								{
									viewXML = GetViewData(v);
									
									StringReader reader = new StringReader(viewXML);
									
									// skip #script and #css tags								
									string line = reader.ReadLine();
									string scriptTags = "";
									int charsloaded = 0;
									
									if (line.StartsWith("#css:"))
									{
										scriptTags += "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + line.Substring(5) + "\">";
										charsloaded += line.Length + 2;
									}
									
									line = reader.ReadLine();									
									if (line.StartsWith("#script:"))
									{
										scriptTags += "<script src=\"" + line.Substring("#script:".Length) + "\">";
										charsloaded += line.Length + 2;
									}
									
									// read body from a file, and substitute the body, path, and id
									viewXML = viewXML.Substring(charsloaded);									
										
									// ~ID~ gets a new GUID without hyphens (32 hex characters),
									// ~PATH~ the HTML-encoded path, ~JSPATH~ the script-safe path
									// and ~TILE~ the remaining tile markup.
									viewXML = System.IO.File.ReadAllText(QualifyFile("tileview.htm")).
										Replace("~ID~",System.Guid.NewGuid().ToString().Replace("-","")).
										Replace("~PATH~",System.Net.WebUtility.HtmlEncode(xpath)).
									  Replace("~JSPATH~",QueryExpressions.Functions.JSSafe(null, xpath)).
										Replace("~TILE~","  " + viewXML + "  ");

									// The collected tags are inserted only where the template has
									// "<body>" followed directly by CRLF.
									viewXML = viewXML.Replace("<body>\r\n", "<body>" + scriptTags + "\r\n");										 
								} 
								else if (v.ViewDataType == ComplexType.ViewDataTypes.Script)
								{
									viewXML = this.GetViewData(v);
								} 
								else if (v.ViewDataType == ComplexType.ViewDataTypes.Calendar)
								{
                  // The calendar filter is merged into the path's predicate without changing
                  // xpath: "/Orders[Status=1]" with filter "Open=1" becomes
                  // "/Orders[Status=1,Open=1]", and "/Orders" becomes "/Orders[Open=1]".
                  string calendarXPath = xpath;
                  if (!string.IsNullOrEmpty(ctype.CalendarData.CalendarFilter))
                  {
                    if (calendarXPath.EndsWith("]"))
                      calendarXPath = calendarXPath.Substring(0, calendarXPath.Length - 1) + "," + ctype.CalendarData.CalendarFilter + "]";
                    else
                      calendarXPath += "[" + ctype.CalendarData.CalendarFilter + "]";
                  }

					viewXML = System.IO.File.ReadAllText(QualifyFile("fullcalendar.htm")).
							Replace("~ID~",System.Guid.NewGuid().ToString().Replace("-","")).
							Replace("~PATH~", QueryExpressions.Functions.JSSafe(null, calendarXPath)).
							Replace("~FROMFIELD~",  ctype.CalendarData.DateStartField).
							Replace("~TOFIELD~",  ctype.CalendarData.DateEndField).
							Replace("~ALLDAY~",  "false");
								}
								else if (v.ViewDataType == ComplexType.ViewDataTypes.Map)
								{									
									// The plain map view gets a fixed center option in place of
									// the %CENTERANDZOOM% placeholder.
									viewXML = GetResourceString("mapview.txt").
										Replace("%CENTERANDZOOM%", ", center: new google.maps.LatLng(-34.397, 150.644)");
								} 
								else if (v.ViewDataType == ComplexType.ViewDataTypes.MapGeoField)
								{									
									// The center comes from a template script block that loads the
									// current record; latitude and longitude are formatted to six
									// decimals.
									string centerScript = "\r\n\r\n\t\t\t\t\t\t\t\t$=\r\n" +
										"\t\t\t\t\t\t\t\tvar #rec = load(&path)\t\t\t\t\t\t  \r\n" +
										"\t\t\t\t\t\t\t\treturn Nothing()$\t\t\t   \r\n" +
										"\t\t\t\t\t\t\t\t$end$\r\n\r\n" +
										",center: {lat: ~=FormatDouble(geo:GetLat(#rec), \"0.000000\")~, lng: ~=FormatDouble(geo:GetLong(#rec), \"0.000000\")~ }";
									viewXML = GetResourceString("mapview.txt").
										Replace("%CENTERANDZOOM%", centerScript);
								}else if (v.ViewDataType == ComplexType.ViewDataTypes.ChartFile)
								{
									// Fixed chart markup: %1% becomes the chart file chosen for
									// the type and screen, and %2% becomes this view's form link
									// pointed at chartdata.aspx, URI-escaped.
									viewXML = "\r\n" + 
									"\t<body>\r\n" + 
									"<script language=\"JavaScript\" src=\"FusionCharts.js.aspx\"></script> \r\n" + 
									"<br/><table width=\"98%\" border=\"0\" cellspacing=\"0\" cellpadding=\"3\" align=\"center\"> \r\n" + 
									"  <tr> <td valign=\"top\" class=\"text\" align=\"center\"> <div id=\"chartdiv\" align=\"center\">DBFramework Chart</div> \r\n" + 
									"      <script type=\"text/javascript\"> \r\n" + 
									"\t\t   var chart = new FusionCharts(\"%1%.swf.aspx\", \"ChartId\", \"650\", \"400\"); chart.setDataURL(\"%2%\"); chart.render(\"chartdiv\");\r\n" +
									"      </script> </td> \r\n" + 
									"  </tr> </table> \r\n" + 
									"</body>\r\n";									
									
									viewXML= viewXML.
										Replace("%1%", ChartSupport.GetFusionChartFile(ctype, currScreen)).
										Replace("%2%", TextMerger.URISafe(customViewFormLink.Replace("dataview.aspx", "chartdata.aspx")));
								}
								
								// viewXML stays null when the view's data type matches no branch
								// above; then CustomViewData below is only the break tag.
								if (viewXML != null)
								{
									// expand or select records to fill the custom view

									var session = this.host.Resolve(this.GetDefaultDatabase()) as IQuerySourceSession;

									// A missing session discards every tab built so far, because
									// the whole method returns null.
									if (session == null)
										return null;

									ZenriNex.QuerySource.QueryRequestDetails config = new QueryRequestDetails();

									// The page size is the type's TypicalPageSize, or the
									// control's PageSize when that is zero. The Page parameter is
									// zero-based, so page 2 with 20 rows starts at row 40; a
									// non-numeric value makes int.Parse throw.
									config.RowsToReturn = ctype.TypicalPageSize == 0 ? this.PageSize : ctype.TypicalPageSize;

									if (parameters[DbfRequestParams.Field.Page] != null)
									{
										config.StartingAtRow = int.Parse((string)parameters[DbfRequestParams.Field.Page]) * config.RowsToReturn;
									}

									// The view's query condition is merged into the path in the
									// same way as the calendar filter. xpath and cpath are
									// method-level variables, so the merged path also applies to
									// any later view in this loop.
									if (v.QueryCondition != null && v.QueryCondition != "")
									{
										xpath = cpath.ToString();

										if (xpath.EndsWith("]"))
											xpath = xpath.Substring(0, xpath.Length - 1) + "," + v.QueryCondition + "]";
										else
											xpath = xpath + "[" + v.QueryCondition + "]";

                    cpath = CPathExpression.Compile(xpath);
									}

									viewXML = this.ExpandCustomView(ins, null, parameters, xpath, record, cpath, viewXML, session, config, ctype, v);
									
									string p = "CustomScriptSource";
									string c = "CustomCSSSource";
									
                  StringBuilder loadScript = new StringBuilder();

									// Leading lines starting with # are directives: #script: and
									// #css: lines add entries to the CustomScriptSource and
									// CustomCSSSource lists. Lines between #onload# and #end# are
									// joined with no separator into the onload script. Scanning
									// stops at the first line outside an onload block that does
									// not start with #.
									using (var reader2 = new StringReader(viewXML))
									{
										var line = reader2.ReadLine();
										bool onLoad = false;
									
										while (line != null && (line.StartsWith("#") || onLoad))
										{
											if (onLoad && line != "#end#")
                        loadScript.Append(line);
                      else
                      {
                        if (line.StartsWith("#script:"))
                        {
                          string scriptSrc = line.Substring("#script:".Length);
                          XmlSequence ls1 = new XmlSequence();
                          if (pageData[p] == null)
                            pageData[p] = ls1;
                          else
                            ls1 = pageData[p] as XmlSequence;
                          XmlInfoSet l1 = new XmlInfoSet();
                          l1[p] = scriptSrc;
                          ls1.Add(l1);
                        }
										
                        if (line == "#end#")
                          onLoad = false;
                        if (line == "#onload#")
                          onLoad = true;
                        if (line.StartsWith("#css:"))
                        {
                          string src = line.Substring("#css:".Length);
                          XmlSequence ls2 = new XmlSequence();
                          if (pageData[c] == null)
                            pageData[c] = ls2;
                          else
                            ls2 = pageData[c] as XmlSequence;
                          XmlInfoSet l2 = new XmlInfoSet();
                          l2[c] = src;
                          ls2.Add(l2);
                        }
                      }
											line = reader2.ReadLine();
										}
									}
									
									// Finds each "t src=", the tail of a script tag with a source.
									// It takes the text from index+7 up to the nearer quote found
									// after index+8, using the single quote when no double quote
									// follows, and adds it to CustomScriptSource only when a
									// single quote is found. The search then resumes 11 characters
									// further on.
									int index = -1;
															
									do
									{
										index = viewXML.IndexOf("t src=", (index == -1) ? 0 : index);

										if (index != -1)
										{
											int in1 = viewXML.IndexOf('"', index + 8);
											int in2 = viewXML.IndexOf('\'', index + 8);
											
											if (in2 < in1 || in1 == -1)
												in1 = in2;

											if (in2 != -1)
											{
												string script = viewXML.Substring(index + 7, in1 - (index + 6) - 1);
												
												XmlSequence ls = new XmlSequence();

												if (pageData[p] == null)
													pageData[p] = ls;
												else
													ls = pageData[p] as XmlSequence;

												XmlInfoSet l = new XmlInfoSet();
												l[p] = script;
												ls.Add(l);
											}

											index += 11;
										}
									}
									while (viewXML.IndexOf("t src=", (index == -1) ? 0 : index) > -1);

									// Only the first style block's inner text is copied to
									// CustomStyles.
									int csstagIndex = viewXML.IndexOf("<style");

									if (csstagIndex != -1)
									{
										int csstagBodyIndex = viewXML.IndexOf('>', csstagIndex);
										int csstagBodyEndIndex = viewXML.IndexOf("</style>", csstagIndex);
										string styles =	viewXML.Substring(csstagBodyIndex + 1, csstagBodyEndIndex - csstagBodyIndex - 1);

										pageData["CustomStyles"] = styles;
									}
									
									int bodytagIndex = viewXML.IndexOf("<body");

									// A custom view must contain a body tag; without one the
									// request fails with this exception.
									if (bodytagIndex == -1)
										throw new ApplicationException("Custom view HTML does not contain a body tag");

									int bodytagBodyIndex = viewXML.IndexOf('>', bodytagIndex);
									
									// parse onload tag in body
									var body = viewXML.Substring(bodytagIndex, viewXML.Length - bodytagIndex-1);
									var htmlt = new Tokenizer(body);
									
									if (loadScript.Length > 0)
                    pageData["CustomViewOnLoad"] = loadScript.ToString();

									while(!htmlt.EOF())
									{
                    if (htmlt.NextIs("onload"))
                    {
                      htmlt.Skip();
                      htmlt.MustBe("=");

											pageData["CustomViewOnLoad"] = (string)pageData["CustomViewOnLoad"] + ";" + htmlt.GetNext().Trim(new char[]{'"', ' '});
                    }
										
										htmlt.Skip();  	
									} 							
									
		
									// Keeps only the text between the body tag's closing bracket
									// and </body>. The end index is searched again after the first
									// cut because the positions have shifted.
									int bodytagBodyEndIndex = viewXML.IndexOf("</body>");
									
									if (bodytagIndex != -1 && bodytagBodyEndIndex != -1)
										{
										viewXML = viewXML.Substring(bodytagBodyIndex+1);										
										bodytagBodyEndIndex = viewXML.IndexOf("</body>");
										viewXML = viewXML.Substring(0, bodytagBodyEndIndex );
									}
									
									customHtml = true;
								}

								// Each expanded view overwrites this value, so when several views
								// expand, the last one's markup is what the page shows.
								pageData["CustomViewData"] = "<br />" + viewXML;
								addedCustomView = false;
							} 
							else
							{
								// Views that are not expanded still get a tab, marked as not
								// selected.
								viewData["Sel"] = false;
							}
							
							screens.Add(viewData);
						}
					}
				}
			}
			
			var helpCType = ctype;
			bool generatedGlobalHelp = false;
			
			if (currScreen == "Help" && parameters.IsSet(DbfRequestParams.Field.HelpTopic))
			{
				// With the Help screen and a HelpTopic parameter, the topic is looked up by
				// element name in the owning schema; an unknown name throws.
				helpCType = ctype.OwnerSchema.FindElement(parameters[DbfRequestParams.Field.HelpTopic].ToString());
				if (helpCType == null)
					throw new ApplicationException("The specified help topic was not found");
			}

			// The tab strip is dropped when there is at most one tab, and HasScreens then reports
			// false.
			if (screens.Count <= 1 && generatedGlobalHelp == false)
				screens = null;

			pageData["Screens"] = screens;
			pageData["HasScreens"] = screens != null;

			// The built-in Data View tab is selected only when no screen was requested and no
			// other tab was selected.
			if (!dvSelected && currScreen == null && dv != null)
				dv["Sel"] = true;

			return pageData;
		}
	
		/// <summary>
		/// With a path, input holds the snapshot rows under Root, the request parameters under
		/// Params, and the edit form markup. Without a path, the parameters become fields of the
		/// Root node. After the first call for a view, the compiled block in cvd.ViewCache is
		/// reused and the html argument is no longer compiled.
		/// </summary>
		private string ExpandCustomView(WebPageInstance ins,
		  WebPageInstance.ViewConfig vconfig,
		  DbfRequestParams prams, 
		  string xpath, 
		  XmlInfoSet record, 
		  CPathExpression cpath,
		  string html, 
		  IQuerySourceSession query,
		  ZenriNex.QuerySource.QueryRequestDetails config,
		  ComplexType ctype,
		  ComplexType.CustomViewData cvd
		  )
		{
			XmlInfoSet input = new XmlInfoSet();
			
			if (cpath != null)
			{				
				// A snapshot query in a new session returns the rows for the path, limited by
				// config's start row and row count.
				var rs = host.RunSnapshotQuery(query.StartSession(), cpath, config);
				
        input = new XmlInfoSet(rs.Schema, rs.SchemaElementName);
				XmlSequence.SetPaths(cpath, rs, true);
        input.Path = cpath.ToString();
				input["Root"] = rs;
				
				rs.Path = xpath;

				var e = new ZenriNex.XmlInfoSet();

				foreach (DictionaryEntry de in prams.Lookup)
				{
					e.InternalSet(de.Key.ToString(), de.Value);
				}

				input.InternalSet("Params", e);
				input.InferSchema("R");
				
				// The record's header commands and links are copied onto the result node so the
				// template can reach them from Root.
				if (record != null && rs is ZenriNex.IDataSourceNode)
				{
					ZenriNex.IDataSourceNode h  = rs as ZenriNex.IDataSourceNode;

					if (record["Header"] != null)
					{
						h.InternalSet("EditCommand", (record["Header"] as ZenriNex.XmlInfoSet).GetChildData("EditCommand"));
						h.InternalSet("DeleteCommand", (record["Header"] as ZenriNex.XmlInfoSet).GetChildData("DeleteCommand"));
						h.InternalSet("EditLink", (record["Header"] as ZenriNex.XmlInfoSet).GetChildData("EditLink"));
						h.InternalSet("DeleteLink", (record["Header"] as ZenriNex.XmlInfoSet).GetChildData("DeleteLink"));
						h.InternalSet("ListLink", (record["Header"] as ZenriNex.XmlInfoSet).GetChildData("ListLink"));
					}
				}	
				
				// generate form markup for a tile view

				if (rs is ZenriNex.IDataSourceNode)
				{
					ZenriNex.IDataSourceNode h  = rs as ZenriNex.IDataSourceNode;

					string xprocname;
					// The focus parameter taken from the path, with its companion out value,
					// selects the form that GenerateEditForm renders into FormMarkup.
					string xreelname = GetFocusParameterFromPath(null, CPathExpression.Compile(xpath), out xprocname);
					

					h.InternalSet("FormMarkup", GenerateEditForm(ins, xprocname, xreelname, null, prams, ctype, (record as IDataSourceNode), false, false, false, false));					
				}
			}
			else
			{
				// Without a path, each request parameter becomes a field of the node placed under
				// Root, so the template reads them as Root fields.
				XmlInfoSet _dkey = new XmlInfoSet();

				foreach (DictionaryEntry de in prams.Lookup)
				{
					input.InternalSet(de.Key.ToString(), de.Value);
				}

				_dkey["Root"] = input;
				input = _dkey;
				input.Path = xpath;
			}
			
			HtmlReportsEngine reportEngine = new HtmlReportsEngine();
			
			reportEngine.Host = this.host;
			reportEngine.Input = input;
			
			// The context path prefers the compiled cpath and falls back to compiling xpath; with
			// both null, none is set.
			if (cpath != null)
				reportEngine.ContextPath = cpath;
			else if (xpath != null)
				reportEngine.ContextPath = CPathExpression.Compile(xpath);

                    	
			reportEngine.Version3 = true;
			
			reportEngine.Constants = this.constants;
			// Request parameters are also exposed to the template as variables, besides the Params
			// node.
			reportEngine.Variables = prams.Lookup;
			HtmlReportsEngine.Block block = null;
			if (cvd == null || cvd.ViewCache == null)
			  block = reportEngine.Compile(html, input, ReportFileDef.ReportType.HTML, null) ;
			else  // take the block from cache
			  block = (HtmlReportsEngine.Block)cvd.ViewCache;
			  
			if (cvd != null && cvd.ViewCache == null)
			  cvd.ViewCache = block;
			
			html = reportEngine.ProcessText(block, input, ReportFileDef.ReportType.HTML, null);
			
			return html;
		}

		/// <summary>
		/// Uses the first help page whose Language is empty or equals the current thread culture
		/// name, such as "en-US", and returns null when none matches. No type is passed, so
		/// bracketed references produce no text in the result.
		/// </summary>
		private static string GenerateGlobalHelp(ArrayList helpPages, WebViewServer.DbfRequestParams parameters)
		{
			if (helpPages == null) return null;

			foreach (ComplexType.HelpPage hp in helpPages)
			{
				if (hp.Language == null || hp.Language == "" || hp.Language == System.Threading.Thread.CurrentThread.CurrentCulture.Name)
				{
					bool customHtml = true;
					string html = hp.ViewData;

					GenerateHelpText(ref customHtml, ref html, null, hp, parameters);

					return html;
				}
			}
			
			return null;

		}
		/// <summary>
		/// Decodes the page's base64 UTF-8 text, turns bracketed references into help links and
		/// CRLF into BR, and stores the JSON result in html.
		/// </summary>
		private static void GenerateHelpText(ref bool customHtml, ref string html, ComplexType helpCType, ComplexType.HelpPage helpPage, WebViewServer.DbfRequestParams parameters)
		{
			// decode from base64
			string helpText = System.Text.UTF8Encoding.UTF8.GetString(Convert.FromBase64String(helpPage.ViewData));

			// Doubled brackets are swapped for placeholder text so the split below does not treat
			// them as reference delimiters.
			helpText = helpText.Replace("[[", "_OPEN!_");
			helpText = helpText.Replace("]]", "_CLOSE!_");

			// Splitting on brackets alternates plain text and references: "See [Orders:Order list]
			// now" gives "See ", "Orders:Order list" and " now". The reference becomes a link to
			// HelpTopic "Orders" with the text "Order list".
			string[] parts = helpText.Split(new char[]{'[',']'});

			StringBuilder b = new StringBuilder();
			bool plain = true;

			foreach (string part in parts)
			{
				if (plain)
				{
					b.Append(part);
				}
				else
				{
					string[] subparts = part.Split(new char[]{':'});

					string reference = subparts[0];

					// References are resolved as absolute paths, so "Orders" is compiled as
					// "/Orders".
					if (!reference.StartsWith("/"))
						reference = "/" + reference;

					ZenriNex.CPathExpression cpath = ZenriNex.CPathExpression.Compile(reference);

					if (helpCType != null)
					{
						ComplexType referencedCType = cpath.GetCType(helpCType.OwnerSchema);

						if (referencedCType == null)
							b.Append("<BAD REFERENCE: " + part);
						else
						{
							// Cloned before HelpTopic is replaced, so the caller's parameters are
							// not changed.
							parameters = parameters.Clone();
							parameters.Replace(DbfRequestParams.Field.HelpTopic, referencedCType.Name);

							b.Append("<a href=\"" + parameters.ToUrl("dataview.aspx") + "\">" + Radeo.Utilities.Utility.RemoveDoubleQuotes(subparts[1]) + "</a>");
						}
					}
					
				}

				plain = !plain;
			}

			helpText = b.ToString();

			html = helpText.Replace("\r\n", "<BR>").Replace("[h]", "<span style=\"font-size: 0.9em; font-weight:bold;\">").Replace("[/h]", "</span>");
		
			// Runs of BR are collapsed to one and trailing ones removed, so "a<BR><BR><BR>"
			// becomes "a".
			while (html.Contains("<BR><BR>"))
				html = html.Replace("<BR><BR>", "<BR>");

			while (html.EndsWith("<BR>"))
				html = html.Substring(0, html.Length - 4);

			customHtml = true;
			
			// The result is returned as the JSON of a one-item sequence whose Text field holds the
			// HTML.
			var helpData = new XmlInfoSet();
			helpData["Text"] = html;

			var sequence = new XmlSequence();
			sequence.Add(helpData);
			
			html = XmlSequence.ToJSON(sequence, new Dictionary<string, string>());
		}

		public static string ApplyDefaultFormatting(IQueryEngineHost host, ElementField field, object val, ref string extraAttrs, bool allowLinks, ref bool dontTouchValue)
		{
			// Forwards to the full overload, passing true, null, null, false and three nulls for
			// the remaining arguments.
			return ApplyDefaultFormatting(host, field, val, ref extraAttrs, allowLinks, ref dontTouchValue, true, null, null, false, null, null, null);
		}
	}
}
