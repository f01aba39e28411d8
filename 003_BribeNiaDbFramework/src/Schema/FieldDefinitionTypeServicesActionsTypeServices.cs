/*
 * Holds a query-engine host for service actions on FieldDefinitionTypeServicesActions; Instance
 * builds a fresh object from app.Host on every call.
 */
namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// The provider services class itself
	/// </summary>
	[ZenriNex.CeliumGenerated]
	public class FieldDefinitionTypeServicesActionsTypeServices
	{ 
		private ZenriNex.IQueryEngineHost host;
		public static FieldDefinitionTypeServicesActionsTypeServices Instance(AppObjects app) 
		{ 
			return new FieldDefinitionTypeServicesActionsTypeServices(app.Host);
		} 
		public FieldDefinitionTypeServicesActionsTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
