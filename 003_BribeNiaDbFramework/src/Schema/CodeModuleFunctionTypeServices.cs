/*
 * Holds the query engine host for CodeModuleFunction services; Instance builds a fresh object from
 * the application's host on each call.
 */
using Radeo.Utilities;
using ZenriNex;
using static ZenriNex.QuerySource;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated()]
	public class CodeModuleFunctionTypeServices
	{
		public static CodeModuleFunctionTypeServices Instance(AppObjects app)
		{
			return new CodeModuleFunctionTypeServices(app.Host);
		}

		private IQueryEngineHost host;
		public CodeModuleFunctionTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
