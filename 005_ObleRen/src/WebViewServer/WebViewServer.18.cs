/*
 * Turns posted-form outcomes into HTML and response text, parses and renders filter strings, finds
 * records in nested data, tracks per-form status, signs users in, writes license files and checks
 * mandatory fields and formats. Filter strings put '^' between predicates and '|' between key,
 * operator and value: GenerateFilterData writes that form, MergeFilterData joins two,
 * GeneratePredicateFilterDataFromString parses it and GenerateFilterDataText renders it. Shared
 * state includes the formStatus hashtable, guarded by locking it, and the ActionSender user
 * context and PermissioningEnabled flag. AuthenticateUser falls back to ExternalAuthenticate, and
 * CheckMandatoryFields recurses through child nodes, calling ValidateFormatCode for each field it
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace WebViewServer
{
    public partial class WebViewServer
    {
        /// <summary>
        /// Builds two outputs from ret.Warnings: an HTML fragment that goes into status.Result, and
        /// plain text that is returned and copied to lastRecordedTxn when one exists. Every
        /// non-ignorable warning also runs the project's error handler script when one is
        /// configured.
        /// </summary>
        private string GenerateErrorOutput(WebPageInstance ins, Radeo.Utilities.FormStatus status, DbfRequestParams parameters, string path, string originalpath, bool isnew, ZenriNex.ActionReturn ret, System.Collections.ArrayList ignoreWarnings)
        {
            string codePath = "";
            System.Text.StringBuilder sr = new StringBuilder();

            string respStr = "";

            // Warnings the user already accepted are written back as hidden "_WARN_<code>" inputs
            // with value true, so the next post carries them again.
            if (ignoreWarnings != null)
            {
                foreach (string w in ignoreWarnings)
                {
                    sr.Append("<input type=hidden value=true name=\"_WARN_" + w + "\">");
                }
            }

            foreach (ZenriNex.ActionWarning w in ret.Warnings)
            {
                // Messages are emptied before each warning is converted, so anything
                // ConvertMessageToHtml adds for an earlier warning does not survive the loop.
                ins.Messages.Clear();
                string strDetails = ConvertMessageToHtml(w.Details, parameters);
                // Ignorable warnings get a checkbox named "_WARN_<code>" plus an OK button; all
                // other warnings are plain HTML text treated as errors.
                if (w.CanBeIgnored)
                {
                    // The OK button hides errorDiv, ticks the element with id warnCheck, calls the
                    // form's onsubmit handler and then cancels the button's default action.
                    sr.Append("<input id=warnCheck class=warnCheck type=checkbox value=true name=\"_WARN_" + w.WarningCode + "\">" +
                              "Please Check: " + strDetails +
                              "&nbsp;<button id=warnButton onclick='javascript:$(\"#errorDiv\").hide(); $(\"#warnCheck\").attr(\"checked\", \"checked\"); this.form.onsubmit(); var event = arguments[0] || window.event; event.preventDefault(); '>OK</button>" +
                        "<br>");
                    // Each warning adds one CRLF-terminated line to respStr; one ignorable warning
                    // "a" followed by an error "b" gives "WARN:a\r\nERR:b\r\n".
                    respStr += "WARN:" + strDetails + "\r\n";
                }
                else
                {
                    sr.Append(strDetails + "<br>");
                    respStr += "ERR:" + strDetails + "\r\n";
                    // The handler script runs only for non-ignorable warnings and only when
                    // ProjConfig.ErrorHandlerFunction is non-empty.
                    if (!string.IsNullOrEmpty(((ObleRen.Workspace)host).ProjConfig.ErrorHandlerFunction))
                    {
                        try
                        {
                            ZenriNex.IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as ZenriNex.IQuerySourceSession;
                            // errorData passed to the script holds User, Error, StackTrace and
                            // Parameters. Parameters is a sequence holding one info set whose
                            // values come from parameters.Lookup.
                            ZenriNex.XmlInfoSet errorData = new ZenriNex.XmlInfoSet();
                            ZenriNex.XmlInfoSet paramsData = new ZenriNex.XmlInfoSet();
                            errorData["User"] = Radeo.Utilities.Utility.ActionSender.UserName;
                            errorData["Error"] = w.Details;
                            errorData["StackTrace"] = Environment.StackTrace;
                            ZenriNex.XmlSequence paramObj = new ZenriNex.XmlSequence();
                            paramObj.InferSchema("Params");
                            paramObj.Add(paramsData);
                            errorData["Parameters"] = paramObj;
                            paramsData.SetBulk(parameters.Lookup);

                            errorData.InferSchema("Default");
                            string output="";
                            // The script's output is discarded. Any exception is caught and traced
                            // below, so a failing handler does not stop the error response from
                            // being built.
                            host.RunScript("System", ((ObleRen.Workspace)host).ProjConfig.ErrorHandlerFunction, session, path, errorData, false, new string[0], ref output, "Error Script");
                        }
                        catch (Exception et)
                        {
                            host.DebugTrace("ErrorHandler", "Error running error handler script: " + et.ToString());
                        }
                    }


                }

                // codePath gathers the title, details and any associated exception text of every
                // warning, and is used only in the trace below.
                codePath += w.Title + ": " + strDetails + "\r\n" + (w.AssociatedException != null ? w.AssociatedException.ToString() : "");
            }
            host.DebugTrace("PostData", "Error posting " + (isnew ? "insert" : "update") + " to " + path + " (" + originalpath + "): " + codePath);
            status.LastUpdated = DateTime.Now;
            // status.Result stays empty when no HTML was produced, which happens only when there
            // are no warnings and no ignored ones. Otherwise it is STR_Error followed by the
            // fragment.
            status.Result = (sr.Length > 0 ? STR_Error+ sr : "");
            status.RemainingInPost = 100;
            if (lastRecordedTxn != null)
            {
                lastRecordedTxn.Response = respStr;
            }

            return respStr;
        }

        /// <summary>
        /// Parses "key|operator|value" predicates separated by '^'. For example,
        /// "Status|=|Open^Owner|=|X^" yields two entries, and the trailing empty piece is skipped.
        /// Each non-empty piece needs at least three '|' parts, or indexing throws. The same key
        /// may be added more than once; GenerateFilterDataText reads its values back with GetList.
        /// </summary>
        private Radeo.Utilities.DupDictionary<String, FilterValue> GeneratePredicateFilterDataFromString(ZenriNex.Schema.ComplexType ctype, string data)
        {
            Radeo.Utilities.DupDictionary<String, FilterValue> al = new Radeo.Utilities.DupDictionary<string, FilterValue>();

            foreach (string s in data.Split(new char[] { '^' }))
            {
                if (s == "") continue;
                string[] components = s.Split(new char[] { '|' });
                FilterValue val = new FilterValue();
                string key = components[0];

                val.Operator = components[1];
                val.Value = components[2];
                ZenriNex.Schema.ElementField fld = ctype.FindField(key);
                // Keys that FindField cannot resolve keep their raw string value and are still
                // added.
                if (fld != null)
                {
                    // A field marked ExcludeFromFind aborts the whole parse with an exception
                    // rather than being skipped.
                    if (fld.ExcludeFromFind)
                    {
                        throw new ApplicationException("Invalid field in filter");
                    }

                    if (string.IsNullOrEmpty(fld.ForeignLink))
                    {
                        // Plain fields have the text converted to the field's primitive type.
                        val.Value = ZenriNex.Utility.ChangeType(val.Value, fld.PrimitiveDataType);
                    }
                    else
                    {
                        // Linked fields keep the literal "NULL" unchanged so the renderer can show
                        // "(unset)". Other linked values have double quotes backslash-escaped, and
                        // GenerateFilterDataText reverses that before compiling them as a path.
                        if (val.Value.ToString() == "NULL")
                        {
                            val.Value = "NULL";
                        }
                        else
                        {
                            val.Value = val.Value.ToString().Replace("\"", "\\\"");
                        }
                    }
                }

                al.Add(key, val);
            }

            return al;
        }
        /// <summary>
        /// Renders a filter string as HTML text, or returns null when it yields no predicates.
        /// Permission checks are switched off while parsing and resolving linked records. The
        /// finally block restores the previous flag value, including on the early null return or an
        /// exception.
        /// </summary>
        private string GenerateFilterDataText(ZenriNex.Schema.ComplexType ctype, string filterData)
        {
            bool oldperm = Radeo.Utilities.Utility.ActionSender.PermissioningEnabled;
            try
            {
                Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = false;
                Radeo.Utilities.DupDictionary<String, FilterValue> predicates = GeneratePredicateFilterDataFromString(ctype, filterData);
                if (predicates == null || predicates.Count == 0)
                {
                    return null;
                }
                StringBuilder sw = new StringBuilder();
                sw.Append("Showing filtered results: ");

                if (predicates != null)
                {
                    foreach (string s in predicates.Keys)
                    {
                        string fieldName = s;
                        foreach (FilterValue fl in predicates.GetList(fieldName))
                        {
                            // A key's ':' suffix is dropped before field lookup, so "Owner:5" is
                            // looked up as "Owner".
                            if (fieldName.Contains(":"))
                            {
                                fieldName = fieldName.Split(new char[] { ':' })[0];
                            }
                            ZenriNex.Schema.ElementField fld = ctype.FindField(fieldName);
                            if (fld != null)
                            {
                                sw.Append(fld.GetTitle());
                            }
                            sw.Append(" ");
                            // Operators are HTML-escaped, so "<=" is shown as "&lt;=".
                            sw.Append(fl.Operator.Replace("<","&lt;").Replace(">","&gt;"));
                            sw.Append(" ");
                            string outl=null;
                            bool nx=false;
                            // Only the formatted string is used; the outl and nx results are
                            // ignored.
                            string val = ApplyDefaultFormatting(host,fld, fl.Value, ref outl, false, ref nx);
                            // For linked fields, the value is a path expression. The title of the
                            // record it selects replaces the formatted value, or "(unset)",
                            // "(unknown)" or an "(err:...)" text is shown instead.
                            if (!string.IsNullOrEmpty(fld.ForeignLink))
                            {
                                ZenriNex.IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as ZenriNex.IQuerySourceSession;
                                if (fl.Value == null || fl.Value.ToString() == "NULL")
                                {
                                    val = "(unset)";
                                }
                                else
                                {
                                    try
                                    {
                                        // Backslash-escaped quotes are restored before compiling,
                                        // mirroring the escaping done during parsing.
                                        ZenriNex.IDataSourceNode rec = host.RunSnapshotQueryNode(session.StartSession(), ZenriNex.CPathExpression.Compile(fl.Value.ToString().Replace("\\\"", "\"")), null);
                                        if (rec != null)
                                        {
                                            val = ZenriNex.XmlInfoSet.GetTitle(rec);
                                        }
                                        else
                                        {
                                            val = "(unknown)";
                                        }
                                    }
                                    catch (Exception err)
                                    {
                                        // Lookup failures are shown inline, so one bad linked
                                        // value does not prevent the rest of the summary from
                                        // rendering.
                                        val = "(err:" + err.Message + ")";
                                    }

                                }
                            }

                            sw.Append(val);
                            sw.Append("   ");
                        }
                    }
                }

                // Every space becomes &nbsp;, so the three-space gaps between predicates survive
                // HTML whitespace collapsing; "A = 1   " becomes
                // "A&nbsp;=&nbsp;1&nbsp;&nbsp;&nbsp;".
                return sw.ToString().Replace(" ", "&nbsp;");
            }
            finally
            {
                Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = oldperm;
            }
        }

        /// <summary>
        /// Writes every FilterValue entry of findData as "key|operator|value^" and ignores other
        /// entries. A single entry Status = Open gives "Status|=|Open^", which
        /// GeneratePredicateFilterDataFromString can read back.
        /// </summary>
        private string GenerateFilterData(ZenriNex.XmlInfoSet findData)
        {
            StringBuilder output = new StringBuilder();
            foreach (System.Collections.DictionaryEntry ent in findData.GetDictionaryEnumerable())
            {
                if (ent.Value is FilterValue)
                {
                    FilterValue fv = (FilterValue)ent.Value;
                    output.Append(ent.Key.ToString() + "|");
                    output.Append(fv.Operator + "|");
                    output.Append(fv.Value);
                    output.Append("^");
                }
            }
            return output.ToString();
        }
        private string MergeFilterData(string filter1, string filter2)
        {
            // Leading and trailing '^' are stripped from filter1 and exactly one separator is
            // added: "A|=|1^" and "B|=|2^" give "A|=|1^B|=|2^". If filter1 is empty, the result
            // starts with '^', and the parser skips that empty piece.
            return filter1.Trim(new char[] { '^' }) + "^" + filter2;
        }
        /// <summary>
        /// Depth-first search that compares each node's ID text with recID. It returns the first
        /// match in enumeration order, the input node itself first, or null when nothing matches.
        /// </summary>
        private ZenriNex.XmlInfoSet LocateRecordByID(ZenriNex.XmlInfoSet inputNode, string recID)
        {
            if (inputNode["ID"] != null && (inputNode["ID"]).ToString() == recID)
            {
                return inputNode;
            }
            foreach (System.Collections.DictionaryEntry de in inputNode.GetDictionaryEnumerable())
            {
                // Each element of a child sequence is searched before the next dictionary entry is
                // looked at.
                if (de.Value is ZenriNex.IDataSourceSequence)
                {
                    foreach (ZenriNex.XmlInfoSet xis in de.Value as ZenriNex.IDataSourceSequence)
                    {
                        ZenriNex.XmlInfoSet inf = LocateRecordByID(xis, recID);
                        if (inf != null)
                        {
                            return inf;
                        }
                    }
                }
                if (de.Value is ZenriNex.IDataSourceNode)
                {
                    ZenriNex.XmlInfoSet inf = LocateRecordByID(de.Value as ZenriNex.XmlInfoSet, recID);
                    if (inf != null)
                    {
                        return inf;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Collects contextNode and the complex nodes reachable from it into parentRows, keyed by
        /// schema element name. The first node seen for each name wins, and that check also ends
        /// recursion when the data loops back on itself. A null okIDs means no filtering; otherwise
        /// a child is followed only when its ID text is in okIDs.
        /// </summary>
        private void CreateParentRowListForDropdown(ZenriNex.IDataSourceNode contextNode, Dictionary<string, ZenriNex.IDataSourceNode> parentRows, System.Collections.Hashtable okIDs)
        {
            if (contextNode == null) return;
            if (parentRows.ContainsKey(contextNode.SchemaElementName))
            {
                return;
            }
            parentRows.Add(contextNode.SchemaElementName, contextNode);
            foreach (ZenriNex.Schema.ElementField fld in contextNode.Schema.FindElement(contextNode.SchemaElementName))
            {
                if (!fld.IsTypePrimitive && !fld.Sequence)
                {
                    // && binds tighter than ||, so this reads as: okIDs is null, or the child is a
                    // node whose ID is listed.
                    if (okIDs == null || contextNode.GetChildData(fld.Name) is ZenriNex.IDataSourceNode &&
                        okIDs.Contains((contextNode.GetChildData(fld.Name) as ZenriNex.IDataSourceNode).GetChildData("ID").ToString()))
                    {
                        CreateParentRowListForDropdown((contextNode.GetChildData(fld.Name) as ZenriNex.IDataSourceNode), parentRows, okIDs);
                    }
                }
                if (!fld.IsTypePrimitive && fld.Sequence)
                {
                    ZenriNex.IDataSourceSequence dss = contextNode.GetChildData(fld.Name) as ZenriNex.IDataSourceSequence;
                    if (dss == null)
                    {
                        continue;
                    }

                    foreach (ZenriNex.IDataSourceNode x in dss)
                    {
                        // Null entries inside a sequence are skipped before their ID is read.
                        if (x == null)
                        {
                            continue;
                        }
                        if (okIDs == null || okIDs.Contains(x.GetChildData("ID").ToString()))
                        {
                            this.CreateParentRowListForDropdown(x, parentRows, okIDs);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the status for the post's _formid. Without a form id, it reuses the first status
        /// already owned by this session, or else uses the session ID as the key. A missing entry
        /// is created and stored. Each read or write of formStatus happens under a lock on it.
        /// </summary>
        private Radeo.Utilities.FormStatus GetFormStatus(WebPageInstance sess, System.Collections.Hashtable origParams, bool isPost, string reason)
        {
            string id = origParams["_formid"] as string;

            Radeo.Utilities.FormStatus status = null;
            if (id == null)
            {
                System.Collections.Hashtable fsl = formStatus;

                lock (fsl)
                {
                    foreach (System.Collections.DictionaryEntry de in formStatus)
                    {
                        Radeo.Utilities.FormStatus st = (Radeo.Utilities.FormStatus)(de.Value);
                        if (st.SessionID == sess.SessID)
                        {
                            status = st;
                            id = st.ID;

                            break;
                        }
                    }
                }

                if (id == null)
                {
                    id = sess.SessID;
                    host.DebugTrace("Formstatus", "no formid for this session (" + reason + ")");
                }
            }

            if (id != null)
            {

                System.Collections.Hashtable fsl = formStatus;
                lock (fsl)
                {
                    if (formStatus.Contains(id))
                    {
                        status = (Radeo.Utilities.FormStatus)(formStatus[id]);
                    }
                    else
                    {
                        status = new Radeo.Utilities.FormStatus();
                        status.SessionID = sess.SessID;
                        status.ID = id;
                        formStatus[id] = status;
                    }
                }
            }

            // Every call stamps LastUpdated, which is what keeps a status out of the two-hour
            // purge below.
            status.LastUpdated = DateTime.Now;
            // The purge runs only on posts made in the first 5 ms of a second, about 5 posts in
            // 1000. Expired keys are collected first and removed afterwards, because removing
            // entries from a Hashtable while enumerating it throws. The status just stamped cannot
            // qualify.
            if (isPost && DateTime.Now.Millisecond < 5)
            {
                System.Collections.Hashtable fsl = formStatus;

                lock (fsl)
                {
                    System.Collections.Hashtable oldones = new System.Collections.Hashtable();
                    foreach (System.Collections.DictionaryEntry st in formStatus)
                    {
                        Radeo.Utilities.FormStatus s = (Radeo.Utilities.FormStatus)st.Value;
                        if (s.LastUpdated < DateTime.Now.AddHours(-2))
                        {
                            oldones.Add(st.Key, st.Value);
                        }
                    }
                    foreach (System.Collections.DictionaryEntry st in oldones)
                    {
                        formStatus.Remove(st.Key);
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Checks credentials against a local verifylogin page, but only in account-manager mode
        /// and when the app name is not one of the three listed. Otherwise it returns with
        /// validUser false. An "OK:" reply yields an admin user. Any other reply is thrown and
        /// caught, and so is any earlier failure, leaving user null and validUser false.
        /// </summary>
        private void ExternalAuthenticate(WebPageInstance ins, string userName, string pass, out Radeo.Utilities.UserManager.User user, out bool validUser, string origUrl)
        {
            try
            {
                validUser = false;
                user = null;
                bool supportSite=host.VersionInfo.AppName.ToUpper()=="SUPPORTSITE";

                if (host.VersionInfo.AppName.ToUpper() == "CONTENTMAN" ||
                    host.VersionInfo.AppName.ToUpper() == "DBFRAMEWORKSITE" ||
                    host.VersionInfo.AppName.ToUpper() == "DBFACCOUNTMGR" ||
                    !IsInDbfAccountMgr())
                {
                    return;
                }

                // The account name is the first path segment of origUrl; "/sales/page" gives
                // "sales".
                string[] items = origUrl.Trim('/').Split('/');
                string acctName = items[0];
                string port = "";
                // Two specific machine names get a non-default port appended; every other machine
                // uses the default HTTP port.
                if (System.Environment.MachineName=="apphost1.example")
                {
                    port=":91";
                }
                if (System.Environment.MachineName == "ASUS")
                {
                    port = ":8084";
                }
                // The path parameter selects the Account whose AccountName matches. It is left out
                // when the app is the support site.
                string appSitePath = "&path=" + AppSharp.TextProcessing.TextMerger.URISafe("/Account[AccountName=\"" + acctName + "\"]");
                if (supportSite) appSitePath = "";
                // The password is encoded with GetEncoding, Base64-encoded and then URL-escaped.
                // The trace below logs the URL without the password.
                string authUrl = "http://localhost" + port + "/verifylogin.aspx?username=" + AppSharp.TextProcessing.TextMerger.URISafe(userName) + "&password=" + AppSharp.TextProcessing.TextMerger.URISafe(Convert.ToBase64String(GetEncoding().GetBytes(pass))) + appSitePath;
                try
                {
                    host.DebugTrace("ExtAuth", "Sending: http://localhost" + port + "/verifylogin.aspx?username=" + userName + appSitePath);
                    System.Net.WebRequest q = System.Net.WebRequest.Create(authUrl);
                    System.Net.WebResponse qs = q.GetResponse();
                    
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(qs.GetResponseStream()))
                    {
                        string res = sr.ReadToEnd();
                        host.DebugTrace("ExtAuth", "Received: " + res);
                        if (res.StartsWith("OK:"))
                        {
                            user = new Radeo.Utilities.UserManager.User();
                            user.IsAdmin = true;
                            user.UserName = userName;
                            user.Password = pass;
                            validUser = true;

                            return;
                        }
                        else
                        {
                            throw new ApplicationException(res);
                        }
                    }
                }
                catch (Exception d)
                {
                    host.DebugTrace("ExtAuth", "ERROR: " + d.Message);
                    user = null;
                    validUser = false;
                }
            }
            catch (Exception de)
            {
                host.DebugTrace("ExtAuth", "GENERAL ERROR: " + de.Message);
                user = null;
                validUser = false;
            }
        }

        /// <summary>
        /// Records the credentials on ins, validates them through the security manager and sets the
        /// ActionSender user context. When allowed, it falls back to external authentication. On
        /// success it registers the login with the session manager and, when the users database is
        /// enabled, updates _LastLogin and TimezoneOffset. Alerts are retrieved at the end either
        /// way.
        /// </summary>
        private void AuthenticateUser(WebPageInstance ins, string pass, string userName, out Radeo.Utilities.UserManager.User user, out bool validUser, out string errorMessage, string originalURL, bool allowExternal, bool uiLogin)
        {
            if (((ObleRen.Workspace.ProjectConfig)host.VersionInfo).SingleSessionPerUser)
            {
                CheckSingleSessionPerUser(userName);
            }
            ins.UserName = userName;
            ins.IPAddress = Radeo.Utilities.Utility.ActionSender.IPAddress;
            ins.Password = pass;

            user = null;
            ins.User = null;

            // errorMessage comes only from this call; a successful external fallback does not
            // reset it.
            validUser = host.GetSecurityManager().ValidateUserEx(ins.UserName, pass, out user, out errorMessage,uiLogin);
            ins.User = user;
            ins.Authenticated = validUser;
            Radeo.Utilities.Utility.ActionSender.User = user;
            Radeo.Utilities.Utility.ActionSender.UserName = user != null ? user.UserName : null;

            // External authentication is tried only when local validation failed or gave no user.
            // If it also fails, validUser is false, but user keeps whatever the local call
            // returned.
            if (allowExternal)
            {
                if (!validUser || user == null)
                {
                    Radeo.Utilities.UserManager.User extUser = null;

                    ExternalAuthenticate(ins, userName, pass, out extUser, out validUser, originalURL);
                    if (validUser)
                    {
                        user = extUser;
                        ins.User = user;
                        ins.Authenticated = true;
                        Radeo.Utilities.Utility.ActionSender.User = user;
                        Radeo.Utilities.Utility.ActionSender.UserName = user.UserName;
                    }
                }
            }

            if (validUser)
            {
                if (sessionManagerObj != null)
                {
                    // The login is stored with the instance's culture name, or the current
                    // thread's culture when the instance has none.
                    sessionManagerObj.SetLogin(ins.SessID, ins.UserName, ins.Password, ins.CurrentCulture != null ? ins.CurrentCulture.Name : System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                }
            }

            ObleRen.Workspace.ProjectConfig prCfg = (ObleRen.Workspace.ProjectConfig)host.VersionInfo;
            if (validUser && prCfg.UsersDatabase.Enabled)
            {
                ZenriNex.IQuerySourceSession session = host.Resolve(GetDefaultDatabase()) as ZenriNex.IQuerySourceSession;

                ZenriNex.Schema sch;
                string rootSchema;

                session.GetQueryResultSchema(out sch, out rootSchema);

                // The user list path gets a predicate on the configured user-name field so the
                // update targets only the signed-in user's record.
                ZenriNex.CPathExpression ldg = ZenriNex.CPathExpression.Compile(prCfg.UsersDatabase.UserListPath);
                ZenriNex.Schema.ComplexType ct = ldg.GetCType(sch);
                if (ct.FindField("_LastLogin") != null)
                {
                    ZenriNex.XmlInfoSet nset = new ZenriNex.XmlInfoSet(ct.OwnerSchema, ct.Name);
                    nset["_LastLogin"] = DateTime.Now;
                    ldg.AppendPredicate(prCfg.UsersDatabase.UserNameField, Radeo.Utilities.Utility.ActionSender.UserName);

                    // The configured admin user is never updated. Permissions are switched off for
                    // the write and set back to true in finally, and a failed write is only
                    // traced.
                    if (Radeo.Utilities.Utility.ActionSender.User != null && Radeo.Utilities.Utility.ActionSender.User.UserName != prCfg.UsersDatabase.AdminUserName)
                    {
                        try
                        {
                            Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = false;
                            ldg.EnsurePathHasKeys(host, session, false, true);

                            session.StartSession().UpdateAction.ExecuteUpdate(ldg.ToString(), nset, new string[0], false, null);
                        }
                        catch (Exception fg)
                        {
                            host.DebugTrace("Authenticate", "Error updating user's last login: " + fg.ToString());
                        }
                        finally
                        {
                            Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = true;
                        }
                    }
                }

                // The timezone is written only when the schema has the field and the offset is a
                // number; NaN is skipped.
                if (ct.FindField("TimezoneOffset") != null && !(double.IsNaN(ins.TimezoneOffset)))
                {
                    // The path is compiled again because the earlier one already has the user-name
                    // predicate appended.
                    ldg = ZenriNex.CPathExpression.Compile(prCfg.UsersDatabase.UserListPath);
                    bool skip = false;

                    if (Radeo.Utilities.Utility.ActionSender.User != null && Radeo.Utilities.Utility.ActionSender.User.RecordData != null)
                    {
                        ZenriNex.IDataSourceNode xq = Radeo.Utilities.Utility.ActionSender.User.RecordData as ZenriNex.IDataSourceNode;

                        // The write is skipped when the stored offset's text equals the current
                        // one, so repeat logins from the same zone cause no update.
                        if (xq.GetChildData("TimezoneOffset") != null && xq.GetChildData("TimezoneOffset").ToString() == ins.TimezoneOffset.ToString())
                        {
                            skip = true;
                        }
                    }



                    if (!skip)
                    {
                        // The cached user record is updated in memory as well, so later reads in
                        // this session see the new offset.
                        if (Radeo.Utilities.Utility.ActionSender.User.RecordData != null)
                        {
                            (Radeo.Utilities.Utility.ActionSender.User.RecordData as ZenriNex.IDataSourceNode).InternalSet("TimezoneOffset", ins.TimezoneOffset);
                        }
                        ZenriNex.XmlInfoSet nset = new ZenriNex.XmlInfoSet(ct.OwnerSchema, ct.Name);
                        nset["TimezoneOffset"] = ins.TimezoneOffset ;
                        ldg.AppendPredicate(prCfg.UsersDatabase.UserNameField, Radeo.Utilities.Utility.ActionSender.UserName);

                        if (Radeo.Utilities.Utility.ActionSender.User != null && Radeo.Utilities.Utility.ActionSender.User.UserName != prCfg.UsersDatabase.AdminUserName)
                        {
                            try
                            {
                                Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = false;

                                ldg.EnsurePathHasKeys(host, session, false, true);
                                session.StartSession().UpdateAction.ExecuteUpdate(ldg.ToString(), nset, new string[0], false, null);
                            }
                            catch (Exception fg)
                            {
                                host.DebugTrace("Authenticate", "Error updating user's timezone: " + fg.ToString());
                            }
                            finally
                            {
                                Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = true;
                            }
                        }
                    }
                }

            }

            // Alerts are fetched whether or not authentication succeeded.
            RetrieveAlerts(ins, true);

        }

        /// <summary>
        /// Verifies regKey against this machine's MAC address. On success, the key is written to
        /// the installation directory and user licenses are re-checked. It returns false when
        /// verification fails. It throws after setting RestrictedAccess when the directory cannot
        /// be found.
        /// </summary>
        private bool RegisterLicense(string serial, string regKey, string licType)
        {
            int volatilePart = 0;
            string origRegKey = regKey;
            if (VerifyRegistrationKey(GetMacAddress(), licType, ref regKey, serial,out volatilePart))
            {
                string path = null;
                try
                {
                    path = host.GetExecutableFileName("OfficeSuite");
                    if (path == null) throw new ApplicationException("Not installed");

                    path = System.IO.Path.GetDirectoryName(path);

                    if (IsInDbfAccountMgr())
                    {
                        // In account-manager mode the directory is two levels above the
                        // application path instead of the executable's folder.
                        path = System.IO.Path.GetFullPath(System.IO.Path.Combine(host.GetAppPath(), @"..\.."));
                    }
                }
                catch (Exception)
                {
                    path = null;
                }

                if (path == null)
                {
                    RestrictedAccess = true;
                    throw new ApplicationException("Unable to locate a valid WorkflowFirst installation on this machine. Unable to license additional users. Please re-install WorkflowFirst to continue.");
                }
                // The file name joins serial, ".cal" and licType; serial "123" with type "A" gives
                // "123.calA".
                string fo = System.IO.Path.Combine(path, serial + ".cal" + licType);
                // When verification rewrote regKey, the file holds the new key, a line break, then
                // the key as supplied.
                if (origRegKey != regKey)
                {
                    regKey = regKey + "\r\n" + origRegKey;
                }
                System.IO.File.WriteAllText(fo, regKey);
                CheckUserLicenses(this, null);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Throws an ApplicationException describing the first failing field. On insert every field
        /// is checked; on update only fields that have a value. Complex child values are checked
        /// recursively with the same insert flag.
        /// </summary>
        private void CheckMandatoryFields(ZenriNex.IDataSourceNode iset, bool insert, DbfRequestParams parameters)
        {

            if (iset == null)
            {
                return;
            }
            ZenriNex.Schema.ComplexType ctype = iset.Schema.FindElement(iset.SchemaElementName);
            // Location is required only for forms with SetCurrLoc and only when the request is not
            // a find.
            if (ctype.SetCurrLoc && parameters[DbfRequestParams.Field.Find]==null)
            {
                if (iset.GetChildData("_LocLongitude") == null)
                {
                    throw new ApplicationException("This form requires location information, but it was not provided. Please try again in a few seconds, or check your location settings on your phone.");
                }
            }


            foreach (ZenriNex.Schema.ElementField fld in ctype.GetSortedFields())
            {
                        if (insert || iset.GetChildData(fld.Name) != null)
                        {
                            if (fld.IsTypePrimitive && !fld.Optional && !fld.IsCalculated)
                            {
                                // A value counts as empty when it is null, an empty string, or a
                                // DateTime equal to Utility.NullDate.
                                if (((iset.GetChildData(fld.Name) is DateTime) && ((DateTime)(iset.GetChildData(fld.Name))) == Radeo.Utilities.Utility.NullDate) ||
                                    iset.GetChildData(fld.Name) == null ||
                                    ((iset.GetChildData(fld.Name) is string) && ((string)iset.GetChildData(fld.Name)) == ""))
                                {
                                    // Empty attachment fields are allowed when the request
                                    // parameters contain "nofiles".
                                    if (fld.SpecialField == ZenriNex.Schema.ElementField.SpecialFieldOptions.Attachment && parameters.Lookup.Contains("nofiles"))
                                    {
                                        continue;
                                    }
                                    throw new System.ApplicationException("The field '" + fld.GetTitle() + "' must be entered");
                                }
                            }

                            ValidateFormatCode(iset, fld);

                            object value = iset.GetChildData(fld.Name);
                            if (value != null && fld.SpecialField == ZenriNex.Schema.ElementField.SpecialFieldOptions.Attachment && value is ZenriNex.FileData)
                            {
                                ZenriNex.FileData fd = ((ZenriNex.FileData)value);
                                // A MaxSize of 0 means no limit, and zero-size files pass. The
                                // limit is shown in KB rounded, so a MaxSize of 51200 appears as
                                // "50k".
                                if (fd != null && fd.Size != 0 && (fd.Size > fld.MaxSize && fld.MaxSize != 0))
                                {
                                    throw new System.ApplicationException("The size of the attachment in field " + fld.GetTitle() + " is too large; it mustn't exceed " + Math.Round(((double)fld.MaxSize / (double)1024)).ToString() + "k.");
                                }
                            }

                            if (value != null && !fld.IsTypePrimitive)
                            {
                                if (value is ZenriNex.IDataSourceSequence)
                                {
                                    foreach (ZenriNex.IDataSourceNode n in value as ZenriNex.IDataSourceSequence)
                                    {
                                        this.CheckMandatoryFields(n, insert, parameters);
                                    }
                                }
                                else
                                {
                                    CheckMandatoryFields(value as ZenriNex.IDataSourceNode, insert, parameters);
                                }
                            }
                        }


            }
        }

        /// <summary>
        /// Checks the format of every field of a single node; unlike CheckMandatoryFields it does
        /// not descend into child nodes.
        /// </summary>
        private static void ValidateFormatCode(ZenriNex.IDataSourceNode iset)
        {
            if (iset == null)
            {
                return;
            }

            if (iset.Schema == null) return;

            ZenriNex.Schema.ComplexType ctype = iset.Schema.FindElement(iset.SchemaElementName);
            foreach (ZenriNex.Schema.ElementField fld in ctype.GetSortedFields())
            {
                ValidateFormatCode(iset, fld);
            }
        }

        /// <summary>
        /// Applies only to primitive string fields. An input mask rejects any value still
        /// containing '_', such as "555-12__". A format string must match as a regular expression.
        /// Empty strings pass when MinOccurs is 0, and an early return there skips both checks.
        /// </summary>
        private static void ValidateFormatCode(ZenriNex.IDataSourceNode iset, ZenriNex.Schema.ElementField field)
        {
            if (!string.IsNullOrEmpty(field.InputMask) && field.PrimitiveDataType == typeof(string) && field.IsTypePrimitive)
            {
                object data = iset.GetChildData(field.Name);
                if (data != null)
                {
                    if (field.MinOccurs == 0 && data is string && string.IsNullOrEmpty(data.ToString()))
                    {
                        return;
                    }
                    if (data.ToString().Contains("_"))
                    {
                        throw new ApplicationException("The value in field '" + field.GetTitle() + "' is not complete");
                    }
                }
            }

            if (!string.IsNullOrEmpty(field.FormatString) && field.PrimitiveDataType == typeof(string) && field.IsTypePrimitive)
            {
                object data = iset.GetChildData(field.Name);
                if (data != null)
                {
                    if (field.MinOccurs == 0 && data is string && string.IsNullOrEmpty(data.ToString()))
                    {
                        return;
                    }
                    // Format strings starting with "=" are not treated as regular expressions, and
                    // the check is skipped.
                    if (field.FormatString.StartsWith("="))
                    {
                        return;
                    }
                    // Regex.IsMatch looks for a match anywhere in the value unless the pattern
                    // itself is anchored, so "\d+" accepts "a1".
                    if (!System.Text.RegularExpressions.Regex.IsMatch(data.ToString(), field.FormatString))
                    {
                        throw new ApplicationException("The format of the value entered for '" + field.GetTitle() + "' is not acceptable");
                    }
                }
            }
        }

        /// <summary>
        /// Asks the session to turn a record number of the named type into a path expression, and
        /// throws when none is found. It then builds the URL for that path with no query views.
        /// </summary>
        private string GenerateURLFromRecordNumber(WebPageInstance ins, string ctypeName, int numID, DbfRequestParams parameters)
        {
            ZenriNex.IQuerySourceSession session=(ZenriNex.IQuerySourceSession)host.Resolve(GetDefaultDatabase());

            ZenriNex.QuerySource sess = session.StartSession();

            string xpathExpr = sess.ResolveRecordNumber(ctypeName, numID);
            if (xpathExpr == null)
                throw new ApplicationException("Record not found");
            
            return CreateURLForXPath(xpathExpr, true, new ZenriNex.QueryView[0]);
        }


        /// <summary>
        /// Resolves dotted notation where each segment is "name" or "name:id". A primitive field is
        /// returned at once. A complex field with an id descends into its type, appending "/name"
        /// to xpath, incrementing level and setting recID. A complex field without an id is
        /// returned as is. "Lines:7.Qty" gives Qty with xpath "/Lines", level 1 and recID "7". It
        /// returns null for an unknown segment or when segments run out.
        /// </summary>
        private ZenriNex.Schema.ElementField ResolveFieldDefFromNestedFieldNotation(ZenriNex.Schema.ComplexType ctype, string fieldToLookup, ref string xpath, ref int level, ref string recID)
        {
            level = 0;
            if (fieldToLookup.Contains("."))
            {
                string[] sp = fieldToLookup.Split(new char[] { '.' });
                foreach (string a in sp)
                {
                    ZenriNex.Schema.ElementField fld = ctype.FindField(a.Split(new char[] { ':' })[0]);
                    if (fld == null)
                    {
                        return null;
                    }
                    if (a.Split(new char[] { ':' }).Length > 1)
                    {
                        recID = a.Split(new char[] { ':' })[1];
                    }

                    if (fld.IsTypePrimitive)
                    {
                        return fld;
                    }
                    else
                    {
                        ctype = ctype.OwnerSchema.FindElement(fld.ComplexType);
                        if (a.Split(new char[] { ':' }).Length > 1)
                        {
                            xpath += "/" + (fld.Name);
                            level += 1;
                        }
                        else
                        {
                            return fld;
                        }
                    }
                }

                return null;
            }
            else
            {
                // Without a dot, only a direct lookup happens; level is 0 and xpath and recID are
                // left unchanged.
                return ctype.FindField(fieldToLookup);
            }
        }

    }

}
