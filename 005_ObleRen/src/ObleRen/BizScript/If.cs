/*
 * Compiles "if condition then" into the condition's code followed by IfCommand, which pops the
 * result, opens a new If block on the program's call stack and makes it current. The block's
 * SkipStatements is the negated condition and its ContinueWhile is the condition itself; While
 * reuses the same instruction. When the condition is false and the block's end line is already
 * known, CurrLine is moved so the body is skipped.
 */
using System;
using System.Collections.Generic;
using GenParser;
using GenParser.ExpressionEngine;
using System.Collections;
using System.Windows.Forms;
using ZenriNex;
namespace ObleRen.BizScript
{
    public class If:ICanCompile
    {
        [Order(1)]
        public string IfS = "if";
        [Order(2)]
        public Expression Expression;
        [Order(3)]
        public string Then = "then";

        public void Compile(CodeStream context)
        {
            Expression.Compile(context);
            context.AddPostFix(new IfCommand());
        }

        public class IfCommand : QueryCodeInstructionBase, ICanSkip
        {
            public bool IsWhile;
            public override void Execute(Stack stack, OperatingContext context)
            {
                object oTest = stack.Pop();
                // A null result counts as false; any other non-boolean value raises an error.
                if (oTest == null)
                {
                    oTest = false;
                }
                if (!(oTest is bool))
                {
                    throw new ApplicationException
                        ("Expression in IF statement must evaluate to true or false");
                }
                bool test = (bool)oTest;
                QueryExpressions app = (context.Application as QueryExpressions);
                QueryExpressions.ProgramState.ProgramBlock pBlock = new QueryExpressions.ProgramState.ProgramBlock();
                pBlock.BlockStart = app.CurrentProgramState.CurrLine;
                pBlock.BlockType = QueryExpressions.ProgramState.BlockTypes.If;
                app.CurrentProgramState.CallStack.Push(pBlock);
                app.CurrentProgramState.CurrentBlock = pBlock;
                app.CurrentProgramState.BlockLevel++;
                app.CurrentProgramState.CurrentBlock.SkipStatements = !test;
                app.CurrentProgramState.CurrentBlock.ContinueWhile = test;
                // This becomes the first link of the chain that ElseCommand extends and gives an
                // end line.
                app.CurrentProgramState.CurrentBlock.PreviousIf = this;
                if (app.CurrentProgramState.CurrentBlock.SkipStatements && endLine != -1)
                {
                    app.CurrentProgramState.CurrLine = endLine-1;
                }
            }
            public override int ParamCount
            {
                get { return 1; }
            }

            public int BlockEndLine
            {
                get
                {
                    return endLine;
                }
                set
                {
                    endLine = value;
                }
            }

            /// <summary>
            /// -1 means the end line is not known yet. It is filled in through BlockEndLine, for
            /// example by a following ElseCommand.
            /// </summary>
            public int endLine = -1;
        }
    }
}
