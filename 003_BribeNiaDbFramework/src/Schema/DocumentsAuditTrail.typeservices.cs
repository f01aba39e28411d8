/*
 * Gives access to the query engine for DocumentsAuditTrail by casting the application host to
 * IQueryEngine.
 */
using ZenriNex;
using BribeNia.DbFramework.Schema;
using BribeNia.DbFramework;
using System.Xml.Serialization;
using Radeo.Utilities;
using static BribeNia.DbFramework.Schema.Interfaces;
namespace BribeNia.DbFramework.Schema {
    [CeliumGeneratedAttribute()]
    public class DocumentsAuditTrailTypeServices {
        
        private IQueryEngine engi;
        
        public static DocumentsAuditTrailTypeServices Instance(AppObjects app) {
            // A null app is replaced by a new AppObjects, and its Host is used instead.
            if ((app == null)) {
                app = new AppObjects();
            }
            return new DocumentsAuditTrailTypeServices(app.Host);
        }
        
        public DocumentsAuditTrailTypeServices(IQueryEngineHost eng) {
            // A host that does not implement IQueryEngine throws InvalidCastException here.
            this.engi = ((IQueryEngine)(eng));
        }
    }
}
