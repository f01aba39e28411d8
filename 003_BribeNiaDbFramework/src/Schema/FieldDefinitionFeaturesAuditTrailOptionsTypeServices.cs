/*
 * Holds the query-engine host for FieldDefinitionFeaturesAuditTrailOptions type services; Instance
 * builds a new object from the application's host on every call.
 */
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
    [CeliumGenerated]
    public class FieldDefinitionFeaturesAuditTrailOptionsTypeServices
    {
        public static FieldDefinitionFeaturesAuditTrailOptionsTypeServices Instance(AppObjects app)
        {
            return new FieldDefinitionFeaturesAuditTrailOptionsTypeServices(app.Host);
        }
        private IQueryEngineHost host;
        public FieldDefinitionFeaturesAuditTrailOptionsTypeServices(IQueryEngineHost host) 
        {
            this.host = host;
        }
    }
}
