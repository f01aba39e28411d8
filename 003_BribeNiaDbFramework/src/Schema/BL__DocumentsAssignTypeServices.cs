/*
 * Holds a query-engine host for BL__DocumentsAssign services; Instance builds a new one from an
 * AppObjects host on each call.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;
    using ObleRen;

    [CeliumGenerated]
    public class BL__DocumentsAssignTypeServices
    {
        private IQueryEngineHost host;

        public static BL__DocumentsAssignTypeServices Instance(AppObjects app) {
            return new BL__DocumentsAssignTypeServices(app.Host);
        }

        public BL__DocumentsAssignTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
}
