using System.Collections;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// Pushes the value of a name, looked up through the engine. A name that stands for a
	/// function is called without arguments.
	/// </summary>
	internal class NameCommand : QueryCodeInstructionBase
	{
		string name;

		public NameCommand(string name)
		{
			this.name = name;
		}

		public override void Execute(Stack stack, OperatingContext context)
		{
			if (context.DiscoverReferences)
			{
				stack.Push(null);
				return;
			}

			object val = context.Engine.Lookup(name);
			if (FunctionInvoker.IsFunction(val))
				val = FunctionInvoker.Invoke(context.Engine, name, val, new object[0]);
			stack.Push(val);
		}

		public override string ToString()
		{
			return name;
		}
	}
}
