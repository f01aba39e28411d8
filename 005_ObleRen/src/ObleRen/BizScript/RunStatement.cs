/*
 * Compiles a run task statement into pushes of the task name, the path and the input record, or a
 * null when there is no with part. A Command follows that pops all three in reverse and calls
 * Functions.RunTask. RunPluginScript is a separate static helper. It finds a plugin's script text
 * by name in the project configuration, runs it through ExecuteScript and returns its ReturnValue.
 */
using System;
using System.Collections;
using GenParser;
using GenParser.ExpressionEngine;
using ZenriNex;

namespace ObleRen.BizScript
{
    /// <summary>
    /// "run task &lt;name&gt; at &lt;path&gt; [with &lt;record&gt;]" runs the named action (task) on
    /// the record at the path, as Functions.RunTask does. Its Command also runs the scripts of
    /// the project's script plugins for Functions.RunPlugin.
    /// </summary>
    public class RunStatement : ICanCompile
    {
        [Order(1)]
        public string Run = "run";
        [Order(2)]
        public string Task = "task";
        [Order(3)]
        public Expression Name;
        [Order(4)]
        public string At = "at";
        [Order(5)]
        public Expression Path;
        [Order(6)]
        [Optional]
        public RunWith With;

        public class RunWith
        {
            [Order(1)]
            public string With = "with";
            [Order(2)]
            public Expression Input;
        }

        public void Compile(CodeStream context)
        {
            Name.Compile(context);
            Path.Compile(context);
            // A null stands in for the input so the Command always has three operands to pop.
            if (With == null)
                context.AddPostFix((object[])null);
            else
                With.Input.Compile(context);
            context.AddPostFix(new Command());
        }

        public class Command : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions program = (QueryExpressions)context.Application;
                // Input that is not a record reaches RunTask as null.
                object input = StackOps.Value(stack.Pop(), program);
                object operand = stack.Pop();
                CPathExpression path = StackOps.Path(operand, program);
                object name = stack.Pop();
                // A null path operand passes through as a null path; only an operand that is
                // neither a path nor text is rejected.
                if (path == null && operand != null)
                    throw new ApplicationException("RUN TASK must be given a path");

                // Reference discovery checks the operands but runs no task.
                if (context.DiscoverReferences)
                    return;
                QueryExpressions.Functions.RunTask(program, name == null ? null : name.ToString(), path, input as IDataSourceNode);
            }

            public override int ParamCount
            {
                get { return 3; }
            }

            /// <summary>
            /// Runs the script "Plugin:Script" of the project's script plugins (ProjectConfig
            /// ScriptPlugins) with #input and &amp;path set, and gives back what it returns.
            /// </summary>
            public static object RunPluginScript(QueryExpressions program, Workspace workspace, string id, CPathExpression path, IDataSourceNode input)
            {
                // Splits at the first colon: "Tools:Cleanup" gives plugin "Tools" and script
                // "Cleanup", and any later colons stay in the script name.
                int sep = id.IndexOf(':');
                if (sep < 0)
                    throw new ApplicationException("The plugin script '" + id + "' must be given as Plugin:Script");
                string pluginName = id.Substring(0, sep);
                string scriptName = id.Substring(sep + 1);

                string script = null;
                foreach (Workspace.ProjectConfig.ScriptLibraryPlugin plugin in workspace.ProjConfig.ScriptPlugins)
                {
                    if (plugin.Name != pluginName)
                        continue;
                    // When several scripts match, including across plugins of the same name, the
                    // last one found is used.
                    foreach (Workspace.ProjectConfig.ScriptLibraryPluginScript ps in plugin.Scripts)
                        if (ps.Name == scriptName)
                            script = ps.Script;
                }
                if (script == null)
                    throw new ApplicationException("The plugin script '" + id + "' was not found");

                string log = null;
                QueryExpressions.ProgramState state = new QueryExpressions.ProgramState();
                // The shared cache goes in by reference; afterwards, the compiled code cache and
                // its lock from the returned cache are copied back onto MainScriptCache.
                object cache = QueryExpressions.MainScriptCache;
                // Warnings the calling program ignores are ignored in the plugin script too, and
                // the path is passed as text.
                QueryExpressions result = program.ExecuteScript(program.Host, script, input, path == null ? null : path.ToString(),
                    (string[])program.Warnings.IgnoredWarnings.ToArray(typeof(string)), ref log, ref state, new object[] { }, "plugin " + id, ref cache);
                QueryExpressions.MainScriptCache.pCodeCache = (cache as QueryExpressions.ScriptCache).pCodeCache;
                QueryExpressions.MainScriptCache.pCodeCacheLock = (cache as QueryExpressions.ScriptCache).pCodeCacheLock;
                return result.ReturnValue;
            }
        }
    }
}
