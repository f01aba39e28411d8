/*
 * Runs the compiled side of script statements. Query turns a CPath expression into data by first
 * rewriting it with variables from the current program state, then walking it against the bound
 * record or list. Each statement class compiles itself into postfix instructions on a CodeStream.
 * Each nested command is a stack instruction that pops, in reverse, the operands its statement
 * pushed, and acts on the QueryExpressions program taken from the operating context. The
 * RealExprPath commands rebuild a Query from popped path tokens. VariableDeclare must create a
 * variable before VariableSet or UpdateCommand can assign to it.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GenParser;
using GenParser.ExpressionEngine;
using static ObleRen.BizScript.LoadStatement;
using ZenriNex;
using static ZenriNex.QuerySource;
using XmlDbAdapter;

using static GenParser.Parser;

#endregion

namespace ObleRen.BizScript
{
    /// <summary>
    /// Holds a compiled path and its named parameters. ResolvePath has to run before the path is
    /// walked; Evaluate and UpdateCommand both call it. Both ResolvePath and Evaluate change Path,
    /// Pred and Variable in place, so evaluating a Query changes that instance.
    /// </summary>
    public class Query : ICustomRender
    {
        public Dictionary<string, object> Parameters = new Dictionary<string, object>();
        public CPathExpression Path;
        // optional so we can reference variables as roots
        public object Variable;

        /// <summary>
        /// Overload for callers that have no request details to pass on to path resolution.
        /// </summary>
        public object Evaluate(IDataSourceNode input, QueryExpressions program)
        {
            return Evaluate(input, program, null);
        }

        /// <summary>
        /// After ResolvePath, a bound # variable decides the result. The result is the variable
        /// itself, a value walked from it, or a field of a record reached through it. When no #
        /// variable was bound, the rewritten Path expression itself is returned instead of data.
        /// </summary>
        public object Evaluate(IDataSourceNode input, QueryExpressions program, QueryRequestDetails qr)
        {
            ResolvePath(input, program);
            CPathExpression path = Path;
            IDataSourceNode typedInput = null;
            if (Variable != null)
            {
                if (Variable is IDataSourceSequence)
                {
                    if (path.Path.Length == 0)
                    {
                        // direct reference to var, just return it
                        if (path.Pred == null || path.Pred.Items == null || path.Pred.Items.Length == 0)
                            return Variable;
                        // else, we'll apply the predicate to the returned list of items
                    }
                    // Wraps the sequence in a synthetic schema: a ListHolder record whose __List
                    // element refers to the sequence's element type. Schema-based resolution can
                    // then treat the list as a child of a record.
                    var sb = Schema.CreateSimpleSchema("ListHolder", "__List", "x:" + (Variable as IDataSourceSequence).SchemaElementName);
                    sb.AddReference("x", (Variable as IDataSourceSequence).Schema);
                    typedInput = new XmlInfoSet(sb, "ListHolder");
                    
                    ((XmlInfoSet)typedInput)["__List"] = Variable as IDataSourceSequence;
                    // Puts an __List step in front of the path and moves the expression-level
                    // predicate onto it, so #items[x=1]/name is walked as __List[x=1]/name from
                    // the holder. A path that already starts with __List is not prefixed again.
                    if (path.Path.Length == 0 || path.Path[0].Name != "__List")
                    {
                        var apmp = new List<CPathItem>(path.Path);
                        var cpi = new CPathItem();
                        cpi.Name = "__List";
                        cpi.Predicate = Path.Pred;
                        Path.Pred = null;
                        apmp.Insert(0, cpi);
                        path.Path = apmp.ToArray();
                    }

                }
                else if (Variable is IDataSourceNode)
                {
                    typedInput = Variable as IDataSourceNode;
                }
                else if (Variable is CPathExpression)
                {
                    throw new ApplicationException("Unexpected: Pound (#) variables should not contain paths, only records or lists. Use ampersand (&) variables for paths.");
                }
                else
                    return Variable;

                // Without a schema the path is walked by name only, and predicates are not
                // applied. Each step reads a child and descends while the value is a node. The
                // walk stops at the first non-node value or at the end of the path, so a/b/c
                // returns a's value if a holds a string.
                if (typedInput.Schema == null)
                {
                    // untyped resolution
                    if (path.GetLastPathItem() == null)
                        return typedInput;
                    IDataSourceNode search = typedInput;
                    int i = 0;
                    object value;
                    do
                    {
                        value = search.GetChildData(path.Path[i].Name);
                        i++;
                        if (value is IDataSourceNode)
                            search = value as IDataSourceNode;
                    }
                    while (value is IDataSourceNode && i < path.Path.Length);
                    return value;
                }

                

                // some changes to make &userx/user/x work as expected:
                CPathItem leaf = path.GetLastPathItem();
                // Shortcut for a single step off a variable reference with no predicate. The child
                // is read directly and returned if it is not null; otherwise resolution falls
                // through to the schema walk below.
                if (path.Dot is VarRef && path.Path.Length == 1 && leaf != null && !leaf.HasPredicate()) 
                {
                    var bSuccess = ((IDataSource) typedInput).GetChildData(leaf.Name);
                    if (bSuccess != null)
                        return bSuccess;
                }

                List<Schema.ElementField> path2 = new List<Schema.ElementField>();
                bool isYearPath = false;
                Schema.ElementField leafField = null;
                // GetCType works from the input's own schema element. It fills path2 with the
                // fields it passes through and may report a leafField, which is read from the
                // parent record after the rest of the path resolves.
                Schema.ComplexType ctype = path.GetCType(typedInput.Schema, out leafField, path2,
                                                         typedInput.Schema.FindElement(
                                                             typedInput.SchemaElementName), out isYearPath, null);
                // When GetCType reports isYearPath, the first traversed field holds a link string.
                // It is converted with GetForeignLinkFieldPath and the row is loaded through the
                // program host. The last step's name is then read from that row; a missing link or
                // row gives null.
                if (isYearPath) 
                {
                    if (typedInput == null)
                        return null;
                    // return the value from the foreign linked row
                    string val2 = (string) typedInput.GetChildData(path2[0].Name);
                    if (val2 == null)
                        return null;
                    val2 = Schema.GetForeignLinkFieldPath(val2);
                    IDataSourceNode lr = LoadCommand.LoadRow(program.Host, val2);
                    if (lr != null)
                        return lr.GetChildData(path.GetLastPathItem().Name);
                    return null;
                }

                // A leaf field splits the path: the last step is removed, the remaining path
                // resolves to the parent record, and the field is read from it. If the parent does
                // not resolve, the field's schema default is returned instead of null.
                string defPropName = null;
                if (leafField != null)
                {
                    defPropName = leafField.Name;
                    path.RemoveLastPathItem();
                }
                // A path reduced to the root "/" means the input itself, so DataSourceQuerySource
                // resolution is skipped. Any other result that is not an IDataSource becomes null
                // through the as cast.
                IDataSource idsr = path.ToString() == "/" && typedInput != null
                                       ? typedInput
                                       : DataSourceQuerySource.ResolvePath(path, typedInput, qr, false) as IDataSource;
                if (defPropName == null)
                    return idsr;

                return idsr != null ? (object) idsr.GetChildData(defPropName) : leafField.GetDefaultValue();
            }
            // No # variable was bound, so the path expression is returned. This is how
            // RealExprPathPathCommand gets a CPathExpression out of Evaluate.
            return Path;
        }
        
        /// <summary>
        /// Turns the root into a variable binding. &amp; variables hold paths, whose steps are
        /// spliced in front of this path's steps. # variables hold data, which is stored in
        /// Variable for Evaluate. Parameters are then substituted into the predicates.
        /// </summary>
        public void ResolvePath(IDataSourceNode input, QueryExpressions program)
        {
            var path = Path;
            if (path.Dot != null)
            {

                // A root written as text is parsed here: &userx becomes a VarRef with VarName
                // userx and VarType &.
                if (path.Dot.ToString().StartsWith("&") || path.Dot.ToString().StartsWith("#"))
                {
                    VarRef vr = new VarRef();
                    vr.VarName = path.Dot.ToString().Substring(1);
                    vr.VarType = path.Dot.ToString()[0].ToString();
                    path.Dot = vr;
                }

            }

            if (path.Dot is VarRefPath || path.Dot is VarRef && ((VarRef)path.Dot).VarType == "&")
            {
                VarRef var = (VarRef) path.Dot;
                if (program.CurrentProgramState.Vars.ContainsKey(var.VarName))
                {
                    object result = program.CurrentProgramState.Vars[var.VarName];
                    // A declared path variable that is unset is an error only when steps follow
                    // it. With no steps it becomes an empty path.
                    if (result == null && path.Path.Length != 0)
                    {
                        throw new ApplicationException("The path variable '" + var.VarName + "' is empty");
                    }
                    CPathExpression relPath = null;
                    // the result should be a path expression.
                    if (result is CPathExpression)
                        relPath = result as CPathExpression;
                    else
                    {
                        // A value that is not a path is treated as text and compiled, so a path
                        // variable may hold a string such as a/b.
                        string strResult = (string) result;
                        relPath = strResult == null ? new CPathExpression() : CPathExpression.Compile((string) result);
                    }
                    // Splicing example: if &p holds a/b and this path is &p/c, the steps become a,
                    // b, c. Dot is cleared so the root no longer points at a variable.
                    List<CPathItem> path2 = new List<CPathItem>(path.Path);
                    if (relPath.Path != null)
                        path2.InsertRange(0, relPath.Path);
                    Path.Path = path2.ToArray();
                    Path.Dot = null;

                    // A predicate written on the variable moves to the last spliced step. With the
                    // steps a, b, c, &p[x=1]/c filters b (index 1) instead of the whole
                    // expression.
                    if (Path.Pred != null && relPath.Path.Length > 0)
                    {
                        Path.Path[relPath.Path.Length-1].Predicate = Path.Pred;
                        Path.Pred = null;
                    }
                }
                else
                {
                    throw new ParserException(null, "The variable '" + var.VarName + "' was not found");
                }
            }
            else if (path.Dot is VarRefNode || path.Dot is VarRef && ((VarRef)path.Dot).VarType == "#")
            {

                VarRef var = (VarRef)path.Dot;
                if (program.CurrentProgramState.Vars.ContainsKey(var.VarName))
                {
                    // The value is kept for Evaluate. A null value clears Path, so Evaluate then
                    // returns null.
                    Variable = program.CurrentProgramState.Vars[var.VarName];
                    if (Variable == null)
                        Path = null;
                }
                else
                {
                    throw new ParserException(null, "The variable '" + var.VarName + "' was not found");
                }
            }

            // Each parameter is evaluated against the same input, with nested queries evaluated
            // first. Its text then replaces every occurrence of its key, by plain substring
            // replacement, in the string right-hand sides of predicates on every step.
            foreach (var kvp in Parameters)
            {
                var key = kvp.Key;
                object value = kvp.Value;
                if (value is Query)
                    value = ((Query)value).Evaluate(input, program);
                if (value is String)
                    value = value.ToString();
                foreach (var pi in Path.Path)
                    if (pi.Predicate != null)
                        foreach (var cp in pi.Predicate.Items)
                            if (cp.RHS is String)
                                cp.RHS = cp.RHS.ToString().Replace(key, value.ToString());
            }
        }
        

        /// <summary>
        /// Renders the query inside a template, where context must be the QueryExpressions program.
        /// Objects that support export are exported to a node first. In reference-discovery mode
        /// the query is still evaluated, but the result is thrown away.
        /// </summary>
        public object Render(object contextNode, object context)
        {
            var qo = ((QueryExpressions)context);

            if (contextNode is ISupportsSaxda)
                contextNode = ((ISupportsSaxda) contextNode).ExportData() as IDataSourceNode;

            object result = Evaluate(contextNode as IDataSourceNode, (QueryExpressions)context);
            if (qo.DiscoverReferencesMode) // we just needed to discover defrefs
                return null;
            // A string that starts with a quote has its first and last characters removed, so
            // "abc" with its quotes renders as abc.
            if (result != null && (result is string) && result.ToString().StartsWith("\""))
                result = result.ToString().Substring(1, result.ToString().Length - 2);
            return result;
        }
    }

    /// <summary>
    /// Builds a Query from the count tokens on the stack and pushes it unevaluated, so resolution
    /// happens later when a consumer evaluates or renders it.
    /// </summary>
    public class RealExprPathNodeCommand : QueryCodeInstructionBase
    {
        private int count;

        public RealExprPathNodeCommand(int count)
        {
            this.count = count;
        }

        /// <summary>
        /// ParamCount reports count, the number of tokens QueryFromStack pops here.
        /// </summary>
        public override void Execute(Stack stack, OperatingContext context)
        {
            var uqp = RealExprPathPathCommand.QueryFromStack(count, stack, context);
            stack.Push(uqp);
        }


        public override int ParamCount
        {
            get { return count; }
        }
    }

    /// <summary>
    /// Like the node variant, but evaluates the Query at once and pushes the resulting
    /// CPathExpression. This depends on Evaluate returning Path when no # variable is bound. In
    /// reference-discovery mode the path is also registered with the program.
    /// </summary>
    public class RealExprPathPathCommand : QueryCodeInstructionBase
    {
        private int count;

        public RealExprPathPathCommand(int count)
        {
            this.count = count;
        }

        public override void Execute(Stack stack, OperatingContext context)
        {
            var program = (QueryExpressions) context.Application;
            var uqp = QueryFromStack(count, stack, context);
            var qry = (CPathExpression) uqp.Evaluate(null, context.Application as QueryExpressions);
            if (context.DiscoverReferences)
            {
                program.RegisterPath(qry);
            }
            stack.Push(qry);
        }

        internal static Query QueryFromStack(int count, Stack stack, OperatingContext context)
        {
            var query = new Query();
            var program = (QueryExpressions) context.Application;

            if (count == 1 && stack.Peek() is CPathExpression)
            {
                var exp = stack.Pop() as CPathExpression;
                query.Path = exp.Clone();
                query.Path.Dot = exp.Dot;
                return query;
            }

            var cmds = new List<object>();
            for (int i = 0; i < count; i++)
                cmds.Add(stack.Pop());
            // Popping gives the tokens last-first, so reversing puts them back in the order they
            // were pushed.
            cmds.Reverse();

            var sb = new StringBuilder();
            int param = 1;
            var se = new QueryExpressions();
            foreach (object cmd in cmds)
            {
                if (cmd is Query)
                {
                    query.Parameters.Add("@" + param, se.EvaluatePath(program.Node, (Query) cmd));
                    sb.Append("@" + param);
                    param++;
                    continue;
                }
                else if (cmd is CPathExpression)
                {
                    // Quotes and slashes inside an embedded path are masked as %%Q%% and %%S%%.
                    // This keeps the literal from ending early and keeps its slashes out of the
                    // trailing-slash count. They are restored after that check, with quotes as
                    // escaped \".
                    sb.Append("\"" + cmd.ToString().Replace("\"", "%%Q%%").Replace("/","%%S%%") + "\"");
                    continue;
                }
                var val = (cmd == null ? " null " : cmd.ToString());
                // like and notlike get surrounding spaces so they don't run into the tokens next
                // to them in the joined text.
                if (val == "like" || val == "notlike")
                    val = " " + val + " ";
                sb.Append(val);
            }
            string res2 = sb.ToString();
            // A trailing slash is dropped only when splitting on "/" gives more than two parts. So
            // a/b/ becomes a/b, while a/ and / stay as they are.
            if (res2.EndsWith("/") && res2.Split('/').Length > 2)
                res2 = res2.Substring(0, res2.Length - 1);
            res2 = res2.Replace("%%Q%%", "\\\"");
            res2 = res2.Replace("%%S%%", "/");
            var path = CPathExpression.Compile(res2);
            query.Path = path;
            return query;
        }

        public override int ParamCount
        {
            get { return count; }
        }
    }

    /// <summary>
    /// Grammar node for one statement. Statement holds whichever of the listed statement types
    /// matched, and compiling just hands off to it.
    /// </summary>
    public class BizScriptStatement : ICanCompile
    {
        [Order(1)] [OneOf(typeof (VariableSet), typeof(CallStatement), typeof (VariableDeclare), typeof (Loop), typeof (If), typeof(While), typeof(Save), typeof (Insert), typeof (Delete), typeof (ErrorPrefixStatement), typeof(StatusPrefixStatement), typeof(StatusStatement), typeof(TransactionControlStatement), typeof(MessageStatement), typeof(RedirectStatement), typeof(RemoveSeq),typeof(AddSeq), typeof(Log), typeof(SystemAccess),typeof(End),typeof(Else),typeof(SetByName), typeof(Sync), typeof(Warning), typeof(IgnoreWarning), typeof(Break), typeof(Error), typeof(OnError), typeof(ReturnStatement), typeof(ExitStatement), typeof(TakesAWhile),
            typeof(NotifyStatement), typeof(RunStatement), typeof(LocksControl), typeof(Continue)
        )] public ICanCompile Statement; 

        public void Compile(CodeStream context)
        {
            Statement.Compile(context);
        }
    }

    /// <summary>
    /// Declares a # (data) or &amp; (path) variable, optionally with = and an initial expression.
    /// </summary>
    public class VariableDeclare : ICanCompile
    {
        [Order(1)] public string Var = "var";
        [Order(2)] [OneOf("#", "&")]  public string VarType;
        [Order(3)] [Literal(true)] public string VarName;
        [Order(4)] [Optional] public VarDecAndSet AndSet;

        public class VarDecAndSet
        {
            [Order(3)] [Optional] public string Eq = "=";
            [Order(4)] public Expression Expression;
        }
       
        /// <summary>
        /// Reset true removes the name and adds it back with null. Reset false adds the name only
        /// if it is missing, so an existing value survives.
        /// </summary>
        public class Command : QueryCodeInstructionBase
        {
            public bool Reset;
            public Command(bool reset)
            {
                this.Reset = reset;
            }

            public override void Execute(Stack stack, OperatingContext context)
            {
                var scriptContext = (QueryExpressions)context.Application;
                string name = stack.Pop().ToString();
                if (Reset)
                {
                    if (scriptContext.CurrentProgramState.Vars.ContainsKey(name))
                        scriptContext.CurrentProgramState.Vars.Remove(name);
                    scriptContext.CurrentProgramState.Vars.Add(name, null);
                }
                else
                {
                    if (!scriptContext.CurrentProgramState.Vars.ContainsKey(name))
                        scriptContext.CurrentProgramState.Vars.Add(name, null);
                }
            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }

        public void Compile(CodeStream context)
        {
            // Without an initializer, a declaration resets the variable to null even if it already
            // exists. With one, an existing entry is kept and a rewritten set statement assigns
            // the value, so var #x = 5 compiles like var #x followed by set #x = 5.
            context.AddPostFix(VarName, new Command(AndSet == null));
            if (AndSet != null)
            {
                context.Rewrite("set " + VarType + VarName + " = ", AndSet.Expression);
            }
        }
    }

    /// <summary>
    /// Assigns or appends a value: set target = expr, or set target + expr.
    /// </summary>
    public class VariableSet : ICanCompile
    {
        [Order(1)] public string Set = "set";
        [Order(2)] [NoTypeSubst] [OneOf(typeof (RealExprPathPath), typeof (RealExprNodePath))]
        public ICanCompile Var;

        [Order(3)] [OneOf("=", "+")] public string EqOrPlus = "=";
        [Order(4)] public Expression Expression;

        public void Compile(CodeStream context)
        {
            // A # target with no further steps assigns the variable itself. With steps, as in
            // #rec/field, the field is updated in place by UpdateCommand. In both cases the
            // operator is pushed first and the target last.
            if (Var is RealExprNodePath)
            {
                var varNodes = (RealExprNodePath) Var;
                context.AddPostFix(EqOrPlus);
                if (varNodes.PathItems == null)
                {
                    Expression.Compile(context);
                    varNodes.StartOfPath.Compile(context);
                    context.AddPostFix(new VarSetCommand(true));
                }
                else
                {
                    Expression.Compile(context);
                    Var.Compile(context);
                    context.AddPostFix(new UpdateCommand());
                }
            }
            else if (Var is RealExprPathPath)
            {
                context.AddPostFix(EqOrPlus);
                var varPath = (RealExprPathPath) Var;
                if (varPath.PathItems == null)
                {
                    Expression.Compile(context);
                    varPath.StartOfPath.Compile(context);
                    context.AddPostFix(new VarSetCommand(false));
                }
                else
                {
                    throw new ApplicationException("Cannot set a subpath");
                }
            }
        }

        public class VarSetCommand : QueryCodeInstructionBase
        {
            private bool nodePath = true;

            public VarSetCommand(bool np)
            {
                nodePath = np;
            }

            /// <summary>
            /// Pops the name, the root type, the value and the operator, which is the reverse of
            /// the push order in VariableSet.Compile.
            /// </summary>
            public override void Execute(Stack stack, OperatingContext context)
            {
                var program = (QueryExpressions) context.Application;
                var name = stack.Pop().ToString();
                var type = stack.Pop().ToString();

                if (!program.CurrentProgramState.Vars.ContainsKey(name))
                    throw new ParserException(null,
                                              "Variable '" + name +
                                              "' not found. Variables must be declared prior to use.");

                // The old value is disposed before it is replaced.
                if (program.CurrentProgramState.Vars[name] is IDisposable)
                    ((IDisposable) program.CurrentProgramState.Vars[name]).Dispose();

                var expr = IndexableStack.ProcessValue(stack.Pop());
                var oper = stack.Pop().ToString();
                // For # assignments a Query value is evaluated now against the program node, so
                // the variable stores data rather than a path.
                if (type == "#" && expr is Query)
                {
                    // it's an expression referencing a variable pound!
                    var qry = (Query) expr;
                    expr = qry.Evaluate(program.Node, program);
                }
                // + adds numerically when the current value is a double, and the new value must
                // then be a double too: 2.0 + 3.0 gives 5.0. Otherwise the two are joined as
                // strings, with a null current value counted as empty, so null + "a" gives "a".
                if (oper == "+")
                    if (program.CurrentProgramState.Vars[name] is double)
                    {
                        double ndex = (double) program.CurrentProgramState.Vars[name];
                        ndex = ndex + (double) expr;
                        expr = ndex;
                    }
                    else
                        expr = Convert.ToString(program.CurrentProgramState.Vars[name]) + expr;
                program.CurrentProgramState.Vars[name] = expr;
            }

            public override int ParamCount
            {
                get { return 2; }
            }
        }

        public class UpdateCommand : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                // Pops the target query, the value and the operator. A Query value is resolved and
                // rendered to data before it is written.
                QueryExpressions program = (QueryExpressions) context.Application;
                object path = stack.Pop();
                object expr = IndexableStack.ProcessValue(stack.Pop());
                string oper = stack.Pop().ToString();
                if (expr is Query)
                {
                    ((Query) expr).ResolvePath(null, program);
                    expr = ((Query) expr).Render(null, program);
                }
                if (path is Query)
                {
                    Query qry1 = (Query) path;
                    qry1.ResolvePath(null, program);
                    // A sequence target must hold exactly one record, fetched with ItemAt(1),
                    // which becomes the record to update. An empty sequence or one with more
                    // records raises an error.
                    if (qry1.Variable is IDataSourceSequence)
                    {
                        var seq = qry1.Variable as IDataSourceSequence;
                        if (seq.Count == 1)
                            qry1.Variable = seq.ItemAt(1);
                        else if (seq.Count == 0)
                            throw new ApplicationException("There is no record to update");
                        else
                            throw new ApplicationException("Update cannot be applied to a sequence");
                    }
                    if (qry1.Path == null)
                        throw new ApplicationException("There is no path specified for this record");
                    CPathItem leaf = qry1.Path.GetLastPathItem();
                    IDataSourceNode input = qry1.Variable as IDataSourceNode;
                    // A record without a schema gets the value set directly under the leaf's name.
                    if (input != null && input.Schema == null)
                    {
                        input.InternalSet(leaf.Name, expr);
                        return;
                    }
                    // Otherwise the leaf is stripped and the rest of the path is evaluated from
                    // the variable to find the parent. For #rec/a/b, #rec/a is resolved and b is
                    // set on it. If the parent doesn't resolve, nothing is written.
                    qry1.Path.RemoveLastPathItem();
                    IDataSourceNode ids = qry1.Evaluate(qry1.Variable as IDataSourceNode, program) as IDataSourceNode;
                    if (ids != null)
                        ids.InternalSet(leaf.Name, expr);
                }
            }

            public override int ParamCount
            {
                get { return 2; }
            }
        }
    }

    public  class Error: ICanCompile
    {
        [Order(1)]
        public string Warn = "error";
        [Order(2)] 
        public Expression Text;

        public void Compile(CodeStream context)
        {
            Text.Compile(context);
            context.AddPostFix(new ErrorCommand());
        }

        /// <summary>
        /// Pops the message, shows null as (unset), and ends the script by throwing
        /// ExpressionRuntimeException with that text.
        /// </summary>
        public class ErrorCommand : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                var textx = stack.Pop();
                if (textx == null)
                    textx = "(unset)";
                string text = IndexableStack.ProcessValue(textx).ToString();


                throw new ExpressionRuntimeException(text);

            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }

    public class Break : ICanCompile
    {
        [Order(1)]
        public string Warn = "break";

        public void Compile(CodeStream context)
        {
            context.AddPostFix(new BreakCommand());
        }

        /// <summary>
        /// Throws ParserBreakException with the text "debugger break" to interrupt execution; it
        /// pops nothing.
        /// </summary>
        public class BreakCommand : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                throw new ParserBreakException("debugger break");
            }

            public override int ParamCount
            {
                get { return 0; }
            }
        }
    }

    /// <summary>
    /// The grammar accepts an optional WarningID, but only Text is compiled.
    /// </summary>
    public class IgnoreWarning: ICanCompile
    {
        [Order(1)]
        public string Ig = "ignore";
        [Order(2)]
        public string Wa = "warning";
        [Order(3)]
        public Expression Text;
        [Order(4)] [Literal] [Optional] 
        public Expression WarningID;

        public void Compile(CodeStream context)
        {
            Text.Compile(context);
            context.AddPostFix(new IgnoreWarningCommand());
        }

        public class IgnoreWarningCommand : QueryCodeInstructionBase
        {

            public override void Execute(Stack stack, OperatingContext context)
            {
                string text = IndexableStack.ProcessValue(stack.Pop()).ToString();

                var qx = (QueryExpressions)context.Application;

                // The ignore list is copied into a new ArrayList with the new entry and
                // reassigned, not changed in place. The entry is the MakeID2 ID of the text passed
                // through Substring with 0 and 30, the same derivation WarningCommand uses when no
                // ID is given.
                var list2 = new ArrayList(qx.Warnings.IgnoredWarnings.ToArray());

                list2.Add(QueryExpressions.Functions.Substring(qx,QueryExpressions.Functions.MakeID2(qx,text),0.0,30.0));
                qx.Warnings.IgnoredWarnings = list2;
            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }

    public class Warning : ICanCompile
    {
        [Order(1)] public string Warn = "warning";

        [Order(2)] public Expression Text;

        [Order(3)]
        [Literal][Optional]
        public Expression WarningID;

        public void Compile(CodeStream context)
        {
            Text.Compile(context);
            // An empty string is pushed when no ID is given, so WarningCommand always has both
            // operands to pop.
            if (WarningID != null)
                WarningID.Compile(context);
            else
                context.AddPostFix("");

            context.AddPostFix(new WarningCommand());
        }


        public class WarningCommand : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {

                string id = (string)IndexableStack.ProcessValue(stack.Pop());
                string text = IndexableStack.ProcessValue(stack.Pop()).ToString();

                var qx = (QueryExpressions)context.Application;
                // An empty id is replaced by an ID built from the text. After adding, if the
                // collection holds any warning at all, AbortScript is set.
                qx.Warnings.Add("Warning", text, id == "" ? QueryExpressions.Functions.Substring(qx,QueryExpressions.Functions.MakeID2(qx,text),0.0,30.0) : id, true);
                    if (qx.Warnings.Warnings.Count > 0)
                    {
                        qx.AbortScript = true;
                    }

            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }

    public class SetByName : ICanCompile
    {
        [Order(1)] public string Set = "setByName";
        [Order(2)] public Expression Expr;
        [Order(3)] public string Comma1 = ",";
        [Order(4)] public Expression FieldName;
        [Order(5)] public string Comma2 = ",";
        [Order(6)] public Expression Value;

        public void Compile(CodeStream context)
        {
            Expr.Compile(context);
            FieldName.Compile(context);
            Value.Compile(context);

            context.AddPostFix(new SetByNameCommand());
        }

        public class SetByNameCommand : QueryCodeInstructionBase
        {
            /// <summary>
            /// Pops in reverse compile order: value, field name, then target. A target that is not
            /// a node raises an error; a null field name makes the command do nothing.
            /// </summary>
            public override void Execute(Stack stack, OperatingContext context)
            {
                var v= stack.Pop();
                string fn = (string) stack.Pop();
                var ni = stack.Pop();
                var dsn = ni as IDataSourceNode;
                if (dsn == null)
                    throw new ApplicationException("Expected node parameter in setByName");
                if (fn == null)
                    return;
                dsn.InternalSet(fn,v);

                
            }

            public override int ParamCount
            {
                get { return 3; }
            }

            
            
        }
    }

    public class SystemAccess : ICanCompile
    {
        [Order(1)]
        public string Ld = "elevate";

        [Order(2)]
        [OneOf("on", "off")]
        public string OnOff;

        public void Compile(CodeStream context)
        {
            // elevate on pushes true and elevate off pushes false for the command to pop.
            if (OnOff == "on")
                context.AddPostFix(true);
            else
                context.AddPostFix(false);
            context.AddPostFix(new Command());
        }

        public class Command : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                var turnOn = (bool) stack.Pop();
                // The value is inverted: on disables PermissioningEnabled and off enables it
                // again. The flag is reached through Utility's static ActionSender member, not
                // through the program context.
                Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = !turnOn;
            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }

    public class Log : ICanCompile
    {
        [Order(1)]
        public string Ld = "log";

        [Order(2)]
        public Expression Var;

        public void Compile(CodeStream context)
        {
            Var.Compile(context);
            context.AddPostFix(new Command());
        }

        public class Command : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                // A Query is evaluated against the program node first. The value goes into the
                // program's Log, with null written as (null), and is traced under ScriptLog, with
                // null written as empty.
                object input = IndexableStack.ProcessValue(stack.Pop());
                if (input is Query)
                    input =
                        ((Query) input).Evaluate(
                            (context.Application as QueryExpressions).Node, context.Application as QueryExpressions);
                var program = (QueryExpressions) context.Application;
                program.Log.Add(input == null ? "(null)" : input.ToString());
                program.Host.DebugTrace("ScriptLog", input == null ? "" : input.ToString());
            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }
}
