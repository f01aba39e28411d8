/*
 * Builds the header data for one row or list level of a data view page. OutputRowHeader fills an
 * XmlInfoSet with titles, row counters, help text, action, edit, delete and list links, and a
 * sequence of child-view entries filtered by permission, role and visibility checks. The
 * CreateHRefAnchor and CreateLink overloads chain down to one full version that turns request
 * parameters into a query string. EvaluateVisibility either tests a simple field=value condition
 * against the row or hands script conditions to EnsureVisibilityDbfScript, which caches the
 * compiled code in the caller's pcode reference.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Drawing.Design;
using Radeo.Utilities;
using AppSharp.XAML;
using AppSharp.TextProcessing;
using static ZenriNex.Schema;
using XmlDbAdapter;
using ZenriNex;
using GenParser;
using GenParser.ExpressionEngine;
using System.Threading;

using ObleRen;
using ObleRen.BizScript;

namespace WebViewServer
{
	public partial class WebViewServer : UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
	{
		/// <summary>
		/// Returns a new tag set for the header; the tags argument is only passed on to
		/// GenerateActionsMenu. Link-building below uses a cloned, edit-free parameters object,
		/// while clearedParameters still refers to the object passed in and is only read for
		/// group-field lookups.
		/// </summary>
		XmlInfoSet OutputRowHeader(XmlInfoSet tags, WebPageInstance ins, string view, string focus, WebPageInstance.ViewConfig config, string listWebPath, string pathPrefix, 
			string listTitle, IDataSourceNode rowForTitle, IDataSourceNode row, ExpandedQueryResult.QueryResult level, bool includeListCommand, int fieldsPerRow, int rowIndex, int count, 
			AccessFlags access, bool editable, string targetOverride, DbfRequestParams parameters, string origURI, bool isList, bool forAx)
		{
			DbfRequestParams clearedParameters = parameters;
			// The local is reassigned to the clone, so the Set calls for grouped rows further down
			// go to the clone and not to the caller's object.
			parameters = parameters.Clone();
			parameters.RemoveEditingFields();
			XmlInfoSet headerTags = new XmlInfoSet();

			string primarykey = level.Type.PrimaryKey.Field1;
			object key = row == null ? null : row.GetChildData(primarykey);
			// DBNull is folded into null so every later key == null test covers both a missing row
			// and a null database value.
			if (key == System.DBNull.Value)
				key = null;

			// Captured so RowIndex and Count show absolute positions in a paged list: rowIndex 2,
			// StartAtRow 20 and count 10 give RowIndex "22", Count "30" and RowCountText "(22 /
			// 30)".
			int originalStartAtRow = level.StartAtRow;

			if (listTitle == null)
				listTitle = RemoveSquareBrackets(level.Title);

			string titleFieldTitle = listTitle;

			// Only set these for normal mode, not pending
			if (!config.IsPendingAction)
			{
				headerTags["TitleFieldTitle"] = titleFieldTitle;
				headerTags["ListTitle"] = listTitle;
				headerTags["Title"] = listTitle;
			}

			// Defaults to false; the child-view loop sets it to true when a non-primary child
			// appears outside edit mode.
			headerTags["HasHiddenChildren"] = false;

			string rowTitle = "";
            string rowTitleOld = "";
			// In pending mode, an input with more than one field supplies the title. Otherwise the
			// action title is used, and it is replaced by the row's own title when rowForTitle is
			// present.
			if (config.IsPendingAction)
			{
				if (config.PendingActionHasInput && config.PendingActionInput.Fields.Count > 1)
                {
                    rowTitle = RemoveSquareBrackets(config.PendingActionInput.GetTitle());
                    rowTitleOld = RemoveSquareBrackets(rowTitle);
                }
				else
				{
					rowTitle = RemoveSquareBrackets(config.PendingActionTitle);

                    string rowTitleName = null;
                    string rowTitle2 = null;
					GetRowTitle(rowForTitle, ref rowTitle2, ref rowTitleName);
					// GetRowTitle runs even when rowForTitle is null, but its result is only used
					// when there is a row; rowTitleOld stays empty in this branch.
					rowTitle = rowForTitle == null ? rowTitle : rowTitle2;
				}
			}
			else if (rowForTitle != null)
			{
				GetRowTitle(rowForTitle, ref rowTitle, ref rowTitleOld);
			}
			else
			{
				rowTitle = listTitle;
                rowTitleOld = rowTitle;
			}

			// Outside pending mode the prefix ends in ": " so it can be joined directly to
			// RowTitle.
			headerTags["RowTitlePrefix"] = listTitle == null ? "" : listTitle + (config.IsPendingAction ? "" : ": ");

			// A row title is shown only for sequence fields. If the title repeats the prefix, it
			// is dropped and the trailing ": " is trimmed: listTitle "Orders" with rowTitle
			// "Orders" ends as RowTitlePrefix "Orders" and RowTitle "".
			headerTags["RowTitle"] = level.Field.Sequence ? rowTitle : "";
			if (headerTags["RowTitle"].ToString() + ": " == headerTags["RowTitlePrefix"].ToString())
				headerTags["RowTitle"] = "";
			if (headerTags["RowTitle"].ToString() == "" && headerTags["RowTitlePrefix"].ToString().EndsWith(": "))
				headerTags["RowTitlePrefix"] = headerTags["RowTitlePrefix"].ToString().Substring(0, headerTags["RowTitlePrefix"].ToString().Length - 2);

			// The help page type is "Edit" while editing, "List" when the last path item has no ID
			// predicate, and "Record" otherwise.
			if (!forAx)
				GetHelpTextData(level, parameters, headerTags, editable ? "Edit" : level.Path.GetLastPathItem().GetIDPredicate() == null ? "List" : "Record");

            if (!isList)
            {
				if (!editable)
				{
					// Primary actions are built only for a non-list, non-editable header. Only the
					// menu's ActionsList entry is kept, and HasPrimaryActions and IsDesktop are
					// set only when a menu came back.
					headerTags["PrimaryActions"] = GenerateActionsMenu(tags, ins, view, focus, true, origURI, level.WholeResult, parameters, true, false, false);
					if (headerTags["PrimaryActions"] != null)
					{
						headerTags["PrimaryActions"] = (headerTags["PrimaryActions"] as XmlInfoSet)["ActionsList"];
						headerTags["HasPrimaryActions"] = true;
						headerTags["IsDesktop"] = !parameters.IsMobile;
					}
				}
            }
			headerTags["RowIndex"] = (rowIndex + originalStartAtRow).ToString();
			headerTags["Count"] = (count + originalStartAtRow).ToString();

			// With no current row (for example rowIndex -1 and StartAtRow 0) the counter text is
			// left empty.
			if (rowIndex + originalStartAtRow > -1)
				headerTags["RowCountText"] = "(" + headerTags["RowIndex"] + " / " + headerTags["Count"] + ")";
			else
				headerTags["RowCountText"] = "";

			// A slash is added only when needed, so "customers" and "customers/" with key 5 both
			// give "customers/5". This path is used only for the action menu and reports links.
			string singleItemWebPath = listWebPath + (key == null ? "" : (listWebPath.EndsWith("/") ? "" : "/") + key.ToString());

			headerTags["ActionMenuLink"] = DbfRequestParams.SanitizeForJS(CreateHRefAnchor(config, "getactions.aspx", singleItemWebPath, null, parameters, origURI));
			headerTags["ReportsLink"] = CreateLink(CreateHRefAnchor(config, "reports.aspx", singleItemWebPath, "context=true", parameters), Radeo.Utilities.Utility.ToString(ConstantList.LabelReports)) + "&nbsp;";

			// The bookmark is the type name, plus "_" and the key when there is one.
			string rowBookmark = level.Type.Name + (key == null ? "" : "_" + key.ToString());
			headerTags["Bookmark"] = rowBookmark;

			headerTags["InEdit"] = editable;
			if (!editable)
			{
				if (includeListCommand)
					headerTags["ListCommand"] = CreateLink(config, listWebPath, Radeo.Utilities.Utility.ToString(ConstantList.LabelListAll), null, null, null, parameters);

				string swFilterList = "";
				headerTags["ListLink"] = CreateHRefAnchor(config, "dataview.aspx", listWebPath, parameters) + swFilterList;

				headerTags["ListType"] = level.Type.Name;

				// for singleitem webpath, don't include the id if this is a grouped page
				string singleitemwebpath = listWebPath.Trim('/') + (key == null ? "" : "/" + key.ToString());
				// Grouped rows: when the original request names a group field and the row has a
				// value for it, the detail link points at the list itself, filtered by that group
				// value, instead of at a single ID.
				if (row != null && clearedParameters.GetField(DbfRequestParams.Field.GroupFields) != null && row.GetChildData(clearedParameters.GetField(DbfRequestParams.Field.GroupFields).ToString()) != null)
				{
					singleitemwebpath = listWebPath;
					var fieldsStr = clearedParameters.GetField(DbfRequestParams.Field.FilterField);
					var valuesStr = clearedParameters.GetField(DbfRequestParams.Field.FilterValue);
					// Filter fields and values are comma lists. Existing values are decoded before
					// appending and the whole list is encoded again: filter Status=Open plus group
					// Region with row value North gives fields "Status,Region" and values
					// "Open,North".
					if (fieldsStr != null)
						fieldsStr += ",";
					else
						fieldsStr = "";
					if (valuesStr != null)
						valuesStr = TextMerger.FromURISafe(valuesStr) + ",";
					else
						valuesStr = "";
					fieldsStr += clearedParameters.GetField(DbfRequestParams.Field.GroupFields).ToString();
					var val = row.GetChildData(clearedParameters.GetField(DbfRequestParams.Field.GroupFields).ToString()).ToString();
					var field = ((IProvidesSchema)row).Schema.FindElement(((IProvidesSchema)row).SchemaElementName).FindField(clearedParameters.GetField(DbfRequestParams.Field.GroupFields).ToString());
					// A value from a foreign-link field is converted by GetForeignLinkFieldPath
					// before it is used as a filter value.
					if (field != null && !string.IsNullOrEmpty(field.ForeignLink))
						val = Schema.GetForeignLinkFieldPath(val);
					valuesStr += val;
					parameters.Set(DbfRequestParams.Field.FilterField, fieldsStr);
					parameters.Set(DbfRequestParams.Field.FilterValue, TextMerger.URISafe(valuesStr));
					// These Set calls act on the clone, so ShowThisCommand, ShowThisLink and the
					// edit and delete links below all carry the group filter.
					parameters.EnableFiltering = true;
				}
				headerTags["SingleItemWebPath"] = singleitemwebpath;
				headerTags["HasShowThisCommand"] = false;
				headerTags["IsNotEdit"] = parameters != null && parameters[DbfRequestParams.Field.Edit] == null;
				headerTags["ShowThisCommand"] = CreateLink(config, singleitemwebpath, GlyphIcon("icon-zoom-in", "Detail", "margin-right: 3px"), null, null, null, parameters);
				headerTags["ShowThisLink"] = CreateHRefAnchor(config, "dataview.aspx", singleitemwebpath, parameters);

				if (access.Edit)
				{
					// Only "/" is escaped in the focus by CreateHRefAnchor, so "&edit=true"
					// becomes its own query parameter.
					headerTags["EditCommand"] = CreateLink(config, singleitemwebpath + "&edit=true", GlyphIcon("icon-pencil", "Edit"), "editLink", null, null,  parameters) + " ";

					headerTags["EditLink"] = CreateHRefAnchor(config, "dataview.aspx", singleitemwebpath + "&edit=true", parameters);
				}
				if (access.Delete)
				{
					CPathExpression expr = level.Path;
					// The delete action needs an ID predicate. When the path has none and the key
					// is known, a cloned path gets primarykey=key appended; otherwise the path is
					// used as it is.
					if (expr.GetLastPathItem().GetIDPredicate() == null)
					{
						if (key != null)
						{
							expr = expr.Clone();
							expr.AppendPredicate(primarykey, key);
						}
					}
					DbfRequestParams params2 = CreateDeleteLink(parameters, expr);
					headerTags["DeleteCommand"] = "<a class=editLink href=\"" + params2.ToUrl() + "\">" + GlyphIcon("icon-remove", "Delete") + "</a>";
					headerTags["DeleteLink"] = params2.ToUrl();
				}
			}
			// Child views are built only when the type declares some. One XmlSequence is stored
			// under several tags, so every entry added in the loop appears in all of them. The
			// visible ChildViews and ChildViewsMenu tags are set only for a row that is not being
			// edited.
			if (level.Type.ChildViews.Length > 0)
			{
				XmlSequence childViews = new XmlSequence();
				headerTags["InternalChildViews"] = childViews;

				if (row != null && !editable)
				{
					headerTags["LabelGoto"] = ConstantList.LabelGoto.ToString() + ":";
					headerTags["ChildViews"] = childViews;
					headerTags["ChildViewsMenu"] = childViews;
				}

				// Resolved once and reused for each child's permission check and hide-if-unset
				// query.
				IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;

				foreach (ElementField subviews in isList ? (ICollection)level.Type.SameChildViews : (ICollection)level.Type.ChildViews) // isList, we don't need to look at same child views recurviely because it's an expanded query
				{
					ComplexType t = level.Type.OwnerSchema.FindElement(subviews.ComplexType);
					// The child path is the row's own path when it has one, otherwise the level
					// path, followed by the child field name.
					CPathExpression expr2 = CPathExpression.Compile(((row != null && row.Path != null ? row.Path : level.Path.ToString())) + "/" + subviews.Name);
					bool isRepURLevelSequence; AccessFlags childViewAccess = null;
					// A failure in the security manager is traced under "Sec" and rethrown, which
					// aborts the whole header. GetPermissions receives expr2 by reference.
					try { childViewAccess = host.GetSecurityManager().GetPermissions(session, ref expr2, t, out isRepURLevelSequence, true); }
					catch (System.Exception ex) { host.DebugTrace("Sec", "OutputRowHeader: " + ex.ToString()); throw; }
					// A child is skipped when view permission is denied, when its required roles
					// are not met, or when its visible condition is false. The condition is
					// checked only when there is a row, and its compiled form is cached on the
					// field.
					if (!childViewAccess.View)
						continue;
					if (subviews != null && subviews.ReqRoles != null && !CheckFieldRoles(subviews))
						continue;
					if (!string.IsNullOrEmpty(subviews.VisibleCondition) && row != null)
						if (!EvaluateVisibility(subviews, subviews.GetTitle(), subviews.VisibleCondition, row, level.Path, ref subviews.VisibleConditionPCode, true))
							continue;

					XmlInfoSet childView = new XmlInfoSet();
					// The literal "NULL" stands in for the id in the child link when there is no
					// key.
					string id = (string)((key == null ? "NULL" : key));
					string filterfieldvalueurlpart = "";
					// Only a child of the same type as this level inherits the current filter
					// field and value in its link.
					if (level.Type.Name == t.Name && parameters.IsSet(DbfRequestParams.Field.FilterField))
						filterfieldvalueurlpart = "&filterfield=" + Uri.EscapeDataString(Convert.ToString(parameters.GetField(DbfRequestParams.Field.FilterField)) ?? "") + "&filtervalue=" + TextMerger.URISafe(parameters.GetField(DbfRequestParams.Field.FilterValue));

					if (!config.IsPendingAction)
						GetBadgeCount(ins, t, expr2, childView);
					childView["Link"] = DbfRequestParams.SanitizeForJS(CreateHRefAnchor(config, "dataview.aspx", listWebPath + id + "/" + subviews.Name, targetOverride == null ? null : "ntg=" + TextMerger.URISafe(targetOverride),
						parameters) + filterfieldvalueurlpart);
					string t2 = subviews.GetTitle();
					// Titles starting with "#" are shown as "Fields", or as "Forms" when the item
					// at ItemAt(1) of level.Seq has DataType "Folder".
					if (t2.StartsWith("#"))
					{
						t2 = "Fields";
						IDataSourceNode nd = level.Seq != null && level.Seq.Count > 0 ? level.Seq.ItemAt(1) as IDataSourceNode : null;
						if (nd != null && nd.GetChildData("DataType").ToString() == "Folder")
							t2 = "Forms";
					}
					childView["Title"] = t2;
					childView["Name"] = subviews.Name;
					int pickListX = 0, pickListY = 0;
					string icon = GetIconRef(subviews.Parent.OwnerSchema.FindElement(subviews.ComplexType).SmallIcon, out pickListX, out pickListY, "F6BE5E");
					childView["SmallIconX"] = pickListX.ToString();
					childView["SmallIconY"] = pickListY.ToString();
					childView["SmallIconHtml"] = icon;
					// Normal priority children are primary. Any other priority makes the child
					// non-primary and, outside edit mode, flags the header as having hidden
					// children.
					if (subviews.DisplayPriority == ElementField.DisplayPriorities.Normal)
						childView["Primary"] = true;
					else
					{
						childView["Primary"] = false;
						if (!editable)
							headerTags["HasHiddenChildren"] = true;
					}

					// For a focused record, a HideIfUnset child that is not TabOnly is probed with
					// a snapshot query for its ID. If a result comes back, the child is promoted
					// to primary with WasHidden true; otherwise it is demoted. Exceptions from the
					// query are swallowed, which leaves the priority-based Primary value in place.
					if (!isList && subviews.HideIfUnset && focus != null && subviews.DisplayPriority != ElementField.DisplayPriorities.TabOnly)
					{
						try
						{
							IDataSourceNode check = host.RunSnapshotQueryNode(session.StartSession(), expr2, new[] { new FieldReference("ID") });
							if (check != null)
							{
								childView["WasHidden"] = true;
								childView["Primary"] = true;
							}
							else
							{
								childView["WasHidden"] = false;
								if (!editable)
									headerTags["HasHiddenChildren"] = true;
								childView["Primary"] = false;
							}
						}
						catch { }
					}
					childViews.Add(childView);
				}

				// Without a row, or while editing, HasHiddenChildren is reset to false because the
				// child menu tags are not set.
				if (row != null && !editable)
				{
					headerTags["HasChildViews"] = childViews.Count > 0;
					headerTags["RecID"] = row.GetChildData("ID");
					headerTags["IsDesktop"] = !parameters.IsMobile;

				}
				else
				{
					headerTags["HasHiddenChildren"] = false;
				}
			}
			// The host is cast to Workspace here, so this line requires the host to be one.
			headerTags["ShowGotoList"] = ((Workspace)host).ProjConfig.ShowGotoLinks;

			return headerTags;
		}
		/// <summary>
		/// Uses the first help page whose language is empty or equals the current culture name, and
		/// whose type is null or equals the requested type; GenerateHelpText may rewrite the text.
		/// If nothing matches for "Edit", it retries once with "Record", which cannot recurse
		/// further. HelpText stays unset when no page matches.
		/// </summary>
		static void GetHelpTextData(ExpandedQueryResult.QueryResult level, DbfRequestParams parameters, XmlInfoSet headerTags, string type)
		{
			if (level.Type.HelpPages != null)
			{
				bool found = false;
				foreach (var page in level.Type.HelpPages)
				{
					if (page.Language != null && page.Language != "" && page.Language != System.Threading.Thread.CurrentThread.CurrentCulture.Name)
						continue;
					if (page.Type != null && page.Type != type)
						continue;

					bool IsPublic = true;
					string helpText = page.ViewData;
					GenerateHelpText(ref IsPublic, ref helpText, level.Type, page, parameters);
					headerTags["HelpText"] = helpText;
					found = true;
					break;
				}
				if (!found && type == "Edit")
					GetHelpTextData(level, parameters, headerTags, "Record");
			}
		}
		string GlyphIcon(string icon, string title)
		{
			return GlyphIcon(icon, title, "");
		}
		/// <summary>
		/// Renders an inline-block div whose id is "icon" plus the title without spaces, so "Show
		/// all" gives id "iconShowall".
		/// </summary>
		string GlyphIcon(string icon, string title, string style)
		{
			return "<div id=\"icon"+  title.Replace(" ", "") + "\" title=\"" + title + "\" style='" + style + "; width: 1em; height: 1em; display: inline-block'><i class='" + icon + " editIcon'></i></div>";
		}

		/// <summary>
		/// Builds parameters for a pending "_Delete" action. The action context keeps only the ID
		/// predicates and is set before ClearPredicates runs on the last item, so the context still
		/// targets the record. From is the list URL built from the stripped path, unless the
		/// request already carries a From value. View is set to PendAction, Focus is emptied and Id
		/// is removed.
		/// </summary>
		static DbfRequestParams CreateDeleteLink(DbfRequestParams parameters, CPathExpression pathLevel)
		{
			CPathExpression pathExpr = pathLevel.Clone();
			pathExpr.LeaveOnlyIDPredicates();

			DbfRequestParams param = parameters.Clone();

			param.Set(DbfRequestParams.Field.ActionID, "_Delete");
			param.Set(DbfRequestParams.Field.Actioncontext, pathExpr.ToString());
			pathExpr.GetLastPathItem().ClearPredicates();

			string from = CreateURLForXPath(pathExpr.ToString(), true, parameters).ToUrl();
			if (parameters.IsSet(DbfRequestParams.Field.From))
				from = parameters[DbfRequestParams.Field.From].ToString();

			param.Set(DbfRequestParams.Field.From, from);
			param.Set(DbfRequestParams.Field.New, "true");

			param.Set(DbfRequestParams.Field.View, "PendAction");
			param.Set(DbfRequestParams.Field.Focus, "");
			param.Remove(DbfRequestParams.Field.Id);

			return param;
		}
		/// <summary>
		/// An empty or null condition always returns true. Script conditions run only when allowDbf
		/// is set, and any exception is traced, reported through host.ReportError and yields false.
		/// </summary>
		public bool EvaluateVisibility(ElementField subview, string itemName, string condition, IDataSourceNode row, CPathExpression path, ref object pcode, bool allowDbf)
		{
			try
			{
				bool result = true;

				if (!string.IsNullOrEmpty(condition))
				{
					if (allowDbf)
					{
                        // A condition is treated as script when it starts with "=" or contains
                        // "&path", "#input" or "~". A "~" splits it into a script part and a
                        // simple part that are ANDed together.
                        if (condition.StartsWith("=") || condition.Contains("&path") || condition.Contains("#input") || condition.Contains("~"))
                        {
							string visCond = condition; bool isCond = false;
							// Only the text on each side of the first "~" is used. When the left
							// side holds "#input" the two sides swap roles. When both sides hold
							// "#input", both are combined into one script and its result is
							// returned directly.
							if (visCond.Contains("~")) {
                                visCond = visCond.Split('~')[1];
                                condition = condition.Split('~')[0];
                                if (condition.Contains("#input")) {
                                    string temp = condition.Trim();
                                    condition = visCond.Trim();
                                    visCond = temp;
									if (condition.Contains("#input")) {
										visCond = "(" + visCond + ") and (" + condition.Trim('=') + ")";
										// For example, "=#input.A>1~=#input.B<2" becomes
										// "(=#input.A>1) and (#input.B<2)", and
										// EnsureVisibilityDbfScript then strips the leading "=".
										bool results = EnsureVisibilityDbfScript(itemName, ref visCond, row, path, ref pcode);
										return results;
									}
                                }
                                isCond = true;
                            }
                            bool result2 = EnsureVisibilityDbfScript(itemName, ref visCond, row, path, ref pcode);
							// Without "~" the script result is final; with it, the result is
							// carried into the simple test below.
							if (!isCond)
								return result2;
							result = result2;
                        }

                    }

					if (condition == "False" || condition == "false")
						return false;
					if (condition == "True" || condition == "true")
						return true;

					// A simple condition must split into exactly two parts on "=". A field ending
					// in "!", as in "Status!=Open", turns the test into not-equal.
					string[] bits = condition.Split(new [] { '=' });
					if (bits.Length != 2)
						throw new ApplicationException("Error in " + itemName + ": The condition must be a valid DbfScript expression, or a simple field=value expression");
					string field = bits[0].Trim();
					bool equalsCheck = true;

					if (field.EndsWith("!"))
					{
						field = field.Trim('!');
						equalsCheck = false;
					}

					string value = bits[1].Trim();
					// Without a row a simple condition counts as visible.
					if (row == null)
						return true;
					if (condition.Contains("IsFormTrack"))
					{
						// IsFormTrack applies to NestedRecord rows and IsFormTrackF to Folder
						// rows. A matching row compares the first path item's ID predicate to a
						// fixed ID, and the exact "=True" or "!=True" forms return that result. A
						// row with another DataType returns false.
						bool isTrackedFolder = row.GetChildData("DataType") != null && ((!condition.Contains("IsFormTrackF") && row.GetChildData("DataType").ToString() == "NestedRecord")
							|| (condition.Contains("IsFormTrackF") && row.GetChildData("DataType").ToString() == "Folder"));
						if (isTrackedFolder)
						{
							isTrackedFolder = path.Path[0].GetIDPredicate() == "478e14ee-121e-4b05-9e6c-d9d5a3c9fac9";
							if (condition == "IsFormTrack=True" || condition == "IsFormTrackF=True") return isTrackedFolder;
							if (condition == "IsFormTrack!=True" || condition == "IsFormTrackF!=True") return !isTrackedFolder;
						}
						else
							return false;
					}
					// A field that the row lacks and the schema does not define raises an error,
					// which the catch below reports.
					if (row.GetChildData(field) == null)
					{
						if (((IProvidesSchema)row).Schema != null && ((IProvidesSchema)row).Schema.FindElement(((IProvidesSchema)row).SchemaElementName).FindField(field) == null)
							throw new ApplicationException("The visible or enabled condition for " + itemName + " references a field " + field + " that is not in the record of the parent view");
					}
					object v = row.GetChildData(field);
					string isEqual = v == null ? "" : v.ToString();
					if (value == "false")
						value = "False";
					if (value == "true")
						value = "True";
					// An empty or null field value counts as "False", so "Flag=false" on an unset
					// field returns the script result, or true when no script ran.
					if (value == "False" && isEqual == "")
						return result;
					// A foreign-link value is compared by its display text.
					if (!string.IsNullOrEmpty(Schema.GetForeignLinkFieldDisplay(isEqual)))
						isEqual = Schema.GetForeignLinkFieldDisplay(isEqual);
					// For example, "Status!=Open" on a row whose Status is "Closed" gives true,
					// ANDed with any script result.
					return (value == isEqual ? equalsCheck : !equalsCheck) && result;
				}
				return true;
			}
			catch (System.Exception ex)
			{
				host.DebugTrace("EnsureVisible", "Error with visible condition: " + ex.ToString());
				host.ReportError(this, "Internal Error", "There was a problem with the visibility condition", "The visibility condition '" + condition + "' for " + itemName + " caused an error: " + ex.Message, true, null);
				return false;
			}
		}
		/// <summary>
		/// The condition is compiled only when pcode is null, and the compiled code is stored back
		/// through the reference so later calls reuse it; the compile happens before the null-row
		/// check. A null row gives false. The row gets a Path from path if it has none. The script
		/// sees the variables input, path and root. A null result gives false, and any error is
		/// traced and gives false without being reported.
		/// </summary>
		private bool EnsureVisibilityDbfScript(string itemName, ref string condition, IDataSourceNode row, CPathExpression path, ref object pcode)
		{
			if (condition.StartsWith("="))
				condition = condition.Substring(1);

			if(pcode == null){
				object _extras = null;
				pcode = ConditionalFormattingScriptEngine.PreCompile(host, row, null, condition, false, false, ref _extras);
			}
			QueryExpressions.ProgramState state = new QueryExpressions.ProgramState();

			if (row == null)
				return false;
			if(row.Path == null)
				row.Path = path == null ? null : path.ToString();

			state.Vars.Add("input", row);
			state.Vars.Add("path", path);
			state.Vars.Add("root", CPathExpression.Compile("/"));
			try
			{
				ExpressionEngine engine = ConditionalFormattingScriptEngine.SetUpExpressionEngine(host, row, path, false, state, new string[] { });
				object val = engine.Execute((CodeStream)pcode);
				return val != null && (bool)ZenriNex.Utility.ChangeType(val, typeof(bool));
			}
			catch (System.Exception ex)
			{
				host.DebugTrace("Visible Condition", "Error in the visible condition for '" + itemName + "': " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Wraps the link in empty bold tags and adds two non-breaking spaces after it.
		/// </summary>
		string CreateLink(string link, string name)
		{
			string style2 = "";
			return "<b></b><a " + style2 + " href=\"" + link + "\">" + name + "</a><b></b>&nbsp;&nbsp;";
		}

		string CreateHRefAnchor(WebPageInstance.ViewConfig config, string page, string focus, DbfRequestParams parameters)
		{
			return CreateHRefAnchor(config, page, focus, null, parameters);
		}
		string CreateHRefAnchor(WebPageInstance.ViewConfig config, string page, string focus, string additionalAttrs, DbfRequestParams parameters)
		{
			return CreateHRefAnchor(config, page, focus, additionalAttrs, parameters, null);
		}
		/// <summary>
		/// Full form of the anchor builder. Parameters are cloned, their editing fields removed and
		/// they are serialized together with additionalAttrs; view and focus are then written from
		/// config.Name and focus. For example, page "dataview.aspx", view "Main", focus "orders/5"
		/// and no parameters give "dataview.aspx?view=Main&amp;focus=orders%2F5". Only "/" in focus
		/// is escaped.
		/// </summary>
		string CreateHRefAnchor(WebPageInstance.ViewConfig config, string page, string focus, string additionalAttrs, DbfRequestParams parameters, string from)
		{
			if (focus == null)
				focus = "";

			if (parameters != null)
			{
				parameters = parameters.Clone();
				parameters.RemoveEditingFields();
				additionalAttrs = parameters.ToUrl(additionalAttrs, true, DbfRequestParams.Field.Focus, DbfRequestParams.Field.View);
			}
			// From is added last, encoded with URISafe and joined with "&" when other attributes
			// exist.
			if (from != null)
				additionalAttrs = (additionalAttrs != null ? additionalAttrs + "&" : "") + "from=" + TextMerger.URISafe(from);
			string link = page + "?view=" + config.Name + "&focus=" + focus.Replace("/", "%2F") + (additionalAttrs != null ? "&" + additionalAttrs : "");
			return link;
		}

		string CreateLink(WebPageInstance.ViewConfig config, string focus, string name, string styleClass)
		{
			return CreateLink(config, focus, name, styleClass, "dataview.aspx");
		}
		string CreateLink(WebPageInstance.ViewConfig config, string focus, string name, string styleClass, string filename)
		{
			return CreateLink(config, focus, name, styleClass, filename, null, null);
		}
		string CreateLink(WebPageInstance.ViewConfig config, string focus, string name, string styleClass, string filename, string additionalParams, DbfRequestParams parameters)
		{
			return CreateLink(config, focus, name, styleClass, filename, additionalParams, parameters, false);
		}
		/// <summary>
		/// Adds a class attribute when styleClass is given. A popup link is wrapped in a
		/// showActionOnScreen call, quoted with &amp;apos;, unless the parameters say the client is
		/// mobile.
		/// </summary>
		string CreateLink(WebPageInstance.ViewConfig config, string focus, string name, string styleClass, string filename, string additionalParams, DbfRequestParams parameters, bool popup)
		{
			string style = "";
			if (styleClass != null)
				style = "class=" + styleClass + " ";
			string link = CreateHRefAnchor(config, filename, focus, additionalParams, parameters);
			if (popup)
			{
				if(parameters == null || parameters != null && !parameters.IsMobile)
					link = "javascript:showActionOnScreen(&apos;" + link + "&apos;)";
			}
			return "<a " + style + " href=\"" + link + "\">" + name + "</a>";
		}
		string CreateLink(WebPageInstance.ViewConfig config, string focus, string name)
		{
			return CreateLink(config, focus, name, null);
		}

		/// <summary>
		/// Walks the layout path from the root element of the query result schema. Each segment
		/// looks up its field in the current type and moves to that field's complex type. It
		/// returns null when a type along the way is missing. An empty path gives the root type's
		/// title; otherwise it gives the last field's title, or its type's title when the field has
		/// none.
		/// </summary>
		string GetFieldTitleForLayout(XmlDataView view, XmlDataView.ProcessedLayoutForType layout)
		{
			CPathExpression path = CPathExpression.Compile(layout.Path);
			ISchemaSource source2 = host.Resolve(GetDefaultDatabase()) as ISchemaSource;
			Schema schema; string schemaElementName;
			source2.GetQueryResultSchema(out schema, out schemaElementName);
			ComplexType t = schema.FindElement(schemaElementName);
			ElementField f = null;
			foreach (CPathItem i in path.Path)
			{
				if (t == null)
					return null;
				f = t.FindField(i.Name);
				t = schema.FindElement(f.ComplexType);
			}
			if (f == null)
				return t.GetTitle();
			if (f.GetTitle() == null)
				return schema.FindElement(f.ComplexType).GetTitle();
			return f.GetTitle();
		}
	}
}
