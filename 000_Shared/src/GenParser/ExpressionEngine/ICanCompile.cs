namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// A parsed grammar object that emits its instructions into a CodeStream.
	/// </summary>
	public interface ICanCompile
	{
		void Compile(CodeStream context);
	}
}
