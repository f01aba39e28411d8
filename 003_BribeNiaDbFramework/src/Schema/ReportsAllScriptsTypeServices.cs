/*
 * Holds a ZenriNex.IQueryEngineHost for ReportsAllScripts type services, and Instance builds a new
 * object from app.Host on every call instead of sharing one.
 */
namespace BribeNia.DbFramework.Schema {
    [ZenriNex.CeliumGenerated]
    public class ReportsAllScriptsTypeServices {
        // Class used to connect to remote Saxda host
        private ZenriNex.IQueryEngineHost host;
        public static ReportsAllScriptsTypeServices Instance(AppObjects app) {
            return new ReportsAllScriptsTypeServices(app.Host);
        }

        public ReportsAllScriptsTypeServices (ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }
}
