/*
 * Holds a query engine host for AdhocReportConfig type services, given either directly or taken
 * from AppObjects through Instance.
 */
namespace BribeNia.DbFramework.Schema
{
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using ZenriNex;
    using static BribeNia.DbFramework.Schema.Interfaces;
    using Radeo;
    using Radeo.Utilities;

    [CeliumGenerated]
    public class AdhocReportConfigTypeServices
    {
        private IQueryEngineHost host;

        public static AdhocReportConfigTypeServices Instance(AppObjects app)
        {
            // Creates a new instance from app.Host on every call.
            return new AdhocReportConfigTypeServices(app.Host);
        }

        public AdhocReportConfigTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }
}
