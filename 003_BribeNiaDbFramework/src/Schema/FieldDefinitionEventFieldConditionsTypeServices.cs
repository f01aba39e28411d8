/*
 * Wraps a query engine host. Instance reads app.Host from the application objects and passes it to
 * the constructor, which only stores it. No member shown here reads the stored host afterwards.
 */
namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    using static ZenriNex.QuerySource;
    using Radeo.Utilities;
    using XmlDbAdapter;


    [CeliumGenerated]
    public class FieldDefinitionEventFieldConditionsTypeServices {
        private IQueryEngineHost host;
        
        public static FieldDefinitionEventFieldConditionsTypeServices Instance(AppObjects app) {
            return new FieldDefinitionEventFieldConditionsTypeServices(app.Host);
        }
        
        public FieldDefinitionEventFieldConditionsTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
}
