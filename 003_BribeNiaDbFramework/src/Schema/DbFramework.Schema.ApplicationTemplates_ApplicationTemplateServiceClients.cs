/*
 * Celium Generated source. Do not edit.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	public class ApplicationTemplatesTypeServices
	{
		private IQueryEngineHost host;

		public static ApplicationTemplatesTypeServices Instance(AppObjects app)
		{
			return new ApplicationTemplatesTypeServices(app.Host);
		}

		public ApplicationTemplatesTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
