/*
 * Holds the query engine host taken from an application object; Instance builds a new wrapper
 * around app.Host on each call.
 */
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	[CeliumGeneratedAttribute()]
	public class CodeModuleDbfScriptFunctionsHistoryTypeServices {
		private ZenriNex.IQueryEngineHost host;
		public static CodeModuleDbfScriptFunctionsHistoryTypeServices Instance(AppObjects app) 
		{
			return new CodeModuleDbfScriptFunctionsHistoryTypeServices(app.Host);
		}

		public CodeModuleDbfScriptFunctionsHistoryTypeServices(ZenriNex.IQueryEngineHost host) 
		{
			this.host = host;
		}

	}
}
