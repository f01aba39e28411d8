using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using ZenriNex;
using ObleRen;
using AppSharp.TextProcessing;
using static ZenriNex.Schema;

namespace WebViewServer
{
	/// <summary>
	/// The members of the view server that its pages call: the default store, role checks, row and
	/// form rendering, TSV export, the page dispatch of GetPage and the posting of data.
	/// </summary>
	public partial class WebViewServer
	{
		/// <summary>The listener serving this view server, null until StartServer.</summary>
		public WebServer Server
		{
			get { return server; }
		}

		/// <summary>
		/// The data store requests use when the URL names none: DefaultDataStore when it is set,
		/// else the project's default database.
		/// </summary>
		public string GetDefaultDatabase()
		{
			if (!string.IsNullOrEmpty(DefaultDataStore))
				return DefaultDataStore;
			return ((Workspace)host).ProjConfig.DefaultDatabase;
		}

		/// <summary>
		/// True when the field names no required role ('|'-separated), when no user is signed in
		/// (no user database), when the user is an administrator, or when the user holds one of the
		/// roles.
		/// </summary>
		internal bool CheckFieldRoles(ElementField field)
		{
			if (field == null || string.IsNullOrEmpty(field.ReqRoles))
				return true;
			Radeo.Utilities.UserManager.User user = Radeo.Utilities.Utility.ActionSender.User;
			if (user == null || user.IsAdmin)
				return true;
			string groups = "," + user.GroupNames + ",";
			foreach (string role in field.ReqRoles.Split('|'))
			{
				if (role.Trim() != "" && groups.Contains("," + role.Trim() + ","))
					return true;
			}
			return false;
		}

		static string GoodForHtmlValue(string text)
		{
			return text == null ? "" : HttpUtility.HtmlEncode(text);
		}

		/// <summary>
		/// The browser sends its offset as "tz" (minutes behind UTC, as getTimezoneOffset gives
		/// it). toClient false turns a time the user typed into server time; true turns a server
		/// time into the user's. Without "tz" the time is left as it is.
		/// </summary>
		DateTime TimeZoneCorrection(DbfRequestParams parameters, DateTime dt, bool toClient)
		{
			int clientOffset;
			if (parameters == null || parameters.GetField("tz") == null || !int.TryParse(parameters.GetField("tz"), out clientOffset))
				return dt;
			if (dt == DateTime.MinValue || dt == DateTime.MaxValue || dt.TimeOfDay == TimeSpan.Zero)
				return dt;
			TimeSpan serverOffset = TimeZone.CurrentTimeZone.GetUtcOffset(dt);
			TimeSpan difference = serverOffset + TimeSpan.FromMinutes(clientOffset);
			return toClient ? dt - difference : dt + difference;
		}

		/// <summary>The row's title (brackets removed) and its title as stored.</summary>
		void GetRowTitle(IDataSourceNode row, ref string title, ref string storedTitle)
		{
			object t = row == null ? null : XmlInfoSet.GetTitle(row);
			storedTitle = t == null ? "" : t.ToString();
			title = RemoveSquareBrackets(storedTitle);
		}

		/// <summary>
		/// The columns of a level in field order: primitive fields that are visible, not the ID.
		/// onlyVisible leaves out hidden and admin-only fields for non-admins; includeChildViews adds
		/// the non-primitive fields as child-view columns.
		/// </summary>
		List<SelectedColumn> GetSelectedColumns(ExpandedQueryResult.QueryResult level, bool onlyVisible, bool includeChildViews, DbfRequestParams parameters)
		{
			List<SelectedColumn> cols = new List<SelectedColumn>();
			bool isAdmin = Radeo.Utilities.Utility.ActionSender.User == null || Radeo.Utilities.Utility.ActionSender.User.IsAdmin;
			foreach (ElementField field in level.Type.GetSortedFields())
			{
				if (field.Name == "ID")
					continue;
				if (!field.IsTypePrimitive && !includeChildViews)
					continue;
				if (onlyVisible && (!field.IsVisible() || field.HideContent || (field.AdminOnly && !isAdmin)))
					continue;
				SelectedColumn col = new SelectedColumn();
				col.ColumnName = field.Name;
				col.Title = field.GetTitle();
				col.IsChildView = !field.IsTypePrimitive;
				cols.Add(col);
			}
			return cols;
		}

		/// <summary>
		/// Hidden inputs every posted form carries: where to return to, the view and focus, the
		/// record type and path, and the session's anti-forgery token.
		/// </summary>
		string GenerateHiddenFieldsHtml(DbfRequestParams parameters, ComplexType ctype, IDataSourceNode node)
		{
			StringBuilder sb = new StringBuilder();
			Action<string, object> hidden = (name, value) =>
			{
				if (value != null)
					sb.Append("<input type=hidden name=\"" + name + "\" id=\"" + name + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value.ToString()) + "\">");
			};
			hidden("from", parameters[DbfRequestParams.Field.From]);
			hidden("view", parameters[DbfRequestParams.Field.View]);
			hidden("focus", parameters[DbfRequestParams.Field.Focus]);
			hidden("actionid", parameters[DbfRequestParams.Field.ActionID]);
			hidden("actioncontext", parameters[DbfRequestParams.Field.Actioncontext]);
			hidden("global", parameters[DbfRequestParams.Field.Global]);
			hidden("_type", ctype == null ? null : ctype.Name);
			hidden(pathField, node == null ? null : node.Path);
			WebPageInstance ins = Radeo.Utilities.Utility.ActionSender.Sender as WebPageInstance;
			if (ins != null)
				hidden("_csrftok", ins.SessCSRFTok);
			return sb.ToString();
		}

		/// <summary>
		/// A new record of the type with its default values, for forms that create one. pathWOId is
		/// the path of the list the record goes into (the last step without its predicates).
		/// </summary>
		IDataSourceNode PrepareTemplate(WebPageInstance.ViewConfig config, DbfRequestParams parameters, ComplexType ctype, IDataSourceNode existing, string path, ref string pathWOId)
		{
			CPathExpression cpath = string.IsNullOrEmpty(path) ? new CPathExpression() : CPathExpression.Compile(path);
			if (cpath.GetLastPathItem() != null)
				cpath.GetLastPathItem().ClearPredicates();
			pathWOId = cpath.ToString();

			XmlInfoSet template = new XmlInfoSet(ctype.OwnerSchema, ctype.Name);
			XmlInfoSet.SetDefaults(template);
			if (existing != null)
			{
				foreach (ElementField field in ctype.GetSortedFields())
				{
					if (field.IsTypePrimitive && field.Name != "ID" && existing.GetChildData(field.Name) != null)
						template[field.Name] = existing.GetChildData(field.Name);
				}
			}
			// values given in the request ("def_Field=value") preset the form
			foreach (DictionaryEntry de in parameters.Lookup)
			{
				string key = de.Key.ToString();
				if (key.StartsWith("def_") && ctype.FindField(key.Substring(4)) != null)
					template[key.Substring(4)] = de.Value;
			}
			return template;
		}

		/// <summary>
		/// The HTML input for one field of a form: a text box, a check box, a date box, a text area
		/// for long text, a select for enumerations, a file input for files; read-only fields show
		/// their value. postCounter numbers the inputs (tab order).
		/// </summary>
		string GetHtmlEditCtlForField(WebPageInstance ins, bool isNew, XmlInfoSet tags, ElementField field, object value, string rowPrefix, string idSuffix, DbfRequestParams parameters, string extraAttrs, out bool docIdExists, IDataSourceNode row, bool first, string path, ref int postCounter)
		{
			docIdExists = false;
			string name = rowPrefix + field.Name + idSuffix;
			string attrs = " name=\"" + name + "\" id=\"" + name + "\" tabindex=\"" + (postCounter++) + "\"" + (extraAttrs ?? "");
			string text = value == null ? "" : value.ToString();
			if (value is DateTime)
			{
				DateTime dt = TimeZoneCorrection(parameters, (DateTime)value, true);
				text = dt == DateTime.MinValue ? "" : (dt.TimeOfDay == TimeSpan.Zero ? dt.ToShortDateString() : dt.ToString("g"));
			}
			else if (value is FileData)
			{
				docIdExists = true;
				text = ((FileData)value).FileName;
			}
			text = HttpUtility.HtmlAttributeEncode(text);

			if (field.ReadOnly || field.IsCalculated || (field.EditAdminOnly && Radeo.Utilities.Utility.ActionSender.User != null && !Radeo.Utilities.Utility.ActionSender.User.IsAdmin))
				return "<span class=readOnlyField id=\"" + name + "\">" + text + "</span>";
			if (field.PrimitiveDataType == typeof(bool))
				return "<input type=hidden name=\"" + name + "\" value=\"false\"><input type=checkbox value=\"true\"" + attrs + ((value is bool && (bool)value) ? " checked" : "") + ">";
			if (field.PrimitiveDataType == typeof(DateTime))
				return "<input type=text class=dateField" + attrs + " value=\"" + text + "\">";
			if (field.PrimitiveDataType == typeof(FileData))
				return (docIdExists ? "<span class=fileName>" + text + "</span> " : "") + "<input type=file" + attrs + ">";
			if (field.IsEnum && field.Restrictions != null && field.Restrictions.Enumeration != null)
			{
				StringBuilder sb = new StringBuilder("<select" + attrs + "><option value=\"\"></option>");
				foreach (object option in field.Restrictions.Enumeration)
				{
					string o = HttpUtility.HtmlAttributeEncode(option.ToString());
					sb.Append("<option value=\"" + o + "\"" + (o == text ? " selected" : "") + ">" + o + "</option>");
				}
				return sb.Append("</select>").ToString();
			}
			if (field.VisualSize == ElementField.VisualSizeType.ExtraLarge || (field.PrimitiveDataType == typeof(string) && field.MaxSize == 0 && field.SpecialField == ElementField.SpecialFieldOptions.Lob))
				return "<textarea" + attrs + ">" + text + "</textarea>";
			return "<input type=text" + attrs + " value=\"" + text + "\"" + (field.MaxSize > 0 ? " maxlength=" + field.MaxSize : "") + ">";
		}

		/// <summary>
		/// The form that edits (or, with isNew, creates; with isFind, searches for) a record of the
		/// type. headerOnly gives just the opening form tag and its hidden fields, for callers that
		/// add their own inputs and close the form.
		/// </summary>
		internal string GenerateEditForm(WebPageInstance ins, string view, string focus, string pathWOId, DbfRequestParams parameters, ComplexType ctype, IDataSourceNode record, bool headerOnly, bool isFind, bool isNew, bool ajax)
		{
			DbfRequestParams formParams = parameters.Clone();
			if (view != null)
				formParams.Set(DbfRequestParams.Field.View, view);
			if (focus != null)
				formParams.Set(DbfRequestParams.Field.Focus, focus);

			StringBuilder sb = new StringBuilder();
			string action = isFind ? runFindPage : commitUpdatePage;
			sb.Append("<form method=post enctype=\"multipart/form-data\" id=editForm name=editForm action=\"" + action + "\"" + (ajax ? " onsubmit=\"return postForm(this);\"" : "") + ">");
			sb.Append(GenerateHiddenFieldsHtml(formParams, ctype, record));
			if (isNew)
				sb.Append("<input type=hidden name=\"new\" value=\"true\">");
			if (pathWOId != null)
				sb.Append("<input type=hidden name=\"_listpath\" value=\"" + HttpUtility.HtmlAttributeEncode(pathWOId) + "\">");
			if (headerOnly)
				return sb.ToString();

			sb.Append("<table class=editTable>");
			int postCounter = 1;
			bool first = true;
			foreach (ElementField field in ctype.GetSortedFields())
			{
				if (!field.IsTypePrimitive || field.Name == "ID" || !field.IsVisible())
					continue;
				if (field.AdminOnly && Radeo.Utilities.Utility.ActionSender.User != null && !Radeo.Utilities.Utility.ActionSender.User.IsAdmin)
					continue;
				if (!CheckFieldRoles(field))
					continue;
				if (isFind && field.ExcludeFromFind)
					continue;
				object value = record == null ? (isNew ? field.GetDefaultValue() : null) : record.GetChildData(field.Name);
				bool docIdExists;
				sb.Append("<tr><td class=fieldTitle><label for=\"" + field.Name + "\">" + HttpUtility.HtmlEncode(field.GetTitle()) + "</label></td><td class=fieldValue>");
				sb.Append(GetHtmlEditCtlForField(ins, isNew, null, field, value, "", "", parameters, null, out docIdExists, record, first, focus, ref postCounter));
				sb.Append("</td></tr>");
				first = false;
			}
			sb.Append("</table><input type=submit class=saveButton value=\"" + (isFind ? "Find" : "Save") + "\"></form>");
			return sb.ToString();
		}

		/// <summary>
		/// Evaluates the field's conditional formats against the row and gives the CSS of those
		/// whose condition holds (later formats win).
		/// </summary>
		internal void Evaluateformatting(ElementField field, ElementField.ConditionalFormatting[] formats, IDataSourceNode row, ref string style)
		{
			if (formats == null)
				return;
			StringBuilder css = new StringBuilder(style ?? "");
			CPathExpression path = row == null || string.IsNullOrEmpty(row.Path) ? null : CPathExpression.Compile(row.Path);
			foreach (ElementField.ConditionalFormatting f in formats)
			{
				object pcode = f.ConditionTag;
				if (!EvaluateVisibility(field, "formatting", f.Condition, row, path, ref pcode, true))
					continue;
				f.ConditionTag = pcode;
				if (f.ApplyFontBold)
					css.Append(f.SetFontBold ? "font-weight: bold; " : "font-weight: normal; ");
				if (f.ApplyFontItalics)
					css.Append(f.SetFontItalics ? "font-style: italic; " : "font-style: normal; ");
				if (f.ApplyFontStrikeOut)
					css.Append(f.SetFontStrikeOut ? "text-decoration: line-through; " : "text-decoration: none; ");
				if (f.ApplyFontColor && f.SetFontColor != null)
					css.Append("color: " + f.SetFontColor + "; ");
				if (f.ApplyBackgroundColor && f.SetBackgroundColor != null)
					css.Append("background-color: " + f.SetBackgroundColor + "; ");
			}
			style = css.ToString();
		}

		/// <summary>
		/// A record of the type can be made on the fly (from a typed foreign-link value) when the
		/// type allows users to create and the security manager grants create on the list.
		/// </summary>
		void IsSuitableForInlineCreate(ref bool creatable, IQuerySourceSession db, ref CPathExpression checkP, ComplexType fieldType)
		{
			creatable = false;
			if (fieldType.CanUserCreate == false)
				return;
			bool pathChanged;
			AccessFlags acc = host.GetSecurityManager().GetPermissions(db, ref checkP, fieldType, out pathChanged, true);
			creatable = acc.Create && acc.Allow;
		}

		XmlInfoSet OutputRow(WebPageInstance ins, string view, string focus, WebPageInstance.ViewConfig config, string listWebPath, string pathPrefix, string title,
			IDataSourceNode rowForTitle, IDataSourceNode row, ExpandedQueryResult.QueryResult level, bool includeListCommand, bool editable, int rowIndex, int count,
			ref bool draggable, FormMode mode, string fieldLink, ref string viewAutomationError, bool isList, string targetOverride, DbfRequestParams parameters,
			string origURI, XmlInfoSet tags, bool forAx)
		{
			return OutputRow(ins, view, focus, config, listWebPath, pathPrefix, title, rowForTitle, row, row, level, includeListCommand, editable, rowIndex, count,
				ref draggable, mode, fieldLink, ref viewAutomationError, isList, targetOverride, parameters, origURI, false, tags, forAx);
		}

		/// <summary>
		/// One row of a data view: its header (titles, links, child views), and either its cells
		/// (formatted values of the selected columns) or, when editable, the form that edits or
		/// creates it. data is the record the cells show.
		/// </summary>
		XmlInfoSet OutputRow(WebPageInstance ins, string view, string focus, WebPageInstance.ViewConfig config, string listWebPath, string pathPrefix, string title,
			IDataSourceNode rowForTitle, IDataSourceNode row, IDataSourceNode data, ExpandedQueryResult.QueryResult level, bool includeListCommand, bool editable,
			int rowIndex, int count, ref bool draggable, FormMode mode, string fieldLink, ref string viewAutomationError, bool isList, string targetOverride,
			DbfRequestParams parameters, string origURI, bool processAutoExpands, XmlInfoSet tags, bool forAx)
		{
			if (tags == null)
				tags = new XmlInfoSet();
			IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
			CPathExpression path = row != null && !string.IsNullOrEmpty(row.Path) ? CPathExpression.Compile(row.Path) : level.Path.Clone();
			bool pathChanged;
			AccessFlags access = host.GetSecurityManager().GetPermissions(session, ref path, level.Type, out pathChanged, mode == FormMode.New);
			if (level.Type.CanUserEdit == false)
				access.Edit = false;
			if (level.Type.CanUserDelete == false)
				access.Delete = false;
			if (level.Type.CanUserCreate == false)
				access.Create = false;
			if (!access.View && !editable)
				return null;

			XmlInfoSet ret = new XmlInfoSet();
			XmlInfoSet header = OutputRowHeader(tags, ins, view, focus, config, listWebPath ?? "", pathPrefix, title, rowForTitle, row, level, includeListCommand,
				MaxCols, rowIndex, count, access, editable, targetOverride, parameters, origURI, isList, forAx);
			ret["Header"] = header;
			ret["Mode"] = mode.ToString();
			ret["Path"] = row == null ? null : row.Path;
			ret["ID"] = row == null ? null : row.GetChildData(level.Type.PrimaryKey.Field1);

			if (editable)
			{
				if (mode == FormMode.New && !access.Create)
					throw new ApplicationException("Permission denied. You do not have rights to create this record.");
				if (mode == FormMode.None && !access.Edit)
					throw new ApplicationException("Permission denied. You do not have rights to change this record.");
				string pathWOId = null;
				IDataSourceNode record = data;
				if (mode == FormMode.New || mode == FormMode.Find)
					record = mode == FormMode.Find ? null : PrepareTemplate(config, parameters, level.Type, null, level.Path.ToString(), ref pathWOId);
				ret["FormMarkup"] = GenerateEditForm(ins, config == null ? view : config.Name, focus, pathWOId, parameters, level.Type, record, false, mode == FormMode.Find, mode == FormMode.New, false);
				return ret;
			}

			draggable = draggable || (access.Edit && level.Field != null && level.Field.Sequence && isList);
			ret["Draggable"] = draggable;

			XmlSequence cells = new XmlSequence();
			ret["Cells"] = cells;
			if (data != null)
			{
				foreach (SelectedColumn col in GetSelectedColumns(level, true, false, parameters))
				{
					ElementField field = level.Type.FindField(col.ColumnName);
					if (field == null || !CheckFieldRoles(field))
						continue;
					object val = data.GetChildData(field.Name);
					string extraAttrs = "";
					bool dontTouch = false;
					string shown = val == null ? "" : ApplyDefaultFormatting(host, field, val is DateTime ? (object)TimeZoneCorrection(parameters, (DateTime)val, true) : val, ref extraAttrs, true, ref dontTouch);
					string style = "";
					if (field.Formatting != null)
						Evaluateformatting(field, field.Formatting, data, ref style);
					XmlInfoSet cell = new XmlInfoSet();
					cell["Name"] = field.Name;
					cell["Title"] = Radeo.Utilities.Utility.ToString(col.Title);
					cell["Value"] = shown;
					cell["Style"] = style;
					cell["ExtraAttrs"] = extraAttrs;
					cells.Add(cell);
					ret[field.Name] = shown;
				}
			}
			if (processAutoExpands && header["InternalChildViews"] is XmlSequence)
			{
				XmlSequence autoExpands = (XmlSequence)header["InternalChildViews"];
				ret["AutoExpands"] = autoExpands;
				if (autoExpands.Count > 0)
					ret["SelAutoExpand"] = autoExpands.ItemAt(1);
			}
			return ret;
		}

		/// <summary>
		/// The records of the view at the focus as tab-separated text: a line of column titles, then
		/// a line per record (tabs and line breaks in values become spaces). format "html" gives an
		/// HTML table of the same instead.
		/// </summary>
		string GenerateTsvOutput(WebPageInstance ins, WebPageInstance.ViewConfig config, WebPath focus, int page, string originalURI, string format, DbfRequestParams parameters)
		{
			ComplexType ctype;
			string xpath = CreateXPathFromWebPath(ins, config.Name, focus ?? new WebPath(), out ctype);
			bool moreRows;
			string redirect = null;
			ExpandedQueryResult result = RunViewQuery(ins, config, xpath, focus ?? new WebPath(), page, out moreRows, false, false, parameters, ref redirect, false);
			ExpandedQueryResult.QueryResult level = result.MainResult;
			List<SelectedColumn> cols = GetSelectedColumns(level, true, false, parameters);
			bool html = format != null && format.ToUpper() == "HTML";

			StringBuilder sb = new StringBuilder();
			sb.Append(html ? "<table><tr>" : "");
			for (int i = 0; i < cols.Count; i++)
			{
				string t = Radeo.Utilities.Utility.ToString(cols[i].Title) ?? cols[i].ColumnName;
				sb.Append(html ? "<th>" + HttpUtility.HtmlEncode(t) + "</th>" : (i > 0 ? "\t" : "") + TsvSafe(t));
			}
			sb.Append(html ? "</tr>" : "\r\n");
			if (level.Seq != null)
			{
				foreach (IDataSourceNode node in level.Seq)
				{
					sb.Append(html ? "<tr>" : "");
					for (int i = 0; i < cols.Count; i++)
					{
						object val = node.GetChildData(cols[i].ColumnName);
						string text;
						if (val == null)
							text = "";
						else if (val is DateTime)
							text = ((DateTime)val).ToString(((DateTime)val).TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss");
						else if (val is FileData)
							text = ((FileData)val).FileName;
						else
						{
							ElementField field = level.Type.FindField(cols[i].ColumnName);
							text = field != null && !string.IsNullOrEmpty(field.ForeignLink) ? Schema.GetForeignLinkFieldDisplay(val.ToString()) : val.ToString();
						}
						sb.Append(html ? "<td>" + HttpUtility.HtmlEncode(text) + "</td>" : (i > 0 ? "\t" : "") + TsvSafe(text));
					}
					sb.Append(html ? "</tr>" : "\r\n");
				}
			}
			sb.Append(html ? "</table>" : "");
			return sb.ToString();
		}

		/// <summary>
		/// The value as the page shows it: dates and numbers through the field's format string,
		/// yes/no for booleans, the display text of foreign links and the name of files (as links
		/// to the record or file when allowLinks), other text HTML-encoded with line breaks kept.
		/// Numbers are aligned right through extraAttrs. dontTouchValue tells that the value was
		/// shown as given.
		/// </summary>
		public static string ApplyDefaultFormatting(IQueryEngineHost host, ElementField field, object val, ref string extraAttrs, bool allowLinks, ref bool dontTouchValue,
			bool applyFormatString, IDataSourceNode row, DbfRequestParams parameters, bool forEdit, ObleRen.BizScript.QueryExpressions exprs, IDataSourceNode node, string origURI)
		{
			dontTouchValue = false;
			string rowPath = (node ?? row) != null ? (node ?? row).Path : null;
			if (val == null || val == DBNull.Value)
				return "";
			string format = applyFormatString && field != null && !string.IsNullOrEmpty(field.FormatString) ? field.FormatString : null;
			if (val is DateTime)
			{
				DateTime dt = (DateTime)val;
				if (dt == DateTime.MinValue)
					return "";
				return format != null ? dt.ToString(format) : dt.TimeOfDay == TimeSpan.Zero ? dt.ToShortDateString() : dt.ToString("g");
			}
			if (val is bool)
				return (bool)val ? "Yes" : "No";
			if (val is double || val is decimal || val is int || val is long || val is float)
			{
				extraAttrs = (extraAttrs ?? "") + " align=right";
				return format != null ? ((IFormattable)val).ToString(format, null) : val.ToString();
			}
			if (val is FileData)
			{
				string name = HttpUtility.HtmlEncode(((FileData)val).FileName ?? "");
				if (!allowLinks || string.IsNullOrEmpty(rowPath) || field == null)
					return name;
				return "<a href=\"getfile.aspx?path=" + HttpUtility.UrlEncode(rowPath) + "&field=" + HttpUtility.UrlEncode(field.Name) + "\">" + name + "</a>";
			}
			if (val is IDataSource)
				return "";
			string text = val.ToString();
			if (field != null && !string.IsNullOrEmpty(field.ForeignLink))
			{
				string display = HttpUtility.HtmlEncode(Schema.GetForeignLinkFieldDisplay(text) ?? text);
				string linkPath = Schema.GetForeignLinkFieldPath(text);
				if (allowLinks && !field.FLSuppressDrilldowns && !string.IsNullOrEmpty(linkPath))
					return "<a href=\"" + HttpUtility.HtmlAttributeEncode(CreateURLForXPath(linkPath, true, parameters ?? new DbfRequestParams()).ToUrl()) + "\">" + display + "</a>";
				return display;
			}
			if (allowLinks && (text.StartsWith("http://") || text.StartsWith("https://")) && !text.Contains(" "))
				return "<a href=\"" + HttpUtility.HtmlAttributeEncode(text) + "\" target=_blank>" + HttpUtility.HtmlEncode(text) + "</a>";
			dontTouchValue = format == null;
			return HttpUtility.HtmlEncode(format != null ? string.Format("{0:" + format + "}", val) : text).Replace("\r\n", "<br>").Replace("\n", "<br>");
		}

		static string TsvSafe(string text)
		{
			return text == null ? "" : text.Replace("\t", " ").Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
		}
	}
}
