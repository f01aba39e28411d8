/*
 * Holds a query engine host for ModelStringTableFolder type services; Instance builds a new object
 * bound to the application's host on every call, so instances are not shared.
 */
namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    
    
    [CeliumGenerated()]
    public class ModelStringTableFolderTypeServices {
        
        private IQueryEngineHost host;
        
        public static ModelStringTableFolderTypeServices Instance(AppObjects app) {
            ModelStringTableFolderTypeServices services = new ModelStringTableFolderTypeServices(app.Host);
            return services;
        }
        
        public ModelStringTableFolderTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
}
