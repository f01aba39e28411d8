/*
 * Provides static functions that scripts call through QueryExpressions.Functions. Each takes the
 * application object first and usually strips surrounding double quotes from its string arguments
 * with Utility.RemoveDoubleQuotes. The string helpers cover HTML stripping, searching, case
 * changes, splitting and random passwords. Sleep can advance the form's progress status while it
 * waits. The workflow helpers look up the default database session from the Workspace host and its
 * schema, then read or insert _AssignedTo, _ViewBy, _WorkflowHistory and _OrgUnits child records.
 * Most workflow helpers save Utility.ActionSender.PermissioningEnabled, set it to false, and
 * restore the saved value in a finally block, so the flag is put back even when a query throws.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using ZenriNex;
using GenParser.ExpressionEngine;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace ObleRen.BizScript
{
    using UpdateDetails = ZenriNex.UpdateDetails;
    public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
    {
        public partial class Functions
        {
            /// <summary>
            /// Removes HTML with regular expressions, then normalises whitespace. Unlike
            /// str_StripOutHtml, a null result from quote removal gives an empty string here.
            /// </summary>
            public static string str_StripOutHtmlOld(object application, string origStr)
            {
                origStr = Utility.RemoveDoubleQuotes(origStr);
                if (origStr == null)
                    return "";

                // Deletes opening and closing tags for script, div, embed, object, frame, iframe,
                // meta, link, style, p and span, matching names case-insensitively. Attributes and
                // line breaks up to the first '>' are included in the match. Only the tags are
                // removed; text between them stays.
                string result = Regex.Replace(origStr, "</?(?i:script|div|embed|object|frameset|frame|iframe|meta|link|style|p|span)(.|\\n)*?>", "");
                // Any tag that is still left is then used as a split point for Regex.Split, and
                // the resulting pieces are joined with single spaces.
                result = String.Join(" ", Regex.Split(result, "<(.|\\n)*?>"));

                // Each CRLF pair becomes one space, so text that spanned lines ends up on one
                // line.
                while (result.Contains("\r\n"))
                    result = result.Replace("\r\n", " ");

                result = result.Replace("&nbsp;", " ");

                // The loop repeats because one Replace pass only halves a run of spaces. For
                // example, four spaces become two after the first pass and one after the second.
                while (result.Contains("  "))
                    result = result.Replace("  ", " ");

                // If a '<' is still present (for example, a tag cut off with no closing '>'), the
                // text is cut before it. The cut also drops the one character just before the '<'.
                if (result.Contains("<"))
                    result = result.Substring(0, result.IndexOf('<') - 1);

                return result;
            }

            /// <summary>
            /// Strips HTML by removing style, script and head blocks, then keeping only the text
            /// outside angle brackets. Any exception is reported to the host's debug trace and an
            /// empty string is returned.
            /// </summary>
            public static string str_StripOutHtml(object application, string origStr)
            {
                try
                {
                    // Null input gives null. Input without '<' is returned unchanged, with its
                    // double quotes still in place.
                    if (origStr == null)
                        return null;

                    if (!origStr.Contains("<"))
                        return origStr;

                    origStr = Utility.RemoveDoubleQuotes(origStr);
                    if (origStr == null)
                        return "";

                    // The content of style, script and head sections is dropped before the tag
                    // scan, so CSS, code and head text do not leak into the result.
                    origStr = RemoveBetween(origStr, "<style", "</style>");
                    origStr = RemoveBetween(origStr, "<script", "</script>");
                    origStr = RemoveBetween(origStr, "<head", "</head>");

                    string result = "";
                    // After splitting on '<', each piece looks like "tag>text". Only the text
                    // after the first '>' is kept. For example, "a<b>c</b>d" splits into "a",
                    // "b>c" and "/b>d", which gives "acd".
                    foreach (string part in origStr.Split(new char[] { '<' }))
                    {
                        // A piece with more than one '>' keeps only the segment between its first
                        // and second '>'.
                        if (part.Split(new char[] { '>' }).Length > 1)
                            result += part.Split(new char[] { '>' })[1];
                        else if (!part.Contains(">"))
                            result += part;
                    }

                    // The whitespace clean-up matches str_StripOutHtmlOld: CRLF becomes a space,
                    // &nbsp; becomes a space, and runs of spaces collapse to one.
                    while (result.Contains("\r\n"))
                        result = result.Replace("\r\n", " ");

                    result = result.Replace("&nbsp;", " ");

                    while (result.Contains("  "))
                        result = result.Replace("  ", " ");

                    return result;
                }
                catch (Exception ex)
                {
                    ((QueryExpressions)application).Host.DebugTrace("HtmlStrip", ex.ToString());
                    // Errors never reach the script. The caller gets an empty string, which it
                    // cannot tell apart from input that really was all markup.
                    return "";
                }
            }

            /// <summary>
            /// Turns any value into text. A StringBuilder gives its accumulated content, null gives
            /// an empty string, and any other object uses its own ToString.
            /// </summary>
            public static string str_ToString(object application, object strBuilder)
            {
                if (strBuilder is StringBuilder)
                    return ((StringBuilder)strBuilder).ToString();

                if (strBuilder == null)
                    return "";

                return strBuilder.ToString();
            }

            /// <summary>
            /// A null text is treated as empty, so searching a null text for a non-empty token
            /// returns false instead of throwing.
            /// </summary>
            public static bool str_Contains(object application, string text, string token)
            {
                text = Utility.RemoveDoubleQuotes(text);
                token = Utility.RemoveDoubleQuotes(token);
                if (text == null)
                    text = "";

                return text.Contains(token);
            }

            /// <summary>
            /// Uses the same quote removal and null-to-empty rule as str_Contains. The comparison
            /// uses the string.StartsWith(string) overload.
            /// </summary>
            public static bool str_StartsWith(object application, string text, string token)
            {
                text = Utility.RemoveDoubleQuotes(text);
                token = Utility.RemoveDoubleQuotes(token);
                if (text == null)
                    text = "";

                return text.StartsWith(token);
            }

            /// <summary>
            /// Uses the same quote removal and null-to-empty rule as str_Contains, and tests the
            /// end of the text.
            /// </summary>
            public static bool str_EndsWith(object application, string text, string token)
            {
                text = Utility.RemoveDoubleQuotes(text);
                token = Utility.RemoveDoubleQuotes(token);
                if (text == null)
                    text = "";

                return text.EndsWith(token);
            }

            /// <summary>
            /// Each character of the token is a separate character to trim, removed from both ends.
            /// For example, text "-_ab_-" with token "-_" gives "ab".
            /// </summary>
            public static string str_Trim(object application, string text, string token)
            {
                text = Utility.RemoveDoubleQuotes(text);
                token = Utility.RemoveDoubleQuotes(token);
                if (text == null)
                    text = "";

                return text.Trim(token.ToCharArray());
            }

            /// <summary>
            /// A null text gives an empty string. The upper-casing follows the current culture's
            /// rules.
            /// </summary>
            public static string str_ToUpper(object application, string text)
            {
                text = Utility.RemoveDoubleQuotes(text);
                if (text == null)
                    text = "";

                return text.ToUpper();
            }

            /// <summary>
            /// Capitalises the first letter of each space-separated word and lower-cases the rest.
            /// For example, "hello WORLD" gives "Hello World".
            /// </summary>
            public static string str_ToTitleCase(object application, string text)
            {
                text = Utility.RemoveDoubleQuotes(text);

                string result = "";
                // RemoveEmptyEntries drops the empty pieces between repeated spaces, so "a  b"
                // becomes "A B" with a single space.
                foreach (string word in text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // short words with a dot (abbreviations) are kept as they are
                    string titled = word.Contains(".") && word.Length <= 5
                        ? word
                        : word[0].ToString().ToUpper() + word.Substring(1).ToLower();
                    result = result + titled + " ";
                }

                // The trailing space added after the last word is trimmed off.
                return result.Trim();
            }

            /// <summary>
            /// A null text gives an empty string. The lower-casing follows the current culture's
            /// rules.
            /// </summary>
            public static string str_ToLower(object application, string text)
            {
                text = Utility.RemoveDoubleQuotes(text);
                if (text == null)
                    text = "";

                return text.ToLower();
            }

            public static int str_Syllables(object application, string text)
            {
                text = Utility.RemoveDoubleQuotes(text);
                return 1;
            }

            /// <summary>
            /// Returns the zero-based position of the token's first occurrence, or -1 when it is
            /// absent.
            /// </summary>
            public static int str_IndexOf(object application, string text, string token)
            {
                text = Utility.RemoveDoubleQuotes(text);
                token = Utility.RemoveDoubleQuotes(token);
                return text.IndexOf(token);
            }

            /// <summary>
            /// Builds a 12-character password from a cryptographic random source, then upper-cases
            /// it and appends "z!", for 14 characters in total.
            /// </summary>
            public static string str_RandomPassword(object application)
            {
                string password = "";
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    // Rejected characters do not count toward the 12, so the loop keeps drawing
                    // until 12 accepted characters are collected.
                    while (password.Length < 12)
                    {
                        // Kind 0 picks an uppercase letter, kind 1 a lowercase letter, and kind 2
                        // a digit. NextRandom(rng, 9) gives 0 to 8, so digits run from '0' to '8'.
                        int kind = NextRandom(rng, 3);
                        char c = ' ';
                        if (kind == 0)
                            c = Convert.ToChar(65 + NextRandom(rng, 26));
                        else if (kind == 1)
                            c = Convert.ToChar(97 + NextRandom(rng, 26));
                        else if (kind == 2)
                            c = Convert.ToChar(48 + NextRandom(rng, 9));

                        // vowels, '0' and '1' are skipped
                        switch (c)
                        {
                            case 'A':
                            case 'E':
                            case 'I':
                            case 'O':
                            case 'U':
                            case 'a':
                            case 'e':
                            case 'i':
                            case 'o':
                            case 'u':
                                break;
                            default:
                                if (c != '0' && c != '1')
                                    password += c.ToString();
                                break;
                        }
                    }
                }

                // Lowercase picks are upper-cased here, so the 12-character body holds only
                // uppercase consonants and digits 2 to 8. The appended "z!" stays lowercase.
                return password.ToUpper() + "z!";
            }

            /// <summary>
            /// Returns a value from 0 to maxValue - 1 by taking four random bytes as an unsigned
            /// integer modulo maxValue. A maxValue of zero would cause a division by zero.
            /// </summary>
            private static int NextRandom(RandomNumberGenerator rng, int maxValue)
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxValue);
            }

            /// <summary>
            /// Returns one field of the text split on the token. For example, "a,b,c" with token
            /// "," and index 2 gives "c".
            /// </summary>
            public static string str_Split(object application, string text, string token, double index)
            {
                text = Utility.RemoveDoubleQuotes(text);
                token = Utility.RemoveDoubleQuotes(token);

                string[] parts = text.Split(new string[] { token }, StringSplitOptions.None);
                // An index outside the parts gives an empty string. The script's number is
                // truncated when cast, so index 1.7 reads part 1.
                if (index < 0 || index >= parts.Length)
                    return "";

                return parts[(int)index];
            }

            /// <summary>
            /// Returns every piece of the text split on the token as an XmlSequence, keeping empty
            /// pieces. For example, "a,,b" gives three items, the middle one empty.
            /// </summary>
            public static XmlSequence str_SplitIntoList(object application, string text, string token)
            {
                text = Utility.RemoveDoubleQuotes(text);
                token = Utility.RemoveDoubleQuotes(token);
                // A null text becomes empty, so the result is a sequence with one empty item, not
                // an empty sequence.
                if (text == null)
                    text = "";

                string[] parts = text.Split(new string[] { token }, StringSplitOptions.None);

                XmlSequence seq = new XmlSequence();
                foreach (string part in parts)
                    seq.Add((object)part);

                return seq;
            }

            /// <summary>
            /// Passing true to GetTotalMemory runs a garbage collection first. The figure is
            /// therefore the memory still in use, in bytes.
            /// </summary>
            public static double GetMemoryUsage(object application)
            {
                return GC.GetTotalMemory(true);
            }

            /// <summary>
            /// Blocks the calling thread for the given number of milliseconds and returns that same
            /// number.
            /// </summary>
            public static double Sleep(object application, double ms)
            {
                if (ms > 1000)
                {
                    // sleep in steps of half a second and move the progress along
                    double steps = ms / 500;
                    // Progress stays at zero unless the script runs at level 1 and the form status
                    // has a SubTargetStart above zero.
                    double increment = 0;

                    if (Utility.ActionSender.ScriptLevel == 1)
                    {
                        // The progress range from SubTargetStart to SubTargetEnd is spread evenly
                        // over the half-second steps. For example, start 20, end 50 and 3000 ms
                        // give 6 steps and an increment of 5.
                        if (Utility.ActionSender.FormStatus.SubTargetStart > 0)
                            increment = (Utility.ActionSender.FormStatus.SubTargetEnd - Utility.ActionSender.FormStatus.SubTargetStart) / steps;

                        // Progress is reset to the start of the sub-range before the first step.
                        if (increment != 0)
                            Utility.ActionSender.FormStatus.RemainingInPost = Utility.ActionSender.FormStatus.SubTargetStart;
                    }

                    // Because steps is fractional, the loop runs the rounded-up count. For
                    // example, 1200 ms gives 2.4 steps, so three sleeps of 500 ms totalling 1500
                    // ms.
                    for (int step = 0; step < steps; step++)
                    {
                        if (Utility.ActionSender.ScriptLevel == 1 && increment != 0)
                        {
                            // Progress only advances while the new value stays below 100.
                            if (Utility.ActionSender.FormStatus.RemainingInPost + increment < 100)
                                Utility.ActionSender.FormStatus.RemainingInPost += increment;

                            Utility.ActionSender.FormStatus.UserStatus = Utility.ActionSender.FormStatus.UserStatus;
                            // Each step publishes the new progress through Update(false).
                            Utility.ActionSender.FormStatus.Update(false);
                        }

                        Thread.Sleep(500);
                    }
                }
                else
                {
                    // Requests of 1000 ms or less are a single sleep with no progress updates.
                    Thread.Sleep((int)ms);
                }

                return ms;
            }

            /// <summary>
            /// A leading '!' on the record's path marks the record as tombstoned.
            /// </summary>
            public static bool IsTombstoned(object application, IDataSourceNode rec)
            {
                IDataSource source = (IDataSource)rec;
                if (source.Path != null && source.Path.StartsWith("!"))
                {
                    // The marker is removed from the path as a side effect. A second call on the
                    // same record therefore returns false. For example, "!/Orders" becomes
                    // "/Orders" and the call returns true.
                    source.Path = source.Path.Substring(1);
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Replaces the records matched by path with the given items: it first deletes every
            /// record the path selects, then inserts each item at the same path with its last
            /// predicate removed.
            /// </summary>
            public static void workflow_Fork(object application, CPathExpression path, IDataSourceSequence items)
            {
                QueryExpressions queryExpressions = (QueryExpressions)application;
                Workspace workspace = (Workspace)queryExpressions.Host;

                // The session is resolved from the project's default database, and each delete and
                // insert below opens its own session from it.
                IQuerySourceSession qss = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);

                // An empty item list returns before anything is deleted. After this check, the
                // schema element name for the delete is taken from the first item (the sequence is
                // 1-based).
                if (items.Count == 0)
                    return; // NOP

                // delete all the records this expression refers to.
                qss.StartSession().DeleteAction.ExecuteDelete(
                    ((IProvidesSchema)(items.ItemAt(1) as IDataSourceNode)).SchemaElementName,
                    path.ToString(),
                    new string[0],
                    false,
                    null);

                // create records where that delete one was
                // start by removing the predicate of the path
                CPathExpression no_predicate_path = path.Clone();
                // Only the predicates on the last step are cleared, so the inserts target the same
                // parent as the deleted records but are not limited by the deleted records'
                // filter.
                no_predicate_path.GetLastPathItem().ClearPredicates();

                // and start inserting the data
                for (int i = 1; i <= items.Count; i++)
                {
                    // bulk insert
                    UpdateDetails updates = new UpdateDetails();
                    // Each item is inserted deeply, together with its children. The warnings the
                    // script has chosen to ignore are passed along with it.
                    updates.IsDeep = true;

                    qss.StartSession().InsertAction.ExecuteInsert(
                        no_predicate_path.ToString(),
                        items.ItemAt(i) as IDataSourceNode,
                        (string[])queryExpressions.Warnings.IgnoredWarnings.ToArray(typeof(string)),
                        false,
                        updates);
                }
            }

            /// <summary>
            /// Sets the workflow stage to the given node for the given workflow and node.
            /// </summary>
            public static void workflow_SetStage(
                object application,
                IDataSourceNode node,
                string workflowName,
                string stage)
            {
                // All of the work is done by SetWorkflowStage with the same arguments.
                SetWorkflowStage(application, node, workflowName, stage);
            }

            /// <summary>
            /// Reports the AssignmentNotify flag of the field named by the path's last item, looked
            /// up on the parent type in the query schema.
            /// </summary>
            public static bool workflow_ShouldAssignmentNotify(object application, CPathExpression path)
            {
                bool perm = Utility.ActionSender.PermissioningEnabled;
                // Permission checks are off for the schema lookup, and the saved setting is
                // restored in the finally block.
                Utility.ActionSender.PermissioningEnabled = false;
                try
                {
                    QueryExpressions queryExpressions = (QueryExpressions)application;
                    Workspace workspace = (Workspace)queryExpressions.Host;
                    IQuerySourceSession qss = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);

                    Schema querySchema;
                    string queryRootName;
                    ((ISchemaSource)qss).GetQueryResultSchema(out querySchema, out queryRootName);

                    string id = path.GetLastPathItem().Name;
                    // The caller's path object loses its last item here, because it is changed in
                    // place rather than cloned.
                    path.RemoveLastPathItem();
                    Schema.ComplexType ctype = path.GetCType(querySchema);

                    // FindField is expected to return a field for the last item's name, because
                    // its AssignmentNotify property is read directly.
                    return ctype.FindField(id).AssignmentNotify;
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = perm;
                }
            }

            /// <summary>
            /// Counts alerts at the path using the current web page's AlertsManager. Returns 0 when
            /// there is no sender or no alerts manager.
            /// </summary>
            public static double workflow_GetAssignmentCount(object application, CPathExpression path)
            {
                bool perm = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;
                try
                {
                    // The sender is cast to WebViewServer.WebPageInstance, so these assignment
                    // queries depend on being called from a web page request.
                    if (Utility.ActionSender.Sender != null)
                    {
                        WebViewServer.WebPageInstance wpi = (WebViewServer.WebPageInstance)Utility.ActionSender.Sender;

                        if (wpi.AlertsManager != null)
                            return wpi.AlertsManager.GetAlertsCount(path);
                    }
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = perm;
                }

                return 0;
            }

            /// <summary>
            /// Reports whether the current page's AlertsManager has alerts at the path. Returns
            /// false when there is no sender or no alerts manager.
            /// </summary>
            public static bool workflow_HasAssignmentsHere(
                object application,
                CPathExpression path)
            {
                bool perm = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;
                try
                {
                    if (Utility.ActionSender.Sender != null)
                    {
                        WebViewServer.WebPageInstance wpi = (WebViewServer.WebPageInstance)Utility.ActionSender.Sender;

                        if (wpi.AlertsManager != null)
                            return wpi.AlertsManager.HasAlertsHere(path);
                    }
                    return false;
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = perm;
                }
            }

            public static bool workflow_HasAssignmentsHereForStage(
                object application,
                CPathExpression path,
                string stage)
            {
                // Same check as the Ex version, without the allowAnyRole override.
                return workflow_HasAssignmentsHereForStageEx(application, path, stage, false);
            }

            /// <summary>
            /// First asks the page's AlertsManager for an alert at the path and stage. If that
            /// finds nothing and the user is an admin or allowAnyRole is set, it looks in the
            /// database for an _AssignedTo row with that stage.
            /// </summary>
            public static bool workflow_HasAssignmentsHereForStageEx(
                object application,
                CPathExpression path,
                string stage,
                bool allowAnyRole)
            {
                stage = Utility.RemoveDoubleQuotes(stage);

                bool perm = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;
                try
                {
                    bool result = false;

                    if (Utility.ActionSender.Sender != null)
                    {
                        WebViewServer.WebPageInstance wpi = (WebViewServer.WebPageInstance)Utility.ActionSender.Sender;

                        if (wpi.AlertsManager != null)
                            result = wpi.AlertsManager.HasAlertsHereForStage(path, stage);
                    }

                    // to get here, this code needs to run as an admin!
                    if (!result && (Utility.ActionSender.User.IsAdmin || allowAnyRole))
                    {
                        // The path is cloned before adding _AssignedTo and the Stage predicate, so
                        // the caller's path stays unchanged.
                        path = path.Clone();
                        path.AddPath("_AssignedTo");
                        path.AppendPredicate("Stage", stage);

                        QueryExpressions qe = application as QueryExpressions;
                        IDataSourceNode assignment = LoadStatement.LoadCommand.LoadRow(
                            qe.Host,
                            path.ToString(),
                            true);

                        // Any row found at the filtered _AssignedTo path counts as an assignment
                        // here. No user or role is checked.
                        if (assignment != null)
                            result = true;
                    }

                    return result;

                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = perm;
                }
            }

            /// <summary>
            /// Builds a dashboard for the current user and returns its "Approvals" list, or null
            /// when the dashboard is empty.
            /// </summary>
            public static XmlSequence workflow_GetAssignments(object application)
            {
                QueryExpressions queryExpressions = (QueryExpressions)application;
                Workspace workspace = (Workspace)queryExpressions.Host;
                IQuerySourceSession qss = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);

                // A new AlertsManager and a new page instance carrying the current user and user
                // name are used, so this does not depend on a live web request.
                AlertsManager am = new AlertsManager();

                WebViewServer.WebPageInstance wpi = new WebViewServer.WebPageInstance();
                wpi.User = Utility.ActionSender.User;
                wpi.UserName = Utility.ActionSender.UserName;

                am.RetrieveAlerts(
                    queryExpressions.Host, 
                    workspace.ProjConfig.DefaultDatabase, 
                    wpi, 
                    true);

                // The dashboard is generated from wpi.AlertsManager, not from the local am. It
                // relies on RetrieveAlerts having set that up on the page instance.
                XmlSequence seq = wpi.AlertsManager.GenerateDashboard(
                        queryExpressions.Host,
                        new WebViewServer.WebViewServer.DbfRequestParams());

                if (seq == null || seq.Count == 0)
                    return null;

                // Only the first item of the dashboard sequence is read, and its "Approvals" entry
                // is expected to be an XmlSequence.
                XmlInfoSet alerts = seq.ItemAt(1) as XmlInfoSet;

                return alerts["Approvals"] as XmlSequence;
            }

            // function void workflow_AddAssignment(path itemPath, string roleID, any user, string workflowStage)
            public static void workflow_AddAssignment(object application, CPathExpression path, string roleID, object ouser, string workflowStage, string note)
            {
                // Assigns the item at path to a role, a user or both, for a workflow stage. It
                // writes an _AssignedTo row and then a matching _ViewBy row, with permission
                // checks off throughout.
                bool perm = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;
                try
                {
                    QueryExpressions queryExpressions = (QueryExpressions)application;
                    Workspace workspace = (Workspace)queryExpressions.Host;
                    IQuerySourceSession qss = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);

                    // The user may be passed as a data node or as a user ID string. A string has
                    // its double quotes removed first.
                    if (ouser is string)
                        ouser = Utility.RemoveDoubleQuotes((string)ouser);

                    Schema querySchema;
                    string queryRootName;
                    ((ISchemaSource)qss).GetQueryResultSchema(out querySchema, out queryRootName);

                    // The item's schema type is kept so the code can later check whether the item
                    // has a _WorkflowHistory field.
                    Schema.ComplexType ctype = path.GetCType(querySchema);

                    XmlInfoSet infoSet = new XmlInfoSet();
                    roleID = Utility.RemoveDoubleQuotes(roleID);
                    // Nothing is written when stage, role and user are all null.
                    if (workflowStage == null && roleID == null && ouser == null)
                        return;

                    workflowStage = Utility.RemoveDoubleQuotes(workflowStage); // WorkflowName_Stage (or whatever the current working workflow is and the stage the item is being put into)
                    note = Utility.RemoveDoubleQuotes(note);

                    IDataSourceNode userNode = null;

                    if (ouser != null && ouser is IDataSourceNode)
                    {
                        // A node user contributes its UserID child as the assignee.
                        userNode = (IDataSourceNode)ouser;
                        infoSet["User"] = ((IDataSource)userNode).GetChildData("UserID").ToString();
                    }

                    if (ouser != null && ouser is String)
                    {
                        // A string user is used directly as the UserID. The code then loads the
                        // matching /Users row so delegation can be checked.
                        infoSet["User"] = (String)ouser;
                        CPathExpression path1 = CPathExpression.Compile("/Users[UserID=\"" + infoSet["User"] + "\"]");
                        // The inner save and restore of the permission flag keeps the flag as it
                        // was after this load, even though the outer block already turned it off.
                        bool perm1 = Utility.ActionSender.PermissioningEnabled;
                        Utility.ActionSender.PermissioningEnabled = false;
                        try
                        {
                            IDataSourceNode node = LoadStatement.LoadCommand.LoadRow(
                                                queryExpressions.Host,
                                                path1.ToString());
                            userNode = node;
                        }
                        finally
                        {
                            Utility.ActionSender.PermissioningEnabled = perm1;
                        }
                       
                    }

                    // If the user has a DelegateTo value, the assignment goes to the delegate. The
                    // original user is kept in OrigUser.
                    if (userNode != null)
                    {
                        // check for user delegation
                        string delagateTo = (string)userNode.GetChildData("DelegateTo");
                        if (!String.IsNullOrEmpty(delagateTo))
                        {
                            // The stored DelegateTo value is converted with
                            // GetForeignLinkFieldDisplay before it becomes the assignee.
                            delagateTo = Schema.GetForeignLinkFieldDisplay(delagateTo);
                            infoSet["OrigUser"] = infoSet["User"];
                            infoSet["User"] = delagateTo;
                        }
                    }

                    if (roleID != null)
                        infoSet["Role"] = roleID;

                    if (note != null)
                        infoSet["Notes"] = note;

                    if (workflowStage != null)
                        infoSet["Stage"] = workflowStage;

                    // The assigned item itself is loaded to supply the Title, and the Urgent flag
                    // when the item has one.
                    IDataSourceNode source = LoadStatement.LoadCommand.LoadRow(queryExpressions.Host, path.ToString());

                    // uses template to get it's title
                    infoSet["Title"] = XmlInfoSet.GetTitle(source);

                    // this script assumes that the _AssignedTo has the same schema type as the node.
                    if (source.GetChildData("Urgent") != null)
                        infoSet["Urgent"] = (bool)source.GetChildData("Urgent");

                    // With no stage and no role, a missing or empty user also stops here. This
                    // happens after the item has been loaded but before anything is written.
                    if (workflowStage == null && String.IsNullOrEmpty(roleID))
                        if (ouser == null || (ouser is String && (String)ouser == ""))
                            return;

                    if (workflowStage == null && roleID == "" && ouser == null)
                        return;

                    // This keeps the unextended item path. The tenant and history lookups below
                    // need it after path is cloned and given the _AssignedTo step.
                    CPathExpression pathForWorkflowInfo = path;

                    // insert into _AssignedTo
                    path = path.Clone();
                    path.AddPath("_AssignedTo");

                    // The info set is tied to the query schema under the _AssignedTo element so
                    // the insert can map its fields.
                    infoSet.Schema = querySchema;
                    infoSet.SchemaElementName = "_AssignedTo";

                    // if we're multi-tenancy then we need to query relation based data and add it to the
                    // _AssignedTo node
                    if (((Workspace.ProjectConfig)workspace.VersionInfo).IsMultiTenancy)
                    {
                        // In multi-tenancy mode, the code finds the ancestor whose _OrgUnits apply
                        // to this item and copies those org units into the assignment.
                        Schema.ElementField field = null;

                        // we need to find the right node to query, so use what the finding will do
                        CPathExpression pathForTenantInfo = pathForWorkflowInfo.Clone();
                        List<Schema.ElementField> path1 = new List<Schema.ElementField>();
                        // GetCType fills path1 with the schema fields along the path. The loop
                        // reads this list to see where repeating nodes are.
                        pathForTenantInfo.GetCType(querySchema, out field, path1);

                        // now take the last foreign link and substitute it's root node for the path
                        while (pathForTenantInfo.Path.Length > 1)
                        {
                            // no need to keep searching; no more multiple nodes along the path
                            if (path1.Count == 2 && path1[0].MaxOccurs == 1)
                                break;

                            // The path is shortened one step at a time until it has a single step,
                            // or until the field list shows two fields with the first occurring at
                            // most once. The list is refilled for each shorter path.
                            pathForTenantInfo.RemoveLastPathItem();

                            path1.Clear();
                            pathForTenantInfo.GetCType(querySchema, out field, path1);
                        }

                        // and add the _OrgUnits
                        pathForTenantInfo.AddPath("_OrgUnits");
                        // The org units under the chosen ancestor are queried and stored in the
                        // info set under _OrgUnits.
                        IDataSourceSequence orgUnits = queryExpressions.Host.RunSnapshotQuerySequence(qss.StartSession(), pathForTenantInfo, null);
                        infoSet.InternalSet("_OrgUnits", orgUnits);
                    }

                    // bulk insert
                    UpdateDetails updates = new UpdateDetails();
                    // newly created rows need to have ids recreated. Otherwise, if they are
                    // sibling rows and have the same ids as they are within a sequence, then
                    // bulk insert will not work as it will hit pk violation
                    updates.RecreateIDs = true;
                    // IsDeep also inserts the attached _OrgUnits children. RecreateIDs, explained
                    // above, keeps those sibling rows from reusing ids.
                    updates.IsDeep = true;

                    // first, look at the items workflow history and see if this forward to the
                    // same role and stage + role != null + user == null + update != same user
                    // if so, then suppress events
                    if (workflowStage != null && ctype.FindField("_WorkflowHistory") != null)
                    {
                        // The history lookup runs only when a stage is given and the item type has
                        // a _WorkflowHistory field. It uses a clone, so the saved item path is not
                        // changed.
                        pathForWorkflowInfo = pathForWorkflowInfo.Clone();
                        pathForWorkflowInfo.AddPath("_WorkflowHistory");

                        // RunSnapshotQueryNode returns a single history node, and that one node is
                        // compared with the new assignment.
                        IDataSourceNode node = queryExpressions.Host.RunSnapshotQueryNode(
                            qss.StartSession(),
                            pathForWorkflowInfo,
                            null);

                        // did we find a previous history?
                        if (node != null)
                        {
                            string w1 = ((IDataSource)node).GetChildData("WorkflowName").ToString();
                            string s1 = ((IDataSource)node).GetChildData("Stage").ToString();
                            // The stage argument is split on '_' into workflow name and stage. For
                            // example, "Approval_Review" gives "Approval" and "Review". Only the
                            // workflow names are compared below.
                            string w2 = workflowStage.Split(new char[] { '_' })[0];
                            string s2 = workflowStage.Split(new char[] { '_' })[1];
                            string user1 = (string)node.GetChildData("UserID");

                            // stage + same role, and the current process is not to a user directly
                            if (w1 == w2 && roleID != null && (string)node.GetChildData("Role") == roleID &&
                                user1 == null && infoSet.GetChildData("User") == null)
                            {
                                // In the same workflow, a role-only assignment that repeats the
                                // previous role, where neither the old nor the new one names a
                                // user, is inserted without firing events.
                                updates.FireEvents = false;
                            }

                            // same user
                            if (user1 != null && w1 == w2 && (string)infoSet.GetChildData("User") == user1)
                            {
                                // In the same workflow, reassigning to the same user as the
                                // previous history entry also suppresses events.
                                updates.FireEvents = false;
                            }
                        }
                    }

                    // The _AssignedTo row is written under the item, using the event and id
                    // settings chosen above.
                    qss.StartSession().InsertAction.ExecuteInsert(path.ToString(), infoSet, null, false, updates);

                    // insert into _ViewBy
                    infoSet.Unset("Notes"); // notes are for workflow to use
                    // The info set is then reused for _ViewBy after dropping fields that belong
                    // only to the assignment: Notes, _OrgUnits and Stage.
                    infoSet.Unset("_OrgUnits"); // don't need to interal stuff
                    infoSet.Unset("Stage"); // stage really doesn't make sense now either
                    infoSet.SchemaElementName = "_ViewBy";
                    // Renaming the path's last step turns item/_AssignedTo into item/_ViewBy. This
                    // second insert passes no update details.
                    path.GetLastPathItem().Name = "_ViewBy";
                    qss.StartSession().InsertAction.ExecuteInsert(path.ToString(), infoSet, null, false, null);
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = perm;
                }
            }

            /// <summary>
            /// jsfunc bool security_IsMultiTenancy()
            /// </summary>
            public static bool security_IsMultiTenancy(object application)
            {
                QueryExpressions queryExpressions = (QueryExpressions)application;
                // Reads the multi-tenancy flag from the host's project configuration.
                return ((Workspace.ProjectConfig)queryExpressions.Host.VersionInfo).IsMultiTenancy;
            }

            /// <summary>
            /// Returns true while permission checks are switched off, such as inside the workflow
            /// helpers that disable them.
            /// </summary>
            public static bool security_IsElevated(object application)
            {
                QueryExpressions queryExpressions = (QueryExpressions)application;
                return !Utility.ActionSender.PermissioningEnabled;
            }

            /// <summary>
            /// function obj workflow_GetAssignmentTemplate(path assignment)
            /// </summary>
            public static XmlInfoSet workflow_GetAssignmentTemplate(
                object application,
                CPathExpression path)
            {
                // Returns the assignment e-mail template for the path's schema type, or null when
                // that type has no subject set.
                QueryExpressions queryExpressions = (QueryExpressions)application;
                Workspace workspace = (Workspace)queryExpressions.Host;
                IQuerySourceSession qss = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);

                Schema querySchema;
                string queryRootName;
                ((ISchemaSource)qss).GetQueryResultSchema(out querySchema, out queryRootName);

                Schema.ElementField field = null;
                Schema.ComplexType ctype = path.GetCType(querySchema, out field);

                // An empty or missing subject means no template. The body is copied as it is and
                // may itself be empty.
                if (!String.IsNullOrEmpty(ctype.AssignmentEmailSubject))
                {
                    XmlInfoSet info = new XmlInfoSet();
                    info["Subject"] = ctype.AssignmentEmailSubject;
                    info["Body"] = ctype.AssignmentEmailBody;

                    return info;
                }

                return null;
            }


            /// <summary>
            /// jsfunc workflow_AddViewer(path item-path, string roleID, node user)
            /// roleid can be null.  whenever this is executed, a viewer is added to the _ViewBy
            /// data connectivity.  When the viewer is logged in and their security bucket matches
            /// either the role or the user, then (almost) any workflow viewing capabilities to the
            /// node are turned on.  See the mydashboard.html for some examples.
            /// </summary>
            public static void workflow_AddViewer(
                object application,
                CPathExpression path,
                string roleID,
                object ouser)
            {
                // Adds one _ViewBy row under the item for a role, a user or both. Permission
                // checks are off for the insert.
                bool perm = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;
                try
                {
                    QueryExpressions queryExpressions = (QueryExpressions)application;
                    Workspace workspace = (Workspace)queryExpressions.Host;
                    IQuerySourceSession qss = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);

                    if (ouser is string) ouser = Utility.RemoveDoubleQuotes((string)ouser);

                    Schema querySchema;
                    string queryRootName;
                    ((ISchemaSource)qss).GetQueryResultSchema(out querySchema, out queryRootName);

                    Schema.ComplexType ctype = path.GetCType(querySchema);

                    XmlInfoSet infoSet = new XmlInfoSet();
                    roleID = Utility.RemoveDoubleQuotes(roleID);
                    // Underscores are stripped from the role ID. For example, "Sales_Manager" is
                    // stored as "SalesManager".
                    roleID = roleID == null ? null : roleID.Replace("_", "");

                    // With neither a role nor a user there is nothing to record, and the function
                    // returns.
                    if (roleID == null && ouser == null)
                        return;

                    // A node user contributes its UserID child. A string user is used as the
                    // UserID directly.
                    if (ouser != null && ouser is IDataSourceNode)
                        infoSet["User"] = ((IDataSource)(IDataSourceNode)ouser).GetChildData("UserID").ToString();

                    if (ouser != null && ouser is String)
                        infoSet["User"] = (String)ouser;

                    if (roleID != null)
                        infoSet["Role"] = roleID;

                    infoSet.SchemaElementName = "_ViewBy";
                    // The info set uses the schema that owns the item's type, which is not
                    // necessarily the default session's query schema.
                    infoSet.Schema = ctype.OwnerSchema;

                    // insert into _ViewBy
                    path.AddPath("_ViewBy");
                    // AddPath changes the caller's path object in place, so after this call it
                    // ends in _ViewBy.
                    qss.StartSession().InsertAction.ExecuteInsert(path.ToString(), infoSet, null, false, null);
                }
                finally
                {
                    Utility.ActionSender.PermissioningEnabled = perm;
                }
            }

            /// <summary>
            /// bool workflow_RemindMyAssignment(path item-path, DateTime date)
            /// <para>
            /// This method will move the current user's Assignment into the future.  To do this, 
            /// it copies the assignment into identical encounter and updates the start date to the 
            /// specified date then removes the current encounter.
            /// </para>
            /// </summary>
            public static bool workflow_RemindMyAssignment(
                object application,
                CPathExpression path,
                DateTime date,
                string notes)
            {
                // Looks for the current user's assignment on the item, first by user and then by
                // each of the user's roles. When one is found, it creates a reminder at the given
                // date and then removes the current assignment.
                bool perm = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;
                try
                {
                    notes = Utility.RemoveDoubleQuotes(notes);
                    
                    QueryExpressions queryExpressions = (QueryExpressions)application;
                    Workspace workspace = (Workspace)queryExpressions.Host;
                    IQuerySourceSession qss = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);

                    Schema querySchema;
                    string queryRootName;
                    ((ISchemaSource)qss).GetQueryResultSchema(out querySchema, out queryRootName);
                    Schema.ComplexType ctype = path.GetCType(querySchema);
                    
                    IDataSourceNode foundNode = null;

                    // first, let's get the user that made the assignment
                    CPathExpression originalPath = path;
                    // Lookups use a clone of the item path extended with _AssignedTo, so the
                    // caller's path is not changed.
                    path = path.Clone();
                    path.AddPath("_AssignedTo");
                    IDataSourceNode u = GetUser(application);
                    // When a current user exists, the query is limited to assignments whose User
                    // matches that user's UserID.
                    if (u != null)
                        path.AppendPredicate("User:r1", ((IDataSource)u).GetChildData("UserID").ToString());
                    IDataSourceNode node = queryExpressions.Host.RunSnapshotQueryNode(qss.StartSession(), path, null);
                    // if this node couldn't match the user, then try to match the user's roles
                    if (node == null)
                    {
                        // Each role predicate is added to a clone of the user-filtered path. The
                        // first role that yields a node wins.
                        XmlSequence roles = GetUserRoles(application);
                        foreach (string role in roles)
                        {
                            CPathExpression tmpPath = path.Clone();
                            if (role != null)
                                tmpPath.AppendPredicate("Role:r1", role); // match on role

                            node = queryExpressions.Host.RunSnapshotQueryNode(qss.StartSession(), tmpPath, null);

                            if (node != null)
                                break;
                        }
                    }

                    foundNode = node;

                    // did we find an Assignment given the user and current path?
                    if (foundNode != null)
                    {
                        // Removing _AssignedTo gives back the item path, which both the reminder
                        // and the removal work on.
                        CPathExpression removePath = path.Clone();
                        removePath.RemoveLastPathItem(); // remove the _AssignedTo
                        // create a clone of this at the given date, give it a new id, 

                        // update the start date, and AddAlert
                        workflow_AddReminder(
                            application,
                            removePath.Clone(), // use the _ViewBy
                            (string)foundNode.GetChildData("Role"),
                            (string)foundNode.GetChildData("User"),
                            (string)foundNode.GetChildData("Stage"),
                            date,
                            notes);

                        // remove this one.
                        workflow_RemoveMyAssignment(application, removePath);

                        // True means a reminder was added and the current assignment removed.
                        // False means no assignment matched the user or any of the user's roles.
                        return true;
                    }
                    return false;
                }
                finally
                {
                    // The permission flag is restored on every exit path, including the early
                    // false return.
                    Utility.ActionSender.PermissioningEnabled = perm;
                }
            }
        }
    }
}
