/*
 * Holds a query engine host; Instance builds a new object from an AppObjects' host on every call.
 */
using ZenriNex;
using Radeo.Utilities;
namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	public class ReportConfigDefaultFiltersTypeServices
	{
		private IQueryEngineHost host;
		public static ReportConfigDefaultFiltersTypeServices Instance(AppObjects app) { return new ReportConfigDefaultFiltersTypeServices(app.Host); }
		public ReportConfigDefaultFiltersTypeServices(IQueryEngineHost host) { this.host = host; }
	}
}
