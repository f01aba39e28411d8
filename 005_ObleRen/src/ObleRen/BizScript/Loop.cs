/*
 * Compiles "loop thru expression as #name" by pushing the variable name, then the expression's
 * value, then LoopCommand. LoopCommand turns that value into an enumerable, opens a For block
 * carrying the enumerator and the variable name, and assigns the first item to the variable. An
 * empty sequence leaves the block skipping, and if its end line is known, CurrLine jumps past the
 * body. Continue finds this block through its ForVariable.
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
    public class Loop:ICanCompile
    {
        [Order(1)]
        public string Var = "loop";
        [Order(2),OneOf ("thru","through")]
        public string Thru = "thru";
        [Order(3)]
        public Expression Expression;
        [Order(4)]
        public string As = "as";
        [Order(5),OneOf("#","&")]
        public string VarType;
        [Order(6),Literal(true)]
        public string VarName;

        public void Compile(CodeStream context)
        {
            // The name goes on first so that LoopCommand pops the sequence first and the name
            // second.
            context.AddPostFix(VarName);
            Expression.Compile(context);
            context.AddPostFix(new LoopCommand());
        }

        public class LoopCommand : QueryCodeInstructionBase, ICanSkip
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                QueryExpressions app = (context.Application as QueryExpressions);
                object iterable = stack.Pop();
                // A number is turned into a list through MakeNumList with the arguments 1, the
                // number and 1.
                if (iterable is double)
                {
                    double dVal=(double)iterable;
                    iterable = QueryExpressions.Functions.MakeNumList(app, 1, dVal, 1);
                }
                // A single node is wrapped in a one-item XmlSequence with the same schema, so the
                // body runs once for it.
                if (iterable is IDataSourceNode)
                {
                    XmlSequence xs = new XmlSequence();
                    xs.Schema=(iterable as IDataSourceNode).Schema;
                    xs.SchemaElementName=(iterable as IDataSourceNode).SchemaElementName;
                    xs.Add(iterable);
                    iterable = xs;
                }
                // A null value becomes an empty sequence, which runs the body zero times instead
                // of raising an error.
                if (iterable == null)
                {
                    XmlSequence xs = new XmlSequence();
                    iterable = xs;
                }
                // Any other IEnumerable is accepted as it is; a string, for example, would iterate
                // over its characters.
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
                // Only the first item is fetched here. ForceSkip marks a loop that had no items at
                // all.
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
                app.CurrentProgramState.CallStack.Push(pBlock);
                app.CurrentProgramState.CurrentBlock = pBlock;
                app.CurrentProgramState.CurrentBlock.PreviousIf = this;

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

            public int endLine=-1;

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
