/*
 * Holds the query-engine host for one type's services: callers either pass a host directly or use
 * Instance, which builds a new object from an application's host.
 */
namespace BribeNia.AlleRix.Schema
{
    using ZenriNex;

    [CeliumGenerated]
    public class StandingDataUserGroupReportSubscriptionsArchiveTypeServices
    {
        private IQueryEngineHost host = null;

        public StandingDataUserGroupReportSubscriptionsArchiveTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }

        public static StandingDataUserGroupReportSubscriptionsArchiveTypeServices Instance(AppObjects app) => 
            new StandingDataUserGroupReportSubscriptionsArchiveTypeServices(app.Host);
    }
}
