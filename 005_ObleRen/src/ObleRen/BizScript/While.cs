/*
 * Compiles "while condition" into the condition's code followed by an If.IfCommand marked with
 * IsWhile, so a while opens an If block whose ContinueWhile holds the condition. WhileCommand has
 * LoopCommand's shape: it pops a sequence and a variable name, opens a For block and assigns the
 * first item to the variable.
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
    public class While:ICanCompile
    {
        [Order(1)]
        public string Var = "while";
        [Order(2)]
        public Expression Expr;

        public void Compile(CodeStream context)
        {
            Expr.Compile(context);
            // Reuses IfCommand, and IsWhile is the only thing that sets it apart from a plain if.
            If.IfCommand while2 = new If.IfCommand();
            while2.IsWhile = true;
            context.AddPostFix(while2);
        }

        public class WhileCommand : QueryCodeInstructionBase, ICanSkip
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions app = (context.Application as QueryExpressions);
                object iterable = stack.Pop();
                // Unlike LoopCommand, this does no conversion of numbers, single nodes or null, so
                // those values raise this error.
                if (!(iterable is IEnumerable))
                {
                    throw new ApplicationException("The LOOP expression must be a sequence (list)");
                }
                string tVar = stack.Pop().ToString();
                QueryExpressions.ProgramState.ProgramBlock pBlock = new
                    QueryExpressions.ProgramState.ProgramBlock();
                pBlock.BlockStart = app.CurrentProgramState.CurrLine;
                pBlock.ForVariable = tVar;
                pBlock.Enumerator = (iterable as IEnumerable).GetEnumerator();
                pBlock.Enumerator.Reset();
                pBlock.BlockType = QueryExpressions.ProgramState.BlockTypes.For;
                app.CurrentProgramState.BlockLevel++;
                if (pBlock.Enumerator.MoveNext())
                {
                    pBlock.SkipStatements = false;
                    app.SetVariable(pBlock.ForVariable, pBlock.Enumerator.Current);
                }
                else
                {
                    pBlock.SkipStatements = true;
                    pBlock.ForceSkip = true;
                }
                // PreviousIf is set on the block that is current before the new For block is
                // pushed, not on the new block.
                app.CurrentProgramState.CurrentBlock.PreviousIf = this;
                app.CurrentProgramState.CallStack.Push(pBlock);
                app.CurrentProgramState.CurrentBlock = pBlock;
                // With an empty sequence and a known end line, CurrLine jumps to one line before
                // the end line.
                if (app.CurrentProgramState.CurrentBlock.SkipStatements && endLine != -1)
                {
                    app.CurrentProgramState.CurrLine = endLine - 1;
                }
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

            public int endLine = -1;

            public override int ParamCount
            {
                get
                {
                    return 2;
                }
            }
        }
    }
}
