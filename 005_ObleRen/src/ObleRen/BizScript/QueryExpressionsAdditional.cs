/*
 * Script-callable functions that let the query expression engine expand templates, send email and
 * chat messages, compute record checksums, run reports, save temp files and call OAuth-protected
 * web services. Each function that uses its first argument casts it to QueryExpressions to reach
 * the Host, which resolves the default database session, temp files, tracing and transactions. The
 * email calls form a chain: EMailUser wraps one recipient, EMailUsers wraps the list and the
 * attachment into sequences, EMailUsersEx adds a null sender override, and EMailUsersFromEx does
 * the work. CreateChecksum hashes the value string that InternalCreateChecksum builds and appends
 * the field list, so the result can later be passed back as existingSig. str_Expand and Eval share
 * MainScriptCache, and WebServiceAuth uses the "__InWSA" global variable as a re-entry guard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Security.Principal;
using System.Web.Mail;
using System.Text;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using GenParser.ExpressionEngine;
using static ObleRen.BizScript.LoadStatement;
using ZenriNex;
using GenParser;

namespace ObleRen.BizScript
{
    public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
    {
        public partial class Functions
        {

            /// <summary>
            /// Expands a report template against a data node and returns the text. The compiled
            /// block is cached under cacheKeyName, not under the template text. A later call with
            /// the same key reuses the first compiled block even if its template differs.
            /// </summary>
            public static String str_Expand(Object application, String template, IDataSourceNode data, String cacheKeyName)
            {
                cacheKeyName = Utility.RemoveDoubleQuotes(cacheKeyName);
                template = Utility.RemoveDoubleQuotes(template);
                // The check runs after quote removal, so only a key that is still null at that
                // point reaches the throw.
                if (cacheKeyName == null)
                {
                    throw new ApplicationException("Please specify a cache key name, which can be any short name you wish that will be used to cache the compilation of the template for performance.");
                }
                HtmlReportsEngine p = new HtmlReportsEngine();
                QueryExpressions myapp = (QueryExpressions)application;
                p.Host = myapp.Host;
                p.Input = data;
                // Gives the template its context path, compiled from the node's own path. This
                // cast requires data to also be an IDataSource.
                p.ContextPath = ((IDataSource)data).Path == null ? null : CPathExpression.Compile(((IDataSource)data).Path);
                p.Version3 = true;
                p.Constants = new Hashtable();
                String s = "";
                HtmlReportsEngine.Block block = null;
                try
                {
                    // Quick lock - ideally should use a reader lock
                    lock (MainScriptCache.Cache)
                    {
                        // A failed lookup leaves block null, so the template is compiled again
                        // below instead of failing the call.
                        try
                        {
                            block = MainScriptCache.Cache[cacheKeyName] as HtmlReportsEngine.Block;
                        }
                        catch
                        {
                        }
                    }
                    // The template is compiled only on a cache miss. Every later call with this
                    // key only runs ProcessText.
                    if (block == null)
                    {
                        block = p.Compile(template, data, ReportFileDef.ReportType.HTML,null);
                        lock (myapp.Cache)
                        {
                            MainScriptCache.Cache[cacheKeyName] = block;
                        }
                    }
                    s = p.ProcessText(block, data, ReportFileDef.ReportType.HTML,null);
                }
                catch (Exception e)
                {
                    s = "ERR:" + e.Message;
                }
                return s;
            }
            /// <summary>
            /// Emails the list of given users
            /// </summary>
            /// <param name="emailList"></param>
            /// <param name="subject"></param>
            /// <param name="htmlBody"></param>
            /// <param name="attachments"></param>
            public static void EMailUsersEx(Object application,IDataSourceSequence emailList, String subject, String htmlBody, IDataSourceSequence attachments)
            {
                   // Delegates with a null fromOverride, so the sender address comes from the
                   // StandingData configuration.
                   EMailUsersFromEx(application,emailList, subject, htmlBody, attachments, null);
            }


            /// <summary>
            /// Sends one HTML or text email to every valid recipient in emailList, with the
            /// attachments. Recipients with malformed addresses are first dropped from a copy of
            /// the list, and those with a ChatAddress are sent the subject as a chat message. The
            /// SMTP settings and sender come from the first /StandingData record unless the
            /// sender's config file overrides them. Temp folders written for attachments are
            /// deleted after sending, whether or not the send succeeds.
            /// </summary>
            public static void EMailUsersFromEx(Object application, IDataSourceSequence emailList, String subject, String htmlBody, IDataSourceSequence attachments, String fromOverride)
            {

                QueryExpressions myapp = (QueryExpressions)application;

                // A null or empty list returns before any configuration is read, so nothing is
                // validated or sent.
                if (emailList == null || emailList.Count == 0)
                    return;

                // The loop removes entries from this copy rather than from emailList, so the
                // sequence being enumerated is not changed during the foreach.
                XmlSequence seq = new XmlSequence(emailList);
                foreach (object o in emailList)
                {
                    if (o is IDataSourceNode)
                    {
                        IDataSourceNode node = o as IDataSourceNode;
                        String email = (String)node.GetChildData("EMail");
                        if (email != null)
                        {
                            // Only a loose check: an address missing either '@' or '.' is dropped.
                            // Nodes without an EMail value, and plain string entries, stay in the
                            // list.
                            if (!email.Contains("@") || !email.Contains("."))
                            {
                                seq.Remove(o);
                                if (node.GetChildData("ChatAddress") != null)
                                {
                                    WebViewServer.ChatInterface ir = new WebViewServer.ChatInterface();
                                    ir.Host = myapp.Host;
                                    Workspace w = myapp.Host as Workspace;
                                    WebViewServer.WebViewServer ws = (WebViewServer.WebViewServer)myapp.Host.Resolve("WebServer");
                                    // The chat message carries only the subject. ChatChannel and
                                    // ChatName must be present whenever ChatAddress is, or the
                                    // ToString calls throw.
                                    ir.SendMessage(myapp.Host, null, node.GetChildData("ChatChannel").ToString(), subject, null, node.GetChildData("ChatName").ToString(), node.GetChildData("ChatAddress").ToString(),ws);
                                }
                            }
                        }
                    }
                }
                emailList = seq;
                
                // Stops here when every recipient was dropped by the address check.
                if (emailList.Count == 0)
                    return;

                SMTP.SmtpDirect sender = new SMTP.SmtpDirect(); 
                // Lets the host's config file set the SMTP details. When it does, ConfigOverride
                // is true and the StandingData settings below are not applied.
                sender.CheckConfigFile(myapp.Host);


                QueryExpressions p = (QueryExpressions)application;
                IQuerySourceSession sess = p.Host.Resolve(((Workspace)p.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;

                subject = Utility.RemoveDoubleQuotes(subject);
                htmlBody = Utility.RemoveDoubleQuotes(htmlBody);


                string from = null;

                // Reads the first /StandingData node, which holds the mail server, login, password
                // and From address.
                IDataSourceNode config = p.Host.RunSnapshotQuery(sess.StartSession(), CPathExpression.Compile("/StandingData"), (QuerySource.QueryRequestDetails)null) as IDataSourceNode;

                if (config == null)
                {
                    if (!sender.ConfigOverride)
                    throw new ExpressionRuntimeException("No configuration record exists. Please create a configuration record with the web server filled in.");
                }
                else if (!sender.ConfigOverride)
                {
                    String server = (String)config.GetChildData("EMailServer");
                    String login = (String)config.GetChildData("EMailLogin");
                    String password = (String)config.GetChildData("EMailPassword");
                    from = (String)config.GetChildData("FromEMail");

                    if (from == null || from.Trim() == "")
                    {
                        throw new ApplicationException("The From EMail address is not set up in the Configuration/Settings tab. Please set that first.");
                    }

                    if (server == null || server.Trim() == "")
                    {
                        throw new ApplicationException("The SMTP Server is not set up in the Configuration/Settings tab. Please set that first.");
                    }

                    sender.SmtpServer = server;
                    if (!String.IsNullOrEmpty(login))
                        sender.Login = login;
                    if (!String.IsNullOrEmpty(password))
                        sender.Password = password;

                    // A server value of "-" is accepted as configured but returns without sending
                    // anything. Any chat messages above have already gone out.
                    if (server == "-")
                        return;

                }
                if (fromOverride != null)
                {
                    // The override is stored with a leading '*'. With ConfigOverride and no
                    // override, from stays null.
                    from = "*" + fromOverride;
                }

                MailMessage msg = new MailMessage();

                msg.BodyFormat = MailFormat.Html;

                // A body starting with '^' is sent as plain text with the marker removed. For
                // example "^Hello" becomes a text body "Hello". Any other body is sent as HTML.
                if (htmlBody != null && htmlBody.Length > 0 && htmlBody[0] == '^')
                {
                    msg.BodyFormat = MailFormat.Text;
                    htmlBody = htmlBody.Substring(1);
                }
                msg.Subject = subject;
                msg.Body = htmlBody;

                String toDebug = "";

                if (emailList != null)
                {
                    foreach (object o in emailList)
                    {
                        Object k=o;
                        // String entries are used as the To text exactly as given, with no name
                        // added.
                        if (o is String)
                        {
                            toDebug += o + ";";
                        }
                        else
                        {
                            if (k is CPathExpression)
                            {
                                // A path entry is resolved to its node first, so it takes the same
                                // node handling below.
                                k = myapp.Host.RunSnapshotQueryNode(sess.StartSession(), (CPathExpression)k, null);
                            }

                            if (k is IDataSourceNode)
                            {
                                IDataSourceNode node = (IDataSourceNode)k;
                                // A recipient is skipped only when NoNotifications holds a Boolean
                                // true. A missing or non-Boolean value still lets the mail go out.
                                if (node.GetChildData("NoNotifications")==null || !(node.GetChildData("NoNotifications") is Boolean) || (Boolean)node.GetChildData("NoNotifications") == false)
                                {
                                    if (node.GetChildData("EMail") != null)
                                    {
                                        String name = (String)node.GetChildData("FullName");
                                        if (name == null)
                                        {
                                            // Falls back to first and last name. FirstName "A" and
                                            // LastName "B" give the display name "A B", so the
                                            // entry becomes "A B" in quotes followed by the
                                            // address in angle brackets.
                                            name = (String)node.GetChildData("FirstName") + " " + (String)node.GetChildData("LastName");
                                        }
                                        String thing = String.Format("\"{0}\" <{1}>", name, node.GetChildData("EMail").ToString());
                                        toDebug = toDebug + thing + ";";
                                    }
                                }
                            }
                        }

                    }
                }
                // Entries are joined with ';' and the trailing separators trimmed. When no entry
                // survives, the empty To line ends the call without sending.
                msg.To = toDebug.Trim(new char[] { ';' });
                if (msg.To.Length == 0)
                {
                    return;
                }

                msg.From = from;
                msg.Headers.Add("Date", DateTime.UtcNow.ToString("r"));
                msg.Subject = subject;
                msg.Body = htmlBody;
                String dirName = null;
                String mineDir = null;
                String tempFileName = null;
                List<string> directoriesToRemove = new List<string>();
                if (attachments != null)
                {
                    // The attachments sequence may contain null entries, which are skipped here.
                    // EMailUsers adds its attachment even when it is null.
                    foreach (FileData fd in attachments)
                    {
                        if (fd != null)
                        {
                            try
                            {
                                // Each attachment gets its own temp folder with a GUID subfolder,
                                // so attachments with the same file name never overwrite each
                                // other.
                                dirName = myapp.Host.GetTempFileName();
                                Directory.CreateDirectory(dirName);
                                mineDir = dirName;
                                dirName = Path.Combine(dirName, System.Guid.NewGuid().ToString());
                                Directory.CreateDirectory(dirName);
                                tempFileName = dirName;
                                String attachmentDir = Path.GetFullPath(dirName);
                                if (!attachmentDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                {
                                    attachmentDir += Path.DirectorySeparatorChar;
                                }
                                // Only the file-name part of fd.FileName is kept. The resolved
                                // path must stay inside the GUID folder and must not be the folder
                                // itself, so a null or empty name is rejected.
                                dirName = Path.GetFullPath(Path.Combine(attachmentDir, Path.GetFileName(fd.FileName ?? "")));
                                if (!dirName.StartsWith(attachmentDir, StringComparison.OrdinalIgnoreCase) || dirName.Length == attachmentDir.Length)
                                {
                                    throw new ApplicationException("Invalid attachment file name: " + fd.FileName);
                                }
                                // Attachments are written to disk because MailAttachment takes a
                                // file path.
                                File.WriteAllBytes(dirName, fd.Bytes);
                                MailAttachment ma = new MailAttachment(dirName);
                                msg.Attachments.Add(ma);

                                directoriesToRemove.Add(mineDir);
                            }
                            catch (Exception ex)
                            {
                                myapp.Host.DebugTrace("EmailUsersEx", "A problem emailing the attachment: " + ex.ToString());
                            }
                        }
                    }
                }
                try
                {
                    // A false result from Send becomes an exception carrying the server's last
                    // response.
                    if (!sender.Send(myapp.Host, msg))
                    {
                        throw new ApplicationException("Unable to send email: " + sender.LastResponse);
                    }
                }
                finally
                {
                    // Runs even when sending throws, removing each attachment's temp folder with
                    // its contents.
                    foreach (string s in directoriesToRemove)
                    {
                        Directory.Delete(s, true);
                    }
                }
            }

            /// <summary>
            /// Emails one or many users
            /// </summary>
            /// <param name="ouser"></param>
            /// <param name="subject"></param>
            /// <param name="body"></param>
            /// <param name="attachment"></param>
            public static IDataSourceSequence EMailUser(Object application,Object ouser, String subject, String body, FileData attachment)
            {
                if (ouser == null)
                {
                    throw new ApplicationException("The user parameter is not set");
                }
                IDataSourceNode user = null;
                Object userData = null;
                if (ouser is String)
                {
                    String email = ouser.ToString();
                    email = Utility.RemoveDoubleQuotes(email);
                    XmlInfoSet set = new XmlInfoSet();
                    set["EMail"] = email;
                    set["FullName"] = email;

                    user = set;
                    userData = email;
                }
                else
                {
                    user = ouser as IDataSourceNode;
                    XmlSequence s = new XmlSequence();
                    // These casts require a non-string user to implement IProvidesSchema.
                    s.Schema = ((IProvidesSchema)user).Schema;
                    s.SchemaElementName = ((IProvidesSchema)user).SchemaElementName;
                    s.Add(user);
                    userData = s;
                }
                // The return value is that of EMailUsers, which is always null.
                return EMailUsers(application,userData, subject, body, attachment);
            }

            public static String GetDotNetVersion(Object application)
            {
                // Returns only the major and minor parts of the runtime version. For example
                // 4.0.30319.42000 gives "4.0".
                return Environment.Version.ToString(2);
            }
            public static String GetAppVersion(Object application)
            {
                QueryExpressions myapp = (QueryExpressions)application;
                Workspace a = (Workspace)myapp.Host;
                return a.VersionInfo.AppVersion;
            }

            public static String GetSchemaVersion(Object application)
            {
                QueryExpressions myapp = (QueryExpressions)application;

                // Opens the default database's session to read its result schema. The second out
                // value is not used.
                IQuerySourceSession sess = (IQuerySourceSession)myapp.Host.Resolve(((Workspace)myapp.Host).ProjConfig.DefaultDatabase);
                Schema schema;
                String dummy;
                sess.GetQueryResultSchema(out schema, out dummy);

                return schema.Version;
            }

            /// <summary>
            /// Returns a signature of the form hash^list. The hash is the Base64 MD5 of the
            /// concatenated field values, and the list names each hashed field followed by '|'. Two
            /// fields give something like "HASH^Order___Qty|Order___Price|". Passing this string
            /// back as existingSig limits a later checksum to the same fields.
            /// </summary>
            public static String CreateChecksum(Object application, CPathExpression path, IDataSourceNode node, String existingSig, String excludeFields)
            {
                ArrayList newFields = new ArrayList();
                String str = InternalCreateChecksum(application, path, node, existingSig, newFields, excludeFields);
                using (System.Security.Cryptography.MD5CryptoServiceProvider md5Hasher = new System.Security.Cryptography.MD5CryptoServiceProvider())
                {
                    // The hash is taken over the string's bytes in the system default encoding, so
                    // the same values hash the same only under the same default code page.
                    byte[] hashed = md5Hasher.ComputeHash(Encoding.Default.GetBytes(str));
                    string b64 = Convert.ToBase64String(hashed);
                    // '^' separates the hash from the field list, so it must not occur in the hash
                    // part.
                    str = b64.Replace("^", "");
                }

                str += "^";

                foreach (String s in newFields)
                {
                    str += s + "|";
                }
                return str;
            }

            /// <summary>
            /// Builds the value string for one node and, through recursion, its single-occurrence
            /// child elements. It also appends a Parent___Field entry to newFields for each field
            /// it hashes. When a path is given, the node is loaded fresh from the default database
            /// with file data downloaded, and any node argument is replaced.
            /// </summary>
            public static String InternalCreateChecksum(Object application, CPathExpression path, IDataSourceNode node, String existingSig, ArrayList newFields, String excludeFields)
            {
                QueryExpressions myapp = (QueryExpressions)application;
                QuerySource.QueryRequestDetails qd = new QuerySource.QueryRequestDetails();
                qd.DownloadFileData = true;


                IQuerySourceSession sess = (IQuerySourceSession)myapp.Host.Resolve(((Workspace)myapp.Host).ProjConfig.DefaultDatabase);
                if (path != null)
                {
                    node = myapp.Host.RunSnapshotQuery(sess.StartSession(), path, qd) as IDataSourceNode;
                }

                // A missing node adds nothing to the parent's value string.
                if (node == null)
                    return "";

                ArrayList finalList = new ArrayList();

                String[] existings = null;
                if (existingSig != null)
                {
                    // existingSig must contain '^', as CreateChecksum output does, or index 1
                    // throws. The trailing '|' yields one empty entry, which matches no field.
                    existings = existingSig.Split(new char[] { '^' })[1].Split(new char[] { '|' });
                }
                Hashtable existingS = new Hashtable();
                if (existings != null)
                {
                    foreach (String existing in existings)
                        existingS[existing] = existing;
                }
                if (excludeFields == null)
                {
                    excludeFields = "";
                }
                Hashtable exFields = new Hashtable();
                // Names are split on ',' without trimming, so "A, B" excludes "A" and " B". A name
                // repeated in the list makes Hashtable.Add throw.
                foreach (String s in excludeFields.Split(new char[] { ',' }))
                {
                    if (s != null)
                    {
                        exFields.Add(s, s);
                    }
                }


                // First pass: picks fields that have a value or are primitive and are not
                // excluded. With an existing signature, a field is also kept only if its key is in
                // the signature's list, so fields added to the schema later do not alter the
                // checksum.
                foreach (Schema.ElementField field in ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName).Fields.Values)
                {
                    Object val = node.GetChildData(field.Name);
                    if (val != null || field.IsTypePrimitive)
                    {
                        if (!exFields.Contains(field.Name))
                        {
                            String pathName = field.Parent.Name + "___" + field.Name;

                            if (existingSig == null || (existingSig != null && existingS.Contains(pathName)))
                                finalList.Add(field.Name);
                        }
                    }
                  
                }

                // Sorting by name makes the concatenation order independent of the schema's field
                // dictionary order.
                finalList.Sort();
                StringBuilder strBuild = new StringBuilder();
                foreach (string childName in finalList)
                {
                    Schema.ElementField field = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName).FindField(childName);
                    // Second pass: fields that change on every save or are assigned by the system
                    // are left out of the hash. These are system, signature and audit fields,
                    // fields defaulting to the current time, ID, underscore names and auto-created
                    // codes.
                    if (field.SystemField)
                        continue;

                    if (field.DigitalSignatureField)
                        continue;

                    if (field.Name.StartsWith("_Modified") || field.Name.StartsWith("_Created"))
                        continue;

                    if (field.DefaultValue == "=DateTime.Now")
                        continue;

                    if (field.Name == "ID")
                        continue;

                    if (field.Name.StartsWith("_"))
                        continue;

                    if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.AutoCreateCode)
                        continue;

                    Object val = node.GetChildData(childName);
                    if (field.IsTypePrimitive || val != null)
                    {
                       
                        if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.File)
                        {
                            // File fields add the Base64 MD5 of their content rather than the
                            // bytes.
                            FileData fd = node.GetChildData(childName) as FileData;
                            if (fd != null)
                            {
                                try
                                {
                                    using (System.Security.Cryptography.MD5 md5Hasher = System.Security.Cryptography.MD5.Create())
                                    {
                                        using (Stream x = fd.FileStream)
                                        {
                                            byte[] hashed = md5Hasher.ComputeHash(x);
                                            string b64 = Convert.ToBase64String(hashed);
                                            strBuild.Append(b64);
                                        }
                                    }
                                }
                                finally
                                {
                                    fd.FileStream.Close();
                                }
                            }
                        }
                        else
                        {
                            // A simple-typed field adds its value's text directly, with no
                            // separator between fields.
                            if (String.IsNullOrEmpty(field.ComplexType))
                            {
                                Object v = node.GetChildData(childName);
                                if (v != null)
                                  strBuild.Append(v.ToString());
                            }
                            else
                            {
                                // A single child element is hashed by recursion. With a path, the
                                // child path is extended by the field name so the child is
                                // re-queried. Repeating child elements add no value text, but
                                // their field name is still recorded below.
                                if (field.MaxOccurs == 1)
                                {
                                    CPathExpression childPath = null;
                                    if (path != null)
                                    {
                                        childPath = path.Clone();
                                        childPath.AddPath(childName);
                                    }
                                    strBuild.Append(InternalCreateChecksum(application, childPath, node.GetChildData(field.Name) as IDataSourceNode, existingSig, newFields, excludeFields));
                                }
                            }
                        }
                        // Recorded after any recursion, so a child's own entries come before its
                        // parent field's entry.
                        newFields.Add(((IProvidesSchema)node).SchemaElementName + "___" + childName);

                    }
                }
                return strBuild.ToString();
            }

            /// <summary>
            /// Wraps the attachment and any non-sequence recipient into sequences and sends through
            /// EMailUsersEx. A string recipient has its double quotes removed first. Always returns
            /// null.
            /// </summary>
            public static IDataSourceSequence EMailUsers(Object application,Object userList, String subject, String body, FileData attachment)
            {
                subject = Utility.RemoveDoubleQuotes(subject);
                body = Utility.RemoveDoubleQuotes(body);
                XmlSequence seq  = new XmlSequence();
                // The attachment is added even when null, and EMailUsersFromEx skips null entries.
                seq.Add(attachment);
                if (!(userList is IDataSourceSequence))
                {
                    if (userList is String)
                    {
                        String email = userList.ToString();
                        email = Utility.RemoveDoubleQuotes(email);
                        userList = email;
                    }
                    XmlSequence s = new XmlSequence();
                    s.Add(userList);
                    userList = s;
                }
                QueryExpressions.Functions.EMailUsersEx(application,userList as IDataSourceSequence, subject, body, seq);
                return null;
            }

            /// <summary>
            /// Runs a script as given path. This should be used very carefully!
            /// </summary>
            /// <param name="script"></param>
            /// <param name="input"></param>
            /// <param name="path"></param>
            /// <returns></returns>
            public static Object Eval(Object application,String script, IDataSourceNode input, CPathExpression path)
            {
                QueryExpressions myapp = (QueryExpressions)application;
                QueryExpressions.ProgramState state = new QueryExpressions.ProgramState();
                QueryExpressions p=new QueryExpressions();
                p.Host = myapp.Host;
                String rt = "";
                Object mainScriptCache = MainScriptCache;
                // The shared cache is passed by reference so the call can replace it. The result
                // is read from the instance ExecuteScript returns.
                p = p.ExecuteScript(p.Host, Utility.RemoveQuotes(script), input, path == null ? null : path.ToString(), new String[0], ref rt, ref state, new Object[] { }, "", ref mainScriptCache);
                return p.ReturnValue;
            }

          
            public static String file_Load(Object application, String file)
            {
                throw new ApplicationException("Not supported on this platform");
            }

            /// <summary>
            /// Writes the data to a new host temp file and returns its path, leaving deletion to
            /// the caller. FileData is written as raw bytes, and any other value as its text with
            /// double quotes removed.
            /// </summary>
            public static String file_SaveToFile(Object application, Object data)
            {
                QueryExpressions myapp = (QueryExpressions)application;
                if (data is FileData)
                {
                    String f2 = myapp.Host.GetTempFileName();
                    File.WriteAllBytes(f2, ((FileData)data).Bytes);
                    return f2;
                }
                else
                {
                    String f2 = myapp.Host.GetTempFileName();
                    String text = data.ToString();
                    text = Utility.RemoveDoubleQuotes(text);
                    File.WriteAllText(f2, text);
                    return f2;
                }
            }

            public static bool RunningAsSystem(Object application)
            {
                // Reports true when permissioning is switched off.
                return !Utility.ActionSender.PermissioningEnabled;
            }

            public static FileData RunReport(Object application, CPathExpression path, String id)
            {
                // Runs the report with no input and forceXml off, through RunReportEx.
                return QueryExpressions.Functions.RunReportEx(application, path, id, null, false);
            }

            public static FileData RunReportPdf(Object application, CPathExpression path, String id, IDataSourceNode input, String filename)
            {
                id = Utility.RemoveDoubleQuotes(id);
                QueryExpressions myapp = (QueryExpressions)application;

                String ext;
                XmlSequence inp = new XmlSequence();
                if (input != null)
                {
                    inp.Add(input);
                }
                // Passes false as the last RunReport argument, where RunReportEx passes true, and
                // labels the result as PDF. A null path throws here.
                byte[] b = ImportExportManager.RunReport(myapp.Host, id, null, path.ToString(), input == null ? null : inp, null, false, out ext, false);
                return new FileData() { Bytes = b, FileName = Utility.RemoveDoubleQuotes(filename), ContentType = "application/pdf" };
            }



            public static FileData RunReportAsFormat(Object application, CPathExpression path, String id, IDataSourceNode input, String filename,String format)
            {
                id = Utility.RemoveDoubleQuotes(id);
                QueryExpressions myapp = (QueryExpressions)application;

                String ext;
                format = Utility.RemoveDoubleQuotes(format);
                XmlSequence inp = new XmlSequence();
                if (input != null)
                {
                    inp.Add(input);
                }
                // Format names are compared case-sensitively. "HTML" and "XLSX" keep toHtml true,
                // and "PDF" sets it false. Any other value, such as "pdf", keeps toHtml true with
                // the PDF content type.
                bool toHtml = true;
                String contentType = "application/pdf";
                if (format == "HTML")
                {
                    toHtml = true;
                    contentType = "text/html";
                }
                if (format == "XLSX")
                {
                    toHtml = true;
                    contentType = "application/excel";
                }

                if (format == "PDF")
                {
                    toHtml = false;
                    contentType = "application/pdf";
                }
    
                byte[] b = ImportExportManager.RunReport(myapp.Host, id, null, path.ToString(), input == null ? null : inp, null, false, out ext, toHtml);
                return new FileData() { Bytes = b, FileName = Utility.RemoveDoubleQuotes(filename), ContentType = contentType };
            }

            public static FileData RunReportEx(Object application, CPathExpression path, String id, IDataSourceNode input, bool forceXml)
            {
                id = Utility.RemoveDoubleQuotes(id);
                QueryExpressions myapp = (QueryExpressions)application;

                String ext;
                XmlSequence inp = new XmlSequence();
                if (input != null)
                {
                    inp.Add(input);
                }
                byte[] b = ImportExportManager.RunReport(myapp.Host, id, null, path.ToString(), input == null ? null : inp, null, forceXml, out ext, true);
                // The file name is "temp" plus the extension RunReport reports, so callers get a
                // name with the right extension only.
                return new FileData() { Bytes = b, FileName = "temp" + ext };
            }
            
            public static FileData RunReportWithInput(Object application, CPathExpression path, String id,IDataSourceNode input)
            {
                id = Utility.RemoveDoubleQuotes(id);
                QueryExpressions myapp = (QueryExpressions)application;

                String ext;
                XmlSequence inp = new XmlSequence();
                if (input != null)
                {
                    inp.Add(input);
                }
                // Unlike RunReportEx, the input sequence is passed even when empty, so a null
                // input yields an empty sequence rather than null.
                byte[] b = ImportExportManager.RunReport(myapp.Host, id, null, path.ToString(), inp, null, false, out ext, true);
                return new FileData() { Bytes = b, FileName = "temp" + ext };
            }

            /// <summary>
            /// Looks up the first item whose field equals val. A single node is wrapped in a
            /// one-item sequence with its schema, so nodes and sequences are searched the same way.
            /// A null seq returns null.
            /// </summary>
            public static IDataSource Find(Object application, IDataSource seq, String field, Object val)
            {
                if (val is String)
                {
                    val = Utility.RemoveDoubleQuotes((String)val);
                }
                field = Utility.RemoveDoubleQuotes(field);
                if (seq == null)
                    return null;

                if (seq is IDataSourceNode)
                {
                    XmlSequence seq2 = new XmlSequence();
                    seq2.Schema = ((IProvidesSchema)seq).Schema;
                    seq2.SchemaElementName = ((IProvidesSchema)seq).SchemaElementName;
                    seq2.Add(seq);

                    seq = seq2;
                }
                IDataSource res =((IDataSourceSequence)seq).Find(field, val);
                
                if (res == null)
                {
                    return null;
                }
                else
                {
                    return res;
                }
            }

            public static bool Contains(Object application, String text, String substring)
            {
                QueryExpressions myapp = (QueryExpressions)application;
                // Writes a deprecation trace on every call. A null text throws.
                myapp.Host.DebugTrace("DbfScript", "Using the deprecated function Contains. Please use str:Contains instead");
                substring = Utility.RemoveDoubleQuotes(substring);
                return text.Contains(substring);
            }

            /// <summary>
            /// Runs the requested action as an OAuth-authorised web service call for the logged-in
            /// user. If the user has no access token for the service, it reports the provider's
            /// authorisation URL and stops the current block instead. Otherwise it runs the action
            /// transaction named by the request's actionid, focus and actioncontext parameters.
            /// </summary>
            public static void WebServiceAuth(object application, string service, IDataSourceNode input)
            {
                QueryExpressions myapp = application as QueryExpressions;


                if (GetGlobalVar(application, "__InWSA") != null)
                {
                    // Recursive. The called transaction may also trigger the same web method
                    return;
                }

                // Set before any work, so a transaction that calls this function again returns at
                // once.
                SetGlobalVar(application, "__InWSA", true);
                service = Utility.RemoveDoubleQuotes(service);
                // Service settings come from StandingData/WebServices, matched on Name.
                IDataSourceNode wsServiceNode = LoadStatement.LoadCommand.LoadRow(myapp.Host, "/StandingData/WebServices[Name=\"" + service+"\"]");
                if (wsServiceNode == null)
                {
                    throw new ApplicationException("No Web Service has been set up for '" + service + "'. Please contact your system administrator to set this up first.");
                }

                IDataSourceNode uNode = GetUser(application);
                if (uNode == null)
                {
                    throw new ApplicationException("Web service interfaces are only available for logged-in users");
                }
                IDataSourceNode auth = LoadStatement.LoadCommand.LoadRow(myapp.Host, uNode.Path+"/AuthorizedServices[Service=\"" + service+"\"]");

                if (auth == null || auth.GetChildData("AccessToken")==null)
                {
                    String redUrl = URLSafe(application, GetWebServerName(application).Trim(new char[] { '/' }) + "/oauth.aspx");


                    // This is hard coded. Obviously.
                    redUrl = redUrl.Replace("BUILDHOST.EXAMPLE", "localhost");
                    redUrl = redUrl.Replace("buildhost.example", "localhost");

                    String scope = URLSafe(application, wsServiceNode.GetChildData("Scope").ToString());

                    String from = (String)GetRequestParameter(application, "from");
                    if (from == null)
                    {
                        from = "dataview.aspx";
                    }
                    // The OAuth state packs the user ID, service, return page and action ID,
                    // joined by %7C, which is '|' URL-encoded. The callback needs these to resume
                    // the action.
                    String state = uNode.GetChildData("ID").ToString() + "%7C" + service.ToString() + "%7C" +URLSafe(application,from) +"%7C"+(String)GetRequestParameter(application, "actionid");
                  

                    String url= wsServiceNode.GetChildData("OAuthURL").ToString().Trim(new char[] { '/' }) + "/auth?client_id=" + wsServiceNode.GetChildData("ClientCode").ToString() + "&redirect_uri="+redUrl+"&scope=" + scope + "&response_type=code&state=" + state+"&access_type=offline&approval_prompt=force";
                    // The URL is handed to the host as an error report whose detail starts with
                    // "URL!".
                    myapp.Host.ReportError(url, "Message", null, "URL!"+url, false, null);

                    // Cancel
                    foreach (QueryExpressions.ProgramState.ProgramBlock blk in myapp.CurrentProgramState.CallStack)
                    {
                        // Only the innermost block on the call stack gets SkipStatements, because
                        // the loop breaks after the first one.
                        blk.SkipStatements = true;
                        break;
                    }
                    SetGlobalVar(application, "__InWSA", null);
                    return;

                }
                else
                {

                    // The request must carry actionid, focus and actioncontext, or these ToString
                    // calls throw.
                    ActionReturn ar = myapp.Host.RunDbfTransaction(GetRequestParameter(application, "actionid").ToString(), input, new String[] { }, GetRequestParameter(application, "focus").ToString(),null, GetRequestParameter(application, "actioncontext").ToString(), true);
                    SetGlobalVar(application, "__InWSA", null);
                    // The unsuccessful ActionReturn is thrown as the exception. The guard has
                    // already been cleared.
                    if (!ar.Successful)
                        throw ar;
                }
            }

            /// <summary>
            /// Performs an authenticated GET for the logged-in user and returns the body text. A
            /// token past its expiration is refreshed before the request is sent.
            /// </summary>
            public static String WebServiceGet(object application, string service, string url)
            {
                QueryExpressions myapp = (QueryExpressions)application;
                url = Utility.RemoveDoubleQuotes(url);
                service = Utility.RemoveDoubleQuotes(service);
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

                req.Timeout = 30000; // 30 seconds.
                System.Net.Cache.RequestCachePolicy rqp = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
                req.CachePolicy = rqp;

                // Shares the program state's cookie container, so cookies persist between calls
                // made by the same program.
                req.CookieContainer = myapp.CurrentProgramState.Cookies;
                // Redirects are not followed.
                req.AllowAutoRedirect = false;

                IDataSourceNode uNode = GetUser(application);
                if (uNode == null)
                {
                    throw new ApplicationException("Web service interfaces are only available for logged-in users");
                }
                IDataSourceNode auth = LoadStatement.LoadCommand.LoadRow(myapp.Host, uNode.Path + "/AuthorizedServices[Service=\"" + service + "\"]");
                if (auth == null)
                {
                    throw new ApplicationException("You haven't been authenticated with this service provider.");
                }
                // Expiration must hold a DateTime, or the cast throws.
                if ((DateTime)auth.GetChildData("Expiration") < DateTime.Now)
                {
                    // Refresh it..
                    SecManager.ProcessOAuth2Refresh(myapp.Host,auth);
                }
                String accessToken = auth.GetChildData("AccessToken").ToString();

                req.Headers.Add(System.Net.HttpRequestHeader.Authorization, "OAuth " + accessToken);


                // Errors raised while sending the request propagate unwrapped. Only failures while
                // reading the body are wrapped below.
                System.Net.WebResponse result = (System.Net.WebResponse)req.GetResponse();
                System.IO.StreamReader reader = null;
                string content = null;
                try
                {

                    string encoding = ((System.Net.HttpWebResponse)result).CharacterSet;
                    // Decodes with the response's declared character set, falling back to the
                    // system default when none is declared.
                    reader = new System.IO.StreamReader(result.GetResponseStream(), string.IsNullOrEmpty(encoding) ? Encoding.Default : Encoding.GetEncoding(encoding));
                    content = reader.ReadToEnd();
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("Unable to load the URL: " + ex.Message,ex);
                }
                finally
                {
                    // Both the reader and the response are closed in every case.
                    if (reader != null) reader.Close();
                    if (result != null) result.Close();
                }
                return content;

            }
        }
    }
}
