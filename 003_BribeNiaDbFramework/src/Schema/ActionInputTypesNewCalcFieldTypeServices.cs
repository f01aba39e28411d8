using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	// ActionInputTypesNewCalcFieldTypeServices is the complex type service that provides
	// access to service the creation and interogation of
	// ActionInputTypesNewCalcField
	[CeliumGeneratedAttribute()]
	public class ActionInputTypesNewCalcFieldTypeServices
	{
		/// <summary>
		/// Builds a new service on each call; no instance is cached.
		/// </summary>
		public static ActionInputTypesNewCalcFieldTypeServices Instance(AppObjects app)
		{
			return new ActionInputTypesNewCalcFieldTypeServices(app.Host);
		}

		public ActionInputTypesNewCalcFieldTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
    
		private IQueryEngineHost host;
	}
}
