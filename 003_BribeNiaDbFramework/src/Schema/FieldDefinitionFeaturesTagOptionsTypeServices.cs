/*
 * Holds a query engine host for this type; the static factory builds an instance from an
 * application's host.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated()]
	public class FieldDefinitionFeaturesTagOptionsTypeServices {
		private IQueryEngineHost host;
		/// <summary>
		/// Each call constructs a new object, so nothing is cached or shared between callers.
		/// </summary>
		public static FieldDefinitionFeaturesTagOptionsTypeServices Instance(AppObjects app) {
			return new FieldDefinitionFeaturesTagOptionsTypeServices(app.Host);
		}
		public FieldDefinitionFeaturesTagOptionsTypeServices(IQueryEngineHost host) {
			this.host = host;
		}
	}
}
