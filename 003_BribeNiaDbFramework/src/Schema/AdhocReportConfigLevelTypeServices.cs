/*
 * Holds the query engine host for AdhocReportConfigLevel services; Instance builds one from an
 * AppObjects host, and the class defines no other members.
 */
namespace BribeNia.DbFramework.Schema {
	using ZenriNex;
	
	
	[CeliumGenerated()]
	public class AdhocReportConfigLevelTypeServices {
		
		IQueryEngineHost host;
		
		#region static methods
		
		public static AdhocReportConfigLevelTypeServices Instance(AppObjects app) {
			return new AdhocReportConfigLevelTypeServices(app.Host);
		}
		#endregion
		
		public AdhocReportConfigLevelTypeServices(IQueryEngineHost host) {
			this.host = host;
		}
	}
}
