using System.Collections;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// An instruction of a CodeStream. When the engine reaches it, it pops its operands from the
	/// stack and pushes its result, if any.
	/// </summary>
	public abstract class QueryCodeInstructionBase
	{
		public abstract void Execute(Stack stack, OperatingContext context);

		/// <summary>
		/// The number of operands the instruction takes, for listings.
		/// </summary>
		public virtual int ParamCount
		{
			get { return 0; }
		}

		public override string ToString()
		{
			return GetType().Name;
		}
	}
}
