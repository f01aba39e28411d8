/*
 * Compiles "else" and "else if" into an instruction that decides whether the next branch of an If
 * chain runs. A plain else pushes true as its condition, and an else-if compiles the nested If's
 * condition instead, so both forms reach ElseCommand with one boolean on the stack. ElseCommand
 * reads and updates flags on the block that IfCommand opened. It also links itself to the previous
 * branch of the chain and moves CurrLine forward when its branch must be skipped.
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
    public class Else:ICanCompile
    {
        [Order(1)]
        public string ElseSt = "else";
        [Order(2)]
        [Optional]
        public If IfStatement;

        public void Compile(CodeStream context)
        {
            if (IfStatement == null)
            {
                context.AddPostFix(true);
            }
            else
            {
                IfStatement.Expression.Compile(context);
            }
            context.AddPostFix(new ElseCommand());
        }

        public class ElseCommand : QueryCodeInstructionBase, ICanSkip
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions app = (context.Application as QueryExpressions);
                object o = stack.Pop();
                if (!(o is bool))
                {
                    throw new ApplicationException("Else If must evaluate to a boolean value");
                }
                // prevSkip is true when the branch just before this one was running, that is, when
                // the block was not skipping.
                bool prevSkip = !app.CurrentProgramState.CurrentBlock.SkipStatements;
                // ProcessedIf latches once any branch has run, and after that every later branch
                // is forced to false. Example: with "if A ... else if B ... else" and A true, B's
                // ElseCommand sets ProcessedIf and treats B as false.
                if (!app.CurrentProgramState.CurrentBlock.ProcessedIf)
                {
                    app.CurrentProgramState.CurrentBlock.ProcessedIf = prevSkip;
                }
                if (app.CurrentProgramState.CurrentBlock.ProcessedIf)
                {
                    o = false;
                }
                // A branch can start running only while the block is skipping and no earlier else
                // has run; in every other case it is skipped.
                if (app.CurrentProgramState.CurrentBlock.SkipStatements && !app.CurrentProgramState.CurrentBlock.RunElse)
                {
                    app.CurrentProgramState.CurrentBlock.SkipStatements = !(bool)o;
                }
                else
                {
                    app.CurrentProgramState.CurrentBlock.SkipStatements = true;

                }
                if (!app.CurrentProgramState.CurrentBlock.SkipStatements)
                {
                    app.CurrentProgramState.CurrentBlock.RunElse = true;
                }
                // Records the chain. The previous branch gets this line as its end if it has none
                // yet, and a previous ElseCommand points its nextElse here, so later runs can jump
                // straight past the whole chain.
                if (app.CurrentProgramState.CurrentBlock.PreviousIf != null)
                {
                    
                    if (app.CurrentProgramState.CurrentBlock.PreviousIf is ElseCommand)
                    {
                        (app.CurrentProgramState.CurrentBlock.PreviousIf as ElseCommand).nextElse = this;
                    }
                    if (app.CurrentProgramState.CurrentBlock.PreviousIf.BlockEndLine == -1)
                    {
                        app.CurrentProgramState.CurrentBlock.PreviousIf.BlockEndLine = app.CurrentProgramState.CurrLine;
                    }
                    app.CurrentProgramState.CurrentBlock.PreviousIf = this;
                }
                if (app.CurrentProgramState.CurrentBlock.SkipStatements && endLine != -1)
                {
                    // If the previous branch ran, this follows the nextElse links to the last else
                    // in the chain and jumps to one line before its end. Otherwise it jumps to one
                    // line before this branch's own end.
                    if (prevSkip)
                    {
                        object endObj = this;
                        while (endObj is ElseCommand && (endObj as ElseCommand).nextElse != null)
                        {
                            endObj = (endObj as ElseCommand).nextElse;
                        }
                        app.CurrentProgramState.CurrLine = (endObj as ICanSkip).BlockEndLine - 1;
                    }
                    else
                    {
                        app.CurrentProgramState.CurrLine = endLine - 1;
                    }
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


            /// <summary>
            /// Stays -1 until a later branch or block end records it; while it is -1, a skipped
            /// branch does not jump.
            /// </summary>
            public int endLine = -1;
            public ElseCommand nextElse;
            public End.EndCommand nextEnd;

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }
}
