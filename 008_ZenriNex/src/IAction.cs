/*
 * An executable action that describes its input schema, name and throttling settings. Execute runs
 * it against a session and context path, and can skip listed warnings or only validate.
 */
namespace ZenriNex
{
	public interface IAction
	{
		Schema.ComplexType Input			{ get; }
		bool IsInputSequence				{ get; }
		string Name							{ get; }
		string Description					{ get; }
		string ThrottleByPathField			{ get; }
		bool Throttle						{ get; }
		bool ExpectsContextPath				{ get; }
		Schema.ComplexType ContextPathType	{ get; }

		ActionReturn Execute(IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly);
		ActionWarning[] GetPossibleWarnings();
	}
}
