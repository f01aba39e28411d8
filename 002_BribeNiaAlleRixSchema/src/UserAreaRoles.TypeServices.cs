/*
 * Holds a query-engine host, taken either directly or from an application's Host through the
 * static Instance factory, which builds a new object on each call.
 */
namespace BribeNia.AlleRix.Schema
{
    using ZenriNex;
    using System.Xml.Serialization;

    [CeliumGenerated]
    public class UserAreaRolesTypeServices
    {
        public static UserAreaRolesTypeServices Instance(AppObjects app)
        {
            return new UserAreaRolesTypeServices(app.Host);
        }

        private IQueryEngineHost host = null;

        public UserAreaRolesTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }
}
