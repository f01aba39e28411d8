/*
 * Keeps the query-engine host for _ViewBy; Instance builds a new object from app.Host on each
 * call.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	public class _ViewByTypeServices
	{
		IQueryEngineHost host;

		static public _ViewByTypeServices Instance(AppObjects app)
		{
			return new _ViewByTypeServices(app.Host);
		}
		
		public _ViewByTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
