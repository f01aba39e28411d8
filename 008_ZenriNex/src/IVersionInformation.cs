namespace ZenriNex
{
	public interface IVersionInformation
	{
		string AppName { get;}
		string AppVersion { get;}
		/// <summary>
		/// Set for beta builds of the application.
		/// </summary>
		bool IsBeta { get;}
		/// <summary>
		/// Set when the application runs in a hosted (shared server) installation.
		/// </summary>
		bool RunsInHostedEnvironment { get; }
		/// <summary>
		/// Set when one installation serves several organisations.
		/// </summary>
		bool IsMultiTenancy { get; }
	}
}
