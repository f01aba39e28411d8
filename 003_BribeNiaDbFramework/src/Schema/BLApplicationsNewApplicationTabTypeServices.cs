/*
 * Keeps the query engine host for BLApplicationsNewApplicationTab type services; nothing else is
 * stored or exposed.
 */
namespace BribeNia.DbFramework.Schema {
  using System.Xml.Serialization;
  using ZenriNex;
  using static ZenriNex.QuerySource;
  using static BribeNia.DbFramework.Schema.Interfaces;

  [CeliumGenerated]
  public class BLApplicationsNewApplicationTabTypeServices {
    private IQueryEngineHost host;

    public static BLApplicationsNewApplicationTabTypeServices Instance(AppObjects app) {
      // Instance builds a new object on every call rather than returning a shared one.
      return new BLApplicationsNewApplicationTabTypeServices(app.Host);
    }

    public BLApplicationsNewApplicationTabTypeServices(IQueryEngineHost host) {
      this.host = host;
    }
  }
}
