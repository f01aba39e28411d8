/*
 * Holds a query engine host for the custom-render record type; it keeps the host and exposes no
 * other members.
 */
namespace BribeNia.DbFramework.Schema {
  using System.Xml.Serialization;
  
  
  [ZenriNex.CeliumGenerated()]
  public class AdhocReportConfigLevelCustomRenderTypeServices {
    
    private ZenriNex.IQueryEngineHost host;

    /// <summary>
    /// Builds a new instance from the application's host on every call.
    /// </summary>
    public static AdhocReportConfigLevelCustomRenderTypeServices Instance(AppObjects app) {
      return new AdhocReportConfigLevelCustomRenderTypeServices(app.Host);
    }

    public AdhocReportConfigLevelCustomRenderTypeServices(ZenriNex.IQueryEngineHost host) {
      this.host = host;
    }
  }
}
