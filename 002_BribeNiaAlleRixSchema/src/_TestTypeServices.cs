/*
 * Holds the query engine host passed to it; Instance builds a new object from the application's
 * host on every call.
 */
using ZenriNex;

namespace BribeNia.AlleRix.Schema {
    [ZenriNex.CeliumGenerated()]
    public class _TestTypeServices {
        
        public static _TestTypeServices Instance(AppObjects app) {
            return new _TestTypeServices(app.Host);
        }
        
        private IQueryEngineHost host = null;
        
        public _TestTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
}
