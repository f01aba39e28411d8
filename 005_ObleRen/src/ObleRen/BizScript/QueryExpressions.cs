/*
 * Compiles and runs line-based scripts and single expressions against a data source node. A script
 * is split into lines, and each line is compiled to a CodeStream and cached under the full script
 * text in a ScriptCache guarded by a reader-writer lock. PreCompileScript gives each line a block
 * level from its last compiled operator, and Run walks those lines, executing only the ones at the
 * current block level and turning failures into exceptions shaped by the program state's
 * ErrorControl. Every compile or run builds a fresh QueryExpressions through SetUpExpressionEngine
 * and attaches it as the engine's Application, with Execute resolving function names by
 * reflection. Global variables, the stack frame and the script level counter live in shared static
 * state on Radeo.Utilities.Utility, and an optional debugger hands line context and variables to a
 * DebugState and blocks on its events.
 */
using System;
using System.Collections.Generic;
using GenParser.ExpressionEngine;
using ZenriNex;
using System.Collections;
using System.Reflection;
using static GenParser.Parser;
using Radeo.Utilities;
using AppSharp.XAML;

namespace ObleRen.BizScript
{
    /// <summary>
    /// This is the class that backs the Cyvovex Biz Expression &amp; Script Engine.  The primary function that you 
    /// need to understand is Evaluate(), and the supporting function ExecuteScript().
    /// </summary>
    public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
    {
        /// <summary>
        /// Milliseconds, so 180 seconds, that ProcessDebugAction waits for the debugger to
        /// acknowledge a stop; when it expires the debug session is detached and the script carries
        /// on.
        /// </summary>
        private const int DebuggerTimeout = 180000;

        /// <summary>
        /// A reference to the query engine object that is hosting this parser instance.
        /// </summary>
        public IQueryEngineHost Host;

        /// <summary>
        /// A reference to an object that represents the database session we're working in.
        /// </summary>
        public IQuerySourceSession QueryObj;

        /// <summary>
        /// An IDataSourceNode that represents the context of the expression or script (the *, or $, or $app, for example).
        /// </summary>
        public IDataSourceNode Node;

        /// <summary>
        /// A CPathExpression that represents the path in the data source where the script is the interpreted; the
        /// script can reference $input or $path to reference this path reference.  If not specified, then the script
        /// does not have a way to reference the current location in the data source.
        /// </summary>
        public CPathExpression ContextPath;

        /// <summary>
        /// If true, then the script or expression is to determine references, otherwise it's actually supposed to
        /// carry out the expression or script.
        /// </summary>
        public bool DiscoverReferencesMode = false;

        /// <summary>
        /// The Expression Engine that interprets scripts and expressions.  This is set internally.
        /// </summary>
        public ExpressionEngine Engine;

        /// <summary>
        /// A list of Type References, which are discovered when we are in DiscoverReferencesMode.  For type references,
        /// this is where they are added when they are found (and if DiscoverReferencesMode is on).
        /// </summary>
        public List<TypeReference> TypeReferences = null;

        /// <summary>
        /// A value assigned when the return command is encountered in a script, which causes the script
        /// to end, and this property to be assigned to the return expression.
        /// </summary>
        public object ReturnValue;

        /// <summary>
        /// If true, then logging is turned on and the script engine adds some messages to the Log property
        /// during the execution of the Evaluate or ExecuteScript procedures.
        /// </summary>
        public bool Logging = false;

        /// <summary>
        /// If set to true by the user's script code, the script will quit immediately.
        /// </summary>
        public bool AbortScript = false;


        /// <summary>
        /// Interal wrapper to give profiler an entry point instead of path.Evaluate.
        /// </summary>
        internal object EvaluatePath(IDataSourceNode ctx, Query path)
        {
            return path.Evaluate(ctx, this);
        }

        /// <summary>
        /// This function is a wrapper -- the Host object has a host-specific function that may or may not log or do 
        /// anything at all.  
        /// </summary>
        /// <param name="str"></param>
        public void trace(string str)
        {
            this.Host.DebugTrace("SCRIPT", str);
        }

        /// <summary>
        /// Creates the shared Hashtable on first use. The value is stored under the name as
        /// returned by RemoveDoubleQuotes, while GetGlobalVar looks up the name exactly as given,
        /// so reads must pass the already-cleaned name.
        /// </summary>
        public void SetGlobalVar(string name, object val)
        {
            if (Radeo.Utilities.Utility.ActionSender.GlobalVars == null) Radeo.Utilities.Utility.ActionSender.GlobalVars = new Hashtable();
            Radeo.Utilities.Utility.ActionSender.GlobalVars[Radeo.Utilities.Utility.RemoveDoubleQuotes(name)] = val;

        }

        /// <summary>
        /// Also creates the shared table on first use, so it never fails on a missing table; a key
        /// that was never set yields null from the Hashtable indexer.
        /// </summary>
        public object GetGlobalVar(string name)
        {
            if (Radeo.Utilities.Utility.ActionSender.GlobalVars == null) Radeo.Utilities.Utility.ActionSender.GlobalVars = new Hashtable();
            return Radeo.Utilities.Utility.ActionSender.GlobalVars[name];
        }

        /// <summary>
        /// Exposes a suppressed failure to the script as the variables "error" (the message) and
        /// "errorType" (the short type name), overwriting any earlier values.
        /// </summary>
        void StoreError(Exception ex, ProgramState state)
        {
            state.Vars["error"] = ex.Message;
            state.Vars["errorType"] = ex.GetType().Name;
        }

        /// <summary>
        /// Runs precompiled lines one by one against a new engine bound to state and returns that
        /// engine's QueryExpressions, not this instance. It pushes the location hint on the shared
        /// stack frame and increments ScriptLevel, and the finally block undoes both whatever way
        /// the loop ends.
        /// </summary>
        QueryExpressions Run(ProgramState state, string origScript, string[] lines, int startLine, int endLine, IDataSourceNode input, CPathExpression path, 
            string[] ignoreWarnings, string locationHint, ref object scriptCache)
        {
            DebugState dbgState = (DebugState)this.Host.DebugSession;
            // The raw hint is handed to the debugger before it is reformatted below for use in
            // error messages.
            if(dbgState != null) dbgState.LocationHint = locationHint;

            // A null hint is pushed as "?" so the frame stack always gets exactly one entry, which
            // the finally block pops.
            lock (Radeo.Utilities.Utility.StackFrame) Radeo.Utilities.Utility.StackFrame.Push(locationHint == null ? "?" : locationHint);

            try
            {
                Radeo.Utilities.Utility.ActionSender.ScriptLevel++;
                // From here on locationHint is either empty or " (hint)", ready to append directly
                // to messages; for example "Save" becomes " (Save)".
                locationHint = locationHint == null ? "" : " (" + locationHint + ")";

                // Returns the non-blank, non-comment lines with their block levels; scriptCache
                // may be created here and handed back through the ref parameter for reuse.
                List<ProgramLine> programLines = this.PreCompileScript(origScript, lines, input, path, ref scriptCache, locationHint);

                // state.CurrLine is an index into programLines, not a source line number; the
                // current block is pushed on the call stack before execution starts.
                state.CurrLine = 0;
                state.CallStack.Push(state.CurrentBlock);

                // The engine gets a new QueryExpressions sharing this state, and the same cache is
                // attached so code compiled during the run can reuse it.
                ExpressionEngine engine = this.SetUpExpressionEngine(Host, input, path, false, state, ignoreWarnings);
                engine.ActiveScriptCache = scriptCache;

                DateTime startTime = DateTime.Now;
                // The limit is 300 seconds, checked after each line; the error text below points
                // to a 'more time' statement for raising it.
                engine.MaxSeconds = 300;

                // Added to the source line in error messages; it stays 0 until a line sets
                // ErrorControl.ResetLineNumber.
                int lineOffset = 0;
                int currLine = 0;
                // Identifies this particular Run to the debugger: it is published as CurrentScope
                // and compared against LimitScope to confine stepping to one invocation.
                Guid scopeGuid = Guid.NewGuid();
                // Worked out once: debugging hooks only apply when there is form status and a
                // debug session at the start of the run.
                bool inScope = Radeo.Utilities.Utility.ActionSender.FormStatus != null && Host.DebugSession != null;
                bool notDebugging = true;
                // Ends when the index passes the last line or AbortScript is set; a thrown
                // exception that is not suppressed also leaves the loop.
                while (state.CurrLine < programLines.Count)
                {
                    try
                    {
                        ProgramLine programLine = programLines[state.CurrLine];
                        currLine = programLine.Line;

                        CodeStream postfix = programLine.PostFix;
                        int startPerfTime = 0;
                        if (Host.Profiler.Enabled)
                        {
                            startPerfTime = Environment.TickCount;
                        }

                        // Lines whose Level differs from state.BlockLevel are passed over without
                        // executing. With "if a" at level 0, its body at level 1 and "end" at
                        // level 1, the body runs only while the block level is 1, and skipped
                        // statements still let else and end lines through to close the block.
                        if (programLine.Level == state.BlockLevel)
                        {
                            // are we skipping?
                            if (!state.CurrentBlock.SkipStatements || programLine.IsElse || programLine.IsEnd)
                            {
                                // The debugger gets control only when its session matches the
                                // current form session and either no scope limit is set or the
                                // limit names this Run's scopeGuid.
                                if (inScope)
                                {
                                    DebugState dstate = (DebugState)Host.DebugSession;
                                    if (dstate != null && dstate.SessionID == Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID)
                                    {
                                        if ((dstate.LimitScope == null) || ((dstate.LimitScope != null) && (dstate.LimitScope == scopeGuid.ToString())))
                                        {
                                            ProcessDebugAction(state, programLines, ref scopeGuid, ref notDebugging, dstate);
                                        }
                                    }
                                }

                                try
                                {
                                    // The result is discarded; a line acts through the program
                                    // state and the engine's application object.
                                    object eval = engine.Execute(postfix);
                                }
                                catch (GenParser.Parser.ParserBreakException e)
                                {
                                    // allowCont is true here, so a break keeps the debug session
                                    // and execution goes on with the next line instead of leaving
                                    // the loop.
                                    this.HandleScriptDebuggerError(e, state, programLines, ref scopeGuid, ref notDebugging, true);
                                }

                                // The flag is read from the engine's application object, because
                                // that is the instance the script's commands see, not this one.
                                if ((engine.Application as QueryExpressions).AbortScript) break;

                                if (Host.Profiler.Enabled)
                                {
                                    // Elapsed milliseconds from Environment.TickCount are added
                                    // per CodeStream, which can be shared through the cache; a
                                    // start value of 0 is treated as unset and adds nothing.
                                    postfix.Perf_TotalTime += startPerfTime == 0 ? 0 : Environment.TickCount - startPerfTime;
                                    postfix.Perf_Calls++;
                                }
                            } 
                        }

                        if (state.ErrorControl.ResetLineNumber)
                        {
                            // resets the line number so that the real line number is reported, 
                            // because we are now going compile custom script and line numbers
                            // expected by user are now different from interpretted script
                            state.ErrorControl.ResetLineNumber = false;
                            lineOffset = -programLine.Line;
                        }
                        // The index advances for skipped and nested lines too, so every line is
                        // visited once per pass.
                        state.CurrLine++;

                        if (notDebugging)
                        {
                            // The time limit is ignored once the debugger has paused the script,
                            // since the wait for a human would otherwise count against it.
                            if ((DateTime.Now - startTime).TotalSeconds > engine.MaxSeconds)
                            {
                                throw new ApplicationException("Script taking too long; use 'more time' statement to extend allowed time");
                            }
                        }
                    }
                    catch (GenParser.Parser.ParserException ex)
                    {
                        // Parser errors are never suppressed: after the debugger is told, the
                        // error is logged and wrapped in an ApplicationException that keeps the
                        // original as its inner exception.
                        this.HandleScriptDebuggerError(ex, state, programLines, ref scopeGuid, ref notDebugging, false);

                        Radeo.Utilities.Utility.PreserveStackTrace(ex);

                        Host.DebugTrace("RunScript", "Error in script:  at line " + (currLine + lineOffset) + ", position " + ex.Position + locationHint + ": " + ex);

                        string prefix = "";
                        if (state.ErrorControl.Prefix != null)
                        {
                            prefix = state.ErrorControl.Prefix + (state.ErrorControl.ShowError ? ": " : "");
                        }

                        throw new ApplicationException(prefix + (state.ErrorControl.ShowError ? ex.Message : "") +
                            (state.ErrorControl.ShowLineNumber ? " at line " + (currLine + lineOffset) + ", position " + ex.Position + locationHint : ""), ex);
                    }
                    catch (ActionReturn ex)
                    {
                        // Suppression covers a single failure: the error goes into script
                        // variables, the failing line is stepped over and the flag is cleared, so
                        // the next failure throws unless it is suppressed again.
                        if (state.ErrorControl.Suppress)
                        {
                            StoreError(ex, state);

                            // A throw from executing the line skipped the normal advance above, so
                            // this steps past the failing line instead of running it again.
                            state.CurrLine++;

                            state.ErrorControl.Suppress = false;
                        }
                        else
                        {
                            // An ActionReturn whose first warning can be ignored goes up
                            // unchanged, without the debugger or any prefix.
                            if ((ex.Warnings.Length > 0) && (ex.Warnings[0].CanBeIgnored))
                            {
                                throw ex;
                            }
                            else
                            {
                                this.HandleScriptDebuggerError(ex, state, programLines, ref scopeGuid, ref notDebugging, false);

                                string prefix = "";
                                if (state.ErrorControl.Prefix != null)
                                {
                                    prefix = state.ErrorControl.Prefix + (state.ErrorControl.ShowError ? ": " : "");
                                }

                                if (prefix != "")
                                {
                                    // With a prefix the ActionReturn is rebuilt around a new
                                    // exception carrying the prefixed message; without one the
                                    // original object is rethrown.
                                    throw new ActionReturn(
                                        new ApplicationException(prefix + ex.Message));
                                }
                                else
                                {
                                    throw ex;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Radeo.Utilities.Utility.PreserveStackTrace(ex);
                        // Deadlock and abort exceptions are rethrown before the suppression check,
                        // so suppressing errors can never swallow them.
                        if (ZenriNex.Utility.CheckForDeadlock(ex)) throw;
                        if (ZenriNex.Utility.CheckForAbortException(ex)) throw;

                        if (state.ErrorControl.Suppress)
                        {
                            StoreError(ex, state);

                            state.CurrLine++;

                            state.ErrorControl.Suppress = false;
                        }
                        else
                        {
                            this.HandleScriptDebuggerError(ex, state, programLines, ref scopeGuid, ref notDebugging, false);

                            string prefix = "";
                            if (state.ErrorControl.Prefix != null)
                            {
                                prefix = state.ErrorControl.Prefix + (state.ErrorControl.ShowError ? ": " : "");
                            }

                            Host.DebugTrace("RunScript", "Error in script: " + ex.ToString() + " at line " + currLine.ToString());

                            // These two exception types are rethrown as they are so callers can
                            // still catch them by type, instead of getting the generic
                            // ApplicationException below.
                            if (ex is CeliumRequiresAssociateVerification)
                            {
                                throw ex;
                            }

                            if (ex is ExpressionRuntimeException)
                            {
                                throw ex;
                            }

                            // Unlike the parser branch, this message has no position and the new
                            // exception carries no inner exception.
                            throw new ApplicationException(prefix + (state.ErrorControl.ShowError ? ex.Message : "") + 
                                (state.ErrorControl.ShowLineNumber ? " at line " + (currLine + lineOffset) + locationHint : ""));
                        }
                    }
                }
                // The returned object holds what the run produced, such as ReturnValue, Warnings
                // and Log, which ExecuteScript reads.
                return engine.Application as QueryExpressions;
            }
            finally
            {
                // The pop and decrement run on every exit path, balancing the push and increment
                // made at entry.
                Radeo.Utilities.Utility.StackFrame.Pop();
                Radeo.Utilities.Utility.ActionSender.ScriptLevel--;
            }
        }

        /// <summary>
        /// Does nothing without a host or a debug session belonging to the current form session.
        /// Otherwise it appends the error to the location hint and, if LimitScopeCatch is set,
        /// gives the debugger a stop at the failure. It then detaches the session, except for a
        /// continuable break, where LimitScopeCatch stays on.
        /// </summary>
        private void HandleScriptDebuggerError(Exception ex, ProgramState state, List<ProgramLine> programLines, ref Guid scopeGuid, ref bool notDebugging, bool allowCont)
        {
            if (Host == null)
                return;

            DebugState dstate = (DebugState)Host.DebugSession;
            
            if ((dstate != null) && (Radeo.Utilities.Utility.ActionSender.FormStatus != null) && (dstate.SessionID == Radeo.Utilities.Utility.ActionSender.FormStatus.SessionID))
            {
                // The text is appended, so several errors in one session pile up in LocationHint.
                dstate.LocationHint = (dstate.LocationHint == null ? "" : dstate.LocationHint) + " ERROR: " + ex.Message;

                if (dstate.LimitScopeCatch)
                {
                    this.ProcessDebugAction(state, programLines, ref scopeGuid, ref notDebugging, dstate);

                    if (!allowCont)
                    {
                        Host.DebugSession = null;
                    }
                    else
                    {
                        dstate.LimitScopeCatch = true;
                    }
                }
            }
        }

        /// <summary>
        /// Handles one debugger check. A pending breakpoint request only sets LimitScopeLine and
        /// clears the request, without pausing. Otherwise it pauses when single-stepping
        /// (LimitScopeLine is -1) or when the current index reaches LimitScopeLine, publishes the
        /// surrounding lines and variables, and blocks until the debugger acknowledges.
        /// </summary>
        private void ProcessDebugAction(ProgramState state, List<ProgramLine> programLines, ref Guid scopeGuid, ref bool notDebugging, DebugState dstate)
        {
            if (dstate.SetBreakpointFromStatement != null)
            {
                if (dstate.SetBreakpointFromStatement == "*")
                {
                    // "*" targets the index before the current one; at CurrLine 7 the limit
                    // becomes 6.
                    dstate.LimitScopeLine = state.CurrLine - 1;
                }
                else
                {
                    // The search starts at the current index and compares trimmed text. If nothing
                    // matches, LimitScopeLine keeps its previous value.
                    for (int i = state.CurrLine; i < programLines.Count; i++)
                    {
                        if (programLines[i].Text.Trim() == dstate.SetBreakpointFromStatement.Trim())
                        {
                            // The pause check happens before a line executes, so a limit of i + 1
                            // stops right after the matched line has run; a match at index 12
                            // pauses before index 13.
                            dstate.LimitScopeLine = i + 1;
                            break;
                        }
                    }
                }

                dstate.SetBreakpointFromStatement = null;
            }
            else if ((dstate.LimitScopeLine == -1) || (dstate.LimitScopeLine != -1 && state.CurrLine == dstate.LimitScopeLine))
            {
                // Clearing the limit puts the debugger in single-step mode, so the next check
                // pauses again.
                dstate.LimitScopeLine = -1;
                int currLine = state.CurrLine;
                notDebugging = false;

                // The loop breaks only once linesSent passes 5, so up to six earlier lines are
                // sent: at index 10 these are 4 through 9, each prefixed with its index.
                List<string> preceeding = new List<string>();
                int linesToSend = 5;
                int linesSent = 0;
                for (int i = currLine - 1; i >= 0; i--)
                {
                    preceeding.Insert(0, i.ToString() + ": " + programLines[i].Text);
                    linesSent++;
                    if (linesSent > linesToSend) break;
                }

                linesSent = 0;
                // The location hint goes first as a header, ahead of the earliest preceding line.
                preceeding.Insert(0, dstate.LocationHint + ":");
                dstate.PrecedingLines = preceeding.ToArray();

                preceeding.Clear();
                // The same counting gives up to six following lines, starting after the current
                // one.
                for (int i = currLine + 1; i < programLines.Count; i++)
                {
                    preceeding.Add(i.ToString() + ": " + programLines[i].Text);
                    linesSent++;
                    if (linesSent > linesToSend) break;
                }

                dstate.NextLines = preceeding.ToArray();

                // An index at or past the end, which can happen when the final line has already
                // advanced, is shown as "<end of function>".
                if (currLine < programLines.Count)
                {
                    dstate.CurrentLine = currLine.ToString() + ": " + programLines[currLine].Text;
                }
                else
                {
                    dstate.CurrentLine = "<end of function>";
                }

                // Three passes put variables in a fixed order: plain values first, then nodes,
                // then sequences. A null is replaced by the text "(null)" and so falls into the
                // first group.
                XmlInfoSet varjs = new XmlInfoSet();
                foreach (string key in state.Vars.Keys)
                {
                    Object o = state.Vars[key];
                    if (o == null)
                    {
                        o = "(null)";
                    }

                    if (!(o is IDataSourceSequence) && !(o is IDataSourceNode))
                    {
                        varjs[key] = o;
                    }
                }

                foreach(string key in state.Vars.Keys)
                {
                    Object o = state.Vars[key];
                    if (o == null)
                    {
                        o = "(null)";
                    }

                    if (o is IDataSourceNode)
                    {
                        varjs[key] = o;
                    }
                }

                foreach (string key in state.Vars.Keys)
                {
                    Object o = state.Vars[key];
                    if (o == null)
                    {
                        o = "(null)";
                    }

                    if (o is IDataSourceSequence)
                    {
                        IDataSourceSequence seq = (IDataSourceSequence)o;
                        // Sequences under 15 items are passed whole; larger ones are summarised,
                        // so a 20-item sequence appears as "[20 item(s)]".
                        if (seq.Count < 15)
                        {
                            varjs[key] = o;
                        }
                        else
                        {
                            varjs[key] = "[" + seq.Count.ToString() + " item(s)]";
                        }
                    }
                }

                dstate.Variables = varjs;
                // Publishing the scope lets the debugger later set LimitScope to stop only inside
                // this Run.
                dstate.CurrentScope = scopeGuid.ToString();

                // wait for debugger to step
                dstate.NewLine.Set();
                if (!dstate.Acked.WaitOne(DebuggerTimeout, false))
                {
                    Host.DebugSession = null;
                    Host.DebugTrace("DEBUGGER", "The debug session timed out and was detached");
                    return;
                }

                // debugger stepped or resumed
                if (dstate.Abort)
                {
                    Host.DebugSession = null;
                    throw new ApplicationException("The debugger aborted this action");
                }
            }
        }        

        /// <summary>
        /// This function precompiles the script and assigns each program line its block level.
        /// </summary>
        private List<ProgramLine> PreCompileScript(string origScript, string[] lines, IDataSourceNode input, CPathExpression path, ref object scriptCache, string locationHint)
        {
            // The level stored on a line is the one before that line's own keyword applies. "if"
            // and "loop" lines stay at the outer level and raise it for the lines after them, an
            // "end" line keeps the inner level and lowers it afterwards, and an "else" line keeps
            // the inner level and is only flagged.
            int currLevel = 0;
            int i = 0;
            List<ProgramLine> programLines = new List<ProgramLine>();
            // The compiled streams come from the whole-script cache, which already leaves out
            // blank and "//" lines; the check below drops any that remain.
            List<CodeStream> codeStreams = this.PreCompileWholeScript(Host, input, path, origScript, false, true, ref scriptCache, locationHint);
            foreach (CodeStream postfix in codeStreams)
            {
                ProgramLine programLine = new ProgramLine();
                programLine.Text = postfix.OrigText;
                programLine.PostFix = postfix;

                i++;
                programLine.Line = postfix.Line;
                programLine.Level = currLevel;

                string origLine = programLine.Text.Trim();
                if (!origLine.StartsWith("//") && origLine.Length > 0)
                {

                    object lastOp = null;
                    if (postfix.PostFix.Count > 0)
                    {
                        // Block keywords are recognised only by the last element of a line's
                        // compiled postfix stream; a line with an empty stream leaves the level
                        // unchanged.
                        lastOp = postfix.PostFix[postfix.PostFix.Count - 1];
                    }
                    if (lastOp is If.IfCommand)
                    {
                        currLevel++;
                    }
                    else if (lastOp is Loop.LoopCommand)
                    {
                        currLevel++;
                    }
                    else if (lastOp is End.EndCommand)
                    {
                        currLevel--;
                        programLine.IsEnd = true;
                    }
                    else if (lastOp is Else.ElseCommand)
                    {
                        programLine.IsElse = true;
                    }
                    programLines.Add(programLine);
                }
            }

            return programLines;

        }

        /// <summary>
        /// Sets up state and compiles every line with a fresh cache, surfacing syntax errors
        /// without running anything. Any failure is rethrown as an ExpressionRuntimeException
        /// carrying only the message.
        /// </summary>
        public void ValidateScript(IQueryEngineHost host, string script, IDataSourceNode context, string contextPath, string[] ignoreWarnings, ref string log, params object[] additionalVars)
        {
            try
            {
                ProgramState state = new ProgramState();

                string[] lines;
                PrepareExecuteScript(script, context, contextPath, additionalVars, ref state, out lines);

                object scriptCache = null;
                List<ProgramLine> programLines = this.PreCompileScript(script, lines, context, contextPath == null ? null : CPathExpression.Compile(contextPath), ref scriptCache, null);
            }
            catch (Exception ex)
            {
                throw new ExpressionRuntimeException(ex.Message);
            }
        }

        public void ValidateExpression(IQueryEngineHost host, string script, IDataSourceNode context, string contextPath, string[] ignoreWarnings, ref string log, object[] additionalVars)
        {
            try
            {
                // An expression is checked by compiling "return " plus the expression as a
                // one-line script; failures are wrapped again with "Error validating expression: "
                // in front.
                ValidateScript(host, "return " + script, context, contextPath, ignoreWarnings, ref log, additionalVars);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error validating expression: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Convenience overload with a fresh program state, a fresh cache and no location hint, so
        /// nothing compiled is kept across calls.
        /// </summary>
        public QueryExpressions ExecuteScript(IQueryEngineHost host, string script, IDataSourceNode context, string contextPath, string[] ignoreWarnings, ref string log, object[] additionalVars)
        {
            ProgramState state = new ProgramState();
            object scriptCache = null;
            return ExecuteScript(host, script, context, contextPath, ignoreWarnings, ref log, ref state, additionalVars, null, ref scriptCache);
        }

        /// <summary>
        /// Runs a script and returns the QueryExpressions used to run it. Any warnings collected
        /// during the run are thrown as an unsuccessful ActionReturn, and the log is filled only
        /// when there are none. The global PermissioningEnabled flag is saved first and restored in
        /// the finally block, so a script that changes it does not affect later code.
        /// </summary>
        public QueryExpressions ExecuteScript(IQueryEngineHost host, string script, IDataSourceNode context, string contextPath,
            string[] ignoreWarnings, ref string log, ref ProgramState state, object[] additionalVars, string locationHint, ref object scriptCache)
        {
            bool permissioningEnabled = Radeo.Utilities.Utility.ActionSender.PermissioningEnabled;
            try
            {
                string[] lines;
                PrepareExecuteScript(script, context, contextPath, additionalVars, ref state, out lines);

                // The context path is compiled only when it is non-empty; otherwise the script
                // runs with a null path.
                QueryExpressions result = Run(state, script, lines, 0, lines.Length - 1, context,
                    string.IsNullOrEmpty(contextPath) ? null : CPathExpression.Compile(contextPath), ignoreWarnings, locationHint, ref scriptCache);

                // These are the warnings held by the WarningManager that SetUpExpressionEngine
                // created for the run, gathered into one ActionReturn.
                if (result.Warnings.Warnings.Count > 0)
                {
                    ActionReturn actionReturn = new ActionReturn();
                    actionReturn.Successful = false;
                    actionReturn.AddWarning((ActionWarning[])result.Warnings.Warnings.ToArray(typeof(ActionWarning)));
                    throw actionReturn;
                }

                // Log entries are joined with CRLF into the caller's log string.
                log = string.Join("\r\n", result.Log.ToArray());
                return result;
            }
            finally
            {
                Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = permissioningEnabled;
            }
        }

        /// <summary>
        /// Replaces a null state, resets the input, path and root variables, adds the caller's
        /// variables and splits the script into lines. Unlike CalculateReferences, "path" holds the
        /// raw path string here, not a compiled path.
        /// </summary>
        private static void PrepareExecuteScript(string script, IDataSourceNode context, string contextPath, object[] additionalVars, ref ProgramState state, out string[] lines)
        {
            if (state == null)
            {
                state = new ProgramState();
            }

            state.Context = context;
            state.ContextPath = contextPath;

            // Removing them first lets the same ProgramState be reused across runs without
            // clashing with the Add calls below.
            if (state.Vars.ContainsKey("input")) state.Vars.Remove("input");
            if (state.Vars.ContainsKey("path")) state.Vars.Remove("path");
            if (state.Vars.ContainsKey("root")) state.Vars.Remove("root");

            state.Vars.Add("input", context);
            state.Vars.Add("path", contextPath);
            state.Vars.Add("root", "/");

            // additionalVars alternates names and values: {"a", 1, "b", 2} adds a = 1 and b = 2. A
            // name that is not a string fails the cast, and a trailing name with no value is
            // ignored. Entries are added without first removing an existing key, unlike Evaluate.
            bool findKey = true;
            string key = null;
            if (additionalVars != null)
            {
                foreach (object o in additionalVars)
                {
                    if (findKey)
                    {
                        key = (string)o;
                    }
                    else
                    {
                        state.Vars.Add(key, o);
                    }
                    findKey = !findKey;
                }
            }

            // Any CR switches the split to CRLF, otherwise LF is used; PreCompileWholeScript
            // splits the original text again on its own.
            if (script.Contains("\r"))
            {
                lines = script.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            }
            else
            {
                lines = script.Split(new string[] { "\n" }, StringSplitOptions.None);
            }
        }

        /// <summary>
        /// Resolves a function name to methods of Functions, with colons turned into underscores,
        /// so "str:len" is looked up as "str_len". The name-to-method table is built once by
        /// reflection and keeps only the first public method found for each name. A name not in the
        /// table raises a ParserException.
        /// </summary>
        public static object Execute(ExpressionEngine engine, string field)
        {
            if (field.Contains(":"))
            {
                field = field.Replace(":", "_");
            }

            MethodInfo[] result = null;
            Type t = typeof(QueryExpressions.Functions);
            bool gotCache;
            // Threads that arrive before the flag is set may each build a complete table; the last
            // assignment wins, and the table is stored before the flag is raised.
            do
            {
                gotCache = MethodCacheSet;
                if (!gotCache)
                {
                    Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();
                    foreach (MethodInfo method in t.GetMethods())
                    {
                        if (!cache.ContainsKey(method.Name))
                        {
                            cache.Add(method.Name, new MethodInfo[] { method });
                        }
                    }

                    MethodCache = cache;
                    gotCache = true;
                    MethodCacheSet = true;
                }
            }
            while (!MethodCacheSet);


            if (!(MethodCache.TryGetValue(field, out result)))
            {
                throw new GenParser.Parser.ParserException((AppSharp.XAML.Tokenizer)null, "The method '" + field + "' was not found");
            }

            // The MethodInfo array is returned as a plain object for the engine to invoke.
            return result;
        }

        /// <summary>
        /// Finds the schema types and fields an expression touches, without evaluating it against
        /// real data. The expression runs in discovery mode against a schema-shaped XmlInfoSet at
        /// the context's type. Each distinct path the run collects is then resolved to a
        /// TypeReference, and foreign links are followed back one path step at a time.
        /// </summary>
        public List<TypeReference> CalculateReferences(IQueryEngineHost host, Schema schema, CPathExpression context, string expression, Hashtable parameters)
        {

            XmlInfoSet xml = new XmlInfoSet(schema, context.GetCType(schema).Name);
            xml.Path = context.ToString();

            // A single leading "=" is dropped, so "=a/b" and "a/b" give the same references.
            if (expression.StartsWith("="))
            {
                expression = expression.Substring(1);
            }

            ProgramState state = new ProgramState();
            state.Vars.Add("path", CPathExpression.Compile(xml.Path));
            state.Vars.Add("root", CPathExpression.Compile("/"));
            state.Vars.Add("input", xml);
            state.Vars.Add("previous", xml);

            ExpressionEngine engine = SetUpExpressionEngine(host, xml, context, true, state, new string[] { });
            QueryExpressions qe = engine.Application as QueryExpressions;

            // The list is cleared before compiling and running, so only paths found by this
            // expression end up in it.
            qe.PathReferences.Clear();

            object scriptCache = null;
            CodeStream cs = PreCompile(host, xml, context, expression, true, false, ref scriptCache);
            qe.TypeReferences = new List<TypeReference>();
            qe.DiscoverReferencesMode = true;

            object eval = engine.Execute(cs);

            // Registry keys are path strings, so each path is resolved at most once even when it
            // is reached several times or through foreign-key shortening.
            Hashtable registry = new Hashtable();

            foreach (CPathExpression reference in qe.PathReferences)
            {
                CPathExpression path = reference;

                bool nextForeignKey;
                do
                {
                    nextForeignKey = false;

                    if (!registry.Contains(path.ToString()))
                    {
                        registry.Add(path.ToString(), null);

                        TypeReference tr = new TypeReference();
                        ZenriNex.Schema.ElementField field = null;
                        Boolean foreign = false;
                        List<ZenriNex.Schema.ElementField> junctionFields = new List<ZenriNex.Schema.ElementField>();

                        ZenriNex.Schema.ComplexType ct = path.GetCType(schema, out field, junctionFields, schema.Root, out foreign, parameters);

                        // A path that resolves to no complex type adds no reference and ends its
                        // chain.
                        if (ct != null)
                        {
                            tr.TypeName = ct.Name;

                            if (field != null)
                            {
                                tr.Field = field.Name;
                            }

                            if (foreign)
                            {
                                // A foreign link needs at least two junction fields: the last one
                                // gives Field and the one before it gives ForeignField.
                                tr.Field = junctionFields[junctionFields.Count - 1].Name;
                                tr.ForeignField = junctionFields[junctionFields.Count - 2].Name;
                                tr.IsForeignLink = true;

                                // The chain continues with a copy of the path minus its last item;
                                // it stops at a path that is not foreign, one already registered,
                                // or one with no type.
                                nextForeignKey = true;
                                path = path.Clone();
                                path.RemoveLastPathItem();
                            }

                            qe.TypeReferences.Add(tr);
                        }
                    }
                }
                while (nextForeignKey);
            }

            return qe.TypeReferences;
        }

        /// <summary>
        /// Convenience overload with no extra variables.
        /// </summary>
        public object Evaluate(IQueryEngineHost host, IDataSourceNode node, CPathExpression context, string expression)
        {
            return Evaluate(host, node, context, expression, new object[] { });
        }

        /// <summary>
        /// Uses MainScriptCache, so an expression string is compiled once and reused by later
        /// calls. The cache dictionary and its lock are copied back afterwards so MainScriptCache
        /// keeps whatever was compiled during the call.
        /// </summary>
        public object Evaluate(IQueryEngineHost host, IDataSourceNode node, CPathExpression context, string expression, object[] additionalVars)
        {
            ProgramState state = new ProgramState();
            object scriptCache = MainScriptCache;
            object output = Evaluate(host, node, context, expression, ref state, additionalVars, ref scriptCache);

            MainScriptCache.pCodeCache = (scriptCache as ScriptCache).pCodeCache;
            MainScriptCache.pCodeCacheLock = (scriptCache as ScriptCache).pCodeCacheLock;

            return output;
        }

        /// <summary>
        /// This function is the primary way that a Biz Expression is interpreted outside of a script.  
        /// 
        /// The function should be called with the IQueryEngineHost object that is hosting the query engine, the
        /// node (and context expression) that represents the node the expression is to be interpreted in context 
        /// of, and the expression, along with additional variables and their values that should be included in 
        /// the context of the expression.
        /// </summary>
        public object Evaluate(IQueryEngineHost host, IDataSourceNode node, CPathExpression context, string expression, ref ProgramState state, object[] additionalVars, ref object scriptCache)
        {
            // Compilation comes first and is cached by expression text alone; node and context
            // only affect the first compile of a given text.
            CodeStream cs = PreCompile(host, node, context, expression, false, false, ref scriptCache);

            if (state.Vars.ContainsKey("input")) state.Vars.Remove("input");
            if (state.Vars.ContainsKey("path")) state.Vars.Remove("path");
            if (state.Vars.ContainsKey("root")) state.Vars.Remove("root");

            state.Vars.Add("input", node);
            state.Vars.Add("path", context);
            state.Vars.Add("root", "/");

            // The engine shares this state object, so the variables added below are still visible
            // when it executes.
            ExpressionEngine engine = SetUpExpressionEngine(host, node, context, false, state, new string[] { });

            // Names and values alternate as in PrepareExecuteScript, except that an existing
            // variable of the same name is replaced instead of added twice.
            if (additionalVars != null)
            {
                bool findKey = true;
                string key = null;
                foreach (object o in additionalVars)
                {
                    if (findKey)
                    {
                        key = (string)o;
                    }
                    else
                    {
                        if (state.Vars.ContainsKey(key))
                        {
                            state.Vars.Remove(key);
                        }
                        state.Vars.Add(key, o);
                    }
                    findKey = !findKey;
                }
            }

            return engine.Execute(cs);
        }

        /// <summary>
        /// Returns the cached CodeStream for an expression, compiling it on a miss. The key is the
        /// expression text alone, so node, context and discoverRefs only affect the first compile
        /// of that text in a cache. A null cache is replaced with a new ScriptCache and handed
        /// back.
        /// </summary>
        public CodeStream PreCompile(IQueryEngineHost host, IDataSourceNode node, CPathExpression context, string expression,
            bool discoverRefs, bool isStatement, ref object oscriptCache)
        {
            // because its a static tree we share the precompiled stuff --
            // we have to make a copy of processor but there are no references or other location dependent variables
            ScriptCache scriptCache = null;

            if (oscriptCache == null)
            {
                oscriptCache = new ScriptCache();
            }

            scriptCache = (ScriptCache)oscriptCache;


            // Lock waits are limited to 60 seconds; ReaderWriterLock throws an
            // ApplicationException when a wait times out.
            int to = 60000;
            scriptCache.pCodeCacheLock.AcquireReaderLock(to);
            try
            {
                object lookup = null;
                if (!scriptCache.pCodeCache.TryGetValue(expression, out lookup))
                {

                    System.Threading.LockCookie lockCookie = new System.Threading.LockCookie();

                    try
                    {
                        ExpressionEngine engine = null;
                        CodeStream stream = null;

                        // Compiling happens while only the reader lock is held, so several threads
                        // can compile the same text at once.
                        if (!scriptCache.pCodeCache.ContainsKey(expression))
                        {
                            engine = this.SetUpExpressionEngine(host, node, context, discoverRefs, new ProgramState(), new string[] { });
                            stream = engine.Compile(expression, isStatement ? typeof(BizScriptStatement) : typeof(Expression), Languages.Expression);
                        }

                        // Upgrading briefly gives up the reader lock, so another thread may have
                        // stored the same text in the meantime; the lookup just after checks for
                        // that.
                        lockCookie = scriptCache.pCodeCacheLock.UpgradeToWriterLock(to);
                        if (!scriptCache.pCodeCache.TryGetValue(expression, out lookup))
                        {

                            try
                            {
                                // If Add fails, the failure is ignored and the freshly compiled
                                // stream is still returned.
                                scriptCache.pCodeCache.Add(expression, stream);
                            }
                            catch
                            {
                                // not a big deal -- will get added on next time...
                                // could be a concurrency issue...
                            }

                            return stream;
                        }
                        else
                        {
                            // Another thread stored this text during the upgrade, so its stream is
                            // returned and the local one discarded.
                            return (CodeStream)lookup;
                        }

                    }
                    finally
                    {
                        // Downgrading restores the reader lock, which the outer finally block then
                        // releases; skipping the downgrade would leave the writer lock held.
                        if (scriptCache.pCodeCacheLock.IsWriterLockHeld)
                        {
                            scriptCache.pCodeCacheLock.DowngradeFromWriterLock(ref lockCookie);
                        }
                    }
                }
                else
                {
                    return (CodeStream)lookup;
                }
            }
            finally
            {
                if (scriptCache.pCodeCacheLock.IsReaderLockHeld)
                {
                    scriptCache.pCodeCacheLock.ReleaseReaderLock();
                }
            }
        }

        /// <summary>
        /// Compiles a whole script line by line and caches the list of streams under the full
        /// script text, with the same reader-writer locking as PreCompile. Each line is compiled
        /// with its own engine and a fresh ProgramState. Blank and "//" lines are left out of the
        /// list but still counted, so each stream's Line is its 1-based source line.
        /// </summary>
        public List<CodeStream> PreCompileWholeScript(IQueryEngineHost host, IDataSourceNode node, CPathExpression context, string script,
            bool discoverRefs, bool isStatement, ref object oscriptCache, string locationHint)
        {
            // because its a static tree we share the precompiled stuff --
            // we have to make a copy of processor but there are no references or other location dependent variables
            ScriptCache scriptCache = null;

            if (oscriptCache == null)
            {
                oscriptCache = new ScriptCache();
            }

            scriptCache = (ScriptCache)oscriptCache;


            int to = 60000;
            scriptCache.pCodeCacheLock.AcquireReaderLock(to);
            try
            {
                object lookup = null;
                if (!scriptCache.pCodeCache.TryGetValue(script, out lookup))
                {

                    System.Threading.LockCookie lockCookie = new System.Threading.LockCookie();

                    try
                    {
                        if (!scriptCache.pCodeCache.TryGetValue(script, out lookup))
                        {
                            string[] lines = script.Split(new string[] { "\n" }, StringSplitOptions.None);
                            List<CodeStream> programLines = new List<CodeStream>();
                            int i = 0;
                            foreach (string line in lines)
                            {
                                string origLine = line.Trim(new char[] { ' ', '\t', '\r', '\n' });

                                i++;
                                if (origLine != "")
                                {
                                    // parse each line separately and put the postfix operand stream
                                    // into the list
                                    try
                                    {
                                        ExpressionEngine engine = this.SetUpExpressionEngine(host, node, context, discoverRefs, new ProgramState(), new string[] { });

                                        if (!origLine.StartsWith("//"))
                                        {
                                            CodeStream stream = engine.Compile(origLine, isStatement ? typeof(BizScriptStatement) : typeof(Expression), Languages.Expression);

                                            stream.Line = i;
                                            stream.LocationHint = locationHint;
                                            stream.OrigText = origLine;
                                            programLines.Add(stream);
                                        }
                                    }
                                    catch (ParserException ex)
                                    {
                                        if (i == 1)
                                        {
                                            throw new ApplicationException(ex.Message);
                                        }
                                        else
                                        {
                                            throw new ApplicationException(ex.Message + " at line " + i + (ex.Position == 0 ? "" : ", position " + ex.Position));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other failure is rewrapped with the trimmed text of
                                        // the failing line.
                                        throw new ApplicationException("Error in script: " + origLine + " (" + ex.Message + ")");
                                    }
                                }
                            }

                            // Only the first thread to reach the writer lock stores the list; a
                            // later thread returns its own compiled list and leaves the stored one
                            // in place.
                            lockCookie = scriptCache.pCodeCacheLock.UpgradeToWriterLock(to);
                            try
                            {
                                if (!scriptCache.pCodeCache.TryGetValue(script, out lookup))
                                {
                                    scriptCache.pCodeCache.Add(script, programLines);
                                }
                            }
                            catch
                            {
                                // not a big deal -- will get added on next time...
                                // could be a concurrency issue...
                            }

                            return programLines;
                        }
                        else
                        {
                            return (List<CodeStream>)lookup;
                        }

                    }
                    finally
                    {
                        if (scriptCache.pCodeCacheLock.IsWriterLockHeld)
                        {
                            scriptCache.pCodeCacheLock.DowngradeFromWriterLock(ref lockCookie);
                        }
                    }
                }
                else
                {
                    return (List<CodeStream>)lookup;
                }
            }
            finally
            {
                if (scriptCache.pCodeCacheLock.IsReaderLockHeld)
                {
                    scriptCache.pCodeCacheLock.ReleaseReaderLock();
                }
            }
        }

        /// <summary>
        /// This function is exposed to set up a standard Expression Evaluator with all of the appropriate custom functions, 
        /// type substituation, etc...  It is used internally by the Evaluate() function, and should be exposed by a query
        /// engine host when it needs to evaluate an expression that is independant of the database schema (since the schema
        /// may not be set up yet, for example).
        /// </summary>
        public ExpressionEngine SetUpExpressionEngine(IQueryEngineHost host, IDataSourceNode node, CPathExpression context, bool discoverRefs, ProgramState state, string[] warnings)
        {
            // Builds a new QueryExpressions for each engine, tied to the given host, state, node
            // and context, with a fresh WarningManager that ignores the listed warnings. It also
            // sets QueryObj on this instance, not on the new one, from the host's default
            // database. The host must be a Workspace or the cast throws.
            if (warnings == null) warnings = new string[] { };

            QueryExpressions qe = new QueryExpressions();
            qe.Host = host;
            qe.CurrentProgramState = state;
            qe.Node = node;
            qe.ContextPath = context;
            qe.Warnings = new WarningManager();
            // ArrayList.Adapter wraps the given array rather than copying it.
            qe.Warnings.IgnoredWarnings = ArrayList.Adapter(warnings);

            ExpressionEngine engine = new ExpressionEngine();
            qe.Engine = engine;
            QueryObj = host.Resolve(((Workspace)host).ProjConfig.DefaultDatabase) as IQuerySourceSession;

            engine.Trace = false;
            engine.DiscoverReferences = discoverRefs;
            engine.TypeSubstitutions = new Hashtable();
            // Registers three type replacements that the engine reads when it compiles.
            engine.TypeSubstitutions.Add(typeof(Number), typeof(ExpressionPath));
            engine.TypeSubstitutions.Add(typeof(CPathRowFieldReference), typeof(Expression));
            engine.TypeSubstitutions.Add(typeof(PathContinuation), typeof(PathContinuationSequence));

            // Commands reach program state through Application, and Run and CalculateReferences
            // read the same object back afterwards; Execute resolves function names for the
            // engine.
            engine.Application = qe;
            engine.PluginProperties = new ExpressionEngine.PropertyGetDelegate(Execute);

            return engine;
        }



        /// <summary>
        /// Exports the context node as this object's data.
        /// </summary>
        ZenriNex.IDataSource ISupportsSaxda.ExportData()
        {
            return Node;
        }
    }
}
