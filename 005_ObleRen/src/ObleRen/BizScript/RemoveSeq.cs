/*
 * Implements "remove <record> from <list>". Compile emits the list, then the record, then a
 * RemoveCommand that pops them in reverse and removes the record from the list.
 */
namespace ObleRen.BizScript
{
	using System;
	using System.Collections;
	using GenParser;
	using GenParser.ExpressionEngine;
    using Radeo.Utilities;
    using AppSharp.XAML;
    using ZenriNex;

	public class RemoveSeq : ICanCompile
	{
        [Order(1)]
        public string RemS = "remove";

        [Order(3)]
        public Expression Expression;

        [Order(4)]
        public string At = "from";

        [Order(5)]
        public Expression Seq;

		public void Compile(CodeStream context)
		{
			Seq.Compile(context);
			Expression.Compile(context);

			context.AddPostFix(new RemoveCommand());
		}

		public class RemoveCommand : QueryCodeInstructionBase
		{
			public override void Execute(Stack stack, OperatingContext context)
			{
				// Only a list target and a record value are accepted. Any other target, or a value
				// that is null or not a record, throws.
				object val = stack.Pop();
				IDataSourceSequence seq = stack.Pop() as IDataSourceSequence;

                if (seq == null)
                    throw new ApplicationException("Can only REMOVE from a sequence");

				if (val is IDataSourceNode)
				{
					seq.Remove(val as IDataSourceNode);
				}
                else
                {
                    throw new ApplicationException("Can only remove record");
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
}
