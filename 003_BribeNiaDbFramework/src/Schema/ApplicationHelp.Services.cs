/*
 * Holds a query engine host for ApplicationHelp services, taken either directly or, through
 * Instance, from an AppObjects' Host; no other members are defined.
 */
namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    
    /// <summary>
    /// Service methods to extend ApplicationHelp.
    /// </summary>
    [CeliumGenerated()]
    public class ApplicationHelpTypeServices {
        
        private IQueryEngineHost host;

        public static ApplicationHelpTypeServices Instance(AppObjects app) {
            return new ApplicationHelpTypeServices(app.Host);
        }

        public ApplicationHelpTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
}
