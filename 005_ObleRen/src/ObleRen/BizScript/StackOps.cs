using System;
using System.Collections;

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
	}
}
