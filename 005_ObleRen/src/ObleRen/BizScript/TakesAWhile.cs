using System.Collections;
using GenParser;
using GenParser.ExpressionEngine;

namespace ObleRen.BizScript
{
    /// <summary>
    /// "more time" gives a long script another allowance of the engine's time limit (see the
    /// "Script taking too long" check in Run).
    /// </summary>
    public class TakesAWhile : ICanCompile
    {
        [Order(1)]
        public string More = "more";
        [Order(2)]
        public string Time = "time";

        public void Compile(CodeStream context)
        {
            context.AddPostFix(new Command());
        }

        public class Command : QueryCodeInstructionBase
        {
            public const double Allowance = 300;

            public override void Execute(Stack stack, OperatingContext context)
            {
                context.Engine.MaxSeconds += Allowance;
            }
        }
    }
}
