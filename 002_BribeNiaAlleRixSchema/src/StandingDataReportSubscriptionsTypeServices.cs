/*
 * Holds the query engine host it is given and exposes no operations. Instance builds a fresh
 * object from app.Host on every call, so two calls never return the same instance.
 */
#pragma warning disable 1591

namespace BribeNia.AlleRix.Schema {
    /// <summary>
    /// Provides the standard methods that are expected from the 
    /// StandingDataReportSubscriptionsTypeServices service.
    /// </summary>
    [ZenriNex.CeliumGenerated()]
    public class StandingDataReportSubscriptionsTypeServices {
        
        public static StandingDataReportSubscriptionsTypeServices Instance(AppObjects app) {
            return new StandingDataReportSubscriptionsTypeServices(app.Host);
        }
        
        private ZenriNex.IQueryEngineHost host = null;
        
        public StandingDataReportSubscriptionsTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }
}
#pragma warning restore 1591
