namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// Members read from the value before it: .name.name ... (a dictionary entry, a data row's
	/// column or a property). A host may substitute its own path grammar for this type.
	/// </summary>
	public class PathContinuation : ICanCompile
	{
		[Order(1)]
		public string Dot = ".";

		[Order(2)]
		[Literal(true)]
		[ListSeparator(".")]
		public string[] Members;

		public void Compile(CodeStream context)
		{
			context.AddPostFix(new MemberCommand(Members));
		}
	}
}
