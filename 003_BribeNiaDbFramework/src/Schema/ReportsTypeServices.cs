/*
 * Holds a query engine host for Reports; Instance builds a new one from the application host on
 * each call.
 */
namespace BribeNia.DbFramework.Schema
{
	[ZenriNex.CeliumGeneratedAttribute()]
	public class ReportsTypeServices
	{
		private ZenriNex.IQueryEngineHost host;

		public ReportsTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host=host;
		}

		public static ReportsTypeServices Instance(AppObjects app)
		{
			return new ReportsTypeServices(app.Host);
		}
	}
}
