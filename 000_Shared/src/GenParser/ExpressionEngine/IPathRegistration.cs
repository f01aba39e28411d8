namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// An engine application that collects the data paths an expression refers to.
	/// </summary>
	public interface IPathRegistration
	{
		void RegisterPathString(string str);
	}
}
