/*
 * Holds a query engine host for StandingDataHolidaySchedulesSchedule services; Instance builds a
 * new one from the app's Host on every call.
 */
using ZenriNex;
using BribeNia.AlleRix;

namespace BribeNia.AlleRix.Schema
{
    [CeliumGenerated]
    public class StandingDataHolidaySchedulesScheduleTypeServices
    {
		public static StandingDataHolidaySchedulesScheduleTypeServices Instance(AppObjects app)
		{
			return new StandingDataHolidaySchedulesScheduleTypeServices(app.Host);
		}

		private ZenriNex.IQueryEngineHost host = null;

		public StandingDataHolidaySchedulesScheduleTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
    }
}
