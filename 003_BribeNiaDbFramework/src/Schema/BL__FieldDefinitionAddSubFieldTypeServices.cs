/*
 * Holds a query engine host for BL__FieldDefinitionAddSubField operations. Instance builds a new
 * holder from an application's host on every call.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using ZenriNex;
    using static ZenriNex.QuerySource;
	
	/// <summary>
	///This object Offers direct object style access to core methods related to BL__FieldDefinitionAddSubField	///</summary>
    [ZenriNex.CeliumGeneratedAttribute()]
    public class BL__FieldDefinitionAddSubFieldTypeServices {
        public static BL__FieldDefinitionAddSubFieldTypeServices Instance(AppObjects app) {
            return new BL__FieldDefinitionAddSubFieldTypeServices(app.Host);
        }
		
        /// <summary>
        /// Stores the host as given, with no null check.
        /// </summary>
        public BL__FieldDefinitionAddSubFieldTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
            
        private IQueryEngineHost host;
    }
    #pragma warning restore 1591
}
