/*
 * Handles the admin-tool, job-run, report and edit requests for the web view server control.
 * AdminTools checks that the user is an admin and checks the request token or credentials. It then
 * switches permissioning off, works out a target path from either a "path" field or a view plus
 * focus, and branches on the tool type: full database download, script run, installation path,
 * snapshot or transaction-stream export, or import. Export walks records recursively through
 * DownloadTxnStreamData, writing marshalled insert transactions, and ImportTransactionStream loads
 * such a stream back inside a transaction. RunEditAction handles clipboard and delete verbs while
 * holding the session's multi-selection list locked. The code shares state on
 * Utility.ActionSender: PermissioningEnabled is restored and DeletingPath is cleared in finally
 * blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

using System.Threading;
using System.Windows.Forms;
using System.Globalization;

using ZenriNex;
using UpdateDetails = ZenriNex.UpdateDetails;
using static ZenriNex.Synchronizer;
using AppSharp.XAML;
using ObleRen;
using Radeo.Utilities;
using static Radeo.Utilities.UserManager;
using System.Xml.Serialization;
using Utility = Radeo.Utilities.Utility;
namespace WebViewServer
{
	public partial class WebViewServer : UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
	{
        /// <summary>
        /// Returns text, an XML string or, for the non-"trad" download, an open FileStream, and
        /// sets dataType only for the XML results. The default AdminToolTypes value means a full
        /// database download, and null is returned when the type matches no branch.
        /// </summary>
        private object AdminTools(WebPageInstance ins, AdminToolTypes type, ref string dataType, DbfRequestParams inputData, bool checktoken)
        {
            // Updated to AllowPublicRead permission for workflowFirst.. 
            bool allowPublicRead = false;
            // Download is the only tool that skips the admin requirement, and only when the host's
            // application name equals this exact value.
            if (this.host.VersionInfo.AppName == "WorkflowFirst" && type == AdminToolTypes.Download)
                allowPublicRead = true;
            // If they're not an admin then they're not allowed to use the admin tools ever
            if (!Utility.ActionSender.User.IsAdmin && !allowPublicRead)
                throw new ApplicationException("User must be admin to perform this operation");
            // The CSRF check is skipped when the request carries a username and password that
            // validate; when checktoken is false, neither check runs.
            if (checktoken && !HasValidRequestCredentials(inputData))
                CheckCSRF(inputData, ins);
            bool auth = true;
            try
            {
                // Saves the caller's permissioning flag so the outer finally can restore it,
                // whichever branch returns or throws.
                auth = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false; // for now assume only admin user can do an admin thing
                string xpath = null;
                XmlInfoSet infoset = null; // Specified path can be a sequence in admin tools..
                string lastPath = null;
                bool all = false;
                // A supplied path is compiled, given keys against the default database and turned
                // back into a string. lastPath keeps the name of its final segment, which later
                // renames downloaded nodes.
                if (inputData.GetField("path") != null)
                {
                    xpath = inputData.GetField("path").ToString();
                    CPathExpression cpath = CPathExpression.Compile(xpath);
                    cpath.EnsurePathHasKeys(this.host, this.host.Resolve(this.GetDefaultDatabase()) as IQuerySourceSession, true, true);
                    xpath = cpath.ToString();
                    lastPath = cpath.GetLastPathItem().Name;
                }
                // Only the presence of "all" matters, not its value, and it takes priority over
                // any view.
                if (inputData.GetField("all") != null)
                {
                    all = true;
                }
                else if (inputData.Lookup["view"] != null && inputData.Lookup["view"].ToString() != "")
                {
                    WebPageInstance.ViewConfig config = GetView(ins, inputData.Lookup["view"].ToString());

                    WebPath wpath = null;
                    // Defaults focus to an empty string so the parse below never receives null.
                    if (inputData[DbfRequestParams.Field.Focus] == null)
                        inputData.Set(DbfRequestParams.Field.Focus, "");
                    wpath = WebPath.ParseAbsPath(inputData.Lookup["focus"].ToString());

                    Schema.ComplexType ctype = null;
                    // Builds the data path from the view name and focus; the complex type it
                    // outputs decides whether a typed infoset can be made for the script context.
                    xpath = CreateXPathFromWebPath(ins, config.Name, WebPath.ParseAbsPath(inputData.Lookup["focus"].ToString()), out ctype);
                    CPathExpression comPath = CPathExpression.Compile(xpath);
                    lastPath = comPath.GetLastPathItem().Name;
                    comPath.RemoveLastPathItem();
                    if (ctype != null)
                    {
                        // This infoset, carrying the resolved xpath, is passed to RunScript as the
                        // item the script runs against.
                        infoset = new XmlInfoSet(ctype.OwnerSchema, ctype.Name);
                        infoset.Path = xpath;
                    }
                }
                // One query session is opened here and shared by the "trad" download and the
                // non-transaction upload inserts.
                IQuerySourceSession querySourceSession = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
                QuerySource src = querySourceSession.StartSession();
                if (type == default(AdminToolTypes))
                {
                    bool includePublic = false;
                    // Public data is included only when FilterID equals "PUBLIC" in any letter
                    // case.
                    if (inputData.IsSet(DbfRequestParams.Field.FilterID))
                        if (inputData[DbfRequestParams.Field.FilterID].ToString().ToUpper() == "PUBLIC")
                            includePublic = true;
                    dataType = "text/xml";
                    return (host as Workspace).DownloadDatabase(includePublic);
                }
                else if (type == AdminToolTypes.RunScript)
                {
                    
                    // The script runs inside TryTransaction, and the ActionReturn built inside
                    // carries the formatted output back.
                    ActionReturn ar = (ActionReturn)ZenriNex.Utility.TryTransaction((ZenriNex.Utility.txnCallback)delegate()
                    {
                        bool auth2 = Utility.ActionSender.PermissioningEnabled;
                        try
                        {
                            // Permissioning is switched back on for the script itself, so script
                            // actions are checked even though the outer code switched it off. It
                            // is reset to its prior value afterwards.
                            Utility.ActionSender.PermissioningEnabled = true;
                            string script = inputData.GetField("script");
                            string results = "";
                            // The form status is put on ActionSender so that actions started by
                            // the script can reach it.
                            FormStatus status = this.GetFormStatus(ins, inputData.Lookup, false, "admintools script");
                            Utility.ActionSender.FormStatus = status;

                            (host as Workspace).RunScript(this, script, querySourceSession, xpath, infoset, false, new string[0], ref results, "Admin Tools Script");
                            ActionReturn result = new ActionReturn();
                                // Output is escaped, then made HTML-readable: "a\tb\r\n" becomes
                                // "a&nbsp;&nbsp;&nbsp;&nbsp;b<BR>".
                                result.UnTypedData = ((HtmlReportsEngine.XmlSafe(results))).Replace("\r\n", "<BR>").Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;");
                            return result;
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        finally
                        {
                            Utility.ActionSender.PermissioningEnabled = auth2;
                        }
                    });
                    return ar.UnTypedData;
                }
                else if (type == AdminToolTypes.SetInstallationPath)
                {
                    // Hands the requested path straight to ViewUtils and always answers "OK" if no
                    // exception is thrown.
                    string path = inputData.GetField("installationPath");
                    string InitErrors = "";
                    ViewUtils utils = new ViewUtils(host);
                    utils.SetInstallationPath(path);
                    return "OK";

                }
                else if (type == AdminToolTypes.Download)
                {
                    // A _Format of "trad" gives a snapshot XML document; any other value gives a
                    // transaction-stream file.
                    bool trad = inputData.GetField(DbfRequestParams.Field._Format) == "trad";
                    if (trad)
                    {
                        QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
                        details.IncludeRecIDs = true;
                        details.DeepQuery(new Schema.ComplexType[0]);
                        details.DeepQueryConfig = new TransferConfig();
                        details.DeepQueryConfig.TransferLongListsWithoutFilters = true;
                        // count and start go through Int32.Parse, so a non-numeric value throws
                        // FormatException.
                        if (!String.IsNullOrEmpty(inputData.GetField("count")))
                            details.RowsToReturn = Int32.Parse(inputData.GetField("count"));
                        if (!String.IsNullOrEmpty(inputData.GetField("start")))
                            details.StartingAtRow = Int32.Parse(inputData.GetField("start"));
                        // With "all", the root path replaces any path or view that was given.
                        if (all) xpath = "/";
                        if (inputData.GetField("files") != null)
                            details.DownloadFileData = true;
                        IDataSource output = this.host.RunSnapshotQuery(src, CPathExpression.Compile(xpath), details);
                        // Renames each returned node after the last path segment, so the elements
                        // under Root carry the requested list's name.
                        if (!all)
                        {
                            if (output is IDataSourceNode)
                                (output as XmlInfoSet).Name = lastPath;
                            if (output is IDataSourceSequence)
                                foreach (XmlInfoSet info in output as IDataSourceSequence)
                                    info.Name = lastPath;
                        }
                        dataType = "text/xml";
                        return ("<Root>" + output.ToString() + "</Root>");
                    }
                    else
                    {
                        // When "all" is set, cpath becomes null, which makes DownloadTxnStreamData
                        // export every top-level list. A path that is empty, or whose last segment
                        // has no predicate, is treated as a full list read when keys are added.
                        CPathExpression cpath = xpath == null ? null : CPathExpression.Compile(xpath);
                        bool fullRead = false;
                        if (all)
                        {
                            cpath = null;
                            fullRead = true;
                        }
                        else
                        {
                            if (cpath.Path.Length == 0)
                                fullRead = true;
                            else if (!cpath.GetLastPathItem().HasPredicate())
                                fullRead = true;

                            cpath.EnsurePathHasKeys(this.host, this.host.Resolve(this.GetDefaultDatabase()) as IQuerySourceSession, fullRead, true);
                        }
                        // The export is written to a host temp file and returned as an open read
                        // stream for the caller to send and dispose.
                        string tempFile = host.GetTempFileName();
                        DownloadTxnStream(tempFile, this.host, this.host.Resolve(this.GetDefaultDatabase()) as IQuerySourceSession, cpath);
                        return File.OpenRead(tempFile);
                    }

                }
                else if (type == AdminToolTypes.Upload)
                {
                    // Create actual .Net objects
                    CPathExpression cpath = CPathExpression.Compile(xpath);
                    // Upload needs a list target: a path whose last segment carries a predicate,
                    // such as one chosen item, is rejected.
                    if (cpath.GetLastPathItem().GetPredicate().Items != null &&
                        cpath.GetLastPathItem().GetPredicate().Items.Length > 0)
                    {
                        throw new ApplicationException("Can only upload to a list");
                    }
                    IQuerySourceSession querySource = this.host.Resolve(this.GetDefaultDatabase()) as IQuerySourceSession;
                    ISchemaSource source = querySource as ISchemaSource;
                    Schema schema;
                    string name;
                    // The parent complex type from the query-result schema is used as the root
                    // type when parsing non-transaction XML.
                    source.GetQueryResultSchema(out schema, out name);
                    Schema.ComplexType ctype = cpath.GetParentCType(schema);

                    FileData data = inputData.GetFileData("data");
                    if (null == data)
                        throw new ApplicationException("No data supplied");
                    if (null == data.FileStream)
                        throw new ApplicationException("Must supply file stream");
                    StreamReader sr = new StreamReader(data.FileStream);
                    // Reads the first line to detect a transaction stream. Because ReadLine
                    // consumed buffered data, the stream is rewound and the reader's buffer
                    // discarded before the full import.
                    if (sr.ReadLine().StartsWith("<Txn"))
                    {
                        List<string> errors = new List<string>();
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        sr.DiscardBufferedData();
                        bool merge = inputData.GetField("merge") != null;
                        ImportTransactionStream(cpath, querySource, sr, errors, merge);
                        StringBuilder sb = new StringBuilder();
                        foreach (string str in errors)
                            sb.Append(str + "<br>");
                        // Each error becomes its own HTML line; success is reported only when the
                        // error list stays empty.
                        return errors.Count == 0 ? "Imported successfully." : sb.ToString();
                    }
                    else
                    {
                        // The whole file is decoded to text and parsed with the parent type as its
                        // root.
                        string val = UTF8Encoding.Default.GetString(inputData.GetFileData("data").Bytes); ;
                        IDataSourceNode newData = XmlFile.LoadText(val, ctype) as IDataSourceNode;
                        UpdateDetails ud = new UpdateDetails();
                        ud.IsDeep = true;
                        ud.Merge = false;
                        ud.FireEvents = false;
                        if (inputData.GetField("merge") != null)
                        {
                            ud.Merge = true;
                        }
                        infoset = newData as XmlInfoSet;
                        // The infoset's first key names the child that holds the rows; a single
                        // node is wrapped in a sequence so the insert loop handles both shapes.
                        IDataSource input = (newData.GetChildData(Radeo.Utilities.Utility.GetFirst(infoset.Keys).ToString())) as IDataSource;
                        if (input == null)
                            return "No data to import";
                        if (input is IDataSourceNode)
                        {
                            XmlSequence seq = new XmlSequence();
                            seq.Add(input);
                            input = seq;
                        }
                        if (src.InsertAction is XmlDbAdapter.SqlQuerySession)
                            ud.FireEvents = false;
                        // Inserts each node at xpath in turn. The first failed insert returns its
                        // text, and later nodes are not attempted.
                        foreach (IDataSourceNode node in input as IDataSourceSequence)
                        {
                            ActionReturn ar = src.InsertAction.ExecuteInsert(
                                xpath, node, new string[0], false, ud);
                            if (!ar.Successful) return ar.ToString();
                        }
                        return "Imported successfully, click back to continue";
                    }
                }
            }
            finally
            {
                // Restores the caller's permissioning flag on every exit, including exceptions.
                Utility.ActionSender.PermissioningEnabled = auth;
            }
            return null;
        }

        /// <summary>
        /// Returns true only when the username is non-empty, the password is non-null (an empty
        /// password still gets validated) and the security manager accepts them.
        /// </summary>
        private bool HasValidRequestCredentials(DbfRequestParams inputData)
        {
            string userName = inputData[DbfRequestParams.Field.Username] as string;
            string password = inputData[DbfRequestParams.Field.Password] as string;
            if (String.IsNullOrEmpty(userName) || password == null)
                return false;
            User user;
            return this.host.GetSecurityManager().ValidateUser(userName, password, out user);
        }

		/// <summary>
		/// Writes the transaction-stream export for cpath into tempFile and closes the writer once
		/// the recursive walk ends.
		/// </summary>
		public void DownloadTxnStream(string tempFile, IQueryEngineHost host, IQuerySourceSession src, CPathExpression cpath)
		{
			StreamWriter writer = new StreamWriter(tempFile);
			XmlDbAdapter.Helper helper = new XmlDbAdapter.Helper(host, true, true, true,true, src);
			DownloadTxnStreamData(host, src, cpath, writer, helper);
			writer.Close();
		}

        /// <summary>
        /// For each path it first queries only record IDs, then fetches each record in full with
        /// file data and writes it as an Insert transaction. It then recurses into that record's
        /// non-primitive fields, so each child list follows its parent record in the stream.
        /// </summary>
        private static void DownloadTxnStreamData(
            IQueryEngineHost host, IQuerySourceSession session, CPathExpression cpath, StreamWriter writer, XmlDbAdapter.Helper helper)
		{
			List<CPathExpression> paths = new List<CPathExpression>();
			// A null path means the whole database: one path is built for each non-primitive field
			// of the root element, in sorted-field order.
			if (null == cpath)
			{
				Schema schema;
				string name;
				(session as ISchemaSource).GetQueryResultSchema(out schema, out name);
				foreach (Schema.ElementField field in schema.FindElement(name).GetSortedFields())
				{
					if (!field.IsTypePrimitive)
					{
						CPathExpression path = new CPathExpression();
						path.AddPath(field.Name);
						paths.Add(path);
					}
				}
			}
			else
			{
				paths.Add(cpath);
			}

			foreach (CPathExpression path in paths)
			{
				// Fetching only the ID field here keeps the listing query small; full data is read
				// per record below.
				IDataSourceSequence output = host.RunSnapshotQuerySequence(session.StartSession(), path, new[] { new FieldReference("ID") });
				if (null != output)
				{
					foreach (IDataSourceNode info in output)
					{
						string id = info.GetChildData("ID").ToString();
						// Cloning keeps the list path unchanged across iterations; old predicates
						// are cleared so the only filter is this record's ID.
						CPathExpression iCPath = path.Clone();
						iCPath.GetLastPathItem().ClearPredicates();
						iCPath.AppendPredicate("ID", id);
						QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails();
						details.DownloadFileData = true;
						try
						{
							IDataSourceNode data = host.RunSnapshotQuery(session.StartSession(), iCPath, details) as IDataSourceNode;
							// Marshals against the list path without the ID predicate, so the
							// transaction targets the list the record belongs to.
							StringBuilder strb = helper.MarshalTransaction(XmlDbAdapter.Helper.TransactionOperations.Insert, path, data, false, info.SchemaElementName);
							writer.Write(strb.ToString());
							foreach (Schema.ElementField field in info.Schema.FindElement(info.SchemaElementName))
							{
								// Skips "SubTags" fields and fields whose parent is
								// "TagNavigator", so those structures are not exported as child
								// lists.
								if (!field.IsTypePrimitive && field.Name != "SubTags" && field.Parent.Name != "TagNavigator")
								{
									CPathExpression iiCPath = iCPath.Clone();
									iiCPath.AddPath(field.Name);
									DownloadTxnStreamData(host, session, iiCPath, writer, helper);
								}
							}
						}
						catch (Exception ex)
						{
							// A failing record is logged and skipped along with its children, so
							// one bad record does not stop the rest of the export.
							host.DebugTrace("Export", "The node could not be exported at " + iCPath.ToString() + ": " + ex.ToString());
						}
					}
				}
			}
		}

        /// <summary>
        /// Loads a transaction stream into the session inside one TryTransaction. The caller's
        /// errors list goes to the helper, and AdminTools reports success only if it comes back
        /// empty.
        /// </summary>
        public void ImportTransactionStream(CPathExpression cpath, IQuerySourceSession sessSrc,
        StreamReader reader, List<string> errors, bool merge)
        {
            ZenriNex.Utility.TryTransaction((ZenriNex.Utility.txnCallback)delegate()
            {
                XmlDbAdapter.Helper helper = new XmlDbAdapter.Helper(host, true, true, true, true, sessSrc);
                helper.LoadTransactionStream(sessSrc, errors, reader, merge, cpath,false,false,new Dictionary<string, string>(), true, false);
                return new ActionReturn();
            });			
		}

        /// <summary>
        /// Sets paths on the output tree, writes it as a transaction stream to a temp file, closes
        /// it, and reopens the file for reading through the out parameter.
        /// </summary>
        private void SerializeAsTxnStream(CPathExpression path, IDataSource output, out Stream stream)
		{
			FileStream s = null;
            string tmpFileName;
            string tmpFile = this.host.TempFileServer.GetTempFile(".tmp", 5, out tmpFileName);
            s = File.OpenWrite(tmpFile);
            // Paths must be set first because SerializeAsTxnStreamItem compiles each node's Path
            // to find its target list.
            XmlSequence.SetPaths(path, output, true);
            SerializeAsTxnStreamItem(output, s);
            s.Close();
            stream = File.OpenRead(tmpFile);
		}

        /// <summary>
        /// Writes a node as an Insert transaction for its own path with predicates cleared, then
        /// recurses into every child value that is itself a data source. Each node in a sequence is
        /// handled the same way, so parents always precede their children.
        /// </summary>
        private void SerializeAsTxnStreamItem(IDataSource output, FileStream fs)
        {
            if (output is IDataSourceNode)
            {
                IDataSourceNode node = output as IDataSourceNode;
                CPathExpression cpath = CPathExpression.Compile(node.Path);
                cpath.GetLastPathItem().ClearPredicates();
                XmlDbAdapter.Helper helper = new XmlDbAdapter.Helper(host, true, true, true, true, null);
                StringBuilder builder = helper.MarshalTransaction(XmlDbAdapter.Helper.TransactionOperations.Insert, cpath, node, false, node.SchemaElementName);
                // The transaction text is encoded with GetEncoding() before it is written to the
                // file.
                byte[] buffer = GetEncoding().GetBytes(builder.ToString());
                fs.Write(buffer, 0, buffer.Length);
                foreach (DictionaryEntry entry in node.GetDictionaryEnumerable())
                {
                    if (entry.Value is IDataSource)
                    {
                        SerializeAsTxnStreamItem(entry.Value as IDataSource, fs);
                    }
                }
            }
            if (output is IDataSourceSequence)
            {
                foreach (IDataSourceNode node2 in output as IDataSourceSequence)
                {
                    SerializeAsTxnStreamItem(node2, fs);
                }
            }
        }
        /// <summary>
        /// Restores a login only for an unauthenticated, non-special request on a control that
        /// requires authentication and has a session manager. Any exception is traced and leaves
        /// the instance marked unauthenticated.
        /// </summary>
        private void SynchronizeSession(WebPageInstance ins, bool specialRequest)
        {
            try
            {
                if (!ins.Authenticated && !specialRequest)
                {
                    if (this.RequiresAuthentication)
                    {
                        string userName;
                        string password;
                        string cultureName;
                        if (null != this.sessionManagerObj)
                        {
                            // Stored credentials and culture are looked up by the instance's
                            // session ID.
                            this.sessionManagerObj.GetLogin(ins.SessID, out userName, out password, out cultureName);
                            // A null or empty user name means no stored login, and the instance is
                            // left unchanged.
                            if (userName != null && userName != "")
                            {
                                User user;
                                if (this.host.GetSecurityManager().ValidateUser(userName, password, out user))
                                {
                                    ins.User = user;
                                    ins.UserName = userName;
                                    ins.Password = password;
                                    // A null culture name keeps the instance's current culture.
                                    if (cultureName != null) ins.CurrentCulture = CultureInfo.GetCultureInfo(cultureName);
                                    ins.Authenticated = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.host.DebugTrace("AUTH", "Error synchronizing user session info: " + ex.ToString());
                ins.Authenticated = false;
            }
        }
		/// <summary>
		/// Runs a job verb and returns a text log of the run. Email without a server, or an SMTP
		/// login without a password, fails before the job runs.
		/// </summary>
		private string GetPageRunVerb(DbfRequestParams parameters, string strArr)
		{
			string JobPath = (string) parameters[DbfRequestParams.Field.Run];
			string verb = (string) parameters[DbfRequestParams.Field.Verb];
			string email = (string) parameters[DbfRequestParams.Field.Email];
			string emailSubject = (string) parameters[DbfRequestParams.Field.Subject];
			string smtpServer = (string) parameters[DbfRequestParams.Field.Server];
			string smtpLogin = (string) parameters[DbfRequestParams.Field.Login];
			string smtpPassword = (string) parameters[DbfRequestParams.Field.Password];
			if (email != null)
			{
				if (smtpServer == null)
				{
					throw new ApplicationException("The server must be specified");
				}
			}
			if ((smtpLogin != null) && (smtpPassword == null))
			{
				throw new ApplicationException("The password must be supplied");
			}
			string str3 = "The job '" + verb + "' was run at " + DateTime.Now.ToString() + "\r\n";
			// Encoded slashes are decoded before resolving, so "Jobs%2FNightly" becomes
			// "Jobs/Nightly".
			object job = this.host.Resolve((JobPath == null) ? null : JobPath.Replace("%2F", "/"));
			bool hadSException = false;
			try
			{
				string sss = "";
				(job as calrora.ICommandHandler).ExecuteCommand(verb, ref sss);

			}
			catch (Exception exception)
			{
				hadSException = true;
				str3 = str3 + "Error: " + exception.Message + "\r\n\r\n";
				// When the exception is a WarningManager, each warning is added as a "Title:
				// Details" line.
				WarningManager manager = exception as WarningManager;
				if (manager != null)
				{
					foreach (ActionWarning warning in manager.Warnings)
					{
						str3 = str3 + warning.Title + ": " + warning.Details + "\r\n";
					}
					str3 = str3 + "\r\n";
				}
			}
			// The finish line is added only when no exception was caught.
			if (!hadSException)
			{
				str3 = str3 + "\r\nThe job finished successfully at " + DateTime.Now.ToString() + "\r\n";
			}
			if (email != null)
			{
				// Without a given subject, a failed run gets the "** FAILED **" prefix.
				if (emailSubject == null)
				{
					emailSubject = hadSException
						               ? "** FAILED ** Executed Job '" + verb + "'"
						               : "Executed Job '" + verb + "'";
				}
				System.Web.Mail.MailMessage message = new System.Web.Mail.MailMessage();
				message.Body = str3;
				message.To = email;
				message.From = this.host.VersionInfo.AppName + " System <system@noreply.com>";
				message.Subject = emailSubject;
				SMTP.SmtpDirect direct = new SMTP.SmtpDirect();
				direct.Login = smtpLogin;
				direct.Password = smtpPassword;
				message.BodyFormat = System.Web.Mail.MailFormat.Text;
				direct.SmtpServer = smtpServer;
				// A failed send is added to the log and not thrown, so the caller still gets the
				// job report.
				if (!direct.Send(this.host, message))
				{
					str3 = str3 + "\r\nUnable to send email message.\r\n";
				}
			}
			strArr = str3;
			return strArr;
		}

		/// <summary>
		/// Fills arr with the rendered report and maps the extension chosen by GenerateReportScreen
		/// to a content type. For example, ".csv" is shown inline as text/plain, and any unlisted
		/// extension becomes an attachment.
		/// </summary>
		private void GetPageRunReport(DbfRequestParams parameters, ref string dataType, Hashtable additionalHeaders, string originalURI, ref byte[] arr, ref string strArr, string pageName, WebPageInstance ins)
		{
			string viewName = (string) parameters[DbfRequestParams.Field.View];
		    if (String.IsNullOrEmpty(viewName))
		        viewName = CheckViewPermissions(DefaultView);
			string xpath = (string) parameters[DbfRequestParams.Field.Path];
			string id = (string) parameters[DbfRequestParams.Field.Id];
			string aName = (string) parameters[DbfRequestParams.Field.An];
			string filterName = (string) parameters[DbfRequestParams.Field.FilterID];
			// A missing filter ID becomes "", and that key selects the filters cached on the
			// instance.
			if (filterName == null)
				filterName = "";

		    bool xml = (string) parameters[DbfRequestParams.Field.Xml] != null;
		    bool edit = parameters[DbfRequestParams.Field.Edit] != null;

            dataType = "application/pdf";
			string format = null;
			arr = GenerateReportScreen(ins, viewName, xpath, id, aName, originalURI, (ins.Cache[filterName] as FilterDef[]), OutputFormat.Html, ref format, xml, edit, (string)parameters[DbfRequestParams.Field._Format] );
			// Inline display is the default; only the final else branch replaces it with an
			// attachment header.
			additionalHeaders.Add("Content-Disposition", "inline; filename=\"output" + format + "\"");
			if (format == ".txt")
			{
				dataType = "text/plain";
			}
			else if (format == ".csv")
			{
				dataType = "text/plain";
			}
			else if (format == ".xml")
			{
				dataType = "text/xml";
			}
			else if (format == ".htm" || format == ".html")
			{
				dataType = "text/html";
			}
			else if (format == ".pdf")
			{
				dataType = "application/pdf";
			}
			else
			{
				additionalHeaders["Content-Disposition"] = "attachment; filename=\"output" + format + "\"";
				dataType = "text/plain";
			}
			if (dataType == "text/html")
			{
				string x = UTF8Encoding.Default.GetString(arr);               
			}
		}

        /// <summary>
        /// Runs one edit verb inside TryTransaction and always answers "OK". Failures are reported
        /// to the host and not returned.
        /// </summary>
        private string RunEditAction(WebPageInstance ins, string view, string focus, string verb,
												  DbfRequestParams parameters)
		{
			Exception e = null;
			try
			{
				e = (ZenriNex.Utility.TryTransaction((ZenriNex.Utility.txnCallback)( delegate()
				{
					WebPageInstance.ViewConfig config = GetView(ins, view);
					WebPath p = null;
					if (null != focus)
					{
						p = WebPath.ParseAbsPath(focus);
					}
					Schema.ComplexType ctype = null;
					// path keeps the focus item's predicates, while cpath has the last predicate
					// removed. A plain drop therefore pastes into the list, and above or below
					// positions itself relative to the item.
					string path = CreateXPathFromWebPath(ins, config.Name, WebPath.ParseAbsPath(focus), out ctype);
					CPathExpression cpath = CPathExpression.Compile(path);
					cpath.GetLastPathItem().ClearPredicates();
					List<string> paths = ins.CurrentMultiSelectionPaths;
					// Locks the session's multi-selection list for the whole verb, and the finally
					// releases it even when the verb throws.
					Monitor.Enter(paths);
					try
					{
						if (verb == "COPY")
						{
							// Normal single-item copy-to-clipboard.
							this.PerformEditCopy(ins, path, ctype, true);
						}
						else if (verb == "CUT")
						{
							// Normal single-item cut-to-clipboard.
							this.PerformEditCopy(ins, path, ctype, false);
						}
						else if (verb == "DROPHERE" || verb == "DROP")
						{
							PerformEditPaste(ins, config, p, cpath.ToString(), ctype, ObleRen.XmlDataView.DropPosition.Over, parameters);
						}
						else if (verb == "DROPABOVE")
						{
							PerformEditPaste(ins, config, p, path, ctype, ObleRen.XmlDataView.DropPosition.Top, parameters);
						}
						else if (verb == "DROPBELOW")
						{
							PerformEditPaste(ins, config, p, path, ctype, ObleRen.XmlDataView.DropPosition.Bottom, parameters);
						}
						else if (verb == "COPY_ALL")
						{
							// Copy all should work even if there is a current multi-selection: simply use the focus.
							this.PerformEditCopy(ins, path, ctype, true);
						}
						else if (verb == "CUT_ALL")
						{
							// Cut all should work even if there is a current multi-selection: simply use the focus.
							this.PerformEditCopy(ins, path, ctype, false);
						}
						else if (verb == "COPY_SEL")
						{
							this.PerformEditCopy(ins, ins.CurrentMultiSelectionPaths, ctype, true);
						}
						else if (verb == "CUT_SEL")
						{
							this.PerformEditCopy(ins, ins.CurrentMultiSelectionPaths, ctype, false);
						}
						else if (verb == "DELETE_SEL")
						{
							this.PerformDeleteSel(config, ins.CurrentMultiSelectionPaths, ctype);
						}
						else if (verb == "DELETE_ALL")
						{
							this.PerformDeleteAll(config, path, ctype);
						}
						else if (verb == "DELETE_THIS")
						{
							this.PerformDeleteThis(config, path, ctype);
						}
						else
							throw new ApplicationException("Unrecognized verb: "+verb);
					}
					catch (Exception)
					{
						throw;
					}
					finally
					{
						Monitor.Exit(paths);
					}
					return new ActionReturn();
				} )) as Exception);
			}
			catch (Exception ee)
			{
				e = ee;
			}
            if (e != null)
            {
                // ActionReturn is used as an Exception here. A successful ActionReturn is ignored,
                // while any other exception or an unsuccessful return is traced and reported.
                if (!(e is ActionReturn) || ((e as ActionReturn) != null && !(e as ActionReturn).Successful))
                { 
                    host.DebugTrace(verb, e.ToString());
                    host.ReportError(this, verb, "Error performing operation", e.Message, true, null);
                }
            }
			return "OK";
		}

		/// <summary>
		/// DeletingPath is set to the path plus "/", so "/A/B" becomes "/A/B/", while the delete
		/// runs, and it is cleared even if the delete throws.
		/// </summary>
		private void PerformDeleteAll(WebPageInstance.ViewConfig config, string path, Schema.ComplexType ctype)
		{
			IQuerySourceSession sess = null;
			sess = (IQuerySourceSession)this.host.Resolve(GetDefaultDatabase());
			QuerySource isess = sess.StartSession();
			Utility.ActionSender.DeletingPath = path+"/";
			try
			{
				host.RunDataSourceDelete(this, "Deleting all items", isess.DeleteAction, ctype.Name, path);
			}
			finally
			{
				Utility.ActionSender.DeletingPath = null;
			}
		}

		/// <summary>
		/// Deletes each selected path in order, updating DeletingPath for each one. An exception
		/// stops the remaining paths, and the focus type is used for all of them.
		/// </summary>
		private void PerformDeleteSel(WebPageInstance.ViewConfig config, List<string> paths, Schema.ComplexType ctype)
		{
			IQuerySourceSession sess = null;
			sess = (IQuerySourceSession)this.host.Resolve(GetDefaultDatabase());
			QuerySource isess = sess.StartSession();
			try
			{
				foreach (string path in paths)
				{
					Utility.ActionSender.DeletingPath = path+"/";
					host.RunDataSourceDelete(this, "Deleting all items", isess.DeleteAction, ctype.Name, path);
				}
			}
			finally
			{
				Utility.ActionSender.DeletingPath = null;
			}
		}

        /// <summary>
        /// Deletes the single focused item, with the same DeletingPath set-and-clear pattern.
        /// </summary>
        private void PerformDeleteThis(WebPageInstance.ViewConfig config, string path, Schema.ComplexType ctype)
		{
			IQuerySourceSession sess = null;
			sess = (IQuerySourceSession)this.host.Resolve(GetDefaultDatabase());
			QuerySource isess = sess.StartSession();
			Utility.ActionSender.DeletingPath = path+"/";
			try
			{
				host.RunDataSourceDelete(this, "Deleting this item", isess.DeleteAction, ctype.Name, path);
			}
			finally
			{
				Utility.ActionSender.DeletingPath = null;
			}
		}

		/// <summary>
		/// Clearing first means each copy or cut replaces the whole clipboard; when isCopy is
		/// false, the entries are marked as a cut.
		/// </summary>
		internal void PerformEditCopy(WebPageInstance sess, string path, Schema.ComplexType ctype, bool isCopy)
		{
			sess.Clipboard.Clear();
			sess.Clipboard.IsCopy = isCopy;
			this.PerformEditCopyAdd(sess, path, ctype);
		}

		/// <summary>
		/// Same as the single-path form for every selected path; an empty list leaves an empty
		/// clipboard in the chosen mode.
		/// </summary>
		internal void PerformEditCopy(WebPageInstance sess, List<string> paths, Schema.ComplexType ctype, bool isCopy)
		{
			sess.Clipboard.Clear();
			sess.Clipboard.IsCopy = isCopy;
			foreach (string path in paths)
			{
				this.PerformEditCopyAdd(sess, path, ctype);
			}
		}

		/// <summary>
		/// Records only the path, type name, database name and schema URI; no data is read when the
		/// entry is made.
		/// </summary>
		private void PerformEditCopyAdd(WebPageInstance sess, string path, Schema.ComplexType ctype)
		{
			ClipboardNodeSource entry = new ClipboardNodeSource();
			entry.Path = path;
			entry.TypeName = ctype.Name;
			entry.DataSource = GetDefaultDatabase();
			entry.SchemaUri = ctype.OwnerSchema.Uri;
			sess.Clipboard.Add(entry);
		}
	}
}
