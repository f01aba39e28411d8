/*
 * Builds the tag set that renders one data view page. It runs the view query for the requested
 * path, checks the caller's rights to the result and adds page-wide tags: favicon, live updates,
 * timeout, RSS and warnings. In HTML output it builds the navigator and parent rows. It then emits
 * one row per record, or one placeholder row for new, find or scalar results, picks a custom or
 * default record view and adds paging, actions and reports. When one row selects an auto-expand
 * view, the method calls itself for that view and merges the child page's live updates, scripts
 * and styles into this page. A non-empty redirectURL makes it return null instead of tags.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Xml.Schema;

using AppSharp.XAML;

using Radeo.Utilities;

using AppSharp.TextProcessing;

using ObleRen;

namespace WebViewServer
{
	public partial class WebViewServer : System.Windows.Forms.UserControl, AppSharp.XAML.IXAMLItem, ZenriNex.ICeliumClient, ZenriNex.IWebServerHost, ZenriNex.IHasDependentModules, ZenriNex.ISupportsUserSettings, ZenriNex.IHasPathInterest, ZenriNex.ISupportsInitDone, ZenriNex.ICeliumCloseNotification
	{
		/// <summary>
		/// Fills and returns the caller's tags set, or returns null when a redirect is pending. The
		/// redirect target is passed back through redirectURL. The forAutoExpands flag is true only
		/// on the recursive call for a selected auto-expand view, and it suppresses session message
		/// handling there.
		/// </summary>
		public ZenriNex.XmlInfoSet GenerateViewOutput ( string origUrl, WebPageInstance sess, WebPageInstance.ViewConfig config,
			string focus, WebPath path, bool doedit, string deleteid, bool isnew, bool isfind, int page, OutputFormat format,
			ZenriNex.XmlInfoSet tags, DbfRequestParams parameters, bool processAutoExpands, string topLevelURI,
			Hashtable additionalHeaders, ref string redirectURL, bool forAutoExpands )
		{
			// Edit, new and find all count as modifying; later steps use this to hide live
			// updates, actions, paging and the long-list layout.
			bool modifying /*editing, new, label changes*/ = doedit || isnew || isfind;
			// Taken before processAutoExpands can be switched on below for single records, so it
			// keeps the caller's original request. It later decides the title URL and whether an
			// empty column set hides fields.
			bool thisviewOnly = !processAutoExpands;

			ZenriNex.XmlSequence autoViewTitles = null;
			ZenriNex.XmlInfoSet autoViewSelected = null;

			string viewAutomationError = null;

			string xpath = "";
			string smallXpath = "";

			bool isMore = false;

			ExpandedQueryResult result = null;

			string xpath2;
			ZenriNex.Schema.ComplexType typeRestrict;
			// Produces both the query xpath and the complex type that the rest of the method
			// treats as the record type (typeRestrict): live updates, RSS, custom views and
			// description all read it.
			xpath2 = CreateXPathFromWebPath ( sess, config.Name, path, out typeRestrict );

			// Two string forms of the same path: xpath keeps predicates and smallXpath drops them;
			// both are passed to OutputRow and the list header.
			xpath = path.ToString ();

			smallXpath = path.ToStringWithoutPredicate ();

			ExpandedQueryResult realResult = null;

			WebPageInstance.ViewConfig viewConfig = config;

			// get rows in the query
			try
			{
				// Pending-action tags are written before the query runs; input is enabled only for
				// edit or new.
				if ( config.IsPendingAction )
				{
					GeneratePendingActionTags ( config, tags,
						( string ) parameters[DbfRequestParams.Field.From],
						doedit || isnew /*mod enables input*/, config.PendingActionHasInput );
                }

				// Runs the main query; isMore reports whether another page exists. A redirect
				// requested during the query ends the method at once with null, leaving the target
				// in redirectURL for the caller.
				result = RunViewQuery ( sess, config, xpath2, path, page, out isMore, modifying, isnew || isfind, parameters, ref redirectURL, forAutoExpands );
				if ( !string.IsNullOrEmpty ( redirectURL ) )
				{
					return null;
				}

				// A pending action with a non-empty action context, outside global mode, re-runs
				// the query against that context path. The context result (realResult) then drives
				// the navigator and the data for new or find rows, while result still drives the
				// list itself.
				if ( config.IsPendingAction && !parameters.IsSet ( DbfRequestParams.Field.Global ) && parameters.IsSet ( DbfRequestParams.Field.Actioncontext ) && parameters[ DbfRequestParams.Field.Actioncontext ].ToString () != "" )
				{
					xpath2 = parameters[ DbfRequestParams.Field.Actioncontext ].ToString ();
					// The value "*" means "use the focus path of the From URL" instead of a
					// literal xpath.
					if( xpath2 == "*" ) xpath2 = GetFocusPathForFromPath ( sess, parameters[ DbfRequestParams.Field.From ].ToString () );

					path = WebPath.WebPathFromXPath ( ZenriNex.CPathExpression.Compile ( xpath2 ) );

					viewConfig = GetView ( sess, CreateURLForXPath ( xpath2, true, parameters )[ DbfRequestParams.Field.View ].ToString () );

					// Permissioning is turned off only for the context query and restored in
					// finally, so an exception from RunViewQuery cannot leave it disabled.
					bool permissioningWasEnabled = Utility.ActionSender.PermissioningEnabled;
					try
					{
						Utility.ActionSender.PermissioningEnabled = false;

						// get alerts relevant to this path
						realResult = RunViewQuery ( sess, null, xpath2, path, page, out isMore, modifying, false,
							parameters, ref redirectURL, forAutoExpands );
					}
					finally
					{
						Utility.ActionSender.PermissioningEnabled = permissioningWasEnabled;
					}
				}
				else
				{
					// Without an action context both names refer to the same query result.
					realResult = result;
				}

				// A top-level series with no auto-expands is forced into the long-list layout.
				// ForceLongList later overrides the list/record decision made per row.
				if ( !processAutoExpands && result.MainResult.Field.Sequence )
				{
					// this is the toplevel series; force them to scroll themselves
					result.MainResult.LongList = true;
					result.MainResult.ForceLongList = true;
				}


				// A single record is shown with its auto-expands. thisviewOnly above still keeps
				// the original false request.
				if ( !processAutoExpands && !result.MainResult.Field.Sequence )
				{
					// if we're given a single record to edit or create, just do that
					processAutoExpands = true;
				}
			}
			catch ( Exception e )
			{
				// Exceptions are passed to Utility.PreserveStackTrace and then rethrown to the
				// caller; nothing is swallowed here.
				Utility.PreserveStackTrace ( e );
				throw e;
			}

			// Refreshes the session's alerts before the alert tree is read for the notice near the
			// end of the method.
			RetrieveAlerts ( sess, false );

			// Sibling page links are made by replacing the page name in the current URL; e.g.
			// ".../dataview.aspx?x=1" becomes ".../admintools.aspx?x=1". A URL without
			// "dataview.aspx" is used unchanged.
			tags.Add ( "adminToolsLink", DbfRequestParams.SanitizeForJS ( origUrl.Replace ( "dataview.aspx", "admintools.aspx" ) ) );
			tags.Add ( "searchLink", DbfRequestParams.SanitizeForJS ( origUrl.Replace ( "dataview.aspx", "searchinput.aspx" ) ) );
			// Mobile defaults to false when no request parameters are given.
			tags.Add ( "Mobile", ( parameters != null ? parameters.IsMobile : false ) );

			// The "is string" test is false for null, so the favicon tags appear only when a file
			// is configured.
			if ( ( ( Workspace ) host ).ProjConfig.AppFavIconFile is string )
			{
				// icon drawn from this file
				string icoFile = ( ( Workspace ) host ).ProjConfig.AppFavIconFile;
				ZenriNex.XmlInfoSet FavIcon = new ZenriNex.XmlInfoSet ();
				string FavIconDataType = null;
				// The type is chosen by a case-insensitive suffix test: "logo.PNG" or "logo.png"
				// gives image/png, and anything else, e.g. "app.ico", gives image/x-icon.
				if ( icoFile.ToUpper ().EndsWith ( "PNG" ) )
				{
					FavIconDataType = "image/png";
				}
				else
				{
					FavIconDataType = "image/x-icon";
				}

				FavIcon[ "DataType" ] = FavIconDataType;

				// The served name keeps the extension without its dot: "logo.png" gives
				// "favicon.png.aspx", "app.ico" gives "favicon.ico.aspx".
				FavIcon[ "File" ] = "favicon." + System.IO.Path.GetExtension ( icoFile ).Trim ( new char [] { '.' } ) + ".aspx";

				tags[ "FavIcon" ] = FavIcon;


			}

			string title;
			// The page title is the main result's title with square brackets removed; it also
			// seeds the rows and the list header.
			title = RemoveSquareBrackets ( result.MainResult.Title );

			// Dropdown requests skip the role check. The admin-only check applies only when a
			// current user exists and that user is not an admin. Either failure throws an
			// ApplicationException, so no tags are returned.
			if ( result.MainResult.Field != null )
			{
				// permission checks
				if ( !parameters.IsDropdown && !CheckFieldRoles ( result.MainResult.Field ) )
					throw new ApplicationException ( "Permission denied. You do not have rights to view this record." );

				if ( result.MainResult.Field.AdminOnly && Utility.ActionSender.User != null && !Utility.ActionSender.User.IsAdmin )
					throw new ApplicationException ( "Permission denied. Only an administrator can view this record." );

			}

			// Assigns the title and list title are deterined to be the same
			// only if it's not a pending action
			if ( config.IsPendingAction == false )
			{
				tags.Add ( "ListTitle", title );
				tags.Add ( "Title", title );
			}

			// Live updates are offered only for types that enable them and only on read-only
			// views. Each entry holds this page URL plus polling and subscription URLs built from
			// the request parameters.
			if ( ( ( ( ZenriNex.Schema.ComplexType )typeRestrict ) ).LiveUpdates && !isnew && !modifying /*makes no sense for editing records*/)
			{
				ZenriNex.XmlSequence LiveUpdates = new ZenriNex.XmlSequence ();
				ZenriNex.XmlInfoSet LiveUpdatesInfo = new ZenriNex.XmlInfoSet ();
				LiveUpdates.Add ( LiveUpdatesInfo );
				tags.Add ( "LiveUpdates", LiveUpdates );

				LiveUpdatesInfo[ "ThisPageURL" ] = origUrl;
				// The focus field is overwritten with a fresh GUID before the URLs are built. The
				// change stays on parameters, so every later ToUrl, Clone or CreateURLForXPath in
				// this method sees the new focus too.
				parameters.Set ( DbfRequestParams.Field.Focus , Guid.NewGuid().ToString () );
				LiveUpdatesInfo[ "WaitNotifyURL" ] = (string)parameters.ToUrl ( "chkup.aspx" );
				LiveUpdatesInfo[ "AddSubURL" ] = (string)parameters.ToUrl ( "addsub.aspx" );
				LiveUpdatesInfo[ "DelSubURL" ] = (string)parameters.ToUrl ( "delsub.aspx" );
			}

			// A value of -1.0 disables the timeout; any other value is sent to the page as text
			// under FormTimeout.
			if ( this.InactivityTimeoutMinutes != -1.0 )
			{
				ZenriNex.XmlInfoSet Timer = new ZenriNex.XmlInfoSet ();
				Timer.Add ( "Timeout", this.InactivityTimeoutMinutes.ToString () );
				tags.Add ( "FormTimeout", Timer );
			}

			#region RSS feed setup
			bool hasButtonLinks = false;
			ZenriNex.XmlInfoSet rssLink = new ZenriNex.XmlInfoSet();

			// RSS is offered only when the type declares features that support it. The link
			// carries the query xpath escaped for a URI, and ButtonLinks records whether any such
			// button link was added.
			if (typeRestrict.Features != null && typeRestrict.Features.SupportsRSS)
			{
				string hostname = GetServerHost();
				rssLink["Link"] = "http://" + hostname + "/rss.aspx?path=" + TextMerger.URISafe(xpath2);
				tags.Add("RSSLink", rssLink);
				hasButtonLinks=true;
			}
			#endregion

			tags["ButtonLinks"] = hasButtonLinks;

			// Outputs the contents of the list
			ZenriNex.XmlInfoSet list = new ZenriNex.XmlInfoSet ();
			ZenriNex.XmlInfoSet table = new ZenriNex.XmlInfoSet ();

			////////////////////
			// WARNINGS
			////////////////////

			// -- test recording warning
			if ( RecordTransactions )
			{
				ZenriNex.XmlInfoSet Warning = new ZenriNex.XmlInfoSet ();
				// Both warnings use the same "Warning" key, so when recording and a license
				// shortfall occur together, the license text replaces the recording text.
				Warning [ "WarningText" ] = "<b><u>Recording: </b></u>You are currently recording a test case. Click Stop Recording to stop and save the current test case.";
				tags [ "Warning" ] = Warning;
			}

			// -- license restriction warning
			if ( RestrictedAccess )
			{
				ZenriNex.XmlInfoSet Warning = new ZenriNex.XmlInfoSet ();

				string warningText = "<b><u>ERROR!</u><p><p>You have more power users than valid licenses for this application. You need a valid license to continue using this application. </b><p><p>" +
					"<a  style='text-decoration: underline' href=\"upgrade.aspx\">Click here to purchase an additional license</a> so you can share your application with more users. <p><p>" +
					"Note: Actions will be disabled until the license requirement is satisfied.<p><p>Power Users defined: "+RestrictedAccessActualUsers.ToString ()
						+", licensed users: "+RestrictedAccessLicensedUsers.ToString ()+".";
				// The account-manager text replaces the default text but reports the same actual
				// and licensed user counts.
				if ( IsInDbfAccountMgr ())
				{
					warningText = "<b><u>Important Notice</u><p><p>You currently have more users defined that you're licensed for. You'll need to purchase more user licenses to continue. </b><p><p>" +
						"<a style='text-decoration: underline' href=\"upgrade.aspx\">Click here to purchase an additional license</a> so you can share your application with more users. <p><p>" +
						"Note: Actions will be disabled until the license requirement is satisfied.<p><p>Users defined: "+RestrictedAccessActualUsers.ToString ()
							+", licensed users: "+RestrictedAccessLicensedUsers.ToString ()+".";
				}

				Warning [ "WarningText" ] = warningText;

				tags [ "Warning" ] = Warning;
			}


			// find link for this specific context
			string screen = parameters.GetField ( DbfRequestParams.Field.Screen );

			// check for scoped search origin (if the current search is scoped)
			DbfRequestParams scopedSearchOrigin = null;
			// A scoped search takes its screen from the Axscreen field of the top-level URI,
			// replacing the Screen field of this request; the parsed origin is also passed to
			// every custom view lookup.
			if ( topLevelURI != null )
			{
				scopedSearchOrigin = new DbfRequestParams ( topLevelURI );
				screen = scopedSearchOrigin.GetField ( DbfRequestParams.Field.Axscreen );
			}

			// action for a specific field
			string fieldLink = null;

			// if asking for longer list, and it's not being edited, show it as a long list
			if ( result.MainResult.LongList && !modifying )
			{
				// The long-list flags are true only for a long result that is not being modified
				// and whose path is null or a list; every other case sets both to false.
				if ( path == null || path.IsList )
				{
					tags[ "IsLongList" ] = true;
					tags[ "IsLongListOrAutoExpand" ] = true;
				}
				else
				{
					tags[ "IsLongList" ] = false;
					tags[ "IsLongListOrAutoExpand" ] = false;
				}
			}
			else
			{
				tags[ "IsLongList" ] = false;
				tags[ "IsLongListOrAutoExpand" ] = false;
			}

			// On a list
			if ( format == OutputFormat.Html )
			{
				// Outputs navigation
				ZenriNex.XmlSequence parents = new ZenriNex.XmlSequence ();
				ZenriNex.XmlSequence parentsN = new ZenriNex.XmlSequence ();

				tags [ "Parents" ] = parents;

				List<ExpandedQueryResult.QueryResult> navigatorQueries = new List<ExpandedQueryResult.QueryResult>();
				// The navigator starts with the (context) main result followed by its parents, so
				// the main entry is first until the reversal below.
				navigatorQueries.Add ( realResult.MainResult );
				navigatorQueries.AddRange ( realResult.Parents );

				foreach ( ExpandedQueryResult.QueryResult que in navigatorQueries )
				{
					bool dummy = false;
					string uri_title = null;

					uri_title = que.Title;

					// Each header row is rendered from the item at position 1 of the query's
					// sequence, or from no data when the sequence is null or empty.
					ZenriNex.XmlInfoSet tr = OutputRow ( sess, null, null, viewConfig, que.ListWebPath, que.WebPath, uri_title,
						( que.Seq == null || que.Seq.Count == 0 ) ? null : que.Seq.ItemAt ( 1 ) as ZenriNex.IDataSourceNode,
						null, que, true, false, -1, -1, ref dummy,
						isnew ? FormMode.New : isfind ? FormMode.Find : FormMode.None, null, ref viewAutomationError, true,
						( string ) parameters[ DbfRequestParams.Field.Target ], parameters, origUrl, tags, forAutoExpands );

					if (tr != null)
					{
						// this is for a header; grab the values from row #1
						ZenriNex.XmlInfoSet header = (ZenriNex.XmlInfoSet)tr["Header"];
						ZenriNex.XmlInfoSet forNav = new ZenriNex.XmlInfoSet ();
						forNav.Add ( "ListTitle", header["ListTitle"] );
						forNav.Add ( "ListLink", header["ListLink"] );
						forNav.Add ( "ListType", header["ListType"] );

						// Only path steps with an ID predicate get a row title. Titles longer than
						// 23 characters are cut to 23 and given "...", e.g. a 30-character title
						// becomes 26 characters. A row title equal to its list title is blanked to
						// avoid repeating it.
						if ( que.Path.GetLastPathItem ().GetIDPredicate () != null )
						{
							// dealing with fixed xpath thing; chop it off
							string row = ( string ) header[ "RowTitle" ];
							if ( row.Length > 23 )
								row = row.Substring ( 0, 23 ) + "...";
							forNav.Add ( "RowTitle", row );
							forNav.Add ( "ShowThisLink", header[ "ShowThisLink" ] );

							// if the title is the same as the navigator, skip it.
							if ( ( ( string ) forNav[ "RowTitle" ] ).Equals ( ( string ) forNav[ "ListTitle" ] ) )
								forNav[ "RowTitle" ] = "";
						}

						parentsN.Add ( forNav );
					}
				}

				// A second pass over the unmodified result's parents builds the full parent rows
				// for the Parents tag, as opposed to the trimmed navigator entries above.
				foreach ( ExpandedQueryResult.QueryResult que in result.Parents )
				{
					bool dummy = false;
					string uri_title = null;

					uri_title = que.Title;

					ZenriNex.XmlInfoSet tr = OutputRow ( sess, null, null, viewConfig, que.ListWebPath, que.WebPath, uri_title,
						(que.Seq == null || que.Seq.Count == 0 ) ? null: que.Seq.ItemAt ( 1 ) as ZenriNex.IDataSourceNode,
						null, que, true, false, -1, -1, ref dummy,
						isnew ? FormMode.New : isfind ? FormMode.Find : FormMode.None, null, ref viewAutomationError, true,
						( string ) parameters[ DbfRequestParams.Field.Target ], parameters, origUrl, tags, forAutoExpands );

					if ( tr != null )
						parents.Add(tr);
				}

				// Checked before the reversal, when item 2 is the first parent after the main
				// entry. The up link is set only when that parent lists the same record type.
				if( parentsN.Count > 1 )
				{
					string navType = (string)((ZenriNex.XmlInfoSet)parentsN.ItemAt ( 2 ))["ListType"];
					if ( navType == typeRestrict.Name )
					{
						// if the original record type is the same as the client's type, set the parent to same
						tags[ "UpLink" ] = (string)((ZenriNex.XmlInfoSet)parentsN.ItemAt(2))["ListLink"];
						list["UpLink"] = tags["UpLink"];
					}
				}

				ZenriNex.XmlSequence reverse_parents = new ZenriNex.XmlSequence(false, parents);

				// After reversing, the main result's entry, which was added first, is last in
				// parentsN.
				parentsN.Reverse();

				/* corrects for path-based top-level record being a keep-together, other db relationship
				   increases efficiency for queries and makes sure it's always framed
				   within the appropriate navigator */
				CorrectNavigatorForRootPath ( parentsN, parents, xpath2, parameters );

				// putting a cap to parents etc as otherwise they get too long (mainly reverse level count)
				if ( !parameters.IsMobile )
				{
					// Trimming removes entries from the front, so the newest ones, including the
					// main entry, remain. Desktop keeps 8 and mobile keeps 4; e.g. 11 desktop
					// entries lose the first 3. Reverse_Parents is always capped at 4.
					if ( parentsN.Count > 8 ) parentsN.RemoveRange ( 0, parentsN.Count - 8 );
				}
				else
					if ( parentsN.Count > 4 ) parentsN.RemoveRange(0, parentsN.Count - 4);
				if ( reverse_parents.Count > 4 ) reverse_parents.RemoveRange ( 0, reverse_parents.Count - 4 );

				ZenriNex.XmlSequence navigator = new ZenriNex.XmlSequence(false, parentsN);

				// The last navigator entry, which is the current view, loses its row title and
				// link. A navigator with only that entry is emptied. Pending actions keep both.
				if ( !config.IsPendingAction && parentsN.Count > 0 )
				{
					ZenriNex.XmlInfoSet xmlinfo = navigator[ parentsN.Count - 1 ] as ZenriNex.XmlInfoSet;
					xmlinfo.Remove ( "RowTitle" );
					xmlinfo.Remove ( "ShowThisLink" );

					if ( navigator.Count == 1 )
						navigator.Clear ();
				}

				tags["Navigator"] = navigator;

				tags["Reverse_Parents"] = reverse_parents;

				// Build the list header
				OutputListHeader ( sess, path, list, smallXpath, config, title, result.MainResult, focus, doedit, isnew, isfind, ref viewAutomationError, parameters, origUrl, tags, forAutoExpands );

				// output safe list for new listview equivalent
				ZenriNex.XmlInfoSet safeList = new ZenriNex.XmlInfoSet ();

				// DataListDetails exposes only this fixed subset of header keys; HelpText comes
				// from the page tags, not from the list.
				safeList["CreateLink"] = list["CreateLink"];
				safeList["FindLink"] = list["FindLink"];
				safeList["Title"] = list["Title"];
				safeList["Description"] = list["Description"];
				safeList["ListStatus"] = list["ListStatus"];
				safeList["ListStatusActionText"] = list["ListStatusActionText"];
				safeList["ListStatusActionURL"] = list["ListStatusActionURL"];
				safeList["ListStatusActionText2"] = list["ListStatusActionText2"];
				safeList["ListStatusActionURL2"] = list["ListStatusActionURL2"];
				safeList["IsLongList"] = list["IsLongList"];
				safeList["HasFilters"] = list["HasFilters"];
				safeList["HelpText"] = tags["HelpText"];
				safeList["ReFilterURL"] = list["ReFilterURL"];
				safeList["Filters"] = list["Filters"];
				safeList["Mobile"] = list["Mobile"];

				tags["DataListDetails"] = safeList;
			}

			#region Outputs list rows
			// a series row iterator
			int seriesRowIteration = 0;

			// the list of items to act on in the list ("related" to the path's lowest-level type)
			ZenriNex.XmlSequence rows = new ZenriNex.XmlSequence ();
			// The sequence is attached to list before it is filled, so rows added below are what
			// Records and MainRecord read.
			list["Records"] = rows;

			// output the totals line BEFORE the rows
			list["HasTotalLine"] = ( result.MainResult.TotalRow == null ? null :
				FormatTotalRow ( result.MainResult, result.MainResult.TotalRow, parameters, tags ) );

			// New and find show one placeholder form row seeded from the first item of the context
			// result when present, otherwise from the main result.
			if ( isnew || isfind )
			{
				// Create a new record (fake data)
				bool b = false;

				ExpandedQueryResult.QueryResult qr = realResult == null ? result.MainResult : realResult.MainResult;

				rows.Add ( OutputRow ( sess, null, null, config, smallXpath, xpath,
					title,	
					(qr.Seq != null)?qr.Seq.ItemAt(1) as ZenriNex.IDataSourceNode : null, null, null, result.MainResult, false, true, -1, -1, ref b,
					isfind ? FormMode.Find : ( isnew ? FormMode.New : FormMode.None ),
					null, ref viewAutomationError, false, ( string ) parameters[ DbfRequestParams.Field.Target ], parameters, origUrl, false, tags,
					forAutoExpands ) );
			}
			else
			{
				// field count, so we know which one is the last one to show totals for
				int cnt = ( result.MainResult.Seq == null ? 1 : result.MainResult.Seq.Count );

				// A long list needs a null or list path and a sequence field. ForceLongList, set
				// earlier for top-level series, overrides both tests.
				bool conceiveOfAsALongList = path == null || path.IsList;
				if ( !result.MainResult.Field.Sequence )
					conceiveOfAsALongList = false;
				if ( result.MainResult.ForceLongList )
					conceiveOfAsALongList = true;

				bool eachRowIsDraggable = false;

				if ( result.MainResult.Seq != null )
				{
					foreach ( ZenriNex.IDataSourceNode XmlData in result.MainResult.Seq )
					{
						// Row indexes start at 1 for the first record; the counter stays 0 when
						// there is no sequence, which later triggers the "no rows" message.
						seriesRowIteration++;

						string idfield = result.MainResult.Type.PrimaryKey.Field1;
						object id = XmlData.GetChildData ( idfield );

						// output a row
						if ( doedit )
						{
							//Expand any keep_together elements that are in the root and avl widget sets
							ZenriNex.IDataSourceNode expandedNode = ExpandKeepTogethers ( result.MainResult.Src, result.MainResult, XmlData );

							ZenriNex.XmlInfoSet a = OutputRow ( sess, null, null, config, smallXpath, xpath, title,
							expandedNode ,	// Data
							expandedNode ,	// TargetNode
							result.MainResult, false, true, seriesRowIteration, cnt, ref eachRowIsDraggable, ( isnew ? FormMode.New : FormMode.None ),
							null, ref viewAutomationError, false, ( string ) parameters[ DbfRequestParams.Field.Target ], parameters, origUrl, tags,
							forAutoExpands );
							if ( a != null )
								rows.Add ( a );
						}
						else
						{
							// Display rows get the view name, focus and current processAutoExpands
							// setting; only these rows report auto-expand views.
							ZenriNex.XmlInfoSet a = ( ZenriNex.XmlInfoSet ) OutputRow ( sess, config.Name, focus, config, smallXpath, xpath, title,
								XmlData, XmlData, XmlData,
								result.MainResult, !conceiveOfAsALongList, false, seriesRowIteration, cnt, ref eachRowIsDraggable, ( isnew ? FormMode.New : FormMode.None ), fieldLink, ref viewAutomationError, conceiveOfAsALongList,
								( string ) parameters[ DbfRequestParams.Field.Target ], parameters, origUrl, processAutoExpands, tags, forAutoExpands );
							if ( a  != null )
							{
								// automation sets
								autoViewTitles = a["AutoExpands"] as ZenriNex.XmlSequence;
								autoViewSelected = a["SelAutoExpand"] as ZenriNex.XmlInfoSet;
							}

							if ( a != null )
								rows.Add ( a );
						}
					}
				}
				else
				{
					// scalar; set a phantom row
					rows.Add ( OutputRow ( sess, null, null, config, smallXpath, xpath, title, null, null, result.MainResult, false, true, seriesRowIteration, cnt, ref eachRowIsDraggable, ( isnew ? FormMode.New : FormMode.None ), null,
						ref viewAutomationError, false, ( string ) parameters[ DbfRequestParams.Field.Target ], parameters, origUrl, tags,
						forAutoExpands ) );
				}
			}

			list["MainRecord"] = ( rows == null || rows.Count == 0 ? null : rows[0] ); // helpful shortcut (used by focus=viewlist)
			#endregion

			// alerts
			// Notify user about pending alerts on context
			AlertsTreeNode rootAlert = sess.AlertsManager == null ? null : sess.AlertsManager.GetAlertsRoot ( result.MainResult.Path );

			if ( rootAlert != null && rootAlert.Notes != "" && rootAlert.Notes.Trim () != "" && rootAlert.Notes.Replace ( "&nbsp;", "" ).Trim () != "" )
				( ( Radeo.Utilities.ICeliumServerSession ) sess ).Messages.Add ( rootAlert.Notes + " " );

			// Notify the user of the messages
			if ( parameters.IsDropdown )
				( ( Radeo.Utilities.ICeliumServerSession ) sess ).Messages.Clear ();

			// Also hide messages if in the middle of a recursive autoexpand, because this results in a subpage
			if ( ( ( Radeo.Utilities.ICeliumServerSession )sess ).Messages.Count > 0 && !forAutoExpands && !parameters.IsDropdown )
			{
				List<string> messages = ( ( Radeo.Utilities.ICeliumServerSession )sess ).Messages;

				// -=-=-=-=-=-=-=-= check for URL! message =-=-=-=-=-=-=-=-
				bool isURLMessages = false;
				string fullmessage = "";
				foreach ( string msg in messages )
				{
					// A message starting "URL!" becomes the redirect target without its prefix,
					// e.g. "URL!home.aspx" gives "home.aspx". With several, the last one wins.
					if ( msg.StartsWith ( "URL!" ) )
					{
						redirectURL = msg.Substring(4);
						isURLMessages = true;
					}
				}

				// Without a redirect all messages are joined with "<br><br>" into the InfoPop
				// message.
				if ( !isURLMessages )
				{
					fullmessage = string.Join ( "<br><br>", messages.ToArray () );

					ZenriNex.XmlInfoSet msgci = new ZenriNex.XmlInfoSet ();
					tags["InfoPop"] = msgci;
					msgci["Message"] = ConvertMessageToHtml ( fullmessage, parameters );
				}
				else
				{
					// Redirect messages are removed while iterating over a copy, because removing
					// from the list being enumerated would throw.
					foreach ( string msg in new ArrayList ( messages ) )
					{
						if ( msg.StartsWith ( "URL!" ) )
							messages.Remove ( msg );
					}
				}

				// Messages are cleared only when no redirect is pending; with a redirect, the
				// remaining messages stay in the session for the next page.
				if ( string.IsNullOrEmpty ( redirectURL ) )
				{
					( ( Radeo.Utilities.ICeliumServerSession ) sess ).Messages.Clear ();
				}
			}

			// The no-rows label is added only for HTML read-only views with no records from the
			// sequence, which includes scalar placeholder rows.
			if ( seriesRowIteration == 0 && !isnew && !doedit && format == OutputFormat.Html )
			{
				list.Add ( "SpecialMessage", ConstantList.LabelNoRows.ToString () );
			}

			if ( !config.IsPendingAction )
				list.Add ( "ListLink", CreateHRefAnchor( config, "dataview.aspx", smallXpath, parameters ) );

			bool thisViewIsCustomized = false;
			ZenriNex.XmlSequence rowsX = ( ZenriNex.XmlSequence )list["Records"];

			// The first record row, if any, is handed to each custom view lookup and supplies
			// primary actions for a customized view.
			ZenriNex.XmlInfoSet a_row_if_there = null;
			if ( rowsX != null && rowsX.Count > 0 )
				a_row_if_there = rowsX.ItemAt ( 1 ) as ZenriNex.XmlInfoSet;

			if( path.IsList	|| isnew )
				tags["Description"] = Utility.ToString(typeRestrict.Description);

			// check if there are any custom views active
			// also window if we're going for a popup window
			bool hasWindow = false;
			bool hasListHeaderCustomView = false;
			bool hasSideCustomView = false;

			// Header custom views apply only to single-record paths.
			if ( !path.IsList && typeRestrict.CustomViews != null && typeRestrict.CustomViews.Count > 0 )
				tags["HeaderViewHtml"] = GetCustomViewForType ( sess, null, typeRestrict, xpath2, parameters, out hasWindow, false, scopedSearchOrigin, false,
					a_row_if_there, ZenriNex.Schema.ComplexType.CustomViewType.header, result.MainResult.Seq );

			// Side custom views are also limited to desktop requests.
			if ( !parameters.IsMobile && !path.IsList && typeRestrict.CustomViews != null && typeRestrict.CustomViews.Count > 0 )
			{
				tags["SideCustomView"] = GetCustomViewForType ( sess, null, typeRestrict, xpath2, parameters, out hasSideCustomView, false, scopedSearchOrigin, false,
					a_row_if_there, ZenriNex.Schema.ComplexType.CustomViewType.side, result.MainResult.Seq );

				tags["HasSideCustomView"] = hasSideCustomView;
			}

			// List header custom views apply only to list paths outside new mode. The flag is true
			// only when the lookup returned a tag set.
			if ( path.IsList && !isnew && typeRestrict.CustomViews != null && typeRestrict.CustomViews.Count > 0 )
			{
				tags["ListHeaderCustomView"] = GetCustomViewForType ( sess, null, typeRestrict, xpath2, parameters, out hasListHeaderCustomView, false, scopedSearchOrigin, true,
					a_row_if_there, ZenriNex.Schema.ComplexType.CustomViewType.listheader, result.MainResult.Seq );

				tags["HasListHeaderCustomView"] = tags["ListHeaderCustomView"] is ZenriNex.XmlInfoSet;
			}

			// Output guessed field type-based Edit/New/Search form (or guessed if it's null)
			var defViewType = ( path.IsList && result.MainResult.Field.Sequence && !( isnew || doedit ) ) ? ZenriNex.Schema.ComplexType.CustomViewType.list :
				( isnew || doedit ) ? ZenriNex.Schema.ComplexType.CustomViewType.form : ZenriNex.Schema.ComplexType.CustomViewType.@default;

			ZenriNex.XmlInfoSet viewForm = GetCustomViewForType ( sess, screen, typeRestrict, xpath2,
					parameters, out thisViewIsCustomized, ( isnew || doedit ),
					scopedSearchOrigin, ( path.IsList && result.MainResult.Field.Sequence ),
					a_row_if_there, defViewType, result.MainResult.Seq );

			tags["RecordViewHtml"] = viewForm;

			// Without a custom view, the default list and table are published. With one, the view
			// tag set gets the first row's primary actions, a desktop flag and, at page level, its
			// custom styles.
			if ( !thisViewIsCustomized )
			{
				// It's not custom, we are spitting out a datalist
				tags["DataList"] = list;
				tags["DataListOrAutoExpand"] = list;
				tags["DataTable"] = table;
			}
			else
			{
				viewForm["RecordViewPrimaryActions"] = ( a_row_if_there == null ? null : ( ( ZenriNex.XmlInfoSet )a_row_if_there["Header"] )["PrimaryActions"] );
				viewForm["HasRecordViewPrimaryActions"] = ( ( viewForm["RecordViewPrimaryActions"] != null ) && ( ( ( ZenriNex.XmlSequence )viewForm["RecordViewPrimaryActions"] ).Count > 0 ) );
				viewForm["IsDesktop"] = !parameters.IsMobile;

				tags["CustomStyles"] = ( ( ZenriNex.XmlInfoSet )tags["RecordViewHtml"] )["CustomStyles"];
			}

			// Query fragment appended by the page to keep mobile mode on generated links.
			tags["ISMOBILE"] = (parameters.IsMobile)?"&m=1":"";

			// Handle pages
			if ( isMore || page > 1 )
			{
				// Paging links are shown only on HTML read-only pages without a custom view. A
				// page value of 0 is treated as page 1.
				if ( format == OutputFormat.Html && !isnew && !doedit && !thisViewIsCustomized )
				{
					///////////////////
					// DISPLAY PAGES //
					///////////////////

					if ( page == 0 ) page = 1;

					// Each link is the current URL with its page parameter replaced; the two out
					// values from the icon lookups are not used.
					string link_next_page_url = ReplaceQueryParam ( origUrl, "page", ( page + 1 ).ToString () );
					string link_prev_page_url = ReplaceQueryParam ( origUrl, "page", ( page - 1 ).ToString () );
					string link_first_page_url = ReplaceQueryParam ( origUrl, "page", ( 1 ).ToString () );

					int a, b;

					string style_for_next_page_td = "<td style='text-align: right; font-size: 0.9em'>";
					string next_page_sect = style_for_next_page_td + CreateLink ( link_next_page_url, ConstantList.NextPageLabel.ToString () + "</td>" +
						style_for_next_page_td + GetIconRef ( "00030038", out a, out b, "FFFFFF" ) + "</td>" );
					string prev_page_sect = style_for_next_page_td + GetIconRef ( "00030046", out a, out b, "FFFFFF" ) + "</td>" +
						style_for_next_page_td + CreateLink ( link_prev_page_url, ConstantList.PrevPageLabel.ToString () ) + "</td>";
					string first_page_sect = style_for_next_page_td + GetIconRef ( "00030048", out a, out b, "FFFFFF" ) + "</td>" +
						style_for_next_page_td + CreateLink ( link_first_page_url, ConstantList.FirstPageLabel.ToString () ) + "</td>";

					// For example, on page 3 with no more rows, next is hidden while previous
					// (page 2) and first (page 1) are shown. On page 1 with more rows, only next
					// (page 2) is shown.
					if ( !isMore && page > 1 )
						next_page_sect = "";

					if ( page == 1 ) prev_page_sect = "";
					if ( page == 1 ) first_page_sect = "";

					tags["NextPageCommand"] = next_page_sect;
					tags["PrevPageCommand"] = prev_page_sect;
					tags["FirstPageCommand"] = first_page_sect;


					tags["NextPageLink"] = link_next_page_url;
					tags["PrevPageLink"] = link_prev_page_url;
					tags["FirstPageLink"] = link_first_page_url;

					tags["HasNextPageLink"] = ( next_page_sect != "" );
					tags["HasPrevPageLink"] = ( prev_page_sect != "" );
					tags["HasFirstPageLink"] = ( first_page_sect != "" );

					tags["HasPages"] = true;

				}
			}


			// Actions menu execute
			if ( !modifying )
			{
				// Offered until the request already carries showadv. The clone keeps the flag out
				// of this page's own parameters.
				if ( result.MainResult.HasAdvanced && parameters.GetField ( "showadv" ) == null )
				{
					// show the advanced query
					ZenriNex.XmlInfoSet ShowAdvMenu = new ZenriNex.XmlInfoSet ();
					DbfRequestParams reqPlus = parameters.Clone ();
					reqPlus.Set ( "showadv", "yes" );

					ShowAdvMenu["URL"] = reqPlus.ToUrl ();
					tags["HasAdvanced"] = ShowAdvMenu;
				}

				// When the caller asked for this view only, the selection menu is titled with the
				// URL of the parent path: the last path step is removed before the URL is built.
				string currentTitle = origUrl;
				if ( thisviewOnly )
				{
					// select title / location stuff is one level up from here
					ZenriNex.CPathExpression p = ZenriNex.CPathExpression.Compile ( xpath2 );
					p.RemoveLastPathItem ();
					currentTitle = CreateURLForXPath ( p.ToString (), true, parameters ).ToUrl ();
				}

				// get either the action from the field or the standard context actions
				tags["SelectionActions"] = ( GenerateActionsMenu ( tags, sess, config.Name, focus, true, currentTitle, result, parameters, false, true /*for included lists - para on datalist view*/, false ) );

				// HasSelectionActions is set only when the menu exists, and it is true only when
				// the menu has a non-empty ActionsList.
				if ( tags["SelectionActions"] != null )
					tags["HasSelectionActions"] =
						( ( ( ZenriNex.XmlInfoSet ) tags["SelectionActions"] )[ "ActionsList" ] != null &&
						( ( ZenriNex.XmlSequence ) ( ( ZenriNex.XmlInfoSet ) tags["SelectionActions"] )[ "ActionsList" ] ).Count > 0 );
			}

			// Reports are always generated; HasReports hides them in modifying mode, which already
			// covers new and find.
			bool hasSomethingToReport = true;
			tags["Reports"] = (GenerateReportsMenu ( sess, config.Name,
				focus, null, true, origUrl, result, out hasSomethingToReport, parameters, false, true, true ));

			if ( modifying || isnew || isfind )
				tags["HasReports"] = false;
			else
				tags["HasReports"] = true;

			// Help is flagged when the project configuration has help; the global help block is
			// generated from the same value.
			tags["HasHelp"] = ( ( Workspace.ProjectConfig )this.host.VersionInfo ).AppHelp != null;

			tags["GlobalHelp"] = ( GenerateGlobalHelp ( ( ( Workspace.ProjectConfig )this.host.VersionInfo ).AppHelp, parameters ) );

			if ( !modifying )
			{
				tags["Actions"] = ( GenerateActionsMenu ( tags, sess, config.Name, focus, true, origUrl, result, parameters, false, false, false ) );
			}

			// HasActions needs both an Actions entry, which only read mode adds, and a read-only
			// request.
			tags["HasActions"] = ( ( tags.Contains ( "Actions" ) ) && ( ( !modifying ) && ( !isnew ) && ( !isfind ) ) );

			if ( hasSomethingToReport || tags.Contains("Actions") || config!=null )
				tags["HasActionsOrReports"] = true;
			else
				tags["HasActionsOrReports"] = false;

			tags["AutoExpands"] = autoViewTitles;
			bool HasAutoExpands = ( autoViewTitles != null && autoViewTitles.Count > 0 );

			bool HasAutoExpandsHeader = true;

			// Forms always show fields. Read views show them when the header produced columns;
			// otherwise they are hidden only when the caller asked for this view alone.
			if ( modifying )
			{
				tags["HasFields"] = true;
			}
			else
			{
				if ( ( ( ZenriNex.XmlInfoSet )list["Columns"] ).Count > 0 )
					tags["HasFields"] = true;
				else
				{
					// Hide fields if there is no reason to show them
					if ( thisviewOnly )
					{
						tags["HasFields"] = false;
					}
					else
					{
						tags["HasFields"] = true; //*this is actually hasFieldsHeader, we don't know about the body
					}
				}
			}

			// The auto-expand header is hidden only when the single auto-expand is named "Model".
			if ( autoViewTitles != null && autoViewTitles.Count == 1 && ( ( ZenriNex.XmlInfoSet )autoViewTitles[ 0 ] ).GetChildData ( "Name" ).ToString () == "Model" )
				HasAutoExpandsHeader = false;

			tags["HasAutoExpands"] = HasAutoExpands;
			tags["HasAutoExpandsHeader"] = HasAutoExpandsHeader;

			// Recursion happens only when a row both listed auto-expands and marked one as
			// selected.
			if ( HasAutoExpands )
			{
				// recurse into the selected autoexpand now
				if( autoViewSelected != null )
				{
					string autoLink = autoViewSelected["ViewLink"] as string;
					string autoOld = autoViewSelected["Name"] as string;

					// The child request uses the selected view's link. Its From URL points back to
					// this xpath with Axview naming the selected auto-expand, so the child view
					// knows its origin.
					DbfRequestParams autoParams = new DbfRequestParams ( autoLink );

					DbfRequestParams autoFrom = CreateURLForXPath ( xpath2, true, parameters );

					autoFrom.Set ( DbfRequestParams.Field.Axview, autoOld );

					autoParams.Set ( DbfRequestParams.Field.From, autoFrom.ToUrl () );

					bool wantsLinks = false;
					string cc = null;
					// The nested call starts on page 0 with fresh tags. It disables its own
					// auto-expand processing, marks itself as an auto-expand pass and uses a
					// separate redirect variable.
					ZenriNex.XmlInfoSet autoListDetails = GenerateViewOutput ( autoLink, sess, config,
						autoParams.GetField ( DbfRequestParams.Field.Focus ), WebPath.ParseAbsPath ( autoParams.GetField ( DbfRequestParams.Field.Focus ) ),
						false, null, false /*isnew*/, false /*isfind*/, 0, OutputFormat.Html, new ZenriNex.XmlInfoSet (),
						autoParams, wantsLinks, origUrl, additionalHeaders, ref cc,
						true );

					// Returns null when this page's own message handling set a redirect.
					if ( !string.IsNullOrEmpty(redirectURL) )
					{
						return null;
					}

					tags["SelAutoExpand"] = autoListDetails;

					// just copy the array from the other one as live updates evaluation code
					// polls the display values
					if ( autoListDetails.Contains ( "LiveUpdates" ) )
					{
						ZenriNex.XmlSequence luInfo = tags["LiveUpdates"] as ZenriNex.XmlSequence;
						if ( luInfo == null )
						{
							luInfo = new ZenriNex.XmlSequence ();
							tags.Add ( "LiveUpdates", luInfo );
						}
						luInfo.AddRange ( autoListDetails["LiveUpdates"] as ZenriNex.XmlSequence );
					}

					// add custom script source and custom styles to overall parent page
					ZenriNex.XmlInfoSet rvh = tags["RecordViewHtml"] as ZenriNex.XmlInfoSet;
					// When this page has no record view tag set, a new one is made; it is stored
					// only if the child has a record view.
					if ( rvh == null ) rvh = new ZenriNex.XmlInfoSet ();

					ZenriNex.XmlInfoSet rvhAutoList = autoListDetails["RecordViewHtml"] as ZenriNex.XmlInfoSet;
					if ( rvhAutoList != null )
					{
						// Script and CSS sources are merged with this page's first and the child's
						// after. The on-load script is concatenated the same way, and a missing
						// value adds nothing.
						ZenriNex.XmlSequence csc = new ZenriNex.XmlSequence ();
						if ( rvh["CustomScriptSource"] != null )
						{
							csc.AddRange ( rvh["CustomScriptSource"] as System.Collections.ICollection );
						}
						if ( rvhAutoList["CustomScriptSource"] != null )
						{
							csc.AddRange ( rvhAutoList["CustomScriptSource"] as System.Collections.ICollection );
						}

						rvh["CustomScriptSource"] = csc;

						ZenriNex.XmlSequence cssc = new ZenriNex.XmlSequence ();
						if ( rvh["CustomCSSSource"] != null )
						{
							cssc.AddRange ( rvh["CustomCSSSource"] as System.Collections.ICollection );
						}
						if ( rvhAutoList["CustomCSSSource"] != null )
						{
							cssc.AddRange ( rvhAutoList["CustomCSSSource"] as System.Collections.ICollection );
						}

						rvh["CustomCSSSource"] = cssc;
						rvh["CustomViewOnLoad"] = ( string )rvh["CustomViewOnLoad"] + ( string )rvhAutoList["CustomViewOnLoad"];

						tags["RecordViewHtml"] = rvh;
					}
				}
			}

			// The same tags instance the caller passed in, now filled.
			return tags;
		}		
	}
}
