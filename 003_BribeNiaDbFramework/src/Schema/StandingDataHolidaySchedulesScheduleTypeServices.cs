// ***********************************************************
// This file contains generated code.  Regenerating this file
// will overwrite any existing changes to this file.
// ***********************************************************



namespace BribeNia.DbFramework.Schema
{
	using ZenriNex;

	/// <summary>
	/// Server services object for type named StandingDataHolidaySchedulesSchedule
	/// </summary>
    [CeliumGenerated()]
	public class StandingDataHolidaySchedulesScheduleTypeServices
	{
        private IQueryEngineHost host;

        /// <summary>
        /// A new services object is made on every call, so nothing is cached between calls.
        /// </summary>
        public static StandingDataHolidaySchedulesScheduleTypeServices Instance( AppObjects app )
        {
            return new StandingDataHolidaySchedulesScheduleTypeServices( app.Host );            
        }
        
        /// <summary>
        /// The host is stored as given; this constructor does not check it for null.
        /// </summary>
        public StandingDataHolidaySchedulesScheduleTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
	}
}
