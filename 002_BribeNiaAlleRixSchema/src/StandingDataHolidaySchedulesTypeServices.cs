/*
 * Holds a query engine host. Instance builds a new object from the application's host on every
 * call, with nothing cached.
 */
namespace BribeNia.AlleRix.Schema
{
	using ZenriNex;
	[CeliumGeneratedAttribute()]
	public class StandingDataHolidaySchedulesTypeServices
	{
		public static StandingDataHolidaySchedulesTypeServices Instance(AppObjects app)
		{
			return new StandingDataHolidaySchedulesTypeServices(app.Host);
		}
		private ZenriNex.IQueryEngineHost host = null;
		public StandingDataHolidaySchedulesTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	
	}
}
