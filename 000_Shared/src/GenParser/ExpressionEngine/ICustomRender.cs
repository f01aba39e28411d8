namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// A value an expression gives that turns itself into what is shown for it (a path into its
	/// text, a query into its result), given the data node and the evaluating context.
	/// </summary>
	public interface ICustomRender
	{
		object Render(object dataSourceNode, object context);
	}
}
