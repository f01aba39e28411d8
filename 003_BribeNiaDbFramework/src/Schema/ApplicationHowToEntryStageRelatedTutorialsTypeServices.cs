/*
 * Keeps the query engine host for ApplicationHowToEntryStageRelatedTutorials records; Instance
 * builds a new object from app.Host on every call, with nothing cached or shared.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    using System.CodeDom.Compiler;
    using static BribeNia.DbFramework.Schema.Interfaces;
    using ZenriNex;
    using Radeo.Utilities;
    
    
    
    [ZenriNex.CeliumGeneratedAttribute()]
    public class ApplicationHowToEntryStageRelatedTutorialsTypeServices {
        
        private IQueryEngineHost host;
        
        /// <summary>
        /// app.Host is read at call time, so it must be set by then.
        /// </summary>
        public static ApplicationHowToEntryStageRelatedTutorialsTypeServices Instance(AppObjects app) {
            return new ApplicationHowToEntryStageRelatedTutorialsTypeServices(app.Host);
        }
        
        public ApplicationHowToEntryStageRelatedTutorialsTypeServices(ZenriNex.IQueryEngineHost host) {
            this.host = host;
        }
    }
}
#pragma warning restore 1591
