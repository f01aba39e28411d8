/*
 * Holds a query engine host for ApplicationServerSelectedModules services; Instance builds a fresh
 * object from the app's host on every call, with nothing cached.
 */
namespace BribeNia.DbFramework.Schema
{
	using System.Xml.Serialization;
	using Radeo.Utilities;
	using ZenriNex;
	using System.Data.SqlTypes;

    [CeliumGenerated()]
    public class ApplicationServerSelectedModulesTypeServices
    {
		private IQueryEngineHost host;

	    public static ApplicationServerSelectedModulesTypeServices Instance(AppObjects app)
	    {
    		return new ApplicationServerSelectedModulesTypeServices(app.Host);
    	}

		public ApplicationServerSelectedModulesTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
