using System.Collections;
using GenParser;
using GenParser.ExpressionEngine;

namespace ObleRen.BizScript
{
    /// <summary>
    /// "call &lt;expr&gt;" runs an expression (usually a function call) for its effect; the value
    /// it leaves is dropped.
    /// </summary>
    public class CallStatement : ICanCompile
    {
        [Order(1)]
        public string Call = "call";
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
                stack.Pop();
            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }
}
