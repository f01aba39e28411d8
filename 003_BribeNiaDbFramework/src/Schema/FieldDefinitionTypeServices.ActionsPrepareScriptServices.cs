/*
 * Holds an IQueryEngineHost for these services; Instance builds a new object from the
 * application's host on every call.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated]
	public class FieldDefinitionTypeServicesActionsPrepareScriptTypeServices
	{
		private IQueryEngineHost host;
		
		public static FieldDefinitionTypeServicesActionsPrepareScriptTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionTypeServicesActionsPrepareScriptTypeServices(app.Host);
		}

		public FieldDefinitionTypeServicesActionsPrepareScriptTypeServices (IQueryEngineHost host)
		{
			this.host = host;	
		}
	}
}
