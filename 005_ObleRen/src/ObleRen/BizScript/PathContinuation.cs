/*
 * Compiles path expressions into postfix code. RealExprPathPath turns a variable-rooted path with
 * optional predicates and steps into one of two forms. With a predicate it becomes a token stream
 * for RealExprPathPathCommand; otherwise it becomes a single prebuilt CPathExpression.
 * PathContinuationSequence handles a predicate or path written after another expression: it
 * compiles that tail as a path rooted at "&root" and adds a CombineCommand that joins it to the
 * value already on the stack. CheckValueForQuotes quotes predicate values computed at run time.
 */
namespace ObleRen.BizScript
{
	using System;
	using System.Collections;

	using GenParser;
	using GenParser.ExpressionEngine;
    using ZenriNex;
	using Radeo.Utilities;
	using AppSharp.XAML;

    public class PathContinuationSequence : ICanCompile
    {
        [Order(2)]
        [Optional]
        public CPathPredicate Pred;

        [Order(3)]
        [NoTypeSubst]
        [Optional]
        public OptionalPath PathItems;

        public void Compile(CodeStream context)
        {
            // With neither a predicate nor further steps there is nothing to continue, and the
            // preceding value stays on the stack untouched.
            if (Pred == null && PathItems == null)
                return;

            // The tail is compiled as if it began at variable "&root". CombineCommand then grafts
            // it onto the real starting value.
            RealExprPathPath tpath = new RealExprPathPath();
            tpath.StartOfPath = new VarRefPath();
            tpath.StartOfPath.Pound = "&";
            tpath.StartOfPath.VarName = "root";
            tpath.Pred = Pred;
            tpath.PathItems = PathItems;
            tpath.Compile(context);
            context.AddPostFix(new CombineCommand());
        }

        public class CombineCommand : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                // The tail path is on top, because the value it continues from was pushed before
                // it.
                CPathExpression path2 = stack.Pop() as CPathExpression;
                if (path2 == null) throw new ApplicationException("Expected path");
                
                object pk = stack.Pop();

                // A path start is joined to the tail path. A record start is queried with the tail
                // instead, and the query's rendered result is pushed.
                if (pk is CPathExpression)
                {
                    CPathExpression res = CPathExpression.Combine(pk as CPathExpression, path2);
                    stack.Push(res);
                }
				else if (pk is IDataSource)
				{
                    IDataSourceNode node = pk as IDataSourceNode;
                    Query qqq = new Query();
                    qqq.Variable = node;
                    qqq.Path = path2;
					stack.Push(qqq.Render(node, context.Application));
                }
				else if (pk == null)
				{
					// A null start is allowed only during reference discovery. There an empty
					// XmlInfoSet is pushed so the rest of the expression can still be walked.
					if (!context.DiscoverReferences)
						throw new ApplicationException("Beginning of the expression is null (not set)");

					stack.Push(new XmlInfoSet());
				}
				else
				{
					throw new ApplicationException("The beginning of the expression must be a path or a record/list");
				}
            }

            public override int ParamCount
            {
                get
                {
                    return 2;
                }
            }
        }
    }

    public class RealExprPathPath : ICanCompile
    {
        [Order(1)]
        [NoTypeSubst]
		public VarRefPath StartOfPath;

        [Order(2)]
        [Optional]
        public CPathPredicate Pred;

        [Order(3)]
        [NoTypeSubst]
		[Optional]
        public OptionalPath PathItems;
        
        public void Compile(CodeStream context)
        {
			// startLen marks where this path's tokens begin, so they can be removed again below.
			// count tallies the entries for RealExprPathPathCommand. For "&x[ID=1]/a" it starts at
			// 1 and reaches 2 after the start. It reaches 7 after the predicate's "[", LHS,
			// comparator, RHS and "]", then 8 after the slash, then 10 after "a" and its trailing
			// "/".
			int startLen = context.PostFix.Count;
			int count = 1;

            StartOfPath.Compile(context);
            count++;

			bool predUsed = false;
            if (Pred != null)
            {
                count = PredicateToPostFix(context, count, Pred);
                predUsed = true;
            }

			// A missing tail or a single slash emits "/"; only "//" is passed on as the descendant
			// operator.
			context.AddPostFix(PathItems == null || PathItems.Slash == "/" ? "/" : "//");
            count++;
            if (PathItems != null)
            {
                foreach (CPathItem cpi in PathItems.Items)
                {
                    count++;
                    context.AddPostFix(cpi.Name);
                    if (cpi.HasPredicate())
                    {
                        CPathPredicate predc = cpi.Predicate;
                        count = PredicateToPostFix(context, count, predc);
                        predUsed = true;
                    }

                    context.AddPostFix("/");
                    count++;
                }
            }

			// Without predicates nothing needs run-time evaluation. The emitted tokens are
			// discarded and replaced by one CPathExpression built now, and count resets to 1 for
			// that single entry.
			if (!predUsed)
			{
				context.PostFix.RemoveRange(startLen, context.PostFix.Count - startLen);

				count = 1;

				CPathExpression npath = new CPathExpression();
				ZenriNex.VarRef vref = new ZenriNex.VarRef();
				vref.VarType = StartOfPath.Pound;
				vref.VarName = StartOfPath.VarName;
				npath.Dot = vref;
				if (PathItems == null)
					npath.Path = new CPathItem[0];
				else
				{
					// The items are copied into a new array, so the built path does not share the
					// parsed array.
					CPathItem[] newitems = new CPathItem[PathItems.Items.Length];
					Array.Copy(PathItems.Items, newitems, newitems.Length);

					npath.Path = newitems;
				}

				if (PathItems != null && PathItems.Slash == "//")
				{
					npath.DescendentsQuery = true;
				}

				context.AddPostFix(npath);
			}

            context.AddPostFix(new RealExprPathPathCommand(count));
        }

        #region Predicate To PostFix
        /// <summary>
        /// Emits "[" and then, for each item, its LHS, an optional "/"-prefixed sub-reference, the
        /// comparator and the RHS. Items are separated by "," and the predicate ends with "]". Each
        /// entry adds one to count, and the new count is returned. A compiled RHS counts as one
        /// entry however many instructions it compiles to.
        /// </summary>
        public static int PredicateToPostFix(CodeStream context, int count, CPathPredicate predc)
        {
            context.AddPostFix("[");
            count++;
            int x = 0;
            foreach (CPathPredicateItem cppi in predc.Items)
            {
                context.AddPostFix(cppi.LHS);
                count++;
                if (cppi.SubRef != null)
                {
                    context.AddPostFix("/" + cppi.SubRef.LHS.ToString());
                    count++;
                }
                context.AddPostFix(cppi.Comparator);
                count++;
                if (cppi.RHS is ICanCompile)
                {
                    ((ICanCompile)cppi.RHS).Compile(context);
                    context.AddPostFix(new CheckValueForQuotes());
                }
                else
                {
                    context.AddPostFix(cppi.RHS);
                }
                count++;
                x++;
                if (x != predc.Items.Length)
                {
                    context.AddPostFix(",");
                    count++;
                }
            }
            context.AddPostFix("]");
            count++;
            return count;
        }
        #endregion

        /// <summary>
        /// Runs after a compiled predicate value. Strings are wrapped in double quotes with inner
        /// quotes escaped, so ab"c becomes "ab\"c". A DateTime is quoted using its default ToString
        /// text, and any other value is pushed back unchanged.
        /// </summary>
        public class CheckValueForQuotes : QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                object val = stack.Pop();
                if (val is string)
                {
                    val = "\"" + val.ToString().Replace("\"", "\\\"") + "\"";
                    stack.Push(val);
                }
                else if (val is DateTime)
                {
                    stack.Push("\"" + val.ToString() + "\"");
                }
                else
                {
                    stack.Push(val);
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
