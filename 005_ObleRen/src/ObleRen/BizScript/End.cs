/*
 * Closes the innermost script block at run time. Compile pushes the block kind and then an
 * EndCommand, which pops that kind and checks it against the block on top of the program state's
 * CallStack. It then either leaves the block by popping that stack and making the new top current,
 * or jumps back to repeat a loop. Before any of that, it closes off a pending IF or ELSE chain on
 * the current block and lowers BlockLevel. A kind other than if, loop or while, such as the
 * field's default "thru", only does those first two steps.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using GenParser;
using ZenriNex;
using GenParser.ExpressionEngine;

namespace ObleRen.BizScript
{
	public class End : ICanCompile
	{
		[Order (1)]
		public string EndSt = "end";
		
		[Order (2)]
		[OneOf("if", "loop", "while")]
		public string Type = "thru";

		/// <summary>
		/// The kind string is pushed before the command, so it is the one value EndCommand pops,
		/// matching ParamCount 1.
		/// </summary>
		public void Compile (CodeStream context)
		{
			context.AddPostFix (Type);
			context.AddPostFix (new EndCommand ());
		}
		
		public class EndCommand : QueryCodeInstructionBase
		{
			public override void Execute (Stack stack, OperatingContext context)
			{
				QueryExpressions queryExprs;
				
				string type = stack.Pop().ToString();
				
				queryExprs = context.Application as QueryExpressions;
				
				// A pending IF or ELSE on this block gets the current line as its end line, unless
				// one was already recorded. It is then detached, so a later END does not reuse it.
				if (queryExprs.CurrentProgramState.CurrentBlock.PreviousIf != null)
				{
					if (queryExprs.CurrentProgramState.CurrentBlock.PreviousIf.BlockEndLine == -1)
						queryExprs.CurrentProgramState.CurrentBlock.PreviousIf.BlockEndLine = queryExprs.CurrentProgramState.CurrLine;
					
					queryExprs.CurrentProgramState.CurrentBlock.PreviousIf = null;
				}
				
				// BlockLevel is lowered before the kind is checked, so it has already dropped when
				// one of the exceptions below is thrown.
				queryExprs.CurrentProgramState.BlockLevel--;
				
				if (queryExprs.CurrentProgramState.CurrentBlock.BlockType == QueryExpressions.ProgramState.BlockTypes.None)
					throw new ApplicationException ("END is only valid in a program block");
				if (type == "if")
				{
					// if in if..else
					if (queryExprs.CurrentProgramState.CurrentBlock.BlockType != QueryExpressions.ProgramState.BlockTypes.If)
						throw new ApplicationException ("END IF is only valid in an IF block");
					
					queryExprs.CurrentProgramState.CallStack.Pop ();
					queryExprs.CurrentProgramState.CurrentBlock = queryExprs.CurrentProgramState.CallStack.Peek ();
					// After leaving an IF block, the enclosing block may hold an ELSE command
					// waiting for its END. The ELSE gets this command as its nextEnd.
					if (queryExprs.CurrentProgramState.CurrentBlock.PreviousIf is Else.ElseCommand)
						(queryExprs.CurrentProgramState.CurrentBlock.PreviousIf as Else.ElseCommand).nextEnd = this;
					return;
				}
				
				if (type == "loop")
				{
					if (queryExprs.CurrentProgramState.CurrentBlock.BlockType != QueryExpressions.ProgramState.BlockTypes.For)
						throw new ApplicationException ("END LOOP is only valid in a LOOP block");
					
					// The next value from the enumerator goes into ForVariable, and execution
					// jumps back to BlockStart. BlockLevel is raised again to undo the decrement
					// above, and SkipStatements is cleared. When there is no ForVariable or the
					// enumerator is used up, the loop block is popped.
					if (queryExprs.CurrentProgramState.CurrentBlock.ForVariable != null && queryExprs.CurrentProgramState.CurrentBlock.Enumerator.MoveNext ())
					{
					
						queryExprs.SetVariable (queryExprs.CurrentProgramState.CurrentBlock.ForVariable, queryExprs.CurrentProgramState.CurrentBlock.Enumerator.Current);
					
						queryExprs.CurrentProgramState.CurrLine = queryExprs.CurrentProgramState.CurrentBlock.BlockStart;
						queryExprs.CurrentProgramState.BlockLevel++;
						queryExprs.CurrentProgramState.CurrentBlock.SkipStatements = false;
					}
					else
					{
						queryExprs.CurrentProgramState.CallStack.Pop ();
					
						queryExprs.CurrentProgramState.CurrentBlock = queryExprs.CurrentProgramState.CallStack.Peek ();
					}
					
					return;
				}
				
				if (type == "while")
				{
					if (queryExprs.CurrentProgramState.CurrentBlock.BlockType != QueryExpressions.ProgramState.BlockTypes.If)
						throw new ApplicationException ("END WHILE is only valid in a WHILE block");
					
					// When ContinueWhile is set, CurrLine goes to one line before BlockStart, so a
					// BlockStart of 12 gives 11. The block is popped in both branches.
					if (queryExprs.CurrentProgramState.CurrentBlock.ContinueWhile)
					{
						// Reevalute the while
						queryExprs.CurrentProgramState.CurrLine = queryExprs.CurrentProgramState.CurrentBlock.BlockStart-1;

						queryExprs.CurrentProgramState.CallStack.Pop ();
						queryExprs.CurrentProgramState.CurrentBlock = queryExprs.CurrentProgramState.CallStack.Peek ();
					}
					else
					{
						queryExprs.CurrentProgramState.CallStack.Pop ();
						queryExprs.CurrentProgramState.CurrentBlock = queryExprs.CurrentProgramState.CallStack.Peek ();
					}
				}
			}
			
			public override int ParamCount
			{
				get
				{
					return 1;		
				}
			}
		}
	}
}
