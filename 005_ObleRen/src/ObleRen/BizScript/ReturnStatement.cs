/*
 * Compiles a return statement into the expression followed by a Command that pops its operand,
 * evaluates it and stores the result as the script's ReturnValue.
 */
using System.Collections;
using GenParser;
using GenParser.ExpressionEngine;

namespace ObleRen.BizScript
{
    /// <summary>
    /// "return &lt;expr&gt;" gives the script its ReturnValue and ends it.
    /// </summary>
    public class ReturnStatement : ICanCompile
    {
        [Order(1)]
        public string Return = "return";
        [Order(2)]
        public Expression Expression;

        public void Compile(CodeStream context)
        {
            Expression.Compile(context);
            context.AddPostFix(new Command());
        }

        public class Command : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions program = (QueryExpressions)context.Application;
                program.ReturnValue = StackOps.Value(stack.Pop(), program);
                // Like exit script, stopping works through this flag; the value is set first so it
                // is in place when the script ends.
                program.AbortScript = true;
            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }
}
