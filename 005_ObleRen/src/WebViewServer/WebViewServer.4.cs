/*
 * Builds the data behind a web view by turning a request path into layered query results, plus the
 * helpers those results need. RunViewQuery compiles the path and then queries once per path item,
 * from the deepest item back to the root. The first level gets paging, sorting, request filters,
 * preset filters and totals. Parent levels are fetched as plain context, and a failure there
 * yields an empty list. Several branches set redirectURL so the caller can send the browser to a
 * canonical ID-keyed address, and the helpers around it apply the user's _RootPath, format total
 * rows and turn braces in messages into links. The shared permissioning flag on
 * Utility.ActionSender is switched off for some queries and restored in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using AppSharp.TextProcessing;
using ObleRen;
using Radeo.Utilities;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;

namespace WebViewServer
{
    public partial class WebViewServer : UserControl, ICeliumClient, IWebServerHost, AppSharp.XAML.IXAMLItem, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
    {
        /// <summary>
        /// Fills in the node's embedded, non-calculated, non-hidden child fields with their own
        /// snapshot queries, capped at 50 rows each. Each query path is the node's path plus the
        /// field name, and the result is stored on the same node, which is then returned.
        /// </summary>
        private IDataSourceNode ExpandKeepTogethers(QuerySource src, ExpandedQueryResult.QueryResult mainResult, IDataSourceNode node)
        {
            Schema.ComplexType ctype = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);
            CPathExpression baseExpanPath = CPathExpression.Compile(node.Path);
            foreach (Schema.ElementField field in ctype.GetNonPrimitiveFields())
            {
                if (field.Embedded && !field.IsCalculated && field.DisplayPriority != Schema.ElementField.DisplayPriorities.Hidden)
                {
                    // The base path is cloned for each field so that appending one field name does
                    // not carry into the next iteration.
                    CPathExpression tryExpanPath = baseExpanPath.Clone();
                    tryExpanPath.AddPath(field.Name);

                    QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
                    details.RowsToReturn = 50;
                    IDataSource result = host.RunSnapshotQuery(src, tryExpanPath, details);
                    node.InternalSet(field.Name, result);
                }
            }
            return node;
        }

        /// <summary>
        /// Creates a fresh AlertsManager on every call and passes it the host and the default
        /// database. The force flag is handed on unchanged.
        /// </summary>
        private void RetrieveAlerts(WebPageInstance ins, bool force)
        {
            AlertsManager alertsMgr = new AlertsManager();
            alertsMgr.RetrieveAlerts(host, GetDefaultDatabase(), ins, force);
        }

        /// <summary>
        /// Builds the cell list for a total line in the order of GetSelectedColumns. A column with
        /// no aggregate value gets an empty TotalValue and no Alignment. A numeric value is
        /// formatted with two decimals and group separators, so 1234.5 becomes "1,234.50".
        /// </summary>
        private XmlInfoSet FormatTotalRow(ExpandedQueryResult.QueryResult res, IDataSourceNode ds, DbfRequestParams parameters, XmlInfoSet tags)
        {
            List<SelectedColumn> cols = GetSelectedColumns(res, true, false, parameters);
            XmlInfoSet ret = new XmlInfoSet();
            XmlSequence totCells = new XmlSequence();
            ret["TotalCells"] = totCells;
            ret["Mobile"] = tags["Mobile"];

            // Rows with inline actions carry an extra leading action column, so an empty cell is
            // added first to keep the totals under their columns.
            bool isinline = (res.Type.InlineActions != null && res.Type.InlineActions.Count > 0);
            if (isinline)
            {
                totCells.Add(new XmlInfoSet());
            }

            foreach (SelectedColumn col in cols)
            {
                XmlInfoSet totCell = new XmlInfoSet();
                if (ds.GetChildData(col.ColumnName) == null)
                {
                    totCell["TotalValue"] = "";
                }
                else
                {
                    try
                    {
                        // Any failure here shows "ERR" in that cell instead of aborting the whole
                        // total row. That covers a value that cannot convert to double as well as
                        // a missing schema field.
                        double dv = (double)ZenriNex.Utility.ChangeType(ds.GetChildData(col.ColumnName), typeof(double));

                        // Alignment comes from the schema field: only FieldAlignment.Left maps to
                        // "left", and every other setting right-aligns the total.
                        totCell["Alignment"] = ((IProvidesSchema)ds).Schema.FindElement(((IProvidesSchema)ds).SchemaElementName).FindField(col.ColumnName).FieldAlign == Schema.ElementField.FieldAlignment.Left ? "left" : "right";
                        totCell["TotalValue"] = dv.ToString("#,##0.00");
                    }
                    catch (Exception ex)
                    {
                        totCell["TotalValue"] = "ERR";
                    }
                }
                totCells.Add(totCell);
            }
            return ret;
        }

        /// <summary>
        /// Returns the compiled _RootPath stored on the current user's record, or null when there
        /// is none. Null is also returned for dropdown requests and when the user's RecordData is
        /// not an IDataSourceNode. It throws, so the caller can retry, while ActionSender or its
        /// User is not yet set up.
        /// </summary>
        private CPathExpression GetUserRootPath(DbfRequestParams parameters)
        {
            if (Utility.ActionSender == null)
            {
                throw new ApplicationException("View initializing, please retry (as1)");
            }
            if (Radeo.Utilities.Utility.ActionSender.User == null)
            {
                throw new ApplicationException("View initializing, please retry (us2)");
            }
            IDataSourceNode userNode = Utility.ActionSender.User.RecordData as IDataSourceNode;
            if (userNode != null)
            {
                if (parameters.IsDropdown)
                {
                    return null;
                }
                string startAtPath = (string)userNode.GetChildData("_RootPath");
                if (!string.IsNullOrEmpty(startAtPath))
                {
                    // When the stored root path resolves through a foreign link field, the
                    // resolved field path is used in place of the raw value.
                    if (!string.IsNullOrEmpty(Schema.GetForeignLinkFieldPath(startAtPath)))
                    {
                        startAtPath = Schema.GetForeignLinkFieldPath(startAtPath);
                    }

                    CPathExpression ret = CPathExpression.Compile(startAtPath);
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// Trims breadcrumb data when the requested path lies inside the user's root path, so items
        /// above the root are not offered. For a root path of n items, up to n-1 entries are
        /// removed from the front of navigator and from the end of parents. For example, a two-item
        /// root removes one of each.
        /// </summary>
        private void CorrectNavigatorForRootPath(XmlSequence navigator, XmlSequence parents, string xpath, DbfRequestParams parameters)
        {
            if (xpath == null || navigator == null)
            {
                return;
            }
            CPathExpression rootPath = GetUserRootPath(parameters);
            if (rootPath != null && xpath.StartsWith(rootPath.ToString()))
            {
                for (int x = 1; x < rootPath.Path.Length; x++)
                {
                    // The count checks keep the removals from running past an empty list when the
                    // root is deeper than the breadcrumbs.
                    if (navigator.Count > 0)
                    {
                        navigator.RemoveAt(0);
                    }
                    if (parents.Count > 0)
                    {
                        parents.RemoveAt(parents.Count - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each {...} segment in the message with an HTML anchor built by
        /// CreateURLForXPath, repeating while any '{' remains. "{name::path::screen}" becomes a
        /// link titled name with &amp;screen= appended, and "{path}" becomes a link titled "link".
        /// For example, "See {Order 5::/Orders::detail}" turns the braces into a link to /Orders
        /// with screen=detail and text "Order 5".
        /// </summary>
        private string ConvertMessageToHtml(string message, DbfRequestParams prams)
        {
            try
            {
                while (message.Contains("{"))
                {
                    // Each pass works on the first '{' and the first '}', so the text between them
                    // is the link spec and the text after the '}' is kept verbatim.
                    string before = message.Substring(0, message.IndexOf('{'));
                    string after = message.Substring(message.IndexOf('}') + 1);
                    string urlpath = message.Substring(before.Length + 1, message.IndexOf('}') - before.Length - 1);
                    if (urlpath.Contains("::"))
                    {
                        string[] splt = urlpath.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                        string name = splt[0];
                        string path = splt[1];
                        string scrname = splt.Length > 2 ? splt[2] : null;
                        message = before + "<a href='" + CreateURLForXPath(splt[1], true, new DbfRequestParams()).ToUrl() + (string.IsNullOrEmpty(scrname) ? "" : "&screen=" + scrname) + "'>" + name + "</a>" + after;
                    }
                    else
                    {
                        // A segment without "::" keeps no name, so the anchor text is the fixed
                        // word "link".
                        message = before + "<a href='" + CreateURLForXPath(urlpath, true, new DbfRequestParams()).ToUrl() + "'>link</a>" + after;
                    }
                }
            }
            catch (Exception ex)
            {
                host.DebugTrace("Error", "An error could not be properly displayed as a link: " + ex.ToString());
            }
            return message;
        }

        /// <summary>
        /// Wraps each item in its own one-field row keyed by container. MakeSequence("Name", "a",
        /// "b") yields two rows, {Name: a} and {Name: b}. With no items the result is an empty
        /// sequence.
        /// </summary>
        private object MakeSequence(string container, params string[] items)
        {
            XmlSequence seq = new XmlSequence();
            foreach (string item in items)
            {
                XmlInfoSet row = new XmlInfoSet();
                row[container] = item;
                seq.Add(row);
            }
            return seq;
        }




        /// <summary>
        /// Returns one QueryResult per path item, deepest first, in whole.Levels, or null after
        /// setting redirectURL when the root path or an ID lookup calls for a redirect. Levels[0]
        /// is the main result, and the rest become Parents. Only the first level gets the request's
        /// page, sort, filters, advanced handling, totals and messages; parent levels run with
        /// breakToParent set and tolerate query failures. When isNew is set, the first level's data
        /// is left null rather than queried.
        /// </summary>
        private ExpandedQueryResult RunViewQuery(WebPageInstance sess, WebPageInstance.ViewConfig config, string xpath, WebPath webpath, int page, out bool moreRows, bool editMode, bool isNew, DbfRequestParams parameters, ref string redirectURL, bool forAutoExpands)
        {
            CPathExpression qoPath = string.IsNullOrEmpty(xpath) ? new CPathExpression() : CPathExpression.Compile(xpath);

            IQuerySourceSession originalSession = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
            try
            {
                // Resolves key predicates on the path against the default database before any
                // query runs. A failure is rethrown with both the compiled and the raw path to
                // make bad URLs traceable.
                qoPath.EnsurePathHasKeys(host, originalSession, true, true);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Problem with the path: " + qoPath.ToString() + " orig: " + xpath, ex);
            }
            ExpandedQueryResult whole = new ExpandedQueryResult();
            whole.Levels = new List<ExpandedQueryResult.QueryResult>();
            QuerySource src = originalSession.StartSession();


            ExpandedQueryResult.QueryResult parent = null;

            Schema sch;
            string key;

            ((ISchemaSource)originalSession).GetQueryResultSchema(out sch, out key);

            List<Schema.ElementField> fieldTokens = new List<Schema.ElementField>();

            Schema.ComplexType pageCtype = null;
            // A pending action has no real path, so a synthetic non-sequence "Input" field typed
            // by the action's input is used together with the path "/Input". pageCtype stays null
            // in that case.
            if (config != null && config.IsPendingAction)
            {
                Schema.ElementField fld = new Schema.ElementField();
                fld.ID = "Input";
                fld.Title = config.PendingActionTitle;
                fld.Sequence = false;
                fld.ComplexType = config.PendingActionInput.Name;
                fieldTokens.Add(fld);
                qoPath = CPathExpression.Compile("/Input");
            } 
            else
            {
                // GetCType fills fieldTokens with one field per path item. The loop below indexes
                // it by path length, so fieldTokens[n-1] describes the nth path item.
                pageCtype = qoPath.GetCType(sch, out Schema.ElementField dontCare, fieldTokens);
            }

            // The page size comes from the type's TypicalPageSize when that is non-zero, otherwise
            // from PageSize. An explicit pagesize request parameter overrides both.
            int pageSize = pageCtype == null || pageCtype.TypicalPageSize == 0 ? PageSize : pageCtype.TypicalPageSize;
            if (parameters.IsSet(DbfRequestParams.Field.Pagesize))
            {
                pageSize = int.Parse(parameters[DbfRequestParams.Field.Pagesize].ToString());
            }

            var filterValues = new DupDictionary<string, FilterValue>();
            if (parameters.IsSet(DbfRequestParams.Field.FilterData))
            {
                filterValues = GeneratePredicateFilterDataFromString(pageCtype, parameters[DbfRequestParams.Field.FilterData].ToString());
            }

            // FIRST CASE: if the lastmost path item has a predicate, that means:
            // Save
            // Edit
            // Filter view
            // Popup
            bool simple = editMode || qoPath.Path[qoPath.Path.Length - 1].HasPredicate();
            // A last path item whose field is not a sequence addresses a single record, so it is
            // handled like a predicate path and skips the field list.
            if (fieldTokens != null && fieldTokens.Count > 0 && !fieldTokens[fieldTokens.Count - 1].Sequence)
            {
                simple = true;
            }

            bool breakToParent = false;

            CPathExpression rootCorrectPath = null;
            // The _RootPath check only runs for list views that are not dropdowns. A path outside
            // the root whose first item matches the root's first item is redirected to the root
            // itself. If the first items differ, the root path is ignored.
            if (Radeo.Utilities.Utility.ActionSender.User != null && !simple && !parameters.IsDropdown)
            {
                IDataSourceNode userNode = Radeo.Utilities.Utility.ActionSender.User.RecordData as IDataSourceNode;
                if (userNode != null)
                {
                    string startAtPath = (string)userNode.GetChildData("_RootPath");
                    if (!string.IsNullOrEmpty(startAtPath))
                    {
                        if (!string.IsNullOrEmpty(Schema.GetForeignLinkFieldPath(startAtPath)))
                        {
                            startAtPath = Schema.GetForeignLinkFieldPath(startAtPath);
                        }
                        if (!qoPath.ToString().StartsWith(startAtPath))
                        {
                            rootCorrectPath = CPathExpression.Compile(startAtPath);
                            if (rootCorrectPath.Path[0].Name == qoPath.Path[0].Name)
                            {
                                qoPath = rootCorrectPath;
                                redirectURL = CreateURLForXPath(qoPath.ToString(), true, new QueryView[] { });
                                moreRows = false;
                                return null; //illegal or redundant first path item, we should redirect to make the url look right
                            }
                            else
                            {
                                startAtPath = null; //if root path is malformed, we just ignore it
                            }
                        }
                        if (startAtPath != null)
                        {
                            rootCorrectPath = CPathExpression.Compile(startAtPath);
                        }
                    }
                }
            }

            // Each pass queries one level and then drops the last path item. /A/B/C is therefore
            // queried as /A/B/C, then /A/B, then /A, and the loop ends when the path is empty.
            while (qoPath.Path != null && qoPath.Path.Length > 0)
            {
                // filterValues is swapped for an empty dictionary, so request filters only reach
                // the first level.
                DupDictionary<string, FilterValue> filterValuesNow = filterValues;
                filterValues = new DupDictionary<string, FilterValue>();

                QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
                details.ForDropdown = parameters.IsDropdown;

                if (!breakToParent && parameters.IsSet(DbfRequestParams.Field.Sort))
                {
                    GetCurrentSort(parameters, out string skey, out bool dir);
                    details.PreferredSort = new SortColumn[] { new SortColumn(skey, dir) };
                }

                ExpandedQueryResult.QueryResult level = new ExpandedQueryResult.QueryResult();
                level.Path = qoPath.Clone();
                // The field for this level comes from the token matching the current path length.
                // That type then decides the row layout; an unknown type ends the walk with the
                // levels gathered so far.
                level.Field = fieldTokens[qoPath.Path.Length - 1];
                level.Type = sch.FindElement(level.Field.ComplexType);
                if (level.Type == null)
                {
                    moreRows = false;
                    return whole;
                }
                // Filters are applied only to the first level and only when its type is the page
                // type. Structured filter data takes precedence over the filter/filtervalue
                // parameter pair.
                if (pageCtype != null && level.Type.Name == pageCtype.Name && !breakToParent)
                {
                    CPathExpression before = level.Path;

                    if (filterValuesNow.Count > 0)
                    {
                        ConvertFilterValuesToPathPredicate(filterValuesNow, level.Path);
                    }
                    else if (parameters.IsSet(DbfRequestParams.Field.FilterField))
                    {
                        //apply filters
                        string filterField = parameters[DbfRequestParams.Field.FilterField].ToString();
                        string filter = TextMerger.FromURISafe(parameters[DbfRequestParams.Field.FilterValue].ToString());
                        Hashtable altBackLinks = new Hashtable();
                        // Multi-field filters pair the field and value lists by position. For
                        // example, fields "A" and "B" with values "1" and "2" append A=1 and B=2
                        // as separate predicates.
                        if (filterField.Contains(filterDelim))
                        {
                            string[] fieldTokensF = filterField.Split(new string[] { filterDelim }, StringSplitOptions.None);
                            string[] valueTokens = filter.Split(new string[] { filterDelim }, StringSplitOptions.None);
                            for (int i = 0; i < fieldTokensF.Length; i++)
                            {
                                level.Path.AppendPredicate(fieldTokensF[i], "=", valueTokens[i], true);
                            }
                        }
                        else
                        {
                            level.Path.AppendPredicate(filterField, filter);
                        }
                    }
                    CPathExpression after = level.Path;
                    CheckPreDefinedFilters(parameters, pageCtype, after);
                }

                //get the list fields
                CPathExpression listPath = level.Path.Clone();
                // The list path keeps the non-ID predicates, such as filters, but drops the record
                // key, giving the address of the surrounding list.
                listPath.GetLastPathItem().LeaveOnlyNonIDPredicates();
                level.WebPath = WebPath.FromXPath(level.Path);
                level.ListPath = listPath;
                level.ListWebPath = WebPath.FromXPath(listPath);
                level.Page = page;
                level.PathString = qoPath.ToString();
                level.WholeResult = whole;
                level.MoreRows = false;
                level.Title = level.Field.GetTitle();
                level.ParentLevel = parent;

                // In edit or new mode only masked-string fields count as a long list; otherwise
                // any field whose MaxOccurs is not 1 does.
                if (editMode | isNew)
                {
                    level.LongList = level.Field.SpecialField == Schema.ElementField.SpecialFieldOptions.MaskedString;
                }
                else
                {
                    level.LongList = level.Field.MaxOccurs != 1;
                }

                // A simple first level leaves details.Fields unset, so the query's own field
                // selection applies. The flag is then cleared so every parent level gets an
                // explicit field list.
                if (simple)
                {
                    simple = false;
                }
                else
                {
                    Hashtable groupFields = null;
                    if (parameters.GetField(DbfRequestParams.Field.GroupFields) != null)
                    {
                        groupFields = new Hashtable();
                        foreach (string token in (parameters[DbfRequestParams.Field.GroupFields]).ToString().Split(new char[] { ',' }))
                        {
                            groupFields[token] = true;
                        }
                    }
                    List<FieldReference> fieldRef = new List<FieldReference>();


                    // With groupfields set, every primitive field is requested and the
                    // comma-listed ones are marked GroupBy. ID is always added so grouped rows can
                    // still drill down.
                    if (groupFields != null)
                    {
                        foreach (Schema.ElementField field in level.Type.GetSortedFields())
                        {
                            if (field.IsTypePrimitive)
                            {
                                FieldReference fr = new FieldReference(field.Name);
                                if (groupFields != null && groupFields.ContainsKey(field.Name))
                                {
                                    fr.GroupBy = true;
                                }
                                fieldRef.Add(fr);
                            }
                        }
                        fieldRef.Add(new FieldReference("ID"));  //we need these to follow the drilldown to children
                    }
                    else
                    {
                        fieldRef = new List<FieldReference>(level.Type.GetFieldReferenceList());
                    }
                    string indColumn = level.Type.ExpansionIndColumn;
                    // The expansion indicator column is requested as a COUNT aggregate alongside
                    // the listed fields.
                    if (indColumn != null)
                    {
                        FieldReference fri = new FieldReference(indColumn);
                        fri.AggregateType = AggregateType.COUNT;
                        fieldRef.Add(fri);
                    }

                    details.Fields = fieldRef.ToArray();

                }
                // Paging only shifts the first level. Page 3 with a page size of 20 starts at row
                // 40, while parent levels always start at the top.
                if (!breakToParent && page > 1)
                {
                    details.StartingAtRow = (page - 1) * pageSize;
                }

                details.RowsToReturn = pageSize;
                IDataSource ds = null;
                try
                {
                    //query for regular lists or childrens' lists
                    if (!breakToParent && pageCtype != null && pageCtype.VirtualView == Schema.ComplexType.VirtualViewType.Hierarchy)
                    {
                        //backlinks!
                        details.GetBackLinks = true;
                        details.ForeignTable = pageCtype.OwnerSchema.FindElement(pageCtype.VVTypeParam);
                        details.ForeignField = pageCtype.VVTypeFieldParam;
                        //determine back link ID
                        details.ForeignRecordID = level.Path.GetLastPathItem().GetIDPredicate();
                        CPathExpression newPath = level.Path.Clone();
                        CPathItem last = newPath.GetLastPathItem();
                        newPath.RemoveLastPathItem();
                        string cid = newPath.GetLastPathItem().GetIDPredicate();
                        if (last.Predicate == null) last.Predicate = new CPathPredicate();
                        // The last item's predicate object is moved onto the new last item before
                        // the ID is added, so the query keeps the original predicates for its
                        // security check.
                        newPath.GetLastPathItem().Predicate = last.Predicate; //set up path.  last one for security clearance
                        last.GetPredicate().AddPredicate("ID", cid);
                        details.Path = newPath;
                        bool secStatus = false;
                        try
                        {
                            secStatus = Utility.ActionSender.PermissioningEnabled;
                            if (breakToParent)
                            {
                                Utility.ActionSender.PermissioningEnabled = false;
                            }
                            ds = isNew && !breakToParent ? null : host.RunSnapshotQuery(src, newPath, details);
                        }
                        finally
                        {
                            if (breakToParent)
                            {
                                Utility.ActionSender.PermissioningEnabled = secStatus;
                            }
                        }
                        //appear as child but jump to backlink immediately
                        if (details.ForeignRecordID != null && ds != null)
                        {
                            if (ds is IDataSourceSequence)
                            {
                                IDataSourceSequence ds2 = ds as IDataSourceSequence;
                                if (ds2.Count > 0)
                                {
                                    ds = ds2.ItemAt(1) as IDataSourceNode;
                                }
                            }
                            redirectURL = ds == null ? null : CreateURLForXPath(((IDataSourceNode)ds).Path, true, parameters).ToUrl();
                        }
                    }
                    else
                    {
                        bool advpopline = level.Path.GetLastPathItem().HasPredicate();


                        // For types with an _Advanced field, an unfiltered list first probes for
                        // any advanced record. If one exists, the list is restricted to
                        // _Advanced=false and HasAdvanced is set so the view can offer them. The
                        // showadv parameter removes that restriction again.
                        if (pageCtype != null && pageCtype.FindField("_Advanced") != null)
                        {
                            if (!advpopline)
                            {
                                CPathExpression advExists = level.Path.Clone();
                                advExists.GetLastPathItem().GetPredicate().AddPredicate("_Advanced", true);
                                QuerySource.QueryRequestDetails d = new QuerySource.QueryRequestDetails();
                                bool advFound = host.RunSnapshotQueryNode(src, advExists, new FieldReference[] { new FieldReference("ID") }) != null;
                                if (advFound)
                                {
                                    level.Path.GetLastPathItem().GetPredicate().AddPredicate("_Advanced", false);
                                    level.HasAdvanced = true;
                                }
                            }
                            if (parameters.GetField("showadv") != null)
                            {
                                level.Path.GetLastPathItem().GetPredicate().Remove("_Advanced");
                            }
                        }

                        // The current permissioning state is saved and restored in the finally
                        // block, so switching it off for one query cannot leak past it.
                        bool secStatus = Utility.ActionSender.PermissioningEnabled;
                        try
                        {
                            // Dropdown lookups for a field marked FLSuppressSecurity run without
                            // permissioning, but only when that field's foreign link table is the
                            // page type itself.
                            if (parameters.GetField("_type") != null && parameters.GetField("_field") != null && parameters.IsDropdown)
                            {
                                Schema.ElementField fld = pageCtype.OwnerSchema.FindElement(parameters.GetField("_type").ToString()).FindField(parameters.GetField("_field").ToString());
                                if (fld != null && fld.FLSuppressSecurity)
                                {
                                    Schema.ComplexType ct2;
                                    CPathExpression lhs;
                                    IQuerySourceSession inner = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
                                    fld.GetForeignLinkTable(host, inner, level.Path.ToString(), parameters.Lookup, out lhs, out ct2, pageCtype.OwnerSchema, pageCtype.OwnerSchema.Root.Name, level.Path.ToString(), true, null, false);
                                    if (ct2 != null && ct2.Name == pageCtype.Name)
                                    {
                                        Utility.ActionSender.PermissioningEnabled = false;
                                    }
                                }

                            }
                            ds = isNew && !breakToParent ? null : host.RunSnapshotQuery(src, level.Path, details); //main query. const schema is ok here
                        }
                        finally
                        {
                            Utility.ActionSender.PermissioningEnabled = secStatus;
                        }

                        // A first-level path addressed by a predicate on the type's single-field
                        // first key is resolved to an ID. If exactly one row comes back, the path
                        // is rewritten to ID=<id> and redirectURL is set, so /Customers[Code=X]
                        // redirects to /Customers[ID=...].
                        if (!forAutoExpands && !advpopline && level.Path.GetLastPathItem().HasPredicate() && !breakToParent && !parameters.IsDropdown)
                        {
                            // no resource found, is there one by name or key?
                            Schema.ElementField fld = pageCtype.FindField(level.Path.GetLastPathItem().GetPredicate().GetItems()[0].LHS);
                            if (fld != null && pageCtype.Keys != null && pageCtype.Keys.Length != 0 && pageCtype.Keys[0].Field1 == fld.Name &&
                                pageCtype.Keys[0].Field2 == null) //I guess this means it's a not-found via a name that's a key on this page
                            {
                                if (ds is IDataSourceSequence && ((IDataSourceSequence)ds).Count == 1)
                                {
                                    ds = ((IDataSourceSequence)ds).ItemAt(1) as IDataSourceNode;
                                }
                                if (ds is IDataSourceNode) //ds is null if new
                                {
                                    string newid = ((IDataSourceNode)ds).GetChildData("ID").ToString();
                                    level.Path.GetLastPathItem().ClearPredicates();
                                    level.Path.AppendPredicate("ID", newid);
                                    redirectURL = CreateURLForXPath(level.Path.ToString(), true, parameters).ToUrl();
                                }
                            }
                        }

                        //if singleton relationship and found, redirect to that relationship
                        if (!forAutoExpands && !breakToParent && !advpopline && !parameters.IsDropdown && (fieldTokens.Count > 0 && fieldTokens[fieldTokens.Count - 1].MaxOccurs == 1))
                        {
                            if (ds is IDataSourceSequence && ((IDataSourceSequence)ds).Count == 1)
                            {
                                ds = ((IDataSourceSequence)ds).ItemAt(1) as IDataSourceNode;
                            }
                            if (ds is IDataSourceNode) //ds is null if new
                            {
                                string newid = ((IDataSourceNode)ds).GetChildData("ID").ToString();
                                level.Path.GetLastPathItem().ClearPredicates();
                                level.Path.AppendPredicate("ID", newid);
                                string navmode = null;
                                navmode = parameters.GetField("axview");
                                redirectURL = CreateURLForXPath(level.Path.ToString(), true, parameters).ToUrl();
                                if (navmode != null) redirectURL = redirectURL + "&axview=" + navmode;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors on the first level reach the caller, while a failing parent level
                    // only contributes an empty list.
                    if (!breakToParent)
                    {
                        throw;
                    }
                    ds = new XmlSequence();
                }
                // we want a sequence
                if (ds != null && ds is IDataSourceNode)
                {
                    XmlSequence seq = new XmlSequence();
                    seq.Schema = ((IProvidesSchema)ds).Schema;
                    seq.SchemaElementName = ((IProvidesSchema)ds).SchemaElementName;
                    seq.Add(ds);
                    ds = seq;
                }

                IDataSourceSequence seq2 = (IDataSourceSequence)ds;
                level.Seq = ds as IDataSourceSequence;
                // A result longer than pageSize has its last row dropped and MoreRows set, which
                // is how the view learns there is another page.
                if (seq2 != null && seq2.Count > pageSize)
                {
                    seq2.RemoveAt(seq2.Count - 1);
                    level.MoreRows = true;
                }

                if (!breakToParent && !isNew && !editMode)
                {
                    // Totals reuse the level's request details but swap in one aggregate per field
                    // whose TotalLine is not NONE, from row 0. The first returned row becomes
                    // TotalRow. With no aggregate fields, TotalRow stays an empty XmlInfoSet.
                    if (level.Type.ShowTotalLine)
                    {
                        level.TotalRow = new XmlInfoSet();
                        List<FieldReference> fieldRef = new List<FieldReference>();
                        foreach (Schema.ElementField field in level.Type.Fields.Values)
                        {
                            FieldReference fr = new FieldReference(field.Name);
                            fr.AggregateType = field.TotalLine;
                            if (fr.AggregateType != AggregateType.NONE)
                            {
                                fieldRef.Add(fr);
                            }
                        }
                        if (fieldRef.Count > 0)
                        {
                            details.Fields = fieldRef.ToArray();
                            details.StartingAtRow = 0;
                            IDataSource totalResult = host.RunSnapshotQuery(src, level.Path, details);
                            if (totalResult is IDataSourceSequence && ((IDataSourceSequence)totalResult).Count > 0)
                            {
                                totalResult = ((IDataSourceSequence)totalResult).ItemAt(1) as IDataSource;
                            }
                            level.TotalRow = totalResult as IDataSourceNode;
                        }
                    }

                    try
                    {
                        // Message-processing errors are traced and swallowed so they cannot stop
                        // the view from loading.
                        if (!parameters.IsDropdown)
                        {
                            pageCtype.ProcessMessages(host, level.Path);
                        }
                    }
                    catch (Exception ex)
                    {
                        host.DebugTrace("Messages Event", "The messages event handler failed: " + ex.ToString());
                    }
                }



                // A first-level non-sequence field with exactly one row gets its path rewritten to
                // that row's ID key. PathString then reflects the record actually loaded.
                if (!breakToParent && level.Field != null && !level.Field.Sequence && level.Seq != null && level.Seq.Count == 1)
                {
                    level.Path.GetLastPathItem().ClearPredicates();
                    level.Path.AppendPredicate("ID", XmlInfoSet.GetNodeKey(level.Seq.ItemAt(1) as IDataSourceNode).ToString());
                    level.PathString = level.Path.ToString();  //update path with load-time path
                }

                parent = level;
                whole.Levels.Add(level);

                qoPath.RemoveLastPathItem();
                // From here on every pass is a parent level, which turns off paging, sorting,
                // filters, redirects and rethrowing.
                breakToParent = true;
            }

            // The main result is the deepest level. Parents holds the remaining levels in order
            // from the nearest parent up to the root.
            moreRows = whole.Levels[0].MoreRows;

            whole.Parents = new List<ExpandedQueryResult.QueryResult>(whole.Levels);
            whole.Parents.RemoveAt(0);
            whole.MainResult = whole.Levels[0];
            whole.MainResult.Src = src;
            return whole;
        }

        /// <summary>
        /// Adds the criteria of one preset filter to the path's last item, but only when that item
        /// has no ID predicate. The pdfilter parameter names the filter, with DefaultFilterName as
        /// the fallback. Without a pdfilter parameter, a preset with roles also qualifies, and only
        /// the first matching preset is applied.
        /// </summary>
        private static void CheckPreDefinedFilters(DbfRequestParams parameters, Schema.ComplexType ctype, CPathExpression qoPath)
        {
            if (parameters.IsSet(DbfRequestParams.Field.pdfilter) || ctype.DefaultFilterName != null || ctype.PresetFilters != null)
            {
                string filter = (string)parameters[DbfRequestParams.Field.pdfilter];
                if (filter == null)
                {
                    filter = ctype.DefaultFilterName;
                }
                if (qoPath.GetLastPathItem().GetIDPredicate() == null)
                {
                    for (int i = 0; i < ctype.GetPresetFilterCount(); i++)
                    {
                        if (ctype.GetPresetFilterName(i) == filter || (!parameters.IsSet(DbfRequestParams.Field.pdfilter) && ctype.HasPresetFilterRoles(i)))
                        {
                            foreach (CPathPredicateItem pred in ctype.GetPresetFilterCriteria(i).Items)
                            {
                                // A "%NOW-n%" value becomes the current time minus n days. For
                                // example, "%NOW-7%" splits on '-' to give "7%", which is trimmed
                                // to 7 and yields seven days ago.
                                if (pred.RHS.ToString().Contains("%NOW"))
                                {
                                    pred.RHS = DateTime.Now.AddDays(0 - int.Parse(pred.RHS.ToString().Split(new char[] { '-' })[1].Trim(new char[] { '%' })));
                                }
                                if (pred.RHS.ToString() == "%USERID%")
                                    pred.RHS = Utility.ActionSender.UserName;
                                // An empty criterion value is replaced with Utility.NullDate
                                // before the predicate is added.
                                if (pred.RHS.ToString() == "")
                                {
                                    pred.RHS = Utility.NullDate;
                                }
                                qoPath.GetLastPathItem().GetPredicate().AddPredicate(pred);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one predicate per stored value, so a key with several values in the
        /// DupDictionary adds several predicates for that field. Operators map one to one, except
        /// that "&lt;&gt;" becomes "!=", and anything unrecognised falls back to "=".
        /// </summary>
        private static void ConvertFilterValuesToPathPredicate(DupDictionary<string, FilterValue> filterValues, CPathExpression qpath)
        {
            foreach (string key in filterValues.Keys)
            {
                foreach (FilterValue data in filterValues.GetList(key))
                {
                    string oper = "=";

                    if (data.Operator == "like")
                    {
                        oper = "like";
                    }
                    else if (data.Operator == ">")
                    {
                        oper = ">";
                    }
                    else if (data.Operator == ">=")
                    {
                        oper = ">=";
                    }
                    else if (data.Operator == "<")
                    {
                        oper = "<";
                    }
                    else if (data.Operator == "<=")
                    {
                        oper = "<=";
                    }
                    else if (data.Operator == "<>")
                    {
                        oper = "!=";
                    }

                    //apply filters
                    qpath.AppendPredicate(key, oper, data.Value.ToString(), true);
                }
            }
        }

        /// <summary>
        /// Splits the sort parameter into a column name and a direction by removing its last two
        /// characters. A value ending in "Dn" sorts descending, so "NameDn" gives Name descending.
        /// Any other suffix, such as "Up" in "NameUp", gives ascending. When the parameter is not
        /// set, skey is null and dir is false.
        /// </summary>
        private static void GetCurrentSort(DbfRequestParams parameters, out string skey, out bool dir)
        {
            if (!parameters.IsSet(DbfRequestParams.Field.Sort))
            {
                skey = null;
                dir = false;
                return;
            }
            skey = parameters[DbfRequestParams.Field.Sort].ToString();
            dir = true;
            if (skey.EndsWith("Dn"))
            {
                dir = false;
            }
            skey = skey.Substring(0, skey.Length - 2);
        }


        /// <summary>
        /// Reads an embedded text resource named "ObleRen." plus the given name from the assembly
        /// that defines ReportDesigner. For example, "Report.xslt" reads "ObleRen.Report.xslt". The
        /// whole content is returned as one string.
        /// </summary>
        private static string GetResourceString(string resource)
        {
            Stream xsltStr = typeof(ReportDesigner).Assembly.GetManifestResourceStream("ObleRen." + resource);

            StreamReader sr = new StreamReader(xsltStr);
            string ret = sr.ReadToEnd();

            xsltStr.Close();

            return ret;
        }



    }
}
