/*
 * Parses and evaluates variable references. VarRefPath (default prefix "&") and VarRefNode
 * (default prefix "#") both compile to their prefix and variable name. Their Command classes pop a
 * name, look it up in the current program state's variables and push the stored value. The two
 * classes differ only in their default prefix.
 */
namespace ObleRen.BizScript
{
	using System;
	using GenParser;
	using GenParser.ExpressionEngine;
    using ZenriNex;
	using Radeo.Utilities;
    using System.Collections;
    using System.Collections.Generic;

    public class VarRefPath : ICanCompile
    {
        [Order(1)]
        [NoTypeSubst]
        public string Pound = "&";

        [Order(2)]
        [Literal(true)]
        [NoTypeSubst]
        public string VarName;

        public void Compile(CodeStream context)
        {
            context.AddPostFix(Pound, VarName);
        }

        public class Command : QueryCodeInstructionBase
        {
            string Type;
            public Command(string type)
            {
                Type = type;
            }

            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions liveContext = (QueryExpressions)context.Application;

                // A name that was never declared throws rather than yielding null. A declared
                // variable holding null pushes null.
                string varName = stack.Pop().ToString();

                if (!liveContext.CurrentProgramState.Vars.ContainsKey(varName))
                {
                    throw new ApplicationException("Variable not declared");
                }

                stack.Push(liveContext.CurrentProgramState.Vars[varName]);
            }

            public override int ParamCount
            {
                get
                {
                    return 1;
                }
            }
        }
    }

	public class VarRefNode : ICanCompile
	{
        [Order(1)]
        [NoTypeSubst]
        public string Pound = "#";

        [Order(2)]
        [Literal(true)]
        [NoTypeSubst]
        public string VarName;

        public void Compile(CodeStream context)
        {
            context.AddPostFix(Pound, VarName);
        }

        public class Command : QueryCodeInstructionBase
        {
            string Type;
            public Command(string type)
            {
                Type = type;
            }

            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions liveContext = (QueryExpressions)context.Application;

                // Same lookup as VarRefPath.Command: a missing name throws, and the stored value
                // is pushed as it is.
                string varName = stack.Pop().ToString();

                if (!liveContext.CurrentProgramState.Vars.ContainsKey(varName))
                {
                    throw new ApplicationException("Variable not declared");
                }

                stack.Push(liveContext.CurrentProgramState.Vars[varName]);
            }

            public override int ParamCount
            {
                get
                {
                    return 1;
                }
            }
        }
	}
}
