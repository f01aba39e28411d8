using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using ZenriNex;
using Radeo.Utilities;

namespace ObleRen.BizScript
{
    /// <summary>
    /// Allow expression values to be managed and calculated
    /// </summary>
    public partial class QueryExpressions : ZenriNex.ISupportsSaxda, GenParser.ExpressionEngine.IPathRegistration
    {
        public partial class Functions
        {
            public static IDataSourceNode ReassembleNode(object application, string xml, IDataSourceSequence files, CPathExpression path)
            {
                // A map from each file record's "Code" to its "File" data, so that string values
                // in the rebuilt record that equal a code can be swapped for the real file. When
                // two files share a code, the later one wins.
                Hashtable files_hash = new Hashtable();
                foreach (IDataSourceNode file in files)
                {
                    files_hash[file.GetChildData("Code")] = file.GetChildData("File");
                }

                IDataSourceNode node = QueryExpressions.Functions.RecordFromXml(application, xml, path);

                // _OrgCType, when present, holds the schema element name of the root record. It is
                // used to reattach the default database's query schema, and the marker is then
                // removed so it does not stay on the node as data.
                object rootTypeName = node.GetChildData("_OrgCType");
                if (rootTypeName != null)
                {
                    string db_name = ((Workspace)((QueryExpressions)application).Host).ProjConfig.DefaultDatabase;
                    IQuerySourceSession session = ((QueryExpressions)application).Host.Resolve(db_name) as IQuerySourceSession;
                    Schema schema;
                    string rootName;
                    ((ISchemaSource)session).GetQueryResultSchema(out schema, out rootName);
                    ((IProvidesSchema)node).Schema = schema;
                    ((IProvidesSchema)node).SchemaElementName = (string)rootTypeName;
                }
                node.Unset("_OrgCType");

                // File values are substituted only after the schema has been attached, and only
                // after _OrgCType has been removed, so the marker is never matched against a code.
                ReplaceFiles(node, files_hash);
                return node;
            }

            /// <summary>
            /// This walks the node recursively, descending into both child sequences and child
            /// nodes, and replaces every string value that matches a file code with the mapped
            /// file. A value that is neither a string, a sequence nor a node is left alone.
            /// </summary>
            static private void ReplaceFiles(IDataSourceNode node, Hashtable hash)
            {
                // Replacements are collected first and applied after the loop, so the node's
                // dictionary is not modified while it is being enumerated.
                Hashtable replaces = new Hashtable();
                foreach (DictionaryEntry entry in ((IDictionaryEnumerable)node).GetDictionaryEnumerable())
                {
                    // Matching is on the exact string value, and the check is case-sensitive.
                    if (entry.Value is string && hash.Contains(entry.Value.ToString()))
                    {
                        replaces[entry.Key.ToString()] = hash[entry.Value.ToString()];
                    }
                    if (entry.Value is IDataSourceSequence)
                    {
                        foreach (IDataSourceNode child in (IDataSourceSequence)entry.Value)
                        {
                            ReplaceFiles(child, hash);
                        }
                    }
                    if (entry.Value is IDataSourceNode)
                    {
                        ReplaceFiles((IDataSourceNode)entry.Value, hash);
                    }
                }
                foreach (DictionaryEntry entry in replaces)
                {
                    node.InternalSet(entry.Key.ToString(), entry.Value);
                }
            }
            
            // --
            // profiler_Enable(onOff)
            // --
            // Call to enable or disable profiling. Profiling is very heavyweight so should only be used if spending lots of
            // time tuning Cyvovex or working on something that is really slow. This is normally used on the same (slow) page as
            // perfmon_Output
            // e.g. ... profiler_Enable( 1 ) > perfmon_Output
            static public void profiler_Enable(object application, bool onOff)
            {
                QueryExpressions qe = (QueryExpressions)application;
                qe.Host.Profiler.Enabled = onOff;
                if (onOff) qe.Host.DebugTrace("Profiling", "Profiling has been enabled"); else qe.Host.DebugTrace("Profiling", "Profiling has been disabled");
            }
        
            // --
            // debug_LogDatabase(onOff)
            // --
            // Set to 1 to log each database action that Cyvovex performs into the _logaction table with user, time, action
            // i.e. debug_LogDatabase( 1 ) is debug_LogDatabase( true )
            static public void debug_LogDatabase(object application, bool onOff)
            {
                Radeo.Utilities.Utility.ActionSender.LogDatabase = onOff;
            }

            // --
            // debug_Break()
            // --
            // 
            // This instructs Cyvovex's Debugger to take control on the next line.
            // All actions will start to be intercepted by Cyvovex's Debugger. Call debug_Continue(), debug_Step() or debug_Abort() to break from the debugger.
            static public XmlInfoSet debug_Break(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // This state becomes the host's current debug session. The code that runs the
                // script waits on Acked and signals NewLine as it reaches each line.
                DebugState state = new DebugState();

                if (Radeo.Utilities.Utility.ActionSender.FormStatus == null)
                {
                    throw new ApplicationException("No session is active for debugging");
                }

                state.SessionID = Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID;
                // Both events are reset before the state is published, so that the step below waits
                // for a fresh line and a line signalled as soon as the session is seen is not lost.
                state.Acked.Reset();
                state.NewLine.Reset();

                qe.Host.DebugSession = state;
                qe.Host.DebugTrace("Debugger", "Started debugging in session " + Radeo.Utilities.Utility.ActionSender.FormStatus.ToString() + " for debug session " + state.SessionID);
                // This compare runs right after the SessionID was assigned from the same
                // FormStatus, so it normally finds no difference.
                if (state.SessionID != Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID)
                {
                    state.SessionID = Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID;
                }
                // A null LimitScope means every line breaks and no scope limit applies.
                state.LimitScope = null;

                // ack is false because nothing has been stepped yet, so this call only waits for
                // the next line to be reached.
                return debug_StepOnly(application, false);
            }
    
            // --
            // table_Transpose
            // Transposes a sequence of fields so that the columns become rows
            // params: sequence of fields or functions
            // returns: IDataSourceSequence - a sequence - row return values will be XmlInfoSets with an "ItemName" key and one key per item title
            static public IDataSourceSequence table_Transpose(object application, XmlSequence seq)
            {
                // The result schema has an "ItemName" column plus one right-aligned column for
                // each titled item. Each visible primitive field of the first item's type then
                // becomes one row.
                QueryExpressions qe = (QueryExpressions)application;
                XmlInfoSet ret = null;
                ret = new XmlInfoSet();
                AddVal(application, ret, "ItemName", "Entry", "");

                IDataSourceNode firstItem = null;
                XmlSequence subItems = new XmlSequence();
                Schema.ComplexType ctype;

                foreach (IDataSourceNode item in seq)
                {
                    // Only the last item of the loop is kept. Its schema decides which fields
                    // become rows, so all items are expected to share one type. An empty sequence
                    // leaves this null, and line 159 then throws.
                    firstItem = item;
                    if (XmlInfoSet.GetTitle(item) != null && XmlInfoSet.GetTitle(item) != "")
                    {
                        AddVal(application, ret, XmlInfoSet.GetTitle(item), XmlInfoSet.GetTitle(item), "");
                        ret.Schema.FindElement(ret.SchemaElementName).FindField(XmlInfoSet.GetTitle(item)).FieldAlign = Schema.ElementField.FieldAlignment.Right;
                    }
                }
                ctype = ((IProvidesSchema)firstItem).Schema.FindElement(((IProvidesSchema)firstItem).SchemaElementName);
                bool cl = true;
                foreach (Schema.ElementField f in ((IProvidesSchema)firstItem).Schema.FindElement(((IProvidesSchema)firstItem).SchemaElementName).GetSortedFields())
                {
                    // This excludes "Entry", "ID", underscore-prefixed fields, storage-only
                    // fields, system fields, hidden fields and non-primitive fields.
                    if (
                        f.Name != "Entry" &&
                        f.IsTypePrimitive == true &&
                        f.Name != "ID" &&
                        !f.Name.StartsWith("_") &&
                        f.SpecialField != Schema.ElementField.SpecialFieldOptions.StorageOnly &&
                        f.SystemField != true &&
                        f.IsVisible()
                    )
                    {
                       
                        XmlInfoSet row = new XmlInfoSet();
                        row.Schema = ret.Schema;
                        row.SchemaElementName = ret.SchemaElementName;
                        row["ItemName"] = f.GetTitle();
                        row["_EntryID"] = f.Name;
                        // Rows alternate BandOn and BandOff, starting with BandOn, to give striped
                        // styling.
                        row["_Class"] = cl ? "BandOn" : "BandOff";
                        cl = !cl;
                        subItems.Add(row);
                    }
                }

                foreach (XmlInfoSet dest in subItems)
                {
                    foreach (Schema.ElementField gf in ret.Schema.FindElement(ret.SchemaElementName).GetSortedFields())
                    {
                        // Source items are found by their display-expression title matching the
                        // column name. The "ItemName" column matches no title in the usual case,
                        // so it keeps the field title.
                        IDataSource src = seq.Find(ctype.DisplayExpression, gf.Name) as IDataSource; // find by title
                        if (src != null)
                        {
                            string fieldName = (string)dest["_EntryID"];
                            object val = src.GetChildData(fieldName);
                            if (val == null)
                            {
                                // A missing value is formatted as an empty string, not as null.
                                val = "";
                            }
                            Schema.ElementField f = ((IProvidesSchema)src).Schema.FindElement(((IProvidesSchema)src).SchemaElementName).FindField(fieldName);
                            bool NoHtmlBreak = false;
                            string newValStr = "";
                            dest[gf.Name] = WebViewServer.WebViewServer.ApplyDefaultFormatting(qe.Host, f, val, ref newValStr, true, ref NoHtmlBreak);
                        }
                    }
                }
                return subItems;
            }

            // --
            // table_FromList
            // Imports a sequence of fields or functions into HtmlTableBuilder processable list
            // params: sequence of fields or functions
            // returns: XmlSequence - a sequence - row return values will be XmlInfoSets with "val" keys 
            static public IDataSourceSequence table_FromList(object application, XmlSequence seq, string tableClass)
            {
                tableClass = Radeo.Utilities.Utility.RemoveDoubleQuotes(tableClass);
                HtmlBuilderFromSeq builder = new HtmlBuilderFromSeq();
                builder.Host = ((QueryExpressions)application).Host;
                return builder.HtmlTableFromSequence(seq, tableClass);
            }

            // --
            // table_create
            // Creates a 3 dimensional html table for pretty printing tables suitable for emailing
            // params: <int cols>, <int rows>, <int cols groupings>, <int header rows>, <int side cols>
            // returns: object - html dynamic table
            static public object table_Create(object application, double cols, double rows, double colGroups, double headerRows, double sideCols, bool sideTotal, bool bottomTotal)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                // The double arguments from the script are truncated toward zero, so 2.9 becomes
                // 2.
                return builder.CreateHtmlTable((int)cols, (int)rows, (int)colGroups, (int)headerRows, (int)sideCols, sideTotal, bottomTotal);
            }

            // --
            // table_set
            // sets a cell in an HTML table matrix
            // params: <HtmlTable table>, <int col>, <int row>, <int colGroup>, <string val == obj>, <num>
            // returns: void
            static public void table_Set(object application, object table, double col, double row, double colGroup, object val, object num)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;
                if (val is string)
                {
                    val = Radeo.Utilities.Utility.RemoveDoubleQuotes((string)val);
                }
                builder.Set(htmlTable, (int)col, (int)row, (int)colGroup, val, num);
            }

            // --
            // table_get
            // gets a cell in an HTML table matrix
            // params: <HtmlTable table>, <int col>, <int row>, <int colGroup>
            // returns: object - val
            static public object table_Get(object application, object table, double col, double row, double colGroup)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;
                return builder.Get(htmlTable, (int)col, (int)row, (int)colGroup);
            }

            // --
            // table_SetTotalFormat
            // Sets the display format of the totals
            static public void table_SetTotalFormat(object application, object table, string format)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;
                htmlTable.TotalFormat = Radeo.Utilities.Utility.RemoveDoubleQuotes(format);
            }

            // --
            // table_AddSideTotalPerc
            // For every side column add a new column with the total percentage for each rwo
            static public void table_AddSideTotalPerc(object application, object table)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;
                builder.AddSideTotalPerc(htmlTable);
            }

            // --
            // table_ExcludeRowSideTotal
            // prevents a side total from being shown for a specified row
            static public void table_ExcludeRowSideTotal(object application, object table, double row)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;
                htmlTable.ExcludeTotals[(int)row] = true;
            }

            // --
            // table_OverrideSideTotal
            // replaces the side total shown for a specified row with the given text
            static public void table_OverrideSideTotal(object application, object table, double row, string text)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;
                htmlTable.SideTotalOverride[(int)row] = text;
            }

            // --
            // table_SetSide
            // Sets a fixed side header
            // params: <HtmlTable table>, <int col>, <int row>, <int row>, <string header>
            // returns: void
            static public void table_SetSide(object application, object table, double col, double row, object val)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;
                if (val is string)
                {
                    val = Radeo.Utilities.Utility.RemoveDoubleQuotes((string)val);
                }
                builder.SetSide(htmlTable, (int)col, (int)row, val);
            }

            // --
            // table_AddTotalsRow
            // Adds a Totals row at the given row, or at the bottom if the row is -1
            static public void table_AddTotalsRow(object application, object table, double atRow)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;

                // -1 maps to the current row count, which appends the totals row at the bottom.
                builder.AddTotalsRow(htmlTable, atRow == -1 ? htmlTable.Rows : (int)atRow);
            }

        
            // --
            // table_SetHeader
            // Sets a top header
            // params: <HtmlTable table>, <int col>, <int row>, <int row>, <> <string header>
            // returns: void
            static public void table_SetHeader(object application, object table, double col, double row, double colGroup, object val)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;
                if (val is string)
                {
                    string s = val as string;
                    s = Radeo.Utilities.Utility.RemoveDoubleQuotes(s);
                    val = s;
                }
                builder.SetHeader(htmlTable, (int)col, (int)row, (int)colGroup, val);
            }

            // --
            // table_RenderToString
            // Turns table into an HTML string
            static public string table_RenderToString(object application, object table)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;
                return builder.ToHtmlString(htmlTable);
            }

            // --
            // table_RenderToSequence
            // Turns table into an HTML sequence
            static public IDataSourceSequence table_RenderToSequence(object application, object table)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;
                return builder.ToSequences(htmlTable);
            }

            // --
            // table_Render
            // Turns table into an XML sequence of html row strings
            static public XmlSequence table_Render(object application, object table)
            {
                HtmlTableBuilder builder = new HtmlTableBuilder();
                HtmlTable htmlTable = (HtmlTable)table;

                XmlSequence seq = new XmlSequence();
                string[] strs = builder.ToHtml(htmlTable);
                foreach (string str in strs)
                {
                    seq.Add(str);
                }
                return seq;
            }

            // --
            // pop:GetHeaders( server:required, user:required, password:required, lastMessageID:required, max:required )
            // --
            // <server> should take the form mail.example:port or mail.example:tls if using TSL on port 995
            // --
            // authenticates against the POP3 server and then retrieves email message headers from the server. These are returned as a Sequence, prior to `GetMessages` being called
            // <lastMessageID> can be a hash string or a numeric message order
            static public XmlSequence Pop3_GetHeaders(object application, string server, string user, string password, string lastMessageID, double max)
            {
                SMTP.POP3 pop = new SMTP.POP3();
                QueryExpressions qe = (QueryExpressions)application;
            
                pop.Host = qe.Host;

                server = Radeo.Utilities.Utility.RemoveDoubleQuotes(server);
                // Only a ":tls" suffix is recognised. Any other ":port" text stays part of
                // ServerHost, and the POP3 class's default port and SSL settings apply.
                if (server.EndsWith(":tls"))
                {
                    pop.Port = 995;
                    pop.SSL = true;
                    // Replace removes every occurrence of ":tls" in the string, not only the
                    // suffix.
                    server = server.Replace(":tls", "");
                }
                pop.ServerHost = server;
                pop.UserName = Radeo.Utilities.Utility.RemoveDoubleQuotes(user);
                pop.Password = Radeo.Utilities.Utility.RemoveDoubleQuotes(password);
                lastMessageID = Radeo.Utilities.Utility.RemoveDoubleQuotes(lastMessageID);

                // Passing false, false and null fetches headers only, with no bodies, HTML or
                // message-ID filter.
                return pop.GetHeaders((int)max, lastMessageID, false, false, null);
            }

            // --
            // pop:GetMessages( server:required, user:required, password:required, lastMessageID:required, max:required, allowHtml:required )
            // --
            // <server> should take the form mail.example:port or mail.example:tls if using TSL on port 995
            // --
            // authenticates against the POP3 server and then retrieves messages from the mail server
            // <lastMessageID> can be a hash string or a numeric message order
            static public XmlSequence Pop3_GetMessages(object application, string server, string user, string password, string lastMessageID, double max, bool allowHtml)
            {
                SMTP.POP3 pop = new SMTP.POP3();
                QueryExpressions qe = (QueryExpressions)application;

                pop.Host = qe.Host;

                server = Radeo.Utilities.Utility.RemoveDoubleQuotes(server);
                if (server.EndsWith(":tls"))
                {
                    pop.Port = 995;
                    pop.SSL = true;
                    server = server.Replace(":tls", "");
                }

                pop.ServerHost = server;
                pop.UserName = Radeo.Utilities.Utility.RemoveDoubleQuotes(user);
                pop.Password = Radeo.Utilities.Utility.RemoveDoubleQuotes(password);
                lastMessageID = Radeo.Utilities.Utility.RemoveDoubleQuotes(lastMessageID);

                XmlSequence ret = pop.GetHeaders((int)max, lastMessageID, true, allowHtml, null);
                return ret; // a list of XmlInfosets with POP messages in them
            }
        
            // --
            // pop:GetSpecificsMessages( server:required, user:required, password:required, lastMessageID:required, max:required, allowHtml:required, msgIDList:required )
            // --
            // <server> should take the form mail.example:port or mail.example:tls if using TSL on port 995
            // --
            // authenticates against the POP3 server and then retrieves the specified messages from the mail server
            // <lastMessageID> can be a hash string or a numeric message order
            // <msgIDList> is a sequence of Strings which are alphanumerical Message IDs e.g. $<A1B2C3D4E5@mail.example>$ using POP UIDL command
            static public XmlSequence Pop3_GetSpecificMessages(object application, string server, string user, string password, string lastMessageID, double max, bool allowHtml, IDataSourceSequence messageIDs)
            {
                SMTP.POP3 pop = new SMTP.POP3();
                QueryExpressions qe = (QueryExpressions)application;

                pop.Host = qe.Host;

                server = Radeo.Utilities.Utility.RemoveDoubleQuotes(server);
                if (server.EndsWith(":tls"))
                {
                    pop.Port = 995;
                    pop.SSL = true;
                    server = server.Replace(":tls", "");
                }

                pop.ServerHost = server;
                pop.UserName = Radeo.Utilities.Utility.RemoveDoubleQuotes(user);
                pop.Password = Radeo.Utilities.Utility.RemoveDoubleQuotes(password);
                lastMessageID = Radeo.Utilities.Utility.RemoveDoubleQuotes(lastMessageID);

                Hashtable hash = new Hashtable();
                // The message IDs are used as a set. Duplicate IDs collapse into a single key, and
                // every item must be a string or the cast throws.
                foreach (string msgId in messageIDs)
                {
                    hash[msgId] = msgId;
                }
                XmlSequence ret = pop.GetHeaders((int)max, lastMessageID, true, allowHtml, hash);
                return ret; // a list of XmlInfosets with POP messages in them
            }

            // --
            // pop:DecodeMessages( path:required, messages:required )
            // --
            // Checks the subject for a specially formed hashtag message ID e.g. [#0121200] and if found sets the matching record path on the message
            static public void Pop3_DecodeMessages(object application, CPathExpression path, XmlSequence messages)
            {
                QueryExpressions qe = (QueryExpressions)application;
                foreach (XmlInfoSet entry in messages)
                {
                    string subject = (string)entry["Subject"];
                    if (subject != null)
                    {
                        // IndexOf returns -1 when '[' is absent, so start becomes 0 and the check
                        // below skips the subject.
                        int start = subject.IndexOf('[') + 1;
                        if (start > 0)
                        {
                            int end = subject.IndexOf(']');
                            // The first ']' has to come after the first '['. An empty pair "[]"
                            // gives end == start and is skipped, so msgRef[0] always has at least
                            // one character.
                            if (end > start)
                            {
                                string msgRef = subject.Substring(start, end - start);
                                if (msgRef[0] == '#')
                                {
                                    int msgId = -1;
                                    // For example, "[#0121200]" parses to record number 121200,
                                    // and that number is resolved to a path within the record type
                                    // of the given path.
                                    if (int.TryParse(msgRef.Substring(1), out msgId) == true)
                                    {
                                        string db_name = ((Workspace)((QueryExpressions)application).Host).ProjConfig.DefaultDatabase;
                                        ZenriNex.IQuerySourceSession session = qe.Host.Resolve(db_name) as IQuerySourceSession;
                                        Schema schema;
                                        string rootName;
                                        ((ISchemaSource)session).GetQueryResultSchema(out schema, out rootName);
                                        Schema.ComplexType ct = path.GetCType(schema);
                                        // A new session is started for each matching message.
                                        CPathExpression new_path = CPathExpression.Compile(session.StartSession().ResolveRecordNumber(ct.Name, msgId));
                                        entry["Path"] = new_path;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        
            // --
            // obj_Prematureexit()
            // --
            // This function causes the program to exit immediately, not continuing through slow code or timeouts
            static public void PrematureExit(object application)
            {
                // The transaction is committed before the abort is thrown, so work done so far is
                // kept and not rolled back.
                Radeo.Utilities.Utility.CommitTxnAndContinue();
                throw new CeliumAbortRequest();  // break other layers
            }
        
            // --
            // Function SetGlobalVar(name:string, var)
            // --
            // Set a session variable
            static public void SetGlobalVar(object application, string name, object var)
            {
                QueryExpressions qe = (QueryExpressions)application;
                qe.SetGlobalVar(name, var);
            }

            // --
            // Global GetGlobalVar(name:string)
            // --
            // get a session variable
            static public object GetGlobalVar(object application, string name)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // Only the name is stripped of double quotes on read. SetGlobalVar passes the name
                // through unchanged, so a quoted name used to set a value is not found again by
                // this lookup.
                return qe.GetGlobalVar(Radeo.Utilities.Utility.RemoveDoubleQuotes(name));
            }

            // --
            // journal_getLoggedInserts()
            // --
            // Gets the entities that will be created as a sequence of XmlInfoSets with each item [XmlInfoSet.Title] as a title and [XmlInfoSet.Value] as the value
            static public XmlSequence journal_GetLoggedInserts(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // This returns null when no inserts were logged. The cast throws if the variable
                // holds something other than an XmlSequence.
                return (XmlSequence)qe.CurrentProgramState.Vars["_loggedInserts"];
            }
        
            // --
            // debug:StepButStay
            // --
            // steps but stays in the current scope
            static public XmlInfoSet debug_StepButStay(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;

                if (Radeo.Utilities.Utility.ActionSender.FormStatus == null)
                {
                    throw new ApplicationException("No session is active for debugging");
                }

                if (qe.Host.DebugSession == null)
                {
                    // When no debugger is active, one is started implicitly. debug_Break itself
                    // waits until the first line is reached before this call goes on.
                    debug_Break(application);
                }

                DebugState state = (DebugState)qe.Host.DebugSession;
                qe.Host.DebugTrace("Debugger", "Debug step-but-stay in session " + Radeo.Utilities.Utility.ActionSender.FormStatus.ToString() + " for debug session " + state.SessionID);
                if (state.SessionID != Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID)
                {
                    state.SessionID = Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID;
                }
                // Steps are limited to the current scope, so lines in calls made from here run
                // without a break.
                state.LimitScope = state.CurrentScope;
                return debug_StepOnly(application, true);
            }

            // --
            // debug:RunToError
            // --
            // continue running until there's an error
            static public XmlInfoSet debug_RunToError(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;

                if (Radeo.Utilities.Utility.ActionSender.FormStatus == null)
                {
                    throw new ApplicationException("No session is active for debugging");
                }

                if (qe.Host.DebugSession == null)
                {
                    debug_Break(application);
                }

                DebugState state = (DebugState)qe.Host.DebugSession;
                qe.Host.DebugTrace("Debugger", "Debug run-to-error in session " + Radeo.Utilities.Utility.ActionSender.FormStatus.ToString() + " for debug session " + state.SessionID);
                if (state.SessionID != Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID)
                {
                    state.SessionID = Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID;
                }
                // LimitScopeCatch is set together with a scope value that never matches, so no
                // ordinary line stops; only the error-catch path does.
                state.LimitScopeCatch = true;
                state.LimitScope = Guid.NewGuid().ToString(); // ensure no match
                return debug_StepOnly(application, true);
            }

            // --
            // debug:StepSkipLoop
            // --
            // steps skip end of the loop
            static public XmlInfoSet debug_StepSkipLoop(object application)
            {
                // The "end loop" statement is set as a breakpoint, so execution runs until the
                // current loop finishes.
                return DebugSetBreakpoint(application, "end loop");
            }

            // --
            // debug:StepNextIteration
            // --
            // step to the next iteration of the current loop
            static public XmlInfoSet debug_StepNextIteration(object application)
            {
                // "*" is passed as the statement for the breakpoint that stops at the next
                // iteration.
                return DebugSetBreakpoint(application, "*");
            }

            static private XmlInfoSet DebugSetBreakpoint(object application, string statement)
            {
                QueryExpressions qe = (QueryExpressions)application;

                if (Radeo.Utilities.Utility.ActionSender.FormStatus == null)
                {
                    throw new ApplicationException("No session is active for debugging");
                }

                if (qe.Host.DebugSession == null)
                {
                    debug_Break(application);
                }

                DebugState state = (DebugState)qe.Host.DebugSession;
                qe.Host.DebugTrace("Debugger", "Debug step-skip-loop in session " + Radeo.Utilities.Utility.ActionSender.FormStatus.ToString() + " for debug session " + state.SessionID);
                if (state.SessionID != Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID)
                {
                    state.SessionID = Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID;
                }
                state.LimitScope = state.CurrentScope;
                // The breakpoint statement is applied together with a LimitScope set to the
                // current scope.
                state.SetBreakpointFromStatement = statement;
                return debug_StepOnly(application, true);
            }

            // --
            // waits for the debugger to reach the next line and returns the variables and the lines around it
            // --
            private static XmlInfoSet debug_StepOnly(object application, bool ack)
            {
                QueryExpressions qe = (QueryExpressions)application;
                if (Radeo.Utilities.Utility.ActionSender.FormStatus == null)
                {
                    throw new ApplicationException("No session is active for debugging");
                }

                if (qe.Host.DebugSession == null)
                {
                    debug_Break(application);
                }
                DebugState state = (DebugState)qe.Host.DebugSession;
                qe.Host.DebugTrace("Debugger", "Debug step-only in session " + Radeo.Utilities.Utility.ActionSender.FormStatus.ToString() + " for debug session " + state.SessionID);
                if (state.SessionID != Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID)
                {
                    state.SessionID = Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID;
                    qe.Host.DebugTrace("Debugger", " -- attached new session " + state.SessionID);
                }
                if (ack)
                {
                    // ack releases the paused script so that it moves on one line before this call
                    // waits for the next NewLine.
                    state.Acked.Set(); // ensure ack set - might not be if - jumped in via breakpoint
                }

                // A step that does not reach a new line within DebuggerTimeout throws instead of
                // returning partial state.
                if (state.NewLine.WaitOne(QueryExpressions.DebuggerTimeout))
                {
                    XmlInfoSet x = new XmlInfoSet();
                    x["Variables"] = state.Variables.ToString();
                    // The {{br}}, {{hr}}, {{b}} and {{/b}} tokens are placeholders for line
                    // breaks, rules and bold. The current line is bracketed in bold between two
                    // rules, with the preceding and following lines on either side.
                    x["Lines"] = string.Join("{{br}}", state.PrecedingLines)
                        + "{{br}}"
                        + "{{hr}}"
                        + "{{b}}"
                        + state.CurrentLine
                        + "{{/b}}"
                        + "{{br}}"
                        + "{{hr}}"
                        + string.Join("{{br}}", state.NextLines);
                    return x;
                }
                else
                {
                    throw new ApplicationException("Timed out waiting for breakpoint to be hit");
                }
            }

            // --
            // debug:Step
            // --
            // steps one line while in the debugger
            static public XmlInfoSet debug_Step(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // This has no null check, so it fails if debug_Break has not been called first.
                DebugState state = (DebugState)qe.Host.DebugSession;
                state.LimitScope = null; // don't limit steps any further
                XmlInfoSet x = debug_StepOnly(application, true);
                return x;
            }
        
            // --
            // debug:Continue
            // --
            // continue to run out of the debugger
            static public void debug_Continue(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;

                if (Radeo.Utilities.Utility.ActionSender.FormStatus == null)
                {
                    throw new ApplicationException("No session is active for debugging");
                }

                if (qe.Host.DebugSession == null)
                {
                    throw new ApplicationException("Call debug:Break first - no debugger active");
                }

                DebugState state = (DebugState)qe.Host.DebugSession;
                qe.Host.DebugTrace("Debugger", "Finished debugging in session " + Radeo.Utilities.Utility.ActionSender.FormStatus.ToString() + " for debug session " + state.SessionID);

                // The session is cleared first, so that the released script runs its later lines
                // without breaking; then both events are set so that a script blocked on either
                // one is released.
                qe.Host.DebugSession = null;
                state.Acked.Set();
                state.NewLine.Set();
            }

            // --
            // debug:AbortBreak
            // --
            // aborts the debugger and operation of Cyvovex
            static public void debug_Abort(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;

                if (Radeo.Utilities.Utility.ActionSender.FormStatus == null)
                {
                    throw new ApplicationException("No session is active for debugging");
                }

                if (qe.Host.DebugSession == null)
                {
                    throw new ApplicationException("Call debug:Break first - no debugger active");
                }

                DebugState state = (DebugState)qe.Host.DebugSession;
                // The session is not cleared here. The running script reads Abort once it is
                // released by the two Set calls below.
                state.Abort = true;
                state.Acked.Set();
                state.NewLine.Set();
            }

            // --
            // function:SetPriority(priority:required)
            // --
            // sets the priority for the current action - 0 is lowest, 100 is highest priority
            static public void SetPriority(object application, int priorPerc)
            {
                QueryExpressions qe = (QueryExpressions)application;
                if (qe.Host.AccountManager.IsHosted == true)
                {
                    throw new ApplicationException("SetPriority is not available in the hosted environment");
                }
                ThreadPriority prior = ThreadPriority.Normal;
                // The percentage is mapped in bands: 100 gives Highest, 75–99 AboveNormal, 50–74
                // Normal, 25–49 BelowNormal and 0–24 Lowest. Values above 100 or below 0 stay
                // Normal.
                if (priorPerc == 100)
                {
                    prior = ThreadPriority.Highest;
                }

                if (priorPerc < 100 && priorPerc >= 75)
                {
                    prior = ThreadPriority.AboveNormal;
                }

                if (priorPerc < 75 && priorPerc >= 50)
                {
                    prior = ThreadPriority.Normal;
                }

                if (priorPerc < 50 && priorPerc >= 25)
                {
                    prior = ThreadPriority.BelowNormal;
                }

                if (priorPerc < 25 && priorPerc >= 0)
                {
                    prior = ThreadPriority.Lowest;
                }

                // Only the current worker thread's priority is changed, and it is not restored
                // when the action ends.
                Thread.CurrentThread.Priority = prior;
            }

            // --
            // GetNewPosition()
            // --
            // gets the next position for a new record inserted into the sorted list
            static public double GetNewPosition(object application)
            {
                return (double)Schema.ElementField.GetDefaultValue("=CreatePosition()");
            }
        
            // --
            // CloseFiles()
            // --
            // close views files
            static public void CloseFiles(object application, IDataSourceNode node)
            {
                foreach (DictionaryEntry entry in ((IDictionaryEnumerable) node).GetDictionaryEnumerable())
                {
                    if (entry.Value is FileData)
                    {
                        ((FileData)entry.Value).FileStream.Close();
                    }
                }
            }
        
            // --
            // CloseFile()
            // --
            // close views file
            static public void CloseFile(object application, FileData fd)
            {
                if (fd.FileStream != null) fd.FileStream.Close();
            }
        
            // --
            // CloneFile()
            // --
            // copy a file to a new file
            static public FileData CloneFile(object application, FileData file)
            {
                if (file == null) return null;
                QueryExpressions qe = (QueryExpressions)application;
                string tfile = qe.Host.GetTempFileName();
                StreamWriter sw = new StreamWriter(tfile);
                Radeo.Utilities.Utility.CopyStream(file.FileStream, sw.BaseStream, null, -1);
                // Both streams are rewound after the copy. The source is reset so it can be read
                // again by the caller; the writer's rewind comes just before Close and has no
                // lasting effect.
                file.FileStream.Seek(0, SeekOrigin.Begin);
                sw.BaseStream.Seek(0, SeekOrigin.Begin);
                sw.Close();
                // The copy is a new temp-file-backed FileData. Only ContentType and FileName are
                // carried over from the source.
                FileData filex = new FileData(tfile, false);
                filex.ContentType = file.ContentType;
                filex.FileName = file.FileName;
                return filex;
            }

            // --
            // GetRandomRecordPath
            // --
            // gets the path of a randomly chosen record matching the given path
            static public CPathExpression GetRandomRecordPath(object application, CPathExpression path)
            {
                QueryExpressions qe = (QueryExpressions)application;
                string db_name = ((Workspace)((QueryExpressions)application).Host).ProjConfig.DefaultDatabase;
                IQuerySourceSession session = qe.Host.Resolve(db_name) as IQuerySourceSession;
                IDataSourceSequence seq = qe.Host.RunSnapshotQuerySequence(session.StartSession(), path, new FieldReference[] { new FieldReference("ID") });
                // An empty result returns null and never throws, so callers must handle a null
                // path.
                if (seq == null || ((ICollection)seq).Count == 0) return null;
                int index = qe.rnd.Next(((ICollection)seq).Count);
                // ItemAt is 1-based here, so the 0-based random index is shifted by one. For
                // example, with 5 records Next(5) gives 0..4 and the items read are 1..5.
                IDataSourceNode node = seq.ItemAt(index + 1) as IDataSourceNode;
                // The path is cloned first so that adding the ID predicate does not change the
                // caller's path.
                path = path.Clone();
                path.GetLastPathItem().GetPredicate().AddPredicate("ID", node.GetChildData("ID"));
                return path;
            }

            // --
            // qr_CreateAsESCPOS
            // Create a QR code to send to a receipt printer
            // params: <text>, <pixelSize:double>
            // retuns: string = ESCPOS commands for printer
            static public string qr_CreateAsESCPOS(object application, string text, double pixelSize)
            {
                ObleRen.QR.QRCodeProcessor qr = new ObleRen.QR.QRCodeProcessor();
                text = Radeo.Utilities.Utility.RemoveDoubleQuotes(text);
                return qr.GetESCPOSData(text, pixelSize);
            }

            // --
            // qr_CreateAsText
            // Create a QR code drawn with text characters
            // params: <text>, <pixelChar:string>, <spaceChar:string>, <newLineChar:string>
            // retuns: string = the QR code as text
            static public string qr_CreateAsText(object application, string text, string pixelChar, string spaceChar, string newLineChar)
            {
                text = Radeo.Utilities.Utility.RemoveDoubleQuotes(text);
                pixelChar = Radeo.Utilities.Utility.RemoveDoubleQuotes(pixelChar);
                spaceChar = Radeo.Utilities.Utility.RemoveDoubleQuotes(spaceChar);
                newLineChar = Radeo.Utilities.Utility.RemoveDoubleQuotes(newLineChar);
                ObleRen.QR.QRCodeProcessor qr = new ObleRen.QR.QRCodeProcessor();
                StringBuilder sb = new StringBuilder();
                using (Bitmap im = qr.GenerateQRCodeImage(text, 1, ObleRen.QR.QRCodeGenerator.ECCLevel.M))
                {
                    for (int y = 0; y < im.Height; y++)
                    {
                        for (int x = 0; x < im.Width; x++)
                        {
                            Color pixel = im.GetPixel(x, y);
                            // Any pixel with a red channel below 50 counts as dark. The image is
                            // rendered at a pixel size of 1, so each module maps to one character.
                            if (pixel.R < 50)
                            {
                                sb.Append(pixelChar);
                            }
                            else
                            {
                                sb.Append(spaceChar);
                            }
                        }
                        sb.Append(newLineChar);
                    }
                }
                return sb.ToString();
            }

            // --
            // qr_CreateAsPNG
            // Create a QR code to include inline in an email or message
            // params: <text>, <pixelSize:double>, <filename:string>
            // retuns: fd
            static public FileData qr_CreateAsPNG(object application, string text, double pixelSize, string filename)
            {
                text = Radeo.Utilities.Utility.RemoveDoubleQuotes(text);
                filename = Radeo.Utilities.Utility.RemoveDoubleQuotes(filename);
                ObleRen.QR.QRCodeProcessor qr = new ObleRen.QR.QRCodeProcessor();
                // The pixel size is truncated to an int. The Bitmap and the MemoryStream are not
                // disposed here; the bytes are copied out with ToArray.
                Bitmap bmp = qr.GenerateQRCodeImage(text, (int)pixelSize, ObleRen.QR.QRCodeGenerator.ECCLevel.M);
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Png);
                ms.Seek(0, SeekOrigin.Begin);

                FileData fd = new FileData();
                fd.FileName = filename;
                fd.Bytes = ms.ToArray();
                fd.ContentType = "image/png";
                return fd;
            }

            static public XmlSequence image_OCR2(object application, ZenriNex.FileData file)
            {
                // This returns null when the "Text" entry is missing or is not an XmlSequence.
                XmlInfoSet xis = image_OCREx(application, file, false);
                return xis["Text"] as XmlSequence;
            }

            // --
            // barcode_scan(<image_file_data>)
            // --
            // scans an image for barcodes of typical 1 and 2d styles and returns the contents of the first for further processing
            static public string image_BarCodeScan(object application, FileData file)
            {
                QueryExpressions qe = (QueryExpressions)application;
                ObleRen.QR.QRCodeProcessor qrWorker = new ObleRen.QR.QRCodeProcessor();
                // This returns only the first barcode the processor decodes.
                return qrWorker.Decode(qe.Host, file);
            }

            // --
            // Function image_OCR(<file_data>)
            // --
            // does ocr on an image / image file
            static public string image_OCR(object application, ZenriNex.FileData file)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // first remove lines from image --  
                // this is no longer controlled by a parameter - it either works or not
                file = image_OCRPreprocess(application, file);

                // start process of actually scanning the file
                string process1 = @"c:\program files (x86)\tesseract-ocr\tesseract.exe";
                if (File.Exists(process1) == false)
                {
                    throw new ApplicationException("The OCR (Tesseract compatible) module could not be found. Please install first.");
                }

                string tfile = qe.Host.GetTempFileName();
                // The extension is changed to .png so that the OCR executable treats the copied
                // image as a PNG file. The original temp name from GetTempFileName is never used
                // after this.
                tfile = Path.ChangeExtension(tfile, ".png");

            
                string tfile2 = qe.Host.GetTempFileName();
                StreamWriter sw = new StreamWriter(tfile);
                // The copy starts at the stream's current position, so the file returned by
                // image_OCRPreprocess has to be positioned at its start.
                Radeo.Utilities.Utility.CopyStream(file.FileStream, sw.BaseStream, null, -1);
                sw.Close();

                
                string process1args = "\"" + tfile + "\" \"" + tfile2 + "\"";

                try
                {
                    System.Diagnostics.ProcessStartInfo pinfo = new System.Diagnostics.ProcessStartInfo(process1);
                    pinfo.Arguments = process1args;
                    pinfo.RedirectStandardOutput = true;
                    pinfo.RedirectStandardError = true;
                    pinfo.CreateNoWindow = true;
                    pinfo.UseShellExecute = false;  // hide form
                    pinfo.ErrorDialog = false; 

                    using (System.Diagnostics.Process p1 = System.Diagnostics.Process.Start(pinfo))
                    {
                        // This waits with no timeout, so a hung OCR process blocks this script
                        // action indefinitely.
                        p1.WaitForExit();
                    }

                    // Tesseract appends ".txt" to the output base name it is given, so the text is
                    // read from tfile2 + ".txt" and not from tfile2 itself.
                    string retStr = System.IO.File.ReadAllText(tfile2 + ".txt");
                    // The newline characters are trimmed before the carriage returns, so a
                    // trailing "\r\n" is only partly removed: the '\n' goes first, then the '\r'
                    // it exposes.
                    return retStr.Trim(new char[] { '\n' }).Trim(new char[] { '\r' });
                }
                catch (Exception ex)
                {
                    // Any failure in starting the process, waiting on it or reading its output is
                    // rethrown as a single ApplicationException that keeps only the inner message.
                    throw new ApplicationException("Unable to run the OCR, is the OCR module installed correctly? : " + ex.Message);
                }
                finally
                {
                    // Only tfile and tfile2 are deleted here, and the "<tfile2>.txt" file that the
                    // OCR run writes is left in the temp folder.
                    File.Delete(tfile);
                    File.Delete(tfile2);
                }
            }
        }
    }
}
