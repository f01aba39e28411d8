/*
 * Pastes picked-up records into a target path, loads or clears file fields in a data tree, builds
 * the context edit menu for a list or a single record, and streams file or HTML field contents. It
 * also renders error pages, resolves file paths and puts project colors and sizes into text. For a
 * paste, PerformEditPaste turns each clipboard entry into one or more record paths, and
 * PerformEditPasteOnNode hands each one to a new ClipboardHandling. GetEditActions resolves the
 * focused path, narrows the user's permissions, and fills a list of MenuItem objects that is
 * rendered as HTML or JSON. ReplaceColors swaps fixed placeholder colors for project colors and
 * caches one derived color in darkTextColor.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using ZenriNex;
using static ZenriNex.Schema;
using static ZenriNex.QuerySource;
using ObleRen;
using AppSharp.TextProcessing;
using static calrora.Colors;
using Radeo.Utilities;
using static Radeo.Utilities.Utility;

namespace WebViewServer {
	public partial  class WebViewServer : UserControl, AppSharp.XAML.IXAMLItem, ZenriNex.ICeliumClient, ZenriNex.IWebServerHost, ZenriNex.IHasDependentModules, ZenriNex.ISupportsUserSettings, ZenriNex.IHasPathInterest, ZenriNex.ISupportsInitDone, ZenriNex.ICeliumCloseNotification {

		/// <summary>
		/// Every clipboard entry must have the same type name as the drop target ctype. The first
		/// mismatch throws, after the earlier entries have already been pasted.
		/// </summary>
		internal void PerformEditPaste(WebPageInstance ins, WebPageInstance.ViewConfig config, WebPath wpath, string path, ComplexType ctype, XmlDataView.DropPosition pos, DbfRequestParams parameters) {
			// The target path is compiled once and shared by every per-record paste below.
			CPathExpression cpath = CPathExpression.Compile(path);

			((ArrayList)ins.Clipboard).Reverse();

			foreach (ClipboardNodeSource cns in (ArrayList)ins.Clipboard) {
				if (cns.TypeName != ctype.Name) throw new ApplicationException("You cannot drop those items here, they're a different type");
				CPathExpression pathFromClip = CPathExpression.Compile(cns.Path);

				// just a predicate points to a single item, so we can handle it easily.
				if (!pathFromClip.GetLastPathItem().HasPredicate()) {
					IQuerySourceSession source = null;
					source = (IQuerySourceSession)host.Resolve(GetDefaultDatabase());
					QuerySource qsource = source.StartSession();
					IDataSourceSequence clipsSpecific = host.RunSnapshotQuerySequence(qsource, pathFromClip, null);
					CPathExpression newCp = CPathExpression.Compile(cns.Path);
					foreach (IDataSourceNode n in clipsSpecific) {
						string nsp = cns.Path;
						// The base path is cloned for each result so that ID predicates from
						// earlier results do not pile up on the same expression.
						CPathExpression nnp = newCp.Clone();
						nnp.AppendPredicate("ID", n.GetChildData("ID"));
						PerformEditPasteOnNode(ins, path, ctype, pos, cpath, nnp, nnp.ToString());
					}
				}
				else {
					// A clip path with a predicate is pasted as it stands, using the entry's own
					// path string.
					string nsp = cns.Path;
					PerformEditPasteOnNode(ins, path, ctype, pos, cpath, pathFromClip, nsp);
				}
			}
		}
		/// <summary>
		/// Resolves the default database as a query session and creates a fresh ClipboardHandling
		/// for each record, passing this control and the host along with the paste details.
		/// </summary>
		internal void PerformEditPasteOnNode(WebPageInstance sess, string path, ComplexType ctype, XmlDataView.DropPosition pos, CPathExpression cpath, CPathExpression cclipPath, string clipPath) {
			IQuerySourceSession sessQ = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
			global::WebViewServer.Clipboard.ClipboardHandling ch = new global::WebViewServer.Clipboard.ClipboardHandling();
			ch.PerformEditPasteOnNode(this, host, sessQ, sess, path, ctype, pos, cpath, cclipPath, clipPath, true);
		}
		/// <summary>
		/// Walks a node tree. For each FileData field it either clears the value (resetInstead) or
		/// queries the node's path again with that field's blob embedded plus ID, then writes the
		/// result back with InternalSet. Any field whose value is itself a data source is walked in
		/// turn. Input that is not a node is treated as a sequence, and each of its nodes is
		/// walked.
		/// </summary>
		private void RetrieveAllFiles(IQuerySourceSession source, IDataSource data, bool resetInstead) {
			if (data is IDataSourceNode) {
				IDataSourceNode node = data as IDataSourceNode;
				foreach (ElementField u in ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName).Fields.Values) {
					if (u.SpecialField == ElementField.SpecialFieldOptions.FileData) {
						if  (resetInstead) {
							node.InternalSet(u.Name, null);
						} else {
							QuerySource.QueryRequestDetails qr = new QuerySource.QueryRequestDetails();
							qr.DownloadFileData = true;
							qr.DownloadFileAsSnapshot = true;
							FieldReference fr2 = new FieldReference(u.Name);
							fr2.DownloadBLOBData = FieldReference.BlobAction.Embed;
							qr.Fields = new FieldReference[2] {fr2, new FieldReference("ID")};
							IDataSource newSource = 
								host.RunSnapshotQuery(source.StartSession(), CPathExpression.Compile(node.Path), qr);
							// A sequence result is reduced to one node: an empty sequence becomes
							// null, otherwise the item at index 1 is taken.
							if (newSource is IDataSourceSequence) {
								if (((IDataSourceSequence) newSource).Count == 0) newSource = null;
								else newSource = ((IDataSourceSequence) newSource).ItemAt(1) as IDataSourceNode;
							}

							node.InternalSet(u.Name, ((IDataSourceNode)newSource).GetChildData(u.Name));
						}	
					}
					// This check reads the field after any reset. A field just set to null is
					// therefore not descended into, and nested nodes or sequences are recursed
					// with the same session and mode.
					if (((IDataSourceNode)node).GetChildData(u.Name) is IDataSource) {
						RetrieveAllFiles(source, ((IDataSourceNode)node).GetChildData(u.Name) as IDataSource, resetInstead);
					}
				}
			} else {
				foreach (IDataSourceNode n in (IDataSourceSequence)data) {
					RetrieveAllFiles(source, n, resetInstead);
				}
			} 
		}
		
		private ObleRen.XmlDataView.ProcessedLayoutForType GetActiveLayout(WebPageInstance.ViewConfig config) {
			ObleRen.XmlDataView.ProcessedLayoutForType lt = config.FocusLayout;
			return lt;
		}
		private void FindRowsForDrop(WebPageInstance ins, WebPageInstance.ViewConfig config, string xpath, WebPath path,  
									out DataRow rowOver, out DataRow rowAbove, out DataRow rowBelow, DbfRequestParams parameters)  {
			rowOver = null;
			rowAbove = null;
			rowBelow = null;
		}

		/// <summary>
		/// Builds the action menu for the focused item. When _Format is "json", the menu is
		/// returned as JSON and dataType is set to application/json; otherwise it is returned as
		/// HTML.
		/// </summary>
		private string GetEditActions(XmlInfoSet tags, WebPageInstance ins, string view, string focus, DbfRequestParams parameters, ref string dataType)
        {
			bool forJson = (string)parameters[DbfRequestParams.Field._Format] == "json";
			// _Format is removed before parameters are cloned into menu links, so the generated
			// URLs do not carry the JSON format flag.
			parameters.Remove(DbfRequestParams.Field._Format);
			WebPageInstance.ViewConfig config = GetView(ins, view);
			WebPath wpath = null;
			if (focus != null) {
				wpath = WebPath.ParseAbsPath(focus);
			}

			string from = (string)parameters[DbfRequestParams.Field.From];

			List<MenuItem> items = new List<MenuItem>();
			// A template link to editaction.aspx with the placeholder verb "***". Each menu item
			// replaces the placeholder with its own verb, such as CUT_ALL, COPY or DROPABOVE, and
			// the link runs through RunAndRefresh.
			string cutLink = "RunAndRefresh('"+DbfRequestParams.SanitizeForJS(CreateHRefAnchor(config, "editaction.aspx",
														focus, "verb=***", null))
															+ "');";
			string deleteLink = "confirmRunRefresh('"+CreateHRefAnchor(config, "editaction.aspx",
														focus, "verb=DELETE_THIS", null, from)
														+ "', 'Delete this record?');";
			string deleteAllLink = "confirmRunRefresh('"+CreateHRefAnchor(config, "editaction.aspx",
														focus, "verb=***", null)
														+ "', 'Delete ALL records?');";

			int left, top;

			string favColor = ReplaceColors("#FBDEAE", false).Trim(new char[] { '#' });
			// With no focus, wpath stays null, no items are added and an empty menu is rendered.
			if (wpath != null) {
				ComplexType ctype = null;
				string path = CreateXPathFromWebPath(ins, view, wpath, out ctype);
				// Without a from value, the return URL defaults to the URL of the resolved XPath,
				// so links lead back to this item.
				if (from == null) from = CreateURLForXPath(path, true);
				CPathExpression cpath = CPathExpression.Compile(path);
				ElementField sf;
				// sf receives the element field for the path. Its UnderChangeManagement setting
				// can enable pick-up and drop items even where plain permissions do not.
				cpath.GetCType(ctype.OwnerSchema, out sf);
				bool isValueItem;
			   	AccessFlags flags = null;

				// A failed permission lookup is traced under "Sec" and then rethrown unchanged.
				try {
					flags = host.GetSecurityManager().GetPermissions(host.Resolve(GetDefaultDatabase()) as IQuerySourceSession,
						ref cpath, ctype, out isValueItem, false);
				} catch (Exception exx) {
					host.DebugTrace("Sec", "GetEditActions: " + exx);
					throw;
				}
				// Type-level settings can only switch permissions off, never on. A type with
				// CanUserDelete false loses Delete even if the security manager allowed it.
				if (!ctype.CanUserCreate) flags.Create = false;
				if (!ctype.CanUserEdit) flags.Edit = false;
				if (!ctype.CanUserDelete) flags.Delete = false;

				// A list path gets bulk pick-up, drop, delete and selection items. A single record
				// gets navigation, pick-up, drop, custom actions, edit and delete.
				if (wpath.IsList) {
					// Cutting ("Pick-Up") needs Delete or change management, while copying is
					// offered without any permission check.
					if (flags.Delete || sf.UnderChangeManagement != null)
						items.Add(new MenuItem("Pick-Up All", cutLink.Replace("***", "CUT_ALL"), true, GetIconRef("00030068", out left, out top, null)));
					items.Add(new MenuItem("Pick-Up Copy of All", cutLink.Replace("***", "COPY_ALL"), true, GetIconRef("00070079", out left, out top, null)));
					// The selection count is read under a lock on the selection collection itself.
					// It is read again separately further down, so the two blocks can see
					// different counts.
					lock (ins.CurrentMultiSelectionPaths) {
						if (ins.CurrentMultiSelectionPaths.Count > 0) {
							if (flags.Delete || sf.UnderChangeManagement != null)
								items.Add(new MenuItem("Pick-Up Selected", cutLink.Replace("***", "CUT_SEL"), true, GetIconRef("00030068", out left, out top, null)));
							items.Add(new MenuItem("Pick-Up Copy of Selected", cutLink.Replace("***", "COPY_SEL"), true, GetIconRef("00070079", out left, out top, null)));
						}
					}
					if (flags.Create) items.Add(new MenuItem("Drop In List", cutLink.Replace("***", "DROP"), true, GetIconRef("00110035", out left, out top, null)));
					// The return URL is decoded and sanitized so its filters can be inspected.
					// "Delete All..." is offered only when that URL has no FilterData, so a
					// filtered list never offers deleting every record.
					DbfRequestParams args = new DbfRequestParams(TextMerger.FromURISafe(from));
					args.Sanitize(host as ObleRen.Workspace);

					string ss = DbfRequestParams.SanitizeForJS(args.ToUrl());
					if (!args.IsSet(DbfRequestParams.Field.FilterData)) {
						// Each delete request works on a clone of the current parameters, turned
						// into a PendAction view with its action ID, the list path as context, the
						// return URL, New=true and an empty focus. The original parameters stay
						// untouched.
						DbfRequestParams xgargs = parameters.Clone();
						xgargs.Set(DbfRequestParams.Field.ActionID, "_Delete");
						xgargs.Set(DbfRequestParams.Field.Actioncontext, path);
						xgargs.Set(DbfRequestParams.Field.From, from);
						xgargs.Set(DbfRequestParams.Field.New, "true");
						xgargs.Set(DbfRequestParams.Field.View, "PendAction");
						xgargs.Set(DbfRequestParams.Field.Focus, "");
						if (flags.Delete) items.Add(new MenuItem("Delete All...", xgargs.ToUrl(), false));
					}

					lock (ins.CurrentMultiSelectionPaths) {
						if (ins.CurrentMultiSelectionPaths.Count > 0) {
							DbfRequestParams xsargs = parameters.Clone();
							xsargs.Set(DbfRequestParams.Field.ActionID, "_DeleteSel");
							xsargs.Set(DbfRequestParams.Field.Actioncontext, path);
							xsargs.Set(DbfRequestParams.Field.From, from);
							xsargs.Set(DbfRequestParams.Field.New, "true");
							xsargs.Set(DbfRequestParams.Field.View, "PendAction");
							xsargs.Set(DbfRequestParams.Field.Focus, "");
							if (flags.Delete) items.Add(new MenuItem("Delete Selected...", xsargs.ToUrl(), false));
						}
					}
					DbfRequestParams newArgs = parameters.Clone();
					
					items.Add(new MenuItem("Select/Deselect All", "toggleSelectAllRows()", true));
					// "Easy Select" toggles Hiderowdropdowns on a copy of the parameters: if
					// present it is removed, if absent it is set to "true".
					if (parameters.IsSet(DbfRequestParams.Field.Hiderowdropdowns)) {
						DbfRequestParams newArgs2 = parameters.Clone();
						newArgs2.Remove(DbfRequestParams.Field.Hiderowdropdowns);
						items.Add(new MenuItem("Easy Select Off", newArgs2.ToUrl(), false));
					} else {
						DbfRequestParams newArgs2 = parameters.Clone();
						newArgs2.Set(DbfRequestParams.Field.Hiderowdropdowns, "true");
						items.Add(new MenuItem("Easy Select On", newArgs2.ToUrl(), false));
					}
				}
				else {
					CPathExpression cpath2 = (CPathExpression) cpath.Clone();
					QuerySource.QueryRequestDetails qrd = new QuerySource.QueryRequestDetails();
					qrd.IncludeRecIDs = true;
					// The focused record is loaded with record IDs, for the navigation items and
					// for the custom action structures built from it.
					IDataSourceNode theData = host.RunSnapshotQuery((host.Resolve(GetDefaultDatabase()) as IQuerySourceSession).StartSession(), cpath, qrd) as IDataSourceNode;
					GetEditActionsNavigation(theData, parameters, items, cpath, cpath2);
					if (flags.Delete || sf.UnderChangeManagement != null) items.Add(new MenuItem("Pick-Up", cutLink.Replace("***", "CUT"), true, GetIconRef("00030068", out left, out top, null)));
					items.Add(new MenuItem("Pick-Up Copy", cutLink.Replace("***", "COPY"), true, GetIconRef("00070079", out left, out top, null)));
					// Drop items need Create or change management, Edit or change management, and
					// a non-empty clipboard. For example, Create true, Edit false and no change
					// management gives no drop items. The inner Create test repeats the outer one,
					// so "Drop In List" appears whenever the other two do.
					if (flags.Create || sf.UnderChangeManagement != null) {
						if (flags.Edit || sf.UnderChangeManagement != null) {
							if (ins.Clipboard != null && ((ArrayList)ins.Clipboard).Count > 0) {
								items.Add(new MenuItem("Drop Above This", cutLink.Replace("***", "DROPABOVE"), true, GetIconRef("00000015", out left, out top, null)));
								items.Add(new MenuItem("Drop Below This", cutLink.Replace("***", "DROPBELOW"), true, GetIconRef("00000023", out left, out top, null)));
								if (flags.Create || sf.UnderChangeManagement != null) items.Add(new MenuItem("Drop In List", cutLink.Replace("***", "DROP"), true, GetIconRef("00110035", out left, out top, null)));
							}
						}
					}
					XmlSequence actions = new XmlSequence();
					Hashtable files = new Hashtable();
					cpath = (CPathExpression) cpath.Clone();
					cpath.GetLastPathItem().ClearPredicates();
					// Fills actions with the custom actions for this record. Each one becomes a
					// menu item with its title, URL and small icon, placed after a separator.
					GenerateActionStructures(null, from, parameters, false, false, actions, files, theData, path, ctype, false);			  

			    	if (actions.Count > 0) {
						items.Add(new MenuItem("-", "", true));
						foreach (XmlInfoSet action in actions) {
							items.Add(new MenuItem(action["ActionTitle"].ToString(), action["ActionURL"].ToString(), false, (string)action["ActionSmallIconHtmlPng"]));
						}
					}
					// A separator is added only when an Edit or Delete item will follow it.
					if (flags.Edit || flags.Delete)
						items.Add(new MenuItem("-", "", true));
					
					// The edit link opens dataview.aspx on the same web path with "&edit=true"
					// appended, carrying the current parameters and return URL.
					string editLink = CreateHRefAnchor(config, "dataview.aspx", 
															wpath.ToString() + "&edit=true" , //url 
															null, parameters, from); 

					if (flags.Edit) items.Add(new MenuItem("Edit", editLink, false, GetIconRef("00000013", out left, out top, null)));
					if (flags.Delete) items.Add(new MenuItem("Delete", CreateDeleteLink(parameters, CPathExpression.Compile(path)).ToUrl(), false, GetIconRef("00030053", out left, out top, null)));
				}
			}

			XmlSequence seq = new XmlSequence();
			// For JSON, GenerateMenuHtml is still called to fill seq. Its HTML string is discarded
			// and only seq is serialized.
			if (forJson) {
				StringBuilder sb = new StringBuilder();
				GenerateMenuHtml("actionMenu", items,  seq);
				ZenriNex.XmlSequence.ToJSONSequence(0, seq, sb, new System.Collections.Generic.Dictionary<string, string>());
				dataType = "application/json";
				return sb.ToString();
			} else {
				return GenerateMenuHtml("actionMenu", items, seq);
			}
		}
		/// <summary>
		/// Adds a "View Details" link to the record's own URL, built with the current parameters,
		/// followed by a separator.
		/// </summary>
		private void GetEditActionsNavigation(IDataSourceNode node, DbfRequestParams parameters, List<MenuItem> menuItems, CPathExpression cpath, CPathExpression parentPath) {
            menuItems.Add(new MenuItem("View Details", CreateURLForXPath(cpath.ToString(), true, parameters).ToUrl(), false, null));
			menuItems.Add(new MenuItem("-", "", true));
		}
		/// <summary>
		/// Resolves the focus web path to an XPath under the view's configured name, then delegates
		/// to the overload that reads the field.
		/// </summary>
		private Stream GetFile(WebPageInstance ins, string view, string focus, string field, out string contentType, out string filename, DbfRequestParams parameters, bool forPublic) {
			WebPageInstance.ViewConfig config = GetView(ins, view);
			WebPath wpath = null;
			if (focus != null) {
				wpath = WebPath.ParseAbsPath(focus);
			}

			ComplexType ctype = null;

			string path = CreateXPathFromWebPath(ins, config.Name, wpath, out ctype);

			return GetFile(field, path, out contentType, out filename, forPublic);
		}

		/// <summary>
		/// Reads one field of the record at xpath as a stream. The path is first given its keys,
		/// and the field is looked up in the complex type of the path. A public request for a field
		/// without AllowPublicAccess throws before any query runs.
		/// </summary>
		private Stream GetFile(string field, string xpath, out string contentType, out string filename, bool forPublic) {
			IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
			QuerySource source = session.StartSession();
			Schema schem;
			string init;
			((ISchemaSource)session).GetQueryResultSchema(out schem, out init);

			CPathExpression cpath = CPathExpression.Compile(xpath);
			cpath.EnsurePathHasKeys(host, session, false, true);
			xpath = cpath.ToString();
			QuerySource.QueryRequestDetails qr = new QuerySource.QueryRequestDetails();
			FieldReference fr = new FieldReference(field);
			ComplexType ct = cpath.GetCType(schem);
			ElementField f = ct.FindField(field);
			if (forPublic) host.DebugTrace("WebServer", "Public request for file " + field);
			if (forPublic && !f.AllowPublicAccess) throw new ApplicationException("This resource is not available without authentication");
			// For a field with public access, PermissioningEnabled is switched off during the
			// query, for authenticated requests as well. The finally block restores the earlier
			// value even when the query or the checks throw.
			bool old = ActionSender.PermissioningEnabled;

			try {	
				if (f.AllowPublicAccess) ActionSender.PermissioningEnabled = false;

				fr.DownloadBLOBData = FieldReference.BlobAction.Embed;
				qr.Fields = new FieldReference[1] {fr};
				IDataSourceNode node = host.RunSnapshotQuery(source, CPathExpression.Compile(xpath), qr) as IDataSourceNode;
				filename = null;
				contentType = null;
				// A missing record yields a null stream, with contentType and filename left null.
				if (node == null) return null;
				
				object o = node.GetChildData(field);
				// A FileData value is returned as its stream, with its file name and content type;
				// the content type falls back to text/plain.
				if (o is FileData) {
					FileData fd = o as FileData;
					if (fd == null) throw new ApplicationException("Field contains no data or is not a file");
					contentType = fd.ContentType;
					if (contentType == null) contentType = "text/plain";
					filename = fd.FileName;
					return fd.FileStream;
				}
				// A string value in a field marked ContainsHTML is returned as UTF-8 bytes with
				// type text/html and file name output.htm. Any other value throws "No data found".
				if (o is String && ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName).FindField(field).ContainsHTML) {
					contentType = "text/html";
					filename = "output.htm";
					
					MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(o.ToString()));
					return ms;
				}
				throw new ApplicationException("No data found");
			} finally {
				ActionSender.PermissioningEnabled = old;
			}
		}

		public void Startup() {
		}

		/// <summary>
		/// additionalHeaders is cleared and dataType forced to text/html before any check, so both
		/// changes also happen when the exception is rethrown.
		/// </summary>
		private string GenerateError(System.Collections.Hashtable additionalHeaders, ref string dataType, XmlInfoSet input, string originalURI, Exception ex) {
			additionalHeaders.Clear();
			dataType = "text/html";
			
			// The message and stack trace are HTML-encoded, with CRLF turned into <br>, and stored
			// as TITLE. The input is wrapped in a one-item "Tags" sequence to expand ErrorFile,
			// and the result becomes leadingText of the rendered "Error" page.
			if (ErrorFile != null) {
				input.Add("TITLE", System.Net.WebUtility.HtmlEncode(ex.Message) +"<br><br><div style='font-size: 0.8em'>Stack trace:<p>" + System.Net.WebUtility.HtmlEncode(ex.ToString()).Replace("\r\n", "<br>") + "</p></div>");
				input.InferSchema("Tags");
				input.SchemaElementName ="Tags";
				XmlSequence seq = new XmlSequence();
				seq.Add(input);
				seq.SchemaElementName = input.SchemaElementName;
				seq.Schema = input.Schema;
				string errorText;
				errorText = ExpandFile(ErrorFile, seq);

				input["leadingText"] = errorText;
				return GenerateOutput("Error", null, "Error", null, null, input, originalURI, true, OutputFormat.Html, null, null, false);
			}
			else throw ex;
		}
				
		/// <summary>
		/// Uses no subfolder and allows the fallback to the executable's folder.
		/// </summary>
		private string QualifyFile(string file) {
			return QualifyFile( file, "", true);
		}
		/// <summary>
		/// Base folders are tried in this order: the ASP root, then BaseFolderOverride, then the
		/// application folder. subfolder and tryExePathAlso apply only to the last case. An empty
		/// file name returns the ASP root or override folder itself.
		/// </summary>
		private string QualifyFile(string file, string subfolder, bool tryExePathAlso)
		{
			try {
				if (Platform.Instance.AspRootFolder != null) {
					if (file == "") return Platform.Instance.AspRootFolder;
					// In the ASP case, "img/logo.png?v=2" becomes "img\logo.png". The root plus
					// that path is tried first, then the root plus "logo.png". The second
					// candidate is returned even when it does not exist; it is only traced.
					file = file.Replace("/", "\\");
					if (file.Contains("?")) file = file.Substring(0, file.IndexOf('?'));

					// try a subfolder of the current folder + the filename
					string test = Path.Combine(Platform.Instance.AspRootFolder, file);
					if (!File.Exists(test)) {
						host.DebugTrace("QualifyFile", "In ASP - Was not able to find " + test + ", trying parent");
						file = Path.GetFileName(file);
						test = Path.Combine(Platform.Instance.AspRootFolder, file);
						host.DebugTrace("QualifyFile", "checking " + test);
						if (!File.Exists(test)) host.DebugTrace("QualifyFile", "Nope, not there either.");;
					}
					return test;					
				} else
                {
                    if (BaseFolderOverride != null)
                    {
                        if (file == "") return BaseFolderOverride;
                        // The override folder plus the given path is returned if it exists.
                        // Otherwise the override folder plus the bare file name is returned
                        // unchecked.
                        if (File.Exists(Path.Combine(BaseFolderOverride, file))) return Path.Combine(BaseFolderOverride, file);
                        string p2 = Path.Combine(BaseFolderOverride, Path.GetFileName(file));
                        return p2;
                    }
                    else
                    {
                        // The base folder is the home page file's folder in design mode and the
                        // executable's folder otherwise. subfolder is joined to the file name by
                        // plain string concatenation, so it needs its own trailing separator.
                        string dirname = Path.GetDirectoryName(HomePageFile);
                        if (!this.host.DesignMode)
                            dirname = Path.GetDirectoryName(Application.ExecutablePath);

                        // try a subfolder of the current folder + the filename
                        string path = Path.Combine(dirname, subfolder + file);

                        // If the candidate is missing, the path falls back to the executable's
                        // folder plus subfolder plus the bare file name, without checking that it
                        // exists.
                        if (tryExePathAlso)
                            if (!File.Exists(path))
                            {
                                path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), subfolder + Path.GetFileName(file));
                                return path;
                            }
                        return path;
                    }
				}
			} catch (Exception ex)
            {
				// Any error is traced and rethrown as is.
				host.DebugTrace("QualifyFile", "Error with QualifyFile: "+ex);
			    throw;
			}
		}

		/// <summary>
		/// A 9-character "#AARRGGBB" string loses its two alpha digits, so "#80FF0000" becomes
		/// "#FF0000" and then red (255,0,0). Any other shape yields White, while bad hex digits of
		/// the right length throw from int.Parse.
		/// </summary>
		public static Color HexToColor(string hexString)
		{

			Color c;
			int r =0, g =0, b = 0;
			if (hexString.StartsWith("#") && hexString.Length == 9) {
				hexString = "#" + hexString.Substring(3);
			}
			if (hexString.StartsWith("#") && hexString.Length == 7) {
				r = HexToInt(hexString.Substring(1,2));
				g = HexToInt(hexString.Substring(3,2));
				b = HexToInt(hexString.Substring(5,2));
				c = Color.FromArgb(r,g,b);
			} else {
				c = Color.White;
			}
			return c;
		}
		/// <summary>
		/// Gives lowercase hex padded to two digits: 10 becomes "0a". Color components of 0–255
		/// always fit in two digits.
		/// </summary>
		private static string IntToHex(int number)
		{
			return String.Format("{0:x}", number).PadLeft(2, '0');
		}
		
		private static int HexToInt(string hexString)
		{
			return (int.Parse(hexString, System.Globalization.NumberStyles.HexNumber));
		}
		/// <summary>
		/// Alpha is dropped and the output is lowercase, so (255,128,0) becomes "#ff8000".
		/// </summary>
		public static string ColorToHex(Color actColor) {
			return "#" + IntToHex(actColor.R) + IntToHex(actColor.G) + IntToHex(actColor.B);
		}
		private string ReplaceColors(string text, bool forMobile) {
			// When app colors are off, the text is returned unchanged.
			if (!UseAppColors) return text;
			ObleRen.Workspace.ProjectConfig pc = (ObleRen.Workspace.ProjectConfig)host.VersionInfo;
			// A font size of 0 falls back to 10, giving "10pt", "11pt" and "11.5pt" for the three
			// font size placeholders.
			double sz = pc.DefaultFontSize;
			if (sz == 0) sz = 10d;
			text = text.Replace("%FONTSIZE%", sz.ToString() + "pt");
			text = text.Replace("%FONTSIZE2%", (sz + 1d).ToString() + "pt");
			text = text.Replace("%FONTSIZE3%", (sz + 1d).ToString() + ".5pt");

			// Mobile output uses "99%". Otherwise MaxAppWidth is used, since multiplying by two
			// and dividing by two leaves it unchanged, and 0 becomes 1000, giving "1000px".
			double xydd = pc.MaxAppWidth;
			if (forMobile) xydd = -1d;
			else xydd = xydd * (2d) / 2d;
			if (xydd == 0) xydd = 1000d;
			string screenSize = xydd == -1 ? "99%" : xydd.ToString() + "px";
			text = text.Replace("%FONTSIZE%", sz.ToString() + "pt");
			text = text.Replace("%SCREENSIZE%", screenSize.ToString());
			// Each uppercase placeholder color is replaced in turn. Because ColorToHex emits
			// lowercase and Replace is case-sensitive, a color substituted here can never be
			// matched by a later placeholder.
			text = text.Replace("#FFFFFF", ColorToHex(pc.ApplicationColorLighter));
			text = text.Replace("#BF7B0B", ColorToHex(pc.ApplicationColorLight));
			text = text.Replace("#000000", ColorToHex(pc.ApplicationColor));
			text = text.Replace("#BF7B0D", ColorToHex(pc.ApplicationColor2));
			text = text.Replace("#BF7B0A", ColorToHex(ColorUtil.Brightness(pc.ApplicationColor2, -20f)));

			// The banner uses the override color when one is set. Otherwise it uses
			// ApplicationColor2 with its luminance set to 220.
			if (pc.ApplicationBannerOverrideColor != Color.Empty) {
				text = text.Replace("#BF7B0F", ColorToHex(pc.ApplicationBannerOverrideColor));
			} else {
				text = text.Replace("#BF7B0F", ColorToHex(ColorUtil.SetLum(pc.ApplicationColor2, 220f)));
			}
			text = text.Replace("#BABABA", ColorToHex(pc.ApplicationButtonColor));
			text = text.Replace("#BCBCBC", ColorToHex(ColorUtil.Brightness(pc.ApplicationButtonColor, 30f)));
			text = text.Replace("#F6BE5E", ColorToHex(ColorUtil.Brightness(pc.ApplicationColor, 20f)));
			text = text.Replace("#F2A31B", ColorToHex(pc.ApplicationColor));
			text = text.Replace("#FBDEAE", ColorToHex(pc.ApplicationColorLight));
			float hue = 0f;
			float sat = 0f;
			text = text.Replace("#FFFFFE", ColorToHex(ColorUtil.SetLum(pc.ApplicationColorLighter, 230f)));
			text = text.Replace("#F1A31B", ColorToHex(ColorUtil.Brightness(pc.ApplicationColor, -25f)));
			// darkTextColor is worked out on the first call and kept in the field, so later calls
			// reuse it even if the project's ApplicationColor changes.
			if (darkTextColor == null)
				darkTextColor = ColorToHex(ColorUtil.BrightnessPerc(pc.ApplicationColor, 0.2f));
			text = text.Replace("#000001", darkTextColor);
			text = text.Replace("#C0C0C0", ColorToHex(pc.ApplicationColorLighter3));
			return text;
		}
	}
}
