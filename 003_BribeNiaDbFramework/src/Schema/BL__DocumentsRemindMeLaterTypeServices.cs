/*
 * Holds the query-engine host for BL__DocumentsRemindMeLater services; Instance builds a new
 * object from the application's Host on every call, with nothing shared or cached.
 */
#pragma warning disable 1591, 0618

namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;
    using static BribeNia.DbFramework.Schema.Interfaces;

    [ZenriNex.CeliumGeneratedAttribute]
    public class BL__DocumentsRemindMeLaterTypeServices
    {
        private IQueryEngineHost host;

        public static BL__DocumentsRemindMeLaterTypeServices Instance(AppObjects app)
        {
            return new BL__DocumentsRemindMeLaterTypeServices(app.Host);
        }

        public BL__DocumentsRemindMeLaterTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }
}
