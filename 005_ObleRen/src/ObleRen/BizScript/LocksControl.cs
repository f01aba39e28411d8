using System.Collections;
using GenParser;
using GenParser.ExpressionEngine;

namespace ObleRen.BizScript
{
    /// <summary>
    /// "locks on|off" turns the read locks of the stores' queries on or off for the rest of the
    /// action (Utility.ActionSender.ReadLocks).
    /// </summary>
    public class LocksControl : ICanCompile
    {
        [Order(1)]
        public string Locks = "locks";
        [Order(2)]
        [OneOf("on", "off")]
        public string OnOff;

        public void Compile(CodeStream context)
        {
            context.AddPostFix(OnOff == "on");
            context.AddPostFix(new Command());
        }

        public class Command : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                Radeo.Utilities.Utility.ActionSender.ReadLocks = (bool)stack.Pop();
            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }
}
