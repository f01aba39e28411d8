/*
 * Holds only the query engine host it is built with, and exposes a static Instance that creates a
 * new object from app.Host on every call.
 */
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
    [CeliumGenerated]
public class ApplicationUserStoryCommentsTypeServices
{
    private IQueryEngineHost host;
    public static ApplicationUserStoryCommentsTypeServices Instance(AppObjects app)
    {
        return new ApplicationUserStoryCommentsTypeServices(app.Host);
    }
    public ApplicationUserStoryCommentsTypeServices(IQueryEngineHost host)
    {
        this.host = host;
    }

} // ApplicationUserStoryCommentsTypeServices
}
