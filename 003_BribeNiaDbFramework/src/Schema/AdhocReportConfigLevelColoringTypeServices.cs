 /*
  * Holds a query engine host for level-coloring type services; Instance builds a new object from
  * the application's host on every call.
  */
 using ZenriNex;
 using System.Xml.Serialization;
namespace BribeNia.DbFramework.Schema
{
 [CeliumGenerated]
 public class AdhocReportConfigLevelColoringTypeServices
 {
 	private IQueryEngineHost host;
 	public static AdhocReportConfigLevelColoringTypeServices Instance(AppObjects app)
 	{
 	return new AdhocReportConfigLevelColoringTypeServices(app.Host);
 	}
 	public AdhocReportConfigLevelColoringTypeServices(IQueryEngineHost host)
 	{
 		this.host = host;
 	}


 }
}
