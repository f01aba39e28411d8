/*
 * Wraps a query engine host for one complex type; the host is set only by the constructor and is
 * not reassigned afterward.
 */
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {
    /// <summary>
    /// Contains the typeServices for a Schema.ComplexType instance
    /// </summary>
    /// <param name="host">query engine host</param>
	[CeliumGeneratedAttribute()]
    public class FieldDefinitionFeaturesTicklerOptionsTypeServices {
        private ZenriNex.IQueryEngineHost host;
        /// <summary>
        /// Builds a new object from the application's host on each call, so no instance is cached
        /// or shared between callers.
        /// </summary>
        public static FieldDefinitionFeaturesTicklerOptionsTypeServices Instance(AppObjects app) {
            return new FieldDefinitionFeaturesTicklerOptionsTypeServices(app.Host);
    	}
        public FieldDefinitionFeaturesTicklerOptionsTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }
}
