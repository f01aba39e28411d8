/*
 * Keeps the query engine host for CodeModuleDbfScriptFunctions services; Instance returns a new
 * object on each call, built from the application's host.
 */
namespace BribeNia.DbFramework.Schema
{
	using ZenriNex;
	
	[CeliumGenerated]
	
	public class CodeModuleDbfScriptFunctionsTypeServices
	{
		private IQueryEngineHost host;
		
		public static CodeModuleDbfScriptFunctionsTypeServices Instance(AppObjects app)
		{
			return new CodeModuleDbfScriptFunctionsTypeServices(app.Host);
		}
		
		public CodeModuleDbfScriptFunctionsTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
