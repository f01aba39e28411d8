/*
 * Gives access to CodeModule type services bound to a query-engine host; Instance builds a new
 * object on every call.
 */
using ZenriNex;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema
{
    [ZenriNex.CeliumGeneratedAttribute]
    public class CodeModuleTypeServices
    {
        #region Constructors
		private IQueryEngineHost host;
		
		public static CodeModuleTypeServices Instance(AppObjects app)
					{
						return new CodeModuleTypeServices(app.Host);
					}
    	
		public CodeModuleTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
		
		#endregion
	}
}
