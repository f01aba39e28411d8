/*
 * Holds only the query engine host it receives; the static Instance builds a fresh object from
 * app.Host on each call rather than sharing one.
 */
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
    [CeliumGenerated]
public class ApplicationUserStoryRatingHistoryTypeServices
{
    private IQueryEngineHost host;
    public static ApplicationUserStoryRatingHistoryTypeServices Instance(AppObjects app)
    {
        return new ApplicationUserStoryRatingHistoryTypeServices(app.Host);
    }
    public ApplicationUserStoryRatingHistoryTypeServices(IQueryEngineHost host)
    {
        this.host = host;
    }

} // ApplicationUserStoryRatingHistoryTypeServices
}
