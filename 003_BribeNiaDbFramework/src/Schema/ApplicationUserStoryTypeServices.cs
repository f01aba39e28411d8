/*
 * Holds a query engine host for the ApplicationUserStory type; Instance builds a new holder from
 * the application's Host on every call, with nothing cached.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;
    using System.Runtime.CompilerServices;

    [ZenriNex.CeliumGenerated]
    public class ApplicationUserStoryTypeServices
    {
        private IQueryEngineHost host;

        public ApplicationUserStoryTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
        public static ApplicationUserStoryTypeServices Instance(AppObjects app)
        {
            return new ApplicationUserStoryTypeServices(app.Host);
        }
    }
}
