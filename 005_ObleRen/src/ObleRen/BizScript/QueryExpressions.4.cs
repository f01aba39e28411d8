/*
 * Script-callable functions nested in QueryExpressions.Functions, grouped as test helpers, row
 * navigation, geo lookups, tree flattening and string utilities. Most take the calling
 * QueryExpressions as an untyped application argument and cast it back to reach the Workspace
 * host, the session for the project's default database and, for some, the resolved "WebServer".
 * Test checks compare expected values against the last report output or a re-queried record and
 * raise ExpressionRuntimeException on a mismatch. GetRelativeRows turns a record's default sort
 * order into comparison predicates to fetch the rows before or after it, with GetPrevRow,
 * GetNextRows and GetNextRowList as thin wrappers. transx_Flatten recursively gathers self-nested
 * records into one flat sequence. Many helpers pass their text arguments through
 * RemoveDoubleQuotes before using them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenriNex;
using Radeo.Utilities;
using GenParser.ExpressionEngine;
using System.Web;
using System.Security.Cryptography;
using Utility = Radeo.Utilities.Utility;

namespace ObleRen.BizScript
{
    using UpdateDetails = ZenriNex.UpdateDetails;
    public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
    {
        public partial class Functions
        {
            // ***** Test Functions *****

            public static void dbf_AddField(object application, CPathExpression path, bool addDelete, bool isMandatory, string field, string description)
            {
                // Both texts go through RemoveDoubleQuotes before they are stored as the new
                // field's name and description.
                field = Utility.RemoveDoubleQuotes(field);
                description = Utility.RemoveDoubleQuotes(description);

                QueryExpressions qe = (QueryExpressions)application;
                // The field definition is assembled as an info set of Name, Description and
                // IsMandatory, then shaped by the schema before it is inserted.
                XmlInfoSet xml = new XmlInfoSet();
                xml["Name"] = field;
                xml["Description"] = description;
                xml["IsMandatory"] = isMandatory;
                string database = ((Workspace)qe.Host).ProjConfig.DefaultDatabase;
                // The host resolves the database by the project's configured default name; "as"
                // gives null if the resolved object is not an IQuerySourceSession.
                IQuerySourceSession src = qe.Host.Resolve(database) as IQuerySourceSession;

                Schema schema = null;
                string sessionID = null;
                src.GetQueryResultSchema(out schema, out sessionID);
                // The info set is shaped by the schema's FieldDefinition element so the inserted
                // record follows that element's definition.
                xml.ApplySchema(schema.FindElement("FieldDefinition"), false, true);
                UpdateDetails upd = new UpdateDetails();

                // The insert runs in a fresh session under the given path and receives the warning
                // keys the user has chosen to ignore, converted to a string array.
                ActionReturn ret = src.StartSession().InsertAction.ExecuteInsert(path.ToString(), xml, (string[])qe.Warnings.IgnoredWarnings.ToArray(typeof(string)), false, upd);
                // A failed ActionReturn is itself thrown, so the script sees the failure as an
                // exception.
                if (!ret.Successful)
                    throw ret;
            }

            /// <summary>
            /// Turns on transaction recording in the web server, keeps the current database
            /// download as the recording's starting state, and disables scheduled jobs so they do
            /// not run while the test is recorded.
            /// </summary>
            public static void Test_StartRecording(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Workspace wrk = qe.Host as Workspace;

                WebViewServer.WebViewServer server = (WebViewServer.WebViewServer)qe.Host.Resolve("WebServer");
                server.RecordTransactions = true;
                server.RecordTransactionsInitialDB = wrk.DownloadDatabase(false);
                wrk.ProjConfig.EnableScheduledJobs = false;
                server.GetRecordedNotifications(); //make sure it is reset
            }

            public static void Test_ClearDatabase(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // Two-stage confirmation: after each Add the method returns while any warning is
                // pending, so deletion is reached only when neither Add leaves an entry in
                // Warnings.Warnings.
                qe.Warnings.Add("Delete Database", "FIRST WARNING! THIS WILL DELETE THE ENTIRE DATABASE!!", "DELDB", true);
                if (qe.Warnings.Warnings.Count > 0)
                    return;

                qe.Warnings.Add("Delete Database", "SECOND WARNING! CLICK THE CHECK BOX TO CONFIRM YOU WISH TO DELETE ALL RECORDS. This operation may take some time to complete.", "DELDB3", true);
                if (qe.Warnings.Warnings.Count > 0)
                    return;
                Workspace wrk = qe.Host as Workspace;
                // The ignored-warning keys are passed on so the delete call sees the same
                // confirmations.
                wrk.DeleteDatabase((string[])qe.Warnings.IgnoredWarnings.ToArray(typeof(string)));
            }

            public static void Test_StopRecording(object application, IDataSourceNode input)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // Ending the recording is delegated to TestMgr with the input node and this
                // expression context.
                TestMgr.StopRecording(input, qe);
            }

            public static void Test_Wait(object application, IDataSourceNode node)
            {
                // The value is converted to double and then truncated to whole seconds, e.g. 2.7
                // sleeps 2000 ms and anything below 1 does not wait; the calling thread is blocked
                // meanwhile.
                double secs = (double)Convert.ChangeType(node.GetChildData("TimetoWaitSeconds"), typeof(double));
                System.Threading.Thread.Sleep(((int)secs) * 1000);
            }

            /// <summary>
            /// Checks that up to six expected strings appear in the last report output in the given
            /// order: one cursor is shared across the searches, so TestValue2 must be found after
            /// the end of TestValue1's match, and empty values are skipped.
            /// </summary>
            public static void Test_VerifyReportValues(object application, IDataSourceNode node)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Workspace wrk = qe.Host as Workspace;

                WebViewServer.WebViewServer server = (WebViewServer.WebViewServer)qe.Host.Resolve("WebServer");

                string testVal1 = (string)node.GetChildData("TestValue1");
                string testVal2 = (string)node.GetChildData("TestValue2");
                string testVal3 = (string)node.GetChildData("TestValue3");
                string testVal4 = (string)node.GetChildData("TestValue4");
                string testVal5 = (string)node.GetChildData("TestValue5");
                string testVal6 = (string)node.GetChildData("TestValue6");

                // Position in output where the next search starts; each FindOccurrence call moves
                // it forward.
                int cursor = 0;

                string output = server.LastReportRunOutput;

                // Both preconditions are checked before any search: recording must be on and a
                // report must have produced output.
                if (!server.RecordTransactions)
                    throw new ExpressionRuntimeException("Please start recording a test prior to using this action");

                if (output == null)
                    throw new ExpressionRuntimeException("Please run a report successfully before testing values");
                FindOccurrence(ref cursor, output, testVal1);
                FindOccurrence(ref cursor, output, testVal2);
                FindOccurrence(ref cursor, output, testVal3);
                FindOccurrence(ref cursor, output, testVal4);
                FindOccurrence(ref cursor, output, testVal5);
                FindOccurrence(ref cursor, output, testVal6);
            }

            /// <summary>
            /// Searches output from cursor and moves cursor just past the match; e.g. output "A=10
            /// B=20" and value "10" match at 2, so cursor becomes 4. A null or empty value leaves
            /// cursor unchanged.
            /// </summary>
            private static void FindOccurrence(ref int cursor, string output, string val6)
            {
                if ((val6 == null) || (val6 == ""))
                    return;
                int ix = output.IndexOf(val6, cursor);
                if (ix == -1)
                {
                    // A value not found after the cursor stops the whole check, naming the value
                    // in the message.
                    throw new ExpressionRuntimeException("Unable to verify report value for " + val6);
                }
                cursor = ix + val6.Length;
            }

            /// <summary>
            /// Copies year, month, day, hour, minute and second of date into a SystemTime and
            /// passes it to Win32SetSystemTime; no other SystemTime members are set here.
            /// </summary>
            public static void Test_SetDateTime(object application, DateTime date)
            {
                SystemTime st = new SystemTime();

                st.Year = (ushort)date.Year;
                st.Month = (ushort)date.Month;
                st.Day = (ushort)date.Day;
                st.Hour = (ushort)date.Hour;
                st.Minute = (ushort)date.Minute;
                st.Second = (ushort)date.Second;
                bool b = Win32SetSystemTime(ref st);
            }

            public static void Test_RunTestGroup(object application, IDataSourceNode node)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // Running the group is delegated to TestMgr with the host, the node describing the
                // group and this context.
                TestMgr.RunTestGroup(qe.Host, node, qe);
            }

            /// <summary>
            /// Re-queries the record at the current context path and compares up to four
            /// field/value pairs from node against it as text; a field with no value in the record
            /// compares as "".
            /// </summary>
            public static void Test_VerifyDataValues(object application, IDataSourceNode node)
            {
                QueryExpressions qe = (QueryExpressions)application;
                CPathExpression path = qe.ContextPath;
                Workspace rt = (Workspace)qe.Host;
                IQuerySourceSession src = (IQuerySourceSession)rt.Resolve(rt.ProjConfig.DefaultDatabase);
                IDataSourceNode cur = null;

                IDataSource result = qe.Host.RunSnapshotQuery(src.StartSession(), path, (FieldReference[])null);
                // A sequence result is narrowed to ItemAt(1), the same position GetRelativeRows
                // reads from a non-empty sequence.
                if (result is IDataSourceSequence)
                {
                    cur = (IDataSourceNode)((IDataSourceSequence)result).ItemAt(1);
                }
                else
                    cur = result as IDataSourceNode;

                // i runs from 1 to 4, pairing TestField1..TestField4 with TestValue1..TestValue4;
                // a pair whose field name is null or empty is skipped.
                for (int i = 1; i < 5; i++)
                {
                    string testField = (string)node.GetChildData("TestField" + i);
                    if (!string.IsNullOrEmpty(testField))
                    {
                        // The expected value goes through ToString, so a non-string stored value
                        // is compared in its text form.
                        string testVal = node.GetChildData("TestValue" + i).ToString();
                        object val = cur.GetChildData(testField);
                        if (val == null)
                            val = "";
                        // The comparison is exact and case-sensitive on the two string forms.
                        if (val.ToString() != testVal)
                            throw new ExpressionRuntimeException("Expected '" + testVal + "' but found '" + val.ToString() + " for field " + testField);
                    }
                }
            }

            /// <summary>
            /// Returns whether a TCP connection to the given port on the loopback address succeeds;
            /// the port is truncated to int, and any exception, including one for an out-of-range
            /// port, yields false.
            /// </summary>
            public static bool InternalCheckPort(object application, double port)
            {
                System.Net.Sockets.TcpClient tcpClient = new System.Net.Sockets.TcpClient();
                try
                {
                    tcpClient.Connect("127.0.0.1", (int)port);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            // ***** XPATH / Contextual Functions *****

            internal static IDataSourceNode GetPrevRow(IQueryEngineHost host, IDataSourceNode node, CPathExpression path)
            {
                // Backwards with count -1, so GetRelativeRows asks for a single row and returns it
                // as a node, or null when there is none.
                IDataSourceNode result = GetRelativeRows(host, node, path, true, -1) as IDataSourceNode;
                return result;
            }

            public static IDataSourceSequence GetNextRows(object application, IDataSourceNode node, int count)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Workspace rt = (Workspace)qe.Host;
                IQuerySourceSession src = (IQuerySourceSession)rt.Resolve(rt.ProjConfig.DefaultDatabase);
                // The path is compiled from the node's own path, so it starts out pointing at the
                // current row; the result holds up to count following rows.
                return GetRelativeRows(qe.Host, node, CPathExpression.Compile(node.Path), false, count) as IDataSourceSequence;
            }

            /// <summary>
            /// Finds the rows adjacent to node in its element's default sort order. Each sort
            /// column becomes a strict comparison against node's current value, the query sort is
            /// set to match, backwards results come back as one node and forward results as a
            /// sequence. The passed path is changed in place: its last step loses its predicates
            /// and gains the comparisons.
            /// </summary>
            private static IDataSource GetRelativeRows(IQueryEngineHost host, IDataSourceNode node, CPathExpression path, bool backwards, int count)
            {
                Workspace rt = (Workspace)host;
                IQuerySourceSession src = (IQuerySourceSession)rt.Resolve(rt.ProjConfig.DefaultDatabase);
                string id = path.GetLastPathItem().GetIDPredicate();
                // Predicates on the last step are cleared so the ordering comparisons appended
                // below are the only filter.
                path.GetLastPathItem().ClearPredicates();

                Schema schema = null;
                string sessionID = null;
                src.GetQueryResultSchema(out schema, out sessionID);
                Schema.ComplexType ctype = path.GetCType(schema);

                // The path does not match any element of the schema.
                if (ctype == null)
                    throw new ApplicationException("Invalid path");

                // Without a default sort there is no order to step through, so both directions
                // fail here.
                if (ctype.DefaultSort == null || ctype.DefaultSort.Length == 0)
                    throw new ApplicationException("#previous cannot be used without a default sort order specified");

                // vals and cols run in step with DefaultSort, one slot per sort column, filled at
                // index i.
                object[] vals = new object[ctype.DefaultSort.Length];
                SortColumn[] cols = new SortColumn[ctype.DefaultSort.Length];
                int i = 0;

                foreach (SortColumn sc in ctype.DefaultSort)
                {
                    // Date fields and date bitfields take the ascending branch below whatever
                    // their declared direction.
                    bool isDate = (node.Schema.FindElement(node.SchemaElementName).FindField(sc.ColumnID).PrimitiveDataType == typeof(DateTime));
                    bool isDateBitField = (node.Schema.FindElement(node.SchemaElementName).FindField(sc.ColumnID).SpecialField == Schema.ElementField.SpecialFieldOptions.DateBitfield);

                    vals[i] = node.GetChildData(sc.ColumnID);

                    if (isDate)
                    {
                        // Date values are shifted one second in the direction of travel before
                        // becoming the bound; e.g. moving forward from 10:00:00 the predicate is >
                        // 10:00:01.
                        DateTime dt = (DateTime)vals[i];
                        dt = dt.AddSeconds(backwards ? -1 : 1);
                        vals[i] = dt;
                    }

                    string pred = null;

                    // Backwards, an ascending, date or date-bitfield column looks for values below
                    // the current one with the sort flag false, and a descending column looks
                    // above it with the flag true.
                    if (backwards)
                    {
                        // This is all reversed as we want the previous ones
                        if (sc.Direction == SortDirection.Ascending || isDate || isDateBitField)
                        {
                            cols[i] = new SortColumn(sc.ColumnID, false);
                            pred = "<";
                        }
                        else if (sc.Direction == SortDirection.Descending)
                        {
                            cols[i] = new SortColumn(sc.ColumnID, true);
                            pred = ">";
                        }
                    }
                    else
                    {
                        // Forwards, an ascending, date or date-bitfield column looks for values
                        // above the current one and a descending column for values below it, both
                        // with the sort flag true.
                        if (sc.Direction == SortDirection.Ascending || isDate || isDateBitField)
                        {
                            cols[i] = new SortColumn(sc.ColumnID, true);
                            pred = ">";
                        }
                        else if (sc.Direction == SortDirection.Descending)
                        {
                            cols[i] = new SortColumn(sc.ColumnID, true);
                            pred = "<";
                        }
                    }

                    // Every sort column appends its own comparison to the last step; e.g. a
                    // forward sort on (Date, Name) adds Date > d+1s and Name > n.
                    path.AppendPredicate(sc.ColumnID, pred, vals[i]);
                    i++;
                }


                QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
                details.PreferredSort = cols;
                // Backwards requests one row; an explicit count overrides that in either
                // direction, while -1 leaves RowsToReturn untouched on forward queries.
                if (backwards)
                    details.RowsToReturn = 1;
                if (count != -1)
                    details.RowsToReturn = count;

                IDataSource res = host.RunSnapshotQuery(src.StartSession(), path, details);

                // path2 is a copy without predicates, used to set the paths of forward results;
                // backward results are set from path, which still carries the comparisons.
                CPathExpression path2 = path.Clone();
                path2.GetLastPathItem().ClearPredicates();

                if (backwards)
                {
                    if (res is IDataSourceSequence)
                    {
                        // An empty sequence gives null; otherwise ItemAt(1) is taken as a node.
                        res = (((IDataSourceSequence)res).Count == 0) ? null : ((IDataSourceSequence)res).ItemAt(1) as IDataSourceNode;
                    }
                    else
                        res = res as IDataSourceNode;

                    XmlSequence.SetPaths(path, res);
                }
                else
                {
                    // A single-node forward result is wrapped in a new XmlSequence carrying the
                    // node's schema and element name, so callers casting to IDataSourceSequence
                    // still get a sequence.
                    if (res is IDataSourceNode)
                    {
                        XmlSequence item = new XmlSequence();
                        item.Schema = ((IDataSourceNode)res).Schema;
                        item.SchemaElementName = ((IDataSourceNode)res).SchemaElementName;
                        item.Add(res as IDataSourceNode);
                        res = item;
                    }
                    XmlSequence.SetPaths(path2, res as IDataSourceSequence);
                }

                return res;
            }

            internal static IDataSourceSequence GetNextRowList(IQueryEngineHost host, QuerySource querySource, IDataSourceNode node, CPathExpression path)
            {
                // Forward with count -1, returning the following rows as a sequence.
                IDataSourceSequence result = GetRelativeRows(host, node, path, false, -1) as IDataSourceSequence;
                return result;
            }


            // ***** Geo Spatial Functions *****
            public static double geo_GetLong(object application, IDataSourceNode node)
            {
                // The stored location field is converted to double through
                // ZenriNex.Utility.ChangeType; geo_GetLat does the same for latitude.
                return (double)ZenriNex.Utility.ChangeType(node.GetChildData("_LocLongitude"), typeof(double));
            }
            public static double geo_GetLat(object application, IDataSourceNode node)
            {
                return (double)ZenriNex.Utility.ChangeType(node.GetChildData("_LocLatitude"), typeof(double));
            }

            /// <summary>
            /// Queries the records at path for ID, latitude, longitude and the element's display
            /// expression, adds a Title and a URL to each node, and returns only those whose
            /// latitude is non-zero.
            /// </summary>
            public static IDataSourceSequence geo_GetMapPoints(object application, CPathExpression path, double lon1, double lat1, double lon2, double lat2, double cellsLong, double cellsLat, string groupField)
            {
                double maxLong = 180;

                QueryExpressions qe = (QueryExpressions)application;
                Workspace rt = (Workspace)qe.Host;
                QuerySource.QueryRequestDetails qrq = new QuerySource.QueryRequestDetails();
                IQuerySourceSession src = (IQuerySourceSession)rt.Resolve(rt.ProjConfig.DefaultDatabase);
                bool hasGeo = src.Features.GeoSpatialIndexing;
                Schema schema;
                string sessionID;
                src.GetQueryResultSchema(out schema, out sessionID);
                Schema.ComplexType ctype = path.GetCType(schema);
                FieldReference latitude = new FieldReference("_LocLatitude");
                FieldReference longitude = new FieldReference("_LocLongitude");
                FieldReference recID = new FieldReference("ID");
                FieldReference display = new FieldReference(ctype.DisplayExpression);
                qrq.Fields = new FieldReference[] { recID, latitude, longitude, display };

                IDataSource data = rt.RunSnapshotQuery(src.StartSession(), path, qrq);
                // A single-node result is added to a fresh sequence so the loop below handles both
                // result shapes alike.
                IDataSourceSequence final = new XmlSequence();
                if (data is IDataSourceSequence)
                    final = data as IDataSourceSequence;
                else
                    final.Add(data);

                XmlSequence trimmed = new XmlSequence();
                foreach (IDataSourceNode node in final)
                {
                    object tit = node.GetChildData(display.FieldName);
                    string title = (tit == null) ? "" : tit.ToString();
                    // A non-empty result from GetForeignLinkFieldDisplay replaces the raw display
                    // text as the title.
                    string tit2 = Schema.GetForeignLinkFieldDisplay(title);
                    if (tit2 != "")
                        title = tit2;
                    node.InternalSet("Title", title);

                    // Each record gets its own path: a copy of the query path with predicates
                    // cleared and an ID predicate for this node.
                    CPathExpression recNode = path.Clone();
                    recNode.GetLastPathItem().ClearPredicates();
                    recNode.AppendPredicate("ID", node.GetChildData("ID"));

                    // A URL with host is tried first; if building it throws, the plain view link
                    // is stored instead.
                    try
                    {
                        node.InternalSet("URL", ViewLinkWithHost(application, recNode));
                    }
                    catch (Exception ex)
                    {
                        node.InternalSet("URL", ViewLink(application, recNode));
                    }
                    object d = node.GetChildData("_LocLatitude");
                    // Records whose latitude converts to exactly 0 are left out of the result.
                    if ((double)ZenriNex.Utility.ChangeType(d, typeof(double)) != 0)
                        trimmed.Add(node);
                }
                return trimmed;
            }

            /// <summary>
            /// Returns the distance in miles from ProximityCalc.DistanceMiles between two records,
            /// each given as a node or as a path that is queried for its node; if any of the four
            /// coordinates is null the result is 9999.
            /// </summary>
            public static double geo_GetDistance(object application, object recPath1, object recPath2)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Workspace rt = (Workspace)qe.Host;
                IQuerySourceSession src = (IQuerySourceSession)rt.Resolve(rt.ProjConfig.DefaultDatabase);

                Schema schema;
                string sessionid;
                src.GetQueryResultSchema(out schema, out sessionid);

                // A node is used as given; any other argument is cast to CPathExpression, so a
                // different type throws InvalidCastException.
                IDataSourceNode rec1 = (recPath1 is IDataSourceNode) ? (IDataSourceNode)recPath1 : qe.Host.RunSnapshotQueryNode(src.StartSession(), (CPathExpression)recPath1, null);
                IDataSourceNode rec2 = (recPath2 is IDataSourceNode) ? (IDataSourceNode)recPath2 : qe.Host.RunSnapshotQueryNode(src.StartSession(), (CPathExpression)recPath2, null);

                object latd1 = rec1.GetChildData("_LocLatitude");
                object latd2 = rec2.GetChildData("_LocLatitude");
                object longd1 = rec1.GetChildData("_LocLongitude");
                object longd2 = rec2.GetChildData("_LocLongitude");
                if (latd1 == null || latd2 == null || longd1 == null || longd2 == null)
                    return 9999;
                double lat1 = (double)ZenriNex.Utility.ChangeType(latd1, typeof(double));
                double long1 = (double)ZenriNex.Utility.ChangeType(longd1, typeof(double));
                double lat2 = (double)ZenriNex.Utility.ChangeType(latd2, typeof(double));
                double long2 = (double)ZenriNex.Utility.ChangeType(longd2, typeof(double));


                ProximityCalc pc = new ProximityCalc();
                double dist = pc.DistanceMiles(lat1, long1, lat2, long2);

                return dist;
            }

            // ***** Special Functions *****

            public static void Move(object application, CPathExpression source, CPathExpression dest)
            {
                // Calls the web server's PerformEditCopy on source, then pastes onto dest with
                // DropPosition.Over through ClipboardHandling, using a new WebPageInstance as the
                // calling page.
                QueryExpressions qe = (QueryExpressions)application;
                Workspace wrk = qe.Host as Workspace;

                WebViewServer.WebViewServer server = (WebViewServer.WebViewServer)qe.Host.Resolve("WebServer");
                WebViewServer.WebPageInstance callingPage = new WebViewServer.WebPageInstance();

                // The session here comes from the server's default database rather than from
                // ProjConfig.
                IQuerySourceSession session = wrk.Resolve(server.GetDefaultDatabase()) as IQuerySourceSession;

                string databaseID;
                Schema schema;
                session.GetQueryResultSchema(out schema, out databaseID);
                Schema.ComplexType queryElement = source.GetCType(schema);

                server.PerformEditCopy(callingPage, source.ToString(), queryElement, false);

                // The static flag makes the paste ignore all warnings; the finally block sets it
                // back to false, not to any earlier value, even when the paste throws.
                Radeo.Utilities.Utility.ActionSender.IgnoreAllWarnings = true;
                try
                {
                    WebViewServer.Clipboard.ClipboardHandling ch = new WebViewServer.Clipboard.ClipboardHandling();
                    ch.PerformEditPasteOnNode(server, wrk, session, callingPage, dest.ToString(), queryElement, XmlDataView.DropPosition.Over, dest, source, source.ToString(), false);
                }
                finally
                {
                    Radeo.Utilities.Utility.ActionSender.IgnoreAllWarnings = false;
                }
            }

            public static void UnSet(object application, IDataSourceNode node, string field)
            {
                // The field name is stripped of double quotes before it is unset on the node.
                field = Utility.RemoveDoubleQuotes(field);
                node.Unset(field);
            }


            /// <summary>
            /// Lists the Utility.StackFrame entries under a lock on the stack; Stack.ToArray yields
            /// the most recently pushed entry first and every entry is followed by " &gt; ", e.g. A
            /// pushed then B gives "B &gt; A &gt; ".
            /// </summary>
            public static string StackTrace(object application)
            {
                string stack = "";
                System.Collections.Stack sf = Utility.StackFrame;
                lock (sf)
                {
                    foreach (object obj in sf.ToArray())
                        stack += obj.ToString() + " > ";
                }
                return stack;
            }

            public static double StackCount(object application)
            {
                string stack = "";
                System.Collections.Stack sf = Utility.StackFrame;
                lock (sf)
                {
                    // The count is read under the same lock and returned as a double.
                    return sf.Count;
                }
            }

            /// <summary>
            /// Flattens the records of a self-nested element into one sequence; the loop keeps the
            /// last field in sorted order marked IsPreviewField, whose value becomes each entry's
            /// Description.
            /// </summary>
            public static XmlSequence transx_Flatten(object application, CPathExpression path)
            {
                QueryExpressions qe = (QueryExpressions)application;
                string databaseID = ((Workspace)qe.Host).ProjConfig.DefaultDatabase;
                IQuerySourceSession session = qe.Host.Resolve(databaseID) as IQuerySourceSession;
                Schema schema = null;
                string sessionID = null;
                session.GetQueryResultSchema(out schema, out sessionID);
                Schema.ComplexType queryElement = path.GetCType(schema);
                XmlSequence items = new XmlSequence();
                Schema.ElementField fieldName = null;
                Schema.ElementField previewField = null;
                foreach (Schema.ElementField field in queryElement.GetSortedFields())
                {
                    if (field.IsPreviewField)
                        previewField = field;
                }

                // The recursion starts with no parent ID and carries the last step's original
                // predicate as pred.
                transx_Collect(qe.Host, session, path, queryElement, null, (previewField == null) ? null : previewField.Name, items, null, path.GetLastPathItem().Predicate);

                return items;
            }

            /// <summary>
            /// For each node at path, adds an info set with ID, Link, Title, ParentID, Data and the
            /// node's merged fields to seq, then recurses into every field whose ComplexType equals
            /// this element's name, with this node's key as parent. Parents come before their
            /// children, e.g. record 5 is followed by its sub-records with ParentID "5".
            /// </summary>
            private static void transx_Collect(IQueryEngineHost host, IQuerySourceSession src, CPathExpression path, Schema.ComplexType ctype, string fieldName, string previewField, XmlSequence seq, string parentID, CPathPredicate pred)
            {
                // pred is applied only when the last step has no predicate of its own, so a path
                // that already has one keeps it.
                if (!path.GetLastPathItem().HasPredicate())
                    path.GetLastPathItem().Predicate = pred;
                IDataSourceSequence queryResults = host.RunSnapshotQuerySequence(src.StartSession(), path, null);
                if (queryResults != null)
                    XmlSequence.SetPaths(path, queryResults);
                if (queryResults != null)
                {
                    foreach (IDataSourceNode node in queryResults)
                    {
                        string title = XmlInfoSet.GetTitle(node);
                        XmlInfoSet parseData = new XmlInfoSet();
                        string nodeKey = XmlInfoSet.GetNodeKey(node).ToString();
                        parseData["ID"] = nodeKey;
                        CPathExpression kp = path.Clone();
                        // kp addresses this one node by ID and serves both for the link URL and as
                        // the base of child paths.
                        kp.AppendPredicate("ID", nodeKey);
                        parseData["Link"] = WebViewServer.WebViewServer.CreateURLForXPath(kp.ToString(), true);
                        parseData["Title"] = title;
                        parseData["ParentID"] = parentID;
                        parseData["Data"] = node;
                        // The node's own fields are merged in after the fixed entries.
                        parseData.Merge(node);
                        parseData.Path = node.Path;
                        if (previewField != null)
                            parseData["Description"] = (string)node.GetChildData(previewField);
                        seq.Add(parseData);
                        // Recursion at a branch ends where a query returns null or no nodes.
                        foreach (Schema.ElementField subElemt in ctype.GetSortedFields())
                        {
                            if (subElemt.ComplexType == ctype.Name)
                            {
                                CPathExpression p2 = kp.Clone();
                                p2.AddPath(subElemt.Name);

                                transx_Collect(host, src, p2, ctype, fieldName, previewField, seq, nodeKey, pred);
                            }
                        }
                    }
                }
            }

            // ***** String Functions *****
            public static string str_NodeToTextEx(object application, IDataSourceNode node, bool includeDefaultValues)
            {
                // Only XmlInfoSet nodes can be rendered; any other node type raises
                // ApplicationException.
                if (node is XmlInfoSet)
                {
                    XmlInfoSet xml = node as XmlInfoSet;
                    return xml.Render(true, includeDefaultValues);
                }
                else
                    throw new ApplicationException("Not xmlinfoset");
            }

            public static string str_ToASCIIOnly(object application, string text)
            {
                text = Radeo.Utilities.Utility.RemoveDoubleQuotes(text);
                // Removes every character outside U+0020 to U+007F, tabs and line breaks included,
                // e.g. "Café\n" becomes "Caf".
                return System.Text.RegularExpressions.Regex.Replace(text, @"[^\u0020-\u007F]", string.Empty);
            }

            /// <summary>
            /// Puts delim between items and lastDelim before the last one: ["a","b","c"] with ", "
            /// and " and " gives "a, b and c", two items give "a and b", one item gives "a". Each
            /// item is cast to string, so other element types throw.
            /// </summary>
            public static string str_Join(object application, System.Collections.ICollection list, string delim, string lastDelim)
            {
                delim = Radeo.Utilities.Utility.RemoveDoubleQuotes(delim);
                lastDelim = Radeo.Utilities.Utility.RemoveDoubleQuotes(lastDelim);

                StringBuilder sb = new StringBuilder();
                int c = 0;
                foreach (string item in list)
                {
                    sb.Append(item);
                    if (c == list.Count - 2) //second last
                        sb.Append(lastDelim);
                    else if (c < list.Count - 1)
                        sb.Append(delim);
                    c++;
                }
                return sb.ToString();
            }

            public static object str_NewStringBuilder(object application)
            {
                // The builder is handed out as an opaque object for scripts to pass back to
                // str_Append.
                return new StringBuilder();
            }
            /// <summary>
            /// strBuilder must be a StringBuilder, such as one from str_NewStringBuilder, or the
            /// cast throws.
            /// </summary>
            public static void str_Append(object application, object strBuilder, string str)
            {
                str = Utility.RemoveDoubleQuotes(str);
                ((System.Text.StringBuilder)strBuilder).Append(str);
            }

            /// <summary>
            /// Keeps only characters for which char.IsLetterOrDigit is true, so Unicode letters
            /// stay, e.g. "Order No. 5" becomes "OrderNo5".
            /// </summary>
            public static string str_MakeIdentifier(object application, string name)
            {
                name = Utility.RemoveDoubleQuotes(name);
                string val = "";
                foreach (char c in name)
                {
                    if (char.IsLetterOrDigit(c))
                        val += c.ToString();
                }
                return val;
            }

            /// <summary>
            /// Null, or empty after quote stripping, gives "".
            /// </summary>
            public static string str_ToBase64(object application, string name)
            {
                if (name == null)
                    return "";
                name = Utility.RemoveDoubleQuotes(name);
                if (name == "")
                    return "";

                // ASCIIEncoding.Default is the inherited Encoding.Default, so bytes come from the
                // default encoding; str_FromBase64 decodes with the same encoding.
                return Convert.ToBase64String(ASCIIEncoding.Default.GetBytes(name));
            }

            public static string str_Encrypt(object application, string name, string password)
            {
                name = Utility.RemoveDoubleQuotes(name);
                password = Utility.RemoveDoubleQuotes(password);

                // Encryption is delegated to EncDec with the quote-stripped text and password;
                // str_Decrypt calls its counterpart the same way.
                return Radeo.Utilities.EncDec.Encrypt(name, password);
            }

            public static string str_Decrypt(object application, string name, string password)
            {
                name = Utility.RemoveDoubleQuotes(name);
                password = Utility.RemoveDoubleQuotes(password);

                return Radeo.Utilities.EncDec.Decrypt(name, password);
            }

            /// <summary>
            /// The algorithm name defaults to "HMACSHA1" when null or empty; an unrecognised name
            /// makes HMAC.Create return null.
            /// </summary>
            public static string str_ToHMAC(object application, string name, string key, string algo)
            {
                if (string.IsNullOrEmpty(algo))
                    algo = "HMACSHA1";
                name = Utility.RemoveDoubleQuotes(name);
                algo = Utility.RemoveDoubleQuotes(algo); ;
                key = Utility.RemoveDoubleQuotes(key);

                HMAC hmac = HMAC.Create(algo);
                // With an empty key the HMAC instance keeps the key it was created with.
                if (!string.IsNullOrEmpty(key))
                    hmac.Key = ASCIIEncoding.Default.GetBytes(key);
                byte[] hash = hmac.ComputeHash(ASCIIEncoding.Default.GetBytes(name));
                // Text and key bytes come from Encoding.Default, and the hash is returned as
                // Base64.
                return Convert.ToBase64String(hash);
            }

            public static string str_FromBase64(object application, string name)
            {
                name = Utility.RemoveDoubleQuotes(name);
                // Invalid Base64 makes Convert.FromBase64String throw FormatException.
                return ASCIIEncoding.Default.GetString(Convert.FromBase64String(name));
            }

            public static string str_GetIdentifier(object application, string name)
            {
                bool trueKeyWord = false;
                // Utility.GetIdentifier may rewrite name through the ref parameter; that value is
                // returned.
                Utility.GetIdentifier(ref name, ref trueKeyWord);
                return name;
            }

            public static string str_Replace(object application, string origStr, string toFind, string replaceWith)
            {
                origStr = Utility.RemoveDoubleQuotes(origStr);
                // Null after stripping returns null; an empty toFind makes String.Replace throw
                // ArgumentException.
                if (origStr == null)
                    return null;

                toFind = Utility.RemoveDoubleQuotes(toFind);
                replaceWith = Utility.RemoveDoubleQuotes(replaceWith);
                origStr = origStr.Replace(toFind, replaceWith);
                return origStr;
            }

            /// <summary>
            /// Replaces repeatedly until toFind no longer occurs, so matches created by a
            /// replacement are replaced too: "aaab" with "ab" to "b" goes "aab", "ab", "b". Null
            /// input returns "", unlike str_Replace.
            /// </summary>
            public static string str_ReplaceAll(object application, string origStr, string toFind, string replaceWith)
            {
                if (origStr == null)
                    return "";

                origStr = Utility.RemoveDoubleQuotes(origStr);
                toFind = Utility.RemoveDoubleQuotes(toFind);
                replaceWith = Utility.RemoveDoubleQuotes(replaceWith);
                while (origStr.Contains(toFind))
                    origStr = origStr.Replace(toFind, replaceWith);

                return origStr;
            }

            public static string str_ReplaceIgnoreCase(object application, string origStr, string toFind, string replaceWith)
            {
                origStr = Utility.RemoveDoubleQuotes(origStr);
                toFind = Utility.RemoveDoubleQuotes(toFind);
                replaceWith = Utility.RemoveDoubleQuotes(replaceWith);

                // toFind is a regular expression, not literal text, so characters such as "." or
                // "(" keep their regex meaning, and replaceWith may use $ substitutions.
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(toFind, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                string result = r.Replace(origStr, replaceWith);
                return result;
            }

            /// <summary>
            /// Cuts from the first str1 through the end of the first str2 while that str2 lies
            /// after it: "a[x]b[y]c" with "[" and "]" gives "ab[y]c", then "abc". It stops when the
            /// first str2 comes before the first str1, and a 101st removal throws.
            /// </summary>
            private static string RemoveBetween(string str, string str1, string str2)
            {
                int c = 0;
                while (str.IndexOf(str1) > -1 && str.IndexOf(str2) > str.IndexOf(str1))
                {
                    str = str.Substring(0, str.IndexOf(str1)) + str.Substring(str.IndexOf(str2) + str2.Length);
                    c++;
                    if (c > 100)
                        throw new ApplicationException("Too many?");
                }
                return str;
            }
        }
    }
}
