namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// The languages ExpressionEngine.Compile reads.
	/// </summary>
	public enum Languages
	{
		Expression
	}
}
