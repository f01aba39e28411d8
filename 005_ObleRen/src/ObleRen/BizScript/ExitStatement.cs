using System.Collections;
using GenParser;
using GenParser.ExpressionEngine;

namespace ObleRen.BizScript
{
    /// <summary>
    /// "exit script" ends the script; the lines after it are not run.
    /// </summary>
    public class ExitStatement : ICanCompile
    {
        [Order(1)]
        public string Exit = "exit";
        [Order(2)]
        public string Script = "script";

        public void Compile(CodeStream context)
        {
            context.AddPostFix(new Command());
        }

        public class Command : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                ((QueryExpressions)context.Application).AbortScript = true;
            }
        }
    }
}
