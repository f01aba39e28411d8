/*
 * Gives StandingDataFTEmployeeTitles a services type that only stores the query-engine host it is
 * given.
 */
namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
    
[CeliumGenerated()]
public class StandingDataFTEmployeeTitlesTypeServices 
{
	IQueryEngineHost host;
	/// <summary>
	/// Each call builds a new instance from app.Host; nothing is cached.
	/// </summary>
	public static StandingDataFTEmployeeTitlesTypeServices Instance(AppObjects app) { return new StandingDataFTEmployeeTitlesTypeServices(app.Host); }
	public StandingDataFTEmployeeTitlesTypeServices(IQueryEngineHost host)
	{
		this.host = host;
	}
}

}
