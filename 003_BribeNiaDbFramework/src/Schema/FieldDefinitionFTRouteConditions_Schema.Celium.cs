/*
 * Provides a services object for the route-conditions type: the static Instance factory takes the
 * host from the application objects, and the constructor only stores that host.
 */
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {
#region FIELDDEFINITIONFTROUTECONDITIONS TYPE SERVICES
[CeliumGenerated]
public class FieldDefinitionFTRouteConditionsTypeServices
    {
  private IQueryEngineHost host;

  public static FieldDefinitionFTRouteConditionsTypeServices Instance(AppObjects app)
  { return new FieldDefinitionFTRouteConditionsTypeServices(app.Host); }

  public FieldDefinitionFTRouteConditionsTypeServices(IQueryEngineHost host) { this.host = host; }
}
#endregion
}
