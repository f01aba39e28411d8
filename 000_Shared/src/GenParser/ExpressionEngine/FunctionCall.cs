namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// name ( argument, ... ): calls the function the engine looks the name up as.
	/// </summary>
	public class FunctionCall : ICanCompile
	{
		[Order(1)]
		[Literal(true)]
		public string Name;

		[Order(2)]
		public string Open = "(";

		[Order(3)]
		[Optional]
		[ListSeparator(",")]
		public Expression[] Arguments;

		[Order(4)]
		public string Close = ")";

		public void Compile(CodeStream context)
		{
			int count = 0;
			if (Arguments != null)
			{
				foreach (Expression arg in Arguments)
					arg.Compile(context);
				count = Arguments.Length;
			}
			context.AddPostFix(new CallCommand(Name, count));
		}
	}
}
