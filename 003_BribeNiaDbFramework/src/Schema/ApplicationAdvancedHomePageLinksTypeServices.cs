/*
 * Holds a query engine host, given either directly or taken from an AppObjects instance; Instance
 * builds a new object on every call instead of reusing one.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Services of ApplicationAdvancedHomePageLinks type
	/// </summary>
	[CeliumGeneratedAttribute]
	  public class ApplicationAdvancedHomePageLinksTypeServices
	{
		private ZenriNex.IQueryEngineHost host;
		public static ApplicationAdvancedHomePageLinksTypeServices Instance(AppObjects app)
					{
						return new ApplicationAdvancedHomePageLinksTypeServices(app.Host);
					}
		public ApplicationAdvancedHomePageLinksTypeServices(ZenriNex.IQueryEngineHost host)
		{
		this.host = host;
		}
	}
}
