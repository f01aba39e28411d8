/*
 * Records web-server transactions as regression tests and replays them later to check that
 * behaviour is unchanged. StopRecording turns recording off, packs each recorded transaction
 * (encoded parameter XML, notifications, file, original URL, response) with the starting database
 * snapshot into one item, and inserts it into the default database. RunTestGroup loads such a
 * stored group and restores its snapshot. It replays each transaction through the web server's
 * PostData, checking raised change notifications against the stored ones with CompareNodes and
 * checking the response text. Identifiers created during replay are mapped from the recorded ones
 * in a shared table, and a TestRun log is inserted under the group at the end.
 */
using GenParser;
using GenParser.ExpressionEngine;
using ZenriNex;
using static ZenriNex.QuerySource;
using static ZenriNex.Schema;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using WebViewServer;


namespace ObleRen.BizScript
{
    using UpdateDetails = ZenriNex.UpdateDetails;
    public class TestMgr
    {
        /// <summary>
        /// Walks every entry of source and checks it against the same-named child of target,
        /// throwing ApplicationException on the first mismatch. RunTestGroup passes the live
        /// notification value as source and the stored expected XML as target, so only fields
        /// present on the live node are checked.
        /// </summary>
        static void CompareNodes(IDataSourceNode source, IDataSourceNode target, Hashtable guidTranslate)
        {
            // The schema element is needed to look up each field's SpecialField setting.
            ComplexType source_format = source.Schema.FindElement(source.SchemaElementName);

            // Just iterate over the original data set
            foreach (DictionaryEntry entry in source.GetDictionaryEnumerable())
            {
                // Reset per entry; any branch below that sets it makes the method throw.
                bool foundProblem = false;

                string key = entry.Key.ToString();

                // Underscore-prefixed keys and ID are skipped, because IDs differ on each replay
                // and are reconciled through guidTranslate instead.
                if (key.StartsWith("_") || key == "ID")
                    continue;

                ElementField f = source_format.FindField(key);

                // Fields marked as any special kind are not compared.
                if (f.SpecialField != ElementField.SpecialFieldOptions.None)
                    continue;

                object secondVal = target.GetChildData(entry.Key.ToString());
                object originalVal = entry.Value;

                // Only string values get ID translation: each recorded ID found in the text is
                // replaced by its live counterpart.
                if (secondVal is string && secondVal != null)
                {
                    string newval = secondVal.ToString();

                    foreach (DictionaryEntry e1 in guidTranslate)
                    {
                        newval = newval.Replace(e1.Key.ToString(), e1.Value.ToString());
                    }
                    secondVal = newval;
                }

                // A missing value on one side is a mismatch; the null side becomes "" only so the
                // error message can be built.
                if (secondVal == null && entry.Value != null)
                {
                    foundProblem = true;
                    secondVal = "";
                }
                else if (secondVal != null && entry.Value == null)
                {
                    foundProblem = true;
                    originalVal = "";
                }
                else if (secondVal == null)
                {
                    // Both values are empty
                }
                else if (secondVal.GetType() != entry.Value.GetType())
                {
                    foundProblem = true;
                }
                else if (secondVal is DateTime)
                {
                    // Dates are compared with a tolerance: the check is target minus source, so a
                    // target of 14:00 against a source of 12:30 (1.5 hours) fails. A target of
                    // 12:30 against 14:00 gives minus 1.5 hours and passes.
                    DateTime d1 = (DateTime)secondVal;
                    DateTime d2 = (DateTime)entry.Value;

                    if ((d1 - d2) > TimeSpan.FromHours(1))
                    {
                        foundProblem = true;
                    }
                }
                else if (secondVal.ToString() != entry.Value.ToString())
                {
                    foundProblem = true;
                }

                if (foundProblem)
                    throw new ApplicationException("Values are different for field " + key + ": " + secondVal.ToString() + " is different to " + originalVal.ToString());
            }
        }

        /// <summary>
        /// Ends a recording session and stores what was captured as a test group.
        /// </summary>
        public static void StopRecording(IDataSourceNode input, QueryExpressions qe)
        {
            // The web server holds the recording flag, the recorded transactions and the initial
            // database snapshot.
            WebViewServer.WebViewServer wvs = (WebViewServer.WebViewServer)qe.Host.Resolve("WebServer");
            Workspace w = (Workspace)qe.Host;

            // The finally block re-enables scheduled jobs even when this throws because no
            // recording is active.
            try
            {
                if (!wvs.RecordTransactions)
                    throw new ExpressionRuntimeException("You are not currently recording");

                // Recording is switched off before anything is built, so the list read below no
                // longer changes.
                wvs.RecordTransactions = false;

                string title = input.GetChildData("Title") as string;
                string group = input.GetChildData("GroupToStore") as string;

                // GroupToStore holds a foreign-link value; it is reduced to a path only when
                // given.
                if (!string.IsNullOrEmpty(group))
                    group = Schema.GetForeignLinkFieldPath(group);

                XmlInfoSet outerItem = new XmlInfoSet();
                outerItem["Title"] = title;
                outerItem["TransactionCount"] = wvs.RecordedTransactions.Count;
                // The snapshot saved here is what RunTestGroup later hands to ReInstateDatabase
                // before replaying.
                outerItem["DataSetup"] = wvs.RecordTransactionsInitialDB;

                XmlSequence transactions = new XmlSequence();

                foreach (WebViewServer.WebViewServer.RequestTransaction rt in wvs.RecordedTransactions)
                {
                    XmlInfoSet inner_item = new XmlInfoSet();

                    XmlInfoSet parameters_item = new XmlInfoSet();

                    // Request parameters are copied into an XmlInfoSet so they can be serialised
                    // as XML text.
                    foreach (DictionaryEntry de in rt.Parameters)
                    {
                        parameters_item[de.Key.ToString()] = de.Value;
                    }

                    string xml = parameters_item.ToString();
                    // Colons and dots are masked; RunTestGroup reverses this with DecodeXML on
                    // every key and value.
                    xml = EncodeXML(xml);

                    inner_item["Notifications"] = rt.Notifications;
                    inner_item["XML"] = xml;
                    inner_item["File"] = rt.File;
                    inner_item["OrigURL"] = rt.OrigURL;
                    inner_item["Response"] = rt.Response;

                    transactions.Add(inner_item);
                }

                outerItem["Transactions"] = transactions;

                // With no group chosen the recording becomes a new top-level entry under
                // /TestGroups; otherwise it is added as a SubGroup of the chosen group.
                if (string.IsNullOrEmpty(group))
                    group = "/TestGroups";
                else
                    group += "/SubGroup";

                // Both the schema and the insert come from the project's default database.
                IQuerySourceSession session = (IQuerySourceSession)w.Resolve(w.ProjConfig.DefaultDatabase);
                Schema schema;
                string schemaElement;
                ((ISchemaSource)session).GetQueryResultSchema(out schema, out schemaElement);

                UpdateDetails UpdateDetails = new UpdateDetails();

                // The TestGroups element is applied whatever the target path is.
                outerItem.ApplySchema(schema.FindElement("TestGroups"), false, true);

                // Deep update so the nested Transactions sequence is inserted along with the item.
                UpdateDetails.IsDeep = true;

                // No field names are passed in the string array.
                session.StartSession().InsertAction.ExecuteInsert(group, outerItem, new string[] { }, false, UpdateDetails);
            }
            finally
            {
                w.ProjConfig.EnableScheduledJobs = true;
            }
        }

        /// <summary>
        /// Holds one replayed transaction's outcome until the TestRun log is written at the end of
        /// RunTestGroup.
        /// </summary>
        private class Result
        {
            public string Transaction;
            public string Notifications;
            public bool Success;
            public string ErrorText;
            public DateTime Time;
        }
        /// <summary>
        /// Replays a stored test group against a restored database and records a TestRun log under
        /// that group. Failures are reported through the workspace rather than thrown.
        /// </summary>
        public static void RunTestGroup(IQueryEngineHost host, IDataSourceNode node, QueryExpressions qe)
        {
            Workspace w = (Workspace)qe.Host;

            WebViewServer.WebViewServer wvs = (WebViewServer.WebViewServer)qe.Host.Resolve("WebServer");

            bool recording = false;
            if (wvs.RecordTransactions)
                recording = true;

            // Running tests is refused while a recording is active.
            if (recording)
                throw new ApplicationException("You cannot run tests while you are recording");

            // Ensure we don't have any transactions pending
            if (!recording)
            {
                // Any open transaction is aborted and its nesting reset so nothing pending leaks
                // into the replay.
                Radeo.Utilities.Utility.CurrentTransaction.Abort();
                Radeo.Utilities.Utility.CurrentTransaction.Nesting = 0;
            }

            // A second run while one is in progress returns without doing anything.
            if (wvs.RunningTest)
                return;

            string CLRF = "\r\n";

            // GroupToRun is a foreign-link value: its display text is used in messages and its
            // path for the query.
            string node_group = (string)node.GetChildData("GroupToRun");
            string node_group_display = Schema.GetForeignLinkFieldDisplay(node_group);
            node_group = Schema.GetForeignLinkFieldPath(node_group);


            Result result = null;
            List<Result> accumulated_results = new List<Result>();

            try
            {

                if (!recording)
                {
                    // Scheduled jobs are paused for the run; the outer finally turns them back on.
                    w.ProjConfig.EnableScheduledJobs = false;
                }

                IQuerySourceSession qs = (IQuerySourceSession)w.Resolve(w.ProjConfig.DefaultDatabase);

                // A deep query that also transfers lists without filters, so the group's
                // Transactions come back with it.
                QueryRequestDetails inner_qr = new QueryRequestDetails();
                inner_qr.DeepQuery();
                inner_qr.DeepQueryConfig.TransferLongListsWithoutFilters = true;
                inner_qr.DeepQueryConfig.TransferShortListsWithoutFilters = true;

                IDataSourceNode ds = null;

                IDataSource result_src = qe.Host.RunSnapshotQuery(qs.StartSession(), CPathExpression.Compile(node_group), inner_qr);

                // The query can yield one node or a sequence; for a sequence the first item is
                // taken, indexed from 1 as the ItemAt(i + 1) lookup below also assumes.
                if (result_src is IDataSourceNode)
                    ds = result_src as IDataSourceNode;
                else
                    ds = (result_src as IDataSourceSequence).ItemAt(1) as IDataSourceNode;

                if (ds == null)
                    throw new ExpressionRuntimeException("The test group cannot be found");

                if (!recording)
                {
                    wvs.RunningTest = true;
                }

                try
                {
                    IDataSourceSequence transactions = ds.GetChildData("Transactions") as IDataSourceSequence;

                    // Restores the database to the snapshot taken when recording started.
                    w.ReInstateDatabase((string)ds.GetChildData("DataSetup"));

                    if (!recording)
                    {
                        // Drains notifications raised so far, including any from the restore, so
                        // they are not matched against the first transaction.
                        wvs.GetRecordedNotifications();
                    }

                    if (transactions != null)
                    {
                        // Maps recorded IDs to the IDs created during this replay; filled from
                        // Created notifications and read by CompareNodes and by parameter
                        // rebuilding.
                        Hashtable GuidChanges = new Hashtable();

                        int count = 0;
                        foreach (IDataSourceNode current in transactions)
                        {
                            try
                            {
                                count++;
                                // Progress percentage: with 4 transactions the third gives 100 / 4
                                // * 3 = 75.
                                Radeo.Utilities.Utility.ActionSender.FormStatus.RemainingInPost = 100d / transactions.Count * count;
                                Radeo.Utilities.Utility.ActionSender.FormStatus.UserStatus = "Running Tests";
                                Radeo.Utilities.Utility.ActionSender.FormStatus.Update(false);

                                // Get the url
                                string url = current.GetChildData("OrigURL").ToString();
                                WebViewServer.WebViewServer.DbfRequestParams parameters = new WebViewServer.WebViewServer.DbfRequestParams(url);
                                // The action ID is parsed out of the recorded URL.
                                string action_id = parameters.GetField(WebViewServer.WebViewServer.DbfRequestParams.Field.ActionID);

                                // We need to skip tests that requires another test
                                if (action_id != null)
                                {
                                    // Transactions that invoked StopRecording or RunTestGroup are
                                    // skipped so the replay does not recurse into test control.
                                    if (action_id.Contains("StopRecording") || action_id.Contains("RunTestGroup"))
                                        continue;
                                }

                                // Get the xml hashtable
                                string xml = "<Root>" + current.GetChildData("XML").ToString() + "</Root>";

                                // Stored notification text is wrapped in a Notifications root and
                                // its Change children read.
                                string testtext = current.GetChildData("Notifications").ToString();
                                object notificationNodes = testtext == "" || testtext == null ? null : XmlFile.LoadText("<Notifications>" + testtext + "</Notifications>");
                                notificationNodes = notificationNodes == null ? null : (notificationNodes as IDataSourceNode).GetChildData("Change");

                                IDataSourceNode nnode1 = notificationNodes as IDataSourceNode;
                                IDataSourceSequence nnode2 = notificationNodes as IDataSourceSequence;

                                // A single Change comes back as a node rather than a sequence, so
                                // it is wrapped in a one-item sequence to be handled like several.
                                if (nnode2 == null && nnode1 != null)
                                {
                                    XmlSequence tempSeq = new XmlSequence();
                                    tempSeq.Add(nnode1);

                                    nnode2 = tempSeq;
                                }

                                IDataSourceSequence expectedNotifications = nnode2;
                                IDataSourceNode input_node = XmlFile.LoadText(xml) as IDataSourceNode;

                                // Each fetch returns the notifications raised since the previous
                                // fetch, i.e. before this transaction is posted.
                                List<MessageBatch> currentNotifications = new List<MessageBatch>();
                                if (!recording)
                                    currentNotifications = wvs.GetRecordedNotifications();

                                // Changes are flattened into one list for positional matching, and
                                // a readable description is built for the log.
                                List<Change> change_vals = new List<Change>();
                                StringBuilder nText = new StringBuilder();
                                foreach (MessageBatch m in currentNotifications)
                                {
                                    change_vals.AddRange(m.Changes.Changes);
                                    foreach (Change nn in m.Changes.Changes)
                                    {
                                        nText.Append("Change Type: " + nn.ChangeType.ToString() + CLRF);
                                        nText.Append("Path" + WorkflowHelper.DescribePath(w, nn.CompiledPath) + CLRF);
                                        StringBuilder sb = new StringBuilder();
                                        List<FileData> files = new List<FileData>();
                                        WorkflowHelper.DescribeNode(null, 1, w, nn.Value, sb, files);
                                        nText.Append("Data:" + CLRF + sb.ToString() + CLRF + CLRF);
                                    }
                                }

                                // The i-th live change must match the i-th expected one. Extra
                                // live changes fail, while expected changes beyond the live count
                                // are not checked by this loop.
                                for (int i = 0; i < change_vals.Count; i++)
                                {
                                    Change change = change_vals[i];

                                    if (expectedNotifications == null || i >= expectedNotifications.Count)
                                        throw new ApplicationException("Behavior changed: An unexpected '" + change.ChangeType.ToString() + "' event occurred");

                                    // ItemAt is indexed from 1, hence i + 1.
                                    IDataSourceNode expectedNotification = expectedNotifications.ItemAt(i + 1) as IDataSourceNode;
                                    IDataSourceNode compatxml = XmlFile.LoadText("<Root>" + expectedNotification.GetChildData("Xml") + "</Root>") as IDataSourceNode;

                                    if (change.ChangeType.ToString() != expectedNotification.GetChildData("ChangeType").ToString())
                                        throw new ApplicationException("Behavior changed: Expected a '" + expectedNotification.GetChildData("ChangeType").ToString() + "' but found a '" + change.ChangeType.ToString() + "' event");

                                    //ensure the data instance follows the schema of the test item
                                    ((XmlInfoSet)compatxml).ApplySchema(change.Value.Schema.FindElement(change.Value.SchemaElementName));

                                    // Compares live against expected, translating already-known
                                    // recorded IDs in the expected strings.
                                    CompareNodes(change.Value, compatxml, GuidChanges);

                                    if (change.ChangeType == ChangeType.Created)
                                    {
                                        if (change.Value.GetChildData("ID") == null)
                                            throw new ApplicationException("Notification does not contain an ID");

                                        // A recorded ID mapped to its new live ID; e.g. recorded
                                        // "A" created as "B" makes later expected values and
                                        // parameters containing "A" read "B".
                                        GuidChanges[compatxml.GetChildData("ID").ToString()] = change.Value.GetChildData("ID").ToString();
                                    }
                                }

                                // Try playing back the action (using the recorded parameters)
                                Hashtable recorded_parameters = new Hashtable();


                                // A null stored response is treated as "" further down.
                                string expected_response = (string)current.GetChildData("Response");

                                // The File value is the action type passed to PostData.
                                string action_type = current.GetChildData("File").ToString();
                                {
                                    // Each recorded parameter has recorded IDs swapped for live
                                    // ones, and so does the URL, then the masking from EncodeXML
                                    // is undone on both key and value.
                                    foreach (DictionaryEntry e1 in input_node.GetDictionaryEnumerable())
                                    {
                                        string val = e1.Value.ToString();
                                        foreach (DictionaryEntry e in GuidChanges)
                                        {
                                            val = val.Replace(e.Key.ToString(), e.Value.ToString());
                                            url = url.Replace(e.Key.ToString(), e.Value.ToString());
                                        }

                                        val = DecodeXML(val);

                                        string key = e1.Key.ToString();
                                        key = DecodeXML(key);

                                        recorded_parameters[key] = val;
                                    }
                                }

                                string html = "";

                                // Hashtable.Add throws if a recorded parameter is already named
                                // nohtml.
                                recorded_parameters.Add("nohtml", "true");

                                XmlInfoSet output_node = null;

                                string path2 = null;
                                string actionName = null;

                                // PostData returns the response text and fills the html, output
                                // node, action name and path reference arguments used for the log.
                                string real_response = wvs.PostData(Radeo.Utilities.Utility.ActionSender.Sender, action_type, recorded_parameters, new Hashtable(), url, ref html, ref output_node, ref actionName, ref path2);

                                StringBuilder detailsOfTransaction = new StringBuilder();

                                if (actionName != null)
                                {
                                    detailsOfTransaction.Append("<b>Action:</b> " + actionName + "<BR><BR>");
                                }

                                if (path2 != null)
                                {
                                    detailsOfTransaction.Append("<b>Path:</b> " + WorkflowHelper.DescribePath(host, CPathExpression.Compile(path2)) + "<BR><BR>");
                                }

                                if (output_node != null)
                                {
                                    WorkflowHelper.DescribeNode(null, 0, host, output_node, detailsOfTransaction, new List<FileData>());
                                }

                                result = new Result();
                                // Tabs and CRLFs are turned into HTML spacing and line breaks for
                                // display.
                                result.Transaction = detailsOfTransaction.ToString().Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;").Replace("\r\n", "<BR>");
                                result.Notifications = nText.ToString();
                                // Marked successful before the response check; the catch below
                                // flips it on failure.
                                result.Success = true;
                                result.Time = DateTime.Now;
                                accumulated_results.Add(result);

                                bool invalid_response = false;
                                // Only responses starting with ERR: or WARN: are compared by text;
                                // any other response is normalised to "", so a stored "" matches
                                // any non-error reply.
                                if (real_response.StartsWith("ERR:") || real_response.StartsWith("WARN:"))
                                {
                                    invalid_response = true;
                                }

                                if (invalid_response == false)
                                    real_response = "";

                                if (expected_response == null)
                                    expected_response = "";

                                if (recording && invalid_response == true)
                                    throw new ApplicationException("You cannot select a sub-test that raises warnings or errors. Please re-record your test.");

                                if (real_response != expected_response)
                                    throw new ApplicationException("Behavior changed: Response is different. Received '" + real_response + "' and expected '" + expected_response + "'");
                            }
                            catch (Exception ex)
                            {
                                // Marks the last Result created as failed, if any was created yet.
                                if (result != null)
                                {
                                    result.Success = false;
                                    result.ErrorText = ex.Message;
                                }

                                // Rethrowing ends the loop at the first failing transaction,
                                // prefixed with its TransactionID.
                                throw new ExpressionRuntimeException("Transaction " + current.GetChildData("TransactionID").ToString() + ": " + ex.Message);
                            }
                        }
                    }

                    if (!recording)
                    {
                        // Reached only when every transaction passed.
                        w.ReportError("Testing", "Tested", "Successful", "The test group '" + node_group_display + "' ran successfully without error.", false, null);
                    }
                }
                catch (Exception ex)
                {

                    // When not recording, the failure is reported and swallowed so the TestRun log
                    // below is still written.
                    if (!recording)
                    {
                        w.ReportError("Testing", "Tested", "FAILED", "The test group '" + node_group_display + "' failed: " + ex.Message, false, null);
                    }
                    else
                    {
                        throw new ApplicationException("The test group '" + node_group_display + "' failed: " + ex.Message, ex);
                    }
                }
                finally
                {
                    if (!recording)
                    {
                        // Cleared whatever happened so later runs are not blocked by the early
                        // return.
                        wvs.RunningTest = false;
                    }
                }

                // The run log is built from whatever results were gathered, including the failing
                // one.
                XmlInfoSet innerItem = new XmlInfoSet();

                innerItem["Date"] = DateTime.Now;
                innerItem["Notes"] = "";
                XmlSequence actions = new XmlSequence();

                if (accumulated_results.Count > 0)
                {
                    int position = 0;
                    foreach (Result r in accumulated_results)
                    {
                        XmlInfoSet logItem = new XmlInfoSet();

                        logItem["Time"] = r.Time;
                        logItem["Action"] = "Transaction";
                        logItem["Notes"] = "Action:" + CLRF + CLRF + r.Transaction + CLRF + CLRF + "Events:" + CLRF + CLRF + r.Notifications;
                        logItem["Successful"] = r.Success;
                        logItem["ResultText"] = r.ErrorText;
                        // Positions run from 0 in replay order.
                        logItem["Position"] = position++;

                        actions.Add(logItem);
                    }
                }

                innerItem["Log"] = actions;

                // Each run gets a fresh GUID as its ID.
                innerItem["ID"] = Guid.NewGuid().ToString();

                // The log is stored at the group's path plus TestRun, with that child's schema
                // taken from the caller node's schema.
                CPathExpression cpe2 = CPathExpression.Compile(node_group);
                cpe2.AddPath("TestRun");
                ComplexType field2 = cpe2.GetCType(node.Schema);

                innerItem.ApplySchema(field2, false, true);

                // Deep update so the nested Log sequence is inserted and notifications are raised.
                UpdateDetails UpdateDetails = new UpdateDetails();
                // We need to raise notifications
                UpdateDetails.IsDeep = true;

                // Do the insert
                qs.StartSession().InsertAction.ExecuteInsert(cpe2.ToString(), innerItem, new string[] { }, false, UpdateDetails);
            }
            finally
            {
                if (!recording)
                {
                    // Scheduled jobs are re-enabled even if the query or insert threw.
                    w.ProjConfig.EnableScheduledJobs = true;
                }
            }
        }

        /// <summary>
        /// Reverses EncodeXML; any text that already contained __DOT__ or __COLON__ also comes back
        /// as a dot or a colon.
        /// </summary>
        static string DecodeXML(string xml)
        {
            xml = xml.Replace("__COLON__", ":");
            xml = xml.Replace("__DOT__", ".");
            return xml;
        }

        /// <summary>
        /// Temporary hack to avoid problems while rerunning tests
        /// </summary>
        static string EncodeXML(string xml)
        {
            // Masks every colon and dot in the serialised XML text, tags included; e.g. "a.b:c"
            // becomes "a__DOT__b__COLON__c".
            xml = xml.Replace(":", "__COLON__");
            xml = xml.Replace(".", "__DOT__");
            return xml;

        }
    }
}
