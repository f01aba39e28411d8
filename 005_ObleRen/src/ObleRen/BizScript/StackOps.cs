using System;
using System.Collections;
using ZenriNex;

namespace ObleRen.BizScript
{
	/// <summary>
	/// Typed pops for instructions whose operands the compiler puts on the stack.
	/// </summary>
	public static class StackOps
	{
		/// <summary>
		/// Pops the top of the stack as a T; anything else (or null) throws, naming what was
		/// expected.
		/// </summary>
		public static T Pop<T>(Stack stack, string what) where T : class
		{
			T ret = stack.Pop() as T;
			if (ret == null)
				throw new ApplicationException("Expected " + what);
			return ret;
		}

		/// <summary>
		/// The value of an operand: a quoted literal without its quotes, a record or path
		/// reference (Query) evaluated.
		/// </summary>
		public static object Value(object operand, QueryExpressions program)
		{
			object val = IndexableStack.ProcessValue(operand);
			return val is Query ? ((Query)val).Evaluate(program.Node, program) : val;
		}

		/// <summary>
		/// A path operand: a path, or a path written as text; null for anything else.
		/// </summary>
		public static CPathExpression Path(object operand, QueryExpressions program)
		{
			object val = Value(operand, program);
			return val is string ? CPathExpression.Compile((string)val) : val as CPathExpression;
		}
	}
}
