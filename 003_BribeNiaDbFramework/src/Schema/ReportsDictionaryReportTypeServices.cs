/*
 * Holds the query-engine host, taken either from an application object or passed in directly;
 * Instance builds a new object on every call rather than sharing one.
 */
namespace BribeNia.DbFramework.Schema {
	using ZenriNex;
	
	[global::ZenriNex.CeliumGeneratedAttribute()]
	public class ReportsDictionaryReportTypeServices {
        
        private IQueryEngineHost host;
        
        public static ReportsDictionaryReportTypeServices Instance(AppObjects app) {
            return new ReportsDictionaryReportTypeServices(app.Host);
        }
        
        public ReportsDictionaryReportTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
}
