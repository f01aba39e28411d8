/*
 * Holds the query-engine host taken from an application object; Instance builds a fresh holder on
 * each call, and nothing here uses the host further.
 */
namespace BribeNia.DbFramework.Schema {
    using System.Xml.Serialization;
    using ZenriNex;
    using System.Xml.Schema;
    
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class _OrgUnitsTypeServices {
        
        private IQueryEngineHost host;
        
        public static _OrgUnitsTypeServices Instance(AppObjects app) {
            return new _OrgUnitsTypeServices(app.Host);
        }
        
        public _OrgUnitsTypeServices(IQueryEngineHost host) {
         this.host = host;
        }
    }
}
