using System.Collections;
using GenParser;
using GenParser.ExpressionEngine;

namespace ObleRen.BizScript
{
    /// <summary>
    /// "commit transaction" / "abort transaction" commits or rolls back the work of the action's
    /// transaction so far; the transaction stays open for the rest of the script.
    /// </summary>
    public class TransactionControlStatement : ICanCompile
    {
        [Order(1)]
        [OneOf("commit", "abort")]
        public string Action;
        [Order(2)]
        public string Transaction = "transaction";

        public void Compile(CodeStream context)
        {
            context.AddPostFix(Action);
            context.AddPostFix(new Command());
        }

        public class Command : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                if ((string)stack.Pop() == "commit")
                    Radeo.Utilities.Utility.CommitTxnAndContinue();
                else
                    Radeo.Utilities.Utility.AbortTxnAndContinue();
            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }
}
