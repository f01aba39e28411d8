/*
 * Holds a query-engine host for the list type. Instances are built per call, either from a host
 * directly or from AppObjects through Instance, and keep no other state.
 */
namespace BribeNia.DbFramework.Schema
{
	using ZenriNex;

	/// <summary>
	/// Defines the FieldDefinitionFeaturesCompositeList type services.
	/// </summary>
	[CeliumGenerated]
	public class FieldDefinitionFeaturesCompositeListTypeServices {
		
		/// <summary>
		/// Creates a new object on every call; nothing is cached.
		/// </summary>
		public static FieldDefinitionFeaturesCompositeListTypeServices Instance(AppObjects app) {
			return new FieldDefinitionFeaturesCompositeListTypeServices(app.Host);
		}
		
		// Fields
		
		private IQueryEngineHost host;
		
		public FieldDefinitionFeaturesCompositeListTypeServices(IQueryEngineHost host) {
			this.host = host;
		}
		
	}
}
