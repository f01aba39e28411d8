/*
 * Implements the "add <expression> to <list>" statement. Compile emits the list expression, then
 * the value expression, then an AddCommand, so at run time the value sits on top of the stack with
 * the list beneath it. AddCommand appends the value to the list, or appends each member when the
 * value is itself a list.
 */
namespace ObleRen.BizScript
{
	using System;
	using System.Collections;
	using GenParser;
	using GenParser.ExpressionEngine;
	using ZenriNex;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using AppSharp.XAML;

	public class AddSeq : ICanCompile
	{
        [Order(1)]
        public string InsertS = "add";

        [Order(3)]
        public Expression Expression;

        [Order(4)]
        public string At = "to";

        [Order(5)]
        public Expression Seq;

		public void Compile(CodeStream context)
		{
			Seq.Compile(context);
			Expression.Compile(context);

			context.AddPostFix(new AddCommand());
		}

		public class AddCommand : QueryCodeInstructionBase
		{
			public override void Execute(Stack stack, OperatingContext context)
			{
				// Pops in the reverse of compile order, value first and target second. A record
				// target is rejected outright, while a null value or a target that is not a list
				// makes the statement do nothing.
				object newValue = stack.Pop();
                object obj = stack.Pop();
                if (obj is IDataSourceNode)
                {
                    throw new ApplicationException("Cannot add to a RECORD, only a LIST");
                }
                IDataSourceSequence seq = obj as IDataSourceSequence;
				if (newValue == null) return;
                if (seq == null) return;
                // When the target list has a schema, an empty list value adds nothing. A one-item
                // list is unwrapped with ItemAt(1) into its single record, so it is added as one
                // record. If that item is not a record, newValue becomes null and the check below
                // returns.
                if (seq.Schema != null && newValue is IDataSourceSequence)
                {
                    IDataSourceSequence newSeq = (IDataSourceSequence)newValue;
                    if (newSeq.Count == 0) return;
                    if (newSeq.Count == 1)
                        newValue = newSeq.ItemAt(1) as IDataSourceNode;
                }
                if (newValue == null) return;

				if (newValue is string)
				{
					string sss = (string)newValue;
					sss = Utility.RemoveDoubleQuotes(sss);
					newValue = sss;
				}

                if (seq == null)
                    throw new ApplicationException("Can only ADD to a sequence");

                // A list value is spread, so each of its members is added to the target on its
                // own.
                if (newValue is IDataSourceSequence)
                {
                    foreach (object o in newValue as IDataSourceSequence)
                        seq.Add(o);
                }
                else
                {
                    seq.Add(newValue);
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
