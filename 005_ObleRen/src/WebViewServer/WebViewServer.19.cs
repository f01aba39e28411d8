/*
 * Builds the data request and HTML behind dropdown fields, renders custom field editors and
 * hierarchy menus, and keeps the table of per-client page sessions. GenerateDataFromDropdown
 * either runs a field's link script and renders a returned list straight to HTML, or resolves the
 * field's foreign link to a list path and rebuilds the request parameters to query that path with
 * the dropdown template. GetSession and CheckSingleSessionPerUser share the Sessions table under a
 * lock and mirror sessions into an optional persistence manager. The rest exposes the data and
 * system logs, applies user settings and a keep-alive timer, and loads branding and logging config
 * after initialization.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security;
using System.Threading;
using AppSharp.TextProcessing;
using AppSharp.XAML;
using Radeo;
using Radeo.Utilities;
using static Radeo.Utilities.UserManager;
using ZenriNex;
using ObleRen;
using ControlLib;

namespace WebViewServer
{
	public partial class WebViewServer : System.Windows.Forms.UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
	{
		/// <summary>
		/// Most ref parameters act as outputs: parameters is replaced by a fresh request for the
		/// list, src may become a new session on the default store, foreignPath and foreignType
		/// receive the resolved link, and forceHtmlOutput is set only when a link script returns a
		/// list directly. The return value is the global permissioning flag as it was before this
		/// call, because FLSuppressSecurity switches that flag off.
		/// </summary>
		public bool GenerateDataFromDropdown(WebPageInstance ins, WebPageInstance.ViewConfig view, string xpath, ref DbfRequestParams parameters, Schema.ElementField field, string origFieldID, ref QuerySource src, Dictionary<string, IDataSourceNode> parentRows, string filterVal, string originalURI, IDataSourceNode mainNode, ref CPathExpression foreignPath, ref Schema.ComplexType foreignType, ref string forceHtmlOutput)
		{
			Schema sourceSchema = null;
			string sourceSchemaName = null;
			((ISchemaSource)src.Owner).GetQueryResultSchema(out sourceSchema, out sourceSchemaName);
			// The link schema starts as the current source's schema and switches to the default
			// store's schema only when their URIs differ.
			Schema linkSchema = sourceSchema;
			string linkSchemaName = sourceSchemaName;
			Schema defaultSchema = null;
			if ( DefaultDataStore != null )
			{
				IQuerySourceSession defaultSession = (IQuerySourceSession)host.Resolve(GetDefaultDatabase());
				((ISchemaSource)defaultSession).GetQueryResultSchema(out defaultSchema, out linkSchemaName);
				if ( defaultSchema.Uri != sourceSchema.Uri )
				{
					linkSchema = defaultSchema;
				}
			}

			string actionFocus = null;
			// During a pending action, link lookups and scripts use the action's focus instead of
			// xpath; a root focus of "/" gives way to the actioncontext parameter when one was
			// sent.
			if ( view != null && view.IsPendingAction )
			{
				actionFocus = ins.PendingAction.PendingActionFocus;
				if ( actionFocus == "/" && parameters.GetField(DbfRequestParams.Field.Actioncontext) != null )
				{
					actionFocus = parameters.GetField(DbfRequestParams.Field.Actioncontext).ToString();
				}
			}

			string fieldParam = (string)parameters[DbfRequestParams.Field._field];
			if ( fieldParam != null )
			{
				// For a qualified field id, keys carrying its prefix are stripped so the row's
				// values match plain field names. Example: "row.Name" gives LastIndexOf('.') = 3
				// and prefix "ro"; key "row.City" then loses prefix.Length + 2 = 4 characters and
				// becomes "City". Keys without the prefix are copied unchanged.
				if ( fieldParam.Contains(".") || fieldParam.Contains(":") )
				{
					string prefix = fieldParam.Substring(0, fieldParam.LastIndexOf('.') - 1);
					Hashtable lookup = new Hashtable();
					foreach ( DictionaryEntry entry in parameters.Lookup )
					{
						string key = entry.Key.ToString();
						object value = entry.Value;
						if ( key.StartsWith(prefix) )
						{
							key = key.Substring(prefix.Length + 2);
						}
						lookup[key] = value;
					}
					parameters.Lookup = lookup;
				}
			}

			IQuerySourceSession session = (IQuerySourceSession)host.Resolve(GetDefaultDatabase());
			// Script branch: the context is filled from request values that are fields of the
			// parent type, then parent rows fill only keys still null, then the row at the field's
			// local path overwrites both.
			if ( !string.IsNullOrEmpty(field.ForeignLinkDbfScript) )
			{
				XmlInfoSet context = new XmlInfoSet();
				context.Schema = field.Parent != null ? field.Parent.OwnerSchema : null;
				context.SchemaElementName = field.Parent != null ? field.Parent.Name : null;
				Schema.ComplexType parentType = context.Schema.FindElement(context.SchemaElementName);
				foreach ( DictionaryEntry entry in parameters.Lookup )
				{
					if ( parentType.FindField(entry.Key.ToString()) != null && entry.Value != null )
					{
						context[entry.Key.ToString()] = entry.Value.ToString();
					}
				}
				if ( parentRows != null )
				{
					foreach ( IDataSourceNode parentRow in parentRows.Values )
					{
						foreach ( DictionaryEntry entry in ((IDictionaryEnumerable)parentRow).GetDictionaryEnumerable() )
						{
							if ( context[entry.Key.ToString()] == null )
							{
								context[entry.Key.ToString()] = entry.Value;
							}
						}
					}
				}
				string msg = "";
				Hashtable scriptVars = new Hashtable();
				scriptVars.Add("form", mainNode);
				if ( origFieldID.Contains(".") )
				{
					string localPath = origFieldID.Substring(0, origFieldID.LastIndexOf('.'));
					IDataSourceNode localNode = GetLocalPathVal(context, localPath) as IDataSourceNode;
					if ( localNode != null )
					{
						foreach ( DictionaryEntry entry in ((IDictionaryEnumerable)localNode).GetDictionaryEnumerable() )
						{
							context[entry.Key.ToString()] = entry.Value;
						}
					}
				}
				// "return " is prepended so the script's expression value comes back as the
				// result; it runs against the default session at the action focus or xpath, with
				// the main node exposed as "form".
				ActionReturn scriptResult = ((ObleRen.Workspace)host).RunScript(this, "return " + field.ForeignLinkDbfScript, session, actionFocus == null ? xpath : actionFocus, context, false, new string[0], ref msg, "Dropdown Script", scriptVars);
				// A script that yields a sequence of nodes is rendered at once as the dropdown
				// HTML, and the method returns here, before the list path is built, src is
				// replaced or parameters are rebuilt.
				if ( scriptResult.UnTypedData is IDataSourceSequence )
				{
					WebPageInstance.ViewConfig dropdownView = GetView(ins, view.Name);
					XmlInfoSet output = GenerateDropdownOutputForList(scriptResult.UnTypedData as IDataSourceSequence);
					parameters.Set(DbfRequestParams.Field.Template, "dropdown");
					output["_field"] = origFieldID;
					forceHtmlOutput = GenerateOutput("Dropdown", ins, view.Name, dropdownView, null, output, originalURI, false, OutputFormat.Html, parameters, "", false);
					bool listPermissioning = Radeo.Utilities.Utility.ActionSender.PermissioningEnabled;
					if ( field.FLSuppressSecurity )
					{
						Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = false;
					}
					return listPermissioning;
				}

				IQuerySourceSession linkSession = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
				Schema linkResultSchema;
				string linkResultName = "";
				((ISchemaSource)linkSession).GetQueryResultSchema(out linkResultSchema, out linkResultName);
				// Any other script result is taken as a path expression, and its type is looked up
				// in the default store's schema.
				foreignPath = scriptResult.UnTypedData as CPathExpression;
				foreignType = foreignPath.GetCType(linkResultSchema);
			}
			else
			{
				// Without a script, a link field path from the field's request value is validated
				// first; one that fails to compile or resolves to no type in the default schema is
				// passed on as null instead of raising an error here.
				string linkFieldPath = Schema.GetForeignLinkFieldPath(parameters.GetField(origFieldID));
				IQuerySourceSession linkSession = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
				if ( !string.IsNullOrEmpty(linkFieldPath) )
				{
					try
					{
						Schema linkResultSchema;
						string linkResultName = "";
						((ISchemaSource)linkSession).GetQueryResultSchema(out linkResultSchema, out linkResultName);
						CPathExpression linkPath = CPathExpression.Compile(linkFieldPath);
						if ( linkPath.GetCType(linkResultSchema) == null )
						{
							linkFieldPath = null;
						}
					}
					catch ( Exception )
					{
						linkFieldPath = null;
					}
				}
				field.GetForeignLinkTable(host, linkSession, xpath, parameters.Lookup, parentRows, null, out foreignPath, out foreignType, linkSchema, linkSchemaName, actionFocus, true, linkFieldPath);
				// An unresolved foreign type is traced with the field and path and then reported
				// as an exception.
				if ( foreignType == null )
				{
					host.DebugTrace("ViewServer", "Bad foreign link: " + field.ForeignLink + " for field " + field.Name + " at path " + xpath);
					throw new ApplicationException("The foreign link information for this field is not valid");
				}
			}

			// When a default store is configured and the foreign type is missing or belongs to the
			// default schema, the list is queried through a new session on that store.
			if ( defaultSchema != null )
			{
				if ( foreignType == null || foreignType.OwnerSchema.Uri == defaultSchema.Uri )
				{
					src = session.StartSession();
				}
			}

			// The clone keeps the foreignPath output intact while the list path is trimmed; a path
			// that is just the root is rejected.
			CPathExpression listPath = foreignPath.Clone();
			if ( listPath.ToString() == "/" )
			{
				throw new ApplicationException("The foreign link could not be resolved");
			}
			// Only non-ID predicates stay on the last step; with the ID predicates gone the query
			// returns the list of candidates instead of one record.
			listPath.GetLastPathItem().LeaveOnlyNonIDPredicates();
			try
			{
				// Failures while adding keys are ignored and the path is used as it stands.
				listPath.EnsurePathHasKeys(host, session, true, false);
			}
			catch ( Exception )
			{
			}

			// The incoming parameters, including any rewritten lookup, are discarded; the request
			// is built fresh from the list path.
			parameters = new DbfRequestParams(new Hashtable());
			parameters = CreateURLForXPath(listPath.ToString(), true, parameters);
			// Typed text becomes a prefix match on the type's display expression, e.g. "Sm"
			// becomes like "Sm*"; each predicate left on the last step is added as a filter with
			// its own comparator and value.
			if ( filterVal != null )
			{
				XmlInfoSet filter = new XmlInfoSet();
				FilterValue displayFilter = new FilterValue();
				displayFilter.Operator = "like";
				displayFilter.Value = filterVal + "*";
				filter.InternalSet(foreignType.DisplayExpression, displayFilter);
				if ( listPath.GetLastPathItem().GetPredicate() != null && listPath.GetLastPathItem().GetPredicate().GetItems() != null )
				{
					foreach ( CPathPredicateItem item in listPath.GetLastPathItem().GetPredicate().GetItems() )
					{
						FilterValue predicateFilter = new FilterValue();
						predicateFilter.Operator = item.Comparator;
						predicateFilter.Value = item.RHS;
						filter.InternalSet(item.LHS, predicateFilter);
					}
				}
				parameters.Set(DbfRequestParams.Field.FilterData, GenerateFilterData(filter));
			}
			parameters.Set(DbfRequestParams.Field.Template, "dropdown");
			if ( field.FLSuppressDrilldowns )
			{
				parameters.Set(DbfRequestParams.Field.Hideexpand, "yes");
			}
			if ( field.FLTitleOverride != null && field.FLTitleOverride != "" )
			{
				parameters.Set("ddtitle", field.FLTitleOverride);
			}
			// Set after the drilldown option, so "nosel" wins when both FLSuppressDrilldowns and
			// FLOnlyLeaf are set.
			if ( field.FLOnlyLeaf )
			{
				parameters.Set(DbfRequestParams.Field.Hideexpand, "nosel");
			}
			bool permissioning = Radeo.Utilities.Utility.ActionSender.PermissioningEnabled;
			if ( field.FLSuppressSecurity )
			{
				Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = false;
			}
			return permissioning;
		}

		/// <summary>
		/// Builds the structure handed to GenerateOutput for a script-supplied list: DataList holds
		/// an empty UpLink and Records, whose AllValues has one row per node numbered from 0, each
		/// selectable with no children or preview, and all paging fields empty or false.
		/// </summary>
		private XmlInfoSet GenerateDropdownOutputForList(IDataSourceSequence seq)
		{
			XmlInfoSet result = new XmlInfoSet();
			XmlInfoSet dataList = new XmlInfoSet();
			result["DataList"] = dataList;
			dataList["UpLink"] = "";
			XmlSequence allValues = new XmlSequence();
			XmlInfoSet records = new XmlInfoSet();
			dataList["Records"] = records;
			records["AllValues"] = allValues;
			int rowIndex = 0;
			foreach ( IDataSourceNode node in seq )
			{
				XmlInfoSet row = new XmlInfoSet();
				row["RowIndex"] = rowIndex++;
				row["HasPreview"] = false;
				row["Link"] = "dataview.aspx";
				XmlInfoSet expansion = new XmlInfoSet();
				expansion["HasChildren"] = false;
				row["Expansion"] = expansion;
				row["CanSel"] = true;
				row["Title"] = XmlInfoSet.GetTitle(node);
				row["RowPath"] = TextMerger.URISafe(((IDataSource)node).Path);
				row["PreviewText"] = "";
				allValues.Add(row);
			}
			records["HasPages"] = false;
			records["FirstPageLink"] = "";
			records["NextPageLink"] = "";
			records["PrevPageLink"] = "";
			records["HasPrevPageLink"] = "";
			records["HasNextPageLink"] = "";
			return result;
		}

		/// <summary>
		/// Searches the project's custom field viewers for an enabled one named by the field's
		/// editor class and asks its HTMLStandard provider for editor markup. The break leaves only
		/// the platform loop, so a later matching viewer overwrites an earlier result. The field is
		/// passed as editable unless it is ReadOnly or Calculated. Any error is rethrown with the
		/// field name; no match yields an inline error div instead of an exception.
		/// </summary>
		private string GetEditorHtml(Schema.ElementField field, string origFieldID, object currValue, string rowPrefix)
		{
			string html = null;
			try
			{
				foreach ( ObleRen.Workspace.ProjectConfig.CustomFieldViewerConfig viewer in ((ObleRen.Workspace.ProjectConfig)host.VersionInfo).CustomFieldViewers )
				{
					if ( viewer.Enabled && viewer.Name == field.FieldEditorClass )
					{
						foreach ( ObleRen.Workspace.ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig platform in viewer.Platforms )
						{
							if ( platform.Platform == ObleRen.Workspace.PlatformTypes.HTMLStandard )
							{
								platform.Provider.Init(host);
								html = platform.Provider.GetTextForEditor(rowPrefix, origFieldID, currValue, field.FormatString, field.SpecialField != Schema.ElementField.SpecialFieldOptions.ReadOnly && !(field.SpecialField == Schema.ElementField.SpecialFieldOptions.Calculated));
								break;
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				throw new ApplicationException("Unable to load the field viewer/editor for this field: " + field.Name + ": " + ex.Message, ex);
			}
			if ( html == null )
			{
				html = "<div>ERROR: Viewer/editor missing for " + field.Name + "</div>";
			}
			return html;
		}

		/// <summary>
		/// Adds one menu item per node, then recurses into the node's subTypeField children with
		/// indent + 1 and the path extended by that field. The path is cloned once per call so the
		/// caller's copy stays unchanged, and within the loop each node clears the last step's
		/// predicates before adding its own primary-key predicate, so items never accumulate
		/// earlier nodes' keys.
		/// </summary>
		private void CreateHtmlHierarchyDropdownOutput(string fieldID, int indent, List<MenuItem> menuItems, CPathExpression foreignPath, IDataSourceSequence list, string subTypeField)
		{
			foreignPath = foreignPath.Clone();
			foreach ( IDataSourceNode node in list )
			{
				string title = XmlInfoSet.GetTitle(node);
				string keyField = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName).PrimaryKey.Field1;
				foreignPath.GetLastPathItem().ClearPredicates();
				foreignPath.AppendPredicate(keyField, "=", ((IDataSource)node).GetChildData(keyField), false);
				string itemPath = foreignPath.ToString(true);
				MenuItem item = new MenuItem();
				item.Name = title;
				// The id and title go through SafeForJS and the path through URISafe because all
				// three are placed inside single-quoted arguments of the SelItem call.
				item.OnClick = "SelItem('" + SafeForJS(fieldID) + "', '" + SafeForJS(title) + "','" + TextMerger.URISafe(itemPath) + "');";
				item.Indent = indent;
				menuItems.Add(item);
				if ( subTypeField != null && ((IDataSource)node).GetChildData(subTypeField) != null )
				{
					CPathExpression subPath = foreignPath.Clone();
					subPath.AddPath(subTypeField);
					CreateHtmlHierarchyDropdownOutput(fieldID, indent + 1, menuItems, subPath, ((IDataSource)node).GetChildData(subTypeField) as IDataSourceSequence, subTypeField);
				}
			}
		}

		private string SafeForJS(string title)
		{
			if ( title != null )
			{
				StringBuilder sb = new StringBuilder(title.Length);
				foreach ( char c in title )
				{
					switch ( c )
					{
						case '\\':
							sb.Append("\\\\");
							break;
						case '\'':
							sb.Append("\\u0027");
							break;
						case '"':
							sb.Append("\\u0022");
							break;
						case '<':
							sb.Append("\\u003c");
							break;
						case '>':
							sb.Append("\\u003e");
							break;
						case '&':
							sb.Append("\\u0026");
							break;
						case '\r':
							sb.Append("\\r");
							break;
						case '\n':
							sb.Append("\\n");
							break;
						default:
							if ( c < 0x20 || c == '\u2028' || c == '\u2029' )
							{
								sb.Append("\\u").Append(((int)c).ToString("x4"));
							}
							else
							{
								sb.Append(c);
							}
							break;
					}
				}
				return sb.ToString();
			}
			return "";
		}

		public int GetSessionCount()
		{
			return Sessions.Count;
		}

		/// <summary>
		/// An unknown id is ignored; a known instance is closed before it leaves the table.
		/// </summary>
		public void CloseSession(object sessID)
		{
			if ( Sessions.Contains(sessID) )
			{
				WebPageInstance instance = (WebPageInstance)Sessions[sessID];
				instance.Close();
				Sessions.Remove(sessID);
			}
		}

		/// <summary>
		/// Returns the existing instance for sessID or creates, registers and returns a new one;
		/// returns null for a null id or when any step throws, after tracing the error. The expiry
		/// sweep runs before the null check, so even id-less calls can trigger it.
		/// </summary>
		public object GetSession(string ipAddr, string sessID)
		{
			try
			{
				bool singleSessionPerUser = false;
				if ( host != null && host.VersionInfo != null )
				{
					singleSessionPerUser = (host.VersionInfo as ObleRen.Workspace.ProjectConfig).SingleSessionPerUser;
				}
				WebPageInstance instance = null;
				lock (Sessions)
				{
					// The persistence manager is resolved lazily, once, while the lock is held.
					if ( sessionManagerObj == null && SessionManager != null )
					{
						sessionManagerObj = (ICeliumSessionPersistenceManager)host.Resolve(SessionManager);
					}
					ArrayList expired = null;
					// At most once a minute every session is cleaned up and those idle for over 40
					// minutes are closed and removed. They are collected first because removing
					// entries while enumerating Values would throw.
					if ( DateTime.Now - LastSessionExpiryCheck > TimeSpan.FromMinutes(1) )
					{
						LastSessionExpiryCheck = DateTime.Now;
						foreach ( WebPageInstance page in Sessions.Values )
						{
							page.CleanUp();
							if ( DateTime.Now - page.LastHeard > TimeSpan.FromMinutes(40) )
							{
								if ( expired == null )
								{
									expired = new ArrayList();
								}
								expired.Add(page);
							}
						}
						if ( expired != null )
						{
							foreach ( WebPageInstance page in expired )
							{
								page.Close();
								Sessions.Remove(page.SessID);
							}
						}
					}
					if ( sessID == null )
					{
						return null;
					}
					if ( Sessions.Contains(sessID) )
					{
						instance = (WebPageInstance)Sessions[sessID];
					}
				}

				if ( instance != null )
				{
					instance.LastHeard = DateTime.Now;
					// The persistence manager is touched at most every 20 minutes, or sooner when
					// the configured timeout is minutes only and under 20. Example: 0 days, 0
					// hours, 10 minutes gives every 10 minutes; 0 days, 1 hour gives every 20. If
					// the manager holds no login for this id, the session is recreated there and
					// the instance's login written back.
					if ( DateTime.Now - instance.LastTouchedSessMgr > TimeSpan.FromMinutes(SessionTimeOutDays == 0 && SessionTimeOutHours == 0 && SessionTimeOutMinutes < 20 ? SessionTimeOutMinutes : 20) && sessionManagerObj != null )
					{
						string storedUser = null;
						string storedPassword = null;
						string storedCulture = null;
						sessionManagerObj.GetLogin(sessID, out storedUser, out storedPassword, out storedCulture);
						if ( storedUser == null )
						{
							sessionManagerObj.NewSession(sessID, SessionTimeOutDays, SessionTimeOutHours, SessionTimeOutMinutes);
							sessionManagerObj.SetLogin(sessID, instance.UserName, instance.Password, instance.CurrentCulture == null ? Thread.CurrentThread.CurrentCulture.Name : instance.CurrentCulture.Name);
						}
						else
						{
							sessionManagerObj.TouchSession(sessID);
						}
						instance.LastTouchedSessMgr = DateTime.Now;
					}
					return instance;
				}

				WebPageInstance newInstance = new WebPageInstance();
				newInstance.Views = Template.Views;
				newInstance.SessID = sessID;
				// 30 random bytes encode to a 40-character Base64 token with no padding.
				RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
				byte[] token = new byte[30];
				rng.GetBytes(token);
				newInstance.SessCSRFTok = Convert.ToBase64String(token);
				// A persisted login for this id is replayed through AuthenticateUser so a known
				// session survives re-creation of the instance.
				if ( sessionManagerObj != null )
				{
					sessionManagerObj.NewSession(sessID, SessionTimeOutDays, SessionTimeOutHours, SessionTimeOutMinutes);
					string userName = null;
					string password = null;
					string culture = null;
					sessionManagerObj.GetLogin(sessID, out userName, out password, out culture);
					if ( !string.IsNullOrEmpty(userName) )
					{
						User user;
						bool authenticated;
						string message = "";
						AuthenticateUser(newInstance, password, userName, out user, out authenticated, out message, lastRequestedURL, true, false);
						if ( authenticated )
						{
							newInstance.Authenticated = true;
							newInstance.User = user;
							if ( singleSessionPerUser )
							{
								// Runs before newInstance is put in the table, so only the user's
								// older sessions are closed.
								CheckSingleSessionPerUser(userName);
							}
						}
						else
						{
							newInstance.Authenticated = false;
						}
					}
				}
				newInstance.OnLoadComplete(host);
				lock (Sessions)
				{
					Sessions[sessID] = newInstance;
				}
				newInstance.LastHeard = DateTime.Now;
				return newInstance;
			}
			catch ( Exception ex )
			{
				host.DebugTrace("Sessions", "Unable to read session information: " + ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Closes and removes every session whose user name matches and clears each one's persisted
		/// login with an empty user name. Matches are collected first so the table is not changed
		/// during enumeration; nothing happens without a persistence manager.
		/// </summary>
		private void CheckSingleSessionPerUser(string un)
		{
			ArrayList toClose = null;
			if ( sessionManagerObj == null )
			{
				return;
			}
			lock (Sessions)
			{
				foreach ( WebPageInstance page in Sessions.Values )
				{
					if ( page.UserName == un )
					{
						if ( toClose == null )
						{
							toClose = new ArrayList();
						}
						toClose.Add(page);
					}
				}
				if ( toClose != null )
				{
					foreach ( WebPageInstance page in toClose )
					{
						page.Close();
						Sessions.Remove(page.SessID);
						sessionManagerObj.SetLogin(page.SessID, "", null, null);
					}
				}
			}
		}

		public void DataOut(string data)
		{
			// The text box is written only when not running in server mode.
			if ( !Platform.Instance.RunningInServer )
			{
				dataTextBox.AppendText(data);
			}
		}

		/// <summary>
		/// The text box update goes through SafeInvokeHelper by method name; the entry is added to
		/// DataLog either way.
		/// </summary>
		public void Data(string data)
		{
			SafeInvokeHelper.Invoke(this, false, "DataOut", new object[] { data });
			DataLog.Add(data);
		}

		List<string> IWebServerHost.DataLog
		{
			get { return DataLog; }
		}

		/// <summary>
		/// Produces HTML lines: a header with the app name and version plus the runtime's file
		/// version, or a placeholder if that lookup fails, then one line per trace entry.
		/// </summary>
		List<string> IWebServerHost.SystemLog
		{
			get
			{
				List<string> log = new List<string>();
				int entryIndex = 0;
				string runtimeVersion = "(? - can't find OfficeSuite)";
				try
				{
					FileVersionInfo info = FileVersionInfo.GetVersionInfo(host.GetExecutableFileName("OfficeSuite"));
					if ( info != null )
					{
						runtimeVersion = info.FileVersion;
					}
				}
				catch
				{
				}
				log.Add("System Log - " + host.VersionInfo.AppName + " v" + host.VersionInfo.AppVersion + ", WorkflowFirst runtime: v" + runtimeVersion + "<br><br>");
				foreach ( string entry in host.DebugTraceLog )
				{
					entryIndex++;
					// Each entry is split at its first ":\r"; the + 2 skips the colon and carriage
					// return.
					string heading = entry.Substring(0, entry.IndexOf(":\r"));
					string detail = entry.Substring(entry.IndexOf(":\r") + 2);
					string more = "";
					// Details over 128 characters are cut: a 200-character detail shows 128 and
					// hides 72 in a div toggled by the "..." span, with the entry's running index
					// as the element id.
					if ( detail.Length > 128 )
					{
						more = detail.Substring(128);
						detail = detail.Substring(0, 128);
					}
					log.Add("<b>" + heading.Replace("<", "&lt;").Replace(">", "&gt;") + "</b>" + detail.Replace("<", "&lt;").Replace(">", "&gt;")
						+ (more == "" ? "" : "<span style='cursor: pointer' onclick='javascript:document.getElementById(\"" + entryIndex.ToString() + "\").style.display=\"inline\";'>...</span><div style=\"color: maroon; display: none; \" id=\"" + entryIndex.ToString() + "\">" + more.Replace("<", "[").Replace("\r\n", "<BR>") + "<span style='cursor: pointer' onclick='javascript:document.getElementById(\"" + entryIndex.ToString() + "\").style.display=\"none\";'> [hide]</span></div>"));
				}
				return log;
			}
		}

		/// <summary>
		/// The home page file always comes first, followed by the error and login files and the
		/// support files, skipping any null names.
		/// </summary>
		public string[] DependentModules
		{
			get
			{
				ArrayList modules = new ArrayList();
				modules.Add(HomePageFile);
				if ( ErrorFile != null )
				{
					modules.Add(ErrorFile);
				}
				if ( LoginFile != null )
				{
					modules.Add(LoginFile);
				}
				if ( SupportFiles != null )
				{
					foreach ( DependentFile file in SupportFiles )
					{
						if ( file.Filename != null )
						{
							modules.Add(file.Filename);
						}
					}
				}
				return (string[])modules.ToArray(typeof(string));
			}
		}

		/// <summary>
		/// Requests the configured keep-alive address and reads the whole response, discarding it;
		/// any failure is swallowed so the timer callback never throws.
		/// </summary>
		private void KeepAlive(object sender, EventArgs args)
		{
			try
			{
				WebRequest request = WebRequest.Create(userSettings.KeepAlive.Host);
				WebResponse response = request.GetResponse();
				StreamReader reader = new StreamReader(response.GetResponseStream());
				reader.ReadToEnd();
				reader.Close();
				response.Close();
			}
			catch ( Exception )
			{
			}
		}

		object ISupportsUserSettings.UserSettings
		{
			get { return userSettings; }
			// A null value is replaced by default settings. When keep-alive is enabled a timer is
			// set up with FreqMinutes * 60, e.g. 5 becomes 300.
			set
			{
				userSettings = (WebViewServerUserSettings)value;
				if ( userSettings == null )
				{
					userSettings = new WebViewServerUserSettings();
				}
				if ( userSettings.KeepAlive.Enabled )
				{
					host.SetUpTimer(userSettings.KeepAlive.FreqMinutes * 60, new EventHandler(KeepAlive));
				}
			}
		}

		Type ISupportsUserSettings.UserSettingsType
		{
			get { return typeof(WebViewServerUserSettings); }
		}

		private void AvailableCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			Available = AvailableCheckbox.Checked;
		}

		private void clearCacheButton_Click(object sender, EventArgs e)
		{
		}

		public string WorksheetPath
		{
			set { objectPath = value; }
		}

		/// <summary>
		/// Branding is loaded before logging, so an error in branding.cfg throws before logging.cfg
		/// is read.
		/// </summary>
		public void InitializationComplete()
		{
			if ( AutoStartServer )
			{
				StartServer();
			}
			LoadWhiteLabelOverrides();
			LoadLoggingConfig();
		}

		/// <summary>
		/// Either part may never have been created, hence the null checks.
		/// </summary>
		void ICeliumCloseNotification.Close(bool forceClose)
		{
			if ( server != null )
			{
				server.Close();
			}
			if ( searchEngine != null )
			{
				searchEngine.Close();
			}
		}

		internal static string GenerateEditForm(IQueryEngineHost host, CPathExpression path, string returnUrl)
		{
			return GenerateEditForm(host, path, returnUrl, null, false);
		}

		/// <summary>
		/// Compiles branding.cfg from the app folder into a BrandOverrides object, with the types
		/// of the two listed modules available, and applies it to the project config.
		/// AllowSelfUpgrade can only be switched off here, never on.
		/// </summary>
		private void LoadWhiteLabelOverrides()
		{
			string appPath = host.GetAppPath();
			string configFile = Path.Combine(appPath, "branding.cfg");
			if ( File.Exists(configFile) )
			{
				try
				{
					Compiler compiler = new Compiler();
					object holder = new BrandOverridesHolder();
					Compiler.Tag tag = compiler.Instantiate(configFile, new Module[] { typeof(AccessFlags).Module, typeof(WebViewServer).Module }, holder, new string[0]);
					BrandOverrides overrides = (BrandOverrides)tag.Object;
					ObleRen.Workspace.ProjectConfig config = ((ObleRen.Workspace)host).ProjConfig;
					if ( !overrides.AllowSelfUpgrade )
					{
						config.AllowSelfUpgrade = false;
					}
					if ( overrides.AppTitle != null )
					{
						config.Description = overrides.AppTitle;
					}
					if ( overrides.AlternateUpgradeLink != null )
					{
						config.AlternateUpgradeLink = overrides.AlternateUpgradeLink;
					}
					if ( overrides.AppLinks != null )
					{
						config.AppLinks = overrides.AppLinks;
					}
					// Hiding the default bookmarks empties the list, but explicit Bookmarks given
					// in the file replace it afterwards.
					if ( !overrides.ShowDefaultBookmarks )
					{
						config.AppBookmarks = new BookmarkEntry[0];
					}
					if ( overrides.Bookmarks != null )
					{
						config.AppBookmarks = overrides.Bookmarks;
					}
					if ( overrides.Copyright != null )
					{
						config.Copyright = config.Copyright + "&nbsp;&nbsp;" + overrides.Copyright;
					}
					if ( overrides.CasualUserEditMessage != null )
					{
						config.CasualUserEditMessage = overrides.CasualUserEditMessage;
					}
				}
				catch ( Exception ex )
				{
					throw new ApplicationException("Error loading branding.cfg: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Same compile-and-apply pattern as the branding file; the login log file is copied even
		/// when the file leaves it null.
		/// </summary>
		private void LoadLoggingConfig()
		{
			string appPath = host.GetAppPath();
			string configFile = Path.Combine(appPath, "logging.cfg");
			if ( File.Exists(configFile) )
			{
				try
				{
					Compiler compiler = new Compiler();
					object holder = new LogSettingsHolder();
					Compiler.Tag tag = compiler.Instantiate(configFile, new Module[] { typeof(AccessFlags).Module, typeof(WebViewServer).Module }, holder, new string[0]);
					LogSettings settings = (LogSettings)tag.Object;
					((ObleRen.Workspace)host).ProjConfig.LoginLogFile = settings.LoginLogFile;
				}
				catch ( Exception ex )
				{
					throw new ApplicationException("Error loading logging.cfg: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Derives the view and focus from the path; an action id switches to the PendAction view
		/// with an empty focus and the path passed as actioncontext in both the global and local
		/// cases. The path's type is resolved in the default database's schema and the form is
		/// built by the instance registered as "WebServer".
		/// </summary>
		internal static string GenerateEditForm(IQueryEngineHost host, CPathExpression path, string returnUrl, string actionID, bool global)
		{
			string view;
			string focus = GetFocusParameterFromPath(null, path, out view);
			DbfRequestParams parameters = new DbfRequestParams();
			parameters.Set(DbfRequestParams.Field.From, returnUrl);
			if ( actionID != null )
			{
				parameters.Set(DbfRequestParams.Field.ActionID, actionID);
				parameters.Set(DbfRequestParams.Field.Global, global ? "true" : "false");
				parameters.Set(DbfRequestParams.Field.View, "PendAction");
				parameters.Set(DbfRequestParams.Field.Focus, "");
				focus = "";
				if ( global )
				{
					parameters.Set(DbfRequestParams.Field.Actioncontext, path.ToString());
				}
				else
				{
					parameters.Set(DbfRequestParams.Field.Focus, focus);
					parameters.Set(DbfRequestParams.Field.Actioncontext, path.ToString());
				}
				view = "PendAction";
			}
			string database = ((ObleRen.Workspace)host).ProjConfig.DefaultDatabase;
			IQuerySourceSession session = host.Resolve(database) as IQuerySourceSession;
			Schema schema;
			string schemaName;
			((ISchemaSource)session).GetQueryResultSchema(out schema, out schemaName);
			Schema.ComplexType type = path.GetCType(schema);
			return ((WebViewServer)host.Resolve("WebServer")).GenerateEditForm(null, view, focus, null, parameters, type, null, false, false, false, false);
		}

		/// <summary>
		/// One counter for the machine's total processor time, shared by all instances of the
		/// class.
		/// </summary>
		private static PerformanceCounter cpuCounter = new PerformanceCounter { CategoryName = "Processor", CounterName = "% Processor Time", InstanceName = "_Total" };

		public partial class ExpandedQueryResult
		{
			public QueryResult MainResult;
			public List<QueryResult> Parents;
			public List<QueryResult> Levels;
		}
	}
}
