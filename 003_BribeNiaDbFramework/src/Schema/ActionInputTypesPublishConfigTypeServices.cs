/*
 * Holds the query engine host given at construction; Instance builds a new object from an
 * application's host on each call.
 */
namespace BribeNia.DbFramework.Schema
{
	using ZenriNex;
	using Radeo.Utilities;
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class ActionInputTypesPublishConfigTypeServices {
        private IQueryEngineHost host;
        
        /// <exclude />
        public static ActionInputTypesPublishConfigTypeServices Instance(AppObjects app) {
            return new ActionInputTypesPublishConfigTypeServices(app.Host);
        }
        
        /// <exclude />
        public ActionInputTypesPublishConfigTypeServices (IQueryEngineHost host) {
            this.host = host;
        }
	}
}
