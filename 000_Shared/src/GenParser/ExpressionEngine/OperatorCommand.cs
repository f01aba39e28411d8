using System.Collections;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// Applies an operator to the value(s) on the stack: "neg" and "not" take one, the others two.
	/// </summary>
	internal class OperatorCommand : QueryCodeInstructionBase
	{
		string op;

		public OperatorCommand(string op)
		{
			this.op = op;
		}

		public override void Execute(Stack stack, OperatingContext context)
		{
			if (op == "neg")
			{
				stack.Push(-Values.ToNumber(stack.Pop(), "-"));
				return;
			}
			if (op == "not")
			{
				stack.Push(!Values.ToBool(stack.Pop()));
				return;
			}

			object b = stack.Pop();
			object a = stack.Pop();
			stack.Push(Values.Binary(op, a, b));
		}

		public override int ParamCount
		{
			get { return op == "neg" || op == "not" ? 1 : 2; }
		}

		public override string ToString()
		{
			return op;
		}
	}
}
