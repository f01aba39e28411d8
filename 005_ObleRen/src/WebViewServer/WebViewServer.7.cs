/*
 * Builds pages for a web control that answers data requests. OutputListHeader fills the header
 * XmlInfoSet for a list view: title, create and find links, actions, preset filters, a quick-entry
 * form and sortable columns. ParseUrlRequest runs early in a request and splits the path into an
 * upper-case page name and a type. It also sets ActionSender's user from the session instance,
 * which CheckViewPermissions and OutputListHeader later read for admin and role checks.
 * CheckViewPermissions stores its chosen view on the user as SecureDefaultView, so later calls
 * return at once. SwitchLanguage sets the session culture, and ExpandFile renders an HTML template
 * through the reports engine.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Radeo.Utilities;
using static Radeo.Utilities.Utility;
using AppSharp.TextProcessing;
using ZenriNex;
using System.Collections;
using AppSharp.XAML;
using ObleRen;
using System.Text;
using System.Data.SqlClient;
using System.Threading;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Mail;

namespace WebViewServer
{
  public partial class WebViewServer : UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
  {
    /// <summary>
    /// Fills header with what the list template needs for one query level and adds footer and help
    /// text to tags. previewField ends up as the name of the last preview field in sorted order, or
    /// stays as passed if there is none. Errors from the security manager are logged and rethrown.
    /// </summary>
    private void OutputListHeader(WebPageInstance ins, WebPath wpath, ZenriNex.XmlInfoSet header, string pathPrefix, WebPageInstance.ViewConfig config, string listCTypeTitle, ExpandedQueryResult.QueryResult level, string focus, bool isedit, bool isnew, bool isfind, ref string previewField, DbfRequestParams parameters, string originalURI, ZenriNex.XmlInfoSet tags, bool forAx)
    {
      // The footer depends on mode: the edit footer for edit or new, the display footer otherwise,
      // both taken from the project config of the host cast to Workspace.
      tags.Add("footerText", (isedit | isnew) ? ((Workspace)host).ProjConfig.FooterEdit : ((Workspace)host).ProjConfig.FooterDisplay);

      // noNewLine turns false only for a non-sequence field that already holds rows. A
      // single-valued field with an existing value therefore gets no create link.
      bool noNewLine = true;
      if (level != null)
      {
        if (!level.Field.Sequence && level.Seq != null && level.Seq.Count > 0)
          noNewLine = false;
      }
      else
        noNewLine = true;

      // Title precedence is listCTypeTitle, then level.Title, then the type name. For example, a
      // null listCTypeTitle with an empty level.Title falls back to the type name.
      string title = listCTypeTitle;
      string head = level.Type.Name;
      string title2 = level.Title;
      if (title != null)
        title2 = title;
      if (title2 != "" && title2 != null)
        head = title2;
      header["Title"] = head;
      AccessFlags acc = new AccessFlags();
      CPathExpression path = level.Path;
      bool hasGroupFlag = false;

      try
      {
        // path is passed by ref, so the path later passed to the quick-entry controls is whatever
        // this call leaves in it.
        acc = host.GetSecurityManager().GetPermissions((host.Resolve(GetDefaultDatabase()) as IQuerySourceSession), ref path, level.Type, out hasGroupFlag, false);
      }
      catch (Exception ex)
      {
        host.DebugTrace("Sec", "OutputRowHeader2: " + ex.ToString());
        throw;
      }

      // The type's CanUser flags and EditAdminOnly can only remove rights granted by the security
      // manager, never add them.
      if (level.Type.CanUserCreate == false)
        acc.Create = false;

      if (level.Type.CanUserEdit == false)
        acc.Edit = false;

      if (level.Type.CanUserDelete == false)
        acc.Delete = false;

      // When no user is set, the EditAdminOnly restriction is not applied.
      if (level.Field.EditAdminOnly && ActionSender.User != null && !ActionSender.User.IsAdmin)
      {
        acc.Edit = false;
        acc.Create = false;
        acc.Delete = false;
      }

      string newLink = "";
      string newURL = "";
      string findLink = "";
      string findURL = "";

      // The create link appears only in plain list display, when the user may create and noNewLine
      // holds.
      if (acc.Create && !isedit && !isnew && noNewLine && wpath.IsList)
      {
        newURL = pathPrefix + "&new=true";
        // CreateLink receives the raw query string; newURL is overwritten with the full
        // dataview.aspx href only afterwards, so these two steps must stay in this order.
        newLink = CreateLink(config, newURL, 
          GlyphIcon("icon-plus", "Create New","plusIcon"), 
          "layoutTableLink", null, "accesskey=R&alt=Create&from=" + TextMerger.URISafe(originalURI), parameters, true);
        newURL = CreateHRefAnchor(config, "dataview.aspx", newURL, parameters);
      }

      // Find is offered only for sequence fields the user may view, and never in edit or new mode.
      if (level.Field.Sequence && wpath.IsList && acc.View && !isedit && !isnew)
      {
        findURL = pathPrefix + "&find=true";
        findLink = CreateLink(config, findURL, GlyphIcon("icon-search", "Find"), "layoutTableLink", null,
          "accesskey=R&alt=Find&from=" + TextMerger.URISafe(originalURI), parameters);
        findURL = CreateHRefAnchor(config, "dataview.aspx", findURL, parameters);
      }

      header["CreateLink"] = newLink;
      header["CreateURL"] = newURL;
      header["FindLink"] = findLink;
      header["FindURL"] = findURL;


      // Primary actions are generated only for a list at the top path level. The returned set is
      // replaced by its ActionsList child, and HasPrimaryActions and IsDesktop are set only when a
      // menu came back.
      if (wpath.IsList == true && wpath.Items.Length == 0)
      {
        header["PrimaryActions"] = GenerateActionsMenu(tags, ins, config.Name, focus, true, originalURI, level.WholeResult, parameters, true, false, false);
        if (header["PrimaryActions"] != null)
        {
          header["PrimaryActions"] = (header["PrimaryActions"] as ZenriNex.XmlInfoSet)["ActionsList"];
          header["HasPrimaryActions"] = true;
          header["IsDesktop"] = !parameters.IsMobile;
        }
      }

      // The getactions.aspx href is sanitized so it can be embedded in script.
      header["ActionMenuLink"] = DbfRequestParams.SanitizeForJS(CreateHRefAnchor(config, "getactions.aspx", pathPrefix, parameters));

      if (!forAx)
      {
        // The help category is Edit in edit or new mode, List when the last path item has no ID
        // predicate, and Record otherwise. The HelpText copied into the header below comes from
        // tags.
        GetHelpTextData(level, parameters, tags, (isedit | isnew) ? "Edit" : ((level.Path.GetLastPathItem().GetIDPredicate() == null) ? "List" : "Record"));
      }

      if (wpath.IsList || isnew)
      {
        header["Description"] = Radeo.Utilities.Utility.ToString(level.Type.Description);
        // In find mode the type description is replaced by fixed search tips; the comparison signs
        // are entity-escaped for HTML.
        if (isfind)
          header["Description"] = "<b>Tips For Find:</b> Use '*' to match all entries starting or ending with a value. Prefix with &gt;, &lt;, &gt;=, &lt;=, = or &lt;&gt; to find entries relative to that value.";
        header["IsLongList"] = isedit == false && isnew == false;
        header["HelpText"] = tags["HelpText"];

        // The filter list starts with a Show All entry that never carries Default. Each preset
        // filter is marked Default when its name matches the filter in use, or, when the request
        // names no filter, when the filter has roles. More than one entry can therefore be marked.
        if (level.Type.PresetFilters != null)
        {
          ZenriNex.XmlSequence filters = new XmlSequence();
          ZenriNex.Schema.ComplexType ct = level.Type;

          ZenriNex.XmlInfoSet rec = new ZenriNex.XmlInfoSet();
          rec["Name"] = "Show All";
          filters.Add(rec);

          string filterUsed = level.Type.DefaultFilterName;
          if (parameters.IsSet(DbfRequestParams.Field.pdfilter))
            filterUsed = (string)parameters[DbfRequestParams.Field.pdfilter];
          if (filterUsed == null)
            filterUsed = " ";

          for (int i = 0; i < ct.GetPresetFilterCount(); ++i)
          {
            ZenriNex.XmlInfoSet rec2 = new ZenriNex.XmlInfoSet();
            rec2["Name"] = ct.GetPresetFilterName(i);
            if (rec2["Name"].ToString() == filterUsed
             || (!parameters.IsSet(DbfRequestParams.Field.pdfilter) && level.Type.HasPresetFilterRoles(i)))
              rec2["Default"] = true;
            filters.Add(rec2);
          }
          header["Filters"] = filters;
          header["HasFilters"] = true;
          header["CurrentFilter"] = parameters[DbfRequestParams.Field.pdfilter];

          // ReFilterURL keeps every current parameter except pdfilter, so the template can append
          // a different filter.
          DbfRequestParams parm = parameters.Clone();
          parm.Remove(DbfRequestParams.Field.pdfilter);
          header["ReFilterURL"] = parm.ToUrl();
          header["Mobile"] = parameters.IsMobile;
        }

        // With FilterData set, the header gets a status line and two actions. Add Filter goes to
        // the find URL carrying the current filter data. Remove Filter goes to the current URL
        // without FilterData.
        if (parameters.IsSet(DbfRequestParams.Field.FilterData))
        {
          header["ListStatus"] = GenerateFilterDataText(level.Type, parameters[DbfRequestParams.Field.FilterData].ToString());
          DbfRequestParams parm = parameters.Clone();
          header["ListStatusActionText"] = "Add Filter";
          header["ListStatusActionURL"] = findURL + "&filterData=" +
            TextMerger.URISafe(parameters[DbfRequestParams.Field.FilterData].ToString());
          parm.Remove(DbfRequestParams.Field.FilterData);
          header["ListStatusActionText2"] = "Remove Filter";
          header["ListStatusActionURL2"] = parm.ToUrl();
        }
      }

      // These accumulate the quick-entry row across fields. qeRatio counts the fields, postCounter
      // is advanced by each edit control, and the template data source is prepared at most once.
      bool qeFound = false;
      string qeFieldTitle = "";
      string qeFieldHtml = "";
      double qeRatio = 0;
      int postCounter = 1;
      bool wroteFirstField = false;
      IDataSourceNode ds1 = null;
      bool dsCalcedDone = false;

      foreach (Schema.ElementField field in level.Type.GetSortedFields())
      {
        if (field.IsPreviewField)
          previewField = field.Name;
        bool fieldAccess = true;

        // Quick entry is offered only when the user may create records. Without that right, no
        // field reaches the quick-entry code.
        fieldAccess = acc.Create;

        if (fieldAccess)
        {
          string pathWOId = "";

          // Only primitive fields marked QuickEntry, of type string, DateTime, int, double or
          // decimal, get an inline control.
          if (field.QuickEntry)
          {
            if (field.PrimitiveDataType == typeof(string) ||
              field.PrimitiveDataType == typeof(DateTime) ||
              field.PrimitiveDataType == typeof(int) ||
              field.PrimitiveDataType == typeof(double) ||
              field.PrimitiveDataType == typeof(decimal))
            {
              if (field.IsTypePrimitive)
              {
                if (!dsCalcedDone)
                {
                  ds1 = PrepareTemplate(config, parameters, level.Type, null, level.Path.ToString(), ref pathWOId);
                  dsCalcedDone = true;
                }

                qeRatio++;
                qeFound = true;

                if (String.IsNullOrEmpty(qeFieldTitle))
                  qeFieldTitle = field.GetTitle();

                bool docIdExists;

                // A field's value comes from the prepared template when there is one. A missing
                // template or a null value falls back to the field's default.
                object dsobj = ds1 == null ? field.GetDefaultValue() : ds1.GetChildData(field.Name);
                if (dsobj == null)
                  dsobj = field.GetDefaultValue();

                string pfo = "onfocus=\"javascript:$('#qeAdd').show();\" ";

                {
                  // The first control gets accesskey Q, a zero margin and an onfocus handler that
                  // reveals the qeAdd button; later controls get a 10px margin. The width is left
                  // as the *** placeholder until the number of fields is known.
                  qeFieldHtml += GetHtmlEditCtlForField(null, true, tags, field, dsobj, "", "", parameters, ((qeFieldHtml != "") ? "" : " accesskey=\"Q\"") + (!wroteFirstField ? pfo : "") + "  style=\"margin-left: " + (!wroteFirstField ? "0px" : "10px "
                    ) + "; opacity: 0.6; width: ***\"", out docIdExists, null,
                    !wroteFirstField, path == null ? null : path.ToString(), ref postCounter);
                }
                wroteFirstField = true;
              }
            }
          }
        }
      }

      if (qeFound)
      {
        // Quick Entry!
        ZenriNex.XmlInfoSet qe = new ZenriNex.XmlInfoSet();
        header["QuickEntry"] = qe;
        qe["FieldTitle"] = qeFieldTitle;
        // The width is split evenly across the fields. With two quick-entry fields, *** becomes
        // 42.5% here and 47.5% in the short form.
        qe["FieldHtml"] = qeFieldHtml.Replace("***", (85.0 / qeRatio).ToString(CultureInfo.InvariantCulture.NumberFormat) + "%");
        qe["ShortFieldHtml"] = qeFieldHtml.Replace("***", (95.0 / qeRatio).ToString(CultureInfo.InvariantCulture.NumberFormat) + "%");
        string pathWOId = "";
        // A second template is prepared here to obtain pathWOId for the edit form that wraps the
        // quick-entry controls.
        IDataSourceNode ds = PrepareTemplate(config, parameters, level.Type, null, level.Path.ToString(), ref pathWOId);
        qe["FormMarkup"] = GenerateEditForm(ins, config.Name, pathPrefix, pathWOId, parameters, level.Type, ds, true, false, true, true);
        // This closes the form opened in FormMarkup with the qeAdd submit button, which starts
        // hidden until the first control's onfocus shows it. The short variant closes the form
        // without a button.
        qe["PostFormMarkup"] = "<input id=qeAdd class='qeAdd' style='border: 1px solid gray' value=Add type=submit></form>";
        qe["ShortPostFormMarkup"] = "</form>";
      }

      // Font size values 0 and 1 are treated as no override.
      if (level.Field != null && level.Field.OverrideListFontSize != 0 && level.Field.OverrideListFontSize != 1)
      {
        header["HasFontOverride"] = true;
        header["FontSize"] = level.Field.OverrideListFontSize.ToString();
      }

      // columns holds flat keys such as Title3 and ID3, while ColumnList holds one set per
      // rendered column.
      ZenriNex.XmlInfoSet columns = new ZenriNex.XmlInfoSet();
      header["Columns"] = columns;

      ZenriNex.XmlSequence columnEnum = new ZenriNex.XmlSequence();
      header["ColumnList"] = columnEnum; 
      header["XPath"] = level.ListPath;
      header["XPathEncoded"] = TextMerger.URISafe(level.ListPath.ToString());
      header["AllowDropdowns"] = !parameters.IsSet(DbfRequestParams.Field.Hiderowdropdowns);
      header["HasInlineActions"] = (level.Type.InlineActions != null && level.Type.InlineActions.Count > 0);
      header["Mobile"] = tags["Mobile"];

      // vertTopCount also counts visible columns that are skipped below, such as ID or
      // non-primitive fields. The numbered keys in columns can therefore have gaps.
      int vertTopCount = 0;

      string currSortCol;
      bool sortAscending = true;
      GetCurrentSort(parameters, out currSortCol, out sortAscending);

      foreach (SelectedColumn selectedColumn in GetSelectedColumns(level, true, false, parameters))
      {
        ZenriNex.XmlInfoSet column = new ZenriNex.XmlInfoSet();
        Schema.ElementField field = level.Type.FindField(selectedColumn.ColumnName);

        // A column must pass, in turn, the admin-only check (skipped when no user is set), the
        // mobile-only and desktop-only checks, and the field's role check.
        if (!field.AdminOnly || ActionSender.User == null || ActionSender.User.IsAdmin)
        {
          if (!field.MobileOnly || parameters.IsMobile)
          {
            if (!field.DesktopOnly || !parameters.IsMobile)
            {
              if (field.ReqRoles == null || CheckFieldRoles(field))
              {
                if (selectedColumn.IsVisible && field.Span != -1)
                {
                  vertTopCount++;

                  if (field.IsTypePrimitive && field.IsVisible() && !(field.Name == "ID"))
                  {
                    columns["Title" + vertTopCount.ToString()] = field.GetTitle();
                    if (Radeo.Utilities.Utility.ToString(selectedColumn.Title) != null)
                      columns["Title" + vertTopCount.ToString()] = Radeo.Utilities.Utility.ToString(selectedColumn.Title);
                    columns["ID" + vertTopCount.ToString()] = selectedColumn.ColumnName;

                    DbfRequestParams parm = parameters.Clone();

                    string sort = "Up";
                    string sortmark = "";

                    // Clicking a header cycles its sort. An unsorted column links to ascending
                    // (Up), an ascending one to descending (Dn), and a descending one to grouping.
                    // For example, with the current sort Name ascending, the title shows " ^" and
                    // the link sorts by NameDn.
                    if (currSortCol == selectedColumn.ColumnName)
                    {
                      if (sortAscending)
                      {
                        sortmark = " ^";
                        sort = "Dn";
                      }
                      else
                      {
                        sortmark = " v";
                        sort = null;
                      }
                    }

                    // A column that is already the group field also gets a null sort, so its link
                    // removes the grouping further down.
                    if (parameters.GetField(DbfRequestParams.Field.GroupFields) != null &&
                      parameters[DbfRequestParams.Field.GroupFields].ToString() == selectedColumn.ColumnName)
                      sort = null;

                    column["Title"] = columns["Title" + vertTopCount.ToString()] + sortmark;
                    column["Description"] = Radeo.Utilities.Utility.ToString(field.Description);
                    if (sort == null)
                    {
                      // The null-sort branch drops the sort and toggles grouping on this column.
                      // The other branch drops any grouping and sets Sort to the column name plus
                      // Up or Dn, for example NameUp.
                      parm.Remove(DbfRequestParams.Field.Sort);
                      if (parameters.GetField(DbfRequestParams.Field.GroupFields) != null &&
                      parameters[DbfRequestParams.Field.GroupFields].ToString() == selectedColumn.ColumnName)
                        parm.Remove(DbfRequestParams.Field.GroupFields);
                      else
                        parm.Set(DbfRequestParams.Field.GroupFields, selectedColumn.ColumnName);
                    }
                    else
                    {
                      parm.Remove(DbfRequestParams.Field.GroupFields);
                      parm.Replace(DbfRequestParams.Field.Sort, selectedColumn.ColumnName + sort);
                    }
                    column["SortURL"] = parm.ToUrl("dataview.aspx");
                    // Any alignment other than Left renders as right.
                    column["Alignment"] = field.FieldAlign == Schema.ElementField.FieldAlignment.Left ? "left" : "right";
                    column["ID"] = columns["ID" + vertTopCount.ToString()];
                    columnEnum.Add(column);
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns the page type and page name parsed from the path. For /reports/list.xml.aspx, type
    /// becomes ASPX and then XML, and pageName becomes REPORTS/LIST. A path without an extension,
    /// such as /home, becomes HOME with type ASPX.
    /// </summary>
    private void ParseUrlRequest(WebPageInstance ins, string file, DbfRequestParams parameters, ref string originalURI, out string type, out string pageName)
    {
      // ActionSender must be set first, because CheckViewPermissions and the page builders read
      // ActionSender.User.
      Radeo.Utilities.Utility.ActionSender.UserName = ins.UserName;
      Radeo.Utilities.Utility.ActionSender.User = ins.User;

      // A request for the default page is redirected to the default view the user may see, and
      // originalURI is rewritten to name that view.
      bool cpd = CheckDefaultPage(file);
      if (cpd)
      {
        string eview = DefaultView;
        eview = CheckViewPermissions(eview);
        parameters.SetView(eview);
        originalURI = urlStart + "?view=" + eview;
        file = urlStart;
      }

      // The dummy localhost base exists only so that Uri can parse the path into AbsolutePath.
      Uri hpath = new Uri("http://localhost/" + file);
      // Requesting the login page while authenticated logs the session out. The password is
      // replaced by a random GUID and LastHeard is reset, and the change is stored through the
      // session manager when there is one. The file names are compared without extension and case.
      if (ins.Authenticated && Path.GetFileNameWithoutExtension(file.ToUpper()) == Path.GetFileNameWithoutExtension(LoginFile).ToUpper())
      {
        ins.Authenticated = false;
        ins.Password = Guid.NewGuid().ToString();
        ins.LastHeard = DateTime.MinValue;
        if (sessionManagerObj != null)
          sessionManagerObj.SetLogin(ins.SessID, ins.UserName, ins.Password,
            ins.CurrentCulture != null ? ins.CurrentCulture.Name : Thread.CurrentThread.CurrentCulture.Name);
      }

      string ht = Path.GetExtension(hpath.AbsolutePath).ToUpper();
      type = ht != "" ? ht.Substring(1) : "";

      pageName = hpath.AbsolutePath;
      if (pageName.LastIndexOf(".") == -1)
      {
        pageName = pageName + ".aspx";
        type = "ASPX";
      }

      pageName = pageName.Substring(0, pageName.LastIndexOf("."));
      pageName = pageName.ToUpper();
      // A second extension is taken as the type, except for JS requests.
      if (pageName.Contains(".") && type != "JS")
      {
        type = System.IO.Path.GetExtension(pageName).Trim(new char[] { '.' });
        pageName = pageName.Substring(0, pageName.LastIndexOf("."));
      }
      if (pageName.StartsWith("/"))
        pageName = pageName.Substring(1);
    }

    /// <summary>
    /// Returns the name of a root view the current user can see and caches it on the user. A first
    /// pass starts at the field whose name or title equals defaultView, or at the first field when
    /// defaultView is empty, and tries it and every later field. A second pass retries all fields
    /// from the start. Any exception, including rethrown permission errors, is logged with logCode
    /// and returns defaultView without caching.
    /// </summary>
    internal string CheckViewPermissions(string defaultView)
    {
      // With no user, defaultView is returned unchecked and nothing is cached.
      if (ActionSender.User == null)
        return defaultView;

      if (ActionSender.User.SecureDefaultView != null)
        return ActionSender.User.SecureDefaultView;

      int logCode = 0;

      try
      {
        IQuerySourceSession ses = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
        Schema rootSchema;
        string root;
        ses.GetQueryResultSchema(out rootSchema, out root);
        // logCode marks how far the search got, so the trace in the catch shows the failing step.
        logCode = 1;

        bool catchAll = false;

        foreach (Schema.ElementField field in rootSchema.FindElement(root).GetSortedFields())
        {
          logCode = 2;
          if (field.Name == defaultView || field.GetTitle() == defaultView || String.IsNullOrEmpty(defaultView))
            catchAll = true;
          if (catchAll)
          {
            logCode = 3;
            if (field.VisibleCondition != "False" && field.IsVisible())
            {
              logCode = 4;
              // Each candidate view is checked as a one-step path from the root. GetCType fills
              // sref, and the first element found there is checked for AdminOnly and roles.
              CPathExpression path = CPathExpression.Compile("/" + field.Name);
              bool hasGroupFlag = false;
              ZenriNex.AccessFlags acc = null;
              try
              {
                acc = host.GetSecurityManager().GetPermissions(ses, ref path, rootSchema.FindElement(field.ComplexType), out hasGroupFlag, false);
              }
              catch (Exception ex)
              {
                host.DebugTrace("Sec", "CheckViewPermissions: " + ex.ToString());
                throw;
              }

              logCode = 5;
              List<Schema.ElementField> sref = new List<Schema.ElementField>();
              Schema.ElementField lfield;
              path.GetCType(rootSchema, out lfield, sref, rootSchema.Root);
              logCode = 6;
              lfield = sref.Count >  0 ? sref[0] : null;

              logCode = 7;
              bool has = acc.View;

              logCode = 71;
              if (lfield != null && lfield.AdminOnly)
                has = false;

              logCode = 72;
              if (lfield != null && lfield.ReqRoles != null && !CheckFieldRoles(lfield))
                has = false;

              logCode = 8;

              if (has)
              {
                ActionSender.User.SecureDefaultView = field.Name;
                return field.Name;
              }
            }
          }
        }

        logCode = 9;
        // The second pass reaches views that sort before the requested default.
        foreach (Schema.ElementField field in rootSchema.FindElement(root).GetSortedFields())
        {
          logCode = 10;

          if (field.VisibleCondition != "False" && field.IsVisible())
          {
            CPathExpression path = CPathExpression.Compile("/" + field.Name);
            bool hasGroupFlag = false;
            logCode = 11;
            ZenriNex.AccessFlags acc = null;
            try
            {
              acc = host.GetSecurityManager().GetPermissions(ses, ref path, rootSchema.FindElement(field.ComplexType), out hasGroupFlag, false);
            }
            catch (Exception ex)
            {
              host.DebugTrace("Sec", "CheckViewPermissions: " + ex.ToString());
              throw;
            }

            logCode = 12;
            List<Schema.ElementField> sref = new List<Schema.ElementField>();
            Schema.ElementField lfield;
            path.GetCType(rootSchema, out lfield, sref, rootSchema.Root);
            logCode = 13;
            lfield = sref.Count > 0 ? sref[0] : null;
            logCode = 14;
            bool has = acc.View;

            if (lfield != null && lfield.AdminOnly)
              has = false;
            if (lfield != null && lfield.ReqRoles != null && !CheckFieldRoles(lfield))
              has = false;

            logCode = 15;

            if (has)
            {
              ActionSender.User.SecureDefaultView = field.Name;
              return field.Name;
            }
          }
        }

        logCode = 16;
        // The fallback is cached too, so later calls skip the schema walk.
        ActionSender.User.SecureDefaultView = defaultView;
        return defaultView;
      }
      catch (Exception initException)
      {
        host.DebugTrace("CheckViewPermissions", logCode.ToString() + " - " + initException.ToString());
        return defaultView;
      }
    }

    /// <summary>
    /// The default page is an empty path, "/", or default.aspx with or without a leading slash, in
    /// any case.
    /// </summary>
    private static bool CheckDefaultPage(string file)
    {
      bool cpd = file == "/" || file == "" || file.ToUpper() == "/DEFAULT.ASPX" ||
        file.ToUpper() == "DEFAULT.ASPX";
      return cpd;
    }

    private void SwitchLanguage(WebPageInstance ins, string lang)
    {
      // DEFAULT maps to en-US; other codes are looked up in SupportedLanguages, and an unknown
      // code gives null, which is rejected below.
      string langFormat = lang == "DEFAULT" ? "en-US" : Radeo.Utilities.Utility.SupportedLanguages[lang] as string;

      if (langFormat == null)
        throw new ApplicationException("The specified language is not supported in this system. Please see the administrator.");

      // An unset session culture starts from the current thread's culture so that the name
      // comparison below has a value.
      if (ins.CurrentCulture == null)
        ins.CurrentCulture = Thread.CurrentThread.CurrentCulture;

      // When the culture already matches by name, ignoring case, the session is left unchanged.
      if (ins.CurrentCulture.Name.ToUpper() == langFormat.ToUpper())
        return;

      try
      {
        ins.CurrentCulture = CultureInfo.GetCultureInfo(langFormat);
      }
      catch (Exception e)
      {
        // The error from GetCultureInfo is rethrown as an ApplicationException that carries the
        // inner message.
        throw new ApplicationException("The specified language is not supported in this system. Please see the administrator. The internal error message is: " + e.Message);
      }
    }

    /// <summary>
    /// Renders the template file against input with quotes disallowed, XML values allowed, no
    /// formatting and the shared constants. The output bytes are decoded with GetEncoding, so both
    /// must agree on UTF-8.
    /// </summary>
    private string ExpandFile(string file, XmlSequence input)
    {
      HtmlReportsEngine e = new HtmlReportsEngine();
      e.AllowQuotes = false;
      e.AllowXmlValues = true;
      e.ApplyFormatting = false;
      e.Constants = constants;
      file = QualifyFile(file);
      string r = GetEncoding().GetString(e.Start(ref file, input, ReportFileDef.ReportType.HTML));
      return r;
    }

    public System.Text.Encoding GetEncoding()
    {
      return System.Text.Encoding.UTF8;
    }

    public void GetPage(object sess, string file, Hashtable origParams, ref string dataType, Hashtable additionalHeaders,
      string originalURI, ref string redirectURL, ref System.IO.Stream stream, ref byte[] arr, ref string strArr)
    {
      host.GetSecurityManager();
      bool wf = false;
      // Forwards to the full overload with a fresh flag and no async response; all results come
      // back through the ref parameters.
      GetPage(sess, file, origParams, ref dataType, additionalHeaders, originalURI, ref redirectURL,
        ref stream, ref arr, ref strArr, ref wf, (AsyncWebResponse)null);
    }
  }
}
