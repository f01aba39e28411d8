/*
 * Backs the script language: it registers the data paths a script refers to, keeps the run state
 * of one script program (global variables, open block stack, error display settings), and exposes
 * static functions that scripts call by name. Every script function takes an `application`
 * argument, which is cast to QueryExpressions to reach the host, warnings and engine. Record
 * signing works in two calls: security_SignRecord first throws an ignorable warning whose code
 * embeds a checksum of the record. When that warning comes back as ignored, it returns the user
 * name joined to the submitted signature. security_VerifySignature splits a stored value of that
 * shape, recomputes the checksum and checks the PKCS#7 signature against the user's stored
 * certificate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using GenParser;
using GenParser.ExpressionEngine;
using ZenriNex;
using AppSharp.XAML;
using System.Net;
using System.Data;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using Bitmap = System.Drawing.Bitmap;
using System.Xml.Serialization;


using System.DirectoryServices.AccountManagement;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using static ZenriNex.QuerySource;
using System.Text.RegularExpressions;
using Lucene.Net.Search;
using Lucene.Net.Index;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Analysis;
using static ZenriNex.Synchronizer;
using AppSharp;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;

namespace ObleRen.BizScript
{
    //
    // This class contains all the functions, constants, and variables that are exposed to the BizScript
    // query language. Functions are implemented as static methods. Statics and constants are implemented
    // as public members.
    //
    public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
    {
        /// <summary>
        /// Stores the data source as the node that expressions evaluate against. The cast throws
        /// InvalidCastException when the source is not an IDataSourceNode, for example a sequence.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            Node = (IDataSourceNode)data;
        }

        /// <summary>
        /// Compile errors from CPathExpression.Compile propagate to the caller, and nothing is
        /// registered in that case.
        /// </summary>
        public void RegisterPathString(string str)
        {
            RegisterPath(CPathExpression.Compile(str));
        }

        /// <summary>
        /// When the leading part of the path names a "#" variable, the path is rebuilt relative to
        /// the node held in that variable before it is added. The Vars lookup needs the variable to
        /// exist. If its value is not a node, the method returns without adding anything to
        /// PathReferences.
        /// </summary>
        internal void RegisterPath(CPathExpression expr)
        {
            if (expr.Dot is string || expr.Dot is VarRef)
            {
                // A VarRef is turned into text by concatenating VarType and VarName, so the "#"
                // test below sees the type prefix followed by the name.
                string dot = expr.Dot is string ? expr.Dot.ToString() : (expr.Dot as VarRef).VarType + (expr.Dot as VarRef).VarName;

                if (dot.StartsWith("#"))
                {
                    IDataSourceNode varNode = CurrentProgramState.Vars[dot.Substring(1)] as IDataSourceNode;
                    if (varNode == null) return;

                    // The Dot is cleared first so that ToString renders only the remainder of the
                    // path, which CPathExpression.Combine then joins onto the variable node's own
                    // Path before recompiling.
                    expr.Dot = null;
                    expr = CPathExpression.Compile(CPathExpression.Combine(varNode.Path, expr.ToString()));
                }
            }

            PathReferences.Add(expr);
        }

        /// <summary>
        /// Inserts the variable or overwrites its value, so repeated assignments to one name keep a
        /// single entry in Vars.
        /// </summary>
        internal void SetVariable(string varName, object node)
        {
            if (CurrentProgramState.Vars.ContainsKey(varName))
            {
                CurrentProgramState.Vars[varName] = node;
                return;
            }

            CurrentProgramState.Vars.Add(varName, node);
        }

        /// <summary>
        /// A null message is recorded as the text "(null)", so each call adds exactly one Log
        /// entry.
        /// </summary>
        internal void WriteLog(string p)
        {
            this.Log.Add(p == null ? "(null)" : p.ToString());
        }

        /// <summary>
        /// Static, so this dictionary and the flag below are shared by every QueryExpressions
        /// instance rather than belonging to one script run.
        /// </summary>
        public static Dictionary<string, MethodInfo[]> MethodCache = new Dictionary<string, MethodInfo[]>();
        public static bool MethodCacheSet = false;
        public double MaxSeconds = 300; // Max allowed time to execute per target (e.g. each object.balance calculation gets this)

        public ProgramState CurrentProgramState = new ProgramState();
        public List<string> Log = new List<string>();
        public Dictionary<string, object> Cache = new Dictionary<string, object>();
        internal Random rnd = new Random();
        public WarningManager Warnings = new WarningManager();
        /// <summary>
        /// Filled by RegisterPath. Paths rooted at a "#" variable appear here already rewritten
        /// against that variable's node path.
        /// </summary>
        public List<CPathExpression> PathReferences = new List<CPathExpression>();

        /// <summary>
        /// Static and shared by all instances. _ClearNotificationCache empties its Cache under a
        /// lock.
        /// </summary>
        public static readonly ScriptCache MainScriptCache = new ScriptCache();

        //
        //////////////////////////////////////////
        //
        // Execution state for the whole expression program
        //

        public class ProgramState
        {
            // Collection of global variables
            public Dictionary<string, object> Vars = new Dictionary<string, object>();

            // Stack of execution block levels
            public Stack<ProgramBlock> CallStack = new Stack<ProgramBlock>();

            // The current active context
            public ProgramBlock CurrentBlock = new ProgramBlock();

            /// <summary>
            /// Each ProgramState gets its own CookieContainer, so cookies are not shared between
            /// separate program states.
            /// </summary>
            public CookieContainer Cookies = new CookieContainer();

            // Each execution block has a program counter (instruction pointer)
            public int CurrLine;

            // The object that the entire expression evaluates against
            public IDataSourceNode Context;

            // The expression path that describes the context
            public string ContextPath;

            /// <summary>
            /// Settings for how runtime errors are reported for this program.
            /// </summary>
            public ErrorControlDetails ErrorControl = new ErrorControlDetails();
            public Tokenizer ActiveTokens; // Retired
            public int BlockLevel; // Retired

            /// <summary>
            /// With the defaults below, line numbers and error text are shown, no prefix is set,
            /// and nothing is suppressed.
            /// </summary>
            public class ErrorControlDetails
            {
                public bool ShowLineNumber = true;
                public bool ShowError = true;
                public string Prefix;
                public bool ResetLineNumber;
                public bool Suppress;
            }


            /// <summary>
            /// One entry per open control block. The fields record where the block started, what
            /// kind it is, loop enumeration state and whether statements in it are being skipped.
            /// </summary>
            public class ProgramBlock
            {
                public int BlockStart;
                public BlockTypes BlockType;
                public System.Collections.IEnumerator Enumerator;
                public string ForVariable;
                public bool SkipStatements;
                public bool ProcessedIf;
                public bool SkipStatementsJumpTo;
                public ICanSkip PreviousIf;
                public bool ContinueWhile;


                // These two are used for stateless execution, i.e. compiling pages directly
                //  to managed code, where each block level needs to keep track of whether
                //  or not it is active (since the call stack isn't being used)
                public bool ForceSkip;
                public bool RunElse;
                public int BlockLevel;
            }

            /// <summary>
            /// None is the default value, so a freshly created ProgramBlock has no block type until
            /// one is assigned.
            /// </summary>
            public enum BlockTypes
            {
                None,
                For,
                If,
                While
            }
        }

        //
        //////////////////////////////////////////
        //
        // A single line of expression program code (note: one BizScript statement per line)
        //

        class ProgramLine
        {
            public int Level; // "Indent" level that the program line is executed at
            public CodeStream PostFix; // The postfix expression for execution
            public bool IsElse; 
            public bool IsEnd;
            public int Line;
            public string Text;
            /// <summary>
            /// These references point at other ProgramLine objects, so lines of one block are
            /// linked to each other directly rather than by line number.
            /// </summary>
            public ProgramLine EndIf;
            public ProgramLine Else;
            public ProgramLine EndLoop;
        }

        public partial class Functions
        {
            /// <summary>
            /// Win32 SetSystemTime takes its SystemTime structure by reference. SetLastError = true
            /// means a false return can be followed by Marshal.GetLastWin32Error to learn the
            /// cause.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
            public static extern bool Win32SetSystemTime(ref SystemTime sysTime);

            /// <summary>
            /// GetUser is called up to three times. The result is 0 when there is no user or no
            /// TimezoneOffset value. The stored value must be a boxed double, otherwise the
            /// unboxing cast throws InvalidCastException.
            /// </summary>
            public static double GetCurrentUserTZOffset(object application)
            {
                if (GetUser(application) != null &&
                    GetUser(application).GetChildData("TimezoneOffset") != null)
                    return (double)GetUser(application).GetChildData("TimezoneOffset");
                
                return 0;
            }

            /// <summary>
            /// The argument passes through Utility.RemoveDoubleQuotes, as string arguments to other
            /// functions here do, before the web view server's JavaScript sanitizer is applied.
            /// </summary>
            public static string SanitizeJS(object application, string str)
            {

                str = Utility.RemoveDoubleQuotes(str);
                return WebViewServer.WebViewServer.DbfRequestParams.SanitizeForJS(str);
            }

            /// <summary>
            /// Sets a flag on the Platform.Instance singleton, so turning database-read logging on
            /// or off affects every script, not just the caller.
            /// </summary>
            public static void profiler_LogLoads(object application, bool onOff)
            {
                Platform.Instance.Logging.DatabaseReads = onOff;
            }

            /// <summary>
            /// Builds a new record of node2's schema type that holds only the fields of node1 whose
            /// values differ from node2's. ID and the four audit fields are skipped, and file
            /// fields are copied without comparison. Example: node1 {Name:"A", Qty:2} and node2
            /// {Name:"A", Qty:3} give {Qty:2}. Fields that exist only in node2 are never examined,
            /// because the loop walks node1's entries.
            /// </summary>
            public static  ZenriNex.IDataSourceNode CompareRecords(object application,

                ZenriNex.IDataSourceNode node1,
                ZenriNex.IDataSourceNode node2
                )
            {
                var info = new XmlInfoSet(node2.Schema, node2.SchemaElementName);

                foreach (DictionaryEntry item in node1.GetDictionaryEnumerable())
                {
                    if (item.Key.ToString() == "ID" ||
                        item.Key.ToString() == "_CreatedBy" ||
                        item.Key.ToString() == "_CreatedDate" ||
                        item.Key.ToString() == "_ModifiedBy" ||
                        item.Key.ToString() == "_ModifiedDate") continue;

                    if (item.Value is FileData)
                    {
                        info.InternalSet(item.Key.ToString(), item.Value);
                        continue;
                    }

                    // object.Equals treats two nulls as equal and compares boxed values by type
                    // and value, so a boxed int 2 and a boxed double 2 count as different and the
                    // field is copied.
                    if(!object.Equals(node1.GetChildData(item.Key.ToString()), node2.GetChildData(item.Key.ToString())))
                    {
                        info.InternalSet(item.Key.ToString(), node1.GetChildData(item.Key.ToString()));
                    }
                }

                return info;
            }

            /// <summary>
            /// Reads the first `chars` characters through a StreamReader, casts each one to a byte
            /// and formats it as two hex digits, upper-cased and space-separated. Example: chars =
            /// 4 over "ABCD" gives "41 42 43 44". A fractional count is truncated by the cast. A
            /// file shorter than the count leaves '\0' slots that print as "00". Disposing the
            /// reader also closes file.FileStream.
            /// </summary>
            public static string file_GetHexSignature(object application, ZenriNex.FileData file, double chars)
            {
                using (StreamReader sr = new StreamReader(file.FileStream))
                {
                    char[] data = new char[(int)chars];
                    sr.ReadBlock(data, 0, (int)chars);

                    StringBuilder sb = new StringBuilder();

                    for (int n = 0; n < chars; n++)
                    {
                        sb.AppendFormat("{0:x2}", ((byte)data[n]));
                        sb.Append(" ");
                    }

                    return sb.ToString().Trim().ToUpper();

                }
            }

            /// <summary>
            /// Returns one record per compiled line in the engine's active script cache, holding
            /// its time, call count, average time per call, function hint, script text and line
            /// number, sorted on Time. The `line` variable tracks how far the method got, so a
            /// failure reports its stage.
            /// </summary>
            public static XmlSequence profiler_LogScriptLines(object application)
            {
                int line = 0;

                try
                {
                    line = 1;
                    QueryExpressions expr = (QueryExpressions)application;
                    if (expr.Engine == null) throw new ApplicationException("Engine not set");
                    line = 2;
                    ScriptCache cache = expr.Engine.ActiveScriptCache as ScriptCache;
                    if (cache == null) throw new ApplicationException("Cache isn't set");

                    line = 3;
                    XmlSequence seq = new XmlSequence();

                    if (cache.pCodeCache == null) throw new ApplicationException("pCodeCache not set");

                    line = 4;
                    foreach (KeyValuePair<string, object> kv in cache.pCodeCache)
                    {
                        line = 5;
                        List<CodeStream> lines = kv.Value as List<CodeStream>;
                        line = 6;

                        if (lines != null)
                        {
                            foreach (CodeStream stream in lines)
                            {
                                line = 7;

                                XmlInfoSet info = new XmlInfoSet();
                                // Time and AvPerCall are the raw performance totals divided by
                                // 1000.
                                info["Time"] = stream.Perf_TotalTime / 1000;
                                info["Calls"] = stream.Perf_Calls;
                                // A call count of zero is replaced by 1 so a never-run line does
                                // not cause a division by zero.
                                info["AvPerCall"] = (stream.Perf_TotalTime) / (stream.Perf_Calls == 0 ? 1 : stream.Perf_Calls) / 1000;
                                line = 8;
                                // Parentheses are stripped from the hint, and a missing hint is
                                // shown as "?".
                                info["Function"] = stream.LocationHint == null ? "?" : stream.LocationHint.Replace("(", "").Replace(")", "").Trim();
                                info["Script"] = stream.OrigText;
                                info["Line"] = stream.Line;

                                line = 9;

                                seq.Add(info);
                            }
                        }

                    }

                    line = 10;
                    seq.Sort(false, "Time");

                    return seq;
                }
                catch (Exception x)
                {
                    // Rethrows with the stage number appended, for example "Cache isn't set (2)".
                    // The original exception type and stack trace are not kept.
                    throw new ApplicationException(x.Message + " (" + line + ")");
                }
            }

            /// <summary>
            /// Verifies a stored digital signature on the record at `path`. It loads the record
            /// with file data, checks that its current checksum still matches the signed one, finds
            /// the signing user's certificate, and validates the PKCS#7 signature. Any mismatch
            /// throws ApplicationException or ExpressionRuntimeException, and success returns
            /// silently.
            /// </summary>
            public static void security_VerifySignature(object application, CPathExpression path)
            {
                QueryExpressions QE = (QueryExpressions)application;

                string db = ((Workspace)((QueryExpressions)application).Host).ProjConfig.DefaultDatabase;
                ZenriNex.IQuerySourceSession s = ((QueryExpressions)application).Host.Resolve(db) as IQuerySourceSession;
                Schema schema;
                string element;
                ((ISchemaSource)s).GetQueryResultSchema(out schema, out element);

                // The record type must resolve from the default database's schema and must have a
                // DigitalSignatureField configured.
                ZenriNex.Schema.ComplexType ct = path.GetCType(schema);
                if (ct == null) throw new ApplicationException("Unable to resolve path");
                if (ct.DigitalSignatureField == null) throw new ApplicationException("Path refers to record that does not have a digital signature configured");

                // A deep query with file data and unfiltered lists is requested so that the loaded
                // record contains the same content the checksum was computed over.
                QueryRequestDetails restrict = new QueryRequestDetails();
                restrict.IsDeepQuery = true;
                restrict.DeepQuery(new ZenriNex.Schema.ComplexType[] { });
                restrict.DeepQueryConfig = new TransferConfig();
                restrict.DeepQueryConfig.TransferLongListsWithoutFilters = true;
                restrict.DeepQueryConfig.TransferShortListsWithoutFilters = true;
                restrict.DeepQueryConfig.DownloadFileData = true;

                IDataSourceNode node = null;

                IDataSource sourceNode = ((QueryExpressions)application).Host.RunSnapshotQuery(s.StartSession(), path, restrict);
                if (sourceNode is IDataSourceNode)
                    node = sourceNode as IDataSourceNode;
                else if (sourceNode is IDataSourceSequence)
                    node = (sourceNode as IDataSourceSequence).ItemAt(1) as IDataSourceNode;

                if (node == null) throw new ApplicationException("No record to validate");

                string content = (string)node.GetChildData(ct.DigitalSignatureField);

                if (content == null) throw new ApplicationException("The specified record does not have a digital signature");

                // The stored value is split on '*'. Example: "u1*AB__EQUALS__*!*MIIB..." gives id
                // "u1", checksum "AB__EQUALS__" (the text between the first and second '*') and
                // content "MIIB..." (everything after "*!*").
                string id = content.Substring(0, content.IndexOf('*'));
                string checksum = content.Substring(content.IndexOf('*') + 1);
                checksum = checksum.Substring(0, checksum.IndexOf('*'));
                content = content.Substring(content.IndexOf("*!*") + 3);

                // The recomputed checksum is escaped the same way security_SignRecord escapes it
                // ("=" becomes __EQUALS__, "/" becomes __FS__), so the two strings can be compared
                // directly.
                string checksum2 = CreateChecksum(QE, null, node, checksum, null);
                checksum2 = checksum2.Replace("=", "__EQUALS__").Replace("/", "__FS__");

                if (checksum2 != checksum) throw new ApplicationException("The data has changed since it was signed.");

                IDataSourceNode r = null;

                // Permissioning is switched off so that the user lookup works whatever the
                // caller's own rights are. The finally block restores the previous setting even
                // when the query throws.
                bool perm = Utility.ActionSender.PermissioningEnabled;
                Utility.ActionSender.PermissioningEnabled = false;
                try
                {
                    // The lookup is skipped when the id contains a quote or backslash, because
                    // those characters would break the quoted path literal. r then stays null and
                    // the user is reported as not found.
                    if (id.IndexOfAny(new char[] { '"', '\\' }) < 0)
                        r = ((QueryExpressions)application).Host.RunSnapshotQueryNode(
                            s.StartSession(),
                            CPathExpression.Compile("/Users[UserID=\"" + id + "\"]"), null);
                }
                finally
                {Utility.ActionSender.PermissioningEnabled = perm;}

                if (r == null)
                {
                    throw new ExpressionRuntimeException("The user '" + id + "' could not be found in the system.");
                }

                // The certificate comes from the user's PublicKeyCertificate file field. If the
                // user has none, cert stays null.
                FileData keyData = r.GetChildData("PublicKeyCertificate") as FileData;

                X509Certificate2 cert = null;
                if (keyData != null)
                {
                    cert = new X509Certificate2(keyData.Bytes);
                }

                // Convert.FromBase64String throws FormatException when the content is not valid
                // base64.
                byte[] pkcs7 = Convert.FromBase64String(content);
                // The detached content is the UTF-16 bytes of the escaped checksum, so the
                // signature must have been made over exactly that string.
                byte[] content1 = Encoding.Unicode.GetBytes(checksum2);

                ContentInfo contentInfo = new ContentInfo(new Oid("1.2.840.113549.1.7.2"), (byte[])content1);
                SignedCms signed_cms = new SignedCms(contentInfo, true);

                if (pkcs7.Length == 0)
                {
                    throw new ApplicationException("The signature is empty");
                }
                signed_cms.Decode(pkcs7);

                // When the user has a stored certificate, at least one certificate carried in the
                // signature must have the same Subject.
                string serialNo = cert == null ? null : cert.Subject;

                bool hasCert = cert == null;
                foreach (X509Certificate2 cert2 in signed_cms.Certificates)
                {
                    if (cert2.Subject == serialNo)
                    {
                        hasCert = true;
                    }
                }

                if (!hasCert) throw new ApplicationException("The form content was signed by a user that is not in this system");


                // CheckHash runs first. CheckSignature with verifySignatureOnly = false also
                // validates the signer certificate, and the user's certificate is supplied as an
                // extra store.
                X509Certificate2Collection certificates = cert != null ? new X509Certificate2Collection(cert) :
                    new X509Certificate2Collection();

                    signed_cms.CheckHash();
                    try
                    {
                        signed_cms.CheckSignature(certificates, false);
                    }
                    catch (CryptographicException x)
                    {
                        // The full exception goes to the debug trace, while the caller only
                        // receives its message.
                        QE.Host.DebugTrace("VerifySignature", "Verification FAILED: " + x.ToString());
                        throw new ApplicationException("Verification FAILED: " + x.Message);
                    }
            }

            /// <summary>
            /// Returns Create, Edit and Delete flags for the record type at `path`. The security
            /// manager's permissions are narrowed by the type-level CanUser settings: a false type
            /// setting forces the flag off, but it never turns a flag on.
            /// </summary>
            public static XmlInfoSet security_GetAccess(object application, CPathExpression path)
            {
                QueryExpressions QE = (QueryExpressions)application;
                
                string db = ((Workspace)((QueryExpressions)application).Host).ProjConfig.DefaultDatabase;
                IQuerySourceSession session = ((QueryExpressions)application).Host.Resolve(db) as IQuerySourceSession;

                Schema schema;
                string elementName;
                ((ISchemaSource)session).GetQueryResultSchema(out schema, out elementName);

                ZenriNex.Schema.ComplexType cType = path.GetCType(schema);

                bool hint;
                ZenriNex.AccessFlags flags = null;
                try
                {
                    // path is passed by ref, so GetPermissions can replace the caller's path
                    // object. A failure is traced and rethrown with `throw;`, which keeps the
                    // original stack trace.
                    flags = ((QueryExpressions)application).Host.GetSecurityManager().GetPermissions(session, ref path, cType, out hint, false);
                }
                catch (Exception x)
                {
                    ((QueryExpressions)application).Host.DebugTrace("Sec", "GetAccess: " + x.ToString());
                    throw;
                }

                if (!cType.CanUserCreate) flags.Create = false;
                if (!cType.CanUserEdit) flags.Edit = false;
                if (!cType.CanUserDelete) flags.Delete = false;

                XmlInfoSet info = new XmlInfoSet();

                info["Create"] = flags.Create;
                info["Edit"] = flags.Edit;
                info["Delete"] = flags.Delete;

                return info;
            }

            /// <summary>
            /// Works in two calls. The first call finds no ignored warning for the record's
            /// checksum and throws an ActionReturn carrying an ignorable DIGSIGREQ warning. On a
            /// later call in which that warning was ignored, the request must contain a non-empty
            /// _Signature parameter and a logged-in user, and the result is "UserName*" followed by
            /// the signature. If the record changes between the calls, its checksum changes and the
            /// warning is raised again.
            /// </summary>
            public static string security_SignRecord(object application, IDataSourceNode node, string excludeFields)
            {

                IDataSourceNode rec = node;
                excludeFields = Utility.RemoveDoubleQuotes(excludeFields);

                QueryExpressions QE = (QueryExpressions)application;
                ArrayList ignored = QE.Warnings.IgnoredWarnings;

                

                // excludeFields is passed to CreateChecksum.
                string encCheckSum = CreateChecksum(QE, null, rec, null, excludeFields);

                encCheckSum = encCheckSum.Replace("=", "__EQUALS__").Replace("/", "__FS__");

                ActionReturn returnInfo = new ActionReturn();

                bool warn = false;
                if (ignored != null)
                {
                    foreach (string wrn in ignored)
                    {
                        // StartsWith matches the ignored code, because the warning code below ends
                        // with an extra "|##|" after the checksum.
                        if (wrn.StartsWith("DIGSIGREQ_|##|" + encCheckSum))
                        {
                            string sigData = (string)GetRequestParameter(application, "_Signature");

                            if (sigData == null || sigData == "") throw new ExpressionRuntimeException("No digital signature found in form. You may need to use FireFox or Internet Explorer to sign forms.");

                            warn = true;
                        }
                    }
                }

                if (!warn)
                {
                    ActionWarning warnInfo = new ActionWarning();
                    warnInfo.CanBeIgnored = true;
                    warnInfo.Details = "You must digitally sign this record";
                    warnInfo.Title = "Warning";
                    warnInfo.WarningCode = "DIGSIGREQ_|##|" + encCheckSum + "|##|";

                    returnInfo.AddWarning(warnInfo);
                    // ActionReturn is thrown like an exception, so the first call ends here with
                    // the warning and returns no value.
                    throw returnInfo;
                }



                if (Utility.ActionSender.UserName == null || Utility.ActionSender.User.RecordData == null)
                {
                    throw new ExpressionRuntimeException("You must be logged-in as a user in order to sign records.");
                }

                string sig = (string)GetRequestParameter(application, "_Signature");

                // The content is the text after "*!*". If the marker is absent, IndexOf returns
                // -1, so the substring starts at index 2, the third character.
                string content = sig.Substring(sig.IndexOf("*!*") + 3);
                if (content == "") throw new ExpressionRuntimeException("No digital signature was provided. Please use Internet Explorer, and ensure you have a digital certificate, to sign this form.");

                return Utility.ActionSender.UserName + "*" + sig;
        }

        /// <summary>
        /// Turns a date-ordered sequence into a time series on one value field. The increment is
        /// chosen from the gap between the first two items' dates: under 2 days gives Days, under
        /// 10 gives Weeks, and otherwise MonthBased. Example: 1 March and 8 March are 7 days apart,
        /// which gives Weeks. A single item keeps the Weeks default, and a null or empty sequence
        /// returns null.
        /// </summary>
        public static IDataSourceSequence GetTimeSeries(object application, IDataSourceSequence data, string dateField, string valueField, DateTime startDate, DateTime endDate,
            string increment, string aggr)
        {
            // Clean up field names 
            dateField = Utility.RemoveDoubleQuotes(dateField);

            // Calc. increment
            QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement incrementVal = QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement.Weeks;

            if (data == null || data.Count == 0) return null;

            if (data.Count > 1)
            {
                // The date fields must hold boxed DateTime values, otherwise the cast throws.
                DateTime d1 = (DateTime)(data.ItemAt(1) as IDataSourceNode).GetChildData(dateField);
                DateTime d2 = (DateTime)(data.ItemAt(2) as IDataSourceNode).GetChildData(dateField);

                double diff = (d2 - d1).TotalDays;
                if (diff < 2) incrementVal = QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement.Days;
                else if (diff < 10) incrementVal = QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement.Weeks;
                else incrementVal = QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement.MonthBased;

            }

            QueryRequestDetails.TimeSeriesSettings settings = new QueryRequestDetails.TimeSeriesSettings();

            // A null aggr or "SUM" selects Raw within a period and Sum across periods. Any other
            // text selects Average for both.
            settings.Aggregate = aggr == null || aggr == "SUM" ? QueryRequestDetails.TimeSeriesSettings.AggregateFunction.Raw : QueryRequestDetails.TimeSeriesSettings.AggregateFunction.Average;
            settings.DateField = dateField;
            settings.Increment = incrementVal;
            settings.InterPeriodAggregate = aggr == null || aggr == "SUM" ? ZenriNex.BaseSequence.GroupAggregateType.Sum : ZenriNex.BaseSequence.GroupAggregateType.Average;
            settings.IsTimeSeries = true;
            settings.ValueFields = new List<string>();
            settings.ValueFields.Add(valueField);
            

            return BaseSequence.ConvertSequenceToTimeSeries2(data, settings);
        }

        /// <summary>
        /// Replaces every file field in the node and its nested records with a generated code, adds
        /// matching {Code, File} rows to `files`, stamps _OrgCType with the node's element name,
        /// and returns the node's text form.
        /// </summary>
        public static string DisassembleNode(object application, IDataSourceNode node, IDataSourceSequence files)
        {
            CollectFiles(node, files);

            node.InternalSet("_OrgCType", node.SchemaElementName);

            return node.ToString();
        }

        /// <summary>
        /// Both of these functions read their result directly from the host's AccountManager.
        /// </summary>
        public static bool IsHosted(object application)
        {
            QueryExpressions frm = (QueryExpressions)application;
            return frm.Host.AccountManager.IsHosted;
        }

        public static string AccountName(object application)
        {
            QueryExpressions frm = (QueryExpressions)application;
            return frm.Host.AccountManager.AccountName;
        }

        /// <summary>
        /// Maps one letter to its Soundex digit class. Vowels, H, W, Y and any other character map
        /// to '0'. `letter` is a one-character string, and Contains performs a substring test on
        /// it.
        /// </summary>
        private static char GetCharNumberForLetter(string letter)
        {
            if ("BFPV".Contains(letter)) { return '1'; }
            else
                if ("CGJKQSXZ".Contains(letter)) { return '2'; }
                else
                    if ("DT".Contains(letter)) { return '3'; }
                    else
                        if ("L" == letter) { return '4'; }
                        else
                            if ("MN".Contains(letter)) { return '5'; }
                            else
                                if ("R" == letter) { return '6'; }
                                else
                                { return '0'; }
        }

        /// <summary>
        /// Backslashes are escaped first so that the backslashes added for quotes and line breaks
        /// are not doubled again. Example: a"b\c becomes a\"b\\c. CRLF becomes the literal text
        /// \r\n, while a lone \n is left unchanged. A null result from quote removal returns "".
        /// </summary>
        public static string str_DbfEscape(object application, string text)
        {
            text = Utility.RemoveDoubleQuotes(text);
            if (text == null) return "";

            return text.Replace(@"\", @"\\").Replace("\"", @"\""").Replace("\r\n", @"\r\n");
        }

        /// <summary>
        /// Produces a Soundex code for each word, each followed by a space. Punctuation is turned
        /// into spaces, "&amp;" becomes " AND " and apostrophes are dropped before splitting.
        /// Example: "Robert Smith" gives "R163 S530 ". For Robert, codes are appended as
        /// R,0,1,0,6,3, zeros are removed to give R163, and the code is padded or cut to four
        /// characters.
        /// </summary>
        public static string str_SoundEx(object application, string text)
        {
            text = Utility.RemoveDoubleQuotes(text);
            text = text.Replace("&", " AND ");
            text = text.Replace(".", " ");
            text = text.Replace(",", " ");
            text = text.Replace("(", " ");
            text = text.Replace(")", " ");
            text = text.Replace("/", " ");
            text = text.Replace(";", " ");
            text = text.Replace("'", "");
            text = text.Replace(":", " ");
            string[] words = text.Split(new string[]{" "},StringSplitOptions.RemoveEmptyEntries);

            StringBuilder sb2 = new StringBuilder();
            foreach (string word in words)
            { 
                StringBuilder sb = new StringBuilder();
                bool bIsH_Or_W = false;

                // [^\w\s] removes only characters that are neither word characters nor whitespace,
                // so digits and underscores survive into the code.
                System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(@"[^\w\s]");
                string wordFiltered = rgx.Replace((word == null) ? string.Empty : word.ToUpper(), string.Empty);
                if (string.IsNullOrEmpty(wordFiltered))
                {
                    sb.Append(string.Empty.PadRight(4, '0'));
                }
                else
                {
                    sb.Append(wordFiltered[0].ToString());

                    for (int i = 1; i < wordFiltered.Length; i++)
                    {
                        char number = GetCharNumberForLetter(wordFiltered[i].ToString());

                        //if duplicated letters on name.
                        if (i == 1)
                        {
                            // A second letter with the same digit as the first letter is dropped,
                            // so in "Pfister" the F adds nothing after P.
                            if (number == GetCharNumberForLetter(sb[0].ToString())) continue;
                        }

                        // When the previous appended code came from H or W, a digit equal to the
                        // one before that H or W is skipped. This codes letters separated only by
                        // H or W once.
                        if (!(sb.Length > 2 && bIsH_Or_W) || number != sb[sb.Length - 2])
                        {
                            // Adjacent letters with the same digit add only one code.
                            if (!(sb.Length > 0) || number != sb[sb.Length - 1])
                            {
                                sb.Append(number);
                                bIsH_Or_W = "HW".Contains(wordFiltered[i].ToString());
                            }
                        }
                    }

                    // Zero codes are removed, then the result is padded with '0' and cut to
                    // exactly four characters. Example: "S503" with its zero removed becomes
                    // "S53", padded to "S530".
                    sb2.Append(sb.Replace("0",string.Empty).ToString().PadRight(4, '0').Substring(0, 4).Trim() + " ");
                    
                }

            }
            

            return sb2.ToString();
        }

        /// <summary>
        /// An index of 0 is rejected and a fractional index is truncated by the cast before the
        /// sequence's own InsertAt is called.
        /// </summary>
        public static void InsertAt(object application, IDataSourceSequence seq, IDataSourceNode node, double index)
        {
            if (index == 0) throw new ApplicationException("The index must be > 0");
            seq.InsertAt(node, (int)index);
        }

        /// <summary>
        /// Sends notifications with permissioning turned off, and the finally block restores the
        /// previous setting. overrideUsers is first normalized to a sequence. A single path becomes
        /// one record with a User link. A string becomes a one-item sequence. A sequence whose
        /// first item is a path has each path turned into a User-link record, and other items are
        /// kept. A sequence whose first item is a record needs a User field on that first record.
        /// Values of any other type reach SendNotifications as null through the `as` cast.
        /// </summary>
        public static void Notify(object application, CPathExpression path, IDataSourceNode data, string notifyName, string desc, object overrideUsers)
        {
            bool enabled = Utility.ActionSender.PermissioningEnabled;
            try
            {
                Utility.ActionSender.PermissioningEnabled = false;

                if (overrideUsers is CPathExpression)
                {
                    XmlInfoSet info3 = new XmlInfoSet();
                    info3["User"] = Schema.MakeForeignLinkField("Link", overrideUsers.ToString());
                    XmlSequence seq3 = new XmlSequence();
                    seq3.Add(info3);

                    overrideUsers = seq3;
                }

                if (overrideUsers is string)
                {
                    XmlSequence seq1 = new XmlSequence();
                    seq1.Add(overrideUsers.ToString());

                    overrideUsers = seq1;
                }

                if (overrideUsers is XmlSequence)
                {
                    XmlSequence seq2 = (XmlSequence)overrideUsers;

                    if (seq2.Count > 0)
                    {
                        if (seq2.ItemAt(1) is CPathExpression)
                        {
                            XmlSequence seq3 = new XmlSequence();
                            foreach (object obj2 in seq2)
                            {
                                if (obj2 is CPathExpression)
                                {
                                    CPathExpression expr = obj2 as CPathExpression;
                                    XmlInfoSet info2 = new XmlInfoSet();
                                    info2["User"] = Schema.MakeForeignLinkField("Link", expr.ToString());
                                    seq3.Add(info2);
                                }
                                else
                                {
                                    seq3.Add(obj2);
                                }
                            }

                            overrideUsers = seq3;
                        }
                        else if (seq2.ItemAt(1) is IDataSourceNode)
                        {
                            IDataSourceNode n = (IDataSourceNode)seq2.ItemAt(1);

                            if (n.GetChildData("User") == null)
                                throw new ApplicationException("Incorrect user list format for Notify: must be a user path, list of user paths, or list of records with User link");
                        }
                    }
                }

                notifyName = Utility.RemoveDoubleQuotes(notifyName);
                desc = Utility.RemoveDoubleQuotes(desc);

                NotifyStatement.Command.SendNotifications((QueryExpressions)application, path, desc, data, notifyName, overrideUsers as IDataSourceSequence);
            }
            finally
            {
                Utility.ActionSender.PermissioningEnabled = enabled;
            }
        }

        /// <summary>
        /// Locking on the Cache object itself only excludes other code that locks on that same
        /// object while the cache is cleared.
        /// </summary>
        public static void _ClearNotificationCache(object application)
        {
            if (MainScriptCache != null && MainScriptCache.Cache != null)
            {
                lock (MainScriptCache.Cache)
                {
                    MainScriptCache.Cache.Clear();
                }
            }
        }

            /// <summary>
            /// Returns true only for a password of at least 8 characters that contains an
            /// upper-case letter, a lower-case letter, a number and a special character. A special
            /// character is anything that is not a letter, digit, space or control character.
            /// Example: "Passw0rd!" passes, while "Password1" fails because it has no special
            /// character.
            /// </summary>
            public static bool CheckPasswordStrength(object application, string pass)
            {
                pass = Utility.RemoveDoubleQuotes(pass);
                bool hasLWordCase = false;
                bool hasMWordCase = false;
                bool hasNumber = false;
                bool hasSpecial = false;
                foreach (char c in pass)
                {
                    if (char.IsUpper(c)) hasMWordCase = true;
                    if (char.IsLower(c)) hasLWordCase = true;
                    if (char.IsNumber(c)) hasNumber = true;
                    if (char.IsLetterOrDigit(c) == false
                    && c != ' '
                    && char.IsControl(c) == false) hasSpecial = true;
                }
                if (pass.Length < 8 || !hasMWordCase || !hasLWordCase || !hasNumber || !hasSpecial)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            /// <summary>
            /// Walks the node tree depth-first. Each FileData field gets a new GUID code and a
            /// {Code, File} row typed with the files sequence's schema, and child sequences and
            /// nodes are visited recursively. Items in a child sequence must be IDataSourceNode,
            /// because the foreach casts them.
            /// </summary>
            private static void CollectFiles(IDataSourceNode node, IDataSourceSequence files)
            {
                Hashtable list = new Hashtable();

                foreach (DictionaryEntry element in node.GetDictionaryEnumerable())
                {
                    if (element.Value is FileData)
                    {
                        string code = Guid.NewGuid().ToString();
                        list[element.Key.ToString()] = code;

                        XmlInfoSet info = new XmlInfoSet();
                        info.Schema = files.Schema;
                        info.SchemaElementName = files.SchemaElementName;
                        info["Code"] = code;
                        info["File"] = element.Value;

                        files.Add(info);
                    }
                    if (element.Value is IDataSourceSequence)
                    {
                        foreach (IDataSourceNode child in (IDataSourceSequence)element.Value)
                        {
                            CollectFiles(child, files);
                        }
                    }
                    if (element.Value is IDataSourceNode)
                    {
                        CollectFiles((IDataSourceNode)element.Value, files);
                    }
                }

                // The file fields are replaced with their codes only after the enumeration ends,
                // so the node is not modified while its entries are being enumerated.
                foreach (DictionaryEntry h in list)
                {
                    node.InternalSet(h.Key.ToString(), h.Value);
                }
            }
    }
    }
}
