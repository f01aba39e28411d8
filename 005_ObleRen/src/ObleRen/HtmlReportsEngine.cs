/*
 * Turns a template text into a tree of TextItem, Field and Block commands, then expands that tree
 * against a data node and appends the output to a StringBuilder. Compile tokenizes on '$' and '~'
 * markers: '$cmd$' opens a nested block that runs to '$end$', and '~cmd~' emits a field value;
 * AdjustBlock then moves row, paragraph and run tags across block edges. Expand walks the items:
 * literal text is copied, fields go through ProcessFieldCommand, and blocks go through
 * ProcessBlockExpand, which repeats for a sequence or gates on a bool or string. The private
 * context field holds the current node for expression callbacks and is saved and restored around
 * nested expansion. For Word12 the package is unzipped to a temp folder, document.xml is expanded,
 * charts and hyperlinks get new relationship entries, and the folder is rezipped and converted
 * through the host.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using AppSharp.XAML;
using GenParser.ExpressionEngine;
using Radeo.Utilities;
using ZenriNex;
using System.Reflection;
using System.Xml;
using System.Diagnostics;
using Microsoft.Win32;
using WebViewServer;
using ObleRen.Zip;

namespace ObleRen
{
	/// <summary>
	/// The HtmlReportsEngine compiles an HTML text document into a command set. The command set
	/// is then executed with different data contexts
	/// </summary>
    public partial class HtmlReportsEngine
    {
        /// <summary>
        /// Only read by ProcessBlockExpand: when true, a block without an '=' formula must name a
        /// field of the node's schema element, or an exception is raised.
        /// </summary>
        public bool EnforceSchema = false;                                              // if set to true the parse will enforce schema conflicts
        /// <summary>
        /// Each entry is copied into ScriptState.Vars whenever SetUpBizScriptVars runs, so scripts
        /// see these values on every evaluation.
        /// </summary>
        public System.Collections.Hashtable Variables = null;                           // used for variables in BizScript version (v3)
        /// <summary>
        /// Consulted only for block formulas starting with '=' and for field commands that start
        /// with '.' or '=' or contain ':'; plain field names never reach the script engine.
        /// </summary>
        public bool Version3 = false;                                                   // if true the 3.0 formula engine will be used
        /// <summary>
        /// Supplies the application path for #include files and the temp folders and file
        /// conversion for Word output, and is handed to BizScript and to FunctionObject before use.
        /// </summary>
        public ZenriNex.IQueryEngineHost Host = null;
        /// <summary>
        /// Its StringTable is checked first by GetName when a name list is passed, so it must be
        /// set before a '?' field runs.
        /// </summary>
        public ReportsCtl Owner = null;

        /// <summary>
        /// Method resolves names against this object's public methods, setting its Host and Engine
        /// before each lookup.
        /// </summary>
        public Functions FunctionObject = new Functions();
        /// <summary>
        /// When set, GetSeqToNodeKeyName formats DateTime key titles with it; null falls back to a
        /// month/day pattern, with the year added for other years.
        /// </summary>
        public string FormatDate;
        /// <summary>
        /// Used for doubles when no schema field is known and for numeric schema fields; for
        /// example 1234.5 formats as "1,234.5".
        /// </summary>
        public string FormatDecPlaces = "#,###,###,###,###.##";
        /// <summary>
        /// Makes ResolveFields return null instead of throwing on an unknown name, so callers fall
        /// back to dynamic GetChildData lookups.
        /// </summary>
        public bool LateBinding = false;
        /// <summary>
        /// Read by Format for line-break conversion and by GetCommand for stripping XML from Word12
        /// commands; Compile's type argument does not change it.
        /// </summary>
        public ReportFileDef.ReportType OutputType;
        /// <summary>
        /// Set by the precompiled ProcessText overload; Functions.Global resolves its field paths
        /// against this node instead of the current context.
        /// </summary>
        public IDataSourceNode Input = null;
        public CPathExpression ContextPath = null;
        /// <summary>
        /// When true, CheckForChartOrHyperlink returns text untouched, so no chart or hyperlink
        /// rewriting happens.
        /// </summary>
        [NonSerialized] public bool ContainsOnlyHtml = false;
        /// <summary>
        /// Compiled include files keyed by file name; the same dictionary object is handed to
        /// nested include engines, so each file is compiled once per engine chain.
        /// </summary>
        public Dictionary<String, Block> FilesCache = null;

        /// <summary>
        /// The Version3 evaluator, used for both single expressions and multi-line scripts.
        /// </summary>
        internal BizScript.QueryExpressions BizScript = new BizScript.QueryExpressions();
        /// <summary>
        /// Passed by ref to every BizScript call so variables set by one expression stay visible to
        /// later ones in the same run.
        /// </summary>
        internal BizScript.QueryExpressions.ProgramState ScriptState = new BizScript.QueryExpressions.ProgramState();
        /// <summary>
        /// The non-Version3 evaluator; names it cannot resolve are sent to FunctionsExec.
        /// </summary>
        private ExpressionEngine ExpressionEngine;
        /// <summary>
        /// The node that expressions treat as 'this'; read by FunctionsExec, GetName and the
        /// Functions helpers, and saved and restored by Expand, ProcessBlockExpand and
        /// ProcessBlockCommand.
        /// </summary>
        private IDataSourceNode context;

        /// <summary>
        /// A command equal to a key returns the stored value directly; a block whose command is a
        /// key expands unconditionally; #include markers are also stored here to count nesting.
        /// </summary>
        public Hashtable Constants = null;
        internal string FromInclude = null;
        /// <summary>
        /// Raised by one on a nested engine when its #include marker is already in Constants; once
        /// it passes 2 the include produces empty output, which bounds self-including templates.
        /// </summary>
        internal int IncludeDepth;

        //----- Added as command line options for internal reports
        public bool AllowXmlValues = false;
        /// <summary>
        /// Copied to the tokenizer's ProcessQuotes in Compile.
        /// </summary>
        public bool AllowQuotes = false;
        /// <summary>
        /// When false, chart points equal to ChartBlankNum are removed and left out of the axis
        /// minimum.
        /// </summary>
        public bool AllowChartZeros = false;
        /// <summary>
        /// The chart value treated as blank unless AllowChartZeros is set; with the default 0, zero
        /// points are dropped from the chart cache.
        /// </summary>
        public double ChartBlankNum = 0;
        //-----

        public bool ApplyFormatting = true;

        /// <summary>
        /// Application is set to this engine, which the Functions helpers cast back from their
        /// application argument, and PluginProperties routes unresolved names to FunctionsExec.
        /// </summary>
        public HtmlReportsEngine()
        {
            ExpressionEngine = new ExpressionEngine();
            ExpressionEngine.Application = this;
            ExpressionEngine.PluginProperties += new ExpressionEngine.PropertyGetDelegate(FunctionsExec);
        }

        /// <summary>
        /// Compiles a document into a command block tree
        /// </summary>
        /// <param name="text">Input text</param>
        /// <param name="data">Input data</param>
        /// <param name="type">The report output type</param>
        /// <param name="baseFolder">The base folder of the document</param>
        /// <returns></returns>
        public Block Compile( string text, IDataSource data, ReportFileDef.ReportType type, string baseFolder )
        {
            // go through the commands and gather them into a tree-like command structure that
            // can be executed against a data context

            // wrap an artificial root node around the input sequence and use it as the root
            // sequence
            if (data is IDataSourceSequence)
            {
                // A top-level sequence is hung under a synthetic node as child "Root", so the
                // template can address the whole sequence by that name.
                IDataSourceSequence seq = (IDataSourceSequence)data;
                XmlInfoSet wrapper = new XmlInfoSet();
                wrapper.Add("Root", seq);
                if( seq.Schema != null )
                {
                    // The wrapper's schema makes "Root" a field of the sequence's element type,
                    // which lets ResolveFields check paths that start at Root.
                    wrapper.Schema = Schema.CreateSimpleSchema("Root", "Root", seq.Schema.FindElement(seq.SchemaElementName));
                    wrapper.SchemaElementName = "Root";
                }

                data = wrapper;
            }

            IDataSourceNode root = (IDataSourceNode)data;
            // '~', '$', '<' and '>' are always split out as separate tokens, so markers and tag
            // brackets are never fused with neighbouring text.
            Tokenizer tokens = new Tokenizer();
            tokens.SetAlwaysSeparate( "~$<>" );
            tokens.SetSymbols( tokens.constSymbols + " " );
            tokens.ProcessQuotes = AllowQuotes;

            tokens.Read(text);

            // The top level is compiled as a General block named "Root" that runs to end of input;
            // nested blocks are built by recursion inside ProcessBlock.
            Block result = ProcessBlock("Root", tokens);
            // The root has no neighbours, so this call only recurses into child blocks to move
            // their edge tags.
            AdjustBlock(null, result, null, type);

            return result;
        }

        public string ProcessText(string text, IDataSource nd, ReportFileDef.ReportType type, string baseFolder)
        {
            // Line breaks and tabs are turned into placeholders before tokenizing and restored at
            // 122, so they pass through the token stream unchanged; only "\r\n" pairs are
            // protected, not lone "\n".
            text = text.Replace("\r\n", "[!CR!]");
            text = text.Replace("\t", "[!TAB!]");

            StringBuilder stream = new StringBuilder();
            Block root = Compile(text, nd, type, baseFolder);
            Expand(stream, root, nd, baseFolder);

            // Restores the placeholders from 115, including any emitted by included templates or
            // field values.
            string result = stream.ToString();
            result = result.Replace("[!CR!]", "\r\n");
            result = result.Replace("[!TAB!]", "\t");
            return result;
        }

        public string ProcessText(Block precompiled, IDataSource nd, ReportFileDef.ReportType type, string baseFolder)
        {
            // No placeholder translation happens here, so precompiled text is emitted exactly as
            // it was compiled.
            Input = (IDataSourceNode)nd;
            StringBuilder stream = new StringBuilder();
            Expand(stream, precompiled, nd, baseFolder);
            return stream.ToString();
        }

        /// <summary>
        /// Process a report file and return the contents
        /// </summary>
        public byte[] Start(ref string filename, IDataSourceSequence seq, ReportFileDef.ReportType type)
        {
            // A fresh ExpressionEngine per run drops any state from earlier runs; its hooks are
            // wired the same way as in the constructor.
            ExpressionEngine = new ExpressionEngine();
            ExpressionEngine.Application = this;
            ExpressionEngine.PluginProperties += new ExpressionEngine.PropertyGetDelegate(FunctionsExec);

            // Text-like outputs read the template as UTF-8, expand it against the sequence and
            // return the UTF-8 bytes of the result.
            if (type == ReportFileDef.ReportType.HTML || type == ReportFileDef.ReportType.Text || type == ReportFileDef.ReportType.CSV )
            {
                string doc = null;
                StreamReader reader = new StreamReader(filename, UTF8Encoding.UTF8);
                doc = reader.ReadToEnd();
                reader.Close();

                string str = ProcessText(doc, seq, type, null);
                return UTF8Encoding.UTF8.GetBytes( str );
            }
            else if (type == ReportFileDef.ReportType.Word12)
            {
                // Word output goes through the unzip, expand, rezip and convert path; filename is
                // replaced with the path of the converted file.
                return ProcessWordFileToPdf( this, Host, ref filename, seq );
            }
            // Any other report type yields null.
            return null;
        }

        /// <summary>
        /// prev and next are the TextItems on either side of this block in its parent; tag text is
        /// cut from them and glued onto this block's first and last TextItem.
        /// </summary>
        private void AdjustBlock(TextItem prev, Block block, TextItem next, ReportFileDef.ReportType type)
        {
            /*
             * We need to adjust the commands to make the syntax parse rules more natural to the authors. Specifically we need
             * to adjust row/paragraph start tags that occur just before a $ block or fields that occur within these start tags so
             * they are included as part of the block.
             * 
             * $(table:xyz)<tr valign=top> $(para:xyz)<p>~a:b~ - before  
             *                 ^^^^^^^^^^   ^^^^^^^^^^^^ - moved to start of block  
             * $(table-xyz)<tr< valign=top>> $(para-xyz)<p<>~a-b~> - after
             * 
             */
            string rowStart = null;
            string paraStart = null;
            string rowEnd = null;
            string paraEnd = null;
            string wordStart = null;
            string wordEnd = null;
            string wordStart1 = null;
            string wordEnd1 = null;

            // Tag prefixes are matched case-insensitively below, so "<tr" in the source matches
            // "<TR".
            if (type == ReportFileDef.ReportType.HTML)
            {
                rowStart = "<TR";
                paraStart = "<P";
                rowEnd = "</TR>";
                paraEnd = "</P>";

                wordStart1 = "";
                wordEnd1 = "";
            }

            // Word12 also moves whole runs for General blocks; for HTML wordStart and wordEnd stay
            // null, so General blocks move nothing.
            if (type == ReportFileDef.ReportType.Word12)
            {
                rowStart = "<W:TR";
                paraStart = "<W:P"; 
                wordStart = "<W:R";
                rowEnd = "</W:TR>";
                paraEnd = "</W:P>"; 
                wordEnd = "</W:R>";
                wordStart1 = "<W:T";
                wordEnd1 = "</W:T>";
            }

            // Nested blocks normally start and end with a TextItem, because ProcessBlock flushes
            // pending text before every marker and before '$end$'.
            TextItem child1 = block.Items.Count == 0 ? null : block.Items[0] as TextItem;
            TextItem childN = block.Items.Count == 0 ? null : block.Items[block.Items.Count - 1] as TextItem;

            int till = 200;
            if (prev != null)
            {
                string wk;

                // A Word block returns here when it has a preceding item, which also skips the
                // end-tag move and the recursion into its children.
                if (block.BlockType == BlockTypes.Row )
                    wk = rowStart;
                else if (block.BlockType == BlockTypes.Paragraph)
                    wk = paraStart;
                else if (block.BlockType == BlockTypes.Word)
                    return;
                else
                    wk = wordStart;

                if (wk != null)
                {
                    int mv = prev.Text.Length;

                    // The tag must be followed by a space or '>', so "<W:P" matches "<w:p>" or
                    // "<w:p w:rsid=..>" but not "<w:pPr>"; the last such tag in prev is chosen.
                    int st = prev.Text.LastIndexOf(wk + " ", StringComparison.OrdinalIgnoreCase);
                    if (st == -1)
                        st = prev.Text.LastIndexOf(wk + ">", StringComparison.OrdinalIgnoreCase);
                    if (st != -1)
                    {
                        // For "<tr valign=top>$table:rows$<td>" the prev text ends with the row
                        // tag, which moves to the front of the block so each repetition emits its
                        // own row start.
                        child1.Text = prev.Text.Substring(st) + child1.Text;
                        prev.Text = prev.Text.Substring(0, st);
                    }
                }
            }

            if (next != null)
            {
                string wk;
                if (block.BlockType == BlockTypes.Row)
                    wk = rowEnd;
                else if (block.BlockType == BlockTypes.Paragraph)
                    wk = paraEnd;
                else if (block.BlockType == BlockTypes.Word)
                    wk = wordEnd1;
                else
                    wk = wordEnd;

                if (wk != null)
                {
                    String nt = next.Text;
                    // The first end tag in next is moved: for next "</tr></table>" the block's
                    // last text gains "</tr>" and next keeps "</table>".
                    int idx = nt.IndexOf(wk, StringComparison.OrdinalIgnoreCase);
                    if (idx != -1 )
                    {
                        idx += wk.Length;
                        childN.Text += nt.Substring(0, idx);
                        next.Text = nt.Substring(idx);
                    }
                }
            }

            // iteratate on subblocks
            int cnt = 0;
            // Each child block is adjusted with the TextItems beside it in this block's list; an
            // empty preceding text falls back to this block's own prev.
            foreach (CommandType tp in block.Items)
            {
                if (tp is Block)
                {
                    TextItem lastSafe = cnt >= block.Items.Count ? null : block.Items[cnt - 1] as TextItem;
                    if (lastSafe != null && string.IsNullOrEmpty(lastSafe.Text))
                        lastSafe = prev;

                    // A child block is adjusted only when some item follows it in the list.
                    if (block.Items.Count > cnt + 1)
                    {
                        TextItem nextSafe = block.Items[cnt + 1] as TextItem;
                        if (string.IsNullOrEmpty(nextSafe.Text))
                            lastSafe = next;

                        AdjustBlock(lastSafe, tp as Block, nextSafe, type);
                    }
                }
                cnt++;
            }
        }

        /// <summary>
        /// Base type of the compiled tree; Dump writes a debug form, and this base writes nothing,
        /// so Field items are absent from dumps.
        /// </summary>
        public class CommandType
        {
            public virtual void Dump(StreamWriter writer)
            {
            }
        }

        /// <summary>
        /// A command block is used for looping
        /// </summary>
        public class Block : CommandType
        {
            /// <summary>
            /// Items appear in document order, and Expand runs them in that order.
            /// </summary>
            public List<CommandType> Items = new List<CommandType>();
            /// <summary>
            /// After ProcessBlock strips any table:/para:/word: prefix this holds a field name, a
            /// colon path, an '=' formula, "notlast", a constant name, or any of these negated with
            /// '!'.
            /// </summary>
            public string Command;
            /// <summary>
            /// Passed by ref into the script engine, so whatever it caches survives across
            /// repetitions of the same block.
            /// </summary>
            [NonSerialized]
            public object ScriptCache;

            /// <summary>
            /// Chooses which tag pair AdjustBlock moves to the block's edges.
            /// </summary>
            public BlockTypes BlockType;

            public override void Dump(StreamWriter writer)
            {
                writer.Write("<Block name=\"" + Command + "\">");
                foreach (CommandType comm in Items)
                {
                    comm.Dump(writer);
                }
                writer.Write("</Block>");
            }
        }

        /// <summary>
        /// Row comes from a "table:" prefix, Paragraph from "para:", Word from "word:", and General
        /// from no prefix.
        /// </summary>
        public enum BlockTypes
        {
            Paragraph,
            Row,
            Word,
            General
        }

        /// <summary>
        /// An expansion of a piece of data
        /// </summary>
        public class Field : CommandType
        {
            /// <summary>
            /// The trimmed text between two '~' markers.
            /// </summary>
            public string Command;
            /// <summary>
            /// Per-field cache handed by ref to the script engine, as for Block.ScriptCache.
            /// </summary>
            public object ScriptCache;
        }

        /// <summary>
        /// A piece of literal text
        /// </summary>
        public class TextItem : CommandType
        {
            /// <summary>
            /// A literal span of the template in which "$$" and "~~" have already been collapsed to
            /// single characters.
            /// </summary>
            public string Text;

            public override void Dump(StreamWriter writer)
            {
                writer.Write(Text);
            }
        }

        /// <summary>
        /// Resolves a set of names one way or another
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="node"></param>
        /// <param name="list"></param>
        /// <returns>Return the resolved fields</returns>
        private static List<Schema.ElementField> ResolveFields(HtmlReportsEngine engine, IDataSourceNode node, List<string> list)
        {
            // Walks the names against schema elements, starting from the node's own element, and
            // returns one ElementField per name; a node without a schema yields null.
            if( list == null )
                return null;

            List<Schema.ElementField> retlist = new List<Schema.ElementField>();

            Schema.ComplexType node2 = null;
            if( node.Schema == null )
                return null;
            node2 = node.Schema.FindElement(node.SchemaElementName);

            string lastFieldName = null;
            Schema.ComplexType lastNode = null;
            IDataSource current = (IDataSource)node;

            Schema.ElementField lastFieldObj = null;
            foreach (string name in list)
            {
                // "_" entries are skipped and produce no output entry.
                if (name == "_")
                    continue;

                // The previous field had no resolvable element type, so the path cannot continue
                // past it.
                if (node2 == null)
                {
                    if (engine.LateBinding)
                        return null;
                    
                    throw new ApplicationException("Unable to resolve field " + (lastFieldName == null ? name : lastFieldName) + " in " + ((lastNode == null) ? node.SchemaElementName : lastNode.Name));
                }

                // A numeric name after a field becomes a "$INDEX" pseudo-field whose Description
                // carries the number; for ["Orders","2","Total"], "2" gives index 2 and "Total" is
                // still looked up in the Orders element type.
                if (lastFieldObj != null && char.IsNumber(name[0]))
                {
                    Schema.ElementField newf = new Schema.ElementField();
                    newf.ID = "$INDEX";
                    newf.Description = int.Parse(name);
                    retlist.Add(newf);
                    continue;
                }
                // An unknown name yields null under LateBinding and throws otherwise.
                Schema.ElementField next = node2.FindField(name);
                lastFieldObj = next;
                if (next == null)
                {
                    if (engine.LateBinding)
                        return null;
                    throw new ApplicationException("Unable to resolve field " + name + " in " + node2.Name);
                }

                retlist.Add(next);
                lastFieldName = name;
                lastNode = node2;
                // The child is read from the starting node, not from the previous step, so for
                // deeper names this is usually null and the fallback at 409 supplies the type.
                current = node.GetChildData(name) as IDataSource;
                if (current != null)
                    node2 = ((IProvidesSchema)current).Schema.FindElement(((IProvidesSchema)current).SchemaElementName);
                else
                    node2 = null;

                // Falls back to the element type named by the field's ComplexType in the owning
                // schema.
                if (node2 == null)
                    node2 = lastNode.OwnerSchema.FindElement(next.ComplexType);
            }

            return retlist;
        }


        /// <summary>
        /// Gets the name of the last name in the resolution chain
        /// </summary>
        /// <param name="application">The report engine</param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public static object GetName2( object application, List<string> fields )
        {
            // Forwards a name list to GetName.
            return GetName(application, fields);
        }

        /// <summary>
        /// Returns a display title; GetName fields, written as '~?x~', arrive here with context
        /// already set to the current node.
        /// </summary>
        public static object GetName(object application, object field)
        {
            HtmlReportsEngine engine = (HtmlReportsEngine)application;
            IDataSourceNode ctx = ((HtmlReportsEngine)application).context;

            // A missing argument shows as "?".
            if (field == null)
                return "?";

            // When the first name is a key of the owner's string table, that entry's value is
            // returned instead of a schema title.
            if (field is List<string>)
            {
                List<string> rawstring = (List<string>)field;
                if (engine.Owner.StringTable.Contains(rawstring[0]))
                {
                    ReportsCtl.ReportStringLookup s = (ReportsCtl.ReportStringLookup)engine.Owner.StringTable[rawstring[0]];
                    return s.Value.ToString();
                }
            }

            if (field is Schema.ElementField)
                return ((Schema.ElementField)field ).GetTitle();

            // A single name is resolved in the current context and the first field's title is
            // used.
            if (field is string)
                return ResolveFields(engine, ctx, new List<string>( new string[]{field.ToString()}))[0].GetTitle();
            
            // A path such as ["Orders","Total"] resolves each step, then re-finds each later field
            // by name in the previous field's element type and returns the last one's title, or ""
            // when nothing resolves.
            if (field is List<string>)
            {
                List<string> list = (List<string>)field;
                Schema.ElementField last = null;
                List<Schema.ElementField> result = ResolveFields(engine, ((HtmlReportsEngine)application).context, list);
                if (result != null)
                {
                    foreach (Schema.ElementField next in result)
                    {
                        if (last == null)
                            last = next;
                        else
                        {
                            Schema.ComplexType element = last.Parent.OwnerSchema.FindElement(last.ComplexType);
                            last = element.FindField(next.Name);
                        }
                    }
                }

                if (last == null)
                    return "";

                return last.GetTitle();
            }

            return null;
        }

        /// <summary>
        /// Looks up a method by name on the functions object or on the engine
        /// </summary>
        /// <param name="methodName"></param>
        /// <returns></returns>
        private MethodInfo[] Method(string methodName)
        {
            // The shared FunctionObject is refreshed with Host and this engine on every lookup,
            // because its instance methods read them.
            Functions functionObject = FunctionObject;
            functionObject.Host = Host;
            functionObject.Engine = this;

            // Functions is searched with the exact name first; GetMethod throws if a name matches
            // more than one overload there.
            MethodInfo methodInfo = typeof(Functions).GetMethod(methodName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public);
            if (methodInfo == null)
            {
                // Then this engine's type is searched with the UpperInitial form of the name; a
                // single-element array wraps the hit so the expression engine receives a method
                // list.
                methodInfo = GetType().GetMethod(methodName.UpperInitial(), BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public);
                if (methodInfo == null)
                    return null;
            }

            return new MethodInfo[] { methodInfo };
        }


        /// <summary>
        /// Increments index once per call and returns the field key for one sequence item, setting
        /// title to its display text.
        /// </summary>
        private static string GetSeqToNodeKeyName(HtmlReportsEngine engine, IDataSourceNode node, Schema.ElementField field, ref int index, ref string title)
        {
            // Dates use the running index as key, so the first two dated items get keys "1" and
            // "2" while their titles carry the formatted dates.
            if (field.PrimitiveDataType == typeof(DateTime))
            {
                index++;
                DateTime dt = (DateTime)node.GetChildData(field.Name);
                if (engine.FormatDate != null)
                    title = dt.ToString(engine.FormatDate);
                else if (dt.Year == DateTime.Now.Year)
                    title = dt.ToString("M/dd");
                else
                    title = dt.ToString("M/dd/yy");

                return index.ToString();
            }
            else
            {
                // Other types use the value text as both key and title; a null value returns ""
                // and leaves title as the caller set it.
                index++;
                object x = node.GetChildData(field.Name);
                if (x == null)
                    return "";
                title = x.ToString();
                return x.ToString();
            }
        }

        /// <summary>
        /// Compiles or returns a variable value
        /// </summary>
        /// <param name="engine">The shadow formula engine</param>
        /// <param name="command">The formula</param>
        /// <returns></returns>
        private object FunctionsExec(ExpressionEngine engine, string command)
        {
            // The callback through which the expression engine resolves every bare token; command
            // must be non-empty because its first character is read.
            if (command[0] == '\'' || command[0] == '"')
                return command.RemoveQuotes();

            // Tokens starting with a digit or a symbol character are parsed as invariant-culture
            // doubles, so "2.5" is 2.5 whatever the thread culture.
            if (char.IsNumber(command[0]) || char.IsSymbol(command[0]))
                return Double.Parse( command, System.Globalization.CultureInfo.InvariantCulture );

            string firstUC = command[0].ToString().ToUpper() + command.Substring(1);
            // Method names take precedence over data names, first as written and then with an
            // uppercased first letter.
            if (Method(command) != null)
                return Method(command);
            else if (Method(firstUC) != null)
                return Method(firstUC);
            else if (command == "this")
                return context;
            else if (command.Contains(":"))
            {
                // "Orders:Total" becomes ["Orders","Total"], which ResolveFields and the Functions
                // helpers treat as a path; a plain name becomes a one-item list.
                List<string> result = new List<string>(command.Split(':'));
                return result;
            }
            else
                return new List<string>(new string[] { command });
        }

        /// <summary>
        /// Execute a command against a data context
        /// </summary>
        /// <param name="node"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        private object ProcessBlockCommand(IDataSourceNode node, string command, string baseFolder, ref object scriptCache)
        {
            // A constant short-circuits evaluation entirely, so its value is returned without
            // touching context.
            if (Constants != null && Constants.Contains(command))
                return Constants[command];

            // context is swapped to the block's node while evaluating and restored in finally, so
            // the caller's 'this' is intact even when evaluation throws.
            IDataSourceNode saveContext = context;
            try
            {
                context = node;
                // Publishes the new context as 'this' and 'path' to the script engine before any
                // script runs.
                SetUpBizScriptVars();

                if (Version3)
                {
                    BizScript.Host = Host;

                    if (command.StartsWith("="))
                        command = command.Substring(1);

                    // Placeholders from ProcessText are turned back into real line breaks so the
                    // check below can detect a multi-line script.
                    command = command.Replace("[!CR!]", "\r\n");
                    command = command.Replace("[!TAB!]", "\t");

                    // the only way we can get a multi-line string is if there are carriage returns therein
                    if (command.Contains("\r\n"))
                    {
                        // A script with line breaks runs as a program through ExecuteScript and
                        // its ReturnValue is the block result; failures are rewrapped with the
                        // script text.
                        string err = "";
                        BizScript.QueryExpressions result = null;
                        try
                        {
                            result = BizScript.ExecuteScript(Host, command, context, context.Path, new string[] { }, ref err, ref ScriptState, new object[] { }, null, ref scriptCache);
                        }
                        catch( Exception ex )
                        {
                            throw new ApplicationException( ex.Message + " in script '" + command + "'", ex );
                        }
                        return result.ReturnValue;
                    }
                    else
                    {
                        object result = null;
                        try
                        {
                            command = command.Replace("[!CR!]", "\r\n");
                            command = command.Replace("[!TAB!]", "\t");
                            // A single-line expression is evaluated against the node with its Path
                            // compiled when present; ICustomRender results are rendered before
                            // being returned.
                            result = BizScript.Evaluate(Host, node, (node.Path == null) ? null : CPathExpression.Compile(node.Path), command, ref ScriptState, new object[] { }, ref scriptCache);
                            if( result is ICustomRender )
                                result = ((ICustomRender)result).Render( node, BizScript );
                            return result;
                        }
                        catch( Exception ex )
                        {
                            throw new ApplicationException( ex.Message + " in expression '" + command + "'", ex );
                        }
                    }
                }

                // remove the first dot encountered
                if (command.StartsWith(".") || command.StartsWith("="))
                    command = command.Substring(1);

                // fix editor issue where we encode < and > in non-attribute values
                command = command.Replace("&gt;", ">").Replace("&lt;", "<");

                object ret = null;
                try
                {
                    ret = ExpressionEngine.Execute(command);
                }
                catch (GenParser.Parser.ParserException pe)
                {
                    throw new ApplicationException("Unable to evaluate '" + command + "': " + pe.Message + " (" + pe.Line.ToString() + ":" + pe.Position.ToString() + ")", pe);
                }
                catch (Exception e)
                {
                    throw new ApplicationException("Unable to evaluate '" + command + "': " + e.Message, e);
                }
                // A null result becomes an empty sequence, so the block emits nothing.
                if (ret == null)
                    return new ZenriNex.XmlSequence();

                // A boolean becomes a sequence holding the current node when true and an empty
                // sequence when false, so the block runs once or not at all.
                if (ret is bool)
                {
                    // silently return a null sequence
                    XmlSequence result = new ZenriNex.XmlSequence();
                    // The sequence is flagged DoNotTakeOwnership before the current node is added
                    // to it.
                    result.DoNotTakeOwnership = true;
                    if ((bool)ret)
                    {
                        result.Add(node);
                        return result;
                    }
                    return result;
                }
                // Formulas for blocks must yield data; a number or string here raises an error
                // naming the command.
                if (!(ret is IDataSource))
                    throw new ApplicationException("Invalid function '" + command + "': Function must return a sequence or a node");

                // A single node is cast to XmlInfoSet, so other node types throw; it is given an
                // inferred "Root" schema when it has none and wrapped in a one-item sequence.
                if (ret is IDataSourceNode)
                {
                    // just give me something reasonable
                    XmlInfoSet node1 = (XmlInfoSet)ret;
                    if (node1.SchemaElementName == null)
                    {
                        node1.Schema = node1.InferSchema("Root");	// only used for named fields
                        node1.SchemaElementName = "Root";			// i.e. we can only refer to 'Root'
                    }

                    XmlSequence seq = new ZenriNex.XmlSequence();
                    seq.Add(node1);
                    return seq;
                }

                return ret;
            }
            finally
            {
                context = saveContext;
            }
        }

        /// <summary>
        /// Publishes 'path' and 'this' for scripts; does nothing while context is null.
        /// </summary>
        private void SetUpBizScriptVars()
        {
            // we need to put some of the actual environment variables into the BizScript stack such that
            // they can get picked up
            if (context == null)
                return;

            // These go into BizScript.CurrentProgramState, while Variables below go into
            // ScriptState, so the two sets live in separate state objects.
            if (BizScript.CurrentProgramState.Vars.ContainsKey("path"))
                BizScript.CurrentProgramState.Vars["path"] = context.Path;
            else
                BizScript.CurrentProgramState.Vars.Add("path", context.Path);

            if (BizScript.CurrentProgramState.Vars.ContainsKey("this"))
                BizScript.CurrentProgramState.Vars["this"] = context;
            else
                BizScript.CurrentProgramState.Vars.Add("this", context);

            // Entries from Variables overwrite same-named script variables on every call.
            if (Variables != null)
            {
                foreach (DictionaryEntry de in Variables)
                    ScriptState.Vars[de.Key.ToString()] = de.Value;
            }
        }

        /// <summary>
        /// Constants win over any evaluation, and their values are rendered with ToString without
        /// formatting or escaping.
        /// </summary>
        private string ProcessFieldCommand(IDataSourceNode node, string command, string baseFolder, ref object scriptCache)
        {
            string output = "";
            if (Constants != null && Constants.Contains(command))
                return Constants[command].ToString();

            // The worker writes its result through outputVal; output stays "" if it returns
            // without setting it.
            this.ProcessFieldCommand(node, command, baseFolder, ref output, ref scriptCache);
            return output;
        }

        /// <summary>
        /// Execute a command against a data context
        /// </summary>
        /// <param name="node"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        private void ProcessFieldCommand(IDataSourceNode node, string command, string baseFolder, ref string outputVal, ref object scriptCache)
        {
            // context is set and not restored here; callers such as Expand restore it when their
            // own scope ends.
            context = node;

            object ret = null;

            // "?Name" is rewritten to "=GetName(Name)", so '~?Name~' prints the schema title of
            // Name rather than its value.
            if (command.StartsWith("?"))
                command = "=GetName(" + command.Substring(1) + ")";

            // Syntax is "#include:file" or "#include:file:marker"; the file is compiled by a child
            // engine and expanded with the current node as its Root.
            if (command.StartsWith("#include"))
            {
                if (!command.Contains(":"))
                    throw new ApplicationException("#include syntax must be #include:file");

                outputVal = "";

                // The second colon-separated part is the file name, resolved later relative to the
                // host application path.
                string fileName = command.Split(new char[] { ':' })[1];
                int end = 0;
                HtmlReportsEngine rd;
                
                // deep recursion same file prevention for no more than 3 instances of the same file in the same parents
                rd = new HtmlReportsEngine();
                rd.Version3 = Version3;
                rd.ApplyFormatting = ApplyFormatting;
                rd.AllowQuotes = AllowQuotes;
                rd.Host = Host;
                rd.AllowXmlValues = AllowXmlValues;
                rd.Constants = Constants == null ? new Hashtable() : new Hashtable(Constants);

                // A marker already in Constants means this file is nested inside itself; the depth
                // grows per level and past 2 the include produces no output.
                if (command.Split(new char[] { ':' }).Length > 2)
                {
                    // The first time a marker is seen it is added to the child's Constants, so the
                    // child's own include of the same marker is detected.
                    if (Constants != null && Constants.Contains(command.Split(new char[] { ':' })[2]))
                    {
                        rd.IncludeDepth = IncludeDepth + 1;
                        if (rd.IncludeDepth > 2)
                            return;
                    }
                    else
                        rd.Constants[command.Split(new char[] { ':' })[2]] = true;
                }

                // Recorded on the child engine only.
                rd.FromInclude = command;
                // The child receives this engine's current cache reference, so compiled includes
                // are shared when the cache already exists.
                rd.FilesCache = FilesCache;

                if (FilesCache == null)
                    FilesCache = new Dictionary<string, Block>();

                // Each file name is read and compiled once, then reused from the cache for every
                // later expansion.
                if (!FilesCache.ContainsKey(fileName))
                {
                    string full = Path.Combine(Host.GetAppPath(), fileName);

                    FileStream reader = null;
                    try
                    {
                        // FileShare.ReadWrite lets the template be read while another process has
                        // it open for writing.
                        reader = System.IO.File.Open(full, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        StreamReader sreader = new StreamReader(reader);
                        string text = sreader.ReadToEnd();

                        // Compiled as HTML against the current node, and the result is cached
                        // under the file name.
                        Block r = rd.Compile(text, node, ReportFileDef.ReportType.HTML, null);

                        FilesCache.Add(fileName, r);

                        sreader.Close();
                    }
                    catch (Exception e1)
                    {
                        throw new ApplicationException("The include file " + fileName + " could not be processed: " + e1.Message, e1);
                    }
                    finally
                    {
                        if (reader != null)
                            reader.Close();
                    }
                }

                // The included template sees the including node as its "Root" field.
                XmlInfoSet root = new XmlInfoSet();
                root["Root"] = node;

                // The precompiled overload runs with no placeholder translation, and the include's
                // directory becomes its base folder.
                outputVal = rd.ProcessText(FilesCache[fileName], root, ReportFileDef.ReportType.HTML, Path.GetDirectoryName(fileName));
                return;
            }

            // command starting with . or containing : is a formula
            if (command.StartsWith(".") || command.StartsWith("=") || command.Contains(":"))
            {
                // Commands starting with '.' or '=' or containing ':' are formulas; anything else
                // is a plain child field name handled at 908.
                bool doFormat = true;
                if (Version3)
                {
                    // Version3 results are printed with ToString and bypass Format, so they get no
                    // escaping and no number formatting.
                    BizScript.Host = Host;

                    // A leading '&' is stripped before evaluation.
                    if (command.StartsWith("&"))
                    {
                        doFormat = false;
                        command = command.Substring(1);
                    }
                    if (command.StartsWith("="))
                        command = command.Substring(1);

                    object result = null;
                    try
                    {
                        result = BizScript.Evaluate(Host, node, (node.Path == null) ? null : CPathExpression.Compile(node.Path), command, ref ScriptState, new object[] { }, ref scriptCache);
                    }
                    catch( Exception ex )
                    {
                        throw new ApplicationException( ex.Message + " in script '" + command + "'", ex );
                    }
                    if (result is ICustomRender)
                        result = ((ICustomRender)result).Render(node, BizScript);

                    // A null script result prints as empty text.
                    if (result == null)
                    {
                        outputVal = "";
                        return;
                    }
                    else
                    {
                        outputVal = result.ToString();
                        return;
                    }
                }
                else
                {
                    // remove the first dot encountered
                    if (command.StartsWith(".") || command.StartsWith("="))
                        command = command.Substring(1);

                    // "schema" prints the element name of the current node rather than a value.
                    if (command == "schema")
                    {
                        outputVal = ((IProvidesSchema)context).SchemaElementName;
                        return;
                    }

                    // handle smart quotes
                    command = command.Replace('“', '"');
                    command = command.Replace('”', '"');

                    // fix editor issue where we encode < and > in non-attribute values
                    command = command.Replace("&gt;", ">").Replace("&lt;", "<");
                    try
                    {
                        ret = ExpressionEngine.Execute(command);
                    }
                    catch( Exception ex )
                    {
                        throw new ApplicationException( "Cannot evaluate '" + command + "': " + ex.Message );
                    }

                    Schema.ElementField fieldPtr = null;
                
                    // A string result, such as the output of a helper like Color, is formatted
                    // without a schema field, so it is escaped and its placeholders expanded.
                    if (ret is String)
                        outputVal = Format(fieldPtr, ret);
                    else if (ret is List<string>)
                    {
                        IDataSourceNode current = context;
                        // A path result such as ["Orders","Total"] is resolved against the schema
                        // so the last field's formatting rules can be applied.
                        List<Schema.ElementField> fields = ResolveFields(this, current, (List<string>)ret);
                        // No schema path could be built, for example under LateBinding, so the
                        // value is fetched by name step by step.
                        if(  fields  == null )
                        {
                            // HACK: if we aren't able to resolve the field names in any way (i.e. this is a node created field)
                            // then get the values dynamically
                            foreach (string item in (List<string>)ret)
                            {
                                // Stepping through nodes and into the first item of a sequence,
                                // since ItemAt is 1-based here; the final value prints with
                                // ToString.
                                ret = current.GetChildData(item);
                                if (ret is IDataSourceNode)
                                    current = ret as IDataSourceNode;
                                else if (ret is IDataSourceSequence)
                                {
                                    IDataSourceSequence rret = ret as IDataSourceSequence;
                                    current = rret.ItemAt(1) as IDataSourceNode;
                                }
                            }

                            outputVal = ret == null ? "" : ret.ToString();
                        }
                        else
                        {
                            // ResolveValue returns both the value and the last schema field, which
                            // Format uses to pick the number, date or enumeration rendering.
                            ResolveValue(ref ret, ref fieldPtr, current, fields);
                            outputVal = Format(fieldPtr, ret);
                        }
                    }
                    else
                        outputVal = Format(null, ret);

                    return;
                }
            }

            // A plain field name; a leading '&' prints the raw value with no escaping or schema
            // formatting.
            bool doFormat2 = true;
            if (command.StartsWith("&"))
            {
                doFormat2 = false;
                command = command.Substring(1);
            }

            // When the node has a schema element the value goes through Format with its field;
            // without one it prints with ToString and no escaping.
            ret = node.GetChildData(command);
            Schema.ComplexType n = node.Schema == null ? null : node.Schema.FindElement(node.SchemaElementName);
            if (n != null)
                outputVal = doFormat2 ? Format(n.FindField(command), ret) : ret==null ? "" : ret.ToString();
            else if (ret == null)
                outputVal = "";
            else
                outputVal = ret.ToString();

            return;
        }

        /// <summary>
        /// Walks the resolved fields from current; each field reads a child from the current node,
        /// while a sequence is stepped into by item, either the first item or the item numbered by
        /// a $INDEX entry.
        /// </summary>
        private static void ResolveValue(ref object val, ref Schema.ElementField lastField, IDataSourceNode current, List<Schema.ElementField> list)
        {
            val = null;
            object temp = current;
            foreach (Schema.ElementField item in list)
            {
                lastField = item;
                // The sequence is reached through val, which holds the same object as temp once a
                // sequence has been read.
                if (temp is IDataSourceSequence && item.Name != "$INDEX")
                {
                    IDataSourceSequence seq = val as IDataSourceSequence;
                    temp = seq.ItemAt(1) as IDataSourceNode;
                }
                else if (temp is IDataSourceSequence && item.Name == "$INDEX")
                {
                    // $INDEX entries carry their 1-based item number in Description, set by
                    // ResolveFields.
                    IDataSourceSequence seq = val as IDataSourceSequence;
                    temp = seq.ItemAt((int)item.Description) as IDataSourceNode;
                    val = temp as IDataSourceNode;
                }
                else
                    val = (temp as IDataSourceNode).GetChildData(item.Name);

                if (val is IDataSource)
                    temp = val as IDataSource;
            }
        }

        /// <summary>
        /// Chooses a display string by the field's type; any exception turns into "#ERR:" plus the
        /// message instead of failing the report.
        /// </summary>
        public static string ApplyDefaultFormatting(HtmlReportsEngine engine, Schema.ElementField field, object val, ref string extraAttrs)
        {
            try
            {
                // Null, DBNull and empty values print as "", whatever the field type.
                if (val == DBNull.Value || val == null || val.ToString() == "")
                    return "";
                if (field == null)
                    return val == null ? "" : val.ToString();

                // Foreign-link fields print their linked display text and set a grey background
                // attribute for the cell.
                if (field.ForeignLink != null && field.ForeignLink != "")
                {
                    extraAttrs = "bgcolor=#c8c8c8";
                    return Schema.GetForeignLinkFieldDisplay((string)val);
                }

                // All numeric schema types are printed through double; with no engine the pattern
                // "#,###,##0.00" applies, so 1234.5 prints as "1,234.50".
                if (field.PrimitiveDataType == typeof(decimal) || field.PrimitiveDataType == typeof(double) || field.PrimitiveDataType == typeof(long) || field.PrimitiveDataType == typeof(int))
                {
                    double num = val is double ? (double)val : Double.Parse(val.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    extraAttrs += " style=\"font-family: Courier New\" ";

                    return num.ToString(engine == null ? "#,###,##0.00" : engine.FormatDecPlaces);
                }
                // Booleans print the yes and no labels from ReportsCtl.ConstantList.
                if (field.PrimitiveDataType == typeof(bool))
                {
                    bool b = bool.Parse(val.ToString());
                    if (b == true)
                        return ReportsCtl.ConstantList.LabelYes.ToString();
                    else
                        return ReportsCtl.ConstantList.LabelNo.ToString();
                }
                // Utility.NullDate prints as empty; a value at exactly midnight prints as a short
                // date, any other time prints date and time.
                if (field.PrimitiveDataType == typeof(DateTime))
                {
                    DateTime dt = DateTime.Parse(val.ToString());
                    if (dt == Radeo.Utilities.Utility.NullDate)
                        return "";
                    if (dt.TimeOfDay.Hours == 0 && dt.TimeOfDay.Minutes == 0)
                        return dt.ToString("d");
                    else
                        return dt.ToString();
                }
                // Enumerated fields print the title whose ID equals the value, or the raw value
                // when no ID matches.
                if (field.Restrictions != null)
                {
                    foreach (Schema.EnumeratorDef enumer in field.Restrictions.Enumeration)
                    {
                        if (enumer.ID == (string)val)
                            return Radeo.Utilities.Utility.ToString(enumer.Title);
                    }

                    return val.ToString();
                }
                if (val is string)
                    return (string)val;

                return val.ToString();
            }
            catch (Exception e) { return "#ERR:" + e.Message; }
        }

        /// <summary>
        /// Converts a field value to a string according to the field value schema
        /// </summary>
        private string Format(Schema.ElementField field, object val)
        {
            // Escaping runs first, so the placeholders handled next survive it and can inject real
            // markup.
            if (!AllowXmlValues && val != null && val is string)
                val = XmlSafe((String)val);

            // "{!{", "}!}" and "{QUOTES}" become '<', '>' and '"', so a helper value like
            // "{!{w:t}!}" is written as "<w:t>".
            if (val is string && val != null)
                val = val.ToString().Replace("{!{", "<").Replace("}!}", ">").Replace("{QUOTES}", "\"");

            // With formatting off, values are printed with ToString, after the escaping and
            // placeholder steps above.
            if (!ApplyFormatting)
            {
				if (val != null)
                	return val.ToString();
				return "";
            }

            // Multi-line strings are converted for the output type; other report types keep their
            // raw line breaks.
            if (val != null && val is string && ((string)val).Contains("\r\n"))
            {
                string path = (string)val;
                if (OutputType == ReportFileDef.ReportType.HTML)
                {
                    path = path.Replace("\r\n", "<BR>");
                    path = path.Replace("  ", "&nbsp;&nbsp;");
                }
                else if (OutputType == ReportFileDef.ReportType.Word12)
                {
                    // In Word XML a line break must sit between runs, so the current text element
                    // is closed, a break inserted, and a new text element opened.
                    path = path.Replace("\r\n", "</w:t><w:br /><w:t>");
                    path = path.Replace("  ", "</w:t><w:t xml:space=\"preserve\">  ");
                }
                val = path;
            }

            // Without a schema field only doubles get a number pattern; everything else prints
            // with ToString.
            if (field == null)
            {
                if (val == null)
                    return "";

                if (val is double)
                    return ((double)val).ToString(FormatDecPlaces);

                 return val.ToString();
            }

            // The extra attributes computed by ApplyDefaultFormatting are discarded here, so only
            // the returned text reaches the output.
            string tmp = "";
            return ApplyDefaultFormatting(this, field, val, ref tmp);
        }

        /// <summary>
        /// converts a string to xml safe content
        /// </summary>
        public static string XmlSafe(string str)
        {
            // '&' is replaced first so the entities added afterwards are not escaped twice; "a<b"
            // becomes "a&lt;b".
            return str.Replace("&", "&amp;").
                Replace("\"", "&quot;").
                Replace("'", "&#39;").
                Replace("<", "&lt;").
                Replace(">", "&gt;");
        }

        private void ProcessFieldExpand(StringBuilder stream, Field command, IDataSourceNode node, string baseFolder)
        {
            // The field's ScriptCache is passed by ref so a compiled expression is reused on every
            // repetition of the enclosing block.
            string res = ProcessFieldCommand(node, command.Command, baseFolder, ref command.ScriptCache);

            stream.Append(res);
        }

        private void ProcessBlockExpand(StringBuilder stream, Block block, IDataSourceNode node, string baseFolder, bool isLastItem )
        {
            // When the command, or the command without its first character, is a constant, the
            // block expands once in the same node, or is skipped if it is negated with '!'.
            if (Constants != null)
            {
                if (Constants.Contains(block.Command) || Constants.Contains(block.Command.Substring(1)))
                {
                    // show negated blocks if we are in the constant
                    if (block.Command.StartsWith("!"))
                        return;

                    Expand(stream, block, node, baseFolder);
                    return;
                }
            }

            // "notlast" content is skipped on the last item of the enclosing sequence; for three
            // items it appears after the first and second only.
            if (block.Command == "notlast")
            {
                if (isLastItem)
                    return;

                Expand(stream, block, node, baseFolder);
                return;
            }
            // context points at the block's node while its data is looked up and is restored in
            // finally.
            IDataSourceNode saveContext = context;
            try
            {
                context = node;
                SetUpBizScriptVars();

                object result = null;
                Schema.ElementField field = null;

                // An '=' formula supplies the block's data; a null result becomes an empty
                // sequence, so the block emits nothing.
                if (block.Command.StartsWith("="))
                {
                    string res = null;
                    result = ProcessBlockCommand(node, block.Command, baseFolder, ref block.ScriptCache);
                    if (result == null)
                        result = new XmlSequence();
                }

                // Schema enforcement applies only to blocks without a formula result, and it
                // throws on a missing schema, element or field.
                if (EnforceSchema && result == null)
                {
                    if (node.Schema == null)
                        throw new ApplicationException("The input to the report does not have a valid schema");

                    Schema.ComplexType ct = node.Schema.FindElement(node.SchemaElementName);
                    if (ct == null)
                        throw new ApplicationException("The type " + node.SchemaElementName + " is not a member of this schema");

                    field = ct == null ? null : ct.FindField(block.Command);
                    if (field == null)
                        throw new ApplicationException("The field '" + block.Command + "' is not a member of the node '" + node.SchemaElementName + "'");
                }

                // A leading '!' negates the block: the data is looked up under the name without
                // it.
                bool negBlock = false;
                string cmd = block.Command;
                if (block.Command.StartsWith("!"))
                {
                    negBlock = true;
                    cmd = cmd.Substring(1);
                }

                // With EnforceSchema on, a plain block naming a field that is not SELECT falls
                // through this test with no result and emits nothing.
                if (!EnforceSchema || result != null || field.FieldType == Schema.ElementField.ElementFieldType.SELECT)
                {
                    // only take the data from the context if an alternative formula has not been specified
                    if (result == null)
                    {
                        // support recursion with the colon symbol
                        if (cmd.Contains(":"))
                        {
                            // A colon path such as "Orders:Lines" is resolved through the schema
                            // and then walked to its value.
                            IDataSourceNode ctx = context;

                            List<string> fieldName = new List<string>();
                            fieldName.AddRange(cmd.Split(':'));
                            List<ZenriNex.Schema.ElementField> action = ResolveFields(this, node, fieldName);
                            object tmp = null;
                            ZenriNex.Schema.ElementField f = null;
                            ResolveValue(ref tmp, ref f, node, action);
                            result = tmp;
                        }
                        else
                        {
                            if (node == null)
                                throw new ApplicationException("The input node was null when expanding block in report");

                            // A plain name reads the child directly; the node must not be null.
                            result = node.GetChildData(cmd);
                        }

                        // Negation flips a boolean and turns a missing or empty value into true,
                        // so '!X' expands once when X is absent.
                        if (negBlock && result is bool)
                            result = !(bool)result;

                        if (negBlock && (result == null || result.ToString() == ""))
                            result = true;
                    }

                    // A missing value, after negation, emits nothing.
                    if (result == null)
                        return;

                    // A single node expands the block once with that node as context.
                    if (result is IDataSourceNode)
                    {
                        IDataSourceNode obj = result as IDataSourceNode;
                        Expand(stream, block, obj, baseFolder);
                    }
                    else if (result is IDataSourceSequence)
                    {
                        // A sequence expands once per item; the countdown marks the final item so
                        // nested "notlast" blocks can skip it.
                        IDataSourceSequence seq = result as IDataSourceSequence;
                        int cnt = seq.Count;
                        foreach (object item in seq)
                        {
                            IDataSourceNode node1 = item as IDataSourceNode;
                            if (node1 == null)
                                throw new ApplicationException("Elements of this sequence are not records/nodes");
                            cnt--;
                            Expand(stream, block, node1, baseFolder, cnt == 0);
                        }
                    }
                    else if (result is bool)
                    {
                        // A boolean gates the block: true expands it in the current node.
                        XmlSequence seq = new XmlSequence();
                        if ((bool)result)
                        {
                            Expand(stream, block, node, baseFolder);
                        }

                    }
                    else if (result is string)
                    {
                        // A string gates on emptiness: non-empty expands the block, and for a
                        // negated block only an empty string would.
                        string str = (string)result;
                        if (!negBlock)
                        {
                            if (str != null && str != "")
                            {
                                Expand(stream, block, node, baseFolder);
                            }
                        }
                        else
                        {
                            if (str == null || str == "")
                            {
                                Expand(stream, block, node, baseFolder);
                            }
                        }
                    }
                    else
                        Expand(stream, block, node, baseFolder);				//future expansion..

                    // Any other value, such as a number, expands the block once in the current
                    // node.
                    return;
                }

                // this was an explicit block command - data returned cannot be null
                if (result != null)
                    throw new ApplicationException("Field not a compatible block type " + block.Command);
            }
            finally
            {
                context = saveContext;
            }
        }

        // /word/charts/_rels/chartN.xml.rels must be copied into a new name
        // /word/embeddings/ must be inspected for an xlsx file and it must be copied into a new name
        // update chartN.xml.rels with the new embedded xlsx filename
        // update /_rels/document.xml.rels and add a new relationship: <Relationship Id="rId(biggestChartNum+1)" Type="http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart" Target="charts/chart4.xml"/>
        // update [Content_Types].xml with a new: <Override PartName="/word/charts/chart4.xml" ContentType="application/vnd.openxmlformats-officedocument.drawingml.chart+xml"/>
        private void Wd12ExpandChartFile(string file, IDataSourceNode node)
        {
            // Rewrites a copied chart part: each category names a data value, the series cache
            // gets the numbers, and the value axis is rescaled to fit them.
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the load from fetching any external resources.
            doc.XmlResolver = null;
            doc.Load(file);
            XmlNamespaceManager nsmgr = XmlFile.CreateNsMgr(doc);

            // Series are found through the 'c' prefix that XmlFile.CreateNsMgr registers for this
            // document.
            XmlNodeList nodes = doc.SelectNodes("//c:ser", nsmgr);
            // Sentinels: if they survive the loop no value was seen, and they are replaced with 0
            // and 1 below.
            decimal min = new decimal(999999999);
            decimal max = new decimal(-999999999);
            decimal ruleminx = min;
            decimal ruleminy = max;

            object scriptCache = null;
            foreach (XmlNode node1 in nodes)
            {
                // The series title text in the template names the data field to plot.
                XmlNode fn = node1.SelectSingleNode( "./c:tx/c:strRef/c:strCache/c:pt/c:v", nsmgr );
                if (fn == null)
                    throw new ApplicationException("The chart is missing a column title");
                // The field name is taken before fn's text is overwritten with a schema title
                // below.
                string fieldName = fn.InnerText;

                // Each category text is a data reference: "this", a child name, or a formula
                // containing ':' or '='.
                foreach (XmlNode node2 in node1.SelectNodes("./c:cat/c:strRef/c:strCache/c:pt", nsmgr))
                {
                    // idx links the category to the numeric point with the same idx in the value
                    // cache.
                    int idx = int.Parse(node2.Attributes["idx"].Value);
                    string y = node2.SelectSingleNode("./c:v", nsmgr).InnerText;

                    object node3 = null;

                    // Formulas go through ProcessFieldCommand and come back as formatted text,
                    // never as a node.
                    if (y.Contains(":") || y.Contains("="))
                        node3 = ProcessFieldCommand(node, y, null, ref scriptCache);
                    else
                        node3 = y == "this" ? node : (object)node.GetChildData(y);

                    // When the category names a node, the series field is read from that node and
                    // becomes this point's value.
                    IDataSourceNode node2Cast = node3 as IDataSourceNode;
                    decimal dec = decimal.Zero;
                    if( node2Cast != null )
                    {
                        // if y is actually a node rather than a value, the field name is for the child field within the node
                        // we need to put the title of the child field into the value
                        Schema.ElementField f1 = node2Cast.Schema.FindElement(node2Cast.SchemaElementName).FindField(fieldName);
                        // The series caption is replaced by the schema title of the field when it
                        // exists.
                        if (f1 != null)
                            fn.InnerText = f1.GetTitle();

                        
                        // i.e. the value on the left side of the chart graph
                        object val = node2Cast.GetChildData(fieldName);
                        // NaN values plot as 0.
                        if (val is Double && Double.IsNaN((double)val))
                            val = (object)0;

                        if (val != null)
                            dec = (decimal)ZenriNex.Utility.ChangeType(val, typeof(decimal));

                        // Points equal to ChartBlankNum are left out of the minimum unless
                        // AllowChartZeros, so blanks do not pull the axis down.
                        if (dec < min)
                        {
                            if (AllowChartZeros)
                                min = dec;
                            else if( dec != (decimal)ChartBlankNum )
                                min = dec;
                        }

                        if (dec > max)
                            max = dec;
                    }
                    else if (!(node3 is IDataSourceNode) && fieldName == "Value")
                    {
                        // A series titled "Value" plots the category's own value, labelled by the
                        // title of the field named before any ':'.
                        string y1 = y;
                        if (y1.Contains(":"))
                            y1 = y1.Split(':')[0];
                        Schema.ElementField f1 = node.Schema.FindElement(node.SchemaElementName).FindField(y1);
                        if (f1 != null)
                            node2.SelectSingleNode("./c:v", nsmgr).InnerText = f1.GetTitle();

                        object z2 = node3;
                        if (z2 != null)
                            dec = (decimal)ZenriNex.Utility.ChangeType(z2, typeof(decimal));
                    }

                    // The numeric point is found by idx; a point equal to ChartBlankNum is removed
                    // unless AllowChartZeros, which leaves a gap in the chart.
                    XmlNode vr = node1.SelectSingleNode("./c:val/c:numRef/c:numCache/c:pt[@idx='" + idx.ToString() + "']", nsmgr);
                    if (vr != null)
                    {
                        string newval = dec.ToString();
                        if (dec == (decimal)ChartBlankNum && !AllowChartZeros)
                        {
                            newval = "";
                            node1.SelectSingleNode("./c:val/c:numRef/c:numCache", nsmgr).RemoveChild(vr);
                        }
                        else
                            vr.SelectSingleNode("./c:v", nsmgr).InnerText = newval;
                    }


                    // Category labels naming a field of the node show that field's schema title.
                    XmlNode znv = node2.SelectSingleNode("./c:v", nsmgr);
                    if (znv != null)
                    {
                        Schema.ElementField f1 = node.Schema.FindElement(node.SchemaElementName).FindField(y);
                        if (f1 != null)
                            znv.InnerText = f1.GetTitle();
                    }
                }
            }


            // No values were seen for that bound, so the axis defaults to 0 and 1.
            if (decimal.Equals(min, ruleminx))
                min = 0;
            if (decimal.Equals(max, ruleminy))
                max = 1;

            // An inverted range, for example when only blanks set max, is repaired to a width of
            // 1.
            if (min > max)
                max = min + decimal.One;
            decimal range = max - min;

            // Both ends are padded by one fifteenth of the range, but a zero minimum stays at
            // zero; values 10 to 40 give a range of 30 and an axis from 8 to 42.
            if (min != decimal.Zero)
                min -= (range / new decimal(15));

            max += (range / new decimal(15));

            XmlNodeList list = null;
            // Only the first value axis gets the new scaling.
            list = doc.SelectNodes("//c:valAx/c:scaling/c:max", nsmgr);
            if (list.Count > 0)
            {
                XmlNode axisNode = list[0];
                axisNode.Attributes["val"].Value = max.ToString();
            }

            list = doc.SelectNodes("//c:valAx/c:scaling/c:min", nsmgr);
            if (list.Count > 0)
            {
                XmlNode axisNode = list[0];
                axisNode.Attributes["val"].Value = min.ToString();
            }

            // The chart copy is overwritten in place; the template's own chart part is untouched.
            doc.Save(file);
        }

        private void Wd12ProcessChart(ref string cmdText, string chartText, int chartPos, IDataSourceNode node, string baseFolder)
        {
            try
            {
                // The first .xlsx returned from word\embeddings is copied under a new GUID name so
                // the new chart links to its own embedded workbook.
                string charts = Path.Combine(baseFolder, "word\\embeddings");
                string[] xlsx = Directory.GetFiles(charts, "*.xlsx");
                string fileName = Guid.NewGuid().ToString() + ".xlsx";
                File.Copy(xlsx[0], Path.Combine(baseFolder, "word\\embeddings\\" + fileName));

                string CHARTSTART = chartText;
                // The tag is split on quotes and its last attribute must be r:id; for '<c:chart
                // ... r:id="rId5"/>' the next-to-last token is "rId5".
                string[] tokens = chartText.Split('"');
                if (tokens[tokens.Length - 3] != " r:id=")
                    throw new ApplicationException("Expected r:id in chart section");

                string id = tokens[tokens.Length - 2];

                XmlDocument doc;
                string relsFile, ctypeFile;
                XmlNamespaceManager xmlns;
                int newId;
                XmlNode node1;
                // Loads document.xml.rels, picks a free relationship id and finds the entry for
                // the chart's current id; stage 2 must follow to save the same document.
                Wd12UpdateRelsFileStage1(baseFolder, id, out doc, out relsFile, out ctypeFile, out xmlns, out newId, out node1);

                // The relationship target, such as "charts/chart1.xml", is turned into a
                // Windows-style relative path.
                string target = node1.Attributes["Target"].Value.Replace("/", "\\");

                string newName;
                StreamReader reader;
                StreamWriter writer;
                // Copies the chart part and its rels under a random name, expands the copy with
                // the node's data, and points the copy at the new workbook.
                UpdateChartRelFile( node, baseFolder, fileName, target, out newName, out reader, out writer );

                // The new relationship points at the chart copy and is saved to document.xml.rels.
                Wd12UpdateRelsFileStage2(doc, relsFile, xmlns, newId, newName, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart", null);

                reader = new StreamReader(ctypeFile);
                string ctypes = reader.ReadToEnd();
                // Every new part must be declared in [Content_Types].xml, so an Override entry is
                // added before the closing tag.
                ctypes = ctypes.Replace("</Types>", " <Override PartName=\"/" + newName.Replace("\\", "/") + "\" ContentType=\"application/vnd.openxmlformats-officedocument.drawingml.chart+xml\" /></Types>");
                reader.Close();
                writer = new StreamWriter(ctypeFile);
                writer.Write(ctypes);
                writer.Close();

                // The tag now refers to the new relationship id, so each expansion shows its own
                // chart copy.
                tokens[tokens.Length - 2] = "rId" + newId.ToString();
                chartText = string.Join("\"", tokens);

                // The original tag text at chartPos is replaced by the rewritten one; lengths can
                // differ, which is why cmdText is rebuilt.
                string rest = cmdText.Substring(chartPos + CHARTSTART.Length);
                cmdText = cmdText.Substring(0, chartPos) + chartText + rest;
            }
            catch (Exception e)
            {
                throw new ApplicationException( "Error processing chart: " + e.Message, e );
            }
        }

        private void Wd12ProcessHyperlink(ref string cmdText, string text, int textPos, IDataSourceNode node, string baseFolder)
        {
            try
            {

                // Rewrites a hyperlink whose relationship target is a '~field~' reference into a
                // new external link holding the field's value.
                string HYPERLINKSTART = text;
                // The tag is split on spaces and the second token must carry r:id; for
                // '<w:hyperlink r:id="rId7">' the id is "rId7".
                string[] tokens = text.Split(' ');
                if (tokens[1].Contains("r:id=") == false)
                    throw new ApplicationException("Expected r:id in hyperlink section");

                string id = tokens[1].Split('"')[1];


                XmlDocument doc;
                string relsFile, ctypeFile;
                XmlNamespaceManager xmlns;
                int newId;
                XmlNode node1;
                // The relationship for the id is loaded along with a free id for the new entry.
                Wd12UpdateRelsFileStage1(baseFolder, id, out doc, out relsFile, out ctypeFile, out xmlns, out newId, out node1);

                string val = node1.Attributes["Target"].Value;

                // Targets without '~' are plain links and are left as they are.
                if (val.Contains("~") == false)
                    return;
                val = val.Replace("~", "");

                // the hyperlink target is replaced by the value of the named field
                object xval = node.GetChildData(val);
                if (xval == null)
                    xval = "";

                val = xval.ToString();

                // The new relationship is written with TargetMode External so Word treats the
                // value as an outside address.
                Wd12UpdateRelsFileStage2(doc, relsFile, xmlns, newId, val, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink", "External");

                // Every occurrence of the old id in the tag is replaced with the new one before
                // the tag is spliced back into cmdText.
                text = text.Replace(id, "rId" + newId.ToString());

                string rest = cmdText.Substring(textPos + HYPERLINKSTART.Length);
                cmdText = cmdText.Substring(0, textPos) + text + rest;
            }
            catch (Exception e)
            {
                throw new ApplicationException( "Error processing hyperlink: " + e.Message, e );
            }
        }

        /// <summary>
        /// Appends one Relationship element to the document loaded by stage 1 and saves it.
        /// </summary>
        private static void Wd12UpdateRelsFileStage2(XmlDocument doc, string relsFile, XmlNamespaceManager ns, int newID, string newTarget, string type, string targetMode)
        {
            XmlNode root = doc.SelectSingleNode("/x:Relationships", ns);

            // The element is created in the package relationships namespace that stage 1 bound to
            // the 'x' prefix.
            XmlNode node1 = doc.CreateNode(XmlNodeType.Element, "Relationship", ns.LookupNamespace("x"));

            XmlAttribute attr = doc.CreateAttribute("Id");
            attr.Value = "rId" + newID.ToString();
            node1.Attributes.Append(attr);

            attr = doc.CreateAttribute("Type");
            attr.Value = type;
            node1.Attributes.Append(attr);

            attr = doc.CreateAttribute("Target");
            // Targets are relative to the word folder and use forward slashes: "word\charts\a.xml"
            // becomes "charts/a.xml".
            attr.Value = newTarget.Replace("word\\", "").Replace( "\\", "/" );
            node1.Attributes.Append(attr);

            // Only hyperlinks pass a target mode; chart relationships omit the attribute.
            if (targetMode != null)
            {
                attr = doc.CreateAttribute("TargetMode");
                attr.Value = targetMode;
                node1.Attributes.Append(attr);
            }

            root.AppendChild(node1);
            
            doc.Save(relsFile);
        }

        /// <summary>
        /// Loads document.xml.rels, chooses an unused numeric id and finds the relationship whose
        /// Id equals id.
        /// </summary>
        private static void Wd12UpdateRelsFileStage1(string baseFolder, string id, out XmlDocument doc, out string relsFile, out string ctypeFile, out XmlNamespaceManager ns, out int newID, out XmlNode xmlnode)
        {
            doc = new XmlDocument();
            doc.XmlResolver = null;
            relsFile = Path.Combine(baseFolder, "word\\_rels\\document.xml.rels");
            ctypeFile = Path.Combine(baseFolder, "[Content_Types].xml");
            doc.Load(relsFile);
            ns = XmlFile.CreateNsMgr(doc);
            // The 'x' prefix is bound to the package relationships namespace used in every query
            // on this document.
            ns.AddNamespace("x", "http://schemas.openxmlformats.org/package/2006/relationships");

            Dictionary<int, bool> oldIds = new Dictionary<int, bool>();

            foreach (XmlNode node2 in doc.SelectNodes("//x:Relationship", ns))
            {
                string val = node2.Attributes["Id"].Value;
                // Ids are expected as "rId" plus a number; "rId12" records 12, and a non-numeric
                // id makes int.Parse throw.
                val = val.Replace("rId", "");
                oldIds[int.Parse(val)] = true;
            }

            // New ids start at 1000 and take the first free number, so with 1000 and 1001 in use
            // the new id is 1002.
            newID = 1000;
            while (oldIds.ContainsKey(newID))
                newID++;

            // A missing relationship throws, with the chart message also used for hyperlinks.
            xmlnode = doc.SelectSingleNode("//x:Relationship[@Id='" + id + "']", ns);

            if (xmlnode == null)
                throw new ApplicationException("Could not find chart ID in relationships file");
        }

        private void UpdateChartRelFile(IDataSourceNode node, string baseFolder, string embeddedFile, string targetRel, out string newname, out StreamReader reader, out StreamWriter writer)
        {
            // Relationship targets are relative to the word folder, so "charts\chart1.xml" becomes
            // "word\charts\chart1.xml".
            string filename = "word\\" + targetRel;
            // A random file name keeps repeated expansions of the same chart from colliding.
            newname = "word\\charts\\" + Path.ChangeExtension(Path.GetRandomFileName(), ".xml");

            File.Copy(Path.Combine(baseFolder, filename), Path.Combine(baseFolder, newname));

            // The data is written into the copy before its rels file is created.
            Wd12ExpandChartFile(Path.Combine(baseFolder, newname), node);

            // A part's rels file lives in a _rels folder beside it, named after the part with
            // ".rels" appended.
            string relsSource = Path.Combine(baseFolder, Path.GetDirectoryName(filename) + "\\_rels\\" + Path.GetFileName(filename)) + ".rels";
            string relsTarget = Path.Combine(baseFolder, Path.GetDirectoryName(newname) + "\\_rels\\" + Path.GetFileName(newname)) + ".rels";

            File.Copy(relsSource, relsTarget);

            reader = new StreamReader(relsTarget);
            string chartrels = reader.ReadToEnd();

            // The last quoted value in the chart rels file is expected to be the embedded workbook
            // target, and it is replaced with the new workbook name.
            string[] tokens = chartrels.Split('"');
            tokens[tokens.Length - 2] = @"../embeddings/" + embeddedFile;

            reader.Close();
            writer = new StreamWriter(relsTarget);
            writer.Write(string.Join("\"", tokens));
            writer.Close();
        }

        private void ProcessTextExpand(StringBuilder stream, TextItem command, IDataSourceNode node, string baseFolder)
        {
            // Literal text can hold Word chart and hyperlink tags that must be rebound to the
            // current node before being written.
            string cmdText = command.Text;

            // Charts are handled before hyperlinks, each in its own pass over the text.
            cmdText = CheckForChartOrHyperlink(node, baseFolder, cmdText, true);
            cmdText = CheckForChartOrHyperlink(node, baseFolder, cmdText, false);

            stream.Append(cmdText);
        }

        private string CheckForChartOrHyperlink(IDataSourceNode node, string baseFolder, string cmdText, bool checkChart)
        {
            // Finds each chart or hyperlink tag in cmdText, rewrites it through the Wd12 handlers
            // and returns the changed text.
            if (ContainsOnlyHtml)
                return cmdText;

            // A chart tag is self-closing, so it ends at "/>"; a hyperlink's opening tag ends at
            // the first '>'.
            string start = checkChart ? "<c:chart" : "<w:hyperlink";
            string end = checkChart ? "/>" : ">";

            if (cmdText.Contains(start))
            {
                int start_pos = 0;
                int pos = cmdText.IndexOf(start, start_pos);

                int count = 0;
                while (pos > -1)
                {
                    // copy the rels file to another file
                    string string2Process = cmdText.Substring(pos);
                    // The tag text runs from its start to the first end marker after it.
                    string2Process = string2Process.Substring(0, string2Process.IndexOf(end) + end.Length);

                    start_pos += string2Process.Length;
                    count++;

                    // The handler rewrites cmdText in place, so later positions are taken from the
                    // updated string.
                    if (checkChart)
                        Wd12ProcessChart(ref cmdText, string2Process, pos, node, baseFolder);
                    else
                        Wd12ProcessHyperlink(ref cmdText, string2Process, pos, node, baseFolder);

                    // The search resumes past the handled tag, offset by the lengths accumulated
                    // in start_pos, and stops once that offset passes the end of the text.
                    if (start_pos + pos < cmdText.Length)
                        pos = cmdText.IndexOf(start, start_pos + pos);
                    else
                        pos = -1;
                }
            }
            return cmdText;
        }

        /// <summary>
        /// Expand the contents of a precompiled block
        /// </summary>
        /// <param name="stream">The target output</param>
        /// <param name="root">The precompiled root block</param>
        /// <param name="data">The expansion context</param>
        private void Expand(StringBuilder stream, Block root, IDataSource data, string baseFolder)
        {
            // A root expansion is never treated as the last item of a sequence.
            Expand(stream, root, data, baseFolder, false);
        }
        /// <summary>
        /// Runs every item of root against data, appending to stream; isLast is handed to each
        /// child block for "notlast".
        /// </summary>
        private void Expand(StringBuilder stream, Block root, IDataSource data, string baseFolder, bool isLast)
        {
            IDataSourceNode saveContext = context;
            try
            {
                // support single pieces of data, and sequences of nodes
                if (data is IDataSourceSequence)
                {
                    // A sequence is wrapped under "Root" as in Compile, keeping its Path so script
                    // paths still point at the original data.
                    IDataSourceSequence seq = (IDataSourceSequence)data;
                    XmlInfoSet wrapper = new XmlInfoSet();
                    wrapper.Add("Root", seq);
                    wrapper.Path = data.Path;
                    if (seq.Schema != null)
                    {
                        wrapper.Schema = Schema.CreateSimpleSchema("Root", "Root", seq.Schema.FindElement(seq.SchemaElementName));
                        wrapper.SchemaElementName = "Root";
                    }

                    data = wrapper;
                }

                IDataSourceNode node = (IDataSourceNode)data;
                // context is set for the whole item loop and restored in finally, since
                // ProcessFieldCommand leaves its own change in place.
                context = node;
                SetUpBizScriptVars();

                // Each item type goes to its own handler; errors are rewrapped with the item's
                // text or command, so nested failures read as a chain of messages.
                foreach (CommandType command in root.Items)
                {
                    if (command is TextItem)
                    {
                        TextItem txt = command as TextItem;
                        try
                        {
                            ProcessTextExpand(stream, (TextItem)command, node, baseFolder);
                            continue;
                        }
                        catch (Exception e)
                        {
                            throw new ApplicationException("Error in '" + txt.Text + "': " + e.Message, e);
                        }
                    }
                    if (command is Block)
                    {
                        Block txt = command as Block;
                        try
                        {
                            ProcessBlockExpand(stream, (Block)command, node, baseFolder, isLast); 
                            continue;
                        }
                        catch (Exception e)
                        {
                            throw new ApplicationException("Error in '" + txt.Command + "': " + e.Message, e);
                        }
                    }

                    // must be a field
                    if (command is Field)
                    {
                        Field txt = command as Field;
                        try
                        {
                            ProcessFieldExpand(stream, (Field)command, node, baseFolder);
                            continue;
                        }
                        catch (Exception e)
                        {
                            throw new ApplicationException("Error in '" + txt.Command + "': " + e.Message, e);
                        }
                    }
                }
            }
            finally
            {
                context = saveContext;
            }
        }
        /// <summary>
        /// Strips separators out of an XML-like source text
        /// </summary>
        private string ExtractText(string xml)
        {
            // Drops everything between '<' and '>', so "<w:t>Name</w:t>" becomes "Name"; used to
            // make oversized commands readable in the error.
            bool inBrace = false;
            StringBuilder result = new StringBuilder();
            string text = xml;
            for (int cnt = 0; cnt < text.Length; cnt++)
            {
                char c = text[cnt];
                if (c == '<')
                    inBrace = true;
                else if (c == '>')
                    inBrace = false;
                else if (!inBrace)
                    result.Append(c);
            }

            return result.ToString();
        }

        /// <summary>
        /// Gets the command between &lt; and &gt; symbols
        /// </summary>
        /// <param name="tokens"></param>
        /// <param name="term"></param>
        /// <param name="caps"></param>
        /// <returns></returns>
        private string GetCommand(Tokenizer tokens, string term, bool caps)
        {
            // Reads the literal text between the current marker and the next term token, excluding
            // both markers.
            int start = tokens.Bookmark;
            tokens.SkipToNext(term);
            int end = tokens.Bookmark;
            string cmd = tokens.GetLiteralText(start + 1, end - 1, false);
            // Commands over 3000 characters are rejected, and the error shows their text with tags
            // stripped.
            if (cmd.Length > 3000)
                throw new ApplicationException( "Command text too large: " + ExtractText( cmd ) + "...");

            StringBuilder builder = new StringBuilder();
            bool inToken = false;

            // strip xml type content e.g. <c:v><</c:v> and <c:v>></c:v>, but not <w:t><</w:t>
            if (OutputType == ReportFileDef.ReportType.Word12)
            {
                // Word may split a command over several runs, so every '<...>' inside it is
                // removed; "Na</w:t><w:t>me" becomes "Name".
                int gtPos = cmd.IndexOf('>');
                int ltPos = cmd.IndexOf('<');
                int watch = 0;
                while (cmd.IndexOf('<') > -1)
                {
                    watch++;
                    if (watch > 3000)
                        throw new ApplicationException("System error parsing the command '" + cmd + "'. Caught in infinite loop.");

                    // Cuts from the first '<' to the first '>' and then looks again; the watch
                    // counter aborts after 3000 rounds.
                    cmd = cmd.Substring(0, ltPos) + cmd.Substring(gtPos + 1);
                    int win = cmd.IndexOf('<');
                    ltPos = win;
                    gtPos = cmd.IndexOf('>');
                }
            }

            if (caps)
                return cmd.ToUpper();
            else
                return cmd;
        }

        /// <summary>
        /// Given a command term, rips off the tokens and wraps a command block
        /// around
        /// </summary>
        /// <param name="command"></param>
        /// <param name="tokens"></param>
        /// <returns></returns>
        private Block ProcessBlock(string command, Tokenizer tokens)
        {
            // Builds one block from the tokens up to its '$end$' marker, or to end of input,
            // recursing for nested blocks.
            Block block = new Block();
            block.Command = command;
            // The prefix selects the tags AdjustBlock moves and is removed, so "table:Rows"
            // becomes a Row block over "Rows".
            if (command.StartsWith("table:"))
            {
                block.BlockType = BlockTypes.Row;
                block.Command = block.Command.Substring("table:".Length);
            }
            else if (command.StartsWith("para:"))
            {
                block.BlockType = BlockTypes.Paragraph;
                block.Command = block.Command.Substring("para:".Length);
            }
            else if (command.StartsWith("word:"))
            {
                block.BlockType = BlockTypes.Word;
                block.Command = block.Command.Substring("word:".Length);
            }
            else
                block.BlockType = BlockTypes.General;

            List<CommandType> list = new List<CommandType>();

            // start regular expression stream, each command must be on the same stream as a $( by definition
            int regExp = tokens.Bookmark + 1;
            // regExp marks where the pending literal text begins; text is flushed into a TextItem
            // just before each marker.
            while (!tokens.EOF())
            {
                // A '$' marker opens a nested block or, for "end", closes this one.
                if (tokens.NextIs("$"))
                {
                    int start = tokens.Bookmark;

                    tokens.Skip();
                    string cmd = GetCommand(tokens, "$", false);
                    // "END" or "END:anything", in any case, ends this block after flushing the
                    // text before the marker; the suffix is ignored.
                    if (cmd.ToUpper() == "END" || (cmd.ToUpper() ).StartsWith( "END:" ))
                    {
                        list.Add(ProcessTextCommand(regExp, start, tokens));
                        block.Items = list;
                        return block;
                    }

                    // "$$" gives an empty command; the text start is not moved, so both characters
                    // stay in the literal and ProcessTextCommand turns them into one '$'.
                    if (cmd == "")
                        continue;

                    // append the regexp command on our current command list stream
                    list.Add(ProcessTextCommand(regExp, start, tokens));

                    // recurse down until we hit an End tag of this block
                    Block result = ProcessBlock(cmd, tokens);

                    // seek the next position to be after the next end command
                    regExp = tokens.Bookmark + 1;
                    // The nested block has consumed its own tokens through its '$end$', and regExp
                    // was moved past it so its text is not emitted twice.
                    list.Add(result);
                    continue;
                }


                // A '~' marker holds a field command.
                if (tokens.NextIs("~"))
                {
                    int start = tokens.Bookmark;
                    tokens.Skip();

                    // Text up to the '~' marker is flushed before the command is read.
                    list.Add(ProcessTextCommand(regExp, tokens.Bookmark - 1, tokens));
                    string cmd = GetCommand(tokens, "~", false);
                    cmd = cmd.Trim();

                    if (cmd == "")
                        continue;

                    // Spaces are allowed only in '=' formulas, so "~Customer Name~" is rejected
                    // while "~=Format(x, y)~" is accepted.
                    if (cmd.Contains(" ") && !cmd.StartsWith("="))
                        throw new ApplicationException("Invalid field command: " + cmd);

                    Field f = new Field();
                    f.Command = cmd;
                    list.Add(f);

                    regExp = tokens.Bookmark + 1;
                }
                else
                    tokens.Skip();
            }

            // Text after the last marker is flushed when input ends without a closing '$end$'.
            if (regExp != tokens.Bookmark)
                list.Add(ProcessTextCommand(regExp, tokens.Bookmark, tokens));

            block.Items = list;
            return block;
        }

        /// <summary>
        /// Process a single command on the token stream
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="tokens"></param>
        private TextItem ProcessTextCommand(int start, int end, Tokenizer tokens)
        {
            // Creates the literal for a token range; a range that ends before it starts gives
            // empty text.
            TextItem txt = new TextItem();
            txt.Text = end >= start ? tokens.GetLiteralText(start, end, false) : "";

            // strip out $$ and ~~
            txt.Text = txt.Text.Replace("$$", "$").Replace("~~", "~");

            return txt;
        }

        #region Post Processing Steps and File Management
        /// <summary>
        /// Adds every file under path to the zip, recursing into subfolders first; entry names are
        /// relative to the top folder and use backslashes.
        /// </summary>
        private void AddZipEntries(ZipWriter writer, string path, string root)
        {
            string[] files = Directory.GetFiles(path, "*.*");
            Hashtable Directories = new Hashtable();
            string[] subfolders = Directory.GetDirectories(path);

            foreach (string subfolder in subfolders)
            {
                string ff = root == "" ? Path.GetFileName(subfolder) : root + "\\" + Path.GetFileName(subfolder);
                AddZipEntries(writer, subfolder, ff);
            }

            foreach (string hit in files)
            {
                string ff1 = Path.GetFileName(hit);
                // root is "" at the top, so top-level files are stored under their bare names.
                string theentryname = root == "" ? ff1 : root + "\\" + ff1;

                ZipEntry entry = new ZipEntry(theentryname);
                entry.ModifiedTime = File.GetLastWriteTime(hit);
                
                writer.AddEntry(entry);
                // Each file is copied in 20000-byte chunks.
                byte[] bytes = new byte[20000];
                int len = 0;

                FileStream reader = File.OpenRead(hit);
                while ((len = reader.Read(bytes, 0, bytes.Length)) > 0)
                {
                    writer.Write(bytes, 0, len);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Zips the whole source folder into filename and then deletes the folder, so the extracted
        /// files are gone once this returns.
        /// </summary>
        public void MSOfficeRezip(string filename, string source)
        {
            // clear out zip entry
            string directory = source;

            ZipWriter writer = new ZipWriter(filename);
            AddZipEntries(writer, source, "");

            writer.Close();

            // The writer is closed before the delete so the archive is complete first.
            Directory.Delete(source, true);
        }

        /// <summary>
        /// Extracts every entry under targetDest, creating folders as needed; each path is checked
        /// by ResolveEntryPath before anything is written.
        /// </summary>
        public void MSOfficeUnzip(string filename, string targetDest, bool backup)
        {
            string directory = targetDest;
            ZipReader reader = new ZipReader(filename);
            byte[] bytes = new byte[20000];
            int len;

            int cntr = 0;
            int tot = reader.Entries.Count;

            Hashtable dirCache = new Hashtable();
            try
            {
                while (reader.MoveNext())
                {
                    cntr++;
                    ZipEntry entry = reader.Current;

                    if (entry.IsDirectory)
                    {
                        // Directory entries only create their folder.
                        Directory.CreateDirectory(ResolveEntryPath(directory, entry.Name));
                        continue;
                    }


                    // An entry whose path leaves the target folder throws here, before its file is
                    // created.
                    string filePath = ResolveEntryPath(directory, entry.Name);
                    DateTime date = DateTime.MinValue;

                    if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));

                    FileStream fs = File.Open(filePath, FileMode.Create);
                    while ((len = reader.Read(bytes, 0, bytes.Length)) > 0)
                    {
                        fs.Write(bytes, 0, len);
                    }
                    fs.Close();
                    if (date != DateTime.MinValue)
                        File.SetLastWriteTime(filePath, date);
                }
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Maps a zip entry name to a full path and throws unless it is the base folder itself or
        /// lies inside it.
        /// </summary>
        private static string ResolveEntryPath(string directory, string entryName)
        {
            // The base is normalised and stripped of trailing separators, with an empty directory
            // meaning the current folder.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // GetFullPath resolves ".." segments, so an entry "../a.xml" under base "C:\t\x"
            // becomes "C:\t\a.xml" and fails the check.
            string target = Path.GetFullPath(Path.Combine(baseFull, entryName.Replace("/", "\\")));
            string trimmed = target.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // The prefix test includes a separator so a sibling such as "C:\t\x2" is not accepted
            // for base "C:\t\x"; the comparison ignores case.
            if (!string.Equals(trimmed, baseFull, StringComparison.OrdinalIgnoreCase) &&
                !target.StartsWith(baseFull + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                throw new ApplicationException("The entry " + entryName + " lies outside the target folder");
            return target;
        }

        /// <summary>
        /// Converts a .docx to a PDF beside it through late-bound Word automation and returns the
        /// PDF path; the input file is deleted afterwards.
        /// </summary>
        public string ConvertWordToPdf(string filename)
        {


            string original = filename;
            // The lock on the type lets only one conversion per process drive Word at a time.
            lock (typeof(HtmlReportsEngine))
            {
                Type officeType = Type.GetTypeFromProgID("Word.Application");
                object wordApplication = null;
                object documentsObj = null;
                object documentObj = null;
                try
                {
                    // Word is created from its ProgID and driven through InvokeMember, so no
                    // interop assembly is referenced.
                    wordApplication = officeType.GetConstructor(Type.EmptyTypes).Invoke(new object[0]);

                    // The version string is parsed with the invariant culture, and versions below
                    // 12 are rejected.
                    string version = (string)wordApplication.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, wordApplication, null);
                    if (double.Parse(version, System.Globalization.CultureInfo.InvariantCulture) < 12)
                        throw new ApplicationException("Microsoft Word version 12 (2007) or greater, with the 'Save To PDF' addin, must be installed to use this function");

                    documentsObj = wordApplication.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, wordApplication, null);

                    object missing = Type.Missing;
                    if (!File.Exists(filename))
                        throw new ApplicationException("The file " + filename + " was not found");

                    object[] args = new object[] { filename, false, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing };
                    // Unused optional arguments are passed as Type.Missing.
                    documentObj = documentsObj.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, documentsObj, args);
                    if (documentObj == null)
                        throw new ApplicationException("The file " + filename + " could not be opened");

                    string pdfName = Path.ChangeExtension(filename, ".pdf");
                    args = new object[] { pdfName, 17, false, 0, 0, missing, missing, 0, true };
                    documentObj.GetType().InvokeMember("ExportAsFixedFormat", BindingFlags.InvokeMethod, null, documentObj, args);
                    return pdfName;
                }
                finally
                {
                    // COM references are released and collected in turn, and Word is told to Quit
                    // so no instance is left running.
                    System.GC.Collect();

                    if (documentsObj != null)
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(documentsObj);
                    System.GC.Collect();
                    if (documentObj != null)
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(documentObj);
                    System.GC.Collect();

                    if (wordApplication != null)
                    {
                        wordApplication.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, wordApplication, null);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(wordApplication);
                        System.GC.Collect();
                        System.Threading.Thread.Sleep(500);
                    }

                    // The input document is deleted even when the conversion failed.
                    File.Delete(original);
                }
            }
        }
        #endregion

        public static byte[] ProcessWordFileToPdf( HtmlReportsEngine currengine, ZenriNex.IQueryEngineHost host, ref string filename, ZenriNex.IDataSourceSequence seq )
        {
            // A fresh engine does the work, copying Owner, OutputType and Version3 from the
            // calling engine, with host as its Host.
            HtmlReportsEngine engine = new HtmlReportsEngine();
            engine.Owner = currengine.Owner;
            engine.Host = host;
            engine.OutputType = currengine.OutputType;
            engine.Version3 = currengine.Version3;

            // Two temp folders are used: baseFolder receives the rezipped output and dir holds the
            // extracted package.
            string baseFolder = currengine.Host.GetTempFileName();
            Directory.CreateDirectory(baseFolder);

            string dir = currengine.Host.GetTempFileName();
            Directory.CreateDirectory(dir);

            // The .docx is a zip package; its parts are extracted so document.xml and the chart
            // and rels files can be edited as files.
            engine.MSOfficeUnzip(filename, dir, false);

            // process the intermediate XML file in memory
            StreamReader reader = new StreamReader(dir + "\\word\\document.xml");
            // The main document XML is treated as the template text.
            string result = reader.ReadToEnd();
            reader.Close();

            byte[] bytes = null;
            // Values are always XML-escaped in Word output so data cannot break the document
            // markup.
            engine.AllowXmlValues = false;
            try
            {
                // dir is the base folder, so chart and hyperlink handlers edit the extracted parts
                // directly.
                result = engine.ProcessText(result, seq, ReportFileDef.ReportType.Word12, dir);

                StreamWriter writer = new StreamWriter(dir + "\\word\\document.xml");
                writer.Write(result);
                writer.Close();

                // The processed package is rezipped as output.docx; rezipping also deletes dir.
                string tempFileName = baseFolder + "\\output.docx";
                engine.MSOfficeRezip(tempFileName, dir);

                // The host performs the PDF conversion, and filename is updated to the file it
                // returns, whose bytes are read back.
                filename = host.ConvertFile(tempFileName, new string[] { "pdf" });
                bytes = System.IO.File.ReadAllBytes(filename);
            }
            finally
            {
                // Both temp folders are removed whether or not processing succeeded.
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
                if (Directory.Exists(baseFolder))
                    Directory.Delete(baseFolder, true);
            }

            return bytes;
        }
    }
}
