/*
 * Holds the query-engine host taken from an application; Instance builds a new object on each
 * call.
 */
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
		[CeliumGenerated()] public class ActionInputTypesNewAppTabTypeServices
		{
  private ZenriNex.IQueryEngineHost host;
   public static ActionInputTypesNewAppTabTypeServices Instance(AppObjects app) {
    return new ActionInputTypesNewAppTabTypeServices(app.Host);
  }
  public ActionInputTypesNewAppTabTypeServices(ZenriNex.IQueryEngineHost host) {
    this.host = host;
  }
		}
}
