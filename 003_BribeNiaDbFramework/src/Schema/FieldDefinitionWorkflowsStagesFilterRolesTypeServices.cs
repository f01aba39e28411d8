namespace BribeNia.DbFramework.Schema {
        using Radeo.Utilities;
        
        /// <summary>
        /// Important methods for FieldDefinitionWorkflowsStagesFilterRolesSequence
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        public class FieldDefinitionWorkflowsStagesFilterRolesTypeServices {
            
            private ZenriNex.IQueryEngineHost host;
            
            /// <summary>
            /// Creates the type services for the host of <paramref name="app"/>
            /// </summary>
            public static FieldDefinitionWorkflowsStagesFilterRolesTypeServices Instance(AppObjects app) {
                // Builds a new instance on every call; nothing is cached between calls.
                return new FieldDefinitionWorkflowsStagesFilterRolesTypeServices(app.Host);
            }
            
            public FieldDefinitionWorkflowsStagesFilterRolesTypeServices(ZenriNex.IQueryEngineHost host) {
                this.host = host;
            }
        }
}
