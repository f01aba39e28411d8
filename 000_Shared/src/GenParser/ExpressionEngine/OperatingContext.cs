namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// What the instructions of a running CodeStream see of the engine that runs them.
	/// </summary>
	public class OperatingContext
	{
		public ExpressionEngine Engine;

		public OperatingContext(ExpressionEngine engine)
		{
			Engine = engine;
		}

		/// <summary>
		/// The host object the engine runs for (the engine's Application).
		/// </summary>
		public object Application
		{
			get { return Engine.Application; }
		}

		/// <summary>
		/// True while the code is run only to find the paths it refers to.
		/// </summary>
		public bool DiscoverReferences
		{
			get { return Engine.DiscoverReferences; }
		}
	}
}
