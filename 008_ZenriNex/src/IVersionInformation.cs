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
	}
}
