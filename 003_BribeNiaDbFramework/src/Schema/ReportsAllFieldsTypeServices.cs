/*
 * Holds an IQueryEngineHost for ReportsAllFields type services; Instance builds a new object from
 * the app's host on every call.
 */
using ZenriNex;
using static ZenriNex.QuerySource;
using BribeNia.DbFramework.Schema;


namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated()] 
	public class ReportsAllFieldsTypeServices {
        private ZenriNex.IQueryEngineHost host = null;

        public static ReportsAllFieldsTypeServices Instance(AppObjects app) {
            return new ReportsAllFieldsTypeServices(app.Host);
        }

        public ReportsAllFieldsTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }


	}
}
