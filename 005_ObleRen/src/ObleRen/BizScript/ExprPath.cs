/*
 * Compiles path expressions into postfix instructions for a stack-based evaluator.
 * RealExprNodePath emits the start variable, any predicates and the path items, then a
 * RealExprPathNodeCommand that is given a count. A path with no predicates anywhere is instead
 * folded into one CPathExpression operand. ExprRef adds an ExprCommand after the path, and
 * ExpressionPath passes compilation to whichever alternative was parsed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using GenParser;
using GenParser.ExpressionEngine;


namespace ObleRen.BizScript
{
    public class RealExprNodePath : ICanCompile
    {
        #region ICanCompile Members

        [Order(1), NoTypeSubst]
        public VarRefNode StartOfPath;
        [Order(2), Optional]
        public global::ZenriNex.CPathPredicate Pred;
        [Order(3), NoTypeSubst, Optional]
        public OptionalPath PathItems;


        public void Compile(CodeStream context)
        {
            // Marks where this path's output starts, so the piecewise output can be removed again
            // if no predicate turns up.
            int origPos = context.PostFix.Count;
            // Counts the postfix entries passed to RealExprPathNodeCommand. PredicateToPostFix
            // returns the updated count, so predicate entries are included.
            int pc = 1;
            StartOfPath.Compile(context);
            ++pc;
            bool found = false;
            if (Pred != null)
            {
                pc = RealExprPathPath.PredicateToPostFix(context, pc, Pred);

                found = true;
            }
            context.AddPostFix("/");
            ++pc;
            if (PathItems != null)
            {
                foreach (var item in PathItems.Items)
                {
                    ++pc;
                    context.AddPostFix(item.Name);
                    if (item.HasPredicate())
                    {
                        CPathPredicate predicate = item.Predicate;
                        pc = RealExprPathPath.PredicateToPostFix(context, pc, predicate);
                        found = true;
                    }
                    context.AddPostFix("/");
                    ++pc;
                }
            }
            // With no predicate, the piecewise output is dropped and a single CPathExpression
            // replaces it, so the count falls back to 1. For example, a start variable with two
            // plain items reaches a count of 7 above but ends at 1.
            if (found == false)
            {
                context.PostFix.RemoveRange(origPos, context.PostFix.Count - origPos);
                pc = 1;
                CPathExpression expr = new CPathExpression();
                VarRef f = new VarRef();
                f.VarType = StartOfPath.Pound;
                f.VarName = StartOfPath.VarName;
                expr.Dot = f;
                if (PathItems == null)
                {
                    expr.Path = new CPathItem[0];
                }
                else
                {
                    CPathItem[] items = new CPathItem[PathItems.Items.Length];
                    // Copies the item references into a new array, so the expression does not
                    // share the parsed Items array.
                    Array.Copy(PathItems.Items, items, items.Length);
                    expr.Path = items;
                }
                context.AddPostFix(expr);
            }
            // Emitted last on both paths, after all of the operands it counts.
            context.AddPostFix(new RealExprPathNodeCommand(pc));
        }


        #endregion
    }

    public class ExprRef : ICanCompile
    {
        [Order(1)]
        public RealExprNodePath Path;

        #region ICanCompile Members

        public void Compile(CodeStream context)
        {
            Path.Compile(context);
            context.AddPostFix(new ExprCommand());
        }


        #endregion

        public class ExprCommand : QueryCodeInstructionBase
        {
            /// <summary>
            /// Expects a Query on top of the stack and replaces it with one value, matching
            /// ParamCount 1.
            /// </summary>
            public override void Execute(Stack stack, OperatingContext context)
            {
                Query q = stack.Pop() as Query;
                global::ObleRen.BizScript.QueryExpressions xpressions = (QueryExpressions)context.Application;
                // In discovery mode the path is only registered and null is pushed, so the stack
                // shape matches normal evaluation.
                if (context.DiscoverReferences)
                {
                    xpressions.RegisterPath(q.Path);
                    stack.Push(null);
                }
                else
                {
                    // Evaluates with no data source node, using the QueryExpressions instance held
                    // as the application.
                    object q2 = q.Evaluate((IDataSourceNode)null, xpressions);
                    stack.Push(q2);
                }                
            }

            public override int ParamCount
            {
                get { return 1; }
            }
        }
    }

    public class ExpressionPath : ICanCompile
    {
        #region ICanCompile Members

        [Order(1), NoTypeSubst, OneOf(typeof(Number), typeof(ExprRef), typeof(RealExprPathPath), typeof(LoadStatement), typeof(Record), typeof(New))]
        public ICanCompile Item;
         

        public void Compile(CodeStream context)
        {
            Item.Compile(context);
        }

        #endregion
    }
}
