/*
 * Keeps a query engine host for StandingDataReportSubscriptionsArchive records and exposes nothing
 * else. Each call to the static Instance and to StandingDataReportSubscriptionsArchive.Services
 * creates a new object that holds the Host it was given.
 */
#pragma warning disable 1591

namespace BribeNia.AlleRix.Schema {
    /// <summary>
    /// Provides the standard methods that are expected from the 
    /// StandingDataReportSubscriptionsArchiveTypeServices service.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    public class StandingDataReportSubscriptionsArchiveTypeServices {
        
        public static StandingDataReportSubscriptionsArchiveTypeServices Instance(AppObjects app) {
            return new StandingDataReportSubscriptionsArchiveTypeServices(app.Host);
        }
        
        private ZenriNex.IQueryEngineHost host = null;
        
        public StandingDataReportSubscriptionsArchiveTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }
}
#pragma warning restore 1591
