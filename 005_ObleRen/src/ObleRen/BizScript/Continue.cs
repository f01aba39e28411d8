/*
 * Compiles the "continue" keyword into one instruction that takes no operands. When run, it finds
 * a loop block on the program's call stack and sets that block to skip its remaining statements.
 */
using System.Collections.Generic;
using GenParser;
using GenParser.ExpressionEngine;
using System.Collections;
using System.Windows.Forms;
using ZenriNex;
namespace ObleRen.BizScript
{
    public class Continue:ICanCompile
    {
        [Order(1)]
        public string ContSt = "continue";

        public void Compile(CodeStream context)
        {
            context.AddPostFix(new ContinueCommand());
        }

        public class ContinueCommand : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions app = (context.Application as QueryExpressions);
                // Blocks opened by If carry no ForVariable, so the walk passes over them and stops
                // at the first block, in the call stack's enumeration order, that a loop opened.
                // If no such block is found, nothing changes.
                foreach (QueryExpressions.ProgramState.ProgramBlock pBlock in app.CurrentProgramState.CallStack)
                {
                    if (pBlock.ForVariable != null)
                    {
                        pBlock.SkipStatements = true;
                        break;
                    }
                }
            }

            public override int ParamCount
            {
                get { return 0; }
            }
        }
    }
}
