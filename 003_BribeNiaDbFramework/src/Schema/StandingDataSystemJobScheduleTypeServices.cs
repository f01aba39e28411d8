/*
 * Keeps the query engine host for job schedule services; Instance builds a new object on each
 * call, bound to the given application's host.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	public class StandingDataSystemJobScheduleTypeServices
	{
		ZenriNex.IQueryEngineHost host;
		
		public static StandingDataSystemJobScheduleTypeServices Instance(AppObjects app)
		{
			return new StandingDataSystemJobScheduleTypeServices(app.Host);
		}
		
		public StandingDataSystemJobScheduleTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
