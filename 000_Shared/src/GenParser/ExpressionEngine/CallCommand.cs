using System.Collections;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// Calls a function with the arguments on the stack (the last on top) and pushes its result.
	/// While references are discovered the function is not called and null stands for its result.
	/// </summary>
	internal class CallCommand : QueryCodeInstructionBase
	{
		string name;
		int count;

		public CallCommand(string name, int count)
		{
			this.name = name;
			this.count = count;
		}

		public override void Execute(Stack stack, OperatingContext context)
		{
			object[] args = new object[count];
			for (int i = count - 1; i >= 0; i--)
				args[i] = stack.Pop();

			if (context.DiscoverReferences)
			{
				stack.Push(null);
				return;
			}

			object func = context.Engine.Lookup(name);
			if (!FunctionInvoker.IsFunction(func))
				throw new Parser.ParserException("The function '" + name + "' was not found", 0, 0);
			stack.Push(FunctionInvoker.Invoke(context.Engine, name, func, args));
		}

		public override int ParamCount
		{
			get { return count; }
		}

		public override string ToString()
		{
			return name + "()";
		}
	}
}
